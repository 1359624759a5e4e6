/*
 * Dimension quick-settings dialog with two tabs that read dimension system variables through
 * Main.acadGetVar, show them in controls, and write each user change straight back with
 * Main.acadSetVar, Main.dDimscale or Main.cfgSet. The text-height tab works with dimscale, or with
 * the current annotation scale when the style is annotative, and offers a list of effective text
 * heights from ath_dim_quickset_lst. The units tab covers precision, rounding, decimal separator,
 * zero suppression and the linear factor. Each control event, except the close button and the tab
 * change, is routed by a string key to ath_dim_quickset_text_action or
 * ath_dim_quickset_unit_action, and these often re-run the matching defaults method to refill the
 * tab. The defaults methods raise m_defaults_is_running while they set controls, so the change
 * events they cause return early instead of writing values back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public class DimQuicksetDlg : CplForm
    {
        /// <summary>
        /// Container disposed in Dispose; InitializeComponent never assigns it in this class, so it
        /// stays null unless set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_text;
        private System.Windows.Forms.PictureBox pb_annosymbol;
        private System.Windows.Forms.Label lbl_dimstyle;
        private System.Windows.Forms.GroupBox gb_dimstyle;
        private System.Windows.Forms.Label lbl_scales;
        private System.Windows.Forms.CheckBox chk_dimanno;
        /// <summary>
        /// Dimension scale box. It is editable only for non-annotative styles and is disabled when
        /// the scale follows the annotation scale.
        /// </summary>
        private QuavaNorSharp.Controls.cplTextBox tb_scale;
        /// <summary>
        /// Scale names from Main.acad_scales1. Its item index is used directly as an index into
        /// that scale list's key list, so both must keep the same order.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_scales;
        private System.Windows.Forms.GroupBox gb_dimtxt;
        /// <summary>
        /// Effective text height (dimtxt times the scale). A typed value is divided by dimtxt to
        /// get a new scale.
        /// </summary>
        private QuavaNorSharp.Controls.cplTextBox tb_heff;
        /// <summary>
        /// Candidate effective heights. Its items are inserted in the order ath_dim_quickset_lst
        /// returns, and that order lets a selected index be mapped back into a freshly built list.
        /// </summary>
        private QuavaNorSharp.Controls.CplListbox lb_height;
        private System.Windows.Forms.Label lbl_dimscale;
        private System.Windows.Forms.Label lbl_dimtxt;
        private System.Windows.Forms.Button btn_accept;
        private System.Windows.Forms.TabPage tab_unit;
        private System.Windows.Forms.GroupBox gb_dimazin;
        private System.Windows.Forms.CheckBox chk_dimazin_2;
        private System.Windows.Forms.CheckBox chk_dimazin_1;
        private System.Windows.Forms.GroupBox gb_dimadec;
        private System.Windows.Forms.ComboBox cb_dimadec;
        private System.Windows.Forms.Label lbl_dimadec;
        private System.Windows.Forms.GroupBox gb_dimlfac;
        private System.Windows.Forms.Label lbl_dimlfac;
        private QuavaNorSharp.Controls.cplTextBox tb_dimlfac;
        private System.Windows.Forms.GroupBox gb_dimzin;
        private System.Windows.Forms.CheckBox chk_dimzin_2;
        private System.Windows.Forms.CheckBox chk_dimzin_3;
        private System.Windows.Forms.CheckBox chk_dimzin_8;
        private System.Windows.Forms.CheckBox chk_dimzin_4;
        private System.Windows.Forms.GroupBox gb_dimstyle2;
        private System.Windows.Forms.ComboBox cb_dimdec;
        private System.Windows.Forms.Label lbl_dimdsep;
        private System.Windows.Forms.Label lbl_dimrnd;
        private System.Windows.Forms.Label lbl_dimdec;
        private QuavaNorSharp.Controls.cplTextBox tb_dimrnd;
        private System.Windows.Forms.ComboBox cb_dimdsep;
        private System.Windows.Forms.Label lbl_unit_label;
        private System.Windows.Forms.GroupBox gb_use2;
        private System.Windows.Forms.CheckBox chk_ign_scale2;
        private System.Windows.Forms.CheckBox chk_ign_style2;
        private System.Windows.Forms.Button btn_object2;
        private System.Windows.Forms.Button btn_object1;
        private System.Windows.Forms.GroupBox gb_use1;
        private System.Windows.Forms.CheckBox chk_ign_scale1;
        private System.Windows.Forms.CheckBox chk_ign_style1;
        /// <summary>
        /// Opens the scale list editor. The defaults method enables it only for annotative styles.
        /// </summary>
        private System.Windows.Forms.Button btn_scale_edit;

        public DimQuicksetDlg()
        {
            // m_isInitialized is set only after all controls exist, so it marks the point where
            // the designer setup is finished.
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Prepares the dialog before display: title, help topic, resource texts and input formats,
        /// then it opens on the text-height tab.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_DIM_437", "Schnelleinstellung");
            m_helpTopic = "~_DIM_QUICKSET";
            m_bez = "DIM_QUICKSET";
            setRscMAP();
            // A single cplEditProp is reused for four text boxes. Its flag and prec are changed
            // between calls, so each setEditFlags call must come right after the values meant for
            // that box, and reordering these lines would give a box the wrong settings.
            cplEditProp edp = new cplEditProp();
            edp.type = cplTextBox.type.kFloat;
            edp.flag = 7;
            edp.prec = 4;
            edp.format = (lFormat)getFormat();
            // tb_scale and tb_heff both take flag 7 with 4 decimals.
            tb_scale.setEditFlags(edp);
            tb_heff.setEditFlags(edp);
            AthListboxProp edp2 = new AthListboxProp();
            edp2.type = CplListbox.type.kFloat;
            edp2.prec = 2;
            edp2.format = (lFormat)getFormat();
            // The height list uses its own property type with 2 decimals, matching the 2-decimal
            // DIMTXT label built in the defaults method.
            lb_height.setEditFlags(edp2);
            edp.flag = 5;
            edp.prec = 3;
            edp.format = (lFormat)getFormat();
            // Rounding box: flag 5, 3 decimals.
            tb_dimrnd.setEditFlags(edp);
            edp.flag = 7;
            edp.prec = 1;
            edp.format = (lFormat)getFormat();
            // Linear factor box: flag 7, 1 decimal.
            tb_dimlfac.setEditFlags(edp);
            // The designer already selects index 0, which is tab_text, so assigning SelectedTab
            // here raises no SelectedIndexChanged. The mode entry and the text defaults therefore
            // have to be set explicitly.
            Main.cfgSet(new object[] { "*QUICKSET*", "MODE" }, "TEXT");
            TabCtrl.SelectedTab = tab_text;
            ath_dim_quickset_text_defaults();
        }

        /// <summary>
        /// Fills RSC_MAP with one entry per control: the control name, a resource key and a German
        /// fallback text. The whole map is built before the single upd("RSC", ...) call over the
        /// form's controls.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_accept.Name, "ATH_DCL_INIT_115", "Schließen"));
            RSC_MAP.Add(new CtrlResourceItem(tab_text.Name, "ATH_DCL_DIM_051", "Texthöhe"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimstyle.Name, "ATH_DIM_259", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimanno.Name, "ATH_CS_DIM_001", "skalierbar"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_scales.Name, "ATH_DIM_440", "Maßstab"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimtxt.Name, "ATH_DIM_256", "Texthöhe eff."));

            RSC_MAP.Add(new CtrlResourceItem(gb_use1.Name, "ATH_DIM_267", "Anwenden"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_style1.Name, "ATH_DIM_444", "Ignoriere Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_scale1.Name, "ATH_DIM_445", "Ignoriere Skallierbarkeit"));
            // The resource key carries a trailing " <" part, like the designer caption "Object <".
            RSC_MAP.Add(new CtrlResourceItem(btn_object1.Name, "ATH_DIM_285\\ <", "Object"));

            RSC_MAP.Add(new CtrlResourceItem(tab_unit.Name, "ATH_DIM_407", "Primäreinheit"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimstyle2.Name, "ATH_DIM_438", "Lineare Bemaßungen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_unit_label.Name, "ATH_CS_DIM_002", "Millimeter"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimdec.Name, "ATH_DIM_264", "Genauigkeit"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimrnd.Name, "ATH_DIM_409", "Rundung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimdsep.Name, "ATH_DIM_410", "Dezimaltrennzeichen"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimzin.Name, "ATH_DIM_412", "Null unterdrücken"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_4.Name, "ATH_DIM_413", "Vorkomma"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_8.Name, "ATH_DIM_414", "Nachkomma"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_3.Name, "ATH_DIM_415", "0 Fuß"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimzin_2.Name, "ATH_DIM_416", "0 Zoll"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimlfac.Name, "ATH_DIM_411", "Bemaßungsskalierung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimlfac.Name, "ATH_DIM_262", "Skalierungsfaktor"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimadec.Name, "ATH_DIM_439", "Winkelbemaßungen"));
            // The angular group reuses the same keys as the linear group (ATH_DIM_264, 412, 413,
            // 414), so matching labels on both halves show the same text.
            RSC_MAP.Add(new CtrlResourceItem(lbl_dimadec.Name, "ATH_DIM_264", "Genauigkeit"));
            RSC_MAP.Add(new CtrlResourceItem(gb_dimazin.Name, "ATH_DIM_412", "Null unterdrücken"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimazin_1.Name, "ATH_DIM_413", "Vorkomma"));
            RSC_MAP.Add(new CtrlResourceItem(chk_dimazin_2.Name, "ATH_DIM_414", "Nachkomma"));
            RSC_MAP.Add(new CtrlResourceItem(gb_use2.Name, "ATH_DIM_267", "Anwenden"));
            // The second tab's apply group reuses the keys of the first tab's group, because both
            // groups edit the same config entries.
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_style2.Name, "ATH_DIM_444", "Ignoriere Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem(chk_ign_scale2.Name, "ATH_DIM_445", "Ignoriere Skallierbarkeit"));
            RSC_MAP.Add(new CtrlResourceItem(btn_object2.Name, "ATH_DIM_285\\ <", "Object"));

            upd("RSC", this.Controls);
        }
        /// <summary>
        /// Close button. It is also the form's CancelButton, so Escape runs this handler as well
        /// and leaves m_ret at 1.
        /// </summary>
        private void btn_accept_Click(object sender, EventArgs e)
        {
            m_ret = 1;
            Close();
        }

        private void chk_dimanno_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_text_action("dimanno");
        }

        private void cb_scales_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_text_action("scales");
        }

        private void btn_scale_edit_Click(object sender, EventArgs e)
        {
            ath_dim_quickset_text_action("scale_edit");
        }

        /// <summary>
        /// Acts only when the text was edited. Tabbing through the box without typing does not
        /// rewrite dimscale.
        /// </summary>
        private void tb_scale_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified == true)
            {
                ath_dim_quickset_text_action("scale");
            }
        }
        private void lb_height_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_text_action("height");
        }

        /// <summary>
        /// Same Modified guard as tb_scale. An unedited effective height does not change the scale.
        /// </summary>
        private void tb_heff_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified == true)
            {
                ath_dim_quickset_text_action("heff");
            }
        }

        private void chk_ign_style1_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_text_action("ign_style");
        }
        private void chk_ign_scale1_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_text_action("ign_scale");
        }
        private void btn_object1_Click(object sender, EventArgs e)
        {
            ath_dim_quickset_text_action("object");
        }

        private void cb_dimdec_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimdec");
        }

        /// <summary>
        /// Rounding is written back only after an edit, through the unit action.
        /// </summary>
        private void tb_dimrnd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified == true)
            {
                ath_dim_quickset_unit_action("dimrnd");
            }
        }

        private void cb_dimdsep_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimdsep");
        }

        private void chk_dimzin_4_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimzin_4");
        }

        private void chk_dimzin_8_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimzin_8");
        }

        private void chk_dimzin_3_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimzin_3");
        }

        private void chk_dimzin_2_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimzin_2");
        }
        /// <summary>
        /// Linear factor is written back only after an edit.
        /// </summary>
        private void tb_dimlfac_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified == true)
            {
                ath_dim_quickset_unit_action("dimlfac");
            }
        }

        private void cb_dimadec_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimadec");
        }

        private void chk_dimazin_1_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimazin_1");
        }

        private void chk_dimazin_2_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("dimazin_2");
        }

        private void chk_ign_style2_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("ign_style");
        }

        private void chk_ign_scale2_CheckedChanged(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("ign_scale");
        }

        private void btn_object2_Click(object sender, EventArgs e)
        {
            ath_dim_quickset_unit_action("object");
        }
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = "";
            Main.cfgGet(new object[] { "*QUICKSET*", "MODE" }, ref str);
            if (TabCtrl.SelectedTab == tab_text)
            {
                Main.cfgSet(new object[] { "*QUICKSET*", "MODE" }, "TEXT");
                ath_dim_quickset_text_defaults();
            }
            else if (TabCtrl.SelectedTab == tab_unit)
            {
                Main.cfgSet(new object[] { "*QUICKSET*", "MODE" }, "UNIT");
                ath_dim_quickset_unit_defaults();
            }
        }
        /// <summary>
        /// Handles one text-tab event named by key. It returns at once while a defaults refill is
        /// running. Otherwise it first derives the current scale and effective height the same way
        /// ath_dim_quickset_text_defaults does, so list indices taken from the controls match the
        /// arrays rebuilt here.
        /// </summary>
        private void ath_dim_quickset_text_action(string key)
        {
            if (m_defaults_is_running) return;
            Main.acadUnitGet();
            bool anno = false;
            if ((int)Main.acadGetVar("dimanno") == 1) anno = true;
            double dimtxt = (double)Main.acadGetVar("dimtxt");
            double dimscale = 0.0;
            // For annotative styles the scale is the reciprocal of the annotation scale value.
            // Example: cannoscalevalue 0.01 gives dimscale 100, and with dimtxt 3.5 the effective
            // height heff is 350.
            if (anno) dimscale = 1 / (double)Main.acadGetVar("cannoscalevalue");
            else dimscale = (double)Main.acadGetVar("dimscale");
            double heff = dimtxt * dimscale;
            // Rebuilt with the same inputs the defaults method used, so lb_height.SelectedIndex
            // points at the same height here.
            double[] heff_lst = ath_dim_quickset_lst(heff);
            double[] menu_var = { };
            Main.cfgGet(new object[] { "*QUICKSET*", "SCALES" }, ref menu_var);
            string menu_hlp = "";
            Main.cfgGet(new object[] { "*QUICKSET*", "HLP" }, ref menu_hlp);
            if (key == "dimanno")
            {
                // Toggles the annotative property on the current dimension style's table object,
                // then refills the tab, because scale source, enabled boxes and the height list
                // all depend on it.
                Main.dimAnnotativeSet(Main.tblObjName("DIMSTYLE", (string)Main.acadGetVar("dimstyle")), chk_dimanno.Checked);
                ath_dim_quickset_text_defaults();
            }
            else if (key == "scales")
            {
                // The combobox index is used directly on the scale key list, relying on the
                // defaults method having inserted the keys in this same order.
                DataItem lst = Main.acad_scales1();
                int ind = cb_scales.SelectedIndex;
                object[] keys = new object[] { };
                if (lst != null) lst.getKeyList(ref keys);
                string key_str = (string)keys[ind];
                if (anno == true)
                {
                    // Annotative: switch the annotation scale by its name and store the resulting
                    // dimscale equivalent as a one-element SCALES entry.
                    Main.acadSetVar("cannoscale", key_str);
                    Main.cfgSet(new object[] { "*QUICKSET*", "SCALES" }, new double[] { 1 / (double)Main.acadGetVar("cannoscalevalue") });
                    ath_dim_quickset_text_defaults();
                }
                else
                {
                    double value = 0.0;
                    // Non-annotative: the scale's value is inverted into dimscale. Example: a
                    // value of 0.02 gives dimscale 50. If the key has no value, nothing is written
                    // and the tab is not refilled.
                    if (lst != null && lst.@get(key_str, ref value) == true)
                    {
                        Main.dDimscale(1 / value);
                        ath_dim_quickset_text_defaults();
                    }
                }
            }
            else if (key == "scale_edit")
            {
                double[] res = null;
                int idx = 1;
                if (Main.cfgGet(new object[] { "*QUICKSET*", "E" }) != null) idx = 2;
                res = LdrScalesDlg.menu(menu_var, idx, menu_hlp);
                // The stored scale list is replaced only by a non-empty result. Null or an empty
                // array leaves the config as it was, and the tab is not refilled here.
                if (res != null && res.Length != 0)
                    Main.cfgSet(new object[] { "*QUICKSET*", "SCALES" }, res);
            }
            else if (key == "scale")
            {
                // Starts from the current dimscale before reading the box, then applies the value
                // with Main.dDimscale and refills.
                double scale = dimscale;
                tb_scale.getVal(ref scale);
                Main.dDimscale(scale);
                ath_dim_quickset_text_defaults();
            }
            else if (key == "height")
            {
                int ind = lb_height.SelectedIndex;
                // A picked effective height becomes a scale by dividing by dimtxt. Example: dimtxt
                // 3.5 and the entry 175 give 50.
                dimscale = (heff_lst[ind] / dimtxt);
                if (anno == true)
                {
                    // Annotative styles cannot take a free scale, so Main.acad_scale_search turns
                    // the computed factor into an annotation scale name.
                    Main.acadSetVar("cannoscale", Main.acad_scale_search(dimscale));
                    ath_dim_quickset_text_defaults();
                }
                else
                {
                    Main.dDimscale(dimscale);
                    ath_dim_quickset_text_defaults();
                }
            }
            else if (key == "heff")
            {
                double glob = heff;
                tb_heff.getVal(ref glob);
                // Typed effective height over dimtxt. Example: 7 with dimtxt 3.5 gives 2, which is
                // then applied as dimscale or looked up as an annotation scale.
                dimscale = glob / dimtxt;
                if (anno == true)
                {
                    Main.acadSetVar("cannoscale", Main.acad_scale_search(dimscale));
                    ath_dim_quickset_text_defaults();
                }
                else
                {
                    Main.dDimscale(dimscale);
                    ath_dim_quickset_text_defaults();
                }

            }
            else if (key == "ign_style")
            {
                // Checked stores 1 and unchecked stores null. The defaults methods treat any
                // stored value other than 1 as unchecked. Both tabs write these same entries, so
                // their checkboxes mirror each other after a refill.
                if (chk_ign_style1.Checked == true) Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, 1);
                else Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, null);
            }

            else if (key == "ign_scale")
            {
                if (chk_ign_scale1.Checked == true) Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, 1);
                else Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, null);
            }
            else if (key == "object")
            {
                // Closes with m_ret 4 instead of the close button's 1, with no further changes
                // written.
                m_ret = 4;
                Close();
            }
        }
        /// <summary>
        /// Rebuilds the whole text-height tab from the current variables. It raises
        /// m_defaults_is_running for its whole run, because setting Checked, SelectedIndex and
        /// Items below fires the same events the user triggers, and without the flag those events
        /// would write values back and recurse.
        /// </summary>
        private void ath_dim_quickset_text_defaults()
        {
            m_defaults_is_running = true;
            Main.acadUnitGet();
            bool anno = false;
            if ((int)Main.acadGetVar("dimanno") == 1) anno = true;
            double dimtxt = (double)Main.acadGetVar("dimtxt");
            double dimscale = 0.0;
            if (anno) dimscale = 1 / (double)Main.acadGetVar("cannoscalevalue");
            else dimscale = (double)Main.acadGetVar("dimscale");
            double heff = dimtxt * dimscale;
            double[] heff_lst = ath_dim_quickset_lst(heff);
            DataItem lst = Main.acad_scales1();
            pb_annosymbol.Visible = anno;
            chk_dimanno.Checked = anno;
            lbl_dimstyle.Text = (string)Main.acadGetVar("dimstyle");
            object[] keys = new object[] { };
            string str = "";

            int ind = 0;
            double[] lstvalue = { };
            object[] keysR = { };
            int sel = -1;
            // Annotative branch: lists the scale names, selects the first one equal to cannoscale
            // (or none if absent, index -1), and shows the derived scale read-only.
            if (anno)
            {
                if (lst != null) lst.getKeyList(ref keys);
                ind = -1;
                string act = (string)Main.acadGetVar("cannoscale");
                cb_scales.Items.Clear();
                for (int i = 0; i < keys.Length; i++)
                {
                    // Only string keys are shown, each inserted at its position i so that the item
                    // index equals the key-list index.
                    if (keys[i].GetType() == typeof(System.String))
                    {
                        cb_scales.Items.Insert(i, keys[i]);
                        if (act == keys[i].ToString() && ind == -1) ind = i;
                    }
                }
                cb_scales.SelectedIndex = ind;
                // Format 2 uses the "0.####" pattern, so 12.5 shows as "12.5" and 1/3 as "0.3333".
                // Other formats go through setVal.
                if (getFormat() == 2)
                {
                    tb_scale.Text = String.Format("{0:0.####}", dimscale);
                }
                else
                {
                    tb_scale.setVal(dimscale);
                }
                tb_scale.Enabled = false;
            }
            else
            {
                // Non-annotative branch: the scale to select is found by value, using the _RNDL
                // config entry as a tolerance, not by name.
                double rndl = 0.0;
                Main.cfgGet("_RNDL", ref rndl);

                if (lst != null)
                {
                    lst.getKeyList(ref keys);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        double value1 = 0.0;
                        // Only keys whose value can be read are appended, so lstvalue[i] matches
                        // keysR[i] only when every key has a value.
                        if (lst.@get(keys[i], ref value1) == true) lstvalue = Basics.CplArray.Append(lstvalue, value1);
                    }
                }
                // Looks for 1/dimscale in the scale values. Example: dimscale 50 looks for 0.02
                // within the _RNDL tolerance. The nullable result is then compared with each value
                // to find the matching combobox row.
                double? ind2 = Basics.CplArray.IsMember(lstvalue, 1 / dimscale, rndl);
                lst = Main.acad_scales1();
                keysR = new object[] { };
                if (lst != null) lst.getKeyList(ref keysR);
                sel = -1;
                cb_scales.Items.Clear();
                for (int i = 0; i < keysR.Length; i++)
                {
                    if (keysR[i].GetType() == typeof(System.String))
                    {
                        cb_scales.Items.Insert(i, (string)keysR[i]);
                        if (ind2 != null && (double)ind2 == lstvalue[i] && sel == -1) sel = i;
                    }
                }
                // The selection is set only when a matching scale was found. Otherwise the
                // combobox is left with no selection, and the typed dimscale stays in tb_scale.
                if (ind2 != null) cb_scales.SelectedIndex = sel;
                if (getFormat() == 2)
                {
                    tb_scale.Text = String.Format("{0:0.####}", dimscale);
                }
                else
                {
                    tb_scale.setVal(dimscale);
                }
                tb_scale.Enabled = true;
            }
            if (getFormat() == 2)
            {
                tb_heff.Text = String.Format("{0:0.####}", heff);
            }
            else
            {
                tb_heff.setVal(heff);
            }
            // The effective height is editable only when the scale can be set freely; in
            // annotative mode it follows the annotation scale.
            if (anno) tb_heff.Enabled = false;
            else tb_heff.Enabled = true;
            lb_height.Items.Clear();
            // Items go in at their array positions so that a list index maps straight back into
            // the height array in the action handler.
            for (int i = 0; i < heff_lst.Length; i++) lb_height.Insert(i, heff_lst[i], false);
            lb_height.AlignmentPoint();
            // The current height is highlighted only when it is exactly in the list, and only if
            // the index is within the items that were inserted.
            if (Basics.CplArray.Contains(heff_lst, heff))
            {
                ind = Basics.CplArray.IndexOf(heff_lst, heff);
                if (ind != -1 && lb_height.Items.Count > ind) lb_height.SelectedIndex = ind;
            }
            str = "";
            // The raw DIMTXT is shown with 2 decimals, so the user sees the base height that every
            // list entry is a multiple of.
            Methods.LabelFormatVal(ref str, dimtxt, "kFloat", 2, (lFormat)getFormat(), false);
            lbl_dimtxt.Text = "DIMTXT = " + str;
            // The label names the variable the scale actually comes from: the annotation scale
            // name, or the numeric DIMSCALE.
            if (anno)
            {
                lbl_dimscale.Text = "CANNOSCALE = " + (string)Main.acadGetVar("cannoscale");
            }
            else
            {
                str = "";
                Methods.LabelFormatVal(ref str, dimscale, "kFloat", 2, (lFormat)getFormat(), false);
                lbl_dimscale.Text = "DIMSCALE = " + str;
            }
            int ignore_style = 0;
            // Reads the shared ignore flags, defaulting to 0 when the entry is missing, and ticks
            // a box only for the value 1.
            Main.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, ref ignore_style);
            if (ignore_style == 1) chk_ign_style1.Checked = true;
            else chk_ign_style1.Checked = false;
            int ignore_scale = 0;
            Main.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, ref ignore_scale);
            if (ignore_scale == 1) chk_ign_scale1.Checked = true;
            else chk_ign_scale1.Checked = false;
            // Scale list editing is offered only for annotative styles.
            if (anno) btn_scale_edit.Enabled = true;
            else btn_scale_edit.Enabled = false;
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Handles one units-tab event named by key and writes the matching dimension variable. It
        /// returns at once while a defaults refill is running. The current values are read first so
        /// the bit flag cases can change one bit of dimzin or dimazin and keep the others.
        /// </summary>
        private void ath_dim_quickset_unit_action(string key)
        {
            if (m_defaults_is_running) return;
            Main.acadUnitGet();
            int dimdec = (int)Main.acadGetVar("dimdec");
            double dimrnd = (double)Main.acadGetVar("dimrnd");
            string dimdsep = (string)Main.acadGetVar("dimdsep");
            int dimzin = (int)Main.acadGetVar("dimzin");
            int dimadec = (int)Main.acadGetVar("dimadec");
            int dimazin = (int)Main.acadGetVar("dimazin");
            double dimlfac = (double)Main.acadGetVar("dimlfac");
            if (key == "dimdec")
            {
                // The combobox index is written as the decimal count, so the items from
                // cpl.dim_dec_lst must be ordered from 0 decimals upward.
                int res = cb_dimdec.SelectedIndex;
                Main.acadSetVar("dimdec", res);
            }
            else if (key == "dimrnd")
            {
                double val = dimrnd;
                // The box is read, written back to itself to show the value in its configured
                // format, stored as dimrnd, and then the tab is refilled.
                tb_dimrnd.getVal(ref val);
                tb_dimrnd.setVal(val);
                Main.acadSetVar("dimrnd", val);
                ath_dim_quickset_unit_defaults();
            }
            else if (key == "dimdsep")
            {
                int ind = cb_dimdsep.SelectedIndex;
                // The combobox shows the list values, while the variable takes the key at the same
                // index. This relies on the defaults method inserting them in key-list order.
                DataItem lst = cpl.dim_dsep_lst();
                object[] keys = new object[] { };
                if (lst != null) lst.getKeyList(ref keys);
                string key_str = (string)keys[ind];
                Main.acadSetVar("dimdsep", key_str);
            }
            else if (key == "dimzin_4")
            {
                int set = 0;
                if (chk_dimzin_4.Checked == true)
                {
                    // Sets bit 4 with OR. Clearing subtracts 4 only if the bit is set. Example:
                    // dimzin 12 with this box unchecked becomes 8, and dimzin 8 stays 8.
                    set = 4 | dimzin;
                }
                else
                {
                    if (4 == (4 & dimzin))
                    {
                        set = dimzin - 4;
                    }
                    else
                    {
                        set = dimzin;
                    }
                }
                Main.acadSetVar("dimzin", set);
            }
            else if (key == "dimzin_8")
            {
                int set = 0;
                if (chk_dimzin_8.Checked == true)
                {
                    // Same handling for bit 8. Example: dimzin 4 with this box checked becomes 12.
                    set = 8 | dimzin;
                }
                else
                {
                    if (8 == (8 & dimzin))
                    {
                        set = dimzin - 8;
                    }
                    else
                    {
                        set = dimzin;
                    }
                }
                Main.acadSetVar("dimzin", set);
            }
            else if (key == "dimzin_3")
            {
                int set = 0;
                // Table mapping for the feet box, covering dimzin 0 to 3 only. Checked gives 0→0,
                // 1→3, 2→0, 3→3; unchecked gives 0→2, 1→1, 2→2, 3→1. Any other current value falls
                // through and writes 0.
                if (chk_dimzin_3.Checked == true)
                {
                    if (dimzin == 0) set = 0;
                    else if (dimzin == 1) set = 1 + 2;
                    else if (dimzin == 2) set = 0;
                    else if (dimzin == 3) set = 1 + 2;
                }
                else
                {
                    if (dimzin == 0) set = 2;
                    else if (dimzin == 1) set = 1;
                    else if (dimzin == 2) set = 2;
                    else if (dimzin == 3) set = 1;
                }
                Main.acadSetVar("dimzin", set);
            }
            else if (key == "dimzin_2")
            {
                int set = 0;
                // Table mapping for the inch box, covering dimzin 0 to 3 only. Checked gives 0→0,
                // 1→2, 2→2, 3→0; unchecked gives 0→3, 1→1, 2→1, 3→3. Any other current value
                // writes 0.
                if (chk_dimzin_2.Checked == true)
                {
                    if (dimzin == 0) set = 0;
                    else if (dimzin == 1) set = 2;
                    else if (dimzin == 2) set = 2;
                    else if (dimzin == 3) set = 0;
                }
                else
                {
                    if (dimzin == 0) set = 1 + 2;
                    else if (dimzin == 1) set = 1;
                    else if (dimzin == 2) set = 1;
                    else if (dimzin == 3) set = 1 + 2;
                }
                Main.acadSetVar("dimzin", set);
            }
            else if (key == "dimlfac")
            {
                double val = dimlfac;
                // Same read, echo, write and refill sequence as rounding, here for the linear
                // scale factor.
                tb_dimlfac.getVal(ref val);
                tb_dimlfac.setVal(val);
                Main.acadSetVar("dimlfac", val);
                ath_dim_quickset_unit_defaults();
            }
            else if (key == "dimadec")
            {
                // The angular precision index is written as the decimal count, in the same way as
                // dimdec.
                int res = cb_dimadec.SelectedIndex;
                Main.acadSetVar("dimadec", res);
            }
            else if (key == "dimazin_1")
            {
                int set = 0;
                if (chk_dimazin_1.Checked == true)
                {
                    // Sets bit 1 of dimazin with OR, or subtracts it only when present. Example:
                    // dimazin 3 with this box unchecked becomes 2.
                    set = 1 | dimazin;
                }
                else
                {
                    if (1 == (1 & dimazin))
                    {
                        set = dimazin - 1;
                    }
                    else
                    {
                        set = dimazin;
                    }
                }
                Main.acadSetVar("dimazin", set);
            }
            else if (key == "dimazin_2")
            {
                int set = 0;
                if (chk_dimazin_2.Checked == true)
                {
                    // Same handling for bit 2 of dimazin. Example: dimazin 1 with this box checked
                    // becomes 3.
                    set = 2 | dimazin;
                }
                else
                {
                    if (2 == (2 & dimazin))
                    {
                        set = dimazin - 2;
                    }
                    else
                    {
                        set = dimazin;
                    }
                }
                Main.acadSetVar("dimazin", set);
            }
            else if (key == "ign_style")
            {
                // Same shared ignore entries as the text tab, written from this tab's checkboxes.
                if (chk_ign_style2.Checked == true) Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, 1);
                else Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, null);
            }
            else if (key == "ign_scale")
            {
                if (chk_ign_scale2.Checked == true) Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, 1);
                else Main.cfgSet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, null);
            }
            else if (key == "object")
            {
                m_ret = 4;
                Close();
            }
        }
        /// <summary>
        /// Rebuilds the units tab from the current variables under the same m_defaults_is_running
        /// guard. It switches between feet/inch zero options and decimal options according to the
        /// drawing unit returned by Main.acadUnitGet.
        /// </summary>
        private void ath_dim_quickset_unit_defaults()
        {
            m_defaults_is_running = true;
            lUnit unit = lUnit.kINVALID;
            unit = Main.acadUnitGet();
            bool dimlin = false;
            // Inches and feet count as the feet/inch case. Every other unit, kINVALID included,
            // takes the decimal branch.
            if (Basics.CplArray.IndexOf(new lUnit[] { lUnit.kInches, lUnit.kFeet }, unit) != -1) dimlin = true;
            int dimdec = (int)Main.acadGetVar("dimdec");
            double dimrnd = (double)Main.acadGetVar("dimrnd");
            string dimdsep = (string)Main.acadGetVar("dimdsep");
            int dimzin = (int)Main.acadGetVar("dimzin");
            int dimadec = (int)Main.acadGetVar("dimadec");
            int dimazin = (int)Main.acadGetVar("dimazin");

            string str = "";
            // The unit's enum name is located in Enum.GetNames order, and the same position is
            // used in Main.acadUnits(), so that list must follow the enum's name order. An
            // unmatched name leaves the label empty.
            int ind = Basics.CplArray.IndexOf(Enum.GetNames(typeof(lUnit)), unit.ToString());
            if (ind != -1) str = Main.acadUnits()[ind];
            lbl_unit_label.Text = str;
            cb_dimdec.Items.Clear();
            string[] lst = new string[] { };
            // The precision entries depend on the unit case, and the stored dimdec is used
            // directly as the index to select.
            lst = cpl.dim_dec_lst(dimlin);
            for (int i = 0; i < lst.Length; i++) cb_dimdec.Items.Insert(i, lst[i]);
            cb_dimdec.SelectedIndex = dimdec;
            if (getFormat() == 2)
            {
                tb_dimrnd.Text = String.Format("{0:0.####}", dimrnd);
            }
            else
            {
                tb_dimrnd.setVal(dimrnd);
            }

            // Feet/inch case: the separator list and the leading/trailing boxes are emptied and
            // disabled. Only the 0 feet and 0 inch boxes are offered, set from dimzin: 0 ticks
            // both, 2 ticks only inch, 3 ticks only feet, and any other value ticks neither.
            if (dimlin)
            {
                cb_dimdsep.Items.Clear();
                cb_dimdsep.Enabled = false;
                chk_dimzin_4.Checked = false;
                chk_dimzin_4.Enabled = false;
                chk_dimzin_8.Checked = false;
                chk_dimzin_8.Enabled = false;
                chk_dimzin_2.Enabled = true;
                chk_dimzin_3.Enabled = true;
                if (dimzin == 0)
                {
                    chk_dimzin_3.Checked = true;
                    chk_dimzin_2.Checked = true;
                }
                else if (dimzin == 2)
                {
                    chk_dimzin_3.Checked = false;
                    chk_dimzin_2.Checked = true;
                }
                else if (dimzin == 3)
                {
                    chk_dimzin_3.Checked = true;
                    chk_dimzin_2.Checked = false;
                }
                else
                {
                    chk_dimzin_3.Checked = false;
                    chk_dimzin_2.Checked = false;
                }
            }
            else
            {
                ind = -1;
                cb_dimdsep.Items.Clear();
                DataItem values = cpl.dim_dsep_lst();
                object[] keys = new object[] { };
                if (values != null) values.getKeyList(ref keys);
                // Decimal case: shows each separator's display value and selects the first key
                // equal to dimdsep. If no key matches, the combobox is left without a selection.
                for (int i = 0; i < keys.Length; i++)
                {
                    string stra = "";
                    if (values.@get(keys[i], ref stra) == true)
                    {
                        cb_dimdsep.Items.Insert(i, stra);
                        if (dimdsep == keys[i].ToString() && ind == -1) ind = i;
                    }
                }
                if (ind != -1) cb_dimdsep.SelectedIndex = ind;
                cb_dimdsep.Enabled = true;
                chk_dimzin_2.Checked = false;
                chk_dimzin_2.Enabled = false;
                chk_dimzin_3.Checked = false;
                chk_dimzin_3.Enabled = false;
                // The leading and trailing boxes mirror bits 4 and 8 of dimzin, and the feet/inch
                // boxes are cleared and disabled.
                chk_dimzin_4.Checked = (4 == (4 & dimzin));
                chk_dimzin_4.Enabled = true;
                chk_dimzin_8.Checked = (8 == (8 & dimzin));
                chk_dimzin_8.Enabled = true;
            }
            tb_dimlfac.setVal((double)Main.acadGetVar("dimlfac"));
            cb_dimadec.Items.Clear();
            lst = new string[] { };
            // Angular precision always uses the non-feet/inch list, whatever the drawing unit is.
            lst = cpl.dim_dec_lst(false);
            for (int i = 0; i < lst.Length; i++) cb_dimadec.Items.Insert(i, lst[i]);
            cb_dimadec.SelectedIndex = dimadec;
            // The angular zero boxes mirror bits 1 and 2 of dimazin.
            chk_dimazin_1.Checked = (1 == (1 & dimazin));
            chk_dimazin_2.Checked = (2 == (2 & dimazin));
            int ignore_style = 0;
            Main.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "STYLE" }, ref ignore_style);
            if (ignore_style == 1) chk_ign_style2.Checked = true;
            else chk_ign_style2.Checked = false;
            int ignore_scale = 0;
            Main.cfgGet(new object[] { "*QUICKSET*", "IGNORE", "SCALE" }, ref ignore_scale);
            if (ignore_scale == 1) chk_ign_scale2.Checked = true;
            else chk_ign_scale2.Checked = false;
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Builds the candidate effective heights for lb_height from dimtxt. For annotative styles
        /// it gives one height per annotation scale, in scale-list order, without adding heff or
        /// sorting. Otherwise it gives a fixed series of multiples of dimtxt, adds heff when it is
        /// missing, and sorts the result ascending.
        /// </summary>
        private double[] ath_dim_quickset_lst(double heff)
        {
            double dimtxt = (double)Main.acadGetVar("dimtxt");
            bool anno = false;
            if ((int)Main.acadGetVar("dimanno") == 1) anno = true;
            lUnit unit = lUnit.kINVALID;
            unit = Main.acadUnitGet();
            double[] res = { };
            if (anno == true)
            {
                // Each scale value is inverted and multiplied by dimtxt. Example: dimtxt 2.5 and
                // value 0.01 give 250. Keys without a value are skipped.
                DataItem lst = Main.acad_scales1();
                object[] keys = new object[] { };
                if (lst != null) lst.getKeyList(ref keys);
                for (int i = 0; i < keys.Length; i++)
                {
                    double value = 0.0;
                    if (lst.@get(keys[i], ref value) == true)
                        res = Basics.CplArray.Append(res, (1 / value) * dimtxt);
                }
            }
            else if (unit == lUnit.kINVALID)
            {
                // kINVALID case: several factors are truncated to whole numbers. Example with
                // dimtxt 2.5: 1.5× gives 3, 3× gives 7, 6× gives 15, 16× gives 40, 75× gives 187
                // and 150× gives 375.
                res = Basics.CplArray.Append(res, 1 * dimtxt);
                res = Basics.CplArray.Append(res, (int)(1.5 * dimtxt));
                res = Basics.CplArray.Append(res, 2 * dimtxt);
                res = Basics.CplArray.Append(res, (int)(3 * dimtxt));
                res = Basics.CplArray.Append(res, 4 * dimtxt);
                res = Basics.CplArray.Append(res, 5 * dimtxt);
                // With dimtxt exactly 3.5, the fixed entries 20, 50, 100, 250 and 500 replace the
                // 6×, 16×, 30×, 75× and 150× products. The full list is then 3.5, 5, 7, 10, 14,
                // 17.5, 20, 28, 35, 50, 70, 100, 140, 175, 250, 350, 500, 700.
                if (dimtxt == 3.5)
                    res = Basics.CplArray.Append(res, 20);
                else
                    res = Basics.CplArray.Append(res, (int)(6 * dimtxt));
                res = Basics.CplArray.Append(res, 8 * dimtxt);
                res = Basics.CplArray.Append(res, 10 * dimtxt);
                if (dimtxt == 3.5)
                    res = Basics.CplArray.Append(res, 50);
                else
                    res = Basics.CplArray.Append(res, (int)(16 * dimtxt));
                res = Basics.CplArray.Append(res, 20 * dimtxt);
                if (dimtxt == 3.5)
                    res = Basics.CplArray.Append(res, 100);
                else
                    res = Basics.CplArray.Append(res, 30 * dimtxt);
                res = Basics.CplArray.Append(res, 40 * dimtxt);
                res = Basics.CplArray.Append(res, 50 * dimtxt);
                if (dimtxt == 3.5)
                    res = Basics.CplArray.Append(res, 250);
                else
                    res = Basics.CplArray.Append(res, (int)(75 * dimtxt));
                res = Basics.CplArray.Append(res, 100 * dimtxt);
                if (dimtxt == 3.5)
                    res = Basics.CplArray.Append(res, 500);
                else
                    res = Basics.CplArray.Append(res, (int)(150 * dimtxt));
                res = Basics.CplArray.Append(res, 200 * dimtxt);
                // The current height is added when it is absent, so the action handler can always
                // find and keep it, and sorting then puts it in its place by size.
                if (Basics.CplArray.Contains(res, heff) == false)
                    res = Basics.CplArray.InsertAt<double>(res, 0, heff);
                Array.Sort(res);
            }
            else
            {
                // Any other known unit uses the shorter series of 1, 2, 4, 5, 8, 10, 20, 40, 50,
                // 100 and 200 times dimtxt. Example: dimtxt 2.5 gives 2.5, 5, 10, 12.5, 20, 25,
                // 50, 100, 125, 250, 500.
                res = Basics.CplArray.Append(res, 1 * dimtxt);
                res = Basics.CplArray.Append(res, 2 * dimtxt);
                res = Basics.CplArray.Append(res, 4 * dimtxt);
                res = Basics.CplArray.Append(res, 5 * dimtxt);
                res = Basics.CplArray.Append(res, 8 * dimtxt);
                res = Basics.CplArray.Append(res, 10 * dimtxt);
                res = Basics.CplArray.Append(res, 20 * dimtxt);
                res = Basics.CplArray.Append(res, 40 * dimtxt);
                res = Basics.CplArray.Append(res, 50 * dimtxt);
                res = Basics.CplArray.Append(res, 100 * dimtxt);
                res = Basics.CplArray.Append(res, 200 * dimtxt);
                if (Basics.CplArray.Contains(res, heff) == false)
                    res = Basics.CplArray.InsertAt<double>(res, 0, heff);
                Array.Sort(res);
            }
            return (res);
        }

        /// <summary>
        /// Releases the components container when disposing, then lets the base form dispose itself
        /// and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out both tabs and wires each control event to its handler. It hides the
        /// inherited OK and Cancel buttons and places btn_accept in the inherited panel4.
        /// btn_accept is also the form's CancelButton. Designer texts are German defaults that
        /// setRscMAP later replaces through RSC_MAP.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimQuicksetDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_text = new System.Windows.Forms.TabPage();
            this.btn_object1 = new System.Windows.Forms.Button();
            this.gb_use1 = new System.Windows.Forms.GroupBox();
            this.chk_ign_scale1 = new System.Windows.Forms.CheckBox();
            this.chk_ign_style1 = new System.Windows.Forms.CheckBox();
            this.gb_dimtxt = new System.Windows.Forms.GroupBox();
            this.tb_heff = new QuavaNorSharp.Controls.cplTextBox();
            this.lb_height = new QuavaNorSharp.Controls.CplListbox();
            this.lbl_dimscale = new System.Windows.Forms.Label();
            this.lbl_dimtxt = new System.Windows.Forms.Label();
            this.gb_dimstyle = new System.Windows.Forms.GroupBox();
            this.btn_scale_edit = new System.Windows.Forms.Button();
            this.tb_scale = new QuavaNorSharp.Controls.cplTextBox();
            this.cb_scales = new System.Windows.Forms.ComboBox();
            this.lbl_scales = new System.Windows.Forms.Label();
            this.chk_dimanno = new System.Windows.Forms.CheckBox();
            this.pb_annosymbol = new System.Windows.Forms.PictureBox();
            this.lbl_dimstyle = new System.Windows.Forms.Label();
            this.tab_unit = new System.Windows.Forms.TabPage();
            this.btn_object2 = new System.Windows.Forms.Button();
            this.gb_use2 = new System.Windows.Forms.GroupBox();
            this.chk_ign_scale2 = new System.Windows.Forms.CheckBox();
            this.chk_ign_style2 = new System.Windows.Forms.CheckBox();
            this.gb_dimadec = new System.Windows.Forms.GroupBox();
            this.cb_dimadec = new System.Windows.Forms.ComboBox();
            this.lbl_dimadec = new System.Windows.Forms.Label();
            this.gb_dimazin = new System.Windows.Forms.GroupBox();
            this.chk_dimazin_2 = new System.Windows.Forms.CheckBox();
            this.chk_dimazin_1 = new System.Windows.Forms.CheckBox();
            this.gb_dimstyle2 = new System.Windows.Forms.GroupBox();
            this.cb_dimdec = new System.Windows.Forms.ComboBox();
            this.lbl_dimdsep = new System.Windows.Forms.Label();
            this.lbl_dimrnd = new System.Windows.Forms.Label();
            this.lbl_dimdec = new System.Windows.Forms.Label();
            this.gb_dimlfac = new System.Windows.Forms.GroupBox();
            this.lbl_dimlfac = new System.Windows.Forms.Label();
            this.tb_dimlfac = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_dimrnd = new QuavaNorSharp.Controls.cplTextBox();
            this.gb_dimzin = new System.Windows.Forms.GroupBox();
            this.chk_dimzin_2 = new System.Windows.Forms.CheckBox();
            this.chk_dimzin_3 = new System.Windows.Forms.CheckBox();
            this.chk_dimzin_8 = new System.Windows.Forms.CheckBox();
            this.chk_dimzin_4 = new System.Windows.Forms.CheckBox();
            this.cb_dimdsep = new System.Windows.Forms.ComboBox();
            this.lbl_unit_label = new System.Windows.Forms.Label();
            this.btn_accept = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_text.SuspendLayout();
            this.gb_use1.SuspendLayout();
            this.gb_dimtxt.SuspendLayout();
            this.gb_dimstyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).BeginInit();
            this.tab_unit.SuspendLayout();
            this.gb_use2.SuspendLayout();
            this.gb_dimadec.SuspendLayout();
            this.gb_dimazin.SuspendLayout();
            this.gb_dimstyle2.SuspendLayout();
            this.gb_dimlfac.SuspendLayout();
            this.gb_dimzin.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btn_accept);
            this.panel4.Location = new System.Drawing.Point(89, 576);
            this.panel4.TabIndex = 0;
            this.panel4.Controls.SetChildIndex(this.btn_Cancel, 0);
            this.panel4.Controls.SetChildIndex(this.btn_accept, 0);
            this.panel4.Controls.SetChildIndex(this.btn_Help, 0);
            this.panel4.Controls.SetChildIndex(this.btn_OK, 0);
            // 
            // btn_OK
            // 
            this.btn_OK.Visible = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Visible = false;
            // 
            // TabCtrl
            // 
            this.TabCtrl.Controls.Add(this.tab_text);
            this.TabCtrl.Controls.Add(this.tab_unit);
            this.TabCtrl.Location = new System.Drawing.Point(12, 12);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(308, 558);
            this.TabCtrl.TabIndex = 1;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_text
            // 
            this.tab_text.Controls.Add(this.btn_object1);
            this.tab_text.Controls.Add(this.gb_use1);
            this.tab_text.Controls.Add(this.gb_dimtxt);
            this.tab_text.Controls.Add(this.gb_dimstyle);
            this.tab_text.Location = new System.Drawing.Point(4, 22);
            this.tab_text.Name = "tab_text";
            this.tab_text.Padding = new System.Windows.Forms.Padding(3);
            this.tab_text.Size = new System.Drawing.Size(300, 532);
            this.tab_text.TabIndex = 0;
            this.tab_text.Text = "Texthöhe";
            this.tab_text.UseVisualStyleBackColor = true;
            // 
            // btn_object1
            // 
            this.btn_object1.Location = new System.Drawing.Point(173, 503);
            this.btn_object1.Name = "btn_object1";
            this.btn_object1.Size = new System.Drawing.Size(120, 23);
            this.btn_object1.TabIndex = 8;
            this.btn_object1.Text = "Object <";
            this.btn_object1.UseVisualStyleBackColor = true;
            this.btn_object1.Click += new System.EventHandler(this.btn_object1_Click);
            // 
            // gb_use1
            // 
            this.gb_use1.Controls.Add(this.chk_ign_scale1);
            this.gb_use1.Controls.Add(this.chk_ign_style1);
            this.gb_use1.Location = new System.Drawing.Point(6, 427);
            this.gb_use1.Name = "gb_use1";
            this.gb_use1.Size = new System.Drawing.Size(287, 70);
            this.gb_use1.TabIndex = 7;
            this.gb_use1.TabStop = false;
            this.gb_use1.Text = "Anwenden";
            // 
            // chk_ign_scale1
            // 
            this.chk_ign_scale1.AutoSize = true;
            this.chk_ign_scale1.Location = new System.Drawing.Point(20, 42);
            this.chk_ign_scale1.Name = "chk_ign_scale1";
            this.chk_ign_scale1.Size = new System.Drawing.Size(134, 17);
            this.chk_ign_scale1.TabIndex = 1;
            this.chk_ign_scale1.Text = "Ignoriere Skalierbarkeit";
            this.chk_ign_scale1.UseVisualStyleBackColor = true;
            this.chk_ign_scale1.CheckedChanged += new System.EventHandler(this.chk_ign_scale1_CheckedChanged);
            // 
            // chk_ign_style1
            // 
            this.chk_ign_style1.AutoSize = true;
            this.chk_ign_style1.Location = new System.Drawing.Point(20, 19);
            this.chk_ign_style1.Name = "chk_ign_style1";
            this.chk_ign_style1.Size = new System.Drawing.Size(138, 17);
            this.chk_ign_style1.TabIndex = 0;
            this.chk_ign_style1.Text = "Ignoriere Bemaßungsstil";
            this.chk_ign_style1.UseVisualStyleBackColor = true;
            this.chk_ign_style1.CheckedChanged += new System.EventHandler(this.chk_ign_style1_CheckedChanged);
            // 
            // gb_dimtxt
            // 
            this.gb_dimtxt.Controls.Add(this.tb_heff);
            this.gb_dimtxt.Controls.Add(this.lb_height);
            this.gb_dimtxt.Controls.Add(this.lbl_dimscale);
            this.gb_dimtxt.Controls.Add(this.lbl_dimtxt);
            this.gb_dimtxt.Location = new System.Drawing.Point(6, 88);
            this.gb_dimtxt.Name = "gb_dimtxt";
            this.gb_dimtxt.Size = new System.Drawing.Size(287, 333);
            this.gb_dimtxt.TabIndex = 1;
            this.gb_dimtxt.TabStop = false;
            this.gb_dimtxt.Text = "Texthöhe eff.";
            // 
            // tb_heff
            // 
            this.tb_heff.Location = new System.Drawing.Point(141, 304);
            this.tb_heff.Name = "tb_heff";
            this.tb_heff.Size = new System.Drawing.Size(81, 20);
            this.tb_heff.TabIndex = 3;
            this.tb_heff.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_heff.Validating += new System.ComponentModel.CancelEventHandler(this.tb_heff_Validating);
            // 
            // lb_height
            // 
            this.lb_height.FormattingEnabled = true;
            this.lb_height.Location = new System.Drawing.Point(141, 19);
            this.lb_height.Name = "lb_height";
            this.lb_height.Size = new System.Drawing.Size(81, 277);
            this.lb_height.TabIndex = 2;
            this.lb_height.SelectedIndexChanged += new System.EventHandler(this.lb_height_SelectedIndexChanged);
            // 
            // lbl_dimscale
            // 
            this.lbl_dimscale.AutoSize = true;
            this.lbl_dimscale.Location = new System.Drawing.Point(16, 163);
            this.lbl_dimscale.Name = "lbl_dimscale";
            this.lbl_dimscale.Size = new System.Drawing.Size(61, 13);
            this.lbl_dimscale.TabIndex = 1;
            this.lbl_dimscale.Text = "DIMSCALE";
            // 
            // lbl_dimtxt
            // 
            this.lbl_dimtxt.AutoSize = true;
            this.lbl_dimtxt.Location = new System.Drawing.Point(16, 139);
            this.lbl_dimtxt.Name = "lbl_dimtxt";
            this.lbl_dimtxt.Size = new System.Drawing.Size(48, 13);
            this.lbl_dimtxt.TabIndex = 0;
            this.lbl_dimtxt.Text = "DIMTXT";
            // 
            // gb_dimstyle
            // 
            this.gb_dimstyle.Controls.Add(this.btn_scale_edit);
            this.gb_dimstyle.Controls.Add(this.tb_scale);
            this.gb_dimstyle.Controls.Add(this.cb_scales);
            this.gb_dimstyle.Controls.Add(this.lbl_scales);
            this.gb_dimstyle.Controls.Add(this.chk_dimanno);
            this.gb_dimstyle.Controls.Add(this.pb_annosymbol);
            this.gb_dimstyle.Controls.Add(this.lbl_dimstyle);
            this.gb_dimstyle.Location = new System.Drawing.Point(6, 6);
            this.gb_dimstyle.Name = "gb_dimstyle";
            this.gb_dimstyle.Size = new System.Drawing.Size(287, 76);
            this.gb_dimstyle.TabIndex = 0;
            this.gb_dimstyle.TabStop = false;
            this.gb_dimstyle.Text = "Bemaßungsstil";
            // 
            // btn_scale_edit
            // 
            this.btn_scale_edit.Location = new System.Drawing.Point(154, 41);
            this.btn_scale_edit.Name = "btn_scale_edit";
            this.btn_scale_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_scale_edit.TabIndex = 40;
            this.btn_scale_edit.Text = "...";
            this.btn_scale_edit.UseVisualStyleBackColor = true;
            this.btn_scale_edit.Click += new System.EventHandler(this.btn_scale_edit_Click);
            // 
            // tb_scale
            // 
            this.tb_scale.Location = new System.Drawing.Point(196, 43);
            this.tb_scale.Name = "tb_scale";
            this.tb_scale.Size = new System.Drawing.Size(81, 20);
            this.tb_scale.TabIndex = 4;
            this.tb_scale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_scale.Validating += new System.ComponentModel.CancelEventHandler(this.tb_scale_Validating);
            // 
            // cb_scales
            // 
            this.cb_scales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_scales.FormattingEnabled = true;
            this.cb_scales.Location = new System.Drawing.Point(60, 42);
            this.cb_scales.Name = "cb_scales";
            this.cb_scales.Size = new System.Drawing.Size(88, 21);
            this.cb_scales.TabIndex = 3;
            this.cb_scales.SelectedIndexChanged += new System.EventHandler(this.cb_scales_SelectedIndexChanged);
            // 
            // lbl_scales
            // 
            this.lbl_scales.AutoSize = true;
            this.lbl_scales.Location = new System.Drawing.Point(6, 46);
            this.lbl_scales.Name = "lbl_scales";
            this.lbl_scales.Size = new System.Drawing.Size(48, 13);
            this.lbl_scales.TabIndex = 2;
            this.lbl_scales.Text = "Maßstab";
            // 
            // chk_dimanno
            // 
            this.chk_dimanno.AutoSize = true;
            this.chk_dimanno.Location = new System.Drawing.Point(6, 19);
            this.chk_dimanno.Name = "chk_dimanno";
            this.chk_dimanno.Size = new System.Drawing.Size(71, 17);
            this.chk_dimanno.TabIndex = 0;
            this.chk_dimanno.Text = "skalierbar";
            this.chk_dimanno.UseVisualStyleBackColor = true;
            this.chk_dimanno.CheckedChanged += new System.EventHandler(this.chk_dimanno_CheckedChanged);
            // 
            // pb_annosymbol
            // 
            this.pb_annosymbol.BackColor = System.Drawing.Color.Transparent;
            this.pb_annosymbol.BackgroundImage = Properties.Resources.Annoscale;
            this.pb_annosymbol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pb_annosymbol.Location = new System.Drawing.Point(96, 19);
            this.pb_annosymbol.Name = "pb_annosymbol";
            this.pb_annosymbol.Size = new System.Drawing.Size(17, 17);
            this.pb_annosymbol.TabIndex = 39;
            this.pb_annosymbol.TabStop = false;
            this.pb_annosymbol.Visible = false;
            // 
            // lbl_dimstyle
            // 
            this.lbl_dimstyle.AutoSize = true;
            this.lbl_dimstyle.Location = new System.Drawing.Point(119, 21);
            this.lbl_dimstyle.Name = "lbl_dimstyle";
            this.lbl_dimstyle.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimstyle.TabIndex = 1;
            this.lbl_dimstyle.Text = "ATHENA";
            // 
            // tab_unit
            // 
            this.tab_unit.Controls.Add(this.btn_object2);
            this.tab_unit.Controls.Add(this.gb_use2);
            this.tab_unit.Controls.Add(this.gb_dimadec);
            this.tab_unit.Controls.Add(this.gb_dimstyle2);
            this.tab_unit.Location = new System.Drawing.Point(4, 22);
            this.tab_unit.Name = "tab_unit";
            this.tab_unit.Padding = new System.Windows.Forms.Padding(3);
            this.tab_unit.Size = new System.Drawing.Size(300, 532);
            this.tab_unit.TabIndex = 1;
            this.tab_unit.Text = "Primäreinheit";
            this.tab_unit.UseVisualStyleBackColor = true;
            // 
            // btn_object2
            // 
            this.btn_object2.Location = new System.Drawing.Point(174, 501);
            this.btn_object2.Name = "btn_object2";
            this.btn_object2.Size = new System.Drawing.Size(120, 23);
            this.btn_object2.TabIndex = 6;
            this.btn_object2.Text = "Object <";
            this.btn_object2.UseVisualStyleBackColor = true;
            this.btn_object2.Click += new System.EventHandler(this.btn_object2_Click);
            // 
            // gb_use2
            // 
            this.gb_use2.Controls.Add(this.chk_ign_scale2);
            this.gb_use2.Controls.Add(this.chk_ign_style2);
            this.gb_use2.Location = new System.Drawing.Point(7, 425);
            this.gb_use2.Name = "gb_use2";
            this.gb_use2.Size = new System.Drawing.Size(287, 70);
            this.gb_use2.TabIndex = 3;
            this.gb_use2.TabStop = false;
            this.gb_use2.Text = "Anwenden";
            // 
            // chk_ign_scale2
            // 
            this.chk_ign_scale2.AutoSize = true;
            this.chk_ign_scale2.Location = new System.Drawing.Point(20, 42);
            this.chk_ign_scale2.Name = "chk_ign_scale2";
            this.chk_ign_scale2.Size = new System.Drawing.Size(134, 17);
            this.chk_ign_scale2.TabIndex = 1;
            this.chk_ign_scale2.Text = "Ignoriere Skalierbarkeit";
            this.chk_ign_scale2.UseVisualStyleBackColor = true;
            this.chk_ign_scale2.CheckedChanged += new System.EventHandler(this.chk_ign_scale2_CheckedChanged);
            // 
            // chk_ign_style2
            // 
            this.chk_ign_style2.AutoSize = true;
            this.chk_ign_style2.Location = new System.Drawing.Point(20, 19);
            this.chk_ign_style2.Name = "chk_ign_style2";
            this.chk_ign_style2.Size = new System.Drawing.Size(138, 17);
            this.chk_ign_style2.TabIndex = 0;
            this.chk_ign_style2.Text = "Ignoriere Bemaßungsstil";
            this.chk_ign_style2.UseVisualStyleBackColor = true;
            this.chk_ign_style2.CheckedChanged += new System.EventHandler(this.chk_ign_style2_CheckedChanged);
            // 
            // gb_dimadec
            // 
            this.gb_dimadec.Controls.Add(this.cb_dimadec);
            this.gb_dimadec.Controls.Add(this.lbl_dimadec);
            this.gb_dimadec.Controls.Add(this.gb_dimazin);
            this.gb_dimadec.Location = new System.Drawing.Point(6, 285);
            this.gb_dimadec.Name = "gb_dimadec";
            this.gb_dimadec.Size = new System.Drawing.Size(287, 134);
            this.gb_dimadec.TabIndex = 1;
            this.gb_dimadec.TabStop = false;
            this.gb_dimadec.Text = "Winkelbemaßungen";
            // 
            // cb_dimadec
            // 
            this.cb_dimadec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dimadec.FormattingEnabled = true;
            this.cb_dimadec.Location = new System.Drawing.Point(144, 21);
            this.cb_dimadec.Name = "cb_dimadec";
            this.cb_dimadec.Size = new System.Drawing.Size(127, 21);
            this.cb_dimadec.TabIndex = 1;
            this.cb_dimadec.SelectedIndexChanged += new System.EventHandler(this.cb_dimadec_SelectedIndexChanged);
            // 
            // lbl_dimadec
            // 
            this.lbl_dimadec.AutoSize = true;
            this.lbl_dimadec.Location = new System.Drawing.Point(17, 25);
            this.lbl_dimadec.Name = "lbl_dimadec";
            this.lbl_dimadec.Size = new System.Drawing.Size(64, 13);
            this.lbl_dimadec.TabIndex = 0;
            this.lbl_dimadec.Text = "Genauigkeit";
            // 
            // gb_dimazin
            // 
            this.gb_dimazin.Controls.Add(this.chk_dimazin_2);
            this.gb_dimazin.Controls.Add(this.chk_dimazin_1);
            this.gb_dimazin.Location = new System.Drawing.Point(10, 52);
            this.gb_dimazin.Name = "gb_dimazin";
            this.gb_dimazin.Size = new System.Drawing.Size(269, 70);
            this.gb_dimazin.TabIndex = 2;
            this.gb_dimazin.TabStop = false;
            this.gb_dimazin.Text = "Null unterdrücken";
            // 
            // chk_dimazin_2
            // 
            this.chk_dimazin_2.AutoSize = true;
            this.chk_dimazin_2.Location = new System.Drawing.Point(20, 42);
            this.chk_dimazin_2.Name = "chk_dimazin_2";
            this.chk_dimazin_2.Size = new System.Drawing.Size(86, 17);
            this.chk_dimazin_2.TabIndex = 1;
            this.chk_dimazin_2.Text = "Nachkomma";
            this.chk_dimazin_2.UseVisualStyleBackColor = true;
            this.chk_dimazin_2.CheckedChanged += new System.EventHandler(this.chk_dimazin_2_CheckedChanged);
            // 
            // chk_dimazin_1
            // 
            this.chk_dimazin_1.AutoSize = true;
            this.chk_dimazin_1.Location = new System.Drawing.Point(20, 19);
            this.chk_dimazin_1.Name = "chk_dimazin_1";
            this.chk_dimazin_1.Size = new System.Drawing.Size(76, 17);
            this.chk_dimazin_1.TabIndex = 0;
            this.chk_dimazin_1.Text = "Vorkomma";
            this.chk_dimazin_1.UseVisualStyleBackColor = true;
            this.chk_dimazin_1.CheckedChanged += new System.EventHandler(this.chk_dimazin_1_CheckedChanged);
            // 
            // gb_dimstyle2
            // 
            this.gb_dimstyle2.Controls.Add(this.cb_dimdec);
            this.gb_dimstyle2.Controls.Add(this.lbl_dimdsep);
            this.gb_dimstyle2.Controls.Add(this.lbl_dimrnd);
            this.gb_dimstyle2.Controls.Add(this.lbl_dimdec);
            this.gb_dimstyle2.Controls.Add(this.gb_dimlfac);
            this.gb_dimstyle2.Controls.Add(this.tb_dimrnd);
            this.gb_dimstyle2.Controls.Add(this.gb_dimzin);
            this.gb_dimstyle2.Controls.Add(this.cb_dimdsep);
            this.gb_dimstyle2.Controls.Add(this.lbl_unit_label);
            this.gb_dimstyle2.Location = new System.Drawing.Point(7, 6);
            this.gb_dimstyle2.Name = "gb_dimstyle2";
            this.gb_dimstyle2.Size = new System.Drawing.Size(287, 273);
            this.gb_dimstyle2.TabIndex = 0;
            this.gb_dimstyle2.TabStop = false;
            this.gb_dimstyle2.Text = "Lineare Bemaßungen";
            // 
            // cb_dimdec
            // 
            this.cb_dimdec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dimdec.FormattingEnabled = true;
            this.cb_dimdec.Location = new System.Drawing.Point(144, 46);
            this.cb_dimdec.Name = "cb_dimdec";
            this.cb_dimdec.Size = new System.Drawing.Size(127, 21);
            this.cb_dimdec.TabIndex = 2;
            this.cb_dimdec.SelectedIndexChanged += new System.EventHandler(this.cb_dimdec_SelectedIndexChanged);
            // 
            // lbl_dimdsep
            // 
            this.lbl_dimdsep.AutoSize = true;
            this.lbl_dimdsep.Location = new System.Drawing.Point(17, 102);
            this.lbl_dimdsep.Name = "lbl_dimdsep";
            this.lbl_dimdsep.Size = new System.Drawing.Size(105, 13);
            this.lbl_dimdsep.TabIndex = 5;
            this.lbl_dimdsep.Text = "Dezimaltrennzeichen";
            // 
            // lbl_dimrnd
            // 
            this.lbl_dimrnd.AutoSize = true;
            this.lbl_dimrnd.Location = new System.Drawing.Point(17, 76);
            this.lbl_dimrnd.Name = "lbl_dimrnd";
            this.lbl_dimrnd.Size = new System.Drawing.Size(51, 13);
            this.lbl_dimrnd.TabIndex = 3;
            this.lbl_dimrnd.Text = "Rundung";
            // 
            // lbl_dimdec
            // 
            this.lbl_dimdec.AutoSize = true;
            this.lbl_dimdec.Location = new System.Drawing.Point(17, 49);
            this.lbl_dimdec.Name = "lbl_dimdec";
            this.lbl_dimdec.Size = new System.Drawing.Size(64, 13);
            this.lbl_dimdec.TabIndex = 1;
            this.lbl_dimdec.Text = "Genauigkeit";
            // 
            // gb_dimlfac
            // 
            this.gb_dimlfac.Controls.Add(this.lbl_dimlfac);
            this.gb_dimlfac.Controls.Add(this.tb_dimlfac);
            this.gb_dimlfac.Location = new System.Drawing.Point(10, 204);
            this.gb_dimlfac.Name = "gb_dimlfac";
            this.gb_dimlfac.Size = new System.Drawing.Size(269, 59);
            this.gb_dimlfac.TabIndex = 8;
            this.gb_dimlfac.TabStop = false;
            this.gb_dimlfac.Text = "Bemaßungsskalierung";
            // 
            // lbl_dimlfac
            // 
            this.lbl_dimlfac.AutoSize = true;
            this.lbl_dimlfac.Location = new System.Drawing.Point(17, 25);
            this.lbl_dimlfac.Name = "lbl_dimlfac";
            this.lbl_dimlfac.Size = new System.Drawing.Size(89, 13);
            this.lbl_dimlfac.TabIndex = 0;
            this.lbl_dimlfac.Text = "Skalierungsfaktor";
            // 
            // tb_dimlfac
            // 
            this.tb_dimlfac.Location = new System.Drawing.Point(134, 22);
            this.tb_dimlfac.Name = "tb_dimlfac";
            this.tb_dimlfac.Size = new System.Drawing.Size(127, 20);
            this.tb_dimlfac.TabIndex = 1;
            this.tb_dimlfac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_dimlfac.Validating += new System.ComponentModel.CancelEventHandler(this.tb_dimlfac_Validating);
            // 
            // tb_dimrnd
            // 
            this.tb_dimrnd.Location = new System.Drawing.Point(144, 73);
            this.tb_dimrnd.Name = "tb_dimrnd";
            this.tb_dimrnd.Size = new System.Drawing.Size(127, 20);
            this.tb_dimrnd.TabIndex = 4;
            this.tb_dimrnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_dimrnd.Validating += new System.ComponentModel.CancelEventHandler(this.tb_dimrnd_Validating);
            // 
            // gb_dimzin
            // 
            this.gb_dimzin.Controls.Add(this.chk_dimzin_2);
            this.gb_dimzin.Controls.Add(this.chk_dimzin_3);
            this.gb_dimzin.Controls.Add(this.chk_dimzin_8);
            this.gb_dimzin.Controls.Add(this.chk_dimzin_4);
            this.gb_dimzin.Location = new System.Drawing.Point(10, 128);
            this.gb_dimzin.Name = "gb_dimzin";
            this.gb_dimzin.Size = new System.Drawing.Size(269, 70);
            this.gb_dimzin.TabIndex = 7;
            this.gb_dimzin.TabStop = false;
            this.gb_dimzin.Text = "Null unterdrücken";
            // 
            // chk_dimzin_2
            // 
            this.chk_dimzin_2.AutoSize = true;
            this.chk_dimzin_2.Location = new System.Drawing.Point(174, 42);
            this.chk_dimzin_2.Name = "chk_dimzin_2";
            this.chk_dimzin_2.Size = new System.Drawing.Size(52, 17);
            this.chk_dimzin_2.TabIndex = 3;
            this.chk_dimzin_2.Text = "0 Zoll";
            this.chk_dimzin_2.UseVisualStyleBackColor = true;
            this.chk_dimzin_2.CheckedChanged += new System.EventHandler(this.chk_dimzin_2_CheckedChanged);
            // 
            // chk_dimzin_3
            // 
            this.chk_dimzin_3.AutoSize = true;
            this.chk_dimzin_3.Location = new System.Drawing.Point(174, 19);
            this.chk_dimzin_3.Name = "chk_dimzin_3";
            this.chk_dimzin_3.Size = new System.Drawing.Size(53, 17);
            this.chk_dimzin_3.TabIndex = 1;
            this.chk_dimzin_3.Text = "0 Fuß";
            this.chk_dimzin_3.UseVisualStyleBackColor = true;
            this.chk_dimzin_3.CheckedChanged += new System.EventHandler(this.chk_dimzin_3_CheckedChanged);
            // 
            // chk_dimzin_8
            // 
            this.chk_dimzin_8.AutoSize = true;
            this.chk_dimzin_8.Location = new System.Drawing.Point(20, 42);
            this.chk_dimzin_8.Name = "chk_dimzin_8";
            this.chk_dimzin_8.Size = new System.Drawing.Size(86, 17);
            this.chk_dimzin_8.TabIndex = 2;
            this.chk_dimzin_8.Text = "Nachkomma";
            this.chk_dimzin_8.UseVisualStyleBackColor = true;
            this.chk_dimzin_8.CheckedChanged += new System.EventHandler(this.chk_dimzin_8_CheckedChanged);
            // 
            // chk_dimzin_4
            // 
            this.chk_dimzin_4.AutoSize = true;
            this.chk_dimzin_4.Location = new System.Drawing.Point(20, 19);
            this.chk_dimzin_4.Name = "chk_dimzin_4";
            this.chk_dimzin_4.Size = new System.Drawing.Size(76, 17);
            this.chk_dimzin_4.TabIndex = 0;
            this.chk_dimzin_4.Text = "Vorkomma";
            this.chk_dimzin_4.UseVisualStyleBackColor = true;
            this.chk_dimzin_4.CheckedChanged += new System.EventHandler(this.chk_dimzin_4_CheckedChanged);
            // 
            // cb_dimdsep
            // 
            this.cb_dimdsep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_dimdsep.FormattingEnabled = true;
            this.cb_dimdsep.Location = new System.Drawing.Point(144, 99);
            this.cb_dimdsep.Name = "cb_dimdsep";
            this.cb_dimdsep.Size = new System.Drawing.Size(127, 21);
            this.cb_dimdsep.TabIndex = 6;
            this.cb_dimdsep.SelectedIndexChanged += new System.EventHandler(this.cb_dimdsep_SelectedIndexChanged);
            // 
            // lbl_unit_label
            // 
            this.lbl_unit_label.AutoSize = true;
            this.lbl_unit_label.Location = new System.Drawing.Point(17, 26);
            this.lbl_unit_label.Name = "lbl_unit_label";
            this.lbl_unit_label.Size = new System.Drawing.Size(50, 13);
            this.lbl_unit_label.TabIndex = 0;
            this.lbl_unit_label.Text = "Millimeter";
            // 
            // btn_accept
            // 
            this.btn_accept.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_accept.Location = new System.Drawing.Point(78, 1);
            this.btn_accept.Name = "btn_accept";
            this.btn_accept.Size = new System.Drawing.Size(75, 23);
            this.btn_accept.TabIndex = 1;
            this.btn_accept.Text = "Schließen";
            this.btn_accept.UseVisualStyleBackColor = true;
            this.btn_accept.Click += new System.EventHandler(this.btn_accept_Click);
            // 
            // DimQuicksetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_accept;
            this.ClientSize = new System.Drawing.Size(326, 608);
            this.Controls.Add(this.TabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(332, 634);
            this.Name = "DimQuicksetDlg";
            this.Text = "Schnelleinstellung";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_text.ResumeLayout(false);
            this.gb_use1.ResumeLayout(false);
            this.gb_use1.PerformLayout();
            this.gb_dimtxt.ResumeLayout(false);
            this.gb_dimtxt.PerformLayout();
            this.gb_dimstyle.ResumeLayout(false);
            this.gb_dimstyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).EndInit();
            this.tab_unit.ResumeLayout(false);
            this.gb_use2.ResumeLayout(false);
            this.gb_use2.PerformLayout();
            this.gb_dimadec.ResumeLayout(false);
            this.gb_dimadec.PerformLayout();
            this.gb_dimazin.ResumeLayout(false);
            this.gb_dimazin.PerformLayout();
            this.gb_dimstyle2.ResumeLayout(false);
            this.gb_dimstyle2.PerformLayout();
            this.gb_dimlfac.ResumeLayout(false);
            this.gb_dimlfac.PerformLayout();
            this.gb_dimzin.ResumeLayout(false);
            this.gb_dimzin.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
