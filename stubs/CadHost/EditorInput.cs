// Stand-in for the CAD host's command line (Autodesk.AutoCAD.EditorInput): messages go to the shell's
// output, prompts print their message and read the answer from the shell's input (one line each):
// points "x,y[,z]", entities by handle (hex) , selections as handles separated by blanks or "all",
// keywords, strings and numbers as typed; an empty line takes the default (or None), "*cancel*" or
// the end of the input cancels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public class PromptResult
    {
        internal PromptResult(PromptStatus s, string str) { Status = s; StringResult = str; }
        public PromptStatus Status { get; internal set; }
        public string StringResult { get; internal set; }
        public override string ToString() { return "(" + Status + "," + StringResult + ")"; }
    }
    public class PromptPointResult : PromptResult { internal PromptPointResult(PromptStatus s, string str) : base(s, str) { } public Point3d Value { get; internal set; } }
    public class PromptEntityResult : PromptResult { internal PromptEntityResult(PromptStatus s, string str) : base(s, str) { } public ObjectId ObjectId { get; internal set; } public Point3d PickedPoint { get; internal set; } }
    public class PromptDoubleResult : PromptResult { internal PromptDoubleResult(PromptStatus s, string str) : base(s, str) { } public double Value { get; internal set; } }
    public class PromptSelectionResult { internal PromptSelectionResult(PromptStatus s, SelectionSet v) { Status = s; Value = v; } public PromptStatus Status { get; private set; } public SelectionSet Value { get; private set; } }

    public class Keyword
    {
        internal Keyword(string global, string local, string display) { GlobalName = global; LocalName = local; DisplayName = display; }
        public string GlobalName { get; set; }
        public string LocalName { get; set; }
        public string DisplayName { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class KeywordCollection : IEnumerable
    {
        readonly List<Keyword> _k = new List<Keyword>();
        public void Add(string globalName) { Add(globalName, globalName, globalName); }
        public void Add(string globalName, string localName, string displayName) { _k.Add(new Keyword(globalName, localName, displayName)); }
        public int Count { get { return _k.Count; } }
        public string Default { get; set; }
        public string GetDisplayString(bool showNoDefault) { return _k.Count == 0 ? "" : "[" + string.Join("/", _k.Where(k => k.Visible).Select(k => k.DisplayName)) + "]"; }
        public IEnumerator GetEnumerator() { return _k.GetEnumerator(); }
        /// <summary>The global name of the keyword the input names (whole or by its start), or null.</summary>
        internal string Match(string input)
        {
            if (string.IsNullOrEmpty(input)) return null;
            var k = _k.FirstOrDefault(x => string.Equals(x.LocalName, input, StringComparison.OrdinalIgnoreCase) || string.Equals(x.GlobalName, input, StringComparison.OrdinalIgnoreCase))
                 ?? _k.FirstOrDefault(x => x.LocalName.StartsWith(input, StringComparison.OrdinalIgnoreCase));
            return k == null ? null : k.GlobalName;
        }
    }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool AppendKeywordsToMessage { get; set; } = true;
        internal string FullMessage { get { return (Message ?? "") + (AppendKeywordsToMessage && Keywords.Count > 0 ? " " + Keywords.GetDisplayString(true) : ""); } }
    }

    public class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }
    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; } = "";
        public bool UseDefaultValue { get; set; }
    }
    public abstract class PromptCornerOptionsBase : PromptOptions
    {
        protected PromptCornerOptionsBase(string message) : base(message) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public bool AllowNone { get; set; }
    }
    public class PromptPointOptions : PromptCornerOptionsBase { public PromptPointOptions(string message) : base(message) { } }
    public class PromptNumericalOptions : PromptOptions
    {
        public PromptNumericalOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        public bool AllowZero { get; set; } = true;
        public bool AllowNegative { get; set; } = true;
        public bool UseDefaultValue { get; set; }
        public bool UseBasePoint { get; set; }
        public Point3d BasePoint { get; set; }
    }
    public class PromptDoubleOptions : PromptNumericalOptions { public PromptDoubleOptions(string message) : base(message) { } public double DefaultValue { get; set; } }
    public class PromptDistanceOptions : PromptDoubleOptions { public PromptDistanceOptions(string message) : base(message) { } }
    public class PromptAngleOptions : PromptDoubleOptions { public PromptAngleOptions(string message) : base(message) { } }
    public class PromptEntityOptions : PromptOptions
    {
        readonly List<Type> _allowed = new List<Type>();
        string _reject = "";
        public PromptEntityOptions(string message) : base(message) { }
        public bool AllowNone { get; set; }
        /// <summary>
        /// Nothing in this stub ever adds to _allowed, so every entity passes and Reject stays
        /// empty. In AutoCAD, AddAllowedClass limits which entity types the pick accepts.
        /// </summary>
        internal bool Allows(DBObject o) { return _allowed.Count == 0 || _allowed.Any(t => t.IsInstanceOfType(o)); }
        internal string Reject { get { return _reject; } }
    }
    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; } = "Objekte wählen: ";
        public bool SingleOnly { get; set; }
        public bool SinglePickInSpace { get; set; }
    }

    public class SelectedObject
    {
        public SelectedObject(ObjectId id, SelectionMethod method, IntPtr gsMarker) { ObjectId = id; SelectionMethod = method; }
        public ObjectId ObjectId { get; private set; }
        public SelectionMethod SelectionMethod { get; private set; }
    }
    public enum SelectionMethod { NonGraphical = 0 }

    public class SelectionSet : IEnumerable
    {
        readonly List<ObjectId> _ids;
        internal SelectionSet(IEnumerable<ObjectId> ids) { _ids = ids.ToList(); }
        public ObjectId[] GetObjectIds() { return _ids.ToArray(); }
        public IEnumerator GetEnumerator() { return _ids.Select(i => new SelectedObject(i, SelectionMethod.NonGraphical, IntPtr.Zero)).GetEnumerator(); }
    }

    public class EditorUserInteraction : IDisposable
    {
        public void Dispose() { }
    }

    public sealed class Editor
    {
        readonly Document _doc;
        ObjectId[] _implied = new ObjectId[0];
        Matrix3d _ucs = Matrix3d.Identity;
        internal Editor(Document doc) { _doc = doc; }
        public Matrix3d CurrentUserCoordinateSystem { get { return _ucs; } set { _ucs = value; } }

        public void WriteMessage(string message) { CadHost.HostIO.Out.Write(message); CadHost.HostIO.Out.Flush(); }
        /// <summary>
        /// The body is empty here, so nothing is redrawn. In AutoCAD, UpdateScreen refreshes the
        /// graphics display.
        /// </summary>
        public void UpdateScreen() { }
        /// <summary>
        /// The window handle is ignored, and disposing the result does nothing. In AutoCAD, this
        /// call hides the given modal window until the returned object is disposed.
        /// </summary>
        public EditorUserInteraction StartUserInteraction(IntPtr hwnd) { return new EditorUserInteraction(); }
        /// <summary>Runs host commands given as strings: the shell takes them as typed input after the current one.</summary>
        public void Command(params object[] parameter) { Application.DocumentManager.MdiActiveDocument.SendStringToExecute(string.Join(" ", parameter.Select(p => Convert.ToString(p, CultureInfo.InvariantCulture))), true, false, false); }
        public event EventHandler EnteringQuiescentState;
        /// <summary>For the shell: the editor is idle, waiting for the next command (raised between input lines).</summary>
        public void RaiseEnteringQuiescentState() { EnteringQuiescentState?.Invoke(this, EventArgs.Empty); }

        static string Ask(string message)
        {
            CadHost.HostIO.Out.Write(message ?? "");
            CadHost.HostIO.Out.Flush();
            string a = CadHost.HostIO.ReadAnswer();
            if (a == null) return null;
            a = a.Trim();
            return a.Equals("*cancel*", StringComparison.OrdinalIgnoreCase) ? null : a;
        }

        internal static bool TryPoint(string s, out Point3d p)
        {
            p = Point3d.Origin;
            var parts = s.Split(',');
            if (parts.Length < 2 || parts.Length > 3) return false;
            var v = new double[3];
            for (int i = 0; i < parts.Length; i++) if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) return false;
            p = new Point3d(v[0], v[1], v[2]);
            return true;
        }

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            string a = Ask(options.FullMessage);
            if (a == null) return new PromptPointResult(PromptStatus.Cancel, "");
            if (a.Length == 0) return new PromptPointResult(options.AllowNone ? PromptStatus.None : PromptStatus.Cancel, "");
            Point3d p;
            if (TryPoint(a, out p)) return new PromptPointResult(PromptStatus.OK, "") { Value = p };
            string k = options.Keywords.Match(a);
            return k != null ? new PromptPointResult(PromptStatus.Keyword, k) : new PromptPointResult(PromptStatus.Error, a);
        }

        public PromptEntityResult GetEntity(string message) { return GetEntity(new PromptEntityOptions(message)); }
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                string a = Ask(options.FullMessage);
                if (a == null) return new PromptEntityResult(PromptStatus.Cancel, "");
                if (a.Length == 0) return new PromptEntityResult(options.AllowNone ? PromptStatus.None : PromptStatus.Cancel, "");
                string k = options.Keywords.Match(a);
                if (k != null) return new PromptEntityResult(PromptStatus.Keyword, k);
                ObjectId id = Resolve(a);
                var e = id.IsNull ? null : id.Target as Entity;
                if (e == null) return new PromptEntityResult(PromptStatus.Error, a);
                if (!options.Allows(e)) { WriteMessage(options.Reject + "\n"); continue; }
                // AutoCAD returns the point the user actually clicked. This stub returns the lower
                // corner of the entity's bounds instead, or the origin when the entity has no
                // bounds.
                Point3d picked = Point3d.Origin;
                var ext = e.Bounds;
                if (ext.HasValue) picked = ext.Value.MinPoint;
                return new PromptEntityResult(PromptStatus.OK, "") { ObjectId = id, PickedPoint = picked };
            }
        }

        /// <summary>An entity named by its handle (hex), "last" (newest entity of the current space).</summary>
        ObjectId Resolve(string s)
        {
            Database db = _doc.Database;
            if (s.Equals("last", StringComparison.OrdinalIgnoreCase))
            {
                var space = (BlockTableRecord)db.CurrentSpaceId.Target;
                return space.Cast<ObjectId>().LastOrDefault();
            }
            long h;
            if (long.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out h)) return db.GetObjectId(false, new Handle(h), 0);
            return ObjectId.Null;
        }

        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            while (true)
            {
                string a = Ask(options.FullMessage);
                if (a == null) return new PromptResult(PromptStatus.Cancel, "");
                if (a.Length == 0)
                {
                    if (!string.IsNullOrEmpty(options.Keywords.Default)) return new PromptResult(PromptStatus.OK, options.Keywords.Default);
                    if (options.AllowNone) return new PromptResult(PromptStatus.None, "");
                    continue;
                }
                string k = options.Keywords.Match(a);
                if (k != null) return new PromptResult(PromptStatus.OK, k);
                if (options.AllowArbitraryInput) return new PromptResult(PromptStatus.OK, a);
                WriteMessage("\nUngültige Option.\n");
            }
        }

        public PromptResult GetString(string message) { return GetString(new PromptStringOptions(message)); }
        public PromptResult GetString(PromptStringOptions options)
        {
            string a = Ask(options.FullMessage);
            if (a == null) return new PromptResult(PromptStatus.Cancel, "");
            if (a.Length == 0 && options.UseDefaultValue) return new PromptResult(PromptStatus.OK, options.DefaultValue);
            string k = options.Keywords.Match(a);
            if (k != null) return new PromptResult(PromptStatus.Keyword, k);
            if (!options.AllowSpaces && a.Contains(" ")) a = a.Substring(0, a.IndexOf(' '));
            return new PromptResult(PromptStatus.OK, a);
        }

        PromptDoubleResult AskDouble(PromptDoubleOptions options, bool angle)
        {
            while (true)
            {
                string a = Ask(options.FullMessage);
                if (a == null) return new PromptDoubleResult(PromptStatus.Cancel, "");
                if (a.Length == 0)
                {
                    if (options.UseDefaultValue) return new PromptDoubleResult(PromptStatus.OK, "") { Value = options.DefaultValue };
                    if (options.AllowNone) return new PromptDoubleResult(PromptStatus.None, "");
                    continue;
                }
                string k = options.Keywords.Match(a);
                if (k != null) return new PromptDoubleResult(PromptStatus.Keyword, k);
                double v;
                if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && (options.AllowZero || v != 0) && (options.AllowNegative || v >= 0))
                    return new PromptDoubleResult(PromptStatus.OK, "") { Value = angle ? v * Math.PI / 180 : v };
                Point3d p;
                if (options.UseBasePoint && TryPoint(a, out p))
                    return new PromptDoubleResult(PromptStatus.OK, "") { Value = angle ? (p - options.BasePoint).Convert2d().Angle : p.DistanceTo(options.BasePoint) };
                WriteMessage("\nZahl erforderlich.\n");
            }
        }
        public PromptDoubleResult GetDistance(string message) { return GetDistance(new PromptDistanceOptions(message)); }
        public PromptDoubleResult GetDistance(PromptDistanceOptions options) { return AskDouble(options, false); }
        public PromptDoubleResult GetAngle(PromptAngleOptions options) { return AskDouble(options, true); }

        /// <summary>
        /// SingleOnly and SinglePickInSpace are never read. A line with several handles therefore
        /// always selects all of them, unlike AutoCAD, where SingleOnly ends the selection after
        /// one selection operation.
        /// </summary>
        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            string a = Ask(options.MessageForAdding);
            if (a == null || a.Length == 0) return new PromptSelectionResult(PromptStatus.Error, null);
            IEnumerable<ObjectId> ids;
            if (a.Equals("all", StringComparison.OrdinalIgnoreCase)) ids = SpaceEntities();
            else ids = a.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Resolve).Where(i => !i.IsNull && !i.IsErased);
            return Filtered(ids);
        }
        IEnumerable<ObjectId> SpaceEntities()
        {
            var space = (BlockTableRecord)_doc.Database.CurrentSpaceId.Target;
            return space.Cast<ObjectId>();
        }
        PromptSelectionResult Filtered(IEnumerable<ObjectId> ids)
        {
            var l = ids.Where(i => i.Target is Entity).ToList();
            return l.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(l));
        }
        /// <summary>Every entity of the database's layouts.</summary>
        public PromptSelectionResult SelectAll()
        {
            var db = _doc.Database;
            var ids = new List<ObjectId>();
            foreach (ObjectId bid in (BlockTable)db.BlockTableId.Target)
            {
                var b = (BlockTableRecord)bid.Target;
                if (b.IsLayout) ids.AddRange(b.Cast<ObjectId>());
            }
            return Filtered(ids);
        }
        public PromptSelectionResult SelectImplied() { return _implied.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(_implied)); }
        public void SetImpliedSelection(ObjectId[] selectedObjects) { _implied = selectedObjects ?? new ObjectId[0]; }
    }
}
