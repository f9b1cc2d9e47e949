/*
 * Ignores the public key and returns a service whose Encrypt gives back its input unchanged.
 */
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;

namespace Evlelix.DiagnosisPlatform.Services.Encryption
{
    internal class EncryptionServiceFactorySimulation : IEncryptionServiceFactory
    {
        public IEncryptionService Create(string publicKey)
        {
            return new DecryptionServiceSimulation();
        }
    }
}
