/*
 * Resolves the system id for a platform type, using one source per platform. XENTRY_DIAGNOSIS
 * reads the id from a configured text file. XENTRY_DIAGNOSIS_2 asks the BIOS first and falls back
 * to that same file. OPEN_SHELL asks the zbus provider, passing values obtained from
 * _platformLmWorker. The file lookup tries the configured path first, then a file of the same name
 * in the configured backup folder, and raises PlatformSystemInfoException when neither exists.
 * XENTRY_CONNECT is rejected, any other type gets a fixed default, and every returned id is
 * upper-cased.
 */
namespace Evlelix.DiagnosisPlatform.Services.SystemNumber
{
    using System;

    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.PlatformHelpers;
    using Evlelix.DiagnosisPlatform.Services.ZbusProvider;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
    using Evlelix.DiagnosisPlatform.SystemInformation;

    using global::Common.Logging;

    using SystemInterface.IO;

    /// <summary>
    /// Implements the system number service.
    /// </summary>
    internal class SystemNumberService : ISystemNumberService
    {
        private static readonly ILog Logger = LogManager.GetLogger<SystemNumberService>();

        /// <summary>
        /// Fallback id for platform types without their own case, and for OPEN_SHELL when the zbus
        /// provider returns null; it is all zeros, so upper-casing leaves it unchanged.
        /// </summary>
        private readonly string defaultSystemId = "000000";

        private readonly IDiagnosisPlatformConfiguration _diagnosisPlatformConfiguration;

        private readonly IFileHandling _fileHandling;

        private readonly IOemSystemInformation _oemSystemInformation;

        private readonly IPath _path;

        private readonly IPlatformLmWorker _platformLmWorker;

        private readonly IZbusProviderService _zbusProviderService;

        /// <summary>
        ///     Initializes a new instance of the <see cref="SystemNumberService" /> class.
        /// </summary>
        /// <param name="oemSystemInformation">The OEM system information.</param>
        /// <param name="fileHandling">The file handling service.</param>
        /// <param name="diagnosisPlatformConfiguration">The diagnosis platform configuration service.</param>
        /// <param name="zbusProviderService">The zbus provider service.</param>
        /// <param name="platformLmWorker">The platform lm worker service.</param>
        /// <param name="path">The path service.</param>
        public SystemNumberService(
            IOemSystemInformation oemSystemInformation,
            IFileHandling fileHandling,
            IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration,
            IZbusProviderService zbusProviderService,
            IPlatformLmWorker platformLmWorker,
            IPath path)
        {
            _oemSystemInformation = oemSystemInformation ?? throw new ArgumentNullException(nameof(oemSystemInformation));

            _fileHandling = fileHandling ?? throw new ArgumentNullException(nameof(fileHandling));

            _diagnosisPlatformConfiguration =
                diagnosisPlatformConfiguration
                ?? throw new ArgumentNullException(nameof(diagnosisPlatformConfiguration));

            _zbusProviderService = zbusProviderService ?? throw new ArgumentNullException(nameof(zbusProviderService));

            _platformLmWorker = platformLmWorker ?? throw new ArgumentNullException(nameof(platformLmWorker));

            _path = path ?? throw new ArgumentNullException(nameof(path));
        }

        /// <summary>
        ///     Gets the system id for the given platform type.
        /// </summary>
        /// <param name="platformType">Type of the platform.</param>
        /// <returns>The system id.</returns>
        /// <exception cref="PlatformSystemInfoException">Platform not supported.</exception>
        public string GetSystemNumber(PlatformEnums.CurrentPlatformType platformType)
        {
            string systemId;

            switch (platformType)
            {
                case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_CONNECT:
                    {
                        // XENTRY_CONNECT has no id source here, so the call fails instead of
                        // returning the default id.
                        throw new PlatformSystemInfoException("Platform not supported.");
                    }
                case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS:
                    {
                        systemId = GetSystemIdOfXentryDiagnosis();

                        break;
                    }
                case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS_2:
                    {
                        systemId = GetSystemIdOfXentryDiagnosis2();

                        break;
                    }
                case PlatformEnums.CurrentPlatformType.PLATFORM_OPEN_SHELL:
                    {
                        systemId = GetSystemIdOfOpenShell();

                        break;
                    }
                default:
                    {
                        systemId = defaultSystemId;

                        break;
                    }
            }

            // Every branch that returns ends here, so ids from the BIOS, the file or zbus are
            // normalised to upper case, e.g. "ab12cd" becomes "AB12CD".
            return systemId.ToUpperInvariant();
        }

        /// <summary>
        /// Returns filePath when that file exists. Otherwise it returns the backup folder joined
        /// with the same file name, e.g. "dir\id.txt" becomes "&lt;backup&gt;\id.txt", and throws
        /// PlatformSystemInfoException when that backup file is also missing or the paths cannot be
        /// combined.
        /// </summary>
        private string GetFilePathOrBackupFilePathOf(string filePath)
        {
            if (_fileHandling.FileExist(filePath))
            {
                return filePath;
            }

            var filePathOfBackupFile = _diagnosisPlatformConfiguration.SystemFilesBackupPath;

            Logger.Warn(
                "File '" + filePath + "' does not exist. Get the path of backup file '" + filePathOfBackupFile + "'");

            try
            {
                // Only the file name of the original path is kept, so the backup folder must hold
                // the file under the same name.
                filePath = _path.Combine(filePathOfBackupFile, _path.GetFileName(filePath));

                if (!_fileHandling.FileExist(filePath))
                {
                    throw new PlatformSystemInfoException("Backup file '" + filePath + "' does not exist");
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is ArgumentNullException)
            {
                // Argument errors from combining paths or extracting the file name are wrapped, so
                // callers see PlatformSystemInfoException for path problems.
                throw new PlatformSystemInfoException(
                    "Error on combining path '" + filePathOfBackupFile + "' and file name of '" + filePath + "'",
                    ex);
            }

            return filePath;
        }

        private string GetSystemIdOfOpenShell()
        {
            var hardwareIdFromEnvironment = _platformLmWorker.GetHardwareIdInternal();

            var oldHardwareIdFromEnvironment = _platformLmWorker.GetOldHardwareIdInternal();

            var appId = _platformLmWorker.GetAppid();

            // All three values from _platformLmWorker are passed on unchanged; a null result from
            // the zbus provider falls back to the default id rather than failing.
            return _zbusProviderService.GetSystemNumber(appId, hardwareIdFromEnvironment, oldHardwareIdFromEnvironment) ?? defaultSystemId;
        }

        private string GetSystemIdOfXentryDiagnosis()
        {
            var filePath = GetFilePathOrBackupFilePathOf(_diagnosisPlatformConfiguration.SystemIDFileName);

            // No existence check is needed here, because GetFilePathOrBackupFilePathOf either
            // returned an existing path or threw.
            return _fileHandling.ReadLineFromFile(filePath, 1);
        }

        private string GetSystemIdOfXentryDiagnosis2()
        {
            var systemIdFromBios = _oemSystemInformation.GetSystemId();

            // Both null and empty BIOS values count as missing, so only a non-empty BIOS id skips
            // the file lookup.
            if (string.IsNullOrEmpty(systemIdFromBios))
            {
                Logger.Debug(
                    "Read the system id information from bios is failed. Load system id information from the SystemXml configuration file");

                // Uses the same file-based lookup as XENTRY_DIAGNOSIS, including its backup folder
                // and its exceptions.
                return GetSystemIdOfXentryDiagnosis();
            }

            return systemIdFromBios;
        }
    }
}
