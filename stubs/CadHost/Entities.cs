// Stand-in for the CAD host's drawing database: entities (lines, polylines, circles, arcs, texts,
// attribute definitions and references, block references, solids, regions), block table and
// records, layouts. Geometry is kept and transformed for real; no display.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum LineWeight
    {
        ByLineWeightDefault = -3, ByBlock = -2, ByLayer = -1, LineWeight000 = 0, LineWeight005 = 5, LineWeight009 = 9,
        LineWeight013 = 13, LineWeight015 = 15, LineWeight018 = 18, LineWeight020 = 20, LineWeight025 = 25,
        LineWeight030 = 30, LineWeight035 = 35, LineWeight040 = 40, LineWeight050 = 50, LineWeight053 = 53,
        LineWeight060 = 60, LineWeight070 = 70, LineWeight080 = 80, LineWeight090 = 90, LineWeight100 = 100,
        LineWeight106 = 106, LineWeight120 = 120, LineWeight140 = 140, LineWeight158 = 158, LineWeight200 = 200, LineWeight211 = 211
    }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }
        public void AddPoint(Point3d p)
        {
            MinPoint = new Point3d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y), Math.Min(MinPoint.Z, p.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y), Math.Max(MaxPoint.Z, p.Z));
        }
        public void AddExtents(Extents3d e) { AddPoint(e.MinPoint); AddPoint(e.MaxPoint); }
        public void TransformBy(Matrix3d m)
        {
            var pts = new List<Point3d>();
            foreach (double x in new[] { MinPoint.X, MaxPoint.X })
                foreach (double y in new[] { MinPoint.Y, MaxPoint.Y })
                    foreach (double z in new[] { MinPoint.Z, MaxPoint.Z }) pts.Add(new Point3d(x, y, z).TransformBy(m));
            MinPoint = pts[0]; MaxPoint = pts[0];
            foreach (var p in pts) AddPoint(p);
        }
        internal static Extents3d Of(IEnumerable<Point3d> points)
        {
            var l = points.ToList();
            if (l.Count == 0) throw new Runtime.Exception(ErrorStatus.InvalidInput);
            var e = new Extents3d(l[0], l[0]);
            foreach (var p in l) e.AddPoint(p);
            return e;
        }
    }

    public class DBObjectCollection : IEnumerable, IDisposable
    {
        readonly List<DBObject> _l = new List<DBObject>();
        public int Count { get { return _l.Count; } }
        public DBObject this[int i] { get { return _l[i]; } }
        public int Add(DBObject o) { _l.Add(o); return _l.Count - 1; }
        public void Remove(DBObject o) { _l.Remove(o); }
        public bool Contains(DBObject o) { return _l.Contains(o); }
        public void Clear() { _l.Clear(); }
        public IEnumerator GetEnumerator() { return _l.GetEnumerator(); }
        public void Dispose() { }
    }

    public abstract partial class Entity : DBObject
    {
        internal ObjectId _layer;
        internal ObjectId _linetype;
        internal Colors.Color _color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByLayer, 256);
        internal LineWeight _lineWeight = LineWeight.ByLayer;
        internal double _linetypeScale = 1;
        internal bool _visible = true;

        protected internal override void OnAddedToDatabase()
        {
            if (_layer.IsNull) _layer = _db.Clayer;
            if (_linetype.IsNull) _linetype = _db.Celtype;
        }

        public void SetDatabaseDefaults() { if (_db != null) OnAddedToDatabase(); }
        public void SetDatabaseDefaults(Database db) { _layer = db.Clayer; _linetype = db.Celtype; }

        public string Layer
        {
            get { var r = _layer.Target as SymbolTableRecord; return r == null ? "0" : r.Name; }
            set
            {
                Database db = _db ?? Application_ActiveDb();
                var lt = (LayerTable)db.LayerTableId.Target;
                if (!lt.Has(value)) throw new Runtime.Exception(ErrorStatus.KeyNotFound);
                _layer = lt[value];
            }
        }
        internal static Database Application_ActiveDb() { return HostServices.WorkingDatabase; }
        public ObjectId LayerId { get { return _layer; } set { _layer = value; } }
        public string Linetype
        {
            get { var r = _linetype.Target as SymbolTableRecord; return r == null ? "ByLayer" : r.Name; }
            set
            {
                Database db = _db ?? Application_ActiveDb();
                var lt = (LinetypeTable)db.LinetypeTableId.Target;
                if (!lt.Has(value)) throw new Runtime.Exception(ErrorStatus.KeyNotFound);
                _linetype = lt[value];
            }
        }
        public ObjectId LinetypeId { get { return _linetype; } set { _linetype = value; } }
        public double LinetypeScale { get { return _linetypeScale; } set { _linetypeScale = value; } }
        public Colors.Color Color { get { return _color; } set { _color = value; } }
        public int ColorIndex { get { return _color.ColorIndex; } set { _color = Colors.Color.FromColorIndex(value == 256 ? Colors.ColorMethod.ByLayer : value == 0 ? Colors.ColorMethod.ByBlock : Colors.ColorMethod.ByAci, (short)value); } }
        public LineWeight LineWeight { get { return _lineWeight; } set { _lineWeight = value; } }
        public bool Visible { get { return _visible; } set { _visible = value; } }
        public ObjectId BlockId { get { return _ownerId; } }
        public string BlockName { get { var b = _ownerId.Target as BlockTableRecord; return b == null ? "" : b.Name; } }
        public virtual bool IsPlanar { get { return true; } }
        public string Material { get; set; }

        public virtual void TransformBy(Matrix3d transform) { }
        public Entity GetTransformedCopy(Matrix3d transform) { var c = (Entity)Clone(); c.TransformBy(transform); return c; }
        internal virtual IEnumerable<Point3d> ExtentPoints() { return Enumerable.Empty<Point3d>(); }
        public Extents3d GeometricExtents { get { return Extents3d.Of(ExtentPoints()); } }
        public Extents3d? Bounds { get { var p = ExtentPoints().ToList(); return p.Count == 0 ? (Extents3d?)null : Extents3d.Of(p); } }
        public virtual void Explode(DBObjectCollection entitySet) { throw new Runtime.Exception(ErrorStatus.NotApplicable); }
        /// <summary>The applicable highlight overrules take the call.</summary>
        public void Highlight() { foreach (var o in Overrule.For<HighlightOverrule>(this)) o.Highlight(this, new FullSubentityPath(new[] { _id }, new SubentityId()), true); }
        public void Highlight(FullSubentityPath subId, bool highlightAll) { foreach (var o in Overrule.For<HighlightOverrule>(this)) o.Highlight(this, subId, highlightAll); }
        public void Unhighlight() { foreach (var o in Overrule.For<HighlightOverrule>(this)) o.Unhighlight(this, new FullSubentityPath(new[] { _id }, new SubentityId()), true); }
        public void Draw() { }
        public void RecordGraphicsModified(bool setModified) { }
        public virtual void List() { }
    }

    public abstract class Curve : Entity
    {
        public virtual Point3d StartPoint { get { return GetPointAtParameter(StartParam); } set { } }
        public virtual Point3d EndPoint { get { return GetPointAtParameter(EndParam); } set { } }
        public virtual double StartParam { get { return 0; } }
        public virtual double EndParam { get { return 1; } }
        public virtual bool Closed { get { return false; } set { } }
        public virtual double Area { get { return 0; } }
        public virtual Vector3d Normal { get { return Vector3d.ZAxis; } set { } }
        public virtual Point3d GetPointAtParameter(double value) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public virtual double GetParameterAtPoint(Point3d point) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public virtual double GetDistanceAtParameter(double value) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public virtual double GetParameterAtDistance(double dist) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public virtual Point3d GetClosestPointTo(Point3d givenPoint, bool extend) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend) { return GetClosestPointTo(givenPoint, extend); }
        public double GetDistAtPoint(Point3d point) { return GetDistanceAtParameter(GetParameterAtPoint(point)); }
        public Point3d GetPointAtDist(double value) { return GetPointAtParameter(GetParameterAtDistance(value)); }
        public virtual Vector3d GetFirstDerivative(double value) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public Vector3d GetFirstDerivative(Point3d point) { return GetFirstDerivative(GetParameterAtPoint(point)); }
        /// <summary>Numeric second derivative over the parameter.</summary>
        public virtual Vector3d GetSecondDerivative(double value)
        {
            const double h = 1e-4;
            double a = Math.Max(StartParam, value - h), b = Math.Min(EndParam, value + h), m = (a + b) / 2;
            Point3d pa = GetPointAtParameter(a), pb = GetPointAtParameter(b), pm = GetPointAtParameter(m);
            double hh = (b - a) / 2;
            return ((pa - pm) + (pb - pm)) / (hh * hh);
        }
        public Vector3d GetSecondDerivative(Point3d point) { return GetSecondDerivative(GetParameterAtPoint(point)); }
        public virtual DBObjectCollection GetOffsetCurves(double offsetDist) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public double Length { get { return GetDistanceAtParameter(EndParam); } }
    }

    public class Line : Curve
    {
        internal Point3d _start, _end;
        internal Vector3d _normal = Vector3d.ZAxis;
        internal double _thickness;
        public Line() { }
        public Line(Point3d pointer1, Point3d pointer2) { _start = pointer1; _end = pointer2; }
        public override Point3d StartPoint { get { return _start; } set { _start = value; } }
        public override Point3d EndPoint { get { return _end; } set { _end = value; } }
        public override Vector3d Normal { get { return _normal; } set { _normal = value; } }
        public double Thickness { get { return _thickness; } set { _thickness = value; } }
        public Vector3d Delta { get { return _end - _start; } }
        public double Angle { get { double a = Math.Atan2(_end.Y - _start.Y, _end.X - _start.X); return a < 0 ? a + 2 * Math.PI : a; } }
        public override Point3d GetPointAtParameter(double value) { return _start + (_end - _start) * value; }
        public override double GetParameterAtPoint(Point3d p) { double l2 = Delta.LengthSqrd; return l2 == 0 ? 0 : (p - _start).DotProduct(Delta) / l2; }
        public override double GetDistanceAtParameter(double value) { return Delta.Length * value; }
        public override double GetParameterAtDistance(double dist) { double l = Delta.Length; return l == 0 ? 0 : dist / l; }
        public override Vector3d GetFirstDerivative(double value) { return Delta; }
        public override Point3d GetClosestPointTo(Point3d p, bool extend)
        {
            double t = GetParameterAtPoint(p);
            if (!extend) t = Math.Max(0, Math.Min(1, t));
            return GetPointAtParameter(t);
        }
        public override void TransformBy(Matrix3d m) { _start = _start.TransformBy(m); _end = _end.TransformBy(m); _normal = _normal.TransformBy(m).GetNormal(); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _start; yield return _end; }
    }

    public class Circle : Curve
    {
        internal Point3d _center; internal double _radius; internal Vector3d _normal = Vector3d.ZAxis;
        public Circle() { }
        public Circle(Point3d center, Vector3d normal, double radius) { _center = center; _normal = normal; _radius = radius; }
        public Point3d Center { get { return _center; } set { _center = value; } }
        public double Radius { get { return _radius; } set { _radius = value; } }
        public override Vector3d Normal { get { return _normal; } set { _normal = value; } }
        public double Diameter { get { return 2 * _radius; } }
        public double Circumference { get { return 2 * Math.PI * _radius; } }
        public override bool Closed { get { return true; } }
        public override double Area { get { return Math.PI * _radius * _radius; } }
        public override double EndParam { get { return 2 * Math.PI; } }
        public override Point3d GetPointAtParameter(double a)
        {
            var pl = new Plane(_center, _normal);
            return new Point3d(pl, new Point2d(_radius * Math.Cos(a), _radius * Math.Sin(a)));
        }
        public override double GetDistanceAtParameter(double value) { return _radius * value; }
        public override double GetParameterAtDistance(double dist) { return _radius == 0 ? 0 : dist / _radius; }
        public override double GetParameterAtPoint(Point3d p) { var q = p.Convert2d(new Plane(_center, _normal)); double a = Math.Atan2(q.Y, q.X); return a < 0 ? a + 2 * Math.PI : a; }
        public override Point3d GetClosestPointTo(Point3d p, bool extend) { return GetPointAtParameter(GetParameterAtPoint(p)); }
        public override void TransformBy(Matrix3d m) { Point3d r = (_center + _normal.GetPerpendicularVector() * _radius).TransformBy(m); _center = _center.TransformBy(m); _radius = r.DistanceTo(_center); _normal = _normal.TransformBy(m).GetNormal(); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _center - new Vector3d(_radius, _radius, 0); yield return _center + new Vector3d(_radius, _radius, 0); }
    }

    public class Arc : Curve
    {
        internal Point3d _center; internal double _radius, _start, _end; internal Vector3d _normal = Vector3d.ZAxis;
        public Arc() { }
        public Arc(Point3d center, double radius, double startAngle, double endAngle) { _center = center; _radius = radius; _start = startAngle; _end = endAngle; }
        public Arc(Point3d center, Vector3d normal, double radius, double startAngle, double endAngle) : this(center, radius, startAngle, endAngle) { _normal = normal; }
        public Point3d Center { get { return _center; } set { _center = value; } }
        public double Radius { get { return _radius; } set { _radius = value; } }
        public double StartAngle { get { return _start; } set { _start = value; } }
        public double EndAngle { get { return _end; } set { _end = value; } }
        public override Vector3d Normal { get { return _normal; } set { _normal = value; } }
        public double TotalAngle { get { double a = _end - _start; while (a < 0) a += 2 * Math.PI; return a; } }
        public override double StartParam { get { return _start; } }
        public override double EndParam { get { return _start + TotalAngle; } }
        public override Point3d GetPointAtParameter(double a) { return new Point3d(new Plane(_center, _normal), new Point2d(_radius * Math.Cos(a), _radius * Math.Sin(a))); }
        public override double GetDistanceAtParameter(double value) { return _radius * (value - _start); }
        public override double GetParameterAtDistance(double dist) { return _start + (_radius == 0 ? 0 : dist / _radius); }
        public override double GetParameterAtPoint(Point3d p) { var q = p.Convert2d(new Plane(_center, _normal)); double a = Math.Atan2(q.Y, q.X); while (a < _start) a += 2 * Math.PI; return a; }
        public override void TransformBy(Matrix3d m) { _center = _center.TransformBy(m); _radius *= m.GetScale(); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return StartPoint; yield return EndPoint; yield return GetPointAtParameter(_start + TotalAngle / 2); }
    }

    public class DBPoint : Entity
    {
        internal Point3d _pos;
        public DBPoint() { }
        public DBPoint(Point3d position) { _pos = position; }
        public Point3d Position { get { return _pos; } set { _pos = value; } }
        public override void TransformBy(Matrix3d m) { _pos = _pos.TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _pos; }
    }

    // ---------------------------------------------------------------------------------------
    // Blocks
    // ---------------------------------------------------------------------------------------

    public partial class BlockTable : SymbolTable
    {
        internal override string NextAnonymousName(SymbolTableRecord value) { return "*U" + (_order.Count + 1); }
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        internal List<ObjectId> _entities = new List<ObjectId>();
        internal ObjectId _layout;
        internal Point3d _origin;
        internal string _comments = "", _pathName = "";
        internal bool _explodable = true;
        internal UnitsValue _units = UnitsValue.Undefined;
        internal BlockScaling _scaling = BlockScaling.Any;

        public ObjectId AppendEntity(Entity entity)
        {
            if (_db == null) throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            ObjectId id = entity._db == null ? _db.AddObject(entity, _id) : entity._id;
            entity._ownerId = _id;
            _entities.Add(id);
            return id;
        }
        public Point3d Origin { get { return _origin; } set { _origin = value; } }
        public bool IsLayout { get { return !_layout.IsNull || _name.StartsWith("*Model_Space", StringComparison.OrdinalIgnoreCase) || _name.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase); } }
        public ObjectId LayoutId { get { return _layout; } set { _layout = value; } }
        public bool IsAnonymous { get { return _name.StartsWith("*") && !IsLayout; } }
        public bool IsFromExternalReference { get { return !string.IsNullOrEmpty(_pathName); } }
        public bool IsFromOverlayReference { get { return false; } }
        public bool IsDependent2 { get { return false; } }
        public bool IsDynamicBlock { get { return false; } }
        public bool IsResolved2 { get { return true; } }
        public bool HasAttributeDefinitions { get { return _entities.Any(e => !e.IsErased && e.Target is AttributeDefinition); } }
        public string Comments { get { return _comments; } set { _comments = value; } }
        public string PathName { get { return _pathName; } set { _pathName = value; } }
        public bool Explodable { get { return _explodable; } set { _explodable = value; } }
        public UnitsValue Units { get { return _units; } set { _units = value; } }
        public BlockScaling BlockScaling { get { return _scaling; } set { _scaling = value; } }
        public XrefStatus XrefStatus { get { return IsFromExternalReference ? XrefStatus.Resolved : XrefStatus.NotAnXref; } }

        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            var r = new ObjectIdCollection();
            if (_db == null) return r;
            foreach (var o in _db.AllObjects.OrderBy(x => x._handle))
            {
                var br = o as BlockReference;
                if (br != null && !br.IsErased && br._btr == _id && !br.OwnerId.IsErased) r.Add(br._id);
            }
            return r;
        }
        public ObjectIdCollection GetAnonymousBlockIds() { return new ObjectIdCollection(); }
        /// <summary>Moves the entities from their present owner into this block.</summary>
        public void AssumeOwnershipOf(ObjectIdCollection entitiesToMove)
        {
            foreach (ObjectId id in entitiesToMove)
            {
                var e = id.Target as Entity;
                if (e == null) continue;
                var from = e._ownerId.Target as BlockTableRecord;
                if (from != null) { from.Touch(); from._entities.Remove(id); }
                e.Touch();
                e._ownerId = _id;
                _entities.Add(id);
            }
        }
        public BlockTableRecordEnumerator GetEnumerator() { return new BlockTableRecordEnumerator(_entities.Where(e => !e.IsErased).ToList()); }
        IEnumerator<ObjectId> IEnumerable<ObjectId>.GetEnumerator() { return GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public BlockTableRecord IncludingErased { get { return this; } }
        internal override IEnumerable<ObjectId> OwnedIds() { return base.OwnedIds().Concat(_entities); }
        internal override bool IsDependentDefault { get { return IsLayout; } }
        public override void Erase(bool erasing)
        {
            base.Erase(erasing);
            if (erasing) foreach (var e in _entities) { var o = e.Target; if (o != null) o.SetErased(true); }
        }
    }

    public enum BlockScaling { Any = 0, Uniform = 1 }
    public enum XrefStatus { NotAnXref = 0, Resolved = 1, Unloaded = 2, Unreferenced = 3, FileNotFound = 4, Unresolved = 5 }

    public class BlockTableRecordEnumerator : IEnumerator<ObjectId>
    {
        readonly List<ObjectId> _ids; int _i = -1;
        internal BlockTableRecordEnumerator(List<ObjectId> ids) { _ids = ids; }
        public ObjectId Current { get { return _ids[_i]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++_i < _ids.Count; }
        public void Reset() { _i = -1; }
        public void Dispose() { }
    }

    public class BlockReference : Entity
    {
        internal ObjectId _btr;
        internal Point3d _position;
        internal double _rotation;
        internal Scale3d _scale = new Scale3d(1);
        internal Vector3d _normal = Vector3d.ZAxis;
        internal List<ObjectId> _attributes = new List<ObjectId>();

        public BlockReference(Point3d position, ObjectId blockTableRecord) { _position = position; _btr = blockTableRecord; }
        public ObjectId BlockTableRecord { get { return _btr; } set { _btr = value; } }
        public ObjectId DynamicBlockTableRecord { get { return _btr; } }
        public ObjectId AnonymousBlockTableRecord { get { return ObjectId.Null; } }
        public string Name { get { var b = _btr.Target as BlockTableRecord; return b == null ? "" : b.Name; } }
        public Point3d Position { get { return _position; } set { _position = value; } }
        public double Rotation { get { return _rotation; } set { _rotation = value; } }
        public Scale3d ScaleFactors { get { return _scale; } set { _scale = value; } }
        public Vector3d Normal { get { return _normal; } set { _normal = value; } }
        public bool IsDynamicBlock { get { return false; } }
        internal UnitsValue _blockUnit = UnitsValue.Undefined;
        public UnitsValue BlockUnit { get { return _blockUnit; } set { _blockUnit = value; } }
        public double UnitFactor { get { return 1; } }
        public AttributeCollection AttributeCollection { get { return new AttributeCollection(this); } }
        public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection { get { return new DynamicBlockReferencePropertyCollection(); } }
        public void ResetBlock() { }
        public void ConvertToStaticBlock() { }
        public void ConvertToStaticBlock(string newBlockName) { }
        public Matrix3d BlockTransform
        {
            get
            {
                var btr = _btr.Target as BlockTableRecord;
                Point3d origin = btr == null ? Point3d.Origin : btr.Origin;
                var scale = new Matrix3d(new double[] { _scale.X, 0, 0, 0, 0, _scale.Y, 0, 0, 0, 0, _scale.Z, 0, 0, 0, 0, 1 });
                return Matrix3d.Displacement(_position.GetAsVector()) * Matrix3d.PlaneToWorld(new Plane(Point3d.Origin, _normal))
                       * Matrix3d.Rotation(_rotation, Vector3d.ZAxis, Point3d.Origin) * scale * Matrix3d.Displacement(-origin.GetAsVector());
            }
            set
            {
                var cs = value.CoordinateSystem3d;
                _position = cs.Origin;
                _scale = new Scale3d(cs.Xaxis.Length, cs.Yaxis.Length, cs.Zaxis.Length / Math.Max(1e-300, cs.Xaxis.Length * cs.Yaxis.Length));
                _rotation = Math.Atan2(cs.Xaxis.Y, cs.Xaxis.X);
            }
        }
        public override void TransformBy(Matrix3d m)
        {
            var cs = (m * BlockTransform).CoordinateSystem3d;
            var btr = _btr.Target as BlockTableRecord;
            _position = (m * (btr == null ? Point3d.Origin : btr.Origin).TransformBy(BlockTransform));
            _normal = _normal.TransformBy(m).GetNormal();
            _rotation = Math.Atan2(cs.Xaxis.Y, cs.Xaxis.X);
            _scale = new Scale3d(_scale.X * m.GetScale(), _scale.Y * m.GetScale(), _scale.Z * m.GetScale());
            foreach (var a in _attributes) { var ar = a.Target as Entity; if (ar != null) ar.TransformBy(m); }
        }
        public override void Explode(DBObjectCollection entitySet)
        {
            var btr = _btr.Target as BlockTableRecord;
            if (btr == null) return;
            Matrix3d t = BlockTransform;
            foreach (var id in btr._entities)
            {
                var e = id.Target as Entity;
                if (e == null || e.IsErased || e is AttributeDefinition) continue;
                var c = (Entity)e.Clone();
                c.TransformBy(t);
                entitySet.Add(c);
            }
        }
        public void ExplodeToOwnerSpace()
        {
            var coll = new DBObjectCollection();
            Explode(coll);
            var owner = (BlockTableRecord)_ownerId.Target;
            foreach (Entity e in coll) owner.AppendEntity(e);
        }
        internal override IEnumerable<Point3d> ExtentPoints()
        {
            var btr = _btr.Target as BlockTableRecord;
            if (btr == null) yield break;
            Matrix3d t = BlockTransform;
            foreach (var id in btr._entities)
            {
                var e = id.Target as Entity;
                if (e == null || e.IsErased || e is AttributeDefinition) continue;
                foreach (var p in e.ExtentPoints()) yield return p.TransformBy(t);
            }
            foreach (var a in _attributes) { var ar = a.Target as Entity; if (ar != null && !ar.IsErased) foreach (var p in ar.ExtentPoints()) yield return p; }
        }
        internal override IEnumerable<ObjectId> OwnedIds() { return base.OwnedIds().Concat(_attributes); }
        public override void Erase(bool erasing)
        {
            base.Erase(erasing);
            foreach (var a in _attributes) { var o = a.Target; if (o != null) o.SetErased(erasing); }
        }
    }

    public class DynamicBlockReferencePropertyCollection : IEnumerable
    {
        readonly List<DynamicBlockReferenceProperty> _l = new List<DynamicBlockReferenceProperty>();
        public int Count { get { return _l.Count; } }
        public DynamicBlockReferenceProperty this[int i] { get { return _l[i]; } }
        public IEnumerator GetEnumerator() { return _l.GetEnumerator(); }
    }
    public class DynamicBlockReferenceProperty
    {
        public string PropertyName { get; set; }
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
        public object[] GetAllowedValues() { return new object[0]; }
    }

    public class AttributeCollection : IEnumerable
    {
        readonly BlockReference _owner;
        internal AttributeCollection(BlockReference owner) { _owner = owner; }
        List<ObjectId> Live { get { return _owner._attributes.Where(a => !a.IsErased).ToList(); } }
        public int Count { get { return Live.Count; } }
        public ObjectId this[int index] { get { return Live[index]; } }
        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            if (_owner._db == null) throw new Runtime.Exception(ErrorStatus.NotInDatabase);
            ObjectId id = attribute._db == null ? _owner._db.AddObject(attribute, _owner._id) : attribute._id;
            attribute._ownerId = _owner._id;
            _owner._attributes.Add(id);
            return id;
        }
        public IEnumerator GetEnumerator() { return Live.GetEnumerator(); }
    }

    // ---------------------------------------------------------------------------------------
    // Texts and attributes
    // ---------------------------------------------------------------------------------------

    public enum TextHorizontalMode { TextLeft = 0, TextCenter = 1, TextRight = 2, TextAlign = 3, TextMid = 4, TextFit = 5 }
    public enum TextVerticalMode { TextBase = 0, TextBottom = 1, TextVerticalMid = 2, TextTop = 3 }
    public enum AttachmentPoint
    {
        TopLeft = 1, TopCenter = 2, TopRight = 3, MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6, BottomLeft = 7,
        BottomCenter = 8, BottomRight = 9, BaseLeft = 10, BaseCenter = 11, BaseRight = 12, BaseAlign = 13,
        BottomAlign = 14, MiddleAlign = 15, TopAlign = 16, BaseFit = 17, BottomFit = 18, MiddleFit = 19, TopFit = 20,
        BaseMid = 21, BottomMid = 22, MiddleMid = 23, TopMid = 24
    }

    public partial class DBText : Entity
    {
        internal string _text = "";
        internal Point3d _position, _alignment;
        internal double _height = 2.5, _rotation, _widthFactor = 1, _oblique, _thickness;
        internal ObjectId _style;
        internal Vector3d _normal = Vector3d.ZAxis;
        internal TextHorizontalMode _hmode;
        internal TextVerticalMode _vmode;
        internal bool _mirroredX, _mirroredY;

        public string TextString { get { return _text; } set { _text = value ?? ""; } }
        public Point3d Position { get { return _position; } set { _position = value; } }
        public Point3d AlignmentPoint { get { return _alignment; } set { _alignment = value; } }
        public double Height { get { return _height; } set { _height = value; } }
        public double Rotation { get { return _rotation; } set { _rotation = value; } }
        public double WidthFactor { get { return _widthFactor; } set { _widthFactor = value; } }
        public double Oblique { get { return _oblique; } set { _oblique = value; } }
        public double Thickness { get { return _thickness; } set { _thickness = value; } }
        public Vector3d Normal { get { return _normal; } set { _normal = value; } }
        public ObjectId TextStyleId { get { return _style; } set { _style = value; } }
        public string TextStyleName { get { var r = _style.Target as SymbolTableRecord; return r == null ? "Standard" : r.Name; } }
        public TextHorizontalMode HorizontalMode { get { return _hmode; } set { _hmode = value; } }
        public TextVerticalMode VerticalMode { get { return _vmode; } set { _vmode = value; } }
        public AttachmentPoint Justify
        {
            get { return (AttachmentPoint)((3 - (int)_vmode) * 3 + Math.Min((int)_hmode, 2) + 1); }
            set
            {
                int v = (int)value;
                if (v >= 1 && v <= 12) { _vmode = (TextVerticalMode)(3 - (v - 1) / 3); _hmode = (TextHorizontalMode)((v - 1) % 3); }
            }
        }
        public bool IsMirroredInX { get { return _mirroredX; } set { _mirroredX = value; } }
        public bool IsMirroredInY { get { return _mirroredY; } set { _mirroredY = value; } }
        public bool IsDefaultAlignment { get { return _hmode == TextHorizontalMode.TextLeft && _vmode == TextVerticalMode.TextBase; } }
        public void AdjustAlignment(Database alignmentDb) { if (IsDefaultAlignment) _alignment = _position; }
        protected internal override void OnAddedToDatabase()
        {
            base.OnAddedToDatabase();
            if (_style.IsNull) _style = _db.Textstyle;
        }
        public override void TransformBy(Matrix3d m)
        {
            Vector3d dir = new Vector3d(Math.Cos(_rotation), Math.Sin(_rotation), 0).TransformBy(m);
            _position = _position.TransformBy(m);
            _alignment = _alignment.TransformBy(m);
            _height *= m.GetScale();
            _rotation = Math.Atan2(dir.Y, dir.X);
            _normal = _normal.TransformBy(m).GetNormal();
        }
        internal override IEnumerable<Point3d> ExtentPoints()
        {
            double w = _height * _widthFactor * 0.8 * Math.Max(1, _text.Length);
            Vector3d x = new Vector3d(Math.Cos(_rotation), Math.Sin(_rotation), 0), y = new Vector3d(-Math.Sin(_rotation), Math.Cos(_rotation), 0);
            yield return _position; yield return _position + x * w; yield return _position + y * _height; yield return _position + x * w + y * _height;
        }
    }

    public class AttributeDefinition : DBText
    {
        internal string _tag = "", _prompt = "";
        internal bool _invisible, _constant, _verify, _preset, _lockPositionInBlock, _isMTextAttributeDefinition;
        public AttributeDefinition() { }
        public AttributeDefinition(Point3d position, string text, string tag, string prompt, ObjectId style)
        { _position = position; _text = text ?? ""; _tag = tag ?? ""; _prompt = prompt ?? ""; _style = style; }
        public string Tag { get { return _tag; } set { _tag = value; } }
        public string Prompt { get { return _prompt; } set { _prompt = value; } }
        public bool Invisible { get { return _invisible; } set { _invisible = value; } }
        public bool Constant { get { return _constant; } set { _constant = value; } }
        public bool Verifiable { get { return _verify; } set { _verify = value; } }
        public bool Preset { get { return _preset; } set { _preset = value; } }
        public bool LockPositionInBlock { get { return _lockPositionInBlock; } set { _lockPositionInBlock = value; } }
        public bool IsMTextAttributeDefinition { get { return _isMTextAttributeDefinition; } set { _isMTextAttributeDefinition = value; } }
    }

    public class AttributeReference : DBText
    {
        internal string _tag = "";
        internal bool _invisible, _constant, _lockPositionInBlock, _isMTextAttribute;
        public AttributeReference() { }
        public AttributeReference(Point3d position, string text, string tag, ObjectId style) { _position = position; _text = text ?? ""; _tag = tag ?? ""; _style = style; }
        public string Tag { get { return _tag; } set { _tag = value; } }
        public bool Invisible { get { return _invisible; } set { _invisible = value; } }
        public bool IsConstant { get { return _constant; } }
        public bool LockPositionInBlock { get { return _lockPositionInBlock; } set { _lockPositionInBlock = value; } }
        public bool IsMTextAttribute { get { return _isMTextAttribute; } set { _isMTextAttribute = value; } }
        public void SetAttributeFromBlock(Matrix3d blkXform) { }
        /// <summary>Takes over the definition's text, tag and properties, placed by the block transform.</summary>
        public void SetAttributeFromBlock(AttributeDefinition attDef, Matrix3d blkXform)
        {
            _tag = attDef._tag; _text = attDef._text; _position = attDef._position; _alignment = attDef._alignment;
            _height = attDef._height; _rotation = attDef._rotation; _widthFactor = attDef._widthFactor; _oblique = attDef._oblique;
            _style = attDef._style; _hmode = attDef._hmode; _vmode = attDef._vmode; _invisible = attDef._invisible; _constant = attDef._constant;
            _layer = attDef._layer; _color = attDef._color; _normal = attDef._normal; _lockPositionInBlock = attDef._lockPositionInBlock;
            TransformBy(blkXform);
        }
        public void UpdateMTextAttribute() { }
    }

    public class MText : Entity
    {
        internal string _contents = "";
        internal Point3d _location;
        internal double _textHeight = 2.5, _width, _rotation;
        internal ObjectId _style;
        internal AttachmentPoint _attachment = AttachmentPoint.TopLeft;
        internal Vector3d _normal = Vector3d.ZAxis;
        public string Contents { get { return _contents; } set { _contents = value ?? ""; } }
        /// <summary>The contents without format codes.</summary>
        public string Text
        {
            get
            {
                var s = System.Text.RegularExpressions.Regex.Replace(_contents, @"\\[A-Za-z][^;\\{}]*;|\\P|[{}]", m => m.Value == "\\P" ? "\n" : "");
                return s;
            }
        }
        public Point3d Location { get { return _location; } set { _location = value; } }
        public double TextHeight { get { return _textHeight; } set { _textHeight = value; } }
        public double Height { get { return _textHeight; } set { _textHeight = value; } }
        public double Width { get { return _width; } set { _width = value; } }
        public double Rotation { get { return _rotation; } set { _rotation = value; } }
        public ObjectId TextStyleId { get { return _style; } set { _style = value; } }
        public AttachmentPoint Attachment { get { return _attachment; } set { _attachment = value; } }
        public Vector3d Normal { get { return _normal; } set { _normal = value; } }
        public double ActualHeight { get { return _textHeight * (Text.Split('\n').Length); } }
        public double ActualWidth { get { return _textHeight * 0.8 * Text.Split('\n').Max(l => l.Length); } }
        protected internal override void OnAddedToDatabase() { base.OnAddedToDatabase(); if (_style.IsNull) _style = _db.Textstyle; }
        public override void TransformBy(Matrix3d m) { _location = _location.TransformBy(m); _textHeight *= m.GetScale(); _width *= m.GetScale(); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _location; yield return _location + new Vector3d(ActualWidth, -ActualHeight, 0); }
    }

    // ---------------------------------------------------------------------------------------
    // Layouts
    // ---------------------------------------------------------------------------------------

    public class PlotSettings : DBObject
    {
        internal string _plotConfigurationName = "", _canonicalMediaName = "", _styleSheet = "";
        public string PlotConfigurationName { get { return _plotConfigurationName; } }
        public string CanonicalMediaName { get { return _canonicalMediaName; } }
        public string CurrentStyleSheet { get { return _styleSheet; } }
        public string PlotSettingsName { get { return ""; } set { } }
        public bool ModelType { get; set; }
        public Point2d PlotPaperSize { get { return new Point2d(297, 210); } }
    }

    public class Layout : PlotSettings
    {
        internal string _layoutName = "";
        internal int _tabOrder;
        internal ObjectId _btr;
        internal bool _model;
        public string LayoutName
        {
            get { return _layoutName; }
            set
            {
                var d = _ownerId.Target as DBDictionary;
                if (d != null && _layoutName != "" && d.Contains(_layoutName)) d.SetName(_layoutName, value);
                _layoutName = value;
            }
        }
        public int TabOrder { get { return _tabOrder; } set { _tabOrder = value; } }
        public bool TabSelected { get; set; }
        public ObjectId BlockTableRecordId { get { return _btr; } }
        public new bool ModelType { get { return _model; } set { _model = value; } }
        public ObjectIdCollection GetViewports() { return new ObjectIdCollection(); }
        public void Initialize() { }
        public Extents3d Extents { get { return new Extents3d(Point3d.Origin, new Point3d(297, 210, 0)); } }
    }

    public class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();
        public static Database WorkingDatabase { get { return HostServices.WorkingDatabase; } set { HostServices.WorkingDatabase = value; } }
        public virtual string FindFile(string fileName, Database database, FindFileHint hint)
        {
            if (System.IO.File.Exists(fileName)) return System.IO.Path.GetFullPath(fileName);
            if (database != null && !string.IsNullOrEmpty(database.Filename))
            {
                string p = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(database.Filename), System.IO.Path.GetFileName(fileName));
                if (System.IO.File.Exists(p)) return p;
            }
            throw new Runtime.Exception(ErrorStatus.FileNotFound);
        }
        static readonly Dictionary<string, string> _env = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The host's environment settings (set by the shell or SetEnvironmentVariable), else the process environment.</summary>
        public string GetEnvironmentVariable(string name) { string v; return _env.TryGetValue(name, out v) ? v : System.Environment.GetEnvironmentVariable(name); }
        public void SetEnvironmentVariable(string name, string value) { _env[name] = value; }
        public string UserRegistryProductRootKey { get { return @"Software\Autodesk\AutoCAD\R24.0\ACAD-4101:409"; } }
        public string MachineRegistryProductRootKey { get { return @"Software\Autodesk\AutoCAD\R24.0\ACAD-4101:409"; } }
        public string RegistryProductRootKey { get { return UserRegistryProductRootKey; } }
    }
    public enum FindFileHint { Default = 0, FontFile = 1, CompiledShapeFile = 2, TrueTypeFontFile = 3, EmbeddedImageFile = 4, XRefDrawing = 5, PatternFile = 6, ARXApplication = 7, FontMapFile = 8, UnderlayFile = 9 }

    /// <summary>Holder of the working database the entity setters fall back on.</summary>
    internal static class HostServices
    {
        static Database _working;
        /// <summary>The database set last, else the active document's.</summary>
        internal static Database WorkingDatabase
        {
            get { return _working != null && !_working.IsDisposed ? _working : Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database; }
            set { _working = value; }
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>Dimensions: their measurement is computed from their points; the block that shows them is kept by id.</summary>
    public abstract class Dimension : Entity
    {
        internal ObjectId _dimBlock, _dimStyle;
        internal string _text = "";
        internal Point3d _textPosition;
        internal double _textRotation;
        public ObjectId DimBlockId { get { return _dimBlock; } set { _dimBlock = value; } }
        public ObjectId DimensionStyle { get { return _dimStyle; } set { _dimStyle = value; } }
        public string DimensionText { get { return _text; } set { _text = value ?? ""; } }
        public Point3d TextPosition { get { return _textPosition; } set { _textPosition = value; } }
        public double TextRotation { get { return _textRotation; } set { _textRotation = value; } }
        public virtual double Measurement { get { return 0; } }
        public void RecomputeDimensionBlock(bool forceUpdate) { }
        protected internal override void OnAddedToDatabase() { base.OnAddedToDatabase(); if (_dimStyle.IsNull) _dimStyle = _db.Dimstyle; }
    }

    public class AlignedDimension : Dimension
    {
        internal Point3d _p1, _p2, _line;
        public AlignedDimension() { }
        public AlignedDimension(Point3d xLine1Point, Point3d xLine2Point, Point3d dimLinePoint, string dimensionText, ObjectId dimensionStyle)
        { _p1 = xLine1Point; _p2 = xLine2Point; _line = dimLinePoint; _text = dimensionText ?? ""; _dimStyle = dimensionStyle; }
        public Point3d XLine1Point { get { return _p1; } set { _p1 = value; } }
        public Point3d XLine2Point { get { return _p2; } set { _p2 = value; } }
        public Point3d DimLinePoint { get { return _line; } set { _line = value; } }
        public override double Measurement { get { return _p1.DistanceTo(_p2); } }
        public override void TransformBy(Matrix3d m) { _p1 = _p1.TransformBy(m); _p2 = _p2.TransformBy(m); _line = _line.TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _p1; yield return _p2; yield return _line; }
    }

    public class RotatedDimension : Dimension
    {
        internal Point3d _p1, _p2, _line; internal double _rotation;
        public RotatedDimension() { }
        public RotatedDimension(double rotation, Point3d xLine1Point, Point3d xLine2Point, Point3d dimLinePoint, string dimensionText, ObjectId dimensionStyle)
        { _rotation = rotation; _p1 = xLine1Point; _p2 = xLine2Point; _line = dimLinePoint; _text = dimensionText ?? ""; _dimStyle = dimensionStyle; }
        public double Rotation { get { return _rotation; } set { _rotation = value; } }
        public Point3d XLine1Point { get { return _p1; } set { _p1 = value; } }
        public Point3d XLine2Point { get { return _p2; } set { _p2 = value; } }
        public Point3d DimLinePoint { get { return _line; } set { _line = value; } }
        public override double Measurement { get { return Math.Abs((_p2 - _p1).DotProduct(new Vector3d(Math.Cos(_rotation), Math.Sin(_rotation), 0))); } }
        public override void TransformBy(Matrix3d m) { _p1 = _p1.TransformBy(m); _p2 = _p2.TransformBy(m); _line = _line.TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _p1; yield return _p2; yield return _line; }
    }
}
