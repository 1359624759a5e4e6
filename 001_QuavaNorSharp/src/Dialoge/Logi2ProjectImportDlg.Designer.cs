namespace QuavaNorSharp.Dialoge
{
    partial class Logi2ProjectImportDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Logi2ProjectImportDlg";
            this.Text = "LogiKal Projektimport";
            this.ResumeLayout(false);
        }
    }
}
