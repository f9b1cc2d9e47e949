namespace Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations
{
    /// <summary>
    /// Storage action taken after a server response. None is the default value, 0.
    /// </summary>
    internal enum ZbusActionType
    {
        /// <summary>
        /// No action type
        /// </summary>
        None,

        /// <summary>
        /// The save key
        /// </summary>
        SaveKey,

        /// <summary>
        /// The key deleted
        /// </summary>
        DeleteKey
    }
}
