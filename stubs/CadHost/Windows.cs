// Stand-in for the CAD host's window parts (Autodesk.AutoCAD.Windows, Autodesk.Windows): palette
// sets holding WinForms controls or WPF visuals (kept, shown in a plain form where WinForms runs),
// the host's file dialog (answered like any modal dialog of the shell), palette themes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles { NameEditable = 1, ShowPropertiesMenu = 2, ShowAutoHideButton = 4, ShowCloseButton = 8, Snappable = 16 }

    [Flags]
    public enum DockSides { None = 0, Left = 0x1000, Right = 0x2000, Top = 0x4000, Bottom = 0x8000 }

    public enum StateEventIndex { Hide = 0, Show = 1, Destroy = 4 }

    public class PaletteSetStateEventArgs : EventArgs
    {
        public PaletteSetStateEventArgs(StateEventIndex state) { NewState = state; }
        public StateEventIndex NewState { get; private set; }
    }
    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);
    public delegate void PaletteSetHelpEventHandler(object sender, EventArgs e);
    public delegate void PaletteSetDestroyEventHandler(object sender, EventArgs e);

    public class PaletteActivatedEventArgs : EventArgs
    {
    }
    public delegate void PaletteActivatedEventHandler(object sender, PaletteActivatedEventArgs e);

    public class Palette
    {
        internal Palette(PaletteSet owner, string name, object content) { PaletteSet = owner; Name = name; Content = content; }
        public string Name { get; set; }
        public PaletteSet PaletteSet { get; private set; }
        internal object Content { get; private set; }
    }

    /// <summary>A dockable window of palettes; here a record of its contents and state, shown as a plain form when made visible and WinForms controls are in it.</summary>
    public class PaletteSet : IDisposable
    {
        readonly List<Palette> _palettes = new List<Palette>();
        bool _visible;
        System.Windows.Forms.Form _form;

        public PaletteSet(string name, string cmd, Guid toolId) { Name = name; Command = cmd; Id = toolId; }

        public string Name { get; set; }
        public string Command { get; private set; }
        public Guid Id { get; private set; }
        public Icon Icon { get; set; }
        public PaletteSetStyles Style { get; set; }
        public DockSides DockEnabled { get; set; } = DockSides.Left | DockSides.Right | DockSides.Top | DockSides.Bottom;
        /// <summary>
        /// Dock, Size and Location are only stored in this stub: Size is read once, when the form
        /// is first made, and Dock and Location are never applied. AutoCAD docks, sizes and moves
        /// the palette set when these are set.
        /// </summary>
        public DockSides Dock { get; set; }
        public Size Size { get; set; } = new Size(300, 400);
        public Size MinimumSize { get; set; }
        public Point Location { get; set; }
        public bool KeepFocus { get; set; }
        public bool AutoRollUp { get; set; }
        public bool RolledUp { get; set; }
        public void Focus() { if (_form != null) _form.Activate(); }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                Place();
                if (_form != null) _form.Visible = value;
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs(value ? StateEventIndex.Show : StateEventIndex.Hide));
            }
        }

        /// <summary>The WinForms controls onto the form: made when first shown with some, a control added later joins it.</summary>
        void Place()
        {
            var controls = _palettes.Select(p => p.Content).OfType<System.Windows.Forms.Control>().Where(c => _form == null || c.Parent != _form).ToList();
            if (controls.Count == 0 || (_form == null && !_visible)) return;
            if (_form == null) _form = new System.Windows.Forms.Form { Text = Name, Size = Size, ShowInTaskbar = false };
            foreach (var c in controls) { c.Dock = System.Windows.Forms.DockStyle.Fill; _form.Controls.Add(c); }
        }

        public Palette Add(string name, System.Windows.Forms.Control control) { var p = new Palette(this, name, control); _palettes.Add(p); Place(); return p; }
        public Palette AddVisual(string name, System.Windows.Media.Visual control) { return AddVisual(name, control, true); }
        /// <summary>
        /// The visual is only recorded in this stub, never hosted in a window, and
        /// bResizeContentToPaletteSize is ignored. AutoCAD shows a WPF visual added this way inside
        /// the palette set.
        /// </summary>
        public Palette AddVisual(string name, System.Windows.Media.Visual control, bool bResizeContentToPaletteSize) { var p = new Palette(this, name, control); _palettes.Add(p); return p; }
        public void Remove(int index)
        {
            if (_form != null && _palettes[index].Content is System.Windows.Forms.Control c) _form.Controls.Remove(c);
            _palettes.RemoveAt(index);
        }

        /// <summary>
        /// Nothing in this stub raises PaletteActivated or Help. AutoCAD raises PaletteActivated
        /// when a palette in the set is activated.
        /// </summary>
        public event PaletteActivatedEventHandler PaletteActivated;
        public event PaletteSetStateEventHandler StateChanged;
        public event PaletteSetHelpEventHandler Help;
        public event PaletteSetDestroyEventHandler PaletteSetDestroy;

        public void Dispose()
        {
            PaletteSetDestroy?.Invoke(this, EventArgs.Empty);
            if (_form != null) { _form.Controls.Clear(); _form.Dispose(); _form = null; }
        }
    }

    /// <summary>The host's file dialog: a WinForms file dialog underneath (answered by the shell like other modal dialogs).</summary>
    public class OpenFileDialog
    {
        [Flags]
        public enum OpenFileDialogFlags { DoNotTransferRemoteFiles = 4, AllowMultiple = 128 }
        readonly string _title, _defaultName, _extension;
        readonly OpenFileDialogFlags _flags;
        string[] _files = new string[0];
        public OpenFileDialog(string title, string defaultName, string extension, string dialogName, OpenFileDialogFlags flags)
        { _title = title; _defaultName = defaultName; _extension = extension; _flags = flags; }
        public string[] GetFilenames() { return (string[])_files.Clone(); }
        public System.Windows.Forms.DialogResult ShowDialog()
        {
            using (var d = new System.Windows.Forms.OpenFileDialog())
            {
                d.Title = _title;
                d.FileName = _defaultName ?? "";
                d.Multiselect = (_flags & OpenFileDialogFlags.AllowMultiple) != 0;
                d.Filter = string.Join("|", (_extension ?? "").Split(';').Where(e => e != "").Select(e => "*." + e + "|*." + e));
                var r = d.ShowDialog();
                if (r == System.Windows.Forms.DialogResult.OK) _files = d.FileNames;
                return r;
            }
        }
    }
}

namespace Autodesk.Windows.Palettes
{
    public static class PaletteThemeDefaults
    {
        public static readonly System.Windows.Media.Color DarkOverallColor = System.Windows.Media.Color.FromRgb(0x3B, 0x44, 0x53);
        public static readonly System.Windows.Media.Color LightOverallColor = System.Windows.Media.Color.FromRgb(0xD9, 0xD9, 0xD9);
    }

    /// <summary>Palette colours derived from the overall colour: tab background a shade darker, containers lighter.</summary>
    public class PaletteTheme
    {
        public PaletteTheme(System.Windows.Media.Color overallColor) { OverallColor = overallColor; }
        public System.Windows.Media.Color OverallColor { get; private set; }
        static System.Windows.Media.Color Shade(System.Windows.Media.Color c, double f)
        {
            Func<byte, byte> s = v => (byte)Math.Max(0, Math.Min(255, f < 1 ? v * f : v + (255 - v) * (f - 1)));
            return System.Windows.Media.Color.FromRgb(s(c.R), s(c.G), s(c.B));
        }
        public System.Windows.Media.Color PaletteTabBackgroundColor { get { return Shade(OverallColor, 0.85); } }
        public System.Windows.Media.Color PaletteContainerBackgroundColor { get { return Shade(OverallColor, 1.1); } }
    }
}

namespace Autodesk.Windows.ToolPalette
{
    internal static class Placeholder { }
}
