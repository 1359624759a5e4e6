/*
 * A dictionary wrapper exposed only as an enumeration of key-value pairs plus a few lookups, so
 * WPF can bind to it. Every call goes to one private Dictionary, and enumeration follows that
 * dictionary's order.
 */
using System.Collections;
using System.Collections.Generic;

namespace NetBase.VMs.Helpers
{
    /// <summary>
    /// Interfaces IEnumerable and IEnumerable<KeyValuePair<K, V>> enable to use WPF bindings in MVVM applications
    /// Inspired from: https://stackoverflow.com/questions/3589703/why-doesnt-wpf-support-dictionary-binding
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class KeyValueMap<K, V> : IEnumerable<KeyValuePair<K, V>>, IEnumerable
    {
        private readonly IDictionary<K, V> map = new Dictionary<K, V>();

        /// <summary>
        /// The indexer throws KeyNotFoundException for a missing key, while Get returns default,
        /// such as null or 0.
        /// </summary>
        public V this[K key] => map[key];

        public ICollection<K> Keys => map.Keys;

        public ICollection<V> Values => map.Values;

        public bool TryGetValue(K key, out V result)
        {
            return map.TryGetValue(key, out result);
        }

        public V Get(K key)
        {
            if (map.TryGetValue(key, out V result))
            {
                return result;
            }
            return default;
        }

        public void Put(K key, V value)
        {
            // Put adds a new key or overwrites an existing one.
            map[key] = value;
        }

        public void Remove(K key)
        {
            // A missing key is ignored, and the removal result is discarded.
            _ = map.Remove(key);
        }

        #region IEnumerable<KeyValueMap<K, V>> Interface

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            return map.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return map.GetEnumerator();
        }

        #endregion IEnumerable<KeyValueMap<K, V>> Interface
    }
}
