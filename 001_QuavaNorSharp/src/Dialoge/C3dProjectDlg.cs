/*
 * Edits the settings for projecting 3D objects, all held in one AttributeMgr keyed
 * "BUILD_PROJECT". Each control's CheckedChanged handler writes one attribute, one field of the
 * LABELING item, or an entry of the INCLUDE list. Many handlers then call defaults(), which reads
 * every attribute back and sets each control's checked state, enablement and the object counts.
 * While defaults() sets controls, m_defaults_is_running is true, so the handlers those changes
 * trigger return at once and write nothing back. DlgInit registers the localized captions through
 * setRscMAP and then calls defaults() for the first display.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Windows.Forms;

// local
using Cpl_Net;
using QuavaNorSharp.Basics;

using static QuavaNorSharp.Basics.CplArray;

#endregion NAMESPACES

namespace QuavaNorSharp.Dialoge
{
    public partial class C3dProjectDlg : CplForm
    {
        #region DATA MEMBERS

        #region COMPONENT MEMBERS

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton fromObjRadio;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Label projectTxtLbl;
        private System.Windows.Forms.Label projectLbl;
        private System.Windows.Forms.Label projectLabelLbl;
        private System.Windows.Forms.Label lotTxtLbl;
        private System.Windows.Forms.Label lotLbl;
        private System.Windows.Forms.Label lotLabelLbl;
        private System.Windows.Forms.Label nbrBarLbl;
        private System.Windows.Forms.GroupBox gb12;
        private System.Windows.Forms.Label nbrPanelLbl;
        private System.Windows.Forms.Label nbrFrameLbl;
        private System.Windows.Forms.Label nbrAthLbl;
        private System.Windows.Forms.Label nbrAcadLbl;
        private System.Windows.Forms.Label nbrTotalLbl;
        private System.Windows.Forms.CheckBox isBarChk;
        private System.Windows.Forms.CheckBox isPanelChk;
        private System.Windows.Forms.CheckBox isFrameChk;
        private System.Windows.Forms.CheckBox isAthChk;
        private System.Windows.Forms.CheckBox isAcadChk;
        private System.Windows.Forms.Label txtTotalLbl;
        private System.Windows.Forms.CheckBox isBarBgrChk;
        private System.Windows.Forms.CheckBox isExplodeBarChk;
        private System.Windows.Forms.CheckBox isLabelingChk;
        private System.Windows.Forms.RadioButton fromPlanRadio;
        private System.Windows.Forms.RadioButton isTagRadio;
        private System.Windows.Forms.RadioButton isPosRadio;
        private System.Windows.Forms.GroupBox gb10;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.RadioButton isOrigRadio;
        private System.Windows.Forms.RadioButton isExplodeRadio;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.RadioButton isUcsRadio;
        private System.Windows.Forms.RadioButton isWcsRadio;
        private System.Windows.Forms.RadioButton fromSolidRadio;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.RadioButton fromBlockRadio;

        #endregion COMPONENT MEMBERS

        /// <summary>
        /// StandardDialog to define parameters for projecting 3D-objects
        /// </summary>
        AttributeMgr _c3dProjectData = new AttributeMgr("BUILD_PROJECT");

        #endregion DATA MEMBERS

        #region CONSTRUCTORS

        /// <summary>
        /// StandardDialog to define parameters for projecting 3D-objects
        /// </summary>
        public C3dProjectDlg()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // Set only after InitializeComponent has created every control the handlers and
            // defaults() touch.
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets caption, help topic and m_bez, then registers captions before defaults() fills in
        /// the data, so the texts defaults() writes are the last ones set here.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("QUAVANOR3D_208", "Projektion 3D-Objekte");
            m_helpTopic = "~_C3D_PROJECT";
            m_bez = "C3D_PROJECT";

            // defaults() clears or replaces projectTxtLbl and lotTxtLbl, which setRscMAP also
            // registers, so defaults() must stay after this call.
            setRscMAP();
            defaults();
        }

        /// <summary>
        /// Pairs each captioned control's Name with a resource key and a German fallback text, then
        /// hands the list to upd with the form's Controls. Labels that show data or counts are not
        /// listed, because defaults() fills them.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "QUAVANOR3D_221", "Auswerten"));
            RSC_MAP.Add(new CtrlResourceItem(projectTxtLbl.Name, "ATH_DCL_ST3D_181", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(lotTxtLbl.Name, "ATH_BUILD_033", "Teilauftrag"));

            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "QUAVANOR3D_209", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(isOrigRadio.Name, "QUAVANOR3D_210", "Original"));
            RSC_MAP.Add(new CtrlResourceItem(isExplodeRadio.Name, "QUAVANOR3D_211", "Explosionsdarstellung"));

            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "QUAVANOR3D_222", "Einfügen"));
            RSC_MAP.Add(new CtrlResourceItem(isUcsRadio.Name, "QUAVANOR3D_212", "BKS"));
            RSC_MAP.Add(new CtrlResourceItem(isWcsRadio.Name, "QUAVANOR3D_213", "WKS"));

            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "QUAVANOR3D_223", "Layer"));
            RSC_MAP.Add(new CtrlResourceItem(fromSolidRadio.Name, "QUAVANOR3D_224", "Volumenkörper"));
            RSC_MAP.Add(new CtrlResourceItem(fromBlockRadio.Name, "QUAVANOR3D_225", "Block"));

            RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "QUAVANOR3D_106", "Beschriften"));
            RSC_MAP.Add(new CtrlResourceItem(gb10.Name, "QUAVANOR3D_214", "Inhalt"));
            RSC_MAP.Add(new CtrlResourceItem(isPosRadio.Name, "QUAVANOR3D_168", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(isTagRadio.Name, "QUAVANOR3D_108", "Kennung"));

            RSC_MAP.Add(new CtrlResourceItem(gb11.Name, "QUAVANOR3D_215", "Ausrichtung"));
            RSC_MAP.Add(new CtrlResourceItem(fromObjRadio.Name, "QUAVANOR3D_216", "Objekt"));
            RSC_MAP.Add(new CtrlResourceItem(fromPlanRadio.Name, "QUAVANOR3D_217", "Ansicht"));

            RSC_MAP.Add(new CtrlResourceItem(gb12.Name, "QUAVANOR3D_109", "Einbeziehen"));
            RSC_MAP.Add(new CtrlResourceItem(isBarChk.Name, "QUAVANOR3D_103", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem(isPanelChk.Name, "QUAVANOR3D_104", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(isFrameChk.Name, "ATH_BUILD_045", "Einsatzelemente"));
            RSC_MAP.Add(new CtrlResourceItem(isAthChk.Name, "QUAVANOR3D_218", "ATHENA-Volumenkörper"));
            RSC_MAP.Add(new CtrlResourceItem(isAcadChk.Name, "QUAVANOR3D_219", "AutoCAD-Volumenkörper"));
            RSC_MAP.Add(new CtrlResourceItem(isBarBgrChk.Name, "QUAVANOR3D_220", "Verbindungselemente"));
            RSC_MAP.Add(new CtrlResourceItem(isExplodeBarChk.Name, "ATH_CS_C3D_006", "Stabbaugruppe explodieren"));

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Runs once after all entries are added, so every registered control is covered in a
            // single pass.
            upd("RSC", Controls);
        }

        #endregion CONSTRUCTORS

        #region EVENT HANDLER

        /// <summary>
        /// Writes a fixed value without reading isOrigRadio.Checked, so it runs on either change of
        /// this button's state.
        /// </summary>
        private void isOrigRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _c3dProjectData.att_set("EXPLODE", false);
            // Refresh is needed: with EXPLODE false, defaults() unchecks and disables
            // isExplodeBarChk.
            defaults();
        }

        private void isExplodeRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // With EXPLODE true, defaults() enables isExplodeBarChk and may apply EXPLODE_BAR to
            // isBarBgrChk.
            _c3dProjectData.att_set("EXPLODE", true);
            defaults();
        }

        private void isUcsRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // No refresh follows, since no other control depends on TARGET.
            _c3dProjectData.att_set("TARGET", "UCS");
        }

        private void isWcsRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _c3dProjectData.att_set("TARGET", "WCS");
        }

        private void fromSolidRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // LAYER_FROM only affects the fromSolidRadio/fromBlockRadio pair, so no refresh is
            // needed.
            _c3dProjectData.att_set("LAYER_FROM", "SOLID");
        }

        private void fromBlockRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            _c3dProjectData.att_set("LAYER_FROM", "BLOCK");
        }

        private void isLabelingChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // LABELING may not exist yet; a new DataItem is created so IS_LABELING can be stored
            // as 1 or 0.
            DataItem labeling = _c3dProjectData.att_get("LABELING");
            if (labeling == null) labeling = new DataItem();

            labeling.set("IS_LABELING", isLabelingChk.Checked ? 1 : 0);
            _c3dProjectData.att_set("LABELING", labeling);
            // defaults() enables or disables the content and alignment radios from the new
            // IS_LABELING value.
            defaults();
        }

        private void isPosRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // No null check here: defaults() enables this radio only when a LABELING item exists
            // with IS_LABELING set, and this code relies on that.
            DataItem labeling = _c3dProjectData.att_get("LABELING");
            labeling.set("CONTENT", "POS");
            // The changed item is written back with att_set, as in every LABELING handler.
            _c3dProjectData.att_set("LABELING", labeling);
        }

        private void isTagRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem labeling = _c3dProjectData.att_get("LABELING");
            labeling.set("CONTENT", "TAG");
            _c3dProjectData.att_set("LABELING", labeling);
        }

        private void fromObjRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem labeling = _c3dProjectData.att_get("LABELING");
            labeling.set("ALIGN", "OBJ");
            _c3dProjectData.att_set("LABELING", labeling);
        }

        private void fromPlanRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DataItem labeling = _c3dProjectData.att_get("LABELING");
            labeling.set("ALIGN", "PLAN");
            _c3dProjectData.att_set("LABELING", labeling);
        }

        private void isBarChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // INCLUDE lists the object-type keys to evaluate; an absent entry leaves the empty
            // array.
            string[] include = new string[0];
            _c3dProjectData.att_get("INCLUDE", ref include);

            if (!isBarChk.Checked)
            {
                // Unchecking removes "BAR" only while more than one entry remains, so unchecking
                // never empties INCLUDE. Example: INCLUDE {"BAR"} and the user unchecks; nothing
                // is removed and defaults() checks isBarChk again.
                if (include.Length > 1)
                {
                    _c3dProjectData.att_set("INCLUDE", include.Remove("BAR"));
                }
            }
            else
            {
                // Checking puts "BAR" at index 0 through the CplArray InsertAt extension.
                _c3dProjectData.att_set("INCLUDE", include.InsertAt(0, "BAR"));
            }
            // Recomputes the selected count and the bar-related checkboxes from the new INCLUDE.
            defaults();
        }

        private void isPanelChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Same rule as for bars with key "PANEL": unchecking removes it only while more than
            // one entry remains, checking inserts it at index 0.
            string[] include = new string[0];
            _c3dProjectData.att_get("INCLUDE", ref include);

            if (!isPanelChk.Checked)
            {
                if (include.Length > 1)
                {
                    _c3dProjectData.att_set("INCLUDE", include.Remove("PANEL"));
                }

            }
            else
            {
                _c3dProjectData.att_set("INCLUDE", include.InsertAt(0, "PANEL"));
            }
            defaults();
        }

        private void isFrameChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Same rule as for bars with key "FRAME".
            string[] include = new string[0];
            _c3dProjectData.att_get("INCLUDE", ref include);

            if (!isFrameChk.Checked)
            {
                if (include.Length > 1)
                {
                    _c3dProjectData.att_set("INCLUDE", include.Remove("FRAME"));
                }
            }
            else
            {
                _c3dProjectData.att_set("INCLUDE", include.InsertAt(0, "FRAME"));
            }
            defaults();
        }

        private void isAthChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Same rule as for bars with key "ATH".
            string[] include = new string[0];
            _c3dProjectData.att_get("INCLUDE", ref include);

            if (!isAthChk.Checked)
            {
                if (include.Length > 1)
                {
                    _c3dProjectData.att_set("INCLUDE", include.Remove("ATH"));
                }
            }
            else
            {
                _c3dProjectData.att_set("INCLUDE", include.InsertAt(0, "ATH"));
            }
            defaults();
        }

        private void isAcadChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Same rule as for bars with key "ACAD".
            string[] include = new string[0];
            _c3dProjectData.att_get("INCLUDE", ref include);

            if (!isAcadChk.Checked)
            {
                if (include.Length > 1)
                {
                    _c3dProjectData.att_set("INCLUDE", include.Remove("ACAD"));
                }
            }
            else
            {
                _c3dProjectData.att_set("INCLUDE", include.InsertAt(0, "ACAD"));
            }
            defaults();
        }

        private void isBarBgrChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Stored as a bool; no other control depends on it, so no refresh.
            _c3dProjectData.att_set("IS_BAR_BGR", isBarBgrChk.Checked ? true : false);
        }

        private void isExplodeBarChk_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Refresh lets defaults() uncheck and disable isBarBgrChk when exploding with
            // EXPLODE_BAR set.
            _c3dProjectData.att_set("EXPLODE_BAR", isExplodeBarChk.Checked ? true : false);
            defaults();
        }

        #endregion EVENT HANDLER

        #region OPERATIONS

        /// <summary>
        /// Rebuilds the whole form from _c3dProjectData. The flag must be set before any control is
        /// touched, since every Checked assignment below raises a CheckedChanged handler.
        /// </summary>
        private void defaults()
        {
            m_defaults_is_running = true;

            // Bauauftrag
            Ename build = new Ename();
            // An empty Ename stays when no BUILD is stored, which selects the "no build" branch
            // below.
            _c3dProjectData.att_get("BUILD", ref build);

            // auszuwertende Objekttypen
            string[] include = new string[0];
            _c3dProjectData.att_get("INCLUDE", ref include);

            // in Auftrag enthaltene Objekte
            DataItem objects = _c3dProjectData.att_get("OBJECTS");

            // An empty INCLUDE means all object types: it takes every key of OBJECTS. Example:
            // OBJECTS with keys BAR and PANEL gives {"BAR","PANEL"}. If OBJECTS is null or has no
            // key list, INCLUDE stays empty.
            if (include.Length == 0)
            {
                object[] keyList = new object[0];
                if (objects != null && objects.getKeyList(ref keyList))
                {
                    include = Array.ConvertAll(keyList, x => x.ToString());
                }
            }

            Ename obj = new Ename();
            // Read again into obj, which only decides below whether the UCS/WCS radios are
            // enabled.
            _c3dProjectData.att_get("BUILD", ref obj);

            // Written back even when unchanged, so later handlers see the filled list rather than
            // an empty one.
            _c3dProjectData.att_set("INCLUDE", include);

            // A build is selected: show its project and, if different, the build as a sub-order.
            if (!Ename.isNullOrEmpty(build))
            {
                // Projektdaten anzeigen
                Ename project = Main.buildObjProject(build);

                DtaFilePointer dbx = new DtaFilePointer();
                if (!Ename.isNullOrEmpty(project))
                {
                    // Opens the project's data file, reads NAME and LABEL via lobjGet, shows LABEL
                    // through bezGet, and closes the file before going on.
                    dbx = DtaFilePointer.open(DtaType.ObjProject, DtaFilePointer.kReadWrite, project);
                    string name = "";
                    dbx.lobjGet("NAME", ref name);
                    projectLbl.Text = name;
                    string label = "";
                    dbx.lobjGet("LABEL", ref label);
                    projectLabelLbl.Text = Main.bezGet(label);
                    DtaFilePointer.close(ref dbx);
                }

                // When the build is the project itself there is no sub-order, so all three lot
                // labels, caption included, are cleared.
                if (build.Equals(project))
                {
                    lotTxtLbl.Text = "";
                    lotLbl.Text = "";
                    lotLabelLbl.Text = "";
                }
                else
                {
                    // Teilauftragsdaten anzeigen
                    dbx = DtaFilePointer.open(DtaType.ObjProject, DtaFilePointer.kReadWrite, build);

                    string name = "";
                    dbx.get("NAME", ref name);
                    lotLbl.Text = name;
                    string label = "";
                    dbx.get("LABEL", ref label);
                    lotLabelLbl.Text = Main.bezGet(label);

                    DtaFilePointer.close(ref dbx);
                }
            }
            else
            {
                // noch kein "Hauptauftrag" gewählt
                projectTxtLbl.Text = Main.msgGet("", "Objektwahl");
                // With no build the project caption above shows a message text and every other
                // data label is emptied.
                projectLbl.Text = "";
                projectLabelLbl.Text = "";
                lotTxtLbl.Text = "";
                lotLbl.Text = "";
                lotLabelLbl.Text = "";
            }

            // Darstellung der Volkörper
            bool isExplode = false;
            // A missing EXPLODE stays false and selects Original. isExplode is reused further down
            // for isExplodeBarChk.
            _c3dProjectData.att_get("EXPLODE", ref isExplode);
            if (isExplode)
            {
                isExplodeRadio.Checked = true;
            }
            else
            {
                isOrigRadio.Checked = true;
            }

            // Einfügen im BKS ; wenn im Bauauftrag, dann WKS
            string to = "";
            _c3dProjectData.att_get("TARGET", ref to);
            // Any value other than "WCS", including an empty one, selects UCS. The stored TARGET
            // is not changed here, since the handlers return early.
            if (to == "WCS")
            {
                isWcsRadio.Checked = true;
            }
            else
            {
                isUcsRadio.Checked = true;
            }
            // Both radios are enabled only when no BUILD is stored; with a build they keep showing
            // the stored choice but cannot be changed.
            isUcsRadio.Enabled = Ename.isNullOrEmpty(obj);
            isWcsRadio.Enabled = Ename.isNullOrEmpty(obj);

            // layerbestimmung
            string layer = "";
            _c3dProjectData.att_get("LAYER_FROM", ref layer);
            // Anything other than "SOLID" selects Block.
            if (layer == "SOLID")
            {
                fromSolidRadio.Checked = true;
            }
            else
            {
                fromBlockRadio.Checked = true;
            }

            // beschriften
            DataItem labeling = _c3dProjectData.att_get("LABELING");

            bool is_labeling = false;
            // Without a LABELING item labeling is off, and the four radios below are disabled.
            if (labeling != null) labeling.get("IS_LABELING", ref is_labeling);
            isLabelingChk.Checked = is_labeling;
            isPosRadio.Enabled = is_labeling;
            isTagRadio.Enabled = is_labeling;
            fromObjRadio.Enabled = is_labeling;
            fromPlanRadio.Enabled = is_labeling;

            string content = "";
            if (labeling != null) labeling.get("CONTENT", ref content);
            // Anything other than "POS" selects Tag; the CONTENT value itself is not written here.
            if (content == "POS")
            {
                isPosRadio.Checked = true;
            }
            else
            {
                isTagRadio.Checked = true;
            }

            string align = "";
            if (labeling != null) labeling.get("ALIGN", ref align);
            // Anything other than "OBJ" selects Plan, again without writing ALIGN.
            if (align == "OBJ")
            {
                fromObjRadio.Checked = true;
            }
            else
            {
                fromPlanRadio.Checked = true;
            }

            // auszuwertende Objekttypen
            // Bauteilstänge
            int nbrTotal = 0;
            // nbrTotal counts objects of all five types, nbrSel only those whose type is in
            // INCLUDE. Example: 4 bars and 2 panels with INCLUDE {"BAR"} gives nbrSel 4 and
            // nbrTotal 6.
            int nbrSel = 0;

            Ename[] bar = new Ename[0];
            // A missing OBJECTS item or key leaves the empty array, so the count is 0.
            if (objects != null) objects.get("BAR", ref bar);
            int nbr = bar.Length;
            nbrTotal += nbr;
            nbrSel = include.Contains("BAR") ? nbrSel + nbr : nbrSel;
            // With bars present the count is shown, and the connector checkbox follows whether BAR
            // is included. With none the count is blank and both checkboxes are disabled.
            if (nbr > 0)
            {
                nbrBarLbl.Text = nbr.ToString();
                isBarBgrChk.Enabled = true;
                isBarChk.Checked = include.Contains("BAR") ? true : false;
                isBarBgrChk.Enabled = include.Contains("BAR") ? true : false;
                bool bBgr = false;
                // Shows the stored IS_BAR_BGR; the block after the object types may override this
                // when exploding.
                _c3dProjectData.att_get("IS_BAR_BGR", ref bBgr);
                isBarBgrChk.Checked = bBgr;
            }
            else
            {
                nbrBarLbl.Text = "";
                isBarChk.Enabled = false;
                isBarBgrChk.Enabled = false;
            }

            // Füllungen
            Ename[] panel = new Ename[0];
            if (objects != null) objects.get("PANEL", ref panel);
            nbr = panel.Length;
            nbrTotal += nbr;
            nbrSel = include.Contains("PANEL") ? nbrSel + nbr : nbrSel;
            // Same pattern as bars for panels, without a second checkbox.
            if (0 < nbr)
            {
                nbrPanelLbl.Text = nbr.ToString();
                isPanelChk.Enabled = true;
                isPanelChk.Checked = include.Contains("PANEL") ? true : false;
            }
            else
            {
                nbrPanelLbl.Text = "";
                isPanelChk.Enabled = false;
            }

            // Einsatzelemente
            Ename[] frame = new Ename[0];
            // Same pattern for frame elements.
            if (objects != null) objects.get("FRAME", ref frame);
            nbr = frame.Length;
            nbrTotal += nbr;
            nbrSel = include.Contains("FRAME") ? nbrSel + nbr : nbrSel;
            if (0 < nbr)
            {
                nbrFrameLbl.Text = nbr.ToString();
                isFrameChk.Enabled = true;
                isFrameChk.Checked = include.Contains("FRAME") ? true : false;
            }
            else
            {
                nbrFrameLbl.Text = "";
                isFrameChk.Enabled = false;
            }

            // Athena-Volumenkörper
            Ename[] ath = new Ename[0];
            // Same pattern for ATH solids.
            if (objects != null) objects.get("ATH", ref ath);
            nbr = ath.Length;
            nbrTotal += nbr;
            nbrSel = include.Contains("ATH") ? nbrSel + nbr : nbrSel;
            if (0 < nbr)
            {
                nbrAthLbl.Text = nbr.ToString();
                isAthChk.Enabled = true;
                isAthChk.Checked = include.Contains("ATH") ? true : false;
            }
            else
            {
                nbrAthLbl.Text = "";
                isAthChk.Enabled = false;
            }

            // AutoCAD-Volumenkörper
            Ename[] acad = new Ename[0];
            // Same pattern for ACAD solids.
            if (objects != null) objects.get("ACAD", ref acad);
            nbr = acad.Length;
            nbrTotal += nbr;
            nbrSel = include.Contains("ACAD") ? nbrSel + nbr : nbrSel;
            if (0 < nbr)
            {
                nbrAcadLbl.Text = nbr.ToString();
                isAcadChk.Enabled = true;
                isAcadChk.Checked = include.Contains("ACAD");
            }
            else
            {
                nbrAcadLbl.Text = "";
                isAcadChk.Enabled = false;
            }

            bool bBar = false;
            _c3dProjectData.att_get("EXPLODE_BAR", ref bBar);

            // Must follow the bar block: in exploded view with EXPLODE_BAR set it overrides
            // isBarBgrChk to unchecked and disabled. When not exploding, isExplodeBarChk is
            // unchecked and disabled, but EXPLODE_BAR itself is not rewritten because its handler
            // returns early.
            if (isExplode)
            {
                if (bBar)
                {
                    isExplodeBarChk.Checked = true;
                    isBarBgrChk.Checked = false;
                    isBarBgrChk.Enabled = false;
                }
                isExplodeBarChk.Enabled = true;
            }
            else
            {
                isExplodeBarChk.Checked = false;
                isExplodeBarChk.Enabled = false;
            }




            // Summe
            nbrTotalLbl.Text = nbrSel.ToString();
            // Together with nbrTotalLbl this reads as "selected von total", for example "4" and
            // "von 6".
            txtTotalLbl.Text = Main.msgGet("", "von") + " " + nbrTotal.ToString();

            //reset
            m_defaults_is_running = false;
        }

        #endregion OPERATIONS
    } // end partial classe C3dProjectDlg

    #region .NET Windows Form Code
    partial class C3dProjectDlg
    {

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and only when called from Dispose
            // rather than a finalizer; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // end Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C3dProjectDlg)); 
            this.fromObjRadio = new System.Windows.Forms.RadioButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.projectTxtLbl = new System.Windows.Forms.Label();
            this.projectLbl = new System.Windows.Forms.Label();
            this.projectLabelLbl = new System.Windows.Forms.Label();
            this.lotTxtLbl = new System.Windows.Forms.Label();
            this.lotLbl = new System.Windows.Forms.Label();
            this.lotLabelLbl = new System.Windows.Forms.Label();
            this.nbrBarLbl = new System.Windows.Forms.Label();
            this.gb12 = new System.Windows.Forms.GroupBox();
            this.nbrPanelLbl = new System.Windows.Forms.Label();
            this.nbrFrameLbl = new System.Windows.Forms.Label();
            this.nbrAthLbl = new System.Windows.Forms.Label();
            this.nbrAcadLbl = new System.Windows.Forms.Label();
            this.nbrTotalLbl = new System.Windows.Forms.Label();
            this.isBarChk = new System.Windows.Forms.CheckBox();
            this.isPanelChk = new System.Windows.Forms.CheckBox();
            this.isFrameChk = new System.Windows.Forms.CheckBox();
            this.isAthChk = new System.Windows.Forms.CheckBox();
            this.isAcadChk = new System.Windows.Forms.CheckBox();
            this.txtTotalLbl = new System.Windows.Forms.Label();
            this.isBarBgrChk = new System.Windows.Forms.CheckBox();
            this.isExplodeBarChk = new System.Windows.Forms.CheckBox();
            this.isLabelingChk = new System.Windows.Forms.CheckBox();
            this.fromPlanRadio = new System.Windows.Forms.RadioButton();
            this.isTagRadio = new System.Windows.Forms.RadioButton();
            this.isPosRadio = new System.Windows.Forms.RadioButton();
            this.gb10 = new System.Windows.Forms.GroupBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.isOrigRadio = new System.Windows.Forms.RadioButton();
            this.isExplodeRadio = new System.Windows.Forms.RadioButton();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.isUcsRadio = new System.Windows.Forms.RadioButton();
            this.isWcsRadio = new System.Windows.Forms.RadioButton();
            this.fromSolidRadio = new System.Windows.Forms.RadioButton();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.fromBlockRadio = new System.Windows.Forms.RadioButton();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb12.SuspendLayout();
            this.gb10.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb11.SuspendLayout();
            this.gb8.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(274, 449);
            this.panel4.TabIndex = 0;
            // 
            // fromObjRadio
            // 
            this.fromObjRadio.Location = new System.Drawing.Point(20, 20);
            this.fromObjRadio.Name = "fromObjRadio";
            this.fromObjRadio.Size = new System.Drawing.Size(199, 17);
            this.fromObjRadio.TabIndex = 0;
            this.fromObjRadio.Text = "Objekt";
            this.fromObjRadio.CheckedChanged += new System.EventHandler(this.fromObjRadio_CheckedChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.projectTxtLbl);
            this.gb1.Controls.Add(this.projectLbl);
            this.gb1.Controls.Add(this.projectLabelLbl);
            this.gb1.Controls.Add(this.lotTxtLbl);
            this.gb1.Controls.Add(this.lotLbl);
            this.gb1.Controls.Add(this.lotLabelLbl);
            this.gb1.Location = new System.Drawing.Point(12, 11);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(492, 62);
            this.gb1.TabIndex = 38;
            this.gb1.TabStop = false;
            this.gb1.Text = "Auswerten";
            // 
            // projectTxtLbl
            // 
            this.projectTxtLbl.AutoSize = true;
            this.projectTxtLbl.Location = new System.Drawing.Point(20, 20);
            this.projectTxtLbl.Name = "projectTxtLbl";
            this.projectTxtLbl.Size = new System.Drawing.Size(41, 13);
            this.projectTxtLbl.TabIndex = 0;
            this.projectTxtLbl.Text = "Auftrag";
            // 
            // projectLbl
            // 
            this.projectLbl.AutoSize = true;
            this.projectLbl.Location = new System.Drawing.Point(126, 20);
            this.projectLbl.Name = "projectLbl";
            this.projectLbl.Size = new System.Drawing.Size(39, 13);
            this.projectLbl.TabIndex = 1;
            this.projectLbl.Text = "project";
            // 
            // projectLabelLbl
            // 
            this.projectLabelLbl.AutoSize = true;
            this.projectLabelLbl.Location = new System.Drawing.Point(232, 20);
            this.projectLabelLbl.Name = "projectLabelLbl";
            this.projectLabelLbl.Size = new System.Drawing.Size(29, 13);
            this.projectLabelLbl.TabIndex = 2;
            this.projectLabelLbl.Text = "label";
            // 
            // lotTxtLbl
            // 
            this.lotTxtLbl.AutoSize = true;
            this.lotTxtLbl.Location = new System.Drawing.Point(20, 39);
            this.lotTxtLbl.Name = "lotTxtLbl";
            this.lotTxtLbl.Size = new System.Drawing.Size(57, 13);
            this.lotTxtLbl.TabIndex = 3;
            this.lotTxtLbl.Text = "Teilauftrag";
            // 
            // lotLbl
            // 
            this.lotLbl.AutoSize = true;
            this.lotLbl.Location = new System.Drawing.Point(126, 39);
            this.lotLbl.Name = "lotLbl";
            this.lotLbl.Size = new System.Drawing.Size(18, 13);
            this.lotLbl.TabIndex = 4;
            this.lotLbl.Text = "lot";
            // 
            // lotLabelLbl
            // 
            this.lotLabelLbl.AutoSize = true;
            this.lotLabelLbl.Location = new System.Drawing.Point(232, 39);
            this.lotLabelLbl.Name = "lotLabelLbl";
            this.lotLabelLbl.Size = new System.Drawing.Size(29, 13);
            this.lotLabelLbl.TabIndex = 5;
            this.lotLabelLbl.Text = "label";
            // 
            // nbrBarLbl
            // 
            this.nbrBarLbl.AutoSize = true;
            this.nbrBarLbl.Location = new System.Drawing.Point(17, 21);
            this.nbrBarLbl.Name = "nbrBarLbl";
            this.nbrBarLbl.Size = new System.Drawing.Size(22, 13);
            this.nbrBarLbl.TabIndex = 0;
            this.nbrBarLbl.Text = "xxx";
            // 
            // gb12
            // 
            this.gb12.Controls.Add(this.nbrBarLbl);
            this.gb12.Controls.Add(this.nbrPanelLbl);
            this.gb12.Controls.Add(this.nbrFrameLbl);
            this.gb12.Controls.Add(this.nbrAthLbl);
            this.gb12.Controls.Add(this.nbrAcadLbl);
            this.gb12.Controls.Add(this.nbrTotalLbl);
            this.gb12.Controls.Add(this.isBarChk);
            this.gb12.Controls.Add(this.isPanelChk);
            this.gb12.Controls.Add(this.isFrameChk);
            this.gb12.Controls.Add(this.isAthChk);
            this.gb12.Controls.Add(this.isAcadChk);
            this.gb12.Controls.Add(this.txtTotalLbl);
            this.gb12.Controls.Add(this.isBarBgrChk);
            this.gb12.Controls.Add(this.isExplodeBarChk);
            this.gb12.Location = new System.Drawing.Point(12, 281);
            this.gb12.Name = "gb12";
            this.gb12.Size = new System.Drawing.Size(492, 160);
            this.gb12.TabIndex = 40;
            this.gb12.TabStop = false;
            this.gb12.Text = "Einbeziehen";
            // 
            // nbrPanelLbl
            // 
            this.nbrPanelLbl.AutoSize = true;
            this.nbrPanelLbl.Location = new System.Drawing.Point(17, 44);
            this.nbrPanelLbl.Name = "nbrPanelLbl";
            this.nbrPanelLbl.Size = new System.Drawing.Size(22, 13);
            this.nbrPanelLbl.TabIndex = 1;
            this.nbrPanelLbl.Text = "xxx";
            // 
            // nbrFrameLbl
            // 
            this.nbrFrameLbl.AutoSize = true;
            this.nbrFrameLbl.Location = new System.Drawing.Point(17, 67);
            this.nbrFrameLbl.Name = "nbrFrameLbl";
            this.nbrFrameLbl.Size = new System.Drawing.Size(22, 13);
            this.nbrFrameLbl.TabIndex = 2;
            this.nbrFrameLbl.Text = "xxx";
            // 
            // nbrAthLbl
            // 
            this.nbrAthLbl.AutoSize = true;
            this.nbrAthLbl.Location = new System.Drawing.Point(17, 90);
            this.nbrAthLbl.Name = "nbrAthLbl";
            this.nbrAthLbl.Size = new System.Drawing.Size(22, 13);
            this.nbrAthLbl.TabIndex = 3;
            this.nbrAthLbl.Text = "xxx";
            // 
            // nbrAcadLbl
            // 
            this.nbrAcadLbl.AutoSize = true;
            this.nbrAcadLbl.Location = new System.Drawing.Point(17, 113);
            this.nbrAcadLbl.Name = "nbrAcadLbl";
            this.nbrAcadLbl.Size = new System.Drawing.Size(22, 13);
            this.nbrAcadLbl.TabIndex = 4;
            this.nbrAcadLbl.Text = "xxx";
            // 
            // nbrTotalLbl
            // 
            this.nbrTotalLbl.AutoSize = true;
            this.nbrTotalLbl.Location = new System.Drawing.Point(17, 135);
            this.nbrTotalLbl.Name = "nbrTotalLbl";
            this.nbrTotalLbl.Size = new System.Drawing.Size(22, 13);
            this.nbrTotalLbl.TabIndex = 5;
            this.nbrTotalLbl.Text = "xxx";
            // 
            // isBarChk
            // 
            this.isBarChk.AutoSize = true;
            this.isBarChk.Location = new System.Drawing.Point(60, 20);
            this.isBarChk.Name = "isBarChk";
            this.isBarChk.Size = new System.Drawing.Size(54, 17);
            this.isBarChk.TabIndex = 6;
            this.isBarChk.Text = "Stäbe";
            this.isBarChk.UseVisualStyleBackColor = true;
            this.isBarChk.CheckedChanged += new System.EventHandler(this.isBarChk_CheckedChanged);
            // 
            // isPanelChk
            // 
            this.isPanelChk.AutoSize = true;
            this.isPanelChk.Location = new System.Drawing.Point(60, 43);
            this.isPanelChk.Name = "isPanelChk";
            this.isPanelChk.Size = new System.Drawing.Size(72, 17);
            this.isPanelChk.TabIndex = 7;
            this.isPanelChk.Text = "Füllungen";
            this.isPanelChk.UseVisualStyleBackColor = true;
            this.isPanelChk.CheckedChanged += new System.EventHandler(this.isPanelChk_CheckedChanged);
            // 
            // isFrameChk
            // 
            this.isFrameChk.AutoSize = true;
            this.isFrameChk.Location = new System.Drawing.Point(60, 66);
            this.isFrameChk.Name = "isFrameChk";
            this.isFrameChk.Size = new System.Drawing.Size(103, 17);
            this.isFrameChk.TabIndex = 8;
            this.isFrameChk.Text = "Einsatzelemente";
            this.isFrameChk.UseVisualStyleBackColor = true;
            this.isFrameChk.CheckedChanged += new System.EventHandler(this.isFrameChk_CheckedChanged);
            // 
            // isAthChk
            // 
            this.isAthChk.AutoSize = true;
            this.isAthChk.Location = new System.Drawing.Point(60, 89);
            this.isAthChk.Name = "isAthChk";
            this.isAthChk.Size = new System.Drawing.Size(144, 17);
            this.isAthChk.TabIndex = 9;
            this.isAthChk.Text = "ATHENA-Volumenkörper";
            this.isAthChk.UseVisualStyleBackColor = true;
            this.isAthChk.CheckedChanged += new System.EventHandler(this.isAthChk_CheckedChanged);
            // 
            // isAcadChk
            // 
            this.isAcadChk.AutoSize = true;
            this.isAcadChk.Location = new System.Drawing.Point(60, 112);
            this.isAcadChk.Name = "isAcadChk";
            this.isAcadChk.Size = new System.Drawing.Size(144, 17);
            this.isAcadChk.TabIndex = 10;
            this.isAcadChk.Text = "AutoCAD-Volumenkörper";
            this.isAcadChk.UseVisualStyleBackColor = true;
            this.isAcadChk.CheckedChanged += new System.EventHandler(this.isAcadChk_CheckedChanged);
            // 
            // txtTotalLbl
            // 
            this.txtTotalLbl.AutoSize = true;
            this.txtTotalLbl.Location = new System.Drawing.Point(60, 135);
            this.txtTotalLbl.Name = "txtTotalLbl";
            this.txtTotalLbl.Size = new System.Drawing.Size(43, 13);
            this.txtTotalLbl.TabIndex = 11;
            this.txtTotalLbl.Text = "von xxx";
            // 
            // isBarBgrChk
            // 
            this.isBarBgrChk.AutoSize = true;
            this.isBarBgrChk.Location = new System.Drawing.Point(262, 20);
            this.isBarBgrChk.Name = "isBarBgrChk";
            this.isBarBgrChk.Size = new System.Drawing.Size(128, 17);
            this.isBarBgrChk.TabIndex = 12;
            this.isBarBgrChk.Text = "Verbindungselemente";
            this.isBarBgrChk.UseVisualStyleBackColor = true;
            this.isBarBgrChk.CheckedChanged += new System.EventHandler(this.isBarBgrChk_CheckedChanged);
            // 
            // isExplodeBarChk
            // 
            this.isExplodeBarChk.AutoSize = true;
            this.isExplodeBarChk.Location = new System.Drawing.Point(262, 43);
            this.isExplodeBarChk.Name = "isExplodeBarChk";
            this.isExplodeBarChk.Size = new System.Drawing.Size(128, 17);
            this.isExplodeBarChk.Text = "Stabbaugruppe explodieren";
            this.isExplodeBarChk.UseVisualStyleBackColor = true;
            this.isExplodeBarChk.CheckedChanged += new System.EventHandler(this.isExplodeBarChk_CheckedChanged);
            // 
            // isLabelingChk
            // 
            this.isLabelingChk.AutoSize = true;
            this.isLabelingChk.Location = new System.Drawing.Point(20, 20);
            this.isLabelingChk.Name = "isLabelingChk";
            this.isLabelingChk.Size = new System.Drawing.Size(15, 14);
            this.isLabelingChk.TabIndex = 0;
            this.isLabelingChk.UseVisualStyleBackColor = true;
            this.isLabelingChk.CheckedChanged += new System.EventHandler(this.isLabelingChk_CheckedChanged);
            // 
            // fromPlanRadio
            // 
            this.fromPlanRadio.Location = new System.Drawing.Point(20, 43);
            this.fromPlanRadio.Name = "fromPlanRadio";
            this.fromPlanRadio.Size = new System.Drawing.Size(199, 17);
            this.fromPlanRadio.TabIndex = 1;
            this.fromPlanRadio.Text = "Ansicht";
            this.fromPlanRadio.CheckedChanged += new System.EventHandler(this.fromPlanRadio_CheckedChanged);
            // 
            // isTagRadio
            // 
            this.isTagRadio.Location = new System.Drawing.Point(20, 43);
            this.isTagRadio.Name = "isTagRadio";
            this.isTagRadio.Size = new System.Drawing.Size(199, 17);
            this.isTagRadio.TabIndex = 1;
            this.isTagRadio.Text = "Kennung";
            this.isTagRadio.CheckedChanged += new System.EventHandler(this.isTagRadio_CheckedChanged);
            // 
            // isPosRadio
            // 
            this.isPosRadio.Location = new System.Drawing.Point(20, 20);
            this.isPosRadio.Name = "isPosRadio";
            this.isPosRadio.Size = new System.Drawing.Size(199, 17);
            this.isPosRadio.TabIndex = 0;
            this.isPosRadio.Text = "Position";
            this.isPosRadio.CheckedChanged += new System.EventHandler(this.isPosRadio_CheckedChanged);
            // 
            // gb10
            // 
            this.gb10.Controls.Add(this.isPosRadio);
            this.gb10.Controls.Add(this.isTagRadio);
            this.gb10.Location = new System.Drawing.Point(20, 40);
            this.gb10.Name = "gb10";
            this.gb10.Size = new System.Drawing.Size(225, 69);
            this.gb10.TabIndex = 1;
            this.gb10.TabStop = false;
            this.gb10.Text = "Inhalt";
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.isOrigRadio);
            this.gb5.Controls.Add(this.isExplodeRadio);
            this.gb5.Location = new System.Drawing.Point(12, 79);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(160, 70);
            this.gb5.TabIndex = 41;
            this.gb5.TabStop = false;
            this.gb5.Text = "Darstellung";
            // 
            // isOrigRadio
            // 
            this.isOrigRadio.Location = new System.Drawing.Point(20, 20);
            this.isOrigRadio.Name = "isOrigRadio";
            this.isOrigRadio.Size = new System.Drawing.Size(134, 17);
            this.isOrigRadio.TabIndex = 0;
            this.isOrigRadio.Text = "Original";
            this.isOrigRadio.CheckedChanged += new System.EventHandler(this.isOrigRadio_CheckedChanged);
            // 
            // isExplodeRadio
            // 
            this.isExplodeRadio.Location = new System.Drawing.Point(20, 43);
            this.isExplodeRadio.Name = "isExplodeRadio";
            this.isExplodeRadio.Size = new System.Drawing.Size(134, 17);
            this.isExplodeRadio.TabIndex = 1;
            this.isExplodeRadio.Text = "Explosionsdarstellung";
            this.isExplodeRadio.CheckedChanged += new System.EventHandler(this.isExplodeRadio_CheckedChanged);
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.fromObjRadio);
            this.gb11.Controls.Add(this.fromPlanRadio);
            this.gb11.Location = new System.Drawing.Point(256, 40);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(225, 69);
            this.gb11.TabIndex = 2;
            this.gb11.TabStop = false;
            this.gb11.Text = "Ausrichtung";
            // 
            // gb8
            // 
            this.gb8.Controls.Add(this.isLabelingChk);
            this.gb8.Controls.Add(this.gb10);
            this.gb8.Controls.Add(this.gb11);
            this.gb8.Location = new System.Drawing.Point(12, 155);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(492, 120);
            this.gb8.TabIndex = 39;
            this.gb8.TabStop = false;
            this.gb8.Text = "Beschriften";
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.isUcsRadio);
            this.gb6.Controls.Add(this.isWcsRadio);
            this.gb6.Location = new System.Drawing.Point(178, 79);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(160, 70);
            this.gb6.TabIndex = 42;
            this.gb6.TabStop = false;
            this.gb6.Text = "Einfügen";
            // 
            // isUcsRadio
            // 
            this.isUcsRadio.Location = new System.Drawing.Point(20, 20);
            this.isUcsRadio.Name = "isUcsRadio";
            this.isUcsRadio.Size = new System.Drawing.Size(134, 17);
            this.isUcsRadio.TabIndex = 0;
            this.isUcsRadio.Text = "BKS";
            this.isUcsRadio.CheckedChanged += new System.EventHandler(this.isUcsRadio_CheckedChanged);
            // 
            // isWcsRadio
            // 
            this.isWcsRadio.Location = new System.Drawing.Point(20, 43);
            this.isWcsRadio.Name = "isWcsRadio";
            this.isWcsRadio.Size = new System.Drawing.Size(134, 17);
            this.isWcsRadio.TabIndex = 1;
            this.isWcsRadio.Text = "WKS";
            this.isWcsRadio.CheckedChanged += new System.EventHandler(this.isWcsRadio_CheckedChanged);
            // 
            // fromSolidRadio
            // 
            this.fromSolidRadio.Location = new System.Drawing.Point(20, 20);
            this.fromSolidRadio.Name = "fromSolidRadio";
            this.fromSolidRadio.Size = new System.Drawing.Size(129, 17);
            this.fromSolidRadio.TabIndex = 0;
            this.fromSolidRadio.Text = "Volumenkörper";
            this.fromSolidRadio.CheckedChanged += new System.EventHandler(this.fromSolidRadio_CheckedChanged);
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.fromSolidRadio);
            this.gb7.Controls.Add(this.fromBlockRadio);
            this.gb7.Location = new System.Drawing.Point(344, 79);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(160, 70);
            this.gb7.TabIndex = 43;
            this.gb7.TabStop = false;
            this.gb7.Text = "Layer";
            // 
            // fromBlockRadio
            // 
            this.fromBlockRadio.Location = new System.Drawing.Point(20, 43);
            this.fromBlockRadio.Name = "fromBlockRadio";
            this.fromBlockRadio.Size = new System.Drawing.Size(134, 17);
            this.fromBlockRadio.TabIndex = 1;
            this.fromBlockRadio.Text = "Block";
            this.fromBlockRadio.CheckedChanged += new System.EventHandler(this.fromBlockRadio_CheckedChanged);
            // 
            // C3dProjectDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 485);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb12);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb8);
            this.Controls.Add(this.gb6);
            this.Controls.Add(this.gb7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "C3dProjectDlg";
            this.Text = "Projektion 3D-Objekte";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb7, 0);
            this.Controls.SetChildIndex(this.gb6, 0);
            this.Controls.SetChildIndex(this.gb8, 0);
            this.Controls.SetChildIndex(this.gb5, 0);
            this.Controls.SetChildIndex(this.gb12, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb12.ResumeLayout(false);
            this.gb12.PerformLayout();
            this.gb10.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb11.ResumeLayout(false);
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    } // end partial classe 
    #endregion .NET Windows Form Code
} // end namespace
