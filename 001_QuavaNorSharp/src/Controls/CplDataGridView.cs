using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Grid whose columns are set up by InsertColumn with a CplColumnProp and whose rows are
	/// written line by line (UpdateLine). Number cells show their value in display units and
	/// format and keep the value in base units; an edited number is checked by the column's flags
	/// like a cplTextBox and put back when it fails.
	/// </summary>
	public class CplDataGridView : DataGridView
	{
		public enum DataType
		{
			kString,
			kInt,
			kFloat,
			kAngle,
			kBool,
			kImage
		};

		public enum ColumnType
		{
			kTextbox,
			kCheckbox,
			kCombobox,
			kImage
		};

		/// <summary>
		/// Per column: its settings and the factor from base to display units.
		/// </summary>
		private List<CplColumnProp> m_props = new List<CplColumnProp>();
		private List<double> m_scales = new List<double>();

		public CplDataGridView()
		{
			CellBeginEdit += new DataGridViewCellCancelEventHandler(CplDataGridView_CellBeginEdit);
			CellValidating += new DataGridViewCellValidatingEventHandler(CplDataGridView_CellValidating);
			DataError += new DataGridViewDataErrorEventHandler(CplDataGridView_DataError);
		}

		/// <summary>
		/// Appends a column of the given width.
		/// </summary>
		public void InsertColumn(string header, int width, ColumnType colType, object[] items, CplColumnProp prop)
		{
			InsertColumn(header, new object[] { DataGridViewAutoSizeColumnMode.None, width, 0 }, colType, items, prop);
		}

		/// <summary>
		/// Appends a column; size is { DataGridViewAutoSizeColumnMode, width, minimum width },
		/// items the entries of a combo box column.
		/// </summary>
		public void InsertColumn(string header, object[] size, ColumnType colType, object[] items, CplColumnProp prop)
		{
			DataGridViewColumn col;
			switch (colType)
			{
				case ColumnType.kCheckbox:
					col = new DataGridViewCheckBoxColumn();
					break;
				case ColumnType.kCombobox:
					DataGridViewComboBoxColumn cb = new DataGridViewComboBoxColumn();
					if (items != null)
						cb.Items.AddRange(items);
					col = cb;
					break;
				case ColumnType.kImage:
					DataGridViewImageColumn img = new DataGridViewImageColumn();
					// Empty cells show nothing instead of the red cross.
					img.DefaultCellStyle.NullValue = null;
					col = img;
					break;
				default:
					col = new DataGridViewTextBoxColumn();
					break;
			}
			col.HeaderText = header;
			col.SortMode = DataGridViewColumnSortMode.NotSortable;
			if (size != null && size.Length > 0)
				col.AutoSizeMode = (DataGridViewAutoSizeColumnMode)size[0];
			if (size != null && size.Length > 2)
				col.MinimumWidth = Math.Max(2, Convert.ToInt32(size[2]));
			if (size != null && size.Length > 1)
				col.Width = Math.Max(col.MinimumWidth, Convert.ToInt32(size[1]));
			Columns.Add(col);
			m_props.Add(null);
			m_scales.Add(1.0);
			setColProp(Columns.Count - 1, prop ?? new CplColumnProp());
		}

		/// <summary>
		/// Changes the settings of column col.
		/// </summary>
		public void setColProp(int col, CplColumnProp prop)
		{
			CplColumnProp p = prop.Clone();
			double scale = 1.0;
			// The scale stays 1.0 when the unit conversion fails.
			if (p.type == DataType.kFloat && !Main.acad_unit_cv(ref scale, p.baseUnits, p.dispUnits))
				scale = 1.0;
			m_props[col] = p;
			m_scales[col] = scale;
			Columns[col].DefaultCellStyle.Alignment = alignment(p.align);
		}

		/// <summary>
		/// Writes the values of row (rows are added up to it); a number goes into a number
		/// column formatted, anything else as it is.
		/// </summary>
		public void UpdateLine(int row, params object[] vals)
		{
			while (lineCount() <= row)
				Rows.Add();
			for (int i = 0; i < vals.Length && i < Columns.Count; ++i)
				setCell(row, i, vals[i]);
		}

		/// <summary>
		/// Removes the rows from index n on.
		/// </summary>
		public void RemoveLinesFrom(int n)
		{
			while (lineCount() > Math.Max(0, n))
				Rows.RemoveAt(lineCount() - 1);
		}

		/// <summary>
		/// Removes all rows and columns.
		/// </summary>
		public void Clear()
		{
			Rows.Clear();
			Columns.Clear();
			m_props.Clear();
			m_scales.Clear();
		}

		public void setReadOnly(int row, int col, bool readOnly = true)
		{
			Rows[row].Cells[col].ReadOnly = readOnly;
		}

		public void setVal(int row, int col, double val)
		{
			setCell(row, col, val);
		}

		public void setVal(int row, int col, string val)
		{
			setCell(row, col, val);
		}

		/// <summary>
		/// The value of a number cell in base units; false for an empty or non-number cell.
		/// </summary>
		public bool getVal(int row, int col, ref double val)
		{
			DataGridViewCell cell = Rows[row].Cells[col];
			if (cell.Tag is double d)
			{
				val = d;
				return true;
			}
			if (cell.Value is double v)
			{
				val = v;
				return true;
			}
			return false;
		}

		public bool getVal(int row, int col, ref int val)
		{
			double d = 0;
			if (!getVal(row, col, ref d))
				return false;
			val = (int)d;
			return true;
		}

		/// <summary>
		/// The cell's text (the shown text of a number cell).
		/// </summary>
		public bool getVal(int row, int col, ref string val)
		{
			object v = Rows[row].Cells[col].Value;
			if (v == null)
				return false;
			val = v.ToString();
			return true;
		}

		private int lineCount()
		{
			return Rows.Count - (AllowUserToAddRows ? 1 : 0);
		}

		private void setCell(int row, int col, object val)
		{
			DataGridViewCell cell = Rows[row].Cells[col];
			CplColumnProp p = m_props[col];
			if (isNumber(p.type) && val != null && !(val is string) && !(val is Image))
			{
				double d = Convert.ToDouble(val);
				cell.Tag = d;
				cell.Value = format(col, d);
			}
			else
			{
				cell.Tag = null;
				cell.Value = val;
			}
		}

		private static bool isNumber(DataType t)
		{
			return t == DataType.kInt || t == DataType.kFloat || t == DataType.kAngle;
		}

		/// <summary>
		/// The display text of base value d in column col (as cplTextBox shows it).
		/// </summary>
		private string format(int col, double d)
		{
			CplColumnProp p = m_props[col];
			string s = "";
			switch (p.type)
			{
				case DataType.kInt:
					s = ((int)d).ToString();
					break;
				case DataType.kFloat:
					int prec = (p.flag & cplTextBox.AUTO_PREC) != 0
						? Main.precision(p.prec, lUnit.age_unknown, p.format)
						: Main.precision(p.prec, lUnit.acad_metric, p.format);
					Main.cplRtoS(ref s, d * m_scales[col], p.format, prec);
					break;
				case DataType.kAngle:
					Main.cplRtoS(ref s, (p.flag & cplTextBox.ANGLE_IN_DEG) != 0 ? d : Main.gDeg(d), lFormat.kDEC, p.prec);
					s = s + '\u00B0';
					break;
			}
			return s;
		}

		private void CplDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			CplColumnProp p = m_props[e.ColumnIndex];
			object v = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			if ((p.flag & (int)CplColumnProp.ColumnFlag.NO_EDIT_EMPTY) != 0 && (v == null || v.ToString().Length == 0))
				e.Cancel = true;
		}

		/// <summary>
		/// Checks an edited number cell by the column's flags; a failing value is reported and the
		/// cell keeps its old value.
		/// </summary>
		private void CplDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.RowIndex < 0 || !IsCurrentCellInEditMode)
				return;
			CplColumnProp p = m_props[e.ColumnIndex];
			if (!isNumber(p.type) && p.type != DataType.kString)
				return;
			string text = e.FormattedValue == null ? "" : e.FormattedValue.ToString();
			string err = null;
			double val = 0;
			if (p.type == DataType.kString)
			{
				if ((p.flag & cplTextBox.NO_EMPTY) != 0 && text.Length == 0)
					err = Main.msgGet("CPL022", "Eintragung notwendig");
			}
			else
			{
				double t = Main.cplAtoF(text);
				val = p.type == DataType.kFloat ? t / m_scales[e.ColumnIndex]
					: p.type == DataType.kAngle && (p.flag & cplTextBox.ANGLE_IN_DEG) == 0 ? Main.gRad(t) : t;
				if ((p.flag & cplTextBox.NO_EMPTY) != 0 && text.Trim().Length == 0)
					err = Main.msgGet("CPL022", "Eintragung notwendig");
				else if ((p.flag & cplTextBox.NO_ZERO) != 0 && val == 0)
					err = Main.msgGet("CPL023", "Wert darf nicht Null sein");
				else if ((p.flag & cplTextBox.NO_NEG) != 0 && val < 0)
					err = Main.msgGet("CPL024", "Wert darf nicht negativ sein");
			}
			if (err != null)
			{
				MessageBox.Show(err, Main.msgGet("CPL001", "Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				CancelEdit();
				return;
			}
			if (isNumber(p.type))
			{
				// The new value is stored once the edit is committed; the text is reformatted then.
				int row = e.RowIndex, col = e.ColumnIndex;
				DataGridViewCell cell = Rows[row].Cells[col];
				cell.Tag = val;
				BeginInvokeIfCreated(() => { if (row < lineCount() && col < Columns.Count) setCell(row, col, val); });
			}
		}

		private void BeginInvokeIfCreated(Action a)
		{
			if (IsHandleCreated)
				BeginInvoke(a);
		}

		private void CplDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// A value that a combo box column does not list is shown as it is.
			e.ThrowException = false;
		}

		private static DataGridViewContentAlignment alignment(CplColumnProp.ColumnAlign a)
		{
			switch (a)
			{
				case CplColumnProp.ColumnAlign.A_TopLeft: return DataGridViewContentAlignment.TopLeft;
				case CplColumnProp.ColumnAlign.A_TopCenter: return DataGridViewContentAlignment.TopCenter;
				case CplColumnProp.ColumnAlign.A_TopRight: return DataGridViewContentAlignment.TopRight;
				case CplColumnProp.ColumnAlign.A_MiddleCenter: return DataGridViewContentAlignment.MiddleCenter;
				case CplColumnProp.ColumnAlign.A_MiddleRight: return DataGridViewContentAlignment.MiddleRight;
				case CplColumnProp.ColumnAlign.A_BottomLeft: return DataGridViewContentAlignment.BottomLeft;
				case CplColumnProp.ColumnAlign.A_BottomCenter: return DataGridViewContentAlignment.BottomCenter;
				case CplColumnProp.ColumnAlign.A_BottomRight: return DataGridViewContentAlignment.BottomRight;
				default: return DataGridViewContentAlignment.MiddleLeft;
			}
		}
	}
}
