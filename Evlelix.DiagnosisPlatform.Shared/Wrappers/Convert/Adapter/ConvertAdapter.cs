/*
 * Implements IConvert by passing each Base64 call straight to System.Convert, with the same
 * arguments, results and exceptions.
 */
using System;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert.Adapter
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ConvertAdapter : IConvert
    {
        /// <summary>
        /// offset and length select the slice of inArray that is decoded.
        /// </summary>
        public byte[] FromBase64CharArray(char[] inArray, int offset, int length)
        {
            return System.Convert.FromBase64CharArray(inArray, offset, length);
        }

        public string ToBase64String(byte[] inArray)
        {
            return System.Convert.ToBase64String(inArray);
        }
    }
}
