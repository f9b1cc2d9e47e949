namespace Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption
{
    /// <summary>
    /// Encrypts text and decrypts what it encrypted.
    /// </summary>
    internal interface IDecryptionService : IEncryptionService
    {
        string Decrypt(string input);
    }
}
