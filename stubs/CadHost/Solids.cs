// Stand-in for the CAD host's 3d curves and surfaces (Autodesk.AutoCAD.Geometry), meshes, faces and
// solids (Autodesk.AutoCAD.DatabaseServices) and their boundary representation
// (Autodesk.AutoCAD.BoundaryRepresentation). A solid here is kept as its planar polygon faces; its
// boundary representation is read from those faces (plane surfaces, one exterior loop of line
// edges each), its volume and extents computed from them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>
    /// Brep walks a solid's polygon faces and builds one Face for each polygon. It shares each Edge
    /// between the faces that meet along it, matching edges by their end points within the global
    /// tolerance and in either direction.
    /// </summary>
    public abstract class Curve3d : Entity3d
    {
        public abstract Point3d StartPointOf();
        public abstract Point3d EndPointOf();
    }

    /// <summary>
    /// Like the other curves and surfaces below that have no constructor, this class cannot be
    /// given geometry here and its properties keep their defaults, while the host's classes are
    /// constructed with their geometry.
    /// </summary>
    public class CircularArc3d : Curve3d
    {
        public Point3d Center { get; private set; }
        public Vector3d Normal { get; private set; }
        public Vector3d ReferenceVector { get; private set; }
        public double Radius { get; private set; }
        public double StartAngle { get; private set; }
        public double EndAngle { get; private set; }
        Point3d At(double a) { Vector3d y = Normal.CrossProduct(ReferenceVector); return Center + ReferenceVector * (Radius * Math.Cos(a)) + y * (Radius * Math.Sin(a)); }
        public Point3d StartPoint { get { return At(StartAngle); } }
        public Point3d EndPoint { get { return At(EndAngle); } }
        public override Point3d StartPointOf() { return StartPoint; }
        public override Point3d EndPointOf() { return EndPoint; }
    }

    public class EllipticalArc3d : Curve3d
    {
        public Point3d Center { get; private set; }
        public Vector3d MajorAxis { get; private set; }
        public Vector3d MinorAxis { get; private set; }
        public double MajorRadius { get; private set; }
        public double MinorRadius { get; private set; }
        public double StartAngle { get; private set; }
        public double EndAngle { get; private set; }
        public Vector3d Normal { get { return MajorAxis.CrossProduct(MinorAxis).GetNormal(); } }
        Point3d At(double a) { return Center + MajorAxis * (MajorRadius * Math.Cos(a)) + MinorAxis * (MinorRadius * Math.Sin(a)); }
        public Point3d StartPoint { get { return At(StartAngle); } }
        public Point3d EndPoint { get { return At(EndAngle); } }
        public override Point3d StartPointOf() { return StartPoint; }
        public override Point3d EndPointOf() { return EndPoint; }
    }

    public class KnotCollection : IEnumerable<double>
    {
        readonly List<double> _k;
        public int Count { get { return _k.Count; } }
        public double this[int index] { get { return _k[index]; } set { _k[index] = value; } }
        public IEnumerator<double> GetEnumerator() { return _k.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _k.GetEnumerator(); }
    }

    public class NurbCurve3dData
    {
        public int Degree { get; private set; }
        public Point3dCollection ControlPoints { get; private set; }
        public KnotCollection Knots { get; private set; }
    }

    public class NurbCurve3d : Curve3d
    {
        readonly NurbCurve3dData _d;
        public int Degree { get { return _d.Degree; } }
        public int NumberOfControlPoints { get { return _d.ControlPoints.Count; } }
        public Point3d ControlPointAt(int index) { return _d.ControlPoints[index]; }
        public NurbCurve3dData DefinitionData { get { return _d; } }
        /// <summary>
        /// The first control point is the curve's start only when its knots are clamped, whereas
        /// the host's start point always lies on the curve.
        /// </summary>
        public override Point3d StartPointOf() { return ControlPointAt(0); }
        public override Point3d EndPointOf() { return ControlPointAt(NumberOfControlPoints - 1); }
    }

    /// <summary>A curve given by the host's modeler; NativeCurve is the geometry curve it stands for.</summary>
    public class ExternalCurve3d : Curve3d
    {
        public ExternalCurve3d(Curve3d native) { NativeCurve = native; }
        public Curve3d NativeCurve { get; private set; }
        public override Point3d StartPointOf() { return NativeCurve.StartPointOf(); }
        public override Point3d EndPointOf() { return NativeCurve.EndPointOf(); }
    }

    public class Cylinder : Surface
    {
        public double Radius { get; private set; }
        public Point3d Origin { get; private set; }
        public Vector3d AxisOfSymmetry { get; private set; }
        public Vector3d ReferenceAxis { get; private set; }
        public bool IsOuterNormal { get; set; }
    }

    public class Cone : Surface
    {
        public double HalfAngle { get; private set; }
        public Point3d BaseCenter { get; private set; }
        public double BaseRadius { get; private set; }
        public Vector3d AxisOfSymmetry { get; private set; }
        public Vector3d ReferenceAxis { get; private set; }
    }

    public class Torus : Surface
    {
        public double MajorRadius { get; private set; }
        public double MinorRadius { get; private set; }
        public Point3d Center { get; private set; }
        public Vector3d AxisOfSymmetry { get; private set; }
        public Vector3d ReferenceAxis { get; private set; }
    }

    /// <summary>A surface bounded by the modeler's loops; BaseSurface is the unbounded geometry.</summary>
    public class ExternalBoundedSurface : Surface
    {
        public ExternalBoundedSurface(Surface baseSurface) { BaseSurface = baseSurface; }
        public Surface BaseSurface { get; private set; }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public enum TransparencyMethod { ByBlock = 1, ByAlpha = 2 }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Int32Collection : List<int>
    {
        public Int32Collection() { }
        public Int32Collection(int capacity) : base(capacity) { }
    }

    /// <summary>A 3d face of three or four corners.</summary>
    public class Face : Entity
    {
        internal Point3d[] _v = new Point3d[4];
        /// <summary>
        /// The four edge visibility flags are ignored here, whereas the host keeps them for each
        /// edge.
        /// </summary>
        public Face(Point3d p0, Point3d p1, Point3d p2, bool e0, bool e1, bool e2, bool e3) : this(p0, p1, p2, p2, e0, e1, e2, e3) { }
        public Face(Point3d p0, Point3d p1, Point3d p2, Point3d p3, bool e0, bool e1, bool e2, bool e3) { _v = new[] { p0, p1, p2, p3 }; }
        public override void TransformBy(Matrix3d m) { for (int i = 0; i < 4; i++) _v[i] = _v[i].TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { return _v; }
    }

    /// <summary>A subdivision mesh: vertices and faces (each face its vertex count, then indices).</summary>
    public class SubDMesh : Entity
    {
        internal List<Point3d> _vertices = new List<Point3d>();
        internal List<int> _faces = new List<int>();
        /// <summary>
        /// smoothLevel is ignored here, whereas the host stores it as the mesh's smoothing level.
        /// </summary>
        public void SetSubDMesh(Point3dCollection vertexArray, Int32Collection indexArray, int smoothLevel)
        {
            _vertices = vertexArray.Cast<Point3d>().ToList(); _faces = indexArray.ToList();
        }
        internal List<List<Point3d>> Polygons()
        {
            var r = new List<List<Point3d>>();
            for (int i = 0; i < _faces.Count; i += _faces[i] + 1) r.Add(_faces.Skip(i + 1).Take(_faces[i]).Select(k => _vertices[k]).ToList());
            return r;
        }
        /// <summary>The solid bounded by the mesh's faces; a mesh that is not closed (an edge not shared by exactly two faces) gives none.</summary>
        public Solid3d ConvertToSolid(bool convertAsSmooth, bool optimize)
        {
            // convertAsSmooth and optimize are ignored, so the mesh faces become the solid's faces
            // as they stand. The host can instead produce a smooth solid or merge coplanar faces.
            var edges = new Dictionary<string, int>();
            for (int i = 0; i < _faces.Count; i += _faces[i] + 1)
            {
                var idx = _faces.Skip(i + 1).Take(_faces[i]).ToList();
                for (int k = 0; k < idx.Count; k++)
                {
                    int a = idx[k], b = idx[(k + 1) % idx.Count];
                    string key = Math.Min(a, b) + "-" + Math.Max(a, b);
                    int n; edges.TryGetValue(key, out n); edges[key] = n + 1;
                }
            }
            if (edges.Count == 0 || edges.Values.Any(n => n != 2)) throw new Runtime.Exception(ErrorStatus.InvalidInput, "eInvalidInput: mesh not closed");
            var s = new Solid3d();
            s._faces = Polygons();
            s._color = _color;
            return s;
        }
        public override void TransformBy(Matrix3d m) { _vertices = _vertices.Select(p => p.TransformBy(m)).ToList(); }
        internal override IEnumerable<Point3d> ExtentPoints() { return _vertices; }
    }

    /// <summary>A solid kept as its planar polygon faces (outward order: counter-clockwise seen from outside).</summary>
    public class Solid3d : Entity
    {
        internal List<List<Point3d>> _faces = new List<List<Point3d>>();
        public Solid3d() { }

        /// <summary>A box centred on the origin.</summary>
        public void CreateBox(double lengthAlongX, double lengthAlongY, double lengthAlongZ)
        {
            double x = lengthAlongX / 2, y = lengthAlongY / 2, z = lengthAlongZ / 2;
            Func<double, double, double, Point3d> P = (a, b, c) => new Point3d(a, b, c);
            _faces = new List<List<Point3d>>
            {
                new List<Point3d> { P(-x, -y, -z), P(-x, y, -z), P(x, y, -z), P(x, -y, -z) },
                new List<Point3d> { P(-x, -y, z), P(x, -y, z), P(x, y, z), P(-x, y, z) },
                new List<Point3d> { P(-x, -y, -z), P(x, -y, -z), P(x, -y, z), P(-x, -y, z) },
                new List<Point3d> { P(x, -y, -z), P(x, y, -z), P(x, y, z), P(x, -y, z) },
                new List<Point3d> { P(x, y, -z), P(-x, y, -z), P(-x, y, z), P(x, y, z) },
                new List<Point3d> { P(-x, y, -z), P(-x, -y, -z), P(-x, -y, z), P(-x, y, z) },
            };
        }

        /// <summary>Volume by the divergence theorem over the faces (fan triangles).</summary>
        public double Volume
        {
            get
            {
                double v = 0;
                foreach (var f in _faces)
                    for (int i = 1; i + 1 < f.Count; i++)
                        v += f[0].GetAsVector().DotProduct(f[i].GetAsVector().CrossProduct(f[i + 1].GetAsVector())) / 6;
                return Math.Abs(v);
            }
        }
        public override void TransformBy(Matrix3d m) { _faces = _faces.Select(f => f.Select(p => p.TransformBy(m)).ToList()).ToList(); }
        internal override IEnumerable<Point3d> ExtentPoints() { return _faces.SelectMany(f => f); }
        internal List<List<Point3d>> Faces { get { return _faces; } }
    }
}

namespace Autodesk.AutoCAD.BoundaryRepresentation
{
    using Autodesk.AutoCAD.DatabaseServices;

    public enum LoopType { LoopExterior = 1 }

    public class Vertex : IDisposable
    {
        internal Vertex(Point3d p) { Point = p; }
        public Point3d Point { get; private set; }
        public void Dispose() { }
    }

    public class Edge : IDisposable
    {
        internal Edge(Point3d a, Point3d b) { Vertex1 = new Vertex(a); Vertex2 = new Vertex(b); Curve = new ExternalCurve3d(new LineSegment3d(a, b)); }
        public Curve3d Curve { get; private set; }
        public Vertex Vertex1 { get; private set; }
        public Vertex Vertex2 { get; private set; }
        public void Dispose() { }
    }

    public class BoundaryLoop : IDisposable
    {
        internal BoundaryLoop(List<Edge> edges, LoopType type) { Edges = edges; LoopType = type; }
        public IEnumerable<Edge> Edges { get; private set; }
        public LoopType LoopType { get; private set; }
        public void Dispose() { }
    }

    public class FaceLoopCollection : IEnumerable<BoundaryLoop>
    {
        readonly List<BoundaryLoop> _l;
        internal FaceLoopCollection(List<BoundaryLoop> l) { _l = l; }
        public IEnumerator<BoundaryLoop> GetEnumerator() { return _l.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _l.GetEnumerator(); }
    }

    public class Face : IDisposable
    {
        internal Face(List<Point3d> polygon, Func<Point3d, Point3d, Edge> edgeOf)
        {
            // Newell's normal of the polygon gives the plane and the outward direction
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < polygon.Count; i++)
            {
                Point3d a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z); ny += (a.Z - b.Z) * (a.X + b.X); nz += (a.X - b.X) * (a.Y + b.Y);
            }
            var plane = new Plane(polygon[0], new Vector3d(nx, ny, nz));
            Surface = new ExternalBoundedSurface(plane);
            // Always true here, since the plane's normal is taken from the loop itself. The host
            // reports false when a face runs against its surface's normal.
            IsOrientToSurface = true;
            var edges = new List<Edge>();
            for (int i = 0; i < polygon.Count; i++) edges.Add(edgeOf(polygon[i], polygon[(i + 1) % polygon.Count]));
            Loops = new FaceLoopCollection(new List<BoundaryLoop> { new BoundaryLoop(edges, LoopType.LoopExterior) });
        }
        public Surface Surface { get; private set; }
        public bool IsOrientToSurface { get; private set; }
        public FaceLoopCollection Loops { get; private set; }
        public void Dispose() { }
    }

    public class Brep : IDisposable
    {
        readonly List<Face> _faces = new List<Face>();
        readonly List<Edge> _edges = new List<Edge>();
        public Brep(Entity entity)
        {
            var solid = entity as Solid3d;
            // Only solids are accepted here, whereas the host's Brep also takes other entities
            // such as regions and surfaces.
            if (solid == null) throw new Runtime.Exception(ErrorStatus.NotApplicable);
            Func<Point3d, Point3d, Edge> edgeOf = (a, b) =>
            {
                var e = _edges.FirstOrDefault(x => (x.Vertex1.Point.IsEqualTo(a) && x.Vertex2.Point.IsEqualTo(b)) || (x.Vertex1.Point.IsEqualTo(b) && x.Vertex2.Point.IsEqualTo(a)));
                if (e == null) { e = new Edge(a, b); _edges.Add(e); }
                return e;
            };
            foreach (var f in solid.Faces) _faces.Add(new Face(f, edgeOf));
        }
        public IEnumerable<Face> Faces { get { return _faces; } }
        public IEnumerable<Edge> Edges { get { return _edges; } }
        public void Dispose() { }
    }
}
