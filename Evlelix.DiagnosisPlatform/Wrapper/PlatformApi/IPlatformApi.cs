namespace Evlelix.DiagnosisPlatform.Wrapper.PlatformApi
{
    /// <summary>
    /// The platform facts the network API needs.
    /// </summary>
    internal interface IPlatformApi
    {
        string GetCountryIso();

        string GetPlatformName();

        bool IsOpenShell();

        bool IsXentryDiagnosis();

        bool IsXentryConnect();

        bool IsXentryTab();

        bool IsXentryStandardPc();
    }
}
