namespace QuavaNorSharp.Controls
{
    partial class AthLogiElemSettingCtrl
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PeldetroLogiElemSettingCtrl_gb6 = new System.Windows.Forms.GroupBox();
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar = new CplLabelEditButton();
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label = new System.Windows.Forms.CheckBox();
            this.PeldetroLogiElemSettingCtrl_btn_txtgen = new CplTxtgenButton();
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label = new System.Windows.Forms.CheckBox();
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt = new System.Windows.Forms.PictureBox();
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label = new System.Windows.Forms.CheckBox();
            this.PeldetroLogiElemSettingCtrl_lbl4 = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale = new System.Windows.Forms.PictureBox();
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_lbl5 = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor = new System.Windows.Forms.PictureBox();
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_lbl6 = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_gb3 = new System.Windows.Forms.GroupBox();
            this.PeldetroLogiElemSettingCtrl_radio_3D = new System.Windows.Forms.RadioButton();
            this.PeldetroLogiElemSettingCtrl_radio_2D = new System.Windows.Forms.RadioButton();
            this.PeldetroLogiElemSettingCtrl_gb5 = new System.Windows.Forms.GroupBox();
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt = new System.Windows.Forms.PictureBox();
            this.PeldetroLogiElemSettingCtrl_chk_is_dim = new System.Windows.Forms.CheckBox();
            this.PeldetroLogiElemSettingCtrl_lbl1 = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale = new System.Windows.Forms.PictureBox();
            this.PeldetroLogiElemSettingCtrl_lbl_dimstyle = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_lbl2 = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor = new System.Windows.Forms.PictureBox();
            this.PeldetroLogiElemSettingCtrl_lbl_dim_heff = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_lbl3 = new System.Windows.Forms.Label();
            this.PeldetroLogiElemSettingCtrl_gb4 = new System.Windows.Forms.GroupBox();
            this.PeldetroLogiElemSettingCtrl_btn_layer = new CplLayerButton();
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol = new System.Windows.Forms.CheckBox();
            this.PeldetroLogiElemSettingCtrl_gb6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor)).BeginInit();
            this.PeldetroLogiElemSettingCtrl_gb3.SuspendLayout();
            this.PeldetroLogiElemSettingCtrl_gb5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor)).BeginInit();
            this.PeldetroLogiElemSettingCtrl_gb4.SuspendLayout();
            this.SuspendLayout();
            // 
            // PeldetroLogiElemSettingCtrl_gb6
            // 
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_chk_is_bar_label);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_btn_txtgen);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_chk_is_panel_label);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_chk_is_elem_label);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl4);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl5);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff);
            this.PeldetroLogiElemSettingCtrl_gb6.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl6);
            this.PeldetroLogiElemSettingCtrl_gb6.Location = new System.Drawing.Point(3, 228);
            this.PeldetroLogiElemSettingCtrl_gb6.Name = "PeldetroLogiElemSettingCtrl_gb6";
            this.PeldetroLogiElemSettingCtrl_gb6.Size = new System.Drawing.Size(387, 149);
            this.PeldetroLogiElemSettingCtrl_gb6.TabIndex = 3;
            this.PeldetroLogiElemSettingCtrl_gb6.TabStop = false;
            this.PeldetroLogiElemSettingCtrl_gb6.Text = "Beschriftung";
            // 
            // PeldetroLogiElemSettingCtrl_btn_elem_label_bar
            // 
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Location = new System.Drawing.Point(90, 114);
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Name = "PeldetroLogiElemSettingCtrl_btn_elem_label_bar";
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Size = new System.Drawing.Size(36, 23);
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.TabIndex = 47;
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Tag = "";
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Text = "...";
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar.Click += new System.EventHandler(this.PeldetroLogiElemSettingCtrl_btn_elem_label_bar_Click);
            // 
            // PeldetroLogiElemSettingCtrl_chk_is_bar_label
            // 
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.Location = new System.Drawing.Point(19, 118);
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.Name = "PeldetroLogiElemSettingCtrl_chk_is_bar_label";
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.Size = new System.Drawing.Size(54, 17);
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.TabIndex = 46;
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.Text = "Stäbe";
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_bar_label.CheckedChanged += new System.EventHandler(this.PeldetroLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged);
            // 
            // PeldetroLogiElemSettingCtrl_btn_txtgen
            // 
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.Location = new System.Drawing.Point(254, 17);
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.Name = "PeldetroLogiElemSettingCtrl_btn_txtgen";
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.TabIndex = 1;
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.Tag = "btn_txtgen";
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
            // 
            // PeldetroLogiElemSettingCtrl_chk_is_panel_label
            // 
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.Location = new System.Drawing.Point(19, 74);
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.Name = "PeldetroLogiElemSettingCtrl_chk_is_panel_label";
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.Size = new System.Drawing.Size(66, 17);
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.TabIndex = 2;
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.Text = "Einsätze";
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_panel_label.CheckedChanged += new System.EventHandler(this.chk_is_panel_label_CheckedChanged);
            // 
            // PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt
            // 
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.BackColor = System.Drawing.Color.OrangeRed;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.Location = new System.Drawing.Point(254, 94);
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.Name = "PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt";
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.Size = new System.Drawing.Size(14, 14);
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.TabIndex = 45;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt.TabStop = false;
            // 
            // PeldetroLogiElemSettingCtrl_chk_is_elem_label
            // 
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.Location = new System.Drawing.Point(19, 30);
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.Name = "PeldetroLogiElemSettingCtrl_chk_is_elem_label";
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.Size = new System.Drawing.Size(64, 17);
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.TabIndex = 0;
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.Text = "Element";
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_elem_label.CheckedChanged += new System.EventHandler(this.chk_is_elem_label_CheckedChanged);
            // 
            // PeldetroLogiElemSettingCtrl_lbl4
            // 
            this.PeldetroLogiElemSettingCtrl_lbl4.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl4.Location = new System.Drawing.Point(152, 75);
            this.PeldetroLogiElemSettingCtrl_lbl4.Name = "PeldetroLogiElemSettingCtrl_lbl4";
            this.PeldetroLogiElemSettingCtrl_lbl4.Size = new System.Drawing.Size(75, 13);
            this.PeldetroLogiElemSettingCtrl_lbl4.TabIndex = 3;
            this.PeldetroLogiElemSettingCtrl_lbl4.Text = "Bemaßungsstil";
            // 
            // PeldetroLogiElemSettingCtrl_pb_ldr_annoscale
            // 
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.BackColor = System.Drawing.Color.Transparent;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Annoscale;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.Location = new System.Drawing.Point(254, 73);
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.Name = "PeldetroLogiElemSettingCtrl_pb_ldr_annoscale";
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.Size = new System.Drawing.Size(17, 17);
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.TabIndex = 44;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale.TabStop = false;
            // 
            // PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle
            // 
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle.Location = new System.Drawing.Point(277, 75);
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle.Name = "PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle";
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle.Size = new System.Drawing.Size(44, 13);
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle.TabIndex = 4;
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle.Text = "dimstyle";
            // 
            // PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt
            // 
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.Location = new System.Drawing.Point(277, 115);
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.Name = "PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt";
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.Size = new System.Drawing.Size(29, 13);
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.TabIndex = 8;
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.Tag = "";
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt.Text = "layer";
            // 
            // PeldetroLogiElemSettingCtrl_lbl5
            // 
            this.PeldetroLogiElemSettingCtrl_lbl5.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl5.Location = new System.Drawing.Point(152, 95);
            this.PeldetroLogiElemSettingCtrl_lbl5.Name = "PeldetroLogiElemSettingCtrl_lbl5";
            this.PeldetroLogiElemSettingCtrl_lbl5.Size = new System.Drawing.Size(70, 13);
            this.PeldetroLogiElemSettingCtrl_lbl5.TabIndex = 5;
            this.PeldetroLogiElemSettingCtrl_lbl5.Text = "Texthöhe eff.";
            // 
            // PeldetroLogiElemSettingCtrl_pb_ldr_lcolor
            // 
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.BackColor = System.Drawing.Color.OrangeRed;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.Location = new System.Drawing.Point(254, 115);
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.Name = "PeldetroLogiElemSettingCtrl_pb_ldr_lcolor";
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.Size = new System.Drawing.Size(14, 14);
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.TabIndex = 43;
            this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor.TabStop = false;
            // 
            // PeldetroLogiElemSettingCtrl_lbl_ldr_heff
            // 
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff.Location = new System.Drawing.Point(277, 95);
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff.Name = "PeldetroLogiElemSettingCtrl_lbl_ldr_heff";
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff.Size = new System.Drawing.Size(25, 13);
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff.TabIndex = 6;
            this.PeldetroLogiElemSettingCtrl_lbl_ldr_heff.Text = "heff";
            // 
            // PeldetroLogiElemSettingCtrl_lbl6
            // 
            this.PeldetroLogiElemSettingCtrl_lbl6.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl6.Location = new System.Drawing.Point(152, 115);
            this.PeldetroLogiElemSettingCtrl_lbl6.Name = "PeldetroLogiElemSettingCtrl_lbl6";
            this.PeldetroLogiElemSettingCtrl_lbl6.Size = new System.Drawing.Size(33, 13);
            this.PeldetroLogiElemSettingCtrl_lbl6.TabIndex = 7;
            this.PeldetroLogiElemSettingCtrl_lbl6.Text = "Layer";
            // 
            // PeldetroLogiElemSettingCtrl_gb3
            // 
            this.PeldetroLogiElemSettingCtrl_gb3.Controls.Add(this.PeldetroLogiElemSettingCtrl_radio_3D);
            this.PeldetroLogiElemSettingCtrl_gb3.Controls.Add(this.PeldetroLogiElemSettingCtrl_radio_2D);
            this.PeldetroLogiElemSettingCtrl_gb3.Location = new System.Drawing.Point(3, 3);
            this.PeldetroLogiElemSettingCtrl_gb3.Name = "PeldetroLogiElemSettingCtrl_gb3";
            this.PeldetroLogiElemSettingCtrl_gb3.Size = new System.Drawing.Size(387, 52);
            this.PeldetroLogiElemSettingCtrl_gb3.TabIndex = 0;
            this.PeldetroLogiElemSettingCtrl_gb3.TabStop = false;
            this.PeldetroLogiElemSettingCtrl_gb3.Text = "Erzeugen";
            // 
            // PeldetroLogiElemSettingCtrl_radio_3D
            // 
            this.PeldetroLogiElemSettingCtrl_radio_3D.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_radio_3D.Location = new System.Drawing.Point(155, 19);
            this.PeldetroLogiElemSettingCtrl_radio_3D.Name = "PeldetroLogiElemSettingCtrl_radio_3D";
            this.PeldetroLogiElemSettingCtrl_radio_3D.Size = new System.Drawing.Size(96, 17);
            this.PeldetroLogiElemSettingCtrl_radio_3D.TabIndex = 1;
            this.PeldetroLogiElemSettingCtrl_radio_3D.TabStop = true;
            this.PeldetroLogiElemSettingCtrl_radio_3D.Text = "Volumenkörper";
            this.PeldetroLogiElemSettingCtrl_radio_3D.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_radio_3D.CheckedChanged += new System.EventHandler(this.radio_3D2_CheckedChanged);
            // 
            // PeldetroLogiElemSettingCtrl_radio_2D
            // 
            this.PeldetroLogiElemSettingCtrl_radio_2D.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_radio_2D.Location = new System.Drawing.Point(19, 19);
            this.PeldetroLogiElemSettingCtrl_radio_2D.Name = "PeldetroLogiElemSettingCtrl_radio_2D";
            this.PeldetroLogiElemSettingCtrl_radio_2D.Size = new System.Drawing.Size(60, 17);
            this.PeldetroLogiElemSettingCtrl_radio_2D.TabIndex = 0;
            this.PeldetroLogiElemSettingCtrl_radio_2D.TabStop = true;
            this.PeldetroLogiElemSettingCtrl_radio_2D.Text = "Ansicht";
            this.PeldetroLogiElemSettingCtrl_radio_2D.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_radio_2D.CheckedChanged += new System.EventHandler(this.radio_2D2_CheckedChanged);
            // 
            // PeldetroLogiElemSettingCtrl_gb5
            // 
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_chk_is_dim);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl1);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl_dimstyle);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl2);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl_dim_heff);
            this.PeldetroLogiElemSettingCtrl_gb5.Controls.Add(this.PeldetroLogiElemSettingCtrl_lbl3);
            this.PeldetroLogiElemSettingCtrl_gb5.Location = new System.Drawing.Point(3, 134);
            this.PeldetroLogiElemSettingCtrl_gb5.Name = "PeldetroLogiElemSettingCtrl_gb5";
            this.PeldetroLogiElemSettingCtrl_gb5.Size = new System.Drawing.Size(387, 88);
            this.PeldetroLogiElemSettingCtrl_gb5.TabIndex = 2;
            this.PeldetroLogiElemSettingCtrl_gb5.TabStop = false;
            this.PeldetroLogiElemSettingCtrl_gb5.Text = "Bemaßung";
            // 
            // PeldetroLogiElemSettingCtrl_pb_dim_dimclrt
            // 
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.BackColor = System.Drawing.Color.OrangeRed;
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.Location = new System.Drawing.Point(254, 39);
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.Name = "PeldetroLogiElemSettingCtrl_pb_dim_dimclrt";
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.Size = new System.Drawing.Size(14, 14);
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.TabIndex = 45;
            this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt.TabStop = false;
            // 
            // PeldetroLogiElemSettingCtrl_chk_is_dim
            // 
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.Location = new System.Drawing.Point(19, 20);
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.Name = "PeldetroLogiElemSettingCtrl_chk_is_dim";
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.Size = new System.Drawing.Size(64, 17);
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.TabIndex = 0;
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.Text = "Element";
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_dim.CheckedChanged += new System.EventHandler(this.chk_is_dim_CheckedChanged);
            // 
            // PeldetroLogiElemSettingCtrl_lbl1
            // 
            this.PeldetroLogiElemSettingCtrl_lbl1.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl1.Location = new System.Drawing.Point(152, 20);
            this.PeldetroLogiElemSettingCtrl_lbl1.Name = "PeldetroLogiElemSettingCtrl_lbl1";
            this.PeldetroLogiElemSettingCtrl_lbl1.Size = new System.Drawing.Size(75, 13);
            this.PeldetroLogiElemSettingCtrl_lbl1.TabIndex = 1;
            this.PeldetroLogiElemSettingCtrl_lbl1.Text = "Bemaßungsstil";
            // 
            // PeldetroLogiElemSettingCtrl_pb_dim_annoscale
            // 
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.BackColor = System.Drawing.Color.Transparent;
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Annoscale;
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.Location = new System.Drawing.Point(254, 18);
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.Name = "PeldetroLogiElemSettingCtrl_pb_dim_annoscale";
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.Size = new System.Drawing.Size(17, 17);
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.TabIndex = 44;
            this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale.TabStop = false;
            // 
            // PeldetroLogiElemSettingCtrl_lbl_dimstyle
            // 
            this.PeldetroLogiElemSettingCtrl_lbl_dimstyle.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl_dimstyle.Location = new System.Drawing.Point(277, 20);
            this.PeldetroLogiElemSettingCtrl_lbl_dimstyle.Name = "PeldetroLogiElemSettingCtrl_lbl_dimstyle";
            this.PeldetroLogiElemSettingCtrl_lbl_dimstyle.Size = new System.Drawing.Size(44, 13);
            this.PeldetroLogiElemSettingCtrl_lbl_dimstyle.TabIndex = 2;
            this.PeldetroLogiElemSettingCtrl_lbl_dimstyle.Text = "dimstyle";
            // 
            // PeldetroLogiElemSettingCtrl_lbl_dim_layertxt
            // 
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.Location = new System.Drawing.Point(277, 60);
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.Name = "PeldetroLogiElemSettingCtrl_lbl_dim_layertxt";
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.Size = new System.Drawing.Size(29, 13);
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.TabIndex = 6;
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.Tag = "";
            this.PeldetroLogiElemSettingCtrl_lbl_dim_layertxt.Text = "layer";
            // 
            // PeldetroLogiElemSettingCtrl_lbl2
            // 
            this.PeldetroLogiElemSettingCtrl_lbl2.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl2.Location = new System.Drawing.Point(152, 40);
            this.PeldetroLogiElemSettingCtrl_lbl2.Name = "PeldetroLogiElemSettingCtrl_lbl2";
            this.PeldetroLogiElemSettingCtrl_lbl2.Size = new System.Drawing.Size(70, 13);
            this.PeldetroLogiElemSettingCtrl_lbl2.TabIndex = 3;
            this.PeldetroLogiElemSettingCtrl_lbl2.Text = "Texthöhe eff.";
            // 
            // PeldetroLogiElemSettingCtrl_pb_dim_lcolor
            // 
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor.BackColor = System.Drawing.Color.OrangeRed;
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor.Location = new System.Drawing.Point(254, 60);
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor.Name = "PeldetroLogiElemSettingCtrl_pb_dim_lcolor";
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor.Size = new System.Drawing.Size(14, 14);
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor.TabIndex = 43;
            this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor.TabStop = false;
            // 
            // PeldetroLogiElemSettingCtrl_lbl_dim_heff
            // 
            this.PeldetroLogiElemSettingCtrl_lbl_dim_heff.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl_dim_heff.Location = new System.Drawing.Point(277, 40);
            this.PeldetroLogiElemSettingCtrl_lbl_dim_heff.Name = "PeldetroLogiElemSettingCtrl_lbl_dim_heff";
            this.PeldetroLogiElemSettingCtrl_lbl_dim_heff.Size = new System.Drawing.Size(25, 13);
            this.PeldetroLogiElemSettingCtrl_lbl_dim_heff.TabIndex = 4;
            this.PeldetroLogiElemSettingCtrl_lbl_dim_heff.Text = "heff";
            // 
            // PeldetroLogiElemSettingCtrl_lbl3
            // 
            this.PeldetroLogiElemSettingCtrl_lbl3.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_lbl3.Location = new System.Drawing.Point(152, 60);
            this.PeldetroLogiElemSettingCtrl_lbl3.Name = "PeldetroLogiElemSettingCtrl_lbl3";
            this.PeldetroLogiElemSettingCtrl_lbl3.Size = new System.Drawing.Size(33, 13);
            this.PeldetroLogiElemSettingCtrl_lbl3.TabIndex = 5;
            this.PeldetroLogiElemSettingCtrl_lbl3.Text = "Layer";
            // 
            // PeldetroLogiElemSettingCtrl_gb4
            // 
            this.PeldetroLogiElemSettingCtrl_gb4.Controls.Add(this.PeldetroLogiElemSettingCtrl_btn_layer);
            this.PeldetroLogiElemSettingCtrl_gb4.Controls.Add(this.PeldetroLogiElemSettingCtrl_chk_is_symbol);
            this.PeldetroLogiElemSettingCtrl_gb4.Location = new System.Drawing.Point(3, 61);
            this.PeldetroLogiElemSettingCtrl_gb4.Name = "PeldetroLogiElemSettingCtrl_gb4";
            this.PeldetroLogiElemSettingCtrl_gb4.Size = new System.Drawing.Size(387, 67);
            this.PeldetroLogiElemSettingCtrl_gb4.TabIndex = 1;
            this.PeldetroLogiElemSettingCtrl_gb4.TabStop = false;
            this.PeldetroLogiElemSettingCtrl_gb4.Text = "Darstellen";
            // 
            // PeldetroLogiElemSettingCtrl_btn_layer
            // 
            this.PeldetroLogiElemSettingCtrl_btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.PeldetroLogiElemSettingCtrl_btn_layer.Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
            this.PeldetroLogiElemSettingCtrl_btn_layer.Location = new System.Drawing.Point(254, 17);
            this.PeldetroLogiElemSettingCtrl_btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.PeldetroLogiElemSettingCtrl_btn_layer.Name = "PeldetroLogiElemSettingCtrl_btn_layer";
            this.PeldetroLogiElemSettingCtrl_btn_layer.Size = new System.Drawing.Size(40, 40);
            this.PeldetroLogiElemSettingCtrl_btn_layer.TabIndex = 1;
            this.PeldetroLogiElemSettingCtrl_btn_layer.Tag = "btn_layer";
            this.PeldetroLogiElemSettingCtrl_btn_layer.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
            // 
            // PeldetroLogiElemSettingCtrl_chk_is_symbol
            // 
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.AutoSize = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.Location = new System.Drawing.Point(19, 30);
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.Name = "PeldetroLogiElemSettingCtrl_chk_is_symbol";
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.Size = new System.Drawing.Size(60, 17);
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.TabIndex = 0;
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.Text = "Symbol";
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.UseVisualStyleBackColor = true;
            this.PeldetroLogiElemSettingCtrl_chk_is_symbol.CheckedChanged += new System.EventHandler(this.chk_is_symbol_CheckedChanged);
            // 
            // PeldetroLogiElemSettingCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PeldetroLogiElemSettingCtrl_gb6);
            this.Controls.Add(this.PeldetroLogiElemSettingCtrl_gb3);
            this.Controls.Add(this.PeldetroLogiElemSettingCtrl_gb5);
            this.Controls.Add(this.PeldetroLogiElemSettingCtrl_gb4);
            this.Name = "PeldetroLogiElemSettingCtrl";
            this.Size = new System.Drawing.Size(399, 385);
            this.PeldetroLogiElemSettingCtrl_gb6.ResumeLayout(false);
            this.PeldetroLogiElemSettingCtrl_gb6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_ldr_annoscale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_ldr_lcolor)).EndInit();
            this.PeldetroLogiElemSettingCtrl_gb3.ResumeLayout(false);
            this.PeldetroLogiElemSettingCtrl_gb3.PerformLayout();
            this.PeldetroLogiElemSettingCtrl_gb5.ResumeLayout(false);
            this.PeldetroLogiElemSettingCtrl_gb5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_dim_dimclrt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_dim_annoscale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeldetroLogiElemSettingCtrl_pb_dim_lcolor)).EndInit();
            this.PeldetroLogiElemSettingCtrl_gb4.ResumeLayout(false);
            this.PeldetroLogiElemSettingCtrl_gb4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox PeldetroLogiElemSettingCtrl_gb6;
        private CplTxtgenButton PeldetroLogiElemSettingCtrl_btn_txtgen;
        private System.Windows.Forms.CheckBox PeldetroLogiElemSettingCtrl_chk_is_panel_label;
        private System.Windows.Forms.PictureBox PeldetroLogiElemSettingCtrl_pb_ldr_dimclrt;
        private System.Windows.Forms.CheckBox PeldetroLogiElemSettingCtrl_chk_is_elem_label;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl4;
        private System.Windows.Forms.PictureBox PeldetroLogiElemSettingCtrl_pb_ldr_annoscale;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl_ldr_dimstyle;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl_ldr_layertxt;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl5;
        private System.Windows.Forms.PictureBox PeldetroLogiElemSettingCtrl_pb_ldr_lcolor;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl_ldr_heff;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl6;
        private System.Windows.Forms.GroupBox PeldetroLogiElemSettingCtrl_gb3;
        private System.Windows.Forms.RadioButton PeldetroLogiElemSettingCtrl_radio_3D;
        private System.Windows.Forms.RadioButton PeldetroLogiElemSettingCtrl_radio_2D;
        private System.Windows.Forms.GroupBox PeldetroLogiElemSettingCtrl_gb5;
        private System.Windows.Forms.PictureBox PeldetroLogiElemSettingCtrl_pb_dim_dimclrt;
        private System.Windows.Forms.CheckBox PeldetroLogiElemSettingCtrl_chk_is_dim;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl1;
        private System.Windows.Forms.PictureBox PeldetroLogiElemSettingCtrl_pb_dim_annoscale;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl_dimstyle;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl_dim_layertxt;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl2;
        private System.Windows.Forms.PictureBox PeldetroLogiElemSettingCtrl_pb_dim_lcolor;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl_dim_heff;
        private System.Windows.Forms.Label PeldetroLogiElemSettingCtrl_lbl3;
        private System.Windows.Forms.GroupBox PeldetroLogiElemSettingCtrl_gb4;
        private CplLayerButton PeldetroLogiElemSettingCtrl_btn_layer;
        private System.Windows.Forms.CheckBox PeldetroLogiElemSettingCtrl_chk_is_symbol;
        private System.Windows.Forms.CheckBox PeldetroLogiElemSettingCtrl_chk_is_bar_label;
        private CplLabelEditButton PeldetroLogiElemSettingCtrl_btn_elem_label_bar;
    }
}
