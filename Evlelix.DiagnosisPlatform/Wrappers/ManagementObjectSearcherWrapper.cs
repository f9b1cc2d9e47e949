/*
 * Runs a WMI query and returns its results as IManagementObject wrappers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Evlelix.DiagnosisPlatform.Interfaces;

namespace Evlelix.DiagnosisPlatform.Wrappers
{
	internal class ManagementObjectSearcherWrapper : IManagementObjectSearcher
	{
		#region *** Member Declaration ***
		private readonly ManagementObjectSearcher managementObjectSearcherInstance;
		#endregion

		#region *** Constructor ***
		/// <summary>
		/// Scope and query are fixed at construction; each Get call runs the query again.
		/// </summary>
		public ManagementObjectSearcherWrapper(string scope, string queryString) => this.managementObjectSearcherInstance = new ManagementObjectSearcher(scope, queryString);
		#endregion

		#region *** Method Implementation ***
		public ICollection Get()
		{
			List<IManagementObject> managementObjectWrapper = new List<IManagementObject>();

			// OfType skips any results that are not ManagementObject instances, and the result
			// collection is disposed once all wrappers have been copied into the list.
			using (ManagementObjectCollection managementObjects = this.managementObjectSearcherInstance.Get())
				foreach (ManagementObject managementObject in managementObjects.OfType<ManagementObject>())
					managementObjectWrapper.Add(new ManagementObjectWrapper(managementObject));

			return managementObjectWrapper;
		}
		#endregion
	}
}
