// Stand-in for the kernel's geometric functions on Main (native core behind Cpl_Net): angles,
// polar points, intersections, distances, vertex-array functions (g*, gVl*, gVx*, gVll*, gPl*).
// They compute their results from their input; angles are radians, measured in the XY plane.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    /// <summary>Area properties of a polygon: fl the area, ps the centroid, ixx/iyy/ixy second moments about ps.</summary>
    public class Statics
    {
        public double fl;
        public Point3d ps = new Point3d();
        public double ixx;
        public double iyy;
        public double ixy;
    }

    public static partial class Main
    {
        const double Eps = 1e-9;

        // ---- angles ---------------------------------------------------------------------------

        /// <summary>Direction angle from p1 to p2 in the XY plane, 0..2π.</summary>
        public static double angle(Point3d p1, Point3d p2) { return gAng(Math.Atan2(p2.y - p1.y, p2.x - p1.x)); }

        /// <summary>The angle brought into 0..2π.</summary>
        public static double gAng(double a)
        {
            double t = 2 * Math.PI;
            a %= t;
            if (a < 0) a += t;
            if (a >= t - 1e-12) a = 0;
            return a;
        }

        public static double gDeg(double rad) { return rad * 180.0 / Math.PI; }
        public static double gRad(this double deg) { return deg * Math.PI / 180.0; }

        /// <summary>Included arc angle for a bulge, and the bulge for an included angle.</summary>
        public static double gAngBulg(double bulge) { return 4.0 * Math.Atan(bulge); }
        public static double gBulgAng(double ang) { return Math.Tan(ang / 4.0); }

        /// <summary>Chord length of an arc with radius r and included angle ang.</summary>
        public static double gSecLen(double r, double ang) { return Math.Abs(2.0 * r * Math.Sin(ang / 2.0)); }

        // ---- points -----------------------------------------------------------------------------

        /// <summary>Point at distance dist from p in direction ang.</summary>
        public static Point3d polar(Point3d p, double ang, double dist) { return new Point3d(p.x + dist * Math.Cos(ang), p.y + dist * Math.Sin(ang), p.z); }
        /// <summary>Vector of length dist in direction ang.</summary>
        public static Vector3d polar(double ang, double dist) { return new Vector3d(dist * Math.Cos(ang), dist * Math.Sin(ang), 0); }

        public static double disTance(Point3d p1, Point3d p2) { return p1.distanceTo(p2); }

        public static Point3d gMidp3d(Point3d p1, Point3d p2) { return new Point3d((p1.x + p2.x) / 2, (p1.y + p2.y) / 2, (p1.z + p2.z) / 2); }

        /// <summary>The point of pts nearest to p (p itself for an empty list).</summary>
        public static Point3d gNearP1(Point3d p, Point3dArray pts)
        {
            Point3d best = null; double bd = double.MaxValue;
            for (int i = 0; i < pts.len(); i++) { double d = pts.getPt(i).distanceTo(p); if (d < bd) { bd = d; best = pts.getPt(i); } }
            return best ?? p;
        }

        /// <summary>Distance of p2 from the line through p1 with direction angle w.</summary>
        public static double gPDistW(Point3d p1, Point3d p2, double w)
        {
            return Math.Abs(-(p2.x - p1.x) * Math.Sin(w) + (p2.y - p1.y) * Math.Cos(w));
        }

        /// <summary>Intersection of the lines p1-p2 and p3-p4 (XY plane). With onSegments the point must lie on
        /// both segments. False for parallel lines.</summary>
        public static bool inters(Point3d p1, Point3d p2, Point3d p3, Point3d p4, bool onSegments, ref Point3d result)
        {
            double d = (p2.x - p1.x) * (p4.y - p3.y) - (p2.y - p1.y) * (p4.x - p3.x);
            if (Math.Abs(d) < 1e-12) return false;
            double t = ((p3.x - p1.x) * (p4.y - p3.y) - (p3.y - p1.y) * (p4.x - p3.x)) / d;
            double u = ((p3.x - p1.x) * (p2.y - p1.y) - (p3.y - p1.y) * (p2.x - p1.x)) / d;
            if (onSegments && (t < -Eps || t > 1 + Eps || u < -Eps || u > 1 + Eps)) return false;
            result = new Point3d(p1.x + t * (p2.x - p1.x), p1.y + t * (p2.y - p1.y), p1.z + t * (p2.z - p1.z));
            return true;
        }

        /// <summary>Intersection of the line through p1 with direction dir (given as a point) with the plane
        /// through p3 with normal n (given as a point); with bounded the point must lie beyond p1 in dir.
        /// Null when the line runs parallel to the plane.</summary>
        public static Point3d gIntplan(Point3d p1, Point3d dir, Point3d p3, Point3d n, bool bounded)
        {
            Vector3d d = dir.asVector(), nv = n.asVector();
            double den = d.dotProduct(nv);
            if (Math.Abs(den) < 1e-12) return null;
            double t = new Vector3d(p1, p3).dotProduct(nv) / den;
            if (bounded && t < -Eps) return null;
            return p1.move(new Vector3d(d).scale(t));
        }

        /// <summary>Sorts the points along the vertex (by their parameter on it).</summary>
        public static Point3dArray gPlSortVx(Point3dArray pts, Vertex vx)
        {
            Point3dArray r = new Point3dArray();
            foreach (Point3d p in pts.OrderBy(p => vx.param(vx.lotp(p)))) r.append(p);
            return r;
        }

        /// <summary>[min, max] of the points.</summary>
        public static ArrayList gPlExtmax(Point3dArray pts)
        {
            ArrayList r = new ArrayList();
            if (pts.len() == 0) return r;
            r.Add(new Point3d(pts.Min(p => p.x), pts.Min(p => p.y), pts.Min(p => p.z)));
            r.Add(new Point3d(pts.Max(p => p.x), pts.Max(p => p.y), pts.Max(p => p.z)));
            return r;
        }

        /// <summary>Area, centroid and second moments of the closed polygon through pts; false under 3 points or no area.</summary>
        public static bool gPlStatics(Point3dArray pts, ref Statics s)
        {
            int n = pts.len();
            if (n > 1 && pts.getPt(0).isEqualTo(pts.getPt(n - 1))) n--;
            if (n < 3) return false;
            double a = 0, cx = 0, cy = 0, ixx = 0, iyy = 0, ixy = 0;
            for (int i = 0; i < n; i++)
            {
                Point3d p = pts.getPt(i), q = pts.getPt((i + 1) % n);
                double c = p.x * q.y - q.x * p.y;
                a += c; cx += (p.x + q.x) * c; cy += (p.y + q.y) * c;
                ixx += (p.y * p.y + p.y * q.y + q.y * q.y) * c;
                iyy += (p.x * p.x + p.x * q.x + q.x * q.x) * c;
                ixy += (p.x * q.y + 2 * p.x * p.y + 2 * q.x * q.y + q.x * p.y) * c;
            }
            a /= 2;
            if (Math.Abs(a) < 1e-12) return false;
            if (s == null) s = new Statics();
            cx /= 6 * a; cy /= 6 * a;
            double sg = Math.Sign(a);
            s.fl = Math.Abs(a);
            s.ps = new Point3d(cx, cy, pts.getPt(0).z);
            s.ixx = sg * ixx / 12 - s.fl * cy * cy;
            s.iyy = sg * iyy / 12 - s.fl * cx * cx;
            s.ixy = sg * ixy / 24 - s.fl * cx * cy;
            return true;
        }

        /// <summary>Rounds a value to prec decimals of the unit (imperial units: to 1/2^prec).</summary>
        public static double gRndUnit(double val, int prec, lUnit unit)
        {
            if ((int)unit == 1 || (int)unit == 2) { double f = Math.Pow(2, prec); return Math.Round(val * f) / f; }
            return Math.Round(val, Math.Max(0, Math.Min(15, prec)));
        }

        // ---- matrices ---------------------------------------------------------------------------

        /// <summary>The current user coordinate system: the host shell works in world coordinates.</summary>
        public static Matrix3d gMtxUcs() { return new Matrix3d(); }

        /// <summary>View matrix looking along dir at target: world to view (or view to world with toWorld).</summary>
        public static Matrix3d gMtxView(Vector3d dir, Point3d target, bool toWorld)
        {
            Matrix3d m = new Matrix3d().setToPlaneToWorld(new Vector3d(dir).scale(-1));
            m.setTranslation(target.asVector());
            return toWorld ? m : m.invert();
        }

        // ---- vertices ---------------------------------------------------------------------------

        /// <summary>Bulge of the arc p1 → p2 → p3 (through p2); false for collinear points.</summary>
        public static bool gArc3pBulg(Point3d p1, Point3d p2, Point3d p3, ref double bulge)
        {
            double cr = (p2.x - p1.x) * (p3.y - p1.y) - (p2.y - p1.y) * (p3.x - p1.x);
            if (Math.Abs(cr) < 1e-12) { bulge = 0; return false; }
            double a1 = angle(p1, p2), a2 = angle(p2, p3);
            double d = a2 - a1; // half the included angle, from the tangent-chord rule
            while (d > Math.PI) d -= 2 * Math.PI;
            while (d < -Math.PI) d += 2 * Math.PI;
            bulge = Math.Tan(d / 2);
            return true;
        }

        /// <summary>Bulge of the arc from p1 to p2 around centre c, running the short way.</summary>
        public static double gArcmpBulg(Point3d c, Point3d p1, Point3d p2)
        {
            double d = Math.Atan2(p2.y - c.y, p2.x - c.x) - Math.Atan2(p1.y - c.y, p1.x - c.x);
            while (d > Math.PI) d -= 2 * Math.PI;
            while (d < -Math.PI) d += 2 * Math.PI;
            return Math.Tan(d / 4);
        }

        /// <summary>Intersection of the two extended vertices nearest to near (null if none).</summary>
        public static Point3d gVxIntNear(Vertex v1, Vertex v2, Point3d near)
        {
            Point3d r = null;
            return v1.intNear(v2, near, ref r) ? r : null;
        }

        /// <summary>Whether v1 and v2 run tangent (same direction line) at p.</summary>
        public static bool gVxIsTang(Vertex v1, Vertex v2, Point3d p)
        {
            double d = Math.Abs(gAng(v1.wTan(p) - v2.wTan(p)));
            return d < 1e-6 || Math.Abs(d - Math.PI) < 1e-6 || Math.Abs(d - 2 * Math.PI) < 1e-6;
        }

        /// <summary>Tangent direction of the vertex at p, radians.</summary>
        public static double gVxWrad(Vertex vx, Point3d p) { return vx.wTan(p); }

        /// <summary>Octant 0..7 of the vertex direction (0 along +X, 2 along +Y, 4 along -X, 6 along -Y;
        /// odd numbers between).</summary>
        public static int gVxOktant(Vertex vx)
        {
            double a = angle(vx.p1, vx.p2);
            for (int k = 0; k < 8; k += 2) if (Math.Abs(gAng(a - k * Math.PI / 4 + 1e-9) - 1e-9) < 1e-9) return k;
            return (int)(a / (Math.PI / 2)) * 2 + 1;
        }
        public static int[] gVlOktant(VertexArray vl) { return vl.Select(gVxOktant).ToArray(); }

        /// <summary>The vertex of vl on which p lies.</summary>
        public static bool gVxSearch(VertexArray vl, Point3d p, ref Vertex vx)
        {
            for (int i = 0; i < vl.len(); i++) if (vl.getVertex(i).isPoint(p)) { vx = vl.getVertex(i); return true; }
            return false;
        }

        /// <summary>The vertex of vl nearest to p.</summary>
        public static Vertex gVxSearchNear(VertexArray vl, Point3d p)
        {
            Vertex best = null; double bd = double.MaxValue;
            foreach (Vertex v in vl)
            {
                Point3d f = v.lotp(p);
                double t = v.param(f);
                Point3d q = t < 0 ? v.p1 : t > 1 ? v.p2 : f;
                double d = q.distanceTo(p);
                if (d < bd) { bd = d; best = v; }
            }
            return best;
        }

        // ---- vertex arrays ----------------------------------------------------------------------

        /// <summary>Flattens the chain to z = 0.</summary>
        public static bool g2d(ref VertexArray vl)
        {
            foreach (Vertex v in vl) { v.p1.z = 0; v.p2.z = 0; }
            return true;
        }

        /// <summary>Whether any vertex is an arc.</summary>
        public static bool gVlBulgp(VertexArray vl) { return vl.Any(v => v.isArc()); }

        public static bool gVlEqual(VertexArray a, VertexArray b, double tol) { return a.Equal(b, tol); }

        public static ArrayList gVlExtmax(VertexArray vl)
        {
            ArrayList r = new ArrayList();
            Point3d mn = null, mx = null;
            if (vl.extents(ref mn, ref mx)) { r.Add(mn); r.Add(mx); }
            return r;
        }

        public static ArrayList gVllExtmax(Vertex2Array vll)
        {
            Point3dArray pts = new Point3dArray();
            foreach (VertexArray vl in vll) { Point3d mn = null, mx = null; if (vl.extents(ref mn, ref mx)) { pts.append(mn); pts.append(mx); } }
            return gPlExtmax(pts);
        }

        /// <summary>Width (X extent) of the chain; dflt for an empty one.</summary>
        public static double gVlExtmaxX(VertexArray vl) { return gVlExtmaxX(vl, 0.0); }
        public static double gVlExtmaxX(VertexArray vl, double dflt) { Point3d a = null, b = null; return vl.extents(ref a, ref b) ? b.x - a.x : dflt; }
        /// <summary>Height (Y extent) of the chain; dflt for an empty one.</summary>
        public static double gVlExtmaxY(VertexArray vl) { return gVlExtmaxY(vl, 0.0); }
        public static double gVlExtmaxY(VertexArray vl, double dflt) { Point3d a = null, b = null; return vl.extents(ref a, ref b) ? b.y - a.y : dflt; }

        /// <summary>The bounding rectangle of the chain grown by d on every side, counter-clockwise from the lower left.</summary>
        public static VertexArray gVlExtrect(VertexArray vl, double d)
        {
            Point3d a = null, b = null;
            VertexArray r = new VertexArray();
            if (!vl.extents(ref a, ref b)) return r;
            Point3dArray p = new Point3dArray();
            p.append(new Point3d(a.x - d, a.y - d, a.z)); p.append(new Point3d(b.x + d, a.y - d, a.z));
            p.append(new Point3d(b.x + d, b.y + d, a.z)); p.append(new Point3d(a.x - d, b.y + d, a.z));
            return r.fromPoints(p, true);
        }

        /// <summary>A named point of the chain's bounding box: L/R/M (or C) for x, B/U, T/O, M (or C) for y,
        /// e.g. "LB", "RT", "MM"; "S"/"E" the start and end point.</summary>
        public static Point3d gVlPoint(VertexArray vl, string key)
        {
            if (vl.len() == 0) return null;
            string k = (key ?? "").ToUpperInvariant();
            if (k == "S" || k == "START") return new Point3d(vl.getVertex(0).p1);
            if (k == "E" || k == "END") return new Point3d(vl.getVertex(-1).p2);
            Point3d a = null, b = null;
            vl.extents(ref a, ref b);
            double x = (a.x + b.x) / 2, y = (a.y + b.y) / 2;
            if (k.Length > 0) { char c = k[0]; if (c == 'L') x = a.x; else if (c == 'R') x = b.x; }
            char cy = k.Length > 1 ? k[1] : k.Length == 1 ? k[0] : 'M';
            if (cy == 'B' || cy == 'U') y = a.y; else if (cy == 'T' || cy == 'O') y = b.y;
            return new Point3d(x, y, a.z);
        }

        /// <summary>Whether p lies inside the closed chain (arcs followed); onBorder says how points on the
        /// outline count (default: inside).</summary>
        public static bool gVlPtInside(VertexArray vl, Point3d p) { return gVlPtInside(vl, p, true); }
        public static bool gVlPtInside(VertexArray vl, Point3d p, bool onBorder)
        {
            if (vl.isPoint(p)) return onBorder;
            Point3dArray pts = vl.pts(true, 0.001);
            bool inside = false;
            int n = pts.len();
            for (int i = 0, j = n - 1; i < n; j = i++)
            {
                Point3d a = pts.getPt(i), b = pts.getPt(j);
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }

        /// <summary>Makes a closed chain run counter-clockwise.</summary>
        public static bool gVlOrientSet(ref VertexArray vl)
        {
            if (vl.area() < 0) { vl.revert(); return true; }
            return false;
        }

        /// <summary>The chain in normal form (a copy; closed ones counter-clockwise).</summary>
        public static VertexArray gVlNormal(VertexArray vl) { return new VertexArray(vl).norm(); }

        public static Vertex2Array gVlToVll(VertexArray vl) { return new Vertex2Array(vl); }

        /// <summary>The part of the chain from p1 to p2 (both taken onto the chain; from the start or to the
        /// end where one is null).</summary>
        public static VertexArray gVlCut(VertexArray vl, Point3d p1, Point3d p2)
        {
            double l1 = p1 == null ? 0 : distAlong(vl, p1), l2 = p2 == null ? vl.geomLength() : distAlong(vl, p2);
            bool rev = l1 > l2;
            if (rev) { double t = l1; l1 = l2; l2 = t; }
            VertexArray r = new VertexArray();
            double s = 0;
            foreach (Vertex v in vl)
            {
                double len = v.bulgLen(), e = s + len;
                if (e > l1 + Eps && s < l2 - Eps && len > 0)
                {
                    double t0 = Math.Max(0, (l1 - s) / len), t1 = Math.Min(1, (l2 - s) / len);
                    r.append(subVertex(v, t0, t1));
                }
                s = e;
            }
            return rev ? r.revert() : r;
        }

        static Vertex subVertex(Vertex v, double t0, double t1)
        {
            return new Vertex(v.pointAtParam(t0), v.pointAtParam(t1), v.isArc() ? Math.Tan(v.arcAngle() * (t1 - t0) / 4) : 0.0);
        }

        /// <summary>Distance along the chain to the point of it nearest to p.</summary>
        static double distAlong(VertexArray vl, Point3d p)
        {
            double s = 0, best = 0, bd = double.MaxValue;
            foreach (Vertex v in vl)
            {
                double len = v.bulgLen();
                double t = Math.Min(1, Math.Max(0, v.param(v.lotp(p))));
                double d = v.pointAtParam(t).distanceTo(p);
                if (d < bd - 1e-12) { bd = d; best = s + t * len; }
                s += len;
            }
            return best;
        }

        /// <summary>The chain with extra vertex breaks at the given points (those on it).</summary>
        public static VertexArray gVlSplit(VertexArray vl, Point3dArray pts)
        {
            VertexArray r = new VertexArray();
            foreach (Vertex v in vl)
            {
                List<double> ts = new List<double>();
                foreach (Point3d p in pts) if (v.isPoint(p)) { double t = v.param(v.lotp(p)); if (t > 1e-9 && t < 1 - 1e-9) ts.Add(t); }
                ts.Sort();
                double t0 = 0;
                foreach (double t in ts.Distinct()) { r.append(subVertex(v, t0, t)); t0 = t; }
                r.append(subVertex(v, t0, 1));
            }
            return r;
        }

        /// <summary>The chain broken at the given points into separate pieces.</summary>
        public static Vertex2Array gVlBreak(VertexArray vl, Point3dArray pts)
        {
            VertexArray s = gVlSplit(vl, pts);
            Vertex2Array r = new Vertex2Array();
            VertexArray cur = new VertexArray();
            foreach (Vertex v in s)
            {
                cur.append(v);
                if (pts.indexOf(v.p2, 1e-6) >= 0) { r.append(cur); cur = new VertexArray(); }
            }
            if (cur.len() > 0) r.append(cur);
            return r;
        }

        /// <summary>Splits every arc into pieces whose chord stays within tol of the arc (as lines).</summary>
        public static VertexArray gVlSplitDif(VertexArray vl, double tol)
        {
            VertexArray r = new VertexArray();
            foreach (Vertex v in vl)
            {
                if (!v.isArc()) { r.append(new Vertex(v)); continue; }
                VertexArray one = new VertexArray(v);
                Point3dArray p = one.pts(true, tol);
                for (int i = 0; i + 1 < p.len(); i++) r.append(new Vertex(p.getPt(i), p.getPt(i + 1)));
            }
            return r;
        }

        /// <summary>Rounds the corners between consecutive lines with radius r.</summary>
        public static VertexArray gVlFillet(VertexArray vl, double r)
        {
            List<Vertex> v = vl.Select(x => new Vertex(x)).ToList();
            bool closed = vl.isClosed();
            VertexArray res = new VertexArray();
            int n = v.Count;
            if (n == 0 || r <= 0) return new VertexArray(vl);
            Vertex[] arcs = new Vertex[n];
            for (int i = 0; i < n; i++)
            {
                int j = i + 1;
                if (j == n) { if (!closed) break; j = 0; }
                Vertex a = v[i], b = v[j];
                if (a.isArc() || b.isArc()) continue;
                double t = gAng(angle(b.p1, b.p2) - angle(a.p1, a.p2));
                if (t > Math.PI) t -= 2 * Math.PI;
                if (Math.Abs(t) < 1e-9 || Math.Abs(Math.Abs(t) - Math.PI) < 1e-9) continue;
                double cut = r * Math.Tan(Math.Abs(t) / 2);
                if (cut > a.bulgLen() + Eps || cut > b.bulgLen() + Eps) continue;
                Point3d pa = polar(a.p2, angle(a.p2, a.p1), cut), pb = polar(b.p1, angle(b.p1, b.p2), cut);
                a.p2 = pa; b.p1 = pb;
                arcs[i] = new Vertex(pa, pb, Math.Tan(t / 4));
            }
            for (int i = 0; i < n; i++) { res.append(v[i]); if (arcs[i] != null) res.append(arcs[i]); }
            return res;
        }

        /// <summary>Outline of the chain drawn with thickness d (d/2 to each side), as closed chains.</summary>
        public static Vertex2Array gVlThick(VertexArray vl, double d)
        {
            Vertex2Array r = new Vertex2Array();
            if (vl.len() == 0) return r;
            VertexArray left = new VertexArray(vl).offset(-d / 2), right = new VertexArray(vl).offset(d / 2);
            if (vl.isClosed()) { r.append(left.norm()); r.append(right.norm()); return r; }
            VertexArray o = new VertexArray(right);
            o.append(new Vertex(right.getVertex(-1).p2, left.getVertex(-1).p2));
            o.append(left.revert());
            o.append(new Vertex(o.getVertex(-1).p2, o.getVertex(0).p1));
            r.append(o.norm());
            return r;
        }

        /// <summary>Projects the chain by the view matrix (arcs split within tol) and drops z.</summary>
        public static VertexArray gVlProjeMtx(VertexArray vl, Matrix3d mtx, double tol)
        {
            VertexArray r = gVlSplitDif(vl, tol).transformBy(mtx);
            foreach (Vertex v in r) { v.p1.z = 0; v.p2.z = 0; }
            return r;
        }

        /// <summary>Projects the chain by mtx along dir onto the plane z = 0 of mtx (arcs split within tol).</summary>
        public static VertexArray gVlProjeMtx1(VertexArray vl, Matrix3d mtx, Vector3d dir, double tol)
        {
            VertexArray r = gVlSplitDif(vl, tol).transformBy(mtx);
            Vector3d d = dir == null || Math.Abs(dir.z) < 1e-12 ? Vector3d.kZAxis : dir;
            foreach (Vertex v in r)
                foreach (Point3d p in new[] { v.p1, v.p2 }) { double t = -p.z / d.z; p.x += t * d.x; p.y += t * d.y; p.z = 0; }
            return r;
        }

        /// <summary>Splits the chain into its runs of collinear (or same-arc) vertices.</summary>
        public static bool gVlSegm(ref Vertex2Array vll, VertexArray vl)
        {
            vll = new Vertex2Array();
            VertexArray cur = null;
            foreach (Vertex v in vl)
            {
                Vertex last = cur == null || cur.len() == 0 ? null : cur.getVertex(-1);
                bool same = last != null && !last.isArc() && !v.isArc() && last.p2.isEqualTo(v.p1) && Math.Abs(gAng(angle(last.p1, last.p2) - angle(v.p1, v.p2) + 1e-9) - 1e-9) < 1e-9;
                if (!same) { cur = new VertexArray(); vll.append(cur); }
                cur.append(new Vertex(v));
            }
            return vll.len() > 0;
        }

        /// <summary>For each vertex, the indices of the vertices running against it (mirror pairs: antiparallel
        /// and overlapping), as the left/right map of a profile.</summary>
        public static bool gVlSegmMirp(ref int[][] map, VertexArray vl)
        {
            int n = vl.len();
            map = new int[n][];
            for (int i = 0; i < n; i++)
            {
                Vertex a = vl.getVertex(i);
                List<int> l = new List<int>();
                for (int j = 0; j < n; j++)
                {
                    if (j == i) continue;
                    Vertex b = vl.getVertex(j);
                    if (a.isArc() || b.isArc()) continue;
                    if (Math.Abs(Math.Abs(gAng(angle(a.p1, a.p2) - angle(b.p1, b.p2)) - Math.PI)) > 1e-6) continue;
                    double t1 = a.param(b.p1), t2 = a.param(b.p2);
                    if (Math.Max(t1, t2) > 1e-9 && Math.Min(t1, t2) < 1 - 1e-9) l.Add(j);
                }
                map[i] = l.ToArray();
            }
            return n > 0;
        }

        /// <summary>Joins loose segments into chains; outl the outline (the chain with the largest area), vll all chains.</summary>
        public static bool gVlOutl(VertexArray vl, ref VertexArray outl, ref Vertex2Array vll)
        {
            List<Vertex> rest = vl.Select(v => new Vertex(v)).ToList();
            vll = new Vertex2Array();
            while (rest.Count > 0)
            {
                VertexArray c = new VertexArray(rest[0]); rest.RemoveAt(0);
                bool grown = true;
                while (grown && !c.isClosed())
                {
                    grown = false;
                    for (int i = 0; i < rest.Count; i++)
                    {
                        Vertex v = rest[i];
                        if (v.p1.isEqualTo(c.getVertex(-1).p2, 1e-6)) { c.append(v); }
                        else if (v.p2.isEqualTo(c.getVertex(-1).p2, 1e-6)) { c.append(v.reverse()); }
                        else continue;
                        rest.RemoveAt(i); grown = true; break;
                    }
                }
                vll.append(c);
            }
            outl = vll.OrderByDescending(c => Math.Abs(c.area())).FirstOrDefault();
            if (outl != null) outl = new VertexArray(outl).norm();
            return outl != null;
        }
    }
}
