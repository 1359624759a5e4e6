/*
 * Forwards the front dialog's control events to keyed action dispatchers, and refreshes the dialog
 * when the user switches tabs. Almost every handler passes a fixed string key to one dispatcher
 * per area: transom distances, fields, the setting groups (calc, draw, dim, ldr) or admin. Text
 * boxes forward their key only from Validating, and only when their Modified flag is set. On a tab
 * switch, the chosen tab is written to the "*FRONT*" "MODE" config, the object label is rebuilt,
 * and the sub-mode stored in config picks which popup to expand. In the main tab's dispatcher,
 * each sub-mode key toggles the single "MAIN_MODE" config value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge {
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Called when a row of the transom distance grid becomes current. It stores which transom
        /// is active, then runs the "dist_lst_dist" action.
        /// </summary>
        private void dgv_dist_lst_dist2_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // While the distance defaults are refilling the grid, row changes come from code and
            // not from the user, so they must not overwrite the active transom.
            if (m_dist_defaults_is_running) {
                return;
            }
            // The grid lists transoms in reverse, so the row index is mirrored. With RowCount 5,
            // row 0 gives nbr 4 and row 4 gives nbr 0.
            int nbr =  ((CplDataGridView)sender).RowCount - 1 - e.RowIndex;
            // The index is stored in config as a one-element int array under "*FRONT*" "TRANSOM"
            // "ACT", ahead of the action that follows.
            Cpl_Net.Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT"}, new int [] { nbr });
            // The flag is raised only for the length of the action call. Code reached from the
            // action can see from it that the change came from row selection.
            m_dist_lst_is_running = true;
            ath_front_transom_action("dist_lst_dist");
            m_dist_lst_is_running = false;
        }

        /// <summary>
        /// After any cell edit in the distance grid, the whole "dist_dist" action runs. The edited
        /// cell is not passed along.
        /// </summary>
        private void dgv_dist_lst_dist2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ath_front_transom_action("dist_dist");
        }

        /// <summary>
        /// Double-clicks outside the third column (index 2) are ignored.
        /// </summary>
        private void dgv_dist_lst_dist2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgv_dist_lst_dist2.CurrentCellAddress.X == 2) {
                // m_trigger records where the lock request came from. The context-menu entry below
                // sends the same "is_lock" key with "CONTEXT_MENU" instead.
                m_trigger = "DBL_CLICK";
                ath_front_transom_action("is_lock");
            }
        }

        private void context_dist2_is_lock_Click(object sender, EventArgs e)
        {
            m_trigger = "CONTEXT_MENU";
            ath_front_transom_action("is_lock");
        }

        /// <summary>
        /// Each context menu entry for the distance grid maps to one transom action key, and no
        /// arguments go with it.
        /// </summary>
        private void context_dist2_dist_pick_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("dist_pick_dist");
        }

        private void context_dist2_axis_add_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("axis_add_dist");
        }

        private void context_dist2_equal_all_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("equal_all_dist");
        }

        private void context_dist2_unlock_all_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("unlock_all");
        }

        /// <summary>
        /// The field popup's inner button sends "field_mode", while its check box sends "is_field".
        /// The knewall (Check7) and headwall (Check6) popups further down follow the same pairing.
        /// </summary>
        private void peldetroModalPopup_Check5_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("field_mode");
        }

        private void peldetroModalPopup_Check5_InternalCheckBox_Clicked(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_field");
        }

        /// <summary>
        /// Validating fires when focus leaves the box. Modified limits forwarding to text the user
        /// actually changed, so leaving an untouched box sends nothing.
        /// </summary>
        private void tb_hor_field_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_field_action("hor_field");
            }
        }

        private void tb_ver_field_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_field_action("ver_field");
            }
        }

        /// <summary>
        /// Each field check box forwards its own key on every Checked change. That includes changes
        /// made from code, since no guard flag is checked here.
        /// </summary>
        private void chk_is_head_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_head");
        }

        private void chk_is_sill_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_sill");
        }

        private void chk_is_extend_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_extend");
        }

        private void chk_is_extend_full_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_extend_full");
        }

        private void chk_is_transom_cont_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_transom_cont");
        }

        private void chk_is_infill_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_infill");
        }

        /// <summary>
        /// Both picking a list item and leaving the combo box send "infill_txt", so one edit can
        /// reach the field action twice.
        /// </summary>
        private void cb_infill_txt_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("infill_txt");
        }

        /// <summary>
        /// Unlike the text boxes, this Validating handler has no Modified check. It forwards on
        /// every focus loss.
        /// </summary>
        private void cb_infill_txt_Validating(object sender, CancelEventArgs e)
        {
            peldetro_front_field_action("infill_txt");
        }

        /// <summary>
        /// Return is turned into a Tab keystroke. Focus then moves on, so Validating fires and
        /// commits the typed infill text.
        /// </summary>
        private void cb_infill_txt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) {
                // Marking the key handled stops the combo box from processing Return itself.
                e.Handled = true;
                SendKeys.Send("\t");
            }
        }

        private void chk_is_frame_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_frame");
        }

        private void btn_frame_edit_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("frame_edit");
        }

        private void btn_multiple_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("multiple");
        }

        /// <summary>
        /// The field, knewall and headwall remove buttons all send the same "rem" key. Nothing here
        /// tells the field action which button was pressed.
        /// </summary>
        private void btn_rem_field_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("rem");
        }

        private void btn_rem_group_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("rem_group");
        }

        private void peldetroModalPopup_Check7_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("knewall_mode");
        }

        private void peldetroModalPopup_Check7_InternalCheckBox_Clicked(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_knewall");
        }

        private void tb_hor_knewall_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_field_action("hor_knewall");
            }
        }

        private void tb_ver_knewall_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_field_action("ver_knewall");
            }
        }

        private void btn_rem_knewall_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("rem");
        }

        private void peldetroModalPopup_Check6_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("headwall_mode");
        }

        private void peldetroModalPopup_Check6_InternalCheckBox_Clicked(object sender, EventArgs e)
        {
            peldetro_front_field_action("is_headwall");
        }

        private void tb_hor_headwall_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_field_action("hor_headwall");
            }
        }

        private void tb_ver_headwall_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_field_action("ver_headwall");
            }
        }

        private void btn_rem_headwall_Click(object sender, EventArgs e)
        {
            peldetro_front_field_action("rem");
        }

        /// <summary>
        /// The dx box forwards under the key "clamp" and not under its own name.
        /// </summary>
        private void tb_dx_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_action0("clamp");
            }
        }

        private void tb_cover_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_action0("cover");
            }
        }

        /// <summary>
        /// The top-level setting switches and the popup buttons for calc, draw, dim and ldr all go
        /// to peldetro_front_setting_action0.
        /// </summary>
        private void chk_is_ssglazing_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_action0("is_ssglazing");
        }

        private void peldetroModalPopup6_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_action0("calc");
        }

        private void peldetroModalPopup3_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_action0("draw");
        }

        private void peldetroModalPopup_Check4_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_action0("dim");
        }

        private void peldetroModalPopup_Check3_InternalButton_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_action0("ldr");
        }

        /// <summary>
        /// Radio buttons use Click rather than CheckedChanged. Setting Checked from code while
        /// defaults are filled in does not raise Click, so only user choices are forwarded.
        /// </summary>
        private void radio_is_mullion_dlo_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_calc_action("is_mullion_dlo");
        }

        private void radio_is_mullion_dist_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_calc_action("is_mullion_dist");
        }

        private void radio_is_transom_dlo_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_calc_action("is_transom_dlo");
        }

        private void radio_is_transom_dist_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_calc_action("is_transom_dist");
        }

        /// <summary>
        /// Draw options, layer, and the mullion and transom type, equal and splice controls all go
        /// to the draw dispatcher.
        /// </summary>
        private void chk_is_axis_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("is_axis");
        }

        private void chk_is_profil_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("is_profil");
        }

        private void chk_is_field_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("is_field");
        }

        private void chk_is_symbol_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("is_symbol");
        }

        private void chk_is_rough_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("is_rough");
        }

        private void chk_is_profil_hide_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("is_profil_hide");
        }

        private void btn_layer_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("layer");
        }

        private void gb_transom_type2_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("transom_type");
        }

        private void chk_transom_equal2_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("transom_equal");
        }

        /// <summary>
        /// Splice lengths follow the same Modified rule as the other text boxes.
        /// </summary>
        private void tb_transom_splice2_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_draw_action("transom_splice");
            }
        }

        private void cb_mullion_type2_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("mullion_type");
        }

        private void chk_mullion_equal2_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_draw_action("mullion_equal");
        }

        private void tb_mullion_splice2_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_draw_action("mullion_splice");
            }
        }

        /// <summary>
        /// Checking the dim popup's own check box goes to the general setting dispatcher as
        /// "is_dim". The individual dimension options below go to the dim dispatcher.
        /// </summary>
        private void peldetroModalPopup_Check4_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_action0("is_dim");
        }

        /// <summary>
        /// Each dimension kind (axis, width, dlo, ro, frame, axro) has up to four controls: an
        /// on/off box "dim_*", a style toggle "is_style_*", a style list "style_*" and a suffix box
        /// "suff_*".
        /// </summary>
        private void chk_dim_axis_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("dim_axis");
        }

        private void chk_is_style_axis_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("is_style_axis");
        }

        private void cb_style_axis_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("style_axis");
        }

        private void chk_dim_width_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("dim_width");
        }

        private void chk_is_style_width_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("is_style_width");
        }

        private void cb_style_width_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("style_width");
        }

        private void chk_dim_dlo_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("dim_dlo");
        }

        private void chk_is_style_dlo_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("is_style_dlo");
        }

        private void cb_style_dlo_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("style_dlo");
        }

        /// <summary>
        /// Suffix boxes forward only user-modified text on focus loss.
        /// </summary>
        private void tb_suff_axis_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_dim_action("suff_axis");
            }
        }

        private void tb_suff_width_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_dim_action("suff_width");
            }
        }

        private void tb_suff_dlo_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_dim_action("suff_dlo");
            }
        }

        private void chk_dim_ro_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("dim_ro");
        }

        private void chk_is_style_ro_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("is_style_ro");
        }

        private void cb_style_ro_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("style_ro");
        }

        private void tb_suff_ro_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_dim_action("suff_ro");
            }
        }

        private void chk_dim_frame_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("dim_frame");
        }

        private void chk_is_style_frame_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("is_style_frame");
        }

        private void cb_style_frame_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("style_frame");
        }

        private void tb_suff_frame_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_dim_action("suff_frame");
            }
        }

        private void chk_dim_axro_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("dim_axro");
        }

        private void chk_is_style_axro_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("is_style_axro");
        }

        private void cb_style_axro_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("style_axro");
        }

        private void tb_suff_axro_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_dim_action("suff_axro");
            }
        }

        private void btn_dim_prop_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_dim_action("dim_prop");
        }

        /// <summary>
        /// As with "is_dim", the leader popup's check box goes to the general setting dispatcher,
        /// and the leader options go to the ldr dispatcher.
        /// </summary>
        private void peldetroModalPopup_Check3_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_action0("is_ldr");
        }

        private void tb_tag_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_setting_ldr_action("tag");
            }
        }

        /// <summary>
        /// The infill and elev radios use Click, so only user choices reach the leader dispatcher.
        /// </summary>
        private void radio_infill_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_ldr_action("infill");
        }

        private void radio_elev_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_ldr_action("elev");
        }

        private void chk_ldr_panel_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_ldr_action("ldr_panel");
        }

        private void chk_ldr_splice_CheckedChanged(object sender, EventArgs e)
        {
            peldetro_front_setting_ldr_action("ldr_splice");
        }

        private void btn_ldr_panel_edit_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_ldr_action("ldr_panel_edit");
        }

        private void btn_ldr_splice_edit_Click(object sender, EventArgs e)
        {
            peldetro_front_setting_ldr_action("ldr_splice_edit");
        }

        /// <summary>
        /// Admin buttons, the country list and the label box all go to peldetro_front_admin_action
        /// with one key each.
        /// </summary>
        private void btn_restore_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("restore");
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("save");
        }

        private void btn_object_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("object");
        }

        private void btn_preset_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("preset");
        }

        private void btn_preset_rem_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("preset_rem");
        }

        private void btn_reset_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("reset");
        }

        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            peldetro_front_admin_action("country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("label_edit");
        }

        /// <summary>
        /// The label box forwards "label" only after a user edit, while the "label_edit" button
        /// forwards unconditionally.
        /// </summary>
        private void tb_label_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                peldetro_front_admin_action("label");
            }
        }

        private void orderBtn_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("order");
        }

        private void txtgen_btn_Click(object sender, EventArgs e)
        {
            peldetro_front_admin_action("txtgen");
        }

        /// <summary>
        /// Runs on every tab change. It records the tab in config and rebuilds the controls and
        /// preview for that tab.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cpl_Net.Ename enm = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer subObj = new Cpl_Net.DtaFilePointer();
            // The FRONT object is opened read-write only when editObj finds one. Otherwise subObj
            // stays a default-constructed pointer, and that pointer is still used and closed
            // below.
            if (Cpl_Net.Main.editObj(ref enm, "FRONT")) {
                subObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.OBJ, Cpl_Net.DtaFilePointer.kReadWrite, enm, null);
            }
            // MAIN_MODE is read before any defaults run. It decides whether the main tab shows the
            // plain preview or reopens one sub-mode popup.
            string main_mode = "";
            Cpl_Net.Main.cfgGet(new object[]{ "*FRONT*", "MAIN_MODE" }, ref main_mode);
            string mode = "";
            Cpl_Net.Main.cfgGet(new object[]{ "*FRONT*", "MODE" }, ref mode);
            // The new index is stored before any branch runs, whichever tab was chosen.
            m_lastSel = TabCtrl.SelectedIndex;
            // In each branch, MODE is written before the defaults calls, so anything they read
            // from MODE already reflects the new tab.
            if (TabCtrl.SelectedTab == tab_main) {
                Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MODE" }, "MAIN");
                ath_front_defaults0();
                ath_front_main_defaults0();
                // An empty sub-mode draws the preview from the whole "*FRONT*" config. A known
                // sub-mode instead expands its popup. An unrecognised value does neither, and only
                // the zoom below happens.
                if (main_mode == "") {
                    cpl_dcl_image_front1(subObj, Cpl_Net.Main.cfgGet("*FRONT*"));
                } else if (main_mode == "ROUGH") {
                    ath_front_main_rough_defaults();
                    athModalPopup2.Expand();
                } else if (main_mode == "DIV") {
                    peldetro_front_main_div_defaults();
                    athModalPopup1.Expand();
                } else if (main_mode == "GAP") {
                    ath_front_main_gap_defaults();
                    athModalPopup_Check1.Expand();
                } else if (main_mode == "RECEPTOR") {
                    ath_front_main_receptor_defaults();
                    peldetroModalPopup_Check8.Expand();
                } else if (main_mode == "SPLICE") {
                    ath_front_main_splice_defaults();
                    peldetroModalPopup_Check2.Expand();
                }
                // Zooming to extents after the refill fits the preview to whatever the branch
                // drew.
                displayImage1.zoomExtents();
            } else if (TabCtrl.SelectedTab == tab_mullion) {
                Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MODE" }, "MULLION");
                ath_front_defaults0();
                ath_front_mullion_defaults();
                displayImage1.zoomExtents();
            } else if (TabCtrl.SelectedTab == tab_transom) {
                Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MODE" }, "TRANSOM");
                ath_front_defaults0();
                ath_front_transom_defaults();
                displayImage1.zoomExtents();
            } else if (TabCtrl.SelectedTab == tab_field) {
                Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MODE" }, "FIELD");
                ath_front_defaults0();
                ath_front_field_defaults();
                string field_mode = "";
                Cpl_Net.Main.cfgGet(new object[]{ "*FRONT*", "FIELD_CLASS" }, ref field_mode);
                if (field_mode == "") {
                    cpl_dcl_image_front1(subObj, Cpl_Net.Main.cfgGet("*FRONT*"));
                } else if (field_mode == "FIELD") {
                    ath_front_field_defaults();
                    athModalPopup_Check5.Expand();
                } else if (field_mode == "KNEWALL") {
                    ath_front_field_defaults();
                    athModalPopup_Check7.Expand();
                } else if (field_mode == "HEADWALL") {
                    ath_front_field_defaults();
                    athModalPopup_Check6.Expand();
                }
                displayImage1.zoomExtents();
            } else if (TabCtrl.SelectedTab == tab_setting) {
                Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MODE" }, "SETTING");
                ath_front_defaults0();
                ath_front_setting_defaults0();
                string setting_mode = "";
                Cpl_Net.Main.cfgGet(new object[]{ "*FRONT*", "SETTING_MODE" }, ref setting_mode);
                if (setting_mode == "") {
                    cpl_dcl_image_front1(subObj, Cpl_Net.Main.cfgGet("*FRONT*"));
                } else if (setting_mode == "CALC") {
                    ath_front_setting_calc_defaults();
                    athModalPopup6.Expand();
                } else if (setting_mode == "DRAW") {
                    ath_front_setting_draw_defaults();
                    athModalPopup3.Expand();
                } else if (setting_mode == "DIM") {
                    ath_front_setting_dim_defaults();
                    athModalPopup_Check4.Expand();
                } else if (setting_mode == "LDR") {
                    ath_front_setting_ldr_defaults();
                    athModalPopup_Check3.Expand();
                }
                displayImage1.zoomExtents();
            } else if (TabCtrl.SelectedTab == tab_admin) {
                Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MODE" }, "ADMIN");
                ath_front_defaults0();
                ath_front_admin_defaults();
                displayImage1.zoomExtents();
            }
            // The pointer is closed on every path, including when no branch matched or no object
            // was opened.
            Cpl_Net.DtaFilePointer.close(ref subObj);
        }

        /// <summary>
        /// Rebuilds the object label shown on every tab. Tab changes and each main-tab action call
        /// it before their tab-specific defaults.
        /// </summary>
        private void ath_front_defaults0()
        {
            // This flag is true only while the label is being refreshed.
            // peldetro_front_main_action0 checks it to ignore events raised by the refresh.
            m_defaults_is_running = true;
            // This method opens and closes its own pointer to the FRONT object, separate from any
            // pointer its caller holds open.
            Cpl_Net.Ename enm = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer subObj = new Cpl_Net.DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref enm, "FRONT")) {
                subObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.OBJ, Cpl_Net.DtaFilePointer.kReadWrite, enm, null);
            }
            // objLabelHeader builds the text from the opened object's data.
            lbl_obj_label.Text = Cpl_Net.Main.objLabelHeader(subObj.get(""));
            Cpl_Net.DtaFilePointer.close(ref subObj);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Dispatcher for the main tab. Mode keys ("rough", "div", "gap", "receptor", "splice")
        /// toggle MAIN_MODE, and "is_*" keys switch a feature on or off, clearing its stored values
        /// when switched off.
        /// </summary>
        private void peldetro_front_main_action0(string key)
        {
            // While ath_front_defaults0 refills controls, their change events land here.
            // Returning early keeps a refill from being taken as a user edit.
            if (m_defaults_is_running) {
                return;
            }
            // The guard returns before the object is opened, so an early exit leaves nothing to
            // close.
            Cpl_Net.Ename enm = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer subObj = new Cpl_Net.DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref enm, "FRONT")) {
                subObj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.OBJ, Cpl_Net.DtaFilePointer.kReadWrite, enm, null);
            }
            string main_mode = "";
            Cpl_Net.Main.cfgGet(new object[]{ "*FRONT*", "MAIN_MODE" }, ref main_mode);
            // Toggle rule for every mode key: a different or empty mode is replaced by the key's
            // mode, and the active mode is cleared to null. With MAIN_MODE "DIV", the key "div"
            // clears it and the key "gap" switches it to "GAP", so at most one sub-mode is active.
            if (key == "rough")
            {
                if (main_mode != "ROUGH") {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "ROUGH");
                } else {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                }
                // After the mode changes, the label, the main defaults and the sub-mode's own
                // defaults are refilled in that order.
                ath_front_defaults0();
                ath_front_main_defaults0();
                ath_front_main_rough_defaults();
            }
            else if (key == "div")
            {
                if (main_mode != "DIV") {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "DIV");
                } else {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_main_defaults0();
                peldetro_front_main_div_defaults();
            }
            else if (key == "gap")
            {
                if (main_mode != "GAP") {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "GAP");
                } else {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_main_defaults0();
                ath_front_main_gap_defaults();
            }
            else if (key == "is_gap")
            {
                // Checking "gap" while another mode is active switches to GAP. If GAP is already
                // the mode, the check box is unchecked again.
                if (athModalPopup_Check1.InternalCheckBox.Checked) {
                    if (main_mode != "GAP") {
                        Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "GAP");
                    } else {
                        this.athModalPopup_Check1.InternalCheckBox.Checked = false;
                    }
                } else {
                    subObj.lobjSet(new object[]{ "GAP", "HEAD"}, 0.0);
                    subObj.lobjSet(new object[]{ "GAP", "SILL"}, 0.0);
                    subObj.lobjSet(new object[]{ "GAP", "LEFT"}, 0.0);
                    subObj.lobjSet(new object[]{ "GAP", "RIGHT"}, 0.0);
                    subObj.lobjSet(new object[]{ "GAP", "EQUAL"}, 1);
                    if (main_mode == "GAP") {
                        Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                    }
                    cpl_front_recalc(subObj);
                }
                ath_front_defaults0();
                ath_front_main_defaults0();
                ath_front_main_gap_defaults();
            }
            else if (key == "receptor")
            {
                if (main_mode != "RECEPTOR") {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "RECEPTOR");
                } else {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_main_defaults0();
                ath_front_main_receptor_defaults();
            }
            else if (key == "is_receptor")
            {
                bool h_res = false;
                bool s_res = false;
                bool l_res = false;
                bool r_res = false;
                // Receptor counts for the four sides are read as booleans. Any true value means
                // receptors exist.
                subObj.lobjGet(new string []{ "RECEPTOR", "HEAD", "NBR" }, ref h_res);
                subObj.lobjGet(new string []{ "RECEPTOR", "SILL", "NBR" }, ref s_res);
                subObj.lobjGet(new string []{ "RECEPTOR", "LEFT", "NBR" }, ref l_res);
                subObj.lobjGet(new string []{ "RECEPTOR", "RIGHT", "NBR" }, ref r_res);
                // Nothing happens unless the stored state disagrees with the check box. For
                // example, all counts false with the box checked proceeds, while all false with
                // the box unchecked returns without a refresh.
                if ((h_res || s_res || l_res || r_res) != peldetroModalPopup_Check8.InternalCheckBox.Checked) {
                    if (peldetroModalPopup_Check8.InternalCheckBox.Checked) {
                        if (main_mode != "RECEPTOR") {
                            Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "RECEPTOR");
                        } else {
                            peldetroModalPopup_Check8.InternalCheckBox.Checked = false;
                        }
                    } else {
                        // Unchecking passes zero distances for all four sides to
                        // cpl_front_chk_receptor while the NBR counts still hold their old values.
                        // The counts are zeroed only after that call.
                        CplMap<string, double> rec_dst = new CplMap<string, double>{
                            ["HEAD"] = 0.0,
                            ["SILL"] = 0.0,
                            ["LEFT"] = 0.0,
                            ["RIGHT"] = 0.0,
                        };
                        cpl_front_chk_receptor(subObj, rec_dst, false);
                        subObj.lobjSet(new string []{ "RECEPTOR", "HEAD", "NBR" }, 0);
                        subObj.lobjSet(new string []{ "RECEPTOR", "SILL", "NBR" }, 0);
                        subObj.lobjSet(new string []{ "RECEPTOR", "LEFT", "NBR" }, 0);
                        subObj.lobjSet(new string []{ "RECEPTOR", "RIGHT", "NBR" }, 0);
                        if (main_mode == "RECEPTOR") {
                            Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                        }
                    }
                    // The refresh here sits inside the mismatch branch, so a click that matches
                    // the stored state leaves the controls as they are.
                    ath_front_defaults0();
                    ath_front_main_defaults0();
                    ath_front_main_receptor_defaults();
                }
            }
            else if (key == "splice")
            {
                if (main_mode != "SPLICE") {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "SPLICE");
                } else {
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                }
                ath_front_defaults0();
                ath_front_main_defaults0();
                ath_front_main_splice_defaults();
            }
            else if (key == "is_splice")
            {
                // Checking "splice" follows the same rule as "gap": it switches to SPLICE, or
                // unchecks the box if SPLICE is already the mode.
                if (peldetroModalPopup_Check2.InternalCheckBox.Checked) {
                    if (main_mode != "SPLICE") {
                        Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, "SPLICE");
                    } else {
                        peldetroModalPopup_Check2.InternalCheckBox.Checked = false;
                    }
                } else {
                    // Turning splices off clears HOR, HEAD and SILL in two places: the "*FRONT*"
                    // "SPLICE" config and the object's "ROUGH" "SPLICE" entries.
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "SPLICE", "HOR" }, null);
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "SPLICE", "HEAD" }, null);
                    Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "SPLICE", "SILL" }, null);
                    subObj.lobjSet(new object[]{ "ROUGH", "SPLICE", "HOR" }, null);
                    subObj.lobjSet(new object[]{ "ROUGH", "SPLICE", "HEAD" }, null);
                    subObj.lobjSet(new object[]{ "ROUGH", "SPLICE", "SILL" }, null);
                    if (main_mode == "SPLICE") {
                        Cpl_Net.Main.cfgSet(new object[]{ "*FRONT*", "MAIN_MODE" }, null);
                    }
                }
                ath_front_defaults0();
                ath_front_main_defaults0();
                ath_front_main_splice_defaults();
            }
            // Closes the pointer opened above, whichever key was handled, including keys that
            // match no branch.
            Cpl_Net.DtaFilePointer.close(ref subObj);
        }
    }

}
