/*
 * Lets the user choose, for each of the four corners of the current element, how its cut is made
 * ("G" for Gehrung, "H" for horizontal run-through, "V" for vertical run-through), and optionally
 * copy that cut to similar elements. DlgInit runs defaults0, which rebuilds the list of similar
 * elements and the stored CONGENIAL selection, and then defaults, which copies the stored cuts
 * into the radio buttons and the list selection and draws the preview. Every radio click, list
 * change or take press goes through action. action writes the change into the static _elemData
 * store shared by all instances, then redraws through cpl_dcl_image_elem. While either defaults
 * method runs, m_defaults_is_running makes action return at once, so selection changes made from
 * code write nothing back.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using QuavaNorSharp.Basics;
using Cpl_Net;

/****************************************************************************/

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemCutDlg : CplForm
    {
        /// <summary>
        /// Konstruktor
        /// </summary>

        public ElemCutDlg()
        {
            // The controls are created before m_isInitialized is set, so the flag is never true
            // while they are still missing.
            InitializeComponent();

            m_isInitialized = true;
        }

        /// <summary>
        /// Initialisieren
        /// </summary>

        public override void DlgInit()
        {
            /// Basis-Definitionen

            setFormText("ATH_DRAW_CS_001", "Zuschnitt");  // Zuschnitt

            // Help topic key and the dialog's identifier string, both kept in fields of the
            // CplForm base.
            m_helpTopic = "~_ELEM_CUT";
            m_bez = "ELEM_CUT";

            /// Ressourcen definieren

            setRscMAP();

            /// Voreinstellungen

            defaults0();
            // defaults must follow defaults0. It selects list rows by their position in the list
            // defaults0 has just filled, and it iterates the CONGENIAL array defaults0 has just
            // stored without a null check.
            defaults();

            /// Grafische Darstellung ausrichten

            displayImage1.zoomExtents();
        }

        /// <summary>
        /// Ressourcen definieren
        /// </summary>

        private void setRscMAP()
        {
            /// Kontrollelemente

            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok")); // Ok
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen")); //Abbrechen

            // Gruppenfelder

            /// Ausrichtung der Ressourcen in der Dialogvorlage

            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_027", "Links")); // links
            // Each entry ties a control name to a message key and a fallback text. The top and
            // bottom groups on both sides reuse the same keys (026 for top, 024 for bottom), and
            // the three options of every corner group share keys 017 to 019.
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DRAW_026", "Oben")); // Oben
            RSC_MAP.Add(new CtrlResourceItem(radio_tl_g.Name, "ATH_DCL_DRAW_017", "Gehrung")); // Gehrung
            RSC_MAP.Add(new CtrlResourceItem(radio_tl_h.Name, "ATH_DCL_DRAW_018", "Horizontal durchlaufend")); // Horizontal durchlaufend
            RSC_MAP.Add(new CtrlResourceItem(radio_tl_v.Name, "ATH_DCL_DRAW_019", "Vertikal durchlaufend")); // Vertikal durchlaufend

            /// Ausrichtung der Ressourcen in der Dialogvorlage

            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_024", "Unten")); // unten
            RSC_MAP.Add(new CtrlResourceItem(radio_bl_g.Name, "ATH_DCL_DRAW_017", "Gehrung")); // Gehrung
            RSC_MAP.Add(new CtrlResourceItem(radio_bl_h.Name, "ATH_DCL_DRAW_018", "Horizontal durchlaufend")); // Horizontal durchlaufend
            RSC_MAP.Add(new CtrlResourceItem(radio_bl_v.Name, "ATH_DCL_DRAW_019", "Vertikal durchlaufend")); // Vertikal durchlaufend

            /// Ausrichtung der Ressourcen in der Dialogvorlage

            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_025", "Rechts")); // rechts
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_DRAW_026", "Oben")); // Oben
            RSC_MAP.Add(new CtrlResourceItem(radio_tr_g.Name, "ATH_DCL_DRAW_017", "Gehrung")); // Gehrung
            RSC_MAP.Add(new CtrlResourceItem(radio_tr_h.Name, "ATH_DCL_DRAW_018", "Horizontal durchlaufend")); // Horizontal durchlaufend
            RSC_MAP.Add(new CtrlResourceItem(radio_tr_v.Name, "ATH_DCL_DRAW_019", "Vertikal durchlaufend")); // Vertikal durchlaufend

            /// Ausrichtung der Ressourcen in der Dialogvorlage

            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_DCL_DRAW_024", "Unten")); // unten
            RSC_MAP.Add(new CtrlResourceItem(radio_br_g.Name, "ATH_DCL_DRAW_017", "Gehrung")); // Gehrung
            RSC_MAP.Add(new CtrlResourceItem(radio_br_h.Name, "ATH_DCL_DRAW_018", "Horizontal durchlaufend")); // Horizontal durchlaufend
            RSC_MAP.Add(new CtrlResourceItem(radio_br_v.Name, "ATH_DCL_DRAW_019", "Vertikal durchlaufend")); // Vertikal durchlaufend

            /// Ausrichtung der Ressourcen in der Dialogvorlage

            RSC_MAP.Add(new CtrlResourceItem(lbl.Name, "ATH_ELEM_015", "Gleichartig")); // Gleichartig
            // The list label and the take button are the last entries; upd then applies the whole
            // map to the form's controls.
            RSC_MAP.Add(new CtrlResourceItem(btn_take.Name, "ATH_DCL_DRAW_120", "Übernehmen")); // Übernehmen

            // Ressourcen aktualisieren

            upd("RSC", this.Controls);
        }

        #region Drawing Operations

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_tl_g_Click(object sender, EventArgs e)
        {
            // Every corner option handler passes a key made of the corner (tl, bl, tr, br) plus
            // the option letter (g, h, v). action turns it into a CUT sub-key and a value, e.g.
            // tl_h writes "H" under CUT/TL.
            action("tl_g");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_tl_h_Click(object sender, EventArgs e)
        {
            action("tl_h");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_tl_v_Click(object sender, EventArgs e)
        {
            action("tl_v");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_bl_g_Click(object sender, EventArgs e)
        {
            action("bl_g");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_bl_h_Click(object sender, EventArgs e)
        {
            action("bl_h");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_bl_v_Click(object sender, EventArgs e)
        {
            action("bl_v");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_tr_g_Click(object sender, EventArgs e)
        {
            action("tr_g");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_tr_h_Click(object sender, EventArgs e)
        {
            action("tr_h");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_tr_v_Click(object sender, EventArgs e)
        {
            action("tr_v");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_br_g_Click(object sender, EventArgs e)
        {
            action("br_g");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_br_h_Click(object sender, EventArgs e)
        {
            action("br_h");
        }

        /// <summary>
        /// Aktion ausführen
        /// </summary>

        private void radio_br_v_Click(object sender, EventArgs e)
        {
            action("br_v");
        }

        /// <summary>
        /// Liste der gleichartigen Elemente
        /// </summary>

        private void lb_cogenial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // action re-marks the rows from code, which fires this event again. While it does so
            // it raises m_cut_action_is_running, and this check keeps those events from
            // re-entering action.
            if (!m_cut_action_is_running) action("cogenial");
        }

        /// <summary>
        /// Einstellungen für gleichartige Elemente übernehmen
        /// </summary>

        private void btn_take_Click(object sender, EventArgs e)
        {
            // Copies the current element's cut settings to the elements marked in the list, then
            // redraws the preview.
            action("take");
        }
        #endregion

        #region privat

        /// <summary>
        /// Voreinstellungen für die Bedienelemente vornehmen
        /// </summary>
        /// <remarks>
        /// Ermittlung der gleichartigen Elemente.
        /// </remarks>

        private void defaults0()
        {
            /// Hinweisvariable

            m_defaults_is_running = true;

            /// Steuerdaten
            
            string elem_dir0 = "ELEVATION";

            // An empty DataItem replaces a null snapshot, so the OBJ lookup below finds nothing
            // instead of failing.
            DataItem elemData_cfg = _elemData.gen_from_cfg(true);
            if (elemData_cfg == null) elemData_cfg = new DataItem();

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            /// Aktuelles Element

            DataItem elemData_tree = _elemData.att_get("TREE");

            string[] stack = new string[] { };
              _elemData.att_get("STACK",ref stack);

            string elem_name = "";

            // The element's name sits in TREE under the STACK path followed by an empty key; e.g.
            // stack ["A","B"] is looked up as ["A","B",""]. With an empty stack only the empty key
            // is looked up, at the top level.
            if (stack.Length == 0)
                elemData_tree.get("", ref elem_name);
            else
                elemData_tree.get(CplArray.Append(stack, ""), ref elem_name);

            string elem_obj_name0 = "";

            elemData_cfg.get(new object[] { "FIELD", elem_name, "OBJ" }, ref elem_obj_name0);

            /// Gleichartige Elemente

            string[] elem_cogenial_names = ElemDlg.ath_elem_cogenial_lst(elem_obj_name0);

            /// Bezeichnung

            string elem_obj_bez = "";

            // Display label of the object, taken from the ELEVATION element directory. It builds
            // the title and is then reused as scratch in the list loop below.
            Cpl_Net.Main.elemGet(new object[] { elem_dir0, elem_obj_name0, "", "LABEL" }, ref elem_obj_bez);

            /// Gleichartige Elemente

            string[] elem_cogenial_names0 = new string[] { elem_obj_name0 };

            string[] elem_cogenial_names1 = new string[] { };
            _elemData.att_get("CONGENIAL", ref elem_cogenial_names1);

            // The stored selection from an earlier run is filtered to names that are still
            // similar, and each kept name is inserted at the front, so the current object ends up
            // last. For example, stored [A, B] with both still valid gives [B, A, obj]; names no
            // longer similar are dropped.
            foreach (string name in elem_cogenial_names1)
                if (CplArray.Contains(elem_cogenial_names, name))
                {
                    elem_cogenial_names0 = CplArray.InsertAt(elem_cogenial_names0,0, name);
                }

            // After this, CONGENIAL holds at least the current object name; defaults and congenial
            // iterate it.
            _elemData.att_set("CONGENIAL", elem_cogenial_names0);

            /// Titel setzen

            setFormText("", Cpl_Net.Main.msgGet("ATH_DRAW_017", "Zuschnitt") + " " + Cpl_Net.Main.msgGet(elem_obj_bez, elem_obj_bez));

            /// Liste der Bezeichnungen der Elemente aufbauen

            elem_cogenial_names1 = new string[] { };
            // Row order of the list is the current object first, then the similar names; e.g.
            // object X with similar [A, B] gives [X, A, B]. action and defaults index into this
            // same order.
            elem_cogenial_names1 = CplArray.InsertAt(elem_cogenial_names, 0, elem_obj_name0);

            // Clearing first keeps repeated runs from duplicating rows.
            lb_cogenial.Items.Clear();

            // A row is added for every name, showing the name itself when the label lookup fails,
            // so row indices match positions in this array.
            for (int j = 0; j < elem_cogenial_names1.Count(); j++)
            {
                // The result of elemGet decides the row text; msgGet translates the label and
                // falls back to the label itself.
                if (Cpl_Net.Main.elemGet(new object[] { elem_dir0, elem_cogenial_names1[j], "", "LABEL" }, ref elem_obj_bez))
                    lb_cogenial.Items.Add(Cpl_Net.Main.msgGet(elem_obj_bez, elem_obj_bez));
                else
                    lb_cogenial.Items.Add(elem_cogenial_names1[j]);
            }

            /// Hinweis löschen

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Zeichenaktion ausführen
        /// </summary>

        private void action(string key)
        {
            // Changes that defaults0 or defaults make from code, notably the list's SetSelected
            // calls, raise events that end here. This return keeps them from writing into the
            // store or redrawing during setup.
            if (m_defaults_is_running) return;

            /// Steuerdaten

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            /// Aktuelles Element

            DataItem elemData_tree = _elemData.att_get("TREE");

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            string elem_name = "";

            if (stack.Length == 0)
                elemData_tree.get("", ref elem_name);
            else
                elemData_tree.get(CplArray.Append(stack, ""), ref elem_name);

            DataItem elemData_field = _elemData.att_get("FIELD");

            string elem_obj_name0 = "";

            // Unlike defaults0, which reads it from the configuration snapshot, this takes the
            // object name directly from the FIELD attribute.
            elemData_field.get(new object[] { elem_name, "OBJ" }, ref elem_obj_name0);

            /// Gleichartige Elemente

            string[] elem_cogenial_names = ElemDlg.ath_elem_cogenial_lst(elem_obj_name0);

            /// Ausschnitt oben links

            if (key == "tl_g")
            {
                // Each corner key writes G, H or V under CUT/<corner> for the element at the
                // current STACK path; a given key matches at most one branch.
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "TL" }, "G");
            }

            /// Ausschnitt oben links

            if (key == "tl_h")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "TL" }, "H");
            }
            
            /// Ausschnitt oben links

            if (key == "tl_v")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "TL" }, "V");
            }

            /// Ausschnitt unten links

            if (key == "bl_g")
            {
                // The bottom-left corner and the right-hand corners below follow the same pattern
                // with BL, TR and BR.
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "BL" }, "G");
            }

            /// Ausschnitt unten links

            if (key == "bl_h")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "BL" }, "H");
            }

            /// Ausschnitt unten links

            if (key == "bl_v")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "BL" }, "V");
            }

            /// Ausschnitt oben rechts

            if (key == "tr_g")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "TR" }, "G");
            }

            /// Ausschnitt oben rechts

            if (key == "tr_h")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "TR" }, "H");
            }

            /// Ausschnitt oben rechts

            if (key == "tr_v")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "TR" }, "V");
            }

            /// Ausschnitt unten rechts

            if (key == "br_g")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "BR" }, "G");
            }

            /// Ausschnitt unten rechts

            if (key == "br_h")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "BR" }, "H");
            }

            /// Ausschnitt unten rechts

            if (key == "br_v")
            {
                ElemDlg_Elevation.ath_elem_field_set(stack, new string[] { "CUT", "BR" }, "V");
            }
                        
            /// Gleichartige Elemente

            if (key == "cogenial")
            {
                string[] elem_congenial0 = null;

                // Snapshot of the selected row indices, taken before the selection is cleared
                // below.
                int[] idx = new int[lb_cogenial.SelectedIndices.Count];
                lb_cogenial.SelectedIndices.CopyTo(idx, 0);

                // Row 0 is the current element and is put back if missing; selecting rows 2 and 3
                // gives idx [0, 2, 3].
                if (!CplArray.Contains(idx, 0)) 
                    idx = CplArray.InsertAt(idx,0,0);

                // The selection is cleared and rebuilt, so row 0 shows as selected again even if
                // the user deselected it.
                lb_cogenial.SelectedItems.Clear();

                // Guards the SetSelected calls below, each of which fires SelectedIndexChanged.
                m_cut_action_is_running = true;

                foreach (int j in idx)
                    lb_cogenial.SetSelected(j, true);

                m_cut_action_is_running = false;

                // Names come from the same [current, similar...] order the list was built with,
                // and each is pushed to the front; idx [0, 2] over [X, A, B] stores [B, X].
                foreach (int j in idx)
                    elem_congenial0 = CplArray.InsertAt(elem_congenial0, 0, CplArray.InsertAt(elem_cogenial_names,0,elem_obj_name0)[j]);

                // congenial iterates this stored array when take is pressed.
                _elemData.att_set("CONGENIAL", elem_congenial0);
            }

            /// Gleichartige Elemente übernehmen

            if (key == "take") congenial();  


            // Whatever key was handled, an unknown one included, the preview is rebuilt from a
            // fresh configuration snapshot, with ACT set to the current stack path.
            DataItem data = new DataItem();
            data.set("ACT", stack);
            cpl_dcl_image_elem(_elemData.gen_from_cfg(true), data);
        }

        /// <summary>
        /// Voreinstellungen für die Bedienelemente vornehmen
        /// </summary>

        private void defaults()
        {
            /// Hinweisvariable

            m_defaults_is_running = true;

            /// Steuerdaten

            DataItem elemData_cfg = _elemData.gen_from_cfg(true);
            if (elemData_cfg == null) elemData_cfg = new DataItem();

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            /// Aktuelles Element

            DataItem elemData_tree = _elemData.att_get("TREE");

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            string elem_name = "";

            if (stack.Length == 0)
                elemData_tree.get("", ref elem_name);
            else
                elemData_tree.get(CplArray.Append(stack, ""), ref elem_name);

            DataItem elemData_field = _elemData.att_get("FIELD");

            string elem_obj_name0 = "";

            elemData_field.get(new object[] { elem_name, "OBJ" }, ref elem_obj_name0);

            /// Gleichartige Elemente

            string[] elem_cogenial_names = ElemDlg.ath_elem_cogenial_lst(elem_obj_name0);

            /// Gleichartige Elemente

            string[] elem_cogenial_names1 = null;
            // Reads what defaults0 has just stored; the selection loop further down iterates it
            // without a null check.
            _elemData.att_get("CONGENIAL", ref elem_cogenial_names1);           

            /// Datendienst

            DataItem data = ElemDlg.cpl_elem_field_data(elem_name);

            /// Ausschnitt oben links

            string elem_cut_tl = "";
            // Corner cut codes of the current element; each starts empty and only the lookup
            // changes it.
            data.get(new object[] { "CUT", "TL" }, ref elem_cut_tl);

            /// Ausschnitt oben rechts

            string elem_cut_tr = "";
            data.get(new object[] { "CUT", "TR" }, ref elem_cut_tr);

            /// Ausschnitt unten links

            string elem_cut_bl = "";
            data.get(new object[] { "CUT", "BL" }, ref elem_cut_bl);

            /// Ausschnitt unten rechts

            string elem_cut_br = "";
            data.get(new object[] { "CUT", "BR" }, ref elem_cut_br);

            /// Ausschnitt oben links einstellen

            switch (elem_cut_tl)
            {
                // A value other than G, H or V matches no case and leaves that group's radio
                // buttons as they were.
                case "G":
                    // Setting Checked from code raises CheckedChanged, not the Click event the
                    // handlers listen to, so this does not reach action.
                    radio_tl_g.Checked = true;
                    break;

                case "H":
                    radio_tl_h.Checked = true;
                    break;

                case "V":
                    radio_tl_v.Checked = true;
                    break;
            }

            /// Ausschnitt oben rechts einstellen

            switch (elem_cut_tr)
            {
                case "G":
                    radio_tr_g.Checked = true;
                    break;

                case "H":
                    radio_tr_h.Checked = true;
                    break;

                case "V":
                    radio_tr_v.Checked = true;
                    break;
            }

            /// Ausschnitt unten links einstellen

            switch (elem_cut_bl)
            {
                case "G":
                    radio_bl_g.Checked = true;
                    break;

                case "H":
                    radio_bl_h.Checked = true;
                    break;

                case "V":
                    radio_bl_v.Checked = true;
                    break;
            }

            /// Ausschnitt unten rechts einstellen

            switch (elem_cut_br)
            {
                case "G":
                    radio_br_g.Checked = true;
                    break;

                case "H":
                    radio_br_h.Checked = true;
                    break;

                case "V":
                    radio_br_v.Checked = true;
                    break;
            }

            /// Gleichartige Elemente aktivieren

            foreach (string elem_congenial_name in elem_cogenial_names1)
                if ((elem_cogenial_names != null) && (elem_cogenial_names.Length > 0) &&
                    (CplArray.IndexOf(CplArray.InsertAt(elem_cogenial_names, 0, elem_obj_name0), elem_congenial_name) != -1))
                {
                    // The index in [current, similar...] is the list row, in the order defaults0
                    // built. Each SetSelected fires SelectedIndexChanged, which action ignores
                    // while m_defaults_is_running is set. With no similar elements the condition
                    // fails and no row is selected.
                    lb_cogenial.SetSelected(CplArray.IndexOf(CplArray.InsertAt(elem_cogenial_names, 0, elem_obj_name0), elem_congenial_name), true);
                }

            // With no similar elements the list holds only the current element, so the list and
            // the take button are disabled.
            if ((elem_cogenial_names != null) && (elem_cogenial_names.Length > 0))
            {
                lb_cogenial.Enabled = true;
                btn_take.Enabled = true;
            }
            else
            {
                lb_cogenial.Enabled = false;
                btn_take.Enabled = false;
            }

            /// Grafik

            DataItem data1 = new DataItem();
            data1.set("ACT", stack);
            // Unlike action, the preview here uses the snapshot taken at the start of this method,
            // which may be the empty DataItem put in above.
            cpl_dcl_image_elem(elemData_cfg, data1);

            /// Hinweis löschen

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Gleichartige Elementschnittdefinitionen aus dem Quellelement einstellen
        /// </summary>

        public static void congenial()
        {
            /// Steuerdaten

            string elem_dir0 = "ELEVATION";

            // Static, so it works only through the static _elemData store. It reads the current
            // element and the CONGENIAL names, seeds FIELD0 entries that are missing for those
            // names, then copies the current element's CUT item into every FIELD and FIELD0 entry
            // whose OBJ is listed.
            DataItem elemData_cfg = _elemData.gen_from_cfg(true);
            if (elemData_cfg == null) elemData_cfg = new DataItem();

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            /// Aktuelles Element

            DataItem elemData_tree = _elemData.att_get("TREE");

            string[] stack = new string[] { };
            _elemData.att_get("STACK", ref stack);

            string elem_name = "";

            if (stack.Length == 0)
                elemData_tree.get("", ref elem_name);
            else
                elemData_tree.get(CplArray.Append(stack, ""), ref elem_name);

            DataItem elemData_field = _elemData.att_get("FIELD");
            string elem_obj_name0 = "";

            elemData_field.get(new object[] { elem_name, "OBJ" }, ref elem_obj_name0);

            // The current element's own FIELD entry; its CUT child is the source copied to the
            // others below.
            DataItem elemData_config = elemData_field.get(elem_name);

            /// Gleichartige Elemente

            string[] elem_cogenial_names = ElemDlg.ath_elem_cogenial_lst(elem_obj_name0);

            /// Gleichartige Elemente

            string[] elem_cogenial_names1 = null;
            // The list also holds the current object name, so every entry of the same object, the
            // current element included, receives the cut as well.
            _elemData.att_get("CONGENIAL", ref elem_cogenial_names1);

            /// Konfiguration kopieren

            DataItem elemData_cfg4 = _elemData.att_get("FIELD0");
            // Reused as scratch: first the key list of one FIELD0 entry, then property names, then
            // top-level key lists.
            object[] xProp = new object[] { };

            foreach (string elem_obj_name1 in elem_cogenial_names1)
            {
                /// Datensatz gültig?

                if (elemData_cfg4 != null) elemData_cfg4.getKeyList(ref xProp, elem_obj_name1);

                // An entry is filled only when getKeyList yields no keys under the name, so
                // existing FIELD0 entries keep their values.
                if ((elemData_cfg4 != null) && (xProp.Length == 0))
                {
                    /// Name

                    elemData_cfg4.set(new object[] { elem_obj_name1, "OBJ" }, elem_obj_name1);

                    /// Parameter

                    xProp = Cpl_Net.Main.elemDir(new string[] { elem_dir0, elem_obj_name1, "FIELD", "0" });
                    // Empty property names from the directory listing are dropped before values
                    // are read.
                    xProp = CplArray.Remove(xProp, "");

                    foreach (string prop in xProp)
                    {
                        double? val = null;
                        Cpl_Net.Main.elemGet(new object[] { elem_dir0, elem_obj_name1, "FIELD", "0", prop }, ref val);

                        // ANGLE goes through gRad and every other number through
                        // cpl_elem_init_value; a property that yields no number is stored as null.
                        if ((prop == "ANGLE") && val.HasValue)
                            val = Cpl_Net.Main.gRad(val.Value);
                        else if (val.HasValue) val = ElemDlg.cpl_elem_init_value(val.Value);

                        elemData_cfg4.set(new object[] { elem_obj_name1, prop }, val);
                    }

                    /// 1.Ausschnitt aller möglichen Seiten

                    string cut_new = "";

                    // Default for the corner cuts is the entry's CUT/CUT value if present,
                    // otherwise G.
                    if (!elemData_cfg4.get(new object[] { elem_obj_name1, "CUT", "CUT" }, ref cut_new))
                        cut_new = "G";

                    /// Vorgaben für Ausschnitte setzen

                    foreach (string cut_key in new string[] {"CUT","TL","TR","BL","BR"})
                    {
                        string cut = "";

                        // Only absent sub-keys are filled; e.g. with CUT/CUT = H and only TL
                        // present, TR, BL and BR become H.
                        if (!elemData_cfg4.get(new object[] { elem_obj_name1, "CUT", cut_key }, ref cut))
                            elemData_cfg4.set(new object[] { elem_obj_name1, "CUT", cut_key }, cut_new);
                    }
                }
            }

            /// Ausschnitte alle "Spiegel" Elemente

            xProp = new object[] {};
            // Top-level FIELD keys are the element names; each one whose OBJ is in CONGENIAL gets
            // the current element's CUT item.
            if (elemData_field != null) elemData_field.getKeyList(ref xProp);

            string elem_obj_name4 = "";

            foreach (object key in xProp)
            {
                /// Bedienelement ermitteln

                if (elemData_field.get(new object[] {key, "OBJ"}, ref elem_obj_name4) &&
                    CplArray.Contains(elem_cogenial_names1, elem_obj_name4))
                {
                    DataItem elemData_field0 = elemData_config.get("CUT");

                    elemData_field.set(new object[] { key, "CUT" }, elemData_field0);
                }
            }

            xProp = new object[] { };
            // The same copy for the FIELD0 entries, including those just seeded above.
            if (elemData_cfg4 != null) elemData_cfg4.getKeyList(ref xProp);

            foreach (object key in xProp)
            {
                /// Bedienelement ermitteln

                if (elemData_cfg4.get(new object[] { key, "OBJ" }, ref elem_obj_name4) &&
                    CplArray.Contains(elem_cogenial_names1, elem_obj_name4))
                {
                    DataItem elemData_field0 = elemData_config.get("CUT");

                    elemData_cfg4.set(new object[] { key, "CUT" }, elemData_field0);
                }
            }
        }

        /// <summary>
        /// Zeichnung neu aufbauen
        /// </summary>

        public void cpl_dcl_image_elem(DataItem obj, DataItem parm)
        {
            // A null snapshot leaves the previous drawing in place.
            if (obj == null) return;

            /// Löschen

            displayImage1.gdx().clear();

            /// Zeichnung anlegen

            Ename elemOrig = new Ename();
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "ORIG" }, ref elemOrig);

            // When ORIG is set, elevationType or elevationModel on it chooses elevation drawing;
            // otherwise the ELEVATIONTYPE setting must equal 1.
            bool elevation = false;
            if (!Ename.isNullOrEmpty(elemOrig))
                elevation = (cpl.elevationType(elemOrig) || cpl.elevationModel(elemOrig));
            else
            {
                int type = 0;
                Cpl_Net.Main.cfgGet("ELEVATIONTYPE", ref type);
                elevation = (type == 1);
            }

            // Plain drawing goes to the control's graphics object; elevation drawing receives the
            // control itself.
            if (!elevation)
                ElemDlg.cpl_dcl_image_elem(displayImage1.gdx(), obj, parm);
            else
                ElemDlg_Elevation.cpl_dcl_image_elem(displayImage1, obj, parm);

            // Forces a repaint so the new drawing shows.
            displayImage1.Invalidate();
        }
        #endregion
    }
}
