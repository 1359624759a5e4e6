// Stand-in for the CAD host's drawing database: polylines (light-weight, 2d, 3d) with bulged
// segments, curve queries on them, intersections of straight segments, and text fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Intersect { ExtendThis = 1, ExtendArgument = 2, ExtendBoth = 3 }
    public enum Poly2dType { SimplePoly = 0 }
    public enum Poly3dType { SimplePoly = 0 }

    /// <summary>Shared segment math: a chain of points with a bulge per segment.</summary>
    internal static class Segments
    {
        internal static Point3d At(IList<Point3d> pts, IList<double> bulges, bool closed, double param)
        {
            int n = pts.Count;
            int i = (int)Math.Floor(param);
            if (i >= SegCount(n, closed)) i = SegCount(n, closed) - 1;
            if (i < 0) i = 0;
            double t = param - i;
            Point3d a = pts[i], b = pts[(i + 1) % n];
            double bulge = bulges == null || i >= bulges.Count ? 0 : bulges[i];
            if (Math.Abs(bulge) < 1e-12) return a + (b - a) * t;
            ArcOf(a, b, bulge, out Point3d c, out double r, out double a0, out double sweep);
            double ang = a0 + sweep * t;
            return new Point3d(c.X + r * Math.Cos(ang), c.Y + r * Math.Sin(ang), a.Z + (b.Z - a.Z) * t);
        }
        internal static int SegCount(int n, bool closed) { return n < 2 ? 0 : closed ? n : n - 1; }
        internal static void ArcOf(Point3d a, Point3d b, double bulge, out Point3d c, out double r, out double a0, out double sweep)
        {
            sweep = 4 * Math.Atan(bulge);
            double chord = a.DistanceTo(b);
            r = chord / (2 * Math.Sin(Math.Abs(sweep) / 2));
            double h = r * Math.Cos(sweep / 2); // signed distance of the centre from the chord mid
            Point3d m = new Point3d((a.X + b.X) / 2, (a.Y + b.Y) / 2, a.Z);
            Vector3d d = (b - a).GetNormal();
            Vector3d left = new Vector3d(-d.Y, d.X, 0);
            c = m + left * (h * Math.Sign(bulge));
            a0 = Math.Atan2(a.Y - c.Y, a.X - c.X);
        }
        internal static double SegLength(Point3d a, Point3d b, double bulge)
        {
            if (Math.Abs(bulge) < 1e-12) return a.DistanceTo(b);
            ArcOf(a, b, bulge, out Point3d c, out double r, out double a0, out double sweep);
            return Math.Abs(r * sweep);
        }
        internal static double DistAt(IList<Point3d> pts, IList<double> bulges, bool closed, double param)
        {
            double d = 0; int n = pts.Count;
            int whole = (int)Math.Floor(param);
            for (int i = 0; i < whole && i < SegCount(n, closed); i++) d += SegLength(pts[i], pts[(i + 1) % n], bulges == null ? 0 : bulges[i]);
            if (whole < SegCount(n, closed)) d += SegLength(pts[whole], pts[(whole + 1) % n], bulges == null ? 0 : bulges[whole]) * (param - whole);
            return d;
        }
        /// <summary>Straight segments of an entity, for intersections (arcs as their chords).</summary>
        internal static List<Point3d[]> Of(Entity e)
        {
            var r = new List<Point3d[]>();
            if (e is Line) r.Add(new[] { ((Line)e).StartPoint, ((Line)e).EndPoint });
            else if (e is Polyline)
            {
                var pl = (Polyline)e; var pts = pl.Points3d();
                for (int i = 0; i < SegCount(pts.Count, pl.Closed); i++) r.Add(new[] { pts[i], pts[(i + 1) % pts.Count] });
            }
            else if (e is Polyline2d || e is Polyline3d)
            {
                var pts = ((IVertexCurve)e).VertexPoints(); bool closed = ((Curve)e).Closed;
                for (int i = 0; i < SegCount(pts.Count, closed); i++) r.Add(new[] { pts[i], pts[(i + 1) % pts.Count] });
            }
            return r;
        }
        internal static bool Cross(Point3d a, Point3d b, Point3d c, Point3d d, bool extendFirst, bool extendSecond, out Point3d p)
        {
            p = Point3d.Origin;
            double den = (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
            if (Math.Abs(den) < 1e-12) return false;
            double t = ((c.X - a.X) * (d.Y - c.Y) - (c.Y - a.Y) * (d.X - c.X)) / den;
            double u = ((c.X - a.X) * (b.Y - a.Y) - (c.Y - a.Y) * (b.X - a.X)) / den;
            const double eps = 1e-9;
            if (!extendFirst && (t < -eps || t > 1 + eps)) return false;
            if (!extendSecond && (u < -eps || u > 1 + eps)) return false;
            p = a + (b - a) * t;
            return true;
        }
    }

    internal interface IVertexCurve { List<Point3d> VertexPoints(); }

    public abstract partial class Entity
    {
        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, long thisGraphicSystemMarker, long otherGraphicSystemMarker)
        {
            bool e1 = intersectType == Intersect.ExtendThis || intersectType == Intersect.ExtendBoth;
            bool e2 = intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth;
            foreach (var s in Segments.Of(this))
                foreach (var o in Segments.Of(entityPointer))
                {
                    Point3d p;
                    // Only lines and polylines yield segments here, arcs count as their chords and
                    // only X and Y take part, so other entities give no points and curved ones
                    // give chord points; AutoCAD intersects the true curves in 3d.
                    if (Segments.Cross(s[0], s[1], o[0], o[1], e1, e2, out p) && !points.Cast<Point3d>().Any(q => q.IsEqualTo(p))) points.Add(p);
                }
        }
    }

    public class Polyline : Curve
    {
        [Serializable]
        internal struct V { public Point2d Pt; public double Bulge, StartWidth, EndWidth; }
        internal List<V> _v = new List<V>();
        internal bool _closed;
        internal double _elevation, _constantWidth;

        public Polyline() { }
        public int NumberOfVertices { get { return _v.Count; } }
        public override bool Closed { get { return _closed; } set { _closed = value; } }
        public double Elevation { get { return _elevation; } set { _elevation = value; } }
        public double ConstantWidth { get { return _constantWidth; } set { _constantWidth = value; for (int i = 0; i < _v.Count; i++) { var x = _v[i]; x.StartWidth = value; x.EndWidth = value; _v[i] = x; } } }

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            _v.Insert(index, new V { Pt = pt, Bulge = bulge, StartWidth = startWidth, EndWidth = endWidth });
        }
        public Point2d GetPoint2dAt(int index) { return _v[index].Pt; }
        public Point3d GetPoint3dAt(int index) { return new Point3d(_v[index].Pt.X, _v[index].Pt.Y, _elevation); }
        public double GetBulgeAt(int index) { return _v[index].Bulge; }
        public double GetStartWidthAt(int index) { return _v[index].StartWidth; }
        public double GetEndWidthAt(int index) { return _v[index].EndWidth; }

        internal List<Point3d> Points3d() { return _v.Select(x => new Point3d(x.Pt.X, x.Pt.Y, _elevation)).ToList(); }
        List<double> Bulges() { return _v.Select(x => x.Bulge).ToList(); }
        public override double StartParam { get { return 0; } }
        public override double EndParam { get { return Segments.SegCount(_v.Count, _closed); } }
        public override Point3d StartPoint { get { return GetPoint3dAt(0); } }
        public override Point3d EndPoint { get { return _closed ? GetPoint3dAt(0) : GetPoint3dAt(_v.Count - 1); } }
        public override Point3d GetPointAtParameter(double value) { return Segments.At(Points3d(), Bulges(), _closed, value); }
        public override double GetDistanceAtParameter(double value) { return Segments.DistAt(Points3d(), Bulges(), _closed, value); }
        public override Vector3d GetFirstDerivative(double value)
        {
            // A central difference over 1e-6 of parameter each way, one-sided at the ends,
            // approximates the tangent that AutoCAD computes exactly; at a corner vertex it gives
            // the chord across the corner.
            double a = Math.Max(StartParam, value - 1e-6), b = Math.Min(EndParam, value + 1e-6);
            return (GetPointAtParameter(b) - GetPointAtParameter(a)) / (b - a);
        }
        /// <summary>The polyline cut at the given parameters (sorted), each piece a new polyline.</summary>
        public DBObjectCollection GetSplitCurves(DoubleCollection parameters)
        {
            var cuts = parameters.Where(x => x > StartParam && x < EndParam).Distinct().OrderBy(x => x).ToList();
            cuts.Insert(0, StartParam); cuts.Add(EndParam);
            var r = new DBObjectCollection();
            for (int k = 0; k + 1 < cuts.Count; k++)
            {
                var pl = new Polyline { _elevation = _elevation, _layer = _layer, _color = _color };
                double s = cuts[k], e = cuts[k + 1];
                var ps = new List<double> { s };
                for (int i = (int)Math.Floor(s) + 1; i < e; i++) ps.Add(i);
                ps.Add(e);
                for (int i = 0; i < ps.Count; i++)
                {
                    Point3d p = GetPointAtParameter(ps[i]);
                    double bulge = 0;
                    if (i + 1 < ps.Count)
                    {
                        int seg = (int)Math.Floor(ps[i]);
                        double full = _v[seg % _v.Count].Bulge;
                        bulge = full == 0 ? 0 : Math.Tan(Math.Atan(full) * (ps[i + 1] - ps[i]));
                    }
                    pl._v.Add(new V { Pt = new Point2d(p.X, p.Y), Bulge = bulge });
                }
                r.Add(pl);
            }
            return r;
        }
        public override void TransformBy(Matrix3d m)
        {
            for (int i = 0; i < _v.Count; i++) { var x = _v[i]; var p = GetPoint3dAt(i).TransformBy(m); x.Pt = new Point2d(p.X, p.Y); _v[i] = x; }
            if (_v.Count > 0) _elevation = GetPoint3dAt(0).TransformBy(m).Z;
        }
        internal override IEnumerable<Point3d> ExtentPoints() { return Points3d(); }
        public override void Explode(DBObjectCollection entitySet)
        {
            var pts = Points3d();
            for (int i = 0; i < Segments.SegCount(pts.Count, _closed); i++)
            {
                Point3d a = pts[i], b = pts[(i + 1) % pts.Count];
                if (_v[i].Bulge == 0) entitySet.Add(new Line(a, b) { _layer = _layer, _color = _color });
                else
                {
                    Segments.ArcOf(a, b, _v[i].Bulge, out Point3d c, out double r, out double a0, out double sw);
                    // Arcs made here take no layer or colour, unlike the lines above and unlike
                    // AutoCAD, whose exploded pieces keep the polyline's properties.
                    entitySet.Add(sw > 0 ? new Arc(c, r, a0, a0 + sw) : new Arc(c, r, a0 + sw, a0));
                }
            }
        }
    }

    /// <summary>2d polyline; its vertices are kept inline (a new polyline needs no database to hold them).</summary>
    public class Polyline2d : Curve, IVertexCurve, IEnumerable
    {
        internal List<Point3d> _pts = new List<Point3d>();
        internal List<double> _bulges = new List<double>();
        internal List<ObjectId> _vertexIds = new List<ObjectId>();
        internal bool _closed;
        public Polyline2d(Poly2dType type, Point3dCollection vertices, double elevation, bool closed, double startWidth, double endWidth, DoubleCollection bulges)
        {
            _pts = vertices.Cast<Point3d>().ToList(); _closed = closed;
            // The elevation, widths and type arguments are ignored here; AutoCAD keeps them on the
            // new polyline.
            _bulges = bulges == null ? _pts.Select(p => 0.0).ToList() : bulges.Cast<double>().ToList();
            while (_bulges.Count < _pts.Count) _bulges.Add(0);
        }
        public List<Point3d> VertexPoints() { return _pts.ToList(); }
        public override bool Closed { get { return _closed; } set { _closed = value; } }
        public override double EndParam { get { return Segments.SegCount(_pts.Count, _closed); } }
        public override Point3d StartPoint { get { return _pts[0]; } }
        public override Point3d EndPoint { get { return _closed ? _pts[0] : _pts[_pts.Count - 1]; } }
        public override Point3d GetPointAtParameter(double value) { return Segments.At(_pts, _bulges, _closed, value); }
        public override double GetDistanceAtParameter(double value) { return Segments.DistAt(_pts, _bulges, _closed, value); }
        public override void TransformBy(Matrix3d m) { _pts = _pts.Select(p => p.TransformBy(m)).ToList(); }
        internal override IEnumerable<Point3d> ExtentPoints() { return _pts; }
        public IEnumerator GetEnumerator() { return _vertexIds.GetEnumerator(); }
        internal override IEnumerable<ObjectId> OwnedIds() { return base.OwnedIds().Concat(_vertexIds); }
    }

    public class Polyline3d : Curve, IVertexCurve, IEnumerable
    {
        internal List<Point3d> _pts = new List<Point3d>();
        internal List<ObjectId> _vertexIds = new List<ObjectId>();
        internal bool _closed;
        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed) { _pts = vertices.Cast<Point3d>().ToList(); _closed = closed; }
        public List<Point3d> VertexPoints() { return _pts.ToList(); }
        public override bool Closed { get { return _closed; } set { _closed = value; } }
        public override double EndParam { get { return Segments.SegCount(_pts.Count, _closed); } }
        public override Point3d StartPoint { get { return _pts[0]; } }
        public override Point3d EndPoint { get { return _closed ? _pts[0] : _pts[_pts.Count - 1]; } }
        public override Point3d GetPointAtParameter(double value) { return Segments.At(_pts, null, _closed, value); }
        public override double GetDistanceAtParameter(double value) { return Segments.DistAt(_pts, null, _closed, value); }
        public override void TransformBy(Matrix3d m) { _pts = _pts.Select(p => p.TransformBy(m)).ToList(); }
        internal override IEnumerable<Point3d> ExtentPoints() { return _pts; }
        public IEnumerator GetEnumerator() { return _vertexIds.GetEnumerator(); }
        internal override IEnumerable<ObjectId> OwnedIds() { return base.OwnedIds().Concat(_vertexIds); }
    }

    /// <summary>A text field: its code is kept; evaluating fills the value from the object-id codes it holds.</summary>
    public class Field : DBObject
    {
        internal string _code = "", _value = "";
        public Field(string value) { _code = value ?? ""; }
        /// <summary>
        /// Every %&lt;...&gt;% code becomes #### here instead of its value; AutoCAD evaluates the
        /// code and shows #### only where it cannot.
        /// </summary>
        public void Evaluate() { _value = System.Text.RegularExpressions.Regex.Replace(_code, @"%<[^>]*>%", "####"); }
        public override string ToString() { return _value; }
    }

    public partial class DBText
    {
        internal string _fieldCode;
        public bool HasFields { get { return _fieldCode != null; } }
        public string getTextWithFieldCodes() { return _fieldCode ?? _text; }
        /// <summary>
        /// Returns ObjectId.Null here; AutoCAD returns the id of the field it attaches.
        /// </summary>
        public ObjectId SetField(Field field) { _fieldCode = field._code; field.Evaluate(); _text = field._value; return ObjectId.Null; }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public class LineSegment3d : Curve3d
    {
        public LineSegment3d(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        public Point3d StartPoint { get; private set; }
        public Point3d EndPoint { get; private set; }
        public override Point3d StartPointOf() { return StartPoint; }
        public override Point3d EndPointOf() { return EndPoint; }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class CoreUtils
    {
        /// <summary>The host's wildcard match: '*', '?', '#' (digit), '@' (letter), '.' (non-alphanumeric), '~' (not), [..] sets, ',' alternatives, '`' escape; case-insensitive.</summary>
        public static bool WcMatch(string str, string pattern)
        {
            if (str == null || pattern == null) return false;
            foreach (string alt in SplitAlternatives(pattern))
            {
                bool negate = alt.StartsWith("~") && alt.Length > 1;
                string p = negate ? alt.Substring(1) : alt;
                bool m = System.Text.RegularExpressions.Regex.IsMatch(str, "^" + ToRegex(p) + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (m != negate) return true;
            }
            return false;
        }
        static IEnumerable<string> SplitAlternatives(string pattern)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] == '`' && i + 1 < pattern.Length) { sb.Append(pattern[i]).Append(pattern[++i]); continue; }
                if (pattern[i] == ',') { yield return sb.ToString(); sb.Clear(); continue; }
                sb.Append(pattern[i]);
            }
            yield return sb.ToString();
        }
        static string ToRegex(string p)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                switch (c)
                {
                    case '`': if (i + 1 < p.Length) sb.Append(System.Text.RegularExpressions.Regex.Escape(p[++i].ToString())); break;
                    case '*': sb.Append(".*"); break;
                    case '?': sb.Append('.'); break;
                    case '#': sb.Append("[0-9]"); break;
                    case '@': sb.Append("[A-Za-z]"); break;
                    case '.': sb.Append("[^A-Za-z0-9]"); break;
                    case '[':
                        int e = p.IndexOf(']', i + 1);
                        if (e < 0) { sb.Append("\\["); break; }
                        string set = p.Substring(i + 1, e - i - 1);
                        sb.Append('[').Append(set.StartsWith("~") ? "^" + set.Substring(1) : set).Append(']');
                        i = e;
                        break;
                    default: sb.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString())); break;
                }
            }
            return sb.ToString();
        }
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    public static class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }
    public sealed class DynamicLinker
    {
        /// <summary>The product language: German, as the suite's strings are.</summary>
        public int ProductLcid { get { return 1031; } }
    }
}
