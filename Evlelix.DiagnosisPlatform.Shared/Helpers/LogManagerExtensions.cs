using Common.Logging;

namespace Evlelix.DiagnosisPlatform.Shared.Helpers
{
    /// <summary>
    /// Finds the logger of a type from the configured logging adapter.
    /// </summary>
    public static class LogManagerExtensions
    {
        public static ILog DetectLogger<T>()
        {
            return LogManager.GetLogger<T>();
        }
    }
}
