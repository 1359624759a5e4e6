/////////////////////////////////////////////////////////////////////////////////////////
//
// ELEM - Element
//
/////////////////////////////////////////////////////////////////////////////////////////

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CplNet = Cpl_Net;
using CplBasics = QuavaNorSharp.Basics;
using CplControls = QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
	public partial class ElemDlg : CplBasics.CplForm
	{
		/// <summary>
		/// Configures and wires up the element dialog. DlgInit sets the title and help topic,
		/// registers localized captions through setRscMAP and assigns unit and format settings to
		/// every numeric text box. It then reads the "*ELEM*"/"MODE" configuration value to pick
		/// the starting tab and run that tab's default routines. Each event handler is a thin
		/// forwarder: it passes a short string key to one of the ath_elem_*_action methods, which
		/// do the actual work. The same configuration mode decides which handler a click on the
		/// preview image goes to. m_clickedPoint holds the last left-click position on the preview
		/// image.
		/// </summary>
		Point m_clickedPoint;
		bool m_action_is_running = false;

		private TabControl TabCtrl;
		private TabPage tab_main;
		private TabPage tab_param;
		private TabPage tab_axis;
		private TabPage tab_admin;
		private GroupBox gb4;
		private GroupBox gb2;
		private GroupBox gb1;
		private Button btn_fld_cut;
		private GroupBox gb3;
		private QuavaNorSharp.Controls.CplLayerButton btn_layer;
		private GroupBox gb5;
		private Label lbl_b0;
		private QuavaNorSharp.Controls.CplDisplayImage displayImage1;
		private QuavaNorSharp.Controls.cplTextBox tb_b0;
		private CheckBox chk_b_var;
		private Label lbl_b4;
		private Label lbl_b3;
		private Label lbl_b2;
		private Label lbl_b1;
		private QuavaNorSharp.Controls.cplTextBox tb_b4;
		private QuavaNorSharp.Controls.cplTextBox tb_b3;
		private QuavaNorSharp.Controls.cplTextBox tb_b2;
		private QuavaNorSharp.Controls.cplTextBox tb_b1;
		private GroupBox gb8;
		private GroupBox gb6;
		private Button btn_take;
		private RadioButton radio_fld_var;
		private RadioButton radio_fld_v;
		private RadioButton radio_fld_h;
		private RadioButton radio_fld_g;
		private RadioButton radio_weather;
		private RadioButton radio_room;
		private CheckBox chk_is_symbol;
		private CheckBox chk_is_frame;
		private CheckBox chk_mark;
		private ListBox lb_obj;
		private ComboBox cb_variant;
		private Label lbl_variant;
		private ComboBox cb_field;
		private Label lbl_field;
		private GroupBox gb0;
		private ListBox lb_cogenial;

		private Label lbl_vt;
		private QuavaNorSharp.Controls.cplTextBox tb_vt;
		private Label lbl_depth;
		private QuavaNorSharp.Controls.cplTextBox tb_depth;
		private GroupBox gb7;
		private CheckBox chk_fb_var;
		private QuavaNorSharp.Controls.cplTextBox tb_fb0;
		private QuavaNorSharp.Controls.cplTextBox tb_fb4;
		private QuavaNorSharp.Controls.cplTextBox tb_fb3;
		private QuavaNorSharp.Controls.cplTextBox tb_fb2;
		private QuavaNorSharp.Controls.cplTextBox tb_fb1;
		private Button btn_reset;
		private GroupBox gb_prop;
		private QuavaNorSharp.Controls.CplProdSysLabel lbl_prodsys;
		private QuavaNorSharp.Controls.CplLabelTextBox tb_label;
		private QuavaNorSharp.Controls.cplTextBox tb_order;
		private Label lbl_order;
		private QuavaNorSharp.Controls.CplLabelEditButton btn_label_edit;
		private QuavaNorSharp.Controls.CplCountryComboBox cb_country;
		private Label lbl_label;
		private Button btn_preset;
		private Label lbl100;
		private Button btn_object;
		private Button btn_save;
		private Button btn_restore;
		private GroupBox gb9;
		private GroupBox gb11;
		private CheckBox chk_all_equal;
		private GroupBox gb10;
		private CheckBox chk_colin_equal;
		private ListBox lb_ax_lst;
		private Label lbl_vt_2;
		private Label lbl_depth_2;
		private Label lbl_b0_2;
		private QuavaNorSharp.Controls.cplTextBox tb_vt_2;
		private QuavaNorSharp.Controls.cplTextBox tb_depth_2;
		private QuavaNorSharp.Controls.cplTextBox tb_b0_2;
		private RadioButton radio_is_dlo;
		private RadioButton radio_div_mod;
		private Label lbl_offset;
		private Label lbl_abs;
		private Label lbl_rel;
		private QuavaNorSharp.Controls.cplTextBox tb_offset;
		private QuavaNorSharp.Controls.cplTextBox tb_abs;
		private QuavaNorSharp.Controls.cplTextBox tb_rel;
		private Label lbl_msg;
		private Button btn_preset_rem;
		private TabPage tab_profile;
		private QuavaNorSharp.Controls.CplFlowLayoutForPopup peldetroFlowLayoutForPopup1;
		private QuavaNorSharp.Controls.CplModalPopup peldetroModalPopup3;
		private QuavaNorSharp.Controls.CplModalPopup peldetroModalPopup2;
		private QuavaNorSharp.Controls.CplModalPopup peldetroModalPopup1;
		private GroupBox gb13;
		private CheckBox chk_sill_fixing;
		private CheckBox chk_is_fixing;
		private Label lbl_frame_vt;
		private Label lbl_frame_width;
		private Label lbl_frame_thick;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_vt;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_width;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_thick;
		private GroupBox gb12;
		private Label lbl_frame_sash;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_sash;
		private Label lbl_frame_bar;
		private Label lbl_frame_fix;
		private Label lbl_frame_door;
		private Label lbl_frame_bottom;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_bar;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_fix;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_door;
		private QuavaNorSharp.Controls.cplTextBox tb_frame_bottom;
		private Label lbl_sash_frame;
		private QuavaNorSharp.Controls.cplTextBox tb_sash_frame;
		private Label lbl_sash_bar;
		private Label lbl_sash_fix;
		private Label lbl_sash_door;
		private Label lbl_sash_bottom;
		private QuavaNorSharp.Controls.cplTextBox tb_sash_bar;
		private QuavaNorSharp.Controls.cplTextBox tb_sash_fix;
		private QuavaNorSharp.Controls.cplTextBox tb_sash_door;
		private QuavaNorSharp.Controls.cplTextBox tb_sash_bottom;
		private Label lbl_infill_thick;
		private QuavaNorSharp.Controls.cplTextBox tb_infill_thick;
		private Label lbl_infill_vt;
		private Label lbl_infill_inset;
		private QuavaNorSharp.Controls.cplTextBox tb_infill_vt;
		private QuavaNorSharp.Controls.cplTextBox tb_infill_inset;
		private QuavaNorSharp.Controls.CplTxtgenButton txtgen_btn;
		private Label lbl_folder;
		private QuavaNorSharp.Controls.CplNameLabel lbl_name;
		private Button elemPlusBtn;
		
		/// <summary>
		/// Controls are created first, and only then is m_isInitialized set, so it is not yet true
		/// while InitializeComponent runs.
		/// </summary>
		public ElemDlg ()
		{
			InitializeComponent ();
			
			m_isInitialized = true;
		}

		/// <summary>
		/// The order matters: captions and edit flags are applied to the controls before any
		/// defaults routine fills them. The main defaults and zoomExtents run last, whatever the
		/// configured mode is.
		/// </summary>
		public override void DlgInit ()
		{
			setFormText ("ATH_CS_ELEM_034", "Element");
			m_helpTopic = "~_ELEM";
			m_bez = "ELEM";

			setRscMAP ();

			// One cplEditProp instance is reused for every box, and only the fields changed before
			// each setEditFlags call differ. Any field not reset keeps its last value for all
			// later boxes. For example, format, type kFloat, prec 2 and baseUnits Millimeter set
			// here carry through the whole method unless overwritten.
			CplControls.cplEditProp flags = new CplControls.cplEditProp ();
			flags.format = (CplNet.lFormat)this.getFormat ();
			flags.type = CplControls.cplTextBox.type.kFloat;
			flags.flag = 71;
			flags.prec = 2;
			flags.baseUnits = CplNet.lUnit.Millimeter;

			// param
			tb_depth.setEditFlags (flags);
			// tb_depth and tb_b0 both get flag 71. tb_b1 gets 69, and flag goes back to 71 for
			// tb_b2 through tb_b4. Reordering these lines changes which value each box receives.
			tb_b0.setEditFlags (flags);
			flags.flag = 69;
			tb_b1.setEditFlags (flags);
			flags.flag = 71;
			tb_b2.setEditFlags (flags);
			tb_b3.setEditFlags (flags);
			tb_b4.setEditFlags (flags);
			flags.flag = 69;
			tb_vt.setEditFlags (flags);
			// All five overlap boxes (tb_fb0 to tb_fb4) share flag 65, which differs from the
			// frame-width boxes above.
			flags.flag = 65;
			tb_fb0.setEditFlags (flags);
			tb_fb1.setEditFlags (flags);
			tb_fb2.setEditFlags (flags);
			tb_fb3.setEditFlags (flags);
			tb_fb4.setEditFlags (flags);

			flags.flag = 69;
			// Rebate-depth boxes toward the sash get 69, frame thickness and width get 71, and
			// frame offset returns to 69. The sash block below then continues with 69 unchanged.
			tb_frame_sash.setEditFlags (flags);
			tb_frame_bottom.setEditFlags (flags);
			tb_frame_door.setEditFlags (flags);
			tb_frame_fix.setEditFlags (flags);
			tb_frame_bar.setEditFlags (flags);
			flags.flag = 71;
			tb_frame_thick.setEditFlags (flags);
			tb_frame_width.setEditFlags (flags);
			flags.flag = 69;
			tb_frame_vt.setEditFlags (flags);

			flags.flag = 69;
			tb_sash_frame.setEditFlags (flags);
			tb_sash_bottom.setEditFlags (flags);
			tb_sash_door.setEditFlags (flags);
			tb_sash_fix.setEditFlags (flags);
			tb_sash_bar.setEditFlags (flags);

			flags.flag = 71;
			// Infill boxes each get their own flag: thickness 71, inset 65, offset 69.
			tb_infill_thick.setEditFlags (flags);
			flags.flag = 65;
			tb_infill_inset.setEditFlags (flags);
			flags.flag = 69;
			tb_infill_vt.setEditFlags (flags);

			// offset
			flags.flag = 7;
			// dispUnits is first set here, so it stays at its initial cplEditProp value for all
			// boxes configured above. tb_rel additionally gets setFormat Feet after its flags,
			// which overrides the dialog format that was copied into flags.format for this box.
			flags.baseUnits = CplNet.lUnit.Millimeter;
			flags.dispUnits = CplNet.lUnit.Millimeter;
			tb_rel.setEditFlags (flags);
			tb_rel.setFormat (CplNet.lFormat.Feet);

			flags.flag = 67;
			flags.baseUnits = CplNet.lUnit.Millimeter;
			// dispUnits becomes Unknown and stays Unknown for every box configured after this
			// point: tb_abs, tb_offset, the three axis-tab boxes, tb_label and tb_order.
			flags.dispUnits = CplNet.lUnit.Unknown;
			tb_abs.setEditFlags (flags);

			flags.flag = 65;
			tb_offset.setEditFlags (flags);

			// param
			flags.flag = 69;
			// The axis tab's width and depth boxes use 69 and its offset box uses 67, unlike the
			// flags their parameter-tab counterparts received earlier.
			tb_b0_2.setEditFlags (flags);
			tb_depth_2.setEditFlags (flags);
			flags.flag = 67;
			tb_vt_2.setEditFlags (flags);

			// The label and article boxes switch to string input with flag 0. The unit and format
			// fields set earlier remain in the struct.
			flags.type = CplControls.cplTextBox.type.kString;
			flags.flag = 0;
			tb_label.setEditFlags (flags);
			tb_order.setEditFlags (flags);

			string mode = "";
			// mode starts as an empty string. If the stored value matches none of the four names,
			// including an empty value, no tab is selected here and no mode-specific defaults run.
			CplNet.Main.cfgGet (new object[]{"*ELEM*", "MODE"}, ref mode);
			// Every branch calls ath_elem_defaults0 before its tab-specific routine. AXIS and
			// PARAM also run an extra *_defaults0 step before their *_defaults call, while MAIN
			// and ADMIN do not.
			if (mode == "MAIN")
			{
				TabCtrl.SelectedTab = tab_main;
				ath_elem_defaults0 ();
				ath_elem_main_defaults ();
			}
			else if (mode == "AXIS")
			{
				TabCtrl.SelectedTab = tab_axis;
				ath_elem_defaults0 ();
				ath_elem_axis_defaults0 ();
				ath_elem_axis_defaults ();
			}
			else if (mode == "PARAM")
			{
				TabCtrl.SelectedTab = tab_param;
				ath_elem_defaults0 ();
				ath_elem_param_defaults0 ();
				ath_elem_param_defaults ();
			}
			else if (mode == "ADMIN")
			{
				TabCtrl.SelectedTab = tab_admin;
				ath_elem_defaults0 ();
				ath_elem_admin_defaults ();
			}
			
			// elemPlusBtn is hidden here regardless of mode.
			elemPlusBtn.Visible = false;

			// These two calls run after the mode block in every case. In MAIN mode,
			// ath_elem_defaults0 and ath_elem_main_defaults therefore each run twice, and in the
			// other modes the main defaults run after the tab's own defaults.
			ath_elem_defaults0 ();
			ath_elem_main_defaults ();
			displayImage1.zoomExtents ();
		}

		/// <summary>
		/// Each entry pairs a control name with a resource key and a German fallback caption. The
		/// list is applied in one pass by upd at the end.
		/// </summary>
		void setRscMAP ()
		{
			// Dialog Buttons

			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem (this.btn_OK.Name, "DLG_001",      "Ok"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem (this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

			// A resource key may appear more than once: ATH_DCL_DRAW_022 labels tab_param, gb5 and
			// gb11, and ATH_DCL_ST3D_285 labels radio_fld_var, chk_b_var and chk_fb_var.
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb0.Name, "ATH_DCL_DRAW_091", "Darstellung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_002", "Ansicht"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_weather.Name, "ATH_DCL_DRAW_003", "Wetterseite"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_room.Name, "ATH_DCL_DRAW_004", "Raumseite"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb2.Name, "ATH_DCL_DRAW_005", "Zeichnen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(chk_mark.Name, "ATH_DCL_DRAW_173", "Markieren"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_013", "Feld"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(chk_is_frame.Name, "ATH_DCL_DRAW_006", "Rahmen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(chk_is_symbol.Name, "ATH_DCL_DRAW_020", "Symbol"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_field.Name, "ATH_DCL_DRAW_007", "Typ"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_variant.Name, "ATH_ELEM_047", "Teilung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_117", "Zuschnitt"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_fld_g.Name, "ATH_DCL_DRAW_010", "Gehrung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_fld_h.Name, "ATH_DCL_DRAW_011", "Horizontal durchlaufend"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_fld_v.Name, "ATH_DCL_DRAW_012", "Vertikal durchlaufend"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_fld_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));

			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(tab_param.Name, "ATH_DCL_DRAW_022", "Parameter"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb5.Name, "ATH_DCL_DRAW_022", "Parameter"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_depth.Name, "ATH_ELEM_022", "Tiefe"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_vt.Name, "ATH_DCL_DRAW_127", "Versatz"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb6.Name, "ATH_DCL_DRAW_023", "Rahmenbreite"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb7.Name, "ATH_DCL_DRAW_029", "Überschlag"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_b0.Name, "ATH_DCL_DRAW_055", "Vorgabe"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(chk_b_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(chk_fb_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_b1.Name, "ATH_DCL_DRAW_024", "Unten"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_b2.Name, "ATH_DCL_DRAW_025", "Rechts"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_b3.Name, "ATH_DCL_DRAW_026", "Oben"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_b4.Name, "ATH_DCL_DRAW_027", "Links"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb8.Name, "ATH_DCL_DRAW_179", "Gleichartig"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(btn_take.Name, "ATH_DCL_DRAW_120", "Übernehmen"));

			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(tab_profile.Name, "ATH_CS_ELEM_002", "Profile"));
			// This entry and the btn_sash, gb_ig1, btn_infill and gb_ig2 entries use literal name
			// strings instead of a field's Name. Renaming those controls will not produce a
			// compile error, and their captions would simply not be matched.
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem("btn_frame", "ATH_CS_ELEM_003", "Rahmen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb12.Name, "ATH_CS_ELEM_004", "Falztiefe"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_sash.Name, "ATH_CS_ELEM_005", "zu Flügel"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_bottom.Name, "ATH_CS_ELEM_006", "zu Flügel unten"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_door.Name, "ATH_CS_ELEM_007", "zu Türflügel unten"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_fix.Name, "ATH_CS_ELEM_008", "Glasfalz Rahmen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_bar.Name, "ATH_CS_ELEM_009", "Glasfalz Rahmensprosse"));

			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb13.Name, "ATH_CS_ELEM_010", "Einspanung Fassade"));
			// The fixing checkbox chk_is_fixing in gb13 gets no entry here, unlike
			// chk_sill_fixing.
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(this.chk_sill_fixing.Name, "ATH_CS_ELEM_026", "Unten"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_thick.Name, "ATH_CS_ELEM_011", "Dicke"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_width.Name, "ATH_CS_ELEM_012", "Breite"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_frame_vt.Name, "ATH_CS_ELEM_013", "Versatz"));

			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem("btn_sash", "ATH_CS_ELEM_014", "Flügel"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem("gb_ig1", "ATH_CS_ELEM_015", "Falztiefe"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_sash_frame.Name, "ATH_CS_ELEM_016", "zu Rahmen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_sash_bottom.Name, "ATH_CS_ELEM_017", "zu Rahmen unten"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_sash_door.Name, "ATH_CS_ELEM_018", "zu Türrahmen unten"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_sash_fix.Name, "ATH_CS_ELEM_019", "Galsfalz Flügel"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_sash_bar.Name, "ATH_CS_ELEM_020", "Glasfalz Flügelsprosse"));
			
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem("btn_infill", "ATH_CS_ELEM_021", "Füllung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem("gb_ig2", "ATH_CS_ELEM_022", "Füllung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_infill_thick.Name, "ATH_CS_ELEM_023", "Dicke"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_infill_inset.Name, "ATH_CS_ELEM_024", "Einstand"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_infill_vt.Name, "ATH_CS_ELEM_025", "Versatz"));
			
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(tab_axis.Name, "ATH_DCL_DRAW_116", "Achsen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb9.Name, "ATH_DCL_DRAW_116", "Achsen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(chk_colin_equal.Name, "ATH_ELEM_021", "Colinear gleich"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb10.Name, "ATH_DCL_DRAW_122", "Position"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_div_mod.Name, "ATH_DCL_DRAW_124", "Durch Punkt"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(radio_is_dlo.Name, "ATH_ELEM_023", "Gleiche Lichte"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_rel.Name, "ATH_DCL_DRAW_125", "Relativ"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_abs.Name, "ATH_DCL_DRAW_113", "Abstand"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_offset.Name, "ATH_DCL_BGR_028", "Verschiebung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb11.Name, "ATH_DCL_DRAW_022", "Parameter"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(chk_all_equal.Name, "ATH_ELEM_020", "Alle gleich"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_b0_2.Name, "ATH_DCL_DRAW_126", "Breite"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_depth_2.Name, "ATH_ELEM_022", "Tiefe"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_vt_2.Name, "ATH_DCL_DRAW_127", "Versatz"));

			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(tab_admin.Name, "ATH_DCL_BGR_073", "Verwaltung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(gb_prop.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_folder.Name, "ATH_DCL_ST3D_461", "Ordner"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_label.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(lbl_order.Name, "ATH_DCL_ST3D_289", "Artikel"));
			// These keys carry a backslash suffix matching the trailing "..." or " <" of their
			// fallback caption.
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(btn_object.Name, "ATH_DCL_0000_115\\ <", "Objekt <"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(btn_preset.Name, "ATH_ELEM_025", "Als Vorgabe"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(btn_preset_rem.Name, "ATH_CS_ELEM_001", "Vorgabe entfernen"));
			RSC_MAP.Add (new CplBasics.CplForm.CtrlResourceItem(btn_reset.Name, "ATH_DCL_ST3D_460", "Reset"));

			// upd receives the form's top-level Controls collection after every mapping has been
			// added.
			upd ("RSC", this.Controls);
		}

		/// <summary>
		/// Sets m_ret to 2 before closing, so the caller can tell this exit apart from the return
		/// value set by the other dialog buttons.
		/// </summary>
		void elemPlusBtn_Click(object sender, EventArgs e)
		{
			this.m_ret = 2;
			this.Close();
		}

		//
		// Event Handler
		//

		#region Display Image

		private void displayImage1_MouseDown (object sender, MouseEventArgs e)
		{
			// Only the left button is handled. The click position is stored before dispatch so the
			// action method can read it from m_clickedPoint.
			if (e .Button == MouseButtons.Left)
			{
				m_clickedPoint = new Point (e.X, e.Y);
				
				string mode = "";
				// The mode is read again from configuration on every click, not cached from
				// DlgInit. In PARAM or ADMIN mode, or with an unknown value, the click does
				// nothing. The two ifs are independent but cannot both match.
				CplNet.Main.cfgGet (new object[]{"*ELEM*", "MODE"}, ref mode);
				if (mode == "MAIN") ath_elem_main_action ("img");
				if (mode == "AXIS") ath_elem_axis_action ("img");
			}
		}

		#endregion


		#region Layer

		/// <summary>
		/// The layer button goes to the shared ath_elem_action0 instead of a tab-specific action
		/// method, so it behaves the same on every tab.
		/// </summary>
		private void btn_layer_Click (object sender, EventArgs e)
		{
			ath_elem_action0 ("layer");
		}

		#endregion

			
		#region Tab Main

		/// <summary>
		/// Tab switches also go through ath_elem_action0 with key "tab_change". This fires whenever
		/// SelectedTab changes, including the assignment made in DlgInit.
		/// </summary>
		private void tabControl1_SelectedIndexChanged (object sender, EventArgs e)
		{
			ath_elem_action0 ("tab_change");
		}

		/// <summary>
		/// The radio buttons use Click rather than CheckedChanged. Setting their Checked state in
		/// code, for example from a defaults routine, does not raise Click and so does not dispatch
		/// an action.
		/// </summary>
		private void radio_weather_Click (object sender, EventArgs e)
		{
			ath_elem_main_action ("weather");
		}

		private void radio_room_Click (object sender, EventArgs e)
		{
			ath_elem_main_action ("room");
		}

		/// <summary>
		/// SelectedIndexChanged is raised for changes made in code as well as by the user. Filling
		/// or selecting lb_obj from a defaults routine will also dispatch "obj".
		/// </summary>
		private void lb_obj_SelectedIndexChanged (object sender, EventArgs e)
		{
			ath_elem_main_action ("obj");
		}

		/// <summary>
		/// Unlike the radio buttons, CheckedChanged fires when Checked is set in code too. Defaults
		/// routines that set chk_mark, chk_is_frame or chk_is_symbol will trigger these actions.
		/// </summary>
		private void chk_mark_CheckedChanged (object sender, EventArgs e)
		{
			ath_elem_main_action ("mark");
		}

		private void chk_is_frame_CheckedChanged (object sender, EventArgs e)
		{
			ath_elem_main_action ("is_frame");
		}

		private void chk_is_symbol_CheckedChanged (object sender, EventArgs e)
		{
			ath_elem_main_action ("is_symbol");
		}

		/// <summary>
		/// Changing cb_field or cb_variant in code dispatches "field" or "variant" just as a user
		/// change does.
		/// </summary>
		private void cb_field_SelectedIndexChanged (object sender, EventArgs e)
		{
			ath_elem_main_action ("field");
		}

		private void cb_variant_SelectedIndexChanged (object sender, EventArgs e)
		{
			ath_elem_main_action ("variant");
		}

		/// <summary>
		/// The four cut-mode radios (mitre, horizontal through, vertical through, varied) each send
		/// their own key instead of one key with a value, so the action method decides by key
		/// alone.
		/// </summary>
		private void radio_fld_g_Click (object sender, EventArgs e)
		{
			ath_elem_main_action ("fld_g");
		}

		private void radio_fld_h_Click (object sender, EventArgs e)
		{
			ath_elem_main_action ("fld_h");
		}

		private void radio_fld_v_Click (object sender, EventArgs e)
		{
			ath_elem_main_action ("fld_v");
		}

		private void radio_fld_var_Click (object sender, EventArgs e)
		{
			ath_elem_main_action ("fld_var");
		}

		/// <summary>
		/// The cut button sends "fld_cut" to the same main action method as the radio and checkbox
		/// controls.
		/// </summary>
		private void btn_fld_cut_Click (object sender, EventArgs e)
		{
			ath_elem_main_action ("fld_cut");
		}
		
		#endregion


		#region Tab Param

		/// <summary>
		/// Validating runs when focus leaves the box. The Modified check skips the action if the
		/// text was not edited since Modified was last cleared. e.Cancel is never set, so focus can
		/// always move on. The cast assumes the handler is wired only to a cplTextBox, and any
		/// other sender throws InvalidCastException.
		/// </summary>
		private void tb_depth_Validating (object sender, CancelEventArgs e)
		{
			if (((CplControls.cplTextBox)sender).Modified)
			{
				ath_elem_param_action ("depth");
			}
		}
		/// <summary>
		/// Same pattern as depth. "b0" is the box captioned as the default frame width.
		/// </summary>
		private void tb_b0_Validating (object sender, CancelEventArgs e)
		{
			if (((CplControls.cplTextBox)sender).Modified)
			{
				ath_elem_param_action ("b0");
			}
		}
		/// <summary>
		/// The "Verschieden" checkbox dispatches on every Checked change, whether made by the user
		/// or in code.
		/// </summary>
		private void chk_b_var_CheckedChanged (object sender, EventArgs e)
		{
			ath_elem_param_action ("b_var");
		}
		/// <summary>
		/// Keys b1 to b4 match the labels captioned Unten, Rechts, Oben and Links in setRscMAP.
		/// This box is bottom, and it is the one of the four that received edit flag 69 instead of
		/// 71.
		/// </summary>
		private void tb_b1_Validating (object sender, CancelEventArgs e)
		{
			if (((CplControls.cplTextBox)sender).Modified)
			{
				ath_elem_param_action ("b1");
			}
		}
		/// <summary>
		/// Right side width. Dispatches "b2" only when the text was edited.
		/// </summary>
		private void tb_b2_Validating (object sender, CancelEventArgs e)
		{
			if (((CplControls.cplTextBox)sender).Modified)
			{
				ath_elem_param_action ("b2");
			}
		}
		/// <summary>
		/// Top side width. Dispatches "b3" only when the text was edited.
		/// </summary>
		private void tb_b3_Validating (object sender, CancelEventArgs e)
		{
			if (((CplControls.cplTextBox)sender).Modified)
			{
				ath_elem_param_action ("b3");
			}
		}
		/// <summary>
		/// Left side width. Dispatches "b4" only when the text was edited.
		/// </summary>
		private void tb_b4_Validating (object sender, CancelEventArgs e)
		{
			if (((CplControls.cplTextBox)sender).Modified)
			{
				ath_elem_param_action ("b4");
			}
		}

		#endregion
	}
}
