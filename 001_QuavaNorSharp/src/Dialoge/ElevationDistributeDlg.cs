using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
  public partial class ElevationDistributeDlg : QuavaNorSharp.Basics.CplForm
  {
    //Members:
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListBox sourceLb;
    private System.Windows.Forms.Label labelLbl;
    private System.Windows.Forms.ListBox targetLb;
    private System.Windows.Forms.Button move1Btn;
    private System.Windows.Forms.Button moveAllBtn;
    private System.Windows.Forms.Button addBtn;

    /// <summary>
    /// m_isInitialized is set only after InitializeComponent has created every control of the form.
    /// </summary>
    public ElevationDistributeDlg()
    {
      InitializeComponent();

      //Initialisierung beenden.
      m_isInitialized = true;
    }
    /// <summary>
    /// setRscMAP and defaults both use controls, so they run here after construction, with
    /// resources applied before the lists and buttons are filled.
    /// </summary>
    public override void DlgInit()
    {
      setFormText("ATH_CS_BIM_010", "Verteilen");

      //Help-Topic.
      m_helpTopic = "~_ELEVATION";

      //Block-Name
      m_bez = "ELEVATIONDISTRIBUTE";

      //Ressourcen verteilen.
      setRscMAP();
      defaults();
    }
    //Ressourcen setzen.
    //Dient dem Austausch der Zeichenfolgen.
    private void setRscMAP()
    {
      // Each entry pairs a control's Name with a resource key and the text the control shows by
      // default; upd then applies the map to this form's controls.
      RSC_MAP.Add(new CtrlResourceItem(addBtn.Name, "ATH_CS_BIM_011", "Hinzu"));
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
      upd("RSC", this.Controls);
    }
    //Vorgaben zuweisen.
    private void defaults()
    {
      //Defaults (fuer Events).
      m_defaults_is_running = true;

      // The EXR and BUILDER data are only opened when the configuration holds an entity; both are
      // read below only when opened.
      Ename source_ent = new Ename();
      // If the configuration holds no entity under EXR, both file pointers stay null, cpos stays
      // empty and the label is built from an empty DataItem.
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "EXR" }, ref source_ent);
      DtaFilePointer source_fp_exr = null;
      if (!Ename.isNullOrEmpty(source_ent))
        source_fp_exr = DtaFilePointer.open(DtaType.EXR, DtaFilePointer.kReadWrite, source_ent, null);
      //Schachtelliste vom Anbaumobel.
      DataItem source_grid = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" });
      //Datenliste inaktiv stellen.
      DataItem source_grid_actv = new DataItem(source_grid);
      // source_grid_actv, built from source_grid, has every row that carries CPOS removed below,
      // so the target list offers only rows without a position while source_grid feeds the source
      // list.
      object[] keys = new object[] { };
      source_grid_actv.getKeyList(ref keys);
      // Zuweisung der MapPositionen entfernen.

      foreach (string key in keys)
      {
        // A non-null CPOS lookup marks a positioned row; only such rows are dropped, and iterating
        // the separate keys array keeps the removal from disturbing the loop.
        if (source_grid_actv.get(new object[] { key, "CPOS" }) != null)
          source_grid_actv.set(key, null);
      }
      //Quelle bestimmen.
      string source_build = "";
      // An empty or stale SOURCE that is not a key of the list falls back to the first key, so the
      // index lookup further down finds a row; with an empty list SOURCE stays as stored.
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "SOURCE" }, ref source_build);
      object[] source_keys = new object[] { };
      source_grid.getKeyList(ref source_keys);
      if (source_keys.Length != 0 && System.Array.IndexOf(source_keys, source_build) == -1)
        source_build = source_keys[0].ToString();
      //Ziel bestimmen.
      string target_build = "";
      // TARGET is checked against the filtered keys, so a positioned row can never end up as the
      // target.
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, ref target_build);
      keys = new object[] { };
      source_grid_actv.getKeyList(ref keys);
      if (keys.Length != 0 && System.Array.IndexOf(keys, target_build) == -1)
        target_build = keys[0].ToString();

      //Kennzeichnung QUELLMENGE-POS im Mobeldatensatz
      string cpos = "";
      // The TAG of the EXR data becomes the CPOS written into the label value below.
      if (source_fp_exr != null) source_fp_exr.get("TAG", ref cpos);

      DtaFilePointer build_fp = null;
      if (!Ename.isNullOrEmpty(source_ent))
        build_fp = DtaFilePointer.open(DtaType.BUILDER, DtaFilePointer.kReadWrite, source_ent, null);
      // An empty DataItem stands in when no BUILDER data is open or it yields null, so value.set
      // always has an object to write to.
      DataItem value = build_fp == null || build_fp.get(null) == null ? new DataItem() : build_fp.get(null);
      value.set("CPOS", cpos);


      // Writing the normalized keys back keeps configuration in step with what the list boxes
      // select; the click handlers read SOURCE and TARGET from here.
      Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "SOURCE" }, source_build);
      Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, target_build);

      //Zeichnung beschriften.
      this.labelLbl.Text = Cpl_Net.Main.objLabel(value, "-1");

      //Quelle eintragen.
      //Verfuegbare Mengen.
      sourceLb.Items.Clear();
      bool neue_menge = false;
      int nbr = 0;
      string cpos1 = "";
      foreach (string key in source_keys)
      {
        // neue_menge records whether the row has an NBR field: such rows show as count x KEY, e.g.
        // NBR 3 and KEY "A/B" give "3 x A/B"; rows without NBR show tab, KEY, tab, CPOS.
        neue_menge = source_grid.get(new object[] { key, "NBR" }, ref nbr);
        source_grid.get(new object[] { key, "CPOS" }, ref cpos1);
        string build_key = "";
        source_grid.get(new object[] { key, "KEY" }, ref build_key);
        string view = "";
        if (neue_menge)
          view = nbr.ToString() + " x " + build_key;
        else
          view = "\t" + build_key + "\t" + cpos1;

        // Items are added in key order, so an index in sourceLb equals the index in source_keys,
        // which sourceLb_SelectedIndexChanged relies on when mapping a selection back to a key.
        sourceLb.Items.Add(view);
      }
      //Verfuegbare Mengen selektieren.
      if (source_keys.Length != 0)
      {
        int index = QuavaNorSharp.Basics.CplArray.IndexOf(source_keys, source_build);
        // Setting SelectedIndex raises SelectedIndexChanged, which returns at once because
        // m_defaults_is_running is still true.
        sourceLb.SelectedIndex = index;
      }
      //ZIEL EINTRAGEN
      targetLb.Items.Clear();
      foreach (string key in keys)
      {
        // Target rows show TOTAL instead of NBR as their count; e.g. TOTAL 2 and KEY "A" give "2 x
        // A".
        neue_menge = source_grid_actv.get(new object[] { key, "TOTAL" }, ref nbr);
        source_grid_actv.get(new object[] { key, "CPOS" }, ref cpos1);
        string build_key = "";
        source_grid_actv.get(new object[] { key, "KEY" }, ref build_key);
        string view = "";
        if (neue_menge)
          view = nbr.ToString() + " x " + build_key;
        else
          view = "\t" + build_key + "\t" + cpos1;

        targetLb.Items.Add(view);
      }
      //Ziel positionieren.
      if (keys.Length != 0)
      {
        int index = QuavaNorSharp.Basics.CplArray.IndexOf(keys, target_build);
        targetLb.SelectedIndex = index;
      }
      //Wenn Quelle == Ziel, dann keine Verschiebung.
      Ename s_build = new Ename(); source_grid.get(new object[] { source_build, "BUILD" }, ref s_build);
      Ename t_build = new Ename(); source_grid_actv.get(new object[] { target_build, "BUILD" }, ref t_build);
      // Button state follows the chosen rows: the same BUILD on both sides leaves only addBtn
      // enabled; a source with NBR present and 0 disables all three; a positioned source
      // (non-empty CPOS) allows single moves and adding but not moving all; otherwise all three
      // are enabled.
      neue_menge = source_grid.get(new object[] { source_build, "NBR" }, ref nbr);
      // cpos is reused here for the source row's position, after serving as the TAG written into
      // the label value.
      cpos = "";
      source_grid.get(new object[] { source_build, "CPOS" }, ref cpos);
      // Bei gleicher Schachtel:
      if (s_build.Equals(t_build))
      {
        move1Btn.Enabled = moveAllBtn.Enabled = false;
        addBtn.Enabled = true;
      }
      else if (neue_menge && nbr == 0)
      {
        // A source row whose NBR exists but is 0 has no counted items left for either move handler
        // to take.
        move1Btn.Enabled = moveAllBtn.Enabled = addBtn.Enabled = false;
      }
      else if (!string.IsNullOrEmpty(cpos))
      {
        // A positioned row moves as one entry through the CPOS branch of move1Btn_Click, while
        // moveAllBtn_Click only loops over NBR, so moving all is not offered.
        moveAllBtn.Enabled = false;
        move1Btn.Enabled = true;
        addBtn.Enabled = true;
      }
      else
      {
        move1Btn.Enabled = moveAllBtn.Enabled = addBtn.Enabled = true;
      }
      //Dateien schliessen
      if (source_fp_exr != null) DtaFilePointer.close(ref source_fp_exr);
      if (build_fp != null) DtaFilePointer.close(ref build_fp);
      // Cleared last, so selection events raised by the user from now on are handled again.
      m_defaults_is_running = false;
    }
    //Quelle wird gewaehlt.
    private void sourceLb_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Returns when the change comes from defaults setting SelectedIndex; handling it would call
      // defaults again from inside defaults.
      if (m_defaults_is_running) return;

      //Materialliste.
      // Gesamtbericht Elementlisten.
      DataItem grid = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" });

      //Quelle bestimmen.
      object[] keys = new object[] { }; grid.getKeyList(ref keys);
      string key = "";
      // With no selection (SelectedIndex -1) the key stays empty and defaults falls back to the
      // first row.
      if (sourceLb.SelectedIndex >= 0 && keys.Length > sourceLb.SelectedIndex)
        key = (string)keys[sourceLb.SelectedIndex];

      //Config aktualisieren.
      Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "SOURCE" }, key);
      // defaults normalizes the stored key and redraws both lists, the label and the button
      // states.
      defaults();
    }
    //Ziel wird gewaehlt.
    private void targetLb_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_defaults_is_running) return;

      //Quelle bestimmen.
      DataItem grid = new DataItem(Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" }));
      // The CPOS filtering of defaults is repeated so that targetLb's index maps onto the same key
      // list the target list was built from.
      object[] keys = new object[] { }; grid.getKeyList(ref keys);
      foreach (string k in keys)
      {
        if (grid.get(new object[] { k, "CPOS" }) != null)
          grid.set(k, null);
      }
      // Keys are read again after removal because the first list still holds the dropped
      // positioned rows.
      keys = new object[] { }; grid.getKeyList(ref keys);
      string key = "";
      if (targetLb.SelectedIndex >= 0 && keys.Length > targetLb.SelectedIndex)
        key = (string)keys[targetLb.SelectedIndex];

      //Config aktualisieren.
      Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, key);
      defaults();
    }
    private void move1Btn_Click(object sender, EventArgs e)
    {
      // Ignores clicks while defaults is rebuilding the dialog.
      if (m_defaults_is_running) return;

      // Gesamtbericht Elementlisten.
      DataItem grid = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" });

      //Quelle bestimmen.
      string source_build = "";
      // Same first-key fallback as in defaults; TARGET is used as stored, since defaults already
      // wrote back a valid target.
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "SOURCE" }, ref source_build);
      object[] keys = new object[] { }; grid.getKeyList(ref keys);
      if (keys.Length != 0 && System.Array.IndexOf(keys, source_build) == -1)
        source_build = keys[0].ToString();
      string target_build = "";
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, ref target_build);

      // Positionsangabe abrufen
      string cpos = "";

      // The branch depends on whether the source row carries CPOS: positioned entries move as a
      // whole row, counted rows shift one unit of NBR and TOTAL.
      if (grid.get(new object[] { source_build, "CPOS" }, ref cpos))
      {
        //Zielschluessel.
        string target_key = "";
        grid.get(new object[] { target_build, "KEY" }, ref target_key);
        // The new row's key is the target KEY, "/ " and the position; e.g. KEY "A/B" and CPOS "12"
        // give "A/B/ 12".
        target_key += "/ " + cpos;

        //Zielmenge.
        grid.set(new object[] { target_key, "CPOS" }, cpos);

        // Positions-Block uebertragen
        Ename bim_blk = new Ename();
        // BIM, BUILD and KEY are copied from the target row, so the new entry belongs to the
        // target build while keeping the source position.
        grid.get(new object[] { target_build, "BIM" }, ref bim_blk);
        grid.set(new object[] { target_key, "BIM" }, bim_blk);

        Ename build = new Ename();
        grid.get(new object[] { target_build, "BUILD" }, ref build);
        grid.set(new object[] { target_key, "BUILD" }, build);

        string target_build1 = "";
        grid.get(new object[] { target_build, "KEY" }, ref target_build1);
        grid.set(new object[] { target_key, "KEY" }, target_build1);

        //Quellenschluessel.
        string source_key = "";
        // source_key is the KEY stored in the source row and names another row of the grid; that
        // row's TOTAL drops by one and the target's rises by one, e.g. 4 and 1 become 3 and 2.
        grid.get(new object[] { source_build, "KEY" }, ref source_key);
        int total = 0;
        grid.get(new object[] { source_key, "TOTAL" }, ref total);
        total--;
        grid.set(new object[] { source_key, "TOTAL" }, total);
        total = 0;
        grid.get(new object[] { target_build, "TOTAL" }, ref total);
        total++;
        grid.set(new object[] { target_build, "TOTAL" }, total);

        //Quellmenge loeschen.
        grid.set(source_build, null);
        // After the positioned source row is deleted, SOURCE is set to source_key, so the next
        // defaults call selects that row instead of falling back to the first key.
        grid.sort();

        //Dialog auf Quellenschluessel setzen.
        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "SOURCE" }, source_key);
      }
      else
      {
        // A counted move shifts one unit: e.g. source NBR 3, TOTAL 3 and target NBR 1, TOTAL 1
        // become 2/2 and 2/2.
        int nbr = 0;
        grid.get(new object[] { source_build, "NBR" }, ref nbr);
        nbr--;
        grid.set(new object[] { source_build, "NBR" }, nbr);
        int total = 0;
        grid.get(new object[] { source_build, "TOTAL" }, ref total);
        total--;
        grid.set(new object[] { source_build, "TOTAL" }, total);

        nbr = 0;
        grid.get(new object[] { target_build, "NBR" }, ref nbr);
        nbr++;
        grid.set(new object[] { target_build, "NBR" }, nbr);
        total = 0;
        grid.get(new object[] { target_build, "TOTAL" }, ref total);
        total++;
        grid.set(new object[] { target_build, "TOTAL" }, total);

        // The source row is deleted only when its TOTAL exists and has reached 0; otherwise it
        // stays, possibly with NBR 0, which defaults then treats as having nothing left to move.
        if (grid.get(new object[] { source_build, "TOTAL" }, ref total) && total == 0)
        {
          grid.set(source_build, null);
        }
        else
        {
          grid.sort();
        }
      }

      //Materialliste aktualisieren.
      Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" }, grid);

      //Fenster aktualisieren.
      defaults();
    }
    private void moveAllBtn_Click(object sender, EventArgs e)
    {
      // Ignores clicks while defaults is rebuilding the dialog.
      if (m_defaults_is_running)
        return;

      // Gesamtbericht Elementlisten.
      DataItem grid = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" });

      //Quelle bestimmen.
      string source_build = "";
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "SOURCE" }, ref source_build);
      object[] keys = new object[] { }; grid.getKeyList(ref keys);
      if (keys.Length != 0 && System.Array.IndexOf(keys, source_build) == -1)
        source_build = keys[0].ToString();
      string target_build = "";
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, ref target_build);

      //Quellmenge in Zielmenge verschieben.
      int nbr1 = 0, nbr2 = 0;
      // nbr1 is read once, so the loop runs as often as the source's NBR at the start, each pass
      // repeating the counted move of move1Btn_Click; e.g. source NBR 2, TOTAL 3 and target NBR 1,
      // TOTAL 1 end as 0/1 and 3/3, and the source row stays.
      grid.get(new object[] { source_build, "NBR" }, ref nbr1);
      for (int i = 0; i < nbr1; i++)
      {
        int nbr = 0;
        grid.get(new object[] { source_build, "NBR" }, ref nbr);
        nbr--;
        grid.set(new object[] { source_build, "NBR" }, nbr);
        // After the last pass nbr2 holds the target TOTAL; the check after the loop overwrites it
        // with the source TOTAL when that field exists.
        nbr2 = 0;
        grid.get(new object[] { source_build, "TOTAL" }, ref nbr2);
        nbr2--;
        grid.set(new object[] { source_build, "TOTAL" }, nbr2);

        nbr = 0;
        grid.get(new object[] { target_build, "NBR" }, ref nbr);
        nbr++;
        grid.set(new object[] { target_build, "NBR" }, nbr);
        nbr2 = 0;
        grid.get(new object[] { target_build, "TOTAL" }, ref nbr2);
        nbr2++;
        grid.set(new object[] { target_build, "TOTAL" }, nbr2);
      }
      //Quellmenge loeschen.
      if (grid.get(new object[] { source_build, "TOTAL" }, ref nbr2) && nbr2 == 0)
        grid.set(source_build, null);
      else
        grid.sort();

      //Materialliste aktualisieren.
      Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" }, grid);

      //Fenster aktualisieren.
      defaults();
    }
    private void addBtn_Click(object sender, EventArgs e)
    {
      // Ignores clicks while defaults is rebuilding the dialog.
      if (m_defaults_is_running) return;

      // Gesamtbericht Elementlisten.
      DataItem grid = Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" });

      //Quelle bestimmen.
      string source_build = "";
      Cpl_Net.Main.cfgGet(new object[] { "*ELEVATION*", "DISTRIBUTE", "SOURCE" }, ref source_build);
      object[] keys = new object[] { }; grid.getKeyList(ref keys);
      if (keys.Length != 0 && System.Array.IndexOf(keys, source_build) == -1)
        source_build = keys[0].ToString();

      //Die schon verwendeten Schraenke.
      DataItem source_grid = new DataItem(grid);

      // Positionsangabe abrufen
      string cpos = "";
      // A non-empty cpos selects the positioned branch below, an empty one the counted branch.
      grid.get(new object[] { source_build, "CPOS" }, ref cpos);

      // Die schon verwendeten Schraenke.
      Ename[] schn_lst = new Ename[] { };
      // The BUILD enames of all rows are collected so the project can be taken from the first one
      // and a build that already has a row can be refused.
      keys = new object[] { }; source_grid.getKeyList(ref keys);
      foreach (string key in keys)
      {
        Ename schn = new Ename();
        if (source_grid.get(new object[] { key, "BUILD" }, ref schn))
          schn_lst = QuavaNorSharp.Basics.CplArray.Append(schn_lst, schn);
      }

      //Bestimme Projekt
      Ename project = Cpl_Net.Main.buildObjProject(schn_lst[0]);

      //Neuen Schrank waehlen.
      Ename new_schn = BuildSelectDlg.ath_build_select_menu();
      // Returns without changes when the selection yields no entity.
      if (Ename.isNullOrEmpty(new_schn)) return;

      //Schrank im ACTIVEN Projekt woelen
      if (!object.Equals(project, Cpl_Net.Main.buildObjProject(new_schn)))
      {
        // A build whose project differs from that of the first listed build is rejected and the
        // grid is left untouched.
        MessageBox.Show(Cpl_Net.Main.msgGet("", "Anderes Projekt nicht zulässig"),
                        Cpl_Net.Main.MsgBoxTitle(),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // Schrank bereits moebliert.
      if (QuavaNorSharp.Basics.CplArray.Contains(schn_lst, new_schn))
      {
        // An already listed build is not added again; instead TARGET moves to its key and the
        // dialog is refreshed.
        string key1 = cpl_build_obj_key(new_schn);
        MessageBox.Show(key1 + "\n" + Cpl_Net.Main.msgGet("", "Bereits zugeordnet"),
                        Cpl_Net.Main.MsgBoxTitle(),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

        //Ziel weitersetzen.
        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, key1);
        defaults();
        return;
      }

      // Positionen bearbeitet
      if (cpos.Length > 0)
      {
        //Schluessel vom neuen Schrank.
        string target_key = cpl_build_obj_key(new_schn);

        //Quellschluessel.
        string source_key = "";
        // The positioned case adds two rows: a group row under the build key with NBR 0 and TOTAL
        // 1, and an entry under build key, "/" and cpos, e.g. "A/B" and "12" give "A/B/12", which
        // carries the source's BIM.
        grid.get(new object[] { source_build, "KEY" }, ref source_key);

        //Neue Menge anlegen.
        string new_key = target_key + "/" + cpos;

        //Einfuegen.
        grid.set(new object[] { target_key, "BUILD" }, new_schn);
        grid.set(new object[] { target_key, "NBR" }, 0);
        grid.set(new object[] { target_key, "TOTAL" }, 1);
        grid.set(new object[] { target_key, "KEY" }, target_key);

        //Quellenschluessel.
        int total = 0;
        // The group row named by the source's KEY loses one from TOTAL; at 0 both it and the
        // source entry are deleted, otherwise only the source entry is deleted and the grid
        // sorted.
        grid.get(new object[] { source_key, "TOTAL" }, ref total);
        total--;
        grid.set(new object[] { source_key, "TOTAL" }, total);

        //Zugeordnete Menge Datensatz muss noch angelegt werden.
        grid.set(new object[] { new_key, "CPOS" }, cpos);
        Ename bim_grp = new Ename();
        grid.get(new object[] { source_build, "BIM" }, ref bim_grp);
        grid.set(new object[] { new_key, "BIM" }, bim_grp);

        grid.set(new object[] { new_key, "BUILD" }, new_schn);
        grid.set(new object[] { new_key, "KEY" }, target_key);

        //Quelle loeschen
        if (grid.get(new object[] { source_key, "TOTAL" }, ref total) && total == 0)
        {
          grid.set(source_key, null);
          grid.set(source_build, null);
        }
        else
        {
          grid.set(source_build, null);
          grid.sort();
        }

        //Materialliste aktualisieren.
        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" }, grid);

        //Konfiguration Ziel
        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, target_key);

        //Fenster aktualisieren.
        defaults();
      }
      // Schrank wird nicht positioniert.
      else
      {
        //Ziel zusammenbauen.
        string target_key = cpl_build_obj_key(new_schn);

        //Neue Menge einfuegen.
        grid.set(new object[] { target_key, "NBR" }, 1);
        // The new build starts with one counted item taken from the source; e.g. source NBR 2,
        // TOTAL 2 becomes 1/1, and the new row has 1/1.
        grid.set(new object[] { target_key, "TOTAL" }, 1);
        grid.set(new object[] { target_key, "KEY" }, target_key);
        grid.set(new object[] { target_key, "BUILD" }, new_schn);

        //Quellenschluessel.
        int nbr = 0;
        grid.get(new object[] { source_build, "NBR" }, ref nbr);
        nbr--;
        grid.set(new object[] { source_build, "NBR" }, nbr);
        int total = 0;
        grid.get(new object[] { source_build, "TOTAL" }, ref total);
        total--;
        grid.set(new object[] { source_build, "TOTAL" }, total);

        //Wenn die Quelle leer ist, loeschen.
        if (grid.get(new object[] { source_build, "TOTAL" }, ref total) && total == 0)
        {
          grid.set(source_build, null);
        }
        // Unlike the other branches, sorting here runs whether or not the source row was deleted.
        grid.sort();

        //Materialliste aktualisieren.
        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "OBJ_LST" }, grid);

        //Konfiguration Ziel
        Cpl_Net.Main.cfgSet(new object[] { "*ELEVATION*", "DISTRIBUTE", "TARGET" }, target_key);

        //Fenster aktualisieren.
        defaults();
      }
    }
    // Aus der Block-Map den Gruppenschluessel ermitteln und Speichern
    private string cpl_build_obj_key(Ename newEname)
    {
      //Gruppe laden.
      DtaFilePointer fp = DtaFilePointer.open(DtaType.EXR, DtaFilePointer.kReadWrite, newEname, null);

      // Typkennung abrufen
      string entName = "";
      // entName receives the entity type name; 3DSOLID is then handled like the bar, panel and
      // plate types.
      Cpl_Net.Main.objectType(newEname, ref entName);

      // Endelement - Element ist von oben gesehen bereits das aeusserste Element
      Ename end_ename = newEname;
      Ename[] ename_lst;

      // For these element types the chain starts at the owner read from BUILD in the BUILDER data,
      // with the element itself kept as the last entry; any other entity starts the chain itself.
      if (Cpl_Net.Main.barType(newEname) ||
          Cpl_Net.Main.normBarType(newEname) ||
          Cpl_Net.Main.panelType(newEname) ||
          Cpl_Net.Main.plateType(newEname) ||
          Cpl_Net.Main.fplateType(newEname) ||
          entName == "3DSOLID")
      {
        // Eigentuemer ermitteln
        end_ename = newEname;
        DtaFilePointer fp1 = DtaFilePointer.open(DtaType.BUILDER, DtaFilePointer.kReadWrite, newEname, null);
        fp1.get("BUILD", ref newEname);
        ename_lst = new Ename[] { newEname, end_ename };

        DtaFilePointer.close(ref fp1);
      }
      else
      {
        ename_lst = new Ename[] { newEname };
      }
      // Darueberliegendes Element suchen
      while (!Ename.isNullOrEmpty(newEname))
      {
        // Each pass follows TOP in the EXR data and inserts the parent at the front, so the list
        // runs from the topmost element down; e.g. element E with owner B, B's TOP A and A without
        // TOP gives A, B, E.
        fp = DtaFilePointer.open(DtaType.EXR, DtaFilePointer.kReadWrite, newEname, null);
        Ename top = new Ename();
        if (fp.get("TOP", ref top))
        {
          newEname = top;
          ename_lst = Basics.CplArray.InsertAt(ename_lst, 0, newEname);
        }
        else
          newEname = null;
      }
      string[] key_lst = new string[] { };
      foreach (Ename ent in ename_lst)
      {
        // Only elements whose EXR data has NAME contribute; e.g. names "W1", "K2" and "P3" are
        // passed in that order to cpl.lst_key with "/" as separator.
        DtaFilePointer fp1 = DtaFilePointer.open(DtaType.EXR, DtaFilePointer.kReadWrite, ent, null);
        string key = "";
        // Gruppenschluessel Speichern
        if (fp1.get("NAME", ref key))
        {
          key_lst = Basics.CplArray.Append(key_lst, key);
        }
        DtaFilePointer.close(ref fp1);
      }
      DtaFilePointer.close(ref fp);
      return cpl.lst_key(key_lst, "/");
    }
  }
}
