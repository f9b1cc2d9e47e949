namespace Evlelix.DiagnosisPlatform.Xml
{
    /// <summary>
    /// How an XML file is validated when it is loaded.
    /// </summary>
    public enum XMLvalidation
    {
        /// <summary>No validation.</summary>
        None,

        /// <summary>Against the document type definition the file declares, if any.</summary>
        Dtd
    }
}
