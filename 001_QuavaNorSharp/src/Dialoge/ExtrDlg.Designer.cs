namespace QuavaNorSharp.Dialoge
{
   partial class ExtrDlg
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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtrDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.gb_geo = new System.Windows.Forms.GroupBox();
            this.lbl_area = new System.Windows.Forms.Label();
            this.lbl_volume = new System.Windows.Forms.Label();
            this.lbl_region = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.lbl_taper = new System.Windows.Forms.Label();
            this.tb_taper = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl_height = new System.Windows.Forms.Label();
            this.tb_height = new QuavaNorSharp.Controls.cplTextBox();
            this.gb_prop = new System.Windows.Forms.GroupBox();
            this.lbl_order = new System.Windows.Forms.Label();
            this.btn_order = new System.Windows.Forms.Button();
            this.lbl_mat = new System.Windows.Forms.Label();
            this.btn_mat_select = new System.Windows.Forms.Button();
            this.tb_label = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.btn_label_edit = new System.Windows.Forms.Button();
            this.cb_country = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl_label = new System.Windows.Forms.Label();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.gb_prop2 = new System.Windows.Forms.GroupBox();
            this.lbl_name = new QuavaNorSharp.Controls.CplNameLabel();
            this.lbl_folder = new System.Windows.Forms.Label();
            this.lbl_order2 = new System.Windows.Forms.Label();
            this.lbl_label2 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl100 = new System.Windows.Forms.Label();
            this.lbl_prodsys = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.btn_object = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_restore = new System.Windows.Forms.Button();
            this.btn_E = new System.Windows.Forms.RadioButton();
            this.btn_S = new System.Windows.Forms.RadioButton();
            this.btn_N = new System.Windows.Forms.RadioButton();
            this.btn_SW = new System.Windows.Forms.RadioButton();
            this.btn_W = new System.Windows.Forms.RadioButton();
            this.btn_0 = new System.Windows.Forms.RadioButton();
            this.btn_hatch = new QuavaNorSharp.Controls.CplHatchButton();
            this.btn_txtgen = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.btn_layer = new QuavaNorSharp.Controls.CplLayerButton();
            this.btn_NW = new System.Windows.Forms.RadioButton();
            this.btn_NE = new System.Windows.Forms.RadioButton();
            this.btn_SE = new System.Windows.Forms.RadioButton();
            this.displayImage1 = new QuavaNorSharp.Controls.CplDisplayImage();
            this.lbl_area_unit = new System.Windows.Forms.Label();
            this.lbl_volume_unit = new System.Windows.Forms.Label();
            this.lbl_region_unit = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb_geo.SuspendLayout();
            this.gb_prop.SuspendLayout();
            this.tab_admin.SuspendLayout();
            this.gb_prop2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(655, 534);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(519, 8);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(366, 518);
            this.TabCtrl.TabIndex = 1;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.gb_geo);
            this.tab_main.Controls.Add(this.gb_prop);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(358, 492);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // gb_geo
            // 
            this.gb_geo.Controls.Add(this.lbl_area_unit);
            this.gb_geo.Controls.Add(this.lbl_volume_unit);
            this.gb_geo.Controls.Add(this.lbl_region_unit);
            this.gb_geo.Controls.Add(this.lbl_area);
            this.gb_geo.Controls.Add(this.lbl_volume);
            this.gb_geo.Controls.Add(this.lbl_region);
            this.gb_geo.Controls.Add(this.lbl3);
            this.gb_geo.Controls.Add(this.lbl2);
            this.gb_geo.Controls.Add(this.lbl1);
            this.gb_geo.Controls.Add(this.lbl_taper);
            this.gb_geo.Controls.Add(this.tb_taper);
            this.gb_geo.Controls.Add(this.lbl_height);
            this.gb_geo.Controls.Add(this.tb_height);
            this.gb_geo.Location = new System.Drawing.Point(17, 170);
            this.gb_geo.Name = "gb_geo";
            this.gb_geo.Size = new System.Drawing.Size(322, 153);
            this.gb_geo.TabIndex = 1;
            this.gb_geo.TabStop = false;
            this.gb_geo.Text = "Geometrie";
            // 
            // lbl_area
            // 
            this.lbl_area.Location = new System.Drawing.Point(127, 124);
            this.lbl_area.Name = "lbl_area";
            this.lbl_area.Size = new System.Drawing.Size(81, 13);
            this.lbl_area.TabIndex = 9;
            this.lbl_area.Tag = "";
            this.lbl_area.Text = "c";
            this.lbl_area.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_volume
            // 
            this.lbl_volume.Location = new System.Drawing.Point(127, 98);
            this.lbl_volume.Name = "lbl_volume";
            this.lbl_volume.Size = new System.Drawing.Size(81, 13);
            this.lbl_volume.TabIndex = 7;
            this.lbl_volume.Tag = "";
            this.lbl_volume.Text = "b";
            this.lbl_volume.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_region
            // 
            this.lbl_region.Location = new System.Drawing.Point(127, 72);
            this.lbl_region.Name = "lbl_region";
            this.lbl_region.Size = new System.Drawing.Size(81, 13);
            this.lbl_region.TabIndex = 5;
            this.lbl_region.Tag = "";
            this.lbl_region.Text = "a";
            this.lbl_region.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(13, 124);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(59, 13);
            this.lbl3.TabIndex = 8;
            this.lbl3.Tag = "";
            this.lbl3.Text = "Oberfläche";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(13, 98);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(48, 13);
            this.lbl2.TabIndex = 6;
            this.lbl2.Tag = "";
            this.lbl2.Text = "Volumen";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(13, 72);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(65, 13);
            this.lbl1.TabIndex = 4;
            this.lbl1.Tag = "";
            this.lbl1.Text = "Grundfläche";
            // 
            // lbl_taper
            // 
            this.lbl_taper.AutoSize = true;
            this.lbl_taper.Location = new System.Drawing.Point(13, 47);
            this.lbl_taper.Name = "lbl_taper";
            this.lbl_taper.Size = new System.Drawing.Size(96, 13);
            this.lbl_taper.TabIndex = 2;
            this.lbl_taper.Tag = "";
            this.lbl_taper.Text = "Verjüngungswinkel";
            // 
            // tb_taper
            // 
            this.tb_taper.Location = new System.Drawing.Point(127, 44);
            this.tb_taper.Name = "tb_taper";
            this.tb_taper.Size = new System.Drawing.Size(81, 20);
            this.tb_taper.TabIndex = 3;
            this.tb_taper.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_taper.Validating += new System.ComponentModel.CancelEventHandler(this.tb_taper_Validating);
            // 
            // lbl_height
            // 
            this.lbl_height.AutoSize = true;
            this.lbl_height.Location = new System.Drawing.Point(13, 21);
            this.lbl_height.Name = "lbl_height";
            this.lbl_height.Size = new System.Drawing.Size(33, 13);
            this.lbl_height.TabIndex = 0;
            this.lbl_height.Tag = "";
            this.lbl_height.Text = "Höhe";
            // 
            // tb_height
            // 
            this.tb_height.Location = new System.Drawing.Point(127, 19);
            this.tb_height.Name = "tb_height";
            this.tb_height.Size = new System.Drawing.Size(81, 20);
            this.tb_height.TabIndex = 1;
            this.tb_height.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_height.Validating += new System.ComponentModel.CancelEventHandler(this.tb_height_Validating);
            // 
            // gb_prop
            // 
            this.gb_prop.Controls.Add(this.lbl_order);
            this.gb_prop.Controls.Add(this.btn_order);
            this.gb_prop.Controls.Add(this.lbl_mat);
            this.gb_prop.Controls.Add(this.btn_mat_select);
            this.gb_prop.Controls.Add(this.tb_label);
            this.gb_prop.Controls.Add(this.btn_label_edit);
            this.gb_prop.Controls.Add(this.cb_country);
            this.gb_prop.Controls.Add(this.lbl_label);
            this.gb_prop.Location = new System.Drawing.Point(17, 15);
            this.gb_prop.Name = "gb_prop";
            this.gb_prop.Size = new System.Drawing.Size(322, 149);
            this.gb_prop.TabIndex = 0;
            this.gb_prop.TabStop = false;
            this.gb_prop.Tag = "";
            this.gb_prop.Text = "Eigenschaften";
            // 
            // lbl_order
            // 
            this.lbl_order.Location = new System.Drawing.Point(126, 87);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(190, 13);
            this.lbl_order.TabIndex = 9;
            this.lbl_order.Text = "123";
            // 
            // btn_order
            // 
            this.btn_order.Location = new System.Drawing.Point(16, 81);
            this.btn_order.Name = "btn_order";
            this.btn_order.Size = new System.Drawing.Size(100, 23);
            this.btn_order.TabIndex = 8;
            this.btn_order.Tag = "";
            this.btn_order.Text = "Artikel...";
            this.btn_order.UseVisualStyleBackColor = true;
            this.btn_order.Click += new System.EventHandler(this.btn_order_Click);
            // 
            // lbl_mat
            // 
            this.lbl_mat.AutoSize = true;
            this.lbl_mat.Location = new System.Drawing.Point(126, 115);
            this.lbl_mat.Name = "lbl_mat";
            this.lbl_mat.Size = new System.Drawing.Size(24, 13);
            this.lbl_mat.TabIndex = 7;
            this.lbl_mat.Text = "mat";
            // 
            // btn_mat_select
            // 
            this.btn_mat_select.Location = new System.Drawing.Point(16, 110);
            this.btn_mat_select.Name = "btn_mat_select";
            this.btn_mat_select.Size = new System.Drawing.Size(100, 23);
            this.btn_mat_select.TabIndex = 6;
            this.btn_mat_select.Tag = "";
            this.btn_mat_select.Text = "Material...";
            this.btn_mat_select.UseVisualStyleBackColor = true;
            this.btn_mat_select.Click += new System.EventHandler(this.btn_mat_select_Click);
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(127, 52);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(185, 20);
            this.tb_label.TabIndex = 3;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(276, 21);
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
            this.cb_country.Location = new System.Drawing.Point(127, 23);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(143, 21);
            this.cb_country.TabIndex = 1;
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(13, 26);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(69, 13);
            this.lbl_label.TabIndex = 0;
            this.lbl_label.Tag = "";
            this.lbl_label.Text = "Bezeichnung";
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.gb_prop2);
            this.tab_admin.Controls.Add(this.btn_object);
            this.tab_admin.Controls.Add(this.btn_save);
            this.tab_admin.Controls.Add(this.btn_restore);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(358, 492);
            this.tab_admin.TabIndex = 1;
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // gb_prop2
            // 
            this.gb_prop2.Controls.Add(this.lbl_name);
            this.gb_prop2.Controls.Add(this.lbl_folder);
            this.gb_prop2.Controls.Add(this.lbl_order2);
            this.gb_prop2.Controls.Add(this.lbl_label2);
            this.gb_prop2.Controls.Add(this.lbl5);
            this.gb_prop2.Controls.Add(this.lbl4);
            this.gb_prop2.Controls.Add(this.lbl100);
            this.gb_prop2.Controls.Add(this.lbl_prodsys);
            this.gb_prop2.Location = new System.Drawing.Point(14, 14);
            this.gb_prop2.Name = "gb_prop2";
            this.gb_prop2.Size = new System.Drawing.Size(326, 139);
            this.gb_prop2.TabIndex = 8;
            this.gb_prop2.TabStop = false;
            this.gb_prop2.Tag = "";
            this.gb_prop2.Text = "Eigenschaften";
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(125, 32);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(43, 13);
            this.lbl_name.TabIndex = 7;
            this.lbl_name.Text = "prodsys";
            // 
            // lbl_folder
            // 
            this.lbl_folder.AutoSize = true;
            this.lbl_folder.Location = new System.Drawing.Point(12, 58);
            this.lbl_folder.Name = "lbl_folder";
            this.lbl_folder.Size = new System.Drawing.Size(39, 13);
            this.lbl_folder.TabIndex = 6;
            this.lbl_folder.Text = "Ordner";
            // 
            // lbl_order2
            // 
            this.lbl_order2.AutoSize = true;
            this.lbl_order2.Location = new System.Drawing.Point(125, 112);
            this.lbl_order2.Name = "lbl_order2";
            this.lbl_order2.Size = new System.Drawing.Size(13, 13);
            this.lbl_order2.TabIndex = 3;
            this.lbl_order2.Tag = "";
            this.lbl_order2.Text = "b";
            // 
            // lbl_label2
            // 
            this.lbl_label2.AutoSize = true;
            this.lbl_label2.Location = new System.Drawing.Point(125, 86);
            this.lbl_label2.Name = "lbl_label2";
            this.lbl_label2.Size = new System.Drawing.Size(13, 13);
            this.lbl_label2.TabIndex = 1;
            this.lbl_label2.Tag = "";
            this.lbl_label2.Text = "a";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(12, 112);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(36, 13);
            this.lbl5.TabIndex = 2;
            this.lbl5.Tag = "";
            this.lbl5.Text = "Artikel";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(12, 86);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(69, 13);
            this.lbl4.TabIndex = 0;
            this.lbl4.Tag = "";
            this.lbl4.Text = "Bezeichnung";
            // 
            // lbl100
            // 
            this.lbl100.AutoSize = true;
            this.lbl100.Location = new System.Drawing.Point(12, 32);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(35, 13);
            this.lbl100.TabIndex = 0;
            this.lbl100.Tag = "";
            this.lbl100.Text = "Name";
            // 
            // lbl_prodsys
            // 
            this.lbl_prodsys.AutoSize = true;
            this.lbl_prodsys.Location = new System.Drawing.Point(125, 58);
            this.lbl_prodsys.Name = "lbl_prodsys";
            this.lbl_prodsys.Size = new System.Drawing.Size(43, 13);
            this.lbl_prodsys.TabIndex = 5;
            this.lbl_prodsys.Text = "prodsys";
            // 
            // btn_object
            // 
            this.btn_object.Location = new System.Drawing.Point(235, 307);
            this.btn_object.Name = "btn_object";
            this.btn_object.Size = new System.Drawing.Size(105, 23);
            this.btn_object.TabIndex = 7;
            this.btn_object.Tag = "";
            this.btn_object.Text = "Objekt";
            this.btn_object.UseVisualStyleBackColor = true;
            this.btn_object.Click += new System.EventHandler(this.btn_object_Click);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(235, 278);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(105, 23);
            this.btn_save.TabIndex = 3;
            this.btn_save.Tag = "";
            this.btn_save.Text = "Speichern";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_restore
            // 
            this.btn_restore.Location = new System.Drawing.Point(235, 249);
            this.btn_restore.Name = "btn_restore";
            this.btn_restore.Size = new System.Drawing.Size(105, 23);
            this.btn_restore.TabIndex = 2;
            this.btn_restore.Tag = "";
            this.btn_restore.Text = "Holen";
            this.btn_restore.UseVisualStyleBackColor = true;
            this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
            // 
            // btn_E
            // 
            this.btn_E.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_E.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Right_b_2d;
            this.btn_E.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_E.Location = new System.Drawing.Point(10, 94);
            this.btn_E.Margin = new System.Windows.Forms.Padding(1);
            this.btn_E.Name = "btn_E";
            this.btn_E.Size = new System.Drawing.Size(40, 40);
            this.btn_E.TabIndex = 4;
            this.btn_E.Tag = "";
            this.btn_E.UseVisualStyleBackColor = true;
            this.btn_E.CheckedChanged += new System.EventHandler(this.btn_E_CheckedChanged);
            // 
            // btn_S
            // 
            this.btn_S.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_S.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front_b_2d;
            this.btn_S.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_S.Location = new System.Drawing.Point(10, 136);
            this.btn_S.Margin = new System.Windows.Forms.Padding(1);
            this.btn_S.Name = "btn_S";
            this.btn_S.Size = new System.Drawing.Size(40, 40);
            this.btn_S.TabIndex = 5;
            this.btn_S.Tag = "";
            this.btn_S.UseVisualStyleBackColor = true;
            this.btn_S.CheckedChanged += new System.EventHandler(this.btn_S_CheckedChanged);
            // 
            // btn_N
            // 
            this.btn_N.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_N.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Back_b_2d;
            this.btn_N.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_N.Location = new System.Drawing.Point(10, 178);
            this.btn_N.Margin = new System.Windows.Forms.Padding(1);
            this.btn_N.Name = "btn_N";
            this.btn_N.Size = new System.Drawing.Size(40, 40);
            this.btn_N.TabIndex = 6;
            this.btn_N.Tag = "";
            this.btn_N.UseVisualStyleBackColor = true;
            this.btn_N.CheckedChanged += new System.EventHandler(this.btn_N_CheckedChanged);
            // 
            // btn_SW
            // 
            this.btn_SW.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_SW.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
            this.btn_SW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_SW.Location = new System.Drawing.Point(10, 220);
            this.btn_SW.Margin = new System.Windows.Forms.Padding(1);
            this.btn_SW.Name = "btn_SW";
            this.btn_SW.Size = new System.Drawing.Size(40, 40);
            this.btn_SW.TabIndex = 7;
            this.btn_SW.Tag = "";
            this.btn_SW.UseVisualStyleBackColor = true;
            this.btn_SW.CheckedChanged += new System.EventHandler(this.btn_SW_CheckedChanged);
            // 
            // btn_W
            // 
            this.btn_W.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_W.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Left_b_2d;
            this.btn_W.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_W.Location = new System.Drawing.Point(10, 52);
            this.btn_W.Margin = new System.Windows.Forms.Padding(1);
            this.btn_W.Name = "btn_W";
            this.btn_W.Size = new System.Drawing.Size(40, 40);
            this.btn_W.TabIndex = 3;
            this.btn_W.Tag = "";
            this.btn_W.UseVisualStyleBackColor = true;
            this.btn_W.CheckedChanged += new System.EventHandler(this.btn_W_CheckedChanged);
            // 
            // btn_0
            // 
            this.btn_0.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_0.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Top_b_2d;
            this.btn_0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_0.Location = new System.Drawing.Point(10, 10);
            this.btn_0.Margin = new System.Windows.Forms.Padding(1);
            this.btn_0.Name = "btn_0";
            this.btn_0.Size = new System.Drawing.Size(40, 40);
            this.btn_0.TabIndex = 2;
            this.btn_0.Tag = "";
            this.btn_0.UseVisualStyleBackColor = true;
            this.btn_0.CheckedChanged += new System.EventHandler(this.btn_0_CheckedChanged);
            // 
            // btn_hatch
            // 
            this.btn_hatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_hatch.Image = global::QuavaNorSharp.Properties.Resources.Hatch_settings;
            this.btn_hatch.Location = new System.Drawing.Point(10, 444);
            this.btn_hatch.Margin = new System.Windows.Forms.Padding(1);
            this.btn_hatch.Name = "btn_hatch";
            this.btn_hatch.Size = new System.Drawing.Size(40, 40);
            this.btn_hatch.TabIndex = 12;
            this.btn_hatch.Tag = "";
            this.btn_hatch.UseVisualStyleBackColor = true;
            this.btn_hatch.Click += new System.EventHandler(this.btn_hatch_Click);
            // 
            // btn_txtgen
            // 
            this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_txtgen.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
            this.btn_txtgen.Location = new System.Drawing.Point(10, 486);
            this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_txtgen.Name = "btn_txtgen";
            this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.btn_txtgen.TabIndex = 13;
            this.btn_txtgen.Tag = "";
            this.btn_txtgen.UseVisualStyleBackColor = true;
            this.btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
            // 
            // btn_layer
            // 
            this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_layer.Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
            this.btn_layer.Location = new System.Drawing.Point(10, 402);
            this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.btn_layer.Name = "btn_layer";
            this.btn_layer.Size = new System.Drawing.Size(40, 40);
            this.btn_layer.TabIndex = 11;
            this.btn_layer.Tag = "";
            this.btn_layer.UseVisualStyleBackColor = true;
            this.btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
            // 
            // btn_NW
            // 
            this.btn_NW.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_NW.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_nw_b_3d;
            this.btn_NW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_NW.Location = new System.Drawing.Point(10, 346);
            this.btn_NW.Margin = new System.Windows.Forms.Padding(1);
            this.btn_NW.Name = "btn_NW";
            this.btn_NW.Size = new System.Drawing.Size(40, 40);
            this.btn_NW.TabIndex = 10;
            this.btn_NW.Tag = "";
            this.btn_NW.UseVisualStyleBackColor = true;
            this.btn_NW.CheckedChanged += new System.EventHandler(this.btn_NW_CheckedChanged);
            // 
            // btn_NE
            // 
            this.btn_NE.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_NE.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_ne_b_3d;
            this.btn_NE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_NE.Location = new System.Drawing.Point(10, 304);
            this.btn_NE.Margin = new System.Windows.Forms.Padding(1);
            this.btn_NE.Name = "btn_NE";
            this.btn_NE.Size = new System.Drawing.Size(40, 40);
            this.btn_NE.TabIndex = 9;
            this.btn_NE.Tag = "";
            this.btn_NE.UseVisualStyleBackColor = true;
            this.btn_NE.CheckedChanged += new System.EventHandler(this.btn_NE_CheckedChanged);
            // 
            // btn_SE
            // 
            this.btn_SE.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_SE.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_es_b_3d;
            this.btn_SE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_SE.Location = new System.Drawing.Point(10, 262);
            this.btn_SE.Margin = new System.Windows.Forms.Padding(1);
            this.btn_SE.Name = "btn_SE";
            this.btn_SE.Size = new System.Drawing.Size(40, 40);
            this.btn_SE.TabIndex = 8;
            this.btn_SE.Tag = "";
            this.btn_SE.UseVisualStyleBackColor = true;
            this.btn_SE.CheckedChanged += new System.EventHandler(this.btn_SE_CheckedChanged);
            // 
            // displayImage1
            // 
            this.displayImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayImage1.BackColor = System.Drawing.SystemColors.Control;
            this.displayImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayImage1.Location = new System.Drawing.Point(54, 12);
            this.displayImage1.Name = "displayImage1";
            this.displayImage1.Size = new System.Drawing.Size(459, 514);
            this.displayImage1.TabIndex = 27;
            this.displayImage1.TabStop = false;
            // 
            // lbl_area_unit
            // 
            this.lbl_area_unit.AutoSize = true;
            this.lbl_area_unit.Location = new System.Drawing.Point(214, 124);
            this.lbl_area_unit.Name = "lbl_area_unit";
            this.lbl_area_unit.Size = new System.Drawing.Size(26, 13);
            this.lbl_area_unit.TabIndex = 12;
            this.lbl_area_unit.Tag = "";
            this.lbl_area_unit.Text = "mm²";
            // 
            // lbl_volume_unit
            // 
            this.lbl_volume_unit.AutoSize = true;
            this.lbl_volume_unit.Location = new System.Drawing.Point(214, 98);
            this.lbl_volume_unit.Name = "lbl_volume_unit";
            this.lbl_volume_unit.Size = new System.Drawing.Size(26, 13);
            this.lbl_volume_unit.TabIndex = 11;
            this.lbl_volume_unit.Tag = "";
            this.lbl_volume_unit.Text = "mm³";
            // 
            // lbl_region_unit
            // 
            this.lbl_region_unit.AutoSize = true;
            this.lbl_region_unit.Location = new System.Drawing.Point(214, 72);
            this.lbl_region_unit.Name = "lbl_region_unit";
            this.lbl_region_unit.Size = new System.Drawing.Size(26, 13);
            this.lbl_region_unit.TabIndex = 10;
            this.lbl_region_unit.Tag = "";
            this.lbl_region_unit.Text = "mm²";
            // 
            // ExtrDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 566);
            this.Controls.Add(this.displayImage1);
            this.Controls.Add(this.btn_SE);
            this.Controls.Add(this.btn_NE);
            this.Controls.Add(this.btn_NW);
            this.Controls.Add(this.btn_hatch);
            this.Controls.Add(this.btn_txtgen);
            this.Controls.Add(this.btn_layer);
            this.Controls.Add(this.btn_SW);
            this.Controls.Add(this.btn_E);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.btn_S);
            this.Controls.Add(this.btn_N);
            this.Controls.Add(this.btn_W);
            this.Controls.Add(this.btn_0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(892, 566);
            this.Name = "ExtrDlg";
            this.Text = "ATHENA Extrusion";
            this.Controls.SetChildIndex(this.btn_0, 0);
            this.Controls.SetChildIndex(this.btn_W, 0);
            this.Controls.SetChildIndex(this.btn_N, 0);
            this.Controls.SetChildIndex(this.btn_S, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.btn_E, 0);
            this.Controls.SetChildIndex(this.btn_SW, 0);
            this.Controls.SetChildIndex(this.btn_layer, 0);
            this.Controls.SetChildIndex(this.btn_txtgen, 0);
            this.Controls.SetChildIndex(this.btn_hatch, 0);
            this.Controls.SetChildIndex(this.btn_NW, 0);
            this.Controls.SetChildIndex(this.btn_NE, 0);
            this.Controls.SetChildIndex(this.btn_SE, 0);
            this.Controls.SetChildIndex(this.displayImage1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb_geo.ResumeLayout(false);
            this.gb_geo.PerformLayout();
            this.gb_prop.ResumeLayout(false);
            this.gb_prop.PerformLayout();
            this.tab_admin.ResumeLayout(false);
            this.gb_prop2.ResumeLayout(false);
            this.gb_prop2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.TabControl TabCtrl;
      private System.Windows.Forms.TabPage tab_main;
      private System.Windows.Forms.TabPage tab_admin;
      private System.Windows.Forms.RadioButton btn_E;
      private System.Windows.Forms.RadioButton btn_S;
      private System.Windows.Forms.RadioButton btn_N;
      private System.Windows.Forms.RadioButton btn_SW;
      private System.Windows.Forms.RadioButton btn_W;
      private System.Windows.Forms.RadioButton btn_0;
      private QuavaNorSharp.Controls.CplHatchButton btn_hatch;
      private QuavaNorSharp.Controls.CplTxtgenButton btn_txtgen;
      private QuavaNorSharp.Controls.CplLayerButton btn_layer;
      private System.Windows.Forms.RadioButton btn_NW;
      private System.Windows.Forms.RadioButton btn_NE;
      private System.Windows.Forms.RadioButton btn_SE;
      private QuavaNorSharp.Controls.CplDisplayImage displayImage1;
      private System.Windows.Forms.GroupBox gb_prop;
      private System.Windows.Forms.Label lbl_mat;
      private System.Windows.Forms.Button btn_mat_select;
      private Controls.CplLabelTextBox tb_label;
      private System.Windows.Forms.Button btn_label_edit;
      private Controls.CplCountryComboBox cb_country;
      private System.Windows.Forms.Label lbl_label;
      private System.Windows.Forms.GroupBox gb_geo;
      private System.Windows.Forms.Label lbl_taper;
      private Controls.cplTextBox tb_taper;
      private System.Windows.Forms.Label lbl_height;
      private Controls.cplTextBox tb_height;
      private System.Windows.Forms.Label lbl_area;
      private System.Windows.Forms.Label lbl_volume;
      private System.Windows.Forms.Label lbl_region;
      private System.Windows.Forms.Label lbl3;
      private System.Windows.Forms.Label lbl2;
      private System.Windows.Forms.Label lbl1;
      private System.Windows.Forms.Label lbl100;
      private System.Windows.Forms.Button btn_object;
      private System.Windows.Forms.Button btn_save;
      private System.Windows.Forms.Button btn_restore;
      private System.Windows.Forms.GroupBox gb_prop2;
      private System.Windows.Forms.Label lbl_order2;
      private System.Windows.Forms.Label lbl_label2;
      private System.Windows.Forms.Label lbl5;
      private System.Windows.Forms.Label lbl4;
      private Controls.CplProdSysLabel lbl_prodsys;
      private Controls.CplNameLabel lbl_name;
      private System.Windows.Forms.Label lbl_folder;
      private System.Windows.Forms.Label lbl_order;
      private System.Windows.Forms.Button btn_order;
      private System.Windows.Forms.Label lbl_area_unit;
      private System.Windows.Forms.Label lbl_volume_unit;
      private System.Windows.Forms.Label lbl_region_unit;
   }
}
