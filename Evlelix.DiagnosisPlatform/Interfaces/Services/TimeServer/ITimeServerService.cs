namespace Evlelix.DiagnosisPlatform.Interfaces.Services.TimeServer
{
    /// <summary>
    /// Checks whether one of the configured time servers answers.
    /// </summary>
    internal interface ITimeServerService
    {
        bool TimeServerCheck();
    }
}
