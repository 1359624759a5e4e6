
/*
 * Builds and handles the axis tab and the settings popups of the elevation dialog, working on the
 * shared dialog state _elemData, _treeData, _fieldData and _axisData. axis_defaults reads the
 * selected element (from STACK) and its active axis, derives the axis length and division, writes
 * ACT, REL, LEN and LEN0 back into _axisData and the AXIS attribute, and then sets every axis
 * control and redraws the preview. axis_action handles a control event: it reads the same state,
 * applies the change for its key to _fieldData, stores that back as the FIELD attribute and ends
 * by calling axis_defaults so the controls show the new state. setting_action0 toggles PR_MODE,
 * IS_LABEL and IS_DIM, and setting_defaults0 turns those attributes into checkbox states and the
 * open popup. Both defaults methods set m_defaults_is_running while they run, so control events
 * raised by their own updates return at once from the action handlers.
 */
namespace QuavaNorSharp.Dialoge
{
    using Controls;
    using QuavaNorSharp.Basics;
    using Cpl_Net;
    using QuavaNorSharp.Controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Interactivity;

    using Environment = System.Environment;
    using MessageBox = System.Windows.Forms.MessageBox;
    using PRIBEREN.ERPSystems;
    using PRIBEREN.Model;


    using Array = System.Array;



    /// <summary>
    /// Diese Klasse beschreibt den Dialog zur Auspraegung einer Deckung
    /// mit Lichtfuehrung
    /// </summary>
    public partial class ElemDlg_Elevation : CplForm
    {

        #region DECLARATIONS


        /// <summary>
        /// Die Steuervariable des Dialoges
        /// </summary>

        #endregion DECLARATIONS

        #region AXIS_LIB


        /// <summary>
        /// Voreinstellungen mit Daten belegen
        /// </summary>
        private void axis_defaults()
        {
            // Set before any control is touched, because the list box, checkbox and radio updates
            // below raise events that call axis_action, which returns early while this flag is
            // true; it is cleared only at the end of the method.
            m_defaults_is_running = true;


            // VIEW is read into a nullable int and is used only at the end, where it may be
            // flipped before the preview is drawn.
            int? view = null;
            _elemData.att_get("VIEW", ref view);

            // STACK is the tree path of the selected element; appending an empty key to it gives
            // the key under which _treeData holds the element name, so elem stays "" when no
            // element is selected.
            string[] stack = [];
            _elemData.att_get("STACK", ref stack);

            string elem = "";

            if (stack is not null && stack.Length != 0)
            {
                _treeData.get(CplArray.Append(stack, ""), ref elem);
            }

            // The map from tree paths to element names; its Keys order is used to find the list
            // row of the current stack, and its Values are used to check each element for axes.
            var elem_tree_obj = cpl_elem_tree_obj(_treeData, [], new CplMap_Unsorted<string[], string>());


            object[] axis_keys = [];
            // Axis keys of the element in _fieldData are copied into a string array; with no keys
            // axis_lst stays an empty array of length 0.
            _fieldData.getKeyList(ref axis_keys, new object[] { elem, "AXIS" });
            string[] axis_lst = new string[axis_keys.Length];

            if (axis_keys.Length != 0)
            {
                axis_keys.CopyTo(axis_lst, 0);

            }


            var act_axis = "";
            _axisData.get("ACT", ref act_axis);

            // If the stored active axis is not one of this element's axes, for example after
            // switching to another element, the first axis is taken instead: axes {"1","2"} with
            // stored "5" give "1".
            if (!CplArray.Contains(axis_lst, act_axis) && axis_lst is not null && axis_lst.Length != 0)
            {
                act_axis = axis_lst[0];
            }

            var orig = new Ename();
            _elemData.att_get("ORIG", ref orig);


            // Decides whether the view value is flipped: with an ORIG name set, the answer comes
            // from cpl.elevationType or cpl.elevationModel; otherwise it comes from the
            // ELEVATIONTYPE config value, where only 1 flips.
            var is_dl_vl0_sw = false;

            if (!Ename.isNullOrEmpty(orig))
            {
                is_dl_vl0_sw = cpl.elevationType(orig) || cpl.elevationModel(orig);
            }
            else
            {
                var elemType = 0;
                Main.cfgGet("ELEVATIONTYPE", ref elemType);
                is_dl_vl0_sw = elemType == 1;
            }


            // Flips a 0/1 view value when the switch is on, so view 0 becomes 1 and 1 becomes 0;
            // the result is used only for the preview image.
            var dl_vl0_sw = is_dl_vl0_sw ? 1 - view.Value : view.Value;

            var sel_angle = 0.0;

            var disp_len_axis = 0.0;
            var disp_len_axis0 = 0.0;
            var disp_hg_axis = 0.0;
            var disp_offset_axis = 0.0;
            var disp_b0_axis = 0.0;
            var disp_depth_axis = 0.0;
            var disp_vt_axis = 0.0;


            var axis_is_colin = false;
            var axis_is_div = false;
            var axis_all_equal = false;
            var axis_is_dlo = false;

            int sel_axis_is_div = 1;

            object[] ax_arr = [];

            // Holds the axis DIVIDE value, which is used either as a point name (a string key,
            // such as "CR" or "CL") or as a relative division (a double).
            object ax = "";
            ArrayList? extr_w = default;

            var a_axis_vl_0_arr = new VertexArray();

            string[] axis_colin = [];



            var axis_data = new DataItem();
            var is_axis_dlo = false;

            string obj = "";



            // Everything that depends on an axis is read only when an active axis name exists;
            // otherwise all display values keep their zero or false defaults.
            if (act_axis.Length > 0)
            {
                {
                    var _data = _fieldData.get(new object[] { elem, "AXIS", act_axis });

                    // A missing axis entry is replaced by an empty DataItem, so the reads below
                    // leave their defaults unchanged instead of working on null.
                    if (_data is null) _data = new DataItem(); ;

                    _data.get("ANGLE", ref sel_angle);
                    _data.get("B0", ref disp_b0_axis);

                    // is_axis_dlo is true only when the axis has a DEPTH value, and it later
                    // decides whether the B0, VT and depth boxes are enabled.
                    is_axis_dlo = _data.get("DEPTH", ref disp_depth_axis);

                    _data.get("VT", ref disp_vt_axis);

                    // DIVIDE is first read with ax holding a string; if that fails the read is
                    // tried again with ax holding a double, and if that also fails ax becomes
                    // null, so neither the point-name case nor the double case applies further
                    // down.
                    if (!_data.get("DIVIDE", ref ax))
                    {
                        ax = 0.0;

                        if (!_data.get("DIVIDE", ref ax)) ax = null;
                    }

                    _data.get("OFFSET", ref disp_offset_axis);

                    // The key list of the base from cpl.dl_vl_base, with an added "00" key, gives
                    // ax_arr, the set of DIVIDE values treated as point names when the division is
                    // computed below.
                    var _data0 = cpl.dl_vl_base(); 

                    if (_data0 is null) _data0 = new DataItem(); ;


                    _data0.set("00", null);

                    if (_data0 is not null)
                        _data0.getKeyList(ref ax_arr);

                    // The axis vertex array VL0 gives its extreme points; only when exactly two
                    // come back is the full axis length measured between them across the direction
                    // sel_angle + PI/2, so otherwise disp_len_axis0 stays 0.
                    _axisData.get("VL0", ref a_axis_vl_0_arr);

                    extr_w = Main.gVlExtmax(a_axis_vl_0_arr);

                    if (extr_w.Count == 2)
                        disp_len_axis0 = Main.gPDistW((Point3d)extr_w[0], (Point3d)extr_w[1], sel_angle + Math.PI / 2);
                }

                // The element's object name is the key for the ELEVATION config lookups through
                // Main.elemGet.
                obj = "";
                _fieldData.get(new object[] { elem, "OBJ" }, ref obj);

                var zzz = 0.0;
                Main.elemGet(new object[] { "ELEVATION", obj, "AXIS", act_axis, "DIVIDE" }, ref zzz);

                // IS_DIV is read from the config with 1 as the default, so an axis counts as
                // divisible unless the config says 0.
                sel_axis_is_div = 1;
                Main.elemGet(new object[] { "ELEVATION", obj, "AXIS", act_axis, "IS_DIV" }, ref sel_axis_is_div);

                axis_is_div = sel_axis_is_div != 0;



                // The colinear axes of the active axis are collected, and this list decides
                // whether the colinear checkbox can be used.
                Main.elemAxisColinear(ref axis_colin, _elemData.gen_from_cfg(true), elem, act_axis);
                // Only the first parallel axis is checked for a DLO flag; that flag picks which
                // radio button is checked further down.
                string[] dlo_keys = cpl_elem_axis_parallel(_elemData.gen_from_cfg(true), elem, act_axis);
                if (dlo_keys.Length != 0)
                {
                    _fieldData.get(new object[] { elem, "AXIS", dlo_keys[0], "DLO" }, ref axis_is_dlo);
                }

                // att_get returns false when the attribute is missing, so a missing AXIS_COLIN or
                // AXIS_ALL counts as on and only a stored non-default value turns it off; this
                // matches axis_action, which stores 0 on uncheck and removes the attribute on
                // check. sel_axis_is_div is reused as scratch here after axis_is_div has been set.
                axis_is_colin = !_elemData.att_get("AXIS_COLIN", ref sel_axis_is_div) || sel_axis_is_div != 0;
                axis_all_equal = !_elemData.att_get("AXIS_ALL", ref sel_axis_is_div) || sel_axis_is_div != 0;


            }


            // The active axis, which may have been replaced above, is stored back so that
            // axis_action works on the same axis.
            _axisData.set("ACT", act_axis);

            _elemData.att_set("AXIS", _axisData);

            int[] del_keys = [];

            // The element list is rebuilt from the tree text on every call, and the rows whose
            // text contains "Nicht zugeordnet" are collected for disabling.
            if (lb_obj_tab_axis.Items.Count > 0)
            {
                lb_obj_tab_axis.Items.Clear();
            }


            var tree_txt = cpl_elem_tree_txt(_elemData.gen_from_cfg(true), elem_tree_obj);

            for (int i = 0; i < tree_txt.Length; i++)
            {
                var elem_name = tree_txt[i];

                lb_obj_tab_axis.Add(elem_name);
                if (elem_name.Contains("Nicht zugeordnet"))
                    del_keys = CplArray.Append(del_keys, i);

            }

            // An element also gets disabled when it has no axes, looked up first in the ELEVATION
            // config for its object and then in _fieldData; del_keys never gets duplicate indices.
            for (var i = 0; i < elem_tree_obj.Count; i++)
            {
                string objectActName = "";

                _fieldData.get(new object[] { elem_tree_obj.Values[i], "OBJ" }, ref objectActName);
                object[] axis_keys_ = Main.elemDir(new string[] { "ELEVATION", objectActName, "AXIS" });
                if (axis_keys_ is null || axis_keys_.Length == 0)
                {
                    axis_keys_ = [];
                    _fieldData.getKeyList(ref axis_keys_, new object[] { elem_tree_obj.Values[i], "AXIS" });
                }

                if (axis_keys_ is null || axis_keys_.Length == 0)
                    if (!CplArray.Contains(del_keys, i)) del_keys = CplArray.Append(del_keys, i);

            }

            if (del_keys.Length != 0)
                System.Array.Sort(del_keys);

            // The collected indices are sorted and those rows are greyed out instead of removed,
            // so row positions still match the order of elem_tree_obj.Keys.
            lb_obj_tab_axis.Enable(del_keys, false);

            int paramEdit = 1;
            Main.elemGet(new object[] { "ELEVATION", obj, "", "PARM_EDIT" }, ref paramEdit);

            // The parameter tab stays usable only when an element is selected and its PARM_EDIT
            // config value is not 0; a missing value counts as 1.
            tab_param.Enabled = (paramEdit != 0 && elem != "") ? true : false;

            TabCtrl.Refresh();


            int? lb_selIdxElem = null;

            // The row for the current stack is found by its position in elem_tree_obj.Keys, which
            // relies on the list rows having been added in the same order.
            lb_selIdxElem = CplArray.IndexOf(elem_tree_obj.Keys, stack);

            if (lb_obj_tab_elem.Items.Count > 0 && lb_selIdxElem.HasValue && lb_selIdxElem.Value != -1)
            {
                if (lb_selIdxElem <= lb_obj_tab_axis.Items.Count)
                {
                    lb_obj_tab_axis.SelectedIndex = lb_selIdxElem.Value;
                }
            }

            // The axis controls are filled only when there is an active axis and the element has
            // axes; otherwise the else branch clears and disables them all.
            if (act_axis.Length > 0 && axis_lst.Length != 0)
            {
                lb_ax_lst.Enabled = true;

                lb_ax_lst.Items.Clear();

                // Axes are inserted in axis_lst order, and axis_action maps the selected row back
                // through the same order.
                for (int k = 0; k < axis_lst.Length; ++k)
                {
                    lb_ax_lst.Items.Insert(k, axis_lst[k]);
                }

                if (CplArray.IndexOf(axis_lst, act_axis) != -1)
                {
                    lb_ax_lst.SelectedIndex = CplArray.IndexOf(axis_lst, act_axis);
                }

                // B0 and depth can be edited only on axes that have a DEPTH value, and VT only
                // when the axis is also not divisible.
                if (is_axis_dlo)
                {
                    tb_b0.setVal(disp_b0_axis);
                    tb_b0.Enabled = true;

                    if (axis_is_div)
                        tb_vt_2.Text = "";
                    else
                        tb_vt_2.setVal(disp_vt_axis);
                    tb_vt_2.Enabled = axis_is_div ? false : true;

                    if (is_axis_dlo)
                        tb_depth_2.setVal(disp_depth_axis);
                    tb_depth_2.Enabled = true;
                }
                else
                {
                    tb_b0.Text = "";
                    tb_b0.Enabled = false;

                    tb_vt_2.Text = "";
                    tb_vt_2.Enabled = false;

                    tb_depth_2.Text = "";
                    tb_depth_2.Enabled = false;

                }


                tb_offset.setVal(disp_offset_axis);


                // The division is derived in one of two ways. If DIVIDE names a point, the
                // absolute length runs from the first extreme point to that point and the relative
                // value is len/len0 (for example 500/2000 = 0.25). If DIVIDE is a double, it is
                // the relative value and the length is rel*len0 (for example 0.4*2000 = 800).
                disp_len_axis = 0.0;
                disp_hg_axis = 0.0;

                if (ax_arr.Length != 0 && Array.IndexOf(ax_arr, ax) != -1)
                {
                    var a_min_max_vl_w = Main.gVlExtrect(a_axis_vl_0_arr, 0.0);

                    var a_ax_vl_w = Main.gVlPoint(a_min_max_vl_w, (string)ax);

                    if (extr_w.Count == 2)
                        disp_len_axis = Main.gPDistW((Point3d)extr_w[0], a_ax_vl_w, sel_angle + Math.PI / 2);

                    // The relative value is computed only for a non-zero full length; otherwise it
                    // stays 0.
                    if (disp_len_axis0 != 0.0)
                        disp_hg_axis = disp_len_axis / disp_len_axis0;
                }
                else if (ax is not null && ax.GetType() == typeof(double))
                {
                    disp_hg_axis = (double)ax;
                    disp_len_axis = disp_hg_axis * disp_len_axis0;
                }


                // REL, LEN and LEN0 are cached here because axis_action reads them back as the old
                // values to compare against and as the base length for converting absolute input.
                _axisData.set("REL", disp_hg_axis);
                _axisData.set("LEN", disp_len_axis);
                _axisData.set("LEN0", disp_len_axis0);

                _elemData.att_set("AXIS", _axisData);

                tb_rel.setVal(disp_hg_axis);
                tb_abs.setVal(disp_len_axis);

                // When the parallel axis is marked DLO, the DLO radio is checked and the manual
                // division and offset boxes are locked.
                if (axis_is_dlo)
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
                    // For the point names CR and CL, the division mode is fixed and cannot be
                    // changed; only the offset stays editable.
                    if (ax is not null && ax.GetType() == typeof(string) && ((string)ax is "CR" || (string)ax is "CL"))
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



                // The colinear option needs at least two axes in the element and at least two
                // colinear axes; when available, its checked state follows AXIS_COLIN.
                if (axis_lst.Length < 2)
                {
                    chk_colin_equal.Checked = false;
                    chk_colin_equal.Enabled = false;

                }
                else if (axis_colin.Length < 2)
                {
                    chk_colin_equal.Checked = false;
                    chk_colin_equal.Enabled = false;

                }
                else if (axis_is_colin)
                {
                    chk_colin_equal.Checked = true;
                    chk_colin_equal.Enabled = true;

                }
                else
                {
                    chk_colin_equal.Checked = false;
                    chk_colin_equal.Enabled = true;

                }

                // The all-equal option needs at least two axes and a divisible active axis.
                if (axis_lst.Length < 2)
                {
                    chk_all_equal.Checked = false;
                    chk_all_equal.Enabled = false;

                }
                else if (!axis_is_div)
                {
                    chk_all_equal.Checked = false;
                    chk_all_equal.Enabled = false;

                }
                else if (axis_all_equal)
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



                // act_axis must be a numeric string here, because it is converted with
                // Convert.ToInt32 for the preview data.
                if (act_axis != "")
                    axis_data.set("AXIS", System.Convert.ToInt32(act_axis));


                axis_data.set("ACT", stack);

                // The colinear axes are passed to the preview only while the colinear option is
                // on.
                if (axis_is_colin)
                    axis_data.set("AXIS_COLIN", axis_colin);
            }
            else
            {

                // With no active axis, every axis control is emptied and disabled.
                lb_ax_lst.Items.Clear();
                lb_ax_lst.Enabled = false;

                chk_all_equal.Checked = chk_colin_equal.Checked = false;

                chk_all_equal.Enabled = chk_colin_equal.Enabled = false;

                radio_div_mod.Enabled = radio_is_dlo.Enabled = false;

                tb_rel.Text = tb_abs.Text = tb_offset.Text = tb_b0.Text = tb_vt_2.Text = tb_depth_2.Text = "";

                tb_rel.Enabled = tb_abs.Enabled = tb_offset.Enabled = tb_b0.Enabled = tb_vt_2.Enabled = tb_depth_2.Enabled = false;
            }


            // The preview gets the config built from the element data, with VIEW set to the
            // possibly flipped value, plus the axis marking data.
            var tmp = _elemData.gen_from_cfg(true);
            tmp.set("VIEW", dl_vl0_sw);

            cpl_dcl_image_elem(dp_img, tmp, axis_data);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Behandlung der Aktionen im Dialog 
        /// </summary>
        private void axis_action(string key)
        {
            // Events raised while axis_defaults or setting_defaults0 are setting controls are
            // ignored here.
            if (m_defaults_is_running) return;

            // The element, object, axis list and active axis are worked out exactly as in
            // axis_defaults, so both methods agree on which axis an edit applies to.
            int? view = null;
            _elemData.att_get("VIEW", ref view);

            string[] stack = [];
            _elemData.att_get("STACK", ref stack);

            string elem = "";
            if (stack is not null && stack.Length != 0)
                _treeData.get(CplArray.Append(stack, ""), ref elem);
            string obj = "";
            _fieldData.get(new object[] { elem, "OBJ" }, ref obj);


            var elem_tree_obj = cpl_elem_tree_obj(_treeData, [], new CplMap_Unsorted<string[], string>());

            object[] axis_keys = [];
            _fieldData.getKeyList(ref axis_keys, new object[] { elem, "AXIS" });

            var axis_lst = new string[axis_keys.Length];

            if (axis_keys.Length != 0)
                axis_keys.CopyTo(axis_lst, 0);

            var act_axis = "";
            _axisData.get("ACT", ref act_axis);

            if (!CplArray.Contains(axis_lst, act_axis) && axis_lst is not null && axis_lst.Length != 0)
            {
                act_axis = axis_lst[0];
            }


            var disp_len_axis = 0.0;
            var disp_len_axis0 = 0.0;
            var disp_hg_axis = 0.0;

            var disp_offset_axis = 0.0;
            var disp_b0_axis = 0.0;
            var disp_angle = 0.0;
            var disp_depth_axis = 0.0;
            var disp_vt_axis = 0.0;


            bool axis_is_colin = false;
            bool axis_is_div = false;
            bool axis_all_equal = false;

            var sel_axis_is_div = 1;
            var ax_data = new DataItem();

            if (act_axis.Length > 0)
            {
                {
                    var _data = cpl.dl_vl_base();

                    if (_data is null) _data = new DataItem(); ;

                    _data.set("00", null);

                    object[] ax_arr = [];

                    if (_data is not null)
                        _data.getKeyList(ref ax_arr);
                }


                {
                    // The stored field values of the active axis are the baseline; text box edits
                    // are written only when they differ from these.
                    ax_data = _fieldData.get(new object[] { elem, "AXIS", act_axis });

                    if (ax_data is null) ax_data = new DataItem(); ;

                    ax_data.get("ANGLE", ref disp_angle);
                    ax_data.get("B0", ref disp_b0_axis);
                    ax_data.get("DEPTH", ref disp_depth_axis);
                    ax_data.get("VT", ref disp_vt_axis);

                    object axObject = "";

                    if (!ax_data.get("DIVIDE", ref axObject))
                    {
                        axObject = 0.0;

                        if (!ax_data.get("DIVIDE", ref axObject))
                        {
                            axObject = null;
                        }
                    }

                    ax_data.get("OFFSET", ref disp_offset_axis);
                }



                // These values were cached by the last axis_defaults run; LEN0 is the base for
                // converting absolute input into a fraction.
                _axisData.get("LEN0", ref disp_len_axis0);
                _axisData.get("LEN", ref disp_len_axis);
                _axisData.get("REL", ref disp_hg_axis);


                var zzz = 0.0;
                Main.elemGet(new object[] { "ELEVATION", obj, "AXIS", act_axis, "DIVIDE" }, ref zzz);

                sel_axis_is_div = 1;

                // Unlike axis_defaults, IS_DIV is taken here from the axis field data, with a
                // missing value counting as divisible.
                ax_data.get("IS_DIV", ref sel_axis_is_div);

                axis_is_div = sel_axis_is_div != 0;


                // Same rule as in axis_defaults: a missing attribute means on.
                axis_is_colin = !_elemData.att_get("AXIS_COLIN", ref sel_axis_is_div) || sel_axis_is_div != 0;

                axis_all_equal = !_elemData.att_get("AXIS_ALL", ref sel_axis_is_div) || sel_axis_is_div != 0;
            }




            // Choosing another element row switches STACK and rebuilds the tab through
            // axis_defaults0 and axis_defaults; choosing the already selected path changes
            // nothing.
            if (key == "obj")
            {
                int? lb_selIdxObj = null;

                lb_selIdxObj = lb_obj_tab_axis.SelectedIndex;

                string[] elem_sel_obj = [];

                // SelectedIndex is -1 when no row is selected, which leaves the path empty so that
                // no switch happens.
                if (lb_selIdxObj.Value >= 0) elem_sel_obj = elem_tree_obj.Keys[lb_selIdxObj.Value];
                if (lb_selIdxObj.HasValue && elem_sel_obj.Length != 0 && !CplArray.Equals(stack, elem_sel_obj))
                {
                    _elemData.att_set("STACK", elem_sel_obj);

                    axis_defaults0();
                    axis_defaults();

                }
            }
            else if (key == "ax_lst")
            {

                string sel_axis = "";

                var lb_ax_lst_idx = lb_ax_lst.SelectedIndex;


                if (axis_lst != null && lb_ax_lst_idx >= 0)
                {
                    // The list index is taken to match the order of axis_lst, because the list box
                    // is filled in that order. With no row selected, no axis is active.
                    sel_axis = axis_lst[lb_ax_lst_idx];
                }

                // An empty name is stored when no row is selected, so the next axis_defaults falls
                // back to the first axis.
                _axisData.set("ACT", sel_axis);
                _elemData.att_set("AXIS", _axisData);
            }
            else if (key == "colin_equal")
            {

                // When checked, DIVIDE, B0 and OFFSET of the active axis are copied to each of its
                // colinear axes before the flag is stored.
                if (chk_colin_equal.Checked)
                {
                    string[] ax_colin = [];

                    Main.elemAxisColinear(ref ax_colin, _elemData.gen_from_cfg(true), elem, act_axis);


                    foreach (var colinAxis in ax_colin)
                    {
                        object axObject0 = "";

                        if (!ax_data.get("DIVIDE", ref axObject0))
                        {
                            axObject0 = 0.0;
                            if (!ax_data.get("DIVIDE", ref axObject0)) axObject0 = null;
                        }

                        _fieldData.set(new object[] { elem, "AXIS", colinAxis, "DIVIDE" }, axObject0);

                        ax_data.get("B0", ref disp_b0_axis);
                        _fieldData.set(new object[] { elem, "AXIS", colinAxis, "B0" }, disp_b0_axis);


                        ax_data.get("OFFSET", ref disp_offset_axis);
                        _fieldData.set(new object[] { elem, "AXIS", colinAxis, "OFFSET" }, disp_offset_axis);
                    }

                    _elemData.att_set("FIELD", _fieldData);
                }

                // Unchecking stores 0 and checking removes the attribute, since axis_defaults
                // treats a missing attribute as on.
                if (chk_colin_equal.Checked == false)
                {
                    _elemData.att_set("AXIS_COLIN", 0);
                }
                else
                {
                    _elemData.att_remove("AXIS_COLIN");
                }
            }
            else if (key == "div_mod")
            {
                // Switching to division mode clears the DLO flag of the first parallel axis by
                // setting it to null.
                string[] dlo_keys = cpl_elem_axis_parallel(_elemData.gen_from_cfg(true), elem, act_axis);

                if (dlo_keys.Length != 0)
                {
                    _fieldData.set(new object[] { elem, "AXIS", dlo_keys[0], "DLO" }, null);
                    _elemData.att_set("FIELD", _fieldData);
                }

            }
            else if (key == "is_dlo")
            {

                // The DLO flag is set on the first parallel axis, and then Main.elemAxisDloSet is
                // given the config, the full axis length, the parallel axes and the colinear
                // setting.
                DataItem cfg = _elemData.gen_from_cfg(true);

                string[] dlo_keys = cpl_elem_axis_parallel(cfg, elem, act_axis);

                if (dlo_keys.Length != 0)
                {
                    if (dlo_keys.Length != 0)
                    {
                        _fieldData.set(new object[] { elem, "AXIS", dlo_keys[0], "DLO" }, 1);
                        _elemData.att_set("FIELD", _fieldData);
                    }


                    Main.elemAxisDloSet(cfg, elem, disp_len_axis0, dlo_keys, axis_is_colin);

                    // _fieldData is read again from the FIELD attribute so that it matches that
                    // attribute after Main.elemAxisDloSet has run.
                    _fieldData = _elemData.att_get("FIELD");
                }
            }
            else if (key == "rel")
            {
                // The new relative value is accepted only strictly between 0.1 and 0.9; 0.5 is
                // stored, while 0.1 or 0.95 only shows the message. An unchanged value is just
                // shown again.
                var rel_val = disp_hg_axis;

                tb_rel.getVal(ref rel_val);


                if (rel_val == disp_hg_axis)
                {
                    tb_rel.setVal(rel_val);

                }
                else if (rel_val != disp_hg_axis && 0.100 < rel_val && rel_val < 0.900)
                {
                    // With the colinear option on, the new division goes to every colinear axis;
                    // otherwise it goes only to the active axis.
                    if (axis_is_colin)
                    {
                        string[] _axisColin = [];
                        Main.elemAxisColinear(ref _axisColin, _elemData.gen_from_cfg(true), elem, act_axis);

                        foreach (var axColin in _axisColin)
                        {
                            _fieldData.set(new object[] { elem, "AXIS", axColin, "DIVIDE" }, rel_val);
                        }
                    }
                    else
                    {
                        _fieldData.set(new object[] { elem, "AXIS", act_axis, "DIVIDE" }, rel_val);
                    }

                    _elemData.att_set("FIELD", _fieldData);

                }
                else if (!(0.100 < rel_val) || !(rel_val < 0.900))
                {
                    var resultmessage = Main.msgGet("ATH_DRAW_018", "Wert nicht zulässig");
                    var caption = Main.MsgBoxTitle();
                    var buttons = System.Windows.Forms.MessageBoxButtons.OK;
                    var icon = System.Windows.Forms.MessageBoxIcon.Exclamation;
                    MessageBox.Show(resultmessage, caption, buttons, icon);
                }


            }
            else if (key == "abs")
            {
                // An absolute length is turned into a fraction of the full axis length, and a
                // negative result counts from the other end: -500 with length 2000 gives -0.25 and
                // then 0.75, which then has to pass the same 0.1 to 0.9 check.
                var abs_val = disp_len_axis;

                tb_abs.getVal(ref abs_val);

                var rel_val = abs_val / disp_len_axis0;

                if (rel_val < 0.0) rel_val += 1;

                if (0.1 < rel_val && rel_val < 0.9)
                {

                    if (axis_is_colin)
                    {
                        string[] _axisColin = [];

                        Main.elemAxisColinear(ref _axisColin, _elemData.gen_from_cfg(true), elem, act_axis);

                        foreach (var axColin in _axisColin)
                        {
                            _fieldData.set(new object[] { elem, "AXIS", axColin, "DIVIDE" }, rel_val);
                        }
                    }
                    else
                    {
                        _fieldData.set(new object[] { elem, "AXIS", act_axis, "DIVIDE" }, rel_val);
                    }




                    _elemData.att_set("FIELD", _fieldData);

                }
                else
                {
                    var resultmessage = Main.msgGet("ATH_DRAW_018", "Wert nicht zulässig");
                    var caption = Main.MsgBoxTitle();
                    var buttons = System.Windows.Forms.MessageBoxButtons.OK;
                    var icon = System.Windows.Forms.MessageBoxIcon.Exclamation;
                    MessageBox.Show(resultmessage, caption, buttons, icon);

                }
            }
            else if (key == "offset")
            {
                // The value is written back into the box so the display is normalised, and it is
                // stored only if it differs from the field data, for the colinear axes or for the
                // active axis alone.
                var offset_val = disp_offset_axis;
                tb_offset.getVal(ref offset_val);

                tb_offset.setVal(offset_val);

                if (offset_val != disp_offset_axis)
                {
                    if (axis_is_colin)
                    {
                        string[] _axisColin = [];
                        Main.elemAxisColinear(ref _axisColin, _elemData.gen_from_cfg(true), elem, act_axis);

                        foreach (var axColin in _axisColin)
                        {
                            _fieldData.set(new object[] { elem, "AXIS", axColin, "OFFSET" }, offset_val);
                        }
                    }
                    else
                    {
                        _fieldData.set(new object[] { elem, "AXIS", act_axis, "OFFSET" }, offset_val);
                    }
                    _elemData.att_set("FIELD", _fieldData);

                }

            }
            else if (key == "b0")
            {
                var b0_val = disp_b0_axis;
                tb_b0.getVal(ref b0_val);

                tb_b0.setVal(b0_val);

                // The targets follow a fixed order: a non-divisible axis gets only its own B0;
                // otherwise all-equal takes precedence over colinear, and only then is the active
                // axis used alone.
                if (b0_val != disp_b0_axis)
                {
                    if (!axis_is_div)
                    {
                        _fieldData.set(new object[] { elem, "AXIS", act_axis, "B0" }, b0_val);
                    }
                    else if (axis_all_equal)
                    {
                        // Under all-equal, only axes whose IS_DIV is not 0 get the new B0, with a
                        // missing IS_DIV counting as divisible.
                        foreach (var axis in axis_lst)
                        {
                            var is_k = 1;

                            _fieldData.get(new object[] { elem, "AXIS", axis, "IS_DIV" }, ref is_k);

                            if (is_k != 0)
                            {
                                _fieldData.set(new object[] { elem, "AXIS", axis, "B0" }, b0_val);
                            }
                        }

                    }
                    else if (axis_is_colin)
                    {
                        string[] _axisColin = [];
                        Main.elemAxisColinear(ref _axisColin, _elemData.gen_from_cfg(true), elem, act_axis);
                        foreach (var axColin in _axisColin)
                        {
                            _fieldData.set(new object[] { elem, "AXIS", axColin, "B0" }, b0_val);
                        }
                    }
                    else
                    {
                        _fieldData.set(new object[] { elem, "AXIS", act_axis, "B0" }, b0_val);
                    }

                    _elemData.att_set("FIELD", _fieldData);

                }

            }
            else if (key == "depth")
            {
                var depth_val = disp_depth_axis;

                tb_depth_2.getVal(ref depth_val);
                tb_depth_2.setVal(depth_val);

                // Depth, like VT below, always applies only to the active axis.
                if (depth_val != disp_depth_axis)
                {
                    _fieldData.set(new object[] { elem, "AXIS", act_axis, "DEPTH" }, depth_val);

                    _elemData.att_set("FIELD", _fieldData);
                }

            }
            else if (key == "vt")
            {
                var vt_val = disp_vt_axis;
                tb_vt_2.getVal(ref vt_val);

                tb_vt_2.setVal(vt_val);

                if (vt_val != disp_vt_axis)
                {
                    _fieldData.set(new object[] { elem, "AXIS", act_axis, "VT" }, vt_val);

                    _elemData.att_set("FIELD", _fieldData);
                }


            }

            else if (key == "all_equal")
            {

                // Checking all-equal copies the current B0 of the active axis to every axis of the
                // element, with no IS_DIV check.
                if (chk_all_equal.Checked)
                {
                    foreach (var axis in axis_lst)
                    {
                        _fieldData.set(new object[] { elem, "AXIS", axis, "B0" }, disp_b0_axis);

                    }

                    _elemData.att_set("FIELD", _fieldData);
                }

                // As with the colinear flag, unchecking stores 0 and checking removes AXIS_ALL.
                if (!chk_all_equal.Checked)
                {
                    _elemData.att_set("AXIS_ALL", 0);
                }
                else
                {
                    _elemData.att_remove("AXIS_ALL");
                }
            }

            // Every key ends by rebuilding the tab, so the controls show the stored data and any
            // rejected input is replaced.
            axis_defaults();
        }

        #endregion AXIS_LIB

        #region SETTING_LIB
        private void setting_action0(string key)
        {
            // PR_MODE names the one popup that is open; each settings key either opens its popup
            // or, if that popup is already open, clears PR_MODE so setting_defaults0 closes all
            // popups.
            if (m_defaults_is_running) return;
            string prFilter = "";

            _elemData.att_get("PR_MODE", ref prFilter);


            if (key == "setting_draw")
            {
                if (prFilter != "DRAW")
                {
                    _elemData.att_set("PR_MODE", "DRAW");
                }
                else
                {
                    _elemData.att_remove("PR_MODE");
                }
                setting_defaults0();
                setting_defaults();
            }
            else if (key == "is_label")
            {
                if (mp_label.InternalCheckBox.Checked)
                {
                    _elemData.att_set("IS_LABEL", 1);

                    if (prFilter != "LABEL")
                        _elemData.att_set("PR_MODE", "LABEL");

                }
                else
                {
                    _elemData.att_set("IS_LABEL", 0);
                    if (prFilter == "LABEL") _elemData.att_remove("PR_MODE");
                }

                setting_defaults0();
                setting_defaults();

            }
            else if (key == "setting_label")
            {
                if (prFilter != "LABEL")
                {
                    _elemData.att_set("PR_MODE", "LABEL");
                }
                else
                {
                    _elemData.att_remove("PR_MODE");
                }
                setting_defaults0();
                setting_defaults();
            }
            else if (key == "is_dim")
            {
                if (mp_dim.InternalCheckBox.Checked)
                {
                    _elemData.att_set("IS_DIM", 1);
                    if (prFilter != "DIM")
                        _elemData.att_set("PR_MODE", "DIM");
                }
                else
                {
                    _elemData.att_set("IS_DIM", 0);
                    if (prFilter == "DIM") _elemData.att_remove("PR_MODE");
                }


                setting_defaults0();
                setting_defaults();


            }
            else if (key == "setting_dim")
            {
                if (prFilter != "DIM")
                {
                    _elemData.att_set("PR_MODE", "DIM");
                }
                else
                {
                    _elemData.att_remove("PR_MODE");
                }

                setting_defaults0();
                setting_defaults();
            }
            else if (key == "profile_frame")
            {
                // The profile popups load their own defaults when opened; when closed, the preview
                // is redrawn from the element config with no axis marking data.
                if (prFilter != "FRAME")
                {
                    _elemData.att_set("PR_MODE", "FRAME");

                    setting_defaults0();
                    profile_frame_defaults();
                }
                else
                {
                    _elemData.att_remove("PR_MODE");
                    setting_defaults0();

                    cpl_dcl_image_elem(dp_img, _elemData.gen_from_cfg(true), null);
                }
            }
            else if (key == "profile_sash")
            {
                if (prFilter != "SASH")
                {
                    _elemData.att_set("PR_MODE", "SASH");
                    setting_defaults0();
                    profile_sash_defaults();
                }
                else
                {
                    _elemData.att_remove("PR_MODE");
                    setting_defaults0();
                    cpl_dcl_image_elem(dp_img, _elemData.gen_from_cfg(true), null);

                }

            }
            else if (key == "profile_infill")
            {
                if (prFilter != "INFILL")
                {
                    _elemData.att_set("PR_MODE", "INFILL");
                    setting_defaults0();
                    profile_infill_defaults();
                }
                else
                {
                    _elemData.att_remove("PR_MODE");
                    setting_defaults0();

                    cpl_dcl_image_elem(dp_img, _elemData.gen_from_cfg(true), null);
                }


            }

        }


        /// <summary>
        /// Voreinstellungen mit Daten belegen
        /// </summary>
        private void setting_defaults0()
        {
            // Raised so that setting the checkboxes below does not run setting_action0 again.
            m_defaults_is_running = true;

            // A missing IS_LABEL or IS_DIM counts as 1, so both options start checked.
            int k = 1;
            _elemData.att_get("IS_LABEL", ref k);


            var bool_k = k != 0;

            int l = 1;
            _elemData.att_get("IS_DIM", ref l);

            var bool_l = l != 0;

            mp_dim.InternalCheckBox.Checked = bool_l;
            mp_label.InternalCheckBox.Checked = bool_k;


            var prFilter = "";
            _elemData.att_get("PR_MODE", ref prFilter);


            // Any PR_MODE value not listed, including a missing one, closes all popups.
            switch (prFilter)
            {
                case "DRAW":
                    athFlowLayoutForPopup1.UpdateView(mp_draw);
                    break;

                case "LABEL":
                    athFlowLayoutForPopup1.UpdateView(mp_label);
                    break;

                case "DIM":
                    athFlowLayoutForPopup1.UpdateView(mp_dim);
                    break;

                case "FRAME":
                    athFlowLayoutForPopup1.UpdateView(mp_frame);
                    break;

                case "SASH":
                    athFlowLayoutForPopup1.UpdateView(mp_sash);
                    break;
                case "INFILL":
                    athFlowLayoutForPopup1.UpdateView(mp_infill);
                    break;
                default:
                    athFlowLayoutForPopup1.CloseAll();
                    break;
            }


            m_defaults_is_running = false;

        }


        #endregion SETTING_LIB
    }
}
