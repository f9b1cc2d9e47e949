using System;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;
using SystemInterface;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey
{
    /// <summary>
    /// A factory-class to create instaces of <see cref="StartKeyWrap"/>.
    /// </summary>
    public class StartKeyFactory : IStartKeyFactory
    {
        readonly IEnvironment environmentInstance;
        readonly Common.Logging.ILog logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartKeyFactory"/> class.
        /// </summary>
        /// <param name="logger">An implementation of <see cref="Common.Logging.ILog"/> to use for logging.</param>
        /// <param name="environment">Current <see cref="IEnvironment"/></param>
        public StartKeyFactory(Common.Logging.ILog logger, IEnvironment environment)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            environmentInstance = environment ?? throw new ArgumentNullException(nameof(environment));
        }

        /// <summary>
        /// Creates an instance of <see cref="StartKeyWrap"/>.
        /// </summary>
        /// <param name="pathToNativeLibrary">The path to the HPSK-native library.</param>
        /// <returns>An instance of <see cref="StartKeyWrap"/>.</returns>
        public IStartKey CreateStartKey(string pathToNativeLibrary)
        {
            bool is64 = environmentInstance.Is64BitProcess;

            logger.Debug($"An instance of BRIVARIA with library path '{pathToNativeLibrary}' will be created ({(is64 ? 64 : 32)}bit process).");

            return new StartKeyWrap(pathToNativeLibrary, Common.Logging.LogManager.GetLogger<StartKeyWrap>());
        }
    }
}
