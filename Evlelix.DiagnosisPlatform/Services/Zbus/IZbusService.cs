using Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations;


namespace Evlelix.DiagnosisPlatform.Services.Zbus
{
    /// <summary>
    /// Fetches the start key and stores it. Success and failure are both reported through
    /// ZbusExitCode.
    /// </summary>
    internal interface IZbusService
    {
        /// <summary>
        /// Downloads the and save start key.
        /// </summary>
        /// <returns></returns>
        ZbusExitCode DownloadAndSaveStartKey();
    }
}
