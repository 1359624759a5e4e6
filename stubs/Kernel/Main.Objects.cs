// Stand-in for the kernel's Main members (Objects). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        // 5 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:1155
        public static void atePath(string a0, ref string[] a1, bool a2) { a1 = LibTreePath(a0, a2); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthObjectHandler.cs:429
        public static void atePath(object a0, ref string[] a1) {  }
        /// <summary>The reference name of an object of the ATE catalogue.</summary>
        public static string ateRef(string type, string[] path) => strLib("ATE", string.Join("\\", new[] { type ?? "" }.Concat(path ?? new string[0])));
        /// <summary>Whether the name is a reference into the ATE catalogue.</summary>
        public static bool ateRefp(string s) => strLibType(s) == "ATE";
        // 2 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:82
        public static bool ateRefSearch(ref DataItem a0, string a1) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DimBglaDlg.cs:677
        public static bool ateRefSearch(ref DataItem a0, string a1, bool a2) { return false; }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:871
        public static DataItem atetypes() { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildAdminDlg.cs:2326
        public static void dwgClose(int a0) {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildImportDlg.cs:284
        public static Ename[] dwgDictDir(int a0, string a1) { return new Ename[0]; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:501
        public static DataItem dwgInfo(string a0) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildAdminDlg.cs:2312
        public static int? dwgOpen(string a0) { return default(int?); }
        // editObj(ref Ename, string[, bool createNew]): Main.EditObj.cs (the object being edited).
        // The out form (the entity comes back from the edit): kept apart from the ref form by the type.
        public static bool editObj(out Ename a0, object a1) { a0 = new Ename(); return editObj(ref a0, a1 as string); }
        // 1 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Libs/CurrentDwgLibReader.cs:237
        public static void lib_dwg_purge() {  }
        // 1 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Libs/CurrentDwgLibReader.cs:250
        public static void lib_dwg_purge(string a0) {  }
        // 1 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Libs/CurrentDwgLibReader.cs:294
        public static void lib_obj_export(string a0, Ename a1, DataItem a2, object a3) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/VMs/ObjRestoreVM.cs:234
        public static GdxInterface lib_obj_image(DtaFilePointer a0, string a1) { return new GdxInterface(); }
        // 1 call(s), e.g. 002_RalvoNor/src/ATH/BarDefEditorCmd.cs:228
        public static void lib_obj_import(string a0, string a1, DataItem a2) {  }
        // 2 call(s), e.g. 002_RalvoNor/src/RalvoNor/Commands/BarDefEditorCmd.cs:392
        public static void lib_obj_import(string a0, string a1, DataItem a2, object a3) => LibObjImport(a0, a1, a2);
        public static List<Ename> libDwgObjects(string a0) { return new List<Ename>(objDictDir(objDict(a0))); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthObjectHandler.cs:161
        public static string libFolderPath(string[] a0) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthObjectHandler.cs:401
        public static void libImportData(string a0, DataItem a1, DataItem a2) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Controls/LobjViewControl.cs:406
        public static GdxInterface libObjGdxImage(object a0, string a1, object a2, int a3) { return new GdxInterface(); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthObjectHandler.cs:288
        public static void libPath(string a0, ref string[] a1) {  }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthObjectHandler.cs:452
        public static void libPath(string a0, ref string[] a1, bool a2) { a1 = LibTreePath(a0, a2); }
        /// <summary>The reference name of a library object: its type and folder path.</summary>
        public static string libRef(string type, string[] path) => strLib(type, string.Join("\\", path ?? new string[0]));
        /// <summary>Whether the name is a library reference (has a type prefix other than ATE).</summary>
        public static bool libRefp(string s) { var t = strLibType(s); return t.Length > 0 && t != "ATE"; }
        // 71 call(s), e.g. 001_QuavaNorSharp/src/FrontDlg.cs:101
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
        // 1 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Libs/LObjTreeExt.cs:211
        public static void lobjMapAdd(Ename a0) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemDlg_Elevation.cs:818
        public static void lobjMapRef(Ename a0, Ename a1) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemDlg_Elevation.cs:794
        public static void lobjMapUnref(Ename a0, Ename a1) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.23.cs:362
        public static string lobjOrder(DtaFilePointer a0) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarPropDlg.cs:1822
        public static bool lobjOrderfromTmp(ref Ename a0, ref string a1, string a2) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarPropDlg.cs:1885
        public static string lobjOrderToTmp(Ename a0, string a1) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Controls/CplProdSysLabel.cs:38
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
        // 1 call(s), e.g. 001_QuavaNorSharp/src/VMs/BarBgr/BarRasterEditVM.cs:497
        public static void normBarObj(DataItem a0, ref DataItem a1, bool a2) {  }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDistributeDlg.cs:574
        public static bool normBarType(Ename a0) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:1943
        public static string normDinIso(DataItem a0) { return ""; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormLockDlg.cs:731
        public static object[] normDir(string[] a0) { return new object[0]; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1141
        public static DataItem normGen() { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormLockDlg.cs:673
        public static DataItem normGenFromStack(string[] a0) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormLockDlg.cs:259
        public static void normGenInit(bool a0) {  }
        // 17 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormDiaDlg.cs:48
        public static DataItem normGet(object a0) { return new DataItem(); }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:1945
        public static string normMsgTxt(DataItem a0, string a1) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1532
        public static string normNdNdx(DataItem a0) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1592
        public static bool normNdSearch(ref string a0, DataItem a1, string a2) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormDiaDlg.cs:104
        public static string normObjDsp(string[] a0, string a1) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormLockDlg.cs:311
        public static void normObjRelease(object a0) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:1986
        public static void normObjStack(DataItem a0, ref string[] a1) {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1271
        public static bool normScordp(DataItem a0, ref string[] a1) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1287
        public static void normScordStacks(DataItem a0, ref string[][] a1) { }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1235
        public static void normSet(string[] a0, string a1) {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormDiaDlg.cs:338
        public static string normTreeTxt(string[] a0) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormLockDlg.cs:316
        public static string[] normTypes() { return new string[0]; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.2.cs:43
        public static bool objBuildGen(ref DataItem a0) { return false; }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElemDlg_Elevation.7.cs:292
        public static bool objGen(ref DataItem a0) { return false; }
        // 11 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/HoleDlg.cs:1765
        public static bool objGen(ref DataItem a0, int a1) { return false; }
        // 7 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/HoleDlg.cs:743
        public static void objGenReduce(ref DataItem a0) {  }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemDlg_Elevation.cs:1050
        public static string objGrpBez(DataItem a0, string a1) { return ""; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/VMs/ObjRestoreVM.cs:44
        public static string[] objHalfTypes() { return new string[0]; }
        // 43 call(s), e.g. 001_QuavaNorSharp/src/Methods.cs:146
        public static string objKey(DataItem a0, int a1) { return ""; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/VMs/SealtapeOrderVM.cs:95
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
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:681
        public static bool objOrderExtGet(string a0, ref string a1) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:422
        public static void objOrderExtSet(string a0, string a1) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/VMs/ObjRestoreVM.cs:48
        public static string[] objPieceTypes() { return new string[0]; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Controls/CplHatchButton.cs:242
        public static void objPresetSync(object a0, DataItem a1) {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/HoleDlg.cs:1774
        public static int objTxtBit(DataItem a0) { return default(int); }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/HoleDlg.cs:1948
        public static int objTxtBit(DataItem a0, bool a1) { return default(int); }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildObjNewDlg.cs:819
        public static int[] objTxtLine(string a0) { return new int[0]; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildObjNewDlg.cs:820
        public static int[] objTxtSequ(string a0) { return new int[0]; }
        /// <summary>The display name of an object type.</summary>
        public static string objTypeLabel(string type) => msgGet("OBJ_TYPE_" + type, type ?? "");
        // 9 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:984
        public static void objUpd(Ename a0) {  }
    }
}
