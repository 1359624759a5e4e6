// Stand-in for the kernel's vertex types (native core behind Cpl_Net): Vertex (a line or arc segment
// p1→p2 with a bulge = tan(arc angle / 4), positive counter-clockwise), VertexArray (a chain of such
// segments), Vertex2Array / Vertex3Array / Vertex3ArrayEx (lists of chains and lists of lists) and
// Point3dArray. The geometry is computed in the XY plane; z is carried along.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cpl_Net
{
    public class Vertex
    {
        public Point3d p1;
        public Point3d p2;
        public double bulg;

        public Vertex() { p1 = new Point3d(); p2 = new Point3d(); }
        public Vertex(Point3d p1, Point3d p2) : this(p1, p2, 0.0) { }
        public Vertex(Point3d p1, Point3d p2, double bulg) { this.p1 = new Point3d(p1); this.p2 = new Point3d(p2); this.bulg = bulg; }
        public Vertex(Vertex v) { p1 = new Point3d(v.p1); p2 = new Point3d(v.p2); bulg = v.bulg; }

        public bool isArc() { return Math.Abs(bulg) > 1e-12; }
        public double chord() { return Math.Sqrt((p2.x - p1.x) * (p2.x - p1.x) + (p2.y - p1.y) * (p2.y - p1.y)); }

        /// <summary>Centre of the arc (the chord's midpoint for a line).</summary>
        public Point3d center()
        {
            Point3d m = new Point3d((p1.x + p2.x) / 2, (p1.y + p2.y) / 2, (p1.z + p2.z) / 2);
            if (!isArc()) return m;
            double dx = p2.x - p1.x, dy = p2.y - p1.y;
            double f = (1 - bulg * bulg) / (4 * bulg);
            return new Point3d(m.x - dy * f, m.y + dx * f, m.z);
        }
        public Point3d cen() { return center(); }

        public double radius() { return isArc() ? Math.Abs(chord() * (1 + bulg * bulg) / (4 * bulg)) : 0.0; }

        /// <summary>Included angle of the arc, signed (0 for a line).</summary>
        public double arcAngle() { return 4 * Math.Atan(bulg); }

        /// <summary>Point halfway along the segment.</summary>
        public Point3d mid()
        {
            Point3d m = new Point3d((p1.x + p2.x) / 2, (p1.y + p2.y) / 2, (p1.z + p2.z) / 2);
            if (!isArc()) return m;
            double dx = p2.x - p1.x, dy = p2.y - p1.y, s = bulg / 2;
            return new Point3d(m.x + dy * s, m.y - dx * s, m.z);
        }

        /// <summary>Length along the segment (arc length for an arc).</summary>
        public double bulgLen() { return isArc() ? radius() * Math.Abs(arcAngle()) : p1.distanceTo(p2); }

        /// <summary>Foot of the perpendicular from p on the segment's line or circle.</summary>
        public Point3d lotp(Point3d p)
        {
            if (isArc())
            {
                Point3d c = center(); double r = radius();
                double dx = p.x - c.x, dy = p.y - c.y, l = Math.Sqrt(dx * dx + dy * dy);
                if (l < 1e-12) return new Point3d(p1);
                return new Point3d(c.x + dx / l * r, c.y + dy / l * r, p.z);
            }
            double ux = p2.x - p1.x, uy = p2.y - p1.y, uz = p2.z - p1.z, uu = ux * ux + uy * uy + uz * uz;
            if (uu < 1e-24) return new Point3d(p1);
            double t = ((p.x - p1.x) * ux + (p.y - p1.y) * uy + (p.z - p1.z) * uz) / uu;
            return new Point3d(p1.x + t * ux, p1.y + t * uy, p1.z + t * uz);
        }

        /// <summary>Direction angle of the tangent at p (in the running direction).</summary>
        public double wTan(Point3d p)
        {
            if (!isArc()) return Main.angle(p1, p2);
            Point3d c = center();
            double a = Math.Atan2(p.y - c.y, p.x - c.x);
            return Main.gAng(bulg > 0 ? a + Math.PI / 2 : a - Math.PI / 2);
        }

        /// <summary>Parameter of p along the segment: 0 at p1, 1 at p2 (angle-based on arcs).</summary>
        internal double param(Point3d p)
        {
            if (isArc())
            {
                Point3d c = center();
                double a0 = Math.Atan2(p1.y - c.y, p1.x - c.x), a = Math.Atan2(p.y - c.y, p.x - c.x), tot = arcAngle();
                double d = a - a0;
                if (tot > 0) { while (d < -1e-12) d += 2 * Math.PI; while (d > 2 * Math.PI) d -= 2 * Math.PI; }
                else { while (d > 1e-12) d -= 2 * Math.PI; while (d < -2 * Math.PI) d += 2 * Math.PI; }
                // a point just before p1 on the circle reads as a full turn: take it as slightly negative
                if (Math.Abs(d) > Math.Abs(tot) && Math.Abs(d) > Math.PI * 2 - 1e-9) d = 0;
                return d / tot;
            }
            double ux = p2.x - p1.x, uy = p2.y - p1.y, uu = ux * ux + uy * uy;
            if (uu < 1e-24) return 0;
            return ((p.x - p1.x) * ux + (p.y - p1.y) * uy) / uu;
        }

        internal Point3d pointAtParam(double t)
        {
            if (isArc())
            {
                Point3d c = center(); double r = radius();
                double a0 = Math.Atan2(p1.y - c.y, p1.x - c.x) + t * arcAngle();
                return new Point3d(c.x + r * Math.Cos(a0), c.y + r * Math.Sin(a0), p1.z + t * (p2.z - p1.z));
            }
            return new Point3d(p1.x + t * (p2.x - p1.x), p1.y + t * (p2.y - p1.y), p1.z + t * (p2.z - p1.z));
        }

        /// <summary>Whether p lies on the segment (within tolerance).</summary>
        public bool isPoint(Point3d p) { return isPoint(p, 1e-4); }
        public bool isPoint(Point3d p, double tol)
        {
            if (p == null) return false;
            if (p.distanceTo(p1) <= tol || p.distanceTo(p2) <= tol) return true;
            Point3d f = lotp(p);
            if (Math.Sqrt((f.x - p.x) * (f.x - p.x) + (f.y - p.y) * (f.y - p.y)) > tol) return false;
            double t = param(f), len = bulgLen();
            return len > 0 && t * len >= -tol && (t - 1) * len <= tol;
        }

        /// <summary>Offsets the segment in place by d to the right of its running direction (left for
        /// negative d); an arc keeps its centre and angle. Returns this.</summary>
        public Vertex offset(double d)
        {
            if (isArc())
            {
                Point3d c = center(); double r = radius();
                // to the right of a counter-clockwise arc is away from its centre
                double nr = bulg > 0 ? r + d : r - d;
                double f = r > 0 ? nr / r : 1;
                p1 = new Point3d(c.x + (p1.x - c.x) * f, c.y + (p1.y - c.y) * f, p1.z);
                p2 = new Point3d(c.x + (p2.x - c.x) * f, c.y + (p2.y - c.y) * f, p2.z);
                return this;
            }
            double l = chord();
            if (l < 1e-12) return this;
            double nx = (p2.y - p1.y) / l * d, ny = -(p2.x - p1.x) / l * d;
            p1 = new Point3d(p1.x + nx, p1.y + ny, p1.z);
            p2 = new Point3d(p2.x + nx, p2.y + ny, p2.z);
            return this;
        }

        /// <summary>A reversed copy.</summary>
        public Vertex reverse() { return new Vertex(p2, p1, -bulg); }
        /// <summary>Reverses this segment in place and returns it.</summary>
        public Vertex revert() { Point3d t = p1; p1 = p2; p2 = t; bulg = -bulg; return this; }

        public Vertex move(Vector3d v) { p1 = p1.move(v); p2 = p2.move(v); return this; }

        public Vertex rotate(double ang, Point3d center) { return transformBy(new Matrix3d().setToRotation(ang, Vector3d.kZAxis, center)); }

        public Vertex transformBy(Matrix3d m)
        {
            p1 = p1.getTransformedCopy(m); p2 = p2.getTransformedCopy(m);
            if (m.det() < 0) bulg = -bulg;
            return this;
        }

        /// <summary>Sets the start point; keepArc keeps an arc on its circle (the bulge follows).</summary>
        public Vertex setStartPoint(Point3d p) { return setStartPoint(p, false); }
        public Vertex setStartPoint(Point3d p, bool keepArc)
        {
            if (keepArc && isArc()) { Point3d c = center(); p1 = new Point3d(p); bulg = bulgFromCenter(c, bulg > 0); }
            else p1 = new Point3d(p);
            return this;
        }
        public Vertex setEndPoint(Point3d p) { return setEndPoint(p, false); }
        public Vertex setEndPoint(Point3d p, bool keepArc)
        {
            if (keepArc && isArc()) { Point3d c = center(); p2 = new Point3d(p); bulg = bulgFromCenter(c, bulg > 0); }
            else p2 = new Point3d(p);
            return this;
        }

        double bulgFromCenter(Point3d c, bool ccw)
        {
            double a1 = Math.Atan2(p1.y - c.y, p1.x - c.x), a2 = Math.Atan2(p2.y - c.y, p2.x - c.x);
            double d = a2 - a1;
            if (ccw) { while (d <= 0) d += 2 * Math.PI; } else { while (d >= 0) d -= 2 * Math.PI; }
            return Math.Tan(d / 4);
        }

        /// <summary>Intersections with another segment; flag says which ones count beyond their ends.</summary>
        public Point3dArray intersectWith(Vertex o) { return intersectWith(o, VertexIntFlag.BOUNDED); }
        public Point3dArray intersectWith(Vertex o, VertexIntFlag flag)
        {
            bool extThis = flag == VertexIntFlag.EXTEND_THIS || flag == VertexIntFlag.EXTENDED;
            bool extOther = flag == VertexIntFlag.VERTEX_SECOND || flag == VertexIntFlag.EXTENDED;
            Point3dArray r = new Point3dArray();
            foreach (Point3d p in Geom.RawIntersections(this, o))
                if ((extThis ? isOnCarrier(p) : isPoint(p)) && (extOther ? o.isOnCarrier(p) : o.isPoint(p)) && r.indexOf(p, 1e-6) < 0)
                    r.append(p);
            return r;
        }

        /// <summary>The intersections within both segments, compared with the kernel's tolerance of the given kind.</summary>
        public Point3dArray intersectWith(Vertex o, Eps_GeoConstruct eps)
        {
            double tol = Point3d.Tol;
            Point3dArray r = new Point3dArray();
            foreach (Point3d p in Geom.RawIntersections(this, o))
                if (isPoint(p, tol) && o.isPoint(p, tol) && r.indexOf(p, tol) < 0) r.append(p);
            return r;
        }

        // on the infinite line, or anywhere on the full circle
        internal bool isOnCarrier(Point3d p) { return true; }

        /// <summary>The intersection of the two extended segments nearest to near; false if none.</summary>
        public bool intNear(Vertex o, Point3d near, ref Point3d result)
        {
            Point3dArray pts = intersectWith(o, VertexIntFlag.EXTENDED);
            if (pts.len() == 0) return false;
            result = Main.gNearP1(near ?? p2, pts);
            return true;
        }
    }

    internal static class Geom
    {
        /// <summary>Intersections of the carriers (infinite lines / full circles) of two segments.</summary>
        internal static List<Point3d> RawIntersections(Vertex a, Vertex b)
        {
            var r = new List<Point3d>();
            if (!a.isArc() && !b.isArc())
            {
                double x1 = a.p1.x, y1 = a.p1.y, x2 = a.p2.x, y2 = a.p2.y, x3 = b.p1.x, y3 = b.p1.y, x4 = b.p2.x, y4 = b.p2.y;
                double den = (x1 - x2) * (y3 - y4) - (y1 - y2) * (x3 - x4);
                if (Math.Abs(den) < 1e-12) return r;
                double t = ((x1 - x3) * (y3 - y4) - (y1 - y3) * (x3 - x4)) / den;
                r.Add(new Point3d(x1 + t * (x2 - x1), y1 + t * (y2 - y1), a.p1.z + t * (a.p2.z - a.p1.z)));
                return r;
            }
            if (a.isArc() && b.isArc()) return CircleCircle(a.center(), a.radius(), b.center(), b.radius(), a.p1.z);
            Vertex line = a.isArc() ? b : a, arc = a.isArc() ? a : b;
            return LineCircle(line.p1, line.p2, arc.center(), arc.radius());
        }

        internal static List<Point3d> LineCircle(Point3d p1, Point3d p2, Point3d c, double rad)
        {
            var r = new List<Point3d>();
            double dx = p2.x - p1.x, dy = p2.y - p1.y, fx = p1.x - c.x, fy = p1.y - c.y;
            double A = dx * dx + dy * dy, B = 2 * (fx * dx + fy * dy), C = fx * fx + fy * fy - rad * rad;
            if (A < 1e-24) return r;
            double disc = B * B - 4 * A * C;
            if (disc < -1e-9 * Math.Max(1, B * B)) return r;
            disc = Math.Max(0, disc);
            double s = Math.Sqrt(disc);
            foreach (double t in disc == 0 ? new[] { -B / (2 * A) } : new[] { (-B - s) / (2 * A), (-B + s) / (2 * A) })
                r.Add(new Point3d(p1.x + t * dx, p1.y + t * dy, p1.z + t * (p2.z - p1.z)));
            return r;
        }

        internal static List<Point3d> CircleCircle(Point3d c1, double r1, Point3d c2, double r2, double z)
        {
            var r = new List<Point3d>();
            double dx = c2.x - c1.x, dy = c2.y - c1.y, d = Math.Sqrt(dx * dx + dy * dy);
            if (d < 1e-12 || d > r1 + r2 + 1e-9 || d < Math.Abs(r1 - r2) - 1e-9) return r;
            double a = (r1 * r1 - r2 * r2 + d * d) / (2 * d), h = Math.Sqrt(Math.Max(0, r1 * r1 - a * a));
            double mx = c1.x + a * dx / d, my = c1.y + a * dy / d;
            r.Add(new Point3d(mx + h * dy / d, my - h * dx / d, z));
            if (h > 1e-12) r.Add(new Point3d(mx - h * dy / d, my + h * dx / d, z));
            return r;
        }
    }

    public class VertexArray : IEnumerable<Vertex>
    {
        internal readonly List<Vertex> vx = new List<Vertex>();
        // a single point appended to an empty chain, waiting for the next point
        Point3d start;

        public VertexArray() { }
        public VertexArray(Vertex v) { if (v != null) vx.Add(new Vertex(v)); }
        public VertexArray(VertexArray o) { if (o != null) { foreach (Vertex v in o.vx) vx.Add(new Vertex(v)); start = o.start == null ? null : new Point3d(o.start); } }
        public VertexArray(Point3dArray pts, bool closed) { fromPoints(pts, closed); }

        public IEnumerator<Vertex> GetEnumerator() { return vx.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return vx.GetEnumerator(); }

        public int len() { return vx.Count; }

        int idx(int i) { return i < 0 ? vx.Count + i : i; }

        /// <summary>Segment i; negative i counts from the end (-1 is the last).</summary>
        public Vertex getVertex(int i) { return vx[idx(i)]; }
        public VertexArray setVertexAt(int i, Vertex v) { vx[idx(i)] = v; return this; }
        public VertexArray insertAt(int i, Vertex v) { vx.Insert(idx(i), v); return this; }
        public VertexArray remove(int i) { vx.RemoveAt(idx(i)); return this; }
        public VertexArray setLogicalLength(int n)
        {
            if (n < vx.Count) vx.RemoveRange(n, vx.Count - n);
            while (vx.Count < n) vx.Add(new Vertex());
            if (n == 0) start = null;
            return this;
        }

        public VertexArray append(Vertex v) { vx.Add(v); start = null; return this; }
        public VertexArray append(VertexArray o) { foreach (Vertex v in o.vx) vx.Add(new Vertex(v)); return this; }
        /// <summary>Adds a segment from the current end to p; into an empty chain the point becomes its start.</summary>
        public VertexArray append(Point3d p) { return append(p, 0.0); }
        public VertexArray append(Point3d p, double bulge)
        {
            if (vx.Count == 0)
            {
                if (start == null) { start = new Point3d(p); return this; }
                vx.Add(new Vertex(start, p, bulge)); start = null; return this;
            }
            vx.Add(new Vertex(vx[vx.Count - 1].p2, p, bulge));
            return this;
        }

        /// <summary>Fills the chain from points; closed adds the segment back to the first.</summary>
        public VertexArray fromPoints(Point3dArray pts) { return fromPoints(pts, false); }
        public VertexArray fromPoints(Point3dArray pts, bool closed)
        {
            vx.Clear(); start = null;
            int n = pts.len();
            for (int i = 0; i + 1 < n; i++) vx.Add(new Vertex(pts.getPt(i), pts.getPt(i + 1)));
            if (closed && n > 2 && !pts.getPt(0).isEqualTo(pts.getPt(n - 1))) vx.Add(new Vertex(pts.getPt(n - 1), pts.getPt(0)));
            return this;
        }

        /// <summary>The chain's points (start of each segment and the last end). approx splits arcs
        /// into chords no further than tol from the arc.</summary>
        public Point3dArray pts() { return pts(false, 0.0); }
        public Point3dArray pts(bool approx, double tol)
        {
            Point3dArray r = new Point3dArray();
            foreach (Vertex v in vx)
            {
                r.append(new Point3d(v.p1));
                if (approx && v.isArc())
                {
                    double rad = v.radius(), ang = Math.Abs(v.arcAngle());
                    double step = tol > 0 && tol < rad ? 2 * Math.Acos(1 - tol / rad) : ang / 8;
                    int n = Math.Max(2, Math.Min(720, (int)Math.Ceiling(ang / Math.Max(step, 1e-6))));
                    for (int k = 1; k < n; k++) r.append(v.pointAtParam((double)k / n));
                }
            }
            if (vx.Count > 0 && !(isClosed())) r.append(new Point3d(vx[vx.Count - 1].p2));
            else if (vx.Count == 0 && start != null) r.append(new Point3d(start));
            return r;
        }

        public bool isClosed() { return vx.Count > 1 && vx[0].p1.isEqualTo(vx[vx.Count - 1].p2, 1e-6); }

        /// <summary>Whether each segment starts where the one before ends.</summary>
        public bool isContinuous()
        {
            for (int i = 1; i < vx.Count; i++) if (!vx[i - 1].p2.isEqualTo(vx[i].p1, 1e-6)) return false;
            return true;
        }

        /// <summary>Closes the chain with a segment back to its start (or opens it by dropping that segment).</summary>
        public VertexArray close(bool doClose)
        {
            if (vx.Count == 0) return this;
            if (doClose && !isClosed()) vx.Add(new Vertex(vx[vx.Count - 1].p2, vx[0].p1));
            else if (!doClose && isClosed() && vx.Count > 2) vx.RemoveAt(vx.Count - 1);
            return this;
        }

        public bool isPoint(Point3d p) { foreach (Vertex v in vx) if (v.isPoint(p)) return true; return false; }

        public double geomLength() { double s = 0; foreach (Vertex v in vx) s += v.bulgLen(); return s; }

        /// <summary>Bounding box (arcs included at their extreme points); false for an empty chain.</summary>
        public bool extents(ref Point3d min, ref Point3d max)
        {
            if (vx.Count == 0) return false;
            double x0 = double.MaxValue, y0 = double.MaxValue, z0 = double.MaxValue, x1 = double.MinValue, y1 = double.MinValue, z1 = double.MinValue;
            Action<Point3d> add = p => { x0 = Math.Min(x0, p.x); y0 = Math.Min(y0, p.y); z0 = Math.Min(z0, p.z); x1 = Math.Max(x1, p.x); y1 = Math.Max(y1, p.y); z1 = Math.Max(z1, p.z); };
            foreach (Vertex v in vx)
            {
                add(v.p1); add(v.p2);
                if (v.isArc())
                {
                    Point3d c = v.center(); double r = v.radius();
                    for (int q = 0; q < 4; q++)
                    {
                        Point3d e = new Point3d(c.x + r * Math.Cos(q * Math.PI / 2), c.y + r * Math.Sin(q * Math.PI / 2), c.z);
                        double t = v.param(e);
                        if (t > 0 && t < 1) add(e);
                    }
                }
            }
            min = new Point3d(x0, y0, z0); max = new Point3d(x1, y1, z1);
            return true;
        }

        /// <summary>Signed area (positive counter-clockwise), arcs included.</summary>
        public double area()
        {
            double a = 0;
            foreach (Vertex v in vx)
            {
                a += (v.p1.x * v.p2.y - v.p2.x * v.p1.y) / 2;
                if (v.isArc()) { double r = v.radius(), th = Math.Abs(v.arcAngle()); a += Math.Sign(v.bulg) * r * r * (th - Math.Sin(th)) / 2; }
            }
            return a;
        }

        /// <summary>Normal of the chain's plane: +Z for counter-clockwise, -Z for clockwise.</summary>
        public Vector3d normal() { return area() < 0 ? new Vector3d(0, 0, -1) : new Vector3d(0, 0, 1); }

        /// <summary>Brings the chain into its normal form: joined, without zero-length segments, a
        /// closed one counter-clockwise. Works in place and returns this.</summary>
        public VertexArray norm()
        {
            vx.RemoveAll(v => v.p1.isEqualTo(v.p2, 1e-9) && vx.Count > 1);
            if (isClosed() && area() < 0) revert();
            return this;
        }

        public VertexArray reverse() { return new VertexArray(this).revert(); }
        public VertexArray revert() { vx.Reverse(); foreach (Vertex v in vx) v.revert(); return this; }

        public VertexArray move(Vector3d v) { foreach (Vertex x in vx) x.move(v); if (start != null) start = start.move(v); return this; }
        public VertexArray transformBy(Matrix3d m) { foreach (Vertex x in vx) x.transformBy(m); if (start != null) start.transformBy(m); return this; }
        public VertexArray getTransformedCopy(Matrix3d m) { return new VertexArray(this).transformBy(m); }
        public VertexArray rotate(double ang) { return transformBy(new Matrix3d().setToRotation(ang)); }
        /// <summary>Mirrors the chain at the vertical line x = xm.</summary>
        public VertexArray mirror(double xm) { return transformBy(new Matrix3d().setToSRM(new Point3d(-1, 1, 1), 0, new Vector3d(2 * xm, 0, 0))); }
        /// <summary>Mirrors the chain at the line through p running at angle ang (radians) in the xy plane.</summary>
        public VertexArray mirror(double ang, Point3d p)
        {
            move(new Vector3d(-p.x, -p.y, 0)).rotate(-ang).transformBy(new Matrix3d().setToSRM(new Point3d(1, -1, 1)));
            return rotate(ang).move(new Vector3d(p.x, p.y, 0));
        }

        public VertexArray setStartPoint(Point3d p) { if (vx.Count > 0) vx[0].setStartPoint(p); else start = new Point3d(p); return this; }
        public VertexArray setEndPoint(Point3d p) { if (vx.Count > 0) vx[vx.Count - 1].setEndPoint(p); return this; }

        /// <summary>Offsets every segment by d (positive to the right of the running direction) and
        /// joins neighbours at their intersections; outward makes a closed chain grow whatever its
        /// orientation.</summary>
        public VertexArray offset(double d) { return offset(Enumerable.Repeat(d, vx.Count).ToArray(), false); }
        public VertexArray offset(double d, bool outward) { return offset(Enumerable.Repeat(d, vx.Count).ToArray(), outward); }
        public VertexArray offset(double[] d) { return offset(d, false); }
        public VertexArray offset(double[] d, bool outward)
        {
            if (vx.Count == 0) return this;
            bool closed = isClosed();
            double sign = outward && area() < 0 ? -1 : 1;
            List<Vertex> o = new List<Vertex>();
            for (int i = 0; i < vx.Count; i++) o.Add(new Vertex(vx[i]).offset(sign * (d.Length == 0 ? 0 : d[Math.Min(i, d.Length - 1)])));
            for (int i = 0; i < o.Count; i++)
            {
                int j = i + 1;
                if (j == o.Count) { if (!closed) break; j = 0; }
                Point3d ip = null;
                if (o[i].p2.isEqualTo(o[j].p1, 1e-9)) continue;
                if (o[i].intNear(o[j], vx[i].p2, ref ip)) { o[i].setEndPoint(ip, true); o[j].setStartPoint(ip, true); }
                else { Point3d m = new Point3d((o[i].p2.x + o[j].p1.x) / 2, (o[i].p2.y + o[j].p1.y) / 2, o[i].p2.z); o[i].setEndPoint(m); o[j].setStartPoint(m); }
            }
            vx.Clear(); vx.AddRange(o);
            return this;
        }

        /// <summary>The point at distance dist along the chain (negative from the end); false beyond it.</summary>
        public bool pointAtDist(ref Point3d p, double dist)
        {
            double total = geomLength();
            if (dist < 0) dist = total + dist;
            if (dist < -1e-9 || dist > total + 1e-9) return false;
            foreach (Vertex v in vx)
            {
                double l = v.bulgLen();
                if (dist <= l + 1e-12) { p = v.pointAtParam(l > 0 ? Math.Min(1, Math.Max(0, dist / l)) : 0); return true; }
                dist -= l;
            }
            if (vx.Count == 0) return false;
            p = new Point3d(vx[vx.Count - 1].p2);
            return true;
        }

        /// <summary>Intersections with another chain; flag says which counts beyond its ends (only the
        /// first and last segment of a chain extend).</summary>
        public Point3dArray intersectWith(VertexArray o) { return intersectWith(o, VertexIntFlag.BOUNDED); }
        public Point3dArray intersectWith(VertexArray o, VertexIntFlag flag)
        {
            bool extThis = flag == VertexIntFlag.EXTEND_THIS || flag == VertexIntFlag.EXTENDED;
            bool extOther = flag == VertexIntFlag.VERTEX_SECOND || flag == VertexIntFlag.EXTENDED;
            Point3dArray r = new Point3dArray();
            for (int i = 0; i < vx.Count; i++)
                for (int j = 0; j < o.vx.Count; j++)
                    foreach (Point3d p in Geom.RawIntersections(vx[i], o.vx[j]))
                        if (onChain(this, i, p, extThis) && onChain(o, j, p, extOther) && r.indexOf(p, 1e-6) < 0)
                            r.append(p);
            return r;
        }

        static bool onChain(VertexArray a, int i, Point3d p, bool extend)
        {
            Vertex v = a.vx[i];
            if (v.isPoint(p)) return true;
            if (!extend) return false;
            double t = v.param(v.lotp(p));
            if (v.isArc()) return true;
            return (i == 0 && t < 0) || (i == a.vx.Count - 1 && t > 1) || (a.vx.Count == 1);
        }

        public bool Equal(VertexArray o, double tol)
        {
            if (o == null || o.vx.Count != vx.Count) return false;
            for (int i = 0; i < vx.Count; i++)
                if (!vx[i].p1.isEqualTo(o.vx[i].p1, tol) || !vx[i].p2.isEqualTo(o.vx[i].p2, tol) || Math.Abs(vx[i].bulg - o.vx[i].bulg) > tol) return false;
            return true;
        }

        public double gVlExtmaxX(double dflt) { return Main.gVlExtmaxX(this, dflt); }
        public Vertex gVlNear(Point3d p) { return Main.gVxSearchNear(this, p); }
        public bool gVlPtInside(Point3d p) { return Main.gVlPtInside(this, p); }
    }

    public class Vertex2Array : IEnumerable<VertexArray>
    {
        internal readonly List<VertexArray> items = new List<VertexArray>();

        public Vertex2Array() { }
        public Vertex2Array(VertexArray v) { if (v != null) items.Add(new VertexArray(v)); }
        public Vertex2Array(Vertex2Array o) { if (o != null) foreach (VertexArray v in o.items) items.Add(new VertexArray(v)); }

        public IEnumerator<VertexArray> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

        public int len() { return items.Count; }
        public VertexArray getVertexArray(int i) { return items[i < 0 ? items.Count + i : i]; }
        public Vertex2Array setVertexArrayAt(int i, VertexArray v) { items[i < 0 ? items.Count + i : i] = v; return this; }
        public Vertex2Array insertAt(int i, VertexArray v) { items.Insert(i, v); return this; }
        public Vertex2Array remove(int i) { items.RemoveAt(i); return this; }
        public Vertex2Array append(VertexArray v) { items.Add(v); return this; }
        public Vertex2Array append(Vertex2Array o) { foreach (VertexArray v in o.items) items.Add(v); return this; }
        public Vertex2Array move(Vector3d d) { foreach (VertexArray v in items) v.move(d); return this; }
        public Vertex2Array transformBy(Matrix3d m) { foreach (VertexArray v in items) v.transformBy(m); return this; }
        public Vertex2Array getTransformedCopy(Matrix3d m) { return new Vertex2Array(this).transformBy(m); }
    }

    public class Vertex3Array : IEnumerable<Vertex2Array>
    {
        internal readonly List<Vertex2Array> items = new List<Vertex2Array>();

        public Vertex3Array() { }
        public Vertex3Array(Vertex2Array v) { if (v != null) items.Add(new Vertex2Array(v)); }
        public Vertex3Array(Vertex3Array o) { if (o != null) foreach (Vertex2Array v in o.items) items.Add(new Vertex2Array(v)); }

        public IEnumerator<Vertex2Array> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

        public int len() { return items.Count; }
        public Vertex2Array getVertex2Array(int i) { return items[i < 0 ? items.Count + i : i]; }
        public Vertex3Array append(Vertex2Array v) { items.Add(v); return this; }
        public Vertex3Array append(Vertex3Array o) { foreach (Vertex2Array v in o.items) items.Add(v); return this; }
        public Vertex3Array setLogicalLength(int n) { if (n < items.Count) items.RemoveRange(n, items.Count - n); while (items.Count < n) items.Add(new Vertex2Array()); return this; }
        public Vertex3Array transformBy(Matrix3d m) { foreach (Vertex2Array v in items) v.transformBy(m); return this; }
        public Vertex3Array getTransformedCopy(Matrix3d m) { return new Vertex3Array(this).transformBy(m); }
    }

    /// <summary>A chain with a text key and a number kept beside it (e.g. "AXIS\\…" and its level).</summary>
    public class VertexArrayEx
    {
        public VertexArrayEx(VertexArray vl, string str, int data) { this.vl = vl; this.str = str ?? ""; this.data = data; }
        VertexArray vl;
        string str;
        int data;
        public VertexArray getVl() { return vl; }
        public string getStr() { return str; }
        public int getData() { return data; }
    }

    /// <summary>A list of keyed chains.</summary>
    public class Vertex2ArrayEx
    {
        internal readonly List<VertexArrayEx> items = new List<VertexArrayEx>();
        public Vertex2ArrayEx() { }
        public int len() { return items.Count; }
        public VertexArrayEx getVertexArrayEx(int i) { return items[i]; }
        public VertexArray getVertexArray(int i) { return items[i].getVl(); }
        public Vertex2ArrayEx append(VertexArray vl, string str, int data) { items.Add(new VertexArrayEx(vl, str, data)); return this; }
    }

    /// <summary>A list of lists of keyed chains.</summary>
    public class Vertex3ArrayEx
    {
        internal readonly List<Vertex2ArrayEx> items = new List<Vertex2ArrayEx>();
        public int len() { return items.Count; }
        public Vertex2ArrayEx getVertex2ArrayEx(int i) { return items[i]; }
        public Vertex3ArrayEx append(Vertex2ArrayEx v) { items.Add(v); return this; }
    }

    public class Point3dArray : IEnumerable<Point3d>
    {
        internal readonly List<Point3d> pts = new List<Point3d>();

        public Point3dArray() { }
        public Point3dArray(Point3dArray o) { if (o != null) foreach (Point3d p in o.pts) pts.Add(new Point3d(p)); }

        public IEnumerator<Point3d> GetEnumerator() { return pts.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return pts.GetEnumerator(); }

        public int len() { return pts.Count; }
        public Point3d getPt(int i) { return pts[i < 0 ? pts.Count + i : i]; }
        public Point3dArray setPtAt(int i, Point3d p) { pts[i < 0 ? pts.Count + i : i] = p; return this; }
        public Point3dArray append(Point3d p) { pts.Add(p); return this; }
        public Point3dArray append(Point3dArray o) { pts.AddRange(o.pts); return this; }
        public Point3dArray insertAt(int i, Point3d p) { pts.Insert(i, p); return this; }
        public Point3dArray removeAt(int i) { pts.RemoveAt(i); return this; }
        public Point3dArray setLogicalLength(int n) { if (n < pts.Count) pts.RemoveRange(n, pts.Count - n); while (pts.Count < n) pts.Add(new Point3d()); return this; }

        /// <summary>Index of the first point within tol of p, or -1.</summary>
        public int indexOf(Point3d p, double tol) { for (int i = 0; i < pts.Count; i++) if (pts[i].isEqualTo(p, tol)) return i; return -1; }

        /// <summary>Takes the Point3d items of a list; false if it holds anything else.</summary>
        public bool fromArrayList(ArrayList l)
        {
            if (l == null) return false;
            List<Point3d> n = new List<Point3d>();
            foreach (object o in l) { Point3d p = o as Point3d; if (p == null) return false; n.Add(p); }
            pts.Clear(); pts.AddRange(n);
            return true;
        }

        /// <summary>Sorts by x, then y; points closer than tol count as equal and the repeats go.</summary>
        public Point3dArray sort(double tol)
        {
            pts.Sort((a, b) => Math.Abs(a.x - b.x) > tol ? a.x.CompareTo(b.x) : Math.Abs(a.y - b.y) > tol ? a.y.CompareTo(b.y) : a.z.CompareTo(b.z));
            for (int i = pts.Count - 1; i > 0; i--) if (pts[i].isEqualTo(pts[i - 1], tol)) pts.RemoveAt(i);
            return this;
        }
    }
}
