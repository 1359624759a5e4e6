// Stand-in for the kernel's access to the drawing's named dictionaries: the program keeps its
// objects (bars, panels, library objects …) as entries of dictionaries in the named objects
// dictionary of the current drawing (e.g. ATH_BAR/<name>); these members walk, read and change
// them through the host's database. Object types map to their dictionary as "ATH_<TYPE>".
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    public static partial class Main
    {
        private static Database Dwg => HostApplicationServices.WorkingDatabase;

        private static string[] DictPath(object path)
            => DataItem.PathOf(path).Select(DataItem.KeyText).ToArray();

        private static DBObject Obj(ObjectId id, OpenMode mode = OpenMode.ForRead)
            => id.IsNull || !id.IsValid || id.IsErased ? null : id.Open(mode);

        /// <summary>The entry at the path from the named objects dictionary (ObjectId.Null where absent);
        /// with `create` missing dictionaries are made on the way and a last missing entry becomes
        /// an Xrecord; a last key "*U" asks for a new entry under the next free key "*U&lt;n&gt;".</summary>
        private static ObjectId DictEntry(string[] path, bool create = false, bool lastIsRecord = true)
        {
            var db = Dwg;
            if (db == null) return ObjectId.Null;
            var id = db.NamedObjectsDictionaryId;
            for (int i = 0; i < path.Length; i++)
            {
                if (!(Obj(id) is DBDictionary d)) return ObjectId.Null;
                string key = path[i];
                if (create && i == path.Length - 1 && key == "*U")
                {
                    int n = 1;
                    while (d.Contains("*U" + n)) n++;
                    key = "*U" + n;
                }
                if (d.Contains(key)) { id = d.GetAt(key); continue; }
                if (!create) return ObjectId.Null;
                d.UpgradeOpen();
                id = d.SetAt(key, i == path.Length - 1 && lastIsRecord ? (DBObject)new Xrecord() : new DBDictionary());
            }
            return id;
        }

        private static string[] DictKeys(ObjectId id)
            => Obj(id) is DBDictionary d ? d.Cast<DBDictionaryEntry>().Select(e => e.Key).ToArray() : new string[0];

        /// <summary>The entry names of the dictionary at the path (of the named objects dictionary itself for an empty path).</summary>
        public static string[] dictDir(object path) => DictKeys(DictEntry(DictPath(path)));

        /// <summary>The entry names of the dictionary `dict`.</summary>
        public static List<string> dictDir(Ename dict, bool all) => Ename.isNullOrEmpty(dict) ? new List<string>() : DictKeys(dict.ToObjectId()).ToList();

        /// <summary>The object at the dictionary path; an empty name where there is none.</summary>
        public static Ename dictObj(object path) => ToEname(DictEntry(DictPath(path)));

        /// <summary>The dictionary at the path; with `create` the missing dictionaries on it are made (the last one too).</summary>
        public static Ename dictObj(string[] path, bool create) => ToEname(DictEntry(path ?? new string[0], create, false));

        private static Ename ToEname(ObjectId id) => id.IsNull ? new Ename() : new Ename(id);

        /// <summary>Renames entry `oldName` of dictionary `dict`; false where it has none of that name or the new one is taken.</summary>
        public static bool dictRename(Ename dict, object oldName, object newName)
        {
            if (Ename.isNullOrEmpty(dict) || !(Obj(dict.ToObjectId()) is DBDictionary d)) return false;
            string o = DataItem.KeyText(oldName), n = DataItem.KeyText(newName);
            if (!d.Contains(o) || d.Contains(n)) return false;
            d.UpgradeOpen();
            return d.SetName(o, n);
        }

        /// <summary>The Xrecord at the dictionary path into `e` (made with `create`); false where there is none.</summary>
        public static bool dictXRec(ref Ename e, object path, bool create)
        {
            var id = DictEntry(DictPath(path), create);
            if (id.IsNull || !(Obj(id) is Xrecord)) return false;
            e = new Ename(id);
            return true;
        }

        public static bool dictXRec(ref Ename e, string[] path) => dictXRec(ref e, path, false);

        /// <summary>The keys the object's data keeps under `key` (as xrDir of the native core lists its
        /// sub-records); false where there are none.</summary>
        public static bool xrDir(DtaFilePointer fp, DataKey key, ref object[] keys)
        {
            if (fp == null) { keys = new object[0]; return false; }
            return fp.dir(key, ref keys);
        }

        // ---- objects by type ----
        /// <summary>The dictionary that holds the objects of a type.</summary>
        public static string objDict(string type) => string.IsNullOrEmpty(type) ? "" : type.StartsWith("ATH_") || type.StartsWith("CPL_") ? type : "ATH_" + type;

        /// <summary>The objects in a dictionary (given by path or as object).</summary>
        public static Ename[] objDictDir(object dict)
        {
            var id = dict is Ename e ? (Ename.isNullOrEmpty(e) ? ObjectId.Null : e.ToObjectId()) : DictEntry(DictPath(dict));
            return Obj(id) is DBDictionary d ? d.Cast<DBDictionaryEntry>().Select(x => new Ename(x.Value)).ToArray() : new Ename[0];
        }

        /// <summary>The name the object has in its dictionary; "" where it is in none.</summary>
        public static string objDictName(Ename e) => objDictName(e, false);

        public static string objDictName(Ename e, bool withLib)
        {
            var o = Ename.isNullOrEmpty(e) ? null : Obj(e.ToObjectId());
            if (o == null || !(Obj(o.OwnerId) is DBDictionary d)) return "";
            var name = d.Cast<DBDictionaryEntry>().Where(x => x.Value == o.ObjectId).Select(x => x.Key).FirstOrDefault() ?? "";
            return withLib ? name : strLibName(name);
        }

        /// <summary>
        /// The path of the dictionary the object is (a dictionary) or is held in: first the named objects
        /// dictionary itself (its handle), then the keys down from it (the callers drop the first to
        /// address it, as dictObj and objDictPathSet take it); false where the object is in none.
        /// </summary>
        public static bool objDictPath(Ename e, ref string[] path)
        {
            var db = Dwg;
            var o = Ename.isNullOrEmpty(e) || db == null ? null : Obj(e.ToObjectId());
            if (o == null) return false;
            var r = new List<string>();
            for (var cur = o is DBDictionary ? o : Obj(o.OwnerId) as DBDictionary; cur != null && cur.ObjectId != db.NamedObjectsDictionaryId;)
            {
                if (!(Obj(cur.OwnerId) is DBDictionary d)) return false;
                r.Insert(0, d.Cast<DBDictionaryEntry>().Where(x => x.Value == cur.ObjectId).Select(x => x.Key).FirstOrDefault() ?? "");
                cur = d;
            }
            if (!(o is DBDictionary) && !(Obj(o.OwnerId) is DBDictionary)) return false;
            r.Insert(0, db.NamedObjectsDictionaryId.Handle.ToString());
            path = r.ToArray();
            return true;
        }

        /// <summary>Moves the object, under its key, into the dictionary at the path from the named objects
        /// dictionary (made where missing).</summary>
        public static void objDictPathSet(Ename e, string[] path)
        {
            if (path == null || path.Length == 0) return;
            var o = Ename.isNullOrEmpty(e) ? null : Obj(e.ToObjectId());
            if (o == null) return;
            string key = null;
            if (Obj(o.OwnerId) is DBDictionary old)
            {
                key = old.Cast<DBDictionaryEntry>().Where(x => x.Value == o.ObjectId).Select(x => x.Key).FirstOrDefault();
                if (key != null) { old.UpgradeOpen(); old.Remove(key); }
            }
            var parent = DictEntry(path, true, false);
            if (key != null && Obj(parent, OpenMode.ForWrite) is DBDictionary pd) pd.SetAt(key, o);
        }

        /// <summary>Erases the object from the drawing.</summary>
        public static void entDel(Ename e)
        {
            var o = Ename.isNullOrEmpty(e) ? null : Obj(e.ToObjectId(), OpenMode.ForWrite);
            o?.Erase();
        }

        /// <summary>The program's object type of the entity (its data's TYPE entry, or its "" entry's, as lobjType reads it); false where it has none.</summary>
        public static bool objectType(Ename e, ref string type)
        {
            if (Ename.isNullOrEmpty(e)) return false;
            var t = (string)lobjType(EntityData.Load(e));
            if (t.Length == 0) return false;
            type = t;
            return true;
        }
    }
}
