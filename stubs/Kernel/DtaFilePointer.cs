// Stand-in for the kernel's DtaFilePointer: an open handle on a DataItem tree kept somewhere
// else: on a host entity (Ename), under a name in the drawing (dictionary paths, object names),
// in a data file (a path), on a DataItem or another pointer the caller passes. Reads and writes go
// to the tree; close (or Dispose) of a pointer opened kReadWrite writes the tree back to where it
// came from. The DtaType says which of the kernel's data kinds is meant; the kinds of one entity
// or name share that entity's record here, apart from those the kernel keeps beside it (the data
// of the entity's extension dictionary, kLISPXDICT, where the build dialogs keep a build object's
// text settings and read them back as CPL_FILE_OBJECT; a load case's data, Load, the record's GEN
// part), so that one kind's whole-record write leaves the others'. A sub key (open's fourth
// argument) selects a part of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cpl_Net
{
    public class DtaFilePointer : IDisposable
    {
        public const int kRead = 0;
        public const int kReadWrite = 1;

        private readonly DataItem _root;
        private readonly object[] _sub;
        private readonly int _mode;
        private readonly Action<DataItem> _writeBack;
        private bool _closed;

        public DtaFilePointer() : this(new DataItem(), null, kReadWrite, null) { }

        private DtaFilePointer(DataItem root, object[] sub, int mode, Action<DataItem> writeBack)
        {
            _root = root; _sub = sub ?? new object[0]; _mode = mode; _writeBack = writeBack;
        }

        public DtaType Type { get; private set; }

        /// <summary>The tree this pointer reads and writes (the sub key's part of it).</summary>
        private DataItem Data
        {
            get
            {
                if (_sub.Length == 0) return _root;
                var d = _root.get(_sub);
                if (d == null) { _root.set(_sub, new DataItem()); d = _root.get(_sub); }
                return d;
            }
        }

        /// <summary>
        /// Opens the data of `target` (Ename, name or path string, dictionary path, DataItem, DtaFilePointer).
        /// Gives null where there is nothing to read: for reading, an empty entity name, a file or
        /// name that holds no data. Opened for writing, an empty entity name gives a tree of its own
        /// that is written nowhere, as no target does.
        /// </summary>
        public static DtaFilePointer open(DtaType type, int mode, object target = null, object sub = null)
        {
            var subPath = DataItem.PathOf(sub);
            DtaFilePointer fp;
            switch (target)
            {
                case null:
                    fp = new DtaFilePointer(new DataItem(), subPath, mode, null);
                    break;
                case Ename e when Ename.isNullOrEmpty(e):
                    if (mode == kRead) return null;
                    fp = new DtaFilePointer(new DataItem(), subPath, mode, null);
                    break;
                case Ename e:
                    fp = OpenEntity(e, type == DtaType.kLISPXDICT || type == DtaType.CPL_FILE_OBJECT ? EntityData.DictKey : EntityData.Key,
                        type == DtaType.Load ? new object[] { "GEN" }.Concat(subPath).ToArray() : subPath, mode);
                    break;
                case DtaFilePointer p:
                    fp = new DtaFilePointer(p.Data, subPath, mode, null);
                    break;
                case DataItem d:
                    fp = new DtaFilePointer(d, subPath, mode, null);
                    break;
                case DataKey k:
                    fp = OpenNamed(k.Segments, subPath, mode);
                    break;
                case string[] cfgPath when type == DtaType.CFG:
                    // A configuration path (DtaType.CFG): the configuration's tree there.
                    if (mode == kRead && Main.cfgGet(cfgPath) == null) return null;
                    fp = new DtaFilePointer(Main.cfgGet(cfgPath) ?? new DataItem(), subPath, mode, d => Main.cfgSet(cfgPath, d));
                    break;
                case string s when LooksLikeFile(s):
                    if (mode == kRead && !File.Exists(s)) return null;
                    fp = new DtaFilePointer(DataStore.Load(s), subPath, mode, d => DataStore.Save(d, s));
                    break;
                default:
                    // The drawing's reference lists of library objects (rese) are there, empty, until a reference is made.
                    fp = OpenNamed(DataItem.PathOf(target), subPath, mode, type == DtaType.rese);
                    break;
            }
            if (fp != null) fp.Type = type;
            return fp;
        }

        // The trees of the entities that read-write pointers hold open, with their count: pointers
        // opened on one entity share its one record (what one writes, the others read, as a
        // dialog's action and the routines it calls each open the edited object); each close of a
        // read-write pointer writes it back, and it is read afresh once none is open.
        private static readonly Dictionary<string, KeyValuePair<DataItem, int>> _openEntities = new Dictionary<string, KeyValuePair<DataItem, int>>();

        private static DtaFilePointer OpenEntity(Ename e, string record, object[] sub, int mode)
        {
            DataItem tree;
            string key = record + e.e0;
            lock (_openEntities)
            {
                tree = _openEntities.TryGetValue(key, out var open) ? open.Key : EntityData.Load(e, record);
                if (mode != kReadWrite) return new DtaFilePointer(tree, sub, mode, null);
                _openEntities[key] = new KeyValuePair<DataItem, int>(tree, open.Value + 1);
            }
            return new DtaFilePointer(tree, sub, mode, d =>
            {
                EntityData.Save(e, d, record);
                lock (_openEntities)
                {
                    if (!_openEntities.TryGetValue(key, out var open) || open.Key != d) return;
                    if (open.Value > 1) _openEntities[key] = new KeyValuePair<DataItem, int>(d, open.Value - 1);
                    else _openEntities.Remove(key);
                }
            });
        }

        private static bool LooksLikeFile(string s)
            => s.IndexOfAny(new[] { '/', '\\' }) >= 0 || Path.HasExtension(s) && File.Exists(s);

        private static DtaFilePointer OpenNamed(object[] path, object[] sub, int mode, bool always = false)
        {
            var tree = EntityData.Named(path);
            if (tree == null && mode == kRead && !always) return null;
            return new DtaFilePointer(tree ?? new DataItem(), sub, mode, d => EntityData.SetNamed(path, d));
        }

        /// <summary>Opens a library object given by its reference (a name, an entity or a DataItem holding either).</summary>
        public static DtaFilePointer lobjOpen(object reference)
        {
            switch (reference)
            {
                case null: return null;
                case DataItem d when d.Value is Ename e: return open(DtaType.LOBJ, kRead, e);
                case DataItem d:
                    string name = null;
                    if (!d.isDir() && d.get(null, ref name)) return open(DtaType.LOBJ, kRead, name);
                    return open(DtaType.LOBJ, kRead, d);
                default: return open(DtaType.LOBJ, kRead, reference);
            }
        }

        /// <summary>Writes the data back (opened kReadWrite) and clears the caller's reference; false where none was open.</summary>
        public static bool close(ref DtaFilePointer fp)
        {
            bool wasOpen = fp != null;
            fp?.Close();
            fp = null;
            return wasOpen;
        }

        private void Close()
        {
            if (_closed) return;
            _closed = true;
            if (_mode == kReadWrite) _writeBack?.Invoke(_root);
        }

        public void Dispose() => Close();

        // ---- reading ----
        public DataItem get(object path = null)
        {
            var d = Data.get(path);
            return d == null ? null : new DataItem(d);
        }

        public DataItem get(DataKey key) => get((object)key);

        public DataItem get(object a, object b) => get(new[] { a, b });

        public DataItem get(object a, object b, object c, object d, object e) => get(new[] { a, b, c, d, e });

        public bool get<T>(object path, ref T value) => Data.get(path, ref value);

        public bool get<T>(object a, object b, object c, ref T value) => Data.get(new[] { a, b, c }, ref value);

        public bool dir(object path, ref object[] keys) => Data.getKeyList(ref keys, path);

        // ---- library object data: the object's parameters, kept in the same tree ----
        /// <summary>A pointer on the part at the path (null: this object's data); null where absent.</summary>
        public DtaFilePointer lobjGet(object path, bool create = false)
        {
            if (path == null) return new DtaFilePointer(Data, null, _mode, null);
            var d = Data.get(path);
            if (d == null && !create) return null;
            return new DtaFilePointer(Data, DataItem.PathOf(path), _mode, null);
        }

        public bool lobjGet<T>(object path, ref T value) => Data.get(path, ref value);

        public bool lobjGet<T>(object a, object b, object c, ref T value) => Data.get(new[] { a, b, c }, ref value);

        public bool lobjGet<T>(object a, object b, object c, object d, ref T value) => Data.get(new[] { a, b, c, d }, ref value);

        public bool lobjSet(object path, object value) { Data.set(path, value); return true; }

        public bool lobjDir(object path, ref object[] keys) => Data.getKeyList(ref keys, path);

        // ---- writing ----
        public bool set(object path, object value)
        {
            Data.set(path, value);
            return true;
        }

        public void set(DataItem value) => set(null, value);

        public override string ToString() => Data.ToString();
    }

    /// <summary>
    /// The out-argument forms some callers use (C# keeps ref and out apart only across types):
    /// found as extension methods once the ref forms do not apply.
    /// </summary>
    public static class DtaFilePointerOutForms
    {
        public static bool lobjGet<T>(this DtaFilePointer fp, object path, out T value)
        {
            value = default(T);
            return fp.lobjGet(path, ref value);
        }

        public static bool get<T>(this DataItem item, object path, out T value)
        {
            value = default(T);
            return item.get(path, ref value);
        }

        public static bool getKeyList(this DataItem item, out object[] keys, object path = null)
        {
            keys = null;
            return item.getKeyList(ref keys, path);
        }
    }
}
