/*
 * Declares a factory that builds an IWebProxy for a destination URL from a user's registry key.
 */
using System.Net;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;

namespace Evlelix.DiagnosisPlatform.Services.ProxyProvider
{
    internal interface IProxyFactory
    {
        IWebProxy CreateProxyFromRegistryKey(IRegistryKey registryKeyOfUser, string destinationUrl);
    }
}
