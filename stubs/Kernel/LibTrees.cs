// Stand-in for the kernel's library trees (LobjTree, LibTree, AteTree): the folder trees of library
// objects that the library readers of 002 (RalvoNor.Model.Libs) walk.
// - LobjTree: the library objects of the current drawing, kept in the drawing's named dictionary
//   CPL_OBJ: folders are sub-dictionaries named "FOLDER:<name>", objects are entries "<TYPE>:<name>"
//   (their data on the entry, as every object's data here).
// - LibTree: a loaded object library in the configuration, *OBJ_LIB*/<TYPE>/LIB/FOLDER:<a>/.../<TYPE>:<name>;
//   its ids are "LIB@<TYPE>@<a>\...\<name>" (Main.libPath turns them into the configuration path).
// - AteTree: the catalogue in the configuration, *ATE*/<TYPE>/FOLDER:<a>/.../<TYPE>:<name>; ids "ATE@<TYPE>@<path>".
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    /// <summary>The library objects of the current drawing (dictionary CPL_OBJ), for one object type.</summary>
    public class LobjTree
    {
        internal const string Root = "CPL_OBJ";
        private string _Type;

        public void Init(string libType, bool withFolders) { _Type = libType; }

        private static DBObject Open(ObjectId id) => id.IsNull || !id.IsValid || id.IsErased ? null : id.Open(OpenMode.ForRead);

        private static IEnumerable<DBDictionaryEntry> Entries(Ename dict)
        {
            var id = Ename.isNullOrEmpty(dict) ? Main.dictObj(new[] { Root }, false) : dict;
            if (Ename.isNullOrEmpty(id) || !(Open(id.ToObjectId()) is DBDictionary d)) return new DBDictionaryEntry[0];
            return d.Cast<DBDictionaryEntry>().ToArray();
        }

        /// <summary>The folders at the root of the drawing's library.</summary>
        public Ename[] Nodes() => Nodes(null);

        /// <summary>The folders in a folder.</summary>
        public Ename[] Nodes(Ename node)
            => Entries(node).Where(e => Open(e.Value) is DBDictionary).Select(e => new Ename(e.Value)).ToArray();

        /// <summary>The objects of this tree's type in a folder.</summary>
        public Ename[] Leaves(Ename node)
            => Entries(node).Where(e => !(Open(e.Value) is DBDictionary) && IsOfType(e.Key)).Select(e => new Ename(e.Value)).ToArray();

        private bool IsOfType(string key)
            => string.IsNullOrEmpty(_Type) || string.Equals(Main.strLibType(key), _Type, StringComparison.OrdinalIgnoreCase);

        /// <summary>The name of the entry without its type prefix.</summary>
        public string Name(Ename item) => Main.strLibName(Main.objDictName(item, true));

        /// <summary>The entry's label, else its name.</summary>
        public string ItemText(Ename item)
        {
            var lbl = "";
            EntityData.Load(item).get(new[] { "", "LABEL" }, ref lbl);
            return string.IsNullOrEmpty(lbl) ? Name(item) : lbl;
        }

        /// <summary>Takes the entry out of its folder and erases it.</summary>
        public bool Remove(Ename item, bool withReferences)
        {
            if (Ename.isNullOrEmpty(item) || !(Open(item.ToObjectId()) is DBObject o) || !(Open(o.OwnerId) is DBDictionary d)) return false;
            var key = d.Cast<DBDictionaryEntry>().Where(e => e.Value == o.ObjectId).Select(e => e.Key).FirstOrDefault();
            if (key == null) return false;
            d.UpgradeOpen();
            d.Remove(key);
            o.UpgradeOpen();
            o.Erase();
            return true;
        }

        /// <summary>Renames the entry in its folder, keeping its type prefix.</summary>
        public bool Rename(Ename item, string newName)
        {
            var key = Main.objDictName(item, true);
            if (Ename.isNullOrEmpty(item) || !(Open(item.ToObjectId()) is DBObject o)) return false;
            return Main.dictRename(new Ename(o.OwnerId), key, Main.strLib(Main.strLibType(key), newName));
        }
    }

    /// <summary>Walks a folder tree kept in the configuration (an object library or the catalogue).</summary>
    public abstract class CfgLibTree
    {
        protected string _Type;

        protected abstract string Prefix { get; }
        protected abstract string[] RootPath(string type);

        public void Init(string libType) => Init(libType, true);

        public void Init(string libType, bool withFolders) { _Type = libType; }

        /// <summary>The id of a folder or object: "<prefix>@<type>@<a>\...\<name>".</summary>
        protected string Id(string rel) => Prefix + "@" + _Type + "@" + rel;

        /// <summary>The names along the id's path (empty for the root).</summary>
        internal static string[] RelPath(string id, out string prefix, out string type)
        {
            var parts = (id ?? "").Split(new[] { '@' }, 3);
            prefix = parts.Length > 2 ? parts[0] : "";
            type = parts.Length > 2 ? parts[1] : "";
            var rel = parts.Length > 2 ? parts[2] : id ?? "";
            return rel.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The configuration path of a folder or object id.</summary>
        internal static string[] CfgPath(string[] root, string type, string[] rel, bool isLeaf)
        {
            var r = root.ToList();
            for (int i = 0; i < rel.Length; i++)
                r.Add(isLeaf && i == rel.Length - 1 ? Main.strLib(type, rel[i]) : Main.strLib("FOLDER", rel[i]));
            return r.ToArray();
        }

        private string[] Rel(string node) => node == null ? new string[0] : RelPath(node, out _, out _);

        private IEnumerable<string> Keys(string node)
        {
            var data = Main.cfgGet(CfgPath(RootPath(_Type), _Type, Rel(node), false));
            object[] keys = null;
            if (data == null || !data.getKeyList(ref keys)) return new string[0];
            return keys.Select(k => DataItem.KeyText(k));
        }

        private string Child(string node, string key)
            => Id(string.Join("\\", Rel(node).Concat(new[] { Main.strLibName(key) })));

        public string[] Nodes() => Nodes(null);

        public string[] Nodes(string node)
            => Keys(node).Where(k => Main.strLibType(k) == "FOLDER").Select(k => Child(node, k)).ToArray();

        public string[] Leaves() => Leaves(null);

        public string[] Leaves(string node)
            => Keys(node).Where(k => string.Equals(Main.strLibType(k), _Type, StringComparison.OrdinalIgnoreCase)).Select(k => Child(node, k)).ToArray();

        /// <summary>The object's label, else its name.</summary>
        public string ItemText(string item)
        {
            var rel = Rel(item);
            var lbl = "";
            Main.cfgGet(CfgPath(RootPath(_Type), _Type, rel, true).Concat(new[] { "", "LABEL" }).ToArray(), ref lbl);
            return string.IsNullOrEmpty(lbl) ? rel.LastOrDefault() ?? "" : lbl;
        }

        /// <summary>Removes a folder or object from the configuration.</summary>
        public bool Remove(string item)
        {
            var rel = Rel(item);
            var leaf = CfgPath(RootPath(_Type), _Type, rel, true);
            var path = Main.cfgGet(leaf) != null ? leaf : CfgPath(RootPath(_Type), _Type, rel, false);
            if (Main.cfgGet(path) == null) return false;
            Main.cfgSet(path, null);
            return true;
        }
    }

    /// <summary>A loaded object library of one type (*OBJ_LIB*/<TYPE>/LIB).</summary>
    public class LibTree : CfgLibTree
    {
        protected override string Prefix => "LIB";
        protected override string[] RootPath(string type) => new[] { "*OBJ_LIB*", type, "LIB" };

        /// <summary>Adds to *OBJ_LIB*/<TYPE>/XREF the library objects the leaf refers to (the "LIB@" ids in its data).</summary>
        public static void LibMapAdd(string type, string leaf)
        {
            var rel = RelPath(leaf, out _, out _);
            var data = Main.cfgGet(CfgPath(new[] { "*OBJ_LIB*", type, "LIB" }, type, rel, true));
            var refs = new List<string>();
            void Collect(DataItem d)
            {
                if (d == null) return;
                object[] keys = null;
                if (d.getKeyList(ref keys)) { foreach (var k in keys) Collect(d.get(k)); return; }
                var s = "";
                if (d.get(null, ref s) && s != leaf && s.StartsWith("LIB@") && !refs.Contains(s)) refs.Add(s);
            }
            Collect(data);
            if (refs.Count > 0) Main.cfgSet(new[] { "*OBJ_LIB*", type, "XREF", leaf }, refs.ToArray());
        }
    }

    /// <summary>The catalogue of one type (*ATE*/<TYPE>).</summary>
    public class AteTree : CfgLibTree
    {
        protected override string Prefix => "ATE";
        protected override string[] RootPath(string type) => new[] { "*ATE*", type };
    }

    public static partial class Main
    {
        /// <summary>
        /// Imports the catalogue or library object `id` into the drawing's library (CPL_OBJ, in the
        /// same folders), and records under its "LIB@" id the drawing's object in `newDefinitions`.
        /// An object of the name the drawing has already keeps its data where the overwrite choice
        /// (*OBJ_LIB*/OWRITE) is No (0) or None (3).
        /// </summary>
        internal static void LibObjImport(string objType, string id, DataItem newDefinitions)
        {
            var data = cfgGet(LibTreePath(id, true));
            var rel = CfgLibTree.RelPath(id, out _, out _);
            if (data == null || rel.Length == 0) return;
            var dwgPath = new[] { LobjTree.Root }
                .Concat(rel.Take(rel.Length - 1).Select(f => strLib("FOLDER", f)))
                .Concat(new[] { strLib(objType, rel[rel.Length - 1]) }).ToArray();
            Ename e = null;
            if (dictXRec(ref e, dwgPath))
            {
                int owrite = -1;
                cfgGet(new[] { "*OBJ_LIB*", "OWRITE" }, ref owrite);
                if (owrite != 0 && owrite != 3) EntityData.Save(e, data);
            }
            else
            {
                if (!dictXRec(ref e, dwgPath, true)) return;
                EntityData.Save(e, data);
            }
            newDefinitions?.set(id.Replace("ATE@", "LIB@"), e);
        }


        /// <summary>The configuration path of a library ("LIB@...") or catalogue ("ATE@...") id.</summary>
        internal static string[] LibTreePath(string id, bool isLeaf)
        {
            var rel = CfgLibTree.RelPath(id, out var prefix, out var type);
            var root = prefix == "ATE" ? new[] { "*ATE*", type } : new[] { "*OBJ_LIB*", type, "LIB" };
            return CfgLibTree.CfgPath(root, type, rel, isLeaf);
        }
    }
}
