namespace QuavaNorSharp.Dialoge
{
    using QuavaNorSharp.Controls;



    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class FrontPlusDlg : Basics.CplForm
    {
        /// <summary>
        /// designer
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrontPlusDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.mullionTab = new System.Windows.Forms.TabPage();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.mullionTypeLb = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl7 = new System.Windows.Forms.Label();
            this.widthMullionTabLbl = new System.Windows.Forms.Label();
            this.depthMullionTabLbl = new System.Windows.Forms.Label();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.isBarMullionTabChk = new System.Windows.Forms.CheckBox();
            this.barLabelMullionTabLbl = new System.Windows.Forms.Label();
            this.barEditMullionTabBtn = new System.Windows.Forms.Button();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.isGlazingMullionTabChk = new System.Windows.Forms.CheckBox();
            this.glazingLabelMullionTabLbl = new System.Windows.Forms.Label();
            this.glazingEditMullionTabBtn = new System.Windows.Forms.Button();
            this.barImgMullionTabDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.transomTab = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.transomTypeLb = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.widthTransomTabLbl = new System.Windows.Forms.Label();
            this.depthTransomTabLbl = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.isBarTransomTabChk = new System.Windows.Forms.CheckBox();
            this.barLabelTransomTabLbl = new System.Windows.Forms.Label();
            this.barEditTransomTabBtn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.isGlazingTransomTabChk = new System.Windows.Forms.CheckBox();
            this.glazingLabelTransomTabLbl = new System.Windows.Forms.Label();
            this.glazingEditTransomTabBtn = new System.Windows.Forms.Button();
            this.barImgTransomTabDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.receptorTab = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.receptorTypeLb = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.widthReceptorTabLbl = new System.Windows.Forms.Label();
            this.depthReceptorTabLbl = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.isBarReceptorTabChk = new System.Windows.Forms.CheckBox();
            this.barLabelReceptorTabLbl = new System.Windows.Forms.Label();
            this.barEditReceptorTabBtn = new System.Windows.Forms.Button();
            this.barImgReceptorTabDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.joinTab = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.joinEditBtn = new System.Windows.Forms.Button();
            this.barTypeCb = new QuavaNorSharp.Controls.CplComboBox();
            this.joinTypeCb = new QuavaNorSharp.Controls.CplComboBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.contLstCb = new QuavaNorSharp.Controls.CplComboBox();
            this.isContBgrChk = new System.Windows.Forms.CheckBox();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.adjLstCb = new QuavaNorSharp.Controls.CplComboBox();
            this.isAdjBgrChk = new System.Windows.Forms.CheckBox();
            this.gb20 = new System.Windows.Forms.GroupBox();
            this.sfErrorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.dist0Tb = new QuavaNorSharp.Controls.cplTextBox();
            this.mode0Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.notch0Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.nRadio = new System.Windows.Forms.RadioButton();
            this.g2Radio = new System.Windows.Forms.RadioButton();
            this.zRadio = new System.Windows.Forms.RadioButton();
            this.gRadio = new System.Windows.Forms.RadioButton();
            this.s2Radio = new System.Windows.Forms.RadioButton();
            this.sRadio = new System.Windows.Forms.RadioButton();
            this._0Radio = new System.Windows.Forms.RadioButton();
            this._1Radio = new System.Windows.Forms.RadioButton();
            this.xRadio = new System.Windows.Forms.RadioButton();
            this.gb12 = new System.Windows.Forms.GroupBox();
            this.cutLstLb = new System.Windows.Forms.ListBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.ktErrorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.wChk = new System.Windows.Forms.CheckBox();
            this.lbl18 = new System.Windows.Forms.Label();
            this.dist1Tb = new QuavaNorSharp.Controls.cplTextBox();
            this.mode1Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.notch1Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.rasterTab = new System.Windows.Forms.TabPage();
            this.gbRaster = new System.Windows.Forms.GroupBox();
            this.rstLstLbl = new System.Windows.Forms.Label();
            this.barLstLbl = new System.Windows.Forms.Label();
            this.barImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.rstImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.rstLb = new System.Windows.Forms.ListBox();
            this.contextMnu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addContextMnu = new System.Windows.Forms.ToolStripMenuItem();
            this.remContextMnu = new System.Windows.Forms.ToolStripMenuItem();
            this.editContextMnu = new System.Windows.Forms.ToolStripMenuItem();
            this.errMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.barLstLb = new System.Windows.Forms.ListBox();
            this.panelTab = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.infillsLb = new System.Windows.Forms.ListBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.panImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.isPanelChk = new System.Windows.Forms.CheckBox();
            this.panLabelLbl = new System.Windows.Forms.Label();
            this.panEditBtn = new System.Windows.Forms.Button();
            this.auditBtn = new System.Windows.Forms.Button();
            this.objLabelLbl = new System.Windows.Forms.Label();
            this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.frontBtn = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.mullionTab.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgMullionTabDp)).BeginInit();
            this.transomTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgTransomTabDp)).BeginInit();
            this.receptorTab.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgReceptorTabDp)).BeginInit();
            this.joinTab.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gb12.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.rasterTab.SuspendLayout();
            this.gbRaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rstImgDp)).BeginInit();
            this.contextMnu.SuspendLayout();
            this.panelTab.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panImgDp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(767, 580);
            this.panel4.TabIndex = 0;
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.mullionTab);
            this.TabCtrl.Controls.Add(this.transomTab);
            this.TabCtrl.Controls.Add(this.receptorTab);
            this.TabCtrl.Controls.Add(this.joinTab);
            this.TabCtrl.Controls.Add(this.rasterTab);
            this.TabCtrl.Controls.Add(this.panelTab);
            this.TabCtrl.Location = new System.Drawing.Point(470, 9);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(530, 564);
            this.TabCtrl.TabIndex = 2;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // mullionTab
            // 
            this.mullionTab.Controls.Add(this.gb2);
            this.mullionTab.Controls.Add(this.gb9);
            this.mullionTab.Controls.Add(this.gb11);
            this.mullionTab.Controls.Add(this.barImgMullionTabDp);
            this.mullionTab.Location = new System.Drawing.Point(4, 22);
            this.mullionTab.Name = "mullionTab";
            this.mullionTab.Padding = new System.Windows.Forms.Padding(3);
            this.mullionTab.Size = new System.Drawing.Size(522, 538);
            this.mullionTab.TabIndex = 1;
            this.mullionTab.Text = "Pfosten";
            this.mullionTab.UseVisualStyleBackColor = true;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.mullionTypeLb);
            this.gb2.Controls.Add(this.label1);
            this.gb2.Controls.Add(this.lbl7);
            this.gb2.Controls.Add(this.widthMullionTabLbl);
            this.gb2.Controls.Add(this.depthMullionTabLbl);
            this.gb2.Location = new System.Drawing.Point(6, 6);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(510, 112);
            this.gb2.TabIndex = 0;
            this.gb2.TabStop = false;
            this.gb2.Text = "Pfosten";
            // 
            // mullionTypeLb
            // 
            this.mullionTypeLb.Location = new System.Drawing.Point(12, 18);
            this.mullionTypeLb.Name = "mullionTypeLb";
            this.mullionTypeLb.Size = new System.Drawing.Size(181, 82);
            this.mullionTypeLb.TabIndex = 0;
            this.mullionTypeLb.SelectedIndexChanged += new System.EventHandler(this.mullionTypeLb_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(250, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Breite";
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(250, 87);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(31, 13);
            this.lbl7.TabIndex = 3;
            this.lbl7.Text = "Tiefe";
            // 
            // widthMullionTabLbl
            // 
            this.widthMullionTabLbl.AutoSize = true;
            this.widthMullionTabLbl.Location = new System.Drawing.Point(340, 66);
            this.widthMullionTabLbl.Name = "widthMullionTabLbl";
            this.widthMullionTabLbl.Size = new System.Drawing.Size(28, 13);
            this.widthMullionTabLbl.TabIndex = 2;
            this.widthMullionTabLbl.Text = "XXX";
            // 
            // depthMullionTabLbl
            // 
            this.depthMullionTabLbl.AutoSize = true;
            this.depthMullionTabLbl.Location = new System.Drawing.Point(340, 87);
            this.depthMullionTabLbl.Name = "depthMullionTabLbl";
            this.depthMullionTabLbl.Size = new System.Drawing.Size(28, 13);
            this.depthMullionTabLbl.TabIndex = 4;
            this.depthMullionTabLbl.Text = "XXX";
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.isBarMullionTabChk);
            this.gb9.Controls.Add(this.barLabelMullionTabLbl);
            this.gb9.Controls.Add(this.barEditMullionTabBtn);
            this.gb9.Location = new System.Drawing.Point(6, 124);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(510, 48);
            this.gb9.TabIndex = 1;
            this.gb9.TabStop = false;
            this.gb9.Text = "Stabbaugruppe";
            // 
            // isBarMullionTabChk
            // 
            this.isBarMullionTabChk.AutoSize = true;
            this.isBarMullionTabChk.Location = new System.Drawing.Point(20, 20);
            this.isBarMullionTabChk.Name = "isBarMullionTabChk";
            this.isBarMullionTabChk.Size = new System.Drawing.Size(15, 14);
            this.isBarMullionTabChk.TabIndex = 0;
            this.isBarMullionTabChk.UseVisualStyleBackColor = true;
            this.isBarMullionTabChk.CheckedChanged += new System.EventHandler(this.isBarMullionTabChk_CheckedChanged);
            // 
            // barLabelMullionTabLbl
            // 
            this.barLabelMullionTabLbl.AutoSize = true;
            this.barLabelMullionTabLbl.Location = new System.Drawing.Point(126, 20);
            this.barLabelMullionTabLbl.Name = "barLabelMullionTabLbl";
            this.barLabelMullionTabLbl.Size = new System.Drawing.Size(29, 13);
            this.barLabelMullionTabLbl.TabIndex = 1;
            this.barLabelMullionTabLbl.Text = "label";
            // 
            // barEditMullionTabBtn
            // 
            this.barEditMullionTabBtn.Location = new System.Drawing.Point(468, 16);
            this.barEditMullionTabBtn.Name = "barEditMullionTabBtn";
            this.barEditMullionTabBtn.Size = new System.Drawing.Size(36, 23);
            this.barEditMullionTabBtn.TabIndex = 2;
            this.barEditMullionTabBtn.Text = "...";
            this.barEditMullionTabBtn.Click += new System.EventHandler(this.barEditMullionTabBtn_Click);
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.isGlazingMullionTabChk);
            this.gb11.Controls.Add(this.glazingLabelMullionTabLbl);
            this.gb11.Controls.Add(this.glazingEditMullionTabBtn);
            this.gb11.Location = new System.Drawing.Point(6, 178);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(510, 48);
            this.gb11.TabIndex = 2;
            this.gb11.TabStop = false;
            this.gb11.Text = "Verglasung";
            // 
            // isGlazingMullionTabChk
            // 
            this.isGlazingMullionTabChk.AutoSize = true;
            this.isGlazingMullionTabChk.Location = new System.Drawing.Point(20, 19);
            this.isGlazingMullionTabChk.Name = "isGlazingMullionTabChk";
            this.isGlazingMullionTabChk.Size = new System.Drawing.Size(15, 14);
            this.isGlazingMullionTabChk.TabIndex = 0;
            this.isGlazingMullionTabChk.UseVisualStyleBackColor = true;
            this.isGlazingMullionTabChk.CheckedChanged += new System.EventHandler(this.isGlazingMullionTabChk_CheckedChanged);
            // 
            // glazingLabelMullionTabLbl
            // 
            this.glazingLabelMullionTabLbl.AutoSize = true;
            this.glazingLabelMullionTabLbl.Location = new System.Drawing.Point(126, 20);
            this.glazingLabelMullionTabLbl.Name = "glazingLabelMullionTabLbl";
            this.glazingLabelMullionTabLbl.Size = new System.Drawing.Size(29, 13);
            this.glazingLabelMullionTabLbl.TabIndex = 1;
            this.glazingLabelMullionTabLbl.Text = "label";
            // 
            // glazingEditMullionTabBtn
            // 
            this.glazingEditMullionTabBtn.Location = new System.Drawing.Point(468, 15);
            this.glazingEditMullionTabBtn.Name = "glazingEditMullionTabBtn";
            this.glazingEditMullionTabBtn.Size = new System.Drawing.Size(36, 23);
            this.glazingEditMullionTabBtn.TabIndex = 2;
            this.glazingEditMullionTabBtn.Text = "...";
            this.glazingEditMullionTabBtn.Click += new System.EventHandler(this.glazingEditMullionTabBtn_Click);
            // 
            // barImgMullionTabDp
            // 
            this.barImgMullionTabDp.BackColor = System.Drawing.SystemColors.Control;
            this.barImgMullionTabDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.barImgMullionTabDp.Location = new System.Drawing.Point(131, 232);
            this.barImgMullionTabDp.Name = "barImgMullionTabDp";
            this.barImgMullionTabDp.Size = new System.Drawing.Size(238, 217);
            this.barImgMullionTabDp.TabIndex = 8;
            this.barImgMullionTabDp.TabStop = false;
            this.barImgMullionTabDp.Text = "XXX";
            // 
            // transomTab
            // 
            this.transomTab.Controls.Add(this.groupBox1);
            this.transomTab.Controls.Add(this.groupBox2);
            this.transomTab.Controls.Add(this.groupBox3);
            this.transomTab.Controls.Add(this.barImgTransomTabDp);
            this.transomTab.Location = new System.Drawing.Point(4, 22);
            this.transomTab.Name = "transomTab";
            this.transomTab.Padding = new System.Windows.Forms.Padding(3);
            this.transomTab.Size = new System.Drawing.Size(522, 538);
            this.transomTab.TabIndex = 2;
            this.transomTab.Text = "Riegel";
            this.transomTab.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.transomTypeLb);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.widthTransomTabLbl);
            this.groupBox1.Controls.Add(this.depthTransomTabLbl);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(510, 112);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Riegel";
            // 
            // transomTypeLb
            // 
            this.transomTypeLb.Location = new System.Drawing.Point(12, 18);
            this.transomTypeLb.Name = "transomTypeLb";
            this.transomTypeLb.Size = new System.Drawing.Size(181, 82);
            this.transomTypeLb.TabIndex = 0;
            this.transomTypeLb.SelectedIndexChanged += new System.EventHandler(this.transomTypeLb_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Breite";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(250, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Tiefe";
            // 
            // widthTransomTabLbl
            // 
            this.widthTransomTabLbl.AutoSize = true;
            this.widthTransomTabLbl.Location = new System.Drawing.Point(340, 65);
            this.widthTransomTabLbl.Name = "widthTransomTabLbl";
            this.widthTransomTabLbl.Size = new System.Drawing.Size(28, 13);
            this.widthTransomTabLbl.TabIndex = 2;
            this.widthTransomTabLbl.Text = "XXX";
            // 
            // depthTransomTabLbl
            // 
            this.depthTransomTabLbl.AutoSize = true;
            this.depthTransomTabLbl.Location = new System.Drawing.Point(340, 87);
            this.depthTransomTabLbl.Name = "depthTransomTabLbl";
            this.depthTransomTabLbl.Size = new System.Drawing.Size(28, 13);
            this.depthTransomTabLbl.TabIndex = 4;
            this.depthTransomTabLbl.Text = "XXX";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.isBarTransomTabChk);
            this.groupBox2.Controls.Add(this.barLabelTransomTabLbl);
            this.groupBox2.Controls.Add(this.barEditTransomTabBtn);
            this.groupBox2.Location = new System.Drawing.Point(6, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(510, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Stabbaugruppe";
            // 
            // isBarTransomTabChk
            // 
            this.isBarTransomTabChk.AutoSize = true;
            this.isBarTransomTabChk.Location = new System.Drawing.Point(20, 20);
            this.isBarTransomTabChk.Name = "isBarTransomTabChk";
            this.isBarTransomTabChk.Size = new System.Drawing.Size(15, 14);
            this.isBarTransomTabChk.TabIndex = 0;
            this.isBarTransomTabChk.UseVisualStyleBackColor = true;
            this.isBarTransomTabChk.CheckedChanged += new System.EventHandler(this.isBarTransomTabChk_CheckedChanged);
            // 
            // barLabelTransomTabLbl
            // 
            this.barLabelTransomTabLbl.AutoSize = true;
            this.barLabelTransomTabLbl.Location = new System.Drawing.Point(126, 20);
            this.barLabelTransomTabLbl.Name = "barLabelTransomTabLbl";
            this.barLabelTransomTabLbl.Size = new System.Drawing.Size(29, 13);
            this.barLabelTransomTabLbl.TabIndex = 1;
            this.barLabelTransomTabLbl.Text = "label";
            // 
            // barEditTransomTabBtn
            // 
            this.barEditTransomTabBtn.Location = new System.Drawing.Point(468, 14);
            this.barEditTransomTabBtn.Name = "barEditTransomTabBtn";
            this.barEditTransomTabBtn.Size = new System.Drawing.Size(36, 23);
            this.barEditTransomTabBtn.TabIndex = 2;
            this.barEditTransomTabBtn.Text = "...";
            this.barEditTransomTabBtn.Click += new System.EventHandler(this.barEditTransomTabBtn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.isGlazingTransomTabChk);
            this.groupBox3.Controls.Add(this.glazingLabelTransomTabLbl);
            this.groupBox3.Controls.Add(this.glazingEditTransomTabBtn);
            this.groupBox3.Location = new System.Drawing.Point(6, 178);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(510, 48);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Verglasung";
            // 
            // isGlazingTransomTabChk
            // 
            this.isGlazingTransomTabChk.AutoSize = true;
            this.isGlazingTransomTabChk.Location = new System.Drawing.Point(20, 20);
            this.isGlazingTransomTabChk.Name = "isGlazingTransomTabChk";
            this.isGlazingTransomTabChk.Size = new System.Drawing.Size(15, 14);
            this.isGlazingTransomTabChk.TabIndex = 0;
            this.isGlazingTransomTabChk.UseVisualStyleBackColor = true;
            this.isGlazingTransomTabChk.Click += new System.EventHandler(this.isGlazingTransomTabChk_CheckedChanged);
            // 
            // glazingLabelTransomTabLbl
            // 
            this.glazingLabelTransomTabLbl.AutoSize = true;
            this.glazingLabelTransomTabLbl.Location = new System.Drawing.Point(126, 21);
            this.glazingLabelTransomTabLbl.Name = "glazingLabelTransomTabLbl";
            this.glazingLabelTransomTabLbl.Size = new System.Drawing.Size(29, 13);
            this.glazingLabelTransomTabLbl.TabIndex = 1;
            this.glazingLabelTransomTabLbl.Text = "label";
            // 
            // glazingEditTransomTabBtn
            // 
            this.glazingEditTransomTabBtn.Location = new System.Drawing.Point(468, 14);
            this.glazingEditTransomTabBtn.Name = "glazingEditTransomTabBtn";
            this.glazingEditTransomTabBtn.Size = new System.Drawing.Size(36, 23);
            this.glazingEditTransomTabBtn.TabIndex = 2;
            this.glazingEditTransomTabBtn.Text = "...";
            this.glazingEditTransomTabBtn.Click += new System.EventHandler(this.glazingEditTransomTabBtn_Click);
            // 
            // barImgTransomTabDp
            // 
            this.barImgTransomTabDp.BackColor = System.Drawing.SystemColors.Control;
            this.barImgTransomTabDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.barImgTransomTabDp.Location = new System.Drawing.Point(131, 232);
            this.barImgTransomTabDp.Name = "barImgTransomTabDp";
            this.barImgTransomTabDp.Size = new System.Drawing.Size(238, 217);
            this.barImgTransomTabDp.TabIndex = 8;
            this.barImgTransomTabDp.TabStop = false;
            this.barImgTransomTabDp.Text = "XXX";
            // 
            // receptorTab
            // 
            this.receptorTab.Controls.Add(this.groupBox5);
            this.receptorTab.Controls.Add(this.groupBox6);
            this.receptorTab.Controls.Add(this.barImgReceptorTabDp);
            this.receptorTab.Location = new System.Drawing.Point(4, 22);
            this.receptorTab.Name = "receptorTab";
            this.receptorTab.Padding = new System.Windows.Forms.Padding(3);
            this.receptorTab.Size = new System.Drawing.Size(522, 538);
            this.receptorTab.TabIndex = 3;
            this.receptorTab.Text = "Wandanschlußprofil";
            this.receptorTab.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.receptorTypeLb);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.widthReceptorTabLbl);
            this.groupBox5.Controls.Add(this.depthReceptorTabLbl);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(510, 112);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Wandanschlussprofil";
            // 
            // receptorTypeLb
            // 
            this.receptorTypeLb.Location = new System.Drawing.Point(12, 18);
            this.receptorTypeLb.Name = "receptorTypeLb";
            this.receptorTypeLb.Size = new System.Drawing.Size(181, 82);
            this.receptorTypeLb.TabIndex = 0;
            this.receptorTypeLb.SelectedIndexChanged += new System.EventHandler(this.receptorTypeLb_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(250, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Breite";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(250, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Tiefe";
            // 
            // widthReceptorTabLbl
            // 
            this.widthReceptorTabLbl.AutoSize = true;
            this.widthReceptorTabLbl.Location = new System.Drawing.Point(340, 66);
            this.widthReceptorTabLbl.Name = "widthReceptorTabLbl";
            this.widthReceptorTabLbl.Size = new System.Drawing.Size(28, 13);
            this.widthReceptorTabLbl.TabIndex = 2;
            this.widthReceptorTabLbl.Text = "XXX";
            // 
            // depthReceptorTabLbl
            // 
            this.depthReceptorTabLbl.AutoSize = true;
            this.depthReceptorTabLbl.Location = new System.Drawing.Point(340, 87);
            this.depthReceptorTabLbl.Name = "depthReceptorTabLbl";
            this.depthReceptorTabLbl.Size = new System.Drawing.Size(28, 13);
            this.depthReceptorTabLbl.TabIndex = 4;
            this.depthReceptorTabLbl.Text = "XXX";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.isBarReceptorTabChk);
            this.groupBox6.Controls.Add(this.barLabelReceptorTabLbl);
            this.groupBox6.Controls.Add(this.barEditReceptorTabBtn);
            this.groupBox6.Location = new System.Drawing.Point(6, 124);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(510, 48);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Stabbaugruppe";
            // 
            // isBarReceptorTabChk
            // 
            this.isBarReceptorTabChk.AutoSize = true;
            this.isBarReceptorTabChk.Location = new System.Drawing.Point(20, 20);
            this.isBarReceptorTabChk.Name = "isBarReceptorTabChk";
            this.isBarReceptorTabChk.Size = new System.Drawing.Size(15, 14);
            this.isBarReceptorTabChk.TabIndex = 0;
            this.isBarReceptorTabChk.UseVisualStyleBackColor = true;
            this.isBarReceptorTabChk.CheckedChanged += new System.EventHandler(this.isBarReceptorTabChk_CheckedChanged);
            // 
            // barLabelReceptorTabLbl
            // 
            this.barLabelReceptorTabLbl.AutoSize = true;
            this.barLabelReceptorTabLbl.Location = new System.Drawing.Point(126, 20);
            this.barLabelReceptorTabLbl.Name = "barLabelReceptorTabLbl";
            this.barLabelReceptorTabLbl.Size = new System.Drawing.Size(29, 13);
            this.barLabelReceptorTabLbl.TabIndex = 1;
            this.barLabelReceptorTabLbl.Text = "label";
            // 
            // barEditReceptorTabBtn
            // 
            this.barEditReceptorTabBtn.Location = new System.Drawing.Point(468, 15);
            this.barEditReceptorTabBtn.Name = "barEditReceptorTabBtn";
            this.barEditReceptorTabBtn.Size = new System.Drawing.Size(36, 23);
            this.barEditReceptorTabBtn.TabIndex = 2;
            this.barEditReceptorTabBtn.Text = "...";
            this.barEditReceptorTabBtn.Click += new System.EventHandler(this.barEditReceptorTabBtn_Click);
            // 
            // barImgReceptorTabDp
            // 
            this.barImgReceptorTabDp.BackColor = System.Drawing.SystemColors.Control;
            this.barImgReceptorTabDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.barImgReceptorTabDp.Location = new System.Drawing.Point(131, 178);
            this.barImgReceptorTabDp.Name = "barImgReceptorTabDp";
            this.barImgReceptorTabDp.Size = new System.Drawing.Size(238, 217);
            this.barImgReceptorTabDp.TabIndex = 6;
            this.barImgReceptorTabDp.TabStop = false;
            this.barImgReceptorTabDp.Text = "XXX";
            // 
            // joinTab
            // 
            this.joinTab.Controls.Add(this.groupBox10);
            this.joinTab.Location = new System.Drawing.Point(4, 22);
            this.joinTab.Name = "joinTab";
            this.joinTab.Padding = new System.Windows.Forms.Padding(3);
            this.joinTab.Size = new System.Drawing.Size(522, 538);
            this.joinTab.TabIndex = 4;
            this.joinTab.Text = "Verbinder";
            this.joinTab.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.joinEditBtn);
            this.groupBox10.Controls.Add(this.barTypeCb);
            this.groupBox10.Controls.Add(this.joinTypeCb);
            this.groupBox10.Controls.Add(this.gb5);
            this.groupBox10.Controls.Add(this.gb7);
            this.groupBox10.Controls.Add(this.gb20);
            this.groupBox10.Controls.Add(this.gb12);
            this.groupBox10.Controls.Add(this.groupBox11);
            this.groupBox10.Location = new System.Drawing.Point(6, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(507, 526);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Stoss";
            // 
            // joinEditBtn
            // 
            this.joinEditBtn.Location = new System.Drawing.Point(370, 497);
            this.joinEditBtn.Name = "joinEditBtn";
            this.joinEditBtn.Size = new System.Drawing.Size(128, 23);
            this.joinEditBtn.TabIndex = 7;
            this.joinEditBtn.Text = "Erweitert...";
            this.joinEditBtn.Click += new System.EventHandler(this.joinEditBtn_Click);
            // 
            // barTypeCb
            // 
            this.barTypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.barTypeCb.Location = new System.Drawing.Point(26, 18);
            this.barTypeCb.Name = "barTypeCb";
            this.barTypeCb.Size = new System.Drawing.Size(206, 21);
            this.barTypeCb.TabIndex = 0;
            this.barTypeCb.SelectedIndexChanged += new System.EventHandler(this.barTypeCb_SelectedIndexChanged);
            // 
            // joinTypeCb
            // 
            this.joinTypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.joinTypeCb.Location = new System.Drawing.Point(278, 18);
            this.joinTypeCb.Name = "joinTypeCb";
            this.joinTypeCb.Size = new System.Drawing.Size(206, 21);
            this.joinTypeCb.TabIndex = 1;
            this.joinTypeCb.SelectedIndexChanged += new System.EventHandler(this.joinTypeCb_SelectedIndexChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.label7);
            this.gb5.Controls.Add(this.contLstCb);
            this.gb5.Controls.Add(this.isContBgrChk);
            this.gb5.Location = new System.Drawing.Point(6, 46);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(240, 92);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Stab 2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Durchlaufend";
            // 
            // contLstCb
            // 
            this.contLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.contLstCb.Location = new System.Drawing.Point(20, 39);
            this.contLstCb.Name = "contLstCb";
            this.contLstCb.Size = new System.Drawing.Size(206, 21);
            this.contLstCb.TabIndex = 1;
            this.contLstCb.SelectedIndexChanged += new System.EventHandler(this.contLstCb_SelectedIndexChanged);
            // 
            // isContBgrChk
            // 
            this.isContBgrChk.AutoSize = true;
            this.isContBgrChk.Location = new System.Drawing.Point(20, 66);
            this.isContBgrChk.Name = "isContBgrChk";
            this.isContBgrChk.Size = new System.Drawing.Size(78, 17);
            this.isContBgrChk.TabIndex = 2;
            this.isContBgrChk.Text = "Baugruppe";
            this.isContBgrChk.UseVisualStyleBackColor = true;
            this.isContBgrChk.CheckedChanged += new System.EventHandler(this.isContBgrChk_CheckedChanged);
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.label10);
            this.gb7.Controls.Add(this.adjLstCb);
            this.gb7.Controls.Add(this.isAdjBgrChk);
            this.gb7.Location = new System.Drawing.Point(258, 46);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(240, 92);
            this.gb7.TabIndex = 3;
            this.gb7.TabStop = false;
            this.gb7.Text = "Stab 1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Stab stoßend";
            // 
            // adjLstCb
            // 
            this.adjLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.adjLstCb.Location = new System.Drawing.Point(20, 39);
            this.adjLstCb.Name = "adjLstCb";
            this.adjLstCb.Size = new System.Drawing.Size(206, 21);
            this.adjLstCb.TabIndex = 1;
            this.adjLstCb.SelectedIndexChanged += new System.EventHandler(this.adjLstCb_SelectedIndexChanged);
            // 
            // isAdjBgrChk
            // 
            this.isAdjBgrChk.AutoSize = true;
            this.isAdjBgrChk.Location = new System.Drawing.Point(20, 66);
            this.isAdjBgrChk.Name = "isAdjBgrChk";
            this.isAdjBgrChk.Size = new System.Drawing.Size(78, 17);
            this.isAdjBgrChk.TabIndex = 2;
            this.isAdjBgrChk.Text = "Baugruppe";
            this.isAdjBgrChk.UseVisualStyleBackColor = true;
            this.isAdjBgrChk.CheckedChanged += new System.EventHandler(this.isAdjBgrChk_CheckedChanged);
            // 
            // gb20
            // 
            this.gb20.Controls.Add(this.sfErrorMsg);
            this.gb20.Controls.Add(this.pictureBox8);
            this.gb20.Controls.Add(this.pictureBox9);
            this.gb20.Controls.Add(this.pictureBox5);
            this.gb20.Controls.Add(this.pictureBox6);
            this.gb20.Controls.Add(this.pictureBox7);
            this.gb20.Controls.Add(this.pictureBox4);
            this.gb20.Controls.Add(this.pictureBox3);
            this.gb20.Controls.Add(this.pictureBox2);
            this.gb20.Controls.Add(this.label13);
            this.gb20.Controls.Add(this.dist0Tb);
            this.gb20.Controls.Add(this.mode0Cb);
            this.gb20.Controls.Add(this.notch0Cb);
            this.gb20.Controls.Add(this.nRadio);
            this.gb20.Controls.Add(this.g2Radio);
            this.gb20.Controls.Add(this.zRadio);
            this.gb20.Controls.Add(this.gRadio);
            this.gb20.Controls.Add(this.s2Radio);
            this.gb20.Controls.Add(this.sRadio);
            this.gb20.Controls.Add(this._0Radio);
            this.gb20.Controls.Add(this._1Radio);
            this.gb20.Controls.Add(this.xRadio);
            this.gb20.Location = new System.Drawing.Point(258, 144);
            this.gb20.Name = "gb20";
            this.gb20.Size = new System.Drawing.Size(240, 347);
            this.gb20.TabIndex = 6;
            this.gb20.TabStop = false;
            this.gb20.Text = "Zuschnitt";
            // 
            // sfErrorMsg
            // 
            this.sfErrorMsg.AutoSize = true;
            this.sfErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sfErrorMsg.Location = new System.Drawing.Point(2, 233);
            this.sfErrorMsg.Name = "sfErrorMsg";
            this.sfErrorMsg.Size = new System.Drawing.Size(35, 29);
            this.sfErrorMsg.TabIndex = 9;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_G2;
            this.pictureBox8.Location = new System.Drawing.Point(193, 181);
            this.pictureBox8.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(32, 20);
            this.pictureBox8.TabIndex = 25;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_S2;
            this.pictureBox9.Location = new System.Drawing.Point(193, 158);
            this.pictureBox9.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(32, 20);
            this.pictureBox9.TabIndex = 24;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_G;
            this.pictureBox5.Location = new System.Drawing.Point(193, 135);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 20);
            this.pictureBox5.TabIndex = 23;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_1;
            this.pictureBox6.Location = new System.Drawing.Point(193, 112);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 20);
            this.pictureBox6.TabIndex = 22;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_0;
            this.pictureBox7.Location = new System.Drawing.Point(193, 89);
            this.pictureBox7.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 20);
            this.pictureBox7.TabIndex = 21;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_X;
            this.pictureBox4.Location = new System.Drawing.Point(193, 66);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 20);
            this.pictureBox4.TabIndex = 20;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_S;
            this.pictureBox3.Location = new System.Drawing.Point(193, 43);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 20);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_Z;
            this.pictureBox2.Location = new System.Drawing.Point(193, 20);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 20);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 262);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(46, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Abstand";
            // 
            // dist0Tb
            // 
            this.dist0Tb.Location = new System.Drawing.Point(112, 262);
            this.dist0Tb.Name = "dist0Tb";
            this.dist0Tb.Size = new System.Drawing.Size(100, 20);
            this.dist0Tb.TabIndex = 11;
            this.dist0Tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist0Tb_Validating);
            // 
            // mode0Cb
            // 
            this.mode0Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode0Cb.Location = new System.Drawing.Point(112, 288);
            this.mode0Cb.Name = "mode0Cb";
            this.mode0Cb.Size = new System.Drawing.Size(100, 21);
            this.mode0Cb.TabIndex = 12;
            this.mode0Cb.SelectedIndexChanged += new System.EventHandler(this.mode0Cb_SelectedIndexChanged);
            // 
            // notch0Cb
            // 
            this.notch0Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notch0Cb.Location = new System.Drawing.Point(112, 315);
            this.notch0Cb.Name = "notch0Cb";
            this.notch0Cb.Size = new System.Drawing.Size(100, 21);
            this.notch0Cb.TabIndex = 13;
            this.notch0Cb.SelectedIndexChanged += new System.EventHandler(this.notch0Cb_SelectedIndexChanged);
            // 
            // nRadio
            // 
            this.nRadio.AutoSize = true;
            this.nRadio.Location = new System.Drawing.Point(21, 204);
            this.nRadio.Name = "nRadio";
            this.nRadio.Size = new System.Drawing.Size(46, 17);
            this.nRadio.TabIndex = 8;
            this.nRadio.Text = "Kein";
            this.nRadio.Click += new System.EventHandler(this.nRadio_Click);
            // 
            // g2Radio
            // 
            this.g2Radio.AutoSize = true;
            this.g2Radio.Location = new System.Drawing.Point(21, 181);
            this.g2Radio.Name = "g2Radio";
            this.g2Radio.Size = new System.Drawing.Size(95, 17);
            this.g2Radio.TabIndex = 7;
            this.g2Radio.Text = "Gehrungsstoss";
            this.g2Radio.Click += new System.EventHandler(this.g2Radio_Click);
            // 
            // zRadio
            // 
            this.zRadio.AutoSize = true;
            this.zRadio.Location = new System.Drawing.Point(21, 20);
            this.zRadio.Name = "zRadio";
            this.zRadio.Size = new System.Drawing.Size(90, 17);
            this.zRadio.TabIndex = 0;
            this.zRadio.Text = "Stoss profiliert";
            this.zRadio.Click += new System.EventHandler(this.zRadio_Click);
            // 
            // gRadio
            // 
            this.gRadio.AutoSize = true;
            this.gRadio.Location = new System.Drawing.Point(21, 135);
            this.gRadio.Name = "gRadio";
            this.gRadio.Size = new System.Drawing.Size(66, 17);
            this.gRadio.TabIndex = 5;
            this.gRadio.Text = "Gehrung";
            this.gRadio.Click += new System.EventHandler(this.gRadio_Click);
            // 
            // s2Radio
            // 
            this.s2Radio.AutoSize = true;
            this.s2Radio.Location = new System.Drawing.Point(21, 158);
            this.s2Radio.Name = "s2Radio";
            this.s2Radio.Size = new System.Drawing.Size(59, 17);
            this.s2Radio.TabIndex = 6;
            this.s2Radio.Text = "Schräg";
            this.s2Radio.Click += new System.EventHandler(this.s2Radio_Click);
            // 
            // sRadio
            // 
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new System.Drawing.Point(21, 43);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new System.Drawing.Size(128, 17);
            this.sRadio.TabIndex = 1;
            this.sRadio.Text = "Durchlaufend profiliert";
            this.sRadio.Click += new System.EventHandler(this.sRadio_Click);
            // 
            // _0Radio
            // 
            this._0Radio.AutoSize = true;
            this._0Radio.Location = new System.Drawing.Point(21, 89);
            this._0Radio.Name = "_0Radio";
            this._0Radio.Size = new System.Drawing.Size(74, 17);
            this._0Radio.TabIndex = 3;
            this._0Radio.Text = "Stoss glatt";
            this._0Radio.Click += new System.EventHandler(this._0Radio_Click);
            // 
            // _1Radio
            // 
            this._1Radio.AutoSize = true;
            this._1Radio.Location = new System.Drawing.Point(21, 112);
            this._1Radio.Name = "_1Radio";
            this._1Radio.Size = new System.Drawing.Size(112, 17);
            this._1Radio.TabIndex = 4;
            this._1Radio.Text = "Durchlaufend glatt";
            this._1Radio.Click += new System.EventHandler(this._1Radio_Click);
            // 
            // xRadio
            // 
            this.xRadio.AutoSize = true;
            this.xRadio.Location = new System.Drawing.Point(21, 66);
            this.xRadio.Name = "xRadio";
            this.xRadio.Size = new System.Drawing.Size(129, 17);
            this.xRadio.TabIndex = 2;
            this.xRadio.Text = "Durchlaufend geklinkt";
            this.xRadio.Click += new System.EventHandler(this.xRadio_Click);
            // 
            // gb12
            // 
            this.gb12.Controls.Add(this.cutLstLb);
            this.gb12.Location = new System.Drawing.Point(6, 144);
            this.gb12.Name = "gb12";
            this.gb12.Size = new System.Drawing.Size(240, 151);
            this.gb12.TabIndex = 4;
            this.gb12.TabStop = false;
            this.gb12.Text = "Klasse";
            // 
            // cutLstLb
            // 
            this.cutLstLb.Location = new System.Drawing.Point(20, 19);
            this.cutLstLb.Name = "cutLstLb";
            this.cutLstLb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.cutLstLb.Size = new System.Drawing.Size(206, 121);
            this.cutLstLb.TabIndex = 0;
            this.cutLstLb.SelectedIndexChanged += new System.EventHandler(this.cutLstLb_SelectedIndexChanged);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.ktErrorMsg);
            this.groupBox11.Controls.Add(this.wChk);
            this.groupBox11.Controls.Add(this.lbl18);
            this.groupBox11.Controls.Add(this.dist1Tb);
            this.groupBox11.Controls.Add(this.mode1Cb);
            this.groupBox11.Controls.Add(this.notch1Cb);
            this.groupBox11.Location = new System.Drawing.Point(6, 335);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(240, 156);
            this.groupBox11.TabIndex = 5;
            this.groupBox11.TabStop = false;
            // 
            // ktErrorMsg
            // 
            this.ktErrorMsg.AutoSize = true;
            this.ktErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ktErrorMsg.Location = new System.Drawing.Point(14, 42);
            this.ktErrorMsg.Name = "ktErrorMsg";
            this.ktErrorMsg.Size = new System.Drawing.Size(35, 29);
            this.ktErrorMsg.TabIndex = 1;
            // 
            // wChk
            // 
            this.wChk.AutoSize = true;
            this.wChk.Location = new System.Drawing.Point(20, 20);
            this.wChk.Name = "wChk";
            this.wChk.Size = new System.Drawing.Size(92, 17);
            this.wChk.TabIndex = 0;
            this.wChk.Text = "Wechselseitig";
            this.wChk.UseVisualStyleBackColor = true;
            this.wChk.CheckedChanged += new System.EventHandler(this.wChk_CheckedChanged);
            // 
            // lbl18
            // 
            this.lbl18.AutoSize = true;
            this.lbl18.Location = new System.Drawing.Point(20, 71);
            this.lbl18.Name = "lbl18";
            this.lbl18.Size = new System.Drawing.Size(46, 13);
            this.lbl18.TabIndex = 2;
            this.lbl18.Text = "Abstand";
            // 
            // dist1Tb
            // 
            this.dist1Tb.Location = new System.Drawing.Point(126, 71);
            this.dist1Tb.Name = "dist1Tb";
            this.dist1Tb.Size = new System.Drawing.Size(100, 20);
            this.dist1Tb.TabIndex = 3;
            this.dist1Tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist1Tb_Validating);
            // 
            // mode1Cb
            // 
            this.mode1Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode1Cb.Location = new System.Drawing.Point(126, 97);
            this.mode1Cb.Name = "mode1Cb";
            this.mode1Cb.Size = new System.Drawing.Size(100, 21);
            this.mode1Cb.TabIndex = 4;
            this.mode1Cb.SelectedIndexChanged += new System.EventHandler(this.mode1Cb_SelectedIndexChanged);
            // 
            // notch1Cb
            // 
            this.notch1Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notch1Cb.Location = new System.Drawing.Point(126, 124);
            this.notch1Cb.Name = "notch1Cb";
            this.notch1Cb.Size = new System.Drawing.Size(100, 21);
            this.notch1Cb.TabIndex = 5;
            this.notch1Cb.SelectedIndexChanged += new System.EventHandler(this.notch1Cb_SelectedIndexChanged);
            // 
            // rasterTab
            // 
            this.rasterTab.Controls.Add(this.gbRaster);
            this.rasterTab.Location = new System.Drawing.Point(4, 22);
            this.rasterTab.Name = "rasterTab";
            this.rasterTab.Padding = new System.Windows.Forms.Padding(3);
            this.rasterTab.Size = new System.Drawing.Size(522, 538);
            this.rasterTab.TabIndex = 7;
            this.rasterTab.Text = "Baugruppen";
            this.rasterTab.UseVisualStyleBackColor = true;
            // 
            // gbRaster
            // 
            this.gbRaster.Controls.Add(this.rstLstLbl);
            this.gbRaster.Controls.Add(this.barLstLbl);
            this.gbRaster.Controls.Add(this.barImgDp);
            this.gbRaster.Controls.Add(this.rstImgDp);
            this.gbRaster.Controls.Add(this.rstLb);
            this.gbRaster.Controls.Add(this.errMsg);
            this.gbRaster.Controls.Add(this.barLstLb);
            this.gbRaster.Location = new System.Drawing.Point(6, 6);
            this.gbRaster.Name = "gbRaster";
            this.gbRaster.Size = new System.Drawing.Size(506, 526);
            this.gbRaster.TabIndex = 0;
            this.gbRaster.TabStop = false;
            this.gbRaster.Text = "Anordnung anwenden";
            // 
            // rstLstLbl
            // 
            this.rstLstLbl.AutoSize = true;
            this.rstLstLbl.Location = new System.Drawing.Point(13, 192);
            this.rstLstLbl.Name = "rstLstLbl";
            this.rstLstLbl.Size = new System.Drawing.Size(71, 13);
            this.rstLstLbl.TabIndex = 6;
            this.rstLstLbl.Text = "Anordnungen";
            // 
            // barLstLbl
            // 
            this.barLstLbl.AutoSize = true;
            this.barLstLbl.Location = new System.Drawing.Point(13, 19);
            this.barLstLbl.Name = "barLstLbl";
            this.barLstLbl.Size = new System.Drawing.Size(80, 13);
            this.barLstLbl.TabIndex = 5;
            this.barLstLbl.Text = "Stabbaugruppe";
            // 
            // barImgDp
            // 
            this.barImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.barImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.barImgDp.Location = new System.Drawing.Point(325, 369);
            this.barImgDp.Name = "barImgDp";
            this.barImgDp.Size = new System.Drawing.Size(162, 147);
            this.barImgDp.TabIndex = 4;
            this.barImgDp.TabStop = false;
            // 
            // rstImgDp
            // 
            this.rstImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.rstImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.rstImgDp.Location = new System.Drawing.Point(16, 369);
            this.rstImgDp.Name = "rstImgDp";
            this.rstImgDp.Size = new System.Drawing.Size(303, 147);
            this.rstImgDp.TabIndex = 3;
            this.rstImgDp.TabStop = false;
            // 
            // rstLb
            // 
            this.rstLb.ContextMenuStrip = this.contextMnu;
            this.rstLb.FormattingEnabled = true;
            this.rstLb.Location = new System.Drawing.Point(16, 213);
            this.rstLb.Name = "rstLb";
            this.rstLb.Size = new System.Drawing.Size(471, 147);
            this.rstLb.TabIndex = 2;
            this.rstLb.SelectedIndexChanged += new System.EventHandler(this.rstLb_SelectedIndexChanged);
            // 
            // contextMnu
            // 
            this.contextMnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMnu,
            this.remContextMnu,
            this.editContextMnu});
            this.contextMnu.Name = "contextMnu";
            this.contextMnu.Size = new System.Drawing.Size(123, 70);
            this.contextMnu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMnu_Opening);
            // 
            // addContextMnu
            // 
            this.addContextMnu.Name = "addContextMnu";
            this.addContextMnu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addContextMnu.ShowShortcutKeys = false;
            this.addContextMnu.Size = new System.Drawing.Size(122, 22);
            this.addContextMnu.Text = "Hinzu";
            this.addContextMnu.Click += new System.EventHandler(this.addContextMnu_Click);
            // 
            // remContextMnu
            // 
            this.remContextMnu.Name = "remContextMnu";
            this.remContextMnu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.remContextMnu.ShowShortcutKeys = false;
            this.remContextMnu.Size = new System.Drawing.Size(122, 22);
            this.remContextMnu.Text = "Entf";
            this.remContextMnu.Click += new System.EventHandler(this.remContextMnu_Click);
            // 
            // editContextMnu
            // 
            this.editContextMnu.Name = "editContextMnu";
            this.editContextMnu.Size = new System.Drawing.Size(122, 22);
            this.editContextMnu.Text = "Ändern...";
            this.editContextMnu.Click += new System.EventHandler(this.editContextMnu_Click);
            // 
            // errMsg
            // 
            this.errMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errMsg.Location = new System.Drawing.Point(16, 185);
            this.errMsg.Name = "errMsg";
            this.errMsg.Size = new System.Drawing.Size(471, 26);
            this.errMsg.TabIndex = 1;
            // 
            // barLstLb
            // 
            this.barLstLb.FormattingEnabled = true;
            this.barLstLb.Location = new System.Drawing.Point(16, 37);
            this.barLstLb.Name = "barLstLb";
            this.barLstLb.Size = new System.Drawing.Size(471, 147);
            this.barLstLb.TabIndex = 0;
            this.barLstLb.SelectedIndexChanged += new System.EventHandler(this.barLstLb_SelectedIndexChanged);
            // 
            // panelTab
            // 
            this.panelTab.Controls.Add(this.groupBox8);
            this.panelTab.Controls.Add(this.groupBox9);
            this.panelTab.Controls.Add(this.auditBtn);
            this.panelTab.Location = new System.Drawing.Point(4, 22);
            this.panelTab.Name = "panelTab";
            this.panelTab.Padding = new System.Windows.Forms.Padding(3);
            this.panelTab.Size = new System.Drawing.Size(522, 538);
            this.panelTab.TabIndex = 5;
            this.panelTab.Text = "Füllung";
            this.panelTab.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.infillsLb);
            this.groupBox8.Location = new System.Drawing.Point(6, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(510, 140);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Füllung";
            // 
            // infillsLb
            // 
            this.infillsLb.Location = new System.Drawing.Point(6, 19);
            this.infillsLb.Name = "infillsLb";
            this.infillsLb.Size = new System.Drawing.Size(498, 108);
            this.infillsLb.TabIndex = 0;
            this.infillsLb.SelectedIndexChanged += new System.EventHandler(this.infillsLb_SelectedIndexChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.panImgDp);
            this.groupBox9.Controls.Add(this.isPanelChk);
            this.groupBox9.Controls.Add(this.panLabelLbl);
            this.groupBox9.Controls.Add(this.panEditBtn);
            this.groupBox9.Location = new System.Drawing.Point(6, 152);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(510, 199);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Zuordnung";
            // 
            // panImgDp
            // 
            this.panImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.panImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.panImgDp.Location = new System.Drawing.Point(6, 51);
            this.panImgDp.Name = "panImgDp";
            this.panImgDp.Size = new System.Drawing.Size(498, 142);
            this.panImgDp.TabIndex = 0;
            this.panImgDp.TabStop = false;
            this.panImgDp.Text = "XXX";
            // 
            // isPanelChk
            // 
            this.isPanelChk.AutoSize = true;
            this.isPanelChk.Location = new System.Drawing.Point(20, 20);
            this.isPanelChk.Name = "isPanelChk";
            this.isPanelChk.Size = new System.Drawing.Size(15, 14);
            this.isPanelChk.TabIndex = 0;
            this.isPanelChk.UseVisualStyleBackColor = true;
            this.isPanelChk.CheckedChanged += new System.EventHandler(this.isPanelChk_CheckedChanged);
            // 
            // panLabelLbl
            // 
            this.panLabelLbl.AutoSize = true;
            this.panLabelLbl.Location = new System.Drawing.Point(126, 20);
            this.panLabelLbl.Name = "panLabelLbl";
            this.panLabelLbl.Size = new System.Drawing.Size(29, 13);
            this.panLabelLbl.TabIndex = 1;
            this.panLabelLbl.Text = "label";
            // 
            // panEditBtn
            // 
            this.panEditBtn.Location = new System.Drawing.Point(468, 15);
            this.panEditBtn.Name = "panEditBtn";
            this.panEditBtn.Size = new System.Drawing.Size(36, 23);
            this.panEditBtn.TabIndex = 2;
            this.panEditBtn.Text = "...";
            this.panEditBtn.Click += new System.EventHandler(this.panEditBtn_Click);
            // 
            // auditBtn
            // 
            this.auditBtn.Location = new System.Drawing.Point(396, 367);
            this.auditBtn.Name = "auditBtn";
            this.auditBtn.Size = new System.Drawing.Size(120, 23);
            this.auditBtn.TabIndex = 3;
            this.auditBtn.Text = "Prüfung...";
            this.auditBtn.Click += new System.EventHandler(this.auditBtn_Click);
            // 
            // objLabelLbl
            // 
            this.objLabelLbl.AutoSize = true;
            this.objLabelLbl.Location = new System.Drawing.Point(18, 18);
            this.objLabelLbl.Name = "objLabelLbl";
            this.objLabelLbl.Size = new System.Drawing.Size(28, 13);
            this.objLabelLbl.TabIndex = 1;
            this.objLabelLbl.Text = "XXX";
            // 
            // imgDp
            // 
            this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(21, 45);
            this.imgDp.MinimumSize = new System.Drawing.Size(443, 528);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(443, 528);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // frontBtn
            // 
            this.frontBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front__to_front;
            this.frontBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frontBtn.Location = new System.Drawing.Point(404, 9);
            this.frontBtn.Name = "frontBtn";
            this.frontBtn.Size = new System.Drawing.Size(30, 30);
            this.frontBtn.TabIndex = 48;
            this.frontBtn.UseVisualStyleBackColor = true;
            this.frontBtn.Click += new System.EventHandler(this.frontBtn_Click);
            // 
            // FrontPlusDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 612);
            this.Controls.Add(this.frontBtn);
            this.Controls.Add(this.objLabelLbl);
            this.Controls.Add(this.imgDp);
            this.Controls.Add(this.TabCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1020, 650);
            this.Name = "FrontPlusDlg";
            this.Text = "Fassadenelement";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.objLabelLbl, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.frontBtn, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.mullionTab.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            this.gb11.ResumeLayout(false);
            this.gb11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgMullionTabDp)).EndInit();
            this.transomTab.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgTransomTabDp)).EndInit();
            this.receptorTab.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgReceptorTabDp)).EndInit();
            this.joinTab.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb20.ResumeLayout(false);
            this.gb20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gb12.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.rasterTab.ResumeLayout(false);
            this.gbRaster.ResumeLayout(false);
            this.gbRaster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barImgDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rstImgDp)).EndInit();
            this.contextMnu.ResumeLayout(false);
            this.panelTab.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panImgDp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
