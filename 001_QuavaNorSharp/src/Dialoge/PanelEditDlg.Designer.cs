namespace QuavaNorSharp.Dialoge
{
    public partial class PanelEditDlg
    {
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuavaNorSharp.Dialoge.PanelEditDlg));
            this.img_dp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_part = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.eval_chk = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.sw_ang_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.sw_d_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.sw_t_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_sandwich_chk = new System.Windows.Forms.CheckBox();
            this.msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gds_lbl = new System.Windows.Forms.Label();
            this.sn_lst_dgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sn_add_context_item = new System.Windows.Forms.ToolStripMenuItem();
            this.sn_rem_context_item = new System.Windows.Forms.ToolStripMenuItem();
            this.edit_context_item = new System.Windows.Forms.ToolStripMenuItem();
            this.mat_tree_context_item = new System.Windows.Forms.ToolStripMenuItem();
            this.gd_lbl = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.tab_extend = new System.Windows.Forms.TabPage();
            this.sn_lst2_dgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.is_easy_chk = new System.Windows.Forms.CheckBox();
            this.easy_side_chk = new System.Windows.Forms.CheckBox();
            this.easy_obj_btn = new System.Windows.Forms.Button();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.is_resin_chk = new System.Windows.Forms.CheckBox();
            this.resin_cb = new QuavaNorSharp.Controls.CplComboBox();
            this.resin_edit_btn = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.is_seal_chk = new System.Windows.Forms.CheckBox();
            this.seal_cb = new QuavaNorSharp.Controls.CplComboBox();
            this.seal_edit_btn = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.insulation_btn = new System.Windows.Forms.Button();
            this.is_ins_chk = new System.Windows.Forms.CheckBox();
            this.is_fill_chk = new System.Windows.Forms.CheckBox();
            this.fill_cb = new QuavaNorSharp.Controls.CplComboBox();
            this.fill_edit_btn = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.is_coat_r_chk = new System.Windows.Forms.CheckBox();
            this.coat_r_cb = new QuavaNorSharp.Controls.CplComboBox();
            this.coat_r_edit_btn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.is_coat_w_chk = new System.Windows.Forms.CheckBox();
            this.coat_w_cb = new QuavaNorSharp.Controls.CplComboBox();
            this.coat_w_edit_btn = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.is_chamfer_lbl = new System.Windows.Forms.Label();
            this.is_chamfer_lbl2 = new System.Windows.Forms.Label();
            this.is_chamfer2_chk = new System.Windows.Forms.CheckBox();
            this.is_chamfer1_chk = new System.Windows.Forms.CheckBox();
            this.is_chamfer_lbl1 = new System.Windows.Forms.Label();
            this.chamfer_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_edge_chk = new System.Windows.Forms.CheckBox();
            this.edge_ang_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.edge_cb = new QuavaNorSharp.Controls.CplComboBox();
            this.edge_edit_btn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btn_order = new System.Windows.Forms.Button();
            this.lbl_order = new System.Windows.Forms.Label();
            this.folder_lbl = new System.Windows.Forms.Label();
            this.name_lbl = new QuavaNorSharp.Controls.CplNameLabel();
            this.txtgen_btn = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.bez_lbl = new System.Windows.Forms.Label();
            this.prodsys_lbl = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.country_cb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl100 = new System.Windows.Forms.Label();
            this.label_edit_btn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.label_tb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.reset_btn = new System.Windows.Forms.Button();
            this.object_btn = new System.Windows.Forms.Button();
            this.save_btn = new System.Windows.Forms.Button();
            this.restore_btn = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.r_txt_lbl = new System.Windows.Forms.Label();
            this.w_txt_lbl = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.cns_r_radio = new System.Windows.Forms.RadioButton();
            this.cns_v_radio = new System.Windows.Forms.RadioButton();
            this.cns_l_radio = new System.Windows.Forms.RadioButton();
            this.l_get_btn = new System.Windows.Forms.Button();
            this.v_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.e_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.l_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.cs_prop_btn = new System.Windows.Forms.Button();
            this.expl_chk = new System.Windows.Forms.CheckBox();
            this.mirror_chk = new System.Windows.Forms.CheckBox();
            this.v_get_btn = new System.Windows.Forms.Button();
            this.e_get_btn = new System.Windows.Forms.Button();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.dim_mode_btn = new System.Windows.Forms.Button();
            this.htxt_lbl = new System.Windows.Forms.Label();
            this.htxt_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.htxt_reset_btn = new System.Windows.Forms.Button();
            this.is_dim_chk = new System.Windows.Forms.CheckBox();
            this.is_txt_chk = new System.Windows.Forms.CheckBox();
            this.cs_ins_btn = new System.Windows.Forms.Button();
            this.athFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl();
            this.obj_label = new QuavaNorSharp.Controls.CplScrollLabel();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).BeginInit();
            this.TabCtrl.SuspendLayout();
            this.tab_part.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sn_lst_dgv)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.tab_extend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sn_lst2_dgv)).BeginInit();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tab_admin.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(614, 574);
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
            // img_dp
            //
            this.img_dp.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.img_dp.BackColor = System.Drawing.SystemColors.Control;
            this.img_dp.Cursor = System.Windows.Forms.Cursors.Default;
            this.img_dp.Location = new System.Drawing.Point(6, 39);
            this.img_dp.MinimumSize = new System.Drawing.Size(385, 177);
            this.img_dp.Name = "img_dp";
            this.img_dp.Size = new System.Drawing.Size(385, 177);
            this.img_dp.TabIndex = 1;
            this.img_dp.TabStop = false;
            //
            // TabCtrl
            //
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right);
            this.TabCtrl.Controls.Add(this.tab_part);
            this.TabCtrl.Controls.Add(this.tab_extend);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(415, 12);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(429, 556);
            this.TabCtrl.TabIndex = 7;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            //
            // tab_part
            //
            this.tab_part.Controls.Add(this.groupBox1);
            this.tab_part.Controls.Add(this.groupBox2);
            this.tab_part.Controls.Add(this.msg_lbl);
            this.tab_part.Controls.Add(this.error_pb);
            this.tab_part.Controls.Add(this.groupBox3);
            this.tab_part.Location = new System.Drawing.Point(4, 22);
            this.tab_part.Name = "tab_part";
            this.tab_part.Padding = new System.Windows.Forms.Padding(3);
            this.tab_part.Size = new System.Drawing.Size(421, 530);
            this.tab_part.TabIndex = 1;
            this.tab_part.Text = "Schichten";
            this.tab_part.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.eval_chk);
            this.groupBox1.Location = new System.Drawing.Point(17, 436);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(387, 52);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status";
            //
            // eval_chk
            //
            this.eval_chk.AutoSize = true;
            this.eval_chk.Location = new System.Drawing.Point(10, 22);
            this.eval_chk.Name = "eval_chk";
            this.eval_chk.Size = new System.Drawing.Size(109, 17);
            this.eval_chk.TabIndex = 0;
            this.eval_chk.Text = "Listenauswertung";
            this.eval_chk.UseVisualStyleBackColor = true;
            this.eval_chk.CheckedChanged += new System.EventHandler(this.eval_chk_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox2.Controls.Add(this.lbl7);
            this.groupBox2.Controls.Add(this.lbl6);
            this.groupBox2.Controls.Add(this.lbl5);
            this.groupBox2.Controls.Add(this.sw_ang_tb);
            this.groupBox2.Controls.Add(this.sw_d_tb);
            this.groupBox2.Controls.Add(this.sw_t_tb);
            this.groupBox2.Controls.Add(this.is_sandwich_chk);
            this.groupBox2.Location = new System.Drawing.Point(17, 301);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(387, 129);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kastenpaneel";
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(7, 105);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(47, 13);
            this.lbl7.TabIndex = 5;
            this.lbl7.Tag = "";
            this.lbl7.Text = "Neigung";
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(7, 79);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(84, 13);
            this.lbl6.TabIndex = 3;
            this.lbl6.Tag = "";
            this.lbl6.Text = "Dicke zusätzlich";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(7, 54);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(100, 13);
            this.lbl5.TabIndex = 1;
            this.lbl5.Tag = "";
            this.lbl5.Text = "Tiefe der Aufnahme";
            // 
            // sw_ang_tb
            // 
            this.sw_ang_tb.Location = new System.Drawing.Point(190, 102);
            this.sw_ang_tb.Name = "sw_ang_tb";
            this.sw_ang_tb.Size = new System.Drawing.Size(81, 20);
            this.sw_ang_tb.TabIndex = 6;
            this.sw_ang_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sw_ang_tb.Validating += new System.ComponentModel.CancelEventHandler(this.sw_ang_Validating);
            // 
            // sw_d_tb
            // 
            this.sw_d_tb.Location = new System.Drawing.Point(190, 76);
            this.sw_d_tb.Name = "sw_d_tb";
            this.sw_d_tb.Size = new System.Drawing.Size(81, 20);
            this.sw_d_tb.TabIndex = 4;
            this.sw_d_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sw_d_tb.Validating += new System.ComponentModel.CancelEventHandler(this.sw_d_tb_Validating);
            // 
            // sw_t_tb
            // 
            this.sw_t_tb.Location = new System.Drawing.Point(190, 51);
            this.sw_t_tb.Name = "sw_t_tb";
            this.sw_t_tb.Size = new System.Drawing.Size(81, 20);
            this.sw_t_tb.TabIndex = 2;
            this.sw_t_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.sw_t_tb.Validating += new System.ComponentModel.CancelEventHandler(this.sw_t_tb_Validating);
            // 
            // is_sandwich_chk
            // 
            this.is_sandwich_chk.AutoSize = true;
            this.is_sandwich_chk.Location = new System.Drawing.Point(10, 28);
            this.is_sandwich_chk.Name = "is_sandwich_chk";
            this.is_sandwich_chk.Size = new System.Drawing.Size(15, 14);
            this.is_sandwich_chk.TabIndex = 0;
            this.is_sandwich_chk.UseVisualStyleBackColor = true;
            this.is_sandwich_chk.CheckedChanged += new System.EventHandler(this.is_sandwich_chk_CheckedChanged);
            // 
            // msg_lbl
            // 
            this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(38, 273);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(28, 13);
            this.msg_lbl.TabIndex = 29;
            this.msg_lbl.Tag = "";
            this.msg_lbl.Text = "error";
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::QuavaNorSharp.Properties.Resources.Attention;
            this.error_pb.Location = new System.Drawing.Point(15, 273);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 32;
            this.error_pb.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox3.Controls.Add(this.gds_lbl);
            this.groupBox3.Controls.Add(this.sn_lst_dgv);
            this.groupBox3.Controls.Add(this.gd_lbl);
            this.groupBox3.Controls.Add(this.lbl3);
            this.groupBox3.Controls.Add(this.lbl2);
            this.groupBox3.Controls.Add(this.lbl1);
            this.groupBox3.Location = new System.Drawing.Point(15, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(389, 248);
            this.groupBox3.TabIndex = 28;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Schichten";
            // 
            // gds_lbl
            // 
            this.gds_lbl.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.gds_lbl.AutoSize = true;
            this.gds_lbl.Location = new System.Drawing.Point(219, 223);
            this.gds_lbl.Name = "gds_lbl";
            this.gds_lbl.Size = new System.Drawing.Size(24, 13);
            this.gds_lbl.TabIndex = 13;
            this.gds_lbl.Text = "gds";
            // 
            // sn_lst_dgv
            //
            this.sn_lst_dgv.AllowUserToAddRows = false;
            this.sn_lst_dgv.AllowUserToResizeRows = false;
            this.sn_lst_dgv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.sn_lst_dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.sn_lst_dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sn_lst_dgv.ContextMenuStrip = this.contextMenu;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.sn_lst_dgv.DefaultCellStyle = dataGridViewCellStyle1;
            this.sn_lst_dgv.Location = new System.Drawing.Point(12, 35);
            this.sn_lst_dgv.MultiSelect = false;
            this.sn_lst_dgv.Name = "sn_lst_dgv";
            this.sn_lst_dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sn_lst_dgv.Size = new System.Drawing.Size(371, 162);
            this.sn_lst_dgv.TabIndex = 1;
            this.sn_lst_dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sn_lst_dgv_CellDoubleClick);
            this.sn_lst_dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.sn_lst_dgv_CellEndEdit);
            this.sn_lst_dgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.sn_lst_dgv_RowEnter);
            this.sn_lst_dgv.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.sn_lst_dgv_RowsRemoved);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sn_add_context_item,
            this.sn_rem_context_item,
            this.edit_context_item,
            this.mat_tree_context_item});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(118, 92);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // sn_add_context_item
            // 
            this.sn_add_context_item.Name = "sn_add_context_item";
            this.sn_add_context_item.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.sn_add_context_item.ShowShortcutKeys = false;
            this.sn_add_context_item.Size = new System.Drawing.Size(117, 22);
            this.sn_add_context_item.Text = "Hinzu";
            this.sn_add_context_item.Click += new System.EventHandler(this.sn_add_context_item_Click);
            // 
            // sn_rem_context_item
            // 
            this.sn_rem_context_item.Name = "sn_rem_context_item";
            this.sn_rem_context_item.ShowShortcutKeys = false;
            this.sn_rem_context_item.Size = new System.Drawing.Size(117, 22);
            this.sn_rem_context_item.Text = "Entf";
            this.sn_rem_context_item.Click += new System.EventHandler(this.sn_rem_context_item_Click);
            // 
            // edit_context_item
            // 
            this.edit_context_item.Name = "edit_context_item";
            this.edit_context_item.Size = new System.Drawing.Size(117, 22);
            this.edit_context_item.Text = "Edit";
            this.edit_context_item.Click += new System.EventHandler(this.edit_context_item_Click);
            // 
            // mat_tree_context_item
            // 
            this.mat_tree_context_item.Name = "mat_tree_context_item";
            this.mat_tree_context_item.Size = new System.Drawing.Size(117, 22);
            this.mat_tree_context_item.Text = "Material";
            this.mat_tree_context_item.Click += new System.EventHandler(this.mat_tree_context_item_Click);
            // 
            // gd_lbl
            // 
            this.gd_lbl.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.gd_lbl.AutoSize = true;
            this.gd_lbl.Location = new System.Drawing.Point(126, 223);
            this.gd_lbl.Name = "gd_lbl";
            this.gd_lbl.Size = new System.Drawing.Size(19, 13);
            this.gd_lbl.TabIndex = 4;
            this.gd_lbl.Text = "gd";
            // 
            // lbl3
            // 
            this.lbl3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(9, 223);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(69, 13);
            this.lbl3.TabIndex = 3;
            this.lbl3.Text = "Gesamtdicke";
            // 
            // lbl2
            // 
            this.lbl2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(9, 200);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(35, 13);
            this.lbl2.TabIndex = 2;
            this.lbl2.Text = "Raum";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(9, 18);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(39, 13);
            this.lbl1.TabIndex = 0;
            this.lbl1.Text = "Wetter";
            // 
            // tab_extend
            // 
            this.tab_extend.Controls.Add(this.sn_lst2_dgv);
            this.tab_extend.Controls.Add(this.gb6);
            this.tab_extend.Controls.Add(this.gb5);
            this.tab_extend.Controls.Add(this.groupBox4);
            this.tab_extend.Controls.Add(this.groupBox5);
            this.tab_extend.Controls.Add(this.groupBox6);
            this.tab_extend.Controls.Add(this.groupBox7);
            this.tab_extend.Controls.Add(this.label2);
            this.tab_extend.Controls.Add(this.label3);
            this.tab_extend.Location = new System.Drawing.Point(4, 22);
            this.tab_extend.Name = "tab_extend";
            this.tab_extend.Padding = new System.Windows.Forms.Padding(3);
            this.tab_extend.Size = new System.Drawing.Size(421, 530);
            this.tab_extend.TabIndex = 2;
            this.tab_extend.Text = "Erweitert";
            this.tab_extend.UseVisualStyleBackColor = true;
            // 
            // sn_lst2_dgv
            // 
            this.sn_lst2_dgv.AllowUserToAddRows = false;
            this.sn_lst2_dgv.AllowUserToDeleteRows = false;
            this.sn_lst2_dgv.AllowUserToResizeRows = false;
            this.sn_lst2_dgv.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.sn_lst2_dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.sn_lst2_dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sn_lst2_dgv.Location = new System.Drawing.Point(21, 27);
            this.sn_lst2_dgv.MultiSelect = false;
            this.sn_lst2_dgv.Name = "sn_lst2_dgv";
            this.sn_lst2_dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sn_lst2_dgv.Size = new System.Drawing.Size(386, 97);
            this.sn_lst2_dgv.TabIndex = 10;
            this.sn_lst2_dgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.sn_lst2_dgv_RowEnter);
            // 
            // gb6
            // 
            this.gb6.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.gb6.Controls.Add(this.is_easy_chk);
            this.gb6.Controls.Add(this.easy_side_chk);
            this.gb6.Controls.Add(this.easy_obj_btn);
            this.gb6.Location = new System.Drawing.Point(13, 482);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(395, 40);
            this.gb6.TabIndex = 17;
            this.gb6.TabStop = false;
            this.gb6.Text = "Kantung";
            // 
            // is_easy_chk
            // 
            this.is_easy_chk.AutoSize = true;
            this.is_easy_chk.Location = new System.Drawing.Point(23, 17);
            this.is_easy_chk.Name = "is_easy_chk";
            this.is_easy_chk.Size = new System.Drawing.Size(15, 14);
            this.is_easy_chk.TabIndex = 0;
            this.is_easy_chk.UseVisualStyleBackColor = true;
            this.is_easy_chk.CheckedChanged += new System.EventHandler(this.is_easy_chk_CheckedChanged);
            // 
            // easy_side_chk
            // 
            this.easy_side_chk.AutoSize = true;
            this.easy_side_chk.Location = new System.Drawing.Point(101, 17);
            this.easy_side_chk.Name = "easy_side_chk";
            this.easy_side_chk.Size = new System.Drawing.Size(91, 17);
            this.easy_side_chk.TabIndex = 1;
            this.easy_side_chk.Text = "Aufsichtsseite";
            this.easy_side_chk.UseVisualStyleBackColor = true;
            this.easy_side_chk.CheckedChanged += new System.EventHandler(this.easy_side_chk_CheckedChanged);
            // 
            // easy_obj_btn
            // 
            this.easy_obj_btn.Location = new System.Drawing.Point(350, 12);
            this.easy_obj_btn.Name = "easy_obj_btn";
            this.easy_obj_btn.Size = new System.Drawing.Size(40, 23);
            this.easy_obj_btn.TabIndex = 2;
            this.easy_obj_btn.Tag = "";
            this.easy_obj_btn.Text = "...";
            this.easy_obj_btn.UseVisualStyleBackColor = true;
            this.easy_obj_btn.Click += new System.EventHandler(this.easy_obj_btn_Click);
            // 
            // gb5
            // 
            this.gb5.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.gb5.Controls.Add(this.is_resin_chk);
            this.gb5.Controls.Add(this.resin_cb);
            this.gb5.Controls.Add(this.resin_edit_btn);
            this.gb5.Location = new System.Drawing.Point(13, 436);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(395, 40);
            this.gb5.TabIndex = 16;
            this.gb5.TabStop = false;
            this.gb5.Text = "Verbundschicht";
            // 
            // is_resin_chk
            // 
            this.is_resin_chk.AutoSize = true;
            this.is_resin_chk.Location = new System.Drawing.Point(101, 14);
            this.is_resin_chk.Name = "is_resin_chk";
            this.is_resin_chk.Size = new System.Drawing.Size(15, 14);
            this.is_resin_chk.TabIndex = 0;
            this.is_resin_chk.UseVisualStyleBackColor = true;
            this.is_resin_chk.CheckedChanged += new System.EventHandler(this.is_resin_chk_CheckedChanged);
            // 
            // resin_cb
            // 
            this.resin_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resin_cb.FormattingEnabled = true;
            this.resin_cb.Location = new System.Drawing.Point(156, 11);
            this.resin_cb.Name = "resin_cb";
            this.resin_cb.Size = new System.Drawing.Size(142, 21);
            this.resin_cb.TabIndex = 1;
            this.resin_cb.Tag = "";
            this.resin_cb.SelectedIndexChanged += new System.EventHandler(this.resin_cb_SelectedIndexChanged);
            // 
            // resin_edit_btn
            // 
            this.resin_edit_btn.Location = new System.Drawing.Point(350, 11);
            this.resin_edit_btn.Name = "resin_edit_btn";
            this.resin_edit_btn.Size = new System.Drawing.Size(40, 23);
            this.resin_edit_btn.TabIndex = 2;
            this.resin_edit_btn.Tag = "";
            this.resin_edit_btn.Text = "...";
            this.resin_edit_btn.UseVisualStyleBackColor = true;
            this.resin_edit_btn.Click += new System.EventHandler(this.resin_edit_btn_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox4.Controls.Add(this.is_seal_chk);
            this.groupBox4.Controls.Add(this.seal_cb);
            this.groupBox4.Controls.Add(this.seal_edit_btn);
            this.groupBox4.Location = new System.Drawing.Point(13, 390);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(395, 40);
            this.groupBox4.TabIndex = 15;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Randverbund";
            // 
            // is_seal_chk
            // 
            this.is_seal_chk.AutoSize = true;
            this.is_seal_chk.Location = new System.Drawing.Point(100, 14);
            this.is_seal_chk.Name = "is_seal_chk";
            this.is_seal_chk.Size = new System.Drawing.Size(15, 14);
            this.is_seal_chk.TabIndex = 0;
            this.is_seal_chk.UseVisualStyleBackColor = true;
            this.is_seal_chk.CheckedChanged += new System.EventHandler(this.is_seal_chk_CheckedChanged);
            // 
            // seal_cb
            // 
            this.seal_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.seal_cb.FormattingEnabled = true;
            this.seal_cb.Location = new System.Drawing.Point(156, 11);
            this.seal_cb.Name = "seal_cb";
            this.seal_cb.Size = new System.Drawing.Size(142, 21);
            this.seal_cb.TabIndex = 1;
            this.seal_cb.Tag = "";
            this.seal_cb.SelectedIndexChanged += new System.EventHandler(this.seal_cb_SelectedIndexChanged);
            // 
            // seal_edit_btn
            // 
            this.seal_edit_btn.Location = new System.Drawing.Point(349, 11);
            this.seal_edit_btn.Name = "seal_edit_btn";
            this.seal_edit_btn.Size = new System.Drawing.Size(40, 23);
            this.seal_edit_btn.TabIndex = 2;
            this.seal_edit_btn.Tag = "";
            this.seal_edit_btn.Text = "...";
            this.seal_edit_btn.UseVisualStyleBackColor = true;
            this.seal_edit_btn.Click += new System.EventHandler(this.seal_edit_btn_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox5.Controls.Add(this.insulation_btn);
            this.groupBox5.Controls.Add(this.is_ins_chk);
            this.groupBox5.Controls.Add(this.is_fill_chk);
            this.groupBox5.Controls.Add(this.fill_cb);
            this.groupBox5.Controls.Add(this.fill_edit_btn);
            this.groupBox5.Location = new System.Drawing.Point(13, 321);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(395, 63);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Füllung";
            // 
            // insulation_btn
            // 
            this.insulation_btn.Location = new System.Drawing.Point(156, 36);
            this.insulation_btn.Name = "insulation_btn";
            this.insulation_btn.Size = new System.Drawing.Size(142, 23);
            this.insulation_btn.TabIndex = 4;
            this.insulation_btn.Tag = "";
            this.insulation_btn.Text = "Dämmung";
            this.insulation_btn.UseVisualStyleBackColor = true;
            this.insulation_btn.Click += new System.EventHandler(this.insulation_btn_Click);
            // 
            // is_ins_chk
            // 
            this.is_ins_chk.AutoSize = true;
            this.is_ins_chk.Location = new System.Drawing.Point(100, 41);
            this.is_ins_chk.Name = "is_ins_chk";
            this.is_ins_chk.Size = new System.Drawing.Size(15, 14);
            this.is_ins_chk.TabIndex = 3;
            this.is_ins_chk.UseVisualStyleBackColor = true;
            this.is_ins_chk.CheckedChanged += new System.EventHandler(this.is_ins_chk_CheckedChanged);
            // 
            // is_fill_chk
            // 
            this.is_fill_chk.AutoSize = true;
            this.is_fill_chk.Location = new System.Drawing.Point(100, 14);
            this.is_fill_chk.Name = "is_fill_chk";
            this.is_fill_chk.Size = new System.Drawing.Size(15, 14);
            this.is_fill_chk.TabIndex = 0;
            this.is_fill_chk.UseVisualStyleBackColor = true;
            this.is_fill_chk.CheckedChanged += new System.EventHandler(this.is_fill_chk_CheckedChanged);
            // 
            // fill_cb
            // 
            this.fill_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fill_cb.FormattingEnabled = true;
            this.fill_cb.Location = new System.Drawing.Point(156, 11);
            this.fill_cb.Name = "fill_cb";
            this.fill_cb.Size = new System.Drawing.Size(142, 21);
            this.fill_cb.TabIndex = 1;
            this.fill_cb.Tag = "";
            this.fill_cb.SelectedIndexChanged += new System.EventHandler(this.fill_cb_SelectedIndexChanged);
            // 
            // fill_edit_btn
            // 
            this.fill_edit_btn.Location = new System.Drawing.Point(348, 9);
            this.fill_edit_btn.Name = "fill_edit_btn";
            this.fill_edit_btn.Size = new System.Drawing.Size(40, 23);
            this.fill_edit_btn.TabIndex = 2;
            this.fill_edit_btn.Tag = "";
            this.fill_edit_btn.Text = "...";
            this.fill_edit_btn.UseVisualStyleBackColor = true;
            this.fill_edit_btn.Click += new System.EventHandler(this.fill_edit_btn_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox6.Controls.Add(this.lbl4);
            this.groupBox6.Controls.Add(this.is_coat_r_chk);
            this.groupBox6.Controls.Add(this.coat_r_cb);
            this.groupBox6.Controls.Add(this.coat_r_edit_btn);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.is_coat_w_chk);
            this.groupBox6.Controls.Add(this.coat_w_cb);
            this.groupBox6.Controls.Add(this.coat_w_edit_btn);
            this.groupBox6.Location = new System.Drawing.Point(13, 241);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(395, 74);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Beschichtung";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(20, 47);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(35, 13);
            this.lbl4.TabIndex = 4;
            this.lbl4.Text = "Raum";
            // 
            // is_coat_r_chk
            // 
            this.is_coat_r_chk.AutoSize = true;
            this.is_coat_r_chk.Location = new System.Drawing.Point(100, 47);
            this.is_coat_r_chk.Name = "is_coat_r_chk";
            this.is_coat_r_chk.Size = new System.Drawing.Size(15, 14);
            this.is_coat_r_chk.TabIndex = 5;
            this.is_coat_r_chk.UseVisualStyleBackColor = true;
            this.is_coat_r_chk.CheckedChanged += new System.EventHandler(this.is_coat_r_chk_CheckedChanged);
            // 
            // coat_r_cb
            // 
            this.coat_r_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coat_r_cb.FormattingEnabled = true;
            this.coat_r_cb.Location = new System.Drawing.Point(155, 44);
            this.coat_r_cb.Name = "coat_r_cb";
            this.coat_r_cb.Size = new System.Drawing.Size(142, 21);
            this.coat_r_cb.TabIndex = 6;
            this.coat_r_cb.Tag = "";
            this.coat_r_cb.SelectedIndexChanged += new System.EventHandler(this.coat_r_cb_SelectedIndexChanged);
            // 
            // coat_r_edit_btn
            // 
            this.coat_r_edit_btn.Location = new System.Drawing.Point(348, 42);
            this.coat_r_edit_btn.Name = "coat_r_edit_btn";
            this.coat_r_edit_btn.Size = new System.Drawing.Size(40, 23);
            this.coat_r_edit_btn.TabIndex = 7;
            this.coat_r_edit_btn.Tag = "";
            this.coat_r_edit_btn.Text = "...";
            this.coat_r_edit_btn.UseVisualStyleBackColor = true;
            this.coat_r_edit_btn.Click += new System.EventHandler(this.coat_r_edit_btn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wetter";
            // 
            // is_coat_w_chk
            // 
            this.is_coat_w_chk.AutoSize = true;
            this.is_coat_w_chk.Location = new System.Drawing.Point(100, 20);
            this.is_coat_w_chk.Name = "is_coat_w_chk";
            this.is_coat_w_chk.Size = new System.Drawing.Size(15, 14);
            this.is_coat_w_chk.TabIndex = 1;
            this.is_coat_w_chk.UseVisualStyleBackColor = true;
            this.is_coat_w_chk.CheckedChanged += new System.EventHandler(this.is_coat_w_chk_CheckedChanged);
            // 
            // coat_w_cb
            // 
            this.coat_w_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coat_w_cb.FormattingEnabled = true;
            this.coat_w_cb.Location = new System.Drawing.Point(156, 17);
            this.coat_w_cb.Name = "coat_w_cb";
            this.coat_w_cb.Size = new System.Drawing.Size(142, 21);
            this.coat_w_cb.TabIndex = 2;
            this.coat_w_cb.Tag = "";
            this.coat_w_cb.SelectedIndexChanged += new System.EventHandler(this.coat_w_cb_SelectedIndexChanged);
            // 
            // coat_w_edit_btn
            // 
            this.coat_w_edit_btn.Location = new System.Drawing.Point(348, 15);
            this.coat_w_edit_btn.Name = "coat_w_edit_btn";
            this.coat_w_edit_btn.Size = new System.Drawing.Size(40, 23);
            this.coat_w_edit_btn.TabIndex = 3;
            this.coat_w_edit_btn.Tag = "";
            this.coat_w_edit_btn.Text = "...";
            this.coat_w_edit_btn.UseVisualStyleBackColor = true;
            this.coat_w_edit_btn.Click += new System.EventHandler(this.coat_w_edit_btn_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox7.Controls.Add(this.is_chamfer_lbl);
            this.groupBox7.Controls.Add(this.is_chamfer_lbl2);
            this.groupBox7.Controls.Add(this.is_chamfer2_chk);
            this.groupBox7.Controls.Add(this.is_chamfer1_chk);
            this.groupBox7.Controls.Add(this.is_chamfer_lbl1);
            this.groupBox7.Controls.Add(this.chamfer_tb);
            this.groupBox7.Controls.Add(this.is_edge_chk);
            this.groupBox7.Controls.Add(this.edge_ang_tb);
            this.groupBox7.Controls.Add(this.edge_cb);
            this.groupBox7.Controls.Add(this.edge_edit_btn);
            this.groupBox7.Location = new System.Drawing.Point(13, 152);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(395, 83);
            this.groupBox7.TabIndex = 12;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Kantenbearbeitung";
            // 
            // is_chamfer_lbl
            // 
            this.is_chamfer_lbl.AutoSize = true;
            this.is_chamfer_lbl.Location = new System.Drawing.Point(99, 52);
            this.is_chamfer_lbl.Name = "is_chamfer_lbl";
            this.is_chamfer_lbl.Size = new System.Drawing.Size(30, 13);
            this.is_chamfer_lbl.TabIndex = 9;
            this.is_chamfer_lbl.Text = "Fase";
            // 
            // is_chamfer_lbl2
            // 
            this.is_chamfer_lbl2.AutoSize = true;
            this.is_chamfer_lbl2.Location = new System.Drawing.Point(176, 63);
            this.is_chamfer_lbl2.Name = "is_chamfer_lbl2";
            this.is_chamfer_lbl2.Size = new System.Drawing.Size(35, 13);
            this.is_chamfer_lbl2.TabIndex = 8;
            this.is_chamfer_lbl2.Text = "Raum";
            // 
            // is_chamfer2_chk
            // 
            this.is_chamfer2_chk.AutoSize = true;
            this.is_chamfer2_chk.Location = new System.Drawing.Point(249, 63);
            this.is_chamfer2_chk.Name = "is_chamfer2_chk";
            this.is_chamfer2_chk.Size = new System.Drawing.Size(15, 14);
            this.is_chamfer2_chk.TabIndex = 7;
            this.is_chamfer2_chk.UseVisualStyleBackColor = true;
            this.is_chamfer2_chk.CheckedChanged += new System.EventHandler(this.is_chamfer2_chk_CheckedChanged);
            // 
            // is_chamfer1_chk
            // 
            this.is_chamfer1_chk.AutoSize = true;
            this.is_chamfer1_chk.Location = new System.Drawing.Point(249, 45);
            this.is_chamfer1_chk.Name = "is_chamfer1_chk";
            this.is_chamfer1_chk.Size = new System.Drawing.Size(15, 14);
            this.is_chamfer1_chk.TabIndex = 6;
            this.is_chamfer1_chk.UseVisualStyleBackColor = true;
            this.is_chamfer1_chk.CheckedChanged += new System.EventHandler(this.is_chamfer1_chk_CheckedChanged);
            // 
            // is_chamfer_lbl1
            // 
            this.is_chamfer_lbl1.AutoSize = true;
            this.is_chamfer_lbl1.Location = new System.Drawing.Point(176, 45);
            this.is_chamfer_lbl1.Name = "is_chamfer_lbl1";
            this.is_chamfer_lbl1.Size = new System.Drawing.Size(39, 13);
            this.is_chamfer_lbl1.TabIndex = 4;
            this.is_chamfer_lbl1.Text = "Wetter";
            // 
            // chamfer_tb
            // 
            this.chamfer_tb.Location = new System.Drawing.Point(295, 49);
            this.chamfer_tb.Name = "chamfer_tb";
            this.chamfer_tb.Size = new System.Drawing.Size(95, 20);
            this.chamfer_tb.TabIndex = 5;
            this.chamfer_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chamfer_tb.Validating += new System.ComponentModel.CancelEventHandler(this.chamfer_tb_Validating);
            // 
            // is_edge_chk
            // 
            this.is_edge_chk.AutoSize = true;
            this.is_edge_chk.Location = new System.Drawing.Point(24, 21);
            this.is_edge_chk.Name = "is_edge_chk";
            this.is_edge_chk.Size = new System.Drawing.Size(15, 14);
            this.is_edge_chk.TabIndex = 0;
            this.is_edge_chk.UseVisualStyleBackColor = true;
            this.is_edge_chk.CheckedChanged += new System.EventHandler(this.is_edge_chk_CheckedChanged);
            // 
            // edge_ang_tb
            // 
            this.edge_ang_tb.Location = new System.Drawing.Point(295, 19);
            this.edge_ang_tb.Name = "edge_ang_tb";
            this.edge_ang_tb.Size = new System.Drawing.Size(95, 20);
            this.edge_ang_tb.TabIndex = 3;
            this.edge_ang_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edge_ang_tb.Validating += new System.ComponentModel.CancelEventHandler(this.edge_ang_tb_Validating);
            // 
            // edge_cb
            // 
            this.edge_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edge_cb.FormattingEnabled = true;
            this.edge_cb.Location = new System.Drawing.Point(101, 16);
            this.edge_cb.Name = "edge_cb";
            this.edge_cb.Size = new System.Drawing.Size(142, 21);
            this.edge_cb.TabIndex = 1;
            this.edge_cb.Tag = "";
            this.edge_cb.SelectedIndexChanged += new System.EventHandler(this.edge_cb_SelectedIndexChanged);
            // 
            // edge_edit_btn
            // 
            this.edge_edit_btn.Location = new System.Drawing.Point(249, 16);
            this.edge_edit_btn.Name = "edge_edit_btn";
            this.edge_edit_btn.Size = new System.Drawing.Size(40, 23);
            this.edge_edit_btn.TabIndex = 2;
            this.edge_edit_btn.Tag = "";
            this.edge_edit_btn.Text = "...";
            this.edge_edit_btn.UseVisualStyleBackColor = true;
            this.edge_edit_btn.Click += new System.EventHandler(this.edge_edit_btn_Click);
            // 
            // label2
            // 
            this.label2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Raum";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Wetter";
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.groupBox8);
            this.tab_admin.Controls.Add(this.reset_btn);
            this.tab_admin.Controls.Add(this.object_btn);
            this.tab_admin.Controls.Add(this.save_btn);
            this.tab_admin.Controls.Add(this.restore_btn);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(421, 530);
            this.tab_admin.TabIndex = 3;
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btn_order);
            this.groupBox8.Controls.Add(this.lbl_order);
            this.groupBox8.Controls.Add(this.folder_lbl);
            this.groupBox8.Controls.Add(this.name_lbl);
            this.groupBox8.Controls.Add(this.txtgen_btn);
            this.groupBox8.Controls.Add(this.bez_lbl);
            this.groupBox8.Controls.Add(this.prodsys_lbl);
            this.groupBox8.Controls.Add(this.country_cb);
            this.groupBox8.Controls.Add(this.lbl100);
            this.groupBox8.Controls.Add(this.label_edit_btn);
            this.groupBox8.Controls.Add(this.label_tb);
            this.groupBox8.Location = new System.Drawing.Point(14, 9);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(391, 200);
            this.groupBox8.TabIndex = 14;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Eigenschaften";
            // 
            // btn_order
            // 
            this.btn_order.Location = new System.Drawing.Point(20, 123);
            this.btn_order.Name = "btn_order";
            this.btn_order.Size = new System.Drawing.Size(100, 23);
            this.btn_order.TabIndex = 21;
            this.btn_order.Tag = "";
            this.btn_order.Text = "Artikel...";
            this.btn_order.UseVisualStyleBackColor = true;
            this.btn_order.Click += new System.EventHandler(this.btn_order_Click);
            // 
            // lbl_order
            // 
            this.lbl_order.AutoSize = true;
            this.lbl_order.Location = new System.Drawing.Point(129, 128);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(36, 13);
            this.lbl_order.TabIndex = 20;
            this.lbl_order.Tag = "";
            this.lbl_order.Text = "Artikel";
            // 
            // folder_lbl
            // 
            this.folder_lbl.AutoSize = true;
            this.folder_lbl.Location = new System.Drawing.Point(17, 44);
            this.folder_lbl.Name = "folder_lbl";
            this.folder_lbl.Size = new System.Drawing.Size(39, 13);
            this.folder_lbl.TabIndex = 10;
            this.folder_lbl.Text = "Ordner";
            // 
            // name_lbl
            // 
            this.name_lbl.AutoSize = true;
            this.name_lbl.Location = new System.Drawing.Point(129, 21);
            this.name_lbl.Name = "name_lbl";
            this.name_lbl.Size = new System.Drawing.Size(35, 13);
            this.name_lbl.TabIndex = 9;
            this.name_lbl.Tag = "";
            this.name_lbl.Text = "Name";
            // 
            // txtgen_btn
            // 
            this.txtgen_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgen_btn.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
            this.txtgen_btn.Location = new System.Drawing.Point(328, 150);
            this.txtgen_btn.Margin = new System.Windows.Forms.Padding(1);
            this.txtgen_btn.Name = "txtgen_btn";
            this.txtgen_btn.Size = new System.Drawing.Size(40, 40);
            this.txtgen_btn.TabIndex = 8;
            this.txtgen_btn.Tag = "btn_txtgen";
            this.txtgen_btn.UseVisualStyleBackColor = true;
            this.txtgen_btn.Click += new System.EventHandler(this.txtgen_btn_Click);
            // 
            // bez_lbl
            // 
            this.bez_lbl.AutoSize = true;
            this.bez_lbl.Location = new System.Drawing.Point(17, 70);
            this.bez_lbl.Name = "bez_lbl";
            this.bez_lbl.Size = new System.Drawing.Size(69, 13);
            this.bez_lbl.TabIndex = 0;
            this.bez_lbl.Tag = "";
            this.bez_lbl.Text = "Bezeichnung";
            // 
            // prodsys_lbl
            // 
            this.prodsys_lbl.AutoSize = true;
            this.prodsys_lbl.Location = new System.Drawing.Point(129, 44);
            this.prodsys_lbl.Name = "prodsys_lbl";
            this.prodsys_lbl.Size = new System.Drawing.Size(43, 13);
            this.prodsys_lbl.TabIndex = 7;
            this.prodsys_lbl.Text = "prodsys";
            // 
            // country_cb
            // 
            this.country_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.country_cb.FormattingEnabled = true;
            this.country_cb.Location = new System.Drawing.Point(132, 68);
            this.country_cb.Name = "country_cb";
            this.country_cb.Size = new System.Drawing.Size(194, 21);
            this.country_cb.TabIndex = 1;
            this.country_cb.Tag = "";
            this.country_cb.SelectedIndexChanged += new System.EventHandler(this.country_cb_SelectedIndexChanged);
            // 
            // lbl100
            // 
            this.lbl100.AutoSize = true;
            this.lbl100.Location = new System.Drawing.Point(17, 21);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(35, 13);
            this.lbl100.TabIndex = 0;
            this.lbl100.Tag = "";
            this.lbl100.Text = "Name";
            // 
            // label_edit_btn
            // 
            this.label_edit_btn.Location = new System.Drawing.Point(332, 66);
            this.label_edit_btn.Name = "label_edit_btn";
            this.label_edit_btn.Size = new System.Drawing.Size(36, 23);
            this.label_edit_btn.TabIndex = 2;
            this.label_edit_btn.Tag = "";
            this.label_edit_btn.Text = "...";
            this.label_edit_btn.UseVisualStyleBackColor = true;
            this.label_edit_btn.Click += new System.EventHandler(this.label_edit_btn_Click);
            // 
            // label_tb
            // 
            this.label_tb.Location = new System.Drawing.Point(132, 97);
            this.label_tb.Name = "label_tb";
            this.label_tb.Size = new System.Drawing.Size(236, 20);
            this.label_tb.TabIndex = 3;
            this.label_tb.Validating += new System.ComponentModel.CancelEventHandler(this.label_tb_Validating);
            // 
            // reset_btn
            // 
            this.reset_btn.Location = new System.Drawing.Point(284, 335);
            this.reset_btn.Name = "reset_btn";
            this.reset_btn.Size = new System.Drawing.Size(121, 23);
            this.reset_btn.TabIndex = 13;
            this.reset_btn.Tag = "";
            this.reset_btn.Text = "Reset";
            this.reset_btn.UseVisualStyleBackColor = true;
            this.reset_btn.Click += new System.EventHandler(this.reset_btn_Click);
            // 
            // object_btn
            // 
            this.object_btn.Location = new System.Drawing.Point(284, 306);
            this.object_btn.Name = "object_btn";
            this.object_btn.Size = new System.Drawing.Size(121, 23);
            this.object_btn.TabIndex = 12;
            this.object_btn.Tag = "";
            this.object_btn.Text = "Objekt";
            this.object_btn.UseVisualStyleBackColor = true;
            this.object_btn.Click += new System.EventHandler(this.object_btn_Click);
            // 
            // save_btn
            // 
            this.save_btn.Location = new System.Drawing.Point(285, 277);
            this.save_btn.Name = "save_btn";
            this.save_btn.Size = new System.Drawing.Size(121, 23);
            this.save_btn.TabIndex = 11;
            this.save_btn.Tag = "";
            this.save_btn.Text = "Speichern";
            this.save_btn.UseVisualStyleBackColor = true;
            this.save_btn.Click += new System.EventHandler(this.save_btn_Click);
            // 
            // restore_btn
            // 
            this.restore_btn.Location = new System.Drawing.Point(285, 248);
            this.restore_btn.Name = "restore_btn";
            this.restore_btn.Size = new System.Drawing.Size(120, 23);
            this.restore_btn.TabIndex = 10;
            this.restore_btn.Tag = "";
            this.restore_btn.Text = "Holen";
            this.restore_btn.UseVisualStyleBackColor = true;
            this.restore_btn.Click += new System.EventHandler(this.restore_btn_Click);
            // 
            // gb1
            //
            this.gb1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.gb1.Controls.Add(this.r_txt_lbl);
            this.gb1.Controls.Add(this.w_txt_lbl);
            this.gb1.Controls.Add(this.img_dp);
            this.gb1.Location = new System.Drawing.Point(12, 35);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(397, 244);
            this.gb1.TabIndex = 3;
            this.gb1.TabStop = false;
            //
            // r_txt_lbl
            //
            this.r_txt_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.r_txt_lbl.AutoSize = true;
            this.r_txt_lbl.Location = new System.Drawing.Point(12, 221);
            this.r_txt_lbl.Name = "r_txt_lbl";
            this.r_txt_lbl.Size = new System.Drawing.Size(35, 13);
            this.r_txt_lbl.TabIndex = 1;
            this.r_txt_lbl.Text = "Raum";
            // 
            // w_txt_lbl
            // 
            this.w_txt_lbl.AutoSize = true;
            this.w_txt_lbl.Location = new System.Drawing.Point(12, 17);
            this.w_txt_lbl.Name = "w_txt_lbl";
            this.w_txt_lbl.Size = new System.Drawing.Size(39, 13);
            this.w_txt_lbl.TabIndex = 0;
            this.w_txt_lbl.Text = "Wetter";
            // 
            // gb2
            //
            this.gb2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gb2.Controls.Add(this.cns_r_radio);
            this.gb2.Controls.Add(this.cns_v_radio);
            this.gb2.Controls.Add(this.cns_l_radio);
            this.gb2.Location = new System.Drawing.Point(12, 285);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(397, 61);
            this.gb2.TabIndex = 4;
            this.gb2.TabStop = false;
            this.gb2.Text = "Darstellen";
            // 
            // cns_r_radio
            // 
            this.cns_r_radio.AutoSize = true;
            this.cns_r_radio.Location = new System.Drawing.Point(278, 24);
            this.cns_r_radio.Name = "cns_r_radio";
            this.cns_r_radio.Size = new System.Drawing.Size(59, 17);
            this.cns_r_radio.TabIndex = 2;
            this.cns_r_radio.TabStop = true;
            this.cns_r_radio.Text = "Rechts";
            this.cns_r_radio.UseVisualStyleBackColor = true;
            this.cns_r_radio.Click += new System.EventHandler(this.cns_r_radio_Click);
            // 
            // cns_v_radio
            // 
            this.cns_v_radio.AutoSize = true;
            this.cns_v_radio.Location = new System.Drawing.Point(152, 24);
            this.cns_v_radio.Name = "cns_v_radio";
            this.cns_v_radio.Size = new System.Drawing.Size(42, 17);
            this.cns_v_radio.TabIndex = 1;
            this.cns_v_radio.TabStop = true;
            this.cns_v_radio.Text = "Voll";
            this.cns_v_radio.UseVisualStyleBackColor = true;
            this.cns_v_radio.Click += new System.EventHandler(this.cns_v_radio_Click);
            // 
            // cns_l_radio
            // 
            this.cns_l_radio.AutoSize = true;
            this.cns_l_radio.Location = new System.Drawing.Point(15, 24);
            this.cns_l_radio.Name = "cns_l_radio";
            this.cns_l_radio.Size = new System.Drawing.Size(53, 17);
            this.cns_l_radio.TabIndex = 0;
            this.cns_l_radio.TabStop = true;
            this.cns_l_radio.Text = "Links ";
            this.cns_l_radio.UseVisualStyleBackColor = true;
            this.cns_l_radio.Click += new System.EventHandler(this.cns_l_radio_Click);
            // 
            // l_get_btn
            // 
            this.l_get_btn.Location = new System.Drawing.Point(15, 26);
            this.l_get_btn.Name = "l_get_btn";
            this.l_get_btn.Size = new System.Drawing.Size(132, 23);
            this.l_get_btn.TabIndex = 0;
            this.l_get_btn.Tag = "";
            this.l_get_btn.Text = "Länge <";
            this.l_get_btn.UseVisualStyleBackColor = true;
            this.l_get_btn.Click += new System.EventHandler(this.l_get_btn_Click);
            // 
            // v_tb
            // 
            this.v_tb.Location = new System.Drawing.Point(163, 86);
            this.v_tb.Name = "v_tb";
            this.v_tb.Size = new System.Drawing.Size(81, 20);
            this.v_tb.TabIndex = 5;
            this.v_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.v_tb.Validating += new System.ComponentModel.CancelEventHandler(this.v_tb_Validating);
            // 
            // e_tb
            // 
            this.e_tb.Location = new System.Drawing.Point(163, 57);
            this.e_tb.Name = "e_tb";
            this.e_tb.Size = new System.Drawing.Size(81, 20);
            this.e_tb.TabIndex = 4;
            this.e_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.e_tb.Validating += new System.ComponentModel.CancelEventHandler(this.e_tb_Validating);
            // 
            // l_tb
            // 
            this.l_tb.Location = new System.Drawing.Point(163, 28);
            this.l_tb.Name = "l_tb";
            this.l_tb.Size = new System.Drawing.Size(81, 20);
            this.l_tb.TabIndex = 3;
            this.l_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.l_tb.Validating += new System.ComponentModel.CancelEventHandler(this.l_tb_Validating);
            //
            // gb3
            //
            this.gb3.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gb3.Controls.Add(this.cs_prop_btn);
            this.gb3.Controls.Add(this.expl_chk);
            this.gb3.Controls.Add(this.mirror_chk);
            this.gb3.Controls.Add(this.v_get_btn);
            this.gb3.Controls.Add(this.e_get_btn);
            this.gb3.Controls.Add(this.v_tb);
            this.gb3.Controls.Add(this.e_tb);
            this.gb3.Controls.Add(this.l_tb);
            this.gb3.Controls.Add(this.l_get_btn);
            this.gb3.Location = new System.Drawing.Point(12, 352);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(397, 123);
            this.gb3.TabIndex = 5;
            this.gb3.TabStop = false;
            this.gb3.Text = "Einfügen";
            //
            // cs_prop_btn
            //
            this.cs_prop_btn.Location = new System.Drawing.Point(291, 84);
            this.cs_prop_btn.Name = "cs_prop_btn";
            this.cs_prop_btn.Size = new System.Drawing.Size(100, 23);
            this.cs_prop_btn.TabIndex = 8;
            this.cs_prop_btn.Tag = "";
            this.cs_prop_btn.Text = "Schnitt...";
            this.cs_prop_btn.UseVisualStyleBackColor = true;
            this.cs_prop_btn.Click += new System.EventHandler(this.cs_prop_btn_Click);
            // 
            // expl_chk
            // 
            this.expl_chk.AutoSize = true;
            this.expl_chk.Location = new System.Drawing.Point(292, 59);
            this.expl_chk.Name = "expl_chk";
            this.expl_chk.Size = new System.Drawing.Size(67, 17);
            this.expl_chk.TabIndex = 7;
            this.expl_chk.Text = "Auflösen";
            this.expl_chk.UseVisualStyleBackColor = true;
            this.expl_chk.CheckedChanged += new System.EventHandler(this.expl_chk_CheckedChanged);
            // 
            // mirror_chk
            // 
            this.mirror_chk.AutoSize = true;
            this.mirror_chk.Location = new System.Drawing.Point(292, 30);
            this.mirror_chk.Name = "mirror_chk";
            this.mirror_chk.Size = new System.Drawing.Size(67, 17);
            this.mirror_chk.TabIndex = 6;
            this.mirror_chk.Text = "Spiegeln";
            this.mirror_chk.UseVisualStyleBackColor = true;
            this.mirror_chk.CheckedChanged += new System.EventHandler(this.mirror_chk_CheckedChanged);
            // 
            // v_get_btn
            // 
            this.v_get_btn.Location = new System.Drawing.Point(15, 84);
            this.v_get_btn.Name = "v_get_btn";
            this.v_get_btn.Size = new System.Drawing.Size(132, 23);
            this.v_get_btn.TabIndex = 2;
            this.v_get_btn.Tag = "";
            this.v_get_btn.Text = "Dicke Gummi <";
            this.v_get_btn.UseVisualStyleBackColor = true;
            this.v_get_btn.Click += new System.EventHandler(this.v_get_btn_Click);
            // 
            // e_get_btn
            // 
            this.e_get_btn.Location = new System.Drawing.Point(15, 55);
            this.e_get_btn.Name = "e_get_btn";
            this.e_get_btn.Size = new System.Drawing.Size(132, 23);
            this.e_get_btn.TabIndex = 1;
            this.e_get_btn.Tag = "";
            this.e_get_btn.Text = "Einstand <";
            this.e_get_btn.UseVisualStyleBackColor = true;
            this.e_get_btn.Click += new System.EventHandler(this.e_get_btn_Click);
            // 
            // gb4
            //
            this.gb4.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gb4.Controls.Add(this.dim_mode_btn);
            this.gb4.Controls.Add(this.htxt_lbl);
            this.gb4.Controls.Add(this.htxt_tb);
            this.gb4.Controls.Add(this.htxt_reset_btn);
            this.gb4.Controls.Add(this.is_dim_chk);
            this.gb4.Controls.Add(this.is_txt_chk);
            this.gb4.Location = new System.Drawing.Point(12, 481);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(397, 83);
            this.gb4.TabIndex = 6;
            this.gb4.TabStop = false;
            this.gb4.Text = "Ausgabe";
            //
            // dim_mode_btn
            //
            this.dim_mode_btn.Location = new System.Drawing.Point(119, 47);
            this.dim_mode_btn.Name = "dim_mode_btn";
            this.dim_mode_btn.Size = new System.Drawing.Size(100, 23);
            this.dim_mode_btn.TabIndex = 5;
            this.dim_mode_btn.Tag = "";
            this.dim_mode_btn.Text = "Einstellungen...";
            this.dim_mode_btn.UseVisualStyleBackColor = true;
            this.dim_mode_btn.Click += new System.EventHandler(this.dim_mode_btn_Click);
            // 
            // htxt_lbl
            // 
            this.htxt_lbl.AutoSize = true;
            this.htxt_lbl.Location = new System.Drawing.Point(116, 23);
            this.htxt_lbl.Name = "htxt_lbl";
            this.htxt_lbl.Size = new System.Drawing.Size(52, 13);
            this.htxt_lbl.TabIndex = 1;
            this.htxt_lbl.Text = "Texthöhe";
            // 
            // htxt_tb
            // 
            this.htxt_tb.Location = new System.Drawing.Point(204, 20);
            this.htxt_tb.Name = "htxt_tb";
            this.htxt_tb.Size = new System.Drawing.Size(81, 20);
            this.htxt_tb.TabIndex = 2;
            this.htxt_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.htxt_tb.Validating += new System.ComponentModel.CancelEventHandler(this.htxt_tb_Validating);
            // 
            // htxt_reset_btn
            // 
            this.htxt_reset_btn.Location = new System.Drawing.Point(291, 18);
            this.htxt_reset_btn.Name = "htxt_reset_btn";
            this.htxt_reset_btn.Size = new System.Drawing.Size(100, 23);
            this.htxt_reset_btn.TabIndex = 3;
            this.htxt_reset_btn.Tag = "";
            this.htxt_reset_btn.Text = "Vorgabe";
            this.htxt_reset_btn.UseVisualStyleBackColor = true;
            this.htxt_reset_btn.Click += new System.EventHandler(this.htxt_reset_btn_Click);
            // 
            // is_dim_chk
            // 
            this.is_dim_chk.AutoSize = true;
            this.is_dim_chk.Location = new System.Drawing.Point(12, 51);
            this.is_dim_chk.Name = "is_dim_chk";
            this.is_dim_chk.Size = new System.Drawing.Size(77, 17);
            this.is_dim_chk.TabIndex = 4;
            this.is_dim_chk.Text = "Bemaßung";
            this.is_dim_chk.UseVisualStyleBackColor = true;
            this.is_dim_chk.CheckedChanged += new System.EventHandler(this.is_dim_chk_CheckedChanged);
            // 
            // is_txt_chk
            // 
            this.is_txt_chk.AutoSize = true;
            this.is_txt_chk.Location = new System.Drawing.Point(12, 22);
            this.is_txt_chk.Name = "is_txt_chk";
            this.is_txt_chk.Size = new System.Drawing.Size(91, 17);
            this.is_txt_chk.TabIndex = 0;
            this.is_txt_chk.Text = "Text einfügen";
            this.is_txt_chk.UseVisualStyleBackColor = true;
            this.is_txt_chk.CheckedChanged += new System.EventHandler(this.is_txt_chk_CheckedChanged);
            //
            // cs_ins_btn
            //
            this.cs_ins_btn.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cs_ins_btn.Location = new System.Drawing.Point(303, 570);
            this.cs_ins_btn.Name = "cs_ins_btn";
            this.cs_ins_btn.Size = new System.Drawing.Size(100, 23);
            this.cs_ins_btn.TabIndex = 6;
            this.cs_ins_btn.Tag = "";
            this.cs_ins_btn.Text = "Schnitt <";
            this.cs_ins_btn.UseVisualStyleBackColor = true;
            this.cs_ins_btn.Click += new System.EventHandler(this.cs_ins_btn_Click);
            // 
            // athFavoritCtrl1
            //
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(14, 5);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "PANEL";
            //
            // favRestoreBtn
            //
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click);
            // 
            // favSaveBtn
            //
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 38;
            //
            // obj_label
            // 
            this.obj_label.BackColor = System.Drawing.SystemColors.Control;
            this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.obj_label.Location = new System.Drawing.Point(92, 16);
            this.obj_label.Name = "obj_label";
            this.obj_label.ReadOnly = true;
            this.obj_label.Size = new System.Drawing.Size(317, 13);
            this.obj_label.TabIndex = 39;
            this.obj_label.Text = "obj_label";
            // 
            // PanelEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 606);
            this.Controls.Add(this.obj_label);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.cs_ins_btn);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(867, 645);
            this.Name = "PanelEditDlg";
            this.Text = "Füllungs-Manager";
            this.Controls.SetChildIndex(this.cs_ins_btn, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.gb4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.obj_label, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).EndInit();
            this.TabCtrl.ResumeLayout(false);
            this.tab_part.ResumeLayout(false);
            this.tab_part.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sn_lst_dgv)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.tab_extend.ResumeLayout(false);
            this.tab_extend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sn_lst2_dgv)).EndInit();
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tab_admin.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
