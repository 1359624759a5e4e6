namespace QuavaNorSharp.Controls
{
    partial class CplElemListbox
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
            // CplElemListbox
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.CplElemListbox_MeasureItem);
            this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CplElemListbox_DrawItem);
            this.SelectedIndexChanged += new System.EventHandler(this.CplListbox_SelectedIndexChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
