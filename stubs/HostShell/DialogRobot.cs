// Stand-in part of the host shell: modal dialogs take their answers from the shell's input. When a
// modal window waits (the message loop goes idle), the next input line answers it:
//   a file or folder dialog: the path ("" or *cancel* cancels);
//   any other form: "Control=value;Control=value" goes to each control by name as a user does (focus, so
//   the box left is validated) and types a text (marked as typed), clicks a check box or radio button that
//   changes, picks a list choice, a tree view's node by its text path (Parent\Child), a tab by its text or
//   name; then the form's OK button is pressed; "…;!ButtonName" presses that button instead; the press
//   validates what Windows validates (the focused control), not every box; a form that stays open takes the
//   next line again, and a dialog or message box opened meanwhile takes the next line first;
//   "*cancel*" closes the form with Cancel.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace HostShell
{
    public static class DialogRobot
    {
        static readonly HashSet<Form> _answered = new HashSet<Form>();
        static int _users;

        /// <summary>Starts answering modal dialogs from the shell's current input, until the matching Stop.</summary>
        public static void Start()
        {
            if (_users++ == 0) Application.Idle += OnIdle;
        }

        /// <summary>Ends what the matching Start began: dialogs shown outside a shell call are not answered.</summary>
        public static void Stop()
        {
            if (_users > 0 && --_users == 0) Application.Idle -= OnIdle;
        }

        /// <summary>Answers the last modal form not being answered; one opened while another is answered (a press) comes first.</summary>
        static void OnIdle(object sender, EventArgs e)
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !_answered.Contains(x));
            if (f == null) return;
            _answered.Add(f);
            f.FormClosed += (s, a) => _answered.Remove(f);
            try { Answer(f); }
            finally { if (f.DialogResult == DialogResult.None) _answered.Remove(f); }
        }

        static void Answer(Form f)
        {
            TextReader _in = CadHost.HostIO.In;
            TextWriter _out = CadHost.HostIO.Out;
            _out.Write("[Dialog " + (f.Text ?? "") + "] ");
            string line = _in.ReadLine();
            _out.WriteLine(line);
            line = line == null ? null : line.Trim();
            CommonDialog common = OwnerDialog(f);
            if (line == null || line.Equals("*cancel*", StringComparison.OrdinalIgnoreCase) || (common != null && line.Length == 0))
            {
                f.DialogResult = DialogResult.Cancel;
                return;
            }
            if (common != null)
            {
                if (common is FileDialog)
                {
                    // the form opens in the folder it was last in (kept per user; gone, it refuses every name): as a user
                    // picks it under "Look in", it goes to the answer's folder first
                    string dir = Path.GetDirectoryName(line);
                    object view = typeof(FileDialog).GetField("mwfFileView", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(common);
                    if (view != null && Directory.Exists(dir)) view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) })?.Invoke(view, new object[] { null, dir });
                    // the runtime's file form takes the name from its editable name box when its accept button is pressed
                    ((FileDialog)common).FileName = line;
                    foreach (ComboBox cb in All(f).OfType<ComboBox>().Where(x => x.DropDownStyle == ComboBoxStyle.DropDown)) cb.Text = line;
                    var accept = f.AcceptButton as Button;
                    if (accept != null) { accept.PerformClick(); return; }
                }
                else if (common is FolderBrowserDialog) ((FolderBrowserDialog)common).SelectedPath = line;
                f.DialogResult = DialogResult.OK;
                return;
            }
            string press = null;
            foreach (string part in line.Split(';').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                if (part.StartsWith("!")) { press = part.Substring(1); continue; }
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                Set(f, part.Substring(0, eq).Trim(), part.Substring(eq + 1));
            }
            Button b = press != null ? Find(f, press) as Button
                     : (f.AcceptButton as Button) ?? All(f).OfType<Button>().FirstOrDefault(x => x.DialogResult == DialogResult.OK);
            if (b == null) { f.DialogResult = DialogResult.OK; return; }
            // the click moves the focus to the button (the box left is validated; a box that refuses keeps it, unclicked),
            // and closing validates only the focused control, as on Windows (Mono's Close validates every one)
            if (b.CanSelect) f.ActiveControl = b;
            if (f.ActiveControl != b && b.CanSelect) return;
            var off = All(f).Where(c => c != b && c.CausesValidation).ToList();
            foreach (Control c in off) c.CausesValidation = false;
            b.PerformClick();
            if (f.DialogResult == DialogResult.None) foreach (Control c in off) c.CausesValidation = true;
        }

        static void Set(Form f, string name, string value)
        {
            Control c = Find(f, name);
            if (c == null) throw new InvalidOperationException("Dialog " + f.Name + ": no control " + name);
            if (c.CanSelect) f.ActiveControl = c;
            bool on = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (c is CheckBox || c is RadioButton)
            {
                // a user's click: a check box toggles, a radio button is checked; the dialog's Click handlers run
                if (on != (c is CheckBox ? ((CheckBox)c).Checked : ((RadioButton)c).Checked))
                {
                    if (c is RadioButton && !on) ((RadioButton)c).Checked = false;
                    else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
                }
            }
            else if (c is TreeView)
            {
                var tv = (TreeView)c;
                tv.SelectedNode = Nodes(tv.Nodes).FirstOrDefault(n => n.FullPath == value.Replace("\\", tv.PathSeparator))
                    ?? throw new InvalidOperationException("Dialog " + f.Name + ": no node " + value + " in " + name);
            }
            else if (c is TabControl)
            {
                var tc = (TabControl)c;
                tc.SelectedTab = tc.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Text == value || p.Name == value)
                    ?? throw new InvalidOperationException("Dialog " + f.Name + ": no tab " + value + " in " + name);
            }
            else if (c is ListBox)
            {
                var lb = (ListBox)c;
                int i = lb.FindStringExact(value);
                lb.SelectedIndex = i;
            }
            else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList) ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(value);
            else
            {
                c.Text = value;
                if (c is TextBoxBase) ((TextBoxBase)c).Modified = true;  // typed, not set by code
            }
        }

        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode d in Nodes(n.Nodes)) yield return d;
            }
        }

        /// <summary>The control of that name; "Outer.Inner" names one inside another (e.g. a user control's button).</summary>
        static Control Find(Control root, string name)
        {
            foreach (string part in name.Split('.'))
                if ((root = All(root).FirstOrDefault(c => string.Equals(c.Name, part, StringComparison.OrdinalIgnoreCase))) == null) break;
            return root;
        }

        static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>The common dialog (file, folder) a runtime dialog form belongs to, if any.</summary>
        static CommonDialog OwnerDialog(Form f)
        {
            if (f.GetType().Assembly != typeof(Form).Assembly) return null;
            for (Type t = f.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (typeof(CommonDialog).IsAssignableFrom(fi.FieldType))
                    {
                        var d = fi.GetValue(f) as CommonDialog;
                        if (d != null) return d;
                    }
            return null;
        }
    }
}
