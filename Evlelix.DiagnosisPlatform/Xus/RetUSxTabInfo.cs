using System;
using System.IO;
using System.Net;
using System.Reflection;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform.Xus
{
    /// <summary>
    /// Access to Retus settings file.
    /// </summary>
    public class RetUSxTabInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RetUSxTabInfo"></see> class.
        /// </summary>
        public RetUSxTabInfo()
        {
            // Construction fails with NetworkSettingsException if the config has no settings file
            // path or the file cannot be parsed.
            this.netwXmlWorker = new NetworkXmlWorker();
            this.retUSxTabSettings = new RetUSxTabSettings();

            // configureation from XML
            this.netwXmlWorker.InitConfigXMLObject();
            this.path = this.netwXmlWorker.GetValueFromConfig(RetusXmlNodeName);

            if (string.IsNullOrEmpty(this.path))
            {
                throw new NetworkSettingsException("The DiagnosisPlatformApiCfg contains no value for the XentryControlConfigFileName Path.");
            }

            // The file is read once here; later calls use this snapshot, but the existence check
            // below is made again on every call.
            this.retUSxTabSettings = RetUSxTabSettings.Load(this.path);
        }

        /// <summary>
        /// Gets RETUS server IP address from the RetUS settings.
        /// </summary>
        /// <returns>The RETUS server IP address.</returns>
        internal string GetRetusServerIP()
        {
            // A missing settings file means no server is configured, so null is returned instead
            // of an error.
            if (!File.Exists(this.path))
            {
                return null;
            }

            // Null means the file exists but holds no Address element, which counts as a
            // configuration error; an empty Address means the service is deliberately unset.
            if (this.retUSxTabSettings.IpAddress == null)
            {
                throw new NetworkSettingsException("The ServerUrl/Address configuration does not exist.");
            }
            else if (this.retUSxTabSettings.IpAddress == string.Empty)
            {
                return null;
            }
            else
            {
                return new IpHelper().GetIpAddress(this.retUSxTabSettings.IpAddress, "ServerUrl/Address");
            }
        }

        /// <summary>
        /// Gets XUS operation mode.
        /// If a valid address of an XUS service is configured in the RetUS file, it is assumed that any XUS is available and it could be used as a data source.
        /// </summary>
        /// <returns>XUS operation mode.</returns>
        internal NetworkEnums.OperationMode GetXentryUpdateServiceMode()
        {
            string address = null;
            try
            {
                address = this.GetRetusServerIP();
            }
            catch (NetworkSettingsException ex)
            {
                // Any configuration or resolution error is logged and treated as no address, so
                // the mode falls back to Deactivated instead of propagating.
                Log.Warn("xentryUpdateServiceIP could not be determined, because: " + ex.Message);
            }

            Log.Debug("XentryUpdateService.IsOnlineUpdateEnabled='xentryUpdateServiceIP='" + address + "'");
            return this.GetXentryUpdateServiceModeHelper(address);
        }

        private NetworkEnums.OperationMode GetXentryUpdateServiceModeHelper(string xentryUpdateServiceIP)
        {
            string localhost = IPAddress.Loopback.ToString();

            NetworkEnums.OperationMode mode = NetworkEnums.OperationMode.Deactivated;
            if (!string.IsNullOrEmpty(xentryUpdateServiceIP))
            {
                if (xentryUpdateServiceIP.Equals(localhost))
                {
                    mode = NetworkEnums.OperationMode.XentryUpdateServiceLight;
                }
                else
                {
                    mode = NetworkEnums.OperationMode.XentryUpdateServiceRds;
                }
            }

            Log.Debug(string.Format("{0}:{1}.", "OperationMode", mode));
            return mode;
        }

        #region Fields
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private static readonly string RetusXmlNodeName = "XentryControlConfigFileName";
        private readonly NetworkXmlWorker netwXmlWorker;
        private readonly string path;
        private readonly RetUSxTabSettings retUSxTabSettings;
        #endregion
    }
}
