using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Enumerations;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Handles;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Native;

namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Adapters
{
    /// <summary>
    /// Provides a fascade for accessing the cryptoAPI.
    /// </summary>
    /// <seealso cref="ICryptoApi" />
    internal class CryptoApiAdapter : ICryptoApi
    {
        /// <summary>
        /// Decodes the object who is defined by the cryptographic message syntax.
        /// </summary>
        /// <param name="dwCertEncodingType">The encoding/decoding type of the certificate.</param>
        /// <param name="lpszStructType">Type of the decoded data.</param>
        /// <param name="pbEncoded">The encoded data.</param>
        /// <param name="cbEncoded">The length of the encoded data.</param>
        /// <param name="dwFlags">The decoding flags.</param>
        /// <param name="pDecodePara">Reserved. Must be NULL.</param>
        /// <param name="pvStructInfo">The returned buffer with decoded data.</param>
        /// <param name="pcbStructInfo">The length of the returned buffer.</param>
        /// <returns>
        /// The return value of the method.
        /// </returns>
        public bool CryptDecodeObjectEx(
            CertEncodingType dwCertEncodingType,
            CryptDecodeObjectStructureInfoType lpszStructType,
            nint pbEncoded,
            uint cbEncoded,
            CryptDecodeObjectFlags dwFlags,
            nint pDecodePara,
            out LocalAllocHandle pvStructInfo,
            out uint pcbStructInfo)
        {
            return Crypt32Methods.CryptDecodeObjectEx(
                dwCertEncodingType,
                lpszStructType,
                pbEncoded,
                cbEncoded,
                dwFlags,
                pDecodePara,
                out pvStructInfo,
                out pcbStructInfo);
        }

        /// <summary>
        /// Encodes the Object.
        /// </summary>
        /// <param name="dwCertEncodingType">The encoding/decoding type of the certificate.</param>
        /// <param name="lpszStructType">Type of the encoded data.</param>
        /// <param name="pvStructInfo">The buffer with the encoded data.</param>
        /// <param name="dwFlags">The encoding flags.</param>
        /// <param name="pDecodePara">Reserved. Must be NULL.</param>
        /// <param name="pvEncoded">The returned encoded data.</param>
        /// <param name="pcbEncoded">The length of the encoded data.</param>
        /// <returns>
        /// The return value of the method.
        /// </returns>
        public bool CryptEncodeObjectEx(
            CertEncodingType dwCertEncodingType,
            uint lpszStructType,
            nint pvStructInfo,
            CryptDecodeObjectFlags dwFlags,
            nint pDecodePara,
            out LocalAllocHandle pvEncoded,
            out uint pcbEncoded)
        {
            return Crypt32Methods.CryptEncodeObjectEx(
                dwCertEncodingType,
                lpszStructType,
                pvStructInfo,
                dwFlags,
                pDecodePara,
                out pvEncoded,
                out pcbEncoded);
        }
    }
}
