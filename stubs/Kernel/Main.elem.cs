// Stand-in for the kernel's Main members that the element dialogs call (ElemDlg, ElemDlg_Elevation,
// ElemCutDlg, ElemPlusDlg_Elevation): the flag bits set from an unsigned mask, and the element
// calculation reached as an extension of the element's DataItem.
using System;

namespace Cpl_Net
{
    public static partial class Main
    {
        public static void setBits(ref uint flags, uint bits) { flags |= bits; }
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
