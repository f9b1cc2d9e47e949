using System.Runtime.InteropServices;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Enumerations;
using Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Handles;

namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Native
{
    internal static class Crypt32Methods
    {
        private const string Crypt32LibraryName = "crypt32.dll";

        [DllImport(Crypt32LibraryName, SetLastError = true)]
        public static extern bool CryptDecodeObjectEx(CertEncodingType dwCertEncodingType, CryptDecodeObjectStructureInfoType lpszStructType, nint pbEncoded, uint cbEncoded,
            CryptDecodeObjectFlags dwFlags, nint pDecodePara, out LocalAllocHandle pvStructInfo, out uint pcbStructInfo);

        [DllImport(Crypt32LibraryName, SetLastError = true)]
        public static extern bool CryptEncodeObjectEx(CertEncodingType dwCertEncodingType, uint lpszStructType, nint pvStructInfo,
            CryptDecodeObjectFlags dwFlags, nint pDecodePara, out LocalAllocHandle pvEncoded, out uint pcbEncoded);
    }
}
