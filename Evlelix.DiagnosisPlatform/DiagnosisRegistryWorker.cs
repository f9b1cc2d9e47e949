/*
 * Reads installation and platform settings from the registry through an injected IRegistryService
 * and turns them into simple values. Each public getter opens one fixed key, reads a single named
 * value, disposes the key, and rewraps a RegistryServiceException as DiagnosisRegistryException
 * with the original kept as the inner exception. Two methods enumerate subkeys to build addon
 * lists. GetAddons scans module subkeys flagged as addons and parses a number out of their default
 * value. GetAddonsHuOnlyFromActiveRelease first reads the current release version and then returns
 * the addon subkey names stored under that release. No state is kept between calls beyond the
 * service reference.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;

namespace Evlelix.DiagnosisPlatform
{
    internal class DiagnosisRegistryWorker
    {
        private static readonly ILog Log = LogManager.GetLogger<DiagnosisRegistryWorker>();
       
        /// <summary>
        /// These key paths are passed to registryService.Open. GetSimulation uses the DPAPI key,
        /// the flash-limit getters use the Plattform key, and most other getters use the
        /// Installation Framework key or one of its children.
        /// </summary>
        private static readonly string RegistryKeyDiagnosisPlatform = @"Software\IxraFen\DPAPI";
        private static readonly string RegistryKeyInstallationFramework = @"Software\IxraFen\Installation Framework";
        private static readonly string RegistryKeyInstallationFrameworkModules = @"Software\IxraFen\Installation Framework\Modules";
        private static readonly string RegistryKeyInstallationFrameworkReleases = @"Software\IxraFen\Installation Framework\Releases";
        private static readonly string RegistryKeyPlattform = @"Software\IxraFen\Plattform";

        /// <summary>
        /// GetCustomInstaller compares the CustomInstaller string with this value, so any other
        /// content yields false.
        /// </summary>
        private static readonly string registryValueCustomInstaller = "1";
        private static readonly string RegistryValueNameCustomInstaller = "CustomInstaller";
        private static readonly string RegistryValueNameFlashLimitSd = "FlashLimitSD";
        private static readonly string RegistryValueNameFlashLimitXentry = "FlashLimitXentry";
        private static readonly string RegistryValueNameIsAddOn = "IsAddOn";
        private static readonly string RegistryValueNameLastDVDUpdateAction = "LastDVDUpdateAction";
        private static readonly string RegistryValueNameLastReleaseUpdate = "LastReleaseUpdate";
        private static readonly string RegistryValueNameLastAddonUpdate = "LastAddonUpdate";
        private static readonly string RegistryValueNameLastInstallAction = "LastInstallAction";
        private static readonly string RegistryValueNameLastSuccessfulAddOnUpToDateCheck = "LastSuccessfulAddOnUpToDateCheck";
        private static readonly string RegistryValueNameSimulation = "SIM";
        private static readonly string RegistryValueNameUpgradeCode = "UpgradeCode";
        private static readonly string RegistryValueNameInstallationTechnology = "InstallationTechnology";
        /// <summary>
        /// IsInstallationTechnologyHu treats this InstallationTechnology value as a match, and the
        /// comparison is case-sensitive.
        /// </summary>
        private static readonly string RegistryValueHybridUpdater = "HU";
        
        /// <summary>
        /// This subkey sits below each release key under Releases, and its own subkey names are the
        /// entries returned by GetAddonsHuOnlyFromActiveRelease.
        /// </summary>
        private static readonly string RegistrySubKeyHybridUpdaterAddons = "Addons";
        /// <summary>
        /// This value is read from the Installation Framework key, not from the Releases key, and
        /// it must equal a Releases subkey name exactly for addons to be found.
        /// </summary>
        private static readonly string RegistryValueNameHybridUpdaterReleaseVersion = "ReleaseVersion";

        /// <summary>
        /// GetSimulation returns true only when the SIM value equals this string.
        /// </summary>
        private static readonly string registryValueSimulation = "1";

        private readonly IRegistryService registryService;

        public DiagnosisRegistryWorker(IRegistryService registryService)
        {
            // Null is rejected here so every method can use the service without checking it again.
            this.registryService = registryService ?? throw new ArgumentNullException(nameof(registryService));
        }


        /// <summary>
        /// Walks every subkey of the Modules key and collects the addon numbers of those whose
        /// IsAddOn value is 1, as decimal strings without leading zeros. A subkey whose IsAddOn
        /// cannot be read is skipped, but a flagged subkey with an unparsable default value aborts
        /// the whole scan with DiagnosisRegistryException. An empty Modules key gives an empty
        /// array.
        /// </summary>
        public IReadOnlyCollection<string> GetAddons()
        {
            var addonList = new List<string>();
           
            try
            {
                // Each subkey is opened and disposed within its own loop iteration, so only one
                // subkey is held open at a time.
                using (var addonKeys = registryService.Open(RegistryKeyInstallationFrameworkModules, false))
                {
                    Log.Debug($"Registrykey '{RegistryKeyInstallationFrameworkModules}' opened.");

                    foreach (var keyName in addonKeys.GetRegistrySubKeyNames())
                    {
                        using (var key = addonKeys.OpenSubKey(keyName, false))
                        {
                            // Read the actual addon value(1 = has addon; 0 = has no addon)
                            int addOnValue = -1;

                            // When the read fails, addOnValue stays at -1, so the check below
                            // drops the subkey instead of failing the whole scan.
                            try
                            {
                                addOnValue = key.GetRegistryValue<int>(RegistryValueNameIsAddOn);
                                Log.Debug($"Subkey '{keyName}' has value {RegistryValueNameIsAddOn}:'{addOnValue}'.");
                            }
                            catch (RegistryServiceException)
                            {
                                Log.Trace($"Error reading '{RegistryValueNameIsAddOn}' from subkey '{keyName}'. Subkey will ignored.");
                            }

                            if (addOnValue == 1)
                            {
                                // The 'Defaultelement' contains the installed version. Normally if there is a final concat "system.diagnosis.addon-NNNN"
                                var version = key.GetRegistryValue<String>(null);

                                // A single flagged subkey with an unexpected default value stops
                                // the scan, and addons collected so far are not returned.
                                if (TryParseAddOnNumber(version, out var addOnParsed) == false)
                                {
                                    throw new DiagnosisRegistryException(
                                        $"Unkown addon format found for '{version}'. Correct is e.g. 'addon-1234\\17.9.1'");
                                }
                                
                                Log.Debug($"Addon '{addOnParsed}' added to list.");

                                addonList.Add($"{addOnParsed}");
                            }
                        }
                    }
                }

                // The list is copied to an array, which becomes the read-only result.
                return addonList.ToArray();
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting addoninformations from registry", e);
            }
        }
        
        /// <summary>
        /// Reads the current release version first, outside the try, so a failure there surfaces
        /// with its own message. It then looks for a Releases subkey whose name equals that version
        /// exactly, using an ordinal, case-sensitive comparison. It returns the names of all
        /// subkeys under that release's Addons child unchanged, without the number parsing
        /// GetAddons applies. If no release subkey matches, the result is empty.
        /// </summary>
        public IReadOnlyCollection<string> GetAddonsHuOnlyFromActiveRelease()
        {
            var currentReleaseVersion = GetReleaseVersionHybridUpdater();
            var addonList = new List<string>();
           
            try
            {
                using (var releaseKeys = registryService.Open(RegistryKeyInstallationFrameworkReleases, false))
                {
                    Log.Debug($"Registrykey '{RegistryKeyInstallationFrameworkReleases}' opened.");

                    foreach (var keyName in releaseKeys.GetRegistrySubKeyNames())
                    {
                        Log.Debug($"Release subkey '{keyName}' for addons found. Current release is '{currentReleaseVersion}'.");
                        
                        if (keyName.Equals(currentReleaseVersion))
                        {
                            // The nested path is opened relative to releaseKeys, for example
                            // '17.9\Addons' for release '17.9'.
                            var addonKeyName = $@"{keyName}\{RegistrySubKeyHybridUpdaterAddons}";

                            using (var addonKey = releaseKeys.OpenSubKey(addonKeyName, false))
                            {
                                foreach (var addon in addonKey.GetRegistrySubKeyNames())
                                {
                                    Log.Debug($"Addon '{addon}' added to list.");

                                    addonList.Add(addon);
                                }
                            }
                        }
                    }
                }

                return addonList.ToArray();
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting addoninformations from registry", e);
            }
        }
        
        /// <summary>
        /// Returns true only when the CustomInstaller string equals "1" exactly, so values such as
        /// "01" or " 1" give false.
        /// </summary>
        public bool GetCustomInstaller()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameCustomInstaller).Equals(registryValueCustomInstaller);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting custom installer informations from registry.", e);
            }
        }
        
        /// <summary>
        /// Returns the FlashLimitSD value of the Plattform key as an int, with no range check
        /// applied here.
        /// </summary>
        public int GetFlashLimitSd()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyPlattform, false))
                {
                    return key.GetRegistryValue<int>(RegistryValueNameFlashLimitSd);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting flash limit informations from registry.", e);
            }
        }
        
        /// <summary>
        /// Works like GetFlashLimitSd, but reads the second flash-limit value from the same
        /// Plattform key.
        /// </summary>
        public int GetFlashLimitXentry()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyPlattform, false))
                {
                    return key.GetRegistryValue<int>(RegistryValueNameFlashLimitXentry);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting flash limit informations from registry.", e);
            }
        }

        /// <summary>
        /// This getter and the last-action and last-update getters below return the stored strings
        /// as they are, with no date or format parsing done here.
        /// </summary>
        public string GetLastDVDUpdateAction()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameLastDVDUpdateAction);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting last DVD update informations from registry.", e);
            }
        }

        public string GetLastReleaseUpdate()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameLastReleaseUpdate);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting last release update informations from registry.", e);
            }
        }

        public string GetLastAddonUpdate()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameLastAddonUpdate);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting last addon update informations from registry.", e);
            }
        }

        public string GetLastInstallAction()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameLastInstallAction);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting last install action informations from registry.", e);
            }
        }

        public string GetLastSuccessfulAddOnUpToDateCheck()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameLastSuccessfulAddOnUpToDateCheck);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting last successful AddOn up to date check informations from registry.", e);
            }
        }

        /// <summary>
        /// Reads the SIM flag from the DPAPI key rather than the Installation Framework key, and
        /// returns true only for the string "1".
        /// </summary>
        public bool GetSimulation()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyDiagnosisPlatform, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameSimulation).Equals(registryValueSimulation);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting simulation informations from registry.", e);
            }
        }
        
        public string GetUpgradeCode()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameUpgradeCode);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting upgrade code informations from registry.", e);
            }
        }

        /// <summary>
        /// GetAddonsHuOnlyFromActiveRelease also calls this to pick the release whose addons are
        /// listed.
        /// </summary>
        public string GetReleaseVersionHybridUpdater()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameHybridUpdaterReleaseVersion);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting release version information from registry.", e);
            }
        }
        
        
        public bool IsInstallationTechnologyHu()
        {
            // Calling Equals on the constant means a missing (null) technology value does not
            // throw and simply yields false.
            return RegistryValueHybridUpdater.Equals(GetInstallationTechnology(), StringComparison.InvariantCulture);
        }
                
        /// <summary>
        /// Only IsInstallationTechnologyHu uses this raw value.
        /// </summary>
        private string GetInstallationTechnology()
        {
            try
            {
                using (var key = registryService.Open(RegistryKeyInstallationFramework, false))
                {
                    return key.GetRegistryValue<string>(RegistryValueNameInstallationTechnology);
                }
            }
            catch (RegistryServiceException e)
            {
                throw new DiagnosisRegistryException("Error getting installation technology informations from registry.", e);
            }
        }

        /// <summary>
        /// Extracts the addon number that sits between the first '-' and the following backslash.
        /// The input must be non-blank and contain both characters, otherwise the method returns
        /// false. Only the second '-'-separated part is inspected, so with another '-' before the
        /// backslash, as in 'a-12-b\x', that part has no backslash and the result is false. On
        /// false, the out value is int.MinValue, or 0 after a failed parse.
        /// </summary>
        private bool TryParseAddOnNumber(string addonVersion, out int parsedAddOnNumber)
        {
            parsedAddOnNumber = int.MinValue;

            if (string.IsNullOrWhiteSpace(addonVersion) ||
                addonVersion.Contains("-") == false ||
                addonVersion.Contains("\\") == false)
            {
                return false;
            }

            // For example, 'system.diagnosis.addon-0123\17.9.1' splits into
            // 'system.diagnosis.addon' and '0123\17.9.1'.
            var addOnSplitted = addonVersion.Split('-');

            if (addOnSplitted.Length >= 1)
            {
                // e.g. {("addon", "1234\\17.9")}, but ecus are not always seperated by the addon number so addon versions shoule be considered also
                if (addOnSplitted[1].Contains("\\"))
                {
                    // Leading zeros are trimmed before parsing, so '0123' becomes 123. An all-zero
                    // number such as '0000' becomes an empty string, which fails to parse.
                    return int.TryParse(addOnSplitted[1].Substring(0, addOnSplitted[1].IndexOf('\\')).TrimStart('0'), out parsedAddOnNumber);
                }
            }

            return false;
        }
    }   
}
