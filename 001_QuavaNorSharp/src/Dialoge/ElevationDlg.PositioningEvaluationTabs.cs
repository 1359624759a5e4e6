using Cpl_Net;
using Bravatec_Net = Cpl_Net;
using System;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElevationDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Loads the renumbering prefixes of the active item into the positioning tab. All prefix
        /// boxes and the apply and reset buttons are enabled first. A PROJECT item, or an item
        /// whose type is neither PROJECT nor ELEVATION, then clears and disables them again. An
        /// ELEVATION item fills only the boxes that belong to its SUBTYPE, so boxes of other
        /// subtypes stay enabled and keep the text they already had.
        /// </summary>
        private void positioningDefaults()
        {
            // Set for the whole method so that cplModalPopup1_InternalButton_Click ignores clicks
            // while the controls are being changed; it is cleared as the last step.
            m_defaults_is_running = true;
            int act = 0;
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            // The array is created before the index is clamped because the clamp needs its length;
            // it is filled from the tree map's values afterwards.
            Ename[] kid_ary = new Ename[this.lstTv._treeMap.Values.Count];

            // Example: ACT 5 with three items gives Min(5, 2) = 2, so the last item is used, and
            // ACT -3 gives 0. With no items Min gives -1 and Max lifts it to 0, which the length
            // check below then rejects.
            act = Math.Max(0, Math.Min(act, kid_ary.Length - 1)); //nur im Listenbereich

            this.lstTv._treeMap.Values.CopyTo(kid_ary, 0);

            // An empty Ename stays selected when the list is empty, and in that case the data file
            // is not opened.
            Ename kid = new Ename();
            if (kid_ary != null && kid_ary.Length > act)
            {
                kid = kid_ary[act];
            }

            // With an empty kid, fp stays a default-constructed pointer and the TYPE and SUBTYPE
            // reads below still run on it; the final else branch handles any type that is neither
            // PROJECT nor ELEVATION.
            DtaFilePointer fp = new DtaFilePointer();

            if (!Ename.isNullOrEmpty(kid))
            {
                fp = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, kid);
            }

            // Both values are read from the root key: TYPE chooses the branch below and SUBTYPE
            // chooses which prefix boxes are filled.
            string type = "";
            fp.get(new object[] { "", "TYPE" }, ref type);

            string subtype = "";
            fp.get(new object[] { "", "SUBTYPE" }, ref subtype);

            // Enabling everything here means the ELEVATION branch only has to set text, while the
            // other two branches turn the same controls off again.
            this.mullionBarPrefixTb.Enabled = this.mullionGlazingPrefixTb.Enabled = this.transomBarPrefixTb.Enabled = this.transomGlazingPrefixTb.Enabled = true;
            this.barPrefixTb.Enabled = this.glazingPrefixTb.Enabled = this.panelPrefixTb.Enabled = this.framePrefixTb.Enabled = this.receptorPrefixTb.Enabled = true;
            this.applyBtn.Enabled = this.resetBtn.Enabled = true;

            // A project has no renumbering prefixes of its own, so only its NAME is shown and all
            // prefix boxes are cleared and locked.
            if ("PROJECT" == type)
            {
                string label = "";
                fp.get("NAME", ref label);
                this.LabelLbl2.Text = label;

                this.mullionBarPrefixTb.Text = this.mullionGlazingPrefixTb.Text = this.transomBarPrefixTb.Text = this.transomGlazingPrefixTb.Text = "";
                this.barPrefixTb.Text = this.glazingPrefixTb.Text = this.panelPrefixTb.Text = this.framePrefixTb.Text = this.receptorPrefixTb.Text = "";

                this.mullionBarPrefixTb.Enabled = this.mullionGlazingPrefixTb.Enabled = this.transomBarPrefixTb.Enabled = this.transomGlazingPrefixTb.Enabled = false;
                this.barPrefixTb.Enabled = this.glazingPrefixTb.Enabled = this.panelPrefixTb.Enabled = this.framePrefixTb.Enabled = this.receptorPrefixTb.Enabled = false;
                this.applyBtn.Enabled = this.resetBtn.Enabled = false;
            }
            else if ("ELEVATION" == type)
            {
                // The table head is read through fp_head, which is closed at once.
                DtaFilePointer fp_head = new DtaFilePointer();
                if (!Ename.isNullOrEmpty(kid))
                {
                    fp_head = DtaFilePointer.open(DtaType.TABLE, DtaFilePointer.kReadWrite, kid);
                    DataItem head = fp_head.get();
                    DtaFilePointer.close(ref fp_head);

                    // The elevation's TAG is written into the table head as CPOS before objLabel
                    // builds the display text, so objLabel sees the tag when it builds the label.
                    string tag = "";
                    fp.get("TAG", ref tag);
                    head.set("CPOS", tag);

                    LabelLbl2.Text = Bravatec_Net.Main.objLabel(head, "-1");

                    Bravatec_Net.Main.frontBuildRenumberInit(kid);
                }

                // ELEM uses the bar, glazing and panel prefixes. Each path is a nested key under
                // RENUMBER, for example RENUMBER/BAR/GLAZING/PREFIX for the glazing box.
                if ("ELEM" == subtype)
                {
                    string prefix = "";
                    fp.get(new object[] { "RENUMBER", "BAR", "BAR", "PREFIX" }, ref prefix);
                    this.barPrefixTb.Text = prefix;

                    string prefixglaz = "";
                    fp.get(new object[] { "RENUMBER", "BAR", "GLAZING", "PREFIX" }, ref prefixglaz);
                    this.glazingPrefixTb.Text = prefixglaz;

                    string panelpre = "";
                    fp.get(new object[] { "RENUMBER", "PANEL", "PREFIX" }, ref panelpre);
                    this.panelPrefixTb.Text = panelpre;
                }
                else if ("FRONT" == subtype)
                {
                    string mupre = "";
                    fp.get(new object[] { "RENUMBER", "MULLION", "BAR", "PREFIX" }, ref mupre);
                    this.mullionBarPrefixTb.Text = mupre;

                    string muglaz = "";
                    fp.get(new object[] { "RENUMBER", "MULLION", "GLAZING", "PREFIX" }, ref muglaz);
                    this.mullionGlazingPrefixTb.Text = muglaz;

                    string trpre = "";
                    fp.get(new object[] { "RENUMBER", "TRANSOM", "BAR", "PREFIX" }, ref trpre);
                    this.transomBarPrefixTb.Text = trpre;

                    string trglaz = "";
                    fp.get(new object[] { "RENUMBER", "TRANSOM", "GLAZING", "PREFIX" }, ref trglaz);
                    this.transomGlazingPrefixTb.Text = trglaz;

                    string retpre = "";
                    fp.get(new object[] { "RENUMBER", "RECEPTOR", "BAR", "PREFIX" }, ref retpre);
                    this.receptorPrefixTb.Text = retpre;

                    string panelpre = "";
                    fp.get(new object[] { "RENUMBER", "PANEL", "PREFIX" }, ref panelpre);
                    this.panelPrefixTb.Text = panelpre;

                    string framepre = "";
                    fp.get(new object[] { "RENUMBER", "FRAME", "PREFIX" }, ref framepre);
                    this.framePrefixTb.Text = framepre;
                }
                else
                {
                    string panelpre = "";
                    fp.get(new object[] { "RENUMBER", "PANEL", "PREFIX" }, ref panelpre);
                    this.panelPrefixTb.Text = panelpre;

                    string prefix = "";
                    fp.get(new object[] { "RENUMBER", "BAR", "BAR", "PREFIX" }, ref prefix);
                    this.barPrefixTb.Text = prefix;
                }
            }
            else
            {
                // Unknown or empty type: the label and every prefix are cleared and all inputs and
                // buttons are locked, as for a project but without a label.
                this.LabelLbl2.Text = this.mullionBarPrefixTb.Text = this.mullionGlazingPrefixTb.Text = this.transomBarPrefixTb.Text = this.transomGlazingPrefixTb.Text = "";
                this.barPrefixTb.Text = this.glazingPrefixTb.Text = this.panelPrefixTb.Text = this.framePrefixTb.Text = this.receptorPrefixTb.Text = "";

                this.mullionBarPrefixTb.Enabled = this.mullionGlazingPrefixTb.Enabled = this.transomBarPrefixTb.Enabled = this.transomGlazingPrefixTb.Enabled = false;
                this.barPrefixTb.Enabled = this.glazingPrefixTb.Enabled = this.panelPrefixTb.Enabled = this.framePrefixTb.Enabled = this.receptorPrefixTb.Enabled = false;
                this.applyBtn.Enabled = this.resetBtn.Enabled = false;
            }

            // Closed on every path, including when fp was never opened because kid was empty.
            DtaFilePointer.close(ref fp);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Toggles the BAR evaluation mode: a click while BAR is active stores null, and a click in
        /// any other state switches to BAR. Unlike the other popup handlers, this one returns
        /// without change while m_defaults_is_running is set.
        /// </summary>
        private void cplModalPopup1_InternalButton_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            string mode = "";
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);

            // Example: mode PANEL gives new_mode true and stores BAR, while mode BAR gives false
            // and stores null.
            bool new_mode = mode != "BAR";
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, new_mode ? "BAR" : null);

            // Re-reads the stored mode so that the counts and the open popup match the new
            // setting.
            evaluationDefaults();
        }

        private void barOutputBtn_Click(object sender, EventArgs e)
        {
            // m_ret holds the code of the action that closed the dialog; the buttons in this file
            // use the codes 41 to 47, one per button.
            m_ret = 42;
            Close();
        }

        private void barListBtn_Click(object sender, System.EventArgs e)
        {
            m_ret = 45;
            this.Close();
        }

        /// <summary>
        /// Same toggle as the BAR popup but for PANEL, and without the m_defaults_is_running check.
        /// </summary>
        private void cplModalPopup2_InternalButton_Click(object sender, EventArgs e)
        {
            string mode = "";
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);

            bool new_mode = mode != "PANEL";
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, new_mode ? "PANEL" : null);

            evaluationDefaults();
        }

        private void view0Radio2_Click(object sender, EventArgs e)
        {
            Bravatec_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, 0);
        }

        private void view1Radio2_Click(object sender, EventArgs e)
        {
            Bravatec_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "VIEW" }, 1);
        }

        private void isDimChk_CheckedChanged_1(object sender, EventArgs e)
        {
            // Stored as 1 or 0; evaluationDefaults reads the same key as a bool to restore the
            // check state in PANEL mode.
            Bravatec_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, isDimChk.Checked ? 1 : 0);
        }

        private void dimEditBtn_Click_1(object sender, EventArgs e)
        {
            // Opens the dimension settings dialog with this form's help topic; nothing is read
            // back from it here.
            QuavaNorSharp.Dialoge.DlDimsetOutlADlg.cpl_dl_dimset_outl_a(true, "ATH", this.m_helpTopic);
        }

        private void isLabelChk_CheckedChanged_1(object sender, EventArgs e)
        {
            Bravatec_Net.Main.cfgSet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, isLabelChk.Checked ? 1 : 0);
        }

        private void singleRadio_Click_1(object sender, EventArgs e)
        {
            // The arrange value SINGLE, HOR or VER is read back by evaluationDefaults, which
            // replaces it with SINGLE when exactly one panel tag exists.
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, "SINGLE");
        }

        private void horRadio_Click_1(object sender, EventArgs e)
        {
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, "HOR");
        }

        private void verRadio_Click_1(object sender, EventArgs e)
        {
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, "VER");
        }

        private void panelOutputBtn_Click_1(object sender, EventArgs e)
        {
            m_ret = 41;
            Close();
        }

        private void panelListBtn_Click_1(object sender, System.EventArgs e)
        {
            m_ret = 44;
            this.Close();
        }

        private void cplModalPopup5_InternalButton_Click(object sender, EventArgs e)
        {
            string mode = "";
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);

            bool new_mode = mode != "BGR";
            // Same toggle for BGR, followed by a refresh of the evaluation tab.
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, new_mode ? "BGR" : null);

            this.evaluationDefaults();
        }

        private void bgrListBtn_Click(object sender, EventArgs e)
        {
            m_ret = 47;
            Close();
        }

        private void cplModalPopup3_InternalButton_Click(object sender, EventArgs e)
        {
            string mode = "";
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);

            bool new_mode = mode != "ELEV";
            // Same toggle for ELEV; in that mode evaluationDefaults counts the elevation map
            // entries of the project.
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, new_mode ? "ELEV" : null);

            evaluationDefaults();
        }

        private void elevListBtn_Click(object sender, System.EventArgs e)
        {
            m_ret = 46;
            this.Close();
        }

        private void cplModalPopup4_InternalButton_Click(object sender, EventArgs e)
        {
            string mode = "";
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref mode);

            bool new_mode = mode != "FRONT_SCHEME";
            // Same toggle for FRONT_SCHEME; this popup is enabled only for the FRONT subtype,
            // which evaluationDefaults sets near its end.
            Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, new_mode ? "FRONT_SCHEME" : null);

            evaluationDefaults();
        }

        private void frontSchemeInsertBtn_Click(object sender, EventArgs e)
        {
            m_ret = 43;
            Close();
        }

        /// <summary>
        /// Refreshes the evaluation tab for the active item in three stages. First the TYPE sets
        /// the labels and the base enabled state, then EVAL/MODE fills the counts of one section,
        /// and last an authorization check and the popup matching the mode are applied. The
        /// authorization check has to come last so that it can switch off buttons the earlier
        /// stages enabled.
        /// </summary>
        private void evaluationDefaults()
        {
            m_defaults_is_running = true;

            int act = 0;
            // Selects the item exactly as positioningDefaults does, including the clamp of ACT
            // into the list range.
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref act);

            Ename[] kid_ary = new Ename[this.lstTv._treeMap.Values.Count];

            act = Math.Max(0, Math.Min(act, kid_ary.Length - 1)); //nur im Listenbereich

            this.lstTv._treeMap.Values.CopyTo(kid_ary, 0);
            Ename kid = new Ename();

            if (kid_ary != null && kid_ary.Length > act)
            {
                kid = kid_ary[act];
            }

            DtaFilePointer fp = new DtaFilePointer();

            if (!Ename.isNullOrEmpty(kid))
            {
                fp = DtaFilePointer.open(DtaType.ELEVATION, DtaFilePointer.kReadWrite, kid);
            }

            string type = "";
            fp.get(new object[] { "", "TYPE" }, ref type);

            string subtype = "";
            fp.get(new object[] { "", "SUBTYPE" }, ref subtype);

            // Werte aus dem Controlfile abfragen
            bool isDim = false;
            // All of these config values are read up front. isDim, isTxt and elemView are applied
            // only in PANEL mode, and elemArrange may be replaced by SINGLE there.
            Bravatec_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "DIM", "IS_DIM" }, ref isDim);

            bool isTxt = false;
            Bravatec_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "LABEL", "IS_TXT" }, ref isTxt);

            string elemArrange = "";
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, ref elemArrange);

            int elemView = 0;
            Bravatec_Net.Main.cfgGet(new object[] { "*PANEL_EXT*", "VIEW" }, ref elemView);

            string evlmode = ""; // Auswertungsmodus BAR/PANEL
            Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "MODE" }, ref evlmode);

            if ("PROJECT" == type)
            {
                // A project without a NAME falls back to OFFER, and the same text goes to all four
                // section labels.
                string label = "";
                fp.get("NAME", ref label);
                if (label == "")
                {
                    fp.get("OFFER", ref label);
                }
                this.labelLbl1.Text = this.labelLbl3.Text = this.labelLbl4.Text = this.labelLbl5.Text = label;

                // For a project, the output and list buttons and the view and arrange options are
                // disabled, and all counts and error messages are cleared.
                this.barOutputBtn.Enabled = this.barListBtn.Enabled = this.panelOutputBtn.Enabled = this.panelListBtn.Enabled = false;
                this.view1Radio2.Enabled = this.view0Radio2.Enabled = this.verRadio.Enabled = this.horRadio.Enabled = this.singleRadio.Enabled = false;
                this.isLabelChk.Enabled = this.isDimChk.Enabled = this.dimEditBtn.Enabled = this.panelOutputBtn.Enabled = this.panelListBtn.Enabled = false;
                this.infillsLbl3.Text = "";

                this.tagsLbl1.Text = this.tagsLbl3.Text = this.tagsLbl4.Text = this.tagsLbl5.Text = "";
                this.barsLbl1.Text = "";

                this.cplErrorMsg1.Visible = this.errorMsg.Visible = false;
                this.cplErrorMsg1.Text = this.errorMsg.Text = "";
            }
            else if ("ELEVATION" == type)
            {
                // TAG is stored into the table head as CPOS so that objLabel sees it when building
                // the label shown in all four sections.
                string tag = "";
                fp.get("TAG", ref tag);

                new DtaFilePointer();
                if (!Ename.isNullOrEmpty(kid))
                {
                    DtaFilePointer fp_head = DtaFilePointer.open(DtaType.TABLE, DtaFilePointer.kReadWrite, kid);
                    DataItem head = fp_head.get();
                    DtaFilePointer.close(ref fp_head);

                    head.set("CPOS", tag);
                    head.get("BUILD");
                    labelLbl1.Text = labelLbl3.Text = labelLbl4.Text = labelLbl5.Text = Bravatec_Net.Main.objLabel(head, "-1");
                }

                // For an elevation the bar and panel controls are enabled here; the mode sections
                // and the authorization check below may disable them again.
                this.barOutputBtn.Enabled = this.barListBtn.Enabled = true;
                this.view1Radio2.Enabled = this.view0Radio2.Enabled = this.verRadio.Enabled = this.horRadio.Enabled = this.singleRadio.Enabled = true;
                this.isLabelChk.Enabled = this.isDimChk.Enabled = this.dimEditBtn.Enabled = this.panelOutputBtn.Enabled = this.panelListBtn.Enabled = true;
            }
            else
            {
                // Unknown or empty type: labels and counts are cleared and every bar and panel
                // control is disabled.
                this.labelLbl1.Text = this.labelLbl3.Text = this.labelLbl4.Text = this.labelLbl5.Text = "";
                this.infillsLbl3.Text = "";

                this.tagsLbl1.Text = this.tagsLbl3.Text = this.tagsLbl4.Text = this.tagsLbl5.Text = "";
                this.barsLbl1.Text = "";

                this.cplErrorMsg1.Visible = this.errorMsg.Visible = false;
                this.cplErrorMsg1.Text = this.errorMsg.Text = "";

                this.isLabelChk.Enabled = this.isDimChk.Enabled = this.dimEditBtn.Enabled = this.panelOutputBtn.Enabled = this.panelListBtn.Enabled = false;
                this.view1Radio2.Enabled = this.view0Radio2.Enabled = this.verRadio.Enabled = this.horRadio.Enabled = this.singleRadio.Enabled = false;

                this.barOutputBtn.Enabled = this.barListBtn.Enabled = false;
            }

            //***** TAGGING *****

            if (evlmode == "ELEV" && type.Length > 0)
            {
                DataItem elevmap = Bravatec_Net.Main.elevationMap();

                Ename project = new Ename();
                if ("PROJECT" == type)
                {
                    project = kid;
                }
                else
                {
                    fp.get("PROJECT", ref project);
                }

                object[] key_ary = new object[0];
                elevmap.getKeyList(ref key_ary, project);

                int count = key_ary.Length;

                string eval_list = "TAGGING";
                // eval_list starts as TAGGING and is written back after the read, so EVAL/LIST
                // afterwards holds either the value that was read or this initial one.
                Bravatec_Net.Main.cfgGet(new object[] { "*ELEVATION*", "EVAL", "LIST" }, ref eval_list);

                Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "EVAL", "LIST" }, eval_list);
                this.tagsLbl4.Text = count.ToString() + " " + Bravatec_Net.Main.msgGet("ATH_BIM_029", "Kennung");
            }
            //***** PANEL *****

            else if ("PANEL" == evlmode && "ELEVATION" == type)
            {
                // In PANEL mode the label and dimension check boxes are restored from the config
                // values read above.
                this.isLabelChk.Checked = isTxt;
                this.isDimChk.Checked = isDim;

                // panelmap is nested: the first-level keys are taken as int glz values, the keys
                // under glz/TAG as tag strings, and each key under glz/TAG/tag/PANEL as one
                // infill. The foreach loops cast the keys to these types.
                DataItem panelmap = Bravatec_Net.Main.elevationPanelMap(kid);

                object[] glz_ary = new object[0];


                if (panelmap != null)
                {
                    panelmap.getKeyList(ref glz_ary);
                }

                // Example: glz 1 with tags A (2 panels) and B (1 panel), plus glz 2 with tag C (3
                // panels), gives panel_count 3 tags and glz_count 6 infills. If panelmap is null,
                // both counts stay 0.
                int glz_count = 0;
                int panel_count = 0; // Tags

                if (glz_ary != null)
                {
                    foreach (int glz in glz_ary)
                    {
                        object[] tag_ary = new object[0];

                        if (panelmap != null)
                        {
                            panelmap.getKeyList(ref tag_ary, new object[] { glz, "TAG" });
                        }

                        if (tag_ary != null)
                        {
                            foreach (string tag in tag_ary)
                            {
                                panel_count++;

                                object[] infill_ary = new object[0];

                                if (panelmap != null)
                                {
                                    panelmap.getKeyList(ref infill_ary, new object[] { glz, "TAG", tag, "PANEL" });
                                }

                                glz_count += infill_ary.Length;
                            }
                        }
                    }
                    // With exactly one tag, SINGLE is forced and stored, overriding a stored HOR
                    // or VER; below, horRadio and verRadio are then disabled.
                    if (panel_count == 1)
                    {
                        elemArrange = "SINGLE";
                        Bravatec_Net.Main.cfgSet(new object[] { "*ELEVATION*", "PANEL", "ARRANGE" }, elemArrange);
                    }
                    this.infillsLbl3.Text = glz_count.ToString() + " " + Bravatec_Net.Main.msgGet("ATH_BIM_028", "Objekt");
                    this.tagsLbl3.Text = panel_count.ToString() + " " + Bravatec_Net.Main.msgGet("ATH_BIM_029", "Kennung");

                }

                // Only the values 0 and 1 check a view radio; any other stored view leaves both
                // unchecked.
                view0Radio2.Checked = elemView == 0;
                view1Radio2.Checked = elemView == 1;

                if (type.Length > 0 && "PROJECT" != type)
                {
                    // SINGLE disables horRadio and verRadio only when there is exactly one tag,
                    // while HOR and VER enable all three options. Any other arrange value leaves
                    // the radio states unchanged.
                    if ("SINGLE" == elemArrange)
                    {
                        this.singleRadio.Checked = true;
                        this.horRadio.Enabled = this.verRadio.Enabled = (panel_count == 1) ? false : true;
                    }

                    else if ("HOR" == elemArrange)
                    {
                        this.horRadio.Checked = this.horRadio.Enabled = this.singleRadio.Enabled = this.verRadio.Enabled = true;
                    }

                    else if ("VER" == elemArrange)
                    {
                        // The chained assignment sets verRadio.Checked and all three Enabled flags
                        // to true.
                        this.verRadio.Checked = this.horRadio.Enabled = this.singleRadio.Enabled = this.verRadio.Enabled = true;
                    }
                }
            }

            //***** BAR *****

            else if ("BAR" == evlmode && "ELEVATION" == type)
            {
                // LOGI_ELEM: bars are counted but bar output is disabled, and a message marks the
                // values as approximate. barListBtn keeps the enabled state set by the type
                // branch.
                if ("LOGI_ELEM" == subtype)
                {
                    this.barOutputBtn.Enabled = false;
                    this.cplErrorMsg1.Visible = true;
                    this.cplErrorMsg1.Text = Bravatec_Net.Main.msgGet("ATH_BIM_040", "Werte nur überschlägig");

                    Ename[] bar_ary = Bravatec_Net.Main.elevationBars(kid);

                    this.barsLbl1.Text = bar_ary.Length.ToString() + " " + Bravatec_Net.Main.msgGet("ATH_BIM_028", "Objekt");

                    this.tagsLbl1.Text = "";
                }
                else if ("FRONT" == subtype)
                {
                    Ename[] bar_ary = Bravatec_Net.Main.elevationBars(kid);

                    this.barsLbl1.Text = bar_ary.Length.ToString() + " " + Bravatec_Net.Main.msgGet("ATH_BIM_028", "Objekt");
                    this.tagsLbl1.Text = "";

                    // elevationBarsChk decides whether bar output and the bar list are possible;
                    // when it fails, both buttons are disabled and the message saying no
                    // assemblies exist is shown.
                    if (Bravatec_Net.Main.elevationBarsChk(kid))
                    {
                        this.barOutputBtn.Enabled = true;
                        this.barListBtn.Enabled = true;

                        this.cplErrorMsg1.Visible = false;
                        this.cplErrorMsg1.Text = "";
                    }
                    else
                    {
                        this.barOutputBtn.Enabled = false;
                        this.barListBtn.Enabled = false;

                        this.cplErrorMsg1.Visible = true;
                        this.cplErrorMsg1.Text = Bravatec_Net.Main.msgGet("ATH_BIM_041", "Keine Baugruppen");
                    }
                }
                else
                {
                    // Other subtypes have no bar evaluation, so the counts are cleared and both
                    // bar buttons are disabled.
                    this.barsLbl1.Text = "";
                    this.tagsLbl1.Text = "";

                    this.barOutputBtn.Enabled = false;
                    this.barListBtn.Enabled = false;

                    this.cplErrorMsg1.Visible = false;
                    this.cplErrorMsg1.Text = "";
                }
            }
            else if ("BGR" == evlmode && "ELEVATION" == type)
            {
                if ("FRONT" == subtype)
                {
                    Ename project = new Ename();
                    DataItem BgrElevMap = Bravatec_Net.Main.bgrElevationMap(kid);

                    fp.get("PROJECT", ref project);

                    object[] file_ary = new object[0];
                    Bravatec_Net.Main.cfgDir(new object[] { "*BGR_ORDER*", project }, ref file_ary);
                    int count = file_ary.Length;

                    this.bgrListBtn.Enabled = count > 0;
                    this.tagsLbl5.Text = count.ToString() + " " + Bravatec_Net.Main.msgGet("ATH_TABLE_012", "Artikel"); // Tabellenartikel wurden gefunden
                }
                else
                {
                    this.bgrListBtn.Enabled = false;
                    this.tagsLbl5.Text = "";
                }
            }

            // The front scheme popup can only be used for FRONT elevations.
            this.cplModalPopup4.Enabled = "FRONT" == subtype;
            // For ELEM and FRONT the Assembling feature must be authorized. The AND can only turn
            // these five buttons off, never on, so it has to run after every branch above has set
            // them.
            if (subtype == "ELEM" || subtype == "FRONT")
            {
                bool auth = Ath_Net.LspFcn.dlAuthorized(Ath_Net.AthenaFeatures.Assembling, false);

                this.barOutputBtn.Enabled = this.barOutputBtn.Enabled && auth;
                this.barListBtn.Enabled = this.barListBtn.Enabled && auth;
                this.panelOutputBtn.Enabled = this.panelOutputBtn.Enabled && auth;
                this.panelListBtn.Enabled = this.panelListBtn.Enabled && auth;
                this.elevListBtn.Enabled = this.elevListBtn.Enabled && auth;
            }

            // Opens the popup that matches the stored mode. Any other value, including a mode
            // cleared by a second click on the same popup, closes all popups.
            if (evlmode == "BAR")
            {
                this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup1);
            }
            else if (evlmode == "PANEL")
            {
                this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup2);
            }
            else if (evlmode == "BGR")
            {
                this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup5);
            }
            else if (evlmode == "ELEV")
            {
                this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup3);
            }
            else if (evlmode == "FRONT_SCHEME")
            {
                this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup4);
            }
            else
            {
                this.cplFlowLayoutForPopup1.CloseAll();
            }

            // Closed on every path, including when fp was never opened because kid was empty.
            DtaFilePointer.close(ref fp);


            m_defaults_is_running = false;
        }
        /// <summary>
        /// components holds the designer-created components. They are disposed only on an explicit
        /// Dispose call, not when disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
