/*
 * Exposes the settings object read from a system XML configuration.
 */
namespace Evlelix.DiagnosisPlatform.Interfaces.Services.SystemXmlConfigurationReader
{

    public interface ISystemXmlConfiguration
    {
        Evlelix.DiagnosisPlatform.Services.SystemXmlConfigurationReader.Objects.Settings Settings { get; }
    }
}
