// Stand-in for the kernel's Main members (Acad). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>The names of the drawing's table styles (the ACAD_TABLESTYLE dictionary).</summary>
        public static string[] acad_tablestyles() => dictDir("ACAD_TABLESTYLE");
        /// <summary>
        /// A dimension variable of the style: of the current style the host's system variable, of
        /// another one its *DIMSTYLE*/style/var setting, else the host's metric default. Colours
        /// (DIMCLR*) come as Color.
        /// </summary>
        public static object acadDimstyleGet(string style, string name, bool withDefault)
        {
            if (name == null) return null;
            var key = name.ToUpperInvariant();
            object v = null;
            string cur = acadGetVar("DIMSTYLE") as string;
            DataItem d = style == null ? null : cfgGet(new object[] { "*DIMSTYLE*", style, key });
            if (d != null) d.get(null, ref v);
            else if (style == null || string.Equals(style, cur, StringComparison.OrdinalIgnoreCase)) v = acadGetVar(key);
            if (v == null && withDefault) _dimDefaults.TryGetValue(key, out v);
            if (key.StartsWith("DIMCLR") && v != null && !(v is Color)) v = new Color(Convert.ToInt32(v, System.Globalization.CultureInfo.InvariantCulture));
            return v;
        }

        // The host's defaults of a metric drawing's dimension variables.
        private static readonly Dictionary<string, object> _dimDefaults = new Dictionary<string, object>
        {
            { "DIMTXT", 2.5 }, { "DIMASZ", 2.5 }, { "DIMGAP", 0.625 }, { "DIMEXE", 1.25 }, { "DIMEXO", 0.625 }, { "DIMDLI", 3.75 },
            { "DIMSCALE", 1.0 }, { "DIMLFAC", 1.0 }, { "DIMRND", 0.0 }, { "DIMCLRD", 0 }, { "DIMCLRE", 0 }, { "DIMCLRT", 0 },
            { "DIMTXSTY", "Standard" }, { "DIMLDRBLK", "" }, { "DIMBLK", "" }, { "DIMTFILL", 0 }, { "DIMDEC", 2 }, { "DIMADEC", 0 },
            { "DIMZIN", 8 }, { "DIMAZIN", 0 }, { "DIMDSEP", "," }, { "DIMTAD", 1 }, { "DIMLUNIT", 2 },
        };
        public static void acadFieldEval(ref string a0, string a1) {  }
        public static DataItem acadPattern() { return new DataItem(); }
        public static ScaleDefinition[] acadScaleList() { return AnnotationScales(); }
        public static NamedScale[] acadScales() { return System.Array.ConvertAll(AnnotationScales(), s => new NamedScale(s.m_name, s.m_scale)); }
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
        public static bool lineTypeGet(object a0, ref double[] a1) { return false; }
        public static bool tableUnitString(ref string a0, string a1, int a2, bool a3) { return false; }
        public static bool tableValueToString(ref string a0, string a1, int a2, DataItem a3, object a4, bool a5, string a6) { return false; }
    }
}
