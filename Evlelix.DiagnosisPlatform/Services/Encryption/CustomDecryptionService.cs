/*
 * Encrypts and decrypts strings with RSA OAEP using a key kept in a named machine-level key
 * container, exchanging ciphertext as Base64 text. The RSA provider is created lazily on the first
 * non-empty Encrypt or Decrypt. An integer registry value is read first, and only a value above 0
 * lets the existing container be opened. Null or empty input is returned unchanged without
 * touching the key, and conversion, padding and key errors are rethrown as NetworkCoreException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding;

namespace Evlelix.DiagnosisPlatform.Services.Encryption
{
    [ExcludeFromCodeCoverage]
    internal class CustomDecryptionService : IDecryptionService, IEncryptionService
    {
        private static readonly string _containerName = "DiagnosisPlatformAPI";
        private static readonly string _registryKeyName = @"SOFTWARE\Bradeto-Dorberio\DPAPI";
        private static readonly string _registryValueName = "Activ";
        private readonly IConvert _convert;
        private readonly IEncoding _encoding;
        private readonly IRegistryService _registryService;

        /// <summary>
        /// PublicationOnly does not cache exceptions, so a missing key or registry value is retried
        /// on the next call. Several threads may each build a provider, but all callers get the
        /// same published one.
        /// </summary>
        private readonly Lazy<RSACryptoServiceProvider> _rsaCryptoServiceProvider;

        /// <summary>
        /// Each dependency is required; a null one throws ArgumentNullException.
        /// </summary>
        public CustomDecryptionService(IRegistryService registryService, IConvert convert, IEncoding encoding)
        {
            _rsaCryptoServiceProvider = new Lazy<RSACryptoServiceProvider>(GetRsaCryptoServiceProvider, LazyThreadSafetyMode.PublicationOnly);

            _registryService = registryService ??
                               throw new ArgumentNullException(nameof(registryService));
            _convert = convert ??
                       throw new ArgumentNullException(nameof(convert));
            _encoding = encoding ??
                        throw new ArgumentNullException(nameof(encoding));
        }

        /// <summary>
        /// Decrypts a given input string or returns the input string if input is empty
        /// </summary>
        /// <param name="input">The data that should be decrypted</param>
        /// <returns>The decrypted value</returns>
        public string Decrypt(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                var inputChars = input.ToCharArray();
                // Input must be Base64 text, as Encrypt returns it; other text fails with
                // FormatException.
                var byteArray = _convert.FromBase64CharArray(inputChars, 0, inputChars.Length);
                // true selects OAEP padding, so data encrypted with other padding or another key
                // fails with CryptographicException, which is wrapped below.
                byteArray = _rsaCryptoServiceProvider.Value.Decrypt(byteArray, true);

                // Bytes are turned back into text with the injected encoding, which must match the
                // one used for encryption.
                return _encoding.GetString(byteArray);
            }
            catch (Exception ex) when
                (ex is ArgumentException ||
                 ex is CryptographicException ||
                 ex is DecoderFallbackException ||
                 ex is FormatException)
            {
                throw new NetworkCoreException("Decrypting value of input failed.", ex);
            }
        }

        /// <summary>
        /// Encrypts a given string input or returns the input string if input is empty
        /// </summary>
        /// <param name="input">The data that should be encrypted</param>
        /// <returns>The encrypted value</returns>
        public string Encrypt(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                var byteArray = _encoding.GetBytes(input);
                // OAEP limits plaintext length by key size; for example, a 2048-bit key with SHA-1
                // OAEP allows 256 - 2*20 - 2 = 214 bytes, and longer input throws
                // CryptographicException.
                byteArray = _rsaCryptoServiceProvider.Value.Encrypt(byteArray, true);

                return _convert.ToBase64String(byteArray);
            }
            catch (Exception ex) when
                (ex is ArgumentNullException ||
                 ex is EncoderFallbackException ||
                 ex is CryptographicException)
            {
                throw new NetworkCoreException("Encrypting value of input failed.", ex);
            }
        }

        private RSACryptoServiceProvider GetRsaCryptoServiceProvider()
        {
            RSACryptoServiceProvider rsaCryptoServiceProvider;
            // The container is opened only if the registry flag is positive; otherwise the call
            // fails at once. The existing machine container is opened, and a missing one fails
            // instead of creating a new key.
            if (RegistryKeyExists())
            {
                try
                {
                    rsaCryptoServiceProvider = new RSACryptoServiceProvider(
                        new CspParameters
                        {
                            KeyContainerName = _containerName,
                            Flags = CspProviderFlags.UseMachineKeyStore | CspProviderFlags.UseExistingKey
                        });
                }
                catch (CryptographicException ex)
                {
                    throw new NetworkCoreException("No valid CspContainer was found on this machine.", ex);
                }
            }
            else
            {
                throw new NetworkCoreException("No Encryption Key was found on this machine.");
            }

            return rsaCryptoServiceProvider;
        }

        private bool RegistryKeyExists()
        {
            try
            {
                var registryKeyValue =
                    _registryService.Open(
                                         _registryKeyName,
                                         false)?
                                     .GetRegistryValue<int>(_registryValueName, true);

               
                // A missing key yields null through ?., and null > 0 is false, so absence, 0 and
                // negative values all return false.
                if (registryKeyValue > 0)
                {
                    return true;
                }

                return false;
            }
            catch (RegistryServiceException ex)
            {
                // Registry access failures become NetworkCoreException, the same type callers see
                // for key and padding errors.
                throw new NetworkCoreException("Reading Registry value for existing Cryptocontainer failed.", ex);
            }
        }
    }
}
