namespace QuavaNorSharp.Dialoge
{
    partial class DimBlkSelectDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
      this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
      this.blkLb = new System.Windows.Forms.ListBox();
      this.cplErrorMsg1 = new QuavaNorSharp.Controls.CplErrorMsg();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(398, 491);
      this.panel4.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
      // 
      // imgDp
      // 
      this.imgDp.BackColor = System.Drawing.SystemColors.Control;
      this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
      this.imgDp.Location = new System.Drawing.Point(12, 12);
      this.imgDp.Name = "imgDp";
      this.imgDp.Size = new System.Drawing.Size(400, 388);
      this.imgDp.TabIndex = 38;
      this.imgDp.TabStop = false;
      // 
      // blkLb
      // 
      this.blkLb.FormattingEnabled = true;
      this.blkLb.ItemHeight = 24;
      this.blkLb.Location = new System.Drawing.Point(421, 12);
      this.blkLb.Name = "blkLb";
      this.blkLb.Size = new System.Drawing.Size(400, 388);
      this.blkLb.TabIndex = 39;
      this.blkLb.SelectedIndexChanged += new System.EventHandler(this.blkLb_SelectedIndexChanged);
      // 
      // cplErrorMsg1
      // 
      this.cplErrorMsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.cplErrorMsg1.Location = new System.Drawing.Point(15, 417);
      this.cplErrorMsg1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
      this.cplErrorMsg1.Name = "cplErrorMsg1";
      this.cplErrorMsg1.Size = new System.Drawing.Size(803, 48);
      this.cplErrorMsg1.TabIndex = 40;
      // 
      // DimBlkSelectDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
      this.ClientSize = new System.Drawing.Size(833, 547);
      this.Controls.Add(this.cplErrorMsg1);
      this.Controls.Add(this.blkLb);
      this.Controls.Add(this.imgDp);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
      this.Name = "DimBlkSelectDlg";
      this.Text = "Zeichnungsblock auswählen";
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.imgDp, 0);
      this.Controls.SetChildIndex(this.blkLb, 0);
      this.Controls.SetChildIndex(this.cplErrorMsg1, 0);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

        }

    #endregion

    private QuavaNorSharp.Controls.CplDisplayImage imgDp;
    private System.Windows.Forms.ListBox blkLb;
    private Controls.CplErrorMsg cplErrorMsg1;
  }
}
