namespace Evlelix.DiagnosisPlatform.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Evlelix.DiagnosisPlatform.Enumerations;

    /// <summary>
    /// Defines functions and properties that provide information about a filtered catalog.
    /// </summary>
    public interface ICatalogInformation
    {
        /// <summary>
        /// Gets the total number of file items in th catalog.
        /// </summary>
        long Count { get; }

        /// <summary>
        /// Gets the data distribution type.
        /// </summary>
        string DataDistributionType { get; }

        /// <summary>
        /// Gets the description of the catalog.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets a sequence of all file items in the catalog.
        /// </summary>
        ICollection<IFileItem> FileItems { get; }

        /// <summary>
        /// Gets the filter string that has been applied to the catalog.
        /// </summary>
        string Filterstring { get; }

        /// <summary>
        /// Gets the date when the catalog has been last changed.
        /// </summary>
        DateTime LastChange { get; }

        /// <summary>
        /// Gets the catalog version.
        /// </summary>
        int Version { get; }
    }

    /// <summary>
    /// Defines functions and properties that provide information about a data distribution type.
    /// </summary>
    public interface IDataDistributionTypeInformation
    {
        /// <summary>
        /// Gets the date when the catalog version has been last changed.
        /// </summary>
        DateTime CatalogChangeDate { get; }

        /// <summary>
        /// Gets the catalog version.
        /// </summary>
        int CatalogVersion { get; }

        /// <summary>
        /// Gets the data distribution type.
        /// </summary>
        string DataDistributionType { get; }

        /// <summary>
        /// Gets the date of the last successful catalog synchronization.
        /// </summary>
        DateTime LastSuccessfulSyncDate { get; }

        /// <summary>
        /// Gets the date of the last catalog synchronization.
        /// </summary>
        DateTime LastSyncDate { get; }
    }

    /// <summary>
    /// Provides information about a single download.
    /// </summary>
    public interface IDownloadInformation
    {
        /// <summary>
        /// Gets an HTTP-status code that matches the download state.
        /// </summary>
        int Code { get; }

        /// <summary>
        /// Gets the absolute or relative destination path of the downloaded file.
        /// </summary>
        string Destination { get; }

        /// <summary>
        /// Gets the size of the downloaded part in bytes.
        /// </summary>
        long Downloaded { get; }

        /// <summary>
        /// Gets the size of the whole file in bytes.
        /// </summary>
        long Filesize { get; }

        /// <summary>
        /// Gets the download progress in percentage.
        /// </summary>
        int Progress { get; }

        /// <summary>
        /// Gets the remaining download time in seconds.
        /// </summary>
        int RemainingTime { get; }

        /// <summary>
        /// Gets the download speed in bytes per second.
        /// </summary>
        long Speed { get; }

        /// <summary>
        /// Gets the state of the download.
        /// </summary>
        DownloadState State { get; }
    }

    /// <summary>
    /// Defines functions and properties that provide information about a single file item.
    /// </summary>
    public interface IFileItem
    {
        /// <summary>
        /// Gets an absolute or relative path to the file item.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// Gets a metainformation array.
        /// </summary>
        object MetaData { get; }

        /// <summary>
        /// Gets the RSSID.
        /// </summary>
        string Rssid { get; }

        /// <summary>
        /// Gets an URL to the file item.
        /// </summary>
        string Url { get; }
    }

    /// <summary>
    /// Provides information about an upstream XUS.
    /// </summary>
    public interface IUpstreamInformation
    {
        /// <summary>
        /// Gets the name of the upstream group, for example asfuploadgroup.
        /// </summary>
        string Group { get; }

        /// <summary>
        /// Gets the hostname of the upstream XUS.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the state of the upstream XUS.
        /// </summary>
        int State { get; }

        /// <summary>
        /// Gets the message associated with the upstream XUS state.
        /// </summary>
        string StateMessage { get; }

        /// <summary>
        /// Gets the URL of the upstream XUS.
        /// </summary>
        string Url { get; }
    }

    /// <summary>
    /// Defines functions and properties that provide information about an XUS.
    /// </summary>
    public interface IXusState
    {
        /// <summary>
        /// Gets the IP-address of the XUS.
        /// </summary>
        string IpAddress { get; }

        /// <summary>
        /// Gets a list of last synchronization times per data distribution type.
        /// </summary>
        ICollection<IDataDistributionTypeInformation> MetaStatus { get; }

        /// <summary>
        /// Gets the mode of the XUS.
        /// </summary>
        XusMode Mode { get; }

        /// <summary>
        /// Gets the domain name of the upstream XUS.
        /// </summary>
        string RemoteHostname { get; }

        /// <summary>
        /// Gets the IP-address of the upstream XUS.
        /// </summary>
        string RemoteIpAddress { get; }

        /// <summary>
        /// Gets a state that describes the current condition of the XUS, for example running.
        /// </summary>
        int State { get; }

        /// <summary>
        /// Gets a state message that describes the current condition of the XUS.
        /// </summary>
        string StateMessage { get; }

        /// <summary>
        /// Gets the system number.
        /// </summary>
        string SystemNumber { get; }

        /// <summary>
        /// Gets a string that indicates the version of the XUS.
        /// </summary>
        string XusVersion { get; }
    }

    /// <summary>
    /// Defines functions and properties that provide state information about an XUS topology.
    /// </summary>
    public interface IXusStateInformation
    {
        /// <summary>
        /// Gets information about the local XUS.
        /// </summary>
        IXusState LocalState { get; }

        /// <summary>
        /// Gets information about the remote data store (RDS) of the XUS.
        /// </summary>
        IXusState RdsState { get; }

        /// <summary>
        /// Gets a state that describes the overall XUS running state of all connected XUS instances.
        /// Sum up all states from the local XUS instance and all available upstreams. 
        /// </summary>
        int UpstreamOverallState { get; }

        /// <summary>
        /// Gets the upstream information for all upstream XUS.
        /// </summary>
        ICollection<IUpstreamInformation> Upstreams { get; }
    }
}
