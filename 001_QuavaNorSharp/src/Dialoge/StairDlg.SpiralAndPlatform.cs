/*
 * Handles the spindle, spiral and platform pages of the stair dialog by reading and writing one
 * course of the STAIR object's data and mirroring it into form controls. Each action method opens
 * the object read-write, resolves the active course from the *STAIR* ACT config value, writes the
 * edited value and then calls the matching defaults method. That defaults method reopens the
 * object, rereads everything, refills the controls, redraws the preview and picks which popup
 * panel is shown. The m_defaults_is_running flag is held for a whole defaults run, and action
 * methods return at once while it is set. Keys height_pick and sym_input leave through m_ret and
 * Close instead of a refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    //######################################################################################################
    public partial class StairDlg
    {
        /// <summary>
        /// Refills the spindle page for the active course. It reads height, angle, spindle radius,
        /// step and type, plus the first landing, from the stair object, writes the resolved course
        /// index back to config and sets every related control. It ends by opening the popup panel
        /// named by *STAIR* SPINDLE_POPUP. The flag set first and cleared last makes action
        /// methods, which return while it is set, ignore the control updates made here.
        /// </summary>
        private void ath_stair_main_spindle_defaults()
        {
            m_defaults_is_running = true;
            Ename stair_e = new Ename();
            DtaFilePointer stair_fp = new DtaFilePointer();
            // If editObj returns false, the unopened pointer created above stays in use and every
            // read below goes through it.
            if (Main.editObj(ref stair_e, "STAIR")) { stair_fp = DtaFilePointer.open(DtaType.kObjData, DtaFilePointer.kReadWrite, stair_e); }
            object[] course_sm = new object[0];
            // Course keys under C are sorted only when dir succeeds; they serve only to check that
            // the configured course exists.
            if (stair_fp.dir("C", ref course_sm)) { Array.Sort(course_sm); }
            int course_nir = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref course_nir);
            // Falls back to course 0 when the configured index is not among the course keys. For
            // example, keys {0,1,2} with ACT 5 give 0.
            course_nir = CplArray.Contains(course_sm, (object)course_nir) ? course_nir : 0;

            double main_course_height = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "HEIGHT" }, ref main_course_height);
            double main_course_dir = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "ANG" }, ref main_course_dir);
            string main_course_btn_txt = "";
            // The course type image text comes from the SIDE of segment 0 only.
            stair_fp.lobjGet(new object[] { "C", course_nir, "SEGM", 0, "SIDE" }, ref main_course_btn_txt);
            double main_course_spindle_curve_rad = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "SPINDLE", "RADIUS" }, ref main_course_spindle_curve_rad);
            double main_course_spindle_curve_step = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "SPINDLE", "STEP" }, ref main_course_spindle_curve_step);
            string main_course_spindle_type = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "SPINDLE", "TYPE" }, ref main_course_spindle_type);
            DataItem prop = cpl_stair_calc(stair_fp).get(new object[] { "C", course_nir, "PROP" });
            object[] course_lp = new object[0];
            if (stair_fp != null) { stair_fp.dir(new object[] { "C", course_nir, "LANDING" }, ref course_lp); }
            // Empty-string keys are dropped from the landing list. The first remaining key is the
            // landing shown on this page, and index 0 is used when none remains; landing_bool is
            // then false and the landing controls are cleared below.
            course_lp = CplArray.Remove(course_lp, "");
            bool landing_bool = course_lp.Length > 0;
            int landin_nd = landing_bool ? (int)course_lp[0] : 0;
            double landing_dir = 0.0;
            // landing_dir holds the landing's ANGLE entry and landing_degr holds its DIR entry;
            // the textboxes are filled the same way round.
            stair_fp.lobjGet(new object[] { "C", course_nir, "LANDING", landin_nd, "ANGLE" }, ref landing_dir);
            double landing_degr = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "LANDING", landin_nd, "DIR" }, ref landing_degr);
            // Storing the index back makes a fallback to course 0 persist, so later action calls
            // resolve the same course.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, course_nir);
            string spindle_popup = "";
            Main.cfgGet(new object[] { "*STAIR*", "SPINDLE_POPUP" }, ref spindle_popup);
            ath_stair_main_clst_defaults();
            ath_stair_course_type_image("SPINDLE", main_course_btn_txt);
            dir2_tb.setVal(main_course_dir);
            height3_tb.setVal(main_course_height);
            radius_tb.setVal(main_course_spindle_curve_rad);
            spd_step_tb.setVal(main_course_spindle_curve_step);
            string pick = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "START", "STEP" }, ref pick);
            // Any START STEP other than A, including the empty initial value, checks the S radio;
            // the END STEP pair below follows the same rule.
            start_is_a3_radio.Checked = pick == "A";
            start_is_s3_radio.Checked = pick != "A";
            pick = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "END", "STEP" }, ref pick);
            end_is_a3_radio.Checked = pick == "A";
            end_is_s3_radio.Checked = pick != "A";
            // When TYPE is neither OV nor FIX, both radios end up unchecked.
            is_over_radio.Checked = main_course_spindle_type == "OV";
            is_fix_radio.Checked = main_course_spindle_type == "FIX";
            if (landing_bool)
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                landing_angle_tb.setVal(landing_dir);
                landing_angle_tb.Enabled = true;
                landing_dir_tb.setVal(landing_degr);
                landing_dir_tb.Enabled = true;
                landing_plus_btn.Enabled = true;
                landing_minus_btn.Enabled = true;
                string height_txt = "";
                // The landing height label shows the course height multiplied by m_scale and
                // formatted through getFormat(). For example, height 2.8 with m_scale 1000 gives a
                // formatted 2800.
                Methods.LabelFormatVal(ref height_txt, main_course_height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                height4_lbl.Text = height_txt;
            }
            else
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                landing_angle_tb.Text = "";
                landing_angle_tb.Enabled = false;
                landing_dir_tb.Text = "";
                landing_dir_tb.Enabled = false;
                landing_plus_btn.Enabled = false;
                landing_minus_btn.Enabled = false;
                height4_lbl.Text = "";
            }
            ath_stair_segm_txt_lst(stair_fp, course_nir);
            ath_stair_landing_txt_lst(stair_fp, course_nir);
            error_pb.Visible = false;
            err_msg_lbl.Text = "";
            // Redraws the stair preview from the open pointer and the whole *STAIR* config
            // subtree.
            this.cpl_dcl_image_stair(stair_fp, Main.cfgGet("*STAIR*"));
            // Opens only the popup the config names: PROP shows main_course_prop_mp, LANDING shows
            // the landing panel, and any other value, including empty, closes every popup.
            switch (spindle_popup)
            {
                case "PROP": this.cplFlowLayoutForPopup2.UpdateView(main_course_prop_mp); break;
                case "LANDING": this.cplFlowLayoutForPopup2.UpdateView(main_course_landing_chk_mp); break;
                default: this.cplFlowLayoutForPopup2.CloseAll(); break;
            }
            // The pointer is closed before the flag drops, so every control update above happens
            // while action methods still return early.
            DtaFilePointer.close(ref stair_fp);
            m_defaults_is_running = false;
        }
        #region spindle_action

        /// <summary>
        /// Applies one spiral-page edit named by key to the active course. It first reads the
        /// stored values, so each numeric handler starts its textbox read from the stored value and
        /// writes only when the entered value differs. Each handled key that changes data then
        /// calls ath_stair_main_spiral_defaults, which reopens the object and refreshes the page.
        /// </summary>
        private void ath_stair_main_spiral_action(string key)
        {
            if (m_defaults_is_running) { return; }
            Ename stair_e = new Ename();
            DtaFilePointer stair_fp = new DtaFilePointer();
            if (Main.editObj(ref stair_e, "STAIR")) { stair_fp = DtaFilePointer.open(DtaType.kObjData, DtaFilePointer.kReadWrite, stair_e); }
            object[] course_sm = new object[0];
            if (stair_fp.dir("C", ref course_sm)) { Array.Sort(course_sm); }
            int course_nir = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref course_nir);
            course_nir = CplArray.Contains(course_sm, (object)course_nir) ? course_nir : 0;

            object[] mn_segm_sm = new object[0];
            if (stair_fp != null) { stair_fp.dir(new object[] { "C", course_nir, "SEGM" }, ref mn_segm_sm); }
            if (mn_segm_sm.Length > 0) { Array.Sort(mn_segm_sm); }
            int mn_segm_nir = 0;
            // END HEIGHT here comes from the cached *STAIR_CALC* config entry, not from a fresh
            // cpl_stair_calc run; the landing step keys below recompute instead.
            DataItem main_row_di = Main.cfgGet("*STAIR_CALC*");
            double main_course_height = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "HEIGHT" }, ref main_course_height);
            double main_course_height4 = 0.0;
            main_row_di.get(new object[] { "C", course_nir, "END", "HEIGHT" }, ref main_course_height4);
            double main_course_dx = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "SEGM", mn_segm_nir, "WIDTH" }, ref main_course_dx);
            double main_course_dir = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "ANG" }, ref main_course_dir);
            double main_course_rc = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "RC" }, ref main_course_rc);
            object[] course_lp = new object[0];
            if (stair_fp != null) { stair_fp.dir(new object[] { "C", course_nir, "LANDING" }, ref course_lp); }
            course_lp = CplArray.Remove(course_lp, "");
            int landin_nd = course_lp.Length > 0 ? (int)course_lp[0] : 0;
            double landing_dir = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "LANDING", landin_nd, "ANGLE" }, ref landing_dir);
            double landing_degr = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "LANDING", landin_nd, "DIR" }, ref landing_degr);
            string spiral_popup = "";
            Main.cfgGet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, ref spiral_popup);

            // Popup keys toggle. Pressing the prop button while PROP is open stores null, which
            // the refresh's switch treats as close-all; otherwise PROP is stored and opened.
            if (key == "main_course_prop")
            {
                Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, spiral_popup != "PROP" ? "PROP" : null);
                ath_stair_main_spiral_defaults();
            }
            else if (key == "dir")
            {
                double val = main_course_dir;
                this.dir3_tb.getVal(ref val);
                // The entered angle is capped at 2π before being shown and stored, so 7.0 becomes
                // about 6.2832; no lower bound is applied.
                val = Math.Min(val, 2.0 * Math.PI);
                this.dir3_tb.setVal(val);
                // Exact double comparison: only a value that differs from the stored ANG triggers
                // a write and a refresh, so re-entering the same number leaves the data untouched.
                if (val != main_course_dir)
                {
                    stair_fp.lobjSet(new object[] { "C", course_nir, "ANG" }, val);
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "width")
            {
                double val = main_course_dx;
                this.width3_tb.getVal(ref val);
                this.width3_tb.setVal(val);
                if (val != main_course_dx)
                {
                    // Width is stored on segment 0, because mn_segm_nir stays 0 whatever segments
                    // the course has.
                    stair_fp.lobjSet(new object[] { "C", course_nir, "SEGM", mn_segm_nir, "WIDTH" }, val);
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "rc")
            {
                double val = main_course_rc;
                this.rc2_tb.getVal(ref val);
                this.rc2_tb.setVal(val);
                if (val != main_course_rc)
                {
                    stair_fp.lobjSet(new object[] { "C", course_nir, "RC" }, val);
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "height_pick")
            {
                // Sets result code 10 and closes the form without a refresh; execution still
                // reaches the pointer close at the end of this method.
                m_ret = 10;
                this.Close();
            }
            else if (key == "height")
            {
                double val = main_course_height;
                this.height4_tb.getVal(ref val);
                this.height4_tb.setVal(val);
                if (val != main_course_height)
                {
                    stair_fp.lobjSet(new object[] { "C", course_nir, "HEIGHT" }, val);
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "start_is_s")
            {
                // Step keys write the literal S or A into START or END STEP unconditionally and
                // refresh. The spiral defaults then check the A radio for any value other than S.
                stair_fp.lobjSet(new object[] { "C", course_nir, "START", "STEP" }, "S");
                ath_stair_main_spiral_defaults();
            }
            else if (key == "start_is_a")
            {
                stair_fp.lobjSet(new object[] { "C", course_nir, "START", "STEP" }, "A");
                ath_stair_main_spiral_defaults();
            }
            else if (key == "end_is_s")
            {
                stair_fp.lobjSet(new object[] { "C", course_nir, "END", "STEP" }, "S");
                ath_stair_main_spiral_defaults();
            }
            else if (key == "end_is_a")
            {
                stair_fp.lobjSet(new object[] { "C", course_nir, "END", "STEP" }, "A");
                ath_stair_main_spiral_defaults();
            }
            else if (key == "main_course_landing")
            {
                Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, spiral_popup != "LANDING" ? "LANDING" : null);
                ath_stair_main_spiral_defaults();
            }
            else if (key == "is_landing")
            {
                // The checkbox state, already toggled by the user, decides the direction. Checked
                // asks cpl_stair_spiral_landing_init for a new LANDING subtree; unchecked stores
                // null at LANDING.
                if (this.main_course_landing_chk_mp.InternalCheckBox.Checked)
                {
                    DataItem val_di = cpl_stair_spiral_landing_init(stair_fp, course_nir);
                    // When init returns null, nothing is stored, and the refresh below finds no
                    // landing and unchecks the box again.
                    if (val_di != null)
                    {
                        stair_fp.lobjSet(new object[] { "C", course_nir, "LANDING" }, val_di);
                        // Opens the landing popup only if it is not already the active one, which
                        // replaces an open PROP popup.
                        if (spiral_popup != "LANDING") { Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, "LANDING"); }
                    }
                }
                else
                {
                    stair_fp.lobjSet(new object[] { "C", course_nir, "LANDING" }, null);
                    // Clears the popup only if the landing popup was the open one; an open PROP
                    // popup stays.
                    if (spiral_popup == "LANDING") { Main.cfgSet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, null); }
                }

                // The refresh runs in both branches, so the checkbox, landing fields and popup
                // match the stored data.
                ath_stair_main_spiral_defaults();
            }
            else if (key == "landing_lst") { }
            else if (key == "landing_angle")
            {
                // Edits the ANGLE entry of the first landing key; the landing_dir key below edits
                // DIR. Each writes only when the value changed.
                double val = landing_dir;
                this.landing_angle2_tb.getVal(ref val);
                this.landing_angle2_tb.setVal(val);
                if (val != landing_dir)
                {
                    stair_fp.lobjSet(new object[] { "C", course_nir, "LANDING", landin_nd, "ANGLE" }, val);
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "landing_dir")
            {
                double val = landing_degr;
                this.landing_dir2_tb.getVal(ref val);
                this.landing_dir2_tb.setVal(val);
                if (val != landing_degr)
                {
                    stair_fp.lobjSet(new object[] { "C", course_nir, "LANDING", landin_nd, "DIR" }, val);
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "landing-")
            {
                // The step keys recompute the stair to get the course's PROP ANG and shift the
                // landing ANGLE by it. With ANGLE 1.0 and PROP ANG 0.2, this key stores 0.8, while
                // landing+ stores 1.0 + 1.1 × 0.2 = 1.22.
                main_row_di = cpl_stair_calc(stair_fp);
                double prop_dir = 0.0; main_row_di.get(new object[] { "C", course_nir, "PROP", "ANG" }, ref prop_dir);
                double val = landing_dir - 1.0 * prop_dir;
                stair_fp.lobjSet(new object[] { "C", course_nir, "LANDING", landin_nd, "ANGLE" }, val);
                ath_stair_main_spiral_defaults();
            }
            else if (key == "landing+")
            {
                // Unlike the typed edits, both step keys write and refresh unconditionally.
                main_row_di = cpl_stair_calc(stair_fp);
                double prop_dir = 0.0; main_row_di.get(new object[] { "C", course_nir, "PROP", "ANG" }, ref prop_dir);
                double val = landing_dir + 1.1 * prop_dir;
                stair_fp.lobjSet(new object[] { "C", course_nir, "LANDING", landin_nd, "ANGLE" }, val);
                ath_stair_main_spiral_defaults();
            }
            // Reached on every path, including height_pick after the form was closed and keys that
            // match no branch.
            DtaFilePointer.close(ref stair_fp);
        }
        /// <summary>
        /// Refills the spiral page for the active course. It runs cpl_stair_calc for fresh results,
        /// sums the walk line length, and takes the step proportions from the calculated PROP or
        /// computes them. It then fills height, absolute end height, angle, width, RC, the step
        /// radios and the landing controls, before redrawing the preview and applying SPIRAL_POPUP.
        /// Like the spindle defaults, it holds m_defaults_is_running for the whole run and clears
        /// it after the pointer is closed.
        /// </summary>
        private void ath_stair_main_spiral_defaults()
        {
            m_defaults_is_running = true;
            Ename stair_e = new Ename();
            DtaFilePointer stair_fp = new DtaFilePointer();
            if (Main.editObj(ref stair_e, "STAIR")) { stair_fp = DtaFilePointer.open(DtaType.kObjData, DtaFilePointer.kReadWrite, stair_e); }
            object[] course_sm = new object[0];
            if (stair_fp.dir("C", ref course_sm)) { Array.Sort(course_sm); }
            int course_nir = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref course_nir);
            course_nir = CplArray.Contains(course_sm, (object)course_nir) ? course_nir : 0;

            object[] mn_segm_sm = new object[0];
            if (stair_fp != null) { stair_fp.dir(new object[] { "C", course_nir, "SEGM" }, ref mn_segm_sm); }
            if (mn_segm_sm.Length > 0) { Array.Sort(mn_segm_sm); }
            int mn_segm_nir = 0;
            // Fresh calculation: END HEIGHT, WALK and PROP are read from this result, not from the
            // cached *STAIR_CALC* entry that the action method uses.
            DataItem main_row_di = cpl_stair_calc(stair_fp);
            double main_course_height = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "HEIGHT" }, ref main_course_height);
            double main_course_height4 = 0.0;
            main_row_di.get(new object[] { "C", course_nir, "END", "HEIGHT" }, ref main_course_height4);
            double main_course_dx = 0.0;
            // Width and the SIDE text for the type image both come from segment 0.
            stair_fp.lobjGet(new object[] { "C", course_nir, "SEGM", mn_segm_nir, "WIDTH" }, ref main_course_dx);
            double main_course_dir = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "ANG" }, ref main_course_dir);
            double main_course_rc = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "RC" }, ref main_course_rc);
            string main_course_btn_txt = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "SEGM", mn_segm_nir, "SIDE" }, ref main_course_btn_txt);
            string main_course_mount = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "BEAM", "MOUNT" }, ref main_course_mount);
            bool main_course_string_bool = main_course_mount == "STRING";
            string pick = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "START", "STEP" }, ref pick);
            string course_end_pick = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "END", "STEP" }, ref course_end_pick);
            Vertex2Array walk = new Vertex2Array();
            main_row_di.get(new object[] { "C", course_nir, "WALK" }, ref walk);
            double arc_path_course = 0.0;
            // arc_path_course is the summed bulgLen of every vertex in every vertex array of WALK.
            // Two arrays with lengths 1.5 + 1.5 and 2.0 give 5.0, and an empty WALK gives 0.0.
            for (int i1 = 0; i1 < walk.len(); i1++) { for (int i2 = 0; i2 < walk.getVertexArray(i1).len(); i2++) { arc_path_course += walk.getVertexArray(i1).getVertex(i2).bulgLen(); } }
            double s_max = 0.0;
            // The S and A limits from the object's DEFAULT STEP subtree feed the fallback
            // calculation below.
            stair_fp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
            double s_min = 0.0;
            stair_fp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
            double a_max = 0.0;
            stair_fp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
            double a_min = 0.0;
            stair_fp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
            double val_max = 0.0;
            stair_fp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref val_max);
            double val_min = 0.0;
            stair_fp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref val_min);
            DataItem calc_di = null;
            calc_di = main_row_di.get(new object[] { "C", course_nir, "PROP" });
            // If the calculated result has no PROP for this course, cpl_stair_calc_s computes one
            // from the height, the walk length, the S/A limits and whether the start and end steps
            // are A.
            if (calc_di == null) { calc_di = cpl_stair_calc_s(course_nir, main_course_height, arc_path_course, s_max, s_min, a_max, a_min, pick == "A", course_end_pick == "A"); }
            double step_a = 0.0; calc_di.get("A", ref step_a);
            double step_s = 0.0; calc_di.get("S", ref step_s);
            object[] course_lp = new object[0];
            if (stair_fp != null) { stair_fp.dir(new object[] { "C", course_nir, "LANDING" }, ref course_lp); }
            course_lp = CplArray.Remove(course_lp, "");
            // Landing detection matches the spindle page: empty keys are removed, the first key is
            // used, and index 0 is used when there is none.
            bool landing_bool = course_lp.Length > 0;
            int landing_nd = landing_bool ? (int)course_lp[0] : 0;
            double landing_dir = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "LANDING", landing_nd, "ANGLE" }, ref landing_dir);
            double landing_degr = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "LANDING", landing_nd, "DIR" }, ref landing_degr);
            // Writes back the resolved course index, so a fallback to course 0 persists.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, course_nir);
            ath_stair_main_clst_defaults();
            ath_stair_course_type_image("SPIRAL", main_course_btn_txt);
            height4_tb.setVal(main_course_height);
            string h_abs_txt = "";
            // The absolute end height label uses END HEIGHT from the fresh calculation, scaled by
            // m_scale.
            Methods.LabelFormatVal(ref h_abs_txt, main_course_height4 * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
            h_abs3_lbl.Text = h_abs_txt;
            dir3_tb.setVal(main_course_dir);
            width3_tb.setVal(main_course_dx);
            rc2_tb.setVal(main_course_rc);
            // Here S is the value tested, so an empty START STEP checks the A radio; the spindle
            // page tests for A and so does the reverse.
            start_is_s4_radio.Checked = pick == "S";
            start_is_a4_radio.Checked = pick != "S";
            end_is_s4_radio.Checked = course_end_pick == "S";
            end_is_a4_radio.Checked = course_end_pick != "S";
            ath_stair_segm_txt_lst(stair_fp, course_nir);
            ath_stair_landing_txt_lst(stair_fp, course_nir);
            if (landing_bool)
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = true;
                landing_angle2_tb.setVal(landing_dir);
                landing_angle2_tb.Enabled = true;
                landing_dir2_tb.setVal(landing_degr);
                landing_dir2_tb.Enabled = true;
                landing_plus2_btn.Enabled = true;
                landing_minus2_btn.Enabled = true;
                string height_txt = "";
                Methods.LabelFormatVal(ref height_txt, main_course_height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                // height5_lbl shows the course height, not the end height, scaled by m_scale.
                height5_lbl.Text = height_txt;
            }
            else
            {
                main_course_landing_chk_mp.InternalCheckBox.Checked = false;
                landing_angle2_tb.Text = "";
                landing_angle2_tb.Enabled = false;
                landing_dir2_tb.Text = "";
                landing_dir2_tb.Enabled = false;
                landing_plus2_btn.Enabled = false;
                landing_minus2_btn.Enabled = false;
                height5_lbl.Text = "";
            }
            error_pb.Visible = false;
            err_msg_lbl.Text = "";
            this.cpl_dcl_image_stair(stair_fp, Main.cfgGet("*STAIR*"));
            string spiral_popup = "";
            // The popup name is read after all control updates, so a value just set by the action
            // method is applied.
            Main.cfgGet(new object[] { "*STAIR*", "SPIRAL_POPUP" }, ref spiral_popup);
            switch (spiral_popup)
            {
                case "PROP": this.cplFlowLayoutForPopup2.UpdateView(main_course_prop_mp); break;
                case "LANDING": this.cplFlowLayoutForPopup2.UpdateView(main_course_landing_chk_mp); break;
                default: this.cplFlowLayoutForPopup2.CloseAll(); break;
            }
            DtaFilePointer.close(ref stair_fp);
            m_defaults_is_running = false;
        }
        #endregion spindle_action
        #region platform_action

        /// <summary>
        /// Applies one platform-page edit named by key to the active course, after reading the
        /// course's stored fields. Shape keys (sym_*) switch CTYPE or, when that shape is already
        /// set, flip SIDE. Construction keys set CONS values. Numeric keys copy a textbox into its
        /// field, some only when changed and some always, and then refresh through
        /// ath_stair_main_platform_defaults.
        /// </summary>
        private void ath_stair_main_platform_action(string key)
        {
            if (m_defaults_is_running) { return; }
            Ename stair_e = new Ename();
            DtaFilePointer stair_fp = new DtaFilePointer();
            if (Main.editObj(ref stair_e, "STAIR")) { stair_fp = DtaFilePointer.open(DtaType.kObjData, DtaFilePointer.kReadWrite, stair_e); }
            object[] course_sm = new object[0];
            if (stair_fp.dir("C", ref course_sm)) { Array.Sort(course_sm); }
            int course_nir = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref course_nir);
            course_nir = CplArray.Contains(course_sm, (object)course_nir) ? course_nir : 0;

            string main_course_type = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "TYPE" }, ref main_course_type);
            string main_course_ctype = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "CTYPE" }, ref main_course_ctype);
            double main_course_thick = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "THICK" }, ref main_course_thick);
            double main_course_dir = 0.0;
            // The bool result records whether the DIR read succeeded; the shape keys use it to
            // pick a default angle when it did not.
            bool main_course_dir_bool = stair_fp.lobjGet(new object[] { "C", course_nir, "DIR" }, ref main_course_dir);
            string main_course_side = "";
            stair_fp.lobjGet(new object[] { "C", course_nir, "SIDE" }, ref main_course_side);
            double main_course_width = 0.0;
            // The variable names differ from the keys they hold: main_course_width is STAIRWELL,
            // main_course_lin_msr is WIDTH, main_course_be_wir is DEPTH, main_course_scale_wir is
            // FLOOR, main_course_man_dist is CEIL and main_course_bracing is WALL.
            stair_fp.lobjGet(new object[] { "C", course_nir, "STAIRWELL" }, ref main_course_width);
            double main_course_lin_msr = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "WIDTH" }, ref main_course_lin_msr);
            double main_course_be_wir = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "DEPTH" }, ref main_course_be_wir);
            double main_course_scale_wir = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "FLOOR" }, ref main_course_scale_wir);
            double main_course_man_dist = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "CEIL" }, ref main_course_man_dist);
            double main_course_bracing = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "WALL" }, ref main_course_bracing);
            double main_course_depart_dx = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "DEPART", "DX" }, ref main_course_depart_dx);
            double main_course_arrive_dx = 0.0;
            stair_fp.lobjGet(new object[] { "C", course_nir, "ARRIVE", "DX" }, ref main_course_arrive_dx);

            if (key == "sym_lin")
            {
                // Switching to LIN also resets DIR to 0.0 and stores null at SIDE. Pressing it
                // while the course is already LIN writes nothing and skips the refresh.
                if ("LIN" != main_course_ctype)
                {
                    stair_fp.lobjSet(new object[] { "C", course_nir, "CTYPE" }, "LIN");
                    stair_fp.lobjSet(new object[] { "C", course_nir, "DIR" }, 0.0);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, null);
                    ath_stair_main_platform_defaults();
                }
            }
            else if (key == "sym_p4")
            {
                // Pressing P4 again flips SIDE: R becomes L, and L or an empty side becomes R.
                if ("P4" == main_course_ctype) { stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, main_course_side == "R" ? "L" : "R"); }
                else
                {
                    // On a switch, an empty side is first set to R. The stored angle is kept only
                    // if it lies in (0, π/2], otherwise π/2 is used, and a missing DIR counts as
                    // π/2. For example, DIR 2.0 becomes about 1.5708, while DIR 0.8 stays.
                    if (main_course_side == "") { stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, "R"); }
                    if (!main_course_dir_bool) { main_course_dir = Math.PI / 2.0; }
                    double P4_dir = main_course_dir > 0.0 && main_course_dir <= Math.PI / 2.0 ? main_course_dir : Math.PI / 2.0;
                    stair_fp.lobjSet(new object[] { "C", course_nir, "CTYPE" }, "P4");
                    stair_fp.lobjSet(new object[] { "C", course_nir, "DIR" }, P4_dir);
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == "sym_p2")
            {
                if ("P2" == main_course_ctype)
                {
                    // Flipping a P2 course also moves the beam: new side R sets BEAM SIDE to LEFT
                    // and new side L sets it to RIGHT, unless BEAM SIDE is BOTH, which is left as
                    // it is.
                    string P2_side = main_course_side == "R" ? "L" : "R";
                    stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, P2_side);
                    string mount = "";
                    stair_fp.lobjGet(new object[] { "C", course_nir, "BEAM", "SIDE" }, ref mount);
                    if (P2_side == "R" && mount != "BOTH") { stair_fp.lobjSet(new object[] { "C", course_nir, "BEAM", "SIDE" }, "LEFT"); }
                    if (P2_side == "L" && mount != "BOTH") { stair_fp.lobjSet(new object[] { "C", course_nir, "BEAM", "SIDE" }, "RIGHT"); }
                }
                else
                {
                    if (main_course_side == "") { stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, "R"); }
                    // Switching to P2 keeps an angle above π/2 and otherwise uses π, with a
                    // missing DIR counting as π. For example, DIR 1.0 becomes about 3.1416, while
                    // DIR 2.5 stays; no upper limit is applied here.
                    if (!main_course_dir_bool) { main_course_dir = Math.PI; }
                    double P2_dir = main_course_dir > Math.PI / 2.0 ? main_course_dir : Math.PI;
                    stair_fp.lobjSet(new object[] { "C", course_nir, "CTYPE" }, "P2");
                    stair_fp.lobjSet(new object[] { "C", course_nir, "DIR" }, P2_dir);
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == "sym_spindle")
            {
                // Spindle and spiral follow one rule: pressing the active shape flips SIDE, and
                // switching keeps an angle in (0, π] and otherwise stores π/2. For example, DIR
                // 4.0 becomes about 1.5708.
                if ("SPINDLE" == main_course_ctype) { stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, main_course_side == "R" ? "L" : "R"); }
                else
                {
                    if (main_course_side == "") { stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, "R"); }
                    if (!main_course_dir_bool) { main_course_dir = Math.PI / 2.0; }
                    double spindle_dir = main_course_dir > 0.0 && main_course_dir <= Math.PI ? main_course_dir : Math.PI / 2.0;
                    stair_fp.lobjSet(new object[] { "C", course_nir, "DIR" }, spindle_dir);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "CTYPE" }, "SPINDLE");
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == "sym_spiral")
            {
                // Same handling as the spindle key, with SPIRAL as the shape.
                if ("SPIRAL" == main_course_ctype) { stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, main_course_side == "R" ? "L" : "R"); }
                else
                {
                    if (main_course_side == "") { stair_fp.lobjSet(new object[] { "C", course_nir, "SIDE" }, "R"); }
                    if (!main_course_dir_bool) { main_course_dir = Math.PI / 2.0; }
                    double spindle_dir1 = main_course_dir > 0.0 && main_course_dir <= Math.PI ? main_course_dir : Math.PI / 2.0;
                    stair_fp.lobjSet(new object[] { "C", course_nir, "DIR" }, spindle_dir1);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "CTYPE" }, "SPIRAL");
                }
                ath_stair_main_platform_defaults();
            }
            else if (key == "sym_input")
            {
                // Sets result code 16 and closes the form without writing any data.
                m_ret = 16;
                this.Close();
            }
            else if (key == "is_wall")
            {
                // Construction keys set CONS on the course and on its DEPART and ARRIVE ends
                // together, unconditionally, and then refresh.
                stair_fp.lobjSet(new object[] { "C", course_nir, "CONS" }, "WALL");
                stair_fp.lobjSet(new object[] { "C", course_nir, "DEPART", "CONS" }, "WALL");
                stair_fp.lobjSet(new object[] { "C", course_nir, "ARRIVE", "CONS" }, "WALL");
                ath_stair_main_platform_defaults();
            }
            else if (key == "is_platform")
            {
                stair_fp.lobjSet(new object[] { "C", course_nir, "CONS" }, "PLATFORM");
                stair_fp.lobjSet(new object[] { "C", course_nir, "DEPART", "CONS" }, "PLATFORM");
                stair_fp.lobjSet(new object[] { "C", course_nir, "ARRIVE", "CONS" }, "PLATFORM");
                ath_stair_main_platform_defaults();
            }
            else if (key == "is_landing")
            {
                stair_fp.lobjSet(new object[] { "C", course_nir, "CONS" }, "LANDING");
                stair_fp.lobjSet(new object[] { "C", course_nir, "DEPART", "CONS" }, "LANDING");
                stair_fp.lobjSet(new object[] { "C", course_nir, "ARRIVE", "CONS" }, "LANDING");
                // Choosing LANDING also runs ath_stair_course_update for index course_nir - 1
                // before the refresh; that index is -1 when course 0 is active.
                ath_stair_course_update(stair_fp, course_nir - 1);
                ath_stair_main_platform_defaults();
            }
            else if (key == "arr_wall")
            {
                // Arrival keys change only ARRIVE CONS and leave the course and DEPART values
                // alone.
                stair_fp.lobjSet(new object[] { "C", course_nir, "ARRIVE", "CONS" }, "WALL"); ath_stair_main_platform_defaults();
            }
            else if (key == "arr_platform") { stair_fp.lobjSet(new object[] { "C", course_nir, "ARRIVE", "CONS" }, "PLATFORM"); ath_stair_main_platform_defaults(); }
            else if (key == "arr_landing") { }
            else
            {
                if (key == "dir")
                {
                    double val = main_course_dir;
                    dir4_tb.getVal(ref val);
                    // An entered angle is accepted only inside the current shape's range: P2 needs
                    // (π/2, π], P4 at most π/2, and SPIRAL and SPINDLE below 1.5π. Any other
                    // shape, LIN included, accepts no value. A rejected value shows a warning
                    // through msgGet and reverts to the stored angle; P4 with 2.0, for example,
                    // reverts.
                    if (!("P2" == main_course_ctype && val > Math.PI / 2.0 && val <= Math.PI) && !("P4" == main_course_ctype && val <= Math.PI / 2.0) && !("SPIRAL" == main_course_ctype && val < 1.5 * Math.PI) && !("SPINDLE" == main_course_ctype && val < 1.5 * Math.PI)) { MessageBox.Show(Main.msgGet("ATH_STAIR_259", "Winkel unzulaessig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation); val = main_course_dir; }
                    dir4_tb.setVal(val);
                    // Written only if changed, so a rejected entry causes no write and no refresh.
                    if (val != main_course_dir) { stair_fp.lobjSet(new object[] { "C", course_nir, "DIR" }, val); ath_stair_main_platform_defaults(); }
                }
                else if (key == "width")
                {
                    double val = main_course_lin_msr;
                    width4_tb.getVal(ref val);
                    width4_tb.setVal(val);
                    if (val != main_course_lin_msr) { stair_fp.lobjSet(new object[] { "C", course_nir, "WIDTH" }, val); ath_stair_main_platform_defaults(); }
                }
                else if (key == "depth")
                {
                    double val = main_course_be_wir;
                    depth4_tb.getVal(ref val);
                    // Depth is raised to at least the stored WIDTH; with WIDTH 1.2, an entry of
                    // 1.0 becomes 1.2.
                    if (val < main_course_lin_msr) { val = main_course_lin_msr; }
                    depth4_tb.setVal(val);
                    if (val != main_course_be_wir) { stair_fp.lobjSet(new object[] { "C", course_nir, "DEPTH" }, val); ath_stair_main_platform_defaults(); }
                }
                else if (key == "thick")
                {
                    double val = main_course_thick;
                    thick_tb.getVal(ref val);
                    thick_tb.setVal(val);
                    // Thickness, depart and arrive DX, floor, ceil and wall are written and
                    // refreshed even when unchanged, unlike dir, width, depth and stairwell.
                    stair_fp.lobjSet(new object[] { "C", course_nir, "THICK" }, val);
                    ath_stair_main_platform_defaults();
                }
                else if (key == "dx_depart")
                {
                    double val = main_course_depart_dx;
                    dx_depart_tb.getVal(ref val);
                    dx_depart_tb.setVal(val);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "DEPART", "DX" }, val);
                    ath_stair_main_platform_defaults();
                }
                else if (key == "dx_arrive")
                {
                    double val = main_course_arrive_dx;
                    dx_arrive_tb.getVal(ref val);
                    dx_arrive_tb.setVal(val);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "ARRIVE", "DX" }, val);
                    ath_stair_main_platform_defaults();
                }
                else if (key == "floor")
                {
                    double val = main_course_scale_wir;
                    floor_tb.getVal(ref val);
                    floor_tb.setVal(val);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "FLOOR" }, val);
                    ath_stair_main_platform_defaults();
                }
                else if (key == "ceil")
                {
                    double val = main_course_man_dist;
                    ceil_tb.getVal(ref val);
                    ceil_tb.setVal(val);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "CEIL" }, val);
                    ath_stair_main_platform_defaults();
                }
                else if (key == "wall")
                {
                    double val = main_course_bracing;
                    wall_tb.getVal(ref val);
                    wall_tb.setVal(val);
                    stair_fp.lobjSet(new object[] { "C", course_nir, "WALL" }, val);
                    ath_stair_main_platform_defaults();
                }
                else if (key == "is_stairwell") { stair_fp.lobjSet(new object[] { "C", course_nir, "IS_STAIRWELL" }, is_stairwell_chk.Checked ? 1 : 0); ath_stair_main_platform_defaults(); }
                else if (key == "is_lin") { stair_fp.lobjSet(new object[] { "C", course_nir, "IS_ARCH" }, null); ath_stair_main_platform_defaults(); }
                else if (key == "is_arch") { stair_fp.lobjSet(new object[] { "C", course_nir, "IS_ARCH" }, 1); ath_stair_main_platform_defaults(); }
                else if (key == "stairwell")
                {
                    double val = main_course_width;
                    stairwell_tb.getVal(ref val);
                    stairwell_tb.setVal(val);
                    // STAIRWELL is written, and the page refreshed, only when the entered value
                    // differs from the stored one.
                    if (val != main_course_width)
                    {
                        stair_fp.lobjSet(new object[] { "C", course_nir, "STAIRWELL" }, val);
                        ath_stair_main_platform_defaults();
                    }
                }
            }
            // Reached after any branch, including sym_input after Close and keys with no handler.
            DtaFilePointer.close(ref stair_fp);
        }
        #endregion platform_action
    }
    //######################################################################################################
}
