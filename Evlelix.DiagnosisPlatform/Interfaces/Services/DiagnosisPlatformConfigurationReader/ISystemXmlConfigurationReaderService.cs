/*
 * Declares a service that builds an ISystemXmlConfiguration from the file at the given path.
 */
namespace Evlelix.DiagnosisPlatform.Interfaces.Services.DiagnosisPlatformConfigurationReader
{
    public interface ISystemXmlConfigurationReaderService
    {
        Evlelix.DiagnosisPlatform.Interfaces.Services.SystemXmlConfigurationReader.ISystemXmlConfiguration GetSystemXmlConfigurationFromFile(string filePath);
    }
}
