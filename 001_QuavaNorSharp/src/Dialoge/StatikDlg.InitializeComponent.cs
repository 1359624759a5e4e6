/*
 * Builds the dialog's controls, their layout and texts, and wires their events to the class's
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class StatikDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Containers stay suspended until all children are added, so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatikDlg));
            this.cplDisplayImage1 = new QuavaNorSharp.Controls.CplDisplayImage();
            this.cplFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.cplModalPopup4 = new QuavaNorSharp.Controls.CplModalPopup();
            this.label_lambda0 = new System.Windows.Forms.Label();
            this.cplTextBox_lambda0 = new QuavaNorSharp.Controls.cplTextBox();
            this.label_Querschnitt = new System.Windows.Forms.Label();
            this.groupBox1_Berechne = new System.Windows.Forms.GroupBox();
            this.radioButton1_statik = new System.Windows.Forms.RadioButton();
            this.radioButton2_statik = new System.Windows.Forms.RadioButton();
            this.label_wx_einheit = new System.Windows.Forms.Label();
            this.label_ix_einheit = new System.Windows.Forms.Label();
            this.label_sigma_einheit = new System.Windows.Forms.Label();
            this.label_emodul_einheit = new System.Windows.Forms.Label();
            this.label_balken_laenge = new System.Windows.Forms.Label();
            this.TextBox_Bar_Laenge = new QuavaNorSharp.Controls.cplTextBox();
            this.cplTextBox_Wx = new QuavaNorSharp.Controls.cplTextBox();
            this.btn_mat_tree = new System.Windows.Forms.Button();
            this.cplTextBox_Ix = new QuavaNorSharp.Controls.cplTextBox();
            this.Label_B_Wx = new System.Windows.Forms.Label();
            this.TextBoxMatSigma = new QuavaNorSharp.Controls.cplTextBox();
            this.button_definiere_laenge = new System.Windows.Forms.Button();
            this.Label_E_modul = new System.Windows.Forms.Label();
            this.TextBoxMat_emodul = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl_mat = new System.Windows.Forms.Label();
            this.button_B_Querschnitt = new System.Windows.Forms.Button();
            this.Label_B_Sigma = new System.Windows.Forms.Label();
            this.Label_B_Ix = new System.Windows.Forms.Label();
            this.cplModalPopup1 = new QuavaNorSharp.Controls.CplModalPopup();
            this.button_stuetze_loeschen = new System.Windows.Forms.Button();
            this.button_stuetze_dazu = new System.Windows.Forms.Button();
            this.cplDataGridView1_Support = new QuavaNorSharp.Controls.CplDataGridView();
            this.cplModalPopup2 = new QuavaNorSharp.Controls.CplModalPopup();
            this.button_Point_loeschen = new System.Windows.Forms.Button();
            this.button_L_Punnktlastdazu = new System.Windows.Forms.Button();
            this.cplDataGridView1_Load = new QuavaNorSharp.Controls.CplDataGridView();
            this.cplModalPopup6 = new QuavaNorSharp.Controls.CplModalPopup();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cplDataGridView1_Trapezlasten = new QuavaNorSharp.Controls.CplDataGridView();
            this.cplModalPopup3 = new QuavaNorSharp.Controls.CplModalPopup();
            this.button_verteilte_loeschen = new System.Windows.Forms.Button();
            this.cplDataGridView1_Verteilte = new QuavaNorSharp.Controls.CplDataGridView();
            this.button_L_Verteilte_dazu = new System.Windows.Forms.Button();
            this.cplModalPopup5 = new QuavaNorSharp.Controls.CplModalPopup();
            this.groupBox_Sicherheitsfaktoren = new System.Windows.Forms.GroupBox();
            this.button_set_Gebrauchstauglichkeit = new System.Windows.Forms.Button();
            this.button_set_tragfaehigkeit = new System.Windows.Forms.Button();
            this.label_material_sicherheit = new System.Windows.Forms.Label();
            this.label_Live_load_safety = new System.Windows.Forms.Label();
            this.label_Deadload_safety = new System.Windows.Forms.Label();
            this.cplTextBox_sicherheit_Nutzbelastung = new QuavaNorSharp.Controls.cplTextBox();
            this.cplTextBox_sicherheit_Dauerbelastung = new QuavaNorSharp.Controls.cplTextBox();
            this.cplTextBox_sicherheit_material = new QuavaNorSharp.Controls.cplTextBox();
            this.groupBox_Durchbiegung_Parameter = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_durchbiegung_l = new System.Windows.Forms.Label();
            this.label_Durchbiegung_Konsole = new System.Windows.Forms.Label();
            this.label_Balken_durchbiegung = new System.Windows.Forms.Label();
            this.cplTextBox_max_Durchbiegung_cantilever = new QuavaNorSharp.Controls.cplTextBox();
            this.cplTextBox_max_Durchbiegung_beam = new QuavaNorSharp.Controls.cplTextBox();
            this.label_Knick_safety = new System.Windows.Forms.Label();
            this.cplTextBox_sicherheit_Knickung = new QuavaNorSharp.Controls.cplTextBox();
            this.TextBoxBar_Laenge = new QuavaNorSharp.Controls.cplTextBox();
            this.TextBoxMatEmodul = new QuavaNorSharp.Controls.cplTextBox();
            this.TextBoxMatSigmazul = new QuavaNorSharp.Controls.cplTextBox();
            this.label_result_Ix = new System.Windows.Forms.Label();
            this.label_Result_wx = new System.Windows.Forms.Label();
            this.peldetroFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl();
            this.cplTabControl1_Ergebnis = new QuavaNorSharp.Controls.CplTabControl();
            this.tabPage_Ergebnis = new System.Windows.Forms.TabPage();
            this.groupBox_Ergebnis_ix = new System.Windows.Forms.GroupBox();
            this.cplDataGridView_Results = new QuavaNorSharp.Controls.CplDataGridView();
            this.pictureBox2_ok = new System.Windows.Forms.PictureBox();
            this.pictureBox2_error = new System.Windows.Forms.PictureBox();
            this.pictureBox1_ok = new System.Windows.Forms.PictureBox();
            this.pictureBox1_error = new System.Windows.Forms.PictureBox();
            this.label1_ix_auslastung = new System.Windows.Forms.Label();
            this.cplLabelTextBox1_Wx_zul = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.cplLabelTextBox1_Ix_zul = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.cplTextBox_Result_Wx_mind = new QuavaNorSharp.Controls.cplTextBox();
            this.cplTextBox_Result_Wx_eingabe = new QuavaNorSharp.Controls.cplTextBox();
            this.label_Result_Ix_mind = new System.Windows.Forms.Label();
            this.label_Result_Ix_Eingabe = new System.Windows.Forms.Label();
            this.cplTextBox_Result_Ix_eingabe = new QuavaNorSharp.Controls.cplTextBox();
            this.cplTextBox_Result_Ix_mind = new QuavaNorSharp.Controls.cplTextBox();
            this.cplDataGridView_Stress = new QuavaNorSharp.Controls.CplDataGridView();
            this.cplDataGridView_Ix_Wx = new QuavaNorSharp.Controls.CplDataGridView();
            this.tabPage_Ausgabe = new System.Windows.Forms.TabPage();
            this.button3 = new System.Windows.Forms.Button();
            this.button_spaltenwechsel_ein_aus = new System.Windows.Forms.Button();
            this.listView_Output = new System.Windows.Forms.ListView();
            this.button_Vorgabe_entfernen = new System.Windows.Forms.Button();
            this.button_Vorgabe_speichern = new System.Windows.Forms.Button();
            this.label_Lastfallbezeichnung = new System.Windows.Forms.Label();
            this.btn_label_edit = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.label_lastfall = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDisplayImage1)).BeginInit();
            this.cplFlowLayoutForPopup1.SuspendLayout();
            this.cplModalPopup4.InternalGroupBox.SuspendLayout();
            this.cplModalPopup4.SuspendLayout();
            this.groupBox1_Berechne.SuspendLayout();
            this.cplModalPopup1.InternalGroupBox.SuspendLayout();
            this.cplModalPopup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Support)).BeginInit();
            this.cplModalPopup2.InternalGroupBox.SuspendLayout();
            this.cplModalPopup2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Load)).BeginInit();
            this.cplModalPopup6.InternalGroupBox.SuspendLayout();
            this.cplModalPopup6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Trapezlasten)).BeginInit();
            this.cplModalPopup3.InternalGroupBox.SuspendLayout();
            this.cplModalPopup3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Verteilte)).BeginInit();
            this.cplModalPopup5.InternalGroupBox.SuspendLayout();
            this.cplModalPopup5.SuspendLayout();
            this.groupBox_Sicherheitsfaktoren.SuspendLayout();
            this.groupBox_Durchbiegung_Parameter.SuspendLayout();
            this.peldetroFavoritCtrl1.SuspendLayout();
            this.cplTabControl1_Ergebnis.SuspendLayout();
            this.tabPage_Ergebnis.SuspendLayout();
            this.groupBox_Ergebnis_ix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView_Results)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView_Stress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView_Ix_Wx)).BeginInit();
            this.tabPage_Ausgabe.SuspendLayout();
            this.SuspendLayout();
            //
            // panel4
            //
            this.panel4.Location = new System.Drawing.Point(935, 644);
            this.panel4.TabIndex = 6;
            //
            // btn_OK
            //
            this.btn_OK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click_1);
            //
            // cplDisplayImage1
            //
            this.cplDisplayImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDisplayImage1.BackColor = System.Drawing.SystemColors.Control;
            this.cplDisplayImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.cplDisplayImage1.Location = new System.Drawing.Point(12, 62);
            this.cplDisplayImage1.MinimumSize = new System.Drawing.Size(560, 240);
            this.cplDisplayImage1.Name = "cplDisplayImage1";
            this.cplDisplayImage1.Size = new System.Drawing.Size(560, 240);
            this.cplDisplayImage1.TabIndex = 1;
            this.cplDisplayImage1.TabStop = false;
            //
            // cplFlowLayoutForPopup1
            //
            this.cplFlowLayoutForPopup1.Controls.Add(this.cplModalPopup4);
            this.cplFlowLayoutForPopup1.Controls.Add(this.cplModalPopup1);
            this.cplFlowLayoutForPopup1.Controls.Add(this.cplModalPopup2);
            this.cplFlowLayoutForPopup1.Controls.Add(this.cplModalPopup6);
            this.cplFlowLayoutForPopup1.Controls.Add(this.cplModalPopup3);
            this.cplFlowLayoutForPopup1.Controls.Add(this.cplModalPopup5);
            this.cplFlowLayoutForPopup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.cplFlowLayoutForPopup1.Location = new System.Drawing.Point(609, 3);
            this.cplFlowLayoutForPopup1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.cplFlowLayoutForPopup1.MinimumSize = new System.Drawing.Size(568, 600);
            this.cplFlowLayoutForPopup1.Name = "cplFlowLayoutForPopup1";
            this.cplFlowLayoutForPopup1.Size = new System.Drawing.Size(568, 635);
            this.cplFlowLayoutForPopup1.TabIndex = 3;

            //
            // cplModalPopup4
            //
            this.cplModalPopup4.AutoSize = true;
            this.cplModalPopup4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplModalPopup4.BackColor = System.Drawing.Color.Transparent;

            //
            // InternalButton
            //
            this.cplModalPopup4.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup4.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("cplModalPopup4.InternalButton.Image")));
            this.cplModalPopup4.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cplModalPopup4.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.cplModalPopup4.InternalButton.Name = "InternalButton";
            this.cplModalPopup4.InternalButton.Size = new System.Drawing.Size(553, 23);
            this.cplModalPopup4.InternalButton.TabIndex = 0;
            this.cplModalPopup4.InternalButton.Tag = "ST_PD_Balken";
            this.cplModalPopup4.InternalButton.Text = "Balken";
            this.cplModalPopup4.InternalButton.UseVisualStyleBackColor = true;
            this.cplModalPopup4.InternalButton.Click += new System.EventHandler(this.cplModalPopup4_InternalButton_Click);
            //
            // InternalGroupBox
            //
            this.cplModalPopup4.InternalGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.label_lambda0);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.cplTextBox_lambda0);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.label_Querschnitt);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.groupBox1_Berechne);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.label_wx_einheit);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.label_ix_einheit);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.label_sigma_einheit);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.label_emodul_einheit);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.label_balken_laenge);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.TextBox_Bar_Laenge);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.cplTextBox_Wx);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.btn_mat_tree);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.cplTextBox_Ix);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.Label_B_Wx);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.TextBoxMatSigma);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.button_definiere_laenge);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.Label_E_modul);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.TextBoxMat_emodul);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.lbl_mat);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.button_B_Querschnitt);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.Label_B_Sigma);
            this.cplModalPopup4.InternalGroupBox.Controls.Add(this.Label_B_Ix);
            this.cplModalPopup4.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.cplModalPopup4.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cplModalPopup4.InternalGroupBox.Name = "InternalGroupBox";
            this.cplModalPopup4.InternalGroupBox.Size = new System.Drawing.Size(553, 330);
            this.cplModalPopup4.InternalGroupBox.TabIndex = 1;
            this.cplModalPopup4.InternalGroupBox.TabStop = false;
            this.cplModalPopup4.InternalGroupBox.Visible = false;
            this.cplModalPopup4.Location = new System.Drawing.Point(3, 3);
            this.cplModalPopup4.Name = "cplModalPopup4";
            this.cplModalPopup4.Size = new System.Drawing.Size(560, 359);
            this.cplModalPopup4.TabIndex = 1;
            //
            // label_lambda0
            //
            this.label_lambda0.AutoSize = true;
            this.label_lambda0.Location = new System.Drawing.Point(24, 203);
            this.label_lambda0.Name = "label_lambda0";
            this.label_lambda0.Size = new System.Drawing.Size(135, 13);
            this.label_lambda0.TabIndex = 24;
            this.label_lambda0.Text = "Grenzschlankheit(lambda0)";
            //
            // cplTextBox_lambda0
            //
            this.cplTextBox_lambda0.Location = new System.Drawing.Point(183, 196);
            this.cplTextBox_lambda0.Name = "cplTextBox_lambda0";
            this.cplTextBox_lambda0.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_lambda0.TabIndex = 23;
            this.cplTextBox_lambda0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_lambda0.TextChanged += new System.EventHandler(this.cplTextBox_lambda0_TextChanged);
            this.cplTextBox_lambda0.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_lambda0_Validating);
            //
            // label_Querschnitt
            //
            this.label_Querschnitt.AutoSize = true;
            this.label_Querschnitt.Location = new System.Drawing.Point(66, 241);
            this.label_Querschnitt.Name = "label_Querschnitt";
            this.label_Querschnitt.Size = new System.Drawing.Size(290, 13);
            this.label_Querschnitt.TabIndex = 22;
            this.label_Querschnitt.Text = "Werte aus Tabelle Schwerpunkt und Momente übernehmen";
            //
            // groupBox1_Berechne
            //
            this.groupBox1_Berechne.Controls.Add(this.radioButton1_statik);
            this.groupBox1_Berechne.Controls.Add(this.radioButton2_statik);
            this.groupBox1_Berechne.Location = new System.Drawing.Point(26, 14);
            this.groupBox1_Berechne.Name = "groupBox1_Berechne";
            this.groupBox1_Berechne.Size = new System.Drawing.Size(297, 68);
            this.groupBox1_Berechne.TabIndex = 21;
            this.groupBox1_Berechne.TabStop = false;
            this.groupBox1_Berechne.Text = "Berechne";
            //
            // radioButton1_statik
            //
            this.radioButton1_statik.AutoSize = true;
            this.radioButton1_statik.Location = new System.Drawing.Point(24, 19);
            this.radioButton1_statik.Name = "radioButton1_statik";
            this.radioButton1_statik.Size = new System.Drawing.Size(92, 17);
            this.radioButton1_statik.TabIndex = 19;
            this.radioButton1_statik.TabStop = true;
            this.radioButton1_statik.Text = "Durchbiegung";
            this.radioButton1_statik.UseVisualStyleBackColor = true;
            this.radioButton1_statik.CheckedChanged += new System.EventHandler(this.radioButton1_statik_CheckedChanged);
            //
            // radioButton2_statik
            //
            this.radioButton2_statik.AutoSize = true;
            this.radioButton2_statik.Location = new System.Drawing.Point(24, 41);
            this.radioButton2_statik.Name = "radioButton2_statik";
            this.radioButton2_statik.Size = new System.Drawing.Size(130, 17);
            this.radioButton2_statik.TabIndex = 20;
            this.radioButton2_statik.TabStop = true;
            this.radioButton2_statik.Text = "Knickung (nach Euler)";
            this.radioButton2_statik.UseVisualStyleBackColor = true;
            this.radioButton2_statik.CheckedChanged += new System.EventHandler(this.radioButton2_statik_CheckedChanged);
            //
            // label_wx_einheit
            //
            this.label_wx_einheit.AutoSize = true;
            this.label_wx_einheit.Location = new System.Drawing.Point(275, 295);
            this.label_wx_einheit.Name = "label_wx_einheit";
            this.label_wx_einheit.Size = new System.Drawing.Size(48, 13);
            this.label_wx_einheit.TabIndex = 18;
            this.label_wx_einheit.Text = "[N/mm4]";
            //
            // label_ix_einheit
            //
            this.label_ix_einheit.AutoSize = true;
            this.label_ix_einheit.Location = new System.Drawing.Point(275, 268);
            this.label_ix_einheit.Name = "label_ix_einheit";
            this.label_ix_einheit.Size = new System.Drawing.Size(48, 13);
            this.label_ix_einheit.TabIndex = 17;
            this.label_ix_einheit.Text = "[N/mm4]";
            //
            // label_sigma_einheit
            //
            this.label_sigma_einheit.AutoSize = true;
            this.label_sigma_einheit.Location = new System.Drawing.Point(274, 199);
            this.label_sigma_einheit.Name = "label_sigma_einheit";
            this.label_sigma_einheit.Size = new System.Drawing.Size(45, 13);
            this.label_sigma_einheit.TabIndex = 16;
            this.label_sigma_einheit.Text = "[N/mm²]";
            //
            // label_emodul_einheit
            //
            this.label_emodul_einheit.AutoSize = true;
            this.label_emodul_einheit.Location = new System.Drawing.Point(274, 172);
            this.label_emodul_einheit.Name = "label_emodul_einheit";
            this.label_emodul_einheit.Size = new System.Drawing.Size(45, 13);
            this.label_emodul_einheit.TabIndex = 15;
            this.label_emodul_einheit.Text = "[N/mm²]";
            //
            // label_balken_laenge
            //
            this.label_balken_laenge.AutoSize = true;
            this.label_balken_laenge.Location = new System.Drawing.Point(274, 112);
            this.label_balken_laenge.Name = "label_balken_laenge";
            this.label_balken_laenge.Size = new System.Drawing.Size(54, 13);
            this.label_balken_laenge.TabIndex = 1;
            this.label_balken_laenge.Text = "Länge [m]";
            //
            // TextBox_Bar_Laenge
            //
            this.TextBox_Bar_Laenge.Location = new System.Drawing.Point(183, 109);
            this.TextBox_Bar_Laenge.Name = "TextBox_Bar_Laenge";
            this.TextBox_Bar_Laenge.Size = new System.Drawing.Size(86, 20);
            this.TextBox_Bar_Laenge.TabIndex = 2;
            this.TextBox_Bar_Laenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBox_Bar_Laenge.Validating += new System.ComponentModel.CancelEventHandler(this.TextBox_Bar_Laenge_Validating);
            //
            // cplTextBox_Wx
            //
            this.cplTextBox_Wx.Location = new System.Drawing.Point(183, 292);
            this.cplTextBox_Wx.Name = "cplTextBox_Wx";
            this.cplTextBox_Wx.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_Wx.TabIndex = 13;
            this.cplTextBox_Wx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_Wx.TextChanged += new System.EventHandler(this.cplTextBox_Wx_TextChanged);
            this.cplTextBox_Wx.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_Wx_Validating);
            //
            // btn_mat_tree
            //
            this.btn_mat_tree.Location = new System.Drawing.Point(24, 143);
            this.btn_mat_tree.Name = "btn_mat_tree";
            this.btn_mat_tree.Size = new System.Drawing.Size(118, 23);
            this.btn_mat_tree.TabIndex = 4;
            this.btn_mat_tree.Tag = "btn_bst";
            this.btn_mat_tree.Text = "Material...";
            this.btn_mat_tree.UseVisualStyleBackColor = true;
            this.btn_mat_tree.Click += new System.EventHandler(this.btn_mat_tree_Click_1);
            //
            // cplTextBox_Ix
            //
            this.cplTextBox_Ix.Location = new System.Drawing.Point(183, 265);
            this.cplTextBox_Ix.Name = "cplTextBox_Ix";
            this.cplTextBox_Ix.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_Ix.TabIndex = 11;
            this.cplTextBox_Ix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_Ix.TextChanged += new System.EventHandler(this.cplTextBox_Ix_TextChanged);
            this.cplTextBox_Ix.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_Ix_Validating);
            //
            // Label_B_Wx
            //
            this.Label_B_Wx.AutoSize = true;
            this.Label_B_Wx.Location = new System.Drawing.Point(24, 299);
            this.Label_B_Wx.Name = "Label_B_Wx";
            this.Label_B_Wx.Size = new System.Drawing.Size(64, 13);
            this.Label_B_Wx.TabIndex = 12;
            this.Label_B_Wx.Text = "Wx [N/mm³]";
            //
            // TextBoxMatSigma
            //
            this.TextBoxMatSigma.Location = new System.Drawing.Point(183, 196);
            this.TextBoxMatSigma.Name = "TextBoxMatSigma";
            this.TextBoxMatSigma.Size = new System.Drawing.Size(86, 20);
            this.TextBoxMatSigma.TabIndex = 9;
            this.TextBoxMatSigma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxMatSigma.TextChanged += new System.EventHandler(this.TextBoxMatSigma_TextChanged);
            this.TextBoxMatSigma.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxMatSigma_Validating);
            //
            // button_definiere_laenge
            //
            this.button_definiere_laenge.Location = new System.Drawing.Point(24, 106);
            this.button_definiere_laenge.Name = "button_definiere_laenge";
            this.button_definiere_laenge.Size = new System.Drawing.Size(118, 23);
            this.button_definiere_laenge.TabIndex = 3;
            this.button_definiere_laenge.Text = "...";
            this.button_definiere_laenge.UseVisualStyleBackColor = true;
            this.button_definiere_laenge.Click += new System.EventHandler(this.button_definiere_laenge_Click);
            //
            // Label_E_modul
            //
            this.Label_E_modul.AutoSize = true;
            this.Label_E_modul.Location = new System.Drawing.Point(24, 176);
            this.Label_E_modul.Name = "Label_E_modul";
            this.Label_E_modul.Size = new System.Drawing.Size(87, 13);
            this.Label_E_modul.TabIndex = 6;
            this.Label_E_modul.Text = "E-Modul [N/mm²]";
            //
            // TextBoxMat_emodul
            //
            this.TextBoxMat_emodul.Location = new System.Drawing.Point(183, 169);
            this.TextBoxMat_emodul.Name = "TextBoxMat_emodul";
            this.TextBoxMat_emodul.Size = new System.Drawing.Size(86, 20);
            this.TextBoxMat_emodul.TabIndex = 7;
            this.TextBoxMat_emodul.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxMat_emodul.TextChanged += new System.EventHandler(this.TextBoxMat_emodul_TextChanged);
            this.TextBoxMat_emodul.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxMat_emodul_Validating);
            //
            // lbl_mat
            //
            this.lbl_mat.AutoSize = true;
            this.lbl_mat.Location = new System.Drawing.Point(183, 146);
            this.lbl_mat.Name = "lbl_mat";
            this.lbl_mat.Size = new System.Drawing.Size(24, 13);
            this.lbl_mat.TabIndex = 5;
            this.lbl_mat.Text = "mat";
            //
            // button_B_Querschnitt
            //
            this.button_B_Querschnitt.Location = new System.Drawing.Point(27, 236);
            this.button_B_Querschnitt.Name = "button_B_Querschnitt";
            this.button_B_Querschnitt.Size = new System.Drawing.Size(37, 23);
            this.button_B_Querschnitt.TabIndex = 14;
            this.button_B_Querschnitt.Text = "Querschnitt...";
            this.button_B_Querschnitt.UseVisualStyleBackColor = true;
            this.button_B_Querschnitt.Click += new System.EventHandler(this.button_B_Querschnitt_Click);
            //
            // Label_B_Sigma
            //
            this.Label_B_Sigma.AutoSize = true;
            this.Label_B_Sigma.Location = new System.Drawing.Point(24, 203);
            this.Label_B_Sigma.Name = "Label_B_Sigma";
            this.Label_B_Sigma.Size = new System.Drawing.Size(96, 13);
            this.Label_B_Sigma.TabIndex = 8;
            this.Label_B_Sigma.Text = "Sigma zul. [N/mm²]";
            //
            // Label_B_Ix
            //
            this.Label_B_Ix.AutoSize = true;
            this.Label_B_Ix.Location = new System.Drawing.Point(24, 272);
            this.Label_B_Ix.Name = "Label_B_Ix";
            this.Label_B_Ix.Size = new System.Drawing.Size(59, 13);
            this.Label_B_Ix.TabIndex = 10;
            this.Label_B_Ix.Text = "Ix [N/mm4]";
            //
            // cplModalPopup1
            //
            this.cplModalPopup1.AutoSize = true;
            this.cplModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplModalPopup1.BackColor = System.Drawing.Color.Transparent;

            //
            // InternalButton
            //
            this.cplModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("cplModalPopup1.InternalButton.Image")));
            this.cplModalPopup1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cplModalPopup1.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.cplModalPopup1.InternalButton.Name = "InternalButton";
            this.cplModalPopup1.InternalButton.Size = new System.Drawing.Size(553, 23);
            this.cplModalPopup1.InternalButton.TabIndex = 0;
            this.cplModalPopup1.InternalButton.Tag = "ST_PD_Stuetzen";
            this.cplModalPopup1.InternalButton.Text = "Stützen";
            this.cplModalPopup1.InternalButton.UseVisualStyleBackColor = true;
            this.cplModalPopup1.InternalButton.Click += new System.EventHandler(this.cplModalPopup1_InternalButton_Click);
            //
            // InternalGroupBox
            //
            this.cplModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.button_stuetze_loeschen);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.button_stuetze_dazu);
            this.cplModalPopup1.InternalGroupBox.Controls.Add(this.cplDataGridView1_Support);
            this.cplModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.cplModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cplModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
            this.cplModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(553, 212);
            this.cplModalPopup1.InternalGroupBox.TabIndex = 1;
            this.cplModalPopup1.InternalGroupBox.TabStop = false;
            this.cplModalPopup1.InternalGroupBox.Visible = false;
            this.cplModalPopup1.Location = new System.Drawing.Point(4, 369);
            this.cplModalPopup1.Margin = new System.Windows.Forms.Padding(4);
            this.cplModalPopup1.Name = "cplModalPopup1";
            this.cplModalPopup1.Size = new System.Drawing.Size(560, 241);
            this.cplModalPopup1.TabIndex = 2;
            //
            // button_stuetze_loeschen
            //
            this.button_stuetze_loeschen.Image = global::QuavaNorSharp.Properties.Resources.Entfernen16x16px;
            this.button_stuetze_loeschen.Location = new System.Drawing.Point(516, 179);
            this.button_stuetze_loeschen.Name = "button_stuetze_loeschen";
            this.button_stuetze_loeschen.Size = new System.Drawing.Size(26, 26);
            this.button_stuetze_loeschen.TabIndex = 2;
            this.button_stuetze_loeschen.UseVisualStyleBackColor = true;
            this.button_stuetze_loeschen.Click += new System.EventHandler(this.button_stuetze_loeschen_Click);
            //
            // button_stuetze_dazu
            //
            this.button_stuetze_dazu.Image = global::QuavaNorSharp.Properties.Resources.Hinzufügen16x16px;
            this.button_stuetze_dazu.Location = new System.Drawing.Point(480, 179);
            this.button_stuetze_dazu.Margin = new System.Windows.Forms.Padding(0);
            this.button_stuetze_dazu.Name = "button_stuetze_dazu";
            this.button_stuetze_dazu.Size = new System.Drawing.Size(26, 26);
            this.button_stuetze_dazu.TabIndex = 1;
            this.button_stuetze_dazu.UseVisualStyleBackColor = true;
            this.button_stuetze_dazu.Click += new System.EventHandler(this.button_stuetze_dazu_Click);
            //
            // cplDataGridView1_Support
            //
            this.cplDataGridView1_Support.AllowUserToAddRows = false;
            this.cplDataGridView1_Support.AllowUserToResizeRows = false;
            this.cplDataGridView1_Support.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDataGridView1_Support.BackgroundColor = System.Drawing.SystemColors.Window;
            this.cplDataGridView1_Support.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cplDataGridView1_Support.Location = new System.Drawing.Point(15, 20);
            this.cplDataGridView1_Support.Name = "cplDataGridView1_Support";
            this.cplDataGridView1_Support.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cplDataGridView1_Support.Size = new System.Drawing.Size(527, 155);
            this.cplDataGridView1_Support.TabIndex = 0;
            this.cplDataGridView1_Support.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.cplDataGridView1_Support_CellBeginEdit);
            this.cplDataGridView1_Support.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Support_CellClick);
            this.cplDataGridView1_Support.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Support_CellContentClick);
            this.cplDataGridView1_Support.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Support_CellEndEdit);
            this.cplDataGridView1_Support.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.cplDataGridView1_Support_CellValidating);
            this.cplDataGridView1_Support.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Support_CellValueChanged);
            //
            // cplModalPopup2
            //
            this.cplModalPopup2.AutoSize = true;
            this.cplModalPopup2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplModalPopup2.BackColor = System.Drawing.Color.Transparent;

            //
            // InternalButton
            //
            this.cplModalPopup2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup2.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("cplModalPopup2.InternalButton.Image")));
            this.cplModalPopup2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cplModalPopup2.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.cplModalPopup2.InternalButton.Name = "InternalButton";
            this.cplModalPopup2.InternalButton.Size = new System.Drawing.Size(553, 23);
            this.cplModalPopup2.InternalButton.TabIndex = 0;
            this.cplModalPopup2.InternalButton.Tag = "ST_PD_Lasten";
            this.cplModalPopup2.InternalButton.Text = "Punktlasten";
            this.cplModalPopup2.InternalButton.UseVisualStyleBackColor = true;
            this.cplModalPopup2.InternalButton.Click += new System.EventHandler(this.cplModalPopup2_InternalButton_Click);
            //
            // InternalGroupBox
            //
            this.cplModalPopup2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup2.InternalGroupBox.Controls.Add(this.button_Point_loeschen);
            this.cplModalPopup2.InternalGroupBox.Controls.Add(this.button_L_Punnktlastdazu);
            this.cplModalPopup2.InternalGroupBox.Controls.Add(this.cplDataGridView1_Load);
            this.cplModalPopup2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.cplModalPopup2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cplModalPopup2.InternalGroupBox.Name = "InternalGroupBox";
            this.cplModalPopup2.InternalGroupBox.Size = new System.Drawing.Size(553, 217);
            this.cplModalPopup2.InternalGroupBox.TabIndex = 1;
            this.cplModalPopup2.InternalGroupBox.TabStop = false;
            this.cplModalPopup2.InternalGroupBox.Visible = false;
            this.cplModalPopup2.Location = new System.Drawing.Point(572, 4);
            this.cplModalPopup2.Margin = new System.Windows.Forms.Padding(4);
            this.cplModalPopup2.Name = "cplModalPopup2";
            this.cplModalPopup2.Size = new System.Drawing.Size(560, 246);
            this.cplModalPopup2.TabIndex = 3;
            //
            // button_Point_loeschen
            //
            this.button_Point_loeschen.Image = global::QuavaNorSharp.Properties.Resources.Entfernen16x16px;
            this.button_Point_loeschen.Location = new System.Drawing.Point(514, 181);
            this.button_Point_loeschen.Name = "button_Point_loeschen";
            this.button_Point_loeschen.Size = new System.Drawing.Size(26, 26);
            this.button_Point_loeschen.TabIndex = 2;
            this.button_Point_loeschen.UseVisualStyleBackColor = true;
            this.button_Point_loeschen.Click += new System.EventHandler(this.button_Point_loeschen_Click);
            //
            // button_L_Punnktlastdazu
            //
            this.button_L_Punnktlastdazu.Image = global::QuavaNorSharp.Properties.Resources.Hinzufügen16x16px;
            this.button_L_Punnktlastdazu.Location = new System.Drawing.Point(478, 181);
            this.button_L_Punnktlastdazu.Name = "button_L_Punnktlastdazu";
            this.button_L_Punnktlastdazu.Size = new System.Drawing.Size(26, 26);
            this.button_L_Punnktlastdazu.TabIndex = 1;
            this.button_L_Punnktlastdazu.UseVisualStyleBackColor = true;
            this.button_L_Punnktlastdazu.Click += new System.EventHandler(this.button2_Click);
            //
            // cplDataGridView1_Load
            //
            this.cplDataGridView1_Load.AllowUserToAddRows = false;
            this.cplDataGridView1_Load.AllowUserToResizeRows = false;
            this.cplDataGridView1_Load.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDataGridView1_Load.BackgroundColor = System.Drawing.SystemColors.Window;
            this.cplDataGridView1_Load.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cplDataGridView1_Load.Location = new System.Drawing.Point(13, 19);
            this.cplDataGridView1_Load.Name = "cplDataGridView1_Load";
            this.cplDataGridView1_Load.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cplDataGridView1_Load.Size = new System.Drawing.Size(527, 156);
            this.cplDataGridView1_Load.TabIndex = 0;
            this.cplDataGridView1_Load.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.cplDataGridView1_Load_CellBeginEdit);
            this.cplDataGridView1_Load.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Load_CellClick);
            this.cplDataGridView1_Load.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Load_CellEndEdit);
            this.cplDataGridView1_Load.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Load_CellValueChanged);
            //
            // cplModalPopup6
            //
            this.cplModalPopup6.AutoSize = true;
            this.cplModalPopup6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplModalPopup6.BackColor = System.Drawing.Color.Transparent;

            //
            // InternalButton
            //
            this.cplModalPopup6.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup6.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("cplModalPopup6.InternalButton.Image")));
            this.cplModalPopup6.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cplModalPopup6.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.cplModalPopup6.InternalButton.Name = "InternalButton";
            this.cplModalPopup6.InternalButton.Size = new System.Drawing.Size(553, 23);
            this.cplModalPopup6.InternalButton.TabIndex = 0;
            this.cplModalPopup6.InternalButton.Tag = "ST_PD_Trapezlasten";
            this.cplModalPopup6.InternalButton.Text = "Trapezlasten";
            this.cplModalPopup6.InternalButton.UseVisualStyleBackColor = true;
            this.cplModalPopup6.InternalButton.Click += new System.EventHandler(this.cplModalPopup6_InternalButton_Click);
            //
            // InternalGroupBox
            //
            this.cplModalPopup6.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup6.InternalGroupBox.Controls.Add(this.button1);
            this.cplModalPopup6.InternalGroupBox.Controls.Add(this.button2);
            this.cplModalPopup6.InternalGroupBox.Controls.Add(this.cplDataGridView1_Trapezlasten);
            this.cplModalPopup6.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.cplModalPopup6.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cplModalPopup6.InternalGroupBox.Name = "InternalGroupBox";
            this.cplModalPopup6.InternalGroupBox.Size = new System.Drawing.Size(553, 212);
            this.cplModalPopup6.InternalGroupBox.TabIndex = 1;
            this.cplModalPopup6.InternalGroupBox.TabStop = false;
            this.cplModalPopup6.InternalGroupBox.Visible = false;
            this.cplModalPopup6.Location = new System.Drawing.Point(572, 258);
            this.cplModalPopup6.Margin = new System.Windows.Forms.Padding(4);
            this.cplModalPopup6.Name = "cplModalPopup6";
            this.cplModalPopup6.Size = new System.Drawing.Size(560, 241);
            this.cplModalPopup6.TabIndex = 6;
            //
            // button1
            //
            this.button1.Image = global::QuavaNorSharp.Properties.Resources.Entfernen16x16px;
            this.button1.Location = new System.Drawing.Point(516, 179);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(26, 26);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            //
            // button2
            //
            this.button2.Image = global::QuavaNorSharp.Properties.Resources.Hinzufügen16x16px;
            this.button2.Location = new System.Drawing.Point(480, 179);
            this.button2.Margin = new System.Windows.Forms.Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(26, 26);
            this.button2.TabIndex = 1;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_2);
            //
            // cplDataGridView1_Trapezlasten
            //
            this.cplDataGridView1_Trapezlasten.AllowUserToAddRows = false;
            this.cplDataGridView1_Trapezlasten.AllowUserToResizeRows = false;
            this.cplDataGridView1_Trapezlasten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDataGridView1_Trapezlasten.BackgroundColor = System.Drawing.SystemColors.Window;
            this.cplDataGridView1_Trapezlasten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cplDataGridView1_Trapezlasten.Location = new System.Drawing.Point(15, 20);
            this.cplDataGridView1_Trapezlasten.Name = "cplDataGridView1_Trapezlasten";
            this.cplDataGridView1_Trapezlasten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cplDataGridView1_Trapezlasten.Size = new System.Drawing.Size(527, 155);
            this.cplDataGridView1_Trapezlasten.TabIndex = 0;
            this.cplDataGridView1_Trapezlasten.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.cplDataGridView1_Trapezlasten_CellBeginEdit);
            this.cplDataGridView1_Trapezlasten.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Trapezlasten_CellClick);
            this.cplDataGridView1_Trapezlasten.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Trapezlasten_CellEndEdit);
            this.cplDataGridView1_Trapezlasten.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Trapezlasten_CellValueChanged);
            //
            // cplModalPopup3
            //
            this.cplModalPopup3.AutoSize = true;
            this.cplModalPopup3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplModalPopup3.BackColor = System.Drawing.Color.Transparent;

            //
            // InternalButton
            //
            this.cplModalPopup3.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup3.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("cplModalPopup3.InternalButton.Image")));
            this.cplModalPopup3.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cplModalPopup3.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.cplModalPopup3.InternalButton.Name = "InternalButton";
            this.cplModalPopup3.InternalButton.Size = new System.Drawing.Size(553, 23);
            this.cplModalPopup3.InternalButton.TabIndex = 0;
            this.cplModalPopup3.InternalButton.Tag = "ST_PD_VerteilteLasten";
            this.cplModalPopup3.InternalButton.Text = "Verteiltelasten";
            this.cplModalPopup3.InternalButton.UseVisualStyleBackColor = true;
            this.cplModalPopup3.InternalButton.Click += new System.EventHandler(this.cplModalPopup3_InternalButton_Click);
            //
            // InternalGroupBox
            //
            this.cplModalPopup3.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup3.InternalGroupBox.Controls.Add(this.button_verteilte_loeschen);
            this.cplModalPopup3.InternalGroupBox.Controls.Add(this.cplDataGridView1_Verteilte);
            this.cplModalPopup3.InternalGroupBox.Controls.Add(this.button_L_Verteilte_dazu);
            this.cplModalPopup3.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.cplModalPopup3.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cplModalPopup3.InternalGroupBox.Name = "InternalGroupBox";
            this.cplModalPopup3.InternalGroupBox.Size = new System.Drawing.Size(553, 217);
            this.cplModalPopup3.InternalGroupBox.TabIndex = 1;
            this.cplModalPopup3.InternalGroupBox.TabStop = false;
            this.cplModalPopup3.InternalGroupBox.Visible = false;
            this.cplModalPopup3.Location = new System.Drawing.Point(1140, 4);
            this.cplModalPopup3.Margin = new System.Windows.Forms.Padding(4);
            this.cplModalPopup3.Name = "cplModalPopup3";
            this.cplModalPopup3.Size = new System.Drawing.Size(560, 246);
            this.cplModalPopup3.TabIndex = 4;
            //
            // button_verteilte_loeschen
            //
            this.button_verteilte_loeschen.Image = global::QuavaNorSharp.Properties.Resources.Entfernen16x16px;
            this.button_verteilte_loeschen.Location = new System.Drawing.Point(516, 182);
            this.button_verteilte_loeschen.Name = "button_verteilte_loeschen";
            this.button_verteilte_loeschen.Size = new System.Drawing.Size(26, 26);
            this.button_verteilte_loeschen.TabIndex = 2;
            this.button_verteilte_loeschen.UseVisualStyleBackColor = true;
            this.button_verteilte_loeschen.Click += new System.EventHandler(this.button_verteilte_loeschen_Click);
            //
            // cplDataGridView1_Verteilte
            //
            this.cplDataGridView1_Verteilte.AllowUserToAddRows = false;
            this.cplDataGridView1_Verteilte.AllowUserToResizeRows = false;
            this.cplDataGridView1_Verteilte.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDataGridView1_Verteilte.BackgroundColor = System.Drawing.SystemColors.Window;
            this.cplDataGridView1_Verteilte.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cplDataGridView1_Verteilte.Location = new System.Drawing.Point(13, 19);
            this.cplDataGridView1_Verteilte.Name = "cplDataGridView1_Verteilte";
            this.cplDataGridView1_Verteilte.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cplDataGridView1_Verteilte.Size = new System.Drawing.Size(527, 156);
            this.cplDataGridView1_Verteilte.TabIndex = 0;
            this.cplDataGridView1_Verteilte.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.cplDataGridView1_Verteilte_CellBeginEdit);
            this.cplDataGridView1_Verteilte.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Verteilte_CellClick);
            this.cplDataGridView1_Verteilte.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Verteilte_CellEndEdit);
            this.cplDataGridView1_Verteilte.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.cplDataGridView1_Verteilte_CellValueChanged);
            //
            // button_L_Verteilte_dazu
            //
            this.button_L_Verteilte_dazu.Image = global::QuavaNorSharp.Properties.Resources.Hinzufügen16x16px;
            this.button_L_Verteilte_dazu.Location = new System.Drawing.Point(480, 182);
            this.button_L_Verteilte_dazu.Name = "button_L_Verteilte_dazu";
            this.button_L_Verteilte_dazu.Size = new System.Drawing.Size(26, 26);
            this.button_L_Verteilte_dazu.TabIndex = 1;
            this.button_L_Verteilte_dazu.UseVisualStyleBackColor = true;
            this.button_L_Verteilte_dazu.Click += new System.EventHandler(this.button_verteilte_last_dazu_Click);
            //
            // cplModalPopup5
            //
            this.cplModalPopup5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup5.AutoSize = true;
            this.cplModalPopup5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cplModalPopup5.BackColor = System.Drawing.Color.Transparent;

            //
            // InternalButton
            //
            this.cplModalPopup5.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup5.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cplModalPopup5.InternalButton.Location = new System.Drawing.Point(3, 0);
            this.cplModalPopup5.InternalButton.Name = "InternalButton";
            this.cplModalPopup5.InternalButton.Size = new System.Drawing.Size(553, 23);
            this.cplModalPopup5.InternalButton.TabIndex = 0;
            this.cplModalPopup5.InternalButton.Tag = "ST_PD_Parameter";
            this.cplModalPopup5.InternalButton.Text = "Berechnungsparameter";
            this.cplModalPopup5.InternalButton.UseVisualStyleBackColor = true;
            this.cplModalPopup5.InternalButton.Click += new System.EventHandler(this.cplModalPopup5_InternalButton_Click);
            //
            // InternalGroupBox
            //
            this.cplModalPopup5.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplModalPopup5.InternalGroupBox.Controls.Add(this.groupBox_Sicherheitsfaktoren);
            this.cplModalPopup5.InternalGroupBox.Controls.Add(this.groupBox_Durchbiegung_Parameter);
            this.cplModalPopup5.InternalGroupBox.Controls.Add(this.label_Knick_safety);
            this.cplModalPopup5.InternalGroupBox.Controls.Add(this.cplTextBox_sicherheit_Knickung);
            this.cplModalPopup5.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.cplModalPopup5.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cplModalPopup5.InternalGroupBox.Name = "InternalGroupBox";
            this.cplModalPopup5.InternalGroupBox.Size = new System.Drawing.Size(553, 247);
            this.cplModalPopup5.InternalGroupBox.TabIndex = 1;
            this.cplModalPopup5.InternalGroupBox.TabStop = false;
            this.cplModalPopup5.InternalGroupBox.Visible = false;
            this.cplModalPopup5.Location = new System.Drawing.Point(1140, 258);
            this.cplModalPopup5.Margin = new System.Windows.Forms.Padding(4);
            this.cplModalPopup5.Name = "cplModalPopup5";
            this.cplModalPopup5.Size = new System.Drawing.Size(560, 276);
            this.cplModalPopup5.TabIndex = 5;
            //
            // groupBox_Sicherheitsfaktoren
            //
            this.groupBox_Sicherheitsfaktoren.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.button_set_Gebrauchstauglichkeit);
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.button_set_tragfaehigkeit);
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.label_material_sicherheit);
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.label_Live_load_safety);
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.label_Deadload_safety);
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.cplTextBox_sicherheit_Nutzbelastung);
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.cplTextBox_sicherheit_Dauerbelastung);
            this.groupBox_Sicherheitsfaktoren.Controls.Add(this.cplTextBox_sicherheit_material);
            this.groupBox_Sicherheitsfaktoren.Location = new System.Drawing.Point(15, 115);
            this.groupBox_Sicherheitsfaktoren.Name = "groupBox_Sicherheitsfaktoren";
            this.groupBox_Sicherheitsfaktoren.Size = new System.Drawing.Size(518, 114);
            this.groupBox_Sicherheitsfaktoren.TabIndex = 73;
            this.groupBox_Sicherheitsfaktoren.TabStop = false;
            this.groupBox_Sicherheitsfaktoren.Text = "Sicherheitsfaktoren";
            //
            // button_set_Gebrauchstauglichkeit
            //
            this.button_set_Gebrauchstauglichkeit.Location = new System.Drawing.Point(308, 43);
            this.button_set_Gebrauchstauglichkeit.Name = "button_set_Gebrauchstauglichkeit";
            this.button_set_Gebrauchstauglichkeit.Size = new System.Drawing.Size(193, 23);
            this.button_set_Gebrauchstauglichkeit.TabIndex = 73;
            this.button_set_Gebrauchstauglichkeit.Text = "Gebrauchstauglichkeit";
            this.button_set_Gebrauchstauglichkeit.UseVisualStyleBackColor = true;
            this.button_set_Gebrauchstauglichkeit.Click += new System.EventHandler(this.button_set_Gebrauchstauglichkeit_Click);
            //
            // button_set_tragfaehigkeit
            //
            this.button_set_tragfaehigkeit.Location = new System.Drawing.Point(308, 72);
            this.button_set_tragfaehigkeit.Name = "button_set_tragfaehigkeit";
            this.button_set_tragfaehigkeit.Size = new System.Drawing.Size(193, 23);
            this.button_set_tragfaehigkeit.TabIndex = 72;
            this.button_set_tragfaehigkeit.Text = "Tragfähigkeit";
            this.button_set_tragfaehigkeit.UseVisualStyleBackColor = true;
            this.button_set_tragfaehigkeit.Click += new System.EventHandler(this.button_set_tragfaehigkeit_Click);
            //
            // label_material_sicherheit
            //
            this.label_material_sicherheit.AutoSize = true;
            this.label_material_sicherheit.Location = new System.Drawing.Point(16, 28);
            this.label_material_sicherheit.Name = "label_material_sicherheit";
            this.label_material_sicherheit.Size = new System.Drawing.Size(44, 13);
            this.label_material_sicherheit.TabIndex = 70;
            this.label_material_sicherheit.Text = "Material";
            this.label_material_sicherheit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label_Live_load_safety
            //
            this.label_Live_load_safety.AutoSize = true;
            this.label_Live_load_safety.Location = new System.Drawing.Point(16, 82);
            this.label_Live_load_safety.Name = "label_Live_load_safety";
            this.label_Live_load_safety.Size = new System.Drawing.Size(45, 13);
            this.label_Live_load_safety.TabIndex = 67;
            this.label_Live_load_safety.Text = "Nutzlast";
            this.label_Live_load_safety.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label_Deadload_safety
            //
            this.label_Deadload_safety.AutoSize = true;
            this.label_Deadload_safety.Location = new System.Drawing.Point(16, 55);
            this.label_Deadload_safety.Name = "label_Deadload_safety";
            this.label_Deadload_safety.Size = new System.Drawing.Size(52, 13);
            this.label_Deadload_safety.TabIndex = 66;
            this.label_Deadload_safety.Text = "Dauerlast";
            this.label_Deadload_safety.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // cplTextBox_sicherheit_Nutzbelastung
            //
            this.cplTextBox_sicherheit_Nutzbelastung.Location = new System.Drawing.Point(143, 79);
            this.cplTextBox_sicherheit_Nutzbelastung.Name = "cplTextBox_sicherheit_Nutzbelastung";
            this.cplTextBox_sicherheit_Nutzbelastung.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_sicherheit_Nutzbelastung.TabIndex = 19;
            this.cplTextBox_sicherheit_Nutzbelastung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_sicherheit_Nutzbelastung.TextChanged += new System.EventHandler(this.cplTextBox_sicherheit_Nutzbelastung_TextChanged);
            this.cplTextBox_sicherheit_Nutzbelastung.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_sicherheit_Nutzbelastung_Validating);
            //
            // cplTextBox_sicherheit_Dauerbelastung
            //
            this.cplTextBox_sicherheit_Dauerbelastung.Location = new System.Drawing.Point(143, 52);
            this.cplTextBox_sicherheit_Dauerbelastung.Name = "cplTextBox_sicherheit_Dauerbelastung";
            this.cplTextBox_sicherheit_Dauerbelastung.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_sicherheit_Dauerbelastung.TabIndex = 18;
            this.cplTextBox_sicherheit_Dauerbelastung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_sicherheit_Dauerbelastung.TextChanged += new System.EventHandler(this.cplTextBox_sicherheit_Dauerbelastung_TextChanged);
            this.cplTextBox_sicherheit_Dauerbelastung.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_sicherheit_Dauerbelastung_Validating);
            //
            // cplTextBox_sicherheit_material
            //
            this.cplTextBox_sicherheit_material.Location = new System.Drawing.Point(143, 25);
            this.cplTextBox_sicherheit_material.Name = "cplTextBox_sicherheit_material";
            this.cplTextBox_sicherheit_material.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_sicherheit_material.TabIndex = 17;
            this.cplTextBox_sicherheit_material.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_sicherheit_material.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_sicherheit_material_Validating);
            //
            // groupBox_Durchbiegung_Parameter
            //
            this.groupBox_Durchbiegung_Parameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Durchbiegung_Parameter.Controls.Add(this.label1);
            this.groupBox_Durchbiegung_Parameter.Controls.Add(this.label_durchbiegung_l);
            this.groupBox_Durchbiegung_Parameter.Controls.Add(this.label_Durchbiegung_Konsole);
            this.groupBox_Durchbiegung_Parameter.Controls.Add(this.label_Balken_durchbiegung);
            this.groupBox_Durchbiegung_Parameter.Controls.Add(this.cplTextBox_max_Durchbiegung_cantilever);
            this.groupBox_Durchbiegung_Parameter.Controls.Add(this.cplTextBox_max_Durchbiegung_beam);
            this.groupBox_Durchbiegung_Parameter.Location = new System.Drawing.Point(15, 27);
            this.groupBox_Durchbiegung_Parameter.Name = "groupBox_Durchbiegung_Parameter";
            this.groupBox_Durchbiegung_Parameter.Size = new System.Drawing.Size(518, 77);
            this.groupBox_Durchbiegung_Parameter.TabIndex = 72;
            this.groupBox_Durchbiegung_Parameter.TabStop = false;
            this.groupBox_Durchbiegung_Parameter.Text = "Erlaubte Durchbiegung";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(119, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 74;
            this.label1.Text = "L/";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label_durchbiegung_l
            //
            this.label_durchbiegung_l.AutoSize = true;
            this.label_durchbiegung_l.Location = new System.Drawing.Point(119, 22);
            this.label_durchbiegung_l.Name = "label_durchbiegung_l";
            this.label_durchbiegung_l.Size = new System.Drawing.Size(18, 13);
            this.label_durchbiegung_l.TabIndex = 73;
            this.label_durchbiegung_l.Text = "L/";
            this.label_durchbiegung_l.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label_Durchbiegung_Konsole
            //
            this.label_Durchbiegung_Konsole.AutoSize = true;
            this.label_Durchbiegung_Konsole.Location = new System.Drawing.Point(10, 49);
            this.label_Durchbiegung_Konsole.Name = "label_Durchbiegung_Konsole";
            this.label_Durchbiegung_Konsole.Size = new System.Drawing.Size(45, 13);
            this.label_Durchbiegung_Konsole.TabIndex = 69;
            this.label_Durchbiegung_Konsole.Text = "Konsole";
            this.label_Durchbiegung_Konsole.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // label_Balken_durchbiegung
            //
            this.label_Balken_durchbiegung.AutoSize = true;
            this.label_Balken_durchbiegung.Location = new System.Drawing.Point(10, 22);
            this.label_Balken_durchbiegung.Name = "label_Balken_durchbiegung";
            this.label_Balken_durchbiegung.Size = new System.Drawing.Size(40, 13);
            this.label_Balken_durchbiegung.TabIndex = 68;
            this.label_Balken_durchbiegung.Text = "Balken";
            this.label_Balken_durchbiegung.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // cplTextBox_max_Durchbiegung_cantilever
            //
            this.cplTextBox_max_Durchbiegung_cantilever.Location = new System.Drawing.Point(143, 46);
            this.cplTextBox_max_Durchbiegung_cantilever.Name = "cplTextBox_max_Durchbiegung_cantilever";
            this.cplTextBox_max_Durchbiegung_cantilever.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_max_Durchbiegung_cantilever.TabIndex = 16;
            this.cplTextBox_max_Durchbiegung_cantilever.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_max_Durchbiegung_cantilever.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_max_Durchbiegung_cantilever_Validating);
            //
            // cplTextBox_max_Durchbiegung_beam
            //
            this.cplTextBox_max_Durchbiegung_beam.Location = new System.Drawing.Point(143, 19);
            this.cplTextBox_max_Durchbiegung_beam.Name = "cplTextBox_max_Durchbiegung_beam";
            this.cplTextBox_max_Durchbiegung_beam.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_max_Durchbiegung_beam.TabIndex = 15;
            this.cplTextBox_max_Durchbiegung_beam.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_max_Durchbiegung_beam.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_max_Durchbiegung_beam_Validating);
            //
            // label_Knick_safety
            //
            this.label_Knick_safety.AutoSize = true;
            this.label_Knick_safety.Location = new System.Drawing.Point(12, 19);
            this.label_Knick_safety.Name = "label_Knick_safety";
            this.label_Knick_safety.Size = new System.Drawing.Size(102, 13);
            this.label_Knick_safety.TabIndex = 71;
            this.label_Knick_safety.Text = "Sicherheit Knickung";
            this.label_Knick_safety.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label_Knick_safety.Visible = false;
            //
            // cplTextBox_sicherheit_Knickung
            //
            this.cplTextBox_sicherheit_Knickung.Location = new System.Drawing.Point(131, 13);
            this.cplTextBox_sicherheit_Knickung.Name = "cplTextBox_sicherheit_Knickung";
            this.cplTextBox_sicherheit_Knickung.Size = new System.Drawing.Size(86, 20);
            this.cplTextBox_sicherheit_Knickung.TabIndex = 20;
            this.cplTextBox_sicherheit_Knickung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.cplTextBox_sicherheit_Knickung.Visible = false;
            this.cplTextBox_sicherheit_Knickung.TextChanged += new System.EventHandler(this.cplTextBox_sicherheit_Knickung_TextChanged);
            this.cplTextBox_sicherheit_Knickung.Validating += new System.ComponentModel.CancelEventHandler(this.cplTextBox_sicherheit_Knickung_Validating);
            //
            // TextBoxBar_Laenge
            //
            this.TextBoxBar_Laenge.Location = new System.Drawing.Point(118, 13);
            this.TextBoxBar_Laenge.Name = "TextBoxBar_Laenge";
            this.TextBoxBar_Laenge.Size = new System.Drawing.Size(86, 20);
            this.TextBoxBar_Laenge.TabIndex = 44;
            //
            // TextBoxMatEmodul
            //
            this.TextBoxMatEmodul.Location = new System.Drawing.Point(121, 69);
            this.TextBoxMatEmodul.Name = "TextBoxMatEmodul";
            this.TextBoxMatEmodul.Size = new System.Drawing.Size(86, 20);
            this.TextBoxMatEmodul.TabIndex = 44;
            //
            // TextBoxMatSigmazul
            //
            this.TextBoxMatSigmazul.Location = new System.Drawing.Point(121, 96);
            this.TextBoxMatSigmazul.Name = "TextBoxMatSigmazul";
            this.TextBoxMatSigmazul.Size = new System.Drawing.Size(86, 20);
            this.TextBoxMatSigmazul.TabIndex = 44;
            //
            // label_result_Ix
            //
            this.label_result_Ix.AutoSize = true;
            this.label_result_Ix.Location = new System.Drawing.Point(531, 295);
            this.label_result_Ix.Name = "label_result_Ix";
            this.label_result_Ix.Size = new System.Drawing.Size(15, 13);
            this.label_result_Ix.TabIndex = 65;
            this.label_result_Ix.Text = "Ix";
            this.label_result_Ix.Visible = false;
            //
            // label_Result_wx
            //
            this.label_Result_wx.AutoSize = true;
            this.label_Result_wx.Location = new System.Drawing.Point(531, 282);
            this.label_Result_wx.Name = "label_Result_wx";
            this.label_Result_wx.Size = new System.Drawing.Size(23, 13);
            this.label_Result_wx.TabIndex = 70;
            this.label_Result_wx.Text = "Wx";
            this.label_Result_wx.Visible = false;
            //
            // peldetroFavoritCtrl1
            //
            this.peldetroFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.peldetroFavoritCtrl1.Location = new System.Drawing.Point(12, 6);
            this.peldetroFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.peldetroFavoritCtrl1.MinimumSize = new System.Drawing.Size(71, 36);
            this.peldetroFavoritCtrl1.Name = "peldetroFavoritCtrl1";
            this.peldetroFavoritCtrl1.ObjType = "STIK";

            //
            // peldetroFavoritCtrl1.favRestoreBtn
            //
            this.peldetroFavoritCtrl1.RestoreBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("peldetroFavoritCtrl1.favRestoreBtn.BackgroundImage")));
            this.peldetroFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.peldetroFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(33, 0);
            this.peldetroFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.peldetroFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.peldetroFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.peldetroFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.peldetroFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click);

            //
            // peldetroFavoritCtrl1.favSaveBtn
            //
            this.peldetroFavoritCtrl1.SaveBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("peldetroFavoritCtrl1.favSaveBtn.BackgroundImage")));
            this.peldetroFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.peldetroFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.peldetroFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.peldetroFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.peldetroFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.peldetroFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.peldetroFavoritCtrl1.Size = new System.Drawing.Size(71, 36);
            this.peldetroFavoritCtrl1.TabIndex = 0;
            //
            // cplTabControl1_Ergebnis
            //
            this.cplTabControl1_Ergebnis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplTabControl1_Ergebnis.Controls.Add(this.tabPage_Ergebnis);
            this.cplTabControl1_Ergebnis.Controls.Add(this.tabPage_Ausgabe);
            this.cplTabControl1_Ergebnis.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.cplTabControl1_Ergebnis.Location = new System.Drawing.Point(12, 313);
            this.cplTabControl1_Ergebnis.MinimumSize = new System.Drawing.Size(560, 355);
            this.cplTabControl1_Ergebnis.Multiline = true;
            this.cplTabControl1_Ergebnis.Name = "cplTabControl1_Ergebnis";
            this.cplTabControl1_Ergebnis.SelectedIndex = 0;
            this.cplTabControl1_Ergebnis.Size = new System.Drawing.Size(560, 355);
            this.cplTabControl1_Ergebnis.TabIndex = 5;
            this.cplTabControl1_Ergebnis.Tag = "Ergebnis_Tab";
            //
            // tabPage_Ergebnis
            //
            this.tabPage_Ergebnis.Controls.Add(this.groupBox_Ergebnis_ix);
            this.tabPage_Ergebnis.Controls.Add(this.label_Result_wx);
            this.tabPage_Ergebnis.Controls.Add(this.cplDataGridView_Stress);
            this.tabPage_Ergebnis.Controls.Add(this.label_result_Ix);
            this.tabPage_Ergebnis.Controls.Add(this.cplDataGridView_Ix_Wx);
            this.tabPage_Ergebnis.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Ergebnis.Name = "tabPage_Ergebnis";
            this.tabPage_Ergebnis.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Ergebnis.Size = new System.Drawing.Size(552, 329);
            this.tabPage_Ergebnis.TabIndex = 0;
            this.tabPage_Ergebnis.Text = "tabPage1";
            this.tabPage_Ergebnis.UseVisualStyleBackColor = true;
            //
            // groupBox_Ergebnis_ix
            //
            this.groupBox_Ergebnis_ix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Ergebnis_ix.Controls.Add(this.cplDataGridView_Results);
            this.groupBox_Ergebnis_ix.Controls.Add(this.pictureBox2_ok);
            this.groupBox_Ergebnis_ix.Controls.Add(this.pictureBox2_error);
            this.groupBox_Ergebnis_ix.Controls.Add(this.pictureBox1_ok);
            this.groupBox_Ergebnis_ix.Controls.Add(this.pictureBox1_error);
            this.groupBox_Ergebnis_ix.Controls.Add(this.label1_ix_auslastung);
            this.groupBox_Ergebnis_ix.Controls.Add(this.cplLabelTextBox1_Wx_zul);
            this.groupBox_Ergebnis_ix.Controls.Add(this.cplLabelTextBox1_Ix_zul);
            this.groupBox_Ergebnis_ix.Controls.Add(this.cplTextBox_Result_Wx_mind);
            this.groupBox_Ergebnis_ix.Controls.Add(this.cplTextBox_Result_Wx_eingabe);
            this.groupBox_Ergebnis_ix.Controls.Add(this.label_Result_Ix_mind);
            this.groupBox_Ergebnis_ix.Controls.Add(this.label_Result_Ix_Eingabe);
            this.groupBox_Ergebnis_ix.Controls.Add(this.cplTextBox_Result_Ix_eingabe);
            this.groupBox_Ergebnis_ix.Controls.Add(this.cplTextBox_Result_Ix_mind);
            this.groupBox_Ergebnis_ix.Location = new System.Drawing.Point(21, 15);
            this.groupBox_Ergebnis_ix.Name = "groupBox_Ergebnis_ix";
            this.groupBox_Ergebnis_ix.Size = new System.Drawing.Size(511, 127);
            this.groupBox_Ergebnis_ix.TabIndex = 0;
            this.groupBox_Ergebnis_ix.TabStop = false;
            this.groupBox_Ergebnis_ix.Text = "groupBox2";
            //
            // cplDataGridView_Results
            //
            this.cplDataGridView_Results.AllowUserToAddRows = false;
            this.cplDataGridView_Results.AllowUserToResizeRows = false;
            this.cplDataGridView_Results.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDataGridView_Results.BackgroundColor = System.Drawing.SystemColors.Window;
            this.cplDataGridView_Results.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cplDataGridView_Results.Location = new System.Drawing.Point(0, 0);
            this.cplDataGridView_Results.Name = "cplDataGridView_Results";
            this.cplDataGridView_Results.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.cplDataGridView_Results.Size = new System.Drawing.Size(511, 127);
            this.cplDataGridView_Results.TabIndex = 38;
            this.cplDataGridView_Results.SelectionChanged += new System.EventHandler(this.cplDataGridView_Results_SelectionChanged);
            //
            // pictureBox2_ok
            //
            this.pictureBox2_ok.Image = global::QuavaNorSharp.Properties.Resources.Ok20x20px;
            this.pictureBox2_ok.Location = new System.Drawing.Point(440, 58);
            this.pictureBox2_ok.Name = "pictureBox2_ok";
            this.pictureBox2_ok.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2_ok.TabIndex = 85;
            this.pictureBox2_ok.TabStop = false;
            //
            // pictureBox2_error
            //
            this.pictureBox2_error.Image = global::QuavaNorSharp.Properties.Resources.NichtOk20x20px;
            this.pictureBox2_error.Location = new System.Drawing.Point(440, 58);
            this.pictureBox2_error.Name = "pictureBox2_error";
            this.pictureBox2_error.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2_error.TabIndex = 84;
            this.pictureBox2_error.TabStop = false;
            //
            // pictureBox1_ok
            //
            this.pictureBox1_ok.Image = global::QuavaNorSharp.Properties.Resources.Ok20x20px;
            this.pictureBox1_ok.Location = new System.Drawing.Point(440, 31);
            this.pictureBox1_ok.Name = "pictureBox1_ok";
            this.pictureBox1_ok.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1_ok.TabIndex = 83;
            this.pictureBox1_ok.TabStop = false;
            //
            // pictureBox1_error
            //
            this.pictureBox1_error.Image = global::QuavaNorSharp.Properties.Resources.NichtOk20x20px;
            this.pictureBox1_error.Location = new System.Drawing.Point(440, 31);
            this.pictureBox1_error.Name = "pictureBox1_error";
            this.pictureBox1_error.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1_error.TabIndex = 82;
            this.pictureBox1_error.TabStop = false;
            //
            // label1_ix_auslastung
            //
            this.label1_ix_auslastung.AutoSize = true;
            this.label1_ix_auslastung.Location = new System.Drawing.Point(333, 11);
            this.label1_ix_auslastung.Name = "label1_ix_auslastung";
            this.label1_ix_auslastung.Size = new System.Drawing.Size(53, 13);
            this.label1_ix_auslastung.TabIndex = 78;
            this.label1_ix_auslastung.Text = "Verhältnis";
            //
            // cplLabelTextBox1_Wx_zul
            //
            this.cplLabelTextBox1_Wx_zul.Location = new System.Drawing.Point(312, 59);
            this.cplLabelTextBox1_Wx_zul.Name = "cplLabelTextBox1_Wx_zul";
            this.cplLabelTextBox1_Wx_zul.Size = new System.Drawing.Size(82, 20);
            this.cplLabelTextBox1_Wx_zul.TabIndex = 74;
            this.cplLabelTextBox1_Wx_zul.Visible = false;
            //
            // cplLabelTextBox1_Ix_zul
            //
            this.cplLabelTextBox1_Ix_zul.Location = new System.Drawing.Point(312, 31);
            this.cplLabelTextBox1_Ix_zul.Name = "cplLabelTextBox1_Ix_zul";
            this.cplLabelTextBox1_Ix_zul.Size = new System.Drawing.Size(82, 20);
            this.cplLabelTextBox1_Ix_zul.TabIndex = 73;
            this.cplLabelTextBox1_Ix_zul.Visible = false;
            //
            // cplTextBox_Result_Wx_mind
            //
            this.cplTextBox_Result_Wx_mind.Enabled = false;
            this.cplTextBox_Result_Wx_mind.Location = new System.Drawing.Point(102, 58);
            this.cplTextBox_Result_Wx_mind.Name = "cplTextBox_Result_Wx_mind";
            this.cplTextBox_Result_Wx_mind.Size = new System.Drawing.Size(84, 20);
            this.cplTextBox_Result_Wx_mind.TabIndex = 72;
            this.cplTextBox_Result_Wx_mind.Visible = false;
            //
            // cplTextBox_Result_Wx_eingabe
            //
            this.cplTextBox_Result_Wx_eingabe.Enabled = false;
            this.cplTextBox_Result_Wx_eingabe.Location = new System.Drawing.Point(206, 58);
            this.cplTextBox_Result_Wx_eingabe.Name = "cplTextBox_Result_Wx_eingabe";
            this.cplTextBox_Result_Wx_eingabe.Size = new System.Drawing.Size(84, 20);
            this.cplTextBox_Result_Wx_eingabe.TabIndex = 71;
            this.cplTextBox_Result_Wx_eingabe.Visible = false;
            //
            // label_Result_Ix_mind
            //
            this.label_Result_Ix_mind.AutoSize = true;
            this.label_Result_Ix_mind.Location = new System.Drawing.Point(117, 11);
            this.label_Result_Ix_mind.Name = "label_Result_Ix_mind";
            this.label_Result_Ix_mind.Size = new System.Drawing.Size(44, 13);
            this.label_Result_Ix_mind.TabIndex = 69;
            this.label_Result_Ix_mind.Text = "zulässig";
            //
            // label_Result_Ix_Eingabe
            //
            this.label_Result_Ix_Eingabe.AutoSize = true;
            this.label_Result_Ix_Eingabe.Location = new System.Drawing.Point(224, 11);
            this.label_Result_Ix_Eingabe.Name = "label_Result_Ix_Eingabe";
            this.label_Result_Ix_Eingabe.Size = new System.Drawing.Size(44, 13);
            this.label_Result_Ix_Eingabe.TabIndex = 68;
            this.label_Result_Ix_Eingabe.Text = "gewählt";
            //
            // cplTextBox_Result_Ix_eingabe
            //
            this.cplTextBox_Result_Ix_eingabe.Enabled = false;
            this.cplTextBox_Result_Ix_eingabe.Location = new System.Drawing.Point(206, 32);
            this.cplTextBox_Result_Ix_eingabe.Name = "cplTextBox_Result_Ix_eingabe";
            this.cplTextBox_Result_Ix_eingabe.Size = new System.Drawing.Size(84, 20);
            this.cplTextBox_Result_Ix_eingabe.TabIndex = 66;
            this.cplTextBox_Result_Ix_eingabe.Visible = false;
            //
            // cplTextBox_Result_Ix_mind
            //
            this.cplTextBox_Result_Ix_mind.Enabled = false;
            this.cplTextBox_Result_Ix_mind.Location = new System.Drawing.Point(102, 32);
            this.cplTextBox_Result_Ix_mind.Name = "cplTextBox_Result_Ix_mind";
            this.cplTextBox_Result_Ix_mind.Size = new System.Drawing.Size(84, 20);
            this.cplTextBox_Result_Ix_mind.TabIndex = 67;
            this.cplTextBox_Result_Ix_mind.Visible = false;
            //
            // cplDataGridView_Stress
            //
            this.cplDataGridView_Stress.AllowUserToAddRows = false;
            this.cplDataGridView_Stress.AllowUserToResizeRows = false;
            this.cplDataGridView_Stress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDataGridView_Stress.BackgroundColor = System.Drawing.SystemColors.Window;
            this.cplDataGridView_Stress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cplDataGridView_Stress.Location = new System.Drawing.Point(21, 237);
            this.cplDataGridView_Stress.Name = "cplDataGridView_Stress";
            this.cplDataGridView_Stress.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cplDataGridView_Stress.Size = new System.Drawing.Size(511, 77);
            this.cplDataGridView_Stress.TabIndex = 40;
            this.cplDataGridView_Stress.SelectionChanged += new System.EventHandler(this.cplDataGridView_Stress_SelectionChanged);
            //
            // cplDataGridView_Ix_Wx
            //
            this.cplDataGridView_Ix_Wx.AllowUserToAddRows = false;
            this.cplDataGridView_Ix_Wx.AllowUserToResizeRows = false;
            this.cplDataGridView_Ix_Wx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cplDataGridView_Ix_Wx.BackgroundColor = System.Drawing.SystemColors.Window;
            this.cplDataGridView_Ix_Wx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cplDataGridView_Ix_Wx.Location = new System.Drawing.Point(21, 153);
            this.cplDataGridView_Ix_Wx.Name = "cplDataGridView_Ix_Wx";
            this.cplDataGridView_Ix_Wx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cplDataGridView_Ix_Wx.Size = new System.Drawing.Size(511, 73);
            this.cplDataGridView_Ix_Wx.TabIndex = 39;
            this.cplDataGridView_Ix_Wx.SelectionChanged += new System.EventHandler(this.cplDataGridView_Ix_Wx_SelectionChanged);
            //
            // tabPage_Ausgabe
            //
            this.tabPage_Ausgabe.Controls.Add(this.button3);
            this.tabPage_Ausgabe.Controls.Add(this.button_spaltenwechsel_ein_aus);
            this.tabPage_Ausgabe.Controls.Add(this.listView_Output);
            this.tabPage_Ausgabe.Controls.Add(this.button_Vorgabe_entfernen);
            this.tabPage_Ausgabe.Controls.Add(this.button_Vorgabe_speichern);
            this.tabPage_Ausgabe.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Ausgabe.Name = "tabPage_Ausgabe";
            this.tabPage_Ausgabe.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Ausgabe.Size = new System.Drawing.Size(552, 329);
            this.tabPage_Ausgabe.TabIndex = 1;
            this.tabPage_Ausgabe.Text = "tabPage2";
            this.tabPage_Ausgabe.UseVisualStyleBackColor = true;
            //
            // button3
            //
            this.button3.Location = new System.Drawing.Point(380, 275);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(164, 23);
            this.button3.TabIndex = 9;
            this.button3.Text = "Spaltenwechsel löschen";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            //
            // button_spaltenwechsel_ein_aus
            //
            this.button_spaltenwechsel_ein_aus.Location = new System.Drawing.Point(380, 11);
            this.button_spaltenwechsel_ein_aus.Name = "button_spaltenwechsel_ein_aus";
            this.button_spaltenwechsel_ein_aus.Size = new System.Drawing.Size(164, 23);
            this.button_spaltenwechsel_ein_aus.TabIndex = 8;
            this.button_spaltenwechsel_ein_aus.Text = "Spaltenwechsel ein/aus";
            this.button_spaltenwechsel_ein_aus.UseVisualStyleBackColor = true;
            this.button_spaltenwechsel_ein_aus.Click += new System.EventHandler(this.button2_Click_1);
            //
            // listView_Output
            //
            this.listView_Output.AllowDrop = true;
            this.listView_Output.AutoArrange = false;
            this.listView_Output.CheckBoxes = true;
            this.listView_Output.FullRowSelect = true;
            this.listView_Output.GridLines = true;
            this.listView_Output.HideSelection = false;
            this.listView_Output.Location = new System.Drawing.Point(20, 11);
            this.listView_Output.MultiSelect = false;
            this.listView_Output.Name = "listView_Output";
            this.listView_Output.Size = new System.Drawing.Size(334, 290);
            this.listView_Output.TabIndex = 7;
            this.listView_Output.UseCompatibleStateImageBehavior = false;
            this.listView_Output.View = System.Windows.Forms.View.Details;
            this.listView_Output.VirtualListSize = 20;
            this.listView_Output.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listView_Output_ColumnWidthChanged);
            this.listView_Output.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listView_Output_ColumnWidthChanging);
            this.listView_Output.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_Output_ItemDrag);
            this.listView_Output.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_Output_DragDrop);
            this.listView_Output.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_Output_DragEnter);
            this.listView_Output.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_Output_DragOver);
            this.listView_Output.Leave += new System.EventHandler(this.listView_Output_Leave);
            this.listView_Output.Validating += new System.ComponentModel.CancelEventHandler(this.listView_Output_Validating);
            //
            // button_Vorgabe_entfernen
            //
            this.button_Vorgabe_entfernen.Location = new System.Drawing.Point(380, 217);
            this.button_Vorgabe_entfernen.Name = "button_Vorgabe_entfernen";
            this.button_Vorgabe_entfernen.Size = new System.Drawing.Size(164, 23);
            this.button_Vorgabe_entfernen.TabIndex = 5;
            this.button_Vorgabe_entfernen.Text = "Vorgabe entfernen";
            this.button_Vorgabe_entfernen.UseVisualStyleBackColor = true;
            this.button_Vorgabe_entfernen.Visible = false;
            this.button_Vorgabe_entfernen.Click += new System.EventHandler(this.button_Vorgabe_entfernen_Click);
            //
            // button_Vorgabe_speichern
            //
            this.button_Vorgabe_speichern.Location = new System.Drawing.Point(380, 246);
            this.button_Vorgabe_speichern.Name = "button_Vorgabe_speichern";
            this.button_Vorgabe_speichern.Size = new System.Drawing.Size(164, 23);
            this.button_Vorgabe_speichern.TabIndex = 4;
            this.button_Vorgabe_speichern.Text = "Als Vorgabe speichern";
            this.button_Vorgabe_speichern.UseVisualStyleBackColor = true;
            this.button_Vorgabe_speichern.Click += new System.EventHandler(this.button_Vorgabe_speichern_Click);
            //
            // label_Lastfallbezeichnung
            //
            this.label_Lastfallbezeichnung.AutoSize = true;
            this.label_Lastfallbezeichnung.Location = new System.Drawing.Point(94, 35);
            this.label_Lastfallbezeichnung.Name = "label_Lastfallbezeichnung";
            this.label_Lastfallbezeichnung.Size = new System.Drawing.Size(101, 13);
            this.label_Lastfallbezeichnung.TabIndex = 1;
            this.label_Lastfallbezeichnung.Text = "Lastfallbezeichnung";
            //
            // btn_label_edit
            //
            this.btn_label_edit.Location = new System.Drawing.Point(214, 30);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 39;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            //
            // label_lastfall
            //
            this.label_lastfall.AutoSize = true;
            this.label_lastfall.Location = new System.Drawing.Point(94, 9);
            this.label_lastfall.Name = "label_lastfall";
            this.label_lastfall.Size = new System.Drawing.Size(101, 13);
            this.label_lastfall.TabIndex = 40;
            this.label_lastfall.Text = "Lastfallbezeichnung";
            //
            // StatikDlg
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1177, 680);
            this.Controls.Add(this.label_lastfall);
            this.Controls.Add(this.btn_label_edit);
            this.Controls.Add(this.cplTabControl1_Ergebnis);
            this.Controls.Add(this.label_Lastfallbezeichnung);
            this.Controls.Add(this.peldetroFavoritCtrl1);
            this.Controls.Add(this.cplFlowLayoutForPopup1);
            this.Controls.Add(this.cplDisplayImage1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1193, 718);
            this.Name = "StatikDlg";

            this.Text = "Lastfallstatik";
            this.Controls.SetChildIndex(this.cplDisplayImage1, 0);
            this.Controls.SetChildIndex(this.cplFlowLayoutForPopup1, 0);
            this.Controls.SetChildIndex(this.peldetroFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.label_Lastfallbezeichnung, 0);
            this.Controls.SetChildIndex(this.cplTabControl1_Ergebnis, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.btn_label_edit, 0);
            this.Controls.SetChildIndex(this.label_lastfall, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cplDisplayImage1)).EndInit();
            this.cplFlowLayoutForPopup1.ResumeLayout(false);
            this.cplFlowLayoutForPopup1.PerformLayout();
            this.cplModalPopup4.InternalGroupBox.ResumeLayout(false);
            this.cplModalPopup4.InternalGroupBox.PerformLayout();
            this.cplModalPopup4.ResumeLayout(false);
            this.groupBox1_Berechne.ResumeLayout(false);
            this.groupBox1_Berechne.PerformLayout();
            this.cplModalPopup1.InternalGroupBox.ResumeLayout(false);
            this.cplModalPopup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Support)).EndInit();
            this.cplModalPopup2.InternalGroupBox.ResumeLayout(false);
            this.cplModalPopup2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Load)).EndInit();
            this.cplModalPopup6.InternalGroupBox.ResumeLayout(false);
            this.cplModalPopup6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Trapezlasten)).EndInit();
            this.cplModalPopup3.InternalGroupBox.ResumeLayout(false);
            this.cplModalPopup3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView1_Verteilte)).EndInit();
            this.cplModalPopup5.InternalGroupBox.ResumeLayout(false);
            this.cplModalPopup5.InternalGroupBox.PerformLayout();
            this.cplModalPopup5.ResumeLayout(false);
            this.groupBox_Sicherheitsfaktoren.ResumeLayout(false);
            this.groupBox_Sicherheitsfaktoren.PerformLayout();
            this.groupBox_Durchbiegung_Parameter.ResumeLayout(false);
            this.groupBox_Durchbiegung_Parameter.PerformLayout();
            this.peldetroFavoritCtrl1.ResumeLayout(false);
            this.cplTabControl1_Ergebnis.ResumeLayout(false);
            this.tabPage_Ergebnis.ResumeLayout(false);
            this.tabPage_Ergebnis.PerformLayout();
            this.groupBox_Ergebnis_ix.ResumeLayout(false);
            this.groupBox_Ergebnis_ix.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView_Results)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView_Stress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cplDataGridView_Ix_Wx)).EndInit();
            this.tabPage_Ausgabe.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
