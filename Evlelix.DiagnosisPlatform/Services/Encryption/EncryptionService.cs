/*
 * Encrypts strings with an RSA public key supplied as PEM text and returns Base64 ciphertext,
 * using the padding chosen by whoever builds the service. The key is imported lazily on the first
 * non-empty Encrypt, so a malformed key surfaces there rather than in the constructor. Null or
 * empty input comes back unchanged, and encoding, null-argument and cryptographic errors are
 * wrapped in NetworkCoreException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Text;

using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Extensions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding;

namespace Evlelix.DiagnosisPlatform.Services.Encryption
{
    internal class EncryptionService : IEncryptionService
    {
        private readonly IConvert _convert;
        private readonly IEncoding _encoding;

        private readonly Lazy<RSACng> _rsaCng;
        private readonly RSAEncryptionPadding _rsaEncryptionPadding;

        public EncryptionService(IConvert convert, IEncoding encoding, RSAEncryptionPadding rsaEncryptionPadding, string publicKey)
        {
            _convert = convert;
            _encoding = encoding;
            _rsaEncryptionPadding = rsaEncryptionPadding;

            // The default Lazy mode runs the import once for all threads and caches its exception,
            // so after a failed import every later call rethrows it.
            _rsaCng = new Lazy<RSACng>(() =>
            {
                var rsaCng = new RSACng();
                rsaCng.ImportFromPem(publicKey);

                return rsaCng;
            });
        }


        public string Encrypt(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                var byteArray = _encoding.GetBytes(input);
                byteArray = _rsaCng.Value.Encrypt(byteArray, _rsaEncryptionPadding);
               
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
    }
}
