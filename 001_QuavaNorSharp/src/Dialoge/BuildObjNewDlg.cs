/*
 * Runs a modal dialog that creates either a new build project or a new lot under the current build
 * object. The choice depends on whether the ACT setting under *BUILD* is 0. The static
 * ath_build_obj_new clears the *BUILD* NEW settings and shows the form. After a confirmed close it
 * builds the record from those settings with cpl_build_project_new or cpl_build_lot_new,
 * optionally copying fields and sub lots from an existing object. While the form is open, control
 * events go through ath_build_obj_new_action, which stores the edit in NEW and often reruns
 * ath_build_obj_new_defaults to refill the controls and the OK state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// The form overrides the CplForm hooks DlgInit and CplForm_Load. The creation methods are
    /// static and run after ShowDialog returns, reading the *BUILD* settings rather than the
    /// controls.
    /// </summary>
    public class BuildObjNewDlg : CplForm
    {
        #region Constructor
        public BuildObjNewDlg()
        {
            InitializeComponent();
            // m_isInitialized is set only after InitializeComponent has created every control.
            m_isInitialized = true;
        }
        #endregion

        #region Member variables
        /// <summary>
        /// Set by the caller before ath_build_obj_new. The value "Renumber" makes the defaults and
        /// the final store use *BUILD* RENUMBER BUILD instead of *BUILD* OBJ as the current object.
        /// Being static, it keeps its value across dialogs until reassigned.
        /// </summary>
        public static String callingDlg = "";
        #endregion
        
        #region DlgInit
        /// <summary>
        /// Runs last in CplForm_Load, after panel3 has been shown or hidden, so the defaults fill
        /// controls whose layout is already settled.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_BUILD_002", "Hinzufügen");
            m_helpTopic = "~_BUILD_ADMIN";
            m_bez = "BUILD_OBJ_NEW";
            setRscMAP();
            // One cplEditProp is reused: name_tb and offer_tb receive it with only the string type
            // set, and the three tag boxes receive it after flag is set to 1.
            cplEditProp edit_prop = new cplEditProp();
            edit_prop.type = cplTextBox.type.kString;
            name_tb.setEditFlags(edit_prop);
            offer_tb.setEditFlags(edit_prop);
            edit_prop.flag = 1;
            bar_tb.setEditFlags(edit_prop);
            panel_tb.setEditFlags(edit_prop);
            elem_tb.setEditFlags(edit_prop);
            // The defaults run before focusing, so SelectAll selects the name they just wrote into
            // name_tb.
            ath_build_obj_new_defaults();
            name_tb.Focus();
            name_tb.SelectAll();
        }
        #endregion
        
        #region setRscMAP
        /// <summary>
        /// Each entry pairs a control Name with a message key and the German fallback text, and
        /// upd("RSC", Controls) then applies the whole map. The texts of name_tb's and offer_tb's
        /// labels are set again by ath_build_obj_new_defaults, which picks them by mode.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(name_txt_lbl.Name,"ATH_BUILD_023","Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(offer_txt_lbl.Name,"ATH_BUILD_009","Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name,"ATH_BUILD_024","Neu"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name,"ATH_BUILD_025","Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(is_lot_chk.Name,"ATH_BUILD_026","Teilaufträge"));
            RSC_MAP.Add(new CtrlResourceItem(label_lbl.Name,"ATH_CS_BUILD_019","Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(gb11.Name,"ATH_BUILD_040","Kennung/Tag"));
            RSC_MAP.Add(new CtrlResourceItem(lbl13.Name,"ATH_BUILD_043","Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem(lbl14.Name,"ATH_BUILD_044","Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl15.Name,"ATH_BUILD_045","Einsatzelemente"));

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"DLG_001","Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"DLG_002","Abbrechen"));

            upd("RSC", Controls);
        }
        #endregion
        
        #region TextBox Validating Eventhandler
        /// <summary>
        /// The Modified check means that focus passing through a box without an edit writes nothing
        /// and does not rerun the defaults; every text box handler below follows this pattern.
        /// </summary>
        private void name_tb_Validating(Object sender, EventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_build_obj_new_action("name");
            }
        }
        private void offer_tb_Validating(Object sender, EventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_build_obj_new_action("offer");
            }
        }
        #endregion
        
        #region CheckBox Eventhandler
        /// <summary>
        /// Check boxes, the copy list and the country box call the action on every change, without
        /// a Modified check. Changes made by ath_build_obj_new_defaults itself are dropped there by
        /// the m_defaults_is_running guard.
        /// </summary>
        private void is_copy_chk_CheckedChanged(Object sender, EventArgs e) { ath_build_obj_new_action("is_copy"); }
        #endregion
        
        #region ComboBox Eventhandler
        private void name_lst_cb_SelectedIndexChanged(Object sender, EventArgs e) { ath_build_obj_new_action("name_lst"); }
        #endregion
        
        #region CheckBox Eventhandler
        private void is_lot_chk_CheckedChanged(Object sender, EventArgs e) { ath_build_obj_new_action("is_lot"); }
        #endregion
        
        #region CplCountryComboBox - Eventhandler
        private void country_cb_SelectedIndexChanged(Object sender, EventArgs e) { ath_build_obj_new_action("country"); }
        #endregion
        
        #region CplLabelEditButton - Eventhandler
        /// <summary>
        /// The button edits the stored label text itself, not the country-resolved text shown in
        /// label_tb.
        /// </summary>
        private void label_edit_btn_Click(Object sender, System.EventArgs e) { ath_build_obj_new_action("label_edit"); }
        #endregion
        
        #region CplLabelTextBox - Eventhandler
        private void label_tb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_build_obj_new_action("label");
            }
        }
        #endregion
        
        #region cplTextBox - Eventhandler
        private void bar_tb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_build_obj_new_action("bar");
            }
        }
        private void panel_tb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_build_obj_new_action("panel");
            }
        }
        private void elem_tb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_build_obj_new_action("elem");
            }
        }
        #endregion
        
        #region ath_build_obj_new_action
        /// <summary>
        /// Applies one edited control, named by key, to the *BUILD* NEW settings. The keys "name",
        /// "offer", "is_copy" and "is_lot" then rerun ath_build_obj_new_defaults, which recomputes
        /// the copy controls and whether OK is enabled from the new value. The other keys only
        /// store the value and update their own control.
        /// </summary>
        private void ath_build_obj_new_action(String key)
        {
            // Controls set by ath_build_obj_new_defaults raise their change events. Returning here
            // keeps those programmatic changes from being written back or starting a nested
            // refill.
            if (m_defaults_is_running) { return; }
            
            // ACT of 0 means a project is being created; any other value means a lot under the
            // current object.
            Int32 ACT = 0; Main.cfgGet(new Object[] { "*BUILD*", "ACT" }, ref ACT);
            Boolean ACT_PROJECT = ACT == 0;

            Ename build_obj = new Ename();
            DtaFilePointer fb = new DtaFilePointer();
            // fb_open records whether a current object is stored under *BUILD* OBJ. In lot mode
            // that object is opened read-write for the length of this handler.
            Boolean fb_open = Main.cfgGet(new Object[] { "*BUILD*", "OBJ" }, ref build_obj);
            if (fb_open && !ACT_PROJECT)
            {
                fb = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, build_obj, null);
            }
            
            // These stored values are read before the key is examined; LABEL and the three tags
            // serve as the previous values a branch edits or falls back to.
            String NAME = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "NAME" }, ref NAME);
            Ename[] CPY_LST = new Ename[0]; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "CPY_LST" }, ref CPY_LST);
            String LABEL = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "LABEL" }, ref LABEL);
            
            // A country stored under *BUILD* wins. Otherwise the global _COUNTRY setting is used
            // and then stored under *BUILD*, so later reads in this dialog find it there.
            String country = ""; if (!Main.cfgGet(new Object[] { "*BUILD*", "COUNTRY" }, ref country)) { Main.cfgGet("_COUNTRY", ref country); }
            Main.cfgSet(new Object[] { "*BUILD*", "COUNTRY" }, country);
            
            String BAR = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "TAG", "BAR" }, ref BAR);
            String PANEL = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, ref PANEL);
            String ELEM = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, ref ELEM);
            
            if (key == "name")
            {
                String val = name_tb.Text;
                // Main.strName rewrites the typed name, and the result is shown back in name_tb,
                // so the box and NEW NAME hold the same text.
                val = Main.strName(val);
                name_tb.Text = val;
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "NAME" }, val);
                ath_build_obj_new_defaults();
            }
            else if (key == "offer")
            {
                // Only surrounding blanks are removed from the offer, whereas the name goes
                // through strName.
                String val = offer_tb.Text.Trim();
                offer_tb.Text = val;
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "OFFER" }, val);
                ath_build_obj_new_defaults();
            }
            else if (key == "is_copy")
            {
                // Unchecked stores null instead of 0; the defaults read IS_COPY back as a Boolean
                // that starts as false.
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "IS_COPY" }, is_copy_chk.Checked ? (Object)1 : null);
                ath_build_obj_new_defaults();
            }
            else if (key == "name_lst")
            {
                // ath_build_obj_new_defaults fills name_lst_cb in CPY_LST order, so the selected
                // index maps straight onto CPY_LST. A null list, or an index at or past its end,
                // stores a new empty Ename. This key does not rerun the defaults.
                Int32 index = name_lst_cb.SelectedIndex;
                Ename obj = new Ename();
                if (CPY_LST != null && CPY_LST.Length > index)
                {
                    obj = CPY_LST[index];
                }
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "CPY_OBJ" }, obj);
            }
            else if (key == "is_lot")
            {
                // As with is_copy, null stands for unchecked. The rerun of the defaults clears
                // IS_LOT again unless the copy source has a SUB entry.
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "IS_LOT" }, is_lot_chk.Checked ? (Object)1 : null);
                ath_build_obj_new_defaults();
            }
            // This second if chain is separate from the one above; since all keys differ, at most
            // one branch of either chain runs for a given key.
            if (key == "country")
            {
                // The country code comes from the combo itself. The stored LABEL is unchanged, and
                // only its display text is resolved again for that country with Main.bezGet.
                String sel_country = country_cb.getCountryCode(country_cb.SelectedIndex);
                Main.cfgSet(new Object[] { "*BUILD*", "COUNTRY" }, sel_country);
                label_tb.Text = Main.bezGet(LABEL, sel_country);
            }
            else if (key == "label_edit")
            {
                // Clicked receives the stored label and the current country and returns the edited
                // label. An empty return leaves NEW LABEL and the box as they were.
                String new_label = label_edit_btn.Clicked(LABEL, country);
                if (new_label.Length > 0)
                {
                    Main.cfgSet(new Object[] { "*BUILD*", "NEW", "LABEL" }, new_label);
                    label_tb.Text = Main.bezGet(new_label, country);
                }
            }
            else if (key == "label")
            {
                // Validate updates LABEL in place from the box for the current country before the
                // result is stored.
                label_tb.Validate(ref LABEL, country);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "LABEL" }, LABEL);
            }
            else if (key == "bar")
            {
                // The trimmed text passes through Main.strIncrement with 0. If the result is
                // empty, the previous NEW TAG BAR value is put back. Example: stored BAR is "S1"
                // and the result is empty, so the box and NEW TAG BAR get "S1" again.
                String val = bar_tb.Text.Trim();
                Main.strIncrement(ref val, 0);
                String new_val = val.Length == 0 ? BAR : val;
                bar_tb.Text = new_val;
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "TAG", "BAR" }, new_val);
            }
            else if (key == "panel")
            {
                // Same rule as the bar tag, with NEW TAG PANEL as the fallback.
                String val = panel_tb.Text.Trim();
                Main.strIncrement(ref val, 0);
                String new_val = val.Length == 0 ? PANEL : val;
                panel_tb.Text = new_val;
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, new_val);
            }
            else if (key == "elem")
            {
                // Same rule as the bar tag, with NEW TAG ELEM as the fallback.
                String val = elem_tb.Text.Trim();
                Main.strIncrement(ref val, 0);
                String new_val = val.Length == 0 ? ELEM : val;
                elem_tb.Text = new_val;
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, new_val);
            }
            
            // Runs whenever a current object was found, whichever key was handled.
            if (fb_open) { DtaFilePointer.close(ref fb); }
        }
        #endregion

        #region ath_build_obj_new_defaults
        /// <summary>
        /// Recomputes every derived value from the *BUILD* NEW settings and their fallbacks and
        /// writes them back into NEW. It then pushes them into the controls and decides whether OK
        /// is enabled. m_defaults_is_running is set for the whole run, so the change events it
        /// raises are ignored by the action handler.
        /// </summary>
        private void ath_build_obj_new_defaults()
        {
            m_defaults_is_running = true;
            
            Int32 ACT = 0; Main.cfgGet(new Object[] { "*BUILD*", "ACT" }, ref ACT);
            Boolean ACT_PROJECT = ACT == 0;
            
            Ename build_obj = new Ename();
            DtaFilePointer fb = new DtaFilePointer();
            Boolean fb_open = false;
            // The Renumber caller keeps its current object in a separate setting, so the lookup
            // uses the slot that matches callingDlg.
            if (callingDlg == "Renumber")
            {
                fb_open = Main.cfgGet(new Object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref build_obj);
            }
            else
            {
                fb_open = Main.cfgGet(new Object[] { "*BUILD*", "OBJ" }, ref build_obj);
            }
            
            if (fb_open && !ACT_PROJECT)
            {
                fb = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, build_obj, null);
            }
            
            Ename[] CPY_LST = null;
            
            String NAME = ""; String OFFER = "";
            String country = ""; if (!Main.cfgGet(new Object[] { "*BUILD*", "COUNTRY" }, ref country)) { Main.cfgGet("_COUNTRY", ref country); }
            Main.cfgSet(new Object[] { "*BUILD*", "COUNTRY" }, country);
            String LABEL = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "LABEL" }, ref LABEL);
            Ename CPY_OBJ = null; 
            String BAR = ""; String PANEL = ""; String ELEM = "";
            String lib_name = "";
            
            Boolean IS_COPY = false; Boolean IS_LOT = false; Boolean HAS_LOT = false;
            
            
            // Project mode: the copy candidates are all records in the BUILD_PROJECT dictionary.
            if (ACT_PROJECT)
            {
                CPY_LST = Main.objDictDir("BUILD_PROJECT");
                CPY_OBJ = new Ename();
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "CPY_OBJ" }, ref CPY_OBJ);
                
                if (CPY_LST != null && CPY_LST.Length > 0)
                {
                    // A stored copy source is kept only while it is still in the list; otherwise
                    // the first project is used. With an empty or null list, CPY_OBJ stays as read
                    // from the settings.
                    CPY_OBJ = CPY_LST.Contains(CPY_OBJ) ? CPY_OBJ : CPY_LST[0];
                }

                //NAME
                var get_name = true;
                // NAME fallback order: NEW NAME, then the NAME of the first listed project, then
                // C3D OFFER ORDER. The middle step is tried only when NEW NAME is missing, and
                // get_name records whether it succeeded.
                if (!Main.cfgGet(new Object[] { "*BUILD*", "NEW", "NAME" }, ref NAME))
                {
                    get_name = false;
                    if (CPY_LST.Length > 0)
                    {
                        DtaFilePointer tmp = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, CPY_LST[0], null);
                        get_name = tmp.lobjGet(new Object[] { "", "NAME" }, ref NAME);
                        DtaFilePointer.close(ref tmp);
                    }
                }
                if (!get_name)
                {
                    Main.cfgGet(new Object[] { "C3D", "OFFER", "ORDER" }, ref NAME);
                }
                
                //OFFER
                Boolean get_offer = true;
                // The offer follows the same three steps: NEW OFFER, then the first project's
                // OFFER, then C3D OFFER OFFER.
                if (!Main.cfgGet(new Object[] { "*BUILD*", "NEW", "OFFER" }, ref OFFER))
                {
                    get_offer = false;
                    if (CPY_LST != null && CPY_LST.Length > 0)
                    {
                        DtaFilePointer tmp = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, CPY_LST[0], null);
                        get_offer = tmp.lobjGet(new Object[] { "", "OFFER" }, ref OFFER);
                        DtaFilePointer.close(ref tmp);
                    }
                }
                if (!get_offer)
                {
                    Main.cfgGet(new Object[] { "C3D", "OFFER", "OFFER" }, ref OFFER);
                }
                
                //NAME LABEL
                
                lib_name = BuildAdminDlg.cpl_build_libname(NAME, OFFER);
                IS_COPY = false;
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "IS_COPY" }, ref IS_COPY);
                
                // HAS_LOT is true when the copy source record has a SUB entry. The test that e0
                // and e1 are both nonzero skips the open for an empty Ename.
                if (CPY_OBJ.e0 != 0 && CPY_OBJ.e1 != 0)
                {
                    DtaFilePointer old_obj = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, CPY_OBJ, null);
                    HAS_LOT = (old_obj.get("SUB") != null);
                    DtaFilePointer.close(ref old_obj);
                }
                
                IS_LOT = false;
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "IS_LOT" }, ref IS_LOT);
                // Lot copying stays selected only if the source has sub lots. A stored IS_LOT of
                // true with a source lacking SUB becomes false here.
                IS_LOT = HAS_LOT && IS_LOT;
                
                //BAR
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "TAG", "BAR" }, ref BAR);
                // Each tag falls back to the C3D TAG default only when the NEW value is empty, so
                // a tag the user typed survives the refill.
                if (BAR.Length == 0)
                {
                    Main.cfgGet(new Object[] { "C3D", "TAG", "BAR" }, ref BAR);
                }
                
                //PANEL
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, ref PANEL);
                if (PANEL.Length == 0)
                {
                    Main.cfgGet(new Object[] { "C3D", "TAG", "PANEL" }, ref PANEL);
                }
                
                //ELEM
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, ref ELEM);
                if (ELEM.Length == 0)
                {
                    Main.cfgGet(new Object[] { "C3D", "TAG", "ELEM" }, ref ELEM);
                }

                // Writing every resolved value back means later refills and ath_build_obj_new read
                // the chosen fallbacks directly from NEW. An empty copy list is stored as null.
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "NAME" }, NAME);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "OFFER" }, OFFER);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "CPY_OBJ" }, CPY_OBJ);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "CPY_LST" }, CPY_LST.Length != 0 ? CPY_LST : null);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "IS_COPY" }, IS_COPY);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "IS_LOT" }, IS_LOT);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "TAG", "BAR" }, BAR);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "TAG", "PANEL" }, PANEL);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "TAG", "ELEM" }, ELEM);
            }
            else
            {
                // Lot mode: the copy candidates are the lots of the current object, from
                // BuildAdminDlg.cpl_build_obj_lots.
                Ename build_project = build_obj;
                if (fb_open)
                {
                    CPY_LST = BuildAdminDlg.cpl_build_obj_lots(build_project);
                }

                CPY_OBJ = new Ename();
                Boolean has_cpy_obj = Main.cfgGet(new Object[] { "*BUILD*", "NEW", "CPY_OBJ" }, ref CPY_OBJ);
                // A missing current object leaves CPY_LST null here.
                if (!has_cpy_obj || CPY_LST == null || !CPY_LST.Contains(CPY_OBJ))
                {
                    // The first lot replaces a stored source that is missing or not among the
                    // current object's lots. With no lots, CPY_OBJ keeps the value read from the
                    // settings.
                    if (CPY_LST != null && CPY_LST.Length > 0) { CPY_OBJ = CPY_LST[0]; }
                }
                
                var get_name = true;
                // Same NAME fallback as in project mode, except that the last step reads C3D OFFER
                // LOT.
                if (!Main.cfgGet(new Object[] { "*BUILD*", "NEW", "NAME" }, ref NAME))
                {
                    get_name = false;
                    DtaFilePointer tmp = new DtaFilePointer();
                    if (CPY_LST != null && CPY_LST.Length > 0)
                    {
                        tmp = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, CPY_LST[0], null);
                        get_name = tmp.lobjGet(new Object[] { "", "NAME" }, ref NAME);
                        DtaFilePointer.close(ref tmp);
                    }
                }
                if (!get_name)
                {
                    Main.cfgGet(new Object[] { "C3D", "OFFER", "LOT" }, ref NAME);
                }

                IS_COPY = false;
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "IS_COPY" }, ref IS_COPY);
                // HAS_LOT is read only when a copy source was stored before this refill, and then
                // from CPY_OBJ as chosen above.
                if (has_cpy_obj)
                {
                    DtaFilePointer old_obj = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, CPY_OBJ, null);
                    HAS_LOT = (old_obj.get("SUB") != null);
                    DtaFilePointer.close(ref old_obj);
                }
                
                IS_LOT = false;
                Main.cfgGet(new Object[] { "*BUILD*", "NEW", "IS_LOT" }, ref IS_LOT);
                IS_LOT = HAS_LOT && IS_LOT;

                //BAR, PANEL, ELEM
                Ename project = Main.buildObjProject(build_project);
                // In lot mode the tags come from the project that owns the current object, found
                // by Main.buildObjProject, rather than from NEW TAG. They are shown but not
                // written back, and CplForm_Load hides panel3 with these boxes in this mode.
                DtaFilePointer project_obj = new DtaFilePointer();
                if (project != null && project.e0 != 0 && project.e1 != 0)
                {
                    project_obj = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, project, null);
                }
                project_obj.lobjGet(new Object[] { "TAG", "BAR" }, ref BAR);
                project_obj.lobjGet(new Object[] { "TAG", "PANEL" }, ref PANEL);
                project_obj.lobjGet(new Object[] { "TAG", "ELEM" }, ref ELEM);
                // The close uses the same non-empty test as the open above.
                if (!(project == null || project.e0 == 0 || project.e1 == 0))
                {
                    DtaFilePointer.close(ref project_obj);
                }

                // Unlike project mode, NEW OFFER and the NEW TAG values are not written here, and
                // CPY_LST is stored even when it is null.
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "NAME" }, NAME);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "CPY_OBJ" }, CPY_OBJ);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "CPY_LST" }, CPY_LST);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "IS_COPY" }, IS_COPY);
                Main.cfgSet(new Object[] { "*BUILD*", "NEW", "IS_LOT" }, IS_LOT);
            }
            
            // The control updates below raise change events that the action handler ignores while
            // m_defaults_is_running is set.
            country_cb.selectCountry(country);
            label_tb.Text = Main.bezGet(LABEL, country);
            bar_tb.Text = BAR;
            panel_tb.Text = PANEL;
            elem_tb.Text = ELEM;
            
            if (CPY_LST != null && CPY_LST.Length > 0)
            {
                // Item i of name_lst_cb describes CPY_LST[i], the order the name_lst action relies
                // on. Each item reads "NAME OFFER \tLABEL" with the label resolved for the current
                // country. Example: NAME "A12", OFFER "7" and label "Hall" give "A12 7 \tHall".
                // LABEL is reused as scratch, after label_tb was already set from the stored
                // label.
                name_lst_cb.Items.Clear();
                foreach (Ename en in CPY_LST)
                {
                    DtaFilePointer obj = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, en, null);
                    String sub_NAME = ""; obj.lobjGet("NAME",ref sub_NAME);
                    String sub_OFFER = ""; obj.lobjGet("OFFER",ref sub_OFFER);
                    LABEL = ""; obj.lobjGet("LABEL",ref LABEL);
                    LABEL = Main.bezGet(LABEL, country);
                    String text = sub_NAME + " " + sub_OFFER + " " + "\t" + LABEL;
                    name_lst_cb.Items.Add(text);
                    DtaFilePointer.close(ref obj);
                }
                // Clear resets the selection, so an IndexOf of -1 leaves the combo with nothing
                // selected.
                Int32 index = CPY_LST.IndexOf(CPY_OBJ);
                if (index != -1)
                {
                    name_lst_cb.SelectedIndex = index;
                }
                // The source list is usable only while copying. The lot box is usable only while
                // copying from a source that has sub lots.
                name_lst_cb.Enabled = IS_COPY;
                is_copy_chk.Enabled = true;
                is_copy_chk.Checked = IS_COPY;
                if (HAS_LOT)
                {
                    is_lot_chk.Checked = IS_LOT;
                    is_lot_chk.Enabled = IS_COPY;
                }
                else
                {
                    is_lot_chk.Checked = false;
                    is_lot_chk.Enabled = false;
                }
            }
            else
            {
                // Without candidates there is nothing to copy from, so all three copy controls are
                // unchecked and disabled.
                name_lst_cb.Items.Clear();
                name_lst_cb.Enabled = false;
                is_copy_chk.Checked = false;
                is_copy_chk.Enabled = false;
                is_lot_chk.Checked = false;
                is_lot_chk.Enabled = false;
            }
            
            // Project mode: OK depends on lib_name, built earlier from NAME and OFFER by
            // BuildAdminDlg.cpl_build_libname.
            if (ACT_PROJECT)
            {
                name_txt_lbl.Text = Main.msgGet("ATH_BUILD_023","Auftrag");
                offer_txt_lbl.Text = Main.msgGet("ATH_BUILD_009","Angebot");
                name_tb.Text = NAME;
                offer_tb.Text = OFFER;
                String[] dict_dir = Main.dictDir("BUILD_PROJECT");
                Boolean unique = true;
                // OK is disabled when the library name equals an existing project's "NAME OFFER"
                // or is empty.
                for (Int32 i=0;i<dict_dir.Length;i++)
                {
                    // Each project's NAME and OFFER are joined with a space and trimmed before
                    // comparison. NAME "A" with OFFER "1" gives "A 1", and NAME "A" with an empty
                    // OFFER gives "A". With no existing projects the loop never runs, and OK stays
                    // enabled.
                    String[] su = new String[]{"BUILD_PROJECT",dict_dir[i]};
                    Ename xrec = new Ename();
                    Main.dictXRec(ref xrec, su, false);
                    // Project records are opened as kLISPXREC through their dictionary path. Each
                    // one is closed before the next iteration or before the break.
                    DtaFilePointer xrec_fb = DtaFilePointer.open(DtaType.kLISPXREC,DtaFilePointer.kReadWrite,xrec);
                    String xrec_name = ""; xrec_fb.get("NAME",ref xrec_name);
                    String xrec_offer = ""; xrec_fb.get("OFFER",ref xrec_offer);
                    if (lib_name == (xrec_name + " " + xrec_offer).Trim() || lib_name == "")
                    {
                        unique = false;
                        DtaFilePointer.close(ref xrec_fb);
                        break;
                    }
                    DtaFilePointer.close(ref xrec_fb);
                }
                btn_OK.Enabled = unique;
            }
            else
            {
                // Lot mode: the offer field is cleared and disabled. OK is enabled only while NAME
                // is not among the lot names of the owning project, compared as an exact string
                // match.
                name_txt_lbl.Text = Main.msgGet("ATH_BUILD_033","Teilauftrag");
                offer_txt_lbl.Text = "";
                name_tb.Text = NAME;
                offer_tb.Text = "";
                offer_tb.Enabled = false;
                String[] lot_names = BuildAdminDlg.cpl_build_project_lot_names(Main.buildObjProject(build_obj),null);
                btn_OK.Enabled = !lot_names.Contains(NAME);
            }
            
            // The current-object pointer is closed before the guard is released.
            if (fb_open) { DtaFilePointer.close(ref fb); }
            

            // Cleared last, after every control change above, so all events raised during the
            // refill were ignored.
            m_defaults_is_running = false;
        }
        #endregion
        
        #region public static bool ath_build_obj_new()
        /// <summary>
        /// Shows the dialog, and when it ends with m_ret 1, creates the new project or lot from the
        /// NEW settings; returns whether m_ret was 1. m_ret starts at 99, so any close that does
        /// not set it to 1 counts as cancelled and creates nothing.
        /// </summary>
        public static Boolean ath_build_obj_new()
        {
            BuildObjNewDlg dlg = new BuildObjNewDlg();
            dlg.m_helpTopic = "~_build";
            dlg.m_ret = 99;
            // Clearing the whole NEW subtree makes each dialog start from the fallback defaults
            // instead of the previous dialog's values.
            Main.cfgSet(new Object[] { "*BUILD*", "NEW" }, null);
            dlg.ShowDialog();
            if (dlg.m_ret == 1)
            {
                // From here on everything is read from the settings, since the form has already
                // closed.
                Int32 ACT = 0; Main.cfgGet(new Object[] { "*BUILD*", "ACT" }, ref ACT);
                String NAME = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "NAME" }, ref NAME);
                String OFFER = ""; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "OFFER" }, ref OFFER);
                Ename CPY_OBJ = new Ename();
                Boolean has_cpy_obj = Main.cfgGet(new Object[] { "*BUILD*", "NEW", "CPY_OBJ" }, ref CPY_OBJ);
                Boolean IS_COPY = false; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "IS_COPY" }, ref IS_COPY);
                Boolean IS_LOT = false; Main.cfgGet(new Object[] { "*BUILD*", "NEW", "IS_LOT" }, ref IS_LOT);

                Boolean ACT_PROJECT = ACT == 0;
                Ename build_obj = null; Boolean build_obj_new = false; DtaFilePointer build_obj_fb = new DtaFilePointer();
                Ename top_obj = null; Boolean top_obj_new = false; DtaFilePointer top_obj_fb = new DtaFilePointer();
                Boolean build_obj_new_has_lot = false;
                DtaFilePointer build_obj_lot_new_fb = new DtaFilePointer();
                Ename build_obj_lot_new = null; Boolean build_obj_lot_new_new = false;
                DtaFilePointer lot_new_fb = new DtaFilePointer();
                if (ACT_PROJECT)
                {
                	// Project mode: the new project receives the whole NEW TAG subtree as its TAG
                	// entry. This happens after cpl_build_project_new has stored the C3D tag
                	// defaults.
                	build_obj = cpl_build_project_new(NAME, OFFER);
                	// A null or empty Ename from the creator leaves build_obj_new false, which
                	// skips every write through build_obj_fb below.
                	build_obj_new = build_obj != null && build_obj.e0 != 0 && build_obj.e1 != 0;
                    if (build_obj_new)
                    {
                    	build_obj_fb = DtaFilePointer.open(DtaType.kLISPXREC,DtaFilePointer.kReadWrite,build_obj);
                        DataItem build_tag = Main.cfgGet(new Object[] { "*BUILD*", "NEW", "TAG" });
                    	build_obj_fb.set("TAG",build_tag);
                    }
                }
                else
                {
                    top_obj_new = false;
                    // Lot mode: the parent is the current object from the slot that matches
                    // callingDlg.
                    if (callingDlg == "Renumber")
                    {
                        top_obj_new = Main.cfgGet(new Object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref top_obj);
                    }
                    else
                    {
                        top_obj_new = Main.cfgGet(new Object[] { "*BUILD*", "OBJ" }, ref top_obj);
                    }
                    
                    // The new lot is attached under top_obj. A missing top object still reaches
                    // cpl_build_lot_new, which then skips the SUB link.
                    build_obj = cpl_build_lot_new(top_obj,NAME);
                    build_obj_new = build_obj != null && build_obj.e0 != 0 && build_obj.e1 != 0;
                    if (build_obj_new)
                    {
                        build_obj_fb = DtaFilePointer.open(DtaType.kLISPXREC,DtaFilePointer.kReadWrite,build_obj);
                    }
                }

                //COPY - LOT
                if (has_cpy_obj & IS_COPY)
                {
                    // Copying needs both a stored source and IS_COPY. The seven descriptive fields
                    // are copied only where the source has them and the new object was created. &
                    // evaluates both operands, so the source lookup runs even when build_obj_new
                    // is false.
                    DtaFilePointer copy_fb = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, CPY_OBJ, null);
                    var keys = new String[] { "PERSONINCHARGE", "ARCHITECT", "MANUFACTURER", "PHASE", "BUILD_ID", "LOCATION", "FLOOR" };
                    foreach (String key in keys)
                    {
                        String val = ""; if (copy_fb.lobjGet(key, ref val) & build_obj_new)
                        {
                            build_obj_fb.lobjSet(key, val);
                        }
                    }
                    DtaFilePointer.close(ref copy_fb);
                }

                // Copying sub lots also needs IS_LOT, which the defaults allow only when the
                // source has a SUB list.
                if (has_cpy_obj & IS_COPY & IS_LOT)
                {
                    DtaFilePointer copy_fb = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, CPY_OBJ, null);
                    // SUB stays empty if the source has no SUB entry, and the loop then does
                    // nothing.
                    Ename[] SUB = new Ename[] { };
                    copy_fb.get("SUB", ref SUB);
                    DtaFilePointer.close(ref copy_fb);
                    // For each sub lot of the source, a lot with the same NAME is created under
                    // the new object. Pointers from the previous iteration are closed first, using
                    // the flags that recorded whether they were opened.
                    foreach (Ename SUB_lot_obj in SUB)
                    {
                        if (build_obj_lot_new_new) { DtaFilePointer.close(ref build_obj_lot_new_fb); }
                        if (build_obj_new_has_lot) { DtaFilePointer.close(ref lot_new_fb); }
                        build_obj_lot_new_new = SUB_lot_obj != null && SUB_lot_obj.e0 != 0 && SUB_lot_obj.e1 != 0;
                        if (build_obj_lot_new_new)
                        {
                            build_obj_lot_new_fb = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, SUB_lot_obj, null);
                        }
                        String SUB_lot_obj_NAME = "";
                        // The previous iteration's pointer is closed (null) here; an empty
                        // SUB_lot_obj leaves the name empty.
                        if (build_obj_lot_new_new) { build_obj_lot_new_fb.lobjGet("NAME", ref SUB_lot_obj_NAME); }
                        // An empty SUB entry still creates a lot, named with an empty string.
                        build_obj_lot_new = cpl_build_lot_new(build_obj, SUB_lot_obj_NAME);

                        build_obj_new_has_lot = build_obj_lot_new != null && build_obj_lot_new.e0 != 0 && build_obj_lot_new.e1 != 0;
                        if (build_obj_new_has_lot)
                        {
                            lot_new_fb = DtaFilePointer.open(DtaType.kLISPX, DtaFilePointer.kReadWrite, build_obj_lot_new, null);
                        }
                        // The seven descriptive fields flow from the source sub lot into the new
                        // lot when both are open.
                        if (build_obj_lot_new_new & build_obj_new_has_lot)
                        {
                            var keys = new String[] { "PERSONINCHARGE", "ARCHITECT", "MANUFACTURER", "PHASE", "BUILD_ID", "LOCATION", "FLOOR" };
                            foreach (String key in keys)
                            {
                                String val = ""; if (build_obj_lot_new_fb.lobjGet(key, ref val))
                                {
                                    lot_new_fb.lobjSet(key, val);
                                }
                            }
                        }
                        // CREATE and FLOOR are read from the new parent at paths beginning with an
                        // empty string, the form the creators use for VERS, CREATE and CHANGE.
                        // They are written to the new lot at the same paths.
                        if (build_obj_new & build_obj_new_has_lot)
                        {
                            var keys = new String[] { "CREATE", "FLOOR" };
                            foreach (String key in keys)
                            {
                                String val = ""; if (build_obj_fb.lobjGet(new String[] { "", key }, ref val))
                                {
                                    lot_new_fb.lobjSet(new String[] { "", key }, val);
                                }
                            }
                        }
                    }
                }
                
                // ACT goes up by one after each confirmed dialog. Example: from 0 (project mode)
                // it becomes 1, so the next dialog opens in lot mode.
                Main.cfgSet(new Object[] { "*BUILD*", "ACT" }, ACT + 1);
                // The new object becomes the current one in the slot that matches callingDlg; a
                // failed creation stores null there.
                if (callingDlg == "Renumber")
                {
                    Main.cfgSet(new Object[] { "*BUILD*", "RENUMBER", "BUILD" }, build_obj_new ? build_obj : null);
                }
                else
                {
                    Main.cfgSet(new Object[] { "*BUILD*", "OBJ" }, build_obj_new ? build_obj : null);
                }

                // The file pointers of earlier loop iterations are closed inside the loop, so only
                // their last values are closed here.
                if (build_obj_new)
                {
                    // Pointers are closed only when the flags show they were opened.
                    DtaFilePointer.close(ref build_obj_fb);
                }
                if (top_obj_new)
                {
                    DtaFilePointer.close(ref top_obj_fb);
                }
                if (build_obj_lot_new_new)
                {
                    DtaFilePointer.close(ref build_obj_lot_new_fb);
                }
                if (build_obj_new_has_lot)
                {
                    DtaFilePointer.close(ref lot_new_fb);
                }
            }
            return dlg.m_ret == 1;
        }
        #endregion
        
        #region cpl_build_project_new
        /// <summary>
        /// Creates a project record in BUILD_PROJECT under a fresh UUID key and fills its header,
        /// descriptive, address and text-generation data. It returns the record, or null when
        /// dictXRec reports that no new record was made. The label comes from NEW LABEL in the
        /// settings, not from a parameter.
        /// </summary>
        public static Ename cpl_build_project_new(String project, String offer)
        {
            String guid = Main.strUuidCreate();
            Ename prj = new Ename();
            Boolean prj_new = Main.dictXRec(ref prj,new String[] { "BUILD_PROJECT",guid },true);
            DtaFilePointer prj_fb = new DtaFilePointer();
            if (prj_new)
            {
                prj_fb = DtaFilePointer.open(DtaType.kLISPX,DtaFilePointer.kReadWrite,prj,null);
                prj_fb.set(new Object[] { "", "TYPE" },"PROJECT");
                
                //BUILD TXTGEN
                Int32 TXTGEN = 0; if (!Main.cfgGet(new Object[] { "*ATH_OBJ_PROP*", "BUILD", "TXTGEN" },ref TXTGEN)){ DataItem di=new DataItem();di.set("TYPE","BUILD");TXTGEN = Main.objTxtBit(di,false); }
                // As with TXTGEN above, each text setting comes from *ATH_OBJ_PROP* BUILD when
                // stored. Otherwise it is computed for type BUILD by the matching Main.objTxt
                // call.
                Int32[] TXTLINE=new Int32[0];if(!Main.cfgGet(new Object[] { "*ATH_OBJ_PROP*", "BUILD", "TXTLINE" },ref TXTLINE))TXTLINE=Main.objTxtLine("BUILD");
                Int32[] TXTSEQU=new Int32[0];if(!Main.cfgGet(new Object[] { "*ATH_OBJ_PROP*", "BUILD", "TXTSEQU" },ref TXTSEQU))TXTSEQU=Main.objTxtSequ("BUILD");
                DataItem text = new DataItem();
                text.set("TYPE","BUILD");
                text.set("TXTGEN",TXTGEN);
                text.set("TXTLINE",TXTLINE);
                text.set("TXTSEQU",TXTSEQU);
                
                // VERS, CREATE and CHANGE sit at paths that begin with an empty string. CREATE and
                // CHANGE each take DateTime.Now, which is local time.
                prj_fb.lobjSet(new Object[] { "", "VERS" },cpl.version());
                prj_fb.lobjSet(new Object[] { "", "CREATE" },System.DateTime.Now);
                prj_fb.lobjSet(new Object[] { "", "CHANGE" },System.DateTime.Now);
                
                prj_fb.lobjSet("NAME",project);
                String LABEL="";Main.cfgGet(new Object[] { "*BUILD*", "NEW", "LABEL" },ref LABEL);
                prj_fb.lobjSet("LABEL",LABEL);
                prj_fb.lobjSet("OFFER",offer);
                // PERSONINCHARGE is the value of the username environment variable, or null if it
                // is not set.
                String username = Environment.GetEnvironmentVariable("username");
                prj_fb.lobjSet("PERSONINCHARGE",username);
                
                // Tags are written only for C3D TAG values present in the settings;
                // ath_build_obj_new adds the NEW TAG values afterwards.
                String BAR="";if(Main.cfgGet(new Object[] { "C3D", "TAG", "BAR" },ref BAR))prj_fb.lobjSet(new Object[] { "TAG", "BAR" },BAR);
                String PANEL="";if(Main.cfgGet(new Object[] { "C3D", "TAG", "PANEL" },ref PANEL))prj_fb.lobjSet(new Object[] { "TAG", "PANEL" },PANEL);
                String ELEM="";if(Main.cfgGet(new Object[] { "C3D", "TAG", "ELEM" },ref ELEM))prj_fb.lobjSet(new Object[] { "TAG", "ELEM" },ELEM);
                

                // Every other descriptive field and every address field starts as an empty string.
                // PERSONINCHARGE is absent from this list because it was set above.
                var keys = new String[] { "ARCHITECT", "MANUFACTURER", "PHASE", "BUILD_ID", "LOCATION", "FLOOR" };
                foreach (String key in keys) { prj_fb.lobjSet(key, ""); }
                
                var address_keys = new String[] { "TITLE","NAME1","NAME2","STREET","ZIP","PLACE","COUNTRY","PHONE","PHONE2","FAX","MAIL","URL" };
                foreach (String key in address_keys) { prj_fb.lobjSet(new String[] { "ADDRESS", key }, ""); }

                DtaFilePointer text_fb = new DtaFilePointer();
                // The text-generation item is written at the root of the record's extension
                // dictionary, opened as kLISPXDICT.
                text_fb = DtaFilePointer.open(DtaType.kLISPXDICT,DtaFilePointer.kReadWrite,prj,null);
                text_fb.set(null,text);
                DtaFilePointer.close(ref text_fb);

                // cpl_build_obj_upd runs on the finished record before its pointer is closed.
                BuildAdminDlg.cpl_build_obj_upd(prj);
                DtaFilePointer.close(ref prj_fb);
                return prj;
            }
            return null;
        }
        #endregion

        #region cpl_build_lot_new
        /// <summary>
        /// Creates a lot record in BUILD_LOT and fills it like a project, but without the PROJECT
        /// type, an offer or tags. It links the lot to top through TOP and through top's SUB list.
        /// It returns the lot, or null when no record was made.
        /// </summary>
        public static Ename cpl_build_lot_new(Ename top, String lot)
        {
            Ename lot_xrec = new Ename();
            Boolean lot_new = Main.dictXRec(ref lot_xrec,new String[] { "BUILD_LOT","*U" },true);
            DtaFilePointer lot_fb = new DtaFilePointer();
            if (lot_new)
            {
                lot_fb = DtaFilePointer.open(DtaType.kLISPX,DtaFilePointer.kReadWrite,lot_xrec,null);
                lot_fb.set(new Object[] { "", "TYPE" },"LOT");
            }
            // The text settings are computed even when no record was created; they are written
            // only inside the lot_new branch.
            Int32 TXTGEN = 0; if (!Main.cfgGet(new Object[] { "*ATH_OBJ_PROP*", "BUILD", "TXTGEN" },ref TXTGEN)){ DataItem di=new DataItem();di.set("TYPE","BUILD");TXTGEN = Main.objTxtBit(di,false); }
            Int32[] TXTLINE=new Int32[0];if(!Main.cfgGet(new Object[] { "*ATH_OBJ_PROP*", "BUILD", "TXTLINE" },ref TXTLINE))TXTLINE=Main.objTxtLine("BUILD");
            Int32[] TXTSEQU=new Int32[0];if(!Main.cfgGet(new Object[] { "*ATH_OBJ_PROP*", "BUILD", "TXTSEQU" },ref TXTSEQU))TXTSEQU=Main.objTxtSequ("BUILD");
            DataItem text = new DataItem();
            text.set("TYPE","BUILD");
            text.set("TXTGEN",TXTGEN);
            text.set("TXTLINE",TXTLINE);
            text.set("TXTSEQU",TXTSEQU);
            if (lot_new)
            {
                lot_fb.lobjSet(new Object[] { "", "VERS" },cpl.version());
                lot_fb.lobjSet(new Object[] { "", "CREATE" },System.DateTime.Now);
                lot_fb.lobjSet(new Object[] { "", "CHANGE" },System.DateTime.Now);
                lot_fb.lobjSet("NAME",lot);
                String LABEL="";Main.cfgGet(new Object[] { "*BUILD*", "NEW", "LABEL" },ref LABEL);
                lot_fb.lobjSet("LABEL",LABEL);
                
                // Unlike a project, PERSONINCHARGE starts empty here; ath_build_obj_new may then
                // fill these fields from a copy source.
                var keys = new String[] { "PERSONINCHARGE", "ARCHITECT", "MANUFACTURER", "PHASE", "BUILD_ID", "LOCATION", "FLOOR" };
                foreach (String key in keys) { lot_fb.lobjSet(key, ""); }
                
                var address_keys = new String[] { "TITLE","NAME1","NAME2","STREET","ZIP","PLACE","COUNTRY","PHONE","PHONE2","FAX","MAIL","URL" };
                foreach (String key in address_keys) { lot_fb.lobjSet(new String[] { "ADDRESS", key }, ""); }

                DtaFilePointer text_fb = new DtaFilePointer();
                text_fb = DtaFilePointer.open(DtaType.kLISPXDICT,DtaFilePointer.kReadWrite,lot_xrec,null);
                text_fb.set(null,text);
                DtaFilePointer.close(ref text_fb);

                // TOP points back to the parent and is written even when top is empty.
                lot_fb.lobjSet("TOP",top);
                
                if (top != null && top.e0 != 0 && top.e1 != 0)
                {
                    DtaFilePointer top_fb = DtaFilePointer.open(DtaType.kLISPX,DtaFilePointer.kReadWrite,top,null);
                    Ename[] top_sub = new Ename[0];
                    // When top already has a SUB entry, the new lot is combined into it with
                    // cpl.lst_cons_uniq; otherwise lot_xrec is appended to top_sub. The result is
                    // stored back as the parent's SUB.
                    if (top_fb.get("SUB",ref top_sub))
                    {
                        top_sub = cpl.lst_cons_uniq(lot_xrec,top_sub);
                    }
                    else
                    {
                        top_sub = top_sub.Append(lot_xrec);
                    }
                    top_fb.lobjSet("SUB",top_sub);
                    DtaFilePointer.close(ref top_fb);
                }

                // The lot goes through cpl_build_obj_upd only after its TOP link and the parent's
                // SUB list are in place.
                BuildAdminDlg.cpl_build_obj_upd(lot_xrec);
                DtaFilePointer.close(ref lot_fb);
            }
            if (!lot_new) { return null; }
            return lot_xrec;
        }
        #endregion

        #region CplForm_Load
        /// <summary>
        /// panel3 holds the three tag boxes, which only project mode edits. The Visible checks
        /// limit the height change to one adjustment: showing adds panel3.Height and hiding
        /// subtracts it. Example: with the designer height of 120, a lot-mode load that finds
        /// panel3 visible shrinks the form by 120.
        /// </summary>
        public override void CplForm_Load(Object sender, EventArgs e)
        {
            Int32 ACT = 0; Main.cfgGet(new Object[] { "*BUILD*", "ACT" },ref ACT);
            if (ACT == 0)
            {
                if (!panel3.Visible)
                {
                    panel3.Visible = true;
                    Height += panel3.Height;
                }
            }
            else
            {
                if (panel3.Visible)
                {
                    panel3.Visible = false;
                    Size = new Size(Width, Height - panel3.Height);
                }
            }
            FormBorderStyle = FormBorderStyle.FixedSingle;
            CenterToScreen();
            // Language, dialog stack and icon setup are skipped in the designer.
            if (!DesignMode)
            {
                initLanguage();
                setDlgStack();
                setDlgIcon();
            }
            // DlgInit runs last, after the layout and language setup.
            DlgInit();
        }
        #endregion
        
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        
        #region InitializeComponent
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label name_txt_lbl;
        private System.Windows.Forms.Label offer_txt_lbl;
        private System.Windows.Forms.Label lbl5;
        private QuavaNorSharp.Controls.cplTextBox name_tb;
        private QuavaNorSharp.Controls.cplTextBox offer_tb;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.CheckBox is_lot_chk;
        private System.Windows.Forms.CheckBox is_copy_chk;
        /// <summary>
        /// Drop-down list whose item order mirrors CPY_LST as filled by the defaults.
        /// </summary>
        private System.Windows.Forms.ComboBox name_lst_cb;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Shown only in project mode; CplForm_Load resizes the form around it.
        /// </summary>
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox gb11;
        private System.Windows.Forms.Label lbl13;
        private System.Windows.Forms.Label lbl14;
        private System.Windows.Forms.Label lbl15;
        private QuavaNorSharp.Controls.cplTextBox bar_tb;
        private QuavaNorSharp.Controls.cplTextBox panel_tb;
        private QuavaNorSharp.Controls.cplTextBox elem_tb;
        /// <summary>
        /// Shows the stored label resolved for the country chosen in country_cb.
        /// </summary>
        private QuavaNorSharp.Controls.CplLabelTextBox label_tb;
        private QuavaNorSharp.Controls.CplLabelEditButton label_edit_btn;
        private QuavaNorSharp.Controls.CplCountryComboBox country_cb;
        private System.Windows.Forms.Label label_lbl;
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildObjNewDlg));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.name_txt_lbl = new System.Windows.Forms.Label();
            this.offer_txt_lbl = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.name_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.offer_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.is_lot_chk = new System.Windows.Forms.CheckBox();
            this.is_copy_chk = new System.Windows.Forms.CheckBox();
            this.name_lst_cb = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_tb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.label_edit_btn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.country_cb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.label_lbl = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gb11 = new System.Windows.Forms.GroupBox();
            this.lbl13 = new System.Windows.Forms.Label();
            this.lbl14 = new System.Windows.Forms.Label();
            this.lbl15 = new System.Windows.Forms.Label();
            this.bar_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.panel_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.elem_tb = new QuavaNorSharp.Controls.cplTextBox();
            this.panel4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gb11.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(207, 291);
            this.panel4.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 5);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(433, 279);
            this.flowLayoutPanel1.TabIndex = 38;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.name_txt_lbl);
            this.panel1.Controls.Add(this.offer_txt_lbl);
            this.panel1.Controls.Add(this.lbl5);
            this.panel1.Controls.Add(this.name_tb);
            this.panel1.Controls.Add(this.offer_tb);
            this.panel1.Controls.Add(this.lbl7);
            this.panel1.Controls.Add(this.is_lot_chk);
            this.panel1.Controls.Add(this.is_copy_chk);
            this.panel1.Controls.Add(this.name_lst_cb);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(426, 80);
            this.panel1.TabIndex = 0;
            // 
            // name_txt_lbl
            // 
            this.name_txt_lbl.Location = new System.Drawing.Point(3, 27);
            this.name_txt_lbl.Name = "name_txt_lbl";
            this.name_txt_lbl.Size = new System.Drawing.Size(84, 27);
            this.name_txt_lbl.TabIndex = 20;
            this.name_txt_lbl.Text = "Auftrag";
            // 
            // offer_txt_lbl
            // 
            this.offer_txt_lbl.Location = new System.Drawing.Point(3, 56);
            this.offer_txt_lbl.Name = "offer_txt_lbl";
            this.offer_txt_lbl.Size = new System.Drawing.Size(84, 27);
            this.offer_txt_lbl.TabIndex = 21;
            this.offer_txt_lbl.Text = "Angebot";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point(90, 4);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(27, 13);
            this.lbl5.TabIndex = 22;
            this.lbl5.Text = "Neu";
            // 
            // name_tb
            // 
            this.name_tb.Location = new System.Drawing.Point(93, 27);
            this.name_tb.Name = "name_tb";
            this.name_tb.Size = new System.Drawing.Size(150, 20);
            this.name_tb.TabIndex = 23;
            this.name_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name_tb_Validating);
            // 
            // offer_tb
            // 
            this.offer_tb.Location = new System.Drawing.Point(93, 53);
            this.offer_tb.Name = "offer_tb";
            this.offer_tb.Size = new System.Drawing.Size(150, 20);
            this.offer_tb.TabIndex = 24;
            this.offer_tb.Validating += new System.ComponentModel.CancelEventHandler(this.offer_tb_Validating);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(249, 4);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(47, 13);
            this.lbl7.TabIndex = 25;
            this.lbl7.Text = "Vorgabe";
            // 
            // is_lot_chk
            // 
            this.is_lot_chk.AutoSize = true;
            this.is_lot_chk.Location = new System.Drawing.Point(252, 55);
            this.is_lot_chk.Name = "is_lot_chk";
            this.is_lot_chk.Size = new System.Drawing.Size(82, 17);
            this.is_lot_chk.TabIndex = 26;
            this.is_lot_chk.Text = "Teilaufträge";
            this.is_lot_chk.UseVisualStyleBackColor = true;
            this.is_lot_chk.CheckedChanged += new System.EventHandler(this.is_lot_chk_CheckedChanged);
            // 
            // is_copy_chk
            // 
            this.is_copy_chk.AutoSize = true;
            this.is_copy_chk.Location = new System.Drawing.Point(252, 28);
            this.is_copy_chk.Name = "is_copy_chk";
            this.is_copy_chk.Size = new System.Drawing.Size(15, 14);
            this.is_copy_chk.TabIndex = 27;
            this.is_copy_chk.UseVisualStyleBackColor = true;
            this.is_copy_chk.CheckedChanged += new System.EventHandler(this.is_copy_chk_CheckedChanged);
            // 
            // name_lst_cb
            // 
            this.name_lst_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.name_lst_cb.Location = new System.Drawing.Point(273, 25);
            this.name_lst_cb.Name = "name_lst_cb";
            this.name_lst_cb.Size = new System.Drawing.Size(150, 21);
            this.name_lst_cb.TabIndex = 28;
            this.name_lst_cb.SelectedIndexChanged += new System.EventHandler(this.name_lst_cb_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label_tb);
            this.panel2.Controls.Add(this.label_edit_btn);
            this.panel2.Controls.Add(this.country_cb);
            this.panel2.Controls.Add(this.label_lbl);
            this.panel2.Location = new System.Drawing.Point(3, 89);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(427, 61);
            this.panel2.TabIndex = 1;
            // 
            // label_tb
            // 
            this.label_tb.Location = new System.Drawing.Point(93, 33);
            this.label_tb.Name = "label_tb";
            this.label_tb.Size = new System.Drawing.Size(195, 20);
            this.label_tb.TabIndex = 7;
            this.label_tb.Validating += new System.ComponentModel.CancelEventHandler(this.label_tb_Validating);
            // 
            // label_edit_btn
            // 
            this.label_edit_btn.Location = new System.Drawing.Point(252, 4);
            this.label_edit_btn.Name = "label_edit_btn";
            this.label_edit_btn.Size = new System.Drawing.Size(36, 23);
            this.label_edit_btn.TabIndex = 6;
            this.label_edit_btn.Tag = "";
            this.label_edit_btn.Text = "...";
            this.label_edit_btn.UseVisualStyleBackColor = true;
            this.label_edit_btn.Click += new System.EventHandler(this.label_edit_btn_Click);
            // 
            // country_cb
            // 
            this.country_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.country_cb.FormattingEnabled = true;
            this.country_cb.Location = new System.Drawing.Point(93, 6);
            this.country_cb.Name = "country_cb";
            this.country_cb.Size = new System.Drawing.Size(150, 21);
            this.country_cb.TabIndex = 5;
            this.country_cb.Tag = "";
            this.country_cb.SelectedIndexChanged += new System.EventHandler(this.country_cb_SelectedIndexChanged);
            // 
            // label_lbl
            // 
            this.label_lbl.AutoSize = true;
            this.label_lbl.Location = new System.Drawing.Point(3, 9);
            this.label_lbl.Name = "label_lbl";
            this.label_lbl.Size = new System.Drawing.Size(69, 13);
            this.label_lbl.TabIndex = 4;
            this.label_lbl.Tag = "";
            this.label_lbl.Text = "Bezeichnung";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gb11);
            this.panel3.Location = new System.Drawing.Point(3, 156);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(427, 120);
            this.panel3.TabIndex = 2;
            // 
            // gb11
            // 
            this.gb11.Controls.Add(this.lbl13);
            this.gb11.Controls.Add(this.lbl14);
            this.gb11.Controls.Add(this.lbl15);
            this.gb11.Controls.Add(this.bar_tb);
            this.gb11.Controls.Add(this.panel_tb);
            this.gb11.Controls.Add(this.elem_tb);
            this.gb11.Location = new System.Drawing.Point(93, 3);
            this.gb11.Name = "gb11";
            this.gb11.Size = new System.Drawing.Size(330, 112);
            this.gb11.TabIndex = 21;
            this.gb11.TabStop = false;
            this.gb11.Text = "Kennung/Tag";
            // 
            // lbl13
            // 
            this.lbl13.AutoSize = true;
            this.lbl13.Location = new System.Drawing.Point(20, 23);
            this.lbl13.Name = "lbl13";
            this.lbl13.Size = new System.Drawing.Size(35, 13);
            this.lbl13.TabIndex = 0;
            this.lbl13.Text = "Stäbe";
            // 
            // lbl14
            // 
            this.lbl14.AutoSize = true;
            this.lbl14.Location = new System.Drawing.Point(20, 49);
            this.lbl14.Name = "lbl14";
            this.lbl14.Size = new System.Drawing.Size(53, 13);
            this.lbl14.TabIndex = 1;
            this.lbl14.Text = "Füllungen";
            // 
            // lbl15
            // 
            this.lbl15.AutoSize = true;
            this.lbl15.Location = new System.Drawing.Point(20, 75);
            this.lbl15.Name = "lbl15";
            this.lbl15.Size = new System.Drawing.Size(84, 13);
            this.lbl15.TabIndex = 2;
            this.lbl15.Text = "Einsatzelemente";
            // 
            // bar_tb
            // 
            this.bar_tb.Location = new System.Drawing.Point(159, 20);
            this.bar_tb.Name = "bar_tb";
            this.bar_tb.Size = new System.Drawing.Size(150, 20);
            this.bar_tb.TabIndex = 3;
            this.bar_tb.Validating += new System.ComponentModel.CancelEventHandler(this.bar_tb_Validating);
            // 
            // panel_tb
            // 
            this.panel_tb.Location = new System.Drawing.Point(159, 46);
            this.panel_tb.Name = "panel_tb";
            this.panel_tb.Size = new System.Drawing.Size(150, 20);
            this.panel_tb.TabIndex = 4;
            this.panel_tb.Validating += new System.ComponentModel.CancelEventHandler(this.panel_tb_Validating);
            // 
            // elem_tb
            // 
            this.elem_tb.Location = new System.Drawing.Point(159, 72);
            this.elem_tb.Name = "elem_tb";
            this.elem_tb.Size = new System.Drawing.Size(150, 20);
            this.elem_tb.TabIndex = 5;
            this.elem_tb.Validating += new System.ComponentModel.CancelEventHandler(this.elem_tb_Validating);
            // 
            // BuildObjNewDlg
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(444, 323);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuildObjNewDlg";
            this.Text = "Hinzufügen";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.panel4.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.gb11.ResumeLayout(false);
            this.gb11.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion

    }
}
