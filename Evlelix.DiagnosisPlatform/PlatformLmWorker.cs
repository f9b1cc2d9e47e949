using System;
using System.IO;
using System.Reflection;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;

namespace Evlelix.DiagnosisPlatform
{
    internal class PlatformLmWorker : IPlatformLmWorker
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Lazy<IStartKey> startKeyInstance;

        public PlatformLmWorker(string pathToNativeLibrary, IStartKeyFactory startKeyFactoryInstance)
        {
            // A missing directory only logs a warning. Any failure surfaces later, on first use of
            // the start key.
            if (!Directory.Exists(pathToNativeLibrary))
            {
                Log.Warn($"Configured directory path 'PathToHPSK'={pathToNativeLibrary} in DiagnosisPlatformApiCfg.xml does not exist.");
            }

            // Lazy defers creating the native start key until the first call. An exception from
            // CreateStartKey is cached and rethrown on every later access. It is wrapped only if
            // it is a StartKeyException.
            startKeyInstance = new Lazy<IStartKey>(() => startKeyFactoryInstance.CreateStartKey(pathToNativeLibrary));
        }

        /// <summary>
        ///     Gets the current hardware id from StartKey.
        /// </summary>
        /// <returns></returns>
        public string GetHardwareIdInternal()
        {
            try
            {
                return this.startKeyInstance.Value.GetHardwareId();
            }
            catch (StartKeyException exp)
            {
                throw new PlatformStartKeyException("Error getting hardware id.", exp);
            }
        }

        /// <summary>
        ///     Gets hardware id in license.
        /// </summary>
        /// <returns></returns>
        public string GetLicenseHardwareIdInternal()
        {
            try
            {
                // The licence is read for the app id, so two calls into the start key are made per
                // request.
                var appId = this.startKeyInstance.Value.GetInDiaAppId();
                return this.startKeyInstance.Value.ReadLicense(appId).HardwareId;
            }
            catch (StartKeyException exp)
            {
                throw new PlatformStartKeyException("Error reading hardware id from license.", exp);
            }
        }


        /// <summary>
        ///     Retrieves old hardware id.
        /// </summary>
        /// <returns></returns>
        public string GetOldHardwareIdInternal()
        {
            try
            {
                var appId = this.startKeyInstance.Value.GetInDiaAppId();
                return this.startKeyInstance.Value.GetOldHardwareId(appId);
            }
            catch (StartKeyException exp)
            {
                throw new PlatformStartKeyException("Error getting old hardware id.", exp);
            }
        }

        /// <summary>
        ///     Gets appId.
        /// </summary>
        /// <returns></returns>
        public int GetAppid()
        {
            try
            {
                return this.startKeyInstance.Value.GetInDiaAppId();
            }
            catch (StartKeyException exp)
            {
                throw new PlatformStartKeyException("Error getting app id.", exp);
            }
        }
    }
}
