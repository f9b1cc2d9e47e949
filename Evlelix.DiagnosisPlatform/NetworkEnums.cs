using System.ComponentModel;

namespace Evlelix.DiagnosisPlatform
{
	public class NetworkEnums
	{
		/// <summary>
		/// Operation modes of the XENTRY Update Service; the numbers are those of the "mode" of the XUS manager file.
		/// </summary>
		public enum OperationMode
		{
			[Description("XENTRY Update Service is deactivated.")]
			Deactivated = 0,
			[Description("XENTRY Update Service on a remote data server.")]
			XentryUpdateServiceRds = 1,
			[Description("XENTRY Update Service on this system.")]
			XentryUpdateServiceLight = 2,
			[Description("XENTRY Update Service on this system, updates from USB.")]
			XentryUpdateServiceLightUsb = 3,
			[Description("Unknown operation mode.")]
			Unknown = 4
		}
	}
}
