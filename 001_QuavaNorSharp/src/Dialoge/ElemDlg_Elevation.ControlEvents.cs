/*
 * Routes every control event of the elevation element dialog to a dispatcher, passing a string key
 * that names the control that fired. The dispatchers are main_action, param_action, axis_action,
 * setting_action, setting_action0, admin_action and the profile_*_action methods. action0 handles
 * image clicks, tab switches and the room/weather view toggle. defaults0 refreshes the controls
 * that every tab shares, and main_action reads and writes the element's state in _elemData
 * attributes such as STACK, VIEW, MODE and the field lists, then calls the defaults routines to
 * redraw. defaults0 raises m_defaults_is_running while it writes controls, and action0 and
 * main_action return at once while that flag is up.
 */
using Cpl_Net;
using QuavaNorSharp.Basics;
using System.Collections.Generic;
using Ath_Net;
using System;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg_Elevation : CplForm
    {
        /// <summary>
        /// Each handler in this run hands main_action a fixed key, and the key alone picks the
        /// branch there, so a key changed here must match its string test in main_action.
        /// </summary>
        private void lb_obj_tab_elem_SelectedIndexChanged(object sender, EventArgs e)
        {
            main_action("obj");
        }
        private void chk_mark_CheckedChanged(object sender, EventArgs e)
        {
            main_action("mark");
        }
        private void chk_is_frame_CheckedChanged(object sender, EventArgs e)
        {
            main_action("is_frame");
        }
        private void chk_is_symbol_CheckedChanged(object sender, EventArgs e)
        {
            main_action("is_symbol");
        }
        private void cb_field_SelectedIndexChanged(object sender, EventArgs e)
        {
            main_action("field");
        }
        private void cb_variant_SelectedIndexChanged(object sender, EventArgs e)
        {
            main_action("variant");
        }
        private void radio_fld_g_Click(object sender, EventArgs e)
        {
            main_action("fld_g");
        }
        private void radio_fld_h_Click(object sender, EventArgs e)
        {
            main_action("fld_h");
        }
        private void radio_fld_v_Click(object sender, EventArgs e)
        {
            main_action("fld_v");
        }
        private void radio_fld_var_Click(object sender, EventArgs e)
        {
            main_action("fld_var");
        }
        private void btn_fld_cut_Click(object sender, EventArgs e)
        {
            main_action("fld_cut");
        }
        /// <summary>
        /// The parameter tab handlers forward to param_action. The Validating handlers never set
        /// e.Cancel, so focus always leaves the text box.
        /// </summary>
        private void lb_obj_tab_param_SelectedIndexChanged(object sender, EventArgs e)
        {
            param_action("obj");
        }
        private void tb_depth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("depth");
        }
        private void tb_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("vt");
        }
        /// <summary>
        /// Each of the eight radio buttons passes its own digit, "0" to "7", as the key, so
        /// param_action receives the choice as text.
        /// </summary>
        private void radio_0_Click(object sender, EventArgs e)
        {
            param_action("0");
        }
        private void radio_1_Click(object sender, EventArgs e)
        {
            param_action("1");
        }
        private void radio_2_Click(object sender, EventArgs e)
        {
            param_action("2");
        }
        private void radio_3_Click(object sender, EventArgs e)
        {
            param_action("3");
        }
        private void radio_4_Click(object sender, EventArgs e)
        {
            param_action("4");
        }
        private void radio_5_Click(object sender, EventArgs e)
        {
            param_action("5");
        }
        private void radio_6_Click(object sender, EventArgs e)
        {
            param_action("6");
        }
        private void radio_7_Click(object sender, EventArgs e)
        {
            param_action("7");
        }
        private void tb_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("width");
        }
        private void btn_width_equal_Click(object sender, EventArgs e)
        {
            param_action("width_equal");
        }
        private void tb_over_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            param_action("over");
        }
        private void btn_over_equal_Click(object sender, EventArgs e)
        {
            param_action("over_equal");
        }
        private void lb_cogenial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The call is skipped while m_action_is_running is set, so selection changes made to
            // lb_cogenial while that flag is up do not start another param_action.
            if (!m_action_is_running)
            {
                param_action("congenial");
            }
        }
        private void btn_take_Click(object sender, EventArgs e)
        {
            param_action("take");
        }
        /// <summary>
        /// The axis tab handlers forward to axis_action. tb_depth_2 and tb_vt_2 reuse the keys
        /// "depth" and "vt" that the parameter tab also sends, but here they reach axis_action
        /// instead.
        /// </summary>
        private void lb_obj_tab_axis_SelectedIndexChanged(object sender, EventArgs e)
        {
            axis_action("obj");
        }
        private void lb_ax_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            axis_action("ax_lst");
        }
        private void chk_colin_equal_CheckedChanged(object sender, EventArgs e)
        {
            axis_action("colin_equal");
        }
        private void radio_div_mod_Click(object sender, EventArgs e)
        {
            axis_action("div_mod");
        }
        private void radio_is_dlo_Click(object sender, EventArgs e)
        {
            axis_action("is_dlo");
        }
        private void tb_rel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("rel");
        }
        private void tb_abs_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("abs");
        }
        private void tb_offset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("offset");
        }
        private void tb_b0_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("b0");
        }
        private void tb_depth_2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("depth");
        }
        private void tb_vt_2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            axis_action("vt");
        }
        private void chk_all_equal_CheckedChanged(object sender, EventArgs e)
        {
            axis_action("all_equal");
        }
        /// <summary>
        /// On the settings tab, the mp_* panels' internal buttons and check boxes go to
        /// setting_action0, while the plain controls go to setting_action.
        /// </summary>
        private void mp_draw_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("setting_draw");
        }
        private void chk_is_symbol2_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("is_symbol");
        }
        private void btn_layer_Click(object sender, EventArgs e)
        {
            setting_action("layer");
        }
        private void mp_label_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setting_action0("is_label");
        }
        private void mp_label_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("setting_label");
        }
        private void chk_is_elem_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("is_elem");
        }
        private void chk_is_panel_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("is_panel");
        }
        private void btn_txtgen_Click(object sender, EventArgs e)
        {
            setting_action("txtgen");
        }
        private void btn_panel_ldr_Click(object sender, EventArgs e)
        {
            setting_action("panel_ldr");
        }
        private void mp_dim_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setting_action0("is_dim");
        }
        private void mp_dim_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("setting_dim");
        }
        private void chk_dim_outl_CheckedChanged(object sender, EventArgs e)
        {
            setting_action("dim_outl");
        }
        private void btn_dim_outl_a_Click(object sender, EventArgs e)
        {
            setting_action("dim_outl_a");
        }
        /// <summary>
        /// Each profile sub-panel (frame, sash, infill) is opened through setting_action0 with a
        /// "profile_*" key, and its fields are then handled by the matching profile_*_action.
        /// </summary>
        private void mp_frame_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("profile_frame");
        }
        private void tb_frame_sash_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("sash");
        }
        private void tb_frame_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("bottom");
        }
        private void tb_frame_door_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("door");
        }
        private void tb_frame_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("fix");
        }
        private void tb_frame_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("bar");
        }
        private void chk_is_fixing_CheckedChanged(object sender, EventArgs e)
        {
            profile_frame_action("is_fixing");
        }
        private void chk_sill_fixing_CheckedChanged(object sender, EventArgs e)
        {
            profile_frame_action("sill_fixing");
        }
        private void tb_frame_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("thick");
        }
        private void tb_frame_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("width");
        }
        private void tb_frame_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_frame_action("vt");
        }
        private void mp_sash_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("profile_sash");
        }
        private void tb_sash_frame_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("frame");
        }
        private void tb_sash_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("bottom");
        }
        private void tb_sash_door_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("door");
        }
        private void tb_sash_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("fix");
        }
        private void tb_sash_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_sash_action("bar");
        }
        private void mp_infill_InternalButton_Click(object sender, EventArgs e)
        {
            setting_action0("profile_infill");
        }
        private void tb_infill_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_infill_action("thick");
        }
        private void tb_infill_inset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_infill_action("inset");
        }
        private void tb_infill_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            profile_infill_action("vt");
        }
        /// <summary>
        /// The admin tab controls forward to admin_action with their own keys.
        /// </summary>
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            admin_action("country");
        }
        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            admin_action("label_edit");
        }
        private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            admin_action("label");
        }
        private void btn_order_Click(object sender, EventArgs e)
        {
            admin_action("order");
        }
        private void btn_restore_Click(object sender, EventArgs e)
        {
            admin_action("restore");
        }
        private void btn_save_Click(object sender, EventArgs e)
        {
            admin_action("save");
        }
        private void btn_object_Click(object sender, EventArgs e)
        {
            admin_action("object");
        }
        private void btn_preset_Click(object sender, EventArgs e)
        {
            admin_action("preset");
        }
        private void btn_preset_rem_Click(object sender, EventArgs e)
        {
            admin_action("preset_rem");
        }
        private void btn_reset_Click(object sender, EventArgs e)
        {
            admin_action("reset");
        }

        /// <summary>
        /// Handles the dialog-level actions: elem+, image clicks, tab changes, and the weather and
        /// room view switches. It returns at once while defaults0 is writing controls, so control
        /// changes made during a refresh are not treated as user input.
        /// </summary>
        private void action0(string key)
        {
            if (m_defaults_is_running) return;

            {
                string mode = "";
                _elemData.att_get("MODE", ref mode);
                // Unlike defaults0 and main_action, which use _treeData, this method reads the
                // element tree from the "*ELEM*" configuration entry. When that entry is missing,
                // an empty DataItem stands in, so root comes from its "TREE" entry.
                DataItem tree = Main.cfgGet("*ELEM*");
                if (tree == null) tree = new DataItem();
                DataItem root = null;
                if (tree != null) root = tree.get("TREE");
                string[] stack = new string[] { };
                _elemData.att_get("STACK", ref stack);
                // lst maps each tree path (an array of node names) to a string value. Its key
                // positions are used to look up whether a path exists.
                CplMap_Unsorted<string[], string> lst = cpl_elem_tree_obj(root, new string[] { }, new CplMap_Unsorted<string[], string>());
                if (key == "elem+")
                {
                    // m_ret = 2 records for the caller that the dialog was closed through elem+.
                    m_ret = 2;
                    Close();
                }
                else if (key == "img")
                {
                    {
                        // In the main tab, a click is hit-tested against the calculated element
                        // geometry to find the field under the point. If the current stack finds
                        // nothing and is deeper than one level, the search is repeated with the
                        // parent path; for example, a miss with {"A","B"} retries with {"A"}.
                        if (mode == "MAIN")
                        {
                            Point3d pt = dp_img.GetPoint(m_clickedPoint);
                            string[] stack0 = new string[] { };
                            Vertex3ArrayEx elemCalc = new Vertex3ArrayEx();
                            if (Main.elemCalcGet(ref elemCalc))
                                stack0 = ElemDlg.cpl_elem_img_get_field(elemCalc, pt, stack);
                            if (stack0.Length == 0 && stack != null && stack.Length > 1)
                                if (Main.elemCalcGet(ref elemCalc))
                                    stack0 = ElemDlg.cpl_elem_img_get_field(elemCalc, pt, CplArray.RemoveAt(stack, stack.Length - 1));
                            if (stack0.Length != 0)
                            {
                                // When the hit path is not a node of the tree, trailing names are
                                // dropped until a known path is found or the array is empty. For
                                // example, {"A","B","C"} becomes {"A","B"} if only that path is in
                                // lst. The result becomes the new STACK and the main page is
                                // redrawn.
                                int pos = lst.IndexOfKey(stack0);
                                while (pos == -1 && stack0.Length > 0)
                                {
                                    stack0 = CplArray.RemoveAt(stack0, stack0.Length - 1);
                                    pos = lst.IndexOfKey(stack0);
                                }
                                _elemData.att_set("STACK", stack0);
                                main_defaults();
                            }
                            return;
                        }
                        else if (mode == "AXIS")
                        {
                            // In the axis tab, the click is matched to an axis of the field whose
                            // path is the stack joined with backslashes. A result of -1 means no
                            // axis was hit, and nothing changes.
                            Point3d pt = dp_img.GetPoint(m_clickedPoint);
                            int ax = -1;
                            Vertex3ArrayEx elemCalc = new Vertex3ArrayEx();
                            if (Main.elemCalcGet(ref elemCalc))
                                ax = ElemDlg.cpl_elem_img_get_axis(elemCalc, pt, cpl.lst_key(stack, "\\"));
                            if (ax != -1)
                            {
                                // The hit axis index is stored as text under ACT. The axis data is
                                // then written back as the AXIS attribute before the axis page is
                                // redrawn from it.
                                _axisData.set("ACT", ax.ToString());
                                _elemData.att_set("AXIS", _axisData);
                                axis_defaults();
                            }
                        }
                    }
                }
                else if (key == "tab_change")
                {
                    // defaults0 runs first so the tab enablement and view radios match the current
                    // node. MODE is then set for the selected tab, followed by that tab's
                    // defaults0 and defaults routines. The PARAM and AXIS branches leave the form
                    // text unchanged.
                    defaults0();
                    if (TabCtrl.SelectedTab == tab_main)
                    {
                        _elemData.att_set("MODE", "MAIN");
                        setFormText("ATH_CS_ELEM_034", "Element");
                        main_defaults();
                    }
                    else if (TabCtrl.SelectedTab == tab_param)
                    {
                        _elemData.att_set("MODE", "PARAM");
                        param_defaults0();
                        param_defaults();
                    }
                    else if (TabCtrl.SelectedTab == tab_axis)
                    {
                        _elemData.att_set("MODE", "AXIS");
                        axis_defaults0();
                        axis_defaults();
                    }
                    else if (TabCtrl.SelectedTab == tab_setting)
                    {
                        _elemData.att_set("MODE", "SETTING");
                        setFormText("ATH_CS_ELEM_034", "Element");
                        setting_defaults0();
                        setting_defaults();
                        // On the settings tab, the profile sub-panel recorded in PR_MODE (FRAME,
                        // SASH or INFILL) is also refreshed. Any other value refreshes none of
                        // them.
                        string pr_mode = "";
                        _elemData.att_get("PR_MODE", ref pr_mode);
                        if (pr_mode == "FRAME") profile_frame_defaults();
                        else if (pr_mode == "SASH") profile_sash_defaults();
                        else if (pr_mode == "INFILL") profile_infill_defaults();
                    }
                    else if (TabCtrl.SelectedTab == tab_admin)
                    {
                        _elemData.att_set("MODE", "ADMIN");
                        setFormText("ATH_CS_ELEM_034", "Element");
                        admin_defaults();
                    }

                    // The image is zoomed to its extents after every tab change, whichever tab was
                    // chosen.
                    dp_img.zoomExtents();
                }
                else if (key == "weather")
                {
                    // VIEW 1 is the weather side and VIEW 0 is the room side, matching the radios
                    // set in defaults0. Only the MAIN, PARAM, AXIS and ADMIN pages are redrawn
                    // here; SETTING mode gets no redraw from this branch.
                    _elemData.att_set("VIEW", 1);
                    if (mode == "MAIN") main_defaults();
                    else if (mode == "PARAM") param_defaults();
                    else if (mode == "AXIS") axis_defaults();
                    else if (mode == "ADMIN") admin_defaults();
                }
                else if (key == "room")
                {
                    _elemData.att_set("VIEW", 0);
                    if (mode == "MAIN") main_defaults();
                    else if (mode == "PARAM") param_defaults();
                    else if (mode == "AXIS") axis_defaults();
                    else if (mode == "ADMIN") admin_defaults();
                }
            }
        }

        /// <summary>
        /// Sets the controls that every tab shares from the current element state: the two view
        /// radios, the elem+ button and whether the parameter and axis tabs are enabled. It raises
        /// m_defaults_is_running for its whole run so that changes it makes to controls are ignored
        /// by action0 and main_action.
        /// </summary>
        private void defaults0()
        {
            m_defaults_is_running = true;
            string tp = "ELEVATION";

            int? view = null;
            _elemData.att_get("VIEW", ref view);
            string mode = "";
            _elemData.att_get("MODE", ref mode);
            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            CplMap_Unsorted<string[], string> lst = cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());
            string last = "";
            // last is the tree value stored for the current STACK. It stays empty when the stack
            // is not a path in the tree, for example when nothing is selected.
            int pos = lst.IndexOfKey(stack);
            if (pos != -1) last = lst.Values[pos];
            Ename orig = new Ename();
            bool is_orig = _elemData.att_get("ORIG", ref orig);

            // When VIEW is absent, view stays null and both radios end up unchecked.
            radio_room.Checked = view == 0;
            radio_weather.Checked = view == 1;

            btn_elem_plus.Enabled = false;

            // The view radios are disabled whenever an ORIG attribute could be read.
            radio_weather.Enabled = radio_room.Enabled = !is_orig;

            string obj = "";
            // With no selected node, obj stays empty. Otherwise the node's OBJ entry in _fieldData
            // names the object whose catalogue data is queried below.
            if (last == "") obj = "";
            else _fieldData.get(new object[] { last, "OBJ" }, ref obj);

            // The axis list comes first from the catalogue entry for this object. Only when that
            // is null or empty are the keys under the field's own AXIS entry used. The axis tab is
            // enabled only when one of these lists has entries.
            object[] lstAxis = Main.elemDir(tp, obj, "AXIS");
            if (lstAxis == null || lstAxis.Length == 0)
            {
                lstAxis = new object[] { };
                _fieldData.getKeyList(ref lstAxis, new object[] { last, "AXIS" });
            }

            // p_edit starts at 1, so only a value of 0 read from PARM_EDIT disables the parameter
            // tab. The tab also needs a selected node.
            int p_edit = 1;
            Main.elemGet(new object[] { tp, obj, "", "PARM_EDIT" }, ref p_edit);
            bool is_parm = p_edit != 0;
            tab_param.Enabled = is_parm && last != "";

            tab_axis.Enabled = lstAxis != null && lstAxis.Length != 0;

            {
                // Refreshing TabCtrl repaints the tabs so that changes to their Enabled state
                // become visible.
                TabCtrl.Refresh();
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies a change made on the main tab. It first gathers the element state and builds
        /// fld_lst, the list of field choices that the "field" branch indexes by
        /// cb_field.SelectedIndex. It then runs the branch named by key, writes the result into
        /// _elemData or the field tree, and redraws through main_defaults, plus defaults0 when the
        /// selected node or field changes.
        /// </summary>
        private void main_action(string key)
        {
            if (m_defaults_is_running) return;

            string tp = "ELEVATION";

            int is_frame = 0;
            _elemData.att_get("IS_FRAME", ref is_frame);
            int is_field = 0;
            _elemData.att_get("IS_FIELD", ref is_field);
            int is_symbol = 0;
            _elemData.att_get("IS_SYMBOL", ref is_symbol);
            string[] frm_lst = new string[] { };
            _elemData.att_get("FRM_LST", ref frm_lst);
            string[] fld_lst = new string[] { };
            _elemData.att_get("FLD_LST", ref fld_lst);
            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);
            int? view = null;
            _elemData.att_get("VIEW", ref view);
            CplMap_Unsorted<string[], string> lst = cpl_elem_tree_obj(_treeData, new string[] { }, new CplMap_Unsorted<string[], string>());
            string last = "";
            int pos = lst.IndexOfKey(stack);
            if (pos != -1) last = lst.Values[pos];
            Ename orig = new Ename();
            _elemData.att_get("ORIG", ref orig);
            // is_orig comes from the ORIG element's elevation type or model when ORIG is set.
            // Otherwise it comes from the ELEVATIONTYPE configuration value, where 1 means true.
            // When true, VIEW is inverted while a field or variant is initialised.
            bool is_orig = false;
            if (!Ename.isNullOrEmpty(orig))
                is_orig = cpl.elevationType(orig) || cpl.elevationModel(orig);
            else
            {
                int et = 0; Main.cfgGet("ELEVATIONTYPE", ref et);
                is_orig = et == 1;
            }

            string obj = "";
            // With no selected node, the choice list is fld_lst with an empty entry in front.
            // Index 0 therefore means no field; for example, {"F1","F2"} becomes {"","F1","F2"}.
            if (last.Length == 0)
            {
                obj = "";
                fld_lst = CplArray.InsertAt(fld_lst, 0, "");
            }
            else if (last == cpl.lst_key(stack, "\\"))
            {
                _fieldData.get(new object[] { last, "OBJ" }, ref obj);
                string eplHandle = "";
                Main.elemGet(new object[] { tp, obj, "", "TYPE" }, ref eplHandle);
                fld_lst = eplHandle == "FRAME" ? frm_lst : fld_lst;
                if (eplHandle != "FRAME") fld_lst = CplArray.InsertAt(fld_lst, 0, "");
                if (CplArray.IndexOf(fld_lst, obj) == -1) fld_lst = new string[] { obj };
            }
            else
            {
                // Here the node value differs from the joined stack, such as "A\B1". The list is
                // picked by type in the same way, but an empty entry is added only when the stack
                // is deeper than one level and more than one choice remains.
                _fieldData.get(new object[] { last, "OBJ" }, ref obj);
                string tp2 = "";
                Main.elemGet(new object[] { tp, obj, "", "TYPE" }, ref tp2);
                fld_lst = tp2 == "FRAME" ? frm_lst : fld_lst;
                if (CplArray.IndexOf(fld_lst, obj) == -1) fld_lst = new string[] { obj };
                if (stack.Length > 1 && fld_lst.Length > 1) fld_lst = CplArray.InsertAt(fld_lst, 0, "");
            }

            // The variants available for the current object feed the "variant" branch.
            DataItem variants = cpl_elem_variants(obj);

            if (key == "obj")
            {
                int? selIndex = null;
                selIndex = lb_obj_tab_elem.SelectedIndex;

                string[] index = new string[] { };
                // With no row selected, SelectedIndex is -1 and index stays empty, so nothing is
                // changed.
                if (selIndex != null && selIndex.Value >= 0) index = lst.Keys[selIndex.Value];
                // The stack is changed only for a non-empty path that differs from the current
                // one. defaults0 runs before main_defaults because the newly selected node can
                // change which tabs are enabled.
                if (selIndex != null && index.Length != 0 && !CplArray.Equals(stack, index))
                {
                    _elemData.att_set("STACK", index);
                    defaults0();
                    main_defaults();
                }
            }
            else if (key == "mark")
            {
                // A cleared check box removes MARK rather than storing 0, so only the presence of
                // MARK carries meaning.
                if (chk_mark.Checked)
                    _elemData.att_set("MARK", 1);
                else
                    _elemData.att_remove("MARK");

                main_defaults();
            }
            else if (key == "is_frame")
            {
                // A cleared box stores 0. A checked box passes null instead of 1.
                int? isf = null;
                if (!chk_is_frame.Checked) isf = 0;
                ath_elem_field_set(stack, new string[] { "IS_FRAME" }, isf);
                main_defaults();
            }
            else if (key == "is_symbol")
            {
                ath_elem_field_set(stack, new string[] { "IS_SYMBOL" }, !chk_is_symbol.Checked ? 0 : (int?)null);
                main_defaults();
            }
            else if (key == "field")
            {
                int? selIndex = null;
                selIndex = cb_field.SelectedIndex;

                // The combo index maps into fld_lst in the order built above. An index past the
                // end of the list leaves newFld empty.
                string newFld = "";
                if (selIndex != null && fld_lst != null && fld_lst.Length > selIndex.Value) newFld = fld_lst[selIndex.Value];

                // A field is initialised only when the choice differs from both the current object
                // and the node value. With is_orig, VIEW is inverted during cpl_elem_init_field
                // and then restored; for example, view 0 initialises under VIEW 1 and then returns
                // to 0.
                if (newFld != obj && last != newFld)
                {
                    if (is_orig) _elemData.att_set("VIEW", 1 - view.Value);
                    cpl_elem_init_field(stack, newFld, "", "");
                    _elemData.att_set("VIEW", view.Value);
                    defaults0();
                    main_defaults();
                }
            }
            else if (key == "variant")
            {
                int? selIndex = null;
                selIndex = cb_variant.SelectedIndex;

                // Variant keys are listed with the empty key removed, so combo index i selects the
                // i-th non-empty variant key.
                object[] vlaues = new object[] { };
                if (variants != null) variants.getKeyList(ref vlaues);
                vlaues = CplArray.Remove(vlaues, "");

                string value = "";
                if ((int?)selIndex != null && vlaues.Length > selIndex.Value) value = (string)vlaues[selIndex.Value];
                // ovw keeps the view shown before the inversion, and the branches below write it
                // back into VIEW after initialising.
                int? ovw = view;
                if (is_orig) view = 1 - view.Value;
                _elemData.att_set("VIEW", view.Value);
                string val = "";
                _fieldData.get(new object[] { last, "VARIANT" }, ref val);
                if (value != val)
                {
                    // When the node is the stack path itself, the field is re-initialised with the
                    // chosen variant and no view suffix.
                    if (last == cpl.lst_key(stack, "\\"))
                    {
                        cpl_elem_init_field(stack, obj, value, "");
                        _elemData.att_set("VIEW", ovw.Value);
                        defaults0();
                        main_defaults();
                    }
                    else if (last == cpl.lst_key(stack, "\\") + view.ToString())
                    {
                        foreach (string it in cpl_elem_dlg_field_view_assoc(stack, last))
                        {
                            string[] fd_stck = it.Substring(0, it.Length - 1).Split("\\".ToCharArray());
                            string k = it.Substring(it.Length - 1);
                            cpl_elem_init_field(fd_stck, obj, value, k);
                        }
                        cpl_elem_init_field(stack, obj, value, view.ToString());
                        if (view != null) cpl_elem_tree_set(new string[] { }, view.Value);
                        _elemData.att_set("VIEW", ovw.Value);
                        defaults0();
                        main_defaults();
                    }
                }
            }
            else if (key == "fld_g")
            {
                // The G, H and V branches write the same letter to all five cut entries: CUT and
                // the four corners TL, TR, BL and BR. The fld_var branch changes nothing.
                foreach (string key0 in new string[] { "CUT", "TL", "TR", "BL", "BR" })
                    ath_elem_field_set(stack, new string[] { "CUT", key0 }, "G");
                main_defaults();
            }
            else if (key == "fld_h")
            {
                foreach (string key0 in new string[] { "CUT", "TL", "TR", "BL", "BR" })
                    ath_elem_field_set(stack, new string[] { "CUT", key0 }, "H");
                main_defaults();
            }
            else if (key == "fld_v")
            {
                foreach (string key0 in new string[] { "CUT", "TL", "TR", "BL", "BR" })
                    ath_elem_field_set(stack, new string[] { "CUT", key0 }, "V");
                main_defaults();
            }
            else if (key == "fld_var")
            {
            }
            else if (key == "fld_cut")
            {
                // The element state is saved from the configuration before the cut dialog opens,
                // and PARM is set to FIELD. When the dialog returns anything but 1, the saved
                // state is written back, which undoes the dialog's changes.
                DataItem item = _elemData.gen_from_cfg(true);
                _elemData.att_set("PARM", "FIELD");
                ElemCutDlg dlg = new ElemCutDlg();
                dlg.ShowDialog();

                if (dlg.m_ret == 1)
                {
                    // After the dialog is accepted, the summary CUT entry is cleared and the
                    // remaining corner entries are compared. If ath_elem_cut_equal reports them
                    // equal, the TL value is stored as the field's summary CUT.
                    DataItem fld = ath_elem_field_data(last);
                    if (fld != null)
                    {
                        DataItem cut = fld.get("CUT");
                        if (cut != null)
                        {
                            cut.set("CUT", null);
                            if (ath_elem_cut_equal(cut))
                            {
                                string cut0 = "";
                                if (fld.get(new object[] { "CUT", "TL" }, ref cut0))
                                {
                                    ath_elem_field_set(stack, new string[] { "CUT", "CUT" }, cut0);
                                }
                            }
                        }
                    }
                    main_defaults();
                }
                else
                {
                    _elemData.gen_to_cfg(item, true);
                }
            }
        }
    }
}
