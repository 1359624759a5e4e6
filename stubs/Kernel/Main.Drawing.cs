// Stand-in for the kernel's Main members (Drawing). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        public static void dHardpointer(Ename a0, string a1) {  }
        /// <summary>The dimension text height in the drawing: DIMTXT times DIMSCALE.</summary>
        public static double dim_htxt() => Convert.ToDouble(acadGetVar("DIMTXT") ?? 2.5, System.Globalization.CultureInfo.InvariantCulture) * Convert.ToDouble(acadGetVar("DIMSCALE") ?? 1.0, System.Globalization.CultureInfo.InvariantCulture);
        public static void dimAnnotativeSet(object a0, bool a1) {  }
        public static Ename dimBlkGet(Ename a0) { return new Ename(); }
        public static string dimLayer(bool a0, bool a1) { return ""; }
        public static string[] dimObjTagTxt(Ename a0, DataItem a1) { return new string[0]; }
        public static void dimWeldLabelInit(object a0) {  }
        public static string[] dlFileSelect(object a0, string a1, string a2, int a3) { return new string[0]; }
        public static bool dlFolder(ref string a0, string a1) { return false; }
        public static void dlOutlInit() {  }
        /// <summary>Whether the external LogiKal program is installed: its registry value InstallDir is set.</summary>
        public static bool isLogikalInstalled() { var d = regRead("LOGIKAL", "InstallDir"); return d.Length > 0 && System.IO.Directory.EnumerateFileSystemEntries(d).Any(); }
        public static string ldrLayer(bool a0, bool a1) { return ""; }
        public static string[] ldrTxtNrm(string[] a0) { return new string[0]; }
        public static string[] ldrVarAll() { return new string[0]; }
        /// <summary>The material's label.</summary>
        public static string matBez(string mat, string country) => new MatMgr().matLabel(mat, country);
        public static string matBez(string mat) => new MatMgr().matLabel(mat);
        public static void matCreate(string a0, bool a1) {  }
        public static void matCutRevers(ref string a0) {  }
        /// <summary>The material's density (*CPL_MAT*/MAT/mat/DENSITY, kg/m³); 0 where unset.</summary>
        public static double matDensity(string mat) { double d = 0; if (mat != null) cfgGet(new object[] { "*CPL_MAT*", "MAT", mat, "DENSITY" }, ref d); return d; }
        /// <summary>The density of the material's system (*CPL_MAT*/MAT/mat/DENSITY_SYS), else the material's own.</summary>
        public static double matDensitySys(string mat) { double d = 0; return mat != null && cfgGet(new object[] { "*CPL_MAT*", "MAT", mat, "DENSITY_SYS" }, ref d) ? d : matDensity(mat); }
        /// <summary>Whether the material draws edges.</summary>
        public static bool matEdgeEnable(string mat) { var p = new MatProp(); return new MatMgr().propGet(mat, ref p) && p.is_edge != PropMode.NONE; }
        /// <summary>The material's layer of that kind (*CPL_MAT*/MAT/mat/LAYER/kind); false where unset.</summary>
        public static bool matLayer(string mat, string kind, ref string layer) => mat != null && cfgGet(new object[] { "*CPL_MAT*", "MAT", mat, "LAYER", kind ?? "" }, ref layer);
        public static string[] matLayerAll() { return new string[0]; }
        public static void matLayerMake(string a0) {  }
        public static void matObjHatchInit(DataItem a0) {  }
        public static void matObjLayerInit(DataItem a0) {  }
        /// <summary>The material that stands for this one (*CPL_MAT*/MAT/mat/SUBST), else the material itself.</summary>
        public static string matSubst(string mat) { string s = null; return mat != null && cfgGet(new object[] { "*CPL_MAT*", "MAT", mat, "SUBST" }, ref s) && s.Length > 0 ? s : mat; }
        public static void refreshWmf(object a0, object a1, int a2, int a3) {  }
        /// <summary>The table subtypes (*TABGEN*/SUBTYPES: key and message id), by key.</summary>
        public static Dictionary<string, string> tableSubtypes()
        {
            var r = new Dictionary<string, string>();
            var d = cfgGet(new object[] { "*TABGEN*", "SUBTYPES" });
            object[] keys = null;
            if (d != null && d.getKeyList(ref keys))
                foreach (var k in keys) { string t = null; d.get(k, ref t); r[DataItem.KeyText(k)] = t ?? DataItem.KeyText(k); }
            return r;
        }
    }
}
