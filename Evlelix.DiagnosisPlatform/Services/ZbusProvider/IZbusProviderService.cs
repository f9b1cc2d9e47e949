/*
 * Declares fetching a system number from an application id and the current and old hardware ids.
 */
namespace Evlelix.DiagnosisPlatform.Services.ZbusProvider
{
    internal interface IZbusProviderService
    {
        string GetSystemNumber(int applicationId, string hardwareId, string oldHardwareId);
    }
}
