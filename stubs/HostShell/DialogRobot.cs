// Stand-in part of the host shell: modal dialogs take their answers from the shell's input. When a
// modal window waits (the message loop goes idle), the next input line answers it:
//   a file or folder dialog: the path ("" or *cancel* cancels);
//   any other form: "Control=value;Control=value" sets texts, check boxes, list choices by control
//   name, then the form's OK button is pressed; "…;!ButtonName" presses that button instead;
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
        static bool _busy;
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

        static void OnIdle(object sender, EventArgs e)
        {
            if (_busy) return;
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !_answered.Contains(x));
            if (f == null) return;
            _busy = true;
            try
            {
                _answered.Add(f);
                f.FormClosed += (s, a) => _answered.Remove(f);
                Answer(f);
            }
            finally { _busy = false; }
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
            if (b != null) b.PerformClick();
            else f.DialogResult = DialogResult.OK;
        }

        static void Set(Form f, string name, string value)
        {
            Control c = Find(f, name);
            if (c == null) throw new InvalidOperationException("Dialog " + f.Name + ": no control " + name);
            if (c is CheckBox) ((CheckBox)c).Checked = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
            else if (c is RadioButton) ((RadioButton)c).Checked = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
            else if (c is ListBox)
            {
                var lb = (ListBox)c;
                int i = lb.FindStringExact(value);
                lb.SelectedIndex = i;
            }
            else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList) ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(value);
            else c.Text = value;
        }

        static Control Find(Control root, string name)
        {
            return All(root).FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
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
