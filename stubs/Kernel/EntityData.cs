// Part of the kernel stand-in: where DtaFilePointer keeps the data of host entities and of names
// in the drawing. Each entity's tree lives with the entity (keyed by its Ename, i.e. the host's
// object id); named data (dictionary paths, object names) lives in one tree per process.
using System.Collections.Generic;

namespace Cpl_Net
{
    internal static class EntityData
    {
        private static readonly Dictionary<long, DataItem> _entities = new Dictionary<long, DataItem>();
        private static readonly DataItem _named = new DataItem();

        public static DataItem Load(Ename e)
        {
            lock (_entities)
                return _entities.TryGetValue(e.e0, out var d) ? new DataItem(d) : new DataItem();
        }

        public static void Save(Ename e, DataItem data)
        {
            lock (_entities) _entities[e.e0] = new DataItem(data);
        }

        public static DataItem Named(object[] path)
        {
            lock (_named) { var d = _named.get(path); return d == null ? null : new DataItem(d); }
        }

        public static void SetNamed(object[] path, DataItem data)
        {
            lock (_named) _named.set(path, data == null || data.isEmpty() ? new DataItem() : data);
        }
    }
}
