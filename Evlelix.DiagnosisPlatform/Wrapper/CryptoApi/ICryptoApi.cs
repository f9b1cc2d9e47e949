using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Enumerations;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Handles;

namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi
{
    /// <summary>
    /// The crypt32 functions that decode and encode ASN.1 structures.
    /// </summary>
    internal interface ICryptoApi
    {
        bool CryptDecodeObjectEx(CertEncodingType dwCertEncodingType, CryptDecodeObjectStructureInfoType lpszStructType, nint pbEncoded, uint cbEncoded,
            CryptDecodeObjectFlags dwFlags, nint pDecodePara, out LocalAllocHandle pvStructInfo, out uint pcbStructInfo);

        bool CryptEncodeObjectEx(CertEncodingType dwCertEncodingType, uint lpszStructType, nint pvStructInfo,
            CryptDecodeObjectFlags dwFlags, nint pDecodePara, out LocalAllocHandle pvEncoded, out uint pcbEncoded);
    }
}
