// Stand-in for the kernel's Main members (Strings). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        // 9 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.4.cs:206
        public static string dLabel(string a0) { return ""; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/PanelItemEditDlg.cs:372
        public static string dLabel(string a0, string a1) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarWorkshopAttDlg.cs:659
        public static bool strDate(ref string a0) { return false; }
        // 9 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildImportDlg.cs:322
        public static bool strDate(ref string a0, System.DateTime a1) { return false; }
        // 8 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarParmDlg.cs:1236
        public static string strGdKey(double a0) { return ""; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/BuildGroupEditDlg.cs:297
        public static bool strIncrement(ref string a0) { return false; }
        // 37 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemInputDlg_Elevation.cs:562
        public static bool strIncrement(ref string a0, int a1) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.7.cs:676
        public static bool strIncrement0(ref string a0) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemInputDlg_Elevation.cs:1029
        public static bool strIncrType(ref string a0, string a1) { return false; }
        // 9 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dPanelEditDlg.cs:1830
        public static double strKeyGd(string a0) { return default(double); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:1221
        public static string strLFill(string a0, int a1, string a2) { return ""; }
        // 18 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:899
        public static string strLib(string a0, string a1) { return ""; }
        // 18 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:898
        public static string strLibName(string a0) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Logic/AthDrawingObjects.cs:272
        public static string strLibType(string a0) { return ""; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:1906
        public static bool strMatch(string a0, string a1) { return false; }
        // 9 call(s), e.g. 001_QuavaNorSharp/src/FrontDlg.cs:220
        public static string strName(string a0) { return ""; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarWorkshopAttDlg.cs:660
        public static bool strTime(ref string a0) { return false; }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildImportDlg.cs:328
        public static bool strTime(ref string a0, System.DateTime a1) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildObjNewDlg.cs:808
        public static string strUuidCreate() { return ""; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/BgrWorkshopDlg.cs:1670
        public static bool strUuidp(string a0) { return false; }
    }
}
