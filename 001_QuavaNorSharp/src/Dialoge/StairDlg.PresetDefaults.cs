/*
 * Fills the stair dialog's preset pages from the stored defaults of the object named "STAIR", then
 * opens the popup view for the configured preset mode. The method opens a data pointer on that
 * object, reads the beam default and the configured preset mode, and branches on the mode to fill
 * that one page. Each branch reads values under a "DEFAULT" key path and sets the values, checked
 * states, labels and enabled states of that page's controls. The beam pages also build their
 * depart and arrive style lists through ath_stair_beam_join_styles, and the string and girder
 * pages can write corrected style defaults back through the pointer. The m_defaults_is_running
 * flag is set for the whole run, and the pointer is closed at the end.
 */
using System;
using System.Windows.Forms;
using NetBase.Views;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Reads defaults through one DtaFilePointer and only touches the page for the configured
        /// preset mode. Controls on the other pages keep whatever state they already had, except
        /// the three beam checkboxes, which are always reset from the beam default.
        /// </summary>
        private void ath_stair_preset_defaults()
        {
            // Set before any control is touched and cleared only on the last line, after the
            // pointer has been closed, so it stays true while every control below is being
            // changed.
            this.m_defaults_is_running = true;

            // Both start empty. If Main.editObj does not succeed, dp stays the freshly constructed
            // pointer and every read below runs against it, so the controls get the zero or empty
            // starting values of their locals.
            Ename ename = new Ename();
            DtaFilePointer dp = new DtaFilePointer();

            // The "COMP" pointer is opened read-write because the string and girder branches may
            // write corrected style defaults back through it with lobjSet.
            if (Main.editObj(ref ename, "STAIR"))
            {
                // get dp for comp
                dp = DtaFilePointer.open(DtaType.COMP, DtaFilePointer.kReadWrite, ename, null);
            }

            // The preset number comes from the "*STAIR*" config item. act stays 0 when the item is
            // missing or has no "ACT" entry.
            DataItem item = Main.cfgGet("*STAIR*");
            int act = 0;

            if (item != null) item.get("ACT", ref act);

            object[] presets = new object[0];

            // dir collects the object's "P" entries. Sorting only happens when the call reports
            // success, so the fallback below takes the highest entry only when the list is sorted.
            if (dp.dir("P", ref presets))
            {
                Array.Sort(presets);
            }

            // A configured preset that is not among the stored ones is replaced by the last entry.
            // For example, entries {3, 1, 2} sort to {1, 2, 3}, so an act of 5 becomes 3. With no
            // entries, act keeps its configured value. The cast assumes the entries are boxed
            // ints.
            if (presets.Length != 0 && !CplArray.Contains(presets, act))
            {
                act = (int) presets[presets.Length - 1];
            }

            //read defaults from cad
            string def = "";

            // def is the beam default ("STRING", "GIRDER" or "LADDER"). It drives the three beam
            // checkboxes and, on the beam pages, whether their controls are enabled.
            dp.lobjGet(new object[] { "DEFAULT", "BEAM", "MOUNT" }, ref def);

            string default_preset_mode = "";

            // The preset mode comes from configuration, not from the object. It selects the page
            // filled below and the popup opened at the end. An empty or unknown mode fills nothing
            // and closes all popups.
            Main.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref default_preset_mode);

            // At most one beam checkbox ends up checked. Any other value, including an empty one,
            // clears all three.
            if ("STRING" == def)
            {
                this.preset_string_chk_mp.InternalCheckBox.Checked = true;
                this.preset_girder_chk_mp.InternalCheckBox.Checked = false;
                this.preset_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if ("GIRDER" == def)
            {
                this.preset_string_chk_mp.InternalCheckBox.Checked = false;
                this.preset_girder_chk_mp.InternalCheckBox.Checked = true;
                this.preset_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if ("LADDER" == def)
            {
                this.preset_string_chk_mp.InternalCheckBox.Checked = false;
                this.preset_girder_chk_mp.InternalCheckBox.Checked = false;
                this.preset_ladder_chk_mp.InternalCheckBox.Checked = true;
            }
            else
            {
                this.preset_string_chk_mp.InternalCheckBox.Checked = false;
                this.preset_girder_chk_mp.InternalCheckBox.Checked = false;
                this.preset_ladder_chk_mp.InternalCheckBox.Checked = false;
            }

            // Course page: seven course values and the step start/end kinds are read, then pushed
            // into the controls. Each local starts at zero, empty or false, and that is what the
            // control shows if the read leaves it unchanged.
            if ("COURSE" == default_preset_mode)
            {
                double height = 0;
                dp.lobjGet(new object[] { "DEFAULT", "COURSE", "HEIGHT" }, ref height);

                double len = 0;
                dp.lobjGet(new object[] { "DEFAULT", "COURSE", "LEN" }, ref len);

                double width = 0;
                dp.lobjGet(new object[] { "DEFAULT", "COURSE", "WIDTH" }, ref width);

                double walk_d = 0;
                dp.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_D" }, ref walk_d);

                double walk_r = 0;

                dp.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_R" }, ref walk_r);

                string walk_rel = "";

                dp.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_REL" }, ref walk_rel);

                bool walk_hr = false;

                dp.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_HR" }, ref walk_hr);

                string start = "";

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "START" }, ref start);

                string end = "";

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "END" }, ref end);


                // Each radio pair is set by exact string match. A value such as "" that matches
                // neither letter leaves both radios of the pair unchecked, not just one.
                this.height_tb.setVal(height);
                this.len_tb.setVal(len);
                this.width_tb.setVal(width);
                this.start_is_a_radio.Checked = ("A" == start ? true : false);
                this.start_is_s_radio.Checked = ("S" == start ? true : false);
                this.end_is_a_radio.Checked = ("A" == end ? true : false);
                this.end_is_s_radio.Checked = ("S" == end ? true : false);
                this.wl_d_tb.setVal(walk_d);
                this.wl_r_tb.setVal(walk_r);
                // The handrail checkbox takes the stored flag directly. The inner/outer radios
                // below follow the same match rule as start and end, so an unknown walk_rel clears
                // both.
                this.is_rel_hr_chk.Checked = walk_hr;
                this.is_rel_i_radio.Checked = ("I" == walk_rel ? true : false);
                this.is_rel_a_radio.Checked = ("A" == walk_rel ? true : false);
            }
            else if ("STEP" == default_preset_mode)
            {
                // Step page: reads the step value, the s and a dimensions with their limits, the
                // thickness, u, the fixed a value, and two flags that decide which fields are
                // usable.
                double val = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL" }, ref val);

                double val_min = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MIN" }, ref val_min);

                double val_max = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "VAL_MAX" }, ref val_max);

                double s = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "S" }, ref s);

                double s_min = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);

                double s_max = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);

                double s_thick = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "S_THICK" }, ref s_thick);

                double u = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "U" }, ref u);

                double a = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref a);

                double a_min = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);

                double a_max = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);

                double a_fix = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "A_FIX" }, ref a_fix);

                double a_thick = 0;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "A_THICK" }, ref a_thick);

                bool is_a_fix = false;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "IS_A_FIX" }, ref is_a_fix);

                bool s_inter = false;

                dp.lobjGet(new object[] { "DEFAULT", "STEP", "S_INTER" }, ref s_inter);

                // Plain values are copied first. Fields whose enabled state depends on the flags
                // are handled in the branches below.
                this.val_tb.setVal(val);
                this.val_min_tb.setVal(val_min);
                this.val_max_tb.setVal(val_max);
                this.a_tb.setVal(a);
                this.a_min_step_tb.setVal(a_min);
                this.a_max_tb.setVal(a_max);
                this.a_thick_tb.setVal(a_thick);
                this.s_tb.setVal(s);
                this.s_min_tb.setVal(s_min);
                this.s_max_tb.setVal(s_max);
                this.s_tb.setVal(s);

                // With a fixed a, the fixed-value field is filled and enabled, and u is only
                // usable when s_inter is set. Without a fixed a, the fixed field is cleared and
                // disabled, and u is always usable. For example, is_a_fix true with s_inter false
                // leaves u_tb empty and disabled.
                if (is_a_fix == true)
                {
                    this.is_a_fix_chk.Checked = true;
                    this.a_fix_tb.setVal(a_fix);
                    this.a_fix_tb.Enabled = true;

                    if (!s_inter)
                    {
                        this.u_tb.Text = "";
                        this.u_tb.Enabled = false;
                    }
                    else
                    {
                        this.u_tb.setVal(u);
                        this.u_tb.Enabled = true;
                    }

                }
                else
                {
                    this.is_a_fix_chk.Checked = false;
                    this.a_fix_tb.Text = "";
                    this.a_fix_tb.Enabled = false;
                    this.u_tb.setVal(u);
                    this.u_tb.Enabled = true;
                }

                // A thickness of exactly 0 means no thickness: the checkbox is cleared, the field
                // is emptied, and both placement radios are disabled with their checked states
                // left untouched. Any non-zero thickness enables them and checks inter or back
                // from s_inter, so exactly one of the two is checked.
                if (0 == s_thick)
                {
                    this.is_thick_chk.Checked = false;
                    this.s_thick_tb.Text = "";
                    this.s_thick_tb.Enabled = false;
                    this.is_s_inter_radio.Enabled = false;
                    this.is_s_back_radio.Enabled = false;
                }
                else
                {
                    this.is_thick_chk.Checked = true;
                    this.s_thick_tb.setVal(s_thick);
                    this.s_thick_tb.Enabled = true;
                    this.is_s_inter_radio.Enabled = true;
                    this.is_s_back_radio.Enabled = true;
                    this.is_s_inter_radio.Checked = s_inter;
                    this.is_s_back_radio.Checked = !s_inter;
                }
            }
            else if ("DISTORT" == default_preset_mode)
            {
                // These four method radios are disabled before the method is applied, even when
                // one of them is then checked. The radial and evolute radios are not touched here.
                this.method_arc_radio.Enabled = false;
                this.method_angle_radio.Enabled = false;
                this.method_trapez_radio.Enabled = false;
                this.method_batch_radio.Enabled = false;

                string method = "";

                // Three numbers are read here. RADIAL shows radial in the shared stairwell field,
                // and every other method shows stairwell plus a_min.
                dp.lobjGet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, ref method);

                double stairwell = 0;

                dp.lobjGet(new object[] { "DEFAULT", "DISTORT", "STAIRWELL" }, ref stairwell);

                double a_min = 0;

                dp.lobjGet(new object[] { "DEFAULT", "DISTORT", "A_MIN" }, ref a_min);

                double radial = 0;

                dp.lobjGet(new object[] { "DEFAULT", "DISTORT", "RADIAL" }, ref radial);

                // Radial mode relabels the shared field and has no minimum, so the a_min field is
                // cleared and disabled. The other five methods share one layout, differing only in
                // which radio they check.
                if ("RADIAL" == method)
                {
                    this.method_radial_radio.Checked = true;
                    this.radius_txt_lbl.Text = Main.msgGet("ATH_STAIR_231", "Radius");
                    this.stairwell_distort_tb.setVal(radial);
                    this.a_min_distort_tb.Text = "";
                    this.a_min_distort_tb.Enabled = false;
                }
                else if ("EVOLUTE" == method)
                {
                    // An unknown or empty method matches no branch, so no radio, label or field on
                    // this page is changed.
                    this.method_evolute_radio.Checked = true;
                    this.radius_txt_lbl.Text = Main.msgGet("ATH_STAIR_223", "Radius Treppenauge");
                    this.stairwell_distort_tb.setVal(stairwell);
                    this.a_min_distort_tb.setVal(a_min);
                    this.a_min_distort_tb.Enabled = true;
                }
                else if ("ARC" == method)
                {
                    this.method_arc_radio.Checked = true;
                    this.radius_txt_lbl.Text = Main.msgGet("ATH_STAIR_223", "Radius Treppenauge");
                    this.stairwell_distort_tb.setVal(stairwell);
                    this.a_min_distort_tb.setVal(a_min);
                    this.a_min_distort_tb.Enabled = true;
                }
                else if ("ANGLE" == method)
                {
                    this.method_angle_radio.Checked = true;
                    this.radius_txt_lbl.Text = Main.msgGet("ATH_STAIR_223", "Radius Treppenauge");
                    this.stairwell_distort_tb.setVal(stairwell);
                    this.a_min_distort_tb.setVal(a_min);
                    this.a_min_distort_tb.Enabled = true;
                }
                else if ("TRAPEZ" == method)
                {
                    this.method_trapez_radio.Checked = true;
                    this.radius_txt_lbl.Text = Main.msgGet("ATH_STAIR_223", "Radius Treppenauge");
                    this.stairwell_distort_tb.setVal(stairwell);
                    this.a_min_distort_tb.setVal(a_min);
                    this.a_min_distort_tb.Enabled = true;
                }
                else if ("BATCH" == method)
                {
                    this.method_batch_radio.Checked = true;
                    this.radius_txt_lbl.Text = Main.msgGet("ATH_STAIR_223", "Radius Treppenauge");
                    this.stairwell_distort_tb.setVal(stairwell);
                    this.a_min_distort_tb.setVal(a_min);
                    this.a_min_distort_tb.Enabled = true;
                }

            }
            else if ("SPIRAL" == default_preset_mode)
            {
                // Spiral page. rcl is read alongside the other values but not shown in any
                // control.
                double a_min = 0;

                dp.lobjGet(new object[] { "DEFAULT", "SPIRAL", "A_MIN" }, ref a_min);

                double ang = 0;

                dp.lobjGet(new object[] { "DEFAULT", "SPIRAL", "ANG" }, ref ang);

                string side = "";

                dp.lobjGet(new object[] { "DEFAULT", "SPIRAL", "SIDE" }, ref side);

                double rc = 0;

                dp.lobjGet(new object[] { "DEFAULT", "SPIRAL", "RC" }, ref rc);

                double rcl = 0;

                dp.lobjGet(new object[] { "DEFAULT", "SPIRAL", "RCL" }, ref rcl);

                this.rc_tb.setVal(rc);
                this.a_min_spiral_tb.setVal(a_min);
                this.ang_tb.setVal(ang);
                // Only "R" selects right. Every other value, including an empty one, selects left,
                // so exactly one of the pair is always checked.
                this.right_radio.Checked = ("R" == side ? true : false);
                this.left_radio.Checked = ("R" == side ? false : true);
            }
            else if ("PLATFORM" == default_preset_mode)
            {
                // Platform page: the upper construction (PLATFORM keys) and the lower one (FLOOR
                // keys) are read into separate locals. Each one's cons string decides which of its
                // fields are usable.
                double stairwell = 0;

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "STAIRWELL" }, ref stairwell);

                bool is_arch = false;

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "IS_ARCH" }, ref is_arch);

                double thick = 0;

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "THICK" }, ref thick);

                double dx = 0;

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "DX" }, ref dx);

                string cons = "";

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref cons);

                double floor = 0;

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "FLOOR" }, ref floor);

                double ceil = 0;

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CEIL" }, ref ceil);

                double wall = 0;

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "WALL" }, ref wall);

                double f_thick = 0;

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "THICK" }, ref f_thick);

                double f_dx = 0;

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "DX" }, ref f_dx);

                string f_cons = "";

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref f_cons);

                double f_floor = 0;

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "FLOOR" }, ref f_floor);

                double f_ceil = 0;

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CEIL" }, ref f_ceil);

                double f_wall = 0;

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "WALL" }, ref f_wall);

                // The arch flag picks the radio and relabels the stairwell field, which holds a
                // radius when arched and a width otherwise.
                if (is_arch)
                {
                    this.is_arch_radio.Checked = true;
                    this.stairwell_txt_lbl.Text = Main.msgGet("ATH_STAIR_231", "Radius");

                }
                else
                {
                    this.is_line_radio.Checked = true;
                    this.stairwell_txt_lbl.Text = Main.msgGet("ATH_STAIR_138", "Breite");
                }

                this.stairwell_platform_tb.setVal(stairwell);

                // This pre-selection checks the ceiling radio only for "PLATFORM" and the landing
                // radio for anything else. An unrecognised cons therefore still leaves the landing
                // radio checked, even though the branch below changes nothing.
                if ("PLATFORM" == cons)
                {
                    this.is_ceiling_radio.Checked = true;
                }
                else
                {
                    this.is_landing_radio.Checked = true;
                }

                // "WALL" keeps only floor and wall usable. "PLATFORM" fills and enables all five
                // fields. "LANDING" clears and disables all five. Any other value leaves the
                // fields as they were.
                if ("WALL" == cons)
                {
                    this.is_wall_radio.Checked = true;
                    this.p_thick_tb.Text = "";
                    this.p_thick_tb.Enabled = false;
                    this.p_dx_tb.Text = "";
                    this.p_dx_tb.Enabled = false;
                    this.p_floor_tb.setVal(floor);
                    this.p_floor_tb.Enabled = true;
                    this.p_wall_tb.setVal(wall);
                    this.p_wall_tb.Enabled = true;
                    this.p_ceil_tb.Text = "";
                    this.p_ceil_tb.Enabled = false;
                }
                else if ("PLATFORM" == cons)
                {
                    this.is_ceiling_radio.Checked = true;
                    this.p_thick_tb.setVal(thick);
                    this.p_thick_tb.Enabled = true;
                    this.p_dx_tb.setVal(dx);
                    this.p_dx_tb.Enabled = true;
                    this.p_floor_tb.setVal(floor);
                    this.p_floor_tb.Enabled = true;
                    this.p_wall_tb.setVal(wall);
                    this.p_wall_tb.Enabled = true;
                    this.p_ceil_tb.setVal(ceil);
                    this.p_ceil_tb.Enabled = true;
                }
                else if ("LANDING" == cons)
                {
                    this.is_landing_radio.Checked = true;
                    this.p_thick_tb.Text = "";
                    this.p_thick_tb.Enabled = false;
                    this.p_dx_tb.Text = "";
                    this.p_dx_tb.Enabled = false;
                    this.p_floor_tb.Text = "";
                    this.p_floor_tb.Enabled = false;
                    this.p_wall_tb.Text = "";
                    this.p_wall_tb.Enabled = false;
                    this.p_ceil_tb.Text = "";
                    this.p_ceil_tb.Enabled = false;
                }


                // The lower construction follows the same pattern with its own five fields. Here
                // "FLOOR" keeps only the floor field, and "LANDING" checks the stair radio and
                // disables everything. An unrecognised value changes nothing.
                if ("PLATFORM" == f_cons)
                {
                    this.is_platform_radio.Checked = true;
                    this.f_thick_tb.setVal(f_thick);
                    this.f_thick_tb.Enabled = true;
                    this.f_dx_tb.setVal(f_dx);
                    this.f_dx_tb.Enabled = true;
                    this.f_floor_tb.setVal(f_floor);
                    this.f_floor_tb.Enabled = true;
                    this.f_wall_tb.setVal(f_wall);
                    this.f_wall_tb.Enabled = true;
                    this.f_ceil_tb.setVal(f_ceil);
                    this.f_ceil_tb.Enabled = true;
                }
                else if ("FLOOR" == f_cons)
                {
                    this.is_floor_radio.Checked = true;
                    this.f_thick_tb.Text = "";
                    this.f_thick_tb.Enabled = false;
                    this.f_dx_tb.Text = "";
                    this.f_dx_tb.Enabled = false;
                    this.f_floor_tb.setVal(f_floor);
                    this.f_floor_tb.Enabled = true;
                    this.f_wall_tb.Text = "";
                    this.f_wall_tb.Enabled = false;
                    this.f_ceil_tb.Text = "";
                    this.f_ceil_tb.Enabled = false;
                }
                else if ("LANDING" == f_cons)
                {
                    this.is_stair_radio.Checked = true;
                    this.f_thick_tb.Text = "";
                    this.f_thick_tb.Enabled = false;
                    this.f_dx_tb.Text = "";
                    this.f_dx_tb.Enabled = false;
                    this.f_floor_tb.Text = "";
                    this.f_floor_tb.Enabled = false;
                    this.f_wall_tb.Text = "";
                    this.f_wall_tb.Enabled = false;
                    this.f_ceil_tb.Text = "";
                    this.f_ceil_tb.Enabled = false;
                }

            }
            else if ("STRING" == default_preset_mode)
            {
                // String beams pass this fixed "0" as the style argument to
                // ath_stair_beam_join_styles. The girder page passes its lead value in the same
                // position.
                string style = "0"; //dummy value

                //read from cad
                double width = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "WIDTH" }, ref width);

                double dist = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DIST" }, ref dist);

                double top = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "TOP" }, ref top);

                double bot = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "BOT" }, ref bot);

                double height = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "HEIGHT" }, ref height);

                bool is_bot = false;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, ref is_bot);

                string bot_platform = "";

                // The lower join styles are looked up by the FLOOR construction, and the upper
                // ones by the PLATFORM construction read further down.
                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref bot_platform);

                // A lower construction of "FLOOR" is looked up as "WALL". All other values,
                // including "PLATFORM" and "LANDING", pass through unchanged.
                bot_platform = ("FLOOR" == bot_platform ? "WALL" : bot_platform);

                string def_depart = "";

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DEPART", "STYLE" }, ref def_depart);

                // depart and arrive are DataItems whose keys are style ids and whose values are
                // display labels. Either may be null, and then the matching list is treated as
                // empty.
                DataItem depart = ath_stair_beam_join_styles("STRING", style, "DEPART", bot_platform);

                string top_platform = "";

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref top_platform);

                string def_arrive = "";

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "ARRIVE", "STYLE" }, ref def_arrive);

                DataItem arrive = ath_stair_beam_join_styles("STRING", style, "ARRIVE", top_platform);

                object[] keyList = new object[] { };

                // keyList starts empty, so a null depart skips both the correction and the combo
                // fill below without failing.
                if (depart != null) depart.getKeyList(ref keyList);

                // If the stored depart style is not among the available keys, the first key
                // becomes the default and is written back to the object, and its PARM entry is set
                // to null. For example, keys {"A", "B"} with a stored "X" store "A" with no
                // parameters. An empty key list leaves the stored value alone.
                if (keyList != null && keyList.Length != 0 && !CplArray.Contains(keyList, def_depart))
                {
                    def_depart = (string)keyList[0];
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "DEPART", "STYLE" }, def_depart);
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "DEPART", "PARM" }, null);
                }

                // Reset so that a null arrive cannot reuse the depart keys. The arrive check then
                // follows the same first-key rule.
                keyList = new object[] { };

                if (arrive != null) arrive.getKeyList(ref keyList);

                if (keyList != null && keyList.Length != 0 && !CplArray.Contains(keyList, def_arrive))
                {
                    def_arrive = (string)keyList[0];
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "ARRIVE", "STYLE" }, def_arrive);
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "ARRIVE", "PARM" }, null);
                }



                // The checkbox decides what the shared bot_string_tb shows. When checked it shows
                // bot, otherwise it shows height, and the checkbox text is switched to name the
                // value being shown.
                this.width_string_tb.setVal(width);
                this.dist_string_tb.setVal(dist);
                this.top_string_tb.setVal(top);

                if (is_bot)
                {
                    this.is_bot_chk.Checked = true;
                    this.bot_string_tb.setVal(bot);
                    this.is_bot_chk.Text = Main.msgGet("ATH_STAIR_212", "Unterer Besteck");
                }
                else
                {
                    this.is_bot_chk.Checked = false;
                    this.bot_string_tb.setVal(height);
                    this.is_bot_chk.Text = Main.msgGet("ATH_STAIR_207", "Höhe");
                }

                // Stays -1 when no key matches def_depart, and the combo is then left with no
                // selection. After the correction above, a non-empty list always has a match.
                int depart_style_index = -1;

                //depart styles
                this.depart_style_cb.Items.Clear();

                // The keys are fetched again because keyList was last used for the arrive list.
                keyList = new object[] { };

                if (depart != null) depart.getKeyList(ref keyList);

                // Only string keys are listed. Each key's label is looked up in depart and
                // inserted at the key's own position, and the key matching the stored default
                // decides which row is selected.
                for (int i = 0; i < keyList.Length; i++)
                {
                    if (keyList[i] is string)
                    {
                        string label = "";

                        depart.get(keyList[i], ref label);

                        depart_style_cb.Items.Insert(i, label);

                        if (def_depart == keyList[i].ToString())
                        {
                            depart_style_index = i;
                        }
                    }
                }

                // Selection happens after all items are inserted, so the index refers to the
                // finished list.
                if (depart_style_index != -1)
                {
                    this.depart_style_cb.SelectedIndex = depart_style_index;
                }

                int arrive_style_index = -1;

                //arrive styles
                this.arrive_style_cb.Items.Clear();

                keyList = new object[] { };

                if (arrive != null) arrive.getKeyList(ref keyList);

                for (int i = 0; i < keyList.Length; i++)
                {
                    if (keyList[i] is string)
                    {
                        string label = "";

                        arrive.get(keyList[i], ref label);

                        arrive_style_cb.Items.Insert(i, label);

                        if (def_arrive == keyList[i].ToString())
                        {
                            arrive_style_index = i;
                        }
                    }
                }

                if (arrive_style_index != -1)
                {
                    this.arrive_style_cb.SelectedIndex = arrive_style_index;
                }



                // The whole string page is enabled only when string is the beam default. Otherwise
                // every control on it is disabled, whatever the branches above set.
                if ("STRING" == def)
                {
                    foreach (Control control in new Control[] { width_string_tb, dist_string_tb, top_string_tb, is_bot_chk, bot_string_tb, depart_style_cb, depart_edit_btn, arrive_style_cb, arrive_edit_btn })
                    {
                        control.Enabled = true;
                    }
                }
                else
                {
                    foreach (Control control in new Control[] { width_string_tb, dist_string_tb, top_string_tb, is_bot_chk, bot_string_tb, depart_style_cb, depart_edit_btn, arrive_style_cb, arrive_edit_btn })
                    {
                        control.Enabled = false;
                    }
                }


            }
            else if ("GIRDER" == default_preset_mode)
            {
                //read from cad
                string type = "";

                // Girder page. lead both selects the lead radio below and is passed to
                // ath_stair_beam_join_styles as the style argument, so the offered join styles
                // depend on it.
                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref type);

                string lead = "";

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref lead);

                double width = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "WIDTH" }, ref width);

                double height = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "HEIGHT" }, ref height);

                double bot = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "BOT" }, ref bot);

                double left = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEFT" }, ref left);

                double right = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "RIGHT" }, ref right);

                double off = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "OFF" }, ref off);

                string bot_platform = "";

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref bot_platform);

                bot_platform = ("FLOOR" == bot_platform ? "WALL" : bot_platform);

                string def_depart = "";

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "DEPART", "STYLE" }, ref def_depart);

                // Same lookup and first-key correction as on the string page, but under the
                // "GIRDER" key paths and with the girder's lead value.
                DataItem depart = ath_stair_beam_join_styles("GIRDER", lead, "DEPART", bot_platform);

                string top_platform = "";

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref top_platform);

                string def_arrive = "";

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "ARRIVE", "STYLE" }, ref def_arrive);

                DataItem arrive = ath_stair_beam_join_styles("GIRDER", lead, "ARRIVE", top_platform);

                object[] keyList = new object[] { };

                if (depart != null) depart.getKeyList(ref keyList);

                // A stored girder style that is not among the keys is replaced by the first key
                // and written back with its PARM entry set to null. An empty or null list leaves
                // the stored value as it is.
                if (keyList != null && keyList.Length != 0 && !CplArray.Contains(keyList, def_depart))
                {
                    def_depart = (string)keyList[0];
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "DEPART", "STYLE" }, def_depart);
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "DEPART", "PARM" }, null);
                }

                keyList = new object[] { };

                if (arrive != null) arrive.getKeyList(ref keyList);

                if (keyList != null && keyList.Length != 0 && !CplArray.Contains(keyList, def_arrive))
                {
                    def_arrive = (string)keyList[0];
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "ARRIVE", "STYLE" }, def_arrive);
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "ARRIVE", "PARM" }, null);
                }



                this.width_girder_tb.setVal(width);

                // Type "S" shows separate left and right distances. Any other type uses the mid
                // layout, where the left field holds the offset and the right field is cleared,
                // unlabelled and disabled.
                if ("S" == type)
                {
                    this.is_side_radio.Checked = true;
                    this.dist_left_tb.setVal(left);
                    this.dist_right_tb.setVal(right);

                    this.dist_left_txt_lbl.Text = Main.msgGet("ATH_STAIR_216", "Abstand links");
                    this.dist_right_txt_lbl.Text = Main.msgGet("ATH_STAIR_217", "Abstand rechts");
                    this.dist_left_tb.Enabled = true;
                    this.dist_right_tb.Enabled = true;
                }
                else
                {
                    this.is_mid_radio.Checked = true;
                    this.dist_left_tb.setVal(off);
                    this.dist_right_tb.Text = "";

                    this.dist_left_txt_lbl.Text = Main.msgGet("ATH_STAIR_240", "Verschiebung");
                    this.dist_right_txt_lbl.Text = "";
                    this.dist_left_tb.Enabled = true;
                    this.dist_right_tb.Enabled = false;
                }



                // "LIN" and any unrecognised lead both use bot, with height cleared and disabled.
                // "STEP" is the reverse. The two cases differ only in which radio is checked.
                if ("LIN" == lead)
                {
                    this.is_lin_radio.Checked = true;
                    this.bot_girder_tb.setVal(bot);
                    this.height_girder_tb.Text = "";
                    this.bot_girder_tb.Enabled = true;
                    this.height_girder_tb.Enabled = false;

                }
                else if ("STEP" == lead)
                {
                    this.is_step_radio.Checked = true;
                    this.height_girder_tb.setVal(height);
                    this.bot_girder_tb.Text = "";
                    this.bot_girder_tb.Enabled = false;
                    this.height_girder_tb.Enabled = true;

                }
                else
                {
                    this.is_trav_radio.Checked = true;
                    this.bot_girder_tb.setVal(bot);
                    this.height_girder_tb.Text = "";
                    this.bot_girder_tb.Enabled = true;
                    this.height_girder_tb.Enabled = false;
                }

                // The combo is filled like the string page's, using the girder's own depart and
                // arrive combos.
                int depart_style_index = -1;

                //depart styles
                this.depart_style2_cb.Items.Clear();

                keyList = new object[] { };

                if (depart != null) depart.getKeyList(ref keyList);

                for (int i = 0; i < keyList.Length; i++)
                {
                    if (keyList[i] is string)
                    {
                        string label = "";

                        depart.get(keyList[i], ref label);

                        depart_style2_cb.Items.Insert(i, label);

                        if (def_depart == keyList[i].ToString())
                        {
                            depart_style_index = i;
                        }
                    }
                }

                if (depart_style_index != -1)
                {
                    this.depart_style2_cb.SelectedIndex = depart_style_index;
                }

                int arrive_style_index = -1;

                //arrive styles
                this.arrive_style2_cb.Items.Clear();

                keyList = new object[] { };

                if (arrive != null) arrive.getKeyList(ref keyList);

                for (int i = 0; i < keyList.Length; i++)
                {
                    if (keyList[i] is string)
                    {
                        string label = "";

                        arrive.get(keyList[i], ref label);

                        arrive_style2_cb.Items.Insert(i, label);

                        if (def_arrive == keyList[i].ToString())
                        {
                            arrive_style_index = i;
                        }
                    }
                }

                if (arrive_style_index != -1)
                {
                    this.arrive_style2_cb.SelectedIndex = arrive_style_index;
                }


                //activate controls
                if ("GIRDER" == def)
                {
                    // The enable list leaves out dist_right_tb, bot_girder_tb and
                    // height_girder_tb, so the enabled states chosen by type and lead above stay
                    // in effect. The disable list below includes them, so all of them are switched
                    // off.
                    foreach (Control control in new Control[] { width_girder_tb, is_side_radio, is_mid_radio, dist_left_tb, is_lin_radio, is_step_radio, is_trav_radio, depart_style2_cb, depart_edit2_btn, arrive_style2_cb, arrive_edit2_btn })
                    {
                        control.Enabled = true;
                    }
                }
                else
                {
                    foreach (Control control in new Control[] { width_girder_tb, is_side_radio, is_mid_radio, dist_left_tb, dist_right_tb, is_lin_radio, is_step_radio, is_trav_radio, bot_girder_tb, height_girder_tb, depart_style2_cb, depart_edit2_btn, arrive_style2_cb, arrive_edit2_btn })
                    {
                        control.Enabled = false;
                    }
                }



            }
            else if ("LADDER" == default_preset_mode)
            {
                // Ladder page: the same style lookup with a fixed "0" style. Unlike the string and
                // girder pages, the stored styles are not checked against the key lists and
                // nothing is written back.
                string style = "0"; //dummy value

                //read from cad
                double width = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH" }, ref width);

                double dist = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DIST" }, ref dist);

                double height = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "HEIGHT" }, ref height);

                double off = 0;

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "OFF" }, ref off);

                string bot_platform = "";

                dp.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref bot_platform);

                bot_platform = ("FLOOR" == bot_platform ? "WALL" : bot_platform);

                string def_depart = "";

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DEPART", "STYLE" }, ref def_depart);

                DataItem depart = ath_stair_beam_join_styles("LADDER", style, "DEPART", bot_platform);

                string top_platform = "";

                dp.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref top_platform);

                string def_arrive = "";

                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "ARRIVE", "STYLE" }, ref def_arrive);

                DataItem arrive = ath_stair_beam_join_styles("LADDER", style, "ARRIVE", top_platform);


                // If a stored ladder style has no matching key, the combo below is left without a
                // selection.
                this.width_ladder_tb.setVal(width);
                this.dist_ladder_tb.setVal(dist);
                this.height_ladder_tb.setVal(height);
                this.off_ladder_tb.setVal(off);

                int depart_style_index = -1;

                //depart styles
                this.depart_style3_cb.Items.Clear();

                object[] keyList = new object[] { };

                if (depart != null) depart.getKeyList(ref keyList);

                for (int i = 0; i < keyList.Length; i++)
                {
                    if (keyList[i] is string)
                    {
                        string label = "";

                        depart.get(keyList[i], ref label);

                        depart_style3_cb.Items.Insert(i, label);

                        if (def_depart == keyList[i].ToString())
                        {
                            depart_style_index = i;
                        }
                    }
                }

                if (depart_style_index != -1)
                {
                    this.depart_style3_cb.SelectedIndex = depart_style_index;
                }

                int arrive_style_index = -1;

                //arrive styles
                this.arrive_style3_cb.Items.Clear();

                keyList = new object[] { };

                if (arrive != null) arrive.getKeyList(ref keyList);

                for (int i = 0; i < keyList.Length; i++)
                {
                    if (keyList[i] is string)
                    {
                        string label = "";

                        arrive.get(keyList[i], ref label);

                        arrive_style3_cb.Items.Insert(i, label);

                        if (def_arrive == keyList[i].ToString())
                        {
                            arrive_style_index = i;
                        }
                    }
                }

                if (arrive_style_index != -1)
                {
                    this.arrive_style3_cb.SelectedIndex = arrive_style_index;
                }

                //activate controls
                if ("LADDER" == def)
                {
                    // As on the string page, every ladder control follows whether ladder is the
                    // beam default.
                    foreach (Control control in new Control[] { width_ladder_tb, dist_ladder_tb, height_ladder_tb, off_ladder_tb, depart_style3_cb, depart_edit3_btn, arrive_style3_cb, arrive_edit3_btn })
                    {
                        control.Enabled = true;
                    }
                }
                else
                {
                    foreach (Control control in new Control[] { width_ladder_tb, dist_ladder_tb, height_ladder_tb, off_ladder_tb, depart_style3_cb, depart_edit3_btn, arrive_style3_cb, arrive_edit3_btn })
                    {
                        control.Enabled = false;
                    }
                }

            }
            else if ("RAIL" == default_preset_mode)
            {
                //read cad
                double hr_height = 0;

                // Rail page: three heights and distances and two choice strings are read.
                dp.lobjGet(new object[] { "DEFAULT", "RAIL", "HR_HEIGHT" }, ref hr_height);

                double d = 0;

                dp.lobjGet(new object[] { "DEFAULT", "RAIL", "D" }, ref d);

                double hrd_free = 0;

                dp.lobjGet(new object[] { "DEFAULT", "RAIL", "HRD_FREE" }, ref hrd_free);

                double hrd_wall = 0;

                dp.lobjGet(new object[] { "DEFAULT", "RAIL", "HRD_WALL" }, ref hrd_wall);

                string rel = "";

                dp.lobjGet(new object[] { "DEFAULT", "RAIL", "REL" }, ref rel);

                string side = "";

                dp.lobjGet(new object[] { "DEFAULT", "RAIL", "SIDE" }, ref side);

                this.hr_height_tb.setVal(hr_height);
                this.rail_d_tb.setVal(d);
                this.hrd_free_tb.setVal(hrd_free);
                this.hrd_wall_tb.setVal(hrd_wall);
                // Exact matches only. A side that is neither "WALL" nor "FREE" leaves both radios
                // unchecked.
                this.wall_radio.Checked = ("WALL" == side);
                this.free_radio.Checked = ("FREE" == side);

                // "STAIR" and "STEP" pick their radios. Any other value, including an empty one,
                // falls back to the string radio.
                if ("STAIR" == rel)
                {
                    this.rel_stair_radio.Checked = true;
                }
                else if ("STEP" == rel)
                {
                    this.rel_step_radio.Checked = true;
                }
                else
                {
                    this.rel_string_radio.Checked = true;
                }


            }


            // Called after the page's controls are filled and before the popup is opened.
            this.ath_stair_image();

            // The popup shown matches the filled page. For the three beam modes, the view passed
            // is the beam checkbox panel, not a separate page panel.
            switch (default_preset_mode)
            {
                case "COURSE":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_course_mp);
                    break;
                case "STEP":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_step_mp);
                    break;
                case "DISTORT":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_distort_mp);
                    break;
                case "SPIRAL":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_spiral_mp);
                    break;
                case "PLATFORM":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_platform_mp);
                    break;
                case "STRING":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_string_chk_mp);
                    break;
                case "GIRDER":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_girder_chk_mp);
                    break;
                case "LADDER":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_ladder_chk_mp);
                    break;
                case "RAIL":
                    cplFlowLayoutForPopup1.UpdateView(this.preset_rail_mp);
                    break;
                // Reached for an empty or unrecognised mode, when no page was filled. All popups
                // are closed instead of one being opened.
                default:
                    cplFlowLayoutForPopup1.CloseAll();
                    break;
            }

            // The pointer is closed on every path that gets this far, including when editObj
            // failed and dp was never opened. The flag is cleared only after that.
            DtaFilePointer.close(ref dp);
            this.m_defaults_is_running = false;
        }
    }
}
