/*
 * Handles the step tab of the stair dialog: ath_stair_step_action applies one action key to the
 * edited stair object or to the "*STAIR*" configuration, then calls ath_stair_step_defaults, which
 * rereads everything and refreshes the tab. Both methods open the stair object and sort its "C"
 * entries. Each picks the active entry from the configuration's ACT value and falls back to the
 * first entry when that value is not in the list. The refresh gets computed properties from
 * cpl_stair_calc, shows them beside stored defaults and limits, and sets warning icons and
 * navigation buttons. The shared m_defaults_is_running flag makes ath_stair_step_action return at
 * once while a refresh is running.
 */
using System;
using System.Windows.Interop;
using System.Windows.Forms;
using Cpl_Net;
using System.Windows.Forms.Integration;
using NetBase.Views;
using System.Linq;
using System.Windows;
using PRIBEREN;
using QuavaNorSharp.Basics;
namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        #region LOESA Statisch 
        // These 38 controls are declared with the other controls in StairDlg.cs.
        #endregion
        #region LOESA Variable 
        private double m_scale = 1;
	    private void ath_stair_step_action(string key)
        {
            // While ath_stair_step_defaults is running, this returns before anything is read or
            // written, so any call back into this method during a refresh does nothing.
            if (m_defaults_is_running) return;
            Ename ss_en = new Ename();
            DtaFilePointer ss_dta = new DtaFilePointer();
            // If Main.editObj returns false, the reads and writes below go through the
            // default-constructed pointer instead of an opened one.
            if (Main.editObj(ref ss_en, "STAIR"))
                ss_dta = DtaFilePointer.open(DtaType.k_OBJ, DtaFilePointer.kReadWrite, ss_en, null);
            // Suche der Treppe
            DataItem ss_env = Main.cfgGet("*STAIR*");
            object[] obj_ind = new object[0];
            // The "C" entries are sorted so that their first and last elements can serve as the
            // first and last stop for navigation.
            if (ss_dta.dir("C", ref obj_ind))
                Array.Sort(obj_ind);
            // ACT stays 0 when the configuration item is missing. If ACT is not one of the
            // entries, the first entry is used instead; for example, with entries {0, 1, 2} and
            // ACT 5 the index becomes 0. The cast requires the entries to be boxed ints.
            int ss_ind = 0;  
            if (ss_env != null)
                ss_env.get("ACT", ref ss_ind);
            if (obj_ind.Length > 0 && !CplArray.Contains(obj_ind, ss_ind))
                ss_ind = (int)obj_ind[0];
            double ss_a_min = 0;  
            ss_dta.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref ss_a_min);
            double ss_s = 0;  
            ss_dta.lobjGet(new object[] { "C", ss_ind, "S" }, ref ss_s);
            double ss_y = 0;  
            ss_dta.lobjGet(new object[] { "C", ss_ind, "Y" }, ref ss_y);
            int ss_step_nbr = 0;  
            ss_dta.lobjGet(new object[] { "C", ss_ind, "STEP", "NBR" }, ref ss_step_nbr);
            string ss_step_mode = "";  
            Main.cfgGet(new object[] { "*STAIR*", "STEP_MODE" }, ref ss_step_mode);
            // Each branch changes exactly one stored value, then calls ath_stair_step_defaults.
            // That method opens its own pointer while ss_dta is still open, and ss_dta is closed
            // only after it returns.
            if (key == "is_nbr")
            {
                // Sets the step number of the active entry to 0; the refresh then unchecks and
                // disables is_nbr_chk, because both follow from a nonzero number.
                ss_dta.set(new object[] { "C", ss_ind, "STEP", "NBR" }, 0);
                ath_stair_step_defaults();
            }
            else if (key == "step_nbr_plus")
            {
                // Adds one with no range check here; the refresh disables the plus button once the
                // number is above 4, so repeated presses stop at 5. For example, 4 becomes 5 and
                // the plus button is then disabled.
                int ss1_step_nbr = ss_step_nbr +1;
                 ss_dta.set(new object[] { "C", ss_ind, "STEP", "NBR" }, ss1_step_nbr);
                ath_stair_step_defaults();
            }
            else if (key == "step_nbr_minus")
            {
                // Subtracts one with the mirrored limit; the minus button is disabled once the
                // number is below -4, so presses stop at -5.
                int ss1_step_nbr = ss_step_nbr - 1;
                ss_dta.set(new object[] { "C", ss_ind, "STEP", "NBR" }, ss1_step_nbr);
                ath_stair_step_defaults();
            }
            else if (key == "first")
            {
                if (obj_ind != null && obj_ind.Length > 0)
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, obj_ind[0]);
                // Every navigation key also clears COURSE_MODE in the configuration, so no course
                // mode carries over to the newly selected entry.
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }
            else if (key == "prev")
            {
                // Writes ACT minus one without checking that it is an entry; the refresh maps any
                // value not in the list to the first entry.
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ss_ind - 1);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }
            else if (key == "next")
            {
                // With entries {0, 1, 2} and ACT 1 this stores 2; a value past the last entry
                // would be shown as the first entry by the refresh.
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, ss_ind + 1);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }
            else if (key == "last")
            {
                if (obj_ind != null && obj_ind.Length > 0)
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, obj_ind[obj_ind.Length - 1]);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);
                ath_stair_step_defaults();
            }
            DtaFilePointer.close(ref ss_dta);
        }

        private void ath_stair_step_defaults()
        {
            // The flag stays true for the whole refresh and is briefly cleared only around
            // ath_stair_action0.
            m_defaults_is_running = true;
            Ename ssd_en = new Ename();
            DtaFilePointer ssd_dta = new DtaFilePointer();
            if (Main.editObj(ref ssd_en, "STAIR"))
                ssd_dta = DtaFilePointer.open(DtaType.k_OBJ, DtaFilePointer.kReadWrite, ssd_en, null);
            // Suche der Treppe
            DataItem ssd_env = Main.cfgGet("*STAIR*");
            object[] obj_ind = new object[0];
            if (ssd_dta.dir("C", ref obj_ind))
                Array.Sort(obj_ind);
            int ssd_ind = 0;  
            if (ssd_env != null)
                ssd_env.get("ACT", ref ssd_ind);
            if (obj_ind.Length > 0 && !CplArray.Contains(obj_ind, ssd_ind))
                ssd_ind = (int)obj_ind[0];
            string ssd_type = "";  
            ssd_dta.lobjGet(new object[] { "C", ssd_ind, "TYPE" }, ref ssd_type);
            double ssd_h = 0;  
            ssd_dta.lobjGet(new object[] { "C", ssd_ind, "Height" }, ref ssd_h);
            double ssd_s = 0;  
            ssd_dta.lobjGet(new object[] { "C", ssd_ind, "S" }, ref ssd_s);
            double ssd_s_min = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref ssd_s_min);
            double ssd_s_max = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref ssd_s_max);
            double ssd_a = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref ssd_a);
            double ssd_a_min = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref ssd_a_min);
            double ssd_a_max = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref ssd_a_max);
            double ssd_sm = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "VAL" }, ref ssd_sm);
            double ssd_sm_max = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref ssd_sm_max);
            double ssd_sm_min = 0;  
            ssd_dta.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref ssd_sm_min);
            string ssd_cs_view = "CS";  
            // Like the ACT read above, this read is skipped when ssd_env is null. The value
            // read back, defaulting to "CS", is then stored again in the configuration.
            if (ssd_env != null)
                ssd_env.get("CS_VIEW", ref ssd_cs_view);
            int ssd_step_nbr = 0;  
            ssd_dta.lobjGet(new object[] { "C", ssd_ind, "STEP", "NBR" }, ref ssd_step_nbr);
            string ssd_step_mode = "";  
            Main.cfgGet(new object[] { "*STAIR*", "STEP_MODE" }, ref ssd_step_mode);
            Main.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, ssd_cs_view);
            // The stored "C" values (S, Height, STEP NBR) and the DEFAULT STEP limits come from
            // the object data. The computed S, A, N and NA for the active entry come from the
            // DataItem returned by cpl_stair_calc.
            DataItem ssd_calc = cpl_stair_calc(ssd_dta);
            double ssd_calc_s = 0;  
            ssd_calc.get(new object[] { "C", ssd_ind, "PROP", "S" }, ref ssd_calc_s);
            double ssd_calc_a = 0;  
            ssd_calc.get(new object[] { "C", ssd_ind, "PROP", "A" }, ref ssd_calc_a);
            int ssd_calc_n = 0;  
            ssd_calc.get(new object[] { "C", ssd_ind, "PROP", "N" }, ref ssd_calc_n);
            int ssd_calc_na = 0;  
            ssd_calc.get(new object[] { "C", ssd_ind, "PROP", "NA" }, ref ssd_calc_na);
            // Double division: if calc A is 0 and calc S is positive, the quotient is infinity and
            // the result is π/2; if both are 0 it is NaN.
            double ssd_incl = Math.Atan(ssd_calc_s / ssd_calc_a);
            // Derived values from the computed S and A: SM = 2S + A, BQ = A - S, GS = A + S. For
            // example, S 150 and A 280 give SM 580, BQ 130 and GS 430.
            double ssd_calc_sm = ssd_calc_s + ssd_calc_s + ssd_calc_a;
            double ssd_calc_bq = ssd_calc_a - ssd_calc_s;
            double ssd_calc_gs = ssd_calc_a + ssd_calc_s;
            double ssd_walk = 0;  
            Vertex2Array ssd_walk_arr = new Vertex2Array();  
            ssd_calc.get(new object[] { "C", ssd_ind, "WALK" }, ref ssd_walk_arr);
            int ssd_i;  
            int ssd_j;  
            // The walk length is the sum of bulgLen over every vertex of every vertex array in the
            // computed WALK entry; it stays 0 when WALK is empty.
            for (ssd_i = 0; ssd_i < ssd_walk_arr.len(); ssd_i++)
                for (ssd_j = 0; ssd_j < ssd_walk_arr.getVertexArray(ssd_i).len(); ssd_j++)
                    ssd_walk += ssd_walk_arr.getVertexArray(ssd_i).getVertex(ssd_j).bulgLen();
            // PLATFORM entries get no step data: both group boxes are disabled and all value
            // labels are blanked.
            if (ssd_type == "PLATFORM")
            {
                // The flag is cleared around ath_stair_action0 and set again afterwards, so that
                // call runs with the flag false.
                m_defaults_is_running = false;
                ath_stair_action0("view0");
                m_defaults_is_running = true;
                gb44.Enabled = false;
                lbl1.Enabled = false;
                y_lbl.Text = len_lbl2.Text = lbl13.Text = lbl14.Text = "";
                s_lbl2.Text = s_min_lbl.Text = s_max_lbl.Text = s0_lbl.Text = "";
                a_lbl2.Text = a_min_lbl2.Text = a_max_lbl.Text = a0_lbl.Text = "";
                ns_lbl.Text = na_lbl.Text = "";
                incl_lbl.Text = incl0_lbl.Text = "";
                sm_lbl.Text = sm_min_lbl.Text = sm_max_lbl.Text = sm0_lbl.Text = "";
                bq_lbl.Text = bq0_lbl.Text = "";
                gs_lbl.Text = gs0_lbl.Text = "";
                a_warn_pb.Visible = s_warn_pb.Visible = sm_warn_pb.Visible = false;
                gb45.Enabled = false;
                first_btn.Enabled = prev_btn.Enabled = next_btn.Enabled = last_btn.Enabled = false;
            }
            else
            {
                ath_stair_view_image("STEP");
                gb44.Enabled = true;
                a_warn_pb.Visible = s_warn_pb.Visible = sm_warn_pb.Visible = true;
                gb45.Enabled = true;
                first_btn.Enabled = prev_btn.Enabled = next_btn.Enabled = last_btn.Enabled = true;
                string ssd_y_str = "";  
                // Each length is multiplied by m_scale before formatting and shown with one
                // decimal. Counts use kInt with no decimals, and angles use kAngle.
                Methods.LabelFormatVal(ref ssd_y_str, ssd_h * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                y_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_walk * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                len_lbl2.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_calc_s * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                s_lbl2.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_s * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                s0_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_s_min * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                s_min_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_s_max * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                s_max_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_calc_a * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                a_lbl2.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_a * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                a0_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_a_min * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                a_min_lbl2.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_a_max * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                a_max_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                // N and NA are the computed counts from cpl_stair_calc for the active entry.
                Methods.LabelFormatVal(ref ssd_y_str, ssd_calc_n, "kInt", 0, (lFormat)getFormat(), true);
                ns_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_calc_na, "kInt", 0, (lFormat)getFormat(), true);
                na_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                // The reference inclination is a fixed 30, not scaled by m_scale. The computed
                // inclination, in radians from Math.Atan, is passed through Main.gDeg before
                // formatting.
                Methods.LabelFormatVal(ref ssd_y_str, 30, "kAngle", 1, (lFormat)getFormat(), true);
                incl0_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, Main.gDeg(ssd_incl), "kAngle", 1, (lFormat)getFormat(), true);
                incl_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_sm * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                sm0_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_calc_sm * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                sm_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_sm_max * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                sm_max_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_sm_min * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                sm_min_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                // The BQ and GS reference values are fixed numbers scaled by m_scale; only their
                // computed counterparts depend on the entry.
                Methods.LabelFormatVal(ref ssd_y_str, 120 * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                bq0_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_calc_bq * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                bq_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, 460 * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                gs0_lbl.Text = ssd_y_str;
                ssd_y_str = "";
                Methods.LabelFormatVal(ref ssd_y_str, ssd_calc_gs * m_scale, "kFloat", 1, (lFormat)getFormat(), true);
                gs_lbl.Text = ssd_y_str;
                // Each warning icon is shown when the computed value lies outside its inclusive
                // DEFAULT range. For example, A_MIN 260, A_MAX 300 and computed A 310 show
                // a_warn_pb, while 300 does not.
                a_warn_pb.Visible = !(ssd_a_min <= ssd_calc_a && ssd_calc_a <= ssd_a_max);
                s_warn_pb.Visible = !(ssd_s_min <= ssd_calc_s && ssd_calc_s <= ssd_s_max);
                sm_warn_pb.Visible = !(ssd_sm_min <= ssd_calc_sm && ssd_calc_sm <= ssd_sm_max);
                // The checkbox is both checked and enabled only when the stored step number is
                // nonzero.
                is_nbr_chk.Checked = (ssd_step_nbr == 0 ? false : true);
                is_nbr_chk.Enabled = (ssd_step_nbr == 0 ? false : true);
                // The plus button is enabled up to 4 and the minus button down to -4, which keeps
                // button changes within -5 to 5.
                step_nbr_plus_btn.Enabled = (ssd_step_nbr > 4 ? false : true);
                step_nbr_minus_btn.Enabled = (ssd_step_nbr < -4 ? false : true);
            }
            // Each branch sets all four navigation buttons, so their final state depends only on
            // where the active entry sits in the sorted list. With one entry or none, all four are
            // disabled.
            if (obj_ind.Length <= 1)
            {
                first_btn.Enabled = false;
                prev_btn.Enabled = false;
                last_btn.Enabled = false;
                next_btn.Enabled = false;
            }
            else if (obj_ind.Length > 0 && ssd_ind == (int)obj_ind[0])
            {
                // At the first entry, only forward movement is offered.
                first_btn.Enabled = false;
                prev_btn.Enabled = false;
                next_btn.Enabled = (obj_ind.Length > 1 ? true : false);
                last_btn.Enabled = (obj_ind.Length > 1 ? true : false);
            }
            else if (obj_ind.Length > 0 && ssd_ind == (int)obj_ind[obj_ind.Length - 1])
            {
                // At the last entry, only backward movement is offered; any entry between the ends
                // enables all four.
                last_btn.Enabled = false;
                next_btn.Enabled = false;
                prev_btn.Enabled = (obj_ind.Length > 1 ? true : false);
                first_btn.Enabled = (obj_ind.Length > 1 ? true : false);
            }
            else
            {
                first_btn.Enabled = true;
                prev_btn.Enabled = true;
                last_btn.Enabled = true;
                next_btn.Enabled = true;
            }
            // The type is turned into a message text with a fallback. Any type other than COURSE,
            // SPIRAL or SPINDLE, including PLATFORM or an empty string, gets the ATH_STAIR_113
            // text.
            string ssd_type0 = ssd_type;
            if ("COURSE" == ssd_type0)
                ssd_type0 = Main.msgGet("ATH_STAIR_129", "Lauf");
            else if ("SPIRAL" == ssd_type0)
                ssd_type0 = Main.msgGet("ATH_STAIR_151", "Wendel");
            else if ("SPINDLE" == ssd_type0)
                ssd_type0 = Main.msgGet("ATH_STAIR_152", "Spindel");
            else
                ssd_type0 = Main.msgGet("ATH_STAIR_113", "Podest");
            // The heading shows the entry index counted from one, so index 2 is shown as "3"
            // followed by the type text.
            label5.Text = (ssd_ind + 1).ToString() + " " + ssd_type0;
            ath_stair_image();
            // The pointer is closed before the flag is cleared, so ath_stair_step_action stays
            // blocked until the refresh has fully finished.
            DtaFilePointer.close(ref ssd_dta);
            m_defaults_is_running = false;
        }
        #endregion
    }
}
