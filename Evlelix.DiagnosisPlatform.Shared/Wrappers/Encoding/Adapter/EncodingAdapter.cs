/*
 * Implements IEncoding by delegating to whichever System.Text.Encoding is passed in at
 * construction, so one adapter class serves any text encoding.
 */
using System.Text;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding.Adapter
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class EncodingAdapter : IEncoding
    {
        /// <summary>
        /// Fixed for the adapter's life and not checked for null, so a null encoding fails only on
        /// the first call.
        /// </summary>
        private readonly System.Text.Encoding _encoding;

        public EncodingAdapter(System.Text.Encoding encoding)
        {
            this._encoding = encoding;
        }

        public byte[] GetBytes(string s)
        {
            return _encoding.GetBytes(s);
        }

        public string GetString(byte[] bytes)
        {
            return _encoding.GetString(bytes);
        }
    }
}
