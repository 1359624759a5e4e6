// Stand-in for the kernel's Main members (Objects). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        public static void atePath(string a0, ref string[] a1, bool a2) { a1 = LibTreePath(a0, a2); }
        public static void atePath(object a0, ref string[] a1) {  }
        /// <summary>The reference name of an object of the ATE catalogue.</summary>
        public static string ateRef(string type, string[] path) => strLib("ATE", string.Join("\\", new[] { type ?? "" }.Concat(path ?? new string[0])));
        /// <summary>Whether the name is a reference into the ATE catalogue.</summary>
        public static bool ateRefp(string s) => strLibType(s) == "ATE";
        public static bool ateRefSearch(ref DataItem a0, string a1) { return false; }
        public static bool ateRefSearch(ref DataItem a0, string a1, bool a2) { return false; }
        public static DataItem atetypes() { return new DataItem(); }
        public static void dwgClose(int a0) {  }
        public static Ename[] dwgDictDir(int a0, string a1) { return new Ename[0]; }
        public static DataItem dwgInfo(string a0) { return new DataItem(); }
        public static int? dwgOpen(string a0) { return default(int?); }
        // editObj(ref Ename, string[, bool createNew]): Main.EditObj.cs (the object being edited).
        // The out form (the entity comes back from the edit): kept apart from the ref form by the type.
        public static bool editObj(out Ename a0, object a1) { a0 = new Ename(); return editObj(ref a0, a1 as string); }
        public static void lib_dwg_purge() {  }
        public static void lib_dwg_purge(string a0) {  }
        public static void lib_obj_export(string a0, Ename a1, DataItem a2, object a3) {  }
        public static GdxInterface lib_obj_image(DtaFilePointer a0, string a1) { return new GdxInterface(); }
        public static void lib_obj_import(string a0, string a1, DataItem a2) {  }
        public static void lib_obj_import(string a0, string a1, DataItem a2, object a3) => LibObjImport(a0, a1, a2);
        public static List<Ename> libDwgObjects(string a0) { return new List<Ename>(objDictDir(objDict(a0))); }
        public static string libFolderPath(string[] a0) { return ""; }
        public static void libImportData(string a0, DataItem a1, DataItem a2) {  }
        public static GdxInterface libObjGdxImage(object a0, string a1, object a2, int a3) { return new GdxInterface(); }
        public static void libPath(string a0, ref string[] a1) {  }
        public static void libPath(string a0, ref string[] a1, bool a2) { a1 = LibTreePath(a0, a2); }
        /// <summary>The reference name of a library object: its type and folder path.</summary>
        public static string libRef(string type, string[] path) => strLib(type, string.Join("\\", path ?? new string[0]));
        /// <summary>Whether the name is a library reference (has a type prefix other than ATE).</summary>
        public static bool libRefp(string s) { var t = strLibType(s); return t.Length > 0 && t != "ATE"; }
        public static object[] lobjDir(DtaFilePointer a0, DataKey a1) { return new object[0]; }
        /// <summary>The label of a library object (given by reference name, entity or data) in the country ("-1": the current one).</summary>
        public static string lobjLabel(object o) => lobjLabel(o, null);
        public static string lobjLabel(object o, string country)
        {
            DataItem d = o as DataItem;
            if (o is Ename e && !Ename.isNullOrEmpty(e)) d = EntityData.Load(e);
            if (d != null) return objLabel(d, country);
            return o is string s ? strLibName(s) : "";
        }
        public static string lobjLabel0(object o, string country) => lobjLabel(o, country);
        public static void lobjMapAdd(Ename a0) {  }
        public static void lobjMapRef(Ename a0, Ename a1) {  }
        public static void lobjMapUnref(Ename a0, Ename a1) {  }
        public static string lobjOrder(DtaFilePointer a0) { return ""; }
        public static bool lobjOrderfromTmp(ref Ename a0, ref string a1, string a2) { return false; }
        public static string lobjOrderToTmp(Ename a0, string a1) { return ""; }
        public static string lobjProdSys(DtaFilePointer a0) { return ""; }
        /// <summary>Whether the object refers to a library object: a reference name, an entity or data holding one (LOBJ).</summary>
        public static bool lobjRefp(object o)
        {
            switch (o)
            {
                case string s: return libRefp(s) || ateRefp(s);
                case Ename e:
                    if (Ename.isNullOrEmpty(e)) return false;
                    string r = null;
                    return EntityData.Load(e).get("LOBJ", ref r) && lobjRefp(r);
                case DataItem d:
                    string v = null;
                    return d.get(null, ref v) && lobjRefp(v) || d.get("LOBJ", ref v) && lobjRefp(v);
            }
            return false;
        }
        /// <summary>The object's type (TYPE); "" where it holds none.</summary>
        public static object lobjType(DataItem gen) { string t = ""; if (gen != null && !gen.get("TYPE", ref t)) gen.get(new object[] { "", "TYPE" }, ref t); return t; }
        /// <summary>The unit the object's data is kept in (INSUNIT); false where it holds none.</summary>
        public static bool lobjUnit(DataItem gen, ref lUnit unit) => gen != null && (gen.get("INSUNIT", ref unit) || gen.get(new object[] { "", "INSUNIT" }, ref unit));
        public static void normBarObj(DataItem a0, ref DataItem a1, bool a2) {  }
        public static bool normBarType(Ename a0) { return false; }
        public static string normDinIso(DataItem a0) { return ""; }
        public static object[] normDir(string[] a0) { return new object[0]; }
        public static DataItem normGen() { return new DataItem(); }
        public static DataItem normGenFromStack(string[] a0) { return new DataItem(); }
        public static void normGenInit(bool a0) {  }
        public static DataItem normGet(object a0) { return new DataItem(); }
        public static string normMsgTxt(DataItem a0, string a1) { return ""; }
        public static string normNdNdx(DataItem a0) { return ""; }
        public static bool normNdSearch(ref string a0, DataItem a1, string a2) { return false; }
        public static string normObjDsp(string[] a0, string a1) { return ""; }
        public static void normObjRelease(object a0) {  }
        public static void normObjStack(DataItem a0, ref string[] a1) {  }
        public static bool normScordp(DataItem a0, ref string[] a1) { return false; }
        public static void normScordStacks(DataItem a0, ref string[][] a1) { }
        public static void normSet(string[] a0, string a1) {  }
        public static string normTreeTxt(string[] a0) { return ""; }
        public static string[] normTypes() { return new string[0]; }
        public static bool objBuildGen(ref DataItem a0) { return false; }
        public static bool objGen(ref DataItem a0) { return false; }
        public static bool objGen(ref DataItem a0, int a1) { return false; }
        public static void objGenReduce(ref DataItem a0) {  }
        public static string objGrpBez(DataItem a0, string a1) { return ""; }
        public static string[] objHalfTypes() { return new string[0]; }
        public static string objKey(DataItem a0, int a1) { return ""; }
        public static DataItem objKeyToGen(string a0) { return new DataItem(); }
        /// <summary>The object's label (LABEL, or the empty key's LABEL) in the country ("-1": the current one).</summary>
        public static string objLabel(DataItem gen) => objLabel(gen, null);
        public static string objLabel(DataItem gen, string country)
        {
            string l = null;
            if (gen == null || !gen.get("LABEL", ref l) && !gen.get(new object[] { "", "LABEL" }, ref l)) return "";
            return bezGet(l, country == null || country == "-1" ? null : country);
        }
        /// <summary>The object's heading: its label, else its name (NAME).</summary>
        public static string objLabelHeader(DataItem gen)
        {
            var l = objLabel(gen);
            string n = "";
            return l.Length > 0 || gen == null ? l : gen.get("NAME", ref n) || gen.get(new object[] { "", "NAME" }, ref n) ? n : "";
        }
        public static bool objOrderExtGet(string a0, ref string a1) { return false; }
        public static void objOrderExtSet(string a0, string a1) {  }
        public static string[] objPieceTypes() { return new string[0]; }
        public static void objPresetSync(object a0, DataItem a1) {  }
        public static int objTxtBit(DataItem a0) { return default(int); }
        public static int objTxtBit(DataItem a0, bool a1) { return default(int); }
        public static int[] objTxtLine(string a0) { return new int[0]; }
        public static int[] objTxtSequ(string a0) { return new int[0]; }
        /// <summary>The display name of an object type.</summary>
        public static string objTypeLabel(string type) => msgGet("OBJ_TYPE_" + type, type ?? "");
        public static void objUpd(Ename a0) {  }
    }
}
