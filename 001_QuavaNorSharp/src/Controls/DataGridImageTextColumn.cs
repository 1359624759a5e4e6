using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Text column whose cells are DataGridImageTextCell.
	/// </summary>
	public class DataGridImageTextColumn : DataGridViewTextBoxColumn
	{
		public DataGridImageTextColumn()
		{
			CellTemplate = new DataGridImageTextCell();
		}
	}
}
