/*
 * Runs the project manager dialog, with a tree of build objects on the left and tabs for
 * properties, tags and address on the right. The selected object lives in the shared configuration
 * under *BUILD*, with the keys OBJ, ACT, MODE and COUNTRY. The action and defaults methods read it
 * from there, open the object's XRECORD file pointer, read or write keys, and close the pointer
 * again when OBJ was defined. Control events are routed by string key into action methods.
 * Defaults methods refill the controls and keep m_defaults_is_running true, so the change events
 * they raise return at once. Edits end in ath_build_main_time_set, which stamps the record and
 * rebuilds the derived build records of the object and its lots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
/**************************************************/
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
/**************************************************/
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
  {
  public partial class BuildAdminDlg : CplForm
    {
    /* ****************** Konstruktor *******************************/
    public BuildAdminDlg(IntPtr hWnd)
      {
      // The designer controls must exist before anything else touches them, so m_isInitialized is
      // set only after InitializeComponent has returned.
      InitializeComponent();
      m_isInitialized = true;
      }

    /// <summary>
    /// Sets up the texts, then builds the tree view in code and fills it. It then fills the
    /// counters and buttons through ath_build_main_defaults0 and the Properties tab through
    /// ath_build_main_defaults. The Tag and Address tabs are filled later, when their tab is
    /// selected or when a tree action refreshes the tab stored in MODE.
    /// </summary>
    public override void DlgInit()
      {
      setFormText("ATH_BUILD_001", "Projektmanager");
      m_helpTopic = "~_BUILD_ADMIN";               // nur mit Tilde wird Hilfe geöffnet !!!!

      m_bez = "BUILD_ADMIN";

      // Resource texts are applied to this.Controls here, while project_tv does not exist yet, so
      // the tree itself gets no entry in RSC_MAP.
      setRscMAP();

      /** TreeView hinzufügen **/
      project_tv = new CplBuildTreeView();
      // Sharing contextMenuStrip1 gives the tree the Insert and Delete shortcuts of the menu
      // items. HideSelection false keeps the selected node highlighted while the user works in the
      // tabs, which matters because every tab shows data of that node.
      project_tv.ContextMenuStrip = contextMenuStrip1;
      project_tv.HideSelection = false;
      project_tv.Location = new System.Drawing.Point(12, 34);
      project_tv.Name = "project_tv";
      project_tv.Size = new System.Drawing.Size(365, 290);
      project_tv.TabIndex = 1;
      // The tree is not part of the designer code, so its AfterSelect handler is wired here. Every
      // selection change then runs ath_build_main_action0 with the key "project".
      project_tv.AfterSelect += new TreeViewEventHandler(project_tv_AfterSelect);

      project_tv.Dock = System.Windows.Forms.DockStyle.Fill;   // Steuerung soll sich vergrößern beim Vergrößern des Dlg
      // panel3 exists in the designer only as a placeholder. Docking the tree with Fill makes it
      // take the whole panel and follow its size.
      panel3.Controls.Add(project_tv);

      /** Achtung wichtig: **/
      project_tv._groupsVisible = false;

      // _groupsVisible is set to false before reload and defaults, so the first fill of the tree
      // already uses it.
      project_tv.reload();
      project_tv.defaults();

      // defaults0 must run before the field defaults. It writes ACT and COUNTRY back into the
      // configuration and calls project_tv.defaults(), which the later method then reads.
      ath_build_main_defaults0();                           // default will immer ausgeführt, um TreeView korrekt einzublenden
      ath_build_main_defaults();                            // Lädt alle Felder mit dem entsprechenden Wert
      }

    /// <summary>
    /// Each entry pairs a control name with a message key and a fallback text. The upd("RSC", ...)
    /// call at the end applies the whole table to the dialog's controls in one pass.
    /// </summary>
    private void setRscMAP()
      {
      RSC_MAP.Add(new CtrlResourceItem(add_btn.Name, "ATH_BUILD_002\\...", "Hinzufuegen..."));
      RSC_MAP.Add(new CtrlResourceItem(rem_btn.Name, "ATH_BUILD_003", "Entfernen"));
      RSC_MAP.Add(new CtrlResourceItem(rename_btn.Name, "ATH_BUILD_004\\...", "Umbenennen..."));
      RSC_MAP.Add(new CtrlResourceItem(import_btn.Name, "ATH_BUILD_005\\...", "Import..."));
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_BUILD_042", "Schließen"));

      RSC_MAP.Add(new CtrlResourceItem(main_tab.Name, "ATH_BUILD_006", "Eigenschaften"));
      RSC_MAP.Add(new CtrlResourceItem(label_lbl.Name, "ATH_BUILD_007", "Bezeichnung"));
      RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_BUILD_012", "Architekt"));
      RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_BUILD_013", "Hersteller"));
      RSC_MAP.Add(new CtrlResourceItem(lbl9.Name, "ATH_BUILD_014", "Sachbearbeiter"));
      RSC_MAP.Add(new CtrlResourceItem(lbl11.Name, "ATH_BUILD_015", "Bauphase"));
      RSC_MAP.Add(new CtrlResourceItem(lbl13.Name, "ATH_BUILD_016", "Baukennung"));
      RSC_MAP.Add(new CtrlResourceItem(lbl15.Name, "ATH_BUILD_017", "Lage"));
      RSC_MAP.Add(new CtrlResourceItem(lbl17.Name, "ATH_BUILD_018", "Etage"));

      RSC_MAP.Add(new CtrlResourceItem(tagging_tab.Name, "ATH_BUILD_040", "Kennung (Tag)"));
      RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_BUILD_043", "Stäbe"));
      RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_BUILD_044", "Füllungen"));
      RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_BUILD_045", "Einsatzelemente"));

      RSC_MAP.Add(new CtrlResourceItem(address_tab.Name, "ATH_BUILD_041", "Adresse"));
      RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_LOGI_068", "Anrede"));
      RSC_MAP.Add(new CtrlResourceItem(label3.Name, "ATH_LOGI_069", "Name1"));
      RSC_MAP.Add(new CtrlResourceItem(label4.Name, "ATH_LOGI_070", "Name2"));
      RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_LOGI_071", "Strasse"));
      RSC_MAP.Add(new CtrlResourceItem(label5.Name, "ATH_LOGI_072", "PLZ, Ort"));
      RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_LOGI_073", "Land"));
      RSC_MAP.Add(new CtrlResourceItem(label6.Name, "ATH_BUILD_028", "Telefon"));
      RSC_MAP.Add(new CtrlResourceItem(lbl12.Name, "ATH_BUILD_029", "Telefon2"));
      RSC_MAP.Add(new CtrlResourceItem(label7.Name, "ATH_LOGI_075", "Fax"));
      RSC_MAP.Add(new CtrlResourceItem(lbl14.Name, "ATH_BUILD_030", "E-mail"));
      RSC_MAP.Add(new CtrlResourceItem(label8.Name, "ATH_BUILD_031", "Internet"));

      /** Wenn komplette New-Created Dlg aus RSC befüllt werden soll **/
      upd("RSC", this.Controls);
      }

    /* ****************** AFTER SELECT TREE - Inhalte müssen gefüllt sein *******************************/
    private void project_tv_AfterSelect(object sender, TreeViewEventArgs e)
      {
      // Runs after the tree has changed its selection. The "project" branch calls
      // project_tv.action() and then refreshes the counters and the tab stored in MODE.
      ath_build_main_action0("project");
      }

    /* ****************** Main-Tab - Action *******************************/

    private void add_btn_Click(object sender, EventArgs e)
      {
      // Buttons and context menu items pass the same keys, so both routes run the same branch of
      // ath_build_main_action0.
      ath_build_main_action0("add");
      }

    private void rem_btn_Click(object sender, EventArgs e)
      {
      ath_build_main_action0("rem");
      }

    private void rename_btn_Click(object sender, EventArgs e)
      {
      ath_build_main_action0("rename");
      }

    private void import_btn_Click(object sender, EventArgs e)
      {
      ath_build_main_action0("import");
      }

    private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
      {
      // Selecting a tab stores the matching MODE in the configuration and fills only that tab; the
      // other tabs keep their old content until they are selected.
      ath_build_main_action0("tab_change");
      }

    /* ****************** Context-Menu - Action *******************************/
    private void add_context_menu_Click(object sender, EventArgs e)
      {
      ath_build_main_action0("add");
      }

    private void rem_context_menu_Click(object sender, EventArgs e)
      {
      ath_build_main_action0("rem");
      }

    private void rename_context_menu_Click(object sender, EventArgs e)
      {
      ath_build_main_action0("rename");
      }

    /* ****************** General-Tab - Action *******************************/

    private void country_cb_SelectedIndexChanged(object sender, EventArgs e)
      {
      // selectCountry in ath_build_main_defaults also changes the selection. That event returns
      // early because m_defaults_is_running is true at that point, so only a change by the user
      // stores a new country.
      ath_build_main_action("country");
      }

    private void label_edit_btn_Click(object sender, EventArgs e)
      {
      ath_build_main_action("label_edit");
      }

    private void label_tb_Validating(object sender, CancelEventArgs e)
      {
      // Validating runs on every focus change. The Modified check keeps an untouched field from
      // writing LABEL again and from reloading the tree.
      if (((cplTextBox)sender).Modified)
        {
        ath_build_main_action("label");
        }
      }
    private void offer_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_main_action("offer");
        }
      }

    /** Architect **/
    private void is_architect_chk_CheckedChanged(object sender, EventArgs e)
      {
      // CheckedChanged fires for clicks and for code that sets Checked. The defaults methods set
      // Checked while the flag is true, so only the user's changes and the explicit resets in
      // ath_build_main_action get through.
      ath_build_main_action("is_architect");
      }
    private void architect_tb_Leave(object sender, EventArgs e)
      {
      // Leave has no Modified check, unlike the Validating handlers. Each time focus leaves this
      // box, the trimmed text is written and the change time is stamped, even when the text is
      // unchanged.
      ath_build_main_action("architect");
      }

    /** Manufacturer **/
    private void is_manufacturer_chk_CheckedChanged(object sender, EventArgs e)
      {
      ath_build_main_action("is_manufacturer");
      }
    private void manufacturer_tb_Leave(object sender, EventArgs e)
      {
      ath_build_main_action("manufacturer");
      }

    /** PersonInIncharge **/
    private void is_person_chk_CheckedChanged(object sender, EventArgs e)
      {
      ath_build_main_action("is_person");
      }
    private void person_tb_Leave(object sender, EventArgs e)
      {
      ath_build_main_action("person");
      }

    /** BuildPhase **/
    private void is_phase_chk_CheckedChanged(object sender, EventArgs e)
      {
      ath_build_main_action("is_phase");
      }
    private void phase_tb_Leave(object sender, EventArgs e)
      {
      ath_build_main_action("phase");
      }

    /** BuildId **/
    private void is_build_chk_CheckedChanged(object sender, EventArgs e)
      {
      ath_build_main_action("is_build");
      }
    private void build_tb_Leave(object sender, EventArgs e)
      {
      ath_build_main_action("build");
      }

    /** Location **/
    private void is_location_chk_CheckedChanged(object sender, EventArgs e)
      {
      ath_build_main_action("is_location");
      }
    private void location_tb_Leave(object sender, EventArgs e)
      {
      ath_build_main_action("location");
      }

    /** Floor **/
    private void is_floor_chk_CheckedChanged(object sender, EventArgs e)
      {
      ath_build_main_action("is_floor");
      }
    private void floor_tb_Leave(object sender, EventArgs e)
      {
      ath_build_main_action("floor");
      }

    private void txtgen_btn_Click(object sender, EventArgs e)
      {
      // Opens the text generator for the selected object after its build record has been rebuilt;
      // see the "txtgen" branch.
      ath_build_main_action("txtgen");
      }
      /* ****************** Tagging-Tab - Action *******************************/

      private void bar_tb_Validating(object sender, CancelEventArgs e)
      {
      // The three tag fields only write when edited. Their values are stored under TAG/BAR,
      // TAG/PANEL and TAG/ELEM of the selected object.
      if (((cplTextBox)sender).Modified)
        {
        ath_build_tagging_action("bar");
        }

      }
    private void panel_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_tagging_action("panel");
        }
      }
    private void elem_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_tagging_action("elem");
        }
      }

    /* ****************** Address-Tab - Action *******************************/
    private void is_address_chk_CheckedChanged(object sender, EventArgs e)
      {
      // Turning the address on copies the current values into the object's own ADDRESS keys;
      // turning it off blanks them. The tab is then refilled either way.
      ath_build_address_action("is_address");
      }
    private void title_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        // Each address field writes its trimmed text to its own ADDRESS subkey, and only when the
        // text was edited. Unlike the Properties fields, these writes do not stamp the change
        // time.
        ath_build_address_action("title");
        }
      }

    private void name1_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("name1");
        }
      }
    private void name2_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("name2");
        }
      }

    private void street_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("street");
        }
      }

    private void zip_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("zip");
        }
      }

    private void place_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("place");
        }
      }
    private void country_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("country");

        }
      }

    private void phone_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("phone");
        }
      }

    private void phone2_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("phone2");
        }
      }
    private void fax_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("fax");
        }
      }
    private void mail_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("mail");
        }
      }
    private void url_tb_Validating(object sender, CancelEventArgs e)
      {
      if (((cplTextBox)sender).Modified)
        {
        ath_build_address_action("url");
        }
      }

    /* ****************** Funktionen *******************************/
    /**************************************************/

    /* ****************** Main-Tab - action *******************************/
    private void ath_build_main_action0(string key)
      {
      // Defaults methods set Checked, SelectedIndex and similar values, which raise events that
      // end up here. Returning while the flag is set keeps a refill from writing back the values
      // it is loading.
      if (m_defaults_is_running)        // Sonderfall der Listenabfrage
        {
        return;
        }

      var activity = 0;
      // ACT holds an int, and 0 means that no tree object is active. cfgGet leaves activity at 0
      // when the key is missing.
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);
      bool noActivity = activity == 0;
        
      Ename obj = new Ename();
      DtaFilePointer obj_fp_xr = new DtaFilePointer(); // null
      // The record is opened only for a defined and active object. Otherwise obj_fp_xr stays the
      // empty default pointer and the method goes on, so "add", "import" and "tab_change" still
      // work without a selection.
      var is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (is_defined && !noActivity)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }

      // Only a failed open gives null here; the default pointer set above is never null.
      if (obj_fp_xr == null)
        {
        return;
        }
      var xr_type = "";
      // MODE is read before any branch runs. It decides which tab gets refilled after a tree
      // change, and "tab_change" overwrites it afterwards.
      Main.cfgGet(new object[] { "*BUILD*", "MODE" }, ref xr_type);
      bool do_upd = false;

      /** TreeView: Alle Labels neu laden **/
      if (key == "project")
        {
        // The tree must update its own state before the counters and tabs are rebuilt from the
        // configuration, because the refresh below reads OBJ and ACT.
        project_tv.action();            //Muss aktuell bleiben für AfterSelect
        do_upd = true;
        }

      /** Button: hinzu **/
      else if (key == "add")
        {
        // callingDlg is cleared before the dialog opens. The tree is reloaded, and the tabs are
        // refreshed, only when the new-object dialog reports success.
        BuildObjNewDlg.callingDlg = "";
        if (BuildObjNewDlg.ath_build_obj_new())
          {
          project_tv.reload();
          do_upd = true;
          }
        }

      /** Button: remove **/
      else if (key == "rem")
        {
        // Removes the whole branch below the selected object first, then clears the object's own
        // record when an object is active.
        cpl_build_purge(obj);               // Lösche den gesamten Zweig drunter

        if (!noActivity)
          {
          obj_fp_xr.lobjSet(null, null);
          }

        // Den Treenode nach Löschen selektieren
        var newTN = project_tv.SelectedNode.PrevNode == null ? project_tv.SelectedNode.Parent : project_tv.SelectedNode.PrevNode;
        // The node to select next is the previous sibling, or the parent when the removed node was
        // first. For example, removing the first lot under a project selects the project; removing
        // the third lot selects the second. The map lookup decides whether that node has an ename
        // to store.
        var node_map_empty_newTN = !project_tv.Map.ContainsKey(newTN);

        if (newTN != null && !node_map_empty_newTN)
          {
          Ename ename_Prev = project_tv.Map[newTN];
          Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, ename_Prev);  //Cfg wichtig für Button-remove
          // The activity counter drops by one and never below 0, so 3 becomes 2 and 0 stays 0.
          Main.cfgSet(new object[] { "*BUILD*", "ACT" }, Math.Max(0, activity - 1));
          }
        else
          {
          // With no node to move to, both OBJ and ACT are cleared, and the following refresh shows
          // the dialog in its empty state.
          Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, null);
          Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 0);
          }

        // The tree is reloaded after OBJ and ACT are set, so it is rebuilt around the object
        // chosen above.
        project_tv.reload();
        do_upd = true;
        }

      /** Button: rename **/
      else if (key == "rename")
        {
        // The rename dialog gives no result, so the tree is reloaded and refreshed after each
        // call.
        BuildObjRenameDlg.ath_build_obj_rename_menu();
        project_tv.reload();
        do_upd = true;
        }

      /** Button: import **/
      else if (key == "import")
        {
        // The import runs with its own *BUILD* configuration, which is restored before it returns.
        // Only a non-empty import reloads the tree.
        if (ath_dwg_build_import())
          {
          project_tv.reload();
          do_upd = true;
          }
        }

      /** alles nach UPD ist gemeinsames ColdStart **/
      if (do_upd)
        {
        // The shared refresh first runs defaults0 for the counters, buttons and tree state, then
        // fills the tab whose name was in MODE when the method started. An unknown or empty MODE
        // refreshes no tab.
        ath_build_main_defaults0();      // Wichtig um das TreeView korrekt anzuzeigen.
        if ("MAIN" == xr_type)
          {
          ath_build_main_defaults();
          }
        else if ("TAGGING" == xr_type)
          {
          ath_build_tagging_defaults();
          }
        else if ("ADDRESS" == xr_type)
          {
          ath_build_address_defaults();
          }
        }

      /** TAB-Ctrl: change **/
      else if (key == "tab_change")
        {
        // This branch belongs to the chain of if (do_upd), so it only runs when no tree action
        // ran. The tree defaults are refreshed before the tab is filled.
        project_tv.defaults();

        if (TabCtrl.SelectedTab == main_tab)
          {
          Main.cfgSet(new object[] { "*BUILD*", "MODE" }, "MAIN");
          ath_build_main_defaults();
          }
        else if (TabCtrl.SelectedTab == tagging_tab)
          {
          Main.cfgSet(new object[] { "*BUILD*", "MODE" }, "TAGGING");
          ath_build_tagging_defaults();
          }
        else if (TabCtrl.SelectedTab == address_tab)
          {
          Main.cfgSet(new object[] { "*BUILD*", "MODE" }, "ADDRESS");
          ath_build_address_defaults();
          }
        }

      // The pointer is closed only when OBJ was defined. When it was not, obj_fp_xr is the default
      // pointer created above.
      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }
      }

    /// <summary>
    /// Refreshes the object counters and the enabled state of the Add, Remove and Rename buttons
    /// for the current OBJ. It also writes ACT and COUNTRY back so they exist on first entry.
    /// </summary>
    private void ath_build_main_defaults0()
      {
      m_defaults_is_running = true;
      int activity = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);
      bool noActivity = activity == 0;

      var country = "";
      // A country stored for this dialog wins. Without one, the global _COUNTRY setting is used
      // and then saved under *BUILD*.
      if (!Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country))
        {
        Main.cfgGet("_COUNTRY", ref country);
        }

      Ename obj = new Ename();
      DtaFilePointer obj_fp_xr = new DtaFilePointer();  //Null
      var is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (is_defined && !noActivity)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }
      var xr_type = "";
      // When the record was not opened, TYPE is read from the default pointer, and xr_type stays
      // "" unless lobjGet fills it.
      obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref xr_type);
      var is_project = is_defined && "PROJECT" == xr_type;

      Ename[] obj_sub_ename_xr = new Ename[0];
      // References are asked for only when both parts of the ename are non-zero; otherwise the
      // count stays 0.
      if (obj != null && obj.e0 != 0 && obj.e1 != 0)
        {
        Main.buildObjRefs(obj, ref obj_sub_ename_xr);
        }

      Main.cfgSet(new object[] { "*BUILD*", "ACT" }, activity);
      Main.cfgSet(new object[] { "*BUILD*", "COUNTRY" }, country);
      // project_tv.defaults() sets the tree state that the code below reads through SelectedNode
      // and getSelectedItem.
      project_tv.defaults();  // Determines the state of all Dlg-Fields to indicate whether a selection is available

      // With no activity, the counters and their captions are blanked, and Remove and Rename are
      // disabled. Add keeps its previous state.
      if (noActivity)
        {
        Label[] lbl_arr = new Label[]
          {
        objects_lbl, total_lbl,
        obj_txt_lbl, own_txt_lbl, total_txt_lbl
          };
        foreach (var lbl in lbl_arr)
          {
          lbl.Text = "";
          }
        rename_btn.Enabled = false;
        rem_btn.Enabled = false;
        }
      else                // activity ON
        {
        obj_txt_lbl.Text = Main.msgGet("ATH_BUILD_046", "Objekte");
        own_txt_lbl.Text = Main.msgGet("ATH_BUILD_047", "Eigene");
        total_txt_lbl.Text = Main.msgGet("ATH_BUILD_038", "Gesamt");

        Ename[] obj_el_ename_xr = new Ename[0];
        obj_fp_xr.@get("EL", ref obj_el_ename_xr);

        // Walks the EL list from the end, so removing entry i leaves the indices below i valid.
        // Example: EL = [A, G, B], where G is a group whose own EL list is empty. At i=2 B stays,
        // at i=1 G is removed, giving [A, B], and i=0 keeps A, so objects_lbl shows 2.
        for (int i = obj_el_ename_xr.Length - 1; i >= 0; i--)
          {
          var e = obj_el_ename_xr[i];
          if (cpl.buildGroupType(e))
            {
            var sub_obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, e, null);
            Ename[] sub_sub_ename_xr = new Ename[0];

            sub_obj_fp_xr.@get("EL", ref sub_sub_ename_xr);
            if (sub_sub_ename_xr.Length == 0)
              {
              obj_el_ename_xr = CplArray.Remove(obj_el_ename_xr, obj_el_ename_xr[i]);
              }
            }
          }

        // objects_lbl counts the object's EL entries, not counting empty groups. total_lbl counts
        // the references that Main.buildObjRefs returns for the object.
        objects_lbl.Text = obj_el_ename_xr.Length.ToString();
        total_lbl.Text = obj_sub_ename_xr.Length.ToString();

        // A selected group cannot get children, so Add is disabled for it.
        var is_group = cpl.buildGroupType(project_tv.getSelectedItem());

        add_btn.Enabled = !is_group;
        // Remove is allowed only when the object has no references; one reference disables it.
        rem_btn.Enabled = obj_sub_ename_xr.Length == 0;
        // Rename is disabled when the selected node uses image index 1 or 2, and enabled for any
        // other index.
        bool damit_kein_rename_bei_1 = ((project_tv.SelectedNode.ImageIndex == 1 || project_tv.SelectedNode.ImageIndex == 2));
        rename_btn.Enabled = !damit_kein_rename_bei_1;

        }   // close if (activity != 0)

      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }

      // Cleared at the end, so the events raised by the code above were ignored. Any early return
      // before this point would leave all action methods blocked.
      m_defaults_is_running = false;
      }
    /// <summary>
    /// Handles the Properties tab. It opens the record whenever OBJ is defined, without checking
    /// ACT as action0 does. Each key reads the control, writes the object's own value and usually
    /// stamps the change time.
    /// </summary>
    private void ath_build_main_action(string key)
      {
      if (m_defaults_is_running)        // Sonderfall der Listenabfrage
        {
        return;
        }

      var activity = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);

      Ename obj = new Ename();
      var is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      DtaFilePointer obj_fp_xr = new DtaFilePointer();   //Null
      if (is_defined)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }
      if (obj_fp_xr == null)
        {
        return;
        }

      var xr_type = "";
      obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref xr_type);
      var is_project = is_defined && "PROJECT" == xr_type;

      var country = "";
      Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country);
      var label = "";
      // The stored LABEL is read before any branch. "label_edit" compares it with the new text to
      // decide whether to reload the tree and stamp the time.
      obj_fp_xr.lobjGet("LABEL", ref label);

      if (key == "country")
        {
        // The combo box index is turned into a country code, which is saved as the dialog's
        // country. The label text shown is then re-read for that country from the unchanged LABEL
        // value.
        string new_country = country_cb.getCountryCode(country_cb.SelectedIndex);
        Main.cfgSet(new object[] { "*BUILD*", "COUNTRY" }, new_country);
        label_tb.Text = Main.bezGet(label, new_country);    //Upd label

        // The tree is reloaded only when the code really changed, and only after country and label
        // have been read.
        if (new_country != country)                       // Erst nach Abfrage der aktuellen Größen reloaden!
          {
          project_tv.reload();
          }
        }

      else if (key == "label_edit")
        {
        // An empty result from the edit button counts as cancelled, and nothing is changed. LABEL
        // is written only for a defined object, but the text box is updated either way.
        string text = label_edit_btn.Clicked(label, country);

        if (text.Length > 0)
          {
          if (is_defined)
            {
            obj_fp_xr.set("LABEL", text);
            }
          label_tb.Text = Main.bezGet(text, country);

          // Reload and time stamp happen only when the edited value differs from the stored one.
          if (label != text)
            {
            project_tv.reload();
            ath_build_main_time_set(obj, date_lbl, time_lbl);
            }
          }
        }

      else if (key == "label")
        {
        // label_tb.Validate works on the current LABEL value for the active country. The result is
        // stored, and the tree is reloaded every time.
        label_tb.Validate(ref label, country);

        obj_fp_xr.set("LABEL", label);
        project_tv.reload();
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }

      else if (key == "offer")
        {
        // The offer is stored trimmed, and the tree is reloaded, because the offer is part of what
        // the tree shows.
        var offer = offer_tb.Text.Trim();                  
        obj_fp_xr.set("OFFER", offer);
        project_tv.reload();
        }

      /** ARCHITECT **/
      else if (key == "is_architect")
        {
        // Checking the box means the object gets its own value. The box is cleared, enabled and
        // focused, and its Leave handler then stores what the user types.
        if (is_architect_chk.Checked)
          {
          architect_tb.Text = "";
          architect_tb.Enabled = true;
          architect_tb.Focus();
          }
        else
          {
          // Unchecking deletes the object's own ARCHITECT by storing "". The disabled box then
          // shows whatever Main.buildDataGet returns for the object.
          obj_fp_xr.lobjSet("ARCHITECT", "");
          architect_tb.Enabled = false;

          var architect = "";
          Main.buildDataGet(obj, "ARCHITECT", ref architect);

          architect_tb.Text = architect;
          ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      else if (key == "architect")
        {
        // The trimmed text is written back into the box and stored as the object's own value. An
        // empty text switches the field back to the value from Main.buildDataGet.
        var name_temp = architect_tb.Text.Trim();
        architect_tb.Text = name_temp;

        obj_fp_xr.lobjSet("ARCHITECT", name_temp);
        if ("" == name_temp)
          {
          // A project keeps the box enabled because projects edit their fields directly. Other
          // objects lock it until the checkbox is set again.
          architect_tb.Enabled = is_project;
          var architect = "";
          Main.buildDataGet(obj, "ARCHITECT", ref architect);
          architect_tb.Text = architect;

          // When the box was checked, this raises CheckedChanged. With the flag cleared, that
          // calls this method again with "is_architect", which stores "" again and disables the
          // box. When the box was already unchecked, no event fires.
          is_architect_chk.Checked = false;
          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }

      /** MANUFACTURER **/
      else if (key == "is_manufacturer")
        {
        // MANUFACTURER, PERSONINCHARGE, PHASE, BUILD_ID, LOCATION and FLOOR repeat the ARCHITECT
        // pattern, each with its own key, text box and checkbox.
        if (is_manufacturer_chk.Checked)
          {
          manufacturer_tb.Text = "";
          manufacturer_tb.Enabled = true;
          manufacturer_tb.Focus();
          }
        else
          {
          obj_fp_xr.lobjSet("MANUFACTURER", "");
          manufacturer_tb.Enabled = false;

          var manufacturer = "";
          Main.buildDataGet(obj, "MANUFACTURER", ref manufacturer);
          manufacturer_tb.Text = manufacturer;
          ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      else if (key == "manufacturer")
        {
        var name_old = manufacturer_tb.Text.Trim();
        manufacturer_tb.Text = name_old;

        obj_fp_xr.lobjSet("MANUFACTURER", name_old);
        if ("" == name_old)
          {
          manufacturer_tb.Enabled = is_project;
          var manufacturer = "";
          Main.buildDataGet(obj, "MANUFACTURER", ref manufacturer);
          manufacturer_tb.Text = manufacturer;

          is_manufacturer_chk.Checked = false;
          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }

      /** PERSONINCHARGE **/
      else if (key == "is_person")
        {
        if (is_person_chk.Checked)
          {
          person_tb.Text = "";
          person_tb.Enabled = true;
          person_tb.Focus();
          }
        else
          {
          obj_fp_xr.lobjSet("PERSONINCHARGE", "");
          person_tb.Enabled = false;

          var person = "";
          Main.buildDataGet(obj, "PERSONINCHARGE", ref person);
          person_tb.Text = person;
          ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      else if (key == "person")
        {
        var person_temp = person_tb.Text.Trim();
        person_tb.Text = person_temp;

        obj_fp_xr.lobjSet("PERSONINCHARGE", person_temp);
        if ("" == person_temp)
          {
          person_tb.Enabled = is_project;
          var person = "";
          Main.buildDataGet(obj, "PERSONINCHARGE", ref person);
          person_tb.Text = person;

          is_person_chk.Checked = false;
          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }

      /** PHASE **/
      else if (key == "is_phase")
        {
        if (is_phase_chk.Checked)
          {
          phase_tb.Text = "";
          phase_tb.Enabled = true;
          phase_tb.Focus();
          }
        else
          {
          obj_fp_xr.lobjSet("PHASE", "");
          phase_tb.Enabled = false;

          var phase = "";
          Main.buildDataGet(obj, "PHASE", ref phase);
          phase_tb.Text = phase;
          ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      else if (key == "phase")
        {
        var build_phase = phase_tb.Text.Trim();
        phase_tb.Text = build_phase;

        obj_fp_xr.lobjSet("PHASE", build_phase);
        if ("" == build_phase)
          {
          phase_tb.Enabled = is_project;
          var person = "";
          Main.buildDataGet(obj, "PHASE", ref person);
          phase_tb.Text = person;

          is_phase_chk.Checked = false;
          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }


      /** BUILD **/
      else if (key == "is_build")
        {
        if (is_build_chk.Checked)
          {
          build_tb.Text = "";
          build_tb.Enabled = true;
          build_tb.Focus();
          }
        else
          {
          obj_fp_xr.lobjSet("BUILD_ID", "");
          build_tb.Enabled = false;

          var build_id = "";
          Main.buildDataGet(obj, "BUILD_ID", ref build_id);
          build_tb.Text = build_id;
          ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      else if (key == "build")
        {
        var build_id = build_tb.Text.Trim();
        build_tb.Text = build_id;

        obj_fp_xr.lobjSet("BUILD_ID", build_id);
        if ("" == build_id)
          {
          build_tb.Enabled = is_project;
          var build = "";
          Main.buildDataGet(obj, "BUILD_ID", ref build);
          build_tb.Text = build;

          is_build_chk.Checked = false;
          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }

      /** LOCATION **/
      else if (key == "is_location")
        {
        if (is_location_chk.Checked)
          {
          location_tb.Text = "";
          location_tb.Enabled = true;
          location_tb.Focus();
          }
        else
          {
          obj_fp_xr.lobjSet("LOCATION", "");
          location_tb.Enabled = false;

          var location = "";
          Main.buildDataGet(obj, "LOCATION", ref location);
          location_tb.Text = location;
          ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      else if (key == "location")
        {
        var location = location_tb.Text.Trim();
        location_tb.Text = location;

        obj_fp_xr.lobjSet("LOCATION", location);
        if ("" == location)
          {
          location_tb.Enabled = is_project;
          var location_temp = "";
          Main.buildDataGet(obj, "LOCATION", ref location_temp);
          location_tb.Text = location_temp;

          is_location_chk.Checked = false;
          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }

      /** FLOOR **/
      else if (key == "is_floor")
        {
        if (is_floor_chk.Checked)
          {
          floor_tb.Text = "";
          floor_tb.Enabled = true;
          floor_tb.Focus();
          }
        else
          {
          obj_fp_xr.lobjSet("FLOOR", "");
          floor_tb.Enabled = false;

          var floor = "";
          Main.buildDataGet(obj, "FLOOR", ref floor);
          floor_tb.Text = floor;
          ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      else if (key == "floor")
        {
        var floor_temp = floor_tb.Text.Trim();
        floor_tb.Text = floor_temp;

        obj_fp_xr.lobjSet("FLOOR", floor_temp);
        if ("" == floor_temp)
          {
          floor_tb.Enabled = is_project;
          var floor = "";
          Main.buildDataGet(obj, "FLOOR", ref floor);
          floor_tb.Text = floor;

          is_floor_chk.Checked = false;
          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        }

      /** TXTGEN **/
      else if (key == "txtgen")
        {
        // The build record is rebuilt first, so the text generator dialog opens on current data
        // from project, lot and object.
        cpl_build_obj_upd(obj);

        // The object file is opened in a using block, so it is disposed after the dialog whether
        // or not the dialog confirms. Only a confirmed dialog stamps the change time.
        using (var obj_fp = DtaFilePointer.open(DtaType.CPL_FILE_OBJECT, DtaFilePointer.kReadWrite, obj, null))
          if (txtgen_btn.openDlg("BUILD", obj_fp))
            {
            ath_build_main_time_set(obj, date_lbl, time_lbl);
            }
        }

      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }
      }

    /// <summary>
    /// Fills the Properties tab in one of three states: no active object, a project, or another
    /// object such as a lot or group. It also sets the enabled state of each field and checkbox.
    /// </summary>
    private void ath_build_main_defaults()
      {
      m_defaults_is_running = true;

      /** Initialize form fields **/
      var name = "";
      var offer = "";
      var label = "";
      Ename[] obj_sub_ename_xr = new Ename[0];
      var has_address = false;
      bool is_project = false;

      int activity = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);
      Ename obj = new Ename();
      var is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      var noActivity = activity == 0;

      var country = "";
      if (!Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country))
        {
        Main.cfgGet("_COUNTRY", ref country);
        }

      /** Re-save activity in case of initial entry **/
      Main.cfgSet(new object[] { "*BUILD*", "ACT" }, activity);
      // Saving both values means later handlers find ACT and COUNTRY even on the very first
      // opening.
      Main.cfgSet(new object[] { "*BUILD*", "COUNTRY" }, country);

      DtaFilePointer obj_fp_xr = null;
      if (noActivity)
        {
        name = "";
        // With no activity, obj is set to null, and no record is opened; every later branch uses
        // only the noActivity path.
        obj = null;
        }
      else
        {
        if (is_defined)
          {
          obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
          }

        if (obj_fp_xr == null)
          {
          // A failed open falls back to an empty pointer, so the reads below just leave their
          // defaults in place.
          obj_fp_xr = new DtaFilePointer();
          }

        var iam_xr_type = "";
        obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref iam_xr_type);
        is_project = is_defined && "PROJECT" == iam_xr_type;

        // An active object that is not defined in the configuration is handled like no activity,
        // and the controls are blanked.
        noActivity = !is_defined;

        name = "";
        obj_fp_xr.lobjGet("NAME", ref name);
        label = "";
        obj_fp_xr.lobjGet("LABEL", ref label);
        offer = "";
        obj_fp_xr.lobjGet("OFFER", ref offer);
        // The Address checkbox of non-projects starts from whether cpl_build_obj_address finds an
        // own address in the record.
        has_address = cpl_build_obj_address(obj_fp_xr) != null;

        obj_sub_ename_xr = new Ename[0];
        if (obj.e0 != 0 && obj.e1 != 0)
          {
          Main.buildObjRefs(obj, ref obj_sub_ename_xr);   // allg. Abfrage
          }

        }

      /** Defaults General-Tab **/
      country_cb.selectCountry(country);  //Reload, setzt Selection, kein set_Modified()

      // Hides the order, offer and time controls, then clears and disables every field, every
      // checkbox, the label editor and the text generator.
      if (noActivity)
        {
        Control[] ctrl_arr = new Control[]
        {
        name_lbl, name_txt_lbl, offer_tb, offer_txt_lbl
        };

        foreach (var ctrl in ctrl_arr)
          {
          ctrl.Visible = false;

          }

        label_tb.Text = "";
        label_tb.Enabled = false;

        Label[] lbl_ctrl_arr = new Label[]
        {
        create_lbl, date_lbl, time_lbl, create_txt_lbl,  chg_txt_lbl
        };
        foreach (var lbl_ctrl in lbl_ctrl_arr)
          {
          lbl_ctrl.Visible = false;
          }

        TextBox[] tb_ctrl_arr = new TextBox[]
        {
        architect_tb, manufacturer_tb, person_tb, phase_tb, build_tb, location_tb, floor_tb
        };

        foreach (var ctrl in tb_ctrl_arr)
          {
          ctrl.Text = "";
          ctrl.Enabled = false;
          }
        CheckBox[] chk_ctrl_arr = new CheckBox[]
        {
        is_architect_chk, is_manufacturer_chk, is_person_chk, is_phase_chk, is_build_chk, is_location_chk, is_floor_chk, is_address_chk
        };
        foreach (var chk_ctrl in chk_ctrl_arr)
          {
          chk_ctrl.Checked = false;
          chk_ctrl.Enabled = false;
          }

        txtgen_btn.Enabled = false;
        label_edit_btn.Enabled = false;
        }
      else if (is_project)
        {
        // A project shows its own stored values. The text boxes are editable and the checkboxes
        // are off and disabled, so there is no switch between own and inherited data.
        Control[] ctrl_arr = new Control[]
        {
        name_lbl, name_txt_lbl, offer_tb, offer_txt_lbl
        };

        foreach (var ctrl in ctrl_arr)
          {
          ctrl.Visible = true;

          }

        label_tb.Enabled = true;        //Tree Default kann close() sein !

        label_tb.Enabled = true;

        Label[] lbl_ctrl_arr = new Label[]
        {
        create_lbl, date_lbl, time_lbl, create_txt_lbl,  chg_txt_lbl
        };
        foreach (var lbl_ctrl in lbl_ctrl_arr)
          {
          lbl_ctrl.Visible = true;
          }

        /** Texte **/
        create_txt_lbl.Text = Main.msgGet("ATH_BUILD_010", "Erstellt");
        chg_txt_lbl.Text = Main.msgGet("ATH_BUILD_011", "Geändert");

        DateTime timeStamp = DateTime.MinValue;
        if (obj_fp_xr == null)
          {
          obj_fp_xr = new DtaFilePointer();
          }

        // CREATE and CHANGE are DateTime values. When strDate or strTime returns false, the label
        // keeps the text it had before.
        obj_fp_xr.get(new object[] { "", "CREATE" }, ref timeStamp);
        string create_str = "";
        if (Main.strDate(ref create_str, timeStamp))
          {
          create_lbl.Text = create_str;
          }

        DateTime changeStamp = DateTime.MinValue;
        obj_fp_xr.get(new object[] { "", "CHANGE" }, ref changeStamp);
        var change_str = "";
        var change_time_str = "";
        if (Main.strDate(ref change_str, changeStamp))
          {
          date_lbl.Text = change_str;
          }

        if (Main.strTime(ref change_time_str, changeStamp))
          {
          time_lbl.Text = change_time_str;
          }

        name_txt_lbl.Text = Main.msgGet("ATH_BUILD_023", "Auftrag");  //Gesamtauftrag (nicht Teilauftrag) ist selektiert
        name_lbl.Text = name;
        label_tb.Text = Main.bezGet(label, country);
        offer_txt_lbl.Text = Main.msgGet("ATH_BUILD_009", "Angebot");
        offer_tb.Text = offer;

        // The project's fields show exactly the values stored in its own record, read with
        // lobjGet, not the values from buildDataGet.
        var own_data_str = "";
        obj_fp_xr.lobjGet("ARCHITECT", ref own_data_str);
        architect_tb.Text = own_data_str;
        architect_tb.Enabled = true;
        is_architect_chk.Checked = false;
        is_architect_chk.Enabled = false;

        own_data_str = "";
        obj_fp_xr.lobjGet("MANUFACTURER", ref own_data_str);
        manufacturer_tb.Text = own_data_str;
        manufacturer_tb.Enabled = true;
        is_manufacturer_chk.Checked = false;
        is_manufacturer_chk.Enabled = false;

        own_data_str = "";
        obj_fp_xr.lobjGet("PERSONINCHARGE", ref own_data_str);
        person_tb.Text = own_data_str;
        person_tb.Enabled = true;
        is_person_chk.Checked = false;
        is_person_chk.Enabled = false;

        own_data_str = "";
        obj_fp_xr.lobjGet("PHASE", ref own_data_str);
        phase_tb.Text = own_data_str;
        phase_tb.Enabled = true;
        is_phase_chk.Checked = false;
        is_phase_chk.Enabled = false;

        own_data_str = "";
        obj_fp_xr.lobjGet("BUILD_ID", ref own_data_str);
        build_tb.Text = own_data_str;
        build_tb.Enabled = true;
        is_build_chk.Checked = false;
        is_build_chk.Enabled = false;

        own_data_str = "";
        obj_fp_xr.lobjGet("LOCATION", ref own_data_str);
        location_tb.Text = own_data_str;
        location_tb.Enabled = true;
        is_location_chk.Checked = false;
        is_location_chk.Enabled = false;

        own_data_str = "";
        obj_fp_xr.lobjGet("FLOOR", ref own_data_str);
        floor_tb.Text = own_data_str;
        floor_tb.Enabled = true;
        is_floor_chk.Checked = false;
        is_floor_chk.Enabled = false;

        /** Address-Tab **/
        is_address_chk.Checked = false;
        is_address_chk.Enabled = false;

        /** Buttons **/
        txtgen_btn.Enabled = true;
        label_edit_btn.Enabled = true;
        }
      else                        // is_selected und nicht is_project
        {
        label_tb.Enabled = true;  //Tree Default kann close() sein !

        create_txt_lbl.Text = Main.msgGet("ATH_BUILD_010", "Erstellt");
        chg_txt_lbl.Text = Main.msgGet("ATH_BUILD_011", "Geändert");

        DateTime timeStamp = DateTime.MinValue;
        if (obj_fp_xr == null)
          {
          obj_fp_xr = new DtaFilePointer();
          }
        obj_fp_xr.get(new object[] { "", "CREATE" }, ref timeStamp);
        string create_str = "";
        if (Main.strDate(ref create_str, timeStamp))
          {
          create_lbl.Text = create_str;
          }

        DateTime changeStamp = DateTime.MinValue;
        obj_fp_xr.get(new object[] { "", "CHANGE" }, ref changeStamp);
        var change_str = "";
        var change_time_str = "";
        if (Main.strDate(ref change_str, changeStamp))
          {
          date_lbl.Text = change_str;
          }

        if (Main.strTime(ref change_time_str, changeStamp))
          {
          time_lbl.Text = change_time_str;
          }

        // The caption follows TYPE: "LOT" and "GROUP" get their own texts. Any other type keeps
        // the caption set earlier.
        string obj_type = "";
        obj_fp_xr.get(new object[] { "", "TYPE" }, ref obj_type);
        if (obj_type == "LOT")
          {
          name_txt_lbl.Text = Main.msgGet("ATH_BUILD_033", "Teilauftrag");
          }
        else if (obj_type == "GROUP")
          {
          name_txt_lbl.Text = Main.msgGet("ATH_BUILD_052", "Gruppe");
          }

        name_lbl.Text = name;
        label_tb.Text = Main.bezGet(label, country);
        // The offer belongs to projects only, so it is blanked for lots and groups.
        offer_txt_lbl.Text = "";    // unsichtbar im Nicht-Projekt-Mode
        offer_tb.Text = "";

        /* Eigene Daten und Daten des Projekts können verschieden voneinander sein
         * in TB-Felder werden die gültigen Daten geschrieben
         */
        var isOwnData = false;
        // For each field, an own non-empty value in the record marks it as own data. Example:
        // FLOOR stored as "" makes isProjFloorData false, so the floor box is disabled and
        // unchecked.
        var own_data_str = "";
        obj_fp_xr.lobjGet("ARCHITECT", ref own_data_str);
        isOwnData = own_data_str != "";
        var isProjArchitectData = isOwnData;

        own_data_str = "";
        obj_fp_xr.lobjGet("MANUFACTURER", ref own_data_str);
        isOwnData = own_data_str != "";
        var isProjManufacturerData = isOwnData;

        own_data_str = "";
        obj_fp_xr.lobjGet("PERSONINCHARGE", ref own_data_str);
        isOwnData = own_data_str != "";
        var isProjPersonData = isOwnData;

        own_data_str = "";
        obj_fp_xr.lobjGet("PHASE", ref own_data_str);
        isOwnData = own_data_str != "";
        var isProjPhaseData = isOwnData;

        own_data_str = "";
        obj_fp_xr.lobjGet("BUILD_ID", ref own_data_str);
        isOwnData = own_data_str != "";
        var isProjBuildIdData = isOwnData;

        own_data_str = "";
        obj_fp_xr.lobjGet("LOCATION", ref own_data_str);
        isOwnData = own_data_str != "";
        var isProjLocationData = isOwnData;

        own_data_str = "";
        obj_fp_xr.lobjGet("FLOOR", ref own_data_str);
        isOwnData = own_data_str != "";
        var isProjFloorData = isOwnData;

        own_data_str = "";
        // The boxes show what Main.buildDataGet returns for the object, and the checkbox decides
        // whether the user may override it. Setting Checked here raises CheckedChanged, which
        // returns early because the flag is set.
        Main.buildDataGet(obj, "ARCHITECT", ref own_data_str);
        architect_tb.Text = own_data_str;
        architect_tb.Enabled = isProjArchitectData;
        is_architect_chk.Checked = isProjArchitectData;
        is_architect_chk.Enabled = true;

        own_data_str = "";
        Main.buildDataGet(obj, "MANUFACTURER", ref own_data_str);
        manufacturer_tb.Text = own_data_str;
        manufacturer_tb.Enabled = isProjManufacturerData;
        is_manufacturer_chk.Checked = isProjManufacturerData;
        is_manufacturer_chk.Enabled = true;

        own_data_str = "";
        Main.buildDataGet(obj, "PERSONINCHARGE", ref own_data_str);
        person_tb.Text = own_data_str;
        person_tb.Enabled = isProjPersonData;
        is_person_chk.Checked = isProjPersonData;
        is_person_chk.Enabled = true;

        own_data_str = "";
        Main.buildDataGet(obj, "PHASE", ref own_data_str);
        phase_tb.Text = own_data_str;
        phase_tb.Enabled = isProjPhaseData;
        is_phase_chk.Checked = isProjPhaseData;
        is_phase_chk.Enabled = true;

        own_data_str = "";
        Main.buildDataGet(obj, "BUILD_ID", ref own_data_str);
        build_tb.Text = own_data_str;
        build_tb.Enabled = isProjBuildIdData;
        is_build_chk.Checked = isProjBuildIdData;
        is_build_chk.Enabled = true;

        own_data_str = "";
        Main.buildDataGet(obj, "LOCATION", ref own_data_str);
        location_tb.Text = own_data_str;
        location_tb.Enabled = isProjLocationData;
        is_location_chk.Checked = isProjLocationData;
        is_location_chk.Enabled = true;

        own_data_str = "";
        Main.buildDataGet(obj, "FLOOR", ref own_data_str);
        floor_tb.Text = own_data_str;
        floor_tb.Enabled = isProjFloorData;
        is_floor_chk.Checked = isProjFloorData;
        is_floor_chk.Enabled = true;

        /** Address-Tab **/
        is_address_chk.Checked = has_address;

        /** Buttons **/
        txtgen_btn.Enabled = true;
        // Both buttons work on the selected object and need an active selection.
        label_edit_btn.Enabled = true;
        }

      /** Enable-Settings für ProjektTab **/

      if (project_tv.SelectedNode != null && project_tv.SelectedNode != project_tv.TopNode)
        {
        // The top node keeps the panel's earlier state. Other nodes disable the whole property
        // panel when their image index is 2.
        panel1.Enabled = project_tv.SelectedNode.ImageIndex != 2;
        }

      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }

      m_defaults_is_running = false;
      }

    /* ****************** Tagging-Tab - action *******************************/
    private void ath_build_tagging_action(string key)
      {
      // Stores the tag fields of the active object. Only projects have these boxes enabled, so
      // edits normally arrive here for projects.
      if (m_defaults_is_running)
        {
        return;
        }

      var activity = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);
      bool noActivity = activity == 0;

      Ename obj = new Ename();
      DtaFilePointer obj_fp_xr = new DtaFilePointer();  //Null
      var is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (is_defined && !noActivity)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }
      if (obj_fp_xr == null)
        {
        return;
        }

      var xr_type = "";
      obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref xr_type);
      var is_project = is_defined && (xr_type == "PROJECT");  // bar_tb enabled

      if (key == "bar")
        {
        var new_str = bar_tb.Text.Trim();
        // Each tag value is trimmed and passed through Main.strIncrement with 0 before it is
        // stored. For bar, the result is also shown back in bar_tb.
        Main.strIncrement(ref new_str, 0);
        bar_tb.Text = new_str;
        obj_fp_xr.lobjSet(new object[] { "TAG", "BAR" }, new_str);
        }

      else if (key == "panel")
        {
        var new_str = panel_tb.Text.Trim();
        Main.strIncrement(ref new_str, 0);
        obj_fp_xr.lobjSet(new object[] { "TAG", "PANEL" }, new_str);
        }

      else if (key == "elem")
        {
        var new_str = elem_tb.Text.Trim();
        Main.strIncrement(ref new_str, 0);
        obj_fp_xr.lobjSet(new object[] { "TAG", "ELEM" }, new_str);
        }

      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }
      }
    /// <summary>
    /// Fills the Tag tab. A project shows and edits its own TAG values; other objects show their
    /// project's values read-only.
    /// </summary>
    private void ath_build_tagging_defaults()
      {
      m_defaults_is_running = true;

      var activity = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);
      Ename obj = new Ename();
      DtaFilePointer obj_fp_xr = new DtaFilePointer();  //Null
      bool is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      bool noActivity = activity == 0;

      if (is_defined && !noActivity)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }

      if (obj_fp_xr == null)
        {
        // The flag must be cleared on this early return; otherwise every later action call would
        // return without doing anything.
        m_defaults_is_running = false;
        return;
        }

      var xr_type = "";
      obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref xr_type);
      var is_project = is_defined && "PROJECT" == xr_type;  // bar_tb enabled

      if (noActivity)
        {
        /*** Not Project START ***/
        Control[] ctrl_arr = new TextBox[]
    {  // Tagging-Tab
      bar_tb, panel_tb, elem_tb
    };

        foreach (var tb in ctrl_arr)
          {
          tb.Enabled = false;
          tb.Text = "";
          }

        /*** Not PROJECT ENDE ***/
        }
      else if (is_project)
        {
        // The local names do not match the keys: the three values come from TAG/BAR, TAG/PANEL and
        // TAG/ELEM and go to the bar, panel and element boxes.
        var buildId_str_xr = "";
        obj_fp_xr.lobjGet(new object[] { "TAG", "BAR" }, ref buildId_str_xr);
        var location_str_xr = "";
        obj_fp_xr.lobjGet(new object[] { "TAG", "PANEL" }, ref location_str_xr);
        var floor_str_xr = "";
        obj_fp_xr.lobjGet(new object[] { "TAG", "ELEM" }, ref floor_str_xr);

        bar_tb.Text = buildId_str_xr;
        panel_tb.Text = location_str_xr;
        elem_tb.Text = floor_str_xr;

        Control[] ctrl_arr = new TextBox[]
      {  // Tagging-Tab
        bar_tb, panel_tb, elem_tb
      };
        foreach (var tb in ctrl_arr)
          {
          tb.Enabled = true;
          }
        }
      else
        {
        // Lots and groups read the tag values from the project found by Main.buildObjProject. A
        // failed open gives an empty pointer, and the boxes end up blank.
        var prj_ename = Main.buildObjProject(obj);

        var pfp = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, prj_ename, null);
        if (pfp == null)
          {
          pfp = new DtaFilePointer();
          }

        var buildId_str = "";
        pfp.lobjGet(new object[] { "TAG", "BAR" }, ref buildId_str);
        var location_str = "";
        pfp.lobjGet(new object[] { "TAG", "PANEL" }, ref location_str);
        var floor_str = "";
        pfp.lobjGet(new object[] { "TAG", "ELEM" }, ref floor_str);

        bar_tb.Text = buildId_str;
        panel_tb.Text = location_str;
        elem_tb.Text = floor_str;

        Control[] ctrl_arr = new TextBox[]
      {  // Tagging-Tab
        bar_tb, panel_tb, elem_tb
      };
        foreach (var tb in ctrl_arr)
          {
          tb.Enabled = false;
          }
        }

      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }

      m_defaults_is_running = false;
      }

    /* ****************** Address-Tab - action und Defaults *******************************/
    private void ath_build_address_action(string key)
      {
      // Writes address values to the active object's own ADDRESS keys. "is_address" switches
      // between own and inherited address data and refills the tab.
      if (m_defaults_is_running)        // Sonderfall der Listenabfrage
        {
        return;
        }

      var activity = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);
      bool noActivity = activity == 0;

      Ename obj = new Ename();
      DtaFilePointer obj_fp_xr = new DtaFilePointer();  //Null
      var is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (is_defined && !noActivity)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }
      if (obj_fp_xr == null)
        {
        return;
        }

      var xr_type = "";
      obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref xr_type);
      var is_project = is_defined && (xr_type == "PROJECT");

      if (key == "is_address")
        {
        var address_keys = new object[0];
        if (obj_fp_xr != null)
          obj_fp_xr.dir("ADDRESS", ref address_keys);
        // Turning the address on copies every existing ADDRESS key from Main.buildDataGet into the
        // object's own record. Only keys that dir lists are copied.
        if (is_address_chk.Checked)
          {
          bool has_value = false;
          foreach (var add_key in address_keys)
            {
            var val = "";
            Main.buildDataGet(obj, new object[]{"ADDRESS",add_key},ref val);
            has_value = has_value || val != "";
            obj_fp_xr.lobjSet(new object[] { "ADDRESS", add_key }, val);
            }
          // The tab and cpl_build_obj_address treat an address as present only when a value is not
          // "". When every copied value is empty, NAME1 gets "..." so the box stays checked after
          // the refill.
          if (!has_value)                               // Mindestwert ungleich "" muss da sein
            {
            obj_fp_xr.lobjSet(new object[] { "ADDRESS", "NAME1"}, "...");
            }
          }
        else
          {
          // Turning the address off blanks every listed own key instead of removing it.
          foreach (var add_key in address_keys)
            {
            obj_fp_xr.lobjSet(new object[] { "ADDRESS", add_key }, "");
            }

          }
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        // The refill recomputes the checkbox and the enabled fields from the values just written.
        ath_build_address_defaults();
        }

      else if (key == "title")
        {
        // The other address keys use the same pattern: the trimmed text goes back into its box and
        // into the matching ADDRESS subkey.
        var value = title_tb.Text.Trim();
        title_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "TITLE"}, value);
        }

      else if (key == "name1")
        {
        var value = name1_tb.Text.Trim();
        name1_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "NAME1" }, value);
        }

      else if (key == "name2")
        {
        var value = name2_tb.Text.Trim();
        name2_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "NAME2" }, value);
        }

      else if (key == "street")
        {
        var value = street_tb.Text.Trim();
        street_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "STREET" }, value);
        }

      else if (key == "zip")
        {
        var value = zip_tb.Text.Trim();
        zip_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "ZIP" }, value);
        }
      else if (key == "place")
        {
        var value = place_tb.Text.Trim();
        place_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "PLACE" }, value);
        }
      else if (key == "country")
        {
        var value = country_tb.Text.Trim();
        country_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "COUNTRY" }, value);
        }

      else if (key == "phone")
        {
        var value = phone_tb.Text.Trim();
        phone_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "PHONE" }, value);
        }

      else if (key == "phone2")
        {
        var value = phone2_tb.Text.Trim();
        phone2_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "PHONE2" }, value);
        }

      else if (key == "fax")
        {
        var value = fax_tb.Text.Trim();
        fax_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "FAX" }, value);
        }

      else if (key == "mail")
        {
        var value = mail_tb.Text.Trim();
        mail_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "MAIL" }, value);
        }

      else if (key == "url")
        {
        var value = url_tb.Text.Trim();
        url_tb.Text = value;
        obj_fp_xr.lobjSet(new object[] { "ADDRESS", "URL" }, value);
        }

      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }
      }
    /// <summary>
    /// Fills the Address tab. The fields are enabled for projects and for objects with an own
    /// address; the values shown come from Main.buildDataGet.
    /// </summary>
    private void ath_build_address_defaults()
      {
      m_defaults_is_running = true;

      /** get objActivity **/
      var activity = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref activity);
      bool noActivity = activity == 0;

      Ename obj = new Ename();
      DtaFilePointer obj_fp_xr = new DtaFilePointer();  //Null
      var is_defined = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (is_defined && !noActivity)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }
      if (obj_fp_xr == null)
        {
        // The flag is reset on this early return so that later actions are not blocked.
        m_defaults_is_running = false;
        return;
        }

      var xr_type = "";
      obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref xr_type);
      var is_project = is_defined && (xr_type == "PROJECT");

      /** Enable/disable und is_address_chk_bool **/
      var is_chk_bool = is_project;

      // is_chk_bool starts as is_project and becomes true when any own ADDRESS value is non-empty.
      // Example: a lot whose only own value is "..." in NAME1 gets true, so its fields are
      // enabled.
      var address_keys = new object[0];
      if (obj_fp_xr != null)
        obj_fp_xr.dir("ADDRESS", ref address_keys);
      foreach (var add_key in address_keys)
        {
        var val = "";
        obj_fp_xr.lobjGet(new object[] { "ADDRESS", add_key }, ref val);
        if (val != "")
          is_chk_bool = true;
        }

      /*** Not Project && nicht arbeitend START ***/
      if (noActivity)
        {
        // Without activity, and for projects, the checkbox is off and disabled. Only non-project
        // objects can switch between own and inherited address.
        is_address_chk.Checked = false;
        is_address_chk.Enabled = false;

        }
      else if (is_project)
        {
        is_address_chk.Checked = false;
        is_address_chk.Enabled = false;

        }
      else  // nicht Project
        {
        is_address_chk.Checked = is_chk_bool;
        is_address_chk.Enabled = true;
        }

      Control[] ctrl_arr = new Control[]
      {
      title_tb, name1_tb,  name2_tb, street_tb, zip_tb, place_tb, country_tb,
      phone_tb, phone2_tb, fax_tb, mail_tb, url_tb
      };

      foreach (var ctrl in ctrl_arr)
        {
        // All twelve address boxes share one enabled state, so they cannot be edited one by one.
        ctrl.Enabled = is_chk_bool;
        }

      // Values are read only for an ename whose two parts are both non-zero; otherwise every box
      // is cleared.
      if (obj.e0 != 0 && obj.e1 != 0)
        {
        var target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "TITLE" }, ref target);
        title_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "NAME1" }, ref target);
        name1_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "NAME2" }, ref target);
        name2_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "STREET" }, ref target);
        street_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "ZIP" }, ref target);
        zip_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "PLACE" }, ref target);
        place_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "COUNTRY" }, ref target);
        country_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "PHONE" }, ref target);
        phone_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "PHONE2" }, ref target);
        phone2_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "FAX" }, ref target);
        fax_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "MAIL" }, ref target);
        mail_tb.Text = target;

        target = "";
        Main.buildDataGet(obj, new object[] { "ADDRESS", "URL" }, ref target);
        url_tb.Text = target;
        }
      else
        {
        foreach (var ctrl in ctrl_arr)
          {
          ctrl.Text = "";
          }
        }

      /** Enable-Settings für ProjektTab **/
      if (project_tv.SelectedNode != null && project_tv.SelectedNode != project_tv.TopNode)
        {
        // Same rule as panel1: image index 2 disables the address panel, and the top node keeps
        // its state.
        panel2.Enabled = project_tv.SelectedNode.ImageIndex != 2;
        }

      if (is_defined)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }

      m_defaults_is_running = false;
      }

    /* ****************** cpl-Funktionen *******************************/
    private void cpl_build_purge(Ename obj)      // Rekursiv
      {
      // Purges depth-first. Every ename in SUB is purged before the object itself, and an empty
      // ename leaves the default pointer in place.
      var obj_fp_xr = new DtaFilePointer();
      if (!Ename.isNullOrEmpty(obj))
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }

      Ename[] obj_sub_ename_xr = new Ename[0];
      if (obj_fp_xr.get("SUB", ref obj_sub_ename_xr))
        {
        foreach (var o in obj_sub_ename_xr)
          {
          cpl_build_purge(o);
          }
        }

      // Only a record from which neither SUB nor EL can be read has all its keys cleared with
      // set(null, null).
      if (!obj_fp_xr.get("SUB", ref obj_sub_ename_xr) && !obj_fp_xr.get("EL", ref obj_sub_ename_xr))
        {
        obj_fp_xr.set(null, null);      // löscht alle Keys
        }
      }

    /// <summary>
    /// Collects the NAME of every object below top_ename in pre-order. Example: a project with lots
    /// L1, with sublot L1a, and L2 gives [L1, L1a, L2]. A null list starts empty.
    /// </summary>
    public static string[] cpl_build_project_lot_names(Ename top_ename, string[] nam_lst)
      {
      if (nam_lst == null)
        {
        nam_lst = new string[0];
        }

      var obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, top_ename, null);
      Ename[] obj_sub_ename_xr = new Ename[0];

      if (obj_fp_xr != null && obj_fp_xr.get("SUB", ref obj_sub_ename_xr))
        {

        foreach (var o in obj_sub_ename_xr)
          {
          var sub_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, o, null);
          var nam = "";
          if (sub_fp_xr != null)
            {
            sub_fp_xr.lobjGet("NAME", ref nam);
            }
          // A sub-record that cannot be opened still adds an entry, "", so the list has one entry
          // per SUB ename.
          nam_lst = CplArray.Append(nam_lst, nam);
          nam_lst = cpl_build_project_lot_names(o, nam_lst);

          DtaFilePointer.close(ref sub_fp_xr);

          }
        }

      DtaFilePointer.close(ref obj_fp_xr);
      return nam_lst;
      }
    public static string cpl_build_libname(string project, string offer)
      {
      // Joins the strName results of project and offer with a space and trims the ends. Example:
      // "P" and "" give "P" and not "P ".
      return (Main.strName(project) + " " + Main.strName(offer)).Trim();
      }
    public static string cpl_build_obj_libname(DtaFilePointer obj)
      {
      if (obj == null)
        {
        return "";
        }
      var project = "";
      var b1 = obj.lobjGet("NAME", ref project);
      var offer = "";
      var b2 = obj.lobjGet("OFFER", ref offer);
      // The & operator makes both reads run. A name is built only when NAME and OFFER were both
      // read; otherwise the result is "".
      return (b1 & b2) ? cpl_build_libname(project, offer) : "";
      }

    /// <summary>
    /// Marks an object as changed. It stamps the record, rebuilds the build record of the object
    /// and of every lot below it, and shows the current local date and time in the labels passed
    /// in.
    /// </summary>
    public static void ath_build_main_time_set(Ename obj, Label date_lbl, Label time_lbl)
      {
      var xr = new DtaFilePointer();
      bool cond = obj != null && obj.e0 != 0 && obj.e1 != 0;
      if (cond)
        xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
      // For an invalid ename, the stamp goes to the empty default pointer, and no record is opened
      // or closed.
      cpl.lobj_time_stamp(xr);

      /* aktuelle Änderung to buildObj */
      cpl_build_obj_upd(obj);

      /* alle Lots dieses Projekts werden aktualisiert */
      foreach (var lot in cpl_build_obj_lots_all(obj))
        {
        // Lots are taken from cpl_build_obj_lots_all, so nested lots are rebuilt too, and each
        // name is rebuilt only once.
        cpl_build_obj_upd(lot);
        }

      if (date_lbl != null)
        {
        // The labels show the clock at the time of the call, not the stored CHANGE value, and are
        // only updated when the caller passes labels.
        date_lbl.Text = DateTime.Now.ToShortDateString();
        }
      if (time_lbl != null)
        {
        time_lbl.Text = DateTime.Now.ToLongTimeString();
        }

      if (cond)
        DtaFilePointer.close(ref xr);
      }

    /// <summary>
    /// Rebuilds the object's build record from the object, its project and its lot. It writes the
    /// record and the text produced by Main.objTxtGen, then returns the record.
    /// </summary>
    public static DataItem cpl_build_obj_upd(Ename obj)
      {
      if (obj == null || (obj.e0 == 0 && obj.e1 == 0))
        {
        return null;
        }
      DtaFilePointer buildObj_db_fp = new DtaFilePointer();

      buildObj_db_fp = DtaFilePointer.open(DtaType.CPL_FILE_OBJECT, DtaFilePointer.kReadWrite, obj, null);
      // An existing record is reused so keys that are not set here keep their values; otherwise a
      // new DataItem is started.
      DataItem buildObj = buildObj_db_fp.get(null) == null ? new DataItem() : buildObj_db_fp.get(null);
      // A missing or zero project ename leaves the empty pointer. Its reads then fail, and the
      // project keys are stored as null.
      Ename proj_ename = Main.buildObjProject(obj);
      DtaFilePointer proj_fp_xr = new DtaFilePointer();            //nill
      bool is_proj_valid = proj_ename != null && proj_ename.e0 != 0 && proj_ename.e1 != 0;
      if (is_proj_valid)
        {
        proj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, proj_ename, null);
        }  // default
      if (proj_fp_xr == null)
        {
        proj_fp_xr = new DtaFilePointer();            //nill
        }

      var lot_ename = Main.buildObjLot(obj);
      DtaFilePointer lot_fp_xr = new DtaFilePointer();                 // default
      if (lot_ename != null && lot_ename.e0 != 0 && lot_ename.e1 != 0)
        {
        lot_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, lot_ename, null);
        }

      if (lot_fp_xr == null) { lot_fp_xr = new DtaFilePointer(); } // default
      var project = "";
      var proj_nam_b = proj_fp_xr.lobjGet("NAME", ref project);
      var project_label = "";
      var proj_label_b = proj_fp_xr.lobjGet("LABEL", ref project_label);
      string offer = "";
      // An empty offer counts as missing and is stored as null.
      bool prj_offer_b = proj_fp_xr.lobjGet("OFFER", ref offer) && (offer != "");
      var lot = "";
      var lot_label = "";

      bool lot_nam_b = false, lot_label_b = false;
      // Lot name and label are used only when the lot is not the project itself, so a project's
      // own record gets null for LOT and LOT_LABEL.
      if (proj_ename != null && lot_ename != null && !proj_ename.Equals(lot_ename))
        {
        lot_nam_b = lot_fp_xr.lobjGet("NAME", ref lot);
        lot_label_b = lot_fp_xr.lobjGet("LABEL", ref lot_label);
        }

      /***** DEFAULTS SET ****************/
      buildObj.set("TYPE", "BUILD");
      // Each key gets null when its source value could not be read.
      buildObj.set("PROJECT", proj_nam_b ? project : null);
      buildObj.set("PROJECT_LABEL", proj_label_b ? project_label : null);
      buildObj.set("OFFER", prj_offer_b ? offer : null);
      buildObj.set("LOT", lot_nam_b ? lot : null);
      buildObj.set("LOT_LABEL", lot_label_b ? lot_label : null);

      int bit = 0;
      // TXTGEN, TXTLINE and TXTSEQU are set only when missing, so settings chosen in the text
      // generator dialog survive each rebuild.
      if (!buildObj.get("TXTGEN", ref bit))
        {
        buildObj.set("TXTGEN", Main.objTxtBit(buildObj, false));
        }
      int[] num_arr = new int[0];
      if (!buildObj.get("TXTLINE", ref num_arr))
        buildObj.set("TXTLINE", Main.objTxtLine("BUILD"));
      num_arr = new int[0];
      if (!buildObj.get("TXTSEQU", ref num_arr))
        buildObj.set("TXTSEQU", Main.objTxtSequ("BUILD"));

      // The seven data fields are taken from the lot through Main.buildDataGet, and only non-empty
      // values overwrite what the record holds.
      foreach (var key in new string[]{  "PERSONINCHARGE", "ARCHITECT", "MANUFACTURER",
                                          "PHASE", "BUILD_ID", "LOCATION", "FLOOR"
                                          })
        {
        var val = "";
        Main.buildDataGet(lot_ename, key, ref val);
        if (val != "")
          {
          buildObj.set(key, val);
          }
        }

      /** für alte Projekte: CREATE und CHANGE übernehmen **/
      if (obj != null && obj.e0 != 0 && obj.e1 != 0)
        {
        // CREATE and CHANGE are copied from the object's XRECORD when present, which also fills
        // them into older records that do not have them yet.
        DtaFilePointer lot_or_project_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        if (lot_or_project_fp_xr != null)
          {
          DateTime timeStamp = DateTime.MinValue;
          if (lot_or_project_fp_xr.get(new object[] { "", "CREATE" }, ref timeStamp))
            {
            buildObj.set("CREATE", timeStamp);
            }
          DateTime changeStamp = DateTime.MinValue;
          if (lot_or_project_fp_xr.get(new object[] { "", "CHANGE" }, ref changeStamp))
            {
            buildObj.set("CHANGE", changeStamp);
            }

          DtaFilePointer.close(ref lot_or_project_fp_xr);
          }
        }
      // The record is written before the text is generated, and the text goes to the TXT key of
      // the object's handle file.
      buildObj_db_fp.set(null, buildObj);     // Write buildobj

      DtaFilePointer txtgen_fp = DtaFilePointer.open(DtaType.CPL_FILE_HANDLE, DtaFilePointer.kReadWrite, obj, null);
      string[] text = new string[0];
      if (Main.objTxtGen(ref text, buildObj))
        {
        txtgen_fp.set("TXT", text);
        }
      DtaFilePointer.close(ref txtgen_fp);
      DtaFilePointer.close(ref lot_fp_xr);
      if (is_proj_valid)
        {
        DtaFilePointer.close(ref proj_fp_xr);
        }

      DtaFilePointer.close(ref buildObj_db_fp);

      return buildObj;
      }
    /// <summary>
    /// Returns every object below obj_ename, direct and nested, as long as its NAME can be read.
    /// Nodes without a readable name are left out.
    /// </summary>
    public static Ename[] cpl_build_obj_lots_all(Ename obj_ename)
      {
      var obj_fp = new DtaFilePointer();
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0)
        {
        obj_fp = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj_ename, null);
        }
      Ename[] lots = new Ename[0];
      if (obj_fp.get("SUB", ref lots))
        {
        foreach (var e in lots)
          {
          // foreach evaluates the array once, so the loop runs over the direct SUB children only.
          // Each child's descendants are appended to lots, which the next loop then reads in full.
          lots = CplArray.Append(lots, cpl_build_obj_lots_all(e));        //rekursiv
          }
        }

      /** Kopierung nach map, damit gesamt map unique ist. **/
      var map = new CplMap<string, Ename>();
      // Entries are keyed by NAME, so the result holds at most one ename per name.
      foreach (var e in lots)
        {
        var lot_fp = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, e, null);
        string nam = "";
        if (lot_fp != null && lot_fp.lobjGet("NAME", ref nam))
          {
          map.Add(nam, e);
          }
        DtaFilePointer.close(ref lot_fp);
        }
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0)
        {
        DtaFilePointer.close(ref obj_fp);
        }

      lots = new Ename[map.Count];
      map.Values.CopyTo(lots, 0);

      return lots;
      }

    /// <summary>
    /// Returns only the direct SUB entries, keyed by NAME. An entry that cannot be opened gets the
    /// key "".
    /// </summary>
    public static Ename[] cpl_build_obj_lots(Ename obj_ename)
      {
      var obj_fp = new DtaFilePointer();
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0)
        {
        obj_fp = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj_ename, null);
        }
      var lots = new Ename[0];
      obj_fp.get("SUB", ref lots);

      var map = new CplMap<string, Ename>(); // nam muss eindeutig sein
      foreach (var e in lots)
        {
        var lot_fp = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, e, null);
        string nam = "";
        if (lot_fp != null)
          {
          lot_fp.lobjGet("NAME", ref nam);
          }
        map.Add(nam, e);
        DtaFilePointer.close(ref lot_fp);
        }
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0)
        {
        DtaFilePointer.close(ref obj_fp);
        }

      // The result is always a new array, empty when there are no lots, so callers can test its
      // length without a null check.
      lots = new Ename[map.Count];          // Wichtig für aufrufer ==0
      map.Values.CopyTo(lots, 0);
      return lots;
      }

    /// <summary>
    /// Keeps the EL entries that cpl.buildGroupType accepts, in EL order; an invalid ename yields
    /// an empty array.
    /// </summary>
    public static Ename[] cpl_build_obj_groups(Ename obj_ename)
      {
      var obj_fp_xr = new DtaFilePointer();
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj_ename, null);
        }
      var obj_sub_ename_xr = new Ename[0];
      var groups = new Ename[0];
      obj_fp_xr.get("EL", ref obj_sub_ename_xr);

      foreach (var e in obj_sub_ename_xr)
        {
        if (cpl.buildGroupType(e))
          {
          groups = CplArray.Append(groups, e);
          }
        }

      return groups;
      }

    /// <summary>
    /// Reads each key listed under ADDRESS and returns the ADDRESS item from get when has_address
    /// ends up true; otherwise it returns null. The Properties tab uses this result to preset the
    /// Address checkbox.
    /// </summary>
    public static DataItem cpl_build_obj_address(DtaFilePointer obj_fp_xr)
      {
      var has_address = false;
      var address_keys = new object[0];
      if (obj_fp_xr != null)
        obj_fp_xr.dir("ADDRESS", ref address_keys);
      foreach (var key in address_keys)
        {
        var val = "";
        obj_fp_xr.lobjGet(new object[] { "ADDRESS", key }, ref val);
        has_address = val != "";
        }

      return !has_address ? null : obj_fp_xr.get("ADDRESS");
      }

    /* ****************** CONTROL-events *******************************/

    public static bool ath_dwg_build_import()
      {
      // Only the first file chosen is imported. An empty or cancelled selection returns false
      // before any configuration is touched.
      string[] file_names_arr = Main.dlFileSelect(Main.msgGet("ATH_OBJ027", "Öffnen"), "dwg;dxf;dwt", "", 1728);
      if (file_names_arr == null || file_names_arr.Length == 0)
        {
        return false;
        }
      CplBuildTreeView.m_fileName = file_names_arr[0];

      // The dialog's *BUILD* configuration is saved and cleared, so the import dialog starts from
      // an empty state and the current selection is not lost.
      DataItem dlg_orig_cfg_mem = Main.cfgGet("*BUILD*");
      Main.cfgSet("*BUILD*", null);

      Ename[] obj_xr_arr = new Ename[0];
      if (CplBuildTreeView.m_fileName != null)
        {
        // The drawing stays open while the import dialog and Main.buildObjImport run, and is
        // closed afterwards with the stored id.
        CplBuildTreeView.m_fileID = Main.dwgOpen(CplBuildTreeView.m_fileName);
        }

      if (BuildImportDlg.ath_build_import_menu())
        {
        // The list of imported objects has to be read before the saved configuration is put back,
        // because the restore replaces the whole *BUILD* entry.
        Main.cfgGet(new object[] { "*BUILD*", "IMPORT", "OBJ" }, ref obj_xr_arr);

        foreach (var projekt in obj_xr_arr)
          {
          Main.buildObjImport(projekt, null);
          }
        }
      if (CplBuildTreeView.m_fileName != null)
        {
        Main.dwgClose((int)CplBuildTreeView.m_fileID);
        }

      Main.cfgSet("*BUILD*", dlg_orig_cfg_mem);
      CplBuildTreeView.m_fileName = null;

      // True when the import dialog listed at least one object, which makes the caller reload the
      // tree.
      return obj_xr_arr.Length != 0;
      }

    /// <summary>
    /// Localizes the menu texts each time the menu opens. It then enables Remove on the same rule
    /// as the Remove button, and Rename whenever the Rename button is enabled.
    /// </summary>
    private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
      {
      add_context_menu.Text = Main.msgGet("ATH_DCL_ST3D_082", "Hinzu");
      rem_context_menu.Text = Main.msgGet("ATH_DCL_0000_044", "Entf");
      rename_context_menu.Text = Main.msgGet("ATH_BUILD_004", "Umbenennen");

      int activity = 0;
      Main.cfgGet(new object[]{ "*BUILD*", "ACT" }, ref activity);
      bool isActive = (activity != 0);

      Ename obj = new Ename();
      var isObj = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      var obj_fp_xr = new DtaFilePointer();
      if (isObj)
        {
        obj_fp_xr = DtaFilePointer.open(DtaType.CPL_FILE_XRECORD, DtaFilePointer.kReadWrite, obj, null);
        }

      var type = "";
      if (obj_fp_xr != null)
        {
        obj_fp_xr.lobjGet(new object[] { "", "TYPE" }, ref type);
        }
      bool prj_isobj = isObj && "PROJECT" == type;

      Ename[] obj_sub_ename_xr = new Ename[0];
      if (obj.e0 != 0 && obj.e1 != 0)
        {
        Main.buildObjRefs(obj, ref obj_sub_ename_xr);
        }

      // Remove needs an active object with no references; the project and non-project branches use
      // the same rule.
      if (!isActive)
        {
        rem_context_menu.Enabled = false;
        }
      else if (prj_isobj)   // IsProject
        {
        rem_context_menu.Enabled = obj_sub_ename_xr.Length == 0;
        }
      else        // nicht Project
        {
        rem_context_menu.Enabled = obj_sub_ename_xr.Length == 0;
        }
      rename_context_menu.Enabled = rename_btn.Enabled;

      if (isObj)
        {
        DtaFilePointer.close(ref obj_fp_xr);
        }
      }

    /// <summary>
    /// Every way of closing the dialog sets m_ret to 1.
    /// </summary>
    private void BuildAdminDlg_FormClosing(object sender, FormClosingEventArgs e)
      {
      var reason = e.CloseReason;
      m_ret = 1;
      }
    }
  }
