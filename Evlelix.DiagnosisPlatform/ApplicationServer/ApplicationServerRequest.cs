namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    /// <summary>
    /// The result of the reachability check of one application server.
    /// </summary>
    internal class ApplicationServerRequest
    {
        public Configuration ApplicationServer { get; set; }

        public bool IsAppServerAvailable { get; set; }
    }
}
