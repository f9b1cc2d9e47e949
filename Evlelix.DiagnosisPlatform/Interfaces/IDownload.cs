namespace Evlelix.DiagnosisPlatform.Interfaces
{
    using System.Threading.Tasks;

    using Evlelix.DiagnosisPlatform.Interfaces.CatalogFilter;

    /// <summary>
    /// Defines functions and properties to access XUS Download Service functionality.
    /// </summary>
    public interface IDownload
    {
        /// <summary>
        /// Gets an object that provides functions to create catalog filter requests.
        /// </summary>
        ICatalogFilterRequestFactory CatalogFilterRequestFactory { get; }

        /// <summary>
        /// Sends a cancel request for a certain download and awaits a download cancel result.
        /// </summary>
        /// <param name="downloadId">
        /// The unique ID of a download.
        /// </param>
        /// <returns>
        /// A <see cref="Task{TResult}" /> that can be used to await a download ID.
        /// </returns>
        /// The cancel result is asynchronously provided as a download ID.
        Task<long> CancelDownload(long downloadId);

        /// <summary>
        /// Sends a get request for a filtered catalog and awaits a catalog filter result.
        /// </summary>
        /// <param name="catalogFilterRequest">
        /// Denotes a catalog filter request that should be sent to the XUS.
        /// </param>
        /// <returns>
        /// A <see cref="Task{TResult}" /> that can be used to await a catalog information object.
        /// </returns>
        /// The get result is asynchronously provided as a catalog information object.
        Task<ICatalogInformation> GetFilteredCatalog(ICatalogFilterRequest catalogFilterRequest);

        /// <summary>
        /// Sends a get request for information about a certain download and awaits a download information result.
        /// </summary>
        /// <param name="downloadId">
        /// The unique ID of a download.
        /// </param>
        /// <returns>
        /// A <see cref="Task{TResult}" /> that can be used to await a download information object.
        /// </returns>
        /// The get result is asynchronously provided as a download information object.
        Task<IDownloadInformation> GetDownloadInformation(long downloadId);

        /// <summary>
        /// Sends a get request for XUS state information and awaits the information result (cached result).
        /// </summary>
        /// <returns>
        /// A <see cref="Task{TResult}" /> that can be used to await a state information object.
        /// </returns>
        /// The get result is asynchronously provided as a state information object.
        Task<IXusStateInformation> GetXusState();

        /// <summary>
        /// Sends a get request for XUS state information and awaits the information result (triggers a new download in case parameter is set to <c>true</c>).
        /// </summary>
        /// <param name="force">
        /// Indicates whether the cached state result should be returned, or a new download from XUS should be triggered.
        /// </param>
        /// <returns>
        /// A <see cref="Task{TResult}" /> that can be used to await a state information object.
        /// </returns>
        /// The get result is asynchronously provided as a state information object.
        Task<IXusStateInformation> GetXusState(bool force);

        /// <summary>
        /// Sends a get request for initiating a download and awaits a download ID.
        /// </summary>
        /// <param name="rssid">
        /// The RSSID of a download. This may be a regular expression.
        /// </param>
        /// <param name="destinationPath">
        /// The path to a destination folder where the downloaded file should be saved.
        /// </param>
        /// <returns>
        /// A <see cref="Task{TResult}" /> that can be used to await a download ID.
        /// </returns>
        /// The download ID is asynchronously provided.
        Task<long> StartDownload(string rssid, string destinationPath);
    }
}
