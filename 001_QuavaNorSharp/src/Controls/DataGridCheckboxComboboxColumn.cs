using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Combo box column of the check box and combo box tables.
	/// </summary>
	public class DataGridCheckboxComboboxColumn : DataGridViewComboBoxColumn
	{
	}
}
