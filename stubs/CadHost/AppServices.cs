// Stand-in for the CAD host's application layer (Autodesk.AutoCAD.ApplicationServices and .Core):
// the documents, the active document with its database and editor, system variables, dialogs.
// The host shell (stubs/HostShell) fills HostIO with its input and output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace CadHost
{
    /// <summary>The shell's input and output: prompts read from In, messages go to Out.</summary>
    public static class HostIO
    {
        public static TextReader In = TextReader.Null;
        public static TextWriter Out = Console.Out;
        /// <summary>Next answer line for a prompt; null at the end of input.</summary>
        public static string ReadAnswer()
        {
            string l = In.ReadLine();
            if (l != null) Out.WriteLine(l);
            return l;
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public enum DocumentLockMode { NotLocked = 0, Write = 16 }

    public class DocumentLock : IDisposable
    {
        readonly Document _doc; readonly DocumentLockMode _prev;
        internal DocumentLock(Document doc, DocumentLockMode mode) { _doc = doc; _prev = doc._lock; doc._lock = mode; }
        public void Dispose() { _doc._lock = _prev; }
    }

    public class Document : Autodesk.AutoCAD.Runtime.DisposableWrapper
    {
        internal DocumentLockMode _lock = DocumentLockMode.NotLocked;
        readonly Database _db;
        readonly Editor _ed;
        internal Document(Database db, string name) { _db = db; Name = name; _ed = new Editor(this); }
        public Database Database { get { return _db; } }
        public Editor Editor { get { return _ed; } }
        public string Name { get; internal set; }
        public string CommandInProgress { get; internal set; } = "";
        public Autodesk.AutoCAD.DatabaseServices.TransactionManager TransactionManager { get { return _db.TransactionManager; } }
        /// <summary>
        /// No DocumentLockModeChanged is raised when the lock is taken or released in this stub,
        /// whereas AutoCAD raises that event on each change of lock mode.
        /// </summary>
        public DocumentLock LockDocument() { return new DocumentLock(this, DocumentLockMode.Write); }
        /// <summary>Queues the string as if typed: the shell runs it after the current input line.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // The activate, wrapUpInactiveDoc and echoCommand arguments are ignored here and the
            // string is only queued for the shell; AutoCAD acts on them.
            Core.Application.Pending.Enqueue(command);
        }

        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event LispWillStartEventHandler LispWillStart;
        public event EventHandler LispEnded;
        public event EventHandler LispCancelled;

        internal void RaiseCommandWillStart(string name) { CommandInProgress = name; CommandWillStart?.Invoke(this, new CommandEventArgs(name)); }
        internal void RaiseCommandEnded(string name, bool failed)
        {
            CommandInProgress = "";
            if (failed) CommandCancelled?.Invoke(this, new CommandEventArgs(name));
            else CommandEnded?.Invoke(this, new CommandEventArgs(name));
        }
        internal void RaiseLispWillStart(string expr) { LispWillStart?.Invoke(this, new LispWillStartEventArgs(expr)); }
        internal void RaiseLispEnded(bool failed) { if (failed) LispCancelled?.Invoke(this, EventArgs.Empty); else LispEnded?.Invoke(this, EventArgs.Empty); }
        /// <summary>Shell hooks: called by the host shell around each command and LISP call.</summary>
        public static class Hooks
        {
            public static void CommandWillStart(Document d, string n) { d.RaiseCommandWillStart(n); }
            public static void CommandEnded(Document d, string n, bool failed) { d.RaiseCommandEnded(n, failed); }
            public static void LispWillStart(Document d, string e) { d.RaiseLispWillStart(e); }
            public static void LispEnded(Document d, bool failed) { d.RaiseLispEnded(failed); }
        }
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string name) { GlobalCommandName = name; }
        public string GlobalCommandName { get; private set; }
    }
    public delegate void LispWillStartEventHandler(object sender, LispWillStartEventArgs e);
    public class LispWillStartEventArgs : EventArgs
    {
        public LispWillStartEventArgs(string name) { FirstLine = name; }
        public string FirstLine { get; private set; }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document d) { Document = d; }
        public Document Document { get; private set; }
    }
    public delegate void DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs e);
    public class DocumentLockModeChangedEventArgs : EventArgs
    {
        public string GlobalCommandName { get; private set; }
        /// <summary>
        /// Veto has an empty body here, so a vetoed lock change still goes ahead; in AutoCAD Veto
        /// stops the lock mode change.
        /// </summary>
        public void Veto() { }
    }

    public class DocumentCollection : IEnumerable
    {
        readonly List<Document> _docs = new List<Document>();
        Document _active;
        internal DocumentCollection() { }
        public Document MdiActiveDocument
        {
            get
            {
                // With no active document this stub makes a fresh one named Drawing1.dwg and
                // returns it; AutoCAD returns null when no document is open.
                if (_active == null) { _active = new Document(new Database(true, false), "Drawing1.dwg"); _docs.Add(_active); }
                return _active;
            }
            set { _active = value; HostApplicationServices.WorkingDatabase = value.Database; DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(value)); }
        }
        public Document CurrentDocument { get { return MdiActiveDocument; } }
        /// <summary>
        /// Fixed at false here; AutoCAD reports true when the caller runs in the application
        /// context rather than a document's.
        /// </summary>
        public bool IsApplicationContext { get { return false; } }
        public IEnumerator GetEnumerator() { return _docs.ToList().GetEnumerator(); }

        public Document Open(string fileName, bool forReadOnly) { return Open(fileName, forReadOnly, null); }
        public Document Open(string fileName, bool forReadOnly, string password)
        {
            var db = new Database(false, false);
            db.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, true, password);
            var doc = new Document(db, Path.GetFullPath(fileName));
            _docs.Add(doc);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            MdiActiveDocument = doc;
            return doc;
        }

        public event DocumentCollectionEventHandler DocumentActivated;
        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentCollectionEventHandler DocumentToBeDeactivated;
        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged;
    }

    public static partial class DocumentCollectionExtension
    {
    }

    public class SystemVariableChangedEventArgs : EventArgs
    {
        public SystemVariableChangedEventArgs(string name, bool changed) { Name = name; Changed = changed; }
        public string Name { get; private set; }
        public bool Changed { get; private set; }
    }
    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);
    public class SystemVariableChangingEventArgs : EventArgs
    {
        public SystemVariableChangingEventArgs(string name) { Name = name; }
        public string Name { get; private set; }
    }
    public delegate void SystemVariableChangingEventHandler(object sender, SystemVariableChangingEventArgs e);

    public class MainWindowStub
    {
        /// <summary>
        /// Always a zero handle here; AutoCAD gives the handle of its main window.
        /// </summary>
        public IntPtr Handle { get { return IntPtr.Zero; } }
    }

    public class StatusBar
    {
        public List<TrayItem> TrayItems { get; } = new List<TrayItem>();
        public void Update() { }
    }
    public class Pane
    {
    }
    public class TrayItem : Pane
    {
        /// <summary>
        /// Writes the title and text to the shell's output instead of showing a balloon, as AutoCAD
        /// does.
        /// </summary>
        public void ShowBubbleWindow(TrayItemBubbleWindow bubble) { if (bubble != null) CadHost.HostIO.Out.WriteLine(bubble.Title + ": " + bubble.Text); }
    }
    public class TrayItemBubbleWindow
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    /// <summary>The application (reached through Core.Application and Application alike).</summary>
    public sealed class Application
    {
        Application() { }
        public static DocumentCollection DocumentManager { get { return Core.Application.DocumentManager; } }
        public static void ShowModelessDialog(System.Windows.Forms.Form formToShow) { Core.Application.ShowModelessDialog(formToShow); }
        public static ResultBuffer Invoke(ResultBuffer args) { return Core.Application.Invoke(args); }
        public static StatusBar StatusBar { get { return Core.Application.StatusBar; } }
        /// <summary>
        /// Always null here; AutoCAD gives its COM application object.
        /// </summary>
        public static object AcadApplication { get { return null; } }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public sealed class Application
    {
        Application() { }
        static readonly DocumentCollection _docs = new DocumentCollection();
        static readonly MainWindowStub _main = new MainWindowStub();
        static readonly StatusBar _status = new StatusBar();
        internal static readonly Queue<string> Pending = new Queue<string>();
        /// <summary>
        /// Only the names in this table exist here, so any other name throws in GetSystemVariable
        /// and SetSystemVariable, though AutoCAD knows many more.
        /// </summary>
        static readonly Dictionary<string, object> _vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "DWGPREFIX", "" }, { "DWGNAME", "Drawing1.dwg" }, { "TRUSTEDPATHS", "" }, { "FILEDIA", (short)1 }, { "CMDECHO", (short)1 },
            { "SECURELOAD", (short)1 }, { "LOCALE", "DEU" }, { "PRODUCT", "CadHost" }, { "ACADVER", "24.0s (LMS Tech)" },
            { "MENUNAME", "" }, { "TILEMODE", (short)1 }, { "CVPORT", (short)2 }, { "INSUNITS", (short)4 }, { "LUNITS", (short)2 },
            { "LUPREC", (short)4 }, { "OSMODE", (short)0 }, { "DIMSCALE", 1.0 }, { "LTSCALE", 1.0 }, { "TEXTSIZE", 2.5 },
            { "CLAYER", "0" }, { "CTAB", "Model" }, { "DBMOD", (short)0 }, { "PICKFIRST", (short)1 }, { "ROAMABLEROOTPREFIX", "" },
            { "LOCALROOTPREFIX", "" }, { "MYDOCUMENTSPREFIX", "" }, { "TEMPPREFIX", Path.GetTempPath() }, { "CMDACTIVE", 0 },
            { "ACADPREFIX", "" }, { "UCSNAME", "" }, { "VIEWCTR", new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0) }, { "SCREENSIZE", new Autodesk.AutoCAD.Geometry.Point2d(1280, 1024) },
            { "VIEWSIZE", 100.0 }, { "ATTREQ", (short)1 }, { "ATTDIA", (short)0 }, { "NOMUTT", (short)0 }, { "ERRNO", (short)0 }, { "USERS1", "" },
            { "USERI1", (short)0 }, { "USERR1", 0.0 }, { "ISAVEBAK", (short)1 }, { "DWGTITLED", (short)0 }, { "LISPSYS", (short)0 },
            { "AUNITS", (short)0 }, { "AUPREC", (short)0 }, { "WSCURRENT", "Zeichnen und Beschriftung" }, { "COLORTHEME", 0 }
        };
        public static DocumentCollection DocumentManager { get { return _docs; } }
        public static MainWindowStub MainWindow { get { return _main; } }
        public static StatusBar StatusBar { get { return _status; } }
        public static object GetSystemVariable(string name)
        {
            object v;
            if (string.Equals(name, "DWGPREFIX", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "DWGNAME", StringComparison.OrdinalIgnoreCase))
            {
                string f = _docs.MdiActiveDocument.Database.Filename;
                if (!string.IsNullOrEmpty(f))
                    return name.ToUpperInvariant() == "DWGNAME" ? Path.GetFileName(f) : Path.GetDirectoryName(f) + Path.DirectorySeparatorChar;
            }
            if (!_vars.TryGetValue(name, out v)) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "eInvalidInput: " + name);
            return v;
        }
        public static void SetSystemVariable(string name, object value)
        {
            if (!_vars.ContainsKey(name)) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "eInvalidInput: " + name);
            SystemVariableChanging?.Invoke(null, new SystemVariableChangingEventArgs(name));
            _vars[name] = value;
            SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name, true));
        }
        /// <summary>
        /// Prints the message prefixed with [Alert] to the shell's output instead of showing
        /// AutoCAD's modal alert box.
        /// </summary>
        public static void ShowAlertDialog(string message) { CadHost.HostIO.Out.WriteLine("[Alert] " + message); }
        public static void ShowModelessDialog(System.Windows.Forms.Form formToShow) { formToShow.Show(); }
        public static bool? ShowModalWindow(IntPtr owner, System.Windows.Window window) { return window.ShowDialog(); }
        /// <summary>Calls a LISP function: the first value names it, the rest are its arguments (the shell sets LispInvoker).</summary>
        public static ResultBuffer Invoke(ResultBuffer args)
        {
            if (LispInvoker == null) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "no LISP here");
            return LispInvoker(args);
        }
        public static Func<ResultBuffer, ResultBuffer> LispInvoker;
        public static void RaiseIdle() { Idle?.Invoke(null, EventArgs.Empty); }
        public static void RaiseQuit() { QuitWillStart?.Invoke(null, EventArgs.Empty); BeginQuit?.Invoke(null, EventArgs.Empty); }
        /// <summary>For the shell: the next string queued by SendStringToExecute, or null.</summary>
        public static string NextPending() { return Pending.Count == 0 ? null : Pending.Dequeue(); }
        public static event EventHandler Idle;
        public static event SystemVariableChangedEventHandler SystemVariableChanged;
        public static event SystemVariableChangingEventHandler SystemVariableChanging;
        public static event EventHandler QuitWillStart;
        public static event EventHandler BeginQuit;
    }
}
