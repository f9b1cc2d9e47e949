/*
 * Reads installation, locale and simulation settings from the registry, giving flags as booleans
 * and raw values as strings.
 */
namespace Evlelix.DiagnosisPlatform
{
	internal interface IPlatformRegistryWorker
	{
		#region *** Method Declaration ***
		bool GetCustomInstaller();
		bool IsInstallationTechnologyHu();
		string GetDaiAppTypeValue();
		string GetNationGeo();
		string GetLanguageIsoSdToolsValue();
		string GetLanguageIsoSettingsValue();
		bool GetSimulation();
		bool IsXentryStandardPc();
		#endregion
	}
}
