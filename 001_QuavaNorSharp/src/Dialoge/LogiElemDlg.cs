/*
 * Edits one element whose working data lives in the configuration branch "*LOGI_ELEM*", through
 * four tabs: properties, settings, panels and admin. Every tab has a defaults method that reads
 * that branch, fills its controls and redraws the shared preview, and an action method that
 * handles control events by a string key and writes changes back to the branch or to the object
 * database through DtaFilePointer. The defaults methods raise m_defaults_is_running while they
 * fill controls, so the change events they trigger return early from the action methods instead of
 * writing half-filled values back. The key MODE stores the active tab; DlgInit reads it to reopen
 * the same tab, and each tab change writes it again. The "logikal" and "object" actions end the
 * dialog with m_ret set to 4 or 2 for the caller to act on.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static Cpl_Net.Main;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Dialog-Klasse zur Bearbeitung von Logikal-Elementen
    /// </summary>
    public class LogiElemDlg : CplForm
    {
        /// <summary>
        /// Pixel position of the last left click on dp_img; the panel action with key "img" turns
        /// it into a drawing point and picks the nearest panel.
        /// </summary>
        Point m_ClickedPoint;

        /// <summary>
        /// Designer container for components; Dispose releases it if it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its SelectedIndexChanged handler stores the chosen tab as MODE and runs that tab's
        /// defaults.
        /// </summary>
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_main;
        private System.Windows.Forms.Button btn_logikal;
        private System.Windows.Forms.TabPage tab_setting;
        private System.Windows.Forms.TabPage tab_panel;
        private System.Windows.Forms.TabPage tab_admin;
        /// <summary>
        /// Shared preview on the left side, redrawn by image_logi from every tab; in PANEL mode a
        /// left click on it selects a panel.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage dp_img;
        private QuavaNorSharp.Controls.CplLabelTextBox tb_label;
        private QuavaNorSharp.Controls.CplLabelEditButton btn_label_edit;
        private QuavaNorSharp.Controls.CplCountryComboBox cb_country;
        private System.Windows.Forms.Label lbl12;
        private System.Windows.Forms.Button btn_preset_rem;
        private System.Windows.Forms.Button btn_preset;
        private System.Windows.Forms.Button btn_object;
        private System.Windows.Forms.Label lbl7;
        private System.Windows.Forms.Label lbl_dim;
        private System.Windows.Forms.Label lbl11;
        private System.Windows.Forms.Label lbl_serie;
        private System.Windows.Forms.Label lbl10;
        private System.Windows.Forms.Label lbl9;
        private System.Windows.Forms.Label lbl8;
        private System.Windows.Forms.Label lbl_view;
        /// <summary>
        /// Integer count field; DlgInit configures it as kInt with precision 11, and its Validating
        /// handler stores NBR.
        /// </summary>
        private QuavaNorSharp.Controls.cplTextBox tb_nbr;
        private System.Windows.Forms.Button btn_edit;
        private System.Windows.Forms.CheckBox chk_is_attach;
        /// <summary>
        /// One row per panel of the element, in the order returned by LogiElemPanelLst, so a row
        /// index also indexes panel_lst.
        /// </summary>
        private System.Windows.Forms.ListBox lb_panel_lst;
        /// <summary>
        /// Preview of the panel definition that the active panel refers to; it is hidden when no
        /// reference is found.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage dp_panel_img;
        /// <summary>
        /// Embedded settings control; it has its own defaults method and raises UpdateImage and
        /// ClearImage to drive dp_img.
        /// </summary>
        private QuavaNorSharp.Controls.AthLogiElemSettingCtrl athLogiElemSettingCtrl1;
        private QuavaNorSharp.Controls.cplTextBox tb_position;
        /// <summary>
        /// lbl_msg and pb_error form one message row under the properties, switched visible or
        /// hidden together.
        /// </summary>
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.PictureBox pb_error;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Label lot_label_lbl;
        private System.Windows.Forms.Label project_label_lbl;
        private System.Windows.Forms.Label personincharge_lbl;
        private System.Windows.Forms.Label lot_lbl;
        private System.Windows.Forms.Label offer_lbl;
        private System.Windows.Forms.Label project_lbl;
        private System.Windows.Forms.Button order_edit_btn;
        private System.Windows.Forms.Label personincharge_txt;
        private System.Windows.Forms.Label lot_txt;
        private System.Windows.Forms.Label offer_txt;
        private System.Windows.Forms.Label project_txt;
        private System.Windows.Forms.Label tag_lbl;
        private System.Windows.Forms.Label tag_txt;

        public LogiElemDlg()
        {
            // The controls are created first, and only then is m_isInitialized set, so anything
            // that checks the flag sees a finished form.
            this.InitializeComponent();

            this.m_isInitialized = true;

            // Lets the settings control request preview redraws through its UpdateImage event.
            athLogiElemSettingCtrl1.do_image = true;
        }

        /// <summary>
        /// Standard-Funktion zum Initialisieren des Dialogs
        /// </summary>
        public override void DlgInit()
        {
            // Form Bezeichnung
            setFormText("ATH_LOGI_022", "Logikal-Element");

            // Definieren, wohin der Hilfe-Button verzweigen soll
            m_helpTopic = "~_LOGI_ELEM_EDIT";

            m_bez = "LOGI_ELEM_EDIT";

            // Definition der Resourcen
            setRscMAP();

            // One edit-property object serves both text boxes, and the second block only changes
            // type, flag and prec, so tb_nbr also gets the format and millimetre base unit set for
            // the position field.
            cplEditProp ep = new cplEditProp();
            // Position
            {
                // The position box uses the current user number format, with millimetres as the
                // base unit.
                ep.format = (lFormat)getFormat();
                ep.baseUnits = lUnit.kMillimeter;
                ep.flag = 1;
                tb_position.setEditFlags(ep);
            }
            // Nbr
            {
                ep.type = cplTextBox.type.kInt;
                // Bits 0, 1 and 2 combine to the flag value 7 for the count field.
                ep.flag = 1 << 0 | 1 << 1 | 1 << 2;
                ep.prec = 11;
                tb_nbr.setEditFlags(ep);
            }

            // Zugangspunkte vorbereiten
            string mode = "";
            // MODE comes from the previous session of this dialog, since the tab actions store it;
            // an empty or unknown value falls through to the last branch.
            cfgGet(new object[] { "*LOGI_ELEM*", "MODE" }, ref mode);
            if (mode == "MAIN")
            {
                // Setting SelectedTab to a different tab can raise TabCtrl_SelectedIndexChanged,
                // which stores MODE and runs the same defaults again.
                TabCtrl.SelectedTab = tab_main;
                ath_logi_elem_defaults();
            }
            else if (mode == "SETTING")
            {
                TabCtrl.SelectedTab = tab_setting;
                athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
            }
            else if (mode == "PANEL")
            {
                TabCtrl.SelectedTab = tab_panel;
                ath_logi_elem_panel_defaults();
            }
            else if (mode == "ADMIN")
            {
                TabCtrl.SelectedTab = tab_admin;
                ath_logi_elem_admin_defaults();
            }
            else
            {
                // With no known mode, MAIN is stored and the properties tab, which the designer
                // selects at index 0, is filled.
                cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "MAIN");
                ath_logi_elem_defaults();
            }
        }

        #region Resourcen

        /// <summary>
        /// Resourcen Image (oft Sinnbilder auf Buttons)
        /// </summary>
        private void setRscMAP()
        {
            // Each entry links a control name to a message key and a German fallback text;
            // upd("RSC", Controls) applies them all at the end.
            RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_main.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_LOGI_088", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(lbl9.Name, "ATH_LOGI_057", "Anzahl"));
            RSC_MAP.Add(new CtrlResourceItem(this.tag_txt.Name, "ATH_FRONT_CS_020", "Kennung/Tag"));
            RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_LOGI_089", "Serie"));
            RSC_MAP.Add(new CtrlResourceItem(lbl11.Name, "ATH_LOGI_090", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(lbl12.Name, "ATH_LOGI_060", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_LOGI_141", "Projekt"));
            RSC_MAP.Add(new CtrlResourceItem(this.project_txt.Name, "ATH_OBJ_113", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(this.offer_txt.Name, "ATH_LOGI_109", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(this.lot_txt.Name, "ATH_LOGI_110", "Teilauftrag/Los"));
            RSC_MAP.Add(new CtrlResourceItem(this.personincharge_txt.Name, "ATH_LOGI_144", "Sachbearbeiter"));

            RSC_MAP.Add(new CtrlResourceItem(this.order_edit_btn.Name, "ATH_LOGI_141\\...", "Projekt..."));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_logikal.Name, "ATH_LOGI_027\\...", "Logikal..."));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));

            // The settings control is reached through composed names with the prefix
            // "AthLogiElemSettingCtrl_" and the inner control name, not through this form's own
            // fields.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb3", "ATH_LOGI_025", "Erzeugen"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_2D", "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_3D", "ATH_DCL_ST3D_176", "Volumenkörper"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb4", "ATH_LOGI_041", "Darstellen"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_symbol", "ATH_LOGI_026", "Symbol"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb5", "ATH_LOGI_114", "Bemaßung"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_dim", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl1", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl2", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl3", "ATH_LOGI_129", "Layer"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb6", "ATH_LOGI_115", "Beschriftung"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_elem_label", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_panel_label", "ATH_LOGI_116", "Einsätze"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_bar_label", "ATH_CS_LOGI_001", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl4", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl5", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl6", "ATH_LOGI_129", "Layer"));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_panel.Name, "ATH_LOGI_038", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(this.chk_is_attach.Name, "ATH_LOGI_039", "ATHENA- Füllung"));

            RSC_MAP.Add(new CtrlResourceItem(this.tab_admin.Name, "ATH_LOGI_037", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_object.Name, "ATH_LOGI_113\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_preset.Name, "ATH_LOGI_040", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(this.btn_preset_rem.Name, "ATH_LOGI_112", "Vorgabe entfernen"));

            // gesammelt besetzten...
            upd("RSC", this.Controls);
        }

        #endregion

        #region Events

        /// <summary>
        /// Maps the selected page to a key for ath_logi_elem_action0; a page not listed here does
        /// nothing.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabCtrl.SelectedTab == tab_main)
            {
                ath_logi_elem_action0("main");
            }
            else if (TabCtrl.SelectedTab == tab_setting)
            {
                ath_logi_elem_action0("setting");
            }
            else if (TabCtrl.SelectedTab == tab_panel)
            {
                ath_logi_elem_action0("panel");
            }
            else if (TabCtrl.SelectedTab == tab_admin)
            {
                ath_logi_elem_action0("admin");
            }
        }

        /// <summary>
        /// Only a left click counts. The point is always stored, but it is used only when MODE is
        /// PANEL, so clicks on the preview in other tabs have no effect.
        /// </summary>
        private void dp_img_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_ClickedPoint = new Point(e.X, e.Y);
                string mode = "";
                // MODE is read from the configuration and not from TabCtrl, so the stored mode
                // decides whether a click selects a panel.
                cfgGet(new object[] { "*LOGI_ELEM*", "MODE" }, ref mode);
                if (mode == "PANEL")
                {
                    ath_logi_elem_panel_action("img");
                }
            }
        }

        #endregion


        #region Events MAIN

        /// <summary>
        /// Validating fires whenever focus leaves the box, and the Modified check skips the action
        /// when the user has not typed anything.
        /// </summary>
        private void tb_position_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_action("position");
        }

        private void tb_nbr_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_action("nbr");
        }

        /// <summary>
        /// This also fires when ath_logi_elem_defaults calls selectCountry, but then the action
        /// returns early because m_defaults_is_running is set.
        /// </summary>
        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_action("country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            ath_logi_elem_action("label_edit");
        }

        private void tb_label_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) ath_logi_elem_action("label");
        }

        private void order_edit_btn_Click(object sender, EventArgs e)
        {
            ath_logi_elem_action("order_edit");
        }

        private void btn_logikal_Click(object sender, EventArgs e)
        {
            ath_logi_elem_action("logikal");
        }


        #endregion

        #region Events PANEL

        /// <summary>
        /// Also raised while ath_logi_elem_panel_defaults refills and selects the list; the action
        /// ignores those calls through m_defaults_is_running.
        /// </summary>
        private void lb_panel_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_panel_action("panel_lst");
        }

        /// <summary>
        /// Setting Checked in ath_logi_elem_panel_defaults raises this too, and the
        /// running-defaults guard stops it from attaching or detaching a panel.
        /// </summary>
        private void chk_is_attach_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_panel_action("is_attach");
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            ath_logi_elem_panel_action("edit");
        }


        #endregion

        #region Events ADMIN

        /// <summary>
        /// The admin actions depend on the configuration and the stored preset file, not on which
        /// element is active in the drawing.
        /// </summary>
        private void btn_object_Click(object sender, EventArgs e)
        {
            ath_logi_elem_admin_action("object");
        }

        private void btn_preset_Click(object sender, EventArgs e)
        {
            ath_logi_elem_admin_action("preset");
        }

        private void btn_preset_rem_Click(object sender, EventArgs e)
        {
            ath_logi_elem_admin_action("preset_rem");
        }


        #endregion

        #region Action

        /// <summary>
        /// Function Call bei Wechsel des Reiters
        /// </summary>
        private void ath_logi_elem_action0(string key)
        {
            // A missing "*LOGI_ELEM*" branch is replaced by an empty DataItem, so the reads below
            // get their defaults instead of failing.
            DataItem parm = cfgGet("*LOGI_ELEM*");
            if (parm == null) parm = new DataItem();

            // Konfigurationsdaten kennen
            string mode = "";
            parm.get("MODE", ref mode);

            // Originalstab, 3D oder 2D
            Ename orig = new Ename();
            parm.get("ORIG", ref orig);

            // Each branch first stores MODE, so the next DlgInit reopens this tab, and then fills
            // that tab's controls. An unknown key changes nothing.
            if (key == "main")
            {
                cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "MAIN");
                ath_logi_elem_defaults();
            }
            else if (key == "setting")
            {
                cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "SETTING");
                athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
            }
            else if (key == "panel")
            {
                cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "PANEL");
                ath_logi_elem_panel_defaults();
            }
            else if (key == "admin")
            {
                cfgSet(new object[] { "*LOGI_ELEM*", "MODE" }, "ADMIN");
                ath_logi_elem_admin_defaults();
            }
        }


        /// <summary>
        /// Function Call
        /// </summary>
        private void ath_logi_elem_action(string key)
        {
            // Filling the controls raises change events, and this guard stops those events from
            // writing values back while defaults are still running.
            if (m_defaults_is_running) return;

            DataItem parm = cfgGet("*LOGI_ELEM*");
            if (parm == null) parm = new DataItem();

            // Label
            string label = "";
            parm.get("LABEL", ref label);

            // Country
            string country = "";
            parm.get("COUNTRY", ref country);

            // Anzahl
            int nbr = 1;
            // Falls back to 1 when NBR is not stored, and the nbr branch compares against it to
            // see whether the count changed.
            parm.get("NBR", ref nbr);

            // ggf. Los
            string cpart = "";
            parm.get("CPART", ref cpart);

            // BUILD
            Ename build = new Ename();
            parm.get("BUILD", ref build);
            // The build, its project and its lot are opened in read-write mode for every key, and
            // they are closed together at the end of the method.
            DtaFilePointer fp_build = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, build, null);

            // Project
            Ename build_ = buildObjProject(build);
            DtaFilePointer fp_project = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, build_, null);

            // Lot
            Ename part_ = buildObjLot(build);
            DtaFilePointer fp_lot = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, part_, null);

            // Position
            string cpos = "";
            cfgGet(new object[] { "*LOGI_ELEM*", "CPOS" }, ref cpos);

            // ORIG 2D oder 3D
            Ename orig = new Ename();
            bool do_img = false;
            // ORIG is optional. Only when it is stored is fp_orig opened as a part, and the final
            // cleanup closes it only in that case.
            if (cfgGet(new object[] { "*LOGI_ELEM*", "ORIG" }, ref orig))
                do_img = true;
            DtaFilePointer fp_orig = new DtaFilePointer();
            if (do_img)
                fp_orig = DtaFilePointer.open(DtaType.kOBJ_PART, DtaFilePointer.kReadWrite, orig, null);


            // Renames the element's position number so that no other position in the same build
            // has the same name, then writes the name into the element and into the build's
            // ELEVATION entry.
            if (key == "position")
            {
                //
                // ELEVATION --------------------------------------
                //
                DtaFilePointer parent = fp_build;

                // Position des Original-Inserts
                int orig_position = -1;

                // DtaPath
                DataItem keyELEVATION = null;
                DataKey dkey = new DataKey();
                dkey.set("ELEVATION");
                // The ELEVATION subtree of the build holds one integer-keyed entry per position,
                // each with a NAME and an INSERT list.
                if (parent != null) keyELEVATION = parent.get(dkey);

                // Alle Positionsnummern
                object[] posNbrLst = new object[0];
                if (keyELEVATION != null) keyELEVATION.getKeyList(ref posNbrLst);
                // Empty keys are removed so that the casts to int in the loop below only see real
                // position keys.
                posNbrLst = QuavaNorSharp.Basics.CplArray.Remove(posNbrLst, "");

                // Herausfinden welche Positionsnummer zum Insert gehört
                for (int i = 0; i < posNbrLst.Length; i++)
                {
                    Ename[] posInserts = new Ename[0];
                    if (parent.get(new object[] { "ELEVATION", (int)posNbrLst[i], "INSERT" }, ref posInserts) && QuavaNorSharp.Basics.CplArray.Contains(posInserts, orig))
                    {
                        // Records the loop index of the entry whose INSERT list contains orig; if
                        // several entries match, the last one wins, and -1 means no entry was
                        // found.
                        orig_position = i;
                    }
                }

                // Maps each ELEVATION key to its NAME, which gives the set of names that the new
                // position must not collide with.
                CplMap_Unsorted<int, string> posNbrs = ath_logi_object_positions(parent);
                // Takes the element's own entry out of the set, so keeping its current name is not
                // counted as a collision with itself.
                if (orig_position != -1) posNbrs.Remove(orig_position); // Aktuelle Position draussen lassen!!!

                string sel = tb_position.Text.Trim();
                // A step of 0 runs the text through strIncrement without advancing it, before the
                // empty check and the collision loop.
                strIncrement(ref sel, 0);
                // An emptied box means the stored CPOS is kept as the starting value.
                sel = (sel.Length == 0) ? cpos : sel; // Wurde Position nicht gesetzt?
                string[] tmp = posNbrs.Values;
                // Advances sel one step at a time with strIncrement until the name no longer
                // occurs among the other positions, so the name that is stored is always free.
                while (QuavaNorSharp.Basics.CplArray.Contains(tmp, sel))
                {
                    strIncrement(ref sel, 1);
                }

                // When the free name equals the stored CPOS, only the box is reset to it, and
                // nothing is written.
                if (cpos == sel) // keine Aenderung
                {
                    tb_position.Text = cpos;
                }
                else
                {
                    tb_position.Text = sel;

                    // In CFG festhalten
                    cfgSet(new object[] { "*LOGI_ELEM*", "CPOS" }, sel);

                    // Object IN ORIGIN korrigieren
                    DtaFilePointer fp_obj = DtaFilePointer.open(DtaType.kOBJ_COMPONENT, DtaFilePointer.kReadWrite, orig, null);
                    fp_obj.set("CPOS", sel);
                    DtaFilePointer.close(ref fp_obj);

                    // ggf. Object ORIGINS in BUILDING korrigieren...
                    if (orig_position != -1)
                    {
                        parent.lobjSet(new object[] { "ELEVATION", orig_position, "NAME" }, sel);
                    }
                }
            }
            else if (key == "nbr")
            {
                int old_nbr = nbr;
                // getVal parses the box into nbr and setVal writes it back in normalised form. If
                // parsing fails, nbr keeps the stored count, since getVal takes it by ref.
                tb_nbr.getVal(ref nbr);
                tb_nbr.setVal(nbr);
                cfgSet(new object[] { "*LOGI_ELEM*", "NBR" }, nbr);

                // A changed count reruns the defaults, which recompute the total shown for all
                // objects sharing the same tag.
                if (nbr != old_nbr)
                {
                    ath_logi_elem_defaults();
                }
            }
            else if (key == "country")
            {
                // The stored COUNTRY and LABEL change only if the code actually differs, which
                // also skips selection events that pick the same country again.
                string new_country_code = cb_country.getCountryCode(cb_country.SelectedIndex);

                if (new_country_code != country)
                {
                    cfgSet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, new_country_code);

                    // The displayed text is the label looked up for the new country; the label key
                    // itself stays unchanged.
                    tb_label.Text = bezGet(label, new_country_code);
                }
            }
            else if (key == "label_edit")
            {
                // An empty result from the edit button is taken as "nothing chosen" and leaves
                // LABEL and the text box unchanged.
                string new_label = btn_label_edit.Clicked(label, country);
                if (new_label.Length > 0)
                {
                    cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, new_label);

                    tb_label.Text = bezGet(new_label, country);
                }
            }
            else if (key == "label")
            {
                // Validate turns the typed text into the label value, passed by ref, for the
                // current country, and that value is stored as LABEL.
                tb_label.Validate(ref label, country);
                cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label);
            }
            else if (key == "order_edit")
            {
                // Lets the user pick a project or lot; a null result means cancel, and both flags
                // below then stay false, so nothing changes.
                Ename new_build = Ath_Net.LspDlg.buildSelectMenu();
                DtaFilePointer fp_new_build = new DtaFilePointer();
                if (new_build != null)
                    fp_new_build = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, new_build, null);

                // is_new_build covers an element that had no lot before. is_new_build_project
                // covers a choice whose e0/e1 pair differs from the current lot. The && order
                // means part_ is only dereferenced when it is not null.
                bool is_new_build = (new_build != null && part_ == null);
                bool is_new_build_project = (!is_new_build && (new_build != null && (new_build.e0 != part_.e0 || new_build.e1 != part_.e1)));

                if (is_new_build || is_new_build_project)
                {
                    // Es wurde ein neuer Auftrag ausgewählt oder das Element zu aktuellen Auftrag auf Equal gestellt

                    string eq = "";
                    // The TYPE under the build's root key decides between the EQUAL branch, which
                    // re-links the existing build, and the PART branch, which attaches the element
                    // to the chosen build.
                    fp_build.lobjGet(new object[] { "", "TYPE" }, ref eq);

                    if ("EQUAL" == eq)
                    {
                        // EQUAL
                        // --------------

                        // die BUILD des origin element patchen
                        Ename build2 = new Ename();
                        // Moves this build from the EL list of its current parent to the front of
                        // the EL list of the chosen build, so exactly one parent lists it
                        // afterwards.
                        fp_build.get("BUILD", ref build2);
                        Ename[] elems2 = new Ename[0];
                        DtaFilePointer fp_build2 = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, build2, null);
                        fp_build2.get("EL", ref elems2);
                        elems2 = QuavaNorSharp.Basics.CplArray.Remove(elems2, build);
                        fp_build2.lobjSet("EL", elems2);
                        elems2 = new Ename[0];
                        fp_new_build.get("EL", ref elems2);
                        elems2 = QuavaNorSharp.Basics.CplArray.InsertAt(elems2, 0, build);
                        fp_new_build.lobjSet("EL", elems2);

                        // Die Build im origin element patchen
                        fp_build.lobjSet("BUILD", new_build);

                        // Neue Position des EQUAL element
                        Ename new_build_project = buildObjProject(new_build);
                        DtaFilePointer fp_new_build_project = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, new_build_project, null);
                        {
                            string[] pos = new string[0];
                            if (new_build_project != null)
                            {
                                buildPositions(ref pos, new_build_project);
                            }
                            // Advances cpos with strIncrement until it is not among the positions
                            // of the new project, so the element gets a free position there.
                            while (QuavaNorSharp.Basics.CplArray.Contains(pos, cpos))
                            {
                                strIncrement(ref cpos, 1);
                            }
                        }

                        // Name des Auftrags, aus Datenbank
                        string com2 = "";
                        // The project name and offer are copied only when the database has them,
                        // so keys already in parm are otherwise kept.
                        if (fp_new_build_project.lobjGet("NAME", ref com2))
                        {
                            parm.set("NAME", com2);
                        }

                        // Angebot des Auftrags, aus Datenbank
                        string offer2 = "";
                        if (fp_new_build_project.lobjGet("OFFER", ref offer2))
                        {
                            parm.set("COFFER", offer2);
                        }

                        // Teilauftrag und PART ------------------

                        if (new_build_project.e0 == new_build.e0 && new_build_project.e1 == new_build.e1)
                        {
                            // Es wird auf einen Teilauftrag verzichtet. Dann wird die PART mit dem eindeutigen Projektschlüssel
                            // aufgefüllt, was auch immer sein mag (Projekt erhält das gleiche wie zuvor).
                            // Gleichzeitig wird CPART auf "" gesetzt.
                            parm.set("CPART", "");
                        }
                        else
                        {
                            // Teilauftrag wurde gewählt angegeben
                            string part2 = "";
                            if (fp_new_build.lobjGet("NAME", ref part2))
                            {
                                parm.set("CPART", part2);
                            }
                        }

                        // BUILD ------------------
                        parm.set("BUILD", build);
                        parm.set("CPOS", cpos);

                        DtaFilePointer.close(ref fp_new_build_project);
                    }
                    else
                    {
                        // PART
                        // -----------------

                        // Ursprünglisches Projekt erkennen
                        Ename build_new_project = buildObjProject(new_build);

                        DtaFilePointer fp_new_project = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, build_new_project, null);

                        // Name des projekt, unter Datenbank-Zugriff zu erhalten
                        string comNew = "";
                        if (fp_new_project.lobjGet("NAME", ref comNew))
                        {
                            parm.set("CCOM", comNew);
                        }

                        // Angebot des project, unter Datenbank-Zugriff zu erhalten
                        string offerNew = "";
                        if (fp_new_project.lobjGet("OFFER", ref offerNew))
                        {
                            parm.set("COFFER", offerNew);
                        }

                        // Teilauftrag und PART ------------------

                        if (build_new_project.e0 == new_build.e0 && build_new_project.e1 == new_build.e1)
                        {
                            // Es wird auf einen Teilauftrag verzichtet. Dann wird die PART mit dem eindeutigen Projektschlüssel
                            // aufgefüllt, was auch immer sein mag (Projekt erhält das gleiche wie zuvor).
                            // Gleichzeitig wird CPART auf "" gesetzt.
                            parm.set("CPART", "");
                        }
                        else
                        {
                            // Teilauftrag wurde gewählt angegeben
                            string part = "";
                            if (fp_new_build.lobjGet("NAME", ref part))
                            {
                                parm.set("CPART", part);
                            }
                        }

                        parm.set("BUILD", new_build);

                        // CPOS erhält nächstmögliche Stückzahl
                        string[] pos = new string[0];
                        if (build_new_project != null) buildPositions(ref pos, build_new_project);
                        // Same free-position search as in the EQUAL branch, but against the
                        // positions of the project derived from new_build.
                        while (QuavaNorSharp.Basics.CplArray.Contains(pos, cpos))
                        {
                            strIncrement(ref cpos, 1);
                        }
                        parm.set("CPOS", cpos);

                        // Attaches the original element to the chosen build under the free
                        // position, after parm already holds the new BUILD and CPOS.
                        buildObjAttach(orig, new_build, cpos);

                        DtaFilePointer.close(ref fp_new_project);
                    }

                    // Update muss sein
                    cfgSet("*LOGI_ELEM*", parm);
                    ath_logi_elem_defaults();
                }
            }
            else if (key == "logikal")
            {
                // Return code 4 tells the caller to go on to the Logikal step after the dialog
                // closes; the pointers below are still closed.
                m_ret = 4;
                Close();
            }

            // The lot, project and build are opened for every key and closed here; fp_orig only
            // when ORIG existed.
            DtaFilePointer.close(ref fp_lot);
            DtaFilePointer.close(ref fp_project);
            DtaFilePointer.close(ref fp_build);
            if (do_img)
                DtaFilePointer.close(ref fp_orig);
        }


        /// <summary>
        /// _Allgemeine Erstbesetzung der Controls
        /// </summary>
        private void ath_logi_elem_defaults()
        {
            // Set before any control is filled, so the change events raised below return early
            // from the action methods; it is cleared at the very end.
            m_defaults_is_running = true;

            Object[] vals = new Object[0];

            DataItem parm = cfgGet("*LOGI_ELEM*");
            if (parm == null) parm = new DataItem();
            int view = 0;
            parm.get("VIEW", ref view);
            bool solid = false;
            parm.get("SOLID", ref solid);
            double elevation = 0.0;
            parm.get("DE", ref elevation);
            bool is_var = false;
            parm.get("IS_VAR", ref is_var);
            Ename orig = new Ename();
            // Whether ORIG is stored decides if a preview is drawn at the end.
            bool do_image = parm.get("ORIG", ref orig);
            VertexArray vx = new VertexArray();
            parm.get("OUTL", ref vx);

            // Abmaße im User-Format holen
            double acad_unit_scale = 1.0;
            lUnit cms_unit = acadUnitGet();
            // The outline extents are stored in millimetres and converted to the current drawing
            // unit before they are shown and stored as X and Y.
            Main.acad_unit_cv(ref acad_unit_scale, lUnit.kMillimeter, cms_unit);
            // X und Y auslesen
            double x = Main.gVlExtmaxX(vx);
            x *= acad_unit_scale;
            double y = Main.gVlExtmaxY(vx);
            y *= acad_unit_scale;

            // Position
            string cpos = "";
            parm.get("CPOS", ref cpos);
            // Profilsystem
            string prod = "";
            parm.get("PROD", ref prod);
            string sys = "";
            parm.get("SYS", ref sys);
            // Country
            string country = "";
            parm.get("COUNTRY", ref country);
            // The element's own COUNTRY wins; only an empty value falls back to the global
            // "_COUNTRY" setting.
            if (country.Length == 0) cfgGet("_COUNTRY", ref country);
            // Label
            string label = "";
            parm.get("LABEL", ref label);
            // Geometrietyp
            int geom = cpl.g_vl_geom(vx);

            // BUILD
            Ename build = new Ename();
            bool hasBuilding = parm.get("BUILD", ref build);
            DtaFilePointer fp_build = new DtaFilePointer();
            if (hasBuilding)
            {
                fp_build = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, build, null);
            }

            // Projekt
            Ename build_ = buildObjProject(build);
            DtaFilePointer fp_project = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, build_, null);

            // Auftragsteil oder Los
            Ename part_ = buildObjLot(build);
            DtaFilePointer fp_lot = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, part_, null);

            // Tag des ORIG
            // -----------------------------------------------------
            string tag = "";
            // The tag is built from the TAG entries of orig in key order, each followed by a
            // space; entries "A" and "B" give "A B " with a trailing space, and that exact string
            // is also the lookup key below.
            DtaFilePointer fp_orig = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, orig, null);
            vals = new Object[0];
            if (fp_orig != null && fp_orig.get("TAG") != null)
            {
                // Anzahl der gesetzten Ebenen
                fp_orig.get("TAG").getKeyList(ref vals);
            }
            // When orig has no TAG subtree, vals stays empty, so this loop does not touch fp_orig.
            foreach (int k in vals)
            {
                string t = "";
                if (fp_orig.get(new object[] { "TAG", k }, ref t))
                    tag += t + " ";
            }

            // Default-Zaehler
            int nbr = 1;
            parm.get("NBR", ref nbr);
            // Default-Index = -1
            int idx = -1;

            // Stück-Okunm beruecksichtigen
            {
                Ename[] myBuildLst = new Ename[0];
                // The build map of the project lists every object that carries this tag. More than
                // one entry means the tag is shared, and the message row then shows their count
                // and the combined quantity.
                cfgGet(new object[] { "*BUILD_MAP*", build_, "TAG", "ELEM", tag }, ref myBuildLst);
                if (1 < myBuildLst.Length)
                {
                    int myNr = nbr;
                    // The element itself is removed from the list and counted through nbr instead.
                    // With nbr 2 and two other objects whose NBR is 3 and 1, myNr is 6 and the
                    // text ends in ":6" after "2 Objekte".
                    myBuildLst = QuavaNorSharp.Basics.CplArray.Remove(myBuildLst, orig);
                    int lng = myBuildLst.Length;
                    for (int i = 0; i < lng; i++)
                    {
                        DtaFilePointer fpObj = DtaFilePointer.open(DtaType.kOBJ_COMPONENT, DtaFilePointer.kReadWrite, myBuildLst[i], null);
                        object myVal = 1;
                        // An object without NBR counts as 1 because myVal starts at 1.
                        fpObj.get("NBR", ref myVal);
                        DtaFilePointer.close(ref fpObj);
                        myNr += (int)myVal;
                    }

                    pb_error.Visible = lbl_msg.Visible = true;
                    lbl_msg.Text = tag + ": " +
                    myBuildLst.Length + " " + msgGet("ATH_LOGI_156", "Objekte") + " - " + msgGet("ATH_LOGI_157", "Anzahl gesamt") + ":" + myNr;
                }
                else
                {
                    pb_error.Visible = lbl_msg.Visible = false;
                }
            }

            btn_logikal.Enabled = do_image;
            pb_error.Visible = lbl_msg.Visible = true;
            lbl_msg.Text = msgGet("ATH_LOGI_CS_002", "Veraltetes Element, editieren nicht mehr möglich!");
            btn_logikal.Enabled = false;

            // Einige Daten im CFG
            cfgSet(new object[] { "*LOGI_ELEM*", "COUNTRY" }, country);
            cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, label);
            cfgSet(new object[] { "*LOGI_ELEM*", "X" }, x);
            cfgSet(new object[] { "*LOGI_ELEM*", "Y" }, y);
            cfgSet(new object[] { "*LOGI_ELEM*", "NBR" }, nbr);
            // IDX stays -1 here, so null is stored and the key is cleared.
            cfgSet(new object[] { "*LOGI_ELEM*", "IDX" }, (idx != -1) ? (object)idx : null);

            // COUNTRY
            cb_country.selectCountry(country);
            // LABEL
            tb_label.Text = bezGet(label, country);

            // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
            // Ansicht (AUSSEN so false), solid
            if (solid)
            {
                lbl_view.Text = msgGet("ATH_DCL_ST3D_176", "Volumenkoerper");
            }
            else if (view == 0)
            {
                lbl_view.Text = msgGet("ATH_MAT009", "Innenansicht");
            }
            else
            {
                lbl_view.Text = msgGet("ATH_LOGI_024", "Aussenansicht");
            }
            // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
            // Position
            tb_position.Text = cpos;
            // Serie
            lbl_serie.Text = (prod + " " + sys).Trim();
            // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
            // Abmaße
            string xs = "";
            Methods.LabelFormatVal(ref xs, x, "kFloat", 1, (lFormat)getFormat(), false);
            string ys = "";
            Methods.LabelFormatVal(ref ys, y, "kFloat", 1, (lFormat)getFormat(), false);
            // For non-zero geometry types the size is put in brackets: values formatted as 1200
            // and 800 show as "1200 x 800" for type 0, and as "(1200 x 800)" otherwise.
            string lbl_dim_text = (geom == 0) ? "" : "(";
            lbl_dim_text = lbl_dim_text + xs + " x " + ys;
            lbl_dim_text += (geom == 0) ? "" : ")";
            lbl_dim.Text = lbl_dim_text;
            // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
            // ggf. Text zum Auftrag und 'Leot'
            string offer = "";
            fp_project.lobjGet("OFFER", ref offer);

            // Sachbearbeiter
            string pic = "";
            // The person in charge is read from the lot, while name, label and offer come from the
            // project.
            buildDataGet(part_, "PERSONINCHARGE", ref pic);
            personincharge_lbl.Text = pic;

            // project
            string com = "";
            fp_project.lobjGet("NAME", ref com);
            project_lbl.Text = com;

            // project Label
            label = "";
            fp_project.lobjGet("LABEL", ref label);
            // The project label is resolved with the country argument "-1", unlike the element
            // label, which uses the selected country.
            project_label_lbl.Text = bezGet(label, "-1");

            // Teilauftrag / Los
            if (build_ != null && build_.Equals(build))
            {
                lot_txt.Visible = false;
                lot_lbl.Visible = false;
                lot_label_lbl.Visible = false;
            }
            else
            {
                lot_txt.Visible = true;
                lot_lbl.Visible = true;
                lot_label_lbl.Visible = true;

                lot_txt.Text = msgGet("ATH_LOGI_110", "Teilauftrag/Los");

                string part = "";
                // In the lot case the build itself is the lot, so its NAME and LABEL fill the lot
                // rows.
                fp_build.lobjGet("NAME", ref part);
                lot_lbl.Text = part;

                label = "";
                fp_build.lobjGet("LABEL", ref label);
                lot_label_lbl.Text = bezGet(label);
            }

            // Angebot
            if (offer.Length > 0)
            {
                offer_txt.Visible = true;
                offer_lbl.Visible = true;

                offer_txt.Text = msgGet("ATH_LOGI_109", "Angebot");
                offer_lbl.Text = offer;
            }
            else
            {
                offer_txt.Visible = false;
                offer_lbl.Visible = false;
                offer_txt.Text = "";
                offer_lbl.Text = "";
            }

            // Sachbearbeiter
            if (pic != "")
            {
                personincharge_txt.Text = msgGet("ATH_LOGI_144", "Sachbearbeiter");
                personincharge_lbl.Text = pic;
            }
            else
            {
                personincharge_txt.Text = "";
                personincharge_lbl.Text = "";
            }
            tag_lbl.Text = tag;
            // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
            // Anzahl 
            tb_nbr.setVal(nbr);

            //===================================
            // Image
            //===================================
            if (do_image)
            {
                // The preview gets a copy of parm with MTX cleared, so the element is drawn
                // without its placement matrix and the stored parm is unchanged.
                DataItem mual = new DataItem(parm);
                mual.set("MTX", null);
                image_logi(orig, mual);
            }
            else
            {
                dp_img.Enabled = false;
            }

            // AUFRAEUMEN
            DtaFilePointer.close(ref fp_build);
            DtaFilePointer.close(ref fp_project);
            DtaFilePointer.close(ref fp_lot);
            DtaFilePointer.close(ref fp_orig);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Action Reiter Paneel
        /// </summary>
        private void ath_logi_elem_panel_action(string key)
        {
            // Same re-entry guard as the properties action; list, checkbox and image events raised
            // by the panel defaults are ignored.
            if (m_defaults_is_running) return;

            DataItem parm = cfgGet("*LOGI_ELEM*");
            if (parm == null) parm = new DataItem();

            Ename orig = new Ename();
            parm.get("ORIG", ref orig);

            // Lists the panels of the original element; the list box rows follow this order.
            Ename[] panel_lst = Ath_Net.LspFcn.LogiElemPanelLst(orig);

            bool hasActPanel = false;
            Ename act_panel = new Ename();
            // hasActPanel is true only when ACT_PANEL is stored. The fallback below replaces the
            // panel but does not set the flag, unlike the same block in the panel defaults.
            if (parm.get("ACT_PANEL", ref act_panel))
            {
                hasActPanel = true;
            }

            // When the stored panel is not in the current list but panels exist, the first one
            // becomes active.
            if (!QuavaNorSharp.Basics.CplArray.Contains(panel_lst, act_panel) && panel_lst != null && panel_lst.Length != 0)
            {
                // Nicht vorhanden, aber panels gibt es wohl
                act_panel = new Ename();
                act_panel = panel_lst[0];
            }

            // Hat panel ein Bezug bzw. ist es verfuegbar...

            // ... in der Objektverwaltung?
            bool is_dict = false; // Bezug in Standard-DICTIONARY dieser Zeichnung vorhanden
            bool is_attached = false; // Bezug in Datenbank der Zeichnung vorhanden
            string panelName = "";
            Ename att_sec = new Ename();
            if (hasActPanel)
            {
                DtaFilePointer fp_sec = new DtaFilePointer();
                fp_sec = DtaFilePointer.open(DtaType.kOBJ_COMPONENT, DtaFilePointer.kReadWrite, act_panel, null);
                // A string NAME on the component marks a reference to a panel definition by name,
                // and an Ename NAME marks a panel attached directly; both are read from the same
                // key.
                if (fp_sec.lobjGet("NAME", ref panelName))
                {
                    is_dict = true;
                }
                if (fp_sec.get("NAME", ref att_sec))
                {
                    is_attached = true;
                }
                DtaFilePointer.close(ref fp_sec);
            }
            // The direct attachment wins. Otherwise the panel is looked up by name in the
            // drawing's "ATH_PANEL" dictionary, and if it is not there, targetSec stays empty.
            Ename targetSec = new Ename();
            if (is_attached)
            {
                // Attached
                targetSec = att_sec; // Ctrl
            }
            else
            {
                // Datenbank
                if (is_dict && QuavaNorSharp.Basics.CplArray.Contains(Main.dictDir("ATH_PANEL"), panelName))
                {
                    // DWG-Datenbank NOD
                    targetSec = Main.dictObj(new string[] { "ATH_PANEL", panelName });
                }
            }

            if (key == "img")
            {
                // Anklicken aus dem Panel img
                Point3d pos = dp_img.GetPoint(m_ClickedPoint);
                Ename act_panel2 = ath_logi_elem_panel_search(panel_lst, pos);
                if (act_panel.Equals(act_panel2)) return;

                cfgSet(new object[] { "*LOGI_ELEM*", "ACT_PANEL" }, act_panel2);
                ath_logi_elem_panel_defaults();
            }
            else if (key == "panel_lst")
            {
                // Aus Auswahlliste
                int idx = lb_panel_lst.SelectedIndex;
                // The row index maps directly onto panel_lst, because the defaults fill the list
                // in the same order.
                Ename act_panel2 = panel_lst[idx];
                if (act_panel.Equals(act_panel2)) return;
                cfgSet(new object[] { "*LOGI_ELEM*", "ACT_PANEL" }, act_panel2);
                ath_logi_elem_panel_defaults();
            }
            else if (key == "is_attach")
            {
                // The checkbox has already changed when this runs, so unchecked means the user is
                // detaching a panel and checked means attaching one.
                if (!chk_is_attach.Checked)
                {
                    // Von attach auf !attach
                    // --------------------------
                    DtaFilePointer fp_stab = DtaFilePointer.open(DtaType.kOBJ_PART, DtaFilePointer.kReadWrite, act_panel, null);
                    DtaFilePointer fp_ctrl = DtaFilePointer.open(DtaType.kOBJ_COMPONENT, DtaFilePointer.kReadWrite, act_panel, null);

                    string[] keys = { "NAME", "ORDER", "PROD", "SYS", "LABEL" };
                    // Setting NAME, ORDER, PROD, SYS and LABEL to null removes the panel reference
                    // from the component, and objUpd then updates the object.
                    foreach (string key_i in keys) fp_ctrl.set(key_i, null);
                    objUpd(act_panel);

                    // Textersatz entfernen, so dass die Geometrie OLD_TXT zur Regenerierung vewendet wird
                    string[] txt = new string[0];
                    // The text saved in OLD_TXT at attach time becomes TXT again, so the geometry
                    // is regenerated from the earlier text.
                    if (fp_stab.lobjGet("OLD_TXT", ref txt))
                    {
                        fp_stab.set("TXT", txt);
                    }

                    DtaFilePointer.close(ref fp_stab);
                    DtaFilePointer.close(ref fp_ctrl);
                }
                else
                {
                    // Von !attach auf attach
                    // --------------------------

                    // panel auswählen nach langem CHOOSEN
                    Ename panel = new Ename();
                    // Passing no preset panel opens the picker without a preselection. A null
                    // result leaves everything unchanged, and the defaults call below then resets
                    // the checkbox from the stored state.
                    panel = Ath_Net.LspDlg.ObjSelect("PANEL", (Ename)null, this.Handle.ToInt64());

                    if (panel != null)
                    {
                        DtaFilePointer fp_stab = DtaFilePointer.open(DtaType.kOBJ_PART, DtaFilePointer.kReadWrite, act_panel, null);
                        DtaFilePointer fp_ctrl = DtaFilePointer.open(DtaType.kOBJ_COMPONENT, DtaFilePointer.kReadWrite, act_panel, null);

                        // Sicherung des bisherigen Textersatz
                        string[] old_txt = new string[0];
                        string[] txt = new string[0];
                        DataItem mem = new DataItem();
                        // TXT is copied into OLD_TXT only when OLD_TXT does not exist yet, so
                        // repeated attach or edit steps keep the very first text for a later
                        // detach.
                        if (!fp_stab.lobjGet("OLD_TXT", ref old_txt) && fp_stab.lobjGet("TXT", ref txt))
                        {
                            fp_stab.set("OLD_TXT", txt);
                        }

                        double opening = 0.0;
                        // The opening value VT is read before the component is rewritten, and it
                        // is carried into the generated panel data.
                        fp_ctrl.lobjGet("VT", ref opening);
                        fp_ctrl.set("NAME", panel);

                        // The panel data is generated for the chosen panel, with NAME, millimetre
                        // units and the kept opening set on top, and the replacement text is built
                        // from it.
                        DataItem mgen2 = Main.panelGen(panel);
                        mgen2.set("NAME", panel);
                        mgen2.set("INSUNIT", (int)lUnit.kMillimeter);
                        mgen2.set("VT", opening);
                        txt = new string[0];
                        Main.objTxtGen(ref txt, mgen2);

                        // A null key writes mgen2 as the component's data, and TXT on the part
                        // gets the generated text; objUpd then updates the object.
                        fp_ctrl.set(null, mgen2);
                        fp_stab.set("TXT", txt);

                        objUpd(act_panel);

                        DtaFilePointer.close(ref fp_stab);
                        DtaFilePointer.close(ref fp_ctrl);
                    }
                }
                // Reloads the tab after either direction, so list labels, checkbox, preview and
                // edit button match the stored state.
                ath_logi_elem_panel_defaults();
            }
            else if (key == "edit")
            {
                Ename panel = new Ename();
                // Like attaching, but the picker starts at the panel the active one refers to. The
                // steps after it are the same: save OLD_TXT, set NAME, generate data and text,
                // update.
                panel = Ath_Net.LspDlg.ObjSelect("PANEL", targetSec, this.Handle.ToInt64());

                if (panel != null)
                {
                    DtaFilePointer fp_stab = DtaFilePointer.open(DtaType.kOBJ_PART, DtaFilePointer.kReadWrite, act_panel, null);
                    DtaFilePointer fp_ctrl = DtaFilePointer.open(DtaType.kOBJ_COMPONENT, DtaFilePointer.kReadWrite, act_panel, null);

                    // Sicherung des bisherigen Textersatz
                    string[] old_txt = new string[0];
                    string[] txt = new string[0];
                    DataItem mem = new DataItem();
                    if (!fp_stab.lobjGet("OLD_TXT", ref old_txt) && fp_stab.lobjGet("TXT", ref txt))
                    {
                        fp_stab.set("OLD_TXT", txt);
                    }

                    double opening = 0.0;
                    fp_ctrl.lobjGet("VT", ref opening);
                    fp_ctrl.set("NAME", panel);

                    DataItem mgen2 = Main.panelGen(panel);
                    mgen2.set("NAME", panel);
                    mgen2.set("INSUNIT", (int)lUnit.kMillimeter);
                    mgen2.set("VT", opening);
                    txt = new string[0];
                    Main.objTxtGen(ref txt, mgen2);

                    fp_ctrl.set(null, mgen2);
                    fp_stab.set("TXT", txt);

                    objUpd(act_panel);

                    DtaFilePointer.close(ref fp_stab);
                    DtaFilePointer.close(ref fp_ctrl);
                }
                ath_logi_elem_panel_defaults();
            }
        }

        /// <summary>
        /// _Allgemeine Erstbesetzung der Controls
        /// </summary>
        private void ath_logi_elem_panel_defaults()
        {
            // Same guard as in the other defaults, so refilling list, selection and checkbox does
            // not call back into the panel action.
            m_defaults_is_running = true;

            DataItem parm = cfgGet("*LOGI_ELEM*");
            if (parm == null) parm = new DataItem();

            Ename orig = new Ename();
            bool do_img = parm.get("ORIG", ref orig);

            Ename[] panel_lst = Ath_Net.LspFcn.LogiElemPanelLst(orig);

            bool hasActPanel = false;
            Ename act_panel = new Ename();
            if (parm.get("ACT_PANEL", ref act_panel))
            {
                hasActPanel = true;
            }
            // Unlike the panel action, this fallback also sets hasActPanel, so a panel list with
            // entries always has an active panel here.
            if (!QuavaNorSharp.Basics.CplArray.Contains(panel_lst, act_panel) && panel_lst != null && panel_lst.Length != 0)
            {
                // Nicht vorhanden, aber panels gibt es wohl
                act_panel = new Ename();
                act_panel = panel_lst[0];
                hasActPanel = true;
            }

            // Hat panel ein Bezug bzw. ist es verfuegbar...

            // ... in der Objektverwaltung?
            bool is_dict = false; // Bezug in Standard-DICTIONARY dieser Zeichnung vorhanden
            bool is_attached = false; // Bezug in Datenbank der Zeichnung vorhanden
            string panelName = "";
            Ename att_sec = new Ename();
            if (hasActPanel)
            {
                DtaFilePointer fp_sec = new DtaFilePointer();
                fp_sec = DtaFilePointer.open(DtaType.kOBJ_COMPONENT, DtaFilePointer.kReadWrite, act_panel, null);
                if (fp_sec.lobjGet("NAME", ref panelName))
                {
                    is_dict = true;
                }
                if (fp_sec.get("NAME", ref att_sec))
                {
                    is_attached = true;
                }
                DtaFilePointer.close(ref fp_sec);
            }
            Ename targetSec = new Ename();
            if (is_attached)
            {
                // Attached
                targetSec = att_sec; // Ctrl
            }
            else
            {
                // Datenbank
                if (is_dict && QuavaNorSharp.Basics.CplArray.Contains(Main.dictDir("ATH_PANEL"), panelName))
                {
                    // DWG-Datenbank NOD
                    targetSec = Main.dictObj(new string[] { "ATH_PANEL", panelName });
                }
            }

            // Aktuelles panel nochmals pruefen, dafür gibt es die globale Variable
            parm.set("ACT_PANEL", act_panel);
            cfgSet(new object[] { "*LOGI_ELEM*", "ACT_PANEL" }, act_panel);

            lb_panel_lst.Items.Clear();
            int sel = -1;

            if (panel_lst != null && panel_lst.Length != 0)
            {
                // Besetzen
                for (int i = 0; i < panel_lst.Length; i++)
                {
                    DtaFilePointer fp_pnl = new DtaFilePointer();
                    fp_pnl = DtaFilePointer.open(DtaType.kOBJ_PART, DtaFilePointer.kReadWrite, panel_lst[i], null);
                    string[] txt = new string[0];
                    fp_pnl.get("TXT", ref txt);
                    DtaFilePointer.close(ref fp_pnl);

                    // Each row shows the normalised TXT lines of the panel joined with spaces, or
                    // "*" when the panel has no text.
                    txt = (txt.Length != 0) ? Main.ldrTxtNrm(txt) : new string[] { "*" };
                    string lbl = cpl.lst_key(txt, " ");
                    lb_panel_lst.Items.Add(lbl);

                    // The row of the active panel is remembered for the selection below; without a
                    // match sel stays -1 and nothing is selected.
                    if (act_panel.Equals(panel_lst[i])) sel = i;
                }
            }

            // Anwählen
            if (hasActPanel)
            {
                lb_panel_lst.Enabled = true;
                if (sel != -1 && sel < panel_lst.Length) lb_panel_lst.SelectedIndex = sel;
            }
            else
            {
                lb_panel_lst.Enabled = false;
            }
            lb_panel_lst.Select();
            // Checked means the active panel refers to a panel definition, either attached
            // directly or found by name; without an active panel the box is disabled.
            chk_is_attach.Checked = (is_attached || is_dict) ? true : false;
            chk_is_attach.Enabled = (hasActPanel) ? true : false;

            // Image
            if (is_dict || is_attached)
            {
                ((Control)dp_panel_img).Visible = true;
                DtaFilePointer fp_panel = new DtaFilePointer();
                fp_panel = DtaFilePointer.open(DtaType.kOBJ, DtaFilePointer.kReadWrite, targetSec, null);
                dp_panel_img.gdx().clear();
                dp_panel_img.gdx().AddDisplayList(Main.gdx_image_by_type("PANEL", fp_panel, (DtaFilePointer)null));
                DtaFilePointer.close(ref fp_panel);
                dp_panel_img.zoomExtents();
                btn_edit.Enabled = true;
            }
            else
            {
                ((Control)dp_panel_img).Visible = false;
                btn_edit.Enabled = false;
            }

            // The element preview is redrawn with MTX cleared, as in the other tabs, or disabled
            // when no ORIG is stored.
            if (do_img)
            {
                // GEOM-Image
                DataItem mual = new DataItem(parm);
                mual.set("MTX", null);
                image_logi(orig, mual);
            }
            else
            {
                dp_img.Enabled = false;
            }

            m_defaults_is_running = false;
        }
        /// <summary>
        /// Function Call Reiter Verwaltung
        /// </summary>
        private void ath_logi_elem_admin_action(string key)
        {
            // Admin clicks are ignored while the admin defaults are filling controls.
            if (m_defaults_is_running) return;

            // parm is not replaced by an empty item here; ath_logi_elem_preset returns 0 at once
            // when it is null.
            DataItem parm = cfgGet(new object[] { "*LOGI_ELEM*" });

            if (key == "object")
            {
                // Return code 2 tells the caller that the user wants to pick an object; the dialog
                // closes immediately.
                m_ret = 2;
                Close();
            }
            else if (key == "preset")
            {
                ath_logi_elem_preset(parm);
                // After saving or removing the preset, the admin defaults refresh the enabled
                // state of the remove button.
                ath_logi_elem_admin_defaults();
            }
            else if (key == "preset_rem")
            {
                ath_logi_elem_preset_rem();
                ath_logi_elem_admin_defaults();
            }
        }
        /// <summary>
        /// Allgemeine Erstbesetzung der Controls
        /// </summary>
        private void ath_logi_elem_admin_defaults()
        {
            m_defaults_is_running = true;

            // Alle nötigen Parameter und Objekte rauskramen...
            DataItem parm = cfgGet("*LOGI_ELEM*");
            if (parm == null) parm = new DataItem();

            // Image aktualisieren
            Ename orig = new Ename();
            if (parm.get("ORIG", ref orig))
            {
                DataItem mual = new DataItem(parm);
                mual.set("MTX", null);
                image_logi(orig, mual);
            }
            else
            {
                dp_img.Enabled = false;
            }

            //--------------------------------

            // Zugangspunkte vorbereiten
            // Default-Werte holen und aktualisieren
            DataItem eq = cfgGet(new object[] { "*ATH_OBJ_PROP*", "*LOGI_ELEM*" });
            Object[] ape_keys = new Object[0];
            if (eq != null) eq.getKeyList(ref ape_keys);

            btn_preset_rem.Enabled = (ape_keys.Length == 0) ? false : true;

            m_defaults_is_running = false;
        }

        /// <summary>
        /// GEOM-Image des übergebenen panels malen 
        /// </summary>
        private void image_logi(Ename e, DataItem parm)
        {
            // Clears the old display list before adding the new one and then zooms to the extents,
            // so each call shows only the given element, fitted to the view.
            dp_img.gdx().clear();
            dp_img.Enabled = true;
            dp_img.gdx().AddDisplayList(Main.gdx_image_logi(e, parm));
            dp_img.zoomExtents();
        }

        /// <summary>
        /// Ereignis AthLogiElemSettingCtrl1_UpdateImage
        /// </summary>
        private void athLogiElemSettingCtrl1_UpdateImage(object sender, Ename e, DataItem parm)
        {
            // The settings control supplies the element and its parameters, and the shared preview
            // is redrawn with them.
            image_logi(e, parm);
        }

        /// <summary>
        /// Ereignis AthLogiElemSettingCtrl1_ClearImage
        /// </summary>
        private void athLogiElemSettingCtrl1_ClearImage(object sender, EventArgs e)
        {
            // The preview is only disabled, not cleared, so its last picture stays until the next
            // image_logi call.
            dp_img.Enabled = false;
        }

        /// <summary>
        /// panel-Lagebezug anhand Punkt bestimmen...
        /// </summary>
        private Ename ath_logi_elem_panel_search(Ename[] panel_lst, Point3d px)
        {
            // Returns the panel whose reference point is nearest to px, or null when no reference
            // point matches the nearest one.
            ArrayList arr = new ArrayList();
            Point3dArray pa;
            Point3d pt;
            Ename found;

            // 
            // Sektionen anhand Abstand zu px sortieren
            //

            foreach (Ename i in panel_lst)
            {
                pt = new Point3d();
                // A panel with an empty vertex array, or whose statics fail, keeps a default
                // Point3d as its reference point, and it still takes part in the nearest search.
                VertexArray vx = Main.gEVl(i, false);
                if (0 < vx.len())
                {
                    // Gfx Punktverdichtung anhand Planaritätsprüfung
                    Point3dArray ar = vx.pts(true, 0.01);
                    Statics s = new Statics();
                    if (Main.gPlStatics(ar, ref s))
                    {
                        pt = new Point3d(s.ps);
                    }
                }
                arr.Add(new object[] { i, pt }); // Speicher
            }

            // nearP1
            pa = new Point3dArray();
            for (var i = 0; i < arr.Count; i++)
            {
                pa.append((Point3d)((object[])arr[i])[1]);
            }

            // gNearP1 returns the point of pa nearest to px, and the loop below maps that point
            // back to its panel by equality.
            pt = Main.gNearP1(px, pa);

            found = null;
            for (var i = 0; i < arr.Count; i++)
            {
                // When several panels share the same reference point, the last one in the list is
                // returned.
                if (pt.Equals((Point3d)((object[])arr[i])[1]))
                {
                    found = new Ename();
                    found = (Ename)((object[])arr[i])[0];
                }
            }

            return found;
        }

        /// <summary>
        /// Letzte Einstellungen wegspeichern
        /// </summary>
        private int ath_logi_elem_preset(DataItem gen)
        {
            // Returns 0 at once without a parameter branch; otherwise it saves the preset and
            // returns 1 only if the form's DialogResult is OK at that moment.
            if (gen == null) return 0;

            string i = "ATH";

            // Arbeitsmaske kennen
            string sSubject = "*LOGI_ELEM*";

            // Text für Serienbrief erzeugen
            DataItem temp = new DataItem();
            temp.set("TYPE", "ELEM");
            string lcomText = Main.objGrpBez(temp, "-1");

            // Speicherort ermitteln
            // 1. Suchpfade
            string sFnam = "";
            // The preset file is first searched on the search paths; otherwise the name is built
            // from the "DataLocal" value read with the key "ATH".
            Main.cpl_file_find("ath_obj_prop.dex", ref sFnam);
            // 2. so, als ob Datenordner der AthenaBase von der Ausführung intendiert wird
            if (sFnam.Length == 0) sFnam = Main.regRead(i, "DataLocal") + "ath_obj_prop.dex";

            // Mischdatei vorbereiten
            DataItem param = new DataItem();
            // The existing file content is read so that presets of other subjects in the same file
            // are kept when it is written back.
            if (0 < sFnam.Length) param = Main.d_bread(null, sFnam);

            // Master-Schlüssel löschen
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", sSubject }, null);

            // 
            // Properties setzen
            //

            // PART-Namen übergeben
            string[] ar = { "TYPE", "PART_FRAME", "PART_SASH", "PART_SYMBOL" };
            // Only the listed keys that gen actually has are copied, grouped by type: strings,
            // integer flags, the double DE and the double arrays TXTSEQU and TXTLINE.
            string part_val = "";
            foreach (string key in ar)
            {
                if (gen.get(key, ref part_val))
                {
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", sSubject, key }, part_val);
                }
            }

            // Boolsche Values
            ar = new string[] { "VIEW", "TXTGEN", "IS_LAY", "SYMBOL", "IS_VAR" };
            int int_val = 0;
            foreach (string key in ar)
            {
                if (gen.get(key, ref int_val))
                {
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", sSubject, key }, int_val);
                }
            }

            // Double
            double double_val = 0;
            if (gen.get("DE", ref double_val))
            {
                Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", sSubject, "DE" }, double_val);
            }

            // Doublearrays
            double[] val_3 = new double[0];
            if (gen.get("TXTSEQU", ref val_3))
            {
                Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", sSubject, "TXTSEQU" }, val_3);
            }

            // Doublearrays
            val_3 = new double[0];
            if (gen.get("TXTLINE", ref val_3))
            {
                Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", sSubject, "TXTLINE" }, val_3);
            }

            DataItem objTxtPreset = null;
            // The freshly built preset branch is put under this subject in the file data and
            // written back.
            objTxtPreset = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", sSubject });
            if (param != null)
                param.set(sSubject, objTxtPreset);
            Main.d_bwrite(null, sFnam, param);

            MessageBox.Show(lcomText + "\n" + Main.msgGet("ATH_LOGI_036", "Einstellungen gespeichert"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            if (DialogResult == DialogResult.OK)
                return 1;
            else
                return 0;

        }

        /// <summary>
        /// Vorgaben entfernen
        /// </summary>
        private int ath_logi_elem_preset_rem()
        {
            // Mirrors ath_logi_elem_preset: it finds the same file, clears the preset branch in
            // the configuration and sets this subject to null in the file data.
            string i = "ATH";

            // Arbeitsmaske kennen
            string sSubject = "*LOGI_ELEM*";

            // Text für Serienbrief erzeugen
            DataItem dItem = new DataItem();
            dItem.set("TYPE", "ELEM");
            string lcomText = Main.objGrpBez(dItem, "-1");

            // Speicherort ermitteln
            // 1. Suchpfade
            string sFnam = "";
            Main.cpl_file_find("ath_obj_prop.dex", ref sFnam);
            // 2. so, als ob Datenordner der AthenaBase von der Ausführung intendiert wird
            if (sFnam.Length == 0) sFnam = Main.regRead(i, "DataLocal") + "ath_obj_prop.dex";

            // Mischdatei vorbereiten
            DataItem pa = new DataItem();
            // The file is read first, so only the "*LOGI_ELEM*" entry is dropped and the other
            // subjects in it are written back.
            if (0 < sFnam.Length) pa = Main.d_bread(null, sFnam);

            // Master-Schlüssel löschen
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", sSubject }, null);

            if (pa != null)
                pa.set(sSubject, null);
            Main.d_bwrite(null, sFnam, pa);

            MessageBox.Show(lcomText + "\n" + Main.msgGet("ATH_LOGI_111", "Vorgaben entfernt"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            // The return value depends only on the form's DialogResult, not on whether anything
            // was removed.
            if (DialogResult == DialogResult.OK)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Alle Positionsnummern des Objekts ermitteln
        /// </summary>
        public static CplMap_Unsorted<int, string> ath_logi_object_positions(DtaFilePointer fp_obj)
        {
            // Builds a map from each ELEVATION key of the object to that position's NAME; keys
            // without a readable NAME are left out, and a null pointer gives an empty map.
            CplMap_Unsorted<int, string> posNbrs = new CplMap_Unsorted<int, string>();

            DataItem keyName = null;

            DataKey pk = new DataKey();
            pk.set("ELEVATION");
            if (fp_obj != null) keyName = fp_obj.get(pk);

            // Liste besetzen
            Object[] posNbrLst = new object[0];
            if (keyName != null) keyName.getKeyList(ref posNbrLst);
            // Empty keys are removed before the remaining keys are cast to int for the lookups.
            posNbrLst = QuavaNorSharp.Basics.CplArray.Remove(posNbrLst, "");
            for (var i = 0; i < posNbrLst.Length; i++)
            {
                string posNbr = "";
                if (fp_obj.lobjGet(new object[] { "ELEVATION", (int)posNbrLst[i], "NAME" }, ref posNbr))
                {
                    posNbrs.Add((int)posNbrLst[i], posNbr);
                }
            }

            return posNbrs;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Standard designer Dispose: the component container is released only for an explicit
        /// dispose, then the base form cleans up.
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
        /// The designer layout puts dp_img on the left and TabCtrl on the right, and its event
        /// wiring connects the controls to the handlers above; the resource map in DlgInit
        /// overwrites the German texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiElemDlg));
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.tag_lbl = new System.Windows.Forms.Label();
            this.tag_txt = new System.Windows.Forms.Label();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.tb_position = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl_dim = new System.Windows.Forms.Label();
            this.lbl11 = new System.Windows.Forms.Label();
            this.lbl_serie = new System.Windows.Forms.Label();
            this.lbl10 = new System.Windows.Forms.Label();
            this.lbl9 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.lbl_view = new System.Windows.Forms.Label();
            this.tb_nbr = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl7 = new System.Windows.Forms.Label();
            this.tb_label = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.btn_label_edit = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.cb_country = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl12 = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.lot_label_lbl = new System.Windows.Forms.Label();
            this.project_label_lbl = new System.Windows.Forms.Label();
            this.personincharge_lbl = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.project_lbl = new System.Windows.Forms.Label();
            this.order_edit_btn = new System.Windows.Forms.Button();
            this.personincharge_txt = new System.Windows.Forms.Label();
            this.lot_txt = new System.Windows.Forms.Label();
            this.offer_txt = new System.Windows.Forms.Label();
            this.project_txt = new System.Windows.Forms.Label();
            this.btn_logikal = new System.Windows.Forms.Button();
            this.tab_setting = new System.Windows.Forms.TabPage();
            this.athLogiElemSettingCtrl1 = new QuavaNorSharp.Controls.AthLogiElemSettingCtrl();
            this.tab_panel = new System.Windows.Forms.TabPage();
            this.dp_panel_img = new QuavaNorSharp.Controls.CplDisplayImage();
            this.btn_edit = new System.Windows.Forms.Button();
            this.chk_is_attach = new System.Windows.Forms.CheckBox();
            this.lb_panel_lst = new System.Windows.Forms.ListBox();
            this.tab_admin = new System.Windows.Forms.TabPage();
            this.btn_preset_rem = new System.Windows.Forms.Button();
            this.btn_preset = new System.Windows.Forms.Button();
            this.btn_object = new System.Windows.Forms.Button();
            this.dp_img = new QuavaNorSharp.Controls.CplDisplayImage();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            this.gb2.SuspendLayout();
            this.tab_setting.SuspendLayout();
            this.tab_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_panel_img)).BeginInit();
            this.tab_admin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(586, 518);
            this.panel4.TabIndex = 0;
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_setting);
            this.TabCtrl.Controls.Add(this.tab_panel);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new System.Drawing.Point(405, 12);
            this.TabCtrl.MinimumSize = new System.Drawing.Size(413, 448);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(413, 500);
            this.TabCtrl.TabIndex = 1;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.gb1);
            this.tab_main.Controls.Add(this.gb2);
            this.tab_main.Controls.Add(this.btn_logikal);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(405, 474);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.tag_lbl);
            this.gb1.Controls.Add(this.tag_txt);
            this.gb1.Controls.Add(this.lbl_msg);
            this.gb1.Controls.Add(this.pb_error);
            this.gb1.Controls.Add(this.tb_position);
            this.gb1.Controls.Add(this.lbl_dim);
            this.gb1.Controls.Add(this.lbl11);
            this.gb1.Controls.Add(this.lbl_serie);
            this.gb1.Controls.Add(this.lbl10);
            this.gb1.Controls.Add(this.lbl9);
            this.gb1.Controls.Add(this.lbl8);
            this.gb1.Controls.Add(this.lbl_view);
            this.gb1.Controls.Add(this.tb_nbr);
            this.gb1.Controls.Add(this.lbl7);
            this.gb1.Controls.Add(this.tb_label);
            this.gb1.Controls.Add(this.btn_label_edit);
            this.gb1.Controls.Add(this.cb_country);
            this.gb1.Controls.Add(this.lbl12);
            this.gb1.Location = new System.Drawing.Point(14, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(385, 271);
            this.gb1.TabIndex = 28;
            this.gb1.TabStop = false;
            this.gb1.Text = "Eigenschaften";
            // 
            // tag_lbl
            // 
            this.tag_lbl.AutoSize = true;
            this.tag_lbl.Location = new System.Drawing.Point(145, 111);
            this.tag_lbl.Name = "tag_lbl";
            this.tag_lbl.Size = new System.Drawing.Size(22, 13);
            this.tag_lbl.TabIndex = 28;
            this.tag_lbl.Tag = "";
            this.tag_lbl.Text = "tag";
            // 
            // tag_txt
            // 
            this.tag_txt.AutoSize = true;
            this.tag_txt.Location = new System.Drawing.Point(14, 111);
            this.tag_txt.Name = "tag_txt";
            this.tag_txt.Size = new System.Drawing.Size(74, 13);
            this.tag_txt.TabIndex = 27;
            this.tag_txt.Tag = "";
            this.tag_txt.Text = "Kennung/Tag";
            // 
            // lbl_msg
            // 
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new System.Drawing.Point(40, 253);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(28, 13);
            this.lbl_msg.TabIndex = 26;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "error";
            // 
            // pb_error
            // 
            this.pb_error.BackColor = System.Drawing.Color.Transparent;
            this.pb_error.Image = global::QuavaNorSharp.Properties.Resources.Attention;
            this.pb_error.Location = new System.Drawing.Point(17, 253);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(14, 14);
            this.pb_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_error.TabIndex = 25;
            this.pb_error.TabStop = false;
            // 
            // tb_position
            // 
            this.tb_position.Location = new System.Drawing.Point(145, 52);
            this.tb_position.Name = "tb_position";
            this.tb_position.Size = new System.Drawing.Size(85, 20);
            this.tb_position.TabIndex = 3;
            this.tb_position.Validating += new System.ComponentModel.CancelEventHandler(this.tb_position_Validating);
            // 
            // lbl_dim
            // 
            this.lbl_dim.AutoSize = true;
            this.lbl_dim.Location = new System.Drawing.Point(145, 167);
            this.lbl_dim.Name = "lbl_dim";
            this.lbl_dim.Size = new System.Drawing.Size(24, 13);
            this.lbl_dim.TabIndex = 9;
            this.lbl_dim.Tag = "";
            this.lbl_dim.Text = "bxh";
            // 
            // lbl11
            // 
            this.lbl11.AutoSize = true;
            this.lbl11.Location = new System.Drawing.Point(14, 167);
            this.lbl11.Name = "lbl11";
            this.lbl11.Size = new System.Drawing.Size(46, 13);
            this.lbl11.TabIndex = 8;
            this.lbl11.Tag = "";
            this.lbl11.Text = "Abmaße";
            // 
            // lbl_serie
            // 
            this.lbl_serie.AutoSize = true;
            this.lbl_serie.Location = new System.Drawing.Point(145, 139);
            this.lbl_serie.Name = "lbl_serie";
            this.lbl_serie.Size = new System.Drawing.Size(29, 13);
            this.lbl_serie.TabIndex = 7;
            this.lbl_serie.Tag = "";
            this.lbl_serie.Text = "serie";
            // 
            // lbl10
            // 
            this.lbl10.AutoSize = true;
            this.lbl10.Location = new System.Drawing.Point(14, 139);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(31, 13);
            this.lbl10.TabIndex = 6;
            this.lbl10.Tag = "";
            this.lbl10.Text = "Serie";
            // 
            // lbl9
            // 
            this.lbl9.AutoSize = true;
            this.lbl9.Location = new System.Drawing.Point(14, 83);
            this.lbl9.Name = "lbl9";
            this.lbl9.Size = new System.Drawing.Size(39, 13);
            this.lbl9.TabIndex = 4;
            this.lbl9.Tag = "";
            this.lbl9.Text = "Anzahl";
            // 
            // lbl8
            // 
            this.lbl8.AutoSize = true;
            this.lbl8.Location = new System.Drawing.Point(14, 55);
            this.lbl8.Name = "lbl8";
            this.lbl8.Size = new System.Drawing.Size(44, 13);
            this.lbl8.TabIndex = 2;
            this.lbl8.Tag = "";
            this.lbl8.Text = "Position";
            // 
            // lbl_view
            // 
            this.lbl_view.AutoSize = true;
            this.lbl_view.Location = new System.Drawing.Point(142, 22);
            this.lbl_view.Name = "lbl_view";
            this.lbl_view.Size = new System.Drawing.Size(68, 13);
            this.lbl_view.TabIndex = 1;
            this.lbl_view.Tag = "";
            this.lbl_view.Text = "Innenansicht";
            // 
            // tb_nbr
            // 
            this.tb_nbr.Location = new System.Drawing.Point(145, 80);
            this.tb_nbr.Name = "tb_nbr";
            this.tb_nbr.Size = new System.Drawing.Size(85, 20);
            this.tb_nbr.TabIndex = 5;
            this.tb_nbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_nbr.Validating += new System.ComponentModel.CancelEventHandler(this.tb_nbr_Validating);
            // 
            // lbl7
            // 
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new System.Drawing.Point(14, 22);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(42, 13);
            this.lbl7.TabIndex = 0;
            this.lbl7.Tag = "";
            this.lbl7.Text = "Ansicht";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(145, 223);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(184, 20);
            this.tb_label.TabIndex = 13;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(293, 191);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 12;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // cb_country
            // 
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(145, 192);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(142, 21);
            this.cb_country.TabIndex = 11;
            this.cb_country.Tag = "";
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // 
            // lbl12
            // 
            this.lbl12.AutoSize = true;
            this.lbl12.Location = new System.Drawing.Point(14, 195);
            this.lbl12.Name = "lbl12";
            this.lbl12.Size = new System.Drawing.Size(69, 13);
            this.lbl12.TabIndex = 10;
            this.lbl12.Tag = "";
            this.lbl12.Text = "Bezeichnung";
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.lot_label_lbl);
            this.gb2.Controls.Add(this.project_label_lbl);
            this.gb2.Controls.Add(this.personincharge_lbl);
            this.gb2.Controls.Add(this.lot_lbl);
            this.gb2.Controls.Add(this.offer_lbl);
            this.gb2.Controls.Add(this.project_lbl);
            this.gb2.Controls.Add(this.order_edit_btn);
            this.gb2.Controls.Add(this.personincharge_txt);
            this.gb2.Controls.Add(this.lot_txt);
            this.gb2.Controls.Add(this.offer_txt);
            this.gb2.Controls.Add(this.project_txt);
            this.gb2.Location = new System.Drawing.Point(12, 283);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(387, 156);
            this.gb2.TabIndex = 27;
            this.gb2.TabStop = false;
            this.gb2.Text = "Projekt";
            // 
            // lot_label_lbl
            // 
            this.lot_label_lbl.AutoSize = true;
            this.lot_label_lbl.Location = new System.Drawing.Point(266, 74);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.Size = new System.Drawing.Size(46, 13);
            this.lot_label_lbl.TabIndex = 7;
            this.lot_label_lbl.Tag = "";
            this.lot_label_lbl.Text = "lot_label";
            // 
            // project_label_lbl
            // 
            this.project_label_lbl.AutoSize = true;
            this.project_label_lbl.Location = new System.Drawing.Point(266, 22);
            this.project_label_lbl.Name = "project_label_lbl";
            this.project_label_lbl.Size = new System.Drawing.Size(67, 13);
            this.project_label_lbl.TabIndex = 2;
            this.project_label_lbl.Tag = "";
            this.project_label_lbl.Text = "project_label";
            // 
            // personincharge_lbl
            // 
            this.personincharge_lbl.AutoSize = true;
            this.personincharge_lbl.Location = new System.Drawing.Point(135, 100);
            this.personincharge_lbl.Name = "personincharge_lbl";
            this.personincharge_lbl.Size = new System.Drawing.Size(80, 13);
            this.personincharge_lbl.TabIndex = 9;
            this.personincharge_lbl.Tag = "";
            this.personincharge_lbl.Text = "personincharge";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(135, 74);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 6;
            this.lot_lbl.Tag = "";
            this.lot_lbl.Text = "lot";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(135, 48);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 4;
            this.offer_lbl.Tag = "";
            this.offer_lbl.Text = "offer";
            // 
            // project_lbl
            // 
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new System.Drawing.Point(135, 22);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new System.Drawing.Size(39, 13);
            this.project_lbl.TabIndex = 1;
            this.project_lbl.Tag = "";
            this.project_lbl.Text = "project";
            // 
            // order_edit_btn
            // 
            this.order_edit_btn.Location = new System.Drawing.Point(269, 127);
            this.order_edit_btn.Name = "order_edit_btn";
            this.order_edit_btn.Size = new System.Drawing.Size(105, 23);
            this.order_edit_btn.TabIndex = 10;
            this.order_edit_btn.Tag = "";
            this.order_edit_btn.Text = "Projekt ...";
            this.order_edit_btn.UseVisualStyleBackColor = true;
            this.order_edit_btn.Click += new System.EventHandler(this.order_edit_btn_Click);
            // 
            // personincharge_txt
            // 
            this.personincharge_txt.AutoSize = true;
            this.personincharge_txt.Location = new System.Drawing.Point(10, 100);
            this.personincharge_txt.Name = "personincharge_txt";
            this.personincharge_txt.Size = new System.Drawing.Size(79, 13);
            this.personincharge_txt.TabIndex = 8;
            this.personincharge_txt.Tag = "";
            this.personincharge_txt.Text = "Sachbearbeiter";
            // 
            // lot_txt
            // 
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new System.Drawing.Point(10, 74);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(79, 13);
            this.lot_txt.TabIndex = 5;
            this.lot_txt.Tag = "";
            this.lot_txt.Text = "Teilauftrag/Los";
            // 
            // offer_txt
            // 
            this.offer_txt.AutoSize = true;
            this.offer_txt.Location = new System.Drawing.Point(10, 48);
            this.offer_txt.Name = "offer_txt";
            this.offer_txt.Size = new System.Drawing.Size(47, 13);
            this.offer_txt.TabIndex = 3;
            this.offer_txt.Tag = "";
            this.offer_txt.Text = "Angebot";
            // 
            // project_txt
            // 
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new System.Drawing.Point(10, 22);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new System.Drawing.Size(41, 13);
            this.project_txt.TabIndex = 0;
            this.project_txt.Tag = "";
            this.project_txt.Text = "Auftrag";
            // 
            // btn_logikal
            // 
            this.btn_logikal.Location = new System.Drawing.Point(12, 445);
            this.btn_logikal.Name = "btn_logikal";
            this.btn_logikal.Size = new System.Drawing.Size(387, 23);
            this.btn_logikal.TabIndex = 24;
            this.btn_logikal.Text = "Logikal...";
            this.btn_logikal.UseVisualStyleBackColor = true;
            this.btn_logikal.Click += new System.EventHandler(this.btn_logikal_Click);
            // 
            // tab_setting
            // 
            this.tab_setting.Controls.Add(this.athLogiElemSettingCtrl1);
            this.tab_setting.Location = new System.Drawing.Point(4, 22);
            this.tab_setting.Name = "tab_setting";
            this.tab_setting.Padding = new System.Windows.Forms.Padding(3);
            this.tab_setting.Size = new System.Drawing.Size(405, 474);
            this.tab_setting.TabIndex = 1;
            this.tab_setting.Text = "Einstellungen";
            this.tab_setting.UseVisualStyleBackColor = true;
            // 
            // athLogiElemSettingCtrl1
            // 
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(3, 5);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(401, 395);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            // 
            // tab_panel
            // 
            this.tab_panel.Controls.Add(this.dp_panel_img);
            this.tab_panel.Controls.Add(this.btn_edit);
            this.tab_panel.Controls.Add(this.chk_is_attach);
            this.tab_panel.Controls.Add(this.lb_panel_lst);
            this.tab_panel.Location = new System.Drawing.Point(4, 22);
            this.tab_panel.Name = "tab_panel";
            this.tab_panel.Padding = new System.Windows.Forms.Padding(3);
            this.tab_panel.Size = new System.Drawing.Size(405, 474);
            this.tab_panel.TabIndex = 2;
            this.tab_panel.Text = "Füllungen";
            this.tab_panel.UseVisualStyleBackColor = true;
            // 
            // dp_panel_img
            // 
            ((System.Windows.Forms.Control)this.dp_panel_img).BackColor = System.Drawing.SystemColors.Control;
            ((System.Windows.Forms.Control)this.dp_panel_img).Cursor = System.Windows.Forms.Cursors.Default;
            ((System.Windows.Forms.Control)this.dp_panel_img).Location = new System.Drawing.Point(22, 195);
            ((System.Windows.Forms.Control)this.dp_panel_img).Name = "dp_panel_img";
            ((System.Windows.Forms.Control)this.dp_panel_img).Size = new System.Drawing.Size(360, 94);
            ((System.Windows.Forms.PictureBox)this.dp_panel_img).TabIndex = 28;
            ((System.Windows.Forms.PictureBox)this.dp_panel_img).TabStop = false;
            // 
            // btn_edit
            // 
            this.btn_edit.Location = new System.Drawing.Point(347, 155);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_edit.TabIndex = 2;
            this.btn_edit.Tag = "";
            this.btn_edit.Text = "...";
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // chk_is_attach
            // 
            this.chk_is_attach.AutoSize = true;
            this.chk_is_attach.Location = new System.Drawing.Point(18, 159);
            this.chk_is_attach.Name = "chk_is_attach";
            this.chk_is_attach.Size = new System.Drawing.Size(110, 17);
            this.chk_is_attach.TabIndex = 1;
            this.chk_is_attach.Text = "ATHENA- Füllung";
            this.chk_is_attach.UseVisualStyleBackColor = true;
            this.chk_is_attach.CheckedChanged += new System.EventHandler(this.chk_is_attach_CheckedChanged);
            // 
            // lb_panel_lst
            // 
            this.lb_panel_lst.FormattingEnabled = true;
            this.lb_panel_lst.Location = new System.Drawing.Point(18, 15);
            this.lb_panel_lst.Name = "lb_panel_lst";
            this.lb_panel_lst.Size = new System.Drawing.Size(365, 134);
            this.lb_panel_lst.TabIndex = 0;
            this.lb_panel_lst.SelectedIndexChanged += new System.EventHandler(this.lb_panel_lst_SelectedIndexChanged);
            // 
            // tab_admin
            // 
            this.tab_admin.Controls.Add(this.btn_preset_rem);
            this.tab_admin.Controls.Add(this.btn_preset);
            this.tab_admin.Controls.Add(this.btn_object);
            this.tab_admin.Location = new System.Drawing.Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new System.Windows.Forms.Padding(3);
            this.tab_admin.Size = new System.Drawing.Size(405, 474);
            this.tab_admin.TabIndex = 3;
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            // 
            // btn_preset_rem
            // 
            this.btn_preset_rem.Location = new System.Drawing.Point(270, 209);
            this.btn_preset_rem.Name = "btn_preset_rem";
            this.btn_preset_rem.Size = new System.Drawing.Size(120, 23);
            this.btn_preset_rem.TabIndex = 13;
            this.btn_preset_rem.Tag = "";
            this.btn_preset_rem.Text = "Vorgabe entfernen";
            this.btn_preset_rem.UseVisualStyleBackColor = true;
            this.btn_preset_rem.Click += new System.EventHandler(this.btn_preset_rem_Click);
            // 
            // btn_preset
            // 
            this.btn_preset.Location = new System.Drawing.Point(270, 180);
            this.btn_preset.Name = "btn_preset";
            this.btn_preset.Size = new System.Drawing.Size(120, 23);
            this.btn_preset.TabIndex = 12;
            this.btn_preset.Tag = "";
            this.btn_preset.Text = "Als Vorgabe";
            this.btn_preset.UseVisualStyleBackColor = true;
            this.btn_preset.Click += new System.EventHandler(this.btn_preset_Click);
            // 
            // btn_object
            // 
            this.btn_object.Location = new System.Drawing.Point(270, 151);
            this.btn_object.Name = "btn_object";
            this.btn_object.Size = new System.Drawing.Size(120, 23);
            this.btn_object.TabIndex = 11;
            this.btn_object.Tag = "";
            this.btn_object.Text = "Objekt <";
            this.btn_object.UseVisualStyleBackColor = true;
            this.btn_object.Click += new System.EventHandler(this.btn_object_Click);
            // 
            // dp_img
            // 
            ((System.Windows.Forms.Control)this.dp_img).Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)this.dp_img).BackColor = System.Drawing.SystemColors.Control;
            ((System.Windows.Forms.Control)this.dp_img).Cursor = System.Windows.Forms.Cursors.Default;
            ((System.Windows.Forms.Control)this.dp_img).Location = new System.Drawing.Point(14, 34);
            ((System.Windows.Forms.Control)this.dp_img).MinimumSize = new System.Drawing.Size(385, 448);
            ((System.Windows.Forms.Control)this.dp_img).Name = "dp_img";
            ((System.Windows.Forms.Control)this.dp_img).Size = new System.Drawing.Size(385, 478);
            ((System.Windows.Forms.PictureBox)this.dp_img).TabIndex = 47;
            ((System.Windows.Forms.PictureBox)this.dp_img).TabStop = false;
            ((System.Windows.Forms.Control)this.dp_img).MouseDown += new System.Windows.Forms.MouseEventHandler(this.dp_img_MouseDown);
            // 
            // LogiElemDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 550);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.dp_img);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(839, 588);
            this.Name = "LogiElemDlg";
            this.Text = "Logikal - Element";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.tab_setting.ResumeLayout(false);
            this.tab_panel.ResumeLayout(false);
            this.tab_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_panel_img)).EndInit();
            this.tab_admin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
