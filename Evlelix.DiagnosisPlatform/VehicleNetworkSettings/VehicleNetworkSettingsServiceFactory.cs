/*
 * Builds VehicleNetworkSettingsService instances. Each Create call chooses between the configured
 * file path with a custom decryption service and, when simulation is enabled, the simulation's own
 * file path with DecryptionServiceSimulation. The decryption services, the encryption service
 * factory, the file-system wrappers and the limit of 10 attempts are set up once in the
 * constructor. They are shared by every service it returns.
 */
using Evlelix.DiagnosisPlatform.Interfaces.Services.Encryption;
using Evlelix.DiagnosisPlatform.Services.Encryption;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Encoding.Adapter;
using SystemInterface.IO;
using System;
using System.Security.Cryptography;
using System.Text;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.Convert.Adapter;

namespace Evlelix.DiagnosisPlatform.VehicleNetworkSettings
{
    internal class VehicleNetworkSettingsServiceFactory : IVehicleNetworkSettingsServiceFactory
    {
        private readonly IDecryptionService _decryptionService;
        /// <summary>
        /// Passed as maximumRetries, so each SetVehicleNetworkSettings call makes up to 10 store
        /// attempts.
        /// </summary>
        private readonly int _maxRetries = 10;
        private readonly IDirectory _directory;
        private readonly IEncryptionServiceFactory _encryptionServiceFactory;
        private readonly IFile _file;
        private readonly string _filePath;
        private readonly IPath _path;
        private readonly IDecryptionService _simulationDecryptionService = new DecryptionServiceSimulation();
        private readonly INetworkSimulation _simulation;
        private readonly ISerializationService _xmlSerializationService;

        public VehicleNetworkSettingsServiceFactory(string filePath, 
            ISerializationService xmlSerializationService, IFile file, IDirectory directory, IPath path, INetworkSimulation simulation)
        {
            _filePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
            _xmlSerializationService = xmlSerializationService ?? throw new ArgumentNullException(nameof(xmlSerializationService));
            _file = file ?? throw new ArgumentNullException(nameof(file));
            _directory = directory ?? throw new ArgumentNullException(nameof(directory));
            _path = path ?? throw new ArgumentNullException(nameof(path));
            _simulation = simulation ?? throw new ArgumentNullException(nameof(simulation));
            // OAEP with SHA-1 padding and UTF-8 text encoding are fixed here for the encryption
            // service factory, which is used only by GetVehicleNetworkSettings(publicKey).
            var padding = RSAEncryptionPadding.OaepSHA1;
            IEncoding encoding = new EncodingAdapter(Encoding.UTF8);
            IConvert convert = new ConvertAdapter();
            _decryptionService = DecryptionServiceFactory.CreateCustom();

            _encryptionServiceFactory = new EncryptionServiceFactory(convert, encoding, padding);

        }

        public IVehicleNetworkSettingsService Create()
        {
            // Read on each call, so a change to the simulation flag affects services created
            // afterwards, not ones already returned.
            if (_simulation.SimulationEnabled)
            {
                return CreateInstance(_simulation.VehicleNetworkSettingsFilePath, _simulationDecryptionService);
            }

            return CreateInstance(_filePath, _decryptionService);
        }

        /// <summary>
        /// Only the file path and the decryption service vary between the two modes; all other
        /// dependencies are shared.
        /// </summary>
        private IVehicleNetworkSettingsService CreateInstance(string filePath, IDecryptionService dpapiDecryptionService)
        {
            return new VehicleNetworkSettingsService(_xmlSerializationService, _file, filePath, _maxRetries, _directory, _path, dpapiDecryptionService, _encryptionServiceFactory);
        }
    }
}
