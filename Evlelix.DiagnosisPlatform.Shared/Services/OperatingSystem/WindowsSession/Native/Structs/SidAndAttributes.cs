/*
 * Mirrors the native SID_AND_ATTRIBUTES layout: a SID pointer plus attribute flags.
 */
using System;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native.Structs
{
    struct SidAndAttributes
    {
        public IntPtr Sid;
        public int   Attributes;
    }
}
