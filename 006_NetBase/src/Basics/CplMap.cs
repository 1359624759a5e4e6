/*
 * A sorted map on SortedList whose IndexOfKey answers null for a null key and otherwise the base
 * index, which is -1 when the key is missing.
 */
using System.Collections.Generic;

namespace NetBase.Basics
{
    public class CplMap<TKey, TValue> : SortedList<TKey, TValue>
    {
        public CplMap() : base()
        {
        }

        public int? IndexOfKey(TKey key)
        {
            if (key == null)
            {
                return null;
            }
            return base.IndexOfKey(key);
        }
    }
}
