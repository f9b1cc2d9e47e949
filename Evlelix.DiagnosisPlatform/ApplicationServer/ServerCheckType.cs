namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    /// <summary>
    /// The values of the "type" of a server check.
    /// </summary>
    internal static class ServerCheckType
    {
        /// <summary>No server check.</summary>
        public const int NONE = 0;
    }
}
