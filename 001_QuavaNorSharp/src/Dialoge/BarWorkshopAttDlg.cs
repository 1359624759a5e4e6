/*
 * Lets the user map each attribute of a drawing layout's title block ("CAPTION") or frame
 * ("FRAME") either to a bindable value key or to fixed text. All state lives in the shared
 * configuration reached through Main.cfgGet and Main.cfgSet: the active config name under
 * "*WORKSHOP*"/"CFG", that config's DRAWING settings (MODE, LAYOUT, ACT_ATT, ACT_BIND), its
 * bindings under cfg/"BIND"/mode, and the layout's attribute definitions under "*DWT*". Each UI
 * event passes a key to ath_bar_workshop_att_action, which writes one change to the configuration
 * and then calls ath_bar_workshop_att_defaults to rebuild every control from the configuration.
 * While that rebuild runs, m_defaults_is_running makes the action handler ignore the control
 * events it raises.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge {
    public class BarWorkshopAttDlg : CplForm {
        /// <summary>
        /// Index of the grid row last entered, or -1 for none. The "att_lst" action reads it to
        /// pick the attribute.
        /// </summary>
        private int m_curRow = -1;
        /// <summary>
        /// True only while a RowEnter event drives a rebuild. It stops
        /// ath_bar_workshop_att_defaults from setting the row selection itself while the grid is
        /// already moving to a row.
        /// </summary>
        private bool rowChanged;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl_dwt;
        private System.Windows.Forms.Label lbl_layout;
        private System.Windows.Forms.RadioButton radio_caption;
        private System.Windows.Forms.RadioButton radio_frame;
        private QuavaNorSharp.Controls.CplDataGridView dgv_att_lst;
        private System.Windows.Forms.Label lbl_att;
        private System.Windows.Forms.Label lbl_value;
        private System.Windows.Forms.Button btn_attach;
        private System.Windows.Forms.Button btn_detach;
        private QuavaNorSharp.Controls.cplTextBox tb_value;
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.PictureBox pb_error;
        private System.Windows.Forms.ListBox lb_bind_lst;
        public BarWorkshopAttDlg() {
            InitializeComponent();
            m_isInitialized = true;
        }
        /// <summary>
        /// The config name is stored first because every other method, including the static binding
        /// builder called just below, reads the active config back from "*WORKSHOP*"/"CFG" rather
        /// than taking it as a parameter.
        /// </summary>
        public BarWorkshopAttDlg( string cfg) {
            Main.cfgSet(new object[] { "*WORKSHOP*", "CFG" }, cfg);

            //load default bind_mode if not ist set
            string bind_mode = "CAPTION";
            // The preset "CAPTION" is the mode this constructor falls back to; the action and
            // rebuild methods reach the same default by testing for an empty string.
            Main.cfgGet(new object[] { cfg, "DRAWING", "MODE" }, ref bind_mode);
            DataItem binds = Main.cfgGet(new object[] { cfg, "BIND", bind_mode });
            // With no binding table for this mode yet, the call with init=true seeds default
            // bindings from cpl_bar_workshop_att_key. Only its configuration side effects matter
            // here; the returned label table is discarded.
            if (binds == null)
                ath_bar_workshop_att_binds(bind_mode, true);

            InitializeComponent();
            m_isInitialized = true;
        }
        //----------------------------------------------------------------
        public override void DlgInit() {
            // Sets the title, help topic and resources, configures the value box and the two grid
            // columns, and then fills the dialog from the configuration.
            setFormText("ATH_CS_BAR_173", "Zuordnung Attribute");
            m_helpTopic = "~_ST3D_BAR_DRAW";
            m_bez = "BAR_WORKSHOP_ATT";

            setRscMAP();

            // The value box takes free string input with no edit flags.
            cplEditProp prop = new cplEditProp();
            prop.type = cplTextBox.type.kString;
            prop.flag = 0;
            tb_value.setEditFlags(prop);

            // One column property object is shared by both text columns.
            CplColumnProp att_col = new CplColumnProp();
            att_col.type = CplDataGridView.DataType.kString;
            att_col.format = (lFormat)getFormat();
            att_col.flag = 0;

            // The grid is emptied before the two columns are added. Column 0 holds the attribute
            // label and column 1 its fixed value or binding preview, which matches the two-element
            // rows written by UpdateLine during the rebuild.
            dgv_att_lst.Clear();
            //Spalte 0
            dgv_att_lst.InsertColumn(Main.msgGet("ATH_", ""),
                new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 },
                CplDataGridView.ColumnType.kTextbox, null, att_col);

            //Spalte 1
            dgv_att_lst.InsertColumn(Main.msgGet("ATH_", ""),
                new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 },
                CplDataGridView.ColumnType.kTextbox, null, att_col);

            // First fill of all controls from the stored state.
            ath_bar_workshop_att_defaults();
        }
        //---------------------------------------------------
        private void setRscMAP() {
            // Each entry pairs a control name with a message key and a German fallback text. The
            // list is then handed to upd together with the control collection.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(radio_caption.Name, "ATH_CS_BAR_174", "Plankopf"));
            RSC_MAP.Add(new CtrlResourceItem(radio_frame.Name, "ATH_CS_BAR_175", "Planrahmen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_att.Name, "ATH_CS_BAR_176", "Attribute"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_value.Name, "ATH_CS_BAR_177", "Werte"));
            upd("RSC", Controls);
        }
        //-------------------------------------------------------------
        private void radio_caption_Click(object sender, EventArgs e) {
            ath_bar_workshop_att_action("caption");
        }
        //--------------------------------------------------------------
        private void radio_frame_Click(object sender, EventArgs e) {
            ath_bar_workshop_att_action("frame");
        }
        //-------------------------------------------------------------
        private void dgv_att_lst_RowEnter(object sender, DataGridViewCellEventArgs e) {
            // The row index is kept in a field because the action handler only receives a key
            // string.
            m_curRow = -1;
            m_curRow = e.RowIndex;

            // rowChanged stays true only for this one action call, so the rebuild it triggers does
            // not select the row the user is already entering.
            rowChanged = true;
            ath_bar_workshop_att_action("att_lst");
            rowChanged = false;
        }
        //--------------------------------------------------
        private void dgv_att_lst_SelectionChanged(object sender, EventArgs e) {
        }
        //-------------------------------------------------------------
        private void btn_attach_Click(object sender, EventArgs e) {
            ath_bar_workshop_att_action("attach");
        }
        //-------------------------------------------------------------
        private void btn_detach_Click(object sender, EventArgs e) {
            ath_bar_workshop_att_action("detach");
        }
        //-------------------------------------------------------------
        private void lb_bind_lst_SelectedIndexChanged(object sender, EventArgs e) {
            ath_bar_workshop_att_action("bind_lst");
        }
        //--------------------------------------------------------------
        private void tb_value_Validating(object sender, CancelEventArgs e) {
            cplTextBox tb = (cplTextBox)sender;
            // Only text changed by the user is written back. Leaving the box without editing
            // neither rewrites VALUE nor triggers a rebuild.
            if (tb.Modified) {
                ath_bar_workshop_att_action("value");
            }
        }
        //--------------------------------------------------------------
        private void ath_bar_workshop_att_action(string key) {
            // The rebuild changes the grid rows, the list box selection and the text box, and
            // these raise the same events. Without this guard those events would start nested
            // actions and rebuilds.
            if (m_defaults_is_running)
                return;

            //get -----------------------------------
            string cfg = "";
            // All state is read fresh from the configuration on every call, so the configuration
            // stays the single source of truth between events.
            Main.cfgGet(new object[] { "*WORKSHOP*", "CFG" }, ref cfg);

            string bind_mode = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "MODE" }, ref bind_mode);
            // An empty mode is treated as "CAPTION", the same default the rebuild uses.
            if (bind_mode.Length == 0)
                bind_mode = "CAPTION";

            string act_layout = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "LAYOUT" }, ref act_layout);

            string act_dwt = "";
            Main.cfgGet(new object[] { cfg, "DWT" }, ref act_dwt);

            string[] atts = new string[] { };
            // This is the same lookup and key order the rebuild uses to fill the grid, so
            // atts[row] maps a grid row to its attribute name.
            DataItem dwt_atts = Main.cfgGet(new object[] { "*DWT*", act_dwt, "LAYOUT", act_layout, bind_mode, "ATT" });
            object[] keys = new object[] { };
            if (dwt_atts != null)
                dwt_atts.getKeyList(ref keys);

            if (keys.Length != 0) {
                atts = new string[keys.Length];
                keys.CopyTo(atts, 0);
            }

            string act_att = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "ACT_ATT" }, ref act_att);

            // With init=false this only prunes stale bindings. It returns the key-to-label table
            // in which keys already bound to a layout attribute have a null label.
            DataItem binds = ath_bar_workshop_att_binds(bind_mode, false);

            string act_bind = "";
            Main.cfgGet(new object[] { cfg, "DRAWING", "ACT_BIND" }, ref act_bind);


            //actions ------------------------------
            if (key == "frame") {
                // Switching the mode makes the rebuild load the attribute set of the other block
                // type and re-resolve ACT_ATT and ACT_BIND against it.
                Main.cfgSet(new object[] { cfg, "DRAWING", "MODE" }, "FRAME");
                ath_bar_workshop_att_defaults();
            }
            else if (key == "caption") {
                Main.cfgSet(new object[] { cfg, "DRAWING", "MODE" }, "CAPTION");
                ath_bar_workshop_att_defaults();
            }
            else if (key == "att_lst") {
                // Example: with atts {A, B, C} and row 2 entered, sel_att is C. ACT_ATT is written
                // and the dialog rebuilt only when C differs from the stored value, so re-entering
                // the active row costs nothing.
                int curRow = -1;
                curRow = m_curRow;

                string sel_att = "";
                if (curRow != -1)
                    sel_att = atts[curRow];

                if (sel_att != act_att) {
                    Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_ATT" }, sel_att);
                    ath_bar_workshop_att_defaults();
                }
            }
            else if (key == "bind_lst") {
                int sel_idx = lb_bind_lst.SelectedIndex;

                keys = new object[] { };
                if (binds != null)
                    binds.getKeyList(ref keys);

                // Maps the list-box index to a key from binds. The box skips keys with an empty
                // label, including keys nulled as "already used", so only listed keys count.
                List<string> shown_keys = new List<string>();
                foreach (string bk in keys) {
                    string bk_label = "";
                    binds.get(bk, ref bk_label);
                    if (bk_label.Length > 0)
                        shown_keys.Add(bk);
                }
                // Example: keys {PATH, FILE, LAYOUT} where FILE is already bound, so its label is
                // empty. The box shows PATH and LAYOUT, and index 1 resolves to LAYOUT, not FILE.
                string sel_bind = shown_keys[sel_idx];
                if (sel_bind != act_bind) {
                    Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_BIND" }, sel_bind);
                    ath_bar_workshop_att_defaults();
                }
            }
            else if (key == "attach") {
                // Binds the active attribute to the selected key. The attribute's fixed VALUE
                // under "*DWT*" is left in place; the grid simply shows the binding preview
                // instead.
                Main.cfgSet(new object[] { cfg, "BIND", bind_mode, act_att }, act_bind);
                string act_val = "";
                if (binds != null)
                    binds.get(act_bind, ref act_val);

                ath_bar_workshop_att_defaults();
            }
            else if (key == "detach") {
                string batt_val = "";

                // The old binding key is read before the binding is cleared by writing null.
                Main.cfgGet(new object[] { cfg, "BIND", bind_mode, act_att }, ref batt_val);
                Main.cfgSet(new object[] { cfg, "BIND", bind_mode, act_att }, null);
                // Making the freed key the active bind selects it again in the list box, where it
                // reappears because it is no longer in use.
                Main.cfgSet(new object[] { cfg, "DRAWING", "ACT_BIND" }, batt_val);

                ath_bar_workshop_att_defaults();
            }
            else if (key == "value") {
				string val = tb_value.Text;
                // The fixed text is stored in the layout's attribute definition. That path
                // contains no config name, only the drawing template, layout, mode and attribute.
                Main.cfgSet(new object[] { "*DWT*", act_dwt, "LAYOUT", act_layout, bind_mode, "ATT", act_att, "VALUE" }, val);
                ath_bar_workshop_att_defaults();
            }
            //-------------------------------------------------

        }
        //---------------------------------------------
        //---------------------------------------------
        private void ath_bar_workshop_att_defaults()
        {
            // Set before any control is touched, because every control update below can raise an
            // event that would otherwise re-enter ath_bar_workshop_att_action.
            m_defaults_is_running = true;

            //get--------------------------------
            DataItem dwt_atts = new DataItem();

            string cfg="";
            Main.cfgGet (new object[]{ "*WORKSHOP*", "CFG"}, ref cfg);

            string bind_mode="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "MODE"}, ref bind_mode);
            if (bind_mode.Length == 0)
                bind_mode = "CAPTION";

            string act_layout="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "LAYOUT"}, ref act_layout);

            string act_dwt="";
            Main.cfgGet(new object[]{ cfg, "DWT"}, ref act_dwt);

            string[] atts = new string[] { };
            object[] keys = new object[] { };
            // Attributes are only looked up when both the drawing template and the layout are
            // named. Otherwise atts stays empty and the dialog takes the deactivated branch below.
            if (act_dwt.Length > 0 && act_layout.Length > 0) {
                dwt_atts = Main.cfgGet(new object[] { "*DWT*", act_dwt, "LAYOUT", act_layout, bind_mode, "ATT" });
                if (dwt_atts != null)
                    dwt_atts.getKeyList(ref keys);

                if (keys.Length != 0) {
                    atts = new string[keys.Length];
                    keys.CopyTo(atts, 0);
                }
            }

            // Writes back the resolved mode, so an empty MODE is stored as "CAPTION".
            Main.cfgSet(new object[] { cfg, "DRAWING", "MODE" }, bind_mode);


            //dlg--------------------------------------
            lbl_layout.Text = act_layout.Length > 0 ? act_layout : "";
            lbl_dwt.Text = act_dwt.Length > 0 ? act_dwt : "";
            // Any mode other than "CAPTION" is shown as frame mode.
            if (bind_mode == "CAPTION") {
                radio_caption.Checked = true;
                radio_frame.Checked = false;
            }
            else {
                radio_caption.Checked = false;
                radio_frame.Checked = true;
            }

            // Controls are enabled only when the layout actually defines attributes for this mode.
            if (act_dwt.Length > 0 && act_layout.Length > 0 && atts.Length != 0) {
                //aktivieren
                Control[] cc = new Control[] { dgv_att_lst, lb_bind_lst, tb_value, btn_attach, btn_detach };
                foreach (Control c in cc)
                    c.Enabled = true;


                //laden-----------------------------
                atts = new string[] { };
                // Reloads the attribute keys with the same lookup as above, keeping grid rows in
                // key order.
                dwt_atts = Main.cfgGet(new object[] { "*DWT*", act_dwt, "LAYOUT", act_layout, bind_mode, "ATT" });
                keys = new object[] { };
                if (dwt_atts != null)
                	dwt_atts.getKeyList(ref keys);

                if (keys.Length != 0) {
                    atts = new string[keys.Length];
                    keys.CopyTo(atts, 0);
                }

                string act_att="";
                Main.cfgGet(new object[]{ cfg, "DRAWING", "ACT_ATT"}, ref act_att);

                // A stored ACT_ATT that the current attribute set does not contain, for example
                // after switching mode, falls back to the first attribute. With atts {X, Y} and
                // ACT_ATT "Z", X becomes active and is written back.
                if (atts.Length != 0 && Array.IndexOf(atts, act_att) == -1)
                    act_att = atts[0];

                Main.cfgSet(new object[]{ cfg, "DRAWING", "ACT_ATT"}, act_att);

                //att_lst---------------------------------
                for (int i = 0; i < atts.Length; ++i) {
					string att_lab="";
                    Main.cfgGet(new object[]{ "*DWT*", act_dwt, "LAYOUT", act_layout, bind_mode, "ATT", atts[i], "LABEL"}, ref att_lab);

					string att_val="";
                    Main.cfgGet(new object[]{ "*DWT*", act_dwt, "LAYOUT", act_layout, bind_mode, "ATT", atts[i], "VALUE"}, ref att_val);

                    string bind="";
                    Main.cfgGet(new object[]{ cfg, "BIND", bind_mode, atts[i]}, ref bind);

                    if (bind.Length > 0)
                        dgv_att_lst.UpdateLine(i, new object[2] { att_lab,
                        ath_workshop_att_bind_value(bind)});
                    else
                        dgv_att_lst.UpdateLine(i, new object[2] { att_lab, att_val});
                }

                // Rows updated in place may leave extra rows from a longer earlier list, and this
                // removes them.
                dgv_att_lst.RemoveLinesFrom(atts.Length);

                if (act_att.Length > 0) {
                    string act_bind="";
                    Main.cfgGet(new object[] { cfg, "BIND", bind_mode, act_att }, ref act_bind);

                    string act_val="";
                    Main.cfgGet(new object[] { "*DWT*", act_dwt, "LAYOUT", act_layout, bind_mode,
						                  "ATT", act_att, "VALUE" }, ref act_val);

                    // The row of the active attribute is selected, except during a RowEnter-driven
                    // rebuild where the grid is already moving to that row.
                    if (atts.Length != 0 && Array.IndexOf(atts, act_att) != -1) {
                        int idx=-1;
                        idx = Array.IndexOf(atts, act_att);
                        if (idx != -1 && !rowChanged)
                            dgv_att_lst.Rows[idx].Selected=true;
                    }

                    //value
                    if (act_bind.Length > 0) {
                        tb_value.Text="";
                        tb_value.Enabled = false;
                        btn_detach.Enabled = true;
                        btn_attach.Enabled = false;
                    }
                    else {
                        tb_value.Text = act_val;
                        tb_value.Enabled = true;
                        btn_detach.Enabled = false;
                        btn_attach.Enabled = true;
                    }

                    //valid binds
                    DataItem binds = ath_bar_workshop_att_binds(bind_mode, false);
                    string act_bind_key="";
                    Main.cfgGet(new object[]{ cfg, "DRAWING", "ACT_BIND"}, ref act_bind_key);

                    keys = new object[]{ };
                    if (binds != null)
                        binds.getKeyList(ref keys);

                    // A stored ACT_BIND that is no longer among the binding keys falls back to the
                    // first key, which is written back.
                    if (keys.Length != 0 && Array.IndexOf(keys, act_bind_key) == -1)
                        act_bind_key = (string)keys[0];

                    Main.cfgSet(new object[]{ cfg, "DRAWING", "ACT_BIND"}, act_bind_key);

                    // shown_keys is kept parallel to the list box items, so item i belongs to
                    // shown_keys[i]. The "bind_lst" action rebuilds the same mapping to turn
                    // SelectedIndex back into a key.
                    lb_bind_lst.Items.Clear();
                    List<string> shown_keys = new List<string>();
                    foreach (string key in keys) {
						string key_label = "";
                        binds.get(key, ref key_label);
                        if (key_label.Length > 0) {
                            lb_bind_lst.Items.Add(key_label);
                            shown_keys.Add(key);
                        }
                    }

                    // The active key is selected only when it is listed. With no bind key at all,
                    // the list and the attach button are disabled.
                    if (act_bind_key.Length > 0)
                    {
                        if (shown_keys.IndexOf(act_bind_key) != -1)
                        {
                            lb_bind_lst.SelectedIndex = shown_keys.IndexOf(act_bind_key);
                        }
                    }
                    else
                    {
                        lb_bind_lst.Enabled = false;
                        btn_attach.Enabled = false;
                    }

                    //warning
                    pb_error.Visible = false;
                    lbl_msg.Text = "";
                }
            }
            else {
                //deactivate
                dgv_att_lst.RemoveLinesFrom(0);
                lb_bind_lst.Items.Clear();
                tb_value.Text = "";

                Control[] cc = new Control[] { dgv_att_lst, lb_bind_lst, tb_value, btn_attach, btn_detach };
                foreach (Control c in cc)
                    c.Enabled = false;

                pb_error.Visible = true;
                pb_error.BackColor = Color.Red;
                if (bind_mode == "CAPTION")
                    lbl_msg.Text = Main.msgGet("ATH_CS_BAR_166", "Kein Plankopf im Layout");
                else
                    lbl_msg.Text = Main.msgGet("ATH_CS_BAR_167", "Kein Planrahmen im Layout");
            }

            // Cleared only at the end, so events raised during the whole rebuild are ignored.
            m_defaults_is_running = false;
        }
        //---------------------------------------------
        public static DataItem cpl_bar_workshop_att_key() {
            // Default bindings per mode: each entry maps a bind key to extra layout attribute
            // names it should bind to. During seeding the key itself is also tried, so
            // CAPTION/CCOM tries the attributes CCOM, ORDER and AUFTR.
            DataItem atts = new DataItem();
            atts.set(new object[] { "FRAME", "PATH" },
                new string[] { "ATH_PATH_PL" });

            atts.set(new object[] { "CAPTION", "CCOM" },
                new string[] { "ORDER", "AUFTR" });

            atts.set(new object[] { "CAPTION", "CPART" },
                new string[] { "PART", "TA" });

            atts.set(new object[] { "CAPTION", "PROJECT" },
                new string[] { "OBJECT", "OBJEKT" });

            atts.set(new object[] { "CAPTION", "ARCHITECT" },
                new string[] { "ARCHITEKT" });

            atts.set(new object[] { "CAPTION", "CREAT" },
                new string[] { "ERST_DATUM" });

            atts.set(new object[] { "CAPTION", "USER" },
                new string[] { "DRAW", "GEZ" });

            atts.set(new object[] { "CAPTION", "SCALE" },
                new string[] { "MASST" });

            atts.set(new object[] { "CAPTION", "FILE" },
                new string[] { "DATEI" });

            atts.set(new object[] { "CAPTION", "DATE_TIME" },
                new string[] { "DATUM_ZEIT" });

            atts.set(new object[] { "CAPTION", "LAYOUT" },
                new string[] { "LAYOUT" });

            atts.set(new object[] { "CAPTION", "PATH" },
                new string[] { "PATH" });

            atts.set(new object[] { "CAPTION", "TIME" },
                new string[] { "TIME" });

            atts.set(new object[] { "CAPTION", "PAGE" },
                new string[] { "SEITE" });

            return atts;
        }
        //---------------------------------------------
        //---------------------------------------------
        public static DataItem ath_bar_workshop_att_binds(string mode, bool init) {
            // Maps each bind key to its display label. Composite entries get a "- " prefix, and
            // labels come from Main.msgGet with German fallbacks.
            DataItem binds = new DataItem();
			string cfg="";
            Main.cfgGet(new object[]{ "*WORKSHOP*", "CFG"}, ref cfg);

			string act_dwt="";
            Main.cfgGet(new object[]{ cfg, "DWT"}, ref act_dwt);

			string act_layout="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "LAYOUT"}, ref act_layout);

			string ftyp="";
            // TAGGING_MODE decides whether the position part is labelled as identifier or as
            // position.
            Main.cfgGet(new object[]{ cfg, "TAGGING_MODE"}, ref ftyp);

            //erstellen short
            binds.set("PATH", Main.msgGet("PLKO25", "Zeichnungspfad"));
            binds.set("PATH_FULL", "- " + Main.msgGet("ATH_CS_BAR_170", "Zeichnungspfad Datei"));
            binds.set("FILE", Main.msgGet("PLKO22", "Datei"));

            binds.set("LAYOUT", Main.msgGet("PLKO24", "Layout"));
            binds.set("SCALE", Main.msgGet("PLKO20", "Massstab/Format"));
            binds.set("CREAT", Main.msgGet("PLKO18", "Erstellungsdatum"));
            binds.set("DATE", Main.msgGet("ATH_CS_BAR_165", "Datum"));
            binds.set("DATE_TIME", "- " + Main.msgGet("ATH_CS_BAR_165", "Datum") + "," + Main.msgGet("PLKO26", "Zeit"));
            binds.set("TIME", Main.msgGet("PLKO26", "Zeit"));

            binds.set("USER", Main.msgGet("ATH_CS_BAR_163", "Bearbeiter"));

            binds.set("CCOM", Main.msgGet("PLKO09", "Auftrag"));
            binds.set("CCOM_CPART", "- " + Main.msgGet("PLKO09", "Auftrag")
                + "+" + Main.msgGet("PLKO10", "Teilauftrag"));

			string pos="";
            pos = ftyp == "TAGGING" ? Main.msgGet("QUAVANOR3D_105", "Kennung") : Main.msgGet("ATH_CS_BAR_168", "Position");
            binds.set("CCOM_CPART_CPOS", "- " + Main.msgGet("PLKO09", "Auftrag") + "+"
                + Main.msgGet("PLKO10", "Teilauftrag")
                + "+" + pos);

            binds.set("CPART", Main.msgGet("PLKO10", "Teilauftrag"));

            binds.set("CPOS", pos);
            binds.set("ORDER", Main.msgGet("ATH_CS_BAR_161", "Artikel"));
            binds.set("ORDER_LABEL", "- " + Main.msgGet("ATH_CS_BAR_161", "Artikel") + "+"
                + Main.msgGet("ATH_CS_BAR_164", "Bezeichnung"));

            binds.set("LABEL", Main.msgGet("ATH_CS_BAR_164", "Bezeichnung"));
            binds.set("NBR", Main.msgGet("QUAVANOR3D_182", "Stückzahl"));

            binds.set("PROJECT", Main.msgGet("QUAVANOR3D_183", "Bezeichnung Auftrag"));
            binds.set("LOT", Main.msgGet("QUAVANOR3D_184", "Bezeichnung Teilauftrag"));

            binds.set("BGR", Main.msgGet("QUAVANOR3D_185", "Baugruppe"));

            binds.set("MAT", Main.msgGet("QUAVANOR3D_186", "Material"));

            // The LEN key is offered only when the active config is "*BAR_EXT*".
            if (cfg == "*BAR_EXT*")
                binds.set("LEN", Main.msgGet("QUAVANOR3D_187", "Länge"));

            binds.set("ARCHITECT", Main.msgGet("ATH_BUILD_012", "Architekt"));
            binds.set("PAGE", Main.msgGet("QUAVANOR3D_188", "Seite"));


            //config
            object[] atts = new object[] { };
            // Names of the attributes the layout defines for this mode; the pruning and seeding
            // below are checked against them.
            Main.cfgDir(new object[] { "*DWT*", act_dwt, "LAYOUT", act_layout, mode, "ATT" }, ref atts);

            //default key
            DataItem default_keys = cpl_bar_workshop_att_key().get(mode);

            //wildcard anlegen
            if (Main.cfgGet(new object[] { cfg, "BIND", mode, "***" }) == null)
                Main.cfgSet(new object[] { cfg, "BIND", mode, "***" }, "");

            //clear
            object[] bindAtts = new object[] { };
            // Pruning: any stored binding for an attribute the layout no longer defines is
            // cleared. Example: bindings for A and OLD with a layout defining only A leave only A
            // bound.
            if (Main.cfgDir(new object[] { cfg, "BIND", mode }, ref bindAtts))
                bindAtts = Basics.CplArray.Remove(bindAtts, "***");

            foreach (object b in bindAtts) {
                if (!Basics.CplArray.Contains(atts, b))
                    Main.cfgSet(new object[] { cfg, "BIND", mode, b }, null);
            }

            //set defaults in layout
            if (init) {
                object[] keys = new object[] { };
                if (default_keys != null)
                    default_keys.getKeyList(ref keys);

                // default_keys is null for a mode without defaults, in which case keys stays empty
                // and this loop does nothing.
                foreach (object key in keys) {
                    string[] default_att = new string[] { };
                    default_keys.get(key, ref default_att);
                    default_att = CplArray.InsertAt(default_att, 0, (string)key);

                    foreach (string att in default_att) {
                        if (Basics.CplArray.Contains(atts, (object)att) && Main.cfgGet(new object[] { cfg, "BIND", mode, att }) == null)
                            Main.cfgSet(new object[] { cfg, "BIND", mode, att }, key);
                    }
                }
            }

            //ohne config eintrag = user
            DataItem dwt_atts = Main.cfgGet(new object[] { "*DWT*", act_dwt, "LAYOUT", act_layout, mode, "ATT" });
            object[] layout_atts = new object[] { };
            if (dwt_atts != null)
                dwt_atts.getKeyList(ref layout_atts);

            // Every key already bound to a layout attribute gets a null label, so the list box
            // hides it and each key can be attached to only one attribute through the dialog.
            for (int i = 0; i < layout_atts.Length; ++i) {
                string bind = "";
                if (Main.cfgGet(new object[] { cfg, "BIND", mode, layout_atts[i] }, ref bind))
                    binds.set(bind, null);
            }

            return binds;
        }
        //--------------------------------------------
        public string ath_workshop_att_bind_value(string bind) {
            // Builds the bracketed preview text for a bind key. Only date, time, path, prefix,
            // scale, layout and user name are live values; the other keys show their label text.
            // Unknown keys give "[...]".
            string value = "";

			string cfg="";
            Main.cfgGet(new object[]{ "*WORKSHOP*", "CFG"}, ref cfg);
			string act_layout="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "LAYOUT"}, ref act_layout);

			string path="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "PATH"}, ref path);
			string pre="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "PREFIX"}, ref pre);
			string scaleMode="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "SCALEMODE"}, ref scaleMode);
			string canNoScale="";
            Main.cfgGet(new object[]{ cfg, "DRAWING", "CANNOSCALE"}, ref canNoScale);
			string ftyp="";
            Main.cfgGet(new object[]{ cfg, "TAGGING_MODE"}, ref ftyp);

			string pos="";
            pos = ftyp == "TAGGING" ? Main.msgGet("QUAVANOR3D_105", "Kennung") : Main.msgGet("ATH_CS_BAR_169", "Positionsnummer");

			string date="";
			string time="";
            // Date and time are fetched once up front, whichever key is asked for.
            Main.strDate(ref date);
            Main.strTime(ref time);
            if (bind == "DATE_TIME") {
                // DATE_TIME includes the time only when a "tim_dat" entry exists in the
                // configuration.
                if (Main.cfgGet("tim_dat") != null) {
                    value = "[" + date + ", " + time + "]";
                }
                else {
                    value = "[" + date + "]";
                }
            }
            else if (bind == "TIME") {
                value = "[" + time + "]";
            }
            else if (bind == "DATE") {
                value = "[" + date + "]";
            }
            else if (bind == "CREAT") {
                value = "[" + date + "]";
            }
            else if (bind == "PATH_FULL") {
                // "****" stands in for the part of the file name after the prefix.
                value = "[" + path + pre + "****.dwg]";
            }
            else if (bind == "PATH") {
                value = "[" + path + "]";
            }
            else if (bind == "FILE") {
                value = "[" + pre + "****]";
            }
            else if (bind == "SCALE") {
                // Example: with SCALEMODE "FIX" and CANNOSCALE "1:50" the preview is "[1:50]". Any
                // other scale mode gives "[M 1:*]".
                if (scaleMode == "FIX") {
                    value = "[" + canNoScale + "]";
                }
                else {
                    value = "[M 1:*]";
                }
            }
            else if (bind == "LAYOUT") {
                value = "[" + act_layout + "]";
            }
            else if (bind == "CREATE") {
                value = "[" + date + "]";
            }
            else if (bind == "CCOM") {
                value = "[" + Main.msgGet("PLKO09", "Auftrag") + "]";
            }
            else if (bind == "CCOM_CPART") {
                value = "[" + Main.msgGet("PLKO09", "Auftrag") + "+"
                    + Main.msgGet("PLKO10", "Teilauftrag")
                    + "]";
            }
            else if (bind == "CCOM_CPART_CPOS") {
                value = "[" + Main.msgGet("PLKO09", "Auftrag") + "+"
                    + Main.msgGet("PLKO10", "Teilauftrag") + "+" + pos + "]";
            }
            else if (bind == "CPART") {
                value = "[" + Main.msgGet("PLKO10", "Teilauftrag") + "]";
            }
            else if (bind == "CPOS") {
                value = "[" + pos + "]";
            }
            else if (bind == "ORDER") {
                value = "[" + Main.msgGet("ATH_CS_BAR_162", "Artikelnummer") + "]";
            }
            else if (bind == "ORDER_LABEL") {
                value = "[" + Main.msgGet("ATH_CS_BAR_162", "Artikel") + "+"
                    + Main.msgGet("ATH_CS_BAR_164", "Bezeichnung") + "]";
            }
            else if (bind == "LABEL") {
                value = "[" + Main.msgGet("ATH_CS_BAR_164", "Bezeichnung") + "]";
            }
            else if (bind == "USER") {
				// Reads the "username" environment variable. If it is unset the value is null and
				// the concatenation yields "[]".
				string user_full_name = System.Environment.GetEnvironmentVariable("username");
                value = "[" + user_full_name + "]";
            }
            else if (bind == "NBR") {
                value = "[" + Main.msgGet("ATH_OBJ_097", "Anzahl") + "]";
            }
            else if (bind == "PROJECT") {
                value = "[" + Main.msgGet("QUAVANOR3D_183", "Bezeichnung Auftrag") + "]";
            }
            else if (bind == "LOT") {
                value = "[" + Main.msgGet("QUAVANOR3D_184", "Bezeichnung Teilauftrag") + "]";
            }
            else if (bind == "BGR") {
                value = "[" + Main.msgGet("QUAVANOR3D_185", "Baugruppe") + "]";
            }
            else if (bind == "MAT") {
                value = "[" + Main.msgGet("QUAVANOR3D_186", "Material") + "]";
            }
            else if (bind == "LEN") {
                value = "[" + Main.msgGet("QUAVANOR3D_187", "Länge") + "]";
            }
            else if (bind == "ARCHITECT") {
                value = "[" + Main.msgGet("ATH_BUILD_012", "Architekt") + "]";
            }
            else if (bind == "PAGE") {
                value = "[" + Main.msgGet("QUAVANOR3D_188", "Seite") + "]";
            }

            else
                value = "[...]";

            return value;
        }
        //------------------------------------------
        protected override void Dispose(bool disposing) {
            // Releases designer components only on an explicit dispose, then lets the base form
            // clean up.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //-----------------------------------------
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarWorkshopAttDlg));
            this.lbl_dwt = new System.Windows.Forms.Label();
            this.lbl_layout = new System.Windows.Forms.Label();
            this.radio_caption = new System.Windows.Forms.RadioButton();
            this.radio_frame = new System.Windows.Forms.RadioButton();
            this.dgv_att_lst = new QuavaNorSharp.Controls.CplDataGridView();
            this.lbl_att = new System.Windows.Forms.Label();
            this.lbl_value = new System.Windows.Forms.Label();
            this.btn_attach = new System.Windows.Forms.Button();
            this.btn_detach = new System.Windows.Forms.Button();
            this.tb_value = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.lb_bind_lst = new System.Windows.Forms.ListBox();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_att_lst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(397, 509);
            this.panel4.TabIndex = 0;
            // 
            // lbl_dwt
            // 
            this.lbl_dwt.AutoSize = true;
            this.lbl_dwt.Location = new System.Drawing.Point(12, 9);
            this.lbl_dwt.Name = "lbl_dwt";
            this.lbl_dwt.Size = new System.Drawing.Size(40, 13);
            this.lbl_dwt.TabIndex = 1;
            this.lbl_dwt.Text = "lbl_dwt";
            // 
            // lbl_layout
            // 
            this.lbl_layout.AutoSize = true;
            this.lbl_layout.Location = new System.Drawing.Point(12, 31);
            this.lbl_layout.Name = "lbl_layout";
            this.lbl_layout.Size = new System.Drawing.Size(51, 13);
            this.lbl_layout.TabIndex = 2;
            this.lbl_layout.Text = "lbl_layout";
            // 
            // radio_caption
            // 
            this.radio_caption.AutoSize = true;
            this.radio_caption.Location = new System.Drawing.Point(15, 59);
            this.radio_caption.Name = "radio_caption";
            this.radio_caption.Size = new System.Drawing.Size(67, 17);
            this.radio_caption.TabIndex = 3;
            this.radio_caption.TabStop = true;
            this.radio_caption.Text = "Plankopf";
            this.radio_caption.UseVisualStyleBackColor = true;
            this.radio_caption.Click += new System.EventHandler(this.radio_caption_Click);
            // 
            // radio_frame
            // 
            this.radio_frame.AutoSize = true;
            this.radio_frame.Location = new System.Drawing.Point(140, 59);
            this.radio_frame.Name = "radio_frame";
            this.radio_frame.Size = new System.Drawing.Size(81, 17);
            this.radio_frame.TabIndex = 4;
            this.radio_frame.TabStop = true;
            this.radio_frame.Text = "Planrahmen";
            this.radio_frame.UseVisualStyleBackColor = true;
            this.radio_frame.Click += new System.EventHandler(this.radio_frame_Click);
            // 
            // dgv_att_lst
            // 
            this.dgv_att_lst.AllowUserToAddRows = false;
            this.dgv_att_lst.AllowUserToDeleteRows = false;
            this.dgv_att_lst.AllowUserToResizeRows = false;
            this.dgv_att_lst.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_att_lst.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_att_lst.ColumnHeadersVisible = false;
            this.dgv_att_lst.Location = new System.Drawing.Point(15, 114);
            this.dgv_att_lst.MultiSelect = false;
            this.dgv_att_lst.Name = "dgv_att_lst";
            this.dgv_att_lst.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_att_lst.Size = new System.Drawing.Size(378, 384);
            this.dgv_att_lst.TabIndex = 6;
            this.dgv_att_lst.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_att_lst_RowEnter);
            // 
            // lbl_att
            // 
            this.lbl_att.AutoSize = true;
            this.lbl_att.Location = new System.Drawing.Point(12, 90);
            this.lbl_att.Name = "lbl_att";
            this.lbl_att.Size = new System.Drawing.Size(46, 13);
            this.lbl_att.TabIndex = 5;
            this.lbl_att.Text = "Attribute";
            // 
            // lbl_value
            // 
            this.lbl_value.AutoSize = true;
            this.lbl_value.Location = new System.Drawing.Point(442, 90);
            this.lbl_value.Name = "lbl_value";
            this.lbl_value.Size = new System.Drawing.Size(36, 13);
            this.lbl_value.TabIndex = 9;
            this.lbl_value.Text = "Werte";
            // 
            // btn_attach
            // 
            this.btn_attach.Location = new System.Drawing.Point(399, 242);
            this.btn_attach.Name = "btn_attach";
            this.btn_attach.Size = new System.Drawing.Size(40, 23);
            this.btn_attach.TabIndex = 7;
            this.btn_attach.Text = "<";
            this.btn_attach.UseVisualStyleBackColor = true;
            this.btn_attach.Click += new System.EventHandler(this.btn_attach_Click);
            // 
            // btn_detach
            // 
            this.btn_detach.Location = new System.Drawing.Point(399, 271);
            this.btn_detach.Name = "btn_detach";
            this.btn_detach.Size = new System.Drawing.Size(40, 23);
            this.btn_detach.TabIndex = 8;
            this.btn_detach.Text = ">";
            this.btn_detach.UseVisualStyleBackColor = true;
            this.btn_detach.Click += new System.EventHandler(this.btn_detach_Click);
            // 
            // tb_value
            // 
            this.tb_value.Location = new System.Drawing.Point(444, 478);
            this.tb_value.Name = "tb_value";
            this.tb_value.Size = new System.Drawing.Size(172, 20);
            this.tb_value.TabIndex = 11;
            this.tb_value.Validating += new System.ComponentModel.CancelEventHandler(this.tb_value_Validating);
            // 
            // lbl_msg
            // 
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new System.Drawing.Point(40, 515);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(121, 13);
            this.lbl_msg.TabIndex = 12;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "Kein Plankopf im Layout";
            // 
            // pb_error
            // 
            this.pb_error.BackColor = System.Drawing.Color.Red;
            this.pb_error.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb_error.Location = new System.Drawing.Point(17, 515);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(14, 14);
            this.pb_error.TabIndex = 49;
            this.pb_error.TabStop = false;
            // 
            // lb_bind_lst
            // 
            this.lb_bind_lst.FormattingEnabled = true;
            this.lb_bind_lst.Location = new System.Drawing.Point(445, 113);
            this.lb_bind_lst.Name = "lb_bind_lst";
            this.lb_bind_lst.Size = new System.Drawing.Size(171, 355);
            this.lb_bind_lst.TabIndex = 10;
            this.lb_bind_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bind_lst_SelectedIndexChanged);
            // 
            // AthBarWorkshopAttDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(634, 541);
            this.Controls.Add(this.lb_bind_lst);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.pb_error);
            this.Controls.Add(this.tb_value);
            this.Controls.Add(this.btn_detach);
            this.Controls.Add(this.btn_attach);
            this.Controls.Add(this.lbl_value);
            this.Controls.Add(this.lbl_att);
            this.Controls.Add(this.dgv_att_lst);
            this.Controls.Add(this.radio_frame);
            this.Controls.Add(this.radio_caption);
            this.Controls.Add(this.lbl_layout);
            this.Controls.Add(this.lbl_dwt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthBarWorkshopAttDlg";
            this.Text = "BAR_WORKSHOP_ATT";
            this.Controls.SetChildIndex(this.lbl_dwt, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lbl_layout, 0);
            this.Controls.SetChildIndex(this.radio_caption, 0);
            this.Controls.SetChildIndex(this.radio_frame, 0);
            this.Controls.SetChildIndex(this.dgv_att_lst, 0);
            this.Controls.SetChildIndex(this.lbl_att, 0);
            this.Controls.SetChildIndex(this.lbl_value, 0);
            this.Controls.SetChildIndex(this.btn_attach, 0);
            this.Controls.SetChildIndex(this.btn_detach, 0);
            this.Controls.SetChildIndex(this.tb_value, 0);
            this.Controls.SetChildIndex(this.pb_error, 0);
            this.Controls.SetChildIndex(this.lbl_msg, 0);
            this.Controls.SetChildIndex(this.lb_bind_lst, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_att_lst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
