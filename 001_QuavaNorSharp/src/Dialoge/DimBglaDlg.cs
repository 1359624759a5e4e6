/*
 * Edits the settings behind the "PANEL" entry of ldrSubtypes(): two config sections named by that
 * entry's SOURCE and SOURCE1 values, and a library object of its LIB_TYPE on the admin tab. Each
 * event handler looks up those names again, writes its change with cfgSet and then calls a refresh
 * method. defaults() rebuilds the properties tab and ends by calling imgDefaults(), which redraws
 * the symbol, display settings and preview. adminDefaults() fills the admin tab, and defaults0()
 * sets only the project checkbox. The refresh methods set m_defaults_is_running while they assign
 * control values, and nearly every handler returns early while it is set. DlgInit chooses the
 * starting tab from the stored MODE, and preset()/presetRem() save defaults to or remove them from
 * ath_obj_prop.dex.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;
using Ath_Net;

using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class DimBglaDlg : CplForm
    {
        /// <summary>
        /// base() runs first, then the designer builds every control. m_isInitialized is set only
        /// after all controls exist.
        /// </summary>
        public DimBglaDlg() : base()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        #region init

        // ===============================
        // DIALOG INITIALISATION FUNCTIONS
        // ===============================
        /// <summary>
        /// Language setting of all dialog elements
        /// </summary>
        public override void DlgInit()
        {
            // Sets the caption, help topic and m_bez before anything else, because setRscMAP and
            // the refresh methods that follow read the form's controls and the shared dialog
            // state.
            setFormText("ATH_DCL_BGLA_011", "Füllelemente");
            m_helpTopic = "~_BGLA";
            m_bez = "BGLA";

            //REGISTRATE LANGUAGE ATTRIBUTES
            setRscMAP();

            //set properties
            QuavaNorSharp.Controls.cplEditProp prop = new QuavaNorSharp.Controls.cplEditProp();
            // dimscaleTb takes a float shown with 2 decimals and no display units. The flag value
            // is passed to setEditFlags as is.
            prop.type = QuavaNorSharp.Controls.cplTextBox.type.kFloat;
            prop.prec = 2;
            prop.flag = 71;
            prop.dispUnits = Cpl_Net.lUnit.kUnitless;

            dimscaleTb.setEditFlags(prop);

            // A fresh cplEditProp is created so that no setting of dimscaleTb's property object,
            // such as its unitless display, carries over to deTb.
            prop = new QuavaNorSharp.Controls.cplEditProp();
            prop.type = QuavaNorSharp.Controls.cplTextBox.type.kFloat;
            prop.prec = 1;
            prop.flag = 65;

            deTb.setEditFlags(prop);

            // deTb also takes the form's current format, so its value is displayed in the same way
            // as the rest of the dialog.
            deTb.setFormat((Cpl_Net.lFormat)getFormat());

            //call deaults
            defaults0();

            //open tab
            string mode = "";
            // The starting tab is read from MODE in the "*BGLA*" section. mode starts as "", so a
            // missing entry behaves like an empty one.
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "MODE" }, ref mode);
            // An empty MODE counts as TEXT, so the properties tab is the default. A value other
            // than TEXT, "" or ADMIN runs neither branch, and then neither defaults() nor
            // adminDefaults() fills the form here.
            if (mode == "TEXT" || mode == "")
            {
                tabControl1.SelectedTab = this.textTab;

                string id_panel = "PANEL";
                // The TXT_MODE that decides which popup opens is stored under the SOURCE1 section
                // of the PANEL subtype, not under "*BGLA*".
                Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();
                string source_proj = "";
                footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source_proj);
                string txtMode = "";
                Cpl_Net.Main.cfgGet(new object[] { source_proj, "TXT_MODE" }, ref txtMode);
                // At most one of the three popups is expanded, chosen by TXT_MODE. Any other value
                // leaves all three collapsed.
                if (txtMode == "OUTLINE")
                {
                    this.cplModalPopup1.Expand();
                }
                else if (txtMode == "LABEL")
                {
                    this.athModalPopup_Check1.Expand();
                }
                else if (txtMode == "DIM")
                {
                    this.athModalPopup_Check2.Expand();
                }

                // defaults() runs after the popup is expanded. Its closing switch on TXT_MODE then
                // brings the flow layout into line with the same popup.
                defaults();
            }
            else if (mode == "ADMIN")
            {
                // The admin tab is filled by adminDefaults() instead of defaults().
                tabControl1.SelectedTab = this.adminTab;
                adminDefaults();
            }
        }
        /// <summary>
        /// Set all "text to display"
        /// </summary>
        private void setRscMAP()
        {
            // Each entry links a control name to a resource key and the fallback text used when
            // that key cannot be resolved. upd at the end applies the whole map.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb1.Name, "ATH_DCL_BGLA_043", "Symbol"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb2.Name, "ATH_DCL_DIM_100", "Darstellung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.annoscaleChk.Name, "ATH_DCL_DIM_101", "Skalierbar"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl1.Name, "ATH_DIM_256", "Texthöhe eff."));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isLayerChk.Name, "ATH_DCL_DIM_096", "Layer"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.formatBtn.Name, "ATH_DCL_BGLA_048\\...", "Format..."));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.textTab.Name, "ATH_DIM_287", "Eigenschaften"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb3.Name, "ATH_FRONT_044", "Füllung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb4.Name, "ATH_CS_BGLA_001", "Positionsnummer"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isProjectChk.Name, "ATH_BUILD_080", "Auftragsbezogen"));
            // The three popup buttons are all named "InternalButton" in the designer, so they are
            // registered by their Tag strings ("outlineBtn", "labelBtn", "dimensionBtn"), which
            // are set to these values in InitializeComponent.
            RSC_MAP.Add(new CplForm.CtrlResourceItem("outlineBtn", "ATH_DCL_BGLA_016", "Kontur"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isWeatherRadio.Name, "ATH_DCL_ST3D_220", "Wetterseite"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isRoomRadio.Name, "ATH_DCL_ST3D_221", "Raumseite"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.deInpBtn.Name, "ATH_DCL_BGLA_017", "Einstand <"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl4.Name, "ATH_DCL_BGLA_018", "Einstand variabel"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl7.Name, "ATH_DCL_BGLA_019", "Layer"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem("labelBtn", "ATH_DCL_BGLA_023", "Beschriftung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb5.Name, "ATH_DCL_BGLA_044", "Text"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.label1.Name, "ATH_DCL_BGLA_026", "Bezeichnung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isIncrChk.Name, "ATH_DCL_BGLA_027", "Hochzählen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.label2.Name, "ATH_DCL_BGLA_028", "Start"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.isDimChk.Name, "ATH_DCL_BGLA_029", "Abmaße"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.origChk.Name, "ATH_DCL_BGLA_049", "Zusätzlich Original beschriften"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.vlChk.Name, "ATH_CS_BGLA_002", "Kontur auch an Ursprungsposition zeichnen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.label3.Name, "ATH_BUILD_034", "Positionsnummer"));
                        RSC_MAP.Add(new CplForm.CtrlResourceItem("dimensionBtn", "ATH_DCL_BGLA_020", "Bemaßung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.dimModeBtn.Name, "ATH_DCL_BGLA_022", "Einstellungen..."));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.adminTab.Name, "ATH_DIM_274", "Verwaltung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb8.Name, "ATH_DCL_DIM_030", "Eigenschaften"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl8.Name, "ATH_DIM_275", "Name"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl9.Name, "ATH_DCL_ST3D_412", "Ordner"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl10.Name, "ATH_DCL_BGLA_005", "Bezeichnung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.orderBtn.Name, "ATH_DCL_BGR_008\\...", "Artikel..."));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.restoreBtn.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.saveBtn.Name, "ATH_DCL_BGR_004\\...", "Speichern"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.objectBtn.Name, "ATH_DCL_ST3D_408\\ <", "Objekt <"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.presetBtn.Name, "ATH_DIM_254", "Als Vorgabe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.presetRemBtn.Name, "ATH_DIM_442", "Vorgabe entfernen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(this.resetBtn.Name, "ATH_DIM_255", "Reset"));

            // Applies every registered text to this.Controls in one pass. RSC_MAP must be complete
            // before this call.
            upd("RSC", this.Controls);
        }
        #endregion init

        #region eventhandler

        private void symLstCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The refresh methods fill symLstCb while m_defaults_is_running is true. Without this
            // return the refill would read as a user choice and write SYM again, then call
            // defaults() from inside a refresh.
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            int isIncr = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_INCR" }, ref isIncr);

            int isDim = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_DIM" }, ref isDim);
            // IS_DIM is clamped to 0 or 1, so a stored value of 2 is treated as 1. IS_INCR is used
            // as stored.
            isDim = (isDim == 0 || isDim == 1) ? isDim : 1;

            // The list key combines the flags: 1 + 2*IS_INCR + 4*IS_DIM. IS_INCR 1 with IS_DIM 0
            // gives 3, IS_INCR 0 with IS_DIM 1 gives 5, and both set give 7. The same formula is
            // used in symImgDp_Click, imgDefaults and defaults.
            Cpl_Net.DataItem symLst = ath.dim_pos_sym_lst(1 + 2 * isIncr + 4 * isDim, "G");

            string sym = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "SYM" }, ref sym);

            // If the stored SYM is not a key of the list, the first key is used instead. This
            // matches how imgDefaults chose the symbol it displayed.
            object[] symLstKeys = new object[0];
            if (symLst != null)
                if (symLst.get(sym) == null)
                {
                    symLst.getKeyList(ref symLstKeys);
                    if (symLstKeys.Length != 0)
                        sym = (string)symLstKeys[0];
                }

            // The combo index is used as an index into the key list. This works only because
            // imgDefaults inserts the labels into symLstCb in the order getKeyList returns the
            // keys.
            int symLstCbIndex = symLstCb.SelectedIndex;

            symLstKeys = new object[0];
            if (symLst != null)
                symLst.getKeyList(ref symLstKeys);

            string symNew = "";
            if (symLstCbIndex != -1)
                symNew = (string)symLstKeys[symLstCbIndex];
            // Nothing is written when the user picks the symbol that is already in effect.
            if (symNew != sym)
            {
                // Every entry under the new symbol's GEN node is copied into the SOURCE section,
                // so the symbol's own settings take effect. SYM is saved afterwards and the whole
                // tab is rebuilt.
                Cpl_Net.DataItem panelTypProp = symLst.get(new object[] { symNew, "GEN" });
                symLstKeys = new object[0];
                if (panelTypProp != null)
                    panelTypProp.getKeyList(ref symLstKeys);
                for (int i = 0; i < symLstKeys.Length; i++)
                {
                    Cpl_Net.DataItem panelTyp_val1 = panelTypProp.get(symLstKeys[i]);
                    if (panelTyp_val1 != null)
                        Cpl_Net.Main.cfgSet(new object[] { source, symLstKeys[i] }, panelTyp_val1);
                }

                Cpl_Net.Main.cfgSet(new object[] { source1, "SYM" }, symNew);

                defaults();
            }
        }
        private void symImgDp_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one has no m_defaults_is_running check; it runs only
            // on a user click on the preview. It resolves the current symbol the same way as
            // symLstCb_SelectedIndexChanged, but picks the new one from a slide dialog instead of
            // the combo.
            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            int isIncr = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_INCR" }, ref isIncr);

            int isDim = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_DIM" }, ref isDim);
            isDim = (isDim == 0 || isDim == 1) ? isDim : 1;

            Cpl_Net.DataItem symLst = ath.dim_pos_sym_lst(1 + 2 * isIncr + 4 * isDim, "G");

            string sym = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "SYM" }, ref sym);

            object[] symLstKeys = new object[0];
            if (symLst != null)
                if (symLst.get(sym) == null)
                {
                    symLst.getKeyList(ref symLstKeys);
                    if (symLstKeys.Length != 0)
                        sym = (string)symLstKeys[0];
                }

            // The row count passed to the slide dialog is the same 1 + 2*IS_INCR + 4*IS_DIM value
            // used to build symLst, so the dialog offers the same set of symbols.
            int rowsCount = 1 + 2 * isIncr + 4 * isDim;
            symLstKeys = new object[0];
            if (symLst != null)
                symLst.getKeyList(ref symLstKeys);

            // IndexOf gives -1 when sym is not among the keys. In that case the dialog is opened
            // with no preselection.
            int symIndex = Array.IndexOf( symLstKeys,sym);
            // Returns the index of the chosen slide. A negative result is treated below as cancel.
            int symIndexNew = BarWorkshopDlg.ath_dim_pos_sld_sel("", source, rowsCount, "G", symIndex, m_helpTopic);
            string symNew = "";
            // An index within the key list picks that key, and a negative index keeps the current
            // symbol. For example, with 4 keys, a result of 2 picks the third key and -1 changes
            // nothing.
            if (symIndexNew >= 0 && symLstKeys.Length - 1 >= symIndexNew)
                symNew = (string)symLstKeys[symIndexNew];
            else if (symIndexNew < 0)
                symNew = sym;

            // As in the combo handler, the new symbol's GEN entries are copied into SOURCE, SYM is
            // stored, and defaults() redraws the tab.
            if (symNew != sym )
            {
                Cpl_Net.DataItem panelTypProp = symLst.get(new object[] { symNew, "GEN" });
                symLstKeys = new object[0];
                if (panelTypProp != null)
                    panelTypProp.getKeyList(ref symLstKeys);
                for (int i = 0; i < symLstKeys.Length; i++)
                {
                    Cpl_Net.DataItem panelTyp_val1 = panelTypProp.get(symLstKeys[i]);
                    if (panelTyp_val1 != null)
                        Cpl_Net.Main.cfgSet(new object[] { source, symLstKeys[i] }, panelTyp_val1);
                }

                Cpl_Net.Main.cfgSet(new object[] { source1, "SYM" }, symNew);
                defaults();
            }
        }
        private void annoscaleChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";

            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            // The CAD variable holds the annotation scale as a fraction, so it is inverted. A
            // value of 0.02 becomes 50, the number shown and stored as the scale.
            double prev_scale = 1 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue");
            double[] prevScales = new double[] { prev_scale };

            // Turning scaling on stores the current scale as the only entry of SCALES and removes
            // DIMSCALE. Turning it off removes SCALES and takes DIMSCALE from the CAD "dimscale"
            // variable. The two settings are never left stored at the same time by this handler.
            if (annoscaleChk.Checked == true)
            {
                Cpl_Net.Main.cfgSet(new object[] { source, "ANNOSCALE" }, 1);
                Cpl_Net.Main.cfgSet(new object[] { source, "SCALES" }, prevScales);
                Cpl_Net.Main.cfgSet(new object[] { source, "DIMSCALE" }, null);
            }
            else
            {
                Cpl_Net.Main.cfgSet(new object[] { source, "ANNOSCALE" }, 0);
                Cpl_Net.Main.cfgSet(new object[] { source, "SCALES" }, null);
                Cpl_Net.Main.cfgSet(new object[] { source, "DIMSCALE" }, (double)Cpl_Net.Main.acadGetVar("dimscale"));
            }
            // Only the display group and preview depend on these keys, so imgDefaults is enough
            // and defaults() is not needed.
            imgDefaults();
        }
        private void dimscaleTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            // new_value starts as the stored DIMSCALE. If getVal leaves it untouched, the old
            // value is written back unchanged.
            double prev_value = 0;
            Cpl_Net.Main.cfgGet(new object[] { source, "DIMSCALE" }, ref prev_value);

            double new_value = prev_value;

            dimscaleTb.getVal(ref new_value);

            // The value is saved when the box is validated, not on each keystroke, and the preview
            // is then redrawn.
            Cpl_Net.Main.cfgSet(new object[] { source, "DIMSCALE" }, new_value);

            imgDefaults();
        }
        private void scalesBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            // SCALES may be missing, for example after scaling was turned off; the empty array
            // then goes to the scales dialog.
            double[] scales = new double[0]; //current scales
            Cpl_Net.Main.cfgGet(new object[] { source, "SCALES" }, ref scales);

            // The release level passed to the scales dialog is 2 when "*LDR*" has an "E" entry and
            // 1 otherwise.
            int release = (Cpl_Net.Main.cfgGet(new object[] { "*LDR*", "E" }) != null) ? 2 : 1;
            double[] new_scales = LdrScalesDlg.menu(scales, release, "ath_bgla");

            // A cancelled dialog (null) or an empty result leaves SCALES as it was. This keeps at
            // least one scale stored while scaling is on.
            if (new_scales != null)
                if (new_scales.Length != 0)
                {
                    Cpl_Net.Main.cfgSet(new object[] { source, "SCALES" }, new_scales);
                    imgDefaults();
                }
        }
        private void isLayerChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();
            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            int isAnnoscale = 0;
            Cpl_Net.Main.cfgGet(new object[] { source, "ANNOSCALE" }, ref isAnnoscale);

            // The default layer depends on whether scaling is on, so it is computed from the
            // stored ANNOSCALE before either branch uses it.
            string defaultLayer = Cpl_Net.Main.ldrLayer(false, 1 == isAnnoscale);

            // Checking the box only enables the layer combo; nothing is stored until a layer is
            // picked there. Unchecking resets LAYER to the default, which imgDefaults then shows
            // as unchecked because the layer equals the default.
            if (isLayerChk.Checked == true)
                layerCb.Enabled = true;
            else
            {
                Cpl_Net.Main.cfgSet(new object[] { source, "LAYER" }, defaultLayer);
                imgDefaults();
            }
        }
        private void layerCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            // The combo index is used as an index into matLayerAll(). This matches only because
            // imgDefaults fills layerCb from the same call in the same order.
            string[] layers = Cpl_Net.Main.matLayerAll();
            int index = layerCb.SelectedIndex;
            string layerNew = layers[index];

            Cpl_Net.Main.cfgSet(new object[] { source, "LAYER" }, layerNew);

            imgDefaults();
        }
        private void formatBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Takes a copy of the whole "*LDR*" section before SUBTYPE and RELEASE are overwritten
            // for the format dialog.
            Cpl_Net.DataItem ldrTsCpl = Cpl_Net.Main.cfgGet("*LDR*");
            Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "SUBTYPE" }, "PANEL");
            Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[] { 3 });

            // If the dialog is confirmed, the new format is kept and the preview redrawn. If it is
            // cancelled, the saved section is put back, so the temporary SUBTYPE and RELEASE
            // values do not stay in "*LDR*".
            if (LspDlg.Ldr(true, this.Handle.ToInt64()))
                imgDefaults();
            else
                Cpl_Net.Main.cfgSet("*LDR*", ldrTsCpl);
        }
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler has no m_defaults_is_running check, so it also runs when DlgInit
            // selects the admin tab in code.
            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // defaults0 runs first, so the project checkbox matches PROJECT_MODE before the
            // tab-specific refresh.
            defaults0(); //update project variable

            if (tabControl1.SelectedTab == this.textTab)
            {
                // The chosen tab is saved as MODE under SOURCE1, and then only that tab is
                // refilled.
                Cpl_Net.Main.cfgSet(new object[] { source1, "MODE" }, "TEXT");
                defaults();
            }
            else if (tabControl1.SelectedTab == this.adminTab)
            {
                Cpl_Net.Main.cfgSet(new object[] { source1, "MODE" }, "ADMIN");
                adminDefaults();
            }
        }
        private void cplModalPopup1_InternalButton_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT_MODE" }, ref mode);
            // The button toggles: clicking Outline while TXT_MODE is already OUTLINE stores null,
            // and defaults() then closes every popup. From any other mode the click switches to
            // OUTLINE. Because TXT_MODE holds one value, only one popup can be open at a time.
            Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, mode != "OUTLINE" ? "OUTLINE" : null);

            defaults();
        }
        private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT_MODE" }, ref mode);

            // The checkbox sets the TXT flag and also opens the label popup (TXT_MODE LABEL).
            // Unchecking clears both, so the popup closes as the text is turned off.
            if (athModalPopup_Check1.InternalCheckBox.Checked == true)
            {
                Cpl_Net.Main.cfgSet(new object[] { source1, "TXT" }, 1);
                Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, "LABEL");
            }
            else
            {
                Cpl_Net.Main.cfgSet(new object[] { source1, "TXT" }, 0);
                Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, null);

            }
            defaults();
        }
        private void athModalPopup_Check1_InternalButton_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT_MODE" }, ref mode);
            // Same toggle as the outline button, for LABEL. This changes only which popup is open;
            // TXT is not changed.
            Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, mode != "LABEL" ? "LABEL" : null);

            defaults();
        }
        private void athModalPopup_Check2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT_MODE" }, ref mode);

            // Sets the DIM flag and opens the dimension popup, or clears both. defaults() reads
            // DIM back into this checkbox.
            if (athModalPopup_Check2.InternalCheckBox.Checked == true)
            {
                Cpl_Net.Main.cfgSet(new object[] { source1, "DIM" }, 1);
                Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, "DIM");
            }
            else
            {
                Cpl_Net.Main.cfgSet(new object[] { source1, "DIM" }, 0);
                Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, null);

            }
            defaults();
        }
        private void athModalPopup_Check2_InternalButton_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT_MODE" }, ref mode);
            // Toggles the dimension popup between open (TXT_MODE DIM) and all closed, leaving the
            // DIM flag as it is.
            Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, mode != "DIM" ? "DIM" : null);

            defaults();
        }
        private void isObjChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // Checking asks the user to pick a panel object. If the pick is cancelled, nothing is
            // stored and the box stays checked until the next refresh.
            if (isObjChk.Checked == true)
            {
                Cpl_Net.Ename objNew = LspDlg.ObjSelect(@"PANEL", null, this.Handle.ToInt64());
                if (Ename.isNullOrEmpty(objNew) != true)
                {
                    string refNew = cpl.lobj_ref(objNew);

                    // The old GEN must be read before it is overwritten. It is the only place the
                    // user's text settings survive the switch to the new object.
                    Cpl_Net.DataItem panelGen = Cpl_Net.Main.cfgGet(new object[] { source1, "GEN" });
                    Cpl_Net.Main.cfgSet(new object[] { source1, "PANEL" }, refNew);

                    if (panelGen == null)
                        Cpl_Net.Main.cfgSet(new object[] { source1, "GEN" }, Cpl_Net.Main.panelGen(objNew));
                    else
                    {
                        Cpl_Net.Main.cfgSet(new object[] { source1, "GEN" }, Cpl_Net.Main.panelGen(objNew));
                        // The new object's GEN replaces the old one, and then these five text keys
                        // are copied back from the old GEN. For example, a PREFIX set earlier is
                        // kept while the rest of GEN comes from the picked object.
                        string[] cfgList = new string[] { "TXTGEN", "TXTLINE", "TXTSEQU", "PREFIX", "SUFFIX" };
                        for (int i = 0; i < cfgList.Length; i++)
                            Cpl_Net.Main.cfgSet(new object[] { source1, "GEN", cfgList[i] }, panelGen.get(cfgList[i]));
                    }
                    defaults();
                }
            }
            else
            {
                // Unchecking removes only the PANEL link. GEN stays as stored.
                Cpl_Net.Main.cfgSet(new object[] { source1, "PANEL" }, null);
                defaults();
            }
        }
        private void panelSelBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // Prepares the selection environment before the object picker opens.
            LspFcn.dimBglaPanels(); //set environment 
            Cpl_Net.DataItem panelItem = Cpl_Net.Main.cfgGet(new object[] { source1, "PANEL" });
            Ename ename = new Ename();
            Cpl_Net.Main.ateRefSearch(ref panelItem, "PANEL", false);

            Cpl_Net.Ename objNew = LspDlg.ObjSelect(@"PANEL", ename, this.Handle.ToInt64());
            if (Ename.isNullOrEmpty(objNew) != true)
            {
                string refNew = cpl.lobj_ref(objNew);

                // The text settings to keep come from the current GEN when it is a directory.
                // Otherwise they come from the picked object's own GEN, so the copy below then
                // writes the object's own values.
                Cpl_Net.DataItem panelGen1 = Cpl_Net.Main.cfgGet(new object[] { source1, "GEN" });
                if (panelGen1 == null || panelGen1.isDir() == false)
                    panelGen1 = Cpl_Net.Main.panelGen(objNew);

                // panelGen is called a second time so that GEN gets its own DataItem from that
                // call, separate from panelGen1, which is still read in the copy loop below.
                Cpl_Net.DataItem panelGen2 = Cpl_Net.Main.panelGen(objNew);
                Cpl_Net.Main.cfgSet(new object[] { source1, "GEN" }, panelGen2);
                Cpl_Net.Main.cfgSet(new object[] { source1, "PANEL" }, refNew);

                // Copies the same five text keys as isObjChk_CheckedChanged, so both ways of
                // linking a panel keep the label text settings.
                if (panelGen1 != null)
                {
                    string[] cfgList = new string[] { "TXTGEN", "TXTLINE", "TXTSEQU", "PREFIX", "SUFFIX" };
                    for (int i = 0; i < cfgList.Length; i++)
                        Cpl_Net.Main.cfgSet(new object[] { source1, "GEN", cfgList[i] }, panelGen1.get(cfgList[i]));
                }
                defaults();
            }
        }
        private void isProjectChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // Checking opens the build selection. If it is cancelled, nothing is stored, but
            // defaults() still runs below.
            if (isProjectChk.Checked == true)
            {
                Ename build_new = BuildSelectDlg.ath_build_select_menu();
                if (Ename.isNullOrEmpty(build_new) != true)
                {
                    Cpl_Net.Main.cfgSet(new object[] { source1, "BUILD" }, build_new);
                    // BUILD is stored in SOURCE1 and also in its GEN node, because objTxtGen in
                    // imgDefaults reads the text from GEN.
                    Cpl_Net.Main.cfgSet(new object[] { source1, "GEN", "BUILD" }, build_new);
                    Cpl_Net.Main.cfgSet(new object[] { source1, "PROJECT_MODE" }, "PROJECT");
                    Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, "LABEL");
                }
            }
            else
            {
                // Unchecking removes both BUILD copies and sets PROJECT_MODE to DWG, which
                // defaults0 shows as unchecked.
                Cpl_Net.Main.cfgSet(new object[] { source1, "BUILD" }, null);
                Cpl_Net.Main.cfgSet(new object[] { source1, "GEN", "BUILD" }, null);
                Cpl_Net.Main.cfgSet(new object[] { source1, "PROJECT_MODE" }, "DWG");
                // Both branches set TXT_MODE to LABEL, so the label popup is opened whether a
                // build is linked or unlinked.
                Cpl_Net.Main.cfgSet(new object[] { source1, "TXT_MODE" }, "LABEL");
            }
            defaults();
        }
        private void buildBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // Changes the linked build without touching PROJECT_MODE or TXT_MODE. A cancelled
            // selection leaves everything as it was.
            Ename build_new = BuildSelectDlg.ath_build_select_menu();
            if (Ename.isNullOrEmpty(build_new) != true)
            {
                Cpl_Net.Main.cfgSet(new object[] { source1, "BUILD" }, build_new);
                Cpl_Net.Main.cfgSet(new object[] { source1, "GEN", "BUILD" }, build_new);
                defaults();
            }
        }
        private void isWeatherRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return; //prevent eventhandler running from within to prevent looping

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // Stores the side as text. defaults() checks the weather radio only for "WEATHER" and
            // the room radio for any other value, including none.
            Cpl_Net.Main.cfgSet(new object[] { source1, "SIDE" }, "WEATHER");
        }
        private void isRoomRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return; //prevent eventhandler running from within to prevent looping

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            Cpl_Net.Main.cfgSet(new object[] { source1, "SIDE" }, "ROOM");
        }
        private void deInpBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;


            // Closes the dialog with return code 2. The caller reads m_ret to tell this exit from
            // OK, Cancel and objectBtn's 501.
            m_ret = 2;
            this.Close();
        }
        private void deTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // The stored DE value starts at 15, the same starting value defaults() uses, and is
            // replaced by the stored one if there is one.
            double prev_value = 15;
            Cpl_Net.Main.cfgGet(new object[] { source1, "DE" }, ref prev_value);

            double new_value = prev_value;

            deTb.getVal(ref new_value);

            // Only SOURCE1 changes. No refresh is needed because nothing else on the form depends
            // on this value.
            Cpl_Net.Main.cfgSet(new object[] { source1, "DE" }, new_value);
        }
        private void isVarChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // Saved as 1 or 0. defaults() reads it back as a bool to set the checkbox.
            Cpl_Net.Main.cfgSet(new object[] { source1, "IS_VAR" }, isVarChk.Checked ? 1 : 0);
        }
        private void vlLayCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);


            // The index is used with ath.dim_pos_layer(), the list defaults() uses to fill
            // vlLayCb, so both must return the same order.
            string[] choiceLst = ath.dim_pos_layer();
            string prevChoice = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "VL_LAY" }, ref prevChoice);
            int chosenIndex = vlLayCb.SelectedIndex;
            prevChoice = choiceLst[chosenIndex];
            Cpl_Net.Main.cfgSet(new object[] { source1, "VL_LAY" }, prevChoice);

            // Only the color swatch is updated here; nothing calls defaults() again.
            vlColDp.Visible = true;
            Cpl_Net.Color col1 = new Cpl_Net.Color();
            Cpl_Net.Main.layerColor(ref col1, prevChoice);
            vlColDp.BackColor = col1.asColor();
        }
        // ===BEZEICHNUNG===
        private void bezTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // The trimmed text is written back to the box, so "  W1 " is shown and stored as "W1".
            string bez = bezTb.Text.Trim();
            bezTb.Text = bez;
            Cpl_Net.Main.cfgSet(new object[] { source1, "BEZ" }, bez);
            defaults();
        }
        private void isIncrChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            Cpl_Net.Main.cfgSet(new object[] { source1, "IS_INCR" }, isIncrChk.Checked ? 1 : 0);
            defaults();
        }
        private void startTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // The stored START is read first so that it can be restored if the new entry is
            // rejected.
            string start0 = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "START" }, ref start0);

            string start = startTb.Text.Trim();
            startTb.Text = start;

            // The new start is kept only when strIncrement with step 0 accepts it; otherwise the
            // box falls back to the stored START. The checked value is stored and the tab rebuilt.
            start = !Cpl_Net.Main.strIncrement(ref start, 0) ? start0 : start;

            startTb.Text = start;
            Cpl_Net.Main.cfgSet(new object[] { source1, "START" }, start);
            defaults();
        }
        private void isDimChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            Cpl_Net.Main.cfgSet(new object[] { source1, "IS_DIM" }, isDimChk.Checked ? 1 : 0);
            defaults();
        }
        private void origChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            Cpl_Net.Main.cfgSet(new object[] { source1, "IS_ORIG" }, origChk.Checked ? (object)1 : null);
        }
        private void vlChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            Cpl_Net.Main.cfgSet(new object[] { "*BGLA*", "VL_ORIG" }, vlChk.Checked ? (object)1 : null);
        }
        private void dimModeBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            DlDimsetOutlADlg.cpl_dl_dimset_outl_a(true, "ATH", m_helpTopic);
        }
        private void cposTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // The current CPOS is the fallback for empty or unusable input.
            string cpos_old = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "CPOS" }, ref cpos_old);

            Ename build = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { source1, "BUILD" }, ref build);
            // The position is checked against the project that owns the linked build, not against
            // the build itself.
            Ename build_p = Cpl_Net.Main.buildObjProject(build);

            string cpos_new = cposTb.Text.Trim();
            string cpos_new0 = cpos_new;
            string cpos_new1 = cpos_new;
            // The text is stepped by 0 and by 1 on two copies. If both give the same string, the
            // text has no part that can be counted up and the old CPOS is kept. An empty entry
            // also keeps the old CPOS.
            Cpl_Net.Main.strIncrement(ref cpos_new0, 0);
            Cpl_Net.Main.strIncrement(ref cpos_new1, 1);
            if (cpos_new == "")
                cpos_new = cpos_old;
            else if (cpos_new0 == cpos_new1)
                cpos_new = cpos_old;

            // buildPositionChk may change cpos_new by ref, so the value stored and shown is the
            // checked result, not the raw input.
            Cpl_Net.Main.buildPositionChk(ref cpos_new, build_p, id_panel);

            // CPOS is kept in SOURCE1 and in GEN, which is the copy objTxtGen reads for the label
            // text.
            Cpl_Net.Main.cfgSet(new object[] { source1, "CPOS" }, cpos_new);
            Cpl_Net.Main.cfgSet(new object[] { source1, "GEN", "CPOS" }, cpos_new);

            cposTb.Text = cpos_new;

            imgDefaults();
        }
        private void txtgenBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();
            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            // The current GEN is handed to the label dialog as its starting data.
            Cpl_Net.DataItem panelGen = Cpl_Net.Main.cfgGet(new object[] { source1, "GEN" });

            AthDlgEnv env = new AthDlgEnv();
            env.typ = "BGLA";

            // Only a result of 1 applies changes. The dialog's result is read from GEN under
            // "*ATH_OBJ_TXT*", and the same five text keys are copied into this panel's GEN.
            if (MfcDlg.Label(env, panelGen) == 1)
            {
                string[] cfgList = new string[] { "TXTGEN", "TXTSEQU", "TXTLINE", "PREFIX", "SUFFIX" };
                for (int i = 0; i < cfgList.Length; i++)
                    Cpl_Net.Main.cfgSet(new object[] { source1, "GEN", cfgList[i] }, Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN", cfgList[i] }));
                imgDefaults();
            }
        }
        private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            Ename objLib_new = new Ename();
            DtaFilePointer dtaLib = null;
            // Opens the library object for LIB_TYPE read-write when editObj finds one. Without it,
            // the label text stays "" below.
            if (Cpl_Net.Main.editObj(ref objLib_new, libType))
                dtaLib = DtaFilePointer.open(DtaType.kObjType, DtaFilePointer.kReadWrite, objLib_new, null);

            string countryCode_new = countryCb.getCountryCode(countryCb.SelectedIndex);
            string countryCode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "COUNTRY" }, ref countryCode);

            string label0 = "";
            if (dtaLib != null)
            {
                dtaLib.get(new object[] { "", "LABEL" }, ref label0);
                DtaFilePointer.close(ref dtaLib);
            }

            // labelTb is relabelled only when the country really changed. bezGet picks the new
            // country's text from the stored label, which holds the text for each country.
            if (countryCode_new != countryCode)
                labelTb.Text = Cpl_Net.Main.bezGet(label0, countryCode_new);
            Cpl_Net.Main.cfgSet(new object[] { source1, "COUNTRY" }, countryCode_new);
        }
        private void labelEditBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            Ename objLib_new = new Ename();
            DtaFilePointer dtaLib = null;
            if (Cpl_Net.Main.editObj(ref objLib_new, libType))
                dtaLib = DtaFilePointer.open(DtaType.kObjType, DtaFilePointer.kReadWrite, objLib_new, null);

            string countryCode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "COUNTRY" }, ref countryCode);

            string label0 = "";
            if (dtaLib != null)
                dtaLib.get(new object[] { "", "LABEL" }, ref label0);

            // An empty result means the edit was cancelled; nothing is shown or written.
            string label_new = labelEditBtn.Clicked(label0, countryCode);

            // The box shows only the current country's text, while the full label from the editor
            // is saved in the library object.
            if (label_new.Length > 0)
            {
                labelTb.Text = Cpl_Net.Main.bezGet(label_new, countryCode);
                if (dtaLib != null)
                    dtaLib.lobjSet(new object[] { "", "LABEL" }, label_new);
            }

            // The file pointer is closed on every path, whether or not a label was written.
            if (dtaLib != null)
                DtaFilePointer.close(ref dtaLib);
        }
        private void labelTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            Ename objLib_new = new Ename();
            DtaFilePointer dtaLib = null;
            if (Cpl_Net.Main.editObj(ref objLib_new, libType))
                dtaLib = DtaFilePointer.open(DtaType.kObjType, DtaFilePointer.kReadWrite, objLib_new, null);

            string countryCode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "COUNTRY" }, ref countryCode);

            string label0 = "";
            if (dtaLib != null)
                dtaLib.get(new object[] { "", "LABEL" }, ref label0);

            // label0 is passed by ref so that Validate can merge the typed text into the stored
            // label for this country before it is written back.
            labelTb.Validate(ref label0, countryCode);

            if (dtaLib != null)
            {
                dtaLib.lobjSet(new object[] { "", "LABEL" }, label0);
                DtaFilePointer.close(ref dtaLib);
            }
        }
        private void btn_order_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            Ename objLib_new = new Ename();
            DtaFilePointer dtaLib = null;
            if (Cpl_Net.Main.editObj(ref objLib_new, libType))
                dtaLib = DtaFilePointer.open(DtaType.kObjType, DtaFilePointer.kReadWrite, objLib_new, null);
            // Without a library object there is no record to take an order from, so the handler
            // stops.
            if (dtaLib == null)
                return;

            // The order menu gets the whole record (key ""). Its result is stored as ORDER and
            // shown in orderLbl.
            string new_order = Ath_Net.Ath.objOrderMenu(dtaLib.get(""));
            dtaLib.set(new object[] { "", "ORDER" }, new_order);

            orderLbl.Text = new_order;

            DtaFilePointer.close(ref dtaLib);
        }
        private void restoreBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            // A return of 1 means an object was restored. The edit buffer is then copied back into
            // the settings, and every view is refreshed and the symbol preview re-zoomed.
            if (LspDlg.ObjRestore(libType, 1, this.Handle.ToInt64()) == 1)
            {
                DimCssymDlg.dimLdrFromEdit();
                defaults0();
                imgDefaults();
                symImgDp.zoomExtents();
                adminDefaults();
            }
        }
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            if (LspDlg.ObjSave(libType, this.Handle.ToInt64()))
                adminDefaults();
        }
        private void objectBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // Return code 501 asks the caller to continue with an object selection after the
            // dialog closes.
            this.m_ret = 501;
            this.Close();
        }
        private void presetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            // The return values of preset() and presetRem() are not used; the admin tab is
            // refreshed either way so presetRemBtn's state is up to date.
            preset();
            adminDefaults();
        }
        private void presetRemBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            presetRem();
            adminDefaults();
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            Ename objLib_new = new Ename();
            DtaFilePointer dtaLib = null;
            if (Cpl_Net.Main.editObj(ref objLib_new, libType))
                dtaLib = DtaFilePointer.open(DtaType.kObjType, DtaFilePointer.kReadWrite, objLib_new, null);

            // Both config sections are removed completely and then rebuilt by the init calls
            // below, so the reset returns to the built-in defaults, not to a saved preset.
            Cpl_Net.Main.cfgSet(source1, null);
            Cpl_Net.Main.cfgSet(source, null);
            // Re-creates the panel settings for "ATH". The AttributeMgr then re-initialises the
            // LDR attributes for PANEL.
            DlSlide9Dlg.cpl_dim_bgla_init0("ATH");
            AttributeMgr mgr = new AttributeMgr("LDR", "PANEL");
            mgr.init();

            if (dtaLib != null)
            {
                // Clears the whole record of the open library object.
                dtaLib.set(null, null);
                DtaFilePointer.close(ref dtaLib);
            }

            // Clearing SOURCE1 also removed MODE, so ADMIN is written again to keep the admin tab
            // as the stored mode.
            Cpl_Net.Main.cfgSet(new object[] { source1, "MODE" }, "ADMIN");

            adminDefaults();

            imgDefaults();
        }

        #endregion eventhandler

        #region defaults
        /// <summary>
        /// Set dialog elements to defaults
        /// </summary>
        private void defaults0()
        {
            // Sets the flag so that assigning isProjectChk.Checked does not run
            // isProjectChk_CheckedChanged, which would open the build selection.
            m_defaults_is_running = true;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "PROJECT_MODE" }, ref mode);


            // Only "PROJECT" checks the box and enables the build button. "DWG", a missing value
            // or anything else leaves both off.
            if ("PROJECT" == mode)
            {
                isProjectChk.Checked = true;
                buildBtn.Enabled = true;
            }
            else
            {
                isProjectChk.Checked = false;
                buildBtn.Enabled = false;
            }


            m_defaults_is_running = false;
        }
        private void imgDefaults()
        {
            // Redraws the symbol group, display group and preview from SOURCE and SOURCE1. It is
            // called on its own after display-only edits and at the end of defaults().
            m_defaults_is_running = true;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            int isIncr = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_INCR" }, ref isIncr);

            int isDim = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_DIM" }, ref isDim);

            int isTxt = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT" }, ref isTxt);

            // A missing SOURCE section is replaced by an empty DataItem, so the gets below fall
            // back to their starting values.
            Cpl_Net.DataItem panelTypProp = Cpl_Net.Main.cfgGet(source);
            if (panelTypProp == null)
                panelTypProp = new Cpl_Net.DataItem();

            int isAnnoscale = 0;
            panelTypProp.get("ANNOSCALE", ref isAnnoscale);
            bool annoscale = (isAnnoscale == 1);

            // Inverted annotation scale, for example 0.02 gives 50. It is shown in dimscaleTb
            // while scaling is on and checked against SCALES for the warning icon.
            double cannoscale1 = 1 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue");

            string defaultLayer = Cpl_Net.Main.ldrLayer(false, annoscale);

            // Same list and first-key fallback as the symbol handlers, so the preview and the
            // combo agree on the current symbol.
            Cpl_Net.DataItem symLst0 = ath.dim_pos_sym_lst(1 + 2 * isIncr + 4 * isDim, "G");

            string sym = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "SYM" }, ref sym);
            object[] symLstKeys = new object[0];
            if (symLst0 != null)
                if (symLst0.get(sym) == null)
                {
                    symLst0.getKeyList(ref symLstKeys);
                    if (symLstKeys.Length != 0)
                        sym = (string)symLstKeys[0];
                }

            //CPL CODE - SET PANELTYPE DATA
            string layer = defaultLayer;
            // LAYER starts as the default layer, so a section with no LAYER is shown with the
            // default, which leaves isLayerChk unchecked.
            if (panelTypProp != null)
                panelTypProp.get("LAYER", ref layer);

            double txth = cpl.ldrTxtHeff(panelTypProp);

            double dimscale = 0;
            // When DIMSCALE is missing, for example while scaling is on, the CAD "dimscale"
            // variable is used.
            if (panelTypProp.get("DIMSCALE", ref dimscale) != true)
                dimscale = (double)Cpl_Net.Main.acadGetVar("dimscale");

            double[] scales = new double[0];
            panelTypProp.get("SCALES", ref scales); //empty it not available

            string[] layerList = Cpl_Net.Main.matLayerAll();

            Ename build_o = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { source1, "BUILD" }, ref build_o);


            // GEN is used for the text only when a build is linked and GEN is a directory; see the
            // objTxtGen branch below.
            Cpl_Net.DataItem gen = Cpl_Net.Main.cfgGet(new object[] { source1, "GEN" });

            // The resolved symbol is saved, so a missing or invalid SYM becomes the first key from
            // here on.
            Cpl_Net.Main.cfgSet(new object[] { source1, "SYM" }, sym);
            // VL and P0 are removed from the property set before the preview is built from it.
            panelTypProp.set("VL", null);
            panelTypProp.set("P0", null);


            Cpl_Net.DataItem symLstSym = symLst0.get(new object[] { sym, "GEN" });
            int symGenFrame = 0;
            symLstSym.get("FRAME", ref symGenFrame);
            // Bit 128 of the symbol's FRAME is always set before drawing. A FRAME of 5 becomes
            // 133. The same value is tested below for the text layout.
            symGenFrame |= 128;
            symLstSym.set("FRAME", symGenFrame);

            // barPreviewTyp describes the preview. ROWS is set only when the symbol defines it,
            // and the current scale is passed as CANNOSCALEVALUE.
            Cpl_Net.DataItem barPreviewTyp = new Cpl_Net.DataItem();
            barPreviewTyp.set("TYPE", "PANEL");
            int rows = 0;
            if (symLst0.get(new object[] { sym, "ROWS" }, ref rows))
                barPreviewTyp.set("ROWS", rows);
            barPreviewTyp.set("IS_DIM", isDim);
            barPreviewTyp.set("CANNOSCALEVALUE", cannoscale1);

            // ROWS and IS_DIM are also written to "*LDR*", so other code that reads that section
            // sees the current symbol.
            if (symLst0.get(new object[] { sym, "ROWS" }, ref rows))
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "ROWS" }, rows);
            Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "IS_DIM" }, isDim);

            symLstKeys = new object[0];
            if (symLstSym != null)
                if (panelTypProp.get(null) != null)
                    symLstSym.get(null).getKeyList(ref symLstKeys);

            // Copies every entry of the symbol's GEN into the property set, overwriting entries
            // with the same name. Keys are collected only when the symbol's GEN and the property
            // set are both non-empty.
            foreach (object key in symLstKeys)
            {
                panelTypProp.set(key, symLstSym.get(key));
            }

            string bez = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "BEZ" }, ref bez);
            string start = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "START" }, ref start);
            // Without counting up, the start text is left out of every text line.
            start = isIncr == 0 ? "" : start;

            // The text layout is chosen by FRAME bits: isTxtH when any of the low four bits is
            // set, isTxtS when 16 or 32 is set. FRAME 133 (128 + 5) gives isTxtH true and isTxtS
            // false.
            bool isTxtH = (symGenFrame & 15) != 0;
            bool isTxtS = (symGenFrame & 48) != 0;

            symLst0.get(new object[] { sym, "ROWS" }, ref rows); //IMPORTANT - integer is expected!!!


            string format = "";
            // The dimension text is the configured FORMAT/LABEL/EXTENSION wrapped as "X" +
            // extension + "Y".
            Cpl_Net.Main.cfgGet(new object[] { "FORMAT", "LABEL", "EXTENSION" }, ref format);
            format = "X" + format + "Y";

            string[] txts = new String[0];

            // A linked build with a GEN directory takes priority; its lines come from objTxtGen.
            // Otherwise the lines are built from BEZ, START and the format.
            if (!Ename.isNullOrEmpty(build_o) && gen != null && gen.isDir() == true)
            {
                Cpl_Net.Main.objTxtGen(ref txts, gen);
            }
            else if (!isTxtH)
            {
                // Without isTxtH the rows decide the lines. With BEZ "W", START "3" and IS_DIM 1:
                // rows 1 gives one line "W3" plus a space and the format, rows 2 gives "W3" and
                // the format, and rows 3 gives "W", "3" and the format. Rows 2 without IS_DIM
                // gives "W" and "3".
                if (rows == 1)
                {
                    string format0 = isDim == 1 ? " " + format : "";
                    txts = new String[] { bez + start + format0 };
                }
                else if (rows == 2 && isDim == 1)
                    txts = new String[] { bez + start, format };
                else if (rows == 2)
                    txts = new String[] { bez, start };
                else if (rows == 3)
                    txts = new String[] { bez, start, format };
            }
            else if (isTxtS)
            {
                // With isTxtS, BEZ and START are joined by a space ("W 3"). Otherwise they are
                // joined directly ("W3"). In both cases the format is appended as a second line
                // when IS_DIM is 1.
                txts = new String[] { bez + " " + start };
                if (isDim == 1)
                    txts = CplArray.Append(txts, format);
            }
            else
            {
                txts = new String[] { bez + start };
                if (isDim == 1)
                    txts = CplArray.Append(txts, format);
            }
            panelTypProp.set("TXT", txts);
            panelTypProp.set("IMG_TXT", null); //remove image write preview of text

            // The lines are stored in the property set for the preview and in SOURCE as TXT.
            // IMG_TXT is removed from the property set so no cached text image is drawn.
            Cpl_Net.Main.cfgSet(new object[] { source, "TXT" }, txts);


            if (isTxt == 1)
            {
                athModalPopup_Check1.InternalCheckBox.Checked = true;


                object[] symKeys = new object[0];

                // Labels are inserted in key order, so combo index i stands for key i.
                // symLstCb_SelectedIndexChanged depends on this order.
                symLstCb.Items.Clear();

                if (symLst0 != null)
                    symLst0.getKeyList(ref symKeys);

                for (int i = 0; i < symKeys.Length; i++)
                {
                    string label = "";
                    symLst0.get(new object[] { symKeys[i], "LABEL" }, ref label);
                    symLstCb.Items.Insert(i, label);
                }

                // If the symbol is not among the keys, no item is selected. Setting SelectedIndex
                // fires the combo handler, which returns early because the flag is set.
                int symListIndex = Array.IndexOf(symKeys, sym);

                if (symListIndex != -1)
                    symLstCb.SelectedIndex = symListIndex;
                symLstCb.Enabled = true;

                layerCb.Items.Clear();
                for (int i = 0; i < layerList.Length; i++)
                    layerCb.Items.Add(layerList[i]);

                // A LAYER that matchLayerAll() no longer lists leaves layerCb without a selection.
                if (layerList.Length != 0 && CplArray.Contains(layerList, layer))
                    layerCb.SelectedIndex = CplArray.IndexOf(layerList, layer);

                // While scaling is on the box shows the current annotation scale and is disabled;
                // otherwise it shows DIMSCALE and can be edited.
                dimscaleTb.setVal(annoscale ? cannoscale1 : dimscale);


                annoImgDp.Visible = annoscale;
                annoscaleChk.Checked = (annoscale ? 1 : 0) == 1;
                scalesBtn.Enabled = annoscale;
                dimscaleTb.Enabled = (annoscale ? 0 : 1) == 1;
                heffLbl.Text = txth.ToString("0.0");
                // The warning is shown when scaling is on and the current scale is not in SCALES.
                // For example, with SCALES {50, 100} and a current scale of 20, it is shown.
                annoError.Visible = annoscale && !CplArray.Contains(scales, cannoscale1);
                lColorPb.Visible = true;

                Cpl_Net.Color color = new Cpl_Net.Color();
                Cpl_Net.Main.layerColor(ref color, layer);
                lColorPb.BackColor = color.asColor();

                foreach (Control ctrl in new Control[] { bezTb, isIncrChk, formatBtn, isDimChk, origChk, vlChk, startTb, annoscaleChk, isLayerChk })
                    ctrl.Enabled = true;
                symImgDp.Enabled = true;


                // The layer box counts as checked whenever LAYER differs from the default layer
                // for the current scaling mode.
                if (layer == defaultLayer)
                {
                    isLayerChk.Checked = false;
                    layerCb.Enabled = false;
                }
                else
                {
                    isLayerChk.Checked = true;
                    layerCb.Enabled = true;
                }


                // The preview is cleared, redrawn from the merged property set, and zoomed to fit.
                symImgDp.gdx().clear();
                BarWorkshopDlg.ldr_image(symImgDp, panelTypProp, barPreviewTyp);
                symImgDp.zoomExtents();
            }
            else
            {
                // With text off, every control in the symbol and display groups is cleared or
                // disabled, and the swatch and warning icons are hidden.
                athModalPopup_Check1.InternalCheckBox.Checked = false;

                symLstCb.Items.Clear();
                symLstCb.Enabled = false;

                foreach (Control ctrl in new Control[] { bezTb, startTb, dimscaleTb, heffLbl })
                    ctrl.Text = "";

                isIncrChk.Checked = false;
                isDimChk.Checked = false;

                origChk.Checked = false;
                vlChk.Checked = false;
                annoscaleChk.Checked = false;
                isLayerChk.Checked = false;

                foreach (Control ctrl in new Control[] { bezTb, startTb, isIncrChk, formatBtn, isDimChk, origChk, vlChk, annoscaleChk, scalesBtn, isLayerChk })
                    ctrl.Enabled = false;
                symImgDp.Enabled = false;

                annoImgDp.Visible = false;
                annoError.Visible = false;

                lColorPb.Visible = false;
            }

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Configure dialog elements to "running defaults" (usally at script startup)
        /// </summary>
        private void defaults()
        {
            // Refills the properties tab from SOURCE1 and SOURCE, then calls imgDefaults and opens
            // the popup chosen by TXT_MODE. The flag stays set so the many Checked and
            // SelectedIndex assignments do not write back through their handlers.
            m_defaults_is_running = true;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            Cpl_Net.DataItem panelTypProp = Cpl_Net.Main.cfgGet(source);
            if (panelTypProp == null)
                panelTypProp = new Cpl_Net.DataItem();

            string[] layerList = ath.dim_pos_layer();

            string panelType = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "TYPE" }, ref panelType);

            string vl_lay = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "VL_LAY" }, ref vl_lay);

            string bez = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "BEZ" }, ref bez);

            string start = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "START" }, ref start);

            int isIncr = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_INCR" }, ref isIncr);

            double de = 15;
            Cpl_Net.Main.cfgGet(new object[] { source1, "DE" }, ref de);

            bool isVar = false;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_VAR" }, ref isVar);

            // IS_DIM starts at 1 here, while the other readers start at 0.
            int isDim = 1;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_DIM" }, ref isDim);

            int isDim1 = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "DIM" }, ref isDim1);

            int isTxt = 0;
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT" }, ref isTxt);

            Cpl_Net.DataItem symLst0 = ath.dim_pos_sym_lst(1 + 2 * isIncr + 4 * isDim, "G");

            string sym = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "SYM" }, ref sym);
            object[] symLstKeys = new object[0];
            if (symLst0 != null)
                if (symLst0.get(sym) == null)
                {
                    symLst0.getKeyList(ref symLstKeys);
                    if (symLstKeys.Length != 0)
                        sym = (string)symLstKeys[0];
                }

            string layer = "";
            panelTypProp.get("LAYER", ref layer);

            Ename ename = new Ename();
            string iObj = "";
            // The stored PANEL reference is resolved to an entity with ateRefSearch. ename stays
            // empty when there is no reference or the search fails, and all panel-dependent
            // controls below follow from that.
            if (Cpl_Net.Main.cfgGet(new object[] { source1, "PANEL" }, ref iObj))
            {
                Cpl_Net.DataItem panel_p = new Cpl_Net.DataItem();
                panel_p.set(null, iObj);
                if (Cpl_Net.Main.ateRefSearch(ref panel_p, "PANEL", false) != false)
                    panel_p.get(null, ref ename);
            }

            bool is_unwind = false;
            Cpl_Net.Main.cfgGet(new object[] { source1, "IS_UNWIND" }, ref is_unwind);

            string side = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "SIDE" }, ref side);

            Ename build_o = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { source1, "BUILD" }, ref build_o);

            string projectMode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "PROJECT_MODE" }, ref projectMode);

            bool b_orig = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "VL_ORIG" }, ref b_orig);

            // With a linked build, a CPOS is required. A missing one is created with
            // buildPositionNew for the build's project, then stored and shown.
            if (!Ename.isNullOrEmpty(build_o))
            {
                Ename build_p = Cpl_Net.Main.buildObjProject(build_o);

                string cpos = "";
                if (Cpl_Net.Main.cfgGet(new object[] { source1, "CPOS" }, ref cpos) == false)
                    Cpl_Net.Main.buildPositionNew(ref cpos, build_p, id_panel);

                Cpl_Net.Main.cfgSet(new object[] { source1, "CPOS" }, cpos);
                cposTb.Text = cpos;
            }


            // A linked panel shows its label and preview image and hides origChk and vlChk.
            if (!Ename.isNullOrEmpty(ename))
            {
                panelSelBtn.Enabled = true;
                isObjChk.Enabled = true;
                isObjChk.Checked = true;
                // Setting Checked runs under the guard and opens no picker. The box is then locked
                // whenever a build is linked, so the panel cannot be unlinked in project mode.
                isObjChk.Enabled = Ename.isNullOrEmpty(build_o);

                panelLabelLbl.Text = Cpl_Net.Main.lobjLabel(ename, "-1");
                if (!Ename.isNullOrEmpty(ename))
                {
                    DtaFilePointer objFile_p = DtaFilePointer.open(DtaType.kObjType, DtaFilePointer.kReadWrite, ename, null);

                    ((Control)imgPanelDp).Visible = true;
                    imgPanelDp.gdx().clear();
                    // The panel's preview list is built from its object record while the pointer
                    // is open, then the pointer is closed before zooming.
                    imgPanelDp.gdx().AddDisplayList(Cpl_Net.Main.gdx_image_by_type(id_panel, objFile_p, null));
                    DtaFilePointer.close(ref objFile_p);
                    imgPanelDp.zoomExtents();
                }
                origChk.Visible = false;
                vlChk.Visible = false;

            }
            else
            {
                // Without a panel the checkbox and selection button stay usable so one can be
                // linked, and the preview is hidden.
                panelSelBtn.Enabled = true;
                isObjChk.Enabled = true;

                isObjChk.Checked = false;

                panelLabelLbl.Text = "";

                ((Control)imgPanelDp).Visible = false;
                origChk.Visible = true;
                vlChk.Visible = true;
            }


            vlLayCb.Items.Clear();
            for (int i = 0; i < layerList.Length; i++)
                vlLayCb.Items.Add(layerList[i]);

            // vlLayCb is filled from ath.dim_pos_layer(); a VL_LAY that is not in that list leaves
            // it without a selection.
            if (CplArray.Contains(layerList, vl_lay)) //select list index according prevLdrChoice
                vlLayCb.SelectedIndex = CplArray.IndexOf(layerList, vl_lay);

            deTb.setVal(de);

            vlColDp.Visible = true;
            Cpl_Net.Color col1 = new Cpl_Net.Color();
            Cpl_Net.Main.layerColor(ref col1, vl_lay);
            vlColDp.BackColor = col1.asColor();

            isVarChk.Checked = isVar;

            if (!Ename.isNullOrEmpty(ename))
            {
                isWeatherRadio.Enabled = true;
                isRoomRadio.Enabled = true;
                // Any SIDE other than "WEATHER", including none, selects the room radio. Both
                // radios are enabled only while a panel is linked.
                isWeatherRadio.Checked = "WEATHER" == side;
                isRoomRadio.Checked = "WEATHER" != side;
            }
            else
            {
                isWeatherRadio.Enabled = false;
                isRoomRadio.Enabled = false;

            }

            //caption
            athModalPopup_Check2.InternalCheckBox.Checked = ((isDim1 == 1));

            //CPL CODE - SET PANELTYPE DATA
            panelTypProp.set("VL", null);
            // The same merging as in imgDefaults, except that each entry of the symbol's GEN is
            // also written to "*DIM_BGLA*" in the config.
            panelTypProp.set("P0", null);

            Cpl_Net.DataItem symLstSym = symLst0.get(new object[] { sym, "GEN" });
            int symGenFrame = 0;
            symLstSym.get("FRAME", ref symGenFrame);
            symGenFrame |= 128;
            symLstSym.set("FRAME", symGenFrame);


            Cpl_Net.DataItem barPreviewTyp = new Cpl_Net.DataItem();
            barPreviewTyp.set("TYPE", "PANEL");
            int rows = 0;
            if (symLst0.get(new object[] { sym, "ROWS" }, ref rows))
                barPreviewTyp.set("ROWS", rows);
            barPreviewTyp.set("IS_DIM", isDim);

            if (symLst0.get(new object[] { sym, "ROWS" }, ref rows))
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "ROWS" }, rows);
            Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "IS_DIM" }, isDim);

            symLstKeys = new object[0];
            if (symLstSym != null)
                if (panelTypProp.get(null) != null)
                    symLstSym.get(null).getKeyList(ref symLstKeys);

            foreach (object key in symLstKeys)
            {
                panelTypProp.set(key, symLstSym.get(key));
                Cpl_Net.Main.cfgSet(new object[] { "*DIM_BGLA*", key }, symLstSym.get(key));
            }


            // A linked build swaps the manual text group for the position number panel, because
            // the text then comes from GEN.
            if (!Ename.isNullOrEmpty(build_o))
            {
                gb5.Visible = false;
                panel1.Visible = true;
            }
            else
            {
                gb5.Visible = true;
                panel1.Visible = false;
            }


            // The label popup's group box is sized to the flow panel plus 20 pixels, since the
            // flow panel's height changes with which of its children are visible.
            athModalPopup_Check1.InternalGroupBox.Height = flowLayoutPanel1.Height + 20;
            // Three states: text on with a build puts the popup in project mode; text on without a
            // build lets project mode be enabled only if a panel is linked and fills the manual
            // text controls; text off clears and disables them.
            if ((isTxt == 1) && !Ename.isNullOrEmpty(build_o))
            {
                isProjectChk.Enabled = true;
                isProjectChk.Checked = true;
                buildBtn.Enabled = true;

                athModalPopup_Check1.InternalCheckBox.Checked = true;

            }
            else if (1 == isTxt)
            {
                isProjectChk.Enabled = !Ename.isNullOrEmpty(ename);
                buildBtn.Enabled = false;

                athModalPopup_Check1.InternalCheckBox.Checked = true;

                bezTb.Text = bez;
                startTb.Text = start;

                isIncrChk.Checked = (isIncr == 1);
                isDimChk.Checked = (isDim == 1);

                foreach (Control ctrl in new Control[] { bezTb, isIncrChk, formatBtn, isDimChk, origChk, vlChk })
                    ctrl.Enabled = true;
                symImgDp.Enabled = true;

                // The start field can be edited only while counting up is on.
                startTb.Enabled = (1 == isTxt) && (isIncr == 1);

                // origChk is checked when IS_ORIG exists at all; the handler stores 1 or null.
                // vlChk does the same with VL_ORIG in "*BGLA*".
                origChk.Checked = (Cpl_Net.Main.cfgGet(new object[] { source1, "IS_ORIG" }) != null);
                vlChk.Checked = (Cpl_Net.Main.cfgGet(new object[] { "*BGLA*", "VL_ORIG" }) != null);

            }
            else
            {
                athModalPopup_Check1.InternalCheckBox.Checked = false;

                foreach (Control ctrl in new Control[] { bezTb, startTb })
                    ctrl.Text = "";

                isIncrChk.Checked = false;
                isDimChk.Checked = false;

                origChk.Checked = false;
                vlChk.Checked = false;

                foreach (Control ctrl in new Control[] { bezTb, isIncrChk, formatBtn, isDimChk, origChk, vlChk })
                    ctrl.Enabled = false;
                symImgDp.Enabled = false;
            }

            // The symbol, display group and preview are redrawn last, from the values just
            // written.
            imgDefaults();

            string mode = "";
            Cpl_Net.Main.cfgGet(new object[] { source1, "TXT_MODE" }, ref mode);
            // Opens only the popup that matches TXT_MODE; a null or unknown value closes all
            // three.
            switch (mode)
            {
                case "OUTLINE":
                    athFlowLayoutForPopup1.UpdateView(cplModalPopup1);
                    break;
                case "LABEL":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
                    break;
                case "DIM":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
                    break;
                default:
                    athFlowLayoutForPopup1.CloseAll();
                    break;
            }


            m_defaults_is_running = false;
        }

        private void adminDefaults()
        {
            // Fills the admin tab from the library object of LIB_TYPE and from SOURCE1. The object
            // is opened read-write and closed at the end.
            m_defaults_is_running = true;

            string id_panel = "PANEL";
            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string libType = "";
            footCpg.get(new object[] { id_panel, "LIB_TYPE" }, ref libType);

            Ename objLib_new = new Ename();
            DtaFilePointer dtaLib = null;
            if (Cpl_Net.Main.editObj(ref objLib_new, libType))
                dtaLib = DtaFilePointer.open(DtaType.kObjType, DtaFilePointer.kReadWrite, objLib_new, null);

            string countryCode = "";
            // COUNTRY falls back to "_COUNTRY" and is then saved, so later country comparisons
            // start from a stored value.
            if (!Cpl_Net.Main.cfgGet(new object[] { source1, "COUNTRY" }, ref countryCode))
                Cpl_Net.Main.cfgGet("_COUNTRY", ref countryCode); //default

            //get data
            Ename objProp_new = new Ename();
            if (dtaLib != null)
                dtaLib.get(new object[] { "", "OBJ" }, ref objProp_new);
            // Copies the project settings into the edit buffer, the reverse of dimLdrFromEdit used
            // after a restore.
            DimCssymDlg.dimLdrToEdit(); //get project settings and transfer to edit buffer

            Cpl_Net.Main.cfgSet(new object[] { source1, "COUNTRY" }, countryCode);
            countryCb.selectCountry(countryCode);


            //get data
            string order_old = "";
            // When key fields 3 and 4 of the record agree, ORDER is read from the record itself;
            // otherwise objOrderGet finds it. Without a library object the order label is left
            // empty.
            string projectMode = (dtaLib != null) ? Cpl_Net.Main.objKey(dtaLib.get(""), 3) : null;
            string configMode = (dtaLib != null) ? Cpl_Net.Main.objKey(dtaLib.get(""), 4) : null;
            if (dtaLib != null && projectMode == configMode)
                dtaLib.get(new object[] { "", "ORDER" }, ref order_old); //library instance
            else if (dtaLib != null)
                Ath_Net.Ath.objOrderGet(ref order_old, dtaLib.get(""));

            //get data
            orderLbl.Text = order_old;

            string label = "";
            if (dtaLib != null)
                dtaLib.lobjGet(new object[] { "", "LABEL" }, ref label);
            // The label is shown for the current country only.
            labelTb.Text = Cpl_Net.Main.bezGet(label, countryCode);


            // Name and folder are shown only when the record has an OBJ entry; otherwise they are
            // cleared.
            if (!Ename.isNullOrEmpty(objProp_new))
            {
                nameLbl.setTxt(dtaLib);
                folderLbl.setTxt(dtaLib);
            }
            else
            {
                nameLbl.Text = "";
                folderLbl.Text = "";
            }

            object[] panelTypesDIM = new object[0];
            Cpl_Net.Main.cfgDir(new object[] { "*ATH_OBJ_PROP*", "*DIM_BGLA*" }, ref panelTypesDIM);
            object[] panelTypesLDR = new object[0];
            Cpl_Net.Main.cfgDir(new object[] { "*ATH_OBJ_PROP*", "*BGLA*" }, ref panelTypesLDR);

            // "Remove preset" is enabled if either preset section under "*ATH_OBJ_PROP*" has
            // entries.
            presetRemBtn.Enabled = (panelTypesDIM.Length != 0) || (panelTypesLDR.Length != 0);

            // defaults0 clears m_defaults_is_running at its end, so the flag is false from here on
            // in this method.
            defaults0();

            if (dtaLib != null)
                DtaFilePointer.close(ref dtaLib);

            m_defaults_is_running = false;

        }

        #endregion defaults

        #region preset
        // ================
        // PRESET FUNCTIONS
        // ================
        private bool preset()
        {
            // Saves the current panel settings as the preset, in the config and in
            // ath_obj_prop.dex. It returns true only if the form's DialogResult is OK.
            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string title = "";
            footCpg.get(new object[] { "PANEL", "LABEL" }, ref title);

            //get or create preset file
            string fn = "";
            // The preset file is searched for first; if it is not found, the path is built from
            // the registry value DataLocal plus the file name.
            Cpl_Net.Main.cpl_file_find("ath_obj_prop.dex", ref fn);
            if (fn.Length == 0)  //get path from regitry
                fn = Cpl_Net.Main.regRead("ATH", "DataLocal") + "ath_obj_prop.dex";

            Cpl_Net.DataItem file = new Cpl_Net.DataItem();
            // An unreadable or missing file gives an empty DataItem, so saving creates the file
            // with only these two sections.
            if (fn.Length > 0)
                file = Cpl_Net.Main.d_bread(null, fn);

            if (file == null)
                file = new Cpl_Net.DataItem();

            //BEGINN GENERIC-------------
            //Object settings
            string[] cfg_selection = new String[0];
            // PRESET lists which SOURCE keys go into the preset, so only those keys are copied to
            // "*ATH_OBJ_PROP*".
            footCpg.get(new object[] { id_panel, "PRESET" }, ref cfg_selection);
            foreach (string cfg_obj in cfg_selection)
            {
                Cpl_Net.DataItem value = Cpl_Net.Main.cfgGet(new object[] { source, cfg_obj });
                Cpl_Net.Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", source, cfg_obj }, value);
            }

            //Symbol settings
            cfg_selection = new String[0];
            // PRESET1 does the same for SOURCE1 keys.
            footCpg.get(new object[] { id_panel, "PRESET1" }, ref cfg_selection);
            foreach (string cfg_sym in cfg_selection)
            {
                Cpl_Net.DataItem value = Cpl_Net.Main.cfgGet(new object[] { source1, cfg_sym });
                Cpl_Net.Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", source1, cfg_sym }, value);
            }
            //END GENERIC----------------

            file.set(source1, Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", source1 }));
            // Each section is written whole into the file data, replacing any earlier preset for
            // it; other sections in the file are kept.
            file.set(source, Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", source }));
            // The file is written back before the message box is shown.
            Cpl_Net.Main.d_bwrite(null, fn, file);

            System.Windows.Forms.MessageBox.Show(title + "\n" + Cpl_Net.Main.msgGet("PLKO29", "Einstellungen gespeichert"), Cpl_Net.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

            // The result depends on the form's DialogResult, not on whether the write succeeded.
            if (this.DialogResult != DialogResult.OK)
                return false;
            return true;
        }
        private bool presetRem()
        {
            // Removes the preset for both panel sections, in memory and in ath_obj_prop.dex,
            // locating the file in the same way as preset().
            string id_panel = "PANEL";

            Cpl_Net.DataItem footCpg = Cpl_Net.Main.ldrSubtypes();

            string source1 = "";
            footCpg.get(new object[] { id_panel, "SOURCE1" }, ref source1);

            string source = "";
            footCpg.get(new object[] { id_panel, "SOURCE" }, ref source);

            string title = "";
            footCpg.get(new object[] { "PANEL", "LABEL" }, ref title);

            //get or create preset file
            string fn = "";
            Cpl_Net.Main.cpl_file_find("ath_obj_prop.dex", ref fn);
            if (fn.Length == 0)  //get path from regitry
                fn = Cpl_Net.Main.regRead("ATH", "DataLocal") + "ath_obj_prop.dex";

            Cpl_Net.DataItem file = new Cpl_Net.DataItem();
            if (fn.Length > 0)
                file = Cpl_Net.Main.d_bread(null, fn);

            if (file == null)
                file = new Cpl_Net.DataItem();

            //BEGINN PRESET--------
            Cpl_Net.Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", source }, null);
            // Both "*ATH_OBJ_PROP*" entries are cleared, so adminDefaults finds no preset and
            // disables presetRemBtn.
            Cpl_Net.Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", source1 }, null);

            // Only these two sections are removed from the file data; other presets in the same
            // file are written back unchanged.
            file.set(source, null);
            file.set(source1, null);

            Cpl_Net.Main.d_bwrite(null, fn, file);

            System.Windows.Forms.MessageBox.Show(title + "\n" + Cpl_Net.Main.msgGet("ATH_DIM_443", "Vorgabe entfernt"), Cpl_Net.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

            // As in preset(), the result reflects the form's DialogResult.
            if (this.DialogResult != DialogResult.OK)
                return false;
            return true;
        }
        #endregion preset

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release the rest.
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
