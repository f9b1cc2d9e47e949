using System;
using System.Runtime.InteropServices;

namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Native.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct CryptAlgorithmIdentifier
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string pszObjId;

        public CryptObjIdBlob Parameters;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CryptObjIdBlob
    {
        public uint cbData;

        public IntPtr pbData;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CryptBitBlob
    {
        public uint cbData;

        public IntPtr pbData;

        public uint cUnusedBits;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CertPublicKeyInfo
    {
        public CryptAlgorithmIdentifier Algorithm;

        public CryptBitBlob PublicKey;
    }
}
