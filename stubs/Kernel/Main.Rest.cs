// Stand-in for the kernel's Main members that the other Main files do not hold (outline helpers
// vllOutl, vlPrimitive; EntColor's data key), and the lists an
// elevation keeps (its bars, its panel map, its background-order map), read from the elevation's
// own data. The native engine fills these when it builds an elevation; here they are what the
// elevation's data holds under BARS, PANELMAP and BGR_MAP, nothing where it holds none.
using System;
using System.Collections.Generic;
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

        /// <summary>The outer outlines of the regions the closed chains of vll form (holes dropped).</summary>
        public static Vertex2Array vllOutl(Vertex2Array vll)
        {
            Vertex2Array r = new Vertex2Array();
            if (vll == null) return r;
            foreach (Vertex2Array reg in gVllRegions(vll, false)) if (reg.len() > 0) r.append(reg.getVertexArray(0));
            return r;
        }

        /// <summary>A simple stand-in shape for an outline: the closed convex hull of its points.</summary>
        public static VertexArray vlPrimitive(VertexArray vl)
        {
            var pts = new List<Point3d>();
            if (vl != null) foreach (Vertex v in vl) { pts.Add(v.p1); pts.Add(v.p2); }
            pts = pts.OrderBy(p => p.x).ThenBy(p => p.y).ToList();
            if (pts.Count < 3) return new VertexArray(vl);
            Func<Point3d, Point3d, Point3d, double> cross = (o, a, b) => (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
            var hull = new List<Point3d>();
            for (int pass = 0; pass < 2; pass++)
            {
                int start = hull.Count;
                foreach (Point3d p in pass == 0 ? pts : Enumerable.Reverse(pts))
                {
                    while (hull.Count >= start + 2 && cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= Point3d.Tol) hull.RemoveAt(hull.Count - 1);
                    hull.Add(p);
                }
                hull.RemoveAt(hull.Count - 1);
            }
            var r = new Point3dArray();
            foreach (Point3d p in hull) r.append(new Point3d(p));
            return new VertexArray(r, true);
        }

        static DataItem elevationItem(Ename kid, string key)
        {
            using (DtaFilePointer fp = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kRead, kid))
            {
                return fp?.get(key);
            }
        }
    }

    /// <summary>Entity colour data: Typ.color is the key (group code 62) of a colour index in a layer's style data.</summary>
    public class EntColor
    {
        public enum Typ { color = 62 }
    }

    public static class KernelArrayExtensions
    {
        /// <summary>The strings of a key path as a path of objects (for cfgGet and DataItem paths).</summary>
        public static object[] ToObjects(this string[] keys) { return keys == null ? new object[0] : keys.Cast<object>().ToArray(); }

        /// <summary>The host object ids of entity names.</summary>
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId[] ToObjectIds(this Ename[] enames) { return enames == null ? new Autodesk.AutoCAD.DatabaseServices.ObjectId[0] : enames.Select(e => e.ToObjectId()).ToArray(); }
    }
}
