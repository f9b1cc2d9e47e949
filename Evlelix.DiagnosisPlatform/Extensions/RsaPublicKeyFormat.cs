namespace Evlelix.DiagnosisPlatform.Extensions
{
    /// <summary>
    /// Represents the RSA public key format.
    /// </summary>
    internal enum RsaPublicKeyFormat
    {
        /// <summary>
        /// The RSA public key format is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The RSA public key format is PKCS-1.
        /// </summary>
        RsaPublicKey = 1,

        /// <summary>
        /// The RSA public key format is X.509.
        /// </summary>
        SubjectPublicKeyInfo = 2,
    }
}
