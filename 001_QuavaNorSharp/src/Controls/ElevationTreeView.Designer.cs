namespace QuavaNorSharp.Controls
{
    partial class ElevationTreeView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ElevationTreeView
            // 
            this.HideSelection = false;
            this.LineColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
