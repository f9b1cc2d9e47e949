using Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations;


namespace Evlelix.DiagnosisPlatform.Services.Zbus
{
    /// <summary>
    /// Turns the raw server response text into an IZbusResponse.
    /// </summary>
    internal interface IZbusResponseReader
    {
        /// <summary>
        /// The response text is mapped to ZbusCode through its XmlEnum names.
        /// </summary>
        IZbusResponse DeserializeResponse(string response);
    }
}
