namespace QuavaNorSharp.Dialoge
{
    partial class GridDlgNew
    {
        /// <summary>
        /// The OK / Cancel / Help row is CplForm's own.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GridDlgNew";
            this.Text = "Rasterplan";
            this.ResumeLayout(false);
        }
    }
}
