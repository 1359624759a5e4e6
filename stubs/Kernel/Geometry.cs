// Stand-in for the kernel's geometry types (native core behind Cpl_Net): Point3d, Vector3d, Matrix3d,
// Radians, Degrees. Plain managed code doing the arithmetic the callers rely on; angles in radians,
// matrices act on column vectors (p' = M * p) and multiply(B) applies B first.
using System;

namespace Cpl_Net
{
    public class Point3d
    {
        public double x;
        public double y;
        public double z;

        /// <summary>Tolerance the kernel uses to compare coordinates.</summary>
        public static double Tol { get { return tol; } }
        internal static double tol = 1e-6;

        public static Point3d kOrigin { get { return new Point3d(); } }

        public Point3d() { }
        public Point3d(double x, double y) { this.x = x; this.y = y; }
        public Point3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public Point3d(Point3d p) { if (p != null) { x = p.x; y = p.y; z = p.z; } }

        public Point3d set(double x, double y) { this.x = x; this.y = y; return this; }
        public Point3d set(double x, double y, double z) { this.x = x; this.y = y; this.z = z; return this; }

        /// <summary>A new point, this one displaced by v.</summary>
        public Point3d move(Vector3d v) { return new Point3d(x + v.x, y + v.y, z + v.z); }

        public Vector3d asVector() { return new Vector3d(x, y, z); }
        /// <summary>The vector from p to this point.</summary>
        public Vector3d subtract(Point3d p) { return new Vector3d(x - p.x, y - p.y, z - p.z); }

        public double distanceTo(Point3d p) { return Math.Sqrt((p.x - x) * (p.x - x) + (p.y - y) * (p.y - y) + (p.z - z) * (p.z - z)); }

        public bool isEqualTo(Point3d p) { return isEqualTo(p, Tol); }
        public bool isEqualTo(Point3d p, double tol) { return p != null && distanceTo(p) <= tol; }
        public bool Equals(Point3d p, double tol) { return isEqualTo(p, tol); }

        /// <summary>Transforms this point in place and returns it.</summary>
        public Point3d transformBy(Matrix3d m) { m.apply(x, y, z, 1.0, out x, out y, out z); return this; }
        public Point3d getTransformedCopy(Matrix3d m) { return new Point3d(this).transformBy(m); }

        public override string ToString() { return "(" + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + z.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")"; }
    }

    public class Vector3d
    {
        public double x;
        public double y;
        public double z;

        public static Vector3d kXAxis { get { return new Vector3d(1, 0, 0); } }
        public static Vector3d kYAxis { get { return new Vector3d(0, 1, 0); } }
        public static Vector3d kZAxis { get { return new Vector3d(0, 0, 1); } }
        public static Vector3d kNull { get { return new Vector3d(); } }

        public Vector3d() { }
        public Vector3d(double x, double y) { this.x = x; this.y = y; }
        public Vector3d(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public Vector3d(Vector3d v) { if (v != null) { x = v.x; y = v.y; z = v.z; } }
        public Vector3d(Point3d from, Point3d to) { x = to.x - from.x; y = to.y - from.y; z = to.z - from.z; }

        public Vector3d set(double x, double y, double z) { this.x = x; this.y = y; this.z = z; return this; }

        public double length() { return Math.Sqrt(x * x + y * y + z * z); }
        /// <summary>The length (absolute value) of the vector.</summary>
        public double abs() { return length(); }

        /// <summary>Makes this vector unit length in place (a null vector stays null) and returns it.</summary>
        public Vector3d normalize() { double l = length(); if (l > 0) { x /= l; y /= l; z /= l; } return this; }
        public Vector3d normal() { return new Vector3d(this).normalize(); }

        /// <summary>Scales this vector in place and returns it.</summary>
        public Vector3d scale(double f) { x *= f; y *= f; z *= f; return this; }

        public Vector3d sum(Vector3d v) { return new Vector3d(x + v.x, y + v.y, z + v.z); }

        /// <summary>Cross product this × v.</summary>
        public Vector3d multiply(Vector3d v) { return new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }
        public double dotProduct(Vector3d v) { return x * v.x + y * v.y + z * v.z; }

        public Vector3d getInverseCopy() { return new Vector3d(-x, -y, -z); }
        public Point3d asPoint() { return new Point3d(x, y, z); }

        public bool isEqualTo(Vector3d v) { return isEqualTo(v, Point3d.Tol); }
        public bool isEqualTo(Vector3d v, double tol) { return v != null && Math.Abs(v.x - x) <= tol && Math.Abs(v.y - y) <= tol && Math.Abs(v.z - z) <= tol; }

        /// <summary>Transforms this vector in place (no translation) and returns it.</summary>
        public Vector3d transformBy(Matrix3d m) { m.apply(x, y, z, 0.0, out x, out y, out z); return this; }
        public Vector3d getTransformedCopy(Matrix3d m) { return new Vector3d(this).transformBy(m); }

        /// <summary>Vectors are equal when their components are (callers compare with (object)v == null for null).</summary>
        public override bool Equals(object o) { Vector3d v = o as Vector3d; return v != null && v.x == x && v.y == y && v.z == z; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() * 31) ^ (z.GetHashCode() * 17); }
        public static bool operator ==(Vector3d a, Vector3d b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
        public static bool operator !=(Vector3d a, Vector3d b) { return !(a == b); }
    }

    public class Matrix3d
    {
        internal readonly double[,] m = new double[4, 4];

        public static Matrix3d kIdentity { get { return new Matrix3d(); } }

        public Matrix3d() { setToIdentity(); }
        public Matrix3d(Matrix3d o) { if (o == null) setToIdentity(); else Array.Copy(o.m, m, 16); }

        internal void apply(double px, double py, double pz, double w, out double ox, out double oy, out double oz)
        {
            ox = m[0, 0] * px + m[0, 1] * py + m[0, 2] * pz + m[0, 3] * w;
            oy = m[1, 0] * px + m[1, 1] * py + m[1, 2] * pz + m[1, 3] * w;
            oz = m[2, 0] * px + m[2, 1] * py + m[2, 2] * pz + m[2, 3] * w;
        }

        public double this[int row, int col] { get { return m[row, col]; } set { m[row, col] = value; } }

        public Matrix3d setToIdentity()
        {
            for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) m[r, c] = r == c ? 1.0 : 0.0;
            return this;
        }

        /// <summary>Column i (0..2 the axes, 3 the origin).</summary>
        public Vector3d axis(int i) { return new Vector3d(m[0, i], m[1, i], m[2, i]); }
        public Vector3d translation() { return axis(3); }

        public Matrix3d setTranslation(Vector3d v) { m[0, 3] = v.x; m[1, 3] = v.y; m[2, 3] = v.z; return this; }
        public Matrix3d setToTranslation(Vector3d v) { setToIdentity(); return setTranslation(v); }

        public static Matrix3d CreateCoordinateSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis) { return new Matrix3d().setCoordSystem(origin, xAxis, yAxis, zAxis); }

        public Matrix3d setCoordSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        {
            setToIdentity();
            Vector3d[] a = { xAxis, yAxis, zAxis };
            for (int c = 0; c < 3; c++) { m[0, c] = a[c].x; m[1, c] = a[c].y; m[2, c] = a[c].z; }
            m[0, 3] = origin.x; m[1, 3] = origin.y; m[2, 3] = origin.z;
            return this;
        }

        public Matrix3d getCoordSystem(ref Point3d origin, ref Vector3d xAxis, ref Vector3d yAxis, ref Vector3d zAxis)
        {
            origin = translation().asPoint(); xAxis = axis(0); yAxis = axis(1); zAxis = axis(2);
            return this;
        }

        /// <summary>Rotation by angle about an axis through center (default: Z axis through the origin).</summary>
        public Matrix3d setToRotation(double angle) { return setToRotation(angle, Vector3d.kZAxis, Point3d.kOrigin); }
        public Matrix3d setToRotation(double angle, Vector3d axisV) { return setToRotation(angle, axisV, Point3d.kOrigin); }
        public Matrix3d setToRotation(double angle, Vector3d axisV, Point3d center)
        {
            Vector3d u = axisV.normal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            setToIdentity();
            m[0, 0] = t * u.x * u.x + c; m[0, 1] = t * u.x * u.y - s * u.z; m[0, 2] = t * u.x * u.z + s * u.y;
            m[1, 0] = t * u.x * u.y + s * u.z; m[1, 1] = t * u.y * u.y + c; m[1, 2] = t * u.y * u.z - s * u.x;
            m[2, 0] = t * u.x * u.z - s * u.y; m[2, 1] = t * u.y * u.z + s * u.x; m[2, 2] = t * u.z * u.z + c;
            // keep center fixed: T = C - R*C
            double rx, ry, rz; apply(center.x, center.y, center.z, 0.0, out rx, out ry, out rz);
            m[0, 3] = center.x - rx; m[1, 3] = center.y - ry; m[2, 3] = center.z - rz;
            return this;
        }

        public Matrix3d setToScaling(double f) { return setToScaling(f, Point3d.kOrigin); }
        public Matrix3d setToScaling(double f, Point3d center)
        {
            setToIdentity();
            m[0, 0] = m[1, 1] = m[2, 2] = f;
            m[0, 3] = center.x * (1 - f); m[1, 3] = center.y * (1 - f); m[2, 3] = center.z * (1 - f);
            return this;
        }

        /// <summary>Scale (per axis, given as a point), then rotate about Z, then move.</summary>
        public Matrix3d setToSRM(Point3d scale) { return setToSRM(scale, 0.0, Vector3d.kNull); }
        public Matrix3d setToSRM(Point3d scale, double rotation) { return setToSRM(scale, rotation, Vector3d.kNull); }
        public Matrix3d setToSRM(Point3d scale, double rotation, Vector3d move)
        {
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            setToIdentity();
            m[0, 0] = c * scale.x; m[0, 1] = -s * scale.y;
            m[1, 0] = s * scale.x; m[1, 1] = c * scale.y;
            m[2, 2] = scale.z;
            m[0, 3] = move.x; m[1, 3] = move.y; m[2, 3] = move.z;
            return this;
        }

        /// <summary>The plane's coordinate system (arbitrary axis rule) mapped to world.</summary>
        public Matrix3d setToPlaneToWorld(Vector3d normal)
        {
            Vector3d n = normal.normal();
            Vector3d ax = (Math.Abs(n.x) < 1.0 / 64 && Math.Abs(n.y) < 1.0 / 64) ? Vector3d.kYAxis.multiply(n) : Vector3d.kZAxis.multiply(n);
            ax.normalize();
            Vector3d ay = n.multiply(ax).normalize();
            return setCoordSystem(Point3d.kOrigin, ax, ay, n);
        }
        public Matrix3d setToWorldToPlane(Vector3d normal) { return setToPlaneToWorld(normal).invert(); }

        /// <summary>this * b: the product applies b first, then this.</summary>
        public Matrix3d multiply(Matrix3d b)
        {
            Matrix3d r = new Matrix3d();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += m[i, k] * b.m[k, j];
                    r.m[i, j] = s;
                }
            return r;
        }

        public double det()
        {
            return m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0]) + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
        }

        /// <summary>Inverts this matrix in place (Gauss-Jordan) and returns it; a singular one stays as it is.</summary>
        public Matrix3d invert()
        {
            double[,] a = new double[4, 8];
            for (int i = 0; i < 4; i++) { for (int j = 0; j < 4; j++) a[i, j] = m[i, j]; a[i, i + 4] = 1; }
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                if (Math.Abs(a[p, c]) < 1e-15) return this;
                if (p != c) for (int j = 0; j < 8; j++) { double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
                double d = a[c, c];
                for (int j = 0; j < 8; j++) a[c, j] /= d;
                for (int r = 0; r < 4; r++)
                    if (r != c && a[r, c] != 0) { double f = a[r, c]; for (int j = 0; j < 8; j++) a[r, j] -= f * a[c, j]; }
            }
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) m[i, j] = a[i, j + 4];
            return this;
        }
        public Matrix3d inverse() { return new Matrix3d(this).invert(); }

        public bool isEqualTo(Matrix3d o) { return isEqualTo(o, Point3d.Tol); }
        public bool isEqualTo(Matrix3d o, double tol)
        {
            if (o == null) return false;
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) if (Math.Abs(m[i, j] - o.m[i, j]) > tol) return false;
            return true;
        }
    }

    public struct Radians
    {
        public Radians() { }
        public Radians(double value) { Value = value; }
        public Radians(Degrees d) { Value = d.Value * Math.PI / 180.0; }
        public double Value { get; set; }
        public Degrees ToDegrees() { return new Degrees(Value * 180.0 / Math.PI); }
        public static explicit operator Radians(double v) { return new Radians(v); }
        public static explicit operator Degrees(Radians r) { return new Degrees(r); }
        public static bool operator <(Radians a, Radians b) { return a.Value < b.Value; }
        public static bool operator >(Radians a, Radians b) { return a.Value > b.Value; }
        public static bool operator <=(Radians a, Radians b) { return a.Value <= b.Value; }
        public static bool operator >=(Radians a, Radians b) { return a.Value >= b.Value; }
        public static bool operator ==(Radians a, Radians b) { return a.Value == b.Value; }
        public static bool operator !=(Radians a, Radians b) { return a.Value != b.Value; }
        public override bool Equals(object o) { return o is Radians r && r.Value == Value; }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    public class Degrees
    {
        public Degrees(double value) { Value = value; }
        public Degrees(Radians r) { Value = r.Value * 180.0 / Math.PI; }
        public double Value { get; set; }
        public static explicit operator Degrees(double v) { return new Degrees(v); }
        /// <summary>Degrees stand wherever radians are asked for.</summary>
        public static implicit operator Radians(Degrees d) { return new Radians(d); }
        public static bool operator <(Degrees a, Degrees b) { return a.Value < b.Value; }
        public static bool operator >(Degrees a, Degrees b) { return a.Value > b.Value; }
        public static bool operator <=(Degrees a, Degrees b) { return a.Value <= b.Value; }
        public static bool operator >=(Degrees a, Degrees b) { return a.Value >= b.Value; }
        public override string ToString() { return Value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    /// <summary>How intersections are taken: which of the two operands count beyond their ends.
    /// Spelled several ways by the callers; each spelling is one value.</summary>
    public enum VertexIntFlag
    {
        /// <summary>Both bounded.</summary>
        BOUNDED = 0, BORDER = 0, e_ONSEG1_ONSEG2 = 0,
        /// <summary>This one extended.</summary>
        EXTEND_THIS = 1, eExtA = 1,
        /// <summary>The argument extended.</summary>
        VERTEX_SECOND = 2, ExtendVertexArrayVertex = 2,
        /// <summary>Both extended.</summary>
        EXTENDED = 3, Extend = 3, UNION = 3,
    }
}
