// Stand-in for the kernel's DataKey: a path of key segments into a DataItem tree. A key with a
// single empty segment ("") is a real key of its own; concat joins two keys into a longer path.
using System.Collections;
using System.Linq;

namespace Cpl_Net
{
    public class DataKey
    {
        private object[] _segments = new object[0];

        public DataKey() { }
        public DataKey(object key) { set(key); }
        public DataKey(params object[] keys) { set(keys); }
        public DataKey(string key, int index) { set(new object[] { key, index }); }
        public DataKey(string key, string sub) { set(new object[] { key, sub }); }

        internal object[] Segments => _segments;

        public void set(object key)
        {
            _segments = key is DataKey dk ? (object[])dk._segments.Clone()
                : key is IEnumerable e && !(key is string) ? e.Cast<object>().ToArray()
                : new[] { key ?? "" };
        }

        public static DataKey concat(DataKey a, DataKey b)
            => new DataKey { _segments = (a?._segments ?? new object[0]).Concat(b?._segments ?? new object[0]).ToArray() };

        public static DataKey concat(DataKey a, string b)
            => new DataKey { _segments = (a?._segments ?? new object[0]).Concat(new object[] { b }).ToArray() };

        public override string ToString() => string.Join("/", _segments.Select(DataItem.KeyText));

        public override bool Equals(object obj) => obj is DataKey k && k._segments.Length == _segments.Length && k._segments.Zip(_segments, DataItem.KeyEquals).All(x => x);

        public override int GetHashCode() => ToString().ToUpperInvariant().GetHashCode();
    }
}
