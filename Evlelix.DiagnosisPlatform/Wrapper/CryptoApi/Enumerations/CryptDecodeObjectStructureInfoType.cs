namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Enumerations
{
    /// <summary>
    /// The predefined structure ids that crypt32 takes in place of a structure name.
    /// </summary>
    internal enum CryptDecodeObjectStructureInfoType
    {
        X509PublicKeyInfo = 8,
        RsaCspPublicKeyBlob = 19
    }
}
