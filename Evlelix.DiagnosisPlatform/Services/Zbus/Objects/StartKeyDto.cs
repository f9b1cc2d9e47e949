/*
 * Holds the application id, the current and previous hardware ids and the stored start key that
 * ZbusService reads locally.
 */
using System.Diagnostics.CodeAnalysis;

namespace Evlelix.DiagnosisPlatform.Services.Zbus.Objects
{
    [ExcludeFromCodeCoverage]
    internal class StartKeyDto
    {
        public int ApplicationId { get; internal set; }
        public string HardwareId { get; internal set; }
        public string OldHardwareId { get; internal set; }
        public string StartKey { get; internal set; }
    }
}
