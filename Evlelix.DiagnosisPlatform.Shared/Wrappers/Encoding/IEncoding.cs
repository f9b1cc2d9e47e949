/*
 * Declares string-to-bytes and bytes-to-string conversion in one encoding.
 */
namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding
{
    /// <summary>
    /// https://docs.microsoft.com/en-us/dotnet/api/system.text.encoding
    /// </summary>
    public interface IEncoding
    {
        byte[] GetBytes(string s);
        string GetString(byte[] bytes);
    }
}
