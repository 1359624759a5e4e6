// Stand-in for the kernel's units and number formats: conversions between the host's length units
// (INSUNITS codes, see lUnit), the drawing's unit and format (INSUNITS, LUNITS, LUPREC system
// variables of the host), real-to-string and string-to-real as the host's rtos/distof do them.
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        // Millimetres per unit, indexed by INSUNITS code (0 = unitless: no conversion).
        private static readonly double[] _mmPerUnit =
        {
            0, 25.4, 304.8, 1609344.0, 1, 10, 1000, 1000000, 25.4e-6, 0.0254, 914.4, 1e-7, 1e-6, 1e-3, 100, 10000, 100000, 1e12, 1.495978707e14, 9.4607304725808e18, 3.0856775814913673e19
        };

        /// <summary>The unit's INSUNITS value where it has a second name of its own (UNIT_ZOLL …).</summary>
        private static lUnit Canonical(lUnit u)
        {
            switch (u)
            {
                case lUnit.UNIT_ZOLL: return lUnit.inch;
                case lUnit.UNIT_FUSS: return lUnit.feet;
                case lUnit.UNIT_MEILE: return lUnit.U_MILE;
            }
            return u;
        }

        private static double MmPer(lUnit u)
        {
            if (u == lUnit.DRWUNIT) u = acadUnitGet();
            if (u == lUnit.iMETRIC) u = lUnit.mm;
            if (u == lUnit.iENGLISH) u = lUnit.inch;
            u = Canonical(u);
            if (u == lUnit.UN_FEET_AND_INCH) u = lUnit.inch;
            int i = (int)u;
            return i > 0 && i < _mmPerUnit.Length ? _mmPerUnit[i] : 0;
        }

        /// <summary>Converts the value from unit `from` to unit `to` (the drawing's unit where not given).
        /// False, value unchanged, where either is no length unit.</summary>
        public static bool acad_unit_cv(ref double value, lUnit from, lUnit to)
        {
            double f = MmPer(from), t = MmPer(to);
            if (f == 0 || t == 0) return from == to;
            value = value * f / t;
            return true;
        }

        public static bool acad_unit_cv(ref double value, lUnit from) => acad_unit_cv(ref value, from, acadUnitGet());

        public static bool acad_unit_cv(double value, lUnit from, lUnit to, ref double result)
        {
            var v = value;
            if (!acad_unit_cv(ref v, from, to)) return false;
            result = v;
            return true;
        }

        /// <summary>The drawing's insertion unit (INSUNITS); millimetres where unitless.</summary>
        public static lUnit acadUnitGet()
        {
            var u = (lUnit)SysVarInt("INSUNITS", 4);
            return (int)u <= 0 || (int)u > 20 ? lUnit.mm : u;
        }

        /// <summary>INSUNITS as it is set (unitless included).</summary>
        public static lUnit acad_insunit() => (lUnit)SysVarInt("INSUNITS", 4);

        public static bool acad_unit_imperial(lUnit u)
        {
            if (u == lUnit.DRWUNIT) u = acadUnitGet();
            u = Canonical(u);
            switch ((int)u) { case 1: case 2: case 3: case 8: case 9: case 10: case 108: case 102: return true; }
            return false;
        }

        /// <summary>The short name of the unit (mm, cm, m, ", ' …).</summary>
        public static string acad_unit_sh(lUnit u)
        {
            if (u == lUnit.DRWUNIT) u = acadUnitGet();
            u = Canonical(u);
            switch ((int)u)
            {
                case 1: return "\""; case 2: return "'"; case 3: return "mi"; case 4: return "mm"; case 5: return "cm"; case 6: return "m";
                case 7: return "km"; case 8: return "µin"; case 9: return "mil"; case 10: return "yd"; case 11: return "Å"; case 12: return "nm";
                case 13: return "µm"; case 14: return "dm"; case 15: return "dam"; case 16: return "hm"; case 17: return "Gm"; case 18: return "AU";
                case 19: return "ly"; case 20: return "pc"; case 106: return "°";
            }
            return "";
        }

        /// <summary>Gives `value` the metric default (in mm) or, in an imperial drawing, the imperial one
        /// (in inches), converted to the drawing's unit.</summary>
        public static void acad_unit4_scale(double metric, double imperial, ref double value)
        {
            var u = acadUnitGet();
            double v = acad_unit_imperial(u) ? imperial : metric;
            acad_unit_cv(ref v, acad_unit_imperial(u) ? lUnit.inch : lUnit.mm, u);
            value = v;
        }

        /// <summary>The drawing's length format (LUNITS).</summary>
        public static lFormat lunits() => (lFormat)SysVarInt("LUNITS", 2);

        /// <summary>The number of decimals to show: the given one where set (>= 0), else LUPREC; for
        /// imperial fractions the denominator's power of two.</summary>
        public static int precision(int prec, lUnit unit, lFormat format)
        {
            if (prec >= 0) return prec;
            return SysVarInt(format == lFormat.angle ? "AUPREC" : "LUPREC", 4);
        }


        /// <summary>Real to string, as the host's rtos: decimal, scientific, engineering,
        /// architectural or fractional with the given precision. `trim` drops trailing zeros.</summary>
        public static void cplRtoS(ref string s, double v, lFormat format, int prec, bool trim = false)
        {
            var inv = CultureInfo.InvariantCulture;
            if (prec < 0) prec = precision(prec, lUnit.DRWUNIT, format);
            switch (format)
            {
                case lFormat.Scientific:
                case lFormat.kSciDcm:
                    s = v.ToString("0." + new string('0', Math.Max(prec, 0)) + "E+00", inv);
                    break;
                case lFormat.LF_ENGINEERING:
                case lFormat.kENG0:
                    {
                        double a = Math.Abs(v); int ft = (int)Math.Floor(a / 12); double inch = a - ft * 12;
                        s = (v < 0 ? "-" : "") + ft + "'-" + inch.ToString("F" + prec, inv) + "\"";
                        break;
                    }
                case lFormat.LF_ARCHITECTURAL:
                    {
                        double a = Math.Abs(v); int ft = (int)Math.Floor(a / 12); double inch = a - ft * 12;
                        s = (v < 0 ? "-" : "") + ft + "'-" + Fraction(inch, prec) + "\"";
                        break;
                    }
                case lFormat.LF_FRACTIONAL:
                    s = (v < 0 ? "-" : "") + Fraction(Math.Abs(v), prec);
                    break;
                default:
                    s = Math.Round(v, Math.Min(Math.Max(prec, 0), 15)).ToString("F" + Math.Max(prec, 0), inv);
                    if (trim && s.Contains(".")) s = s.TrimEnd('0').TrimEnd('.');
                    if (s == "-0" || s.StartsWith("-0") && s.Trim('-', '0', '.').Length == 0) s = s.Substring(1);
                    break;
            }
        }

        private static string Fraction(double v, int prec)
        {
            int den = 1 << Math.Min(Math.Max(prec, 0), 8);
            int whole = (int)Math.Floor(v);
            int num = (int)Math.Round((v - whole) * den);
            if (num == den) { whole++; num = 0; }
            if (num == 0) return whole.ToString(CultureInfo.InvariantCulture);
            while (num % 2 == 0) { num /= 2; den /= 2; }
            return (whole != 0 ? whole + " " : "") + num + "/" + den;
        }

        /// <summary>String to real: decimal (point or comma), fractions ("1 1/2"), feet and inches
        /// (3'-4"); NaN where the text is no number.</summary>
        public static double cplAtoF(string s)
        {
            if (s == null) return double.NaN;
            var t = s.Trim().Replace(',', '.');
            var inv = CultureInfo.InvariantCulture;
            if (double.TryParse(t, NumberStyles.Float, inv, out var d)) return d;
            var m = System.Text.RegularExpressions.Regex.Match(t, @"^(-)?\s*(?:(\d+(?:\.\d*)?)\s*')?\s*-?\s*(?:(\d+(?:\.\d*)?)?\s*(?:(\d+)/(\d+))?)\s*""?$");
            if (m.Success && (m.Groups[2].Success || m.Groups[3].Success || m.Groups[4].Success))
            {
                double r = 0;
                if (m.Groups[2].Success) r += double.Parse(m.Groups[2].Value, inv) * 12;
                if (m.Groups[3].Success) r += double.Parse(m.Groups[3].Value, inv);
                if (m.Groups[4].Success && double.Parse(m.Groups[5].Value, inv) != 0) r += double.Parse(m.Groups[4].Value, inv) / double.Parse(m.Groups[5].Value, inv);
                return m.Groups[1].Success ? -r : r;
            }
            return double.NaN;
        }

        // ---- host system variables ----
        /// <summary>The host's system variable (null where the host has none of that name).</summary>
        // The host's system variables; those the host does not define are kept here (the host's
        // defaults for a metric drawing where never set).
        private static readonly Dictionary<string, object> _sysVars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "INSUNITS", 4 }, { "LUNITS", 2 }, { "LUPREC", 4 }, { "AUNITS", 0 }, { "AUPREC", 0 }, { "DIMSCALE", 1.0 }, { "DIMZIN", 8 },
            { "DIMAZIN", 0 }, { "DIMTXT", 2.5 }, { "DIMRND", 0.0 }, { "DIMLFAC", 1.0 }, { "DIMDSEP", "," }, { "DIMDEC", 2 }, { "DIMADEC", 0 },
            { "DIMCLRT", 0 }, { "DIMANNO", 0 }, { "DIMSTYLE", "Standard" }, { "CANNOSCALE", "1:1" }, { "CANNOSCALEVALUE", 1.0 },
            { "LTSCALE", 1.0 }, { "TILEMODE", 1 }, { "CVPORT", 2 }, { "CTAB", "Model" }, { "UNDOCTL", 5 }, { "DWGPREFIX", "" },
        };

        public static object acadGetVar(string name)
        {
            if (name == null) return null;
            // Integer variables come as the LISP side sees them: the host's 16-bit values as int.
            try { var v = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable(name); return v is short sv ? (int)sv : v; }
            catch (Autodesk.AutoCAD.Runtime.Exception) { return _sysVars.TryGetValue(name, out var v) ? v : null; }
        }

        public static void acadSetVar(string name, object value)
        {
            if (name == null) return;
            try { Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable(name, value); }
            catch (Autodesk.AutoCAD.Runtime.Exception) { _sysVars[name] = value; }
        }

        private static int SysVarInt(string name, int fallback)
        {
            var v = acadGetVar(name);
            if (v == null) return fallback;
            try { return Convert.ToInt32(v, CultureInfo.InvariantCulture); } catch (Exception) { return fallback; }
        }
    }
}
