/*
 * Opens keys below one registry hive and view. A missing key, sub key or value is reported as
 * RegistryServiceException, and so is every error of the underlying registry API.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry;
using Microsoft.Win32;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry
{
    /// <summary>
    /// <see cref="IRegistryService"/> implementation over <see cref="Microsoft.Win32.RegistryKey"/>.
    /// </summary>
    public sealed class RegistryService : IRegistryService
    {
        private readonly RegistryKey baseKey;

        public RegistryService(RegistryHive registryHive)
            : this(registryHive, RegistryView.Default)
        {
        }

        public RegistryService(RegistryHive registryHive, RegistryView registryView)
        {
            baseKey = RegistryKey.OpenBaseKey(registryHive, registryView);
        }

        /// <inheritdoc />
        public IRegistryKey Open(string key, bool writeable)
        {
            return RegistryKeyAdapter.Open(baseKey, key, writeable);
        }

        public void Dispose()
        {
            baseKey.Dispose();
        }

        private static T Guard<T>(Func<T> registryCall)
        {
            try
            {
                return registryCall();
            }
            catch (Exception ex) when (ex is SecurityException || ex is UnauthorizedAccessException || ex is IOException ||
                                       ex is ArgumentException || ex is InvalidCastException || ex is FormatException ||
                                       ex is ObjectDisposedException)
            {
                throw new RegistryServiceException(ex.Message, ex);
            }
        }

        private sealed class RegistryKeyAdapter : IRegistryKey
        {
            private readonly RegistryKey key;

            private RegistryKeyAdapter(RegistryKey key)
            {
                this.key = key;
            }

            public static IRegistryKey Open(RegistryKey parent, string name, bool writable)
            {
                var key = Guard(() => parent.OpenSubKey(name, writable));
                if (key == null)
                {
                    throw new RegistryServiceException($"Registry key '{parent.Name}\\{name}' does not exist.");
                }

                return new RegistryKeyAdapter(key);
            }

            public void DeleteRegistryValue(string valueName)
            {
                Guard(() =>
                {
                    key.DeleteValue(valueName, true);
                    return true;
                });
            }

            public bool ExistsRegistryValue(string valueName)
            {
                return Guard(() => key.GetValue(valueName) != null);
            }

            public IReadOnlyCollection<string> GetRegistrySubKeyNames()
            {
                return Guard(() => key.GetSubKeyNames());
            }

            public T GetRegistryValue<T>(string valueName, bool expandEnvironmentNames = true)
            {
                var options = expandEnvironmentNames ? RegistryValueOptions.None : RegistryValueOptions.DoNotExpandEnvironmentNames;
                var value = Guard(() => key.GetValue(valueName, null, options));
                if (value == null)
                {
                    throw new RegistryServiceException($"Registry value '{key.Name}\\{valueName}' does not exist.");
                }

                return Guard(() => (T)Convert.ChangeType(value, typeof(T)));
            }

            public IReadOnlyCollection<string> GetRegistryValueNames()
            {
                return Guard(() => key.GetValueNames());
            }

            public IRegistryKey OpenSubKey(string keyName, bool writable = default)
            {
                return Open(key, keyName, writable);
            }

            public void SetRegistryValue(string valueName, object value, RegistryValueKind registryValueKind)
            {
                Guard(() =>
                {
                    key.SetValue(valueName, value, registryValueKind);
                    return true;
                });
            }

            public void Dispose()
            {
                key.Dispose();
            }
        }
    }
}
