// Stand-in for WMI (System.Management), which Mono does not implement. It answers only the query
// that the virtual machine checks make, Win32_ComputerSystem, from the machine's DMI data.
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        /// <summary>Names another folder to read in place of /sys/class/dmi/id.</summary>
        private const string DmiFolderVariable = "WMI_DMI_DIR";

        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> objects = new List<ManagementObject>();
            if (string.Equals(query.Trim(), "Select * from Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
            {
                string folder = Environment.GetEnvironmentVariable(DmiFolderVariable) ?? "/sys/class/dmi/id";
                ManagementObject computer = new ManagementObject();
                computer.Properties["Manufacturer"] = ReadDmi(folder, "sys_vendor");
                computer.Properties["Model"] = ReadDmi(folder, "product_name");
                objects.Add(computer);
            }
            return new ManagementObjectCollection(objects);
        }

        private static string ReadDmi(string folder, string name)
        {
            string path = Path.Combine(folder, name);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return Properties[propertyName]; }
        }
    }
}
