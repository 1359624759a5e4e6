using System.Windows.Forms;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    // The stair dialog's designer part, written for the first commit's control fields (StairDlg.cs)
    // and the handlers its pieces define: the view image left, the pages right, each section of a
    // page a folding popup (CplModalPopup) or a group, in the plainest layout that holds them.
    public partial class StairDlg : CplForm
    {
        public StairDlg()
        {
            InitializeComponent();

            m_isInitialized = true;
        }

        /// <summary>
        /// Title, help topic and tooltips, then the page of the last MODE is opened, which fills it.
        /// </summary>
        public override void DlgInit()
        {
            m_helpTopic = "~_STAIR";
            m_bez = "STAIR";
            setTooltipMAP();

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "MODE" }, ref mode);
            TabPage[] pages = { preset_tab, course_tab, distort_tab, step_tab, beam_tab, admin_tab, output_tab };
            string[] modes = { "PRESET", "COURSE", "DISTORT", "STEP", "BEAM", "ADMIN", "OUTPUT" };
            int page = System.Array.IndexOf(modes, mode);
            if (page > 0)
                TabCtrl.SelectedTab = pages[page];
            else
                ath_stair_action0("tab_change");
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.view_NW_radio = new System.Windows.Forms.RadioButton();
            this.view_NE_radio = new System.Windows.Forms.RadioButton();
            this.view_SE_radio = new System.Windows.Forms.RadioButton();
            this.view_E_radio = new System.Windows.Forms.RadioButton();
            this.view_S_radio = new System.Windows.Forms.RadioButton();
            this.view_N_radio = new System.Windows.Forms.RadioButton();
            this.view_SW_radio = new System.Windows.Forms.RadioButton();
            this.view_W_radio = new System.Windows.Forms.RadioButton();
            this.view0_radio = new System.Windows.Forms.RadioButton();
            this.view_CS_radio = new System.Windows.Forms.RadioButton();
            this.obj_label_lbl = new System.Windows.Forms.Label();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.preset_tab = new System.Windows.Forms.TabPage();
            this.course_tab = new System.Windows.Forms.TabPage();
            this.distort_tab = new System.Windows.Forms.TabPage();
            this.step_tab = new System.Windows.Forms.TabPage();
            this.beam_tab = new System.Windows.Forms.TabPage();
            this.admin_tab = new System.Windows.Forms.TabPage();
            this.output_tab = new System.Windows.Forms.TabPage();
            this.cplFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.cplFlowLayoutForPopup2 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.cplFlowLayoutForPopup3 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.cplFlowLayoutForPopup4 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
            this.preset_course_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.end_is_s_radio = new System.Windows.Forms.RadioButton();
            this.end_is_a_radio = new System.Windows.Forms.RadioButton();
            this.height_lbl = new System.Windows.Forms.Label();
            this.height_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.len_lbl = new System.Windows.Forms.Label();
            this.len_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.width_lbl = new System.Windows.Forms.Label();
            this.width_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.start_lbl = new System.Windows.Forms.Label();
            this.start_is_s_radio = new System.Windows.Forms.RadioButton();
            this.start_is_a_radio = new System.Windows.Forms.RadioButton();
            this.end_lbl = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.r_lbl = new System.Windows.Forms.Label();
            this.wl_r_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.d_lbl = new System.Windows.Forms.Label();
            this.wl_d_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_rel_i_radio = new System.Windows.Forms.RadioButton();
            this.is_rel_a_radio = new System.Windows.Forms.RadioButton();
            this.is_rel_hr_chk = new System.Windows.Forms.CheckBox();
            this.preset_step_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.v_lbl = new System.Windows.Forms.Label();
            this.min_lbl = new System.Windows.Forms.Label();
            this.max_lbl = new System.Windows.Forms.Label();
            this.val_lbl = new System.Windows.Forms.Label();
            this.val_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.val_min_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.val_max_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.a_lbl = new System.Windows.Forms.Label();
            this.a_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.a_min_step_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.a_max_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_a_fix_chk = new System.Windows.Forms.CheckBox();
            this.a_fix_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.u_lbl = new System.Windows.Forms.Label();
            this.u_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.a_thick_lbl = new System.Windows.Forms.Label();
            this.a_thick_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.s_lbl = new System.Windows.Forms.Label();
            this.s_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.s_min_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.s_max_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_thick_chk = new System.Windows.Forms.CheckBox();
            this.s_thick_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_s_back_radio = new System.Windows.Forms.RadioButton();
            this.is_s_inter_radio = new System.Windows.Forms.RadioButton();
            this.preset_distort_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.radius_txt_lbl = new System.Windows.Forms.Label();
            this.stairwell_distort_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.a_min_distort_lbl = new System.Windows.Forms.Label();
            this.a_min_distort_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.method_radial_radio = new System.Windows.Forms.RadioButton();
            this.method_batch_radio = new System.Windows.Forms.RadioButton();
            this.method_trapez_radio = new System.Windows.Forms.RadioButton();
            this.method_angle_radio = new System.Windows.Forms.RadioButton();
            this.method_arc_radio = new System.Windows.Forms.RadioButton();
            this.method_evolute_radio = new System.Windows.Forms.RadioButton();
            this.preset_spiral_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.right_radio = new System.Windows.Forms.RadioButton();
            this.left_radio = new System.Windows.Forms.RadioButton();
            this.rc_lbl = new System.Windows.Forms.Label();
            this.rc_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.a_min_spiral_lbl = new System.Windows.Forms.Label();
            this.a_min_spiral_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.ang_lbl = new System.Windows.Forms.Label();
            this.ang_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.direction_lbl = new System.Windows.Forms.Label();
            this.preset_platform_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.preset_string_chk_mp = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.gb12 = new System.Windows.Forms.GroupBox();
            this.width_string_lbl = new System.Windows.Forms.Label();
            this.width_string_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.dist_string_lbl = new System.Windows.Forms.Label();
            this.dist_string_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.top_string_lbl = new System.Windows.Forms.Label();
            this.top_string_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.bot_string_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.preset_girder_chk_mp = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.gb13 = new System.Windows.Forms.GroupBox();
            this.height_girder_lbl = new System.Windows.Forms.Label();
            this.height_girder_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_step_radio = new System.Windows.Forms.RadioButton();
            this.is_lin_radio = new System.Windows.Forms.RadioButton();
            this.is_trav_radio = new System.Windows.Forms.RadioButton();
            this.bot_girder_lbl = new System.Windows.Forms.Label();
            this.bot_girder_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.dist_right_txt_lbl = new System.Windows.Forms.Label();
            this.dist_right_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_side_radio = new System.Windows.Forms.RadioButton();
            this.is_mid_radio = new System.Windows.Forms.RadioButton();
            this.dist_left_txt_lbl = new System.Windows.Forms.Label();
            this.dist_left_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.width_girder_lbl = new System.Windows.Forms.Label();
            this.width_girder_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.preset_ladder_chk_mp = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.gb14 = new System.Windows.Forms.GroupBox();
            this.off_ladder_lbl = new System.Windows.Forms.Label();
            this.off_ladder_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.width_ladder_lbl = new System.Windows.Forms.Label();
            this.width_ladder_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.dist_ladder_lbl = new System.Windows.Forms.Label();
            this.dist_ladder_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.height_ladder_lbl = new System.Windows.Forms.Label();
            this.height_ladder_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.preset_rail_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb15 = new System.Windows.Forms.GroupBox();
            this.rail_d_lbl = new System.Windows.Forms.Label();
            this.rail_d_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.rel_string_radio = new System.Windows.Forms.RadioButton();
            this.rel_stair_radio = new System.Windows.Forms.RadioButton();
            this.rel_step_radio = new System.Windows.Forms.RadioButton();
            this.hr_height_lbl = new System.Windows.Forms.Label();
            this.hr_height_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb16 = new System.Windows.Forms.GroupBox();
            this.gb17 = new System.Windows.Forms.GroupBox();
            this.rel_lbl = new System.Windows.Forms.Label();
            this.hrd_free_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.hrd_free_lbl = new System.Windows.Forms.Label();
            this.free_radio = new System.Windows.Forms.RadioButton();
            this.hrd_wall_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.hrd_wall_lbl = new System.Windows.Forms.Label();
            this.wall_radio = new System.Windows.Forms.RadioButton();
            this.gb41 = new System.Windows.Forms.GroupBox();
            this.is_incision_end_chk = new System.Windows.Forms.CheckBox();
            this.incision_end_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb43 = new System.Windows.Forms.GroupBox();
            this.idx1_end_minus_btn = new System.Windows.Forms.Button();
            this.idx1_end_plus_btn = new System.Windows.Forms.Button();
            this.lbl_end2 = new System.Windows.Forms.Label();
            this.idx1_end_nrm_btn = new System.Windows.Forms.Button();
            this.idx1_start_minus_btn = new System.Windows.Forms.Button();
            this.idx1_start_plus_btn = new System.Windows.Forms.Button();
            this.lbl_start2 = new System.Windows.Forms.Label();
            this.idx1_start_nrm_btn = new System.Windows.Forms.Button();
            this.is_2p4_chk = new System.Windows.Forms.CheckBox();
            this.gb42 = new System.Windows.Forms.GroupBox();
            this.idx0_end_minus_btn = new System.Windows.Forms.Button();
            this.idx0_end_plus_btn = new System.Windows.Forms.Button();
            this.lbl_end = new System.Windows.Forms.Label();
            this.idx0_end_nrm_btn = new System.Windows.Forms.Button();
            this.idx0_start_minus_btn = new System.Windows.Forms.Button();
            this.idx0_start_plus_btn = new System.Windows.Forms.Button();
            this.lbl_start = new System.Windows.Forms.Label();
            this.idx0_start_nrm_btn = new System.Windows.Forms.Button();
            this.is_incision_start_chk = new System.Windows.Forms.CheckBox();
            this.incision_start_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb40 = new System.Windows.Forms.GroupBox();
            this.a_min_distort_lbl2 = new System.Windows.Forms.Label();
            this.a_min_lbl = new System.Windows.Forms.Label();
            this.radial_lbl = new System.Windows.Forms.Label();
            this.radial_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb44 = new System.Windows.Forms.GroupBox();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.incl_lbl = new System.Windows.Forms.Label();
            this.lbl7 = new System.Windows.Forms.Label();
            this.gs_lbl = new System.Windows.Forms.Label();
            this.bq_lbl = new System.Windows.Forms.Label();
            this.lbl12 = new System.Windows.Forms.Label();
            this.lbl9 = new System.Windows.Forms.Label();
            this.sm_lbl = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.na_lbl = new System.Windows.Forms.Label();
            this.lbl6 = new System.Windows.Forms.Label();
            this.ns_lbl = new System.Windows.Forms.Label();
            this.a_lbl2 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.s_lbl2 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.len_lbl2 = new System.Windows.Forms.Label();
            this.y_lbl = new System.Windows.Forms.Label();
            this.incl0_lbl = new System.Windows.Forms.Label();
            this.gs0_lbl = new System.Windows.Forms.Label();
            this.bq0_lbl = new System.Windows.Forms.Label();
            this.sm0_lbl = new System.Windows.Forms.Label();
            this.a0_lbl = new System.Windows.Forms.Label();
            this.s0_lbl = new System.Windows.Forms.Label();
            this.gs_warn_pb = new System.Windows.Forms.PictureBox();
            this.bq_warn_pb = new System.Windows.Forms.PictureBox();
            this.sm_warn_pb = new System.Windows.Forms.PictureBox();
            this.in_warn_pb = new System.Windows.Forms.PictureBox();
            this.a_warn_pb = new System.Windows.Forms.PictureBox();
            this.s_warn_pb = new System.Windows.Forms.PictureBox();
            this.sm_max_lbl = new System.Windows.Forms.Label();
            this.a_max_lbl = new System.Windows.Forms.Label();
            this.s_max_lbl = new System.Windows.Forms.Label();
            this.lbl14 = new System.Windows.Forms.Label();
            this.sm_min_lbl = new System.Windows.Forms.Label();
            this.a_min_lbl2 = new System.Windows.Forms.Label();
            this.s_min_lbl = new System.Windows.Forms.Label();
            this.lbl13 = new System.Windows.Forms.Label();
            this.gb45 = new System.Windows.Forms.GroupBox();
            this.is_nbr_chk = new System.Windows.Forms.CheckBox();
            this.step_nbr_plus_btn = new System.Windows.Forms.Button();
            this.step_nbr_minus_btn = new System.Windows.Forms.Button();
            this.gb_prop = new System.Windows.Forms.GroupBox();
            this.label_lbl = new System.Windows.Forms.Label();
            this.prodsys_lbl = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.stair_country_cb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.stair_label_edit_btn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.stair_label_tb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.order_lbl = new System.Windows.Forms.Label();
            this.reset_btn = new System.Windows.Forms.Button();
            this.lbl100 = new System.Windows.Forms.Label();
            this.object_btn = new System.Windows.Forms.Button();
            this.save_btn = new System.Windows.Forms.Button();
            this.restore_btn = new System.Windows.Forms.Button();
            this.beam_cheek_chk_mp = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.beam_girder_chk_mp = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.beam_ladder_chk_mp = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.first_btn2 = new System.Windows.Forms.Button();
            this.prev_btn2 = new System.Windows.Forms.Button();
            this.next_btn2 = new System.Windows.Forms.Button();
            this.last_btn2 = new System.Windows.Forms.Button();
            this.first_btn = new System.Windows.Forms.Button();
            this.prev_btn = new System.Windows.Forms.Button();
            this.next_btn = new System.Windows.Forms.Button();
            this.last_btn = new System.Windows.Forms.Button();
            this.output_display_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.output_ground_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.output_3d_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.output_proj_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.output_stepdia_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.output_steps_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.output_beams_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.is_course_chk = new System.Windows.Forms.CheckBox();
            this.is_beam_chk = new System.Windows.Forms.CheckBox();
            this.is_rail_chk = new System.Windows.Forms.CheckBox();
            this.gb55 = new System.Windows.Forms.GroupBox();
            this.gb56 = new System.Windows.Forms.GroupBox();
            this.is_course2_chk = new System.Windows.Forms.CheckBox();
            this.is_beam2_chk = new System.Windows.Forms.CheckBox();
            this.is_rail2_chk = new System.Windows.Forms.CheckBox();
            this.gb57 = new System.Windows.Forms.GroupBox();
            this.is_step_label_chk = new System.Windows.Forms.CheckBox();
            this.ground_btn = new System.Windows.Forms.Button();
            this.dreiD_btn = new System.Windows.Forms.Button();
            this.proj_btn = new System.Windows.Forms.Button();
            this.steps_btn = new System.Windows.Forms.Button();
            this.stepdia_btn = new System.Windows.Forms.Button();
            this.first3_btn = new System.Windows.Forms.Button();
            this.prev3_btn = new System.Windows.Forms.Button();
            this.next3_btn = new System.Windows.Forms.Button();
            this.last3_btn = new System.Windows.Forms.Button();
            this.riser_btn = new System.Windows.Forms.Button();
            this.beams_btn = new System.Windows.Forms.Button();
            this.first4_btn = new System.Windows.Forms.Button();
            this.prev4_btn = new System.Windows.Forms.Button();
            this.next4_btn = new System.Windows.Forms.Button();
            this.last4_btn = new System.Windows.Forms.Button();
            this.img_dp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.is_line_radio = new System.Windows.Forms.RadioButton();
            this.is_arch_radio = new System.Windows.Forms.RadioButton();
            this.stairwell_txt_lbl = new System.Windows.Forms.Label();
            this.stairwell_platform_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb10 = new System.Windows.Forms.GroupBox();
            this.is_floor_radio = new System.Windows.Forms.RadioButton();
            this.is_platform_radio = new System.Windows.Forms.RadioButton();
            this.is_stair_radio = new System.Windows.Forms.RadioButton();
            this.gb10_1 = new System.Windows.Forms.GroupBox();
            this.f_thick_lbl = new System.Windows.Forms.Label();
            this.f_dx_lbl = new System.Windows.Forms.Label();
            this.f_thick_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.f_dx_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb10_2 = new System.Windows.Forms.GroupBox();
            this.f_wall_lbl = new System.Windows.Forms.Label();
            this.f_wall_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.f_floor_lbl = new System.Windows.Forms.Label();
            this.f_ceil_lbl = new System.Windows.Forms.Label();
            this.f_floor_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.f_ceil_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.gb11_2 = new System.Windows.Forms.GroupBox();
            this.p_wall_lbl = new System.Windows.Forms.Label();
            this.p_wall_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.p_floor_lbl = new System.Windows.Forms.Label();
            this.p_ceil_lbl = new System.Windows.Forms.Label();
            this.p_floor_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.p_ceil_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_wall_radio = new System.Windows.Forms.RadioButton();
            this.is_ceiling_radio = new System.Windows.Forms.RadioButton();
            this.is_landing_radio = new System.Windows.Forms.RadioButton();
            this.gb11_1 = new System.Windows.Forms.GroupBox();
            this.p_thick_lbl = new System.Windows.Forms.Label();
            this.p_dx_lbl = new System.Windows.Forms.Label();
            this.p_thick_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.p_dx_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb12_1 = new System.Windows.Forms.GroupBox();
            this.depart_lbl = new System.Windows.Forms.Label();
            this.depart_style_cb = new System.Windows.Forms.ComboBox();
            this.depart_edit_btn = new System.Windows.Forms.Button();
            this.gb12_2 = new System.Windows.Forms.GroupBox();
            this.arrive_lbl = new System.Windows.Forms.Label();
            this.arrive_style_cb = new System.Windows.Forms.ComboBox();
            this.arrive_edit_btn = new System.Windows.Forms.Button();
            this.is_bot_chk = new System.Windows.Forms.CheckBox();
            this.gb13_2 = new System.Windows.Forms.GroupBox();
            this.arrive_lbl2 = new System.Windows.Forms.Label();
            this.arrive_style2_cb = new System.Windows.Forms.ComboBox();
            this.arrive_edit2_btn = new System.Windows.Forms.Button();
            this.gb13_1 = new System.Windows.Forms.GroupBox();
            this.depart_lbl2 = new System.Windows.Forms.Label();
            this.depart_style2_cb = new System.Windows.Forms.ComboBox();
            this.depart_edit2_btn = new System.Windows.Forms.Button();
            this.gb14_2 = new System.Windows.Forms.GroupBox();
            this.arrive_lbl3 = new System.Windows.Forms.Label();
            this.arrive_style3_cb = new System.Windows.Forms.ComboBox();
            this.arrive_edit3_btn = new System.Windows.Forms.Button();
            this.gb14_1 = new System.Windows.Forms.GroupBox();
            this.depart_lbl3 = new System.Windows.Forms.Label();
            this.depart_style3_cb = new System.Windows.Forms.ComboBox();
            this.depart_edit3_btn = new System.Windows.Forms.Button();
            this.main_course_prop_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.main_course_segm_mp = new QuavaNorSharp.Controls.CplModalPopup();
            this.gb18 = new System.Windows.Forms.GroupBox();
            this.gb19 = new System.Windows.Forms.GroupBox();
            this.main_course_landing_chk_mp = new QuavaNorSharp.Controls.CplModalPopup_Check();
            this.c_lst_dgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.sym_spiral_radio = new System.Windows.Forms.RadioButton();
            this.sym_spindle_radio = new System.Windows.Forms.RadioButton();
            this.sym_p2_radio = new System.Windows.Forms.RadioButton();
            this.sym_p4_radio = new System.Windows.Forms.RadioButton();
            this.sym_lin_radio = new System.Windows.Forms.RadioButton();
            this.err_msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.gb21 = new System.Windows.Forms.GroupBox();
            this.gb22 = new System.Windows.Forms.GroupBox();
            this.is_hr_left_chk = new System.Windows.Forms.CheckBox();
            this.is_free_left_radio = new System.Windows.Forms.RadioButton();
            this.is_wall_left_radio = new System.Windows.Forms.RadioButton();
            this.gb23 = new System.Windows.Forms.GroupBox();
            this.is_hr_right_chk = new System.Windows.Forms.CheckBox();
            this.is_free_right_radio = new System.Windows.Forms.RadioButton();
            this.is_wall_right_radio = new System.Windows.Forms.RadioButton();
            this.len_btn = new System.Windows.Forms.Button();
            this.width_btn = new System.Windows.Forms.Button();
            this.len2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.width2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.len_a_radio = new System.Windows.Forms.RadioButton();
            this.len_i_radio = new System.Windows.Forms.RadioButton();
            this.step2_lbl = new System.Windows.Forms.Label();
            this.step_width_lbl = new System.Windows.Forms.Label();
            this.main_spindle_landing_panel = new System.Windows.Forms.Panel();
            this.main_course_landing_panel = new System.Windows.Forms.Panel();
            this.is_divide_chk = new System.Windows.Forms.CheckBox();
            this.depth_inp_btn = new System.Windows.Forms.Button();
            this.depth_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.dist_inp_btn = new System.Windows.Forms.Button();
            this.dist_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.landing_lbl = new System.Windows.Forms.Label();
            this.landing_side_s_radio = new System.Windows.Forms.RadioButton();
            this.landing_side_m_radio = new System.Windows.Forms.RadioButton();
            this.landing_side_e_radio = new System.Windows.Forms.RadioButton();
            this.landing_angle_lbl = new System.Windows.Forms.Label();
            this.landing_angle_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.landing_dir_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.landing_minus_btn = new System.Windows.Forms.Button();
            this.landing_plus_btn = new System.Windows.Forms.Button();
            this.height4_lbl = new System.Windows.Forms.Label();
            this.landing_dir_lbl = new System.Windows.Forms.Label();
            this.main_spiral_landing_panel = new System.Windows.Forms.Panel();
            this.landing_dir2_lbl = new System.Windows.Forms.Label();
            this.landing_angle2_lbl = new System.Windows.Forms.Label();
            this.landing_angle2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.landing_dir2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.landing_minus2_btn = new System.Windows.Forms.Button();
            this.landing_plus2_btn = new System.Windows.Forms.Button();
            this.height5_lbl = new System.Windows.Forms.Label();
            this.main_platform_panel = new System.Windows.Forms.Panel();
            this.gb20 = new System.Windows.Forms.GroupBox();
            this.sym_input_radio = new System.Windows.Forms.RadioButton();
            this.sym_spiral_2_radio = new System.Windows.Forms.RadioButton();
            this.sym_spindle_2_radio = new System.Windows.Forms.RadioButton();
            this.sym_p2_2_radio = new System.Windows.Forms.RadioButton();
            this.sym_p4_2_radio = new System.Windows.Forms.RadioButton();
            this.sym_lin_2_radio = new System.Windows.Forms.RadioButton();
            this.is_landing2_radio = new System.Windows.Forms.RadioButton();
            this.is_platform2_radio = new System.Windows.Forms.RadioButton();
            this.is_wall2_radio = new System.Windows.Forms.RadioButton();
            this.gb24 = new System.Windows.Forms.GroupBox();
            this.gb28 = new System.Windows.Forms.GroupBox();
            this.is_stairwell_chk = new System.Windows.Forms.CheckBox();
            this.stairwell_txt2_lbl = new System.Windows.Forms.Label();
            this.stairwell_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.is_lin2_radio = new System.Windows.Forms.RadioButton();
            this.is_arch2_radio = new System.Windows.Forms.RadioButton();
            this.dir4_lbl = new System.Windows.Forms.Label();
            this.width4_lbl = new System.Windows.Forms.Label();
            this.depth4_lbl = new System.Windows.Forms.Label();
            this.dir4_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.width4_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.depth4_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb26 = new System.Windows.Forms.GroupBox();
            this.thick_lbl = new System.Windows.Forms.Label();
            this.dx_depart_lbl = new System.Windows.Forms.Label();
            this.dx_arrive_lbl = new System.Windows.Forms.Label();
            this.thick_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.dx_depart_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.dx_arrive_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb27 = new System.Windows.Forms.GroupBox();
            this.floor_lbl = new System.Windows.Forms.Label();
            this.ceil_lbl = new System.Windows.Forms.Label();
            this.wall_lbl = new System.Windows.Forms.Label();
            this.floor_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.ceil_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.wall_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb52 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl20 = new System.Windows.Forms.Label();
            this.off_lbl = new System.Windows.Forms.Label();
            this.l_width_lbl = new System.Windows.Forms.Label();
            this.l_height_lbl = new System.Windows.Forms.Label();
            this.off_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb54 = new System.Windows.Forms.GroupBox();
            this.arrive4_lbl = new System.Windows.Forms.Label();
            this.arrive_style4_cb = new System.Windows.Forms.ComboBox();
            this.arrive_edit4_btn = new System.Windows.Forms.Button();
            this.gb53 = new System.Windows.Forms.GroupBox();
            this.depart4_lbl = new System.Windows.Forms.Label();
            this.depart_style4_cb = new System.Windows.Forms.ComboBox();
            this.depart_edit4_btn = new System.Windows.Forms.Button();
            this.gb49 = new System.Windows.Forms.GroupBox();
            this.b_side_radio = new System.Windows.Forms.RadioButton();
            this.b_mid_radio = new System.Windows.Forms.RadioButton();
            this.dist_left_txt_lbl2 = new System.Windows.Forms.Label();
            this.dist_right_txt_lbl2 = new System.Windows.Forms.Label();
            this.lbl17 = new System.Windows.Forms.Label();
            this.b_left_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.b_right_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.b_width_lbl = new System.Windows.Forms.Label();
            this.is_lin3_radio = new System.Windows.Forms.RadioButton();
            this.is_trav3_radio = new System.Windows.Forms.RadioButton();
            this.is_step3_radio = new System.Windows.Forms.RadioButton();
            this.b_bot_lbl = new System.Windows.Forms.Label();
            this.lbl18 = new System.Windows.Forms.Label();
            this.b_bot_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.b_height_lbl = new System.Windows.Forms.Label();
            this.gb51 = new System.Windows.Forms.GroupBox();
            this.arrive5_lbl = new System.Windows.Forms.Label();
            this.arrive_style5_cb = new System.Windows.Forms.ComboBox();
            this.arrive_edit5_btn = new System.Windows.Forms.Button();
            this.gb50 = new System.Windows.Forms.GroupBox();
            this.depart5_lbl = new System.Windows.Forms.Label();
            this.depart_style5_cb = new System.Windows.Forms.ComboBox();
            this.depart_edit5_btn = new System.Windows.Forms.Button();
            this.gb46 = new System.Windows.Forms.GroupBox();
            this.left_chk = new System.Windows.Forms.CheckBox();
            this.counter_chk = new System.Windows.Forms.CheckBox();
            this.right_chk = new System.Windows.Forms.CheckBox();
            this.lbl15 = new System.Windows.Forms.Label();
            this.lbl16 = new System.Windows.Forms.Label();
            this.c_top_lbl = new System.Windows.Forms.Label();
            this.bot_txt_lbl = new System.Windows.Forms.Label();
            this.c_width_lbl = new System.Windows.Forms.Label();
            this.c_dist_lbl = new System.Windows.Forms.Label();
            this.c_top_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.c_bot_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb48 = new System.Windows.Forms.GroupBox();
            this.arrive6_lbl = new System.Windows.Forms.Label();
            this.arrive_style6_cb = new System.Windows.Forms.ComboBox();
            this.arrive_edit6_btn = new System.Windows.Forms.Button();
            this.gb47 = new System.Windows.Forms.GroupBox();
            this.depart6_lbl = new System.Windows.Forms.Label();
            this.depart_style6_cb = new System.Windows.Forms.ComboBox();
            this.depart_edit6_btn = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.main_spiral_prop_panel = new System.Windows.Forms.Panel();
            this.dir3_lbl = new System.Windows.Forms.Label();
            this.width3_lbl = new System.Windows.Forms.Label();
            this.rc2_lbl = new System.Windows.Forms.Label();
            this.dir3_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.width3_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.rc2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.height4_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.abs3_lbl = new System.Windows.Forms.Label();
            this.h_abs3_lbl = new System.Windows.Forms.Label();
            this.start4_lbl = new System.Windows.Forms.Label();
            this.end4_lbl = new System.Windows.Forms.Label();
            this.start_is_s4_radio = new System.Windows.Forms.RadioButton();
            this.start_is_a4_radio = new System.Windows.Forms.RadioButton();
            this.end_is_s4_radio = new System.Windows.Forms.RadioButton();
            this.end_is_a4_radio = new System.Windows.Forms.RadioButton();
            this.main_spindle_prop_panel = new System.Windows.Forms.Panel();
            this.dir2_lbl = new System.Windows.Forms.Label();
            this.radius_lbl = new System.Windows.Forms.Label();
            this.spd_step_lbl = new System.Windows.Forms.Label();
            this.dir2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.radius_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.spd_step_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.height3_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.abs2_lbl = new System.Windows.Forms.Label();
            this.h_abs2_lbl = new System.Windows.Forms.Label();
            this.step_lbl = new System.Windows.Forms.Label();
            this.is_fix_radio = new System.Windows.Forms.RadioButton();
            this.is_over_radio = new System.Windows.Forms.RadioButton();
            this.start3_lbl = new System.Windows.Forms.Label();
            this.end3_lbl = new System.Windows.Forms.Label();
            this.start_is_s3_radio = new System.Windows.Forms.RadioButton();
            this.start_is_a3_radio = new System.Windows.Forms.RadioButton();
            this.end_is_s3_radio = new System.Windows.Forms.RadioButton();
            this.end_is_a3_radio = new System.Windows.Forms.RadioButton();
            this.main_course_prop_panel = new System.Windows.Forms.Panel();
            this.dir_lbl = new System.Windows.Forms.Label();
            this.height_btn = new System.Windows.Forms.Button();
            this.dir_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.height2_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.abs_lbl = new System.Windows.Forms.Label();
            this.h_abs_lbl = new System.Windows.Forms.Label();
            this.start2_lbl = new System.Windows.Forms.Label();
            this.end2_lbl = new System.Windows.Forms.Label();
            this.start_is_s2_radio = new System.Windows.Forms.RadioButton();
            this.start_is_a2_radio = new System.Windows.Forms.RadioButton();
            this.end_is_s2_radio = new System.Windows.Forms.RadioButton();
            this.end_is_a2_radio = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.add_context_item = new System.Windows.Forms.ToolStripMenuItem();
            this.rem_context_item = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.height2_btn = new System.Windows.Forms.Button();
            this.height3_btn = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.stepnbr_msg_lbl = new System.Windows.Forms.Label();
            this.stepnbr_mod_pb = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.segm_lst_dgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.landing_lst_dgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.landing_lst2_dgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.landing_lst3_dgv = new QuavaNorSharp.Controls.CplDataGridView();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.arr_wall_radio = new System.Windows.Forms.RadioButton();
            this.arr_landing_radio = new System.Windows.Forms.RadioButton();
            this.arr_platform_radio = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.first5_btn = new System.Windows.Forms.Button();
            this.prev5_btn = new System.Windows.Forms.Button();
            this.next5_btn = new System.Windows.Forms.Button();
            this.last5_btn = new System.Windows.Forms.Button();
            this.panel18 = new System.Windows.Forms.Panel();
            this.l_dist_lbl = new System.Windows.Forms.Label();
            this.lbl19_1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.is_steps_dim_chk = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.is_steps_label_chk = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.gb58 = new System.Windows.Forms.GroupBox();
            this.is_step_label_chk2 = new System.Windows.Forms.CheckBox();
            this.folder_lbl = new System.Windows.Forms.Label();
            this.name_lbl = new QuavaNorSharp.Controls.CplNameLabel();
            this.orderBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // view_NW_radio
            this.view_NW_radio.Name = "view_NW_radio";
            this.view_NW_radio.Size = new System.Drawing.Size(150, 20);
            this.view_NW_radio.Text = "view_NW_radio";
            // view_NE_radio
            this.view_NE_radio.Name = "view_NE_radio";
            this.view_NE_radio.Size = new System.Drawing.Size(150, 20);
            this.view_NE_radio.Text = "view_NE_radio";
            // view_SE_radio
            this.view_SE_radio.Name = "view_SE_radio";
            this.view_SE_radio.Size = new System.Drawing.Size(150, 20);
            this.view_SE_radio.Text = "view_SE_radio";
            // view_E_radio
            this.view_E_radio.Name = "view_E_radio";
            this.view_E_radio.Size = new System.Drawing.Size(150, 20);
            this.view_E_radio.Text = "view_E_radio";
            // view_S_radio
            this.view_S_radio.Name = "view_S_radio";
            this.view_S_radio.Size = new System.Drawing.Size(150, 20);
            this.view_S_radio.Text = "view_S_radio";
            // view_N_radio
            this.view_N_radio.Name = "view_N_radio";
            this.view_N_radio.Size = new System.Drawing.Size(150, 20);
            this.view_N_radio.Text = "view_N_radio";
            // view_SW_radio
            this.view_SW_radio.Name = "view_SW_radio";
            this.view_SW_radio.Size = new System.Drawing.Size(150, 20);
            this.view_SW_radio.Text = "view_SW_radio";
            // view_W_radio
            this.view_W_radio.Name = "view_W_radio";
            this.view_W_radio.Size = new System.Drawing.Size(150, 20);
            this.view_W_radio.Text = "view_W_radio";
            // view0_radio
            this.view0_radio.Name = "view0_radio";
            this.view0_radio.Size = new System.Drawing.Size(150, 20);
            this.view0_radio.Text = "view0_radio";
            // view_CS_radio
            this.view_CS_radio.Name = "view_CS_radio";
            this.view_CS_radio.Size = new System.Drawing.Size(150, 20);
            this.view_CS_radio.Text = "view_CS_radio";
            // obj_label_lbl
            this.obj_label_lbl.Name = "obj_label_lbl";
            this.obj_label_lbl.Size = new System.Drawing.Size(150, 20);
            this.obj_label_lbl.Text = "obj_label_lbl";
            // TabCtrl
            this.TabCtrl.Name = "TabCtrl";
            // preset_tab
            this.preset_tab.Name = "preset_tab";
            this.preset_tab.Text = "preset";
            this.preset_tab.AutoScroll = true;
            // course_tab
            this.course_tab.Name = "course_tab";
            this.course_tab.Text = "course";
            this.course_tab.AutoScroll = true;
            // distort_tab
            this.distort_tab.Name = "distort_tab";
            this.distort_tab.Text = "distort";
            this.distort_tab.AutoScroll = true;
            // step_tab
            this.step_tab.Name = "step_tab";
            this.step_tab.Text = "step";
            this.step_tab.AutoScroll = true;
            // beam_tab
            this.beam_tab.Name = "beam_tab";
            this.beam_tab.Text = "beam";
            this.beam_tab.AutoScroll = true;
            // admin_tab
            this.admin_tab.Name = "admin_tab";
            this.admin_tab.Text = "admin";
            this.admin_tab.AutoScroll = true;
            // output_tab
            this.output_tab.Name = "output_tab";
            this.output_tab.Text = "output";
            this.output_tab.AutoScroll = true;
            // cplFlowLayoutForPopup1
            this.cplFlowLayoutForPopup1.Name = "cplFlowLayoutForPopup1";
            this.cplFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 6);
            this.cplFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.cplFlowLayoutForPopup1.WrapContents = false;
            this.cplFlowLayoutForPopup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cplFlowLayoutForPopup1.AutoScroll = true;
            // cplFlowLayoutForPopup2
            this.cplFlowLayoutForPopup2.Name = "cplFlowLayoutForPopup2";
            this.cplFlowLayoutForPopup2.Location = new System.Drawing.Point(6, 6);
            this.cplFlowLayoutForPopup2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.cplFlowLayoutForPopup2.WrapContents = false;
            this.cplFlowLayoutForPopup2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cplFlowLayoutForPopup2.AutoScroll = true;
            // cplFlowLayoutForPopup3
            this.cplFlowLayoutForPopup3.Name = "cplFlowLayoutForPopup3";
            this.cplFlowLayoutForPopup3.Location = new System.Drawing.Point(6, 6);
            this.cplFlowLayoutForPopup3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.cplFlowLayoutForPopup3.WrapContents = false;
            this.cplFlowLayoutForPopup3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cplFlowLayoutForPopup3.AutoScroll = true;
            // cplFlowLayoutForPopup4
            this.cplFlowLayoutForPopup4.Name = "cplFlowLayoutForPopup4";
            this.cplFlowLayoutForPopup4.Location = new System.Drawing.Point(6, 6);
            this.cplFlowLayoutForPopup4.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.cplFlowLayoutForPopup4.WrapContents = false;
            this.cplFlowLayoutForPopup4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cplFlowLayoutForPopup4.AutoScroll = true;
            // preset_course_mp
            this.preset_course_mp.Name = "preset_course_mp";
            this.preset_course_mp.Location = new System.Drawing.Point(6, 6);
            this.preset_course_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 306);
            this.preset_course_mp.InternalButton.Text = "preset_course";
            // gb1
            this.gb1.Name = "gb1";
            this.gb1.Location = new System.Drawing.Point(6, 6);
            this.gb1.Size = new System.Drawing.Size(320, 168);
            this.gb1.Text = "gb1";
            // end_is_s_radio
            this.end_is_s_radio.Name = "end_is_s_radio";
            this.end_is_s_radio.Location = new System.Drawing.Point(6, 20);
            this.end_is_s_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_s_radio.Text = "end_is_s_radio";
            // end_is_a_radio
            this.end_is_a_radio.Name = "end_is_a_radio";
            this.end_is_a_radio.Location = new System.Drawing.Point(162, 20);
            this.end_is_a_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_a_radio.Text = "end_is_a_radio";
            // height_lbl
            this.height_lbl.Name = "height_lbl";
            this.height_lbl.Location = new System.Drawing.Point(6, 44);
            this.height_lbl.Size = new System.Drawing.Size(150, 20);
            this.height_lbl.Text = "height_lbl";
            // height_tb
            this.height_tb.Name = "height_tb";
            this.height_tb.Location = new System.Drawing.Point(162, 44);
            this.height_tb.Size = new System.Drawing.Size(100, 20);
            // len_lbl
            this.len_lbl.Name = "len_lbl";
            this.len_lbl.Location = new System.Drawing.Point(6, 68);
            this.len_lbl.Size = new System.Drawing.Size(150, 20);
            this.len_lbl.Text = "len_lbl";
            // len_tb
            this.len_tb.Name = "len_tb";
            this.len_tb.Location = new System.Drawing.Point(162, 68);
            this.len_tb.Size = new System.Drawing.Size(100, 20);
            // width_lbl
            this.width_lbl.Name = "width_lbl";
            this.width_lbl.Location = new System.Drawing.Point(6, 92);
            this.width_lbl.Size = new System.Drawing.Size(150, 20);
            this.width_lbl.Text = "width_lbl";
            // width_tb
            this.width_tb.Name = "width_tb";
            this.width_tb.Location = new System.Drawing.Point(162, 92);
            this.width_tb.Size = new System.Drawing.Size(100, 20);
            // start_lbl
            this.start_lbl.Name = "start_lbl";
            this.start_lbl.Location = new System.Drawing.Point(6, 116);
            this.start_lbl.Size = new System.Drawing.Size(150, 20);
            this.start_lbl.Text = "start_lbl";
            // start_is_s_radio
            this.start_is_s_radio.Name = "start_is_s_radio";
            this.start_is_s_radio.Location = new System.Drawing.Point(162, 116);
            this.start_is_s_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_s_radio.Text = "start_is_s_radio";
            // start_is_a_radio
            this.start_is_a_radio.Name = "start_is_a_radio";
            this.start_is_a_radio.Location = new System.Drawing.Point(6, 140);
            this.start_is_a_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_a_radio.Text = "start_is_a_radio";
            // end_lbl
            this.end_lbl.Name = "end_lbl";
            this.end_lbl.Location = new System.Drawing.Point(162, 140);
            this.end_lbl.Size = new System.Drawing.Size(150, 20);
            this.end_lbl.Text = "end_lbl";
            // gb2
            this.gb2.Name = "gb2";
            this.gb2.Location = new System.Drawing.Point(6, 178);
            this.gb2.Size = new System.Drawing.Size(320, 120);
            this.gb2.Text = "gb2";
            // r_lbl
            this.r_lbl.Name = "r_lbl";
            this.r_lbl.Location = new System.Drawing.Point(6, 20);
            this.r_lbl.Size = new System.Drawing.Size(150, 20);
            this.r_lbl.Text = "r_lbl";
            // wl_r_tb
            this.wl_r_tb.Name = "wl_r_tb";
            this.wl_r_tb.Location = new System.Drawing.Point(162, 20);
            this.wl_r_tb.Size = new System.Drawing.Size(100, 20);
            // d_lbl
            this.d_lbl.Name = "d_lbl";
            this.d_lbl.Location = new System.Drawing.Point(6, 44);
            this.d_lbl.Size = new System.Drawing.Size(150, 20);
            this.d_lbl.Text = "d_lbl";
            // wl_d_tb
            this.wl_d_tb.Name = "wl_d_tb";
            this.wl_d_tb.Location = new System.Drawing.Point(162, 44);
            this.wl_d_tb.Size = new System.Drawing.Size(100, 20);
            // is_rel_i_radio
            this.is_rel_i_radio.Name = "is_rel_i_radio";
            this.is_rel_i_radio.Location = new System.Drawing.Point(6, 68);
            this.is_rel_i_radio.Size = new System.Drawing.Size(150, 20);
            this.is_rel_i_radio.Text = "is_rel_i_radio";
            // is_rel_a_radio
            this.is_rel_a_radio.Name = "is_rel_a_radio";
            this.is_rel_a_radio.Location = new System.Drawing.Point(162, 68);
            this.is_rel_a_radio.Size = new System.Drawing.Size(150, 20);
            this.is_rel_a_radio.Text = "is_rel_a_radio";
            // is_rel_hr_chk
            this.is_rel_hr_chk.Name = "is_rel_hr_chk";
            this.is_rel_hr_chk.Location = new System.Drawing.Point(6, 92);
            this.is_rel_hr_chk.Size = new System.Drawing.Size(150, 20);
            this.is_rel_hr_chk.Text = "is_rel_hr_chk";
            // preset_step_mp
            this.preset_step_mp.Name = "preset_step_mp";
            this.preset_step_mp.Location = new System.Drawing.Point(6, 316);
            this.preset_step_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 406);
            this.preset_step_mp.InternalButton.Text = "preset_step";
            // gb3
            this.gb3.Name = "gb3";
            this.gb3.Location = new System.Drawing.Point(6, 6);
            this.gb3.Size = new System.Drawing.Size(320, 120);
            this.gb3.Text = "gb3";
            // v_lbl
            this.v_lbl.Name = "v_lbl";
            this.v_lbl.Location = new System.Drawing.Point(6, 20);
            this.v_lbl.Size = new System.Drawing.Size(150, 20);
            this.v_lbl.Text = "v_lbl";
            // min_lbl
            this.min_lbl.Name = "min_lbl";
            this.min_lbl.Location = new System.Drawing.Point(162, 20);
            this.min_lbl.Size = new System.Drawing.Size(150, 20);
            this.min_lbl.Text = "min_lbl";
            // max_lbl
            this.max_lbl.Name = "max_lbl";
            this.max_lbl.Location = new System.Drawing.Point(6, 44);
            this.max_lbl.Size = new System.Drawing.Size(150, 20);
            this.max_lbl.Text = "max_lbl";
            // val_lbl
            this.val_lbl.Name = "val_lbl";
            this.val_lbl.Location = new System.Drawing.Point(162, 44);
            this.val_lbl.Size = new System.Drawing.Size(150, 20);
            this.val_lbl.Text = "val_lbl";
            // val_tb
            this.val_tb.Name = "val_tb";
            this.val_tb.Location = new System.Drawing.Point(6, 68);
            this.val_tb.Size = new System.Drawing.Size(100, 20);
            // val_min_tb
            this.val_min_tb.Name = "val_min_tb";
            this.val_min_tb.Location = new System.Drawing.Point(162, 68);
            this.val_min_tb.Size = new System.Drawing.Size(100, 20);
            // val_max_tb
            this.val_max_tb.Name = "val_max_tb";
            this.val_max_tb.Location = new System.Drawing.Point(6, 92);
            this.val_max_tb.Size = new System.Drawing.Size(100, 20);
            // gb4
            this.gb4.Name = "gb4";
            this.gb4.Location = new System.Drawing.Point(6, 130);
            this.gb4.Size = new System.Drawing.Size(320, 144);
            this.gb4.Text = "gb4";
            // a_lbl
            this.a_lbl.Name = "a_lbl";
            this.a_lbl.Location = new System.Drawing.Point(6, 20);
            this.a_lbl.Size = new System.Drawing.Size(150, 20);
            this.a_lbl.Text = "a_lbl";
            // a_tb
            this.a_tb.Name = "a_tb";
            this.a_tb.Location = new System.Drawing.Point(162, 20);
            this.a_tb.Size = new System.Drawing.Size(100, 20);
            // a_min_step_tb
            this.a_min_step_tb.Name = "a_min_step_tb";
            this.a_min_step_tb.Location = new System.Drawing.Point(6, 44);
            this.a_min_step_tb.Size = new System.Drawing.Size(100, 20);
            // a_max_tb
            this.a_max_tb.Name = "a_max_tb";
            this.a_max_tb.Location = new System.Drawing.Point(162, 44);
            this.a_max_tb.Size = new System.Drawing.Size(100, 20);
            // is_a_fix_chk
            this.is_a_fix_chk.Name = "is_a_fix_chk";
            this.is_a_fix_chk.Location = new System.Drawing.Point(6, 68);
            this.is_a_fix_chk.Size = new System.Drawing.Size(150, 20);
            this.is_a_fix_chk.Text = "is_a_fix_chk";
            // a_fix_tb
            this.a_fix_tb.Name = "a_fix_tb";
            this.a_fix_tb.Location = new System.Drawing.Point(162, 68);
            this.a_fix_tb.Size = new System.Drawing.Size(100, 20);
            // u_lbl
            this.u_lbl.Name = "u_lbl";
            this.u_lbl.Location = new System.Drawing.Point(6, 92);
            this.u_lbl.Size = new System.Drawing.Size(150, 20);
            this.u_lbl.Text = "u_lbl";
            // u_tb
            this.u_tb.Name = "u_tb";
            this.u_tb.Location = new System.Drawing.Point(162, 92);
            this.u_tb.Size = new System.Drawing.Size(100, 20);
            // a_thick_lbl
            this.a_thick_lbl.Name = "a_thick_lbl";
            this.a_thick_lbl.Location = new System.Drawing.Point(6, 116);
            this.a_thick_lbl.Size = new System.Drawing.Size(150, 20);
            this.a_thick_lbl.Text = "a_thick_lbl";
            // a_thick_tb
            this.a_thick_tb.Name = "a_thick_tb";
            this.a_thick_tb.Location = new System.Drawing.Point(162, 116);
            this.a_thick_tb.Size = new System.Drawing.Size(100, 20);
            // gb5
            this.gb5.Name = "gb5";
            this.gb5.Location = new System.Drawing.Point(6, 278);
            this.gb5.Size = new System.Drawing.Size(320, 120);
            this.gb5.Text = "gb5";
            // s_lbl
            this.s_lbl.Name = "s_lbl";
            this.s_lbl.Location = new System.Drawing.Point(6, 20);
            this.s_lbl.Size = new System.Drawing.Size(150, 20);
            this.s_lbl.Text = "s_lbl";
            // s_tb
            this.s_tb.Name = "s_tb";
            this.s_tb.Location = new System.Drawing.Point(162, 20);
            this.s_tb.Size = new System.Drawing.Size(100, 20);
            // s_min_tb
            this.s_min_tb.Name = "s_min_tb";
            this.s_min_tb.Location = new System.Drawing.Point(6, 44);
            this.s_min_tb.Size = new System.Drawing.Size(100, 20);
            // s_max_tb
            this.s_max_tb.Name = "s_max_tb";
            this.s_max_tb.Location = new System.Drawing.Point(162, 44);
            this.s_max_tb.Size = new System.Drawing.Size(100, 20);
            // is_thick_chk
            this.is_thick_chk.Name = "is_thick_chk";
            this.is_thick_chk.Location = new System.Drawing.Point(6, 68);
            this.is_thick_chk.Size = new System.Drawing.Size(150, 20);
            this.is_thick_chk.Text = "is_thick_chk";
            // s_thick_tb
            this.s_thick_tb.Name = "s_thick_tb";
            this.s_thick_tb.Location = new System.Drawing.Point(162, 68);
            this.s_thick_tb.Size = new System.Drawing.Size(100, 20);
            // is_s_back_radio
            this.is_s_back_radio.Name = "is_s_back_radio";
            this.is_s_back_radio.Location = new System.Drawing.Point(6, 92);
            this.is_s_back_radio.Size = new System.Drawing.Size(150, 20);
            this.is_s_back_radio.Text = "is_s_back_radio";
            // is_s_inter_radio
            this.is_s_inter_radio.Name = "is_s_inter_radio";
            this.is_s_inter_radio.Location = new System.Drawing.Point(162, 92);
            this.is_s_inter_radio.Size = new System.Drawing.Size(150, 20);
            this.is_s_inter_radio.Text = "is_s_inter_radio";
            // preset_distort_mp
            this.preset_distort_mp.Name = "preset_distort_mp";
            this.preset_distort_mp.Location = new System.Drawing.Point(6, 726);
            this.preset_distort_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 186);
            this.preset_distort_mp.InternalButton.Text = "preset_distort";
            // gb6
            this.gb6.Name = "gb6";
            this.gb6.Location = new System.Drawing.Point(6, 6);
            this.gb6.Size = new System.Drawing.Size(320, 72);
            this.gb6.Text = "gb6";
            // radius_txt_lbl
            this.radius_txt_lbl.Name = "radius_txt_lbl";
            this.radius_txt_lbl.Location = new System.Drawing.Point(6, 20);
            this.radius_txt_lbl.Size = new System.Drawing.Size(150, 20);
            this.radius_txt_lbl.Text = "radius_txt_lbl";
            // stairwell_distort_tb
            this.stairwell_distort_tb.Name = "stairwell_distort_tb";
            this.stairwell_distort_tb.Location = new System.Drawing.Point(162, 20);
            this.stairwell_distort_tb.Size = new System.Drawing.Size(100, 20);
            // a_min_distort_lbl
            this.a_min_distort_lbl.Name = "a_min_distort_lbl";
            this.a_min_distort_lbl.Location = new System.Drawing.Point(6, 44);
            this.a_min_distort_lbl.Size = new System.Drawing.Size(150, 20);
            this.a_min_distort_lbl.Text = "a_min_distort_lbl";
            // a_min_distort_tb
            this.a_min_distort_tb.Name = "a_min_distort_tb";
            this.a_min_distort_tb.Location = new System.Drawing.Point(162, 44);
            this.a_min_distort_tb.Size = new System.Drawing.Size(100, 20);
            // gb7
            this.gb7.Name = "gb7";
            this.gb7.Location = new System.Drawing.Point(6, 82);
            this.gb7.Size = new System.Drawing.Size(320, 96);
            this.gb7.Text = "gb7";
            // method_radial_radio
            this.method_radial_radio.Name = "method_radial_radio";
            this.method_radial_radio.Location = new System.Drawing.Point(6, 20);
            this.method_radial_radio.Size = new System.Drawing.Size(150, 20);
            this.method_radial_radio.Text = "method_radial_radio";
            // method_batch_radio
            this.method_batch_radio.Name = "method_batch_radio";
            this.method_batch_radio.Location = new System.Drawing.Point(162, 20);
            this.method_batch_radio.Size = new System.Drawing.Size(150, 20);
            this.method_batch_radio.Text = "method_batch_radio";
            // method_trapez_radio
            this.method_trapez_radio.Name = "method_trapez_radio";
            this.method_trapez_radio.Location = new System.Drawing.Point(6, 44);
            this.method_trapez_radio.Size = new System.Drawing.Size(150, 20);
            this.method_trapez_radio.Text = "method_trapez_radio";
            // method_angle_radio
            this.method_angle_radio.Name = "method_angle_radio";
            this.method_angle_radio.Location = new System.Drawing.Point(162, 44);
            this.method_angle_radio.Size = new System.Drawing.Size(150, 20);
            this.method_angle_radio.Text = "method_angle_radio";
            // method_arc_radio
            this.method_arc_radio.Name = "method_arc_radio";
            this.method_arc_radio.Location = new System.Drawing.Point(6, 68);
            this.method_arc_radio.Size = new System.Drawing.Size(150, 20);
            this.method_arc_radio.Text = "method_arc_radio";
            // method_evolute_radio
            this.method_evolute_radio.Name = "method_evolute_radio";
            this.method_evolute_radio.Location = new System.Drawing.Point(162, 68);
            this.method_evolute_radio.Size = new System.Drawing.Size(150, 20);
            this.method_evolute_radio.Text = "method_evolute_radio";
            // preset_spiral_mp
            this.preset_spiral_mp.Name = "preset_spiral_mp";
            this.preset_spiral_mp.Location = new System.Drawing.Point(6, 916);
            this.preset_spiral_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 158);
            this.preset_spiral_mp.InternalButton.Text = "preset_spiral";
            // gb8
            this.gb8.Name = "gb8";
            this.gb8.Location = new System.Drawing.Point(6, 6);
            this.gb8.Size = new System.Drawing.Size(320, 144);
            this.gb8.Text = "gb8";
            // right_radio
            this.right_radio.Name = "right_radio";
            this.right_radio.Location = new System.Drawing.Point(6, 20);
            this.right_radio.Size = new System.Drawing.Size(150, 20);
            this.right_radio.Text = "right_radio";
            // left_radio
            this.left_radio.Name = "left_radio";
            this.left_radio.Location = new System.Drawing.Point(162, 20);
            this.left_radio.Size = new System.Drawing.Size(150, 20);
            this.left_radio.Text = "left_radio";
            // rc_lbl
            this.rc_lbl.Name = "rc_lbl";
            this.rc_lbl.Location = new System.Drawing.Point(6, 44);
            this.rc_lbl.Size = new System.Drawing.Size(150, 20);
            this.rc_lbl.Text = "rc_lbl";
            // rc_tb
            this.rc_tb.Name = "rc_tb";
            this.rc_tb.Location = new System.Drawing.Point(162, 44);
            this.rc_tb.Size = new System.Drawing.Size(100, 20);
            // a_min_spiral_lbl
            this.a_min_spiral_lbl.Name = "a_min_spiral_lbl";
            this.a_min_spiral_lbl.Location = new System.Drawing.Point(6, 68);
            this.a_min_spiral_lbl.Size = new System.Drawing.Size(150, 20);
            this.a_min_spiral_lbl.Text = "a_min_spiral_lbl";
            // a_min_spiral_tb
            this.a_min_spiral_tb.Name = "a_min_spiral_tb";
            this.a_min_spiral_tb.Location = new System.Drawing.Point(162, 68);
            this.a_min_spiral_tb.Size = new System.Drawing.Size(100, 20);
            // ang_lbl
            this.ang_lbl.Name = "ang_lbl";
            this.ang_lbl.Location = new System.Drawing.Point(6, 92);
            this.ang_lbl.Size = new System.Drawing.Size(150, 20);
            this.ang_lbl.Text = "ang_lbl";
            // ang_tb
            this.ang_tb.Name = "ang_tb";
            this.ang_tb.Location = new System.Drawing.Point(162, 92);
            this.ang_tb.Size = new System.Drawing.Size(100, 20);
            // direction_lbl
            this.direction_lbl.Name = "direction_lbl";
            this.direction_lbl.Location = new System.Drawing.Point(6, 116);
            this.direction_lbl.Size = new System.Drawing.Size(150, 20);
            this.direction_lbl.Text = "direction_lbl";
            // preset_platform_mp
            this.preset_platform_mp.Name = "preset_platform_mp";
            this.preset_platform_mp.Location = new System.Drawing.Point(6, 1078);
            this.preset_platform_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 590);
            this.preset_platform_mp.InternalButton.Text = "preset_platform";
            // preset_string_chk_mp
            this.preset_string_chk_mp.Name = "preset_string_chk_mp";
            this.preset_string_chk_mp.Location = new System.Drawing.Point(6, 1672);
            this.preset_string_chk_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 294);
            this.preset_string_chk_mp.InternalButton.Text = "preset_string";
            // gb12
            this.gb12.Name = "gb12";
            this.gb12.Location = new System.Drawing.Point(6, 6);
            this.gb12.Size = new System.Drawing.Size(320, 120);
            this.gb12.Text = "gb12";
            // width_string_lbl
            this.width_string_lbl.Name = "width_string_lbl";
            this.width_string_lbl.Location = new System.Drawing.Point(6, 20);
            this.width_string_lbl.Size = new System.Drawing.Size(150, 20);
            this.width_string_lbl.Text = "width_string_lbl";
            // width_string_tb
            this.width_string_tb.Name = "width_string_tb";
            this.width_string_tb.Location = new System.Drawing.Point(162, 20);
            this.width_string_tb.Size = new System.Drawing.Size(100, 20);
            // dist_string_lbl
            this.dist_string_lbl.Name = "dist_string_lbl";
            this.dist_string_lbl.Location = new System.Drawing.Point(6, 44);
            this.dist_string_lbl.Size = new System.Drawing.Size(150, 20);
            this.dist_string_lbl.Text = "dist_string_lbl";
            // dist_string_tb
            this.dist_string_tb.Name = "dist_string_tb";
            this.dist_string_tb.Location = new System.Drawing.Point(162, 44);
            this.dist_string_tb.Size = new System.Drawing.Size(100, 20);
            // top_string_lbl
            this.top_string_lbl.Name = "top_string_lbl";
            this.top_string_lbl.Location = new System.Drawing.Point(6, 68);
            this.top_string_lbl.Size = new System.Drawing.Size(150, 20);
            this.top_string_lbl.Text = "top_string_lbl";
            // top_string_tb
            this.top_string_tb.Name = "top_string_tb";
            this.top_string_tb.Location = new System.Drawing.Point(162, 68);
            this.top_string_tb.Size = new System.Drawing.Size(100, 20);
            // bot_string_tb
            this.bot_string_tb.Name = "bot_string_tb";
            this.bot_string_tb.Location = new System.Drawing.Point(6, 92);
            this.bot_string_tb.Size = new System.Drawing.Size(100, 20);
            // preset_girder_chk_mp
            this.preset_girder_chk_mp.Name = "preset_girder_chk_mp";
            this.preset_girder_chk_mp.Location = new System.Drawing.Point(6, 1970);
            this.preset_girder_chk_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 390);
            this.preset_girder_chk_mp.InternalButton.Text = "preset_girder";
            // gb13
            this.gb13.Name = "gb13";
            this.gb13.Location = new System.Drawing.Point(6, 6);
            this.gb13.Size = new System.Drawing.Size(320, 216);
            this.gb13.Text = "gb13";
            // height_girder_lbl
            this.height_girder_lbl.Name = "height_girder_lbl";
            this.height_girder_lbl.Location = new System.Drawing.Point(6, 20);
            this.height_girder_lbl.Size = new System.Drawing.Size(150, 20);
            this.height_girder_lbl.Text = "height_girder_lbl";
            // height_girder_tb
            this.height_girder_tb.Name = "height_girder_tb";
            this.height_girder_tb.Location = new System.Drawing.Point(162, 20);
            this.height_girder_tb.Size = new System.Drawing.Size(100, 20);
            // is_step_radio
            this.is_step_radio.Name = "is_step_radio";
            this.is_step_radio.Location = new System.Drawing.Point(6, 44);
            this.is_step_radio.Size = new System.Drawing.Size(150, 20);
            this.is_step_radio.Text = "is_step_radio";
            // is_lin_radio
            this.is_lin_radio.Name = "is_lin_radio";
            this.is_lin_radio.Location = new System.Drawing.Point(162, 44);
            this.is_lin_radio.Size = new System.Drawing.Size(150, 20);
            this.is_lin_radio.Text = "is_lin_radio";
            // is_trav_radio
            this.is_trav_radio.Name = "is_trav_radio";
            this.is_trav_radio.Location = new System.Drawing.Point(6, 68);
            this.is_trav_radio.Size = new System.Drawing.Size(150, 20);
            this.is_trav_radio.Text = "is_trav_radio";
            // bot_girder_lbl
            this.bot_girder_lbl.Name = "bot_girder_lbl";
            this.bot_girder_lbl.Location = new System.Drawing.Point(162, 68);
            this.bot_girder_lbl.Size = new System.Drawing.Size(150, 20);
            this.bot_girder_lbl.Text = "bot_girder_lbl";
            // bot_girder_tb
            this.bot_girder_tb.Name = "bot_girder_tb";
            this.bot_girder_tb.Location = new System.Drawing.Point(6, 92);
            this.bot_girder_tb.Size = new System.Drawing.Size(100, 20);
            // dist_right_txt_lbl
            this.dist_right_txt_lbl.Name = "dist_right_txt_lbl";
            this.dist_right_txt_lbl.Location = new System.Drawing.Point(162, 92);
            this.dist_right_txt_lbl.Size = new System.Drawing.Size(150, 20);
            this.dist_right_txt_lbl.Text = "dist_right_txt_lbl";
            // dist_right_tb
            this.dist_right_tb.Name = "dist_right_tb";
            this.dist_right_tb.Location = new System.Drawing.Point(6, 116);
            this.dist_right_tb.Size = new System.Drawing.Size(100, 20);
            // is_side_radio
            this.is_side_radio.Name = "is_side_radio";
            this.is_side_radio.Location = new System.Drawing.Point(162, 116);
            this.is_side_radio.Size = new System.Drawing.Size(150, 20);
            this.is_side_radio.Text = "is_side_radio";
            // is_mid_radio
            this.is_mid_radio.Name = "is_mid_radio";
            this.is_mid_radio.Location = new System.Drawing.Point(6, 140);
            this.is_mid_radio.Size = new System.Drawing.Size(150, 20);
            this.is_mid_radio.Text = "is_mid_radio";
            // dist_left_txt_lbl
            this.dist_left_txt_lbl.Name = "dist_left_txt_lbl";
            this.dist_left_txt_lbl.Location = new System.Drawing.Point(162, 140);
            this.dist_left_txt_lbl.Size = new System.Drawing.Size(150, 20);
            this.dist_left_txt_lbl.Text = "dist_left_txt_lbl";
            // dist_left_tb
            this.dist_left_tb.Name = "dist_left_tb";
            this.dist_left_tb.Location = new System.Drawing.Point(6, 164);
            this.dist_left_tb.Size = new System.Drawing.Size(100, 20);
            // width_girder_lbl
            this.width_girder_lbl.Name = "width_girder_lbl";
            this.width_girder_lbl.Location = new System.Drawing.Point(162, 164);
            this.width_girder_lbl.Size = new System.Drawing.Size(150, 20);
            this.width_girder_lbl.Text = "width_girder_lbl";
            // width_girder_tb
            this.width_girder_tb.Name = "width_girder_tb";
            this.width_girder_tb.Location = new System.Drawing.Point(6, 188);
            this.width_girder_tb.Size = new System.Drawing.Size(100, 20);
            // preset_ladder_chk_mp
            this.preset_ladder_chk_mp.Name = "preset_ladder_chk_mp";
            this.preset_ladder_chk_mp.Location = new System.Drawing.Point(6, 2364);
            this.preset_ladder_chk_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 294);
            this.preset_ladder_chk_mp.InternalButton.Text = "preset_ladder";
            // gb14
            this.gb14.Name = "gb14";
            this.gb14.Location = new System.Drawing.Point(6, 6);
            this.gb14.Size = new System.Drawing.Size(320, 120);
            this.gb14.Text = "gb14";
            // off_ladder_lbl
            this.off_ladder_lbl.Name = "off_ladder_lbl";
            this.off_ladder_lbl.Location = new System.Drawing.Point(6, 20);
            this.off_ladder_lbl.Size = new System.Drawing.Size(150, 20);
            this.off_ladder_lbl.Text = "off_ladder_lbl";
            // off_ladder_tb
            this.off_ladder_tb.Name = "off_ladder_tb";
            this.off_ladder_tb.Location = new System.Drawing.Point(162, 20);
            this.off_ladder_tb.Size = new System.Drawing.Size(100, 20);
            // width_ladder_lbl
            this.width_ladder_lbl.Name = "width_ladder_lbl";
            this.width_ladder_lbl.Location = new System.Drawing.Point(6, 44);
            this.width_ladder_lbl.Size = new System.Drawing.Size(150, 20);
            this.width_ladder_lbl.Text = "width_ladder_lbl";
            // width_ladder_tb
            this.width_ladder_tb.Name = "width_ladder_tb";
            this.width_ladder_tb.Location = new System.Drawing.Point(162, 44);
            this.width_ladder_tb.Size = new System.Drawing.Size(100, 20);
            // dist_ladder_lbl
            this.dist_ladder_lbl.Name = "dist_ladder_lbl";
            this.dist_ladder_lbl.Location = new System.Drawing.Point(6, 68);
            this.dist_ladder_lbl.Size = new System.Drawing.Size(150, 20);
            this.dist_ladder_lbl.Text = "dist_ladder_lbl";
            // dist_ladder_tb
            this.dist_ladder_tb.Name = "dist_ladder_tb";
            this.dist_ladder_tb.Location = new System.Drawing.Point(162, 68);
            this.dist_ladder_tb.Size = new System.Drawing.Size(100, 20);
            // height_ladder_lbl
            this.height_ladder_lbl.Name = "height_ladder_lbl";
            this.height_ladder_lbl.Location = new System.Drawing.Point(6, 92);
            this.height_ladder_lbl.Size = new System.Drawing.Size(150, 20);
            this.height_ladder_lbl.Text = "height_ladder_lbl";
            // height_ladder_tb
            this.height_ladder_tb.Name = "height_ladder_tb";
            this.height_ladder_tb.Location = new System.Drawing.Point(162, 92);
            this.height_ladder_tb.Size = new System.Drawing.Size(100, 20);
            // preset_rail_mp
            this.preset_rail_mp.Name = "preset_rail_mp";
            this.preset_rail_mp.Location = new System.Drawing.Point(6, 2662);
            this.preset_rail_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 290);
            this.preset_rail_mp.InternalButton.Text = "preset_rail";
            // gb15
            this.gb15.Name = "gb15";
            this.gb15.Location = new System.Drawing.Point(6, 6);
            this.gb15.Size = new System.Drawing.Size(320, 120);
            this.gb15.Text = "gb15";
            // rail_d_lbl
            this.rail_d_lbl.Name = "rail_d_lbl";
            this.rail_d_lbl.Location = new System.Drawing.Point(6, 20);
            this.rail_d_lbl.Size = new System.Drawing.Size(150, 20);
            this.rail_d_lbl.Text = "rail_d_lbl";
            // rail_d_tb
            this.rail_d_tb.Name = "rail_d_tb";
            this.rail_d_tb.Location = new System.Drawing.Point(162, 20);
            this.rail_d_tb.Size = new System.Drawing.Size(100, 20);
            // rel_string_radio
            this.rel_string_radio.Name = "rel_string_radio";
            this.rel_string_radio.Location = new System.Drawing.Point(6, 44);
            this.rel_string_radio.Size = new System.Drawing.Size(150, 20);
            this.rel_string_radio.Text = "rel_string_radio";
            // rel_stair_radio
            this.rel_stair_radio.Name = "rel_stair_radio";
            this.rel_stair_radio.Location = new System.Drawing.Point(162, 44);
            this.rel_stair_radio.Size = new System.Drawing.Size(150, 20);
            this.rel_stair_radio.Text = "rel_stair_radio";
            // rel_step_radio
            this.rel_step_radio.Name = "rel_step_radio";
            this.rel_step_radio.Location = new System.Drawing.Point(6, 68);
            this.rel_step_radio.Size = new System.Drawing.Size(150, 20);
            this.rel_step_radio.Text = "rel_step_radio";
            // hr_height_lbl
            this.hr_height_lbl.Name = "hr_height_lbl";
            this.hr_height_lbl.Location = new System.Drawing.Point(162, 68);
            this.hr_height_lbl.Size = new System.Drawing.Size(150, 20);
            this.hr_height_lbl.Text = "hr_height_lbl";
            // hr_height_tb
            this.hr_height_tb.Name = "hr_height_tb";
            this.hr_height_tb.Location = new System.Drawing.Point(6, 92);
            this.hr_height_tb.Size = new System.Drawing.Size(100, 20);
            // gb16
            this.gb16.Name = "gb16";
            this.gb16.Location = new System.Drawing.Point(6, 130);
            this.gb16.Size = new System.Drawing.Size(320, 28);
            this.gb16.Text = "gb16";
            // gb17
            this.gb17.Name = "gb17";
            this.gb17.Location = new System.Drawing.Point(6, 162);
            this.gb17.Size = new System.Drawing.Size(320, 120);
            this.gb17.Text = "gb17";
            // rel_lbl
            this.rel_lbl.Name = "rel_lbl";
            this.rel_lbl.Location = new System.Drawing.Point(6, 20);
            this.rel_lbl.Size = new System.Drawing.Size(150, 20);
            this.rel_lbl.Text = "rel_lbl";
            // hrd_free_tb
            this.hrd_free_tb.Name = "hrd_free_tb";
            this.hrd_free_tb.Location = new System.Drawing.Point(162, 20);
            this.hrd_free_tb.Size = new System.Drawing.Size(100, 20);
            // hrd_free_lbl
            this.hrd_free_lbl.Name = "hrd_free_lbl";
            this.hrd_free_lbl.Location = new System.Drawing.Point(6, 44);
            this.hrd_free_lbl.Size = new System.Drawing.Size(150, 20);
            this.hrd_free_lbl.Text = "hrd_free_lbl";
            // free_radio
            this.free_radio.Name = "free_radio";
            this.free_radio.Location = new System.Drawing.Point(162, 44);
            this.free_radio.Size = new System.Drawing.Size(150, 20);
            this.free_radio.Text = "free_radio";
            // hrd_wall_tb
            this.hrd_wall_tb.Name = "hrd_wall_tb";
            this.hrd_wall_tb.Location = new System.Drawing.Point(6, 68);
            this.hrd_wall_tb.Size = new System.Drawing.Size(100, 20);
            // hrd_wall_lbl
            this.hrd_wall_lbl.Name = "hrd_wall_lbl";
            this.hrd_wall_lbl.Location = new System.Drawing.Point(162, 68);
            this.hrd_wall_lbl.Size = new System.Drawing.Size(150, 20);
            this.hrd_wall_lbl.Text = "hrd_wall_lbl";
            // wall_radio
            this.wall_radio.Name = "wall_radio";
            this.wall_radio.Location = new System.Drawing.Point(6, 92);
            this.wall_radio.Size = new System.Drawing.Size(150, 20);
            this.wall_radio.Text = "wall_radio";
            // gb41
            this.gb41.Name = "gb41";
            this.gb41.Location = new System.Drawing.Point(6, 6);
            this.gb41.Size = new System.Drawing.Size(320, 48);
            this.gb41.Text = "gb41";
            // is_incision_end_chk
            this.is_incision_end_chk.Name = "is_incision_end_chk";
            this.is_incision_end_chk.Location = new System.Drawing.Point(6, 20);
            this.is_incision_end_chk.Size = new System.Drawing.Size(150, 20);
            this.is_incision_end_chk.Text = "is_incision_end_chk";
            // incision_end_tb
            this.incision_end_tb.Name = "incision_end_tb";
            this.incision_end_tb.Location = new System.Drawing.Point(162, 20);
            this.incision_end_tb.Size = new System.Drawing.Size(100, 20);
            // gb43
            this.gb43.Name = "gb43";
            this.gb43.Location = new System.Drawing.Point(6, 58);
            this.gb43.Size = new System.Drawing.Size(320, 156);
            this.gb43.Text = "gb43";
            // idx1_end_minus_btn
            this.idx1_end_minus_btn.Name = "idx1_end_minus_btn";
            this.idx1_end_minus_btn.Location = new System.Drawing.Point(6, 20);
            this.idx1_end_minus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx1_end_minus_btn.Text = "idx1_end_minus_btn";
            // idx1_end_plus_btn
            this.idx1_end_plus_btn.Name = "idx1_end_plus_btn";
            this.idx1_end_plus_btn.Location = new System.Drawing.Point(162, 20);
            this.idx1_end_plus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx1_end_plus_btn.Text = "idx1_end_plus_btn";
            // lbl_end2
            this.lbl_end2.Name = "lbl_end2";
            this.lbl_end2.Location = new System.Drawing.Point(6, 47);
            this.lbl_end2.Size = new System.Drawing.Size(150, 20);
            this.lbl_end2.Text = "lbl_end2";
            // idx1_end_nrm_btn
            this.idx1_end_nrm_btn.Name = "idx1_end_nrm_btn";
            this.idx1_end_nrm_btn.Location = new System.Drawing.Point(162, 47);
            this.idx1_end_nrm_btn.Size = new System.Drawing.Size(75, 23);
            this.idx1_end_nrm_btn.Text = "idx1_end_nrm_btn";
            // idx1_start_minus_btn
            this.idx1_start_minus_btn.Name = "idx1_start_minus_btn";
            this.idx1_start_minus_btn.Location = new System.Drawing.Point(6, 74);
            this.idx1_start_minus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx1_start_minus_btn.Text = "idx1_start_minus_btn";
            // idx1_start_plus_btn
            this.idx1_start_plus_btn.Name = "idx1_start_plus_btn";
            this.idx1_start_plus_btn.Location = new System.Drawing.Point(162, 74);
            this.idx1_start_plus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx1_start_plus_btn.Text = "idx1_start_plus_btn";
            // lbl_start2
            this.lbl_start2.Name = "lbl_start2";
            this.lbl_start2.Location = new System.Drawing.Point(6, 101);
            this.lbl_start2.Size = new System.Drawing.Size(150, 20);
            this.lbl_start2.Text = "lbl_start2";
            // idx1_start_nrm_btn
            this.idx1_start_nrm_btn.Name = "idx1_start_nrm_btn";
            this.idx1_start_nrm_btn.Location = new System.Drawing.Point(162, 101);
            this.idx1_start_nrm_btn.Size = new System.Drawing.Size(75, 23);
            this.idx1_start_nrm_btn.Text = "idx1_start_nrm_btn";
            // is_2p4_chk
            this.is_2p4_chk.Name = "is_2p4_chk";
            this.is_2p4_chk.Location = new System.Drawing.Point(6, 128);
            this.is_2p4_chk.Size = new System.Drawing.Size(150, 20);
            this.is_2p4_chk.Text = "is_2p4_chk";
            // gb42
            this.gb42.Name = "gb42";
            this.gb42.Location = new System.Drawing.Point(6, 218);
            this.gb42.Size = new System.Drawing.Size(320, 156);
            this.gb42.Text = "gb42";
            // idx0_end_minus_btn
            this.idx0_end_minus_btn.Name = "idx0_end_minus_btn";
            this.idx0_end_minus_btn.Location = new System.Drawing.Point(6, 20);
            this.idx0_end_minus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx0_end_minus_btn.Text = "idx0_end_minus_btn";
            // idx0_end_plus_btn
            this.idx0_end_plus_btn.Name = "idx0_end_plus_btn";
            this.idx0_end_plus_btn.Location = new System.Drawing.Point(162, 20);
            this.idx0_end_plus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx0_end_plus_btn.Text = "idx0_end_plus_btn";
            // lbl_end
            this.lbl_end.Name = "lbl_end";
            this.lbl_end.Location = new System.Drawing.Point(6, 47);
            this.lbl_end.Size = new System.Drawing.Size(150, 20);
            this.lbl_end.Text = "lbl_end";
            // idx0_end_nrm_btn
            this.idx0_end_nrm_btn.Name = "idx0_end_nrm_btn";
            this.idx0_end_nrm_btn.Location = new System.Drawing.Point(162, 47);
            this.idx0_end_nrm_btn.Size = new System.Drawing.Size(75, 23);
            this.idx0_end_nrm_btn.Text = "idx0_end_nrm_btn";
            // idx0_start_minus_btn
            this.idx0_start_minus_btn.Name = "idx0_start_minus_btn";
            this.idx0_start_minus_btn.Location = new System.Drawing.Point(6, 74);
            this.idx0_start_minus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx0_start_minus_btn.Text = "idx0_start_minus_btn";
            // idx0_start_plus_btn
            this.idx0_start_plus_btn.Name = "idx0_start_plus_btn";
            this.idx0_start_plus_btn.Location = new System.Drawing.Point(162, 74);
            this.idx0_start_plus_btn.Size = new System.Drawing.Size(75, 23);
            this.idx0_start_plus_btn.Text = "idx0_start_plus_btn";
            // lbl_start
            this.lbl_start.Name = "lbl_start";
            this.lbl_start.Location = new System.Drawing.Point(6, 101);
            this.lbl_start.Size = new System.Drawing.Size(150, 20);
            this.lbl_start.Text = "lbl_start";
            // idx0_start_nrm_btn
            this.idx0_start_nrm_btn.Name = "idx0_start_nrm_btn";
            this.idx0_start_nrm_btn.Location = new System.Drawing.Point(162, 101);
            this.idx0_start_nrm_btn.Size = new System.Drawing.Size(75, 23);
            this.idx0_start_nrm_btn.Text = "idx0_start_nrm_btn";
            // is_incision_start_chk
            this.is_incision_start_chk.Name = "is_incision_start_chk";
            this.is_incision_start_chk.Location = new System.Drawing.Point(6, 128);
            this.is_incision_start_chk.Size = new System.Drawing.Size(150, 20);
            this.is_incision_start_chk.Text = "is_incision_start_chk";
            // incision_start_tb
            this.incision_start_tb.Name = "incision_start_tb";
            this.incision_start_tb.Location = new System.Drawing.Point(162, 128);
            this.incision_start_tb.Size = new System.Drawing.Size(100, 20);
            // gb40
            this.gb40.Name = "gb40";
            this.gb40.Location = new System.Drawing.Point(6, 378);
            this.gb40.Size = new System.Drawing.Size(320, 72);
            this.gb40.Text = "gb40";
            // a_min_distort_lbl2
            this.a_min_distort_lbl2.Name = "a_min_distort_lbl2";
            this.a_min_distort_lbl2.Location = new System.Drawing.Point(6, 20);
            this.a_min_distort_lbl2.Size = new System.Drawing.Size(150, 20);
            this.a_min_distort_lbl2.Text = "a_min_distort_lbl2";
            // a_min_lbl
            this.a_min_lbl.Name = "a_min_lbl";
            this.a_min_lbl.Location = new System.Drawing.Point(162, 20);
            this.a_min_lbl.Size = new System.Drawing.Size(150, 20);
            this.a_min_lbl.Text = "a_min_lbl";
            // radial_lbl
            this.radial_lbl.Name = "radial_lbl";
            this.radial_lbl.Location = new System.Drawing.Point(6, 44);
            this.radial_lbl.Size = new System.Drawing.Size(150, 20);
            this.radial_lbl.Text = "radial_lbl";
            // radial_tb
            this.radial_tb.Name = "radial_tb";
            this.radial_tb.Location = new System.Drawing.Point(162, 44);
            this.radial_tb.Size = new System.Drawing.Size(100, 20);
            // gb44
            this.gb44.Name = "gb44";
            this.gb44.Location = new System.Drawing.Point(6, 6);
            this.gb44.Size = new System.Drawing.Size(320, 492);
            this.gb44.Text = "gb44";
            // lbl2
            this.lbl2.Name = "lbl2";
            this.lbl2.Location = new System.Drawing.Point(6, 20);
            this.lbl2.Size = new System.Drawing.Size(150, 20);
            this.lbl2.Text = "lbl2";
            // lbl1
            this.lbl1.Name = "lbl1";
            this.lbl1.Location = new System.Drawing.Point(162, 20);
            this.lbl1.Size = new System.Drawing.Size(150, 20);
            this.lbl1.Text = "lbl1";
            // incl_lbl
            this.incl_lbl.Name = "incl_lbl";
            this.incl_lbl.Location = new System.Drawing.Point(6, 44);
            this.incl_lbl.Size = new System.Drawing.Size(150, 20);
            this.incl_lbl.Text = "incl_lbl";
            // lbl7
            this.lbl7.Name = "lbl7";
            this.lbl7.Location = new System.Drawing.Point(162, 44);
            this.lbl7.Size = new System.Drawing.Size(150, 20);
            this.lbl7.Text = "lbl7";
            // gs_lbl
            this.gs_lbl.Name = "gs_lbl";
            this.gs_lbl.Location = new System.Drawing.Point(6, 68);
            this.gs_lbl.Size = new System.Drawing.Size(150, 20);
            this.gs_lbl.Text = "gs_lbl";
            // bq_lbl
            this.bq_lbl.Name = "bq_lbl";
            this.bq_lbl.Location = new System.Drawing.Point(162, 68);
            this.bq_lbl.Size = new System.Drawing.Size(150, 20);
            this.bq_lbl.Text = "bq_lbl";
            // lbl12
            this.lbl12.Name = "lbl12";
            this.lbl12.Location = new System.Drawing.Point(6, 92);
            this.lbl12.Size = new System.Drawing.Size(150, 20);
            this.lbl12.Text = "lbl12";
            // lbl9
            this.lbl9.Name = "lbl9";
            this.lbl9.Location = new System.Drawing.Point(162, 92);
            this.lbl9.Size = new System.Drawing.Size(150, 20);
            this.lbl9.Text = "lbl9";
            // sm_lbl
            this.sm_lbl.Name = "sm_lbl";
            this.sm_lbl.Location = new System.Drawing.Point(6, 116);
            this.sm_lbl.Size = new System.Drawing.Size(150, 20);
            this.sm_lbl.Text = "sm_lbl";
            // lbl8
            this.lbl8.Name = "lbl8";
            this.lbl8.Location = new System.Drawing.Point(162, 116);
            this.lbl8.Size = new System.Drawing.Size(150, 20);
            this.lbl8.Text = "lbl8";
            // na_lbl
            this.na_lbl.Name = "na_lbl";
            this.na_lbl.Location = new System.Drawing.Point(6, 140);
            this.na_lbl.Size = new System.Drawing.Size(150, 20);
            this.na_lbl.Text = "na_lbl";
            // lbl6
            this.lbl6.Name = "lbl6";
            this.lbl6.Location = new System.Drawing.Point(162, 140);
            this.lbl6.Size = new System.Drawing.Size(150, 20);
            this.lbl6.Text = "lbl6";
            // ns_lbl
            this.ns_lbl.Name = "ns_lbl";
            this.ns_lbl.Location = new System.Drawing.Point(6, 164);
            this.ns_lbl.Size = new System.Drawing.Size(150, 20);
            this.ns_lbl.Text = "ns_lbl";
            // a_lbl2
            this.a_lbl2.Name = "a_lbl2";
            this.a_lbl2.Location = new System.Drawing.Point(162, 164);
            this.a_lbl2.Size = new System.Drawing.Size(150, 20);
            this.a_lbl2.Text = "a_lbl2";
            // lbl5
            this.lbl5.Name = "lbl5";
            this.lbl5.Location = new System.Drawing.Point(6, 188);
            this.lbl5.Size = new System.Drawing.Size(150, 20);
            this.lbl5.Text = "lbl5";
            // lbl4
            this.lbl4.Name = "lbl4";
            this.lbl4.Location = new System.Drawing.Point(162, 188);
            this.lbl4.Size = new System.Drawing.Size(150, 20);
            this.lbl4.Text = "lbl4";
            // s_lbl2
            this.s_lbl2.Name = "s_lbl2";
            this.s_lbl2.Location = new System.Drawing.Point(6, 212);
            this.s_lbl2.Size = new System.Drawing.Size(150, 20);
            this.s_lbl2.Text = "s_lbl2";
            // lbl3
            this.lbl3.Name = "lbl3";
            this.lbl3.Location = new System.Drawing.Point(162, 212);
            this.lbl3.Size = new System.Drawing.Size(150, 20);
            this.lbl3.Text = "lbl3";
            // len_lbl2
            this.len_lbl2.Name = "len_lbl2";
            this.len_lbl2.Location = new System.Drawing.Point(6, 236);
            this.len_lbl2.Size = new System.Drawing.Size(150, 20);
            this.len_lbl2.Text = "len_lbl2";
            // y_lbl
            this.y_lbl.Name = "y_lbl";
            this.y_lbl.Location = new System.Drawing.Point(162, 236);
            this.y_lbl.Size = new System.Drawing.Size(150, 20);
            this.y_lbl.Text = "y_lbl";
            // incl0_lbl
            this.incl0_lbl.Name = "incl0_lbl";
            this.incl0_lbl.Location = new System.Drawing.Point(6, 260);
            this.incl0_lbl.Size = new System.Drawing.Size(150, 20);
            this.incl0_lbl.Text = "incl0_lbl";
            // gs0_lbl
            this.gs0_lbl.Name = "gs0_lbl";
            this.gs0_lbl.Location = new System.Drawing.Point(162, 260);
            this.gs0_lbl.Size = new System.Drawing.Size(150, 20);
            this.gs0_lbl.Text = "gs0_lbl";
            // bq0_lbl
            this.bq0_lbl.Name = "bq0_lbl";
            this.bq0_lbl.Location = new System.Drawing.Point(6, 284);
            this.bq0_lbl.Size = new System.Drawing.Size(150, 20);
            this.bq0_lbl.Text = "bq0_lbl";
            // sm0_lbl
            this.sm0_lbl.Name = "sm0_lbl";
            this.sm0_lbl.Location = new System.Drawing.Point(162, 284);
            this.sm0_lbl.Size = new System.Drawing.Size(150, 20);
            this.sm0_lbl.Text = "sm0_lbl";
            // a0_lbl
            this.a0_lbl.Name = "a0_lbl";
            this.a0_lbl.Location = new System.Drawing.Point(6, 308);
            this.a0_lbl.Size = new System.Drawing.Size(150, 20);
            this.a0_lbl.Text = "a0_lbl";
            // s0_lbl
            this.s0_lbl.Name = "s0_lbl";
            this.s0_lbl.Location = new System.Drawing.Point(162, 308);
            this.s0_lbl.Size = new System.Drawing.Size(150, 20);
            this.s0_lbl.Text = "s0_lbl";
            // gs_warn_pb
            this.gs_warn_pb.Name = "gs_warn_pb";
            this.gs_warn_pb.Location = new System.Drawing.Point(6, 332);
            this.gs_warn_pb.Size = new System.Drawing.Size(16, 16);
            // bq_warn_pb
            this.bq_warn_pb.Name = "bq_warn_pb";
            this.bq_warn_pb.Location = new System.Drawing.Point(162, 332);
            this.bq_warn_pb.Size = new System.Drawing.Size(16, 16);
            // sm_warn_pb
            this.sm_warn_pb.Name = "sm_warn_pb";
            this.sm_warn_pb.Location = new System.Drawing.Point(6, 352);
            this.sm_warn_pb.Size = new System.Drawing.Size(16, 16);
            // in_warn_pb
            this.in_warn_pb.Name = "in_warn_pb";
            this.in_warn_pb.Location = new System.Drawing.Point(162, 352);
            this.in_warn_pb.Size = new System.Drawing.Size(16, 16);
            // a_warn_pb
            this.a_warn_pb.Name = "a_warn_pb";
            this.a_warn_pb.Location = new System.Drawing.Point(6, 372);
            this.a_warn_pb.Size = new System.Drawing.Size(16, 16);
            // s_warn_pb
            this.s_warn_pb.Name = "s_warn_pb";
            this.s_warn_pb.Location = new System.Drawing.Point(162, 372);
            this.s_warn_pb.Size = new System.Drawing.Size(16, 16);
            // sm_max_lbl
            this.sm_max_lbl.Name = "sm_max_lbl";
            this.sm_max_lbl.Location = new System.Drawing.Point(6, 392);
            this.sm_max_lbl.Size = new System.Drawing.Size(150, 20);
            this.sm_max_lbl.Text = "sm_max_lbl";
            // a_max_lbl
            this.a_max_lbl.Name = "a_max_lbl";
            this.a_max_lbl.Location = new System.Drawing.Point(162, 392);
            this.a_max_lbl.Size = new System.Drawing.Size(150, 20);
            this.a_max_lbl.Text = "a_max_lbl";
            // s_max_lbl
            this.s_max_lbl.Name = "s_max_lbl";
            this.s_max_lbl.Location = new System.Drawing.Point(6, 416);
            this.s_max_lbl.Size = new System.Drawing.Size(150, 20);
            this.s_max_lbl.Text = "s_max_lbl";
            // lbl14
            this.lbl14.Name = "lbl14";
            this.lbl14.Location = new System.Drawing.Point(162, 416);
            this.lbl14.Size = new System.Drawing.Size(150, 20);
            this.lbl14.Text = "lbl14";
            // sm_min_lbl
            this.sm_min_lbl.Name = "sm_min_lbl";
            this.sm_min_lbl.Location = new System.Drawing.Point(6, 440);
            this.sm_min_lbl.Size = new System.Drawing.Size(150, 20);
            this.sm_min_lbl.Text = "sm_min_lbl";
            // a_min_lbl2
            this.a_min_lbl2.Name = "a_min_lbl2";
            this.a_min_lbl2.Location = new System.Drawing.Point(162, 440);
            this.a_min_lbl2.Size = new System.Drawing.Size(150, 20);
            this.a_min_lbl2.Text = "a_min_lbl2";
            // s_min_lbl
            this.s_min_lbl.Name = "s_min_lbl";
            this.s_min_lbl.Location = new System.Drawing.Point(6, 464);
            this.s_min_lbl.Size = new System.Drawing.Size(150, 20);
            this.s_min_lbl.Text = "s_min_lbl";
            // lbl13
            this.lbl13.Name = "lbl13";
            this.lbl13.Location = new System.Drawing.Point(162, 464);
            this.lbl13.Size = new System.Drawing.Size(150, 20);
            this.lbl13.Text = "lbl13";
            // gb45
            this.gb45.Name = "gb45";
            this.gb45.Location = new System.Drawing.Point(6, 502);
            this.gb45.Size = new System.Drawing.Size(320, 78);
            this.gb45.Text = "gb45";
            // is_nbr_chk
            this.is_nbr_chk.Name = "is_nbr_chk";
            this.is_nbr_chk.Location = new System.Drawing.Point(6, 20);
            this.is_nbr_chk.Size = new System.Drawing.Size(150, 20);
            this.is_nbr_chk.Text = "is_nbr_chk";
            // step_nbr_plus_btn
            this.step_nbr_plus_btn.Name = "step_nbr_plus_btn";
            this.step_nbr_plus_btn.Location = new System.Drawing.Point(162, 20);
            this.step_nbr_plus_btn.Size = new System.Drawing.Size(75, 23);
            this.step_nbr_plus_btn.Text = "step_nbr_plus_btn";
            // step_nbr_minus_btn
            this.step_nbr_minus_btn.Name = "step_nbr_minus_btn";
            this.step_nbr_minus_btn.Location = new System.Drawing.Point(6, 47);
            this.step_nbr_minus_btn.Size = new System.Drawing.Size(75, 23);
            this.step_nbr_minus_btn.Text = "step_nbr_minus_btn";
            // gb_prop
            this.gb_prop.Name = "gb_prop";
            this.gb_prop.Location = new System.Drawing.Point(6, 6);
            this.gb_prop.Size = new System.Drawing.Size(320, 207);
            this.gb_prop.Text = "gb_prop";
            // label_lbl
            this.label_lbl.Name = "label_lbl";
            this.label_lbl.Location = new System.Drawing.Point(6, 20);
            this.label_lbl.Size = new System.Drawing.Size(150, 20);
            this.label_lbl.Text = "label_lbl";
            // prodsys_lbl
            this.prodsys_lbl.Name = "prodsys_lbl";
            this.prodsys_lbl.Location = new System.Drawing.Point(162, 20);
            this.prodsys_lbl.Size = new System.Drawing.Size(150, 20);
            // stair_country_cb
            this.stair_country_cb.Name = "stair_country_cb";
            this.stair_country_cb.Location = new System.Drawing.Point(6, 44);
            this.stair_country_cb.Size = new System.Drawing.Size(150, 21);
            // stair_label_edit_btn
            this.stair_label_edit_btn.Name = "stair_label_edit_btn";
            this.stair_label_edit_btn.Location = new System.Drawing.Point(162, 44);
            this.stair_label_edit_btn.Size = new System.Drawing.Size(75, 23);
            // stair_label_tb
            this.stair_label_tb.Name = "stair_label_tb";
            this.stair_label_tb.Location = new System.Drawing.Point(6, 71);
            this.stair_label_tb.Size = new System.Drawing.Size(150, 20);
            // order_lbl
            this.order_lbl.Name = "order_lbl";
            this.order_lbl.Location = new System.Drawing.Point(162, 71);
            this.order_lbl.Size = new System.Drawing.Size(150, 20);
            this.order_lbl.Text = "order_lbl";
            // reset_btn
            this.reset_btn.Name = "reset_btn";
            this.reset_btn.Location = new System.Drawing.Point(6, 95);
            this.reset_btn.Size = new System.Drawing.Size(75, 23);
            this.reset_btn.Text = "reset_btn";
            // lbl100
            this.lbl100.Name = "lbl100";
            this.lbl100.Location = new System.Drawing.Point(162, 95);
            this.lbl100.Size = new System.Drawing.Size(150, 20);
            this.lbl100.Text = "lbl100";
            // object_btn
            this.object_btn.Name = "object_btn";
            this.object_btn.Location = new System.Drawing.Point(6, 122);
            this.object_btn.Size = new System.Drawing.Size(75, 23);
            this.object_btn.Text = "object_btn";
            // save_btn
            this.save_btn.Name = "save_btn";
            this.save_btn.Location = new System.Drawing.Point(162, 122);
            this.save_btn.Size = new System.Drawing.Size(75, 23);
            this.save_btn.Text = "save_btn";
            // restore_btn
            this.restore_btn.Name = "restore_btn";
            this.restore_btn.Location = new System.Drawing.Point(6, 149);
            this.restore_btn.Size = new System.Drawing.Size(75, 23);
            this.restore_btn.Text = "restore_btn";
            // beam_cheek_chk_mp
            this.beam_cheek_chk_mp.Name = "beam_cheek_chk_mp";
            this.beam_cheek_chk_mp.Location = new System.Drawing.Point(6, 6);
            this.beam_cheek_chk_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 342);
            this.beam_cheek_chk_mp.InternalButton.Text = "beam_cheek";
            // beam_girder_chk_mp
            this.beam_girder_chk_mp.Name = "beam_girder_chk_mp";
            this.beam_girder_chk_mp.Location = new System.Drawing.Point(6, 352);
            this.beam_girder_chk_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 390);
            this.beam_girder_chk_mp.InternalButton.Text = "beam_girder";
            // beam_ladder_chk_mp
            this.beam_ladder_chk_mp.Name = "beam_ladder_chk_mp";
            this.beam_ladder_chk_mp.Location = new System.Drawing.Point(6, 746);
            this.beam_ladder_chk_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 270);
            this.beam_ladder_chk_mp.InternalButton.Text = "beam_ladder";
            // first_btn2
            this.first_btn2.Name = "first_btn2";
            this.first_btn2.Location = new System.Drawing.Point(6, 1034);
            this.first_btn2.Size = new System.Drawing.Size(75, 23);
            this.first_btn2.Text = "first_btn2";
            // prev_btn2
            this.prev_btn2.Name = "prev_btn2";
            this.prev_btn2.Location = new System.Drawing.Point(162, 1034);
            this.prev_btn2.Size = new System.Drawing.Size(75, 23);
            this.prev_btn2.Text = "prev_btn2";
            // next_btn2
            this.next_btn2.Name = "next_btn2";
            this.next_btn2.Location = new System.Drawing.Point(6, 1061);
            this.next_btn2.Size = new System.Drawing.Size(75, 23);
            this.next_btn2.Text = "next_btn2";
            // last_btn2
            this.last_btn2.Name = "last_btn2";
            this.last_btn2.Location = new System.Drawing.Point(162, 1061);
            this.last_btn2.Size = new System.Drawing.Size(75, 23);
            this.last_btn2.Text = "last_btn2";
            // first_btn
            this.first_btn.Name = "first_btn";
            this.first_btn.Location = new System.Drawing.Point(6, 584);
            this.first_btn.Size = new System.Drawing.Size(75, 23);
            this.first_btn.Text = "first_btn";
            // prev_btn
            this.prev_btn.Name = "prev_btn";
            this.prev_btn.Location = new System.Drawing.Point(162, 584);
            this.prev_btn.Size = new System.Drawing.Size(75, 23);
            this.prev_btn.Text = "prev_btn";
            // next_btn
            this.next_btn.Name = "next_btn";
            this.next_btn.Location = new System.Drawing.Point(6, 611);
            this.next_btn.Size = new System.Drawing.Size(75, 23);
            this.next_btn.Text = "next_btn";
            // last_btn
            this.last_btn.Name = "last_btn";
            this.last_btn.Location = new System.Drawing.Point(162, 611);
            this.last_btn.Size = new System.Drawing.Size(75, 23);
            this.last_btn.Text = "last_btn";
            // output_display_mp
            this.output_display_mp.Name = "output_display_mp";
            this.output_display_mp.Location = new System.Drawing.Point(6, 6);
            this.output_display_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 90);
            this.output_display_mp.InternalButton.Text = "output_display";
            // output_ground_mp
            this.output_ground_mp.Name = "output_ground_mp";
            this.output_ground_mp.Location = new System.Drawing.Point(6, 100);
            this.output_ground_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 165);
            this.output_ground_mp.InternalButton.Text = "output_ground";
            // output_3d_mp
            this.output_3d_mp.Name = "output_3d_mp";
            this.output_3d_mp.Location = new System.Drawing.Point(6, 269);
            this.output_3d_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 37);
            this.output_3d_mp.InternalButton.Text = "output_3d";
            // output_proj_mp
            this.output_proj_mp.Name = "output_proj_mp";
            this.output_proj_mp.Location = new System.Drawing.Point(6, 310);
            this.output_proj_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 37);
            this.output_proj_mp.InternalButton.Text = "output_proj";
            // output_stepdia_mp
            this.output_stepdia_mp.Name = "output_stepdia_mp";
            this.output_stepdia_mp.Location = new System.Drawing.Point(6, 351);
            this.output_stepdia_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 37);
            this.output_stepdia_mp.InternalButton.Text = "output_stepdia";
            // output_steps_mp
            this.output_steps_mp.Name = "output_steps_mp";
            this.output_steps_mp.Location = new System.Drawing.Point(6, 392);
            this.output_steps_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 219);
            this.output_steps_mp.InternalButton.Text = "output_steps";
            // output_beams_mp
            this.output_beams_mp.Name = "output_beams_mp";
            this.output_beams_mp.Location = new System.Drawing.Point(6, 615);
            this.output_beams_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 143);
            this.output_beams_mp.InternalButton.Text = "output_beams";
            // is_course_chk
            this.is_course_chk.Name = "is_course_chk";
            this.is_course_chk.Location = new System.Drawing.Point(6, 6);
            this.is_course_chk.Size = new System.Drawing.Size(150, 20);
            this.is_course_chk.Text = "is_course_chk";
            // is_beam_chk
            this.is_beam_chk.Name = "is_beam_chk";
            this.is_beam_chk.Location = new System.Drawing.Point(162, 6);
            this.is_beam_chk.Size = new System.Drawing.Size(150, 20);
            this.is_beam_chk.Text = "is_beam_chk";
            // is_rail_chk
            this.is_rail_chk.Name = "is_rail_chk";
            this.is_rail_chk.Location = new System.Drawing.Point(6, 30);
            this.is_rail_chk.Size = new System.Drawing.Size(150, 20);
            this.is_rail_chk.Text = "is_rail_chk";
            // gb55
            this.gb55.Name = "gb55";
            this.gb55.Location = new System.Drawing.Point(6, 54);
            this.gb55.Size = new System.Drawing.Size(320, 28);
            this.gb55.Text = "gb55";
            // gb56
            this.gb56.Name = "gb56";
            this.gb56.Location = new System.Drawing.Point(6, 6);
            this.gb56.Size = new System.Drawing.Size(320, 72);
            this.gb56.Text = "gb56";
            // is_course2_chk
            this.is_course2_chk.Name = "is_course2_chk";
            this.is_course2_chk.Location = new System.Drawing.Point(6, 20);
            this.is_course2_chk.Size = new System.Drawing.Size(150, 20);
            this.is_course2_chk.Text = "is_course2_chk";
            // is_beam2_chk
            this.is_beam2_chk.Name = "is_beam2_chk";
            this.is_beam2_chk.Location = new System.Drawing.Point(162, 20);
            this.is_beam2_chk.Size = new System.Drawing.Size(150, 20);
            this.is_beam2_chk.Text = "is_beam2_chk";
            // is_rail2_chk
            this.is_rail2_chk.Name = "is_rail2_chk";
            this.is_rail2_chk.Location = new System.Drawing.Point(6, 44);
            this.is_rail2_chk.Size = new System.Drawing.Size(150, 20);
            this.is_rail2_chk.Text = "is_rail2_chk";
            // gb57
            this.gb57.Name = "gb57";
            this.gb57.Location = new System.Drawing.Point(6, 82);
            this.gb57.Size = new System.Drawing.Size(320, 48);
            this.gb57.Text = "gb57";
            // is_step_label_chk
            this.is_step_label_chk.Name = "is_step_label_chk";
            this.is_step_label_chk.Location = new System.Drawing.Point(6, 20);
            this.is_step_label_chk.Size = new System.Drawing.Size(150, 20);
            this.is_step_label_chk.Text = "is_step_label_chk";
            // ground_btn
            this.ground_btn.Name = "ground_btn";
            this.ground_btn.Location = new System.Drawing.Point(6, 134);
            this.ground_btn.Size = new System.Drawing.Size(75, 23);
            this.ground_btn.Text = "ground_btn";
            // dreiD_btn
            this.dreiD_btn.Name = "dreiD_btn";
            this.dreiD_btn.Location = new System.Drawing.Point(6, 6);
            this.dreiD_btn.Size = new System.Drawing.Size(75, 23);
            this.dreiD_btn.Text = "dreiD_btn";
            // proj_btn
            this.proj_btn.Name = "proj_btn";
            this.proj_btn.Location = new System.Drawing.Point(6, 6);
            this.proj_btn.Size = new System.Drawing.Size(75, 23);
            this.proj_btn.Text = "proj_btn";
            // steps_btn
            this.steps_btn.Name = "steps_btn";
            this.steps_btn.Location = new System.Drawing.Point(6, 6);
            this.steps_btn.Size = new System.Drawing.Size(75, 23);
            this.steps_btn.Text = "steps_btn";
            // stepdia_btn
            this.stepdia_btn.Name = "stepdia_btn";
            this.stepdia_btn.Location = new System.Drawing.Point(6, 6);
            this.stepdia_btn.Size = new System.Drawing.Size(75, 23);
            this.stepdia_btn.Text = "stepdia_btn";
            // first3_btn
            this.first3_btn.Name = "first3_btn";
            this.first3_btn.Location = new System.Drawing.Point(162, 6);
            this.first3_btn.Size = new System.Drawing.Size(75, 23);
            this.first3_btn.Text = "first3_btn";
            // prev3_btn
            this.prev3_btn.Name = "prev3_btn";
            this.prev3_btn.Location = new System.Drawing.Point(6, 33);
            this.prev3_btn.Size = new System.Drawing.Size(75, 23);
            this.prev3_btn.Text = "prev3_btn";
            // next3_btn
            this.next3_btn.Name = "next3_btn";
            this.next3_btn.Location = new System.Drawing.Point(162, 33);
            this.next3_btn.Size = new System.Drawing.Size(75, 23);
            this.next3_btn.Text = "next3_btn";
            // last3_btn
            this.last3_btn.Name = "last3_btn";
            this.last3_btn.Location = new System.Drawing.Point(6, 60);
            this.last3_btn.Size = new System.Drawing.Size(75, 23);
            this.last3_btn.Text = "last3_btn";
            // riser_btn
            this.riser_btn.Name = "riser_btn";
            this.riser_btn.Location = new System.Drawing.Point(162, 60);
            this.riser_btn.Size = new System.Drawing.Size(75, 23);
            this.riser_btn.Text = "riser_btn";
            // beams_btn
            this.beams_btn.Name = "beams_btn";
            this.beams_btn.Location = new System.Drawing.Point(6, 6);
            this.beams_btn.Size = new System.Drawing.Size(75, 23);
            this.beams_btn.Text = "beams_btn";
            // first4_btn
            this.first4_btn.Name = "first4_btn";
            this.first4_btn.Location = new System.Drawing.Point(162, 6);
            this.first4_btn.Size = new System.Drawing.Size(75, 23);
            this.first4_btn.Text = "first4_btn";
            // prev4_btn
            this.prev4_btn.Name = "prev4_btn";
            this.prev4_btn.Location = new System.Drawing.Point(6, 33);
            this.prev4_btn.Size = new System.Drawing.Size(75, 23);
            this.prev4_btn.Text = "prev4_btn";
            // next4_btn
            this.next4_btn.Name = "next4_btn";
            this.next4_btn.Location = new System.Drawing.Point(162, 33);
            this.next4_btn.Size = new System.Drawing.Size(75, 23);
            this.next4_btn.Text = "next4_btn";
            // last4_btn
            this.last4_btn.Name = "last4_btn";
            this.last4_btn.Location = new System.Drawing.Point(6, 60);
            this.last4_btn.Size = new System.Drawing.Size(75, 23);
            this.last4_btn.Text = "last4_btn";
            // img_dp
            this.img_dp.Name = "img_dp";
            // gb9
            this.gb9.Name = "gb9";
            this.gb9.Location = new System.Drawing.Point(6, 6);
            this.gb9.Size = new System.Drawing.Size(320, 72);
            this.gb9.Text = "gb9";
            // is_line_radio
            this.is_line_radio.Name = "is_line_radio";
            this.is_line_radio.Location = new System.Drawing.Point(6, 20);
            this.is_line_radio.Size = new System.Drawing.Size(150, 20);
            this.is_line_radio.Text = "is_line_radio";
            // is_arch_radio
            this.is_arch_radio.Name = "is_arch_radio";
            this.is_arch_radio.Location = new System.Drawing.Point(162, 20);
            this.is_arch_radio.Size = new System.Drawing.Size(150, 20);
            this.is_arch_radio.Text = "is_arch_radio";
            // stairwell_txt_lbl
            this.stairwell_txt_lbl.Name = "stairwell_txt_lbl";
            this.stairwell_txt_lbl.Location = new System.Drawing.Point(6, 44);
            this.stairwell_txt_lbl.Size = new System.Drawing.Size(150, 20);
            this.stairwell_txt_lbl.Text = "stairwell_txt_lbl";
            // stairwell_platform_tb
            this.stairwell_platform_tb.Name = "stairwell_platform_tb";
            this.stairwell_platform_tb.Location = new System.Drawing.Point(162, 44);
            this.stairwell_platform_tb.Size = new System.Drawing.Size(100, 20);
            // gb10
            this.gb10.Name = "gb10";
            this.gb10.Location = new System.Drawing.Point(6, 82);
            this.gb10.Size = new System.Drawing.Size(320, 248);
            this.gb10.Text = "gb10";
            // is_floor_radio
            this.is_floor_radio.Name = "is_floor_radio";
            this.is_floor_radio.Location = new System.Drawing.Point(6, 20);
            this.is_floor_radio.Size = new System.Drawing.Size(150, 20);
            this.is_floor_radio.Text = "is_floor_radio";
            // is_platform_radio
            this.is_platform_radio.Name = "is_platform_radio";
            this.is_platform_radio.Location = new System.Drawing.Point(162, 20);
            this.is_platform_radio.Size = new System.Drawing.Size(150, 20);
            this.is_platform_radio.Text = "is_platform_radio";
            // is_stair_radio
            this.is_stair_radio.Name = "is_stair_radio";
            this.is_stair_radio.Location = new System.Drawing.Point(6, 44);
            this.is_stair_radio.Size = new System.Drawing.Size(150, 20);
            this.is_stair_radio.Text = "is_stair_radio";
            // gb10_1
            this.gb10_1.Name = "gb10_1";
            this.gb10_1.Location = new System.Drawing.Point(6, 68);
            this.gb10_1.Size = new System.Drawing.Size(308, 72);
            this.gb10_1.Text = "gb10_1";
            // f_thick_lbl
            this.f_thick_lbl.Name = "f_thick_lbl";
            this.f_thick_lbl.Location = new System.Drawing.Point(6, 20);
            this.f_thick_lbl.Size = new System.Drawing.Size(150, 20);
            this.f_thick_lbl.Text = "f_thick_lbl";
            // f_dx_lbl
            this.f_dx_lbl.Name = "f_dx_lbl";
            this.f_dx_lbl.Location = new System.Drawing.Point(162, 20);
            this.f_dx_lbl.Size = new System.Drawing.Size(150, 20);
            this.f_dx_lbl.Text = "f_dx_lbl";
            // f_thick_tb
            this.f_thick_tb.Name = "f_thick_tb";
            this.f_thick_tb.Location = new System.Drawing.Point(6, 44);
            this.f_thick_tb.Size = new System.Drawing.Size(100, 20);
            // f_dx_tb
            this.f_dx_tb.Name = "f_dx_tb";
            this.f_dx_tb.Location = new System.Drawing.Point(162, 44);
            this.f_dx_tb.Size = new System.Drawing.Size(100, 20);
            // gb10_2
            this.gb10_2.Name = "gb10_2";
            this.gb10_2.Location = new System.Drawing.Point(6, 144);
            this.gb10_2.Size = new System.Drawing.Size(308, 96);
            this.gb10_2.Text = "gb10_2";
            // f_wall_lbl
            this.f_wall_lbl.Name = "f_wall_lbl";
            this.f_wall_lbl.Location = new System.Drawing.Point(6, 20);
            this.f_wall_lbl.Size = new System.Drawing.Size(150, 20);
            this.f_wall_lbl.Text = "f_wall_lbl";
            // f_wall_tb
            this.f_wall_tb.Name = "f_wall_tb";
            this.f_wall_tb.Location = new System.Drawing.Point(162, 20);
            this.f_wall_tb.Size = new System.Drawing.Size(100, 20);
            // f_floor_lbl
            this.f_floor_lbl.Name = "f_floor_lbl";
            this.f_floor_lbl.Location = new System.Drawing.Point(6, 44);
            this.f_floor_lbl.Size = new System.Drawing.Size(150, 20);
            this.f_floor_lbl.Text = "f_floor_lbl";
            // f_ceil_lbl
            this.f_ceil_lbl.Name = "f_ceil_lbl";
            this.f_ceil_lbl.Location = new System.Drawing.Point(162, 44);
            this.f_ceil_lbl.Size = new System.Drawing.Size(150, 20);
            this.f_ceil_lbl.Text = "f_ceil_lbl";
            // f_floor_tb
            this.f_floor_tb.Name = "f_floor_tb";
            this.f_floor_tb.Location = new System.Drawing.Point(6, 68);
            this.f_floor_tb.Size = new System.Drawing.Size(100, 20);
            // f_ceil_tb
            this.f_ceil_tb.Name = "f_ceil_tb";
            this.f_ceil_tb.Location = new System.Drawing.Point(162, 68);
            this.f_ceil_tb.Size = new System.Drawing.Size(100, 20);
            // gb11
            this.gb11.Name = "gb11";
            this.gb11.Location = new System.Drawing.Point(6, 334);
            this.gb11.Size = new System.Drawing.Size(320, 248);
            this.gb11.Text = "gb11";
            // gb11_2
            this.gb11_2.Name = "gb11_2";
            this.gb11_2.Location = new System.Drawing.Point(6, 20);
            this.gb11_2.Size = new System.Drawing.Size(308, 144);
            this.gb11_2.Text = "gb11_2";
            // p_wall_lbl
            this.p_wall_lbl.Name = "p_wall_lbl";
            this.p_wall_lbl.Location = new System.Drawing.Point(6, 20);
            this.p_wall_lbl.Size = new System.Drawing.Size(150, 20);
            this.p_wall_lbl.Text = "p_wall_lbl";
            // p_wall_tb
            this.p_wall_tb.Name = "p_wall_tb";
            this.p_wall_tb.Location = new System.Drawing.Point(162, 20);
            this.p_wall_tb.Size = new System.Drawing.Size(100, 20);
            // p_floor_lbl
            this.p_floor_lbl.Name = "p_floor_lbl";
            this.p_floor_lbl.Location = new System.Drawing.Point(6, 44);
            this.p_floor_lbl.Size = new System.Drawing.Size(150, 20);
            this.p_floor_lbl.Text = "p_floor_lbl";
            // p_ceil_lbl
            this.p_ceil_lbl.Name = "p_ceil_lbl";
            this.p_ceil_lbl.Location = new System.Drawing.Point(162, 44);
            this.p_ceil_lbl.Size = new System.Drawing.Size(150, 20);
            this.p_ceil_lbl.Text = "p_ceil_lbl";
            // p_floor_tb
            this.p_floor_tb.Name = "p_floor_tb";
            this.p_floor_tb.Location = new System.Drawing.Point(6, 68);
            this.p_floor_tb.Size = new System.Drawing.Size(100, 20);
            // p_ceil_tb
            this.p_ceil_tb.Name = "p_ceil_tb";
            this.p_ceil_tb.Location = new System.Drawing.Point(162, 68);
            this.p_ceil_tb.Size = new System.Drawing.Size(100, 20);
            // is_wall_radio
            this.is_wall_radio.Name = "is_wall_radio";
            this.is_wall_radio.Location = new System.Drawing.Point(6, 92);
            this.is_wall_radio.Size = new System.Drawing.Size(150, 20);
            this.is_wall_radio.Text = "is_wall_radio";
            // is_ceiling_radio
            this.is_ceiling_radio.Name = "is_ceiling_radio";
            this.is_ceiling_radio.Location = new System.Drawing.Point(162, 92);
            this.is_ceiling_radio.Size = new System.Drawing.Size(150, 20);
            this.is_ceiling_radio.Text = "is_ceiling_radio";
            // is_landing_radio
            this.is_landing_radio.Name = "is_landing_radio";
            this.is_landing_radio.Location = new System.Drawing.Point(6, 116);
            this.is_landing_radio.Size = new System.Drawing.Size(150, 20);
            this.is_landing_radio.Text = "is_landing_radio";
            // gb11_1
            this.gb11_1.Name = "gb11_1";
            this.gb11_1.Location = new System.Drawing.Point(6, 168);
            this.gb11_1.Size = new System.Drawing.Size(308, 72);
            this.gb11_1.Text = "gb11_1";
            // p_thick_lbl
            this.p_thick_lbl.Name = "p_thick_lbl";
            this.p_thick_lbl.Location = new System.Drawing.Point(6, 20);
            this.p_thick_lbl.Size = new System.Drawing.Size(150, 20);
            this.p_thick_lbl.Text = "p_thick_lbl";
            // p_dx_lbl
            this.p_dx_lbl.Name = "p_dx_lbl";
            this.p_dx_lbl.Location = new System.Drawing.Point(162, 20);
            this.p_dx_lbl.Size = new System.Drawing.Size(150, 20);
            this.p_dx_lbl.Text = "p_dx_lbl";
            // p_thick_tb
            this.p_thick_tb.Name = "p_thick_tb";
            this.p_thick_tb.Location = new System.Drawing.Point(6, 44);
            this.p_thick_tb.Size = new System.Drawing.Size(100, 20);
            // p_dx_tb
            this.p_dx_tb.Name = "p_dx_tb";
            this.p_dx_tb.Location = new System.Drawing.Point(162, 44);
            this.p_dx_tb.Size = new System.Drawing.Size(100, 20);
            // gb12_1
            this.gb12_1.Name = "gb12_1";
            this.gb12_1.Location = new System.Drawing.Point(6, 130);
            this.gb12_1.Size = new System.Drawing.Size(320, 76);
            this.gb12_1.Text = "gb12_1";
            // depart_lbl
            this.depart_lbl.Name = "depart_lbl";
            this.depart_lbl.Location = new System.Drawing.Point(6, 20);
            this.depart_lbl.Size = new System.Drawing.Size(150, 20);
            this.depart_lbl.Text = "depart_lbl";
            // depart_style_cb
            this.depart_style_cb.Name = "depart_style_cb";
            this.depart_style_cb.Location = new System.Drawing.Point(162, 20);
            this.depart_style_cb.Size = new System.Drawing.Size(150, 21);
            // depart_edit_btn
            this.depart_edit_btn.Name = "depart_edit_btn";
            this.depart_edit_btn.Location = new System.Drawing.Point(6, 45);
            this.depart_edit_btn.Size = new System.Drawing.Size(75, 23);
            this.depart_edit_btn.Text = "depart_edit_btn";
            // gb12_2
            this.gb12_2.Name = "gb12_2";
            this.gb12_2.Location = new System.Drawing.Point(6, 210);
            this.gb12_2.Size = new System.Drawing.Size(320, 76);
            this.gb12_2.Text = "gb12_2";
            // arrive_lbl
            this.arrive_lbl.Name = "arrive_lbl";
            this.arrive_lbl.Location = new System.Drawing.Point(6, 20);
            this.arrive_lbl.Size = new System.Drawing.Size(150, 20);
            this.arrive_lbl.Text = "arrive_lbl";
            // arrive_style_cb
            this.arrive_style_cb.Name = "arrive_style_cb";
            this.arrive_style_cb.Location = new System.Drawing.Point(162, 20);
            this.arrive_style_cb.Size = new System.Drawing.Size(150, 21);
            // arrive_edit_btn
            this.arrive_edit_btn.Name = "arrive_edit_btn";
            this.arrive_edit_btn.Location = new System.Drawing.Point(6, 45);
            this.arrive_edit_btn.Size = new System.Drawing.Size(75, 23);
            this.arrive_edit_btn.Text = "arrive_edit_btn";
            // is_bot_chk
            this.is_bot_chk.Name = "is_bot_chk";
            this.is_bot_chk.Location = new System.Drawing.Point(162, 45);
            this.is_bot_chk.Size = new System.Drawing.Size(150, 20);
            this.is_bot_chk.Text = "is_bot_chk";
            // gb13_2
            this.gb13_2.Name = "gb13_2";
            this.gb13_2.Location = new System.Drawing.Point(6, 226);
            this.gb13_2.Size = new System.Drawing.Size(320, 76);
            this.gb13_2.Text = "gb13_2";
            // arrive_lbl2
            this.arrive_lbl2.Name = "arrive_lbl2";
            this.arrive_lbl2.Location = new System.Drawing.Point(6, 20);
            this.arrive_lbl2.Size = new System.Drawing.Size(150, 20);
            this.arrive_lbl2.Text = "arrive_lbl2";
            // arrive_style2_cb
            this.arrive_style2_cb.Name = "arrive_style2_cb";
            this.arrive_style2_cb.Location = new System.Drawing.Point(162, 20);
            this.arrive_style2_cb.Size = new System.Drawing.Size(150, 21);
            // arrive_edit2_btn
            this.arrive_edit2_btn.Name = "arrive_edit2_btn";
            this.arrive_edit2_btn.Location = new System.Drawing.Point(6, 45);
            this.arrive_edit2_btn.Size = new System.Drawing.Size(75, 23);
            this.arrive_edit2_btn.Text = "arrive_edit2_btn";
            // gb13_1
            this.gb13_1.Name = "gb13_1";
            this.gb13_1.Location = new System.Drawing.Point(6, 306);
            this.gb13_1.Size = new System.Drawing.Size(320, 76);
            this.gb13_1.Text = "gb13_1";
            // depart_lbl2
            this.depart_lbl2.Name = "depart_lbl2";
            this.depart_lbl2.Location = new System.Drawing.Point(6, 20);
            this.depart_lbl2.Size = new System.Drawing.Size(150, 20);
            this.depart_lbl2.Text = "depart_lbl2";
            // depart_style2_cb
            this.depart_style2_cb.Name = "depart_style2_cb";
            this.depart_style2_cb.Location = new System.Drawing.Point(162, 20);
            this.depart_style2_cb.Size = new System.Drawing.Size(150, 21);
            // depart_edit2_btn
            this.depart_edit2_btn.Name = "depart_edit2_btn";
            this.depart_edit2_btn.Location = new System.Drawing.Point(6, 45);
            this.depart_edit2_btn.Size = new System.Drawing.Size(75, 23);
            this.depart_edit2_btn.Text = "depart_edit2_btn";
            // gb14_2
            this.gb14_2.Name = "gb14_2";
            this.gb14_2.Location = new System.Drawing.Point(6, 130);
            this.gb14_2.Size = new System.Drawing.Size(320, 76);
            this.gb14_2.Text = "gb14_2";
            // arrive_lbl3
            this.arrive_lbl3.Name = "arrive_lbl3";
            this.arrive_lbl3.Location = new System.Drawing.Point(6, 20);
            this.arrive_lbl3.Size = new System.Drawing.Size(150, 20);
            this.arrive_lbl3.Text = "arrive_lbl3";
            // arrive_style3_cb
            this.arrive_style3_cb.Name = "arrive_style3_cb";
            this.arrive_style3_cb.Location = new System.Drawing.Point(162, 20);
            this.arrive_style3_cb.Size = new System.Drawing.Size(150, 21);
            // arrive_edit3_btn
            this.arrive_edit3_btn.Name = "arrive_edit3_btn";
            this.arrive_edit3_btn.Location = new System.Drawing.Point(6, 45);
            this.arrive_edit3_btn.Size = new System.Drawing.Size(75, 23);
            this.arrive_edit3_btn.Text = "arrive_edit3_btn";
            // gb14_1
            this.gb14_1.Name = "gb14_1";
            this.gb14_1.Location = new System.Drawing.Point(6, 210);
            this.gb14_1.Size = new System.Drawing.Size(320, 76);
            this.gb14_1.Text = "gb14_1";
            // depart_lbl3
            this.depart_lbl3.Name = "depart_lbl3";
            this.depart_lbl3.Location = new System.Drawing.Point(6, 20);
            this.depart_lbl3.Size = new System.Drawing.Size(150, 20);
            this.depart_lbl3.Text = "depart_lbl3";
            // depart_style3_cb
            this.depart_style3_cb.Name = "depart_style3_cb";
            this.depart_style3_cb.Location = new System.Drawing.Point(162, 20);
            this.depart_style3_cb.Size = new System.Drawing.Size(150, 21);
            // depart_edit3_btn
            this.depart_edit3_btn.Name = "depart_edit3_btn";
            this.depart_edit3_btn.Location = new System.Drawing.Point(6, 45);
            this.depart_edit3_btn.Size = new System.Drawing.Size(75, 23);
            this.depart_edit3_btn.Text = "depart_edit3_btn";
            // main_course_prop_mp
            this.main_course_prop_mp.Name = "main_course_prop_mp";
            this.main_course_prop_mp.Location = new System.Drawing.Point(6, 6);
            this.main_course_prop_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 634);
            this.main_course_prop_mp.InternalButton.Text = "main_course_prop";
            // main_course_segm_mp
            this.main_course_segm_mp.Name = "main_course_segm_mp";
            this.main_course_segm_mp.Location = new System.Drawing.Point(6, 644);
            this.main_course_segm_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 413);
            this.main_course_segm_mp.InternalButton.Text = "main_course_segm";
            // gb18
            this.gb18.Name = "gb18";
            this.gb18.Location = new System.Drawing.Point(6, 6);
            this.gb18.Size = new System.Drawing.Size(320, 96);
            this.gb18.Text = "gb18";
            // gb19
            this.gb19.Name = "gb19";
            this.gb19.Location = new System.Drawing.Point(6, 106);
            this.gb19.Size = new System.Drawing.Size(320, 28);
            this.gb19.Text = "gb19";
            // main_course_landing_chk_mp
            this.main_course_landing_chk_mp.Name = "main_course_landing_chk_mp";
            this.main_course_landing_chk_mp.Location = new System.Drawing.Point(6, 1061);
            this.main_course_landing_chk_mp.InternalGroupBox.Size = new System.Drawing.Size(320, 727);
            this.main_course_landing_chk_mp.InternalButton.Text = "main_course_landing";
            // c_lst_dgv
            this.c_lst_dgv.Name = "c_lst_dgv";
            this.c_lst_dgv.Location = new System.Drawing.Point(6, 138);
            this.c_lst_dgv.Size = new System.Drawing.Size(300, 120);
            // sym_spiral_radio
            this.sym_spiral_radio.Name = "sym_spiral_radio";
            this.sym_spiral_radio.Location = new System.Drawing.Point(6, 20);
            this.sym_spiral_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_spiral_radio.Text = "sym_spiral_radio";
            // sym_spindle_radio
            this.sym_spindle_radio.Name = "sym_spindle_radio";
            this.sym_spindle_radio.Location = new System.Drawing.Point(162, 20);
            this.sym_spindle_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_spindle_radio.Text = "sym_spindle_radio";
            // sym_p2_radio
            this.sym_p2_radio.Name = "sym_p2_radio";
            this.sym_p2_radio.Location = new System.Drawing.Point(6, 44);
            this.sym_p2_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_p2_radio.Text = "sym_p2_radio";
            // sym_p4_radio
            this.sym_p4_radio.Name = "sym_p4_radio";
            this.sym_p4_radio.Location = new System.Drawing.Point(162, 44);
            this.sym_p4_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_p4_radio.Text = "sym_p4_radio";
            // sym_lin_radio
            this.sym_lin_radio.Name = "sym_lin_radio";
            this.sym_lin_radio.Location = new System.Drawing.Point(6, 68);
            this.sym_lin_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_lin_radio.Text = "sym_lin_radio";
            // err_msg_lbl
            this.err_msg_lbl.Name = "err_msg_lbl";
            this.err_msg_lbl.Location = new System.Drawing.Point(6, 262);
            this.err_msg_lbl.Size = new System.Drawing.Size(150, 20);
            this.err_msg_lbl.Text = "err_msg_lbl";
            // error_pb
            this.error_pb.Name = "error_pb";
            this.error_pb.Location = new System.Drawing.Point(162, 262);
            this.error_pb.Size = new System.Drawing.Size(16, 16);
            // gb21
            this.gb21.Name = "gb21";
            this.gb21.Location = new System.Drawing.Point(6, 6);
            this.gb21.Size = new System.Drawing.Size(320, 176);
            this.gb21.Text = "gb21";
            // gb22
            this.gb22.Name = "gb22";
            this.gb22.Location = new System.Drawing.Point(6, 20);
            this.gb22.Size = new System.Drawing.Size(308, 72);
            this.gb22.Text = "gb22";
            // is_hr_left_chk
            this.is_hr_left_chk.Name = "is_hr_left_chk";
            this.is_hr_left_chk.Location = new System.Drawing.Point(6, 20);
            this.is_hr_left_chk.Size = new System.Drawing.Size(150, 20);
            this.is_hr_left_chk.Text = "is_hr_left_chk";
            // is_free_left_radio
            this.is_free_left_radio.Name = "is_free_left_radio";
            this.is_free_left_radio.Location = new System.Drawing.Point(162, 20);
            this.is_free_left_radio.Size = new System.Drawing.Size(150, 20);
            this.is_free_left_radio.Text = "is_free_left_radio";
            // is_wall_left_radio
            this.is_wall_left_radio.Name = "is_wall_left_radio";
            this.is_wall_left_radio.Location = new System.Drawing.Point(6, 44);
            this.is_wall_left_radio.Size = new System.Drawing.Size(150, 20);
            this.is_wall_left_radio.Text = "is_wall_left_radio";
            // gb23
            this.gb23.Name = "gb23";
            this.gb23.Location = new System.Drawing.Point(6, 96);
            this.gb23.Size = new System.Drawing.Size(308, 72);
            this.gb23.Text = "gb23";
            // is_hr_right_chk
            this.is_hr_right_chk.Name = "is_hr_right_chk";
            this.is_hr_right_chk.Location = new System.Drawing.Point(6, 20);
            this.is_hr_right_chk.Size = new System.Drawing.Size(150, 20);
            this.is_hr_right_chk.Text = "is_hr_right_chk";
            // is_free_right_radio
            this.is_free_right_radio.Name = "is_free_right_radio";
            this.is_free_right_radio.Location = new System.Drawing.Point(162, 20);
            this.is_free_right_radio.Size = new System.Drawing.Size(150, 20);
            this.is_free_right_radio.Text = "is_free_right_radio";
            // is_wall_right_radio
            this.is_wall_right_radio.Name = "is_wall_right_radio";
            this.is_wall_right_radio.Location = new System.Drawing.Point(6, 44);
            this.is_wall_right_radio.Size = new System.Drawing.Size(150, 20);
            this.is_wall_right_radio.Text = "is_wall_right_radio";
            // len_btn
            this.len_btn.Name = "len_btn";
            this.len_btn.Location = new System.Drawing.Point(6, 186);
            this.len_btn.Size = new System.Drawing.Size(75, 23);
            this.len_btn.Text = "len_btn";
            // width_btn
            this.width_btn.Name = "width_btn";
            this.width_btn.Location = new System.Drawing.Point(162, 186);
            this.width_btn.Size = new System.Drawing.Size(75, 23);
            this.width_btn.Text = "width_btn";
            // len2_tb
            this.len2_tb.Name = "len2_tb";
            this.len2_tb.Location = new System.Drawing.Point(6, 213);
            this.len2_tb.Size = new System.Drawing.Size(100, 20);
            // width2_tb
            this.width2_tb.Name = "width2_tb";
            this.width2_tb.Location = new System.Drawing.Point(162, 213);
            this.width2_tb.Size = new System.Drawing.Size(100, 20);
            // len_a_radio
            this.len_a_radio.Name = "len_a_radio";
            this.len_a_radio.Location = new System.Drawing.Point(6, 237);
            this.len_a_radio.Size = new System.Drawing.Size(150, 20);
            this.len_a_radio.Text = "len_a_radio";
            // len_i_radio
            this.len_i_radio.Name = "len_i_radio";
            this.len_i_radio.Location = new System.Drawing.Point(162, 237);
            this.len_i_radio.Size = new System.Drawing.Size(150, 20);
            this.len_i_radio.Text = "len_i_radio";
            // step2_lbl
            this.step2_lbl.Name = "step2_lbl";
            this.step2_lbl.Location = new System.Drawing.Point(6, 261);
            this.step2_lbl.Size = new System.Drawing.Size(150, 20);
            this.step2_lbl.Text = "step2_lbl";
            // step_width_lbl
            this.step_width_lbl.Name = "step_width_lbl";
            this.step_width_lbl.Location = new System.Drawing.Point(162, 261);
            this.step_width_lbl.Size = new System.Drawing.Size(150, 20);
            this.step_width_lbl.Text = "step_width_lbl";
            // main_spindle_landing_panel
            this.main_spindle_landing_panel.Name = "main_spindle_landing_panel";
            this.main_spindle_landing_panel.Location = new System.Drawing.Point(6, 6);
            this.main_spindle_landing_panel.Size = new System.Drawing.Size(332, 212);
            // main_course_landing_panel
            this.main_course_landing_panel.Name = "main_course_landing_panel";
            this.main_course_landing_panel.Location = new System.Drawing.Point(6, 222);
            this.main_course_landing_panel.Size = new System.Drawing.Size(332, 260);
            // is_divide_chk
            this.is_divide_chk.Name = "is_divide_chk";
            this.is_divide_chk.Location = new System.Drawing.Point(6, 6);
            this.is_divide_chk.Size = new System.Drawing.Size(150, 20);
            this.is_divide_chk.Text = "is_divide_chk";
            // depth_inp_btn
            this.depth_inp_btn.Name = "depth_inp_btn";
            this.depth_inp_btn.Location = new System.Drawing.Point(162, 6);
            this.depth_inp_btn.Size = new System.Drawing.Size(75, 23);
            this.depth_inp_btn.Text = "depth_inp_btn";
            // depth_tb
            this.depth_tb.Name = "depth_tb";
            this.depth_tb.Location = new System.Drawing.Point(6, 33);
            this.depth_tb.Size = new System.Drawing.Size(100, 20);
            // dist_inp_btn
            this.dist_inp_btn.Name = "dist_inp_btn";
            this.dist_inp_btn.Location = new System.Drawing.Point(162, 33);
            this.dist_inp_btn.Size = new System.Drawing.Size(75, 23);
            this.dist_inp_btn.Text = "dist_inp_btn";
            // dist_tb
            this.dist_tb.Name = "dist_tb";
            this.dist_tb.Location = new System.Drawing.Point(6, 60);
            this.dist_tb.Size = new System.Drawing.Size(100, 20);
            // landing_lbl
            this.landing_lbl.Name = "landing_lbl";
            this.landing_lbl.Location = new System.Drawing.Point(162, 60);
            this.landing_lbl.Size = new System.Drawing.Size(150, 20);
            this.landing_lbl.Text = "landing_lbl";
            // landing_side_s_radio
            this.landing_side_s_radio.Name = "landing_side_s_radio";
            this.landing_side_s_radio.Location = new System.Drawing.Point(6, 84);
            this.landing_side_s_radio.Size = new System.Drawing.Size(150, 20);
            this.landing_side_s_radio.Text = "landing_side_s_radio";
            // landing_side_m_radio
            this.landing_side_m_radio.Name = "landing_side_m_radio";
            this.landing_side_m_radio.Location = new System.Drawing.Point(162, 84);
            this.landing_side_m_radio.Size = new System.Drawing.Size(150, 20);
            this.landing_side_m_radio.Text = "landing_side_m_radio";
            // landing_side_e_radio
            this.landing_side_e_radio.Name = "landing_side_e_radio";
            this.landing_side_e_radio.Location = new System.Drawing.Point(6, 108);
            this.landing_side_e_radio.Size = new System.Drawing.Size(150, 20);
            this.landing_side_e_radio.Text = "landing_side_e_radio";
            // landing_angle_lbl
            this.landing_angle_lbl.Name = "landing_angle_lbl";
            this.landing_angle_lbl.Location = new System.Drawing.Point(6, 6);
            this.landing_angle_lbl.Size = new System.Drawing.Size(150, 20);
            this.landing_angle_lbl.Text = "landing_angle_lbl";
            // landing_angle_tb
            this.landing_angle_tb.Name = "landing_angle_tb";
            this.landing_angle_tb.Location = new System.Drawing.Point(162, 6);
            this.landing_angle_tb.Size = new System.Drawing.Size(100, 20);
            // landing_dir_tb
            this.landing_dir_tb.Name = "landing_dir_tb";
            this.landing_dir_tb.Location = new System.Drawing.Point(6, 30);
            this.landing_dir_tb.Size = new System.Drawing.Size(100, 20);
            // landing_minus_btn
            this.landing_minus_btn.Name = "landing_minus_btn";
            this.landing_minus_btn.Location = new System.Drawing.Point(162, 30);
            this.landing_minus_btn.Size = new System.Drawing.Size(75, 23);
            this.landing_minus_btn.Text = "landing_minus_btn";
            // landing_plus_btn
            this.landing_plus_btn.Name = "landing_plus_btn";
            this.landing_plus_btn.Location = new System.Drawing.Point(6, 57);
            this.landing_plus_btn.Size = new System.Drawing.Size(75, 23);
            this.landing_plus_btn.Text = "landing_plus_btn";
            // height4_lbl
            this.height4_lbl.Name = "height4_lbl";
            this.height4_lbl.Location = new System.Drawing.Point(162, 108);
            this.height4_lbl.Size = new System.Drawing.Size(150, 20);
            this.height4_lbl.Text = "height4_lbl";
            // landing_dir_lbl
            this.landing_dir_lbl.Name = "landing_dir_lbl";
            this.landing_dir_lbl.Location = new System.Drawing.Point(162, 57);
            this.landing_dir_lbl.Size = new System.Drawing.Size(150, 20);
            this.landing_dir_lbl.Text = "landing_dir_lbl";
            // main_spiral_landing_panel
            this.main_spiral_landing_panel.Name = "main_spiral_landing_panel";
            this.main_spiral_landing_panel.Location = new System.Drawing.Point(6, 486);
            this.main_spiral_landing_panel.Size = new System.Drawing.Size(332, 233);
            // landing_dir2_lbl
            this.landing_dir2_lbl.Name = "landing_dir2_lbl";
            this.landing_dir2_lbl.Location = new System.Drawing.Point(6, 6);
            this.landing_dir2_lbl.Size = new System.Drawing.Size(150, 20);
            this.landing_dir2_lbl.Text = "landing_dir2_lbl";
            // landing_angle2_lbl
            this.landing_angle2_lbl.Name = "landing_angle2_lbl";
            this.landing_angle2_lbl.Location = new System.Drawing.Point(162, 6);
            this.landing_angle2_lbl.Size = new System.Drawing.Size(150, 20);
            this.landing_angle2_lbl.Text = "landing_angle2_lbl";
            // landing_angle2_tb
            this.landing_angle2_tb.Name = "landing_angle2_tb";
            this.landing_angle2_tb.Location = new System.Drawing.Point(6, 30);
            this.landing_angle2_tb.Size = new System.Drawing.Size(100, 20);
            // landing_dir2_tb
            this.landing_dir2_tb.Name = "landing_dir2_tb";
            this.landing_dir2_tb.Location = new System.Drawing.Point(162, 30);
            this.landing_dir2_tb.Size = new System.Drawing.Size(100, 20);
            // landing_minus2_btn
            this.landing_minus2_btn.Name = "landing_minus2_btn";
            this.landing_minus2_btn.Location = new System.Drawing.Point(6, 54);
            this.landing_minus2_btn.Size = new System.Drawing.Size(75, 23);
            this.landing_minus2_btn.Text = "landing_minus2_btn";
            // landing_plus2_btn
            this.landing_plus2_btn.Name = "landing_plus2_btn";
            this.landing_plus2_btn.Location = new System.Drawing.Point(162, 54);
            this.landing_plus2_btn.Size = new System.Drawing.Size(75, 23);
            this.landing_plus2_btn.Text = "landing_plus2_btn";
            // height5_lbl
            this.height5_lbl.Name = "height5_lbl";
            this.height5_lbl.Location = new System.Drawing.Point(6, 81);
            this.height5_lbl.Size = new System.Drawing.Size(150, 20);
            this.height5_lbl.Text = "height5_lbl";
            // main_platform_panel
            this.main_platform_panel.Name = "main_platform_panel";
            this.main_platform_panel.Location = new System.Drawing.Point(6, 1792);
            this.main_platform_panel.Size = new System.Drawing.Size(332, 658);
            // gb20
            this.gb20.Name = "gb20";
            this.gb20.Location = new System.Drawing.Point(6, 6);
            this.gb20.Size = new System.Drawing.Size(320, 144);
            this.gb20.Text = "gb20";
            // sym_input_radio
            this.sym_input_radio.Name = "sym_input_radio";
            this.sym_input_radio.Location = new System.Drawing.Point(6, 20);
            this.sym_input_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_input_radio.Text = "sym_input_radio";
            // sym_spiral_2_radio
            this.sym_spiral_2_radio.Name = "sym_spiral_2_radio";
            this.sym_spiral_2_radio.Location = new System.Drawing.Point(162, 20);
            this.sym_spiral_2_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_spiral_2_radio.Text = "sym_spiral_2_radio";
            // sym_spindle_2_radio
            this.sym_spindle_2_radio.Name = "sym_spindle_2_radio";
            this.sym_spindle_2_radio.Location = new System.Drawing.Point(6, 44);
            this.sym_spindle_2_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_spindle_2_radio.Text = "sym_spindle_2_radio";
            // sym_p2_2_radio
            this.sym_p2_2_radio.Name = "sym_p2_2_radio";
            this.sym_p2_2_radio.Location = new System.Drawing.Point(162, 44);
            this.sym_p2_2_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_p2_2_radio.Text = "sym_p2_2_radio";
            // sym_p4_2_radio
            this.sym_p4_2_radio.Name = "sym_p4_2_radio";
            this.sym_p4_2_radio.Location = new System.Drawing.Point(6, 68);
            this.sym_p4_2_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_p4_2_radio.Text = "sym_p4_2_radio";
            // sym_lin_2_radio
            this.sym_lin_2_radio.Name = "sym_lin_2_radio";
            this.sym_lin_2_radio.Location = new System.Drawing.Point(162, 68);
            this.sym_lin_2_radio.Size = new System.Drawing.Size(150, 20);
            this.sym_lin_2_radio.Text = "sym_lin_2_radio";
            // is_landing2_radio
            this.is_landing2_radio.Name = "is_landing2_radio";
            this.is_landing2_radio.Location = new System.Drawing.Point(6, 92);
            this.is_landing2_radio.Size = new System.Drawing.Size(150, 20);
            this.is_landing2_radio.Text = "is_landing2_radio";
            // is_platform2_radio
            this.is_platform2_radio.Name = "is_platform2_radio";
            this.is_platform2_radio.Location = new System.Drawing.Point(162, 92);
            this.is_platform2_radio.Size = new System.Drawing.Size(150, 20);
            this.is_platform2_radio.Text = "is_platform2_radio";
            // is_wall2_radio
            this.is_wall2_radio.Name = "is_wall2_radio";
            this.is_wall2_radio.Location = new System.Drawing.Point(6, 116);
            this.is_wall2_radio.Size = new System.Drawing.Size(150, 20);
            this.is_wall2_radio.Text = "is_wall2_radio";
            // gb24
            this.gb24.Name = "gb24";
            this.gb24.Location = new System.Drawing.Point(6, 154);
            this.gb24.Size = new System.Drawing.Size(320, 196);
            this.gb24.Text = "gb24";
            // gb28
            this.gb28.Name = "gb28";
            this.gb28.Location = new System.Drawing.Point(6, 20);
            this.gb28.Size = new System.Drawing.Size(308, 168);
            this.gb28.Text = "gb28";
            // is_stairwell_chk
            this.is_stairwell_chk.Name = "is_stairwell_chk";
            this.is_stairwell_chk.Location = new System.Drawing.Point(6, 20);
            this.is_stairwell_chk.Size = new System.Drawing.Size(150, 20);
            this.is_stairwell_chk.Text = "is_stairwell_chk";
            // stairwell_txt2_lbl
            this.stairwell_txt2_lbl.Name = "stairwell_txt2_lbl";
            this.stairwell_txt2_lbl.Location = new System.Drawing.Point(162, 20);
            this.stairwell_txt2_lbl.Size = new System.Drawing.Size(150, 20);
            this.stairwell_txt2_lbl.Text = "stairwell_txt2_lbl";
            // stairwell_tb
            this.stairwell_tb.Name = "stairwell_tb";
            this.stairwell_tb.Location = new System.Drawing.Point(6, 44);
            this.stairwell_tb.Size = new System.Drawing.Size(100, 20);
            // is_lin2_radio
            this.is_lin2_radio.Name = "is_lin2_radio";
            this.is_lin2_radio.Location = new System.Drawing.Point(162, 44);
            this.is_lin2_radio.Size = new System.Drawing.Size(150, 20);
            this.is_lin2_radio.Text = "is_lin2_radio";
            // is_arch2_radio
            this.is_arch2_radio.Name = "is_arch2_radio";
            this.is_arch2_radio.Location = new System.Drawing.Point(6, 68);
            this.is_arch2_radio.Size = new System.Drawing.Size(150, 20);
            this.is_arch2_radio.Text = "is_arch2_radio";
            // dir4_lbl
            this.dir4_lbl.Name = "dir4_lbl";
            this.dir4_lbl.Location = new System.Drawing.Point(162, 68);
            this.dir4_lbl.Size = new System.Drawing.Size(150, 20);
            this.dir4_lbl.Text = "dir4_lbl";
            // width4_lbl
            this.width4_lbl.Name = "width4_lbl";
            this.width4_lbl.Location = new System.Drawing.Point(6, 92);
            this.width4_lbl.Size = new System.Drawing.Size(150, 20);
            this.width4_lbl.Text = "width4_lbl";
            // depth4_lbl
            this.depth4_lbl.Name = "depth4_lbl";
            this.depth4_lbl.Location = new System.Drawing.Point(162, 92);
            this.depth4_lbl.Size = new System.Drawing.Size(150, 20);
            this.depth4_lbl.Text = "depth4_lbl";
            // dir4_tb
            this.dir4_tb.Name = "dir4_tb";
            this.dir4_tb.Location = new System.Drawing.Point(6, 116);
            this.dir4_tb.Size = new System.Drawing.Size(100, 20);
            // width4_tb
            this.width4_tb.Name = "width4_tb";
            this.width4_tb.Location = new System.Drawing.Point(162, 116);
            this.width4_tb.Size = new System.Drawing.Size(100, 20);
            // depth4_tb
            this.depth4_tb.Name = "depth4_tb";
            this.depth4_tb.Location = new System.Drawing.Point(6, 140);
            this.depth4_tb.Size = new System.Drawing.Size(100, 20);
            // gb26
            this.gb26.Name = "gb26";
            this.gb26.Location = new System.Drawing.Point(6, 354);
            this.gb26.Size = new System.Drawing.Size(320, 96);
            this.gb26.Text = "gb26";
            // thick_lbl
            this.thick_lbl.Name = "thick_lbl";
            this.thick_lbl.Location = new System.Drawing.Point(6, 20);
            this.thick_lbl.Size = new System.Drawing.Size(150, 20);
            this.thick_lbl.Text = "thick_lbl";
            // dx_depart_lbl
            this.dx_depart_lbl.Name = "dx_depart_lbl";
            this.dx_depart_lbl.Location = new System.Drawing.Point(162, 20);
            this.dx_depart_lbl.Size = new System.Drawing.Size(150, 20);
            this.dx_depart_lbl.Text = "dx_depart_lbl";
            // dx_arrive_lbl
            this.dx_arrive_lbl.Name = "dx_arrive_lbl";
            this.dx_arrive_lbl.Location = new System.Drawing.Point(6, 44);
            this.dx_arrive_lbl.Size = new System.Drawing.Size(150, 20);
            this.dx_arrive_lbl.Text = "dx_arrive_lbl";
            // thick_tb
            this.thick_tb.Name = "thick_tb";
            this.thick_tb.Location = new System.Drawing.Point(162, 44);
            this.thick_tb.Size = new System.Drawing.Size(100, 20);
            // dx_depart_tb
            this.dx_depart_tb.Name = "dx_depart_tb";
            this.dx_depart_tb.Location = new System.Drawing.Point(6, 68);
            this.dx_depart_tb.Size = new System.Drawing.Size(100, 20);
            // dx_arrive_tb
            this.dx_arrive_tb.Name = "dx_arrive_tb";
            this.dx_arrive_tb.Location = new System.Drawing.Point(162, 68);
            this.dx_arrive_tb.Size = new System.Drawing.Size(100, 20);
            // gb27
            this.gb27.Name = "gb27";
            this.gb27.Location = new System.Drawing.Point(6, 454);
            this.gb27.Size = new System.Drawing.Size(320, 96);
            this.gb27.Text = "gb27";
            // floor_lbl
            this.floor_lbl.Name = "floor_lbl";
            this.floor_lbl.Location = new System.Drawing.Point(6, 20);
            this.floor_lbl.Size = new System.Drawing.Size(150, 20);
            this.floor_lbl.Text = "floor_lbl";
            // ceil_lbl
            this.ceil_lbl.Name = "ceil_lbl";
            this.ceil_lbl.Location = new System.Drawing.Point(162, 20);
            this.ceil_lbl.Size = new System.Drawing.Size(150, 20);
            this.ceil_lbl.Text = "ceil_lbl";
            // wall_lbl
            this.wall_lbl.Name = "wall_lbl";
            this.wall_lbl.Location = new System.Drawing.Point(6, 44);
            this.wall_lbl.Size = new System.Drawing.Size(150, 20);
            this.wall_lbl.Text = "wall_lbl";
            // floor_tb
            this.floor_tb.Name = "floor_tb";
            this.floor_tb.Location = new System.Drawing.Point(162, 44);
            this.floor_tb.Size = new System.Drawing.Size(100, 20);
            // ceil_tb
            this.ceil_tb.Name = "ceil_tb";
            this.ceil_tb.Location = new System.Drawing.Point(6, 68);
            this.ceil_tb.Size = new System.Drawing.Size(100, 20);
            // wall_tb
            this.wall_tb.Name = "wall_tb";
            this.wall_tb.Location = new System.Drawing.Point(162, 68);
            this.wall_tb.Size = new System.Drawing.Size(100, 20);
            // gb52
            this.gb52.Name = "gb52";
            this.gb52.Location = new System.Drawing.Point(6, 6);
            this.gb52.Size = new System.Drawing.Size(320, 96);
            this.gb52.Text = "gb52";
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Size = new System.Drawing.Size(150, 20);
            this.label1.Text = "label1";
            // lbl20
            this.lbl20.Name = "lbl20";
            this.lbl20.Location = new System.Drawing.Point(162, 20);
            this.lbl20.Size = new System.Drawing.Size(150, 20);
            this.lbl20.Text = "lbl20";
            // off_lbl
            this.off_lbl.Name = "off_lbl";
            this.off_lbl.Location = new System.Drawing.Point(6, 44);
            this.off_lbl.Size = new System.Drawing.Size(150, 20);
            this.off_lbl.Text = "off_lbl";
            // l_width_lbl
            this.l_width_lbl.Name = "l_width_lbl";
            this.l_width_lbl.Location = new System.Drawing.Point(162, 44);
            this.l_width_lbl.Size = new System.Drawing.Size(150, 20);
            this.l_width_lbl.Text = "l_width_lbl";
            // l_height_lbl
            this.l_height_lbl.Name = "l_height_lbl";
            this.l_height_lbl.Location = new System.Drawing.Point(6, 68);
            this.l_height_lbl.Size = new System.Drawing.Size(150, 20);
            this.l_height_lbl.Text = "l_height_lbl";
            // off_tb
            this.off_tb.Name = "off_tb";
            this.off_tb.Location = new System.Drawing.Point(162, 68);
            this.off_tb.Size = new System.Drawing.Size(100, 20);
            // gb54
            this.gb54.Name = "gb54";
            this.gb54.Location = new System.Drawing.Point(6, 106);
            this.gb54.Size = new System.Drawing.Size(320, 76);
            this.gb54.Text = "gb54";
            // arrive4_lbl
            this.arrive4_lbl.Name = "arrive4_lbl";
            this.arrive4_lbl.Location = new System.Drawing.Point(6, 20);
            this.arrive4_lbl.Size = new System.Drawing.Size(150, 20);
            this.arrive4_lbl.Text = "arrive4_lbl";
            // arrive_style4_cb
            this.arrive_style4_cb.Name = "arrive_style4_cb";
            this.arrive_style4_cb.Location = new System.Drawing.Point(162, 20);
            this.arrive_style4_cb.Size = new System.Drawing.Size(150, 21);
            // arrive_edit4_btn
            this.arrive_edit4_btn.Name = "arrive_edit4_btn";
            this.arrive_edit4_btn.Location = new System.Drawing.Point(6, 45);
            this.arrive_edit4_btn.Size = new System.Drawing.Size(75, 23);
            this.arrive_edit4_btn.Text = "arrive_edit4_btn";
            // gb53
            this.gb53.Name = "gb53";
            this.gb53.Location = new System.Drawing.Point(6, 186);
            this.gb53.Size = new System.Drawing.Size(320, 76);
            this.gb53.Text = "gb53";
            // depart4_lbl
            this.depart4_lbl.Name = "depart4_lbl";
            this.depart4_lbl.Location = new System.Drawing.Point(6, 20);
            this.depart4_lbl.Size = new System.Drawing.Size(150, 20);
            this.depart4_lbl.Text = "depart4_lbl";
            // depart_style4_cb
            this.depart_style4_cb.Name = "depart_style4_cb";
            this.depart_style4_cb.Location = new System.Drawing.Point(162, 20);
            this.depart_style4_cb.Size = new System.Drawing.Size(150, 21);
            // depart_edit4_btn
            this.depart_edit4_btn.Name = "depart_edit4_btn";
            this.depart_edit4_btn.Location = new System.Drawing.Point(6, 45);
            this.depart_edit4_btn.Size = new System.Drawing.Size(75, 23);
            this.depart_edit4_btn.Text = "depart_edit4_btn";
            // gb49
            this.gb49.Name = "gb49";
            this.gb49.Location = new System.Drawing.Point(6, 6);
            this.gb49.Size = new System.Drawing.Size(320, 216);
            this.gb49.Text = "gb49";
            // b_side_radio
            this.b_side_radio.Name = "b_side_radio";
            this.b_side_radio.Location = new System.Drawing.Point(6, 20);
            this.b_side_radio.Size = new System.Drawing.Size(150, 20);
            this.b_side_radio.Text = "b_side_radio";
            // b_mid_radio
            this.b_mid_radio.Name = "b_mid_radio";
            this.b_mid_radio.Location = new System.Drawing.Point(162, 20);
            this.b_mid_radio.Size = new System.Drawing.Size(150, 20);
            this.b_mid_radio.Text = "b_mid_radio";
            // dist_left_txt_lbl2
            this.dist_left_txt_lbl2.Name = "dist_left_txt_lbl2";
            this.dist_left_txt_lbl2.Location = new System.Drawing.Point(6, 44);
            this.dist_left_txt_lbl2.Size = new System.Drawing.Size(150, 20);
            this.dist_left_txt_lbl2.Text = "dist_left_txt_lbl2";
            // dist_right_txt_lbl2
            this.dist_right_txt_lbl2.Name = "dist_right_txt_lbl2";
            this.dist_right_txt_lbl2.Location = new System.Drawing.Point(162, 44);
            this.dist_right_txt_lbl2.Size = new System.Drawing.Size(150, 20);
            this.dist_right_txt_lbl2.Text = "dist_right_txt_lbl2";
            // lbl17
            this.lbl17.Name = "lbl17";
            this.lbl17.Location = new System.Drawing.Point(6, 68);
            this.lbl17.Size = new System.Drawing.Size(150, 20);
            this.lbl17.Text = "lbl17";
            // b_left_tb
            this.b_left_tb.Name = "b_left_tb";
            this.b_left_tb.Location = new System.Drawing.Point(162, 68);
            this.b_left_tb.Size = new System.Drawing.Size(100, 20);
            // b_right_tb
            this.b_right_tb.Name = "b_right_tb";
            this.b_right_tb.Location = new System.Drawing.Point(6, 92);
            this.b_right_tb.Size = new System.Drawing.Size(100, 20);
            // b_width_lbl
            this.b_width_lbl.Name = "b_width_lbl";
            this.b_width_lbl.Location = new System.Drawing.Point(162, 92);
            this.b_width_lbl.Size = new System.Drawing.Size(150, 20);
            this.b_width_lbl.Text = "b_width_lbl";
            // is_lin3_radio
            this.is_lin3_radio.Name = "is_lin3_radio";
            this.is_lin3_radio.Location = new System.Drawing.Point(6, 116);
            this.is_lin3_radio.Size = new System.Drawing.Size(150, 20);
            this.is_lin3_radio.Text = "is_lin3_radio";
            // is_trav3_radio
            this.is_trav3_radio.Name = "is_trav3_radio";
            this.is_trav3_radio.Location = new System.Drawing.Point(162, 116);
            this.is_trav3_radio.Size = new System.Drawing.Size(150, 20);
            this.is_trav3_radio.Text = "is_trav3_radio";
            // is_step3_radio
            this.is_step3_radio.Name = "is_step3_radio";
            this.is_step3_radio.Location = new System.Drawing.Point(6, 140);
            this.is_step3_radio.Size = new System.Drawing.Size(150, 20);
            this.is_step3_radio.Text = "is_step3_radio";
            // b_bot_lbl
            this.b_bot_lbl.Name = "b_bot_lbl";
            this.b_bot_lbl.Location = new System.Drawing.Point(162, 140);
            this.b_bot_lbl.Size = new System.Drawing.Size(150, 20);
            this.b_bot_lbl.Text = "b_bot_lbl";
            // lbl18
            this.lbl18.Name = "lbl18";
            this.lbl18.Location = new System.Drawing.Point(6, 164);
            this.lbl18.Size = new System.Drawing.Size(150, 20);
            this.lbl18.Text = "lbl18";
            // b_bot_tb
            this.b_bot_tb.Name = "b_bot_tb";
            this.b_bot_tb.Location = new System.Drawing.Point(162, 164);
            this.b_bot_tb.Size = new System.Drawing.Size(100, 20);
            // b_height_lbl
            this.b_height_lbl.Name = "b_height_lbl";
            this.b_height_lbl.Location = new System.Drawing.Point(6, 188);
            this.b_height_lbl.Size = new System.Drawing.Size(150, 20);
            this.b_height_lbl.Text = "b_height_lbl";
            // gb51
            this.gb51.Name = "gb51";
            this.gb51.Location = new System.Drawing.Point(6, 226);
            this.gb51.Size = new System.Drawing.Size(320, 76);
            this.gb51.Text = "gb51";
            // arrive5_lbl
            this.arrive5_lbl.Name = "arrive5_lbl";
            this.arrive5_lbl.Location = new System.Drawing.Point(6, 20);
            this.arrive5_lbl.Size = new System.Drawing.Size(150, 20);
            this.arrive5_lbl.Text = "arrive5_lbl";
            // arrive_style5_cb
            this.arrive_style5_cb.Name = "arrive_style5_cb";
            this.arrive_style5_cb.Location = new System.Drawing.Point(162, 20);
            this.arrive_style5_cb.Size = new System.Drawing.Size(150, 21);
            // arrive_edit5_btn
            this.arrive_edit5_btn.Name = "arrive_edit5_btn";
            this.arrive_edit5_btn.Location = new System.Drawing.Point(6, 45);
            this.arrive_edit5_btn.Size = new System.Drawing.Size(75, 23);
            this.arrive_edit5_btn.Text = "arrive_edit5_btn";
            // gb50
            this.gb50.Name = "gb50";
            this.gb50.Location = new System.Drawing.Point(6, 306);
            this.gb50.Size = new System.Drawing.Size(320, 76);
            this.gb50.Text = "gb50";
            // depart5_lbl
            this.depart5_lbl.Name = "depart5_lbl";
            this.depart5_lbl.Location = new System.Drawing.Point(6, 20);
            this.depart5_lbl.Size = new System.Drawing.Size(150, 20);
            this.depart5_lbl.Text = "depart5_lbl";
            // depart_style5_cb
            this.depart_style5_cb.Name = "depart_style5_cb";
            this.depart_style5_cb.Location = new System.Drawing.Point(162, 20);
            this.depart_style5_cb.Size = new System.Drawing.Size(150, 21);
            // depart_edit5_btn
            this.depart_edit5_btn.Name = "depart_edit5_btn";
            this.depart_edit5_btn.Location = new System.Drawing.Point(6, 45);
            this.depart_edit5_btn.Size = new System.Drawing.Size(75, 23);
            this.depart_edit5_btn.Text = "depart_edit5_btn";
            // gb46
            this.gb46.Name = "gb46";
            this.gb46.Location = new System.Drawing.Point(6, 6);
            this.gb46.Size = new System.Drawing.Size(320, 168);
            this.gb46.Text = "gb46";
            // left_chk
            this.left_chk.Name = "left_chk";
            this.left_chk.Location = new System.Drawing.Point(6, 20);
            this.left_chk.Size = new System.Drawing.Size(150, 20);
            this.left_chk.Text = "left_chk";
            // counter_chk
            this.counter_chk.Name = "counter_chk";
            this.counter_chk.Location = new System.Drawing.Point(162, 20);
            this.counter_chk.Size = new System.Drawing.Size(150, 20);
            this.counter_chk.Text = "counter_chk";
            // right_chk
            this.right_chk.Name = "right_chk";
            this.right_chk.Location = new System.Drawing.Point(6, 44);
            this.right_chk.Size = new System.Drawing.Size(150, 20);
            this.right_chk.Text = "right_chk";
            // lbl15
            this.lbl15.Name = "lbl15";
            this.lbl15.Location = new System.Drawing.Point(162, 44);
            this.lbl15.Size = new System.Drawing.Size(150, 20);
            this.lbl15.Text = "lbl15";
            // lbl16
            this.lbl16.Name = "lbl16";
            this.lbl16.Location = new System.Drawing.Point(6, 68);
            this.lbl16.Size = new System.Drawing.Size(150, 20);
            this.lbl16.Text = "lbl16";
            // c_top_lbl
            this.c_top_lbl.Name = "c_top_lbl";
            this.c_top_lbl.Location = new System.Drawing.Point(162, 68);
            this.c_top_lbl.Size = new System.Drawing.Size(150, 20);
            this.c_top_lbl.Text = "c_top_lbl";
            // bot_txt_lbl
            this.bot_txt_lbl.Name = "bot_txt_lbl";
            this.bot_txt_lbl.Location = new System.Drawing.Point(6, 92);
            this.bot_txt_lbl.Size = new System.Drawing.Size(150, 20);
            this.bot_txt_lbl.Text = "bot_txt_lbl";
            // c_width_lbl
            this.c_width_lbl.Name = "c_width_lbl";
            this.c_width_lbl.Location = new System.Drawing.Point(162, 92);
            this.c_width_lbl.Size = new System.Drawing.Size(150, 20);
            this.c_width_lbl.Text = "c_width_lbl";
            // c_dist_lbl
            this.c_dist_lbl.Name = "c_dist_lbl";
            this.c_dist_lbl.Location = new System.Drawing.Point(6, 116);
            this.c_dist_lbl.Size = new System.Drawing.Size(150, 20);
            this.c_dist_lbl.Text = "c_dist_lbl";
            // c_top_tb
            this.c_top_tb.Name = "c_top_tb";
            this.c_top_tb.Location = new System.Drawing.Point(162, 116);
            this.c_top_tb.Size = new System.Drawing.Size(100, 20);
            // c_bot_tb
            this.c_bot_tb.Name = "c_bot_tb";
            this.c_bot_tb.Location = new System.Drawing.Point(6, 140);
            this.c_bot_tb.Size = new System.Drawing.Size(100, 20);
            // gb48
            this.gb48.Name = "gb48";
            this.gb48.Location = new System.Drawing.Point(6, 178);
            this.gb48.Size = new System.Drawing.Size(320, 76);
            this.gb48.Text = "gb48";
            // arrive6_lbl
            this.arrive6_lbl.Name = "arrive6_lbl";
            this.arrive6_lbl.Location = new System.Drawing.Point(6, 20);
            this.arrive6_lbl.Size = new System.Drawing.Size(150, 20);
            this.arrive6_lbl.Text = "arrive6_lbl";
            // arrive_style6_cb
            this.arrive_style6_cb.Name = "arrive_style6_cb";
            this.arrive_style6_cb.Location = new System.Drawing.Point(162, 20);
            this.arrive_style6_cb.Size = new System.Drawing.Size(150, 21);
            // arrive_edit6_btn
            this.arrive_edit6_btn.Name = "arrive_edit6_btn";
            this.arrive_edit6_btn.Location = new System.Drawing.Point(6, 45);
            this.arrive_edit6_btn.Size = new System.Drawing.Size(75, 23);
            this.arrive_edit6_btn.Text = "arrive_edit6_btn";
            // gb47
            this.gb47.Name = "gb47";
            this.gb47.Location = new System.Drawing.Point(6, 258);
            this.gb47.Size = new System.Drawing.Size(320, 76);
            this.gb47.Text = "gb47";
            // depart6_lbl
            this.depart6_lbl.Name = "depart6_lbl";
            this.depart6_lbl.Location = new System.Drawing.Point(6, 20);
            this.depart6_lbl.Size = new System.Drawing.Size(150, 20);
            this.depart6_lbl.Text = "depart6_lbl";
            // depart_style6_cb
            this.depart_style6_cb.Name = "depart_style6_cb";
            this.depart_style6_cb.Location = new System.Drawing.Point(162, 20);
            this.depart_style6_cb.Size = new System.Drawing.Size(150, 21);
            // depart_edit6_btn
            this.depart_edit6_btn.Name = "depart_edit6_btn";
            this.depart_edit6_btn.Location = new System.Drawing.Point(6, 45);
            this.depart_edit6_btn.Size = new System.Drawing.Size(75, 23);
            this.depart_edit6_btn.Text = "depart_edit6_btn";
            // flowLayoutPanel1
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 2454);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(332, 290);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.AutoSize = true;
            // main_spiral_prop_panel
            this.main_spiral_prop_panel.Name = "main_spiral_prop_panel";
            this.main_spiral_prop_panel.Location = new System.Drawing.Point(6, 6);
            this.main_spiral_prop_panel.Size = new System.Drawing.Size(332, 202);
            // dir3_lbl
            this.dir3_lbl.Name = "dir3_lbl";
            this.dir3_lbl.Location = new System.Drawing.Point(6, 6);
            this.dir3_lbl.Size = new System.Drawing.Size(150, 20);
            this.dir3_lbl.Text = "dir3_lbl";
            // width3_lbl
            this.width3_lbl.Name = "width3_lbl";
            this.width3_lbl.Location = new System.Drawing.Point(162, 6);
            this.width3_lbl.Size = new System.Drawing.Size(150, 20);
            this.width3_lbl.Text = "width3_lbl";
            // rc2_lbl
            this.rc2_lbl.Name = "rc2_lbl";
            this.rc2_lbl.Location = new System.Drawing.Point(6, 30);
            this.rc2_lbl.Size = new System.Drawing.Size(150, 20);
            this.rc2_lbl.Text = "rc2_lbl";
            // dir3_tb
            this.dir3_tb.Name = "dir3_tb";
            this.dir3_tb.Location = new System.Drawing.Point(162, 30);
            this.dir3_tb.Size = new System.Drawing.Size(100, 20);
            // width3_tb
            this.width3_tb.Name = "width3_tb";
            this.width3_tb.Location = new System.Drawing.Point(6, 54);
            this.width3_tb.Size = new System.Drawing.Size(100, 20);
            // rc2_tb
            this.rc2_tb.Name = "rc2_tb";
            this.rc2_tb.Location = new System.Drawing.Point(162, 54);
            this.rc2_tb.Size = new System.Drawing.Size(100, 20);
            // height4_tb
            this.height4_tb.Name = "height4_tb";
            this.height4_tb.Location = new System.Drawing.Point(6, 78);
            this.height4_tb.Size = new System.Drawing.Size(100, 20);
            // abs3_lbl
            this.abs3_lbl.Name = "abs3_lbl";
            this.abs3_lbl.Location = new System.Drawing.Point(162, 78);
            this.abs3_lbl.Size = new System.Drawing.Size(150, 20);
            this.abs3_lbl.Text = "abs3_lbl";
            // h_abs3_lbl
            this.h_abs3_lbl.Name = "h_abs3_lbl";
            this.h_abs3_lbl.Location = new System.Drawing.Point(6, 102);
            this.h_abs3_lbl.Size = new System.Drawing.Size(150, 20);
            this.h_abs3_lbl.Text = "h_abs3_lbl";
            // start4_lbl
            this.start4_lbl.Name = "start4_lbl";
            this.start4_lbl.Location = new System.Drawing.Point(162, 102);
            this.start4_lbl.Size = new System.Drawing.Size(150, 20);
            this.start4_lbl.Text = "start4_lbl";
            // end4_lbl
            this.end4_lbl.Name = "end4_lbl";
            this.end4_lbl.Location = new System.Drawing.Point(6, 126);
            this.end4_lbl.Size = new System.Drawing.Size(150, 20);
            this.end4_lbl.Text = "end4_lbl";
            // start_is_s4_radio
            this.start_is_s4_radio.Name = "start_is_s4_radio";
            this.start_is_s4_radio.Location = new System.Drawing.Point(162, 126);
            this.start_is_s4_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_s4_radio.Text = "start_is_s4_radio";
            // start_is_a4_radio
            this.start_is_a4_radio.Name = "start_is_a4_radio";
            this.start_is_a4_radio.Location = new System.Drawing.Point(6, 150);
            this.start_is_a4_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_a4_radio.Text = "start_is_a4_radio";
            // end_is_s4_radio
            this.end_is_s4_radio.Name = "end_is_s4_radio";
            this.end_is_s4_radio.Location = new System.Drawing.Point(162, 150);
            this.end_is_s4_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_s4_radio.Text = "end_is_s4_radio";
            // end_is_a4_radio
            this.end_is_a4_radio.Name = "end_is_a4_radio";
            this.end_is_a4_radio.Location = new System.Drawing.Point(6, 174);
            this.end_is_a4_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_a4_radio.Text = "end_is_a4_radio";
            // main_spindle_prop_panel
            this.main_spindle_prop_panel.Name = "main_spindle_prop_panel";
            this.main_spindle_prop_panel.Location = new System.Drawing.Point(6, 212);
            this.main_spindle_prop_panel.Size = new System.Drawing.Size(332, 226);
            // dir2_lbl
            this.dir2_lbl.Name = "dir2_lbl";
            this.dir2_lbl.Location = new System.Drawing.Point(6, 6);
            this.dir2_lbl.Size = new System.Drawing.Size(150, 20);
            this.dir2_lbl.Text = "dir2_lbl";
            // radius_lbl
            this.radius_lbl.Name = "radius_lbl";
            this.radius_lbl.Location = new System.Drawing.Point(162, 6);
            this.radius_lbl.Size = new System.Drawing.Size(150, 20);
            this.radius_lbl.Text = "radius_lbl";
            // spd_step_lbl
            this.spd_step_lbl.Name = "spd_step_lbl";
            this.spd_step_lbl.Location = new System.Drawing.Point(6, 30);
            this.spd_step_lbl.Size = new System.Drawing.Size(150, 20);
            this.spd_step_lbl.Text = "spd_step_lbl";
            // dir2_tb
            this.dir2_tb.Name = "dir2_tb";
            this.dir2_tb.Location = new System.Drawing.Point(162, 30);
            this.dir2_tb.Size = new System.Drawing.Size(100, 20);
            // radius_tb
            this.radius_tb.Name = "radius_tb";
            this.radius_tb.Location = new System.Drawing.Point(6, 54);
            this.radius_tb.Size = new System.Drawing.Size(100, 20);
            // spd_step_tb
            this.spd_step_tb.Name = "spd_step_tb";
            this.spd_step_tb.Location = new System.Drawing.Point(162, 54);
            this.spd_step_tb.Size = new System.Drawing.Size(100, 20);
            // height3_tb
            this.height3_tb.Name = "height3_tb";
            this.height3_tb.Location = new System.Drawing.Point(6, 78);
            this.height3_tb.Size = new System.Drawing.Size(100, 20);
            // abs2_lbl
            this.abs2_lbl.Name = "abs2_lbl";
            this.abs2_lbl.Location = new System.Drawing.Point(162, 78);
            this.abs2_lbl.Size = new System.Drawing.Size(150, 20);
            this.abs2_lbl.Text = "abs2_lbl";
            // h_abs2_lbl
            this.h_abs2_lbl.Name = "h_abs2_lbl";
            this.h_abs2_lbl.Location = new System.Drawing.Point(6, 102);
            this.h_abs2_lbl.Size = new System.Drawing.Size(150, 20);
            this.h_abs2_lbl.Text = "h_abs2_lbl";
            // step_lbl
            this.step_lbl.Name = "step_lbl";
            this.step_lbl.Location = new System.Drawing.Point(162, 102);
            this.step_lbl.Size = new System.Drawing.Size(150, 20);
            this.step_lbl.Text = "step_lbl";
            // is_fix_radio
            this.is_fix_radio.Name = "is_fix_radio";
            this.is_fix_radio.Location = new System.Drawing.Point(6, 126);
            this.is_fix_radio.Size = new System.Drawing.Size(150, 20);
            this.is_fix_radio.Text = "is_fix_radio";
            // is_over_radio
            this.is_over_radio.Name = "is_over_radio";
            this.is_over_radio.Location = new System.Drawing.Point(162, 126);
            this.is_over_radio.Size = new System.Drawing.Size(150, 20);
            this.is_over_radio.Text = "is_over_radio";
            // start3_lbl
            this.start3_lbl.Name = "start3_lbl";
            this.start3_lbl.Location = new System.Drawing.Point(6, 150);
            this.start3_lbl.Size = new System.Drawing.Size(150, 20);
            this.start3_lbl.Text = "start3_lbl";
            // end3_lbl
            this.end3_lbl.Name = "end3_lbl";
            this.end3_lbl.Location = new System.Drawing.Point(162, 150);
            this.end3_lbl.Size = new System.Drawing.Size(150, 20);
            this.end3_lbl.Text = "end3_lbl";
            // start_is_s3_radio
            this.start_is_s3_radio.Name = "start_is_s3_radio";
            this.start_is_s3_radio.Location = new System.Drawing.Point(6, 174);
            this.start_is_s3_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_s3_radio.Text = "start_is_s3_radio";
            // start_is_a3_radio
            this.start_is_a3_radio.Name = "start_is_a3_radio";
            this.start_is_a3_radio.Location = new System.Drawing.Point(162, 174);
            this.start_is_a3_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_a3_radio.Text = "start_is_a3_radio";
            // end_is_s3_radio
            this.end_is_s3_radio.Name = "end_is_s3_radio";
            this.end_is_s3_radio.Location = new System.Drawing.Point(6, 198);
            this.end_is_s3_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_s3_radio.Text = "end_is_s3_radio";
            // end_is_a3_radio
            this.end_is_a3_radio.Name = "end_is_a3_radio";
            this.end_is_a3_radio.Location = new System.Drawing.Point(162, 198);
            this.end_is_a3_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_a3_radio.Text = "end_is_a3_radio";
            // main_course_prop_panel
            this.main_course_prop_panel.Name = "main_course_prop_panel";
            this.main_course_prop_panel.Location = new System.Drawing.Point(6, 442);
            this.main_course_prop_panel.Size = new System.Drawing.Size(332, 184);
            // dir_lbl
            this.dir_lbl.Name = "dir_lbl";
            this.dir_lbl.Location = new System.Drawing.Point(6, 6);
            this.dir_lbl.Size = new System.Drawing.Size(150, 20);
            this.dir_lbl.Text = "dir_lbl";
            // height_btn
            this.height_btn.Name = "height_btn";
            this.height_btn.Location = new System.Drawing.Point(162, 6);
            this.height_btn.Size = new System.Drawing.Size(75, 23);
            this.height_btn.Text = "height_btn";
            // dir_tb
            this.dir_tb.Name = "dir_tb";
            this.dir_tb.Location = new System.Drawing.Point(6, 33);
            this.dir_tb.Size = new System.Drawing.Size(100, 20);
            // height2_tb
            this.height2_tb.Name = "height2_tb";
            this.height2_tb.Location = new System.Drawing.Point(162, 33);
            this.height2_tb.Size = new System.Drawing.Size(100, 20);
            // abs_lbl
            this.abs_lbl.Name = "abs_lbl";
            this.abs_lbl.Location = new System.Drawing.Point(6, 57);
            this.abs_lbl.Size = new System.Drawing.Size(150, 20);
            this.abs_lbl.Text = "abs_lbl";
            // h_abs_lbl
            this.h_abs_lbl.Name = "h_abs_lbl";
            this.h_abs_lbl.Location = new System.Drawing.Point(162, 57);
            this.h_abs_lbl.Size = new System.Drawing.Size(150, 20);
            this.h_abs_lbl.Text = "h_abs_lbl";
            // start2_lbl
            this.start2_lbl.Name = "start2_lbl";
            this.start2_lbl.Location = new System.Drawing.Point(6, 81);
            this.start2_lbl.Size = new System.Drawing.Size(150, 20);
            this.start2_lbl.Text = "start2_lbl";
            // end2_lbl
            this.end2_lbl.Name = "end2_lbl";
            this.end2_lbl.Location = new System.Drawing.Point(162, 81);
            this.end2_lbl.Size = new System.Drawing.Size(150, 20);
            this.end2_lbl.Text = "end2_lbl";
            // start_is_s2_radio
            this.start_is_s2_radio.Name = "start_is_s2_radio";
            this.start_is_s2_radio.Location = new System.Drawing.Point(6, 105);
            this.start_is_s2_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_s2_radio.Text = "start_is_s2_radio";
            // start_is_a2_radio
            this.start_is_a2_radio.Name = "start_is_a2_radio";
            this.start_is_a2_radio.Location = new System.Drawing.Point(162, 105);
            this.start_is_a2_radio.Size = new System.Drawing.Size(150, 20);
            this.start_is_a2_radio.Text = "start_is_a2_radio";
            // end_is_s2_radio
            this.end_is_s2_radio.Name = "end_is_s2_radio";
            this.end_is_s2_radio.Location = new System.Drawing.Point(6, 129);
            this.end_is_s2_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_s2_radio.Text = "end_is_s2_radio";
            // end_is_a2_radio
            this.end_is_a2_radio.Name = "end_is_a2_radio";
            this.end_is_a2_radio.Location = new System.Drawing.Point(162, 129);
            this.end_is_a2_radio.Size = new System.Drawing.Size(150, 20);
            this.end_is_a2_radio.Text = "end_is_a2_radio";
            // flowLayoutPanel2
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Location = new System.Drawing.Point(6, 2748);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(332, 415);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.WrapContents = false;
            this.flowLayoutPanel2.AutoSize = true;
            // contextMenu
            this.contextMenu.Name = "contextMenu";
            // add_context_item
            this.add_context_item.Name = "add_context_item";
            this.contextMenu.Items.Add(this.add_context_item);
            // rem_context_item
            this.rem_context_item.Name = "rem_context_item";
            this.contextMenu.Items.Add(this.rem_context_item);
            // panel1
            this.panel1.Name = "panel1";
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Size = new System.Drawing.Size(332, 14);
            // panel2
            this.panel2.Name = "panel2";
            this.panel2.Location = new System.Drawing.Point(6, 24);
            this.panel2.Size = new System.Drawing.Size(332, 14);
            // panel3
            this.panel3.Name = "panel3";
            this.panel3.Location = new System.Drawing.Point(6, 42);
            this.panel3.Size = new System.Drawing.Size(332, 37);
            // height2_btn
            this.height2_btn.Name = "height2_btn";
            this.height2_btn.Location = new System.Drawing.Point(6, 153);
            this.height2_btn.Size = new System.Drawing.Size(75, 23);
            this.height2_btn.Text = "height2_btn";
            // height3_btn
            this.height3_btn.Name = "height3_btn";
            this.height3_btn.Location = new System.Drawing.Point(6, 6);
            this.height3_btn.Size = new System.Drawing.Size(75, 23);
            this.height3_btn.Text = "height3_btn";
            // panel5
            this.panel5.Name = "panel5";
            this.panel5.Location = new System.Drawing.Point(6, 83);
            this.panel5.Size = new System.Drawing.Size(332, 34);
            // stepnbr_msg_lbl
            this.stepnbr_msg_lbl.Name = "stepnbr_msg_lbl";
            this.stepnbr_msg_lbl.Location = new System.Drawing.Point(6, 6);
            this.stepnbr_msg_lbl.Size = new System.Drawing.Size(150, 20);
            this.stepnbr_msg_lbl.Text = "stepnbr_msg_lbl";
            // stepnbr_mod_pb
            this.stepnbr_mod_pb.Name = "stepnbr_mod_pb";
            this.stepnbr_mod_pb.Location = new System.Drawing.Point(162, 6);
            this.stepnbr_mod_pb.Size = new System.Drawing.Size(16, 16);
            // panel7
            this.panel7.Name = "panel7";
            this.panel7.Location = new System.Drawing.Point(6, 121);
            this.panel7.Size = new System.Drawing.Size(332, 14);
            // panel6
            this.panel6.Name = "panel6";
            this.panel6.Location = new System.Drawing.Point(6, 139);
            this.panel6.Size = new System.Drawing.Size(332, 14);
            // panel8
            this.panel8.Name = "panel8";
            this.panel8.Location = new System.Drawing.Point(6, 157);
            this.panel8.Size = new System.Drawing.Size(332, 14);
            // segm_lst_dgv
            this.segm_lst_dgv.Name = "segm_lst_dgv";
            this.segm_lst_dgv.Location = new System.Drawing.Point(6, 285);
            this.segm_lst_dgv.Size = new System.Drawing.Size(300, 120);
            // landing_lst_dgv
            this.landing_lst_dgv.Name = "landing_lst_dgv";
            this.landing_lst_dgv.Location = new System.Drawing.Point(6, 132);
            this.landing_lst_dgv.Size = new System.Drawing.Size(300, 120);
            // landing_lst2_dgv
            this.landing_lst2_dgv.Name = "landing_lst2_dgv";
            this.landing_lst2_dgv.Location = new System.Drawing.Point(6, 84);
            this.landing_lst2_dgv.Size = new System.Drawing.Size(300, 120);
            // landing_lst3_dgv
            this.landing_lst3_dgv.Name = "landing_lst3_dgv";
            this.landing_lst3_dgv.Location = new System.Drawing.Point(6, 105);
            this.landing_lst3_dgv.Size = new System.Drawing.Size(300, 120);
            // The lists show what the dialog writes into them (UpdateLine): the flights (number,
            // type, direction, side, height, absolute height, start and end step), a flight's
            // segments (number, width, length, inside/outside, side) and its landings (number,
            // width, depth, height; angle and direction for spiral and spindle flights).
            object[][] lists =
            {
                new object[] { this.c_lst_dgv, "Nr", QuavaNorSharp.Controls.CplDataGridView.DataType.kInt, "Typ", null, "Richtung", QuavaNorSharp.Controls.CplDataGridView.DataType.kAngle, "Seite", null, "Höhe", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat, "Höhe abs.", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat, "Start", null, "Ende", null },
                new object[] { this.segm_lst_dgv, "Nr", QuavaNorSharp.Controls.CplDataGridView.DataType.kInt, "Breite", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat, "Länge", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat, "I/A", null, "L/R", null },
                new object[] { this.landing_lst_dgv, "Nr", QuavaNorSharp.Controls.CplDataGridView.DataType.kInt, "Breite", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat, "Tiefe", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat, "Höhe", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat },
                new object[] { this.landing_lst2_dgv, "Nr", QuavaNorSharp.Controls.CplDataGridView.DataType.kInt, "Winkel", QuavaNorSharp.Controls.CplDataGridView.DataType.kAngle, "Richtung", QuavaNorSharp.Controls.CplDataGridView.DataType.kAngle, "Höhe", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat },
                new object[] { this.landing_lst3_dgv, "Nr", QuavaNorSharp.Controls.CplDataGridView.DataType.kInt, "Winkel", QuavaNorSharp.Controls.CplDataGridView.DataType.kAngle, "Richtung", QuavaNorSharp.Controls.CplDataGridView.DataType.kAngle, "Höhe", QuavaNorSharp.Controls.CplDataGridView.DataType.kFloat },
            };
            foreach (object[] list in lists)
            {
                QuavaNorSharp.Controls.CplDataGridView dgv = (QuavaNorSharp.Controls.CplDataGridView)list[0];
                dgv.AllowUserToAddRows = false;
                dgv.ReadOnly = true;
                for (int i = 1; i + 1 < list.Length; i += 2)
                    dgv.InsertColumn((string)list[i], 50, QuavaNorSharp.Controls.CplDataGridView.ColumnType.kTextbox, null, new QuavaNorSharp.Controls.CplColumnProp { type = (QuavaNorSharp.Controls.CplDataGridView.DataType?)list[i + 1] ?? QuavaNorSharp.Controls.CplDataGridView.DataType.kString });
            }
            // panel9
            this.panel9.Name = "panel9";
            this.panel9.Location = new System.Drawing.Point(6, 554);
            this.panel9.Size = new System.Drawing.Size(332, 34);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(6, 6);
            this.label3.Size = new System.Drawing.Size(150, 20);
            this.label3.Text = "label3";
            // panel10
            this.panel10.Name = "panel10";
            this.panel10.Location = new System.Drawing.Point(6, 592);
            this.panel10.Size = new System.Drawing.Size(332, 58);
            // arr_wall_radio
            this.arr_wall_radio.Name = "arr_wall_radio";
            this.arr_wall_radio.Location = new System.Drawing.Point(6, 6);
            this.arr_wall_radio.Size = new System.Drawing.Size(150, 20);
            this.arr_wall_radio.Text = "arr_wall_radio";
            // arr_landing_radio
            this.arr_landing_radio.Name = "arr_landing_radio";
            this.arr_landing_radio.Location = new System.Drawing.Point(162, 6);
            this.arr_landing_radio.Size = new System.Drawing.Size(150, 20);
            this.arr_landing_radio.Text = "arr_landing_radio";
            // arr_platform_radio
            this.arr_platform_radio.Name = "arr_platform_radio";
            this.arr_platform_radio.Location = new System.Drawing.Point(6, 30);
            this.arr_platform_radio.Size = new System.Drawing.Size(150, 20);
            this.arr_platform_radio.Text = "arr_platform_radio";
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(162, 30);
            this.label2.Size = new System.Drawing.Size(150, 20);
            this.label2.Text = "label2";
            // panel11
            this.panel11.Name = "panel11";
            this.panel11.Location = new System.Drawing.Point(6, 175);
            this.panel11.Size = new System.Drawing.Size(332, 14);
            // panel13
            this.panel13.Name = "panel13";
            this.panel13.Location = new System.Drawing.Point(6, 193);
            this.panel13.Size = new System.Drawing.Size(332, 14);
            // panel12
            this.panel12.Name = "panel12";
            this.panel12.Location = new System.Drawing.Point(6, 211);
            this.panel12.Size = new System.Drawing.Size(332, 14);
            // panel15
            this.panel15.Name = "panel15";
            this.panel15.Location = new System.Drawing.Point(6, 229);
            this.panel15.Size = new System.Drawing.Size(332, 14);
            // panel14
            this.panel14.Name = "panel14";
            this.panel14.Location = new System.Drawing.Point(6, 247);
            this.panel14.Size = new System.Drawing.Size(332, 14);
            // panel17
            this.panel17.Name = "panel17";
            this.panel17.Location = new System.Drawing.Point(6, 265);
            this.panel17.Size = new System.Drawing.Size(332, 14);
            // panel16
            this.panel16.Name = "panel16";
            this.panel16.Location = new System.Drawing.Point(6, 283);
            this.panel16.Size = new System.Drawing.Size(332, 14);
            // first5_btn
            this.first5_btn.Name = "first5_btn";
            this.first5_btn.Location = new System.Drawing.Point(6, 301);
            this.first5_btn.Size = new System.Drawing.Size(75, 23);
            this.first5_btn.Text = "first5_btn";
            // prev5_btn
            this.prev5_btn.Name = "prev5_btn";
            this.prev5_btn.Location = new System.Drawing.Point(162, 301);
            this.prev5_btn.Size = new System.Drawing.Size(75, 23);
            this.prev5_btn.Text = "prev5_btn";
            // next5_btn
            this.next5_btn.Name = "next5_btn";
            this.next5_btn.Location = new System.Drawing.Point(6, 328);
            this.next5_btn.Size = new System.Drawing.Size(75, 23);
            this.next5_btn.Text = "next5_btn";
            // last5_btn
            this.last5_btn.Name = "last5_btn";
            this.last5_btn.Location = new System.Drawing.Point(162, 328);
            this.last5_btn.Size = new System.Drawing.Size(75, 23);
            this.last5_btn.Text = "last5_btn";
            // panel18
            this.panel18.Name = "panel18";
            this.panel18.Location = new System.Drawing.Point(6, 355);
            this.panel18.Size = new System.Drawing.Size(332, 34);
            // l_dist_lbl
            this.l_dist_lbl.Name = "l_dist_lbl";
            this.l_dist_lbl.Location = new System.Drawing.Point(6, 6);
            this.l_dist_lbl.Size = new System.Drawing.Size(150, 20);
            this.l_dist_lbl.Text = "l_dist_lbl";
            // lbl19_1
            this.lbl19_1.Name = "lbl19_1";
            this.lbl19_1.Location = new System.Drawing.Point(162, 6);
            this.lbl19_1.Size = new System.Drawing.Size(150, 20);
            this.lbl19_1.Text = "lbl19_1";
            // groupBox2
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Location = new System.Drawing.Point(6, 87);
            this.groupBox2.Size = new System.Drawing.Size(320, 48);
            this.groupBox2.Text = "groupBox2";
            // is_steps_dim_chk
            this.is_steps_dim_chk.Name = "is_steps_dim_chk";
            this.is_steps_dim_chk.Location = new System.Drawing.Point(6, 20);
            this.is_steps_dim_chk.Size = new System.Drawing.Size(150, 20);
            this.is_steps_dim_chk.Text = "is_steps_dim_chk";
            // groupBox1
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Location = new System.Drawing.Point(6, 139);
            this.groupBox1.Size = new System.Drawing.Size(320, 48);
            this.groupBox1.Text = "groupBox1";
            // is_steps_label_chk
            this.is_steps_label_chk.Name = "is_steps_label_chk";
            this.is_steps_label_chk.Location = new System.Drawing.Point(6, 20);
            this.is_steps_label_chk.Size = new System.Drawing.Size(150, 20);
            this.is_steps_label_chk.Text = "is_steps_label_chk";
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(162, 20);
            this.label4.Size = new System.Drawing.Size(150, 20);
            this.label4.Text = "label4";
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(6, 638);
            this.label5.Size = new System.Drawing.Size(150, 20);
            this.label5.Text = "label5";
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(6, 1088);
            this.label6.Size = new System.Drawing.Size(150, 20);
            this.label6.Text = "label6";
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(6, 191);
            this.label7.Size = new System.Drawing.Size(150, 20);
            this.label7.Text = "label7";
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(162, 60);
            this.label8.Size = new System.Drawing.Size(150, 20);
            this.label8.Text = "label8";
            // panel19
            this.panel19.Name = "panel19";
            this.panel19.Location = new System.Drawing.Point(6, 393);
            this.panel19.Size = new System.Drawing.Size(332, 14);
            // gb58
            this.gb58.Name = "gb58";
            this.gb58.Location = new System.Drawing.Point(6, 87);
            this.gb58.Size = new System.Drawing.Size(320, 48);
            this.gb58.Text = "gb58";
            // is_step_label_chk2
            this.is_step_label_chk2.Name = "is_step_label_chk2";
            this.is_step_label_chk2.Location = new System.Drawing.Point(6, 20);
            this.is_step_label_chk2.Size = new System.Drawing.Size(150, 20);
            this.is_step_label_chk2.Text = "is_step_label_chk2";
            // folder_lbl
            this.folder_lbl.Name = "folder_lbl";
            this.folder_lbl.Location = new System.Drawing.Point(162, 149);
            this.folder_lbl.Size = new System.Drawing.Size(150, 20);
            this.folder_lbl.Text = "folder_lbl";
            // name_lbl
            this.name_lbl.Name = "name_lbl";
            this.name_lbl.Location = new System.Drawing.Point(6, 176);
            this.name_lbl.Size = new System.Drawing.Size(150, 20);
            // orderBtn
            this.orderBtn.Name = "orderBtn";
            this.orderBtn.Location = new System.Drawing.Point(162, 176);
            this.orderBtn.Size = new System.Drawing.Size(75, 23);
            this.orderBtn.Text = "orderBtn";
            this.img_dp.Location = new System.Drawing.Point(12, 12);
            this.img_dp.Size = new System.Drawing.Size(560, 560);
            this.TabCtrl.Location = new System.Drawing.Point(580, 12);
            this.TabCtrl.Size = new System.Drawing.Size(380, 600);
            this.obj_label_lbl.Location = new System.Drawing.Point(12, 620);
            this.obj_label_lbl.Size = new System.Drawing.Size(560, 20);
            this.view_NW_radio.Location = new System.Drawing.Point(12, 580);
            this.view_NW_radio.Size = new System.Drawing.Size(54, 30);
            this.view_NW_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_NE_radio.Location = new System.Drawing.Point(68, 580);
            this.view_NE_radio.Size = new System.Drawing.Size(54, 30);
            this.view_NE_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_SE_radio.Location = new System.Drawing.Point(124, 580);
            this.view_SE_radio.Size = new System.Drawing.Size(54, 30);
            this.view_SE_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_E_radio.Location = new System.Drawing.Point(180, 580);
            this.view_E_radio.Size = new System.Drawing.Size(54, 30);
            this.view_E_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_S_radio.Location = new System.Drawing.Point(236, 580);
            this.view_S_radio.Size = new System.Drawing.Size(54, 30);
            this.view_S_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_N_radio.Location = new System.Drawing.Point(292, 580);
            this.view_N_radio.Size = new System.Drawing.Size(54, 30);
            this.view_N_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_SW_radio.Location = new System.Drawing.Point(348, 580);
            this.view_SW_radio.Size = new System.Drawing.Size(54, 30);
            this.view_SW_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_W_radio.Location = new System.Drawing.Point(404, 580);
            this.view_W_radio.Size = new System.Drawing.Size(54, 30);
            this.view_W_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view0_radio.Location = new System.Drawing.Point(460, 580);
            this.view0_radio.Size = new System.Drawing.Size(54, 30);
            this.view0_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.view_CS_radio.Location = new System.Drawing.Point(516, 580);
            this.view_CS_radio.Size = new System.Drawing.Size(54, 30);
            this.view_CS_radio.Appearance = System.Windows.Forms.Appearance.Button;
            this.c_lst_dgv.ContextMenuStrip = this.contextMenu;
            this.cplFlowLayoutForPopup2.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.view_NW_radio);
            this.Controls.Add(this.view_NE_radio);
            this.Controls.Add(this.view_SE_radio);
            this.Controls.Add(this.view_E_radio);
            this.Controls.Add(this.view_S_radio);
            this.Controls.Add(this.view_N_radio);
            this.Controls.Add(this.view_SW_radio);
            this.Controls.Add(this.view_W_radio);
            this.Controls.Add(this.view0_radio);
            this.Controls.Add(this.view_CS_radio);
            this.Controls.Add(this.obj_label_lbl);
            this.Controls.Add(this.TabCtrl);
            this.TabCtrl.Controls.Add(this.preset_tab);
            this.TabCtrl.Controls.Add(this.course_tab);
            this.TabCtrl.Controls.Add(this.distort_tab);
            this.TabCtrl.Controls.Add(this.step_tab);
            this.TabCtrl.Controls.Add(this.beam_tab);
            this.TabCtrl.Controls.Add(this.admin_tab);
            this.TabCtrl.Controls.Add(this.output_tab);
            this.preset_tab.Controls.Add(this.cplFlowLayoutForPopup1);
            this.course_tab.Controls.Add(this.cplFlowLayoutForPopup2);
            this.beam_tab.Controls.Add(this.cplFlowLayoutForPopup3);
            this.output_tab.Controls.Add(this.cplFlowLayoutForPopup4);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_course_mp);
            this.preset_course_mp.InternalGroupBox.Controls.Add(this.gb1);
            this.gb1.Controls.Add(this.end_is_s_radio);
            this.gb1.Controls.Add(this.end_is_a_radio);
            this.gb1.Controls.Add(this.height_lbl);
            this.gb1.Controls.Add(this.height_tb);
            this.gb1.Controls.Add(this.len_lbl);
            this.gb1.Controls.Add(this.len_tb);
            this.gb1.Controls.Add(this.width_lbl);
            this.gb1.Controls.Add(this.width_tb);
            this.gb1.Controls.Add(this.start_lbl);
            this.gb1.Controls.Add(this.start_is_s_radio);
            this.gb1.Controls.Add(this.start_is_a_radio);
            this.gb1.Controls.Add(this.end_lbl);
            this.preset_course_mp.InternalGroupBox.Controls.Add(this.gb2);
            this.gb2.Controls.Add(this.r_lbl);
            this.gb2.Controls.Add(this.wl_r_tb);
            this.gb2.Controls.Add(this.d_lbl);
            this.gb2.Controls.Add(this.wl_d_tb);
            this.gb2.Controls.Add(this.is_rel_i_radio);
            this.gb2.Controls.Add(this.is_rel_a_radio);
            this.gb2.Controls.Add(this.is_rel_hr_chk);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_step_mp);
            this.preset_step_mp.InternalGroupBox.Controls.Add(this.gb3);
            this.gb3.Controls.Add(this.v_lbl);
            this.gb3.Controls.Add(this.min_lbl);
            this.gb3.Controls.Add(this.max_lbl);
            this.gb3.Controls.Add(this.val_lbl);
            this.gb3.Controls.Add(this.val_tb);
            this.gb3.Controls.Add(this.val_min_tb);
            this.gb3.Controls.Add(this.val_max_tb);
            this.preset_step_mp.InternalGroupBox.Controls.Add(this.gb4);
            this.gb4.Controls.Add(this.a_lbl);
            this.gb4.Controls.Add(this.a_tb);
            this.gb4.Controls.Add(this.a_min_step_tb);
            this.gb4.Controls.Add(this.a_max_tb);
            this.gb4.Controls.Add(this.is_a_fix_chk);
            this.gb4.Controls.Add(this.a_fix_tb);
            this.gb4.Controls.Add(this.u_lbl);
            this.gb4.Controls.Add(this.u_tb);
            this.gb4.Controls.Add(this.a_thick_lbl);
            this.gb4.Controls.Add(this.a_thick_tb);
            this.preset_step_mp.InternalGroupBox.Controls.Add(this.gb5);
            this.gb5.Controls.Add(this.s_lbl);
            this.gb5.Controls.Add(this.s_tb);
            this.gb5.Controls.Add(this.s_min_tb);
            this.gb5.Controls.Add(this.s_max_tb);
            this.gb5.Controls.Add(this.is_thick_chk);
            this.gb5.Controls.Add(this.s_thick_tb);
            this.gb5.Controls.Add(this.is_s_back_radio);
            this.gb5.Controls.Add(this.is_s_inter_radio);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_distort_mp);
            this.preset_distort_mp.InternalGroupBox.Controls.Add(this.gb6);
            this.gb6.Controls.Add(this.radius_txt_lbl);
            this.gb6.Controls.Add(this.stairwell_distort_tb);
            this.gb6.Controls.Add(this.a_min_distort_lbl);
            this.gb6.Controls.Add(this.a_min_distort_tb);
            this.preset_distort_mp.InternalGroupBox.Controls.Add(this.gb7);
            this.gb7.Controls.Add(this.method_radial_radio);
            this.gb7.Controls.Add(this.method_batch_radio);
            this.gb7.Controls.Add(this.method_trapez_radio);
            this.gb7.Controls.Add(this.method_angle_radio);
            this.gb7.Controls.Add(this.method_arc_radio);
            this.gb7.Controls.Add(this.method_evolute_radio);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_spiral_mp);
            this.preset_spiral_mp.InternalGroupBox.Controls.Add(this.gb8);
            this.gb8.Controls.Add(this.right_radio);
            this.gb8.Controls.Add(this.left_radio);
            this.gb8.Controls.Add(this.rc_lbl);
            this.gb8.Controls.Add(this.rc_tb);
            this.gb8.Controls.Add(this.a_min_spiral_lbl);
            this.gb8.Controls.Add(this.a_min_spiral_tb);
            this.gb8.Controls.Add(this.ang_lbl);
            this.gb8.Controls.Add(this.ang_tb);
            this.gb8.Controls.Add(this.direction_lbl);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_platform_mp);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_string_chk_mp);
            this.preset_string_chk_mp.InternalGroupBox.Controls.Add(this.gb12);
            this.gb12.Controls.Add(this.width_string_lbl);
            this.gb12.Controls.Add(this.width_string_tb);
            this.gb12.Controls.Add(this.dist_string_lbl);
            this.gb12.Controls.Add(this.dist_string_tb);
            this.gb12.Controls.Add(this.top_string_lbl);
            this.gb12.Controls.Add(this.top_string_tb);
            this.gb12.Controls.Add(this.bot_string_tb);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_girder_chk_mp);
            this.preset_girder_chk_mp.InternalGroupBox.Controls.Add(this.gb13);
            this.gb13.Controls.Add(this.height_girder_lbl);
            this.gb13.Controls.Add(this.height_girder_tb);
            this.gb13.Controls.Add(this.is_step_radio);
            this.gb13.Controls.Add(this.is_lin_radio);
            this.gb13.Controls.Add(this.is_trav_radio);
            this.gb13.Controls.Add(this.bot_girder_lbl);
            this.gb13.Controls.Add(this.bot_girder_tb);
            this.gb13.Controls.Add(this.dist_right_txt_lbl);
            this.gb13.Controls.Add(this.dist_right_tb);
            this.gb13.Controls.Add(this.is_side_radio);
            this.gb13.Controls.Add(this.is_mid_radio);
            this.gb13.Controls.Add(this.dist_left_txt_lbl);
            this.gb13.Controls.Add(this.dist_left_tb);
            this.gb13.Controls.Add(this.width_girder_lbl);
            this.gb13.Controls.Add(this.width_girder_tb);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_ladder_chk_mp);
            this.preset_ladder_chk_mp.InternalGroupBox.Controls.Add(this.gb14);
            this.gb14.Controls.Add(this.off_ladder_lbl);
            this.gb14.Controls.Add(this.off_ladder_tb);
            this.gb14.Controls.Add(this.width_ladder_lbl);
            this.gb14.Controls.Add(this.width_ladder_tb);
            this.gb14.Controls.Add(this.dist_ladder_lbl);
            this.gb14.Controls.Add(this.dist_ladder_tb);
            this.gb14.Controls.Add(this.height_ladder_lbl);
            this.gb14.Controls.Add(this.height_ladder_tb);
            this.cplFlowLayoutForPopup1.Controls.Add(this.preset_rail_mp);
            this.preset_rail_mp.InternalGroupBox.Controls.Add(this.gb15);
            this.gb15.Controls.Add(this.rail_d_lbl);
            this.gb15.Controls.Add(this.rail_d_tb);
            this.gb15.Controls.Add(this.rel_string_radio);
            this.gb15.Controls.Add(this.rel_stair_radio);
            this.gb15.Controls.Add(this.rel_step_radio);
            this.gb15.Controls.Add(this.hr_height_lbl);
            this.gb15.Controls.Add(this.hr_height_tb);
            this.preset_rail_mp.InternalGroupBox.Controls.Add(this.gb16);
            this.preset_rail_mp.InternalGroupBox.Controls.Add(this.gb17);
            this.gb17.Controls.Add(this.rel_lbl);
            this.gb17.Controls.Add(this.hrd_free_tb);
            this.gb17.Controls.Add(this.hrd_free_lbl);
            this.gb17.Controls.Add(this.free_radio);
            this.gb17.Controls.Add(this.hrd_wall_tb);
            this.gb17.Controls.Add(this.hrd_wall_lbl);
            this.gb17.Controls.Add(this.wall_radio);
            this.distort_tab.Controls.Add(this.gb41);
            this.gb41.Controls.Add(this.is_incision_end_chk);
            this.gb41.Controls.Add(this.incision_end_tb);
            this.distort_tab.Controls.Add(this.gb43);
            this.gb43.Controls.Add(this.idx1_end_minus_btn);
            this.gb43.Controls.Add(this.idx1_end_plus_btn);
            this.gb43.Controls.Add(this.lbl_end2);
            this.gb43.Controls.Add(this.idx1_end_nrm_btn);
            this.gb43.Controls.Add(this.idx1_start_minus_btn);
            this.gb43.Controls.Add(this.idx1_start_plus_btn);
            this.gb43.Controls.Add(this.lbl_start2);
            this.gb43.Controls.Add(this.idx1_start_nrm_btn);
            this.gb43.Controls.Add(this.is_2p4_chk);
            this.distort_tab.Controls.Add(this.gb42);
            this.gb42.Controls.Add(this.idx0_end_minus_btn);
            this.gb42.Controls.Add(this.idx0_end_plus_btn);
            this.gb42.Controls.Add(this.lbl_end);
            this.gb42.Controls.Add(this.idx0_end_nrm_btn);
            this.gb42.Controls.Add(this.idx0_start_minus_btn);
            this.gb42.Controls.Add(this.idx0_start_plus_btn);
            this.gb42.Controls.Add(this.lbl_start);
            this.gb42.Controls.Add(this.idx0_start_nrm_btn);
            this.gb42.Controls.Add(this.is_incision_start_chk);
            this.gb42.Controls.Add(this.incision_start_tb);
            this.distort_tab.Controls.Add(this.gb40);
            this.gb40.Controls.Add(this.a_min_distort_lbl2);
            this.gb40.Controls.Add(this.a_min_lbl);
            this.gb40.Controls.Add(this.radial_lbl);
            this.gb40.Controls.Add(this.radial_tb);
            this.step_tab.Controls.Add(this.gb44);
            this.gb44.Controls.Add(this.lbl2);
            this.gb44.Controls.Add(this.lbl1);
            this.gb44.Controls.Add(this.incl_lbl);
            this.gb44.Controls.Add(this.lbl7);
            this.gb44.Controls.Add(this.gs_lbl);
            this.gb44.Controls.Add(this.bq_lbl);
            this.gb44.Controls.Add(this.lbl12);
            this.gb44.Controls.Add(this.lbl9);
            this.gb44.Controls.Add(this.sm_lbl);
            this.gb44.Controls.Add(this.lbl8);
            this.gb44.Controls.Add(this.na_lbl);
            this.gb44.Controls.Add(this.lbl6);
            this.gb44.Controls.Add(this.ns_lbl);
            this.gb44.Controls.Add(this.a_lbl2);
            this.gb44.Controls.Add(this.lbl5);
            this.gb44.Controls.Add(this.lbl4);
            this.gb44.Controls.Add(this.s_lbl2);
            this.gb44.Controls.Add(this.lbl3);
            this.gb44.Controls.Add(this.len_lbl2);
            this.gb44.Controls.Add(this.y_lbl);
            this.gb44.Controls.Add(this.incl0_lbl);
            this.gb44.Controls.Add(this.gs0_lbl);
            this.gb44.Controls.Add(this.bq0_lbl);
            this.gb44.Controls.Add(this.sm0_lbl);
            this.gb44.Controls.Add(this.a0_lbl);
            this.gb44.Controls.Add(this.s0_lbl);
            this.gb44.Controls.Add(this.gs_warn_pb);
            this.gb44.Controls.Add(this.bq_warn_pb);
            this.gb44.Controls.Add(this.sm_warn_pb);
            this.gb44.Controls.Add(this.in_warn_pb);
            this.gb44.Controls.Add(this.a_warn_pb);
            this.gb44.Controls.Add(this.s_warn_pb);
            this.gb44.Controls.Add(this.sm_max_lbl);
            this.gb44.Controls.Add(this.a_max_lbl);
            this.gb44.Controls.Add(this.s_max_lbl);
            this.gb44.Controls.Add(this.lbl14);
            this.gb44.Controls.Add(this.sm_min_lbl);
            this.gb44.Controls.Add(this.a_min_lbl2);
            this.gb44.Controls.Add(this.s_min_lbl);
            this.gb44.Controls.Add(this.lbl13);
            this.step_tab.Controls.Add(this.gb45);
            this.gb45.Controls.Add(this.is_nbr_chk);
            this.gb45.Controls.Add(this.step_nbr_plus_btn);
            this.gb45.Controls.Add(this.step_nbr_minus_btn);
            this.admin_tab.Controls.Add(this.gb_prop);
            this.gb_prop.Controls.Add(this.label_lbl);
            this.gb_prop.Controls.Add(this.prodsys_lbl);
            this.gb_prop.Controls.Add(this.stair_country_cb);
            this.gb_prop.Controls.Add(this.stair_label_edit_btn);
            this.gb_prop.Controls.Add(this.stair_label_tb);
            this.gb_prop.Controls.Add(this.order_lbl);
            this.gb_prop.Controls.Add(this.reset_btn);
            this.gb_prop.Controls.Add(this.lbl100);
            this.gb_prop.Controls.Add(this.object_btn);
            this.gb_prop.Controls.Add(this.save_btn);
            this.gb_prop.Controls.Add(this.restore_btn);
            this.cplFlowLayoutForPopup3.Controls.Add(this.beam_cheek_chk_mp);
            this.cplFlowLayoutForPopup3.Controls.Add(this.beam_girder_chk_mp);
            this.cplFlowLayoutForPopup3.Controls.Add(this.beam_ladder_chk_mp);
            this.beam_tab.Controls.Add(this.first_btn2);
            this.beam_tab.Controls.Add(this.prev_btn2);
            this.beam_tab.Controls.Add(this.next_btn2);
            this.beam_tab.Controls.Add(this.last_btn2);
            this.step_tab.Controls.Add(this.first_btn);
            this.step_tab.Controls.Add(this.prev_btn);
            this.step_tab.Controls.Add(this.next_btn);
            this.step_tab.Controls.Add(this.last_btn);
            this.cplFlowLayoutForPopup4.Controls.Add(this.output_display_mp);
            this.cplFlowLayoutForPopup4.Controls.Add(this.output_ground_mp);
            this.cplFlowLayoutForPopup4.Controls.Add(this.output_3d_mp);
            this.cplFlowLayoutForPopup4.Controls.Add(this.output_proj_mp);
            this.cplFlowLayoutForPopup4.Controls.Add(this.output_stepdia_mp);
            this.cplFlowLayoutForPopup4.Controls.Add(this.output_steps_mp);
            this.cplFlowLayoutForPopup4.Controls.Add(this.output_beams_mp);
            this.output_display_mp.InternalGroupBox.Controls.Add(this.is_course_chk);
            this.output_display_mp.InternalGroupBox.Controls.Add(this.is_beam_chk);
            this.output_display_mp.InternalGroupBox.Controls.Add(this.is_rail_chk);
            this.output_display_mp.InternalGroupBox.Controls.Add(this.gb55);
            this.output_ground_mp.InternalGroupBox.Controls.Add(this.gb56);
            this.gb56.Controls.Add(this.is_course2_chk);
            this.gb56.Controls.Add(this.is_beam2_chk);
            this.gb56.Controls.Add(this.is_rail2_chk);
            this.output_ground_mp.InternalGroupBox.Controls.Add(this.gb57);
            this.gb57.Controls.Add(this.is_step_label_chk);
            this.output_ground_mp.InternalGroupBox.Controls.Add(this.ground_btn);
            this.output_3d_mp.InternalGroupBox.Controls.Add(this.dreiD_btn);
            this.output_proj_mp.InternalGroupBox.Controls.Add(this.proj_btn);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.steps_btn);
            this.output_stepdia_mp.InternalGroupBox.Controls.Add(this.stepdia_btn);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.first3_btn);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.prev3_btn);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.next3_btn);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.last3_btn);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.riser_btn);
            this.output_beams_mp.InternalGroupBox.Controls.Add(this.beams_btn);
            this.output_beams_mp.InternalGroupBox.Controls.Add(this.first4_btn);
            this.output_beams_mp.InternalGroupBox.Controls.Add(this.prev4_btn);
            this.output_beams_mp.InternalGroupBox.Controls.Add(this.next4_btn);
            this.output_beams_mp.InternalGroupBox.Controls.Add(this.last4_btn);
            this.Controls.Add(this.img_dp);
            this.preset_platform_mp.InternalGroupBox.Controls.Add(this.gb9);
            this.gb9.Controls.Add(this.is_line_radio);
            this.gb9.Controls.Add(this.is_arch_radio);
            this.gb9.Controls.Add(this.stairwell_txt_lbl);
            this.gb9.Controls.Add(this.stairwell_platform_tb);
            this.preset_platform_mp.InternalGroupBox.Controls.Add(this.gb10);
            this.gb10.Controls.Add(this.is_floor_radio);
            this.gb10.Controls.Add(this.is_platform_radio);
            this.gb10.Controls.Add(this.is_stair_radio);
            this.gb10.Controls.Add(this.gb10_1);
            this.gb10_1.Controls.Add(this.f_thick_lbl);
            this.gb10_1.Controls.Add(this.f_dx_lbl);
            this.gb10_1.Controls.Add(this.f_thick_tb);
            this.gb10_1.Controls.Add(this.f_dx_tb);
            this.gb10.Controls.Add(this.gb10_2);
            this.gb10_2.Controls.Add(this.f_wall_lbl);
            this.gb10_2.Controls.Add(this.f_wall_tb);
            this.gb10_2.Controls.Add(this.f_floor_lbl);
            this.gb10_2.Controls.Add(this.f_ceil_lbl);
            this.gb10_2.Controls.Add(this.f_floor_tb);
            this.gb10_2.Controls.Add(this.f_ceil_tb);
            this.preset_platform_mp.InternalGroupBox.Controls.Add(this.gb11);
            this.gb11.Controls.Add(this.gb11_2);
            this.gb11_2.Controls.Add(this.p_wall_lbl);
            this.gb11_2.Controls.Add(this.p_wall_tb);
            this.gb11_2.Controls.Add(this.p_floor_lbl);
            this.gb11_2.Controls.Add(this.p_ceil_lbl);
            this.gb11_2.Controls.Add(this.p_floor_tb);
            this.gb11_2.Controls.Add(this.p_ceil_tb);
            this.gb11_2.Controls.Add(this.is_wall_radio);
            this.gb11_2.Controls.Add(this.is_ceiling_radio);
            this.gb11_2.Controls.Add(this.is_landing_radio);
            this.gb11.Controls.Add(this.gb11_1);
            this.gb11_1.Controls.Add(this.p_thick_lbl);
            this.gb11_1.Controls.Add(this.p_dx_lbl);
            this.gb11_1.Controls.Add(this.p_thick_tb);
            this.gb11_1.Controls.Add(this.p_dx_tb);
            this.preset_string_chk_mp.InternalGroupBox.Controls.Add(this.gb12_1);
            this.gb12_1.Controls.Add(this.depart_lbl);
            this.gb12_1.Controls.Add(this.depart_style_cb);
            this.gb12_1.Controls.Add(this.depart_edit_btn);
            this.preset_string_chk_mp.InternalGroupBox.Controls.Add(this.gb12_2);
            this.gb12_2.Controls.Add(this.arrive_lbl);
            this.gb12_2.Controls.Add(this.arrive_style_cb);
            this.gb12_2.Controls.Add(this.arrive_edit_btn);
            this.gb12_2.Controls.Add(this.is_bot_chk);
            this.preset_girder_chk_mp.InternalGroupBox.Controls.Add(this.gb13_2);
            this.gb13_2.Controls.Add(this.arrive_lbl2);
            this.gb13_2.Controls.Add(this.arrive_style2_cb);
            this.gb13_2.Controls.Add(this.arrive_edit2_btn);
            this.preset_girder_chk_mp.InternalGroupBox.Controls.Add(this.gb13_1);
            this.gb13_1.Controls.Add(this.depart_lbl2);
            this.gb13_1.Controls.Add(this.depart_style2_cb);
            this.gb13_1.Controls.Add(this.depart_edit2_btn);
            this.preset_ladder_chk_mp.InternalGroupBox.Controls.Add(this.gb14_2);
            this.gb14_2.Controls.Add(this.arrive_lbl3);
            this.gb14_2.Controls.Add(this.arrive_style3_cb);
            this.gb14_2.Controls.Add(this.arrive_edit3_btn);
            this.preset_ladder_chk_mp.InternalGroupBox.Controls.Add(this.gb14_1);
            this.gb14_1.Controls.Add(this.depart_lbl3);
            this.gb14_1.Controls.Add(this.depart_style3_cb);
            this.gb14_1.Controls.Add(this.depart_edit3_btn);
            this.cplFlowLayoutForPopup2.Controls.Add(this.main_course_prop_mp);
            this.cplFlowLayoutForPopup2.Controls.Add(this.main_course_segm_mp);
            this.flowLayoutPanel1.Controls.Add(this.gb18);
            this.flowLayoutPanel1.Controls.Add(this.gb19);
            this.cplFlowLayoutForPopup2.Controls.Add(this.main_course_landing_chk_mp);
            this.flowLayoutPanel1.Controls.Add(this.c_lst_dgv);
            this.gb18.Controls.Add(this.sym_spiral_radio);
            this.gb18.Controls.Add(this.sym_spindle_radio);
            this.gb18.Controls.Add(this.sym_p2_radio);
            this.gb18.Controls.Add(this.sym_p4_radio);
            this.gb18.Controls.Add(this.sym_lin_radio);
            this.flowLayoutPanel1.Controls.Add(this.err_msg_lbl);
            this.flowLayoutPanel1.Controls.Add(this.error_pb);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.gb21);
            this.gb21.Controls.Add(this.gb22);
            this.gb22.Controls.Add(this.is_hr_left_chk);
            this.gb22.Controls.Add(this.is_free_left_radio);
            this.gb22.Controls.Add(this.is_wall_left_radio);
            this.gb21.Controls.Add(this.gb23);
            this.gb23.Controls.Add(this.is_hr_right_chk);
            this.gb23.Controls.Add(this.is_free_right_radio);
            this.gb23.Controls.Add(this.is_wall_right_radio);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.len_btn);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.width_btn);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.len2_tb);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.width2_tb);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.len_a_radio);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.len_i_radio);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.step2_lbl);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.step_width_lbl);
            this.main_course_landing_chk_mp.InternalGroupBox.Controls.Add(this.main_spindle_landing_panel);
            this.main_course_landing_chk_mp.InternalGroupBox.Controls.Add(this.main_course_landing_panel);
            this.main_course_landing_panel.Controls.Add(this.is_divide_chk);
            this.main_course_landing_panel.Controls.Add(this.depth_inp_btn);
            this.main_course_landing_panel.Controls.Add(this.depth_tb);
            this.main_course_landing_panel.Controls.Add(this.dist_inp_btn);
            this.main_course_landing_panel.Controls.Add(this.dist_tb);
            this.main_course_landing_panel.Controls.Add(this.landing_lbl);
            this.main_course_landing_panel.Controls.Add(this.landing_side_s_radio);
            this.main_course_landing_panel.Controls.Add(this.landing_side_m_radio);
            this.main_course_landing_panel.Controls.Add(this.landing_side_e_radio);
            this.main_spindle_landing_panel.Controls.Add(this.landing_angle_lbl);
            this.main_spindle_landing_panel.Controls.Add(this.landing_angle_tb);
            this.main_spindle_landing_panel.Controls.Add(this.landing_dir_tb);
            this.main_spindle_landing_panel.Controls.Add(this.landing_minus_btn);
            this.main_spindle_landing_panel.Controls.Add(this.landing_plus_btn);
            this.main_course_landing_panel.Controls.Add(this.height4_lbl);
            this.main_spindle_landing_panel.Controls.Add(this.landing_dir_lbl);
            this.main_course_landing_chk_mp.InternalGroupBox.Controls.Add(this.main_spiral_landing_panel);
            this.main_spiral_landing_panel.Controls.Add(this.landing_dir2_lbl);
            this.main_spiral_landing_panel.Controls.Add(this.landing_angle2_lbl);
            this.main_spiral_landing_panel.Controls.Add(this.landing_angle2_tb);
            this.main_spiral_landing_panel.Controls.Add(this.landing_dir2_tb);
            this.main_spiral_landing_panel.Controls.Add(this.landing_minus2_btn);
            this.main_spiral_landing_panel.Controls.Add(this.landing_plus2_btn);
            this.main_spiral_landing_panel.Controls.Add(this.height5_lbl);
            this.cplFlowLayoutForPopup2.Controls.Add(this.main_platform_panel);
            this.main_platform_panel.Controls.Add(this.gb20);
            this.gb20.Controls.Add(this.sym_input_radio);
            this.gb20.Controls.Add(this.sym_spiral_2_radio);
            this.gb20.Controls.Add(this.sym_spindle_2_radio);
            this.gb20.Controls.Add(this.sym_p2_2_radio);
            this.gb20.Controls.Add(this.sym_p4_2_radio);
            this.gb20.Controls.Add(this.sym_lin_2_radio);
            this.gb20.Controls.Add(this.is_landing2_radio);
            this.gb20.Controls.Add(this.is_platform2_radio);
            this.gb20.Controls.Add(this.is_wall2_radio);
            this.main_platform_panel.Controls.Add(this.gb24);
            this.gb24.Controls.Add(this.gb28);
            this.gb28.Controls.Add(this.is_stairwell_chk);
            this.gb28.Controls.Add(this.stairwell_txt2_lbl);
            this.gb28.Controls.Add(this.stairwell_tb);
            this.gb28.Controls.Add(this.is_lin2_radio);
            this.gb28.Controls.Add(this.is_arch2_radio);
            this.gb28.Controls.Add(this.dir4_lbl);
            this.gb28.Controls.Add(this.width4_lbl);
            this.gb28.Controls.Add(this.depth4_lbl);
            this.gb28.Controls.Add(this.dir4_tb);
            this.gb28.Controls.Add(this.width4_tb);
            this.gb28.Controls.Add(this.depth4_tb);
            this.main_platform_panel.Controls.Add(this.gb26);
            this.gb26.Controls.Add(this.thick_lbl);
            this.gb26.Controls.Add(this.dx_depart_lbl);
            this.gb26.Controls.Add(this.dx_arrive_lbl);
            this.gb26.Controls.Add(this.thick_tb);
            this.gb26.Controls.Add(this.dx_depart_tb);
            this.gb26.Controls.Add(this.dx_arrive_tb);
            this.main_platform_panel.Controls.Add(this.gb27);
            this.gb27.Controls.Add(this.floor_lbl);
            this.gb27.Controls.Add(this.ceil_lbl);
            this.gb27.Controls.Add(this.wall_lbl);
            this.gb27.Controls.Add(this.floor_tb);
            this.gb27.Controls.Add(this.ceil_tb);
            this.gb27.Controls.Add(this.wall_tb);
            this.beam_ladder_chk_mp.InternalGroupBox.Controls.Add(this.gb52);
            this.gb52.Controls.Add(this.label1);
            this.gb52.Controls.Add(this.lbl20);
            this.gb52.Controls.Add(this.off_lbl);
            this.gb52.Controls.Add(this.l_width_lbl);
            this.gb52.Controls.Add(this.l_height_lbl);
            this.gb52.Controls.Add(this.off_tb);
            this.beam_ladder_chk_mp.InternalGroupBox.Controls.Add(this.gb54);
            this.gb54.Controls.Add(this.arrive4_lbl);
            this.gb54.Controls.Add(this.arrive_style4_cb);
            this.gb54.Controls.Add(this.arrive_edit4_btn);
            this.beam_ladder_chk_mp.InternalGroupBox.Controls.Add(this.gb53);
            this.gb53.Controls.Add(this.depart4_lbl);
            this.gb53.Controls.Add(this.depart_style4_cb);
            this.gb53.Controls.Add(this.depart_edit4_btn);
            this.beam_girder_chk_mp.InternalGroupBox.Controls.Add(this.gb49);
            this.gb49.Controls.Add(this.b_side_radio);
            this.gb49.Controls.Add(this.b_mid_radio);
            this.gb49.Controls.Add(this.dist_left_txt_lbl2);
            this.gb49.Controls.Add(this.dist_right_txt_lbl2);
            this.gb49.Controls.Add(this.lbl17);
            this.gb49.Controls.Add(this.b_left_tb);
            this.gb49.Controls.Add(this.b_right_tb);
            this.gb49.Controls.Add(this.b_width_lbl);
            this.gb49.Controls.Add(this.is_lin3_radio);
            this.gb49.Controls.Add(this.is_trav3_radio);
            this.gb49.Controls.Add(this.is_step3_radio);
            this.gb49.Controls.Add(this.b_bot_lbl);
            this.gb49.Controls.Add(this.lbl18);
            this.gb49.Controls.Add(this.b_bot_tb);
            this.gb49.Controls.Add(this.b_height_lbl);
            this.beam_girder_chk_mp.InternalGroupBox.Controls.Add(this.gb51);
            this.gb51.Controls.Add(this.arrive5_lbl);
            this.gb51.Controls.Add(this.arrive_style5_cb);
            this.gb51.Controls.Add(this.arrive_edit5_btn);
            this.beam_girder_chk_mp.InternalGroupBox.Controls.Add(this.gb50);
            this.gb50.Controls.Add(this.depart5_lbl);
            this.gb50.Controls.Add(this.depart_style5_cb);
            this.gb50.Controls.Add(this.depart_edit5_btn);
            this.beam_cheek_chk_mp.InternalGroupBox.Controls.Add(this.gb46);
            this.gb46.Controls.Add(this.left_chk);
            this.gb46.Controls.Add(this.counter_chk);
            this.gb46.Controls.Add(this.right_chk);
            this.gb46.Controls.Add(this.lbl15);
            this.gb46.Controls.Add(this.lbl16);
            this.gb46.Controls.Add(this.c_top_lbl);
            this.gb46.Controls.Add(this.bot_txt_lbl);
            this.gb46.Controls.Add(this.c_width_lbl);
            this.gb46.Controls.Add(this.c_dist_lbl);
            this.gb46.Controls.Add(this.c_top_tb);
            this.gb46.Controls.Add(this.c_bot_tb);
            this.beam_cheek_chk_mp.InternalGroupBox.Controls.Add(this.gb48);
            this.gb48.Controls.Add(this.arrive6_lbl);
            this.gb48.Controls.Add(this.arrive_style6_cb);
            this.gb48.Controls.Add(this.arrive_edit6_btn);
            this.beam_cheek_chk_mp.InternalGroupBox.Controls.Add(this.gb47);
            this.gb47.Controls.Add(this.depart6_lbl);
            this.gb47.Controls.Add(this.depart_style6_cb);
            this.gb47.Controls.Add(this.depart_edit6_btn);
            this.main_course_prop_mp.InternalGroupBox.Controls.Add(this.main_spiral_prop_panel);
            this.main_spiral_prop_panel.Controls.Add(this.dir3_lbl);
            this.main_spiral_prop_panel.Controls.Add(this.width3_lbl);
            this.main_spiral_prop_panel.Controls.Add(this.rc2_lbl);
            this.main_spiral_prop_panel.Controls.Add(this.dir3_tb);
            this.main_spiral_prop_panel.Controls.Add(this.width3_tb);
            this.main_spiral_prop_panel.Controls.Add(this.rc2_tb);
            this.main_spiral_prop_panel.Controls.Add(this.height4_tb);
            this.main_spiral_prop_panel.Controls.Add(this.abs3_lbl);
            this.main_spiral_prop_panel.Controls.Add(this.h_abs3_lbl);
            this.main_spiral_prop_panel.Controls.Add(this.start4_lbl);
            this.main_spiral_prop_panel.Controls.Add(this.end4_lbl);
            this.main_spiral_prop_panel.Controls.Add(this.start_is_s4_radio);
            this.main_spiral_prop_panel.Controls.Add(this.start_is_a4_radio);
            this.main_spiral_prop_panel.Controls.Add(this.end_is_s4_radio);
            this.main_spiral_prop_panel.Controls.Add(this.end_is_a4_radio);
            this.main_course_prop_mp.InternalGroupBox.Controls.Add(this.main_spindle_prop_panel);
            this.main_spindle_prop_panel.Controls.Add(this.dir2_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.radius_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.spd_step_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.dir2_tb);
            this.main_spindle_prop_panel.Controls.Add(this.radius_tb);
            this.main_spindle_prop_panel.Controls.Add(this.spd_step_tb);
            this.main_spindle_prop_panel.Controls.Add(this.height3_tb);
            this.main_spindle_prop_panel.Controls.Add(this.abs2_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.h_abs2_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.step_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.is_fix_radio);
            this.main_spindle_prop_panel.Controls.Add(this.is_over_radio);
            this.main_spindle_prop_panel.Controls.Add(this.start3_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.end3_lbl);
            this.main_spindle_prop_panel.Controls.Add(this.start_is_s3_radio);
            this.main_spindle_prop_panel.Controls.Add(this.start_is_a3_radio);
            this.main_spindle_prop_panel.Controls.Add(this.end_is_s3_radio);
            this.main_spindle_prop_panel.Controls.Add(this.end_is_a3_radio);
            this.main_course_prop_mp.InternalGroupBox.Controls.Add(this.main_course_prop_panel);
            this.main_course_prop_panel.Controls.Add(this.dir_lbl);
            this.main_course_prop_panel.Controls.Add(this.height_btn);
            this.main_course_prop_panel.Controls.Add(this.dir_tb);
            this.main_course_prop_panel.Controls.Add(this.height2_tb);
            this.main_course_prop_panel.Controls.Add(this.abs_lbl);
            this.main_course_prop_panel.Controls.Add(this.h_abs_lbl);
            this.main_course_prop_panel.Controls.Add(this.start2_lbl);
            this.main_course_prop_panel.Controls.Add(this.end2_lbl);
            this.main_course_prop_panel.Controls.Add(this.start_is_s2_radio);
            this.main_course_prop_panel.Controls.Add(this.start_is_a2_radio);
            this.main_course_prop_panel.Controls.Add(this.end_is_s2_radio);
            this.main_course_prop_panel.Controls.Add(this.end_is_a2_radio);
            this.cplFlowLayoutForPopup2.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel2.Controls.Add(this.panel1);
            this.flowLayoutPanel2.Controls.Add(this.panel2);
            this.flowLayoutPanel2.Controls.Add(this.panel3);
            this.main_course_prop_panel.Controls.Add(this.height2_btn);
            this.panel3.Controls.Add(this.height3_btn);
            this.flowLayoutPanel2.Controls.Add(this.panel5);
            this.panel5.Controls.Add(this.stepnbr_msg_lbl);
            this.panel5.Controls.Add(this.stepnbr_mod_pb);
            this.flowLayoutPanel2.Controls.Add(this.panel7);
            this.flowLayoutPanel2.Controls.Add(this.panel6);
            this.flowLayoutPanel2.Controls.Add(this.panel8);
            this.main_course_segm_mp.InternalGroupBox.Controls.Add(this.segm_lst_dgv);
            this.main_course_landing_panel.Controls.Add(this.landing_lst_dgv);
            this.main_spindle_landing_panel.Controls.Add(this.landing_lst2_dgv);
            this.main_spiral_landing_panel.Controls.Add(this.landing_lst3_dgv);
            this.main_platform_panel.Controls.Add(this.panel9);
            this.panel9.Controls.Add(this.label3);
            this.main_platform_panel.Controls.Add(this.panel10);
            this.panel10.Controls.Add(this.arr_wall_radio);
            this.panel10.Controls.Add(this.arr_landing_radio);
            this.panel10.Controls.Add(this.arr_platform_radio);
            this.panel10.Controls.Add(this.label2);
            this.flowLayoutPanel2.Controls.Add(this.panel11);
            this.flowLayoutPanel2.Controls.Add(this.panel13);
            this.flowLayoutPanel2.Controls.Add(this.panel12);
            this.flowLayoutPanel2.Controls.Add(this.panel15);
            this.flowLayoutPanel2.Controls.Add(this.panel14);
            this.flowLayoutPanel2.Controls.Add(this.panel17);
            this.flowLayoutPanel2.Controls.Add(this.panel16);
            this.flowLayoutPanel2.Controls.Add(this.first5_btn);
            this.flowLayoutPanel2.Controls.Add(this.prev5_btn);
            this.flowLayoutPanel2.Controls.Add(this.next5_btn);
            this.flowLayoutPanel2.Controls.Add(this.last5_btn);
            this.flowLayoutPanel2.Controls.Add(this.panel18);
            this.panel18.Controls.Add(this.l_dist_lbl);
            this.panel18.Controls.Add(this.lbl19_1);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.groupBox2);
            this.groupBox2.Controls.Add(this.is_steps_dim_chk);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.groupBox1);
            this.groupBox1.Controls.Add(this.is_steps_label_chk);
            this.groupBox1.Controls.Add(this.label4);
            this.step_tab.Controls.Add(this.label5);
            this.beam_tab.Controls.Add(this.label6);
            this.output_steps_mp.InternalGroupBox.Controls.Add(this.label7);
            this.output_beams_mp.InternalGroupBox.Controls.Add(this.label8);
            this.flowLayoutPanel2.Controls.Add(this.panel19);
            this.output_beams_mp.InternalGroupBox.Controls.Add(this.gb58);
            this.gb58.Controls.Add(this.is_step_label_chk2);
            this.gb_prop.Controls.Add(this.folder_lbl);
            this.gb_prop.Controls.Add(this.name_lbl);
            this.gb_prop.Controls.Add(this.orderBtn);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            this.view0_radio.Click += new System.EventHandler(this.view0_radio_Click);
            this.view_W_radio.Click += new System.EventHandler(this.view_W_radio_Click);
            this.view_E_radio.Click += new System.EventHandler(this.view_E_radio_Click);
            this.view_S_radio.Click += new System.EventHandler(this.view_S_radio_Click);
            this.view_N_radio.Click += new System.EventHandler(this.view_N_radio_Click);
            this.view_SW_radio.Click += new System.EventHandler(this.view_SW_radio_Click);
            this.view_SE_radio.Click += new System.EventHandler(this.view_SE_radio_Click);
            this.view_NE_radio.Click += new System.EventHandler(this.view_NE_radio_Click);
            this.view_NW_radio.Click += new System.EventHandler(this.view_NW_radio_Click);
            this.view_CS_radio.Click += new System.EventHandler(this.view_CS_radio_Click);
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            this.preset_course_mp.InternalButton.Click += new System.EventHandler(this.preset_course_mp_InternalButton_Click);
            this.is_rel_hr_chk.CheckedChanged += new System.EventHandler(this.is_rel_hr_chk_CheckedChanged);
            this.is_rel_a_radio.Click += new System.EventHandler(this.is_rel_a_radio_Click);
            this.is_rel_i_radio.Click += new System.EventHandler(this.is_rel_i_radio_Click);
            this.wl_d_tb.Validating += new System.ComponentModel.CancelEventHandler(this.wl_d_tb_Validating);
            this.wl_r_tb.Validating += new System.ComponentModel.CancelEventHandler(this.wl_r_tb_Validating);
            this.start_is_a_radio.Click += new System.EventHandler(this.start_is_a_radio_Click);
            this.start_is_s_radio.Click += new System.EventHandler(this.start_is_s_radio_Click);
            this.width_tb.Validating += new System.ComponentModel.CancelEventHandler(this.width_tb_Validating);
            this.len_tb.Validating += new System.ComponentModel.CancelEventHandler(this.len_tb_Validating);
            this.height_tb.Validating += new System.ComponentModel.CancelEventHandler(this.height_tb_Validating);
            this.end_is_a_radio.Click += new System.EventHandler(this.end_is_a_radio_Click);
            this.end_is_s_radio.Click += new System.EventHandler(this.end_is_s_radio_Click);
            this.preset_step_mp.InternalButton.Click += new System.EventHandler(this.preset_step_mp_InternalButton_Click);
            this.is_s_inter_radio.Click += new System.EventHandler(this.is_s_inter_radio_Click);
            this.is_s_back_radio.Click += new System.EventHandler(this.is_s_back_radio_Click);
            this.s_thick_tb.Validating += new System.ComponentModel.CancelEventHandler(this.s_thick_tb_Validating);
            this.is_thick_chk.CheckedChanged += new System.EventHandler(this.is_thick_chk_CheckedChanged);
            this.s_max_tb.Validating += new System.ComponentModel.CancelEventHandler(this.s_max_tb_Validating);
            this.s_min_tb.Validating += new System.ComponentModel.CancelEventHandler(this.s_min_tb_Validating);
            this.s_tb.Validating += new System.ComponentModel.CancelEventHandler(this.s_tb_Validating);
            this.a_thick_tb.Validating += new System.ComponentModel.CancelEventHandler(this.a_thick_tb_Validating);
            this.u_tb.Validating += new System.ComponentModel.CancelEventHandler(this.u_tb_Validating);
            this.a_fix_tb.Validating += new System.ComponentModel.CancelEventHandler(this.a_fix_tb_Validating);
            this.is_a_fix_chk.CheckedChanged += new System.EventHandler(this.is_a_fix_chk_CheckedChanged);
            this.a_max_tb.Validating += new System.ComponentModel.CancelEventHandler(this.a_max_tb_Validating);
            this.a_min_step_tb.Validating += new System.ComponentModel.CancelEventHandler(this.a_min_step_tb_Validating);
            this.a_tb.Validating += new System.ComponentModel.CancelEventHandler(this.a_tb_Validating);
            this.val_max_tb.Validating += new System.ComponentModel.CancelEventHandler(this.val_max_tb_Validating);
            this.val_min_tb.Validating += new System.ComponentModel.CancelEventHandler(this.val_min_tb_Validating);
            this.val_tb.Validating += new System.ComponentModel.CancelEventHandler(this.val_tb_Validating);
            this.preset_distort_mp.InternalButton.Click += new System.EventHandler(this.preset_distort_mp_InternalButton_Click);
            this.method_radial_radio.Click += new System.EventHandler(this.method_radial_radio_Click);
            this.method_evolute_radio.Click += new System.EventHandler(this.method_evolute_radio_Click);
            this.method_arc_radio.Click += new System.EventHandler(this.method_arc_radio_Click);
            this.method_angle_radio.Click += new System.EventHandler(this.method_angle_radio_Click);
            this.method_trapez_radio.Click += new System.EventHandler(this.method_trapez_radio_Click);
            this.method_batch_radio.Click += new System.EventHandler(this.method_batch_radio_Click);
            this.a_min_distort_tb.Validating += new System.ComponentModel.CancelEventHandler(this.a_min_distort_tb_Validating);
            this.stairwell_distort_tb.Validating += new System.ComponentModel.CancelEventHandler(this.stairwell_distort_tb_Validating);
            this.preset_spiral_mp.InternalButton.Click += new System.EventHandler(this.preset_spiral_mp_InternalButton_Click);
            this.ang_tb.Validating += new System.ComponentModel.CancelEventHandler(this.ang_tb_Validating);
            this.a_min_spiral_tb.Validating += new System.ComponentModel.CancelEventHandler(this.a_min_spiral_tb_Validating);
            this.rc_tb.Validating += new System.ComponentModel.CancelEventHandler(this.rc_tb_Validating);
            this.left_radio.Click += new System.EventHandler(this.left_radio_Click);
            this.right_radio.Click += new System.EventHandler(this.right_radio_Click);
            this.preset_platform_mp.InternalButton.Click += new System.EventHandler(this.preset_platform_mp_InternalButton_Click);
            this.is_line_radio.Click += new System.EventHandler(this.is_line_radio_Click);
            this.is_arch_radio.Click += new System.EventHandler(this.is_arch_radio_Click);
            this.stairwell_platform_tb.Validating += new System.ComponentModel.CancelEventHandler(this.stairwell_platform_tb_Validating);
            this.is_floor_radio.Click += new System.EventHandler(this.is_floor_radio_Click);
            this.is_platform_radio.Click += new System.EventHandler(this.is_platform_radio_Click);
            this.is_stair_radio.Click += new System.EventHandler(this.is_stair_radio_Click);
            this.f_thick_tb.Validating += new System.ComponentModel.CancelEventHandler(this.f_thick_tb_Validating);
            this.f_dx_tb.Validating += new System.ComponentModel.CancelEventHandler(this.f_dx_tb_Validating);
            this.f_floor_tb.Validating += new System.ComponentModel.CancelEventHandler(this.f_floor_tb_Validating);
            this.f_ceil_tb.Validating += new System.ComponentModel.CancelEventHandler(this.f_ceil_tb_Validating);
            this.f_wall_tb.Validating += new System.ComponentModel.CancelEventHandler(this.f_wall_tb_Validating);
            this.is_wall_radio.Click += new System.EventHandler(this.is_wall_radio_Click);
            this.is_ceiling_radio.Click += new System.EventHandler(this.is_ceiling_radio_Click);
            this.is_landing_radio.Click += new System.EventHandler(this.is_landing_radio_Click);
            this.p_thick_tb.Validating += new System.ComponentModel.CancelEventHandler(this.p_thick_tb_Validating);
            this.p_dx_tb.Validating += new System.ComponentModel.CancelEventHandler(this.p_dx_tb_Validating);
            this.p_floor_tb.Validating += new System.ComponentModel.CancelEventHandler(this.p_floor_tb_Validating);
            this.p_ceil_tb.Validating += new System.ComponentModel.CancelEventHandler(this.p_ceil_tb_Validating);
            this.p_wall_tb.Validating += new System.ComponentModel.CancelEventHandler(this.p_wall_tb_Validating);
            this.preset_string_chk_mp.InternalCheckBox.CheckedChanged += new System.EventHandler(this.preset_string_chk_mp_InternalCheckBox_CheckedChanged);
            this.preset_string_chk_mp.InternalButton.Click += new System.EventHandler(this.preset_string_chk_mp_InternalButton_Click);
            this.is_bot_chk.CheckedChanged += new System.EventHandler(this.is_bot_chk_CheckedChanged);
            this.width_string_tb.Validating += new System.ComponentModel.CancelEventHandler(this.width_string_tb_Validating);
            this.dist_string_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist_string_tb_Validating);
            this.top_string_tb.Validating += new System.ComponentModel.CancelEventHandler(this.top_string_tb_Validating);
            this.bot_string_tb.Validating += new System.ComponentModel.CancelEventHandler(this.bot_string_tb_Validating);
            this.depart_style_cb.SelectedIndexChanged += new System.EventHandler(this.depart_style_cb_SelectedIndexChanged);
            this.depart_edit_btn.Click += new System.EventHandler(this.depart_edit_btn_Click);
            this.arrive_style_cb.SelectedIndexChanged += new System.EventHandler(this.arrive_style_cb_SelectedIndexChanged);
            this.arrive_edit_btn.Click += new System.EventHandler(this.arrive_edit_btn_Click);
            this.preset_girder_chk_mp.InternalCheckBox.CheckedChanged += new System.EventHandler(this.preset_girder_chk_mp_InternalCheckBox_CheckedChanged);
            this.preset_girder_chk_mp.InternalButton.Click += new System.EventHandler(this.preset_girder_chk_mp_InternalButton_Click);
            this.dist_left_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist_left_tb_Validating);
            this.is_mid_radio.Click += new System.EventHandler(this.is_mid_radio_Click);
            this.is_side_radio.Click += new System.EventHandler(this.is_side_radio_Click);
            this.dist_right_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist_right_tb_Validating);
            this.bot_girder_tb.Validating += new System.ComponentModel.CancelEventHandler(this.bot_girder_tb_Validating);
            this.is_trav_radio.Click += new System.EventHandler(this.is_trav_radio_Click);
            this.is_lin_radio.Click += new System.EventHandler(this.is_lin_radio_Click);
            this.is_step_radio.Click += new System.EventHandler(this.is_step_radio_Click);
            this.height_girder_tb.Validating += new System.ComponentModel.CancelEventHandler(this.height_girder_tb_Validating);
            this.width_girder_tb.Validating += new System.ComponentModel.CancelEventHandler(this.width_girder_tb_Validating);
            this.depart_style2_cb.SelectedIndexChanged += new System.EventHandler(this.depart_style2_cb_SelectedIndexChanged);
            this.depart_edit2_btn.Click += new System.EventHandler(this.depart_edit2_btn_Click);
            this.arrive_style2_cb.SelectedIndexChanged += new System.EventHandler(this.arrive_style2_cb_SelectedIndexChanged);
            this.arrive_edit2_btn.Click += new System.EventHandler(this.arrive_edit2_btn_Click);
            this.preset_ladder_chk_mp.InternalCheckBox.CheckedChanged += new System.EventHandler(this.preset_ladder_chk_mp_InternalCheckBox_CheckedChanged);
            this.preset_ladder_chk_mp.InternalButton.Click += new System.EventHandler(this.preset_ladder_chk_mp_InternalButton_Click);
            this.height_ladder_tb.Validating += new System.ComponentModel.CancelEventHandler(this.height_ladder_tb_Validating);
            this.dist_ladder_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist_ladder_tb_Validating);
            this.width_ladder_tb.Validating += new System.ComponentModel.CancelEventHandler(this.width_ladder_tb_Validating);
            this.off_ladder_tb.Validating += new System.ComponentModel.CancelEventHandler(this.off_ladder_tb_Validating);
            this.depart_style3_cb.SelectedIndexChanged += new System.EventHandler(this.depart_style3_cb_SelectedIndexChanged);
            this.depart_edit3_btn.Click += new System.EventHandler(this.depart_edit3_btn_Click);
            this.arrive_style3_cb.SelectedIndexChanged += new System.EventHandler(this.arrive_style3_cb_SelectedIndexChanged);
            this.arrive_edit3_btn.Click += new System.EventHandler(this.arrive_edit3_btn_Click);
            this.preset_rail_mp.InternalButton.Click += new System.EventHandler(this.preset_rail_mp_InternalButton_Click);
            this.hr_height_tb.Validating += new System.ComponentModel.CancelEventHandler(this.hr_height_tb_Validating);
            this.rail_d_tb.Validating += new System.ComponentModel.CancelEventHandler(this.rail_d_tb_Validating);
            this.hrd_wall_tb.Validating += new System.ComponentModel.CancelEventHandler(this.hrd_wall_tb_Validating);
            this.rel_step_radio.Click += new System.EventHandler(this.rel_step_radio_Click);
            this.rel_string_radio.Click += new System.EventHandler(this.rel_string_radio_Click);
            this.rel_stair_radio.Click += new System.EventHandler(this.rel_stair_radio_Click);
            this.hrd_free_tb.Validating += new System.ComponentModel.CancelEventHandler(this.hrd_free_tb_Validating);
            this.wall_radio.Click += new System.EventHandler(this.wall_radio_Click);
            this.free_radio.Click += new System.EventHandler(this.free_radio_Click);
            this.img_dp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.img_dp_MouseDown);
            this.c_lst_dgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.c_lst_dgv_RowEnter);
            this.c_lst_dgv.Click += new System.EventHandler(this.c_lst_dgv_Click);
            this.add_context_item.Click += new System.EventHandler(this.add_context_item_Click);
            this.rem_context_item.Click += new System.EventHandler(this.rem_context_item_Click);
            this.sym_lin_radio.Click += new System.EventHandler(this.sym_lin_radio_Click);
            this.sym_p4_radio.Click += new System.EventHandler(this.sym_p4_radio_Click);
            this.sym_p2_radio.Click += new System.EventHandler(this.sym_p2_radio_Click);
            this.sym_spindle_radio.Click += new System.EventHandler(this.sym_spindle_radio_Click);
            this.sym_spiral_radio.Click += new System.EventHandler(this.sym_spiral_radio_Click);
            this.main_course_prop_mp.InternalButton.Click += new System.EventHandler(this.main_course_prop_mp_InternalButton_Click);
            this.dir_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dir_tb_Validating);
            this.height_btn.Click += new System.EventHandler(this.height_btn_Click);
            this.height2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.height2_tb_Validating);
            this.start_is_s2_radio.Click += new System.EventHandler(this.start_is_s2_radio_Click);
            this.start_is_a2_radio.Click += new System.EventHandler(this.start_is_a2_radio_Click);
            this.end_is_s2_radio.Click += new System.EventHandler(this.end_is_s2_radio_Click);
            this.end_is_a2_radio.Click += new System.EventHandler(this.end_is_a2_radio_Click);
            this.dir2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dir2_tb_Validating);
            this.radius_tb.Validating += new System.ComponentModel.CancelEventHandler(this.radius_tb_Validating);
            this.spd_step_tb.Validating += new System.ComponentModel.CancelEventHandler(this.spd_step_tb_Validating);
            this.height2_btn.Click += new System.EventHandler(this.height2_btn_Click);
            this.height3_tb.Validating += new System.ComponentModel.CancelEventHandler(this.height3_tb_Validating);
            this.is_fix_radio.Click += new System.EventHandler(this.is_fix_radio_Click);
            this.is_over_radio.Click += new System.EventHandler(this.is_over_radio_Click);
            this.start_is_s3_radio.Click += new System.EventHandler(this.start_is_s3_radio_Click);
            this.start_is_a3_radio.Click += new System.EventHandler(this.start_is_a3_radio_Click);
            this.end_is_s3_radio.Click += new System.EventHandler(this.end_is_s3_radio_Click);
            this.end_is_a3_radio.Click += new System.EventHandler(this.end_is_a3_radio_Click);
            this.dir3_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dir3_tb_Validating);
            this.width3_tb.Validating += new System.ComponentModel.CancelEventHandler(this.width3_tb_Validating);
            this.rc2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.rc2_tb_Validating);
            this.height3_btn.Click += new System.EventHandler(this.height3_btn_Click);
            this.height4_tb.Validating += new System.ComponentModel.CancelEventHandler(this.height4_tb_Validating);
            this.start_is_s4_radio.Click += new System.EventHandler(this.start_is_s4_radio_Click);
            this.start_is_a4_radio.Click += new System.EventHandler(this.start_is_a4_radio_Click);
            this.end_is_s4_radio.Click += new System.EventHandler(this.end_is_s4_radio_Click);
            this.end_is_a4_radio.Click += new System.EventHandler(this.end_is_a4_radio_Click);
            this.main_course_segm_mp.InternalButton.Click += new System.EventHandler(this.main_course_segm_mp_InternalButton_Click);
            this.segm_lst_dgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.segm_lst_dgv_RowEnter);
            this.segm_lst_dgv.Click += new System.EventHandler(this.segm_lst_dgv_Click);
            this.len_btn.Click += new System.EventHandler(this.len_btn_Click);
            this.width_btn.Click += new System.EventHandler(this.width_Click);
            this.len2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.len2_tb_Validating);
            this.width2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.width2_tb_Validating);
            this.len_a_radio.Click += new System.EventHandler(this.len_a_radio_Click);
            this.len_i_radio.Click += new System.EventHandler(this.len_i_radio_Click);
            this.is_hr_left_chk.CheckedChanged += new System.EventHandler(this.is_hr_left_chk_CheckedChanged);
            this.is_free_left_radio.Click += new System.EventHandler(this.is_free_left_radio_Click);
            this.is_wall_left_radio.Click += new System.EventHandler(this.is_wall_left_radio_Click);
            this.is_hr_right_chk.CheckedChanged += new System.EventHandler(this.is_hr_right_chk_CheckedChanged);
            this.is_free_right_radio.Click += new System.EventHandler(this.is_free_right_radio_Click);
            this.is_wall_right_radio.Click += new System.EventHandler(this.is_wall_right_radio_Click);
            this.main_course_landing_chk_mp.InternalCheckBox.CheckedChanged += new System.EventHandler(this.main_course_landing_chk_mp_InternalCheckBox_CheckedChanged);
            this.main_course_landing_chk_mp.InternalButton.Click += new System.EventHandler(this.main_course_landing_chk_mp_InternalButton_Click);
            this.landing_lst_dgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.landing_lst_dgv_RowEnter);
            this.landing_lst_dgv.Click += new System.EventHandler(this.landing_lst_dgv_Click);
            this.is_divide_chk.CheckedChanged += new System.EventHandler(this.is_divide_chk_CheckedChanged);
            this.depth_inp_btn.Click += new System.EventHandler(this.depth_inp_btn_Click);
            this.depth_tb.Validating += new System.ComponentModel.CancelEventHandler(this.depth_tb_Validating);
            this.dist_inp_btn.Click += new System.EventHandler(this.dist_inp_btn_Click);
            this.dist_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dist_tb_Validating);
            this.landing_side_s_radio.Click += new System.EventHandler(this.landing_side_s_radio_Click);
            this.landing_side_m_radio.Click += new System.EventHandler(this.landing_side_m_radio_Click);
            this.landing_side_e_radio.Click += new System.EventHandler(this.landing_side_e_radio_Click);
            this.landing_lst2_dgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.landing_lst2_dgv_RowEnter);
            this.landing_lst2_dgv.Click += new System.EventHandler(this.landing_lst2_dgv_Click);
            this.landing_angle_tb.Validating += new System.ComponentModel.CancelEventHandler(this.landing_angle_tb_Validating);
            this.landing_dir_tb.Validating += new System.ComponentModel.CancelEventHandler(this.landing_dir_tb_Validating);
            this.landing_minus_btn.Click += new System.EventHandler(this.landing_minus_btn_Click);
            this.landing_plus_btn.Click += new System.EventHandler(this.landing_plus_btn_Click);
            this.landing_lst3_dgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.landing_lst3_dgv_RowEnter);
            this.landing_lst3_dgv.Click += new System.EventHandler(this.landing_lst3_dgv_Click);
            this.landing_angle2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.landing_angle2_tb_Validating);
            this.landing_dir2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.landing_dir2_tb_Validating);
            this.landing_minus2_btn.Click += new System.EventHandler(this.landing_minus2_btn_Click);
            this.landing_plus2_btn.Click += new System.EventHandler(this.landing_plus2_btn_Click);
            this.sym_lin_2_radio.Click += new System.EventHandler(this.sym_lin_2_radio_Click);
            this.sym_p4_2_radio.Click += new System.EventHandler(this.sym_p4_2_radio_Click);
            this.sym_p2_2_radio.Click += new System.EventHandler(this.sym_p2_2_radio_Click);
            this.sym_spindle_2_radio.Click += new System.EventHandler(this.sym_spindle_2_radio_Click);
            this.sym_spiral_2_radio.Click += new System.EventHandler(this.sym_spiral_2_radio_Click);
            this.sym_input_radio.Click += new System.EventHandler(this.sym_input_radio_Click);
            this.is_wall2_radio.Click += new System.EventHandler(this.is_wall2_radio_Click);
            this.is_platform2_radio.Click += new System.EventHandler(this.is_platform2_radio_Click);
            this.is_landing2_radio.Click += new System.EventHandler(this.is_landing2_radio_Click);
            this.arr_wall_radio.Click += new System.EventHandler(this.arr_wall_radio_Click);
            this.arr_platform_radio.Click += new System.EventHandler(this.arr_platform_radio_Click);
            this.arr_landing_radio.Click += new System.EventHandler(this.arr_landing_radio_Click);
            this.dir4_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dir4_tb_Validating);
            this.width4_tb.Validating += new System.ComponentModel.CancelEventHandler(this.width4_tb_Validating);
            this.depth4_tb.Validating += new System.ComponentModel.CancelEventHandler(this.depth4_tb_Validating);
            this.thick_tb.Validating += new System.ComponentModel.CancelEventHandler(this.thick_tb_Validating);
            this.dx_depart_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dx_depart_tb_Validating);
            this.dx_arrive_tb.Validating += new System.ComponentModel.CancelEventHandler(this.dx_arrive_tb_Validating);
            this.floor_tb.Validating += new System.ComponentModel.CancelEventHandler(this.floor_tb_Validating);
            this.ceil_tb.Validating += new System.ComponentModel.CancelEventHandler(this.ceil_tb_Validating);
            this.wall_tb.Validating += new System.ComponentModel.CancelEventHandler(this.wall_tb_Validating);
            this.is_stairwell_chk.CheckedChanged += new System.EventHandler(this.is_stairwell_chk_CheckedChanged);
            this.is_lin2_radio.Click += new System.EventHandler(this.is_lin2_radio_Click);
            this.is_arch2_radio.Click += new System.EventHandler(this.is_arch2_radio_Click);
            this.stairwell_tb.Validating += new System.ComponentModel.CancelEventHandler(this.stairwell_tb_Validating);
            this.radial_tb.Validating += new System.ComponentModel.CancelEventHandler(this.radial_tb_Validating);
            this.is_incision_start_chk.CheckedChanged += new System.EventHandler(this.is_incision_start_chk_CheckedChanged);
            this.incision_start_tb.Validating += new System.ComponentModel.CancelEventHandler(this.incision_start_tb_Validating);
            this.idx0_start_nrm_btn.Click += new System.EventHandler(this.idx0_start_nrm_btn_Click);
            this.idx0_start_plus_btn.Click += new System.EventHandler(this.idx0_start_plus_btn_Click);
            this.idx0_start_minus_btn.Click += new System.EventHandler(this.idx0_start_minus_btn_Click);
            this.idx0_end_nrm_btn.Click += new System.EventHandler(this.idx0_end_nrm_btn_Click);
            this.idx0_end_plus_btn.Click += new System.EventHandler(this.idx0_end_plus_btn_Click);
            this.idx0_end_minus_btn.Click += new System.EventHandler(this.idx0_end_minus_btn_Click);
            this.is_2p4_chk.CheckedChanged += new System.EventHandler(this.is_2p4_chk_CheckedChanged);
            this.idx1_start_nrm_btn.Click += new System.EventHandler(this.idx1_start_nrm_btn_Click);
            this.idx1_start_plus_btn.Click += new System.EventHandler(this.idx1_start_plus_btn_Click);
            this.idx1_start_minus_btn.Click += new System.EventHandler(this.idx1_start_minus_btn_Click);
            this.idx1_end_nrm_btn.Click += new System.EventHandler(this.idx1_end_nrm_btn_Click);
            this.idx1_end_plus_btn.Click += new System.EventHandler(this.idx1_end_plus_btn_Click);
            this.idx1_end_minus_btn.Click += new System.EventHandler(this.idx1_end_minus_btn_Click);
            this.is_incision_end_chk.CheckedChanged += new System.EventHandler(this.is_incision_end_chk_CheckedChanged);
            this.incision_end_tb.Validating += new System.ComponentModel.CancelEventHandler(this.incision_end_tb_Validating);
            this.first5_btn.Click += new System.EventHandler(this.first5_btn_Click);
            this.prev5_btn.Click += new System.EventHandler(this.prev5_btn_Click);
            this.next5_btn.Click += new System.EventHandler(this.next5_btn_Click);
            this.last5_btn.Click += new System.EventHandler(this.last5_btn_Click);
            this.is_nbr_chk.CheckedChanged += new System.EventHandler(this.is_nbr_chk_CheckedChanged);
            this.step_nbr_plus_btn.Click += new System.EventHandler(this.step_nbr_plus_btn_Click);
            this.step_nbr_minus_btn.Click += new System.EventHandler(this.step_nbr_minus_btn_Click);
            this.first_btn.Click += new System.EventHandler(this.first_btn_Click);
            this.prev_btn.Click += new System.EventHandler(this.prev_btn_Click);
            this.next_btn.Click += new System.EventHandler(this.next_btn_Click);
            this.last_btn.Click += new System.EventHandler(this.last_btn_Click);
            this.beam_cheek_chk_mp.InternalCheckBox.CheckedChanged += new System.EventHandler(this.beam_cheek_chk_mp_InternalCheckBox_CheckedChanged);
            this.beam_cheek_chk_mp.InternalButton.Click += new System.EventHandler(this.beam_cheek_chk_mp_InternalButton_Click);
            this.beam_girder_chk_mp.InternalCheckBox.CheckedChanged += new System.EventHandler(this.beam_girder_chk_mp_InternalCheckBox_CheckedChanged);
            this.beam_girder_chk_mp.InternalButton.Click += new System.EventHandler(this.beam_girder_chk_mp_InternalButton_Click);
            this.beam_ladder_chk_mp.InternalCheckBox.CheckedChanged += new System.EventHandler(this.beam_ladder_chk_mp_InternalCheckBox_CheckedChanged);
            this.beam_ladder_chk_mp.InternalButton.Click += new System.EventHandler(this.beam_ladder_chk_mp_InternalButton_Click);
            this.first_btn2.Click += new System.EventHandler(this.first_btn2_Click);
            this.prev_btn2.Click += new System.EventHandler(this.prev_btn2_Click);
            this.next_btn2.Click += new System.EventHandler(this.next_btn2_Click);
            this.last_btn2.Click += new System.EventHandler(this.last_btn2_Click);
            this.left_chk.CheckedChanged += new System.EventHandler(this.left_chk_CheckedChanged);
            this.counter_chk.CheckedChanged += new System.EventHandler(this.counter_chk_CheckedChanged);
            this.right_chk.CheckedChanged += new System.EventHandler(this.right_chk_CheckedChanged);
            this.c_top_tb.Validating += new System.ComponentModel.CancelEventHandler(this.c_top_tb_Validating);
            this.c_bot_tb.Validating += new System.ComponentModel.CancelEventHandler(this.c_bot_tb_Validating);
            this.depart_style6_cb.SelectedIndexChanged += new System.EventHandler(this.depart_style6_cb_SelectedIndexChanged);
            this.depart_edit6_btn.Click += new System.EventHandler(this.depart_edit6_btn_Click);
            this.arrive_style6_cb.SelectedIndexChanged += new System.EventHandler(this.arrive_style6_cb_SelectedIndexChanged);
            this.arrive_edit6_btn.Click += new System.EventHandler(this.arrive_edit6_btn_Click);
            this.b_side_radio.Click += new System.EventHandler(this.b_side_radio_Click);
            this.b_mid_radio.Click += new System.EventHandler(this.b_mid_radio_Click);
            this.b_left_tb.Validating += new System.ComponentModel.CancelEventHandler(this.b_left_tb_Validating);
            this.b_right_tb.Validating += new System.ComponentModel.CancelEventHandler(this.b_right_tb_Validating);
            this.is_lin3_radio.Click += new System.EventHandler(this.is_lin3_radio_Click);
            this.is_trav3_radio.Click += new System.EventHandler(this.is_trav3_radio_Click);
            this.is_step3_radio.Click += new System.EventHandler(this.is_step3_radio_Click);
            this.b_bot_tb.Validating += new System.ComponentModel.CancelEventHandler(this.b_bot_tb_Validating);
            this.depart_style5_cb.SelectedIndexChanged += new System.EventHandler(this.depart_style5_cb_SelectedIndexChanged);
            this.depart_edit5_btn.Click += new System.EventHandler(this.depart_edit5_btn_Click);
            this.arrive_style5_cb.SelectedIndexChanged += new System.EventHandler(this.arrive_style5_cb_SelectedIndexChanged);
            this.arrive_edit5_btn.Click += new System.EventHandler(this.arrive_edit5_btn_Click);
            this.off_tb.Validating += new System.ComponentModel.CancelEventHandler(this.off_tb_Validating);
            this.depart_style4_cb.SelectedIndexChanged += new System.EventHandler(this.depart_style4_cb_SelectedIndexChanged);
            this.depart_edit4_btn.Click += new System.EventHandler(this.depart_edit4_btn_Click);
            this.arrive_style4_cb.SelectedIndexChanged += new System.EventHandler(this.arrive_style4_cb_SelectedIndexChanged);
            this.arrive_edit4_btn.Click += new System.EventHandler(this.arrive_edit4_btn_Click);
            this.output_display_mp.InternalButton.Click += new System.EventHandler(this.output_display_mp_InternalButton_Click);
            this.is_course_chk.CheckedChanged += new System.EventHandler(this.is_course_chk_CheckedChanged);
            this.is_beam_chk.CheckedChanged += new System.EventHandler(this.is_beam_chk_CheckedChanged);
            this.is_rail_chk.CheckedChanged += new System.EventHandler(this.is_rail_chk_CheckedChanged);
            this.output_ground_mp.InternalButton.Click += new System.EventHandler(this.output_ground_mp_InternalButton_Click);
            this.is_course2_chk.CheckedChanged += new System.EventHandler(this.is_course2_chk_CheckedChanged);
            this.is_beam2_chk.CheckedChanged += new System.EventHandler(this.is_beam2_chk_CheckedChanged);
            this.is_rail2_chk.CheckedChanged += new System.EventHandler(this.is_rail2_chk_CheckedChanged);
            this.is_step_label_chk.CheckedChanged += new System.EventHandler(this.is_step_label_chk_CheckedChanged);
            this.ground_btn.Click += new System.EventHandler(this.ground_btn_Click);
            this.output_3d_mp.InternalButton.Click += new System.EventHandler(this.output_3d_mp_InternalButton_Click);
            this.dreiD_btn.Click += new System.EventHandler(this.dreiD_btn_Click);
            this.output_proj_mp.InternalButton.Click += new System.EventHandler(this.output_proj_mp_InternalButton_Click);
            this.proj_btn.Click += new System.EventHandler(this.proj_btn_Click);
            this.output_stepdia_mp.InternalButton.Click += new System.EventHandler(this.output_stepdia_mp_InternalButton_Click);
            this.first3_btn.Click += new System.EventHandler(this.first3_btn_Click);
            this.prev3_btn.Click += new System.EventHandler(this.prev3_btn_Click);
            this.next3_btn.Click += new System.EventHandler(this.next3_btn_Click);
            this.last3_btn.Click += new System.EventHandler(this.last3_btn_Click);
            this.stepdia_btn.Click += new System.EventHandler(this.stepdia_btn_Click);
            this.output_steps_mp.InternalButton.Click += new System.EventHandler(this.output_steps_mp_InternalButton_Click);
            this.is_steps_label_chk.CheckedChanged += new System.EventHandler(this.is_steps_label_chk_CheckedChanged);
            this.is_steps_dim_chk.CheckedChanged += new System.EventHandler(this.is_steps_dim_chk_CheckedChanged);
            this.steps_btn.Click += new System.EventHandler(this.steps_btn_Click);
            this.riser_btn.Click += new System.EventHandler(this.riser_btn_Click);
            this.output_beams_mp.InternalButton.Click += new System.EventHandler(this.output_beams_mp_InternalButton_Click);
            this.is_step_label_chk2.CheckedChanged += new System.EventHandler(this.is_step_label_chk2_CheckedChanged);
            this.first4_btn.Click += new System.EventHandler(this.first4_btn_Click);
            this.prev4_btn.Click += new System.EventHandler(this.prev4_btn_Click);
            this.next4_btn.Click += new System.EventHandler(this.next4_btn_Click);
            this.last4_btn.Click += new System.EventHandler(this.last4_btn_Click);
            this.beams_btn.Click += new System.EventHandler(this.beams_btn_Click);
            this.restore_btn.Click += new System.EventHandler(this.restore_btn_Click);
            this.save_btn.Click += new System.EventHandler(this.save_btn_Click);
            this.object_btn.Click += new System.EventHandler(this.object_btn_Click);
            this.reset_btn.Click += new System.EventHandler(this.reset_btn_Click);
            this.stair_country_cb.SelectedIndexChanged += new System.EventHandler(this.stair_country_cb_SelectedIndexChanged);
            this.stair_label_edit_btn.Click += new System.EventHandler(this.stair_label_edit_btn_Click);
            this.stair_label_tb.Validating += new System.ComponentModel.CancelEventHandler(this.stair_label_tb_Validating);
            this.orderBtn.Click += new System.EventHandler(this.orderBtn_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 690);
            this.panel4.Location = new System.Drawing.Point(580, 650);
            this.Name = "StairDlg";
            this.Text = "Treppe";
            this.ResumeLayout(false);
        }
    }
}
