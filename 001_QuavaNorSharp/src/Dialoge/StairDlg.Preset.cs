using System;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Handles one event of the preset page, named by key, and writes it into the stair's
        /// DEFAULT data: the section headers open or close their section (PRESET_MODE), the beam
        /// check boxes set the default mount, and every other key is read in the section that is
        /// open, since several sections send the same key ("width", "a_min", "stairwell", ...).
        /// The page is then filled again through ath_stair_preset_defaults.
        /// </summary>
        private void ath_stair_preset_action(string key)
        {
            // Events raised while the defaults fill the controls write nothing.
            if (m_defaults_is_running)
                return;

            // ename is filled by Main.editObj only if a STAIR object is being edited.
            Ename ename = new Ename();
            // If editObj fails, dp stays this freshly constructed pointer rather than an opened
            // COMP file, and every write below still goes through it.
            DtaFilePointer dp = new DtaFilePointer();
            // The data is opened with kReadWrite because every branch below may write to it.
            if (Main.editObj(ref ename, "STAIR"))
                dp = DtaFilePointer.open(DtaType.COMP, DtaFilePointer.kReadWrite, ename, null);

            // preset_mode is read once, before any branch may change the config, so the whole call
            // works with the section that was open when the event arrived.
            string preset_mode = "";
            Main.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref preset_mode);

            // section headers: a click opens the section, a second click closes it
            string[] headers = { "preset_course", "preset_step", "preset_distort", "preset_spiral", "preset_platform", "preset_string", "preset_girder", "preset_ladder", "preset_rail" };
            // modes runs parallel to headers, so index i of one names the section of the other,
            // and both arrays must keep the same order and length. For example, "preset_girder" is
            // at index 6 and opens "GIRDER".
            string[] modes = { "COURSE", "STEP", "DISTORT", "SPIRAL", "PLATFORM", "STRING", "GIRDER", "LADDER", "RAIL" };
            // An index of -1 means the key is not a header, and the beam and section branches
            // below are tried instead.
            int header = CplArray.IndexOf(headers, key);
            // Clicking "preset_step" while STEP is open gives modes[1] == preset_mode and stores
            // null, which closes the section. Clicking it while RAIL is open stores "STEP". Only
            // one branch of this if/else chain runs per event.
            if (header >= 0)
                Main.cfgSet(new object[] { "*STAIR*", "PRESET_MODE" }, modes[header] != preset_mode ? modes[header] : null);

            // beam check boxes: the checked one becomes the default mount and opens its section
            else if (key == "is_string" || key == "is_girder" || key == "is_ladder")
            {
                // The key's suffix maps to the mount name, which is also the name of that beam's
                // section in modes.
                string mount = key == "is_string" ? "STRING" : key == "is_girder" ? "GIRDER" : "LADDER";
                // The popup tied to the clicked key supplies the new checked state.
                CplModalPopup_Check mp = key == "is_string" ? preset_string_chk_mp : key == "is_girder" ? preset_girder_chk_mp : preset_ladder_chk_mp;
                // The check box state is read after the click, so Checked is the state the user
                // just chose.
                if (mp.InternalCheckBox.Checked)
                {
                    // Checking one beam stores its name as the single default mount, replacing
                    // whatever mount was stored before.
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "MOUNT" }, mount);
                    // Checking a beam also opens that beam's section, as if its header had been
                    // clicked.
                    Main.cfgSet(new object[] { "*STAIR*", "PRESET_MODE" }, mount);
                }
                else
                {
                    // "N" is stored as the mount when the clicked beam box is unchecked.
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", "MOUNT" }, "N");
                    // The section is closed only if it belongs to the beam just unchecked. For
                    // example, unchecking is_girder while STRING is open leaves STRING open.
                    if (mount == preset_mode)
                        Main.cfgSet(new object[] { "*STAIR*", "PRESET_MODE" }, null);
                }
            }

            else if ("COURSE" == preset_mode)
            {
                // Keys that no branch names fall through without a write, but the page is still
                // refilled at the end. COURSE also owns the STEP START and END entries, because
                // their controls sit in the course section.
                if (key == "height") ath_stair_preset_val(dp, height_tb, "COURSE", "HEIGHT");
                else if (key == "len") ath_stair_preset_val(dp, len_tb, "COURSE", "LEN");
                else if (key == "width") ath_stair_preset_val(dp, width_tb, "COURSE", "WIDTH");
                else if (key == "wl_d") ath_stair_preset_val(dp, wl_d_tb, "COURSE", "WALK_D");
                else if (key == "wl_r") ath_stair_preset_val(dp, wl_r_tb, "COURSE", "WALK_R");
                else if (key == "is_rel_hr") dp.lobjSet(new object[] { "DEFAULT", "COURSE", "WALK_HR" }, is_rel_hr_chk.Checked);
                else if (key == "is_rel_i") dp.lobjSet(new object[] { "DEFAULT", "COURSE", "WALK_REL" }, "I");
                else if (key == "is_rel_a") dp.lobjSet(new object[] { "DEFAULT", "COURSE", "WALK_REL" }, "A");
                else if (key == "start_is_a") dp.lobjSet(new object[] { "DEFAULT", "STEP", "START" }, "A");
                else if (key == "start_is_s") dp.lobjSet(new object[] { "DEFAULT", "STEP", "START" }, "S");
                else if (key == "end_is_a") dp.lobjSet(new object[] { "DEFAULT", "STEP", "END" }, "A");
                else if (key == "end_is_s") dp.lobjSet(new object[] { "DEFAULT", "STEP", "END" }, "S");
            }

            else if ("STEP" == preset_mode)
            {
                // The field tied to each key differs per section: "a_min" here uses a_min_step_tb,
                // while DISTORT and SPIRAL use their own boxes for the same key.
                if (key == "val") ath_stair_preset_val(dp, val_tb, "STEP", "VAL");
                else if (key == "val_min") ath_stair_preset_val(dp, val_min_tb, "STEP", "VAL_MIN");
                else if (key == "val_max") ath_stair_preset_val(dp, val_max_tb, "STEP", "VAL_MAX");
                else if (key == "a") ath_stair_preset_val(dp, a_tb, "STEP", "A");
                else if (key == "a_min") ath_stair_preset_val(dp, a_min_step_tb, "STEP", "A_MIN");
                else if (key == "a_max") ath_stair_preset_val(dp, a_max_tb, "STEP", "A_MAX");
                else if (key == "a_fix") ath_stair_preset_val(dp, a_fix_tb, "STEP", "A_FIX");
                else if (key == "a_thick") ath_stair_preset_val(dp, a_thick_tb, "STEP", "A_THICK");
                else if (key == "u") ath_stair_preset_val(dp, u_tb, "STEP", "U");
                else if (key == "s") ath_stair_preset_val(dp, s_tb, "STEP", "S");
                else if (key == "s_min") ath_stair_preset_val(dp, s_min_tb, "STEP", "S_MIN");
                else if (key == "s_max") ath_stair_preset_val(dp, s_max_tb, "STEP", "S_MAX");
                else if (key == "s_thick") ath_stair_preset_val(dp, s_thick_tb, "STEP", "S_THICK");
                else if (key == "is_a_fix") dp.lobjSet(new object[] { "DEFAULT", "STEP", "IS_A_FIX" }, is_a_fix_chk.Checked);
                else if (key == "is_s_inter") dp.lobjSet(new object[] { "DEFAULT", "STEP", "S_INTER" }, true);
                else if (key == "is_s_back") dp.lobjSet(new object[] { "DEFAULT", "STEP", "S_INTER" }, false);
                else if (key == "is_thick")
                {
                    // A riser thickness of 0 means no riser plate (see the defaults); a new one
                    // starts with the tread's thickness.
                    double a_thick = 0;
                    // The tread thickness is read before S_THICK is written, so a newly enabled
                    // riser copies the stored A_THICK. For example, an A_THICK of 4.0 with the box
                    // checked gives an S_THICK of 4.0, and unchecked gives 0.0.
                    dp.lobjGet(new object[] { "DEFAULT", "STEP", "A_THICK" }, ref a_thick);
                    dp.lobjSet(new object[] { "DEFAULT", "STEP", "S_THICK" }, is_thick_chk.Checked ? a_thick : 0.0);
                }
            }

            else if ("DISTORT" == preset_mode)
            {
                // method holds the stored method before this event. It is only consulted by the
                // "stairwell" key, which never changes the method in the same call.
                string method = "";
                dp.lobjGet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, ref method);
                // Each method key overwrites METHOD, so only one method is stored at a time.
                if (key == "method_radial") dp.lobjSet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, "RADIAL");
                else if (key == "method_evolute") dp.lobjSet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, "EVOLUTE");
                else if (key == "method_arc") dp.lobjSet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, "ARC");
                else if (key == "method_angle") dp.lobjSet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, "ANGLE");
                else if (key == "method_trapez") dp.lobjSet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, "TRAPEZ");
                else if (key == "method_batch") dp.lobjSet(new object[] { "DEFAULT", "DISTORT", "METHOD" }, "BATCH");
                // the radius field shows RADIAL for the radial method and the stairwell otherwise
                else if (key == "stairwell") ath_stair_preset_val(dp, stairwell_distort_tb, "DISTORT", "RADIAL" == method ? "RADIAL" : "STAIRWELL");
                else if (key == "a_min") ath_stair_preset_val(dp, a_min_distort_tb, "DISTORT", "A_MIN");
            }

            else if ("SPIRAL" == preset_mode)
            {
                // SIDE takes "L" or "R" from the left and right buttons.
                if (key == "ang") ath_stair_preset_val(dp, ang_tb, "SPIRAL", "ANG");
                else if (key == "a_min") ath_stair_preset_val(dp, a_min_spiral_tb, "SPIRAL", "A_MIN");
                else if (key == "rc") ath_stair_preset_val(dp, rc_tb, "SPIRAL", "RC");
                else if (key == "left") dp.lobjSet(new object[] { "DEFAULT", "SPIRAL", "SIDE" }, "L");
                else if (key == "right") dp.lobjSet(new object[] { "DEFAULT", "SPIRAL", "SIDE" }, "R");
            }

            else if ("PLATFORM" == preset_mode)
            {
                // IS_ARCH is written as a bool: false for a straight platform and true for an
                // arched one.
                if (key == "is_line") dp.lobjSet(new object[] { "DEFAULT", "PLATFORM", "IS_ARCH" }, false);
                else if (key == "is_arch") dp.lobjSet(new object[] { "DEFAULT", "PLATFORM", "IS_ARCH" }, true);
                else if (key == "stairwell") ath_stair_preset_val(dp, stairwell_platform_tb, "PLATFORM", "STAIRWELL");
                // bottom connection
                else if (key == "is_floor") dp.lobjSet(new object[] { "DEFAULT", "FLOOR", "CONS" }, "FLOOR");
                else if (key == "is_platform") dp.lobjSet(new object[] { "DEFAULT", "FLOOR", "CONS" }, "PLATFORM");
                else if (key == "is_stair") dp.lobjSet(new object[] { "DEFAULT", "FLOOR", "CONS" }, "LANDING");
                else if (key == "f_thick") ath_stair_preset_val(dp, f_thick_tb, "FLOOR", "THICK");
                else if (key == "f_dx") ath_stair_preset_val(dp, f_dx_tb, "FLOOR", "DX");
                else if (key == "f_floor") ath_stair_preset_val(dp, f_floor_tb, "FLOOR", "FLOOR");
                else if (key == "f_ceil") ath_stair_preset_val(dp, f_ceil_tb, "FLOOR", "CEIL");
                else if (key == "f_wall") ath_stair_preset_val(dp, f_wall_tb, "FLOOR", "WALL");
                // top connection
                else if (key == "is_wall") dp.lobjSet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, "WALL");
                else if (key == "is_ceiling") dp.lobjSet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, "PLATFORM");
                else if (key == "is_landing") dp.lobjSet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, "LANDING");
                else if (key == "p_thick") ath_stair_preset_val(dp, p_thick_tb, "PLATFORM", "THICK");
                else if (key == "p_dx") ath_stair_preset_val(dp, p_dx_tb, "PLATFORM", "DX");
                else if (key == "p_floor") ath_stair_preset_val(dp, p_floor_tb, "PLATFORM", "FLOOR");
                else if (key == "p_ceil") ath_stair_preset_val(dp, p_ceil_tb, "PLATFORM", "CEIL");
                else if (key == "p_wall") ath_stair_preset_val(dp, p_wall_tb, "PLATFORM", "WALL");
            }

            else if ("STRING" == preset_mode)
            {
                // is_bot is the stored value and not the check box state, so a "bot" event follows
                // whatever IS_BOT held before this call.
                bool is_bot = false;
                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, ref is_bot);
                // String lengths live one level deeper, under DEFAULT/BEAM/STRING, so the path
                // passed on has three parts.
                if (key == "width") ath_stair_preset_val(dp, width_string_tb, "BEAM", "STRING", "WIDTH");
                else if (key == "dist") ath_stair_preset_val(dp, dist_string_tb, "BEAM", "STRING", "DIST");
                else if (key == "top") ath_stair_preset_val(dp, top_string_tb, "BEAM", "STRING", "TOP");
                // one field edits the lower edge or the height, as IS_BOT says
                else if (key == "bot") ath_stair_preset_val(dp, bot_string_tb, "BEAM", "STRING", is_bot ? "BOT" : "HEIGHT");
                else if (key == "is_bot") dp.lobjSet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, is_bot_chk.Checked);
                else ath_stair_preset_styles(dp, key, "STRING", "0", depart_style_cb.SelectedIndex, arrive_style_cb.SelectedIndex);
            }

            else if ("GIRDER" == preset_mode)
            {
                // type and lead are read first because dist_left and the style lookup depend on
                // them.
                string type = "";
                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref type);
                string lead = "";
                dp.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref lead);
                // Any key not matched below reaches ath_stair_preset_styles together with the
                // stored LEAD. STRING and LADDER pass "0" instead.
                if (key == "width") ath_stair_preset_val(dp, width_girder_tb, "BEAM", "GIRDER", "WIDTH");
                // side mounting edits LEFT, middle mounting the offset OFF (see the defaults)
                else if (key == "dist_left") ath_stair_preset_val(dp, dist_left_tb, "BEAM", "GIRDER", "S" == type ? "LEFT" : "OFF");
                else if (key == "dist_right") ath_stair_preset_val(dp, dist_right_tb, "BEAM", "GIRDER", "RIGHT");
                else if (key == "bot") ath_stair_preset_val(dp, bot_girder_tb, "BEAM", "GIRDER", "BOT");
                else if (key == "height") ath_stair_preset_val(dp, height_girder_tb, "BEAM", "GIRDER", "HEIGHT");
                else if (key == "is_side") dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, "S");
                else if (key == "is_mid") dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, "M");
                else if (key == "is_lin") dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, "LIN");
                else if (key == "is_trav") dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, "TRAV");
                else if (key == "is_step") dp.lobjSet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, "STEP");
                else ath_stair_preset_styles(dp, key, "GIRDER", lead, depart_style2_cb.SelectedIndex, arrive_style2_cb.SelectedIndex);
            }

            else if ("LADDER" == preset_mode)
            {
                // The LADDER branch uses the same style fall-through as STRING, with lead "0" and
                // the third pair of style combos.
                if (key == "width") ath_stair_preset_val(dp, width_ladder_tb, "BEAM", "LADDER", "WIDTH");
                else if (key == "dist") ath_stair_preset_val(dp, dist_ladder_tb, "BEAM", "LADDER", "DIST");
                else if (key == "height") ath_stair_preset_val(dp, height_ladder_tb, "BEAM", "LADDER", "HEIGHT");
                else if (key == "off") ath_stair_preset_val(dp, off_ladder_tb, "BEAM", "LADDER", "OFF");
                else ath_stair_preset_styles(dp, key, "LADDER", "0", depart_style3_cb.SelectedIndex, arrive_style3_cb.SelectedIndex);
            }

            else if ("RAIL" == preset_mode)
            {
                // Rail values sit directly under DEFAULT/RAIL and not under BEAM.
                if (key == "hr_height") ath_stair_preset_val(dp, hr_height_tb, "RAIL", "HR_HEIGHT");
                else if (key == "rail_d") ath_stair_preset_val(dp, rail_d_tb, "RAIL", "D");
                else if (key == "hrd_free") ath_stair_preset_val(dp, hrd_free_tb, "RAIL", "HRD_FREE");
                else if (key == "hrd_wall") ath_stair_preset_val(dp, hrd_wall_tb, "RAIL", "HRD_WALL");
                else if (key == "rel_stair") dp.lobjSet(new object[] { "DEFAULT", "RAIL", "REL" }, "STAIR");
                else if (key == "rel_step") dp.lobjSet(new object[] { "DEFAULT", "RAIL", "REL" }, "STEP");
                else if (key == "rel_string") dp.lobjSet(new object[] { "DEFAULT", "RAIL", "REL" }, "STRING");
                else if (key == "<wall") dp.lobjSet(new object[] { "DEFAULT", "RAIL", "SIDE" }, "WALL");
                else if (key == "<free") dp.lobjSet(new object[] { "DEFAULT", "RAIL", "SIDE" }, "FREE");
            }

            // The pointer is closed before the refill so that ath_stair_preset_defaults starts
            // from the data as written here; this runs even when no branch matched the key.
            DtaFilePointer.close(ref dp);
            // The refill runs on every event not stopped at the start, so each control shows the
            // stored state again, including sections that opened or closed.
            ath_stair_preset_defaults();
        }

        /// <summary>
        /// Reads a length field and stores it under DEFAULT + path when it changed; an unreadable
        /// entry shows the stored value again.
        /// </summary>
        private void ath_stair_preset_val(DtaFilePointer dp, cplTextBox tb, params object[] path)
        {
            // The path is prefixed with DEFAULT. For example, ("BEAM","STRING","WIDTH") becomes
            // {"DEFAULT","BEAM","STRING","WIDTH"}.
            object[] full = CplArray.Append(new object[] { "DEFAULT" }, path);
            double old = 0;
            dp.lobjGet(full, ref old);
            // val is seeded with the stored value, so tb.getVal begins from the old value.
            double val = old;
            tb.getVal(ref val);
            // The value is written back to the field, so the box shows exactly what is compared
            // and stored.
            tb.setVal(val);
            // The store is written only on a real change. For example, a stored 25.0 and a typed
            // 25.0 write nothing.
            if (val != old)
                dp.lobjSet(full, val);
        }

        /// <summary>
        /// The join styles of a default beam: the combo's index picks the style among those the
        /// bottom (DEPART) or top (ARRIVE) connection offers, a new style clears its parameters;
        /// the edit buttons open the style editor on the defaults and keep the parameters it
        /// leaves.
        /// </summary>
        private void ath_stair_preset_styles(DtaFilePointer dp, string key, string mount, string lead, int depart_idx, int arrive_idx)
        {
            if (key == "depart_style" || key == "arrive_style")
            {
                // The key prefix picks the side, and the side then picks every path below.
                string side = key == "depart_style" ? "DEPART" : "ARRIVE";
                string cons = "";
                // The bottom side (DEPART) takes its connection from FLOOR/CONS, and the top side
                // (ARRIVE) from PLATFORM/CONS.
                dp.lobjGet(new object[] { "DEFAULT", side == "DEPART" ? "FLOOR" : "PLATFORM", "CONS" }, ref cons);
                // a FLOOR bottom connection offers the WALL styles (see the defaults)
                if (side == "DEPART" && "FLOOR" == cons) cons = "WALL";
                // The offered styles depend on mount, lead, side and connection, so the same combo
                // index can name different styles when any of these differ.
                DataItem styles = ath_stair_beam_join_styles(mount, lead, side, cons);
                // If no style list is returned, keys stays empty, and the selection falls back to
                // the empty style.
                object[] keys = new object[0];
                if (styles != null)
                    styles.getKeyList(ref keys);
                // The combo index is taken as a position in the key list of the offered styles.
                int idx = side == "DEPART" ? depart_idx : arrive_idx;
                string sval = "";
                // An index of -1 (nothing selected) or one past the end leaves sval empty. For
                // example, with keys {A,B,C}, index 1 gives "B" and index 3 gives "".
                if (idx >= 0 && idx < keys.Length)
                    sval = keys[idx].ToString();
                string old = "";
                dp.lobjGet(new object[] { "DEFAULT", "BEAM", mount, side, "STYLE" }, ref old);
                // The comparison keeps the stored parameters when the same style is picked again.
                if (sval != old)
                {
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", mount, side, "STYLE" }, sval);
                    // PARM is cleared only together with a new STYLE, because parameters belong to
                    // the style they were made for.
                    dp.lobjSet(new object[] { "DEFAULT", "BEAM", mount, side, "PARM" }, null);
                }
            }
            else if (key == "depart_edit" || key == "arrive_edit")
            {
                string side = key == "depart_edit" ? "DEPART" : "ARRIVE";
                // The style editor is prepared on the DEFAULT data through dp, which must still be
                // open here; the close happens only when ath_stair_preset_action ends.
                cpl_stair_style_edit_init(dp, null, side);
                // PARM is copied only when the editor returns non-null and leaves non-null
                // parameters in *STAIR_STYLE_EDIT*. Otherwise the stored parameters stay as they
                // were.
                if (StairStyleEditDlg.ath_stair_style_edit() != null)
                    if (Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }) != null)
                        dp.lobjSet(new object[] { "DEFAULT", "BEAM", mount, side, "PARM" }, Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" }));
            }
        }
    }
}
