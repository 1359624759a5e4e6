using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Flow panel holding folding sections, of which at most one is open.
	/// </summary>
	public class CplFlowLayoutForPopup : FlowLayoutPanel
	{
		/// <summary>
		/// Opens popup and folds every other section of the panel.
		/// </summary>
		public void UpdateView(CplModalPopup popup)
		{
			SuspendLayout();
			foreach (Control c in Controls)
			{
				if (c is CplModalPopup p)
				{
					if (p == popup)
						p.Expand();
					else
						p.Collapse();
				}
			}
			ResumeLayout(true);
		}

		/// <summary>
		/// Folds every section.
		/// </summary>
		public void CloseAll()
		{
			UpdateView(null);
		}
	}
}
