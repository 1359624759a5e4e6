// Stand-in for the CAD host's drawing database: the database itself (tables, named objects,
// header values, drawing files in a plain text format of this stand-in), symbol tables and
// records, dictionaries and xrecords.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DwgVersion { Current = 33 }
    public enum FileOpenMode { OpenForReadAndWriteNoShare = 2, OpenForReadAndAllShare = 3 }
    public enum MeasurementValue { English = 0, Metric = 1 }
    public enum UnitsValue { Undefined = 0, Millimeters = 4 }

    public partial class Database : DisposableWrapper
    {
        internal const string FileMagic = "CADHOST-DRAWING 1";
        [NonSerialized] readonly Dictionary<long, DBObject> _byHandle = new Dictionary<long, DBObject>();
        [NonSerialized] TransactionManager _tm;
        [NonSerialized] string _filename = "";
        long _handseed = 1;
        internal ObjectId _blockTable, _layerTable, _textStyleTable, _linetypeTable, _dimStyleTable, _regAppTable,
            _ucsTable, _viewTable, _viewportTable, _namedObjects;
        internal ObjectId _clayer, _textstyle, _celtype, _dimstyle, _currentSpace;
        internal Point3d _insbase;
        internal MeasurementValue _measurement = MeasurementValue.Metric;
        public MeasurementValue Measurement { get { return _measurement; } set { _measurement = value; } }

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            _tm = new TransactionManager(this);
            if (buildDefaultDrawing) BuildDefault();
        }

        void BuildDefault()
        {
            _blockTable = AddObject(new BlockTable(), ObjectId.Null);
            _layerTable = AddObject(new LayerTable(), ObjectId.Null);
            _textStyleTable = AddObject(new TextStyleTable(), ObjectId.Null);
            _linetypeTable = AddObject(new LinetypeTable(), ObjectId.Null);
            _dimStyleTable = AddObject(new DimStyleTable(), ObjectId.Null);
            _regAppTable = AddObject(new RegAppTable(), ObjectId.Null);
            _ucsTable = AddObject(new UcsTable(), ObjectId.Null);
            _viewTable = AddObject(new ViewTable(), ObjectId.Null);
            _viewportTable = AddObject(new ViewportTable(), ObjectId.Null);
            _namedObjects = AddObject(new DBDictionary(), ObjectId.Null);
            var nod = (DBDictionary)_namedObjects.Target;
            nod.SetAt("ACAD_GROUP", new DBDictionary());
            nod.SetAt("ACAD_LAYOUT", new DBDictionary());
            nod.SetAt("ACAD_MLINESTYLE", new DBDictionary());
            nod.SetAt("ACAD_PLOTSETTINGS", new DBDictionary());
            ((SymbolTable)_layerTable.Target).Add(new LayerTableRecord { Name = "0" });
            _clayer = ((SymbolTable)_layerTable.Target)["0"];
            var lt = (SymbolTable)_linetypeTable.Target;
            lt.Add(new LinetypeTableRecord { Name = "ByBlock" });
            lt.Add(new LinetypeTableRecord { Name = "ByLayer" });
            lt.Add(new LinetypeTableRecord { Name = "Continuous" });
            _celtype = lt["ByLayer"];
            ((LayerTableRecord)_clayer.Target).LinetypeObjectId = lt["Continuous"];
            _textstyle = ((SymbolTable)_textStyleTable.Target).Add(new TextStyleTableRecord { Name = "Standard", FileName = "txt" });
            _dimstyle = ((SymbolTable)_dimStyleTable.Target).Add(new DimStyleTableRecord { Name = "Standard" });
            ((SymbolTable)_regAppTable.Target).Add(new RegAppTableRecord { Name = "ACAD" });
            var bt = (SymbolTable)_blockTable.Target;
            ObjectId ms = bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            ObjectId ps = bt.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
            var layouts = (DBDictionary)((DBDictionary)_namedObjects.Target).GetAt("ACAD_LAYOUT").Target;
            ObjectId lm = layouts.SetAt("Model", new Layout { LayoutName = "Model", TabOrder = 0, _btr = ms, ModelType = true });
            ObjectId l1 = layouts.SetAt("Layout1", new Layout { LayoutName = "Layout1", TabOrder = 1, _btr = ps });
            ((BlockTableRecord)ms.Target)._layout = lm;
            ((BlockTableRecord)ps.Target)._layout = l1;
            _currentSpace = ms;
            ((SymbolTable)_viewportTable.Target).Add(new ViewportTableRecord { Name = "*Active" });
        }

        // ---------------- object store ----------------
        internal ObjectId AddObject(DBObject obj, ObjectId owner)
        {
            if (obj._db != null) throw new Runtime.Exception(ErrorStatus.AlreadyInDb);
            obj._db = this;
            obj._handle = _handseed++;
            obj._ownerId = owner;
            obj._id = IdRegistry.Register(obj);
            _byHandle[obj._handle] = obj;
            var t = _tm.TopTransaction;
            if (t != null) t.AddNewlyCreatedDBObject(obj, true);
            obj.OnAddedToDatabase();
            RaiseObjectAppended(obj);
            return obj._id;
        }

        internal void RemoveObject(DBObject obj)
        {
            _byHandle.Remove(obj._handle);
            IdRegistry.Remove(obj._id.OldId);
            obj._erased = true;
            obj._db = null;
        }

        internal IEnumerable<DBObject> AllObjects { get { return _byHandle.Values; } }

        public TransactionManager TransactionManager { get { return _tm; } }
        public string Filename { get { return _filename; } }
        public ObjectId BlockTableId { get { return _blockTable; } }
        public ObjectId LayerTableId { get { return _layerTable; } }
        public ObjectId TextStyleTableId { get { return _textStyleTable; } }
        public ObjectId LinetypeTableId { get { return _linetypeTable; } }
        public ObjectId DimStyleTableId { get { return _dimStyleTable; } }
        public ObjectId RegAppTableId { get { return _regAppTable; } }
        public ObjectId UcsTableId { get { return _ucsTable; } }
        public ObjectId ViewTableId { get { return _viewTable; } }
        public ObjectId ViewportTableId { get { return _viewportTable; } }
        public ObjectId NamedObjectsDictionaryId { get { return _namedObjects; } }
        public ObjectId LayoutDictionaryId { get { return NodEntry("ACAD_LAYOUT"); } }
        ObjectId NodEntry(string key) { var d = (DBDictionary)_namedObjects.Target; return d.Contains(key) ? d.GetAt(key) : ObjectId.Null; }
        public ObjectId CurrentSpaceId { get { return _currentSpace; } }
        public ObjectId ModelSpaceId { get { return ((BlockTable)_blockTable.Target)[BlockTableRecord.ModelSpace]; } }
        public ObjectId Clayer { get { return _clayer; } set { _clayer = value; } }
        public ObjectId Textstyle { get { return _textstyle; } set { _textstyle = value; } }
        public ObjectId Celtype { get { return _celtype; } set { _celtype = value; } }
        public ObjectId Dimstyle { get { return _dimstyle; } set { _dimstyle = value; } }
        /// <summary>
        /// This does nothing and returns true. In AutoCAD, CloseInput reads every remaining object
        /// from the drawing file into memory and, when closeFile is true, closes the file.
        /// </summary>
        public bool CloseInput(bool closeFile) { return true; }

        /// <summary>
        /// createIfNotFound and xRefId are ignored, and an unknown handle gives ObjectId.Null. In
        /// AutoCAD an id is made for an unknown handle when createIfNotFound is true.
        /// </summary>
        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int xRefId)
        {
            DBObject o;
            return _byHandle.TryGetValue(objHandle.Value, out o) ? o._id : ObjectId.Null;
        }

        // ---------------- drawing files ----------------
        public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
        {
            ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, allowCPConversion, password);
        }
        /// <summary>
        /// Only this stub's own text format is read: the first line must equal FileMagic, and
        /// AutoCAD's binary DWG files are not understood. The mode, allowCPConversion and password
        /// arguments are ignored. The fallback from '\\' to '/' in the path exists only in this
        /// stub.
        /// </summary>
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
        {
            // a Windows path ("dir\\name.dwg") is read with '/' when no file has the name as given
            if (!File.Exists(fileName) && File.Exists(fileName.Replace('\\', '/'))) fileName = fileName.Replace('\\', '/');
            if (!File.Exists(fileName)) throw new Runtime.Exception(ErrorStatus.FileNotFound, "eFileNotFound: " + fileName);
            string text = File.ReadAllText(fileName, Encoding.UTF8);
            Load(text);
            _filename = Path.GetFullPath(fileName);
        }

        internal void Load(string text)
        {
            var lines = text.Split('\n');
            if (lines.Length == 0 || lines[0].TrimEnd('\r') != FileMagic) throw new Runtime.Exception(ErrorStatus.InvalidDwgVersion, "not a drawing file");
            foreach (var o in _byHandle.Values.ToList()) IdRegistry.Remove(o._id.OldId);
            _byHandle.Clear();
            string header = null;
            var bodies = new List<KeyValuePair<DBObject, string>>();
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Length == 0) continue;
                if (line.StartsWith("HEADER ")) { header = line.Substring(7); continue; }
                // OBJECT <handle> <type> (fields)
                int a = line.IndexOf(' ', 7), b = line.IndexOf(' ', a + 1);
                long handle = Convert.ToInt64(line.Substring(7, a - 7), 16);
                Type t = CadHost.Storage.FindType(line.Substring(a + 1, b - a - 1));
                var obj = (DBObject)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
                obj._db = this; obj._handle = handle; obj._id = IdRegistry.Register(obj);
                _byHandle[handle] = obj;
                bodies.Add(new KeyValuePair<DBObject, string>(obj, line.Substring(b + 1)));
            }
            Func<string, ObjectId> idIn = h => { DBObject o; return h != "0" && _byHandle.TryGetValue(Convert.ToInt64(h, 16), out o) ? o._id : ObjectId.Null; };
            foreach (var kv in bodies) CadHost.Storage.Decode(kv.Key, kv.Value, idIn);
            if (header != null) CadHost.Storage.Decode(this, header, idIn);
            foreach (var kv in bodies) kv.Key.OnLoaded();
        }

        internal string Save()
        {
            Func<ObjectId, string> idOut = id => { var o = id.Target; return o != null && o._db == this && !o.IsErased ? o._handle.ToString("X") : "0"; };
            var sb = new StringBuilder();
            sb.Append(FileMagic).Append('\n');
            sb.Append("HEADER ").Append(CadHost.Storage.Encode(this, idOut)).Append('\n');
            foreach (var o in _byHandle.Values.OrderBy(x => x._handle))
            {
                if (o.IsErased) continue;
                sb.Append("OBJECT ").Append(o._handle.ToString("X")).Append(' ').Append(o.GetType().FullName).Append(' ')
                  .Append(CadHost.Storage.Encode(o, idOut)).Append('\n');
            }
            return sb.ToString();
        }

        public void SaveAs(string fileName, DwgVersion version) { SaveAs(fileName, true, version, null); }
        /// <summary>
        /// This writes this stub's text format and ignores version, bBakAndRename and security. In
        /// AutoCAD, SaveAs writes a DWG file of the version asked for, and with bBakAndRename it
        /// keeps the replaced file as a .bak.
        /// </summary>
        public void SaveAs(string fileName, bool bBakAndRename, DwgVersion version, object security)
        {
            File.WriteAllText(fileName, Save(), new UTF8Encoding(false));
            _filename = Path.GetFullPath(fileName);
        }

        // ---------------- cloning between databases ----------------
        /// <summary>Copies the objects (and all they own) into dest under owner; ids inside are re-mapped.</summary>
        internal void CloneInto(IEnumerable<ObjectId> ids, Database dest, ObjectId owner, IdMapping map, DuplicateRecordCloning drc, bool primaryOnly)
        {
            var queue = new List<DBObject>();
            foreach (var id in ids) { var o = id.Target; if (o != null && !map.Contains(id)) { queue.Add(o); map.Add(new IdPair(id, ObjectId.Null, false, true, false)); } }
            // collect owned objects
            for (int i = 0; i < queue.Count; i++)
                foreach (var oid in queue[i].OwnedIds())
                {
                    var o = oid.Target;
                    if (o != null && !o.IsErased && !map.Contains(oid)) { queue.Add(o); map.Add(new IdPair(oid, ObjectId.Null, false, false, false)); }
                }
            var created = new List<KeyValuePair<DBObject, string>>();
            foreach (var src in queue)
            {
                var c = (DBObject)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(src.GetType());
                ObjectId nid = dest.AddObject(c, ObjectId.Null);
                var p = map[src._id];
                map.Add(new IdPair(src._id, nid, true, p.IsPrimary, true));
                created.Add(new KeyValuePair<DBObject, string>(c, CadHost.Storage.Encode(src, id => id.OldId.ToString())));
            }
            Func<string, ObjectId> idIn = s =>
            {
                var old = new ObjectId(new IntPtr(long.Parse(s)));
                if (old.IsNull) return old;
                if (map.Contains(old) && !map[old].Value.IsNull) return map[old].Value;
                var o = old.Target;
                if (o == null) return ObjectId.Null;
                if (o._db == dest) return old;
                // a reference to a symbol record of the source: use (or make) the one of that name in dest
                var rec = o as SymbolTableRecord;
                if (rec != null) return dest.TranslateRecord(rec, map);
                return ObjectId.Null;
            };
            foreach (var kv in created)
            {
                long h = kv.Key._handle; ObjectId id = kv.Key._id; Database db = kv.Key._db;
                CadHost.Storage.Decode(kv.Key, kv.Value, idIn);
                kv.Key._handle = h; kv.Key._id = id; kv.Key._db = db;
            }
            // primary objects go to the owner given
            foreach (var kv in created)
            {
                var c = kv.Key;
                var srcPair = map._pairs.Values.First(x => x.Value == c._id);
                if (!srcPair.IsPrimary) continue;
                if (owner.IsNull) continue;
                var ownerObj = owner.Target;
                ownerObj.Touch();
                c._ownerId = owner;
                if (ownerObj is BlockTableRecord && c is Entity) ((BlockTableRecord)ownerObj)._entities.Add(c._id);
                else if (ownerObj is SymbolTable && c is SymbolTableRecord)
                {
                    var tbl = (SymbolTable)ownerObj; var rec = (SymbolTableRecord)c;
                    if (tbl.Has(rec.Name))
                    {
                        if (drc == DuplicateRecordCloning.Ignore) { ObjectId existing = tbl[rec.Name]; map.Add(new IdPair(srcPair.Key, existing, false, true, true)); RemoveCreated(c); continue; }
                        tbl._names.Remove(rec.Name.ToUpperInvariant());
                    }
                    tbl._names[rec.Name.ToUpperInvariant()] = c._id;
                    tbl._order.Add(c._id);
                }
            }
            foreach (var kv in created) kv.Key.OnLoaded();
        }
        static void RemoveCreated(DBObject c) { if (c._db != null) c._db.RemoveObject(c); }

        internal ObjectId TranslateRecord(SymbolTableRecord rec, IdMapping map)
        {
            SymbolTable srcTable = rec.OwnerId.Target as SymbolTable;
            if (srcTable == null) return ObjectId.Null;
            SymbolTable table = null;
            foreach (var o in _byHandle.Values) if (o.GetType() == srcTable.GetType() && o.OwnerId.IsNull) { table = (SymbolTable)o; break; }
            if (table == null) return ObjectId.Null;
            if (table.Has(rec.Name)) return table[rec.Name];
            var one = new IdMapping();
            rec._db.CloneInto(new[] { rec._id }, this, table._id, one, DuplicateRecordCloning.Ignore, true);
            map.Add(new IdPair(rec._id, one[rec._id].Value, true, false, true));
            return one[rec._id].Value;
        }

        /// <summary>A new database holding the given entities (in its model space).</summary>
        public Database Wblock(ObjectIdCollection outObjIds, Point3d basePoint)
        {
            var db = new Database(true, true);
            db._insbase = basePoint;
            CloneInto(outObjIds, db, db.ModelSpaceId, new IdMapping(), DuplicateRecordCloning.Ignore, true);
            return db;
        }
        /// <summary>A new database whose model space holds the entities of the given block.</summary>
        public Database Wblock(ObjectId blockId)
        {
            var btr = (BlockTableRecord)blockId.Target;
            var db = Wblock(new ObjectIdCollection(btr._entities.Where(e => !e.IsErased)), btr.Origin);
            return db;
        }

        /// <summary>Brings the model space of source in as a block named blockName; returns the block's id.</summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            var bt = (BlockTable)_blockTable.Target;
            ObjectId btrId;
            if (bt.Has(blockName))
            {
                btrId = bt[blockName];
                var old = (BlockTableRecord)btrId.Target;
                foreach (var e in old._entities) { var o = e.Target; if (o != null) o.SetErased(true); }
                old._entities.Clear();
            }
            else btrId = bt.Add(new BlockTableRecord { Name = blockName });
            var btr = (BlockTableRecord)btrId.Target;
            btr.Origin = dataBase._insbase;
            var ms = (BlockTableRecord)dataBase.ModelSpaceId.Target;
            var map = new IdMapping();
            dataBase.CloneInto(ms._entities.Where(e => !e.IsErased), this, btrId, map, DuplicateRecordCloning.Ignore, true);
            // the source's other blocks (used by nested references) come along
            foreach (ObjectId sid in (BlockTable)dataBase._blockTable.Target)
            {
                var s = (BlockTableRecord)sid.Target;
                if (s.IsLayout || bt.Has(s.Name)) continue;
                if (ms._entities.Any(e => e.Target is BlockReference && ((BlockReference)e.Target).BlockTableRecord == sid)) { }
            }
            return btrId;
        }

        /// <summary>Removes from ids those objects that something in the database refers to: what stays may be erased.</summary>
        public void Purge(ObjectIdCollection ids)
        {
            var referenced = new HashSet<ObjectId>();
            foreach (var o in _byHandle.Values)
            {
                if (o.IsErased) continue;
                foreach (var r in o.ReferencedIds()) referenced.Add(r);
            }
            foreach (var id in ids.ToList())
            {
                var o = id.Target;
                bool keep = referenced.Contains(id);
                var rec = o as SymbolTableRecord;
                if (rec != null && rec.IsDependentDefault) keep = true;
                if (keep) ids.Remove(id);
            }
        }

        /// <summary>
        /// Disposing does nothing here, so every object of this database stays in IdRegistry and
        /// its ids keep resolving. In AutoCAD, disposing a database frees its objects.
        /// </summary>
        protected override void DeleteUnmanagedObject() { }
    }

    // ---------------------------------------------------------------------------------------
    // Symbol tables
    // ---------------------------------------------------------------------------------------

    public class SymbolTableEnumerator : IEnumerator<ObjectId>
    {
        readonly List<ObjectId> _ids; int _i = -1;
        internal SymbolTableEnumerator(IEnumerable<ObjectId> ids) { _ids = ids.ToList(); }
        public ObjectId Current { get { return _ids[_i]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++_i < _ids.Count; }
        public void Reset() { _i = -1; }
        public void Dispose() { }
    }

    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        internal Dictionary<string, ObjectId> _names = new Dictionary<string, ObjectId>();
        internal List<ObjectId> _order = new List<ObjectId>();

        public bool Has(string key) { ObjectId id; return _names.TryGetValue(key.ToUpperInvariant(), out id) && !id.IsErased; }
        public ObjectId this[string key]
        {
            get
            {
                ObjectId id;
                if (key == null || !_names.TryGetValue(key.ToUpperInvariant(), out id) || id.IsErased) throw new Runtime.Exception(ErrorStatus.KeyNotFound);
                return id;
            }
        }
        public ObjectId Add(SymbolTableRecord value)
        {
            if (string.IsNullOrEmpty(value.Name)) value.Name = NextAnonymousName(value);
            if (Has(value.Name)) throw new Runtime.Exception(ErrorStatus.DuplicateRecordName);
            if (_db == null) throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            ObjectId id = _db.AddObject(value, _id);
            _names[value.Name.ToUpperInvariant()] = id;
            _order.Add(id);
            return id;
        }
        internal virtual string NextAnonymousName(SymbolTableRecord value) { return "*U" + (_order.Count + 1); }
        internal void Rename(string oldName, string newName, ObjectId id)
        {
            if (oldName != null) _names.Remove(oldName.ToUpperInvariant());
            _names[newName.ToUpperInvariant()] = id;
        }
        public SymbolTableEnumerator GetEnumerator() { return new SymbolTableEnumerator(_order.Where(i => !i.IsErased)); }
        IEnumerator<ObjectId> IEnumerable<ObjectId>.GetEnumerator() { return GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        internal override IEnumerable<ObjectId> OwnedIds() { return base.OwnedIds().Concat(_order); }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        internal string _name = "";
        public string Name
        {
            get { return _name; }
            set
            {
                if (value == _name) return;
                var table = _ownerId.Target as SymbolTable;
                if (table != null && _db != null)
                {
                    if (table.Has(value) && table[value] != _id) throw new Runtime.Exception(ErrorStatus.DuplicateRecordName);
                    table.Rename(_name, value, _id);
                }
                _name = value;
            }
        }
        public bool IsDependent { get { return _name.Contains("|"); } }
        internal virtual bool IsDependentDefault { get { return false; } }
        public override void Erase(bool erasing)
        {
            if (erasing && IsDependentDefault) throw new Runtime.Exception(ErrorStatus.CannotBeErasedByCaller);
            base.Erase(erasing);
        }
    }

    public class LayerTable : SymbolTable { }
    public class TextStyleTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }
    public class DimStyleTable : SymbolTable { }
    public class RegAppTable : SymbolTable { }
    public class UcsTable : SymbolTable { }
    public class ViewTable : SymbolTable { }
    public class ViewportTable : SymbolTable { }

    public class LayerTableRecord : SymbolTableRecord
    {
        internal Colors.Color _color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7);
        internal bool _locked;
        internal ObjectId _linetype;
        public Colors.Color Color { get { return _color; } set { _color = value; } }
        public bool IsLocked { get { return _locked; } set { _locked = value; } }
        public ObjectId LinetypeObjectId { get { return _linetype; } set { _linetype = value; } }
        internal override bool IsDependentDefault { get { return _name == "0" || _name == "Defpoints"; } }
    }

    public class LinetypeTableRecord : SymbolTableRecord
    {
        internal override bool IsDependentDefault { get { return _name == "ByBlock" || _name == "ByLayer" || _name == "Continuous"; } }
    }

    public class TextStyleTableRecord : SymbolTableRecord
    {
        internal string _file = "";
        public string FileName { get { return _file; } set { _file = value; } }
        internal override bool IsDependentDefault { get { return _name == "Standard"; } }
    }

    public class DimStyleTableRecord : SymbolTableRecord
    {
        internal override bool IsDependentDefault { get { return _name == "Standard"; } }
    }
    public class RegAppTableRecord : SymbolTableRecord
    {
        internal override bool IsDependentDefault { get { return _name == "ACAD"; } }
    }
    public class AbstractViewTableRecord : SymbolTableRecord
    {
    }
    public class ViewportTableRecord : AbstractViewTableRecord { }

    // ---------------------------------------------------------------------------------------
    // Dictionaries and xrecords
    // ---------------------------------------------------------------------------------------

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; private set; }
        public ObjectId Value { get; private set; }
        public string m_key { get { return Key; } }
        public ObjectId m_value { get { return Value; } }
    }

    public class DbDictionaryEnumerator : IEnumerator<DBDictionaryEntry>, IDictionaryEnumerator
    {
        readonly List<DBDictionaryEntry> _e; int _i = -1;
        internal DbDictionaryEnumerator(List<DBDictionaryEntry> e) { _e = e; }
        public DBDictionaryEntry Current { get { return _e[_i]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++_i < _e.Count; }
        public void Reset() { _i = -1; }
        public void Dispose() { }
        public DictionaryEntry Entry { get { return new DictionaryEntry(Current.Key, Current.Value); } }
        public object Key { get { return Current.Key; } }
        public object Value { get { return Current.Value; } }
    }

    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        internal List<string> _keys = new List<string>();
        internal List<ObjectId> _values = new List<ObjectId>();

        int IndexOf(string key) { return _keys.FindIndex(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase) ); }
        List<DBDictionaryEntry> Live() { var r = new List<DBDictionaryEntry>(); for (int i = 0; i < _keys.Count; i++) if (!_values[i].IsErased) r.Add(new DBDictionaryEntry(_keys[i], _values[i])); return r; }
        public bool Contains(string searchKey) { int i = IndexOf(searchKey); return i >= 0 && !_values[i].IsErased; }
        public ObjectId GetAt(string entryName)
        {
            int i = IndexOf(entryName);
            if (i < 0 || _values[i].IsErased) throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            return _values[i];
        }
        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            if (_db == null) throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            ObjectId id = newValue._db == null ? _db.AddObject(newValue, _id) : newValue._id;
            newValue._ownerId = _id;
            int i = IndexOf(searchKey);
            if (i >= 0) { var old = _values[i].Target; if (old != null && old != newValue) old.SetErased(true); _values[i] = id; _keys[i] = searchKey; }
            else { _keys.Add(searchKey); _values.Add(id); }
            return id;
        }
        public ObjectId Remove(string key)
        {
            int i = IndexOf(key);
            if (i < 0) throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            ObjectId id = _values[i];
            _keys.RemoveAt(i); _values.RemoveAt(i);
            return id;
        }
        public bool SetName(string oldName, string newName)
        {
            int i = IndexOf(oldName);
            if (i < 0 || IndexOf(newName) >= 0) return false;
            _keys[i] = newName;
            return true;
        }
        public DbDictionaryEnumerator GetEnumerator() { return new DbDictionaryEnumerator(Live()); }
        IEnumerator<DBDictionaryEntry> IEnumerable<DBDictionaryEntry>.GetEnumerator() { return GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        internal override IEnumerable<ObjectId> OwnedIds() { return base.OwnedIds().Concat(_values); }
        public override void Erase(bool erasing)
        {
            base.Erase(erasing);
            if (erasing) foreach (var v in _values) { var o = v.Target; if (o != null && o.OwnerId == _id) o.SetErased(true); }
        }
    }

    public class Xrecord : DBObject
    {
        internal List<TypedValue> _data = new List<TypedValue>();
        public ResultBuffer Data
        {
            get { return _data.Count == 0 ? null : new ResultBuffer(_data.ToArray()); }
            set { _data = value == null ? new List<TypedValue>() : value.AsArray().ToList(); }
        }
    }
}
