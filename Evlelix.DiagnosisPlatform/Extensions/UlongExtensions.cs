/*
 * Reverses the byte order of the low 32 bits of a ulong; the upper 32 bits are discarded.
 */
namespace Evlelix.DiagnosisPlatform.Extensions
{
    public static class UlongExtensions
    {
        // Function to convert uint from Big Endian to Little Endian
        public static uint ConvertBigToLittleEndian(this ulong value)
        {
            // Example: 0x11223344 becomes 0x44332211.
            return (uint)(((value & 0x000000FF) << 24) +
                          ((value & 0x0000FF00) << 8) +
                          ((value & 0x00FF0000) >> 8) +
                          ((value & 0xFF000000) >> 24));
        }
    }
}
