namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    /// <summary>
    /// The result of the check of one backend server, as exported.
    /// </summary>
    internal class RequestExport
    {
        public string DisplayName { get; set; }

        public string Online { get; set; }

        public string Adress { get; set; }
    }
}
