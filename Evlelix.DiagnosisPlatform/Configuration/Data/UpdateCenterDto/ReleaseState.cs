namespace Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto
{
    using System.Xml.Serialization;

    /// <summary>
    /// State of a specific release version.
    /// </summary>
    public enum ReleaseState
    {
        /// <summary>
        /// The release version is active.
        /// </summary>
        [XmlEnum("active")]
        Active,

        /// <summary>
        /// The release version is inactive.
        /// </summary>
        [XmlEnum("inactive")]
        Inactive
    }
}
