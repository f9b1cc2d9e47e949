/*
 * Declares resolving the proxy for a destination URL from a PAC file URL.
 */
namespace Evlelix.DiagnosisPlatform.Services.ProxyProvider
{
    internal interface IProxyPacService
    {
        string GetProxyForUrlFromPac(string destinationUrl, string pacFileUrl);
    }
}
