/*
 * Declares the two Base64 operations in use here: decoding a slice of chars and encoding bytes.
 */
using System;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert
{
    /// <summary>
    /// https://docs.microsoft.com/de-de/dotnet/api/system.convert
    /// </summary>
    public interface IConvert
    {
        byte[] FromBase64CharArray(char[] inArray, int offset, int length);

        string ToBase64String(byte[] inArray);
    }
}
