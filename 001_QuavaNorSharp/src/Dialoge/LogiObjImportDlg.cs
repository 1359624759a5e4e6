/*
 * Dialog for choosing an imported project from the "LOGI_OFFER" dictionary, picking which of its
 * elevations to insert, and setting the arrangement and view options. Each choice is kept in
 * config entries under "*LOGI_ELEM_IMPORT*" and "*LOGI_ELEM*" through Main.cfgSet and Main.cfgGet.
 * Every control event passes a string key to ath_logi_elem_import_action, which writes config and
 * often calls ath_logi_elem_import_defaults to rebuild all lists from config and the stored
 * records. The rebuild sets m_defaults_is_running so that the control events it raises are
 * ignored. Projects and elevations are sorted by reading each elevation's XREC record (XML and
 * BLOB keys, BOUNDS) and its INSERT list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
  /// <summary>
  /// Dialog class for importing logical objects.
  /// </summary>
	public class LogiObjImportDlg : CplForm
	{
    /// <summary>
    /// Set only while the elevation handler reselects items itself, so that the
    /// SelectedIndexChanged events raised by SetSelected do not run the elevation action again.
    /// </summary>
    bool m_action_is_running = false;
    #region Variablen
    private IContainer components;
    private Label lbl_object;
    /// <summary>
    /// Filled in the same order as the array from ath_logi_object_usable(true), so a selected index
    /// maps directly back into that array.
    /// </summary>
    private ListBox lb_object;
    private Label lbl_elevation;
    /// <summary>
    /// Multi-select list (MultiExtended) of the elevations that can still be inserted (code 3), in
    /// ascending elevation order.
    /// </summary>
    private ListBox lb_elevation;
    private Label lbl_used;
    /// <summary>
    /// Display-only list of elevations that are already inserted (code 2); its selection changes
    /// nothing.
    /// </summary>
    private ListBox lb_used;
    private Label lbl_unusable;
    /// <summary>
    /// Display-only list of elevations missing XML, BLOB or BOUNDS data (code 1).
    /// </summary>
    private ListBox lb_unusable;
    private Button btn_import;
    private GroupBox gb9;
    /// <summary>
    /// Embedded settings control whose defaults are loaded in DlgInit after this dialog's own
    /// defaults.
    /// </summary>
    private QuavaNorSharp.Controls.AthLogiElemSettingCtrl athLogiElemSettingCtrl1;
    private GroupBox gb7;
    private RadioButton radio_ver;
    private RadioButton radio_hor;
    private RadioButton radio_single;
    private GroupBox gb8;
    private RadioButton radio_view1;
    private RadioButton radio_view0;
    private Button btn_purge;
    #endregion Variablen
    /// <summary>
    /// Constructor of LogiObjImportDlg.
    /// Only the parent window is specified.
    /// </summary>
    /// <param name="hWndParent">Handle of the parent window.</param>
    public LogiObjImportDlg(IntPtr hWndParent)
    {
      // The layout is built first because the flag set next and the later DlgInit both work on
      // controls that already exist.
      InitializeComponent();

      m_isInitialized = true;

      // Turns off do_image on the embedded settings control before DlgInit fills it.
      this.athLogiElemSettingCtrl1.do_image = false;
    }
    /// <summary>
    /// Initialization of LogiObjImportDlg.
    /// </summary>
    public override void DlgInit()
    {
      // Runs in order: texts and resource map first, then the dialog's lists from config and
      // stored data, then the embedded control's own defaults.
      this.setFormText("ATH_LOGI_137", "Import Logikal-Projekt");
      m_helpTopic = "~_LOGI_ELEM_IMPORT";
      m_bez = "LOGI_OBJ_IMPORT";
      this.setRscMAP();
      // Fills every list from the current config, so the dialog opens on the last chosen project,
      // elevations and options.
      this.ath_logi_elem_import_defaults();
      this.athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
    }
    /// <summary>
    /// Initialization of the resource string of controls.
    /// </summary>
    private void setRscMAP()
    {
      // Each entry links a control name to a resource key and a fallback text.
      this.RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      this.RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
      this.RSC_MAP.Add(new CtrlResourceItem(lbl_object.Name, "ATH_LOGI_138", "Importierte Projekte"));
      this.RSC_MAP.Add(new CtrlResourceItem(lbl_elevation.Name, "ATH_LOGI_118", "Positionen"));
      this.RSC_MAP.Add(new CtrlResourceItem(lbl_used.Name, "ATH_LOGI_139", "Bereits eingefügt"));
      this.RSC_MAP.Add(new CtrlResourceItem(lbl_unusable.Name, "ATH_LOGI_120", "Einfügen nicht möglich"));
      this.RSC_MAP.Add(new CtrlResourceItem(btn_import.Name, "ATH_LOGI_121", "Weiteres Projekt importieren"));
      this.RSC_MAP.Add(new CtrlResourceItem(btn_purge.Name, "ATH_CS_LOGI_003", "Bereinigen"));
      this.RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_LOGI_122", "Anordnung"));
      this.RSC_MAP.Add(new CtrlResourceItem(radio_single.Name, "ATH_LOGI_123", "Einzeln"));
      this.RSC_MAP.Add(new CtrlResourceItem(radio_hor.Name, "ATH_LOGI_124", "Reihe horizontal"));
      this.RSC_MAP.Add(new CtrlResourceItem(radio_ver.Name, "ATH_LOGI_125", "Reihe vertikal"));
      this.RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_DRAW_002", "Ansicht"));
      this.RSC_MAP.Add(new CtrlResourceItem(radio_view0.Name, "ATH_MAT009", "Innenansicht"));
      this.RSC_MAP.Add(new CtrlResourceItem(radio_view1.Name, "ATH_LOGI_024", "Außenansicht"));
      this.RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_LOGI_126", "Einstellungen"));
      // These names are plain strings, not taken from fields of this form, and they address
      // controls inside the embedded settings control.
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb3", "ATH_LOGI_025", "Erzeugen"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_2D", "ATH_DCL_DRAW_002", "Ansicht"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_3D", "ATH_DCL_ST3D_176", "Volumenkörper"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb4", "ATH_LOGI_041", "Darstellen"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_symbol", "ATH_LOGI_026", "Symbol"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb5", "ATH_LOGI_114", "Bemaßung"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_dim", "ATH_LOGI_085", "Element"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl1", "ATH_LOGI_127", "Bemaßungsstil"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl2", "ATH_LOGI_128", "Texthöhe eff."));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl3", "ATH_LOGI_129", "Layer"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb6", "ATH_LOGI_115", "Beschriftung"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_elem_label", "ATH_LOGI_085", "Element"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_panel_label", "ATH_LOGI_116", "Einsätze"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_bar_label", "ATH_CS_LOGI_001", "Stäbe"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl4", "ATH_LOGI_127", "Bemaßungsstil"));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl5", "ATH_LOGI_128", "Texthöhe eff."));
      this.RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl6", "ATH_LOGI_129", "Layer"));

      // Hands the collected map to upd together with the form's whole control tree.
      upd("RSC", this.Controls);
    }
    /// <summary>
    /// Event handler of the control lb_object.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void lb_object_SelectedIndexChanged(object sender, EventArgs e)
    {
      // No m_action_is_running check is needed here, because the action method already ignores
      // events raised while the lists are being rebuilt.
      this.ath_logi_elem_import_action("object");
    }
    /// <summary>
    /// Event handler of the control btn_purge.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void btn_purge_Click(object sender, EventArgs e)
    {
      this.ath_logi_elem_import_action("purge");
    }
    /// <summary>
    /// Event handler of the control lb_elevation.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void lb_elevation_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Skips the events raised when the action itself reselects the items of this list.
      if (!m_action_is_running)
        this.ath_logi_elem_import_action("elevation");
    }
    /// <summary>
    /// Event handler of the control lb_used.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void lb_used_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The "used" key reaches the action method, which returns without changing anything.
      this.ath_logi_elem_import_action("used");
    }
    /// <summary>
    /// Event handler of the control lb_unusable.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void lb_unusable_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The "unusable" key also returns without changing anything.
      this.ath_logi_elem_import_action("unusable");
    }
    /// <summary>
    /// Event handler of the control btn_import.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void btn_import_Click(object sender, EventArgs e)
    {
      // Ends the dialog with a result code rather than importing here.
      this.ath_logi_elem_import_action("import");
    }
    /// <summary>
    /// Event handler of the control radio_single.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void radio_single_Click(object sender, EventArgs e)
    {
      this.ath_logi_elem_import_action("single");
    }
    /// <summary>
    /// Event handler of the control radio_hor.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void radio_hor_Click(object sender, EventArgs e)
    {
      this.ath_logi_elem_import_action("hor");
    }
    /// <summary>
    /// Event handler of the control radio_ver.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void radio_ver_Click(object sender, EventArgs e)
    {
      this.ath_logi_elem_import_action("ver");
    } 
    /// <summary>
    /// Event handler of the control radio_view0.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void radio_view0_Click(object sender, EventArgs e)
    {
      // Wired to CheckedChanged, so it runs when this button is checked or unchecked. During a
      // rebuild the action method ignores it.
      this.ath_logi_elem_import_action("view0");
    }
    /// <summary>
    /// Event handler of the control radio_view1.
    /// </summary>
    /// <param name="sender">Link to the originating object.</param>
    /// <param name="e">Event parameters.</param>
    private void radio_view1_Click(object sender, EventArgs e)
    {
      // Also wired to CheckedChanged; each time it runs it writes view 1.
      this.ath_logi_elem_import_action("view1");
    } 
    /// <summary>
    /// Master action of the controls of LogiObjImportDlg.
    /// </summary>
    private void ath_logi_elem_import_action(string key)
    {
      // Programmatic changes made by ath_logi_elem_import_defaults raise control events; returning
      // here keeps them from writing config or starting another rebuild.
      if (m_defaults_is_running)
        return;

      // Computes the project list and current project exactly as the rebuild does, so list indices
      // point into the same arrays that filled the list boxes.
      Ename[] objects = this.ath_logi_object_usable(true);
      Ename object_ename = new Ename();
      Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref object_ename);
      // A stored project that is no longer listed, for example after a purge, falls back to the
      // first listed project. With an empty list the stored value is kept.
      if (!objects.Contains(object_ename) && objects.Length != 0)
        object_ename = objects[0];
      // Code 3 gives the not-yet-inserted elevations, which are the items shown in lb_elevation.
      int[] elevations = this.ath_logi_object_elevation_usable(object_ename, 3);

      if (key == "object")
      {
        int index = -1;
        // -1 means nothing is selected. An empty Ename is then stored, and the rebuild falls back
        // to the first project.
        index = lb_object.SelectedIndex;
        Ename object_ename_2 = new Ename();
        if (index != -1)
          object_ename_2 = objects[index];
        Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, object_ename_2);
        // Clearing ELEV makes the rebuild select every insertable elevation of the newly chosen
        // project.
        Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, null);
        this.ath_logi_elem_import_defaults();
      }
      if (key == "purge")
      {
        LogiObjImportDlg.purge();
        this.ath_logi_elem_import_defaults();
        return;
      }
      if (key == "elevation")
      {
        // Copies the selected list indices and maps each one to its elevation number. Example:
        // indices {2,0} with elevations {3,5,8} give elevs {8,3}, which sorts to {3,8}.
        int[] indices = new int[lb_elevation.SelectedIndices.Count];
        lb_elevation.SelectedIndices.CopyTo(indices, 0);
        int[] elevs = new int[] { };
        for (int i = 0; i < indices.Length; i++)
          elevs = elevs.Append(elevations[indices[i]]);
        Array.Sort(elevs);
        // Reselects the same items with the guard flag set, so the resulting SelectedIndexChanged
        // events do not reenter this branch.
        m_action_is_running = true;
        for (int i = 0; i < indices.Length; i++)
          lb_elevation.SetSelected(indices[i], true);
        m_action_is_running = false;
        // Stores the sorted elevation numbers, not list indices, so the selection survives a
        // rebuild that changes the list.
        Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, elevs);
        
        this.ath_logi_elem_import_defaults();
        return;
      }
      // Selecting in the read-only lists has no effect.
      if (key == "used" || key == "unusable")
        return;
      if (key == "import")
      {
        // The result 2 is set before closing so the caller can tell this exit apart from OK or
        // Cancel.
        m_ret = 2;
        this.Close();
        return;
      }
      if (key == "single")
      {
        // Arrangement and view choices only update config; the lists do not depend on them, so no
        // rebuild follows.
        Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "SINGLE");
        return;
      }
      if (key == "hor")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "HOR");
        return;
      }
      if (key == "ver")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "VER");
        return;
      }
      if (key == "view0")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 0);
        return;
      }
      if (key == "view1")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 1);
        return;
      }

    }
    /// <summary>
    /// Initialization of the defaults of the controls of LogiObjImportDlg.
    /// </summary>
    private void ath_logi_elem_import_defaults()
    {
      // Stays set until the end of the method. Every control change made in between is ignored by
      // the action method.
      m_defaults_is_running = true;
      Ename[] objects = this.ath_logi_object_usable(true);
      Ename object_ename = new Ename();
      // res is true only if config holds a project, or after the fallback to the first listed
      // project below. When it is false the file pointer stays unopened and the lists are
      // disabled.
      bool res = Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref object_ename);
      if (!objects.Contains(object_ename) && objects.Length != 0)
      {
        object_ename = objects[0];
        res = true;
      }
      DtaFilePointer fp = new DtaFilePointer();
      if (res)
        fp = DtaFilePointer.open(DtaType.EXTENDED_ENTITY, DtaFilePointer.kReadWrite, object_ename, null);
      // The three calls split the project's elevations into insertable (3), already inserted (2)
      // and unusable (1).
      int[] elevations = this.ath_logi_object_elevation_usable(object_ename, 3);
      int[] elev = new int[] { };
      Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, ref elev);
      int[] elevations_used = this.ath_logi_object_elevation_usable(object_ename, 2);
      int[] elevations_unusable = this.ath_logi_object_elevation_usable(object_ename, 1);
      string arrange = "SINGLE";
      Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, ref arrange);
      int view = 0;
      Main.cfgGet(new object[] { "*LOGI_ELEM*", "VIEW" }, ref view);
      // Drops stored elevations that are no longer insertable. The loop runs backwards so RemoveAt
      // does not shift entries not yet checked. Example: stored {4,7} with insertable {2,7}
      // becomes {7}.
      for (int i = elev.Length - 1; i >= 0; i--)
      {
        if (!elevations.Contains(elev[i]))
          elev = elev.RemoveAt(i);
      }
      // If nothing valid remains, all insertable elevations are selected. Example: stored {4} with
      // insertable {2,7} becomes {2,7}.
      elev = elev.Length == 0 ? elevations : elev;
      Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, object_ename);
      // Writes the repaired values back; an empty selection is stored as null.
      Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, elev.Length == 0 ? null : elev);
      

      lb_object.Items.Clear();
      int s_index = -1;
      for (int i = 0; i < objects.Length; i++)
      {
        // The list text comes from LogiOfferRestoreDlg.ath_logi_object_txt; s_index records where
        // the current project sits.
        lb_object.Items.Add(LogiOfferRestoreDlg.ath_logi_object_txt(objects[i]));
        if (object_ename.Equals(objects[i]))
          s_index = i;
      }
      // The list is enabled and its selection set only when a project is known.
      if (res)
      {
        lb_object.Enabled = true;
        if (s_index != -1)
          lb_object.SelectedIndex = s_index;
      }
      else
        lb_object.Enabled = false;

      int[] indices = new int[] { };

      lb_elevation.Items.Clear();
      for (int i = 0; i < elevations.Length; i++)
      {
        int nbr = 0;
        fp.lobjGet(new object[] { "ELEVATION", elevations[i], "NBR" }, ref nbr);
        string name = "";
        fp.lobjGet(new object[] { "ELEVATION", elevations[i], "NAME" }, ref name);
        string label = "";
        fp.lobjGet(new object[] { "ELEVATION", elevations[i], "LABEL" }, ref label);
        // Item text is "<NBR>x", tab, name, tab, label; for example NBR 2 gives "2x" followed by
        // the tabbed texts.
        lb_elevation.Items.Add(nbr.ToString() + "x\t" + name + "\t" + label);
        if (elev.Contains(elevations[i]))
          indices = indices.Append(elevations.IndexOf(elevations[i]));
      }
      if (elevations.Length != 0)
      {
        // Clears the list's selection before applying the computed rows. The items were just
        // cleared, so every row is selected again from the filtered config.
        lb_elevation.SelectedItems.Clear();
        foreach (int ind in indices)
          lb_elevation.SetSelected(ind, true);
        lb_elevation.Enabled = true;
      }
      else
        lb_elevation.Enabled = false;

      lb_used.Items.Clear();
      for (int i = 0; i < elevations_used.Length; i++)
      {
        int nbr = 0;
        fp.lobjGet(new object[] { "ELEVATION", elevations_used[i], "NBR" }, ref nbr);
        string name = "";
        fp.lobjGet(new object[] { "ELEVATION", elevations_used[i], "NAME" }, ref name);
        string label = "";
        fp.lobjGet(new object[] { "ELEVATION", elevations_used[i], "LABEL" }, ref label);
        lb_used.Items.Add(nbr.ToString() + "x\t" + name + "\t" + label);
      }
      // Each read-only list is enabled only when it has entries.
      lb_used.Enabled = elevations_used.Length != 0 ? true : false;

      lb_unusable.Items.Clear();
      for (int i = 0; i < elevations_unusable.Length; i++)
      {
        int nbr = 0;
        fp.lobjGet(new object[] { "ELEVATION", elevations_unusable[i], "NBR" }, ref nbr);
        string name = "";
        fp.lobjGet(new object[] { "ELEVATION", elevations_unusable[i], "NAME" }, ref name);
        string label = "";
        fp.lobjGet(new object[] { "ELEVATION", elevations_unusable[i], "LABEL" }, ref label);
        lb_unusable.Items.Add(nbr.ToString() + "x\t" + name + "\t" + label);
      }
      lb_unusable.Enabled = elevations_unusable.Length != 0 ? true : false;

      // All arrangement buttons are cleared first, so an unknown ARRANGE value leaves none of them
      // checked.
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
      // Any view value other than 1 checks the interior view button.
      if (view == 1)
        this.radio_view1.Checked = true;
      else
        this.radio_view0.Checked = true;

      // OK needs a known project and at least one insertable elevation.
      this.btn_OK.Enabled = res && elevations.Length != 0 ? true : false;

      // Closed only when it was opened above.
      if (res)
        DtaFilePointer.close(ref fp);

      // Cleared last, so user events are handled again only once every control is consistent.
      m_defaults_is_running = false;
    }
    /// <summary>
    /// Method that delivers the imported logical projects that hold usable elevations.
    /// </summary>
    /// <param name="all">true: projects with element records are delivered, false: only projects with elevations that can still be inserted.</param>
    /// <returns>Object list.</returns>
    private Ename[] ath_logi_object_usable(bool all)
    {
      // Scans every named entry of the "LOGI_OFFER" dictionary and keeps each project that has at
      // least one qualifying elevation.
      Ename[] objects = new Ename[] { };
      Ename obj_ename = new Ename();
      foreach (string obj_name in Main.dictDir("LOGI_OFFER"))
      {
        obj_ename = Main.dictObj(new string[] { "LOGI_OFFER", obj_name });
        DtaFilePointer fp1 = DtaFilePointer.open(DtaType.EXTENDED_ENTITY, DtaFilePointer.kReadWrite, obj_ename, null);
        bool usable = false;
        DataKey key = new DataKey();
        key.set("ELEVATION");
        if (fp1 != null)
        {
          DataItem elevationData = fp1.get(key);
          object[] elevationkeys = new object[] { };
          if (elevationData != null)
            elevationData.getKeyList(ref elevationkeys);
          // Empty keys are removed before the elevation keys are used.
          elevationkeys = elevationkeys.Remove("");
          for (int i = 0; i < elevationkeys.Length; i++)
          {
            bool isxml = false;
            bool isblob = false;
            Ename elev_ename = new Ename();
            // Only elevations that refer to an XREC record take part in the test.
            if (fp1.get(new object[] { "ELEVATION", elevationkeys[i], "XREC" }, ref elev_ename))
            {
              object[] xrecordkeys = new object[] { };
              DtaFilePointer fp2 = DtaFilePointer.open(DtaType.EXTENDED_ENTITY, DtaFilePointer.kReadWrite, elev_ename, null);
              if (fp2 != null)
              {
                DataItem xrecordData = fp2.get(null);
                if (xrecordData != null)
                  xrecordData.getKeyList(ref xrecordkeys);
                xrecordkeys = xrecordkeys.Remove("");
              }
              isxml = xrecordkeys.Contains("XML");
              isblob = xrecordkeys.Contains("BLOB");
              Ename[] inserts = new Ename[] { };
              fp1.get(new object[] { "ELEVATION", elevationkeys[i], "INSERT" }, ref inserts);
              // Drops inserts for which Main.objectType fails, so only entities it still resolves
              // count as inserted. The loop runs backwards to keep RemoveAt safe.
              for (int j = inserts.Length - 1; j >= 0; j--)
              {
                string type = "";
                if (!Main.objectType(inserts[j], ref type))
                  inserts = inserts.RemoveAt(j);
              }
              bool insert = inserts.Length != 0;
              VertexArray polb = new VertexArray();
              if (fp2 != null)
                fp2.get("BOUNDS", ref polb);
              DtaFilePointer.close(ref fp2);
              // The result is ORed over all elevations. With all true, any elevation whose record
              // has an XML key is enough. Otherwise it needs XML, BLOB, non-empty BOUNDS and no
              // live insert.
              usable = usable || (all && isxml) || (isxml && isblob && polb.len() > 0 && !insert);
            }
          }
          if (usable)
            objects = objects.Append(obj_ename);
        }
        DtaFilePointer.close(ref fp1);
      }
      return objects;
    }
    /// <summary>
    /// Method that delivers the elevations of a logical object to user option.
    /// </summary>
    /// <param name="obj_ename">Entity name of the current logical project.</param>
    /// <param name="code">0: Elevations of the current logical project with element record, 
    /// 1: Elevations of the current logical project without element data, blob or bounds,
    /// 2: Elevations of the current logical project with element data, blob and bounds that are already inserted,
    /// 3: Elevations of the current logical project with element data, blob and bounds that are not inserted yet.
    /// </param>
    /// <returns>Elevations.</returns>
    private int[] ath_logi_object_elevation_usable(Ename obj_ename, int code)
    {
      // A null project returns null rather than an empty array.
      int[] elevations = new int[] { } ;
      if (obj_ename == null)
        return null;
      DtaFilePointer fp1 = DtaFilePointer.open(DtaType.EXTENDED_ENTITY, DtaFilePointer.kReadWrite, obj_ename, null);
      DataItem elevationData = fp1.get("ELEVATION");
      object[] elevationkeys = new object[] { };
      if (elevationData != null)
        elevationData.getKeyList(ref elevationkeys);
      elevationkeys = elevationkeys.Remove("");
      for (int i = 0; i < elevationkeys.Length; i++)
      {
        bool isxml = false;
        bool isblob = false;
        Ename elev_ename = new Ename();
        // Elevations without an XREC reference are left out under every code, even code 0.
        if (fp1.get(new object[] { "ELEVATION", elevationkeys[i], "XREC" }, ref elev_ename))
        {
          object[] xrecordkeys = new object[] { };
          DtaFilePointer fp2 = DtaFilePointer.open(DtaType.EXTENDED_ENTITY, DtaFilePointer.kReadWrite, elev_ename, null);
          if (fp2 != null)
          {
            DataItem xrecordData = fp2.get(null);
            if (xrecordData != null)
              xrecordData.getKeyList(ref xrecordkeys);
            xrecordkeys = xrecordkeys.Remove("");
          }
          isxml = xrecordkeys.Contains("XML");
          isblob = xrecordkeys.Contains("BLOB");
          VertexArray polb = new VertexArray();
          if (fp2 != null)
            fp2.get("BOUNDS", ref polb);
          DtaFilePointer.close(ref fp2);
          Ename[] inserts = new Ename[] { };
          // Here any stored INSERT entry counts as inserted, without the objectType check used in
          // ath_logi_object_usable.
          bool insert = fp1.get(new object[] { "ELEVATION", elevationkeys[i], "INSERT" }, ref inserts);
          // Codes 3 and 2 both need XML, BLOB and non-empty BOUNDS, and differ only in the insert
          // test. Code 1 takes the rest. Any other code, such as 0, takes every elevation with an
          // XREC.
          if (code == 3)
          {
            if (isxml && isblob && polb.len() > 0 && !insert)
              elevations = elevations.InsertAt(0, (int)elevationkeys[i]);
          }
          else if (code == 2)
          {
            if ((isxml && isblob && polb.len() > 0) && insert)
              elevations = elevations.InsertAt(0, (int)elevationkeys[i]);
          }
          else if (code == 1)
          {
            if (!(isxml && isblob && polb.len() > 0))
              elevations = elevations.InsertAt(0, (int)elevationkeys[i]);
          }
          else
            elevations = elevations.InsertAt(0, (int)elevationkeys[i]);
        }
      }
      DtaFilePointer.close(ref fp1);
      // Entries were added at the front, so sorting gives ascending order. Example: keys 5, 2, 9
      // give {9,2,5}, which sorts to {2,5,9}.
      Array.Sort(elevations);
      return elevations;
    }
    /// <summary>
    /// Method that clears the data of all logical offers and elevations.
    /// </summary>
    public static void purge()
    {
      // Writes null at the root of every record in the "LOGI_ELEVATION" dictionary, then every
      // record in "LOGI_OFFER". The caller rebuilds the lists afterwards.
      foreach (Ename dict_object in Main.objDictDir("LOGI_ELEVATION"))
      {
        DtaFilePointer fp = DtaFilePointer.open(DtaType.EXTENDED_ENTITY, DtaFilePointer.kReadWrite, dict_object, null);
        fp.set(null, null);
        DtaFilePointer.close(ref fp);
      }
      foreach (Ename dict_object in Main.objDictDir("LOGI_OFFER"))
      {
        DtaFilePointer fp = DtaFilePointer.open(DtaType.EXTENDED_ENTITY, DtaFilePointer.kReadWrite, dict_object, null);
        fp.set(null, null);
        DtaFilePointer.close(ref fp);
      }
    }
    /// <summary>
    /// Method that clears resources if needed. 
    /// </summary>
    /// <param name="disposing">Resources have to cleared.</param>
    protected override void Dispose(bool disposing)
    {
      // Only components is disposed here; the base class does the rest.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }
    /// <summary>
    /// Method that initializes LogiObjImportDlg form.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiObjImportDlg));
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
      this.athLogiElemSettingCtrl1 = new QuavaNorSharp.Controls.AthLogiElemSettingCtrl();
      this.gb7 = new System.Windows.Forms.GroupBox();
      this.radio_ver = new System.Windows.Forms.RadioButton();
      this.radio_hor = new System.Windows.Forms.RadioButton();
      this.radio_single = new System.Windows.Forms.RadioButton();
      this.gb8 = new System.Windows.Forms.GroupBox();
      this.radio_view1 = new System.Windows.Forms.RadioButton();
      this.radio_view0 = new System.Windows.Forms.RadioButton();
      this.btn_purge = new System.Windows.Forms.Button();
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
      this.lbl_elevation.Size = new System.Drawing.Size(56, 13);
      this.lbl_elevation.TabIndex = 3;
      this.lbl_elevation.Text = "Positionen";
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
      this.lb_unusable.Size = new System.Drawing.Size(383, 69);
      this.lb_unusable.TabIndex = 8;
      this.lb_unusable.SelectedIndexChanged += new System.EventHandler(this.lb_unusable_SelectedIndexChanged);
      // 
      // btn_import
      // 
      this.btn_import.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right))); 
      this.btn_import.Location = new System.Drawing.Point(6, 489);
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
      this.gb9.Location = new System.Drawing.Point(400, 128);
      this.gb9.Name = "gb9";
      this.gb9.Size = new System.Drawing.Size(408, 413);
      this.gb9.TabIndex = 10;
      this.gb9.TabStop = false;
      this.gb9.Text = "Einstellungen";
      // 
      // athLogiElemSettingCtrl1
      // 
      this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(8, 17);
      this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
      this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(394, 390);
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
      this.gb7.Size = new System.Drawing.Size(408, 52);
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
      this.gb8.Location = new System.Drawing.Point(400, 70);
      this.gb8.Name = "gb8";
      this.gb8.Size = new System.Drawing.Size(408, 52);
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
      // btn_purge
      // 
      this.btn_purge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btn_purge.Location = new System.Drawing.Point(6, 518);
      this.btn_purge.Name = "btn_purge";
      this.btn_purge.Size = new System.Drawing.Size(383, 23);
      this.btn_purge.TabIndex = 38;
      this.btn_purge.Text = "Bereinigen";
      this.btn_purge.UseVisualStyleBackColor = true;
      this.btn_purge.Click += new System.EventHandler(this.btn_purge_Click);
      // 
      // LogiObjImportDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(820, 587);
      this.Controls.Add(this.btn_purge);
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
      this.Name = "LogiObjImportDlg";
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
      this.Controls.SetChildIndex(this.btn_purge, 0);
      this.panel4.ResumeLayout(false);
      this.gb9.ResumeLayout(false);
      this.gb7.ResumeLayout(false);
      this.gb7.PerformLayout();
      this.gb8.ResumeLayout(false);
      this.gb8.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
	}
}
