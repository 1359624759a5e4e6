/*
 * Loads and reacts to the parameter controls of the panel edit dialog, keeping them in step with
 * values stored under the "*PANEL_EDIT*" configuration key. defaults0 opens the panel being
 * edited, if there is one, and uses its "SN" directory and the IS_GLPK flag to decide which
 * controls are shown, enabled, filled or cleared. action0 takes a string key from a UI event and
 * either switches the tab mode, writes the edited value back to the configuration and redraws with
 * image(), or sets m_ret and closes the dialog. While defaults0 runs, m_defaults0_is_running makes
 * action0 return at once, so change events raised by its own assignments are ignored. The
 * remaining handlers forward control events to extend_action or admin_action with fixed keys.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class PanelEditDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Rebuilds the shared controls from the configuration and the edited panel; action0 calls
        /// it again after a tab change or after the cross-section property dialog.
        /// </summary>
        private void defaults0()
        {
            // Set before any control is touched, because setting Checked, Text or values below can
            // raise events that reach action0.
            m_defaults0_is_running = true;
            Ename id = new Ename();
            // If no panel is being edited, fp stays this unopened pointer and is still passed to
            // close at the end.
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref id, "PANEL"))
            {
                fp = DtaFilePointer.open(DtaType.kPident, DtaFilePointer.kReadWrite, id, null);
            }

            string mode = "";
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);
            bool is_glpk = false;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref is_glpk);

            // Starts empty, so a missing or null file pointer is handled the same as a panel
            // without SN entries: its controls are disabled.
            object[] sn = new object[0];
            if (fp != null)
                fp.dir("SN", ref sn);
            if (sn.Length != 0)
            {
                obj_label.Text = Main.objLabelHeader(Main.panelGen(id));
                athFavoritCtrl1.SaveBtn.Enabled = true;
            }
            else
            {
                athFavoritCtrl1.SaveBtn.Enabled = false;
                obj_label.Text = "";
            }
            // Inserting is refused inside a sub-dialog even when the panel has SN entries; the
            // properties button needs only the entries.
            cs_ins_btn.Enabled = sn.Length != 0 && !isSubDlg();
            cs_prop_btn.Enabled = sn.Length != 0;
            TabCtrl.TabPages[1].Enabled = sn.Length != 0;
            // These controls are shown only when IS_GLPK is set; otherwise they are hidden and
            // only the insert button stays visible.
            Control[] isMode1Items = new Control[]
            {
                gb2, cns_l_radio, cns_v_radio, cns_r_radio, gb3, l_get_btn, e_get_btn,
                v_get_btn, l_tb, e_tb, v_tb, mirror_chk, expl_chk, cs_prop_btn, gb4,
                is_txt_chk, htxt_lbl, htxt_tb, htxt_reset_btn, is_dim_chk, dim_mode_btn,
            };

            if (is_glpk)
            {
                foreach (Control item in isMode1Items)
                    item.Visible = true;
                cs_ins_btn.Visible = false;
            }
            else
            {
                foreach (Control item in isMode1Items)
                    item.Visible = false;
                cs_ins_btn.Visible = true;
                // With the GLPK group hidden, the insert button is moved to a fixed position in
                // the reduced layout.
                cs_ins_btn.Location = new System.Drawing.Point(303, 548);
            }

            // Three cases follow: GLPK with SN entries enables and loads the values, GLPK without
            // entries disables and clears them, and non-GLPK leaves them alone because they are
            // hidden.
            if (is_glpk && sn.Length != 0)
            {
                btn_OK.Enabled = true;
                Control[] enabled_items = new Control[]
                {
                    cns_v_radio, cns_l_radio, cns_r_radio, mirror_chk, expl_chk, e_tb,
                    l_tb, v_tb, is_txt_chk, is_dim_chk, l_get_btn, v_get_btn, e_get_btn,
                    dim_mode_btn, athFavoritCtrl1.SaveBtn
                };
                foreach (Control item in enabled_items)
                    item.Enabled = true;

                string cns = "";
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, ref cns);
                bool mirror = false;
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "MIRROR" }, ref mirror);
                bool expl = false;
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "EXPL" }, ref expl);
                bool is_txt = false;
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "IS_TXT" }, ref is_txt);
                bool is_dim = false;
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "DIM" }, ref is_dim);
                double l_val = 0.0;
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "L" }, ref l_val);
                double e_val = 0.0;
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "E" }, ref e_val);
                double v_val = 0.0;
                Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "V" }, ref v_val);
                double htxt = 0.0;
                // cfgGet reports whether the entry exists; only a missing HTXT falls back to the
                // dimension text height, so a stored value is kept even when it equals 0.
                if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "HTXT" }, ref htxt))
                    htxt = Main.dim_htxt();

                // All three radios are cleared first, so a CNS value other than "V", "R" or "L",
                // including an empty one, leaves none checked.
                cns_r_radio.Checked = cns_l_radio.Checked = cns_v_radio.Checked = false;
                if (cns == "V") cns_v_radio.Checked = true;
                else if (cns == "R") cns_r_radio.Checked = true;
                else if (cns == "L") cns_l_radio.Checked = true;
                e_tb.setVal(e_val);
                l_tb.setVal(l_val);
                v_tb.setVal(v_val);
                mirror_chk.Checked = mirror;
                expl_chk.Checked = expl;
                is_txt_chk.Checked = is_txt;
                htxt_tb.setVal(htxt);
                htxt_tb.Enabled = is_txt;
                // For example, a stored height of 3.5 against a dimension default of 2.5 enables
                // reset while text is on; equal values or text off disable it.
                htxt_reset_btn.Enabled = is_txt && htxt != Main.dim_htxt();
                is_dim_chk.Checked = is_dim;

                // The text defaults depend on the mirror setting, so they are applied after the
                // mirror value has been loaded.
                ath_panel_edit_defaults_txt(mirror);
            }
            else if (is_glpk)
            {
                btn_OK.Enabled = false;
                Control[] disabled_items = new Control[]
                {
                    cns_v_radio, cns_l_radio, cns_r_radio, mirror_chk, expl_chk, e_tb,
                    l_tb, v_tb, is_txt_chk, htxt_tb, htxt_reset_btn, is_dim_chk,
                    l_get_btn, v_get_btn, e_get_btn, dim_mode_btn, athFavoritCtrl1.SaveBtn
                };
                foreach (Control item in disabled_items)
                    item.Enabled = false;

                Control[] clear_items = new Control[] { e_tb, l_tb, v_tb, htxt_tb };
                foreach (Control item in clear_items)
                    item.Text = "";
                Control[] uncheck_items = new Control[] { mirror_chk, expl_chk, is_txt_chk, is_dim_chk };
                // The foreach casts each element to CheckBox, so this array must hold only check
                // boxes.
                foreach (CheckBox item in uncheck_items)
                    item.Checked = false;
            }
            // Runs after the enabling step so that, inside a sub-dialog, the three get buttons
            // stay disabled even when a panel is loaded.
            if (is_glpk && isSubDlg())
            {
                l_get_btn.Enabled = false;
                e_get_btn.Enabled = false;
                v_get_btn.Enabled = false;
            }
            // The drawing is refreshed only after every control holds its new value, and the guard
            // flag is cleared last.
            DtaFilePointer.close(ref fp);
            image();
            m_defaults0_is_running = false;
        }

        /// <summary>
        /// Dispatches one UI event key; tab and cross-section keys are handled in every mode,
        /// parameter keys only when IS_GLPK is set.
        /// </summary>
        private void action0(string key)
        {
            if (m_defaults0_is_running) return;
            Ename id = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            if (Main.editObj(ref id, "PANEL"))
            {
                fp = DtaFilePointer.open(DtaType.kPident, DtaFilePointer.kReadWrite, id, null);
            }
            string mode = "";
            // mode is read before dispatch, so a tab change in this call does not affect the PART
            // checks further down.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "MODE" }, ref mode);
            bool is_glpk = false;
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref is_glpk);
            double storedHtxt = 0.0;
            // The stored text height is read before dispatch; when none is stored, storedHtxt
            // stays 0.0, unlike defaults0, which falls back to the dimension default.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "HTXT" }, ref storedHtxt);
            // The new MODE is stored before defaults0 and the tab-specific defaults run, and the
            // view is zoomed to extents after any tab change.
            if (key == "tab_change")
            {
                if (TabCtrl.SelectedTab == tab_part)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "PART");
                    defaults0();
                    part_defaults(true);
                }
                else if (TabCtrl.SelectedTab == tab_extend)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "EXTEND");
                    defaults0();
                    extend_defaults();
                }
                else if (TabCtrl.SelectedTab == tab_admin)
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "MODE" }, "ADMIN");
                    defaults0();
                    admin_defaults();
                }
                img_dp.zoomExtents();
            }
            else if (key == "cs_ins")
            {
                // The chosen action is recorded in m_ret before Close so the code that opened the
                // dialog can act on it.
                m_ret = 7;
                Close();
            }
            else if (key == "cs_prop")
            {
                PanelCsPropDlg.ath_panel_cs_prop();
                // The property dialog may change the panel, so the shared controls are reloaded
                // from the configuration afterwards.
                defaults0();
            }
            // Keys already handled above also reach this check but match none of the branches
            // inside it.
            if (is_glpk)
            {
                if (key == "cns_l")
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, "L");
                    // In PART mode the part defaults are rebuilt instead of only redrawing the
                    // image.
                    if (mode == "PART")
                        part_defaults(true);
                    else
                        image();
                }
                else if (key == "cns_v")
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, "V");
                    if (mode == "PART")
                        part_defaults(true);
                    else
                        image();
                }
                else if (key == "cns_r")
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "CNS" }, "R");
                    if (mode == "PART")
                        part_defaults(true);
                    else
                        image();
                }
                else if (key == "l_get")
                {
                    // As with the insert key, each get button closes the dialog with its own m_ret
                    // code: 11, 12 or 13.
                    m_ret = 11;
                    Close();
                }
                else if (key == "e_get")
                {
                    m_ret = 12;
                    Close();
                }
                else if (key == "v_get")
                {
                    m_ret = 13;
                    Close();
                }
                else if (key == "l")
                {
                    // l_val starts at the stored value, so it is kept if getVal does not assign
                    // one; setVal writes the result back to the box. For example, stored 100 and
                    // typed 120 saves 120 and redraws; typed 100 saves again without a redraw.
                    double old_l_val = 0.0;
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "L" }, ref old_l_val);
                    double l_val = old_l_val;
                    l_tb.getVal(ref l_val);
                    l_tb.setVal(l_val);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "L" }, l_val);
                    if (l_val != old_l_val)
                        image();
                }

                else if (key == "e")
                {
                    // Same read, normalise, store and redraw-on-change steps as for L, applied to
                    // E.
                    double old_e_val = 0.0;
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "E" }, ref old_e_val);
                    double e_val = old_e_val;
                    e_tb.getVal(ref e_val);
                    e_tb.setVal(e_val);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "E" }, e_val);
                    if (e_val != old_e_val)
                        image();
                }

                else if (key == "v")
                {
                    // Same steps again for V.
                    double old_v_val = 0.0;
                    Main.cfgGet(new object[] { "*PANEL_EDIT*", "PARM", "V" }, ref old_v_val);
                    double v_val = old_v_val;
                    v_tb.getVal(ref v_val);
                    v_tb.setVal(v_val);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "V" }, v_val);
                    if (v_val != old_v_val)
                        image();
                }

                else if (key == "mirror")
                {
                    // A checked box stores 1 and an unchecked one stores null; the text defaults
                    // and drawing then follow the new mirror state.
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "MIRROR" }, mirror_chk.Checked ? (object)1 : null);
                    ath_panel_edit_defaults_txt(mirror_chk.Checked);
                    image();
                }
                else if (key == "expl")
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "EXPL" }, expl_chk.Checked ? (object)1 : null);
                }
                else if (key == "is_txt")
                {
                    // Unlike MIRROR, EXPL and DIM, IS_TXT stores 0 rather than null when
                    // unchecked.
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "IS_TXT" }, is_txt_chk.Checked ? 1 : 0);
                    if (is_txt_chk.Checked)
                    {
                        htxt_tb.Enabled = true;
                        // Compares against storedHtxt, which is 0.0 when no height is stored, so
                        // reset is then enabled unless the dimension default is also 0.
                        htxt_reset_btn.Enabled = storedHtxt != Main.dim_htxt() ? true : false;
                    }
                    else
                    {
                        htxt_tb.Enabled = false;
                        htxt_reset_btn.Enabled = false;
                    }
                }
                else if (key == "htxt")
                {
                    // Starts from the stored height, so that value is kept if the box yields none;
                    // reset stays enabled only while the height differs from the dimension
                    // default.
                    double htxt = storedHtxt;
                    htxt_tb.getVal(ref htxt);
                    htxt_tb.setVal(htxt);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "HTXT" }, htxt);
                    htxt_reset_btn.Enabled = htxt == Main.dim_htxt() ? false : true;
                }
                else if (key == "htxt_reset")
                {
                    // Stores the dimension default itself as HTXT, which leaves nothing to reset.
                    double htxt = Main.dim_htxt();
                    htxt_tb.setVal(htxt);
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "HTXT" }, htxt);
                    htxt_reset_btn.Enabled = false;
                }
                else if (key == "is_dim")
                {
                    Main.cfgSet(new object[] { "*PANEL_EDIT*", "PARM", "DIM" }, is_dim_chk.Checked ? (object)1 : null);
                }
                else if (key == "dim_mode")
                {
                    // The whole PANEL_CS_DIM entry is saved first and written back when the dialog
                    // returns m_ret 0, so edits made there are undone in that case.
                    DataItem old = Main.cfgGet("PANEL_CS_DIM");
                    PanelCsDimDlg dlg = new PanelCsDimDlg();
                    dlg.ShowDialog();
                    if (dlg.m_ret == 0)
                        Main.cfgSet("PANEL_CS_DIM", old);
                }
            }
            // The pointer opened at the start is closed on every key, including after Close has
            // been called.
            DtaFilePointer.close(ref fp);
        }

        /// <summary>
        /// These handlers pass a fixed key per control to extend_action, as the parameter controls
        /// do with action0.
        /// </summary>
        private void coat_w_edit_btn_Click(object sender, EventArgs e) { extend_action("coat_w_edit"); }
        private void is_coat_r_chk_CheckedChanged(object sender, EventArgs e) { extend_action("is_coat_r"); }
        private void coat_r_cb_SelectedIndexChanged(object sender, EventArgs e) { extend_action("coat_r"); }
        private void coat_r_edit_btn_Click(object sender, EventArgs e) { extend_action("coat_r_edit"); }
        private void is_fill_chk_CheckedChanged(object sender, EventArgs e) { extend_action("is_fill"); }
        private void fill_cb_SelectedIndexChanged(object sender, EventArgs e) { extend_action("fill"); }
        private void fill_edit_btn_Click(object sender, EventArgs e) { extend_action("fill_edit"); }
        private void is_ins_chk_CheckedChanged(object sender, EventArgs e) { extend_action("is_ins"); }
        private void insulation_btn_Click(object sender, EventArgs e) { extend_action("insulation"); }
        private void is_seal_chk_CheckedChanged(object sender, EventArgs e) { extend_action("is_seal"); }
        private void seal_cb_SelectedIndexChanged(object sender, EventArgs e) { extend_action("seal"); }
        private void seal_edit_btn_Click(object sender, EventArgs e) { extend_action("seal_edit"); }
        private void is_resin_chk_CheckedChanged(object sender, EventArgs e) { extend_action("is_resin"); }
        private void resin_cb_SelectedIndexChanged(object sender, EventArgs e) { extend_action("resin"); }
        private void resin_edit_btn_Click(object sender, EventArgs e) { extend_action("resin_edit"); }
        private void is_easy_chk_CheckedChanged(object sender, EventArgs e) { extend_action("is_easy"); }
        private void easy_side_chk_CheckedChanged(object sender, EventArgs e) { extend_action("easy_side"); }
        private void easy_obj_btn_Click(object sender, EventArgs e) { extend_action("easy_obj"); }

        /// <summary>
        /// These handlers pass a fixed key to admin_action; the label box sends its key on
        /// Validating rather than on each text change.
        /// </summary>
        private void restore_btn_Click(object sender, EventArgs e) { admin_action("restore"); }
        private void save_btn_Click(object sender, EventArgs e) { admin_action("save"); }
        private void object_btn_Click(object sender, EventArgs e) { admin_action("object"); }
        private void reset_btn_Click(object sender, EventArgs e) { admin_action("reset"); }
        private void country_cb_SelectedIndexChanged(object sender, EventArgs e) { admin_action("country"); }
        private void label_edit_btn_Click(object sender, EventArgs e) { admin_action("label_edit"); }
        private void label_tb_Validating(object sender, CancelEventArgs e) { admin_action("label"); }
        private void btn_order_Click(object sender, EventArgs e) { admin_action("order"); }
        private void txtgen_btn_Click(object sender, EventArgs e) { admin_action("txtgen"); }
    }
}
