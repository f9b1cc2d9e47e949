namespace Evlelix.DiagnosisPlatform.Simulation
{
    /// <summary>
    /// Key names of the diagnosis simulation file (DiagnosisAPISim.xml)
    /// </summary>
    internal static partial class ConfigurationKeys
    {
        /// <summary>
        /// The download and save X d start key
        /// </summary>
        public const string DownloadAndSaveXdStartKey = "DownloadAndSaveXdStartKey";
        /// <summary>
        /// The get installed add ons
        /// </summary>
        public const string GetInstalledAddOns = "GetInstalledAddOns";
        /// <summary>
        /// The check start key validity x d
        /// </summary>
        public const string CheckStartKeyValidityXD = "CheckStartKeyValidityXD";
        /// <summary>
        /// The check start key temporary
        /// </summary>
        public const string CheckStartKeyTemporary = "CheckStartKeyTemporary";
        /// <summary>
        /// The get application identifier xentry
        /// </summary>
        public const string GetAppIdXentry = "GetAppIdXentry";
        /// <summary>
        /// The get all addon installed date
        /// </summary>
        public const string GetAllAddonsInstalledDate = "GetAllAddonsInstalledDate";
        /// <summary>
        /// The get application identifier WIS
        /// </summary>
        public const string GetAppIdWis = "GetAppIdWis";
        /// <summary>
        /// The get freeze date
        /// </summary>
        public const string GetFreezeDate = "GetFreezeDate";
        /// <summary>
        /// The is update allowed
        /// </summary>
        public const string IsUpdateAllowed = "IsUpdateAllowed";

        /// <summary>
        /// The is update mandatory
        /// </summary>
        public const string IsUpdateMandatory = "IsUpdateMandatory";

        /// <summary>
        /// The is commercial vehicle
        /// </summary>
        public const string IsCommercialVehicle = "IsCommercialVehicle";

        /// <summary>
        /// The is car
        /// </summary>
        public const string IsCar = "IsCar";

        /// <summary>
        /// The get release
        /// </summary>
        public const string GetRelease = "GetRelease";

        /// <summary>
        /// The get last update
        /// </summary>
        public const string GetLastUpdate = "GetLastUpdate";

        /// <summary>
        /// The get installation date
        /// </summary>
        public const string GetInstallationDate = "GetInstallationDate";

        /// <summary>
        /// Get flash limit for Workshop (SD) ECU access
        /// </summary>
        public const string GetFlashLimitSD = "GetFlashLimitSD";

        /// <summary>
        /// Get flash limit for Remote Xentry ECU access
        /// </summary>
        public const string GetFlashLimitXentry = "GetFlashLimitXentry";
    }
}
