/*
 * Wires CustomDecryptionService to real implementations: the registry is read under
 * HKEY_LOCAL_MACHINE, Base64 goes through ConvertAdapter, and text goes through an EncodingAdapter
 * over Encoding.Default.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Text;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert.Adapter;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding.Adapter;
using Microsoft.Win32;

namespace Evlelix.DiagnosisPlatform.Services.Encryption
{
    [ExcludeFromCodeCoverage]
    internal static class DecryptionServiceFactory
    {
        public static IDecryptionService CreateCustom()
        {
            // The 32-bit view means a 64-bit process reads the redirected WOW6432Node branch.
            IRegistryService registryService =
                new RegistryService(
                                    RegistryHive.LocalMachine,
                                    RegistryView.Registry32);

            IConvert convert = new ConvertAdapter();
            // Encoding.Default depends on the runtime and machine, so decrypted text only matches
            // when the encrypting side used the same default.
            IEncoding encoding = new EncodingAdapter(System.Text.Encoding.Default);

            return new CustomDecryptionService(
                                               registryService,
                                               convert,
                                               encoding);
        }
    }
}
