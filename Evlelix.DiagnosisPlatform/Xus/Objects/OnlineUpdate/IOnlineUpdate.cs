namespace Evlelix.DiagnosisPlatform.Xus.Objects.OnlineUpdate
{
    /// <summary>
    /// The content of the online update file.
    /// </summary>
    public interface IOnlineUpdate
    {
        UserSettingsDto UserSettings { get; }
    }
}
