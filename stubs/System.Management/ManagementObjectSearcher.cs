// Stand-in for WMI (System.Management), which Mono does not implement. It answers WQL queries
// "SELECT <properties|*> FROM <class>" from an XML file of class instances named by the environment
// variable EVLELIX_WMI_FILE:
//   <Wmi><Class scope="root\CIMV2" name="Win32_BIOS"><Object><P n="SerialNumber">X1</P></Object></Class></Wmi>
// An array property lists its items as <I> elements. As in WMI, a selected property that an instance
// has no value for answers null, and one that the query does not select throws "Not found" (with
// "*" the class's properties are those that any of its instances in the file names).
// Only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public const string FileVariable = "EVLELIX_WMI_FILE";

        private static readonly Regex Wql = new Regex(@"^\s*SELECT\s+(?<properties>.+?)\s+FROM\s+(?<class>\w+)\s*$", RegexOptions.IgnoreCase);

        private readonly string scope;
        private readonly string query;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.scope = scope;
            this.query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var match = Wql.Match(query);
            if (!match.Success)
            {
                throw new ManagementException("Invalid query: " + query);
            }

            var file = Environment.GetEnvironmentVariable(FileVariable);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                throw new ManagementException("No WMI instance file: set " + FileVariable);
            }

            var instances = XDocument.Load(file).Root.Elements("Class")
                .Where(c => string.Equals((string)c.Attribute("name"), match.Groups["class"].Value, StringComparison.OrdinalIgnoreCase)
                            && string.Equals((string)c.Attribute("scope") ?? @"root\CIMV2", scope, StringComparison.OrdinalIgnoreCase))
                .Elements("Object")
                .ToList();
            var selected = match.Groups["properties"].Value.Split(',').Select(p => p.Trim()).ToList();
            if (selected.Contains("*"))
            {
                selected = instances.Elements("P").Select(p => (string)p.Attribute("n")).ToList();
            }

            var objects = instances
                .Select(o =>
                {
                    var values = selected.Distinct(StringComparer.OrdinalIgnoreCase).ToDictionary(n => n, n => (object)null, StringComparer.OrdinalIgnoreCase);
                    foreach (var p in o.Elements("P").Where(p => values.ContainsKey((string)p.Attribute("n"))))
                    {
                        values[(string)p.Attribute("n")] = p.Elements("I").Any() ? (object)p.Elements("I").Select(i => i.Value).ToArray() : p.Value;
                    }

                    return new ManagementObject(values);
                })
                .ToList();
            return new ManagementObjectCollection(objects);
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator() => objects.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                if (!properties.TryGetValue(propertyName, out var value))
                {
                    throw new ManagementException("Not found: " + propertyName);
                }

                return value;
            }
            set => properties[propertyName] = value;
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
