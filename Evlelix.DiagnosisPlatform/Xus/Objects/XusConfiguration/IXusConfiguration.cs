namespace Evlelix.DiagnosisPlatform.Xus.Objects.XusConfiguration
{
    /// <summary>
    /// The content of the XUS manager file.
    /// </summary>
    internal interface IXusConfiguration
    {
        ResultDto Result { get; }
    }
}
