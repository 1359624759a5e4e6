// Stand-in for the kernel's region functions on Main (native core behind Cpl_Net): union, difference,
// intersection and slicing of regions, hidden/visible parts of a chain, region properties. A region
// is a Vertex2Array (its outline first, then its holes); a Vertex3Array is a list of regions. The
// polygon work is done by Clipper2; arcs are split into chords (0.01 from the arc) on the way in.
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;

namespace Cpl_Net
{
    public static partial class Main
    {
        const double ArcTol = 0.01;
        const int Precision = 6;

        static PathD toPath(VertexArray vl)
        {
            PathD p = new PathD();
            foreach (Point3d q in vl.pts(true, ArcTol)) p.Add(new PointD(q.x, q.y));
            if (p.Count > 1 && Math.Abs(p[0].x - p[p.Count - 1].x) < 1e-9 && Math.Abs(p[0].y - p[p.Count - 1].y) < 1e-9) p.RemoveAt(p.Count - 1);
            return p;
        }

        static PathsD toPaths(Vertex2Array vll)
        {
            PathsD r = new PathsD();
            foreach (VertexArray vl in vll) { PathD p = toPath(vl); if (p.Count > 1) r.Add(p); }
            return r;
        }

        static VertexArray fromPath(PathD p, bool closed, double z)
        {
            Point3dArray pts = new Point3dArray();
            foreach (PointD q in p) pts.append(new Point3d(q.x, q.y, z));
            return new VertexArray().fromPoints(pts, closed);
        }

        /// <summary>Regions of a polygon tree: each outline with its holes.</summary>
        static Vertex3Array fromTree(PolyPathD node, double z)
        {
            Vertex3Array r = new Vertex3Array();
            for (int i = 0; i < node.Count; i++)
            {
                PolyPathD outer = node[i];
                Vertex2Array reg = new Vertex2Array();
                reg.append(fromPath(outer.Polygon, true, z));
                for (int j = 0; j < outer.Count; j++)
                {
                    PolyPathD hole = outer[j];
                    reg.append(fromPath(hole.Polygon, true, z));
                    r.append(fromTree(hole, z));
                }
                r.append(reg);
            }
            return r;
        }

        static double zOf(Vertex2Array v) { return v.len() > 0 && v.getVertexArray(0).len() > 0 ? v.getVertexArray(0).getVertex(0).p1.z : 0.0; }

        static bool regionOp(ClipType op, Vertex2Array a, Vertex2Array b, ref Vertex3Array result)
        {
            ClipperD c = new ClipperD(Precision);
            c.AddSubject(toPaths(a));
            if (b != null) c.AddClip(toPaths(b));
            PolyTreeD tree = new PolyTreeD();
            if (!c.Execute(op, FillRule.EvenOdd, tree)) return false;
            result = fromTree(tree, zOf(a));
            return result.len() > 0;
        }

        /// <summary>Union of two regions; false when nothing results.</summary>
        public static bool gRegionUnion(Vertex2Array a, Vertex2Array b, ref Vertex3Array result) { return regionOp(ClipType.Union, a, b, ref result); }
        /// <summary>a less b; false when nothing remains.</summary>
        public static bool gRegionDiff(Vertex2Array a, Vertex2Array b, ref Vertex3Array result) { return regionOp(ClipType.Difference, a, b, ref result); }
        /// <summary>Intersection of two regions; false when they do not overlap.</summary>
        public static bool gRegionSect(Vertex2Array a, Vertex2Array b, ref Vertex3Array result) { return regionOp(ClipType.Intersection, a, b, ref result); }

        /// <summary>The part of the region left of the (extended) line vx, as the outlines and holes of the
        /// pieces one after the other.</summary>
        public static Vertex2Array gRegionSlice(Vertex2Array region, Vertex vx)
        {
            Vertex2Array r = new Vertex2Array();
            Point3d mn = null, mx = null;
            foreach (VertexArray vl in region) { Point3d a = null, b = null; if (!vl.extents(ref a, ref b)) continue; mn = mn == null ? a : new Point3d(Math.Min(mn.x, a.x), Math.Min(mn.y, a.y)); mx = mx == null ? b : new Point3d(Math.Max(mx.x, b.x), Math.Max(mx.y, b.y)); }
            if (mn == null || vx.p1.isEqualTo(vx.p2)) return r;
            double big = 10 * (mn.distanceTo(mx) + mn.distanceTo(vx.p1) + 1);
            double ang = angle(vx.p1, vx.p2);
            Point3d s = polar(vx.p1, ang + Math.PI, big), e = polar(vx.p1, ang, big);
            Point3dArray half = new Point3dArray();
            half.append(s); half.append(e); half.append(polar(e, ang + Math.PI / 2, big)); half.append(polar(s, ang + Math.PI / 2, big));
            Vertex3Array res = null;
            if (gRegionSect(region, new Vertex2Array(new VertexArray().fromPoints(half, true)), ref res))
                foreach (Vertex2Array reg in res) r.append(reg);
            return r;
        }

        /// <summary>Splits the chain into the parts outside the region (visible) and inside it (hidden).</summary>
        public static bool gVlHide(VertexArray vl, Vertex2Array region, ref Vertex2Array vis, ref Vertex2Array hid)
        {
            vis = new Vertex2Array(); hid = new Vertex2Array();
            double z = vl.len() > 0 ? vl.getVertex(0).p1.z : 0;
            PathD line = new PathD();
            foreach (Point3d q in vl.pts(true, ArcTol)) line.Add(new PointD(q.x, q.y));
            if (vl.isClosed() && vl.len() > 0) line.Add(new PointD(vl.getVertex(0).p1.x, vl.getVertex(0).p1.y));
            foreach (ClipType op in new[] { ClipType.Difference, ClipType.Intersection })
            {
                ClipperD c = new ClipperD(Precision);
                c.AddOpenSubject(line);
                c.AddClip(toPaths(region));
                PathsD closed = new PathsD(), open = new PathsD();
                c.Execute(op, FillRule.EvenOdd, closed, open);
                foreach (PathD p in open) (op == ClipType.Difference ? vis : hid).append(fromPath(p, false, z));
            }
            return vis.len() + hid.len() > 0;
        }

        /// <summary>Sorts loose closed chains into regions (outline with its holes); withHoles false keeps
        /// only the outlines.</summary>
        public static Vertex3Array gVllRegions(Vertex2Array vll, bool withHoles)
        {
            Vertex3Array r = null;
            if (!regionOp(ClipType.Union, vll, null, ref r)) return new Vertex3Array();
            if (!withHoles) foreach (Vertex2Array reg in r) while (reg.len() > 1) reg.remove(reg.len() - 1);
            return r;
        }

        /// <summary>The chains merged into non-overlapping closed outlines (counter-clockwise) and holes
        /// (clockwise), one list.</summary>
        public static Vertex2Array gVllRegionsPrepare(Vertex2Array vll)
        {
            Vertex2Array r = new Vertex2Array();
            foreach (Vertex2Array reg in gVllRegions(vll, true))
                for (int i = 0; i < reg.len(); i++)
                {
                    VertexArray vl = reg.getVertexArray(i);
                    if ((i == 0) != (vl.area() > 0)) vl.revert();
                    r.append(vl);
                }
            return r;
        }

        /// <summary>Area (FL), centroid (PS) and second moments (IXX, IYY, IXY) of the region (holes taken off).</summary>
        public static DataItem gRegStatik(Vertex2Array region)
        {
            DataItem d = new DataItem();
            double fl = 0, sx = 0, sy = 0, ixx = 0, iyy = 0, ixy = 0;
            for (int i = 0; i < region.len(); i++)
            {
                Statics s = new Statics();
                if (!gPlStatics(region.getVertexArray(i).pts(true, ArcTol), ref s)) continue;
                double sg = i == 0 ? 1 : -1;
                fl += sg * s.fl; sx += sg * s.fl * s.ps.x; sy += sg * s.fl * s.ps.y;
                ixx += sg * (s.ixx + s.fl * s.ps.y * s.ps.y); iyy += sg * (s.iyy + s.fl * s.ps.x * s.ps.x); ixy += sg * (s.ixy + s.fl * s.ps.x * s.ps.y);
            }
            Point3d ps = fl != 0 ? new Point3d(sx / fl, sy / fl) : new Point3d();
            d.set("FL", fl);
            d.set("PS", ps);
            d.set("IXX", ixx - fl * ps.y * ps.y);
            d.set("IYY", iyy - fl * ps.x * ps.x);
            d.set("IXY", ixy - fl * ps.x * ps.y);
            return d;
        }

        /// <summary>Copies the chains of ex into vll.</summary>
        public static bool gVllExToVll(ref Vertex2Array vll, ref Vertex2ArrayEx ex)
        {
            vll = new Vertex2Array();
            if (ex != null) for (int i = 0; i < ex.len(); i++) vll.append(new VertexArray(ex.getVertexArray(i)));
            return vll.len() > 0;
        }

        /// <summary>Outlines of standard shapes around the origin (moved by ofs): 1 rectangle w×h, 13 rectangle
        /// w×h with corner radius r, 19 triangle of base w and height h, 22 circle (a negative size is the
        /// radius, a positive one the diameter). Other types give the w×h rectangle.</summary>
        public static VertexArray gOutline(int type, double[] size) { return gOutline(type, new Vector3d(), size); }
        public static VertexArray gOutline(int type, double a) { return gOutline(type, new Vector3d(), new[] { a }); }
        public static VertexArray gOutline(int type, double a, double b) { return gOutline(type, new Vector3d(), new[] { a, b }); }
        public static VertexArray gOutline(int type, Vector3d ofs, double[] size)
        {
            double w = size.Length > 0 ? size[0] : 1.0, h = size.Length > 1 ? size[1] : w;
            VertexArray r = new VertexArray();
            Point3dArray p = new Point3dArray();
            switch (type)
            {
                case 22:
                    {
                        double rad = w < 0 ? -w : w / 2;
                        r.append(new Vertex(new Point3d(rad, 0), new Point3d(-rad, 0), 1.0));
                        r.append(new Vertex(new Point3d(-rad, 0), new Point3d(rad, 0), 1.0));
                        break;
                    }
                case 19:
                    p.append(new Point3d(-w / 2, 0)); p.append(new Point3d(w / 2, 0)); p.append(new Point3d(0, h));
                    r.fromPoints(p, true);
                    break;
                case 13:
                    {
                        double rr = size.Length > 2 ? Math.Min(Math.Abs(size[2]), Math.Min(Math.Abs(w), Math.Abs(h)) / 2) : 0;
                        p.append(new Point3d(0, 0)); p.append(new Point3d(w, 0)); p.append(new Point3d(w, h)); p.append(new Point3d(0, h));
                        r = gVlFillet(new VertexArray().fromPoints(p, true), rr);
                        break;
                    }
                default:
                    p.append(new Point3d(0, 0)); p.append(new Point3d(w, 0)); p.append(new Point3d(w, h)); p.append(new Point3d(0, h));
                    r.fromPoints(p, true);
                    break;
            }
            return r.move(ofs ?? new Vector3d());
        }
    }
}
