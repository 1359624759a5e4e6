// Stand-in for the CAD host's drawing database (Autodesk.AutoCAD.DatabaseServices): object ids kept in
// a process-wide registry, objects, transactions (nested; disposing without Commit rolls back through
// state snapshots), dictionaries and xrecords.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    /// <summary>Registry of every object of every database in the process, by id.</summary>
    internal static class IdRegistry
    {
        static long _next = 0x10000;
        static readonly Dictionary<long, DBObject> _objects = new Dictionary<long, DBObject>();
        internal static ObjectId Register(DBObject obj)
        {
            lock (_objects) { long id = ++_next; _objects[id] = obj; return new ObjectId(new IntPtr(id)); }
        }
        internal static DBObject Get(long id)
        {
            lock (_objects) { DBObject o; return _objects.TryGetValue(id, out o) ? o : null; }
        }
        internal static void Remove(long id) { lock (_objects) _objects.Remove(id); }
    }

    public struct ObjectId : IComparable<ObjectId>
    {
        readonly long _id;
        public ObjectId(IntPtr id) { _id = id.ToInt64(); }
        public static ObjectId Null { get { return new ObjectId(); } }
        public IntPtr OldIdPtr { get { return new IntPtr(_id); } }
        public long OldId { get { return _id; } }
        internal DBObject Target { get { return _id == 0 ? null : IdRegistry.Get(_id); } }
        public bool IsNull { get { return _id == 0; } }
        public bool IsValid { get { return Target != null; } }
        public bool IsErased { get { var t = Target; return t == null || t.IsErased; } }
        public bool IsEffectivelyErased { get { return IsErased; } }
        public Database Database { get { var t = Target; return t == null ? null : t.Database; } }
        public Handle Handle { get { var t = Target; return t == null ? new Handle(0) : t.Handle; } }
        public RXClass ObjectClass { get { var t = Target; return t == null ? null : t.GetRXClass(); } }
        public DBObject GetObject(OpenMode mode) { return GetObject(mode, false, false); }
        /// <summary>
        /// The mode and forceOpenOnLockedLayer arguments are ignored here, so an entity on a locked
        /// layer opens ForWrite without error. In AutoCAD that throws eOnLockedLayer unless
        /// forceOpenOnLockedLayer is true.
        /// </summary>
        public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            var db = Database;
            if (db == null) throw new Runtime.Exception(ErrorStatus.NullObjectId);
            return db.TransactionManager.GetObject(this, mode, openErased);
        }
        public DBObject Open(OpenMode mode) { return Open(mode, false, false); }
        public DBObject Open(OpenMode mode, bool openErased) { return Open(mode, openErased, false); }
        /// <summary>
        /// This hands back the live object and keeps no open count, so nothing needs to close it.
        /// In AutoCAD an object opened with Open stays open until it is closed or disposed.
        /// </summary>
        public DBObject Open(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            var t = Target;
            if (t == null) throw new Runtime.Exception(ErrorStatus.NullObjectId);
            if (t.IsErased && !openErased) throw new Runtime.Exception(ErrorStatus.WasErased);
            return t;
        }
        public int CompareTo(ObjectId other) { return _id.CompareTo(other._id); }
        public static bool operator ==(ObjectId a, ObjectId b) { return a._id == b._id; }
        public static bool operator !=(ObjectId a, ObjectId b) { return a._id != b._id; }
        public override bool Equals(object o) { return o is ObjectId && ((ObjectId)o)._id == _id; }
        public override int GetHashCode() { return _id.GetHashCode(); }
        public override string ToString() { return "(" + _id + ")"; }
    }

    public struct Handle
    {
        readonly long _v;
        public Handle(long value) { _v = value; }
        public long Value { get { return _v; } }
        public override string ToString() { return _v.ToString("X"); }
        public override bool Equals(object o) { return o is Handle && ((Handle)o)._v == _v; }
        public override int GetHashCode() { return _v.GetHashCode(); }
    }

    public class ObjectIdCollection : IEnumerable<ObjectId>, IList
    {
        readonly List<ObjectId> _ids = new List<ObjectId>();
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) { _ids.AddRange(ids); }
        public ObjectIdCollection(IEnumerable<ObjectId> ids) { _ids.AddRange(ids); }
        public int Count { get { return _ids.Count; } }
        public ObjectId this[int index] { get { return _ids[index]; } set { _ids[index] = value; } }
        public int Add(ObjectId id) { _ids.Add(id); return _ids.Count - 1; }
        public void Remove(ObjectId id) { _ids.Remove(id); }
        public void RemoveAt(int index) { _ids.RemoveAt(index); }
        public bool Contains(ObjectId id) { return _ids.Contains(id); }
        public int IndexOf(ObjectId id) { return _ids.IndexOf(id); }
        public void Insert(int index, ObjectId id) { _ids.Insert(index, id); }
        public void Clear() { _ids.Clear(); }
        public IEnumerator<ObjectId> GetEnumerator() { return _ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _ids.GetEnumerator(); }
        object IList.this[int index] { get { return _ids[index]; } set { _ids[index] = (ObjectId)value; } }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        int IList.Add(object v) { return Add((ObjectId)v); }
        bool IList.Contains(object v) { return v is ObjectId && Contains((ObjectId)v); }
        int IList.IndexOf(object v) { return v is ObjectId ? IndexOf((ObjectId)v) : -1; }
        void IList.Insert(int i, object v) { Insert(i, (ObjectId)v); }
        void IList.Remove(object v) { if (v is ObjectId) Remove((ObjectId)v); }
        void ICollection.CopyTo(Array a, int i) { ((ICollection)_ids).CopyTo(a, i); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
    }

    public enum DxfCode { Text = 1 }

    public struct TypedValue
    {
        short _code; object _value;
        public TypedValue(int typeCode) { _code = (short)typeCode; _value = null; }
        public TypedValue(int typeCode, object value) { _code = (short)typeCode; _value = value; }
        public short TypeCode { get { return _code; } }
        public object Value { get { return _value; } }
        public override string ToString() { return "(" + _code + "," + _value + ")"; }
        public static bool operator ==(TypedValue a, TypedValue b) { return a._code == b._code && Equals(a._value, b._value); }
        public static bool operator !=(TypedValue a, TypedValue b) { return !(a == b); }
        public override bool Equals(object o) { return o is TypedValue && this == (TypedValue)o; }
        public override int GetHashCode() { return _code; }
    }

    public class ResultBuffer : DisposableWrapper, IEnumerable
    {
        readonly List<TypedValue> _values = new List<TypedValue>();
        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { if (values != null) _values.AddRange(values); }
        public void Add(TypedValue value) { _values.Add(value); }
        public TypedValue[] AsArray() { return _values.ToArray(); }
        public ResultBufferEnumerator GetEnumerator() { return new ResultBufferEnumerator(_values); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public override string ToString() { return "(" + string.Join(" ", _values.Select(v => v.ToString())) + ")"; }
    }

    public class ResultBufferEnumerator : IEnumerator
    {
        readonly List<TypedValue> _v; int _i = -1;
        internal ResultBufferEnumerator(List<TypedValue> v) { _v = v; }
        public TypedValue Current { get { return _v[_i]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++_i < _v.Count; }
        public void Reset() { _i = -1; }
    }

    /// <summary>Base of every database-resident object.</summary>
    public class DBObject : Drawable
    {
        [NonSerialized] internal Database _db;
        [NonSerialized] internal ObjectId _id;
        internal long _handle;
        internal ObjectId _ownerId;
        internal bool _erased;
        internal ObjectId _extDict;

        public ObjectId ObjectId { get { return _id; } }
        public override ObjectId Id { get { return _id; } }
        public ObjectId OwnerId { get { return _ownerId; } }
        public Database Database { get { return _db; } }
        public Handle Handle { get { return new Handle(_handle); } }
        public bool IsErased { get { return _erased; } }
        public ObjectId ExtensionDictionary { get { return _extDict; } }

        /// <summary>
        /// Open modes are not tracked in this stub. UpgradeOpen, DowngradeOpen and Close do
        /// nothing, so an object opened ForRead can be changed freely. In AutoCAD, changing an
        /// object that is not open for write throws eNotOpenForWrite.
        /// </summary>
        public void UpgradeOpen() { }
        public void DowngradeOpen() { }
        public void Close() { }

        public void Erase() { Erase(true); }
        public virtual void Erase(bool erasing)
        {
            Touch();
            _erased = erasing;
            if (_db == null) return;
            if (!_extDict.IsNull && _extDict.Target != null) _extDict.Target.SetErased(erasing);
            _db.RaiseObjectErased(this, erasing);
        }
        /// <summary>Keeps this object's state in the running transaction before a change not made through GetObject.</summary>
        internal void Touch()
        {
            if (_db == null) return;
            var t = _db.TransactionManager.TopTransaction;
            if (t != null) t.Snapshot(this);
        }
        internal void SetErased(bool erasing) { Touch(); _erased = erasing; }

        public void CreateExtensionDictionary()
        {
            if (!_extDict.IsNull && !_extDict.IsErased) return;
            if (_db == null) throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            var d = new DBDictionary();
            _extDict = _db.AddObject(d, _id);
        }

        /// <summary>A copy not in any database.</summary>
        public virtual object Clone()
        {
            var c = (DBObject)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(GetType());
            CadHost.Storage.Decode(c, CadHost.Storage.Encode(this, id => id.OldId.ToString()), s => new ObjectId(new IntPtr(long.Parse(s))));
            c._db = null; c._id = ObjectId.Null; c._handle = 0; c._extDict = ObjectId.Null;
            c._erased = false;
            return c;
        }

        protected internal virtual void OnAddedToDatabase() { }
        internal virtual void OnLoaded() { }
        /// <summary>Ids this object refers to, other than its owner and what it owns.</summary>
        internal IEnumerable<ObjectId> ReferencedIds()
        {
            var ids = new List<ObjectId>();
            CadHost.Storage.Encode(this, id => { ids.Add(id); return "0"; });
            var owned = new HashSet<ObjectId>(OwnedIds());
            return ids.Where(i => !i.IsNull && i != _ownerId && !owned.Contains(i));
        }
        internal virtual IEnumerable<ObjectId> OwnedIds() { if (!_extDict.IsNull) yield return _extDict; }
    }

    public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);
    public class ObjectErasedEventArgs : EventArgs
    {
        public ObjectErasedEventArgs(DBObject obj, bool erased) { DBObject = obj; Erased = erased; }
        public DBObject DBObject { get; private set; }
        public bool Erased { get; private set; }
    }

    public abstract class Drawable : RXObject
    {
        public virtual ObjectId Id { get { return ObjectId.Null; } }
    }

    public struct IdPair
    {
        public IdPair(ObjectId key, ObjectId value, bool isCloned, bool isPrimary, bool isOwnerXlated)
        { Key = key; Value = value; IsCloned = isCloned; IsPrimary = isPrimary; IsOwnerXlated = isOwnerXlated; }
        public ObjectId Key { get; private set; }
        public ObjectId Value { get; private set; }
        public bool IsCloned { get; private set; }
        public bool IsPrimary { get; private set; }
        public bool IsOwnerXlated { get; private set; }
    }

    public class IdMapping : DisposableWrapper, IEnumerable
    {
        internal readonly Dictionary<ObjectId, IdPair> _pairs = new Dictionary<ObjectId, IdPair>();
        public void Add(IdPair pair) { _pairs[pair.Key] = pair; }
        public IdPair this[ObjectId key] { get { return _pairs[key]; } }
        public bool Contains(ObjectId key) { return _pairs.ContainsKey(key); }
        public IEnumerator GetEnumerator() { return _pairs.Values.GetEnumerator(); }
    }

    public enum DuplicateRecordCloning { Ignore = 1 }

    // ---------------------------------------------------------------------------------------
    // Transactions
    // ---------------------------------------------------------------------------------------

    public class Transaction : DisposableWrapper
    {
        internal readonly TransactionManager _tm;
        internal readonly Dictionary<long, string> _snapshots = new Dictionary<long, string>();
        internal readonly List<DBObject> _created = new List<DBObject>();
        internal bool _done;

        internal Transaction(TransactionManager tm) { _tm = tm; }

        public DBObject GetObject(ObjectId id, OpenMode mode) { return GetObject(id, mode, false, false); }
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) { return GetObject(id, mode, openErased, false); }
        public virtual DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            DBObject o = id.Target;
            if (o == null) throw new Runtime.Exception(ErrorStatus.NullObjectId);
            if (o.IsErased && !openErased) throw new Runtime.Exception(ErrorStatus.WasErased);
            Snapshot(o);
            return o;
        }

        internal void Snapshot(DBObject o)
        {
            long k = o.ObjectId.OldId;
            if (_snapshots.ContainsKey(k) || _created.Contains(o)) return;
            _snapshots[k] = CadHost.Storage.Encode(o, id => id.OldId.ToString());
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add) { if (!_created.Contains(obj)) _created.Add(obj); _snapshots.Remove(obj.ObjectId.OldId); }
            else _created.Remove(obj);
        }

        public void Commit()
        {
            if (_done) throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            if (_tm.TopTransaction != this) throw new Runtime.Exception(ErrorStatus.NotTopTransaction);
            _done = true;
            _tm.Pop(this);
            Transaction outer = _tm.TopTransaction;
            if (outer != null)
            {
                foreach (var kv in _snapshots)
                {
                    var o = IdRegistry.Get(kv.Key);
                    if (!outer._snapshots.ContainsKey(kv.Key) && (o == null || !outer._created.Contains(o))) outer._snapshots[kv.Key] = kv.Value;
                }
                foreach (var c in _created) if (!outer._created.Contains(c)) outer._created.Add(c);
            }
            if (outer == null) _tm._db.RaiseObjectsModified(_snapshots, _created);
        }

        public void Abort()
        {
            if (_done) return;
            _done = true;
            // inner transactions go first
            while (_tm.TopTransaction != null && _tm.TopTransaction != this) _tm.TopTransaction.Abort();
            _tm.Pop(this);
            foreach (var kv in _snapshots)
            {
                var o = IdRegistry.Get(kv.Key);
                if (o != null) CadHost.Storage.Decode(o, kv.Value, s => new ObjectId(new IntPtr(long.Parse(s))));
            }
            foreach (var c in _created) if (c.Database != null) c.Database.RemoveObject(c);
        }

        protected override void DeleteUnmanagedObject() { if (!_done) Abort(); }
    }

    public class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction(TransactionManager tm) : base(tm) { }
    }

    public class TransactionManager : RXObject
    {
        internal readonly Database _db;
        readonly List<Transaction> _stack = new List<Transaction>();
        internal TransactionManager(Database db) { _db = db; }

        public Transaction StartTransaction() { var t = new Transaction(this); _stack.Add(t); return t; }
        /// <summary>
        /// An OpenCloseTransaction is pushed onto the same stack as a normal transaction in this
        /// stub. It becomes TopTransaction, takes snapshots and follows the nesting rules of Commit
        /// and Abort. In AutoCAD an OpenCloseTransaction is not on the transaction manager's stack
        /// and is never returned by TopTransaction.
        /// </summary>
        public OpenCloseTransaction StartOpenCloseTransaction() { var t = new OpenCloseTransaction(this); _stack.Add(t); return t; }
        public Transaction TopTransaction { get { return _stack.Count == 0 ? null : _stack[_stack.Count - 1]; } }
        internal void Pop(Transaction t) { _stack.Remove(t); }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) { return GetObject(id, mode, openErased, false); }
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            var t = TopTransaction;
            if (t == null) return id.Open(mode, openErased);
            return t.GetObject(id, mode, openErased);
        }
        /// <summary>
        /// These three methods do nothing in this stub, while in AutoCAD they update the display of
        /// changed entities.
        /// </summary>
        public void QueueForGraphicsFlush() { }
        public void FlushGraphics() { }
        public void EnableGraphicsFlush(bool doEnable) { }
    }
}
