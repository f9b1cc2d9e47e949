using Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations;


namespace Evlelix.DiagnosisPlatform.Services.Zbus
{
    /// <summary>
    /// Parsed licence server reply. Code reports the server's result. StartKey and HardwareID are
    /// plain strings and may be empty when Code is not Ok.
    /// </summary>
    internal interface IZbusResponse
    {

        /// <summary>
        /// Gets the start key.
        /// </summary>
        /// <value>
        /// The start key.
        /// </value>
        string StartKey { get;}

        /// <summary>
        /// Gets the code of the response.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        ZbusCode Code { get;}

        /// <summary>
        /// Gets the hardware identifier.
        /// </summary>
        /// <value>
        /// The hardware identifier.
        /// </value>
        string HardwareID { get;}

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        string Message { get;}
    }
}
