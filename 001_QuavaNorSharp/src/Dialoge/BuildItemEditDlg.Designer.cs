namespace QuavaNorSharp.Dialoge
{
    partial class BuildItemEditDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BuildItemEditDlg";
            this.Text = "Auftragsposition bearbeiten";
            this.ResumeLayout(false);
        }
    }
}
