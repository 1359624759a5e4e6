// Stand-in for the kernel's managed input contexts (native core behind Cpl_Net): interactive
// requests for positions, offsets, polylines and transformations (drag a block or entities, then
// place and rotate them). Here a request asks the host editor of the active document for the points
// and angles it needs (the host shell answers from its input); no answer cancels the request.
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    /// <summary>One kind of transformation step. Each spelling is one value.</summary>
    public enum TransformationType
    {
        Translate = 0, Translation = 0, kMove = 0, kPosition = 0,
        Rotate = 1, Rotation = 1, kRotate = 1, kRotation = 1,
        TranslateZ = 2,
        ReflectionNormal = 3,
    }

    /// <summary>The step of a request an option applies to.</summary>
    public enum Category { Place = 0, Rotate = 1 }

    /// <summary>Outcome of one step of a running transformation request.</summary>
    public enum TransformationStepResult { next = 0, Ok = 1, canceled = 2, Error = 3 }

    public sealed class TransformationResult
    {
        public bool Canceled { get; set; }
        public Point3d Position { get; set; } = new Point3d();
        public Radians Rotation { get; set; } = new Radians(0.0);
    }

    /// <summary>Options of a transformation request, set fluently.</summary>
    public sealed class TransformationOptions
    {
        internal bool initialFocus;
        internal bool allow3d;
        internal bool highlight = true;
        internal readonly Dictionary<Category, bool> allowNull = new Dictionary<Category, bool>();
        internal readonly Dictionary<Category, Message> prompts = new Dictionary<Category, Message>();

        public TransformationOptions InitialFocus(bool on) { initialFocus = on; return this; }
        public TransformationOptions Allow3dCoordinates(bool on) { allow3d = on; return this; }
        public TransformationOptions HighlightDraggedEntity(bool on) { highlight = on; return this; }
        public TransformationOptions AllowNullResponse(Category c, bool on) { allowNull[c] = on; return this; }
        public TransformationOptions Prompt(Category c, Message m) { prompts[c] = m; return this; }
    }

    /// <summary>The answer to an offset request: a vector from the base point or cancel.</summary>
    public sealed class OffsetRequestResult
    {
        internal int kind; // 1 value, 3 canceled
        internal Vector3d value;
        public bool IsValue() { return kind == 1; }
        public bool IsCanceled() { return kind == 3; }
        public Vector3d Value() { return value; }
    }

    /// <summary>An input context bound to the active document; blocks emplaced into it are what a
    /// transformation request drags.</summary>
    public class IsolatedInputContext : IDisposable
    {
        internal readonly List<string> blocks = new List<string>();

        public Vector3d ViewDirection { get; set; } = new Vector3d(0, 0, 1);
        public Matrix3d CoordinateSystem { get; set; } = new Matrix3d();

        /// <summary>Takes a block (by name) into the context.</summary>
        public void Emplace(string blockName) { if (!string.IsNullOrEmpty(blockName)) blocks.Add(blockName); }

        /// <summary>Asks for the steps in order (a position for a move, an angle for a rotation) at the
        /// editor; cancelled as soon as one step is cancelled.</summary>
        public TransformationResult RequestTransform(Ename[] entities, Point3d position, Radians rotation, TransformationType[] types, TransformationOptions options)
        {
            return request(position, rotation, types, options ?? new TransformationOptions());
        }

        public TransformationResult RequestTransform(string blockName, Point3d position, Radians rotation, TransformationType[] types, TransformationOptions options)
        {
            Emplace(blockName);
            return request(position, rotation, types, options ?? new TransformationOptions());
        }

        TransformationResult request(Point3d position, Radians rotation, TransformationType[] types, TransformationOptions options)
        {
            TransformationResult r = new TransformationResult { Position = new Point3d(position ?? new Point3d()), Rotation = new Radians(rotation.Value) };
            foreach (TransformationType t in types ?? new TransformationType[0])
            {
                Message m;
                options.prompts.TryGetValue(t == TransformationType.Rotate ? Category.Rotate : Category.Place, out m);
                if (t == TransformationType.Rotate)
                {
                    double a = 0;
                    if (!HostInput.GetAngle(m, r.Position, ref a)) { r.Canceled = true; return r; }
                    r.Rotation = new Radians(a);
                }
                else
                {
                    Point3d p = null;
                    if (!HostInput.GetPoint(m, r.Position, options.allow3d, ref p)) { r.Canceled = true; return r; }
                    r.Position = t == TransformationType.TranslateZ ? new Point3d(r.Position.x, r.Position.y, p.z) : p;
                }
            }
            return r;
        }

        /// <summary>Points of a polyline picked one after another (ended by an empty answer).</summary>
        public Point3d[] RequestPolyline()
        {
            List<Point3d> pts = new List<Point3d>();
            Point3d p = null;
            while (HostInput.GetPoint(null, pts.Count > 0 ? pts[pts.Count - 1] : null, false, ref p)) pts.Add(p);
            return pts.ToArray();
        }

        /// <summary>An offset picked from basePoint.</summary>
        public OffsetRequestResult RequestOffset(Message prompt, Point3d basePoint, Message[] keywords, string help)
        {
            OffsetRequestResult r = new OffsetRequestResult();
            Point3d p = null;
            if (!HostInput.GetPoint(prompt, basePoint, false, ref p)) { r.kind = 3; return r; }
            r.kind = 1; r.value = new Vector3d(basePoint, p);
            return r;
        }

        public virtual void Dispose() { blocks.Clear(); }
    }

    /// <summary>An input context of its own, embedded in a running command.</summary>
    public class EmbeddedInputContext : IsolatedInputContext
    {
        public EmbeddedInputContext() { }
    }

    /// <summary>Where input contexts get their points and angles: the prompts of the active document's
    /// editor (the host shell answers them from its input). No document, or an empty or cancelled
    /// answer, gives false.</summary>
    internal static class HostInput
    {
        static Autodesk.AutoCAD.EditorInput.Editor editor()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            return doc == null ? null : doc.Editor;
        }

        static Autodesk.AutoCAD.Geometry.Point3d host(Point3d p) { return new Autodesk.AutoCAD.Geometry.Point3d(p.x, p.y, p.z); }

        internal static bool GetPoint(Message prompt, Point3d basePoint, bool allow3d, ref Point3d p)
        {
            var ed = editor();
            if (ed == null) return false;
            var o = new Autodesk.AutoCAD.EditorInput.PromptPointOptions("\n" + (prompt == null ? Main.msgGet("CPL_INPUT_001", "Punkt angeben") : prompt.ToString()) + ": ");
            if (basePoint != null) { o.UseBasePoint = true; o.BasePoint = host(basePoint); }
            o.AllowNone = true;
            var r = ed.GetPoint(o);
            if (r.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return false;
            p = new Point3d(r.Value.X, r.Value.Y, allow3d ? r.Value.Z : (basePoint == null ? 0.0 : basePoint.z));
            return true;
        }

        internal static bool GetAngle(Message prompt, Point3d basePoint, ref double a)
        {
            var ed = editor();
            if (ed == null) return false;
            var o = new Autodesk.AutoCAD.EditorInput.PromptAngleOptions("\n" + (prompt == null ? Main.msgGet("CPL_INPUT_002", "Drehwinkel angeben") : prompt.ToString()) + ": ");
            if (basePoint != null) { o.UseBasePoint = true; o.BasePoint = host(basePoint); }
            o.AllowNone = true;
            var r = ed.GetAngle(o);
            if (r.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return false;
            a = r.Value;
            return true;
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>The kernel's input context of a document: one per document, kept while it is open.</summary>
    public static class DocumentInputContextExtensions
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Document, Cpl_Net.IsolatedInputContext> contexts = new System.Runtime.CompilerServices.ConditionalWeakTable<Document, Cpl_Net.IsolatedInputContext>();

        public static Cpl_Net.IsolatedInputContext IsolatedInputContext(this Document doc)
        {
            return contexts.GetValue(doc, d => new Cpl_Net.IsolatedInputContext());
        }
    }
}
