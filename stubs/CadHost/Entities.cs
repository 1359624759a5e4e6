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
        public IEnumerator GetEnumerator() { return _l.GetEnumerator(); }
        public void Dispose() { }
    }

    public abstract partial class Entity : DBObject
    {
        internal ObjectId _layer;
        internal ObjectId _linetype;
        internal Colors.Color _color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByLayer, 256);
        internal bool _visible = true;

        protected internal override void OnAddedToDatabase()
        {
            if (_layer.IsNull) _layer = _db.Clayer;
            if (_linetype.IsNull) _linetype = _db.Celtype;
        }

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
        public Colors.Color Color { get { return _color; } set { _color = value; } }
        public int ColorIndex { get { return _color.ColorIndex; } set { _color = Colors.Color.FromColorIndex(value == 256 ? Colors.ColorMethod.ByLayer : value == 0 ? Colors.ColorMethod.ByBlock : Colors.ColorMethod.ByAci, (short)value); } }
        public bool Visible { get { return _visible; } set { _visible = value; } }

        public virtual void TransformBy(Matrix3d transform) { }
        public Entity GetTransformedCopy(Matrix3d transform) { var c = (Entity)Clone(); c.TransformBy(transform); return c; }
        internal virtual IEnumerable<Point3d> ExtentPoints() { return Enumerable.Empty<Point3d>(); }
        public Extents3d GeometricExtents { get { return Extents3d.Of(ExtentPoints()); } }
        public Extents3d? Bounds { get { var p = ExtentPoints().ToList(); return p.Count == 0 ? (Extents3d?)null : Extents3d.Of(p); } }
        public virtual void Explode(DBObjectCollection entitySet) { throw new Runtime.Exception(ErrorStatus.NotApplicable); }
        /// <summary>The applicable highlight overrules take the call.</summary>
        public void Highlight() { foreach (var o in Overrule.For<HighlightOverrule>(this)) o.Highlight(this, new FullSubentityPath(new[] { _id }, new SubentityId()), true); }
        public void Unhighlight() { foreach (var o in Overrule.For<HighlightOverrule>(this)) o.Unhighlight(this, new FullSubentityPath(new[] { _id }, new SubentityId()), true); }
    }

    public abstract class Curve : Entity
    {
        public virtual Point3d StartPoint { get { return GetPointAtParameter(StartParam); } set { } }
        public virtual Point3d EndPoint { get { return GetPointAtParameter(EndParam); } set { } }
        public virtual double StartParam { get { return 0; } }
        public virtual double EndParam { get { return 1; } }
        public virtual bool Closed { get { return false; } set { } }
        public virtual Point3d GetPointAtParameter(double value) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public virtual double GetDistanceAtParameter(double value) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public virtual Vector3d GetFirstDerivative(double value) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        /// <summary>Numeric second derivative over the parameter.</summary>
        public virtual Vector3d GetSecondDerivative(double value)
        {
            const double h = 1e-4;
            double a = Math.Max(StartParam, value - h), b = Math.Min(EndParam, value + h), m = (a + b) / 2;
            Point3d pa = GetPointAtParameter(a), pb = GetPointAtParameter(b), pm = GetPointAtParameter(m);
            double hh = (b - a) / 2;
            return ((pa - pm) + (pb - pm)) / (hh * hh);
        }
        public virtual DBObjectCollection GetOffsetCurves(double offsetDist) { throw new Runtime.Exception(ErrorStatus.NotImplementedYet); }
        public double Length { get { return GetDistanceAtParameter(EndParam); } }
    }

    public class Line : Curve
    {
        internal Point3d _start, _end;
        public Line(Point3d pointer1, Point3d pointer2) { _start = pointer1; _end = pointer2; }
        public override Point3d StartPoint { get { return _start; } set { _start = value; } }
        public override Point3d EndPoint { get { return _end; } set { _end = value; } }
        public Vector3d Delta { get { return _end - _start; } }
        /// <summary>
        /// Parameters run from 0 to 1 here, so GetPointAtParameter(0.5) gives the midpoint and
        /// GetDistanceAtParameter(1) gives the full length. In AutoCAD a line's parameter equals
        /// the distance from its start, so it runs from 0 to Length.
        /// </summary>
        public override Point3d GetPointAtParameter(double value) { return _start + (_end - _start) * value; }
        public override double GetDistanceAtParameter(double value) { return Delta.Length * value; }
        public override Vector3d GetFirstDerivative(double value) { return Delta; }
        public override void TransformBy(Matrix3d m) { _start = _start.TransformBy(m); _end = _end.TransformBy(m); }
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _start; yield return _end; }
    }

    public class Circle : Curve
    {
        internal Point3d _center; internal double _radius; internal Vector3d _normal = Vector3d.ZAxis;
        public Circle(Point3d center, Vector3d normal, double radius) { _center = center; _normal = normal; _radius = radius; }
        public override bool Closed { get { return true; } }
        public override double EndParam { get { return 2 * Math.PI; } }
        public override Point3d GetPointAtParameter(double a)
        {
            var pl = new Plane(_center, _normal);
            return new Point3d(pl, new Point2d(_radius * Math.Cos(a), _radius * Math.Sin(a)));
        }
        public override double GetDistanceAtParameter(double value) { return _radius * value; }
        public override void TransformBy(Matrix3d m) { Point3d r = (_center + _normal.GetPerpendicularVector() * _radius).TransformBy(m); _center = _center.TransformBy(m); _radius = r.DistanceTo(_center); _normal = _normal.TransformBy(m).GetNormal(); }
        /// <summary>
        /// The box is taken in world X and Y around the center, and the normal is ignored. A tilted
        /// circle therefore gets a different box than AutoCAD, which reports the true extents of
        /// the circle in its own plane.
        /// </summary>
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _center - new Vector3d(_radius, _radius, 0); yield return _center + new Vector3d(_radius, _radius, 0); }
    }

    public class Arc : Curve
    {
        internal Point3d _center; internal double _radius, _start, _end; internal Vector3d _normal = Vector3d.ZAxis;
        public Arc(Point3d center, double radius, double startAngle, double endAngle) { _center = center; _radius = radius; _start = startAngle; _end = endAngle; }
        public double TotalAngle { get { double a = _end - _start; while (a < 0) a += 2 * Math.PI; return a; } }
        public override double StartParam { get { return _start; } }
        public override double EndParam { get { return _start + TotalAngle; } }
        public override Point3d GetPointAtParameter(double a) { return new Point3d(new Plane(_center, _normal), new Point2d(_radius * Math.Cos(a), _radius * Math.Sin(a))); }
        public override double GetDistanceAtParameter(double value) { return _radius * (value - _start); }
        /// <summary>
        /// Only the center moves and the radius scales, while the start angle, end angle and normal
        /// stay as they were. A rotation or mirror therefore does not turn the arc here, unlike
        /// AutoCAD, which carries the whole arc along.
        /// </summary>
        public override void TransformBy(Matrix3d m) { _center = _center.TransformBy(m); _radius *= m.GetScale(); }
        /// <summary>
        /// Only the two end points and the middle of the sweep are boxed. An arc that passes a
        /// quadrant away from those three points reaches beyond this box, whereas AutoCAD includes
        /// the full curve.
        /// </summary>
        internal override IEnumerable<Point3d> ExtentPoints() { yield return StartPoint; yield return EndPoint; yield return GetPointAtParameter(_start + TotalAngle / 2); }
    }

    public class DBPoint : Entity
    {
        internal Point3d _pos;
        public DBPoint() { }
        public DBPoint(Point3d position) { _pos = position; }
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
        internal string _pathName = "";
        internal UnitsValue _units = UnitsValue.Undefined;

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
        public bool IsAnonymous { get { return _name.StartsWith("*") && !IsLayout; } }
        public bool IsFromExternalReference { get { return !string.IsNullOrEmpty(_pathName); } }
        /// <summary>
        /// This is always false in this stub. AutoCAD reports true for a block that comes from an
        /// xref attached as an overlay.
        /// </summary>
        public bool IsFromOverlayReference { get { return false; } }
        public bool HasAttributeDefinitions { get { return _entities.Any(e => !e.IsErased && e.Target is AttributeDefinition); } }
        public UnitsValue Units { get { return _units; } set { _units = value; } }

        /// <summary>
        /// Both arguments are ignored, and only references pointing straight at this record are
        /// collected, in handle order. In AutoCAD, passing directOnly as false also returns
        /// references nested inside other blocks.
        /// </summary>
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
        /// <summary>
        /// This always returns an empty collection in this stub. AutoCAD lists the anonymous blocks
        /// that represent the variations of a dynamic block.
        /// </summary>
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
        internal override IEnumerable<ObjectId> OwnedIds() { return base.OwnedIds().Concat(_entities); }
        internal override bool IsDependentDefault { get { return IsLayout; } }
        public override void Erase(bool erasing)
        {
            base.Erase(erasing);
            if (erasing) foreach (var e in _entities) { var o = e.Target; if (o != null) o.SetErased(true); }
        }
    }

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
        /// <summary>
        /// This is the same id as BlockTableRecord, and IsDynamicBlock is always false. In AutoCAD,
        /// the dynamic record of a dynamic block's reference is the original definition, not the
        /// anonymous block the reference points at.
        /// </summary>
        public ObjectId DynamicBlockTableRecord { get { return _btr; } }
        public string Name { get { var b = _btr.Target as BlockTableRecord; return b == null ? "" : b.Name; } }
        public Point3d Position { get { return _position; } set { _position = value; } }
        public Scale3d ScaleFactors { get { return _scale; } set { _scale = value; } }
        public bool IsDynamicBlock { get { return false; } }
        internal UnitsValue _blockUnit = UnitsValue.Undefined;
        public UnitsValue BlockUnit { get { return _blockUnit; } set { _blockUnit = value; } }
        public AttributeCollection AttributeCollection { get { return new AttributeCollection(this); } }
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

    public class AttributeCollection : IEnumerable
    {
        readonly BlockReference _owner;
        internal AttributeCollection(BlockReference owner) { _owner = owner; }
        List<ObjectId> Live { get { return _owner._attributes.Where(a => !a.IsErased).ToList(); } }
        public int Count { get { return Live.Count; } }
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

    public partial class DBText : Entity
    {
        internal string _text = "";
        internal Point3d _position, _alignment;
        internal double _height = 2.5, _rotation, _widthFactor = 1;
        internal ObjectId _style;

        public string TextString { get { return _text; } set { _text = value ?? ""; } }
        public Point3d Position { get { return _position; } set { _position = value; } }
        public Point3d AlignmentPoint { get { return _alignment; } set { _alignment = value; } }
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
        }
        internal override IEnumerable<Point3d> ExtentPoints()
        {
            // The width is estimated as 0.8 times the height and width factor for each character,
            // with at least one character. For example, "ABC" at height 2.5 gives 6 wide. AutoCAD
            // measures the real glyphs of the text style instead.
            double w = _height * _widthFactor * 0.8 * Math.Max(1, _text.Length);
            Vector3d x = new Vector3d(Math.Cos(_rotation), Math.Sin(_rotation), 0), y = new Vector3d(-Math.Sin(_rotation), Math.Cos(_rotation), 0);
            yield return _position; yield return _position + x * w; yield return _position + y * _height; yield return _position + x * w + y * _height;
        }
    }

    public class AttributeDefinition : DBText
    {
        internal string _tag = "", _prompt = "";
        internal bool _invisible, _constant;
        public AttributeDefinition() { }
        public AttributeDefinition(Point3d position, string text, string tag, string prompt, ObjectId style)
        { _position = position; _text = text ?? ""; _tag = tag ?? ""; _prompt = prompt ?? ""; _style = style; }
        public string Tag { get { return _tag; } set { _tag = value; } }
        public string Prompt { get { return _prompt; } set { _prompt = value; } }
        public bool Invisible { get { return _invisible; } set { _invisible = value; } }
        public bool Constant { get { return _constant; } set { _constant = value; } }
    }

    public class AttributeReference : DBText
    {
        internal string _tag = "";
        public AttributeReference() { }
        public string Tag { get { return _tag; } set { _tag = value; } }
        /// <summary>Takes over the definition's text, tag and properties, placed by the block transform.</summary>
        public void SetAttributeFromBlock(AttributeDefinition attDef, Matrix3d blkXform)
        {
            _tag = attDef._tag; _text = attDef._text; _position = attDef._position; _alignment = attDef._alignment;
            _height = attDef._height; _rotation = attDef._rotation; _widthFactor = attDef._widthFactor;
            _style = attDef._style; _layer = attDef._layer; _color = attDef._color;
            TransformBy(blkXform);
        }
    }

    public class MText : Entity
    {
        internal string _contents = "";
        internal Point3d _location;
        internal double _textHeight = 2.5, _width;
        internal ObjectId _style;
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
        public double ActualHeight { get { return _textHeight * (Text.Split('\n').Length); } }
        public double ActualWidth { get { return _textHeight * 0.8 * Text.Split('\n').Max(l => l.Length); } }
        protected internal override void OnAddedToDatabase() { base.OnAddedToDatabase(); if (_style.IsNull) _style = _db.Textstyle; }
        public override void TransformBy(Matrix3d m) { _location = _location.TransformBy(m); _textHeight *= m.GetScale(); _width *= m.GetScale(); }
        /// <summary>
        /// The box spans from the insertion point, with width estimated from the longest line and
        /// height estimated from the line count. Rotation, width and attachment are not taken into
        /// account. AutoCAD measures the laid-out text.
        /// </summary>
        internal override IEnumerable<Point3d> ExtentPoints() { yield return _location; yield return _location + new Vector3d(ActualWidth, -ActualHeight, 0); }
    }

    // ---------------------------------------------------------------------------------------
    // Layouts
    // ---------------------------------------------------------------------------------------

    public class PlotSettings : DBObject { }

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
        public ObjectId BlockTableRecordId { get { return _btr; } }
        public bool ModelType { get { return _model; } set { _model = value; } }
    }

    public class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();
        public static Database WorkingDatabase { get { return HostServices.WorkingDatabase; } set { HostServices.WorkingDatabase = value; } }
        static readonly Dictionary<string, string> _env = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The host's environment settings (set by the shell or SetEnvironmentVariable), else the process environment.</summary>
        public string GetEnvironmentVariable(string name) { string v; return _env.TryGetValue(name, out v) ? v : System.Environment.GetEnvironmentVariable(name); }
        /// <summary>
        /// The value is kept only in memory for this process. It is then returned by
        /// GetEnvironmentVariable before the process environment is consulted.
        /// </summary>
        public void SetEnvironmentVariable(string name, string value) { _env[name] = value; }
        public string UserRegistryProductRootKey { get { return @"Software\Autodesk\AutoCAD\R24.0\ACAD-4101:409"; } }
        public string MachineRegistryProductRootKey { get { return @"Software\Autodesk\AutoCAD\R24.0\ACAD-4101:409"; } }
    }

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
        public ObjectId DimBlockId { get { return _dimBlock; } set { _dimBlock = value; } }
        protected internal override void OnAddedToDatabase() { base.OnAddedToDatabase(); if (_dimStyle.IsNull) _dimStyle = _db.Dimstyle; }
    }
}
