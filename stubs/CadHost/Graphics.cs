// Stand-in for the CAD host's display layer (Autodesk.AutoCAD.GraphicsInterface) and overrules:
// nothing is drawn here; transients are kept by the manager, draw calls reach the drawables, and
// overrules are registered per class.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum TransientDrawingMode { Main = 0, Sprite = 1, DirectShortTerm = 2, Highlight = 3, DirectTopmost = 4, Contrast = 5 }

    public class DrawableTraits : RXObject
    {
        public short Color { get; set; }
        public EntityColor TrueColor { get; set; }
        public ObjectId Layer { get; set; }
        public LineWeight LineWeight { get; set; }
        public Transparency Transparency { get; set; }
    }
    public class SubEntityTraits : DrawableTraits { public FillType FillType { get; set; } }
    public enum FillType { FillAlways = 1, FillNever = 2 }

    public class Geometry
    {
        internal readonly List<object> Drawn = new List<object>();
        public bool Draw(Drawable value) { Drawn.Add(value); return true; }
        public bool Polyline(Point3dCollection points, Vector3d normal, IntPtr subEntityMarker) { Drawn.Add(points); return true; }
        public bool Circle(Point3d center, double radius, Vector3d normal) { Drawn.Add(center); return true; }
        public bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message) { Drawn.Add(message); return true; }
    }
    public class WorldGeometry : Geometry { }
    public class ViewportGeometry : Geometry { }

    public class WorldDraw : RXObject
    {
        public WorldGeometry Geometry { get; } = new WorldGeometry();
        public SubEntityTraits SubEntityTraits { get; } = new SubEntityTraits();
        public bool RegenAbort { get { return false; } }
        public bool IsDragging { get { return false; } }
    }
    public class ViewportDraw : RXObject
    {
        public ViewportGeometry Geometry { get; } = new ViewportGeometry();
        public SubEntityTraits SubEntityTraits { get; } = new SubEntityTraits();
        public bool RegenAbort { get { return false; } }
    }

    public class DeviceInputEventArgs : EventArgs
    {
        public DeviceInputEventArgs(int message, IntPtr wParam, IntPtr lParam) { Message = message; WParam = wParam; LParam = lParam; }
        public int Message { get; private set; }
        public IntPtr WParam { get; private set; }
        public IntPtr LParam { get; private set; }
        public bool Handled { get; set; }
    }
    public class PointInputEventArgs : EventArgs
    {
        public PointInputEventArgs(Point3d point) { Point = point; }
        public Point3d Point { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>A drawable shown only on screen, not in the drawing.</summary>
    public abstract class Transient : Drawable
    {
        protected virtual int SubSetAttributes(DrawableTraits traits) { return 0; }
        protected virtual bool SubWorldDraw(WorldDraw wd) { return true; }
        protected virtual void SubViewportDraw(ViewportDraw vd) { }
        protected virtual void OnDeviceInput(DeviceInputEventArgs e) { }
        protected virtual void OnPointInput(PointInputEventArgs e) { }
        public int SetAttributes(DrawableTraits traits) { return SubSetAttributes(traits); }
        public bool WorldDraw(WorldDraw wd) { return SubWorldDraw(wd); }
        public void ViewportDraw(ViewportDraw vd) { SubViewportDraw(vd); }
        /// <summary>Passes a device message to the transient (as the host does for the one under the cursor).</summary>
        public void SendDeviceInput(DeviceInputEventArgs e) { OnDeviceInput(e); }
        public void SendPointInput(PointInputEventArgs e) { OnPointInput(e); }
        public event EventHandler<DeviceInputEventArgs> DeviceInput;
        public event EventHandler<PointInputEventArgs> PointInput;
        public override RXClass GetRXClass() { return RXClass.GetClass(GetType()); }
    }

    public class TransientManager : RXObject
    {
        static readonly TransientManager _current = new TransientManager();
        readonly List<Drawable> _transients = new List<Drawable>();
        readonly Dictionary<Drawable, Drawable> _children = new Dictionary<Drawable, Drawable>();
        public static TransientManager CurrentTransientManager { get { return _current; } }
        public IList<Drawable> Transients { get { return _transients.AsReadOnly(); } }
        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            if (_transients.Contains(drawable)) return false;
            _transients.Add(drawable);
            return true;
        }
        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers)
        {
            foreach (var k in new List<Drawable>(_children.Keys)) if (_children[k] == drawable) _children.Remove(k);
            return _transients.Remove(drawable);
        }
        public void EraseTransients(TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers) { _transients.Clear(); _children.Clear(); }
        public void UpdateTransient(Drawable drawable, IntegerCollection viewportNumbers) { }
        public bool AddChildTransient(Drawable child, Drawable parent) { _children[child] = parent; return true; }
        public bool EraseChildTransient(Drawable child, Drawable parent) { return _children.Remove(child); }
        public void UpdateChildTransient(Drawable child, Drawable parent) { }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        internal Colors.Transparency _transparency = new Colors.Transparency(255);
        public Colors.Transparency Transparency { get { return _transparency; } set { _transparency = value; } }
        /// <summary>Hands the entity's geometry to the draw context.</summary>
        public bool WorldDraw(GraphicsInterface.WorldDraw wd) { wd.Geometry.Draw(this); return true; }
        public void ViewportDraw(GraphicsInterface.ViewportDraw vd) { vd.Geometry.Draw(this); }
    }

    public struct SubentityId
    {
        public SubentityId(SubentityType type, IntPtr index) { Type = type; IndexPtr = index; }
        public SubentityType Type { get; private set; }
        public IntPtr IndexPtr { get; private set; }
    }
    public enum SubentityType { Null = 0, Face = 1, Edge = 2, Vertex = 3 }
    public struct FullSubentityPath
    {
        public FullSubentityPath(ObjectId[] objectIds, SubentityId subentId) { _ids = objectIds; SubentId = subentId; }
        readonly ObjectId[] _ids;
        public ObjectId[] GetObjectIds() { return _ids ?? new ObjectId[0]; }
        public SubentityId SubentId { get; private set; }
    }

    /// <summary>Overrules registered per class; the host calls the applicable ones in place of the class's own behaviour.</summary>
    public abstract class Overrule : RXObject
    {
        static readonly List<KeyValuePair<RXClass, Overrule>> _registered = new List<KeyValuePair<RXClass, Overrule>>();
        public static bool Overruling { get; set; }
        public static void AddOverrule(RXClass targetClass, Overrule overrule, bool addAtLast)
        {
            var kv = new KeyValuePair<RXClass, Overrule>(targetClass, overrule);
            if (addAtLast) _registered.Add(kv); else _registered.Insert(0, kv);
        }
        public static void RemoveOverrule(RXClass targetClass, Overrule overrule) { _registered.RemoveAll(kv => kv.Key == targetClass && kv.Value == overrule); }
        public static bool HasOverrule(RXObject overruledSubject, RXClass overruleClass)
        {
            return _registered.Exists(kv => overruleClass.IsDerivedFrom(RXClass.GetClass(kv.Value.GetType())) || RXClass.GetClass(kv.Value.GetType()).IsDerivedFrom(overruleClass));
        }
        internal static IEnumerable<T> For<T>(RXObject subject) where T : Overrule
        {
            if (!Overruling) yield break;
            foreach (var kv in _registered.ToArray())
                if (kv.Value is T && subject.GetRXClass().IsDerivedFrom(kv.Key) && kv.Value.IsApplicable(subject)) yield return (T)kv.Value;
        }
        public virtual bool IsApplicable(RXObject overruledSubject) { return true; }
    }

    public abstract class HighlightOverrule : Overrule
    {
        public virtual void Highlight(Entity entity, FullSubentityPath subId, bool highlightAll) { }
        public virtual void Unhighlight(Entity entity, FullSubentityPath subId, bool highlightAll) { }
    }
    public abstract class DrawableOverrule : Overrule
    {
        public virtual bool WorldDraw(Drawable drawable, GraphicsInterface.WorldDraw wd) { return true; }
        public virtual void ViewportDraw(Drawable drawable, GraphicsInterface.ViewportDraw vd) { }
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>The host's progress meter on the status line: here its message and position go to the shell output.</summary>
    public class ProgressMeter : DisposableWrapper
    {
        int _limit, _pos;
        public void SetLimit(int max) { _limit = max; }
        public void Start() { Start(""); }
        public void Start(string displayString) { _pos = 0; CadHost.HostIO.Out.Write(displayString); }
        public void MeterProgress() { _pos++; }
        public void Stop() { CadHost.HostIO.Out.WriteLine(" (" + _pos + "/" + _limit + ")"); }
        public int Position { get { return _pos; } }
    }
}
