namespace QuavaNorSharp.Dialoge {
    partial class DimPosDlg {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.layerCb = new QuavaNorSharp.Controls.CplComboBox();
            this.isLayerChk = new System.Windows.Forms.CheckBox();
            this.annoscaleChk = new System.Windows.Forms.CheckBox();
            this.annoError = new QuavaNorSharp.Controls.CplErrorMsg();
            this.annoImgDp = new System.Windows.Forms.PictureBox();
            this.formatBtn = new System.Windows.Forms.Button();
            this.lColorPb = new System.Windows.Forms.PictureBox();
            this.heffLbl = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.dimscaleTb = new QuavaNorSharp.Controls.cplTextBox();
            this.scalesBtn = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.symImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.symLstCb = new QuavaNorSharp.Controls.CplComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.txtTab = new System.Windows.Forms.TabPage();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl6 = new System.Windows.Forms.Label();
            this.bezTb = new QuavaNorSharp.Controls.cplTextBox();
            this.startTb = new QuavaNorSharp.Controls.cplTextBox();
            this.incrTb = new QuavaNorSharp.Controls.cplTextBox();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.presetRemBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.lbl9 = new System.Windows.Forms.Label();
            this.nameLbl = new QuavaNorSharp.Controls.CplNameLabel();
            this.folderLbl = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.labelTb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.labelEditBtn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.countryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl10 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.presetBtn = new System.Windows.Forms.Button();
            this.objectBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.verRadio = new System.Windows.Forms.RadioButton();
            this.horRadio = new System.Windows.Forms.RadioButton();
            this.btn_order = new System.Windows.Forms.Button();
            this.lbl_order = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.gb3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImgDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorPb)).BeginInit();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symImgDp)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.txtTab.SuspendLayout();
            this.gb4.SuspendLayout();
            this.adminTab.SuspendLayout();
            this.gb8.SuspendLayout();
            this.gb2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(436, 518);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.layerCb);
            this.gb3.Controls.Add(this.isLayerChk);
            this.gb3.Controls.Add(this.annoscaleChk);
            this.gb3.Controls.Add(this.annoError);
            this.gb3.Controls.Add(this.annoImgDp);
            this.gb3.Controls.Add(this.formatBtn);
            this.gb3.Controls.Add(this.lColorPb);
            this.gb3.Controls.Add(this.heffLbl);
            this.gb3.Controls.Add(this.lbl1);
            this.gb3.Controls.Add(this.dimscaleTb);
            this.gb3.Controls.Add(this.scalesBtn);
            this.gb3.Location = new System.Drawing.Point(12, 370);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(301, 142);
            this.gb3.TabIndex = 40;
            this.gb3.TabStop = false;
            this.gb3.Text = "Darstellung";
            // 
            // layerCb
            // 
            this.layerCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layerCb.FormattingEnabled = true;
            this.layerCb.Location = new System.Drawing.Point(150, 74);
            this.layerCb.Name = "layerCb";
            this.layerCb.Size = new System.Drawing.Size(141, 21);
            this.layerCb.TabIndex = 44;
            this.layerCb.SelectedIndexChanged += new System.EventHandler(this.layerCb_SelectedIndexChanged);
            // 
            // isLayerChk
            // 
            this.isLayerChk.AutoSize = true;
            this.isLayerChk.Location = new System.Drawing.Point(12, 78);
            this.isLayerChk.Name = "isLayerChk";
            this.isLayerChk.Size = new System.Drawing.Size(52, 17);
            this.isLayerChk.TabIndex = 43;
            this.isLayerChk.Text = "Layer";
            this.isLayerChk.UseVisualStyleBackColor = true;
            this.isLayerChk.CheckedChanged += new System.EventHandler(this.isLayerChk_CheckedChanged);
            // 
            // annoscaleChk
            // 
            this.annoscaleChk.AutoSize = true;
            this.annoscaleChk.Location = new System.Drawing.Point(12, 19);
            this.annoscaleChk.Name = "annoscaleChk";
            this.annoscaleChk.Size = new System.Drawing.Size(73, 17);
            this.annoscaleChk.TabIndex = 3;
            this.annoscaleChk.Text = "Skalierbar";
            this.annoscaleChk.UseVisualStyleBackColor = true;
            this.annoscaleChk.CheckedChanged += new System.EventHandler(this.annoscaleChk_CheckedChanged);
            // 
            // annoError
            // 
            this.annoError.AutoSize = true;
            this.annoError.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.annoError.Location = new System.Drawing.Point(120, 40);
            this.annoError.Name = "annoError";
            this.annoError.Size = new System.Drawing.Size(35, 29);
            this.annoError.TabIndex = 8;
            // 
            // annoImgDp
            // 
            this.annoImgDp.BackColor = System.Drawing.Color.Transparent;
            this.annoImgDp.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Annoscale;
            this.annoImgDp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.annoImgDp.Location = new System.Drawing.Point(125, 17);
            this.annoImgDp.Name = "annoImgDp";
            this.annoImgDp.Size = new System.Drawing.Size(17, 17);
            this.annoImgDp.TabIndex = 37;
            this.annoImgDp.TabStop = false;
            this.annoImgDp.Visible = false;
            // 
            // formatBtn
            // 
            this.formatBtn.Location = new System.Drawing.Point(12, 113);
            this.formatBtn.Name = "formatBtn";
            this.formatBtn.Size = new System.Drawing.Size(277, 23);
            this.formatBtn.TabIndex = 9;
            this.formatBtn.Text = "Format...";
            this.formatBtn.UseVisualStyleBackColor = true;
            this.formatBtn.Click += new System.EventHandler(this.formatBtn_Click);
            // 
            // lColorPb
            // 
            this.lColorPb.BackColor = System.Drawing.Color.OrangeRed;
            this.lColorPb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lColorPb.Location = new System.Drawing.Point(125, 78);
            this.lColorPb.Name = "lColorPb";
            this.lColorPb.Size = new System.Drawing.Size(14, 14);
            this.lColorPb.TabIndex = 42;
            this.lColorPb.TabStop = false;
            // 
            // heffLbl
            // 
            this.heffLbl.AutoSize = true;
            this.heffLbl.Location = new System.Drawing.Point(158, 50);
            this.heffLbl.Name = "heffLbl";
            this.heffLbl.Size = new System.Drawing.Size(22, 13);
            this.heffLbl.TabIndex = 6;
            this.heffLbl.Text = "3.5";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(9, 50);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(70, 13);
            this.lbl1.TabIndex = 5;
            this.lbl1.Text = "Texthöhe eff.";
            // 
            // dimscaleTb
            // 
            this.dimscaleTb.Location = new System.Drawing.Point(150, 16);
            this.dimscaleTb.Name = "dimscaleTb";
            this.dimscaleTb.Size = new System.Drawing.Size(100, 20);
            this.dimscaleTb.TabIndex = 1;
            this.dimscaleTb.Validating += new System.ComponentModel.CancelEventHandler(this.dimscaleTb_Validating);
            // 
            // scalesBtn
            // 
            this.scalesBtn.Location = new System.Drawing.Point(256, 14);
            this.scalesBtn.Name = "scalesBtn";
            this.scalesBtn.Size = new System.Drawing.Size(36, 23);
            this.scalesBtn.TabIndex = 2;
            this.scalesBtn.Text = "...";
            this.scalesBtn.Click += new System.EventHandler(this.scalesBtn_Click);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.symImgDp);
            this.gb1.Controls.Add(this.symLstCb);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(301, 302);
            this.gb1.TabIndex = 41;
            this.gb1.TabStop = false;
            this.gb1.Text = "Symbol";
            // 
            // symImgDp
            // 
            this.symImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.symImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.symImgDp.Location = new System.Drawing.Point(15, 46);
            this.symImgDp.Name = "symImgDp";
            this.symImgDp.Size = new System.Drawing.Size(276, 241);
            this.symImgDp.TabIndex = 1;
            this.symImgDp.TabStop = false;
            this.symImgDp.Click += new System.EventHandler(this.symImgDp_Click);
            // 
            // symLstCb
            // 
            this.symLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.symLstCb.FormattingEnabled = true;
            this.symLstCb.Location = new System.Drawing.Point(15, 19);
            this.symLstCb.Name = "symLstCb";
            this.symLstCb.Size = new System.Drawing.Size(274, 21);
            this.symLstCb.TabIndex = 0;
            this.symLstCb.SelectedIndexChanged += new System.EventHandler(this.symLstCb_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.txtTab);
            this.tabControl1.Controls.Add(this.adminTab);
            this.tabControl1.Location = new System.Drawing.Point(319, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(352, 500);
            this.tabControl1.TabIndex = 42;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // txtTab
            // 
            this.txtTab.Controls.Add(this.gb4);
            this.txtTab.Location = new System.Drawing.Point(4, 22);
            this.txtTab.Name = "txtTab";
            this.txtTab.Padding = new System.Windows.Forms.Padding(3);
            this.txtTab.Size = new System.Drawing.Size(344, 474);
            this.txtTab.TabIndex = 0;
            this.txtTab.Text = "Eigenschaften";
            this.txtTab.UseVisualStyleBackColor = true;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.lbl5);
            this.gb4.Controls.Add(this.lbl4);
            this.gb4.Controls.Add(this.lbl6);
            this.gb4.Controls.Add(this.bezTb);
            this.gb4.Controls.Add(this.startTb);
            this.gb4.Controls.Add(this.incrTb);
            this.gb4.Location = new System.Drawing.Point(11, 9);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(323, 112);
            this.gb4.TabIndex = 1;
            this.gb4.TabStop = false;
            this.gb4.Text = "Text";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(20, 49);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(29, 13);
            this.lbl5.TabIndex = 6;
            this.lbl5.Text = "Start";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(20, 23);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(69, 13);
            this.lbl4.TabIndex = 0;
            this.lbl4.Text = "Bezeichnung";
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(20, 75);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(56, 13);
            this.lbl6.TabIndex = 4;
            this.lbl6.Text = "Zählschritt";
            // 
            // bezTb
            // 
            this.bezTb.Location = new System.Drawing.Point(126, 20);
            this.bezTb.Name = "bezTb";
            this.bezTb.Size = new System.Drawing.Size(100, 20);
            this.bezTb.TabIndex = 1;
            this.bezTb.Validating += new System.ComponentModel.CancelEventHandler(this.bezTb_Validating);
            // 
            // startTb
            // 
            this.startTb.Location = new System.Drawing.Point(126, 46);
            this.startTb.Name = "startTb";
            this.startTb.Size = new System.Drawing.Size(100, 20);
            this.startTb.TabIndex = 3;
            this.startTb.Validating += new System.ComponentModel.CancelEventHandler(this.startTb_Validating);
            // 
            // incrTb
            // 
            this.incrTb.Location = new System.Drawing.Point(126, 72);
            this.incrTb.Name = "incrTb";
            this.incrTb.Size = new System.Drawing.Size(100, 20);
            this.incrTb.TabIndex = 5;
            this.incrTb.Validating += new System.ComponentModel.CancelEventHandler(this.incrTb_Validating);
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.presetRemBtn);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.gb8);
            this.adminTab.Controls.Add(this.presetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(3);
            this.adminTab.Size = new System.Drawing.Size(344, 474);
            this.adminTab.TabIndex = 1;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // presetRemBtn
            // 
            this.presetRemBtn.Location = new System.Drawing.Point(214, 351);
            this.presetRemBtn.Name = "presetRemBtn";
            this.presetRemBtn.Size = new System.Drawing.Size(120, 23);
            this.presetRemBtn.TabIndex = 16;
            this.presetRemBtn.Tag = "";
            this.presetRemBtn.Text = "Vorgabe entfernen";
            this.presetRemBtn.UseVisualStyleBackColor = true;
            this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(214, 380);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(120, 23);
            this.resetBtn.TabIndex = 17;
            this.resetBtn.Tag = "";
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.btn_order);
            this.gb8.Controls.Add(this.lbl_order);
            this.gb8.Controls.Add(this.lbl9);
            this.gb8.Controls.Add(this.nameLbl);
            this.gb8.Controls.Add(this.folderLbl);
            this.gb8.Controls.Add(this.labelTb);
            this.gb8.Controls.Add(this.labelEditBtn);
            this.gb8.Controls.Add(this.countryCb);
            this.gb8.Controls.Add(this.lbl10);
            this.gb8.Controls.Add(this.lbl8);
            this.gb8.Location = new System.Drawing.Point(6, 6);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(328, 167);
            this.gb8.TabIndex = 18;
            this.gb8.TabStop = false;
            this.gb8.Tag = "";
            this.gb8.Text = "Eigenschaften";
            // 
            // lbl9
            // 
            this.lbl9.AutoSize = true;
            this.lbl9.Location = new System.Drawing.Point(11, 55);
            this.lbl9.Name = "lbl9";
            this.lbl9.Size = new System.Drawing.Size(39, 13);
            this.lbl9.TabIndex = 9;
            this.lbl9.Tag = "";
            this.lbl9.Text = "Ordner";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(101, 27);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(35, 13);
            this.nameLbl.TabIndex = 8;
            this.nameLbl.Tag = "";
            this.nameLbl.Text = "Name";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(101, 55);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(33, 13);
            this.folderLbl.TabIndex = 7;
            this.folderLbl.Text = "folder";
            // 
            // labelTb
            // 
            this.labelTb.Location = new System.Drawing.Point(104, 108);
            this.labelTb.Name = "labelTb";
            this.labelTb.Size = new System.Drawing.Size(214, 20);
            this.labelTb.TabIndex = 3;
            this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
            // 
            // labelEditBtn
            // 
            this.labelEditBtn.Location = new System.Drawing.Point(282, 77);
            this.labelEditBtn.Name = "labelEditBtn";
            this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
            this.labelEditBtn.TabIndex = 2;
            this.labelEditBtn.Text = "...";
            this.labelEditBtn.UseVisualStyleBackColor = true;
            this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
            // 
            // countryCb
            // 
            this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCb.FormattingEnabled = true;
            this.countryCb.Location = new System.Drawing.Point(104, 79);
            this.countryCb.Name = "countryCb";
            this.countryCb.Size = new System.Drawing.Size(172, 21);
            this.countryCb.TabIndex = 1;
            this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
            // 
            // lbl10
            // 
            this.lbl10.AutoSize = true;
            this.lbl10.Location = new System.Drawing.Point(10, 82);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(69, 13);
            this.lbl10.TabIndex = 0;
            this.lbl10.Tag = "";
            this.lbl10.Text = "Bezeichnung";
            // 
            // lbl8
            // 
            this.lbl8.AutoSize = true;
            this.lbl8.Location = new System.Drawing.Point(10, 27);
            this.lbl8.Name = "lbl8";
            this.lbl8.Size = new System.Drawing.Size(35, 13);
            this.lbl8.TabIndex = 0;
            this.lbl8.Tag = "";
            this.lbl8.Text = "Name";
            // 
            // presetBtn
            // 
            this.presetBtn.Location = new System.Drawing.Point(214, 322);
            this.presetBtn.Name = "presetBtn";
            this.presetBtn.Size = new System.Drawing.Size(120, 23);
            this.presetBtn.TabIndex = 15;
            this.presetBtn.Tag = "";
            this.presetBtn.Text = "Als Vorgabe";
            this.presetBtn.UseVisualStyleBackColor = true;
            this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new System.Drawing.Point(214, 293);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new System.Drawing.Size(120, 23);
            this.objectBtn.TabIndex = 14;
            this.objectBtn.Tag = "";
            this.objectBtn.Text = "Objekt <";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(214, 264);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(120, 23);
            this.saveBtn.TabIndex = 13;
            this.saveBtn.Tag = "";
            this.saveBtn.Text = "Speichern...";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new System.Drawing.Point(214, 235);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(120, 23);
            this.restoreBtn.TabIndex = 12;
            this.restoreBtn.Tag = "";
            this.restoreBtn.Text = "Holen...";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.verRadio);
            this.gb2.Controls.Add(this.horRadio);
            this.gb2.Location = new System.Drawing.Point(12, 320);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(301, 44);
            this.gb2.TabIndex = 43;
            this.gb2.TabStop = false;
            this.gb2.Text = "Ausrichtung";
            // 
            // verRadio
            // 
            this.verRadio.AutoSize = true;
            this.verRadio.Location = new System.Drawing.Point(166, 19);
            this.verRadio.Name = "verRadio";
            this.verRadio.Size = new System.Drawing.Size(60, 17);
            this.verRadio.TabIndex = 1;
            this.verRadio.TabStop = true;
            this.verRadio.Text = "Vertikal";
            this.verRadio.UseVisualStyleBackColor = true;
            this.verRadio.CheckedChanged += new System.EventHandler(this.verRadio_CheckedChanged);
            // 
            // horRadio
            // 
            this.horRadio.AutoSize = true;
            this.horRadio.Location = new System.Drawing.Point(17, 19);
            this.horRadio.Name = "horRadio";
            this.horRadio.Size = new System.Drawing.Size(72, 17);
            this.horRadio.TabIndex = 0;
            this.horRadio.TabStop = true;
            this.horRadio.Text = "Horizontal";
            this.horRadio.UseVisualStyleBackColor = true;
            this.horRadio.CheckedChanged += new System.EventHandler(this.horRadio_CheckedChanged);
            // 
            // btn_order
            // 
            this.btn_order.Location = new System.Drawing.Point(13, 134);
            this.btn_order.Name = "btn_order";
            this.btn_order.Size = new System.Drawing.Size(80, 23);
            this.btn_order.TabIndex = 21;
            this.btn_order.Tag = "";
            this.btn_order.Text = "Artikel...";
            this.btn_order.UseVisualStyleBackColor = true;
            this.btn_order.Click += new System.EventHandler(this.btn_order_Click);
            // 
            // lbl_order
            // 
            this.lbl_order.AutoSize = true;
            this.lbl_order.Location = new System.Drawing.Point(105, 139);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(36, 13);
            this.lbl_order.TabIndex = 20;
            this.lbl_order.Tag = "";
            this.lbl_order.Text = "Artikel";
            // 
            // DimPosDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(678, 554);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(6, 6);
            this.Name = "DimPosDlg";
            this.Text = "XXX";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.panel4.ResumeLayout(false);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImgDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorPb)).EndInit();
            this.gb1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.symImgDp)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.txtTab.ResumeLayout(false);
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.adminTab.ResumeLayout(false);
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.CheckBox annoscaleChk;
        private System.Windows.Forms.Button formatBtn;
        private System.Windows.Forms.PictureBox lColorPb;
        private System.Windows.Forms.Label heffLbl;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage txtTab;
        private System.Windows.Forms.TabPage adminTab;
        private QuavaNorSharp.Controls.CplDisplayImage symImgDp;
        private QuavaNorSharp.Controls.CplComboBox symLstCb;
        private System.Windows.Forms.Button presetRemBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Label lbl9;
        private QuavaNorSharp.Controls.CplNameLabel nameLbl;
        private QuavaNorSharp.Controls.CplProdSysLabel folderLbl;
        private QuavaNorSharp.Controls.CplLabelTextBox labelTb;
        private QuavaNorSharp.Controls.CplLabelEditButton labelEditBtn;
        private QuavaNorSharp.Controls.CplCountryComboBox countryCb;
        private System.Windows.Forms.Label lbl10;
        private System.Windows.Forms.Label lbl8;
        private System.Windows.Forms.Button presetBtn;
        private System.Windows.Forms.Button objectBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button restoreBtn;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.Label lbl5;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.Label lbl6;
        private QuavaNorSharp.Controls.cplTextBox bezTb;
        private QuavaNorSharp.Controls.cplTextBox startTb;
        private QuavaNorSharp.Controls.cplTextBox incrTb;
        private QuavaNorSharp.Controls.CplErrorMsg annoError;
        private System.Windows.Forms.PictureBox annoImgDp;
        private QuavaNorSharp.Controls.cplTextBox dimscaleTb;
        private System.Windows.Forms.Button scalesBtn;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton verRadio;
        private System.Windows.Forms.RadioButton horRadio;
        private System.Windows.Forms.CheckBox isLayerChk;
        private Controls.CplComboBox layerCb;
        private System.Windows.Forms.Button btn_order;
        private System.Windows.Forms.Label lbl_order;
    }
}
