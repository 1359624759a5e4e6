// Stand-in for the kernel's Main members (Data). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        // 2 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/FrontDlg.8.cs:445
        public static void appendUniq(ref System.Collections.ArrayList list, object item) { if (list == null) list = new System.Collections.ArrayList(); if (!list.Contains(item)) list.Add(item); }
        // 21 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthObjectHandler.cs:631
        public static bool cpl_file_find(string a0, ref string a1) { return false; }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/FrontDlg.cs:778
        public static void delBits(ref int flags, int bits) { flags &= ~bits; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ExtrDlg.cs:792
        public static DataItem extrData(Ename a0) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelOverviewDlg.cs:72
        public static bool fileDir(ref string[] a0, string a1, int a2) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/NormLockDlg.cs:522
        public static bool fileWriteEnabled(string a0) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/GdxPreviewImage.cs:163
        public static bool getName(ref string a0, Ename a1) { return false; }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontPlusDlg.4.cs:471
        public static bool lstAssocEqual(DataItem a0, DataItem a1) { return false; }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/RegionDlg.cs:665
        public static Vertex2Array regionVll(DataItem a0) { return new Vertex2Array(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElemDlg_Elevation.Code.cs:471
        public static void setBits(ref uint flags, int bits) { flags |= (uint)bits; }
    }
}
