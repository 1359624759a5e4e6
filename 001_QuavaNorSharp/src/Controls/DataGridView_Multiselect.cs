/*
 * A DataGridView whose multi-row selection is kept as a list of key strings rather than in the
 * grid's own selection state. Column 0 holds a tick box, column 1 an image whose Tag "error" or
 * "ok" makes a row unselectable, and column _indexKeyColumn the key. Shift or Ctrl selection
 * changes, the header tick box and edits of a row's tick box update the list. Each row paint then
 * ticks and selects a row when its key is listed and unticks and deselects it otherwise. The
 * anchor row in _lastCurRowIndex drives Shift ranges and gets a dark blue frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    public partial class DataGridView_Multiselect : DataGridView
    {
        /// <summary>
        /// The selection that counts: keys of chosen rows, kept free of duplicates because
        /// isRowSelectable rejects keys already listed.
        /// </summary>
        public List<string> _IDs_selecetedRows = new List<string>();
        /// <summary>
        /// Anchor row for Shift ranges and for the framed row, updated after each selection change
        /// and click.
        /// </summary>
        public int _lastCurRowIndex;
        public int _indexKeyColumn;
        public CheckBox _chkBoxHeader;
        private bool _headerChkBoxActived;
        public Color _highlightBackCol, _highlightForeCol;
        private Font _regularFont;

        /// <summary>
        /// Modifier state from the last key event, read by SelectionChanged to tell range, rebuild
        /// and plain selection apart.
        /// </summary>
        private bool _ctrl = false;
        private bool _shift = false;
        private bool _keyA = false;

        public DataGridView_Multiselect()
        {
            InitializeComponent();

            this.DoubleBuffered = true;

            // The selection colours are saved and then neutralised, so a row the grid selects on
            // its own shows no highlight; RowPrePaint puts the saved colours back on the grid-wide
            // style once it paints a listed row.
            _highlightBackCol = DefaultCellStyle.SelectionBackColor;
            _highlightForeCol = DefaultCellStyle.SelectionForeColor;
            _regularFont = DefaultCellStyle.Font;

            DefaultCellStyle.SelectionBackColor = Color.White;
            DefaultCellStyle.SelectionForeColor = DefaultCellStyle.ForeColor;
        }
        private void DataGridView_Multiselect_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Whichever tick box column is added, the header box is placed over the header cell of
            // column 0, 5 pixels right and 10 down from its corner.
            if (e.Column.CellType.Name == "DataGridViewCheckBoxCell")
            {
                Rectangle rect = GetCellDisplayRectangle(0, -1, true);
                // place checkbox header inside the header cell
                rect.X = rect.Location.X + 5;
                rect.Y = rect.Location.Y + 10;
                rect.Width = rect.Size.Width;
                rect.Height = rect.Size.Height;

                _chkBoxHeader = new CheckBox();
                _chkBoxHeader.Name = "checkboxHeader";
                _chkBoxHeader.Size = new Size(15, 15);
                _chkBoxHeader.Location = rect.Location;
                _chkBoxHeader.CheckedChanged += new EventHandler(checkboxHeader_CheckedChanged);

                Controls.Add(_chkBoxHeader);
            }
        }
        private void checkboxHeader_CheckedChanged(object sender, EventArgs e)
        {
            _headerChkBoxActived = true;
            //Check to see if checkbox was checked
            if (((CheckBox)sender).Checked)
            {
                // The list is rebuilt from scratch over all rows, so no row is skipped as already
                // listed; error and ok rows stay out.
                _IDs_selecetedRows = new List<string>();
                for (int i = 0; i < RowCount; i++)
                {
                    var selID = "";

                    if (isRowSelectable(i, ref selID))
                    {
                        if (selID.Length > 0)
                        {
                            _IDs_selecetedRows.Add(selID);
                        }
                    }
                }

                SelectAll();
            }
            else
            {
                _IDs_selecetedRows = new List<string>();
                ClearSelection();
            }
        }

        private void DataGridView_Multiselect_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Runs before each row is drawn, so painting is what brings tick boxes and selection
            // in line with the key list; each row needs a value in the key column and an Image in
            // column 1.
            var object_id = Rows[e.RowIndex].Cells[_indexKeyColumn].Value.ToString();
            Image image = (Image)Rows[e.RowIndex].Cells[1].Value;
            bool ok = false;
            bool error = false;

            if (image.Tag != null)
            {
                error = "error" == image.Tag.ToString();
                ok = "ok" == image.Tag.ToString();
            }

            if (_IDs_selecetedRows.Contains(object_id))
            {
                DefaultCellStyle.SelectionBackColor = _highlightBackCol;
                DefaultCellStyle.SelectionForeColor = _highlightForeCol;
                DefaultCellStyle.Font = _regularFont;
                Rows[e.RowIndex].Cells[0].Value = true;

                if (!(Rows[e.RowIndex].Selected))
                {
                    Rows[e.RowIndex].Selected = true;
                }
            }
            else
            {
                Rows[e.RowIndex].Cells[0].Value = false;

                if (Rows[e.RowIndex].Selected)
                {
                    Rows[e.RowIndex].Selected = false;
                }
            }

            // Rows marked error or ok are forced back to unticked, read-only, unselected and grey
            // after the list has been applied, so they never show as chosen.
            if (error || ok)
            {
                var wChkBox = Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
                wChkBox.Value = false;
                wChkBox.ReadOnly = true;
                Rows[e.RowIndex].SetValues(false);
                Rows[e.RowIndex].Selected = false;
                Rows[e.RowIndex].DefaultCellStyle.BackColor = SystemColors.Control;
                wChkBox.FlatStyle = FlatStyle.Popup;
            }
        }
        private void DataGridView_Multiselect_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (e.RowIndex == _lastCurRowIndex)
            {
                using (Pen p = new Pen(Color.DarkBlue))
                {
                    // The frame is inset by half the pen width; row bounds at Left 0, Top 22, 300
                    // by 22 give a rectangle at (1, 23) of 298 by 20, inside the row.
                    int borderSize = 2;
                    p.Width = borderSize;
                    // Determine the rectangle to draw the border around
                    int x = e.RowBounds.Left + borderSize / 2;
                    int y = e.RowBounds.Top + borderSize / 2;
                    int w = e.RowBounds.Width - borderSize;
                    int h = e.RowBounds.Height - borderSize;
                    e.Graphics.DrawRectangle(p, x, y, w, h);
                }
            }

            // if the checkbox header was toggled, now we have to end edit
            if (_headerChkBoxActived == true)
            {
                // EndEdit waits for the first paint after the header toggle and commits any cell
                // edit still open.
                base.EndEdit();
                _headerChkBoxActived = false;
            }
        }
        private void DataGridView_Multiselect_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //If we are currently in a checkbox, it needed the state changed to be enabled for marking multiple rows
            if (IsCurrentCellDirty)
            {
                // Committing at once makes CellEndEdit run on every tick box click, so the list
                // follows each click instead of waiting until the cell is left.
                if (CurrentCell is DataGridViewCheckBoxCell)
                {
                    base.EndEdit();
                }
            }
        }

        private void DataGridView_Multiselect_KeyDown(object sender, KeyEventArgs e)
        {
            //Remember the modifier keys for the selection handling
            _ctrl = e.Control;
            _shift = e.Shift;
            _keyA = (e.KeyCode == Keys.A);
        }
        private void DataGridView_Multiselect_KeyUp(object sender, KeyEventArgs e)
        {
            //Update the modifier keys on release
            _ctrl = e.Control;
            _shift = e.Shift;
            _keyA = (e.KeyCode == Keys.A);
        }

        private void DataGridView_Multiselect_SelectionChanged(object sender, EventArgs e)
        {
            var selID = "";

            //Shift key swiped a multi-selection --> add all rows between the row where clicked before and the row just clicked
            if (_shift)
            {
                // Walks from the anchor to the current row inclusive in either direction: anchor 2
                // and current row 5 add rows 2, 3, 4 and 5. Listed rows and error or ok rows are
                // skipped, and entries outside the range stay.
                if (_lastCurRowIndex < CurrentCell.RowIndex)
                {
                    for (int i = _lastCurRowIndex; i <= CurrentCell.RowIndex; i++)
                    {
                        if (isRowSelectable(i, ref selID))
                        {
                            if (selID.Length > 0)
                            {
                                _IDs_selecetedRows.Add(selID);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = _lastCurRowIndex; i >= CurrentCell.RowIndex; i--)
                    {
                        if (isRowSelectable(i, ref selID))
                        {
                            if (selID.Length > 0)
                            {
                                _IDs_selecetedRows.Add(selID);
                            }
                        }
                    }
                }
            }
            //Ctrl key pressed --> rebuild the list from the selected rows
            else if (_ctrl)
            {
                // With Ctrl the list is replaced by the grid's current selection, filtered through
                // isRowSelectable; with neither key held the list is left as it is.
                _IDs_selecetedRows = new List<string>();
                foreach (DataGridViewRow row in SelectedRows)
                {
                    if (isRowSelectable(row.Index, ref selID))
                    {
                        if (selID.Length > 0)
                        {
                            _IDs_selecetedRows.Add(selID);
                        }
                    }
                }
            }

            // The anchor moves only after the range above has been read from it.
            if (CurrentRow != null)
            {
                _lastCurRowIndex = CurrentRow.Index;
            }
        }
        private void DataGridView_Multiselect_Click(object sender, EventArgs e)
        {
            if (CurrentRow != null)
            {
                _lastCurRowIndex = CurrentRow.Index;
            }
        }

        private void DataGridView_Multiselect_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Expects a bool in column 0 of the edited row, whichever column was edited.
            var selected = (bool)Rows[e.RowIndex].Cells[0].Value;
            var object_id = Rows[e.RowIndex].Cells[_indexKeyColumn].Value.ToString();

            if (selected)
            {
                // isRowSelectable empties object_id when the row is already listed or marked, so
                // nothing is added twice.
                if (isRowSelectable(e.RowIndex, ref object_id))
                {
                    if (object_id.Length > 0)
                    {
                        _IDs_selecetedRows.Add(object_id);
                    }
                }
            }
            else
            {
                // Unticking removes one entry for the row's key; nothing changes if it was not
                // listed.
                _IDs_selecetedRows.Remove(object_id);
            }
        }
        
        /// <summary>
        /// Returns true and puts the key column value in id only for a row not marked error or ok
        /// whose key is not yet listed; otherwise id becomes empty and false is returned. Callers
        /// still skip empty keys.
        /// </summary>
        private bool isRowSelectable(int rowIndex, ref string id)
        {
            Image image = (Image)Rows[rowIndex].Cells[1].Value;
            bool error = false;
            bool ok = false;

            if (image.Tag != null)
            {
                error = "error" == image.Tag.ToString();
                ok = "ok" == image.Tag.ToString();
            }

            id = Rows[rowIndex].Cells[_indexKeyColumn].Value.ToString();

            if (_IDs_selecetedRows.Contains(id) | error | ok)
            {
                id = "";
                return false;
            }

            return true;
        }
        /// <summary>
        /// Collects the keys of each row that isRowSelectable accepts, in row order, without
        /// changing the list.
        /// </summary>
        private List<string> selectableRows()
        {
            List<string> selective = new List<string>();

            var selID = "";

            for (int i = 0; i < RowCount; i++)
            {
                if (isRowSelectable(i, ref selID))
                {
                    if (selID.Length > 0)
                    {
                        selective.Add(selID);
                    }
                }
            }

            return selective;
        }
    }
}
