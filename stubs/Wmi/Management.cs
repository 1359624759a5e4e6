// Stand-in for System.Management (WMI), compiled into mfaon: Mono's System.Management throws
// NotImplementedException and WMI is a Windows service. Only the members mfaon's Program calls.
// It keeps the state of the one Win32_OfflineFilesCache instance in a text file named by the
// environment variable MFAON_WMI_STATE (default: mfaon-wmi.state in the temp folder), one
// "Key=Value" a line: Installed, Enabled, Active and Pinned (paths separated by '|').
// A missing file is a machine with the feature installed and the cache disabled.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace System.Management
{
    internal static class OfflineFilesState
    {
        public static string FilePath =>
            Environment.GetEnvironmentVariable("MFAON_WMI_STATE") ?? Path.Combine(Path.GetTempPath(), "mfaon-wmi.state");

        public static Dictionary<string, string> Load()
        {
            var state = new Dictionary<string, string> { ["Installed"] = "True", ["Enabled"] = "False", ["Active"] = "False", ["Pinned"] = "" };
            if (File.Exists(FilePath))
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) state[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            return state;
        }

        public static void Save(Dictionary<string, string> state) =>
            File.WriteAllLines(FilePath, state.Select(kv => kv.Key + "=" + kv.Value));
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; set; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly List<PropertyData> _items = new List<PropertyData>();

        public PropertyData this[string name]
        {
            get
            {
                var item = _items.FirstOrDefault(p => p.Name == name);
                if (item == null) throw new ManagementException("Not found: " + name);
                return item;
            }
        }

        internal void Set(string name, object value)
        {
            var item = _items.FirstOrDefault(p => p.Name == name);
            if (item == null) _items.Add(new PropertyData(name, value)); else item.Value = value;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class ManagementBaseObject
    {
        internal ManagementBaseObject(string className) { ClassName = className; }
        internal string ClassName { get; }
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public object this[string propertyName]
        {
            get => Properties[propertyName].Value;
            set => Properties.Set(propertyName, value);
        }

        public override string ToString()
        {
            var text = new StringBuilder("instance of " + ClassName + " {");
            foreach (PropertyData p in Properties)
                text.Append(" " + p.Name + " = " + (p.Value is string[] list ? "{" + string.Join(", ", list) + "}" : p.Value) + ";");
            return text.Append(" }").ToString();
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(string className) : base(className) { }

        /// <summary>
        /// Gives a plain string, where the real property is a ManagementPath.
        /// </summary>
        public string ClassPath => @"\\" + Environment.MachineName + @"\root\cimv2:" + ClassName;

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            // Only Enable gets a preset value, false, and other method names give an empty object;
            // a real parameter object holds each in-parameter of the method, unset ones as null.
            var inParams = new ManagementBaseObject("__PARAMETERS");
            if (methodName == "Enable") inParams["Enable"] = false;
            return inParams;
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            // The options argument is ignored, and the call rewrites the state file rather than
            // the system.
            var state = OfflineFilesState.Load();
            var outParams = new ManagementBaseObject("__PARAMETERS");
            if (methodName == "Pin")
            {
                var paths = (string[])inParameters["Paths"];
                var pinned = state["Pinned"].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                pinned.AddRange(paths.Where(p => !pinned.Contains(p)));
                state["Pinned"] = string.Join("|", pinned);
                OfflineFilesState.Save(state);
                outParams["Paths"] = paths;
                outParams["Flags"] = inParameters["Flags"];
                outParams["ReturnValue"] = 0u;
                return outParams;
            }
            if (methodName != "Enable") throw new ManagementException("Method not found: " + methodName);
            bool enable = (bool)inParameters["Enable"];
            bool wasEnabled = bool.Parse(state["Enabled"]);
            state["Enabled"] = enable.ToString();
            this["Enabled"] = enable;
            OfflineFilesState.Save(state);
            // The cache driver starts on the next boot: a change of Enabled needs a restart.
            outParams["RebootRequired"] = wasEnabled != enable;
            outParams["ReturnValue"] = 0u;
            return outParams;
        }
    }

    public class ManagementClass
    {
        private readonly string _className;

        /// <summary>
        /// The path must be the bare class name; a namespace-qualified path, which the real class
        /// accepts, fails here as an invalid class.
        /// </summary>
        public ManagementClass(string path) { _className = path; }

        private Dictionary<string, string> InstalledState()
        {
            var state = OfflineFilesState.Load();
            if (_className != "Win32_OfflineFilesCache" || !bool.Parse(state["Installed"]))
                throw new ManagementException("Invalid class");
            return state;
        }

        public ManagementObjectCollection GetInstances()
        {
            var state = InstalledState();
            var instance = CreateInstance();
            // The instance carries only Active and Enabled, not every property the class defines.
            instance["Active"] = bool.Parse(state["Active"]);
            instance["Enabled"] = bool.Parse(state["Enabled"]);
            return new ManagementObjectCollection(new List<ManagementObject> { instance });
        }

        public ManagementObject CreateInstance()
        {
            InstalledState();
            return new ManagementObject(_className);
        }
    }

    /// <summary>
    /// Not IDisposable, unlike the real collection, so a using statement around it does not
    /// compile.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> _items;

        internal ManagementObjectCollection(List<ManagementObject> items) { _items = items; }

        public int Count => _items.Count;

        public ManagementObjectEnumerator GetEnumerator() => new ManagementObjectEnumerator(_items);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public class ManagementObjectEnumerator : IEnumerator
        {
            private readonly List<ManagementObject> _items;
            private int _index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> items) { _items = items; }

            public ManagementBaseObject Current => _items[_index];
            object IEnumerator.Current => Current;
            public bool MoveNext() => ++_index < _items.Count;
            public void Reset() => _index = -1;
        }
    }
}
