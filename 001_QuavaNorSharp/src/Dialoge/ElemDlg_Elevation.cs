/*
 * Loads an element's sub-records into static DataItem fields, sets up a form of tabbed controls to
 * show them, and routes UI events on to action0 as keyword strings. DlgInit is the entry point: it
 * sets help topic and edit properties, calls readDataItems, then selects a start tab and runs that
 * tab's defaults according to the MODE attribute. All element data flows through the one static
 * AttributeMgr bound to "ELEM", so every instance of the form shares the same records.
 * writeDataItems writes back only those records that hold a directory, and it needs readDataItems
 * to have run first because it reads the static fields without null checks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg_Elevation : Basics.CplForm
    {
        /// <summary>
        /// Holds the pixel position of the last left-button press on dp_img, in that control's
        /// client coordinates. It is written just before action0("img") runs.
        /// </summary>
        private System.Drawing.Point m_clickedPoint;

        /// <summary>
        /// These records are static, so every instance of this form and the static
        /// readDataItems/writeDataItems share them. After readDataItems none of them is null: a
        /// missing attribute is replaced by an empty DataItem.
        /// </summary>
        private static DataItem _fieldData;
        private static DataItem _field0Data;
        private static DataItem _frameData;
        private static DataItem _axisData;
        private static DataItem _treeData;
        private static DataItem _profileData;
        private static DataItem _dimensionData;

        private bool m_action_is_running;

        private System.ComponentModel.IContainer components;
        private QuavaNorSharp.Controls.CplDisplayImage dp_img;
        private GroupBox gb1;
        private RadioButton radio_room;
        private RadioButton radio_weather;
        private Label lbl_msg;
        private Button btn_elem_plus;
        private TabPage tab_admin;
        private Button btn_preset_rem;
        private Button btn_reset;
        private GroupBox gb_prop;
        private Label lbl_folder;
        private CplNameLabel lbl_name;
        private CplProdSysLabel lbl_prodsys;
        private CplLabelTextBox tb_label;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private Label lbl100;
        private Label lbl_label;
        private Button btn_preset;
        private Button btn_object;
        private Button btn_save;
        private Button btn_restore;
        private TabPage tab_axis;
        private GroupBox gb9;
        private GroupBox gb11;
        private Label lbl_vt_2;
        private Label lbl_depth_2;
        private Label lbl_b0_2;
        private cplTextBox tb_vt_2;
        private cplTextBox tb_depth_2;
        private cplTextBox tb_b0;
        private CheckBox chk_all_equal;
        private GroupBox gb10;
        private RadioButton radio_is_dlo;
        private RadioButton radio_div_mod;
        private Label lbl_offset;
        private Label lbl_abs;
        private Label lbl_rel;
        private cplTextBox tb_offset;
        private cplTextBox tb_abs;
        private cplTextBox tb_rel;
        private CheckBox chk_colin_equal;
        private ListBox lb_ax_lst;
        private TabPage tab_setting;
        private CplFlowLayoutForPopup athFlowLayoutForPopup1;
        private CplModalPopup mp_draw;
        private CheckBox chk_is_symbol2;
        private CplLayerButton btn_layer;
        private CplModalPopup_Check mp_dim;
        private CplLabelEditButton btn_dim_outl_a;
        private CheckBox chk_dim_outl;
        private CplModalPopup_Check mp_label;
        private CheckBox chk_is_panel;
        private CheckBox chk_is_elem;
        private CplTxtgenButton btn_txtgen;
        private CplModalPopup mp_frame;
        private GroupBox gb13;
        private CheckBox chk_sill_fixing;
        private CheckBox chk_is_fixing;
        private Label lbl_frame_vt;
        private Label lbl_frame_width;
        private Label lbl_frame_thick;
        private cplTextBox tb_frame_vt;
        private cplTextBox tb_frame_width;
        private cplTextBox tb_frame_thick;
        private GroupBox gb12;
        private Label lbl_frame_sash;
        private cplTextBox tb_frame_sash;
        private Label lbl_frame_bar;
        private Label lbl_frame_fix;
        private Label lbl_frame_door;
        private Label lbl_frame_bottom;
        private cplTextBox tb_frame_bar;
        private cplTextBox tb_frame_fix;
        private cplTextBox tb_frame_door;
        private cplTextBox tb_frame_bottom;
        private CplModalPopup mp_sash;
        private Label lbl_sash_frame;
        private cplTextBox tb_sash_frame;
        private Label lbl_sash_bar;
        private Label lbl_sash_fix;
        private Label lbl_sash_door;
        private Label lbl_sash_bottom;
        private cplTextBox tb_sash_bar;
        private cplTextBox tb_sash_fix;
        private cplTextBox tb_sash_door;
        private cplTextBox tb_sash_bottom;
        private CplModalPopup mp_infill;
        private Label lbl_infill_thick;
        private cplTextBox tb_infill_thick;
        private Label lbl_infill_vt;
        private Label lbl_infill_inset;
        private cplTextBox tb_infill_vt;
        private cplTextBox tb_infill_inset;
        private TabPage tab_param;
        private GroupBox groupBox1;
        private Label lbl_vt;
        private cplTextBox tb_vt;
        private GroupBox groupBox3;
        private cplTextBox tb_width;
        private RadioButton radio_7;
        private RadioButton radio_0;
        private RadioButton radio_1;
        private RadioButton radio_5;
        private RadioButton radio_2;
        private QuavaNorSharp.Controls.CplDisplayImage dp_img_okt1;
        private RadioButton radio_3;
        private RadioButton radio_4;
        private RadioButton radio_6;
        private Label lbl_depth;
        private cplTextBox tb_depth;
        private GroupBox gb8;
        private Button btn_take;
        private ListBox lb_cogenial;
        private TabPage tab_main;
        private GroupBox gb4;
        private Button btn_fld_cut;
        private RadioButton radio_fld_var;
        private RadioButton radio_fld_v;
        private RadioButton radio_fld_h;
        private RadioButton radio_fld_g;
        private GroupBox gb2;
        private GroupBox gb3;
        private ComboBox cb_variant;
        private Label lbl_variant;
        private ComboBox cb_field;
        private Label lbl_field;
        private CheckBox chk_is_symbol;
        private CheckBox chk_is_frame;
        private CheckBox chk_mark;
        private ListBox lb_obj_tab_elem;
        private CplTabControl TabCtrl;
        private Label label2;
        private Label label1;
        private CplElemListbox lb_obj_tab_param;
        private GroupBox groupBox2;
        private Button btn_width_equal;
        private Label lbl_width_unit;
        private GroupBox groupBox4;
        private Button btn_over_equal;
        private Label lbl_over_unit;
        private cplTextBox tb_over;
        private CplElemListbox lb_obj_tab_axis;
        private CplTxtgenButton btn_panel_ldr;
        private Label lbl_order;
        private Button btn_order;

        /// <summary>
        /// Every attribute read and write in this class goes through this one static manager bound
        /// to "ELEM". It is created once per type, so all instances see the same data.
        /// </summary>
        private static AttributeMgr _elemData = new AttributeMgr("ELEM");

        public ElemDlg_Elevation()
        {
            // m_isInitialized is set only after InitializeComponent returns, so it is still false
            // while the designer code builds the controls.
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            // The resource key comes first and "Element" is the fallback text for the window
            // title.
            setFormText("ATH_CS_ELEM_034", "Element");

            // If an ORIG attribute exists, the edit help topic is used. If not, the plain element
            // topic is used. Only whether att_get succeeds matters here; orig itself is not read
            // again in this method.
            Ename orig = new Ename();
            if (_elemData.att_get("ORIG", ref orig))
                m_helpTopic = "~_ELEM_EDIT";
            else
                m_helpTopic = "~_ELEM";

            // m_bez is set to the same "ELEM" key that the static attribute manager uses.
            m_bez = "ELEM";

            // Both maps are filled and applied before the edit properties and data are loaded, so
            // texts and tooltips are in place when the defaults methods run.
            this.setRscMAP();
            this.setTooltipMAP();

            // One cplEditProp object is reused for every text box below. Fields are never reset
            // between calls, so each setEditFlags call gets whatever format, type, precision and
            // units were last assigned, plus the flag set just before it.
            cplEditProp p = new cplEditProp();
            p.format = (lFormat)(getFormat());
            p.type = cplTextBox.type.kFloat;
            // tb_depth is the first box set up: a float with precision 2 and document base units,
            // using flag 71.
            p.flag = 71;
            p.prec = 2;
            p.baseUnits = lUnit.lUnitDocument;
            this.tb_depth.setEditFlags(p);

            // Only the flag changes here, so tb_vt, tb_width and tb_over keep precision 2 and
            // document base units from above, now with flag 69.
            p.flag = 69;
            this.tb_vt.setEditFlags(p);
            this.tb_width.setEditFlags(p);
            this.tb_over.setEditFlags(p);

            // From here on, display units are set as well. tb_rel shows document units with flag
            // 71 and precision 2.
            p.dispUnits = lUnit.lUnitDocument;
            p.flag = 71;
            this.tb_rel.setEditFlags(p);

            // The switch to default display units and precision 1 holds for every numeric box
            // after this point. For example, tb_b0 ends up as kFloat, flag 69, precision 1,
            // document base units, default display units.
            p.dispUnits = lUnit.lUnitDefault;
            p.flag = 67;
            p.prec = 1;
            this.tb_abs.setEditFlags(p);
            p.flag = 65;
            this.tb_offset.setEditFlags(p);
            p.flag = 69;
            this.tb_b0.setEditFlags(p);

            // p.flag is not changed before this call, so tb_depth_2 gets the same flag 69 as
            // tb_b0.
            this.tb_depth_2.setEditFlags(p);
            p.flag = 67;
            // The axis-tab offset box uses flag 67, precision 1 and default display units.
            this.tb_vt_2.setEditFlags(p);

            // The frame, sash and infill boxes all inherit precision 1, document base units and
            // default display units. Only the flag is set per group.
            p.flag = 69;
            this.tb_frame_sash.setEditFlags(p);
            this.tb_frame_bottom.setEditFlags(p);
            this.tb_frame_door.setEditFlags(p);
            this.tb_frame_fix.setEditFlags(p);
            this.tb_frame_bar.setEditFlags(p);

            // Thickness and width use flag 71, unlike the other frame boxes.
            p.flag = 71;
            this.tb_frame_thick.setEditFlags(p);
            this.tb_frame_width.setEditFlags(p);
            p.flag = 69;
            this.tb_frame_vt.setEditFlags(p);

            p.flag = 69;
            this.tb_sash_frame.setEditFlags(p);
            this.tb_sash_bottom.setEditFlags(p);
            this.tb_sash_door.setEditFlags(p);
            this.tb_sash_fix.setEditFlags(p);
            this.tb_sash_bar.setEditFlags(p);

            // In the infill group, thickness uses 71, inset uses 65 and offset uses 69. The same
            // three flags also appear in the axis group.
            p.flag = 71;
            this.tb_infill_thick.setEditFlags(p);
            p.flag = 65;
            this.tb_infill_inset.setEditFlags(p);
            p.flag = 69;
            this.tb_infill_vt.setEditFlags(p);

            // tb_label is the only string box. Type and flag are switched, while the numeric
            // fields left in p are not reset.
            p.type = cplTextBox.type.kString;
            p.flag = 0;
            this.tb_label.setEditFlags(p);

            // The records must be loaded before any of the defaults methods below run.
            readDataItems();

            // mode starts empty so that a missing MODE attribute falls into the main-tab branch.
            string mode = "";
            _elemData.att_get("MODE", ref mode);

            // defaults0 always runs first. The tab-specific defaults run only for a recognised
            // mode.
            this.defaults0();
            // For example, an empty or "MAIN" mode opens tab_main. "PARAM" and "AXIS" each run two
            // defaults methods. A value matching none of the four leaves the tab selection alone
            // and runs only defaults0.
            if (mode == "MAIN" || mode == "")
            {
                TabCtrl.SelectedTab = tab_main;
                this.main_defaults();
            }
            else if (mode == "PARAM")
            {
                TabCtrl.SelectedTab = tab_param;
                this.param_defaults0();
                this.param_defaults();
            }
            else if (mode == "AXIS")
            {
                TabCtrl.SelectedTab = tab_axis;
                this.axis_defaults0();
                this.axis_defaults();
            }
            else if (mode == "ADMIN")
            {
                TabCtrl.SelectedTab = tab_admin;
                this.admin_defaults();
            }
            // The image is zoomed to extents after all tab defaults have run, whichever branch was
            // taken.
            this.dp_img.zoomExtents();

            // The plus button always starts disabled, whatever mode was chosen.
            btn_elem_plus.Enabled = false;
        }

        //==========================================================================================
        //          Data item
        //==========================================================================================
        //------------------------------------------------------------------------------------------
        public static void readDataItems()
        {
            // Each key is read from the ELEM manager, and a null result is replaced by a fresh
            // DataItem. That lets callers, including writeDataItems, use isDir() on every field
            // without checking for null. The method is static, so it can be called without a form
            // instance, and calling it again replaces all seven fields with newly read items.
            _fieldData = _elemData.att_get("FIELD");
            if (_fieldData == null) _fieldData = new DataItem();
            _field0Data = _elemData.att_get("FIELD0");
            if (_field0Data == null) _field0Data = new DataItem();
            _frameData = _elemData.att_get("FRAME");
            if (_frameData == null) _frameData = new DataItem();
            _treeData = _elemData.att_get("TREE");
            if (_treeData == null) _treeData = new DataItem();
            _profileData = _elemData.att_get("PROFILE");
            if (_profileData == null) _profileData = new DataItem();
            _dimensionData = _elemData.att_get("DIMENSION");
            if (_dimensionData == null) _dimensionData = new DataItem();
            _axisData = _elemData.att_get("AXIS");
            if (_axisData == null) _axisData = new DataItem();
        }

        /// <summary>
        /// Writes back only records for which isDir() is true. An empty DataItem created by
        /// readDataItems for a missing key is therefore not stored, and the stored attribute for
        /// that key is left as it was. The fields must have been loaded by readDataItems
        /// beforehand, because a null field here would throw a NullReferenceException.
        /// </summary>
        public static void writeDataItems()
        {
            if (_fieldData.isDir()) _elemData.att_set("FIELD", _fieldData);
            if (_field0Data.isDir()) _elemData.att_set("FIELD0", _field0Data);
            if (_frameData.isDir()) _elemData.att_set("FRAME", _frameData);
            if (_treeData.isDir()) _elemData.att_set("TREE", _treeData);
            if (_profileData.isDir()) _elemData.att_set("PROFILE", _profileData);
            if (_dimensionData.isDir()) _elemData.att_set("DIMENSION", _dimensionData);
            if (_axisData.isDir()) _elemData.att_set("AXIS", _axisData);
        }

        //==========================================================================================
        //          RSC
        //==========================================================================================
        private void setRscMAP()
        {
            // Each entry ties a control name to a resource key and a fallback text. OK and Cancel
            // come from the base form.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // ======================================================
            // Ansicht
            // ======================================================
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_weather.Name, "ATH_DCL_DRAW_003", "Wetterseite"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_room.Name, "ATH_DCL_DRAW_004", "Raumseite"));
            // ------------------------------------------------------

            // ======================================================
            // Element
            // ======================================================
            RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_main.Name, "ATH_ELEM_014", "Element"));
            // The tab page and its first group box share the key ATH_ELEM_014, so both show the
            // same text.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb2.Name, "ATH_ELEM_014", "Element"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_mark.Name, "ATH_DCL_DRAW_173", "Markieren"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_013", "Feld"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_frame.Name, "ATH_DCL_DRAW_006", "Rahmen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_symbol.Name, "ATH_DCL_DRAW_020", "Feldsymbol"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_field.Name, "ATH_DCL_DRAW_007", "Typ"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_variant.Name, "ATH_ELEM_047", "Teilung"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_117", "Zuschnitt"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_fld_g.Name, "ATH_DCL_DRAW_010", "Gehrung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_fld_h.Name, "ATH_DCL_DRAW_011", "Horizontal durchlaufend"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_fld_v.Name, "ATH_DCL_DRAW_012", "Vertikal durchlaufend"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_fld_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));
            // ------------------------------------------------------

            // ======================================================
            // Parameter
            // ======================================================
            RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_param.Name, "ATH_DCL_DRAW_022", "Parameter"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(groupBox1.Name, "ATH_DCL_DRAW_022", "Parameter"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_depth.Name, "ATH_ELEM_022", "Tiefe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_vt.Name, "ATH_DCL_DRAW_127", "Versatz"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(groupBox3.Name, "ATH_OBJ_192", "Profile"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(groupBox2.Name, "ATH_DCL_DRAW_023", "Rahmenbreite"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_width_equal.Name, "ATH_ELEM_020", "Alle gleich"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(groupBox4.Name, "ATH_DCL_DRAW_029", "Überschlag"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_over_equal.Name, "ATH_ELEM_020", "Alle gleich"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_take.Name, "ATH_DCL_DRAW_120", "Übernehmen"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb8.Name, "ATH_DCL_DRAW_179", "Gleichartig"));
            // ------------------------------------------------------

            // ======================================================
            // Achsen
            // ======================================================
            RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_axis.Name, "ATH_DCL_DRAW_116", "Achsen"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb9.Name, "ATH_DCL_DRAW_116", "Achsen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_colin_equal.Name, "ATH_ELEM_021", "Colinear gleich"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb10.Name, "ATH_DCL_DRAW_122", "Position"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_div_mod.Name, "ATH_DCL_DRAW_124", "Durch Punkt"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_is_dlo.Name, "ATH_ELEM_023", "Gleiche Lichte"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_rel.Name, "ATH_DCL_DRAW_125", "Relativ"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_abs.Name, "ATH_DCL_DRAW_113", "Abstand"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_offset.Name, "ATH_DCL_BGR_028", "Verschiebung"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb11.Name, "ATH_DCL_DRAW_022", "Parameter"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_b0_2.Name, "ATH_DCL_DRAW_126", "Breite"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_depth_2.Name, "ATH_ELEM_022", "Tiefe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_vt_2.Name, "ATH_DCL_DRAW_127", "Versatz"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_all_equal.Name, "ATH_ELEM_020", "Alle gleich"));
            // ------------------------------------------------------

            // ======================================================
            // Einstellungen
            // ======================================================
            RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));

            // Some entries name their control with a literal string instead of a field's Name. The
            // compiler does not check these, so renaming such a control means updating the string
            // by hand.
            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_draw", "ATH_CS_ELEM_027", "Darstellung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_symbol2.Name, "ATH_CS_ELEM_030", "Symbol"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_label", "ATH_CS_ELEM_028", "Beschriftung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_elem.Name, "ATH_CS_ELEM_031", "Element"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_panel.Name, "ATH_CS_ELEM_032", "Füllung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_dim", "ATH_CS_ELEM_029", "Bemaßung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_dim_outl.Name, "ATH_CS_ELEM_033", "Außenkontur"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_frame", "ATH_CS_ELEM_003", "Rahmen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb12.Name, "ATH_CS_ELEM_004", "Falztiefe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_sash.Name, "ATH_CS_ELEM_005", "zu Flügel"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_bottom.Name, "ATH_CS_ELEM_006", "zu Flügel unten"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_door.Name, "ATH_CS_ELEM_007", "zu Türflügel unten"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_fix.Name, "ATH_CS_ELEM_008", "Glasfalz Rahmen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_bar.Name, "ATH_CS_ELEM_009", "Glasfalz Rahmensprosse"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb13.Name, "ATH_CS_ELEM_010", "Einspanung Fassade"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_sill_fixing.Name, "ATH_CS_ELEM_026", "Unten"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_thick.Name, "ATH_CS_ELEM_011", "Dicke"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_width.Name, "ATH_CS_ELEM_012", "Breite"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_frame_vt.Name, "ATH_CS_ELEM_013", "Versatz"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_sash", "ATH_CS_ELEM_014", "Flügel"));
            // gb_ig1 and gb_ig2 are also referred to only by string name, under the sash and
            // infill entries.
            RSC_MAP.Add(new CplForm.CtrlResourceItem("gb_ig1", "ATH_CS_ELEM_015", "Falztiefe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_sash_frame.Name, "ATH_CS_ELEM_016", "zu Rahmen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_sash_bottom.Name, "ATH_CS_ELEM_017", "zu Rahmen unten"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_sash_door.Name, "ATH_CS_ELEM_018", "zu Türrahmen unten"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_sash_fix.Name, "ATH_CS_ELEM_019", "Galsfalz Flügel"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_sash_bar.Name, "ATH_CS_ELEM_020", "Glasfalz Flügelsprosse"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem("btn_infill", "ATH_CS_ELEM_021", "Füllung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem("gb_ig2", "ATH_CS_ELEM_022", "Füllung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_infill_thick.Name, "ATH_CS_ELEM_023", "Dicke"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_infill_inset.Name, "ATH_CS_ELEM_024", "Einstand"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_infill_vt.Name, "ATH_CS_ELEM_025", "Versatz"));
            // ------------------------------------------------------

            // ======================================================
            // Verwaltung
            // ======================================================
            RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_admin.Name, "ATH_DCL_BGR_073", "Verwaltung"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_prop.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_folder.Name, "ATH_DCL_ST3D_461", "Ordner"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_label.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
            // Here the resource key itself carries a suffix after a backslash, and the fallback
            // text ends with the matching characters.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_order.Name, "ATH_DCL_ST3D_289\\...", "Artikel..."));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_object.Name, "ATH_DCL_0000_115\\ <", "Objekt <"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_preset.Name, "ATH_ELEM_025", "Als Vorgabe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_preset_rem.Name, "ATH_CS_ELEM_001", "Vorgabe entfernen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_reset.Name, "ATH_DCL_ST3D_460", "Reset"));
            // ------------------------------------------------------

            upd("RSC", this.Controls);
        }

        private void setTooltipMAP()
        {
            // Tooltips use the same item type as the resource map but go to TT_MAP and are applied
            // with the "TT" mode.
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_layer.Name, "ATH_MFC_MAT_009", "Layer"));
            TT_MAP.Add(new CplForm.CtrlResourceItem(btn_txtgen.Name, "ATH_MFC_MAT_011", "Beschriftung"));
            upd("TT", this.Controls);
        }


        //==========================================================================================
        //          UI
        //==========================================================================================
        private void btn_elem_plus_Click(object sender, EventArgs e)
        { 
            // Like the other handlers below, this one forwards a fixed keyword to action0, which
            // does the actual work.
            action0("elem+"); 
        }

        private void dp_img_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button is handled. Other buttons neither update the stored point nor
            // trigger an action.
            if (e.Button == MouseButtons.Left)
            {
                // The point is stored before action0 is called, so it is already set when the
                // "img" action runs.
                this.m_clickedPoint = new Point(e.X, e.Y);
                action0("img");
            }
        }

        private void radio_weather_Click(object sender, EventArgs e)
        {
            // The weather and room radio buttons each send their own keyword on Click rather than
            // on CheckedChanged.
            action0("weather");
        }

        private void radio_room_Click(object sender, EventArgs e)
        {
            action0("room");
        }

        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also fires when DlgInit sets SelectedTab to a tab other than the current one,
            // so "tab_change" can run during initialisation.
            action0("tab_change");
        }

    }
}
