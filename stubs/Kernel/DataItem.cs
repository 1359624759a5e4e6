// Stand-in for the kernel's DataItem: a tree of keyed entries, each either a directory of further
// entries (kept in insertion order) or a value. Paths are a single key, a key list (object[],
// string[], any IEnumerable other than a string) or a DataKey; null names the item itself.
// Storing null under a key removes it (callers rely on that: there is no separate delete call).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Cpl_Net
{
    public class DataItem
    {
        private List<KeyValuePair<object, DataItem>> _items;
        private object _value;

        public DataItem() { }

        public DataItem(DataItem other)
        {
            if (other != null) CopyFrom(other);
        }

        public DataItem(object value)
        {
            if (value is DataItem d) CopyFrom(d); else _value = Own(value);
        }

        internal object Value => _value;
        internal IEnumerable<KeyValuePair<object, DataItem>> Items => (IEnumerable<KeyValuePair<object, DataItem>>)_items ?? new KeyValuePair<object, DataItem>[0];

        private void CopyFrom(DataItem other)
        {
            _value = Own(other._value);
            _items = other._items?.Select(kv => new KeyValuePair<object, DataItem>(kv.Key, new DataItem(kv.Value))).ToList();
        }

        /// <summary>The value as an entry keeps it and as a read gives it: arrays, points and vectors as
        /// copies, so that a caller changing its value changes no entry.</summary>
        private static object Own(object v)
        {
            switch (v)
            {
                case Array a: return a.Clone();
                case Point3d p: return new Point3d(p);
                case Vector3d d: return new Vector3d(d);
                default: return v;
            }
        }

        public bool isDir() => _items != null && _items.Count > 0;

        public bool isEmpty() => !isDir() && _value == null;

        // ---- paths ----
        internal static object[] PathOf(object key)
        {
            switch (key)
            {
                case null: return new object[0];
                case DataKey dk: return dk.Segments;
                case string s: return new object[] { s };
                case IEnumerable e: return e.Cast<object>().SelectMany(o => o is DataKey || o is IEnumerable && !(o is string) ? PathOf(o) : new[] { o }).ToArray();
                default: return new[] { key };
            }
        }

        internal static bool KeyEquals(object a, object b)
            => string.Equals(KeyText(a), KeyText(b), StringComparison.OrdinalIgnoreCase);

        internal static string KeyText(object k)
            => k == null ? "" : Convert.ToString(k, CultureInfo.InvariantCulture);

        private DataItem Child(object key)
        {
            if (_items == null) return null;
            foreach (var kv in _items) if (KeyEquals(kv.Key, key)) return kv.Value;
            return null;
        }

        private DataItem Find(object path)
        {
            var node = this;
            foreach (var k in PathOf(path))
            {
                node = node.Child(k);
                if (node == null) return null;
            }
            return node;
        }

        private DataItem Make(object[] path)
        {
            var node = this;
            foreach (var k in path)
            {
                var c = node.Child(k);
                if (c == null)
                {
                    c = new DataItem();
                    (node._items ?? (node._items = new List<KeyValuePair<object, DataItem>>())).Add(new KeyValuePair<object, DataItem>(k, c));
                }
                node = c;
            }
            return node;
        }

        private void Remove(object[] path)
        {
            if (path.Length == 0) { _items = null; _value = null; return; }
            var parent = Find(path.Take(path.Length - 1).ToArray());
            if (parent?._items == null) return;
            parent._items.RemoveAll(kv => KeyEquals(kv.Key, path[path.Length - 1]));
        }

        // ---- reading ----
        /// <summary>The item at the path, or null when the path is absent.</summary>
        public DataItem get(object key = null) => Find(key);

        public DataItem get(DataKey key) => Find(key);

        public bool get<T>(object key, ref T value)
        {
            var node = Find(key);
            if (node == null)
            {
                // An index into an item holding a list reads that element.
                if (key is int i && _value is Array a && i >= 0 && i < a.Length && DataConvert.TryConvert(a.GetValue(i), typeof(T), out var o)) { value = (T)Own(o); return true; }
                return false;
            }
            return node.ValueAs(ref value);
        }

        // Paths given key by key.
        public DataItem get(object k1, object k2) => Find(new[] { k1, k2 });
        public bool get<T>(object k1, object k2, ref T value) => get(new[] { k1, k2 }, ref value);
        public bool get<T>(object k1, object k2, object k3, ref T value) => get(new[] { k1, k2, k3 }, ref value);
        public bool get<T>(object k1, object k2, object k3, object k4, ref T value) => get(new[] { k1, k2, k3, k4 }, ref value);
        public void set(object k1, object k2, object value) => set(new[] { k1, k2 }, value);
        public void set(object k1, object k2, object k3, object value) => set(new[] { k1, k2, k3 }, value);
        public void set(object k1, object k2, object k3, object k4, object value) => set(new[] { k1, k2, k3, k4 }, value);

        public bool HasItem(DataKey key) => Find(key) != null;

        internal bool ValueAs<T>(ref T value)
        {
            if (typeof(T) == typeof(DataItem)) { value = (T)(object)new DataItem(this); return true; }
            if (_value == null)
            {
                if (!isDir()) return false;
                // A directory read as an array gives its entries' values in order.
                if (typeof(T).IsArray)
                {
                    var et = typeof(T).GetElementType();
                    var arr = Array.CreateInstance(et, _items.Count);
                    for (int i = 0; i < _items.Count; i++)
                    {
                        if (!DataConvert.TryConvert(_items[i].Value._value, et, out var o)) return false;
                        arr.SetValue(o, i);
                    }
                    value = (T)(object)arr;
                    return true;
                }
                return false;
            }
            if (!DataConvert.TryConvert(_value, typeof(T), out var r)) return false;
            value = (T)(ReferenceEquals(r, _value) ? Own(r) : r);
            return true;
        }

        public bool getKeyList(ref object[] keys, object path = null)
        {
            var node = Find(path);
            if (node == null || !node.isDir()) { keys = new object[0]; return false; }
            keys = node._items.Select(kv => kv.Key).ToArray();
            return true;
        }

        // ---- writing ----
        public void set(object key, object value)
        {
            var path = PathOf(key);
            if (value == null) { Remove(path); return; }
            var node = Make(path);
            if (value is DataItem d)
            {
                if (ReferenceEquals(d, node)) return;
                var copy = new DataItem(d);
                node._value = copy._value; node._items = copy._items;
            }
            else
            {
                node._items = null;
                node._value = Own(value);
            }
        }

        public void SetKey(DataKey key, object value) => set(key, value);

        public void SetValue(DataKey key, object value) => set(key, value);

        public DataItem mergeFrom(DataItem source, MergeMode mode = MergeMode.Overwrite)
        {
            if (source == null || ReferenceEquals(source, this)) return this;
            if (!source.isDir())
            {
                if (source._value != null && (mode != MergeMode.Skip || isEmpty())) set(null, source._value);
                return this;
            }
            foreach (var kv in source._items)
            {
                var mine = Child(kv.Key);
                if (mine == null) set(new[] { kv.Key }, kv.Value);
                else if (kv.Value.isDir() && mine.isDir()) mine.mergeFrom(kv.Value, mode);
                else if (mode != MergeMode.Skip) set(new[] { kv.Key }, kv.Value);
            }
            return this;
        }

        /// <summary>Sorts the entries by key (numbers by value, the rest by text) and gives this item.</summary>
        public DataItem sort(bool descending = false)
        {
            if (_items != null)
            {
                var sorted = _items.OrderBy(kv => kv.Key, KeyComparer.Instance).ToList();
                if (descending) sorted.Reverse();
                _items = sorted;
            }
            return this;
        }

        public override string ToString() => isDir() ? "(" + string.Join(" ", _items.Select(kv => "(" + KeyText(kv.Key) + " " + kv.Value + ")")) + ")" : KeyText(_value);

        internal sealed class KeyComparer : IComparer<object>
        {
            public static readonly KeyComparer Instance = new KeyComparer();
            public int Compare(object a, object b)
            {
                bool na = double.TryParse(KeyText(a), NumberStyles.Float, CultureInfo.InvariantCulture, out var da);
                bool nb = double.TryParse(KeyText(b), NumberStyles.Float, CultureInfo.InvariantCulture, out var db);
                if (na && nb) return da.CompareTo(db);
                if (na != nb) return na ? -1 : 1;
                return string.Compare(KeyText(a), KeyText(b), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
