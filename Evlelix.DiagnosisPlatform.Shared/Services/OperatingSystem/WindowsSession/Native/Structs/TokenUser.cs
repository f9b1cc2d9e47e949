/*
 * Mirrors the native TOKEN_USER layout, holding one SID-and-attributes entry.
 */
using System;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native.Structs
{
    struct TokenUser {
        public SidAndAttributes User;
    }
}
