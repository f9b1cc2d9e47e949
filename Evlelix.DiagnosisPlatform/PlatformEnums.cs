/*
 * Declares the platform variants and Windows versions the platform reports, each member carrying a
 * Description text.
 */
using System.ComponentModel;
using Evlelix.DiagnosisPlatform.Aspects;

namespace Evlelix.DiagnosisPlatform
{
	[PlatformApiTracingAspect]
	public class PlatformEnums
	{
		/// <summary>
		/// Values are explicit and not in declaration order: the variants use 50 to 54, and one
		/// uses 100.
		/// </summary>
		public enum CurrentPlatformType
		{
			[Description("Platform of Open Shell.")]
			PLATFORM_OPEN_SHELL = 100,
			[Description("Platform of Xentry Tab version.")]
			PLATFORM_XENTRY_TAB = 51,
			[Description("Platform of Xentry Connect version.")]
			PLATFORM_XENTRY_CONNECT = 50,
			[Description("Platform of Xentry Standard PC version.")]
			PLATFORM_XENTRY_STANDARD_PC = 52,
			[Description("Platform of Xentry Diagnosis version.")]
			PLATFORM_XENTRY_DIAGNOSIS = 53,
			[Description("Platform of Xentry Diagnosis version.")]
			PLATFORM_XENTRY_DIAGNOSIS_2 = 54
		}

		/// <summary>
		/// Each major release gets its own block of tens, and service packs add one. For example,
		/// Vista is 1 to 3 and Windows 7 is 10 and 11, so numeric order follows release order.
		/// Unknown is -1, below all of them.
		/// </summary>
		public enum WindowsVersionType
		{
			[Description("Windows Vista")]
			OS_VISTA = 1,
			[Description("Windows Vista SP1")]
			OS_VISTA_SP1 = 2,
			[Description("Windows Vista SP2")]
			OS_VISTA_SP2 = 3,
			[Description("Windows 7")]
			OS_WIN_7 = 10,
			[Description("Windows 7 SP1")]
			OS_WIN_7_SP1 = 11,
			[Description("Windows 8")]
			OS_WIN_8 = 20,
			[Description("Windows 8.1")]
			OS_WIN_8_SP1 = 21,
			[Description("Windows 10")]
			OS_WIN_10 = 30,
			[Description("Windows 11")]
			OS_WIN_11 = 40,
			[Description("Unknown OS-Type")]
			OS_UNKNOWN = -1
		}
	}
}
