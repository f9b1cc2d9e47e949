/*
 * Declares the contract for reading hardware identifiers and the application id.
 */
namespace Evlelix.DiagnosisPlatform
{
    internal interface IPlatformLmWorker
    {
        string GetHardwareIdInternal();

        string GetLicenseHardwareIdInternal();

        string GetOldHardwareIdInternal();

        int GetAppid();
    }
}
