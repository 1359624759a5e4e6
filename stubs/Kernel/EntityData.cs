// Part of the kernel stand-in: where DtaFilePointer keeps the data of host entities and of names
// in the drawing. An entity's tree is an Xrecord "CPL_DATA" in the entity's extension dictionary
// (the tree as XML text, in DXF text items of at most 250 characters); named data (dictionary
// paths, object names) is an Xrecord "CPL_DATA" in the drawing's named objects dictionary. The data of
// an entity's own extension dictionary, which the kernel keeps apart from its record, is the Xrecord
// "CPL_XDICT" beside it. An Ename that names no object of the host's drawings keeps its trees in memory.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    internal static class EntityData
    {
        internal const string Key = "CPL_DATA";
        internal const string DictKey = "CPL_XDICT";
        private static readonly Dictionary<string, DataItem> _loose = new Dictionary<string, DataItem>();

        private static DBObject HostObject(Ename e)
        {
            var id = new ObjectId(new System.IntPtr(e.e0));
            if (id.IsNull || !id.IsValid || id.IsErased) return null;
            return id.Open(OpenMode.ForRead);
        }

        public static DataItem Load(Ename e, string record = Key)
        {
            var obj = HostObject(e);
            if (obj == null)
                lock (_loose) return _loose.TryGetValue(record + e.e0, out var d) ? new DataItem(d) : new DataItem();
            return ReadXrecord(obj.ExtensionDictionary, record);
        }

        public static void Save(Ename e, DataItem data, string record = Key)
        {
            var obj = HostObject(e);
            if (obj == null) { lock (_loose) _loose[record + e.e0] = new DataItem(data); return; }
            obj.UpgradeOpen();
            if (obj.ExtensionDictionary.IsNull) obj.CreateExtensionDictionary();
            WriteXrecord(obj.ExtensionDictionary, data, record);
            obj.Close();
        }

        private static Database Drawing => Application.DocumentManager.MdiActiveDocument?.Database;

        public static DataItem Named(object[] path)
        {
            var db = Drawing;
            if (db == null) return null;
            var all = ReadXrecord(db.NamedObjectsDictionaryId);
            var d = all.get(path);
            return d == null ? null : new DataItem(d);
        }

        public static void SetNamed(object[] path, DataItem data)
        {
            var db = Drawing;
            if (db == null) return;
            var all = ReadXrecord(db.NamedObjectsDictionaryId);
            all.set(path, data ?? new DataItem());
            WriteXrecord(db.NamedObjectsDictionaryId, all);
        }

        private static DataItem ReadXrecord(ObjectId dictId, string record = Key)
        {
            var root = new DataItem();
            if (dictId.IsNull || !dictId.IsValid) return root;
            var dict = (DBDictionary)dictId.Open(OpenMode.ForRead);
            if (!dict.Contains(record)) return root;
            var xr = dict.GetAt(record).Open(OpenMode.ForRead) as Xrecord;
            var rb = xr?.Data;
            if (rb == null) return root;
            var text = new StringBuilder();
            foreach (TypedValue tv in rb) if (tv.TypeCode == (short)DxfCode.Text) text.Append(tv.Value as string);
            try { DataStore.Read(XElement.Parse(text.ToString()), root); }
            catch (System.Xml.XmlException) { }
            return root;
        }

        private static void WriteXrecord(ObjectId dictId, DataItem data, string record = Key)
        {
            var el = new XElement("data");
            DataStore.Write(data ?? new DataItem(), el);
            var xml = el.ToString(SaveOptions.DisableFormatting);
            var rb = new ResultBuffer();
            for (int i = 0; i < xml.Length; i += 250) rb.Add(new TypedValue((int)DxfCode.Text, xml.Substring(i, System.Math.Min(250, xml.Length - i))));
            var dict = (DBDictionary)dictId.Open(OpenMode.ForWrite);
            Xrecord xr;
            if (dict.Contains(record)) { xr = (Xrecord)dict.GetAt(record).Open(OpenMode.ForWrite); xr.Data = rb; }
            else { xr = new Xrecord { Data = rb }; dict.SetAt(record, xr); }
            xr.Close();
            dict.Close();
        }
    }
}
