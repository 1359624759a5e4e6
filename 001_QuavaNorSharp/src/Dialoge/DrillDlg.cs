/*
 * Edits the parameters of a hole in a WinForms dialog: hole type, thread norm and size, diameter,
 * width, depth, thread depth, and an optional countersink on the top and bottom side. All working
 * data lives in the "*HZ_DRILL*" config item, and tab and popup state lives in "*DRILL*". Every
 * control event forwards a key string to action or action0. These write the changed value through
 * Main.cfgSet and then call defaults. defaults re-reads the item, normalizes it, writes it back,
 * and redraws every control and the preview. The m_defaults_is_running flag stops the events that
 * defaults raises while it sets controls from re-entering action. DlgInit must run before the
 * dialog is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using Ath_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Builds on CplForm, which supplies the shared members used here: m_isInitialized,
    /// m_helpTopic, m_bez, RSC_MAP, TT_MAP, upd, m_lastSel, m_ret, m_defaults_is_running, isSubDlg
    /// and getFormat.
    /// </summary>
    public class DrillDlg : CplForm
    {
        /// <summary>
        /// Holds the view code stored under "*HZ_DRILL*"/"VIEW" at start-up. DlgInit forces it into
        /// the allowed set {0, 1, 2, 3, 32, 33, 34} before using it to pick a button image.
        /// </summary>
        private int _origView;

        #region public
		/// <summary>
		/// Creates the controls first and only then marks the form as initialized, so anything in
		/// the base class that checks m_isInitialized sees finished controls.
		/// </summary>
		public DrillDlg()
		{
			InitializeComponent();
			m_isInitialized = true;
		}
		/// <summary>
		/// Sets up the dialog in a fixed order: title and help key, localized texts and tooltips,
		/// number formats for the text boxes, the stored view, the tab mode, the open popup, and
		/// finally defaults to fill every control from the config.
		/// </summary>
		public override void DlgInit()
		{
			setFormText("ATH_DCL_HLBZ_100", "Bohrung");
			m_helpTopic = "~_DRILL";
			m_bez = "DRILL";
			setRscMAP();
			setTooltipMAP();

			/*
			 * Hole Edit Prop fuer Laengen an TextBoxes weitergeben
			 */
			cplEditProp edit_prop = new cplEditProp();
			// A single cplEditProp object is filled once and then changed field by field. Each
			// group of boxes therefore inherits whatever the previous group set and differs only
			// in the fields changed before its setEditFlags call.
			edit_prop.format = (lFormat)getFormat();
			edit_prop.type = cplTextBox.type.kFloat;
			// The four main size boxes get flag 71, precision 2, and millimetres as base unit.
			// defaults later overrides these per thread mode.
			edit_prop.flag = 71;
			edit_prop.prec = 2;
			edit_prop.baseUnits = lUnit.kUnitMilli;
			tb_hz_d.setEditFlags(edit_prop);
			tb_hz_b.setEditFlags(edit_prop);
			tb_hz_t.setEditFlags(edit_prop);
			tb_hz_g.setEditFlags(edit_prop);
			
			// Only the flag changes for the countersink diameter and depth boxes. Format, type,
			// precision and base unit stay as set above.
			edit_prop.flag = 68;
			tb_d_top.setEditFlags(edit_prop);
			tb_t_top.setEditFlags(edit_prop);
			tb_d_bot.setEditFlags(edit_prop);
			tb_t_bot.setEditFlags(edit_prop);

			// The angle boxes reuse flag 68 and the other settings, but switch the type to angle
			// input.
			edit_prop.type = cplTextBox.type.kAngle;
			tb_a_top.setEditFlags(edit_prop);
			tb_a_bot.setEditFlags(edit_prop);

			/*--------------------------------------------------------------+
			 |	Ansicht-Auswahl : Einstellungen lesen                       |
			 +--------------------------------------------------------------*/
			Main.cfgGet(new object[] {"*HZ_DRILL*", "VIEW"}, ref _origView);
				// A stored view outside this list is replaced by the first entry, 0, and written
				// back. For example, a stored 5 becomes 0, so later reads see a valid code.
				int[] view_mode = new int[] { 0, 1, 2, 3, 32, 33, 34 };
			if (Array.IndexOf(view_mode, _origView) == -1)
			{	_origView = view_mode[0];
				Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, _origView);
			}

			// The button image is swapped only when an "ORIG" entry exists in the item. The
			// swapped-in image is the "_g_" variant of the button for the current view; the
			// designer gives every view button the "_b_" variant by default.
			if (Main.cfgGet(new object[] {"*HZ_DRILL*", "ORIG"}) != null)
			{
				if      (_origView == 1)  btn_view1.BackgroundImage   = Properties.Resources.Top_g_2d;
				else if (_origView == 33) btn_view33.BackgroundImage  = Properties.Resources.Bottom_g_2d;
				else if (_origView == 0)  btn_view0.BackgroundImage  = Properties.Resources.Left_g_2d;
				else if (_origView == 32) btn_view32.BackgroundImage = Properties.Resources.Right_g_2d;
				else if (_origView == 2)  btn_view2.BackgroundImage  = Properties.Resources.Front_g_2d;
				else if (_origView == 34) btn_view34.BackgroundImage = Properties.Resources.Back_g_2d;
				else if (_origView == 3)  btn_view3.BackgroundImage  = Properties.Resources.Iso_sw_g_3d;
			}
			// Zoom layout is reapplied to all seven view buttons so that any swapped-in image
			// scales the same way as the designer images.
			btn_view1.BackgroundImageLayout  = ImageLayout.Zoom;
			btn_view33.BackgroundImageLayout = ImageLayout.Zoom;
			btn_view0.BackgroundImageLayout  = ImageLayout.Zoom;
			btn_view32.BackgroundImageLayout = ImageLayout.Zoom;
			btn_view2.BackgroundImageLayout  = ImageLayout.Zoom;
			btn_view34.BackgroundImageLayout = ImageLayout.Zoom;
			btn_view3.BackgroundImageLayout  = ImageLayout.Zoom;

			//Modus - Main bzw. Senkung - aus cfg einlesen
			string mode = "";
			// cfgGet reports whether the key existed. A missing MODE is created as "MAIN", so the
			// tab mapping below always has a value on the first run.
			if (!Main.cfgGet(new object[] {"*DRILL*", "MODE"}, ref mode))
			{	mode = "MAIN";
				Main.cfgSet(new object[] {"*DRILL*", "MODE"}, mode);
			}

			// Senkung Popup pruefen
			string sink_mode = "";
			// SINK_MODE names the one countersink popup that is expanded. "TOP" and "BOT" open the
			// matching popup, and any other value, including empty, collapses both.
			Main.cfgGet(new object[] {"*DRILL*", "SINK_MODE"}, ref sink_mode);

			switch(sink_mode)
			{
				case "TOP":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
					break;
				case "BOT":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
					break;
				default:
					athFlowLayoutForPopup1.CloseAll();
					break;
			}

			// Maps the stored mode to a tab index: MAIN is 0, SINK is 1, ADMIN is 2. An unknown
			// mode leaves m_lastSel unchanged, so the tab from the base class state is shown.
			if (mode == "MAIN")
            {   m_lastSel = 0;
            }
			else if (mode == "SINK")
            {   m_lastSel = 1;
            }
			else if (mode == "ADMIN")
            {   m_lastSel = 2;
            }

			// If this changes the selected tab, TabCtrl_SelectedIndexChanged runs and writes the
			// same mode back to the config.
			TabCtrl.SelectedIndex = m_lastSel;

			// Fills every control and the preview from the config. It must come last so that the
			// edit flags set above are already in place when values are shown.
			defaults();

		}

		/// <summary>
		/// Each entry pairs a control name with a resource key and a fallback text. upd("RSC",
		/// Controls) then applies the whole map, so entries must be added before that call.
		/// </summary>
		void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "OK"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
			RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_HLBZ_122", "Darstellung"));
			RSC_MAP.Add(new CtrlResourceItem(chk_axis.Name, "ATH_DCL_HLBZ_126", "Achsen"));
			
			RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_DCL_HLBZ_100", "Bohrung"));
			RSC_MAP.Add(new CtrlResourceItem(gb_typ.Name, "ATH_DCL_HLBZ_101", "Typ"));
			RSC_MAP.Add(new CtrlResourceItem(radio_ground.Name, "ATH_DCL_HLBZ_102", "Grundbohrung"));
			RSC_MAP.Add(new CtrlResourceItem(radio_hole.Name, "ATH_DCL_HLBZ_103", "Durchgangsbohrung"));
			RSC_MAP.Add(new CtrlResourceItem(radio_long.Name, "ATH_DCL_HLBZ_104", "Langloch"));
			RSC_MAP.Add(new CtrlResourceItem(gb_thread.Name, "ATH_DCL_HLBZ_105", "Gewinde"));
			RSC_MAP.Add(new CtrlResourceItem(radio_no_thread.Name, "ATH_DCL_HLBZ_106", "Kein Bezug"));
			RSC_MAP.Add(new CtrlResourceItem(radio_f_thread.Name, "ATH_DCL_HLBZ_107", "Durchgang fein"));
			RSC_MAP.Add(new CtrlResourceItem(radio_m_thread.Name, "ATH_DCL_HLBZ_108", "Durchgang mittel"));
			RSC_MAP.Add(new CtrlResourceItem(radio_g_thread.Name, "ATH_HLBZ_025", "Durchgang grob"));
			RSC_MAP.Add(new CtrlResourceItem(radio_i_thread.Name, "ATH_DCL_HLBZ_109", "Innengewinde"));
			RSC_MAP.Add(new CtrlResourceItem(btn_bst.Name, "ATH_DCL_HLBZ_113", "Artikel..."));
			RSC_MAP.Add(new CtrlResourceItem(gb_data.Name, "ATH_DCL_HLBZ_114", "Abmaße"));			
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zd.Name, "ATH_DCL_HLBZ_115", "Durchmesser<"));
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zb.Name, "ATH_DCL_HLBZ_116", "Breite<"));
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zt.Name, "ATH_DCL_HLBZ_117", "Tiefe<"));
			RSC_MAP.Add(new CtrlResourceItem(btn_hz_zg.Name, "ATH_DCL_HLBZ_166", "Gewindetiefe<"));
			
			RSC_MAP.Add(new CtrlResourceItem(tab_sink.Name, "ATH_HLBZ_024", "Senkung"));
			// These two entries use the literal strings "intBtn_top" and "intBtn_bot". Those match
			// the Tag of each popup header button; both header buttons carry the Name
			// "InternalButton".
			RSC_MAP.Add(new CtrlResourceItem("intBtn_top", "ATH_DCL_HLBZ_118", "Senkung oben"));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_not.Name, "ATH_DCL_HLBZ_171", "Keine"));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_nrm.Name, "ATH_DCL_HLBZ_172", "Norm"));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_cyl.Name, "ATH_DCL_HLBZ_173", "Zylinder"));
			RSC_MAP.Add(new CtrlResourceItem(radio_top_con.Name, "ATH_DCL_HLBZ_174", "Konisch"));
			RSC_MAP.Add(new CtrlResourceItem(btn_zd_top.Name, "ATH_DCL_HLBZ_176", "Durchmesser <"));
			RSC_MAP.Add(new CtrlResourceItem(btn_z_top.Name, "ATH_DCL_HLBZ_119", "Tiefe<"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_atxt_top.Name, "ATH_DCL_HLBZ_177", "Winkel"));
			RSC_MAP.Add(new CtrlResourceItem(btn_bst_top.Name, "ATH_DCL_HLBZ_121", "Artikel..."));
			
			RSC_MAP.Add(new CtrlResourceItem("intBtn_bot", "ATH_DCL_HLBZ_129", "Senkung unten"));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_not.Name, "ATH_DCL_HLBZ_171", "Keine"));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_nrm.Name, "ATH_DCL_HLBZ_172", "Norm"));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_cyl.Name, "ATH_DCL_HLBZ_173", "Zylinder"));
			RSC_MAP.Add(new CtrlResourceItem(radio_bot_con.Name, "ATH_DCL_HLBZ_174", "Konisch"));
			RSC_MAP.Add(new CtrlResourceItem(btn_zd_bot.Name, "ATH_DCL_HLBZ_176", "Durchmesser <"));
			RSC_MAP.Add(new CtrlResourceItem(btn_z_bot.Name, "ATH_DCL_HLBZ_119", "Tiefe<"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_atxt_bot.Name, "ATH_DCL_HLBZ_177", "Winkel"));
			RSC_MAP.Add(new CtrlResourceItem(btn_bst_bot.Name, "ATH_DCL_HLBZ_121", "Artikel..."));

			RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_HLBZ_046", "Verwaltung"));
			RSC_MAP.Add(new CtrlResourceItem(gb_prop.Name, "ATH_FRONT_062", "Eigenschaften"));
			RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "ATH_DCL_BGR_002", "Name"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name, "ATH_DCL_BGR_301", "Ordner"));
			RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_BGR_007", "Bezeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DCL_BGR_008", "Artikel"));
			RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
			RSC_MAP.Add(new CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
			RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "ATH_HLBZ_022\\ <", "Objekt <"));
			RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name, "ATH_HLBZ_047", "Als Vorgabe"));
			RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "ATH_CS_HLBZ_001", "Vorgabe entfernen"));
			RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_HLBZ_023", "Reset"));

			// Applies the collected texts to the whole control tree in one pass.
			upd("RSC", Controls);
		}
		/// <summary>
		/// Builds the tooltip map for the seven view buttons in the same way as the text map, and
		/// applies it with upd("TT", ...).
		/// </summary>
		void setTooltipMAP()
        {
			TT_MAP.Add(new CtrlResourceItem(btn_view1.Name,  "ATH_MFC_VIEW_001", "2D Draufsicht"));
			TT_MAP.Add(new CtrlResourceItem(btn_view33.Name, "ATH_MFC_VIEW_002", "2D Untersicht"));
			TT_MAP.Add(new CtrlResourceItem(btn_view0.Name,  "ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
			TT_MAP.Add(new CtrlResourceItem(btn_view32.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
			TT_MAP.Add(new CtrlResourceItem(btn_view2.Name,  "ATH_MFC_VIEW_005", "2D Vorderansicht"));
			TT_MAP.Add(new CtrlResourceItem(btn_view34.Name, "ATH_MFC_VIEW_006", "2D Rückansicht"));
			TT_MAP.Add(new CtrlResourceItem(btn_view3.Name,  "ATH_MFC_VIEW_007", "3D Volumenkörper"));
			upd("TT", Controls);
		}
		#endregion

		#region events
		/// <summary>
		/// Each handler in this region only forwards a fixed key to action. All logic, including
		/// the guard against events raised during defaults, sits in action.
		/// </summary>
		private void btn_view1_Click(object sender, EventArgs e)
        {   action("view1");
        }
		private void btn_view33_Click(object sender, EventArgs e)
        {   action("view33");
        }
		private void btn_view0_Click(object sender, EventArgs e)
        {   action("view0");
        }
		private void btn_view32_Click(object sender, EventArgs e)
        {   action("view32");
        }
		private void btn_view2_Click(object sender, EventArgs e)
        {   action("view2");
        }
		private void btn_view34_Click(object sender, EventArgs e)
        {   action("view34");
        }
		private void btn_view3_Click(object sender, EventArgs e)
        {   action("view3");
        }
		/// <summary>
		/// Runs on every change of Checked, including the changes made by defaults. The guard in
		/// action ignores those.
		/// </summary>
		private void chk_axis_CheckedChanged(object sender, EventArgs e)
        {   action("axis");
        }

		private void button_layer_Click(object sender, EventArgs e)
        {   action("layer");
        }
		private void button_txtgen_Click(object sender, EventArgs e)
        {   action("txtgen");
        }

		private void radio_ground_Click(object sender, EventArgs e)
        {   action("ground");
        }
		private void radio_hole_Click(object sender, EventArgs e)
        {   action("hole");
        }
		private void radio_long_Click(object sender, EventArgs e)
        {   action("long");
        }

		private void radio_no_thread_Click(object sender, EventArgs e)
        {   action("no_thread");
        }
		private void radio_f_thread_Click(object sender, EventArgs e)
        {   action("f_thread");
        }
		private void radio_m_thread_Click(object sender, EventArgs e)
        {   action("m_thread");
        }
		private void radio_g_thread_Click(object sender, EventArgs e)
        {   action("g_thread");
        }
		private void radio_i_thread_Click(object sender, EventArgs e)
        {   action("i_thread");
        }

		private void lb_norm_SelectedIndexChanged(object sender, EventArgs e)
        {   action("norm");
        }
		private void cb_nd_SelectedIndexChanged(object sender, EventArgs e)
        {   action("nd");
        }

		private void btn_bst_Click(object sender, EventArgs e)
        {   action("bst");
        }

		private void btn_hz_zd_Click(object sender, EventArgs e)
        {   action("hz_zd");
        }
		private void btn_hz_zb_Click(object sender, EventArgs e)
        {   action("hz_zb");
        }
		private void btn_hz_zt_Click(object sender, EventArgs e)
        {   action("hz_zt");
        }
		private void btn_hz_zg_Click(object sender, EventArgs e)
        {   action("hz_zg");
        }
		/// <summary>
		/// Validating fires whenever focus leaves the box. The Modified check means that tabbing
		/// through an untouched field does not rewrite the stored value or trigger a redraw.
		/// </summary>
		private void tb_hz_d_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("hz_d");
        }
		private void tb_hz_b_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("hz_b");
        }
		private void tb_hz_t_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("hz_t");
        }
		private void tb_hz_g_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("hz_g");
        }

		/// <summary>
		/// The popup header buttons and check boxes go to action0 instead of action, because they
		/// change which popup is open rather than the hole data.
		/// </summary>
		private void athModalPopup1_InternalButton_Click(object sender, EventArgs e)
        {   action0("top");
        }
		private void athModalPopup1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {   action0("is_top");
        }
		/// <summary>
		/// Despite the _Click names, the designer attaches the four top and four bottom countersink
		/// radio handlers to CheckedChanged. They therefore run both when a radio becomes checked
		/// and when it becomes unchecked.
		/// </summary>
		private void radio_top_not_Click(object sender, EventArgs e)
        {   action("top_not");
        }
		private void radio_top_nrm_Click(object sender, EventArgs e)
        {   action("top_nrm");
        }
		private void radio_top_cyl_Click(object sender, EventArgs e)
        {   action("top_cyl");
        }
		private void radio_top_con_Click(object sender, EventArgs e)
        {   action("top_con");
        }
		/// <summary>
		/// The combobox index is resolved against the same {type, "SINK"} list that defaults used
		/// to fill it, so the two must keep the same order.
		/// </summary>
		private void cb_din_top_SelectedIndexChanged(object sender, EventArgs e)
        {   action("din_top");
        }
		private void btn_zd_top_Click(object sender, EventArgs e)
        {   action("zd_top");
        }
		private void btn_z_top_Click(object sender, EventArgs e)
        {   action("z_top");
        }
		private void btn_bst_top_Click(object sender, EventArgs e)
        {   action("bst_top");
        }
		private void tb_d_top_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("d_top");
        }
		private void tb_t_top_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("t_top");
        }
		private void tb_a_top_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("a_top");
        }

		private void athModalPopup2_InternalButton_Click(object sender, EventArgs e)
        {   action0("bot");
        }
		private void athModalPopup2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {   action0("is_bot");
        }
		private void radio_bot_not_Click(object sender, EventArgs e)
        {   action("bot_not");
        }
		private void radio_bot_nrm_Click(object sender, EventArgs e)
        {   action("bot_nrm");
        }
		private void radio_bot_cyl_Click(object sender, EventArgs e)
        {   action("bot_cyl");
        }
		private void radio_bot_con_Click(object sender, EventArgs e)
        {   action("bot_con");
        }
		private void cb_din_bot_SelectedIndexChanged(object sender, EventArgs e)
        {   action("din_bot");
        }
		private void btn_zd_bot_Click(object sender, EventArgs e)
        {   action("zd_bot");
        }
		private void btn_z_bot_Click(object sender, EventArgs e)
        {   action("z_bot");
        }
		private void btn_bst_bot_Click(object sender, EventArgs e)
        {   action("bst_bot");
        }
		private void tb_d_bot_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("d_bot");
        }
		private void tb_t_bot_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("t_bot");
        }
		private void tb_a_bot_Validating(object sender, CancelEventArgs e)
        {   if (((cplTextBox)sender).Modified) action("a_bot");
        }

		/// <summary>
		/// The buttons on the admin tab: load a saved object, save, pick an object in the drawing,
		/// save or remove the preset, and reset.
		/// </summary>
		private void btn_restore_Click(object sender, EventArgs e)
        {   action("restore");
        }
		private void btn_save_Click(object sender, EventArgs e)
        {   action("save");
        }
		private void btn_object_Click(object sender, EventArgs e)
        {   action("object");
        }
		private void btn_preset_Click(object sender, EventArgs e)
        {   action("preset");
        }
		private void btn_preset_rem_Click(object sender, EventArgs e)
        {   action("preset_rem");
        }
		private void btn_reset_Click(object sender, EventArgs e)
        {   action("reset");
        }
		#endregion

		#region private

		/************************************************************************/
		void action0(string key)
		{
			// Skips events caused by defaults setting controls. Without this guard, every
			// programmatic Checked change would write to the config and start another refresh.
			if (m_defaults_is_running)
				return;

			string sink_mode = "";
			// SINK_MODE holds at most one value, so opening one popup always closes the other.
			Main.cfgGet(new object[] {"*DRILL*", "SINK_MODE"}, ref sink_mode);

			// The top header button toggles: it opens the top popup unless it is already open, in
			// which case it clears SINK_MODE and collapses it.
			if (key == "top")
			{	if (sink_mode != "TOP")
					Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, "TOP");
				else
					Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, null);
			}
			else if(key == "is_top")
			{
				// Checking the box opens the top popup. If the popup is already open, the box is
				// unchecked instead. That unchecking fires this handler again with the box
				// cleared, which closes the popup and removes the top countersink through
				// action("top_not").
				if (athModalPopup_Check1.InternalCheckBox.Checked)
				{
					if (sink_mode != "TOP")
						Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, "TOP");
					else
						athModalPopup_Check1.InternalCheckBox.Checked = false;
				}
				else
				{
					// Unchecking the box means "no top countersink". The popup is closed if it was
					// the open one, and TOP_NRM and TOP_Y are cleared through the regular top_not
					// path.
					if (sink_mode == "TOP")
						Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, null);

					action("top_not");
				}
			}
			else if(key == "bot")
			{
				// Same toggle as for the top side, but with "BOT".
				if (sink_mode != "BOT")
					Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, "BOT");
				else
					Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, null);
			}
			else if(key == "is_bot")
			{
				// Mirrors the top check box logic for the bottom popup and the bot_not path.
				if (athModalPopup_Check2.InternalCheckBox.Checked)
				{
					if (sink_mode != "BOT")
						Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, "BOT");
					else
						athModalPopup_Check2.InternalCheckBox.Checked = false;
				}
				else
				{
					if (sink_mode == "BOT")
						Main.cfgSet(new object[] {"*DRILL*", "SINK_MODE"}, null);

					action("bot_not");
				}
			}

			// Redraws so the popup expansion and radio states follow the new SINK_MODE.
			defaults();
		}

		/// <summary>
		/// Central handler for all data edits. It opens the edited drawing object if there is one,
		/// takes a snapshot of the config, and runs the one branch that matches key. It then syncs
		/// object properties if the key from objKey changed, refreshes through defaults, and closes
		/// the object.
		/// </summary>
		void action(string key)
		{	
			// Prevents changes made inside defaults from being treated as user edits.
			if (m_defaults_is_running)
				return;

			// Key computed before the change. It is compared with the same key after the change at
			// the end of this method.
			string worig = Main.objKey(Main.cfgGet("*HZ_DRILL*"), 3);

			/*
			 *	Objekt editieren
			 */
			Ename ent = new Ename();
			DtaFilePointer fp1 = null;
			if (Main.editObj(ref ent, "DRILL"))
			{
				fp1 = DtaFilePointer.open(DtaType.K_LIST, DtaFilePointer.kReadWrite, ent, null);
			}

			// Zeichnungseinheiten holen.
			lUnit drw_unit = lUnit.kUnitMilli;
			// The drawing unit decides whether the countersink depth boxes use a fractional or a
			// decimal format.
			drw_unit = Main.acadUnitGet();

			DataKey key0 = new DataKey();
			// data0 is the state before this action. Every value read from it below (nd, type,
			// THREAD, D, B, T, G) is the old value, even in branches that change the config.
			DataItem data0 = Main.cfgGet("*HZ_DRILL*");
			if (data0 == null)
				data0 = new DataItem();

			//Werte holen
			string nd = "";
			data0.get("ND",  ref nd);
			
			string type = "";
			data0.get("DIN_TYPE",  ref type);

			string tf_type = "";
			/*
			 * Fall M Gewindwerte mit SorttGest pruefen.
			 */
			string[] tf_list = new string[0];
			// Type "M" is split by size: if the current size is in the "M" list, the effective
			// list type stays "M", otherwise it becomes "MS". For example, a size missing from
			// drillNdLst("M") makes tf_type "MS". Any other type is used as it is.
			if (type == "M")
			{
				object[] keyArr2 = new object[0];
				keyArr2 = Main.drillNdLst("M");

				if (keyArr2 != null && keyArr2.Length > 0)
				{
					tf_list = new string[keyArr2.Length];
					for (int i = 0; i < keyArr2.Length; i++)
					{
						// Only string entries are copied. A slot whose entry is not a string stays
						// null.
						if (keyArr2[i].GetType() == typeof(string))
							tf_list[i] = (string)keyArr2[i];
					}
				}

				if (tf_list != null && tf_list.Length > 0 && Array.IndexOf(tf_list, nd) != -1)
					tf_type = "M";
				else
					tf_type = "MS";
			}
			else
				tf_type = type;

			// tf_list ends up as the size list of the effective type. The "nd" branch relies on it
			// being in the same order as cb_nd, which defaults fills from drillNdLst of the same
			// resolved type.
			object[] keyArr = new object[0];
			keyArr = Main.drillNdLst(tf_type);

			if (keyArr != null && keyArr.Length > 0)
			{
				tf_list = new string[keyArr.Length];
				for (int i = 0; i < keyArr.Length; i++)
				{
					if (keyArr[i].GetType() == typeof(string))
						tf_list[i] = (string)keyArr[i];
				}
			}

			string cons = "";
			data0.get("CONS", ref cons);

			int THREAD = int.MinValue;
			data0.get("THREAD", ref THREAD);

			// A slot ("L") cannot carry an inner thread: code 3 is read as 2 here, and defaults
			// disables the inner-thread radio for slots.
			if (cons == "L" && THREAD == 3)
				THREAD = 2;

			DataItem normdata = Main.drillNormData();

			//	Alle zugelassenen Bohrungen bestimmen.
			key0.set(new object[] {type, "SINK"});

			string[] SINK_list = new string[0];
			// The countersink norms allowed for the current thread type, kept under {type, "SINK"}
			// in the norm data.
			if (normdata != null)
				normdata.get(key0, ref SINK_list);

			double D = 0;
			data0.get("D",  ref D);
			
			double B = 0;
			data0.get("B",  ref B);
			
			double T = 0;
			// The depth is stored under "Y" and the thread depth under "YG"; T and G hold them in
			// this method.
			data0.get("Y",  ref T);
			
			double G = 0;
			data0.get("YG", ref G);

			key0.set("DIN");
			data0.get(key0);

			lUnit ins_unit = lUnit.kUnitUnknown;

			// The norm's unit is only needed when a thread norm is set. It decides below whether
			// the width box is reformatted.
			if (THREAD != 0)
			{
				key0.set(new object[] {type, "INSUNIT"});
				data0.get(key0, ref ins_unit);
			}

			/************************************************
			    Anzeige - Object [X]
			 ************************************************/
			if (key == "axis")
			{   key0.set (new object[] {"*HZ_DRILL*", "AXIS"});
				// The axis flag is stored as 1 or 0 and read back by defaults into chk_axis.
				if (chk_axis.Checked)
                {   Main.cfgSet(key0, 1);
                }
				else
                {   Main.cfgSet(key0, 0);
                }
			}
			else if (key == "txtgen")
			{
				// Opens the config item as a pointer for the text generator dialog; the using
				// block closes the pointer when the dialog returns.
				using (DtaFilePointer fp2 = DtaFilePointer.open(DtaType.K_ITEM, DtaFilePointer.kReadWrite, "*HZ_DRILL*"))
				{   btn_txtgen.openDlg("DRILL", fp2);
				}
			}
			else if (key == "layer")
			{	
				using (DtaFilePointer fp3 = DtaFilePointer.open(DtaType.K_ITEM, DtaFilePointer.kReadWrite, "*HZ_DRILL*"))
				{	btn_layer.openDlg("DRILL", fp3);
				}
			}
			else if (key == "view1")
			{   Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, 1);
			}
			else if(key == "view33")
			{   Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, 33);
			}
			else if(key == "view0")
			{   Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, 0);
			}
			else if(key == "view32")
			{   Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, 32);
			}
			else if(key == "view2")
			{   Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, 2);
			}
			else if(key == "view34")
			{   Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, 34);
			}
			else if(key == "view3")
			{   Main.cfgSet(new object[] {"*HZ_DRILL*", "VIEW"}, 3);
			}
			else if (key == "ground")
			{
				// Setting the hole type regenerates the whole item: objGen works on a fresh read
				// of "*HZ_DRILL*", and its result is written back only if it is not null.
				key0.set(new object[] {"*HZ_DRILL*", "CONS"});
				Main.cfgSet(key0, "G");

				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");

				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);
			}
			else if (key == "hole")
			{
				key0.set(new object[] {"*HZ_DRILL*", "CONS"});
				Main.cfgSet(key0, "D");

				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);
			}
			else if (key == "long")
			{
				key0.set(new object[] {"*HZ_DRILL*", "CONS"});
				Main.cfgSet(key0, "L");

				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);
			}
			else if (key == "no_thread")
			{
				key0.set(new object[] {"*HZ_DRILL*", "THREAD"});
				// "No reference" clears the thread code, the size and the thread type together, so
				// defaults treats the hole as free dimensions.
				Main.cfgSet(key0, 0);

				key0.set(new object[] {"*HZ_DRILL*", "ND"});
				Main.cfgSet(key0, "");

				key0.set(new object[] {"*HZ_DRILL*", "DIN_TYPE"});
				Main.cfgSet(key0, "");

				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);
			}
			else if (key == "f_thread")
			{
				// Thread codes used here: fine is 1, medium is 2, coarse is 4, inner thread is 3.
				// objGen runs before the type default below is written.
				key0.set(new object[] {"*HZ_DRILL*", "THREAD"});
				Main.cfgSet(key0, 1);
				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);

				// When no thread type was set before, "M" becomes the default type. The test uses
				// the old type from the snapshot.
				if (type == "")
				{
					key0.set(new object[] {"*HZ_DRILL*", "DIN_TYPE"});
					Main.cfgSet(key0, "M");
				}
			}
			else if (key == "m_thread")
			{
				key0.set(new object[] {"*HZ_DRILL*", "THREAD"});
				Main.cfgSet(key0, 2);
				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);

				if (type == "")
				{	key0.set(new object[] {"*HZ_DRILL*", "DIN_TYPE"});
					Main.cfgSet(key0, "M");
				}
			}
			else if (key == "g_thread")
			{
				key0.set(new object[] {"*HZ_DRILL*", "THREAD"});
				Main.cfgSet(key0, 4);
				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);

				if (type == "")
				{	key0.set(new object[] {"*HZ_DRILL*", "DIN_TYPE"});
					Main.cfgSet(key0, "M");
				}
			}
			else if (key == "i_thread")
			{
				key0.set(new object[] {"*HZ_DRILL*", "THREAD"});
				Main.cfgSet(key0, 3);
				DataItem _cfg0 = Main.cfgGet("*HZ_DRILL*");
				Main.objGen(ref _cfg0, 2);
				if (_cfg0 != null)
					Main.cfgSet("*HZ_DRILL*", _cfg0);

				if (type == "")
				{	key0.set(new object[] {"*HZ_DRILL*", "DIN_TYPE"});
					Main.cfgSet(key0, "M");
				}
			}
			else if (key == "norm")
			{	int sel_idx = lb_norm.SelectedIndex;

				string thd_type = "";
				normdata = null;
				normdata = Main.drillNormData();

				keyArr = new object[0];
				normdata.getKeyList(ref keyArr);

				if (keyArr != null && keyArr.Length > 0)
				{
					if (keyArr[sel_idx].GetType() == typeof(string))
						thd_type = keyArr[sel_idx].ToString();
				}

				// Nothing happens if the chosen type equals the current effective type, so
				// reselecting the same entry does not reset the size.
				if (thd_type != tf_type)
				{
					key0.set(new object[] {"*HZ_DRILL*", "DIN_TYPE"});
					Main.cfgSet(key0, thd_type);

					keyArr = Main.drillNdLst(thd_type);
					if (keyArr != null && keyArr.Length > 0)
					{
						tf_list = new string[keyArr.Length];
						keyArr.CopyTo(tf_list, 0);
					}

					// Each type remembers its last size under {"*HZ_DRILL*", "DIN", type}. That
					// size is restored when it is still in the new list. Otherwise the first size
					// is used, or "" when the type has no sizes. For example, with sizes [a, b]
					// and a remembered c, the size becomes a.
					key0.set(new object[] {"*HZ_DRILL*", "DIN", thd_type});
					Main.cfgGet(key0, ref nd);

					if (tf_list.Length > 0 && Array.IndexOf(tf_list, nd) == -1)
						nd = tf_list[0];
					else if (tf_list.Length == 0)
						nd = "";

					// The size is written both to the per-type slot and to "ND", the value
					// defaults and the generators use.
					key0.set(new object[] {"*HZ_DRILL*", "DIN", thd_type});
					Main.cfgSet(key0, nd);

					key0.set(new object[] {"*HZ_DRILL*", "ND"});
					Main.cfgSet(key0, nd);

					defaults();
				}
			}
			else if (key == "nd")
			{	int idx = 0;
				idx = cb_nd.SelectedIndex;

				string key2 = tf_list[idx];
				if (key2 != nd)
				{
					key0.set(new object[] { "*HZ_DRILL*", "DIN", tf_type});
					Main.cfgSet(key0, key2);

					key0.set(new object[] {"*HZ_DRILL*", "ND"});
					Main.cfgSet(key0, key2);

					defaults();
				}
			}

			// This second chain is separate from the one above, but the keys of the two chains do
			// not overlap, so each key runs at most one branch.
			if (key == "bst")
			{
				// Shows the article menu for the hole built from the snapshot. The chosen order is
				// stored in the config and, when an object is edited, in the object as well.
				string order = Ath.objOrderMenu(Main.drillGen1(data0, "DRILL"));
				Main.cfgSet(new object[] {"*HZ_DRILL*", "ORDER"}, order);
				if (fp1 != null)
					fp1.lobjSet(new object[] { "", "ORDER"}, order);

				lbl_order.Text = order;
				obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));
			}
			else if (key == "hz_zd")
			{	m_ret = 2;
				Close();
			}
			else if (key == "hz_zb")
			{	m_ret = 4;
				Close();
			}
			else if (key == "hz_zt")
			{	m_ret = 3;
				Close();
			}
			else if (key == "hz_zg")
			{	m_ret = 9;
				Close();
			}
			else if (key == "hz_d")
			{	
				// D is written only if the box holds a value that can be read. Otherwise the
				// stored diameter stays.
				if (tb_hz_d.getVal(ref D))
				{
					key0.set(new object[] {"*HZ_DRILL*", "D"});
					Main.cfgSet(key0, D);
				}
			}
			else if (key == "hz_b")
			{
				// If the box cannot be read, the stored width is kept.
				double b_in = B;
				if (tb_hz_b.getVal(ref b_in))
					B = b_in;

				// Breite darf nicht kleiner als Durchmesser sein.
				if(B < D)
				{
					B = D;

					MessageBox.Show(Main.msgGet("ATH_HZ175", "Breite muss groesser als Durchmesser sein"),
					Main.MsgBoxTitle());
				}

				// For inch norms the width box is switched to decimal format, millimetre units and
				// precision 4, and shows the corrected B.
				if (ins_unit == lUnit.kUnitInch)
				{
					cplEditProp edit_prop = new cplEditProp();
					edit_prop.type = cplTextBox.type.kFloat;
					edit_prop.flag = 7;
					edit_prop.prec = 4;

					tb_hz_b.setEditFlags(edit_prop);
					tb_hz_b.setFormat(lFormat.kFormatDecimal);
					tb_hz_b.setLUnits(lUnit.kUnitMilli, lUnit.kUnitMilli);
					tb_hz_b.setVal(B);
				}

				key0.set(new object[] {"*HZ_DRILL*", "B"});
				Main.cfgSet(key0, B);
			}
			else if (key == "hz_t")
			{	
				// The depth goes to "Y" and the thread depth below to "YG", each only when the box
				// can be read.
				if (tb_hz_t.getVal(ref T))
				{
					key0.set(new object[] {"*HZ_DRILL*", "Y"});
					Main.cfgSet(key0, T);
				}
			}
			else if (key == "hz_g")
			{
				if (tb_hz_g.getVal(ref G))
				{
					key0.set(new object[] {"*HZ_DRILL*", "YG"});
					Main.cfgSet(key0, G);
				}
			}
			else if (key == "top_not")
			{
				// Removing the top countersink clears both its norm and its depth, so defaults
				// falls back to the "no countersink" state.
				key0.set(new object[] {"*HZ_DRILL*", "TOP_NRM"});
				Main.cfgSet(key0, null);

				key0.set(new object[] {"*HZ_DRILL*", "TOP_Y"});
				Main.cfgSet(key0, null);
			}
			else if(key == "top_nrm")
			{	
				// {"TOP", type} in the item holds the norm last chosen for this thread type
				// (written in the din_top branch). It is read as a string for TOP_NRM, and the
				// same key is read again as a number for TOP_Y.
				key0.set(new object[] {"TOP", type});
				string norm = "";
				data0.get(key0, ref norm);

				if (norm.Length > 0)
				{
					key0.set(new object[] {"*HZ_DRILL*", "TOP_NRM"});
					Main.cfgSet(key0, norm);
				}

				key0.set(new object[] {"TOP", type});
				double y = double.MaxValue;
				data0.get(key0, ref y);

				if (y != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "TOP_Y"});
					Main.cfgSet(key0, y);
				}
			}
			else if (key == "top_cyl")
			{
				// "CYL" and "CON" are stored in TOP_NRM in place of a norm name. defaults treats
				// these two names as the cylindrical and conical cases.
				key0.set(new object[] {"*HZ_DRILL*", "TOP_NRM"});
				Main.cfgSet(key0, "CYL");
			}
			else if(key == "top_con")
			{
				key0.set(new object[] {"*HZ_DRILL*", "TOP_NRM"});
				Main.cfgSet(key0, "CON");
			}
			else if (key == "din_top")
			{
				// The selected row is resolved against {type, "SINK"}, the same list defaults uses
				// to fill cb_din_top. The chosen norm is stored as TOP_NRM and as the per-type
				// memory {"TOP", type} that the top_nrm branch reads.
				int sel_idx = int.MaxValue;

				sel_idx = cb_din_top.SelectedIndex;

				string din = "";

				key0.set(new object[] {type, "SINK"});

				SINK_list = new string[0];
				if (normdata != null)
					normdata.get(key0, ref SINK_list);

				if (SINK_list != null && SINK_list.Length > 0 && sel_idx != int.MaxValue)
					din = SINK_list[sel_idx];
				else
					din = SINK_list[0];

				if (din.Length > 0)
				{
					key0.set(new object[] {"*HZ_DRILL*", "TOP_NRM"});
					Main.cfgSet(key0, din);

					key0.set(new object[] {"*HZ_DRILL*", "TOP", type});
					Main.cfgSet(key0, din);
				}
			}
			else if (key == "zd_top")
			{	m_ret = 7;
				Close();
			}
			else if (key == "z_top")
			{
				m_ret = 5;
				Close();
			}
			else if (key == "d_top")
			{	
				// Starts from the stored TOP_D, or double.MaxValue if there is none. The box value
				// replaces it only if it can be read. If no value comes from either source,
				// nothing is stored.
				key0.set(new object[] {"*HZ_DRILL*", "TOP_D"});
				double top_d = double.MaxValue;
				Main.cfgGet(key0, ref top_d);
				tb_d_top.getVal(ref top_d);
				tb_d_top.setVal(top_d);
				if (top_d != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "TOP_D"});
					Main.cfgSet(key0, top_d);
				}
			}
			else if (key == "t_top")
			{
				// The depth is remembered per thread type under {"T_TOP", type}. defaults fills
				// TOP_Y from that key, so writing it here keeps the value when the type is
				// switched away and back.
				key0.set(new object[] {"*HZ_DRILL*", "T_TOP", type});
				double T_TOP = double.MaxValue;
				Main.cfgGet(key0, ref T_TOP);
				tb_t_top.getVal(ref T_TOP);

				// Inch drawings show fractional depths; all other units show decimal depths.
				tb_t_top.setFormat((drw_unit == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
				tb_t_top.setVal(T_TOP);

				if (T_TOP != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "TOP_Y"});
					Main.cfgSet(key0, T_TOP);

					key0.set(new object[] {"*HZ_DRILL*", "T_TOP", type});
					Main.cfgSet(key0, T_TOP);
				}
			}
			else if (key == "a_top")
			{
				// The angle read from the box is converted with Main.gDeg and shown again. It is
				// stored after converting back with Main.gRad, the function defaults also uses to
				// turn degrees into radians.
				key0.set(new object[] {"*HZ_DRILL*", "TOP_A"});
				double top_a = double.MaxValue;

				Main.cfgGet(key0, ref top_a);

				tb_a_top.getVal(ref top_a);
				top_a = Main.gDeg(top_a);

				tb_a_top.setVal(top_a);

				if (top_a != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "TOP_A"});
					Main.cfgSet(key0, Main.gRad(top_a));
				}
			}
			else if (key == "bst_top")
			{
				// Article selection for the top countersink. An empty choice stores null, so
				// BST_TOP is removed rather than kept as an empty string.
				string order = Ath.objOrderMenu(Main.drillGen1(data0, "TOP"));

				Main.cfgSet(new object[] {"*HZ_DRILL*", "BST_TOP"}, (order.Length > 0)? order : null);
				lbl_bst_top.Text = order;
				obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));
			}
			else if (key == "bot_not")
			{
				// Bottom side of the same logic: clears BOT_NRM and BOT_Y.
				key0.set(new object[] {"*HZ_DRILL*", "BOT_NRM"});
				Main.cfgSet(key0, null);

				key0.set(new object[] {"*HZ_DRILL*", "BOT_Y"});
				Main.cfgSet(key0, null);
			}
			else if(key == "bot_nrm")
			{
				// Restores the bottom norm last chosen for this thread type from {"BOT", type}, as
				// the top side does.
				key0.set(new object[] {"BOT", type});
				string norm = "";
				data0.get(key0, ref norm);

				if (norm.Length > 0)
				{
					key0.set(new object[] {"*HZ_DRILL*", "BOT_NRM"});
					Main.cfgSet(key0, norm);
				}

				key0.set(new object[] {"BOT", type});
				double y = double.MaxValue;
				data0.get(key0, ref y);

				if (y != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "BOT_Y"});
					Main.cfgSet(key0, y);
				}
			}
			else if (key == "bot_cyl")
			{
				key0.set(new object[] {"*HZ_DRILL*", "BOT_NRM"});
				Main.cfgSet(key0, "CYL");
			}
			else if(key == "bot_con")
			{
				key0.set(new object[] {"*HZ_DRILL*", "BOT_NRM"});
				Main.cfgSet(key0, "CON");
			}
			else if (key == "din_bot")
			{
				// Bottom mirror of din_top: it stores BOT_NRM and the per-type memory {"BOT",
				// type}.
				int sel_idx = int.MaxValue;

				sel_idx = cb_din_bot.SelectedIndex;

				string din = "";

				key0.set(new object[] {type, "SINK"});

				SINK_list = new string[0];
				if (normdata != null)
					normdata.get(key0, ref SINK_list);

				if (SINK_list != null && SINK_list.Length > 0 && sel_idx != int.MaxValue)
					din = SINK_list[sel_idx];
				else
					din = SINK_list[0];

				if (din.Length > 0)
				{
					key0.set(new object[] {"*HZ_DRILL*", "BOT_NRM"});
					Main.cfgSet(key0, din);

					key0.set(new object[] {"*HZ_DRILL*", "BOT", type});
					Main.cfgSet(key0, din);
				}
			}
			else if (key == "zd_bot")
			{	m_ret = 8;
				Close();
			}
			else if (key == "z_bot")
			{
				m_ret = 6;
				Close();
			}
			else if (key == "d_bot")
			{	
				// Same fallback chain as d_top: stored value, then box value, and nothing is
				// stored if neither exists.
				key0.set(new object[] {"*HZ_DRILL*", "BOT_D"});
				double bot_d = double.MaxValue;
				Main.cfgGet(key0, ref bot_d);
				tb_d_bot.getVal(ref bot_d);
				tb_d_bot.setVal(bot_d);
				if (bot_d != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "BOT_D"});
					Main.cfgSet(key0, bot_d);
				}
			}
			else if (key == "t_bot")
			{	
				// Per-type bottom depth under {"T_BOT", type}, copied to BOT_Y.
				key0.set(new object[] {"*HZ_DRILL*", "T_BOT", type});
				double T_BOT = double.MaxValue;
				Main.cfgGet(key0, ref T_BOT);
				tb_t_bot.getVal(ref T_BOT);

				tb_t_bot.setFormat( (drw_unit == lUnit.kUnitInch) ? lFormat.kFormatFractional  : lFormat.kFormatDecimal);

				tb_t_bot.setVal(T_BOT);

				if (T_BOT != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "BOT_Y"});
					Main.cfgSet(key0, T_BOT);

					key0.set(new object[] {"*HZ_DRILL*", "T_BOT", type});
					Main.cfgSet(key0, T_BOT);
				}
			}
			else if (key == "a_bot")
			{
				// Same degree and radian round trip as the top angle.
				key0.set(new object[] {"*HZ_DRILL*", "BOT_A"});
				double bot_a = double.MaxValue;

				Main.cfgGet(key0, ref bot_a);

				tb_a_bot.getVal(ref bot_a);
				bot_a = Main.gDeg(bot_a);

				tb_a_bot.setVal(bot_a);

				if (bot_a != double.MaxValue)
				{
					key0.set(new object[] {"*HZ_DRILL*", "BOT_A"});
					Main.cfgSet(key0, Main.gRad(bot_a));
				}
			}
			else if (key == "bst_bot")
			{
				string order = Ath.objOrderMenu(Main.drillGen1(data0, "BOT"));

				Main.cfgSet(new object[] {"*HZ_DRILL*", "BST_BOT"}, (order.Length > 0)? order : null);
				lbl_bst_bot.Text = order;
				obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));
			}
			else if (key == "restore")
			{	if (1 == LspDlg.ObjRestore("DRILL", 1, this.Handle.ToInt64()))
					Main.drillInit();
			}
			else if (key == "save")
			{	
				// drillInit runs first, so the item is prepared before its generated form is
				// written into an edited object under "GEN".
				Main.drillInit();

				DataKey key4 = new DataKey();
				key4.set("GEN");
				if (fp1 != null)
					fp1.set(key4, Main.drillGen(Main.cfgGet("*HZ_DRILL*")));

				// The controls are refreshed here only if saving succeeded. The refresh at the end
				// of this method runs in both cases.
				if (LspDlg.ObjSave("DRILL", this.Handle.ToInt64()))
					defaults();
			}
			else if (key == "object")
			{	m_ret = 10;
				Close();
			}
			else if (key == "preset")
			{	
				// The preset is saved from the current item with "ORIG" set to null.
				data0 = Main.cfgGet("*HZ_DRILL*");

				if (data0 != null)
					data0.set("ORIG", null);

				Ath.ObjPresetSave("DRILL", data0);
			}
			else if (key == "preset_rem")
			{	
				// Shows a confirmation only when removal returns 1. The refresh updates the
				// enabled state of the remove button.
				if (1 == Ath.ObjPresetRem("DRILL"))
					MessageBox.Show(Main.objTypeLabel("DRILL") +
									"\n" +
									Main.msgGet("ATH_ELEM_049",
															"Voreinstellungen entfernt"),
									Main.MsgBoxTitle(),
									MessageBoxButtons.OK,
									MessageBoxIcon.Exclamation);
				defaults();
			}
			else if (key == "reset")
			{	
				// Reset marks an edited object with TYPE "WORK", deletes the whole config item,
				// and lets drillInit rebuild it.
				DataItem work = new DataItem();
				work.set(new object[] {"", "TYPE"}, "WORK");
				if (fp1 != null)
					fp1.set(null, work);

				Main.cfgSet("*HZ_DRILL*", null);
				Main.drillInit();

				defaults();
			}

			// If the objKey value changed through this action, the object properties are synced
			// for "DRILL". An empty or null key on either side skips the sync.
			string wdest = Main.objKey(Main.cfgGet("*HZ_DRILL*"), 3);
			if (worig != null && wdest != null && worig.Length > 0 && wdest.Length > 0 && worig.Equals(wdest) != true)
			{
				Methods.objGenObjPropSync("DRILL");
			}

			// Every action ends with a full refresh, so the normalization in defaults is applied
			// to each edit.
			defaults();

			// Closes the pointer opened at the start, if an object was being edited.
			if (fp1 != null)
				DtaFilePointer.close(ref fp1);
		}

		/// <summary>
		/// Rebuilds the dialog from "*HZ_DRILL*": validates type, size and countersink norms;
		/// derives D, D1, B, YG, TOP_*, BOT_*; writes the result back to the config; and then sets
		/// every control, the info texts and the preview. Running it twice gives the same state, so
		/// action can call it more than once.
		/// </summary>
		void defaults()
		{
			/*******************************************************
			 *    Radio Button Gewinde ausharren
			 ********************************************************/

			m_defaults_is_running = true;

			// Wert holen, pruefen, ggf. korrigieren, speichern
			System.Collections.ArrayList keyAL = new System.Collections.ArrayList();

			// The flag set just above stays true until the end of this method. Every event raised
			// while controls are set here is therefore ignored by action and action0.
			DataItem         data0               = new DataItem();

			string           nd                  = "";
			string           type                = "";
			string           cfg_mode            = "";

			string[]         thd_list            = new string[0];
			string[]         SINK_list           = new string[0];

			double[]         depth_values        = new double[0];

			bool             din_top_values_okay = false;
			bool             din_bot_values_okay = false;

			string           sink0_error         = "";

			DataKey          key0                = new DataKey();

			DataItem         sink_item;
			DataItem         normdata;

			object[]         keyArr;

			/*
			 * Konfiguationsdaten lesen.
			 */
			data0 = Main.cfgGet("*HZ_DRILL*");
			// A missing config item is handled as an empty one, so every get below keeps its
			// default.
			if (data0 == null)
				data0 = new DataItem();

			/*
			 * Modus lesen
			 */
			Main.cfgGet(new object[]{"*DRILL*", "MODE"}, ref cfg_mode);

			/*
			 * Gewinde Parameter
			 * einlesen
			 */
			string cons = "";
			data0.get("CONS", ref cons);

			int THREAD = int.MaxValue;
			data0.get("THREAD", ref THREAD);

			// Same rule as in action: a slot never keeps the inner-thread code 3.
			if (cons == "L" && THREAD == 3)
				THREAD = 2;

			normdata = Main.drillNormData();

			data0.get("DIN_TYPE",  ref type);

			/*
			 * Keine gleichen Normbohrtypen erlaubt.
			 */
			keyArr = new object[0];
			// An empty string is put in front of the norm keys so that "" (no type) counts as
			// valid. Any other unknown type becomes "M". For example, "" stays "", and an unknown
			// type that is not in the keys becomes "M". If the norm data has no keys at all, the
			// type is kept.
			normdata.getKeyList(ref keyArr);
			keyAL  = new System.Collections.ArrayList(keyArr);

			if (keyAL.Count > 0)
				keyAL.Insert(0, "");

			if (keyAL != null && keyAL.Count > 0 && keyAL.IndexOf(type) == -1)
				type = "M";

			/*
			 * Auswahlliste fuer Durchmesser f,M,G,i bestimmen
			 */
			thd_list = new string[0];

			keyArr = new object[0];
			// Available sizes for the validated type. The array stays empty when the type has
			// none.
			keyArr = Main.drillNdLst(type);

			if (keyArr != null && keyArr.Length > 0)
			{
				keyAL = new System.Collections.ArrayList(keyArr);
				thd_list = new string[keyAL.Count];
				keyAL.CopyTo(thd_list, 0);
			}

			/*
			 * Bohrungsdaten
			 */
			double D = 0;
			data0.get("D",  ref D);

			double B = 0;
			data0.get("B",  ref B);

			// Width never drops below the diameter, even before the thread-specific diameter is
			// applied.
			B = Math.Max(B, D);

			double T = 0;
			data0.get("Y",  ref T);

			int AXIS = 0;
			data0.get("AXIS",  ref AXIS);

			int VIEW = int.MaxValue;
			data0.get("VIEW", ref VIEW);

			int TXTGEN = int.MaxValue;
			data0.get("TXTGEN", ref TXTGEN);

			/*
			 * Normnummer und Gewindewerte pruefen.
			 */
			key0.set(new object[] {"DIN", type});
			nd = "";
			data0.get(key0, ref nd);

			if (thd_list.Length > 0 && Array.IndexOf(thd_list, nd) == -1)
				nd = thd_list[0];

			string top_norm = "";
			data0.get("TOP_NRM",  ref top_norm);

			// Despite its name, this array lists the thread codes that have a norm (1 to 4). It is
			// compared with THREAD, not with VIEW.
			int[] view_mode = new int[] {1, 2, 3, 4};

			key0.set(new object[] {type, "SINK"});
			SINK_list = new string[0];
			if (normdata != null)
				normdata.get(key0, ref SINK_list);

			// "CYL" and "CON" always survive. A norm name is kept only with a thread code from 1
			// to 4 and when it appears in the sink list of the current type. Otherwise TOP_NRM is
			// cleared.
			if ((top_norm == "CYL") || (top_norm == "CON"))
			{
			}
			else if (Array.IndexOf(view_mode, THREAD) == -1 || SINK_list == null || SINK_list.Length == 0 || Array.IndexOf(SINK_list, top_norm) == -1)
				top_norm = "";

			string bot_norm = "";
			data0.get("BOT_NRM", ref bot_norm);

			// A blind hole ("G") cannot have a bottom countersink, so its bottom norm is always
			// dropped.
			if (cons == "G")
				bot_norm = "";

			if ((bot_norm == "CYL") || (bot_norm == "CON"))
			{
			}
			else if (view_mode.Length == 0 || Array.IndexOf(view_mode, THREAD) == -1 || SINK_list == null || SINK_list.Length == 0 || Array.IndexOf(SINK_list, bot_norm) == -1)
				bot_norm = "";


			/*
			 * Anzeigeeinheit abfragen
			 */
			lUnit drw_unit_lu = lUnit.kUnitMilli;
			drw_unit_lu = Main.acadUnitGet();
			Main.lunits();

			/*
			 * Norm Senkung Angaben holen
			 * 
			 */
			Ename sink_norm_e = new Ename();
			key0.set(new object[] {"*HZ_DRILL*", "ORIG"});
			Main.cfgGet(key0, ref sink_norm_e);

			/*
			 * Reset Werte schreiben
			 */
			data0.set("B", B);
			// The normalized values are written into data0 before the generators below read it.
			// Empty norms become null.
			data0.set("TOP_NRM", (top_norm.Length > 0) ? top_norm : null);
			data0.set("BOT_NRM", (bot_norm.Length > 0) ? bot_norm : null);
			data0.set("THREAD", THREAD);

			string order = "";

			// objKey results 3 and 4 of the generated hole are compared. When they are equal, the
			// stored ORDER is shown; otherwise the order is fetched with objOrderGet.
			DataItem odata = Main.drillGen1(data0, "DRILL");
			string wdest = Main.objKey(odata, 3);
			string worig = Main.objKey(odata, 4);
			if (wdest == worig)
				Main.cfgGet(new object[] {"*HZ_DRILL*", "ORDER"}, ref order);
			else
				Ath.objOrderGet(ref order, odata);

			/*
			 * Label holen.
			 */
			obj_label.Text = Main.objLabelHeader(Main.cfgGet("*HZ_DRILL*"));

			/*
			 * Top Label holen.
			 */
			string label_top = "";

			// Top and bottom article labels are looked up only when that side has a norm set.
			odata = Main.drillGen1(data0, "TOP");
			if (top_norm.Length > 0)
			{
				wdest = Main.objKey(odata, 3);
				worig = Main.objKey(odata, 4);

				if (wdest == worig)
					Main.cfgGet(new object[] {"*HZ_DRILL*", "BST_TOP"}, ref label_top);
				else
					Ath.objOrderGet(ref label_top, odata);
			}

			/**
			 * Bot Label holen.
			 */
			string label_bot = "";

			odata = Main.drillGen1(data0, "BOT");
			if (bot_norm.Length > 0)
			{
				wdest = Main.objKey(odata, 3);
				worig = Main.objKey(odata, 4);

				if (wdest == worig)
					Main.cfgGet(new object[] {"*HZ_DRILL*", "BST_BOT"}, ref label_bot);
				else
					Ath.objOrderGet(ref label_bot, odata);
			}

			/*
			 * Reset Werte schreiben
			 */
			data0.set("ORDER",   (order.Length > 0)     ? order     : null);
			data0.set("BST_TOP", (label_top.Length > 0) ? label_top : null);
			data0.set("BST_BOT", (label_bot.Length > 0) ? label_bot : null);

			/*
			 * Wert an Dlg uebergeben.
			 */
			lbl_order.Text = (order.Length > 0)     ? order     : "";
			lbl_bst_top.Text = (label_top.Length > 0) ? label_top : "";
			lbl_bst_bot.Text = (label_bot.Length > 0) ? label_bot : "";

			/*
			 * Wenn Bohrung geschnitten wird, der Kernbohrung entsprechend,
			 * wenn nicht geschnitten wird, der Gewindebohrung entsprechend
			 */
			double ND_I = 0;

			// Thread codes 1, 2 and 4 take D from the norm table column for the chosen fit. The
			// inner thread (3) takes D from "Kern" and D1 from the plain size. Code 0 keeps the
			// entered diameter and clears the size. Any other code leaves D1 at 0.
			if (THREAD == 0)
			{
				ND_I   = D;
				B      = Math.Max(B, D);
				nd     = "";
			}
			else if (THREAD == 1)
			{
			    D      = Main.drillDiameter(type, nd, "Fein");
				ND_I   = D;
				B      = Math.Max(D, B);
			}
			else if (THREAD == 2)
			{
				D      = Main.drillDiameter(type, nd, "Mittel");
				ND_I   = D;
				B      = Math.Max(D, B);
			}
			else if (THREAD == 4)
			{
				D      = Main.drillDiameter(type, nd, "GROB");
				ND_I   = D;
				B      = Math.Max(D, B);
			}
			else if (THREAD == 3)
			{
				D      = Main.drillDiameter(type, nd, "Kern");
				ND_I   = Main.drillDiameter(type, nd, "");
				B      = Math.Max(D, B);
			}

			// D, D1, B and ND are stored in their normalized form, so the next read in action sees
			// norm-derived diameters.
			data0.set("D", D);
			data0.set("D1", ND_I);
			data0.set("B", B);
			data0.set("ND", nd);

			/*
			 * Ermittele Tiefe der Bohrung
			 */
			double G = double.MaxValue;
			data0.get("YG", ref G);

			// The thread-depth limit is T minus max(D, D1)·tan 30°/2, about T − 0.2887·max(D, D1).
			// For example, T = 20 and D = 10 give 17.113. A missing YG takes this value, a larger
			// one is cut to it, and a negative result becomes 0.
			double tmp_g = T - Math.Max(D, ND_I) * Math.Sin(Main.gRad(30)) / (2 * Math.Cos(Main.gRad(30)));

			if (G == double.MaxValue)
				 G = tmp_g;

			G = Math.Max(0, Math.Min(G, tmp_g));

			/*
			 * Wert an Dlg uebergeben.
			 */
			// in Objekt speichern.
			data0.set("YG", G);


			/*
			 * Top Seite
			 */
			double TOP_D = 0;
			data0.get("TOP_D", ref TOP_D);

			// The top countersink diameter is never below the larger of the two hole diameters. A
			// missing angle defaults to π/2.
			TOP_D = Math.Max(Math.Max(D, ND_I), TOP_D);

			double TOP_A = double.MaxValue;
			if (!data0.get("TOP_A", ref TOP_A))
				TOP_A = Math.PI / 2;

			// TOP_Y comes from the per-type depth {"T_TOP", type} and stays double.MaxValue when
			// there is none. The checks against MaxValue further down treat that as "no depth".
			key0.set(new object[] {"T_TOP", type});
			double TOP_Y = double.MaxValue;
			data0.get(key0, ref TOP_Y);

			data0.set("TOP_Y", TOP_Y);

			/*
			 * Wert an Dlg uebergeben.
			 */
			data0.set("TOP_D", TOP_D);
			data0.set("TOP_A", TOP_A);

			/*
			 * Bot Seite
			 */
			double BOT_D = 0;
			data0.get("BOT_D", ref BOT_D);

			// The bottom side uses the same diameter floor and π/2 angle default. BOT_Y starts at
			// 0 rather than MaxValue when no per-type depth exists.
			BOT_D = Math.Max(Math.Max(D, ND_I), BOT_D);

			double BOT_A = 0;
			if (!data0.get("BOT_A", ref BOT_A))
				BOT_A = Math.PI / 2;

			key0.set(new object[] {"T_BOT", type});
			double BOT_Y = 0;
			data0.get(key0, ref BOT_Y);

			data0.set("BOT_Y", BOT_Y);

			/*
			 * Wert an Dlg uebergeben.
			 */
			data0.set("BOT_D", BOT_D);
			data0.set("BOT_A", BOT_A);

			// Buttons freigeben, wenn nicht im Subdlg.
			btn_hz_zt.Enabled = !isSubDlg();

			/*
			 * Wenn Bohrungstyp Grundbohrung ist.
			 */
			if (cons == "G")
			{
				radio_ground.Checked	= true;
				tb_hz_b.Enabled			= false;
				btn_hz_zb.Enabled		= false;

				radio_i_thread.Enabled = true;

				if (THREAD == 0)
					radio_top_nrm.Enabled = false;
				else
					radio_top_nrm.Enabled = true;

				radio_bot_not.Enabled = false;
				radio_bot_nrm.Enabled = false;
				radio_bot_cyl.Enabled = false;
				radio_bot_con.Enabled = false;
			}
			/* 
			 * Wenn Bohrungstyp Durchgangsbohrung ist.
			 */
			else if (cons == "D")
			{
				radio_hole.Checked		= true;
				tb_hz_b.Enabled			= false;
				btn_hz_zb.Enabled		= false;

				radio_i_thread.Enabled = true;

				if (THREAD == 0)
					radio_top_nrm.Enabled = false;
				else
					radio_top_nrm.Enabled = true;

				radio_bot_not.Enabled = true;
				// The bottom norm radio needs a thread norm. A later check may still disable it
				// when the sink list is empty.
				radio_bot_nrm.Enabled = (THREAD == 0) ? false : true;
				radio_bot_cyl.Enabled = true;
				radio_bot_con.Enabled = true;
			}
			/*
			 * Wenn Bohrungstyp Langloch ist.
			 */
			else if (cons == "L")
			{
				radio_long.Checked		= true;
				tb_hz_b.Enabled			= true;
				btn_hz_zb.Enabled		= !isSubDlg();

				radio_i_thread.Enabled  = false;

				if (THREAD == 0)
					radio_top_nrm.Enabled = false;
				else
					radio_top_nrm.Enabled = true;

				radio_bot_not.Enabled = true;
				radio_bot_nrm.Enabled = (THREAD == 0) ? false : true;
				radio_bot_cyl.Enabled = true;
				radio_bot_con.Enabled = true;
			}


			/*
			 * Ansicht
			 */
			if (VIEW == 0)
                btn_view0.Checked = true;
			else if (VIEW == 1)
                btn_view1.Checked = true;
			else if (VIEW == 2)
                btn_view2.Checked = true;
			else if (VIEW == 3)
                btn_view3.Checked = true;
			else if (VIEW == 32)
                btn_view32.Checked = true;
			else if (VIEW == 33)
                btn_view33.Checked = true;
			else if (VIEW == 34)
                btn_view34.Checked = true;

			/*
			 * Achsen
			 */
			if      (AXIS == 1) chk_axis.Checked = true;
			else if (AXIS == 0) chk_axis.Checked = false;

			/*
			 * Ausgehend von den bisherigen Daten muss bestimmt werden, wie sich die Anordnung der Radio-Buttons darstellen
			 * soll und ob die Felder fuer die Senkung aktivieren sollen oder nicht.
			 */
			// Falls keine Bezugsnorm vorliegt.
			if (THREAD == 0)
			{
				radio_no_thread.Checked = true;
				tb_hz_d.Enabled = true;
				btn_hz_zd.Enabled = !isSubDlg();
			}
			// Wenn Bon-Shrauben-Norm vorliegt.
			else if (THREAD == 1)
			{	radio_f_thread.Checked = true;
				tb_hz_d.Enabled = false;
				btn_hz_zd.Enabled = false;
			}
			// Wenn Schrauben-Norm vorliegt.
			else if (THREAD == 2)
			{	
				radio_m_thread.Checked = true;
				tb_hz_d.Enabled = false;
				btn_hz_zd.Enabled = false;
			}
			// Wenn Bohrer-Norm vorliegt.
			else if (THREAD == 4)
			{	radio_g_thread.Checked = true;
				tb_hz_d.Enabled = false;
				btn_hz_zd.Enabled = false;
			}
			// Wenn Gewindebohrer-Norm vorliegt.
			else if (THREAD == 3)
			{	radio_i_thread.Checked = true;
				tb_hz_d.Enabled = false;
				btn_hz_zd.Enabled = false;
			}

			// Wenn Gewindebohrung
			if (cons == "G" && THREAD == 3)
			{
				tb_hz_g.Enabled = true;
				tb_hz_g.setVal(G);

				if (Main.acadUnitGet() != lUnit.kUnitInch)
					lbl_g_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
				else
					lbl_g_unit.Text = "";

				btn_hz_zg.Enabled = !isSubDlg();
			}
			else
			{
				tb_hz_g.Enabled = false;
				tb_hz_g.Text = "";
				lbl_g_unit.Text = "";

				btn_hz_zg.Enabled = false;
			}

			key0.set(new object[] {type, "SINK"} );
			SINK_list = new string[0];

			if (normdata != null)
				normdata.get(key0, ref SINK_list);

			cb_din_top.Items.Clear();

			// This overrides the choice made in the hole-type branches: the top norm radio is
			// enabled whenever the current type has any countersink norms.
			if (SINK_list != null && SINK_list.Length > 0)
				radio_top_nrm.Enabled = true;
			else
				radio_top_nrm.Enabled = false;

			/*
			 * Zylindrisch Senkung
			 */
			if (top_norm == "CYL")
			{	radio_top_cyl.Checked					= true;
				athModalPopup_Check1.InternalCheckBox.Checked	= true;

				cb_din_top.Enabled							= false;
				tb_t_top.Enabled							= true;

				tb_t_top.setFormat( (drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
				tb_t_top.setVal(TOP_Y);
				btn_z_top.Enabled							= !isSubDlg();

				lbl_zwk_top.Text							= "";
				lbl_v_top.Text								= "";

				tb_d_top.Enabled							= true;

				tb_d_top.setFormat( (drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
				tb_d_top.setVal(TOP_D);
				btn_zd_top.Enabled							= !isSubDlg();

				tb_a_top.Enabled							= false;
				tb_a_top.Text								= "";
				lbl_atxt_top.Enabled						= false;
			}
			/*
			 * Konische Senkung
			 */
			else if (top_norm == "CON")
			{	radio_top_con.Checked					= true;
				athModalPopup_Check1.InternalCheckBox.Checked	= true;

				cb_din_top.Enabled							= false;
				tb_t_top.Enabled							= true;
				
				tb_t_top.setFormat( (drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
				tb_t_top.setVal(TOP_Y);
				btn_z_top.Enabled							= !isSubDlg();

				lbl_zwk_top.Text							= "";
				lbl_v_top.Text								= "";

				tb_a_top.Enabled							= true;
				tb_a_top.setVal(TOP_A);

				btn_zd_top.Enabled							= false;

				tb_d_top.Enabled							= false;
				tb_d_top.Text								= "";
				lbl_atxt_top.Enabled						= true;
			}
			/*
			 *  Sonstige (Norm) Senkung
			 */
			else if (top_norm.Length > 0)
			{	radio_top_nrm.Checked						= true;
				athModalPopup_Check1.InternalCheckBox.Checked	= true;

				cb_din_top.Enabled							= true;

				din_top_values_okay							= false;
				din_top_values_okay							= Main.strMatch(top_norm, "DIN974*");

				if (din_top_values_okay)
				{	tb_t_top.Enabled						= true;
					btn_z_top.Enabled						= !isSubDlg();
				}
				else
				{	tb_t_top.Text							= "";
					tb_t_top.Enabled						= false;
					btn_z_top.Enabled						= false;
				}

				key0.set(new object[] {type, "SINK"});
				SINK_list = new string[0];

				if (normdata != null)
					normdata.get(key0, ref SINK_list);

				/*
				 * Eintraege auflisten.
				 */
				if (top_norm.Length > 0)
				{
					int SINK_idx = 0;

					// Fills the list in sink-list order, which the din_top branch relies on. Each
					// entry is the ISO name plus the label. The ISO part is blanked when it equals
					// the label, so for ISO "X" and label "X" the entry reads "    X".
					for (SINK_idx = 0; SINK_idx < SINK_list.Length; SINK_idx++)
					{
						// Wert holen
						DataItem ndata = new DataItem();

						ndata.set("TYPE", "DIN");
						ndata.set("GRP", "DIN00074");
						ndata.set("NAM", SINK_list[SINK_idx]);

						string iso    = "";
						string label0 = "";

						iso    = Main.normDinIso(ndata);

						label0 = Main.normMsgTxt(ndata, "LABEL");
						
						if (iso == label0)
							iso = "";

						label0 = iso + "    " + label0;

						cb_din_top.Items.Insert(SINK_idx, label0);
					}

					/*
					 * Selektierten Index bestimmen und ausgehend davon Wert holen.
					 */
					sink_item = new DataItem();
					int row_idx = int.MaxValue;

					string[] sink_keys = new string[0];

					key0.set(new object[] {type, "SINK"});
					if (normdata != null)
						normdata.get(key0, ref sink_keys);

					// Finds the current norm in the list. If it is not there, the first row is
					// selected. Setting SelectedIndex fires the combobox handler, but the running
					// flag blocks it.
					if (sink_keys != null && sink_keys.Length > 0)
						row_idx = Array.IndexOf(sink_keys, top_norm);

					sink_item.set("TYPE", "DIN");
					sink_item.set("GRP", "DIN00074");
					sink_item.set("NAM", top_norm);

					string tcont0 = "";
					string tcont1 = "";

					tcont0 = Main.normMsgTxt(sink_item, "REM");
					tcont1 = Main.normMsgTxt(sink_item, "USE");

					tcont0 = tcont0 + " " + tcont1;

					string[] tobj_stack = new string[0];

					// The norm's object path is extended with the size and "DATA" to fetch its
					// value row, and the last number in the row is the default depth. For example,
					// path [p1, p2] becomes [p1, p2, nd, "DATA"]; values [a, b, c] give c.
					Main.normObjStack(sink_item, ref tobj_stack);

					object[] new_obj_stack = new object[tobj_stack.Length + 2];

					tobj_stack.CopyTo(new_obj_stack, 0);

					new_obj_stack[new_obj_stack.Length - 2] = nd;
					new_obj_stack[new_obj_stack.Length - 1] = "DATA";

					depth_values = new double[0];

					DataItem norm_item = Main.normGet(new_obj_stack);
					if (norm_item != null)
						norm_item.get(null, ref depth_values);

					double norm_t = double.MaxValue;
					if (depth_values != null && depth_values.Length > 0)
						norm_t = depth_values[depth_values.Length-1];

					// A stored depth wins when the norm allows editing. Otherwise the norm's
					// default, converted from millimetres to the drawing unit, is shown, but only
					// in an enabled box.
					if (TOP_Y != double.MaxValue && din_top_values_okay)
					{
						tb_t_top.setFormat((drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
						tb_t_top.setVal(TOP_Y);
					}
					else if (norm_t != double.MaxValue)
					{
						Main.acad_unit_cv(ref norm_t ,lUnit.kUnitMilli , drw_unit_lu);
						tb_t_top.setFormat((drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
						if (tb_t_top.Enabled)
							tb_t_top.setVal(norm_t);
					}

					if (row_idx != -1 && row_idx != int.MaxValue)
						cb_din_top.SelectedIndex = row_idx;
					else
						cb_din_top.SelectedIndex = 0;

					lbl_zwk_top.Text = tcont0;

					sink0_error = "";

					lbl_v_top.Text = "";
					// With a default depth and an editable norm, the hint shows it with two
					// decimals. Without norm data for a norm outside "DIN974*", the hint shows the
					// size followed by a "no countersink" message, which also becomes the error
					// label text.
					if (top_norm.Length > 0 && norm_t != double.MaxValue && din_top_values_okay)
					{
						string txt0 = "";
						string txt1 = "";
						string txt2 = "";

						txt0 = Main.msgGet("NRM1020", "Vorgabetiefe");

						Main.cplRtoS(ref txt1, norm_t, lFormat.kFormatDecimal, 2);
						txt2 = Main.msgGet("NRM1004", "mm");

						lbl_v_top.Text = txt0 + " " + txt1 + " " + txt2;
					}
					else if (top_norm.Length > 0 && norm_t == double.MaxValue && din_top_values_okay == false)
					{
						sink0_error = nd + " " + Main.msgGet("ATH_HLBZ_044", "Keine Senkung");
						lbl_v_top.Text = nd + " " + Main.msgGet("ATH_HLBZ_044", "Keine Senkung");
					}
					else
						lbl_v_top.Text = "";

					tb_a_top.Text = "";
					tb_a_top.Enabled = false;
					lbl_atxt_top.Enabled = false;

					tb_d_top.Text = "";
					tb_d_top.Enabled = false;
					btn_zd_top.Enabled = false;
				}
			}
			/*	
			 * Keine Senkung
			 */
			else
			{	radio_top_not.Checked							= true;
				athModalPopup_Check1.InternalCheckBox.Checked	= false;
				cb_din_top.Enabled								= false;

				tb_t_top.Text									= "";
				tb_t_top.Enabled								= false;
				btn_z_top.Enabled								= false;
				lbl_zwk_top.Text								= "";
				lbl_v_top.Text									= "";

				tb_a_top.Text									= "";
				tb_a_top.Enabled								= false;
				lbl_atxt_top.Enabled							= false;

				tb_d_top.Text									= "";
				tb_d_top.Enabled								= false;
				btn_zd_top.Enabled								= false;
			}
			/*
			 * Norm Senkung Btn frei geben.
			 */
			if ((top_norm.Length > 0) && top_norm != "CYL" && top_norm != "CON")
				btn_bst_top.Enabled = true;
			else
				btn_bst_top.Enabled = false;

			/*******************************************************
			 *    Radio Button Unterseite aushaendigen
			 ********************************************************/
			key0.set(new object[] {type, "SINK"});

			SINK_list = new string[0];

			if (normdata != null)
				normdata.get(key0, ref SINK_list);

			/*
			 * Die Unterseite einer Grundbohrung kann keine Senkung aus NormTeilen haben
			 */
			if (cons != "G")
				radio_bot_nrm.Enabled = (SINK_list != null && SINK_list.Length > 0);

			cb_din_bot.Items.Clear();

			/*
			 * Zylindrisch Senkung
			 */
			if (bot_norm == "CYL")
			{	radio_bot_cyl.Checked							= true;
				athModalPopup_Check2.InternalCheckBox.Checked	= true;
				cb_din_bot.Enabled								= false;

				tb_t_bot.Enabled								= true;

				tb_t_bot.setFormat( (drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
				tb_t_bot.setVal(BOT_Y);
				btn_z_bot.Enabled								= !isSubDlg();

				lbl_zwk_bot.Text								= "";
				lbl_v_bot.Text									= "";

				tb_d_bot.Enabled								= true;
				
				tb_d_bot.setFormat( (drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
				tb_d_bot.setVal(BOT_D);
				btn_zd_bot.Enabled								= !isSubDlg();

				tb_a_bot.Enabled								= false;
				tb_a_bot.Text									= "";
				lbl_atxt_bot.Enabled							= false;
			}
			/*
			 * Konische Senkung
			 */
			else if (bot_norm == "CON")
			{	radio_bot_con.Checked							= true;
				athModalPopup_Check2.InternalCheckBox.Checked	= true;
				cb_din_bot.Enabled								= false;

				tb_t_bot.Enabled								= true;

				tb_t_bot.setFormat( (drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
				tb_t_bot.setVal(BOT_Y);
				btn_z_bot.Enabled								= !isSubDlg();

				lbl_zwk_bot.Text								= "";
				lbl_v_bot.Text									= "";

				tb_a_bot.Enabled								= true;
				tb_a_bot.setVal(BOT_A);

				btn_zd_bot.Enabled								= false;

				tb_d_bot.Enabled								= false;
				tb_d_bot.Text									= "";
				lbl_atxt_bot.Enabled							= true;
			}
			/*
			 *  Sonstige (Norm) Senkung
			 */
			else if (bot_norm.Length > 0)
			{
				radio_bot_nrm.Checked						= true;
				athModalPopup_Check2.InternalCheckBox.Checked	= true;
				cb_din_bot.Enabled							= true;

				din_bot_values_okay							= false;
				din_bot_values_okay							= Main.strMatch(bot_norm, "DIN974*");

				if (bot_norm.Length > 0 && din_bot_values_okay)
				{	
					tb_t_bot.Enabled						= true;
					btn_z_bot.Enabled						= !isSubDlg();
				}
				else
				{	tb_t_bot.Text							= "";
					tb_t_bot.Enabled						= false;
					btn_z_bot.Enabled						= false;
				}

				key0.set(new object[] {type, "SINK"});
				SINK_list = new string[0];

				if (normdata != null)
					normdata.get(key0, ref SINK_list);

				// The bottom list is built only when the sink list is non-empty.
				if (bot_norm.Length > 0 && SINK_list != null && SINK_list.Length > 0)
				{
					/*
					 * Eintraege auflisten.
					 */
					for (int SINK_idx = 0; SINK_idx < SINK_list.Length; SINK_idx++)
					{
						// Wert holen
						DataItem ndata = new DataItem();

						ndata.set("TYPE", "DIN");
						ndata.set("GRP", "DIN00074");
						ndata.set("NAM", SINK_list[SINK_idx]);

						string iso    = "";
						string label0 = "";

						iso    = Main.normDinIso(ndata);

						label0 = Main.normMsgTxt(ndata, "LABEL");
						
						if (iso == label0)
							iso = "";

						label0 = iso + "    " + label0;

						cb_din_bot.Items.Insert(SINK_idx, label0);
					}

					/*
					 * Selektierten Index bestimmen und ausgehend davon Wert holen.
					 */
					sink_item = new DataItem();
					int row_idx = int.MaxValue;

					string[] sink_keys = new string[0];

					key0.set(new object[] {type, "SINK"});
					if (normdata != null)
						normdata.get(key0, ref sink_keys);

					if (sink_keys != null && sink_keys.Length > 0)
						row_idx = Array.IndexOf(sink_keys, bot_norm);

					sink_item.set("TYPE", "DIN");
					sink_item.set("GRP", "DIN00074");
					sink_item.set("NAM", bot_norm);

					string tcont0 = "";
					string tcont1 = "";

					tcont0 = Main.normMsgTxt(sink_item, "REM");
					tcont1 = Main.normMsgTxt(sink_item, "USE");

					tcont0 = tcont0 + " " + tcont1;

					string[] tobj_stack = new string[0];

					Main.normObjStack(sink_item, ref tobj_stack);

					object[] new_obj_stack = new object[tobj_stack.Length + 2];

					tobj_stack.CopyTo(new_obj_stack, 0);

					new_obj_stack[new_obj_stack.Length - 2] = nd;
					new_obj_stack[new_obj_stack.Length - 1] = "DATA";

					depth_values = new double[0];

					DataItem norm_item = Main.normGet(new_obj_stack);
					if (norm_item != null)
						norm_item.get(null, ref depth_values);

					double norm_t = double.MaxValue;
					if (depth_values != null && depth_values.Length > 0)
						norm_t = depth_values[depth_values.Length-1];

					if (bot_norm.Length > 0 && din_bot_values_okay)
					{
						tb_t_bot.Enabled = true;
						btn_z_bot.Enabled = !isSubDlg();
					}
					else
					{
						tb_t_bot.Text = "";
						tb_t_bot.Enabled = false;
						btn_z_bot.Enabled = false;
					}

					if (BOT_Y != double.MaxValue && din_bot_values_okay)
					{
						tb_t_bot.setFormat((drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
						tb_t_bot.setVal(BOT_Y);
					}
					else if (norm_t != double.MaxValue)
					{
						Main.acad_unit_cv(ref norm_t ,lUnit.kUnitMilli , drw_unit_lu);
						tb_t_bot.setFormat((drw_unit_lu == lUnit.kUnitInch) ? lFormat.kFormatFractional : lFormat.kFormatDecimal);
						if (tb_t_bot.Enabled)
							tb_t_bot.setVal(norm_t);
					}

					if (row_idx != -1 && row_idx != int.MaxValue)
						cb_din_bot.SelectedIndex = row_idx;
					else
						cb_din_bot.SelectedIndex = 0;

					lbl_zwk_bot.Text = tcont0;

					// This clears any message set by the top side, so when a bottom norm list is
					// built, the error label reflects the bottom side only.
					sink0_error = "";

					lbl_v_bot.Text = "";
					if (bot_norm.Length > 0 && norm_t != double.MaxValue  && din_bot_values_okay)
					{
						string txt0 = "";
						string txt1 = "";
						string txt2 = "";

						txt0 = Main.msgGet("NRM1020", "Vorgabetiefe");

						Main.cplRtoS(ref txt1, norm_t, lFormat.kFormatDecimal, 2);
						txt2 = Main.msgGet("NRM1004", "mm");

						lbl_v_bot.Text = txt0 + " " + txt1 + " " + txt2;
					}
					else if (bot_norm.Length > 0 && norm_t == double.MaxValue && din_bot_values_okay == false)
					{
						sink0_error = nd + " " + Main.msgGet("ATH_HLBZ_044", "Keine Senkung");
						lbl_v_bot.Text = nd + " " + Main.msgGet("ATH_HLBZ_044", "Keine Senkung");
					}
					else
						lbl_v_bot.Text = "";

					tb_a_bot.Text = "";
					tb_a_bot.Enabled = false;
					lbl_atxt_bot.Enabled = false;

					tb_d_bot.Enabled = false;
					tb_d_bot.Text = "";
					btn_zd_bot.Enabled = false;
				}
			}
			/*	
			 * Keine Senkung
			 */
			else
			{	radio_bot_not.Checked							= true;
				athModalPopup_Check2.InternalCheckBox.Checked	= false;
				cb_din_bot.Enabled								= false;

				tb_t_bot.Text									= "";
				tb_t_bot.Enabled								= false;
				btn_z_bot.Enabled								= false;

				lbl_zwk_bot.Text								= "";
				lbl_v_bot.Text									= "";

				tb_a_bot.Text									= "";
				tb_a_bot.Enabled								= false;
				lbl_atxt_bot.Enabled							= false;

				tb_d_bot.Text									= "";
				tb_d_bot.Enabled								= false;
				btn_zd_bot.Enabled								= false;
			}

			/*
			 * Norm Senkung Btn frei geben.
			 */
			if (bot_norm.Length > 0 && bot_norm != "CYL" && bot_norm != "CON")
				btn_bst_bot.Enabled = true;
			else
				btn_bst_bot.Enabled = false;

			/** 
			* Fehleranzeige
			*/
			if (sink0_error != "")
			{
				lbl_sink_error.Text = sink0_error;
			}
			else
				lbl_sink_error.Text = "";

			/*
			 * Senkung Popup pruefen
			 */
			string sink_mode = "";
			// Reapplies the popup state after the check boxes above were set, so the expanded
			// popup always matches SINK_MODE.
			Main.cfgGet(new object[] {"*DRILL*", "SINK_MODE"}, ref sink_mode);

			switch (sink_mode)
			{
				case "TOP":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
					break;
				case "BOT":
					athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
					break;
				default:
					athFlowLayoutForPopup1.CloseAll();
					break;
			}

			// FehlerString bei Ueberbestimmungen.
			string infoTxtString = "";
			string infoTxtViewString = "";
			// A non-empty view info text disables OK, so the dialog cannot be confirmed while that
			// message is shown.
			infoTxtString = Ath.infoText("DRILL");
			infoTxtViewString = Ath.infoTextView("DRILL");
			infoTxt.Text = infoTxtString;
			infoTxtView.Text = infoTxtViewString;

			if (infoTxtString.Length > 0)
				infoTxt.Visible = true;
			else
				infoTxt.Visible = false;

			if (infoTxtViewString.Length > 0)
				infoTxtView.Visible = true;
			else
				infoTxtView.Visible = false;

			if (infoTxtViewString.Length > 0)
				btn_OK.Enabled = false;
			else
				btn_OK.Enabled = true;

			/*
			 * Unit Labels holen
			 */
			lbl_d_unit.Text =
			lbl_b_unit.Text =
			lbl_t_unit.Text = "";

			// Edit Prop holen.
			if (THREAD == 0)
			{
				cplEditProp edit_prop = new cplEditProp();
				edit_prop.format = (lFormat)getFormat();
				edit_prop.prec = 2;
				edit_prop.type = cplTextBox.type.kFloat;
				edit_prop.flag = 71;

				tb_hz_d.setEditFlags(edit_prop);
				tb_hz_d.setLUnits(lUnit.kUnitMilli, Main.acadUnitGet());
				tb_hz_b.setEditFlags(edit_prop);
				tb_hz_b.setLUnits(lUnit.kUnitMilli, Main.acadUnitGet());
				tb_hz_t.setEditFlags(edit_prop);
				tb_hz_t.setLUnits(lUnit.kUnitMilli, Main.acadUnitGet());
				tb_hz_d.setVal(D);
				tb_hz_b.setVal(B);
				tb_hz_t.setVal(T);

				if (Main.acadUnitGet() != lUnit.kUnitInch)
				{
					lbl_b_unit.Text =
					lbl_d_unit.Text =
					lbl_t_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
				}
			}
			else
			{
				// Durchmesser und Breite mit Ins Unit darstelllen
				key0.set(new object[] {type, "INSUNIT"});
				lUnit drw_insunits = lUnit.kUnitUnknown;
				if (normdata != null)
					normdata.get(key0, ref drw_insunits);

				cplEditProp edit_prop = new cplEditProp();
				edit_prop.type = cplTextBox.type.kFloat;
				edit_prop.flag = 7;

				if (drw_insunits == lUnit.kUnitInch)
				{
					edit_prop.prec = 4;
					tb_hz_d.setEditFlags(edit_prop);
					tb_hz_d.setFormat(lFormat.kFormatFractional);
					tb_hz_d.setLUnits(lUnit.kUnitMilli, lUnit.kUnitInch);
					tb_hz_d.setVal(D);

					tb_hz_b.setEditFlags(edit_prop);
					tb_hz_b.setFormat(lFormat.kFormatFractional);
					tb_hz_b.setLUnits(lUnit.kUnitMilli, lUnit.kUnitInch);
					tb_hz_b.setVal(B);
				}
				else
				{
					edit_prop.prec = 2;
					tb_hz_d.setEditFlags(edit_prop);
					tb_hz_d.setFormat(lFormat.kFormatDecimal);
					tb_hz_d.setLUnits(lUnit.kUnitMilli, lUnit.kUnitMilli);
					tb_hz_d.setVal(D);
					lbl_d_unit.Text = Main.acad_unit_sh(lUnit.kUnitMilli);

					tb_hz_b.setEditFlags(edit_prop);
					tb_hz_b.setFormat(lFormat.kFormatDecimal);
					tb_hz_b.setLUnits(lUnit.kUnitMilli, lUnit.kUnitMilli);
					tb_hz_b.setVal(B);
					lbl_b_unit.Text = Main.acad_unit_sh(lUnit.kUnitMilli);
				}

				/*
				 * Tiefe mit Anzeigeeinheit darstellen.
				 */
				tb_hz_t.setVal(T);
				if (Main.acadUnitGet() != lUnit.kUnitInch)
				{
					lbl_t_unit.Text = Main.acad_unit_sh(Main.acadUnitGet());
				}
			}
			/*
			 * Wert an cfg uebergaben
			 */
			Main.cfgSet("*HZ_DRILL*", data0);

			/*
			 * Repraesentation
			 */
			Matrix3d viewTrafo = new Matrix3d();
			// View codes 0, 32, 2 and 34 rotate the preview with setToSRM, using point (1, 1, 1)
			// and 3π/2. Every other code uses the identity.
			switch (VIEW)
			{   case 0:
				case 32:
				case 2:
				case 34: viewTrafo.setToSRM(new Point3d(1.0, 1.0, 1.0), Math.PI * 3 / 2);
						 break;
				default: viewTrafo.setToIdentity();
						 break;
			}
			// Two temporary arrays carry the hole data and the display settings (COORD = 1 and the
			// matrix) to the image builder. Both are closed once the display list is built.
			DtaFilePointer fp0 = DtaFilePointer.open(DtaType.K_ARRAY, DtaFilePointer.kReadWrite);
			fp0.set(null, data0);

			DtaFilePointer fp2 = DtaFilePointer.open(DtaType.K_ARRAY, DtaFilePointer.kReadWrite);
			key0.set("COORD");
			fp2.set(key0, 1);
			key0.set("MTX");
			fp2.set(key0, viewTrafo);


			pb_img.gdx().clear();
			pb_img.gdx().AddDisplayList 
			(Main.gdx_image_by_type("DRILL", fp0, fp2));
			
			pb_img.zoomExtents();

			DtaFilePointer.close(ref fp0);
			DtaFilePointer.close(ref fp2);

			btn_object.Enabled = !isSubDlg();

			// Removing the preset is possible only when stored properties for "*DRILL*" have at
			// least one key.
			DataItem tline = Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*DRILL*"});
			object[] keyArr_ = new object[0];
			if (tline != null)
				tline.getKeyList(ref keyArr_);

			btn_preset_rem.Enabled = (keyArr_.Length == 0) ? false : true;

			/*
			 * TabPage setting
			 */
			Ename ent = new Ename();
			// fp1 is opened only while an object is edited. The name and product system labels
			// read from it in either case.
			DtaFilePointer fp1 = new DtaFilePointer();
			if (Main.editObj(ref ent, "DRILL"))
			{
				fp1 = DtaFilePointer.open(DtaType.K_LIST, DtaFilePointer.kReadWrite, ent, null);
			}

			lbl_name.setTxt(fp1);
			lbl_prodsys.setTxt(fp1);

			string label = "";

			// The admin tab label and order come directly from the generators, without the stored
			// ORDER shortcut used above.
			tline = Main.drillGen(data0);

			lbl_label.Text = Main.objLabel(tline);

			string order2 = "";

			tline = Main.drillGen1(data0, "DRILL");
			Ath.objOrderGet(ref order2, tline);

			lbl_order2.Text = order2;

			DtaFilePointer.close(ref fp1);

			/*
			 * Hier Listbox und Combobox belegen.Sowie die Checkbutton
			 * und Radiobuttons richtig setzen.
			 */
			key0.set(new object[] {"*HZ_DRILL*", "ND"});
			string thread_nd = "";
			Main.cfgGet(key0, ref thread_nd);

			key0.set(new object[] {"*HZ_DRILL*", "DIN_TYPE"});
			string thread_type = type;
			Main.cfgGet(key0, ref thread_type);

			// Tatsaechlicher NormTyp aus normobj.ini
            string sel_thread_type = "";
			if (thread_type == "M")
			{
				string[] m_tf_list = new string[0];

				keyArr_ = new object[0];
				keyArr_ = Main.drillNdLst("M");

				if (keyArr_ != null && keyArr_.Length > 0)
				{
					m_tf_list = new string[keyArr_.Length];
					keyArr_.CopyTo(m_tf_list, 0);
				}

				if (m_tf_list != null && m_tf_list.Length > 0 && Array.IndexOf(m_tf_list, thread_nd) != -1)
					sel_thread_type = "M";
				else
					sel_thread_type = "MS";
			}
			else
				sel_thread_type = thread_type;

			/*
			 * Listbox List1 Norm Auswahl Auflisten.
			 */
			lb_norm.Items.Clear();
			int row_idx_lb = -1;

			keyArr_ = new object[0];
			normdata.getKeyList(ref keyArr_);

			// The list box gets one label per norm key, at the key's own index. The "norm" branch
			// in action maps the selected index back to the key in that same way.
			for (int i = 0; i < keyArr_.Length; i++)
			{
				if (keyArr_[i].GetType() == typeof(string))
				{
					key0.set(new object[] {keyArr_[i].ToString(), "LABEL"});
					label = "";
					if (normdata != null)
						normdata.get(key0, ref label);

					label = Main.bezGet(label);

					lb_norm.Items.Insert(i, label);

					if (sel_thread_type == keyArr_[i].ToString())
						row_idx_lb = i;
				}
			}

			/*
			 * Combobox
			 */
			int row_idx_cb = -1;
			key0.set(sel_thread_type);

			// The list and the size combobox are enabled only when the norm data has an entry for
			// the resolved type. Otherwise both are disabled and the sizes are emptied.
			if (normdata.get(key0) != null)
			{
				lb_norm.Enabled = true;

				if (row_idx_lb != -1)
					lb_norm.SelectedIndex = row_idx_lb;

				cb_nd.Enabled = true;
				cb_nd.Items.Clear();

				keyArr_ = new object[0];
				keyArr_ = Main.drillNdLst(sel_thread_type);

				if (keyArr_ != null && keyArr_.Length > 0)
				{
					for (int i = 0; i < keyArr_.Length; i++)
					{
						if (keyArr_[i].GetType() == typeof(string))
						{
							cb_nd.Items.Insert(i, keyArr_[i].ToString());
							if (thread_nd == keyArr_[i].ToString())
								row_idx_cb = i;
						}
					}
				}

				if (row_idx_cb != -1)
					cb_nd.SelectedIndex = row_idx_cb;
			}
			else
			{	lb_norm.Enabled = false;
				cb_nd.Enabled = false;
				cb_nd.Items.Clear();
			}

			// Schatten beenden.
			m_defaults_is_running = false;
		}
		#endregion

		#region The Generated code
		/// <summary>
		/// Stores the chosen tab as MODE so that DlgInit reopens it. Switching to the countersink
		/// tab also reapplies the popup state.
		/// </summary>
		private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataKey k0 = new DataKey();
			m_lastSel = TabCtrl.SelectedIndex;

			switch (TabCtrl.SelectedIndex)
			{	case 0: 
					k0.set(new object[]{"*DRILL*", "MODE"});
					Main.cfgSet(k0, "MAIN");
					break;

				case 1:
					k0.set(new object[]{"*DRILL*", "MODE"});
					Main.cfgSet(k0, "SINK");

					string sink_mode = "";
					Main.cfgGet(new object[] {"*DRILL*", "SINK_MODE"}, ref sink_mode);

					switch (sink_mode)
					{
						case "TOP":
							athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
							break;
						case "BOT":
							athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
							break;
						default:
							athFlowLayoutForPopup1.CloseAll();
							break;
					}
					break;

				case 2:
					k0.set(new object[]{"*DRILL*", "MODE"});
					Main.cfgSet(k0, "ADMIN");
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// OK and Cancel both reset MODE to "MAIN", so the next DlgInit starts on the first tab.
		/// </summary>
		private void btn_OK_Click(object sender, EventArgs e)
		{
			// Mode auf MAIN setzen
			Main.cfgSet(new object[]{"*DRILL*", "MODE"}, "MAIN");
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			// Mode auf MAIN setzen
			Main.cfgSet(new object[]{"*DRILL*", "MODE"}, "MAIN");

		}
		
		/// <summary>
		/// Refreshes every control from the config after the favourites control restores a stored
		/// state.
		/// </summary>
		private void athFavoritCtrl1_RestoreBtn_Click_1(object sender, EventArgs e)
		{
			defaults();
		}

		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Bereinigen aller verwendeten Ressourcen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer component container before handing off to the base class.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrillDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.gb_data = new System.Windows.Forms.GroupBox();
            this.lbl_g_unit = new System.Windows.Forms.Label();
            this.lbl_t_unit = new System.Windows.Forms.Label();
            this.lbl_b_unit = new System.Windows.Forms.Label();
            this.lbl_d_unit = new System.Windows.Forms.Label();
            this.tb_hz_g = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_hz_t = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_hz_b = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_hz_d = new QuavaNorSharp.Controls.cplTextBox();
            this.btn_hz_zg = new System.Windows.Forms.Button();
            this.btn_hz_zt = new System.Windows.Forms.Button();
            this.btn_hz_zb = new System.Windows.Forms.Button();
            this.btn_hz_zd = new System.Windows.Forms.Button();
            this.gb_bst = new System.Windows.Forms.GroupBox();
            this.lbl_order = new System.Windows.Forms.Label();
            this.btn_bst = new System.Windows.Forms.Button();
            this.gb_thread = new System.Windows.Forms.GroupBox();
            this.lbl_sink_error = new System.Windows.Forms.Label();
            this.cb_nd = new System.Windows.Forms.ComboBox();
            this.lb_norm = new System.Windows.Forms.ListBox();
            this.radio_i_thread = new System.Windows.Forms.RadioButton();
            this.radio_g_thread = new System.Windows.Forms.RadioButton();
            this.radio_m_thread = new System.Windows.Forms.RadioButton();
            this.radio_f_thread = new System.Windows.Forms.RadioButton();
            this.radio_no_thread = new System.Windows.Forms.RadioButton();
            this.gb_typ = new System.Windows.Forms.GroupBox();
            this.radio_long = new System.Windows.Forms.RadioButton();
            this.radio_hole = new System.Windows.Forms.RadioButton();
            this.radio_ground = new System.Windows.Forms.RadioButton();
            this.tab_sink = new System.Windows.Forms.TabPage();
            this.athFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.athModalPopup_Check1 = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.lbl_v_top = new QuavaNorSharp.Controls.CplScrollLabel();
            this.radio_top_not = new System.Windows.Forms.RadioButton();
            this.lbl_bst_top = new System.Windows.Forms.Label();
            this.lbl_atxt_top = new System.Windows.Forms.Label();
            this.tb_a_top = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_t_top = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_d_top = new QuavaNorSharp.Controls.cplTextBox();
            this.btn_bst_top = new System.Windows.Forms.Button();
            this.btn_z_top = new System.Windows.Forms.Button();
            this.btn_zd_top = new System.Windows.Forms.Button();
            this.lbl_zwk_top = new System.Windows.Forms.Label();
            this.cb_din_top = new QuavaNorSharp.Controls.CplComboBox();
            this.radio_top_con = new System.Windows.Forms.RadioButton();
            this.radio_top_cyl = new System.Windows.Forms.RadioButton();
            this.radio_top_nrm = new System.Windows.Forms.RadioButton();
            this.athModalPopup_Check2 = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.lbl_v_bot = new QuavaNorSharp.Controls.CplScrollLabel();
            this.radio_bot_not = new System.Windows.Forms.RadioButton();
            this.lbl_bst_bot = new System.Windows.Forms.Label();
            this.lbl_atxt_bot = new System.Windows.Forms.Label();
            this.tb_a_bot = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_t_bot = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_d_bot = new QuavaNorSharp.Controls.cplTextBox();
            this.btn_bst_bot = new System.Windows.Forms.Button();
            this.btn_z_bot = new System.Windows.Forms.Button();
            this.btn_zd_bot = new System.Windows.Forms.Button();
            this.lbl_zwk_bot = new System.Windows.Forms.Label();
            this.cb_din_bot = new QuavaNorSharp.Controls.CplComboBox();
            this.radio_bot_con = new System.Windows.Forms.RadioButton();
            this.radio_bot_cyl = new System.Windows.Forms.RadioButton();
            this.radio_bot_nrm = new System.Windows.Forms.RadioButton();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.btn_preset_rem = new System.Windows.Forms.Button();
            this.btn_reset = new System.Windows.Forms.Button();
            this.gb_prop = new System.Windows.Forms.GroupBox();
            this.lbl_folder = new System.Windows.Forms.Label();
            this.lbl_name = new QuavaNorSharp.Controls.CplNameLabel();
            this.lbl_order2 = new System.Windows.Forms.Label();
            this.lbl_label = new QuavaNorSharp.Controls.CplScrollLabel();
            this.lbl_prodsys = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.lbl100 = new System.Windows.Forms.Label();
            this.btn_preset = new System.Windows.Forms.Button();
            this.btn_object = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_restore = new System.Windows.Forms.Button();
            this.chk_axis = new System.Windows.Forms.CheckBox();
            this.pb_img = new QuavaNorSharp.Controls.CplDisplayImage();
            this.btn_txtgen = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.btn_layer = new QuavaNorSharp.Controls.CplLayerButton();
            this.btn_view32 = new System.Windows.Forms.RadioButton();
            this.btn_view2 = new System.Windows.Forms.RadioButton();
            this.btn_view34 = new System.Windows.Forms.RadioButton();
            this.btn_view3 = new System.Windows.Forms.RadioButton();
            this.btn_view33 = new System.Windows.Forms.RadioButton();
            this.btn_view0 = new System.Windows.Forms.RadioButton();
            this.btn_view1 = new System.Windows.Forms.RadioButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.obj_label = new QuavaNorSharp.Controls.CplScrollLabel();
            this.athFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl();
            this.infoTxt = new QuavaNorSharp.Controls.CplErrorMsg();
            this.infoTxtView = new QuavaNorSharp.Controls.CplErrorMsg();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb_data.SuspendLayout();
            this.gb_bst.SuspendLayout();
            this.gb_thread.SuspendLayout();
            this.gb_typ.SuspendLayout();
            this.tab_sink.SuspendLayout();
            this.athFlowLayoutForPopup1.SuspendLayout();
            this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check1.SuspendLayout();
            this.athModalPopup_Check2.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check2.SuspendLayout();
            this.tab_admin.SuspendLayout();
            this.gb_prop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit();
            this.gb1.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(557, 512);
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
            this.TabCtrl.Controls.Add(this.tab_sink);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(382, 18);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(405, 491);
            this.TabCtrl.TabIndex = 10;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.gb_data);
            this.tab_main.Controls.Add(this.gb_bst);
            this.tab_main.Controls.Add(this.gb_thread);
            this.tab_main.Controls.Add(this.gb_typ);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(397, 465);
            this.tab_main.TabIndex = 0;
            this.tab_main.Tag = "tab_main";
            this.tab_main.Text = "Bohrung";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // gb_data
            // 
            this.gb_data.Controls.Add(this.lbl_g_unit);
            this.gb_data.Controls.Add(this.lbl_t_unit);
            this.gb_data.Controls.Add(this.lbl_b_unit);
            this.gb_data.Controls.Add(this.lbl_d_unit);
            this.gb_data.Controls.Add(this.tb_hz_g);
            this.gb_data.Controls.Add(this.tb_hz_t);
            this.gb_data.Controls.Add(this.tb_hz_b);
            this.gb_data.Controls.Add(this.tb_hz_d);
            this.gb_data.Controls.Add(this.btn_hz_zg);
            this.gb_data.Controls.Add(this.btn_hz_zt);
            this.gb_data.Controls.Add(this.btn_hz_zb);
            this.gb_data.Controls.Add(this.btn_hz_zd);
            this.gb_data.Location = new System.Drawing.Point(11, 324);
            this.gb_data.Name = "gb_data";
            this.gb_data.Size = new System.Drawing.Size(380, 134);
            this.gb_data.TabIndex = 3;
            this.gb_data.TabStop = false;
            this.gb_data.Tag = "gb_data";
            this.gb_data.Text = "Abmaße";
            // 
            // lbl_g_unit
            // 
            this.lbl_g_unit.Location = new System.Drawing.Point(298, 110);
            this.lbl_g_unit.Name = "lbl_g_unit";
            this.lbl_g_unit.Size = new System.Drawing.Size(35, 13);
            this.lbl_g_unit.TabIndex = 11;
            this.lbl_g_unit.Tag = "lbl_g_unit";
            this.lbl_g_unit.Text = "mm";
            // 
            // lbl_t_unit
            // 
            this.lbl_t_unit.Location = new System.Drawing.Point(298, 81);
            this.lbl_t_unit.Name = "lbl_t_unit";
            this.lbl_t_unit.Size = new System.Drawing.Size(35, 13);
            this.lbl_t_unit.TabIndex = 10;
            this.lbl_t_unit.Tag = "lbl_t_unit";
            this.lbl_t_unit.Text = "mm";
            // 
            // lbl_b_unit
            // 
            this.lbl_b_unit.Location = new System.Drawing.Point(298, 53);
            this.lbl_b_unit.Name = "lbl_b_unit";
            this.lbl_b_unit.Size = new System.Drawing.Size(35, 13);
            this.lbl_b_unit.TabIndex = 9;
            this.lbl_b_unit.Tag = "lbl_b_unit";
            this.lbl_b_unit.Text = "mm";
            // 
            // lbl_d_unit
            // 
            this.lbl_d_unit.Location = new System.Drawing.Point(298, 24);
            this.lbl_d_unit.Name = "lbl_d_unit";
            this.lbl_d_unit.Size = new System.Drawing.Size(35, 13);
            this.lbl_d_unit.TabIndex = 8;
            this.lbl_d_unit.Tag = "lbl_d_unit";
            this.lbl_d_unit.Text = "mm";
            // 
            // tb_hz_g
            // 
            this.tb_hz_g.Location = new System.Drawing.Point(177, 107);
            this.tb_hz_g.Name = "tb_hz_g";
            this.tb_hz_g.Size = new System.Drawing.Size(85, 20);
            this.tb_hz_g.TabIndex = 7;
            this.tb_hz_g.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_hz_g.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_g_Validating);
            // 
            // tb_hz_t
            // 
            this.tb_hz_t.Location = new System.Drawing.Point(177, 79);
            this.tb_hz_t.Name = "tb_hz_t";
            this.tb_hz_t.Size = new System.Drawing.Size(85, 20);
            this.tb_hz_t.TabIndex = 5;
            this.tb_hz_t.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_hz_t.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_t_Validating);
            // 
            // tb_hz_b
            // 
            this.tb_hz_b.Location = new System.Drawing.Point(177, 50);
            this.tb_hz_b.Name = "tb_hz_b";
            this.tb_hz_b.Size = new System.Drawing.Size(85, 20);
            this.tb_hz_b.TabIndex = 3;
            this.tb_hz_b.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_hz_b.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_b_Validating);
            // 
            // tb_hz_d
            // 
            this.tb_hz_d.Location = new System.Drawing.Point(177, 21);
            this.tb_hz_d.Name = "tb_hz_d";
            this.tb_hz_d.Size = new System.Drawing.Size(85, 20);
            this.tb_hz_d.TabIndex = 1;
            this.tb_hz_d.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_hz_d.Validating += new System.ComponentModel.CancelEventHandler(this.tb_hz_d_Validating);
            // 
            // btn_hz_zg
            // 
            this.btn_hz_zg.Location = new System.Drawing.Point(14, 105);
            this.btn_hz_zg.Name = "btn_hz_zg";
            this.btn_hz_zg.Size = new System.Drawing.Size(105, 23);
            this.btn_hz_zg.TabIndex = 6;
            this.btn_hz_zg.Tag = "btn_hz_zg";
            this.btn_hz_zg.Text = "Gewindetiefe <";
            this.btn_hz_zg.UseVisualStyleBackColor = true;
            this.btn_hz_zg.Click += new System.EventHandler(this.btn_hz_zg_Click);
            // 
            // btn_hz_zt
            // 
            this.btn_hz_zt.Location = new System.Drawing.Point(14, 77);
            this.btn_hz_zt.Name = "btn_hz_zt";
            this.btn_hz_zt.Size = new System.Drawing.Size(105, 23);
            this.btn_hz_zt.TabIndex = 4;
            this.btn_hz_zt.Tag = "btn_hz_zt";
            this.btn_hz_zt.Text = "Tiefe <";
            this.btn_hz_zt.UseVisualStyleBackColor = true;
            this.btn_hz_zt.Click += new System.EventHandler(this.btn_hz_zt_Click);
            // 
            // btn_hz_zb
            // 
            this.btn_hz_zb.Location = new System.Drawing.Point(14, 48);
            this.btn_hz_zb.Name = "btn_hz_zb";
            this.btn_hz_zb.Size = new System.Drawing.Size(105, 23);
            this.btn_hz_zb.TabIndex = 2;
            this.btn_hz_zb.Tag = "btn_hz_zb";
            this.btn_hz_zb.Text = "Breite <";
            this.btn_hz_zb.UseVisualStyleBackColor = true;
            this.btn_hz_zb.Click += new System.EventHandler(this.btn_hz_zb_Click);
            // 
            // btn_hz_zd
            // 
            this.btn_hz_zd.Location = new System.Drawing.Point(14, 19);
            this.btn_hz_zd.Name = "btn_hz_zd";
            this.btn_hz_zd.Size = new System.Drawing.Size(105, 23);
            this.btn_hz_zd.TabIndex = 0;
            this.btn_hz_zd.Tag = "btn_hz_zd";
            this.btn_hz_zd.Text = "Durchmesser <";
            this.btn_hz_zd.UseVisualStyleBackColor = true;
            this.btn_hz_zd.Click += new System.EventHandler(this.btn_hz_zd_Click);
            // 
            // gb_bst
            // 
            this.gb_bst.Controls.Add(this.lbl_order);
            this.gb_bst.Controls.Add(this.btn_bst);
            this.gb_bst.Location = new System.Drawing.Point(10, 271);
            this.gb_bst.Name = "gb_bst";
            this.gb_bst.Size = new System.Drawing.Size(381, 47);
            this.gb_bst.TabIndex = 2;
            this.gb_bst.TabStop = false;
            // 
            // lbl_order
            // 
            this.lbl_order.Location = new System.Drawing.Point(175, 20);
            this.lbl_order.Name = "lbl_order";
            this.lbl_order.Size = new System.Drawing.Size(200, 13);
            this.lbl_order.TabIndex = 1;
            this.lbl_order.Text = "123";
            // 
            // btn_bst
            // 
            this.btn_bst.Location = new System.Drawing.Point(15, 15);
            this.btn_bst.Name = "btn_bst";
            this.btn_bst.Size = new System.Drawing.Size(105, 23);
            this.btn_bst.TabIndex = 0;
            this.btn_bst.Tag = "btn_bst";
            this.btn_bst.Text = "Artikel";
            this.btn_bst.UseVisualStyleBackColor = true;
            this.btn_bst.Click += new System.EventHandler(this.btn_bst_Click);
            // 
            // gb_thread
            // 
            this.gb_thread.Controls.Add(this.lbl_sink_error);
            this.gb_thread.Controls.Add(this.cb_nd);
            this.gb_thread.Controls.Add(this.lb_norm);
            this.gb_thread.Controls.Add(this.radio_i_thread);
            this.gb_thread.Controls.Add(this.radio_g_thread);
            this.gb_thread.Controls.Add(this.radio_m_thread);
            this.gb_thread.Controls.Add(this.radio_f_thread);
            this.gb_thread.Controls.Add(this.radio_no_thread);
            this.gb_thread.Location = new System.Drawing.Point(8, 110);
            this.gb_thread.Name = "gb_thread";
            this.gb_thread.Size = new System.Drawing.Size(383, 155);
            this.gb_thread.TabIndex = 1;
            this.gb_thread.TabStop = false;
            this.gb_thread.Tag = "gb_thread";
            this.gb_thread.Text = "Gewinde";
            // 
            // lbl_sink_error
            // 
            this.lbl_sink_error.Location = new System.Drawing.Point(177, 130);
            this.lbl_sink_error.Name = "lbl_sink_error";
            this.lbl_sink_error.Size = new System.Drawing.Size(200, 13);
            this.lbl_sink_error.TabIndex = 7;
            this.lbl_sink_error.Text = "sink_error";
            // 
            // cb_nd
            // 
            this.cb_nd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_nd.FormattingEnabled = true;
            this.cb_nd.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.cb_nd.Location = new System.Drawing.Point(180, 104);
            this.cb_nd.Name = "cb_nd";
            this.cb_nd.Size = new System.Drawing.Size(197, 21);
            this.cb_nd.TabIndex = 6;
            this.cb_nd.SelectedIndexChanged += new System.EventHandler(this.cb_nd_SelectedIndexChanged);
            // 
            // lb_norm
            // 
            this.lb_norm.FormattingEnabled = true;
            this.lb_norm.Location = new System.Drawing.Point(180, 15);
            this.lb_norm.Name = "lb_norm";
            this.lb_norm.Size = new System.Drawing.Size(197, 82);
            this.lb_norm.TabIndex = 5;
            this.lb_norm.SelectedIndexChanged += new System.EventHandler(this.lb_norm_SelectedIndexChanged);
            // 
            // radio_i_thread
            // 
            this.radio_i_thread.AutoSize = true;
            this.radio_i_thread.Location = new System.Drawing.Point(15, 111);
            this.radio_i_thread.Name = "radio_i_thread";
            this.radio_i_thread.Size = new System.Drawing.Size(92, 17);
            this.radio_i_thread.TabIndex = 4;
            this.radio_i_thread.TabStop = true;
            this.radio_i_thread.Tag = "radio_i_thread";
            this.radio_i_thread.Text = "Innengewinde";
            this.radio_i_thread.UseVisualStyleBackColor = true;
            this.radio_i_thread.Click += new System.EventHandler(this.radio_i_thread_Click);
            // 
            // radio_g_thread
            // 
            this.radio_g_thread.AutoSize = true;
            this.radio_g_thread.Location = new System.Drawing.Point(15, 88);
            this.radio_g_thread.Name = "radio_g_thread";
            this.radio_g_thread.Size = new System.Drawing.Size(105, 17);
            this.radio_g_thread.TabIndex = 3;
            this.radio_g_thread.TabStop = true;
            this.radio_g_thread.Tag = "radio_g_thread";
            this.radio_g_thread.Text = "Durchgang  grob";
            this.radio_g_thread.UseVisualStyleBackColor = true;
            this.radio_g_thread.Click += new System.EventHandler(this.radio_g_thread_Click);
            // 
            // radio_m_thread
            // 
            this.radio_m_thread.AutoSize = true;
            this.radio_m_thread.Location = new System.Drawing.Point(15, 65);
            this.radio_m_thread.Name = "radio_m_thread";
            this.radio_m_thread.Size = new System.Drawing.Size(105, 17);
            this.radio_m_thread.TabIndex = 2;
            this.radio_m_thread.TabStop = true;
            this.radio_m_thread.Tag = "radio_m_thread";
            this.radio_m_thread.Text = "Durchgang mittel";
            this.radio_m_thread.UseVisualStyleBackColor = true;
            this.radio_m_thread.Click += new System.EventHandler(this.radio_m_thread_Click);
            // 
            // radio_f_thread
            // 
            this.radio_f_thread.AutoSize = true;
            this.radio_f_thread.Location = new System.Drawing.Point(15, 42);
            this.radio_f_thread.Name = "radio_f_thread";
            this.radio_f_thread.Size = new System.Drawing.Size(98, 17);
            this.radio_f_thread.TabIndex = 1;
            this.radio_f_thread.TabStop = true;
            this.radio_f_thread.Tag = "radio_f_thread";
            this.radio_f_thread.Text = "Durchgang fein";
            this.radio_f_thread.UseVisualStyleBackColor = true;
            this.radio_f_thread.Click += new System.EventHandler(this.radio_f_thread_Click);
            // 
            // radio_no_thread
            // 
            this.radio_no_thread.AutoSize = true;
            this.radio_no_thread.Location = new System.Drawing.Point(15, 19);
            this.radio_no_thread.Name = "radio_no_thread";
            this.radio_no_thread.Size = new System.Drawing.Size(79, 17);
            this.radio_no_thread.TabIndex = 0;
            this.radio_no_thread.TabStop = true;
            this.radio_no_thread.Tag = "radio_no_thread";
            this.radio_no_thread.Text = "Kein Bezug";
            this.radio_no_thread.UseVisualStyleBackColor = true;
            this.radio_no_thread.Click += new System.EventHandler(this.radio_no_thread_Click);
            // 
            // gb_typ
            // 
            this.gb_typ.Controls.Add(this.radio_long);
            this.gb_typ.Controls.Add(this.radio_hole);
            this.gb_typ.Controls.Add(this.radio_ground);
            this.gb_typ.Location = new System.Drawing.Point(9, 8);
            this.gb_typ.Name = "gb_typ";
            this.gb_typ.Size = new System.Drawing.Size(382, 96);
            this.gb_typ.TabIndex = 0;
            this.gb_typ.TabStop = false;
            this.gb_typ.Tag = "gb_typ";
            this.gb_typ.Text = "Typ";
            // 
            // radio_long
            // 
            this.radio_long.AutoSize = true;
            this.radio_long.Location = new System.Drawing.Point(15, 65);
            this.radio_long.Name = "radio_long";
            this.radio_long.Size = new System.Drawing.Size(69, 17);
            this.radio_long.TabIndex = 2;
            this.radio_long.TabStop = true;
            this.radio_long.Tag = "radio_long";
            this.radio_long.Text = "Langloch";
            this.radio_long.UseVisualStyleBackColor = true;
            this.radio_long.Click += new System.EventHandler(this.radio_long_Click);
            // 
            // radio_hole
            // 
            this.radio_hole.AutoSize = true;
            this.radio_hole.Location = new System.Drawing.Point(15, 42);
            this.radio_hole.Name = "radio_hole";
            this.radio_hole.Size = new System.Drawing.Size(122, 17);
            this.radio_hole.TabIndex = 1;
            this.radio_hole.TabStop = true;
            this.radio_hole.Tag = "radio_hole";
            this.radio_hole.Text = "Durchgangsbohrung";
            this.radio_hole.UseVisualStyleBackColor = true;
            this.radio_hole.Click += new System.EventHandler(this.radio_hole_Click);
            // 
            // radio_ground
            // 
            this.radio_ground.AutoSize = true;
            this.radio_ground.Location = new System.Drawing.Point(15, 19);
            this.radio_ground.Name = "radio_ground";
            this.radio_ground.Size = new System.Drawing.Size(93, 17);
            this.radio_ground.TabIndex = 0;
            this.radio_ground.TabStop = true;
            this.radio_ground.Tag = "radio_ground";
            this.radio_ground.Text = "Grundbohrung";
            this.radio_ground.UseVisualStyleBackColor = true;
            this.radio_ground.Click += new System.EventHandler(this.radio_ground_Click);
            // 
            // tab_sink
            // 
            this.tab_sink.Controls.Add(this.athFlowLayoutForPopup1);
            this.tab_sink.Location = new System.Drawing.Point(4, 22);
            this.tab_sink.Name = "tab_sink";
            this.tab_sink.Padding = new System.Windows.Forms.Padding(3);
            this.tab_sink.Size = new System.Drawing.Size(397, 465);
            this.tab_sink.TabIndex = 1;
            this.tab_sink.Tag = "tab_sink";
            this.tab_sink.Text = "Senkung";
            this.tab_sink.UseVisualStyleBackColor = true;
            // 
            // athFlowLayoutForPopup1
            // 
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check1);
            this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check2);
            this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 6);
            this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
            this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(385, 498);
            this.athFlowLayoutForPopup1.TabIndex = 0;
            this.athFlowLayoutForPopup1.WrapContents = false;
            // 
            // athModalPopup_Check1
            // 
            this.athModalPopup_Check1.AutoSize = true;
            this.athModalPopup_Check1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check1.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup_Check1.InternalButton
            // 
            this.athModalPopup_Check1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.athModalPopup_Check1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check1.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check1.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(352, 23);
            this.athModalPopup_Check1.InternalButton.TabIndex = 0;
            this.athModalPopup_Check1.InternalButton.Tag = "intBtn_top";
            this.athModalPopup_Check1.InternalButton.Text = "Senkung oben";
            this.athModalPopup_Check1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalButton.Click += new System.EventHandler(this.athModalPopup1_InternalButton_Click);
            // 
            // athModalPopup_Check1.InternalCheckBox
            // 
            this.athModalPopup_Check1.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check1.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check1.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check1.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check1.InternalCheckBox.Tag = "mode3";
            this.athModalPopup_Check1.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup1_InternalCheckBox_CheckedChanged);
            // 
            // athModalPopup_Check1.InternalGroupBox
            // 
            this.athModalPopup_Check1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_v_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_not);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_bst_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_atxt_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.tb_a_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.tb_t_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.tb_d_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.btn_bst_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.btn_z_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.btn_zd_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_zwk_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.cb_din_top);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_con);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_cyl);
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.radio_top_nrm);
            this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(373, 226);
            this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check1.InternalGroupBox.Visible = false;
            this.athModalPopup_Check1.Location = new System.Drawing.Point(3, 3);
            this.athModalPopup_Check1.Name = "athModalPopup_Check1";
            this.athModalPopup_Check1.Size = new System.Drawing.Size(388, 255);
            this.athModalPopup_Check1.TabIndex = 0;
            // 
            // lbl_v_top
            // 
            this.lbl_v_top.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_v_top.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_v_top.Location = new System.Drawing.Point(200, 134);
            this.lbl_v_top.Name = "lbl_v_top";
            this.lbl_v_top.ReadOnly = true;
            this.lbl_v_top.Size = new System.Drawing.Size(158, 13);
            this.lbl_v_top.TabIndex = 14;
            this.lbl_v_top.Tag = "";
            this.lbl_v_top.Text = "123";
            // 
            // radio_top_not
            // 
            this.radio_top_not.AutoSize = true;
            this.radio_top_not.Checked = true;
            this.radio_top_not.Location = new System.Drawing.Point(9, 15);
            this.radio_top_not.Name = "radio_top_not";
            this.radio_top_not.Size = new System.Drawing.Size(52, 17);
            this.radio_top_not.TabIndex = 0;
            this.radio_top_not.TabStop = true;
            this.radio_top_not.Tag = "radio_top_not";
            this.radio_top_not.Text = "Keine";
            this.radio_top_not.UseVisualStyleBackColor = true;
            this.radio_top_not.CheckedChanged += new System.EventHandler(this.radio_top_not_Click);
            // 
            // lbl_bst_top
            // 
            this.lbl_bst_top.Location = new System.Drawing.Point(117, 191);
            this.lbl_bst_top.Name = "lbl_bst_top";
            this.lbl_bst_top.Size = new System.Drawing.Size(241, 13);
            this.lbl_bst_top.TabIndex = 13;
            this.lbl_bst_top.Tag = "";
            this.lbl_bst_top.Text = "123";
            // 
            // lbl_atxt_top
            // 
            this.lbl_atxt_top.Location = new System.Drawing.Point(34, 162);
            this.lbl_atxt_top.Name = "lbl_atxt_top";
            this.lbl_atxt_top.Size = new System.Drawing.Size(70, 14);
            this.lbl_atxt_top.TabIndex = 10;
            this.lbl_atxt_top.Tag = "lbl_atxt_top";
            this.lbl_atxt_top.Text = "Winkel";
            // 
            // tb_a_top
            // 
            this.tb_a_top.Location = new System.Drawing.Point(120, 160);
            this.tb_a_top.Name = "tb_a_top";
            this.tb_a_top.Size = new System.Drawing.Size(75, 20);
            this.tb_a_top.TabIndex = 11;
            this.tb_a_top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_a_top.Validating += new System.ComponentModel.CancelEventHandler(this.tb_a_top_Validating);
            // 
            // tb_t_top
            // 
            this.tb_t_top.Location = new System.Drawing.Point(120, 131);
            this.tb_t_top.Name = "tb_t_top";
            this.tb_t_top.Size = new System.Drawing.Size(75, 20);
            this.tb_t_top.TabIndex = 9;
            this.tb_t_top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_t_top.Validating += new System.ComponentModel.CancelEventHandler(this.tb_t_top_Validating);
            // 
            // tb_d_top
            // 
            this.tb_d_top.Location = new System.Drawing.Point(120, 102);
            this.tb_d_top.Name = "tb_d_top";
            this.tb_d_top.Size = new System.Drawing.Size(75, 20);
            this.tb_d_top.TabIndex = 7;
            this.tb_d_top.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_d_top.Validating += new System.ComponentModel.CancelEventHandler(this.tb_d_top_Validating);
            // 
            // btn_bst_top
            // 
            this.btn_bst_top.Location = new System.Drawing.Point(9, 186);
            this.btn_bst_top.Name = "btn_bst_top";
            this.btn_bst_top.Size = new System.Drawing.Size(105, 23);
            this.btn_bst_top.TabIndex = 12;
            this.btn_bst_top.Tag = "btn_bst_top";
            this.btn_bst_top.Text = "Artikel ...";
            this.btn_bst_top.UseVisualStyleBackColor = true;
            this.btn_bst_top.Click += new System.EventHandler(this.btn_bst_top_Click);
            // 
            // btn_z_top
            // 
            this.btn_z_top.Location = new System.Drawing.Point(9, 129);
            this.btn_z_top.Name = "btn_z_top";
            this.btn_z_top.Size = new System.Drawing.Size(105, 23);
            this.btn_z_top.TabIndex = 8;
            this.btn_z_top.Tag = "btn_z_top";
            this.btn_z_top.Text = "Tiefe <";
            this.btn_z_top.UseVisualStyleBackColor = true;
            this.btn_z_top.Click += new System.EventHandler(this.btn_z_top_Click);
            // 
            // btn_zd_top
            // 
            this.btn_zd_top.Location = new System.Drawing.Point(9, 100);
            this.btn_zd_top.Name = "btn_zd_top";
            this.btn_zd_top.Size = new System.Drawing.Size(105, 23);
            this.btn_zd_top.TabIndex = 6;
            this.btn_zd_top.Tag = "btn_zd_top";
            this.btn_zd_top.Text = "Durchmesser <";
            this.btn_zd_top.UseVisualStyleBackColor = true;
            this.btn_zd_top.Click += new System.EventHandler(this.btn_zd_top_Click);
            // 
            // lbl_zwk_top
            // 
            this.lbl_zwk_top.Location = new System.Drawing.Point(6, 67);
            this.lbl_zwk_top.Name = "lbl_zwk_top";
            this.lbl_zwk_top.Size = new System.Drawing.Size(370, 26);
            this.lbl_zwk_top.TabIndex = 5;
            this.lbl_zwk_top.Tag = "";
            this.lbl_zwk_top.Text = "für Schrauben und Unterlegteile\r\n\r\n";
            // 
            // cb_din_top
            // 
            this.cb_din_top.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_din_top.FormattingEnabled = true;
            this.cb_din_top.Location = new System.Drawing.Point(9, 38);
            this.cb_din_top.Name = "cb_din_top";
            this.cb_din_top.Size = new System.Drawing.Size(349, 21);
            this.cb_din_top.TabIndex = 4;
            this.cb_din_top.Tag = "";
            this.cb_din_top.SelectedIndexChanged += new System.EventHandler(this.cb_din_top_SelectedIndexChanged);
            // 
            // radio_top_con
            // 
            this.radio_top_con.AutoSize = true;
            this.radio_top_con.Location = new System.Drawing.Point(251, 14);
            this.radio_top_con.Name = "radio_top_con";
            this.radio_top_con.Size = new System.Drawing.Size(63, 17);
            this.radio_top_con.TabIndex = 3;
            this.radio_top_con.TabStop = true;
            this.radio_top_con.Tag = "radio_top_con";
            this.radio_top_con.Text = "Konisch";
            this.radio_top_con.UseVisualStyleBackColor = true;
            this.radio_top_con.CheckedChanged += new System.EventHandler(this.radio_top_con_Click);
            // 
            // radio_top_cyl
            // 
            this.radio_top_cyl.AutoSize = true;
            this.radio_top_cyl.Location = new System.Drawing.Point(163, 14);
            this.radio_top_cyl.Name = "radio_top_cyl";
            this.radio_top_cyl.Size = new System.Drawing.Size(62, 17);
            this.radio_top_cyl.TabIndex = 2;
            this.radio_top_cyl.TabStop = true;
            this.radio_top_cyl.Tag = "radio_top_cyl";
            this.radio_top_cyl.Text = "Zylinder";
            this.radio_top_cyl.UseVisualStyleBackColor = true;
            this.radio_top_cyl.CheckedChanged += new System.EventHandler(this.radio_top_cyl_Click);
            // 
            // radio_top_nrm
            // 
            this.radio_top_nrm.AutoSize = true;
            this.radio_top_nrm.Location = new System.Drawing.Point(87, 14);
            this.radio_top_nrm.Name = "radio_top_nrm";
            this.radio_top_nrm.Size = new System.Drawing.Size(50, 17);
            this.radio_top_nrm.TabIndex = 1;
            this.radio_top_nrm.TabStop = true;
            this.radio_top_nrm.Tag = "radio_top_nrm";
            this.radio_top_nrm.Text = "Norm";
            this.radio_top_nrm.UseVisualStyleBackColor = true;
            this.radio_top_nrm.CheckedChanged += new System.EventHandler(this.radio_top_nrm_Click);
            // 
            // athModalPopup_Check2
            // 
            this.athModalPopup_Check2.AutoSize = true;
            this.athModalPopup_Check2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check2.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup_Check2.InternalButton
            // 
            this.athModalPopup_Check2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
            this.athModalPopup_Check2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check2.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check2.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check2.InternalButton.Size = new System.Drawing.Size(352, 23);
            this.athModalPopup_Check2.InternalButton.TabIndex = 0;
            this.athModalPopup_Check2.InternalButton.Tag = "intBtn_bot";
            this.athModalPopup_Check2.InternalButton.Text = "Senkung oben";
            this.athModalPopup_Check2.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalButton.Click += new System.EventHandler(this.athModalPopup2_InternalButton_Click);
            // 
            // athModalPopup_Check2.InternalCheckBox
            // 
            this.athModalPopup_Check2.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check2.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check2.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check2.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check2.InternalCheckBox.Tag = "mode3";
            this.athModalPopup_Check2.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check2.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup2_InternalCheckBox_CheckedChanged);
            // 
            // athModalPopup_Check2.InternalGroupBox
            // 
            this.athModalPopup_Check2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_v_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_not);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_bst_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_atxt_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.tb_a_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.tb_t_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.tb_d_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.btn_bst_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.btn_z_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.btn_zd_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.lbl_zwk_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.cb_din_bot);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_con);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_cyl);
            this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.radio_bot_nrm);
            this.athModalPopup_Check2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check2.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check2.InternalGroupBox.Size = new System.Drawing.Size(373, 226);
            this.athModalPopup_Check2.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check2.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check2.InternalGroupBox.Visible = false;
            this.athModalPopup_Check2.Location = new System.Drawing.Point(3, 264);
            this.athModalPopup_Check2.Name = "athModalPopup_Check2";
            this.athModalPopup_Check2.Size = new System.Drawing.Size(388, 255);
            this.athModalPopup_Check2.TabIndex = 1;
            // 
            // lbl_v_bot
            // 
            this.lbl_v_bot.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_v_bot.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_v_bot.Location = new System.Drawing.Point(200, 135);
            this.lbl_v_bot.Name = "lbl_v_bot";
            this.lbl_v_bot.ReadOnly = true;
            this.lbl_v_bot.Size = new System.Drawing.Size(158, 13);
            this.lbl_v_bot.TabIndex = 14;
            this.lbl_v_bot.Tag = "";
            this.lbl_v_bot.Text = "123";
            // 
            // radio_bot_not
            // 
            this.radio_bot_not.AutoSize = true;
            this.radio_bot_not.Checked = true;
            this.radio_bot_not.Location = new System.Drawing.Point(9, 15);
            this.radio_bot_not.Name = "radio_bot_not";
            this.radio_bot_not.Size = new System.Drawing.Size(52, 17);
            this.radio_bot_not.TabIndex = 0;
            this.radio_bot_not.TabStop = true;
            this.radio_bot_not.Tag = "radio_bot_not";
            this.radio_bot_not.Text = "Keine";
            this.radio_bot_not.UseVisualStyleBackColor = true;
            this.radio_bot_not.CheckedChanged += new System.EventHandler(this.radio_bot_not_Click);
            // 
            // lbl_bst_bot
            // 
            this.lbl_bst_bot.Location = new System.Drawing.Point(117, 192);
            this.lbl_bst_bot.Name = "lbl_bst_bot";
            this.lbl_bst_bot.Size = new System.Drawing.Size(190, 13);
            this.lbl_bst_bot.TabIndex = 13;
            this.lbl_bst_bot.Tag = "";
            this.lbl_bst_bot.Text = "123";
            // 
            // lbl_atxt_bot
            // 
            this.lbl_atxt_bot.Location = new System.Drawing.Point(34, 163);
            this.lbl_atxt_bot.Name = "lbl_atxt_bot";
            this.lbl_atxt_bot.Size = new System.Drawing.Size(70, 14);
            this.lbl_atxt_bot.TabIndex = 10;
            this.lbl_atxt_bot.Tag = "lbl_atxt_bot";
            this.lbl_atxt_bot.Text = "Winkel";
            // 
            // tb_a_bot
            // 
            this.tb_a_bot.Location = new System.Drawing.Point(120, 161);
            this.tb_a_bot.Name = "tb_a_bot";
            this.tb_a_bot.Size = new System.Drawing.Size(75, 20);
            this.tb_a_bot.TabIndex = 11;
            this.tb_a_bot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_a_bot.Validating += new System.ComponentModel.CancelEventHandler(this.tb_a_bot_Validating);
            // 
            // tb_t_bot
            // 
            this.tb_t_bot.Location = new System.Drawing.Point(120, 132);
            this.tb_t_bot.Name = "tb_t_bot";
            this.tb_t_bot.Size = new System.Drawing.Size(75, 20);
            this.tb_t_bot.TabIndex = 9;
            this.tb_t_bot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_t_bot.Validating += new System.ComponentModel.CancelEventHandler(this.tb_t_bot_Validating);
            // 
            // tb_d_bot
            // 
            this.tb_d_bot.Location = new System.Drawing.Point(120, 103);
            this.tb_d_bot.Name = "tb_d_bot";
            this.tb_d_bot.Size = new System.Drawing.Size(75, 20);
            this.tb_d_bot.TabIndex = 7;
            this.tb_d_bot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_d_bot.Validating += new System.ComponentModel.CancelEventHandler(this.tb_d_bot_Validating);
            // 
            // btn_bst_bot
            // 
            this.btn_bst_bot.Location = new System.Drawing.Point(9, 187);
            this.btn_bst_bot.Name = "btn_bst_bot";
            this.btn_bst_bot.Size = new System.Drawing.Size(105, 23);
            this.btn_bst_bot.TabIndex = 12;
            this.btn_bst_bot.Tag = "btn_bst_bot";
            this.btn_bst_bot.Text = "Artikel ...";
            this.btn_bst_bot.UseVisualStyleBackColor = true;
            this.btn_bst_bot.Click += new System.EventHandler(this.btn_bst_bot_Click);
            // 
            // btn_z_bot
            // 
            this.btn_z_bot.Location = new System.Drawing.Point(9, 130);
            this.btn_z_bot.Name = "btn_z_bot";
            this.btn_z_bot.Size = new System.Drawing.Size(105, 23);
            this.btn_z_bot.TabIndex = 8;
            this.btn_z_bot.Tag = "btn_z_bot";
            this.btn_z_bot.Text = "Tiefe <";
            this.btn_z_bot.UseVisualStyleBackColor = true;
            this.btn_z_bot.Click += new System.EventHandler(this.btn_z_bot_Click);
            // 
            // btn_zd_bot
            // 
            this.btn_zd_bot.Location = new System.Drawing.Point(9, 101);
            this.btn_zd_bot.Name = "btn_zd_bot";
            this.btn_zd_bot.Size = new System.Drawing.Size(105, 23);
            this.btn_zd_bot.TabIndex = 6;
            this.btn_zd_bot.Tag = "btn_zd_bot";
            this.btn_zd_bot.Text = "Durchmesser <";
            this.btn_zd_bot.UseVisualStyleBackColor = true;
            this.btn_zd_bot.Click += new System.EventHandler(this.btn_zd_bot_Click);
            // 
            // lbl_zwk_bot
            // 
            this.lbl_zwk_bot.Location = new System.Drawing.Point(6, 67);
            this.lbl_zwk_bot.Name = "lbl_zwk_bot";
            this.lbl_zwk_bot.Size = new System.Drawing.Size(370, 26);
            this.lbl_zwk_bot.TabIndex = 5;
            this.lbl_zwk_bot.Tag = "";
            this.lbl_zwk_bot.Text = "für Schrauben und Unterlegteile\r\n\r\n";
            // 
            // cb_din_bot
            // 
            this.cb_din_bot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_din_bot.FormattingEnabled = true;
            this.cb_din_bot.Items.AddRange(new object[] {
            "DIN 10",
            "DIN 11",
            "DIN 12"});
            this.cb_din_bot.Location = new System.Drawing.Point(9, 38);
            this.cb_din_bot.Name = "cb_din_bot";
            this.cb_din_bot.Size = new System.Drawing.Size(349, 21);
            this.cb_din_bot.TabIndex = 4;
            this.cb_din_bot.Tag = "";
            this.cb_din_bot.SelectedIndexChanged += new System.EventHandler(this.cb_din_bot_SelectedIndexChanged);
            // 
            // radio_bot_con
            // 
            this.radio_bot_con.AutoSize = true;
            this.radio_bot_con.Location = new System.Drawing.Point(251, 14);
            this.radio_bot_con.Name = "radio_bot_con";
            this.radio_bot_con.Size = new System.Drawing.Size(63, 17);
            this.radio_bot_con.TabIndex = 3;
            this.radio_bot_con.TabStop = true;
            this.radio_bot_con.Tag = "radio_bot_con";
            this.radio_bot_con.Text = "Konisch";
            this.radio_bot_con.UseVisualStyleBackColor = true;
            this.radio_bot_con.CheckedChanged += new System.EventHandler(this.radio_bot_con_Click);
            // 
            // radio_bot_cyl
            // 
            this.radio_bot_cyl.AutoSize = true;
            this.radio_bot_cyl.Location = new System.Drawing.Point(163, 14);
            this.radio_bot_cyl.Name = "radio_bot_cyl";
            this.radio_bot_cyl.Size = new System.Drawing.Size(62, 17);
            this.radio_bot_cyl.TabIndex = 2;
            this.radio_bot_cyl.TabStop = true;
            this.radio_bot_cyl.Tag = "radio_bot_cyl";
            this.radio_bot_cyl.Text = "Zylinder";
            this.radio_bot_cyl.UseVisualStyleBackColor = true;
            this.radio_bot_cyl.CheckedChanged += new System.EventHandler(this.radio_bot_cyl_Click);
            // 
            // radio_bot_nrm
            // 
            this.radio_bot_nrm.AutoSize = true;
            this.radio_bot_nrm.Location = new System.Drawing.Point(87, 14);
            this.radio_bot_nrm.Name = "radio_bot_nrm";
            this.radio_bot_nrm.Size = new System.Drawing.Size(50, 17);
            this.radio_bot_nrm.TabIndex = 1;
            this.radio_bot_nrm.TabStop = true;
            this.radio_bot_nrm.Tag = "radio_bot_nrm";
            this.radio_bot_nrm.Text = "Norm";
            this.radio_bot_nrm.UseVisualStyleBackColor = true;
            this.radio_bot_nrm.CheckedChanged += new System.EventHandler(this.radio_bot_nrm_Click);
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
            this.tab_admin.Size = new System.Drawing.Size(397, 465);
            this.tab_admin.TabIndex = 2;
            this.tab_admin.Tag = "tab_admin";
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // btn_preset_rem
            // 
            this.btn_preset_rem.Location = new System.Drawing.Point(249, 338);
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
            this.btn_reset.Location = new System.Drawing.Point(249, 367);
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
            this.gb_prop.Controls.Add(this.lbl_order2);
            this.gb_prop.Controls.Add(this.lbl_label);
            this.gb_prop.Controls.Add(this.lbl_prodsys);
            this.gb_prop.Controls.Add(this.lbl2);
            this.gb_prop.Controls.Add(this.lbl1);
            this.gb_prop.Controls.Add(this.lbl100);
            this.gb_prop.Location = new System.Drawing.Point(12, 9);
            this.gb_prop.Name = "gb_prop";
            this.gb_prop.Size = new System.Drawing.Size(379, 142);
            this.gb_prop.TabIndex = 11;
            this.gb_prop.TabStop = false;
            this.gb_prop.Tag = "";
            this.gb_prop.Text = "Eigenschaften";
            // 
            // lbl_folder
            // 
            this.lbl_folder.AutoSize = true;
            this.lbl_folder.Location = new System.Drawing.Point(17, 55);
            this.lbl_folder.Name = "lbl_folder";
            this.lbl_folder.Size = new System.Drawing.Size(39, 13);
            this.lbl_folder.TabIndex = 7;
            this.lbl_folder.Tag = "";
            this.lbl_folder.Text = "Ordner";
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(107, 29);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(35, 13);
            this.lbl_name.TabIndex = 6;
            this.lbl_name.Tag = "";
            this.lbl_name.Text = "Name";
            // 
            // lbl_order2
            // 
            this.lbl_order2.AutoSize = true;
            this.lbl_order2.Location = new System.Drawing.Point(107, 114);
            this.lbl_order2.Name = "lbl_order2";
            this.lbl_order2.Size = new System.Drawing.Size(43, 13);
            this.lbl_order2.TabIndex = 3;
            this.lbl_order2.Text = "prodsys";
            // 
            // lbl_label
            // 
            this.lbl_label.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_label.Location = new System.Drawing.Point(107, 88);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.ReadOnly = true;
            this.lbl_label.Size = new System.Drawing.Size(270, 13);
            this.lbl_label.TabIndex = 1;
            this.lbl_label.Tag = "";
            this.lbl_label.Text = "Bezeichnung";
            // 
            // lbl_prodsys
            // 
            this.lbl_prodsys.AutoSize = true;
            this.lbl_prodsys.Location = new System.Drawing.Point(107, 55);
            this.lbl_prodsys.Name = "lbl_prodsys";
            this.lbl_prodsys.Size = new System.Drawing.Size(43, 13);
            this.lbl_prodsys.TabIndex = 5;
            this.lbl_prodsys.Text = "prodsys";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(17, 114);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(36, 13);
            this.lbl2.TabIndex = 2;
            this.lbl2.Tag = "";
            this.lbl2.Text = "Artikel";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(17, 88);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(69, 13);
            this.lbl1.TabIndex = 0;
            this.lbl1.Tag = "";
            this.lbl1.Text = "Bezeichnung";
            // 
            // lbl100
            // 
            this.lbl100.AutoSize = true;
            this.lbl100.Location = new System.Drawing.Point(17, 29);
            this.lbl100.Name = "lbl100";
            this.lbl100.Size = new System.Drawing.Size(35, 13);
            this.lbl100.TabIndex = 0;
            this.lbl100.Tag = "";
            this.lbl100.Text = "Name";
            // 
            // btn_preset
            // 
            this.btn_preset.Location = new System.Drawing.Point(249, 309);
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
            this.btn_object.Location = new System.Drawing.Point(249, 280);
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
            this.btn_save.Location = new System.Drawing.Point(249, 251);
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
            this.btn_restore.Location = new System.Drawing.Point(249, 222);
            this.btn_restore.Name = "btn_restore";
            this.btn_restore.Size = new System.Drawing.Size(120, 23);
            this.btn_restore.TabIndex = 2;
            this.btn_restore.Tag = "";
            this.btn_restore.Text = "Holen...";
            this.btn_restore.UseVisualStyleBackColor = true;
            this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
            // 
            // chk_axis
            // 
            this.chk_axis.AutoSize = true;
            this.chk_axis.Location = new System.Drawing.Point(33, 30);
            this.chk_axis.Name = "chk_axis";
            this.chk_axis.Size = new System.Drawing.Size(62, 17);
            this.chk_axis.TabIndex = 0;
            this.chk_axis.Tag = "chk_axis";
            this.chk_axis.Text = "Achsen";
            this.chk_axis.UseVisualStyleBackColor = true;
            this.chk_axis.CheckedChanged += new System.EventHandler(this.chk_axis_CheckedChanged);
            // 
            // pb_img
            // 
            this.pb_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_img.BackColor = System.Drawing.SystemColors.Control;
            this.pb_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.pb_img.Location = new System.Drawing.Point(56, 38);
            this.pb_img.MinimumSize = new System.Drawing.Size(320, 348);
            this.pb_img.Name = "pb_img";
            this.pb_img.Size = new System.Drawing.Size(320, 348);
            this.pb_img.TabIndex = 49;
            this.pb_img.TabStop = false;
            // 
            // btn_txtgen
            // 
            this.btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_txtgen.Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
            this.btn_txtgen.Location = new System.Drawing.Point(310, 61);
            this.btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
            this.btn_txtgen.Name = "btn_txtgen";
            this.btn_txtgen.Size = new System.Drawing.Size(40, 40);
            this.btn_txtgen.TabIndex = 11;
            this.btn_txtgen.Tag = "btn_txtgen";
            this.btn_txtgen.UseVisualStyleBackColor = true;
            this.btn_txtgen.Click += new System.EventHandler(this.button_txtgen_Click);
            // 
            // btn_layer
            // 
            this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_layer.Image = global::QuavaNorSharp.Properties.Resources.Layer_settings;
            this.btn_layer.Location = new System.Drawing.Point(310, 17);
            this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
            this.btn_layer.Name = "btn_layer";
            this.btn_layer.Size = new System.Drawing.Size(40, 40);
            this.btn_layer.TabIndex = 10;
            this.btn_layer.Tag = "btn_layer";
            this.btn_layer.UseVisualStyleBackColor = true;
            this.btn_layer.Click += new System.EventHandler(this.button_layer_Click);
            // 
            // btn_view32
            // 
            this.btn_view32.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_view32.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Right_b_2d;
            this.btn_view32.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_view32.Location = new System.Drawing.Point(10, 165);
            this.btn_view32.Margin = new System.Windows.Forms.Padding(1);
            this.btn_view32.Name = "btn_view32";
            this.btn_view32.Size = new System.Drawing.Size(40, 40);
            this.btn_view32.TabIndex = 5;
            this.btn_view32.Tag = "btn_view32";
            this.btn_view32.UseVisualStyleBackColor = true;
            this.btn_view32.Click += new System.EventHandler(btn_view32_Click);
            // 
            // btn_view2
            // 
            this.btn_view2.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_view2.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front_b_2d;
            this.btn_view2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_view2.Location = new System.Drawing.Point(10, 210);
            this.btn_view2.Margin = new System.Windows.Forms.Padding(1);
            this.btn_view2.Name = "btn_view2";
            this.btn_view2.Size = new System.Drawing.Size(40, 40);
            this.btn_view2.TabIndex = 6;
            this.btn_view2.Tag = "btn_view2";
            this.btn_view2.UseVisualStyleBackColor = true;
            this.btn_view2.Click += new System.EventHandler(btn_view2_Click);
            // 
            // btn_view34
            // 
            this.btn_view34.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_view34.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Back_b_2d;
            this.btn_view34.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_view34.Location = new System.Drawing.Point(10, 253);
            this.btn_view34.Margin = new System.Windows.Forms.Padding(1);
            this.btn_view34.Name = "btn_view34";
            this.btn_view34.Size = new System.Drawing.Size(40, 40);
            this.btn_view34.TabIndex = 7;
            this.btn_view34.Tag = "btn_view34";
            this.btn_view34.UseVisualStyleBackColor = true;
            this.btn_view34.Click += new System.EventHandler(btn_view34_Click);
            // 
            // btn_view3
            // 
            this.btn_view3.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_view3.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
            this.btn_view3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_view3.Location = new System.Drawing.Point(10, 299);
            this.btn_view3.Margin = new System.Windows.Forms.Padding(1);
            this.btn_view3.Name = "btn_view3";
            this.btn_view3.Size = new System.Drawing.Size(40, 40);
            this.btn_view3.TabIndex = 8;
            this.btn_view3.Tag = "btn_view3";
            this.btn_view3.UseVisualStyleBackColor = true;
            this.btn_view3.Click += new System.EventHandler(btn_view3_Click);
            // 
            // btn_view33
            // 
            this.btn_view33.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_view33.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Bottom_b_2d;
            this.btn_view33.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_view33.Location = new System.Drawing.Point(10, 82);
            this.btn_view33.Margin = new System.Windows.Forms.Padding(1);
            this.btn_view33.Name = "btn_view33";
            this.btn_view33.Size = new System.Drawing.Size(40, 40);
            this.btn_view33.TabIndex = 3;
            this.btn_view33.Tag = "btn_view33";
            this.btn_view33.UseVisualStyleBackColor = true;
            this.btn_view33.Click += new System.EventHandler(btn_view33_Click);
            // 
            // btn_view0
            // 
            this.btn_view0.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_view0.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Left_b_2d;
            this.btn_view0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_view0.Location = new System.Drawing.Point(10, 124);
            this.btn_view0.Margin = new System.Windows.Forms.Padding(1);
            this.btn_view0.Name = "btn_view0";
            this.btn_view0.Size = new System.Drawing.Size(40, 40);
            this.btn_view0.TabIndex = 4;
            this.btn_view0.Tag = "btn_view0";
            this.btn_view0.UseVisualStyleBackColor = true;
            this.btn_view0.Click += new System.EventHandler(btn_view0_Click);
            // 
            // btn_view1
            // 
            this.btn_view1.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_view1.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Top_b_2d;
            this.btn_view1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btn_view1.Location = new System.Drawing.Point(10, 40);
            this.btn_view1.Margin = new System.Windows.Forms.Padding(1);
            this.btn_view1.Name = "btn_view1";
            this.btn_view1.Size = new System.Drawing.Size(40, 40);
            this.btn_view1.TabIndex = 2;
            this.btn_view1.Tag = "btn_view1";
            this.btn_view1.UseVisualStyleBackColor = true;
            this.btn_view1.Click += new System.EventHandler(btn_view1_Click);
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.chk_axis);
            this.gb1.Controls.Add(this.btn_layer);
            this.gb1.Controls.Add(this.btn_txtgen);
            this.gb1.Location = new System.Drawing.Point(10, 392);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(366, 117);
            this.gb1.TabIndex = 9;
            this.gb1.TabStop = false;
            this.gb1.Text = "Darstellung";
            // 
            // obj_label
            // 
            this.obj_label.BackColor = System.Drawing.SystemColors.Control;
            this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.obj_label.Location = new System.Drawing.Point(134, 15);
            this.obj_label.Name = "obj_label";
            this.obj_label.ReadOnly = true;
            this.obj_label.Size = new System.Drawing.Size(242, 13);
            this.obj_label.TabIndex = 41;
            this.obj_label.Text = "obj_label";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(56, 4);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "DRILL";
            // 
            // athFavoritCtrl1.RestoreBtn
            // 
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click_1);
            // 
            // athFavoritCtrl1.SaveBtn
            // 
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 40;
            // 
            // infoTxt
            // 
            this.infoTxt.AutoSize = true;
            this.infoTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.infoTxt.Location = new System.Drawing.Point(10, 515);
            this.infoTxt.Name = "infoTxt";
            this.infoTxt.Size = new System.Drawing.Size(35, 29);
            this.infoTxt.TabIndex = 50;
            // 
            // infoTxtView
            // 
            this.infoTxtView.AutoSize = true;
            this.infoTxtView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.infoTxtView.Location = new System.Drawing.Point(271, 515);
            this.infoTxtView.Name = "infoTxtView";
            this.infoTxtView.Size = new System.Drawing.Size(35, 29);
            this.infoTxtView.TabIndex = 51;
            // 
            // DrillDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 544);
            this.Controls.Add(this.infoTxt);
            this.Controls.Add(this.infoTxtView);
            this.Controls.Add(this.obj_label);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.pb_img);
            this.Controls.Add(this.btn_view32);
            this.Controls.Add(this.btn_view2);
            this.Controls.Add(this.btn_view34);
            this.Controls.Add(this.btn_view3);
            this.Controls.Add(this.btn_view33);
            this.Controls.Add(this.btn_view0);
            this.Controls.Add(this.btn_view1);
            this.Controls.Add(this.TabCtrl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(810, 583);
            this.Name = "DrillDlg";
            this.Text = "Bohrung";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.btn_view1, 0);
            this.Controls.SetChildIndex(this.btn_view0, 0);
            this.Controls.SetChildIndex(this.btn_view33, 0);
            this.Controls.SetChildIndex(this.btn_view3, 0);
            this.Controls.SetChildIndex(this.btn_view34, 0);
            this.Controls.SetChildIndex(this.btn_view2, 0);
            this.Controls.SetChildIndex(this.btn_view32, 0);
            this.Controls.SetChildIndex(this.pb_img, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.obj_label, 0);
            this.Controls.SetChildIndex(this.infoTxtView, 0);
            this.Controls.SetChildIndex(this.infoTxt, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb_data.ResumeLayout(false);
            this.gb_data.PerformLayout();
            this.gb_bst.ResumeLayout(false);
            this.gb_thread.ResumeLayout(false);
            this.gb_thread.PerformLayout();
            this.gb_typ.ResumeLayout(false);
            this.gb_typ.PerformLayout();
            this.tab_sink.ResumeLayout(false);
            this.athFlowLayoutForPopup1.ResumeLayout(false);
            this.athFlowLayoutForPopup1.PerformLayout();
            this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check1.InternalGroupBox.PerformLayout();
            this.athModalPopup_Check1.ResumeLayout(false);
            this.athModalPopup_Check2.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check2.InternalGroupBox.PerformLayout();
            this.athModalPopup_Check2.ResumeLayout(false);
            this.tab_admin.ResumeLayout(false);
            this.gb_prop.ResumeLayout(false);
            this.gb_prop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private System.Windows.Forms.TabControl TabCtrl;
		private System.Windows.Forms.TabPage tab_main;
		private System.Windows.Forms.TabPage tab_sink;
		private System.Windows.Forms.GroupBox gb_data;
		private System.Windows.Forms.Label lbl_g_unit;
		private System.Windows.Forms.Label lbl_t_unit;
		private System.Windows.Forms.Label lbl_b_unit;
		private System.Windows.Forms.Label lbl_d_unit;
		private QuavaNorSharp.Controls.cplTextBox tb_hz_g;
		private QuavaNorSharp.Controls.cplTextBox tb_hz_t;
		private QuavaNorSharp.Controls.cplTextBox tb_hz_b;
		private QuavaNorSharp.Controls.cplTextBox tb_hz_d;
		private System.Windows.Forms.Button btn_hz_zg;
		private System.Windows.Forms.Button btn_hz_zt;
		private System.Windows.Forms.Button btn_hz_zb;
		private System.Windows.Forms.Button btn_hz_zd;
		private System.Windows.Forms.GroupBox gb_bst;
		private System.Windows.Forms.Label lbl_order;
		private System.Windows.Forms.Button btn_bst;
		private System.Windows.Forms.GroupBox gb_thread;
		/// <summary>
		/// The designer items are placeholders. defaults clears them and inserts the sizes for the
		/// current thread type in drillNdLst order.
		/// </summary>
		private System.Windows.Forms.ComboBox cb_nd;
		/// <summary>
		/// Filled by defaults in the order of the norm data keys. action("norm") depends on that
		/// order.
		/// </summary>
		private System.Windows.Forms.ListBox lb_norm;
		private System.Windows.Forms.RadioButton radio_i_thread;
		private System.Windows.Forms.RadioButton radio_g_thread;
		private System.Windows.Forms.RadioButton radio_m_thread;
		private System.Windows.Forms.RadioButton radio_f_thread;
		private System.Windows.Forms.RadioButton radio_no_thread;
		private System.Windows.Forms.GroupBox gb_typ;
		private System.Windows.Forms.RadioButton radio_long;
		private System.Windows.Forms.RadioButton radio_hole;
		private System.Windows.Forms.RadioButton radio_ground;
		private QuavaNorSharp.Controls.CplFlowLayoutForPopup athFlowLayoutForPopup1;
		private QuavaNorSharp.Controls.CplModalPopup_Check athModalPopup_Check2;
		private QuavaNorSharp.Controls.CplScrollLabel lbl_v_bot;
		private System.Windows.Forms.RadioButton radio_bot_not;
		private System.Windows.Forms.Label lbl_bst_bot;
		private System.Windows.Forms.Label lbl_atxt_bot;
		private QuavaNorSharp.Controls.cplTextBox tb_a_bot;
		private QuavaNorSharp.Controls.cplTextBox tb_t_bot;
		private QuavaNorSharp.Controls.cplTextBox tb_d_bot;
		private System.Windows.Forms.Button btn_bst_bot;
		private System.Windows.Forms.Button btn_z_bot;
		private System.Windows.Forms.Button btn_zd_bot;
		private System.Windows.Forms.Label lbl_zwk_bot;
		/// <summary>
		/// The designer entries are placeholders that defaults clears before it lists the bottom
		/// countersink norms.
		/// </summary>
		private QuavaNorSharp.Controls.CplComboBox cb_din_bot;
		private System.Windows.Forms.RadioButton radio_bot_con;
		private System.Windows.Forms.RadioButton radio_bot_cyl;
		private System.Windows.Forms.RadioButton radio_bot_nrm;
		private QuavaNorSharp.Controls.CplModalPopup_Check athModalPopup_Check1;
		private QuavaNorSharp.Controls.CplScrollLabel lbl_v_top;
		private System.Windows.Forms.RadioButton radio_top_not;
		private System.Windows.Forms.Label lbl_bst_top;
		private System.Windows.Forms.Label lbl_atxt_top;
		private QuavaNorSharp.Controls.cplTextBox tb_a_top;
		private QuavaNorSharp.Controls.cplTextBox tb_t_top;
		private QuavaNorSharp.Controls.cplTextBox tb_d_top;
		private System.Windows.Forms.Button btn_bst_top;
		private System.Windows.Forms.Button btn_z_top;
		private System.Windows.Forms.Button btn_zd_top;
		private System.Windows.Forms.Label lbl_zwk_top;
		/// <summary>
		/// Holds the top countersink norms in {type, "SINK"} order; the din_top branch indexes that
		/// list with this box's selection.
		/// </summary>
		private QuavaNorSharp.Controls.CplComboBox cb_din_top;
		private System.Windows.Forms.RadioButton radio_top_con;
		private System.Windows.Forms.RadioButton radio_top_cyl;
		private System.Windows.Forms.RadioButton radio_top_nrm;
		private System.Windows.Forms.CheckBox chk_axis;
		private QuavaNorSharp.Controls.CplTxtgenButton btn_txtgen;
		private QuavaNorSharp.Controls.CplLayerButton btn_layer;
		private System.Windows.Forms.RadioButton btn_view32;
		private System.Windows.Forms.RadioButton btn_view2;
		private System.Windows.Forms.RadioButton btn_view34;
		private System.Windows.Forms.RadioButton btn_view3;
		private System.Windows.Forms.RadioButton btn_view33;
		private System.Windows.Forms.RadioButton btn_view0;
		private System.Windows.Forms.RadioButton btn_view1;
		/// <summary>
		/// Shows the "no countersink" message built in defaults, or stays empty.
		/// </summary>
		private System.Windows.Forms.Label lbl_sink_error;
		private System.Windows.Forms.TabPage tab_admin;
		private QuavaNorSharp.Controls.CplDisplayImage pb_img;
		private System.Windows.Forms.Button btn_reset;
		private System.Windows.Forms.GroupBox gb_prop;
		private QuavaNorSharp.Controls.CplProdSysLabel lbl_prodsys;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Button btn_preset;
		private System.Windows.Forms.Label lbl100;
		private System.Windows.Forms.Button btn_object;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Button btn_restore;
		private System.Windows.Forms.Label lbl_order2;
		private QuavaNorSharp.Controls.CplScrollLabel lbl_label;
		private System.Windows.Forms.Button btn_preset_rem;
		private System.Windows.Forms.Label lbl_folder;
		private QuavaNorSharp.Controls.CplNameLabel lbl_name;
		private System.Windows.Forms.GroupBox gb1;
		private QuavaNorSharp.Controls.CplScrollLabel obj_label;
		private QuavaNorSharp.Controls.AthFavoritCtrl athFavoritCtrl1;
		private QuavaNorSharp.Controls.CplErrorMsg infoTxt;
		/// <summary>
		/// A non-empty text in this control disables the OK button, as set in defaults.
		/// </summary>
		private QuavaNorSharp.Controls.CplErrorMsg infoTxtView;
		#endregion
	}
}
