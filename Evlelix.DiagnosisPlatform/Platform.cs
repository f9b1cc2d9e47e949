namespace Evlelix.DiagnosisPlatform
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;

    using Common.Logging;

    using Evlelix.DiagnosisPlatform.Aspects;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Image;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.CountryCodeMappingReader;
    using Evlelix.DiagnosisPlatform.Interfaces.Services.DiagnosisPlatformConfigurationReader;
    using Evlelix.DiagnosisPlatform.PlatformHelpers;
    using Evlelix.DiagnosisPlatform.Services.CountryCodeMappingReader;
    using Evlelix.DiagnosisPlatform.Services.ProxyProvider;
    using Evlelix.DiagnosisPlatform.Services.SystemNumber;
    using Evlelix.DiagnosisPlatform.Services.SystemXmlConfigurationReader;
    using Evlelix.DiagnosisPlatform.Services.ZbusProvider;
    using Evlelix.DiagnosisPlatform.Shared.Helpers;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.DiagnosisPlatformConfigurationReader;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.WindowsSession;
    using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader;
    using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry;
    using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession;
    using Evlelix.DiagnosisPlatform.Shared.Services.Serialization;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient.Adaptor;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey;
    using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;
    using Evlelix.DiagnosisPlatform.SystemInformation;
    using Evlelix.DiagnosisPlatform.Wmi;

    using Gigatronik.ProxyLibrary;

    using Microsoft.Win32;

    using SystemWrapper;
    using SystemWrapper.IO;

    using PathWrap = SystemWrapper.IO.PathWrap;

    /// <summary>
    /// Platform Api
    /// </summary>
    [PlatformApiTracingAspect]
    public partial class Platform : AbstractPlatform
    {
        #region Public Fields

        /// <summary>
        /// The platform name openshell.
        /// </summary>
        public const string PLATFORMNAMEOPENSHELL = "OpenShell";

        /// <summary>
        /// The platform name xentry connect.
        /// </summary>
        public const string PLATFORMNAMEXENTRYCONNECT = "XENTRY Connect";

        /// <summary>
        /// The platform name xentry diagnosis pad.
        /// </summary>
        public const string PLATFORMNAMEXENTRYDIAGNOSISPAD = "XENTRY Diagnosis Pad";

        /// <summary>
        /// The platform name xentry diagnosis pad 2.
        /// </summary>
        public const string PLATFORMNAMEXENTRYDIAGNOSISPAD2 = "XENTRY Diagnosis Pad 2";

        /// <summary>
        /// The platform name xentry standardpc.
        /// </summary>
        public const string PLATFORMNAMEXENTRYSTANDARDPC = "XENTRY Standard PC";

        /// <summary>
        /// The platform name xentry tab.
        /// </summary>
        public const string PLATFORMNAMEXENTRYTAB = "XENTRY Tab";

        #endregion

        #region Private Fields

        /// <summary>
        /// langeniso default
        /// </summary>
        private const string DEFAULTLANGUAGE = "EN";

        /// <summary>
        /// The path to system file
        /// </summary>
        private const string PATHSYSTEMFILE = "D:\\system";

        /// <summary>
        /// The path to system xml file
        /// </summary>
        private const string PATHSYSTEMXMLFILE = "D:\\systemxml";

        /// <summary>
        /// The default current hardware enum
        /// </summary>
        private const int DEFAULTCURRENTHARDWAREENUM = 0;

        /// <summary>
        /// Reading configuration file of DiagnosisPlatform
        /// </summary>
        private readonly IDiagnosisPlatformConfiguration diagnosisPlatformConfiguration;

        /// <summary>
        /// The file handling service
        /// </summary>
        private readonly IFileHandling fileHandling;

        /// <summary>
        /// The image service
        /// </summary>
        private readonly IImageService imageService;

        /// <summary>
        /// The private study key worker.
        /// </summary>
        private readonly IPlatformLmWorker platLmWorker;

        /// <summary>
        /// The private platform registry worker.
        /// </summary>
        private readonly IPlatformRegistryWorker platformRegistryWorker;

        /// <summary>
        /// The private wmi command worker.
        /// </summary>
        private readonly IPlatformWmiWorker platWmiWorker;

        /// <summary>
        /// The system xml configuration reader service 
        /// </summary>
        private readonly ISystemXmlConfigurationReaderService systemXmlConfigurationReaderService;

        /// <summary>
        /// The oem system information
        /// </summary>
        private readonly IOemSystemInformation oemSystemInformation;

        /// <summary>
        /// reads a config file that replacesa all methods
        /// </summary>
        private readonly PlatformSimulation platSim;

        /// <summary>
        /// The system name open shell
        /// </summary>
        private readonly string systemNameOpenShell;

        /// <summary>
        /// The system name prefix
        /// </summary>
        private readonly string systemNamePrefix;

        /// <summary>
        /// The system name standard pc
        /// </summary>
        private readonly string systemNameStandardPc;

        /// <summary>
        /// The system name xentry tab
        /// </summary>
        private readonly string systemNameXentryTab;

        /// <summary>
        /// The system number service
        /// </summary>
        private readonly Lazy<ISystemNumberService> systemNumberService;

        /// <summary>
        /// Current hardwareEnum
        /// (this is our global variable: it says for the platform there are the following values:
        /// -1 = not valid, 0 = not set
        /// 50 = XENTRY_CONNECT          PLATFORM_XENTRY_CONNECT = 0x32,
        /// 51 = XENTRY_TAB              PLATFORM_XENTRY_TAB,
        /// 52 = XENTRY_STANDARD_PC      PLATFORM_XENTRY_STANDARD_PC,
        /// 53 = XENTRY_DIAGNOSIS        PLATFORM_XENTRY_DIAGNOSIS,
        /// 54 = XENTRY_DIAGNOSIS_2      PLATFORM_XENTRY_DIAGNOSIS_2,
        /// 100 = OPEN_SHELL             PLATFORM_OPEN_SHELL
        /// </summary>
        private int currentHardwareEnum;
                            
        /// <summary>
        /// The default logger instance
        /// </summary>
        private readonly ILog Log;

        /// <summary>
        /// the known languages
        /// </summary>
        private readonly string[] languages;
        #endregion

        #region Private Properties

        /// <summary>
        /// The use simulation
        /// </summary>
        private readonly bool useSimulation;

        /// <summary>
        /// The country code mapping reader service
        /// </summary>
        private readonly ICountryCodeMappingReaderService countryCodeMappingReaderService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Platform" /> class.
        /// <para>Reads the current platform and the system number
        /// if the platform object will instantiated on the current platform</para>
        /// </summary>
        public Platform()
        {
            Log = LogManagerExtensions.DetectLogger<Platform>();

            languages = new[]
                            {
                                "de", "en", "fr", "it", "ja", "es", "bg", "zh", "da", "fi", "el", "ko", "hr", "nl", 
                                "pl", "pt", "ro", "ru", "sv", "cs", "tr", "hu", "sk", "sl", "sh"
                            };

            fileHandling = new FileHandling();

            platWmiWorker = new PlatformWmiWorker();
            systemNameOpenShell = PLATFORMNAMEOPENSHELL;
            systemNamePrefix = "STAR";
            systemNameStandardPc = "Standard-PC";
            systemNameXentryTab = PLATFORMNAMEXENTRYTAB;

            if (Log.IsInfoEnabled)
            {
                this.WriteHeaderToLog(System.Reflection.Assembly.GetCallingAssembly());
            }

            var path = new PathWrap();

            var localRegistryService = new RegistryService(RegistryHive.LocalMachine, RegistryView.Registry32);
            var userRegistryService = new RegistryService(RegistryHive.Users, RegistryView.Registry32);

            this.platformRegistryWorker = new PlatformRegistryWorker(localRegistryService, userRegistryService);

            this.platSim = new PlatformSimulation(this.platformRegistryWorker);

            this.useSimulation = this.platSim.InitPlatformSimulation();

            if (this.useSimulation)
            {
                var assemblyName = typeof(Platform).Assembly.GetName();

                this.Log.Info($"{assemblyName.Name} is running on the simulation.");
            }
            else
            {
                try
                {
                    this.SetTlsProtocolVersion();

                    this.currentHardwareEnum = this.GetPlatform();

                    var diagnosisPlatformConfigurationReaderService = new DiagnosisPlatformConfigurationReaderService(new FileWrap(), new EnvironmentWrap(), new PathWrap());
                    this.diagnosisPlatformConfiguration = diagnosisPlatformConfigurationReaderService.DiagnosisPlatformConfiguration;

                    this.imageService = new ImageService(this.diagnosisPlatformConfiguration, this.fileHandling);

                    IStartKeyFactory startKeyFactory = new StartKeyFactory(LogManager.GetLogger<StartKeyFactory>(), new EnvironmentWrap());

                    this.platLmWorker = new PlatformLmWorker(this.diagnosisPlatformConfiguration.PathToHPSK, startKeyFactory);

                    this.systemXmlConfigurationReaderService = new SystemXmlConfigurationReaderService(new FileWrap());

                    this.countryCodeMappingReaderService = new CountryCodeMappingReaderService();

                    this.oemSystemInformation = new OemSystemInformation(this.platWmiWorker);

                    var httpClientHandlerFactory = new HttpClientHandlerFactory();
                    var httpClientFactory = new HttpClientFactory();

                    IHttpClient httpClient = new HttpClientAdaptor(httpClientFactory, httpClientHandlerFactory);

                    ISerializationService xmlSerializationService = new XmlSerializationService();

                    var windowsSessionService = new WindowsSessionService();

                    var proxyFactory = new ProxyFactory(new ProxyPacService(new ProxyClient()));

                    IProxyProviderService proxyProviderService = new ProxyProviderService(windowsSessionService, userRegistryService, proxyFactory);

                    var zbusProviderService = new Lazy<IZbusProviderService>(() => new ZbusProviderService(httpClient, xmlSerializationService, this.diagnosisPlatformConfiguration.ZbusUrl, proxyProviderService));

                    this.systemNumberService = new Lazy<ISystemNumberService>(() => new SystemNumberService(this.oemSystemInformation, this.fileHandling, this.diagnosisPlatformConfiguration, zbusProviderService.Value, this.platLmWorker, path));
                }
                catch (Exception ex) when (ex is PlatformWmiException || ex is PlatformSystemInfoException)
                {
                    this.Log.Error("Error while reading oem system information. See inner exception for further information", ex);
                }
                catch (ArgumentNullException ex)
                {
                    throw new PlatformCoreException("Error while creating platform instance. See inner exception for further information", ex);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the current operating system.
        /// <b>Caution</b> On WinPE it is possible that the WMI Win32_OperatingSystem.Version returns null, if wmi service is loading. 
        /// </summary>
        /// <returns>
        /// the current operating system as <see cref="int" />
        /// </returns>
        public int GetCurrentOS()
        {
            int currentOperatingSystem;
            if (!this.useSimulation)
            {
                currentOperatingSystem = (int)this.platWmiWorker.GetCurrentOs();
            }
            else
            {
                currentOperatingSystem = this.platSim.GetCurrentOSSim();
            }

            return currentOperatingSystem;
        }

        /// <summary>
        /// returns the current hardware id.
        /// this is a 16 character string which will camouflage the
        /// real hardware activation key, unique per platform/system;
        /// contains alphanumeric characters (8...9, A...F).
        /// should be the first characters of the
        /// (without prepended HW and the trailing zeroes) returned activation key.
        /// </summary>
        /// <returns>
        /// the current hardware id as <see cref="string" />
        /// </returns>
        public string GetHardwareId()
        {
            string hwid;
            if (this.useSimulation)
            {
                string sim = this.platSim.GetHardwareIdSim();
                hwid = sim?.ToUpperInvariant();
            }
            else
            {
                string internalHardwareId = this.platLmWorker.GetHardwareIdInternal();
                hwid = internalHardwareId?.ToUpperInvariant();
            }

            return hwid;
        }

        /// <summary>
        /// Gets the image version.
        /// </summary>
        /// <returns>
        /// the image version as <see cref="string" />
        /// </returns>
        public string GetImageVersion()
        {
            string imageVersion;
            if (this.IsXentryDiagnosis())
            {
                if (this.useSimulation)
                {
                    imageVersion = this.platSim.GetImageVersionSim();
                }
                else
                {
                    imageVersion = this.imageService.GetImageVersion();
                }
            }
            else
            {
                throw new PlatformCoreException("The current platform is not supported!");
            }

            return imageVersion;
        }

        /// <summary>
        /// Returns the currently configured ISO language code.
        /// This method returns LanguageISO in upper case notation ( examples: "DE", "FR", "EN")
        /// <para>
        /// <b>Xentry Diagnosis</b>: Reads content from the first line of file specified by diagnosisPlatformConfiguration.LanguageIsoFileName,
        /// if the file is missing the operating system value is used.
        /// In simulation, the value is read from registry.
        /// <b>Other platforms</b>: The value is read from registry, if it is missing the operating system value is used.
        /// The operating system value is determined by <code>Culture.CurrentCulture.TwoLetterISOLanguageName</code>.
        /// </para>
        /// <para>
        /// A determined value will be validated against a list containing the following possible values:
        /// <code>de, en, fr, it, ja, es, bg, zh, da, fi, el, ko, hr, nl, pl, pt, ro, ru, sv, cs, tr, hu, sk, sl, sh</code>
        /// If determined value is not listed, "EN" will be returned.
        /// </para>
        /// </summary>
        /// <returns>
        /// the language iso as <see cref="string" />
        /// </returns>
        public string GetLanguageISO()
        {
            string ret = null;

            if (this.useSimulation)
            {
                ret = this.platSim.GetLanguageISOSim();
            }
            else if (this.IsInstallationTechnologyHybridUpdater())
            {
                ret = this.GetLanguageISOFromOS();
            }
            else if (this.IsXentryDiagnosis())
            {
                // The language ISO from xentry diagnosis is read from the language iso file
                ret = this.GetLanguageIsoOfXentryDiagnosis();
            }
            else
            {
                // languageISO of the standard PCs is read from registry
                try
                {
                    ret = this.platformRegistryWorker.GetLanguageIsoSdToolsValue();
                }
                catch (PlatformRegistryException)
                {
                    try
                    {
                        ret = this.platformRegistryWorker.GetLanguageIsoSettingsValue();
                    }
                    catch (PlatformRegistryException)
                    {
                        ret = this.GetLanguageISOFromOS();
                    }
                }
            }

            if (!this.CompareIsoAgainstList(ret))
            {
                this.Log.Warn($"GetLanguageISO : Determined languageISO '{ret}' is not valid. LanguageISO will be set to '{DEFAULTLANGUAGE}'");
                ret = DEFAULTLANGUAGE;
            }

            return ret.ToUpperInvariant();
        }

        /// <summary>
        /// Returns the current license hardware id (LHID).
        /// This is used only to activate the license.
        /// The license key is activated by the calculated key
        /// which is returned by this method.
        /// This is a combination of the LicenseServer.txt (according to RL)
        /// and the LicenseHardwareID.txt (according to RL) or
        /// the md5 value of the hardware id without
        /// the prepended hardware enum and the trailing zeros.
        /// </summary>
        /// <returns>
        /// The license hardware id <see cref="string"/>
        /// </returns>
        public string GetLicenseHardwareId()
        {
            string lhid;
            if (this.useSimulation)
            {
                string sim = this.platSim.GetLicenseHardwareIdSim();
                lhid = sim?.ToUpperInvariant();
            }
            else
            {
                string internalLicenseHardwareId = this.platLmWorker.GetLicenseHardwareIdInternal();
                lhid = internalLicenseHardwareId?.ToUpperInvariant();
            }

            return lhid;
        }

        /// <summary>
        /// Returns the old hardware id,
        /// this is a 16 character string which will camouflage the
        /// real hardware activation key, unique per platform/system;
        /// contains alphanumeric characters (8...9, A...F).
        /// should be the first characters of the
        /// (without prepended HW and the trailing zeroes) returned activation key.
        /// </summary>
        /// <returns>
        /// the old hardware id as <see cref="string" />
        /// </returns>
        public string GetOldHardwareId()
        {
            string hwid;

            if (this.useSimulation)
            {
                string sim = this.platSim.GetOldHardwareIdSim();
                hwid = sim?.ToUpperInvariant();
            }
            else
            {
                string internalHardwareId = this.platLmWorker.GetOldHardwareIdInternal();
                hwid = internalHardwareId?.ToUpperInvariant();
            }

            return hwid;
        }

        /// <summary>
        /// Returns the current platform currentHardwareEnum.
        /// This method analyses the current platform according the constants in the <see cref="PlatformEnums.CurrentPlatformType"/> enumeration.
        /// This Method call internally the Method "IsXentryConnectInternal", "IsXentryDiagnosisPad1Internal", "IsXentryDiagnosisPad2Internal", "IsXentryTabInternal" and "IsXentryStandardPcInternal".
        /// </summary>
        /// <returns>
        /// An integer value that represent the current hardware enum as a <see cref="int" />
        /// </returns>
        public int GetPlatform()
        {
            if (this.useSimulation)
            {
                this.currentHardwareEnum = this.platSim.GetPlatformSim();
            }
            else if (DEFAULTCURRENTHARDWAREENUM.Equals(this.currentHardwareEnum))
            {
                try
                {
                    if (this.IsXentryConnectInternal())
                    {
                        this.currentHardwareEnum = (int)PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_CONNECT;
                        this.Log.Debug("GetPlatform: PLATFORM_XENTRY_CONNECT");
                    }
                    else if (this.IsXentryDiagnosisPad1Internal())
                    {
                        this.currentHardwareEnum = (int)PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS;
                        this.Log.Debug("GetPlatform: PLATFORM_XENTRY_DIAGNOSIS");
                    }
                    else if (this.IsXentryDiagnosisPad2Internal())
                    {
                        this.currentHardwareEnum = (int)PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS_2;
                        this.Log.Debug("GetPlatform: PLATFORM_XENTRY_DIAGNOSIS_2");
                    }
                    else if (this.IsXentryTabInternal())
                    {
                        this.currentHardwareEnum = (int)PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_TAB;
                        this.Log.Debug("GetPlatform: PLATFORM_XENTRY_TAB");
                    }
                    else if (this.IsXentryStandardPcInternal())
                    {
                        this.currentHardwareEnum = (int)PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_STANDARD_PC;
                        this.Log.Debug("GetPlatform: PLATFORM_XENTRY_STANDARD_PC");
                    }
                    else
                    {
                        this.currentHardwareEnum = (int)PlatformEnums.CurrentPlatformType.PLATFORM_OPEN_SHELL;
                        this.Log.Debug("GetPlatform: PLATFORM_OPEN_SHELL");
                    }

                    return this.currentHardwareEnum;
                }
                catch (Exception ex) when (ex is PlatformWmiException || ex is PlatformRegistryException)
                {
                    throw new PlatformSystemInfoException(ex.Message, ex);
                }
            }

            return this.currentHardwareEnum;
        }

        /// <summary>
        /// Gets the platform name.
        /// </summary>
        /// <returns>
        /// The Platform Name as <see cref="string"/>
        /// </returns>
        public string GetPlatformName()
        {
            string ret;
            if (this.useSimulation)
            {
                ret = this.platSim.GetPlatformNameSim();
            }
            else
            {
                switch ((PlatformEnums.CurrentPlatformType)this.currentHardwareEnum)
                {
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_CONNECT:
                        ret = PLATFORMNAMEXENTRYCONNECT;
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS:
                        ret = PLATFORMNAMEXENTRYDIAGNOSISPAD;
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS_2:
                        ret = PLATFORMNAMEXENTRYDIAGNOSISPAD2;
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_STANDARD_PC:
                        ret = PLATFORMNAMEXENTRYSTANDARDPC;
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_TAB:
                        ret = PLATFORMNAMEXENTRYTAB;
                        break;
                    default:
                        ret = PLATFORMNAMEOPENSHELL;
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the recovery version.
        /// </summary>
        /// <returns>
        /// the recovery version as <see cref="string" />
        /// </returns>
        public string GetRecoveryVersion()
        {
            string recoveryVersion;
            if (this.IsXentryDiagnosis())
            {
                if (this.useSimulation)
                {
                    recoveryVersion = this.platSim.GetRecoveryVersionSim();
                }
                else
                {
                    recoveryVersion = this.imageService.GetRecoveryVersion();
                }
            }
            else
            {
                throw new PlatformCoreException("The current platform is not supported!");
            }

            return recoveryVersion;
        }

        /// <summary>
        /// Gets the system id.
        /// </summary>
        /// <returns>
        /// the system id as <see cref="string"/>
        /// </returns>
        public string GetSystemId()
        {
            string systemId;
            if (this.useSimulation)
            {
                systemId = this.platSim.GetSystemIdSim();
            }
            else
            {
                this.Log.Debug($"{nameof(this.systemNumberService.IsValueCreated)}{this.systemNumberService.IsValueCreated}");

                systemId = this.systemNumberService.Value.GetSystemNumber((PlatformEnums.CurrentPlatformType)this.currentHardwareEnum);
            }

            return systemId;
        }

        /// <summary>
        /// Gets the system name.
        /// </summary>
        /// <returns>
        /// the system name as <see cref="string" />.
        /// </returns>
        public string GetSystemName()
        {
            string ret;
            if (this.useSimulation)
            {
                ret = this.platSim.GetSystemNameSim();
            }
            else
            {
                switch ((PlatformEnums.CurrentPlatformType)this.currentHardwareEnum)
                {
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_CONNECT:
                        ret = this.GetSystemNameOfXentryConnect();
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS:
                        ret = this.GetSystemNameOfXentryDiagnosis();
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS_2:
                        ret = this.GetSystemNameOfXentryDiagnosis2();
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_OPEN_SHELL:
                        ret = this.systemNameOpenShell;
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_TAB:
                        ret = this.systemNameXentryTab;
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_STANDARD_PC:
                        ret = this.systemNameStandardPc;
                        break;
                    default:
                        ret = null;
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets system Serial Number.
        /// </summary>
        /// <returns>
        /// the system serial number as <see cref="string"/>
        /// The systemSerialNo will be converted to upper case before it returns to caller.
        /// </returns>
        public string GetSystemSerialNo()
        {
            string systemSerialNo = null;

            if (this.useSimulation)
            {
                systemSerialNo = this.platSim.GetSystemSerialNoSim();
            }
            else
            {
                try
                {
                    if ((int)PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_CONNECT == this.currentHardwareEnum)
                    {
                        this.Log.Debug("GetSystemSerialNo : PLATFORM_XENTRY_CONNECT");
                        try
                        {
                            systemSerialNo = new PlatformIoVciHelper().GetSystemSerialNumberFromIoVciCL();
                        }
                        catch (Exception ex)
                        {
                            throw new PlatformSystemInfoException(ex.Message, ex);
                        }
                    }
                    else
                    {
                        this.Log.Debug("GetSystemSerialNo : OTHER DEVICES");
                        systemSerialNo = this.platWmiWorker.GetSystemSerialNumber();
                        this.Log.Debug($"GetSystemSerialNo : OTHER DEVICES : systemSerialNo = '{systemSerialNo}'");
                    }
                }
                catch (Exception ex) when (ex is PlatformRegistryException || ex is PlatformWmiException)
                {
                    throw new PlatformSystemInfoException(ex.Message, ex);
                }

                if (systemSerialNo != null)
                {
                    systemSerialNo = systemSerialNo.ToUpperInvariant();
                }
            }

            return systemSerialNo;
        }

        /// <summary>
        /// Checks whether the current platform is a "Xentry Connect" platform.
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device a "Xentry Connect", otherwise false.
        /// </returns>
        public bool IsXentryConnect()
        {
            return this.IsXentryConnectInternal();
        }

        /// <summary>
        /// Checks whether the current platform is a "Xentry Connect" platform.
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device a "Xentry Connect", otherwise false.
        /// </returns>
        private bool IsXentryConnectInternal()
        {
            bool ret;
            if (!this.useSimulation)
            {
                ret = this.platWmiWorker.IsXentryConnect();
            }
            else
            {
                ret = this.platSim.IsXentryConnectSim();
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the current platform is a "Xentry Tab" platform.
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device a "Xentry Tab", otherwise false.
        /// </returns>
        public bool IsXentryTab()
        {
            return this.IsXentryTabInternal();
        }

        /// <summary>
        /// Checks whether the current platform is a "Xentry Tab" platform.
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device a "Xentry Tab", otherwise false.
        /// </returns>
        private bool IsXentryTabInternal()
        {
            bool ret;
            if (!this.useSimulation)
            {
                ret = this.platWmiWorker.IsXentryTab();
            }
            else
            {
                ret = this.platSim.IsXentryTabSim();
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the current platform is a OpenShell
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device is a OpenShell, otherwise it returns false
        /// </returns>
        public bool IsOpenShell()
        {
            bool ret;
            if (this.useSimulation)
            {
                ret = this.platSim.IsOpenShellSim();
            }
            else
            {
                ret = (int)PlatformEnums.CurrentPlatformType.PLATFORM_OPEN_SHELL == this.currentHardwareEnum;
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the current platform is a "Xentry StandardPC" platform.
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device a "Xentry StandardPC", otherwise false.
        /// </returns>
        public bool IsXentryStandardPC()
        {
            return this.IsXentryStandardPcInternal();
        }

        /// <summary>
        /// Checks whether the current platform is a "Xentry Diagnosis" platform.
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device a "Xentry Diagnosis", otherwise false.
        /// </returns>
        public bool IsXentryDiagnosis()
        {
            return this.IsXentryDiagnosisInternal();
        }

        /// <summary>
        /// Checks whether the current platform is "Xentry Diagnosis" platform.
        /// </summary>
        /// <returns>
        /// <b>True</b> if the device is a "Xentry Diagnosis", otherwise false
        /// </returns>
        private bool IsXentryDiagnosisInternal()
        {
            bool ret;
            if (this.useSimulation)
            {
                ret = this.platSim.IsXentryDiagnosisSim();
            }
            else
            {
                ret = this.platWmiWorker.IsXentryDiagnosisPad() || this.platWmiWorker.IsXentryDiagnosisPad2();
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the current plattform is a "Xentry Diagnosis Pad 1" platform.
        /// </summary>
        /// <returns>
        /// True if the device a "Xentry Diagnosis Pad 1", otherwise false.
        /// </returns>
        public bool IsXentryDiagnosisPad1()
        {
            return this.IsXentryDiagnosisPad1Internal();
        }

        /// <summary>
        /// Checks whether the current plattform is a "Xentry Diagnosis Pad 1" platform.
        /// </summary>
        /// <returns>
        /// True if the device a "Xentry Diagnosis Pad 1", otherwise false.
        /// </returns>
        private bool IsXentryDiagnosisPad1Internal()
        {
            bool ret;
            if (this.useSimulation)
            {
                ret = this.platSim.IsXentryDiagnosisPad1Sim();
            }
            else
            {
                ret = this.platWmiWorker.IsXentryDiagnosisPad();
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the current plattform is a "Xentry Diagnosis Pad 2" platform.
        /// </summary>
        /// <returns>
        /// True if the device a "Xentry Diagnosis Pad 2", otherwise false.
        /// </returns>
        public bool IsXentryDiagnosisPad2()
        {
            return this.IsXentryDiagnosisPad2Internal();
        }

        /// <summary>
        /// Checks whether the current plattform is a "Xentry Diagnosis Pad 2" platform.
        /// </summary>
        /// <returns>
        /// True if the device a "Xentry Diagnosis Pad 2", otherwise false.
        /// </returns>
        private bool IsXentryDiagnosisPad2Internal()
        {
            bool ret;
            if (this.useSimulation)
            {
                ret = this.platSim.IsXentryDiagnosisPad2Sim();
            }
            else
            {
                ret = this.platWmiWorker.IsXentryDiagnosisPad2();
            }

            return ret;
        }

        /// <summary>
        /// Determines whether the install dir is available. This means whether "D:\TOOLS" on XEPCs, or "D:\T40_PROJECT" on Xentry Diagnosis devices is available.
        /// </summary>
        /// <returns>true, if it is available; otherwise false.</returns>
        public bool IsInstallDirAvailable()
        {
            bool ret;
            if (this.useSimulation)
            {
                ret = this.platSim.IsInstallDirAvailableSim();
            }
            else
            {
                if (this.IsXentryDiagnosis() || this.IsCustomInstaller())
                {
                    if (this.fileHandling.IsReparsePoint(this.diagnosisPlatformConfiguration.InstallDir))
                    {
                        ret = this.fileHandling.DirectoryContainsAnySubdirectories(this.diagnosisPlatformConfiguration.InstallDir);
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = this.fileHandling.DirectoryContainsAnySubdirectories(this.diagnosisPlatformConfiguration.InstallDir);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets all Windows security updates that have been installed on the current Xentry HW.
        /// The updates are identified with KB numbers. 
        /// </summary>
        /// <returns>returns all Windows security updates that have been installed on the current Xentry HW.</returns>
        public string[] GetMsHotfixes()
        {
            string[] ret;
            if (this.useSimulation)
            {
                ret = this.platSim.GetMsHotfixesSim();
            }
            else
            {
                ret = this.platWmiWorker.GetMsHotFixes().ToArray();
            }

            return ret;
        }

        /// <summary>
        /// Gets the Windows culture formated country ISO code which is currently used
        /// (Example: "DE", "FR", "US")
        /// </summary>
        /// <returns>the country iso code</returns>
        public string GetCountryISO()
        {
            string ret;
            if (this.useSimulation)
            {
                ret = this.platSim.GetCountryIsoSim();
            }
            else
            {
                switch ((PlatformEnums.CurrentPlatformType)this.currentHardwareEnum)
                {
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_CONNECT:
                        ret = this.GetCountryIsoXentryConnect();
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS:
                        ret = this.GetCountryIsoXentryDiagnosis();
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_XENTRY_DIAGNOSIS_2:
                        ret = this.GetCountryIsoXentryDiagnosis2();
                        break;
                    case PlatformEnums.CurrentPlatformType.PLATFORM_OPEN_SHELL:
                        ret = this.GetCountryIsoOpenShell();
                        break;
                    default:
                        ret = null;
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets application type.
        /// </summary>
        /// <returns>
        /// the application type as <see cref="string" />
        /// </returns>
        public string GetAppType()
        {
            string appType;
            if (!this.useSimulation)
            {
                appType = this.platformRegistryWorker.GetDaiAppTypeValue();
            }
            else
            {
                appType = this.platSim.GetAppTypeSim();
            }

            return appType;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Checks whether the current device is an "XentryStandardPc"
        /// </summary>
        /// <returns>
        /// True if the device a "XentryStandardPc", otherwise false.
        /// </returns>
        private bool IsXentryStandardPcInternal()
        {
            bool ret;

            if (this.useSimulation)
            {
                ret = this.platSim.IsXentryStandardPCSim();
            }
            else
            {
                try
                {
                    ret = this.platformRegistryWorker.IsXentryStandardPc();
                }
                catch (PlatformRegistryException)
                {
                    this.Log.Debug("Registry value not exists or cannot read; return value set to default.");
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the country iso code by determining the location (geoId) of the used operating system.
        /// </summary>
        /// <returns>
        /// The iso code of the country
        /// </returns>
        /// <exception cref="PlatformSystemInfoException">Thrown on any exception.</exception>
        private string GetCountryIsoCode()
        {
            try
            {
                var countryCodeMapping = this.countryCodeMappingReaderService.GetCountryCodeMapping();

                var systemGeoId = int.Parse(this.platformRegistryWorker.GetNationGeo());

                if (countryCodeMapping?.CountryCodes.FirstOrDefault(x => x.GeoIdDec == systemGeoId)?.Iso3166Alpha2 is string countryIsoCode)
                {
                    return countryIsoCode;
                }

                throw new PlatformSystemInfoException("Country iso code could not be determined.");
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is FormatException || ex is OverflowException || ex is PlatformRegistryException)
            {
                throw new PlatformSystemInfoException("An error occurred while determining the country iso code.", ex);
            }
        }

        /// <summary>
        /// Gets the country iso code for the open shell
        /// </summary>
        /// <returns>
        /// The iso code of the country
        /// </returns>
        private string GetCountryIsoOpenShell()
        {
            return this.GetCountryIsoCode();
        }

        /// <summary>
        /// Gets the country iso code for xentry connect
        /// </summary>
        /// <returns>
        /// The iso code of the country
        /// </returns>
        /// <exception cref="PlatformSystemInfoException">Thrown on any exception.</exception>
        private string GetCountryIsoXentryConnect()
        {
            var systemXmlConfiguration = this.systemXmlConfigurationReaderService.GetSystemXmlConfigurationFromFile(PATHSYSTEMXMLFILE);

            var country = systemXmlConfiguration?.Settings?.Country;

            if (string.IsNullOrEmpty(country))
            {
                throw new PlatformSystemInfoException("Country code not found in 'D:\\systemxml'");
            }

            return country;
        }

        /// <summary>
        /// Gets the country iso code for xentry diagnosis
        /// </summary>
        /// <returns>
        /// The iso code of the country
        /// </returns>
        private string GetCountryIsoXentryDiagnosis()
        {
            return this.GetCountryIsoFromSystemXmlConfiguration() ?? this.GetCountryIsoFallbackForXentryDiagnosis();
        }

        /// <summary>
        /// Gets the country iso code for xentry diagnosis
        /// </summary>
        /// <returns>
        /// The iso code of the country
        /// </returns>
        /// <exception cref="PlatformSystemInfoException">Thrown on any exception.</exception>
        private string GetCountryIsoXentryDiagnosis2()
        {
            var countryIsoCode = this.oemSystemInformation.GetCountryIso();

            if (string.IsNullOrEmpty(countryIsoCode))
            {
                this.Log.Debug("Read the CountryIso information from bios is failed. Load CountryIso information from the SystemXml file");

                return this.GetCountryIsoFromSystemXmlConfiguration() ?? this.GetCountryIsoFallbackForXentryDiagnosis();
            }

            return countryIsoCode;
        }

        /// <summary>
        /// The get fallback country iso code for xentry diagnosis via location (geoId)
        /// </summary>
        /// <returns>
        /// The iso code of the country
        /// </returns>
        private string GetCountryIsoFallbackForXentryDiagnosis()
        {
            this.Log.Debug("Load fallback CountryIso information by location (geoId)");

            return this.GetCountryIsoCode();
        }

        /// <summary>
        /// Compares the language iso in languages.
        /// </summary>
        /// <param name="languageISO">The operative system language iso.</param>
        /// <returns>
        /// <b>True</b> if the list contains valid values, otherwise <b>false</b>
        /// </returns>
        private bool CompareIsoAgainstList(string languageISO)
        {
            try
            {
                return this.languages.Any(x => x.Equals(languageISO, StringComparison.OrdinalIgnoreCase));
            }
            catch (ArgumentNullException ex)
            {
                throw new PlatformLanguageIsoException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the country iso code from system xml configuration.
        /// </summary>
        /// <returns>
        /// The country iso code.
        /// </returns>
        private string GetCountryIsoFromSystemXmlConfiguration()
        {
            string countryCode;
            try
            {
                var pathToFile = this.GetFilePathOrBackupFilePathOf(this.diagnosisPlatformConfiguration.CountryISOFileName);
                var systemXmlConfiguration = this.systemXmlConfigurationReaderService.GetSystemXmlConfigurationFromFile(pathToFile);
                countryCode = systemXmlConfiguration?.Settings?.Country;
            }
            catch (PlatformSystemInfoException)
            {
                this.Log.Debug("Read the CountryIso information from systemxml is failed");
                countryCode = null;
            }

            return countryCode;
        }

        /// <summary>
        /// Gets the language iso with which the operating system has been provided.
        /// This method returns the two letter language iso of the operating system ( examples: "de", "fr", "en")
        /// Determined by <code>Culture.CurrentCulture.TwoLetterISOLanguageName</code>.
        /// </summary>
        /// <returns>
        /// The Operating System Language Iso as <see cref="String" />
        /// </returns>
        /// <exception cref="PlatformLanguageIsoException">Thrown when the current culture was not available.</exception>
        private string GetLanguageISOFromOS()
        {
            this.Log.Debug("GetLanguageISOFromOS : LanguageIsoFileName file doesn´t exists, get language from OS");

            System.Globalization.CultureInfo oSCultureInfo = null;

            try
            {
                oSCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            }
            catch (NotSupportedException ex)
            {
                throw new PlatformLanguageIsoException("An Error occurred trying to retrieve the currentCulture", ex);
            }

            this.Log.Debug($"{nameof(this.GetLanguageISOFromOS)} : Culture info from OS (CurrentThread) -> '{oSCultureInfo}'");

            return oSCultureInfo.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Gets the language iso string on the XentryDiagnosisDevice
        /// This method returns the first line of the language iso file, or the operating system language iso if the file does not exist
        /// </summary>
        /// <returns>
        /// The Language Iso of Xentry Diagnosis as <see cref="String" />
        /// </returns>
        private string GetLanguageIsoOfXentryDiagnosis()
        {
            string languageIso = null;

            var pathToFile = this.diagnosisPlatformConfiguration.LanguageIsoFileName;

            if (this.fileHandling.FileExist(pathToFile))
            {
                this.Log.Debug($"{nameof(this.GetLanguageIsoOfXentryDiagnosis)} : LanguageIsoFileName file exists");

                languageIso = this.fileHandling.ReadLineFromFile(pathToFile, 1);

                this.Log.Debug($"{nameof(this.GetLanguageIsoOfXentryDiagnosis)} : First line of LanguageIsoFileName contains {languageIso}");
            }
            else
            {
                languageIso = this.GetLanguageISOFromOS();
            }

            return languageIso;
        }

        private string GetFilePathOrBackupFilePathOf(string filePath)
        {
            if (this.fileHandling.FileExist(filePath))
            {
                return filePath;
            }

            var systemFilesBackupPath = this.diagnosisPlatformConfiguration.SystemFilesBackupPath;
            this.Log.Warn($"File '{filePath}' does not exist. Get the path of backup file '{systemFilesBackupPath}'");

            try
            {
                filePath = Path.Combine(systemFilesBackupPath, Path.GetFileName(filePath));

                if (!this.fileHandling.FileExist(filePath))
                {
                    throw new PlatformSystemInfoException($"Backup file '{filePath}' does not exist");
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is ArgumentNullException)
            {
                throw new PlatformSystemInfoException($"Error on combining path '{systemFilesBackupPath}' and file name of '{filePath}'", ex);
            }

            return filePath;
        }

        /// <summary>
        /// This method returns systemName (current hostname)
        /// </summary>
        /// <returns>The system name of the connect</returns>
        private string GetSystemNameOfXentryConnect()
        {
            string systemName;
            if (this.fileHandling.FileExist(PATHSYSTEMFILE))
            {
                this.Log.Debug($"{nameof(this.GetSystemNameOfXentryConnect)} : File.Exists : TRUE");
                systemName = this.fileHandling.ReadLineFromFile(PATHSYSTEMFILE, 2);
            }
            else
            {
                throw new PlatformSystemInfoException("File 'D:\\system' does not exist");
            }

            return systemName;
        }

        /// <summary>
        /// This method returns the systemName (hostname)
        /// </summary>
        /// <returns>The system name of the diagnosis pad</returns>
        private string GetSystemNameOfXentryDiagnosis()
        {
            var systemFilePath = this.GetFilePathOrBackupFilePathOf(this.diagnosisPlatformConfiguration.SystemNameFileName);

            return this.GetSystemNameOfSystemFile(systemFilePath);
        }

        /// <summary>
        /// This method returns the systemName (hostname) prefixed with STAR.
        /// </summary>
        /// <returns>The system name of the diagnosis pad 2.</returns>
        private string GetSystemNameOfXentryDiagnosis2()
        {
            var systemId = this.oemSystemInformation.GetSystemId();

            if (string.IsNullOrEmpty(systemId))
            {
                this.Log.Debug("Read the SystemId information from BIOS is failed. Load SystemName information from file");

                return this.GetSystemNameOfXentryDiagnosis();
            }

            systemId = this.systemNamePrefix + systemId;

            return systemId;
        }

        /// <summary>
        /// Gets system name from the system file.
        /// </summary>
        /// <param name="pathToSystemFile">Path to system file.</param>
        /// <returns>
        /// The system name the connect as <see cref="string"/>
        /// </returns>
        private string GetSystemNameOfSystemFile(string pathToSystemFile)
        {
            return this.fileHandling.ReadLineFromFile(pathToSystemFile, 2);
        }

        /// <summary>
        /// Determines whether the platform was booted with HybridUpdater on 2nd Partition. Acquisition via Registry
        /// </summary>
        /// <returns><c>True</c> if hybridupdater was booted on 2nd Partition, otherwise <c>False</c></returns>
        private bool IsCustomInstaller()
        {
            bool result;

            try
            {
                result = this.platformRegistryWorker.GetCustomInstaller();
            }
            catch (PlatformRegistryException)
            {
                this.Log.Debug("Registry value not exists or cannot read; return value set to default.");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Determines whether the platform was booted with HybridUpdater on 2nd Partition.
        /// </summary>
        /// <returns><c>True</c> if installation technolog is HybridUpdater, otherwise <c>False</c></returns>
        private bool IsInstallationTechnologyHybridUpdater()
        {
            bool result;

            try
            {
                result = this.platformRegistryWorker.IsInstallationTechnologyHu();
            }
            catch (PlatformRegistryException)
            {
                this.Log.Debug("Registry value not exists or cannot read; return value set to default.");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sets the TLS protocol version.
        /// </summary>
        /// <remarks>Java workaround: Force the Windows default SecurityProtocol: no changes made, just enable tls protocol version 1.2
        /// To prevent handshake_failure errors with xentry backend - see DCWDX-5400</remarks>
        private void SetTlsProtocolVersion()
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                this.Log.Info($"Java-Workaround for TLS Version was set: {nameof(ServicePointManager.SecurityProtocol)}='{ServicePointManager.SecurityProtocol}'");
            }
            catch (NotSupportedException)
            {
                this.Log.Warn("Can not set TLS Version on this platform. It is not supported to set.");
            }
        }

        /// <summary>
        /// Writes the header of the DiagnosisPlatform to log.
        /// *</summary>
        /// <returns>Writes Header nothing else starts with new line after the method is finished.</returns>
        private void WriteHeaderToLog(System.Reflection.Assembly caller)
        {
            AssemblyName currentAssembly = typeof(Platform).Assembly.GetName();
            AssemblyName callingAssembly = caller.GetName();
            var assemblyFileVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            var processBitness = System.Environment.Is64BitProcess ? "64" : "32";
            this.Log.Info($"##### '{currentAssembly.Name}' v'{currentAssembly.Version}' (FileVersion='{assemblyFileVersion}') was called from '{callingAssembly.Name}', a '{processBitness}' bit process.");
            this.Log.Info($"Current workingdir of '{currentAssembly.Name}' is '{Directory.GetCurrentDirectory()}'");
        }
        #endregion
    }
}
