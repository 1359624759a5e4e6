/*
 * Loads the stair object being edited into the course page of the stair dialog, rebuilds the grid
 * that lists all courses, and writes edits from the spindle page back into the stair data. Each
 * method opens the drawing data of the stair object, sorts the course ids under "C", and resolves
 * the active course from the "*STAIR*" "ACT" config value, falling back to 0 when that id is not
 * in the list. ath_stair_main_course_defaults sets m_defaults_is_running while it fills controls,
 * and ath_stair_main_spindle_action ignores all input while that flag is set. Which popup panel is
 * open is kept in config ("COURSE_POPUP", "SPINDLE_POPUP"), and each spindle edit is stored before
 * ath_stair_main_spindle_defaults redraws the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using Methods = QuavaNorSharp.Methods;
using QuavaNorSharp;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Fills every control of the course page for the active course and segment. Stored values
        /// come from dta_fp, while derived values such as the absolute end height, the walk line
        /// and the step proportions come from cpl_stair_calc. It ends by choosing which popup panel
        /// to show.
        /// </summary>
        void ath_stair_main_course_defaults()
        {
            // While this flag is true, ath_stair_main_spindle_action returns at once, so control
            // changes made below are not written back into the data. It is cleared only on the
            // last line.
            m_defaults_is_running = true;
            Ename en = new Ename();
            DtaFilePointer dta_fp = new DtaFilePointer();
            // dta_fp is opened only when a STAIR object is being edited. Otherwise it stays the
            // empty pointer created above.
            if (Main.editObj(ref en, "STAIR"))
            {
                dta_fp = DtaFilePointer.open(DtaType.DWG, DtaFilePointer.kReadWrite, en, null);
            }
            object[] act_lst = new object[0];
            if (dta_fp.dir("C", ref act_lst))
            {
                // Course ids are sorted so that "first" and "last" below mean the lowest and
                // highest id, and so that grid row indexes follow id order.
                Array.Sort(act_lst);
            }
            int act = 0;
            Main.cfgGet(new object[2] { "*STAIR*", "ACT" }, ref act);
            act = act_lst.Contains(act) ? act : 0;
            object[] segm_lst = new object[0];
            if (!(dta_fp is null))
            {
                dta_fp.dir(new object[3] { "C", act, "SEGM" }, ref segm_lst);
                if (segm_lst.Length != 0)
                {
                    Array.Sort(segm_lst);
                }
            }
            int segm = 0;
            Main.cfgGet(new object[2] { "*STAIR*", "SEGM" }, ref segm);
            // A stale segment number falls back to the lowest segment id. With no segments at all,
            // the config value is kept unchanged.
            if (!segm_lst.Contains(segm) && segm_lst.Length != 0) { segm = (int)segm_lst[0]; }
            string type = "";
            dta_fp.lobjGet(new object[3] { "C", act, "TYPE" }, ref type);
            bool is_segm_first = !(segm_lst is null) && segm_lst.Length != 0 && segm == (int)segm_lst[0];
            bool is_act_first = !(act_lst is null) && act_lst.Length != 0 && act == (int)act_lst[0];
            bool is_act_last = !(act_lst is null) && act_lst.Length != 0 && act == (int)act_lst[act_lst.Length - 1];
            DataItem obj = cpl_stair_calc(dta_fp);
            string popup = "";
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_POPUP" }, ref popup);
            double type_height = 0;
            dta_fp.lobjGet(new object[] { "C", act, "HEIGHT" }, ref type_height);
            double h = 0;
            // The absolute height at the end of the course comes from the calculated result, not
            // from the stored data. It is shown in h_abs_lbl further down.
            obj.get(new object[] { "C", act, "END", "HEIGHT" }, ref h);
            string ctype = cpl_stair_segment_ctype(dta_fp, act);
            // A landing counts as present when any entry exists under "LANDING". Only its first
            // entry (index 0) feeds depth, distance and side.
            bool landing_exists = !(dta_fp.get(new object[] { "C", act, "LANDING" }) is null);
            double landing_depth = 0;
            if (landing_exists) { dta_fp.lobjGet(new object[] { "C", act, "LANDING", 0, "DEPTH" }, ref landing_depth); }
            double landing_dist = 0;
            if (landing_exists) { dta_fp.lobjGet(new object[] { "C", act, "LANDING", 0, "DIST" }, ref landing_dist); }
            // "S" is the side used when no landing exists or the stored side cannot be read. It
            // drives the side radios at the end.
            string landing_side = "S";
            if (landing_exists) { dta_fp.lobjGet(new object[] { "C", act, "LANDING", 0, "SIDE" }, ref landing_side); }
            double s_width = 0;
            dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "WIDTH" }, ref s_width);
            double dir = 0;
            dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "DIR" }, ref dir);
            string side = "";
            dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "SIDE" }, ref side);
            string len_side = "";
            dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "LEN", "SIDE" }, ref len_side);
            double len = 0;
            // The stored length is keyed by the side read just before, so it is the length
            // measured on that side.
            dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "LEN", len_side }, ref len);
            double s_max = 0;
            dta_fp.lobjGet(new object[] { "C", act, "S" }, ref s_max);
            double s_max_max = 0;
            // The DEFAULT STEP limits are the allowed ranges for rise (S), tread (A) and step
            // measure (VAL). They are also passed to cpl_stair_calc_s when no proportions were
            // calculated.
            dta_fp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max_max);
            double s_min_min = 0;
            dta_fp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min_min);
            double a_max_max = 0;
            dta_fp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max_max);
            double a_min_min = 0;
            dta_fp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min_min);
            double val_max = 0;
            dta_fp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref val_max);
            double val_min = 0;
            dta_fp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref val_min);
            Vertex2Array walk = new Vertex2Array();
            obj.get(new object[] { "C", act, "WALK" }, ref walk);
            double total_walk = 0;
            // Sums the arc-aware length of every vertex in every sub-array of the walk line. This
            // gives the total walking length used to derive step proportions.
            for (int i1 = 0; i1 < walk.len(); i1++)
            {
                for (int i2 = 0; i2 < walk.getVertexArray(i1).len(); i2++)
                {
                    total_walk += walk.getVertexArray(i1).getVertex(i2).bulgLen();
                }
            }
            string start_is = "";
            dta_fp.lobjGet(new object[] { "C", act, "START", "STEP" }, ref start_is);
            string end_is = "";
            dta_fp.lobjGet(new object[] { "C", act, "END", "STEP" }, ref end_is);
            DataItem step_obj = obj.get(new object[] { "C", act, "PROP" });
            // When the calculation returned no "PROP" entry for this course, proportions are
            // computed directly from the course height and walk length. Start and end flags are
            // true when the stored step code is "A".
            if (step_obj is null)
            {
                step_obj = cpl_stair_calc_s(act, type_height, total_walk, s_max_max, s_min_min, a_max_max, a_min_min, "A" == start_is, "A" == end_is);
            }
            double proj_ang = cpl_stair_segment_dir(dta_fp, act);
            string sides = cpl_stair_segment_sides(dta_fp, act);
            string beam_str = "";
            dta_fp.lobjGet(new object[] { "C", act, "BEAM", "MOUNT" }, ref beam_str);
            bool is_str_beam_call = "STRING" == beam_str;
            double pos_incision = 0;
            bool def_pos_incis_exist = dta_fp.lobjGet(new object[] { "DEFAULT", "INCISION", "START" }, ref pos_incision);
            double neg_incision = 0;
            bool def_neg_incis_exist = dta_fp.lobjGet(new object[] { "DEFAULT", "INCISION", "END" }, ref neg_incision);
            // && binds tighter than ||, so incision is active when a start incision default exists
            // and this is the first course, or when an end incision default exists and this is the
            // last course.
            bool is_pos_incision = def_pos_incis_exist && is_act_first || def_neg_incis_exist && is_act_last;
            double a = 0;
            step_obj.get("A", ref a);
            double s = 0;
            step_obj.get("S", ref s);
            // Step measure is two rises plus one tread. For example, S = 0.17 and A = 0.29 give w
            // = 0.63, which is checked against VAL_MIN..VAL_MAX below.
            double w = 2 * s + a;

            double? wlength_l = cpl_stair_string_width(dta_fp, act, "LEFT");
            double? wlength_r = cpl_stair_string_width(dta_fp, act, "RIGHT");

            // Missing string widths count as zero. For example, width 1.00, left 0.06 and no right
            // string give a free zone of 0.94.
            double min_free_zone = s_width - (wlength_l ?? 0) - (wlength_r ?? 0);

            // The resolved course and segment are written back so that later calls and the grid
            // selection use the same ids, even after a fallback.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act);
            Main.cfgSet(new object[] { "*STAIR*", "SEGM" }, segm);

            // The course grid is rebuilt before the page controls are set, so that its selection
            // matches the course being shown.
            ath_stair_main_clst_defaults();

            ath_stair_course_type_image(ctype, side);
            // For straight courses ("LIN") the direction box is cleared and locked. Which side
            // checkbox is checked follows the segment sides, and both are enabled only when an
            // incision default applies.
            if ("LIN" == ctype)
            {
                dir_tb.Text = "";
                dir_tb.Enabled = false;
                right_chk.Checked = "R" == sides;
                left_chk.Checked = "R" != sides;
                right_chk.Enabled = is_pos_incision;
                left_chk.Enabled = is_pos_incision;
                main_course_landing_chk_mp.InternalCheckBox.Enabled = true;
                if (landing_exists)
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                    depth_tb.setVal(landing_depth);
                    depth_tb.Enabled = depth_inp_btn.Enabled = true;
                    dist_tb.setVal(landing_dist);
                    dist_tb.Enabled = dist_inp_btn.Enabled = true;
                    landing_side_s_radio.Enabled = true;
                    // On straight courses the landing can sit only at the start or end, so the
                    // middle side radio stays disabled.
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = true;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
                else
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = false;
                    landing_side_e_radio.Enabled = false;
                    landing_side_m_radio.Enabled = false;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
            }
            else if ("P4" == ctype)
            {
                dir_tb.setVal(proj_ang);
                dir_tb.Enabled = true;
                if (landing_exists)
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = true;
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = true;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
                else
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = false;
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = false;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                }
            }
            else if ("P2" == ctype)
            {
                dir_tb.setVal(proj_ang);
                dir_tb.Enabled = true;
                depth_tb.Text = "";
                depth_tb.Enabled = depth_inp_btn.Enabled = false;
                dist_tb.Text = "";
                dist_tb.Enabled = dist_inp_btn.Enabled = false;
                main_course_landing_chk_mp.InternalCheckBox.Enabled = true;
                if (landing_exists)
                {
                    bool landing_full = false;
                    dta_fp.lobjGet(new object[] { "C", act, "LANDING", 0, "FULL" }, ref landing_full);
                    bool landing_div_enable = false;
                    dta_fp.lobjGet(new object[] { "C", act, "LANDING", 0, "DIV_ENABLE" }, ref landing_div_enable);
                    main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                    is_divide_chk.Checked = !landing_full;
                    is_divide_chk.Enabled = landing_div_enable;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = !landing_full;
                    landing_side_m_radio.Enabled = !landing_full;
                    landing_side_e_radio.Enabled = !landing_full;
                }
                else
                {
                    main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                    is_divide_chk.Checked = false;
                    is_divide_chk.Enabled = false;
                    depth_tb.Text = "";
                    depth_tb.Enabled = depth_inp_btn.Enabled = false;
                    dist_tb.Text = "";
                    dist_tb.Enabled = dist_inp_btn.Enabled = false;
                    landing_side_s_radio.Enabled = false;
                    landing_side_m_radio.Enabled = false;
                    landing_side_e_radio.Enabled = false;
                }
            }
            step_obj.get("S", ref s);
            step_obj.get("A", ref a);
            // Checks run in order and only the first failure is reported. For example, with S
            // above S_MAX the rise message appears even if the tread is out of range too.
            if (!(s_min_min <= s && s <= s_max_max))
            {
                error_pb.Visible = err_msg_lbl.Visible = true;
                err_msg_lbl.Text = Main.msgGet("ATH_STAIR_125", "Steigung");
            }
            else if (!(a_min_min <= a && a <= a_max_max))
            {
                error_pb.Visible = err_msg_lbl.Visible = true;
                err_msg_lbl.Text = Main.msgGet("ATH_STAIR_126", "Auftritt");
            }
            else if (!(val_min <= w && w <= val_max))
            {
                error_pb.Visible = err_msg_lbl.Visible = true;
                err_msg_lbl.Text = Main.msgGet("ATH_STAIR_178", "Schrittmass");
            }
            else
            {
                error_pb.Visible = false;
                err_msg_lbl.Text = "";
            }

            // Any non-zero stored step count is treated as a manual override and flagged to the
            // user.
            int modifier = 0;
            dta_fp.lobjGet(new object[] { "C", act, "STEP", "NBR" }, ref modifier);
            if (modifier != 0)
            {
                stepnbr_mod_pb.Visible = stepnbr_msg_lbl.Visible = true;
                stepnbr_msg_lbl.Text = Main.msgGet("ATH_STAIR_258", "Stufenzahl modifiziert");
            }
            else
            {
                stepnbr_mod_pb.Visible = false;
                stepnbr_msg_lbl.Text = "";
            }

            height2_tb.setVal(type_height);
            string h_abs_txt = "";
            // The absolute height is multiplied by m_scale before it is formatted for the label.
            // The free zone below is formatted the same way.
            Methods.LabelFormatVal(ref h_abs_txt, h * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
            h_abs_lbl.Text = h_abs_txt;
            // Only the code "S" selects the S radio, so an empty or unknown value shows as "A".
            // The same holds for the end step.
            start_is_s2_radio.Checked = "S" == start_is;
            start_is_a2_radio.Checked = "S" != start_is;
            end_is_s2_radio.Checked = "S" == end_is;
            end_is_a2_radio.Checked = "S" != end_is;

            // Segment details are filled only while the segment popup is the open one.
            if ("SEGM" == popup)
            {
                ath_stair_segm_txt_lst(dta_fp, act);
                if (!(segm_lst is null))
                {
                    // The row index is the segment's position in the sorted list, so the grid rows
                    // must be in the same sorted order.
                    if (segm_lst.Length != 0 && Array.IndexOf(segm_lst, segm) != -1)
                    {
                        int row_idx = -1;
                        row_idx = Array.IndexOf(segm_lst, segm);
                        if (row_idx != -1)
                        {
                            segm_lst_dgv.Rows[row_idx].Selected = true;
                        }
                    }
                }
                len2_tb.setVal(len);
                // Only "I" selects the inner-length radio, and any other value selects the other
                // one.
                len_i_radio.Checked = "I" == len_side;
                len_a_radio.Checked = "I" != len_side;
                width2_tb.setVal(s_width);
                string w2_txt = "";
                Methods.LabelFormatVal(ref w2_txt, min_free_zone * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                step_width_lbl.Text = w2_txt;
                bool ishr = false;
                dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "LEFT", "IS_HR" }, ref ishr);
                is_hr_left_chk.Checked = ishr;
                string sw_segm_stype = "";
                dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "LEFT", "TYPE" }, ref sw_segm_stype);
                // Only "FREE" marks a rail side as free; any other stored type, including none,
                // shows as wall.
                is_free_left_radio.Checked = "FREE" == sw_segm_stype;
                is_wall_left_radio.Checked = "FREE" != sw_segm_stype;
                ishr = false;
                dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "RIGHT", "IS_HR" }, ref ishr);
                is_hr_right_chk.Checked = ishr;
                sw_segm_stype = "";
                dta_fp.lobjGet(new object[] { "C", act, "SEGM", segm, "RAIL", "RIGHT", "TYPE" }, ref sw_segm_stype);
                is_free_right_radio.Checked = "FREE" == sw_segm_stype;
                is_wall_right_radio.Checked = "FREE" != sw_segm_stype;
            }

            ath_stair_landing_txt_lst(dta_fp, act);
            // At most one side radio is checked. A value other than S, M or E leaves all three
            // unchecked.
            landing_side_s_radio.Checked = "S" == landing_side;
            landing_side_m_radio.Checked = "M" == landing_side;
            landing_side_e_radio.Checked = "E" == landing_side;

            this.cpl_dcl_image_stair(dta_fp, Main.cfgGet("*STAIR*"));

            // An empty or unknown popup value closes every popup panel.
            switch (popup)
            {
                case "PROP":
                    cplFlowLayoutForPopup2.UpdateView(main_course_prop_mp);
                    break;
                case "SEGM":
                    cplFlowLayoutForPopup2.UpdateView(main_course_segm_mp);
                    break;
                case "LANDING":
                    cplFlowLayoutForPopup2.UpdateView(main_course_landing_chk_mp);
                    break;
                default:
                    cplFlowLayoutForPopup2.CloseAll();
                    break;
            }
            // The pointer is closed only after the preview image has been drawn from it.
            DtaFilePointer.close(ref dta_fp);

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Rebuilds c_lst_dgv with one row per course in sorted id order. Each row holds the
        /// number, localized type, direction, sides, height, absolute height and start and end step
        /// codes. Rows beyond the current count are removed, and the active course row is selected.
        /// </summary>
        void ath_stair_main_clst_defaults()
        {
            Ename en = new Ename();
            DtaFilePointer dta_fp = new DtaFilePointer();
            if (Main.editObj(ref en, "STAIR"))
            {
                dta_fp = DtaFilePointer.open(DtaType.DWG, DtaFilePointer.kReadWrite, en, null);
            }
            object[] act_lst = new object[0];
            if (dta_fp.dir("C", ref act_lst))
            {
                Array.Sort(act_lst);
            }
            int act = 0;
            Main.cfgGet(new object[2] { "*STAIR*", "ACT" }, ref act);
            act = act_lst.Contains(act) ? act : 0;
            // Absolute heights are looked up per course id in the result of
            // ath_stair_main_clst_height.
            DataItem dta_height_abs = ath_stair_main_clst_height(dta_fp);
            for (int act_idx = 0; act_idx < act_lst.Length; act_idx++)
            {
                string type = "";
                dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "TYPE" }, ref type);
                string ctype = "";
                dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "CTYPE" }, ref ctype);
                // Row numbers are 1-based positions in the sorted list, not course ids.
                int col_no = act_idx + 1;
                string type_str = "";
                // Any type other than COURSE, SPIRAL or SPINDLE is labelled as a platform.
                if ("COURSE" == type)
                {
                    type_str = Main.msgGet("ATH_STAIR_129", "Lauf");
                }
                else if ("SPIRAL" == type)
                {
                    type_str = Main.msgGet("ATH_STAIR_151", "Wendel");
                }
                else if ("SPINDLE" == type)
                {
                    type_str = Main.msgGet("ATH_STAIR_152", "Spindel");
                }
                else
                {
                    type_str = Main.msgGet("ATH_STAIR_113", "Podest");
                }
                double dir = 0;
                // Direction source depends on type. Courses use the computed segment direction and
                // spirals and spindles use "ANG". Others read "INPUT/DIR" when ctype is "INPUT"
                // and plain "DIR" otherwise.
                if ("COURSE" == type)
                {
                    dir = cpl_stair_segment_dir(dta_fp, (int)act_lst[act_idx]);
                }
                else if (type == "SPIRAL" || type == "SPINDLE")
                {
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "ANG" }, ref dir);
                }
                else if ("INPUT" == ctype)
                {
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "INPUT", "DIR" }, ref dir);
                }
                else
                {
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "DIR" }, ref dir);
                }
                string side_str = "";
                if ("COURSE" == type) { side_str = cpl_stair_segment_sides(dta_fp, (int)act_lst[act_idx]); }
                else if (type == "SPIRAL" || type == "SPINDLE")
                {
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "SEGM", 0, "SIDE" }, ref side_str);
                }
                else if ("INPUT" == ctype)
                {
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "INPUT", "SIDE" }, ref side_str);
                }
                else { dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "SIDE" }, ref side_str); }
                double height = 0;
                // Platforms show a height of 0 because no height is read for them.
                if (type != "PLATFORM")
                {
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "HEIGHT" }, ref height);
                }
                double? height_abs = null;
                dta_height_abs.get(act_lst[act_idx], ref height_abs);
                bool is_last_item = (act_idx + 1) == act_lst.Length;
                // The absolute height is kept only for platforms and for the last row, and is
                // blanked on every other row.
                if ((type != "PLATFORM") && !is_last_item)
                {
                    height_abs = null;
                }
                string start_is = "";
                if (type == "COURSE" || type == "SPIRAL" || type == "SPINDLE")
                {
                    // Start and end step are read from the row's own course.
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "START", "STEP" }, ref start_is);
                    // The stored step code is passed through Main.msgGet before it is displayed.
                    start_is = Main.msgGet("", start_is);
                }
                string end_is = "";
                if (type == "COURSE" || type == "SPIRAL" || type == "SPINDLE")
                {
                    dta_fp.lobjGet(new object[] { "C", act_lst[act_idx], "END", "STEP" }, ref end_is);
                    end_is = Main.msgGet("", end_is);
                }
                object[] lb_content = new object[] { col_no, type_str, dir, side_str, height, height_abs, start_is, end_is };
                c_lst_dgv.UpdateLine(act_idx, lb_content);
            }
            // Removes rows left over from a longer earlier list. For example, after going from 4
            // courses to 3, every row from index 3 onwards is dropped.
            c_lst_dgv.RemoveLinesFrom(act_lst.Length);
            if (act_lst.Length != 0 && Array.IndexOf(act_lst, act) != -1)
            {
                int row_idx = -1;
                row_idx = Array.IndexOf(act_lst, act);
                // The current row is moved only while rowChanged is false, so an existing grid
                // selection is not overridden.
                if (row_idx != -1 && !rowChanged)
                {
                    c_lst_dgv.CurrentCell = c_lst_dgv.Rows[row_idx].Cells[0];
                    c_lst_dgv.Rows[row_idx].Selected = true;
                }
            }
            // Removing a course is disabled when the list is empty or the active course is the
            // first one. For ids [1, 2, 3] with act = 1 the item is disabled, and with act = 2 it
            // is enabled.
            rem_context_item.Enabled = (act_lst.Length == 0 || act == (int)act_lst[0]) ? false : true;
            DtaFilePointer.close(ref dta_fp);
        }
        /// <summary>
        /// Handles one input from the spindle page, named by key, for the active course. Value
        /// boxes follow a common pattern: the current stored value is used as the starting value
        /// and the box is rewritten with what was read. Only a changed value is stored and the page
        /// redrawn through ath_stair_main_spindle_defaults.
        /// </summary>
        void ath_stair_main_spindle_action(string key)
        {
            // Ignores events raised while the course page is being filled by code.
            if (m_defaults_is_running) { return; }
            Ename en = new Ename();
            DtaFilePointer dta_fp = new DtaFilePointer();
            if (Main.editObj(ref en, "STAIR"))
            {
                dta_fp = DtaFilePointer.open(DtaType.DWG, DtaFilePointer.kReadWrite, en, null);
            }
            object[] act_lst = new object[0];
            if (dta_fp.dir("C", ref act_lst))
            {
                Array.Sort(act_lst);
            }
            int act = 0;
            Main.cfgGet(new object[2] { "*STAIR*", "ACT" }, ref act);
            act = act_lst.Contains(act) ? act : 0;
            double height = 0;
            dta_fp.lobjGet(new object[] { "C", act, "HEIGHT" }, ref height);
            double dir = 0;
            dta_fp.lobjGet(new object[] { "C", act, "ANG" }, ref dir);
            string start_side = "";
            dta_fp.lobjGet(new object[] { "C", act, "SEGM", 0, "SIDE" }, ref start_side);
            double spin_radius = 0;
            dta_fp.lobjGet(new object[] { "C", act, "SPINDLE", "RADIUS" }, ref spin_radius);
            double step = 0;
            dta_fp.lobjGet(new object[] { "C", act, "SPINDLE", "STEP" }, ref step);
            cpl_stair_calc(dta_fp).get(new object[] { "C", act, "PROP" });
            object[] landing_lst = new object[0];
            if (!(dta_fp is null))
            {
                dta_fp.dir(new object[3] { "C", act, "LANDING" }, ref landing_lst);
            }
            landing_lst = landing_lst.Remove("");
            // Landing edits target the first listed landing id, or 0 when none exist.
            int landing = landing_lst.Length != 0 ? (int)landing_lst[0] : 0;
            double to_bottom_ang = 0;
            dta_fp.lobjGet(new object[] { "C", act, "LANDING", landing, "ANGLE" }, ref to_bottom_ang);
            double bottom_dir = 0;
            dta_fp.lobjGet(new object[] { "C", act, "LANDING", landing, "DIR" }, ref bottom_dir);
            string popup = "";
            Main.cfgGet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, ref popup);
            if (key == "main_course_prop")
            {
                // Toggles the properties popup: if it is already open, null clears the setting.
                // Otherwise "PROP" opens it.
                Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, "PROP" != popup ? "PROP" : null);
                ath_stair_main_spindle_defaults();
            }
            else if (key == "dir")
            {
                double d = dir;
                dir2_tb.getVal(ref d);
                // Spindle angle is capped at one full turn. For example, an entry of 7.0 becomes
                // 2π (about 6.283), and that capped value is written back into the box.
                d = Math.Min(d, 2 * Math.PI);
                dir2_tb.setVal(d);
                if (d != dir)
                {
                    dta_fp.lobjSet(new object[] { "C", act, "ANG" }, d);
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "radius")
            {
                double r = spin_radius;
                radius_tb.getVal(ref r);
                radius_tb.setVal(r);
                if (r != spin_radius)
                {
                    dta_fp.lobjSet(new object[] { "C", act, "SPINDLE", "RADIUS" }, r);
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "spd_step")
            {
                double s = step;
                spd_step_tb.getVal(ref s);
                spd_step_tb.setVal(s);
                if (s != step)
                {
                    dta_fp.lobjSet(new object[] { "C", act, "SPINDLE", "STEP" }, s);
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "height_pick")
            {
                // Closes the dialog with m_ret set to 10 instead of editing a value on this page.
                m_ret = 10;
                Close();
            }
            else if (key == "height")
            {
                double h = height;
                height3_tb.getVal(ref h);
                height3_tb.setVal(h);
                if (h != height)
                {
                    dta_fp.lobjSet(new object[] { "C", act, "HEIGHT" }, h);
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "is_fix")
            {
                // "FIX" and "OV" are the two spindle types this page can store.
                dta_fp.lobjSet(new object[] { "C", act, "SPINDLE", "TYPE" }, "FIX");
                ath_stair_main_spindle_defaults();
            }
            else if (key == "is_over")
            {
                dta_fp.lobjSet(new object[] { "C", act, "SPINDLE", "TYPE" }, "OV");
                ath_stair_main_spindle_defaults();
            }
            else if (key == "start_is_s")
            {
                // Start and end step codes are stored as "S" or "A". These are the same codes the
                // course page compares against.
                dta_fp.lobjSet(new object[] { "C", act, "START", "STEP" }, "S");
                ath_stair_main_spindle_defaults();
            }
            else if (key == "start_is_a")
            {
                dta_fp.lobjSet(new object[] { "C", act, "START", "STEP" }, "A");
                ath_stair_main_spindle_defaults();
            }
            else if (key == "end_is_s")
            {
                dta_fp.lobjSet(new object[] { "C", act, "END", "STEP" }, "S");
                ath_stair_main_spindle_defaults();
            }
            else if (key == "end_is_a")
            {
                dta_fp.lobjSet(new object[] { "C", act, "END", "STEP" }, "A");
                ath_stair_main_spindle_defaults();
            }
            else if (key == "main_course_landing")
            {

                // Toggles the landing popup the same way as the properties popup.
                Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, "LANDING" != popup ? "LANDING" : null);
                ath_stair_main_spindle_defaults();
            }
            else if (key == "is_landing")
            {

                if (main_course_landing_chk_mp.InternalCheckBox.Checked)
                {
                    // Turning a landing on stores the result of cpl_stair_spindle_landing_init and
                    // opens the landing popup. If that call returns null, nothing is stored and no
                    // popup opens, but the page is still redrawn.
                    DataItem landing_init = cpl_stair_spindle_landing_init(dta_fp, act);
                    if (!(landing_init is null))
                    {
                        dta_fp.lobjSet(new object[] { "C", act, "LANDING" }, landing_init);
                        if ("LANDING" != popup)
                        {
                            Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, "LANDING");
                        }
                    }
                }
                else
                {
                    // Turning the landing off removes the whole "LANDING" entry and closes the
                    // landing popup only if it was the one open.
                    dta_fp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    if ("LANDING" == popup)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, null);
                    }
                }
                ath_stair_main_spindle_defaults();
            }
            else if (key == "landing_angle")
            {
                double ang = to_bottom_ang;
                landing_angle_tb.getVal(ref ang);
                landing_angle_tb.setVal(ang);
                if (ang != to_bottom_ang)
                {
                    dta_fp.lobjSet(new object[] { "C", act, "LANDING", landing, "ANGLE" }, ang);
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "landing_dir")
            {
                double landing_dir = bottom_dir;
                landing_dir_tb.getVal(ref landing_dir);
                landing_dir_tb.setVal(landing_dir);
                if (landing_dir != bottom_dir)
                {
                    dta_fp.lobjSet(new object[] { "C", act, "LANDING", landing, "DIR" }, landing_dir);
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "landing-")
            {
                DataItem prop = cpl_stair_calc(dta_fp);
                double to_ang = 0;
                prop.get(new object[] { "C", act, "PROP", "ANG" }, ref to_ang);
                // Moves the landing back by one step angle from a fresh calculation. For example,
                // with angle 1.0 and step angle 0.2 the result is 0.8.
                double new_to_bottom_ang = to_bottom_ang - 1 * to_ang;
                dta_fp.lobjSet(new object[] { "C", act, "LANDING", landing, "ANGLE" }, new_to_bottom_ang);
                ath_stair_main_spindle_defaults();
            }
            else if (key == "landing+")
            {
                DataItem prop = cpl_stair_calc(dta_fp);
                double to_ang = 0;
                prop.get(new object[] { "C", act, "PROP", "ANG" }, ref to_ang);
                // Moves the landing forward by 1.1 step angles. With angle 1.0 and step angle 0.2
                // this gives 1.22.
                double new_to_bottom_ang = to_bottom_ang + 1.1 * to_ang;
                dta_fp.lobjSet(new object[] { "C", act, "LANDING", landing, "ANGLE" }, new_to_bottom_ang);
                ath_stair_main_spindle_defaults();
            }
            // Reached on every key, including after Close() for "height_pick". Stored edits are
            // written before the pointer is closed.
            DtaFilePointer.close(ref dta_fp);
        }
    }
}
