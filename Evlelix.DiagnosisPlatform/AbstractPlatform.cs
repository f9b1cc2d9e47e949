/*
 * Lazily creates, once per platform instance, the helper objects the platform uses: a registry
 * service for the local-machine hive, one for the users hive, a registry worker built on both, and
 * a file helper. Each property uses double-checked locking over a volatile field. Concurrent
 * callers therefore receive the same instance, and only the first caller pays for construction.
 * The worker property reads the two registry properties, so building the worker also builds them.
 */
using Common.Logging;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Interfaces;
using Evlelix.DiagnosisPlatform.Wrappers;
using Evlelix.DiagnosisPlatform.PlatformHelpers;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry;
using Microsoft.Win32;

namespace Evlelix.DiagnosisPlatform
{
	public abstract partial class AbstractPlatform
	{
		#region *** Member Declaration ***
		/// <summary>
		/// Volatile, so a reference written inside the lock is seen by threads doing the unlocked
		/// null check; null means not built yet.
		/// </summary>
		private volatile IRegistryService _registryServiceForHiveLocalMachine;
		private volatile IRegistryService _registryServiceForHiveUsers;
		private volatile IPlatformRegistryWorker _platformRegistryWorker;
		private volatile IFileHandling _fileHandling;

		/// <summary>
		/// Each lazily built member has its own lock, so building one never blocks callers of
		/// another.
		/// </summary>
		private readonly object _registryServiceForHiveLocalMachineSynchronizationLock = new object();
		private readonly object _registryServiceForHiveUsersSynchronizationLock = new object();
		private readonly object _platformRegistryWorkerSynchronizationLock = new object();
		private readonly object _fileHandlingSynchronizationLock = new object();
		#endregion

		#region *** Singleton Implementation ***
		internal IRegistryService RegistryServiceForHiveLocalMachine
		{
			get
			{
				if (_registryServiceForHiveLocalMachine == null)
				{
					lock (_registryServiceForHiveLocalMachineSynchronizationLock)
					{
						// Second check inside the lock: a thread that waited here while another
						// thread built the instance returns that instance instead of replacing it.
						if (_registryServiceForHiveLocalMachine == null)
							_registryServiceForHiveLocalMachine = new RegistryService(RegistryHive.LocalMachine);
					}
				}
				return _registryServiceForHiveLocalMachine;
			}
		}

		internal IRegistryService RegistryServiceForHiveUsers
		{
			get
			{
				if (_registryServiceForHiveUsers == null)
				{
					lock (_registryServiceForHiveUsersSynchronizationLock)
					{
						if (_registryServiceForHiveUsers == null)
							_registryServiceForHiveUsers = new RegistryService(RegistryHive.Users);
					}
				}
				return _registryServiceForHiveUsers;
			}
		}

		internal IPlatformRegistryWorker PlatformRegistryWorker
		{
			get
			{
				if (_platformRegistryWorker == null)
				{
					lock (_platformRegistryWorkerSynchronizationLock)
					{
						// Through the property getters, the locks nest in this order: worker lock,
						// then the local-machine lock, then the users lock.
						if (_platformRegistryWorker == null)
							_platformRegistryWorker = new PlatformRegistryWorker(RegistryServiceForHiveLocalMachine, RegistryServiceForHiveUsers);
					}
				}
				return _platformRegistryWorker;
			}
		}

		internal IFileHandling FileHandling
		{
			get
			{
				if (_fileHandling == null)
				{
					lock (_fileHandlingSynchronizationLock)
					{
						if (_fileHandling == null)
							_fileHandling = new FileHandling();
					}
				}
				return _fileHandling;
			}
		}
		#endregion
	}
}
