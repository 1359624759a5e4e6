using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Shows a material with the labels of its whole path ("label &lt;- parent label …").
	/// </summary>
	public class CplMatLongLabel : Label
	{
		public CplMatLongLabel()
		{
		}

		/// <summary>
		/// Sets the text to the long label of mat in country's language ("-1": the current one).
		/// </summary>
		public void updateText(string mat, string country)
		{
			Text = cpl.mat_long(mat, country);
		}
	}
}
