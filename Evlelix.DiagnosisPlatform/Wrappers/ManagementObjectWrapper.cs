/*
 * Exposes a single WMI object's properties by name through IManagementObject, passing reads and
 * writes straight to the wrapped ManagementObject.
 */
using System.Management;
using Evlelix.DiagnosisPlatform.Interfaces;

namespace Evlelix.DiagnosisPlatform.Wrappers
{
	internal class ManagementObjectWrapper : IManagementObject
	{
		#region *** Member Declaration ***
		private readonly ManagementObject managementObjectInstance;
		#endregion

		#region *** Constructor ***
		public ManagementObjectWrapper(ManagementObject managementObject) => this.managementObjectInstance = managementObject;
		#endregion

		#region *** Method Implementation ***
		public object this[string key]
		{
			get { return this.managementObjectInstance[key]; }
			set { this.managementObjectInstance[key] = value; }
		}
		#endregion
	}
}
