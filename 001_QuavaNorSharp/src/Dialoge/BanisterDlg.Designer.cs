namespace QuavaNorSharp.Dialoge
{
    partial class BanisterDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BanisterDlg";
            this.Text = "Staketenteilung";
            this.ResumeLayout(false);
        }
    }
}
