// Stand-in for WMI (System.Management), which Mono does not implement. It holds only what the
// usage log calls and answers its two queries from this machine: Win32_LogicalDisk from the fixed
// drives, CIM_OperatingSystem from /proc/meminfo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// A WQL query of the form: select * from Class [where Property=Value].
    /// </summary>
    public class ObjectQuery
    {
        internal readonly string QueryString;

        public ObjectQuery(string query)
        {
            QueryString = query;
        }
    }

    /// <summary>
    /// One instance of a management class, holding its properties.
    /// </summary>
    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object GetPropertyValue(string propertyName)
        {
            // An unknown property name throws KeyNotFoundException from the dictionary here, where
            // System.Management throws ManagementException.
            return Properties[propertyName];
        }
    }

    /// <summary>
    /// The instances a query returned.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        /// <summary>
        /// Releases nothing, unlike System.Management, which frees the WMI objects behind the
        /// collection.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Runs a query against this machine.
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex QueryPattern = new Regex(
            @"^\s*select\s+\*\s+from\s+(\w+)(?:\s+where\s+(\w+)\s*=\s*'?([^']*?)'?)?\s*$",
            RegexOptions.IgnoreCase);

        private readonly ObjectQuery _query;

        public ManagementObjectSearcher(ObjectQuery query)
        {
            _query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match match = QueryPattern.Match(_query.QueryString);
            if (!match.Success)
            {
                throw new ArgumentException("Invalid query: " + _query.QueryString);
            }
            string className = match.Groups[1].Value;
            List<ManagementObject> objects;
            if (className.Equals("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase))
            {
                objects = GetLogicalDisks();
            }
            else if (className.Equals("CIM_OperatingSystem", StringComparison.OrdinalIgnoreCase))
            {
                objects = GetOperatingSystems();
            }
            else
            {
                throw new ArgumentException("Invalid class: " + className);
            }

            if (match.Groups[2].Success)
            {
                string property = match.Groups[2].Value;
                string value = match.Groups[3].Value;
                objects = objects.FindAll(delegate(ManagementObject mo)
                {
                    // Values are compared as exact, case-sensitive text, while WQL compares
                    // strings without regard to case.
                    return Convert.ToString(mo.GetPropertyValue(property)) == value;
                });
            }
            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }

        private static List<ManagementObject> GetLogicalDisks()
        {
            List<ManagementObject> disks = new List<ManagementObject>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Only fixed, ready drives are listed, each with just DriveType, Size and
                // FreeSpace, unlike WMI, whose Win32_LogicalDisk lists every logical disk with
                // many more properties.
                if (drive.DriveType != DriveType.Fixed || !drive.IsReady)
                {
                    continue;
                }
                ManagementObject disk = new ManagementObject();
                disk.Properties["DriveType"] = 3u;
                disk.Properties["Size"] = (ulong)drive.TotalSize;
                disk.Properties["FreeSpace"] = (ulong)drive.TotalFreeSpace;
                disks.Add(disk);
            }
            return disks;
        }

        private static List<ManagementObject> GetOperatingSystems()
        {
            ManagementObject os = new ManagementObject();
            foreach (string line in File.ReadAllLines("/proc/meminfo"))
            {
                // Lines read "MemTotal:       16318480 kB".
                string[] parts = line.Split(new char[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts[0] == "MemTotal")
                {
                    os.Properties["TotalVisibleMemorySize"] = ulong.Parse(parts[1]);
                }
                else if (parts[0] == "MemFree")
                {
                    os.Properties["FreePhysicalMemory"] = ulong.Parse(parts[1]);
                }
            }
            return new List<ManagementObject>(new ManagementObject[] { os });
        }
    }
}
