namespace QuavaNorSharp.Dialoge
{
    partial class DimCssymDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DimCssymDlg";
            this.Text = "Schnittsymbol";
            this.ResumeLayout(false);
        }
    }
}
