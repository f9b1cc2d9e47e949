using System;

namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Enumerations
{
    [Flags]
    internal enum CryptDecodeObjectFlags : uint
    {
        Alloc = 0x8000
    }
}
