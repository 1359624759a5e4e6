using System;
using System.Drawing;
using System.Windows.Forms;

namespace AcObjectExtensions.StatusDialog
{
    /// <summary>
    /// Progress window driven by StatusDialogByLisp: a list of the items to work through, each
    /// marked when its step is done (with or without error), and a progress bar over all items.
    /// </summary>
    internal class StatusWindow : Form
    {
        private readonly Label _lblTitle = new Label();
        private readonly ListView _lvItems = new ListView();
        private readonly ProgressBar _pbProgress = new ProgressBar();
        private readonly Button _btnClose = new Button();
        private int _current = 0;
        private int _errors = 0;

        internal StatusWindow(string _DialogTitle) : this(_DialogTitle, "", "")
        {
        }

        internal StatusWindow(string _DialogTitle, string _Title, string _tabTitle)
        {
            Text = _DialogTitle;
            Size = new Size(520, 420);
            StartPosition = FormStartPosition.CenterScreen;

            _lblTitle.Text = _Title;
            _lblTitle.Dock = DockStyle.Top;
            _lblTitle.Height = 24;

            _lvItems.View = View.Details;
            _lvItems.Dock = DockStyle.Fill;
            _lvItems.FullRowSelect = true;
            _lvItems.Columns.Add(_tabTitle, 360);
            _lvItems.Columns.Add("Status", 120);

            _pbProgress.Dock = DockStyle.Bottom;
            _pbProgress.Minimum = 0;
            _pbProgress.Step = 1;

            _btnClose.Text = "Schließen";
            _btnClose.Dock = DockStyle.Bottom;
            _btnClose.Enabled = false;
            _btnClose.Click += (s, e) => Close();

            Controls.Add(_lvItems);
            Controls.Add(_lblTitle);
            Controls.Add(_pbProgress);
            Controls.Add(_btnClose);
        }

        /// <summary>Number of items listed.</summary>
        internal int ItemCount { get { return _lvItems.Items.Count; } }

        /// <summary>Number of steps done that ended with an error.</summary>
        internal int ErrorCount { get { return _errors; } }

        /// <summary>Number of steps done.</summary>
        internal int StepsDone { get { return _current; } }

        internal void AddItem(string _Item)
        {
            AddItem(_Item, 1);
        }

        /// <summary>Adds an item that takes _Steps steps of the progress bar.</summary>
        internal void AddItem(string _Item, int _Steps)
        {
            ListViewItem _lvi = new ListViewItem(new[] { _Item, "" });
            _lvi.Tag = Math.Max(1, _Steps);
            _lvItems.Items.Add(_lvi);
            _pbProgress.Maximum += Math.Max(1, _Steps);
            Refresh();
        }

        /// <summary>Marks the current item done ("OK" or "Fehler") and moves on to the next one.</summary>
        internal void PerformStep(bool _EndWithError)
        {
            if (_current < _lvItems.Items.Count)
            {
                ListViewItem _lvi = _lvItems.Items[_current];
                _lvi.SubItems[1].Text = _EndWithError ? "Fehler" : "OK";
                if (_EndWithError) _lvi.ForeColor = Color.Red;
                _pbProgress.Value = Math.Min(_pbProgress.Maximum, _pbProgress.Value + (int)_lvi.Tag);
                _lvi.EnsureVisible();
            }
            if (_EndWithError) _errors++;
            _current++;
            Refresh();
            Application.DoEvents();
        }

        /// <summary>All steps done: the window stays open and can be closed.</summary>
        internal void Finish()
        {
            _pbProgress.Value = _pbProgress.Maximum;
            _btnClose.Enabled = true;
            Refresh();
        }
    }
}
