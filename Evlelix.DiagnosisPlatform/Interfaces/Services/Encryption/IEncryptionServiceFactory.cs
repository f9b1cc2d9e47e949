namespace Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption
{
    /// <summary>
    /// Creates an encryption service for a public key.
    /// </summary>
    internal interface IEncryptionServiceFactory
    {
        IEncryptionService Create(string publicKey);
    }
}
