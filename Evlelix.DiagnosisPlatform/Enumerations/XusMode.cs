namespace Evlelix.DiagnosisPlatform.Enumerations
{
    /// <summary>
    /// Defines the different possible XUS Download Service modes.
    /// </summary>
    public enum XusMode
    {
        /// <summary>
        /// The XUS Download Service has been deactivated.
        /// </summary>
        Deactivated,

        /// <summary>
        /// The XUS Download Service operates in the remote data store (RDS) download mode.
        /// </summary>
        Rds,

        /// <summary>
        /// The XUS Download Service operates in the direct download mode.
        /// </summary>
        Direct
    }
}
