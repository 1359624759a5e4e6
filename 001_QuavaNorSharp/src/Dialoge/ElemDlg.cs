/*
 * Routes the element dialog's control events to string-keyed action methods for the parameter,
 * profile (frame, sash, infill), axis and admin groups. Most text-box handlers forward only when
 * the box's Modified flag is set, while check boxes, buttons, list selections and the profile text
 * boxes forward on every event. ath_elem_action0 handles tab switches and the layer dialog: it
 * stores the active tab as MODE in the "*ELEM*" configuration and refreshes that tab's defaults.
 * ath_elem_defaults0 turns the parameter and axis tabs on or off for the current selection.
 * ath_elem_main_action writes main-tab choices into "*ELEM*" and then refreshes with
 * ath_elem_main_defaults. ath_elem_defaults0 sets m_defaults_is_running while it runs, and the
 * action methods return early while that flag is set.
 */
namespace QuavaNorSharp.Dialoge
{
    using QuavaNorSharp.Basics;
    using QuavaNorSharp.Controls;
    using Cpl_Net;
    using cfg = Cpl_Net.Main;
#region Interne Deklarationen

    public partial class ElemDlg : CplForm
    {
        //-------------------------------------------------------------------------------
        //*** HF_MAIN

        void tb_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The key is forwarded only when the text was actually edited, so moving focus through
            // an unchanged box starts no action.
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_param_action("vt");
            }
        }

        void tb_fb0_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_param_action("fb0");
            }
        }

        void chk_fb_var_CheckedChanged(object sender, System.EventArgs e)
        {
            // A check box has no Modified state, so every toggle, in either direction, is
            // forwarded.
            ath_elem_param_action("fb_var");
        }

        void tb_fb1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_param_action("fb1");
            }
        }

        void tb_fb2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_param_action("fb2");
            }
        }

        void tb_fb3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_param_action("fb3");
            }
        }

        void tb_fb4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_param_action("fb4");
            }
        }




        void lb_cogenial_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selection changes that occur while m_action_is_running is set are dropped, so a list
            // update made during an action does not start a second "cogenial" action.
            if (m_action_is_running == false)
                ath_elem_param_action("cogenial");
        }

        void btn_take_Click(object sender, System.EventArgs e)
        {
            // Each dispatcher tells its sources apart only by the key string, so a new control in
            // this group needs a key the param action method handles.
            ath_elem_param_action("take");
        }



        //-------------------------------------------------------------------------------
        //*** HF_PROFILE

        //>>>>> Rahmen
        void peldetroModalPopup1_InternalButton_Click(object sender, System.EventArgs e)
        {
            // The popup button goes to the generic profile action with "profile_frame", not to the
            // frame action that the frame text boxes below use.
            ath_elem_profile_action0("profile_frame");
        }

        void tb_frame_sash_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unlike the HF_MAIN boxes, the profile boxes do not check Modified, so the frame
            // action runs every time one of them validates, edited or not.
            ath_elem_profile_frame_action("sash");
        }

        void tb_frame_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_frame_action("bottom");
        }

        void tb_frame_door_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_frame_action("door");
        }

        void tb_frame_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_frame_action("fix");
        }

        void tb_frame_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_frame_action("bar");
        }

        void chk_is_fixing_CheckedChanged(object sender, System.EventArgs e)
        {
            ath_elem_profile_frame_action("is_fixing");
        }

        void chk_sill_fixing_CheckedChanged(object sender, System.EventArgs e)
        {
            ath_elem_profile_frame_action("sill_fixing");
        }

        void tb_frame_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_frame_action("thick");
        }

        void tb_frame_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_frame_action("width");
        }

        void tb_frame_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_frame_action("vt");
        }




        //>>>>> Flügel
        void peldetroModalPopup2_InternalButton_Click(object sender, System.EventArgs e)
        {
            ath_elem_profile_action0("profile_sash");
        }

        void tb_sash_frame_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Sash keys such as "frame", "bottom" or "door" reuse names from the frame group, but
            // they reach a different method, so they do not collide.
            ath_elem_profile_sash_action("frame");
        }

        void tb_sash_bottom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_sash_action("bottom");
        }

        void tb_sash_door_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_sash_action("door");
        }

        void tb_sash_fix_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_sash_action("fix");
        }

        void tb_sash_bar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_sash_action("bar");
        }




        //>>>>> Raum
        void peldetroModalPopup3_InternalButton_Click(object sender, System.EventArgs e)
        {
            ath_elem_profile_action0("profile_infill");
        }

        void tb_infill_thick_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Infill boxes also forward on every validation; "vt" here goes to the infill action
            // and is separate from the "vt" keys of the main and axis groups.
            ath_elem_profile_infill_action("thick");
        }

        void tb_infill_inset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_infill_action("inset");
        }

        void tb_infill_vt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ath_elem_profile_infill_action("vt");
        }




        //-------------------------------------------------------------------------------
        //*** HF_AXIS

        void lb_ax_lst_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every list selection change is forwarded with no running-action guard, unlike
            // lb_cogenial.
            ath_elem_axis_action("ax_lst");
        }

        void chk_colin_equal_CheckedChanged(object sender, System.EventArgs e)
        {
            ath_elem_axis_action("colin_equal");
        }

        void radio_div_mod_Click(object sender, System.EventArgs e)
        {
            // Radio buttons forward on Click, so clicking an already selected option still sends
            // the key again.
            ath_elem_axis_action("div_mod");
        }

        void radio_is_dlo_Click(object sender, System.EventArgs e)
        {
            ath_elem_axis_action("is_dlo");
        }

        void tb_rel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Axis text boxes forward only edited values, as in HF_MAIN.
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_axis_action("rel");
            }
        }

        void tb_abs_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_axis_action("abs");
            }
        }

        void tb_offset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_axis_action("offset");
            }
        }

        void chk_all_equal_CheckedChanged(object sender, System.EventArgs e)
        {
            ath_elem_axis_action("all_equal");
        }

        void tb_b0_2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                // The "_2" suffix appears only in the control name; the key sent is plain "b0",
                // "depth" or "vt", the same spelling the axis action receives from the other
                // controls.
                ath_elem_axis_action("b0");
            }
        }

        void tb_depth_2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_axis_action("depth");
            }
        }

        void tb_vt_2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_axis_action("vt");
            }
        }




        //-------------------------------------------------------------------------------
        //*** HF_ADMIN

        void btn_restore_Click(object sender, System.EventArgs e)
        {
            // All admin buttons share one dispatcher and differ only in the key they pass.
            ath_elem_admin_action("restore");
        }

        void btn_save_Click(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("save");
        }

        void btn_object_Click(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("object");
        }

        void btn_preset_Click(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("preset");
        }

        void btn_preset_rem_Click(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("preset_rem");
        }

        void btn_reset_Click(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("reset");
        }

        void cb_country_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("country");
        }

        void btn_label_edit_Click(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("label_edit");
        }

        void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox) sender).Modified) 
            {
                ath_elem_admin_action("label");
            }
        }

        void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The order box, unlike the label box above it, forwards on every validation whether
            // or not it was edited.
            ath_elem_admin_action("order");
        }

        void txtgen_btn_Click(object sender, System.EventArgs e)
        {
            ath_elem_admin_action("txtgen");
        }




        /// <summary>
        /// Handles the keys "tab_change" and "layer"; for any other key it only reads the
        /// configuration and changes nothing. Returns at once while a defaults refresh is running,
        /// so tab or layer events raised during a refresh are ignored.
        /// </summary>
        void ath_elem_action0(string key)
        {
            if (m_defaults_is_running != false) 
            {
                return;
            }

            DataItem elem_cfg;
            // ATH_ELEM-Cfg holen oder anlegen
            elem_cfg = cfg.cfgGet("*ELEM*");
            // A missing "*ELEM*" entry is replaced by an empty local item so the reads below still
            // work; nothing is written back here.
            if (elem_cfg == null) 
            {
                elem_cfg = new DataItem();
            }

            string mode = "";
            // MODE is read before any branch runs, so the "layer" branch sees the tab stored by
            // the last tab change, not one chosen during this call.
            elem_cfg.get("MODE",ref mode);

            //************************************************
            if (key == "tab_change") 
            {
                // Each tab branch writes MODE first, then runs ath_elem_defaults0 to set which
                // tabs are enabled, then that tab's own defaults methods. If the selected tab
                // matches none of the five, only the zoom below runs.
                if (TabCtrl.SelectedTab == tab_main) 
                {
                    cfg.cfgSet(new object[] {"*ELEM*", "MODE"}, "MAIN");
                    ath_elem_defaults0();
                    ath_elem_main_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_axis) 
                {
                    cfg.cfgSet(new object[] {"*ELEM*", "MODE"}, "AXIS");
                    ath_elem_defaults0();
                    ath_elem_axis_defaults0();
                    ath_elem_axis_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_profile) 
                {
                    cfg.cfgSet(new object[] {"*ELEM*", "MODE"}, "PROFILE");
                    ath_elem_defaults0();
                    ath_elem_profile_defaults0();
                    string pr_mode = "";
                    // PR_MODE picks which profile sub-page is refreshed; any value other than
                    // FRAME, SASH or INFILL runs only the generic profile defaults.
                    cfg.cfgGet(new object[] {"*ELEM*", "PR_MODE"},ref pr_mode);
                    if (pr_mode == "FRAME") 
                    {
                        ath_elem_profile_frame_defaults();
                    }
                    else if (pr_mode == "SASH") 
                    {
                        ath_elem_profile_sash_defaults();
                    }
                    else if (pr_mode == "INFILL") 
                    {
                        ath_elem_profile_infill_defaults();
                    }
                }
                else if (TabCtrl.SelectedTab == tab_param) 
                {
                    cfg.cfgSet(new object[] {"*ELEM*", "MODE"}, "PARAM");
                    ath_elem_defaults0();
                    ath_elem_param_defaults0();
                    ath_elem_param_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_admin) 
                {
                    cfg.cfgSet(new object[] {"*ELEM*", "MODE"}, "ADMIN");
                    ath_elem_defaults0();
                    ath_elem_admin_defaults();
                }
                // Runs after any tab change, so the image is refitted to its extents whichever tab
                // became active.
                displayImage1.zoomExtents();
                return;
            }

            //************************************************
            if (key == "layer") 
            {
                // The pointer opens "*ELEM*" read-write for the layer dialog, and the using block
                // disposes it on every path out, including the early returns.
                using (DtaFilePointer ptr = DtaFilePointer.open(DtaType.SYS_CPL_CFG, DtaFilePointer.kReadWrite, "*ELEM*")) 
                {
                    // A refresh happens only when openDlg returns true. MODE "PROFILE", or any
                    // value not listed, matches no branch, so nothing is refreshed.
                    if (btn_layer.openDlg("ELEM", ptr)) 
                    {
                        if (mode == "MAIN") 
                        {
                            ath_elem_main_defaults();
                            return;
                        }
                        else if (mode == "ADMIN") 
                        {
                            ath_elem_admin_defaults();
                            return;
                        }
                        else if (mode == "PARAM") 
                        {
                            ath_elem_param_defaults();
                            return;
                        }
                        else if (mode == "AXIS")
                        {
                            ath_elem_axis_defaults(); 
                            return;
                        }
                        else if (mode == "")
                        {
                            // With no MODE stored, the refresh goes straight to the image: the
                            // current STACK is looked up in the map that cpl_elem_tree_obj builds
                            // from TREE, and obj is the string stored for that stack, or empty if
                            // the stack is not a key.
                            string[] elem_stack = new string[]{};
                            elem_cfg.get("STACK", ref elem_stack);

                            DataKey elem_tree_key = new DataKey();
                            elem_tree_key.set("TREE");
                            DataItem elem_tree = null;
                            if (elem_cfg != null) 
                            {
                                elem_tree = elem_cfg.get(elem_tree_key);
                            }

                            var elem_tree_map = cpl_elem_tree_obj(elem_tree, new string[]{}, new CplMap_Unsorted<string[], string>());
                            string obj = "";
                            int elem_tree_id = elem_tree_map.IndexOfKey(elem_stack);
                            if (elem_tree_id != -1)
                            {
                                obj = elem_tree_map.Values[elem_tree_id];
                            }

                            int? mark = null;
                            // The MARK entry decides whether ACT carries the stack. In both cases
                            // FIELD gets the stack only when the stack has no object in the tree
                            // map. The same rule is used by the "mark" key in
                            // ath_elem_main_action.
                            cfg.cfgGet(new object[] {"*ELEM*","MARK"},ref mark);
                            DataItem param;
                            if (mark != null) 
                            {
                                param = new DataItem();
                                param.set("ACT", elem_stack);
                                if (obj == "") 
                                {
                                    param.set("FIELD", elem_stack);
                                }
                                // The configuration is read again here, after the layer dialog has
                                // closed, rather than reusing elem_cfg from the start of the
                                // method.
                                cpl_dcl_image_elem(cfg.cfgGet("*ELEM*"),param);
                            }
                            else 
                            {
                                param = new DataItem();
                                if (obj == "") 
                                {
                                    param.set("FIELD",elem_stack);
                                }
                                cpl_dcl_image_elem(cfg.cfgGet("*ELEM*"),param);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Recomputes which tabs are enabled from the current "*ELEM*" selection. It sets
        /// m_defaults_is_running for its whole run, so action methods triggered by these control
        /// changes return without acting.
        /// </summary>
        void ath_elem_defaults0()
        {
            m_defaults_is_running = true;
            string elem_gam = "ELEVATION";

            DataItem elem_cfg;
            elem_cfg = cfg.cfgGet("*ELEM*");
            if (elem_cfg == null) 
            {
                elem_cfg = new DataItem();
            }

            int? view = null;
            elem_cfg.get("VIEW", ref view);

            string mode = "";
            elem_cfg.get("MODE",ref mode);

            DataKey elem_tree_key = new DataKey();
            elem_tree_key.set("TREE");
            DataItem elem_tree = null;
            if (elem_cfg != null) 
            {
                elem_tree = elem_cfg.get(elem_tree_key);
            }
            string[] elem_stack = new string[]{};
            elem_cfg.get("STACK", ref elem_stack);
            var elem_tree_map = cpl_elem_tree_obj(elem_tree, new string[]{}, new CplMap_Unsorted<string[], string>());
            string obj = "";
            int elem_tree_id = elem_tree_map.IndexOfKey(elem_stack);
            if (elem_tree_id != -1)
            {
                obj = elem_tree_map.Values[elem_tree_id];
            }

            // type is the OBJ entry stored under FIELD for the selected object, and stays empty
            // when the stack has no object.
            string type = "";
            if (obj == "") 
            {
                type = "";
            }
            else 
            {
                elem_cfg.get(new object[] {"FIELD",obj,"OBJ"},ref type);
            }

            DataItem axis_cfg = null;

            // Axis definitions are looked up first under "*ATH_ELEM*" for the ELEVATION group and
            // this type. Only when that gives no keys, because it is missing or empty, does the
            // per-field AXIS under "*ELEM*" FIELD obj apply. Example: no AXIS keys for the type
            // but two under FIELD obj AXIS gives two keys, so the axis tab is enabled.
            axis_cfg = cfg.cfgGet(new object[] {"*ATH_ELEM*", elem_gam, type, "AXIS"});
            object[] axis_key_list = new object[]{};
            if (axis_cfg != null) 
            {
                axis_cfg.getKeyList(ref axis_key_list);
            }

            if (axis_key_list.Length == 0) 
            {
                axis_cfg = null;
                axis_cfg = cfg.cfgGet(new object[] {"*ELEM*","FIELD", obj,"AXIS"});
                axis_key_list = new object[]{};
                if (axis_cfg != null) 
                {
                    axis_cfg.getKeyList(ref axis_key_list);
                }
            }


            int parm_edit = 1;
            // parm_edit is tested only if cfgGet found the entry. An explicit PARM_EDIT of 0 for
            // the type disables the parameter tab even when an object is selected.
            if (cfg.cfgGet(new object[] {"*ATH_ELEM*",elem_gam, type, "", "PARM_EDIT"}, ref parm_edit) && parm_edit == 0) 
            {
                tab_param.Enabled = false;
            }
            else 
            {
                // Without that override, the parameter tab is usable exactly when the stack
                // resolves to an object.
                tab_param.Enabled = obj != "";
            }
            // The axis tab is enabled when either lookup above yielded at least one key.
            tab_axis.Enabled = axis_key_list != null && axis_key_list.Length != 0;
            m_defaults_is_running = false;
        }


        /// <summary>
        /// Builds the selection context (stack, object, type and the field choice list) and then
        /// handles one main-tab key. Nearly every branch writes to the "*ELEM*" configuration and
        /// ends with ath_elem_main_defaults to repaint the tab. It returns at once while defaults
        /// are running.
        /// </summary>
        void ath_elem_main_action(string key)
        {
            if (m_defaults_is_running != false) 
            {
                return;
            }
            string elem_gam = "ELEVATION";



            DataItem elem_cfg;
            // ATH_ELEM-Cfg holen oder anlegen
            elem_cfg = cfg.cfgGet("*ELEM*");
            if (elem_cfg == null) 
            {
                elem_cfg = new DataItem();
            }

            // FRM_LST and FLD_LST hold the field types that can be offered; the block below picks
            // and adjusts one of them.
            string[] elem_frm_lst = new string[]{};
            elem_cfg.get("FRM_LST", ref elem_frm_lst);

            string[] elem_fld_lst = new string[]{};
            elem_cfg.get("FLD_LST", ref elem_fld_lst);

            DataKey elem_tree_key = new DataKey();
            elem_tree_key.set("TREE");
            DataItem elem_tree = null;
            if (elem_cfg != null) 
            {
                elem_tree = elem_cfg.get(elem_tree_key);
            }

            string[] elem_stack = new string[]{};
            elem_cfg.get("STACK", ref elem_stack);

            int? view = null;
            elem_cfg.get("VIEW", ref view);

            var elem_tree_map = cpl_elem_tree_obj(elem_tree, new string[]{}, new CplMap_Unsorted<string[], string>());
            string obj = "";
            int elem_tree_id = elem_tree_map.IndexOfKey(elem_stack);
            if (elem_tree_id != -1)
            {
                obj = elem_tree_map.Values[elem_tree_id];
            }

            // elem_fld_lst must end up in the same order as the items of cb_field, because the
            // "field" branch resolves cb_field.SelectedIndex against it. With no object, a blank
            // entry is put in front of FLD_LST.
            string type = "";
            if (obj.Length == 0) 
            {
                type = "";
                elem_fld_lst = CplArray.InsertAt(elem_fld_lst, 0, "");
            }
            else if (obj == cpl.lst_key(elem_stack, "\\")) 
            {
                elem_cfg.get(new object[] {"FIELD",obj,"OBJ"},ref type);
                string elem_type = "";
                cfg.cfgGet(new object[] {"*ATH_ELEM*", elem_gam, type, "", "TYPE"},ref elem_type);
                elem_fld_lst = elem_type == "FRAME" ? elem_frm_lst : elem_fld_lst;
                if (elem_type != "FRAME") 
                {
                    elem_fld_lst = CplArray.InsertAt(elem_fld_lst, 0, "");
                }
                if (CplArray.IndexOf(elem_fld_lst, type) == -1) 
                {
                    elem_fld_lst = new string[] {type};
                }
            }
            else 
            {
                // Other objects get no blank for non-frame types here. The blank is added only
                // when the stack has more than one level and more than one choice remains.
                // Example: stack of two levels, FLD_LST ["P","Q"], type "P" gives ["","P","Q"];
                // type "R" gives ["R"] and no blank.
                elem_cfg.get(new object[] {"FIELD",obj,"OBJ"},ref type);
                string elem_type = "";
                cfg.cfgGet(new object[] {"*ATH_ELEM*", elem_gam, type, "", "TYPE"},ref elem_type);
                elem_fld_lst = elem_type == "FRAME" ? elem_frm_lst : elem_fld_lst;
                if (CplArray.IndexOf(elem_fld_lst, type) == -1) 
                {
                    elem_fld_lst = new string[] {type};
                }
                if (elem_stack.Length > 1 && elem_fld_lst.Length > 1) 
                {
                    elem_fld_lst = CplArray.InsertAt(elem_fld_lst, 0, "");
                }
            }

            var variant_cfg = cpl_elem_variants(type);



            if (key == "weather") 
            {
                // "weather" and "room" differ only in the VIEW value stored, 0 or 1, which is also
                // given to cpl_elem_tree_set with an empty stack.
                cfg.cfgSet(new object[] {"*ELEM*","VIEW"},0);
                cpl_elem_tree_set(new string[]{}, 0);
                ath_elem_main_defaults();
            }
            else if (key == "room") 
            {
                cfg.cfgSet(new object[] {"*ELEM*","VIEW"},1);
                cpl_elem_tree_set(new string[]{}, 1);
                ath_elem_main_defaults();
            }
            else if (key == "obj") 
            {
                int? lb_index = null;
                lb_index = new int?(lb_obj.SelectedIndex);
                string[] lb_array = new string[]{};
                // The list index is used directly as an index into elem_tree_map keys, so lb_obj
                // must list the map's entries in map order.
                lb_array = elem_tree_map.Keys[lb_index.Value];
                // The new stack is stored only when it is non-empty and differs from the current
                // one, so picking the current entry again starts no refresh.
                if (lb_index != null && lb_array.Length > 0 && CplArray.Equals(elem_stack, lb_array) != true) 
                {
                    cfg.cfgSet(new object[] {"*ELEM*","STACK"},lb_array);
                    ath_elem_main_defaults();
                }
            }

            else if (key == "is_frame") 
            {
                int? flag = null;
                // A cleared box stores 0. A checked box passes null rather than 1 to
                // cpl_elem_field_set.
                if (!chk_is_frame.Checked) 
                {
                    flag = new int?(0);
                }
                cpl_elem_field_set(elem_stack,new string[] {"IS_FRAME"},flag);
                ath_elem_main_defaults();
            }

            else if (key == "is_symbol") 
            {
                int? flag = null;
                if (!chk_is_symbol.Checked) 
                {
                    flag = new int?(0);
                }
                cpl_elem_field_set(elem_stack,new string[] {"IS_SYMBOL"},flag);
                ath_elem_main_defaults();
            }
            else if (key == "mark") 
            {
                if (chk_mark.Checked) 
                {
                    // Checking stores MARK 1 and sends the current stack as ACT. Clearing stores
                    // null and leaves ACT out. FIELD is added in both cases only when the stack
                    // has no object.
                    cfg.cfgSet(new object[] {"*ELEM*","MARK"},1);
                    DataItem param = new DataItem();
                    param.set("ACT", elem_stack);
                    if (obj == "") 
                    {
                        param.set("FIELD",elem_stack);
                    }
                    cpl_dcl_image_elem(cfg.cfgGet("*ELEM*"),param);
                }
                else 
                {
                    cfg.cfgSet(new object[] {"*ELEM*","MARK"}, null);
                    DataItem param = new DataItem();
                    if (obj == "") 
                    {
                        param.set("FIELD",elem_stack);
                    }
                    cpl_dcl_image_elem(cfg.cfgGet("*ELEM*"),param);
                }
            }

            // Feld einstellen
            else if (key == "field") 
            {
                int? cb_index = null;
                cb_index = new int?(cb_field.SelectedIndex);
                string cb = "";
                // An index outside elem_fld_lst leaves cb empty. Example: list ["","P","Q"] and
                // index 2 give "Q".
                if (cb_index != null && elem_fld_lst != null && elem_fld_lst.Length > cb_index.Value) 
                {
                    cb = elem_fld_lst[cb_index.Value];
                }
                // The field is set up again only when the choice differs from both the current
                // type and the object. With type "P", choosing "Q" calls
                // cpl_elem_init_field(stack, "Q", "", "").
                if (cb != type && cb != obj) 
                {
                    cpl_elem_init_field(elem_stack, cb, "", "");
                    ath_elem_main_defaults();
                }
            }

            // Variante einstellen
            else if (key == "variant") 
            {
                int? cb_index = null;
                cb_index = new int?(cb_variant.SelectedIndex);
                object[] variant_array = new object[]{};
                if (variant_cfg != null) 
                {
                    variant_cfg.getKeyList(ref variant_array);
                }
                // The blank key is removed before indexing, so cb_variant index 0 maps to the
                // first non-blank variant key.
                variant_array = CplArray.Remove(variant_array, "");
                string cb = "";
                if (cb_index != null && variant_array.Length > cb_index.Value) 
                {
                    cb = (string) variant_array[cb_index.Value];
                }
                string elem_variant = "";
                cfg.cfgGet(new object[] {"*ELEM*","FIELD", obj, "VARIANT"},ref elem_variant);
                // Nothing is written when the chosen variant equals the VARIANT already stored for
                // this object.
                if (cb != elem_variant) 
                {
                    // Bei simplen Elem direkt die Variante übergeben ...
                    if (obj == cpl.lst_key(elem_stack, "\\")) 
                    {
                        cpl_elem_init_field(elem_stack, type, cb, "");
                        ath_elem_main_defaults();
                    }
                    // ... bei zusammengesetztem Elem die Views setzen
                    else if (obj == cpl.lst_key(elem_stack, "\\")+view) 
                    {
                        string[] assoc_views = cpl_elem_field_view_assoc(elem_stack,obj);
                        foreach  (string assoc_view in assoc_views)
                        {
                            // Each associated entry ends in a one-character view, and the rest,
                            // split on backslashes, is the field stack. Example: "A\B1" gives the
                            // stack ["A","B"] and view "1".
                            string[] field_stack = assoc_view.Substring(0,assoc_view.Length-1).Split("\\".ToCharArray());
                            string field_view = assoc_view.Substring(assoc_view.Length-1);
                            cpl_elem_init_field(field_stack,type,cb,field_view);
                        }
                        // Variante auch in die eigentliche View schreiben.
                        cpl_elem_init_field(elem_stack,type,cb,view.ToString());
                        // The tree is updated for the view only when VIEW is stored.
                        if (view != null) 
                        {
                            cpl_elem_tree_set(new string[]{},view.Value);
                        }
                        ath_elem_main_defaults();
                    }
                }
            }

            // *** Felder-Dlg ***
            else 
            {
                if (key == "fld_g") 
                {
                    // "fld_g", "fld_h" and "fld_v" write one letter, G, H or V, into all five CUT
                    // entries (CUT, TL, TR, BL, BR) of the current stack.
                    string[] assoc_views = new string[]{"CUT","TL","TR","BL","BR"};
                    CplArray.Each(assoc_views, (i) =>
                     {
                        cpl_elem_field_set(elem_stack,new string[] {"CUT", i}, "G");
                        });
                    ath_elem_main_defaults();
                }
                else if (key == "fld_h") 
                {
                    string[] assoc_views = new string[]{"CUT","TL","TR","BL","BR"};
                    CplArray.Each(assoc_views, (i) =>
                     {
                        cpl_elem_field_set(elem_stack,new string[] {"CUT", i},"H");
                        });
                    ath_elem_main_defaults();
                }
                else if (key == "fld_v") 
                {
                    string[] assoc_views = new string[]{"CUT","TL","TR","BL","BR"};
                    CplArray.Each(assoc_views, (i) =>
                     {
                        cpl_elem_field_set(elem_stack,new string[] {"CUT", i},"V");
                        });
                    ath_elem_main_defaults();
                }
                else if (key == "fld_cut") 
                {
                    // PARM is set to FIELD before ElemCutDlg opens.
                    cfg.cfgSet(new object[] {"*ELEM*","PARM"},"FIELD");
                    var dlg_cut = new ElemCutDlg();
                    dlg_cut.ShowDialog();
                    // An m_ret of 1 means the dialog's result is kept. Any other result writes
                    // back the "*ELEM*" item read at the start of this method, replacing whatever
                    // is stored there now.
                    if (dlg_cut.m_ret == 1) 
                    {
                        DataItem ptr2 = cpl_elem_field_data(obj);
                        DataItem ptr = null;
                        DataKey data_key = new DataKey();
	                    data_key.set("CUT");
	                    if (ptr2 != null) 
	                    {
	                        ptr = ptr2.get(data_key);
	                    }
                        if (ptr != null) 
                        {
                            // The combined CUT entry is cleared first. It is written again from
                            // the TL value only when cpl_elem_cut_equal reports true for the CUT
                            // data and a TL value can be read.
                            ptr.set("CUT", null);
                            if (cpl_elem_cut_equal(ptr)) 
                            {
                                string x = "";
                                if (ptr2.get(new object[] {"CUT", "TL"}, ref x)) 
                                {
	                                cpl_elem_field_set(elem_stack, new string[] {"CUT", "CUT"}, x);
	                            }
	                        }
                        }
                        ath_elem_main_defaults();
                    }
                    else 
                    {
                        cfg.cfgSet("*ELEM*", elem_cfg);
                    }
                }
                else if (key == "img")
                {
                    // The clicked screen point is turned into a model point and matched to a field
                    // under the current stack. If that finds nothing and the stack has more than
                    // one level, the search is repeated one level higher.
                    Point3d pos = displayImage1.GetPoint(m_clickedPoint);
                    string[] field_stack = new string[]{};
                    Vertex3ArrayEx corners = new Vertex3ArrayEx();
                    if (Cpl_Net.Main.elemCalcGet(ref corners)) 
                    {
                        field_stack = cpl_elem_img_get_field(corners,pos,elem_stack);
                    }
                    if (field_stack.Length == 0 && elem_stack != null && elem_stack.Length > 1 && Cpl_Net.Main.elemCalcGet(ref corners)) 
                    {
                        field_stack = cpl_elem_img_get_field(corners,pos,CplArray.RemoveAt(elem_stack,elem_stack.Length-1));
                    }
                    if (field_stack.Length > 0) 
                    {
                        int elem_tree_id0 = elem_tree_map.IndexOfKey(field_stack);
                        // Trailing levels are removed until the stack is a key of elem_tree_map.
                        // Example: ["A","B","C"] is not a key but ["A","B"] is, so ["A","B"] is
                        // stored. If no prefix matches, the loop stops at an empty stack, and that
                        // empty stack is stored.
                        while (elem_tree_id0 == -1 && field_stack.Length > 0) 
                        {
                            field_stack = CplArray.RemoveAt(field_stack,field_stack.Length-1);
                            elem_tree_id0 = elem_tree_map.IndexOfKey(field_stack);
                        }
                        cfg.cfgSet(new object[] {"*ELEM*","STACK"},field_stack);
                        ath_elem_main_defaults();
                    }
                }
            }
        }
#endregion
    }
}
