using System;

namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Enumerations
{
    [Flags]
    internal enum CertEncodingType : uint
    {
        X509AsnEncoding = 0x00000001,
        Pkcs7AsnEncoding = 0x00010000
    }
}
