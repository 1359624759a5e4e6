namespace QuavaNorSharp.Dialoge
{
	using System.Windows.Forms;
	using QuavaNorSharp.Controls;

	partial class ObjOrderNewDlg
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Label objLbl;
		private GroupBox gb1;
		private cplTextBox orderTb;
		private Button orderResetBtn;
		private Button orderSearchBtn;
		private cplTextBox orderMaskTb;
		private Label lbl1;
		private FlowLayoutPanel flowLayoutPanel1;
		private FlowLayoutPanel panel1;
		private Panel panel2;
		private CplErrorMsg bravatecErrorMsg1;
		private Panel panel6;
		private Button useProdBtn;
		private Label prodLbl;
		private Label label3;
		private Panel panel5;
		private Button useSavedBtn;
		private Label savedLbl;
		private Label label2;
		private Panel panel3;
		private Label label1;
		private Panel panel7;
		private CheckBox surfaceIncludeChk;
		private Panel panel8;
		private Button useExternalBtn;
		private Label externalLbl;
		private Label label5;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjOrderNewDlg));
			this.objLbl = new System.Windows.Forms.Label();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.orderResetBtn = new System.Windows.Forms.Button();
			this.orderSearchBtn = new System.Windows.Forms.Button();
			this.orderMaskTb = new QuavaNorSharp.Controls.cplTextBox();
			this.lbl1 = new System.Windows.Forms.Label();
			this.orderTb = new QuavaNorSharp.Controls.cplTextBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.useExternalBtn = new System.Windows.Forms.Button();
			this.externalLbl = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.surfaceIncludeChk = new System.Windows.Forms.CheckBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.useProdBtn = new System.Windows.Forms.Button();
			this.prodLbl = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.useSavedBtn = new System.Windows.Forms.Button();
			this.savedLbl = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.bravatecErrorMsg1 = new QuavaNorSharp.Controls.CplErrorMsg();
			this.panel4.SuspendLayout();
			this.gb1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(213, 466);
			this.panel4.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.panel4.TabIndex = 0;
			// 
			// btn_OK
			// 
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click_1);
			// 
			// objLbl
			// 
			this.objLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.objLbl.Location = new System.Drawing.Point(4, 0);
			this.objLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.objLbl.Name = "objLbl";
			this.objLbl.Size = new System.Drawing.Size(494, 68);
			this.objLbl.TabIndex = 38;
			this.objLbl.Text = "Objekttyp";
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.orderResetBtn);
			this.gb1.Controls.Add(this.orderSearchBtn);
			this.gb1.Controls.Add(this.orderMaskTb);
			this.gb1.Controls.Add(this.lbl1);
			this.gb1.Location = new System.Drawing.Point(4, 94);
			this.gb1.Margin = new System.Windows.Forms.Padding(4);
			this.gb1.Name = "gb1";
			this.gb1.Padding = new System.Windows.Forms.Padding(4);
			this.gb1.Size = new System.Drawing.Size(501, 108);
			this.gb1.TabIndex = 39;
			this.gb1.TabStop = false;
			this.gb1.Text = "Suche ERP";
			// 
			// orderResetBtn
			// 
			this.orderResetBtn.Location = new System.Drawing.Point(344, 60);
			this.orderResetBtn.Margin = new System.Windows.Forms.Padding(4);
			this.orderResetBtn.Name = "orderResetBtn";
			this.orderResetBtn.Size = new System.Drawing.Size(133, 28);
			this.orderResetBtn.TabIndex = 43;
			this.orderResetBtn.Text = "Reset";
			this.orderResetBtn.UseVisualStyleBackColor = true;
			this.orderResetBtn.Click += new System.EventHandler(this.orderResetBtn_Click);
			// 
			// orderSearchBtn
			// 
			this.orderSearchBtn.Location = new System.Drawing.Point(196, 60);
			this.orderSearchBtn.Margin = new System.Windows.Forms.Padding(4);
			this.orderSearchBtn.Name = "orderSearchBtn";
			this.orderSearchBtn.Size = new System.Drawing.Size(133, 28);
			this.orderSearchBtn.TabIndex = 42;
			this.orderSearchBtn.Text = "Suche...";
			this.orderSearchBtn.UseVisualStyleBackColor = true;
			this.orderSearchBtn.Click += new System.EventHandler(this.orderSearchBtn_Click);
			// 
			// orderMaskTb
			// 
			this.orderMaskTb.Location = new System.Drawing.Point(196, 28);
			this.orderMaskTb.Margin = new System.Windows.Forms.Padding(4);
			this.orderMaskTb.Name = "orderMaskTb";
			this.orderMaskTb.Size = new System.Drawing.Size(280, 22);
			this.orderMaskTb.TabIndex = 41;
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Location = new System.Drawing.Point(32, 32);
			this.lbl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(80, 17);
			this.lbl1.TabIndex = 0;
			this.lbl1.Text = "Suchbegriff";
			// 
			// orderTb
			// 
			this.orderTb.Location = new System.Drawing.Point(177, 7);
			this.orderTb.Margin = new System.Windows.Forms.Padding(4);
			this.orderTb.Name = "orderTb";
			this.orderTb.Size = new System.Drawing.Size(284, 22);
			this.orderTb.TabIndex = 40;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.objLbl);
			this.flowLayoutPanel1.Controls.Add(this.panel2);
			this.flowLayoutPanel1.Controls.Add(this.gb1);
			this.flowLayoutPanel1.Controls.Add(this.panel1);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(16, 14);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(522, 440);
			this.flowLayoutPanel1.TabIndex = 41;
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(4, 72);
			this.panel2.Margin = new System.Windows.Forms.Padding(4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(514, 14);
			this.panel2.TabIndex = 42;
			// 
			// panel1
			// 
			this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.panel8);
			this.panel1.Controls.Add(this.panel5);
			this.panel1.Controls.Add(this.panel6);
			this.panel1.Controls.Add(this.panel7);
			this.panel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.panel1.Location = new System.Drawing.Point(4, 210);
			this.panel1.Margin = new System.Windows.Forms.Padding(4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(514, 226);
			this.panel1.TabIndex = 41;
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.useExternalBtn);
			this.panel8.Controls.Add(this.externalLbl);
			this.panel8.Controls.Add(this.label5);
			this.panel8.Location = new System.Drawing.Point(3, 3);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(484, 37);
			this.panel8.TabIndex = 45;
			// 
			// useExternalBtn
			// 
			this.useExternalBtn.Image = ((System.Drawing.Image)(resources.GetObject("useExternalBtn.Image")));
			this.useExternalBtn.Location = new System.Drawing.Point(434, 4);
			this.useExternalBtn.Margin = new System.Windows.Forms.Padding(4);
			this.useExternalBtn.Name = "useExternalBtn";
			this.useExternalBtn.Size = new System.Drawing.Size(28, 28);
			this.useExternalBtn.TabIndex = 44;
			this.useExternalBtn.UseVisualStyleBackColor = true;
			this.useExternalBtn.Click += new System.EventHandler(this.useExternalBtn_Click);
			// 
			// externalLbl
			// 
			this.externalLbl.AutoSize = true;
			this.externalLbl.Location = new System.Drawing.Point(179, 10);
			this.externalLbl.Name = "externalLbl";
			this.externalLbl.Size = new System.Drawing.Size(47, 17);
			this.externalLbl.TabIndex = 41;
			this.externalLbl.Text = "extern";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(19, 10);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(140, 17);
			this.label5.TabIndex = 0;
			this.label5.Text = "aus Fremdzeichnung";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.surfaceIncludeChk);
			this.panel7.Location = new System.Drawing.Point(3, 46);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(484, 37);
			this.panel7.TabIndex = 44;
			// 
			// surfaceIncludeChk
			// 
			this.surfaceIncludeChk.AutoSize = true;
			this.surfaceIncludeChk.Location = new System.Drawing.Point(22, 9);
			this.surfaceIncludeChk.Name = "surfaceIncludeChk";
			this.surfaceIncludeChk.Size = new System.Drawing.Size(181, 21);
			this.surfaceIncludeChk.TabIndex = 42;
			this.surfaceIncludeChk.Text = "Oberfläche einbeziehen";
			this.surfaceIncludeChk.UseVisualStyleBackColor = true;
			this.surfaceIncludeChk.CheckedChanged += new System.EventHandler(this.surfaceIncludeChk_CheckedChanged);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.useProdBtn);
			this.panel6.Controls.Add(this.prodLbl);
			this.panel6.Controls.Add(this.label3);
			this.panel6.Location = new System.Drawing.Point(3, 89);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(484, 37);
			this.panel6.TabIndex = 43;
			// 
			// useProdBtn
			// 
			this.useProdBtn.Image = ((System.Drawing.Image)(resources.GetObject("useProdBtn.Image")));
			this.useProdBtn.Location = new System.Drawing.Point(434, 4);
			this.useProdBtn.Margin = new System.Windows.Forms.Padding(4);
			this.useProdBtn.Name = "useProdBtn";
			this.useProdBtn.Size = new System.Drawing.Size(28, 28);
			this.useProdBtn.TabIndex = 44;
			this.useProdBtn.UseVisualStyleBackColor = true;
			this.useProdBtn.Click += new System.EventHandler(this.useProdBtn_Click);
			// 
			// prodLbl
			// 
			this.prodLbl.AutoSize = true;
			this.prodLbl.Location = new System.Drawing.Point(179, 10);
			this.prodLbl.Name = "prodLbl";
			this.prodLbl.Size = new System.Drawing.Size(37, 17);
			this.prodLbl.TabIndex = 41;
			this.prodLbl.Text = "prod";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "Hersteller";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.useSavedBtn);
			this.panel5.Controls.Add(this.savedLbl);
			this.panel5.Controls.Add(this.label2);
			this.panel5.Location = new System.Drawing.Point(3, 132);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(484, 37);
			this.panel5.TabIndex = 42;
			// 
			// useSavedBtn
			// 
			this.useSavedBtn.Image = ((System.Drawing.Image)(resources.GetObject("useSavedBtn.Image")));
			this.useSavedBtn.Location = new System.Drawing.Point(434, 4);
			this.useSavedBtn.Margin = new System.Windows.Forms.Padding(4);
			this.useSavedBtn.Name = "useSavedBtn";
			this.useSavedBtn.Size = new System.Drawing.Size(28, 28);
			this.useSavedBtn.TabIndex = 44;
			this.useSavedBtn.UseVisualStyleBackColor = true;
			this.useSavedBtn.Click += new System.EventHandler(this.useSavedBtn_Click);
			// 
			// savedLbl
			// 
			this.savedLbl.AutoSize = true;
			this.savedLbl.Location = new System.Drawing.Point(179, 10);
			this.savedLbl.Name = "savedLbl";
			this.savedLbl.Size = new System.Drawing.Size(46, 17);
			this.savedLbl.TabIndex = 41;
			this.savedLbl.Text = "saved";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(85, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "Gespeichert";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.orderTb);
			this.panel3.Location = new System.Drawing.Point(3, 175);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(484, 37);
			this.panel3.TabIndex = 41;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Aktuell";
			// 
			// bravatecErrorMsg1
			// 
			this.bravatecErrorMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bravatecErrorMsg1.AutoSize = true;
			this.bravatecErrorMsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bravatecErrorMsg1.Location = new System.Drawing.Point(16, 466);
			this.bravatecErrorMsg1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.bravatecErrorMsg1.Name = "bravatecErrorMsg1";
			this.bravatecErrorMsg1.Size = new System.Drawing.Size(47, 37);
			this.bravatecErrorMsg1.TabIndex = 42;
			this.bravatecErrorMsg1.Visible = false;
			// 
			// ObjOrderNewDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(531, 506);
			this.Controls.Add(this.bravatecErrorMsg1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.Name = "ObjOrderNewDlg";
			this.Text = "Artikel";
			this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.bravatecErrorMsg1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.panel4.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
