namespace Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption
{
    /// <summary>
    /// Encrypts text.
    /// </summary>
    internal interface IEncryptionService
    {
        string Encrypt(string input);
    }
}
