// Stand-in for the kernel's Main members (Acad). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        // 1 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/AcadTableStylesDlg.cs:30
        public static object acad_tablestyles() { return default(object); }
        // 21 call(s), e.g. 001_QuavaNorSharp/src/BRAVATEC.cpl.cs:851
        public static object acadDimstyleGet(string a0, string a1, bool a2) { return default(object); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/VMs/Leader2VM.cs:655
        public static void acadFieldEval(ref string a0, string a1) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/MatHatchDlg.cs:119
        public static DataItem acadPattern() { return new DataItem(); }
        // 11 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LdrScalesDlg.cs:69
        public static ScaleDefinition[] acadScaleList() { return AnnotationScales(); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/BgrWorkshopDlg.cs:474
        public static NamedScale[] acadScales() { return System.Array.ConvertAll(AnnotationScales(), s => new NamedScale(s.m_name, s.m_scale)); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DimQuicksetDlg.cs:793
        public static string[] acadUnits() { return (string[])_unitNames.Clone(); }

        // The host's names of its INSUNITS codes 0..20.
        private static readonly string[] _unitNames =
        {
            "Unitless", "Inches", "Feet", "Miles", "Millimeters", "Centimeters", "Meters", "Kilometers", "Microinches", "Mils", "Yards",
            "Angstroms", "Nanometers", "Microns", "Decimeters", "Dekameters", "Hectometers", "Gigameters", "Astronomical Units", "Light Years", "Parsecs"
        };

        /// <summary>The drawing's annotation scales: those kept under *SCALES* (name = factor) in the
        /// configuration, else the host's list for a new metric drawing.</summary>
        private static ScaleDefinition[] AnnotationScales()
        {
            var d = cfgGet(new object[] { "*SCALES*" });
            object[] keys = null;
            if (d != null && d.getKeyList(ref keys) && keys.Length > 0)
            {
                var r = new List<ScaleDefinition>();
                foreach (var k in keys) { double f = 1; d.get(k, ref f); r.Add(new ScaleDefinition(DataItem.KeyText(k), f)); }
                return r.ToArray();
            }
            return new[] { 1, 2, 5, 10, 20, 25, 50, 100 }.Select(n => new ScaleDefinition("1:" + n, 1.0 / n)).ToArray();
        }
        /// <summary>Sets the dimension scale.</summary>
        public static void dDimscale(double scale) => acadSetVar("DIMSCALE", scale);
        // 8 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.18.cs:238
        public static bool lineTypeGet(object a0, ref double[] a1) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/TableTabgenDlg.cs:589
        public static bool tableUnitString(ref string a0, string a1, int a2, bool a3) { return false; }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:478
        public static bool tableValueToString(ref string a0, string a1, int a2, DataItem a3, object a4, bool a5, string a6) { return false; }
    }
}
