namespace Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto
{
    /// <summary>
    /// This is the interface for accessing the update information.
    /// </summary>
    public interface IUpdateInformation
    {
        /// <summary>
        /// Gets the information for all releases.
        /// </summary>
        /// <value>
        /// The release.
        /// </value>
        Release[] Release { get; }

        /// <summary>
        /// Gets all add on information.
        /// </summary>
        /// <value>
        /// The add ons.
        /// </value>
        AddOns AddOns { get; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        string ToString();
    }
}
