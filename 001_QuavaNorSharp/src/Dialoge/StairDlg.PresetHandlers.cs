/*
 * Passes the stair dialog's UI events on to a few action dispatchers, each called with a fixed
 * string key that names the control or the operation. View radios and tab changes go to
 * ath_stair_action0, preset controls go to ath_stair_preset_action, and the grid, context menu and
 * symbol radios go to ath_stair_main_action0. Course, spindle and spiral fields go to their own
 * main action methods. The picture click and the course-properties button choose their dispatcher
 * at run time from a configuration value. Text boxes forward only when their Modified flag is set,
 * while radios, check boxes, buttons and combo boxes forward on every event.
 */
namespace QuavaNorSharp.Dialoge
{
	using Basics;
	using Controls;
	using Cpl_Net;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class StairDlg: CplForm
	{
		/// <summary>
		/// Builds TT_MAP from entries that pair a control's Name with a message key and a literal
		/// text, then calls upd. upd runs only after every entry is added, so the whole list is in
		/// place when the tooltips are applied.
		/// </summary>
		private void setTooltipMAP()
		{
			// Entries are keyed by the control's Name string. Renaming a radio in the designer
			// still keeps it matched, because the Name is read at run time.
			TT_MAP.Add(new CplForm.CtrlResourceItem(view0_radio.Name, "ATH_MFC_VIEW_001", "2D Draufsicht")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_W_radio.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_E_radio.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_S_radio.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_N_radio.Name, "ATH_MFC_VIEW_006", "2D Rückansicht")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_SW_radio.Name, "ATH_CS_STAIR_008", "ISO-Ansicht SW")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_SE_radio.Name, "ATH_CS_STAIR_009", "ISO-Ansicht SO")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_NE_radio.Name, "ATH_CS_STAIR_010", "ISO-Ansicht NO")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_NW_radio.Name, "ATH_CS_STAIR_011", "ISO-Ansicht NW")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(view_CS_radio.Name, "ATH_CS_STAIR_012", "Schnitt")); 


			// The second row of symbol radios, the _2 names, reuses the message keys and texts of
			// the first row. Both rows therefore show identical tooltips, and a changed key must
			// be changed in both places.
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_lin_radio.Name, "ATH_CS_STAIR_040", "gerade")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_p4_radio.Name, "ATH_CS_STAIR_041", "1/4 gewendelt")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_p2_radio.Name, "ATH_CS_STAIR_042", "1/2 gewendelt")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_spindle_radio.Name, "ATH_CS_STAIR_043", "Spindel")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_spiral_radio.Name, "ATH_CS_STAIR_044", "Spiral")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_lin_2_radio.Name, "ATH_CS_STAIR_040", "gerade")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_p4_2_radio.Name, "ATH_CS_STAIR_041", "1/4 gewendelt")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_p2_2_radio.Name, "ATH_CS_STAIR_042", "1/2 gewendelt")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_spindle_2_radio.Name, "ATH_CS_STAIR_043", "Spindel")); 
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_spiral_2_radio.Name, "ATH_CS_STAIR_044", "Spiral")); 
			// sym_input_radio has its own key and no counterpart in the first row.
			TT_MAP.Add(new CplForm.CtrlResourceItem(sym_input_radio.Name, "ATH_CS_STAIR_055", "Eingabe")); 

			// dialog's tooltips
			upd("TT", Controls);


		}
		/// <summary>
		/// Runs just before the grid's context menu shows. It marks the grid's current row as
		/// selected and refreshes the two item labels.
		/// </summary>
		private void contextMenu_Opening(object sender, CancelEventArgs e)
		{

			// CurrentRow is null when the grid has no current cell, as in an empty list. In that
			// case -1 stands for "no row" and nothing is selected.
			int rowNo = c_lst_dgv.CurrentRow != null ? c_lst_dgv.CurrentRow.Index : -1;
			if(rowNo != -1) c_lst_dgv.Rows[rowNo].Selected = true;

			// The labels come from Main.msgGet, with a message key and a literal default, on every
			// opening. A changed message text shows up the next time the menu opens.
			add_context_item.Text = Main.msgGet("ATH_STAIR_134", "Hinzu");
			rem_context_item.Text = Main.msgGet("ATH_STAIR_135", "Entf");
		}


		#region v_a - View Options


		/// <summary>
		/// Each view radio passes "view" plus its own suffix to ath_stair_action0. The key is the
		/// only data passed, so the dispatcher has to recognise exactly these strings.
		/// </summary>
		private void view0_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view0");
		}

		private void view_W_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_W");
		}

		private void view_E_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_E");
		}

		private void view_S_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_S");
		}

		private void view_N_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_N");
		}




		/// <summary>
		/// The four diagonal views follow the same pattern as the side views, with keys view_SW,
		/// view_SE, view_NE and view_NW.
		/// </summary>
		private void view_SW_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_SW");
		}

		private void view_SE_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_SE");
		}

		private void view_NE_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_NE");
		}

		private void view_NW_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_NW");
		}


		/// <summary>
		/// The section view uses the same dispatcher as the other views.
		/// </summary>
		private void view_CS_radio_Click(object sender, EventArgs e)
		{
			ath_stair_action0("view_CS");
		}

		#endregion





		/// <summary>
		/// A tab switch goes through the same dispatcher as the view radios, with the key
		/// "tab_change", so ath_stair_action0 handles both kinds of event.
		/// </summary>
		private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_stair_action0("tab_change");
		}





		#region p_a - Stair Preset Settings


		/// <summary>
		/// The preset handlers below all call ath_stair_preset_action. The InternalButton handlers
		/// react to the button inside a composite control and send a key that starts with
		/// "preset_".
		/// </summary>
		private void preset_course_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_course");
		}

		/// <summary>
		/// CheckedChanged fires when code sets Checked as well as when the user toggles the box.
		/// Setting this box from code therefore also triggers the "is_rel_hr" action.
		/// </summary>
		private void is_rel_hr_chk_CheckedChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_rel_hr");
		}

		private void is_rel_a_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_rel_a");
		}

		private void is_rel_i_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_rel_i");
		}

		/// <summary>
		/// Validating handlers cast sender to cplTextBox, so they may only be attached to
		/// cplTextBox controls; any other sender throws InvalidCastException. They forward only
		/// when Modified is set, so tabbing through an unchanged box does nothing. They never set
		/// e.Cancel, so focus always moves on.
		/// </summary>
		private void wl_d_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("wl_d");
		}

		private void wl_r_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("wl_r");
		}

		/// <summary>
		/// start_is_a and start_is_s, like end_is_a and end_is_s further down, are radio pairs.
		/// They use Click, so checking them from code does not reach the dispatcher.
		/// </summary>
		private void start_is_a_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("start_is_a");
		}

		private void start_is_s_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("start_is_s");
		}

		/// <summary>
		/// "width" is also sent by width_string_tb, width_girder_tb and width_ladder_tb. The key
		/// alone does not tell the dispatcher which of these boxes changed.
		/// </summary>
		private void width_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("width");
		}

		private void len_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("len");
		}

		/// <summary>
		/// "height" is also sent by height_girder_tb and height_ladder_tb.
		/// </summary>
		private void height_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("height");
		}

		private void end_is_a_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("end_is_a");
		}

		private void end_is_s_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("end_is_s");
		}

		/// <summary>
		/// Step preset: the button and the radios, check box and boxes below it each send their own
		/// key.
		/// </summary>
		private void preset_step_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_step");
		}

		private void is_s_inter_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_s_inter");
		}

		private void is_s_back_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_s_back");
		}

		/// <summary>
		/// The s_ boxes map one-to-one to keys of the same name.
		/// </summary>
		private void s_thick_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("s_thick");

		}

		private void is_thick_chk_CheckedChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_thick");
		}

		private void s_max_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("s_max");
		}

		private void s_min_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("s_min");
		}

		private void s_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("s");
		}

		/// <summary>
		/// The a_ boxes map one-to-one to keys of the same name, except a_min_step_tb.
		/// </summary>
		private void a_thick_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("a_thick");
		}

		private void u_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("u");
		}

		private void a_fix_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("a_fix");
		}

		private void is_a_fix_chk_CheckedChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_a_fix");
		}

		private void a_max_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("a_max");
		}

		/// <summary>
		/// The key is "a_min", not "a_min_step". It is shared with a_min_distort_tb and
		/// a_min_spiral_tb.
		/// </summary>
		private void a_min_step_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("a_min");
		}

		private void a_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("a");
		}

		/// <summary>
		/// The val_ boxes send keys without the _tb suffix.
		/// </summary>
		private void val_max_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("val_max");
		}

		private void val_min_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("val_min");
		}

		private void val_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("val");
		}

		/// <summary>
		/// Distortion preset: each method radio below sends "method_" plus its suffix.
		/// </summary>
		private void preset_distort_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_distort");
		}

		private void method_radial_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("method_radial");
		}

		private void method_evolute_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("method_evolute");
		}

		private void method_arc_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("method_arc");
		}

		private void method_angle_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("method_angle");
		}

		private void method_trapez_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("method_trapez");
		}

		private void method_batch_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("method_batch");
		}



		/// <summary>
		/// Same "a_min" key as a_min_step_tb, so the same dispatcher branch handles both boxes.
		/// </summary>
		private void a_min_distort_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("a_min");
		}

		/// <summary>
		/// "stairwell" is also sent by stairwell_platform_tb.
		/// </summary>
		private void stairwell_distort_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("stairwell");
		}





		/// <summary>
		/// Spiral preset: angle, minimum and rc boxes plus the left and right radios.
		/// </summary>
		private void preset_spiral_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_spiral");
		}

		private void ang_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("ang");
		}

		private void a_min_spiral_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("a_min");
		}

		private void rc_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("rc");
		}

		/// <summary>
		/// left and right are a radio pair that sends the bare words as keys.
		/// </summary>
		private void left_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("left");
		}

		private void right_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("right");
		}




		/// <summary>
		/// Platform preset: is_line and is_arch radios plus a stairwell box.
		/// </summary>
		private void preset_platform_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_platform");
		}

		private void is_line_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_line");
		}

		private void is_arch_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_arch");
		}

		private void stairwell_platform_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("stairwell");
		}






		/// <summary>
		/// is_floor, is_platform and is_stair are one radio set. The f_ boxes that follow send keys
		/// with the f_ prefix kept.
		/// </summary>
		private void is_floor_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_floor");
		}

		private void is_platform_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_platform");
		}

		private void is_stair_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_stair");
		}

		private void f_thick_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("f_thick");
		}

		private void f_dx_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("f_dx");

		}

		private void f_floor_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("f_floor");

		}

		private void f_ceil_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("f_ceil");

		}

		private void f_wall_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("f_wall");

		}

		/// <summary>
		/// is_wall, is_ceiling and is_landing are one radio set. The p_ boxes that follow mirror
		/// the f_ boxes under a p_ prefix, so the two sets never share a key.
		/// </summary>
		private void is_wall_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_wall");
		}

		private void is_ceiling_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_ceiling");
		}

		private void is_landing_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_landing");
		}

		private void p_thick_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("p_thick");
		}

		private void p_dx_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("p_dx");

		}

		private void p_floor_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("p_floor");

		}

		private void p_ceil_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("p_ceil");

		}

		private void p_wall_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("p_wall");

		}




		/// <summary>
		/// The check box part of the composite control sends "is_string", while its button part
		/// sends "preset_string". The two parts of one control use different keys.
		/// </summary>
		private void preset_string_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_string");
		}

		private void preset_string_chk_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_string");
		}

		private void is_bot_chk_CheckedChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_bot");
		}

		private void width_string_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("width");
		}

		/// <summary>
		/// "dist" is also sent by dist_ladder_tb.
		/// </summary>
		private void dist_string_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("dist");
		}

		private void top_string_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("top");
		}

		/// <summary>
		/// "bot" is also sent by bot_girder_tb.
		/// </summary>
		private void bot_string_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("bot");
		}

		/// <summary>
		/// depart_style and arrive_style are shared by three combo boxes (no suffix, 2 and 3), and
		/// depart_edit and arrive_edit by three buttons. SelectedIndexChanged also fires when code
		/// changes the selection.
		/// </summary>
		private void depart_style_cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("depart_style");
		}

		private void depart_edit_btn_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("depart_edit");
		}

		private void arrive_style_cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("arrive_style");
		}

		private void arrive_edit_btn_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("arrive_edit");
		}



		/// <summary>
		/// Girder preset: same split as the string preset, with "is_girder" for the check box and
		/// "preset_girder" for the button.
		/// </summary>
		private void preset_girder_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_girder");
		}

		private void preset_girder_chk_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_girder");
		}

		private void dist_left_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("dist_left");
		}

		/// <summary>
		/// is_mid and is_side are a radio pair.
		/// </summary>
		private void is_mid_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_mid");
		}

		private void is_side_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_side");
		}

		private void dist_right_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("dist_right");
		}

		private void bot_girder_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("bot");
		}

		/// <summary>
		/// is_trav, is_lin and is_step are one radio set.
		/// </summary>
		private void is_trav_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_trav");
		}

		private void is_lin_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_lin");
		}

		private void is_step_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_step");
		}

		private void height_girder_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("height");
		}

		private void width_girder_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("width");
		}

		/// <summary>
		/// Same key as depart_style_cb, so the string, girder and ladder selectors share one
		/// branch.
		/// </summary>
		private void depart_style2_cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("depart_style");
		}



		private void depart_edit2_btn_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("depart_edit");
		}

		private void arrive_style2_cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("arrive_style");
		}

		private void arrive_edit2_btn_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("arrive_edit");
		}




		/// <summary>
		/// Ladder preset: "is_ladder" for the check box and "preset_ladder" for the button.
		/// </summary>
		private void preset_ladder_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("is_ladder");
		}

		private void preset_ladder_chk_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_ladder");
		}

		private void height_ladder_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("height");
		}

		private void dist_ladder_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("dist");
		}

		private void width_ladder_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("width");
		}

		/// <summary>
		/// "off" is sent only from this box.
		/// </summary>
		private void off_ladder_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("off");
		}

		private void depart_style3_cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("depart_style");
		}



		private void depart_edit3_btn_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("depart_edit");
		}

		private void arrive_style3_cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_stair_preset_action("arrive_style");
		}

		private void arrive_edit3_btn_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("arrive_edit");
		}




		/// <summary>
		/// Rail preset: the boxes send their own names without _tb, and the rel_ radios form one
		/// set.
		/// </summary>
		private void preset_rail_mp_InternalButton_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("preset_rail");
		}

		private void hr_height_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("hr_height");
		}

		private void rail_d_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("rail_d");
		}

		private void hrd_wall_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("hrd_wall");
		}

		private void rel_step_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("rel_step");
		}

		private void rel_string_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("rel_string");
		}

		private void rel_stair_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("rel_stair");
		}

		private void hrd_free_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_preset_action("hrd_free");
		}




		/// <summary>
		/// These two keys start with "&lt;", unlike every other key here. They are passed unchanged
		/// and have to be matched that way in the dispatcher.
		/// </summary>
		private void wall_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("<wall");
		}

		private void free_radio_Click(object sender, EventArgs e)
		{
			ath_stair_preset_action("<free");
		}










		#endregion





		#region a_a - Admin Tool



		/// <summary>
		/// Reacts to the left button only. The click position is stored in m_clickedPoint before
		/// dispatching, so the action called next can read it.
		/// </summary>
		private void img_dp_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// e.X and e.Y are in img_dp's client coordinates.
				m_clickedPoint = new Point(e.X, e.Y);

				string mode = "";
				// MODE is read on every click, so a change of the configured mode takes effect at
				// the next click without reopening the dialog.
				Main.cfgGet(new object[2] { "*STAIR*", "MODE" }, ref mode);
				// "ADMIN" goes to the admin action and "OUTPUT" to the output action. Any other
				// value only stores the point.
				if (mode == "ADMIN") ath_stair_admin_action("img");
				else if (mode == "OUTPUT") ath_stair_output_action("img");
			}
		}

		#endregion





		#region c_a - Stair Main Settings


		/// <summary>
		/// rowChanged is true only while the action runs, so ath_stair_main_action0 can tell a row
		/// entry from other "c_lst" calls. m_curRow comes from e.RowIndex because CurrentRow can
		/// still be the previous row during RowEnter.
		/// </summary>
		private void c_lst_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			rowChanged = true;
			m_curRow = e.RowIndex;
			ath_stair_main_action0("c_lst");
			rowChanged = false;
		}

		/// <summary>
		/// A click anywhere on the grid calls ath_stair_main_defaults0 with no key.
		/// </summary>
		private void c_lst_dgv_Click(object sender, EventArgs e)
		{
			ath_stair_main_defaults0();
		}




		/// <summary>
		/// The context menu items send "add" and "rem" to the same dispatcher that handles row
		/// entry.
		/// </summary>
		private void add_context_item_Click(object sender, EventArgs e)
		{
			ath_stair_main_action0("add");
		}

		private void rem_context_item_Click(object sender, EventArgs e)
		{
			ath_stair_main_action0("rem");
		}







		/// <summary>
		/// Only the first row of symbol radios is handled here. Each sends "sym_" plus its suffix
		/// to ath_stair_main_action0.
		/// </summary>
		private void sym_lin_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_action0("sym_lin");
		}

		private void sym_p4_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_action0("sym_p4");
		}

		private void sym_p2_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_action0("sym_p2");
		}

		private void sym_spindle_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_action0("sym_spindle");
		}

		private void sym_spiral_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_action0("sym_spiral");
		}






		/// <summary>
		/// COURSE_MODE is read on every click and picks one of three dispatchers, all given the
		/// same key. A value other than COURSE, SPINDLE or SPIRAL does nothing.
		/// </summary>
		private void main_course_prop_mp_InternalButton_Click(object sender, EventArgs e)
		{
			string course_mode = "";
			Main.cfgGet(new object[2] { "*STAIR*", "COURSE_MODE" }, ref course_mode);
			if (course_mode == "COURSE") ath_stair_main_course_action("main_course_prop");
			else if (course_mode == "SPINDLE") ath_stair_main_spindle_action("main_course_prop");
			else if (course_mode == "SPIRAL") ath_stair_main_spiral_action("main_course_prop");
		}

		/// <summary>
		/// Course group: these handlers call ath_stair_main_course_action.
		/// </summary>
		private void dir_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_course_action("dir");
		}

		/// <summary>
		/// "height_pick" has no text box behind it; it is a button action.
		/// </summary>
		private void height_btn_Click(object sender, EventArgs e)
		{
			ath_stair_main_course_action("height_pick");
		}

		/// <summary>
		/// The parameter is EventArgs, not CancelEventArgs. Delegate contravariance still lets this
		/// method be wired to Validating.
		/// </summary>
		private void height2_tb_Validating(object sender, EventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_course_action("height");
		}

		private void start_is_s2_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_course_action("start_is_s");
		}

		private void start_is_a2_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_course_action("start_is_a");
		}

		private void end_is_s2_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_course_action("end_is_s");
		}

		private void end_is_a2_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_course_action("end_is_a");
		}



		/// <summary>
		/// Spindle group: these handlers call ath_stair_main_spindle_action.
		/// </summary>
		private void dir2_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spindle_action("dir");
		}

		private void radius_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spindle_action("radius");
		}

		private void spd_step_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spindle_action("spd_step");
		}

		/// <summary>
		/// This spindle-group button sends "height_pick" to ath_stair_main_course_action, not to
		/// the spindle dispatcher, just as height_btn and height3_btn do.
		/// </summary>
		private void height2_btn_Click(object sender, EventArgs e)
		{
			ath_stair_main_course_action("height_pick");
		}

		private void height3_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spindle_action("height");
		}

		/// <summary>
		/// is_fix and is_over are a radio pair.
		/// </summary>
		private void is_fix_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_spindle_action("is_fix");
		}

		private void is_over_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_spindle_action("is_over");
		}

		private void start_is_s3_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_spindle_action("start_is_s");
		}

		private void start_is_a3_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_spindle_action("start_is_a");
		}

		private void end_is_s3_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_spindle_action("end_is_s");
		}

		private void end_is_a3_radio_Click(object sender, EventArgs e)
		{
			ath_stair_main_spindle_action("end_is_a");
		}



		/// <summary>
		/// Spiral group: these handlers call ath_stair_main_spiral_action.
		/// </summary>
		private void dir3_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spiral_action("dir");
		}

		private void width3_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spiral_action("width");
		}

		private void rc2_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spiral_action("rc");
		}

		/// <summary>
		/// The spiral-group height button also routes "height_pick" to
		/// ath_stair_main_course_action.
		/// </summary>
		private void height3_btn_Click(object sender, EventArgs e)
		{
			ath_stair_main_course_action("height_pick");
		}

		/// <summary>
		/// The typed spiral height goes to the spiral dispatcher, even though the pick button above
		/// goes to the course one.
		/// </summary>
		private void height4_tb_Validating(object sender, CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) ath_stair_main_spiral_action("height");
		}







		#endregion
	}
}
