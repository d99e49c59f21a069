// Stand-in for System.Management: WMI exists only on Windows (Mono's version throws
// NotImplementedException), so the one query used, Win32_OperatingSystem, is answered
// from /etc/machine-id; any other query finds no object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString ?? "";
        }

        public ManagementObjectCollection Get()
        {
            var found = new List<ManagementObject>();
            if (Regex.IsMatch(queryString, @"^\s*select\s+\*\s+from\s+Win32_OperatingSystem\s*$", RegexOptions.IgnoreCase))
            {
                var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                properties["SerialNumber"] = ReadMachineId();
                found.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(found);
        }

        private static string ReadMachineId()
        {
            foreach (string path in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                if (File.Exists(path))
                {
                    string id = File.ReadAllText(path).Trim();
                    if (id.Length > 0)
                    {
                        return id;
                    }
                }
            }
            return null;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        // Properties this stand-in does not know read as null.
        public object this[string propertyName]
        {
            get
            {
                object value;
                return properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }
    }
}
