/*
 * Creates one EncryptionService per public key, sharing the Base64 converter, text encoding and
 * RSA padding given to the factory. Each created service imports its own key lazily on first use,
 * so Create itself never parses the key.
 */
using System.Security.Cryptography;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert.Adapter;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding.Adapter;

namespace Evlelix.DiagnosisPlatform.Services.Encryption
{
    internal class EncryptionServiceFactory : IEncryptionServiceFactory
    {
        private readonly IConvert _convert;
        private readonly IEncoding _encoding;
        private readonly RSAEncryptionPadding _rsaEncryptionPadding;

        public EncryptionServiceFactory(IConvert convert, IEncoding encoding, RSAEncryptionPadding rsaEncryptionPadding)
        {
            _convert = convert;
            _encoding = encoding;
            _rsaEncryptionPadding = rsaEncryptionPadding;
        }

        /// <summary>
        /// A bad publicKey is not detected here; it fails on the first Encrypt.
        /// </summary>
        public IEncryptionService Create(string publicKey)
        {
            return new EncryptionService(_convert, _encoding, _rsaEncryptionPadding, publicKey);
        }
    }
}
