/*
 * Declares reading the country ISO code and the system id from OEM system information.
 */
namespace Evlelix.DiagnosisPlatform.SystemInformation
{
    internal interface IOemSystemInformation
    {
        string GetCountryIso();

        string GetSystemId();
    }
}
