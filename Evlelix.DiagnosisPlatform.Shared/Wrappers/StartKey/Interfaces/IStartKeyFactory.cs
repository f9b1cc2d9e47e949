namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces
{
    /// <summary>
    /// Interface for the StartKey factory that creates instances of the native StartKey wrapper.
    /// </summary>
    public interface IStartKeyFactory
    {
        /// <summary>
        /// Creates an IStartKey bound to the native library found at the given path. Each call can
        /// load a different library file.
        /// </summary>
        IStartKey CreateStartKey(string pathToNativeLibrary);
    }
}
