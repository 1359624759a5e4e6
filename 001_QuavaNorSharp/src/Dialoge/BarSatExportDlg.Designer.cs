namespace QuavaNorSharp.Dialoge
{
    partial class BarSatExportDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BarSatExportDlg";
            this.Text = "SAT-Export Stäbe";
            this.ResumeLayout(false);
        }
    }
}
