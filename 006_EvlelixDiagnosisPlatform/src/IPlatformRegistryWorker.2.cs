using Microsoft.Win32;

namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Reads platform flags and language and country values from the registry.
    /// </summary>
    internal interface IPlatformRegistryWorker
    {
        bool IsXentryStandardPc();

        bool IsInstallationTechnologyHu();

        bool GetCustominstaller();

        string GetDaiAppTypeValue();

        string GetNationGeo();

        string GetLanguageIsoSdToolsValue();

        string GetLanguageIsoSettingsValue();

        bool GetSimulation();
    }
}
