namespace QuavaNorSharp.Controls
{
    partial class DataGridView_Multiselect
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
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridView_Multiselect
            // 
            this.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_Multiselect_CellEndEdit);
            this.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DataGridView_Multiselect_ColumnAdded);
            this.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView_Multiselect_CurrentCellDirtyStateChanged);
            this.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DataGridView_Multiselect_RowPostPaint);
            this.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DataGridView_Multiselect_RowPrePaint);
            this.SelectionChanged += new System.EventHandler(this.DataGridView_Multiselect_SelectionChanged);
            this.Click += new System.EventHandler(this.DataGridView_Multiselect_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridView_Multiselect_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGridView_Multiselect_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
