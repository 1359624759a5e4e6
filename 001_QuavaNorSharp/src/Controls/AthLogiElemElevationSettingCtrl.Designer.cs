using System.Windows.Forms;
namespace QuavaNorSharp.Controls
{
    partial class AthLogiElemElevationSettingCtrl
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.chk_is_panel_label = new System.Windows.Forms.CheckBox();
            this.btn_panel_label = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.chk_is_elem_label = new System.Windows.Forms.CheckBox();
            this.btn_bar_label = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.chk_is_frame_label = new System.Windows.Forms.CheckBox();
            this.btn_frame_label = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.btn_txtgen = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.btn_elem_label = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.chk_is_bar_label = new System.Windows.Forms.CheckBox();
            this.btn_bar_order = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.pb_dim_dimclrt = new System.Windows.Forms.PictureBox();
            this.chk_is_dim = new System.Windows.Forms.CheckBox();
            this.lbl1 = new System.Windows.Forms.Label();
            this.pb_dim_annoscale = new System.Windows.Forms.PictureBox();
            this.lbl_dimstyle = new System.Windows.Forms.Label();
            this.lbl_dim_layertxt = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.pb_dim_lcolor = new System.Windows.Forms.PictureBox();
            this.lbl_dim_heff = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.btn_layer = new QuavaNorSharp.Controls.CplLayerButton();
            this.chk_is_symbol = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.radio_3D = new System.Windows.Forms.RadioButton();
            this.radio_2D = new System.Windows.Forms.RadioButton();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.chk_apply_new = new System.Windows.Forms.CheckBox();
            this.chk_apply_act = new System.Windows.Forms.CheckBox();
            this.chk_apply_all = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_dimclrt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_annoscale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_lcolor)).BeginInit();
            this.gb4.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.chk_is_panel_label);
            this.gb6.Controls.Add(this.btn_panel_label);
            this.gb6.Controls.Add(this.chk_is_elem_label);
            this.gb6.Controls.Add(this.btn_bar_label);
            this.gb6.Controls.Add(this.chk_is_frame_label);
            this.gb6.Controls.Add(this.btn_frame_label);
            this.gb6.Controls.Add(this.btn_txtgen);
            this.gb6.Controls.Add(this.btn_elem_label);
            this.gb6.Controls.Add(this.chk_is_bar_label);
            this.gb6.Controls.Add(this.btn_bar_order);
            this.gb6.Location = new System.Drawing.Point(3, 170);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(387, 216);
            this.gb6.TabIndex = 3;
            this.gb6.TabStop = false;
            this.gb6.Text = "Beschriftung";
            // 
            // chk_is_panel_label
            // 
            this.chk_is_panel_label.AutoSize = true;
            this.chk_is_panel_label.Location = new System.Drawing.Point(36, 123);
            this.chk_is_panel_label.Name = "chk_is_panel_label";
            this.chk_is_panel_label.Size = new System.Drawing.Size(72, 17);
            this.chk_is_panel_label.TabIndex = 48;
            this.chk_is_panel_label.Text = "Füllungen";
            this.chk_is_panel_label.UseVisualStyleBackColor = true;
            this.chk_is_panel_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_panel_label_CheckedChanged);
            // 
            // btn_panel_label
            // 
            this.btn_panel_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_panel_label.Image = global::QuavaNorSharp.Properties.Resources.Pos_settings;
            this.btn_panel_label.Location = new System.Drawing.Point(199, 110);
            this.btn_panel_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_panel_label.Name = "btn_panel_label";
            this.btn_panel_label.Size = new System.Drawing.Size(40, 40);
            this.btn_panel_label.TabIndex = 49;
            this.btn_panel_label.Tag = "btn_panel_label";
            this.btn_panel_label.UseVisualStyleBackColor = true;
            this.btn_panel_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_panel_label_Click);
            // 
            // chk_is_elem_label
            // 
            this.chk_is_elem_label.AutoSize = true;
            this.chk_is_elem_label.Location = new System.Drawing.Point(36, 39);
            this.chk_is_elem_label.Name = "chk_is_elem_label";
            this.chk_is_elem_label.Size = new System.Drawing.Size(64, 17);
            this.chk_is_elem_label.TabIndex = 0;
            this.chk_is_elem_label.Text = "Element";
            this.chk_is_elem_label.UseVisualStyleBackColor = true;
            this.chk_is_elem_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_elem_label_CheckedChanged);
            // 
            // btn_bar_label
            // 
            this.btn_bar_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_bar_label.Image = global::QuavaNorSharp.Properties.Resources.Pos_settings;
            this.btn_bar_label.Location = new System.Drawing.Point(199, 152);
            this.btn_bar_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_bar_label.Name = "btn_bar_label";
            this.btn_bar_label.Size = new System.Drawing.Size(40, 40);
            this.btn_bar_label.TabIndex = 52;
            this.btn_bar_label.Tag = "btn_bar_label";
            this.btn_bar_label.UseVisualStyleBackColor = true;
            this.btn_bar_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_bar_label_Click);
            // 
            // chk_is_frame_label
            // 
            this.chk_is_frame_label.AutoSize = true;
            this.chk_is_frame_label.Location = new System.Drawing.Point(36, 81);
            this.chk_is_frame_label.Name = "chk_is_frame_label";
            this.chk_is_frame_label.Size = new System.Drawing.Size(66, 17);
            this.chk_is_frame_label.TabIndex = 2;
            this.chk_is_frame_label.Text = "Einsätze";
            this.chk_is_frame_label.UseVisualStyleBackColor = true;
            this.chk_is_frame_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_frame_label_CheckedChanged);
            // 
            // btn_frame_label
            // 
            this.btn_frame_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_frame_label.Image = global::QuavaNorSharp.Properties.Resources.Pos_settings;
            this.btn_frame_label.Location = new System.Drawing.Point(199, 68);
            this.btn_frame_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_frame_label.Name = "btn_frame_label";
            this.btn_frame_label.Size = new System.Drawing.Size(40, 40);
            this.btn_frame_label.TabIndex = 51;
            this.btn_frame_label.Tag = "btn_frame_label";
            this.btn_frame_label.UseVisualStyleBackColor = true;
            this.btn_frame_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_frame_label_Click);
            // 
            // btn_txtgen
            // 
            this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_txtgen.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
            this.btn_txtgen.Location = new System.Drawing.Point(271, 26);
            this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_txtgen.Name = "btn_txtgen";
            this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.btn_txtgen.TabIndex = 1;
            this.btn_txtgen.Tag = "btn_txtgen";
            this.btn_txtgen.UseVisualStyleBackColor = true;
            this.btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
            // 
            // btn_elem_label
            // 
            this.btn_elem_label.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_elem_label.Image = global::QuavaNorSharp.Properties.Resources.Pos_settings1;
            this.btn_elem_label.Location = new System.Drawing.Point(199, 26);
            this.btn_elem_label.Margin = new System.Windows.Forms.Padding(1);
            this.btn_elem_label.Name = "btn_elem_label";
            this.btn_elem_label.Size = new System.Drawing.Size(40, 40);
            this.btn_elem_label.TabIndex = 50;
            this.btn_elem_label.Tag = "btn_elem_label";
            this.btn_elem_label.UseVisualStyleBackColor = true;
            this.btn_elem_label.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_elem_label_Click);
            // 
            // chk_is_bar_label
            // 
            this.chk_is_bar_label.AutoSize = true;
            this.chk_is_bar_label.Location = new System.Drawing.Point(36, 165);
            this.chk_is_bar_label.Name = "chk_is_bar_label";
            this.chk_is_bar_label.Size = new System.Drawing.Size(54, 17);
            this.chk_is_bar_label.TabIndex = 46;
            this.chk_is_bar_label.Text = "Stäbe";
            this.chk_is_bar_label.UseVisualStyleBackColor = true;
            this.chk_is_bar_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged);
            // 
            // btn_bar_order
            // 
            this.btn_bar_order.Location = new System.Drawing.Point(121, 161);
            this.btn_bar_order.Name = "btn_bar_order";
            this.btn_bar_order.Size = new System.Drawing.Size(36, 23);
            this.btn_bar_order.TabIndex = 47;
            this.btn_bar_order.Tag = "";
            this.btn_bar_order.Text = "...";
            this.btn_bar_order.UseVisualStyleBackColor = true;
            this.btn_bar_order.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_elem_label_bar_Click);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.pb_dim_dimclrt);
            this.gb5.Controls.Add(this.chk_is_dim);
            this.gb5.Controls.Add(this.lbl1);
            this.gb5.Controls.Add(this.pb_dim_annoscale);
            this.gb5.Controls.Add(this.lbl_dimstyle);
            this.gb5.Controls.Add(this.lbl_dim_layertxt);
            this.gb5.Controls.Add(this.lbl2);
            this.gb5.Controls.Add(this.pb_dim_lcolor);
            this.gb5.Controls.Add(this.lbl_dim_heff);
            this.gb5.Controls.Add(this.lbl3);
            this.gb5.Location = new System.Drawing.Point(3, 76);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(387, 88);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Bemaßung";
            // 
            // pb_dim_dimclrt
            // 
            this.pb_dim_dimclrt.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_dim_dimclrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_dim_dimclrt.Location = new System.Drawing.Point(271, 39);
            this.pb_dim_dimclrt.Name = "pb_dim_dimclrt";
            this.pb_dim_dimclrt.Size = new System.Drawing.Size(14, 14);
            this.pb_dim_dimclrt.TabIndex = 45;
            this.pb_dim_dimclrt.TabStop = false;
            // 
            // chk_is_dim
            // 
            this.chk_is_dim.AutoSize = true;
            this.chk_is_dim.Location = new System.Drawing.Point(19, 20);
            this.chk_is_dim.Name = "chk_is_dim";
            this.chk_is_dim.Size = new System.Drawing.Size(64, 17);
            this.chk_is_dim.TabIndex = 0;
            this.chk_is_dim.Text = "Element";
            this.chk_is_dim.UseVisualStyleBackColor = true;
            this.chk_is_dim.CheckedChanged += new System.EventHandler(this.chk_is_dim_CheckedChanged);
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(169, 20);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(75, 13);
            this.lbl1.TabIndex = 1;
            this.lbl1.Text = "Bemaßungsstil";
            // 
            // pb_dim_annoscale
            // 
            this.pb_dim_annoscale.BackColor = System.Drawing.Color.Transparent;
            this.pb_dim_annoscale.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Annoscale;
            this.pb_dim_annoscale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_dim_annoscale.Location = new System.Drawing.Point(271, 18);
            this.pb_dim_annoscale.Name = "pb_dim_annoscale";
            this.pb_dim_annoscale.Size = new System.Drawing.Size(17, 17);
            this.pb_dim_annoscale.TabIndex = 44;
            this.pb_dim_annoscale.TabStop = false;
            // 
            // lbl_dimstyle
            // 
            this.lbl_dimstyle.AutoSize = true;
            this.lbl_dimstyle.Location = new System.Drawing.Point(294, 20);
            this.lbl_dimstyle.Name = "lbl_dimstyle";
            this.lbl_dimstyle.Size = new System.Drawing.Size(44, 13);
            this.lbl_dimstyle.TabIndex = 2;
            this.lbl_dimstyle.Text = "dimstyle";
            // 
            // lbl_dim_layertxt
            // 
            this.lbl_dim_layertxt.AutoSize = true;
            this.lbl_dim_layertxt.Location = new System.Drawing.Point(294, 60);
            this.lbl_dim_layertxt.Name = "lbl_dim_layertxt";
            this.lbl_dim_layertxt.Size = new System.Drawing.Size(29, 13);
            this.lbl_dim_layertxt.TabIndex = 6;
            this.lbl_dim_layertxt.Tag = "";
            this.lbl_dim_layertxt.Text = "layer";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(169, 40);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(70, 13);
            this.lbl2.TabIndex = 3;
            this.lbl2.Text = "Texthöhe eff.";
            // 
            // pb_dim_lcolor
            // 
            this.pb_dim_lcolor.BackColor = System.Drawing.Color.OrangeRed;
            this.pb_dim_lcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_dim_lcolor.Location = new System.Drawing.Point(271, 60);
            this.pb_dim_lcolor.Name = "pb_dim_lcolor";
            this.pb_dim_lcolor.Size = new System.Drawing.Size(14, 14);
            this.pb_dim_lcolor.TabIndex = 43;
            this.pb_dim_lcolor.TabStop = false;
            // 
            // lbl_dim_heff
            // 
            this.lbl_dim_heff.AutoSize = true;
            this.lbl_dim_heff.Location = new System.Drawing.Point(294, 40);
            this.lbl_dim_heff.Name = "lbl_dim_heff";
            this.lbl_dim_heff.Size = new System.Drawing.Size(25, 13);
            this.lbl_dim_heff.TabIndex = 4;
            this.lbl_dim_heff.Text = "heff";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(169, 60);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(33, 13);
            this.lbl3.TabIndex = 5;
            this.lbl3.Text = "Layer";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.btn_layer);
            this.gb4.Controls.Add(this.chk_is_symbol);
            this.gb4.Location = new System.Drawing.Point(3, 3);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(387, 67);
            this.gb4.TabIndex = 1;
            this.gb4.TabStop = false;
            this.gb4.Text = "Darstellen";
            // 
            // btn_layer
            // 
            this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_layer.Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
            this.btn_layer.Location = new System.Drawing.Point(271, 17);
            this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.btn_layer.Name = "btn_layer";
            this.btn_layer.Size = new System.Drawing.Size(40, 40);
            this.btn_layer.TabIndex = 1;
            this.btn_layer.Tag = "btn_layer";
            this.btn_layer.UseVisualStyleBackColor = true;
            this.btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
            // 
            // chk_is_symbol
            // 
            this.chk_is_symbol.AutoSize = true;
            this.chk_is_symbol.Location = new System.Drawing.Point(19, 30);
            this.chk_is_symbol.Name = "chk_is_symbol";
            this.chk_is_symbol.Size = new System.Drawing.Size(60, 17);
            this.chk_is_symbol.TabIndex = 0;
            this.chk_is_symbol.Text = "Symbol";
            this.chk_is_symbol.UseVisualStyleBackColor = true;
            this.chk_is_symbol.CheckedChanged += new System.EventHandler(this.chk_is_symbol_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.radio_3D);
            this.gb2.Controls.Add(this.radio_2D);
            this.gb2.Location = new System.Drawing.Point(3, 392);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(387, 50);
            this.gb2.TabIndex = 7;
            this.gb2.TabStop = false;
            this.gb2.Text = "Erzeugen";
            // 
            // radio_3D
            // 
            this.radio_3D.AutoSize = true;
            this.radio_3D.Location = new System.Drawing.Point(195, 19);
            this.radio_3D.Name = "radio_3D";
            this.radio_3D.Size = new System.Drawing.Size(96, 17);
            this.radio_3D.TabIndex = 1;
            this.radio_3D.TabStop = true;
            this.radio_3D.Text = "Volumenkörper";
            this.radio_3D.UseVisualStyleBackColor = true;
            this.radio_3D.CheckedChanged += new System.EventHandler(this.radio_3D_CheckedChanged);
            // 
            // radio_2D
            // 
            this.radio_2D.AutoSize = true;
            this.radio_2D.Location = new System.Drawing.Point(38, 19);
            this.radio_2D.Name = "radio_2D";
            this.radio_2D.Size = new System.Drawing.Size(60, 17);
            this.radio_2D.TabIndex = 0;
            this.radio_2D.TabStop = true;
            this.radio_2D.Text = "Ansicht";
            this.radio_2D.UseVisualStyleBackColor = true;
            this.radio_2D.CheckedChanged += new System.EventHandler(this.radio_2D_CheckedChanged);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.chk_apply_new);
            this.gb3.Controls.Add(this.chk_apply_act);
            this.gb3.Controls.Add(this.chk_apply_all);
            this.gb3.Location = new System.Drawing.Point(3, 448);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(387, 50);
            this.gb3.TabIndex = 49;
            this.gb3.TabStop = false;
            this.gb3.Text = "Schalter anwenden";
            // 
            // chk_apply_new
            // 
            this.chk_apply_new.AutoSize = true;
            this.chk_apply_new.Location = new System.Drawing.Point(264, 19);
            this.chk_apply_new.Name = "chk_apply_new";
            this.chk_apply_new.Size = new System.Drawing.Size(46, 17);
            this.chk_apply_new.TabIndex = 2;
            this.chk_apply_new.Text = "Neu";
            this.chk_apply_new.UseVisualStyleBackColor = true;
            this.chk_apply_new.CheckedChanged += new System.EventHandler(this.chk_apply_new_CheckedChanged);
            // 
            // chk_apply_act
            // 
            this.chk_apply_act.AutoSize = true;
            this.chk_apply_act.Location = new System.Drawing.Point(144, 19);
            this.chk_apply_act.Name = "chk_apply_act";
            this.chk_apply_act.Size = new System.Drawing.Size(58, 17);
            this.chk_apply_act.TabIndex = 1;
            this.chk_apply_act.Text = "Aktuell";
            this.chk_apply_act.UseVisualStyleBackColor = true;
            this.chk_apply_act.CheckedChanged += new System.EventHandler(this.chk_apply_act_CheckedChanged);
            // 
            // chk_apply_all
            // 
            this.chk_apply_all.AutoSize = true;
            this.chk_apply_all.Location = new System.Drawing.Point(24, 19);
            this.chk_apply_all.Name = "chk_apply_all";
            this.chk_apply_all.Size = new System.Drawing.Size(43, 17);
            this.chk_apply_all.TabIndex = 0;
            this.chk_apply_all.Text = "Alle";
            this.chk_apply_all.UseVisualStyleBackColor = true;
            this.chk_apply_all.CheckedChanged += new System.EventHandler(this.chk_apply_all_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.gb4);
            this.flowLayoutPanel1.Controls.Add(this.gb5);
            this.flowLayoutPanel1.Controls.Add(this.gb6);
            this.flowLayoutPanel1.Controls.Add(this.gb2);
            this.flowLayoutPanel1.Controls.Add(this.gb3);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(393, 501);
            this.flowLayoutPanel1.TabIndex = 50;
            // 
            // AthLogiElemElevationSettingCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "AthLogiElemElevationSettingCtrl";
            this.Size = new System.Drawing.Size(399, 516);
            this.Load += new System.EventHandler(this.AthLogiElemElevationSettingCtrl_Load);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_dimclrt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_annoscale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dim_lcolor)).EndInit();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.GroupBox gb6;
        private CplTxtgenButton btn_txtgen;
        private System.Windows.Forms.CheckBox chk_is_frame_label;
        private System.Windows.Forms.CheckBox chk_is_elem_label;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.PictureBox pb_dim_dimclrt;
        private System.Windows.Forms.CheckBox chk_is_dim;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.PictureBox pb_dim_annoscale;
        private System.Windows.Forms.Label lbl_dimstyle;
        private System.Windows.Forms.Label lbl_dim_layertxt;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.PictureBox pb_dim_lcolor;
        private System.Windows.Forms.Label lbl_dim_heff;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.GroupBox gb4;
        private CplLayerButton btn_layer;
        private System.Windows.Forms.CheckBox chk_is_symbol;
        private System.Windows.Forms.CheckBox chk_is_bar_label;
        private CplLabelEditButton btn_bar_order;
        private CheckBox chk_is_panel_label;
        private CplTxtgenButton btn_panel_label;
        private CplTxtgenButton btn_bar_label;
        private CplTxtgenButton btn_frame_label;
        private CplTxtgenButton btn_elem_label;
        public GroupBox gb2;
        private RadioButton radio_3D;
        private RadioButton radio_2D;
        public GroupBox gb3;
        private CheckBox chk_apply_new;
        private CheckBox chk_apply_act;
        private CheckBox chk_apply_all;
        private FlowLayoutPanel flowLayoutPanel1;
    }
}
