// Stand-in for the kernel's Main members that the other Main files do not hold: the lists an
// elevation keeps (its bars, its panel map, its background-order map), read from the elevation's
// own data. The native engine fills these when it builds an elevation; here they are what the
// elevation's data holds under BARS, PANELMAP and BGR_MAP, nothing where it holds none.
using System;
using System.Linq;

namespace Cpl_Net
{
    public static partial class Main
    {
        /// <summary>The bars of elevation kid (an empty array where it lists none).</summary>
        public static Ename[] elevationBars(Ename kid)
        {
            Ename[] bars = null;
            using (DtaFilePointer fp = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kRead, kid))
            {
                if (fp == null || !fp.get("BARS", ref bars) || bars == null) return new Ename[0];
            }
            return bars.Where(b => !Ename.isNullOrEmpty(b)).ToArray();
        }

        /// <summary>Whether elevation kid has bars to put out.</summary>
        public static bool elevationBarsChk(Ename kid) { return elevationBars(kid).Length > 0; }

        /// <summary>The panel map of elevation kid (glazing key to its panels), null where it has none.</summary>
        public static DataItem elevationPanelMap(Ename kid) { return elevationItem(kid, "PANELMAP"); }

        /// <summary>The background-order map of elevation kid, null where it has none.</summary>
        public static DataItem bgrElevationMap(Ename kid) { return elevationItem(kid, "BGR_MAP"); }

        static DataItem elevationItem(Ename kid, string key)
        {
            using (DtaFilePointer fp = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kRead, kid))
            {
                return fp?.get(key);
            }
        }
    }

    public static class KernelArrayExtensions
    {
        /// <summary>The strings of a key path as a path of objects (for cfgGet and DataItem paths).</summary>
        public static object[] ToObjects(this string[] keys) { return keys == null ? new object[0] : keys.Cast<object>().ToArray(); }

        /// <summary>The host object ids of entity names.</summary>
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId[] ToObjectIds(this Ename[] enames) { return enames == null ? new Autodesk.AutoCAD.DatabaseServices.ObjectId[0] : enames.Select(e => e.ToObjectId()).ToArray(); }
    }
}
