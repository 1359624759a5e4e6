using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Text cell of a DataGridImageTextColumn.
	/// </summary>
	public class DataGridImageTextCell : DataGridViewTextBoxCell
	{
	}
}
