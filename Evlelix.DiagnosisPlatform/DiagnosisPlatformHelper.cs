/*
 * Builds and caches one object holding two platform flags, IsXentryDiagnosis and IsOpenShell, read
 * from a Platform instance when it is constructed. Instance fills the volatile static field on
 * first access and logs each later reuse. Creation runs under a static lock, and the three
 * platform exception types are rethrown as DiagnosisPlatformException.
 */
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Shared.Helpers;

namespace Evlelix.DiagnosisPlatform
{
    internal class DiagnosisPlatformHelper
    {
        public static DiagnosisPlatformHelper Instance
        {
            get
            {
                if (platformInstance == null)
                {
                    platformInstance = GetDiagnosisPlatformHelper();
                }
                else
                {
                    Log.Debug($"Use PlatformAPI over {nameof(DiagnosisPlatformHelper)} -> instance was used again: {platformInstance.LazyDump()}");
                }
                return platformInstance;
            }
        }

        /// <summary>
        /// Each call builds a new helper, so calling this directly bypasses the cached Instance;
        /// exceptions from Platform other than the three listed propagate unwrapped.
        /// </summary>
        public static DiagnosisPlatformHelper GetDiagnosisPlatformHelper()
        {
            DiagnosisPlatformHelper instance = null;
            lock (Lock)
            {
                try
                {
                    var platform = new Platform();
                    instance = new DiagnosisPlatformHelper
                    {
                        IsXentryDiagnosis = platform.IsXentryDiagnosis(),
                        IsOpenShell = platform.IsOpenShell()
                    };
                }
                catch (System.Exception ex)
                    when (ex is PlatformSystemInfoException || ex is PlatformSimulationException || ex is PlatformCoreException)
                {
                    throw new DiagnosisPlatformException(ex.Message, ex);
                }
            }
            return instance;
        }

        public bool IsXentryDiagnosis { get; set; }

        public bool IsOpenShell { get; set; }

        private static readonly ILog Log = LogManager.GetLogger<DiagnosisPlatformHelper>();
        /// <summary>
        /// Volatile, so a helper published by one thread is fully visible to the next reader of
        /// Instance.
        /// </summary>
        private static volatile DiagnosisPlatformHelper platformInstance;
        private static readonly object Lock = new object();

        private DiagnosisPlatformHelper()
        {
        }
    }
}
