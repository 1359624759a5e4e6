namespace QuavaNorSharp.Dialoge
{
    partial class SheetCompositeToolDlg
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SheetCompositeToolDlg";
            this.Text = "Blechverbund";
            this.ResumeLayout(false);
        }
    }
}
