using Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate;
using Evlelix.DiagnosisPlatform.Xus.Objects.XusConfiguration;

namespace Evlelix.DiagnosisPlatform.Xus.XusInformationReaderService
{
    /// <summary>
    /// Reads the XUS manager file and the online update file.
    /// </summary>
    internal interface IXusInformationReaderService
    {
        IXusConfiguration GetXusInformationFromXusFile(string filePath);

        IOnlineUpdate GetXusInformationFromOnlineUpdateFile(string filePath);
    }
}
