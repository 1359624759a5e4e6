/*
 * Turns the front dialog's user events (button clicks, checkbox changes, text box validation, grid
 * row and cell events, context-menu openings) into short string keys. Each key goes to one
 * dispatcher per section: rough opening, division, gap, receptor, splice, mullion or transom. The
 * dispatchers receive only that string, so any extra context is placed in shared state before the
 * call: m_curRow, m_chkState, m_trigger, the rowChanged and m_dist_lst_is_running flags, and the
 * active-row entries written through Main.cfgSet. The same key text can appear in several
 * sections; the dispatcher it reaches is what keeps them apart.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using System;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// stetige Front
    /// </summary>
    public partial class FrontDlg : CplForm
    {
        //---------------------rough_width
        private void btn_width_pick_Click(object sender, EventArgs e)
        {
            // The key string is the only argument the rough dispatcher gets. A key changed here no
            // longer reaches whatever branch compares against the old text.
            ath_front_main_rough_action("width_pick");
        }


        //---------------------rough_height
        private void btn_height_pick_Click(object sender, EventArgs e)
        {
            // Uses the same rough dispatcher as the width pick; only the key string differs.
            ath_front_main_rough_action("heigth_pick");
        }


        //---------------------rough_left
        private void chk_is_left_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when code sets Checked to a new value. If a dispatcher
            // updates this box itself, it re-enters here with the same key.
            ath_front_main_rough_action("is_left");
        }

        private void btn_left_pick_Click(object sender, EventArgs e)
        {
            // Pick buttons send a "_pick" key. The typed value for the same side arrives
            // separately, through the Validating handler of its text box.
            ath_front_main_rough_action("left_pick");
        }


        //---------------------rough_right
        private void chk_is_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_rough_action("is_right");
        }

        private void btn_right_pick_Click(object sender, EventArgs e)
        {
            ath_front_main_rough_action("right_pick");
        }


        //---------------------rough_arch
        private void chk_is_ortho_CheckedChanged(object sender, EventArgs e)
        {
            // Ortho and arch are two independent checkboxes with separate keys. The dispatcher
            // decides how they interact.
            ath_front_main_rough_action("is_ortho");
        }

        private void chk_is_arch_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_rough_action("is_arch");
        }

        private void btn_arch_pick_Click(object sender, EventArgs e)
        {
            ath_front_main_rough_action("arch_pick");
        }


        /// <summary>
        /// Validating runs when focus leaves the box. e.Cancel is never set, so focus always moves
        /// on, whatever the dispatcher makes of the value.
        /// </summary>
        private void tb_rough_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Modified becomes true when the user edits the text and goes back to false when Text
            // is set from code. Leaving an untouched box, or one filled by the program, therefore
            // sends nothing. The cast requires the sender to be a cplTextBox.
            if (((cplTextBox)sender).Modified) { ath_front_main_rough_action("rough_width"); }
        }


        private void tb_rough_height_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_rough_action("rough_height"); }
        }


        private void tb_rough_left_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_rough_action("rough_left"); }
        }


        private void tb_rough_right_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_rough_action("rough_right"); }
        }


        private void tb_rough_arch_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_rough_action("rough_arch"); }
        }


        //---------------------div_abs


        private void tb_hor_nbr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Division keys go to their own dispatcher. The two count boxes follow the same
            // Modified rule as the rough text boxes.
            if (((cplTextBox)sender).Modified) { ath_front_main_div_action("hor_nbr"); }
        }


        private void tb_ver_nbr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_div_action("ver_nbr"); }
        }


        private void chk_head_transom_CheckedChanged(object sender, EventArgs e)
        {
            // Head and sill carry parallel key sets: transom, continuous, inset pick, inset value,
            // mitre left and mitre right. Within each set the keys differ only by their "head_" or
            // "sill_" prefix.
            ath_front_main_div_action("head_transom");
        }

        private void chk_head_continuous_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_div_action("head_continuous");
        }

        private void btn_head_inset_pick_Click(object sender, EventArgs e)
        {
            ath_front_main_div_action("head_inset_pick");
        }


        private void tb_head_inset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_div_action("head_inset"); }
        }


        private void chk_head_mitre_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_div_action("head_mitre_left");
        }

        private void chk_head_mitre_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_div_action("head_mitre_right");
        }

        private void chk_sill_transom_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_div_action("sill_transom");
        }

        private void chk_sill_continuous_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_div_action("sill_continuous");
        }

        private void btn_sill_inset_pick_Click(object sender, EventArgs e)
        {
            // Picking and typing the sill inset are separate keys, "sill_inset_pick" and
            // "sill_inset", as on the head side.
            ath_front_main_div_action("sill_inset_pick");
        }


        private void tb_sill_inset_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_div_action("sill_inset"); }
        }


        private void chk_sill_mitre_left_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_div_action("sill_mitre_left");
        }

        private void chk_sill_mitre_right_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_main_div_action("sill_mitre_right");
        }


        //---------------------gap_dist
        private void chk_gap_equal_CheckedChanged(object sender, EventArgs e)
        {
            // Gap section: the checkbox and each of the four gap boxes report under their own key
            // to the gap dispatcher.
            ath_front_main_gap_action("gap_equal");
        }

        private void btn_head_pick_Click(object sender, EventArgs e)
        {
            ath_front_main_gap_action("head_pick");
        }

        private void btn_sill_pick_Click(object sender, EventArgs e)
        {
            ath_front_main_gap_action("sill_pick");
        }

        private void btn_left_pick2_Click(object sender, EventArgs e)
        {
            // "left_pick" and "right_pick" are also rough-section keys. From these buttons they
            // reach the gap dispatcher instead.
            ath_front_main_gap_action("left_pick");
        }

        private void btn_right_pick2_Click(object sender, EventArgs e)
        {
            ath_front_main_gap_action("right_pick");
        }


        private void tb_gap_head_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_gap_action("gap_head"); }
        }


        private void tb_gap_sill_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_gap_action("gap_sill"); }
        }


        private void tb_gap_left_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_gap_action("gap_left"); }
        }


        private void tb_gap_right_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_gap_action("gap_right"); }
        }


        //---------------------receptor
        private void dgv_types_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // rowChanged works as a re-entrancy guard. While it is set, a row entry in the types
            // grid is ignored, so selection changes made during a dispatch do not start a second
            // "types" action.
            if (rowChanged) { return; }
            m_curRow = -1;
            // The entered row index is left in m_curRow for the dispatcher to read.
            m_curRow = e.RowIndex;
            // The flag is raised only around the dispatch and cleared afterwards. The flag is
            // shared with the splice, head and sill handlers, so any of them running also silences
            // this handler.
            rowChanged = true;
            ath_front_main_receptor_action("types");
            rowChanged = false;
        }

        private void dgv_types_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Raising the flag during the edit keeps row entries, caused by the dispatcher
            // reacting to this edit, from running the "types" action.
            rowChanged = true;
            // Only column 1 is handled. Edits in any other column just set and clear the flag.
            if (e.ColumnIndex == 1)
            {
                string lsOld = "";
                // The current RECEPTOR configuration value is read by reference into lsOld before
                // the checkbox state is taken.
                Main.cfgGet(new object[] { "*FRONT*", "RECEPTOR" }, ref lsOld);
                // The cell value is cast straight to bool, so column 1 must hold a bool; a null or
                // other value throws here. The result goes into m_chkState for the dispatcher.
                // Example: unticking row 1 stores false, and "is_sill" is sent.
                m_chkState = (bool)dgv_types.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                // Rows 0 to 3 map to head, sill, left and right in that order. For any row past 3
                // nothing is dispatched.
                if (e.RowIndex == 0) { ath_front_main_receptor_action("is_head"); }
                else if (e.RowIndex == 1) { ath_front_main_receptor_action("is_sill"); }
                else if (e.RowIndex == 2) { ath_front_main_receptor_action("is_left"); }
                else if (e.RowIndex == 3) { ath_front_main_receptor_action("is_right"); }
            }
            rowChanged = false;
        }


        private void chk_main_equal_CheckedChanged(object sender, EventArgs e)
        {
            // The receptor checkbox and the four receptor text boxes below report to the receptor
            // dispatcher. Their keys "width" and "depth" also occur in the mullion and transom
            // sections, where they reach different dispatchers.
            ath_front_main_receptor_action("main_equal");
        }


        private void tb_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_receptor_action("width"); }
        }


        private void tb_deduction_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_receptor_action("deduction"); }
        }


        private void tb_depth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_receptor_action("depth"); }
        }


        private void tb_over_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_main_receptor_action("over"); }
        }


        private void context_splice_Opening(object sender, CancelEventArgs e)
        {
            // The label is fetched from Main.msgGet each time the menu opens, with a built-in
            // fallback text as the second argument. It is not set once at construction.
            context_splice_rem.Text = Main.msgGet("ATH_FRONT_141", "Entf");
        }

        private void context_head_Opening(object sender, CancelEventArgs e)
        {
            context_head_rem.Text = Main.msgGet("ATH_FRONT_141", "Entf");
        }

        private void context_sill_Opening(object sender, CancelEventArgs e)
        {
            context_sill_rem.Text = Main.msgGet("ATH_FRONT_141", "Entf");
        }


        private void dgv_splice_lst_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Unlike the types grid, this handler has no guard. Every row entry dispatches, even
            // one caused by an earlier dispatch.
            m_curRow = -1;
            m_curRow = e.RowIndex;
            rowChanged = true;
            // Each of the three lists sends its own list key: "splice_lst", "head_lst" or
            // "sill_lst". All three go to the splice dispatcher.
            ath_front_main_splice_action("splice_lst");
            rowChanged = false;
        }

        private void dgv_splice_lst_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            rowChanged = true;
            // After a cell edit the splice list sends "splice_height", while the head and sill
            // lists send "head_dist" and "sill_dist".
            ath_front_main_splice_action("splice_height");
            rowChanged = false;
        }

        private void context_splice_rem_Click(object sender, EventArgs e)
        {
            // Removal from the context menu takes the row from the grid's current cell, so a
            // current cell must exist when the menu item is clicked.
            m_curRow = dgv_splice_lst.CurrentCell.RowIndex;
            ath_front_main_splice_action("splice_rem");
        }


        private void dgv_splice_lst_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // A row removal in the grid sends the same key as the context menu. Here m_curRow is
            // the index of the first removed row, given by the event.
            m_curRow = e.RowIndex;
            ath_front_main_splice_action("splice_rem");
        }


        private void dgv_head_lst_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            m_curRow = -1;
            m_curRow = e.RowIndex;
            rowChanged = true;
            ath_front_main_splice_action("head_lst");
            rowChanged = false;
        }

        private void dgv_head_lst_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            rowChanged = true;
            ath_front_main_splice_action("head_dist");
            rowChanged = false;
        }

        private void context_head_rem_Click(object sender, EventArgs e)
        {
            // Same pattern as the splice removal, for the head list: the current cell's row first,
            // then "head_rem".
            m_curRow = dgv_head_lst.CurrentCell.RowIndex;
            ath_front_main_splice_action("head_rem");
        }


        private void dgv_head_lst_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            m_curRow = e.RowIndex;
            ath_front_main_splice_action("head_rem");
        }


        private void dgv_sill_lst_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            m_curRow = -1;
            m_curRow = e.RowIndex;
            rowChanged = true;
            ath_front_main_splice_action("sill_lst");
            rowChanged = false;
        }

        private void dgv_sill_lst_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            rowChanged = true;
            ath_front_main_splice_action("sill_dist");
            rowChanged = false;
        }

        private void context_sill_rem_Click(object sender, EventArgs e)
        {
            // Same pattern for the sill list, with the key "sill_rem".
            m_curRow = dgv_sill_lst.CurrentCell.RowIndex;
            ath_front_main_splice_action("sill_rem");

        }


        private void dgv_sill_lst_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            m_curRow = e.RowIndex;
            ath_front_main_splice_action("sill_rem");
        }


        //---------------------mullion_axis
        private void context_dist_Opening(object sender, CancelEventArgs e)
        {
            context_dist_is_lock.Text = Main.msgGet("ATH_FRONT_122", "Sperren");
            // " <" is appended after the localized text, so a translation must not contain it.
            // Only the "pick" entries get the suffix.
            context_dist_dist_pick.Text = Main.msgGet("ATH_FRONT_034", "Abstand") + " <";
            context_dist_axis_add.Text = Main.msgGet("ATH_FRONT_123", "Pfosten mittig hinzu");
            context_dist_equal_all.Text = Main.msgGet("ATH_FRONT_019", "Alle gleich");
            context_dist_unlock_all.Text = Main.msgGet("ATH_FRONT_121", "Alle entsperren");
        }

        private void context_dlo_Opening(object sender, CancelEventArgs e)
        {
            context_dlo_is_lock.Text = Main.msgGet("ATH_FRONT_122", "Sperren");
            // The dlo menu shares every message key with the distance menu except this pick entry,
            // which uses ATH_FRONT_113 in place of ATH_FRONT_034.
            context_dlo_dist_pick.Text = Main.msgGet("ATH_FRONT_113", "Lichte") + " <";
            context_dlo_axis_add.Text = Main.msgGet("ATH_FRONT_123", "Pfosten mittig hinzu");
            context_dlo_equal_all.Text = Main.msgGet("ATH_FRONT_019", "Alle gleich");
            context_dlo_unlock_all.Text = Main.msgGet("ATH_FRONT_121", "Alle entsperren");
        }

        private void context_axis_Opening(object sender, CancelEventArgs e)
        {
            context_axis_is_lock.Text = Main.msgGet("ATH_FRONT_122", "Sperren");
            // The axis menu has no add or equal-all entries. It offers a remove entry instead.
            context_axis_dist_pick.Text = Main.msgGet("ATH_FRONT_114", "Achsmaß") + " <";
            context_axis_axis_rem.Text = Main.msgGet("ATH_FRONT_120", "Entfernen");
            context_axis_unlock_all.Text = Main.msgGet("ATH_FRONT_121", "Alle entsperren");
        }

        private void athModalPopup4_InternalButton_Click(object sender, EventArgs e)
        {
            // Popup buttons map to section keys: popup 4 sends "mullion_prop", 5 "mullion_axis", 7
            // "mullion_dlo", 8 "mullion_dist". The transom section uses 9, 12, 11 and 10 in the
            // same roles.
            ath_front_mullion_action("mullion_prop");
        }

        private void cb_mullion_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when code changes the selection. Filling the combo
            // box from a dispatcher therefore sends "mullion_type" again.
            ath_front_mullion_action("mullion_type");
        }

        private void chk_mullion_equal_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_mullion_action("mullion_equal");
        }


        //---------------------primary


        private void tb_mullion_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Primary mullion values use "mullion_" prefixed keys. The secondary boxes further
            // down send the bare "width", "depth", "gap" and "stock".
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("mullion_width"); }
        }


        private void tb_mullion_depth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("mullion_depth"); }
        }


        private void tb_mullion_gap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("mullion_gap"); }
        }


        private void tb_mullion_stock_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("mullion_stock"); }
        }


        private void chk_is_ssg1_CheckedChanged(object sender, EventArgs e)
        {
            // chk_is_ssg1 sends "is_ssg", and the secondary chk_is_ssg3 sends "is_ssg2". The
            // numbers in the control names do not match the keys.
            ath_front_mullion_action("is_ssg");
        }


        //---------------------mullion_axis
        private void athModalPopup5_InternalButton_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("mullion_axis");
        }


        private void dgv_dist_lst_axis_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // While defaults are being loaded into the distance grids, row entries are ignored.
            // Filling the grid therefore does not rewrite the active mullion or start a dispatch.
            if (m_dist_defaults_is_running) { return; }
            Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, new int[] { e.RowIndex });
            // m_dist_lst_is_running is set only for the duration of this dispatch. Other code can
            // test it to tell that the current action comes from a row entry.
            m_dist_lst_is_running = true;
            ath_front_mullion_action("dist_lst_axis");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_axis_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A cell edit dispatches directly, with no flag and no ACT update. It relies on the
            // row entry having set ACT already.
            ath_front_mullion_action("dist_axis");
        }


        private void dgv_dist_lst_axis_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // CurrentCellAddress.X is the column and Y the row of the current cell. Only a double
            // click while column 2 is current toggles the lock.
            Point pt = dgv_dist_lst_axis.CurrentCellAddress;
            if (pt.X == 2)
            {
                // m_trigger tells the shared "is_lock" action whether it came from a double click
                // or from the context menu. It must be set before the call.
                m_trigger = "DBL_CLICK";
                ath_front_mullion_action("is_lock");
            }
        }

        private void context_axis_is_lock_Click(object sender, EventArgs e)
        {
            m_trigger = "CONTEXT_MENU";
            ath_front_mullion_action("is_lock");
        }

        private void context_axis_dist_pick_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("dist_pick_axis");
        }

        private void context_axis_axis_rem_Click(object sender, EventArgs e)
        {
            // Axis removal follows the splice pattern. The row comes from the current cell for the
            // menu and from the event for grid removals.
            m_curRow = dgv_dist_lst_axis.CurrentCell.RowIndex;
            ath_front_mullion_action("axis_rem");
        }


        private void dgv_dist_lst_axis_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            m_curRow = e.RowIndex;
            ath_front_mullion_action("axis_rem");
        }

        private void context_axis_unlock_all_Click(object sender, EventArgs e)
        {
            // All three mullion menus send the same "unlock_all" key, with no list suffix.
            ath_front_mullion_action("unlock_all");
        }


        //---------------------mullion_dlo
        private void chk_is_differ_CheckedChanged(object sender, EventArgs e)
        {
            // "is_differ" and the secondary text boxes below still go to the mullion dispatcher.
            ath_front_mullion_action("is_differ");
        }

        //--------------------secondary


        private void tb_width4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("width"); }
        }


        private void tb_depth4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("depth"); }
        }


        private void tb_gap4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("gap"); }
        }


        private void tb_stock4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same Modified rule as every other text box. The secondary stock box reports under
            // the bare "stock" key.
            if (((cplTextBox)sender).Modified) { ath_front_mullion_action("stock"); }
        }


        private void chk_is_ssg3_CheckedChanged(object sender, EventArgs e)
        {
            // The secondary checkbox sends "is_ssg2", unlike the primary one.
            ath_front_mullion_action("is_ssg2");
        }


        //---------------------mullion_dlo
        private void athModalPopup7_InternalButton_Click(object sender, EventArgs e)
        {
            // Popup 7 opens the daylight-opening list of mullions.
            ath_front_mullion_action("mullion_dlo");
        }


        private void dgv_dist_lst_dlo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (m_dist_defaults_is_running) { return; }
            // All three mullion lists write the same ACT entry. Whichever list had a row entered
            // most recently decides the active mullion.
            Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, new int[] { e.RowIndex });
            m_dist_lst_is_running = true;
            ath_front_mullion_action("dist_lst_dlo");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_dlo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ath_front_mullion_action("dist_dlo");
        }


        private void dgv_dist_lst_dlo_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Point pt = dgv_dist_lst_dlo.CurrentCellAddress;
            if (pt.X == 2)
            {
                m_trigger = "DBL_CLICK";
                // Same column-2 double-click rule as the axis list, dispatching the shared
                // "is_lock" key.
                ath_front_mullion_action("is_lock");
            }
        }

        private void context_dlo_is_lock_Click(object sender, EventArgs e)
        {
            m_trigger = "CONTEXT_MENU";
            ath_front_mullion_action("is_lock");
        }

        private void context_dlo_dist_pick_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("dist_pick_dlo");
        }

        private void context_dlo_axis_add_Click(object sender, EventArgs e)
        {
            // Add and equal-all keys carry the list suffix ("_dlo" or "_dist"). "is_lock" and
            // "unlock_all" carry none.
            ath_front_mullion_action("axis_add_dlo");
        }

        private void context_dlo_equal_all_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("equal_all_dlo");
        }

        private void context_dlo_unlock_all_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("unlock_all");
        }


        //---------------------mullion_dist
        private void athModalPopup8_InternalButton_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("mullion_dist");
        }


        private void dgv_dist_lst_dist_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (m_dist_defaults_is_running) { return; }
            // Same ACT handling as the other two mullion lists.
            Main.cfgSet(new object[] { "*FRONT*", "MULLION", "ACT" }, new int[] { e.RowIndex });
            m_dist_lst_is_running = true;
            ath_front_mullion_action("dist_lst_dist");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_dist_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ath_front_mullion_action("dist_dist");
        }


        private void dgv_dist_lst_dist_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Point pt = dgv_dist_lst_dist.CurrentCellAddress;
            if (pt.X == 2)
            {
                m_trigger = "DBL_CLICK";
                // Double clicking column 2 in the distance list dispatches the same "is_lock" key
                // as the context menu, flagged by m_trigger.
                ath_front_mullion_action("is_lock");
            }
        }

        private void context_dist_is_lock_Click(object sender, EventArgs e)
        {
            m_trigger = "CONTEXT_MENU";
            ath_front_mullion_action("is_lock");
        }

        private void context_dist_dist_pick_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("dist_pick_dist");
        }

        private void context_dist_axis_add_Click(object sender, EventArgs e)
        {
            // The add entry sends "axis_add_dist", so the dispatcher can tell it apart from the
            // dlo list's "axis_add_dlo".
            ath_front_mullion_action("axis_add_dist");
        }

        private void context_dist_equal_all_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("equal_all_dist");
        }

        private void context_dist_unlock_all_Click(object sender, EventArgs e)
        {
            ath_front_mullion_action("unlock_all");
        }


        //---------------------transom_axis
        private void context_dist2_Opening(object sender, CancelEventArgs e)
        {
            context_dist2_is_lock.Text = Main.msgGet("ATH_FRONT_122", "Sperren");
            context_dist2_dist_pick.Text = Main.msgGet("ATH_FRONT_034", "Abstand") + " <";
            // The transom menus match the mullion menus except for the add entry, which uses
            // ATH_FRONT_119 in place of ATH_FRONT_123.
            context_dist2_axis_add.Text = Main.msgGet("ATH_FRONT_119", "Riegel mittig hinzu");
            context_dist2_equal_all.Text = Main.msgGet("ATH_FRONT_019", "Alle gleich");
            context_dist2_unlock_all.Text = Main.msgGet("ATH_FRONT_121", "Alle entsperren");
        }

        private void context_dlo2_Opening(object sender, CancelEventArgs e)
        {
            context_dlo2_is_lock.Text = Main.msgGet("ATH_FRONT_122", "Sperren");
            context_dlo2_dist_pick.Text = Main.msgGet("ATH_FRONT_113", "Lichte") + " <";
            context_dlo2_axis_add.Text = Main.msgGet("ATH_FRONT_119", "Riegel mittig hinzu");
            context_dlo2_equal_all.Text = Main.msgGet("ATH_FRONT_019", "Alle gleich");
            context_dlo2_unlock_all.Text = Main.msgGet("ATH_FRONT_121", "Alle entsperren");
        }

        private void context_axis2_Opening(object sender, CancelEventArgs e)
        {
            context_axis2_is_lock.Text = Main.msgGet("ATH_FRONT_122", "Sperren");
            context_axis2_dist_pick.Text = Main.msgGet("ATH_FRONT_114", "Achsmaß") + " <";
            context_axis2_axis_rem.Text = Main.msgGet("ATH_FRONT_120", "Entfernen");
            context_axis2_unlock_all.Text = Main.msgGet("ATH_FRONT_121", "Alle entsperren");
        }

        private void athModalPopup9_InternalButton_Click(object sender, EventArgs e)
        {
            // The transom handlers reuse the mullion key names ("_prop", "is_lock", "axis_rem",
            // "unlock_all", and so on) but send them to the transom dispatcher.
            ath_front_transom_action("transom_prop");
        }

        private void cb_transom_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the mullion combo box, this also fires when the selection is changed from code.
            ath_front_transom_action("transom_type");
        }

        private void chk_transom_equal_CheckedChanged(object sender, EventArgs e)
        {
            ath_front_transom_action("transom_equal");
        }


        //---------------------primary


        private void tb_transom_width_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Primary transom values use "transom_" prefixed keys. The secondary boxes send bare
            // keys.
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("transom_width"); }
        }


        private void tb_transom_depth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("transom_depth"); }
        }


        private void tb_transom_gap_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("transom_gap"); }
        }


        private void tb_transom_stock_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("transom_stock"); }
        }


        private void chk_is_ssg2_CheckedChanged(object sender, EventArgs e)
        {
            // chk_is_ssg2 is the primary transom checkbox and sends "is_ssg". The secondary
            // chk_is_ssg4 sends "is_ssg2".
            ath_front_transom_action("is_ssg");
        }


        //---------------------transom_axis
        private void athModalPopup12_InternalButton_Click(object sender, EventArgs e)
        {
            // Popup 12 opens the transom axis list.
            ath_front_transom_action("transom_axis");
        }


        private void dgv_dist_lst_axis2_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (m_dist_defaults_is_running) { return; }
            // Transom grids list rows in the reverse order of the configuration index. Example:
            // with 5 rows, entering grid row 0 stores 4 and grid row 4 stores 0.
            int row = ((CplDataGridView)sender).RowCount - 1 - e.RowIndex;
            Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, new int[] { row });
            m_dist_lst_is_running = true;
            ath_front_transom_action("dist_lst_axis");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_axis2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ath_front_transom_action("dist_axis");
        }


        private void dgv_dist_lst_axis2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Point pt = dgv_dist_lst_axis2.CurrentCellAddress;
            if (pt.X == 2)
            {
                m_trigger = "DBL_CLICK";
                // Column 2 is checked through CurrentCellAddress, as in the mullion grids.
                ath_front_transom_action("is_lock");
            }
        }

        private void context_axis2_is_lock_Click(object sender, EventArgs e)
        {
            m_trigger = "CONTEXT_MENU";
            ath_front_transom_action("is_lock");
        }

        private void context_axis2_dist_pick_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("dist_pick_axis");
        }

        private void context_axis2_axis_rem_Click(object sender, EventArgs e)
        {
            // No reversal is applied here. m_curRow holds the grid's own row index, not the index
            // written to ACT on row entry.
            m_curRow = dgv_dist_lst_axis2.CurrentCell.RowIndex;
            ath_front_transom_action("axis_rem");
        }


        private void dgv_dist_lst_axis2_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Same as the menu removal: m_curRow is the grid index of the first removed row,
            // unreversed.
            m_curRow = e.RowIndex;
            ath_front_transom_action("axis_rem");
        }

        private void context_axis2_unlock_all_Click(object sender, EventArgs e)
        {
            // Same key as the dlo menu's unlock entry in this section.
            ath_front_transom_action("unlock_all");
        }


        //---------------------transom_dlo
        private void chk_is_differ2_CheckedChanged(object sender, EventArgs e)
        {
            // "is_differ" and the secondary transom boxes report to the transom dispatcher.
            ath_front_transom_action("is_differ");
        }


        private void tb_width5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("width"); }
        }


        private void tb_depth5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("depth"); }
        }


        private void tb_gap5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("gap"); }
        }


        private void tb_stock5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) { ath_front_transom_action("stock"); }
        }


        private void chk_is_ssg4_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the mullion section: the secondary checkbox sends "is_ssg2".
            ath_front_transom_action("is_ssg2");
        }


        //---------------------transom_dlo
        private void athModalPopup11_InternalButton_Click(object sender, EventArgs e)
        {
            // Popup 11 opens the daylight-opening list of transoms.
            ath_front_transom_action("transom_dlo");
        }


        private void dgv_dist_lst_dlo2_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (m_dist_defaults_is_running) { return; }
            // Same reversed mapping as the transom axis grid: the bottom grid row is configuration
            // index 0.
            int row = ((CplDataGridView)sender).RowCount - 1 - e.RowIndex;
            Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "ACT" }, new int[] { row });
            m_dist_lst_is_running = true;
            ath_front_transom_action("dist_lst_dlo");
            m_dist_lst_is_running = false;
        }

        private void dgv_dist_lst_dlo2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ath_front_transom_action("dist_dlo");
        }


        private void dgv_dist_lst_dlo2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Point pt = dgv_dist_lst_dlo2.CurrentCellAddress;
            if (pt.X == 2)
            {
                m_trigger = "DBL_CLICK";
                // Only column 2 toggles the lock, and m_trigger is set first.
                ath_front_transom_action("is_lock");
            }
        }

        private void context_dlo2_is_lock_Click(object sender, EventArgs e)
        {
            m_trigger = "CONTEXT_MENU";
            ath_front_transom_action("is_lock");
        }

        private void context_dlo2_dist_pick_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("dist_pick_dlo");
        }

        private void context_dlo2_axis_add_Click(object sender, EventArgs e)
        {
            // The suffixed add key keeps this list apart from the transom distance list.
            ath_front_transom_action("axis_add_dlo");
        }

        private void context_dlo2_equal_all_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("equal_all_dlo");
        }

        private void context_dlo2_unlock_all_Click(object sender, EventArgs e)
        {
            ath_front_transom_action("unlock_all");
        }


        //---------------------transom_dist
        private void athModalPopup10_InternalButton_Click(object sender, EventArgs e)
        {
            // Popup 10 opens the transom distance list. The matching grid handlers use the same
            // reversed-row and ACT pattern as the transom axis list.
            ath_front_transom_action("transom_dist");
        }
    }
}
