/*
 * Event handlers for the stair dialog's tabs that turn control events into short string keys. Each
 * key goes to the action routine that belongs to the control's panel: course, spindle, spiral,
 * platform, distort, step, beam, output or admin. ath_stair_action0 handles the view buttons and
 * tab switches itself, keeping the active view and MODE in the shared "*STAIR*" config section
 * through Main.cfgGet and Main.cfgSet. Every text-box handler forwards its key only on Validating,
 * and only when the box was Modified. The grid row handlers first store the row index in the
 * shared m_curRow, because the routines they call receive nothing but the key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;

using QuavaNorSharp;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
	public partial class StairDlg : CplForm
	{

/// <summary>
/// Central handler for the view keys and for "tab_change". View keys store a view code and redraw.
/// A tab change writes the new MODE, runs the shared and tab-specific defaults, and for the output
/// tab recalculates the stair first. Every key that passes the guard, including an unrecognised
/// one, ends with a zoom to extents.
/// </summary>
private void  ath_stair_action0(string key)
{
    // While m_defaults_is_running is set, the method returns before reading config, so it writes
    // no view or MODE and does no zoom.
    if(m_defaults_is_running) return;

    // mode is the MODE value as it was before this call. The view branches pass it to
    // ath_stair_view_image, and view0 uses it to choose which key to reset.
    string mode = "";        Main.cfgGet(new []{"*STAIR*", "MODE"}, ref mode);
    string preset_mode = ""; Main.cfgGet(new []{"*STAIR*", "PRESET_MODE"}, ref preset_mode);
    string course_mode = ""; Main.cfgGet(new []{"*STAIR*", "COURSE_MODE"}, ref course_mode);
    string beam_mode = "";   Main.cfgGet(new []{"*STAIR*", "BEAM_MODE"}, ref beam_mode);
    string output_mode = ""; Main.cfgGet(new []{"*STAIR*", "OUTPUT_MODE"}, ref output_mode);

    // view0 resets VIEW to "0" only in COURSE, PLATFORM, OUTPUT or ADMIN mode. In any other mode
    // it resets CS_VIEW instead. For example, with mode "BEAM" the call writes CS_VIEW = "0" and
    // leaves VIEW unchanged.
    if     (key == "view0" ) {
        if(mode == "COURSE" || mode == "PLATFORM" ||
           mode == "OUTPUT" || mode == "ADMIN"      ) {
            Main.cfgSet(new []{"*STAIR*", "VIEW"}, "0");
        }
        else {
            Main.cfgSet(new []{"*STAIR*", "CS_VIEW"}, "0");
        }
        // Each view branch stores its value first and then redraws with ath_stair_view_image(mode)
        // followed by ath_stair_image(), so both redraws see the new setting.
        ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_W" ) {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "W");  ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_E" ) {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "E");  ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_S" ) {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "S");  ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_N" ) {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "N");  ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_SW") {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "SW"); ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_SE") {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "SE"); ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_NE") {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "NE"); ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_NW") {Main.cfgSet(new []{"*STAIR*", "VIEW"}, "NW"); ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "view_CS") {
        // view_CS writes the CS_VIEW key, not VIEW, so the compass view stored in VIEW stays as it
        // was.
        Main.cfgSet(new []{"*STAIR*", "CS_VIEW"}, "CS");
        ath_stair_view_image(mode); ath_stair_image();
    } else if(key == "tab_change") {

        // The selected tab is matched by reference against each tab field. If no field matches, no
        // MODE is written and no defaults run, but the zoom at the end still happens.
        if     (TabCtrl.SelectedTab == preset_tab ) {

            // Each tab branch writes MODE before calling any defaults routine, so code that reads
            // MODE during those calls sees the new tab.
            Main.cfgSet(new []{"*STAIR*", "MODE"}, "PRESET");

            // ath_stair_defaults0 always runs before the tab's own defaults routine in every
            // branch.
            ath_stair_defaults0();
            ath_stair_preset_defaults();
        }
        else if(TabCtrl.SelectedTab == course_tab ) {

            Main.cfgSet(new []{"*STAIR*", "MODE"}, "COURSE");

            ath_stair_defaults0();
            // The course tab uses ath_stair_main_defaults0 as its tab-specific routine.
            ath_stair_main_defaults0();
        }
        else if(TabCtrl.SelectedTab == distort_tab) {

            Main.cfgSet(new []{"*STAIR*", "MODE"}, "DISTORT");

            ath_stair_defaults0();
            ath_stair_distort_defaults();
        }
        else if(TabCtrl.SelectedTab == step_tab   ) {

            Main.cfgSet(new []{"*STAIR*", "MODE"}, "STEP");

            ath_stair_defaults0();
            ath_stair_step_defaults();
        }
        else if(TabCtrl.SelectedTab == beam_tab   ) {

            Main.cfgSet(new []{"*STAIR*", "MODE"}, "BEAM");

            ath_stair_defaults0();
            ath_stair_beam_defaults();
        }
        else if(TabCtrl.SelectedTab == admin_tab  ) {

            Main.cfgSet(new []{"*STAIR*", "MODE"}, "ADMIN");

            ath_stair_defaults0();
            ath_stair_admin_defaults();
        }
        else if(TabCtrl.SelectedTab == output_tab ) {

            // The output tab also recalculates the stair through cpl_stair_calc before its
            // defaults run, so the output panel is filled after the calculation.
            Main.cfgSet(new []{"*STAIR*", "MODE"}, "OUTPUT");

            // fptr starts as a new, unopened DtaFilePointer, and cpl_stair_calc receives that
            // pointer if no STAIR object is chosen.
            Ename          ename = new Ename();
            DtaFilePointer fptr  = new DtaFilePointer();
            // Only when Main.editObj returns true, having filled ename for a "STAIR" object, is
            // the object's File_3ds data opened for reading and writing.
            if(Main.editObj(ref ename, "STAIR")) {
                fptr = DtaFilePointer.open(DtaType.File_3ds        , DtaFilePointer.kReadWrite,
                                           ename                   , null                      );
            }
            // The calculation runs whether or not a file was opened, and the pointer is closed by
            // ref afterwards on either path.
            cpl_stair_calc(fptr);
            DtaFilePointer.close(ref fptr);

            // The defaults run after the pointer is closed, in the same shared-then-specific order
            // as the other tabs.
            ath_stair_defaults0();
            ath_stair_output_defaults();
        }
    }

    // Runs after every key that got past the guard, including view keys and tab changes that
    // matched no tab.
    img_dp.zoomExtents();
}

/// <summary>
/// The spiral panel's start/end radios send fixed keys choosing which end the setting applies to.
/// </summary>
private void start_is_s4_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_spiral_action("start_is_s");
}

private void start_is_a4_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_spiral_action("start_is_a");
}

private void end_is_s4_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_spiral_action("end_is_s");
}

private void end_is_a4_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_spiral_action("end_is_a");
}

/// <summary>
/// The button part of the multi-purpose course control sends "main_course_segm" to the course
/// routine.
/// </summary>
private void main_course_segm_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("main_course_segm");
}

/// <summary>
/// e.RowIndex is stored in m_curRow before dispatch because ath_stair_main_course_action receives
/// only the key. m_curRow is shared with the landing grids, so it holds whichever grid's row was
/// entered last.
/// </summary>
private void segm_lst_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
{
	m_curRow = e.RowIndex;

	ath_stair_main_course_action("segm_lst");
}

private void segm_lst_dgv_Click(object sender, EventArgs e)
{
}

/// <summary>
/// The pick buttons send "len_pick" and "width_pick", which are different from the "len" and
/// "width" keys sent when the text boxes are edited.
/// </summary>
private void len_btn_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("len_pick");
}

private void width_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("width_pick");
}

/// <summary>
/// The Modified check keeps focus leaving an unchanged box from re-running the action. e.Cancel is
/// never set, so validation never keeps focus in the box.
/// </summary>
private void len2_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_course_action("len");
}

private void width2_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_course_action("width");
}

/// <summary>
/// len_a and len_i are the two radio choices for how the length is taken.
/// </summary>
private void len_a_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("len_a");
}

private void len_i_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("len_i");
}

/// <summary>
/// The handrail check boxes fire on every CheckedChanged, including changes made from code, unlike
/// the radios, which react to Click.
/// </summary>
private void is_hr_left_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_main_course_action("is_hr_left");
}

private void is_free_left_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("is_free_left");
}

private void is_wall_left_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("is_wall_left");
}

private void is_hr_right_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_main_course_action("is_hr_right");
}

private void is_free_right_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("is_free_right");
}

private void is_wall_right_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("is_wall_right");
}

/// <summary>
/// The landing check box sits on a control shared by the course, spindle and spiral panels.
/// COURSE_MODE chooses the routine, and any other value does nothing. For example, "SPINDLE" sends
/// "is_landing" to ath_stair_main_spindle_action.
/// </summary>
private void main_course_landing_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
{
	string mode = "";
	Main.cfgGet(new [] {"*STAIR*", "COURSE_MODE"}, ref mode);

	if      (mode == "COURSE" ) ath_stair_main_course_action("is_landing");
	else if (mode == "SPINDLE") ath_stair_main_spindle_action("is_landing");
	else if (mode == "SPIRAL" ) ath_stair_main_spiral_action("is_landing");
}

/// <summary>
/// Same routing by COURSE_MODE as the check box, but with the key "main_course_landing". An
/// unmatched mode is ignored.
/// </summary>
private void main_course_landing_chk_mp_InternalButton_Click(object sender, EventArgs e)
{
	string mode = "";
	Main.cfgGet(new [] {"*STAIR*", "COURSE_MODE"}, ref mode);

	if      (mode == "COURSE" ) ath_stair_main_course_action("main_course_landing");
	else if (mode == "SPINDLE") ath_stair_main_spindle_action("main_course_landing");
	else if (mode == "SPIRAL" ) ath_stair_main_spiral_action("main_course_landing");
}

/// <summary>
/// The course panel's landing grid also writes m_curRow before dispatch, here with the key
/// "landing_lst".
/// </summary>
private void landing_lst_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
{
	m_curRow = e.RowIndex;

	ath_stair_main_course_action("landing_lst");
}

private void landing_lst_dgv_Click(object sender, EventArgs e)
{
}

/// <summary>
/// The divide check box and the depth and distance inputs below all go to the course routine.
/// </summary>
private void is_divide_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_main_course_action("is_divide");
}

private void depth_inp_btn_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("depth_inp");
}

private void depth_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_course_action("depth");
}

private void dist_inp_btn_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("dist_inp");
}

private void dist_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_course_action("dist");
}

/// <summary>
/// The three landing-side radios send "landing_side_s", "landing_side_m" and "landing_side_e".
/// </summary>
private void landing_side_s_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("landing_side_s");
}

private void landing_side_m_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("landing_side_m");
}

private void landing_side_e_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_course_action("landing_side_e");
}

/// <summary>
/// The spindle panel's landing grid sends the same "landing_lst" key as the course grid, but to
/// ath_stair_main_spindle_action. m_curRow is set first.
/// </summary>
private void landing_lst2_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
{
	m_curRow = e.RowIndex;

	ath_stair_main_spindle_action("landing_lst");
}

private void landing_lst2_dgv_Click(object sender, EventArgs e)
{
}

private void landing_angle_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_spindle_action("landing_angle");
}

private void landing_dir_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_spindle_action("landing_dir");
}

/// <summary>
/// The minus and plus buttons send "landing-" and "landing+" to the spindle routine.
/// </summary>
private void landing_minus_btn_Click(object sender, EventArgs e)
{
	ath_stair_main_spindle_action("landing-");
}

private void landing_plus_btn_Click(object sender, EventArgs e)
{
	ath_stair_main_spindle_action("landing+");
}

/// <summary>
/// The spiral panel's landing grid works the same way, dispatching to ath_stair_main_spiral_action
/// after setting m_curRow.
/// </summary>
private void landing_lst3_dgv_RowEnter(object sender, DataGridViewCellEventArgs e)
{
	m_curRow = e.RowIndex;

	ath_stair_main_spiral_action("landing_lst");
}

private void landing_lst3_dgv_Click(object sender, EventArgs e)
{
}

/// <summary>
/// The spiral panel's angle and direction boxes use the same keys as the spindle panel's boxes, so
/// only the routine they reach tells them apart.
/// </summary>
private void landing_angle2_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_spiral_action("landing_angle");
}

private void landing_dir2_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_spiral_action("landing_dir");
}

private void landing_minus2_btn_Click(object sender, EventArgs e)
{
	ath_stair_main_spiral_action("landing-");
}

private void landing_plus2_btn_Click(object sender, EventArgs e)
{
	ath_stair_main_spiral_action("landing+");
}

/// <summary>
/// The symbol radios of the platform panel each send a "sym_" key naming the chosen layout, or
/// "sym_input".
/// </summary>
private void sym_lin_2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("sym_lin");
}

private void sym_p4_2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("sym_p4");
}

private void sym_p2_2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("sym_p2");
}

private void sym_spindle_2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("sym_spindle");
}

private void sym_spiral_2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("sym_spiral");
}

private void sym_input_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("sym_input");
}

/// <summary>
/// The is_ radios and the arr_ radios below both offer wall, platform and landing. They are kept
/// apart by their "is_" and "arr_" key prefixes.
/// </summary>
private void is_wall2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("is_wall");
}

private void is_platform2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("is_platform");
}

private void is_landing2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("is_landing");
}

private void arr_wall_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("arr_wall");
}

private void arr_platform_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("arr_platform");
}

private void arr_landing_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("arr_landing");
}

/// <summary>
/// The platform's direction, size, thickness, offset, floor, ceiling and wall boxes each send their
/// own key.
/// </summary>
private void dir4_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("dir");
}

private void width4_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("width");
}

private void depth4_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("depth");
}

private void thick_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("thick");
}

private void dx_depart_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("dx_depart");
}

private void dx_arrive_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("dx_arrive");
}

private void floor_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("floor");
}

private void ceil_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("ceil");
}

private void wall_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("wall");
}

/// <summary>
/// The stairwell check box and the lin/arch radios share the platform routine with the stairwell
/// text box.
/// </summary>
private void is_stairwell_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_main_platform_action("is_stairwell");
}

private void is_lin2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("is_lin");
}

private void is_arch2_radio_Click(object sender, EventArgs e)
{
	ath_stair_main_platform_action("is_arch");
}

private void stairwell_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_main_platform_action("stairwell");
}

/// <summary>
/// All handlers from here to the step panel go to ath_stair_distort_action.
/// </summary>
private void radial_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_distort_action("radial");
}

private void is_incision_start_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_distort_action("is_incision_start");
}

private void incision_start_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_distort_action("incision_start");
}

/// <summary>
/// For index 0, the start and end each have three buttons: "_nrm", "+" and "-". Index 1 below
/// repeats the pattern with "idx1" keys.
/// </summary>
private void idx0_start_nrm_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx0_start_nrm");
}

private void idx0_start_plus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx0_start+");
}

private void idx0_start_minus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx0_start-");
}

private void idx0_end_nrm_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx0_end_nrm");
}

private void idx0_end_plus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx0_end+");
}

private void idx0_end_minus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx0_end-");
}

/// <summary>
/// "is_2p4" sits between the index 0 and index 1 button groups.
/// </summary>
private void is_2p4_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_distort_action("is_2p4");
}

private void idx1_start_nrm_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx1_start_nrm");
}

private void idx1_start_plus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx1_start+");
}

private void idx1_start_minus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx1_start-");
}

private void idx1_end_nrm_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx1_end_nrm");
}

private void idx1_end_plus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx1_end+");
}

private void idx1_end_minus_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("idx1_end-");
}

/// <summary>
/// The incision end check box and text box mirror the incision start pair with "_end" keys.
/// </summary>
private void is_incision_end_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_distort_action("is_incision_end");
}

private void incision_end_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_distort_action("incision_end");
}

/// <summary>
/// The distort panel's navigation sends plain "first", "prev", "next" and "last". The step, beam
/// and output panels use the same keys, and only the routine they reach differs.
/// </summary>
private void first5_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("first");
}

private void prev5_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("prev");
}

private void next5_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("next");
}

private void last5_btn_Click(object sender, EventArgs e)
{
	ath_stair_distort_action("last");
}

/// <summary>
/// The step panel's number check box and plus and minus buttons go to ath_stair_step_action.
/// </summary>
private void is_nbr_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_step_action("is_nbr");
}

private void step_nbr_plus_btn_Click(object sender, EventArgs e)
{
	ath_stair_step_action("step_nbr_plus");
}

private void step_nbr_minus_btn_Click(object sender, EventArgs e)
{
	ath_stair_step_action("step_nbr_minus");
}

private void first_btn_Click(object sender, EventArgs e)
{
	ath_stair_step_action("first");
}

private void prev_btn_Click(object sender, EventArgs e)
{
	ath_stair_step_action("prev");
}

private void next_btn_Click(object sender, EventArgs e)
{
	ath_stair_step_action("next");
}

private void last_btn_Click(object sender, EventArgs e)
{
	ath_stair_step_action("last");
}

/// <summary>
/// Each multi-purpose beam control has two parts. Its check box sends an "is_" key and its button
/// sends a "beam_" key, for cheek, girder and ladder alike.
/// </summary>
private void beam_cheek_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("is_cheek");
}

private void beam_cheek_chk_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("beam_cheek");
}

private void beam_girder_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("is_girder");
}

private void beam_girder_chk_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("beam_girder");
}

private void beam_ladder_chk_mp_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("is_ladder");
}

private void beam_ladder_chk_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("beam_ladder");
}

/// <summary>
/// The beam panel's navigation buttons use the shared first/prev/next/last keys.
/// </summary>
private void first_btn2_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("first");
}

private void prev_btn2_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("prev");
}

private void next_btn2_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("next");
}

private void last_btn2_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("last");
}

/// <summary>
/// The left, counter and right check boxes fire on CheckedChanged, including changes made from
/// code.
/// </summary>
private void left_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("left");
}

private void counter_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("counter");
}

private void right_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("right");
}

private void c_top_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_beam_action("c_top");
}

private void c_bot_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_beam_action("c_bot");
}

/// <summary>
/// The depart and arrive combo boxes and edit buttons exist as three sets (6, 5, 4). Each set sends
/// the same four keys, so the key alone does not tell ath_stair_beam_action which set raised it.
/// </summary>
private void depart_style6_cb_SelectedIndexChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("depart_style");
}

private void depart_edit6_btn_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("depart_edit");
}

private void arrive_style6_cb_SelectedIndexChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("arrive_style");
}

private void arrive_edit6_btn_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("arrive_edit");
}

/// <summary>
/// b_side and b_mid are the two radio choices, and the b_left, b_right and b_bot boxes send their
/// own keys.
/// </summary>
private void b_side_radio_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("b_side");
}

private void b_mid_radio_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("b_mid");
}

private void b_left_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_beam_action("b_left");
}

private void b_right_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_beam_action("b_right");
}

/// <summary>
/// The lin, trav and step radios send "is_lin", "is_trav" and "is_step" to the beam routine. The
/// platform routine receives "is_lin" separately.
/// </summary>
private void is_lin3_radio_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("is_lin");
}

private void is_trav3_radio_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("is_trav");
}

private void is_step3_radio_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("is_step");
}

private void b_bot_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_beam_action("b_bot");
}

private void depart_style5_cb_SelectedIndexChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("depart_style");
}

private void depart_edit5_btn_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("depart_edit");
}

private void arrive_style5_cb_SelectedIndexChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("arrive_style");
}

private void arrive_edit5_btn_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("arrive_edit");
}

/// <summary>
/// The off box feeds the beam routine before the third depart/arrive set.
/// </summary>
private void off_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_beam_action("off");
}

private void depart_style4_cb_SelectedIndexChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("depart_style");
}

private void depart_edit4_btn_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("depart_edit");
}

private void arrive_style4_cb_SelectedIndexChanged(object sender, EventArgs e)
{
	ath_stair_beam_action("arrive_style");
}

private void arrive_edit4_btn_Click(object sender, EventArgs e)
{
	ath_stair_beam_action("arrive_edit");
}

/// <summary>
/// Each multi-purpose output control's button sends an "output_" key. The check boxes and buttons
/// that follow each section send short keys to the same routine.
/// </summary>
private void output_display_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_output_action("output_display");
}

private void is_course_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_course");
}

private void is_beam_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_beam");
}

private void is_rail_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_rail");
}

private void output_ground_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_output_action("output_ground");
}

/// <summary>
/// is_course2, is_beam2 and is_rail2 send the same keys as is_course, is_beam and is_rail, so both
/// sets of check boxes have the same effect on the output routine.
/// </summary>
private void is_course2_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_course");
}

private void is_beam2_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_beam");
}

private void is_rail2_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_rail");
}

private void is_step_label_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_step_label");
}

private void ground_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("ground");
}

private void output_3d_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_output_action("output_3d");
}

/// <summary>
/// dreiD_btn sends the key "3d".
/// </summary>
private void dreiD_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("3d");
}

private void output_proj_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_output_action("output_proj");
}

private void proj_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("proj");
}

private void output_stepdia_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_output_action("output_stepdia");
}

/// <summary>
/// The first3 to last3 buttons in the step-diagram section send the same navigation keys as first4
/// to last4 in the beams section.
/// </summary>
private void first3_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("first");
}

private void prev3_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("prev");
}

private void next3_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("next");
}

private void last3_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("last");
}

private void stepdia_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("stepdia");
}

private void output_steps_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_output_action("output_steps");
}

/// <summary>
/// The label and dimension check boxes for the steps output each send their own key.
/// </summary>
private void is_steps_label_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_steps_label");
}

private void is_steps_dim_chk_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_steps_dim");
}

private void steps_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("steps");
}

private void riser_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("riser");
}

private void output_beams_mp_InternalButton_Click(object sender, EventArgs e)
{
	ath_stair_output_action("output_beams");
}

/// <summary>
/// is_step_label_chk2 sends the same "is_step_label" key as is_step_label_chk.
/// </summary>
private void is_step_label_chk2_CheckedChanged(object sender, EventArgs e)
{
	ath_stair_output_action("is_step_label");
}

private void first4_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("first");
}

private void prev4_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("prev");
}

private void next4_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("next");
}

private void last4_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("last");
}

private void beams_btn_Click(object sender, EventArgs e)
{
	ath_stair_output_action("beams");
}

/// <summary>
/// Restore, save, object and reset each send their own key to ath_stair_admin_action.
/// </summary>
private void restore_btn_Click(object sender, EventArgs e)
{
	ath_stair_admin_action("restore");
}

private void save_btn_Click(object sender, EventArgs e)
{
	ath_stair_admin_action("save");
}

private void object_btn_Click(object sender, EventArgs e)
{
	ath_stair_admin_action("object");
}

private void reset_btn_Click(object sender, EventArgs e)
{
	ath_stair_admin_action("reset");
}

/// <summary>
/// A change of country selection sends "stair_country". The label edit button and label box send
/// "stair_label_edit" and, only when modified, "stair_label".
/// </summary>
private void stair_country_cb_SelectedIndexChanged(object sender, EventArgs e)
{
	ath_stair_admin_action("stair_country");
}

private void stair_label_edit_btn_Click(object sender, EventArgs e)
{
	ath_stair_admin_action("stair_label_edit");
}

private void stair_label_tb_Validating(object sender, CancelEventArgs e)
{
	if(((cplTextBox)sender).Modified)
		ath_stair_admin_action("stair_label");
}

/// <summary>
/// orderBtn sends "stair_order", which differs from the button's name.
/// </summary>
private void orderBtn_Click(object sender, EventArgs e)
{
	ath_stair_admin_action("stair_order");
}
	}
}
