/*
 * Serves the axis tab and the admin tab of the element dialog. ath_elem_axis_action and
 * ath_elem_admin_action get a key naming the control that fired. They write the change into the
 * "*ELEM*" configuration or into the element object, then mostly call the matching defaults
 * method, which reads everything back and refills the controls. The shared flag
 * m_defaults_is_running is true while a defaults method is filling controls, and both action
 * methods return at once while it is set. Both axis methods find the current axis the same way:
 * STACK is resolved through TREE to a category, then FIELD/category/AXIS/act.
 */
using QuavaNorSharp.Basics;
using System;
using QuavaNorSharp.Controls;
using System.Windows.Forms;
using Cpl_Net;
using Ath_Net;
using System.Collections;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg : CplForm
    {
        private void ath_elem_axis_action(string key)
        {
            // Control changes made by ath_elem_axis_defaults while it repopulates the tab land
            // here and are ignored. This keeps them from being written back as user edits.
            if (m_defaults_is_running)
                return;

            // An empty DataItem stands in when there is no "*ELEM*" entry, so every later get
            // works on an empty tree and leaves its default in place.
            DataItem dta = Main.cfgGet("*ELEM*") ?? new DataItem();

            int? view = null;

            dta.get("VIEW", ref view);

            DataKey key2 = new DataKey();
            key2.set("TREE");
            DataItem node = null;
            if (dta != null)
            {
                node = dta.get(key2);
            }
            if (node == null)
                node = new DataItem();

            // The STACK path with an empty last segment is looked up in TREE to get the category.
            // If STACK is missing or empty, category stays "" and every FIELD path below uses ""
            // as its category segment.
            string[] stk = new string[] { };

            dta.get("STACK", ref stk);

            string category = "";
            if (stk != null && stk.Length > 0)
            {
                node.get(CplArray.Append(stk, ""), ref category);
            }
            string obj = "";

            dta.get(new object[] { "FIELD", category, "OBJ" }, ref obj);

            key2 = new DataKey();
            key2.set(new object[] { "FIELD", category, "AXIS" });
            // The key names under FIELD/category/AXIS are the axis names. They are copied into a
            // string array, so each key must be a string for CopyTo to succeed.
            DataItem axes_and_dtaa = dta.get(key2);
            object[] axes = new object[] { };
            if (axes_and_dtaa != null)
                axes_and_dtaa.getKeyList(ref axes);

            string[] axes_string = new string[axes.Length];

            if (axes.Length > 0)
            {
                axes.CopyTo(axes_string, 0);
            }

            string act = "";
            dta.get(new object[] { "AXIS", "ACT" }, ref act);

            // A stored ACT that is not among the current axes is replaced by the first axis. With
            // no axes at all, act keeps whatever was read, possibly "".
            if (!CplArray.Contains(axes_string, act) && axes_string.Length > 0)
                act = axes_string[0];

            DataItem dl_vl = cpl.dl_vl_base();
            if (dl_vl == null)
                dl_vl = new DataItem();
            dl_vl.set("00", null);
            object[] dl_vl_keys = new object[] { };
            if (dl_vl != null)
                dl_vl.getKeyList(ref dl_vl_keys);

            key2 = new DataKey();
            key2.set(new object[] { "FIELD", category, "AXIS", act });
            DataItem axis = dta.get(key2);

            if (axis == null)
                axis = new DataItem();

            double zaxis = 0;
            axis.get("ANGLE", ref zaxis);

            double? B0 = null;
            axis.get("B0", ref B0);
            double? depth = null;
            axis.get("DEPTH", ref depth);
            double? vt = null;
            axis.get("VT", ref vt);

            // DIVIDE is read first with a string in the slot. If that fails, it is read again with
            // a double, and it becomes null if neither read succeeds. dl_vl_value therefore ends
            // up as a string, a double or null.
            object dl_vl_value = "";
            if (!axis.get("DIVIDE", ref dl_vl_value))
            {
                dl_vl_value = 0.0;
                if (!axis.get("DIVIDE", ref dl_vl_value))
                    dl_vl_value = null;
            }

            double offset = 0;
            axis.get("OFFSET", ref offset);

            double LEN0_DLO = 0;
            Main.cfgGet(new object[] { "*ELEM*", "AXIS", "LEN0" }, ref LEN0_DLO);
            double LEN_DLO = 0;
            Main.cfgGet(new object[] { "*ELEM*", "AXIS", "LEN" }, ref LEN_DLO);
            double REL_DLO = 0;
            Main.cfgGet(new object[] { "*ELEM*", "AXIS", "REL" }, ref REL_DLO);

            double dl_vl_value_of_dlo = 0;
            Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj, "AXIS", act, "DIVIDE" }, ref dl_vl_value_of_dlo);

            int opt = 1;

            // A missing IS_DIV counts as true, as does any nonzero value. Only an explicit 0 makes
            // elevation false. opt is only examined after a successful read, so its value left
            // over from the previous read does not matter.
            bool elevation = !axis.get("IS_DIV", ref opt) || opt != 0;

            // The checkbox branches below store 0 when unchecked and null when checked. A missing
            // value or any nonzero value reads as on.
            bool className_and_AXIS_COLIN = !dta.get("AXIS_COLIN", ref opt) || opt != 0;

            bool classObj_and_All = !dta.get("AXIS_ALL", ref opt) || opt != 0;

            // The list's selected row indexes axes_string. The chosen name becomes the new ACT,
            // and the refresh reloads every control for that axis.
            if (key == "ax_lst") //action trigger      
            {
                string newHover = "";
                int index = this.lb_ax_lst.SelectedIndex;
                axes = new object[] { };
                if (axes_string != null)
                {
                    newHover = axes_string[index];
                }
                Main.cfgSet(new object[] { "*ELEM*", "AXIS", "ACT" }, newHover);
                ath_elem_axis_defaults();
            }
            else if (key == "colin_equal")
            {
                // When the option is switched on, the active axis's DIVIDE, B0 and OFFSET are
                // copied to each colinear axis. Only the values that read successfully as a double
                // are copied.
                if (this.chk_colin_equal.Checked)
                {
                    string[] colin_axes = new string[] { };
                    Main.elemAxisColinear(ref colin_axes, dta, category, act);
                    string[] axis_name_str = new string[] { "DIVIDE", "B0", "OFFSET" };
                    foreach (string axis_name in colin_axes)
                    {
                        foreach (string axis_elem in axis_name_str)
                        {
                            double axis_elem_val = 0;
                            if (axis.get(axis_elem, ref axis_elem_val))
                            {
                                Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", axis_name, axis_elem }, axis_elem_val);
                            }
                        }
                    }
                }
                // Checked stores null and unchecked stores 0, matching the "missing or nonzero
                // means on" reading used for AXIS_COLIN.
                Main.cfgSet(new object[] { "*ELEM*", "AXIS_COLIN" }, !this.chk_colin_equal.Checked ? (object)0 : null);

                ath_elem_axis_defaults();
            }
            else if (key == "div_mod")
            {
                // Clears the DLO marker on the first parallel axis of the active axis. Nothing is
                // written if there is no parallel axis.
                string[] para_axes = cpl_elem_axis_parallel(dta, category, act);
                if (para_axes.Length > 0)
                    Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", para_axes[0], "DLO" }, null);

                ath_elem_axis_defaults();
            }
            else if (key == "is_dlo") //action
            {
                // Marks the first parallel axis with DLO = 1. elemAxisDloSet then gets the cached
                // LEN0 and the colinear option, so it can act on the parallel axes.
                string[] axis_parallel = cpl_elem_axis_parallel(dta, category, act);
                if (axis_parallel.Length > 0)
                {
                    Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", axis_parallel[0], "DLO" }, 1);
                    Main.elemAxisDloSet(dta, category, LEN0_DLO, axis_parallel, className_and_AXIS_COLIN);
                }
                ath_elem_axis_defaults();
            }
            else if (key == "rel") //action
            {
                // The text box value starts from the cached REL, so an empty or unreadable entry
                // compares equal. In that case the box is only rewritten and no refresh follows.
                double dl_vl_value_val_local = REL_DLO;
                tb_rel.getVal(ref dl_vl_value_val_local);
                if (dl_vl_value_val_local == REL_DLO)
                {
                    tb_rel.setVal(dl_vl_value_val_local);
                    return;
                }
                else if (dl_vl_value_val_local != REL_DLO && 0.1 < dl_vl_value_val_local && dl_vl_value_val_local < 0.9)
                {
                    if (className_and_AXIS_COLIN)
                    {
                        string[] axis_colin = new string[] { };
                        Main.elemAxisColinear(ref axis_colin, dta, category, act);
                        foreach (string colin_axis_name in axis_colin)
                        {
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", colin_axis_name, "DIVIDE" }, dl_vl_value_val_local);
                        }
                    }
                    else
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "DIVIDE" }, dl_vl_value_val_local);
                    ath_elem_axis_defaults();
                    return;
                }
                else if (!(0.1 < dl_vl_value_val_local && dl_vl_value_val_local < 0.9))
                {
                    MessageBox.Show(Main.msgGet("ATH_DRAW_018","Wert nicht zulässig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ath_elem_axis_defaults();
                    return;
                }
            }
            else if (key == "abs")// action
            {
                // The absolute entry is turned into a ratio of the cached LEN0. For example, with
                // LEN0 2.0, an entry of 1.0 gives 0.5 and is accepted, while 1.9 gives 0.95 and is
                // rejected. A negative ratio is still below 0.1 after the +0.1 shift. A LEN0 of 0
                // gives an infinite or NaN ratio, so both of these cases fail the range test.
                double absValue = LEN_DLO;
                tb_abs.getVal(ref absValue);
                REL_DLO = absValue / LEN0_DLO;
                REL_DLO = REL_DLO < 0d ? REL_DLO + 0.1 : REL_DLO;

                if (0.1 < REL_DLO && REL_DLO < 0.9)
                {
                    if (className_and_AXIS_COLIN)
                    {
                        string[] axis_colin = new string[] { };
                        Main.elemAxisColinear(ref axis_colin, dta, category, act);
                        foreach (string colin_axis_name in axis_colin)
                        {
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", colin_axis_name, "DIVIDE" }, REL_DLO);
                        }
                    }
                    else
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "DIVIDE" }, REL_DLO);
                    ath_elem_axis_defaults();
                    return;
                }
                else
                {
                    MessageBox.Show(Main.msgGet("ATH_DRAW_018", "Wert nicht zulässig"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ath_elem_axis_defaults();
                    return;
                }
            }
            else if (key == "offset")// action
            {
                // The entered offset is echoed back into the box. It is only stored when it
                // differs from the axis's OFFSET, but the tab is refreshed either way.
                double offsetValue = offset;
                tb_offset.getVal(ref offsetValue);
                tb_offset.setVal(offsetValue);

                if (offsetValue != offset)
                {
                    if (className_and_AXIS_COLIN)
                    {
                        string[] axis_colin = new string[] { };
                        Main.elemAxisColinear(ref axis_colin, dta, category, act);
                        foreach (string colin_axis_name in axis_colin)
                        {
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", colin_axis_name, "OFFSET" }, offsetValue);
                        }
                    }
                    else
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "OFFSET" }, offsetValue);
                }
                ath_elem_axis_defaults();
                return;
            }
            else if (key == "all_equal")//action
            {
                // When switched on, the active axis's B0, DEPTH and VT are copied to every axis in
                // the category. A value the active axis lacks is copied as null.
                if (chk_all_equal.Checked)
                {
                    foreach (string item in axes_string)
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", item, "B0" }, B0);
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", item, "DEPTH" }, depth);
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", item, "VT" }, vt);
                    }
                }

                Main.cfgSet(new object[] { "*ELEM*", "AXIS_ALL" }, !this.chk_all_equal.Checked ? (object)0 : null);

                ath_elem_axis_defaults();
                return;
            }
            else if (key == "b0")//action
            {
                // The comparison with the nullable B0 is lifted. If the axis has no B0, any
                // entered value counts as a change and is written. The target depends on the
                // options in this order: a non-elevation axis gets only its own value; otherwise
                // AXIS_ALL spreads it to every axis whose IS_DIV is missing or nonzero; otherwise
                // AXIS_COLIN spreads it to the colinear axes; otherwise only act is written.
                double B0Value = 0;

                if (B0 != null)
                    B0Value = (double)B0;

                tb_b0_2.getVal(ref B0Value);
                tb_b0_2.setVal(B0Value);
                if (B0Value != B0)
                {
                    if (!elevation)
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "B0" }, B0Value);
                        ath_elem_axis_defaults();
                        return;
                    }
                    else if (classObj_and_All)
                    {
                        foreach (string ax_name in axes_string)
                        {
                            if (!Main.cfgGet(new object[] { "*ELEM*", "FIELD", category, "AXIS", ax_name, "IS_DIV" }, ref opt) || opt != 0)
                                Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", ax_name, "B0" }, B0Value);
                        }

                        ath_elem_axis_defaults();
                        return;
                    }
                    else if (className_and_AXIS_COLIN)
                    {
                        string[] axis_colin = new string[] { };
                        Main.elemAxisColinear(ref axis_colin, dta, category, act);
                        foreach (string colin_axis_name in axis_colin)
                        {
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", colin_axis_name, "B0" }, B0Value);
                        }
                        ath_elem_axis_defaults();
                        return;
                    }
                    else
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "B0" }, B0Value);
                        ath_elem_axis_defaults();
                        return;
                    }
                }
            }
            else if (key == "depth")//action
            {
                // Follows the same precedence as the b0 branch: non-elevation, then AXIS_ALL
                // filtered by IS_DIV, then AXIS_COLIN, then act alone. Here it applies to DEPTH,
                // with one refresh after whichever write happened.
                double depthValue = 0;

                if (depth != null)
                    depthValue = (double)depth;

                tb_depth_2.getVal(ref depthValue);
                tb_depth_2.setVal(depthValue);

                if (depthValue != depth)
                {
                    if (!elevation)
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "DEPTH" }, depthValue);
                    }
                    else if (classObj_and_All)
                    {
                        foreach (string ax_name in axes_string)
                        {
                            if (!Main.cfgGet(new object[] { "*ELEM*", "FIELD", category, "AXIS", ax_name, "IS_DIV" }, ref opt) || opt != 0)
                                Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", ax_name, "DEPTH" }, depthValue);
                        }
                    }
                    else if (className_and_AXIS_COLIN)
                    {
                        string[] axis_colin = new string[] { };
                        Main.elemAxisColinear(ref axis_colin, dta, category, act);
                        foreach (string colin_axis_name in axis_colin)
                        {
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", colin_axis_name, "DEPTH" }, depthValue);
                        }
                    }
                    else
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "DEPTH" }, depthValue);
                    }

                    ath_elem_axis_defaults();
                    return;
                }
            }
            else if (key == "vt")//action
            {
                // Uses the same target order as the depth branch, applied to VT. An unchanged
                // value leaves the configuration and the controls as they are.
                double vt_value = 0;

                if (vt != null)
                    vt_value = (double)vt;

                tb_vt_2.getVal(ref vt_value);
                tb_vt_2.setVal(vt_value);

                if (vt_value != vt)
                {
                    if (!elevation)
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "VT" }, vt_value);
                    }
                    else if (classObj_and_All)
                    {
                        foreach (string ax_name in axes_string)
                        {
                            if (!Main.cfgGet(new object[] { "*ELEM*", "FIELD", category, "AXIS", ax_name, "IS_DIV" }, ref opt) || opt != 0)
                                Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", ax_name, "VT" }, vt_value);
                        }
                    }
                    else if (className_and_AXIS_COLIN)
                    {
                        string[] axis_colin = new string[] { };
                        Main.elemAxisColinear(ref axis_colin, dta, category, act);
                        foreach (string colin_axis_name in axis_colin)
                        {
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", colin_axis_name, "VT" }, vt_value);
                        }
                    }
                    else
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", category, "AXIS", act, "VT" }, vt_value);
                    }

                    ath_elem_axis_defaults();
                    return;
                }
            }
            else if (key == "img") //action that trigger
            {
                // The clicked control point is mapped into drawing coordinates. Together with the
                // calculated element vertices and the stack joined by "\\", it picks an axis
                // index. A result of -1 means no axis was hit and nothing changes. Otherwise the
                // index, as a string, becomes the new ACT.
                Point3d scr = displayImage1.GetPoint(m_clickedPoint);
                int index = -1;
                Vertex3ArrayEx vl_vert = new Vertex3ArrayEx();

                if (Main.elemCalcGet(ref vl_vert))
                {
                    index = cpl_elem_img_get_axis(vl_vert, scr, cpl.lst_key(stk, "\\"));
                    if (index != -1)
                    {
                        Main.cfgSet(new object[] { "*ELEM*", "AXIS", "ACT" }, index.ToString());
                        ath_elem_axis_defaults();
                    }
                }
            }
        }

        private void ath_elem_axis_defaults()
        {
            m_defaults_is_running = true;
            DataItem elem = Main.cfgGet("*ELEM*") ?? new DataItem();

            int? view = null;
            elem.get("VIEW", ref view);

            DataKey key = new DataKey();
            key.set("TREE");
            DataItem node = null;
            if (elem != null)
            {
                node = elem.get(key);
            }
            if (node == null)
                node = new DataItem();

            string[] stack = new string[] { };

            elem.get("STACK", ref stack);

            string category = "";
            if (stack != null && stack.Length > 0)
            {
                node.get(CplArray.Append(stack , ""), ref category);
            }

            key = new DataKey();
            key.set(new object[] { "FIELD", category, "AXIS" });

            DataItem axes_and_dtaa = elem.get(key);

            object[] axes = new object[] { };
            if (axes_and_dtaa != null)
                axes_and_dtaa.getKeyList(ref axes);

            string[] axes_string = new string[axes.Length];

            if (axes.Length > 0)
            {
                axes.CopyTo(axes_string, 0);
            }

            string act = "";
            elem.get(new object[] { "AXIS", "ACT" }, ref act);

            // Uses the same fallback as the action method: an unknown ACT becomes the first axis,
            // so the list selection and the stored ACT always point at a real axis when any exist.
            if (!CplArray.Contains(axes_string,act) && axes_string != null && axes_string.Length > 0)
                act = axes_string[0];

            key = new DataKey();
            key.set(new object[] { "FIELD", category, "AXIS", act });

            DataItem axis = elem.get(key);

            if (axis == null)
                axis = new DataItem();

            double zaxis = 0;
            axis.get("ANGLE", ref zaxis);

            double? B0 = null;
            axis.get("B0", ref B0);
            double? depth = null;
            axis.get("DEPTH", ref depth);
            double? vt = null;
            axis.get("VT", ref vt);

            object dl_vl_value = "";
            if (!axis.get("DIVIDE", ref dl_vl_value))
            {
                dl_vl_value = 0d;
                if (!axis.get("DIVIDE", ref dl_vl_value))
                    dl_vl_value = null;
            }

            double offset = 0;
            axis.get("OFFSET", ref offset);

            DataItem dl_vl = cpl.dl_vl_base();
            if (dl_vl == null)
                dl_vl = new DataItem();
            dl_vl.set("00", null);
            object[] dl_vl_keys = new object[] { };
            if (dl_vl != null)
                dl_vl.getKeyList(ref dl_vl_keys);

            // LEN0 is the gPDistW measure between the two points from gVlExtmax of VL0, taken at
            // the axis ANGLE plus a quarter turn. It stays 0 unless gVlExtmax returns exactly two
            // points.
            VertexArray VL0_DLO = new VertexArray();
            elem.get(new object[] { "AXIS", "VL0" }, ref VL0_DLO);
            ArrayList zaxis_corner = Main.gVlExtmax(VL0_DLO);
            double LEN0_DLO = 0;
            if (zaxis_corner.Count == 2)
                LEN0_DLO = Main.gPDistW((Point3d)zaxis_corner[0], (Point3d)zaxis_corner[1], zaxis + (Math.PI / 2));

            string obj_category = "";
            elem.get(new object[] { "FIELD", category, "OBJ" }, ref obj_category);

            double zaxis_corner_of_obj_category = 0;
            Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj_category, "AXIS", act, "DIVIDE" }, ref zaxis_corner_of_obj_category);

            bool elevation;
            int opt = 1;
            elevation = !Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj_category, "AXIS", act, "IS_DIV" }, ref opt) || opt != 0;

            string[] colinear_axes = new string[] { };
            Main.elemAxisColinear(ref colinear_axes, elem , category, act);

            // The DLO state shown in the radios is that of the first parallel axis. With no
            // parallel axis it stays false.
            string[] parallel_axes = cpl_elem_axis_parallel(elem , category, act);
            bool is_dlo = false;
            if (parallel_axes.Length > 0)
                elem.get(new object[] { "FIELD", category, "AXIS", parallel_axes[0], "DLO" }, ref is_dlo);

            bool AXIS_COLIN = !elem.get("AXIS_COLIN", ref opt) || opt != 0;
            bool AXIS_ALL = !elem.get("AXIS_ALL", ref opt) || opt != 0;

            // Writes back the possibly corrected ACT, so the next action call finds the same axis
            // that the list shows.
            Main.cfgSet(new object[] { "*ELEM*", "AXIS", "ACT" }, act);

            lb_ax_lst.Items.Clear();
            for (int i = 0; i < axes_string.Length; i++)
            {
                lb_ax_lst.Items.Insert(i, axes_string[i]);
            }

            if (CplArray.IndexOf(axes_string, act) != -1)
            {
                lb_ax_lst.SelectedIndex = CplArray.IndexOf(axes_string, act);
            }

            // A DEPTH value controls all three boxes. Without it, B0, VT and DEPTH are cleared and
            // disabled. With it, VT is blank and read-only for elevation axes and editable
            // otherwise.
            if (depth != null)
            {
                if (B0 != null)
                    tb_b0_2.setVal((double)B0);
                tb_b0_2.Enabled = true;

                if (elevation)
                    tb_vt_2.Text = "";
                else if (vt != null)
                    tb_vt_2.setVal((double)vt);
                tb_vt_2.Enabled = elevation ? false : true;

                if (depth != null)
                    tb_depth_2.setVal((double)depth);
                tb_depth_2.Enabled = true;
            }
            else
            {
                tb_b0_2.Text = "";
                tb_b0_2.Enabled = false;
                tb_vt_2.Text = "";
                tb_vt_2.Enabled = false;
                tb_depth_2.Text = "";
                tb_depth_2.Enabled = false;
            }
            tb_offset.setVal(offset);

            double LEN_DLO = 0;
            double REL_DLO = 0;
            // There are three cases. If DIVIDE is one of the base keys (including "00", added
            // above), LEN runs from the first extreme point to that named point of the rectangle,
            // and REL = LEN/LEN0, skipped when LEN0 is 0. If DIVIDE is a double, REL is that
            // number and LEN = REL·LEN0, so 0.25 with LEN0 4 gives LEN 1. Otherwise both are 0.
            if (dl_vl_keys.Length > 0 && Array.IndexOf(dl_vl_keys, dl_vl_value) != -1)
            {
                Point3d dlo_pint = Main.gVlPoint(Main.gVlExtrect(VL0_DLO, 0), (string)dl_vl_value);
                if (zaxis_corner.Count == 2)
                    LEN_DLO = Main.gPDistW((Point3d)zaxis_corner[0], dlo_pint, zaxis + (Math.PI / 2));
                if (LEN0_DLO != 0)
                    REL_DLO = LEN_DLO / LEN0_DLO;
            }
            else if (dl_vl_value != null && dl_vl_value.GetType() == typeof(double))
            {
                REL_DLO = (double)dl_vl_value;
                LEN_DLO = REL_DLO * LEN0_DLO;
            }
            // These cached values are what the rel and abs branches compare against and divide by
            // on the next edit.
            Main.cfgSet(new object[] { "*ELEM*", "AXIS", "REL" }, REL_DLO);
            Main.cfgSet(new object[] { "*ELEM*", "AXIS", "LEN" }, LEN_DLO);
            Main.cfgSet(new object[] { "*ELEM*", "AXIS", "LEN0" }, LEN0_DLO);
            tb_rel.setVal(REL_DLO);
            tb_abs.setVal(LEN_DLO);

            // Sets the radio and box state. A DLO axis locks the REL, ABS and offset boxes. A
            // DIVIDE of "CR" or "CL" locks both radios and the REL and ABS boxes but keeps offset
            // editable. Any other axis leaves everything editable with div_mod selected.
            if (is_dlo)
            {
                radio_is_dlo.Checked = true;
                radio_div_mod.Enabled = true;
                radio_is_dlo.Enabled = true;

                tb_rel.Enabled = false;
                tb_abs.Enabled = false;
                tb_offset.Enabled = false;
            }
            else
            {
                if (dl_vl_value != null && dl_vl_value.GetType() == typeof(string) && ((string)dl_vl_value == "CR" || (string)dl_vl_value == "CL"))
                {
                    radio_div_mod.Checked = true;
                    radio_div_mod.Enabled = false;
                    radio_is_dlo.Enabled = false;

                    tb_rel.Enabled = false;
                    tb_abs.Enabled = false;
                    tb_offset.Enabled = true;
                }
                else
                {
                    radio_div_mod.Checked = true;
                    radio_div_mod.Enabled = true;
                    radio_is_dlo.Enabled = true;

                    tb_rel.Enabled = true;
                    tb_abs.Enabled = true;
                    tb_offset.Enabled = true;
                }
            }

            // The colinear checkbox is disabled and cleared unless the category has at least two
            // axes and the active axis has at least two colinear axes. Otherwise it mirrors
            // AXIS_COLIN.
            if (axes_string.Length < 2)
            {
                chk_colin_equal.Checked = false;
                chk_colin_equal.Enabled = false;
            }
            else if (colinear_axes.Length < 2)
            {
                chk_colin_equal.Checked = false;
                chk_colin_equal.Enabled = false;
            }
            else if (AXIS_COLIN)
            {
                chk_colin_equal.Checked = true;
                chk_colin_equal.Enabled = true;
            }
            else
            {
                chk_colin_equal.Checked = false;
                chk_colin_equal.Enabled = true;
            }

            // The all-axes checkbox needs at least two axes and an elevation axis. Otherwise it
            // mirrors AXIS_ALL.
            if (axes_string.Length < 2)
            {
                chk_all_equal.Checked = false;
                chk_all_equal.Enabled = false;
            }
            else if (!elevation)
            {
                chk_all_equal.Checked = false;
                chk_all_equal.Enabled = false;
            }
            else if (AXIS_ALL)
            {
                chk_all_equal.Checked = true;
                chk_all_equal.Enabled = true;
            }
            else
            {
                chk_all_equal.Checked = false;
                chk_all_equal.Enabled = true;
            }

            lbl_msg.Text = "";
            DataItem elem_category = new DataItem();

            // ACT is converted to an integer for the image highlight, so a non-empty ACT must be a
            // numeric string. The img branch stores an index in that form. The colinear list is
            // passed only when the option is on.
            if (act != "")
                elem_category.set("AXIS", Convert.ToInt32(act));
            elem_category.set("ACT", stack);
            if (AXIS_COLIN)
                elem_category.set("AXIS_COLIN", colinear_axes);

            cpl_dcl_image_elem ( Main.cfgGet("*ELEM*"), elem_category);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles the admin tab's controls. The element object is opened read-write for the
        /// duration of the call, and each branch works on the object, the "*ELEM*" configuration or
        /// the library dialogs. The pointer is closed at the end, after whichever branch ran.
        /// </summary>
        private void ath_elem_admin_action(string key)
        {
            if (m_defaults_is_running)
                return;

            // The element object is opened only when editObj returns true. Otherwise elem stays a
            // new, unopened pointer, and the label reads and writes below go through it as is.
            Ename e = new Ename();
            DtaFilePointer elem = new DtaFilePointer();
            if (Main.editObj(ref e, "ELEM"))
                elem = DtaFilePointer.open(DtaType.LOBJ, DtaFilePointer.kReadWrite, e);

            // The dialog's own COUNTRY comes first, and the global _COUNTRY is used when that is
            // empty.
            string country = "";
            Main.cfgGet(new object[] { "*ELEM*", "COUNTRY" }, ref country);
            if (country.Length == 0)
                Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            elem.lobjGet(new object[] { "", "LABEL" }, ref label);

            if (key == "restore")
            {
                // Only a return of 1 from ObjRestore counts as restored. VL is then set again,
                // MODE is set to ADMIN, and the element is reinitialised before the tab refreshes.
                if (LspDlg.ObjRestore("ELEM", 1, Handle.ToInt64()) == 1)
                {
                    VertexArray vl = new VertexArray();
                    Main.cfgGet(new object[] { "*ELEM*", "VL" }, ref vl);
                    Main.cfgSet(new object[] { "*ELEM*", "VL" }, vl);

                    Main.cfgSet(new object[] { "*ELEM*", "MODE" }, "ADMIN");
                    Main.elemInit();
                    ath_elem_admin_defaults();
                }
            }
            else if (key == "save")
            {
                // The configuration is copied into a temporary memory pointer, which is closed
                // right afterwards, so AttributeMgr can produce the data to store. If there is no
                // "*ELEM*" entry, null is stored under DATA.
                DataItem elem_cfg = Main.cfgGet("*ELEM*");
                if (elem_cfg != null)
                {
                    AttributeMgr attr = new AttributeMgr("ELEM");
                    DtaFilePointer cfg = DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite);
                    cfg.set(null, elem_cfg);
                    elem_cfg = attr.gen(cfg);
                    DtaFilePointer.close(ref cfg);
                }

                DataKey key2 = new DataKey();
                key2.set("DATA");
                elem?.set(key2, elem_cfg);

                VertexArray vl2 = new VertexArray();
                // VL is stored on the object only when the configuration holds one.
                if (Main.cfgGet(new object[] { "*ELEM*", "VL" }, ref vl2))
                {
                    key2 = new DataKey();
                    key2.set("VL");
                    elem?.set(key2, vl2);
                }

                // The tab is only refreshed when ObjSave reports success.
                if (LspDlg.ObjSave("ELEM", Handle.ToInt64()))
                    ath_elem_admin_defaults();
            }
            else if (key == "object")
            {
                // Sets m_ret to 3 before closing the dialog. The element pointer is still closed
                // at the end of this method.
                m_ret = 3;
                Close();
            }
            else if (key == "preset")
            {
                LspFcn.elemPresetSave();
                ath_elem_admin_defaults();
            }
            else if (key == "preset_rem")
            {
                // The confirmation message appears only when ObjPresetRem returns 1. The refresh
                // runs regardless, so the preset-remove button reflects the current presets.
                if (Ath.ObjPresetRem("ELEM") == 1)
                    MessageBox.Show(Main.msgGet("ATH_CS_ELEM_034", "Element") + "\n" + Main.msgGet("ATH_ELEM_049", "Voreinstellungen entfernt"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ath_elem_admin_defaults();
            }
            else if (key == "reset")// Element zurücksetzen
            {
                // After the reset, both the admin tab and the main tab are refilled, because the
                // reset affects data shown on both.
                ath_elem_reset();
                ath_elem_admin_defaults();
                ath_elem_main_defaults();
            }
            else if (key == "country") // label updaten
            {
                // Changing the country only re-renders the current label for the new country and
                // remembers the choice. The label on the object is not touched.
                string new_country = cb_country.getCountryCode(cb_country.SelectedIndex);
                tb_label.Text = Main.bezGet(label, new_country);
                Main.cfgSet(new object[] { "*ELEM*", "COUNTRY" }, new_country);

            }
            else if (key == "label_edit") // Label bearbeiten
            {
                // An empty result from the label editor leaves the object's label unchanged.
                string new_label = btn_label_edit.Clicked(label, country);

                if (new_label.Length > 0)
                {
                    elem.lobjSet(new object[] { "", "LABEL" }, new_label);
                    tb_label.Text = Main.bezGet(new_label, country);
                }
            }
            else if (key == "label")
            {
                // Validate can rewrite the label through the ref argument, and the result is
                // stored on the object.
                tb_label.Validate(ref label, country);
                elem.lobjSet(new object[] { "", "LABEL" }, label);
            }
            else if (key == "order")
            {
                // The order text is trimmed, shown trimmed and stored on the object.
                string order = tb_order.Text;
                order = order.Trim();
                tb_order.Text = order;
                elem.lobjSet(new object[] { "", "ORDER" }, order);
            }
            else if (key == "txtgen")
            {
                // The configuration pointer is disposed when the text-generation dialog returns.
                using (DtaFilePointer cfg = DtaFilePointer.open(DtaType.CPL_CFG, DtaFilePointer.kReadWrite, "*ELEM*"))
                {
                    txtgen_btn.openDlg("ELEM", cfg);
                }
            }
            DtaFilePointer.close(ref elem);
        }

        private void ath_elem_admin_defaults()
        {
            m_defaults_is_running = true;

            Ename e = new Ename();
            DtaFilePointer elem = new DtaFilePointer();
            if (Main.editObj(ref e, "ELEM"))
                elem = DtaFilePointer.open(DtaType.LOBJ, DtaFilePointer.kReadWrite, e);

            string order = "";
            elem.lobjGet(new object[] { "", "ORDER" }, ref order);

            string country = "";
            Main.cfgGet(new object[] { "*ELEM*", "COUNTRY" }, ref country);
            if (country.Length == 0)
                Main.cfgGet("_COUNTRY", ref country);

            string label = "";
            elem.lobjGet(new object[] { "", "LABEL" }, ref label);


            Main.cfgSet(new object[] { "*ELEM*", "COUNTRY" }, country);
            btn_object.Enabled = !isSubDlg();
            cb_country.selectCountry(country);
            lbl_name.setTxt(elem);
            lbl_prodsys.setTxt(elem);
            tb_order.Text = order;
            tb_label.Text = Main.bezGet(label, country);
            lbl_msg.Text = "";

            DataItem preset = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ELEM*" });

            object[] ath_obj_prop = new object[] { };

            if (preset != null)
                preset.getKeyList(ref ath_obj_prop);

            btn_preset_rem.Enabled = ath_obj_prop.Length > 0;

            // Unlike the axis tab, the image is drawn without axis highlight data.
            cpl_dcl_image_elem(Main.cfgGet("*ELEM*"), null);
            DtaFilePointer.close(ref elem);

            m_defaults_is_running = false;
        }
    }
}
