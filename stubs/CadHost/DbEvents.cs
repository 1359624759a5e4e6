// Stand-in for the CAD host's database events (Autodesk.AutoCAD.DatabaseServices.Database
// ObjectAppended / ObjectModified / ObjectErased): raised as objects are added to the drawing,
// erased or unerased, and, when the outermost transaction commits, for each object it opened whose
// stored state differs from the state it had when opened.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(DBObject obj) { DBObject = obj; }
        public DBObject DBObject { get; private set; }
    }

    public partial class Database
    {
        public event ObjectEventHandler ObjectAppended;
        public event ObjectEventHandler ObjectModified;
        public event ObjectErasedEventHandler ObjectErased;

        internal void RaiseObjectAppended(DBObject obj) { ObjectAppended?.Invoke(this, new ObjectEventArgs(obj)); }

        internal void RaiseObjectErased(DBObject obj, bool erased) { ObjectErased?.Invoke(this, new ObjectErasedEventArgs(obj, erased)); }

        internal void RaiseObjectsModified(Dictionary<long, string> snapshots, List<DBObject> created)
        {
            if (ObjectModified == null) return;
            foreach (var kv in snapshots)
            {
                DBObject o = IdRegistry.Get(kv.Key);
                if (o == null || o.IsErased || created.Contains(o)) continue;
                if (CadHost.Storage.Encode(o, id => id.OldId.ToString()) != kv.Value)
                    ObjectModified(this, new ObjectEventArgs(o));
            }
        }
    }
}
