/*
 * Reads named string values from the local-machine and users registry hives and turns them into
 * settings. Some values are returned raw; others are compared with a fixed expected value to give
 * a flag. Every read opens its key, reads one string value and disposes the key. Registry service
 * failures are rethrown as PlatformRegistryException naming the hive, key and value.
 */
using System;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;

namespace Evlelix.DiagnosisPlatform
{
	internal class PlatformRegistryWorker : IPlatformRegistryWorker
	{
		#region *** Constructor ***
		/// <summary>
		/// Both registry services are required; a null for either throws ArgumentNullException here
		/// rather than at the first read.
		/// </summary>
		public PlatformRegistryWorker(IRegistryService registryServiceForHiveLocalMachine, IRegistryService registryServiceForHiveUsers)
		{
			_registryServiceForHiveLocalMachine = registryServiceForHiveLocalMachine ?? throw new ArgumentNullException(nameof(registryServiceForHiveLocalMachine));
			_registryServiceForHiveUsers = registryServiceForHiveUsers ?? throw new ArgumentNullException(nameof(registryServiceForHiveUsers));
		}
		#endregion

		#region *** Member Declaration ***
		private readonly IRegistryService _registryServiceForHiveLocalMachine;
		private readonly IRegistryService _registryServiceForHiveUsers;
		/// <summary>
		/// Key paths are relative to the hive of the service that reads them; the Geo path is read
		/// under the users hive, starting at its default-profile subkey.
		/// </summary>
		private readonly string _registryKeyDiagnosisPlatform = @"Software\Bradeto-Dorberio\DPAPI";
		private readonly string _registrySubkeyInstallationFramework = @"Software\Bradeto-Dorberio\Installation Framework";
		private readonly string _registrySubKeyInternationalGeo = @".DEFAULT\Control Panel\International\Geo";
		private readonly string _registrySubkeyBradetoDorberioSdTools = @"Software\Bradeto-Dorberio\SDTOOLS";
		private readonly string _registrySubkeyBradetoDorberioSettings = @"Software\Bradeto-Dorberio\Settings";
		/// <summary>
		/// Expected values that registry data is compared against; each flag is true only on an
		/// exact match.
		/// </summary>
		private readonly string _registryValueCustomInstaller = "1";
		private readonly string _registryValueDaiIsBuAg = "1";
		private readonly string _registryValueHybridUpdater = "HU";
		private readonly string _registryValueNameCustomInstaller = "CustomInstaller";
		private readonly string _registryValueNameDaiAppType = "DAI_APPTYPE";
		private readonly string _registryValueNameDaiIsBuAg = "DAI_ISBUAG";
		private readonly string _registryValueNameInstallationTechnology = "InstallationTechnology";
		private readonly string _registryValueNameLanguage = "Language";
		private readonly string _registryValueNameNation = "Nation";
		private readonly string _registryValueNameSimulation = "SIM";
		private readonly string _registryValueSimulation = "1";
		#endregion

		#region *** Method Implementation ***
		public bool GetCustomInstaller()
		{
			// string.Equals(string) compares ordinally and case-sensitively, so the stored value
			// must be exactly "1" for the flag to be true.
			return GetStringValueFromRegistryHiveLocalMachine(_registrySubkeyInstallationFramework, _registryValueNameCustomInstaller).Equals(_registryValueCustomInstaller);
		}

		public bool IsInstallationTechnologyHu()
		{
			// Compares with invariant culture, unlike the ordinal comparisons of the other flags;
			// the stored value must equal "HU".
			return GetStringValueFromRegistryHiveLocalMachine(_registrySubkeyInstallationFramework, _registryValueNameInstallationTechnology).Equals(_registryValueHybridUpdater, StringComparison.InvariantCulture);
		}


		public string GetDaiAppTypeValue()
		{
			return GetStringValueFromRegistryHiveLocalMachine(_registrySubkeyInstallationFramework, _registryValueNameDaiAppType);
		}

		public string GetNationGeo()
		{
			// The only read from the users hive; all the other reads go to the local-machine hive.
			return GetStringValueFromRegistryHiveUsers(_registrySubKeyInternationalGeo, _registryValueNameNation);
		}

		public string GetLanguageIsoSdToolsValue()
		{
			return GetStringValueFromRegistryHiveLocalMachine(_registrySubkeyBradetoDorberioSdTools, _registryValueNameLanguage);
		}

		public string GetLanguageIsoSettingsValue()
		{
			return GetStringValueFromRegistryHiveLocalMachine(_registrySubkeyBradetoDorberioSettings, _registryValueNameLanguage);
		}

		public bool GetSimulation()
		{
			return GetStringValueFromRegistryHiveLocalMachine(_registryKeyDiagnosisPlatform, _registryValueNameSimulation).Equals(_registryValueSimulation);
		}

		public bool IsXentryStandardPc()
		{
			return GetStringValueFromRegistryHiveLocalMachine(_registrySubkeyInstallationFramework, _registryValueNameDaiIsBuAg).Equals(_registryValueDaiIsBuAg);
		}

		private string GetStringValueFromRegistryHiveLocalMachine(string key, string value)
		{
			try
			{
				using (IRegistryKey registryKey = _registryServiceForHiveLocalMachine.Open(key, false))
				{
					// The using block disposes the opened key whether the read returns or throws.
					return registryKey.GetRegistryValue<string>(value, true);
				}
			}
			catch (RegistryServiceException registryServiceException)
			{
				// Only RegistryServiceException is translated. The message names the hive, so
				// failures from the two helpers can be told apart.
				throw new PlatformRegistryException(@"Error reading value '" + value + @"' at registry (HKEY_LOCAL_MACHINE) key '" + key + @"'.", registryServiceException);
			}
		}

		private string GetStringValueFromRegistryHiveUsers(string key, string value)
		{
			try
			{
				using (IRegistryKey registryKey = _registryServiceForHiveUsers.Open(key, false))
				{
					return registryKey.GetRegistryValue<string>(value, true);
				}
			}
			catch (RegistryServiceException registryServiceException)
			{
				throw new PlatformRegistryException(@"Error reading value '" + value + @"' at registry (HKEY_USERS) key '" + key + @"'.", registryServiceException);
			}
		}
		#endregion
	}
}
