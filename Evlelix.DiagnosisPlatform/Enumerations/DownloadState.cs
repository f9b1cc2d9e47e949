namespace Evlelix.DiagnosisPlatform.Enumerations
{
    /// <summary>
    /// Defines the different possible states of a download.
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// A download has been suspended.
        /// </summary>
        Suspended,

        /// <summary>
        /// A download is in progress.
        /// </summary>
        Progress,

        /// <summary>
        /// A download has been finished.
        /// </summary>
        Finished,

        /// <summary>
        /// An error has occured during the download.
        /// </summary>
        Error,

        /// <summary>
        /// A download has been canceled.
        /// </summary>
        Canceled
    }
}
