// Stand-in for the CAD host's display layer (Autodesk.AutoCAD.GraphicsInterface) and overrules:
// nothing is drawn here; transients are kept by the manager, and overrules are registered per class.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    /// <summary>
    /// Transients are only listed and overrules only registered, and Overrule.For yields none while
    /// Overruling is off.
    /// </summary>
    public enum TransientDrawingMode { DirectShortTerm = 2, Highlight = 3 }

    public class DrawableTraits : RXObject
    {
        public EntityColor TrueColor { get; set; }
    }
    public class SubEntityTraits : DrawableTraits { }

    public class Geometry
    {
        public bool Draw(Drawable value) { return true; }
    }
    public class WorldGeometry : Geometry { }
    public class ViewportGeometry : Geometry { }

    public class WorldDraw : RXObject
    {
        public WorldGeometry Geometry { get; } = new WorldGeometry();
    }
    public class ViewportDraw : RXObject
    {
        public ViewportGeometry Geometry { get; } = new ViewportGeometry();
    }

    public class DeviceInputEventArgs : EventArgs
    {
        public int Message { get; private set; }
        public bool Handled { get; set; }
    }
    public class PointInputEventArgs : EventArgs
    {
    }

    /// <summary>A drawable shown only on screen, not in the drawing.</summary>
    public abstract class Transient : Drawable
    {
        protected virtual int SubSetAttributes(DrawableTraits traits) { return 0; }
        protected virtual bool SubWorldDraw(WorldDraw wd) { return true; }
        protected virtual void SubViewportDraw(ViewportDraw vd) { }
        protected virtual void OnDeviceInput(DeviceInputEventArgs e) { }
        protected virtual void OnPointInput(PointInputEventArgs e) { }
        public override RXClass GetRXClass() { return RXClass.GetClass(GetType()); }
    }

    public class TransientManager : RXObject
    {
        static readonly TransientManager _current = new TransientManager();
        readonly List<Drawable> _transients = new List<Drawable>();
        public static TransientManager CurrentTransientManager { get { return _current; } }
        /// <summary>
        /// The mode, the sub-drawing mode and the viewport numbers are ignored here, while the host
        /// uses them to choose how, and in which viewports, the transient is drawn.
        /// </summary>
        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            if (_transients.Contains(drawable)) return false;
            _transients.Add(drawable);
            return true;
        }
        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers)
        {
            return _transients.Remove(drawable);
        }
        /// <summary>
        /// Returns true without recording the child, unlike the host, which draws the child with
        /// its parent.
        /// </summary>
        public bool AddChildTransient(Drawable child, Drawable parent) { return true; }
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
    }
    public struct FullSubentityPath
    {
        /// <summary>
        /// The object ids are dropped here, whereas the host's path keeps them.
        /// </summary>
        public FullSubentityPath(ObjectId[] objectIds, SubentityId subentId) { SubentId = subentId; }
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
}

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>The host's progress meter on the status line: here its message and position go to the shell output.</summary>
    public class ProgressMeter : DisposableWrapper
    {
        int _limit, _pos;
        public void SetLimit(int max) { _limit = max; }
        public void Start(string displayString) { _pos = 0; CadHost.HostIO.Out.Write(displayString); }
        public void MeterProgress() { _pos++; }
        public void Stop() { CadHost.HostIO.Out.WriteLine(" (" + _pos + "/" + _limit + ")"); }
    }
}
