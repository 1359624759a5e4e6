/*
 * Lets the user pick columns and rows of a front's grid in two multi-select list boxes, shows the
 * choice in a preview drawing, and on OK copies the active field's data into each chosen cell of
 * the front file. defaults() rebuilds the list boxes, the mode label and the preview from the
 * front file and from the stored selections m_horIndizes and m_verIndizes. The list box handlers
 * go through action(), which stores the new selection and then calls defaults() again. defaults()
 * and btn_OK_Click each open the front file themselves and close it at their end. Both do their
 * work only when the configured field class is "FIELD".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using Ath_Net;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontInfillDlg : CplForm
    {
        #region Globale Variablen
        /// <summary>
        /// Chosen horizontal positions, counted from 0 along the mullion divisions; they are grid
        /// positions, not list indices. An empty array means nothing is chosen yet, and defaults()
        /// then fills it with every position.
        /// </summary>
        private int[] m_horIndizes = new int[0];
        /// <summary>
        /// Chosen vertical positions, counted from 0 along the transom divisions. The list box
        /// shows them in reverse order, so action() converts list indices to positions before
        /// storing them here. As with the horizontal positions, empty means every position.
        /// </summary>
        private int[] m_verIndizes = new int[0];
        #endregion
        #region Konstruktoren
        public FrontInfillDlg() : base()
        {
            InitializeComponent();
            // Set only after InitializeComponent has built all controls.
            m_isInitialized = true;
        }
        #endregion
        #region Interface
        /// <summary>
        /// Sets the caption, help topic and resource texts, then fills the lists and draws the
        /// preview through defaults(). The zoom follows that call, so it acts on the image that
        /// defaults() has just drawn.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_FRONT_CS_014", "Füllung");
            m_helpTopic = "~_FRONT_INFILL";
            m_bez = "FRONT_INFILL";
            setRscMAP();
            defaults();
            // - zoom
            displayImage1.zoomExtents();
        }
        #endregion
        #region Ressource-Handling
        
        /// <summary>
        /// Maps each control name to a resource key and a fallback text. upd("RSC", ...) then
        /// applies these texts to the form's controls.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb_infill.Name, "ATH_FRONT_CS_016", "Position"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_hor.Name, "ATH_FRONT_CS_017", "Horizontal"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_ver.Name, "ATH_FRONT_CS_018", "Vertikal"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_mode.Name, "ATH_FRONT_CS_013", "Auffüllungsmodus"));
            
            upd("RSC", this.Controls);
        }
        #endregion
        #region Events
        /// <summary>
        /// Any change in the horizontal list, including one made by code, ends up in action("hor").
        /// </summary>
        private void lb_hor_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("hor");
        }

        private void lb_ver_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("ver");
        }
        #endregion
        #region Actions
        /// <summary>
        /// Stores the current selection of the list named by key ("hor" or "ver") and redraws
        /// everything through defaults(). An empty selection leaves the stored positions unchanged,
        /// so defaults() selects them again in the list.
        /// </summary>
        private void action(string key)
        {
            // defaults() clears and reselects the list boxes, which raises SelectedIndexChanged.
            // Returning here stops that from overwriting the stored selection and from calling
            // defaults() again.
            if (m_defaults_is_running) return;
            string class1 = "";                             // class des Feldes
            Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref class1);
            //
            if (class1 == "FIELD")
            {
                if (key == "hor" && lb_hor.SelectedIndices.Count > 0)
                {
                    m_horIndizes = new int[lb_hor.SelectedIndices.Count];
                    // Horizontal items are listed in ascending order from 0, so a list index is
                    // the same as its position.
                    lb_hor.SelectedIndices.CopyTo(m_horIndizes, 0);
                }
                else if (key == "ver" && lb_ver.SelectedIndices.Count > 0)
                {
                    m_verIndizes = new int[lb_ver.SelectedIndices.Count];
                    for (int s = 0; s < lb_ver.SelectedIndices.Count; s++)
                    {
                        // Vertical items are listed in reverse order, so an index is mirrored.
                        // With 3 items ("3","2","1"), index 0 gives position 3-1-0 = 2.
                        m_verIndizes[s] = lb_ver.Items.Count - 1 - lb_ver.SelectedIndices[s];
                    }
                }
            }
            //
            defaults();
        }
        #endregion
        #region Defaults
        // zeigt die Default-Werte des Hauptfensters an
        private void defaults()
        {
            // - markiert Aktivität im Dialog
            m_defaults_is_running = true;
            // - Feld / Front ermittlen
            Ename ename = new Ename();
            DtaFilePointer file = new DtaFilePointer();
            // The file is opened only if Main.editObj returns a front. Otherwise the empty pointer
            // from the line above stays in use.
            if (Main.editObj(ref ename, "FRONT"))
            {
                file = DtaFilePointer.open(DtaType.SQLITE, DtaFilePointer.kReadWrite, ename, null);
            }
            string class1 = "";                             // class des Feldes
            Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref class1);
            //
            if (class1 == "FIELD")
            {
                // Finds the active field. ACT_FIELD from the configuration is used if it is one of
                // the list's keys; otherwise the first key is used. A missing record becomes an
                // empty DataItem, so LEFT and SILL stay 0.
                DataItem daten_feld_lst = FrontDlg.cpl_front_field_lst(file, class1);   // Felder
                int act_field = int.MaxValue;
                Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref act_field);
                object[] keys = new object[0];
                if (daten_feld_lst != null)
                {
                    daten_feld_lst.getKeyList(ref keys);
                }
                if (keys.Length > 0 && !CplArray.Contains(keys, act_field))
                {
                    act_field = (int)keys[0];
                }
                DataKey key = new DataKey();
                key.set(act_field);
                DataItem daten_feld = daten_feld_lst.get(key);
                if (daten_feld == null)
                {
                    daten_feld = new DataItem();
                }
                int left = 0;
                daten_feld.get("LEFT", ref left);
                int sill = 0;
                daten_feld.get("SILL", ref sill);
                // - daten_feld_lst -> schon vorhanden
                key = new DataKey();
                // The field's infill and frame records are keyed under its LEFT/SILL cell. Which
                // of them exists decides the text of the mode label.
                key.set(new object[] { "FIELD", left, sill, "INFILL" });
                DataItem daten_infill = null;
                if (file != null)
                {
                    daten_infill = file.get(key);
                }
                key = new DataKey();
                key.set(new object[] { "FIELD", left, sill, "FRAME" });
                DataItem daten_frame = null;
                if (file != null)
                {
                    daten_frame = file.get(key);
                }
                bool daten_infill_ist_angelegt = daten_infill != null;
                bool daten_frame_ist_angelegt = daten_frame != null;
                string label = Main.msgGet("ATH_FRONT_CS_013", "Auffüllungsmodus");
                // If an infill exists it wins over a frame, and the label shows the infill's NAME.
                if (daten_infill_ist_angelegt == true)
                {
                    string tee = "";
                    file.lobjGet(new object[] { "FIELD", left, sill, "INFILL", "NAME" }, ref tee);
                    lbl_mode.Text = label + ": " + Main.msgGet("ATH_FRONT_CS_002", "Füllung") + "/ " + tee;
                }
                else if (daten_frame_ist_angelegt == true)
                {
                    string tee = "";
                    Ename aprt_ename = new Ename();
                    // If the frame's NAME holds an ename, the text is built from that object's
                    // NAME, ORDER and LABEL. Each part that is not empty is added with a trailing
                    // space. Otherwise the text comes from Ath.ObjLabel on the frame.
                    if (daten_frame.get("NAME", ref aprt_ename) == true)
                    {
                        DtaFilePointer dbAprt = DtaFilePointer.open(DtaType.SQLITE, DtaFilePointer.kReadWrite, aprt_ename, null);
                        string name = "";
                        dbAprt.get(new object[] { "", "NAME" }, ref name);
                        string order = "";
                        dbAprt.get(new object[] { "", "ORDER" }, ref order);
                        string apartment_bez = "";
                        dbAprt.get(new object[] { "", "LABEL" }, ref apartment_bez);
                        apartment_bez = Main.bezGet(apartment_bez, "-1");
                        DtaFilePointer.close(ref dbAprt);
                        tee = (name.Length > 0 ? name + " " : "") +
                              (order.Length > 0 ? order + " " : "") +
                              (apartment_bez.Length > 0 ? apartment_bez + " " : "");
                    }
                    else
                    {
                        tee = Ath.ObjLabel(daten_frame);
                    }
                    lbl_mode.Text = label + ": " + Main.msgGet("ATH_FRONT_CS_006", "Element") + "/ " + tee;
                }
                //
                int anzMulls = 0;
                file.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref anzMulls);
                // With n interior mullions there are n+1 columns. For example, 2 mullions give
                // positions 0, 1 and 2.
                anzMulls += 1;
                int[] horPos = new int[anzMulls];
                for (int n = 0; n < anzMulls; n++) horPos[n] = n;
                Array.Sort(horPos);
                //
                int anzTransoms = 0;
                file.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref anzTransoms);
                // Rows are built the same way from the transoms, then reversed. With 2 transoms
                // verPos is [2,1,0], so the list shows "3","2","1" with the highest row first.
                anzTransoms += 1;
                int[] verPos = new int[anzTransoms];
                for (int n = 0; n < anzTransoms; n++) verPos[n] = n;
                Array.Sort(verPos);
                verPos = CplArray.Reverse(verPos);
                //
                int[] horSelected = new int[0];
                // Uses the stored positions if there are any. Otherwise every position is
                // selected, and that full set is also stored, so a later OK acts on all cells.
                if (m_horIndizes.Length > 0)
                {
                    horSelected = new int[m_horIndizes.Length];
                    m_horIndizes.CopyTo(horSelected, 0);
                }
                else
                {
                    horSelected = new int[horPos.Length];
                    horPos.CopyTo(horSelected, 0);
                    m_horIndizes = new int[horPos.Length];
                    horPos.CopyTo(m_horIndizes, 0);
                }
                int[] verSelected = new int[0];
                if (m_verIndizes.Length > 0)
                {
                    verSelected = new int[m_verIndizes.Length];
                    m_verIndizes.CopyTo(verSelected, 0);
                }
                else
                {
                    verSelected = new int[verPos.Length];
                    verPos.CopyTo(verSelected, 0);
                    m_verIndizes = new int[verPos.Length];
                    verPos.CopyTo(m_verIndizes, 0);
                }

                // Items are the 1-based position numbers as strings. Selection finds an item by
                // that text, so a stored position without a matching item is skipped.
                lb_hor.Items.Clear();
                for (int n = 0; n < horPos.Length; n++)
                {
                    lb_hor.Items.Insert(n, (horPos[n] + 1).ToString());
                }
                if (horSelected.Length > 0)
                {
                    foreach (int pos in horSelected)
                    {
                        int idx = lb_hor.Items.IndexOf((pos + 1).ToString());
                        if (lb_hor.Items.IndexOf((pos + 1).ToString()) != -1)
                        {
                            lb_hor.SetSelected(idx, true);
                        }
                    }
                }

                lb_ver.Items.Clear();
                for (int n = 0; n < verPos.Length; n++)
                {
                    lb_ver.Items.Insert(n, (verPos[n] + 1).ToString());
                }
                if (verSelected.Length > 0)
                {
                    foreach (int pos in verSelected)
                    {
                        int idx = lb_ver.Items.IndexOf((pos + 1).ToString());
                        if (lb_ver.Items.IndexOf((pos + 1).ToString()) != -1)
                        {
                            lb_ver.SetSelected(idx, true);
                        }
                    }
                }
                // - dcl
                DataItem mullTranIni = new DataItem();
                // Preview settings. MODE INFILL with the active field, plus the chosen positions
                // as string arrays in PAN_HOR and PAN_VER, which cpl_dcl_image_front uses to draw
                // the front.
                mullTranIni.set("MODE", "INFILL");
                mullTranIni.set("ACT_FIELD", act_field);
                if (horSelected.Length > 0)
                {
                    string[] hPos = new string[horSelected.Length];
                    for (int n = 0; n < horSelected.Length; n++)
                    {
                        hPos[n] = horSelected[n].ToString();
                    }
                    mullTranIni.set("PAN_HOR", hPos);
                }
                if (verSelected.Length > 0)
                {
                    string[] vPos = new string[verSelected.Length];
                    for (int n = 0; n < verSelected.Length; n++)
                    {
                        vPos[n] = verSelected[n].ToString();
                    }
                    mullTranIni.set("PAN_VER", vPos);
                }
                // Clears the old drawing before drawing the new one, then Invalidate triggers a
                // repaint of the control.
                displayImage1.gdx().clear();
                FrontDlg.cpl_dcl_image_front(displayImage1.gdx(), file, mullTranIni, null);
                displayImage1.Invalidate();
            }
            // - Datei beenden
            DtaFilePointer.close(ref file);
            // - Statusanzeige (IMMER unbedingt machen)
            m_defaults_is_running = false;
        }
        #endregion
        #region Behandlung OK

        /// <summary>
        /// Writes the active field's data into each chosen cell of the front file. The file is
        /// closed at the end of the method.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // - Feld / Front ermittlen
            Ename ename = new Ename();
            DtaFilePointer file = new DtaFilePointer();
            // Opens the front and finds the active field, its LEFT/SILL cell and its infill and
            // frame records in the same way as defaults().
            if (Main.editObj(ref ename, "FRONT"))
            {
                file = DtaFilePointer.open(DtaType.SQLITE, DtaFilePointer.kReadWrite, ename, null);
            }
            string class1 = "";                             // class des Feldes
            Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref class1);
            //
            if (class1 == "FIELD")
            {
                DataItem daten_feld_lst = FrontDlg.cpl_front_field_lst(file, class1);   // Felder
                int act_field = int.MaxValue;
                Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref act_field);
                object[] keys = new object[0];
                if (daten_feld_lst != null)
                {
                    daten_feld_lst.getKeyList(ref keys);
                }
                if (keys.Length > 0 && !CplArray.Contains(keys, act_field))
                {
                    act_field = (int)keys[0];
                }
                DataKey key = new DataKey();
                key.set(act_field);
                DataItem daten_feld = daten_feld_lst.get(key);
                if (daten_feld == null)
                {
                    daten_feld = new DataItem();
                }
                int left = 0;
                daten_feld.get("LEFT", ref left);
                int sill = 0;
                daten_feld.get("SILL", ref sill);
                // - daten_feld_lst ist schon eine Aufbereitung
                key = new DataKey();
                key.set(new object[] { "FIELD", left, sill });
                DataItem daten_feld_grp = file.get(key);
                if (daten_feld_grp == null)
                {
                    daten_feld_grp = new DataItem();
                }
                key = new DataKey();
                key.set(new object[] { "FIELD", left, sill, "INFILL" });
                DataItem daten_infill = null;
                if (file != null)
                {
                    daten_infill = file.get(key);
                }
                key = new DataKey();
                key.set(new object[] { "FIELD", left, sill, "FRAME" });
                DataItem daten_frame = null;
                if (file != null)
                {
                    daten_frame = file.get(key);
                }
                bool daten_infill_ist_angelegt = daten_infill != null;
                bool daten_frame_ist_angelegt = daten_frame != null;
                // True when the active field has neither an infill nor a frame. Matching element
                // cells then get both entries cleared further down.
                bool ist_leeres_feld = daten_infill == null && daten_frame == null;
                // - ausgewählte Freizellen ermittlen
                int[][] auswahl = new int[0][];
                // Builds every pair of chosen positions as [horizontal, vertical]. For example,
                // horizontal [0,1] and vertical [2] give [0,2] and [1,2].
                for (int n = 0; n < m_horIndizes.Length; n++)
                {
                    for (int m = 0; m < m_verIndizes.Length; m++)
                    {
                        auswahl = CplArray.Append(auswahl, new int[]{m_horIndizes[n], m_verIndizes[m]});
                    }
                }
                // - nur die in ausgewählten Feld erlaubt
                int[][] locked = FrontDlg.cpl_front_cell_locked(file);
                // Keeps only the element cells that are neither infill cells nor frame cells, so
                // the later adjustment skips cells that are already filled.
                int[][] frame_lst = FrontDlg.cpl_front_elem_lst(file, "FIELD");
                int[][] infill_lst = FrontDlg.cpl_front_infill_frame_lst(file, "INFILL");
                int[][] frame_lst_in_field = FrontDlg.cpl_front_infill_frame_lst(file, "FRAME");
                frame_lst = infill_lst != null ? CplArray.SetDiff(frame_lst, infill_lst) : frame_lst;
                frame_lst = frame_lst_in_field != null ? CplArray.SetDiff(frame_lst, frame_lst_in_field) : frame_lst;
                // Removes locked cells from the chosen pairs. Only the cells that remain get the
                // field data written.
                int[][] erlaubte_frei_zellen = CplArray.SetDiff(auswahl, locked);
                // - Felder in erlaubte Zellen einfügen
                for (int n = 0; n < erlaubte_frei_zellen.Length; n++)
                {
                    key = new DataKey();
                    key.set(new object[] { "FIELD", erlaubte_frei_zellen[n][0], erlaubte_frei_zellen[n][1] });
                    // Each allowed cell gets a copy of the active field record, HOR and VER spans
                    // of 1, and the infill record if one exists, otherwise the frame record.
                    if (file != null && daten_feld != null)
                    {
                        file.set(key, daten_feld);
                    }
                    file.lobjSet(new object[] { "FIELD", erlaubte_frei_zellen[n][0], erlaubte_frei_zellen[n][1], "HOR" }, 1);
                    file.lobjSet(new object[] { "FIELD", erlaubte_frei_zellen[n][0], erlaubte_frei_zellen[n][1], "VER" }, 1);
                    if (daten_infill_ist_angelegt)
                    {
                        key = new DataKey();
                        key.set(new object[] { "FIELD", erlaubte_frei_zellen[n][0], erlaubte_frei_zellen[n][1], "INFILL" });
                        if (file != null && daten_infill != null)
                        {
                            file.set(key, daten_infill);
                        }
                    }
                    else if (daten_frame_ist_angelegt)
                    {
                        key = new DataKey();
                        key.set(new object[] { "FIELD", erlaubte_frei_zellen[n][0], erlaubte_frei_zellen[n][1], "FRAME" });
                        if (file != null && daten_frame != null)
                        {
                            file.set(key, daten_frame);
                        }
                    }
                }
                // - vorhandene Elementzellen anpassen
                int[][] frame_lst_to_delete = CplArray.SetSect(auswahl, frame_lst);
                // Chosen cells that are also in the remaining element list get their flags and
                // fill entries adjusted.
                for (int n = 0; n < frame_lst_to_delete.Length; n++)
                {
                    int[] ij_base = FrontDlg.cpl_front_cell_base(file, "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1]);
                    // Acts only on a cell whose base cell, as returned by cpl_front_cell_base, is
                    // the cell itself.
                    if (CplArray.Contains(frame_lst_to_delete, ij_base) && CplArray.Equals(ij_base, new int[]{ frame_lst_to_delete[n][0], frame_lst_to_delete[n][1]}))   // Eintrag ist Element
                    {
                        // - ist Kopf-Flaggen
                        int is_head = 0;
                        // Copies the IS_HEAD, IS_SILL and IS_TRANSOM_CONT flags of the active
                        // field onto the element cell. A flag missing in the field stays 0.
                        daten_feld.get("IS_HEAD", ref is_head);
                        file.lobjSet(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "IS_HEAD" }, is_head);
                        // - ist Sill-Flaggen
                        int is_sill = 0;
                        daten_feld.get("IS_SILL", ref is_sill);
                        file.lobjSet(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "IS_SILL" }, is_sill);
                        // - ist Transom-Continue-Flaggen
                        int is_transom_cont = 0;
                        daten_feld.get("IS_TRANSOM_CONT", ref is_transom_cont);
                        file.lobjSet(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "IS_TRANSOM_CONT" }, is_transom_cont);
                        // - Rahmenelemente anpassen
                        if (ist_leeres_feld)
                        {
                            // Same rule as for the allowed cells: an infill wins over a frame. The
                            // kind not used is set to null, and a field with neither clears both.
                            file.lobjSet(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "INFILL" }, null);
                            file.lobjSet(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "FRAME" }, null);
                        }
                        else if (daten_infill_ist_angelegt)
                        {
                            key = new DataKey();
                            key.set(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "INFILL" });
                            if (file != null && daten_infill != null)
                            {
                                file.set(key, daten_infill);
                            }
                            file.lobjSet(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "FRAME" }, null);
                        }
                        else if (daten_frame_ist_angelegt)
                        {
                            key = new DataKey();
                            key.set(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "FRAME" });
                            if (file != null && daten_frame != null)
                            {
                                file.set(key, daten_frame);
                            }
                            file.lobjSet(new object[] { "FIELD", frame_lst_to_delete[n][0], frame_lst_to_delete[n][1], "INFILL" }, null);
                        }
                    }
                }
            }
            // - speichern
            DtaFilePointer.close(ref file);
        }
        #endregion
    }
}
