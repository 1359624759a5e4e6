using System;
using System.Windows.Forms;
namespace QuavaNorSharp.Dialoge
{
   public partial class ElemDlg : QuavaNorSharp.Basics.CplForm
   {
      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElemDlg));
         this.TabCtrl = new System.Windows.Forms.TabControl();
         this.tab_main = new System.Windows.Forms.TabPage();
         this.gb4 = new System.Windows.Forms.GroupBox();
         this.btn_fld_cut = new System.Windows.Forms.Button();
         this.radio_fld_var = new System.Windows.Forms.RadioButton();
         this.radio_fld_v = new System.Windows.Forms.RadioButton();
         this.radio_fld_h = new System.Windows.Forms.RadioButton();
         this.radio_fld_g = new System.Windows.Forms.RadioButton();
         this.gb2 = new System.Windows.Forms.GroupBox();
         this.gb3 = new System.Windows.Forms.GroupBox();
         this.cb_variant = new System.Windows.Forms.ComboBox();
         this.lbl_variant = new System.Windows.Forms.Label();
         this.cb_field = new System.Windows.Forms.ComboBox();
         this.lbl_field = new System.Windows.Forms.Label();
         this.chk_is_symbol = new System.Windows.Forms.CheckBox();
         this.chk_is_frame = new System.Windows.Forms.CheckBox();
         this.chk_mark = new System.Windows.Forms.CheckBox();
         this.lb_obj = new System.Windows.Forms.ListBox();
         this.gb1 = new System.Windows.Forms.GroupBox();
         this.radio_room = new System.Windows.Forms.RadioButton();
         this.radio_weather = new System.Windows.Forms.RadioButton();
         this.tab_param = new System.Windows.Forms.TabPage();
         this.gb8 = new System.Windows.Forms.GroupBox();
         this.btn_take = new System.Windows.Forms.Button();
         this.lb_cogenial = new System.Windows.Forms.ListBox();
         this.gb5 = new System.Windows.Forms.GroupBox();
         this.lbl_vt = new System.Windows.Forms.Label();
         this.tb_vt = new QuavaNorSharp.Controls.cplTextBox();
         this.lbl_depth = new System.Windows.Forms.Label();
         this.tb_depth = new QuavaNorSharp.Controls.cplTextBox();
         this.gb7 = new System.Windows.Forms.GroupBox();
         this.chk_fb_var = new System.Windows.Forms.CheckBox();
         this.tb_fb0 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_fb4 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_fb3 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_fb2 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_fb1 = new QuavaNorSharp.Controls.cplTextBox();
         this.gb6 = new System.Windows.Forms.GroupBox();
         this.chk_b_var = new System.Windows.Forms.CheckBox();
         this.lbl_b0 = new System.Windows.Forms.Label();
         this.tb_b0 = new QuavaNorSharp.Controls.cplTextBox();
         this.lbl_b4 = new System.Windows.Forms.Label();
         this.lbl_b3 = new System.Windows.Forms.Label();
         this.lbl_b2 = new System.Windows.Forms.Label();
         this.lbl_b1 = new System.Windows.Forms.Label();
         this.tb_b4 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_b3 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_b2 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_b1 = new QuavaNorSharp.Controls.cplTextBox();
         this.tab_profile = new System.Windows.Forms.TabPage();
         this.peldetroFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
         this.peldetroModalPopup1 = new QuavaNorSharp.Controls.CplModalPopup();
         this.gb13 = new System.Windows.Forms.GroupBox();
         this.chk_sill_fixing = new System.Windows.Forms.CheckBox();
         this.chk_is_fixing = new System.Windows.Forms.CheckBox();
         this.lbl_frame_vt = new System.Windows.Forms.Label();
         this.lbl_frame_width = new System.Windows.Forms.Label();
         this.lbl_frame_thick = new System.Windows.Forms.Label();
         this.tb_frame_vt = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_frame_width = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_frame_thick = new QuavaNorSharp.Controls.cplTextBox();
         this.gb12 = new System.Windows.Forms.GroupBox();
         this.lbl_frame_sash = new System.Windows.Forms.Label();
         this.tb_frame_sash = new QuavaNorSharp.Controls.cplTextBox();
         this.lbl_frame_bar = new System.Windows.Forms.Label();
         this.lbl_frame_fix = new System.Windows.Forms.Label();
         this.lbl_frame_door = new System.Windows.Forms.Label();
         this.lbl_frame_bottom = new System.Windows.Forms.Label();
         this.tb_frame_bar = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_frame_fix = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_frame_door = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_frame_bottom = new QuavaNorSharp.Controls.cplTextBox();
         this.peldetroModalPopup2 = new QuavaNorSharp.Controls.CplModalPopup();
         this.lbl_sash_frame = new System.Windows.Forms.Label();
         this.tb_sash_frame = new QuavaNorSharp.Controls.cplTextBox();
         this.lbl_sash_bar = new System.Windows.Forms.Label();
         this.lbl_sash_fix = new System.Windows.Forms.Label();
         this.lbl_sash_door = new System.Windows.Forms.Label();
         this.lbl_sash_bottom = new System.Windows.Forms.Label();
         this.tb_sash_bar = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_sash_fix = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_sash_door = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_sash_bottom = new QuavaNorSharp.Controls.cplTextBox();
         this.peldetroModalPopup3 = new QuavaNorSharp.Controls.CplModalPopup();
         this.lbl_infill_thick = new System.Windows.Forms.Label();
         this.tb_infill_thick = new QuavaNorSharp.Controls.cplTextBox();
         this.lbl_infill_vt = new System.Windows.Forms.Label();
         this.lbl_infill_inset = new System.Windows.Forms.Label();
         this.tb_infill_vt = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_infill_inset = new QuavaNorSharp.Controls.cplTextBox();
         this.tab_axis = new System.Windows.Forms.TabPage();
         this.gb9 = new System.Windows.Forms.GroupBox();
         this.gb11 = new System.Windows.Forms.GroupBox();
         this.lbl_vt_2 = new System.Windows.Forms.Label();
         this.lbl_depth_2 = new System.Windows.Forms.Label();
         this.lbl_b0_2 = new System.Windows.Forms.Label();
         this.tb_vt_2 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_depth_2 = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_b0_2 = new QuavaNorSharp.Controls.cplTextBox();
         this.chk_all_equal = new System.Windows.Forms.CheckBox();
         this.gb10 = new System.Windows.Forms.GroupBox();
         this.radio_is_dlo = new System.Windows.Forms.RadioButton();
         this.radio_div_mod = new System.Windows.Forms.RadioButton();
         this.lbl_offset = new System.Windows.Forms.Label();
         this.lbl_abs = new System.Windows.Forms.Label();
         this.lbl_rel = new System.Windows.Forms.Label();
         this.tb_offset = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_abs = new QuavaNorSharp.Controls.cplTextBox();
         this.tb_rel = new QuavaNorSharp.Controls.cplTextBox();
         this.chk_colin_equal = new System.Windows.Forms.CheckBox();
         this.lb_ax_lst = new System.Windows.Forms.ListBox();
         this.tab_admin = new System.Windows.Forms.TabPage();
         this.btn_preset_rem = new System.Windows.Forms.Button();
         this.btn_reset = new System.Windows.Forms.Button();
         this.gb_prop = new System.Windows.Forms.GroupBox();
         this.lbl_folder = new System.Windows.Forms.Label();
         this.lbl_name = new QuavaNorSharp.Controls.CplNameLabel();
         this.lbl_prodsys = new QuavaNorSharp.Controls.CplProdSysLabel();
         this.tb_label = new QuavaNorSharp.Controls.CplLabelTextBox();
         this.tb_order = new QuavaNorSharp.Controls.cplTextBox();
         this.lbl_order = new System.Windows.Forms.Label();
         this.btn_label_edit = new QuavaNorSharp.Controls.CplLabelEditButton();
         this.cb_country = new QuavaNorSharp.Controls.CplCountryComboBox();
         this.lbl100 = new System.Windows.Forms.Label();
         this.lbl_label = new System.Windows.Forms.Label();
         this.btn_preset = new System.Windows.Forms.Button();
         this.btn_object = new System.Windows.Forms.Button();
         this.btn_save = new System.Windows.Forms.Button();
         this.btn_restore = new System.Windows.Forms.Button();
         this.txtgen_btn = new QuavaNorSharp.Controls.CplTxtgenButton();
         this.displayImage1 = new QuavaNorSharp.Controls.CplDisplayImage();
         this.gb0 = new System.Windows.Forms.GroupBox();
         this.btn_layer = new QuavaNorSharp.Controls.CplLayerButton();
         this.lbl_msg = new System.Windows.Forms.Label();
         this.elemPlusBtn = new System.Windows.Forms.Button();
         this.panel4.SuspendLayout();
         this.TabCtrl.SuspendLayout();
         this.tab_main.SuspendLayout();
         this.gb4.SuspendLayout();
         this.gb2.SuspendLayout();
         this.gb3.SuspendLayout();
         this.gb1.SuspendLayout();
         this.tab_param.SuspendLayout();
         this.gb8.SuspendLayout();
         this.gb5.SuspendLayout();
         this.gb7.SuspendLayout();
         this.gb6.SuspendLayout();
         this.tab_profile.SuspendLayout();
         this.peldetroFlowLayoutForPopup1.SuspendLayout();
         this.peldetroModalPopup1.InternalGroupBox.SuspendLayout();
         this.peldetroModalPopup1.SuspendLayout();
         this.gb13.SuspendLayout();
         this.gb12.SuspendLayout();
         this.peldetroModalPopup2.InternalGroupBox.SuspendLayout();
         this.peldetroModalPopup2.SuspendLayout();
         this.peldetroModalPopup3.InternalGroupBox.SuspendLayout();
         this.peldetroModalPopup3.SuspendLayout();
         this.tab_axis.SuspendLayout();
         this.gb9.SuspendLayout();
         this.gb11.SuspendLayout();
         this.gb10.SuspendLayout();
         this.tab_admin.SuspendLayout();
         this.gb_prop.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).BeginInit();
         this.gb0.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel4
         // 
         this.panel4.Location = new System.Drawing.Point(527, 524);
         this.panel4.TabIndex = 0;
         // 
         // TabCtrl
         // 
         this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Right))));
         this.TabCtrl.Controls.Add(this.tab_main);
         this.TabCtrl.Controls.Add(this.tab_param);
         this.TabCtrl.Controls.Add(this.tab_profile);
         this.TabCtrl.Controls.Add(this.tab_axis);
         this.TabCtrl.Controls.Add(this.tab_admin);
         this.TabCtrl.Location = new System.Drawing.Point(437, 21);
         this.TabCtrl.Name = "TabCtrl";
         this.TabCtrl.SelectedIndex = 0;
         this.TabCtrl.Size = new System.Drawing.Size(323, 500);
         this.TabCtrl.TabIndex = 3;
         this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
         // 
         // tab_main
         // 
         this.tab_main.Controls.Add(this.gb4);
         this.tab_main.Controls.Add(this.gb2);
         this.tab_main.Controls.Add(this.gb1);
         this.tab_main.Location = new System.Drawing.Point(4, 22);
         this.tab_main.Name = "tab_main";
         this.tab_main.Padding = new System.Windows.Forms.Padding(3);
         this.tab_main.Size = new System.Drawing.Size(315, 474);
         this.tab_main.TabIndex = 0;
         this.tab_main.Text = "Element";
         this.tab_main.UseVisualStyleBackColor = true;
         // 
         // gb4
         // 
         this.gb4.Controls.Add(this.btn_fld_cut);
         this.gb4.Controls.Add(this.radio_fld_var);
         this.gb4.Controls.Add(this.radio_fld_v);
         this.gb4.Controls.Add(this.radio_fld_h);
         this.gb4.Controls.Add(this.radio_fld_g);
         this.gb4.Location = new System.Drawing.Point(11, 345);
         this.gb4.Name = "gb4";
         this.gb4.Size = new System.Drawing.Size(293, 123);
         this.gb4.TabIndex = 2;
         this.gb4.TabStop = false;
         this.gb4.Text = "Zuschnitt";
         // 
         // btn_fld_cut
         // 
         this.btn_fld_cut.Location = new System.Drawing.Point(238, 90);
         this.btn_fld_cut.Name = "btn_fld_cut";
         this.btn_fld_cut.Size = new System.Drawing.Size(36, 23);
         this.btn_fld_cut.TabIndex = 4;
         this.btn_fld_cut.Text = "...";
         this.btn_fld_cut.UseVisualStyleBackColor = true;
         this.btn_fld_cut.Click += new System.EventHandler(this.btn_fld_cut_Click);
         // 
         // radio_fld_var
         // 
         this.radio_fld_var.AutoSize = true;
         this.radio_fld_var.Location = new System.Drawing.Point(12, 93);
         this.radio_fld_var.Name = "radio_fld_var";
         this.radio_fld_var.Size = new System.Drawing.Size(84, 17);
         this.radio_fld_var.TabIndex = 3;
         this.radio_fld_var.TabStop = true;
         this.radio_fld_var.Text = "Verschieden";
         this.radio_fld_var.UseVisualStyleBackColor = true;
         this.radio_fld_var.Click += new System.EventHandler(this.radio_fld_var_Click);
         // 
         // radio_fld_v
         // 
         this.radio_fld_v.AutoSize = true;
         this.radio_fld_v.Location = new System.Drawing.Point(12, 70);
         this.radio_fld_v.Name = "radio_fld_v";
         this.radio_fld_v.Size = new System.Drawing.Size(125, 17);
         this.radio_fld_v.TabIndex = 2;
         this.radio_fld_v.TabStop = true;
         this.radio_fld_v.Text = "Vertikal durchlaufend";
         this.radio_fld_v.UseVisualStyleBackColor = true;
         this.radio_fld_v.Click += new System.EventHandler(this.radio_fld_v_Click);
         // 
         // radio_fld_h
         // 
         this.radio_fld_h.AutoSize = true;
         this.radio_fld_h.Location = new System.Drawing.Point(12, 42);
         this.radio_fld_h.Name = "radio_fld_h";
         this.radio_fld_h.Size = new System.Drawing.Size(137, 17);
         this.radio_fld_h.TabIndex = 1;
         this.radio_fld_h.TabStop = true;
         this.radio_fld_h.Text = "Horizontal durchlaufend";
         this.radio_fld_h.UseVisualStyleBackColor = true;
         this.radio_fld_h.Click += new System.EventHandler(this.radio_fld_h_Click);
         // 
         // radio_fld_g
         // 
         this.radio_fld_g.AutoSize = true;
         this.radio_fld_g.Location = new System.Drawing.Point(12, 19);
         this.radio_fld_g.Name = "radio_fld_g";
         this.radio_fld_g.Size = new System.Drawing.Size(66, 17);
         this.radio_fld_g.TabIndex = 0;
         this.radio_fld_g.TabStop = true;
         this.radio_fld_g.Text = "Gehrung";
         this.radio_fld_g.UseVisualStyleBackColor = true;
         this.radio_fld_g.Click += new System.EventHandler(this.radio_fld_g_Click);
         // 
         // gb2
         // 
         this.gb2.Controls.Add(this.gb3);
         this.gb2.Controls.Add(this.chk_mark);
         this.gb2.Controls.Add(this.lb_obj);
         this.gb2.Location = new System.Drawing.Point(11, 67);
         this.gb2.Name = "gb2";
         this.gb2.Size = new System.Drawing.Size(293, 272);
         this.gb2.TabIndex = 1;
         this.gb2.TabStop = false;
         this.gb2.Text = "Zeichnen";
         // 
         // gb3
         // 
         this.gb3.Controls.Add(this.cb_variant);
         this.gb3.Controls.Add(this.lbl_variant);
         this.gb3.Controls.Add(this.cb_field);
         this.gb3.Controls.Add(this.lbl_field);
         this.gb3.Controls.Add(this.chk_is_symbol);
         this.gb3.Controls.Add(this.chk_is_frame);
         this.gb3.Location = new System.Drawing.Point(12, 162);
         this.gb3.Name = "gb3";
         this.gb3.Size = new System.Drawing.Size(271, 98);
         this.gb3.TabIndex = 2;
         this.gb3.TabStop = false;
         this.gb3.Text = "Feld";
         // 
         // cb_variant
         // 
         this.cb_variant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cb_variant.FormattingEnabled = true;
         this.cb_variant.Location = new System.Drawing.Point(90, 69);
         this.cb_variant.Name = "cb_variant";
         this.cb_variant.Size = new System.Drawing.Size(172, 21);
         this.cb_variant.TabIndex = 5;
         this.cb_variant.SelectedIndexChanged += new System.EventHandler(this.cb_variant_SelectedIndexChanged);
         // 
         // lbl_variant
         // 
         this.lbl_variant.AutoSize = true;
         this.lbl_variant.Location = new System.Drawing.Point(5, 72);
         this.lbl_variant.Name = "lbl_variant";
         this.lbl_variant.Size = new System.Drawing.Size(42, 13);
         this.lbl_variant.TabIndex = 4;
         this.lbl_variant.Tag = "";
         this.lbl_variant.Text = "Teilung";
         // 
         // cb_field
         // 
         this.cb_field.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cb_field.FormattingEnabled = true;
         this.cb_field.Location = new System.Drawing.Point(90, 42);
         this.cb_field.Name = "cb_field";
         this.cb_field.Size = new System.Drawing.Size(172, 21);
         this.cb_field.TabIndex = 3;
         this.cb_field.SelectedIndexChanged += new System.EventHandler(this.cb_field_SelectedIndexChanged);
         // 
         // lbl_field
         // 
         this.lbl_field.AutoSize = true;
         this.lbl_field.Location = new System.Drawing.Point(5, 45);
         this.lbl_field.Name = "lbl_field";
         this.lbl_field.Size = new System.Drawing.Size(25, 13);
         this.lbl_field.TabIndex = 2;
         this.lbl_field.Tag = "";
         this.lbl_field.Text = "Typ";
         // 
         // chk_is_symbol
         // 
         this.chk_is_symbol.AutoSize = true;
         this.chk_is_symbol.Location = new System.Drawing.Point(157, 19);
         this.chk_is_symbol.Name = "chk_is_symbol";
         this.chk_is_symbol.Size = new System.Drawing.Size(60, 17);
         this.chk_is_symbol.TabIndex = 1;
         this.chk_is_symbol.Text = "Symbol";
         this.chk_is_symbol.UseVisualStyleBackColor = true;
         this.chk_is_symbol.CheckedChanged += new System.EventHandler(this.chk_is_symbol_CheckedChanged);
         // 
         // chk_is_frame
         // 
         this.chk_is_frame.AutoSize = true;
         this.chk_is_frame.Location = new System.Drawing.Point(6, 19);
         this.chk_is_frame.Name = "chk_is_frame";
         this.chk_is_frame.Size = new System.Drawing.Size(66, 17);
         this.chk_is_frame.TabIndex = 0;
         this.chk_is_frame.Text = "Rahmen";
         this.chk_is_frame.UseVisualStyleBackColor = true;
         this.chk_is_frame.CheckedChanged += new System.EventHandler(this.chk_is_frame_CheckedChanged);
         // 
         // chk_mark
         // 
         this.chk_mark.AutoSize = true;
         this.chk_mark.Location = new System.Drawing.Point(13, 138);
         this.chk_mark.Name = "chk_mark";
         this.chk_mark.Size = new System.Drawing.Size(73, 17);
         this.chk_mark.TabIndex = 1;
         this.chk_mark.Text = "Markieren";
         this.chk_mark.UseVisualStyleBackColor = true;
         this.chk_mark.CheckedChanged += new System.EventHandler(this.chk_mark_CheckedChanged);
         // 
         // lb_obj
         // 
         this.lb_obj.Location = new System.Drawing.Point(13, 18);
         this.lb_obj.Name = "lb_obj";
         this.lb_obj.Size = new System.Drawing.Size(216, 108);
         this.lb_obj.TabIndex = 0;
         this.lb_obj.SelectedIndexChanged += new System.EventHandler(this.lb_obj_SelectedIndexChanged);
         // 
         // gb1
         // 
         this.gb1.Controls.Add(this.radio_room);
         this.gb1.Controls.Add(this.radio_weather);
         this.gb1.Location = new System.Drawing.Point(11, 14);
         this.gb1.Name = "gb1";
         this.gb1.Size = new System.Drawing.Size(293, 47);
         this.gb1.TabIndex = 0;
         this.gb1.TabStop = false;
         this.gb1.Text = "Ansicht";
         // 
         // radio_room
         // 
         this.radio_room.AutoSize = true;
         this.radio_room.Location = new System.Drawing.Point(175, 19);
         this.radio_room.Name = "radio_room";
         this.radio_room.Size = new System.Drawing.Size(75, 17);
         this.radio_room.TabIndex = 1;
         this.radio_room.TabStop = true;
         this.radio_room.Text = "Raumseite";
         this.radio_room.UseVisualStyleBackColor = true;
         this.radio_room.Click += new System.EventHandler(this.radio_room_Click);
         // 
         // radio_weather
         // 
         this.radio_weather.AutoSize = true;
         this.radio_weather.Location = new System.Drawing.Point(17, 19);
         this.radio_weather.Name = "radio_weather";
         this.radio_weather.Size = new System.Drawing.Size(79, 17);
         this.radio_weather.TabIndex = 0;
         this.radio_weather.TabStop = true;
         this.radio_weather.Text = "Wetterseite";
         this.radio_weather.UseVisualStyleBackColor = true;
         this.radio_weather.Click += new System.EventHandler(this.radio_weather_Click);
         // 
         // tab_param
         // 
         this.tab_param.Controls.Add(this.gb8);
         this.tab_param.Controls.Add(this.gb5);
         this.tab_param.Location = new System.Drawing.Point(4, 22);
         this.tab_param.Name = "tab_param";
         this.tab_param.Padding = new System.Windows.Forms.Padding(3);
         this.tab_param.Size = new System.Drawing.Size(315, 474);
         this.tab_param.TabIndex = 1;
         this.tab_param.Text = "Parameter";
         this.tab_param.UseVisualStyleBackColor = true;
         // 
         // gb8
         // 
         this.gb8.Controls.Add(this.btn_take);
         this.gb8.Controls.Add(this.lb_cogenial);
         this.gb8.Location = new System.Drawing.Point(11, 263);
         this.gb8.Name = "gb8";
         this.gb8.Size = new System.Drawing.Size(288, 161);
         this.gb8.TabIndex = 1;
         this.gb8.TabStop = false;
         this.gb8.Text = "Gleichartig";
         // 
         // btn_take
         // 
         this.btn_take.Location = new System.Drawing.Point(175, 132);
         this.btn_take.Name = "btn_take";
         this.btn_take.Size = new System.Drawing.Size(100, 23);
         this.btn_take.TabIndex = 8;
         this.btn_take.Tag = "";
         this.btn_take.Text = "Übernehmen...";
         this.btn_take.UseVisualStyleBackColor = true;
         this.btn_take.Click += new System.EventHandler(this.btn_take_Click);
         // 
         // lb_cogenial
         // 
         this.lb_cogenial.FormattingEnabled = true;
         this.lb_cogenial.Location = new System.Drawing.Point(12, 18);
         this.lb_cogenial.Name = "lb_cogenial";
         this.lb_cogenial.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
         this.lb_cogenial.Size = new System.Drawing.Size(263, 108);
         this.lb_cogenial.TabIndex = 0;
         this.lb_cogenial.SelectedIndexChanged += new System.EventHandler(this.lb_cogenial_SelectedIndexChanged);
         // 
         // gb5
         // 
         this.gb5.Controls.Add(this.lbl_vt);
         this.gb5.Controls.Add(this.tb_vt);
         this.gb5.Controls.Add(this.lbl_depth);
         this.gb5.Controls.Add(this.tb_depth);
         this.gb5.Controls.Add(this.gb7);
         this.gb5.Controls.Add(this.gb6);
         this.gb5.Location = new System.Drawing.Point(11, 10);
         this.gb5.Name = "gb5";
         this.gb5.Size = new System.Drawing.Size(289, 247);
         this.gb5.TabIndex = 0;
         this.gb5.TabStop = false;
         this.gb5.Text = "Parameter";
         // 
         // lbl_vt
         // 
         this.lbl_vt.AutoSize = true;
         this.lbl_vt.Location = new System.Drawing.Point(155, 27);
         this.lbl_vt.Name = "lbl_vt";
         this.lbl_vt.Size = new System.Drawing.Size(42, 13);
         this.lbl_vt.TabIndex = 12;
         this.lbl_vt.Tag = "";
         this.lbl_vt.Text = "Versatz";
         // 
         // tb_vt
         // 
         this.tb_vt.Location = new System.Drawing.Point(200, 24);
         this.tb_vt.Name = "tb_vt";
         this.tb_vt.Size = new System.Drawing.Size(81, 20);
         this.tb_vt.TabIndex = 13;
         this.tb_vt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_vt.Validating += new System.ComponentModel.CancelEventHandler(this.tb_vt_Validating);
         // 
         // lbl_depth
         // 
         this.lbl_depth.AutoSize = true;
         this.lbl_depth.Location = new System.Drawing.Point(12, 27);
         this.lbl_depth.Name = "lbl_depth";
         this.lbl_depth.Size = new System.Drawing.Size(31, 13);
         this.lbl_depth.TabIndex = 10;
         this.lbl_depth.Tag = "";
         this.lbl_depth.Text = "Tiefe";
         // 
         // tb_depth
         // 
         this.tb_depth.Location = new System.Drawing.Point(57, 24);
         this.tb_depth.Name = "tb_depth";
         this.tb_depth.Size = new System.Drawing.Size(81, 20);
         this.tb_depth.TabIndex = 11;
         this.tb_depth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_depth.Validating += new System.ComponentModel.CancelEventHandler(this.tb_depth_Validating);
         // 
         // gb7
         // 
         this.gb7.Controls.Add(this.chk_fb_var);
         this.gb7.Controls.Add(this.tb_fb0);
         this.gb7.Controls.Add(this.tb_fb4);
         this.gb7.Controls.Add(this.tb_fb3);
         this.gb7.Controls.Add(this.tb_fb2);
         this.gb7.Controls.Add(this.tb_fb1);
         this.gb7.Location = new System.Drawing.Point(181, 52);
         this.gb7.Name = "gb7";
         this.gb7.Size = new System.Drawing.Size(102, 180);
         this.gb7.TabIndex = 3;
         this.gb7.TabStop = false;
         this.gb7.Tag = "";
         this.gb7.Text = "Überschlag";
         // 
         // chk_fb_var
         // 
         this.chk_fb_var.AutoSize = true;
         this.chk_fb_var.Location = new System.Drawing.Point(9, 45);
         this.chk_fb_var.Name = "chk_fb_var";
         this.chk_fb_var.Size = new System.Drawing.Size(85, 17);
         this.chk_fb_var.TabIndex = 10;
         this.chk_fb_var.Text = "Verschieden";
         this.chk_fb_var.UseVisualStyleBackColor = true;
         this.chk_fb_var.CheckedChanged += new System.EventHandler(this.chk_fb_var_CheckedChanged);
         // 
         // tb_fb0
         // 
         this.tb_fb0.Location = new System.Drawing.Point(9, 19);
         this.tb_fb0.Name = "tb_fb0";
         this.tb_fb0.Size = new System.Drawing.Size(81, 20);
         this.tb_fb0.TabIndex = 9;
         this.tb_fb0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_fb0.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fb0_Validating);
         // 
         // tb_fb4
         // 
         this.tb_fb4.Location = new System.Drawing.Point(9, 145);
         this.tb_fb4.Name = "tb_fb4";
         this.tb_fb4.Size = new System.Drawing.Size(81, 20);
         this.tb_fb4.TabIndex = 7;
         this.tb_fb4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_fb4.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fb4_Validating);
         // 
         // tb_fb3
         // 
         this.tb_fb3.Location = new System.Drawing.Point(9, 119);
         this.tb_fb3.Name = "tb_fb3";
         this.tb_fb3.Size = new System.Drawing.Size(81, 20);
         this.tb_fb3.TabIndex = 5;
         this.tb_fb3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_fb3.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fb3_Validating);
         // 
         // tb_fb2
         // 
         this.tb_fb2.Location = new System.Drawing.Point(9, 93);
         this.tb_fb2.Name = "tb_fb2";
         this.tb_fb2.Size = new System.Drawing.Size(81, 20);
         this.tb_fb2.TabIndex = 3;
         this.tb_fb2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_fb2.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fb2_Validating);
         // 
         // tb_fb1
         // 
         this.tb_fb1.Location = new System.Drawing.Point(9, 68);
         this.tb_fb1.Name = "tb_fb1";
         this.tb_fb1.Size = new System.Drawing.Size(81, 20);
         this.tb_fb1.TabIndex = 1;
         this.tb_fb1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_fb1.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fb1_Validating);
         // 
         // gb6
         // 
         this.gb6.Controls.Add(this.chk_b_var);
         this.gb6.Controls.Add(this.lbl_b0);
         this.gb6.Controls.Add(this.tb_b0);
         this.gb6.Controls.Add(this.lbl_b4);
         this.gb6.Controls.Add(this.lbl_b3);
         this.gb6.Controls.Add(this.lbl_b2);
         this.gb6.Controls.Add(this.lbl_b1);
         this.gb6.Controls.Add(this.tb_b4);
         this.gb6.Controls.Add(this.tb_b3);
         this.gb6.Controls.Add(this.tb_b2);
         this.gb6.Controls.Add(this.tb_b1);
         this.gb6.Location = new System.Drawing.Point(6, 52);
         this.gb6.Name = "gb6";
         this.gb6.Size = new System.Drawing.Size(169, 180);
         this.gb6.TabIndex = 2;
         this.gb6.TabStop = false;
         this.gb6.Tag = "";
         this.gb6.Text = "Rahmenbreite";
         // 
         // chk_b_var
         // 
         this.chk_b_var.AutoSize = true;
         this.chk_b_var.Location = new System.Drawing.Point(75, 45);
         this.chk_b_var.Name = "chk_b_var";
         this.chk_b_var.Size = new System.Drawing.Size(85, 17);
         this.chk_b_var.TabIndex = 10;
         this.chk_b_var.Text = "Verschieden";
         this.chk_b_var.UseVisualStyleBackColor = true;
         this.chk_b_var.CheckedChanged += new System.EventHandler(this.chk_b_var_CheckedChanged);
         // 
         // lbl_b0
         // 
         this.lbl_b0.AutoSize = true;
         this.lbl_b0.Location = new System.Drawing.Point(6, 22);
         this.lbl_b0.Name = "lbl_b0";
         this.lbl_b0.Size = new System.Drawing.Size(47, 13);
         this.lbl_b0.TabIndex = 8;
         this.lbl_b0.Tag = "";
         this.lbl_b0.Text = "Vorgabe";
         // 
         // tb_b0
         // 
         this.tb_b0.Location = new System.Drawing.Point(75, 19);
         this.tb_b0.Name = "tb_b0";
         this.tb_b0.Size = new System.Drawing.Size(81, 20);
         this.tb_b0.TabIndex = 9;
         this.tb_b0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_b0.Validating += new System.ComponentModel.CancelEventHandler(this.tb_b0_Validating);
         // 
         // lbl_b4
         // 
         this.lbl_b4.AutoSize = true;
         this.lbl_b4.Location = new System.Drawing.Point(6, 148);
         this.lbl_b4.Name = "lbl_b4";
         this.lbl_b4.Size = new System.Drawing.Size(32, 13);
         this.lbl_b4.TabIndex = 6;
         this.lbl_b4.Tag = "";
         this.lbl_b4.Text = "Links";
         // 
         // lbl_b3
         // 
         this.lbl_b3.AutoSize = true;
         this.lbl_b3.Location = new System.Drawing.Point(6, 122);
         this.lbl_b3.Name = "lbl_b3";
         this.lbl_b3.Size = new System.Drawing.Size(33, 13);
         this.lbl_b3.TabIndex = 4;
         this.lbl_b3.Tag = "";
         this.lbl_b3.Text = "Oben";
         // 
         // lbl_b2
         // 
         this.lbl_b2.AutoSize = true;
         this.lbl_b2.Location = new System.Drawing.Point(6, 96);
         this.lbl_b2.Name = "lbl_b2";
         this.lbl_b2.Size = new System.Drawing.Size(41, 13);
         this.lbl_b2.TabIndex = 2;
         this.lbl_b2.Tag = "";
         this.lbl_b2.Text = "Rechts";
         // 
         // lbl_b1
         // 
         this.lbl_b1.AutoSize = true;
         this.lbl_b1.Location = new System.Drawing.Point(6, 71);
         this.lbl_b1.Name = "lbl_b1";
         this.lbl_b1.Size = new System.Drawing.Size(36, 13);
         this.lbl_b1.TabIndex = 0;
         this.lbl_b1.Tag = "";
         this.lbl_b1.Text = "Unten";
         // 
         // tb_b4
         // 
         this.tb_b4.Location = new System.Drawing.Point(75, 145);
         this.tb_b4.Name = "tb_b4";
         this.tb_b4.Size = new System.Drawing.Size(81, 20);
         this.tb_b4.TabIndex = 7;
         this.tb_b4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_b4.Validating += new System.ComponentModel.CancelEventHandler(this.tb_b4_Validating);
         // 
         // tb_b3
         // 
         this.tb_b3.Location = new System.Drawing.Point(75, 119);
         this.tb_b3.Name = "tb_b3";
         this.tb_b3.Size = new System.Drawing.Size(81, 20);
         this.tb_b3.TabIndex = 5;
         this.tb_b3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_b3.Validating += new System.ComponentModel.CancelEventHandler(this.tb_b3_Validating);
         // 
         // tb_b2
         // 
         this.tb_b2.Location = new System.Drawing.Point(75, 93);
         this.tb_b2.Name = "tb_b2";
         this.tb_b2.Size = new System.Drawing.Size(81, 20);
         this.tb_b2.TabIndex = 3;
         this.tb_b2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_b2.Validating += new System.ComponentModel.CancelEventHandler(this.tb_b2_Validating);
         // 
         // tb_b1
         // 
         this.tb_b1.Location = new System.Drawing.Point(75, 68);
         this.tb_b1.Name = "tb_b1";
         this.tb_b1.Size = new System.Drawing.Size(81, 20);
         this.tb_b1.TabIndex = 1;
         this.tb_b1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_b1.Validating += new System.ComponentModel.CancelEventHandler(this.tb_b1_Validating);
         // 
         // tab_profile
         // 
         this.tab_profile.Controls.Add(this.peldetroFlowLayoutForPopup1);
         this.tab_profile.Location = new System.Drawing.Point(4, 22);
         this.tab_profile.Name = "tab_profile";
         this.tab_profile.Padding = new System.Windows.Forms.Padding(3);
         this.tab_profile.Size = new System.Drawing.Size(315, 474);
         this.tab_profile.TabIndex = 4;
         this.tab_profile.Text = "Profile";
         this.tab_profile.UseVisualStyleBackColor = true;
         // 
         // peldetroFlowLayoutForPopup1
         // 
         this.peldetroFlowLayoutForPopup1.Controls.Add(this.peldetroModalPopup1);
         this.peldetroFlowLayoutForPopup1.Controls.Add(this.peldetroModalPopup2);
         this.peldetroFlowLayoutForPopup1.Controls.Add(this.peldetroModalPopup3);
         this.peldetroFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
         this.peldetroFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 7);
         this.peldetroFlowLayoutForPopup1.Name = "peldetroFlowLayoutForPopup1";
         this.peldetroFlowLayoutForPopup1.Size = new System.Drawing.Size(812, 452);
         this.peldetroFlowLayoutForPopup1.TabIndex = 2;
         // 
         // peldetroModalPopup1
         // 
         this.peldetroModalPopup1.AutoSize = true;
         this.peldetroModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.peldetroModalPopup1.BackColor = System.Drawing.Color.Transparent;
         // 
         // peldetroModalPopup1.InternalButton
         // 
         this.peldetroModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.peldetroModalPopup1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("peldetroModalPopup1.InternalButton.Image")));
         this.peldetroModalPopup1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.peldetroModalPopup1.InternalButton.Location = new System.Drawing.Point(3, 0);
         this.peldetroModalPopup1.InternalButton.Name = "InternalButton";
         this.peldetroModalPopup1.InternalButton.Size = new System.Drawing.Size(287, 23);
         this.peldetroModalPopup1.InternalButton.TabIndex = 0;
         this.peldetroModalPopup1.InternalButton.Tag = "btn_frame";
         this.peldetroModalPopup1.InternalButton.Text = "Rahmen";
         this.peldetroModalPopup1.InternalButton.UseVisualStyleBackColor = true;
         this.peldetroModalPopup1.InternalButton.Click += new System.EventHandler(this.peldetroModalPopup1_InternalButton_Click);
         // 
         // peldetroModalPopup1.InternalGroupBox
         // 
         this.peldetroModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.peldetroModalPopup1.InternalGroupBox.Controls.Add(this.gb13);
         this.peldetroModalPopup1.InternalGroupBox.Controls.Add(this.gb12);
         this.peldetroModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
         this.peldetroModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
         this.peldetroModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
         this.peldetroModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(287, 310);
         this.peldetroModalPopup1.InternalGroupBox.TabIndex = 1;
         this.peldetroModalPopup1.InternalGroupBox.TabStop = false;
         this.peldetroModalPopup1.InternalGroupBox.Visible = false;
         this.peldetroModalPopup1.Location = new System.Drawing.Point(3, 3);
         this.peldetroModalPopup1.Name = "peldetroModalPopup1";
         this.peldetroModalPopup1.Size = new System.Drawing.Size(294, 339);
         this.peldetroModalPopup1.TabIndex = 3;
         // 
         // gb13
         // 
         this.gb13.Controls.Add(this.chk_sill_fixing);
         this.gb13.Controls.Add(this.chk_is_fixing);
         this.gb13.Controls.Add(this.lbl_frame_vt);
         this.gb13.Controls.Add(this.lbl_frame_width);
         this.gb13.Controls.Add(this.lbl_frame_thick);
         this.gb13.Controls.Add(this.tb_frame_vt);
         this.gb13.Controls.Add(this.tb_frame_width);
         this.gb13.Controls.Add(this.tb_frame_thick);
         this.gb13.Location = new System.Drawing.Point(10, 173);
         this.gb13.Name = "gb13";
         this.gb13.Size = new System.Drawing.Size(267, 126);
         this.gb13.TabIndex = 4;
         this.gb13.TabStop = false;
         this.gb13.Tag = "";
         this.gb13.Text = "Einspannung Fassade";
         // 
         // chk_sill_fixing
         // 
         this.chk_sill_fixing.AutoSize = true;
         this.chk_sill_fixing.Location = new System.Drawing.Point(81, 19);
         this.chk_sill_fixing.Name = "chk_sill_fixing";
         this.chk_sill_fixing.Size = new System.Drawing.Size(55, 17);
         this.chk_sill_fixing.TabIndex = 11;
         this.chk_sill_fixing.Text = "Unten";
         this.chk_sill_fixing.UseVisualStyleBackColor = true;
         this.chk_sill_fixing.CheckedChanged += new System.EventHandler(this.chk_sill_fixing_CheckedChanged);
         // 
         // chk_is_fixing
         // 
         this.chk_is_fixing.AutoSize = true;
         this.chk_is_fixing.Location = new System.Drawing.Point(9, 19);
         this.chk_is_fixing.Name = "chk_is_fixing";
         this.chk_is_fixing.Size = new System.Drawing.Size(15, 14);
         this.chk_is_fixing.TabIndex = 10;
         this.chk_is_fixing.UseVisualStyleBackColor = true;
         this.chk_is_fixing.CheckedChanged += new System.EventHandler(this.chk_is_fixing_CheckedChanged);
         // 
         // lbl_frame_vt
         // 
         this.lbl_frame_vt.AutoSize = true;
         this.lbl_frame_vt.Location = new System.Drawing.Point(6, 96);
         this.lbl_frame_vt.Name = "lbl_frame_vt";
         this.lbl_frame_vt.Size = new System.Drawing.Size(42, 13);
         this.lbl_frame_vt.TabIndex = 4;
         this.lbl_frame_vt.Tag = "";
         this.lbl_frame_vt.Text = "Versatz";
         // 
         // lbl_frame_width
         // 
         this.lbl_frame_width.AutoSize = true;
         this.lbl_frame_width.Location = new System.Drawing.Point(6, 70);
         this.lbl_frame_width.Name = "lbl_frame_width";
         this.lbl_frame_width.Size = new System.Drawing.Size(34, 13);
         this.lbl_frame_width.TabIndex = 2;
         this.lbl_frame_width.Tag = "";
         this.lbl_frame_width.Text = "Breite";
         // 
         // lbl_frame_thick
         // 
         this.lbl_frame_thick.AutoSize = true;
         this.lbl_frame_thick.Location = new System.Drawing.Point(6, 45);
         this.lbl_frame_thick.Name = "lbl_frame_thick";
         this.lbl_frame_thick.Size = new System.Drawing.Size(35, 13);
         this.lbl_frame_thick.TabIndex = 0;
         this.lbl_frame_thick.Tag = "";
         this.lbl_frame_thick.Text = "Dicke";
         // 
         // tb_frame_vt
         // 
         this.tb_frame_vt.Location = new System.Drawing.Point(164, 93);
         this.tb_frame_vt.Name = "tb_frame_vt";
         this.tb_frame_vt.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_vt.TabIndex = 5;
         this.tb_frame_vt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_vt.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_vt_Validating);
         // 
         // tb_frame_width
         // 
         this.tb_frame_width.Location = new System.Drawing.Point(164, 67);
         this.tb_frame_width.Name = "tb_frame_width";
         this.tb_frame_width.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_width.TabIndex = 3;
         this.tb_frame_width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_width.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_width_Validating);
         // 
         // tb_frame_thick
         // 
         this.tb_frame_thick.Location = new System.Drawing.Point(164, 42);
         this.tb_frame_thick.Name = "tb_frame_thick";
         this.tb_frame_thick.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_thick.TabIndex = 1;
         this.tb_frame_thick.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_thick.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_thick_Validating);
         // 
         // gb12
         // 
         this.gb12.Controls.Add(this.lbl_frame_sash);
         this.gb12.Controls.Add(this.tb_frame_sash);
         this.gb12.Controls.Add(this.lbl_frame_bar);
         this.gb12.Controls.Add(this.lbl_frame_fix);
         this.gb12.Controls.Add(this.lbl_frame_door);
         this.gb12.Controls.Add(this.lbl_frame_bottom);
         this.gb12.Controls.Add(this.tb_frame_bar);
         this.gb12.Controls.Add(this.tb_frame_fix);
         this.gb12.Controls.Add(this.tb_frame_door);
         this.gb12.Controls.Add(this.tb_frame_bottom);
         this.gb12.Location = new System.Drawing.Point(10, 15);
         this.gb12.Name = "gb12";
         this.gb12.Size = new System.Drawing.Size(267, 152);
         this.gb12.TabIndex = 3;
         this.gb12.TabStop = false;
         this.gb12.Tag = "";
         this.gb12.Text = "Falztiefe";
         // 
         // lbl_frame_sash
         // 
         this.lbl_frame_sash.AutoSize = true;
         this.lbl_frame_sash.Location = new System.Drawing.Point(13, 22);
         this.lbl_frame_sash.Name = "lbl_frame_sash";
         this.lbl_frame_sash.Size = new System.Drawing.Size(49, 13);
         this.lbl_frame_sash.TabIndex = 8;
         this.lbl_frame_sash.Tag = "";
         this.lbl_frame_sash.Text = "zu Flügel";
         // 
         // tb_frame_sash
         // 
         this.tb_frame_sash.Location = new System.Drawing.Point(168, 19);
         this.tb_frame_sash.Name = "tb_frame_sash";
         this.tb_frame_sash.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_sash.TabIndex = 9;
         this.tb_frame_sash.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_sash.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_sash_Validating);
         // 
         // lbl_frame_bar
         // 
         this.lbl_frame_bar.AutoSize = true;
         this.lbl_frame_bar.Location = new System.Drawing.Point(13, 125);
         this.lbl_frame_bar.Name = "lbl_frame_bar";
         this.lbl_frame_bar.Size = new System.Drawing.Size(123, 13);
         this.lbl_frame_bar.TabIndex = 6;
         this.lbl_frame_bar.Tag = "";
         this.lbl_frame_bar.Text = "Glasfalz Rahmensprosse";
         // 
         // lbl_frame_fix
         // 
         this.lbl_frame_fix.AutoSize = true;
         this.lbl_frame_fix.Location = new System.Drawing.Point(13, 99);
         this.lbl_frame_fix.Name = "lbl_frame_fix";
         this.lbl_frame_fix.Size = new System.Drawing.Size(87, 13);
         this.lbl_frame_fix.TabIndex = 4;
         this.lbl_frame_fix.Tag = "";
         this.lbl_frame_fix.Text = "Glasfalz Rahmen";
         // 
         // lbl_frame_door
         // 
         this.lbl_frame_door.AutoSize = true;
         this.lbl_frame_door.Location = new System.Drawing.Point(13, 73);
         this.lbl_frame_door.Name = "lbl_frame_door";
         this.lbl_frame_door.Size = new System.Drawing.Size(92, 13);
         this.lbl_frame_door.TabIndex = 2;
         this.lbl_frame_door.Tag = "";
         this.lbl_frame_door.Text = "zu Türflügel unten";
         // 
         // lbl_frame_bottom
         // 
         this.lbl_frame_bottom.AutoSize = true;
         this.lbl_frame_bottom.Location = new System.Drawing.Point(13, 48);
         this.lbl_frame_bottom.Name = "lbl_frame_bottom";
         this.lbl_frame_bottom.Size = new System.Drawing.Size(79, 13);
         this.lbl_frame_bottom.TabIndex = 0;
         this.lbl_frame_bottom.Tag = "";
         this.lbl_frame_bottom.Text = "zu Flügel unten";
         // 
         // tb_frame_bar
         // 
         this.tb_frame_bar.Location = new System.Drawing.Point(168, 122);
         this.tb_frame_bar.Name = "tb_frame_bar";
         this.tb_frame_bar.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_bar.TabIndex = 7;
         this.tb_frame_bar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_bar.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_bar_Validating);
         // 
         // tb_frame_fix
         // 
         this.tb_frame_fix.Location = new System.Drawing.Point(168, 96);
         this.tb_frame_fix.Name = "tb_frame_fix";
         this.tb_frame_fix.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_fix.TabIndex = 5;
         this.tb_frame_fix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_fix.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_fix_Validating);
         // 
         // tb_frame_door
         // 
         this.tb_frame_door.Location = new System.Drawing.Point(168, 70);
         this.tb_frame_door.Name = "tb_frame_door";
         this.tb_frame_door.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_door.TabIndex = 3;
         this.tb_frame_door.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_door.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_door_Validating);
         // 
         // tb_frame_bottom
         // 
         this.tb_frame_bottom.Location = new System.Drawing.Point(168, 45);
         this.tb_frame_bottom.Name = "tb_frame_bottom";
         this.tb_frame_bottom.Size = new System.Drawing.Size(81, 20);
         this.tb_frame_bottom.TabIndex = 1;
         this.tb_frame_bottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_frame_bottom.Validating += new System.ComponentModel.CancelEventHandler(this.tb_frame_bottom_Validating);
         // 
         // peldetroModalPopup2
         // 
         this.peldetroModalPopup2.AutoSize = true;
         this.peldetroModalPopup2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.peldetroModalPopup2.BackColor = System.Drawing.Color.Transparent;
         // 
         // peldetroModalPopup2.InternalButton
         // 
         this.peldetroModalPopup2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.peldetroModalPopup2.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("peldetroModalPopup2.InternalButton.Image")));
         this.peldetroModalPopup2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.peldetroModalPopup2.InternalButton.Location = new System.Drawing.Point(3, 0);
         this.peldetroModalPopup2.InternalButton.Name = "InternalButton";
         this.peldetroModalPopup2.InternalButton.Size = new System.Drawing.Size(287, 23);
         this.peldetroModalPopup2.InternalButton.TabIndex = 0;
         this.peldetroModalPopup2.InternalButton.Tag = "btn_sash";
         this.peldetroModalPopup2.InternalButton.Text = "Flügel";
         this.peldetroModalPopup2.InternalButton.UseVisualStyleBackColor = true;
         this.peldetroModalPopup2.InternalButton.Click += new System.EventHandler(this.peldetroModalPopup2_InternalButton_Click);
         // 
         // peldetroModalPopup2.InternalGroupBox
         // 
         this.peldetroModalPopup2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.lbl_sash_frame);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.tb_sash_frame);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.lbl_sash_bar);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.lbl_sash_fix);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.lbl_sash_door);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.lbl_sash_bottom);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.tb_sash_bar);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.tb_sash_fix);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.tb_sash_door);
         this.peldetroModalPopup2.InternalGroupBox.Controls.Add(this.tb_sash_bottom);
         this.peldetroModalPopup2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
         this.peldetroModalPopup2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
         this.peldetroModalPopup2.InternalGroupBox.Name = "InternalGroupBox";
         this.peldetroModalPopup2.InternalGroupBox.Size = new System.Drawing.Size(287, 157);
         this.peldetroModalPopup2.InternalGroupBox.TabIndex = 1;
         this.peldetroModalPopup2.InternalGroupBox.TabStop = false;
         this.peldetroModalPopup2.InternalGroupBox.Tag = "gb_ig1";
         this.peldetroModalPopup2.InternalGroupBox.Text = "Falztiefe";
         this.peldetroModalPopup2.InternalGroupBox.Visible = false;
         this.peldetroModalPopup2.Location = new System.Drawing.Point(303, 3);
         this.peldetroModalPopup2.Name = "peldetroModalPopup2";
         this.peldetroModalPopup2.Size = new System.Drawing.Size(294, 186);
         this.peldetroModalPopup2.TabIndex = 4;
         // 
         // lbl_sash_frame
         // 
         this.lbl_sash_frame.AutoSize = true;
         this.lbl_sash_frame.Location = new System.Drawing.Point(22, 24);
         this.lbl_sash_frame.Name = "lbl_sash_frame";
         this.lbl_sash_frame.Size = new System.Drawing.Size(61, 13);
         this.lbl_sash_frame.TabIndex = 18;
         this.lbl_sash_frame.Tag = "";
         this.lbl_sash_frame.Text = "zu Rahmen";
         // 
         // tb_sash_frame
         // 
         this.tb_sash_frame.Location = new System.Drawing.Point(177, 21);
         this.tb_sash_frame.Name = "tb_sash_frame";
         this.tb_sash_frame.Size = new System.Drawing.Size(81, 20);
         this.tb_sash_frame.TabIndex = 19;
         this.tb_sash_frame.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_sash_frame.Validating += new System.ComponentModel.CancelEventHandler(this.tb_sash_frame_Validating);
         // 
         // lbl_sash_bar
         // 
         this.lbl_sash_bar.AutoSize = true;
         this.lbl_sash_bar.Location = new System.Drawing.Point(22, 127);
         this.lbl_sash_bar.Name = "lbl_sash_bar";
         this.lbl_sash_bar.Size = new System.Drawing.Size(111, 13);
         this.lbl_sash_bar.TabIndex = 16;
         this.lbl_sash_bar.Tag = "";
         this.lbl_sash_bar.Text = "Glasfalz Flügelsprosse";
         // 
         // lbl_sash_fix
         // 
         this.lbl_sash_fix.AutoSize = true;
         this.lbl_sash_fix.Location = new System.Drawing.Point(22, 101);
         this.lbl_sash_fix.Name = "lbl_sash_fix";
         this.lbl_sash_fix.Size = new System.Drawing.Size(75, 13);
         this.lbl_sash_fix.TabIndex = 14;
         this.lbl_sash_fix.Tag = "";
         this.lbl_sash_fix.Text = "Glasfalz Flügel";
         // 
         // lbl_sash_door
         // 
         this.lbl_sash_door.AutoSize = true;
         this.lbl_sash_door.Location = new System.Drawing.Point(22, 75);
         this.lbl_sash_door.Name = "lbl_sash_door";
         this.lbl_sash_door.Size = new System.Drawing.Size(102, 13);
         this.lbl_sash_door.TabIndex = 12;
         this.lbl_sash_door.Tag = "";
         this.lbl_sash_door.Text = "zu Türrahmen unten";
         // 
         // lbl_sash_bottom
         // 
         this.lbl_sash_bottom.AutoSize = true;
         this.lbl_sash_bottom.Location = new System.Drawing.Point(22, 50);
         this.lbl_sash_bottom.Name = "lbl_sash_bottom";
         this.lbl_sash_bottom.Size = new System.Drawing.Size(91, 13);
         this.lbl_sash_bottom.TabIndex = 10;
         this.lbl_sash_bottom.Tag = "";
         this.lbl_sash_bottom.Text = "zu Rahmen unten";
         // 
         // tb_sash_bar
         // 
         this.tb_sash_bar.Location = new System.Drawing.Point(177, 124);
         this.tb_sash_bar.Name = "tb_sash_bar";
         this.tb_sash_bar.Size = new System.Drawing.Size(81, 20);
         this.tb_sash_bar.TabIndex = 17;
         this.tb_sash_bar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_sash_bar.Validating += new System.ComponentModel.CancelEventHandler(this.tb_sash_bar_Validating);
         // 
         // tb_sash_fix
         // 
         this.tb_sash_fix.Location = new System.Drawing.Point(177, 98);
         this.tb_sash_fix.Name = "tb_sash_fix";
         this.tb_sash_fix.Size = new System.Drawing.Size(81, 20);
         this.tb_sash_fix.TabIndex = 15;
         this.tb_sash_fix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_sash_fix.Validating += new System.ComponentModel.CancelEventHandler(this.tb_sash_fix_Validating);
         // 
         // tb_sash_door
         // 
         this.tb_sash_door.Location = new System.Drawing.Point(177, 72);
         this.tb_sash_door.Name = "tb_sash_door";
         this.tb_sash_door.Size = new System.Drawing.Size(81, 20);
         this.tb_sash_door.TabIndex = 13;
         this.tb_sash_door.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_sash_door.Validating += new System.ComponentModel.CancelEventHandler(this.tb_sash_door_Validating);
         // 
         // tb_sash_bottom
         // 
         this.tb_sash_bottom.Location = new System.Drawing.Point(177, 47);
         this.tb_sash_bottom.Name = "tb_sash_bottom";
         this.tb_sash_bottom.Size = new System.Drawing.Size(81, 20);
         this.tb_sash_bottom.TabIndex = 11;
         this.tb_sash_bottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_sash_bottom.Validating += new System.ComponentModel.CancelEventHandler(this.tb_sash_bottom_Validating);
         // 
         // peldetroModalPopup3
         // 
         this.peldetroModalPopup3.AutoSize = true;
         this.peldetroModalPopup3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.peldetroModalPopup3.BackColor = System.Drawing.Color.Transparent;
         // 
         // peldetroModalPopup3.InternalButton
         // 
         this.peldetroModalPopup3.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.peldetroModalPopup3.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("peldetroModalPopup3.InternalButton.Image")));
         this.peldetroModalPopup3.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.peldetroModalPopup3.InternalButton.Location = new System.Drawing.Point(3, 0);
         this.peldetroModalPopup3.InternalButton.Name = "InternalButton";
         this.peldetroModalPopup3.InternalButton.Size = new System.Drawing.Size(287, 23);
         this.peldetroModalPopup3.InternalButton.TabIndex = 0;
         this.peldetroModalPopup3.InternalButton.Tag = "btn_infill";
         this.peldetroModalPopup3.InternalButton.Text = "Füllung";
         this.peldetroModalPopup3.InternalButton.UseVisualStyleBackColor = true;
         this.peldetroModalPopup3.InternalButton.Click += new System.EventHandler(this.peldetroModalPopup3_InternalButton_Click);
         // 
         // peldetroModalPopup3.InternalGroupBox
         // 
         this.peldetroModalPopup3.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.peldetroModalPopup3.InternalGroupBox.Controls.Add(this.lbl_infill_thick);
         this.peldetroModalPopup3.InternalGroupBox.Controls.Add(this.tb_infill_thick);
         this.peldetroModalPopup3.InternalGroupBox.Controls.Add(this.lbl_infill_vt);
         this.peldetroModalPopup3.InternalGroupBox.Controls.Add(this.lbl_infill_inset);
         this.peldetroModalPopup3.InternalGroupBox.Controls.Add(this.tb_infill_vt);
         this.peldetroModalPopup3.InternalGroupBox.Controls.Add(this.tb_infill_inset);
         this.peldetroModalPopup3.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
         this.peldetroModalPopup3.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
         this.peldetroModalPopup3.InternalGroupBox.Name = "InternalGroupBox";
         this.peldetroModalPopup3.InternalGroupBox.Size = new System.Drawing.Size(287, 103);
         this.peldetroModalPopup3.InternalGroupBox.TabIndex = 1;
         this.peldetroModalPopup3.InternalGroupBox.TabStop = false;
         this.peldetroModalPopup3.InternalGroupBox.Tag = "gb_ig2";
         this.peldetroModalPopup3.InternalGroupBox.Text = "Füllung";
         this.peldetroModalPopup3.InternalGroupBox.Visible = false;
         this.peldetroModalPopup3.Location = new System.Drawing.Point(303, 195);
         this.peldetroModalPopup3.Name = "peldetroModalPopup3";
         this.peldetroModalPopup3.Size = new System.Drawing.Size(294, 132);
         this.peldetroModalPopup3.TabIndex = 2;
         // 
         // lbl_infill_thick
         // 
         this.lbl_infill_thick.AutoSize = true;
         this.lbl_infill_thick.Location = new System.Drawing.Point(22, 23);
         this.lbl_infill_thick.Name = "lbl_infill_thick";
         this.lbl_infill_thick.Size = new System.Drawing.Size(35, 13);
         this.lbl_infill_thick.TabIndex = 24;
         this.lbl_infill_thick.Tag = "";
         this.lbl_infill_thick.Text = "Dicke";
         // 
         // tb_infill_thick
         // 
         this.tb_infill_thick.Location = new System.Drawing.Point(177, 20);
         this.tb_infill_thick.Name = "tb_infill_thick";
         this.tb_infill_thick.Size = new System.Drawing.Size(81, 20);
         this.tb_infill_thick.TabIndex = 25;
         this.tb_infill_thick.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_infill_thick.Validating += new System.ComponentModel.CancelEventHandler(this.tb_infill_thick_Validating);
         // 
         // lbl_infill_vt
         // 
         this.lbl_infill_vt.AutoSize = true;
         this.lbl_infill_vt.Location = new System.Drawing.Point(22, 74);
         this.lbl_infill_vt.Name = "lbl_infill_vt";
         this.lbl_infill_vt.Size = new System.Drawing.Size(42, 13);
         this.lbl_infill_vt.TabIndex = 22;
         this.lbl_infill_vt.Tag = "";
         this.lbl_infill_vt.Text = "Versatz";
         // 
         // lbl_infill_inset
         // 
         this.lbl_infill_inset.AutoSize = true;
         this.lbl_infill_inset.Location = new System.Drawing.Point(22, 49);
         this.lbl_infill_inset.Name = "lbl_infill_inset";
         this.lbl_infill_inset.Size = new System.Drawing.Size(48, 13);
         this.lbl_infill_inset.TabIndex = 20;
         this.lbl_infill_inset.Tag = "";
         this.lbl_infill_inset.Text = "Einstand";
         // 
         // tb_infill_vt
         // 
         this.tb_infill_vt.Location = new System.Drawing.Point(177, 71);
         this.tb_infill_vt.Name = "tb_infill_vt";
         this.tb_infill_vt.Size = new System.Drawing.Size(81, 20);
         this.tb_infill_vt.TabIndex = 23;
         this.tb_infill_vt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_infill_vt.Validating += new System.ComponentModel.CancelEventHandler(this.tb_infill_vt_Validating);
         // 
         // tb_infill_inset
         // 
         this.tb_infill_inset.Location = new System.Drawing.Point(177, 46);
         this.tb_infill_inset.Name = "tb_infill_inset";
         this.tb_infill_inset.Size = new System.Drawing.Size(81, 20);
         this.tb_infill_inset.TabIndex = 21;
         this.tb_infill_inset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_infill_inset.Validating += new System.ComponentModel.CancelEventHandler(this.tb_infill_inset_Validating);
         // 
         // tab_axis
         // 
         this.tab_axis.Controls.Add(this.gb9);
         this.tab_axis.Location = new System.Drawing.Point(4, 22);
         this.tab_axis.Name = "tab_axis";
         this.tab_axis.Padding = new System.Windows.Forms.Padding(3);
         this.tab_axis.Size = new System.Drawing.Size(315, 474);
         this.tab_axis.TabIndex = 2;
         this.tab_axis.Text = "Achsen";
         this.tab_axis.UseVisualStyleBackColor = true;
         // 
         // gb9
         // 
         this.gb9.Controls.Add(this.gb11);
         this.gb9.Controls.Add(this.gb10);
         this.gb9.Controls.Add(this.chk_colin_equal);
         this.gb9.Controls.Add(this.lb_ax_lst);
         this.gb9.Location = new System.Drawing.Point(6, 11);
         this.gb9.Name = "gb9";
         this.gb9.Size = new System.Drawing.Size(303, 456);
         this.gb9.TabIndex = 0;
         this.gb9.TabStop = false;
         this.gb9.Text = "Achsen";
         // 
         // gb11
         // 
         this.gb11.Controls.Add(this.lbl_vt_2);
         this.gb11.Controls.Add(this.lbl_depth_2);
         this.gb11.Controls.Add(this.lbl_b0_2);
         this.gb11.Controls.Add(this.tb_vt_2);
         this.gb11.Controls.Add(this.tb_depth_2);
         this.gb11.Controls.Add(this.tb_b0_2);
         this.gb11.Controls.Add(this.chk_all_equal);
         this.gb11.Location = new System.Drawing.Point(9, 297);
         this.gb11.Name = "gb11";
         this.gb11.Size = new System.Drawing.Size(284, 121);
         this.gb11.TabIndex = 3;
         this.gb11.TabStop = false;
         this.gb11.Text = "Parameter";
         // 
         // lbl_vt_2
         // 
         this.lbl_vt_2.AutoSize = true;
         this.lbl_vt_2.Location = new System.Drawing.Point(8, 96);
         this.lbl_vt_2.Name = "lbl_vt_2";
         this.lbl_vt_2.Size = new System.Drawing.Size(42, 13);
         this.lbl_vt_2.TabIndex = 10;
         this.lbl_vt_2.Tag = "";
         this.lbl_vt_2.Text = "Versatz";
         // 
         // lbl_depth_2
         // 
         this.lbl_depth_2.AutoSize = true;
         this.lbl_depth_2.Location = new System.Drawing.Point(8, 70);
         this.lbl_depth_2.Name = "lbl_depth_2";
         this.lbl_depth_2.Size = new System.Drawing.Size(31, 13);
         this.lbl_depth_2.TabIndex = 8;
         this.lbl_depth_2.Tag = "";
         this.lbl_depth_2.Text = "Tiefe";
         // 
         // lbl_b0_2
         // 
         this.lbl_b0_2.AutoSize = true;
         this.lbl_b0_2.Location = new System.Drawing.Point(8, 45);
         this.lbl_b0_2.Name = "lbl_b0_2";
         this.lbl_b0_2.Size = new System.Drawing.Size(34, 13);
         this.lbl_b0_2.TabIndex = 6;
         this.lbl_b0_2.Tag = "";
         this.lbl_b0_2.Text = "Breite";
         // 
         // tb_vt_2
         // 
         this.tb_vt_2.Location = new System.Drawing.Point(100, 93);
         this.tb_vt_2.Name = "tb_vt_2";
         this.tb_vt_2.Size = new System.Drawing.Size(81, 20);
         this.tb_vt_2.TabIndex = 11;
         this.tb_vt_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_vt_2.Validating += new System.ComponentModel.CancelEventHandler(this.tb_vt_2_Validating);
         // 
         // tb_depth_2
         // 
         this.tb_depth_2.Location = new System.Drawing.Point(100, 67);
         this.tb_depth_2.Name = "tb_depth_2";
         this.tb_depth_2.Size = new System.Drawing.Size(81, 20);
         this.tb_depth_2.TabIndex = 9;
         this.tb_depth_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_depth_2.Validating += new System.ComponentModel.CancelEventHandler(this.tb_depth_2_Validating);
         // 
         // tb_b0_2
         // 
         this.tb_b0_2.Location = new System.Drawing.Point(100, 42);
         this.tb_b0_2.Name = "tb_b0_2";
         this.tb_b0_2.Size = new System.Drawing.Size(81, 20);
         this.tb_b0_2.TabIndex = 7;
         this.tb_b0_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_b0_2.Validating += new System.ComponentModel.CancelEventHandler(this.tb_b0_2_Validating);
         // 
         // chk_all_equal
         // 
         this.chk_all_equal.AutoSize = true;
         this.chk_all_equal.Location = new System.Drawing.Point(6, 19);
         this.chk_all_equal.Name = "chk_all_equal";
         this.chk_all_equal.Size = new System.Drawing.Size(74, 17);
         this.chk_all_equal.TabIndex = 0;
         this.chk_all_equal.Text = "Alle gleich";
         this.chk_all_equal.UseVisualStyleBackColor = true;
         this.chk_all_equal.CheckedChanged += new System.EventHandler(this.chk_all_equal_CheckedChanged);
         // 
         // gb10
         // 
         this.gb10.Controls.Add(this.radio_is_dlo);
         this.gb10.Controls.Add(this.radio_div_mod);
         this.gb10.Controls.Add(this.lbl_offset);
         this.gb10.Controls.Add(this.lbl_abs);
         this.gb10.Controls.Add(this.lbl_rel);
         this.gb10.Controls.Add(this.tb_offset);
         this.gb10.Controls.Add(this.tb_abs);
         this.gb10.Controls.Add(this.tb_rel);
         this.gb10.Location = new System.Drawing.Point(9, 166);
         this.gb10.Name = "gb10";
         this.gb10.Size = new System.Drawing.Size(284, 125);
         this.gb10.TabIndex = 2;
         this.gb10.TabStop = false;
         this.gb10.Text = "Position";
         // 
         // radio_is_dlo
         // 
         this.radio_is_dlo.AutoSize = true;
         this.radio_is_dlo.Location = new System.Drawing.Point(142, 19);
         this.radio_is_dlo.Name = "radio_is_dlo";
         this.radio_is_dlo.Size = new System.Drawing.Size(93, 17);
         this.radio_is_dlo.TabIndex = 19;
         this.radio_is_dlo.TabStop = true;
         this.radio_is_dlo.Text = "Gleiche Lichte";
         this.radio_is_dlo.UseVisualStyleBackColor = true;
         this.radio_is_dlo.Click += new System.EventHandler(this.radio_is_dlo_Click);
         // 
         // radio_div_mod
         // 
         this.radio_div_mod.AutoSize = true;
         this.radio_div_mod.Location = new System.Drawing.Point(8, 19);
         this.radio_div_mod.Name = "radio_div_mod";
         this.radio_div_mod.Size = new System.Drawing.Size(85, 17);
         this.radio_div_mod.TabIndex = 18;
         this.radio_div_mod.TabStop = true;
         this.radio_div_mod.Text = "Durch Punkt";
         this.radio_div_mod.UseVisualStyleBackColor = true;
         this.radio_div_mod.Click += new System.EventHandler(this.radio_div_mod_Click);
         // 
         // lbl_offset
         // 
         this.lbl_offset.AutoSize = true;
         this.lbl_offset.Location = new System.Drawing.Point(5, 96);
         this.lbl_offset.Name = "lbl_offset";
         this.lbl_offset.Size = new System.Drawing.Size(72, 13);
         this.lbl_offset.TabIndex = 16;
         this.lbl_offset.Tag = "";
         this.lbl_offset.Text = "Verschiebung";
         // 
         // lbl_abs
         // 
         this.lbl_abs.AutoSize = true;
         this.lbl_abs.Location = new System.Drawing.Point(5, 70);
         this.lbl_abs.Name = "lbl_abs";
         this.lbl_abs.Size = new System.Drawing.Size(46, 13);
         this.lbl_abs.TabIndex = 14;
         this.lbl_abs.Tag = "";
         this.lbl_abs.Text = "Abstand";
         // 
         // lbl_rel
         // 
         this.lbl_rel.AutoSize = true;
         this.lbl_rel.Location = new System.Drawing.Point(5, 45);
         this.lbl_rel.Name = "lbl_rel";
         this.lbl_rel.Size = new System.Drawing.Size(40, 13);
         this.lbl_rel.TabIndex = 12;
         this.lbl_rel.Tag = "";
         this.lbl_rel.Text = "Relativ";
         // 
         // tb_offset
         // 
         this.tb_offset.Location = new System.Drawing.Point(97, 93);
         this.tb_offset.Name = "tb_offset";
         this.tb_offset.Size = new System.Drawing.Size(81, 20);
         this.tb_offset.TabIndex = 17;
         this.tb_offset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_offset.Validating += new System.ComponentModel.CancelEventHandler(this.tb_offset_Validating);
         // 
         // tb_abs
         // 
         this.tb_abs.Location = new System.Drawing.Point(97, 67);
         this.tb_abs.Name = "tb_abs";
         this.tb_abs.Size = new System.Drawing.Size(81, 20);
         this.tb_abs.TabIndex = 15;
         this.tb_abs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_abs.Validating += new System.ComponentModel.CancelEventHandler(this.tb_abs_Validating);
         // 
         // tb_rel
         // 
         this.tb_rel.Location = new System.Drawing.Point(97, 42);
         this.tb_rel.Name = "tb_rel";
         this.tb_rel.Size = new System.Drawing.Size(81, 20);
         this.tb_rel.TabIndex = 13;
         this.tb_rel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.tb_rel.Validating += new System.ComponentModel.CancelEventHandler(this.tb_rel_Validating);
         // 
         // chk_colin_equal
         // 
         this.chk_colin_equal.AutoSize = true;
         this.chk_colin_equal.Location = new System.Drawing.Point(9, 143);
         this.chk_colin_equal.Name = "chk_colin_equal";
         this.chk_colin_equal.Size = new System.Drawing.Size(95, 17);
         this.chk_colin_equal.TabIndex = 1;
         this.chk_colin_equal.Text = "Colinear gleich";
         this.chk_colin_equal.UseVisualStyleBackColor = true;
         this.chk_colin_equal.CheckedChanged += new System.EventHandler(this.chk_colin_equal_CheckedChanged);
         // 
         // lb_ax_lst
         // 
         this.lb_ax_lst.FormattingEnabled = true;
         this.lb_ax_lst.Location = new System.Drawing.Point(9, 16);
         this.lb_ax_lst.Name = "lb_ax_lst";
         this.lb_ax_lst.Size = new System.Drawing.Size(284, 121);
         this.lb_ax_lst.TabIndex = 0;
         this.lb_ax_lst.SelectedIndexChanged += new System.EventHandler(this.lb_ax_lst_SelectedIndexChanged);
         // 
         // tab_admin
         // 
         this.tab_admin.Controls.Add(this.btn_preset_rem);
         this.tab_admin.Controls.Add(this.btn_reset);
         this.tab_admin.Controls.Add(this.gb_prop);
         this.tab_admin.Controls.Add(this.btn_preset);
         this.tab_admin.Controls.Add(this.btn_object);
         this.tab_admin.Controls.Add(this.btn_save);
         this.tab_admin.Controls.Add(this.btn_restore);
         this.tab_admin.Location = new System.Drawing.Point(4, 22);
         this.tab_admin.Name = "tab_admin";
         this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
         this.tab_admin.Size = new System.Drawing.Size(315, 474);
         this.tab_admin.TabIndex = 3;
         this.tab_admin.Text = "Verwaltung";
         this.tab_admin.UseVisualStyleBackColor = true;
         // 
         // btn_preset_rem
         // 
         this.btn_preset_rem.Location = new System.Drawing.Point(189, 344);
         this.btn_preset_rem.Name = "btn_preset_rem";
         this.btn_preset_rem.Size = new System.Drawing.Size(120, 23);
         this.btn_preset_rem.TabIndex = 9;
         this.btn_preset_rem.Tag = "";
         this.btn_preset_rem.Text = "Vorgabe entfernen";
         this.btn_preset_rem.UseVisualStyleBackColor = true;
         this.btn_preset_rem.Click += new System.EventHandler(this.btn_preset_rem_Click);
         // 
         // btn_reset
         // 
         this.btn_reset.Location = new System.Drawing.Point(189, 373);
         this.btn_reset.Name = "btn_reset";
         this.btn_reset.Size = new System.Drawing.Size(120, 23);
         this.btn_reset.TabIndex = 10;
         this.btn_reset.Tag = "";
         this.btn_reset.Text = "Reset";
         this.btn_reset.UseVisualStyleBackColor = true;
         this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
         // 
         // gb_prop
         // 
         this.gb_prop.Controls.Add(this.lbl_folder);
         this.gb_prop.Controls.Add(this.lbl_name);
         this.gb_prop.Controls.Add(this.lbl_prodsys);
         this.gb_prop.Controls.Add(this.tb_label);
         this.gb_prop.Controls.Add(this.tb_order);
         this.gb_prop.Controls.Add(this.lbl_order);
         this.gb_prop.Controls.Add(this.btn_label_edit);
         this.gb_prop.Controls.Add(this.cb_country);
         this.gb_prop.Controls.Add(this.lbl100);
         this.gb_prop.Controls.Add(this.lbl_label);
         this.gb_prop.Location = new System.Drawing.Point(8, 10);
         this.gb_prop.Name = "gb_prop";
         this.gb_prop.Size = new System.Drawing.Size(301, 160);
         this.gb_prop.TabIndex = 11;
         this.gb_prop.TabStop = false;
         this.gb_prop.Tag = "";
         this.gb_prop.Text = "Eigenschaften";
         // 
         // lbl_folder
         // 
         this.lbl_folder.AutoSize = true;
         this.lbl_folder.Location = new System.Drawing.Point(18, 50);
         this.lbl_folder.Name = "lbl_folder";
         this.lbl_folder.Size = new System.Drawing.Size(39, 13);
         this.lbl_folder.TabIndex = 9;
         this.lbl_folder.Text = "Ordner";
         // 
         // lbl_name
         // 
         this.lbl_name.AutoSize = true;
         this.lbl_name.Location = new System.Drawing.Point(100, 24);
         this.lbl_name.Name = "lbl_name";
         this.lbl_name.Size = new System.Drawing.Size(35, 13);
         this.lbl_name.TabIndex = 8;
         this.lbl_name.Tag = "";
         this.lbl_name.Text = "Name";
         // 
         // lbl_prodsys
         // 
         this.lbl_prodsys.AutoSize = true;
         this.lbl_prodsys.Location = new System.Drawing.Point(100, 50);
         this.lbl_prodsys.Name = "lbl_prodsys";
         this.lbl_prodsys.Size = new System.Drawing.Size(43, 13);
         this.lbl_prodsys.TabIndex = 7;
         this.lbl_prodsys.Text = "prodsys";
         // 
         // tb_label
         // 
         this.tb_label.Location = new System.Drawing.Point(103, 103);
         this.tb_label.Name = "tb_label";
         this.tb_label.Size = new System.Drawing.Size(189, 20);
         this.tb_label.TabIndex = 3;
         this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
         // 
         // tb_order
         // 
         this.tb_order.Location = new System.Drawing.Point(103, 129);
         this.tb_order.Name = "tb_order";
         this.tb_order.Size = new System.Drawing.Size(189, 20);
         this.tb_order.TabIndex = 5;
         this.tb_order.Validating += new System.ComponentModel.CancelEventHandler(this.tb_order_Validating);
         // 
         // lbl_order
         // 
         this.lbl_order.AutoSize = true;
         this.lbl_order.Location = new System.Drawing.Point(18, 132);
         this.lbl_order.Name = "lbl_order";
         this.lbl_order.Size = new System.Drawing.Size(36, 13);
         this.lbl_order.TabIndex = 4;
         this.lbl_order.Tag = "";
         this.lbl_order.Text = "Artikel";
         // 
         // btn_label_edit
         // 
         this.btn_label_edit.Location = new System.Drawing.Point(256, 72);
         this.btn_label_edit.Name = "btn_label_edit";
         this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
         this.btn_label_edit.TabIndex = 2;
         this.btn_label_edit.Text = "...";
         this.btn_label_edit.UseVisualStyleBackColor = true;
         this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
         // 
         // cb_country
         // 
         this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cb_country.FormattingEnabled = true;
         this.cb_country.Location = new System.Drawing.Point(103, 74);
         this.cb_country.Name = "cb_country";
         this.cb_country.Size = new System.Drawing.Size(142, 21);
         this.cb_country.TabIndex = 1;
         this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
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
         // lbl_label
         // 
         this.lbl_label.AutoSize = true;
         this.lbl_label.Location = new System.Drawing.Point(18, 77);
         this.lbl_label.Name = "lbl_label";
         this.lbl_label.Size = new System.Drawing.Size(69, 13);
         this.lbl_label.TabIndex = 0;
         this.lbl_label.Tag = "";
         this.lbl_label.Text = "Bezeichnung";
         // 
         // btn_preset
         // 
         this.btn_preset.Location = new System.Drawing.Point(189, 315);
         this.btn_preset.Name = "btn_preset";
         this.btn_preset.Size = new System.Drawing.Size(120, 23);
         this.btn_preset.TabIndex = 8;
         this.btn_preset.Tag = "";
         this.btn_preset.Text = "Als Vorgabe";
         this.btn_preset.UseVisualStyleBackColor = true;
         this.btn_preset.Click += new System.EventHandler(this.btn_preset_Click);
         // 
         // btn_object
         // 
         this.btn_object.Location = new System.Drawing.Point(189, 286);
         this.btn_object.Name = "btn_object";
         this.btn_object.Size = new System.Drawing.Size(120, 23);
         this.btn_object.TabIndex = 7;
         this.btn_object.Tag = "";
         this.btn_object.Text = "Objekt <";
         this.btn_object.UseVisualStyleBackColor = true;
         this.btn_object.Click += new System.EventHandler(this.btn_object_Click);
         // 
         // btn_save
         // 
         this.btn_save.Location = new System.Drawing.Point(189, 257);
         this.btn_save.Name = "btn_save";
         this.btn_save.Size = new System.Drawing.Size(120, 23);
         this.btn_save.TabIndex = 3;
         this.btn_save.Tag = "";
         this.btn_save.Text = "Speichern...";
         this.btn_save.UseVisualStyleBackColor = true;
         this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
         // 
         // btn_restore
         // 
         this.btn_restore.Location = new System.Drawing.Point(189, 228);
         this.btn_restore.Name = "btn_restore";
         this.btn_restore.Size = new System.Drawing.Size(120, 23);
         this.btn_restore.TabIndex = 2;
         this.btn_restore.Tag = "";
         this.btn_restore.Text = "Holen...";
         this.btn_restore.UseVisualStyleBackColor = true;
         this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
         // 
         // txtgen_btn
         // 
         this.txtgen_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
         this.txtgen_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
         this.txtgen_btn.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
         this.txtgen_btn.Location = new System.Drawing.Point(368, 14);
         this.txtgen_btn.Margin = new System.Windows.Forms.Padding(1);
         this.txtgen_btn.Name = "txtgen_btn";
         this.txtgen_btn.Size = new System.Drawing.Size(40, 40);
         this.txtgen_btn.TabIndex = 9;
         this.txtgen_btn.Tag = "txtgen_btn";
         this.txtgen_btn.UseVisualStyleBackColor = true;
         this.txtgen_btn.Click += new System.EventHandler(this.txtgen_btn_Click);
         // 
         // displayImage1
         // 
         this.displayImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.displayImage1.BackColor = System.Drawing.SystemColors.Control;
         this.displayImage1.Cursor = System.Windows.Forms.Cursors.Default;
         this.displayImage1.Location = new System.Drawing.Point(12, 57);
         this.displayImage1.Name = "displayImage1";
         this.displayImage1.Size = new System.Drawing.Size(419, 390);
         this.displayImage1.TabIndex = 38;
         this.displayImage1.TabStop = false;
         this.displayImage1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.displayImage1_MouseDown);
         // 
         // gb0
         // 
         this.gb0.Anchor = ((System.Windows.Forms.AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
				| AnchorStyles.Right)));
         this.gb0.Controls.Add(this.txtgen_btn);
         this.gb0.Controls.Add(this.btn_layer);
         this.gb0.Location = new System.Drawing.Point(12, 458);
         this.gb0.Name = "gb0";
         this.gb0.Size = new System.Drawing.Size(419, 63);
         this.gb0.TabIndex = 1;
         this.gb0.TabStop = false;
         this.gb0.Text = "Darstellung";
         // 
         // btn_layer
         // 
         this.btn_layer.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
         this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
         this.btn_layer.Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
         this.btn_layer.Location = new System.Drawing.Point(322, 14);
         this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
         this.btn_layer.Name = "btn_layer";
         this.btn_layer.Size = new System.Drawing.Size(40, 40);
         this.btn_layer.TabIndex = 11;
         this.btn_layer.Tag = "btn_layer";
         this.btn_layer.UseVisualStyleBackColor = true;
         this.btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
         // 
         // lbl_msg
         // 
         this.lbl_msg.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
         this.lbl_msg.AutoSize = true;
         this.lbl_msg.Location = new System.Drawing.Point(12, 530);
         this.lbl_msg.Name = "lbl_msg";
         this.lbl_msg.Size = new System.Drawing.Size(35, 13);
         this.lbl_msg.TabIndex = 2;
         this.lbl_msg.Text = "label1";
         // 
         // elemPlusBtn
         // 
         this.elemPlusBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front_to_front_;
         this.elemPlusBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.elemPlusBtn.Location = new System.Drawing.Point(369, 21);
         this.elemPlusBtn.Name = "elemPlusBtn";
         this.elemPlusBtn.Size = new System.Drawing.Size(30, 30);
         this.elemPlusBtn.TabIndex = 48;
         this.elemPlusBtn.UseVisualStyleBackColor = true;
         this.elemPlusBtn.Click += new System.EventHandler(this.elemPlusBtn_Click);
         // 
         // ElemDlg
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(764, 556);
         this.Controls.Add(this.elemPlusBtn);
         this.Controls.Add(this.gb0);
         this.Controls.Add(this.lbl_msg);
         this.Controls.Add(this.displayImage1);
         this.Controls.Add(this.TabCtrl);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MinimumSize = new System.Drawing.Size(780, 594);
         this.Name = "ElemDlg";
         this.Text = "Element";
         this.Controls.SetChildIndex(this.TabCtrl, 0);
         this.Controls.SetChildIndex(this.displayImage1, 0);
         this.Controls.SetChildIndex(this.lbl_msg, 0);
         this.Controls.SetChildIndex(this.gb0, 0);
         this.Controls.SetChildIndex(this.panel4, 0);
         this.Controls.SetChildIndex(this.elemPlusBtn, 0);
         this.panel4.ResumeLayout(false);
         this.TabCtrl.ResumeLayout(false);
         this.tab_main.ResumeLayout(false);
         this.gb4.ResumeLayout(false);
         this.gb4.PerformLayout();
         this.gb2.ResumeLayout(false);
         this.gb2.PerformLayout();
         this.gb3.ResumeLayout(false);
         this.gb3.PerformLayout();
         this.gb1.ResumeLayout(false);
         this.gb1.PerformLayout();
         this.tab_param.ResumeLayout(false);
         this.gb8.ResumeLayout(false);
         this.gb5.ResumeLayout(false);
         this.gb5.PerformLayout();
         this.gb7.ResumeLayout(false);
         this.gb7.PerformLayout();
         this.gb6.ResumeLayout(false);
         this.gb6.PerformLayout();
         this.tab_profile.ResumeLayout(false);
         this.peldetroFlowLayoutForPopup1.ResumeLayout(false);
         this.peldetroFlowLayoutForPopup1.PerformLayout();
         this.peldetroModalPopup1.InternalGroupBox.ResumeLayout(false);
         this.peldetroModalPopup1.ResumeLayout(false);
         this.gb13.ResumeLayout(false);
         this.gb13.PerformLayout();
         this.gb12.ResumeLayout(false);
         this.gb12.PerformLayout();
         this.peldetroModalPopup2.InternalGroupBox.ResumeLayout(false);
         this.peldetroModalPopup2.InternalGroupBox.PerformLayout();
         this.peldetroModalPopup2.ResumeLayout(false);
         this.peldetroModalPopup3.InternalGroupBox.ResumeLayout(false);
         this.peldetroModalPopup3.InternalGroupBox.PerformLayout();
         this.peldetroModalPopup3.ResumeLayout(false);
         this.tab_axis.ResumeLayout(false);
         this.gb9.ResumeLayout(false);
         this.gb9.PerformLayout();
         this.gb11.ResumeLayout(false);
         this.gb11.PerformLayout();
         this.gb10.ResumeLayout(false);
         this.gb10.PerformLayout();
         this.tab_admin.ResumeLayout(false);
         this.gb_prop.ResumeLayout(false);
         this.gb_prop.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).EndInit();
         this.gb0.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
   }
}
