namespace QuavaNorSharp.Dialoge
{
  partial class BuildAdminDlg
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
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildAdminDlg));
          this.obj_txt_lbl = new System.Windows.Forms.Label();
          this.own_txt_lbl = new System.Windows.Forms.Label();
          this.objects_lbl = new System.Windows.Forms.Label();
          this.total_txt_lbl = new System.Windows.Forms.Label();
          this.total_lbl = new System.Windows.Forms.Label();
          this.add_btn = new System.Windows.Forms.Button();
          this.rem_btn = new System.Windows.Forms.Button();
          this.rename_btn = new System.Windows.Forms.Button();
          this.import_btn = new System.Windows.Forms.Button();
          this.TabCtrl = new System.Windows.Forms.TabControl();
          this.main_tab = new System.Windows.Forms.TabPage();
          this.panel1 = new System.Windows.Forms.Panel();
          this.offer_tb = new QuavaNorSharp.Controls.CplLabelTextBox();
          this.name_txt_lbl = new System.Windows.Forms.Label();
          this.phase_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.is_phase_chk = new System.Windows.Forms.CheckBox();
          this.name_lbl = new System.Windows.Forms.Label();
          this.lbl13 = new System.Windows.Forms.Label();
          this.offer_txt_lbl = new System.Windows.Forms.Label();
          this.lbl11 = new System.Windows.Forms.Label();
          this.create_txt_lbl = new System.Windows.Forms.Label();
          this.is_build_chk = new System.Windows.Forms.CheckBox();
          this.create_lbl = new System.Windows.Forms.Label();
          this.person_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.chg_txt_lbl = new System.Windows.Forms.Label();
          this.build_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.date_lbl = new System.Windows.Forms.Label();
          this.is_person_chk = new System.Windows.Forms.CheckBox();
          this.time_lbl = new System.Windows.Forms.Label();
          this.lbl15 = new System.Windows.Forms.Label();
          this.label_tb = new QuavaNorSharp.Controls.CplLabelTextBox();
          this.lbl9 = new System.Windows.Forms.Label();
          this.label_edit_btn = new QuavaNorSharp.Controls.CplLabelEditButton();
          this.is_location_chk = new System.Windows.Forms.CheckBox();
          this.country_cb = new QuavaNorSharp.Controls.CplCountryComboBox();
          this.manufacturer_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.label_lbl = new System.Windows.Forms.Label();
          this.location_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.lbl5 = new System.Windows.Forms.Label();
          this.is_manufacturer_chk = new System.Windows.Forms.CheckBox();
          this.is_architect_chk = new System.Windows.Forms.CheckBox();
          this.lbl17 = new System.Windows.Forms.Label();
          this.floor_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.lbl7 = new System.Windows.Forms.Label();
          this.architect_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.is_floor_chk = new System.Windows.Forms.CheckBox();
          this.txtgen_btn = new QuavaNorSharp.Controls.CplTxtgenButton();
          this.tagging_tab = new System.Windows.Forms.TabPage();
          this.lbl4 = new System.Windows.Forms.Label();
          this.label1 = new System.Windows.Forms.Label();
          this.lbl6 = new System.Windows.Forms.Label();
          this.bar_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.panel_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.elem_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.address_tab = new System.Windows.Forms.TabPage();
          this.panel2 = new System.Windows.Forms.Panel();
          this.is_address_chk = new System.Windows.Forms.CheckBox();
          this.label2 = new System.Windows.Forms.Label();
          this.place_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.label3 = new System.Windows.Forms.Label();
          this.zip_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.label4 = new System.Windows.Forms.Label();
          this.url_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.lbl8 = new System.Windows.Forms.Label();
          this.mail_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.label5 = new System.Windows.Forms.Label();
          this.fax_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.lbl10 = new System.Windows.Forms.Label();
          this.phone2_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.label6 = new System.Windows.Forms.Label();
          this.phone_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.lbl12 = new System.Windows.Forms.Label();
          this.country_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.label7 = new System.Windows.Forms.Label();
          this.street_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.lbl14 = new System.Windows.Forms.Label();
          this.name2_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.label8 = new System.Windows.Forms.Label();
          this.name1_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.title_tb = new QuavaNorSharp.Controls.cplTextBox();
          this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
          this.add_context_menu = new System.Windows.Forms.ToolStripMenuItem();
          this.rem_context_menu = new System.Windows.Forms.ToolStripMenuItem();
          this.rename_context_menu = new System.Windows.Forms.ToolStripMenuItem();
          this.panel3 = new System.Windows.Forms.Panel();
          this.panel4.SuspendLayout();
          this.TabCtrl.SuspendLayout();
          this.main_tab.SuspendLayout();
          this.panel1.SuspendLayout();
          this.tagging_tab.SuspendLayout();
          this.address_tab.SuspendLayout();
          this.panel2.SuspendLayout();
          this.contextMenuStrip1.SuspendLayout();
          this.SuspendLayout();
          // 
          // panel4
          // 
          this.panel4.Location = new System.Drawing.Point(528, 422);
          this.panel4.Size = new System.Drawing.Size(231, 24);
          this.panel4.TabIndex = 0;
          // 
          // btn_OK
          // 
          this.btn_OK.Location = new System.Drawing.Point(78, 1);
          this.btn_OK.Text = "Schließen";
          // 
          // btn_Help
          // 
          this.btn_Help.TabIndex = 1;
          // 
          // obj_txt_lbl
          // 
          this.obj_txt_lbl.AutoSize = true;
          this.obj_txt_lbl.Location = new System.Drawing.Point(12, 339);
          this.obj_txt_lbl.Name = "obj_txt_lbl";
          this.obj_txt_lbl.Size = new System.Drawing.Size(44, 13);
          this.obj_txt_lbl.TabIndex = 2;
          this.obj_txt_lbl.Text = "Objekte";
          // 
          // own_txt_lbl
          // 
          this.own_txt_lbl.AutoSize = true;
          this.own_txt_lbl.Location = new System.Drawing.Point(95, 339);
          this.own_txt_lbl.Name = "own_txt_lbl";
          this.own_txt_lbl.Size = new System.Drawing.Size(40, 13);
          this.own_txt_lbl.TabIndex = 3;
          this.own_txt_lbl.Text = "Eigene";
          // 
          // objects_lbl
          // 
          this.objects_lbl.AutoSize = true;
          this.objects_lbl.Location = new System.Drawing.Point(164, 339);
          this.objects_lbl.Name = "objects_lbl";
          this.objects_lbl.Size = new System.Drawing.Size(28, 13);
          this.objects_lbl.TabIndex = 4;
          this.objects_lbl.Text = "XXX";
          // 
          // total_txt_lbl
          // 
          this.total_txt_lbl.AutoSize = true;
          this.total_txt_lbl.Location = new System.Drawing.Point(225, 339);
          this.total_txt_lbl.Name = "total_txt_lbl";
          this.total_txt_lbl.Size = new System.Drawing.Size(43, 13);
          this.total_txt_lbl.TabIndex = 5;
          this.total_txt_lbl.Text = "Gesamt";
          // 
          // total_lbl
          // 
          this.total_lbl.AutoSize = true;
          this.total_lbl.Location = new System.Drawing.Point(295, 339);
          this.total_lbl.Name = "total_lbl";
          this.total_lbl.Size = new System.Drawing.Size(28, 13);
          this.total_lbl.TabIndex = 6;
          this.total_lbl.Text = "XXX";
          // 
          // add_btn
          // 
          this.add_btn.Location = new System.Drawing.Point(11, 362);
          this.add_btn.Name = "add_btn";
          this.add_btn.Size = new System.Drawing.Size(120, 23);
          this.add_btn.TabIndex = 7;
          this.add_btn.Text = "Hinzufügen...";
          this.add_btn.Click += new System.EventHandler(this.add_btn_Click);
          // 
          // rem_btn
          // 
          this.rem_btn.Location = new System.Drawing.Point(134, 362);
          this.rem_btn.Name = "rem_btn";
          this.rem_btn.Size = new System.Drawing.Size(120, 23);
          this.rem_btn.TabIndex = 8;
          this.rem_btn.Text = "Entfernen";
          this.rem_btn.Click += new System.EventHandler(this.rem_btn_Click);
          // 
          // rename_btn
          // 
          this.rename_btn.Location = new System.Drawing.Point(257, 362);
          this.rename_btn.Name = "rename_btn";
          this.rename_btn.Size = new System.Drawing.Size(120, 23);
          this.rename_btn.TabIndex = 9;
          this.rename_btn.Text = "Umbenennen...";
          this.rename_btn.Click += new System.EventHandler(this.rename_btn_Click);
          // 
          // import_btn
          // 
          this.import_btn.Location = new System.Drawing.Point(134, 391);
          this.import_btn.Name = "import_btn";
          this.import_btn.Size = new System.Drawing.Size(120, 23);
          this.import_btn.TabIndex = 10;
          this.import_btn.Text = "Import..";
          this.import_btn.Click += new System.EventHandler(this.import_btn_Click);
          // 
          // TabCtrl
          // 
          this.TabCtrl.Controls.Add(this.main_tab);
          this.TabCtrl.Controls.Add(this.tagging_tab);
          this.TabCtrl.Controls.Add(this.address_tab);
          this.TabCtrl.Location = new System.Drawing.Point(384, 12);
          this.TabCtrl.Name = "TabCtrl";
          this.TabCtrl.SelectedIndex = 0;
          this.TabCtrl.Size = new System.Drawing.Size(377, 402);
          this.TabCtrl.TabIndex = 11;
          this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
          // 
          // main_tab
          // 
          this.main_tab.Controls.Add(this.panel1);
          this.main_tab.Controls.Add(this.txtgen_btn);
          this.main_tab.Location = new System.Drawing.Point(4, 22);
          this.main_tab.Name = "main_tab";
          this.main_tab.Padding = new System.Windows.Forms.Padding(3);
          this.main_tab.Size = new System.Drawing.Size(369, 376);
          this.main_tab.TabIndex = 0;
          this.main_tab.Text = "Eigenschaften";
          this.main_tab.UseVisualStyleBackColor = true;
          // 
          // panel1
          // 
          this.panel1.Controls.Add(this.offer_tb);
          this.panel1.Controls.Add(this.name_txt_lbl);
          this.panel1.Controls.Add(this.phase_tb);
          this.panel1.Controls.Add(this.is_phase_chk);
          this.panel1.Controls.Add(this.name_lbl);
          this.panel1.Controls.Add(this.lbl13);
          this.panel1.Controls.Add(this.offer_txt_lbl);
          this.panel1.Controls.Add(this.lbl11);
          this.panel1.Controls.Add(this.create_txt_lbl);
          this.panel1.Controls.Add(this.is_build_chk);
          this.panel1.Controls.Add(this.create_lbl);
          this.panel1.Controls.Add(this.person_tb);
          this.panel1.Controls.Add(this.chg_txt_lbl);
          this.panel1.Controls.Add(this.build_tb);
          this.panel1.Controls.Add(this.date_lbl);
          this.panel1.Controls.Add(this.is_person_chk);
          this.panel1.Controls.Add(this.time_lbl);
          this.panel1.Controls.Add(this.lbl15);
          this.panel1.Controls.Add(this.label_tb);
          this.panel1.Controls.Add(this.lbl9);
          this.panel1.Controls.Add(this.label_edit_btn);
          this.panel1.Controls.Add(this.is_location_chk);
          this.panel1.Controls.Add(this.country_cb);
          this.panel1.Controls.Add(this.manufacturer_tb);
          this.panel1.Controls.Add(this.label_lbl);
          this.panel1.Controls.Add(this.location_tb);
          this.panel1.Controls.Add(this.lbl5);
          this.panel1.Controls.Add(this.is_manufacturer_chk);
          this.panel1.Controls.Add(this.is_architect_chk);
          this.panel1.Controls.Add(this.lbl17);
          this.panel1.Controls.Add(this.floor_tb);
          this.panel1.Controls.Add(this.lbl7);
          this.panel1.Controls.Add(this.architect_tb);
          this.panel1.Controls.Add(this.is_floor_chk);
          this.panel1.Location = new System.Drawing.Point(19, 14);
          this.panel1.Name = "panel1";
          this.panel1.Size = new System.Drawing.Size(344, 311);
          this.panel1.TabIndex = 39;
          // 
          // offer_tb
          // 
          this.offer_tb.Location = new System.Drawing.Point(106, 77);
          this.offer_tb.Name = "offer_tb";
          this.offer_tb.Size = new System.Drawing.Size(184, 20);
          this.offer_tb.TabIndex = 36;
          this.offer_tb.Validating += new System.ComponentModel.CancelEventHandler(this.offer_tb_Validating);
          // 
          // name_txt_lbl
          // 
          this.name_txt_lbl.AutoSize = true;
          this.name_txt_lbl.Location = new System.Drawing.Point(3, 3);
          this.name_txt_lbl.Name = "name_txt_lbl";
          this.name_txt_lbl.Size = new System.Drawing.Size(41, 13);
          this.name_txt_lbl.TabIndex = 33;
          this.name_txt_lbl.Text = "Auftrag";
          // 
          // phase_tb
          // 
          this.phase_tb.Location = new System.Drawing.Point(148, 210);
          this.phase_tb.Name = "phase_tb";
          this.phase_tb.Size = new System.Drawing.Size(142, 20);
          this.phase_tb.TabIndex = 15;
          this.phase_tb.Leave += new System.EventHandler(this.phase_tb_Leave);
          // 
          // is_phase_chk
          // 
          this.is_phase_chk.AutoSize = true;
          this.is_phase_chk.Location = new System.Drawing.Point(106, 213);
          this.is_phase_chk.Name = "is_phase_chk";
          this.is_phase_chk.Size = new System.Drawing.Size(15, 14);
          this.is_phase_chk.TabIndex = 14;
          this.is_phase_chk.UseVisualStyleBackColor = true;
          this.is_phase_chk.CheckedChanged += new System.EventHandler(this.is_phase_chk_CheckedChanged);
          // 
          // name_lbl
          // 
          this.name_lbl.AutoSize = true;
          this.name_lbl.Location = new System.Drawing.Point(103, 3);
          this.name_lbl.Name = "name_lbl";
          this.name_lbl.Size = new System.Drawing.Size(28, 13);
          this.name_lbl.TabIndex = 34;
          this.name_lbl.Text = "XXX";
          // 
          // lbl13
          // 
          this.lbl13.AutoSize = true;
          this.lbl13.Location = new System.Drawing.Point(3, 239);
          this.lbl13.Name = "lbl13";
          this.lbl13.Size = new System.Drawing.Size(68, 13);
          this.lbl13.TabIndex = 16;
          this.lbl13.Text = "Baukennung";
          // 
          // offer_txt_lbl
          // 
          this.offer_txt_lbl.AutoSize = true;
          this.offer_txt_lbl.Location = new System.Drawing.Point(3, 82);
          this.offer_txt_lbl.Name = "offer_txt_lbl";
          this.offer_txt_lbl.Size = new System.Drawing.Size(47, 13);
          this.offer_txt_lbl.TabIndex = 31;
          this.offer_txt_lbl.Text = "Angebot";
          // 
          // lbl11
          // 
          this.lbl11.AutoSize = true;
          this.lbl11.Location = new System.Drawing.Point(3, 213);
          this.lbl11.Name = "lbl11";
          this.lbl11.Size = new System.Drawing.Size(55, 13);
          this.lbl11.TabIndex = 13;
          this.lbl11.Text = "Bauphase";
          // 
          // create_txt_lbl
          // 
          this.create_txt_lbl.AutoSize = true;
          this.create_txt_lbl.Location = new System.Drawing.Point(3, 109);
          this.create_txt_lbl.Name = "create_txt_lbl";
          this.create_txt_lbl.Size = new System.Drawing.Size(38, 13);
          this.create_txt_lbl.TabIndex = 26;
          this.create_txt_lbl.Text = "Erstellt";
          // 
          // is_build_chk
          // 
          this.is_build_chk.AutoSize = true;
          this.is_build_chk.Location = new System.Drawing.Point(106, 239);
          this.is_build_chk.Name = "is_build_chk";
          this.is_build_chk.Size = new System.Drawing.Size(15, 14);
          this.is_build_chk.TabIndex = 17;
          this.is_build_chk.UseVisualStyleBackColor = true;
          this.is_build_chk.CheckedChanged += new System.EventHandler(this.is_build_chk_CheckedChanged);
          // 
          // create_lbl
          // 
          this.create_lbl.AutoSize = true;
          this.create_lbl.Location = new System.Drawing.Point(81, 109);
          this.create_lbl.Name = "create_lbl";
          this.create_lbl.Size = new System.Drawing.Size(28, 13);
          this.create_lbl.TabIndex = 27;
          this.create_lbl.Text = "XXX";
          // 
          // person_tb
          // 
          this.person_tb.Location = new System.Drawing.Point(148, 184);
          this.person_tb.Name = "person_tb";
          this.person_tb.Size = new System.Drawing.Size(142, 20);
          this.person_tb.TabIndex = 12;
          this.person_tb.Leave += new System.EventHandler(this.person_tb_Leave);
          // 
          // chg_txt_lbl
          // 
          this.chg_txt_lbl.AutoSize = true;
          this.chg_txt_lbl.Location = new System.Drawing.Point(150, 109);
          this.chg_txt_lbl.Name = "chg_txt_lbl";
          this.chg_txt_lbl.Size = new System.Drawing.Size(28, 13);
          this.chg_txt_lbl.TabIndex = 28;
          this.chg_txt_lbl.Text = "XXX";
          // 
          // build_tb
          // 
          this.build_tb.Location = new System.Drawing.Point(148, 236);
          this.build_tb.Name = "build_tb";
          this.build_tb.Size = new System.Drawing.Size(142, 20);
          this.build_tb.TabIndex = 18;
          this.build_tb.Leave += new System.EventHandler(this.build_tb_Leave);
          // 
          // date_lbl
          // 
          this.date_lbl.AutoSize = true;
          this.date_lbl.Location = new System.Drawing.Point(211, 109);
          this.date_lbl.Name = "date_lbl";
          this.date_lbl.Size = new System.Drawing.Size(28, 13);
          this.date_lbl.TabIndex = 29;
          this.date_lbl.Text = "XXX";
          // 
          // is_person_chk
          // 
          this.is_person_chk.AutoSize = true;
          this.is_person_chk.Location = new System.Drawing.Point(106, 187);
          this.is_person_chk.Name = "is_person_chk";
          this.is_person_chk.Size = new System.Drawing.Size(15, 14);
          this.is_person_chk.TabIndex = 11;
          this.is_person_chk.UseVisualStyleBackColor = true;
          this.is_person_chk.CheckedChanged += new System.EventHandler(this.is_person_chk_CheckedChanged);
          // 
          // time_lbl
          // 
          this.time_lbl.AutoSize = true;
          this.time_lbl.Location = new System.Drawing.Point(281, 109);
          this.time_lbl.Name = "time_lbl";
          this.time_lbl.Size = new System.Drawing.Size(28, 13);
          this.time_lbl.TabIndex = 30;
          this.time_lbl.Text = "XXX";
          // 
          // lbl15
          // 
          this.lbl15.AutoSize = true;
          this.lbl15.Location = new System.Drawing.Point(3, 265);
          this.lbl15.Name = "lbl15";
          this.lbl15.Size = new System.Drawing.Size(31, 13);
          this.lbl15.TabIndex = 19;
          this.lbl15.Text = "Lage";
          // 
          // label_tb
          // 
          this.label_tb.Location = new System.Drawing.Point(106, 51);
          this.label_tb.Name = "label_tb";
          this.label_tb.Size = new System.Drawing.Size(184, 20);
          this.label_tb.TabIndex = 3;
          this.label_tb.Validating += new System.ComponentModel.CancelEventHandler(this.label_tb_Validating);
          // 
          // lbl9
          // 
          this.lbl9.AutoSize = true;
          this.lbl9.Location = new System.Drawing.Point(3, 187);
          this.lbl9.Name = "lbl9";
          this.lbl9.Size = new System.Drawing.Size(79, 13);
          this.lbl9.TabIndex = 10;
          this.lbl9.Text = "Sachbearbeiter";
          // 
          // label_edit_btn
          // 
          this.label_edit_btn.Location = new System.Drawing.Point(254, 23);
          this.label_edit_btn.Name = "label_edit_btn";
          this.label_edit_btn.Size = new System.Drawing.Size(36, 23);
          this.label_edit_btn.TabIndex = 2;
          this.label_edit_btn.Tag = "";
          this.label_edit_btn.Text = "...";
          this.label_edit_btn.UseVisualStyleBackColor = true;
          this.label_edit_btn.Click += new System.EventHandler(this.label_edit_btn_Click);
          // 
          // is_location_chk
          // 
          this.is_location_chk.AutoSize = true;
          this.is_location_chk.Location = new System.Drawing.Point(106, 265);
          this.is_location_chk.Name = "is_location_chk";
          this.is_location_chk.Size = new System.Drawing.Size(15, 14);
          this.is_location_chk.TabIndex = 20;
          this.is_location_chk.UseVisualStyleBackColor = true;
          this.is_location_chk.CheckedChanged += new System.EventHandler(this.is_location_chk_CheckedChanged);
          // 
          // country_cb
          // 
          this.country_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.country_cb.FormattingEnabled = true;
          this.country_cb.Location = new System.Drawing.Point(106, 24);
          this.country_cb.Name = "country_cb";
          this.country_cb.Size = new System.Drawing.Size(142, 21);
          this.country_cb.TabIndex = 1;
          this.country_cb.Tag = "";
          this.country_cb.SelectedIndexChanged += new System.EventHandler(this.country_cb_SelectedIndexChanged);
          // 
          // manufacturer_tb
          // 
          this.manufacturer_tb.Location = new System.Drawing.Point(148, 158);
          this.manufacturer_tb.Name = "manufacturer_tb";
          this.manufacturer_tb.Size = new System.Drawing.Size(142, 20);
          this.manufacturer_tb.TabIndex = 9;
          this.manufacturer_tb.Leave += new System.EventHandler(this.manufacturer_tb_Leave);
          // 
          // label_lbl
          // 
          this.label_lbl.AutoSize = true;
          this.label_lbl.Location = new System.Drawing.Point(3, 28);
          this.label_lbl.Name = "label_lbl";
          this.label_lbl.Size = new System.Drawing.Size(69, 13);
          this.label_lbl.TabIndex = 0;
          this.label_lbl.Tag = "";
          this.label_lbl.Text = "Bezeichnung";
          // 
          // location_tb
          // 
          this.location_tb.Location = new System.Drawing.Point(148, 262);
          this.location_tb.Name = "location_tb";
          this.location_tb.Size = new System.Drawing.Size(142, 20);
          this.location_tb.TabIndex = 21;
          this.location_tb.Leave += new System.EventHandler(this.location_tb_Leave);
          // 
          // lbl5
          // 
          this.lbl5.AutoSize = true;
          this.lbl5.Location = new System.Drawing.Point(3, 135);
          this.lbl5.Name = "lbl5";
          this.lbl5.Size = new System.Drawing.Size(49, 13);
          this.lbl5.TabIndex = 4;
          this.lbl5.Text = "Architekt";
          // 
          // is_manufacturer_chk
          // 
          this.is_manufacturer_chk.AutoSize = true;
          this.is_manufacturer_chk.Location = new System.Drawing.Point(106, 161);
          this.is_manufacturer_chk.Name = "is_manufacturer_chk";
          this.is_manufacturer_chk.Size = new System.Drawing.Size(15, 14);
          this.is_manufacturer_chk.TabIndex = 8;
          this.is_manufacturer_chk.UseVisualStyleBackColor = true;
          this.is_manufacturer_chk.CheckedChanged += new System.EventHandler(this.is_manufacturer_chk_CheckedChanged);
          // 
          // is_architect_chk
          // 
          this.is_architect_chk.AutoSize = true;
          this.is_architect_chk.Location = new System.Drawing.Point(106, 135);
          this.is_architect_chk.Name = "is_architect_chk";
          this.is_architect_chk.Size = new System.Drawing.Size(15, 14);
          this.is_architect_chk.TabIndex = 5;
          this.is_architect_chk.UseVisualStyleBackColor = true;
          this.is_architect_chk.CheckedChanged += new System.EventHandler(this.is_architect_chk_CheckedChanged);
          // 
          // lbl17
          // 
          this.lbl17.AutoSize = true;
          this.lbl17.Location = new System.Drawing.Point(3, 291);
          this.lbl17.Name = "lbl17";
          this.lbl17.Size = new System.Drawing.Size(35, 13);
          this.lbl17.TabIndex = 22;
          this.lbl17.Text = "Etage";
          // 
          // floor_tb
          // 
          this.floor_tb.Location = new System.Drawing.Point(148, 288);
          this.floor_tb.Name = "floor_tb";
          this.floor_tb.Size = new System.Drawing.Size(142, 20);
          this.floor_tb.TabIndex = 24;
          this.floor_tb.Leave += new System.EventHandler(this.floor_tb_Leave);
          // 
          // lbl7
          // 
          this.lbl7.AutoSize = true;
          this.lbl7.Location = new System.Drawing.Point(3, 161);
          this.lbl7.Name = "lbl7";
          this.lbl7.Size = new System.Drawing.Size(51, 13);
          this.lbl7.TabIndex = 7;
          this.lbl7.Text = "Hersteller";
          // 
          // architect_tb
          // 
          this.architect_tb.Location = new System.Drawing.Point(148, 132);
          this.architect_tb.Name = "architect_tb";
          this.architect_tb.Size = new System.Drawing.Size(142, 20);
          this.architect_tb.TabIndex = 6;
          this.architect_tb.Leave += new System.EventHandler(this.architect_tb_Leave);
          // 
          // is_floor_chk
          // 
          this.is_floor_chk.AutoSize = true;
          this.is_floor_chk.Location = new System.Drawing.Point(106, 291);
          this.is_floor_chk.Name = "is_floor_chk";
          this.is_floor_chk.Size = new System.Drawing.Size(15, 14);
          this.is_floor_chk.TabIndex = 23;
          this.is_floor_chk.UseVisualStyleBackColor = true;
          this.is_floor_chk.CheckedChanged += new System.EventHandler(this.is_floor_chk_CheckedChanged);
          // 
          // txtgen_btn
          // 
          this.txtgen_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
          this.txtgen_btn.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
          this.txtgen_btn.Location = new System.Drawing.Point(25, 329);
          this.txtgen_btn.Margin = new System.Windows.Forms.Padding(1);
          this.txtgen_btn.Name = "txtgen_btn";
          this.txtgen_btn.Size = new System.Drawing.Size(40, 40);
          this.txtgen_btn.TabIndex = 35;
          this.txtgen_btn.Tag = "txtgen_btn";
          this.txtgen_btn.UseVisualStyleBackColor = true;
          this.txtgen_btn.Click += new System.EventHandler(this.txtgen_btn_Click);
          // 
          // tagging_tab
          // 
          this.tagging_tab.Controls.Add(this.lbl4);
          this.tagging_tab.Controls.Add(this.label1);
          this.tagging_tab.Controls.Add(this.lbl6);
          this.tagging_tab.Controls.Add(this.bar_tb);
          this.tagging_tab.Controls.Add(this.panel_tb);
          this.tagging_tab.Controls.Add(this.elem_tb);
          this.tagging_tab.Location = new System.Drawing.Point(4, 22);
          this.tagging_tab.Name = "tagging_tab";
          this.tagging_tab.Padding = new System.Windows.Forms.Padding(3);
          this.tagging_tab.Size = new System.Drawing.Size(369, 376);
          this.tagging_tab.TabIndex = 1;
          this.tagging_tab.Text = "Kennung (Tag)";
          this.tagging_tab.UseVisualStyleBackColor = true;
          // 
          // lbl4
          // 
          this.lbl4.AutoSize = true;
          this.lbl4.Location = new System.Drawing.Point(21, 23);
          this.lbl4.Name = "lbl4";
          this.lbl4.Size = new System.Drawing.Size(35, 13);
          this.lbl4.TabIndex = 0;
          this.lbl4.Text = "Stäbe";
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Location = new System.Drawing.Point(21, 49);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(53, 13);
          this.label1.TabIndex = 2;
          this.label1.Text = "Füllungen";
          // 
          // lbl6
          // 
          this.lbl6.AutoSize = true;
          this.lbl6.Location = new System.Drawing.Point(21, 75);
          this.lbl6.Name = "lbl6";
          this.lbl6.Size = new System.Drawing.Size(84, 13);
          this.lbl6.TabIndex = 4;
          this.lbl6.Text = "Einsatzelemente";
          // 
          // bar_tb
          // 
          this.bar_tb.Location = new System.Drawing.Point(124, 20);
          this.bar_tb.Name = "bar_tb";
          this.bar_tb.Size = new System.Drawing.Size(100, 20);
          this.bar_tb.TabIndex = 1;
          this.bar_tb.Validating += new System.ComponentModel.CancelEventHandler(this.bar_tb_Validating);
          // 
          // panel_tb
          // 
          this.panel_tb.Location = new System.Drawing.Point(124, 46);
          this.panel_tb.Name = "panel_tb";
          this.panel_tb.Size = new System.Drawing.Size(100, 20);
          this.panel_tb.TabIndex = 3;
          this.panel_tb.Validating += new System.ComponentModel.CancelEventHandler(this.panel_tb_Validating);
          // 
          // elem_tb
          // 
          this.elem_tb.Location = new System.Drawing.Point(124, 72);
          this.elem_tb.Name = "elem_tb";
          this.elem_tb.Size = new System.Drawing.Size(100, 20);
          this.elem_tb.TabIndex = 5;
          this.elem_tb.Validating += new System.ComponentModel.CancelEventHandler(this.elem_tb_Validating);
          // 
          // address_tab
          // 
          this.address_tab.Controls.Add(this.panel2);
          this.address_tab.Location = new System.Drawing.Point(4, 22);
          this.address_tab.Name = "address_tab";
          this.address_tab.Padding = new System.Windows.Forms.Padding(3);
          this.address_tab.Size = new System.Drawing.Size(369, 376);
          this.address_tab.TabIndex = 2;
          this.address_tab.Text = "Adresse";
          this.address_tab.UseVisualStyleBackColor = true;
          // 
          // panel2
          // 
          this.panel2.Controls.Add(this.is_address_chk);
          this.panel2.Controls.Add(this.label2);
          this.panel2.Controls.Add(this.place_tb);
          this.panel2.Controls.Add(this.label3);
          this.panel2.Controls.Add(this.zip_tb);
          this.panel2.Controls.Add(this.label4);
          this.panel2.Controls.Add(this.url_tb);
          this.panel2.Controls.Add(this.lbl8);
          this.panel2.Controls.Add(this.mail_tb);
          this.panel2.Controls.Add(this.label5);
          this.panel2.Controls.Add(this.fax_tb);
          this.panel2.Controls.Add(this.lbl10);
          this.panel2.Controls.Add(this.phone2_tb);
          this.panel2.Controls.Add(this.label6);
          this.panel2.Controls.Add(this.phone_tb);
          this.panel2.Controls.Add(this.lbl12);
          this.panel2.Controls.Add(this.country_tb);
          this.panel2.Controls.Add(this.label7);
          this.panel2.Controls.Add(this.street_tb);
          this.panel2.Controls.Add(this.lbl14);
          this.panel2.Controls.Add(this.name2_tb);
          this.panel2.Controls.Add(this.label8);
          this.panel2.Controls.Add(this.name1_tb);
          this.panel2.Controls.Add(this.title_tb);
          this.panel2.Location = new System.Drawing.Point(18, 11);
          this.panel2.Name = "panel2";
          this.panel2.Size = new System.Drawing.Size(345, 340);
          this.panel2.TabIndex = 39;
          // 
          // is_address_chk
          // 
          this.is_address_chk.AutoSize = true;
          this.is_address_chk.Location = new System.Drawing.Point(3, 3);
          this.is_address_chk.Name = "is_address_chk";
          this.is_address_chk.Size = new System.Drawing.Size(15, 14);
          this.is_address_chk.TabIndex = 0;
          this.is_address_chk.UseVisualStyleBackColor = true;
          this.is_address_chk.CheckedChanged += new System.EventHandler(this.is_address_chk_CheckedChanged);
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(26, 36);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(41, 13);
          this.label2.TabIndex = 1;
          this.label2.Text = "Anrede";
          // 
          // place_tb
          // 
          this.place_tb.Location = new System.Drawing.Point(197, 140);
          this.place_tb.Name = "place_tb";
          this.place_tb.Size = new System.Drawing.Size(138, 20);
          this.place_tb.TabIndex = 11;
          this.place_tb.Validating += new System.ComponentModel.CancelEventHandler(this.place_tb_Validating);
          // 
          // label3
          // 
          this.label3.AutoSize = true;
          this.label3.Location = new System.Drawing.Point(26, 65);
          this.label3.Name = "label3";
          this.label3.Size = new System.Drawing.Size(41, 13);
          this.label3.TabIndex = 3;
          this.label3.Text = "Name1";
          // 
          // zip_tb
          // 
          this.zip_tb.Location = new System.Drawing.Point(129, 140);
          this.zip_tb.Name = "zip_tb";
          this.zip_tb.Size = new System.Drawing.Size(62, 20);
          this.zip_tb.TabIndex = 10;
          this.zip_tb.Validating += new System.ComponentModel.CancelEventHandler(this.zip_tb_Validating);
          // 
          // label4
          // 
          this.label4.AutoSize = true;
          this.label4.Location = new System.Drawing.Point(26, 91);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(41, 13);
          this.label4.TabIndex = 5;
          this.label4.Text = "Name2";
          // 
          // url_tb
          // 
          this.url_tb.Location = new System.Drawing.Point(129, 296);
          this.url_tb.Name = "url_tb";
          this.url_tb.Size = new System.Drawing.Size(206, 20);
          this.url_tb.TabIndex = 23;
          this.url_tb.Validating += new System.ComponentModel.CancelEventHandler(this.url_tb_Validating);
          // 
          // lbl8
          // 
          this.lbl8.AutoSize = true;
          this.lbl8.Location = new System.Drawing.Point(26, 117);
          this.lbl8.Name = "lbl8";
          this.lbl8.Size = new System.Drawing.Size(42, 13);
          this.lbl8.TabIndex = 7;
          this.lbl8.Text = "Strasse";
          // 
          // mail_tb
          // 
          this.mail_tb.Location = new System.Drawing.Point(129, 270);
          this.mail_tb.Name = "mail_tb";
          this.mail_tb.Size = new System.Drawing.Size(206, 20);
          this.mail_tb.TabIndex = 21;
          this.mail_tb.Validating += new System.ComponentModel.CancelEventHandler(this.mail_tb_Validating);
          // 
          // label5
          // 
          this.label5.AutoSize = true;
          this.label5.Location = new System.Drawing.Point(25, 143);
          this.label5.Name = "label5";
          this.label5.Size = new System.Drawing.Size(47, 13);
          this.label5.TabIndex = 9;
          this.label5.Text = "PLZ, Ort";
          // 
          // fax_tb
          // 
          this.fax_tb.Location = new System.Drawing.Point(129, 244);
          this.fax_tb.Name = "fax_tb";
          this.fax_tb.Size = new System.Drawing.Size(206, 20);
          this.fax_tb.TabIndex = 19;
          this.fax_tb.Validating += new System.ComponentModel.CancelEventHandler(this.fax_tb_Validating);
          // 
          // lbl10
          // 
          this.lbl10.AutoSize = true;
          this.lbl10.Location = new System.Drawing.Point(26, 169);
          this.lbl10.Name = "lbl10";
          this.lbl10.Size = new System.Drawing.Size(31, 13);
          this.lbl10.TabIndex = 12;
          this.lbl10.Text = "Land";
          // 
          // phone2_tb
          // 
          this.phone2_tb.Location = new System.Drawing.Point(129, 218);
          this.phone2_tb.Name = "phone2_tb";
          this.phone2_tb.Size = new System.Drawing.Size(206, 20);
          this.phone2_tb.TabIndex = 17;
          this.phone2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.phone2_tb_Validating);
          // 
          // label6
          // 
          this.label6.AutoSize = true;
          this.label6.Location = new System.Drawing.Point(25, 195);
          this.label6.Name = "label6";
          this.label6.Size = new System.Drawing.Size(43, 13);
          this.label6.TabIndex = 14;
          this.label6.Text = "Telefon";
          // 
          // phone_tb
          // 
          this.phone_tb.Location = new System.Drawing.Point(129, 192);
          this.phone_tb.Name = "phone_tb";
          this.phone_tb.Size = new System.Drawing.Size(206, 20);
          this.phone_tb.TabIndex = 15;
          this.phone_tb.Validating += new System.ComponentModel.CancelEventHandler(this.phone_tb_Validating);
          // 
          // lbl12
          // 
          this.lbl12.AutoSize = true;
          this.lbl12.Location = new System.Drawing.Point(26, 221);
          this.lbl12.Name = "lbl12";
          this.lbl12.Size = new System.Drawing.Size(49, 13);
          this.lbl12.TabIndex = 16;
          this.lbl12.Text = "Telefon2";
          // 
          // country_tb
          // 
          this.country_tb.Location = new System.Drawing.Point(129, 166);
          this.country_tb.Name = "country_tb";
          this.country_tb.Size = new System.Drawing.Size(206, 20);
          this.country_tb.TabIndex = 13;
          this.country_tb.Validating += new System.ComponentModel.CancelEventHandler(this.country_tb_Validating);
          // 
          // label7
          // 
          this.label7.AutoSize = true;
          this.label7.Location = new System.Drawing.Point(26, 247);
          this.label7.Name = "label7";
          this.label7.Size = new System.Drawing.Size(24, 13);
          this.label7.TabIndex = 18;
          this.label7.Text = "Fax";
          // 
          // street_tb
          // 
          this.street_tb.Location = new System.Drawing.Point(129, 114);
          this.street_tb.Name = "street_tb";
          this.street_tb.Size = new System.Drawing.Size(206, 20);
          this.street_tb.TabIndex = 8;
          this.street_tb.Validating += new System.ComponentModel.CancelEventHandler(this.street_tb_Validating);
          // 
          // lbl14
          // 
          this.lbl14.AutoSize = true;
          this.lbl14.Location = new System.Drawing.Point(25, 273);
          this.lbl14.Name = "lbl14";
          this.lbl14.Size = new System.Drawing.Size(35, 13);
          this.lbl14.TabIndex = 20;
          this.lbl14.Text = "E-mail";
          // 
          // name2_tb
          // 
          this.name2_tb.Location = new System.Drawing.Point(129, 88);
          this.name2_tb.Name = "name2_tb";
          this.name2_tb.Size = new System.Drawing.Size(206, 20);
          this.name2_tb.TabIndex = 6;
          this.name2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name2_tb_Validating);
          // 
          // label8
          // 
          this.label8.AutoSize = true;
          this.label8.Location = new System.Drawing.Point(26, 299);
          this.label8.Name = "label8";
          this.label8.Size = new System.Drawing.Size(43, 13);
          this.label8.TabIndex = 22;
          this.label8.Text = "Internet";
          // 
          // name1_tb
          // 
          this.name1_tb.Location = new System.Drawing.Point(129, 62);
          this.name1_tb.Name = "name1_tb";
          this.name1_tb.Size = new System.Drawing.Size(206, 20);
          this.name1_tb.TabIndex = 4;
          this.name1_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name1_tb_Validating);
          // 
          // title_tb
          // 
          this.title_tb.Location = new System.Drawing.Point(129, 36);
          this.title_tb.Name = "title_tb";
          this.title_tb.Size = new System.Drawing.Size(100, 20);
          this.title_tb.TabIndex = 2;
          this.title_tb.Validating += new System.ComponentModel.CancelEventHandler(this.title_tb_Validating);
          // 
          // contextMenuStrip1
          // 
          this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.add_context_menu,
            this.rem_context_menu,
            this.rename_context_menu});
          this.contextMenuStrip1.Name = "contextMenuStrip1";
          this.contextMenuStrip1.Size = new System.Drawing.Size(147, 70);
          this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
          // 
          // add_context_menu
          // 
          this.add_context_menu.Name = "add_context_menu";
          this.add_context_menu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
          this.add_context_menu.ShowShortcutKeys = false;
          this.add_context_menu.Size = new System.Drawing.Size(146, 22);
          this.add_context_menu.Text = "Hinzu";
          this.add_context_menu.Click += new System.EventHandler(this.add_context_menu_Click);
          // 
          // rem_context_menu
          // 
          this.rem_context_menu.Name = "rem_context_menu";
          this.rem_context_menu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
          this.rem_context_menu.ShowShortcutKeys = false;
          this.rem_context_menu.Size = new System.Drawing.Size(146, 22);
          this.rem_context_menu.Text = "Entf";
          this.rem_context_menu.Click += new System.EventHandler(this.rem_context_menu_Click);
          // 
          // rename_context_menu
          // 
          this.rename_context_menu.Name = "rename_context_menu";
          this.rename_context_menu.Size = new System.Drawing.Size(146, 22);
          this.rename_context_menu.Text = "Umbenennen";
          this.rename_context_menu.Click += new System.EventHandler(this.rename_context_menu_Click);
          // 
          // panel3
          // 
          this.panel3.Location = new System.Drawing.Point(15, 34);
          this.panel3.Name = "panel3";
          this.panel3.Size = new System.Drawing.Size(360, 296);
          this.panel3.TabIndex = 39;
          // 
          // BuildAdminDlg
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(770, 452);
          this.Controls.Add(this.panel3);
          this.Controls.Add(this.TabCtrl);
          this.Controls.Add(this.obj_txt_lbl);
          this.Controls.Add(this.rename_btn);
          this.Controls.Add(this.own_txt_lbl);
          this.Controls.Add(this.objects_lbl);
          this.Controls.Add(this.total_txt_lbl);
          this.Controls.Add(this.add_btn);
          this.Controls.Add(this.import_btn);
          this.Controls.Add(this.total_lbl);
          this.Controls.Add(this.rem_btn);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "BuildAdminDlg";
          this.Text = "Projektmanager";
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BuildAdminDlg_FormClosing);
          this.Controls.SetChildIndex(this.rem_btn, 0);
          this.Controls.SetChildIndex(this.total_lbl, 0);
          this.Controls.SetChildIndex(this.import_btn, 0);
          this.Controls.SetChildIndex(this.add_btn, 0);
          this.Controls.SetChildIndex(this.total_txt_lbl, 0);
          this.Controls.SetChildIndex(this.objects_lbl, 0);
          this.Controls.SetChildIndex(this.own_txt_lbl, 0);
          this.Controls.SetChildIndex(this.rename_btn, 0);
          this.Controls.SetChildIndex(this.obj_txt_lbl, 0);
          this.Controls.SetChildIndex(this.TabCtrl, 0);
          this.Controls.SetChildIndex(this.panel4, 0);
          this.Controls.SetChildIndex(this.panel3, 0);
          this.panel4.ResumeLayout(false);
          this.TabCtrl.ResumeLayout(false);
          this.main_tab.ResumeLayout(false);
          this.panel1.ResumeLayout(false);
          this.panel1.PerformLayout();
          this.tagging_tab.ResumeLayout(false);
          this.tagging_tab.PerformLayout();
          this.address_tab.ResumeLayout(false);
          this.panel2.ResumeLayout(false);
          this.panel2.PerformLayout();
          this.contextMenuStrip1.ResumeLayout(false);
          this.ResumeLayout(false);
          this.PerformLayout();
        }

      #endregion

      private System.Windows.Forms.Label obj_txt_lbl;
      private System.Windows.Forms.Label own_txt_lbl;
      private System.Windows.Forms.Label objects_lbl;
      private System.Windows.Forms.Label total_txt_lbl;
      private System.Windows.Forms.Label total_lbl;
      private System.Windows.Forms.Button add_btn;
      private System.Windows.Forms.Button rem_btn;
      private System.Windows.Forms.Button rename_btn;
      private System.Windows.Forms.Button import_btn;
      private System.Windows.Forms.TabControl TabCtrl;
      private System.Windows.Forms.TabPage main_tab;
      private System.Windows.Forms.TabPage tagging_tab;
      private System.Windows.Forms.TabPage address_tab;
      private System.Windows.Forms.Label lbl5;
      private System.Windows.Forms.CheckBox is_architect_chk;
      private Controls.cplTextBox architect_tb;
      private System.Windows.Forms.Label lbl7;
      private System.Windows.Forms.CheckBox is_manufacturer_chk;
      private Controls.cplTextBox manufacturer_tb;
      private System.Windows.Forms.Label lbl9;
      private System.Windows.Forms.CheckBox is_person_chk;
      private Controls.cplTextBox person_tb;
      private System.Windows.Forms.Label lbl11;
      private System.Windows.Forms.CheckBox is_phase_chk;
      private Controls.cplTextBox phase_tb;
      private System.Windows.Forms.Label lbl13;
      private System.Windows.Forms.CheckBox is_build_chk;
      private Controls.cplTextBox build_tb;
      private System.Windows.Forms.Label lbl15;
      private System.Windows.Forms.CheckBox is_location_chk;
      private Controls.cplTextBox location_tb;
      private System.Windows.Forms.Label lbl17;
      private System.Windows.Forms.CheckBox is_floor_chk;
      private Controls.cplTextBox floor_tb;
      private Controls.CplLabelTextBox label_tb;
      private Controls.CplLabelEditButton label_edit_btn;
      private Controls.CplCountryComboBox country_cb;
      private System.Windows.Forms.Label label_lbl;
      private System.Windows.Forms.Label lbl4;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label lbl6;
      private Controls.cplTextBox bar_tb;
      private Controls.cplTextBox panel_tb;
      private Controls.cplTextBox elem_tb;
      private System.Windows.Forms.CheckBox is_address_chk;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label lbl8;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label lbl10;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label lbl12;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label lbl14;
      private System.Windows.Forms.Label label8;
      private Controls.cplTextBox title_tb;
      private Controls.cplTextBox name1_tb;
      private Controls.cplTextBox name2_tb;
      private Controls.cplTextBox street_tb;
      private Controls.cplTextBox country_tb;
      private Controls.cplTextBox phone_tb;
      private Controls.cplTextBox phone2_tb;
      private Controls.cplTextBox fax_tb;
      private Controls.cplTextBox mail_tb;
      private Controls.cplTextBox url_tb;
      private Controls.cplTextBox zip_tb;
      private Controls.cplTextBox place_tb;
      private Controls.CplBuildTreeView project_tv;
      private System.Windows.Forms.Label offer_txt_lbl;
      private System.Windows.Forms.Label create_txt_lbl;
      private System.Windows.Forms.Label create_lbl;
      private System.Windows.Forms.Label chg_txt_lbl;
      private System.Windows.Forms.Label date_lbl;
      private System.Windows.Forms.Label time_lbl;
      private System.Windows.Forms.Label name_txt_lbl;
      private System.Windows.Forms.Label name_lbl;
      private Controls.CplTxtgenButton txtgen_btn;
      private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
      private System.Windows.Forms.ToolStripMenuItem add_context_menu;
      private System.Windows.Forms.ToolStripMenuItem rem_context_menu;
      private System.Windows.Forms.ToolStripMenuItem rename_context_menu;
      private Controls.CplLabelTextBox offer_tb;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Panel panel3;
    }
  }
