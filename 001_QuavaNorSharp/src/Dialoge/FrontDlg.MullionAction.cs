/*
 * Handles each control event of the mullion section of the front dialog, chosen by the key string
 * passed in. It opens the front object's data file for read and write and reads the state the
 * branches share: the equal flag, the mullion types, the configured current type, the distance
 * keys, the active axis indices and the layout mode. Exactly one branch then runs. Each writes
 * either to the data file (per-type bar values, per-axis DIFFER overrides, lock lists, added or
 * removed axes) or to the global configuration (mode, relation, current type, active axis). Most
 * branches end with ath_front_mullion_defaults to refresh the dialog from the changed data; the
 * distance-grid and image branches use ath_front_mullion_dist_defaults. Every path except the
 * early return reaches the final close of the data file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Single event entry point for the mullion controls; key names the control or menu item
        /// that fired, and any key not matched below only opens and closes the data file.
        /// </summary>
        private void ath_front_mullion_action(string key)
        {
            // While either defaults routine is flagged as running, any event is ignored, so values
            // being put into the controls are not written back as edits; nothing has been opened
            // yet, so returning here needs no close.
            if (m_defaults_is_running || m_dist_defaults_is_running)
            {
                return;
            }
            object[] keys;
            DataItem dist = new DataItem();
            Ename ent = new Ename();
            DtaFilePointer dfp = new DtaFilePointer();
            // The file is opened for read and write only when editObj yields the FRONT entity;
            // every later read and write goes through dfp, and the changes reach the entity
            // through this handle.
            if (Main.editObj(out ent, "FRONT"))
            {
                dfp = DtaFilePointer.open(DtaType.PIT, DtaFilePointer.kReadWrite, ent, null);
            }


            string cons = "";
            dfp.lobjGet("CONS", out cons);
            bool equal = false;
            // equal becomes true only when MULLION/EQUAL is stored and equals 1; a missing entry
            // or any other number leaves it false. The per-type property branches below use it to
            // decide whether an edit goes to every mullion type or only to the current one.
            if (dfp.lobjGet(new object[] { "MULLION", "EQUAL" }, out int tmp_int) && tmp_int == 1)
            {
                equal = true;
            }

            DataItem types = null;
            types = cpl_front_mullion_types(dfp);

            // The configured current type is checked against the keys of the types list; if it is
            // missing from them (or was never set), the first key is used instead. For example,
            // with keys {"OUT","INT"} and a configured "X", mullion_type becomes "OUT". With no
            // types at all, the configured value is kept unchanged.
            Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, out string mullion_type);
            keys = new object[0];
            if (types != null)
            {
                types.getKeyList(out keys);
            }
            if (keys.Length != 0 && Array.IndexOf(keys, mullion_type) == -1)
            {
                mullion_type = keys[0].ToString();
            }

            DataKey dk = new DataKey();
            // The key list of MULLION/INT/DIST is used below to derive upper, the index of the
            // last distance key.
            dk.set(new object[] { "MULLION", "INT", "DIST" });
            if (dfp != null)
            {
                dist = dfp.get(dk);
            }

            dk = new DataKey();
            dk.set(new object[] { "MULLION", "INT", "ANGLE" });
            DataItem angle = new DataItem();
            if (dfp != null)
            {
                angle = dfp.get(dk);
            }
            int[] indices = new int[0];
            double[] omisses = new double[0];
            // The active axis indices are stored in the configuration as doubles and converted to
            // ints here. When none are stored, indices becomes a single 0, so indices[0] can
            // always be read and index defaults to axis 0.
            if (Main.cfgGet(new object[] { "*FRONT*", "MULLION", "ACT" }, out omisses))
            {
                for (int i = 0; i < omisses.Length; i++)
                {
                    indices = CplArray.Append(indices, Convert.ToInt32(omisses[i]));
                }
            }
            if (indices.Length == 0)
            {
                indices = new int[1];
            }
            int index = indices[0];
            Main.cfgGet(new object[] { "*FRONT*", "MULLION", "MODE" }, out string mode);

            // upper starts at int.MaxValue, so with no distance keys no index can equal it. One
            // key gives that key. With more keys, each step overwrites upper with the larger of an
            // int key and its successor, so the last step wins: keys {0,1,2,3} give max(2,3) = 3.
            int upper = int.MaxValue;
            keys = new object[0];
            if (dist != null)
            {
                dist.getKeyList(out keys);
            }
            if (keys.Length == 1)
            {
                upper = (int)keys[0];
            }
            else if (keys.Length > 1)
            {
                for (int i = 0; i < keys.Length - 1; i++)
                {
                    if (keys[i].GetType() == typeof(int))
                    {
                        upper = Math.Max((int)keys[i], (int)keys[i + 1]);
                    }
                }
            }

            // PROP mode works as a toggle: the relation entry is removed, and MODE becomes PROP
            // unless it already was PROP, in which case MODE is removed. Both defaults routines
            // then rebuild the dialog for the new mode.
            if (key == "mullion_prop")
            {
                Main.cfgSet(new object[] { "*FRONT*", "MULLION", "REL" }, null);
                if (mode != "PROP")
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, "PROP");
                }
                else
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_mullion_defaults();

            }
            else if (key == "mullion_type")
            {
                // The combo box position indexes into the key list of types, so the combo items
                // must be in the same order as those keys.
                int index2 = cb_mullion_type.SelectedIndex;
                keys = new object[0];
                if (types != null)
                {
                    types.getKeyList(out keys);
                }
                string mullion_type_new = (string)keys[index2];

                // The configuration is written and the dialog refreshed only when a different type
                // was picked; reselecting the current type does nothing.
                if (mullion_type_new != mullion_type)
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "TYPE" }, mullion_type_new);
                    ath_front_mullion_defaults();
                }
            }
            else if (key == "mullion_equal")
            {
                // The equal flag is stored from the checkbox at once. When it is switched on and
                // the input check rejects equal = 1, the flag is stored back as 0. recalc_tran and
                // recalc_mull are filled by that check and used further down.
                dfp.lobjSet(new object[] { "MULLION", "EQUAL" }, chk_mullion_equal.Checked ? 1 : 0);
                bool recalc_tran = false;
                bool recalc_mull = false;
                if (chk_mullion_equal.Checked && !cpl_front_chk_input(dfp, new object[] { "MULLION", "EQUAL" }, 1, ref recalc_tran, ref recalc_mull))
                {
                    dfp.lobjSet(new object[] { "MULLION", "EQUAL" }, 0);
                }
                // The refresh runs before the text boxes are read. For each of width, depth, gap
                // and stock, the stored value of the current type is the starting value handed to
                // getVal, which may replace it with the box's value, and setVal writes the result
                // back to the box.
                ath_front_mullion_defaults();
                if (chk_mullion_equal.Checked)
                {

                    double width_1 = double.MaxValue;
                    dfp.lobjGet(new object[] { "MULLION", mullion_type, "WIDTH" }, out width_1);
                    double width_new1 = width_1;
                    tb_mullion_width.getVal(ref width_new1);
                    tb_mullion_width.setVal(width_new1);

                    double depth_1 = double.MaxValue;
                    dfp.lobjGet(new object[] { "MULLION", mullion_type, "DEPTH" }, out depth_1);
                    double depth_new1 = depth_1;
                    tb_mullion_depth.getVal(ref depth_new1);
                    tb_mullion_depth.setVal(depth_new1);

                    double gap_1 = double.MaxValue;
                    dfp.lobjGet(new object[] { "MULLION", mullion_type, "GAP" }, out gap_1);
                    double gap_new1 = gap_1;
                    tb_mullion_gap.getVal(ref gap_new1);
                    tb_mullion_gap.setVal(gap_new1);

                    double stock_1 = double.MaxValue;
                    dfp.lobjGet(new object[] { "MULLION", mullion_type, "STOCK" }, out stock_1);
                    double stock_new1 = stock_1;
                    tb_mullion_stock.getVal(ref stock_new1);
                    tb_mullion_stock.setVal(stock_new1);

                    // With equal on, the current type's four values and its SSG state are copied
                    // into every type in the types list. A property is written only where the type
                    // already has it stored and its value differs, and change records whether
                    // anything was written.
                    bool change = false;
                    keys = new object[0];
                    if (chk_mullion_equal.Checked && types != null)
                    {
                        types.getKeyList(out keys);
                    }
                    else
                    {
                        keys = new object[] { mullion_type };
                    }
                    foreach (string sect in keys)
                    {
                        double val_old1 = 0.0;
                        if (dfp.lobjGet(new object[] { "MULLION", sect, "WIDTH" }, out val_old1))
                        {
                            if (val_old1 != width_new1)
                            {
                                dfp.lobjSet(new object[] { "MULLION", sect, "WIDTH" }, width_new1);
                                change = true;
                            }
                        }
                        val_old1 = 0.0;
                        if (dfp.lobjGet(new object[] { "MULLION", sect, "DEPTH" }, out val_old1))
                        {
                            if (val_old1 != depth_new1)
                            {
                                dfp.lobjSet(new object[] { "MULLION", sect, "DEPTH" }, depth_new1);
                                change = true;
                            }
                        }
                        val_old1 = 0.0;
                        if (dfp.lobjGet(new object[] { "MULLION", sect, "GAP" }, out val_old1))
                        {
                            if (val_old1 != gap_new1)
                            {
                                dfp.lobjSet(new object[] { "MULLION", sect, "GAP" }, gap_new1);
                                change = true;
                            }
                        }
                        val_old1 = 0.0;
                        if (dfp.lobjGet(new object[] { "MULLION", sect, "STOCK" }, out val_old1))
                        {
                            if (val_old1 != stock_new1)
                            {
                                dfp.lobjSet(new object[] { "MULLION", sect, "STOCK" }, stock_new1);
                                change = true;
                            }
                        }

                        int tmp_int1 = 1;
                        // SSG encoding: a missing entry or any nonzero value counts as on, and 0
                        // counts as off. When that state differs from the checkbox, checked stores
                        // null (removing the entry, which then reads as on) and unchecked stores
                        // 0. For example, stored 0 with the box checked gives false != true, so
                        // null is written.
                        if ((!dfp.lobjGet(new object[] { "MULLION", sect, "SSG" }, out tmp_int1) || tmp_int1 != 0) != chk_is_ssg1.Checked)
                        {
                            dfp.lobjSet(new object[] { "MULLION", sect, "SSG" }, chk_is_ssg1.Checked ? null : (object)0);
                            change = true;
                        }
                    }
                    // Widths change the axis layout, so the mullions are recalculated for the
                    // stored count, and the transoms only when the input check set recalc_tran.
                    if (change)
                    {
                        int mullion_nbr = 0;
                        // NBR is the stored count of intermediate mullions; the mullion
                        // recalculation is given that count so the number of axes stays the same.
                        dfp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, out mullion_nbr);
                        cpl_front_recalc_mullion(dfp, mullion_nbr);
                        if (recalc_tran)
                        {
                            cpl_front_recalc_transom(dfp);
                        }
                        ath_front_mullion_defaults();
                    }
                }
            }
            else if (key == "mullion_width")
            {
                // The stored width of the current type is the fallback, and the text box value
                // overlays it when getVal accepts it.
                dfp.lobjGet(new object[] { "MULLION", mullion_type, "WIDTH" }, out double val_old1);
                double val_new1 = val_old1;
                tb_mullion_width.getVal(ref val_new1);

                bool width_changed = false;
                bool recalc_tran = false;
                bool recalc_mull = false;
                // Both the bar check and the input check must pass; && skips the input check when
                // the bar check fails, leaving recalc_tran false, so transoms are not recalculated in
                // that case.
                bool change = cpl_front_chk_bar(dfp, new object[] { "MULLION", mullion_type, "WIDTH" }, val_new1)
                   && cpl_front_chk_input(dfp, new object[] { "MULLION", mullion_type, "WIDTH" }, val_new1, ref recalc_tran, ref recalc_mull);
                // A rejected value is put back into the text box, so the box never shows a width
                // that was not stored.
                if (!change)
                {
                    val_new1 = val_old1;
                }
                tb_mullion_width.setVal(val_new1);
                if (change)
                {
                    keys = new object[0];
                    // With equal on, an accepted width goes to every type; otherwise it goes only
                    // to the current type. Types without a stored width, or with the same width,
                    // are left untouched.
                    if (equal && types != null)
                    {
                        types.getKeyList(out keys);
                    }
                    else
                    {
                        keys = new object[] { mullion_type };
                    }
                    foreach (string sect in keys)
                    {
                        double val_old2 = 0;
                        if (dfp.lobjGet(new object[] { "MULLION", sect, "WIDTH" }, out val_old2) && val_old2 != val_new1)
                        {
                            dfp.lobjSet(new object[] { "MULLION", sect, "WIDTH" }, val_new1);
                            width_changed = true;
                        }
                    }
                    if (width_changed)
                    {
                        // As in the equal branch, the mullions are recalculated for the stored
                        // count, and the transoms only when the input check asked for it.
                        dfp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, out int nbr);
                        cpl_front_recalc_mullion(dfp, nbr);
                        if (recalc_tran)
                        {
                            cpl_front_recalc_transom(dfp);
                        }
                        ath_front_mullion_defaults();
                    }
                }

            }
            else if (key == "mullion_depth")
            {
                dfp.lobjGet(new object[] { "MULLION", mullion_type, "DEPTH" }, out double val_old1);
                double val_new1 = val_old1;
                tb_mullion_depth.getVal(ref val_new1);

                bool change = false;
                // Depth goes through the input check only, with no bar check. An accepted change
                // only refreshes the dialog; no mullion or transom recalculation follows.
                bool test = cpl_front_chk_input(dfp, new object[] { "MULLION", mullion_type, "DEPTH" }, val_new1);
                if (!test)
                {
                    val_new1 = val_old1;
                }
                tb_mullion_depth.setVal(val_new1);
                if (test)
                {
                    keys = new object[0];
                    if (equal && types != null)
                    {
                        types.getKeyList(out keys);
                    }
                    else
                    {
                        keys = new object[] { mullion_type };
                    }
                    foreach (string sect in keys)
                    {
                        double val_old2 = 0;
                        if (dfp.lobjGet(new object[] { "MULLION", sect, "DEPTH" }, out val_old2) && val_old2 != val_new1)
                        {
                            dfp.lobjSet(new object[] { "MULLION", sect, "DEPTH" }, val_new1);
                            change = true;
                        }
                    }
                    if (change)
                    {
                        ath_front_mullion_defaults();
                    }
                }

            }
            else if (key == "mullion_gap")
            {
                dfp.lobjGet(new object[] { "MULLION", mullion_type, "GAP" }, out double val_old1);
                double val_new1 = val_old1;
                tb_mullion_gap.getVal(ref val_new1);

                bool change = false;
                // Gap needs both the bar check and the input check. As with depth, an accepted
                // change only refreshes the dialog and triggers no recalculation.
                bool test = cpl_front_chk_bar(dfp, new object[] { "MULLION", mullion_type, "GAP" }, val_new1)
                   && cpl_front_chk_input(dfp, new object[] { "MULLION", mullion_type, "GAP" }, val_new1);
                if (!test)
                {
                    val_new1 = val_old1;
                }
                tb_mullion_gap.setVal(val_new1);
                if (test)
                {
                    keys = new object[0];
                    if (equal && types != null)
                    {
                        types.getKeyList(out keys);
                    }
                    else
                    {
                        keys = new object[] { mullion_type };
                    }
                    foreach (string sect in keys)
                    {
                        double val_old2 = 0;
                        if (dfp.lobjGet(new object[] { "MULLION", sect, "GAP" }, out val_old2) && val_old2 != val_new1)
                        {
                            dfp.lobjSet(new object[] { "MULLION", sect, "GAP" }, val_new1);
                            change = true;
                        }
                    }
                    if (change)
                    {
                        ath_front_mullion_defaults();
                    }
                }

            }
            else if (key == "mullion_stock")
            {
                dfp.lobjGet(new object[] { "MULLION", mullion_type, "STOCK" }, out double val_old1);
                double val_new1 = val_old1;
                // Stock runs through no check: whatever value getVal returns is echoed to the box
                // and written to the selected types wherever it differs.
                tb_mullion_stock.getVal(ref val_new1);


                bool change = false;
                tb_mullion_stock.setVal(val_new1);
                keys = new object[0];
                if (equal && types != null)
                {
                    types.getKeyList(out keys);
                }
                else
                {
                    keys = new object[] { mullion_type };
                }
                foreach (string sect in keys)
                {
                    double val_old2 = 0;
                    if (dfp.lobjGet(new object[] { "MULLION", sect, "STOCK" }, out val_old2) && val_old2 != val_new1)
                    {
                        dfp.lobjSet(new object[] { "MULLION", sect, "STOCK" }, val_new1);
                        change = true;
                    }
                }
                if (change)
                {
                    ath_front_mullion_defaults();
                }

            }
            else if (key == "is_ssg")
            {
                // The same SSG encoding as in the equal branch is applied to every type when equal
                // is on, otherwise only to the current type.
                bool change = false;
                keys = new object[0];
                if (equal && types != null)
                {
                    types.getKeyList(out keys);
                }
                else
                {
                    keys = new object[] { mullion_type };
                }
                foreach (string sect in keys)
                {
                    int tmp_int1 = 1;
                    if ((!dfp.lobjGet(new object[] { "MULLION", sect, "SSG" }, out tmp_int1) || tmp_int1 != 0) != chk_is_ssg1.Checked)
                    {
                        dfp.lobjSet(new object[] { "MULLION", sect, "SSG" }, chk_is_ssg1.Checked ? null : (object)0);
                        change = true;
                    }
                }
                {
                    // nbr + 1 is the index of the last outer axis. With 3 intermediate mullions,
                    // the outer axes are 0 and 4 and the inner ones 1 to 3. Per-axis SSG overrides
                    // are cleared so the affected axes follow the type setting again: all 0..4
                    // when equal, 0 and 4 for OUT, 1..3 for INT. This clearing runs even when no
                    // type value changed.
                    dfp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, out int nbr);
                    nbr += 1;
                    if (equal)
                    {
                        for (int x = 0; x <= nbr; x++)
                        {
                            dfp.lobjSet(new object[] { "MULLION", "DIFFER", x, "SSG" }, null);
                        }
                    }
                    else if (mullion_type == "OUT")
                    {
                        dfp.lobjSet(new object[] { "MULLION", "DIFFER", 0, "SSG" }, null);
                        dfp.lobjSet(new object[] { "MULLION", "DIFFER", nbr, "SSG" }, null);
                    }
                    else if (mullion_type == "INT")
                    {
                        for (int x = 1; x < nbr; x++)
                        {
                            dfp.lobjSet(new object[] { "MULLION", "DIFFER", x, "SSG" }, null);
                        }
                    }

                    // Only a change to a type's SSG value triggers the refresh; clearing the
                    // per-axis overrides alone does not.
                    if (change)
                    {
                        ath_front_mullion_defaults();
                    }
                }
            }
            else if (key == "mullion_axis")
            {
                // AXIS mode is a toggle like PROP, but it stores the relation "RO" instead of
                // removing it.
                Main.cfgSet(new object[] { "*FRONT*", "MULLION", "REL" }, "RO");
                if (mode != "AXIS")
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, "AXIS");
                }
                else
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_mullion_defaults();

            }
            else if (key == "axis_rem")
            {
                // The new DIFFER, FIELD, HEADWALL and KNEWALL subtrees are computed from the data
                // as it is before the axis at the first active index is removed. They are written
                // after cpl_front_axis_rem runs and replace what it left under those keys. A null
                // result deletes the key.
                index = indices[0];
                DataItem dist_new = cpl_front_axis_rem_differ(dfp, "MULLION", index, 1);
                DataItem field_new = cpl_front_axis_rem_field(dfp, "MULLION", index, 1);
                DataItem headwall_new = cpl_front_axis_rem_headwall(dfp, "MULLION", index, 1);
                DataItem knewall_new = cpl_front_axis_rem_knewall(dfp, "MULLION", index, 1);
                cpl_front_axis_rem(dfp, "MULLION", index);
                dk = new DataKey();
                dk.set(new object[] { "MULLION", "DIFFER" });
                if (dist_new != null)
                {
                    dfp.set(dk, dist_new);
                }
                else
                {
                    dfp.set(dk, null);
                }
                dk = new DataKey();
                dk.set(new object[] { "FIELD" });
                dfp.set(dk, field_new != null ? field_new : null);
                dk = new DataKey();
                dk.set(new object[] { "HEADWALL" });
                dfp.set(dk, headwall_new != null ? headwall_new : null);
                dk = new DataKey();
                dk.set(new object[] { "KNEWALL" });
                dfp.set(dk, knewall_new != null ? knewall_new : null);
                ath_front_mullion_defaults();
            }
            else if (key == "is_differ")
            {
                dist = new DataItem();
                // The distances are taken afresh for the current mode, and upper is derived from
                // their keys in the same way as at the top of the method.
                dist = cpl_front_dist_to_mode(dfp, "MULLION", mode);
                upper = int.MaxValue;
                keys = new object[0];
                if (dist != null)
                {
                    dist.getKeyList(out keys);
                }
                if (keys.Length == 1)
                {
                    upper = (int)keys[0];
                }
                else if (keys.Length > 1)
                {
                    for (int i = 0; i < keys.Length - 1; i++)
                    {
                        if (keys[i].GetType() == typeof(int))
                        {
                            upper = Math.Max((int)keys[i], (int)keys[i + 1]);
                        }
                    }
                }
                // The type that supplies an axis's values is chosen by its position. Axis 0 and
                // the axis equal to upper are outer ("OUT"), and all others are inner ("INT").
                // With keys 0..4, index 4 gives OUT and index 2 gives INT.
                string mod1 = "INT";
                if (index == 0)
                {
                    mod1 = "OUT";
                }
                else if (upper == index)
                {
                    mod1 = "OUT";
                }
                if (chk_is_differ.Checked)
                {
                    // Turning the override on copies the type's width, depth, gap, stock and SSG
                    // values into DIFFER at this index, so the override starts equal to the type
                    // values. The per-axis boxes are then enabled, and focus goes to the width
                    // box.
                    foreach (string s in new string[] { "WIDTH", "DEPTH", "GAP", "STOCK" })
                    {
                        double val_old1 = 0.0;
                        if (dfp.lobjGet(new object[] { "MULLION", mod1, s }, out val_old1))
                        {
                            dfp.lobjSet(new object[] { "MULLION", "DIFFER", index, s }, val_old1);
                        }
                    }
                    bool val_old3 = true;
                    if (dfp.lobjGet(new object[] { "MULLION", mod1, "SSG" }, out val_old3))
                    {
                        dfp.lobjSet(new object[] { "MULLION", "DIFFER", index, "SSG" }, val_old3);
                    }
                    tb_width4.Enabled = true;
                    tb_depth4.Enabled = true;
                    tb_gap4.Enabled = true;
                    tb_stock4.Enabled = true;
                    tb_width4.Focus();
                }
                else
                {
                    bool recalc_tran = false;
                    bool recalc_mull = false;
                    dfp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, out int tmp_nbr1);
                    dfp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, out int tmp_nbr2);
                    // index_t and index_m are the last transom axis and the last mullion axis
                    // (count + 1). Their current widths are captured before the change (the DIFFER
                    // override if present, else the HEAD or OUT type width), so they can be
                    // compared after it.
                    int index_t = tmp_nbr1 + 1;
                    int index_m = tmp_nbr2 + 1;
                    double width_total_trans_old = 0;
                    double width_total_mull0_old = 0;
                    double width_total_mull1_old = 0;
                    if (!dfp.lobjGet(new object[] { "TRANSOM", "DIFFER", index_t, "WIDTH" }, out width_total_trans_old))
                    {
                        dfp.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, out width_total_trans_old);
                    }
                    if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" }, out width_total_mull0_old))
                    {
                        dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull0_old);
                    }
                    if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", index_m, "WIDTH" }, out width_total_mull1_old))
                    {
                        dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull1_old);
                    }
                    // The input check receives null for the whole DIFFER entry of this axis,
                    // meaning the override is to be removed; the override is only removed if the
                    // check passes.
                    if (cpl_front_chk_input(dfp, new object[] { "MULLION", "DIFFER", index }, null, ref recalc_tran, ref recalc_mull))
                    {
                        double width_old = 0;
                        dfp.lobjGet(new object[] { "MULLION", "DIFFER", index, "WIDTH" }, out width_old);
                        double width_new = 0;
                        dfp.lobjGet(new object[] { "MULLION", mod1, "WIDTH" }, out width_new);
                        // The override is deleted first, and then the axis layout is adjusted from
                        // the override's width to the type width that now applies.
                        dfp.lobjSet(new object[] { "MULLION", "DIFFER", index }, null);
                        cpl_front_axis_width(dfp, "MULLION", index, width_old, width_new);
                        // The last transom axis is adjusted only when the check asked for transom
                        // recalculation and its effective width actually changed.
                        if (recalc_tran)
                        {
                            double width_total_trans_new = 0;
                            if (!dfp.lobjGet(new object[] { "TRANSOM", "DIFFER", index_t, "WIDTH" }, out width_total_trans_new))
                            {
                                dfp.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, out width_total_trans_new);
                            }
                            if (width_total_trans_old != width_total_trans_new)
                            {
                                cpl_front_axis_width(dfp, "TRANSOM", index_t, width_total_trans_old, width_total_trans_new);
                            }
                        }
                        if (recalc_mull)
                        {
                            // The outer mullion axes are rechecked, skipping whichever one is the
                            // axis just edited, because its width was already applied above. Each
                            // is adjusted only if its effective width moved.
                            if (index != 0)
                            {
                                double width_total_mull_0_new = 0;
                                if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" }, out width_total_mull_0_new))
                                {
                                    dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull_0_new);
                                }
                                if (width_total_mull0_old != width_total_mull_0_new)
                                {
                                    cpl_front_axis_width(dfp, "MULLION", 0, width_total_mull0_old, width_total_mull_0_new);
                                }
                            }
                            if (index != index_m)
                            {
                                double width_total_mull_1_new = 0;
                                if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", index_m, "WIDTH" }, out width_total_mull_1_new))
                                {
                                    dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull_1_new);
                                }
                                if (width_total_mull1_old != width_total_mull_1_new)
                                {
                                    cpl_front_axis_width(dfp, "MULLION", index_m, width_total_mull1_old, width_total_mull_1_new);
                                }
                            }


                        }

                    }
                }
                // The refresh runs whether or not the override was removed.
                ath_front_mullion_defaults();

            }
            else if (key == "width")
            {
                // Per-axis width edit on the DIFFER entry of the first active axis. The outer
                // transom and mullion widths are captured beforehand for the same before/after
                // comparison as in is_differ.
                dfp.lobjGet(new object[] { "MULLION", "DIFFER", index, "WIDTH" }, out double val_old1);
                double val_new1 = val_old1;
                tb_width4.getVal(ref val_new1);

                bool recalc_tran = false;
                bool recalc_mull = false;
                dfp.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, out int tmp_nbr1);
                dfp.lobjGet(new object[] { "MULLION", "INT", "NBR" }, out int tmp_nbr2);
                int index_t = tmp_nbr1 + 1;
                int index_m = tmp_nbr2 + 1;
                double width_total_trans_old = 0;
                double width_total_mull0_old = 0;
                double width_total_mull1_old = 0;
                if (!dfp.lobjGet(new object[] { "TRANSOM", "DIFFER", index_t, "WIDTH" }, out width_total_trans_old))
                {
                    dfp.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, out width_total_trans_old);
                }
                if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" }, out width_total_mull0_old))
                {
                    dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull0_old);
                }
                if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", index_m, "WIDTH" }, out width_total_mull1_old))
                {
                    dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull1_old);
                }
                // The checks run in order and stop at the first failure; recalc_tran and recalc_mull are set
                // only when the last check actually runs.
                bool change = cpl_front_chk_bar(dfp, new object[] { "MULLION", "DIFFER", index, "WIDTH" }, val_new1)
                   && cpl_front_chk_width(dfp, "MULLION", index, val_old1, val_new1)
                   && cpl_front_chk_input(dfp, new object[] { "MULLION", "DIFFER", index, "WIDTH" }, val_new1, ref recalc_tran, ref recalc_mull);
                if (!change)
                {
                    val_new1 = val_old1;
                    tb_width4.setVal(val_new1);
                }
                // Nothing is stored unless the value differs from the stored one; after a
                // rejection val_new1 equals val_old1, so this block is skipped.
                if (val_old1 != val_new1)
                {

                    dfp.lobjSet(new object[] { "MULLION", "DIFFER", index, "WIDTH" }, val_new1);
                    // The layout shifts by the difference between the old and new width of this
                    // axis. The outer axes are then adjusted as in is_differ.
                    cpl_front_axis_width(dfp, "MULLION", index, val_old1, val_new1);
                    if (recalc_tran)
                    {
                        double width_total_trans_new = 0;
                        if (!dfp.lobjGet(new object[] { "TRANSOM", "DIFFER", index_t, "WIDTH" }, out width_total_trans_new))
                        {
                            dfp.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, out width_total_trans_new);
                        }
                        if (width_total_trans_old != width_total_trans_new)
                        {
                            cpl_front_axis_width(dfp, "TRANSOM", index_t, width_total_trans_old, width_total_trans_new);
                        }
                    }
                    if (recalc_mull)
                    {
                        if (index != 0)
                        {
                            double width_total_mull_0_new = 0;
                            if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" }, out width_total_mull_0_new))
                            {
                                dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull_0_new);
                            }
                            if (width_total_mull0_old != width_total_mull_0_new)
                            {
                                cpl_front_axis_width(dfp, "MULLION", 0, width_total_mull0_old, width_total_mull_0_new);
                            }
                        }
                        if (index != index_m)
                        {
                            double width_total_mull_1_new = 0;
                            if (!dfp.lobjGet(new object[] { "MULLION", "DIFFER", index_m, "WIDTH" }, out width_total_mull_1_new))
                            {
                                dfp.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, out width_total_mull_1_new);
                            }
                            if (width_total_mull1_old != width_total_mull_1_new)
                            {
                                cpl_front_axis_width(dfp, "MULLION", index_m, width_total_mull1_old, width_total_mull_1_new);
                            }

                        }
                    }
                    ath_front_mullion_defaults();
                }

            }
            else if (key == "depth")
            {
                dfp.lobjGet(new object[] { "MULLION", "DIFFER", index, "DEPTH" }, out double val_old1);
                double val_new1 = val_old1;
                tb_depth4.getVal(ref val_new1);

                // Per-axis depth uses only the input check, and an accepted change only stores the
                // value and refreshes the dialog.
                bool test = cpl_front_chk_input(dfp, new object[] { "MULLION", "DIFFER", index, "DEPTH" }, val_new1);
                if (!test)
                {
                    val_new1 = val_old1;
                    tb_depth4.setVal(val_new1);
                }

                if (val_old1 != val_new1)
                {
                    dfp.lobjSet(new object[] { "MULLION", "DIFFER", index, "DEPTH" }, val_new1);
                    ath_front_mullion_defaults();
                }
            }
            else if (key == "gap")
            {
                dfp.lobjGet(new object[] { "MULLION", "DIFFER", index, "GAP" }, out double val_old1);

                double val_new1 = val_old1;
                tb_gap4.getVal(ref val_new1);
                // Per-axis gap needs the bar check and the input check; a rejected value is
                // restored in the box and nothing is stored.
                bool change = cpl_front_chk_bar(dfp, new object[] { "MULLION", "DIFFER", index, "GAP" }, val_new1)
                   && cpl_front_chk_input(dfp, new object[] { "MULLION", "DIFFER", index, "GAP" }, val_new1);
                if (!change)
                {
                    val_new1 = val_old1;
                    tb_gap4.setVal(val_new1);
                }
                if (val_old1 != val_new1)
                {
                    dfp.lobjSet(new object[] { "MULLION", "DIFFER", index, "GAP" }, val_new1);
                    ath_front_mullion_defaults();

                }

            }
            else if (key == "stock")
            {
                dfp.lobjGet(new object[] { "MULLION", "DIFFER", index, "STOCK" }, out double val_old1);
                double val_new1 = val_old1;
                tb_stock4.getVal(ref val_new1);

                // Per-axis stock is stored without any check whenever it differs.
                if (val_old1 != val_new1)
                {
                    dfp.lobjSet(new object[] { "MULLION", "DIFFER", index, "STOCK" }, val_new1);
                    ath_front_mullion_defaults();
                }
            }
            else if (key == "is_ssg2")
            {
                int tmp_int1 = 1;
                // Same SSG encoding as for the types, applied to the DIFFER entry of this axis
                // using chk_is_ssg3.
                if ((!dfp.lobjGet(new object[] { "MULLION", "DIFFER", index, "SSG" }, out tmp_int1) || tmp_int1 != 0) != chk_is_ssg3.Checked)
                {
                    dfp.lobjSet(new object[] { "MULLION", "DIFFER", index, "SSG" }, chk_is_ssg3.Checked ? null : (object)0);
                    ath_front_mullion_defaults();
                }

            }
            else if (key == "mullion_dlo")
            {
                // DLO mode toggles like the others and stores the relation "DLO".
                Main.cfgSet(new object[] { "*FRONT*", "MULLION", "REL" }, "DLO");
                if (mode != "DLO")
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, "DLO");
                }
                else
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_mullion_defaults();
            }
            else if (key == "mullion_dist")
            {
                // DIST mode toggles like the others and stores the relation "AXIS".
                Main.cfgSet(new object[] { "*FRONT*", "MULLION", "REL" }, "AXIS");
                if (mode != "DIST")
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, "DIST");
                }
                else
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_mullion_defaults();
            }
            else if (key == "is_lock")
            {
                // Each mode keeps its own sorted int lock list under MULLION/LOCK/<mode>, and
                // locked2 is a second lock list for the same mode. In PROP or any other mode
                // nothing is locked, and only the refresh below runs.
                index = indices[0];
                if (mode == "DIST")
                {
                    int[] locked_DIST = new int[0];
                    dfp.lobjGet(new object[] { "MULLION", "LOCK", "DIST" }, out locked_DIST);
                    int[] locked2 = cpl_front_locked_second(dfp, "MULLION", "DIST");
                    bool test1 = false;
                    bool test2 = false;
                    int[] locked_new = new int[0];
                    // From the context menu, the checked state decides: checked inserts the index
                    // and unchecked removes it, and the list is sorted before it is stored.
                    if (m_trigger == "CONTEXT_MENU")
                    {
                        if (context_dist_is_lock.Checked)
                        {
                            if (locked_DIST.Length != 0 && Array.IndexOf(locked_DIST, index) == -1)
                            {
                                locked_new = CplArray.InsertAt(locked_DIST, 0, index);
                            }
                            else
                            {
                                locked_new = CplArray.InsertAt(locked_DIST, 0, index);
                            }
                        }
                        else
                        {
                            locked_new = CplArray.Remove(locked_DIST, index);
                        }
                        Array.Sort(locked_new);

                        dfp.lobjSet(new object[] { "MULLION", "LOCK", "DIST" }, locked_new);
                    }
                    else if (m_trigger == "DBL_CLICK")
                    {
                        // On double click, test1 means an active axis is already in this lock
                        // list, and test2 means one is in the second list. When test2 holds,
                        // nothing is changed or written.
                        if (CplArray.SetSect(indices, locked_DIST).Length != 0)
                        {
                            test1 = true;
                        }
                        if (CplArray.SetSect(indices, locked2).Length != 0)
                        {
                            test2 = true;
                        }
                        if (!test2)
                        {
                            if (test1)
                            {
                                locked_new = CplArray.Remove(locked_DIST, index);
                            }
                            else
                            {
                                dist = cpl_front_dist_to_mode(dfp, "MULLION", mode);
                                keys = new object[0];
                                if (dist != null)
                                {
                                    dist.getKeyList(out keys);
                                }
                                int[] dist_indices = new int[keys.Length];
                                if (keys.Length != 0)
                                {
                                    keys.CopyTo(dist_indices, 0);
                                }
                                // editable holds the distance indices that are in neither lock
                                // list. The index is locked only if more than one axis is
                                // editable, it lies in a free area, and it is editable or already
                                // locked. Example: keys {0,1,2,3}, locked {1}, second list empty
                                // gives editable {0,2,3}, so index 2 in a free area yields {1,2};
                                // with editable {2} alone the list stays as it was.
                                int[] editable = CplArray.SetDiff(dist_indices, CplArray.SetUnion(locked_DIST, locked2));
                                int[][] free_areas_axis = cpl_front_axis_free_areas(dfp, "MULLION", false);
                                int[] free_areas_axis_tot = new int[0];
                                // The free areas come as one array per area and are joined into
                                // one list, so membership is a single lookup.
                                for (int i = 0; i < free_areas_axis.Length; i++)
                                {
                                    free_areas_axis_tot = CplArray.Append(free_areas_axis_tot, free_areas_axis[i]);
                                }
                                bool test3 = false;
                                if (free_areas_axis_tot.Length != 0 && Array.IndexOf(free_areas_axis_tot, index) != -1)
                                {
                                    test3 = true;
                                }
                                bool test4 = false;
                                if (editable.Length > 1 && test3 && ((editable.Length != 0 && Array.IndexOf(editable, index) != -1) || (locked_DIST.Length != 0 && Array.IndexOf(locked_DIST, index) != -1)))
                                {
                                    test4 = true;
                                }
                                locked_new = test4 ? CplArray.InsertAt(locked_DIST, 0, index) : locked_DIST;
                            }
                            Array.Sort(locked_new);
                            dfp.lobjSet(new object[] { "MULLION", "LOCK", "DIST" }, locked_new);
                        }
                    }
                }
                else if (mode == "DLO")
                {
                    int[] locked_DLO = new int[0];
                    dfp.lobjGet(new object[] { "MULLION", "LOCK", "DLO" }, out locked_DLO);
                    int[] locked2 = cpl_front_locked_second(dfp, "MULLION", "DLO");
                    bool test1 = false;
                    bool test2 = false;
                    int[] locked_new = new int[0];
                    if (m_trigger == "CONTEXT_MENU")
                    {
                        if (context_dlo_is_lock.Checked)
                        {
                            if (locked_DLO.Length != 0 && Array.IndexOf(locked_DLO, index) == -1)
                            {
                                locked_new = CplArray.InsertAt(locked_DLO, 0, index);
                            }
                            else
                            {
                                locked_new = CplArray.InsertAt(locked_DLO, 0, index);
                            }
                        }
                        else
                        {
                            locked_new = CplArray.Remove(locked_DLO, index);
                        }
                        Array.Sort(locked_new);

                        dfp.lobjSet(new object[] { "MULLION", "LOCK", "DLO" }, locked_new);
                    }
                    else if (m_trigger == "DBL_CLICK")
                    {
                        // DLO locking follows the same steps as DIST, on the DLO lock list and
                        // with the context_dlo_is_lock menu item.
                        if (CplArray.SetSect(indices, locked_DLO).Length != 0)
                        {
                            test1 = true;
                        }
                        if (CplArray.SetSect(indices, locked2).Length != 0)
                        {
                            test2 = true;
                        }
                        if (!test2)
                        {
                            if (test1)
                            {
                                locked_new = CplArray.Remove(locked_DLO, index);
                            }
                            else
                            {
                                dist = cpl_front_dist_to_mode(dfp, "MULLION", mode);
                                keys = new object[0];
                                if (dist != null)
                                {
                                    dist.getKeyList(out keys);
                                }
                                int[] dist_indices = new int[keys.Length];
                                if (keys.Length != 0)
                                {
                                    keys.CopyTo(dist_indices, 0);
                                }
                                int[] editable = CplArray.SetDiff(dist_indices, CplArray.SetUnion(locked_DLO, locked2));
                                int[][] free_areas_axis = cpl_front_axis_free_areas(dfp, "MULLION", false);
                                int[] free_areas_axis_tot = new int[0];
                                for (int i = 0; i < free_areas_axis.Length; i++)
                                {
                                    free_areas_axis_tot = CplArray.Append(free_areas_axis_tot, free_areas_axis[i]);
                                }
                                bool test3 = false;
                                if (free_areas_axis_tot.Length != 0 && Array.IndexOf(free_areas_axis_tot, index) != -1)
                                {
                                    test3 = true;
                                }
                                bool test4 = false;
                                if (editable.Length > 1 && test3 && ((editable.Length != 0 && Array.IndexOf(editable, index) != -1) || (locked_DLO.Length != 0 && Array.IndexOf(locked_DLO, index) != -1)))
                                {
                                    test4 = true;
                                }
                                locked_new = test4 ? CplArray.InsertAt(locked_DLO, 0, index) : locked_DLO;
                            }
                            Array.Sort(locked_new);
                            dfp.lobjSet(new object[] { "MULLION", "LOCK", "DLO" }, locked_new);
                        }
                    }
                }
                else if (mode == "AXIS")
                {
                    int[] locked_AXIS = new int[0];
                    dfp.lobjGet(new object[] { "MULLION", "LOCK", "AXIS" }, out locked_AXIS);
                    int[] locked2 = cpl_front_locked_second(dfp, "MULLION", "AXIS");
                    bool test1 = false;
                    bool test2 = false;
                    int[] locked_new = new int[0];
                    if (m_trigger == "CONTEXT_MENU")
                    {
                        if (context_axis_is_lock.Checked)
                        {
                            if (locked_AXIS.Length != 0 && Array.IndexOf(locked_AXIS, index) == -1)
                            {
                                locked_new = CplArray.InsertAt(locked_AXIS, 0, index);
                            }
                            else
                            {
                                locked_new = CplArray.InsertAt(locked_AXIS, 0, index);
                            }
                        }
                        else
                        {
                            locked_new = CplArray.Remove(locked_AXIS, index);
                        }
                        Array.Sort(locked_new);

                        dfp.lobjSet(new object[] { "MULLION", "LOCK", "AXIS" }, locked_new);
                    }
                    else if (m_trigger == "DBL_CLICK")
                    {
                        if (CplArray.SetSect(indices, locked_AXIS).Length != 0)
                        {
                            test1 = true;
                        }
                        if (CplArray.SetSect(indices, locked2).Length != 0)
                        {
                            test2 = true;
                        }
                        if (!test2)
                        {
                            if (test1)
                            {
                                locked_new = CplArray.Remove(locked_AXIS, index);
                            }
                            else
                            {
                                dist = cpl_front_dist_to_mode(dfp, "MULLION", mode);
                                keys = new object[0];
                                if (dist != null)
                                {
                                    dist.getKeyList(out keys);
                                }
                                int[] dist_indices = new int[keys.Length];
                                if (keys.Length != 0)
                                {
                                    keys.CopyTo(dist_indices, 0);
                                }
                                // AXIS locking uses the same rule but has no free-area condition:
                                // more than one editable axis, and the index is editable or
                                // already locked.
                                int[] editable = CplArray.SetDiff(dist_indices, CplArray.SetUnion(locked_AXIS, locked2));

                                bool test4 = false;
                                if (editable.Length > 1 && ((editable.Length != 0 && Array.IndexOf(editable, index) != -1) || (locked_AXIS.Length != 0 && Array.IndexOf(locked_AXIS, index) != -1)))
                                {
                                    test4 = true;
                                }
                                locked_new = test4 ? CplArray.InsertAt(locked_AXIS, 0, index) : locked_AXIS;
                            }
                            Array.Sort(locked_new);
                            dfp.lobjSet(new object[] { "MULLION", "LOCK", "AXIS" }, locked_new);
                        }
                    }
                }
                // The refresh runs after every is_lock event, whatever the trigger and even when
                // no list changed.
                ath_front_mullion_defaults();

            }
            else if (key == "unlock_all")
            {
                // Only the lock list of the current mode is removed; the lists of the other modes
                // remain.
                if (mode == "DIST")
                {
                    dfp.lobjSet(new object[] { "MULLION", "LOCK", "DIST" }, null);
                }
                else if (mode == "DLO")
                {
                    dfp.lobjSet(new object[] { "MULLION", "LOCK", "DLO" }, null);
                }
                else if (mode == "AXIS")
                {
                    dfp.lobjSet(new object[] { "MULLION", "LOCK", "AXIS" }, null);
                }
                ath_front_mullion_defaults();

            }
            else if (key == "dist_lst_dist" || key == "dist_lst_dlo" || key == "dist_lst_axis")
            {
                // A selection in one of the three distance lists only refreshes the dialog;
                // nothing is written.
                ath_front_mullion_defaults();
            }
            else if (key == "dist_pick_dist" || key == "dist_pick_dlo" || key == "dist_pick_axis")
            {
                // The pick buttons close the dialog with m_ret set to 206. Execution still falls
                // through to the close of the data file below.
                m_ret = 206;
                Close();
            }
            else if (key == "axis_add_dist" || key == "axis_add_dlo")
            {
                index = indices[0];
                // An axis is added only if cpl_front_chk_axis allows it at the first active index.
                // As with removal, the four subtrees are computed before the add and written after
                // it, replacing what cpl_front_axis_add left.
                bool res1 = cpl_front_chk_axis(dfp, "MULLION", index);
                if (res1)
                {
                    DataItem dist_new = cpl_front_axis_add_differ(dfp, "MULLION", index, 1);
                    DataItem field_new = cpl_front_axis_add_field(dfp, "MULLION", index, 1);
                    DataItem headwall_new = cpl_front_axis_add_headwall(dfp, "MULLION", index, 1);
                    DataItem knewall_new = cpl_front_axis_add_knewall(dfp, "MULLION", index, 1);

                    cpl_front_axis_add(dfp, "MULLION", mode, index);
                    dk = new DataKey();
                    dk.set(new object[] { "MULLION", "DIFFER" });
                    dfp.set(dk, dist_new);
                    dk = new DataKey();
                    dk.set(new object[] { "FIELD" });
                    dfp.set(dk, field_new != null ? field_new : null);
                    dk = new DataKey();
                    dk.set(new object[] { "HEADWALL" });
                    dfp.set(dk, headwall_new != null ? headwall_new : null);
                    dk = new DataKey();
                    dk.set(new object[] { "KNEWALL" });
                    dfp.set(dk, knewall_new != null ? knewall_new : null);
                    ath_front_mullion_defaults();
                }
            }
            else if (key == "dist_dist" || key == "dist_dlo" || key == "dist_axis")
            {
                // The grid edited is chosen by the key. The old value is the distance of the first
                // active axis in the current mode, or double.MaxValue when there are no distances.
                CplDataGridView dgv = null;
                if (key == "dist_dist")
                {
                    dgv = dgv_dist_lst_dist;
                }
                else if (key == "dist_dlo")
                {
                    dgv = dgv_dist_lst_dlo;
                }
                else if (key == "dist_axis")
                {
                    dgv = dgv_dist_lst_axis;
                }
                index = indices[0];
                dist = cpl_front_dist_to_mode(dfp, "MULLION", mode);
                double val_old1 = double.MaxValue;
                if (dist != null)
                {
                    dist.get(index, out val_old1);
                }
                int row = dgv.CurrentCellAddress.Y;
                int col = dgv.CurrentCellAddress.X;
                double val_new1 = val_old1;
                dgv.getVal(row, col, ref val_new1);
                // A value rejected by the distance check is restored in the grid cell, so the
                // equality test below then finds no change.
                if (!cpl_front_chk_dist(dfp, "MULLION", mode, index, val_old1, val_new1))
                {
                    val_new1 = val_old1;
                }
                dgv.setVal(row, col, val_new1);

                if (val_old1 != val_new1)
                {
                    if (mode == "AXIS")
                    {
                        // In AXIS mode the change goes through cpl_front_DistDlo_chg. If that
                        // refuses it, only a warning box is shown and the dialog is not refreshed.
                        if (cpl_front_DistDlo_chg(dfp, "MULLION", index, val_old1, val_new1))
                        {
                            ath_front_mullion_dist_defaults();
                        }
                        else
                        {
                            MessageBox.Show(Main.msgGet("ATH_FRONT_CS_005", "Unzulässig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                    else
                    {
                        // In the other modes the axis change is applied directly and the distance
                        // part of the dialog is refreshed.
                        cpl_front_axis_chg(dfp, "MULLION", mode, index, val_old1, val_new1);
                        ath_front_mullion_dist_defaults();
                    }
                }
            }
            else if (key == "equal_all_dist" || key == "equal_all_dlo")
            {
                index = indices[0];
                // cpl_front_axis_equal is called for the current mode with the first active index,
                // then the whole mullion section is refreshed.
                cpl_front_axis_equal(dfp, "MULLION", mode, index);
                ath_front_mullion_defaults();
            }
            else if (key == "img")
            {
                // The click point is mapped into image coordinates. In AXIS mode an axis is
                // searched in the data file; in DIST and DLO mode a column is searched in the
                // *FRONT_CALC* configuration data.
                Point3d point_row_col = displayImage1.GetPoint(clickedPoint);
                DataItem dist_calc = Main.cfgGet("*FRONT_CALC*");
                if (mode == "AXIS")
                {
                    int[] picked_indices = new int[0];
                    // -1 means nothing was hit, and then the active axis and the dialog stay as
                    // they are. A hit becomes the only active index.
                    if (cpl_front_img_get_axis(dfp, "MULLION", point_row_col) != -1)
                    {
                        picked_indices = new int[] { cpl_front_img_get_axis(dfp, "MULLION", point_row_col) };
                        Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, picked_indices);
                        ath_front_mullion_dist_defaults();
                    }
                }
                else if (mode == "DIST" || mode == "DLO")
                {
                    int[] picked_indices = new int[0];
                    if (cpl_front_img_get_column(dist_calc, point_row_col) != -1)
                    {
                        picked_indices = new int[] { cpl_front_img_get_column(dist_calc, point_row_col) };
                        Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, picked_indices);
                        ath_front_mullion_dist_defaults();
                    }
                }
                // Focus is returned to the image after every click, whether or not an axis or
                // column was hit.
                displayImage1.Focus();
            }
            // Every branch reaches this line, including the pick branch after Close().
            DtaFilePointer.close(ref dfp); // !!! Sehr Wichtig !!!
        }
    }
}
