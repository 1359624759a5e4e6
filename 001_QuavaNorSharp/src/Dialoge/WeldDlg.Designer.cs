namespace QuavaNorSharp.Dialoge
{
    partial class WeldDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WeldDlg";
            this.Text = "Schweissnaht";
            this.ResumeLayout(false);
        }
    }
}
