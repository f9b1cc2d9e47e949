namespace Evlelix.DiagnosisPlatform.Xus
{
    /// <summary>
    /// Answers the address and the mode of the XENTRY Update Service.
    /// </summary>
    internal interface IXusInformationService
    {
        string GetServerIp();

        NetworkEnums.OperationMode GetServiceMode();
    }
}
