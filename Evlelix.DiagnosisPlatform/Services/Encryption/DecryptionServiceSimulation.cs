/*
 * Implements both interfaces as identity functions: Encrypt and Decrypt return their input
 * unchanged, including null, with no key or registry access.
 */
using System.Diagnostics.CodeAnalysis;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;

namespace Evlelix.DiagnosisPlatform.Services.Encryption
{
    [ExcludeFromCodeCoverage]
    internal class DecryptionServiceSimulation : IDecryptionService, IEncryptionService
    {
        public string Decrypt(string input)
        {
            return input;
        }


        public string Encrypt(string input)
        {
            return input;
        }


    }
}
