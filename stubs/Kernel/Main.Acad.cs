// Stand-in for the kernel's Main members (Acad). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.7.cs:53
        public static string[] acad_dimstyles(bool a0) { return new string[0]; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Views/LayoutExportView.xaml.cs:154
        public static void acad_layouts(ref string[] a0) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/AcadTableStylesDlg.cs:30
        public static object acad_tablestyles() { return default(object); }
        // 21 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:851
        public static object acadDimstyleGet(string a0, string a1, bool a2) { return default(object); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/VMs/Leader2VM.cs:655
        public static void acadFieldEval(ref string a0, string a1) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/MatHatchDlg.cs:119
        public static DataItem acadPattern() { return new DataItem(); }
        // 11 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LdrScalesDlg.cs:69
        public static object acadScaleList() { return default(object); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/BgrWorkshopDlg.cs:474
        public static object acadScales() { return default(object); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DimQuicksetDlg.cs:793
        public static object acadUnits() { return default(object); }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DimQuicksetDlg.cs:342
        public static void dDimscale(double a0) {  }
        // 8 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.18.cs:238
        public static bool lineTypeGet(object a0, ref double[] a1) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/TableTabgenDlg.cs:589
        public static bool tableUnitString(ref string a0, string a1, int a2, bool a3) { return false; }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:478
        public static bool tableValueToString(ref string a0, string a1, int a2, DataItem a3, object a4, bool a5, string a6) { return false; }
    }
}
