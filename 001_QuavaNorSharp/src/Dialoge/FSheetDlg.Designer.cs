namespace QuavaNorSharp.Dialoge
{
    partial class FSheetDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FSheetDlg";
            this.Text = "Formblech";
            this.ResumeLayout(false);
        }
    }
}
