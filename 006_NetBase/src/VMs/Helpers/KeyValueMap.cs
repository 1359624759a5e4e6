/*
 * Maps every key to one of two fixed values. Keys stored in the internal hash set read as the
 * "existing" value, and all other keys read as the "missing" value. Adding a duplicate key or
 * removing an absent key changes nothing.
 */
using System.Collections.Generic;

namespace NetBase.VMs.Helpers
{
   public sealed class KeyValueMap<Key, Value>
   {
      private readonly ISet<Key> _Data = new HashSet<Key>();

      public KeyValueMap(Value valueForExisting, Value valueForMissing)
      {
         ValueForExisting = valueForExisting;
         ValueForMissing = valueForMissing;
      }

      private Value ValueForExisting { get; }
      private Value ValueForMissing { get; }

      /// <summary>
      /// For example, with new KeyValueMap&lt;string, bool&gt;(true, false) after Add("a"),
      /// this["a"] gives true and this["b"] gives false; unknown keys never throw.
      /// </summary>
      public Value this[Key key] => _Data.Contains(key) ? ValueForExisting : ValueForMissing;

      public void Add(IEnumerable<Key> keys)
      {
         foreach (var key in keys)
            Add(key);
      }

      public void Add(Key key)
      {
         _Data.Add(key);
      }

      public void Remove(ICollection<Key> keys)
      {
         foreach (var key in keys)
            Remove(key);
      }

      public void Clear()
      {
         _Data.Clear();
      }

      public void Remove(Key key)
      {
         _Data.Remove(key);
      }

      public bool Contains(Key key)
      {
         return _Data.Contains(key);
      }


      public int Count => _Data.Count;

      /// <summary>
      /// Returns a new set, so changing it does not alter the map.
      /// </summary>
      public ISet<Key> GetKeys()
      {
         return new HashSet<Key>(_Data);
      }
   }
}
