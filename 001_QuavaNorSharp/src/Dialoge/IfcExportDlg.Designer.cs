namespace QuavaNorSharp.Dialoge
{
    partial class IfcExportDlg
    {
        private System.Windows.Forms.Label targetLbl;
        private System.Windows.Forms.TextBox targetTb;
        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.CheckBox solidChk;

        private void InitializeComponent()
        {
            this.targetLbl = new System.Windows.Forms.Label();
            this.targetTb = new System.Windows.Forms.TextBox();
            this.browseBtn = new System.Windows.Forms.Button();
            this.solidChk = new System.Windows.Forms.CheckBox();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // targetLbl
            // 
            this.targetLbl.AutoSize = true;
            this.targetLbl.Location = new System.Drawing.Point(12, 15);
            this.targetLbl.Name = "targetLbl";
            this.targetLbl.Size = new System.Drawing.Size(32, 13);
            this.targetLbl.TabIndex = 0;
            this.targetLbl.Text = "Datei";
            // 
            // targetTb
            // 
            this.targetTb.Location = new System.Drawing.Point(60, 12);
            this.targetTb.Name = "targetTb";
            this.targetTb.Size = new System.Drawing.Size(230, 20);
            this.targetTb.TabIndex = 1;
            // 
            // browseBtn
            // 
            this.browseBtn.Location = new System.Drawing.Point(296, 10);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(27, 23);
            this.browseBtn.TabIndex = 2;
            this.browseBtn.Text = "...";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // solidChk
            // 
            this.solidChk.AutoSize = true;
            this.solidChk.Location = new System.Drawing.Point(60, 40);
            this.solidChk.Name = "solidChk";
            this.solidChk.Size = new System.Drawing.Size(155, 17);
            this.solidChk.TabIndex = 3;
            this.solidChk.Text = "Volumenkörper exportieren";
            this.solidChk.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(92, 68);
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // IfcExportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 104);
            this.Controls.Add(this.solidChk);
            this.Controls.Add(this.browseBtn);
            this.Controls.Add(this.targetTb);
            this.Controls.Add(this.targetLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "IfcExportDlg";
            this.Text = "IFC-Export";
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
