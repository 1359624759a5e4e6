/*
 * A read-only, borderless text box whose tooltip shows its full text, refreshed on each text
 * change.
 */
using System;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// TextBox with more features
    /// </summary>
    public partial class CplScrollLabel : TextBox
    {
        /// <summary>
        /// constructor
        /// </summary>
        public CplScrollLabel()
        {
            InitializeComponent();
        }

        private void CplScrollLabel_TextChanged(object sender, EventArgs e)
        {
            // Outside the designer only, it allows transparent back colours and sets the tooltip.
            if (!this.DesignMode)
            {
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                toolTip1.SetToolTip(this, this.Text);
            }
        }
    }
}
