using Common.Logging;
using Evlelix.DiagnosisPlatform.Aspects;
using Evlelix.DiagnosisPlatform.Enums;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.PlatformHelpers;

namespace Evlelix.DiagnosisPlatform
{
	[PlatformApiTracingAspect]
	public partial class Platform : AbstractPlatform
	{
		#region *** Member Declaration ***
		/// <summary>
		/// Static logger shared by all instances of this partial class; the tracing aspect picks
		/// its logger by runtime type instead.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger<Platform>();
		#endregion
	}
}
