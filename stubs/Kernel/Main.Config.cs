// Stand-in for the kernel's configuration tree and registry values. The tree is a DataItem kept in
// cfg.xml in the data folder, which the environment variable CPL_DATA_DIR names (default: the
// folder "Cpl_Net" under the user's application data). Every change is written back at once.
// Values come back as the type the caller asks for; a path that is absent gives false.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>The folder the kernel keeps its files in (CPL_DATA_DIR).</summary>
        public static string DataFolder
        {
            get
            {
                var d = Environment.GetEnvironmentVariable("CPL_DATA_DIR");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cpl_Net");
                Directory.CreateDirectory(d);
                return d;
            }
        }

        private static readonly object _cfgLock = new object();
        private static DataItem _cfg;
        private static string _cfgFile;

        private static DataItem Cfg
        {
            get
            {
                var file = Path.Combine(DataFolder, "cfg.xml");
                if (_cfg == null || _cfgFile != file) { _cfg = DataStore.Load(file); _cfgFile = file; }
                return _cfg;
            }
        }

        private static bool CfgSave() => DataStore.Save(_cfg, _cfgFile);

        private static object[] CfgPath(params object[] parts) => DataItem.PathOf(parts);

        /// <summary>The configuration entry at the path (a copy), or null where it is absent.</summary>
        public static DataItem cfgGet(object path)
        {
            lock (_cfgLock) { var d = Cfg.get(CfgPath(path)); return d == null ? null : new DataItem(d); }
        }

        public static DataItem cfgGet(object key, object sub) => cfgGet(new object[] { key, sub });

        // The path comes as a key list, a single key or a DataKey. Callers pass the value by ref, and
        // some (with the path held as object) by out: C# keeps the two apart only across path types.
        public static bool cfgGet<T>(object[] path, ref T value) => CfgGet(path, ref value);
        public static bool cfgGet<T>(string path, ref T value) => CfgGet(path, ref value);
        public static bool cfgGet<T>(string[] path, ref T value) => CfgGet(path, ref value);
        public static bool cfgGet<T>(DataKey path, ref T value) => CfgGet(path, ref value);

        // A path held as object with a ref value (the type parameter keeps it apart from the out form).
        public static bool cfgGet<TPath, T>(TPath path, ref T value) => CfgGet(path, ref value);

        public static bool cfgGet<T>(object path, out T value)
        {
            value = default(T);
            return CfgGet(path, ref value);
        }

        public static bool cfgGet<T>(object key, object sub, ref T value) => CfgGet(new object[] { key, sub }, ref value);

        private static bool CfgGet<T>(object path, ref T value)
        {
            lock (_cfgLock) return Cfg.get(CfgPath(path), ref value);
        }

        /// <summary>Sets the entry; null removes it. Gives true once the tree is written.</summary>
        public static bool cfgSet(object path, object value)
        {
            lock (_cfgLock)
            {
                Cfg.set(CfgPath(path), value);
                return CfgSave();
            }
        }

        public static bool cfgDir(object path, ref object[] keys)
        {
            lock (_cfgLock) return Cfg.getKeyList(ref keys, CfgPath(path));
        }

        public static bool cfgDir(object[] path, out object[] keys)
        {
            keys = null;
            return cfgDir((object)path, ref keys);
        }

        public static bool CfgHasItem(DataKey key)
        {
            lock (_cfgLock) return Cfg.get(key) != null;
        }

        public static void CfgSetKey(DataKey key, object value) => cfgSet(key, value);

        /// <summary>Reads a data file (as d_bwrite/cfgBwrite write it) into the tree under the key.</summary>
        public static void cfgBread(string file, string key)
        {
            if (!File.Exists(file)) return;
            cfgSet(key, DataStore.Load(file));
        }

        /// <summary>Writes the tree under the key to a data file.</summary>
        public static void cfgBwrite(string file, string key)
        {
            DataStore.Save(cfgGet(key) ?? new DataItem(), file);
        }

        private static string DataFile(object folder, string file)
            => folder == null || file == null || Path.IsPathRooted(file) ? file : Path.Combine(Convert.ToString(folder), file);

        /// <summary>Reads a data file (in the folder given, if any) into a DataItem; null where the file is missing.</summary>
        public static DataItem d_bread(object folder, string file)
        {
            var f = DataFile(folder, file);
            return File.Exists(f) ? DataStore.Load(f) : null;
        }

        public static bool d_bwrite(object folder, string file, DataItem data) => DataStore.Save(data ?? new DataItem(), DataFile(folder, file));

        // ---- registry values (kept in registry.xml in the data folder) ----
        private static readonly string[] _folderValues = { "DataLocal", "DataGroup", "DataUser", "DataCom", "Path", "InstallDir", "Lib", "Temp" };

        /// <summary>
        /// The value the program keeps under app/key. Where the setup wrote nothing, a folder value
        /// (DataLocal, DataGroup, …) is a folder of that name for the app inside the data folder,
        /// with a trailing separator as callers append file names; other values are "".
        /// </summary>
        public static string regRead(string app, string key)
        {
            var reg = DataStore.Load(Path.Combine(DataFolder, "registry.xml"));
            string value = null;
            if (reg.get(new object[] { app ?? "", key ?? "" }, ref value)) return value;
            if (_folderValues.Contains(key, StringComparer.OrdinalIgnoreCase))
            {
                var dir = Path.Combine(DataFolder, app ?? "", key);
                Directory.CreateDirectory(dir);
                return dir + Path.DirectorySeparatorChar;
            }
            return "";
        }

        public static void regWrite(string app, string key, string value)
        {
            var file = Path.Combine(DataFolder, "registry.xml");
            var reg = DataStore.Load(file);
            reg.set(new object[] { app ?? "", key ?? "" }, value);
            DataStore.Save(reg, file);
        }
    }
}
