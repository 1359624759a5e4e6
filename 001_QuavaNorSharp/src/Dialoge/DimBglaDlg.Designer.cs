namespace QuavaNorSharp.Dialoge
{
    partial class DimBglaDlg
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimBglaDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.symImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.symLstCb = new QuavaNorSharp.Controls.CplComboBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.textTab = new System.Windows.Forms.TabPage();
            this.athFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.cplModalPopup1 = new QuavaNorSharp.Controls.CplModalPopup();
            this.isWeatherRadio = new System.Windows.Forms.RadioButton();
            this.isRoomRadio = new System.Windows.Forms.RadioButton();
            this.deInpBtn = new System.Windows.Forms.Button();
            this.deTb = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.isVarChk = new System.Windows.Forms.CheckBox();
            this.vlLayCb = new System.Windows.Forms.ComboBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.vlColDp = new System.Windows.Forms.PictureBox();
            this.athModalPopup_Check1 = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bezTb = new QuavaNorSharp.Controls.cplTextBox();
            this.isIncrChk = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.startTb = new QuavaNorSharp.Controls.cplTextBox();
            this.isDimChk = new System.Windows.Forms.CheckBox();
            this.origChk = new System.Windows.Forms.CheckBox();
            this.vlChk = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtgenBtn = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.cposTb = new QuavaNorSharp.Controls.cplTextBox();
            this.athModalPopup_Check2 = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.dimModeBtn = new System.Windows.Forms.Button();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.isProjectChk = new System.Windows.Forms.CheckBox();
            this.buildBtn = new System.Windows.Forms.Button();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.imgPanelDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.panelLabelLbl = new System.Windows.Forms.Label();
            this.isObjChk = new System.Windows.Forms.CheckBox();
            this.panelSelBtn = new System.Windows.Forms.Button();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.presetRemBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.lbl9 = new System.Windows.Forms.Label();
            this.nameLbl = new QuavaNorSharp.Controls.CplNameLabel();
            this.folderLbl = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.labelTb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.orderLbl = new System.Windows.Forms.Label();
            this.labelEditBtn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.countryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl10 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.presetBtn = new System.Windows.Forms.Button();
            this.objectBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.orderBtn = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symImgDp)).BeginInit();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImgDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorPb)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.textTab.SuspendLayout();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.cplModalPopup1.InternalGroupBox.SuspendLayout();
            this.cplModalPopup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vlColDp)).BeginInit();
            this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gb5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.athModalPopup_Check2.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check2.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPanelDp)).BeginInit();
            this.adminTab.SuspendLayout();
            this.gb8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(445, 545);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.symImgDp);
            this.gb1.Controls.Add(this.symLstCb);
            this.gb1.Location = new System.Drawing.Point(12, 34);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(301, 351);
            this.gb1.TabIndex = 43;
            this.gb1.TabStop = false;
            this.gb1.Text = "Symbol";
            // 
            // symImgDp
            // 
            ((System.Windows.Forms.Control)this.symImgDp).BackColor = System.Drawing.SystemColors.Control;
            ((System.Windows.Forms.Control)this.symImgDp).Cursor = System.Windows.Forms.Cursors.Default;
            ((System.Windows.Forms.Control)this.symImgDp).Location = new System.Drawing.Point(14, 59);
            ((System.Windows.Forms.Control)this.symImgDp).Name = "symImgDp";
            ((System.Windows.Forms.Control)this.symImgDp).Size = new System.Drawing.Size(274, 278);
            ((System.Windows.Forms.PictureBox)this.symImgDp).TabIndex = 1;
            ((System.Windows.Forms.PictureBox)this.symImgDp).TabStop = false;
            ((System.Windows.Forms.Control)this.symImgDp).Click += new System.EventHandler(this.symImgDp_Click);
            // 
            // symLstCb
            // 
            this.symLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.symLstCb.FormattingEnabled = true;
            this.symLstCb.Location = new System.Drawing.Point(14, 23);
            this.symLstCb.Name = "symLstCb";
            this.symLstCb.Size = new System.Drawing.Size(274, 21);
            this.symLstCb.TabIndex = 0;
            this.symLstCb.SelectedIndexChanged += new System.EventHandler(this.symLstCb_SelectedIndexChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.layerCb);
            this.gb2.Controls.Add(this.isLayerChk);
            this.gb2.Controls.Add(this.annoscaleChk);
            this.gb2.Controls.Add(this.annoError);
            this.gb2.Controls.Add(this.annoImgDp);
            this.gb2.Controls.Add(this.formatBtn);
            this.gb2.Controls.Add(this.lColorPb);
            this.gb2.Controls.Add(this.heffLbl);
            this.gb2.Controls.Add(this.lbl1);
            this.gb2.Controls.Add(this.dimscaleTb);
            this.gb2.Controls.Add(this.scalesBtn);
            this.gb2.Location = new System.Drawing.Point(12, 397);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(301, 142);
            this.gb2.TabIndex = 42;
            this.gb2.TabStop = false;
            this.gb2.Text = "Darstellung";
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
            this.annoImgDp.BackgroundImage = QuavaNorSharp.Properties.Resources.Annoscale;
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
            this.formatBtn.Location = new System.Drawing.Point(12, 106);
            this.formatBtn.Name = "formatBtn";
            this.formatBtn.Size = new System.Drawing.Size(280, 23);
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.textTab);
            this.tabControl1.Controls.Add(this.adminTab);
            this.tabControl1.Location = new System.Drawing.Point(324, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(352, 527);
            this.tabControl1.TabIndex = 44;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // textTab
            // 
            this.textTab.Controls.Add(this.athFlowLayoutForPopup1);
            this.textTab.Controls.Add(this.gb4);
            this.textTab.Controls.Add(this.gb3);
            this.textTab.Location = new System.Drawing.Point(4, 22);
            this.textTab.Name = "textTab";
            this.textTab.Padding = new System.Windows.Forms.Padding(3);
            this.textTab.Size = new System.Drawing.Size(344, 501);
            this.textTab.TabIndex = 0;
            this.textTab.Text = "Eigenschaften";
            this.textTab.UseVisualStyleBackColor = true;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Controls.Add(this.cplModalPopup1);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check1);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check2);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(7, 216);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(331, 282);
            this.athFlowLayoutForPopup1.TabIndex = 3;
            // 
            // cplModalPopup1
            // 
            this.cplModalPopup1.AutoSize = true;
            this.cplModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplModalPopup1.BackColor = System.Drawing.Color.Transparent;
            this.cplModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("cplModalPopup1.InternalButton.Image")));
            this.cplModalPopup1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cplModalPopup1.InternalButton.Location = new System.Drawing.Point(25, 0);
            this.cplModalPopup1.InternalButton.Name = "InternalButton";
            this.cplModalPopup1.InternalButton.Size = new System.Drawing.Size(297, 23);
            this.cplModalPopup1.InternalButton.TabIndex = 0;
            this.cplModalPopup1.InternalButton.Tag = "outlineBtn";
            this.cplModalPopup1.InternalButton.Text = "Kontur";
            this.cplModalPopup1.InternalButton.UseVisualStyleBackColor = true;
            this.cplModalPopup1.InternalButton.Click += new System.EventHandler(this.cplModalPopup1_InternalButton_Click);
            this.cplModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.isWeatherRadio);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.isRoomRadio);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.deInpBtn);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.deTb);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.lbl4);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.isVarChk);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.vlLayCb);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.lbl7);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.vlColDp);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.vlChk);
            this.cplModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.cplModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cplModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
            this.cplModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(318, 153);
            this.cplModalPopup1.InternalGroupBox.TabIndex = 1;
            this.cplModalPopup1.InternalGroupBox.TabStop = false;
            this.cplModalPopup1.InternalGroupBox.Visible = false;
            this.cplModalPopup1.Location = new System.Drawing.Point(3, 3);
            this.cplModalPopup1.Name = "cplModalPopup1";
            this.cplModalPopup1.Size = new System.Drawing.Size(325, 152);
            this.cplModalPopup1.TabIndex = 2;
            // 
            // isWeatherRadio
            // 
            this.isWeatherRadio.Location = new System.Drawing.Point(13, 18);
            this.isWeatherRadio.Name = "isWeatherRadio";
            this.isWeatherRadio.Size = new System.Drawing.Size(100, 17);
            this.isWeatherRadio.TabIndex = 9;
            this.isWeatherRadio.Text = "Wetterseite";
            this.isWeatherRadio.CheckedChanged += new System.EventHandler(this.isWeatherRadio_CheckedChanged);
            // 
            // isRoomRadio
            // 
            this.isRoomRadio.Location = new System.Drawing.Point(156, 18);
            this.isRoomRadio.Name = "isRoomRadio";
            this.isRoomRadio.Size = new System.Drawing.Size(100, 17);
            this.isRoomRadio.TabIndex = 10;
            this.isRoomRadio.Text = "Raumseite";
            this.isRoomRadio.CheckedChanged += new System.EventHandler(this.isRoomRadio_CheckedChanged);
            // 
            // deInpBtn
            // 
            this.deInpBtn.Location = new System.Drawing.Point(13, 41);
            this.deInpBtn.Name = "deInpBtn";
            this.deInpBtn.Size = new System.Drawing.Size(120, 23);
            this.deInpBtn.TabIndex = 11;
            this.deInpBtn.Text = "Einstand <";
            this.deInpBtn.Click += new System.EventHandler(this.deInpBtn_Click);
            // 
            // deTb
            // 
            this.deTb.Location = new System.Drawing.Point(209, 43);
            this.deTb.Name = "deTb";
            this.deTb.Size = new System.Drawing.Size(100, 20);
            this.deTb.TabIndex = 12;
            this.deTb.Validating += new System.ComponentModel.CancelEventHandler(this.deTb_Validating);
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(13, 70);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(88, 13);
            this.lbl4.TabIndex = 13;
            this.lbl4.Text = "Einstand variabel";
            // 
            // isVarChk
            // 
            this.isVarChk.AutoSize = true;
            this.isVarChk.Location = new System.Drawing.Point(294, 70);
            this.isVarChk.Name = "isVarChk";
            this.isVarChk.Size = new System.Drawing.Size(15, 14);
            this.isVarChk.TabIndex = 14;
            this.isVarChk.UseVisualStyleBackColor = true;
            this.isVarChk.CheckedChanged += new System.EventHandler(this.isVarChk_CheckedChanged);
            // 
            // vlLayCb
            // 
            this.vlLayCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vlLayCb.Location = new System.Drawing.Point(183, 90);
            this.vlLayCb.Name = "vlLayCb";
            this.vlLayCb.Size = new System.Drawing.Size(126, 21);
            this.vlLayCb.TabIndex = 15;
            this.vlLayCb.SelectedIndexChanged += new System.EventHandler(this.vlLayCb_SelectedIndexChanged);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(13, 93);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(33, 13);
            this.lbl7.TabIndex = 16;
            this.lbl7.Text = "Layer";
            // 
            // vlColDp
            // 
            this.vlColDp.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.vlColDp.Location = new System.Drawing.Point(156, 93);
            this.vlColDp.Name = "vlColDp";
            this.vlColDp.Size = new System.Drawing.Size(14, 14);
            this.vlColDp.TabIndex = 17;
            this.vlColDp.TabStop = false;
            this.vlColDp.Text = "XXX";
            // 
            // athModalPopup_Check1
            // 
            this.athModalPopup_Check1.AutoSize = true;
            this.athModalPopup_Check1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check1.BackColor = System.Drawing.Color.Transparent;
            this.athModalPopup_Check1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check1.InternalButton.Image")));
            this.athModalPopup_Check1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check1.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check1.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(297, 23);
            this.athModalPopup_Check1.InternalButton.TabIndex = 0;
            this.athModalPopup_Check1.InternalButton.Tag = "labelBtn";
            this.athModalPopup_Check1.InternalButton.Text = "Beschriftung";
            this.athModalPopup_Check1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check1_InternalButton_Click);
            this.athModalPopup_Check1.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check1.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check1.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check1.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check1.InternalCheckBox.Tag = "txtChk";
            this.athModalPopup_Check1.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check1_InternalCheckBox_CheckedChanged);
            this.athModalPopup_Check1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.flowLayoutPanel1);
            this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(318, 216);
            this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check1.InternalGroupBox.Tag = "gb_txt";
            this.athModalPopup_Check1.InternalGroupBox.Visible = false;
            this.athModalPopup_Check1.Location = new System.Drawing.Point(334, 3);
            this.athModalPopup_Check1.Name = "athModalPopup_Check1";
            this.athModalPopup_Check1.Size = new System.Drawing.Size(328, 245);
            this.athModalPopup_Check1.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.gb5);
            this.flowLayoutPanel1.Controls.Add(this.origChk);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(9, 7);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(305, 205);
            this.flowLayoutPanel1.TabIndex = 45;
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.label1);
            this.gb5.Controls.Add(this.bezTb);
            this.gb5.Controls.Add(this.isIncrChk);
            this.gb5.Controls.Add(this.label2);
            this.gb5.Controls.Add(this.startTb);
            this.gb5.Controls.Add(this.isDimChk);
            this.gb5.Location = new System.Drawing.Point(3, 3);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(293, 121);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Text";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bezeichnung";
            // 
            // bezTb
            // 
            this.bezTb.Location = new System.Drawing.Point(182, 17);
            this.bezTb.Name = "bezTb";
            this.bezTb.Size = new System.Drawing.Size(100, 20);
            this.bezTb.TabIndex = 1;
            this.bezTb.Validating += new System.ComponentModel.CancelEventHandler(this.bezTb_Validating);
            // 
            // isIncrChk
            // 
            this.isIncrChk.AutoSize = true;
            this.isIncrChk.Location = new System.Drawing.Point(20, 46);
            this.isIncrChk.Name = "isIncrChk";
            this.isIncrChk.Size = new System.Drawing.Size(83, 17);
            this.isIncrChk.TabIndex = 2;
            this.isIncrChk.Text = "Hochzählen";
            this.isIncrChk.UseVisualStyleBackColor = true;
            this.isIncrChk.CheckedChanged += new System.EventHandler(this.isIncrChk_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Start";
            // 
            // startTb
            // 
            this.startTb.Location = new System.Drawing.Point(182, 66);
            this.startTb.Name = "startTb";
            this.startTb.Size = new System.Drawing.Size(100, 20);
            this.startTb.TabIndex = 4;
            this.startTb.Validating += new System.ComponentModel.CancelEventHandler(this.startTb_Validating);
            // 
            // isDimChk
            // 
            this.isDimChk.AutoSize = true;
            this.isDimChk.Location = new System.Drawing.Point(20, 95);
            this.isDimChk.Name = "isDimChk";
            this.isDimChk.Size = new System.Drawing.Size(65, 17);
            this.isDimChk.TabIndex = 5;
            this.isDimChk.Text = "Abmaße";
            this.isDimChk.UseVisualStyleBackColor = true;
            this.isDimChk.CheckedChanged += new System.EventHandler(this.isDimChk_CheckedChanged);
            // 
            // origChk
            // 
            this.origChk.AutoSize = true;
            this.origChk.Location = new System.Drawing.Point(3, 130);
            this.origChk.Name = "origChk";
            this.origChk.Size = new System.Drawing.Size(167, 17);
            this.origChk.TabIndex = 3;
            this.origChk.Text = "Zusätzlich Original beschriften";
            this.origChk.UseVisualStyleBackColor = true;
            this.origChk.CheckedChanged += new System.EventHandler(this.origChk_CheckedChanged);
            // 
            // vlChk
            // 
            this.vlChk.AutoSize = true;
            this.vlChk.Location = new System.Drawing.Point(13, 123);
            this.vlChk.Name = "vlChk";
            this.vlChk.Size = new System.Drawing.Size(167, 17);
            this.vlChk.TabIndex = 3;
            this.vlChk.Text = "Kontur auch an Ursprungsposition zeichnen";
            this.vlChk.UseVisualStyleBackColor = true;
            this.vlChk.CheckedChanged += new System.EventHandler(this.vlChk_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtgenBtn);
            this.panel1.Controls.Add(this.cposTb);
            this.panel1.Location = new System.Drawing.Point(3, 153);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(299, 49);
            this.panel1.TabIndex = 48;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Positionsnummer";
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgenBtn.Image = ((System.Drawing.Image)(resources.GetObject("txtgenBtn.Image")));
            this.txtgenBtn.Location = new System.Drawing.Point(250, 5);
            this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
            this.txtgenBtn.TabIndex = 47;
            this.txtgenBtn.Tag = "txtgen_btn";
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
            // 
            // cposTb
            // 
            this.cposTb.Location = new System.Drawing.Point(112, 15);
            this.cposTb.Name = "cposTb";
            this.cposTb.Size = new System.Drawing.Size(100, 20);
            this.cposTb.TabIndex = 46;
            this.cposTb.Validating += new System.ComponentModel.CancelEventHandler(this.cposTb_Validating);
            // 
            // athModalPopup_Check2
            // 
            this.athModalPopup_Check2.AutoSize = true;
            this.athModalPopup_Check2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check2.BackColor = System.Drawing.Color.Transparent;
            this.athModalPopup_Check2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check2.InternalButton.Image")));
            this.athModalPopup_Check2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check2.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check2.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check2.InternalButton.Size = new System.Drawing.Size(297, 23);
            this.athModalPopup_Check2.InternalButton.TabIndex = 0;
            this.athModalPopup_Check2.InternalButton.Tag = "dimensionBtn";
            this.athModalPopup_Check2.InternalButton.Text = "Bemaßung";
            this.athModalPopup_Check2.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check2_InternalButton_Click);
            this.athModalPopup_Check2.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check2.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check2.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check2.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check2.InternalCheckBox.Tag = "dimChk";
            this.athModalPopup_Check2.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check2_InternalCheckBox_CheckedChanged);
            this.athModalPopup_Check2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.dimModeBtn);
            this.athModalPopup_Check2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check2.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check2.InternalGroupBox.Size = new System.Drawing.Size(321, 53);
            this.athModalPopup_Check2.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check2.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check2.InternalGroupBox.Tag = "";
            this.athModalPopup_Check2.InternalGroupBox.Visible = false;
            this.athModalPopup_Check2.Location = new System.Drawing.Point(668, 3);
            this.athModalPopup_Check2.Name = "athModalPopup_Check2";
            this.athModalPopup_Check2.Size = new System.Drawing.Size(325, 82);
            this.athModalPopup_Check2.TabIndex = 0;
            // 
            // dimModeBtn
            // 
            this.dimModeBtn.Location = new System.Drawing.Point(189, 17);
            this.dimModeBtn.Name = "dimModeBtn";
            this.dimModeBtn.Size = new System.Drawing.Size(120, 23);
            this.dimModeBtn.TabIndex = 12;
            this.dimModeBtn.Text = "Einstellungen...";
            this.dimModeBtn.Click += new System.EventHandler(this.dimModeBtn_Click);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.isProjectChk);
            this.gb4.Controls.Add(this.buildBtn);
            this.gb4.Location = new System.Drawing.Point(10, 157);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(322, 54);
            this.gb4.TabIndex = 2;
            this.gb4.TabStop = false;
            this.gb4.Text = "Positionsnummer";
            // 
            // isProjectChk
            // 
            this.isProjectChk.AutoSize = true;
            this.isProjectChk.Location = new System.Drawing.Point(16, 19);
            this.isProjectChk.Name = "isProjectChk";
            this.isProjectChk.Size = new System.Drawing.Size(106, 17);
            this.isProjectChk.TabIndex = 0;
            this.isProjectChk.Text = "Auftragsbezogen";
            this.isProjectChk.UseVisualStyleBackColor = true;
            this.isProjectChk.CheckedChanged += new System.EventHandler(this.isProjectChk_CheckedChanged);
            // 
            // buildBtn
            // 
            this.buildBtn.Location = new System.Drawing.Point(276, 15);
            this.buildBtn.Name = "buildBtn";
            this.buildBtn.Size = new System.Drawing.Size(36, 23);
            this.buildBtn.TabIndex = 1;
            this.buildBtn.Text = " ... ";
            this.buildBtn.Click += new System.EventHandler(this.buildBtn_Click);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.imgPanelDp);
            this.gb3.Controls.Add(this.panelLabelLbl);
            this.gb3.Controls.Add(this.isObjChk);
            this.gb3.Controls.Add(this.panelSelBtn);
            this.gb3.Location = new System.Drawing.Point(6, 6);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(326, 145);
            this.gb3.TabIndex = 1;
            this.gb3.TabStop = false;
            this.gb3.Text = "Füllung";
            // 
            // imgPanelDp
            // 
            ((System.Windows.Forms.Control)this.imgPanelDp).BackColor = System.Drawing.SystemColors.Control;
            ((System.Windows.Forms.Control)this.imgPanelDp).Cursor = System.Windows.Forms.Cursors.Default;
            ((System.Windows.Forms.Control)this.imgPanelDp).Location = new System.Drawing.Point(20, 56);
            ((System.Windows.Forms.Control)this.imgPanelDp).Name = "imgPanelDp";
            ((System.Windows.Forms.Control)this.imgPanelDp).Size = new System.Drawing.Size(296, 77);
            ((System.Windows.Forms.PictureBox)this.imgPanelDp).TabIndex = 5;
            ((System.Windows.Forms.PictureBox)this.imgPanelDp).TabStop = false;
            // 
            // panelLabelLbl
            // 
            this.panelLabelLbl.AutoSize = true;
            this.panelLabelLbl.Location = new System.Drawing.Point(17, 40);
            this.panelLabelLbl.Name = "panelLabelLbl";
            this.panelLabelLbl.Size = new System.Drawing.Size(29, 13);
            this.panelLabelLbl.TabIndex = 0;
            this.panelLabelLbl.Text = "label";
            // 
            // isObjChk
            // 
            this.isObjChk.AutoSize = true;
            this.isObjChk.Location = new System.Drawing.Point(20, 20);
            this.isObjChk.Name = "isObjChk";
            this.isObjChk.Size = new System.Drawing.Size(15, 14);
            this.isObjChk.TabIndex = 3;
            this.isObjChk.UseVisualStyleBackColor = true;
            this.isObjChk.CheckedChanged += new System.EventHandler(this.isObjChk_CheckedChanged);
            // 
            // panelSelBtn
            // 
            this.panelSelBtn.Location = new System.Drawing.Point(280, 20);
            this.panelSelBtn.Name = "panelSelBtn";
            this.panelSelBtn.Size = new System.Drawing.Size(36, 23);
            this.panelSelBtn.TabIndex = 4;
            this.panelSelBtn.Text = " ... ";
            this.panelSelBtn.Click += new System.EventHandler(this.panelSelBtn_Click);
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
            this.adminTab.Size = new System.Drawing.Size(344, 501);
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
            this.gb8.Controls.Add(this.orderBtn);
            this.gb8.Controls.Add(this.lbl9);
            this.gb8.Controls.Add(this.nameLbl);
            this.gb8.Controls.Add(this.folderLbl);
            this.gb8.Controls.Add(this.labelTb);
            this.gb8.Controls.Add(this.orderLbl);
            this.gb8.Controls.Add(this.labelEditBtn);
            this.gb8.Controls.Add(this.countryCb);
            this.gb8.Controls.Add(this.lbl10);
            this.gb8.Controls.Add(this.lbl8);
            this.gb8.Location = new System.Drawing.Point(6, 6);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(328, 170);
            this.gb8.TabIndex = 18;
            this.gb8.TabStop = false;
            this.gb8.Tag = "";
            this.gb8.Text = "Eigenschaften";
            // 
            // lbl9
            // 
            this.lbl9.AutoSize = true;
            this.lbl9.Location = new System.Drawing.Point(13, 55);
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
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(101, 139);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(36, 13);
            this.orderLbl.TabIndex = 4;
            this.orderLbl.Tag = "";
            this.orderLbl.Text = "Artikel";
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
            this.lbl10.Location = new System.Drawing.Point(12, 82);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(69, 13);
            this.lbl10.TabIndex = 0;
            this.lbl10.Tag = "";
            this.lbl10.Text = "Bezeichnung";
            // 
            // lbl8
            // 
            this.lbl8.AutoSize = true;
            this.lbl8.Location = new System.Drawing.Point(12, 27);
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
            // orderBtn
            // 
            this.orderBtn.Location = new System.Drawing.Point(15, 134);
            this.orderBtn.Name = "orderBtn";
            this.orderBtn.Size = new System.Drawing.Size(80, 23);
            this.orderBtn.TabIndex = 20;
            this.orderBtn.Tag = "";
            this.orderBtn.Text = "Artikel...";
            this.orderBtn.UseVisualStyleBackColor = true;
            this.orderBtn.Click += new System.EventHandler(this.btn_order_Click);
            // 
            // DimBglaDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(687, 581);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(6, 6);
            this.Name = "DimBglaDlg";
            this.Text = "Füllelemente";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.symImgDp)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImgDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lColorPb)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.textTab.ResumeLayout(false);
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.cplModalPopup1.InternalGroupBox.ResumeLayout(false);
            this.cplModalPopup1.InternalGroupBox.PerformLayout();
            this.cplModalPopup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vlColDp)).EndInit();
            this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check1.InternalGroupBox.PerformLayout();
            this.athModalPopup_Check1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.athModalPopup_Check2.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check2.ResumeLayout(false);
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPanelDp)).EndInit();
            this.adminTab.ResumeLayout(false);
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox gb1;
        private QuavaNorSharp.Controls.CplDisplayImage symImgDp;
        private QuavaNorSharp.Controls.CplComboBox symLstCb;
        private System.Windows.Forms.GroupBox gb2;
        private QuavaNorSharp.Controls.CplComboBox layerCb;
        private System.Windows.Forms.CheckBox isLayerChk;
        private System.Windows.Forms.CheckBox annoscaleChk;
        private QuavaNorSharp.Controls.CplErrorMsg annoError;
        private System.Windows.Forms.PictureBox annoImgDp;
        private System.Windows.Forms.Button formatBtn;
        private System.Windows.Forms.PictureBox lColorPb;
        private System.Windows.Forms.Label heffLbl;
        private System.Windows.Forms.Label lbl1;
        private QuavaNorSharp.Controls.cplTextBox dimscaleTb;
        private System.Windows.Forms.Button scalesBtn;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage textTab;
        private System.Windows.Forms.TabPage adminTab;
        private System.Windows.Forms.Button presetRemBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.Label lbl9;
        private QuavaNorSharp.Controls.CplNameLabel nameLbl;
        private QuavaNorSharp.Controls.CplProdSysLabel folderLbl;
        private QuavaNorSharp.Controls.CplLabelTextBox labelTb;
        private System.Windows.Forms.Label orderLbl;
        private QuavaNorSharp.Controls.CplLabelEditButton labelEditBtn;
        private QuavaNorSharp.Controls.CplCountryComboBox countryCb;
        private System.Windows.Forms.Label lbl10;
        private System.Windows.Forms.Label lbl8;
        private System.Windows.Forms.Button presetBtn;
        private System.Windows.Forms.Button objectBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button restoreBtn;
        private System.Windows.Forms.GroupBox gb3;
        private QuavaNorSharp.Controls.CplDisplayImage imgPanelDp;
        private System.Windows.Forms.Label panelLabelLbl;
        private System.Windows.Forms.CheckBox isObjChk;
        private System.Windows.Forms.Button panelSelBtn;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.CheckBox isProjectChk;
        private System.Windows.Forms.Button buildBtn;
        private QuavaNorSharp.Controls.CplFlowLayoutForPopup athFlowLayoutForPopup1;
        private QuavaNorSharp.Controls.CplModalPopup cplModalPopup1;
        private QuavaNorSharp.Controls.CplModalPopup_Check athModalPopup_Check1;
        private QuavaNorSharp.Controls.CplModalPopup_Check athModalPopup_Check2;
        private System.Windows.Forms.RadioButton isWeatherRadio;
        private System.Windows.Forms.RadioButton isRoomRadio;
        private System.Windows.Forms.Button deInpBtn;
        private QuavaNorSharp.Controls.cplTextBox deTb;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.CheckBox isVarChk;
        private System.Windows.Forms.ComboBox vlLayCb;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.PictureBox vlColDp;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.Label label1;
        private QuavaNorSharp.Controls.cplTextBox bezTb;
        private System.Windows.Forms.CheckBox isIncrChk;
        private System.Windows.Forms.Label label2;
        private QuavaNorSharp.Controls.cplTextBox startTb;
        private System.Windows.Forms.CheckBox isDimChk;
        private System.Windows.Forms.CheckBox origChk;
        private System.Windows.Forms.CheckBox vlChk;
        private System.Windows.Forms.Button dimModeBtn;
        private System.Windows.Forms.Label label3;
        private QuavaNorSharp.Controls.cplTextBox cposTb;
        private QuavaNorSharp.Controls.CplTxtgenButton txtgenBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button orderBtn;
    }
}
