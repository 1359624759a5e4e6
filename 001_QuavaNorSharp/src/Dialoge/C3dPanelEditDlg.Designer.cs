namespace QuavaNorSharp.Dialoge
{
    partial class C3dPanelEditDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C3dPanelEditDlg));
            this.projectNWRadio = new System.Windows.Forms.RadioButton();
            this.projectNERadio = new System.Windows.Forms.RadioButton();
            this.project0Radio = new System.Windows.Forms.RadioButton();
            this.projectSERadio = new System.Windows.Forms.RadioButton();
            this.projectERadio = new System.Windows.Forms.RadioButton();
            this.projectSRadio = new System.Windows.Forms.RadioButton();
            this.projectNRadio = new System.Windows.Forms.RadioButton();
            this.projectSWRadio = new System.Windows.Forms.RadioButton();
            this.projectWRadio = new System.Windows.Forms.RadioButton();
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.labelLbl = new QuavaNorSharp.Controls.CplScrollLabel();
            this.infoBtn = new System.Windows.Forms.Button();
            this.exchgBtn = new System.Windows.Forms.Button();
            this.csImg = new QuavaNorSharp.Controls.CplDisplayImage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.gdErrorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.outlineImg = new QuavaNorSharp.Controls.CplDisplayImage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.orientTab = new System.Windows.Forms.TabPage();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.vtTb = new QuavaNorSharp.Controls.cplTextBox();
            this.roomRadio = new System.Windows.Forms.RadioButton();
            this.weatherRadio = new System.Windows.Forms.RadioButton();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.revertBtn = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.projectURadio = new System.Windows.Forms.RadioButton();
            this.orientImg = new QuavaNorSharp.Controls.CplDisplayImage();
            this.faLbl = new System.Windows.Forms.Label();
            this.faTb = new QuavaNorSharp.Controls.cplTextBox();
            this.partTab = new System.Windows.Forms.TabPage();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.lbl5 = new System.Windows.Forms.Label();
            this.swAngTb = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.swTTb = new QuavaNorSharp.Controls.cplTextBox();
            this.resetBtn = new System.Windows.Forms.Button();
            this.gb10 = new System.Windows.Forms.GroupBox();
            this.isEdgeChk = new System.Windows.Forms.CheckBox();
            this.edgeSideChk = new System.Windows.Forms.CheckBox();
            this.edgeObjBtn = new System.Windows.Forms.Button();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.isSealChk = new System.Windows.Forms.CheckBox();
            this.sealCb = new System.Windows.Forms.ComboBox();
            this.sealEditBtn = new System.Windows.Forms.Button();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.insetFixBtn = new System.Windows.Forms.Button();
            this.insetTb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.lbl3 = new System.Windows.Forms.Label();
            this.totalLbl = new System.Windows.Forms.Label();
            this.limFixBtn = new System.Windows.Forms.Button();
            this.dxTb = new QuavaNorSharp.Controls.cplTextBox();
            this.snFixBtn = new System.Windows.Forms.Button();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.snLstDgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.limBtn = new System.Windows.Forms.Button();
            this.errorMsg1 = new QuavaNorSharp.Controls.CplErrorMsg();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csImg)).BeginInit();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineImg)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.orientTab.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orientImg)).BeginInit();
            this.partTab.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb10.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb8.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.snLstDgv)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(625, 648);
            this.panel4.TabIndex = 0;
            // 
            // projectNWRadio
            // 
            this.projectNWRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectNWRadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_nw_b_3d;
            this.projectNWRadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectNWRadio.Location = new System.Drawing.Point(14, 400);
            this.projectNWRadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectNWRadio.Name = "projectNWRadio";
            this.projectNWRadio.Size = new System.Drawing.Size(40, 40);
            this.projectNWRadio.TabIndex = 46;
            this.projectNWRadio.UseVisualStyleBackColor = true;
            this.projectNWRadio.CheckedChanged += new System.EventHandler(this.projectNWRadio_CheckedChanged);
            // 
            // projectNERadio
            // 
            this.projectNERadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectNERadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_ne_b_3d;
            this.projectNERadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectNERadio.Location = new System.Drawing.Point(14, 358);
            this.projectNERadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectNERadio.Name = "projectNERadio";
            this.projectNERadio.Size = new System.Drawing.Size(40, 40);
            this.projectNERadio.TabIndex = 45;
            this.projectNERadio.UseVisualStyleBackColor = true;
            this.projectNERadio.CheckedChanged += new System.EventHandler(this.projectNERadio_CheckedChanged);
            // 
            // project0Radio
            // 
            this.project0Radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.project0Radio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Top_b_2d;
            this.project0Radio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.project0Radio.Location = new System.Drawing.Point(14, 22);
            this.project0Radio.Margin = new System.Windows.Forms.Padding(1);
            this.project0Radio.Name = "project0Radio";
            this.project0Radio.Size = new System.Drawing.Size(40, 40);
            this.project0Radio.TabIndex = 38;
            this.project0Radio.UseVisualStyleBackColor = true;
            this.project0Radio.CheckedChanged += new System.EventHandler(this.project0Radio_CheckedChanged);
            // 
            // projectSERadio
            // 
            this.projectSERadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectSERadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_es_b_3d;
            this.projectSERadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectSERadio.Location = new System.Drawing.Point(14, 316);
            this.projectSERadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectSERadio.Name = "projectSERadio";
            this.projectSERadio.Size = new System.Drawing.Size(40, 40);
            this.projectSERadio.TabIndex = 44;
            this.projectSERadio.UseVisualStyleBackColor = true;
            this.projectSERadio.CheckedChanged += new System.EventHandler(this.projectSERadio_CheckedChanged);
            // 
            // projectERadio
            // 
            this.projectERadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectERadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Right_b_2d;
            this.projectERadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectERadio.Location = new System.Drawing.Point(14, 148);
            this.projectERadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectERadio.Name = "projectERadio";
            this.projectERadio.Size = new System.Drawing.Size(40, 40);
            this.projectERadio.TabIndex = 40;
            this.projectERadio.UseVisualStyleBackColor = true;
            this.projectERadio.CheckedChanged += new System.EventHandler(this.projectERadio_CheckedChanged);
            // 
            // projectSRadio
            // 
            this.projectSRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectSRadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front_b_2d;
            this.projectSRadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectSRadio.Location = new System.Drawing.Point(14, 190);
            this.projectSRadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectSRadio.Name = "projectSRadio";
            this.projectSRadio.Size = new System.Drawing.Size(40, 40);
            this.projectSRadio.TabIndex = 41;
            this.projectSRadio.UseVisualStyleBackColor = true;
            this.projectSRadio.CheckedChanged += new System.EventHandler(this.projectSRadio_CheckedChanged);
            // 
            // projectNRadio
            // 
            this.projectNRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectNRadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Back_b_2d;
            this.projectNRadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectNRadio.Location = new System.Drawing.Point(14, 232);
            this.projectNRadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectNRadio.Name = "projectNRadio";
            this.projectNRadio.Size = new System.Drawing.Size(40, 40);
            this.projectNRadio.TabIndex = 42;
            this.projectNRadio.UseVisualStyleBackColor = true;
            this.projectNRadio.CheckedChanged += new System.EventHandler(this.projectNRadio_CheckedChanged);
            // 
            // projectSWRadio
            // 
            this.projectSWRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectSWRadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
            this.projectSWRadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectSWRadio.Location = new System.Drawing.Point(14, 274);
            this.projectSWRadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectSWRadio.Name = "projectSWRadio";
            this.projectSWRadio.Size = new System.Drawing.Size(40, 40);
            this.projectSWRadio.TabIndex = 43;
            this.projectSWRadio.UseVisualStyleBackColor = true;
            this.projectSWRadio.CheckedChanged += new System.EventHandler(this.projectSWRadio_CheckedChanged);
            // 
            // projectWRadio
            // 
            this.projectWRadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectWRadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Left_b_2d;
            this.projectWRadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectWRadio.Location = new System.Drawing.Point(14, 106);
            this.projectWRadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectWRadio.Name = "projectWRadio";
            this.projectWRadio.Size = new System.Drawing.Size(40, 40);
            this.projectWRadio.TabIndex = 39;
            this.projectWRadio.UseVisualStyleBackColor = true;
            this.projectWRadio.CheckedChanged += new System.EventHandler(this.projectWRadio_CheckedChanged);
            // 
            // previousBtn
            // 
            this.previousBtn.AutoSize = true;
            this.previousBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Stair_prev;
            this.previousBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.previousBtn.Location = new System.Drawing.Point(142, 263);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(37, 23);
            this.previousBtn.TabIndex = 48;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.AutoSize = true;
            this.nextBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Stair_next;
            this.nextBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.nextBtn.Location = new System.Drawing.Point(184, 263);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(37, 23);
            this.nextBtn.TabIndex = 49;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // labelLbl
            // 
            this.labelLbl.BackColor = System.Drawing.SystemColors.Control;
            this.labelLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelLbl.Location = new System.Drawing.Point(22, 12);
            this.labelLbl.Name = "labelLbl";
            this.labelLbl.ReadOnly = true;
            this.labelLbl.Size = new System.Drawing.Size(334, 13);
            this.labelLbl.TabIndex = 50;
            this.labelLbl.Text = "obj_label";
            // 
            // infoBtn
            // 
            this.infoBtn.Location = new System.Drawing.Point(22, 35);
            this.infoBtn.Name = "infoBtn";
            this.infoBtn.Size = new System.Drawing.Size(120, 23);
            this.infoBtn.TabIndex = 51;
            this.infoBtn.Text = "Info...";
            this.infoBtn.UseVisualStyleBackColor = true;
            this.infoBtn.Click += new System.EventHandler(this.infoBtn_Click);
            // 
            // exchgBtn
            // 
            this.exchgBtn.Location = new System.Drawing.Point(148, 35);
            this.exchgBtn.Name = "exchgBtn";
            this.exchgBtn.Size = new System.Drawing.Size(120, 23);
            this.exchgBtn.TabIndex = 52;
            this.exchgBtn.Text = "Ersetzen...";
            this.exchgBtn.UseVisualStyleBackColor = true;
            this.exchgBtn.Click += new System.EventHandler(this.exchgBtn_Click);
            // 
            // csImg
            // 
            this.csImg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.csImg.BackColor = System.Drawing.SystemColors.Control;
            this.csImg.Cursor = System.Windows.Forms.Cursors.Default;
            this.csImg.Location = new System.Drawing.Point(16, 19);
            this.csImg.Name = "csImg";
            this.csImg.Size = new System.Drawing.Size(328, 218);
            this.csImg.TabIndex = 1;
            this.csImg.TabStop = false;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.gdErrorMsg);
            this.gb1.Controls.Add(this.csImg);
            this.gb1.Location = new System.Drawing.Point(22, 64);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(359, 275);
            this.gb1.TabIndex = 53;
            this.gb1.TabStop = false;
            // 
            // gdErrorMsg
            // 
            this.gdErrorMsg.AutoSize = true;
            this.gdErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gdErrorMsg.Location = new System.Drawing.Point(16, 243);
            this.gdErrorMsg.Name = "gdErrorMsg";
            this.gdErrorMsg.Size = new System.Drawing.Size(35, 29);
            this.gdErrorMsg.TabIndex = 58;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.outlineImg);
            this.gb2.Controls.Add(this.previousBtn);
            this.gb2.Controls.Add(this.nextBtn);
            this.gb2.Location = new System.Drawing.Point(22, 345);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(359, 297);
            this.gb2.TabIndex = 54;
            this.gb2.TabStop = false;
            this.gb2.Text = "Grenzkanten";
            // 
            // outlineImg
            // 
            this.outlineImg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.outlineImg.BackColor = System.Drawing.SystemColors.Control;
            this.outlineImg.Cursor = System.Windows.Forms.Cursors.Default;
            this.outlineImg.Location = new System.Drawing.Point(16, 22);
            this.outlineImg.Name = "outlineImg";
            this.outlineImg.Size = new System.Drawing.Size(328, 235);
            this.outlineImg.TabIndex = 1;
            this.outlineImg.TabStop = false;
            this.outlineImg.Click += new System.EventHandler(this.outlineImg_Click);
            this.outlineImg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.outlineImg_MouseDown);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.orientTab);
            this.tabControl1.Controls.Add(this.partTab);
            this.tabControl1.Location = new System.Drawing.Point(387, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(468, 632);
            this.tabControl1.TabIndex = 55;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // orientTab
            // 
            this.orientTab.Controls.Add(this.gb5);
            this.orientTab.Controls.Add(this.gb4);
            this.orientTab.Controls.Add(this.gb3);
            this.orientTab.Location = new System.Drawing.Point(4, 22);
            this.orientTab.Name = "orientTab";
            this.orientTab.Padding = new System.Windows.Forms.Padding(3);
            this.orientTab.Size = new System.Drawing.Size(460, 606);
            this.orientTab.TabIndex = 0;
            this.orientTab.Text = "Orientierung";
            this.orientTab.UseVisualStyleBackColor = true;
            // 
            // gb5
            // 
            this.gb5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb5.Controls.Add(this.label1);
            this.gb5.Controls.Add(this.vtTb);
            this.gb5.Controls.Add(this.roomRadio);
            this.gb5.Controls.Add(this.weatherRadio);
            this.gb5.Location = new System.Drawing.Point(9, 546);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(443, 53);
            this.gb5.TabIndex = 8;
            this.gb5.TabStop = false;
            this.gb5.Text = "Versatztiefe";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(209, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 50;
            this.label1.Text = "Bezug";
            // 
            // vtTb
            // 
            this.vtTb.Location = new System.Drawing.Point(84, 18);
            this.vtTb.Name = "vtTb";
            this.vtTb.Size = new System.Drawing.Size(81, 20);
            this.vtTb.TabIndex = 49;
            this.vtTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.vtTb.Validating += new System.ComponentModel.CancelEventHandler(this.vtTb_Validating);
            // 
            // roomRadio
            // 
            this.roomRadio.AutoSize = true;
            this.roomRadio.Location = new System.Drawing.Point(354, 19);
            this.roomRadio.Name = "roomRadio";
            this.roomRadio.Size = new System.Drawing.Size(53, 17);
            this.roomRadio.TabIndex = 2;
            this.roomRadio.TabStop = true;
            this.roomRadio.Text = "Raum";
            this.roomRadio.UseVisualStyleBackColor = true;
            this.roomRadio.CheckedChanged += new System.EventHandler(this.roomRadio_CheckedChanged);
            // 
            // weatherRadio
            // 
            this.weatherRadio.AutoSize = true;
            this.weatherRadio.Location = new System.Drawing.Point(274, 19);
            this.weatherRadio.Name = "weatherRadio";
            this.weatherRadio.Size = new System.Drawing.Size(57, 17);
            this.weatherRadio.TabIndex = 1;
            this.weatherRadio.TabStop = true;
            this.weatherRadio.Text = "Wetter";
            this.weatherRadio.UseVisualStyleBackColor = true;
            this.weatherRadio.CheckedChanged += new System.EventHandler(this.weatherRadio_CheckedChanged);
            // 
            // gb4
            // 
            this.gb4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb4.Controls.Add(this.revertBtn);
            this.gb4.Location = new System.Drawing.Point(9, 490);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(443, 53);
            this.gb4.TabIndex = 7;
            this.gb4.TabStop = false;
            this.gb4.Text = "Wetterseite WKS";
            // 
            // revertBtn
            // 
            this.revertBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.revertBtn.Location = new System.Drawing.Point(308, 19);
            this.revertBtn.Name = "revertBtn";
            this.revertBtn.Size = new System.Drawing.Size(120, 23);
            this.revertBtn.TabIndex = 3;
            this.revertBtn.Tag = "";
            this.revertBtn.Text = "Umkehren";
            this.revertBtn.UseVisualStyleBackColor = true;
            this.revertBtn.Click += new System.EventHandler(this.revertBtn_Click);
            // 
            // gb3
            // 
            this.gb3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb3.Controls.Add(this.projectURadio);
            this.gb3.Controls.Add(this.orientImg);
            this.gb3.Controls.Add(this.faLbl);
            this.gb3.Controls.Add(this.faTb);
            this.gb3.Controls.Add(this.project0Radio);
            this.gb3.Controls.Add(this.projectWRadio);
            this.gb3.Controls.Add(this.projectSWRadio);
            this.gb3.Controls.Add(this.projectNRadio);
            this.gb3.Controls.Add(this.projectSRadio);
            this.gb3.Controls.Add(this.projectERadio);
            this.gb3.Controls.Add(this.projectNWRadio);
            this.gb3.Controls.Add(this.projectSERadio);
            this.gb3.Controls.Add(this.projectNERadio);
            this.gb3.Location = new System.Drawing.Point(9, 11);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(443, 473);
            this.gb3.TabIndex = 0;
            this.gb3.TabStop = false;
            this.gb3.Text = "Orientierung";
            // 
            // projectURadio
            // 
            this.projectURadio.Appearance = System.Windows.Forms.Appearance.Button;
            this.projectURadio.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Bottom_b_2d;
            this.projectURadio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.projectURadio.Location = new System.Drawing.Point(14, 64);
            this.projectURadio.Margin = new System.Windows.Forms.Padding(1);
            this.projectURadio.Name = "projectURadio";
            this.projectURadio.Size = new System.Drawing.Size(40, 40);
            this.projectURadio.TabIndex = 50;
            this.projectURadio.Tag = "btn_view33";
            this.projectURadio.UseVisualStyleBackColor = true;
            this.projectURadio.CheckedChanged += new System.EventHandler(this.projectURadio_CheckedChanged);
            // 
            // orientImg
            // 
            this.orientImg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.orientImg.BackColor = System.Drawing.SystemColors.Control;
            this.orientImg.Cursor = System.Windows.Forms.Cursors.Default;
            this.orientImg.Location = new System.Drawing.Point(58, 25);
            this.orientImg.Name = "orientImg";
            this.orientImg.Size = new System.Drawing.Size(370, 414);
            this.orientImg.TabIndex = 49;
            this.orientImg.TabStop = false;
            // 
            // faLbl
            // 
            this.faLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.faLbl.AutoSize = true;
            this.faLbl.Location = new System.Drawing.Point(11, 449);
            this.faLbl.Name = "faLbl";
            this.faLbl.Size = new System.Drawing.Size(40, 13);
            this.faLbl.TabIndex = 47;
            this.faLbl.Text = "Gefälle";
            // 
            // faTb
            // 
            this.faTb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.faTb.Enabled = false;
            this.faTb.Location = new System.Drawing.Point(84, 445);
            this.faTb.Name = "faTb";
            this.faTb.ReadOnly = true;
            this.faTb.Size = new System.Drawing.Size(81, 20);
            this.faTb.TabIndex = 48;
            this.faTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // partTab
            // 
            this.partTab.Controls.Add(this.gb11);
            this.partTab.Controls.Add(this.resetBtn);
            this.partTab.Controls.Add(this.gb10);
            this.partTab.Controls.Add(this.gb9);
            this.partTab.Controls.Add(this.gb8);
            this.partTab.Controls.Add(this.gb7);
            this.partTab.Controls.Add(this.gb6);
            this.partTab.Location = new System.Drawing.Point(4, 22);
            this.partTab.Name = "partTab";
            this.partTab.Padding = new System.Windows.Forms.Padding(3);
            this.partTab.Size = new System.Drawing.Size(460, 606);
            this.partTab.TabIndex = 1;
            this.partTab.Text = "Schichten";
            this.partTab.UseVisualStyleBackColor = true;
            // 
            // gb11
            // 
            this.gb11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb11.Controls.Add(this.lbl5);
            this.gb11.Controls.Add(this.swAngTb);
            this.gb11.Controls.Add(this.lbl4);
            this.gb11.Controls.Add(this.swTTb);
            this.gb11.Location = new System.Drawing.Point(9, 450);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(438, 96);
            this.gb11.TabIndex = 35;
            this.gb11.TabStop = false;
            this.gb11.Text = "Kastenpaneel";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(13, 60);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(47, 13);
            this.lbl5.TabIndex = 53;
            this.lbl5.Text = "Neigung";
            // 
            // swAngTb
            // 
            this.swAngTb.Location = new System.Drawing.Point(144, 57);
            this.swAngTb.Name = "swAngTb";
            this.swAngTb.Size = new System.Drawing.Size(81, 20);
            this.swAngTb.TabIndex = 52;
            this.swAngTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.swAngTb.Validating += new System.ComponentModel.CancelEventHandler(this.swAngTb_Validating);
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(13, 34);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(100, 13);
            this.lbl4.TabIndex = 51;
            this.lbl4.Text = "Tiefe der Aufnahme";
            // 
            // swTTb
            // 
            this.swTTb.Location = new System.Drawing.Point(144, 31);
            this.swTTb.Name = "swTTb";
            this.swTTb.Size = new System.Drawing.Size(81, 20);
            this.swTTb.TabIndex = 49;
            this.swTTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.swTTb.Validating += new System.ComponentModel.CancelEventHandler(this.swTTb_Validating);
            // 
            // resetBtn
            // 
            this.resetBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resetBtn.Location = new System.Drawing.Point(327, 576);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(120, 23);
            this.resetBtn.TabIndex = 34;
            this.resetBtn.Tag = "";
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // gb10
            // 
            this.gb10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb10.Controls.Add(this.isEdgeChk);
            this.gb10.Controls.Add(this.edgeSideChk);
            this.gb10.Controls.Add(this.edgeObjBtn);
            this.gb10.Location = new System.Drawing.Point(9, 391);
            this.gb10.Name = "gb10";
            this.gb10.Size = new System.Drawing.Size(438, 53);
            this.gb10.TabIndex = 33;
            this.gb10.TabStop = false;
            this.gb10.Text = "Kantung";
            // 
            // isEdgeChk
            // 
            this.isEdgeChk.AutoSize = true;
            this.isEdgeChk.Location = new System.Drawing.Point(25, 23);
            this.isEdgeChk.Name = "isEdgeChk";
            this.isEdgeChk.Size = new System.Drawing.Size(15, 14);
            this.isEdgeChk.TabIndex = 0;
            this.isEdgeChk.UseVisualStyleBackColor = true;
            this.isEdgeChk.CheckedChanged += new System.EventHandler(this.isEdgeChk_CheckedChanged);
            // 
            // edgeSideChk
            // 
            this.edgeSideChk.AutoSize = true;
            this.edgeSideChk.Location = new System.Drawing.Point(168, 23);
            this.edgeSideChk.Name = "edgeSideChk";
            this.edgeSideChk.Size = new System.Drawing.Size(91, 17);
            this.edgeSideChk.TabIndex = 1;
            this.edgeSideChk.Text = "Aufsichtsseite";
            this.edgeSideChk.UseVisualStyleBackColor = true;
            this.edgeSideChk.CheckedChanged += new System.EventHandler(this.edgeSideChk_CheckedChanged);
            // 
            // edgeObjBtn
            // 
            this.edgeObjBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edgeObjBtn.Location = new System.Drawing.Point(383, 19);
            this.edgeObjBtn.Name = "edgeObjBtn";
            this.edgeObjBtn.Size = new System.Drawing.Size(40, 23);
            this.edgeObjBtn.TabIndex = 2;
            this.edgeObjBtn.Tag = "";
            this.edgeObjBtn.Text = "...";
            this.edgeObjBtn.UseVisualStyleBackColor = true;
            this.edgeObjBtn.Click += new System.EventHandler(this.edgeObjBtn_Click);
            // 
            // gb9
            // 
            this.gb9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb9.Controls.Add(this.isSealChk);
            this.gb9.Controls.Add(this.sealCb);
            this.gb9.Controls.Add(this.sealEditBtn);
            this.gb9.Location = new System.Drawing.Point(9, 332);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(438, 53);
            this.gb9.TabIndex = 32;
            this.gb9.TabStop = false;
            this.gb9.Text = "Randverbund";
            // 
            // isSealChk
            // 
            this.isSealChk.AutoSize = true;
            this.isSealChk.Location = new System.Drawing.Point(25, 20);
            this.isSealChk.Name = "isSealChk";
            this.isSealChk.Size = new System.Drawing.Size(15, 14);
            this.isSealChk.TabIndex = 0;
            this.isSealChk.UseVisualStyleBackColor = true;
            this.isSealChk.CheckedChanged += new System.EventHandler(this.isSealChk_CheckedChanged);
            // 
            // sealCb
            // 
            this.sealCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sealCb.FormattingEnabled = true;
            this.sealCb.Location = new System.Drawing.Point(144, 17);
            this.sealCb.Name = "sealCb";
            this.sealCb.Size = new System.Drawing.Size(142, 21);
            this.sealCb.TabIndex = 1;
            this.sealCb.Tag = "";
            this.sealCb.SelectedIndexChanged += new System.EventHandler(this.sealCb_SelectedIndexChanged);
            // 
            // sealEditBtn
            // 
            this.sealEditBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sealEditBtn.Location = new System.Drawing.Point(383, 17);
            this.sealEditBtn.Name = "sealEditBtn";
            this.sealEditBtn.Size = new System.Drawing.Size(40, 23);
            this.sealEditBtn.TabIndex = 2;
            this.sealEditBtn.Tag = "";
            this.sealEditBtn.Text = "...";
            this.sealEditBtn.UseVisualStyleBackColor = true;
            this.sealEditBtn.Click += new System.EventHandler(this.sealEditBtn_Click);
            // 
            // gb8
            // 
            this.gb8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb8.Controls.Add(this.insetFixBtn);
            this.gb8.Controls.Add(this.insetTb);
            this.gb8.Location = new System.Drawing.Point(9, 273);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(438, 53);
            this.gb8.TabIndex = 31;
            this.gb8.TabStop = false;
            this.gb8.Text = "Einstand";
            // 
            // insetFixBtn
            // 
            this.insetFixBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.insetFixBtn.Location = new System.Drawing.Point(274, 19);
            this.insetFixBtn.Name = "insetFixBtn";
            this.insetFixBtn.Size = new System.Drawing.Size(150, 23);
            this.insetFixBtn.TabIndex = 4;
            this.insetFixBtn.Tag = "";
            this.insetFixBtn.Text = "alle Grenzkanten gleich";
            this.insetFixBtn.UseVisualStyleBackColor = true;
            this.insetFixBtn.Click += new System.EventHandler(this.insetFixBtn_Click);
            // 
            // insetTb
            // 
            this.insetTb.Location = new System.Drawing.Point(25, 20);
            this.insetTb.Name = "insetTb";
            this.insetTb.Size = new System.Drawing.Size(81, 20);
            this.insetTb.TabIndex = 49;
            this.insetTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.insetTb.Validating += new System.ComponentModel.CancelEventHandler(this.insetTb_Validating);
            // 
            // gb7
            // 
            this.gb7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb7.Controls.Add(this.lbl3);
            this.gb7.Controls.Add(this.totalLbl);
            this.gb7.Controls.Add(this.limFixBtn);
            this.gb7.Controls.Add(this.dxTb);
            this.gb7.Controls.Add(this.snFixBtn);
            this.gb7.Location = new System.Drawing.Point(9, 192);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(438, 75);
            this.gb7.TabIndex = 30;
            this.gb7.TabStop = false;
            this.gb7.Text = "Überstand";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(165, 34);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(41, 13);
            this.lbl3.TabIndex = 51;
            this.lbl3.Text = "gesamt";
            // 
            // totalLbl
            // 
            this.totalLbl.AutoSize = true;
            this.totalLbl.Location = new System.Drawing.Point(124, 33);
            this.totalLbl.Name = "totalLbl";
            this.totalLbl.Size = new System.Drawing.Size(22, 13);
            this.totalLbl.TabIndex = 50;
            this.totalLbl.Text = "0.0";
            // 
            // limFixBtn
            // 
            this.limFixBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.limFixBtn.Location = new System.Drawing.Point(274, 42);
            this.limFixBtn.Name = "limFixBtn";
            this.limFixBtn.Size = new System.Drawing.Size(150, 23);
            this.limFixBtn.TabIndex = 4;
            this.limFixBtn.Tag = "";
            this.limFixBtn.Text = "alle Grenzkanten gleich";
            this.limFixBtn.UseVisualStyleBackColor = true;
            this.limFixBtn.Click += new System.EventHandler(this.limFixBtn_Click);
            // 
            // dxTb
            // 
            this.dxTb.Location = new System.Drawing.Point(25, 30);
            this.dxTb.Name = "dxTb";
            this.dxTb.Size = new System.Drawing.Size(81, 20);
            this.dxTb.TabIndex = 49;
            this.dxTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dxTb.Validating += new System.ComponentModel.CancelEventHandler(this.dxTb_Validating);
            // 
            // snFixBtn
            // 
            this.snFixBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.snFixBtn.Location = new System.Drawing.Point(274, 16);
            this.snFixBtn.Name = "snFixBtn";
            this.snFixBtn.Size = new System.Drawing.Size(150, 23);
            this.snFixBtn.TabIndex = 3;
            this.snFixBtn.Tag = "";
            this.snFixBtn.Text = "alle Schichten gleich";
            this.snFixBtn.UseVisualStyleBackColor = true;
            this.snFixBtn.Click += new System.EventHandler(this.snFixBtn_Click);
            // 
            // gb6
            // 
            this.gb6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb6.Controls.Add(this.snLstDgv);
            this.gb6.Controls.Add(this.lbl2);
            this.gb6.Controls.Add(this.lbl1);
            this.gb6.Location = new System.Drawing.Point(9, 6);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(438, 172);
            this.gb6.TabIndex = 29;
            this.gb6.TabStop = false;
            this.gb6.Text = "Schichten";
            // 
            // snLstDgv
            // 
            this.snLstDgv.AllowUserToAddRows = false;
            this.snLstDgv.AllowUserToDeleteRows = false;
            this.snLstDgv.AllowUserToResizeRows = false;
            this.snLstDgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.snLstDgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.snLstDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.snLstDgv.DefaultCellStyle = dataGridViewCellStyle1;
            this.snLstDgv.Location = new System.Drawing.Point(12, 35);
            this.snLstDgv.MultiSelect = false;
            this.snLstDgv.Name = "snLstDgv";
            this.snLstDgv.ReadOnly = true;
            this.snLstDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.snLstDgv.Size = new System.Drawing.Size(412, 111);
            this.snLstDgv.TabIndex = 1;
            this.snLstDgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.snLstDgv_RowEnter);
            // 
            // lbl2
            // 
            this.lbl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(13, 149);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(35, 13);
            this.lbl2.TabIndex = 2;
            this.lbl2.Text = "Raum";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(9, 18);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(39, 13);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "Wetter";
            // 
            // limBtn
            // 
            this.limBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.limBtn.Location = new System.Drawing.Point(387, 649);
            this.limBtn.Name = "limBtn";
            this.limBtn.Size = new System.Drawing.Size(120, 23);
            this.limBtn.TabIndex = 56;
            this.limBtn.Tag = "";
            this.limBtn.Text = "Grenzobjekte <";
            this.limBtn.UseVisualStyleBackColor = true;
            this.limBtn.Click += new System.EventHandler(this.limBtn_Click);
            // 
            // errorMsg1
            // 
            this.errorMsg1.AutoSize = true;
            this.errorMsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errorMsg1.Location = new System.Drawing.Point(38, 646);
            this.errorMsg1.Name = "errorMsg1";
            this.errorMsg1.Size = new System.Drawing.Size(35, 29);
            this.errorMsg1.TabIndex = 57;
            // 
            // C3dPanelEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 680);
            this.Controls.Add(this.errorMsg1);
            this.Controls.Add(this.limBtn);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.exchgBtn);
            this.Controls.Add(this.infoBtn);
            this.Controls.Add(this.labelLbl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(878, 718);
            this.Name = "C3dPanelEditDlg";
            this.Text = "Füllung anwenden";
            this.Controls.SetChildIndex(this.labelLbl, 0);
            this.Controls.SetChildIndex(this.infoBtn, 0);
            this.Controls.SetChildIndex(this.exchgBtn, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.limBtn, 0);
            this.Controls.SetChildIndex(this.errorMsg1, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.csImg)).EndInit();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineImg)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.orientTab.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orientImg)).EndInit();
            this.partTab.ResumeLayout(false);
            this.gb11.ResumeLayout(false);
            this.gb11.PerformLayout();
            this.gb10.ResumeLayout(false);
            this.gb10.PerformLayout();
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.snLstDgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton projectNWRadio;
        private System.Windows.Forms.RadioButton projectNERadio;
        private System.Windows.Forms.RadioButton project0Radio;
        private System.Windows.Forms.RadioButton projectSERadio;
        private System.Windows.Forms.RadioButton projectERadio;
        private System.Windows.Forms.RadioButton projectSRadio;
        private System.Windows.Forms.RadioButton projectNRadio;
        private System.Windows.Forms.RadioButton projectSWRadio;
        private System.Windows.Forms.RadioButton projectWRadio;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private Controls.CplScrollLabel labelLbl;
        private System.Windows.Forms.Button infoBtn;
        private System.Windows.Forms.Button exchgBtn;
        private QuavaNorSharp.Controls.CplDisplayImage csImg;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb2;
        private QuavaNorSharp.Controls.CplDisplayImage outlineImg;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage orientTab;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.TabPage partTab;
        private QuavaNorSharp.Controls.CplDisplayImage orientImg;
        private System.Windows.Forms.Label faLbl;
        private Controls.cplTextBox faTb;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.Button revertBtn;
        private System.Windows.Forms.GroupBox gb5;
        private Controls.cplTextBox vtTb;
        private System.Windows.Forms.RadioButton roomRadio;
        private System.Windows.Forms.RadioButton weatherRadio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button limBtn;
        private Controls.CplErrorMsg errorMsg1;
        private System.Windows.Forms.GroupBox gb6;
        private Controls.CplDataGridView snLstDgv;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Button insetFixBtn;
        private Controls.cplTextBox insetTb;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label totalLbl;
        private System.Windows.Forms.Button limFixBtn;
        private Controls.cplTextBox dxTb;
        private System.Windows.Forms.Button snFixBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.GroupBox gb10;
        private System.Windows.Forms.CheckBox isEdgeChk;
        private System.Windows.Forms.CheckBox edgeSideChk;
        private System.Windows.Forms.Button edgeObjBtn;
        private System.Windows.Forms.GroupBox gb9;
        private System.Windows.Forms.CheckBox isSealChk;
        private System.Windows.Forms.ComboBox sealCb;
        private System.Windows.Forms.Button sealEditBtn;
        private Controls.CplErrorMsg gdErrorMsg;
        private System.Windows.Forms.RadioButton projectURadio;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.Label lbl5;
        private Controls.cplTextBox swAngTb;
        private System.Windows.Forms.Label lbl4;
        private Controls.cplTextBox swTTb;
    }
}
