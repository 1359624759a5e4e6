namespace QuavaNorSharp.Dialoge
{
    partial class SurfaceEditDlg
    {
        private System.Windows.Forms.TextBox searchTb;
        private System.Windows.Forms.ListBox surfaceLb;

        private void InitializeComponent()
        {
            this.searchTb = new System.Windows.Forms.TextBox();
            this.surfaceLb = new System.Windows.Forms.ListBox();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchTb
            // 
            this.searchTb.Location = new System.Drawing.Point(12, 12);
            this.searchTb.Name = "searchTb";
            this.searchTb.Size = new System.Drawing.Size(231, 20);
            this.searchTb.TabIndex = 0;
            this.searchTb.TextChanged += new System.EventHandler(this.searchTb_TextChanged);
            // 
            // surfaceLb
            // 
            this.surfaceLb.FormattingEnabled = true;
            this.surfaceLb.Location = new System.Drawing.Point(12, 38);
            this.surfaceLb.Name = "surfaceLb";
            this.surfaceLb.Size = new System.Drawing.Size(231, 147);
            this.surfaceLb.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(12, 194);
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // SurfaceEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 230);
            this.Controls.Add(this.surfaceLb);
            this.Controls.Add(this.searchTb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SurfaceEditDlg";
            this.Text = "Oberflaeche";
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
