namespace QuavaNorSharp.Dialoge
{
    partial class ObjLibPieces
    {
        private System.Windows.Forms.Label objLbl;

        private void InitializeComponent()
        {
            this.objLbl = new System.Windows.Forms.Label();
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
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(12, 38);
            // 
            // ObjLibPieces
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 74);
            this.Controls.Add(this.objLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ObjLibPieces";
            this.Text = "Info";
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
