namespace QuavaNorSharp.Dialoge
{
    partial class OptTableDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OptTableDlg";
            this.Text = "Tabellen";
            this.ResumeLayout(false);
        }
    }
}
