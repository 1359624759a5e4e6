using Cpl_Net;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// How a CplDataGridView column shows and checks its values: data type, precision, the
	/// cplTextBox flags (NO_EMPTY, NO_ZERO, NO_NEG, MIN_MAX, AUTO_PREC …) and ColumnFlag, number
	/// format, base and display units, and the alignment.
	/// </summary>
	public class CplColumnProp
	{
		public enum ColumnAlign
		{
			A_TopLeft,
			A_TopCenter,
			A_TopRight,
			A_MiddleLeft,
			A_MiddleCenter,
			A_MiddleRight,
			A_BottomLeft,
			A_BottomCenter,
			A_BottomRight
		};

		public enum ColumnFlag
		{
			/// <summary>
			/// A cell without a value cannot be edited.
			/// </summary>
			NO_EDIT_EMPTY = 0x0100
		};

		public CplDataGridView.DataType type = CplDataGridView.DataType.kString;
		public int prec = 2;
		public int flag = 0;
		public lFormat format = lFormat.kDEC;
		public lUnit baseUnits = lUnit.age_unknown;
		public lUnit dispUnits = lUnit.age_unknown;
		public ColumnAlign align = ColumnAlign.A_MiddleLeft;

		public CplColumnProp() { }

		/// <summary>
		/// A copy, so a column keeps its settings when the caller changes prop for the next one.
		/// </summary>
		public CplColumnProp Clone()
		{
			return (CplColumnProp)MemberwiseClone();
		}
	}
}
