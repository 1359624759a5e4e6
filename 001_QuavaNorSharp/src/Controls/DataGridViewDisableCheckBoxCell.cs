using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// A check box cell drawn greyed: it shows a value the user cannot change (the grid sets the
	/// cell read-only).
	/// </summary>
	public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
	{
		public bool Checked
		{
			get { return Value is bool b && b; }
			set { Value = value; }
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			// Background and border as usual, the box itself in its disabled state.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
				cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
			bool isChecked = value is bool b && b;
			Size box = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedDisabled);
			Point pt = new Point(cellBounds.X + (cellBounds.Width - box.Width) / 2,
				cellBounds.Y + (cellBounds.Height - box.Height) / 2);
			CheckBoxRenderer.DrawCheckBox(graphics, pt,
				isChecked ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled);
		}
	}
}
