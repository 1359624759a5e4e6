/*
 * A dialog for choosing one imported project from the "LOGI_OFFER" dictionary, the elevations of
 * it to import, and the arrangement and view options. All choices live in config keys under
 * "*LOGI_ELEM_IMPORT*" (OBJECT, ELEV, ARRANGE) and "*LOGI_ELEM*" (VIEW), not in fields. Every
 * control event goes to ath_logi_elem_import_action, which writes config and, for project or
 * elevation changes, calls ath_logi_elem_import_defaults to rebuild all lists from config.
 * Elevations are sorted into importable, already inserted and unusable by checking their records
 * for XML, BLOB, bounds and live inserts.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Import dialog for project elevations; it holds no selection state of its own beyond the two
    /// re-entry flags, and reads and writes everything else through Cpl_Net.Main config.
    /// </summary>
    public class LogiObjImportDlg_Elevation : QuavaNorSharp.Basics.CplForm  // LogiObjImportDlg_Ansicht
    {



        /// <summary>
        /// Set while the elevation branch re-selects list rows, so that the SelectedIndexChanged
        /// events those SetSelected calls raise do not run the elevation action again.
        /// </summary>
        bool m_action_is_running = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_object;
        private System.Windows.Forms.ListBox lb_object;
        private System.Windows.Forms.Label lbl_elevation;
        private System.Windows.Forms.ListBox lb_elevation;
        private System.Windows.Forms.Label lbl_used;
        private System.Windows.Forms.ListBox lb_used;
        private System.Windows.Forms.Label lbl_unusable;
        private System.Windows.Forms.ListBox lb_unusable;
        private System.Windows.Forms.Button btn_import;
        private System.Windows.Forms.GroupBox gb9;
        private QuavaNorSharp.Controls.AthLogiElemElevationSettingCtrl athLogiElemSettingCtrl1;
        private System.Windows.Forms.GroupBox gb7;
        private System.Windows.Forms.RadioButton radio_ver;
        private System.Windows.Forms.RadioButton radio_hor;
        private System.Windows.Forms.RadioButton radio_single;
        private System.Windows.Forms.GroupBox gb8;
        private System.Windows.Forms.RadioButton radio_view1;
        private System.Windows.Forms.RadioButton radio_view0;


        /// <summary>
        /// Builds the controls and marks the form initialized; lists are filled later by DlgInit,
        /// not here.
        /// </summary>
        public LogiObjImportDlg_Elevation(System.IntPtr hWndParent) : base()  // LogiElem_Ansicht_DialogDlg
        {
            this.InitializeComponent();

            this.m_isInitialized = true;

            this.athLogiElemSettingCtrl1.do_image = false;
        }


        /// <summary>
        /// Order matters: the resource map must be filled before defaults and the settings control
        /// populate the controls from config.
        /// </summary>
        public override void DlgInit()  // athDlgInit
        {
            // --------------------------------------------
            this.setFormText("ATH_LOGI_137", "Import Logikal-Projekt");

            this.m_helpTopic = "~_LOGI_ELEM_IMPORT";


            this.m_bez = "LOGI_OBJ_IMPORT";

            this.setRscMAP();

            this.ath_logi_elem_import_defaults();

            this.athLogiElemSettingCtrl1.defaults();
        }


        /// <summary>
        /// Maps each control name to a resource key and a fallback text, then applies the map to
        /// the form's controls via upd.
        /// </summary>
        void setRscMAP()
        {

            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.lbl_object.Name, "ATH_LOGI_138", "Importierte Projekte"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.lbl_elevation.Name, "ATH_LOGI_CS_001", "Fertigungsposition"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.lbl_used.Name, "ATH_LOGI_139", "Bereits eingefügt"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.lbl_unusable.Name, "ATH_LOGI_120", "Einfügen nicht möglich"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.btn_import.Name, "ATH_LOGI_121", "Weiteres Projekt importieren"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.gb7.Name, "ATH_LOGI_122", "Anordnung"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.radio_single.Name, "ATH_LOGI_123", "Einzeln"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.radio_hor.Name, "ATH_LOGI_124", "Reihe horizontal"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.radio_ver.Name, "ATH_LOGI_125", "Reihe vertikal"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.gb8.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.radio_view0.Name, "ATH_MAT009", "Innenansicht"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.radio_view1.Name, "ATH_LOGI_024", "Außenansicht"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(this.gb9.Name, "ATH_LOGI_126", "Einstellungen"));

            // Erzeugen
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_gb3", "ATH_LOGI_025", "Erzeugen"));
            // Entries prefixed "AthLogiElemSettingCtrl_" address controls inside the embedded
            // settings control by name; some resource keys are shared, such as ATH_DCL_DRAW_002
            // here and for gb8.
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_radio_2D", "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_radio_3D", "ATH_DCL_ST3D_176", "Volumenkörper"));
            // Darstellen
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_gb4", "ATH_LOGI_041", "Darstellen"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_symbol", "ATH_LOGI_026", "Symbol"));
            // Bemaßung
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_gb5", "ATH_LOGI_114", "Bemaßung"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_dim", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_lbl1", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_lbl2", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_lbl3", "ATH_LOGI_129", "Layer"));
            // Beschriftung
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_gb6", "ATH_LOGI_115", "Beschriftung"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_elem_label", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_frame_label", "ATH_LOGI_116", "Einsätze"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_bar_label", "ATH_CS_LOGI_001", "Stäbe"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_panel_label", "ATH_BIM_005", "Füllungen"));

            // Runs after all entries are added, so every mapped control gets its text in one pass.
            this.upd("RSC", this.Controls);
        }


    #region Events


        /// <summary>
        /// Runs also when defaults sets SelectedIndex, but the action then returns early because
        /// m_defaults_is_running is set.
        /// </summary>
        private void lb_object_SelectedIndexChanged(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("object");
        }


        /// <summary>
        /// Skips the action while the elevation branch itself is re-selecting rows.
        /// </summary>
        private void lb_elevation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_action_is_running)
                this.ath_logi_elem_import_action("elevation");
        }


        /// <summary>
        /// The used and unusable lists only display data; their branch in the action does nothing.
        /// </summary>
        private void lb_used_SelectedIndexChanged(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("used");
        }


        private void lb_unusable_SelectedIndexChanged(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("unusable");
        }


        private void btn_import_Click(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("import");
        }

        /// <summary>
        /// Arrangement buttons use Click, so they fire only on user clicks, not when defaults sets
        /// Checked.
        /// </summary>
        private void radio_single_Click(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("single");
        }


        private void radio_hor_Click(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("hor");
        }

        private void radio_ver_Click(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("ver");
        }

        /// <summary>
        /// Wired to CheckedChanged in the designer, so it fires on every check-state change,
        /// including those set in defaults, where the m_defaults_is_running guard turns it into a
        /// no-op.
        /// </summary>
        private void radio_view0_Click(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("view0");
        }


        private void radio_view1_Click(object sender, EventArgs e)
        {
          this.ath_logi_elem_import_action("view1");
        }


    #endregion


    #region Callback-Functions


        /// <summary>
        /// Dispatches on the event key. Every call first recomputes the usable projects and the
        /// selected project's importable elevations, so list indices map to the same arrays that
        /// defaults used to fill the lists.
        /// </summary>
        private void ath_logi_elem_import_action(string key)  // logi_elem_import_action
        {
          // Events raised while defaults rebuilds the controls must not write config back or
          // recurse into defaults.
          if (this.m_defaults_is_running) return;


          Ename[] objects = this.ath_logi_object_usable(true);

          Ename selected_object = new Ename();
          Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref selected_object);

          // Falls back to the first project when the stored one is no longer usable; with no
          // projects at all the stored value is kept.
          if (!QuavaNorSharp.Basics.CplArray.Contains(objects, selected_object) && objects.Length > 0)
            selected_object = objects[0];


          // Code 3 yields the importable elevations in ascending key order, the same order in
          // which defaults fills lb_elevation, so row i is elevations[i].
          int[] elevations = this.ath_logi_object_elevation_usable(selected_object, 3);


          // Project change: stores the newly selected project and clears ELEV, so defaults then
          // selects all elevations of that project.
          if (key == "object")
          {
            int idx_object = -1;
            idx_object = this.lb_object.SelectedIndex;
            Ename sel_object = new Ename();
            // With no selected row an empty Ename is stored, which defaults then replaces by the
            // first usable project.
            if (idx_object != -1)
              sel_object = objects[idx_object];

            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, sel_object);
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, null);
            this.ath_logi_elem_import_defaults();
            return;
          }


          // Elevation change: converts the selected row indices into elevation keys. Example:
          // elevations [3, 5, 9] with rows 0 and 2 selected store [3, 9].
          if (key == "elevation")
          {
            // Alle markierten Elevations aus der list box abholen
            int[] idx_elev = new int[this.lb_elevation.SelectedIndices.Count];
            // SelectedIndices is copied into an array first because the SetSelected calls below
            // would change it while being iterated.
            this.lb_elevation.SelectedIndices.CopyTo(idx_elev, 0);

            int[] sel_elevations = new int[0];
            foreach (int i in idx_elev)
            {
              sel_elevations = QuavaNorSharp.Basics.CplArray.Append(sel_elevations, elevations[i]);
            }

            // Keeps ELEV in ascending order whatever order the rows were selected in.
            System.Array.Sort<int>(sel_elevations);


            // Elevations optisch im Dialog markieren
            this.m_action_is_running = true;
            // Re-applies the selection under the m_action_is_running flag so the resulting
            // SelectedIndexChanged events do not restart this branch.
            foreach (int i in idx_elev)
            {
              this.lb_elevation.SetSelected(i, true);
            }
            this.m_action_is_running = false;


            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, sel_elevations);
            // Rebuilds all lists from the new ELEV value; this also validates it against the
            // current project.
            this.ath_logi_elem_import_defaults();
            return;
          }


          // These two lists are display-only; nothing is stored.
          if (key == "used" || key == "unusable")
          {
            return;
          }


          // Sets result code 2 and closes the dialog; nothing is written to config in this branch.
          if (key == "import")
          {
            this.m_ret = 2;
            this.Close();
            return;
          }


          // Arrangement and view changes write config only; no list depends on them, so no rebuild
          // follows.
          if (key == "single")
          {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "SINGLE");
            return;
          }


          if (key == "hor")
          {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "HOR");
            return;
          }


          if (key == "ver")
          {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "VER");
            return;
          }


          // View is stored under "*LOGI_ELEM*", not under the import key, so it is shared beyond
          // this dialog's own settings.
          if (key == "view0")
          {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 0);
            return;
          }


          if (key == "view1")
          {
            Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 1);
            return;
          }
        }


        /// <summary>
        /// Reads config, corrects it against the current data, writes the corrected values back,
        /// then rebuilds every list and option from them. The flag set first and cleared last makes
        /// the control events raised during the rebuild return early in the action.
        /// </summary>
        void ath_logi_elem_import_defaults()  // logi_elem_import_defaults
        {
          this.m_defaults_is_running = true;


          // Verwendete Quelle lesen
          // --------------------------------
          Ename[] objects = this.ath_logi_object_usable(true);

          Ename selected_object = new Ename();
          // True when a project is stored in config; forced true below when a fallback project is
          // picked, so it is false only when nothing is stored and no usable project exists.
          bool dbs_is_selected_object = Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref selected_object);

          if (!QuavaNorSharp.Basics.CplArray.Contains(objects, selected_object)  && objects.Length > 0)
          {
            selected_object = objects[0];
            dbs_is_selected_object = true;
          }


          // The record is opened only for a known project; otherwise the empty pointer is read
          // from and never closed.
          DtaFilePointer Xrec = new DtaFilePointer();
          if (dbs_is_selected_object)
            Xrec = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, selected_object);


          // The three codes give disjoint sets: importable, complete but already inserted, and
          // incomplete.
          int[] elevations = this.ath_logi_object_elevation_usable(selected_object, 3);

          int[] selected_elevations = new int[0];
          Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, ref selected_elevations);

          int[] used_elevations = this.ath_logi_object_elevation_usable(selected_object, 2);
          int[] unusable_elevations = this.ath_logi_object_elevation_usable(selected_object, 1);


          string arrange = "SINGLE";
          // Values are preset before each read so that an absent config entry leaves a usable
          // default.
          Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, ref arrange);  // "Einzeln"
          int view = 0;
          Cpl_Net.Main.cfgGet(new object[] { "*LOGI_ELEM*", "VIEW" }, ref view);


          // Walks backwards so RemoveAt does not shift indices not yet visited; drops stored keys
          // that are no longer importable. Example: stored [2, 7], importable [2, 5] gives [2].
          for (int i = selected_elevations.Length - 1; i >= 0; i--)
          {
            if (!QuavaNorSharp.Basics.CplArray.Contains(elevations, selected_elevations[i]))
              selected_elevations = QuavaNorSharp.Basics.CplArray.RemoveAt(selected_elevations, i);
          }
          // An empty selection, including one emptied by the loop above, means all importable
          // elevations.
          selected_elevations = selected_elevations.Length == 0 ? elevations : selected_elevations;

          Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, selected_object);
          // Writes back the corrected project and elevations; ELEV becomes null when the project
          // has no importable elevation.
          Cpl_Net.Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, selected_elevations.Length != 0 ? selected_elevations : null);


          // Dialogelemente
          // --------------------------------
          this.lb_object.Items.Clear();
          // Same order as objects, so the row index found here matches the index the action reads
          // back from lb_object.
          int idx_object = -1;
          for (int i = 0; i < objects.Length; i++)
          {
              ListBox lb_object = this.lb_object;
              lb_object.Items.Add(LogiOfferRestoreDlg.ath_logi_object_txt(objects[i]));

              if (selected_object.Equals(objects[i]))
                idx_object = i;
          }


          // The project list stays disabled only when there is neither a stored nor a fallback
          // project.
          if (dbs_is_selected_object)
          {

            this.lb_object.Enabled = true;

            if (idx_object != -1)
              this.lb_object.SelectedIndex = idx_object;

          }
          else
            this.lb_object.Enabled = false;




          // Elevations: Auswahl
          // ------------------------------
          int[] selected_idx_elevations = new int[0];

          this.lb_elevation.Items.Clear();

          // Each row reads "NBRx<tab>NAME<tab>LABEL" from the project record; for NBR 2 the row
          // starts with "2x".
          for (int i = 0; i < elevations.Length; i++)
          {
            int nbr = 0;
            Xrec.lobjGet(new object[] { "ELEVATION", elevations[i], "NBR" }, ref nbr);

            string name = "";
            Xrec.lobjGet(new object[] { "ELEVATION", elevations[i], "NAME" }, ref name);

            string label = "";
            Xrec.lobjGet(new object[] { "ELEVATION", elevations[i], "LABEL" }, ref label);

            ListBox lb_elevation = this.lb_elevation;
            lb_elevation.Items.Add(nbr.ToString() + "x" + "\t" + name + "\t" + label);

            // Collects row indices of stored elevations; IndexOf returns i here because the keys
            // in elevations are distinct.
            if (QuavaNorSharp.Basics.CplArray.Contains(selected_elevations, elevations[i]))
              selected_idx_elevations = QuavaNorSharp.Basics.CplArray.Append(selected_idx_elevations, QuavaNorSharp.Basics.CplArray.IndexOf(elevations, elevations[i]));
          }

          // Clears before selecting so only stored elevations end up selected; the
          // SelectedIndexChanged events raised here are ignored by the m_defaults_is_running
          // guard.
          if (elevations.Length != 0)
          {
            this.lb_elevation.SelectedItems.Clear();
            foreach (int idx in selected_idx_elevations)
            {
              this.lb_elevation.SetSelected(idx, true);
            }
            this.lb_elevation.Enabled = true;
          }
          else
            this.lb_elevation.Enabled = false;




          // Elevations whose complete data already has live inserts; listed for information, same
          // row format.
          this.lb_used.Items.Clear();

          for (int i = 0; i < used_elevations.Length; i++)
          {
            int nbr = 0;
            Xrec.lobjGet(new object[] { "ELEVATION", used_elevations[i], "NBR" }, ref nbr);

            string name = "";
            Xrec.lobjGet(new object[] { "ELEVATION", used_elevations[i], "NAME" }, ref name);

            string label = "";
            Xrec.lobjGet(new object[] { "ELEVATION", used_elevations[i], "LABEL" }, ref label);

            this.lb_used.Items.Add(nbr.ToString() + "x" + "\t" + name + "\t" + label);
          }

          this.lb_used.Enabled = used_elevations.Length != 0 ? true : false;




          // Elevations missing XML, BLOB or bounds; listed for information, same row format.
          this.lb_unusable.Items.Clear();

          for (int i = 0; i < unusable_elevations.Length; i++)
          {
            int nbr = 0;
            Xrec.lobjGet(new object[] { "ELEVATION", unusable_elevations[i], "NBR" }, ref nbr);

            string name = "";
            Xrec.lobjGet(new object[] { "ELEVATION", unusable_elevations[i], "NAME" }, ref name);

            string label = "";
            Xrec.lobjGet(new object[] { "ELEVATION", unusable_elevations[i], "LABEL" }, ref label);

            this.lb_unusable.Items.Add(nbr.ToString() + "x" + "\t" + name + "\t" + label);
          }

          this.lb_unusable.Enabled = unusable_elevations.Length != 0 ? true : false;




          // All three are cleared first; an ARRANGE value other than the three known ones leaves
          // none checked.
          this.radio_single.Checked = false;
          this.radio_hor.Checked = false;
          this.radio_ver.Checked = false;
          if (arrange == "SINGLE")
            this.radio_single.Checked = true;
          else if (arrange == "HOR")
            this.radio_hor.Checked = true;
          else if (arrange == "VER")
            this.radio_ver.Checked = true;


          this.radio_view0.Checked = false;
          this.radio_view1.Checked = false;
          // Any stored VIEW other than 1 shows the inner view.
          if (view == 1)
            this.radio_view1.Checked = true;
          else
            this.radio_view0.Checked = true;


          // OK needs both a project and at least one importable elevation.
          this.btn_OK.Enabled = dbs_is_selected_object && elevations.Length != 0 ? true : false;




          // ------------------------------
          if (dbs_is_selected_object)
            DtaFilePointer.close(ref Xrec);

          // Cleared last so that every event raised during the rebuild was ignored.
          this.m_defaults_is_running = false;
        }


        /// <summary>
        /// Lists the LOGI_OFFER dictionary entries having at least one elevation that passes the
        /// check. For each elevation key it reads the XREC entry, checks that sub-record for XML
        /// and BLOB keys and BOUNDS vertices, and counts INSERT entities that still resolve to an
        /// object.
        /// </summary>
        Ename[] ath_logi_object_usable(bool all)  // logi_object_usable
        {
          Ename[] usables = new Ename[0];

          Ename ena = new Ename();

          foreach (string obj in Cpl_Net.Main.dictDir("LOGI_OFFER"))
          {
            ena = Cpl_Net.Main.dictObj(new string[] { "LOGI_OFFER", obj });

            // May be null; the null case skips the checks, and the pointer is closed after the
            // block either way.
            DtaFilePointer Xref = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, ena);

            bool usable = false;
            DataKey dkeyElevation = new DataKey();
            dkeyElevation.set("ELEVATION");


            if (Xref != null)
            {
              DataItem item_1 = Xref.get(dkeyElevation);
              object[] elevationKeyList = new object[0];
              if (item_1 != null) item_1.getKeyList(ref elevationKeyList);
              // Empty keys are dropped so they are not treated as elevations.
              elevationKeyList = QuavaNorSharp.Basics.CplArray.Remove(elevationKeyList, "");



              for (int i = 0; i < elevationKeyList.Length; i++)
              {
                bool xml = false;
                bool blob = false;

                Ename xrecEname = new Ename();
                // Elevations without an XREC entry are skipped and cannot make the project usable.
                if (!Xref.get(new object[] { "ELEVATION", elevationKeyList[i], "XREC" }, ref xrecEname))
                  continue;


                // =============================
                // Prfe XML und BLOB
                // =============================


                object[] item_2_keys_XREC = new object[0];
                DtaFilePointer XrecPointer = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, xrecEname);
                if (XrecPointer != null)
                {
                  DataItem item_2_XREC = XrecPointer.get(null);
                  if (item_2_XREC != null) item_2_XREC.getKeyList(ref item_2_keys_XREC);
                  item_2_keys_XREC = QuavaNorSharp.Basics.CplArray.Remove(item_2_keys_XREC, "");
                }

                xml = QuavaNorSharp.Basics.CplArray.Contains(item_2_keys_XREC, "XML");
                blob = QuavaNorSharp.Basics.CplArray.Contains(item_2_keys_XREC, "BLOB");

                VertexArray bounds_array = new VertexArray();
                if (XrecPointer != null)
                {
                  XrecPointer.get("BOUNDS", ref bounds_array);
                  DtaFilePointer.close(ref XrecPointer);
                }

                // =============================


                // =============================
                // Prfe Inserts
                // =============================


                Ename[] inserts = new Ename[0];
                Xref.get(new object[] { "ELEVATION", elevationKeyList[i], "INSERT" }, ref inserts);
                // Walks backwards so RemoveAt keeps the remaining indices valid; only inserts
                // whose objectType lookup succeeds count as live.
                for (int inrt = inserts.Length - 1; inrt >= 0; inrt--)
                {
                  string objTyp = "";
                  if (! Cpl_Net.Main.objectType(inserts[inrt], ref objTyp) )
                    inserts = QuavaNorSharp.Basics.CplArray.RemoveAt(inserts, inrt);
                }

                bool insert = inserts.Length != 0;


                // One usable elevation is enough for the project to be listed. With all == true,
                // having an XML entry is enough; otherwise XML, BLOB, non-empty bounds and no live
                // inserts are all required.
                usable = usable || (all && xml) || (xml && blob && bounds_array.len() > 0 && !insert);
              }

              // A project is appended once, however many of its elevations passed.
              if (usable)
                usables = QuavaNorSharp.Basics.CplArray.Append(usables, ena);
            }

            DtaFilePointer.close(ref Xref);
          }


          return usables;
        }


        /// <summary>
        /// Returns the ascending elevation keys of one project that fall into a class: 3 means
        /// complete (XML, BLOB, non-empty bounds) with no live inserts, 2 complete with live
        /// inserts, 1 incomplete whatever the inserts; any other code returns every elevation that
        /// has an XREC entry.
        /// </summary>
        int[] ath_logi_object_elevation_usable(Ename obj_ename, int code)  // logi_object_elevation_usable
        {
          int[] usables = new int[0];

          // A null project returns null rather than an empty array.
          if (obj_ename == null) return null;


          DtaFilePointer Xref = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, obj_ename);

          DataItem item_1 = Xref.get("ELEVATION");
          object[] elevationKeyList = new object[0];
          if (item_1 != null) item_1.getKeyList(ref elevationKeyList);
          elevationKeyList = QuavaNorSharp.Basics.CplArray.Remove(elevationKeyList, "");



          for (int i = 0; i < elevationKeyList.Length; i++)
          {
            bool xml = false;
            bool blob = false;


            Ename xrecEname = new Ename();
            // Elevations without an XREC entry fall into no class, not even the all-keys case.
            if (!Xref.get(new object[] { "ELEVATION", elevationKeyList[i], "XREC" }, ref xrecEname))
              continue;


            // =============================
            // Prfe XML und BLOB
            // =============================
            object[] item_2_keys_XREC = new object[0];
            DtaFilePointer XrecPointer = DtaFilePointer.open(DtaType.XREC, DtaFilePointer.kReadWrite, xrecEname);
            if (XrecPointer != null)
            {
              DataItem item_2_XREC = XrecPointer.get(null);
              if (item_2_XREC != null) item_2_XREC.getKeyList(ref item_2_keys_XREC);
              item_2_keys_XREC = QuavaNorSharp.Basics.CplArray.Remove(item_2_keys_XREC, "");
            }

            xml = QuavaNorSharp.Basics.CplArray.Contains(item_2_keys_XREC, "XML");
            blob = QuavaNorSharp.Basics.CplArray.Contains(item_2_keys_XREC, "BLOB");

            VertexArray bounds_array = new VertexArray();
            if (XrecPointer != null)
            {
              XrecPointer.get("BOUNDS", ref bounds_array);
              DtaFilePointer.close(ref XrecPointer);
            }
            // =============================


            // =============================
            // Prfe Inserts
            // =============================
            Ename[] inserts = new Ename[0];
            Xref.get(new object[] { "ELEVATION", elevationKeyList[i], "INSERT" }, ref inserts);
            // Walks backwards so RemoveAt keeps the remaining indices valid; an insert counts only
            // if objectType resolves it.
            for (int inrt = inserts.Length - 1; inrt >= 0; inrt--)
            {
              string objTyp = "";
              if (!Cpl_Net.Main.objectType(inserts[inrt], ref objTyp))
                inserts = QuavaNorSharp.Basics.CplArray.RemoveAt(inserts, inrt);
            }


            bool insert = inserts.Length != 0;


            if (code == 3)  // used: fr den Import nutzbar
            {
              if ((xml && blob && bounds_array.len() > 0) && !insert)
                usables = QuavaNorSharp.Basics.CplArray.InsertAt(usables, 0, (int)elevationKeyList[i]);
            }
            else if (code == 2)  // used: Elevation im berreich bereits vorhandener Inserts
            {
              if ((xml && blob && bounds_array.len() > 0) && insert)
                usables = QuavaNorSharp.Basics.CplArray.InsertAt(usables, 0, (int)elevationKeyList[i]);
            }
            else if (code == 1)  // unusable
            {
              if (!(xml && blob && bounds_array.len() > 0))
                usables = QuavaNorSharp.Basics.CplArray.InsertAt(usables, 0, (int)elevationKeyList[i]);
            }
            else  // Wenn code falsch oder NULL dann alle
            {
              usables = QuavaNorSharp.Basics.CplArray.InsertAt(usables, 0, (int)elevationKeyList[i]);
            }
          }



          DtaFilePointer.close(ref Xref);

          // Ascending order is what lets the dialog map list rows to keys. Example: keys 4, 1, 7
          // are collected as [7, 1, 4] and returned as [1, 4, 7].
          System.Array.Sort<int>(usables);

          return usables;
        }


    #endregion


    #region Designer


        /// <summary>
        /// Disposes designer components, then lets the base form release its own resources.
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
        /// Designer layout: project, elevation, used and unusable lists on the left, arrangement,
        /// view and the settings control on the right. lb_elevation allows extended
        /// multi-selection, the arrangement radios are wired to Click and the view radios to
        /// CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiObjImportDlg_Elevation));
            this.lbl_object = new System.Windows.Forms.Label();
            this.lb_object = new System.Windows.Forms.ListBox();
            this.lbl_elevation = new System.Windows.Forms.Label();
            this.lb_elevation = new System.Windows.Forms.ListBox();
            this.lbl_used = new System.Windows.Forms.Label();
            this.lb_used = new System.Windows.Forms.ListBox();
            this.lbl_unusable = new System.Windows.Forms.Label();
            this.lb_unusable = new System.Windows.Forms.ListBox();
            this.btn_import = new System.Windows.Forms.Button();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.athLogiElemSettingCtrl1 = new QuavaNorSharp.Controls.AthLogiElemElevationSettingCtrl();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.radio_ver = new System.Windows.Forms.RadioButton();
            this.radio_hor = new System.Windows.Forms.RadioButton();
            this.radio_single = new System.Windows.Forms.RadioButton();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.radio_view1 = new System.Windows.Forms.RadioButton();
            this.radio_view0 = new System.Windows.Forms.RadioButton();
            this.panel4.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb8.SuspendLayout();
            this.SuspendLayout();
            //
            // panel4
            //
            this.panel4.Location = new System.Drawing.Point(578, 551);
            this.panel4.TabIndex = 0;
            //
            // lbl_object
            //
            this.lbl_object.AutoSize = true;
            this.lbl_object.Location = new System.Drawing.Point(9, 16);
            this.lbl_object.Name = "lbl_object";
            this.lbl_object.Size = new System.Drawing.Size(98, 13);
            this.lbl_object.TabIndex = 1;
            this.lbl_object.Text = "Importierte Projekte";
            //
            // lb_object
            //
            this.lb_object.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_object.FormattingEnabled = true;
            this.lb_object.Location = new System.Drawing.Point(9, 34);
            this.lb_object.Name = "lb_object";
            this.lb_object.Size = new System.Drawing.Size(380, 95);
            this.lb_object.TabIndex = 2;
            this.lb_object.SelectedIndexChanged += new System.EventHandler(this.lb_object_SelectedIndexChanged);
            //
            // lbl_elevation
            //
            this.lbl_elevation.AutoSize = true;
            this.lbl_elevation.Location = new System.Drawing.Point(9, 138);
            this.lbl_elevation.Name = "lbl_elevation";
            this.lbl_elevation.Size = new System.Drawing.Size(92, 13);
            this.lbl_elevation.TabIndex = 3;
            this.lbl_elevation.Text = "Fertigungsposition";
            //
            // lb_elevation
            //
            this.lb_elevation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_elevation.FormattingEnabled = true;
            this.lb_elevation.Location = new System.Drawing.Point(9, 156);
            this.lb_elevation.Name = "lb_elevation";
            this.lb_elevation.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_elevation.Size = new System.Drawing.Size(380, 95);
            this.lb_elevation.TabIndex = 4;
            this.lb_elevation.SelectedIndexChanged += new System.EventHandler(this.lb_elevation_SelectedIndexChanged);
            //
            // lbl_used
            //
            this.lbl_used.AutoSize = true;
            this.lbl_used.Location = new System.Drawing.Point(9, 265);
            this.lbl_used.Name = "lbl_used";
            this.lbl_used.Size = new System.Drawing.Size(86, 13);
            this.lbl_used.TabIndex = 5;
            this.lbl_used.Text = "Bereits eingefügt";
            //
            // lb_used
            //
            this.lb_used.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_used.FormattingEnabled = true;
            this.lb_used.Location = new System.Drawing.Point(9, 283);
            this.lb_used.Name = "lb_used";
            this.lb_used.Size = new System.Drawing.Size(380, 95);
            this.lb_used.TabIndex = 6;
            this.lb_used.SelectedIndexChanged += new System.EventHandler(this.lb_used_SelectedIndexChanged);
            //
            // lbl_unusable
            //
            this.lbl_unusable.AutoSize = true;
            this.lbl_unusable.Location = new System.Drawing.Point(6, 392);
            this.lbl_unusable.Name = "lbl_unusable";
            this.lbl_unusable.Size = new System.Drawing.Size(114, 13);
            this.lbl_unusable.TabIndex = 7;
            this.lbl_unusable.Text = "Einfügen nicht möglich";
            //
            // lb_unusable
            //
            this.lb_unusable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_unusable.FormattingEnabled = true;
            this.lb_unusable.Location = new System.Drawing.Point(6, 410);
            this.lb_unusable.Name = "lb_unusable";
            this.lb_unusable.Size = new System.Drawing.Size(383, 95);
            this.lb_unusable.TabIndex = 8;
            this.lb_unusable.SelectedIndexChanged += new System.EventHandler(this.lb_unusable_SelectedIndexChanged);
            //
            // btn_import
            //
            this.btn_import.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_import.Location = new System.Drawing.Point(6, 518);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(383, 23);
            this.btn_import.TabIndex = 9;
            this.btn_import.Text = "Weiteres Projekt importieren";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            //
            // gb9
            //
            this.gb9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb9.Controls.Add(this.athLogiElemSettingCtrl1);
            this.gb9.Location = new System.Drawing.Point(400, 114);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(408, 427);
            this.gb9.TabIndex = 10;
            this.gb9.TabStop = false;
            this.gb9.Text = "Einstellungen";
            //
            // athLogiElemSettingCtrl1
            //
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(8, 17);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(394, 404);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            //
            // gb7
            //
            this.gb7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb7.Controls.Add(this.radio_ver);
            this.gb7.Controls.Add(this.radio_hor);
            this.gb7.Controls.Add(this.radio_single);
            this.gb7.Location = new System.Drawing.Point(400, 12);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(408, 45);
            this.gb7.TabIndex = 11;
            this.gb7.TabStop = false;
            this.gb7.Text = "Anordnung";
            //
            // radio_ver
            //
            this.radio_ver.AutoSize = true;
            this.radio_ver.Location = new System.Drawing.Point(278, 19);
            this.radio_ver.Name = "radio_ver";
            this.radio_ver.Size = new System.Drawing.Size(90, 17);
            this.radio_ver.TabIndex = 2;
            this.radio_ver.TabStop = true;
            this.radio_ver.Text = "Reihe vertikal";
            this.radio_ver.UseVisualStyleBackColor = true;
            this.radio_ver.Click += new System.EventHandler(this.radio_ver_Click);
            //
            // radio_hor
            //
            this.radio_hor.AutoSize = true;
            this.radio_hor.Location = new System.Drawing.Point(130, 19);
            this.radio_hor.Name = "radio_hor";
            this.radio_hor.Size = new System.Drawing.Size(101, 17);
            this.radio_hor.TabIndex = 1;
            this.radio_hor.TabStop = true;
            this.radio_hor.Text = "Reihe horizontal";
            this.radio_hor.UseVisualStyleBackColor = true;
            this.radio_hor.Click += new System.EventHandler(this.radio_hor_Click);
            //
            // radio_single
            //
            this.radio_single.AutoSize = true;
            this.radio_single.Location = new System.Drawing.Point(24, 19);
            this.radio_single.Name = "radio_single";
            this.radio_single.Size = new System.Drawing.Size(59, 17);
            this.radio_single.TabIndex = 0;
            this.radio_single.TabStop = true;
            this.radio_single.Text = "Einzeln";
            this.radio_single.UseVisualStyleBackColor = true;
            this.radio_single.Click += new System.EventHandler(this.radio_single_Click);
            //
            // gb8
            //
            this.gb8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb8.Controls.Add(this.radio_view1);
            this.gb8.Controls.Add(this.radio_view0);
            this.gb8.Location = new System.Drawing.Point(400, 63);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(408, 45);
            this.gb8.TabIndex = 12;
            this.gb8.TabStop = false;
            this.gb8.Text = "Ansicht";
            //
            // radio_view1
            //
            this.radio_view1.AutoSize = true;
            this.radio_view1.Location = new System.Drawing.Point(212, 19);
            this.radio_view1.Name = "radio_view1";
            this.radio_view1.Size = new System.Drawing.Size(90, 17);
            this.radio_view1.TabIndex = 1;
            this.radio_view1.TabStop = true;
            this.radio_view1.Text = "Außenansicht";
            this.radio_view1.UseVisualStyleBackColor = true;
            this.radio_view1.CheckedChanged += new System.EventHandler(this.radio_view1_Click);
            //
            // radio_view0
            //
            this.radio_view0.AutoSize = true;
            this.radio_view0.Location = new System.Drawing.Point(24, 19);
            this.radio_view0.Name = "radio_view0";
            this.radio_view0.Size = new System.Drawing.Size(86, 17);
            this.radio_view0.TabIndex = 0;
            this.radio_view0.TabStop = true;
            this.radio_view0.Text = "Innenansicht";
            this.radio_view0.UseVisualStyleBackColor = true;
            this.radio_view0.CheckedChanged += new System.EventHandler(this.radio_view0_Click);
            //
            // LogiObjImportDlg_Elevation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 587);
            this.Controls.Add(this.gb8);
            this.Controls.Add(this.gb7);
            this.Controls.Add(this.gb9);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.lbl_unusable);
            this.Controls.Add(this.lb_unusable);
            this.Controls.Add(this.lbl_used);
            this.Controls.Add(this.lb_used);
            this.Controls.Add(this.lbl_elevation);
            this.Controls.Add(this.lb_elevation);
            this.Controls.Add(this.lbl_object);
            this.Controls.Add(this.lb_object);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(836, 625);
            this.Name = "LogiObjImportDlg_Elevation";
            this.Text = "Import Logikal-Projekt ";
            this.Controls.SetChildIndex(this.lb_object, 0);
            this.Controls.SetChildIndex(this.lbl_object, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lb_elevation, 0);
            this.Controls.SetChildIndex(this.lbl_elevation, 0);
            this.Controls.SetChildIndex(this.lb_used, 0);
            this.Controls.SetChildIndex(this.lbl_used, 0);
            this.Controls.SetChildIndex(this.lb_unusable, 0);
            this.Controls.SetChildIndex(this.lbl_unusable, 0);
            this.Controls.SetChildIndex(this.btn_import, 0);
            this.Controls.SetChildIndex(this.gb9, 0);
            this.Controls.SetChildIndex(this.gb7, 0);
            this.Controls.SetChildIndex(this.gb8, 0);
            this.panel4.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    #endregion

    }
}
