/*
 * Edits the cut settings for the joint between two elements, E0 and E1, for one class. Every
 * setting is kept in the "*BAR_CUT*" configuration branch rather than in the controls. Each
 * control event passes a key to action, which reloads the stored state, writes the one changed
 * value with Main.cfgSet and calls defaults. defaults reloads and normalizes the same state,
 * writes the normalized offsets, mode and index back, refills and enables the controls, and then
 * calls image to redraw the preview. barCutOffLst sizes the offset list to the segment count of
 * the cut outline and supplies mirror pairs; it uses barCutCalcOutline, which relies on barCutPair
 * to match E0 lines to E1 lines. The m_defaults_is_running flag, shared by defaults and action,
 * keeps control changes made during a refill from being handled as user edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Every user change is written under "*BAR_CUT*" as soon as its control event fires, so the
    /// stored configuration, not the controls, is the single source of the dialog's state.
    /// </summary>
    public class BarCutlineDlg
        : Basics.CplForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Preview canvas; image clears and refills its gdx drawing list on each refresh.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage imgDp;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.CheckBox shadowChk;
        private System.Windows.Forms.CheckBox rectChk;
        private System.Windows.Forms.CheckBox unionChk;
        private System.Windows.Forms.CheckBox groupChk;
        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.Label lbl8;
        /// <summary>
        /// Lists the class labels; defaults always leaves it disabled, so it only shows the current
        /// class.
        /// </summary>
        private System.Windows.Forms.ComboBox classCb;
        private System.Windows.Forms.ComboBox modeCb;
        private System.Windows.Forms.ComboBox notchCb;
        private System.Windows.Forms.GroupBox gb10;
        /// <summary>
        /// Holds one entry per cut segment offset, in the order of the stored OFF array; its
        /// selected index is persisted as OFF_IDX.
        /// </summary>
        private QuavaNorSharp.Controls.CplListbox offLstLb;
        /// <summary>
        /// Edits the offset at OFF_IDX; a changed value is written from offTb_Validating.
        /// </summary>
        private QuavaNorSharp.Controls.cplTextBox offTb;
        /// <summary>
        /// When set, an offset edit is also copied to the mirrored segment taken from the MIR map.
        /// </summary>
        private System.Windows.Forms.CheckBox equalMirChk;
        /// <summary>
        /// When set, an offset edit is copied to every segment; it takes precedence over
        /// equalMirChk.
        /// </summary>
        private System.Windows.Forms.CheckBox equalAllChk;

        /// <summary>
        /// m_isInitialized is raised only after InitializeComponent has created every control.
        /// </summary>
        public BarCutlineDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets the help topic and resource names, then configures offTb and offLstLb as float
        /// editors with two decimals in the configured length format. defaults runs last so the
        /// controls already have their formats when values are loaded into them.
        /// </summary>
        public override void DlgInit()
        {
            // This fixed title is only temporary, because defaults replaces it with the label of
            // the stored cut type.
            setFormText("ATH_DCL_ST3D_015", "Zuschnitt");
            m_helpTopic = "~_BAR_CUT_DETAILS";
            m_bez = "ATH_BAR_CUT";

            setRscMAP();

            QuavaNorSharp.Controls.cplEditProp attrib = new QuavaNorSharp.Controls.cplEditProp();
            attrib.format = (lFormat)getFormat();
            attrib.type = QuavaNorSharp.Controls.cplTextBox.type.kFloat;
            attrib.prec = 2;
            attrib.flag = 65;
            offTb.setEditFlags(attrib);

            QuavaNorSharp.Controls.AthListboxProp offattrib = new QuavaNorSharp.Controls.AthListboxProp();
            offattrib.format = (lFormat)getFormat();
            offattrib.type = QuavaNorSharp.Controls.CplListbox.type.kFloat;
            offattrib.prec = 2;
            offLstLb.setEditFlags(offattrib);

            defaults();
        }

        /// <summary>
        /// Registers a resource key and fallback caption for each labelled control, then passes the
        /// collected map and the form's controls to upd with "RSC".
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_CS_BAR_187", "Optionen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_BAR_110", "Klasse"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_BAR_111", "Modus"));
            RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_BAR_112", "Klinkung"));
            RSC_MAP.Add(new CtrlResourceItem(shadowChk.Name, "ATH_BAR_113", "Winkelschatten"));
            RSC_MAP.Add(new CtrlResourceItem(rectChk.Name, "ATH_BAR_114", "1.Schnitt orthogonal"));
            RSC_MAP.Add(new CtrlResourceItem(unionChk.Name, "ATH_BAR_115", "Klasse vereinigen"));
            RSC_MAP.Add(new CtrlResourceItem(groupChk.Name, "ATH_BAR_116", "Baugruppe vereinigen"));
            RSC_MAP.Add(new CtrlResourceItem(gb10.Name, "ATH_DCL_ST3D_456", "Abstaende"));
            RSC_MAP.Add(new CtrlResourceItem(equalMirChk.Name, "ATH_BAR_117", "Gespiegelt gleich"));
            RSC_MAP.Add(new CtrlResourceItem(equalAllChk.Name, "ATH_BAR_118", "Alle gleich"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", Controls);
        }

        /// <summary>
        /// The selection handlers below only translate the event into an action key; all the logic
        /// is in action.
        /// </summary>
        private void classCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("class");
        }

        private void modeCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("mode");
        }

        private void notchCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("notch");
        }

        private void shadowChk_CheckedChanged(object sender, EventArgs e)
        {
            action("shadow");
        }

        private void rectChk_CheckedChanged(object sender, EventArgs e)
        {
            action("rect");
        }

        private void unionChk_CheckedChanged(object sender, EventArgs e)
        {
            action("union");
        }

        private void groupChk_CheckedChanged(object sender, EventArgs e)
        {
            action("group");
        }

        private void offLstLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("offLst");
        }

        /// <summary>
        /// Only edited text triggers the write, so moving focus through the box without typing
        /// leaves the stored offsets untouched.
        /// </summary>
        private void offTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((QuavaNorSharp.Controls.cplTextBox)sender).Modified)
            {
                action("off");
            }
        }

        private void equalMirChk_CheckedChanged(object sender, EventArgs e)
        {
            action("equalMir");
        }

        private void equalAllChk_CheckedChanged(object sender, EventArgs e)
        {
            action("equalAll");
        }

        /// <summary>
        /// Reloads the full stored cut state each time instead of trusting the controls, changes
        /// the one setting named by key, then calls defaults so controls and preview are rebuilt
        /// from what was stored. Branches that end without a write, such as an unchanged notch or
        /// an unchecked equal box, do not call defaults.
        /// </summary>
        private void action(string key)
        {
            // defaults sets Checked, SelectedIndex and values on the controls, which fires these
            // same handlers; returning here keeps those programmatic changes from writing back and
            // re-entering defaults.
            if (m_defaults_is_running) return;

            // [in]
            Ename E0 = new Ename();
            // E0, E1 and CLASS are read from the configuration, not passed in, so action,
            // defaults, image and the helpers all work on the same selection.
            Main.cfgGet(new object[] { "*BAR_CUT*", "E0" }, ref E0);
            Ename E1 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E1" }, ref E1);
            string _class = "";
            string[] ti2 = new string[0];
            // Only the first string of the stored CLASS array is used; with no entry the class
            // stays empty.
            if (Main.cfgGet(new object[] { "*BAR_CUT*", "CLASS" }, ref ti2))
            {
                _class = ti2[0];
            }
            // Merged class lists of each element; once the notch names are removed below, they
            // hold only the classes that can be cut.
            List<string> clMergeAllLst = cpl.bar_cut_classes(E0, true);
            List<string> clMergeElmLst = cpl.bar_cut_classes(E1, true);
            SortedList<string, string> notchNameMAP = new SortedList<string, string>();

            // The notch map comes from E0. When it has entries, an empty key labelled "Standard"
            // is added; it sorts ahead of every other key, so index 0 of notchCb means no notch.
            notchNameMAP = cpl.bar_cut_notch(E0);
            if (notchNameMAP.Count > 0)
            {
                notchNameMAP[""] = Main.msgGet("QUAVANOR3D_008", "Standard");
            }
            // Notch names are also used as class keys under LINES, so removing them keeps notch
            // outlines out of the class lists.
            foreach (string nm in notchNameMAP.Keys)
            {
                clMergeAllLst.Remove(nm);
                clMergeElmLst.Remove(nm);
            }

            // Per-joint settings live under CUT, E0, E1, class; a missing branch is replaced by an
            // empty DataItem so the reads below keep their initial values.
            DataItem tiEL = Main.cfgGet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class });
            if (tiEL == null) tiEL = new DataItem();
            string mode = "";
            tiEL.get("MODE", ref mode);
            // The offset list comes from barCutOffLst, so its length matches the current cut
            // outline instead of whatever length is stored.
            DataItem offLstTi = barCutOffLst();
            if (offLstTi == null) offLstTi = new DataItem();
            DataItem offOflstMirTi = offLstTi.get("MIR");
            if (offOflstMirTi == null) offOflstMirTi = new DataItem();
            double[] offLst = new double[0];
            offLstTi.get("OFF", ref offLst);
            int offOfIdx = 0;
            Main.cfgGet(new object[] { "*BAR_CUT*", "OFF_IDX" }, ref offOfIdx);
            // Clamps a stored index that is past the end; for example, OFF_IDX 5 with three
            // offsets becomes 2. With no offsets it becomes -1, and off falls back to 0.
            offOfIdx = Math.Min(offOfIdx, offLst.Length - 1);
            double off = offLst.Length > 0 && offOfIdx < offLst.Length ? offLst[offOfIdx] : 0;
            string notch = "";
            tiEL.get("NOTCH", ref notch);
            bool equalAll = false;
            Main.cfgGet(new object[] { "*BAR_CUT*", "EQUAL_ALL" }, ref equalAll);
            bool equalMir = false;
            Main.cfgGet(new object[] { "*BAR_CUT*", "EQUAL_MIR" }, ref equalMir);
            // EQUAL_ALL wins over EQUAL_MIR, so the two are never handled as on at the same time.
            equalMir = equalAll ? false : equalMir;
            string cut = "";
            tiEL.get("CUT", ref cut);
            VertexArray cutline = new VertexArray();
            tiEL.get("CUTLINE", ref cutline);
            // The available modes depend on the cut type and on whether an explicit CUTLINE
            // polyline is stored; a stored mode that is not in that map is replaced by the first
            // key.
            var modeMAP = cpl.bar_cutline_modes(cut, cutline.len() > 0);
            if (modeMAP.Count > 0 && !CplArray.Contains(modeMAP.Keys, mode)) mode = modeMAP.Keys[0];

            // Combo items were added in modeMAP.Values order, so the selected index maps directly
            // onto modeMAP.Keys.
            if (key == "mode")
            {
                int idxMode = modeCb.SelectedIndex;
                string val = "";
                if (modeMAP.Keys.Length > idxMode)
                {
                    val = modeMAP.Keys[idxMode];
                }
                // An index past the end of the map leaves val empty, and nothing is written.
                if (val.Length > 0)
                {
                    // Rebuilding after a mode change lets defaults recompute which options the new
                    // mode locks.
                    Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "MODE" }, val);
                    defaults();
                    return;
                }

            }
            else if (key == "notch")
            {
                // notchCb items follow notchNameMAP.Values, whose order matches Keys in a
                // SortedList, so the index selects the notch key.
                int idxMode = notchCb.SelectedIndex;
                string val = "";
                if (notchNameMAP.Count > idxMode)
                {
                    val = notchNameMAP.Keys[idxMode];
                }
                if (val != notch)
                {
                    // The empty key ("Standard", no notch) removes the stored notch. The
                    // dialog is then rebuilt from the stored value.
                    Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "NOTCH" }, "" != val ? val : null);
                    defaults();
                    return;
                }

            }
            else if (key == "shadow")
            {
                // Shadow is stored as 0 or 1, while the flags below are stored as 1 or removed by
                // writing null.
                Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "SHADOW" }, shadowChk.Checked ? 1 : 0);
                defaults();
                return;

            }
            else if (key == "rect")
            {
                Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "RECT" }, rectChk.Checked ? 1 : (object)null);
                defaults();
                return;

            }
            else if (key == "union")
            {
                // Union and group exclude each other: setting either one removes the other, so the
                // dialog does not leave both set. barCutCalcOutline checks group first.
                Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "UNION" }, unionChk.Checked ? 1 : (object)null);
                Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "GROUP" }, (object)null);
                defaults();
                return;

            }
            else if (key == "group")
            {
                Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "GROUP" }, groupChk.Checked ? 1 : (object)null);
                Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "UNION" }, (object)null);
                defaults();
                return;

            }
            else if (key == "offLst")
            {
                // Only the selected index is stored; the offset values stay as they are.
                int idx = offLstLb.SelectedIndex;
                if (idx != offOfIdx)
                {
                    Main.cfgSet(new object[] { "*BAR_CUT*", "OFF_IDX" }, idx);
                    defaults();
                    return;
                }
            }
            else if (key == "off")
            {
                // val starts at the current offset; if it still equals off after getVal, nothing
                // is written.
                double val = off;
                offTb.getVal(ref val);
                if (val != off)
                {
                    double[] offs = new double[0];
                    double offVal = 0;
                    // Builds a new offset array of the same length, replacing the entries that the
                    // equal options tie to the edited one. Example: offsets [10, 10, 20, 20],
                    // index 1, MIR maps 1 to 2, equalMir on, new value 15 gives [10, 15, 15, 20];
                    // with equalAll on the result is [15, 15, 15, 15].
                    for (int i = 0; i < offLst.Length; i++)
                    {
                        offVal = offLst[i];
                        int mirIdx = -1;
                        // mirIdx starts at -1, so when no mirror index is read for the current
                        // segment, no i matches the mirror test.
                        offOflstMirTi.get(offOfIdx, ref mirIdx);
                        if (equalAll || offOfIdx == i || (equalMir && i == mirIdx))
                        {
                            offVal = val;
                        }
                        offs = CplArray.Append(offs, offVal);
                    }
                    // The new array replaces the stored OFF, and defaults then passes it through
                    // barCutOffLst again.
                    Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "OFF" }, offs);
                    defaults();
                    return;
                }

            }
            else if (key == "equalMir")
            {
                // Turning the option on copies the current offset onto its mirror segment at once
                // and clears EQUAL_ALL. Turning it off only clears the flag, leaving the offsets
                // and preview unchanged.
                if (equalMirChk.Checked)
                {
                    double[] offs = new double[0];
                    double offVal = 0;
                    for (int i = 0; i < offLst.Length; i++)
                    {
                        offVal = offLst[i];
                        int mirIdx = -1;
                        offOflstMirTi.get(offOfIdx, ref mirIdx);
                        if (i == mirIdx)
                        {
                            offVal = off;
                        }
                        offs = CplArray.Append(offs, offVal);
                    }
                    Main.cfgSet(new object[] { "*BAR_CUT*", "EQUAL_MIR" }, 1);
                    Main.cfgSet(new object[] { "*BAR_CUT*", "EQUAL_ALL" }, (object)null);
                    Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "OFF" }, offs);
                    defaults();
                    return;
                }
                else
                {
                    Main.cfgSet(new object[] { "*BAR_CUT*", "EQUAL_MIR" }, (object)null);
                }

            }
            else if (key == "equalAll")
            {
                // Checking sets every entry to the current offset and clears EQUAL_MIR; for
                // example, [10, 12, 14] with index 1 becomes [12, 12, 12]. Unchecking only removes
                // the flag.
                if (equalAllChk.Checked)
                {
                    double[] offs = new double[0];
                    foreach (var os in offLst)
                    {
                        offs = CplArray.Append(offs, off);
                    }
                    Main.cfgSet(new object[] { "*BAR_CUT*", "EQUAL_MIR" }, (object)null);
                    Main.cfgSet(new object[] { "*BAR_CUT*", "EQUAL_ALL" }, 1);
                    Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "OFF" }, offs);
                    defaults();
                    return;
                }
                else
                {
                    Main.cfgSet(new object[] { "*BAR_CUT*", "EQUAL_ALL" }, (object)null);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole dialog from storage: it repeats the reads of action, normalizes the
        /// values, writes them back, fills and enables each control, then redraws. Because it
        /// writes the normalized offsets, mode and index, image and later action calls see the same
        /// state that the controls show.
        /// </summary>
        private void defaults()
        {
            // Set before any control is touched and cleared only at the end, so every event raised
            // during the refill is ignored by action.
            this.m_defaults_is_running = true;
            // [in]
            Ename E0 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E0" }, ref E0);
            Ename E1 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E1" }, ref E1);
            string _class = "";
            string[] ti2 = new string[0];
            if (Main.cfgGet(new object[] { "*BAR_CUT*", "CLASS" }, ref ti2))
            {
                _class = ti2[0];
            }
            List<string> clMergeAllLst = cpl.bar_cut_classes(E0, true);
            List<string> clMergeElmLst = cpl.bar_cut_classes(E1, true);
            SortedList<string, string> notchNameMAP = new SortedList<string, string>();

            notchNameMAP = cpl.bar_cut_notch(E0);
            if (notchNameMAP.Count > 0)
            {
                notchNameMAP[""] = Main.msgGet("QUAVANOR3D_008", "Standard");
            }
            foreach (string nm in notchNameMAP.Keys)
            {
                clMergeAllLst.Remove(nm);
                clMergeElmLst.Remove(nm);
            }

            DataItem tiEL = Main.cfgGet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class });
            if (tiEL == null) tiEL = new DataItem();
            // Unlike in action, the mode starts as "BASIC" when none is stored; it is still
            // replaced below if the mode map lacks it.
            string mode = "BASIC";
            tiEL.get("MODE", ref mode);
            DataItem offLstTi = barCutOffLst();
            if (offLstTi == null) offLstTi = new DataItem();
            DataItem offOflstMirTi = offLstTi.get("MIR");
            if (offOflstMirTi == null) offOflstMirTi = new DataItem();
            double[] offLst = new double[0];
            offLstTi.get("OFF", ref offLst);
            int offOfIdx = 0;
            Main.cfgGet(new object[] { "*BAR_CUT*", "OFF_IDX" }, ref offOfIdx);
            offOfIdx = Math.Min(offOfIdx, offLst.Length - 1);
            double off = offLst.Length > 0 && offOfIdx < offLst.Length ? offLst[offOfIdx] : 0;
            string notch = "";
            tiEL.get("NOTCH", ref notch);
            bool equalAll = false;
            Main.cfgGet(new object[] { "*BAR_CUT*", "EQUAL_ALL" }, ref equalAll);
            bool equalMir = false;
            Main.cfgGet(new object[] { "*BAR_CUT*", "EQUAL_MIR" }, ref equalMir);
            equalMir = equalAll ? false : equalMir;
            string cut = "";
            tiEL.get("CUT", ref cut);
            VertexArray cutline = new VertexArray();
            tiEL.get("CUTLINE", ref cutline);
            var modeMAP = cpl.bar_cutline_modes(cut, cutline.len() > 0);
            // With an empty mode map the mode becomes empty, which later disables modeCb.
            if (!CplArray.Contains(modeMAP.Keys, mode)) mode = modeMAP.Count > 0 ? modeMAP.Keys[0] : "";
            // These writes persist the normalized state: OFF resized by barCutOffLst, a valid
            // MODE, the clamped OFF_IDX, and the mirror map under OFF_MIR. image reads OFF from
            // storage, so these writes must come before it runs.
            Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "OFF" }, offLst);
            Main.cfgSet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class, "MODE" }, mode);
            Main.cfgSet(new object[] { "*BAR_CUT*", "OFF_IDX" }, offOfIdx);
            Main.cfgSet(new object[] { "*BAR_CUT*", "OFF_MIR" }, offOflstMirTi);
            // EQUAL_MIR is written only when it is on; when EQUAL_ALL forced it off above, the
            // stored flag is left as it is.
            if (equalMir) Main.cfgSet(new object[] { "*BAR_CUT*", "EQUAL_MIR" }, 1);

            ///<summary> 
            /// <para>dialog name</para>
            /// </summary>
            string dg = "";
            // The window title becomes the label of the stored cut type; a type missing from
            // barCutTypes leaves it empty.
            DataItem ti_dg = barCutTypes();
            if (ti_dg != null)
            {
                ti_dg.get(cut, ref dg);
            }
            setFormText("", dg);

            ///<summary> 
            /// <para>result class</para>
            /// </summary>
            var matMgr = new MatMgr();
            {
                // Item labels come from the unmerged E0 class list through MatMgr.cutLabel, while
                // the selection index is looked up in the merged list.
                classCb.Items.Clear();
                List<string> classLst1 = cpl.bar_cut_classes(E0, false);
                foreach (string cl in classLst1)
                {
                    classCb.Items.Add(matMgr.cutLabel(cl));
                }
                if (clMergeAllLst.Contains(_class)) classCb.SelectedIndex = clMergeAllLst.IndexOf(_class);
                classCb.Enabled = false;
            }

            ///<summary> 
            /// <para>cut mode</para>
            /// </summary>
            {
                modeCb.Items.Clear();
                for (int i = 0; i < modeMAP.Values.Length; ++i)
                {
                    modeCb.Items.Add(modeMAP.Values[i]);
                }
                // An empty or unknown mode leaves the combo without a selection.
                if (mode.Length > 0 && CplArray.Contains(modeMAP.Keys, mode))
                {
                    modeCb.SelectedIndex = CplArray.IndexOf(modeMAP.Keys, mode);
                }
                modeCb.Enabled = mode.Length > 0;
            }

            ///<summary> 
            /// <para>cut offset list</para>
            /// </summary>
            {
                offLstLb.Items.Clear();
                for (int i = 0; i < offLst.Length; ++i)
                {
                    // Each offset is inserted at its own index, so a list position equals the
                    // array index stored as OFF_IDX.
                    offLstLb.Insert(i, offLst[i], true);
                }
                offLstLb.SelectedIndex = offOfIdx;
                offTb.setVal(off);
                equalAllChk.Checked = equalAll;
                // Equalizing needs at least two offsets.
                equalAllChk.Enabled = offLst.Length > 1;
                equalMirChk.Checked = equalMir;
                equalMirChk.Enabled = offOflstMirTi != null;
            }

            if (notchNameMAP.Count > 0)
            {
                notchCb.Items.Clear();
                foreach (string str in notchNameMAP.Values)
                {
                    notchCb.Items.Add(str);
                }
                if (notch.Length > 0 && notchNameMAP.Keys.Contains(notch))
                {
                    notchCb.SelectedIndex = notchNameMAP.Keys.IndexOf(notch);
                }
                // The notch choice is locked in SPECIFIC mode and for the listed cut types, which
                // leaves it open for "Z", "S" and any other cut code.
                notchCb.Enabled = "SPECIFIC" != mode && !CplArray.Contains(new string[] { "0", "1", "G", "/", "X", "<", "N" }, cut);
            }
            else
            {
                notchCb.Items.Clear();
                notchCb.Enabled = false;
            }

            bool shad = false;
            tiEL.get("SHADOW", ref shad);
            shadowChk.Checked = shad;
            // Angle shadow is offered only for cut type "Z".
            shadowChk.Enabled = "Z" == cut;

            bool rect = false;
            tiEL.get("RECT", ref rect);
            rectChk.Checked = rect;
            // The orthogonal first cut is locked for the SPECIFIC, GLASS and FACADE modes and for
            // cut types G, /, X, < and N.
            rectChk.Enabled = !CplArray.Contains(new string[] { "SPECIFIC", "GLASS", "FACADE" }, mode) &&
                !CplArray.Contains(new string[] { "G", "/", "X", "<", "N" }, cut);

            object[] keys = new object[0];
            // Union is offered only when E1 has more than one line key for this class; otherwise
            // it is cleared and locked.
            Main.cfgDir(new object[] { "*BAR_CUT*", "LINES", E1, _class }, ref keys);
            if (keys.Length > 1)
            {
                unionChk.Enabled = !CplArray.Contains(new string[] { "SPECIFIC", "AXIS", "GLASS" }, mode) &&
                    !CplArray.Contains(new string[] { "G", "/", "X", "<", "N" }, cut);

                bool union = false;
                tiEL.get("UNION", ref union);
                unionChk.Checked = union;
            }
            else
            {
                unionChk.Enabled = false;
                unionChk.Checked = false;
            }

            // Group has three cases. A class missing from E1's merged list is forced to grouped
            // and locked. With more than one E1 class, the stored GROUP value is shown and stays
            // editable unless mode or cut type forbid it. With a single class it is cleared and
            // locked.
            if (!clMergeElmLst.Contains(_class))
            {
                groupChk.Checked = true;
                groupChk.Enabled = false;
            }
            else if (clMergeElmLst.Count > 1)
            {
                bool group = false;
                tiEL.get("GROUP", ref group);
                groupChk.Checked = group;
                groupChk.Enabled = !CplArray.Contains(new string[] { "SPECIFIC", "AXIS", "GLASS" }, mode) &&
                    !CplArray.Contains(new string[] { "G", "/", "X", "<", "N" }, cut);
            }
            else
            {
                groupChk.Checked = false;
                groupChk.Enabled = false;
            }

            // The preview is drawn from the values stored above, while action is still blocked.
            image();
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Redraws the preview from the geometry returned by Main.barCutlineProjectCalc, in layers:
        /// section parts, the selected outline segment, the cut line, the E0 profile, the E1 unit,
        /// and an extents rectangle, then zooms to fit. When that call returns null every key list
        /// stays empty, so each loop is skipped and only the clear and zoom run.
        /// </summary>
        public void image()
        {
            imgDp.gdx().clear();
            // [in]
            Ename E0 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E0" }, ref E0);
            Ename E1 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E1" }, ref E1);
            string _class = "";
            string[] ti2 = new string[0];
            if (Main.cfgGet(new object[] { "*BAR_CUT*", "CLASS" }, ref ti2))
            {
                _class = ti2[0];
            }
            List<string> clMergeAllLst = cpl.bar_cut_classes(E0, true);
            List<string> clMergeElmLst = cpl.bar_cut_classes(E1, true);
            SortedList<string, string> notchNameMAP = new SortedList<string, string>();

            notchNameMAP = cpl.bar_cut_notch(E0);
            if (notchNameMAP.Count > 0)
            {
                notchNameMAP[""] = Main.msgGet("QUAVANOR3D_008", "Standard");
            }
            foreach (string nm in notchNameMAP.Keys)
            {
                clMergeAllLst.Remove(nm);
                clMergeElmLst.Remove(nm);
            }

            DataItem tiEL = Main.cfgGet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class });
            if (tiEL == null) tiEL = new DataItem();
            string mode = "";
            tiEL.get("MODE", ref mode);
            string cut = "";
            tiEL.get("CUT", ref cut);
            // For cut types G, / and < the hatching swaps: the cut line is hatched for other
            // types, and the profile and unit outlines are hatched for these.
            bool spaceOutl = CplArray.Contains(new string[] { "G", "/", "<" }, cut);
            double[] offLst = new double[0];
            // Offsets are read directly from storage here, which defaults has just written in
            // resized form.
            tiEL.get("OFF", ref offLst);
            int offOfIdx = 0;
            Main.cfgGet(new object[] { "*BAR_CUT*", "OFF_IDX" }, ref offOfIdx);
            offOfIdx = Math.Min(offOfIdx, offLst.Length - 1);
            double off = offLst.Length > 0 && offOfIdx < offLst.Length ? offLst[offOfIdx] : 0;
            DataItem dumTi = Main.barCutlineProjectCalc();
            bool lftHnd = false;
            Main.cfgGet(new object[] { "*BAR_CUT*", "ORIENT", "SECT", E1, "REVERSE" }, ref lftHnd);

            ///<summary> 
            /// <para>sectional parts</para>
            /// </summary>
            VertexArray vl = new VertexArray();
            object[] _classKeyLst = new object[0];
            // Every merged E1 class is drawn, white for the current class and blue for the others.
            // The color enum is shifted into bit 8 and up and masked with kCOLOR to form the
            // attribute word.
            foreach (string cl_lopp in clMergeElmLst)
            {
                if (dumTi != null)
                {
                    dumTi.getKeyList(ref _classKeyLst, new object[] { E1, cl_lopp });
                }
                foreach (int ky in _classKeyLst)
                {
                    vl = new VertexArray();
                    if (dumTi.get(new object[] { E1, cl_lopp, ky, "VL" }, ref vl))
                    {
                        uint attr = (uint)(((uint)(cl_lopp == _class ? CplGdk.gdx_attr_color.kWHITE : CplGdk.gdx_attr_color.kBLUE) << 8) & ((uint)CplGdk.gdx_attr_mask.kCOLOR));
                        imgDp.gdx().imageVl(null, attr, vl, new Cpl_Net.Color());
                    }
                }
            }

            ///<summary> 
            /// <para>polyline space</para>
            /// </summary>
            _classKeyLst = new object[0];
            if (dumTi != null)
            {
                dumTi.getKeyList(ref _classKeyLst, "OUTLINE");
            }
            // Each OUTLINE polyline is moved into its own frame by the inverse of its MTX and
            // split into segments; the segment at OFF_IDX is moved back and drawn red. This
            // highlight appears only when there are at least two offsets to choose between.
            foreach (int iKy in _classKeyLst)
            {
                vl = new VertexArray();
                dumTi.get(new object[] { "OUTLINE", iKy, "VL" }, ref vl);
                Matrix3d mtxOutl = new Matrix3d();
                dumTi.get(new object[] { "OUTLINE", iKy, "MTX" }, ref mtxOutl);
                vl.transformBy(mtxOutl.inverse());
                Vertex2Array vlSegm = new Vertex2Array();
                VertexArray vlSegmVl = new VertexArray();
                // When segmentation fails or yields no more than OFF_IDX segments, vlSegmVl stays
                // empty and the red highlight is skipped.
                if (Main.gVlSegm(ref vlSegm, vl) && vlSegm.len() > offOfIdx)
                {
                    vlSegmVl = vlSegm.getVertexArray(offOfIdx);
                }

                if (offLst.Length > 1 && vlSegmVl.len() > 0)
                {
                    uint attr = (uint)((((uint)CplGdk.gdx_attr_color.kRED) << 8) & ((uint)CplGdk.gdx_attr_mask.kCOLOR));
                    vlSegmVl.transformBy(mtxOutl);
                    imgDp.gdx().imageVl(null, attr, vlSegmVl, new Cpl_Net.Color());
                }
            }

            ///<summary> 
            /// <para>line</para>
            /// </summary>
            Vertex2Array clLinL = new Vertex2Array();
            if (dumTi != null) dumTi.get("CUTLINE", ref clLinL);
            // Each cut line polyline is drawn green, with the kHATCH_3638 jump bits OR'd in unless
            // the cut type is G, / or <.
            for (int i = 0; i < clLinL.len(); ++i)
            {
                uint attr = (uint)(
                                    Convert.ToInt32(CplGdk.gdx_attr_color.kGREEN) << 8 &
                                    Convert.ToInt32(CplGdk.gdx_attr_mask.kCOLOR)
                                    );
                if (!spaceOutl)
                {
                    attr |= Convert.ToUInt32(CplGdk.gcJmp.kHATCH_3638);
                }
                imgDp.gdx().imageVl(null, attr, clLinL.getVertexArray(i), new Cpl_Net.Color());
            }

            ///<summary> 
            /// <para>profile part</para>
            /// </summary>
            _classKeyLst = new object[0];
            // E0 profile parts of the current class: axis in green, outline loops in yellow.
            if (dumTi != null) dumTi.getKeyList(ref _classKeyLst, new object[] { E0, _class });
            foreach (int ky in _classKeyLst)
            {
                vl = new VertexArray();
                VertexArray axis = new VertexArray();
                if (dumTi.get(new object[] { E0, _class, ky, "AXIS" }, ref axis))
                {
                    uint attr = (uint)((((uint)CplGdk.gdx_attr_color.kGREEN) << 8) & ((uint)CplGdk.gdx_attr_mask.kCOLOR));
                    imgDp.gdx().imageVl(null, attr, axis, new Cpl_Net.Color());
                }
                Vertex2Array axis_vll = new Vertex2Array();
                if (dumTi.get(new object[] { E0, _class, ky, "VLL" }, ref axis_vll))
                {
                    uint attr = (uint)((((uint)CplGdk.gdx_attr_color.kYELLOW) << 8) & ((uint)CplGdk.gdx_attr_mask.kCOLOR));
                    if (spaceOutl)
                    {
                        attr |= Convert.ToUInt32(CplGdk.gcJmp.kHATCH_3638);
                    }
                    for (int i = 0; i < axis_vll.len(); i++)
                    {
                        imgDp.gdx().imageVl(null, attr, axis_vll.getVertexArray(i), new Cpl_Net.Color());
                    }
                }
            }

            ///<summary> 
            /// <para>unit</para>
            /// </summary>
            _classKeyLst = new object[0];
            // E1 unit parts of the current class, drawn like the profile but with white outlines.
            if (dumTi != null) dumTi.getKeyList(ref _classKeyLst, new object[] { E1, _class });
            foreach (int ky in _classKeyLst)
            {
                vl = new VertexArray();
                VertexArray axis = new VertexArray();
                if (dumTi.get(new object[] { E1, _class, ky, "AXIS" }, ref axis))
                {
                    uint attr = (uint)((((uint)CplGdk.gdx_attr_color.kGREEN) << 8) & ((uint)CplGdk.gdx_attr_mask.kCOLOR));
                    imgDp.gdx().imageVl(null, attr, axis, new Cpl_Net.Color());
                }
                Vertex2Array axis_vll = new Vertex2Array();
                if (dumTi.get(new object[] { E1, _class, ky, "VLL" }, ref axis_vll))
                {
                    uint attr = (uint)((((uint)CplGdk.gdx_attr_color.kWHITE) << 8) & ((uint)CplGdk.gdx_attr_mask.kCOLOR));
                    if (spaceOutl)
                    {
                        attr |= Convert.ToUInt32(CplGdk.gcJmp.kHATCH_3638);
                    }
                    for (int i = 0; i < axis_vll.len(); i++)
                    {
                        imgDp.gdx().imageVl(null, attr, axis_vll.getVertexArray(i), new Cpl_Net.Color());
                    }
                }
            }

            ///<summary> 
            /// <para>ext rec</para>
            /// </summary>
            vl = new VertexArray();
            if (dumTi != null && dumTi.get("EXTRECT", ref vl))
            {
                // The extents rectangle is drawn with the default attributes of imageVl.
                imgDp.gdx().imageVl(null, null, vl);
            }

            // Zooming last fits the view to everything drawn above.
            imgDp.zoomExtents();
        }

        /// <summary>
        /// Returns a DataItem with OFF, the stored offsets resized to one per segment of the cut
        /// outline, and MIR, a map from segment index to mirror segment index. Cut types S, Z and X
        /// take their segment count from the outline; every other type keeps exactly one offset.
        /// </summary>
        public DataItem barCutOffLst()
        {
            Ename E0 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E0" }, ref E0);
            Ename E1 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E1" }, ref E1);
            string _class = "";
            string[] ti2 = new string[0];
            if (Main.cfgGet(new object[] { "*BAR_CUT*", "CLASS" }, ref ti2))
            {
                _class = ti2[0];
            }

            DataItem cutTi = Main.cfgGet(new object[] { "*BAR_CUT*", "CUT", E0, E1, _class });
            if (cutTi == null)
            {
                cutTi = new DataItem();
            }
            string cutMode = "";
            cutTi.get("MODE", ref cutMode);
            // A single 0 is the starting value before the stored OFF is read.
            double[] iniOff = new double[1];
            cutTi.get("OFF", ref iniOff);
            string cut = "";
            cutTi.get("CUT", ref cut);

            int maxLen = 1;
            int[][] mirMap = new int[0][];
            int[][] lftRhtMap = new int[0][];
            if (CplArray.Contains(new string[] { "S", "Z", "X" }, cut))
            {
                DataItem cutlinePart;
                VertexArray cutline = new VertexArray();
                cutTi.get("CUTLINE", ref cutline);
                // In SPECIFIC mode a stored CUTLINE is used as the only outline, keyed 1 like the
                // calculated ones; otherwise the outline is calculated from the whole "*BAR_CUT*"
                // branch in the identity frame.
                if (cutMode == "SPECIFIC" && cutline.len() > 0)
                {
                    cutlinePart = new DataItem();
                    cutlinePart.set(new object[] { 1, "VL" }, cutline);
                }
                else
                {
                    DataItem bcTi = Main.cfgGet("*BAR_CUT*");
                    Matrix3d mtxOutl = new Matrix3d();
                    cutlinePart = barCutCalcOutline(bcTi, E0, E1, _class, mtxOutl.setToIdentity());
                }
                object[] ky = new object[0];
                cutlinePart.getKeyList(ref ky);
                foreach (int kskid in ky)
                {
                    VertexArray vl = new VertexArray();
                    cutlinePart.get(new object[] { kskid, "VL" }, ref vl);
                    Vertex2Array vlSegm = new Vertex2Array();
                    Main.gVlSegm(ref vlSegm, vl);
                    // The largest segment count over all outlines sets the offset count, which
                    // never drops below 1.
                    maxLen = Math.Max(maxLen, vlSegm.len());
                    // Mirror pairs are computed only for closed outlines.
                    if (vl.isClosed())
                    {
                        Main.gVlSegmMirp(ref lftRhtMap, vl);
                    }
                    if (mirMap.Length > 0 && lftRhtMap.Length > 0)
                    {
                        if (!CplArray.Equals(mirMap, lftRhtMap))
                        {
                            mirMap = lftRhtMap;
                        }
                    }
                    else
                    {
                        mirMap = lftRhtMap;
                    }
                }
            }

            // Pads with copies of the last offset or trims from the end. For example, stored [5]
            // with 3 segments gives [5, 5, 5], and stored [5, 6, 7, 8] with 2 segments gives [5,
            // 6].
            while (iniOff.Length < maxLen)
            {
                iniOff = CplArray.Append(iniOff, iniOff[iniOff.Length - 1]);
            }
            while (iniOff.Length > maxLen)
            {
                iniOff = CplArray.RemoveAt(iniOff, iniOff.Length - 1);
            }
            ///<summary> 
            /// <para>off lst mir</para>
            /// </summary>
            DataItem offTi = new DataItem();
            // An empty offset array is stored as null.
            offTi.set("OFF", iniOff.Length > 0 ? iniOff : null);

            DataItem off_mir_ti = new DataItem();
            object[] kskid2 = new object[0];
            // Each pair is stored as first index to second index; MIR is set only when getKeyList
            // returns true for the collected pairs, and to null otherwise.
            for (int i = 0; i < mirMap.Length; ++i)
            {
                off_mir_ti.set(mirMap[i][0], mirMap[i][1]);
            }
            offTi.set("MIR", off_mir_ti.getKeyList(ref kskid2) ? off_mir_ti : null);
            return offTi;
        }

        /// <summary>
        /// Builds cut outlines for the current class from the "LINES" geometry of e1 and returns
        /// them keyed by part, each with VL, RECT and MTX, all moved by mtxOutl. Grouping, union or
        /// per-part output is chosen in that order. Notch lines are subtracted from each part with
        /// Main.gRegionDiff, keeping the first loop of the first resulting region.
        /// </summary>
        public DataItem barCutCalcOutline(DataItem cutData, Ename e0, Ename e1, string _class, Matrix3d mtxOutl)
        {
            DataItem res = new DataItem();
            DataItem cutTi = cutData.get(new object[] { "CUT", e0, e1, _class });
            if (cutTi == null)
            {
                cutTi = new DataItem();
            }
            string notch = "";
            cutTi.get("NOTCH", ref notch);
            int[][] clPtMap = barCutPair();
            bool clUnion = false;
            cutTi.get("UNION", ref clUnion);
            bool clGroup = false;
            cutTi.get("GROUP", ref clGroup);
            object[] classKeyLst = new object[0];
            if (cutData != null)
            {
                cutData.getKeyList(ref classKeyLst, new object[] { "LINES", e1, _class });
            }
            // Grouping is also forced when barCutPair finds no E0-E1 pairs or the class has no
            // lines in e1, so those cases yield one merged outline under key 1.
            clGroup = clGroup || clPtMap.Length == 0
                || classKeyLst.Length == 0;
            if (clGroup)
            {
                Vertex2Array lineLst = new Vertex2Array();
                SortedList<string, string> notchMAP = cpl.bar_cut_notch(e1);
                var notchKeys = notchMAP.Keys;
                ///<summary> 
                /// <para>eval overall class</para>
                /// </summary>
                classKeyLst = new object[0];
                if (cutData != null)
                {
                    // All e1 classes are merged except notch classes, each after its own stored
                    // notch is removed.
                    cutData.getKeyList(ref classKeyLst, new object[] { "LINES", e1 });
                }
                foreach (string cl_loop in classKeyLst)
                {
                    notch = "";
                    cutData.get(new object[] { "CUT", e0, e1, cl_loop, "NOTCH" }, ref notch);
                    if (!notchKeys.Contains(cl_loop))
                    {
                        object[] ky = new object[0];
                        if (cutData != null)
                        {
                            cutData.getKeyList(ref ky, new object[] { "LINES", e1, cl_loop });
                        }
                        foreach (int kskid in ky)
                        {
                            VertexArray vl = new VertexArray();
                            if (cutData.get(new object[] { "LINES", e1, cl_loop, kskid, "VL" }, ref vl))
                            {
                                object[] ky2 = new object[0];
                                if (cutData != null)
                                {
                                    cutData.getKeyList(ref ky2, new object[] { "LINES", e1, notch });
                                }
                                foreach (int kskid2 in ky2)
                                {
                                    VertexArray vl2 = new VertexArray();
                                    cutData.get(new object[] { "LINES", e1, notch, kskid2, "VL" }, ref vl2);
                                    Vertex3Array rslt3 = new Vertex3Array();
                                    // Notch loops are subtracted one after another from the
                                    // running vl; when a difference fails, the outline is kept
                                    // unchanged.
                                    if (Main.gRegionDiff(
                                        new Vertex2Array(vl),
                                        new Vertex2Array(vl2),
                                        ref rslt3))
                                    {
                                        vl = rslt3.getVertex2Array(0).getVertexArray(0);
                                    }
                                }
                            }
                            lineLst = lineLst.append(vl);
                        }
                    }
                }
                VertexArray allVl = new VertexArray();
                VertexArray allOutlVl = new VertexArray();
                Vertex2Array outlVlL = new Vertex2Array();
                for (int i = 0; i < lineLst.len(); ++i)
                {
                    allVl = allVl.append(lineLst.getVertexArray(i));
                }
                Main.gVlOutl(allVl, ref allOutlVl, ref outlVlL);
                // A single outline loop is used as is; several loops, or none, fall back to the
                // extents rectangle of all lines.
                VertexArray vl_gen = allOutlVl.len() == 1 ?
                    allOutlVl : Main.gVlExtrect(allVl, 0);
                vl_gen.norm();
                if (vl_gen.len() > 0)
                {
                    Main.gVlOrientSet(ref vl_gen);
                    vl_gen = Main.gVlNormal(vl_gen);
                }
                // RECT is the extents rectangle of the generated outline, oriented and normalized
                // the same way.
                VertexArray vl_gen_rect = Main.gVlExtrect(vl_gen, 0);
                if (vl_gen_rect.len() > 0)
                {
                    Main.gVlOrientSet(ref vl_gen_rect);
                    vl_gen_rect = Main.gVlNormal(vl_gen_rect);
                }
                // Both shapes are derived before the transform is applied, so RECT matches VL in
                // the output frame.
                vl_gen.transformBy(mtxOutl);
                res.set(new object[] { 1, "VL" }, vl_gen);
                vl_gen_rect.transformBy(mtxOutl);
                res.set(new object[] { 1, "RECT" }, vl_gen_rect);
                res.set(new object[] { 1, "MTX" }, mtxOutl);
            }
            else if (clUnion)
            {
                // Union merges only the current class, subtracting its one notch, and otherwise
                // follows the grouping steps.
                Vertex2Array clLinLst = new Vertex2Array();

                classKeyLst = new object[0];
                if (cutData != null)
                {
                    cutData.getKeyList(ref classKeyLst, new object[] { "LINES", e1, _class });
                }
                foreach (int kskid in classKeyLst)
                {
                    VertexArray vl = new VertexArray();
                    cutData.get(new object[] { "LINES", e1, _class, kskid, "VL" }, ref vl);
                    if (notch.Length > 0)
                    {
                        object[] ky2 = new object[0];
                        if (cutData != null)
                        {
                            cutData.getKeyList(ref ky2, new object[] { "LINES", e1, notch });
                        }
                        foreach (int kskid2 in ky2)
                        {
                            VertexArray vl2 = new VertexArray();
                            cutData.get(new object[] { "LINES", e1, notch, kskid2, "VL" }, ref vl2);
                            Vertex3Array rslt3 = new Vertex3Array();
                            if (Main.gRegionDiff(
                                new Vertex2Array(vl),
                                new Vertex2Array(vl2),
                                ref rslt3))
                            {
                                vl = rslt3.getVertex2Array(0).getVertexArray(0);
                            }
                        }
                    }
                    clLinLst = clLinLst.append(vl);
                }
                VertexArray allVl = new VertexArray();
                VertexArray allOutlVl = new VertexArray();
                Vertex2Array outlVlL = new Vertex2Array();
                for (int i = 0; i < clLinLst.len(); ++i)
                {
                    allVl = allVl.append(clLinLst.getVertexArray(i));
                }
                Main.gVlOutl(allVl, ref allOutlVl, ref outlVlL);
                VertexArray vl_gen = allOutlVl.len() == 1 ?
                    allOutlVl : Main.gVlExtrect(allVl, 0);
                vl_gen.norm();
                if (vl_gen.len() > 0)
                {
                    Main.gVlOrientSet(ref vl_gen);
                    vl_gen = Main.gVlNormal(vl_gen);
                }
                VertexArray vl_gen_rect = Main.gVlExtrect(vl_gen, 0);
                if (vl_gen_rect.len() > 0)
                {
                    Main.gVlOrientSet(ref vl_gen_rect);
                    vl_gen_rect = Main.gVlNormal(vl_gen_rect);
                }
                vl_gen.transformBy(mtxOutl);
                res.set(new object[] { 1, "VL" }, vl_gen);
                vl_gen_rect.transformBy(mtxOutl);
                res.set(new object[] { 1, "RECT" }, vl_gen_rect);
                res.set(new object[] { 1, "MTX" }, mtxOutl);
            }
            else
            {
                // Otherwise each E1 line key that appears as the second entry of a pair is output
                // under its own key, deduplicated so that a shared part appears once.
                int[] ikParts = new int[0];
                for (int i = 0; i < clPtMap.Length; i++)
                {
                    if (!CplArray.Contains(ikParts, clPtMap[i][1]))
                    {
                        ikParts = CplArray.Append(ikParts, clPtMap[i][1]);
                    }
                }
                foreach (int ik in ikParts)
                {
                    VertexArray vl = new VertexArray();
                    if (cutData != null)
                    {
                        cutData.get(new object[] { "LINES", e1, _class, ik, "VL" }, ref vl);
                        if (notch.Length > 0)
                        {
                            object[] ky2 = new object[0];
                            if (cutData != null)
                            {
                                cutData.getKeyList(ref ky2, new object[] { "LINES", e1, notch });
                            }
                            foreach (int kskid2 in ky2)
                            {
                                VertexArray vl2 = new VertexArray();
                                cutData.get(new object[] { "LINES", e1, notch, kskid2, "VL" }, ref vl2);
                                Vertex3Array rslt3 = new Vertex3Array();
                                if (Main.gRegionDiff(
                                    new Vertex2Array(vl),
                                    new Vertex2Array(vl2),
                                    ref rslt3))
                                {
                                    vl = rslt3.getVertex2Array(0).getVertexArray(0);
                                }
                            }
                        }
                        if (vl.len() > 0)
                        {
                            // Empty lines are skipped, so a part can have RECT or MTX without VL.
                            vl = vl.transformBy(mtxOutl);
                            res.set(new object[] { ik, "VL" }, vl);
                        }
                        VertexArray vlRect = new VertexArray();
                        if (cutData.get(new object[] { "LINES", e1, _class, ik, "RECT" }, ref vlRect))
                        {
                            vlRect = vlRect.transformBy(mtxOutl);
                            res.set(new object[] { ik, "RECT" }, vlRect);
                        }
                        Matrix3d mtx = new Matrix3d();
                        if (cutData.get(new object[] { "LINES", e1, _class, ik, "MTX" }, ref mtx))
                        {
                            // The output matrix is mtxOutl multiplied by the part's stored matrix,
                            // so the caller's frame is combined with the part's own.
                            res.set(new object[] { ik, "MTX" }, mtxOutl.multiply(mtx));
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Pairs line keys of E0 with line keys of E1 for the current class. It casts horizontal lines through each
        /// rectangle corner and collects their intersections, deduplicated within the "_RNDL"
        /// tolerance.
        /// </summary>
        public int[][] barCutPair()
        {
            Ename E0 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E0" }, ref E0);
            Ename E1 = new Ename();
            Main.cfgGet(new object[] { "*BAR_CUT*", "E1" }, ref E1);
            string _class = "";
            string[] ti2 = new string[0];
            if (Main.cfgGet(new object[] { "*BAR_CUT*", "CLASS" }, ref ti2))
            {
                _class = ti2[0];
            }

            // Each section's MTX_OUT places its rectangles in a common frame before they are
            // intersected.
            DataItem orientTi = Main.cfgGet(new object[] { "*BAR_CUT*", "ORIENT" });
            if (orientTi == null)
            {
                orientTi = new DataItem();
            }
            string join = "";
            orientTi.get("JOIN", ref join);
            Matrix3d out0 = new Matrix3d();
            orientTi.get(new object[] { "SECT", E0, "MTX_OUT" }, ref out0);
            Matrix3d out1 = new Matrix3d();
            orientTi.get(new object[] { "SECT", E1, "MTX_OUT" }, ref out1);
            double tolDist = 0.0;
            // _RNDL is the distance below which two intersection points count as the same point.
            Main.cfgGet("_RNDL", ref tolDist);

            int[][] res = new int[0][];
            object[] classKeyLst = new object[0];
            Main.cfgDir(new object[] { "*BAR_CUT*", "LINES", E0, _class }, ref classKeyLst);
            foreach (int kyCl0 in classKeyLst)
            {
                VertexArray cut = new VertexArray();
                Main.cfgGet(new object[] { "*BAR_CUT*", "LINES", E0, _class, kyCl0, "RECT" }, ref cut);
                cut.transformBy(out0);
                Dictionary<int, Point3dArray> extrMAP = new Dictionary<int, Point3dArray>();
                Point3dArray ptL_temp = new Point3dArray();
                Point3dArray ptL_temp2 = new Point3dArray();

                object[] classKeyLst2 = new object[0];
                Main.cfgDir(new object[] { "*BAR_CUT*", "LINES", E1, _class }, ref classKeyLst2);
                foreach (int kyCl1 in classKeyLst2)
                {
                    VertexArray vls = new VertexArray();
                    Main.cfgGet(new object[] { "*BAR_CUT*", "LINES", E1, _class, kyCl1, "RECT" }, ref vls);
                    vls.transformBy(out1);
                    // moptim is the distance between the first two points that Main.gVlExtmax
                    // returns for both rectangles together; each corner ray runs that far to the
                    // left and to the right.
                    ArrayList extrem = Main.gVlExtmax(cut.append(vls));
                    double moptim = ((Point3d)extrem[0]).distanceTo((Point3d)extrem[1]);
                    ptL_temp = new Point3dArray();
                    for (int i = 0; i < cut.pts().len(); ++i)
                    {
                        VertexArray line = new VertexArray();
                        Point3dArray linePtL = new Point3dArray();
                        // Points at angle PI and 0 from the corner form a line through it in both
                        // directions.
                        linePtL = linePtL.append(Main.polar(cut.pts().getPt(i), Math.PI, moptim));
                        linePtL = linePtL.append(Main.polar(cut.pts().getPt(i), 0, moptim));
                        line.fromPoints(linePtL, true);
                        ptL_temp = ptL_temp.append(vls.intersectWith(new VertexArray(line)));
                    }
                    ptL_temp2 = new Point3dArray();
                    for (int i = 0; i < ptL_temp.len(); ++i)
                    {
                        if (ptL_temp2.indexOf(ptL_temp.getPt(i), tolDist) < 0)
                        {
                            ptL_temp2.append(ptL_temp.getPt(i));
                        }
                    }
                    ptL_temp = new Point3dArray(ptL_temp2);
                    // Dictionary.Add throws if cfgDir returns the same E1 key twice.
                    extrMAP.Add(kyCl1, ptL_temp);
                }
                foreach (Point3dArray pll in extrMAP.Values)
                {
                    ptL_temp.append(pll);
                }
                ptL_temp2 = new Point3dArray();
                for (int i = 0; i < ptL_temp.len(); ++i)
                {
                    if (ptL_temp2.indexOf(ptL_temp.getPt(i), tolDist) < 0)
                    {
                        ptL_temp2.append(ptL_temp.getPt(i));
                    }
                }
                ptL_temp = new Point3dArray(ptL_temp2);
                ptL_temp.sort(Math.PI);

                // Each key whose rectangle meets a corner ray is paired with kyCl0.
                foreach (int kyCl1 in extrMAP.Keys)
                {
                    Point3dArray pId;
                    if (extrMAP.TryGetValue(kyCl1, out pId) && pId.len() > 0)
                    {
                        res = CplArray.Append(res, new int[] { kyCl0, kyCl1 });
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Maps each cut type code to its localized label, with a German fallback; defaults uses it
        /// for the window title.
        /// </summary>
        public static DataItem barCutTypes()
        {
            DataItem ti = new DataItem();
            ti.set("Z", Main.msgGet("ATH_DCL_ST3D_060", "Stoss profiliert"));
            ti.set("S", Main.msgGet("ATH_DCL_ST3D_061", "Durchlaufend profiliert"));
            ti.set("X", Main.msgGet("ATH_DCL_ST3D_527", "Durchlaufend geklinkt"));
            ti.set("0", Main.msgGet("ATH_DCL_ST3D_062", "Stoss glatt"));
            ti.set("1", Main.msgGet("ATH_DCL_ST3D_063", "Durchlaufend glatt"));
            ti.set("G", Main.msgGet("ATH_DCL_ST3D_064", "Gehrung"));
            ti.set("/", Main.msgGet("ATH_BAR_077", "Schräg"));
            ti.set("<", Main.msgGet("ATH_BAR_078", "Gehrungsstoss"));
            ti.set("N", Main.msgGet("ATH_DCL_ST3D_065", "Kein"));
            return ti;
        }

        /// <summary>
        /// Releases the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarCutlineDlg));
            this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.shadowChk = new System.Windows.Forms.CheckBox();
            this.rectChk = new System.Windows.Forms.CheckBox();
            this.unionChk = new System.Windows.Forms.CheckBox();
            this.groupChk = new System.Windows.Forms.CheckBox();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl7 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.classCb = new System.Windows.Forms.ComboBox();
            this.modeCb = new System.Windows.Forms.ComboBox();
            this.notchCb = new System.Windows.Forms.ComboBox();
            this.gb10 = new System.Windows.Forms.GroupBox();
            this.offLstLb = new QuavaNorSharp.Controls.CplListbox();
            this.offTb = new QuavaNorSharp.Controls.cplTextBox();
            this.equalMirChk = new System.Windows.Forms.CheckBox();
            this.equalAllChk = new System.Windows.Forms.CheckBox();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.gb3.SuspendLayout();
            this.gb10.SuspendLayout();
            this.SuspendLayout();
            this.panel4.Location = new System.Drawing.Point(552, 328);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(19, 15);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(334, 305);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // gb3
            // 
            this.gb3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb3.Controls.Add(this.shadowChk);
            this.gb3.Controls.Add(this.rectChk);
            this.gb3.Controls.Add(this.unionChk);
            this.gb3.Controls.Add(this.groupChk);
            this.gb3.Controls.Add(this.lbl6);
            this.gb3.Controls.Add(this.lbl7);
            this.gb3.Controls.Add(this.lbl8);
            this.gb3.Controls.Add(this.classCb);
            this.gb3.Controls.Add(this.modeCb);
            this.gb3.Controls.Add(this.notchCb);
            this.gb3.Location = new System.Drawing.Point(359, 15);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(276, 305);
            this.gb3.TabIndex = 1;
            this.gb3.TabStop = false;
            this.gb3.Text = "Optionen";
            // 
            // shadowChk
            // 
            this.shadowChk.AutoSize = true;
            this.shadowChk.Location = new System.Drawing.Point(23, 206);
            this.shadowChk.Name = "shadowChk";
            this.shadowChk.Size = new System.Drawing.Size(100, 17);
            this.shadowChk.TabIndex = 6;
            this.shadowChk.Text = "Winkelschatten";
            this.shadowChk.UseVisualStyleBackColor = true;
            this.shadowChk.CheckedChanged += new System.EventHandler(this.shadowChk_CheckedChanged);
            // 
            // rectChk
            // 
            this.rectChk.AutoSize = true;
            this.rectChk.Location = new System.Drawing.Point(23, 229);
            this.rectChk.Name = "rectChk";
            this.rectChk.Size = new System.Drawing.Size(121, 17);
            this.rectChk.TabIndex = 7;
            this.rectChk.Text = "1.Schnitt orthogonal";
            this.rectChk.UseVisualStyleBackColor = true;
            this.rectChk.CheckedChanged += new System.EventHandler(this.rectChk_CheckedChanged);
            // 
            // unionChk
            // 
            this.unionChk.AutoSize = true;
            this.unionChk.Location = new System.Drawing.Point(23, 252);
            this.unionChk.Name = "unionChk";
            this.unionChk.Size = new System.Drawing.Size(109, 17);
            this.unionChk.TabIndex = 8;
            this.unionChk.Text = "Klasse vereinigen";
            this.unionChk.UseVisualStyleBackColor = true;
            this.unionChk.CheckedChanged += new System.EventHandler(this.unionChk_CheckedChanged);
            // 
            // groupChk
            // 
            this.groupChk.AutoSize = true;
            this.groupChk.Location = new System.Drawing.Point(23, 275);
            this.groupChk.Name = "groupChk";
            this.groupChk.Size = new System.Drawing.Size(130, 17);
            this.groupChk.TabIndex = 9;
            this.groupChk.Text = "Baugruppe vereinigen";
            this.groupChk.UseVisualStyleBackColor = true;
            this.groupChk.CheckedChanged += new System.EventHandler(this.groupChk_CheckedChanged);
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(20, 23);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(38, 13);
            this.lbl6.TabIndex = 0;
            this.lbl6.Text = "Klasse";
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(20, 50);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(39, 13);
            this.lbl7.TabIndex = 2;
            this.lbl7.Text = "Modus";
            // 
            // lbl8
            // 
            this.lbl8.AutoSize = true;
            this.lbl8.Location = new System.Drawing.Point(20, 77);
            this.lbl8.Name = "lbl8";
            this.lbl8.Size = new System.Drawing.Size(48, 13);
            this.lbl8.TabIndex = 4;
            this.lbl8.Text = "Klinkung";
            // 
            // classCb
            // 
            this.classCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.classCb.Location = new System.Drawing.Point(126, 20);
            this.classCb.Name = "classCb";
            this.classCb.Size = new System.Drawing.Size(130, 21);
            this.classCb.TabIndex = 1;
            this.classCb.SelectedIndexChanged += new System.EventHandler(this.classCb_SelectedIndexChanged);
            // 
            // modeCb
            // 
            this.modeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeCb.Location = new System.Drawing.Point(126, 47);
            this.modeCb.Name = "modeCb";
            this.modeCb.Size = new System.Drawing.Size(130, 21);
            this.modeCb.TabIndex = 3;
            this.modeCb.SelectedIndexChanged += new System.EventHandler(this.modeCb_SelectedIndexChanged);
            // 
            // notchCb
            // 
            this.notchCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.notchCb.Location = new System.Drawing.Point(126, 74);
            this.notchCb.Name = "notchCb";
            this.notchCb.Size = new System.Drawing.Size(130, 21);
            this.notchCb.TabIndex = 5;
            this.notchCb.SelectedIndexChanged += new System.EventHandler(this.notchCb_SelectedIndexChanged);
            // 
            // gb10
            // 
            this.gb10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb10.Controls.Add(this.offLstLb);
            this.gb10.Controls.Add(this.offTb);
            this.gb10.Controls.Add(this.equalMirChk);
            this.gb10.Controls.Add(this.equalAllChk);
            this.gb10.Location = new System.Drawing.Point(641, 15);
            this.gb10.Name = "gb10";
            this.gb10.Size = new System.Drawing.Size(140, 305);
            this.gb10.TabIndex = 2;
            this.gb10.TabStop = false;
            this.gb10.Text = "Abstaende";
            // 
            // offLstLb
            // 
            this.offLstLb.Location = new System.Drawing.Point(20, 20);
            this.offLstLb.Name = "offLstLb";
            this.offLstLb.Size = new System.Drawing.Size(100, 147);
            this.offLstLb.TabIndex = 0;
            this.offLstLb.SelectedIndexChanged += new System.EventHandler(this.offLstLb_SelectedIndexChanged);
            // 
            // offTb
            // 
            this.offTb.Location = new System.Drawing.Point(20, 180);
            this.offTb.Name = "offTb";
            this.offTb.Size = new System.Drawing.Size(100, 20);
            this.offTb.TabIndex = 1;
            this.offTb.Validating += new System.ComponentModel.CancelEventHandler(this.offTb_Validating);
            // 
            // equalMirChk
            // 
            this.equalMirChk.AutoSize = true;
            this.equalMirChk.Location = new System.Drawing.Point(20, 206);
            this.equalMirChk.Name = "equalMirChk";
            this.equalMirChk.Size = new System.Drawing.Size(107, 17);
            this.equalMirChk.TabIndex = 2;
            this.equalMirChk.Text = "Gespiegelt gleich";
            this.equalMirChk.UseVisualStyleBackColor = true;
            this.equalMirChk.CheckedChanged += new System.EventHandler(this.equalMirChk_CheckedChanged);
            // 
            // equalAllChk
            // 
            this.equalAllChk.AutoSize = true;
            this.equalAllChk.Location = new System.Drawing.Point(20, 229);
            this.equalAllChk.Name = "equalAllChk";
            this.equalAllChk.Size = new System.Drawing.Size(74, 17);
            this.equalAllChk.TabIndex = 3;
            this.equalAllChk.Text = "Alle gleich";
            this.equalAllChk.UseVisualStyleBackColor = true;
            this.equalAllChk.CheckedChanged += new System.EventHandler(this.equalAllChk_CheckedChanged);
            // 
            // BarCutlineDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(789, 360);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb10);
            this.Controls.Add(this.imgDp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(805, 398);
            this.Name = "AthBarCutlineDlg";
            this.Text = "Zuschnitt";
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb10, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb10.ResumeLayout(false);
            this.gb10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
