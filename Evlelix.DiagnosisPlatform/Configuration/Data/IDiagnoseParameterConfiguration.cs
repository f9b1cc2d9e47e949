namespace Evlelix.DiagnosisPlatform.Configuration.Data
{
    /// <summary>
    /// This is the interface for accessing the configuration parameters.
    /// </summary>
    public interface IDiagnoseParameterConfiguration
    {
        /// <summary>
        /// Gets the flash limit for Xentry.
        /// </summary>
        /// <value>
        /// The flash limit Xentry.
        /// </value>
        string FlashLimitXentry {  get; }

        /// <summary>
        /// Gets the flash limit SD.
        /// </summary>
        /// <value>
        /// The flash limit SD.
        /// </value>
        string FlashLimitSD {  get; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        string ToString();
    }
}
