namespace QuavaNorSharp.Dialoge
{
    using QuavaNorSharp.Controls;

    partial class LogiElemBarWorkDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CplDisplayImage imgDp;
        private System.Windows.Forms.Button prevBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Label orderLbl;
        private System.Windows.Forms.ListBox orderLb;
        private System.Windows.Forms.Label stdNbrLbl;
        private System.Windows.Forms.Label userNbrLbl;
        private CplDisplayImage barImgDp;
        private System.Windows.Forms.Label barNbrLbl;
        private System.Windows.Forms.Label intNbrLbl;
        private System.Windows.Forms.Button discardBtn;
        private System.Windows.Forms.Button workExportBtn;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Button barSolidBtn;
        private System.Windows.Forms.Button barDataBtn;
        private System.Windows.Forms.Button barDataRemBtn;
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.Button barSolidAllBtn;
        private System.Windows.Forms.Button barDataAllBtn;
        private System.Windows.Forms.Button barDataRemAllBtn;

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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuavaNorSharp.Dialoge.LogiElemBarWorkDlg));
            this.imgDp = new CplDisplayImage();
            this.prevBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.orderLbl = new System.Windows.Forms.Label();
            this.orderLb = new System.Windows.Forms.ListBox();
            this.stdNbrLbl = new System.Windows.Forms.Label();
            this.userNbrLbl = new System.Windows.Forms.Label();
            this.barImgDp = new CplDisplayImage();
            this.barNbrLbl = new System.Windows.Forms.Label();
            this.intNbrLbl = new System.Windows.Forms.Label();
            this.discardBtn = new System.Windows.Forms.Button();
            this.workExportBtn = new System.Windows.Forms.Button();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.barSolidBtn = new System.Windows.Forms.Button();
            this.barDataBtn = new System.Windows.Forms.Button();
            this.barDataRemBtn = new System.Windows.Forms.Button();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.barSolidAllBtn = new System.Windows.Forms.Button();
            this.barDataAllBtn = new System.Windows.Forms.Button();
            this.barDataRemAllBtn = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barImgDp)).BeginInit();
            this.gb8.SuspendLayout();
            this.gb9.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(732, 556);
            this.panel4.Margin = new System.Windows.Forms.Padding(4);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(78, 1);
            this.btn_OK.Text = "Schliessen";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Visible = false;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(13, 25);
            this.imgDp.MinimumSize = new System.Drawing.Size(532, 513);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(532, 513);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // prevBtn
            // 
            this.prevBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prevBtn.AutoSize = true;
            this.prevBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Stair_prev;
            this.prevBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.prevBtn.Location = new System.Drawing.Point(712, 155);
            this.prevBtn.Name = "prevBtn";
            this.prevBtn.Size = new System.Drawing.Size(37, 23);
            this.prevBtn.TabIndex = 50;
            this.prevBtn.Click += new System.EventHandler(this.prevBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextBtn.AutoSize = true;
            this.nextBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Stair_next;
            this.nextBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.nextBtn.Location = new System.Drawing.Point(754, 155);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(37, 23);
            this.nextBtn.TabIndex = 51;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // orderLbl
            // 
            this.orderLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(629, 6);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(36, 13);
            this.orderLbl.TabIndex = 53;
            this.orderLbl.Text = "Artikel";
            // 
            // orderLb
            // 
            this.orderLb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.orderLb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.orderLb.Location = new System.Drawing.Point(554, 25);
            this.orderLb.Name = "orderLb";
            this.orderLb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.orderLb.Size = new System.Drawing.Size(409, 106);
            this.orderLb.TabIndex = 52;
            this.orderLb.SelectedIndexChanged += new System.EventHandler(this.orderLb_SelectedIndexChanged);
            // 
            // stdNbrLbl
            // 
            this.stdNbrLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.stdNbrLbl.AutoSize = true;
            this.stdNbrLbl.Location = new System.Drawing.Point(554, 181);
            this.stdNbrLbl.Name = "stdNbrLbl";
            this.stdNbrLbl.Size = new System.Drawing.Size(38, 13);
            this.stdNbrLbl.TabIndex = 54;
            this.stdNbrLbl.Text = "stdNbr";
            // 
            // userNbrLbl
            // 
            this.userNbrLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userNbrLbl.AutoSize = true;
            this.userNbrLbl.Location = new System.Drawing.Point(554, 215);
            this.userNbrLbl.Name = "userNbrLbl";
            this.userNbrLbl.Size = new System.Drawing.Size(44, 13);
            this.userNbrLbl.TabIndex = 55;
            this.userNbrLbl.Text = "userNbr";
            // 
            // barImgDp
            // 
            this.barImgDp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.barImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.barImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.barImgDp.Location = new System.Drawing.Point(763, 234);
            this.barImgDp.Name = "barImgDp";
            this.barImgDp.Size = new System.Drawing.Size(200, 115);
            this.barImgDp.TabIndex = 56;
            this.barImgDp.TabStop = false;
            this.barImgDp.Text = "XXX";
            // 
            // barNbrLbl
            // 
            this.barNbrLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.barNbrLbl.AutoSize = true;
            this.barNbrLbl.Location = new System.Drawing.Point(554, 136);
            this.barNbrLbl.Name = "barNbrLbl";
            this.barNbrLbl.Size = new System.Drawing.Size(39, 13);
            this.barNbrLbl.TabIndex = 57;
            this.barNbrLbl.Text = "barNbr";
            // 
            // intNbrLbl
            // 
            this.intNbrLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.intNbrLbl.AutoSize = true;
            this.intNbrLbl.Location = new System.Drawing.Point(554, 198);
            this.intNbrLbl.Name = "intNbrLbl";
            this.intNbrLbl.Size = new System.Drawing.Size(39, 13);
            this.intNbrLbl.TabIndex = 64;
            this.intNbrLbl.Text = "int_nbr";
            // 
            // discardBtn
            // 
            this.discardBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.discardBtn.Location = new System.Drawing.Point(557, 486);
            this.discardBtn.Name = "discardBtn";
            this.discardBtn.Size = new System.Drawing.Size(406, 23);
            this.discardBtn.TabIndex = 66;
            this.discardBtn.Text = "Beenden ohne Datenübergabe";
            this.discardBtn.Click += new System.EventHandler(this.discardBtn_Click);
            // 
            // workExportBtn
            // 
            this.workExportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.workExportBtn.Location = new System.Drawing.Point(557, 515);
            this.workExportBtn.Name = "workExportBtn";
            this.workExportBtn.Size = new System.Drawing.Size(406, 23);
            this.workExportBtn.TabIndex = 67;
            this.workExportBtn.Text = "Bearbeitungen nach Logikal";
            this.workExportBtn.Click += new System.EventHandler(this.workExportBtn_Click);
            // 
            // gb8
            // 
            this.gb8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gb8.Controls.Add(this.barSolidBtn);
            this.gb8.Controls.Add(this.barDataBtn);
            this.gb8.Controls.Add(this.barDataRemBtn);
            this.gb8.Location = new System.Drawing.Point(557, 359);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(200, 121);
            this.gb8.TabIndex = 72;
            this.gb8.TabStop = false;
            this.gb8.Text = "Aktueller Stab";
            // 
            // barSolidBtn
            // 
            this.barSolidBtn.Location = new System.Drawing.Point(20, 25);
            this.barSolidBtn.Name = "barSolidBtn";
            this.barSolidBtn.Size = new System.Drawing.Size(165, 23);
            this.barSolidBtn.TabIndex = 0;
            this.barSolidBtn.Text = "Einfügen";
            this.barSolidBtn.Click += new System.EventHandler(this.barSolidBtn_Click);
            // 
            // barDataBtn
            // 
            this.barDataBtn.Location = new System.Drawing.Point(20, 54);
            this.barDataBtn.Name = "barDataBtn";
            this.barDataBtn.Size = new System.Drawing.Size(165, 23);
            this.barDataBtn.TabIndex = 1;
            this.barDataBtn.Text = "Bearbeitungen uebernehmen";
            this.barDataBtn.Click += new System.EventHandler(this.barDataBtn_Click);
            // 
            // barDataRemBtn
            // 
            this.barDataRemBtn.Location = new System.Drawing.Point(20, 83);
            this.barDataRemBtn.Name = "barDataRemBtn";
            this.barDataRemBtn.Size = new System.Drawing.Size(165, 23);
            this.barDataRemBtn.TabIndex = 2;
            this.barDataRemBtn.Text = "Bearbeitungen entfernen";
            this.barDataRemBtn.Click += new System.EventHandler(this.barDataRemBtn_Click);
            // 
            // gb9
            // 
            this.gb9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.gb9.Controls.Add(this.barSolidAllBtn);
            this.gb9.Controls.Add(this.barDataAllBtn);
            this.gb9.Controls.Add(this.barDataRemAllBtn);
            this.gb9.Location = new System.Drawing.Point(763, 359);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(200, 121);
            this.gb9.TabIndex = 73;
            this.gb9.TabStop = false;
            this.gb9.Text = "Stäbe Artikel";
            // 
            // barSolidAllBtn
            // 
            this.barSolidAllBtn.Location = new System.Drawing.Point(20, 25);
            this.barSolidAllBtn.Name = "barSolidAllBtn";
            this.barSolidAllBtn.Size = new System.Drawing.Size(165, 23);
            this.barSolidAllBtn.TabIndex = 0;
            this.barSolidAllBtn.Text = "Einfügen";
            this.barSolidAllBtn.Click += new System.EventHandler(this.barSolidAllBtn_Click);
            // 
            // barDataAllBtn
            // 
            this.barDataAllBtn.Location = new System.Drawing.Point(20, 54);
            this.barDataAllBtn.Name = "barDataAllBtn";
            this.barDataAllBtn.Size = new System.Drawing.Size(165, 23);
            this.barDataAllBtn.TabIndex = 1;
            this.barDataAllBtn.Text = "Bearbeitungen uebernehmen";
            this.barDataAllBtn.Click += new System.EventHandler(this.barDataAllBtn_Click);
            // 
            // barDataRemAllBtn
            // 
            this.barDataRemAllBtn.Location = new System.Drawing.Point(20, 83);
            this.barDataRemAllBtn.Name = "barDataRemAllBtn";
            this.barDataRemAllBtn.Size = new System.Drawing.Size(165, 23);
            this.barDataRemAllBtn.TabIndex = 2;
            this.barDataRemAllBtn.Text = "Bearbeitungen entfernen";
            this.barDataRemAllBtn.Click += new System.EventHandler(this.barDataRemAllBtn_Click);
            // 
            // LogiElemBarWorkDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 588);
            this.Controls.Add(this.intNbrLbl);
            this.Controls.Add(this.discardBtn);
            this.Controls.Add(this.workExportBtn);
            this.Controls.Add(this.gb8);
            this.Controls.Add(this.gb9);
            this.Controls.Add(this.barNbrLbl);
            this.Controls.Add(this.barImgDp);
            this.Controls.Add(this.userNbrLbl);
            this.Controls.Add(this.stdNbrLbl);
            this.Controls.Add(this.orderLbl);
            this.Controls.Add(this.orderLb);
            this.Controls.Add(this.prevBtn);
            this.Controls.Add(this.nextBtn);
            this.Controls.Add(this.imgDp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(987, 627);
            this.Name = "LogiElemBarWorkDlg";
            this.Text = "Bearbeitungen Stäbe";
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.nextBtn, 0);
            this.Controls.SetChildIndex(this.prevBtn, 0);
            this.Controls.SetChildIndex(this.orderLb, 0);
            this.Controls.SetChildIndex(this.orderLbl, 0);
            this.Controls.SetChildIndex(this.stdNbrLbl, 0);
            this.Controls.SetChildIndex(this.userNbrLbl, 0);
            this.Controls.SetChildIndex(this.barImgDp, 0);
            this.Controls.SetChildIndex(this.barNbrLbl, 0);
            this.Controls.SetChildIndex(this.gb9, 0);
            this.Controls.SetChildIndex(this.gb8, 0);
            this.Controls.SetChildIndex(this.workExportBtn, 0);
            this.Controls.SetChildIndex(this.discardBtn, 0);
            this.Controls.SetChildIndex(this.intNbrLbl, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barImgDp)).EndInit();
            this.gb8.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
