/*
 * Declares fetching the system number for a given platform type.
 */
namespace Evlelix.DiagnosisPlatform.Services.SystemNumber
{
    internal interface ISystemNumberService
    {
        string GetSystemNumber(PlatformEnums.CurrentPlatformType platformType);
    }
}
