/*
 * Edits an assembly record of type SCORD that is attached to a drawing entity. The record holds a
 * numbered list under "BT", where each entry holds either a part (sub-key "BT", built by the norm
 * or drill dialogs) or a clamping value (sub-key "DX"), plus a record-wide section with LABEL,
 * ORDER, HIDE and CLAMP. DlgInit restores the last view and tab from the "*SCORD*" configuration
 * and calls defaults, which reads the entity and repaints every control. Every user event is
 * funnelled into action with a short key string; action opens the entity, changes it or the
 * configuration, and usually ends by calling defaults. The active entry, view, mode and country
 * live in configuration rather than in fields, so each handler rereads them, and a running flag
 * stops the events raised by defaults from re-entering action.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Cpl_Net;
using Ath_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge {

/// <summary>
/// Dialog form built on CplForm; the OK, Cancel and Help buttons and panel4 are inherited and only
/// placed and wired here. Buttons that need work outside the dialog set the inherited m_ret before
/// calling Close: 2 for the base-point button, 3 for the object button, 4 for explode and 103 after
/// a restore.
/// </summary>
public class ScordDlg : CplForm {

	// ====================================================================================================
	//
	// ScordDlg
	//
	// ====================================================================================================

	/// <summary> Designer Variable</summary>
	private IContainer components;
	/// <summary>
	/// Two pages: index 0 is tab_bgr, the assembly page stored as mode "BGR", and index 1 is
	/// tab_admin, the administration page stored as mode "ADMIN"; defaults fills only the page
	/// whose mode it reads back.
	/// </summary>
	private System.Windows.Forms.TabControl TabCtrl;
	private System.Windows.Forms.TabPage tab_bgr;
	/// <summary>
	/// One row per entry of the "BT" list, in key-list order; action "bt" maps the selected row
	/// back to an entry key by position, so the rows must stay aligned with the keys.
	/// </summary>
	private System.Windows.Forms.ListBox lb_bt;
	private System.Windows.Forms.TabPage tab_admin;
	/// <summary>
	/// Shows whether the record-wide CLAMP key exists; defaults always disables it, so it only
	/// displays the stored state.
	/// </summary>
	private System.Windows.Forms.CheckBox chk_clamp;
	/// <summary>
	/// Shows whether the record-wide HIDE key exists; enabled only when entry 0 holds a part.
	/// </summary>
	private System.Windows.Forms.CheckBox chk_hide;
	private System.Windows.Forms.GroupBox gb_Eigenschaften;
	private System.Windows.Forms.GroupBox gb_Teile;
	private System.Windows.Forms.Button btn_edit;
	/// <summary>
	/// Lists the display texts of Ath.scordScources; action "type" reads the type key back by
	/// SelectedIndex, so the item order must match that source's key order.
	/// </summary>
	private System.Windows.Forms.ComboBox cb_type;
	private System.Windows.Forms.Label lbl_type;
	/// <summary>
	/// Numeric field with two decimals whose value is kept in millimetres; it holds the active
	/// entry's DX or, for a drill part without ISLEN, the part's Y.
	/// </summary>
	private QuavaNorSharp.Controls.cplTextBox tb_dx;
	private System.Windows.Forms.Button btn_dist;
	private System.Windows.Forms.Label lbl_dx;
	/// <summary>
	/// Shown only for DRILL entries; its checked state is the inverse of the part's ISLEN flag,
	/// both when defaults shows it and when action writes it.
	/// </summary>
	private System.Windows.Forms.CheckBox chk_islen;
	private System.Windows.Forms.CheckBox chk_xrot;
	private System.Windows.Forms.CheckBox chk_xmir;
	private System.Windows.Forms.Button btn_reset1;
	private System.Windows.Forms.Label lbl100;
	private System.Windows.Forms.Button btn_object;
	private System.Windows.Forms.Button btn_save;
	private System.Windows.Forms.Button btn_restore;
	private System.Windows.Forms.GroupBox gb_Eigenschaften2;
	/// <summary>
	/// Opens the extended label editor; its result replaces the record label when not empty.
	/// </summary>
	private QuavaNorSharp.Controls.CplLabelEditButton btn_label_edit;
	/// <summary>
	/// Selects the language in which tb_label shows the multilingual record label; the choice is
	/// stored as "*SCORD*" "COUNTRY".
	/// </summary>
	private QuavaNorSharp.Controls.CplCountryComboBox cb_country;
	private System.Windows.Forms.Label lbl_Bezeichnung;
	private System.Windows.Forms.Button btn_reset;
	private QuavaNorSharp.Controls.CplTxtgenButton btn_txtgen;
	/// <summary>
	/// Shows the record label in the selected language and writes it back on every focus loss.
	/// </summary>
	private QuavaNorSharp.Controls.CplLabelTextBox tb_label;
	private System.Windows.Forms.Button btn_explode;
	private System.Windows.Forms.Label lbl_ndx;
	private QuavaNorSharp.Controls.CplProdSysLabel lbl_prodsys;
	private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
	private System.Windows.Forms.ToolStripMenuItem hinzuToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem entfToolStripMenuItem;
	private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
	private System.Windows.Forms.ToolStripMenuItem nachObenToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem nachuntenToolStripMenuItem;
	private System.Windows.Forms.Label lbl_nenngroesze;
	/// <summary>
	/// Preview of the whole record, rebuilt by defaults when entry 0 holds a part and disabled
	/// otherwise.
	/// </summary>
	private QuavaNorSharp.Controls.CplDisplayImage pb_img;
	private System.Windows.Forms.Label lbl_folder;
	private QuavaNorSharp.Controls.CplNameLabel lbl_name;
	/// <summary>
	/// Seven view buttons whose names carry the view code, 0, 1, 2, 3, 32, 33 or 34, that each one
	/// passes to action; defaults checks the one matching "*SCORD*" "VIEW".
	/// </summary>
	private System.Windows.Forms.RadioButton btn_view32;
	private System.Windows.Forms.RadioButton btn_view2;
	private System.Windows.Forms.RadioButton btn_view34;
	private System.Windows.Forms.RadioButton btn_view3;
	private System.Windows.Forms.RadioButton btn_view33;
	private System.Windows.Forms.RadioButton btn_view0;
	private System.Windows.Forms.RadioButton btn_view1;
	private System.Windows.Forms.GroupBox gb1;
	/// <summary>
	/// Read-only header line, refreshed from the record through Main.objLabelHeader after each
	/// change of label or order.
	/// </summary>
	private QuavaNorSharp.Controls.CplScrollLabel obj_label;
	/// <summary>
	/// Favourites control for object type "SCORD"; its save button is enabled only when entry 0
	/// holds a part, and its restore button refills the form.
	/// </summary>
	private QuavaNorSharp.Controls.AthFavoritCtrl athFavoritCtrl1;
	private System.Windows.Forms.Label lbl_order;
	private System.Windows.Forms.Button btn_order;
	/// <summary>
	/// Info line whose text comes from Ath.infoText("SCORD"); it is hidden when that text is empty.
	/// </summary>
	private QuavaNorSharp.Controls.CplErrorMsg infoTxt;

	#region Constructors and destructors

	// ====================================================================================================
	//
	// ScordDlg
	//
	// ====================================================================================================
	/// <summary>
	/// Initializes a new instance of the <see cref="ScordDlg"/> class.
	/// </summary>
	public ScordDlg () {
		// Required by Designer
		InitializeComponent ();
		// Set only after InitializeComponent has created every control the other methods use.
		m_isInitialized = true;
	}

	// ====================================================================================================
	//
	// Dispose
	//
	// ====================================================================================================
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing"></param>
	protected override void Dispose (bool disposing) {
		// The designer container, which also owns contextMenuStrip1, is released only on an
		// explicit Dispose, not in a finalizer pass.
		if (disposing) {
			if (components != null) {//set by InitializeComponent()
				components.Dispose ();
			}
		}

		// The base form then disposes its own resources, including the child controls added to
		// this form.
		base.Dispose (disposing);
	}

	#endregion

	#region cpl-methods

	// ====================================================================================================
	//
	// DlgInit
	//
	// ====================================================================================================
	/// <summary>
	/// Initializes the dialog contents.
	/// </summary>
	public override void DlgInit () {

		// init members
		cplEditProp prop = new cplEditProp ();
		// One property object serves both text boxes; only type and flag are changed before the
		// second setEditFlags, so format, prec and baseUnits carry over to tb_label.
		prop.format = (lFormat)getFormat ();
		prop.type = cplTextBox.type.kFloat;
		prop.flag = 69;
		prop.prec = 2;
		// Clamping values are stored in millimetres; defaults multiplies them by a
		// millimetre-to-drawing-unit factor only for the list text.
		prop.baseUnits = lUnit.kMillimeter;
		tb_dx.setEditFlags (prop);
		prop.type = cplTextBox.type.kString;
		prop.flag = 0;
		tb_label.setEditFlags (prop);

		// set dialog specific resource for form
		this.setFormText ("ATH_DCL_0000_032", "Verschraubung");
		// The help topic and m_bez use the same "SCORD" name that editObj and the favourites
		// control use.
		m_helpTopic = "~_SCORD";
		m_bez = "SCORD";

		// set non locale specific help topics
		this.setRscMAP ();
		this.setTooltipMAP ();

		// default view
		DataKey mtxKey = new DataKey ();
		// The stored view starts at the int.MaxValue sentinel; if no valid code is read it remains
		// outside the valid list and is replaced below.
		mtxKey.set (new object[] { "*SCORD*", "VIEW" });
		int view = int.MaxValue;
		Main.cfgGet (mtxKey, ref view);
		int[] valid_views = new int[] { 0, 1, 2, 3, 32, 33, 34 };
		// Any value outside the seven view codes, for example the sentinel left when no view was
		// ever stored, becomes 0 and is written back, so defaults and action read a valid code.
		if (Array.IndexOf (valid_views, view) == -1) {
			view = valid_views[0];
			mtxKey.set (new object[] { "*SCORD*", "VIEW" });
			Main.cfgSet (mtxKey, view);
		}
		// Every button first gets its plain "_b_" image; only while a "*SCORD*" "ORIG" entry
		// exists is the current view's button switched to its "_g_" image below.
		this.btn_view1.BackgroundImage = QuavaNorSharp.Properties.Resources.Top_b_2d;
		this.btn_view33.BackgroundImage = QuavaNorSharp.Properties.Resources.Bottom_b_2d;
		this.btn_view0.BackgroundImage = QuavaNorSharp.Properties.Resources.Left_b_2d;
		this.btn_view32.BackgroundImage = QuavaNorSharp.Properties.Resources.Right_b_2d;
		this.btn_view2.BackgroundImage = QuavaNorSharp.Properties.Resources.Front_b_2d;
		this.btn_view34.BackgroundImage = QuavaNorSharp.Properties.Resources.Back_b_2d;
		this.btn_view3.BackgroundImage = QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
		if (Main.cfgGet (new object[] { "*SCORD*", "ORIG" }) != null) {
			if (view == 1) {
				btn_view1.BackgroundImage = QuavaNorSharp.Properties.Resources.Top_g_2d;
			} else if (view == 33) {
				btn_view33.BackgroundImage = QuavaNorSharp.Properties.Resources.Bottom_g_2d;
			} else if (view == 0) {
				btn_view0.BackgroundImage = QuavaNorSharp.Properties.Resources.Left_g_2d;
			} else if (view == 32) {
				btn_view32.BackgroundImage = QuavaNorSharp.Properties.Resources.Right_g_2d;
			} else if (view == 2) {
				btn_view2.BackgroundImage = QuavaNorSharp.Properties.Resources.Front_g_2d;
			} else if (view == 34) {
				btn_view34.BackgroundImage = QuavaNorSharp.Properties.Resources.Back_g_2d;
			} else if (view == 3) {
				btn_view3.BackgroundImage = QuavaNorSharp.Properties.Resources.Iso_sw_g_3d;
			}
		}
		// Images replaced above keep Zoom layout so they scale to the 40x40 buttons.
		btn_view1.BackgroundImageLayout = ImageLayout.Zoom;
		btn_view33.BackgroundImageLayout = ImageLayout.Zoom;
		btn_view0.BackgroundImageLayout = ImageLayout.Zoom;
		btn_view32.BackgroundImageLayout = ImageLayout.Zoom;
		btn_view2.BackgroundImageLayout = ImageLayout.Zoom;
		btn_view34.BackgroundImageLayout = ImageLayout.Zoom;
		btn_view3.BackgroundImageLayout = ImageLayout.Zoom;

		// default mode
		string mode = "";
		// A missing mode is stored as "BGR"; a stored string other than "BGR" or "ADMIN" leaves
		// m_lastSel unchanged.
		mtxKey.set (new object[] { "*SCORD*", "MODE" });
		if (!Main.cfgGet (mtxKey, ref mode)) {
			mode = "BGR";
			Main.cfgSet (mtxKey, mode);
		}
		if (mode == "BGR") {
			m_lastSel = 0;

		} else if (mode == "ADMIN") {
			m_lastSel = 1;
		}

		// If this changes the index, TabCtrl_SelectedIndexChanged runs and already calls defaults;
		// the explicit call below fills the form even when the index stays the same.
		TabCtrl.SelectedIndex = m_lastSel;

		// sync
		this.defaults ();

	}

	// ====================================================================================================
	//
	// setRscMAP
	//
	// ====================================================================================================
	/// <summary>
	/// Setups locale specific resource mapping <see cref="RSC_MAP"/>:
	/// control name, resource name and default text.
	/// </summary>
	private void setRscMAP () {

		// Each item pairs a control Name with a resource key and a German fallback text; base.upd
		// applies the whole list to this.Controls at the end.
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (gb1.Name, "ATH_DCL_0000_050", "Darstellung"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (chk_hide.Name, "ATH_DCL_0000_054", "Verdeckt"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (chk_clamp.Name, "ATH_DCL_0000_055", "Einspannung verdeckt"));

		// The inherited OK and Cancel buttons are localized through this dialog's own map.
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_OK.Name, "DLG_001", "Ok"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_Cancel.Name, "DLG_002", "Abbrechen"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_explode.Name, "ATH_DCL_0000_056", "Auflösen"));

		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (tab_bgr.Name, "ATH_DCL_0000_101", "Baugruppe"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (gb_Teile.Name, "ATH_DCL_0000_112", "Teile"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (lbl_nenngroesze.Name, "ATH_DCL_0000_040", "Nenngröße"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (gb_Eigenschaften.Name, "ATH_DCL_0000_045", "Eigenschaften"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (lbl_type.Name, "ATH_DCL_0000_46", "Typ"));
		// For a few buttons the resource key carries a suffix after a backslash, " <" or "...",
		// and the fallback text ends with the same suffix.
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_reset1.Name, "ATH_DCL_0000_113\\ <", "Norm <"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (chk_xrot.Name, "ATH_DCL_ST3D_376", "Drehen"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (chk_xmir.Name, "ATH_DCL_0000_156", "Spiegeln"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (chk_islen.Name, "ATH_DCL_0000_048", "Als Einspannung"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (lbl_dx.Name, "ATH_DCL_0000_049", "Einspannung"));

		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (tab_admin.Name, "ATH_NORM_131", "Verwaltung"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (gb_Eigenschaften2.Name, "ATH_DCL_0000_108", "Eigenschaften"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (lbl100.Name, "ATH_DCL_BGR_002", "Name"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (lbl_Bezeichnung.Name, "ATH_DCL_0000_109", "Bezeichnung"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_order.Name, "ATH_DCL_0000_110\\...", "Artikel..."));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (lbl_folder.Name, "ATH_DCL_0000_111", "Ordner"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_restore.Name, "ATH_DCL_0000_103\\...", "Holen"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_save.Name, "ATH_DCL_0000_104\\...", "Speichern"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_object.Name, "ATH_DCL_BGR_297\\ <", "Objekt <"));
		this.RSC_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_reset.Name, "ATH_DCL_0000_107", "Reset"));

		base.upd ("RSC", this.Controls);

	}

	// ====================================================================================================
	//
	// setTooltipMAP
	//
	// ====================================================================================================
	/// <summary>
	/// Setups locale specific tool tip resource mapping <see cref="TT_MAP"/>.
	/// </summary>
	private void setTooltipMAP () {

		// Tooltips only for the view buttons; by their fallback texts 1 is top, 33 bottom, 0 left
		// side, 32 right side, 2 front, 34 back and 3 the 3D solid.
		this.TT_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_view32.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
		this.TT_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_view2.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht"));
		this.TT_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_view34.Name, "ATH_MFC_VIEW_006", "2D Rückansicht"));
		this.TT_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_view3.Name, "ATH_MFC_VIEW_007", "3D Volumenkörper"));
		this.TT_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_view33.Name, "ATH_MFC_VIEW_002", "2D Untersicht"));
		this.TT_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_view0.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
		this.TT_MAP.Add (new QuavaNorSharp.Basics.CplForm.CtrlResourceItem (btn_view1.Name, "ATH_MFC_VIEW_001", "2D Draufsicht"));

		base.upd ("TT", this.Controls);

	}
	#endregion

	#region callbacks

	// ====================================================================================================
	//
	// btn_view1_Click
	//
	// ====================================================================================================
	/// <summary> Open-GL view1</summary>
	private void btn_view1_Click (object sender, EventArgs e) {

		// Each view button passes its code to action, which stores it for the dialog and for the
		// parts through applyView and then refreshes.
		action ("view1");
	}

	// ====================================================================================================
	//
	// btn_view33_Click
	//
	// ====================================================================================================
	/// <summary> Open-GL view33</summary>
	private void btn_view33_Click (object sender, EventArgs e) {

		// For codes 33, 32, 2, 34 and 3, applyView stores the view only on parts that have a TYPE;
		// for codes 1 and 0 any entry with a part qualifies.
		action ("view33");
	}

	// ====================================================================================================
	//
	// btn_view0_Click
	//
	// ====================================================================================================
	/// <summary> Open-GL view0</summary>
	private void btn_view0_Click (object sender, EventArgs e) {

		action ("view0");
	}

	// ====================================================================================================
	//
	// btn_view32_Click
	//
	// ====================================================================================================
	/// <summary> Open-GL view32</summary>
	private void btn_view32_Click (object sender, EventArgs e) {

		action ("view32");
	}

	// ====================================================================================================
	//
	// btn_view2_Click
	//
	// ====================================================================================================
	/// <summary> Open-GL view2</summary>
	private void btn_view2_Click (object sender, EventArgs e) {

		action ("view2");
	}

	// ====================================================================================================
	//
	// btn_view34_Click
	//
	// ====================================================================================================
	/// <summary> Open-GL view34</summary>
	private void btn_view34_Click (object sender, EventArgs e) {

		action ("view34");
	}

	// ====================================================================================================
	//
	// btn_view3_Click
	//
	// ====================================================================================================
	/// <summary> Open-GL view3</summary>
	private void btn_view3_Click (object sender, EventArgs e) {

		action ("view3");
	}

	// ====================================================================================================
	//
	// chk_clamp_CheckedChanged
	//
	// ====================================================================================================
	/// <summary> Hide clamping element </summary>
	private void chk_clamp_CheckedChanged (object sender, EventArgs e) {

		// Also raised when defaults sets Checked; action ignores that case because defaults is
		// running.
		action ("clamp");
	}

	// ====================================================================================================
	//
	// chk_hide_CheckedChanged
	//
	// ====================================================================================================
	/// <summary> Hide assembly </summary>
	private void chk_hide_CheckedChanged (object sender, EventArgs e) {

		action ("hide");
	}

	// ====================================================================================================
	//
	// btn_explode_Click
	//
	// ====================================================================================================
	/// <summary> Explode object </summary>
	private void btn_explode_Click (object sender, EventArgs e) {

		// Only closes the dialog with m_ret 4; the entity is not changed, and defaults enables the
		// button only for a work copy or when entry 0 has revert data.
		action ("explode");
	}

	// ====================================================================================================
	//
	// lb_bt_SelectedIndexChanged
	//
	// ====================================================================================================
	/// <summary>act_bt changed.</summary>
	private void lb_bt_SelectedIndexChanged (object sender, EventArgs e) {

		// Raised both by the user and by defaults rebuilding and reselecting the list; only the
		// user's change gets past the running flag in action.
		action ("bt");
	}

	// ====================================================================================================
	//
	// miAdd_Click
	//
	// ====================================================================================================
	/// <summary>add part.</summary>
	private void miAdd_Click (object sender, EventArgs e) {

		// Same action as the context menu's add item, but without first moving focus to lb_bt.
		action ("add");
	}

	// ====================================================================================================
	//
	// miRem_Click
	//
	// ====================================================================================================
	/// <summary>remove part.</summary>
	private void miRem_Click (object sender, EventArgs e) {

		action ("rem");
	}

	// ====================================================================================================
	//
	// miUp_Click
	//
	// ====================================================================================================
	/// <summary>move part up.</summary>
	private void miUp_Click (object sender, EventArgs e) {

		action ("up");
	}

	// ====================================================================================================
	//
	// miDown_Click
	//
	// ====================================================================================================
	/// <summary>move part down.</summary>
	private void miDown_Click (object sender, EventArgs e) {

		action ("down");
	}

	// ====================================================================================================
	//
	// cb_type_SelectedIndexChanged
	//
	// ====================================================================================================
	/// <summary>change type.</summary>
	private void cb_type_SelectedIndexChanged (object sender, EventArgs e) {

		// defaults refills and reselects cb_type on every refresh; those programmatic changes are
		// ignored by action's running flag.
		action ("type");
	}

	// ====================================================================================================
	//
	// btn_edit_Click
	//
	// ====================================================================================================
	/// <summary>edit type</summary>
	private void btn_edit_Click (object sender, EventArgs e) {

		action ("edit");
	}

	// ====================================================================================================
	//
	// btn_reset1_Click
	//
	// ====================================================================================================
	/// <summary>reset type</summary>
	private void btn_reset1_Click (object sender, EventArgs e) {

		// Lets FCN_LST.scordReset rework the whole record; the button is visible only when
		// normScordp accepts entry 0's part.
		action ("reset1");
	}

	// ====================================================================================================
	//
	// chk_xrot_CheckedChanged
	//
	// ====================================================================================================
	/// <summary>rotate/not rotate</summary>
	private void chk_xrot_CheckedChanged (object sender, EventArgs e) {

		action ("xrot");
	}

	// ====================================================================================================
	//
	// chk_xmir_CheckedChanged
	//
	// ====================================================================================================
	/// <summary>mirror/not mirror</summary>
	private void chk_xmir_CheckedChanged (object sender, EventArgs e) {

		action ("xmir");
	}

	// ====================================================================================================
	//
	// chk_islen_CheckedChanged
	//
	// ====================================================================================================
	/// <summary>set len as clamp value</summary>
	private void chk_islen_CheckedChanged (object sender, EventArgs e) {

		// action inverts the box: unchecked stores ISLEN, checked removes it.
		action ("islen");
	}

	// ====================================================================================================
	//
	// tb_dx_Validating
	//
	// ====================================================================================================
	/// <summary>Clamping value changed.</summary>
	private void tb_dx_Validating (object sender, System.ComponentModel.CancelEventArgs e) {

		// Only a user edit marks the box Modified, so focus leaving an unchanged box writes
		// nothing to the record.
		if (((cplTextBox)sender).Modified) {
			action ("dx");
		}
	}

	// ====================================================================================================
	//
	// btn_dist_Click
	//
	// comment		:	basePoint <
	//
	// ====================================================================================================
	/// <summary>Set basepoint</summary>
	private void btn_dist_Click (object sender, EventArgs e) {

		// Closes the dialog with m_ret 2; defaults enables this button for clamping entries
		// outside a sub-dialog and for drill parts without ISLEN.
		action ("dist");
	}

	// ====================================================================================================
	//
	// btn_restore_Click
	//
	// ====================================================================================================
	/// <summary>Restore a saved object.</summary>
	private void btn_restore_Click (object sender, EventArgs e) {

		// action keeps entry 0's entity link and transform across the restore unless the restore
		// asks to close the dialog.
		action ("restore");
	}

	// ====================================================================================================
	//
	// btn_save_Click
	//
	// ====================================================================================================
	/// <summary>Save the object.</summary>
	private void btn_save_Click (object sender, EventArgs e) {

		action ("save");
	}

	// ====================================================================================================
	//
	// btn_object_Click
	//
	// ====================================================================================================
	/// <summary>Pick an object.</summary>
	private void btn_object_Click (object sender, EventArgs e) {

		// Closes with m_ret 3; in ADMIN mode the button is disabled for a work copy or when revert
		// data exists, and also inside a sub-dialog.
		action ("object");
	}

	// ====================================================================================================
	//
	// btn_reset_Click
	//
	// ====================================================================================================
	/// <summary>Reset the object.</summary>
	private void btn_reset_Click (object sender, EventArgs e) {

		// Replaces the whole record with a fresh SCORD record; see action "reset".
		action ("reset");
	}

	// ====================================================================================================
	//
	// cb_country_SelectedIndexChanged
	//
	// ====================================================================================================
	/// <summary>Country changed.</summary>
	private void cb_country_SelectedIndexChanged (object sender, EventArgs e) {

		// Also raised when defaults calls selectCountry; the running flag in action ignores that
		// case.
		action ("country");
	}

	// ====================================================================================================
	//
	// btn_label_edit_Click
	//
	// ====================================================================================================
	/// <summary>Extended label edit call</summary>
	private void btn_label_edit_Click (object sender, EventArgs e) {
		action ("label_edit");
	}

	// ====================================================================================================
	//
	// tb_label_Leave
	//
	// ====================================================================================================
	/// <summary>Label edited.</summary>
	private void tb_label_Leave (object sender, EventArgs e) {
		// Runs on every focus loss, edited or not; action always rewrites LABEL from the box.
		action ("label");
	}

	// ====================================================================================================
	//
	// btn_order_Click
	//
	// ====================================================================================================
	/// <summary>Select article.</summary>
	private void btn_order_Click (object sender, EventArgs e) {
		action ("order");
	}

	// ====================================================================================================
	//
	// btn_txtgen_Click
	//
	// ====================================================================================================
	/// <summary>Text generation settings.</summary>
	private void btn_txtgen_Click (object sender, EventArgs e) {
		action ("txtgen");
	}

	// ====================================================================================================
	//
	// contextMenuStrip1_Opening
	//
	// ====================================================================================================
	/// <summary>Localizes and enables the part context menu.</summary>
	private void contextMenuStrip1_Opening (object sender, System.ComponentModel.CancelEventArgs e) {
		// Menu texts are localized on every opening, because the menu is not in the resource maps
		// that setRscMAP fills.
		hinzuToolStripMenuItem.Text = Main.msgGet ("ATH_DCL_0000_043", "Hinzu");
		entfToolStripMenuItem.Text = Main.msgGet ("ATH_DCL_0000_044", "Entf");
		nachObenToolStripMenuItem.Text = Main.msgGet ("ATH_DCL_BGR_064", "Nach oben");
		nachuntenToolStripMenuItem.Text = Main.msgGet ("ATH_DCL_BGR_065", "Nach unten");

		DataKey mtxKey = new DataKey ();
		// Rereads the active entry and the "BT" list from the entity on each opening, so the
		// enable states match the record as it is now.
		mtxKey.set (new object[] { "*SCORD*", "ACT_BT" });
		Object[] keyArray;
		int act_bt = int.MaxValue;
		Main.cfgGet (mtxKey, ref act_bt);

		Ename ent = new Ename ();
		DtaFilePointer fp = new DtaFilePointer ();
		if (Main.editObj (ref ent, "SCORD")) {
			fp = DtaFilePointer.open (DtaType.kENT, DtaFilePointer.kReadWrite, ent, null);
		}
		DataItem items = null;
		mtxKey.set ("BT");
		items = fp.get (mtxKey);
		DtaFilePointer.close (ref fp);
		// Same seed as defaults: a record without a list is treated as a single clamping entry 0
		// with DX 0.0.
		if (items == null) {
			items = new DataItem ();
			mtxKey.set (new object[] { 0, "DX" });
			items.set (mtxKey, 0.0);
		}
		items.sort (true);

		// max_bt ends as the larger of the last two int keys the loop visits; with keys 0, 1, 2, 3
		// that is 3. With a single key the loop does not run and max_bt stays int.MaxValue.
		int max_bt = int.MaxValue;
		keyArray = new Object[0];
		items.getKeyList (ref keyArray);
		for (int keyI = 0; keyI < keyArray.Length - 1; keyI++) {
			if (keyArray[keyI].GetType () == typeof (int)) {
				max_bt = Math.Max ((int)keyArray[keyI], (int)keyArray[keyI + 1]);
			}
		}

		// Entry 0 cannot be removed; action "rem" refuses it as well.
		if (act_bt == 0) {
			entfToolStripMenuItem.Enabled = false;
		} else {
			entfToolStripMenuItem.Enabled = true;
		}
		// Up needs act_bt of 2 or more, so entry 1 is never swapped into slot 0. With keys 0 to 3,
		// act_bt 1 gives Up off and Down on, and act_bt 3 gives Up on and Down off.
		if (act_bt != int.MaxValue && 1 < act_bt) {
			nachObenToolStripMenuItem.Enabled = true;
		} else {
			nachObenToolStripMenuItem.Enabled = false;
		}
		// Down needs 0 < act_bt < max_bt, which keeps entry 0 in place and the last entry from
		// moving past the end.
		if (act_bt != int.MaxValue && act_bt < max_bt && 0 < act_bt) {
			nachuntenToolStripMenuItem.Enabled = true;
		} else {
			nachuntenToolStripMenuItem.Enabled = false;
		}
	}

	// ====================================================================================================
	//
	// hinzuToolStripMenuItem_Click
	//
	// ====================================================================================================
	/// <summary>add part.</summary>
	private void hinzuToolStripMenuItem_Click (object sender, EventArgs e) {
		// Moving focus to the list first makes WinForms raise Leave and Validating on a text box
		// that still has focus, so a pending tb_dx or tb_label edit reaches action before the list
		// is rebuilt.
		lb_bt.Focus ();
		action ("add");
	}

	// ====================================================================================================
	//
	// entfToolStripMenuItem_Click
	//
	// ====================================================================================================
	/// <summary>remove part.</summary>
	private void entfToolStripMenuItem_Click (object sender, EventArgs e) {
		lb_bt.Focus ();
		action ("rem");
	}

	// ====================================================================================================
	//
	// nachObenToolStripMenuItem_Click
	//
	// ====================================================================================================
	/// <summary>move part up.</summary>
	private void nachObenToolStripMenuItem_Click (object sender, EventArgs e) {
		action ("up");
	}

	// ====================================================================================================
	//
	// nachuntenToolStripMenuItem_Click
	//
	// ====================================================================================================
	/// <summary>move part down.</summary>
	private void nachuntenToolStripMenuItem_Click (object sender, EventArgs e) {
		action ("down");
	}

	// ====================================================================================================
	//
	// TabCtrl_SelectedIndexChanged
	//
	// ====================================================================================================
	/// <summary>Stores the selected mode.</summary>
	private void TabCtrl_SelectedIndexChanged (object sender, EventArgs e) {
		// The mode must be stored before defaults runs, because defaults decides from the stored
		// mode which page's controls to fill.
		DataKey mtxKey = new DataKey ();
		m_lastSel = TabCtrl.SelectedIndex;
		int tabI = TabCtrl.SelectedIndex;
		if (tabI == 0) {
			mtxKey.set (new object[] { "*SCORD*", "MODE" });
			Main.cfgSet (mtxKey, "BGR");
		} else if (tabI == 1) {
			mtxKey.set (new object[] { "*SCORD*", "MODE" });
			Main.cfgSet (mtxKey, "ADMIN");
		}
		defaults ();
	}

	// ====================================================================================================
	//
	// btn_OK_Click
	//
	// ====================================================================================================
	/// <summary>Resets the mode on close.</summary>
	private void btn_OK_Click (object sender, EventArgs e) {
		// OK and Cancel both write "BGR", so the next DlgInit opens on the assembly tab wherever
		// the dialog was left.
		Main.cfgSet (new object[] { "*SCORD*", "MODE" }, "BGR");
	}

	// ====================================================================================================
	//
	// btn_Cancel_Click
	//
	// ====================================================================================================
	/// <summary>Resets the mode on close.</summary>
	private void btn_Cancel_Click (object sender, EventArgs e) {
		Main.cfgSet (new object[] { "*SCORD*", "MODE" }, "BGR");
	}

	// ====================================================================================================
	//
	// athFavoritCtrl1_RestoreBtn_Click
	//
	// ====================================================================================================
	/// <summary>Favourite restored.</summary>
	private void athFavoritCtrl1_RestoreBtn_Click (object sender, EventArgs e) {
		// Refills the whole form from the entity after the favourites control's restore button.
		defaults ();
	}

	#endregion

	#region helpers

	// ====================================================================================================
	//
	// action
	//
	// comment		: Eingabe auswerten und an Dialogbox uebergeben
	//
	// ====================================================================================================
	/// <summary> Evaluates gui actions. </summary>
	private void action (string key) {
		// defaults sets Checked, SelectedIndex and Text on controls whose events all lead here;
		// without this return, a refresh would write its own display values back into the record
		// and call defaults again.
		if (m_defaults_is_running) {
			return;
		}

		//** setup data

		DataKey mtxKey = new DataKey ();
		Object[] keyArray;
		DataItem data = null;
		Ename ent = new Ename ();
		DtaFilePointer fp = new DtaFilePointer ();
		if (Main.editObj (ref ent, "SCORD")) {
			fp = DtaFilePointer.open (DtaType.kENT, DtaFilePointer.kReadWrite, ent, null);
		}
		// Source of cb_type's entries; only the "type" branch uses its key order.
		DataItem typeList = new DataItem ();
		typeList = Ath.scordScources ();
		mtxKey.set ("BT");
		// Paths into items omit the leading "BT", so {act_bt, "BT", "ISLEN"} on items reads the
		// same value as {"BT", act_bt, "BT", "ISLEN"} on fp; a missing list becomes an empty item.
		DataItem items = fp.get (mtxKey);
		if (items == null) items = new DataItem ();
		mtxKey.set (new object[] { "*SCORD*", "ACT_BT" });

		int act_bt = int.MaxValue;
		Main.cfgGet (mtxKey, ref act_bt);
		string act_type = "";
		// act_type is the active entry's part TYPE; an entry without one, such as a clamping
		// entry, counts as "DX".
		if (act_bt != int.MaxValue) {
			mtxKey.set (new object[] { "BT", act_bt, "BT", "TYPE" });
			fp.get (mtxKey, ref act_type);
		}
		if (act_type.Length == 0) {
			act_type = "DX";
		}
		bool isLen = false;

		// isLen is true only when the active part has an ISLEN key; its value is not read.
		mtxKey.set (new object[] { act_bt, "BT", "ISLEN" });
		if (act_bt != int.MaxValue && items != null && (items.get (mtxKey) != null)) {
			isLen = true;
		}

		// For a DRILL part without ISLEN the editable value is the part's Y; otherwise the DX key
		// under the entry's part is read. act_dx stays double.MaxValue when nothing is found.
		if (act_bt != int.MaxValue && act_type == "DRILL" && !isLen) {
			mtxKey.set (new object[] { "BT", act_bt, "BT", "Y" });
		} else {
			mtxKey.set (new object[] { "BT", act_bt, "BT", "DX" });
		}
		double act_dx = double.MaxValue;
		fp.get (mtxKey, ref act_dx);

		mtxKey.set (new object[] { "*SCORD*", "COUNTRY" });
		string country = "";
		Main.cfgGet (mtxKey, ref country);
		// An empty dialog country falls back to the global "_COUNTRY" setting, the same rule
		// defaults uses.
		if (country.Length == 0) {
			Main.cfgGet ("_COUNTRY", ref country);
		}

		string label = "";
		mtxKey.set (new object[] { "", "LABEL" });
		fp.get (mtxKey, ref label);

		Main.acadUnitGet ();

		mtxKey.set (new object[] { "*SCORD*", "VIEW" });
		int view = int.MaxValue;
		Main.cfgGet (mtxKey, ref view);

		// View branches differ only in code and in whether applyView requires a part TYPE;
		// applyView stores the code and calls defaults itself.
		if (key == "view1") {
			applyView (fp, items, 1, false);
		} else if (key == "view33") {
			applyView (fp, items, 33, true);
		} else if (key == "view0") {
			applyView (fp, items, 0, false);
		} else if (key == "view32") {
			applyView (fp, items, 32, true);
		} else if (key == "view2") {
			applyView (fp, items, 2, true);
		} else if (key == "view34") {
			applyView (fp, items, 34, true);
		} else if (key == "view3") {
			applyView (fp, items, 3, true);
		} else if (key == "clamp") {
			// The empty first key addresses the record-wide section that also holds LABEL, ORDER
			// and HIDE; unchecking removes the key, because defaults tests only whether it exists.
			mtxKey.set (new object[] { "", "CLAMP" });
			if (chk_clamp.Checked) {
				fp.set (mtxKey, 1);
			} else {
				fp.set (mtxKey, null);
			}
			defaults ();
		} else if (key == "hide") {
			mtxKey.set (new object[] { "", "HIDE" });
			if (chk_hide.Checked) {
				fp.set (mtxKey, 1);
			} else {
				fp.set (mtxKey, null);
			}
			defaults ();
		} else if (key == "explode") {
			// Sets the result code and closes; the entity itself is left as it is.
			m_ret = 4;
			Close ();
		} else if (key == "bt") {
			// Maps the list row back to a key through the key list, which needs one lb_bt row per
			// key in the same order defaults inserted them. With keys 0, 1, 2, 3, row 2 gives
			// sel_bt 2.
			keyArray = new Object[0];
			items.getKeyList (ref keyArray);
			int sel_bt = (int)keyArray[lb_bt.SelectedIndex];
			mtxKey.set (new object[] { "*SCORD*", "ACT_BT" });
			Main.cfgSet (mtxKey, sel_bt);
			// Picking the already active row only rewrites ACT_BT; a different entry triggers a
			// refresh of the detail controls.
			if (sel_bt != int.MaxValue && sel_bt != act_bt) {
				defaults ();
			}
		} else if (key == "add") {
			// Rebuilds the list with keys renumbered from 0 and a new entry behind the active one.
			// Keys 0, 1, 2 with act_bt 1 give 0→0, 1→1, a copy at 2 and 2→3; with act_bt 0 a new
			// clamping entry with DX 0.0 goes to 1 instead.
			DataItem newList = new DataItem ();
			int newI = 0;
			int insertedI = 0;
			keyArray = new Object[0];
			items.getKeyList (ref keyArray);
			for (int keyI = 0; keyI < keyArray.Length; keyI++) {
				if (keyArray[keyI].GetType () == typeof (int)) {
					data = null;
					mtxKey.set (new object[] { "BT", (int)keyArray[keyI] });
					if (fp != null && fp.get (mtxKey) != null) {
						data = fp.get (mtxKey);
						mtxKey.set (newI);
						newList.set (mtxKey, data);
						newI++;
					}
					// After the active entry is copied, a second entry is placed right behind it:
					// a fresh clamping entry with DX 0.0 when entry 0 is active, otherwise the
					// same entry data again.
					if ((int)keyArray[keyI] == act_bt) {
						if (act_bt == 0) {
							mtxKey.set (new object[] { newI, "DX" });
							newList.set (mtxKey, 0.0);
						} else {
							mtxKey.set (newI);
							newList.set (mtxKey, data);
						}
						insertedI = newI;
						newI++;
					}
				}
			}
			if (fp != null) {
				mtxKey.set ("BT");
				fp.set (mtxKey, newList);
				// Removes BT0 from the inserted entry, the same key defaults checks on entry 0 to
				// decide whether revert data exists.
				mtxKey.set (new object[] { "BT", insertedI, "BT0" });
				fp.set (mtxKey, null);
			}
			// The inserted entry becomes the active one.
			mtxKey.set (new object[] { "*SCORD*", "ACT_BT" });
			Main.cfgSet (mtxKey, insertedI);
			defaults ();
		} else if (key == "rem") {
			// Removing is refused for entry 0; for other entries the list is rebuilt without the
			// active one and renumbered from 0.
			if (act_bt != 0) {
				DataItem newList = new DataItem ();
				int newI = 0;
				int next_bt = 0;
				keyArray = new Object[0];
				items.getKeyList (ref keyArray);
				for (int keyI = 0; keyI < keyArray.Length; keyI++) {
					if (keyArray[keyI].GetType () == typeof (int)) {
						if ((int)keyArray[keyI] != act_bt) {
							DataItem part = new DataItem ();
							mtxKey.set (new object[] { "BT", (int)keyArray[keyI] });
							if (fp != null && fp.get (mtxKey) != null) {
								part = fp.get (mtxKey);
								mtxKey.set (newI);
								newList.set (mtxKey, part);
								newI++;
							}
						} else {
							// The removed entry's position becomes the next selection, so the
							// entry that moves up into that slot is selected.
							next_bt = keyI;
						}
					}
				}
				// max_bt is taken from the last pair of keys in the new list, as in the context
				// menu; a single remaining key leaves it at int.MaxValue.
				int max_bt = int.MaxValue;
				keyArray = new Object[0];
				newList.getKeyList (ref keyArray);
				for (int keyI = 0; keyI < keyArray.Length - 1; keyI++) {
					if (keyArray[keyI].GetType () == typeof (int)) {
						max_bt = Math.Max ((int)keyArray[keyI], (int)keyArray[keyI + 1]);
					}
				}
				// Keys 0 to 3 with entry 3 removed: next_bt 3 and new keys 0, 1, 2 give max_bt 2,
				// so entry 2 is selected. Keys 0, 1 with entry 1 removed: the loop does not run,
				// next_bt stays 1, and defaults falls back to the first key because entry 1 no
				// longer exists.
				next_bt = Math.Min (next_bt, max_bt);
				if (fp != null) {
					mtxKey.set ("BT");
					fp.set (mtxKey, newList);
				}
				mtxKey.set (new object[] { "*SCORD*", "ACT_BT" });
				Main.cfgSet (mtxKey, next_bt);
				defaults ();
			}
		} else if (key == "up") {
			// Swaps the active entry with the one before it, using new DataItem copies of both,
			// then makes the moved entry active at its new index; act_bt 3 swaps entries 2 and 3
			// and sets ACT_BT to 2.
			int prev_bt = act_bt - 1;
			DataItem prevPart = null;
			mtxKey.set (new object[] { "BT", prev_bt });
			if (fp != null && fp.get (mtxKey) != null) {
				prevPart = new DataItem (fp.get (mtxKey));
			}
			mtxKey.set (new object[] { "BT", act_bt });
			if (fp != null && fp.get (mtxKey) != null) {
				DataItem actPart = new DataItem (fp.get (mtxKey));
				mtxKey.set (new object[] { "BT", prev_bt });
				fp.set (mtxKey, actPart);
				mtxKey.set (new object[] { "BT", act_bt });
				fp.set (mtxKey, prevPart);
			}
			mtxKey.set (new object[] { "*SCORD*", "ACT_BT" });
			Main.cfgSet (mtxKey, prev_bt);
			defaults ();
		} else if (key == "down") {
			// Mirror of "up": swaps with the following entry and moves ACT_BT with it; act_bt 1
			// swaps entries 1 and 2 and sets ACT_BT to 2.
			int next_bt = act_bt + 1;
			DataItem nextPart = null;
			mtxKey.set (new object[] { "BT", next_bt });
			if (fp != null && fp.get (mtxKey) != null) {
				nextPart = new DataItem (fp.get (mtxKey));
			}
			mtxKey.set (new object[] { "BT", act_bt });
			if (fp != null && fp.get (mtxKey) != null) {
				DataItem actPart = new DataItem (fp.get (mtxKey));
				mtxKey.set (new object[] { "BT", next_bt });
				fp.set (mtxKey, actPart);
				mtxKey.set (new object[] { "BT", act_bt });
				fp.set (mtxKey, nextPart);
			}
			mtxKey.set (new object[] { "*SCORD*", "ACT_BT" });
			Main.cfgSet (mtxKey, next_bt);
			defaults ();
		} else if (key == "type") {
			// new_type is the typeList key at the combo's position, so cb_type must hold one item
			// per typeList key in the same order.
			string new_type = "";
			keyArray = new Object[0];
			typeList.getKeyList (ref keyArray);
			int typeI = int.MaxValue;
			typeI = cb_type.SelectedIndex;
			if (typeI != int.MaxValue) {
				new_type = keyArray[typeI].ToString ();
			}
			// The current value, Y for a drill or DX for a clamping entry, is kept so that it can
			// carry over into the new type.
			double old_dx = double.MaxValue;
			if (act_type == "DRILL") {
				mtxKey.set (new object[] { act_bt, "BT", "Y" });
				items.get (mtxKey, ref old_dx);
			} else if (act_type == "DX") {
				mtxKey.set (new object[] { act_bt, "DX" });
				items.get (mtxKey, ref old_dx);
			}
			// Choosing the type that is already active changes nothing.
			if (new_type != act_type) {
				// Switching to a clamping entry drops the whole entry and keeps only DX, reusing
				// the old value or 0.0; the list is written back only when the entity already has
				// one.
				if (new_type == "DX") {
					mtxKey.set (act_bt);
					items.set (mtxKey, null);
					mtxKey.set (new object[] { act_bt, "DX" });
					if (old_dx != double.MaxValue) {
						items.set (mtxKey, old_dx);
					} else {
						items.set (mtxKey, 0.0);
					}
					mtxKey.set ("BT");
					if (fp != null && fp.get (mtxKey) != null) {
						fp.set (mtxKey, items);
					}
					defaults ();
				} else if (new_type == "DIN") {
					// The norm dialog runs with a "BAR" filter in configuration, and the filter is
					// removed again below whether or not the user confirmed.
					string[] filter = new string[] { "BAR" };
					mtxKey.set (new object[] { "*NORM_PARM*", "FILTER" });
					Main.cfgSet (mtxKey, filter);
					if (MfcDlg.Din () == 1) {
						data = Main.normGen ();
						if (data != null) {
							// A DIN part generated while view 2 is active is stored with view 0;
							// every other view code is kept as is.
							if (view == 2) {
								data.set ("VIEW", 0);
							} else {
								data.set ("VIEW", view);
							}
						}
						// The old entry is cleared before the new part is stored under its "BT"
						// sub-key, so neither a DX value nor old part keys remain.
						mtxKey.set (new object[] { "BT", act_bt });
						if (fp != null) {
							fp.set (mtxKey, null);
						}
						mtxKey.set (new object[] { "BT", act_bt, "BT" });
						fp.set (mtxKey, data);
					}
					mtxKey.set (new object[] { "*NORM_PARM*", "FILTER" });
					Main.cfgSet (mtxKey, null);
					defaults ();
				} else if (new_type == "DRILL") {
					// The drill settings are seeded with the nominal size of entry 0's part and
					// with the old value as Y when it is set and not 0.0; only a DrillDlg result
					// of 1 stores a generated drill part.
					string nd = "";
					mtxKey.set (new object[] { "BT", 0, "BT", "ND" });
					fp.get (mtxKey, ref nd);
					if (nd.Length > 0) {
						DataItem drill = Main.drillNdSearch (nd);
						Main.cfgSet ("*HZ_DRILL*", drill);
					}
					if (old_dx != double.MaxValue && old_dx != 0.0) {
						mtxKey.set (new object[] { "*HZ_DRILL*", "Y" });
						Main.cfgSet (mtxKey, old_dx);
					}
					Main.drillInit ();
					DrillDlg drillDlg = new DrillDlg ();
					drillDlg.ShowDialog (this);
					if (drillDlg.m_ret == 1) {
						data = Main.drillGen (Main.cfgGet ("*HZ_DRILL*"));
						if (data != null) {
							data.set ("VIEW", view);
						}
						mtxKey.set (new object[] { "BT", act_bt });
						if (fp != null) {
							fp.set (mtxKey, null);
						}
						mtxKey.set (new object[] { "BT", act_bt, "BT" });
						fp.set (mtxKey, data);
					}
					defaults ();
				}
			}
		} else if (key == "edit") {
			// Opens the norm dialog for a DIN part or the drill dialog for a DRILL part, starting
			// from the active part with ORIG set, and stores the generated part with ORIG removed.
			DataItem part = fp.get (new object[] { "BT", act_bt, "BT" });
			if (part == null) {
				part = new DataItem ();
			}
			string part_type = "";
			fp.get (new object[] { "BT", act_bt, "BT", "TYPE" }, ref part_type);
			part.set ("ORIG", 1);
			DataItem newPart = null;
			if (part_type == "DIN") {
				FCN_LST.normVorgabe (part);
				string[] stack = new string[0];
				fp.get (new object[] { "BT", act_bt, "BT", "STACK" }, ref stack);
				// cpl_norm_locked clears the release lock on the first locked stack level so that
				// the norm dialog can work on it; both paths below set the value-4 bit again with
				// dXlogior, so the unlock lasts only while the dialog is open.
				string[] lockedStack = cpl_norm_locked (stack);
				string[] filter = new string[1];
				// The filter is the opposite of the stack's first element: a stack starting with
				// "PIECE" opens the dialog on "BAR", anything else on "PIECE".
				if (stack != null && stack.Length != 0 && stack[0] == "PIECE") {
					filter[0] = "BAR";
				} else {
					filter[0] = "PIECE";
				}
				Main.cfgSet (new object[] { "*NORM_PARM*", "FILTER" }, filter);
				if (MfcDlg.Din () == 1) {
					data = Main.normGen ();
					if (data != null) {
						data.set ("ORIG", null);
					}
					Main.cfgSet (new object[] { "*NORM_PARM*", "FILTER" }, null);
					// newPart is a new DataItem built from data and is stored on the entity below.
					newPart = new DataItem (data);
					if (lockedStack.Length != 0) {
						string release = "";
						Main.normGet (CplArray.Append (lockedStack, new string[] { "", "RELEASE" })).get (null, ref release);
						release = Main.dXlogior ("4", release);
						Main.normSet (CplArray.Append (lockedStack, new string[] { "", "RELEASE" }), release);
					}
				} else {
					Main.cfgSet (new object[] { "*NORM_PARM*", "FILTER" }, null);
					if (lockedStack.Length != 0) {
						string release = "";
						Main.normGet (CplArray.Append (lockedStack, new string[] { "", "RELEASE" })).get (null, ref release);
						release = Main.dXlogior ("4", release);
						Main.normSet (CplArray.Append (lockedStack, new string[] { "", "RELEASE" }), release);
					}
				}
			} else if (part_type == "DRILL") {
				// Existing drill settings are overlaid with the part's values, or replaced by the
				// part when no settings exist yet, so the dialog opens on the part being edited.
				DataItem drill = Main.cfgGet ("*HZ_DRILL*");
				if (drill != null) {
					drill.mergeFrom (part, (MergeMode)1);
					Main.cfgSet ("*HZ_DRILL*", drill);
				} else {
					Main.cfgSet ("*HZ_DRILL*", part);
				}
				Main.drillInit ();
				new AthDlgEnv ();
				DrillDlg drillDlg = new DrillDlg ();
				drillDlg.ShowDialog ();
				if (drillDlg.m_ret == 1) {
					data = null;
					data = Main.drillGen (Main.cfgGet ("*HZ_DRILL*"));
					if (data != null) {
						data.set ("ORIG", null);
					}
					newPart = data;
				}
			}
			if (newPart != null) {
				if (fp != null) {
					fp.set (new object[] { "BT", act_bt, "BT" }, newPart);
				}
				string[] normStack = new string[0];
				// When normScordp accepts the new part, its ORDER is copied to the record and the
				// record label is rebuilt from the order and the object label, trimmed and passed
				// through Main.bezSet; an empty result leaves LABEL unchanged.
				if (Main.normScordp (newPart, ref normStack)) {
					string order = "";
					if (newPart.get ("ORDER", ref order)) {
						fp.set (new object[] { "", "ORDER" }, order);
					}
					string newLabel = order + " " + Main.objLabel (newPart, "-1");
					newLabel = newLabel.Trim ();
					Main.bezSet (ref newLabel, newLabel);
					if (newLabel.Length > 0) {
						fp.set (new object[] { "", "LABEL" }, newLabel);
					}
				}
				// For entry 0 only, each entry whose part STACK matches one of the stacks that
				// normScordStacks returns for the new part gets the new part's AXIS.
				if (act_bt == 0 && normStack != null && normStack.Length != 0) {
					string[][] stacks = new string[0][];
					Main.normScordStacks (newPart, ref stacks);
					int axis = int.MaxValue;
					if (newPart != null) {
						newPart.get ("AXIS", ref axis);
					}
					DataItem parts = fp.get ("BT");
					keyArray = new Object[0];
					if (parts != null) {
						parts.getKeyList (ref keyArray);
					}
					for (int keyI = 0; keyI < keyArray.Length; keyI++) {
						if (keyArray[keyI].GetType () == typeof (int)) {
							string[] partStack = new string[0];
							fp.get (new object[] { "BT", keyI, "BT", "STACK" }, ref partStack);
							// SequenceEqual compares the stacks element by element; a null stack
							// never matches, and nothing is set while axis is still int.MaxValue.
							if (stacks.Length != 0 && Array.Exists (stacks, s => s != null && partStack != null && s.SequenceEqual (partStack)) && axis != int.MaxValue) {
								fp.set (new object[] { "BT", keyArray[keyI], "BT", "AXIS" }, axis);
							}
						}
					}
				}
				defaults ();
			}
		} else if (key == "reset1") {
			if (fp != null) {
				// scordReset works on a copy of the whole record, which is written back only when
				// the call returns true; the form is refreshed in either case.
				DataItem allData = fp.get (null);
				if (FCN_LST.scordReset (ref allData)) {
					fp.set (null, allData);
				}
			}
			defaults ();
		} else if (key == "xrot") {
			// XROT and XMIR sit directly on the entry, not on its part, and defaults reads them
			// back from the same place.
			mtxKey.set (new object[] { "BT", act_bt, "XROT" });
			if (chk_xrot.Checked) {
				fp.set (mtxKey, 1);
			} else {
				fp.set (mtxKey, null);
			}
			defaults ();
		} else if (key == "xmir") {
			mtxKey.set (new object[] { "BT", act_bt, "XMIR" });
			if (chk_xmir.Checked) {
				fp.set (mtxKey, 1);
			} else {
				fp.set (mtxKey, null);
			}
			defaults ();
		} else if (key == "islen") {
			// The box and the flag are inverse: unchecking stores ISLEN, checking removes it, and
			// defaults shows the box checked when ISLEN is absent.
			mtxKey.set (new object[] { "BT", act_bt, "BT", "ISLEN" });
			if (!chk_islen.Checked) {
				fp.set (mtxKey, 1);
			} else {
				fp.set (mtxKey, null);
			}
			defaults ();
		} else if (key == "dx") {
			// new_dx starts at the current value, so when getVal leaves it unchanged nothing is
			// written and no refresh happens.
			double new_dx = act_dx;
			tb_dx.getVal (ref new_dx);
			if (new_dx != act_dx) {
				// A drill stores the value as its part's Y; any other entry stores it as the
				// entry's own DX, the key the list shows as its clamping value.
				if (act_type == "DRILL") {
					mtxKey.set (new object[] { "BT", act_bt, "BT", "Y" });
					fp.set (mtxKey, new_dx);
				} else {
					mtxKey.set (new object[] { "BT", act_bt, "DX" });
					fp.set (mtxKey, new_dx);
				}
				defaults ();
			}
		} else if (key == "dist") {
			// Closes with m_ret 2 and leaves the record as it is.
			m_ret = 2;
			Close ();
		} else if (key == "restore") {
			// Entry 0's entity link E and transform MTX are read before LspDlg.ObjRestore, which
			// may overwrite them, and are put back afterwards so the restored data stays on the
			// same drawing entity; a return of 2 instead closes the dialog with m_ret 103.
			Ename mainEnt = new Ename ();
			bool hasEnt = fp.get (new object[] { "BT", 0, "E" }, ref mainEnt);
			Matrix3d mainMtx = new Matrix3d ();
			bool hasMtx = fp.get (new object[] { "BT", 0, "MTX" }, ref mainMtx);
			if (LspDlg.ObjRestore ("SCORD", 1, this.Handle.ToInt64 ()) == 2) {
				m_ret = 103;
				Close ();
			} else {
				if (hasEnt) {
					fp.set (new object[] { "BT", 0, "E" }, mainEnt);
				}
				if (hasMtx) {
					fp.set (new object[] { "BT", 0, "MTX" }, mainMtx);
				}
				defaults ();
			}
		} else if (key == "save") {
			// The form is refreshed only when the save returns true.
			if (LspDlg.ObjSave ("SCORD", this.Handle.ToInt64 ())) {
				defaults ();
			}
		} else if (key == "object") {
			// Closes with m_ret 3 and leaves the record as it is.
			m_ret = 3;
			Close ();
		} else if (key == "reset") {
			// Replaces the whole record with one that holds only TYPE "SCORD" in its record-wide
			// section, then lets Main.scordInit build it up again before the refresh.
			DataItem initData = new DataItem ();
			mtxKey.set (new object[] { "", "TYPE" });
			initData.set (mtxKey, "SCORD");
			fp.set (null, initData);
			Main.scordInit (fp);
			defaults ();
		} else if (key == "country") {
			// Stores the new language; when it differs from the old one, tb_label is refilled from
			// the stored multilingual label in that language before defaults refreshes the rest.
			string newCountry = cb_country.getCountryCode (cb_country.SelectedIndex);
			mtxKey.set (new object[] { "*SCORD*", "COUNTRY" });
			Main.cfgSet (mtxKey, newCountry);
			if (newCountry != country) {
				tb_label.Text = Main.bezGet (label, newCountry);
			}
			defaults ();
		} else if (key == "label_edit") {
			// An empty result from the editor leaves the record unchanged; otherwise label box and
			// header line are refreshed without a full refresh.
			string newLabel = btn_label_edit.Clicked (label, country);
			if (newLabel.Length > 0) {
				mtxKey.set (new object[] { "", "LABEL" });
				fp.set (mtxKey, newLabel);
				tb_label.Text = Main.bezGet (newLabel, country);
				obj_label.Text = Main.objLabelHeader (fp.get (""));
			}
		} else if (key == "label") {
			// Validate updates label by reference from the box for the current country, and the
			// result is stored as LABEL whether or not it changed.
			tb_label.Validate (ref label, country);
			mtxKey.set (new object[] { "", "LABEL" });
			fp.set (mtxKey, label);
			obj_label.Text = Main.objLabelHeader (fp.get (""));
		} else if (key == "order") {
			// The chosen order is stored and shown even when it is empty, and the header line is
			// rebuilt from the updated record.
			string order = Ath.objOrderMenu (fp.get (""));
			fp.set (new object[] { "", "ORDER" }, order);
			lbl_order.Text = order;
			obj_label.Text = Main.objLabelHeader (fp.get (""));
		} else if (key == "txtgen" && Main.editObj (ref ent, "SCORD")) {
			using (DtaFilePointer txtFp = DtaFilePointer.open (DtaType.kENT, DtaFilePointer.kReadWrite, ent, "")) {
				if (btn_txtgen.openDlg ("SCORD", txtFp)) {
					defaults ();
				}
			}
		}
		// Runs for every branch, including those that have already called Close on the form.
		DtaFilePointer.close (ref fp);
	}

	/// <summary>Stores the given view for the dialog and for all parts.</summary>
	private void applyView (DtaFilePointer fp, DataItem items, int view, bool checkType) {
		DataKey mtxKey = new DataKey ();
		mtxKey.set (new object[] { "*SCORD*", "VIEW" });
		// The dialog view is stored first, then each qualifying part gets the same code as its own
		// VIEW; entries without a part receive none.
		Main.cfgSet (mtxKey, view);
		Object[] keyArray = new Object[0];
		items.getKeyList (ref keyArray);
		for (int keyI = 0; keyI < keyArray.Length; keyI++) {
			if (keyArray[keyI].GetType () == typeof (int)) {
				// With checkType the entry's part must have a TYPE; without it, any entry holding
				// a part is updated.
				if (checkType) {
					// The loop position keyI serves as the key; it addresses the right entry while
					// the keys run 0, 1, 2 without gaps, which add and rem keep by renumbering.
					mtxKey.set (new object[] { keyI, "BT", "TYPE" });
				} else {
					mtxKey.set (new object[] { keyI, "BT" });
				}
				if (items != null && items.get (mtxKey) != null) {
					mtxKey.set (new object[] { "BT", keyI, "BT", "VIEW" });
					fp.set (mtxKey, view);
				}
			}
		}
		// The refresh moves the radio buttons and the preview to the new view.
		defaults ();
	}

	/// <summary>Inizialise dialoge form</summary>
	private void defaults () {
		// Set for the whole refresh: assigning Checked, SelectedIndex and Text below raises
		// control events that would otherwise run action and write into the record during the
		// refresh. It is cleared only on the last line.
		m_defaults_is_running = true;

		// define handy locale constants, used for UI update
		DataKey mtxKey = new DataKey ();
		Object[] keyArray;

		// language
		string country = "";
		// Same language rule as action: the dialog setting first, then the global "_COUNTRY".
		Main.cfgGet (new object[] { "*SCORD*", "COUNTRY" }, ref country);
		if (country.Length == 0) {
			Main.cfgGet ("_COUNTRY", ref country);
		}

		// value ...
		Ename ent = new Ename ();
		DtaFilePointer fp = new DtaFilePointer ();
		if (Main.editObj (ref ent, "SCORD")) {
			fp = DtaFilePointer.open (DtaType.kENT, DtaFilePointer.kReadWrite, ent, null);
		}
		string mode = "";
		Main.cfgGet (new object[] { "*SCORD*", "MODE" }, ref mode);
		// Three facts about entry 0 decide what is enabled: E marks a work copy, BT0 marks revert
		// data, and a "BT" part means there is a norm item to show.
		bool is_work_copy = fp != null && (fp.get (new object[] { "BT", 0, "E" }) != null);
		bool revert_exists = fp != null && (fp.get (new object[] { "BT", 0, "BT0" }) != null);
		bool exists_normItem = fp != null && (fp.get (new object[] { "BT", 0, "BT" }) != null);

		// get complete list
		DataItem localItem = Ath.scordScources ();
		// localItem's keys are type codes and its values their display texts; both fill cb_type in
		// BGR mode.
		if (localItem == null) localItem = new DataItem ();
		DataItem completeList = new DataItem ();
		// A record without a list is shown as a single clamping entry 0 with DX 0.0, and that seed
		// is written to the entity further down.
		if (fp.get ("BT") != null) {
			completeList = fp.get ("BT");
			keyArray = new object[0];
			completeList.getKeyList (ref keyArray);
			if (completeList == null) completeList = new DataItem ();

		} else {
			completeList.set (new object[] { 0, "DX" }, 0.0);
		}
		completeList.sort (true);

		// A missing or stale ACT_BT, for example 4 after the list shrank to keys 0 to 2, falls
		// back to the first key.
		int actCompPieceI = int.MaxValue; //"Stelle " in dialog
		Main.cfgGet (new object[] { "*SCORD*", "ACT_BT" }, ref actCompPieceI);

		mtxKey.set (actCompPieceI);
		if (actCompPieceI == int.MaxValue || completeList.get (mtxKey) == null) {
			keyArray = new object[0];
			completeList.getKeyList (ref keyArray);
			if (keyArray.Length > 0) {
				actCompPieceI = (int)keyArray[0];
			}
		}

		// get first index value in the set of used normal item names
		DataItem item = null;
		// Entry 0's part supplies the nominal size shown next to the Nenngröße label, and the
		// other parts are matched to that size below.
		item = completeList.get (new object[] { 0, "BT" });
		string completeList_ND = "";
		if (item != null) {
			completeList_ND = Main.normNdNdx (item);
		}

		// get attribute values in current pos
		string actCompPieceTypeDsp = "";
		// The active entry's type drives cb_type and the drill controls; an entry without a part
		// TYPE shows as "DX".
		completeList.get (new object[] { actCompPieceI, "BT", "TYPE" }, ref actCompPieceTypeDsp);
		if (actCompPieceTypeDsp.Length == 0) {
			actCompPieceTypeDsp = "DX";
		}
		bool actCompPieceIslen = false;
		if (actCompPieceI != int.MaxValue && completeList != null
		    && completeList.get (new object[] { actCompPieceI, "BT", "ISLEN" }) != null) {
			actCompPieceIslen = true;
		}
		string lbl_label = "";
		fp.get (new object[] { "", "LABEL" }, ref lbl_label);
		string isNorm_order = "";
		// When objKey parts 3 and 4 are equal, the ORDER stored on the record is shown; otherwise
		// Ath.objOrderGet supplies it.
		string localCadMnr = Main.objKey (fp.get (""), 3);
		string is_fasten_key_member_2 = Main.objKey (fp.get (""), 4);
		if (localCadMnr == is_fasten_key_member_2) {
			fp.get (new object[] { "", "ORDER" }, ref isNorm_order);
		} else Ath.objOrderGet (ref isNorm_order, fp.get (""));

		// factor starts at 1.0 and is converted from millimetres to the drawing unit; it is
		// applied only to clamping values in the list text.
		lUnit cad_unit = lUnit.kMillimeter;
		cad_unit = Main.acadUnitGet ();
		double factor = 1.0;
		Main.acad_unit_cv (ref factor, lUnit.kMillimeter, cad_unit);

		int partI = int.MaxValue;
		// The view starts from entry 0's part; when that has none, the first later entry with a
		// VIEW supplies it, and 0 is used as the last resort.
		if (item != null) item.get ("VIEW", ref partI);
		Ename copy_E = new Ename ();
		bool is_norm_sync = Main.cfgGet (new object[] { "*SCORD*", "ORIG" }, ref copy_E);
		keyArray = new Object[0];
		completeList.getKeyList (ref keyArray);
		Object[] localKeyArray = new object[0];
		// Entries after the first are visited once: a part whose ND differs from entry 0's gets
		// the ND that normNdSearch finds for entry 0's size, and the changed list is stored with
		// the write-back below.
		if (keyArray.Length > 1) {
			localKeyArray = new Object[keyArray.Length - 1];
			if (keyArray.Length != 0) {
				for (int keyI = 1; keyI < keyArray.Length; keyI++) {
					localKeyArray[keyI - 1] = keyArray[keyI];
				}
			}
			// foreach casts each key to int, so this loop expects only integer keys in the list.
			foreach (int keyInt in localKeyArray) {
				int aux_view = int.MaxValue;
				completeList.get (new object[] { keyInt, "BT", "VIEW" }, ref aux_view);
				if (aux_view != int.MaxValue && partI == int.MaxValue) {
					partI = aux_view;
				}
				DataItem itemNormpart = completeList.get (new object[] { keyInt, "BT" });
				if (itemNormpart != null) {
					string aux_nd = "";
					if (itemNormpart != null) itemNormpart.get ("ND", ref aux_nd);

					string ndx = "";
					if (aux_nd != completeList_ND && Main.normNdSearch (ref ndx, itemNormpart, completeList_ND)) {
						completeList.set (new object[] { keyInt, "BT", "ND" }, ndx);
					}
				}
			}
		}
		if (partI == int.MaxValue) {
			partI = 0;
		}
		// The resolved country, active entry and view go back to configuration, and the sorted,
		// ND-adjusted list goes back to the entity, so action later reads exactly the state the
		// form shows.
		Main.cfgSet (new object[] { "*SCORD*", "COUNTRY" }, country);
		Main.cfgSet (new object[] { "*SCORD*", "ACT_BT" }, actCompPieceI);
		Main.cfgSet (new object[] { "*SCORD*", "VIEW" }, partI);
		fp.set ("BT", completeList);
		this.obj_label.Text = Main.objLabelHeader (fp.get (""));

		// The preview is drawn only when entry 0 holds a part; otherwise it and the favourites
		// save button are disabled.
		if (exists_normItem) {
			this.athFavoritCtrl1.SaveBtn.Enabled = true;
			this.pb_img.Enabled = true;
			// Two scratch stack pointers: one gets a copy of the whole record, the other the
			// drawing options COORD 1, VIEW and, when configured, the active entry ACT; both are
			// closed once the display list is built.
			DtaFilePointer itemData = DtaFilePointer.open (DtaType.kSTK, DtaFilePointer.kReadWrite);
			DtaFilePointer imgSym_SymData = DtaFilePointer.open (DtaType.kSTK, DtaFilePointer.kReadWrite);
			itemData.set (null, fp.get (null));
			imgSym_SymData.set ("COORD", 1);
			imgSym_SymData.set ("VIEW", partI);
			int actBt = int.MaxValue;
			if (Main.cfgGet (new object[] { "*SCORD*", "ACT_BT" }, ref actBt))
				imgSym_SymData.set ("ACT", actBt);

			this.pb_img.gdx ().clear ();
			this.pb_img.gdx ().AddDisplayList (Main.gdx_image_by_type ("SCORD", itemData, imgSym_SymData));
			this.pb_img.zoomExtents ();

			DtaFilePointer.close (ref itemData);
			DtaFilePointer.close (ref imgSym_SymData);
		} else {
			this.athFavoritCtrl1.SaveBtn.Enabled = false;
			this.pb_img.Enabled = false;
		}

		//-- view
		int[] valid_views = new int[] { 0, 1, 2, 3, 32, 33, 34 };
		// Checked again because a VIEW read from a part is not limited to the seven codes; an
		// outside value is shown and stored as 0.
		if (Array.IndexOf (valid_views, partI) == -1) {
			partI = valid_views[0];
			Main.cfgSet (new object[] { "*SCORD*", "VIEW" }, partI);
		}
		// All buttons are unchecked first so that at most one ends up checked; without a part in
		// entry 0 all are disabled and none is checked.
		RadioButton[] allViews = new RadioButton[] { btn_view1, btn_view33, btn_view0,
		   btn_view32, btn_view2, btn_view34, btn_view3 };
		foreach (RadioButton aux in allViews) {
			aux.Checked = false;
		}
		if (exists_normItem) {
			foreach (RadioButton aux in allViews) {
				aux.Enabled = true;
			}
			if (partI == 0) {
				btn_view0.Checked = true;
			} else if (partI == 1) {
				btn_view1.Checked = true;
			} else if (partI == 2) {
				btn_view2.Checked = true;
			} else if (partI == 3) {
				btn_view3.Checked = true;
			} else if (partI == 32) {
				btn_view32.Checked = true;
			} else if (partI == 33) {
				btn_view33.Checked = true;
			} else if (partI == 34) {
				btn_view34.Checked = true;
			}
		} else {
			foreach (RadioButton aux in allViews) {
				aux.Enabled = false;
			}
		}

		//-- explode / OK
		btn_explode.Enabled = is_work_copy | revert_exists;

		// OK is enabled only when entry 0's part TYPE is "DIN".
		string bnorm_type = "";
		if (fp != null)
			fp.get (new object[] { "BT", 0, "BT", "TYPE" }, ref bnorm_type);
		bool ok_flag = bnorm_type == "DIN";
		btn_OK.Enabled = ok_flag;

		// With an ORIG entry, OK also needs the original norm object and the current view to be in
		// the same category, 3D for view 3 and 2D otherwise; an original with VIEW 3 while view 2
		// is active disables OK.
		if (is_norm_sync) {

			int copyItemType = -1;
			DtaFilePointer normAccessor = new DtaFilePointer ();
			if (!Ename.isNullOrEmpty (copy_E)) {
				normAccessor = DtaFilePointer.open (DtaType.kNORM, DtaFilePointer.kReadWrite, copy_E, null);
				normAccessor.lobjGet ("VIEW", ref copyItemType);
				DtaFilePointer.close (ref normAccessor);
			}
			string isnormTYPE = "2D";
			if (copyItemType == 3) {//3d
				isnormTYPE = "3D";
			}
			string ar_tb_TYPE = "2D";
			if (partI == 3) {
				ar_tb_TYPE = "3D";
			}
			// copyItemType stays -1 when ORIG holds no entity, which counts as 2D.
			this.btn_OK.Enabled = ok_flag && isnormTYPE == ar_tb_TYPE;
		}

		//-- hide clamp
		chk_hide.Checked = fp != null && (fp.get (new object[] { "", "HIDE" }) != null);
		// Hiding is offered only when entry 0 holds a part; the clamp box below is never enabled.
		chk_hide.Enabled = exists_normItem;
		chk_clamp.Checked = fp != null && (fp.get (new object[] { "", "CLAMP" }) != null);
		chk_clamp.Enabled = false;


		// show or hide info if screw has to be replaced
		string warn_newer_version_msg = Ath.infoText ("SCORD");
		// The text is shown as returned, and the line is hidden when it is empty.
		this.infoTxt.Text = warn_newer_version_msg;
		this.infoTxt.Visible = warn_newer_version_msg.Length > 0;

		// assembly mode
		double localDx = double.MaxValue;
		string[] bnormStack = new string[0];
		// An empty mode is treated as "BGR", the mode DlgInit stores when none was found.
		if (mode == "BGR" || mode == "") {

			keyArray = new Object[0];
			completeList.getKeyList (ref keyArray);
			lb_bt.Items.Clear ();
			localDx = double.MaxValue;

			//--insert contents from DataItem lb_bt
			for (int compPieceI = 0; compPieceI < keyArray.Length; compPieceI++) {//-- for each BT
				// Row compPieceI is filled from the entry at that position: the part test uses the
				// key value, the DX test uses the position, and the two agree while the keys have
				// no gaps.
				bool type_is_piece = false;
				bool type_is_dx = false;
				mtxKey.set (new object[] { (int)keyArray[compPieceI], "BT" });
				DataItem item_bt = completeList.get (mtxKey);
				if (item_bt != null) {
					type_is_piece = true;
				}
				if (item_bt == null) {
					item_bt = new DataItem ();
				}

				//-- lb_bt
				localDx = double.MaxValue;
				completeList.get (new object[] { compPieceI, "DX" }, ref localDx);
				if (localDx != double.MaxValue) {
					type_is_dx = true;
				}

				// A part row shows the first line of the part's generated text, made through
				// objTxtGen on a copy with a TXTGEN bit pattern whose base value differs for DRILL
				// parts; with no text the row is empty.
				if (type_is_piece) {
					// display user text
					int bitPattern = 0;
					string compPieceType = "";
					item_bt.get ("TYPE", ref compPieceType);
					if (compPieceType == "DRILL") {
						bitPattern = 4112 | Main.objTxtBit (item_bt);
					} else {
						bitPattern = 4096 | Main.objTxtBit (item_bt);
					}
					DataItem locItem = new DataItem (item_bt);
					locItem.set ("TXTGEN", bitPattern);
					string[] txtLines = new string[0];
					string[] boltNr = new string[0];
					if (Main.objTxtGen (ref txtLines, locItem, lFormat.kFXDDECIMAL, false, country)) boltNr = Main.ldrTxtNrm (txtLines);

					// show user text at ListBox1
					this.lb_bt.Items.Insert (compPieceI, (boltNr != null && boltNr.Length > 0) ? boltNr[0] : "");
				} else if (type_is_dx) {
					// A clamping row reads the localized "Einspannung" followed by DX converted
					// with factor and formatted in the form's format.
					string localResMsg = Main.msgGet ("ATH_OBJ013", "Einspannung");
					var localDbl = localDx * factor;
					string localDxStr = localDbl.ToString ();
					lFormat localFormat = (lFormat)this.getFormat ();
					int prec = Main.precision (2, lUnit._INVALID, localFormat);
					// For architectural and fractional formats precision is capped at 8; a nonzero
					// value smaller than 1/2^prec switches format. With prec 4 the limit is 1/16 =
					// 0.0625, so 0.03 is shown in engineering or decimal format instead.
					switch (localFormat) {
					case lFormat.kFXDARCHITECTURAL:
						prec = Math.Min (8, prec);
						if (Math.Abs (localDbl) > 0 &&
						    Math.Abs (localDbl) < (1.0 / (1 << prec))) {
							localFormat = lFormat.kFXDENGINEERING;
						}
						break;
					case lFormat.kFXDFRACTIONAL:
						prec = Math.Min (8, prec);
						if (Math.Abs (localDbl) > 0 &&
						    Math.Abs (localDbl) < (1.0 / (1 << prec))) {
							localFormat = lFormat.kFXDDECIMAL;
						}
						break;
					}
					// cplRtoS overwrites the plain ToString text with the formatted value.
					Main.cplRtoS (ref localDxStr, localDbl, localFormat, prec);
					string localUserText = localResMsg + " " + localDxStr;
					// fill ListBox1 with values from work set
					this.lb_bt.Items.Insert (compPieceI, localUserText);
				}
			}

			//-- select component piece
			int selI = int.MaxValue;
			// The row is found by the active key's position in the key list; when the key is
			// absent, the list selection is left as it is.
			if (completeList != null) {    // select in listbox
				keyArray = new Object[0];
				completeList.getKeyList (ref keyArray);
				for (int act = 0; act < keyArray.Length; act++) {
					if (keyArray[act].GetType () == typeof (int)) {
						if ((int)keyArray[act] == actCompPieceI) {
							selI = act;
						}
					}
				}
				if (selI != int.MaxValue) {
					this.lb_bt.SelectedIndex = selI;
				}
			}

			//-- type
			this.cb_type.Items.Clear ();
			// Type items are inserted at their key position, and the combo selects the key equal
			// to the active entry's type.
			keyArray = new Object[0];
			localItem.getKeyList (ref keyArray);
			int cb_typeSelectedInt = int.MaxValue;
			for (int k_localKeyArrayI = 0; k_localKeyArrayI < keyArray.Length; k_localKeyArrayI++) {
				// fill combo box
				string cb_typeElement = "";
				localItem.get (keyArray[k_localKeyArrayI], ref cb_typeElement);
				// Item index and key position stay equal only while every source entry has text;
				// action "type" depends on that equality.
				if (cb_typeElement.Length > 0) {
					this.cb_type.Items.Insert (k_localKeyArrayI, cb_typeElement);
				}
				//selected item
				if (keyArray[k_localKeyArrayI].GetType () == typeof (string)) {
					if (((string)keyArray[k_localKeyArrayI]) == actCompPieceTypeDsp) {
						cb_typeSelectedInt = k_localKeyArrayI;
					}
				}
			}
			if (cb_typeSelectedInt != int.MaxValue) {
				this.cb_type.SelectedIndex = cb_typeSelectedInt;
			}


			//-- ND<id/variante/serie>
			if (completeList_ND.Length > 0) {
				// Shows entry 0's nominal size, or nothing when entry 0 has no part.
				this.lbl_ndx.Text = completeList_ND;
			} else this.lbl_ndx.Text = "";

			// A clamping entry makes the value box and the pick button usable and the part edit
			// button unusable; a part entry reverses this.
			localDx = double.MaxValue;
			completeList.get (new object[] { actCompPieceI, "DX" }, ref localDx);
			if (localDx != double.MaxValue) {
				this.tb_dx.setVal (localDx);
				this.tb_dx.Enabled = true;

				this.btn_edit.Enabled = false;

				// The pick button is off when this dialog runs as a sub-dialog.
				this.btn_dist.Enabled = !isSubDlg ();

			} else {
				this.tb_dx.Text = "";
				this.tb_dx.Enabled = false;

				this.btn_edit.Enabled = true;

				this.btn_dist.Enabled = false;
			}

			// For a drill part the islen box appears; without ISLEN the part's Y is shown in tb_dx
			// and both value box and pick button are enabled, overriding the part-entry state set
			// above.
			if (actCompPieceI != int.MaxValue && actCompPieceTypeDsp == "DRILL") {
				this.chk_islen.Visible = true;
				if (actCompPieceIslen) {
					this.chk_islen.Checked = false;
				} else
					this.chk_islen.Checked = true;
				if (!actCompPieceIslen) {
					double localY = double.MaxValue;
					if (completeList.get (new object[] { actCompPieceI, "BT", "Y" }, ref localY))
						this.tb_dx.setVal (localY);

					this.tb_dx.Enabled = true;
					this.btn_dist.Enabled = true;
				}
			} else {
				this.chk_islen.Visible = false;
				this.chk_islen.Checked = false;
			}

			//-- reset
			bnormStack = new string[0];
			// Reset is visible only when normScordp accepts entry 0's part.
			Main.normScordp (completeList.get (new object[] { 0, "BT" }), ref bnormStack);
			this.btn_reset1.Visible = bnormStack != null && bnormStack.Length > 0;

			// Mirroring is hidden for entry 0, clamping entries and drill parts; rotating is
			// hidden only for entry 0 and clamping entries.
			bool actCpli_dx_not_null = completeList != null && (completeList.get (new object[] { actCompPieceI, "DX" }) != null);
			string zerocpType = "";
			completeList.get (new object[] { actCompPieceI, "BT", "TYPE" }, ref zerocpType);
			bool actCpli_typeIsDRILL = zerocpType == "DRILL";
			if (actCompPieceI == 0 | actCpli_dx_not_null | actCpli_typeIsDRILL) {
				this.chk_xmir.Visible = false;
			} else {
				this.chk_xmir.Visible = true;
			}

			if (actCompPieceI == 0 | actCpli_dx_not_null) {
				this.chk_xrot.Visible = false;
			} else {
				this.chk_xrot.Visible = true;
			}


			//-- xmirror/xrot
			this.chk_xmir.Checked = completeList != null && (completeList.get (new object[] { actCompPieceI, "XMIR" }) != null);
			// Both boxes show whether the XMIR or XROT key exists directly on the entry, the place
			// where action writes them.
			this.chk_xrot.Checked = completeList != null && (completeList.get (new object[] { actCompPieceI, "XROT" }) != null);

		}

		// "Verwaltung"
		if (mode == "ADMIN") {

			// Picking an object is offered only when entry 0 is neither a work copy nor holds
			// revert data, and not in a sub-dialog.
			if (is_work_copy | revert_exists) {
				btn_object.Enabled = false;
			} else {
				btn_object.Enabled = !isSubDlg ();
			}
			// With a part in entry 0, name, system, language, label, order and save are filled and
			// enabled; without one they are cleared and disabled.
			if (exists_normItem) {
				this.lbl_name.setTxt (fp);
				this.lbl_prodsys.setTxt (fp);
				cb_country.Enabled = true;
				cb_country.selectCountry (country);
				btn_label_edit.Enabled = true;
				tb_label.Enabled = true;
				tb_label.Text = Main.bezGet (lbl_label, country);
				btn_order.Enabled = true;
				lbl_order.Text = isNorm_order;
				btn_save.Enabled = true;

				bool is_fastener_otherwise_appened = false;
				string[] aux_normPstack = new string[0];
				// When normScordp accepts entry 0's part, label and order are locked, since action
				// "edit" derives them from that part.
				is_fastener_otherwise_appened = Main.normScordp (item, ref aux_normPstack);
				if (item != null & is_fastener_otherwise_appened) {
					tb_label.Enabled = false;
					btn_label_edit.Enabled = false;
					btn_order.Enabled = false;
				}
			} else {
				this.lbl_name.Text = "";
				this.lbl_prodsys.Text = "";
				this.cb_country.Enabled = false;
				this.btn_label_edit.Enabled = false;
				this.tb_label.Enabled = false;
				this.btn_order.Enabled = false;
				this.lbl_order.Text = "";
				this.btn_save.Enabled = false;
			}
		}
		// Closes the entity and only then clears the flag, so events raised by the last
		// assignments are still ignored.
		DtaFilePointer.close (ref fp);
		this.m_defaults_is_running = false;
	}

	/// <summary>
	/// Clears the release lock of the first locked level of a norm stack.
	/// Returns the unlocked stack or an empty array.
	/// </summary>
	private string[] cpl_norm_locked (string[] stack) {
		// Walks from the full stack toward its root, dropping the last element each round, and
		// stops at the first level whose RELEASE has the value-4 bit set. A three-level stack
		// locked at its second level is tested at three levels, then two, and the two-level stack
		// is unlocked and returned.
		string[] lockedStack = new string[0];
		while (stack.Length != 0) {
			string release = "";
			DataItem releaseItem = Main.normGet (CplArray.Append (stack, new string[] { "", "RELEASE" }));
			// A level without RELEASE data counts as unlocked.
			if (releaseItem != null) {
				releaseItem.get (null, ref release);
			}
			if (release.Length > 0 && Main.dXlogand (release, "4") == "4") {
				string[] releaseKey = CplArray.Append (stack, new string[] { "", "RELEASE" });
				// "fffffb" keeps every bit of the low 24 bits but the value-4 bit tested above.
				string unlocked = Main.dXlogand (release, "fffffb");
				Main.normSet (releaseKey, unlocked);
				// Emptying stack ends the loop after this level, so at most one level is unlocked.
				lockedStack = stack;
				stack = new string[0];
			}
			if (stack.Length != 0) {
				stack = CplArray.RemoveAt (stack, stack.Length - 1);
			}
		}
		// Empty when no level was locked; action "edit" tests Length to decide whether to set the
		// lock again.
		return lockedStack;
	}
	#endregion

	#region components
	// ====================================================================================================
	//
	// InitializeComponent
	//
	// comment		: Designer generated code
	//                Contains all forms, groupboxes, labels, textboxes, buttons with their events.
	//
	// ====================================================================================================
	/// <summary>
	/// Required method for Designer support.
	/// </summary>
	private void InitializeComponent () {
		// The container owns contextMenuStrip1, so Dispose releases the menu together with it.
		this.components = new System.ComponentModel.Container ();
		// Used only to load the form icon.
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (ScordDlg));
		this.TabCtrl = new System.Windows.Forms.TabControl ();
		this.tab_bgr = new System.Windows.Forms.TabPage ();
		this.gb_Eigenschaften = new System.Windows.Forms.GroupBox ();
		this.btn_reset1 = new System.Windows.Forms.Button ();
		this.tb_dx = new QuavaNorSharp.Controls.cplTextBox ();
		this.btn_dist = new System.Windows.Forms.Button ();
		this.lbl_dx = new System.Windows.Forms.Label ();
		this.chk_islen = new System.Windows.Forms.CheckBox ();
		this.chk_xrot = new System.Windows.Forms.CheckBox ();
		this.chk_xmir = new System.Windows.Forms.CheckBox ();
		this.btn_edit = new System.Windows.Forms.Button ();
		this.cb_type = new System.Windows.Forms.ComboBox ();
		this.lbl_type = new System.Windows.Forms.Label ();
		this.gb_Teile = new System.Windows.Forms.GroupBox ();
		this.lbl_nenngroesze = new System.Windows.Forms.Label ();
		this.lbl_ndx = new System.Windows.Forms.Label ();
		this.lb_bt = new System.Windows.Forms.ListBox ();
		this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip (this.components);
		this.hinzuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
		this.entfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
		this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator ();
		this.nachObenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
		this.nachuntenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
		this.tab_admin = new System.Windows.Forms.TabPage ();
		this.gb_Eigenschaften2 = new System.Windows.Forms.GroupBox ();
		this.lbl_order = new System.Windows.Forms.Label ();
		this.btn_order = new System.Windows.Forms.Button ();
		this.lbl_name = new QuavaNorSharp.Controls.CplNameLabel ();
		this.lbl_folder = new System.Windows.Forms.Label ();
		this.lbl_prodsys = new QuavaNorSharp.Controls.CplProdSysLabel ();
		this.btn_txtgen = new QuavaNorSharp.Controls.CplTxtgenButton ();
		this.tb_label = new QuavaNorSharp.Controls.CplLabelTextBox ();
		this.lbl100 = new System.Windows.Forms.Label ();
		this.btn_label_edit = new QuavaNorSharp.Controls.CplLabelEditButton ();
		this.cb_country = new QuavaNorSharp.Controls.CplCountryComboBox ();
		this.lbl_Bezeichnung = new System.Windows.Forms.Label ();
		this.btn_reset = new System.Windows.Forms.Button ();
		this.btn_object = new System.Windows.Forms.Button ();
		this.btn_save = new System.Windows.Forms.Button ();
		this.btn_restore = new System.Windows.Forms.Button ();
		this.chk_clamp = new System.Windows.Forms.CheckBox ();
		this.chk_hide = new System.Windows.Forms.CheckBox ();
		this.btn_explode = new System.Windows.Forms.Button ();
		this.pb_img = new QuavaNorSharp.Controls.CplDisplayImage ();
		this.btn_view32 = new System.Windows.Forms.RadioButton ();
		this.btn_view2 = new System.Windows.Forms.RadioButton ();
		this.btn_view34 = new System.Windows.Forms.RadioButton ();
		this.btn_view3 = new System.Windows.Forms.RadioButton ();
		this.btn_view33 = new System.Windows.Forms.RadioButton ();
		this.btn_view0 = new System.Windows.Forms.RadioButton ();
		this.btn_view1 = new System.Windows.Forms.RadioButton ();
		this.gb1 = new System.Windows.Forms.GroupBox ();
		this.obj_label = new QuavaNorSharp.Controls.CplScrollLabel ();
		this.athFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl ();
		this.infoTxt = new QuavaNorSharp.Controls.CplErrorMsg ();
		// Layout is suspended on every container before changes and resumed at the end, so
		// controls are arranged once instead of after each property change.
		this.panel4.SuspendLayout ();
		this.TabCtrl.SuspendLayout ();
		this.tab_bgr.SuspendLayout ();
		this.gb_Eigenschaften.SuspendLayout ();
		this.gb_Teile.SuspendLayout ();
		this.contextMenuStrip1.SuspendLayout ();
		this.tab_admin.SuspendLayout ();
		this.gb_Eigenschaften2.SuspendLayout ();
		((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit ();
		this.gb1.SuspendLayout ();
		this.athFavoritCtrl1.SuspendLayout ();
		this.SuspendLayout ();
		// 
		// panel4
		// 
		this.panel4.Controls.Add ((System.Windows.Forms.Control)this.btn_explode);
		// panel4 comes from CplForm; here it takes btn_explode as an extra child in the bottom
		// right corner.
		this.panel4.Location = new System.Drawing.Point (439, 469);
		this.panel4.Size = new System.Drawing.Size (340, 24);
		this.panel4.TabIndex = 0;
		// Each SetChildIndex(..., 0) moves that control to the front, so the last one, btn_OK,
		// ends up in front of the others in the panel.
		this.panel4.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_Help, 0);
		this.panel4.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_explode, 0);
		this.panel4.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_Cancel, 0);
		this.panel4.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_OK, 0);
		// 
		// btn_OK
		// 
		this.btn_OK.Click += new System.EventHandler (this.btn_OK_Click);
		// 
		// btn_Cancel
		// 
		this.btn_Cancel.Location = new System.Drawing.Point (177, 1);
		// Cancel and Help are placed to the right of btn_explode, which sits at x 89 in the same
		// panel.
		this.btn_Cancel.TabIndex = 2;
		this.btn_Cancel.Click += new System.EventHandler (this.btn_Cancel_Click);
		// 
		// btn_Help
		// 
		this.btn_Help.Location = new System.Drawing.Point (265, 1);
		this.btn_Help.TabIndex = 3;
		// 
		// TabCtrl
		// 
		this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
		// The tab control is anchored right, top and bottom, so it keeps its width and grows in
		// height when the form is resized.
		this.TabCtrl.Controls.Add ((System.Windows.Forms.Control)this.tab_bgr);
		this.TabCtrl.Controls.Add ((System.Windows.Forms.Control)this.tab_admin);
		this.TabCtrl.Location = new System.Drawing.Point (437, 20);
		this.TabCtrl.Name = "TabCtrl";
		this.TabCtrl.SelectedIndex = 0;
		this.TabCtrl.Size = new System.Drawing.Size (344, 440);
		this.TabCtrl.TabIndex = 11;
		// Stores the mode and refreshes when the page changes.
		this.TabCtrl.SelectedIndexChanged += new System.EventHandler (this.TabCtrl_SelectedIndexChanged);
		// 
		// tab_bgr
		// 
		this.tab_bgr.Controls.Add ((System.Windows.Forms.Control)this.gb_Eigenschaften);
		this.tab_bgr.Controls.Add ((System.Windows.Forms.Control)this.gb_Teile);
		this.tab_bgr.Location = new System.Drawing.Point (4, 22);
		this.tab_bgr.Name = "tab_bgr";
		this.tab_bgr.Padding = new System.Windows.Forms.Padding (3);
		this.tab_bgr.Size = new System.Drawing.Size (336, 414);
		this.tab_bgr.TabIndex = 0;
		// Tags repeat the control names; the resource maps themselves use the Name property.
		this.tab_bgr.Tag = "tab_bgr";
		this.tab_bgr.Text = "Baugruppe";
		this.tab_bgr.UseVisualStyleBackColor = true;
		// 
		// gb_Eigenschaften
		// 
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.btn_reset1);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.tb_dx);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.btn_dist);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.lbl_dx);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.chk_islen);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.chk_xrot);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.chk_xmir);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.btn_edit);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.cb_type);
		this.gb_Eigenschaften.Controls.Add ((System.Windows.Forms.Control)this.lbl_type);
		// Type, clamping value and flag controls sit below the part list on the assembly page.
		this.gb_Eigenschaften.Location = new System.Drawing.Point (6, 259);
		this.gb_Eigenschaften.Name = "gb_Eigenschaften";
		this.gb_Eigenschaften.Size = new System.Drawing.Size (324, 148);
		this.gb_Eigenschaften.TabIndex = 1;
		this.gb_Eigenschaften.TabStop = false;
		this.gb_Eigenschaften.Tag = "gb_Eigenschaften";
		this.gb_Eigenschaften.Text = "Eigenschaften";
		// 
		// btn_reset1
		// 
		this.btn_reset1.Location = new System.Drawing.Point (51, 55);
		this.btn_reset1.Margin = new System.Windows.Forms.Padding (1);
		this.btn_reset1.Name = "btn_reset1";
		this.btn_reset1.Size = new System.Drawing.Size (75, 23);
		this.btn_reset1.TabIndex = 3;
		this.btn_reset1.Tag = "btn_reset1";
		this.btn_reset1.Text = "Norm <";
		this.btn_reset1.UseVisualStyleBackColor = true;
		this.btn_reset1.Click += new System.EventHandler (this.btn_reset1_Click);
		// 
		// tb_dx
		// 
		this.tb_dx.Location = new System.Drawing.Point (162, 110);
		this.tb_dx.Name = "tb_dx";
		this.tb_dx.Size = new System.Drawing.Size (115, 20);
		this.tb_dx.TabIndex = 8;
		// The clamping value is processed on Validating, and only when the box was modified.
		this.tb_dx.Validating += new System.ComponentModel.CancelEventHandler (this.tb_dx_Validating);
		// 
		// btn_dist
		// 
		this.btn_dist.Location = new System.Drawing.Point (283, 107);
		this.btn_dist.Name = "btn_dist";
		this.btn_dist.Size = new System.Drawing.Size (36, 23);
		this.btn_dist.TabIndex = 9;
		this.btn_dist.Text = "<";
		this.btn_dist.UseVisualStyleBackColor = true;
		this.btn_dist.Click += new System.EventHandler (this.btn_dist_Click);
		// 
		// lbl_dx
		// 
		this.lbl_dx.AutoSize = true;
		this.lbl_dx.Location = new System.Drawing.Point (54, 113);
		this.lbl_dx.Name = "lbl_dx";
		this.lbl_dx.Size = new System.Drawing.Size (69, 13);
		this.lbl_dx.TabIndex = 7;
		this.lbl_dx.Tag = "lbl_dx";
		this.lbl_dx.Text = "Einspannung";
		// 
		// chk_islen
		// 
		this.chk_islen.AutoSize = true;
		this.chk_islen.Location = new System.Drawing.Point (161, 83);
		this.chk_islen.Name = "chk_islen";
		this.chk_islen.Size = new System.Drawing.Size (105, 17);
		this.chk_islen.TabIndex = 6;
		this.chk_islen.Tag = "chk_islen";
		this.chk_islen.Text = "Als Einspannung";
		this.chk_islen.UseVisualStyleBackColor = true;
		// The flag controls all report through CheckedChanged, which also fires when defaults sets
		// Checked; action's running flag filters those calls.
		this.chk_islen.CheckedChanged += new System.EventHandler (this.chk_islen_CheckedChanged);
		// 
		// chk_xrot
		// 
		this.chk_xrot.AutoSize = true;
		this.chk_xrot.Location = new System.Drawing.Point (161, 59);
		this.chk_xrot.Name = "chk_xrot";
		this.chk_xrot.Size = new System.Drawing.Size (61, 17);
		this.chk_xrot.TabIndex = 4;
		this.chk_xrot.Tag = "chk_xrot";
		this.chk_xrot.Text = "Drehen";
		this.chk_xrot.UseVisualStyleBackColor = true;
		this.chk_xrot.CheckedChanged += new System.EventHandler (this.chk_xrot_CheckedChanged);
		// 
		// chk_xmir
		// 
		this.chk_xmir.AutoSize = true;
		this.chk_xmir.Location = new System.Drawing.Point (228, 59);
		this.chk_xmir.Name = "chk_xmir";
		this.chk_xmir.Size = new System.Drawing.Size (67, 17);
		this.chk_xmir.TabIndex = 5;
		this.chk_xmir.Tag = "chk_xmir";
		this.chk_xmir.Text = "Spiegeln";
		this.chk_xmir.UseVisualStyleBackColor = true;
		this.chk_xmir.CheckedChanged += new System.EventHandler (this.chk_xmir_CheckedChanged);
		// 
		// btn_edit
		// 
		this.btn_edit.Location = new System.Drawing.Point (282, 23);
		this.btn_edit.Name = "btn_edit";
		this.btn_edit.Size = new System.Drawing.Size (36, 23);
		this.btn_edit.TabIndex = 2;
		this.btn_edit.Text = "...";
		this.btn_edit.UseVisualStyleBackColor = true;
		this.btn_edit.Click += new System.EventHandler (this.btn_edit_Click);
		// 
		// cb_type
		// 
		this.cb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		// With DropDownList style the user can only pick listed types, so SelectedIndex refers to
		// an inserted item or is -1.
		this.cb_type.FormattingEnabled = true;
		this.cb_type.Location = new System.Drawing.Point (51, 24);
		this.cb_type.Name = "cb_type";
		this.cb_type.Size = new System.Drawing.Size (225, 21);
		this.cb_type.TabIndex = 1;
		this.cb_type.SelectedIndexChanged += new System.EventHandler (this.cb_type_SelectedIndexChanged);
		// 
		// lbl_type
		// 
		this.lbl_type.AutoSize = true;
		this.lbl_type.Location = new System.Drawing.Point (20, 28);
		this.lbl_type.Name = "lbl_type";
		this.lbl_type.Size = new System.Drawing.Size (25, 13);
		this.lbl_type.TabIndex = 0;
		this.lbl_type.Tag = "lbl_type";
		this.lbl_type.Text = "Typ";
		// 
		// gb_Teile
		// 
		this.gb_Teile.Controls.Add ((System.Windows.Forms.Control)this.lbl_nenngroesze);
		this.gb_Teile.Controls.Add ((System.Windows.Forms.Control)this.lbl_ndx);
		this.gb_Teile.Controls.Add ((System.Windows.Forms.Control)this.lb_bt);
		this.gb_Teile.Location = new System.Drawing.Point (6, 6);
		this.gb_Teile.Name = "gb_Teile";
		this.gb_Teile.Size = new System.Drawing.Size (324, 247);
		this.gb_Teile.TabIndex = 0;
		this.gb_Teile.TabStop = false;
		this.gb_Teile.Tag = "gb_Teile";
		this.gb_Teile.Text = "Teile";
		// 
		// lbl_nenngroesze
		// 
		this.lbl_nenngroesze.AutoSize = true;
		this.lbl_nenngroesze.Location = new System.Drawing.Point (10, 23);
		this.lbl_nenngroesze.Name = "lbl_nenngroesze";
		this.lbl_nenngroesze.Size = new System.Drawing.Size (35, 13);
		this.lbl_nenngroesze.TabIndex = 0;
		this.lbl_nenngroesze.Tag = "lbl_nenngroesze";
		this.lbl_nenngroesze.Text = "label2";
		// 
		// lbl_ndx
		// 
		this.lbl_ndx.AutoSize = true;
		this.lbl_ndx.Location = new System.Drawing.Point (210, 23);
		this.lbl_ndx.Name = "lbl_ndx";
		this.lbl_ndx.Size = new System.Drawing.Size (35, 13);
		this.lbl_ndx.TabIndex = 1;
		this.lbl_ndx.Tag = "lbl_ndx";
		this.lbl_ndx.Text = "label2";
		// 
		// lb_bt
		// 
		this.lb_bt.ContextMenuStrip = this.contextMenuStrip1;
		// The part list carries contextMenuStrip1, so add, remove, up and down act on the entry
		// selected in lb_bt.
		this.lb_bt.FormattingEnabled = true;
		this.lb_bt.Location = new System.Drawing.Point (10, 46);
		this.lb_bt.Name = "lb_bt";
		this.lb_bt.Size = new System.Drawing.Size (308, 186);
		this.lb_bt.TabIndex = 2;
		this.lb_bt.SelectedIndexChanged += new System.EventHandler (this.lb_bt_SelectedIndexChanged);
		// 
		// contextMenuStrip1
		// 
		this.contextMenuStrip1.Items.AddRange (new System.Windows.Forms.ToolStripItem [] {
            this.hinzuToolStripMenuItem,
            this.entfToolStripMenuItem,
            this.toolStripMenuItem1,
            this.nachObenToolStripMenuItem,
            this.nachuntenToolStripMenuItem});
		this.contextMenuStrip1.Name = "contextMenuStrip1";
		this.contextMenuStrip1.Size = new System.Drawing.Size (137, 98);
		// Opening localizes the items and sets their enabled states from the current record.
		this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler (this.contextMenuStrip1_Opening);
		// 
		// hinzuToolStripMenuItem
		// 
		this.hinzuToolStripMenuItem.Name = "hinzuToolStripMenuItem";
		// Insert and Delete trigger add and remove from the keyboard; ShowShortcutKeys false hides
		// the key names in the menu.
		this.hinzuToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
		this.hinzuToolStripMenuItem.ShowShortcutKeys = false;
		this.hinzuToolStripMenuItem.Size = new System.Drawing.Size (136, 22);
		this.hinzuToolStripMenuItem.Text = "Hinzu";
		this.hinzuToolStripMenuItem.Click += new System.EventHandler (this.hinzuToolStripMenuItem_Click);
		// 
		// entfToolStripMenuItem
		// 
		this.entfToolStripMenuItem.Name = "entfToolStripMenuItem";
		this.entfToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
		this.entfToolStripMenuItem.ShowShortcutKeys = false;
		this.entfToolStripMenuItem.Size = new System.Drawing.Size (136, 22);
		this.entfToolStripMenuItem.Text = "Entf";
		this.entfToolStripMenuItem.Click += new System.EventHandler (this.entfToolStripMenuItem_Click);
		// 
		// toolStripMenuItem1
		// 
		this.toolStripMenuItem1.Name = "toolStripMenuItem1";
		this.toolStripMenuItem1.Size = new System.Drawing.Size (133, 6);
		// 
		// nachObenToolStripMenuItem
		// 
		this.nachObenToolStripMenuItem.Name = "nachObenToolStripMenuItem";
		this.nachObenToolStripMenuItem.Size = new System.Drawing.Size (136, 22);
		this.nachObenToolStripMenuItem.Text = "Nach oben";
		this.nachObenToolStripMenuItem.Click += new System.EventHandler (this.nachObenToolStripMenuItem_Click);
		// 
		// nachuntenToolStripMenuItem
		// 
		this.nachuntenToolStripMenuItem.Name = "nachuntenToolStripMenuItem";
		this.nachuntenToolStripMenuItem.Size = new System.Drawing.Size (136, 22);
		this.nachuntenToolStripMenuItem.Text = "Nach unten";
		this.nachuntenToolStripMenuItem.Click += new System.EventHandler (this.nachuntenToolStripMenuItem_Click);
		// 
		// tab_admin
		// 
		this.tab_admin.Controls.Add ((System.Windows.Forms.Control)this.gb_Eigenschaften2);
		this.tab_admin.Controls.Add ((System.Windows.Forms.Control)this.btn_reset);
		this.tab_admin.Controls.Add ((System.Windows.Forms.Control)this.btn_object);
		this.tab_admin.Controls.Add ((System.Windows.Forms.Control)this.btn_save);
		this.tab_admin.Controls.Add ((System.Windows.Forms.Control)this.btn_restore);
		this.tab_admin.Location = new System.Drawing.Point (4, 22);
		this.tab_admin.Name = "tab_admin";
		this.tab_admin.Padding = new System.Windows.Forms.Padding (3);
		this.tab_admin.Size = new System.Drawing.Size (336, 414);
		this.tab_admin.TabIndex = 1;
		this.tab_admin.Tag = "tab_admin";
		this.tab_admin.Text = "Verwaltung";
		this.tab_admin.UseVisualStyleBackColor = true;
		// 
		// gb_Eigenschaften2
		// 
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.lbl_order);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.btn_order);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.lbl_name);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.lbl_folder);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.lbl_prodsys);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.btn_txtgen);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.tb_label);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.lbl100);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.btn_label_edit);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.cb_country);
		this.gb_Eigenschaften2.Controls.Add ((System.Windows.Forms.Control)this.lbl_Bezeichnung);
		this.gb_Eigenschaften2.Location = new System.Drawing.Point (8, 12);
		this.gb_Eigenschaften2.Name = "gb_Eigenschaften2";
		this.gb_Eigenschaften2.Size = new System.Drawing.Size (320, 193);
		this.gb_Eigenschaften2.TabIndex = 9;
		this.gb_Eigenschaften2.TabStop = false;
		this.gb_Eigenschaften2.Tag = "gb_Eigenschaften2";
		this.gb_Eigenschaften2.Text = "Eigenschaften";
		// 
		// lbl_order
		// 
		this.lbl_order.AutoSize = true;
		this.lbl_order.Location = new System.Drawing.Point (138, 141);
		this.lbl_order.Name = "lbl_order";
		this.lbl_order.Size = new System.Drawing.Size (36, 13);
		this.lbl_order.TabIndex = 24;
		this.lbl_order.Tag = "";
		this.lbl_order.Text = "Artikel";
		// 
		// btn_order
		// 
		this.btn_order.Location = new System.Drawing.Point (19, 136);
		this.btn_order.Name = "btn_order";
		this.btn_order.Size = new System.Drawing.Size (100, 23);
		this.btn_order.TabIndex = 25;
		this.btn_order.Tag = "";
		this.btn_order.Text = "Artikel...";
		this.btn_order.UseVisualStyleBackColor = true;
		this.btn_order.Click += new System.EventHandler (this.btn_order_Click);
		// 
		// lbl_name
		// 
		this.lbl_name.AutoSize = true;
		this.lbl_name.Location = new System.Drawing.Point (131, 24);
		this.lbl_name.Name = "lbl_name";
		this.lbl_name.Size = new System.Drawing.Size (35, 13);
		this.lbl_name.TabIndex = 10;
		this.lbl_name.Text = "Name";
		// 
		// lbl_folder
		// 
		this.lbl_folder.AutoSize = true;
		this.lbl_folder.Location = new System.Drawing.Point (16, 52);
		this.lbl_folder.Name = "lbl_folder";
		this.lbl_folder.Size = new System.Drawing.Size (39, 13);
		this.lbl_folder.TabIndex = 9;
		this.lbl_folder.Text = "Ordner";
		// 
		// lbl_prodsys
		// 
		this.lbl_prodsys.AutoSize = true;
		this.lbl_prodsys.Location = new System.Drawing.Point (131, 52);
		this.lbl_prodsys.Name = "lbl_prodsys";
		this.lbl_prodsys.Size = new System.Drawing.Size (43, 13);
		this.lbl_prodsys.TabIndex = 6;
		this.lbl_prodsys.Text = "prodsys";
		// 
		// btn_txtgen
		// 
		this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_txtgen.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
		this.btn_txtgen.Location = new System.Drawing.Point (270, 141);
		this.btn_txtgen.Margin = new System.Windows.Forms.Padding (1);
		this.btn_txtgen.Name = "btn_txtgen";
		this.btn_txtgen.Size = new System.Drawing.Size (40, 40);
		this.btn_txtgen.TabIndex = 8;
		this.btn_txtgen.Tag = "btn_txtgen";
		this.btn_txtgen.UseVisualStyleBackColor = true;
		this.btn_txtgen.Click += new System.EventHandler (this.btn_txtgen_Click);
		// 
		// tb_label
		// 
		this.tb_label.Location = new System.Drawing.Point (135, 110);
		this.tb_label.Name = "tb_label";
		this.tb_label.Size = new System.Drawing.Size (175, 20);
		this.tb_label.TabIndex = 3;
		// Leave rather than a change event, so the label is written once per edit session, not on
		// each keystroke.
		this.tb_label.Leave += new System.EventHandler (this.tb_label_Leave);
		// 
		// lbl100
		// 
		this.lbl100.AutoSize = true;
		this.lbl100.Location = new System.Drawing.Point (16, 24);
		this.lbl100.Name = "lbl100";
		this.lbl100.Size = new System.Drawing.Size (35, 13);
		this.lbl100.TabIndex = 0;
		this.lbl100.Text = "Name";
		// 
		// btn_label_edit
		// 
		this.btn_label_edit.Location = new System.Drawing.Point (274, 80);
		this.btn_label_edit.Name = "btn_label_edit";
		this.btn_label_edit.Size = new System.Drawing.Size (36, 23);
		this.btn_label_edit.TabIndex = 2;
		this.btn_label_edit.Text = "...";
		this.btn_label_edit.UseVisualStyleBackColor = true;
		this.btn_label_edit.Click += new System.EventHandler (this.btn_label_edit_Click);
		// 
		// cb_country
		// 
		this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cb_country.FormattingEnabled = true;
		this.cb_country.Location = new System.Drawing.Point (134, 79);
		this.cb_country.Name = "cb_country";
		this.cb_country.Size = new System.Drawing.Size (134, 21);
		this.cb_country.TabIndex = 1;
		this.cb_country.SelectedIndexChanged += new System.EventHandler (this.cb_country_SelectedIndexChanged);
		// 
		// lbl_Bezeichnung
		// 
		this.lbl_Bezeichnung.AutoSize = true;
		this.lbl_Bezeichnung.Location = new System.Drawing.Point (16, 82);
		this.lbl_Bezeichnung.Name = "lbl_Bezeichnung";
		this.lbl_Bezeichnung.Size = new System.Drawing.Size (69, 13);
		this.lbl_Bezeichnung.TabIndex = 0;
		this.lbl_Bezeichnung.Tag = "lbl_Bezeichnung";
		this.lbl_Bezeichnung.Text = "Bezeichnung";
		// 
		// btn_reset
		// 
		this.btn_reset.Location = new System.Drawing.Point (208, 340);
		this.btn_reset.Name = "btn_reset";
		this.btn_reset.Size = new System.Drawing.Size (120, 23);
		this.btn_reset.TabIndex = 8;
		this.btn_reset.Tag = "btn_reset";
		this.btn_reset.Text = "Reset";
		this.btn_reset.UseVisualStyleBackColor = true;
		this.btn_reset.Click += new System.EventHandler (this.btn_reset_Click);
		// 
		// btn_object
		// 
		this.btn_object.Location = new System.Drawing.Point (208, 311);
		this.btn_object.Name = "btn_object";
		this.btn_object.Size = new System.Drawing.Size (120, 23);
		this.btn_object.TabIndex = 7;
		this.btn_object.Tag = "btn_object";
		this.btn_object.Text = "Objekt";
		this.btn_object.UseVisualStyleBackColor = true;
		this.btn_object.Click += new System.EventHandler (this.btn_object_Click);
		// 
		// btn_save
		// 
		this.btn_save.Location = new System.Drawing.Point (208, 282);
		this.btn_save.Name = "btn_save";
		this.btn_save.Size = new System.Drawing.Size (120, 23);
		this.btn_save.TabIndex = 3;
		this.btn_save.Tag = "btn_save";
		this.btn_save.Text = "Speichern";
		this.btn_save.UseVisualStyleBackColor = true;
		this.btn_save.Click += new System.EventHandler (this.btn_save_Click);
		// 
		// btn_restore
		// 
		this.btn_restore.Location = new System.Drawing.Point (208, 253);
		this.btn_restore.Name = "btn_restore";
		this.btn_restore.Size = new System.Drawing.Size (120, 23);
		this.btn_restore.TabIndex = 2;
		this.btn_restore.Tag = "btn_restore";
		this.btn_restore.Text = "Holen";
		this.btn_restore.UseVisualStyleBackColor = true;
		this.btn_restore.Click += new System.EventHandler (this.btn_restore_Click);
		// 
		// chk_clamp
		// 
		this.chk_clamp.AutoSize = true;
		this.chk_clamp.Location = new System.Drawing.Point (38, 51);
		this.chk_clamp.Name = "chk_clamp";
		this.chk_clamp.Size = new System.Drawing.Size (133, 17);
		this.chk_clamp.TabIndex = 1;
		this.chk_clamp.Tag = "chk_clamp";
		this.chk_clamp.Text = "Einspannung verdeckt";
		this.chk_clamp.UseVisualStyleBackColor = true;
		// The box is always disabled by defaults, so in practice only programmatic changes raise
		// this event, and action ignores them.
		this.chk_clamp.CheckedChanged += new System.EventHandler (this.chk_clamp_CheckedChanged);
		// 
		// chk_hide
		// 
		this.chk_hide.AutoSize = true;
		this.chk_hide.Location = new System.Drawing.Point (38, 28);
		this.chk_hide.Name = "chk_hide";
		this.chk_hide.Size = new System.Drawing.Size (69, 17);
		this.chk_hide.TabIndex = 0;
		this.chk_hide.Tag = "chk_hide";
		this.chk_hide.Text = "Verdeckt";
		this.chk_hide.UseVisualStyleBackColor = true;
		this.chk_hide.CheckedChanged += new System.EventHandler (this.chk_hide_CheckedChanged);
		// 
		// btn_explode
		// 
		this.btn_explode.Location = new System.Drawing.Point (89, 0);
		this.btn_explode.Name = "btn_explode";
		this.btn_explode.Size = new System.Drawing.Size (75, 23);
		this.btn_explode.TabIndex = 1;
		this.btn_explode.Tag = "btn_explode";
		this.btn_explode.Text = "Auflösen";
		this.btn_explode.UseVisualStyleBackColor = true;
		// Explode sits in the inherited button panel next to OK and Cancel.
		this.btn_explode.Click += new System.EventHandler (this.btn_explode_Click);
		// 
		// pb_img
		// 
		this.pb_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		// The preview is anchored on all sides and grows with the form, but never below its
		// 371x305 minimum.
		this.pb_img.BackColor = System.Drawing.SystemColors.Control;
		this.pb_img.Cursor = System.Windows.Forms.Cursors.Default;
		this.pb_img.Location = new System.Drawing.Point (60, 41);
		this.pb_img.MinimumSize = new System.Drawing.Size (371, 305);
		this.pb_img.Name = "pb_img";
		this.pb_img.Size = new System.Drawing.Size (371, 305);
		this.pb_img.TabIndex = 51;
		this.pb_img.TabStop = false;
		// 
		// btn_view32
		// 
		this.btn_view32.Appearance = System.Windows.Forms.Appearance.Button;
		// Appearance.Button draws the radio button as a toggle button that shows its image;
		// defaults still sets all seven buttons' Checked state by hand.
		this.btn_view32.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Right_b_2d;
		this.btn_view32.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_view32.Location = new System.Drawing.Point (10, 170);
		this.btn_view32.Margin = new System.Windows.Forms.Padding (1);
		this.btn_view32.Name = "btn_view32";
		this.btn_view32.Size = new System.Drawing.Size (40, 40);
		this.btn_view32.TabIndex = 56;
		this.btn_view32.UseVisualStyleBackColor = true;
		this.btn_view32.Click += new System.EventHandler (this.btn_view32_Click);
		// 
		// btn_view2
		// 
		this.btn_view2.Appearance = System.Windows.Forms.Appearance.Button;
		this.btn_view2.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front_b_2d;
		this.btn_view2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_view2.Location = new System.Drawing.Point (10, 217);
		this.btn_view2.Margin = new System.Windows.Forms.Padding (1);
		this.btn_view2.Name = "btn_view2";
		this.btn_view2.Size = new System.Drawing.Size (40, 40);
		this.btn_view2.TabIndex = 57;
		this.btn_view2.UseVisualStyleBackColor = true;
		this.btn_view2.Click += new System.EventHandler (this.btn_view2_Click);
		// 
		// btn_view34
		// 
		this.btn_view34.Appearance = System.Windows.Forms.Appearance.Button;
		this.btn_view34.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Back_b_2d;
		this.btn_view34.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_view34.Location = new System.Drawing.Point (10, 262);
		this.btn_view34.Margin = new System.Windows.Forms.Padding (1);
		this.btn_view34.Name = "btn_view34";
		this.btn_view34.Size = new System.Drawing.Size (40, 40);
		this.btn_view34.TabIndex = 58;
		this.btn_view34.UseVisualStyleBackColor = true;
		this.btn_view34.Click += new System.EventHandler (this.btn_view34_Click);
		// 
		// btn_view3
		// 
		this.btn_view3.Appearance = System.Windows.Forms.Appearance.Button;
		this.btn_view3.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
		this.btn_view3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_view3.Location = new System.Drawing.Point (10, 306);
		this.btn_view3.Margin = new System.Windows.Forms.Padding (1);
		this.btn_view3.Name = "btn_view3";
		this.btn_view3.Size = new System.Drawing.Size (40, 40);
		this.btn_view3.TabIndex = 59;
		this.btn_view3.UseVisualStyleBackColor = true;
		this.btn_view3.Click += new System.EventHandler (this.btn_view3_Click);
		// 
		// btn_view33
		// 
		this.btn_view33.Appearance = System.Windows.Forms.Appearance.Button;
		this.btn_view33.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Bottom_b_2d;
		this.btn_view33.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_view33.Location = new System.Drawing.Point (10, 83);
		this.btn_view33.Margin = new System.Windows.Forms.Padding (1);
		this.btn_view33.Name = "btn_view33";
		this.btn_view33.Size = new System.Drawing.Size (40, 40);
		this.btn_view33.TabIndex = 54;
		this.btn_view33.UseVisualStyleBackColor = true;
		this.btn_view33.Click += new System.EventHandler (this.btn_view33_Click);
		// 
		// btn_view0
		// 
		this.btn_view0.Appearance = System.Windows.Forms.Appearance.Button;
		this.btn_view0.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Left_b_2d;
		this.btn_view0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_view0.Location = new System.Drawing.Point (10, 127);
		this.btn_view0.Margin = new System.Windows.Forms.Padding (1);
		this.btn_view0.Name = "btn_view0";
		this.btn_view0.Size = new System.Drawing.Size (40, 40);
		this.btn_view0.TabIndex = 55;
		this.btn_view0.UseVisualStyleBackColor = true;
		this.btn_view0.Click += new System.EventHandler (this.btn_view0_Click);
		// 
		// btn_view1
		// 
		this.btn_view1.Appearance = System.Windows.Forms.Appearance.Button;
		this.btn_view1.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Top_b_2d;
		this.btn_view1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
		this.btn_view1.Location = new System.Drawing.Point (10, 41);
		this.btn_view1.Margin = new System.Windows.Forms.Padding (1);
		this.btn_view1.Name = "btn_view1";
		this.btn_view1.Size = new System.Drawing.Size (40, 40);
		this.btn_view1.TabIndex = 3;
		this.btn_view1.UseVisualStyleBackColor = true;
		this.btn_view1.Click += new System.EventHandler (this.btn_view1_Click);
		// 
		// gb1
		// 
		this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
		this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.gb1.Controls.Add ((System.Windows.Forms.Control)this.chk_hide);
		this.gb1.Controls.Add ((System.Windows.Forms.Control)this.chk_clamp);
		this.gb1.Location = new System.Drawing.Point (12, 356);
		this.gb1.Name = "gb1";
		this.gb1.Size = new System.Drawing.Size (419, 93);
		this.gb1.TabIndex = 60;
		this.gb1.TabStop = false;
		this.gb1.Text = "Darstellung";
		// 
		// obj_label
		// 
		this.obj_label.BackColor = System.Drawing.SystemColors.Control;
		this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.obj_label.Location = new System.Drawing.Point (138, 18);
		this.obj_label.Name = "obj_label";
		this.obj_label.ReadOnly = true;
		this.obj_label.Size = new System.Drawing.Size (293, 13);
		this.obj_label.TabIndex = 62;
		this.obj_label.Text = "obj_label";
		// 
		// athFavoritCtrl1
		// 
		this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.athFavoritCtrl1.Location = new System.Drawing.Point (60, 7);
		this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding (0);
		this.athFavoritCtrl1.Name = "athFavoritCtrl1";
		// ObjType ties the favourites to the same "SCORD" type used for editObj.
		this.athFavoritCtrl1.ObjType = "SCORD";
		// 
		// athFavoritCtrl1.RestoreBtn
		// 
		this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_restore;
		this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point (36, 0);
		this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
		this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size (30, 30);
		this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
		this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
		// Only the restore button is wired here; its handler refills the form.
		this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler (this.athFavoritCtrl1_RestoreBtn_Click);
		// 
		// athFavoritCtrl1.SaveBtn
		// 
		this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_save;
		this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point (0, 0);
		this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
		this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size (30, 30);
		this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
		this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
		this.athFavoritCtrl1.Size = new System.Drawing.Size (66, 31);
		this.athFavoritCtrl1.TabIndex = 61;
		// 
		// infoTxt
		// 
		this.infoTxt.AutoSize = true;
		this.infoTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.infoTxt.Location = new System.Drawing.Point (10, 463);
		this.infoTxt.Name = "infoTxt";
		this.infoTxt.Size = new System.Drawing.Size (35, 29);
		this.infoTxt.TabIndex = 63;
		// 
		// ScordDlg
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size (786, 505);
		this.Controls.Add ((System.Windows.Forms.Control)this.infoTxt);
		this.Controls.Add ((System.Windows.Forms.Control)this.obj_label);
		this.Controls.Add ((System.Windows.Forms.Control)this.athFavoritCtrl1);
		this.Controls.Add ((System.Windows.Forms.Control)this.gb1);
		this.Controls.Add ((System.Windows.Forms.Control)this.btn_view32);
		this.Controls.Add ((System.Windows.Forms.Control)this.btn_view2);
		this.Controls.Add ((System.Windows.Forms.Control)this.btn_view34);
		this.Controls.Add ((System.Windows.Forms.Control)this.btn_view3);
		this.Controls.Add ((System.Windows.Forms.Control)this.btn_view33);
		this.Controls.Add ((System.Windows.Forms.Control)this.btn_view0);
		this.Controls.Add ((System.Windows.Forms.Control)this.btn_view1);
		this.Controls.Add ((System.Windows.Forms.Control)this.TabCtrl);
		this.Controls.Add ((System.Windows.Forms.Control)this.pb_img);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
		// The minimum size keeps the 786x505 client area from shrinking.
		this.MinimumSize = new System.Drawing.Size (802, 543);
		this.Name = "ScordDlg";
		this.Text = "Verschraubung";
		// As in panel4, each call brings a control to the front, so infoTxt, moved last, ends up
		// in front of all other controls.
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.pb_img, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.TabCtrl, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_view1, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_view0, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_view33, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_view3, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_view34, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_view2, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.btn_view32, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.panel4, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.gb1, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.athFavoritCtrl1, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.obj_label, 0);
		this.Controls.SetChildIndex ((System.Windows.Forms.Control)this.infoTxt, 0);
		// Each container's layout is resumed without an immediate pass; PerformLayout then runs
		// one pass for containers whose AutoSize children need it.
		this.panel4.ResumeLayout (false);
		this.TabCtrl.ResumeLayout (false);
		this.tab_bgr.ResumeLayout (false);
		this.gb_Eigenschaften.ResumeLayout (false);
		this.gb_Eigenschaften.PerformLayout ();
		this.gb_Teile.ResumeLayout (false);
		this.gb_Teile.PerformLayout ();
		this.contextMenuStrip1.ResumeLayout (false);
		this.tab_admin.ResumeLayout (false);
		this.gb_Eigenschaften2.ResumeLayout (false);
		this.gb_Eigenschaften2.PerformLayout ();
		((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit ();
		this.gb1.ResumeLayout (false);
		this.gb1.PerformLayout ();
		this.athFavoritCtrl1.ResumeLayout (false);
		// The form's own layout runs last, once every child control is in place.
		this.ResumeLayout (false);
		this.PerformLayout ();

	}
	#endregion

}
}
