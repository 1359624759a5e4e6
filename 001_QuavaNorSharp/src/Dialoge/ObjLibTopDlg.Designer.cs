namespace QuavaNorSharp.Dialoge
{
    partial class ObjLibTopDlg
    {
        private System.Windows.Forms.Label objLbl;
        private System.Windows.Forms.ListBox refLst;

        private void InitializeComponent()
        {
            this.objLbl = new System.Windows.Forms.Label();
            this.refLst = new System.Windows.Forms.ListBox();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // objLbl
            // 
            this.objLbl.AutoEllipsis = true;
            this.objLbl.Location = new System.Drawing.Point(12, 12);
            this.objLbl.Name = "objLbl";
            this.objLbl.Size = new System.Drawing.Size(231, 17);
            this.objLbl.TabIndex = 0;
            // 
            // refLst
            // 
            this.refLst.Location = new System.Drawing.Point(12, 38);
            this.refLst.Name = "refLst";
            this.refLst.Size = new System.Drawing.Size(231, 121);
            this.refLst.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(12, 168);
            // 
            // ObjLibTopDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 204);
            this.Controls.Add(this.objLbl);
            this.Controls.Add(this.refLst);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ObjLibTopDlg";
            this.Text = "Verwendungen";
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
