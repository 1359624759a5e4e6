namespace QuavaNorSharp.Dialoge
{
    partial class DimBlkLabelDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DimBlkLabelDlg";
            this.Text = "Blockbeschriftung";
            this.ResumeLayout(false);
        }
    }
}
