/*
 * Drives a panel-editing dialog with three tabs: layer parts, extended edge and coating options,
 * and administration. DlgInit reads the panel drawing's insertion unit and uses it to set the
 * number formats of the text boxes and the layer grid. It then reads the stored MODE value,
 * selects the matching tab and runs defaults0 followed by that tab's defaults routine. After that,
 * each control event forwards a fixed string key to action0, part_action or extend_action. For
 * grid events it first stores the affected row in m_curRow and raises rowChanged for the duration
 * of the call. The mode, the GLPK flag and the CNS parameter are read back from the "*PANEL_EDIT*"
 * configuration section rather than held in fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuavaNorSharp.Controls;

using Cpl_Net;
using Ath_Net;
using QuavaNorSharp.Basics;

using CplColumnAlign = QuavaNorSharp.Controls.CplColumnProp.ColumnAlign;

namespace QuavaNorSharp.Dialoge
{
    public partial class PanelEditDlg : CplForm
    {
        /// <summary>
        /// Chooses the help topic and the m_bez tag in DlgInit, so it has to be set before DlgInit
        /// runs. The grid edit handler does not read it and takes the GLPK state from configuration
        /// instead.
        /// </summary>
        public bool m_is_glpk = false;
        /// <summary>
        /// Set to true around part_action and extend_action calls from grid row entry and cell
        /// edits, then reset to false after each call returns.
        /// </summary>
        private bool rowChanged;
        private bool m_defaults0_is_running;
        private System.ComponentModel.IContainer components;
        private QuavaNorSharp.Controls.CplDisplayImage img_dp;
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_part;
        private System.Windows.Forms.TabPage tab_extend;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label r_txt_lbl;
        private System.Windows.Forms.Label w_txt_lbl;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton cns_r_radio;
        private System.Windows.Forms.RadioButton cns_v_radio;
        private System.Windows.Forms.RadioButton cns_l_radio;
        private System.Windows.Forms.Button l_get_btn;
        private cplTextBox v_tb;
        private cplTextBox e_tb;
        private cplTextBox l_tb;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.CheckBox expl_chk;
        private System.Windows.Forms.CheckBox mirror_chk;
        private System.Windows.Forms.Button v_get_btn;
        private System.Windows.Forms.Button e_get_btn;
        private System.Windows.Forms.Button cs_prop_btn;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.CheckBox is_dim_chk;
        private System.Windows.Forms.CheckBox is_txt_chk;
        private System.Windows.Forms.Button dim_mode_btn;
        private System.Windows.Forms.Label htxt_lbl;
        private cplTextBox htxt_tb;
        private System.Windows.Forms.Button htxt_reset_btn;
        private System.Windows.Forms.Button cs_ins_btn;
        private AthFavoritCtrl athFavoritCtrl1;
        private CplScrollLabel obj_label;
        private System.Windows.Forms.TabPage tab_admin;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox eval_chk;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.Label lbl5;
        private cplTextBox sw_ang_tb;
        private cplTextBox sw_d_tb;
        private cplTextBox sw_t_tb;
        private System.Windows.Forms.CheckBox is_sandwich_chk;
        private System.Windows.Forms.Label msg_lbl;
        private System.Windows.Forms.PictureBox error_pb;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label gds_lbl;
        private CplDataGridView sn_lst_dgv;
        private System.Windows.Forms.Label gd_lbl;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem sn_add_context_item;
        private System.Windows.Forms.ToolStripMenuItem sn_rem_context_item;
        private System.Windows.Forms.ToolStripMenuItem edit_context_item;
        private System.Windows.Forms.ToolStripMenuItem mat_tree_context_item;
        private CplDataGridView sn_lst2_dgv;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.CheckBox is_easy_chk;
        private System.Windows.Forms.CheckBox easy_side_chk;
        private System.Windows.Forms.Button easy_obj_btn;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.CheckBox is_resin_chk;
        private CplComboBox resin_cb;
        private System.Windows.Forms.Button resin_edit_btn;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox is_seal_chk;
        private CplComboBox seal_cb;
        private System.Windows.Forms.Button seal_edit_btn;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button insulation_btn;
        private System.Windows.Forms.CheckBox is_ins_chk;
        private System.Windows.Forms.CheckBox is_fill_chk;
        private CplComboBox fill_cb;
        private System.Windows.Forms.Button fill_edit_btn;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.CheckBox is_coat_r_chk;
        private CplComboBox coat_r_cb;
        private System.Windows.Forms.Button coat_r_edit_btn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox is_coat_w_chk;
        private CplComboBox coat_w_cb;
        private System.Windows.Forms.Button coat_w_edit_btn;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label is_chamfer_lbl;
        private System.Windows.Forms.Label is_chamfer_lbl2;
        private System.Windows.Forms.CheckBox is_chamfer2_chk;
        private System.Windows.Forms.CheckBox is_chamfer1_chk;
        private System.Windows.Forms.Label is_chamfer_lbl1;
        private cplTextBox chamfer_tb;
        private System.Windows.Forms.CheckBox is_edge_chk;
        private cplTextBox edge_ang_tb;
        private CplComboBox edge_cb;
        private System.Windows.Forms.Button edge_edit_btn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label folder_lbl;
        private CplNameLabel name_lbl;
        private CplTxtgenButton txtgen_btn;
        private System.Windows.Forms.Label bez_lbl;
        private CplProdSysLabel prodsys_lbl;
        private CplCountryComboBox country_cb;
        private System.Windows.Forms.Label lbl100;
        private CplLabelEditButton label_edit_btn;
        private CplLabelTextBox label_tb;
        private System.Windows.Forms.Button reset_btn;
        private System.Windows.Forms.Button object_btn;
        private System.Windows.Forms.Button save_btn;
        private System.Windows.Forms.Button restore_btn;
        private System.Windows.Forms.Button btn_order;
        private System.Windows.Forms.Label lbl_order;
        /// <summary>
        /// Row index handed to the row actions, with -1 meaning no row. RowEnter, RowsRemoved and
        /// the remove menu item write it before they call part_action or extend_action.
        /// </summary>
        private int m_curRow = -1;

        public PanelEditDlg()
        {
            // Controls must exist before m_isInitialized is raised, because setRscMAP and DlgInit
            // read control names and call methods on controls.
            InitializeComponent();
            m_isInitialized = true;
        }

        //------------------------------------------------------------------------------
        public override void DlgInit()
        {
            // The second argument is the fallback caption used when the message key cannot be
            // resolved. The same key-plus-fallback pattern appears in every msgGet and
            // CtrlResourceItem call in this file.
            setFormText("ATH_DCL_ST3D_464", "Füllungs-Manager");
            m_helpTopic = m_is_glpk ? "~_glpk" : "~_panel_edit";
            m_bez = m_is_glpk ? "GLPK" : "PANEL_EDIT";
            setRscMAP();

            // A single cplEditProp is reused for several boxes. Between setEditFlags calls only
            // the fields that are reassigned change, so format, type and prec set here carry over
            // to all four boxes, and only flag differs between them.
            cplEditProp edl = new cplEditProp();
            edl.format = (lFormat)getFormat();
            edl.type = cplTextBox.type.kFloat;
            edl.prec = 1;
            edl.flag = 71;
            l_tb.setEditFlags(edl);
            edl.flag = 65;
            e_tb.setEditFlags(edl);
            edl.flag = 69;
            v_tb.setEditFlags(edl);
            edl.flag = 71;
            htxt_tb.setEditFlags(edl);

            Ename tmp_e = new Ename();
            DtaFilePointer mdl_dta = new DtaFilePointer();
            // The drawing pointer is opened only when Main.editObj yields a PANEL object.
            // Otherwise the unopened default instance is kept and is still queried for INSUNIT and
            // closed below.
            if (Main.editObj(ref tmp_e, "PANEL")) {
                mdl_dta = DtaFilePointer.open(DtaType.kDwg, DtaFilePointer.kReadWrite, tmp_e, null);
            }

            // A fresh edit property and column property replace the earlier ones, so the format
            // set on the first edl does not carry into the boxes below. Both objects receive the
            // same base units.
            edl = new cplEditProp();
            CplColumnProp edc = new CplColumnProp();

            lUnit mdlUnit = lUnit.kUNDEFINED;
            // If INSUNIT cannot be read from the drawing, both objects fall back to
            // Main.acadUnitGet, so the sandwich boxes, edge boxes and grid columns always get a
            // base unit.
            if (mdl_dta.get(new object[] { "", "INSUNIT" }, ref mdlUnit)) {
                edl.baseUnits    = mdlUnit;
                edc.baseUnits    = mdlUnit;
            } else {
                edl.baseUnits    = Main.acadUnitGet();
                edc.baseUnits    = Main.acadUnitGet();
            }
            // Close is called on both paths, including when open was never reached.
            DtaFilePointer.close(ref mdl_dta);

            edl.type = cplTextBox.type.kFloat;
            edl.prec = 2;
            edl.flag = 71;
            // sw_t_tb and sw_d_tb receive identical settings: float, precision 2, flag 71, plus
            // the base unit chosen above.
            sw_t_tb.setEditFlags(edl);
            sw_d_tb.setEditFlags(edl);

            // Only type and flag change here, so the angle box keeps precision 2 and the base unit
            // from the lines above.
            edl.type = cplTextBox.type.kAngle;
            edl.flag = 5;
            sw_ang_tb.setEditFlags(edl);

            lFormat Ft = Main.lunits();
            // The linear-unit format is applied after setEditFlags for each of the three sandwich
            // boxes.
            foreach (var i in new[] { sw_t_tb, sw_d_tb, sw_ang_tb }) {
                i.setFormat(Ft);
            }

            // Precision drops to 1 for the edge angle and chamfer boxes. The base unit still
            // carries over from the INSUNIT lookup.
            edl.prec = 1;
            edl.type = cplTextBox.type.kAngle;
            edl.flag = 7;
            edge_ang_tb.setEditFlags(edl);

            edl.type = cplTextBox.type.kFloat;
            edl.flag = 69;
            chamfer_tb.setEditFlags(edl);

            Ft = Main.lunits();
            foreach (var i in new[] { edge_ang_tb, chamfer_tb }) {
                i.setFormat(Ft);
            }


            // The label box reuses the same object with string type and flag 0, and the base unit
            // remains set on it.
            edl.type = cplTextBox.type.kString;
            edl.flag = 0;
            label_tb.setEditFlags(edl);

            // Column settings also accumulate on one CplColumnProp, which already carries the base
            // unit. The first column is a centered float column with precision 2 and a fixed width
            // of 70.
            edc.format = Main.lunits();
            edc.type = CplDataGridView.DataType.kFloat;
            edc.prec = 2;
            edc.flag = 71;
            edc.align = CplColumnAlign.A_MiddleCenter;
            // The grid is cleared before columns are inserted, so a repeated DlgInit does not
            // stack duplicate columns.
            sn_lst2_dgv.Clear();
            sn_lst2_dgv.InsertColumn(Main.msgGet("ATH_DCL_ST3D_081", "Schicht"), 70, CplDataGridView.ColumnType.kTextbox, null, edc);

            // The second column switches to a left-aligned string with flag 0. Its size argument
            // is an array holding the Fill auto-size mode and two numbers, instead of a single
            // width.
            edc.flag = 0;
            edc.type = CplDataGridView.DataType.kString;
            edc.align = CplColumnAlign.A_MiddleLeft;
            sn_lst2_dgv.InsertColumn(Main.msgGet("ATH_DCL_ST3D_036", "Material"),
                new object[] { DataGridViewAutoSizeColumnMode.Fill, 50, 120 },
                CplDataGridView.ColumnType.kTextbox, null, edc);

            // The stored mode picks the starting tab. In each known branch the tab is selected
            // first, then defaults0 runs, then the tab's own defaults routine.
            string mode = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);

            if (mode == "PART") {
                TabCtrl.SelectedTab = tab_part;
                defaults0();
                // Only this branch passes true to part_defaults. The fallback branch below and the
                // restore button call it without an argument.
                part_defaults(true);

            } else if (mode == "EXTEND") {
                TabCtrl.SelectedTab = tab_extend;
                defaults0();
                extend_defaults();

            } else if (mode == "ADMIN") {
                TabCtrl.SelectedTab = tab_admin;
                defaults0();
                admin_defaults();

            } else {
                Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "PART");
                defaults0();
                part_defaults();
            }
        }

        //------------------------------------------------------------------------------
        private void setRscMAP()
        {
            // Each entry pairs a control's Name with a message key and a fallback text. The whole
            // list is passed to upd with the "RSC" tag at the end, so new localised controls must
            // be added before that call.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(w_txt_lbl.Name, "ATH_DCL_ST3D_079", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(r_txt_lbl.Name, "ATH_DCL_ST3D_080", "Raum"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DRAW_077", "Darstellen"));
            RSC_MAP.Add(new CtrlResourceItem(cns_l_radio.Name, "ATH_DCL_DRAW_047", "Links "));
            RSC_MAP.Add(new CtrlResourceItem(cns_v_radio.Name, "ATH_DCL_DRAW_048", "Voll"));
            RSC_MAP.Add(new CtrlResourceItem(cns_r_radio.Name, "ATH_DCL_DRAW_049", "Rechts"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_046", "Einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(l_get_btn.Name, "ATH_DCL_DRAW_050", "Länge <"));
            RSC_MAP.Add(new CtrlResourceItem(e_get_btn.Name, "ATH_DCL_DRAW_051", "Einstand <"));
            RSC_MAP.Add(new CtrlResourceItem(v_get_btn.Name, "ATH_DCL_DRAW_052", "Dicke Gummi <"));
            RSC_MAP.Add(new CtrlResourceItem(mirror_chk.Name, "ATH_DCL_DRAW_128", "Spiegeln"));
            RSC_MAP.Add(new CtrlResourceItem(expl_chk.Name, "ATH_DCL_DRAW_129", "Auflösen"));
            // Some keys carry a suffix after a backslash, such as "\\..." or "\\ <". The same base
            // key is shared by the dialog and insert buttons, and the two buttons differ only in
            // that suffix.
            RSC_MAP.Add(new CtrlResourceItem(cs_prop_btn.Name, "ATH_DCL_ST3D_422\\...", "Schnitt..."));
            RSC_MAP.Add(new CtrlResourceItem(cs_ins_btn.Name, "ATH_DCL_ST3D_422\\ <", "Schnitt <"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(is_txt_chk.Name, "ATH_DCL_DRAW_078", "Text einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(is_dim_chk.Name, "ATH_DCL_DRAW_079", "Bemaßung"));
            RSC_MAP.Add(new CtrlResourceItem(htxt_reset_btn.Name, "ATH_DCL_DRAW_055", "Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(htxt_lbl.Name, "ATH_DCL_DRAW_054", "Texthöhe"));
            RSC_MAP.Add(new CtrlResourceItem(dim_mode_btn.Name, "ATH_DCL_DRAW_110\\...", "Einstellungen..."));


            RSC_MAP.Add(new CtrlResourceItem(tab_part.Name, "ATH_DCL_ST3D_078", "Schichten"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox3.Name, "ATH_DCL_ST3D_078", "Schichten"));
            // Several labels on different tabs reuse the same keys, for example ATH_DCL_ST3D_100
            // for lbl1, label3 and is_chamfer_lbl1, so changing one message text changes all of
            // them.
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_ST3D_100", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DCL_ST3D_296", "Raum"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_ST3D_086", "Gesamtdicke"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox2.Name, "ATH_DCL_DRAW_085", "Kastenpaneel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_DRAW_087", "Tiefe der Aufnahme"));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_DRAW_088", "Dicke zusätzlich"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_DCL_DRAW_089", "Neigung"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox1.Name, "ATH_DCL_ST3D_328", "Status"));
            RSC_MAP.Add(new CtrlResourceItem(eval_chk.Name, "ATH_DCL_ST3D_331", "Listenauswertung"));
            RSC_MAP.Add(new CtrlResourceItem(tab_extend.Name, "ATH_DCL_ST3D_413", "Erweitert"));
            RSC_MAP.Add(new CtrlResourceItem(label3.Name, "ATH_DCL_ST3D_100", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_DCL_ST3D_296", "Raum"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox7.Name, "ATH_DCL_DRAW_058", "Kantenbearbeitung"));
            RSC_MAP.Add(new CtrlResourceItem(is_chamfer_lbl.Name, "ATH_DCL_DRAW_059", "Fase"));
            RSC_MAP.Add(new CtrlResourceItem(is_chamfer_lbl1.Name, "ATH_DCL_ST3D_100", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(is_chamfer_lbl2.Name, "ATH_DCL_ST3D_296", "Raum"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox6.Name, "ATH_DCL_DRAW_060", "Beschichtung"));
            RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_DCL_DRAW_061", "Wetter"));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_DRAW_062", "Raum"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox5.Name, "ATH_DCL_DRAW_063", "Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(insulation_btn.Name, "ATH_DCL_DRAW_064", "Dämmung..."));
            RSC_MAP.Add(new CtrlResourceItem(groupBox4.Name, "ATH_DCL_DRAW_065", "Randverbund"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_DRAW_066", "Verbundschicht"));
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_BAR_059", "Kantung"));
            RSC_MAP.Add(new CtrlResourceItem(easy_side_chk.Name, "ATH_BAR_060", "Aufsichtsseite"));
            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_DCL_ST3D_337", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(groupBox8.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(folder_lbl.Name, "ATH_DCL_ST3D_461", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(bez_lbl.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(btn_order.Name, "ATH_DCL_ST3D_289\\...", "Artikel..."));
            RSC_MAP.Add(new CtrlResourceItem(restore_btn.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
            RSC_MAP.Add(new CtrlResourceItem(save_btn.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
            RSC_MAP.Add(new CtrlResourceItem(object_btn.Name, "ATH_DCL_ST3D_006", "Objekt"));
            RSC_MAP.Add(new CtrlResourceItem(reset_btn.Name, "ATH_DCL_ST3D_460", "Reset"));

            // Runs after all entries are added and receives the form's top-level Controls
            // collection.
            upd("RSC", Controls);
        }

        //------------------------------------------------------------------------------
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Setting Cancel suppresses the menu while a layer cell is being edited. The code
            // below still runs and still sets the item texts.
            if (sn_lst_dgv.CurrentCell != null && sn_lst_dgv.CurrentCell.IsInEditMode) {
                e.Cancel = true;
            }

            int c_row = -1;
            // When the grid has rows, the current row is marked as selected before the menu opens,
            // so the highlighted row matches the row the menu items will act on.
            if (sn_lst_dgv.RowCount > 0) {
                c_row = sn_lst_dgv.CurrentRow.Index;
            }
            if (c_row != -1) {
                sn_lst_dgv.Rows[c_row].Selected = true;
            }

            // Item texts are rebuilt from the message table every time the menu opens, not only
            // once in setRscMAP.
            sn_add_context_item.Text = Main.msgGet("ATH_DCL_ST3D_082", "Hinzu");
            sn_rem_context_item.Text = Main.msgGet("ATH_DCL_ST3D_336", "Entf");
            edit_context_item.Text = Main.msgGet("ATH_DCL_ST3D_312", "Eigenschaften") + "...";
            mat_tree_context_item.Text = Main.msgGet("ATH_DCL_ST3D_036", "Material") + "...";
        }

        //------------------------------------------------------------------------------
        private void athFavoritCtrl1_RestoreBtn_Click(object sender, EventArgs e)
        {
            // Repeats the mode dispatch from DlgInit, but leaves the selected tab alone and does
            // not write a default mode to configuration. An unknown mode simply falls back to
            // part_defaults without arguments.
            defaults0();
            string mode = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);

            if (mode == "PART") {
                part_defaults();
            } else if (mode == "EXTEND") {
                extend_defaults();
            } else if (mode == "ADMIN") {
                admin_defaults();
            } else {
                part_defaults();
            }
        }

        //------------------------------------------------------------------------------
        #region GRAPHIC_INIT_ACTIONS
        //cns

        //------------------------------------------------------------------------------
        private void cns_l_radio_Click(object sender, EventArgs e)
        {
            // Each handler in this region forwards a fixed key string to action0 and passes no
            // further data, so action0 must read the control state itself.
            action0("cns_l");
        }

        //------------------------------------------------------------------------------
        private void cns_v_radio_Click(object sender, EventArgs e)
        {
            action0("cns_v");
        }

        //------------------------------------------------------------------------------
        private void cns_r_radio_Click(object sender, EventArgs e)
        {
            action0("cns_r");
        }

        //------------------------------------------------------------------------------
        private void l_get_btn_Click(object sender, EventArgs e)
        {
            action0("l_get");
        }

        //------------------------------------------------------------------------------
        private void e_get_btn_Click(object sender, EventArgs e)
        {
            action0("e_get");
        }

        //------------------------------------------------------------------------------
        private void v_get_btn_Click(object sender, EventArgs e)
        {
            action0("v_get");
        }

        //------------------------------------------------------------------------------
        private void l_tb_Validating(object sender, CancelEventArgs e)
        {
            // Validating fires whenever focus leaves the box. Checking Modified means that tabbing
            // through an unchanged value triggers no action.
            if (((cplTextBox)sender).Modified) {
                action0("l");
            }
        }

        //------------------------------------------------------------------------------
        private void e_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                action0("e");
            }
        }

        //------------------------------------------------------------------------------
        private void v_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                action0("v"); 
            }
        }

        //cs
        
        //------------------------------------------------------------------------------
        private void mirror_chk_CheckedChanged(object sender, EventArgs e)
        { 
            // CheckedChanged fires both on user clicks and whenever Checked is assigned in code,
            // so setting this box programmatically also calls action0.
            action0("mirror");
        }

        //------------------------------------------------------------------------------
        private void expl_chk_CheckedChanged(object sender, EventArgs e)
        {
            action0("expl");
        }

        //------------------------------------------------------------------------------
        private void cs_prop_btn_Click(object sender, EventArgs e)
        {
            action0("cs_prop");
        }

        //------------------------------------------------------------------------------
        private void cs_ins_btn_Click(object sender, EventArgs e)
        {
            action0("cs_ins");
        }

        //print
        //------------------------------------------------------------------------------
        private void is_txt_chk_CheckedChanged(object sender, EventArgs e)
        {
            action0("is_txt");
        }

        //------------------------------------------------------------------------------
        private void htxt_tb_Validating(object sender, CancelEventArgs e)
        {
            // Same Modified guard as the other text boxes: an unedited text height does not reach
            // action0.
            if (((cplTextBox)sender).Modified) {
                action0("htxt");
            }
        }

        //------------------------------------------------------------------------------
        private void htxt_reset_btn_Click(object sender, EventArgs e)
        {
            action0("htxt_reset");
        }

        //------------------------------------------------------------------------------
        private void is_dim_chk_CheckedChanged(object sender, EventArgs e)
        {
            action0("is_dim");
        }

        //------------------------------------------------------------------------------
        private void dim_mode_btn_Click(object sender, EventArgs e)
        {
            action0("dim_mode");
        }

        #endregion
        //------------------------------------------------------------------------------
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when code assigns the selected tab, so a tab switch
            // made in DlgInit can reach this handler.
            action0("tab_change");
        }

        //------------------------------------------------------------------------------
        private void sn_add_context_item_Click(object sender, EventArgs e)
        {
            // Adding a layer is skipped while a cell is in edit mode. A grid with no current cell
            // still allows the add.
            if (sn_lst_dgv.CurrentCell == null || !sn_lst_dgv.CurrentCell.IsInEditMode) {
                part_action("sn_add");
            }
        }

        //------------------------------------------------------------------------------
        private void sn_rem_context_item_Click(object sender, EventArgs e)
        {
            // Without a current cell there is no row to remove, so the handler returns before
            // m_curRow is touched.
            if (sn_lst_dgv.CurrentCell == null) {
                return;
            }
            // The row index is stored before the call, because part_action receives only the key
            // string.
            m_curRow = sn_lst_dgv.CurrentCell.RowIndex;
            part_action("sn_rem");
        }

        //------------------------------------------------------------------------------
        private void sn_lst_dgv_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // RowIndex here is the first removed row, and it is stored before calling the same
            // "sn_rem" action that the context menu uses.
            m_curRow = e.RowIndex;
            part_action("sn_rem");
        }

        //------------------------------------------------------------------------------
        private void edit_context_item_Click(object sender, EventArgs e)
        {
            part_action("edit");
        }

        //------------------------------------------------------------------------------
        private void mat_tree_context_item_Click(object sender, EventArgs e)
        {
            part_action("mat_tree");
        }

        //------------------------------------------------------------------------------
        private void sn_lst_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The entered row is stored first, so part_action already sees the new index.
            m_curRow = e.RowIndex;
            rowChanged = true;
            part_action("sn_lst");
            rowChanged = false;
        }

        //------------------------------------------------------------------------------
        private void sn_lst_dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // rowChanged stays true until every action for this edit has been dispatched.
            rowChanged = true;
            bool is_glpk = false;
            // The GLPK state comes from configuration, not from the m_is_glpk field. The mere
            // presence of an "E" entry in the section forces it to true, whatever IS_GLPK holds.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref is_glpk);

            Ename tst_e = new Ename();
            if (Main.cfgGet(new object[] { "*PANEL_EDIT*", "E" }, ref tst_e)) {
                is_glpk = true;
            }

            string cns = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, ref cns);
            // The edited column is taken from CurrentCellAddress rather than from the event
            // arguments.
            int c_col = sn_lst_dgv.CurrentCellAddress.X;

            // An edit in column 0 always sends "d", independent of GLPK state and CNS.
            if (c_col == 0) {
                part_action("d");
            }

            // Column mapping: in GLPK mode with CNS "V", column 1 sends "dx" and column 2 sends
            // "dxe". With "L", column 1 sends "dx". With "R", column 1 sends "dxe". Outside GLPK
            // mode, column 1 sends "dx". For example, with GLPK on and CNS "R", editing column 2
            // sends nothing.
            if (is_glpk && cns == "V") {
                if (c_col == 1) {
                    part_action("dx");
                } else if (c_col == 2) {
                    part_action("dxe");
                }
            } else if (is_glpk && cns == "L") {
                if (c_col == 1) {
                    part_action("dx");
                }
            } else if (is_glpk && cns == "R") {
                if (c_col == 1) {
                    part_action("dxe");
                }
            } else {
                if (c_col == 1) {
                    part_action("dx");
                }
            }
            rowChanged = false;
        }

        //------------------------------------------------------------------------------
        private void sn_lst_dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double-click in the last column, at index Columns.Count - 1, opens the
            // material tree, and this works for any number of columns.
            if (sn_lst_dgv.CurrentCellAddress.X == sn_lst_dgv.Columns.Count - 1) {
                part_action("mat_tree");
            }
        }

        //------------------------------------------------------------------------------
        private void is_sandwich_chk_CheckedChanged(object sender, EventArgs e)
        {
            part_action("is_sandwich");
        }

        //------------------------------------------------------------------------------
        private void sw_t_tb_Validating(object sender, CancelEventArgs e)
        {
            // Like the other text boxes, the sandwich depth and thickness act only when the text
            // was modified.
            if (((cplTextBox)sender).Modified) {
                part_action("sw_t");
            }
        }

        //------------------------------------------------------------------------------
        private void sw_d_tb_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                part_action("sw_d");
            }
        }

        //------------------------------------------------------------------------------
        private void eval_chk_CheckedChanged(object sender, EventArgs e)
        {
            part_action("eval");
        }

        //------------------------------------------------------------------------------
        private void sw_ang_Validating(object sender, CancelEventArgs e)
        {
            // Unlike the other Validating handlers, this one does not test Modified, so "sw_ang"
            // is sent every time the angle box loses focus.
            part_action("sw_ang");
        }

        //------------------------------------------------------------------------------
        private void sn_lst2_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // This handler sets rowChanged before m_curRow, in the reverse order of the part grid
            // handler. Both values are in place before extend_action runs.
            rowChanged = true;
            m_curRow = e.RowIndex;
            extend_action("sn_lst");
            rowChanged = false;
        }

        //------------------------------------------------------------------------------
        private void is_edge_chk_CheckedChanged(object sender, EventArgs e)
        {
            // The handlers below forward fixed keys to extend_action, mirroring the part handlers.
            // Checkbox and combo box events also fire when their values are changed in code.
            extend_action("is_edge");
        }

        //------------------------------------------------------------------------------
        private void edge_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            extend_action("edge");
        }

        //------------------------------------------------------------------------------
        private void edge_edit_btn_Click(object sender, EventArgs e)
        {
            extend_action("edge_edit");
        }

        //------------------------------------------------------------------------------
        private void edge_ang_tb_Validating(object sender, CancelEventArgs e)
        {
            // The edge angle is passed on only when the user changed its text.
            if (((cplTextBox)sender).Modified) {
                extend_action("edge_ang");
            }
        }

        //------------------------------------------------------------------------------
        private void is_chamfer1_chk_CheckedChanged(object sender, EventArgs e)
        {
            extend_action("is_chamfer1");
        }

        //------------------------------------------------------------------------------
        private void is_chamfer2_chk_CheckedChanged(object sender, EventArgs e)
        {
            extend_action("is_chamfer2");
        }

        //------------------------------------------------------------------------------
        private void chamfer_tb_Validating(object sender, CancelEventArgs e)
        {
            // The chamfer value is passed on only when modified, the same guard used by the other
            // text boxes.
            if (((cplTextBox)sender).Modified) {
                extend_action("chamfer");
            }
        }

        #region UNTERSCHICHT

        //---------------------------------------------------------------------------------
        private void is_coat_w_chk_CheckedChanged(object sender, EventArgs e)
        {
            extend_action("is_coat_w");
        }

        //---------------------------------------------------------------------------------
        private void coat_w_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when code changes the selection, for example while
            // the combo box is being filled, and each change sends "coat_w".
            extend_action("coat_w");
        }

        #endregion
    }
}
