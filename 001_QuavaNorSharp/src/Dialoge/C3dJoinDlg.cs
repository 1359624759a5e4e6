/*
 * Edits the JOIN object that Cpl.Main.editObj reports as under edit, on three tabs: cut settings
 * per cut class for the two bar ends, assemblies attached to each end, and administrative data
 * such as label, country and order. Most event handlers only pass a string key to action0,
 * cutAction, bgrAction or adminAction. Each of these opens the JOIN data read-write, applies the
 * change and, for most keys, calls the matching defaults method to refill the controls from the
 * stored data. Values shared between calls are kept in the *C3D_JOIN* config section (MODE, BAR1,
 * BAR2, AX1, AX2, ACT_CLASS, COUNTRY, LNODES), not in fields. While a defaults method fills
 * controls it raises m_defaults_is_running, so the change events those fills cause return at once
 * from the action methods. joinMenu is the entry point: it snapshots the data, opens the dialog on
 * the cutting tab and writes the snapshot back when m_ret comes back as 0.
 */
namespace QuavaNorSharp.Dialoge
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Cpl_Net;
    using Cpl = Cpl_Net;
    using Ath = Ath_Net;
    using QuavaNorSharp.Basics;
    using QuavaNorSharp.Controls;

    /// <summary>
    /// Members used here but not declared in this class, such as btn_OK, btn_Cancel, panel4,
    /// RSC_MAP, m_ret, m_helpTopic, m_bez and m_defaults_is_running, are inherited through CplForm.
    /// </summary>
    public class C3dJoinDlg : CplForm
    {
        /// <summary>
        /// m_isInitialized is set only after InitializeComponent has created, laid out and wired
        /// all the controls.
        /// </summary>
        public C3dJoinDlg()
        {
            InitializeComponent();

            this.m_isInitialized = true;
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the cutting, assemblies and administration tabs in that order. Its
        /// SelectedIndexChanged handler stores the shown tab as MODE in *C3D_JOIN* and refills that
        /// tab, and DlgInit opens whichever tab MODE names.
        /// </summary>
        private System.Windows.Forms.TabControl tabCtrl;
        private System.Windows.Forms.TabPage cuttingTab;
        private System.Windows.Forms.TabPage bgrTab;
        private System.Windows.Forms.TabPage adminTab;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Each cut radio sends one cut code from its Click handler: zRadio Z, sRadio S, xRadio X,
        /// _0Radio 0, _1Radio 1, gRadio G, s2Radio /, g2Radio &lt; and nRadio N. cutDefaults checks
        /// them by position against the same codes, so its code list and its radio array must keep
        /// the same order.
        /// </summary>
        private System.Windows.Forms.RadioButton nRadio;
        private System.Windows.Forms.RadioButton g2Radio;
        private System.Windows.Forms.RadioButton zRadio;
        private System.Windows.Forms.RadioButton gRadio;
        private System.Windows.Forms.RadioButton s2Radio;
        private System.Windows.Forms.RadioButton sRadio;
        private System.Windows.Forms.RadioButton _0Radio;
        private System.Windows.Forms.RadioButton _1Radio;
        private System.Windows.Forms.RadioButton xRadio;
        private System.Windows.Forms.GroupBox gb4;
        /// <summary>
        /// Multi-select list whose item i is the label of the i-th entry of the sorted CLASSES
        /// array. cutAction turns selected indices back into class names through that same sorted
        /// array, so both orders must stay equal.
        /// </summary>
        private System.Windows.Forms.ListBox cutLb;
        private System.Windows.Forms.GroupBox gb5;
        private QuavaNorSharp.Controls.CplErrorMsg ktErrorMsg;
        private System.Windows.Forms.CheckBox wChk;
        private System.Windows.Forms.Label dist2Lbl;
        private QuavaNorSharp.Controls.cplTextBox dist2Tb;
        private QuavaNorSharp.Controls.CplComboBox mode2Cb;
        /// <summary>
        /// notch2Cb lists the notches of bar 1 (notchList1) and notch1Cb those of bar 2
        /// (notchList2). cutDefaults0, cutAction and cutDefaults all keep this crossing when they
        /// fill, read and select the two combos.
        /// </summary>
        private QuavaNorSharp.Controls.CplComboBox notch2Cb;
        private System.Windows.Forms.Label objLabelLbl;
        /// <summary>
        /// Item i is the label of cutAll[i] from MatMgr.cutAll. cutAction and cutDefaults therefore
        /// find the chosen cut class by indexing a fresh cutAll result with the combo index.
        /// </summary>
        private QuavaNorSharp.Controls.CplComboBox cutLstCb;
        private System.Windows.Forms.Button cutRemBtn;
        private System.Windows.Forms.Button cutAddBtn;
        private System.Windows.Forms.Label mode2Txt;
        private System.Windows.Forms.Button cutline1Btn;
        private System.Windows.Forms.Label mode1Txt;
        private QuavaNorSharp.Controls.CplErrorMsg sfErrorMsg;
        private System.Windows.Forms.Label dist1Lbl;
        private QuavaNorSharp.Controls.cplTextBox dist1Tb;
        private QuavaNorSharp.Controls.CplComboBox mode1Cb;
        private QuavaNorSharp.Controls.CplComboBox notch1Cb;
        private System.Windows.Forms.Button cutline2Btn;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.Button bgr2RestoreBtn;
        private QuavaNorSharp.Controls.CplDisplayImage bgr2ImgDp;
        private System.Windows.Forms.Label lbl100;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.GroupBox gb9;
        private QuavaNorSharp.Controls.CplProdSysLabel folderLbl;
        private QuavaNorSharp.Controls.CplLabelTextBox joinLabelTb;
        private QuavaNorSharp.Controls.CplLabelEditButton labelEditBtn;
        private QuavaNorSharp.Controls.CplCountryComboBox joinCountryCb;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.Button restoreBtn;
        private System.Windows.Forms.Label lbl101;
        private QuavaNorSharp.Controls.CplNameLabel joinNameLbl;
        private System.Windows.Forms.GroupBox groupBox1;
        private QuavaNorSharp.Controls.CplScrollLabel bgr1LabelLbl;
        private QuavaNorSharp.Controls.CplDisplayImage bgr1ImgDp;
        private System.Windows.Forms.Button bgr1RestoreBtn;
        private QuavaNorSharp.Controls.CplScrollLabel bgr2LabelLbl;
        private System.Windows.Forms.GroupBox groupBox2;
        private QuavaNorSharp.Controls.CplDisplayImage bgr1aImgDp;
        private System.Windows.Forms.Button bgr1aRestoreBtn;
        private System.Windows.Forms.GroupBox groupBox3;
        private QuavaNorSharp.Controls.CplDisplayImage bgr2aImgDp;
        private System.Windows.Forms.Button bgr2aRestoreBtn;
        /// <summary>
        /// Asymmetric assembly switches for end 1 and end 2. bgrDefaults sets their text to the
        /// label of the assigned asymmetric assembly, or clears it when none is assigned.
        /// </summary>
        private System.Windows.Forms.CheckBox isBgr1aChk;
        private System.Windows.Forms.CheckBox isBgr2aChk;
        private System.Windows.Forms.GroupBox gb1;
        private QuavaNorSharp.Controls.CplComboBox typCb;
        private System.Windows.Forms.Label typLbl;
        private System.Windows.Forms.CheckBox lnodesChk;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Label bar2Lbl;
        /// <summary>
        /// isBgr2Chk and isBgr1Chk on the cutting tab start disabled and have no handler. They only
        /// mirror the *Chk1 boxes on the assemblies tab, which are the boxes bgrAction reads.
        /// </summary>
        private System.Windows.Forms.CheckBox isBgr2Chk;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.Label bar1Lbl;
        private System.Windows.Forms.CheckBox isBgr1Chk;
        private System.Windows.Forms.GroupBox gb11;
        /// <summary>
        /// Assemblies-tab twin of typCb. defaults0 fills, enables and selects both combos from the
        /// same type list and the same rule.
        /// </summary>
        private QuavaNorSharp.Controls.CplComboBox typCb1;
        private System.Windows.Forms.Label typLbl1;
        private System.Windows.Forms.CheckBox lnodesChk1;
        private System.Windows.Forms.GroupBox gb21;
        private System.Windows.Forms.Label bar2Lbl1;
        private System.Windows.Forms.CheckBox isBgr2Chk1;
        private System.Windows.Forms.GroupBox gb31;
        private System.Windows.Forms.Label bar1Lbl1;
        private System.Windows.Forms.CheckBox isBgr1Chk1;
        /// <summary>
        /// Reference axis choice. bgrDefaults fills and enables it only for a T joint whose two
        /// axis joints both carry VNODES, and bgrAction stores the chosen key as ORIENT.
        /// </summary>
        private QuavaNorSharp.Controls.CplComboBox axisCb;
        private System.Windows.Forms.Label axisTxtLbl;
        private System.Windows.Forms.Button orderBtn;
        private System.Windows.Forms.Label orderLbl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose, then hands the
            // remaining cleanup to CplForm.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the three tabs and their controls, plus all event wiring. Two
        /// handlers are shared: typCb and typCb1 both use typCb_SelectedIndexChanged, and lnodesChk
        /// and lnodesChk1 both use lnodesChk_CheckedChanged. The cut radios are wired to Click, not
        /// CheckedChanged, so cutDefaults can set their Checked state from data without sending a
        /// cut code. panel4 comes from the base form and is only placed here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C3dJoinDlg));
            this.tabCtrl = new System.Windows.Forms.TabControl();
            this.cuttingTab = new System.Windows.Forms.TabPage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.typCb = new QuavaNorSharp.Controls.CplComboBox();
            this.typLbl = new System.Windows.Forms.Label();
            this.lnodesChk = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.bar2Lbl = new System.Windows.Forms.Label();
            this.isBgr2Chk = new System.Windows.Forms.CheckBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.bar1Lbl = new System.Windows.Forms.Label();
            this.isBgr1Chk = new System.Windows.Forms.CheckBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.cutline1Btn = new System.Windows.Forms.Button();
            this.mode1Txt = new System.Windows.Forms.Label();
            this.sfErrorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.dist1Lbl = new System.Windows.Forms.Label();
            this.dist1Tb = new QuavaNorSharp.Controls.cplTextBox();
            this.mode1Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.notch1Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.nRadio = new System.Windows.Forms.RadioButton();
            this.g2Radio = new System.Windows.Forms.RadioButton();
            this.zRadio = new System.Windows.Forms.RadioButton();
            this.gRadio = new System.Windows.Forms.RadioButton();
            this.s2Radio = new System.Windows.Forms.RadioButton();
            this.sRadio = new System.Windows.Forms.RadioButton();
            this._0Radio = new System.Windows.Forms.RadioButton();
            this._1Radio = new System.Windows.Forms.RadioButton();
            this.xRadio = new System.Windows.Forms.RadioButton();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.cutRemBtn = new System.Windows.Forms.Button();
            this.cutAddBtn = new System.Windows.Forms.Button();
            this.cutLstCb = new QuavaNorSharp.Controls.CplComboBox();
            this.cutLb = new System.Windows.Forms.ListBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.cutline2Btn = new System.Windows.Forms.Button();
            this.mode2Txt = new System.Windows.Forms.Label();
            this.ktErrorMsg = new QuavaNorSharp.Controls.CplErrorMsg();
            this.wChk = new System.Windows.Forms.CheckBox();
            this.dist2Lbl = new System.Windows.Forms.Label();
            this.dist2Tb = new QuavaNorSharp.Controls.cplTextBox();
            this.mode2Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.notch2Cb = new QuavaNorSharp.Controls.CplComboBox();
            this.bgrTab = new System.Windows.Forms.TabPage();
            this.axisCb = new QuavaNorSharp.Controls.CplComboBox();
            this.axisTxtLbl = new System.Windows.Forms.Label();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.typCb1 = new QuavaNorSharp.Controls.CplComboBox();
            this.typLbl1 = new System.Windows.Forms.Label();
            this.lnodesChk1 = new System.Windows.Forms.CheckBox();
            this.gb21 = new System.Windows.Forms.GroupBox();
            this.bar2Lbl1 = new System.Windows.Forms.Label();
            this.isBgr2Chk1 = new System.Windows.Forms.CheckBox();
            this.gb31 = new System.Windows.Forms.GroupBox();
            this.bar1Lbl1 = new System.Windows.Forms.Label();
            this.isBgr1Chk1 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.isBgr1aChk = new System.Windows.Forms.CheckBox();
            this.bgr1aImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.bgr1aRestoreBtn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.isBgr2aChk = new System.Windows.Forms.CheckBox();
            this.bgr2aImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.bgr2aRestoreBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bgr1LabelLbl = new QuavaNorSharp.Controls.CplScrollLabel();
            this.bgr1ImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.bgr1RestoreBtn = new System.Windows.Forms.Button();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.bgr2LabelLbl = new QuavaNorSharp.Controls.CplScrollLabel();
            this.bgr2ImgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.bgr2RestoreBtn = new System.Windows.Forms.Button();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.orderBtn = new System.Windows.Forms.Button();
            this.orderLbl = new System.Windows.Forms.Label();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.lbl101 = new System.Windows.Forms.Label();
            this.joinNameLbl = new QuavaNorSharp.Controls.CplNameLabel();
            this.folderLbl = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.lbl100 = new System.Windows.Forms.Label();
            this.joinLabelTb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.labelEditBtn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.joinCountryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl1 = new System.Windows.Forms.Label();
            this.resetBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.objLabelLbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.tabCtrl.SuspendLayout();
            this.cuttingTab.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            this.bgrTab.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb21.SuspendLayout();
            this.gb31.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr1aImgDp)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr2aImgDp)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr1ImgDp)).BeginInit();
            this.gb7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr2ImgDp)).BeginInit();
            this.adminTab.SuspendLayout();
            this.gb9.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(301, 611);
            this.panel4.TabIndex = 0;
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.cuttingTab);
            this.tabCtrl.Controls.Add(this.bgrTab);
            this.tabCtrl.Controls.Add(this.adminTab);
            this.tabCtrl.Location = new System.Drawing.Point(12, 27);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(522, 580);
            this.tabCtrl.TabIndex = 3;
            this.tabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabCtrl_SelectedIndexChanged);
            // 
            // cuttingTab
            // 
            this.cuttingTab.Controls.Add(this.gb1);
            this.cuttingTab.Controls.Add(this.gb6);
            this.cuttingTab.Controls.Add(this.gb4);
            this.cuttingTab.Controls.Add(this.gb5);
            this.cuttingTab.Location = new System.Drawing.Point(4, 22);
            this.cuttingTab.Name = "cuttingTab";
            this.cuttingTab.Padding = new System.Windows.Forms.Padding(3);
            this.cuttingTab.Size = new System.Drawing.Size(514, 554);
            this.cuttingTab.TabIndex = 0;
            this.cuttingTab.Text = "Zuschnitt";
            this.cuttingTab.UseVisualStyleBackColor = true;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.typCb);
            this.gb1.Controls.Add(this.typLbl);
            this.gb1.Controls.Add(this.lnodesChk);
            this.gb1.Controls.Add(this.gb2);
            this.gb1.Controls.Add(this.gb3);
            this.gb1.Location = new System.Drawing.Point(6, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(502, 132);
            this.gb1.TabIndex = 3;
            this.gb1.TabStop = false;
            this.gb1.Text = "Stoß";
            // 
            // typCb
            // 
            this.typCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typCb.Location = new System.Drawing.Point(62, 15);
            this.typCb.Name = "typCb";
            this.typCb.Size = new System.Drawing.Size(100, 21);
            this.typCb.TabIndex = 1;
            this.typCb.SelectedIndexChanged += new System.EventHandler(this.typCb_SelectedIndexChanged);
            // 
            // typLbl
            // 
            this.typLbl.AutoSize = true;
            this.typLbl.Location = new System.Drawing.Point(9, 18);
            this.typLbl.Name = "typLbl";
            this.typLbl.Size = new System.Drawing.Size(25, 13);
            this.typLbl.TabIndex = 0;
            this.typLbl.Text = "Typ";
            // 
            // lnodesChk
            // 
            this.lnodesChk.AutoSize = true;
            this.lnodesChk.Location = new System.Drawing.Point(264, 17);
            this.lnodesChk.Name = "lnodesChk";
            this.lnodesChk.Size = new System.Drawing.Size(140, 17);
            this.lnodesChk.TabIndex = 2;
            this.lnodesChk.Text = "Endobjekte einbeziehen";
            this.lnodesChk.UseVisualStyleBackColor = true;
            this.lnodesChk.CheckedChanged += new System.EventHandler(this.lnodesChk_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.bar2Lbl);
            this.gb2.Controls.Add(this.isBgr2Chk);
            this.gb2.Location = new System.Drawing.Point(12, 40);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(240, 83);
            this.gb2.TabIndex = 3;
            this.gb2.TabStop = false;
            this.gb2.Text = "Stab 2";
            // 
            // bar2Lbl
            // 
            this.bar2Lbl.Location = new System.Drawing.Point(17, 20);
            this.bar2Lbl.Name = "bar2Lbl";
            this.bar2Lbl.Size = new System.Drawing.Size(211, 33);
            this.bar2Lbl.TabIndex = 0;
            this.bar2Lbl.Text = "XXX";
            // 
            // isBgr2Chk
            // 
            this.isBgr2Chk.AutoSize = true;
            this.isBgr2Chk.Enabled = false;
            this.isBgr2Chk.Location = new System.Drawing.Point(20, 56);
            this.isBgr2Chk.Name = "isBgr2Chk";
            this.isBgr2Chk.Size = new System.Drawing.Size(78, 17);
            this.isBgr2Chk.TabIndex = 1;
            this.isBgr2Chk.Text = "Baugruppe";
            this.isBgr2Chk.UseVisualStyleBackColor = true;
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.bar1Lbl);
            this.gb3.Controls.Add(this.isBgr1Chk);
            this.gb3.Location = new System.Drawing.Point(264, 40);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(228, 83);
            this.gb3.TabIndex = 4;
            this.gb3.TabStop = false;
            this.gb3.Text = "Stab 1";
            // 
            // bar1Lbl
            // 
            this.bar1Lbl.Location = new System.Drawing.Point(20, 20);
            this.bar1Lbl.Name = "bar1Lbl";
            this.bar1Lbl.Size = new System.Drawing.Size(208, 33);
            this.bar1Lbl.TabIndex = 0;
            this.bar1Lbl.Text = "XXX";
            // 
            // isBgr1Chk
            // 
            this.isBgr1Chk.AutoSize = true;
            this.isBgr1Chk.Enabled = false;
            this.isBgr1Chk.Location = new System.Drawing.Point(23, 56);
            this.isBgr1Chk.Name = "isBgr1Chk";
            this.isBgr1Chk.Size = new System.Drawing.Size(78, 17);
            this.isBgr1Chk.TabIndex = 1;
            this.isBgr1Chk.Text = "Baugruppe";
            this.isBgr1Chk.UseVisualStyleBackColor = true;
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.cutline1Btn);
            this.gb6.Controls.Add(this.mode1Txt);
            this.gb6.Controls.Add(this.sfErrorMsg);
            this.gb6.Controls.Add(this.dist1Lbl);
            this.gb6.Controls.Add(this.dist1Tb);
            this.gb6.Controls.Add(this.mode1Cb);
            this.gb6.Controls.Add(this.notch1Cb);
            this.gb6.Controls.Add(this.pictureBox8);
            this.gb6.Controls.Add(this.pictureBox9);
            this.gb6.Controls.Add(this.pictureBox5);
            this.gb6.Controls.Add(this.pictureBox6);
            this.gb6.Controls.Add(this.pictureBox7);
            this.gb6.Controls.Add(this.pictureBox4);
            this.gb6.Controls.Add(this.pictureBox3);
            this.gb6.Controls.Add(this.pictureBox2);
            this.gb6.Controls.Add(this.nRadio);
            this.gb6.Controls.Add(this.g2Radio);
            this.gb6.Controls.Add(this.zRadio);
            this.gb6.Controls.Add(this.gRadio);
            this.gb6.Controls.Add(this.s2Radio);
            this.gb6.Controls.Add(this.sRadio);
            this.gb6.Controls.Add(this._0Radio);
            this.gb6.Controls.Add(this._1Radio);
            this.gb6.Controls.Add(this.xRadio);
            this.gb6.Location = new System.Drawing.Point(270, 144);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(238, 347);
            this.gb6.TabIndex = 2;
            this.gb6.TabStop = false;
            this.gb6.Text = "Zuschnitt";
            // 
            // cutline1Btn
            // 
            this.cutline1Btn.Location = new System.Drawing.Point(190, 257);
            this.cutline1Btn.Name = "cutline1Btn";
            this.cutline1Btn.Size = new System.Drawing.Size(36, 23);
            this.cutline1Btn.TabIndex = 12;
            this.cutline1Btn.Text = "...";
            this.cutline1Btn.UseVisualStyleBackColor = true;
            this.cutline1Btn.Click += new System.EventHandler(this.cutline1Btn_Click);
            // 
            // mode1Txt
            // 
            this.mode1Txt.AutoSize = true;
            this.mode1Txt.Location = new System.Drawing.Point(12, 291);
            this.mode1Txt.Name = "mode1Txt";
            this.mode1Txt.Size = new System.Drawing.Size(39, 13);
            this.mode1Txt.TabIndex = 13;
            this.mode1Txt.Text = "Modus";
            // 
            // sfErrorMsg
            // 
            this.sfErrorMsg.AutoSize = true;
            this.sfErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sfErrorMsg.Location = new System.Drawing.Point(6, 230);
            this.sfErrorMsg.Name = "sfErrorMsg";
            this.sfErrorMsg.Size = new System.Drawing.Size(35, 29);
            this.sfErrorMsg.TabIndex = 9;
            // 
            // dist1Lbl
            // 
            this.dist1Lbl.AutoSize = true;
            this.dist1Lbl.Location = new System.Drawing.Point(12, 262);
            this.dist1Lbl.Name = "dist1Lbl";
            this.dist1Lbl.Size = new System.Drawing.Size(46, 13);
            this.dist1Lbl.TabIndex = 10;
            this.dist1Lbl.Text = "Abstand";
            // 
            // dist1Tb
            // 
            this.dist1Tb.Location = new System.Drawing.Point(84, 259);
            this.dist1Tb.Name = "dist1Tb";
            this.dist1Tb.Size = new System.Drawing.Size(100, 20);
            this.dist1Tb.TabIndex = 11;
            this.dist1Tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist1Tb_Validating);
            // 
            // mode1Cb
            // 
            this.mode1Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode1Cb.Location = new System.Drawing.Point(84, 285);
            this.mode1Cb.Name = "mode1Cb";
            this.mode1Cb.Size = new System.Drawing.Size(100, 21);
            this.mode1Cb.TabIndex = 14;
            this.mode1Cb.SelectedIndexChanged += new System.EventHandler(this.mode1Cb_SelectedIndexChanged);
            // 
            // notch1Cb
            // 
            this.notch1Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notch1Cb.Location = new System.Drawing.Point(84, 312);
            this.notch1Cb.Name = "notch1Cb";
            this.notch1Cb.Size = new System.Drawing.Size(100, 21);
            this.notch1Cb.TabIndex = 15;
            this.notch1Cb.SelectedIndexChanged += new System.EventHandler(this.notch1Cb_SelectedIndexChanged);
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_G2;
            this.pictureBox8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox8.Location = new System.Drawing.Point(196, 181);
            this.pictureBox8.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(28, 18);
            this.pictureBox8.TabIndex = 25;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_S2;
            this.pictureBox9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox9.Location = new System.Drawing.Point(196, 158);
            this.pictureBox9.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(28, 18);
            this.pictureBox9.TabIndex = 24;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_G;
            this.pictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox5.Location = new System.Drawing.Point(196, 135);
            this.pictureBox5.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(28, 18);
            this.pictureBox5.TabIndex = 23;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_1;
            this.pictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox6.Location = new System.Drawing.Point(196, 112);
            this.pictureBox6.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(28, 18);
            this.pictureBox6.TabIndex = 22;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_0;
            this.pictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox7.Location = new System.Drawing.Point(196, 89);
            this.pictureBox7.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(28, 18);
            this.pictureBox7.TabIndex = 21;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_X;
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox4.Location = new System.Drawing.Point(196, 66);
            this.pictureBox4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(28, 18);
            this.pictureBox4.TabIndex = 20;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_S;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox3.Location = new System.Drawing.Point(196, 43);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(28, 18);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Img_Z;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Location = new System.Drawing.Point(196, 20);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(28, 18);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // nRadio
            // 
            this.nRadio.AutoSize = true;
            this.nRadio.Location = new System.Drawing.Point(13, 204);
            this.nRadio.Name = "nRadio";
            this.nRadio.Size = new System.Drawing.Size(46, 17);
            this.nRadio.TabIndex = 8;
            this.nRadio.Text = "Kein";
            this.nRadio.Click += new System.EventHandler(this.nRadio_Click);
            // 
            // g2Radio
            // 
            this.g2Radio.AutoSize = true;
            this.g2Radio.Location = new System.Drawing.Point(13, 181);
            this.g2Radio.Name = "g2Radio";
            this.g2Radio.Size = new System.Drawing.Size(95, 17);
            this.g2Radio.TabIndex = 7;
            this.g2Radio.Text = "Gehrungsstoss";
            this.g2Radio.Click += new System.EventHandler(this.g2Radio_Click);
            // 
            // zRadio
            // 
            this.zRadio.AutoSize = true;
            this.zRadio.Location = new System.Drawing.Point(13, 20);
            this.zRadio.Name = "zRadio";
            this.zRadio.Size = new System.Drawing.Size(90, 17);
            this.zRadio.TabIndex = 0;
            this.zRadio.Text = "Stoss profiliert";
            this.zRadio.Click += new System.EventHandler(this.zRadio_Click);
            // 
            // gRadio
            // 
            this.gRadio.AutoSize = true;
            this.gRadio.Location = new System.Drawing.Point(13, 135);
            this.gRadio.Name = "gRadio";
            this.gRadio.Size = new System.Drawing.Size(66, 17);
            this.gRadio.TabIndex = 5;
            this.gRadio.Text = "Gehrung";
            this.gRadio.Click += new System.EventHandler(this.gRadio_Click);
            // 
            // s2Radio
            // 
            this.s2Radio.AutoSize = true;
            this.s2Radio.Location = new System.Drawing.Point(13, 158);
            this.s2Radio.Name = "s2Radio";
            this.s2Radio.Size = new System.Drawing.Size(59, 17);
            this.s2Radio.TabIndex = 6;
            this.s2Radio.Text = "Schräg";
            this.s2Radio.Click += new System.EventHandler(this.s2Radio_Click);
            // 
            // sRadio
            // 
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new System.Drawing.Point(13, 43);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new System.Drawing.Size(128, 17);
            this.sRadio.TabIndex = 1;
            this.sRadio.Text = "Durchlaufend profiliert";
            this.sRadio.Click += new System.EventHandler(this.sRadio_Click);
            // 
            // _0Radio
            // 
            this._0Radio.AutoSize = true;
            this._0Radio.Location = new System.Drawing.Point(13, 89);
            this._0Radio.Name = "_0Radio";
            this._0Radio.Size = new System.Drawing.Size(74, 17);
            this._0Radio.TabIndex = 3;
            this._0Radio.Text = "Stoss glatt";
            this._0Radio.Click += new System.EventHandler(this._0Radio_Click);
            // 
            // _1Radio
            // 
            this._1Radio.AutoSize = true;
            this._1Radio.Location = new System.Drawing.Point(13, 112);
            this._1Radio.Name = "_1Radio";
            this._1Radio.Size = new System.Drawing.Size(112, 17);
            this._1Radio.TabIndex = 4;
            this._1Radio.Text = "Durchlaufend glatt";
            this._1Radio.Click += new System.EventHandler(this._1Radio_Click);
            // 
            // xRadio
            // 
            this.xRadio.AutoSize = true;
            this.xRadio.Location = new System.Drawing.Point(13, 66);
            this.xRadio.Name = "xRadio";
            this.xRadio.Size = new System.Drawing.Size(129, 17);
            this.xRadio.TabIndex = 2;
            this.xRadio.Text = "Durchlaufend geklinkt";
            this.xRadio.Click += new System.EventHandler(this.xRadio_Click);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.cutRemBtn);
            this.gb4.Controls.Add(this.cutAddBtn);
            this.gb4.Controls.Add(this.cutLstCb);
            this.gb4.Controls.Add(this.cutLb);
            this.gb4.Location = new System.Drawing.Point(6, 144);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(252, 189);
            this.gb4.TabIndex = 0;
            this.gb4.TabStop = false;
            this.gb4.Text = "Zuschnittsklasse";
            // 
            // cutRemBtn
            // 
            this.cutRemBtn.Location = new System.Drawing.Point(139, 76);
            this.cutRemBtn.Name = "cutRemBtn";
            this.cutRemBtn.Size = new System.Drawing.Size(100, 23);
            this.cutRemBtn.TabIndex = 3;
            this.cutRemBtn.Tag = "";
            this.cutRemBtn.Text = "Entf";
            this.cutRemBtn.UseVisualStyleBackColor = true;
            this.cutRemBtn.Click += new System.EventHandler(this.cutRemBtn_Click);
            // 
            // cutAddBtn
            // 
            this.cutAddBtn.Location = new System.Drawing.Point(139, 47);
            this.cutAddBtn.Name = "cutAddBtn";
            this.cutAddBtn.Size = new System.Drawing.Size(100, 23);
            this.cutAddBtn.TabIndex = 2;
            this.cutAddBtn.Tag = "";
            this.cutAddBtn.Text = "Hinzu";
            this.cutAddBtn.UseVisualStyleBackColor = true;
            this.cutAddBtn.Click += new System.EventHandler(this.cutAddBtn_Click);
            // 
            // cutLstCb
            // 
            this.cutLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cutLstCb.Location = new System.Drawing.Point(139, 20);
            this.cutLstCb.Name = "cutLstCb";
            this.cutLstCb.Size = new System.Drawing.Size(100, 21);
            this.cutLstCb.TabIndex = 1;
            this.cutLstCb.SelectedIndexChanged += new System.EventHandler(this.cutLstCb_SelectedIndexChanged);
            // 
            // cutLb
            // 
            this.cutLb.Location = new System.Drawing.Point(6, 19);
            this.cutLb.Name = "cutLb";
            this.cutLb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.cutLb.Size = new System.Drawing.Size(122, 160);
            this.cutLb.TabIndex = 0;
            this.cutLb.SelectedIndexChanged += new System.EventHandler(this.cutLb_SelectedIndexChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.cutline2Btn);
            this.gb5.Controls.Add(this.mode2Txt);
            this.gb5.Controls.Add(this.ktErrorMsg);
            this.gb5.Controls.Add(this.wChk);
            this.gb5.Controls.Add(this.dist2Lbl);
            this.gb5.Controls.Add(this.dist2Tb);
            this.gb5.Controls.Add(this.mode2Cb);
            this.gb5.Controls.Add(this.notch2Cb);
            this.gb5.Location = new System.Drawing.Point(6, 335);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(252, 156);
            this.gb5.TabIndex = 1;
            this.gb5.TabStop = false;
            // 
            // cutline2Btn
            // 
            this.cutline2Btn.Location = new System.Drawing.Point(198, 66);
            this.cutline2Btn.Name = "cutline2Btn";
            this.cutline2Btn.Size = new System.Drawing.Size(36, 23);
            this.cutline2Btn.TabIndex = 4;
            this.cutline2Btn.Text = "...";
            this.cutline2Btn.UseVisualStyleBackColor = true;
            this.cutline2Btn.Click += new System.EventHandler(this.cutline2Btn_Click);
            // 
            // mode2Txt
            // 
            this.mode2Txt.AutoSize = true;
            this.mode2Txt.Location = new System.Drawing.Point(20, 100);
            this.mode2Txt.Name = "mode2Txt";
            this.mode2Txt.Size = new System.Drawing.Size(39, 13);
            this.mode2Txt.TabIndex = 5;
            this.mode2Txt.Text = "Modus";
            // 
            // ktErrorMsg
            // 
            this.ktErrorMsg.AutoSize = true;
            this.ktErrorMsg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ktErrorMsg.Location = new System.Drawing.Point(14, 39);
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
            // dist2Lbl
            // 
            this.dist2Lbl.AutoSize = true;
            this.dist2Lbl.Location = new System.Drawing.Point(20, 71);
            this.dist2Lbl.Name = "dist2Lbl";
            this.dist2Lbl.Size = new System.Drawing.Size(46, 13);
            this.dist2Lbl.TabIndex = 2;
            this.dist2Lbl.Text = "Abstand";
            // 
            // dist2Tb
            // 
            this.dist2Tb.Location = new System.Drawing.Point(92, 68);
            this.dist2Tb.Name = "dist2Tb";
            this.dist2Tb.Size = new System.Drawing.Size(100, 20);
            this.dist2Tb.TabIndex = 3;
            this.dist2Tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist2Tb_Validating);
            // 
            // mode2Cb
            // 
            this.mode2Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode2Cb.Location = new System.Drawing.Point(92, 94);
            this.mode2Cb.Name = "mode2Cb";
            this.mode2Cb.Size = new System.Drawing.Size(100, 21);
            this.mode2Cb.TabIndex = 6;
            this.mode2Cb.SelectedIndexChanged += new System.EventHandler(this.mode2Cb_SelectedIndexChanged);
            // 
            // notch2Cb
            // 
            this.notch2Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notch2Cb.Location = new System.Drawing.Point(92, 121);
            this.notch2Cb.Name = "notch2Cb";
            this.notch2Cb.Size = new System.Drawing.Size(100, 21);
            this.notch2Cb.TabIndex = 7;
            this.notch2Cb.SelectedIndexChanged += new System.EventHandler(this.notch2Cb_SelectedIndexChanged);
            // 
            // bgrTab
            // 
            this.bgrTab.Controls.Add(this.axisCb);
            this.bgrTab.Controls.Add(this.axisTxtLbl);
            this.bgrTab.Controls.Add(this.gb11);
            this.bgrTab.Controls.Add(this.groupBox2);
            this.bgrTab.Controls.Add(this.groupBox3);
            this.bgrTab.Controls.Add(this.groupBox1);
            this.bgrTab.Controls.Add(this.gb7);
            this.bgrTab.Location = new System.Drawing.Point(4, 22);
            this.bgrTab.Name = "bgrTab";
            this.bgrTab.Padding = new System.Windows.Forms.Padding(3);
            this.bgrTab.Size = new System.Drawing.Size(514, 554);
            this.bgrTab.TabIndex = 1;
            this.bgrTab.Text = "Baugruppen";
            this.bgrTab.UseVisualStyleBackColor = true;
            // 
            // axisCb
            // 
            this.axisCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.axisCb.Location = new System.Drawing.Point(344, 144);
            this.axisCb.Name = "axisCb";
            this.axisCb.Size = new System.Drawing.Size(158, 21);
            this.axisCb.TabIndex = 7;
            this.axisCb.SelectedIndexChanged += new System.EventHandler(this.axisCb_SelectedIndexChanged);
            // 
            // axisTxtLbl
            // 
            this.axisTxtLbl.AutoSize = true;
            this.axisTxtLbl.Location = new System.Drawing.Point(266, 147);
            this.axisTxtLbl.Name = "axisTxtLbl";
            this.axisTxtLbl.Size = new System.Drawing.Size(37, 13);
            this.axisTxtLbl.TabIndex = 6;
            this.axisTxtLbl.Text = "Bezug";
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.typCb1);
            this.gb11.Controls.Add(this.typLbl1);
            this.gb11.Controls.Add(this.lnodesChk1);
            this.gb11.Controls.Add(this.gb21);
            this.gb11.Controls.Add(this.gb31);
            this.gb11.Location = new System.Drawing.Point(6, 6);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(496, 132);
            this.gb11.TabIndex = 5;
            this.gb11.TabStop = false;
            this.gb11.Text = "Stoß";
            // 
            // typCb1
            // 
            this.typCb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typCb1.Location = new System.Drawing.Point(62, 15);
            this.typCb1.Name = "typCb1";
            this.typCb1.Size = new System.Drawing.Size(100, 21);
            this.typCb1.TabIndex = 1;
            this.typCb1.SelectedIndexChanged += new System.EventHandler(this.typCb_SelectedIndexChanged);
            // 
            // typLbl1
            // 
            this.typLbl1.AutoSize = true;
            this.typLbl1.Location = new System.Drawing.Point(9, 18);
            this.typLbl1.Name = "typLbl1";
            this.typLbl1.Size = new System.Drawing.Size(25, 13);
            this.typLbl1.TabIndex = 0;
            this.typLbl1.Text = "Typ";
            // 
            // lnodesChk1
            // 
            this.lnodesChk1.AutoSize = true;
            this.lnodesChk1.Location = new System.Drawing.Point(254, 17);
            this.lnodesChk1.Name = "lnodesChk1";
            this.lnodesChk1.Size = new System.Drawing.Size(140, 17);
            this.lnodesChk1.TabIndex = 2;
            this.lnodesChk1.Text = "Endobjekte einbeziehen";
            this.lnodesChk1.UseVisualStyleBackColor = true;
            this.lnodesChk1.CheckedChanged += new System.EventHandler(this.lnodesChk_CheckedChanged);
            // 
            // gb21
            // 
            this.gb21.Controls.Add(this.bar2Lbl1);
            this.gb21.Controls.Add(this.isBgr2Chk1);
            this.gb21.Location = new System.Drawing.Point(12, 40);
            this.gb21.Name = "gb21";
            this.gb21.Size = new System.Drawing.Size(230, 83);
            this.gb21.TabIndex = 3;
            this.gb21.TabStop = false;
            this.gb21.Text = "Stab 2";
            // 
            // bar2Lbl1
            // 
            this.bar2Lbl1.Location = new System.Drawing.Point(17, 20);
            this.bar2Lbl1.Name = "bar2Lbl1";
            this.bar2Lbl1.Size = new System.Drawing.Size(211, 33);
            this.bar2Lbl1.TabIndex = 0;
            this.bar2Lbl1.Text = "XXX";
            // 
            // isBgr2Chk1
            // 
            this.isBgr2Chk1.AutoSize = true;
            this.isBgr2Chk1.Location = new System.Drawing.Point(20, 56);
            this.isBgr2Chk1.Name = "isBgr2Chk1";
            this.isBgr2Chk1.Size = new System.Drawing.Size(78, 17);
            this.isBgr2Chk1.TabIndex = 1;
            this.isBgr2Chk1.Text = "Baugruppe";
            this.isBgr2Chk1.UseVisualStyleBackColor = true;
            this.isBgr2Chk1.CheckedChanged += new System.EventHandler(this.isBgr2Chk_CheckedChanged);
            // 
            // gb31
            // 
            this.gb31.Controls.Add(this.bar1Lbl1);
            this.gb31.Controls.Add(this.isBgr1Chk1);
            this.gb31.Location = new System.Drawing.Point(254, 40);
            this.gb31.Name = "gb31";
            this.gb31.Size = new System.Drawing.Size(230, 83);
            this.gb31.TabIndex = 4;
            this.gb31.TabStop = false;
            this.gb31.Text = "Stab 1";
            // 
            // bar1Lbl1
            // 
            this.bar1Lbl1.Location = new System.Drawing.Point(20, 20);
            this.bar1Lbl1.Name = "bar1Lbl1";
            this.bar1Lbl1.Size = new System.Drawing.Size(208, 33);
            this.bar1Lbl1.TabIndex = 0;
            this.bar1Lbl1.Text = "XXX";
            // 
            // isBgr1Chk1
            // 
            this.isBgr1Chk1.AutoSize = true;
            this.isBgr1Chk1.Location = new System.Drawing.Point(23, 56);
            this.isBgr1Chk1.Name = "isBgr1Chk1";
            this.isBgr1Chk1.Size = new System.Drawing.Size(78, 17);
            this.isBgr1Chk1.TabIndex = 1;
            this.isBgr1Chk1.Text = "Baugruppe";
            this.isBgr1Chk1.UseVisualStyleBackColor = true;
            this.isBgr1Chk1.CheckedChanged += new System.EventHandler(this.isBgr1Chk_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.isBgr1aChk);
            this.groupBox2.Controls.Add(this.bgr1aImgDp);
            this.groupBox2.Controls.Add(this.bgr1aRestoreBtn);
            this.groupBox2.Location = new System.Drawing.Point(260, 362);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(242, 185);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Asymetrisch";
            // 
            // isBgr1aChk
            // 
            this.isBgr1aChk.AutoSize = true;
            this.isBgr1aChk.Location = new System.Drawing.Point(9, 19);
            this.isBgr1aChk.Name = "isBgr1aChk";
            this.isBgr1aChk.Size = new System.Drawing.Size(48, 17);
            this.isBgr1aChk.TabIndex = 36;
            this.isBgr1aChk.Text = "label";
            this.isBgr1aChk.UseVisualStyleBackColor = true;
            this.isBgr1aChk.CheckedChanged += new System.EventHandler(this.isBgr1aChk_CheckedChanged);
            // 
            // bgr1aImgDp
            // 
            this.bgr1aImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.bgr1aImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.bgr1aImgDp.Location = new System.Drawing.Point(6, 44);
            this.bgr1aImgDp.Name = "bgr1aImgDp";
            this.bgr1aImgDp.Size = new System.Drawing.Size(165, 130);
            this.bgr1aImgDp.TabIndex = 33;
            this.bgr1aImgDp.TabStop = false;
            this.bgr1aImgDp.Text = "XXX";
            // 
            // bgr1aRestoreBtn
            // 
            this.bgr1aRestoreBtn.Location = new System.Drawing.Point(194, 16);
            this.bgr1aRestoreBtn.Name = "bgr1aRestoreBtn";
            this.bgr1aRestoreBtn.Size = new System.Drawing.Size(36, 23);
            this.bgr1aRestoreBtn.TabIndex = 1;
            this.bgr1aRestoreBtn.Text = "...";
            this.bgr1aRestoreBtn.UseVisualStyleBackColor = true;
            this.bgr1aRestoreBtn.Click += new System.EventHandler(this.bgr1aRestoreBtn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.isBgr2aChk);
            this.groupBox3.Controls.Add(this.bgr2aImgDp);
            this.groupBox3.Controls.Add(this.bgr2aRestoreBtn);
            this.groupBox3.Location = new System.Drawing.Point(6, 362);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(242, 185);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Asymetrisch";
            // 
            // isBgr2aChk
            // 
            this.isBgr2aChk.AutoSize = true;
            this.isBgr2aChk.Location = new System.Drawing.Point(9, 19);
            this.isBgr2aChk.Name = "isBgr2aChk";
            this.isBgr2aChk.Size = new System.Drawing.Size(48, 17);
            this.isBgr2aChk.TabIndex = 35;
            this.isBgr2aChk.Text = "label";
            this.isBgr2aChk.UseVisualStyleBackColor = true;
            this.isBgr2aChk.CheckedChanged += new System.EventHandler(this.isBgr2aChk_CheckedChanged);
            // 
            // bgr2aImgDp
            // 
            this.bgr2aImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.bgr2aImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.bgr2aImgDp.Location = new System.Drawing.Point(6, 44);
            this.bgr2aImgDp.Name = "bgr2aImgDp";
            this.bgr2aImgDp.Size = new System.Drawing.Size(165, 130);
            this.bgr2aImgDp.TabIndex = 33;
            this.bgr2aImgDp.TabStop = false;
            this.bgr2aImgDp.Text = "XXX";
            // 
            // bgr2aRestoreBtn
            // 
            this.bgr2aRestoreBtn.Location = new System.Drawing.Point(194, 16);
            this.bgr2aRestoreBtn.Name = "bgr2aRestoreBtn";
            this.bgr2aRestoreBtn.Size = new System.Drawing.Size(36, 23);
            this.bgr2aRestoreBtn.TabIndex = 1;
            this.bgr2aRestoreBtn.Text = "...";
            this.bgr2aRestoreBtn.UseVisualStyleBackColor = true;
            this.bgr2aRestoreBtn.Click += new System.EventHandler(this.bgr2aRestoreBtn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bgr1LabelLbl);
            this.groupBox1.Controls.Add(this.bgr1ImgDp);
            this.groupBox1.Controls.Add(this.bgr1RestoreBtn);
            this.groupBox1.Location = new System.Drawing.Point(260, 171);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(242, 185);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Standard";
            // 
            // bgr1LabelLbl
            // 
            this.bgr1LabelLbl.BackColor = System.Drawing.SystemColors.Window;
            this.bgr1LabelLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bgr1LabelLbl.Location = new System.Drawing.Point(6, 21);
            this.bgr1LabelLbl.Name = "bgr1LabelLbl";
            this.bgr1LabelLbl.ReadOnly = true;
            this.bgr1LabelLbl.Size = new System.Drawing.Size(182, 13);
            this.bgr1LabelLbl.TabIndex = 34;
            this.bgr1LabelLbl.Text = "label1";
            // 
            // bgr1ImgDp
            // 
            this.bgr1ImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.bgr1ImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.bgr1ImgDp.Location = new System.Drawing.Point(6, 44);
            this.bgr1ImgDp.Name = "bgr1ImgDp";
            this.bgr1ImgDp.Size = new System.Drawing.Size(165, 130);
            this.bgr1ImgDp.TabIndex = 33;
            this.bgr1ImgDp.TabStop = false;
            this.bgr1ImgDp.Text = "XXX";
            // 
            // bgr1RestoreBtn
            // 
            this.bgr1RestoreBtn.Location = new System.Drawing.Point(194, 16);
            this.bgr1RestoreBtn.Name = "bgr1RestoreBtn";
            this.bgr1RestoreBtn.Size = new System.Drawing.Size(36, 23);
            this.bgr1RestoreBtn.TabIndex = 1;
            this.bgr1RestoreBtn.Text = "...";
            this.bgr1RestoreBtn.UseVisualStyleBackColor = true;
            this.bgr1RestoreBtn.Click += new System.EventHandler(this.bgr1RestoreBtn_Click);
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.bgr2LabelLbl);
            this.gb7.Controls.Add(this.bgr2ImgDp);
            this.gb7.Controls.Add(this.bgr2RestoreBtn);
            this.gb7.Location = new System.Drawing.Point(6, 171);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(242, 185);
            this.gb7.TabIndex = 1;
            this.gb7.TabStop = false;
            this.gb7.Text = "Standard";
            // 
            // bgr2LabelLbl
            // 
            this.bgr2LabelLbl.BackColor = System.Drawing.SystemColors.Window;
            this.bgr2LabelLbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bgr2LabelLbl.Location = new System.Drawing.Point(6, 21);
            this.bgr2LabelLbl.Name = "bgr2LabelLbl";
            this.bgr2LabelLbl.ReadOnly = true;
            this.bgr2LabelLbl.Size = new System.Drawing.Size(182, 13);
            this.bgr2LabelLbl.TabIndex = 34;
            this.bgr2LabelLbl.Text = "label1";
            // 
            // bgr2ImgDp
            // 
            this.bgr2ImgDp.BackColor = System.Drawing.SystemColors.Control;
            this.bgr2ImgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.bgr2ImgDp.Location = new System.Drawing.Point(6, 44);
            this.bgr2ImgDp.Name = "bgr2ImgDp";
            this.bgr2ImgDp.Size = new System.Drawing.Size(165, 130);
            this.bgr2ImgDp.TabIndex = 33;
            this.bgr2ImgDp.TabStop = false;
            this.bgr2ImgDp.Text = "XXX";
            // 
            // bgr2RestoreBtn
            // 
            this.bgr2RestoreBtn.Location = new System.Drawing.Point(194, 16);
            this.bgr2RestoreBtn.Name = "bgr2RestoreBtn";
            this.bgr2RestoreBtn.Size = new System.Drawing.Size(36, 23);
            this.bgr2RestoreBtn.TabIndex = 1;
            this.bgr2RestoreBtn.Text = "...";
            this.bgr2RestoreBtn.UseVisualStyleBackColor = true;
            this.bgr2RestoreBtn.Click += new System.EventHandler(this.bgr2RestoreBtn_Click);
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Controls.Add(this.gb9);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(3);
            this.adminTab.Size = new System.Drawing.Size(514, 554);
            this.adminTab.TabIndex = 2;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // orderBtn
            // 
            this.orderBtn.Location = new System.Drawing.Point(19, 129);
            this.orderBtn.Name = "orderBtn";
            this.orderBtn.Size = new System.Drawing.Size(100, 23);
            this.orderBtn.TabIndex = 21;
            this.orderBtn.Tag = "";
            this.orderBtn.Text = "Artikel...";
            this.orderBtn.UseVisualStyleBackColor = true;
            this.orderBtn.Click += new System.EventHandler(this.btn_order_Click);
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(126, 134);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(36, 13);
            this.orderLbl.TabIndex = 20;
            this.orderLbl.Tag = "";
            this.orderLbl.Text = "Artikel";
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new System.Drawing.Point(269, 183);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(120, 23);
            this.restoreBtn.TabIndex = 2;
            this.restoreBtn.Tag = "";
            this.restoreBtn.Text = "Holen...";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // gb9
            // 
            this.gb9.Controls.Add(this.orderBtn);
            this.gb9.Controls.Add(this.orderLbl);
            this.gb9.Controls.Add(this.lbl101);
            this.gb9.Controls.Add(this.joinNameLbl);
            this.gb9.Controls.Add(this.folderLbl);
            this.gb9.Controls.Add(this.lbl100);
            this.gb9.Controls.Add(this.joinLabelTb);
            this.gb9.Controls.Add(this.labelEditBtn);
            this.gb9.Controls.Add(this.joinCountryCb);
            this.gb9.Controls.Add(this.lbl1);
            this.gb9.Location = new System.Drawing.Point(13, 11);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(376, 166);
            this.gb9.TabIndex = 8;
            this.gb9.TabStop = false;
            this.gb9.Tag = "";
            this.gb9.Text = "Eigenschaften";
            // 
            // lbl101
            // 
            this.lbl101.AutoSize = true;
            this.lbl101.Location = new System.Drawing.Point(16, 50);
            this.lbl101.Name = "lbl101";
            this.lbl101.Size = new System.Drawing.Size(39, 13);
            this.lbl101.TabIndex = 9;
            this.lbl101.Tag = "";
            this.lbl101.Text = "Ordner";
            // 
            // joinNameLbl
            // 
            this.joinNameLbl.AutoSize = true;
            this.joinNameLbl.Location = new System.Drawing.Point(126, 24);
            this.joinNameLbl.Name = "joinNameLbl";
            this.joinNameLbl.Size = new System.Drawing.Size(35, 13);
            this.joinNameLbl.TabIndex = 8;
            this.joinNameLbl.Tag = "";
            this.joinNameLbl.Text = "Name";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(126, 50);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(43, 13);
            this.folderLbl.TabIndex = 7;
            this.folderLbl.Text = "prodsys";
            // 
            // lbl100
            // 
            this.lbl100.AutoSize = true;
            this.lbl100.Location = new System.Drawing.Point(16, 24);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(35, 13);
            this.lbl100.TabIndex = 0;
            this.lbl100.Tag = "";
            this.lbl100.Text = "Name";
            // 
            // joinLabelTb
            // 
            this.joinLabelTb.Location = new System.Drawing.Point(129, 103);
            this.joinLabelTb.Name = "joinLabelTb";
            this.joinLabelTb.Size = new System.Drawing.Size(232, 20);
            this.joinLabelTb.TabIndex = 3;
            this.joinLabelTb.Validating += new System.ComponentModel.CancelEventHandler(this.joinLabelTb_Validating);
            // 
            // labelEditBtn
            // 
            this.labelEditBtn.Location = new System.Drawing.Point(325, 72);
            this.labelEditBtn.Name = "labelEditBtn";
            this.labelEditBtn.Size = new System.Drawing.Size(36, 23);
            this.labelEditBtn.TabIndex = 2;
            this.labelEditBtn.Text = "...";
            this.labelEditBtn.UseVisualStyleBackColor = true;
            this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
            // 
            // joinCountryCb
            // 
            this.joinCountryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.joinCountryCb.FormattingEnabled = true;
            this.joinCountryCb.Location = new System.Drawing.Point(129, 74);
            this.joinCountryCb.Name = "joinCountryCb";
            this.joinCountryCb.Size = new System.Drawing.Size(190, 21);
            this.joinCountryCb.TabIndex = 1;
            this.joinCountryCb.SelectedIndexChanged += new System.EventHandler(this.joinCountryCb_SelectedIndexChanged);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(16, 77);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(69, 13);
            this.lbl1.TabIndex = 0;
            this.lbl1.Tag = "";
            this.lbl1.Text = "Bezeichnung";
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(269, 241);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(120, 23);
            this.resetBtn.TabIndex = 7;
            this.resetBtn.Tag = "";
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(269, 212);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(120, 23);
            this.saveBtn.TabIndex = 3;
            this.saveBtn.Tag = "";
            this.saveBtn.Text = "Speichern...";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // objLabelLbl
            // 
            this.objLabelLbl.AutoSize = true;
            this.objLabelLbl.Location = new System.Drawing.Point(12, 9);
            this.objLabelLbl.Name = "objLabelLbl";
            this.objLabelLbl.Size = new System.Drawing.Size(28, 13);
            this.objLabelLbl.TabIndex = 1;
            this.objLabelLbl.Text = "XXX";
            // 
            // C3dJoinDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 643);
            this.Controls.Add(this.objLabelLbl);
            this.Controls.Add(this.tabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "C3dJoinDlg";
            this.Text = "Stabverbindung";
            this.Controls.SetChildIndex(this.tabCtrl, 0);
            this.Controls.SetChildIndex(this.objLabelLbl, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.tabCtrl.ResumeLayout(false);
            this.cuttingTab.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gb4.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.bgrTab.ResumeLayout(false);
            this.bgrTab.PerformLayout();
            this.gb11.ResumeLayout(false);
            this.gb11.PerformLayout();
            this.gb21.ResumeLayout(false);
            this.gb21.PerformLayout();
            this.gb31.ResumeLayout(false);
            this.gb31.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr1aImgDp)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr2aImgDp)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr1ImgDp)).EndInit();
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bgr2ImgDp)).EndInit();
            this.adminTab.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region DCL Callbacks

        #region DlgInit
        /// <summary>
        /// Sets the title, help topic, resource texts and edit-box formats, then opens and fills
        /// the tab named by MODE. defaults0 runs before the tab-specific defaults because it writes
        /// BAR1, BAR2 and COUNTRY into the config, and cutDefaults0, cutDefaults and adminDefaults
        /// read those values.
        /// </summary>
        public override void DlgInit()
        {
            this.setFormText("ATH_DCL_ST3D_342", "Stabverbindung");

            this.m_helpTopic = "~_C3D_JOIN_EDIT";
            this.m_bez = "C3D_JOIN_EDIT";

            this.setRscMAP();

            // Both distance boxes share one float setup: the format returned by getFormat and
            // precision 2.
            cplEditProp editFlags = new cplEditProp();
            editFlags.format = (Cpl.lFormat)this.getFormat();
            editFlags.type = cplTextBox.type.kFloat;
            editFlags.prec = 2;
            editFlags.flag = 65;
            dist2Tb.setEditFlags(editFlags);
            dist1Tb.setEditFlags(editFlags);

            // A fresh cplEditProp, so the label box gets string settings without the float format,
            // precision and flag set above.
            editFlags = new cplEditProp();
            editFlags.type = cplTextBox.type.kString;
            joinLabelTb.setEditFlags(editFlags);

            // joinMenu sets MODE to CUTTING before it shows the dialog, and each tab change
            // rewrites MODE, so this read selects which tab to open and fill.
            string tabMode = "";
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","MODE" }, ref tabMode);

            if (tabMode == "CUTTING")
            {
                tabCtrl.SelectedTab = cuttingTab;
                this.defaults0();
                this.cutDefaults0();
                this.cutDefaults();
            }
            else if (tabMode == "BGR")
            {
                tabCtrl.SelectedTab = bgrTab;
                this.defaults0();
                this.bgrDefaults0();
                this.bgrDefaults();
            }
            else if (tabMode == "ADMIN")
            {
                tabCtrl.SelectedTab = adminTab;
                this.defaults0();
                this.adminDefaults();
            }
            else
            {
                // A missing or unknown MODE is replaced by CUTTING in the config and the cutting
                // tab is filled, so later reads of MODE find a known value.
                Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","MODE" }, "CUTTING");
                this.defaults0();
                this.cutDefaults0();
                this.cutDefaults();
            }
        }
        #endregion

        /// <summary>
        /// Ressource Strings den Controls zuweisen 
        /// </summary>
        private void setRscMAP()
        {
            #region Ok/Cancel
            // Each entry pairs a control's Name with a message key and a fallback text. Keys can
            // repeat across controls; for example both Baugruppe check boxes of a tab use
            // ATH_DCL_ST3D_238. upd is called with the "RSC" tag once all entries are in place.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            #endregion

            #region cuttingTab
            RSC_MAP.Add(new CtrlResourceItem(this.cuttingTab.Name, "ATH_DCL_ST3D_015", "Zuschnitt"));

            RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_DCL_ST3D_553", "Stoss"));
            RSC_MAP.Add(new CtrlResourceItem(this.typLbl.Name, "ATH_DCL_ST3D_286", "Typ"));
            RSC_MAP.Add(new CtrlResourceItem(this.lnodesChk.Name, "ATH_DCL_ST3D_333", "Endobjekte einbeziehen"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_CS_C3D_005", "Stab 2"));
            RSC_MAP.Add(new CtrlResourceItem(this.isBgr2Chk.Name, "ATH_DCL_ST3D_238", "Baugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb3.Name, "ATH_CS_C3D_004", "Stab 1"));
            RSC_MAP.Add(new CtrlResourceItem(this.isBgr1Chk.Name, "ATH_DCL_ST3D_238", "Baugruppe"));

            RSC_MAP.Add(new CtrlResourceItem(this.gb4.Name, "ATH_BAR_096", "Zuschnittsklasse"));
            RSC_MAP.Add(new CtrlResourceItem(this.cutAddBtn.Name, "ATH_DCL_ST3D_335", "Hinzu"));
            RSC_MAP.Add(new CtrlResourceItem(this.cutRemBtn.Name, "ATH_DCL_ST3D_336", "Entf"));
            RSC_MAP.Add(new CtrlResourceItem(this.wChk.Name, "ATH_DCL_ST3D_058", "Wechselseitig"));
            RSC_MAP.Add(new CtrlResourceItem(this.ktErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
            RSC_MAP.Add(new CtrlResourceItem(this.dist2Lbl.Name, "ATH_BAR_155", "Abstand"));
            RSC_MAP.Add(new CtrlResourceItem(this.mode2Txt.Name, "ATH_BAR_238", "Modus"));

            RSC_MAP.Add(new CtrlResourceItem(this.gb6.Name, "ATH_DCL_ST3D_059", "Zuschnitt"));
            RSC_MAP.Add(new CtrlResourceItem(this.zRadio.Name, "ATH_DCL_ST3D_060", "Stoss profiliert"));
            RSC_MAP.Add(new CtrlResourceItem(this.sRadio.Name, "ATH_DCL_ST3D_061", "Durchlaufend profiliert"));
            RSC_MAP.Add(new CtrlResourceItem(this.xRadio.Name, "ATH_DCL_ST3D_527", "Durchlaufend geklinkt"));
            RSC_MAP.Add(new CtrlResourceItem(this._0Radio.Name, "ATH_DCL_ST3D_062", "Stoss glatt"));
            RSC_MAP.Add(new CtrlResourceItem(this._1Radio.Name, "ATH_DCL_ST3D_063", "Durchlaufend glatt"));
            RSC_MAP.Add(new CtrlResourceItem(this.gRadio.Name, "ATH_DCL_ST3D_064", "Gehrung"));
            RSC_MAP.Add(new CtrlResourceItem(this.s2Radio.Name, "ATH_DCL_ST3D_528", "Schraeg"));
            RSC_MAP.Add(new CtrlResourceItem(this.g2Radio.Name, "ATH_BAR_109", "Gehrungsstoss"));
            RSC_MAP.Add(new CtrlResourceItem(this.nRadio.Name, "ATH_DCL_ST3D_065", "Kein"));
            RSC_MAP.Add(new CtrlResourceItem(this.sfErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
            RSC_MAP.Add(new CtrlResourceItem(this.dist1Lbl.Name, "ATH_BAR_155", "Abstand"));
            RSC_MAP.Add(new CtrlResourceItem(this.mode1Txt.Name, "ATH_BAR_238", "Modus"));
            #endregion

            #region bgrTab
            RSC_MAP.Add(new CtrlResourceItem(this.bgrTab.Name, "ATH_DCL_BLCH_135", "Baugruppen"));

            RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name, "ATH_DCL_ST3D_553", "Stoss"));
            RSC_MAP.Add(new CtrlResourceItem(this.typLbl1.Name, "ATH_DCL_ST3D_286", "Typ"));
            RSC_MAP.Add(new CtrlResourceItem(this.lnodesChk1.Name, "ATH_DCL_ST3D_333", "Endobjekte einbeziehen"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb21.Name, "ATH_CS_C3D_005", "Stab 2"));
            RSC_MAP.Add(new CtrlResourceItem(this.isBgr2Chk1.Name, "ATH_DCL_ST3D_238", "Baugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb31.Name, "ATH_CS_C3D_004", "Stab 1"));
            RSC_MAP.Add(new CtrlResourceItem(this.isBgr1Chk1.Name, "ATH_DCL_ST3D_238", "Baugruppe"));
            RSC_MAP.Add(new CtrlResourceItem(this.axisTxtLbl.Name, "ATH_CS_C3D_004", "Bezug"));

            RSC_MAP.Add(new CtrlResourceItem(this.gb7.Name, "QUAVANOR3D_047", "Standard"));
            RSC_MAP.Add(new CtrlResourceItem(this.groupBox1.Name, "QUAVANOR3D_047", "Standard"));
            RSC_MAP.Add(new CtrlResourceItem(this.groupBox3.Name, "QUAVANOR3D_173", "Asymetrisch"));
            RSC_MAP.Add(new CtrlResourceItem(this.groupBox2.Name, "QUAVANOR3D_173", "Asymetrisch"));
            #endregion

            #region adminTab
            RSC_MAP.Add(new CtrlResourceItem(this.adminTab.Name, "ATH_DCL_ST3D_337", "Verwaltung"));

            RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name, "ATH_DCL_ST3D_340", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl100.Name, "ATH_DCL_BGR_002", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl101.Name,"ATH_DCL_ST3D_341","Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(this.lbl1.Name, "ATH_DCL_BGR_007", "Bezeichnung"));

            RSC_MAP.Add(new CtrlResourceItem(this.orderBtn.Name, "ATH_DCL_BGR_008\\...", "Artikel..."));
            RSC_MAP.Add(new CtrlResourceItem(this.restoreBtn.Name, "ATH_DCL_BGR_003\\...", "Holen ..."));
            RSC_MAP.Add(new CtrlResourceItem(this.saveBtn.Name, "ATH_DCL_BGR_004\\...", "Speichern ..."));
            RSC_MAP.Add(new CtrlResourceItem(this.resetBtn.Name, "ATH_DCL_ST3D_339", "Reset"));
            #endregion

            this.upd("RSC", this.Controls);
        }
        #region Commands - cuttingTab
        /// <summary>
        /// typCb1 on the assemblies tab is wired to this same handler and passes its choice on to
        /// typCb, which is the combo action0 reads.
        /// </summary>
        private void typCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == this.typCb1)
            {
                this.typCb.SelectedIndex = this.typCb1.SelectedIndex;
                return;
            }

            this.action0("typ");
        }

        /// <summary>
        /// Both lnodes check boxes arrive here, but action0 reads only lnodesChk.Checked.
        /// </summary>
        private void lnodesChk_CheckedChanged(object sender, EventArgs e)
        {
            this.action0("lnodes");
        }

        /// <summary>
        /// Wired to isBgr2Chk1 only, and bgrAction reads that box's state.
        /// </summary>
        private void isBgr2Chk_CheckedChanged(object sender, EventArgs e)
        {
            this.bgrAction("isBgr2");
        }

        private void isBgr1Chk_CheckedChanged(object sender, EventArgs e)
        {
            this.bgrAction("isBgr1");
        }
        private void axisCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.bgrAction("axis");
        }

        /// <summary>
        /// Saves the newly shown tab as MODE and refills it through action0.
        /// </summary>
        private void tabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.action0("tabChange");
        }

        /// <summary>
        /// A selection change in the class list rewrites ACT_CLASS. While cutDefaults restores the
        /// selection, the guard in cutAction drops these events.
        /// </summary>
        private void cutLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cutAction("cut");
        }

        private void cutLstCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cutAction("cutLst");
        }

        private void cutAddBtn_Click(object sender, EventArgs e)
        {
            this.cutAction("cutAdd");
        }

        private void cutRemBtn_Click(object sender, EventArgs e)
        {
            this.cutAction("cutRem");
        }

        private void wChk_CheckedChanged(object sender, EventArgs e)
        {
            this.cutAction("w");
        }

        /// <summary>
        /// Only a box the user changed is written back, so tabbing through an untouched distance
        /// leaves the stored offsets as they are.
        /// </summary>
        private void dist2Tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((sender as QuavaNorSharp.Controls.cplTextBox).Modified)
            {
                this.cutAction("dist2");
            }
        }

        private void cutline2Btn_Click(object sender, EventArgs e)
        {
            this.cutAction("cutline2");
        }

        private void mode2Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cutAction("mode2");
        }

        private void notch2Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cutAction("notch2");
        }

        /// <summary>
        /// The codes sent by these radio handlers must stay in cutAction's cutVales list; a key
        /// outside that list matches no branch and changes nothing.
        /// </summary>
        private void zRadio_Click(object sender, EventArgs e)
        {
            this.cutAction("Z");
        }

        private void sRadio_Click(object sender, EventArgs e)
        {
            this.cutAction("S");
        }

        private void xRadio_Click(object sender, EventArgs e)
        {
            this.cutAction("X");
        }

        private void _0Radio_Click(object sender, EventArgs e)
        {
            this.cutAction("0");
        }

        private void _1Radio_Click(object sender, EventArgs e)
        {
            this.cutAction("1");
        }

        private void gRadio_Click(object sender, EventArgs e)
        {
            this.cutAction("G");
        }

        private void s2Radio_Click(object sender, EventArgs e)
        {
            this.cutAction("/");
        }

        private void g2Radio_Click(object sender, EventArgs e)
        {
            this.cutAction("<");
        }

        private void nRadio_Click(object sender, EventArgs e)
        {
            this.cutAction("N");
        }

        private void dist1Tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((sender as QuavaNorSharp.Controls.cplTextBox).Modified)
            {
                this.cutAction("dist1");
            }
        }

        private void cutline1Btn_Click(object sender, EventArgs e)
        {
            this.cutAction("cutline1");
        }

        private void mode1Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cutAction("mode1");
        }

        private void notch1Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cutAction("notch1");
        }
        #endregion
        #region Commands - bgrTab
        private void bgr2RestoreBtn_Click(object sender, EventArgs e)
        {
            this.bgrAction("bgr2Restore");
        }

        private void isBgr2aChk_CheckedChanged(object sender, EventArgs e)
        {
            this.bgrAction("isBgr2a");
        }

        private void bgr2aRestoreBtn_Click(object sender, EventArgs e)
        {
            this.bgrAction("bgr2aRestore");
        }

        private void bgr1RestoreBtn_Click(object sender, EventArgs e)
        {
            this.bgrAction("bgr1Restore");
        }

        private void isBgr1aChk_CheckedChanged(object sender, EventArgs e)
        {
            this.bgrAction("isBgr1a");
        }

        private void bgr1aRestoreBtn_Click(object sender, EventArgs e)
        {
            this.bgrAction("bgr1aRestore");
        }
        #endregion
        #region Commands - adminTab
        private void restoreBtn_Click(object sender, EventArgs e)
        {
            this.adminAction("restore");
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            this.adminAction("save");
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            this.adminAction("reset");
        }

        private void joinCountryCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.adminAction("joinCountry");
        }

        private void labelEditBtn_Click(object sender, EventArgs e)
        {
            this.adminAction("labelEdit");
        }

        /// <summary>
        /// Uses the same Modified check as the distance boxes. adminAction then combines the typed
        /// text with the stored label for the current dialog country.
        /// </summary>
        private void joinLabelTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((sender as QuavaNorSharp.Controls.cplTextBox).Modified)
            {
                this.adminAction("joinLabel");
            }
        }

        private void btn_order_Click(object sender, EventArgs e)
        {
            this.adminAction("joinOrder");
        }
        #endregion
        #region Actions
        /// <summary>
        /// Handles the type, end-object and tab-change keys. Past the guard it opens the JOIN
        /// object under edit, reads its type and sorted cut classes, acts on key, and closes the
        /// data pointer at the end on each path.
        /// </summary>
        private void action0(string key)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            DataItem types = C3dJoinDlg.joinTypes();

            string oldTyp = "";
            dtaFp.lobjGet("JOIN", ref oldTyp);

            // classes is the sorted CLASSES list, or null when the object has none, so the loops
            // below skip a join without classes.
            string[] classes = new string[] { };
            if (dtaFp.lobjGet("CLASSES", ref classes))
            {
                Array.Sort(classes);
            }
            else
            {
                classes = null;
            }

            if (key == "typ")
            {
                // The combo index is used as an index into joinTypes' key list, so typCb must list
                // the types in that key order.
                int idx = typCb.SelectedIndex;
                Object[] keys = new Object[] { };
                if (types != null) types.getKeyList(ref keys);
                string newTyp = (string)keys[idx];
                dtaFp.lobjSet("JOIN", newTyp);

                // Cut data is reshaped only when the type actually changes. Reselecting the same
                // type writes JOIN and refreshes without touching the classes.
                if (oldTyp != newTyp)
                {
                    if ("I" == newTyp)
                    {
                        if (classes != null)
                        {
                            foreach (string zClass in classes)
                            {
                                Cpl.DataItem lCut = dtaFp.get(new object[] { "1", "CUT", zClass });
                                if (lCut == null)
                                {
                                    lCut = new Cpl.DataItem();
                                    lCut.set("G", 0.0);
                                }
                                dtaFp.lobjSet(new object[] { "1","CUT", zClass }, lCut);
                                lCut = dtaFp.get(new object[] { "2", "CUT", zClass });
                                if (lCut == null)
                                {
                                    lCut = new Cpl.DataItem();
                                    lCut.set("G", 0.0);
                                }
                                dtaFp.lobjSet(new object[] { "2","CUT", zClass }, lCut);
                            }
                        }
                    }
                    else if ("T" == newTyp)
                    {
                        // For a T joint, the end-2 CUT entry of each class is set to null.
                        if (classes != null)
                        {
                            foreach (string zClass in classes)
                            {
                                dtaFp.lobjSet(new object[] { "2","CUT", zClass }, null);
                            }
                        }
                    }
                }

                // cutDefaults reapplies the per-type radio rules and the bar labels for the new
                // type.
                this.cutDefaults();
            }
            else if (key == "lnodes")
            {
                // LNODES holds 1 while the box is checked and null otherwise. joinMenu also resets
                // it to null before each dialog.
                object val = null;
                if (lnodesChk.Checked) val = 1;
                Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","LNODES" }, val);
            }
            else if (key == "tabChange")
            {
                // Follows the same sequence as DlgInit: store MODE, run defaults0, then run the
                // tab's own defaults.
                if (tabCtrl.SelectedTab == this.cuttingTab)
                {
                    Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","MODE" }, "CUTTING");
                    this.defaults0();
                    this.cutDefaults0();
                    this.cutDefaults();
                }
                else if (tabCtrl.SelectedTab == this.bgrTab)
                {
                    Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","MODE" }, "BGR");
                    this.defaults0();
                    this.bgrDefaults0();
                    this.bgrDefaults();
                }
                else if (tabCtrl.SelectedTab == this.adminTab)
                {
                    Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","MODE" }, "ADMIN");

                    this.defaults0();
                    this.adminDefaults();
                }
            }

            // This close ends the read-write access opened above. The defaults methods called
            // inside open and close their own pointers.
            Cpl.DtaFilePointer.close(ref dtaFp);
        }
        #endregion

        #region Defaults0
        /// <summary>
        /// Fills the controls shared by the tabs and normalises the stored data. It picks a valid
        /// joint type, resolves the two bars from the axes in *C3D_JOIN*, writes BAR1, BAR2 and
        /// COUNTRY back to the config, and rewrites JOIN, NAME, ORDER and LABEL. The tab-specific
        /// defaults run after it and rely on these config values.
        /// </summary>
        private void defaults0()
        {
            this.m_defaults_is_running = true;

            string mode = "";
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","MODE" }, ref mode);
            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            DataItem types = C3dJoinDlg.joinTypes();
            string typ = "";
            dtaFp.lobjGet("JOIN", ref typ);
            object[] keys = new object[] { };
            string typTxt = "";
            // A stored type with no text in joinTypes, meaning anything other than T, L or I, is
            // replaced by the first key of the type list. The JOIN write further down then stores
            // that key.
            if (types != null && !types.get(typ, ref typTxt) && types.getKeyList(ref keys))
            {
                typ = (string)keys[0];
            }

            // NAME, ORDER and LABEL are read here and written back unchanged further down.
            string valuation = "";
            dtaFp.lobjGet(new object[] { "", "NAME" }, ref valuation);
            string order = "";
            dtaFp.lobjGet(new object[] { "", "ORDER" }, ref order);
            string label = "";
            dtaFp.lobjGet(new object[] { "", "LABEL" }, ref label);
            string country = "";
            // The dialog's own COUNTRY wins; without it the global _COUNTRY setting is used. The
            // result is stored as COUNTRY below.
            if (!Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","COUNTRY" }, ref country)) Cpl.Main.cfgGet("_COUNTRY", ref country);

            // AX1 and AX2 are each read twice, once as an int orientation and once as an object.
            // The flags record which read succeeded, and the branches below try the int form
            // first.
            int con1RefBrightOrient = 0;
            bool isCon1RefBrightOrient = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref con1RefBrightOrient);
            Cpl.Ename con1Obj1 = new Cpl.Ename();
            bool isCon1Obj1 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref con1Obj1);
            int con2RefBrightOrient = 0;
            bool isCon2RefBrightOrient = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref con2RefBrightOrient);
            Cpl.Ename con2Obj2 = new Cpl.Ename();
            bool isCon2Obj2 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref con2Obj2);
            bool isBar1Class = false;
            Cpl.Ename bar1 = new Cpl.Ename();
            string bar1Class = "";
            // With an int axis, BAR1 is taken from the config: as a class name if it reads as a
            // string, as an object otherwise. With an object axis, that joint is opened and its
            // NAME is read in the same two ways.
            if (isCon1RefBrightOrient)
            {
                isBar1Class = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bar1Class);
                if (!isBar1Class) Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bar1);
            }
            else if (isCon1Obj1)
            {
                Cpl.DtaFilePointer con1Fp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoint, Cpl.DtaFilePointer.kReadWrite, con1Obj1, null);
                isBar1Class = con1Fp.get("NAME", ref bar1Class);
                if (!isBar1Class) con1Fp.get("NAME", ref bar1);
                Cpl.DtaFilePointer.close(ref con1Fp);
            }

            // A class name is turned into its ATH_BAR dictionary object, so barDict1 is an object
            // in both cases. It is stored as BAR1 below, which is why cutAction reads BAR1 only as
            // an object.
            Ename barDict1 = (isBar1Class) ? Cpl.Main.dictObj(new string[] { "ATH_BAR", bar1Class }) : bar1;
            bool isBar2Class = false;
            Cpl.Ename bar2 = new Cpl.Ename();
            string bar2Class = "";
            if (isCon2RefBrightOrient)
            {
                isBar2Class = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bar2Class);
                if (!isBar2Class) Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bar2);
            }
            else if (isCon2Obj2)
            {
                Cpl.DtaFilePointer con2Fp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoint, Cpl.DtaFilePointer.kReadWrite, con2Obj2, null);
                isBar2Class = con2Fp.get("NAME", ref bar2Class);
                if (!isBar2Class) con2Fp.get("NAME", ref bar2);
                Cpl.DtaFilePointer.close(ref con2Fp);
            }

            Ename barDict2 = (isBar2Class) ? Cpl.Main.dictObj(new string[] { "ATH_BAR", bar2Class }) : bar2;
            SortedList<string,string> notchList1 = new SortedList<string, string>();
            notchList1 = cpl.bar_cut_notch(barDict1);
            // A non-empty notch list gets a "Standard" entry with an empty key besides the bar's
            // notch names. The same is done in cutDefaults0, cutAction and cutDefaults.
            if (notchList1.Count > 0)
            {
                notchList1[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            SortedList<string,string> notchList2 = new SortedList<string, string>();
            notchList2 = cpl.bar_cut_notch(barDict2);
            if (notchList2.Count > 0)
            {
                notchList2[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            Cpl.Main.objDictDir("ATH_BGR");
            Cpl.Ename bgr1 = new Cpl.Ename();
            dtaFp.get(new Object[] { "1","BGR" }, ref bgr1);
            Cpl.Ename bgr2 = new Cpl.Ename();
            dtaFp.get(new Object[] { "2","BGR" }, ref bgr2);
            // The joint on each axis counts as a VNODES joint when its VNODES entry is found. Axis
            // 1 is tested with xrDir and axis 2 with a direct get.
            bool conAxis1IsVnode = false;
            if (isCon1Obj1)
            {
                Cpl.DtaFilePointer otherFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, con1Obj1);
                object[] dummy = new object[] { };
                conAxis1IsVnode = Cpl.Main.xrDir(otherFp, new Cpl.DataKey("VNODES"), ref dummy);
                Cpl.DtaFilePointer.close(ref otherFp);
            }

            bool conAxis2IsVnode = false;
            if (isCon2Obj2)
            {
                Cpl.DtaFilePointer otherFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, con2Obj2);
                Cpl.Ename[] dummy = new Cpl.Ename[] { };
                conAxis2IsVnode = otherFp.get("VNODES", ref dummy);
                Cpl.DtaFilePointer.close(ref otherFp);
            }

            // End objects can be included only for a T joint whose two axis joints both have
            // VNODES. If either is missing, the check box stays disabled.
            bool lnodesAllowed = (typ == "T") & conAxis1IsVnode & conAxis2IsVnode;
            // These config writes feed the tab defaults that run next: cutDefaults0 and
            // cutDefaults read BAR1 and BAR2, and adminDefaults reads COUNTRY.
            Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","BAR1" }, barDict1);
            Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","BAR2" }, barDict2);
            Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","COUNTRY" }, country);
            dtaFp.lobjSet("JOIN", typ);
            dtaFp.lobjSet(new object[] { "", "NAME" }, valuation);
            dtaFp.lobjSet(new object[] { "", "ORDER" }, order);
            dtaFp.lobjSet(new object[] { "", "LABEL" }, label);
            joinCountryCb.selectCountry(country);
            typCb.addDataItemValues(types);
            typCb1.addDataItemValues(types);
            // The type can be changed only when no axis 1 is set, in either its orientation form
            // or its object form. Both combos get the same list, enabling and selection.
            typCb.Enabled = (!isCon1RefBrightOrient & !isCon1Obj1) ? true : false;
            typCb1.Enabled = (!isCon1RefBrightOrient & !isCon1Obj1) ? true : false;
            typCb.selectDataItemKey(typ, types);
            typCb1.selectDataItemKey(typ, types);
            objLabelLbl.Text = Cpl.Main.lobjLabel(obj, "-1");
            // The check box is enabled only for a T joint with an axis on end 1, and only while
            // lnodesAllowed is true.
            lnodesChk.Enabled = (isCon1RefBrightOrient | isCon1Obj1) && "T" == typ ? (lnodesAllowed ? true : false) : false;
            if (!Ename.isNullOrEmpty(barDict1))
            {
                bar1Lbl.Text = Cpl.Main.lobjLabel(barDict1, "-1");
            }
            else if ("L" == typ)
            {
                bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_009", "Zweiter Stab");
            }
            else if ("I" == typ)
            {
                bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_009", "Zweiter Stab");
            }
            else if ("T" == typ)
            {
                bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_011", "Stab stossend");
            }

            bar1Lbl1.Text = bar1Lbl.Text;
            if (!Ename.isNullOrEmpty(barDict2))
            {
                bar2Lbl.Text = Cpl.Main.lobjLabel(barDict2, "-1");
            }
            else if ("L" == typ)
            {
                bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_010", "Erster Stab");
            }
            else if ("I" == typ)
            {
                bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_010", " Erster Stab");
            }
            else if ("T" == typ)
            {
                bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_012", "Stab durchlaufend");
            }

            bar2Lbl1.Text = bar2Lbl.Text;
            // Both pairs of assembly boxes are checked according to whether a BGR is stored for
            // that end. The raised guard flag keeps this from reaching bgrAction.
            isBgr1Chk.Checked = isBgr1Chk1.Checked = !Ename.isNullOrEmpty(bgr1);
            isBgr2Chk.Checked = isBgr2Chk1.Checked = !Ename.isNullOrEmpty(bgr2);

            Cpl.DtaFilePointer.close(ref dtaFp);

            // The flag is lowered only here at the end, so no control change made above reaches an
            // action method.
            this.m_defaults_is_running = false;
        }
        #endregion

        #region cutDefaults0
        /// <summary>
        /// Fills the cutting-tab list controls that do not depend on the selected classes: all cut
        /// classes for the add combo, and the two notch combos from the bars' notch lists.
        /// cutDefaults then selects values in them.
        /// </summary>
        private void cutDefaults0()
        {
            this.m_defaults_is_running = true;
            int con1RefBrightOrient = 0;
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref con1RefBrightOrient);
            Cpl.Ename con1Obj1 = new Cpl.Ename();
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref con1Obj1);
            int con2RefBrightOrient = 0;
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref con2RefBrightOrient);
            Cpl.Ename con2Obj2 = new Cpl.Ename();
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref con2Obj2);
            bool isBar1 = false;
            Cpl.Ename bar1 = new Cpl.Ename();
            string bar1Class = "";
            // BAR1 is read as a class name first, and as an object only when that read fails.
            // bar_cut_notch is given whichever form was found.
            if (!(isBar1 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bar1Class)))
            {
                Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bar1);
            }

            bool isBar2 = false;
            Cpl.Ename bar2 = new Cpl.Ename();
            string bar2Class = "";
            if (!(isBar2 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bar2Class)))
            {
                Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bar2);
            }

            SortedList<string, string> notchList1 = new SortedList<string, string>();
            notchList1 = cpl.bar_cut_notch((isBar1) ? (object)bar1Class : bar1);
            // The empty key sorts before every notch name in the SortedList, so Standard becomes
            // item 0 of the combo filled from this list.
            if (notchList1.Count > 0)
            {
                notchList1[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            SortedList<string, string> notchList2 = new SortedList<string, string>();
            notchList2 = cpl.bar_cut_notch((isBar2) ? (object)bar2Class : bar2);
            if (notchList2.Count > 0)
            {
                notchList2[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            // cutLstCb gets one label per entry of cutAll, in the same order. cutAction and
            // cutDefaults rely on that order when they index cutAll.
            MatMgr matMgr = new MatMgr();
            string[] cutAll = new string[] { };
            this.cutLstCb.Items.Clear();
            if (matMgr.cutAll(ref cutAll, false))
            {
                foreach (string cut in cutAll)
                {
                    this.cutLstCb.Items.Add(matMgr.cutLabel(cut, false, "-1"));
                }
            }

            this.notch1Cb.Items.Clear();
            foreach (object val in notchList2.Values)
            {
                this.notch1Cb.Items.Add(val);
            }

            this.notch2Cb.Items.Clear();
            foreach (object val in notchList1.Values)
            {
                this.notch2Cb.Items.Add(val);
            }

            this.m_defaults_is_running = false;
        }
        #endregion

        /// <summary>
        /// Handles the cutting-tab keys. Before branching it loads what several branches share: the
        /// joint type, the sorted CLASSES, the active classes from ACT_CLASS, the two bars' notch
        /// lists, and the cut code and cutline modes of the first active class on each end. Most
        /// branches end in cutDefaults, which repaints the tab from the updated data.
        /// </summary>
        private void cutAction(string key)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            string type = "";
            dtaFp.lobjGet("JOIN", ref type);
            string[] classes = new string[] { };
            if (dtaFp.lobjGet("CLASSES", ref classes))
            {
                Array.Sort(classes);
            }
            else
            {
                classes = null;
            }

            string[] tmpClasses = new string[] { };
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, ref tmpClasses);
            // BAR1 and BAR2 are read only as objects here, the form that defaults0 stores. A bar
            // missing from the config passes null to bar_cut_notch.
            Cpl.Ename bar1 = new Cpl.Ename();
            if (!Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bar1))
            {
                bar1 = null;
            }

            Cpl.Ename bar2 = new Cpl.Ename();
            if (!Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bar2))
            {
                bar2 = null;
            }

            SortedList<string, string> notchList1 = new SortedList<string, string>();
            notchList1 = cpl.bar_cut_notch(bar1);
            if (notchList1.Count > 0)
            {
                notchList1[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            SortedList<string, string> notchList2 = new SortedList<string, string>();
            notchList2 = cpl.bar_cut_notch(bar2);
            if (notchList2.Count > 0)
            {
                notchList2[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            // cut1, cut2 and the two mode lists come from the first active class only. The mode
            // branches use them to turn a combo index into a mode key; cutDefaults builds the
            // combos from the same lists.
            String cut1 = "";
            if (tmpClasses.Length != 0)
            {
                dtaFp.lobjGet(new object[] { "1","CLASS",tmpClasses[0],"CUT" }, ref cut1);
            }

            bool isCutline1 = false;
            if (tmpClasses.Length != 0) isCutline1 = dtaFp.get(new object[] { "1","CLASS",tmpClasses[0],"CUTLINE" }) != null;
            CplMap_Unsorted<string, string> cutline1Modes = cpl.bar_cutline_modes(cut1, isCutline1);

            String cut2 = "";
            if (tmpClasses.Length != 0)
            {
                dtaFp.lobjGet(new object[] { "2","CLASS",tmpClasses[0],"CUT" }, ref cut2);
            }

            bool isCutline2 = false;
            if (tmpClasses.Length != 0) isCutline2 = dtaFp.get(new object[] { "2","CLASS",tmpClasses[0],"CUTLINE" }) != null;
            CplMap_Unsorted<string, string> cutline2Modes = cpl.bar_cutline_modes(cut2, isCutline2);

            // The cut codes accepted from the radio handlers. A key in this list is handled by the
            // branch that sets the end-1 cut.
            string[] cutVales = new string[] { "Z","S","X","0","1","G","/","<","N" };
            // Rebuilds ACT_CLASS from the list selection by mapping each selected index through
            // the sorted classes. An empty selection stores null.
            if (key == "cut")
            {
                tmpClasses = new string[] { };
                Int32[] indicies = new Int32[this.cutLb.SelectedIndices.Count];
                this.cutLb.SelectedIndices.CopyTo(indicies, 0);
                for (int i = 0; i < indicies.Length; i++)
                {
                    tmpClasses = CplArray.Append(tmpClasses, classes[indicies[i]]);
                }

                Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, (tmpClasses.Length != 0 ? tmpClasses : null));
                this.cutDefaults();
            }
            else if (key == "cutLst")
            {
                // Only repaints the tab. That repaint enables Hinzu again when the class chosen in
                // the combo is not yet in CLASSES.
                this.cutDefaults();
            }
            else if (key == "cutAdd")
            {
                MatMgr matMgr = new MatMgr();
                string[] allCuts = new string[] { };
                matMgr.cutAll(ref allCuts, false);
                int index = this.cutLstCb.SelectedIndex;
                string zClass = "";
                if (index >= 0 && allCuts.Length > index)
                {
                    zClass = allCuts[index];
                }

                classes = new string[] { };
                if (dtaFp.lobjGet("CLASSES", ref classes))
                {
                    Array.Sort(classes);
                }
                else
                {
                    classes = null;
                }

                classes = cpl.lst_cons_uniq(zClass, classes);
                dtaFp.lobjSet("CLASSES", classes);
                dtaFp.lobjSet(new object[] { "1","CLASS",zClass }, cpl.bar_cut_data_set(("I" == type) ? "G" : "N"));
                dtaFp.lobjSet(new object[] { "2","CLASS",zClass }, cpl.bar_cut_data_set(("I" == type) ? "G" : "N"));
                Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, (zClass.Length > 0 ? new string[] { zClass } : null));
                this.cutDefaults();
            }
            else if (key == "cutRem")
            {
                // Each selected class is removed from CLASSES, its end-1 and end-2 data is
                // cleared, and it is dropped from ACT_CLASS. The indices are resolved through the
                // classes array read at the start of the call. The loop does not change that
                // array, so each index still names the class the user selected.
                Int32[] indicies = new Int32[this.cutLb.SelectedIndices.Count];
                this.cutLb.SelectedIndices.CopyTo(indicies, 0);
                for (int i = 0; i < indicies.Length; i++)
                {
                    string zClass = classes[indicies[i]];
                    string[] remainingClasses = new string[] { };
                    if (dtaFp.lobjGet("CLASSES", ref remainingClasses) && CplArray.Contains(remainingClasses, zClass))
                    {
                        remainingClasses = CplArray.Remove(remainingClasses, zClass);
                        dtaFp.lobjSet("CLASSES", remainingClasses);
                    }

                    dtaFp.lobjSet(new object[] { "1","CLASS",zClass }, null);
                    dtaFp.lobjSet(new object[] { "2","CLASS",zClass }, null);
                    tmpClasses = new string[] { };
                    Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, ref tmpClasses);
                    if (tmpClasses.Length != 0 && CplArray.Contains(tmpClasses, zClass))
                    {
                        tmpClasses = CplArray.Remove(tmpClasses, zClass);
                    }

                    Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, (tmpClasses.Length != 0 ? tmpClasses : null));
                }

                this.cutDefaults();
            }
            else if (key == "w")
            {
                // Wechselseitig: for each active class, end 2 gets the reverse of end 1's cut code
                // from matCutRevers while the box is checked, and N when it is unchecked. The
                // whole end-2 class data is replaced by bar_cut_data_set's result.
                foreach (string zClass in tmpClasses)
                {
                    String cut = "";
                    dtaFp.lobjGet(new object[] { "1","CLASS",zClass,"CUT" }, ref cut);
                    string cut2Line = cut;
                    Cpl.Main.matCutRevers(ref cut2Line);
                    cpl.bar_cut_data_set((wChk.Checked) ? cut2Line : "N");
                    dtaFp.lobjSet(new object[] { "2","CLASS",zClass }, cpl.bar_cut_data_set((wChk.Checked) ? cut2Line : "N"));
                }

                this.cutDefaults();
            }
            else if (key == "dist2")
            {
                // setVal starts as the first stored end-2 offset of the first active class, and
                // getVal then overwrites it with the box value. setVal reformats the box. Each
                // active class keeps the length of its OFF list, with every entry set to the new
                // value; for example OFF {5.0, 7.0} and input 10 give {10.0, 10.0}. An empty
                // result stores null.
                double val = 0.0;
                Double[] vals = new Double[] { };
                if (tmpClasses.Length != 0 && dtaFp.lobjGet(new object[] { "2","CLASS",tmpClasses[0],"OFF" }, ref vals))
                {
                    val = vals[0];
                }

                Double setVal = val;
                dist2Tb.getVal(ref setVal);
                dist2Tb.setVal(setVal);
                foreach (string zClass in tmpClasses)
                {
                    Double[] valx = new Double[1];
                    dtaFp.lobjGet(new object[] { "2","CLASS",zClass,"OFF" }, ref valx);
                    Double[] tmpVal = new Double[] { };
                    for (int i = 0; i < valx.Length; i++)
                    {
                        tmpVal = CplArray.Append(tmpVal, setVal);
                    }

                    dtaFp.lobjSet(new object[] { "2","CLASS",zClass,"OFF" }, (tmpVal.Length != 0 ? tmpVal : null));
                }

                this.cutDefaults();
            }
            else if (key == "cutline2")
            {
                // Passes end 2 to the cutline dialog through *BAR_CUT*. The section is cleared,
                // then E0 is set to the end-2 axis and E1 to the end-1 axis, each as an int
                // orientation when that read succeeded and as an object otherwise. CUT[E0][E1]
                // holds the end-2 class data, CUT[E1][E0] the end-1 data, and CLASS the active
                // classes. Only when barCutlineMenu returns true are both entries read back into
                // the JOIN data.
                int aRefOrient = 0;
                bool hasAxisCon2 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref aRefOrient);
                Cpl.Ename aObj = new Cpl.Ename();
                Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref aObj);
                int bRefOrient = 0;
                bool hasAxisCon1 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref bRefOrient);
                Cpl.Ename bObj = new Cpl.Ename();
                Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref bObj);
                Cpl.Main.cfgSet("*BAR_CUT*", null);
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","E0" }, ((hasAxisCon2) ? (object)aRefOrient : aObj));
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","E1" }, ((hasAxisCon1) ? (object)bRefOrient : bObj));
                Cpl.DataItem copyCut1 = dtaFp.get(new object[] { "2","CLASS" });
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon2) ? (object)aRefOrient : aObj),((hasAxisCon1) ? (object)bRefOrient : bObj) }, copyCut1);
                Cpl.DataItem copyCut2 = dtaFp.get(new object[] { "1","CLASS" });
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon1) ? (object)bRefOrient : bObj),((hasAxisCon2) ? (object)aRefOrient : aObj) }, copyCut2);
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","CLASS" }, (tmpClasses.Length != 0 ? tmpClasses : null));
                if (Ath.Ath.barCutlineMenu())
                {
                    Cpl.DataItem newCutLine1 = Cpl.Main.cfgGet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon2) ? (object)aRefOrient : aObj),((hasAxisCon1) ? (object)bRefOrient : bObj) });
                    dtaFp.lobjSet(new object[] { "2","CLASS" }, newCutLine1);
                    Cpl.DataItem newCutLine2 = Cpl.Main.cfgGet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon1) ? (object)bRefOrient : bObj),((hasAxisCon2) ? (object)aRefOrient : aObj) });
                    dtaFp.lobjSet(new object[] { "1","CLASS" }, newCutLine2);
                    this.cutDefaults();
                }
            }
            else if (key == "mode2")
            {
                // The combo index picks a key from the end-2 mode list of the first active class,
                // and that mode is written to every active class. An index past the list leaves
                // mode empty, and nothing is written.
                int index = this.mode2Cb.SelectedIndex;
                string mode = "";
                if (cutline2Modes.Keys.Length > index)
                {
                    mode = cutline2Modes.Keys[index];
                }

                if (mode.Length > 0)
                {
                    foreach (string zClass in tmpClasses)
                    {
                        dtaFp.lobjSet(new object[] { "2","CLASS",zClass,"MODE" }, mode);
                    }
                }

                this.cutDefaults();
            }
            else if (key == "notch2")
            {
                // The combo index is mapped through bar 1's notch list, the list notch2Cb was
                // filled from. An index outside the list writes nothing.
                int index = this.notch2Cb.SelectedIndex;
                string notch = "";
                if (notchList1.Count > index)
                {
                    notch = notchList1.Keys[index];
                }

                // Picking "Standard" (the empty key, no notch) removes an existing NOTCH.
                if (notchList1.Count > index)
                {
                    foreach (string zClass in tmpClasses)
                    {
                        dtaFp.lobjSet(new object[] { "2","CLASS",zClass,"NOTCH" }, notch.Length > 0 ? notch : null);
                    }
                }

                this.cutDefaults();
            }
            else if (cutVales != null && CplArray.Contains(cutVales, key))
            {
                // Sets the chosen cut on end 1 of each class selected in the list. End 2 follows
                // only when it mirrored end 1 before: the old end-1 code is reversed with
                // matCutRevers and compared with end 2's code.
                string val = key;
                Int32[] indicies = new Int32[this.cutLb.SelectedIndices.Count];
                this.cutLb.SelectedIndices.CopyTo(indicies, 0);
                for (int i = 0; i < indicies.Length; i++)
                {
                    string zClass = classes[indicies[i]];
                    dtaFp.lobjGet(new object[] { "1","CLASS",zClass,"CUT" }, ref cut1);
                    Cpl.DataItem newCut = dtaFp.get(new object[] { "1","CLASS",zClass });
                    cpl.bar_cut_data_set(newCut, val);
                    dtaFp.lobjSet(new object[] { "1","CLASS",zClass }, newCut);
                    dtaFp.lobjGet(new object[] { "2","CLASS",zClass,"CUT" }, ref cut2);
                    Cpl.Main.matCutRevers(ref cut1);
                    // Example: end 1 is Z and end 2 holds the reverse of Z. Choosing G sets end 1
                    // to G and replaces end 2 with bar_cut_data_set of the reverse of G. If end 2
                    // held anything else, it is left alone.
                    if (cut2.Length > 0 && cut2 == cut1)
                    {
                        newCut = new Cpl.DataItem();
                        newCut = dtaFp.get(new object[] { "2","CLASS",zClass });
                        string revVal = val;
                        Cpl.Main.matCutRevers(ref revVal);
                        newCut = cpl.bar_cut_data_set(revVal);
                        dtaFp.lobjSet(new object[] { "2","CLASS",zClass }, newCut);
                    }
                }

                this.cutDefaults();
            }
            else if (key == "dist1")
            {
                // Same steps as the dist2 branch, applied to end 1 and dist1Tb.
                double val = 0.0;
                Double[] vals = new Double[] { };
                if (tmpClasses.Length != 0 && dtaFp.lobjGet(new object[] { "1","CLASS",tmpClasses[0],"OFF" }, ref vals))
                {
                    val = vals[0];
                }

                Double setVal = val;
                dist1Tb.getVal(ref setVal);
                dist1Tb.setVal(setVal);
                foreach (string zClass in tmpClasses)
                {
                    Double[] valx = new Double[1];
                    dtaFp.lobjGet(new object[] { "1","CLASS",zClass,"OFF" }, ref valx);
                    Double[] tmpVal = new Double[] { };
                    for (int i = 0; i < valx.Length; i++)
                    {
                        tmpVal = CplArray.Append(tmpVal, setVal);
                    }

                    dtaFp.lobjSet(new object[] { "1","CLASS",zClass,"OFF" }, (tmpVal.Length != 0 ? tmpVal : null));
                }

                this.cutDefaults();
            }
            else if (key == "cutline1")
            {
                // Mirror of the cutline2 branch with the ends swapped: E0 is the end-1 axis, and
                // CUT[E0][E1] carries end-1 data and is read back into end 1.
                int aRefOrient = 0;
                bool hasAxisCon1 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref aRefOrient);
                Cpl.Ename aObj = new Cpl.Ename();
                Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref aObj);
                int bRefOrient = 0;
                bool hasAxisCon2 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref bRefOrient);
                Cpl.Ename bObj = new Cpl.Ename();
                Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref bObj);
                Cpl.Main.cfgSet("*BAR_CUT*", null);
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","E0" }, ((hasAxisCon1) ? (object)aRefOrient : aObj));
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","E1" }, ((hasAxisCon2) ? (object)bRefOrient : bObj));
                Cpl.DataItem copyCut1 = dtaFp.get(new object[] { "1","CLASS" });
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon1) ? (object)aRefOrient : aObj),((hasAxisCon2) ? (object)bRefOrient : bObj) }, copyCut1);
                Cpl.DataItem copyCut2 = dtaFp.get(new object[] { "2","CLASS" });
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon2) ? (object)bRefOrient : bObj),((hasAxisCon1) ? (object)aRefOrient : aObj) }, copyCut2);
                Cpl.Main.cfgSet(new object[] { "*BAR_CUT*","CLASS" }, (tmpClasses.Length != 0 ? tmpClasses : null));
                if (Ath.Ath.barCutlineMenu())
                {
                    Cpl.DataItem newCutLine1 = Cpl.Main.cfgGet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon1) ? (object)aRefOrient : aObj),((hasAxisCon2) ? (object)bRefOrient : bObj) });
                    dtaFp.lobjSet(new object[] { "1","CLASS" }, newCutLine1);
                    Cpl.DataItem newCutLine2 = Cpl.Main.cfgGet(new object[] { "*BAR_CUT*","CUT",((hasAxisCon2) ? (object)bRefOrient : bObj),((hasAxisCon1) ? (object)aRefOrient : aObj) });
                    dtaFp.lobjSet(new object[] { "2","CLASS" }, newCutLine2);
                    this.cutDefaults();
                }
            }
            else if (key == "mode1")
            {
                // Same rule as mode2, applied to end 1 with the end-1 mode list.
                int index = this.mode1Cb.SelectedIndex;
                string mode = "";
                if (cutline1Modes.Keys.Length > index)
                {
                    mode = cutline1Modes.Keys[index];
                }

                if (mode.Length > 0)
                {
                    foreach (string zClass in tmpClasses)
                    {
                        dtaFp.lobjSet(new object[] { "1","CLASS",zClass,"MODE" }, mode);
                    }
                }

                this.cutDefaults();
            }
            else if (key == "notch1")
            {
                // Mapped through bar 2's notch list, the list notch1Cb was filled from. An index
                // outside the list writes nothing.
                int index = this.notch1Cb.SelectedIndex;
                string notch = "";
                if (notchList2.Count > index)
                {
                    notch = notchList2.Keys[index];
                }

                if (notchList2.Count > index)
                {
                    foreach (string zClass in tmpClasses)
                    {
                        dtaFp.lobjSet(new object[] { "1","CLASS",zClass,"NOTCH" }, notch.Length > 0 ? notch : null);
                    }
                }

                this.cutDefaults();
            }

            Cpl.DtaFilePointer.close(ref dtaFp);
        }

        #region cutDefaults
        /// <summary>
        /// Repaints the cutting tab from the JOIN data and ACT_CLASS: bar labels, the class list
        /// and its selection, the cut radios, distances, modes, notches, and the warning labels
        /// that flag differences between the active classes. The enabling rules run in layers, and
        /// later ones override earlier ones: type rules first, then the active-class count rule,
        /// then the cutline rule at the end.
        /// </summary>
        private void cutDefaults()
        {
            this.m_defaults_is_running = true;
            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            string type = "";
            dtaFp.lobjGet("JOIN", ref type);
            string[] classes = new string[] { };
            if (dtaFp.lobjGet("CLASSES", ref classes))
            {
                Array.Sort(classes);
            }
            else
            {
                classes = null;
            }

            MatMgr matMgr = new MatMgr();
            string[] cutAll = new string[] { };
            matMgr.cutAll(ref cutAll, false);
            // A combo with no selection is treated as index 0, and the selection is written back
            // only when the combo has items. zClass2 is the class at that index of cutAll and
            // decides whether Hinzu is enabled.
            int cutLstIndex = (this.cutLstCb.SelectedIndex == -1) ? 0 : this.cutLstCb.SelectedIndex;
            string zClass2 = "";
            if (cutAll.Length > cutLstIndex)
            {
                zClass2 = cutAll[cutLstIndex];
            }

            if (this.cutLstCb.Items.Count > 0)
            {
                this.cutLstCb.SelectedIndex = cutLstIndex;
            }

            // isBar1 is true only when BAR1 reads as an object; a class name sets isBar1Class
            // instead. The labels use the object case, and the cutline rule at the end needs one
            // of the two forms for each bar.
            bool isBar1 = false;
            bool isBar1Class = false;
            Cpl.Ename bar1 = new Cpl.Ename();
            string bar1Class = "";
            isBar1Class = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bar1Class);
            if (!isBar1Class)
            {
                isBar1 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bar1);
            }

            bool isBar2 = false;
            bool isBar2Class = false;
            Cpl.Ename bar2 = new Cpl.Ename();
            string bar2Class = "";
            isBar2Class = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bar2Class);
            if (!isBar2Class)
            {
                isBar2 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bar2);
            }

            SortedList<string, string> notchList1 = new SortedList<string, string>();
            notchList1 = cpl.bar_cut_notch((!isBar1Class) ? (object)bar1 : bar1Class);
            if (notchList1.Count > 0)
            {
                notchList1[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            SortedList<string, string> notchList2 = new SortedList<string, string>();
            notchList2 = cpl.bar_cut_notch((!isBar2Class) ? (object)bar2 : bar2Class);
            if (notchList2.Count > 0)
            {
                notchList2[""] = Cpl.Main.msgGet("QUAVANOR3D_008", "Standard");
            }

            if (isBar1)
            {
                this.bar1Lbl.Text = Cpl.Main.lobjLabel(bar1, "-1");
            }
            else if ("L" == type)
            {
                this.bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_010", "1.Stab");
            }
            else if ("I" == type)
            {
                this.bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_010", "1.Stab");
            }
            else if ("T" == type)
            {
                this.bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_011", "Stab stossend");
            }

            if (isBar2)
            {
                this.bar2Lbl.Text = Cpl.Main.lobjLabel(bar2, "-1");
            }
            else if ("L" == type)
            {
                this.bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_009", "2.Stab");
            }
            else if ("I" == type)
            {
                this.bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_009", "2.Stab");
            }
            else if ("T" == type)
            {
                this.bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_012", "Stab durchlaufend");
            }

            // Wechselseitig starts disabled for T joints. The end-2 and type rules further down
            // may set it again.
            this.wChk.Enabled = (("T" == type) ? false : true);
            // Hinzu is enabled only while the class chosen in cutLstCb is not already in CLASSES.
            // Entf needs at least one class.
            this.cutAddBtn.Enabled = CplArray.Contains(classes, zClass2) ? false : true;
            this.cutRemBtn.Enabled = classes != null && classes.Length != 0;
            string[] tmpClasses = new string[] { };
            // With no ACT_CLASS stored and at least one class, the first sorted class becomes
            // active, so a freshly opened join shows a selection.
            if (!Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, ref tmpClasses) && classes != null && classes.Length != 0)
            {
                Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, (classes.Length != 0 ? new string[] { classes[0] } : null));
            }

            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, ref tmpClasses);
            Int32[] indicies = new Int32[] { };
            // Active classes missing from CLASSES are skipped, so a stale ACT_CLASS entry selects
            // nothing.
            foreach (string sel in tmpClasses)
            {
                if (CplArray.Contains(classes, sel))
                {
                    indicies = CplArray.Append(indicies, CplArray.IndexOf(classes, sel));
                }
            }

            // The list is rebuilt from the sorted classes before the selection is reapplied, so
            // item i matches classes[i] and the collected indices hit the right items.
            this.cutLb.Items.Clear();
            if (classes != null)
            {
                foreach (string mat in classes)
                {
                    this.cutLb.Items.Add(matMgr.cutLabel(mat, false, "-1"));
                }
            }

            // Selecting items raises cutLb's change event; the raised guard flag keeps it from
            // rewriting ACT_CLASS.
            foreach (Int32 index in indicies)
            {
                this.cutLb.SetSelected(index, true);
            }

            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","ACT_CLASS" }, ref tmpClasses);
            // The first active class is the reference. Each other active class is compared with it
            // per end, once by cut code (cutId*Diff) and once by its whole class data through
            // lstAssocEqual (cutCon*Diff). For example, active classes A and B with end-1 codes Z
            // and G set cutId1Diff.
            string commonCutClass1 = (tmpClasses.Length != 0) ? tmpClasses[0] : "";
            bool cutId1Diff = false;
            bool cutCon1Diff = false;
            bool cutId2Diff = false;
            bool cutCon2Diff = false;
            if (tmpClasses != null && tmpClasses.Length != 0)
            {
                foreach (string zClass in CplArray.RemoveAt(tmpClasses, 0))
                {
                    String rCut1 = "";
                    dtaFp.lobjGet(new object[] { "1","CLASS",commonCutClass1,"CUT" }, ref rCut1);
                    String cCut1 = "";
                    dtaFp.lobjGet(new object[] { "1","CLASS",zClass,"CUT" }, ref cCut1);
                    cutId1Diff = (rCut1 != cCut1) ? (true) : (cutId1Diff);
                    Cpl.DataItem rCut2 = dtaFp.get(new object[] { "1","CLASS",commonCutClass1 });
                    Cpl.DataItem cCut2 = dtaFp.get(new object[] { "1","CLASS",zClass });
                    cutCon1Diff = (!Cpl.Main.lstAssocEqual(rCut2, cCut2)) ? (true) : (cutCon1Diff);
                    rCut1 = "";
                    dtaFp.lobjGet(new object[] { "2","CLASS",commonCutClass1,"CUT" }, ref rCut1);
                    cCut1 = "";
                    dtaFp.lobjGet(new object[] { "2","CLASS",zClass,"CUT" }, ref cCut1);
                    cutId2Diff = (rCut1 != cCut1) ? (true) : (cutId2Diff);
                    rCut2 = dtaFp.get(new object[] { "2","CLASS",commonCutClass1 });
                    cCut2 = dtaFp.get(new object[] { "2","CLASS",zClass });
                    cutCon2Diff = (!Cpl.Main.lstAssocEqual(rCut2, cCut2)) ? (true) : (cutCon2Diff);
                }
            }

            string[] commonCut1 = new string[] { };
            string[] commonCut2 = new string[] { };
            Double[] commonDist1 = new Double[] { };
            Double[] commonDist2 = new Double[] { };
            string curCut1 = "";
            string curCut2 = "";
            Double[] curOff1 = new Double[] { };
            Double[] curOff2 = new Double[] { };
            // Collects the distinct end-1 and end-2 cut codes and offsets over all active classes.
            // Offsets count as the same when lst_cons_uniq finds them within the _RNDL tolerance.
            // The cut code is preset to N before each read.
            foreach (string zClass in tmpClasses)
            {
                curCut1 = "N";
                dtaFp.lobjGet(new object[] { "1","CLASS",zClass,"CUT" }, ref curCut1);
                commonCut1 = cpl.lst_cons_uniq(curCut1, commonCut1);
                curOff1 = new Double[1];
                dtaFp.lobjGet(new object[] { "1","CLASS",zClass,"OFF" }, ref curOff1);
                Double tolerance = 0.0;
                Cpl.Main.cfgGet("_RNDL", ref tolerance);
                foreach (double curOff in curOff1)
                {
                    commonDist1 = cpl.lst_cons_uniq(curOff, commonDist1, tolerance);
                }

                curCut2 = "N";
                dtaFp.lobjGet(new object[] { "2","CLASS",zClass,"CUT" }, ref curCut2);
                commonCut2 = cpl.lst_cons_uniq(curCut2, commonCut2);
                curOff2 = new Double[1];
                dtaFp.lobjGet(new object[] { "2","CLASS",zClass,"OFF" }, ref curOff2);
                tolerance = 0.0;
                Cpl.Main.cfgGet("_RNDL", ref tolerance);
                foreach (double curOff in curOff2)
                {
                    commonDist2 = cpl.lst_cons_uniq(curOff, commonDist2, tolerance);
                }

                string curCut2Inv = curCut1;
                Cpl.Main.matCutRevers(ref curCut2Inv);
            }

            bool cutMultiDist1 = false;
            bool cutMultiDist2 = false;
            // A multi-distance flag can be set only when more than one distinct offset was found;
            // it then takes the result of the SetDiff check between the first offset and the list.
            // One distinct offset leaves it false. Example: offsets 10 and 12 with a tolerance
            // below 2 give two entries.
            cutMultiDist1 = (commonDist1.Length > 1) ? (CplArray.SetDiff(new double[] { commonDist1[0] }, commonDist1).Length != 0) : cutMultiDist1;
            cutMultiDist2 = (commonDist2.Length > 1) ? (CplArray.SetDiff(new double[] { commonDist2[0] }, commonDist2).Length != 0) : cutMultiDist2;
            // The values shown come from the reference class. With no active class, the cut codes
            // stay N and the offset lists stay empty.
            curCut1 = "N";
            if (commonCutClass1.Length > 0)
            {
                dtaFp.lobjGet(new object[] { "1","CLASS",commonCutClass1,"CUT" }, ref curCut1);
            }

            curOff1 = new Double[] { };
            if (commonCutClass1.Length > 0)
            {
                dtaFp.lobjGet(new object[] { "1","CLASS",commonCutClass1,"OFF" }, ref curOff1);
            }

            curCut2 = "N";
            if (commonCutClass1.Length > 0)
            {
                dtaFp.lobjGet(new object[] { "2","CLASS",commonCutClass1,"CUT" }, ref curCut2);
            }

            curOff2 = new Double[] { };
            if (commonCutClass1.Length > 0)
            {
                dtaFp.lobjGet(new object[] { "2","CLASS",commonCutClass1,"OFF" }, ref curOff2);
            }

            if (curOff1.Length != 0)
            {
                this.dist1Tb.setVal(curOff1[0]);
            }
            else
            {
                this.dist1Tb.Text = "";
            }

            this.dist1Tb.Enabled = true;
            // The cutline button needs exactly one active class whose end-1 cut is not N. The
            // cutline rule at the end of the method can still disable it.
            this.cutline1Btn.Enabled = (tmpClasses.Length == 1 && (curCut1 != "N")) ? true : false;
            // Message priority for end 1: a single common N cut disables the distance and hides
            // the message. Otherwise one message is shown, chosen in this order: differing cut
            // codes, then differing settings, then differing distances.
            if (commonCut1.Length == 1 && "N" == curCut1)
            {
                this.nRadio.Checked = true;
                this.dist1Tb.Text = "";
                this.dist1Tb.Enabled = false;
                this.sfErrorMsg.Text = "";
                this.sfErrorMsg.Visible = false;
            }
            else if (cutId1Diff)
            {
                this.sfErrorMsg.Visible = true;
                this.sfErrorMsg.Text = Cpl.Main.msgGet("ATH_BAR_152", "Zuschnitt verschieden");
            }
            else if (cutCon1Diff)
            {
                this.sfErrorMsg.Visible = true;
                this.sfErrorMsg.Text = Cpl.Main.msgGet("ATH_BAR_153", "Einstellungen verschieden");
            }
            else if (cutMultiDist1)
            {
                this.sfErrorMsg.Visible = true;
                this.sfErrorMsg.Text = Cpl.Main.msgGet("ATH_BAR_154", "Abstaende verschieden");
            }
            else
            {
                this.sfErrorMsg.Text = "";
                this.sfErrorMsg.Visible = false;
            }

            if (curOff2.Length != 0)
            {
                this.dist2Tb.setVal(curOff2[0]);
            }

            this.dist2Tb.Enabled = true;
            this.cutline2Btn.Enabled = (tmpClasses.Length == 1 && (curCut2 != "N")) ? true : false;
            string curCut2Invx = curCut1;
            Cpl.Main.matCutRevers(ref curCut2Invx);
            // Wechselseitig is shown checked when end 2 holds the reverse of end 1's code.
            this.wChk.Checked = (curCut2 == curCut2Invx) ? true : false;
            // For end 2, a single common N also decides Wechselseitig from the reversed end-1
            // code, but now also requires one common end-1 code. The box is enabled when any end-1
            // code was collected.
            if (commonCut2.Length == 1 && "N" == curCut2)
            {
                this.dist2Tb.Text = "";
                this.dist2Tb.Enabled = false;
                curCut2Invx = curCut1;
                Cpl.Main.matCutRevers(ref curCut2Invx);
                this.wChk.Checked = (commonCut1.Length == 1 && curCut2 == curCut2Invx) ? true : false;
                this.wChk.Enabled = (commonCut1.Length != 0) ? true : false;
                this.ktErrorMsg.Text = "";
                this.ktErrorMsg.Visible = false;
            }
            else if (cutId2Diff)
            {
                this.ktErrorMsg.Visible = true;
                this.ktErrorMsg.Text = Cpl.Main.msgGet("ATH_BAR_152", "Zuschnitt verschieden");
            }
            else if (cutCon2Diff)
            {
                this.ktErrorMsg.Visible = true;
                this.ktErrorMsg.Text = Cpl.Main.msgGet("ATH_BAR_153", "Einstellungen verschieden");
            }
            else if (cutMultiDist2)
            {
                this.ktErrorMsg.Visible = true;
                this.ktErrorMsg.Text = Cpl.Main.msgGet("ATH_BAR_154", "Abstaende verschieden");
            }
            else
            {
                this.ktErrorMsg.Text = "";
                this.ktErrorMsg.Visible = false;
            }

            if ("I" == type)
            {
                foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this.gRadio,this.nRadio })
                {
                    c.Enabled = true;
                }

                foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this._0Radio,this._1Radio,this.zRadio,this.sRadio,this.xRadio,this.s2Radio,this.g2Radio })
                {
                    c.Enabled = false;
                }

                this.wChk.Enabled = false;
            }
            else if ("T" == type)
            {
                foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this._0Radio,this._1Radio,this.zRadio,this.sRadio,this.gRadio,this.nRadio,this.g2Radio })
                {
                    c.Enabled = true;
                }

                foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this.s2Radio,this.xRadio })
                {
                    c.Enabled = false;
                }

                this.dist2Tb.Text = "";
                this.dist2Tb.Enabled = false;
                this.wChk.Enabled = false;
            }
            else
            {
                foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this._0Radio,this._1Radio,this.zRadio,this.sRadio,this.gRadio,this.nRadio,this.xRadio,this.s2Radio })
                {
                    c.Enabled = true;
                }

                this.g2Radio.Enabled = false;
                this.wChk.Enabled = (!CplArray.Contains(new string[] { "N","<","X" }, curCut1)) ? true : false;
            }

            // The end-1 mode combo is filled only when the active classes agree on the end-1 cut,
            // that cut has cutline modes, and the stored MODE is one of them. Otherwise it is
            // emptied and disabled. Whether a CUTLINE entry exists is passed to bar_cutline_modes
            // together with the cut code.
            bool isAxisCutCon1 = false;
            if (commonCutClass1.Length > 0) isAxisCutCon1 = dtaFp.get(new object[] { "1","CLASS",commonCutClass1,"CUTLINE" }) != null;
            CplMap_Unsorted<string, string> cutline1Modes = cpl.bar_cutline_modes(curCut1, isAxisCutCon1);
            string mode1 = "";
            dtaFp.lobjGet(new object[] { "1","CLASS",commonCutClass1,"MODE" }, ref mode1);
            if (!cutId1Diff && cutline1Modes.Count > 0 && CplArray.Contains(cutline1Modes.Keys, mode1))
            {
                this.mode1Cb.Items.Clear();
                for (int i = 0; i < cutline1Modes.Values.Length; i++)
                {
                    this.mode1Cb.Items.Add(cutline1Modes.Values[i]);
                }

                if (CplArray.Contains(cutline1Modes.Keys, mode1))
                {
                    this.mode1Cb.SelectedIndex = CplArray.IndexOf(cutline1Modes.Keys, mode1);
                }

                this.mode1Cb.Enabled = true;
                this.mode1Txt.Text = Cpl.Main.msgGet("ATH_BAR_111", "Modus");
            }
            else
            {
                this.mode1Cb.Items.Clear();
                this.mode1Cb.Enabled = false;
                this.mode1Txt.Text = "";
            }

            bool isAxisCutCon2 = false;
            if (commonCutClass1.Length > 0) isAxisCutCon2 = dtaFp.get(new object[] { "2","CLASS",commonCutClass1,"CUTLINE" }) != null;
            CplMap_Unsorted<string, string> cutline2Modes = cpl.bar_cutline_modes(curCut2, isAxisCutCon2);
            string mode2 = "";
            dtaFp.lobjGet(new object[] { "2","CLASS",commonCutClass1,"MODE" }, ref mode2);
            if (!cutId2Diff && cutline2Modes.Count > 0 && CplArray.Contains(cutline2Modes.Keys, mode2))
            {
                this.mode2Cb.Items.Clear();
                for (int i = 0; i < cutline2Modes.Values.Length; i++)
                {
                    this.mode2Cb.Items.Add(cutline2Modes.Values[i]);
                }

                if (CplArray.Contains(cutline2Modes.Keys, mode2))
                {
                    this.mode2Cb.SelectedIndex = CplArray.IndexOf(cutline2Modes.Keys, mode2);
                }

                this.mode2Cb.Enabled = true;
                this.mode2Txt.Text = Cpl.Main.msgGet("ATH_BAR_111", "Modus");
            }
            else
            {
                this.mode2Cb.Items.Clear();
                this.mode2Cb.Enabled = false;
                this.mode2Txt.Text = "";
            }

            string[] cutVales = new string[] { "Z","S","X","0","1","G","/","<","N" };
            // Radios and codes are paired by position. The radio whose code equals the reference
            // class's end-1 cut is checked, and the rest are cleared.
            System.Windows.Forms.RadioButton[] radios = new System.Windows.Forms.RadioButton[] { this.zRadio,this.sRadio,this.xRadio,this._0Radio,this._1Radio,this.gRadio,this.s2Radio,this.g2Radio,this.nRadio };
            for (int i = 0; i < radios.Length; i++)
            {
                radios[i].Checked = curCut1 == cutVales[i];
            }

            // With no active class every edit control is disabled, overriding the type rules
            // above. With exactly one, the notches are selected from the stored NOTCH values and
            // enabled only for cuts Z and S with a non-empty list. With several, the notches are
            // disabled.
            if (tmpClasses.Length == 0)
            {
                foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this._0Radio,this._1Radio,this.zRadio,this.sRadio,this.gRadio,this.nRadio,this.xRadio,this.s2Radio,
        this.g2Radio,this.wChk,this.mode1Cb,this.dist1Tb,this.notch1Cb,this.mode2Cb,this.dist2Tb,this.notch2Cb })
                {
                    c.Enabled = false;
                }
            }
            else if (tmpClasses.Length == 1)
            {
                string notch1 = "";
                dtaFp.lobjGet(new object[] { "1","CLASS",commonCutClass1,"NOTCH" }, ref notch1);
                string notch2 = "";
                dtaFp.lobjGet(new object[] { "2","CLASS",commonCutClass1,"NOTCH" }, ref notch2);
                // A stored notch whose key is not in the notch list leaves the previous
                // selection as it was.
                if (notch1.Length > 0 && notchList2.Keys.Contains(notch1))
                {
                    this.notch1Cb.SelectedIndex = notchList2.Keys.IndexOf(notch1);
                }

                this.notch1Cb.Enabled = ((notchList2.Count > 0) && CplArray.Contains(new string[] { "Z","S" }, curCut1)) ? true : false;
                if (notch2.Length > 0 && notchList1.Keys.Contains(notch2))
                {
                    this.notch2Cb.SelectedIndex = notchList1.Keys.IndexOf(notch2);
                }

                this.notch2Cb.Enabled = ((notchList1.Count > 0) && CplArray.Contains(new string[] { "Z","S" }, curCut2)) ? true : false;
            }
            else
            {
                this.notch1Cb.Enabled = false;
                this.notch2Cb.Enabled = false;
            }

            int con1RefBrightOrient = 0;
            bool isCon1RefBrightOrient = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref con1RefBrightOrient);
            int con2RefBrightOrient = 0;
            bool isCon2RefBrightOrient = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref con2RefBrightOrient);
            // Both cutline buttons are disabled when either bar could not be read from the config,
            // or when either axis is an int orientation.
            if (((!isBar1Class & !isBar1) || (!isBar2Class & !isBar2)) | isCon1RefBrightOrient | isCon2RefBrightOrient)
            {
                this.cutline1Btn.Enabled = false;
                this.cutline2Btn.Enabled = false;
            }

            Cpl.DtaFilePointer.close(ref dtaFp);
            this.m_defaults_is_running = false;
        }
        #endregion

        /// <summary>
        /// Handles the assemblies-tab keys. It first reads the standard (BGR) and asymmetric
        /// (BGR_ASS) assemblies of both ends, because the branches use them as the preselection for
        /// ObjSelect or for the duplicate check.
        /// </summary>
        private void bgrAction(string key)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            Cpl.Ename bgr1 = new Cpl.Ename();
            dtaFp.get(new object[] { "1","BGR" }, ref bgr1);
            Cpl.Ename bgr1a = new Cpl.Ename();
            dtaFp.get(new object[] { "1","BGR_ASS" }, ref bgr1a);
            Cpl.Ename bgr2 = new Cpl.Ename();
            dtaFp.get(new object[] { "2","BGR" }, ref bgr2);
            Cpl.Ename bgr2a = new Cpl.Ename();
            dtaFp.get(new object[] { "2","BGR_ASS" }, ref bgr2a);
            // Checking isBgr2Chk1 asks for an assembly with the current one preselected and stores
            // a non-empty pick. Unchecking clears both the standard and the asymmetric assembly of
            // end 2.
            if (key == "isBgr2")
            {
                if (this.isBgr2Chk1.Checked)
                {
                    Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr2, this.Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(bgrPick))
                    {
                        dtaFp.lobjSet(new object[] { "2","BGR" }, bgrPick);
                        this.bgrDefaults();
                    }
                }
                else
                {
                    dtaFp.lobjSet(new object[] { "2","BGR" }, null);
                    dtaFp.lobjSet(new object[] { "2","BGR_ASS" }, null);
                    this.bgrDefaults();
                }
            }
            else if (key == "bgr2Restore")
            {
                // Picks a replacement standard assembly. bgrDefaults0 refreshes the bar labels
                // that show assembly names, then bgrDefaults repaints the tab.
                Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr2, this.Handle.ToInt64());
                if (!Ename.isNullOrEmpty(bgrPick))
                {
                    dtaFp.lobjSet(new object[] { "2","BGR" }, bgrPick);
                    this.bgrDefaults0();
                    this.bgrDefaults();
                }
            }
            else if (key == "isBgr2a")
            {
                // The asymmetric pick may not be the end's standard assembly; picking the same
                // object shows a warning and unchecks the box. That uncheck runs this method again
                // through the CheckedChanged handler, which takes the unchecked branch, clears
                // BGR_ASS and repaints.
                if (this.isBgr2aChk.Checked)
                {
                    Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr2, this.Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(bgrPick))
                    {
                        if (bgrPick != null && bgr2 != null && Object.Equals(bgrPick, bgr2))
                        {
                            MessageBox.Show(Cpl.Main.msgGet("QUAVANOR3D_174", "Baugruppe bereits zugeordnet"), Cpl.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            this.isBgr2aChk.Checked = false;
                        }
                        else
                        {
                            dtaFp.lobjSet(new object[] { "2","BGR_ASS" }, bgrPick);
                            this.bgrDefaults();
                        }
                    }
                }
                else
                {
                    dtaFp.lobjSet(new object[] { "2","BGR_ASS" }, null);
                    this.bgrDefaults();
                }
            }
            else if (key == "bgr2aRestore")
            {
                // Unlike the check-box branch, the pick is compared with the current asymmetric
                // assembly, so choosing that same one again only shows the warning.
                Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr2a, this.Handle.ToInt64());
                if (!Ename.isNullOrEmpty(bgrPick))
                {
                    if (bgrPick != null && bgr2a != null && Object.Equals(bgrPick, bgr2a))
                    {
                        MessageBox.Show(Cpl.Main.msgGet("QUAVANOR3D_174", "Baugruppe bereits zugeordnet"), Cpl.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        dtaFp.lobjSet(new object[] { "2","BGR_ASS" }, bgrPick);
                        this.bgrDefaults0();
                        this.bgrDefaults();
                    }
                }
            }
            else if (key == "isBgr1")
            {
                // The end-1 branches repeat the end-2 ones, with BGR and BGR_ASS stored under key
                // 1 and isBgr1Chk1 and isBgr1aChk as the boxes.
                if (this.isBgr1Chk1.Checked)
                {
                    Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr1, this.Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(bgrPick))
                    {
                        dtaFp.lobjSet(new object[] { "1","BGR" }, bgrPick);
                        this.bgrDefaults();
                    }
                }
                else
                {
                    dtaFp.lobjSet(new object[] { "1","BGR" }, null);
                    dtaFp.lobjSet(new object[] { "1","BGR_ASS" }, null);
                    this.bgrDefaults();
                }
            }
            else if (key == "bgr1Restore")
            {
                Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr1, this.Handle.ToInt64());
                if (!Ename.isNullOrEmpty(bgrPick))
                {
                    dtaFp.lobjSet(new object[] { "1","BGR" }, bgrPick);
                    this.bgrDefaults0();
                    this.bgrDefaults();
                }
            }
            else if (key == "isBgr1a")
            {
                if (this.isBgr1aChk.Checked)
                {
                    Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr1, this.Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(bgrPick))
                    {
                        if (bgrPick != null && bgr1 != null && Object.Equals(bgrPick, bgr1))
                        {
                            MessageBox.Show(Cpl.Main.msgGet("QUAVANOR3D_174", "Baugruppe bereits zugeordnet"), Cpl.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            this.isBgr1aChk.Checked = false;
                        }
                        else
                        {
                            dtaFp.lobjSet(new object[] { "1","BGR_ASS" }, bgrPick);
                            this.bgrDefaults();
                        }
                    }
                }
                else
                {
                    dtaFp.lobjSet(new object[] { "1","BGR_ASS" }, null);
                    this.bgrDefaults();
                }
            }
            else if (key == "bgr1aRestore")
            {
                Cpl.Ename bgrPick = Ath.LspDlg.ObjSelect("BGR", bgr1a, this.Handle.ToInt64());
                if (!Ename.isNullOrEmpty(bgrPick))
                {
                    if (bgrPick != null && bgr1a != null && Object.Equals(bgrPick, bgr1a))
                    {
                        MessageBox.Show(Cpl.Main.msgGet("QUAVANOR3D_174", "Baugruppe bereits zugeordnet"), Cpl.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        dtaFp.lobjSet(new object[] { "1","BGR_ASS" }, bgrPick);
                        this.bgrDefaults0();
                        this.bgrDefaults();
                    }
                }
            }
            else if (key == "axis")
            {
                // A combo without a selection stores nothing.
                int sel = this.axisCb.SelectedIndex;
                if (sel != -1)
                {
                    // The combo index is mapped back to its orientation key, with the key list
                    // built the same way as in bgrDefaults.
                    Cpl.Ename axObj = new Cpl.Ename();
                    // Without an object on AX1, refOrients stays an empty item rather than null,
                    // so the identity fallback does not apply. When barGlazingMtxOrient returns
                    // null, the fallback gives a single key 0.
                    Cpl.DataItem refOrients = new Cpl.DataItem();
                    if (Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref axObj))
                    {
                        refOrients = Cpl.Main.barGlazingMtxOrient(axObj);
                    }

                    if (refOrients == null)
                    {
                        refOrients = new Cpl.DataItem();
                        refOrients.set(0, new Cpl.Matrix3d().setToIdentity());
                    }

                    object[] orientKeys = new object[] { };
                    refOrients.getKeyList(ref orientKeys);
                    Cpl.DataItem allcOrients = C3dJoinDlg.rasterOrientTxt(orientKeys, "START");
                    object[] allKeys = new object[] { };
                    if (allcOrients != null) allcOrients.getKeyList(ref allKeys);
                    if (sel < allKeys.Length)
                    {
                        // The key is stored as an int ORIENT. An index past the key list stores
                        // nothing.
                        dtaFp.set("ORIENT", (int)allKeys[sel]);
                    }
                }
            }

            Cpl.DtaFilePointer.close(ref dtaFp);
        }

        #region bgrDefaults0
        /// <summary>
        /// Sets the cutting-tab bar labels from the assigned standard assemblies. An end without a
        /// valid assembly shows the placeholder text chosen by type.
        /// </summary>
        private void bgrDefaults0()
        {
            this.m_defaults_is_running = true;
            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            string typ = "";
            dtaFp.lobjGet("JOIN", ref typ);
            // Only assemblies listed by objDictDir for ATH_BGR are accepted. A stored BGR outside
            // that list is treated as none.
            Ename[] allBgrs = Cpl.Main.objDictDir("ATH_BGR");
            Cpl.Ename bgr1 = new Cpl.Ename();
            if (!dtaFp.get(new object[] { "1","BGR" }, ref bgr1) || !CplArray.Contains(allBgrs, bgr1))
            {
                bgr1 = null;
            }

            Cpl.Ename bgr2 = new Cpl.Ename();
            if (!dtaFp.get(new object[] { "2","BGR" }, ref bgr2) || !CplArray.Contains(allBgrs, bgr2))
            {
                bgr2 = null;
            }

            Cpl.Ename bgr1b = new Cpl.Ename();
            if (!Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR1" }, ref bgr1b))
            {
                bgr1b = null;
            }

            Cpl.Ename bgr2b = new Cpl.Ename();
            if (!Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","BAR2" }, ref bgr2b))
            {
                bgr2b = null;
            }

            if (!Ename.isNullOrEmpty(bgr1))
            {
                this.bar1Lbl.Text = Cpl.Main.lobjLabel(bgr1, "-1");
            }
            else if ("L" == typ)
            {
                this.bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_009", "Zweiter Stab");
            }
            else if ("I" == typ)
            {
                this.bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_009", "Zweiter Stab");
            }
            else if ("T" == typ)
            {
                this.bar1Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_011", "Stab stossend");
            }

            if (!Ename.isNullOrEmpty(bgr2))
            {
                this.bar2Lbl.Text = Cpl.Main.lobjLabel(bgr2, "-1");
            }
            else if ("L" == typ)
            {
                this.bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_010", "Erster Stab");
            }
            else if ("I" == typ)
            {
                this.bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_010", " Erster Stab");
            }
            else if ("T" == typ)
            {
                this.bar2Lbl.Text = Cpl.Main.msgGet("QUAVANOR3D_012", "Stab durchlaufend");
            }

            Cpl.DtaFilePointer.close(ref dtaFp);
            this.m_defaults_is_running = false;
        }
        #endregion
        #region bgrDefaults
        /// <summary>
        /// Repaints the assemblies tab: the reference-axis combo and, for each end, the standard
        /// and asymmetric check boxes, labels and preview images. It also writes ORIENT, keeping a
        /// valid orientation for T joints with VNODES on both axes and setting it to null
        /// otherwise.
        /// </summary>
        private void bgrDefaults()
        {
            this.m_defaults_is_running = true;
            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            DataItem types = C3dJoinDlg.joinTypes();
            string typ = "";
            dtaFp.lobjGet("JOIN", ref typ);
            Cpl.Ename bgr1 = new Cpl.Ename();
            dtaFp.get(new object[] { "1","BGR" }, ref bgr1);
            Cpl.Ename bgr1a = new Cpl.Ename();
            dtaFp.get(new object[] { "1","BGR_ASS" }, ref bgr1a);
            Cpl.Ename bgr2 = new Cpl.Ename();
            dtaFp.get(new object[] { "2","BGR" }, ref bgr2);
            Cpl.Ename bgr2a = new Cpl.Ename();
            dtaFp.get(new object[] { "2","BGR_ASS" }, ref bgr2a);
            int con1RefBrightOrient = 0;
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref con1RefBrightOrient);
            Cpl.Ename con1Obj1 = new Cpl.Ename();
            bool isCon1Obj1 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX1" }, ref con1Obj1);
            int con2RefBrightOrient = 0;
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref con2RefBrightOrient);
            Cpl.Ename con2Obj2 = new Cpl.Ename();
            bool isCon2Obj2 = Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","AX2" }, ref con2Obj2);
            bool conAxis1IsVnode = false;
            bool conAxis2IsVnode = false;
            if (isCon1Obj1)
            {
                Cpl.DtaFilePointer otherFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, con1Obj1);
                object[] dummy = new object[] { };
                conAxis1IsVnode = Cpl.Main.xrDir(otherFp, new Cpl.DataKey("VNODES"), ref dummy);
                Cpl.DtaFilePointer.close(ref otherFp);
            }

            if (isCon2Obj2)
            {
                Cpl.DtaFilePointer otherFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, con2Obj2);
                Cpl.Ename[] dummy = new Cpl.Ename[] { };
                conAxis2IsVnode = otherFp.get("VNODES", ref dummy);
                Cpl.DtaFilePointer.close(ref otherFp);
            }

            // Example of the orientation fallback: with keys 0, 1 and 2 and a stored ORIENT of 5,
            // the largest key, 2, is used. The keys then pass through rasterOrientTxt, and if the
            // orientation is not among its keys, the largest of those is taken.
            if (typ == "T" & conAxis1IsVnode & conAxis2IsVnode)
            {
                Cpl.DataItem refOrients = new Cpl.DataItem();
                if (isCon1Obj1)
                {
                    refOrients = Cpl.Main.barGlazingMtxOrient(con1Obj1);
                }

                if (refOrients == null)
                {
                    refOrients = new Cpl.DataItem();
                    refOrients.set(0, new Cpl.Matrix3d().setToIdentity());
                }

                int orient = 0;
                dtaFp.get("ORIENT", ref orient);
                object[] orientKeys = new object[] { };
                if (refOrients != null) refOrients.getKeyList(ref orientKeys);
                if (!CplArray.Contains<object>(orientKeys, orient))
                {
                    int tOrient = (int)orientKeys[0];
                    for (int i = 1; i < orientKeys.Length; i++)
                    {
                        if ((int)orientKeys[i] > tOrient)
                        {
                            tOrient = (int)orientKeys[i];
                        }
                    }

                    orient = tOrient;
                }

                // With START, rasterOrientTxt drops the entry at position 1 of orientKeys, so the
                // combo can offer fewer choices than orientKeys holds. bgrAction rebuilds this
                // list the same way to map a combo index back to its key.
                Cpl.DataItem allcOrients = C3dJoinDlg.rasterOrientTxt(orientKeys, "START");
                object[] allKeys = new object[] { };
                if (allcOrients != null) allcOrients.getKeyList(ref allKeys);
                if (!CplArray.Contains<object>(allKeys, orient))
                {
                    int tOrient = (int)allKeys[0];
                    for (int i = 1; i < allKeys.Length; i++)
                    {
                        if ((int)allKeys[i] > tOrient)
                        {
                            tOrient = (int)allKeys[i];
                        }
                    }

                    orient = tOrient;
                }

                this.axisCb.addDataItemValues(allcOrients);
                this.axisCb.selectDataItemKey(orient, allcOrients);
                this.axisTxtLbl.Text = Cpl.Main.msgGet("ATH_BGR_125", "Bezug");
                this.axisCb.Enabled = true;
                // The chosen orientation is written back, so ORIENT matches the key selected in
                // the combo after this repaint.
                dtaFp.set("ORIENT", orient);
            }
            else
            {
                this.axisTxtLbl.Text = "";
                this.axisCb.Enabled = false;
                dtaFp.set("ORIENT", null);
            }

            // A standard assembly enables its asymmetric controls and shows its label and preview;
            // without one, they are disabled and the preview is hidden. The asymmetric check boxes
            // are then set from BGR_ASS on their own.
            if (!Ename.isNullOrEmpty(bgr1))
            {
                isBgr1Chk.Checked = isBgr1Chk1.Checked = true;
                this.bgr1LabelLbl.Text = Cpl.Main.lobjLabel(bgr1, "-1");
                this.isBgr1aChk.Enabled = true;
                this.bgr1aRestoreBtn.Enabled = true;
                this.bgr1ImgDp.Visible = true;
                this.imageBgr(this.bgr1ImgDp, bgr1, new Cpl.DataItem());
            }
            else
            {
                this.isBgr1Chk.Checked = this.isBgr1Chk1.Checked =  false;
                this.bgr1LabelLbl.Text = "";
                this.isBgr1aChk.Enabled = false;
                this.bgr1aRestoreBtn.Enabled = false;
                this.bgr1ImgDp.Visible = false;
            }

            if (!Ename.isNullOrEmpty(bgr2))
            {
                this.isBgr2Chk.Checked = this.isBgr2Chk1.Checked = true;
                this.bgr2LabelLbl.Text = Cpl.Main.lobjLabel(bgr2, "-1");
                this.isBgr2aChk.Enabled = true;
                this.bgr2aRestoreBtn.Enabled = true;
                this.bgr2ImgDp.Visible = true;
                this.imageBgr(this.bgr2ImgDp, bgr2, new Cpl.DataItem());
            }
            else
            {
                this.isBgr2Chk.Checked = isBgr2Chk1.Checked = false;
                this.bgr2LabelLbl.Text = "";
                this.isBgr2aChk.Enabled = false;
                this.bgr2aRestoreBtn.Enabled = false;
                this.bgr2ImgDp.Visible = false;
            }

            // The asymmetric text and preview follow BGR_ASS even when the standard assembly of
            // that end is missing.
            if (!Ename.isNullOrEmpty(bgr1a))
            {
                this.isBgr1aChk.Checked = true;
                this.isBgr1aChk.Text = Cpl.Main.lobjLabel(bgr1a, "-1");
                this.bgr1aImgDp.Visible = true;
                this.imageBgr(this.bgr1aImgDp, bgr1a, new Cpl.DataItem());
            }
            else
            {
                this.isBgr1aChk.Checked = false;
                this.isBgr1aChk.Text = "";
                this.bgr1aImgDp.Visible = false;
            }

            if (!Ename.isNullOrEmpty(bgr2a))
            {
                this.isBgr2aChk.Checked = true;
                this.isBgr2aChk.Text = Cpl.Main.lobjLabel(bgr2a, "-1");
                this.bgr2aImgDp.Visible = true;
                this.imageBgr(this.bgr2aImgDp, bgr2a, new Cpl.DataItem());
            }
            else
            {
                this.isBgr2aChk.Checked = false;
                this.isBgr2aChk.Text = "";
                this.bgr2aImgDp.Visible = false;
            }

            Cpl.DtaFilePointer.close(ref dtaFp);
            this.m_defaults_is_running = false;
        }
        #endregion

        /// <summary>
        /// Handles the administration keys: restore, save, import, library and ATE selection,
        /// reset, country, label and order. It reads the dialog country first, because the label
        /// keys store and show the label text for that country.
        /// </summary>
        private void adminAction(string key)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }

            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            string cCountry = "";
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","COUNTRY" }, ref cCountry);
            if (key == "restore")
            {
                // A restore result of 1 counts as success and repaints the tab.
                if (Ath.LspDlg.ObjRestore("JOIN", 1, this.Handle.ToInt64()) == 1)
                {
                    this.adminDefaults();
                }
            }
            else if (key == "save")
            {
                // After a save the object's label can change, so the title label is refreshed
                // before the tab is repainted.
                if (Ath.LspDlg.ObjSave("JOIN", this.Handle.ToInt64()))
                {
                    this.objLabelLbl.Text = Cpl.Main.lobjLabel(obj, "-1");
                    this.adminDefaults();
                }
            }
            else if (key == "import")
            {
                Ath.LspDlg.dwgDictImport("JOIN");
                this.adminDefaults();
            }
            else if (key == "lib")
            {
                // After the library dialog, the DWG_OBJ picked there replaces the whole JOIN data,
                // and OBJ records where it came from. The config read and the dialog result are
                // combined with &, so both are evaluated and both must be true.
                Ath.LspDlg.ObjLib1Init("JOIN");
                bool retCode = false;
                retCode = Ath.LspDlg.ObjLib1(this.Handle.ToInt64());
                Cpl.Ename dwgObj = new Cpl.Ename();
                if (Cpl.Main.cfgGet(new object[] { "*OBJ_LIB*","JOIN","DWG_OBJ" }, ref dwgObj) & retCode)
                {
                    Cpl.DtaFilePointer libFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kGvtEntity, Cpl.DtaFilePointer.kRead, dwgObj);
                    dtaFp.set(null, libFp.get(null));
                    Cpl.DtaFilePointer.close(ref libFp);
                    dtaFp.lobjSet("OBJ", dwgObj);
                    this.adminDefaults();
                }
            }
            else if (key == "ate")
            {
                // Same copy as the library branch, with the object taken from *ATE_SELECT*.
                Ath.LspDlg.AteSelectInit("JOIN");
                bool retCode = false;
                retCode = Ath.LspDlg.AteSelect(this.Handle.ToInt64());
                Cpl.Ename dwgObj = new Cpl.Ename();
                if (Cpl.Main.cfgGet(new object[] { "*ATE_SELECT*","JOIN","DWG_OBJ" }, ref dwgObj) & retCode)
                {
                    Cpl.DtaFilePointer libFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kGvtEntity, Cpl.DtaFilePointer.kRead, dwgObj);
                    dtaFp.set(null, libFp.get(null));
                    Cpl.DtaFilePointer.close(ref libFp);
                    dtaFp.lobjSet("OBJ", dwgObj);
                    this.adminDefaults();
                }
            }
            else if (key == "reset")
            {
                // Replaces the whole data with an item that holds only TYPE JOIN under the empty
                // key.
                Cpl.DataItem tmpData = new Cpl.DataItem();
                tmpData.set(new object[] { "","TYPE" }, "JOIN");
                dtaFp.set(null, tmpData);
                this.adminDefaults();
            }
            else if (key == "joinCountry")
            {
                // The new country is saved for the dialog. The label box is reloaded in that
                // language only when the country differs from the previous one; the stored LABEL
                // stays as it is.
                string label = "";
                dtaFp.lobjGet(new object[] { "","LABEL" }, ref label);
                string nCountry = this.joinCountryCb.getCountryCode(this.joinCountryCb.SelectedIndex);
                Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","COUNTRY" }, nCountry);
                if (nCountry != cCountry)
                {
                    this.joinLabelTb.Text = Cpl.Main.bezGet(label, nCountry);
                }
            }
            else if (key == "labelEdit")
            {
                // An empty result from the edit button means no change. Otherwise LABEL is
                // replaced and shown for the current country.
                string oldLabel = "";
                dtaFp.lobjGet(new object[] { "","LABEL" }, ref oldLabel);
                string label = this.labelEditBtn.Clicked(oldLabel, cCountry);
                if (label.Length > 0)
                {
                    dtaFp.lobjSet(new object[] { "","LABEL" }, label);
                    this.joinLabelTb.Text = Cpl.Main.bezGet(label, cCountry);
                    this.objLabelLbl.Text = Cpl.Main.lobjLabel(obj, "-1");
                }
            }
            else if (key == "joinLabel")
            {
                // joinLabelTb.Validate updates label by reference for the current country, and the
                // result is written back as LABEL.
                string label = "";
                dtaFp.lobjGet(new object[] { "","LABEL" }, ref label);
                this.joinLabelTb.Validate(ref label, cCountry);
                dtaFp.lobjSet(new object[] { "","LABEL" }, label);
                this.objLabelLbl.Text = Cpl.Main.lobjLabel(obj, "-1");
            }
            else if (key == "joinOrder")
            {
                // The order menu receives the data under the empty key. Its result is stored as
                // ORDER and shown.
                string tmpOrder = Ath.Ath.objOrderMenu(dtaFp.get(""));
                dtaFp.set(new object[] { "","ORDER" }, tmpOrder);
                this.orderLbl.Text = tmpOrder;
                this.objLabelLbl.Text = Cpl.Main.lobjLabel(obj, "-1");
            }

            Cpl.DtaFilePointer.close(ref dtaFp);
        }

        #region adminDefaults
        /// <summary>
        /// Fills the administration tab from the JOIN data: country, name and folder labels, order,
        /// label text and title.
        /// </summary>
        private void adminDefaults()
        {
            this.m_defaults_is_running = true;
            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj, null);
            }

            string country = "";
            Cpl.Main.cfgGet(new object[] { "*C3D_JOIN*","COUNTRY" }, ref country);
            Cpl.Ename dwgObj = new Cpl.Ename();
            if (!dtaFp.get(new object[] { "","OBJ" }, ref dwgObj))
            {
                dwgObj = null;
            }

            this.joinCountryCb.selectCountry(country);
            this.joinNameLbl.setTxt(dtaFp);
            this.folderLbl.setTxt(dtaFp);
            String order = "";
            // ORDER is shown as stored only when objKey gives the same result for arguments 3 and
            // 4. Otherwise objOrderGet supplies the order from the data.
            String objKey3 = Cpl.Main.objKey(dtaFp.get(""), 3);
            String objKey4 = Cpl.Main.objKey(dtaFp.get(""), 4);
            if (objKey3 == objKey4) dtaFp.get(new object[] { "","ORDER" }, ref order);
            else Ath.Ath.objOrderGet(ref order, dtaFp.get(""));
            this.orderLbl.Text = order;
            String label = "";
            dtaFp.lobjGet(new object[] { "","LABEL" }, ref label);
            this.joinLabelTb.Text = Cpl.Main.bezGet(label, country);
            this.joinNameLbl.setTxt(dtaFp);
            this.folderLbl.setTxt(dtaFp);
            this.objLabelLbl.Text = Cpl.Main.lobjLabel(obj, "-1");
            Cpl.DtaFilePointer.close(ref dtaFp);
            this.m_defaults_is_running = false;
        }
        #endregion

        #region Statics
        #region imageBgr
        /// <summary>
        /// Draws the preview of one assembly. Its data is opened as bar-join data and parm as
        /// listing data, the display is cleared, the image for type BGR is added and the view is
        /// zoomed to fit. Both pointers are closed before returning.
        /// </summary>
        private void imageBgr(CplDisplayImage img, Cpl.Ename e, Cpl.DataItem parm)
        {
            Cpl.DtaFilePointer dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, e);
            Cpl.DtaFilePointer pFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kListing, Cpl.DtaFilePointer.kRead, parm);
            img.gdx().clear();
            img.gdx().AddDisplayList(Cpl.Main.gdx_image_by_type("BGR", dtaFp, pFp));
            img.zoomExtents();
            Cpl.DtaFilePointer.close(ref dtaFp);
            Cpl.DtaFilePointer.close(ref pFp);
        }
        #endregion

        #region joinMenu
        /// <summary>
        /// Opens the dialog for the JOIN object under edit. The whole data is snapshotted first,
        /// LNODES is cleared and MODE is set to CUTTING, so DlgInit opens the cutting tab. m_ret
        /// starts at 99. When the dialog leaves it at 0 the snapshot is written back; the method
        /// returns true only for 1, so any other value keeps the edits and returns false.
        /// </summary>
        public static bool joinMenu()
        {
            C3dJoinDlg dlg = new C3dJoinDlg();
            dlg.m_ret = 99;
            Cpl.Ename obj = new Cpl.Ename();
            Cpl.DtaFilePointer dtaFp = new Cpl.DtaFilePointer();
            if (Cpl.Main.editObj(ref obj, "JOIN"))
            {
                dtaFp = Cpl.DtaFilePointer.open(Cpl.DtaType.kBarJoin, Cpl.DtaFilePointer.kReadWrite, obj);
            }

            Cpl.DataItem old = dtaFp.get(null);
            string mode = "CUTTING";
            Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","LNODES" }, null);
            Cpl.Main.cfgSet(new object[] { "*C3D_JOIN*","MODE" }, mode);
            dlg.ShowDialog();
            if (dlg.m_ret == 0)
            {
                dtaFp.set(null, old);
            }

            Cpl.DtaFilePointer.close(ref dtaFp);
            return dlg.m_ret == 1;
        }
        #endregion

        #region joinTypes
        public static Cpl.DataItem joinTypes()
        {
            Cpl.DataItem aItem = new Cpl.DataItem();
            aItem.set("T", Cpl.Main.msgGet("QUAVANOR3D_005", "T-Stoss"));
            aItem.set("L", Cpl.Main.msgGet("QUAVANOR3D_006", "L-Stoss"));
            aItem.set("I", Cpl.Main.msgGet("QUAVANOR3D_007", "I-Stoss"));
            return aItem;
        }
        #endregion

        #region rasterOrientTxt
        /// <summary>
        /// Turns orientation keys into display texts. For START or END, the element at position 1
        /// of the given array is removed before sorting, and key 1 then reads Verglasung instead of
        /// Verglasung links. Example: with START, keys {0, 1, 2} become {0, 2}, shown as Stabachse
        /// and Verglasung rechts. Any key other than 0 and 1 gets the Verglasung rechts text.
        /// </summary>
        public static Cpl.DataItem rasterOrientTxt(object[] orient, string allc)
        {
            Cpl.DataItem aItem = new Cpl.DataItem();
            if (allc == "START" || allc == "END") orient = CplArray.RemoveAt(orient, 1);
            if (orient.Length != 0) Array.Sort(orient);
            foreach (int key in orient)
            {
                string txt = "";
                if (key == 0)
                {
                    txt = Cpl.Main.msgGet("ATH_BGR_099", "Stabachse");
                }
                else if (key == 1)
                {
                    if (allc == "START" || allc == "END") txt = Cpl.Main.msgGet("ATH_BAR_044", "Verglasung");
                    else txt = Cpl.Main.msgGet("ATH_BGR_126", "Verglasung links");
                }
                else
                {
                    txt = Cpl.Main.msgGet("ATH_BGR_127", "Verglasung rechts");
                }

                aItem.set(key, txt);
            }

            return aItem;
        }
        #endregion
        #endregion
        #endregion
    }
}
