using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// A preview in a slide list: a display image that is framed while Selected.
	/// </summary>
	public class CplDiaImage : CplDisplayImage
	{
		private bool m_selected = false;

		public CplDiaImage()
		{
			Paint += new PaintEventHandler(CplDiaImage_Paint);
		}

		public bool Selected
		{
			get { return m_selected; }
			set
			{
				m_selected = value;
				Invalidate();
			}
		}

		private void CplDiaImage_Paint(object sender, PaintEventArgs e)
		{
			if (!m_selected)
				return;
			using (Pen pen = new Pen(SystemColors.Highlight, 3))
			{
				e.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
			}
		}
	}
}
