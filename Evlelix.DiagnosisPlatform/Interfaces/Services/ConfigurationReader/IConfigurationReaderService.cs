namespace Evlelix.DiagnosisPlatform.Interfaces.Services.ConfigurationReader
{
    /// <summary>
    /// Defines functions and properties that provide access to XUS-Config-Manager configuration parameters.
    /// </summary>
    public interface IConfigurationReaderService
    {
        /// <summary>
        /// Gets the remote host (IP-address or hostname) on which the XUS Download Service is running.
        /// </summary>
        string DownloadServiceAddress { get; }

        /// <summary>
        /// Gets the listening port of the XUS Download Service's web server.
        /// </summary>
        int DownloadServicePort { get; }
    }
}
