using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Evlelix.Tests
{
    /// <summary>
    /// Sets up what the Platform reads: the vendor registry keys (Mono's file-backed registry) and the
    /// WMI instance file of the System.Management stand-in.
    /// </summary>
    public static class PlatformSetup
    {
        public const string Vendor = @"Software\Bradeto-Dorberio";

        /// <summary>
        /// Clears the vendor keys and the Geo value, then sets the given HKLM values ("Key\\Name" = value) below the vendor key.
        /// </summary>
        public static void Registry(params (string Path, object Value)[] values)
        {
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(Vendor, false);
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\IxraFen", false);
            Microsoft.Win32.Registry.Users.DeleteSubKeyTree(@".DEFAULT\Control Panel\International\Geo", false);
            foreach (var (path, value) in values)
            {
                Set(Microsoft.Win32.Registry.LocalMachine, path.StartsWith(@"Software\") || path.StartsWith(@"SYSTEM\") ? path : Vendor + "\\" + path, value);
            }
        }

        public static void Set(RegistryKey hive, string path, object value)
        {
            var split = path.LastIndexOf('\\');
            using (var key = hive.CreateSubKey(path.Substring(0, split)))
            {
                key.SetValue(path.Substring(split + 1), value);
            }
        }

        public static void Nation(string geoId)
        {
            Set(Microsoft.Win32.Registry.Users, @".DEFAULT\Control Panel\International\Geo\Nation", geoId);
        }

        /// <summary>
        /// Writes the WMI instance file for a device of the given model and points the stand-in at it;
        /// the instances carry no service pack and, without OEM strings, no OEMStringArray value.
        /// </summary>
        public static void Wmi(TestDirectory dir, string model, string osVersion = "10.0.19045", string serialNumber = "SN-4711", params string[] oemStrings)
        {
            XElement Class(string name, params XElement[] properties) =>
                new XElement("Class", new XAttribute("scope", @"root\CIMV2"), new XAttribute("name", name), new XElement("Object", properties));
            XElement P(string name, object value) => new XElement("P", new XAttribute("n", name), value);

            var file = dir.Write("wmi.xml", new XElement("Wmi",
                Class("Win32_OperatingSystem", P("Version", osVersion)),
                Class("Win32_ComputerSystem", P("Manufacturer", "Evlelix"), P("Model", model), oemStrings.Length == 0 ? null : P("OEMStringArray", oemStrings.Select(s => new XElement("I", s)))),
                Class("Win32_BIOS", P("SerialNumber", serialNumber)),
                new XElement("Class", new XAttribute("scope", @"root\CIMV2"), new XAttribute("name", "Win32_QuickFixEngineering"),
                    new XElement("Object", P("HotFixID", "KB5005565"), P("Description", "Security Update")),
                    new XElement("Object", P("HotFixID", "KB5004331"), P("Description", "Update")),
                    new XElement("Object", P("HotFixID", "KB5006670"), P("Description", "Security Update")))).ToString());
            Environment.SetEnvironmentVariable("EVLELIX_WMI_FILE", file);
        }
    }
}
