// Stand-in for the kernel's Main members that the element dialogs call (ElemDlg, ElemDlg_Elevation,
// ElemCutDlg, ElemPlusDlg_Elevation): the flag bits set from an unsigned mask, the element
// definitions (elemGet/elemDir: the configuration's *ATH_ELEM* entry, which the same dialogs also
// read through cfgGet("*ATH_ELEM*", "ELEVATION", ...)), and the element calculation with its last
// result (elemCalc, elemCalcSet/elemCalcGet), also reached as an extension of the element's DataItem.
using System;

namespace Cpl_Net
{
    public static partial class Main
    {
        public static void setBits(ref uint flags, uint bits) { flags |= bits; }

        private static object[] ElemDefPath(object[] path)
        {
            object[] p = new object[path.Length + 1];
            p[0] = "*ATH_ELEM*";
            path.CopyTo(p, 1);
            return p;
        }

        /// <summary>A value of the element definitions, e.g. {"ELEVATION", type, "", "COMPOUND"}.</summary>
        public static bool elemGet<T>(object[] path, ref T value) { return cfgGet(ElemDefPath(path), ref value); }

        /// <summary>A branch of the element definitions; empty where there is none.</summary>
        public static DataItem elemGet(object[] path) { return cfgGet(ElemDefPath(path)) ?? new DataItem(); }

        /// <summary>The keys under a branch of the element definitions, e.g. the element types of {"ELEVATION"}.</summary>
        public static object[] elemDir(string[] path)
        {
            object[] keys = new object[0];
            return cfgDir(ElemDefPath(path), ref keys) && keys != null ? keys : new object[0];
        }

        public static object[] elemDir(string a0, string a1, string a2) { return elemDir(new[] { a0, a1, a2 }); }

        /// <summary>
        /// The element calculation: the outlines of the element's fields, each tagged "FIELD\" and its
        /// stack key, and the calculated data (ERROR names a profile width the calculation corrected).
        /// Stand-in: the element's outline (VL, else OUTL) is its root field "FIELD\0"; fields divided
        /// by axes, frame and sash profiles are not calculated, and no width is corrected. False where
        /// the element has no outline.
        /// </summary>
        public static bool elemCalc<T>(DataItem obj, ref DataItem gen, ref T erg)
        {
            VertexArray vl = new VertexArray();
            if (obj == null || !(obj.get("VL", ref vl) || obj.get("OUTL", ref vl)) || vl == null || vl.len() < 3)
                return false;
            gen = new DataItem();
            gen.set("ERROR", "");
            if (typeof(T) == typeof(Vertex3ArrayEx))
                erg = (T)(object)new Vertex3ArrayEx().append(new Vertex2ArrayEx().append(new VertexArray(vl), "FIELD\\0", 0));
            return true;
        }

        private static Vertex3ArrayEx _elemCalcLast;

        /// <summary>Keeps a calculation's result: its data as *ELEM_CALC*, its outlines for elemCalcGet.</summary>
        public static void elemCalcSet(DataItem gen, Vertex3ArrayEx erg)
        {
            cfgSet("*ELEM_CALC*", gen);
            _elemCalcLast = erg;
        }

        /// <summary>The outlines of the last calculation kept; false where none was.</summary>
        public static bool elemCalcGet(ref Vertex3ArrayEx erg)
        {
            if (_elemCalcLast == null) return false;
            erg = _elemCalcLast;
            return true;
        }
    }

    /// <summary>
    /// The element calculation as callers reach it on the element data (cfgGet("*ELEM*").elemCalc(...));
    /// the same work as Main.elemCalc.
    /// </summary>
    public static class ElemCalcExtension
    {
        public static bool elemCalc<T>(this DataItem obj, ref DataItem gen, ref T erg) { return Main.elemCalc(obj, ref gen, ref erg); }
    }
}
