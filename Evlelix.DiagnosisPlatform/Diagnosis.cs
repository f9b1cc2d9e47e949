namespace Evlelix.DiagnosisPlatform
{
    using System;
    using System.Globalization;
    using System.Linq;

    using Common.Logging;

    using Evlelix.DiagnosisPlatform.Aspects;
    using Evlelix.DiagnosisPlatform.Configuration;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Helpers;
    using Evlelix.DiagnosisPlatform.Services.Network;
    using Evlelix.DiagnosisPlatform.Services.Zbus;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
    using Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader;
    using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;

    using Microsoft.Win32;

    using SystemWrapper;
    using SystemWrapper.IO;

    /// <summary>
    /// Diagnosis Api: start key, installation and release information of the diagnosis software.
    /// <para>With the simulation switched on (registry SIM="1" and DiagnosisAPISim.xml in the working
    /// directory) every method that has a simulated value answers from the simulation file.</para>
    /// </summary>
    [DiagnosisApiTracingAspect]
    public class Diagnosis
    {
        #region Private Fields

        /// <summary>
        /// The vehicle branch of cars; the first branch that is not a car stands for commercial vehicles.
        /// </summary>
        private const int VehicleBranchCar = 0;

        private const int VehicleBranchCommercialVehicle = 1;

        private static readonly ILog Log = LogManager.GetLogger<Diagnosis>();

        private readonly IConfigurationService configurationService;

        private readonly Lazy<IDiagnosisPlatformConfiguration> diagnosisPlatformConfiguration;

        private readonly Lazy<DiagnosisLmWorker> lmWorker;

        private readonly DiagnosisMsiSupport msiSupport;

        private readonly DiagnosisRegistryWorker registryWorker;

        private readonly DiagnosisSimulation simulation;

        private readonly bool useSimulation;

        private readonly Lazy<IZbusService> zbusService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Diagnosis" /> class.
        /// The configuration, the licence manager and the licence-key service are loaded on first use.
        /// </summary>
        public Diagnosis()
        {
            try
            {
                var environment = new EnvironmentWrap();
                var file = new FileWrap();
                var path = new PathWrap();

                this.registryWorker = new DiagnosisRegistryWorker(new RegistryService(RegistryHive.LocalMachine, RegistryView.Registry32));
                this.simulation = new DiagnosisSimulation(this.registryWorker, file, environment, path);
                this.useSimulation = this.simulation.IsDiagnosisSimulationEnabled;

                this.configurationService = new ConfigurationService(new DiagnosisPlatformConfigurationReaderService(file, environment, path));
                this.diagnosisPlatformConfiguration = new Lazy<IDiagnosisPlatformConfiguration>(this.configurationService.LoadDiagnoseApiConfiguration);

                IStartKeyFactory startKeyFactory = new StartKeyFactory(LogManager.GetLogger<StartKeyFactory>(), environment);
                this.lmWorker = new Lazy<DiagnosisLmWorker>(() => new DiagnosisLmWorker(this.diagnosisPlatformConfiguration.Value.PathToHPSK, startKeyFactory));
                this.msiSupport = new DiagnosisMsiSupport();
                this.zbusService = new Lazy<IZbusService>(() => new ZbusService(startKeyFactory, new HttpClientService(new NetworkApiWrapper()), this.diagnosisPlatformConfiguration.Value));
            }
            catch (ArgumentNullException ex)
            {
                throw new DiagnosisCoreException("Error while creating diagnosis instance. See inner exception for further information", ex);
            }

            if (this.useSimulation)
            {
                Log.Info($"{typeof(Diagnosis).Assembly.GetName().Name} is running on the simulation.");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks a start key: it must be valid and belong to the application.
        /// </summary>
        public void CheckStartKey(string startKey, int appId)
        {
            this.lmWorker.Value.CheckStartKey(startKey, appId);
        }

        /// <summary>
        /// Checks whether the start key of the application is a temporary one (not bound to hardware).
        /// </summary>
        public bool CheckStartKeyTemporary(int appId)
        {
            return this.useSimulation ? this.simulation.CheckStartKeyTemporarySim() : this.lmWorker.Value.CheckStartKeyTemporary(appId);
        }

        /// <summary>
        /// Checks the start key of XENTRY Diagnosis: 0 valid, 1 application data missing, 2 overdue, 3 invalid.
        /// </summary>
        public int CheckStartKeyValidityXD()
        {
            return this.useSimulation ? this.simulation.CheckStartKeyValidityXDSim() : this.lmWorker.Value.CheckStartKeyValidityXDInternal();
        }

        /// <summary>
        /// Downloads the start key of XENTRY Diagnosis from the licence-key service and saves it; returns the exit code.
        /// </summary>
        public int DownloadAndSaveXdStartKey()
        {
            return this.useSimulation ? this.simulation.DownloadAndSaveXdStartKeySim() : (int)this.zbusService.Value.DownloadAndSaveStartKey();
        }

        /// <summary>
        /// Gets the date (Unix time, seconds) when all add-ons were last found up to date.
        /// </summary>
        public long GetAllAddonsInstalledDate()
        {
            if (this.useSimulation)
            {
                return this.simulation.GetAllAddonsInstalledDateSim();
            }

            return this.registryWorker.IsInstallationTechnologyHu()
                       ? this.LoadUpdateInformation().LastSuccessfulAddOnUpToDateCheck.GetUtcUnixTimestamp()
                       : this.registryWorker.GetLastSuccessfulAddOnUpToDateCheck().GetUtcUnixTimestamp();
        }

        /// <summary>
        /// Gets the application id of WIS.
        /// </summary>
        public int GetAppIdWis()
        {
            return this.useSimulation ? this.simulation.GetAppIdWisSim() : this.lmWorker.Value.GetAppIdWis();
        }

        /// <summary>
        /// Gets the application id of XENTRY.
        /// </summary>
        public int GetAppIdXentry()
        {
            return this.useSimulation ? this.simulation.GetAppIdXentrySim() : this.lmWorker.Value.GetAppIdXentry();
        }

        /// <summary>
        /// Gets the flash limit of SD, from the registry or else the diagnosis parameter file.
        /// </summary>
        public int GetFlashLimitSD()
        {
            return this.useSimulation ? this.simulation.GetFlashLimitSDSim() : this.GetFlashLimit(this.registryWorker.GetFlashLimitSd, parameters => parameters.FlashLimitSD);
        }

        /// <summary>
        /// Gets the flash limit of XENTRY, from the registry or else the diagnosis parameter file.
        /// </summary>
        public int GetFlashLimitXentry()
        {
            return this.useSimulation ? this.simulation.GetFlashLimitXentrySim() : this.GetFlashLimit(this.registryWorker.GetFlashLimitXentry, parameters => parameters.FlashLimitXentry);
        }

        /// <summary>
        /// Gets the freeze date (yyyyMMdd) of the start key, or -1 when updates are allowed.
        /// </summary>
        public long GetFreezeDate()
        {
            return this.useSimulation ? this.simulation.GetFreezeDateSim() : this.lmWorker.Value.GetFreezeDateInternal();
        }

        /// <summary>
        /// Gets the installation date (Unix time, seconds) of the current release.
        /// </summary>
        public long GetInstallationDate()
        {
            if (this.useSimulation)
            {
                return this.simulation.GetInstallationDateSim();
            }

            return this.registryWorker.IsInstallationTechnologyHu()
                       ? this.LoadUpdateInformation().CurrentReleaseInstallationDate.GetUtcUnixTimestamp()
                       : this.registryWorker.GetLastInstallAction().GetUtcUnixTimestamp();
        }

        /// <summary>
        /// Gets the numbers of the installed add-ons.
        /// </summary>
        public string[] GetInstalledAddOns()
        {
            if (this.useSimulation)
            {
                return this.simulation.GetInstalledAddonsSim();
            }

            return (this.registryWorker.IsInstallationTechnologyHu() ? this.registryWorker.GetAddonsHuOnlyFromActiveRelease() : this.registryWorker.GetAddons()).ToArray();
        }

        /// <summary>
        /// Gets the date (Unix time, seconds) of the last release update.
        /// </summary>
        public long GetLastUpdate()
        {
            return this.useSimulation ? this.simulation.GetLastUpdateSim() : this.registryWorker.GetLastReleaseUpdate().GetUtcUnixTimestamp();
        }

        /// <summary>
        /// Gets the installed release: from the update information on hybrid-updater installations,
        /// else from the Windows Installer product of the upgrade code.
        /// </summary>
        public DiagnosisReleaseInfo GetRelease()
        {
            if (this.useSimulation)
            {
                return this.simulation.GetReleaseSim();
            }

            string name;
            string version;
            if (this.registryWorker.IsInstallationTechnologyHu())
            {
                name = this.LoadUpdateInformation().CurrentRelease;
                version = this.registryWorker.GetReleaseVersionHybridUpdater();
            }
            else
            {
                var product = this.msiSupport.EnumRelatedProducts(new Guid(this.registryWorker.GetUpgradeCode())).FirstOrDefault();
                if (product == Guid.Empty)
                {
                    throw new DiagnosisReleaseInfoException("No product of the upgrade code is installed.");
                }

                name = this.msiSupport.GetProductInfo(product, "ProductName");
                version = this.msiSupport.GetProductInfo(product, "VersionString");
            }

            // "XENTRY 05/2021" and "21.05.3": year after the slash, month and build from the version
            try
            {
                var versionParts = version.Split('.');
                return new DiagnosisReleaseInfo
                {
                    ReleaseStringFull = name + " " + version,
                    ReleaseString = name,
                    ReleaseYear = int.Parse(name.Substring(name.LastIndexOf('/') + 1), CultureInfo.InvariantCulture),
                    ReleaseMonth = int.Parse(versionParts[1], CultureInfo.InvariantCulture),
                    ReleaseBuild = int.Parse(versionParts[2].Substring(0, 1), CultureInfo.InvariantCulture)
                };
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException || ex is NullReferenceException)
            {
                throw new DiagnosisReleaseInfoException($"Couldn't convert release '{name}' version '{version}'", ex);
            }
        }

        /// <summary>
        /// Gets the properties of the start key of the application.
        /// </summary>
        public StartKey GetStartKeyProperties(int appId)
        {
            return this.lmWorker.Value.GetStartKeyProperties(appId);
        }

        /// <summary>
        /// Checks whether the start key allows the vehicle branch.
        /// </summary>
        public bool HasVehicleCategoryBit(int vehicleBranch)
        {
            return this.useSimulation ? this.simulation.HasVehicleCategoryBitSim(vehicleBranch) : this.lmWorker.Value.HasVehicleCategoryBitInternal(vehicleBranch);
        }

        /// <summary>
        /// Checks whether the start key allows cars.
        /// </summary>
        public bool IsCar()
        {
            return this.useSimulation ? this.simulation.IsCarSim() : this.lmWorker.Value.HasVehicleCategoryBitInternal(VehicleBranchCar);
        }

        /// <summary>
        /// Checks whether the start key allows commercial vehicles.
        /// </summary>
        public bool IsCommercialVehicle()
        {
            return this.useSimulation ? this.simulation.IsCommercialVehicleSim() : this.lmWorker.Value.HasVehicleCategoryBitInternal(VehicleBranchCommercialVehicle);
        }

        /// <summary>
        /// Checks whether the start key allows updates.
        /// </summary>
        public bool IsUpdateAllowed()
        {
            return this.useSimulation ? this.simulation.IsUpdateAllowedSim() : this.lmWorker.Value.IsUpdateAllowedInternal();
        }

        /// <summary>
        /// Checks whether the start key makes updates mandatory.
        /// </summary>
        public bool IsUpdateMandatory()
        {
            return this.useSimulation ? this.simulation.IsUpdateMandatorySim() : this.lmWorker.Value.IsUpdateMandatoryInternal();
        }

        /// <summary>
        /// Saves a start key after checking it: it must be valid and belong to the application.
        /// </summary>
        public void SaveStartKey(string startKey, int appId)
        {
            this.lmWorker.Value.SaveStartKey(startKey, appId);
        }

        #endregion

        #region Private Methods

        private int GetFlashLimit(Func<int> fromRegistry, Func<Configuration.Data.DiagnoseParameterConfiguration, string> fromParameters)
        {
            try
            {
                return fromRegistry();
            }
            catch (DiagnosisRegistryException registryException)
            {
                var value = fromParameters(this.configurationService.LoadDiagnoseParameter(this.diagnosisPlatformConfiguration.Value.DiagnosisParameterFileName));
                if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var flashLimit))
                {
                    throw new DiagnosisFlashLimitException($"The flash limit '{value}' is not a number.", registryException);
                }

                return flashLimit;
            }
        }

        private IConfigurationService LoadUpdateInformation()
        {
            this.configurationService.LoadUpdateInformation(this.diagnosisPlatformConfiguration.Value.UpdateInformationFileName, this.diagnosisPlatformConfiguration.Value.SchemaPath);
            return this.configurationService;
        }

        #endregion
    }
}
