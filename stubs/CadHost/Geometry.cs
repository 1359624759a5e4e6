// Stand-in for the CAD host's geometry library (Autodesk.AutoCAD.Geometry): points, vectors,
// matrices, planes and tolerance, computed for real.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>
    /// Points, vectors, 4x4 matrices and planes are computed in managed doubles here. Point, vector
    /// and matrix equality is tolerance-based, and a default Matrix3d reads as the identity because
    /// its array is filled on first use.
    /// </summary>
    public struct Tolerance
    {
        public Tolerance(double equalVector, double equalPoint) { EqualVector = equalVector; EqualPoint = equalPoint; }
        public double EqualVector { get; private set; }
        public double EqualPoint { get; private set; }
        /// <summary>
        /// Here both tolerances are 1e-10, while the host's global tolerance has an EqualVector of
        /// 1e-12, so vector comparisons in this stub are looser than in the host.
        /// </summary>
        public static Tolerance Global { get { return new Tolerance(1e-10, 1e-10); } }
    }

    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double DistanceTo(Point2d p) { return Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y)); }
        public bool IsEqualTo(Point2d p) { return IsEqualTo(p, Tolerance.Global); }
        public bool IsEqualTo(Point2d p, Tolerance t) { return DistanceTo(p) <= t.EqualPoint; }
        public static bool operator ==(Point2d a, Point2d b) { return a.IsEqualTo(b); }
        public static bool operator !=(Point2d a, Point2d b) { return !a.IsEqualTo(b); }
        public override bool Equals(object o) { return o is Point2d && this == (Point2d)o; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y); }
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Angle { get { double a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0},{1})", X, Y); }
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point3d(double[] xyz) { X = xyz[0]; Y = xyz[1]; Z = xyz.Length > 2 ? xyz[2] : 0; }
        public Point3d(Plane plane, Point2d p) { this = plane.PointOnPlane + plane.XAxisDir() * p.X + plane.YAxisDir() * p.Y; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public static Point3d Origin { get { return new Point3d(0, 0, 0); } }
        public double DistanceTo(Point3d p) { return (p - this).Length; }
        public Vector3d GetVectorTo(Point3d p) { return p - this; }
        public Vector3d GetAsVector() { return new Vector3d(X, Y, Z); }
        public bool IsEqualTo(Point3d p) { return IsEqualTo(p, Tolerance.Global); }
        public bool IsEqualTo(Point3d p, Tolerance t) { return DistanceTo(p) <= t.EqualPoint; }
        public Point3d Add(Vector3d v) { return new Point3d(X + v.X, Y + v.Y, Z + v.Z); }
        public Point3d Subtract(Vector3d v) { return new Point3d(X - v.X, Y - v.Y, Z - v.Z); }
        public Point3d TransformBy(Matrix3d m) { return m * this; }
        public static Point3d operator +(Point3d p, Vector3d v) { return p.Add(v); }
        public static Point3d operator -(Point3d p, Vector3d v) { return p.Subtract(v); }
        public static Vector3d operator -(Point3d a, Point3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Point3d operator *(Matrix3d m, Point3d p) { return m.Apply(p); }
        public static bool operator ==(Point3d a, Point3d b) { return a.IsEqualTo(b); }
        public static bool operator !=(Point3d a, Point3d b) { return !a.IsEqualTo(b); }
        public override bool Equals(object o) { return o is Point3d && this == (Point3d)o; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z); }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public static Vector3d XAxis { get { return new Vector3d(1, 0, 0); } }
        public static Vector3d YAxis { get { return new Vector3d(0, 1, 0); } }
        public static Vector3d ZAxis { get { return new Vector3d(0, 0, 1); } }
        public double Length { get { return Math.Sqrt(LengthSqrd); } }
        public double LengthSqrd { get { return X * X + Y * Y + Z * Z; } }
        public Vector3d GetNormal() { double l = Length; return l == 0 ? this : new Vector3d(X / l, Y / l, Z / l); }
        public double DotProduct(Vector3d v) { return X * v.X + Y * v.Y + Z * v.Z; }
        public Vector3d CrossProduct(Vector3d v) { return new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X); }
        public Vector3d Negate() { return new Vector3d(-X, -Y, -Z); }
        public Vector3d MultiplyBy(double f) { return new Vector3d(X * f, Y * f, Z * f); }
        public Vector3d DivideBy(double f) { return new Vector3d(X / f, Y / f, Z / f); }
        public Vector3d TransformBy(Matrix3d m) { return m.ApplyVector(this); }
        public Vector3d GetPerpendicularVector()
        {
            Vector3d n = GetNormal();
            return (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? YAxis.CrossProduct(n) : ZAxis.CrossProduct(n)).GetNormal();
        }
        /// <summary>
        /// The cross product of the two unit vectors is compared with EqualVector but never with
        /// less than 1e-9. A tighter tolerance passed in therefore has no effect here, unlike the
        /// host, which tests against the tolerance it is given.
        /// </summary>
        public bool IsParallelTo(Vector3d v, Tolerance t) { return GetNormal().CrossProduct(v.GetNormal()).Length <= Math.Max(t.EqualVector, 1e-9); }
        public bool IsCodirectionalTo(Vector3d v, Tolerance t) { return IsParallelTo(v, t) && DotProduct(v) > 0; }
        public bool IsEqualTo(Vector3d v) { return IsEqualTo(v, Tolerance.Global); }
        public bool IsEqualTo(Vector3d v, Tolerance t) { return (this - v).Length <= t.EqualVector; }
        public Vector2d Convert2d() { return new Vector2d(X, Y); }
        /// <summary>Angle of the vector's projection on the plane, measured from the plane's x axis about its normal (0..2pi).</summary>
        public double AngleOnPlane(Plane plane)
        {
            double x = DotProduct(plane.XAxisDir()), y = DotProduct(plane.YAxisDir());
            double a = Math.Atan2(y, x);
            return a < 0 ? a + 2 * Math.PI : a;
        }
        public static Vector3d operator +(Vector3d a, Vector3d b) { return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3d operator -(Vector3d a, Vector3d b) { return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3d operator -(Vector3d a) { return a.Negate(); }
        public static Vector3d operator *(Vector3d v, double f) { return v.MultiplyBy(f); }
        public static Vector3d operator /(Vector3d v, double f) { return v.DivideBy(f); }
        public static bool operator ==(Vector3d a, Vector3d b) { return a.IsEqualTo(b); }
        public static bool operator !=(Vector3d a, Vector3d b) { return !a.IsEqualTo(b); }
        public override bool Equals(object o) { return o is Vector3d && this == (Vector3d)o; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z); }
    }

    public struct Scale3d
    {
        public Scale3d(double f) { X = f; Y = f; Z = f; }
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z); }
    }

    public struct CoordinateSystem3d
    {
        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis) { Origin = origin; Xaxis = xAxis; Yaxis = yAxis; }
        public Point3d Origin { get; private set; }
        public Vector3d Xaxis { get; private set; }
        public Vector3d Yaxis { get; private set; }
        public Vector3d Zaxis { get { return Xaxis.CrossProduct(Yaxis); } }
    }

    /// <summary>4x4 affine matrix, row-major; points are column vectors.</summary>
    public struct Matrix3d
    {
        double[] _m;
        public Matrix3d(double[] data) { _m = (double[])data.Clone(); }
        double[] M { get { return _m ?? (_m = new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }); } }
        public double this[int row, int column] { get { return M[row * 4 + column]; } }
        public static Matrix3d Identity { get { return new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }); } }
        public double[] ToArray() { return (double[])M.Clone(); }
        public double GetScale() { return CoordinateSystem3d.Xaxis.Length; }

        internal Point3d Apply(Point3d p)
        {
            double[] m = M;
            return new Point3d(m[0] * p.X + m[1] * p.Y + m[2] * p.Z + m[3], m[4] * p.X + m[5] * p.Y + m[6] * p.Z + m[7], m[8] * p.X + m[9] * p.Y + m[10] * p.Z + m[11]);
        }
        internal Vector3d ApplyVector(Vector3d p)
        {
            double[] m = M;
            return new Vector3d(m[0] * p.X + m[1] * p.Y + m[2] * p.Z, m[4] * p.X + m[5] * p.Y + m[6] * p.Z, m[8] * p.X + m[9] * p.Y + m[10] * p.Z);
        }
        public CoordinateSystem3d CoordinateSystem3d
        {
            get { return new CoordinateSystem3d(Apply(Point3d.Origin), ApplyVector(Vector3d.XAxis), ApplyVector(Vector3d.YAxis)); }
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] r = new double[16], x = a.M, y = b.M;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += x[i * 4 + k] * y[k * 4 + j];
                    r[i * 4 + j] = s;
                }
            return new Matrix3d(r);
        }

        public Matrix3d Inverse()
        {
            double[] a = ToArray(), inv = Identity.ToArray();
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r * 4 + c]) > Math.Abs(a[p * 4 + c])) p = r;
                if (Math.Abs(a[p * 4 + c]) < 1e-300) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
                for (int k = 0; k < 4; k++)
                {
                    double t = a[c * 4 + k]; a[c * 4 + k] = a[p * 4 + k]; a[p * 4 + k] = t;
                    t = inv[c * 4 + k]; inv[c * 4 + k] = inv[p * 4 + k]; inv[p * 4 + k] = t;
                }
                double d = a[c * 4 + c];
                for (int k = 0; k < 4; k++) { a[c * 4 + k] /= d; inv[c * 4 + k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r * 4 + c];
                    for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[c * 4 + k]; inv[r * 4 + k] -= f * inv[c * 4 + k]; }
                }
            }
            return new Matrix3d(inv);
        }

        public static Matrix3d Displacement(Vector3d v)
        {
            return new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });
        }
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var r = new Matrix3d(new double[] {
                t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
                t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0,
                t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0,
                0, 0, 0, 1 });
            return Displacement(center.GetAsVector()) * r * Displacement(-center.GetAsVector());
        }
        /// <summary>Maps world coordinates into the given system's coordinates... the host's meaning: maps the WCS onto the system.</summary>
        public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis,
                                                     Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
        {
            Matrix3d from = Frame(fromOrigin, fromXAxis, fromYAxis, fromZAxis);
            Matrix3d to = Frame(toOrigin, toXAxis, toYAxis, toZAxis);
            return to * from.Inverse();
        }
        public static Matrix3d PlaneToWorld(Plane plane)
        {
            return Frame(plane.PointOnPlane, plane.XAxisDir(), plane.YAxisDir(), plane.Normal);
        }
        static Matrix3d Frame(Point3d o, Vector3d x, Vector3d y, Vector3d z)
        {
            return new Matrix3d(new double[] { x.X, y.X, z.X, o.X, x.Y, y.Y, z.Y, o.Y, x.Z, y.Z, z.Z, o.Z, 0, 0, 0, 1 });
        }
        public bool IsEqualTo(Matrix3d other)
        {
            for (int i = 0; i < 16; i++) if (Math.Abs(M[i] - other.M[i]) > 1e-10) return false;
            return true;
        }
        public static bool operator ==(Matrix3d a, Matrix3d b) { return a.IsEqualTo(b); }
        public static bool operator !=(Matrix3d a, Matrix3d b) { return !a.IsEqualTo(b); }
        public override bool Equals(object o) { return o is Matrix3d && this == (Matrix3d)o; }
        public override int GetHashCode() { return M[3].GetHashCode(); }
        public override string ToString() { return "(" + string.Join(",", Array.ConvertAll(M, d => d.ToString("R", CultureInfo.InvariantCulture))) + ")"; }
    }

    public class Entity3d : ICloneable, IDisposable
    {
        public virtual object Clone() { return MemberwiseClone(); }
        /// <summary>
        /// Disposing does nothing here, whereas in the host Entity3d wraps a native geometry object
        /// that Dispose frees.
        /// </summary>
        public void Dispose() { }
    }

    public abstract class Surface : Entity3d
    {
        public bool IsNormalReversed { get; set; }
    }

    public class Plane : Surface
    {
        public Plane(Point3d origin, Vector3d normal) { PointOnPlane = origin; Normal = normal.GetNormal(); }
        public Plane(Point3d origin, Vector3d uAxis, Vector3d vAxis) : this(origin, uAxis.CrossProduct(vAxis)) { _u = uAxis.GetNormal(); }
        /// <summary>The plane through three points; the first is its origin, the x axis points to the second.</summary>
        public Plane(Point3d point1, Point3d point2, Point3d point3) : this(point1, point2 - point1, point3 - point1) { }
        Vector3d? _u;
        public Point3d PointOnPlane { get; private set; }
        public Vector3d Normal { get; private set; }
        internal Vector3d XAxisDir()
        {
            if (_u.HasValue) return _u.Value;
            // the host's arbitrary axis rule
            Vector3d n = Normal;
            Vector3d ax = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64) ? Vector3d.YAxis.CrossProduct(n) : Vector3d.ZAxis.CrossProduct(n);
            return ax.GetNormal();
        }
        internal Vector3d YAxisDir() { return Normal.CrossProduct(XAxisDir()).GetNormal(); }
        public CoordinateSystem3d GetCoordinateSystem() { return new CoordinateSystem3d(PointOnPlane, XAxisDir(), YAxisDir()); }
    }

    public class Point3dCollection : List<Point3d>, IDisposable
    {
        public void Dispose() { }
        public Point3dCollection() { }
        public Point3dCollection(Point3d[] points) : base(points) { }
    }

    public class IntegerCollection : List<int>
    {
        public IntegerCollection() { }
    }

    public class DoubleCollection : List<double>
    {
        public DoubleCollection() { }
    }
}
