/*
 * A Dictionary whose Keys and Values are hidden by properties that return fresh array snapshots,
 * and whose lookups scan those snapshots linearly through CplArray.IndexOf instead of hashing. A
 * position from IndexOfKey indexes into Values because a Dictionary lists keys and values in
 * matching order. ContainsKey, ContainsValue and TryGetValue all rest on these scans.
 */
using System.Collections.Generic;

namespace NetBase.Basics
{
    public class CplMap_Unsorted<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public CplMap_Unsorted() : base()
        {
        }

        public int IndexOfKey(TKey key)
        {
            return CplArray.IndexOf(Keys, key);
        }

        public int IndexOfValue(TValue val)
        {
            return CplArray.IndexOf(Values, val);
        }

        public TKey[] Keys
        {
            get
            {
                var arr = new TKey[base.Keys.Count];
                base.Keys.CopyTo(arr, 0);
                return arr;
            }
        }

        public TValue[] Values
        {
            get
            {
                var arr = new TValue[base.Values.Count];
                base.Values.CopyTo(arr, 0);
                return arr;
            }
        }

        public bool ContainsKey(TKey key)
        {
            return !(IndexOfKey(key) == -1);
        }

        public bool ContainsValue(TValue val)
        {
            return !(IndexOfValue(val) == -1);
        }

        public bool TryGetValue(TKey key, ref TValue value)
        {
            int pos = IndexOfKey(key);
            // On a miss, value keeps whatever the caller passed in, because it is ref rather than
            // out.
            if (pos == -1)
            {
                return false;
            }
            value = (TValue)Values.GetValue(pos);
            return true;
        }
    }
}
