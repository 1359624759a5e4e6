namespace QuavaNorSharp.Dialoge
{
    partial class LogiElemImportPropDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LogiElemImportPropDlg";
            this.Text = "Import Eigenschaften";
            this.ResumeLayout(false);
        }
    }
}
