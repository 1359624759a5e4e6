using QuavaNorSharp.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Tab control that draws its own tab labels, greys out disabled pages and refuses to select
	/// them.
	/// </summary>
	public class CplTabControl : TabControl
	{
		public bool _tabCtrlAsFolderSymbol;
		private IContainer components;

		public CplTabControl()
		{
            InitializeComponent();
		}

        private void CplTabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            Color textColor = SystemColors.WindowText;
            // TabPage.Enabled does not stop selection by itself, so disabled pages are greyed here
            // and blocked in Selecting.
            if (!TabPages[e.Index].Enabled)
                textColor = SystemColors.GrayText;

            // In folder-symbol mode the first page is recoloured and the tab bounds filled before
            // the text is drawn on them.
            if (_tabCtrlAsFolderSymbol)
            {
                Color color = Color.FromArgb(255, 192, 128);
                using (var brush = new SolidBrush(color))
                {
                    TabPages[0].BackColor = color;
                    // Visual-style background would otherwise override the BackColor set above.
                    TabPages[0].UseVisualStyleBackColor = false;
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
            }

            Rectangle tabRect = GetTabRect(e.Index);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, tabRect, textColor);
        }

		/// <summary>Fires the Selecting event. Prevents the disabled tab from being selected</summary>
		/// <param name='sender'>The event generator</param>
		/// <param name='e'>A [TabControlCancelEventArgs](http://msdn.microsoft.com/de-de/library/system.windows.forms.tabcontrolcanceleventArgs.aspx) that contains the event data</param>
		/// <remarks>This event allows a tab to be blocked from being selected</remarks>
		private void CplTabControl_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (!e.TabPage.Enabled)
				e.Cancel = true;
		}
		
		private void CplTabControl_Selected(object sender, TabControlEventArgs e)
		{
		}

		private void CplTabControl_ControlAdded(object sender, ControlEventArgs e)
		{

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.Selecting += new TabControlCancelEventHandler(CplTabControl_Selecting);
			this.Selected += new TabControlEventHandler(CplTabControl_Selected);
			this.ControlAdded += new ControlEventHandler(CplTabControl_ControlAdded);
			this.DrawItem += new DrawItemEventHandler(CplTabControl_DrawItem);
			this.ResumeLayout(false);
		}
	}
}
