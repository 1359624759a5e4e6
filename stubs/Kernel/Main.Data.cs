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
        // 25 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:120
        public static string[] dictDir(object a0) { return new string[0]; }
        // 1 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Libs/CurrentDwgLibReader.cs:395
        public static string[] dictDir(Ename a0, bool a1) { return new string[0]; }
        // 23 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:121
        public static Ename dictObj(object a0) { return default(Ename); }
        // 2 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Libs/CurrentDwgLibReader.cs:377
        public static Ename dictObj(string[] a0, bool a1) { return default(Ename); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthObjectHandler.cs:1315
        public static bool dictRename(Ename a0, object a1, object a2) { return false; }
        // 8 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dRenumberDlg.cs:1351
        public static bool dictXRec(ref Ename a0, object a1, bool a2) { return false; }
        // 2 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Libs/LObjTreeExt.cs:25
        public static bool dictXRec(ref Ename a0, string[] a1) { return false; }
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
        // 9 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dJoinDlg.cs:1979
        public static bool xrDir(DtaFilePointer a0, DataKey a1, ref object[] a2) { return false; }
    }
}
