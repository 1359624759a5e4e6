#nullable disable
namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg_Elevation : QuavaNorSharp.Basics.CplForm
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElemDlg_Elevation));
            gb1 = new System.Windows.Forms.GroupBox();
            radio_room = new System.Windows.Forms.RadioButton();
            radio_weather = new System.Windows.Forms.RadioButton();
            dp_img = new QuavaNorSharp.Controls.CplDisplayImage();
            lbl_msg = new System.Windows.Forms.Label();
            btn_elem_plus = new System.Windows.Forms.Button();
            tab_admin = new System.Windows.Forms.TabPage();
            btn_preset_rem = new System.Windows.Forms.Button();
            btn_reset = new System.Windows.Forms.Button();
            gb_prop = new System.Windows.Forms.GroupBox();
            lbl_order = new System.Windows.Forms.Label();
            btn_order = new System.Windows.Forms.Button();
            lbl_folder = new System.Windows.Forms.Label();
            lbl_name = new QuavaNorSharp.Controls.CplNameLabel();
            lbl_prodsys = new QuavaNorSharp.Controls.CplProdSysLabel();
            tb_label = new QuavaNorSharp.Controls.CplLabelTextBox();
            btn_label_edit = new QuavaNorSharp.Controls.CplLabelEditButton();
            cb_country = new QuavaNorSharp.Controls.CplCountryComboBox();
            lbl100 = new System.Windows.Forms.Label();
            lbl_label = new System.Windows.Forms.Label();
            btn_preset = new System.Windows.Forms.Button();
            btn_object = new System.Windows.Forms.Button();
            btn_save = new System.Windows.Forms.Button();
            btn_restore = new System.Windows.Forms.Button();
            tab_axis = new System.Windows.Forms.TabPage();
            gb9 = new System.Windows.Forms.GroupBox();
            lb_obj_tab_axis = new QuavaNorSharp.Controls.CplElemListbox();
            gb11 = new System.Windows.Forms.GroupBox();
            lbl_vt_2 = new System.Windows.Forms.Label();
            lbl_depth_2 = new System.Windows.Forms.Label();
            lbl_b0_2 = new System.Windows.Forms.Label();
            tb_vt_2 = new QuavaNorSharp.Controls.cplTextBox();
            tb_depth_2 = new QuavaNorSharp.Controls.cplTextBox();
            tb_b0 = new QuavaNorSharp.Controls.cplTextBox();
            chk_all_equal = new System.Windows.Forms.CheckBox();
            gb10 = new System.Windows.Forms.GroupBox();
            radio_is_dlo = new System.Windows.Forms.RadioButton();
            radio_div_mod = new System.Windows.Forms.RadioButton();
            lbl_offset = new System.Windows.Forms.Label();
            lbl_abs = new System.Windows.Forms.Label();
            lbl_rel = new System.Windows.Forms.Label();
            tb_offset = new QuavaNorSharp.Controls.cplTextBox();
            tb_abs = new QuavaNorSharp.Controls.cplTextBox();
            tb_rel = new QuavaNorSharp.Controls.cplTextBox();
            chk_colin_equal = new System.Windows.Forms.CheckBox();
            lb_ax_lst = new System.Windows.Forms.ListBox();
            tab_setting = new System.Windows.Forms.TabPage();
            athFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            mp_draw = new QuavaNorSharp.Controls.CplModalPopup();
            chk_is_symbol2 = new System.Windows.Forms.CheckBox();
            btn_layer = new QuavaNorSharp.Controls.CplLayerButton();
            mp_label = new QuavaNorSharp.Controls.CplModalPopup_Check();
            btn_panel_ldr = new QuavaNorSharp.Controls.CplTxtgenButton();
            chk_is_panel = new System.Windows.Forms.CheckBox();
            chk_is_elem = new System.Windows.Forms.CheckBox();
            btn_txtgen = new QuavaNorSharp.Controls.CplTxtgenButton();
            mp_dim = new QuavaNorSharp.Controls.CplModalPopup_Check();
            btn_dim_outl_a = new QuavaNorSharp.Controls.CplLabelEditButton();
            chk_dim_outl = new System.Windows.Forms.CheckBox();
            mp_frame = new QuavaNorSharp.Controls.CplModalPopup();
            gb13 = new System.Windows.Forms.GroupBox();
            chk_sill_fixing = new System.Windows.Forms.CheckBox();
            chk_is_fixing = new System.Windows.Forms.CheckBox();
            lbl_frame_vt = new System.Windows.Forms.Label();
            lbl_frame_width = new System.Windows.Forms.Label();
            lbl_frame_thick = new System.Windows.Forms.Label();
            tb_frame_vt = new QuavaNorSharp.Controls.cplTextBox();
            tb_frame_width = new QuavaNorSharp.Controls.cplTextBox();
            tb_frame_thick = new QuavaNorSharp.Controls.cplTextBox();
            gb12 = new System.Windows.Forms.GroupBox();
            lbl_frame_sash = new System.Windows.Forms.Label();
            tb_frame_sash = new QuavaNorSharp.Controls.cplTextBox();
            lbl_frame_bar = new System.Windows.Forms.Label();
            lbl_frame_fix = new System.Windows.Forms.Label();
            lbl_frame_door = new System.Windows.Forms.Label();
            lbl_frame_bottom = new System.Windows.Forms.Label();
            tb_frame_bar = new QuavaNorSharp.Controls.cplTextBox();
            tb_frame_fix = new QuavaNorSharp.Controls.cplTextBox();
            tb_frame_door = new QuavaNorSharp.Controls.cplTextBox();
            tb_frame_bottom = new QuavaNorSharp.Controls.cplTextBox();
            mp_sash = new QuavaNorSharp.Controls.CplModalPopup();
            lbl_sash_frame = new System.Windows.Forms.Label();
            tb_sash_frame = new QuavaNorSharp.Controls.cplTextBox();
            lbl_sash_bar = new System.Windows.Forms.Label();
            lbl_sash_fix = new System.Windows.Forms.Label();
            lbl_sash_door = new System.Windows.Forms.Label();
            lbl_sash_bottom = new System.Windows.Forms.Label();
            tb_sash_bar = new QuavaNorSharp.Controls.cplTextBox();
            tb_sash_fix = new QuavaNorSharp.Controls.cplTextBox();
            tb_sash_door = new QuavaNorSharp.Controls.cplTextBox();
            tb_sash_bottom = new QuavaNorSharp.Controls.cplTextBox();
            mp_infill = new QuavaNorSharp.Controls.CplModalPopup();
            lbl_infill_thick = new System.Windows.Forms.Label();
            tb_infill_thick = new QuavaNorSharp.Controls.cplTextBox();
            lbl_infill_vt = new System.Windows.Forms.Label();
            lbl_infill_inset = new System.Windows.Forms.Label();
            tb_infill_vt = new QuavaNorSharp.Controls.cplTextBox();
            tb_infill_inset = new QuavaNorSharp.Controls.cplTextBox();
            tab_param = new System.Windows.Forms.TabPage();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lb_obj_tab_param = new QuavaNorSharp.Controls.CplElemListbox();
            tb_vt = new QuavaNorSharp.Controls.cplTextBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            btn_over_equal = new System.Windows.Forms.Button();
            lbl_over_unit = new System.Windows.Forms.Label();
            tb_over = new QuavaNorSharp.Controls.cplTextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btn_width_equal = new System.Windows.Forms.Button();
            lbl_width_unit = new System.Windows.Forms.Label();
            tb_width = new QuavaNorSharp.Controls.cplTextBox();
            radio_7 = new System.Windows.Forms.RadioButton();
            radio_0 = new System.Windows.Forms.RadioButton();
            radio_1 = new System.Windows.Forms.RadioButton();
            radio_5 = new System.Windows.Forms.RadioButton();
            radio_2 = new System.Windows.Forms.RadioButton();
            dp_img_okt1 = new QuavaNorSharp.Controls.CplDisplayImage();
            radio_3 = new System.Windows.Forms.RadioButton();
            radio_4 = new System.Windows.Forms.RadioButton();
            radio_6 = new System.Windows.Forms.RadioButton();
            lbl_vt = new System.Windows.Forms.Label();
            lbl_depth = new System.Windows.Forms.Label();
            tb_depth = new QuavaNorSharp.Controls.cplTextBox();
            gb8 = new System.Windows.Forms.GroupBox();
            btn_take = new System.Windows.Forms.Button();
            lb_cogenial = new System.Windows.Forms.ListBox();
            tab_main = new System.Windows.Forms.TabPage();
            gb4 = new System.Windows.Forms.GroupBox();
            btn_fld_cut = new System.Windows.Forms.Button();
            radio_fld_var = new System.Windows.Forms.RadioButton();
            radio_fld_v = new System.Windows.Forms.RadioButton();
            radio_fld_h = new System.Windows.Forms.RadioButton();
            radio_fld_g = new System.Windows.Forms.RadioButton();
            gb2 = new System.Windows.Forms.GroupBox();
            gb3 = new System.Windows.Forms.GroupBox();
            cb_variant = new System.Windows.Forms.ComboBox();
            lbl_variant = new System.Windows.Forms.Label();
            cb_field = new System.Windows.Forms.ComboBox();
            lbl_field = new System.Windows.Forms.Label();
            chk_is_symbol = new System.Windows.Forms.CheckBox();
            chk_is_frame = new System.Windows.Forms.CheckBox();
            chk_mark = new System.Windows.Forms.CheckBox();
            lb_obj_tab_elem = new System.Windows.Forms.ListBox();
            TabCtrl = new QuavaNorSharp.Controls.CplTabControl();
            panel4.SuspendLayout();
            gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dp_img).BeginInit();
            tab_admin.SuspendLayout();
            gb_prop.SuspendLayout();
            tab_axis.SuspendLayout();
            gb9.SuspendLayout();
            gb11.SuspendLayout();
            gb10.SuspendLayout();
            tab_setting.SuspendLayout();
            athFlowLayoutForPopup1.SuspendLayout();
            mp_draw.InternalGroupBox.SuspendLayout();
            mp_draw.SuspendLayout();
            mp_label.InternalGroupBox.SuspendLayout();
            mp_label.SuspendLayout();
            mp_dim.InternalGroupBox.SuspendLayout();
            mp_dim.SuspendLayout();
            mp_frame.InternalGroupBox.SuspendLayout();
            mp_frame.SuspendLayout();
            gb13.SuspendLayout();
            gb12.SuspendLayout();
            mp_sash.InternalGroupBox.SuspendLayout();
            mp_sash.SuspendLayout();
            mp_infill.InternalGroupBox.SuspendLayout();
            mp_infill.SuspendLayout();
            tab_param.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dp_img_okt1).BeginInit();
            gb8.SuspendLayout();
            tab_main.SuspendLayout();
            gb4.SuspendLayout();
            gb2.SuspendLayout();
            gb3.SuspendLayout();
            TabCtrl.SuspendLayout();
            SuspendLayout();
            // 
            // panel4
            // 
            panel4.Location = new System.Drawing.Point(572, 577);
            panel4.TabIndex = 0;
            // 
            // gb1
            // 
            gb1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gb1.Controls.Add(radio_room);
            gb1.Controls.Add(radio_weather);
            gb1.Location = new System.Drawing.Point(15, 520);
            gb1.Name = "gb1";
            gb1.Size = new System.Drawing.Size(416, 47);
            gb1.TabIndex = 0;
            gb1.TabStop = false;
            gb1.Text = "Ansicht";
            // 
            // radio_room
            // 
            radio_room.AutoSize = true;
            radio_room.Location = new System.Drawing.Point(202, 19);
            radio_room.Name = "radio_room";
            radio_room.Size = new System.Drawing.Size(75, 17);
            radio_room.TabIndex = 1;
            radio_room.TabStop = true;
            radio_room.Text = "Raumseite";
            radio_room.UseVisualStyleBackColor = true;
            radio_room.Click += radio_room_Click;
            // 
            // radio_weather
            // 
            radio_weather.AutoSize = true;
            radio_weather.Location = new System.Drawing.Point(17, 19);
            radio_weather.Name = "radio_weather";
            radio_weather.Size = new System.Drawing.Size(79, 17);
            radio_weather.TabIndex = 0;
            radio_weather.TabStop = true;
            radio_weather.Text = "Wetterseite";
            radio_weather.UseVisualStyleBackColor = true;
            radio_weather.Click += radio_weather_Click;
            // 
            // dp_img
            // 
            dp_img.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dp_img.BackColor = System.Drawing.SystemColors.Control;
            dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            dp_img.Location = new System.Drawing.Point(12, 48);
            dp_img.Name = "dp_img";
            dp_img.Size = new System.Drawing.Size(419, 466);
            ((System.Windows.Forms.PictureBox)dp_img).TabIndex = 38;
            ((System.Windows.Forms.PictureBox)dp_img).TabStop = false;
            dp_img.MouseDown += dp_img_MouseDown;
            // 
            // lbl_msg
            // 
            lbl_msg.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lbl_msg.AutoSize = true;
            lbl_msg.Location = new System.Drawing.Point(12, 583);
            lbl_msg.Name = "lbl_msg";
            lbl_msg.Size = new System.Drawing.Size(35, 13);
            lbl_msg.TabIndex = 2;
            lbl_msg.Text = "label1";
            // 
            // btn_elem_plus
            // 
            btn_elem_plus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btn_elem_plus.BackgroundImage = QuavaNorSharp.Properties.Resources.Front_to_front_;
            btn_elem_plus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btn_elem_plus.Location = new System.Drawing.Point(371, 12);
            btn_elem_plus.Name = "btn_elem_plus";
            btn_elem_plus.Size = new System.Drawing.Size(30, 30);
            btn_elem_plus.TabIndex = 48;
            btn_elem_plus.UseVisualStyleBackColor = true;
            btn_elem_plus.Click += btn_elem_plus_Click;
            // 
            // tab_admin
            // 
            tab_admin.Controls.Add(btn_preset_rem);
            tab_admin.Controls.Add(btn_reset);
            tab_admin.Controls.Add(gb_prop);
            tab_admin.Controls.Add(btn_preset);
            tab_admin.Controls.Add(btn_object);
            tab_admin.Controls.Add(btn_save);
            tab_admin.Controls.Add(btn_restore);
            tab_admin.Location = new System.Drawing.Point(4, 22);
            tab_admin.Name = "tab_admin";
            tab_admin.Padding = new System.Windows.Forms.Padding(3);
            tab_admin.Size = new System.Drawing.Size(357, 533);
            tab_admin.TabIndex = 3;
            tab_admin.Text = "Verwaltung";
            tab_admin.UseVisualStyleBackColor = true;
            // 
            // btn_preset_rem
            // 
            btn_preset_rem.Location = new System.Drawing.Point(226, 381);
            btn_preset_rem.Name = "btn_preset_rem";
            btn_preset_rem.Size = new System.Drawing.Size(120, 23);
            btn_preset_rem.TabIndex = 9;
            btn_preset_rem.Tag = "";
            btn_preset_rem.Text = "Vorgabe entfernen";
            btn_preset_rem.UseVisualStyleBackColor = true;
            btn_preset_rem.Click += btn_preset_rem_Click;
            // 
            // btn_reset
            // 
            btn_reset.Location = new System.Drawing.Point(226, 410);
            btn_reset.Name = "btn_reset";
            btn_reset.Size = new System.Drawing.Size(120, 23);
            btn_reset.TabIndex = 10;
            btn_reset.Tag = "";
            btn_reset.Text = "Reset";
            btn_reset.UseVisualStyleBackColor = true;
            btn_reset.Click += btn_reset_Click;
            // 
            // gb_prop
            // 
            gb_prop.Controls.Add(lbl_order);
            gb_prop.Controls.Add(btn_order);
            gb_prop.Controls.Add(lbl_folder);
            gb_prop.Controls.Add(lbl_name);
            gb_prop.Controls.Add(lbl_prodsys);
            gb_prop.Controls.Add(tb_label);
            gb_prop.Controls.Add(btn_label_edit);
            gb_prop.Controls.Add(cb_country);
            gb_prop.Controls.Add(lbl100);
            gb_prop.Controls.Add(lbl_label);
            gb_prop.Location = new System.Drawing.Point(8, 15);
            gb_prop.Name = "gb_prop";
            gb_prop.Size = new System.Drawing.Size(338, 167);
            gb_prop.TabIndex = 11;
            gb_prop.TabStop = false;
            gb_prop.Tag = "";
            gb_prop.Text = "Eigenschaften";
            // 
            // lbl_order
            // 
            lbl_order.Location = new System.Drawing.Point(100, 134);
            lbl_order.Name = "lbl_order";
            lbl_order.Size = new System.Drawing.Size(170, 13);
            lbl_order.TabIndex = 13;
            lbl_order.Text = "123";
            // 
            // btn_order
            // 
            btn_order.Location = new System.Drawing.Point(14, 129);
            btn_order.Name = "btn_order";
            btn_order.Size = new System.Drawing.Size(80, 23);
            btn_order.TabIndex = 12;
            btn_order.Tag = "";
            btn_order.Text = "Artikel...";
            btn_order.UseVisualStyleBackColor = true;
            btn_order.Click += btn_order_Click;
            // 
            // lbl_folder
            // 
            lbl_folder.AutoSize = true;
            lbl_folder.Location = new System.Drawing.Point(11, 50);
            lbl_folder.Name = "lbl_folder";
            lbl_folder.Size = new System.Drawing.Size(39, 13);
            lbl_folder.TabIndex = 9;
            lbl_folder.Text = "Ordner";
            // 
            // lbl_name
            // 
            lbl_name.AutoSize = true;
            lbl_name.Location = new System.Drawing.Point(100, 24);
            lbl_name.Name = "lbl_name";
            lbl_name.Size = new System.Drawing.Size(35, 13);
            lbl_name.TabIndex = 8;
            lbl_name.Tag = "";
            lbl_name.Text = "Name";
            // 
            // lbl_prodsys
            // 
            lbl_prodsys.AutoSize = true;
            lbl_prodsys.Location = new System.Drawing.Point(100, 50);
            lbl_prodsys.Name = "lbl_prodsys";
            lbl_prodsys.Size = new System.Drawing.Size(43, 13);
            lbl_prodsys.TabIndex = 7;
            lbl_prodsys.Text = "prodsys";
            // 
            // tb_label
            // 
            tb_label.Location = new System.Drawing.Point(103, 103);
            tb_label.Name = "tb_label";
            tb_label.Size = new System.Drawing.Size(215, 20);
            tb_label.TabIndex = 3;
            tb_label.Validating += tb_label_Validating;
            // 
            // btn_label_edit
            // 
            btn_label_edit.Location = new System.Drawing.Point(282, 73);
            btn_label_edit.Name = "btn_label_edit";
            btn_label_edit.Size = new System.Drawing.Size(36, 23);
            btn_label_edit.TabIndex = 2;
            btn_label_edit.Text = "...";
            btn_label_edit.UseVisualStyleBackColor = true;
            btn_label_edit.Click += btn_label_edit_Click;
            // 
            // cb_country
            // 
            cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_country.FormattingEnabled = true;
            cb_country.Location = new System.Drawing.Point(103, 74);
            cb_country.Name = "cb_country";
            cb_country.Size = new System.Drawing.Size(173, 21);
            cb_country.TabIndex = 1;
            cb_country.SelectedIndexChanged += cb_country_SelectedIndexChanged;
            // 
            // lbl100
            // 
            lbl100.AutoSize = true;
            lbl100.Location = new System.Drawing.Point(9, 24);
            lbl100.Name = "lbl100";
            lbl100.Size = new System.Drawing.Size(35, 13);
            lbl100.TabIndex = 0;
            lbl100.Tag = "";
            lbl100.Text = "Name";
            // 
            // lbl_label
            // 
            lbl_label.AutoSize = true;
            lbl_label.Location = new System.Drawing.Point(11, 77);
            lbl_label.Name = "lbl_label";
            lbl_label.Size = new System.Drawing.Size(69, 13);
            lbl_label.TabIndex = 0;
            lbl_label.Tag = "";
            lbl_label.Text = "Bezeichnung";
            // 
            // btn_preset
            // 
            btn_preset.Location = new System.Drawing.Point(226, 352);
            btn_preset.Name = "btn_preset";
            btn_preset.Size = new System.Drawing.Size(120, 23);
            btn_preset.TabIndex = 8;
            btn_preset.Tag = "";
            btn_preset.Text = "Als Vorgabe";
            btn_preset.UseVisualStyleBackColor = true;
            btn_preset.Click += btn_preset_Click;
            // 
            // btn_object
            // 
            btn_object.Location = new System.Drawing.Point(226, 323);
            btn_object.Name = "btn_object";
            btn_object.Size = new System.Drawing.Size(120, 23);
            btn_object.TabIndex = 7;
            btn_object.Tag = "";
            btn_object.Text = "Objekt <";
            btn_object.UseVisualStyleBackColor = true;
            btn_object.Click += btn_object_Click;
            // 
            // btn_save
            // 
            btn_save.Location = new System.Drawing.Point(226, 294);
            btn_save.Name = "btn_save";
            btn_save.Size = new System.Drawing.Size(120, 23);
            btn_save.TabIndex = 3;
            btn_save.Tag = "";
            btn_save.Text = "Speichern...";
            btn_save.UseVisualStyleBackColor = true;
            btn_save.Click += btn_save_Click;
            // 
            // btn_restore
            // 
            btn_restore.Location = new System.Drawing.Point(226, 265);
            btn_restore.Name = "btn_restore";
            btn_restore.Size = new System.Drawing.Size(120, 23);
            btn_restore.TabIndex = 2;
            btn_restore.Tag = "";
            btn_restore.Text = "Holen...";
            btn_restore.UseVisualStyleBackColor = true;
            btn_restore.Click += btn_restore_Click;
            // 
            // tab_axis
            // 
            tab_axis.Controls.Add(gb9);
            tab_axis.Location = new System.Drawing.Point(4, 22);
            tab_axis.Name = "tab_axis";
            tab_axis.Padding = new System.Windows.Forms.Padding(3);
            tab_axis.Size = new System.Drawing.Size(357, 533);
            tab_axis.TabIndex = 2;
            tab_axis.Text = "Achsen";
            tab_axis.UseVisualStyleBackColor = true;
            // 
            // gb9
            // 
            gb9.Controls.Add(lb_obj_tab_axis);
            gb9.Controls.Add(gb11);
            gb9.Controls.Add(gb10);
            gb9.Controls.Add(chk_colin_equal);
            gb9.Controls.Add(lb_ax_lst);
            gb9.Location = new System.Drawing.Point(6, 11);
            gb9.Name = "gb9";
            gb9.Size = new System.Drawing.Size(345, 511);
            gb9.TabIndex = 0;
            gb9.TabStop = false;
            gb9.Text = "Achsen";
            // 
            // lb_obj_tab_axis
            // 
            lb_obj_tab_axis.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            lb_obj_tab_axis.Location = new System.Drawing.Point(15, 16);
            lb_obj_tab_axis.Name = "lb_obj_tab_axis";
            lb_obj_tab_axis.Size = new System.Drawing.Size(324, 108);
            lb_obj_tab_axis.TabIndex = 15;
            lb_obj_tab_axis.SelectedIndexChanged += lb_obj_tab_axis_SelectedIndexChanged;
            // 
            // gb11
            // 
            gb11.Controls.Add(lbl_vt_2);
            gb11.Controls.Add(lbl_depth_2);
            gb11.Controls.Add(lbl_b0_2);
            gb11.Controls.Add(tb_vt_2);
            gb11.Controls.Add(tb_depth_2);
            gb11.Controls.Add(tb_b0);
            gb11.Controls.Add(chk_all_equal);
            gb11.Location = new System.Drawing.Point(15, 398);
            gb11.Name = "gb11";
            gb11.Size = new System.Drawing.Size(324, 95);
            gb11.TabIndex = 3;
            gb11.TabStop = false;
            gb11.Text = "Parameter";
            // 
            // lbl_vt_2
            // 
            lbl_vt_2.AutoSize = true;
            lbl_vt_2.Location = new System.Drawing.Point(6, 67);
            lbl_vt_2.Name = "lbl_vt_2";
            lbl_vt_2.Size = new System.Drawing.Size(42, 13);
            lbl_vt_2.TabIndex = 10;
            lbl_vt_2.Tag = "";
            lbl_vt_2.Text = "Versatz";
            // 
            // lbl_depth_2
            // 
            lbl_depth_2.AutoSize = true;
            lbl_depth_2.Location = new System.Drawing.Point(6, 41);
            lbl_depth_2.Name = "lbl_depth_2";
            lbl_depth_2.Size = new System.Drawing.Size(31, 13);
            lbl_depth_2.TabIndex = 8;
            lbl_depth_2.Tag = "";
            lbl_depth_2.Text = "Tiefe";
            // 
            // lbl_b0_2
            // 
            lbl_b0_2.AutoSize = true;
            lbl_b0_2.Location = new System.Drawing.Point(6, 16);
            lbl_b0_2.Name = "lbl_b0_2";
            lbl_b0_2.Size = new System.Drawing.Size(34, 13);
            lbl_b0_2.TabIndex = 6;
            lbl_b0_2.Tag = "";
            lbl_b0_2.Text = "Breite";
            // 
            // tb_vt_2
            // 
            tb_vt_2.Location = new System.Drawing.Point(98, 64);
            tb_vt_2.Name = "tb_vt_2";
            tb_vt_2.Size = new System.Drawing.Size(81, 20);
            tb_vt_2.TabIndex = 11;
            tb_vt_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_vt_2.Validating += tb_vt_2_Validating;
            // 
            // tb_depth_2
            // 
            tb_depth_2.Location = new System.Drawing.Point(98, 38);
            tb_depth_2.Name = "tb_depth_2";
            tb_depth_2.Size = new System.Drawing.Size(81, 20);
            tb_depth_2.TabIndex = 9;
            tb_depth_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_depth_2.Validating += tb_depth_2_Validating;
            // 
            // tb_b0
            // 
            tb_b0.Location = new System.Drawing.Point(98, 13);
            tb_b0.Name = "tb_b0";
            tb_b0.Size = new System.Drawing.Size(81, 20);
            tb_b0.TabIndex = 7;
            tb_b0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_b0.Validating += tb_b0_Validating;
            // 
            // chk_all_equal
            // 
            chk_all_equal.AutoSize = true;
            chk_all_equal.Location = new System.Drawing.Point(209, 15);
            chk_all_equal.Name = "chk_all_equal";
            chk_all_equal.Size = new System.Drawing.Size(74, 17);
            chk_all_equal.TabIndex = 0;
            chk_all_equal.Text = "Alle gleich";
            chk_all_equal.UseVisualStyleBackColor = true;
            chk_all_equal.CheckedChanged += chk_all_equal_CheckedChanged;
            // 
            // gb10
            // 
            gb10.Controls.Add(radio_is_dlo);
            gb10.Controls.Add(radio_div_mod);
            gb10.Controls.Add(lbl_offset);
            gb10.Controls.Add(lbl_abs);
            gb10.Controls.Add(lbl_rel);
            gb10.Controls.Add(tb_offset);
            gb10.Controls.Add(tb_abs);
            gb10.Controls.Add(tb_rel);
            gb10.Location = new System.Drawing.Point(15, 267);
            gb10.Name = "gb10";
            gb10.Size = new System.Drawing.Size(324, 125);
            gb10.TabIndex = 2;
            gb10.TabStop = false;
            gb10.Text = "Position";
            // 
            // radio_is_dlo
            // 
            radio_is_dlo.AutoSize = true;
            radio_is_dlo.Location = new System.Drawing.Point(142, 19);
            radio_is_dlo.Name = "radio_is_dlo";
            radio_is_dlo.Size = new System.Drawing.Size(93, 17);
            radio_is_dlo.TabIndex = 19;
            radio_is_dlo.TabStop = true;
            radio_is_dlo.Text = "Gleiche Lichte";
            radio_is_dlo.UseVisualStyleBackColor = true;
            radio_is_dlo.Click += radio_is_dlo_Click;
            // 
            // radio_div_mod
            // 
            radio_div_mod.AutoSize = true;
            radio_div_mod.Location = new System.Drawing.Point(8, 19);
            radio_div_mod.Name = "radio_div_mod";
            radio_div_mod.Size = new System.Drawing.Size(85, 17);
            radio_div_mod.TabIndex = 18;
            radio_div_mod.TabStop = true;
            radio_div_mod.Text = "Durch Punkt";
            radio_div_mod.UseVisualStyleBackColor = true;
            radio_div_mod.Click += radio_div_mod_Click;
            // 
            // lbl_offset
            // 
            lbl_offset.AutoSize = true;
            lbl_offset.Location = new System.Drawing.Point(5, 96);
            lbl_offset.Name = "lbl_offset";
            lbl_offset.Size = new System.Drawing.Size(72, 13);
            lbl_offset.TabIndex = 16;
            lbl_offset.Tag = "";
            lbl_offset.Text = "Verschiebung";
            // 
            // lbl_abs
            // 
            lbl_abs.AutoSize = true;
            lbl_abs.Location = new System.Drawing.Point(5, 70);
            lbl_abs.Name = "lbl_abs";
            lbl_abs.Size = new System.Drawing.Size(46, 13);
            lbl_abs.TabIndex = 14;
            lbl_abs.Tag = "";
            lbl_abs.Text = "Abstand";
            // 
            // lbl_rel
            // 
            lbl_rel.AutoSize = true;
            lbl_rel.Location = new System.Drawing.Point(5, 45);
            lbl_rel.Name = "lbl_rel";
            lbl_rel.Size = new System.Drawing.Size(40, 13);
            lbl_rel.TabIndex = 12;
            lbl_rel.Tag = "";
            lbl_rel.Text = "Relativ";
            // 
            // tb_offset
            // 
            tb_offset.Location = new System.Drawing.Point(97, 93);
            tb_offset.Name = "tb_offset";
            tb_offset.Size = new System.Drawing.Size(81, 20);
            tb_offset.TabIndex = 17;
            tb_offset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_offset.Validating += tb_offset_Validating;
            // 
            // tb_abs
            // 
            tb_abs.Location = new System.Drawing.Point(97, 67);
            tb_abs.Name = "tb_abs";
            tb_abs.Size = new System.Drawing.Size(81, 20);
            tb_abs.TabIndex = 15;
            tb_abs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_abs.Validating += tb_abs_Validating;
            // 
            // tb_rel
            // 
            tb_rel.Location = new System.Drawing.Point(97, 42);
            tb_rel.Name = "tb_rel";
            tb_rel.Size = new System.Drawing.Size(81, 20);
            tb_rel.TabIndex = 13;
            tb_rel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_rel.Validating += tb_rel_Validating;
            // 
            // chk_colin_equal
            // 
            chk_colin_equal.AutoSize = true;
            chk_colin_equal.Location = new System.Drawing.Point(15, 244);
            chk_colin_equal.Name = "chk_colin_equal";
            chk_colin_equal.Size = new System.Drawing.Size(95, 17);
            chk_colin_equal.TabIndex = 1;
            chk_colin_equal.Text = "Colinear gleich";
            chk_colin_equal.UseVisualStyleBackColor = true;
            chk_colin_equal.CheckedChanged += chk_colin_equal_CheckedChanged;
            // 
            // lb_ax_lst
            // 
            lb_ax_lst.FormattingEnabled = true;
            lb_ax_lst.Location = new System.Drawing.Point(15, 130);
            lb_ax_lst.Name = "lb_ax_lst";
            lb_ax_lst.Size = new System.Drawing.Size(324, 108);
            lb_ax_lst.TabIndex = 0;
            lb_ax_lst.SelectedIndexChanged += lb_ax_lst_SelectedIndexChanged;
            // 
            // tab_setting
            // 
            tab_setting.Controls.Add(athFlowLayoutForPopup1);
            tab_setting.Location = new System.Drawing.Point(4, 22);
            tab_setting.Name = "tab_setting";
            tab_setting.Padding = new System.Windows.Forms.Padding(3);
            tab_setting.Size = new System.Drawing.Size(357, 533);
            tab_setting.TabIndex = 4;
            tab_setting.Text = "Einstellungen";
            tab_setting.UseVisualStyleBackColor = true;
            // 
            // athFlowLayoutForPopup1
            // 
            athFlowLayoutForPopup1.Controls.Add(mp_draw);
            athFlowLayoutForPopup1.Controls.Add(mp_label);
            athFlowLayoutForPopup1.Controls.Add(mp_dim);
            athFlowLayoutForPopup1.Controls.Add(mp_frame);
            athFlowLayoutForPopup1.Controls.Add(mp_sash);
            athFlowLayoutForPopup1.Controls.Add(mp_infill);
            athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            athFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 7);
            athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            athFlowLayoutForPopup1.Size = new System.Drawing.Size(812, 515);
            athFlowLayoutForPopup1.TabIndex = 2;
            // 
            // mp_draw
            // 
            mp_draw.AutoSize = true;
            mp_draw.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mp_draw.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            mp_draw.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_draw.InternalButton.Image = (System.Drawing.Image)resources.GetObject("mp_draw.InternalButton.Image");
            mp_draw.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            mp_draw.InternalButton.Location = new System.Drawing.Point(26, 0);
            mp_draw.InternalButton.Name = "InternalButton";
            mp_draw.InternalButton.Size = new System.Drawing.Size(313, 23);
            mp_draw.InternalButton.TabIndex = 0;
            mp_draw.InternalButton.Tag = "btn_draw";
            mp_draw.InternalButton.Text = "Darstellen";
            mp_draw.InternalButton.UseVisualStyleBackColor = true;
            mp_draw.InternalButton.Click += mp_draw_InternalButton_Click;
            // 
            // 
            // 
            mp_draw.InternalGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_draw.InternalGroupBox.Controls.Add(chk_is_symbol2);
            mp_draw.InternalGroupBox.Controls.Add(btn_layer);
            mp_draw.InternalGroupBox.Location = new System.Drawing.Point(26, 26);
            mp_draw.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            mp_draw.InternalGroupBox.Name = "InternalGroupBox";
            mp_draw.InternalGroupBox.Size = new System.Drawing.Size(313, 63);
            mp_draw.InternalGroupBox.TabIndex = 1;
            mp_draw.InternalGroupBox.TabStop = false;
            mp_draw.InternalGroupBox.Visible = false;
            mp_draw.Location = new System.Drawing.Point(3, 3);
            mp_draw.Name = "mp_draw";
            mp_draw.Size = new System.Drawing.Size(342, 92);
            mp_draw.TabIndex = 7;
            // 
            // chk_is_symbol2
            // 
            chk_is_symbol2.AutoSize = true;
            chk_is_symbol2.Location = new System.Drawing.Point(18, 24);
            chk_is_symbol2.Name = "chk_is_symbol2";
            chk_is_symbol2.Size = new System.Drawing.Size(60, 17);
            chk_is_symbol2.TabIndex = 12;
            chk_is_symbol2.Text = "Symbol";
            chk_is_symbol2.UseVisualStyleBackColor = true;
            chk_is_symbol2.CheckedChanged += chk_is_symbol2_CheckedChanged;
            // 
            // btn_layer
            // 
            btn_layer.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btn_layer.Image = QuavaNorSharp.Properties.Resources.Layer_settings;
            btn_layer.Location = new System.Drawing.Point(263, 14);
            btn_layer.Margin = new System.Windows.Forms.Padding(1);
            btn_layer.Name = "btn_layer";
            btn_layer.Size = new System.Drawing.Size(40, 40);
            btn_layer.TabIndex = 13;
            btn_layer.Tag = "btn_layer";
            btn_layer.UseVisualStyleBackColor = true;
            btn_layer.Click += btn_layer_Click;
            // 
            // mp_label
            // 
            mp_label.AutoSize = true;
            mp_label.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mp_label.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            mp_label.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_label.InternalButton.Image = (System.Drawing.Image)resources.GetObject("mp_label.InternalButton.Image");
            mp_label.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            mp_label.InternalButton.Location = new System.Drawing.Point(26, 0);
            mp_label.InternalButton.Name = "InternalButton";
            mp_label.InternalButton.Size = new System.Drawing.Size(313, 23);
            mp_label.InternalButton.TabIndex = 0;
            mp_label.InternalButton.Tag = "btn_label";
            mp_label.InternalButton.Text = "Beschriftung";
            mp_label.InternalButton.UseVisualStyleBackColor = true;
            mp_label.InternalButton.Click += mp_label_InternalButton_Click;
            // 
            // 
            // 
            mp_label.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            mp_label.InternalCheckBox.Name = "InternalCheckBox";
            mp_label.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            mp_label.InternalCheckBox.TabIndex = 2;
            mp_label.InternalCheckBox.Tag = "mode2";
            mp_label.InternalCheckBox.UseVisualStyleBackColor = true;
            mp_label.InternalCheckBox.CheckedChanged += mp_label_InternalCheckBox_CheckedChanged;
            // 
            // 
            // 
            mp_label.InternalGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_label.InternalGroupBox.Controls.Add(btn_panel_ldr);
            mp_label.InternalGroupBox.Controls.Add(chk_is_panel);
            mp_label.InternalGroupBox.Controls.Add(chk_is_elem);
            mp_label.InternalGroupBox.Controls.Add(btn_txtgen);
            mp_label.InternalGroupBox.Location = new System.Drawing.Point(24, 26);
            mp_label.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            mp_label.InternalGroupBox.Name = "InternalGroupBox";
            mp_label.InternalGroupBox.Size = new System.Drawing.Size(314, 108);
            mp_label.InternalGroupBox.TabIndex = 1;
            mp_label.InternalGroupBox.TabStop = false;
            mp_label.InternalGroupBox.Visible = false;
            mp_label.Location = new System.Drawing.Point(3, 101);
            mp_label.Name = "mp_label";
            mp_label.Size = new System.Drawing.Size(342, 137);
            mp_label.TabIndex = 5;
            // 
            // btn_panel_ldr
            // 
            btn_panel_ldr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btn_panel_ldr.Image = QuavaNorSharp.Properties.Resources.Pos_settings;
            btn_panel_ldr.Location = new System.Drawing.Point(265, 60);
            btn_panel_ldr.Margin = new System.Windows.Forms.Padding(1);
            btn_panel_ldr.Name = "btn_panel_ldr";
            btn_panel_ldr.Size = new System.Drawing.Size(40, 40);
            btn_panel_ldr.TabIndex = 56;
            btn_panel_ldr.Tag = "btn_panel_ldr";
            btn_panel_ldr.UseVisualStyleBackColor = true;
            btn_panel_ldr.Click += btn_panel_ldr_Click;
            // 
            // chk_is_panel
            // 
            chk_is_panel.AutoSize = true;
            chk_is_panel.Location = new System.Drawing.Point(16, 60);
            chk_is_panel.Name = "chk_is_panel";
            chk_is_panel.Size = new System.Drawing.Size(60, 17);
            chk_is_panel.TabIndex = 54;
            chk_is_panel.Text = "Füllung";
            chk_is_panel.UseVisualStyleBackColor = true;
            chk_is_panel.CheckedChanged += chk_is_panel_CheckedChanged;
            // 
            // chk_is_elem
            // 
            chk_is_elem.AutoSize = true;
            chk_is_elem.Location = new System.Drawing.Point(16, 37);
            chk_is_elem.Name = "chk_is_elem";
            chk_is_elem.Size = new System.Drawing.Size(64, 17);
            chk_is_elem.TabIndex = 53;
            chk_is_elem.Text = "Element";
            chk_is_elem.UseVisualStyleBackColor = true;
            chk_is_elem.CheckedChanged += chk_is_elem_CheckedChanged;
            // 
            // btn_txtgen
            // 
            btn_txtgen.Anchor = System.Windows.Forms.AnchorStyles.None;
            btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            btn_txtgen.Image = QuavaNorSharp.Properties.Resources.Label_settings;
            btn_txtgen.Location = new System.Drawing.Point(265, 14);
            btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            btn_txtgen.Name = "btn_txtgen";
            btn_txtgen.Size = new System.Drawing.Size(40, 40);
            btn_txtgen.TabIndex = 52;
            btn_txtgen.Tag = "txtgen_btn";
            btn_txtgen.UseVisualStyleBackColor = true;
            btn_txtgen.Click += btn_txtgen_Click;
            // 
            // mp_dim
            // 
            mp_dim.AutoSize = true;
            mp_dim.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mp_dim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            mp_dim.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_dim.InternalButton.Image = (System.Drawing.Image)resources.GetObject("mp_dim.InternalButton.Image");
            mp_dim.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            mp_dim.InternalButton.Location = new System.Drawing.Point(26, 0);
            mp_dim.InternalButton.Name = "InternalButton";
            mp_dim.InternalButton.Size = new System.Drawing.Size(313, 23);
            mp_dim.InternalButton.TabIndex = 0;
            mp_dim.InternalButton.Tag = "btn_dim";
            mp_dim.InternalButton.Text = "Bemaßung";
            mp_dim.InternalButton.UseVisualStyleBackColor = true;
            mp_dim.InternalButton.Click += mp_dim_InternalButton_Click;
            // 
            // 
            // 
            mp_dim.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            mp_dim.InternalCheckBox.Name = "InternalCheckBox";
            mp_dim.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            mp_dim.InternalCheckBox.TabIndex = 2;
            mp_dim.InternalCheckBox.Tag = "mode2";
            mp_dim.InternalCheckBox.UseVisualStyleBackColor = true;
            mp_dim.InternalCheckBox.CheckedChanged += mp_dim_InternalCheckBox_CheckedChanged;
            // 
            // 
            // 
            mp_dim.InternalGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_dim.InternalGroupBox.Controls.Add(btn_dim_outl_a);
            mp_dim.InternalGroupBox.Controls.Add(chk_dim_outl);
            mp_dim.InternalGroupBox.Location = new System.Drawing.Point(25, 26);
            mp_dim.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            mp_dim.InternalGroupBox.Name = "InternalGroupBox";
            mp_dim.InternalGroupBox.Size = new System.Drawing.Size(313, 50);
            mp_dim.InternalGroupBox.TabIndex = 1;
            mp_dim.InternalGroupBox.TabStop = false;
            mp_dim.InternalGroupBox.Visible = false;
            mp_dim.Location = new System.Drawing.Point(3, 244);
            mp_dim.Name = "mp_dim";
            mp_dim.Size = new System.Drawing.Size(342, 79);
            mp_dim.TabIndex = 6;
            // 
            // btn_dim_outl_a
            // 
            btn_dim_outl_a.Location = new System.Drawing.Point(264, 16);
            btn_dim_outl_a.Name = "btn_dim_outl_a";
            btn_dim_outl_a.Size = new System.Drawing.Size(36, 23);
            btn_dim_outl_a.TabIndex = 50;
            btn_dim_outl_a.Tag = "";
            btn_dim_outl_a.Text = "...";
            btn_dim_outl_a.UseVisualStyleBackColor = true;
            btn_dim_outl_a.Click += btn_dim_outl_a_Click;
            // 
            // chk_dim_outl
            // 
            chk_dim_outl.AutoSize = true;
            chk_dim_outl.Location = new System.Drawing.Point(15, 20);
            chk_dim_outl.Name = "chk_dim_outl";
            chk_dim_outl.Size = new System.Drawing.Size(87, 17);
            chk_dim_outl.TabIndex = 49;
            chk_dim_outl.Text = "Außenkontur";
            chk_dim_outl.UseVisualStyleBackColor = true;
            chk_dim_outl.CheckedChanged += chk_dim_outl_CheckedChanged;
            // 
            // mp_frame
            // 
            mp_frame.AutoSize = true;
            mp_frame.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mp_frame.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            mp_frame.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_frame.InternalButton.Image = (System.Drawing.Image)resources.GetObject("mp_frame.InternalButton.Image");
            mp_frame.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            mp_frame.InternalButton.Location = new System.Drawing.Point(26, 0);
            mp_frame.InternalButton.Name = "InternalButton";
            mp_frame.InternalButton.Size = new System.Drawing.Size(313, 23);
            mp_frame.InternalButton.TabIndex = 0;
            mp_frame.InternalButton.Tag = "btn_frame";
            mp_frame.InternalButton.Text = "Rahmen";
            mp_frame.InternalButton.UseVisualStyleBackColor = true;
            mp_frame.InternalButton.Click += mp_frame_InternalButton_Click;
            // 
            // 
            // 
            mp_frame.InternalGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_frame.InternalGroupBox.Controls.Add(gb13);
            mp_frame.InternalGroupBox.Controls.Add(gb12);
            mp_frame.InternalGroupBox.Location = new System.Drawing.Point(26, 26);
            mp_frame.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            mp_frame.InternalGroupBox.Name = "InternalGroupBox";
            mp_frame.InternalGroupBox.Size = new System.Drawing.Size(317, 310);
            mp_frame.InternalGroupBox.TabIndex = 1;
            mp_frame.InternalGroupBox.TabStop = false;
            mp_frame.InternalGroupBox.Visible = false;
            mp_frame.Location = new System.Drawing.Point(351, 3);
            mp_frame.Name = "mp_frame";
            mp_frame.Size = new System.Drawing.Size(343, 339);
            mp_frame.TabIndex = 3;
            // 
            // gb13
            // 
            gb13.Controls.Add(chk_sill_fixing);
            gb13.Controls.Add(chk_is_fixing);
            gb13.Controls.Add(lbl_frame_vt);
            gb13.Controls.Add(lbl_frame_width);
            gb13.Controls.Add(lbl_frame_thick);
            gb13.Controls.Add(tb_frame_vt);
            gb13.Controls.Add(tb_frame_width);
            gb13.Controls.Add(tb_frame_thick);
            gb13.Location = new System.Drawing.Point(10, 173);
            gb13.Name = "gb13";
            gb13.Size = new System.Drawing.Size(298, 126);
            gb13.TabIndex = 4;
            gb13.TabStop = false;
            gb13.Tag = "";
            gb13.Text = "Einspannung Fassade";
            // 
            // chk_sill_fixing
            // 
            chk_sill_fixing.AutoSize = true;
            chk_sill_fixing.Location = new System.Drawing.Point(81, 19);
            chk_sill_fixing.Name = "chk_sill_fixing";
            chk_sill_fixing.Size = new System.Drawing.Size(55, 17);
            chk_sill_fixing.TabIndex = 11;
            chk_sill_fixing.Text = "Unten";
            chk_sill_fixing.UseVisualStyleBackColor = true;
            chk_sill_fixing.CheckedChanged += chk_sill_fixing_CheckedChanged;
            // 
            // chk_is_fixing
            // 
            chk_is_fixing.AutoSize = true;
            chk_is_fixing.Location = new System.Drawing.Point(9, 19);
            chk_is_fixing.Name = "chk_is_fixing";
            chk_is_fixing.Size = new System.Drawing.Size(15, 14);
            chk_is_fixing.TabIndex = 10;
            chk_is_fixing.UseVisualStyleBackColor = true;
            chk_is_fixing.CheckedChanged += chk_is_fixing_CheckedChanged;
            // 
            // lbl_frame_vt
            // 
            lbl_frame_vt.AutoSize = true;
            lbl_frame_vt.Location = new System.Drawing.Point(6, 96);
            lbl_frame_vt.Name = "lbl_frame_vt";
            lbl_frame_vt.Size = new System.Drawing.Size(42, 13);
            lbl_frame_vt.TabIndex = 4;
            lbl_frame_vt.Tag = "";
            lbl_frame_vt.Text = "Versatz";
            // 
            // lbl_frame_width
            // 
            lbl_frame_width.AutoSize = true;
            lbl_frame_width.Location = new System.Drawing.Point(6, 70);
            lbl_frame_width.Name = "lbl_frame_width";
            lbl_frame_width.Size = new System.Drawing.Size(34, 13);
            lbl_frame_width.TabIndex = 2;
            lbl_frame_width.Tag = "";
            lbl_frame_width.Text = "Breite";
            // 
            // lbl_frame_thick
            // 
            lbl_frame_thick.AutoSize = true;
            lbl_frame_thick.Location = new System.Drawing.Point(6, 45);
            lbl_frame_thick.Name = "lbl_frame_thick";
            lbl_frame_thick.Size = new System.Drawing.Size(35, 13);
            lbl_frame_thick.TabIndex = 0;
            lbl_frame_thick.Tag = "";
            lbl_frame_thick.Text = "Dicke";
            // 
            // tb_frame_vt
            // 
            tb_frame_vt.Location = new System.Drawing.Point(164, 93);
            tb_frame_vt.Name = "tb_frame_vt";
            tb_frame_vt.Size = new System.Drawing.Size(81, 20);
            tb_frame_vt.TabIndex = 5;
            tb_frame_vt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_vt.Validating += tb_frame_vt_Validating;
            // 
            // tb_frame_width
            // 
            tb_frame_width.Location = new System.Drawing.Point(164, 67);
            tb_frame_width.Name = "tb_frame_width";
            tb_frame_width.Size = new System.Drawing.Size(81, 20);
            tb_frame_width.TabIndex = 3;
            tb_frame_width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_width.Validating += tb_frame_width_Validating;
            // 
            // tb_frame_thick
            // 
            tb_frame_thick.Location = new System.Drawing.Point(164, 42);
            tb_frame_thick.Name = "tb_frame_thick";
            tb_frame_thick.Size = new System.Drawing.Size(81, 20);
            tb_frame_thick.TabIndex = 1;
            tb_frame_thick.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_thick.Validating += tb_frame_thick_Validating;
            // 
            // gb12
            // 
            gb12.Controls.Add(lbl_frame_sash);
            gb12.Controls.Add(tb_frame_sash);
            gb12.Controls.Add(lbl_frame_bar);
            gb12.Controls.Add(lbl_frame_fix);
            gb12.Controls.Add(lbl_frame_door);
            gb12.Controls.Add(lbl_frame_bottom);
            gb12.Controls.Add(tb_frame_bar);
            gb12.Controls.Add(tb_frame_fix);
            gb12.Controls.Add(tb_frame_door);
            gb12.Controls.Add(tb_frame_bottom);
            gb12.Location = new System.Drawing.Point(10, 15);
            gb12.Name = "gb12";
            gb12.Size = new System.Drawing.Size(298, 152);
            gb12.TabIndex = 3;
            gb12.TabStop = false;
            gb12.Tag = "";
            gb12.Text = "Falztiefe";
            // 
            // lbl_frame_sash
            // 
            lbl_frame_sash.AutoSize = true;
            lbl_frame_sash.Location = new System.Drawing.Point(13, 22);
            lbl_frame_sash.Name = "lbl_frame_sash";
            lbl_frame_sash.Size = new System.Drawing.Size(49, 13);
            lbl_frame_sash.TabIndex = 8;
            lbl_frame_sash.Tag = "";
            lbl_frame_sash.Text = "zu Flügel";
            // 
            // tb_frame_sash
            // 
            tb_frame_sash.Location = new System.Drawing.Point(168, 19);
            tb_frame_sash.Name = "tb_frame_sash";
            tb_frame_sash.Size = new System.Drawing.Size(81, 20);
            tb_frame_sash.TabIndex = 9;
            tb_frame_sash.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_sash.Validating += tb_frame_sash_Validating;
            // 
            // lbl_frame_bar
            // 
            lbl_frame_bar.AutoSize = true;
            lbl_frame_bar.Location = new System.Drawing.Point(13, 125);
            lbl_frame_bar.Name = "lbl_frame_bar";
            lbl_frame_bar.Size = new System.Drawing.Size(123, 13);
            lbl_frame_bar.TabIndex = 6;
            lbl_frame_bar.Tag = "";
            lbl_frame_bar.Text = "Glasfalz Rahmensprosse";
            // 
            // lbl_frame_fix
            // 
            lbl_frame_fix.AutoSize = true;
            lbl_frame_fix.Location = new System.Drawing.Point(13, 99);
            lbl_frame_fix.Name = "lbl_frame_fix";
            lbl_frame_fix.Size = new System.Drawing.Size(87, 13);
            lbl_frame_fix.TabIndex = 4;
            lbl_frame_fix.Tag = "";
            lbl_frame_fix.Text = "Glasfalz Rahmen";
            // 
            // lbl_frame_door
            // 
            lbl_frame_door.AutoSize = true;
            lbl_frame_door.Location = new System.Drawing.Point(13, 73);
            lbl_frame_door.Name = "lbl_frame_door";
            lbl_frame_door.Size = new System.Drawing.Size(92, 13);
            lbl_frame_door.TabIndex = 2;
            lbl_frame_door.Tag = "";
            lbl_frame_door.Text = "zu Türflügel unten";
            // 
            // lbl_frame_bottom
            // 
            lbl_frame_bottom.AutoSize = true;
            lbl_frame_bottom.Location = new System.Drawing.Point(13, 48);
            lbl_frame_bottom.Name = "lbl_frame_bottom";
            lbl_frame_bottom.Size = new System.Drawing.Size(79, 13);
            lbl_frame_bottom.TabIndex = 0;
            lbl_frame_bottom.Tag = "";
            lbl_frame_bottom.Text = "zu Flügel unten";
            // 
            // tb_frame_bar
            // 
            tb_frame_bar.Location = new System.Drawing.Point(168, 122);
            tb_frame_bar.Name = "tb_frame_bar";
            tb_frame_bar.Size = new System.Drawing.Size(81, 20);
            tb_frame_bar.TabIndex = 7;
            tb_frame_bar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_bar.Validating += tb_frame_bar_Validating;
            // 
            // tb_frame_fix
            // 
            tb_frame_fix.Location = new System.Drawing.Point(168, 96);
            tb_frame_fix.Name = "tb_frame_fix";
            tb_frame_fix.Size = new System.Drawing.Size(81, 20);
            tb_frame_fix.TabIndex = 5;
            tb_frame_fix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_fix.Validating += tb_frame_fix_Validating;
            // 
            // tb_frame_door
            // 
            tb_frame_door.Location = new System.Drawing.Point(168, 70);
            tb_frame_door.Name = "tb_frame_door";
            tb_frame_door.Size = new System.Drawing.Size(81, 20);
            tb_frame_door.TabIndex = 3;
            tb_frame_door.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_door.Validating += tb_frame_door_Validating;
            // 
            // tb_frame_bottom
            // 
            tb_frame_bottom.Location = new System.Drawing.Point(168, 45);
            tb_frame_bottom.Name = "tb_frame_bottom";
            tb_frame_bottom.Size = new System.Drawing.Size(81, 20);
            tb_frame_bottom.TabIndex = 1;
            tb_frame_bottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_frame_bottom.Validating += tb_frame_bottom_Validating;
            // 
            // mp_sash
            // 
            mp_sash.AutoSize = true;
            mp_sash.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mp_sash.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            mp_sash.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_sash.InternalButton.Image = (System.Drawing.Image)resources.GetObject("mp_sash.InternalButton.Image");
            mp_sash.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            mp_sash.InternalButton.Location = new System.Drawing.Point(26, 0);
            mp_sash.InternalButton.Name = "InternalButton";
            mp_sash.InternalButton.Size = new System.Drawing.Size(313, 23);
            mp_sash.InternalButton.TabIndex = 0;
            mp_sash.InternalButton.Tag = "btn_sash";
            mp_sash.InternalButton.Text = "Flügel";
            mp_sash.InternalButton.UseVisualStyleBackColor = true;
            mp_sash.InternalButton.Click += mp_sash_InternalButton_Click;
            // 
            // 
            // 
            mp_sash.InternalGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_sash.InternalGroupBox.Controls.Add(lbl_sash_frame);
            mp_sash.InternalGroupBox.Controls.Add(tb_sash_frame);
            mp_sash.InternalGroupBox.Controls.Add(lbl_sash_bar);
            mp_sash.InternalGroupBox.Controls.Add(lbl_sash_fix);
            mp_sash.InternalGroupBox.Controls.Add(lbl_sash_door);
            mp_sash.InternalGroupBox.Controls.Add(lbl_sash_bottom);
            mp_sash.InternalGroupBox.Controls.Add(tb_sash_bar);
            mp_sash.InternalGroupBox.Controls.Add(tb_sash_fix);
            mp_sash.InternalGroupBox.Controls.Add(tb_sash_door);
            mp_sash.InternalGroupBox.Controls.Add(tb_sash_bottom);
            mp_sash.InternalGroupBox.Location = new System.Drawing.Point(26, 26);
            mp_sash.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            mp_sash.InternalGroupBox.Name = "InternalGroupBox";
            mp_sash.InternalGroupBox.Size = new System.Drawing.Size(313, 157);
            mp_sash.InternalGroupBox.TabIndex = 1;
            mp_sash.InternalGroupBox.TabStop = false;
            mp_sash.InternalGroupBox.Tag = "gb_ig1";
            mp_sash.InternalGroupBox.Text = "Falztiefe";
            mp_sash.InternalGroupBox.Visible = false;
            mp_sash.Location = new System.Drawing.Point(700, 3);
            mp_sash.Name = "mp_sash";
            mp_sash.Size = new System.Drawing.Size(342, 186);
            mp_sash.TabIndex = 4;
            // 
            // lbl_sash_frame
            // 
            lbl_sash_frame.AutoSize = true;
            lbl_sash_frame.Location = new System.Drawing.Point(22, 24);
            lbl_sash_frame.Name = "lbl_sash_frame";
            lbl_sash_frame.Size = new System.Drawing.Size(61, 13);
            lbl_sash_frame.TabIndex = 18;
            lbl_sash_frame.Tag = "";
            lbl_sash_frame.Text = "zu Rahmen";
            // 
            // tb_sash_frame
            // 
            tb_sash_frame.Location = new System.Drawing.Point(177, 21);
            tb_sash_frame.Name = "tb_sash_frame";
            tb_sash_frame.Size = new System.Drawing.Size(81, 20);
            tb_sash_frame.TabIndex = 19;
            tb_sash_frame.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_sash_frame.Validating += tb_sash_frame_Validating;
            // 
            // lbl_sash_bar
            // 
            lbl_sash_bar.AutoSize = true;
            lbl_sash_bar.Location = new System.Drawing.Point(22, 127);
            lbl_sash_bar.Name = "lbl_sash_bar";
            lbl_sash_bar.Size = new System.Drawing.Size(111, 13);
            lbl_sash_bar.TabIndex = 16;
            lbl_sash_bar.Tag = "";
            lbl_sash_bar.Text = "Glasfalz Flügelsprosse";
            // 
            // lbl_sash_fix
            // 
            lbl_sash_fix.AutoSize = true;
            lbl_sash_fix.Location = new System.Drawing.Point(22, 101);
            lbl_sash_fix.Name = "lbl_sash_fix";
            lbl_sash_fix.Size = new System.Drawing.Size(75, 13);
            lbl_sash_fix.TabIndex = 14;
            lbl_sash_fix.Tag = "";
            lbl_sash_fix.Text = "Glasfalz Flügel";
            // 
            // lbl_sash_door
            // 
            lbl_sash_door.AutoSize = true;
            lbl_sash_door.Location = new System.Drawing.Point(22, 75);
            lbl_sash_door.Name = "lbl_sash_door";
            lbl_sash_door.Size = new System.Drawing.Size(102, 13);
            lbl_sash_door.TabIndex = 12;
            lbl_sash_door.Tag = "";
            lbl_sash_door.Text = "zu Türrahmen unten";
            // 
            // lbl_sash_bottom
            // 
            lbl_sash_bottom.AutoSize = true;
            lbl_sash_bottom.Location = new System.Drawing.Point(22, 50);
            lbl_sash_bottom.Name = "lbl_sash_bottom";
            lbl_sash_bottom.Size = new System.Drawing.Size(91, 13);
            lbl_sash_bottom.TabIndex = 10;
            lbl_sash_bottom.Tag = "";
            lbl_sash_bottom.Text = "zu Rahmen unten";
            // 
            // tb_sash_bar
            // 
            tb_sash_bar.Location = new System.Drawing.Point(177, 124);
            tb_sash_bar.Name = "tb_sash_bar";
            tb_sash_bar.Size = new System.Drawing.Size(81, 20);
            tb_sash_bar.TabIndex = 17;
            tb_sash_bar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_sash_bar.Validating += tb_sash_bar_Validating;
            // 
            // tb_sash_fix
            // 
            tb_sash_fix.Location = new System.Drawing.Point(177, 98);
            tb_sash_fix.Name = "tb_sash_fix";
            tb_sash_fix.Size = new System.Drawing.Size(81, 20);
            tb_sash_fix.TabIndex = 15;
            tb_sash_fix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_sash_fix.Validating += tb_sash_fix_Validating;
            // 
            // tb_sash_door
            // 
            tb_sash_door.Location = new System.Drawing.Point(177, 72);
            tb_sash_door.Name = "tb_sash_door";
            tb_sash_door.Size = new System.Drawing.Size(81, 20);
            tb_sash_door.TabIndex = 13;
            tb_sash_door.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_sash_door.Validating += tb_sash_door_Validating;
            // 
            // tb_sash_bottom
            // 
            tb_sash_bottom.Location = new System.Drawing.Point(177, 47);
            tb_sash_bottom.Name = "tb_sash_bottom";
            tb_sash_bottom.Size = new System.Drawing.Size(81, 20);
            tb_sash_bottom.TabIndex = 11;
            tb_sash_bottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_sash_bottom.Validating += tb_sash_bottom_Validating;
            // 
            // mp_infill
            // 
            mp_infill.AutoSize = true;
            mp_infill.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mp_infill.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            mp_infill.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_infill.InternalButton.Image = (System.Drawing.Image)resources.GetObject("mp_infill.InternalButton.Image");
            mp_infill.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            mp_infill.InternalButton.Location = new System.Drawing.Point(26, 0);
            mp_infill.InternalButton.Name = "InternalButton";
            mp_infill.InternalButton.Size = new System.Drawing.Size(313, 23);
            mp_infill.InternalButton.TabIndex = 0;
            mp_infill.InternalButton.Tag = "btn_infill";
            mp_infill.InternalButton.Text = "Füllung";
            mp_infill.InternalButton.UseVisualStyleBackColor = true;
            mp_infill.InternalButton.Click += mp_infill_InternalButton_Click;
            // 
            // 
            // 
            mp_infill.InternalGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            mp_infill.InternalGroupBox.Controls.Add(lbl_infill_thick);
            mp_infill.InternalGroupBox.Controls.Add(tb_infill_thick);
            mp_infill.InternalGroupBox.Controls.Add(lbl_infill_vt);
            mp_infill.InternalGroupBox.Controls.Add(lbl_infill_inset);
            mp_infill.InternalGroupBox.Controls.Add(tb_infill_vt);
            mp_infill.InternalGroupBox.Controls.Add(tb_infill_inset);
            mp_infill.InternalGroupBox.Location = new System.Drawing.Point(26, 26);
            mp_infill.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            mp_infill.InternalGroupBox.Name = "InternalGroupBox";
            mp_infill.InternalGroupBox.Size = new System.Drawing.Size(313, 103);
            mp_infill.InternalGroupBox.TabIndex = 1;
            mp_infill.InternalGroupBox.TabStop = false;
            mp_infill.InternalGroupBox.Tag = "gb_ig2";
            mp_infill.InternalGroupBox.Text = "Füllung";
            mp_infill.InternalGroupBox.Visible = false;
            mp_infill.Location = new System.Drawing.Point(700, 195);
            mp_infill.Name = "mp_infill";
            mp_infill.Size = new System.Drawing.Size(360, 132);
            mp_infill.TabIndex = 2;
            // 
            // lbl_infill_thick
            // 
            lbl_infill_thick.AutoSize = true;
            lbl_infill_thick.Location = new System.Drawing.Point(22, 23);
            lbl_infill_thick.Name = "lbl_infill_thick";
            lbl_infill_thick.Size = new System.Drawing.Size(35, 13);
            lbl_infill_thick.TabIndex = 24;
            lbl_infill_thick.Tag = "";
            lbl_infill_thick.Text = "Dicke";
            // 
            // tb_infill_thick
            // 
            tb_infill_thick.Location = new System.Drawing.Point(177, 20);
            tb_infill_thick.Name = "tb_infill_thick";
            tb_infill_thick.Size = new System.Drawing.Size(81, 20);
            tb_infill_thick.TabIndex = 25;
            tb_infill_thick.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_infill_thick.Validating += tb_infill_thick_Validating;
            // 
            // lbl_infill_vt
            // 
            lbl_infill_vt.AutoSize = true;
            lbl_infill_vt.Location = new System.Drawing.Point(22, 74);
            lbl_infill_vt.Name = "lbl_infill_vt";
            lbl_infill_vt.Size = new System.Drawing.Size(42, 13);
            lbl_infill_vt.TabIndex = 22;
            lbl_infill_vt.Tag = "";
            lbl_infill_vt.Text = "Versatz";
            // 
            // lbl_infill_inset
            // 
            lbl_infill_inset.AutoSize = true;
            lbl_infill_inset.Location = new System.Drawing.Point(22, 49);
            lbl_infill_inset.Name = "lbl_infill_inset";
            lbl_infill_inset.Size = new System.Drawing.Size(48, 13);
            lbl_infill_inset.TabIndex = 20;
            lbl_infill_inset.Tag = "";
            lbl_infill_inset.Text = "Einstand";
            // 
            // tb_infill_vt
            // 
            tb_infill_vt.Location = new System.Drawing.Point(177, 71);
            tb_infill_vt.Name = "tb_infill_vt";
            tb_infill_vt.Size = new System.Drawing.Size(81, 20);
            tb_infill_vt.TabIndex = 23;
            tb_infill_vt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_infill_vt.Validating += tb_infill_vt_Validating;
            // 
            // tb_infill_inset
            // 
            tb_infill_inset.Location = new System.Drawing.Point(177, 46);
            tb_infill_inset.Name = "tb_infill_inset";
            tb_infill_inset.Size = new System.Drawing.Size(81, 20);
            tb_infill_inset.TabIndex = 21;
            tb_infill_inset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_infill_inset.Validating += tb_infill_inset_Validating;
            // 
            // tab_param
            // 
            tab_param.Controls.Add(groupBox1);
            tab_param.Controls.Add(gb8);
            tab_param.Location = new System.Drawing.Point(4, 22);
            tab_param.Name = "tab_param";
            tab_param.Padding = new System.Windows.Forms.Padding(3);
            tab_param.Size = new System.Drawing.Size(357, 533);
            tab_param.TabIndex = 1;
            tab_param.Text = "Parameter";
            tab_param.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(lb_obj_tab_param);
            groupBox1.Controls.Add(tb_vt);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(lbl_vt);
            groupBox1.Controls.Add(lbl_depth);
            groupBox1.Controls.Add(tb_depth);
            groupBox1.Location = new System.Drawing.Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(345, 348);
            groupBox1.TabIndex = 17;
            groupBox1.TabStop = false;
            groupBox1.Text = "Parameter";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(215, 164);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 13);
            label2.TabIndex = 16;
            label2.Tag = "";
            label2.Text = "mm";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(215, 136);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(23, 13);
            label1.TabIndex = 15;
            label1.Tag = "";
            label1.Text = "mm";
            // 
            // lb_obj_tab_param
            // 
            lb_obj_tab_param.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            lb_obj_tab_param.Location = new System.Drawing.Point(12, 19);
            lb_obj_tab_param.Name = "lb_obj_tab_param";
            lb_obj_tab_param.Size = new System.Drawing.Size(321, 108);
            lb_obj_tab_param.TabIndex = 14;
            lb_obj_tab_param.SelectedIndexChanged += lb_obj_tab_param_SelectedIndexChanged;
            // 
            // tb_vt
            // 
            tb_vt.Location = new System.Drawing.Point(128, 161);
            tb_vt.Name = "tb_vt";
            tb_vt.Size = new System.Drawing.Size(81, 20);
            tb_vt.TabIndex = 13;
            tb_vt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_vt.Validating += tb_vt_Validating;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(groupBox4);
            groupBox3.Controls.Add(groupBox2);
            groupBox3.Controls.Add(radio_7);
            groupBox3.Controls.Add(radio_0);
            groupBox3.Controls.Add(radio_1);
            groupBox3.Controls.Add(radio_5);
            groupBox3.Controls.Add(radio_2);
            groupBox3.Controls.Add(dp_img_okt1);
            groupBox3.Controls.Add(radio_3);
            groupBox3.Controls.Add(radio_4);
            groupBox3.Controls.Add(radio_6);
            groupBox3.Location = new System.Drawing.Point(11, 186);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(328, 153);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Tag = "";
            groupBox3.Text = "Profile";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(btn_over_equal);
            groupBox4.Controls.Add(lbl_over_unit);
            groupBox4.Controls.Add(tb_over);
            groupBox4.Location = new System.Drawing.Point(103, 84);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(219, 59);
            groupBox4.TabIndex = 21;
            groupBox4.TabStop = false;
            groupBox4.Text = "Überschlag";
            // 
            // btn_over_equal
            // 
            btn_over_equal.Location = new System.Drawing.Point(128, 21);
            btn_over_equal.Name = "btn_over_equal";
            btn_over_equal.Size = new System.Drawing.Size(81, 23);
            btn_over_equal.TabIndex = 21;
            btn_over_equal.Tag = "";
            btn_over_equal.Text = "Alle gleich";
            btn_over_equal.UseVisualStyleBackColor = true;
            btn_over_equal.Click += btn_over_equal_Click;
            // 
            // lbl_over_unit
            // 
            lbl_over_unit.AutoSize = true;
            lbl_over_unit.Location = new System.Drawing.Point(101, 27);
            lbl_over_unit.Name = "lbl_over_unit";
            lbl_over_unit.Size = new System.Drawing.Size(23, 13);
            lbl_over_unit.TabIndex = 20;
            lbl_over_unit.Tag = "";
            lbl_over_unit.Text = "mm";
            // 
            // tb_over
            // 
            tb_over.Location = new System.Drawing.Point(14, 24);
            tb_over.Name = "tb_over";
            tb_over.Size = new System.Drawing.Size(81, 20);
            tb_over.TabIndex = 19;
            tb_over.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_over.Validating += tb_over_Validating;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(btn_width_equal);
            groupBox2.Controls.Add(lbl_width_unit);
            groupBox2.Controls.Add(tb_width);
            groupBox2.Location = new System.Drawing.Point(103, 19);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(219, 59);
            groupBox2.TabIndex = 20;
            groupBox2.TabStop = false;
            groupBox2.Text = "Rahmenbreite";
            // 
            // btn_width_equal
            // 
            btn_width_equal.Location = new System.Drawing.Point(128, 21);
            btn_width_equal.Name = "btn_width_equal";
            btn_width_equal.Size = new System.Drawing.Size(81, 23);
            btn_width_equal.TabIndex = 21;
            btn_width_equal.Tag = "";
            btn_width_equal.Text = "Alle gleich";
            btn_width_equal.UseVisualStyleBackColor = true;
            btn_width_equal.Click += btn_width_equal_Click;
            // 
            // lbl_width_unit
            // 
            lbl_width_unit.AutoSize = true;
            lbl_width_unit.Location = new System.Drawing.Point(101, 27);
            lbl_width_unit.Name = "lbl_width_unit";
            lbl_width_unit.Size = new System.Drawing.Size(23, 13);
            lbl_width_unit.TabIndex = 20;
            lbl_width_unit.Tag = "";
            lbl_width_unit.Text = "mm";
            // 
            // tb_width
            // 
            tb_width.Location = new System.Drawing.Point(14, 24);
            tb_width.Name = "tb_width";
            tb_width.Size = new System.Drawing.Size(81, 20);
            tb_width.TabIndex = 19;
            tb_width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_width.Validating += tb_width_Validating;
            // 
            // radio_7
            // 
            radio_7.AutoSize = true;
            radio_7.Location = new System.Drawing.Point(10, 110);
            radio_7.Name = "radio_7";
            radio_7.Size = new System.Drawing.Size(14, 13);
            radio_7.TabIndex = 15;
            radio_7.TabStop = true;
            radio_7.UseVisualStyleBackColor = true;
            radio_7.Click += radio_7_Click;
            // 
            // radio_0
            // 
            radio_0.AutoSize = true;
            radio_0.Location = new System.Drawing.Point(43, 110);
            radio_0.Name = "radio_0";
            radio_0.Size = new System.Drawing.Size(14, 13);
            radio_0.TabIndex = 14;
            radio_0.TabStop = true;
            radio_0.UseVisualStyleBackColor = true;
            radio_0.Click += radio_0_Click;
            // 
            // radio_1
            // 
            radio_1.AutoSize = true;
            radio_1.Location = new System.Drawing.Point(76, 110);
            radio_1.Name = "radio_1";
            radio_1.Size = new System.Drawing.Size(14, 13);
            radio_1.TabIndex = 13;
            radio_1.TabStop = true;
            radio_1.UseVisualStyleBackColor = true;
            radio_1.Click += radio_1_Click;
            // 
            // radio_5
            // 
            radio_5.AutoSize = true;
            radio_5.Location = new System.Drawing.Point(10, 45);
            radio_5.Name = "radio_5";
            radio_5.Size = new System.Drawing.Size(14, 13);
            radio_5.TabIndex = 9;
            radio_5.TabStop = true;
            radio_5.UseVisualStyleBackColor = true;
            radio_5.Click += radio_5_Click;
            // 
            // radio_2
            // 
            radio_2.AutoSize = true;
            radio_2.Location = new System.Drawing.Point(76, 77);
            radio_2.Name = "radio_2";
            radio_2.Size = new System.Drawing.Size(14, 13);
            radio_2.TabIndex = 12;
            radio_2.TabStop = true;
            radio_2.UseVisualStyleBackColor = true;
            radio_2.Click += radio_2_Click;
            // 
            // dp_img_okt1
            // 
            dp_img_okt1.BackColor = System.Drawing.SystemColors.Control;
            dp_img_okt1.Cursor = System.Windows.Forms.Cursors.Default;
            dp_img_okt1.Location = new System.Drawing.Point(30, 64);
            dp_img_okt1.Name = "dp_img_okt1";
            dp_img_okt1.Size = new System.Drawing.Size(40, 40);
            ((System.Windows.Forms.PictureBox)dp_img_okt1).TabIndex = 7;
            ((System.Windows.Forms.PictureBox)dp_img_okt1).TabStop = false;
            // 
            // radio_3
            // 
            radio_3.AutoSize = true;
            radio_3.Location = new System.Drawing.Point(76, 45);
            radio_3.Name = "radio_3";
            radio_3.Size = new System.Drawing.Size(14, 13);
            radio_3.TabIndex = 11;
            radio_3.TabStop = true;
            radio_3.UseVisualStyleBackColor = true;
            radio_3.Click += radio_3_Click;
            // 
            // radio_4
            // 
            radio_4.AutoSize = true;
            radio_4.Location = new System.Drawing.Point(43, 45);
            radio_4.Name = "radio_4";
            radio_4.Size = new System.Drawing.Size(14, 13);
            radio_4.TabIndex = 8;
            radio_4.TabStop = true;
            radio_4.UseVisualStyleBackColor = true;
            radio_4.Click += radio_4_Click;
            // 
            // radio_6
            // 
            radio_6.AutoSize = true;
            radio_6.Location = new System.Drawing.Point(10, 77);
            radio_6.Name = "radio_6";
            radio_6.Size = new System.Drawing.Size(14, 13);
            radio_6.TabIndex = 10;
            radio_6.TabStop = true;
            radio_6.UseVisualStyleBackColor = true;
            radio_6.Click += radio_6_Click;
            // 
            // lbl_vt
            // 
            lbl_vt.AutoSize = true;
            lbl_vt.Location = new System.Drawing.Point(70, 164);
            lbl_vt.Name = "lbl_vt";
            lbl_vt.Size = new System.Drawing.Size(42, 13);
            lbl_vt.TabIndex = 12;
            lbl_vt.Tag = "";
            lbl_vt.Text = "Versatz";
            // 
            // lbl_depth
            // 
            lbl_depth.AutoSize = true;
            lbl_depth.Location = new System.Drawing.Point(70, 136);
            lbl_depth.Name = "lbl_depth";
            lbl_depth.Size = new System.Drawing.Size(31, 13);
            lbl_depth.TabIndex = 10;
            lbl_depth.Tag = "";
            lbl_depth.Text = "Tiefe";
            // 
            // tb_depth
            // 
            tb_depth.Location = new System.Drawing.Point(128, 133);
            tb_depth.Name = "tb_depth";
            tb_depth.Size = new System.Drawing.Size(81, 20);
            tb_depth.TabIndex = 11;
            tb_depth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_depth.Validating += tb_depth_Validating;
            // 
            // gb8
            // 
            gb8.Controls.Add(btn_take);
            gb8.Controls.Add(lb_cogenial);
            gb8.Location = new System.Drawing.Point(6, 360);
            gb8.Name = "gb8";
            gb8.Size = new System.Drawing.Size(345, 161);
            gb8.TabIndex = 1;
            gb8.TabStop = false;
            gb8.Text = "Gleichartig";
            // 
            // btn_take
            // 
            btn_take.Location = new System.Drawing.Point(239, 132);
            btn_take.Name = "btn_take";
            btn_take.Size = new System.Drawing.Size(100, 23);
            btn_take.TabIndex = 8;
            btn_take.Tag = "";
            btn_take.Text = "Übernehmen...";
            btn_take.UseVisualStyleBackColor = true;
            btn_take.Click += btn_take_Click;
            // 
            // lb_cogenial
            // 
            lb_cogenial.FormattingEnabled = true;
            lb_cogenial.Location = new System.Drawing.Point(12, 18);
            lb_cogenial.Name = "lb_cogenial";
            lb_cogenial.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lb_cogenial.Size = new System.Drawing.Size(327, 108);
            lb_cogenial.TabIndex = 0;
            lb_cogenial.SelectedIndexChanged += lb_cogenial_SelectedIndexChanged;
            // 
            // tab_main
            // 
            tab_main.Controls.Add(gb4);
            tab_main.Controls.Add(gb2);
            tab_main.Location = new System.Drawing.Point(4, 22);
            tab_main.Name = "tab_main";
            tab_main.Padding = new System.Windows.Forms.Padding(3);
            tab_main.Size = new System.Drawing.Size(357, 533);
            tab_main.TabIndex = 0;
            tab_main.Text = "Element";
            tab_main.UseVisualStyleBackColor = true;
            // 
            // gb4
            // 
            gb4.Controls.Add(btn_fld_cut);
            gb4.Controls.Add(radio_fld_var);
            gb4.Controls.Add(radio_fld_v);
            gb4.Controls.Add(radio_fld_h);
            gb4.Controls.Add(radio_fld_g);
            gb4.Location = new System.Drawing.Point(6, 284);
            gb4.Name = "gb4";
            gb4.Size = new System.Drawing.Size(342, 123);
            gb4.TabIndex = 2;
            gb4.TabStop = false;
            gb4.Text = "Zuschnitt";
            // 
            // btn_fld_cut
            // 
            btn_fld_cut.Location = new System.Drawing.Point(300, 89);
            btn_fld_cut.Name = "btn_fld_cut";
            btn_fld_cut.Size = new System.Drawing.Size(36, 23);
            btn_fld_cut.TabIndex = 4;
            btn_fld_cut.Text = "...";
            btn_fld_cut.UseVisualStyleBackColor = true;
            btn_fld_cut.Click += btn_fld_cut_Click;
            // 
            // radio_fld_var
            // 
            radio_fld_var.AutoSize = true;
            radio_fld_var.Location = new System.Drawing.Point(20, 92);
            radio_fld_var.Name = "radio_fld_var";
            radio_fld_var.Size = new System.Drawing.Size(84, 17);
            radio_fld_var.TabIndex = 3;
            radio_fld_var.TabStop = true;
            radio_fld_var.Text = "Verschieden";
            radio_fld_var.UseVisualStyleBackColor = true;
            radio_fld_var.Click += radio_fld_var_Click;
            // 
            // radio_fld_v
            // 
            radio_fld_v.AutoSize = true;
            radio_fld_v.Location = new System.Drawing.Point(20, 69);
            radio_fld_v.Name = "radio_fld_v";
            radio_fld_v.Size = new System.Drawing.Size(125, 17);
            radio_fld_v.TabIndex = 2;
            radio_fld_v.TabStop = true;
            radio_fld_v.Text = "Vertikal durchlaufend";
            radio_fld_v.UseVisualStyleBackColor = true;
            radio_fld_v.Click += radio_fld_v_Click;
            // 
            // radio_fld_h
            // 
            radio_fld_h.AutoSize = true;
            radio_fld_h.Location = new System.Drawing.Point(20, 46);
            radio_fld_h.Name = "radio_fld_h";
            radio_fld_h.Size = new System.Drawing.Size(137, 17);
            radio_fld_h.TabIndex = 1;
            radio_fld_h.TabStop = true;
            radio_fld_h.Text = "Horizontal durchlaufend";
            radio_fld_h.UseVisualStyleBackColor = true;
            radio_fld_h.Click += radio_fld_h_Click;
            // 
            // radio_fld_g
            // 
            radio_fld_g.AutoSize = true;
            radio_fld_g.Location = new System.Drawing.Point(20, 23);
            radio_fld_g.Name = "radio_fld_g";
            radio_fld_g.Size = new System.Drawing.Size(66, 17);
            radio_fld_g.TabIndex = 0;
            radio_fld_g.TabStop = true;
            radio_fld_g.Text = "Gehrung";
            radio_fld_g.UseVisualStyleBackColor = true;
            radio_fld_g.Click += radio_fld_g_Click;
            // 
            // gb2
            // 
            gb2.Controls.Add(gb3);
            gb2.Controls.Add(chk_mark);
            gb2.Controls.Add(lb_obj_tab_elem);
            gb2.Location = new System.Drawing.Point(6, 6);
            gb2.Name = "gb2";
            gb2.Size = new System.Drawing.Size(342, 272);
            gb2.TabIndex = 1;
            gb2.TabStop = false;
            gb2.Text = "Element";
            // 
            // gb3
            // 
            gb3.Controls.Add(cb_variant);
            gb3.Controls.Add(lbl_variant);
            gb3.Controls.Add(cb_field);
            gb3.Controls.Add(lbl_field);
            gb3.Controls.Add(chk_is_symbol);
            gb3.Controls.Add(chk_is_frame);
            gb3.Location = new System.Drawing.Point(12, 162);
            gb3.Name = "gb3";
            gb3.Size = new System.Drawing.Size(324, 98);
            gb3.TabIndex = 2;
            gb3.TabStop = false;
            gb3.Text = "Feld";
            // 
            // cb_variant
            // 
            cb_variant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_variant.FormattingEnabled = true;
            cb_variant.Location = new System.Drawing.Point(146, 69);
            cb_variant.Name = "cb_variant";
            cb_variant.Size = new System.Drawing.Size(172, 21);
            cb_variant.TabIndex = 5;
            cb_variant.SelectedIndexChanged += cb_variant_SelectedIndexChanged;
            // 
            // lbl_variant
            // 
            lbl_variant.AutoSize = true;
            lbl_variant.Location = new System.Drawing.Point(26, 72);
            lbl_variant.Name = "lbl_variant";
            lbl_variant.Size = new System.Drawing.Size(42, 13);
            lbl_variant.TabIndex = 4;
            lbl_variant.Tag = "";
            lbl_variant.Text = "Teilung";
            // 
            // cb_field
            // 
            cb_field.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cb_field.FormattingEnabled = true;
            cb_field.Location = new System.Drawing.Point(146, 42);
            cb_field.Name = "cb_field";
            cb_field.Size = new System.Drawing.Size(172, 21);
            cb_field.TabIndex = 3;
            cb_field.SelectedIndexChanged += cb_field_SelectedIndexChanged;
            // 
            // lbl_field
            // 
            lbl_field.AutoSize = true;
            lbl_field.Location = new System.Drawing.Point(26, 45);
            lbl_field.Name = "lbl_field";
            lbl_field.Size = new System.Drawing.Size(25, 13);
            lbl_field.TabIndex = 2;
            lbl_field.Tag = "";
            lbl_field.Text = "Typ";
            // 
            // chk_is_symbol
            // 
            chk_is_symbol.AutoSize = true;
            chk_is_symbol.Location = new System.Drawing.Point(159, 19);
            chk_is_symbol.Name = "chk_is_symbol";
            chk_is_symbol.Size = new System.Drawing.Size(78, 17);
            chk_is_symbol.TabIndex = 1;
            chk_is_symbol.Text = "Feldsymbol";
            chk_is_symbol.UseVisualStyleBackColor = true;
            chk_is_symbol.CheckedChanged += chk_is_symbol_CheckedChanged;
            // 
            // chk_is_frame
            // 
            chk_is_frame.AutoSize = true;
            chk_is_frame.Location = new System.Drawing.Point(8, 19);
            chk_is_frame.Name = "chk_is_frame";
            chk_is_frame.Size = new System.Drawing.Size(66, 17);
            chk_is_frame.TabIndex = 0;
            chk_is_frame.Text = "Rahmen";
            chk_is_frame.UseVisualStyleBackColor = true;
            chk_is_frame.CheckedChanged += chk_is_frame_CheckedChanged;
            // 
            // chk_mark
            // 
            chk_mark.AutoSize = true;
            chk_mark.Location = new System.Drawing.Point(13, 138);
            chk_mark.Name = "chk_mark";
            chk_mark.Size = new System.Drawing.Size(73, 17);
            chk_mark.TabIndex = 1;
            chk_mark.Text = "Markieren";
            chk_mark.UseVisualStyleBackColor = true;
            chk_mark.CheckedChanged += chk_mark_CheckedChanged;
            // 
            // lb_obj_tab_elem
            // 
            lb_obj_tab_elem.Location = new System.Drawing.Point(13, 18);
            lb_obj_tab_elem.Name = "lb_obj_tab_elem";
            lb_obj_tab_elem.Size = new System.Drawing.Size(323, 108);
            lb_obj_tab_elem.TabIndex = 0;
            lb_obj_tab_elem.SelectedIndexChanged += lb_obj_tab_elem_SelectedIndexChanged;
            // 
            // TabCtrl
            // 
            TabCtrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            TabCtrl.Controls.Add(tab_main);
            TabCtrl.Controls.Add(tab_param);
            TabCtrl.Controls.Add(tab_axis);
            TabCtrl.Controls.Add(tab_setting);
            TabCtrl.Controls.Add(tab_admin);
            TabCtrl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            TabCtrl.Location = new System.Drawing.Point(437, 12);
            TabCtrl.Name = "TabCtrl";
            TabCtrl.SelectedIndex = 0;
            TabCtrl.Size = new System.Drawing.Size(365, 559);
            TabCtrl.TabIndex = 3;
            TabCtrl.SelectedIndexChanged += TabCtrl_SelectedIndexChanged;
            // 
            // ElemDlg_Elevation
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(809, 609);
            Controls.Add(btn_elem_plus);
            Controls.Add(gb1);
            Controls.Add(lbl_msg);
            Controls.Add(dp_img);
            Controls.Add(TabCtrl);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(825, 647);
            Name = "ElemDlg_Elevation";
            Text = "Element";
            Controls.SetChildIndex(TabCtrl, 0);
            Controls.SetChildIndex(dp_img, 0);
            Controls.SetChildIndex(lbl_msg, 0);
            Controls.SetChildIndex(gb1, 0);
            Controls.SetChildIndex(btn_elem_plus, 0);
            Controls.SetChildIndex(panel4, 0);
            panel4.ResumeLayout(false);
            gb1.ResumeLayout(false);
            gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dp_img).EndInit();
            tab_admin.ResumeLayout(false);
            gb_prop.ResumeLayout(false);
            gb_prop.PerformLayout();
            tab_axis.ResumeLayout(false);
            gb9.ResumeLayout(false);
            gb9.PerformLayout();
            gb11.ResumeLayout(false);
            gb11.PerformLayout();
            gb10.ResumeLayout(false);
            gb10.PerformLayout();
            tab_setting.ResumeLayout(false);
            athFlowLayoutForPopup1.ResumeLayout(false);
            athFlowLayoutForPopup1.PerformLayout();
            mp_draw.InternalGroupBox.ResumeLayout(false);
            mp_draw.InternalGroupBox.PerformLayout();
            mp_draw.ResumeLayout(false);
            mp_label.InternalGroupBox.ResumeLayout(false);
            mp_label.InternalGroupBox.PerformLayout();
            mp_label.ResumeLayout(false);
            mp_dim.InternalGroupBox.ResumeLayout(false);
            mp_dim.InternalGroupBox.PerformLayout();
            mp_dim.ResumeLayout(false);
            mp_frame.InternalGroupBox.ResumeLayout(false);
            mp_frame.ResumeLayout(false);
            gb13.ResumeLayout(false);
            gb13.PerformLayout();
            gb12.ResumeLayout(false);
            gb12.PerformLayout();
            mp_sash.InternalGroupBox.ResumeLayout(false);
            mp_sash.InternalGroupBox.PerformLayout();
            mp_sash.ResumeLayout(false);
            mp_infill.InternalGroupBox.ResumeLayout(false);
            mp_infill.InternalGroupBox.PerformLayout();
            mp_infill.ResumeLayout(false);
            tab_param.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dp_img_okt1).EndInit();
            gb8.ResumeLayout(false);
            tab_main.ResumeLayout(false);
            gb4.ResumeLayout(false);
            gb4.PerformLayout();
            gb2.ResumeLayout(false);
            gb2.PerformLayout();
            gb3.ResumeLayout(false);
            gb3.PerformLayout();
            TabCtrl.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
