/*
 * Abstracts Windows registry access. IRegistryService opens a key by path, and the IRegistryKey it
 * returns reads, writes, lists and deletes values and opens subkeys as further IRegistryKey
 * objects. Both interfaces are IDisposable, so each opened key needs disposing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Evlelix.DiagnosisPlatform.Shared.Interfaces.Services.OperatingSystem.Registry
{
    public interface IRegistryKey : IDisposable
    {
        void DeleteRegistryValue(string valueName);
        bool ExistsRegistryValue(string valueName);
        IReadOnlyCollection<string> GetRegistrySubKeyNames();
        T GetRegistryValue<T>(string valueName, bool expandEnvironmentNames = true);
        IReadOnlyCollection<string> GetRegistryValueNames();
        IRegistryKey OpenSubKey(string keyName, bool writable = default);
        void SetRegistryValue(string valueName, object value, RegistryValueKind registryValueKind);
    }

    public interface IRegistryService : IDisposable
    {
        IRegistryKey Open(string key, bool writeable);
    }
}
