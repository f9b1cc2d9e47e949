/*
 * Loads and stores vehicle network settings as an XML file in which the proxy credentials, the
 * Wi-Fi SSID and the Wi-Fi password pass through the injected service's Encrypt on write and
 * Decrypt on read. Both read paths go through ReadVehicleNetworkSettingsFromFile and Encryption
 * with Decrypt. The public-key overload then re-encrypts that plaintext result through an
 * encryption service built from the key. Writes first make sure the target directory exists. They
 * then repeat store-then-read-back until the read copy compares equal or the attempt limit is
 * reached.
 */
using System;
using System.IO;
using System.Security;
using System.Threading;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Extensions;
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.Serialization;
using Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects;
using SystemInterface.IO;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings
{
    internal class VehicleNetworkSettingsService : IVehicleNetworkSettingsService
    {
        private static readonly ILog _logger = LogManager.GetLogger<VehicleNetworkSettingsService>();
        private readonly IDirectory _directoryInstance;
        private readonly IDecryptionService _dpapiDecryptionService;
        private readonly IEncryptionServiceFactory _encryptionServiceFactory;
        private readonly IFile _fileInstance;
        private readonly string _filePath;
        /// <summary>
        /// Total number of store attempts, not extra retries; the do-while in
        /// SetVehicleNetworkSettings still runs once when this is zero or negative.
        /// </summary>
        private readonly int _maximumRetries;
        private readonly IPath _pathInstance;
        private readonly Lazy<TimeSpan> _waitTimeSpan;
        private readonly ISerializationService _xmlSerializationService;

        public VehicleNetworkSettingsService(ISerializationService xmlSerializationService, IFile fileInstance, string filePath, int maximumRetries,
            IDirectory directoryInstance, IPath pathInstance, IDecryptionService dpapiDecryptionService, IEncryptionServiceFactory encryptionServiceFactory)
        {
            _xmlSerializationService = xmlSerializationService ?? throw new ArgumentNullException(nameof(xmlSerializationService));
            _fileInstance = fileInstance ?? throw new ArgumentNullException(nameof(fileInstance));
            _filePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
            _maximumRetries = maximumRetries;
            _directoryInstance = directoryInstance ?? throw new ArgumentNullException(nameof(directoryInstance));
            _pathInstance = pathInstance ?? throw new ArgumentNullException(nameof(pathInstance));
            _dpapiDecryptionService = dpapiDecryptionService ?? throw new ArgumentNullException(nameof(dpapiDecryptionService));

            // Random.Next(5) yields 0 to 4, so the pause is 0, 100, 200, 300 or 400 ms; Lazy fixes
            // it at first use, so every failed attempt on this instance waits the same time, e.g.
            // 300 ms each time if Next returned 3.
            _waitTimeSpan = new Lazy<TimeSpan>(() => TimeSpan.FromMilliseconds(100 * new Random().Next(5)));
            _encryptionServiceFactory = encryptionServiceFactory ?? throw new ArgumentNullException(nameof(encryptionServiceFactory));
            
        }

        /// <summary>
        /// Returns decrypted plaintext, so ProxyCredentialCheck without a key makes this throw
        /// whenever a LAN or Wi-Fi proxy user is present; a missing file surfaces as
        /// NotConfiguredException.
        /// </summary>
        public NetworkSettings GetVehicleNetworkSettings()
        {
            NetworkSettings networkSettings = ReadVehicleNetworkSettingsFromFile();
            ProxyCredentialCheck(networkSettings);
            return networkSettings;
        }

        /// <summary>
        /// With handleProxyUserName false the LAN proxy user is returned as read, while the LAN
        /// proxy password, both Wi-Fi proxy fields, the SSID and the Wi-Fi password are encrypted
        /// with the caller's key.
        /// </summary>
        public NetworkSettings GetVehicleNetworkSettings(string publicKey)
        {
            NetworkSettings networkSettings = ReadVehicleNetworkSettingsFromFile();
            ProxyCredentialCheck(networkSettings, publicKey);
            var encryptionService = _encryptionServiceFactory.Create(publicKey);
            return Encryption(networkSettings, false, encryptionService.Encrypt);
        }

        /// <summary>
        /// Only a non-null proxy user matters, even an empty one; with a null key that throws,
        /// while null settings or missing LAN, Wi-Fi or proxy parts pass without error.
        /// </summary>
        private static void ProxyCredentialCheck(NetworkSettings networkSettings, string publicKey = null)
        {
            if ((networkSettings?.LanSettings?.ProxySettings?.User != null)
                || (networkSettings?.WifiSettings?.ProxySettings?.User != null))
            {
                if (publicKey == null)
                {
                    throw new VehicleNetworkSettingsServiceException("Not supported to send unencrypted values");
                }
            }
        }

        public void SetVehicleNetworkSettings(NetworkSettings vehicleNetworkSettings)
        {
            if (vehicleNetworkSettings == null)
            {
                throw new VehicleNetworkSettingsServiceException("Failed to store NetworkSettings.", new ArgumentNullException(nameof(vehicleNetworkSettings)));
            }

            // Runs once before the loop, so a directory that cannot be created ends the call with
            // a service exception before any write is tried.
            CheckFileLocation();
            var retryCounter = 1;
            do
            {
                // Store swallows write failures, so the read-back comparison is what detects them;
                // if no file exists yet, the read throws NotConfiguredException and ends the loop
                // without a retry.
                StoreVehicleNetworkSettingsToFile(vehicleNetworkSettings);
                var storedVehicleNetworkSettings = ReadVehicleNetworkSettingsFromFile();
                // Compares the input with the decrypted read-back, so success means the encrypt,
                // serialize, write, read and decrypt round trip reproduced the input.
                if (NetworkSettingsExtensions.Compare(vehicleNetworkSettings, storedVehicleNetworkSettings))
                {
                    _logger.Info("NetworkSettings stored successfully.");
                    return;
                }

                _logger.Debug($"{retryCounter}. try to store {nameof(NetworkSettings)}, failed.");
                Thread.Sleep(_waitTimeSpan.Value);
                // With _maximumRetries at 10, a failure on attempt 10 raises the counter to 11 and
                // fails the while condition, giving 10 attempts in all.
                ++retryCounter;

                _logger.Trace("Retrying to store NetworkSettings.");
            } while (retryCounter <= _maximumRetries);

            _logger.Error($"Failed, after {retryCounter} retries, to store {nameof(NetworkSettings)}.");
            throw new VehicleNetworkSettingsServiceException($"Failed to store {nameof(NetworkSettings)} after {_maximumRetries} retries.");
        }

        private void CheckFileLocation()
        {
            string directory = null;
            try
            {
                // Takes the folder part of the configured file path; if this call throws,
                // directory is still null in the error message.
                directory = _pathInstance.GetDirectoryName(_filePath);
                if (!_directoryInstance.Exists(directory))
                {
                    _logger.Debug("VehicleNetworkSettings directory '" + directory + "' does not exists. Will bbe created.");
                    _directoryInstance.CreateDirectory(directory);
                    _logger.Debug("VehicleNetworkSettings directory created.");
                }
                else
                {
                    _logger.Debug("VehicleNetworkSettings directory '" + directory + "' already exists.");
                }
            }
            catch (Exception exception) when (exception is SecurityException || exception is UnauthorizedAccessException || exception is IOException
                                              || exception is NotSupportedException)
            {
                // Only the four listed exception types are wrapped here; any other exception
                // propagates unchanged.
                throw new VehicleNetworkSettingsServiceException("Failed to create VehicleNetworkSettings directory '" + directory + "'.");
            }
        }

        /// <summary>
        /// One routine serves both directions, since the passed function decides whether fields are
        /// encrypted or decrypted. It reads values from the original and writes them into the
        /// clone. Each group is transformed only when its trigger field, the proxy user or the
        /// SSID, is non-empty. handleProxyUserName affects only the LAN proxy user; the Wi-Fi proxy
        /// user is always transformed.
        /// </summary>
        private NetworkSettings Encryption(NetworkSettings networkSettings, bool handleProxyUserName, Func<string, string> encryptionFunction)
        {
            if (networkSettings == null)
            {
                // Null in gives null out, so GetVehicleNetworkSettings can return null without
                // calling encryptionFunction.
                return null;
            }
            var encryptedNetworkSettings = networkSettings.Clone();
            if (!string.IsNullOrEmpty(networkSettings.LanSettings?.ProxySettings?.User))
            {
                if (handleProxyUserName)
                {
                    encryptedNetworkSettings.LanSettings.ProxySettings.User = encryptionFunction(networkSettings.LanSettings.ProxySettings.User);
                }
                encryptedNetworkSettings.LanSettings.ProxySettings.Password = encryptionFunction(networkSettings.LanSettings.ProxySettings.Password);
                
            }

            if (!string.IsNullOrEmpty(networkSettings.WifiSettings?.ProxySettings?.User))
            {
                encryptedNetworkSettings.WifiSettings.ProxySettings.Password = encryptionFunction(networkSettings.WifiSettings.ProxySettings.Password);
                encryptedNetworkSettings.WifiSettings.ProxySettings.User = encryptionFunction(networkSettings.WifiSettings.ProxySettings.User);
            }

            // The SSID gates both the SSID and the Wi-Fi password, so a Wi-Fi password with an
            // empty SSID is left untransformed.
            if (!string.IsNullOrEmpty(networkSettings.WifiSettings?.Ssid))
            {
                encryptedNetworkSettings.WifiSettings.Ssid = encryptionFunction(networkSettings.WifiSettings.Ssid);
                encryptedNetworkSettings.WifiSettings.Password = encryptionFunction(networkSettings.WifiSettings.Password);
            }

            return encryptedNetworkSettings;
        }

        private NetworkSettings ReadVehicleNetworkSettingsFromFile()
        {
            if (_fileInstance.Exists(_filePath))
            {
                var encryptedXml = _fileInstance.ReadAllText(_filePath);
                var encryptedVehicleNetworkSettings = _xmlSerializationService.Deserialize<NetworkSettings>(encryptedXml);
                // handleProxyUserName is true here as on the write path, so the LAN proxy user
                // written encrypted is decrypted back.
                return Encryption(encryptedVehicleNetworkSettings, true, _dpapiDecryptionService.Decrypt);
            }

            throw new NotConfiguredException("No vehicle network settings found.");
        }

        private void StoreVehicleNetworkSettingsToFile(NetworkSettings vehicleNetworkSettings)
        {
            try
            {
                // Uses Encrypt on the same injected service whose Decrypt undoes it in
                // ReadVehicleNetworkSettingsFromFile.
                var encryptedNetworkInterfaceSettings = Encryption(vehicleNetworkSettings, true, _dpapiDecryptionService.Encrypt);
                var networkInterfaceSettingsXml = _xmlSerializationService.Serialize(encryptedNetworkInterfaceSettings);
                _fileInstance.WriteAllText(_filePath, networkInterfaceSettingsXml);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is ArgumentException)
            {
                // Logged at debug level and not rethrown; the caller sees the failure only through
                // the read-back comparison.
                _logger.Debug("Storing NetworkSettings failed.", exception);
            }
        }
    }
}
