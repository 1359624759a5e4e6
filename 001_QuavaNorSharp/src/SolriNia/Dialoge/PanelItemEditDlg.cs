/*
 * Edits the named entries of one panel item type, which live in the shared config tree under
 * "*PELDETRO_OBJ_PROP*"/"*PELDETRO_PANEL*"/type. The static ath_panel_item_edit records the type
 * under "*PANEL_EDIT*", keeps the type's subtree as read beforehand, shows the dialog and writes
 * that value back when m_ret ends as 0. Every control event forwards a string key to
 * peldetro_panel_item_action, which rereads all current values from config, writes the change, and
 * usually calls peldetro_panel_item_defaults to refill every control from config.
 * m_defaults_is_running makes events raised while that refill sets control values return at once,
 * so they don't recurse.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;
using cpl = QuavaNorSharp.cpl;

namespace SolriNia.Dialoge {
  public class PanelItemEditDlg : CplForm {
    private System.ComponentModel.IContainer components;
    CplLabelTextBox label_tb;
    cplTextBox order_tb; Label order_lbl;
    CplLabelEditButton label_edit_btn;
    CplCountryComboBox country_cb; Label bez_lbl; cplTextBox name_tb; Label name_lbl;
    Button save_btn; Button rem_btn; Button add_btn;
    CplComboBox nam_lst_cb; CplLabelTextBox short_tb; Label short_lbl; GroupBox gb1;
    private ToolTip toolTip1;
    // The names the combo lists, in its order.
    string[] nam_cb_lst = new string[] { };
    
    
    public PanelItemEditDlg() {
      // This call is required by the designer.
      InitializeComponent();
      
      // Add any constructor code after InitializeComponent call
      m_isInitialized = true;
    }

    /// <summary>
    /// Runs setup in order: title, help topic, resource texts and edit flags, then fills the
    /// controls from config.
    /// </summary>
    public override void DlgInit() {
      //** Erstellung ***********

      // Name und Titel setzen
      setFormText("PELDETRO_DCL_DRAW_093", "EDIT");

      // Hilfe für diesen Dialog //
      m_helpTopic = m_helpTopic == null || m_helpTopic.Length == 0 ? "" : m_helpTopic;

      // Bezeichnung für Model
      m_bez = "PANEL_ITEM_EDIT";

      // Resourcedatei
      setRscMAP();

      // Eingabefelder konfigurieren
      cplEditProp prop = new cplEditProp();
      // The same string-type property with flag 0 goes to all four text fields.
      prop.type = cplTextBox.type.kString;
      prop.flag = 0;
      name_tb.setEditFlags(prop);
      label_tb.setEditFlags(prop);
      order_tb.setEditFlags(prop);
      short_tb.setEditFlags(prop);

      //** Aktion ***********
      peldetro_panel_item_defaults();
    }

    /// <summary>
    /// Setzen der RSC Felder
    /// </summary>
    private void setRscMAP() {
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
      RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "PELDETRO_DCL_DRAW_094", "Bearbeiten"));
      RSC_MAP.Add(new CtrlResourceItem(name_lbl.Name, "PELDETRO_DCL_DRAW_095", "Name"));
      RSC_MAP.Add(new CtrlResourceItem(bez_lbl.Name, "PELDETRO_DCL_DRAW_096", "Bezeichnung"));
      RSC_MAP.Add(new CtrlResourceItem(order_lbl.Name, "PELDETRO_DCL_DRAW_097", "Artikel"));
      RSC_MAP.Add(new CtrlResourceItem(short_lbl.Name, "PELDETRO_DCL_DRAW_098", "Kurz"));
      RSC_MAP.Add(new CtrlResourceItem(save_btn.Name, "PELDETRO_DCL_DRAW_100", "Einstellungen speichern"));

      // Resourcedateitexte setzen
      upd("RSC", Controls);
    }

    private void save_btn_Click(object sender, EventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("save");
    }

    /// <summary>
    /// Like the other Validating handlers, this never sets e.Cancel, so focus always leaves the
    /// field whatever the action does.
    /// </summary>
    void label_tb_Validating(object sender, CancelEventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("label");
    }

    void order_tb_Validating(object sender, CancelEventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("order");
    }

    private void add_btn_Click(object sender, EventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("add");
    }

    private void rem_btn_Click(object sender, EventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("rem");
    }

    private void label_edit_btn_Click(object sender, EventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("label_edit");
    }

    private void nam_lst_cb_SelectedIndexChanged(object sender, EventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("nam_lst");
    }

    private void country_cb_SelectedIndexChanged(object sender, EventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("country");
    }

    private void name_tb_Validating(object sender, CancelEventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("name");
    }

    private void short_tb_Validating(object sender, CancelEventArgs e) {
      //** Aktion ***********
      peldetro_panel_item_action("short");
    }

    /// <summary>
    /// Dispatches one UI action by key. State lives only in config, never in fields, except
    /// nam_cb_lst, so each call first rebuilds the type, sorted names, current name and its
    /// LABEL/ORDER/SHORT values, and the country.
    /// </summary>
    private void peldetro_panel_item_action(
      string key) {
      //---

      // Vorbedingung
      if (m_defaults_is_running) {
        return;
      }

      //*** PANEL ITEM EDIT

      // Artikeltyp laden
      string typ = "";
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "TYPE" }, ref typ);

      // Einträge desTypen laden
      DataItem nam_dir = Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ });
      object[] nam_lst = new object[] { };
      // A type with no config entry gives an empty name list.
      if (nam_dir != null) {
        nam_dir.getKeyList(ref nam_lst);
      }

      // Namen sortieren
      Array.Sort(nam_lst);

      // aktuellen Namen laden ungültiger nam wird verworfen
      string nam_cur = "";
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref nam_cur);
      // An unknown stored name falls back to the first sorted name, or "" if there is none.
      // Example: keys {"B","A"} sort to {"A","B"}, and a stored "X" becomes "A".
      nam_cur = CplArray.Contains(nam_lst, (object)nam_cur) ? nam_cur : nam_lst.Length > 0 ? (string)nam_lst[0] : "";

      // aktuellen Artikel
      string lbl_cur = "";
      Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur, "LABEL" }, ref lbl_cur);
      // aktuelle Artikelnummer
      string ord_cur = "";
      Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur, "ORDER" }, ref ord_cur);
      // ggf. Kurzwert des aktuellen Eintrags
      string srt_cur = "";
      Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur, "SHORT" }, ref srt_cur);

      // aktuelles Land
      string cnt_cur = "";
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "COUNTRY" }, ref cnt_cur);

      // Auswahlliste //
      if (key == "nam_lst") {
        // The index must be mapped through nam_cb_lst, not nam_lst, because the combo lists only
        // names that have a LABEL key. Example: names {"A","B","C"} where B has no LABEL give
        // combo entries {A,C}, and index 1 gives "C".
        int nam_idx = nam_lst_cb.SelectedIndex;
        // The combo index maps to the names the combo was filled with.
        string nam_nxt = nam_idx == -1 ? "" : nam_cb_lst[nam_idx];
        // With no selection the stored name is left as it is, and the fields are refreshed anyway.
        if (nam_nxt.Length > 0) {
          Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, nam_nxt);
        }
        peldetro_panel_item_defaults();
      }
      // <<< Namen eintragen
      else if (key == "add") {
        // aktuelle Feldinhalte
        string nam_nxt = name_tb.Text;

        // vorhandene Namen in Großbuchstaben wandeln
        string[] upp_lst = new string[] { };
        // Builds an upper-case copy with the same indexes as nam_lst, so a match can be mapped
        // back to the stored spelling.
        foreach (string nam_str in nam_lst) {
          upp_lst = CplArray.Append(upp_lst, nam_str.ToUpper());
        }

        // Groß/Kleinschreibung des Namens übernehmen
        if (CplArray.Contains(upp_lst, nam_nxt.ToUpper())) {
          int nam_idx = Array.IndexOf(upp_lst, nam_nxt.ToUpper());

          if (nam_idx != -1) {
            nam_nxt = (string)nam_lst[nam_idx];
          }

          // Artikelliste aktualiseren //
          Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, nam_nxt);
          peldetro_panel_item_defaults();
        }
        // Neuer Name wird hinzugefügt //
        else {
          // Einträge löschen //
          Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_nxt, "LABEL" }, "");
          Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_nxt, "ORDER" }, "");
          if (srt_cur.Length > 0) {
            Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_nxt, "SHORT" }, "");
          }
          // Name ist immer aktuell setzen //
          Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, nam_nxt);

          // Felder aktualisieren //
          peldetro_panel_item_defaults();
        }
      }
      // >>> Namen löschen
      else if (key == "rem") {
        // Chooses the entry to show after removal: the next name, or else the previous one, or
        // else "". Example: in {A,B,C}, removing B gives C, removing C gives B, and removing A
        // from {A} gives "".
        string nam_nxt = "";
        int nam_idx = Array.IndexOf(nam_lst, nam_cur);

        if (nam_idx != -1 && nam_idx != nam_lst.Length - 1) {
          nam_nxt = (string)nam_lst[nam_idx + 1];
        }
        else if (nam_idx == 0) {
          nam_nxt = "";
        }
        else if (nam_idx > 0) {

          nam_nxt = (string)nam_lst[nam_idx - 1];
        }

        // aktuellen Artikel ersetzen
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, nam_nxt);

        // Eintrag des aktuellen Names löschen
        Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur }, null);


        // Standards setzen //
        peldetro_panel_item_defaults();
      }
      // Name //
      else if (key == "name") {
        // Trims and removes every "*", because names starting with "*" are treated specially in
        // peldetro_panel_item_defaults. The result only goes back into the box, and the refresh
        // then re-evaluates add_btn.
        string nam_nxt = name_tb.Text.Trim();
        nam_nxt = nam_nxt.Replace("*", "");
        name_tb.Text = nam_nxt;

        // Standards setzen //
        peldetro_panel_item_defaults();
      }
      // Land ausgewählt //
      else if (key == "country") {
        // Stores the code for the selected row. The refresh then shows label and short values for
        // that country.
        string cnt_nxt = country_cb.getCountryCode(country_cb.SelectedIndex);
        Main.cfgSet(new object[] { "*PANEL_EDIT*", "COUNTRY" }, cnt_nxt);

        // Standards setzen //
        peldetro_panel_item_defaults();
      }
      // Label Übersetzung //
      else if (key == "label_edit") {
        // An empty return leaves the label and the fields untouched.
        string label = label_edit_btn.Clicked(lbl_cur, cnt_cur);
        if (label.Length > 0) {
          Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur, "LABEL" }, label);

          // Standards setzen //
          peldetro_panel_item_defaults();
        }

      }
      // Label ist gültig wenn //
      else if (key == "label") {
        // Whatever Validate leaves in lbl_cur for this country is stored. This branch doesn't
        // refresh, so the combo text keeps the old label until the next refresh.
        label_tb.Validate(ref lbl_cur, cnt_cur);
        Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur, "LABEL" }, lbl_cur);
      }
      // ORDER ist gültig wenn //
      else if (key == "order") {
        // The trimmed order number is shown and stored as is, with no refresh.
        string order = order_tb.Text.Trim();
        order_tb.Text = order;
        Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur, "ORDER" }, order);
      }
      // SHORT ist gültig wenn //
      else if (key == "short") {
        short_tb.Validate(ref srt_cur, cnt_cur);
        Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_cur, "SHORT" }, srt_cur);
      }
      // Mit OK bestätigt //
      else if (key == "save") {
        // Writes only the current type's subtree to the data file.
        peldetro_panel_item_save(typ);
      }
    }

    /// <summary>
    /// Refills every control from config. The flag is set for the whole method so that the
    /// SelectedIndexChanged and Validating events it causes are ignored.
    /// </summary>
    private void peldetro_panel_item_defaults() {
      m_defaults_is_running = true;

      // Artikeltyp
      string typ = "";
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "TYPE" }, ref typ);

      // Einträge desTypen laden
      DataItem art_dir = Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ });
      object[] art_lst = new object[] { };
      if (art_dir != null) {
        art_dir.getKeyList(ref art_lst);
      }

      // Artikel sortieren
      Array.Sort(art_lst);

      // aktuellen Artikel laden ungültiges art wird verworfen
      string art_cur = "";
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref art_cur);
      art_cur = CplArray.Contains(art_lst, (object)art_cur) ? art_cur : art_lst.Length > 0 ? (string)art_lst[0] : "";

      // aktuelles Land
      string cnt_cur = "";
      // cfgGet returns false when the dialog has no country yet, and then the "_COUNTRY" setting
      // is used.
      if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "COUNTRY" }, ref cnt_cur)) {
        Main.cfgGet("_COUNTRY", ref cnt_cur);
      }

      // aktuelle Artikeldaten
      string lbl_cur = "";
      Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, art_cur, "LABEL" }, ref lbl_cur);
      string ord_cur = "";
      Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, art_cur, "ORDER" }, ref ord_cur);

      // ggf. aktuellen Kurzwert
      string srt_cur = "";
      // SHORT is enabled when the key exists, even if its value is empty.
      bool srt_enabled = Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, art_cur, "SHORT" }, ref srt_cur);

      // Referenzen des aktuellen Eintrags //
      Ename[] ent_lst = peldetro_panel_item_ref(typ, art_cur);

      // Writes the resolved country back so that later actions read the same value.
      Main.cfgSet(new object[] { "*PANEL_EDIT*", "COUNTRY" }, cnt_cur);
      //statuszeile ändern
      DataItem name_dir = peldetro_panel_item_lst();
      string ename = "";
      // The title comes from the type's display name, and a type not in the list gives "".
      name_dir.get(typ, ref ename);
      setFormText("", ename);

      // Ländername
      country_cb.selectCountry(cnt_cur);

      // Namensfelder
      nam_lst_cb.Items.Clear();
      nam_cb_lst = new string[] { };
      // Lists only names with a LABEL key, showing each as name plus label. Names starting with
      // "*" are shown as just "*".
      foreach (string nam_str in art_lst) {
        string art = "";
        if (Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ, nam_str, "LABEL" }, ref art)) {
          string nam = nam_str.StartsWith("*") ? "*" : nam_str;
          string lbl = Main.dLabel(art, null);
          nam_lst_cb.Items.Add(nam + "   " + lbl);
          nam_cb_lst = CplArray.Append(nam_cb_lst, nam_str);
        }
      }
      // If the current name has no LABEL it is not listed, so the cleared combo stays unselected.
      int nam_idx = Array.IndexOf(nam_cb_lst, art_cur);
      if (nam_idx != -1 && nam_lst_cb.Items.Count > nam_idx) {
        nam_lst_cb.SelectedIndex = nam_idx;
      }

      // Artikelfelder
      label_tb.Text = lbl_cur.Length > 0 ? Main.dLabel(lbl_cur, cnt_cur) : "";
      order_tb.Text = ord_cur;
      // Without a SHORT key the field is emptied and locked, so it can't create one.
      if (srt_enabled) {
        short_tb.Text = Main.dLabel(srt_cur, cnt_cur);
        short_tb.Enabled = true;
      }
      else {
        short_tb.Text = "";
        short_tb.Enabled = false;
      }

      // Buttons
      rem_btn.Enabled = ent_lst.Length == 0 && !art_cur.StartsWith("*");
      label_tb.Enabled = !art_cur.StartsWith("*");
      label_edit_btn.Enabled = !art_cur.StartsWith("*");

      // Adding is possible only when the name box has non-blank text.
      add_btn.Enabled = (name_tb.Text.Trim() == "" ? false : true);

      m_defaults_is_running = false;
    }//eom 

    /// <summary>
    /// Opens the dialog for one type. Returns true only when m_ret ends as 1, and writes back the
    /// value read beforehand when it ends as 0.
    /// </summary>
    public static bool ath_panel_item_edit(
      string typ) {
      //---

      // Artikel ext konfig für undo sichern
      DataItem typ_dir = Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ });

      // <<< sequenz starten

      // Artikeltyp für den Dialog setzen
      Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "TYPE" }, typ);

      // Dialog
      PanelItemEditDlg dlg = new PanelItemEditDlg();
      bool is_glpk = false;
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "IS_GLPK" }, ref is_glpk);
      dlg.m_helpTopic = is_glpk ? "~_glpk" : "~_panel_edit";
      // m_ret is preset to 5 before showing. Only 0 triggers the restore, and only 1 gives true.
      dlg.m_ret = 5;
      dlg.ShowDialog();

      // >>> sequenz abbrechen
      if (dlg.m_ret == 0) {
        // Writes the earlier value back to the same config path.
        Main.cfgSet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", typ }, typ_dir);
      }

      // empfehlung
      return dlg.m_ret == 1;
    }//eom 

    /// <summary>
    /// Finds panels that use the entry name for this type. It opens every "PELDETRO_PANEL" object
    /// except the one in "*PANEL_EDIT*"/"OBJ" and checks each "SN" instance's type key against
    /// name.
    /// </summary>
    private Ename[] peldetro_panel_item_ref(
      string typ,
      string name) {
      //---

      // Panels
      // Filter
      Ename pan_fil = new Ename();
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "OBJ" }, ref pan_fil);

      // Panels laden
      Ename[] pan_lst = Main.objDictDir("PELDETRO_PANEL");
      pan_lst = CplArray.Remove(pan_lst, pan_fil);

      // Referenzen ermitteln
      Ename[] ref_lst = new Ename[] { };

      // durchsuce panels //
      foreach (Ename pan in pan_lst) {
        DtaFilePointer fp = DtaFilePointer.open(DtaType.kDex, DtaFilePointer.kReadWrite, pan, null);

        // durchsuche SN //
        object[] inst_lst = new object[] { };
        fp.dir("SN", ref inst_lst);
        // The instance keys are cast to int, so the "SN" directory is expected to hold integer
        // keys.
        foreach (int inst in inst_lst) {
          // typs //
          string[] add_lst = new string[] { };
          // A coating is referenced through two keys, COAT_W and COAT_R, and every other type
          // through its own key.
          if ("COAT" == typ) {
            add_lst = CplArray.Append(add_lst, "COAT_W");
            add_lst = CplArray.Append(add_lst, "COAT_R");
          }
          else {
            add_lst = CplArray.Append(add_lst, typ);
          }

          // add_lst //
          foreach (string add_str in add_lst) {
            // einträge
            string nam_cur = "";
            if (fp.get(new object[] { "SN", inst, add_str }, ref nam_cur)) {
              if (nam_cur == name) {
                ref_lst = cpl.lst_cons_uniq(pan, ref_lst);
              }
            }
          }
        }

        // Objekt schliessen //
        DtaFilePointer.close(ref fp);
      }
      return ref_lst;
    }//eom


    /// <summary>
    /// Maps the four type keys to localized display names, used for the title and the save message.
    /// </summary>
    private DataItem peldetro_panel_item_lst() {
      //---

      DataItem dir = new DataItem();

      dir.set("FILL", Main.msgGet("PANE38", "Fuellungen SZR"));
      dir.set("EDGE", Main.msgGet("PANE39", "Kantenbearbeitungen"));
      dir.set("COAT", Main.msgGet("PANE40", "Beschichtungen"));
      dir.set("RESIN", Main.msgGet("PANE41", "Verbundschichten"));

      return dir;
    }//eom


    /// <summary>
    /// Merges this type's config subtree into peldetro_obj_prop.dex and writes the file. Other
    /// types already in the file are kept.
    /// </summary>
    private bool peldetro_panel_item_save(
      string item) {
      //---

      // dynamische //
      string bew_lst = "";
      Main.cpl_file_find("peldetro_obj_prop.dex", ref bew_lst);
      DataItem obj_lst = new DataItem();
      // Reads the existing file only if it was found. A null read result is replaced by an empty
      // item.
      if (bew_lst.Length > 0) {
        obj_lst = Main.d_bread(null, bew_lst);
      }
      if (obj_lst == null) {
        obj_lst = new DataItem();
      }
      // If no file was found, the path is built from the registry "DataLocal" value and the file
      // is created there by the write.
      if (bew_lst.Length == 0) {
        bew_lst = Main.regRead("PELDETRO", "DataLocal") + "peldetro_obj_prop.dex";
      }

      DataItem panel_typ_conf = Main.cfgGet(new object[] { "*PELDETRO_OBJ_PROP*", "*PELDETRO_PANEL*", item });
      // Without config for the type, the file is written back unchanged.
      if (panel_typ_conf != null) {
        obj_lst.set(new object[] { "*PELDETRO_PANEL*", item }, panel_typ_conf);
      }

      Main.d_bwrite(null, bew_lst, obj_lst);


      // Bezeichnungen der Artikeltypen
      DataItem bew_dir = peldetro_panel_item_lst();

      // Meldung //
      string msg_str = "";
      if (bew_dir != null) {
        // The type's display name heads the success message, and an unknown type leaves it empty.
        bew_dir.get(item, ref msg_str);
      }

      // Erfolgsmeldung
      msg_str = msg_str + "\n" + Main.msgGet("PANE42", "Einstellungen gespeichert");
      MessageBox.Show(msg_str, Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

      // Meldung
      if (this.DialogResult != DialogResult.OK) {
        return false;
      }
      return true;
    }//eom

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      // Only managed components are released, and only when disposing is true.
      if( disposing ) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelItemEditDlg));
      this.label_tb = new CplLabelTextBox();
      this.order_tb = new cplTextBox();
      this.order_lbl = new System.Windows.Forms.Label();
      this.label_edit_btn = new CplLabelEditButton();
      this.country_cb = new CplCountryComboBox();
      this.bez_lbl = new System.Windows.Forms.Label();
      this.name_tb = new cplTextBox();
      this.name_lbl = new System.Windows.Forms.Label();
      this.save_btn = new System.Windows.Forms.Button();
      this.rem_btn = new System.Windows.Forms.Button();
      this.add_btn = new System.Windows.Forms.Button();
      this.nam_lst_cb = new CplComboBox();
      this.short_tb = new CplLabelTextBox();
      this.short_lbl = new System.Windows.Forms.Label();
      this.gb1 = new System.Windows.Forms.GroupBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.panel4.SuspendLayout();
      this.gb1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(93, 225);
      this.panel4.TabIndex = 0;
      // 
      // label_tb
      // 
      this.label_tb.Location = new System.Drawing.Point(106, 98);
      this.label_tb.Name = "label_tb";
      this.label_tb.Size = new System.Drawing.Size(184, 20);
      this.label_tb.TabIndex = 8;
      this.label_tb.Validating += new System.ComponentModel.CancelEventHandler(this.label_tb_Validating);
      // 
      // order_tb
      // 
      this.order_tb.Location = new System.Drawing.Point(106, 124);
      this.order_tb.Name = "order_tb";
      this.order_tb.Size = new System.Drawing.Size(184, 20);
      this.order_tb.TabIndex = 10;
      this.order_tb.Validating += new System.ComponentModel.CancelEventHandler(this.order_tb_Validating);
      // 
      // order_lbl
      // 
      this.order_lbl.AutoSize = true;
      this.order_lbl.Location = new System.Drawing.Point(6, 127);
      this.order_lbl.Name = "order_lbl";
      this.order_lbl.Size = new System.Drawing.Size(36, 13);
      this.order_lbl.TabIndex = 9;
      this.order_lbl.Tag = "";
      this.order_lbl.Text = "Artikel";
      // 
      // label_edit_btn
      // 
      this.label_edit_btn.Location = new System.Drawing.Point(254, 68);
      this.label_edit_btn.Name = "label_edit_btn";
      this.label_edit_btn.Size = new System.Drawing.Size(40, 23);
      this.label_edit_btn.TabIndex = 7;
      this.label_edit_btn.Tag = "";
      this.label_edit_btn.Text = "...";
      this.label_edit_btn.UseVisualStyleBackColor = true;
      this.label_edit_btn.Click += new System.EventHandler(this.label_edit_btn_Click);
      // 
      // country_cb
      // 
      this.country_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.country_cb.FormattingEnabled = true;
      this.country_cb.Location = new System.Drawing.Point(106, 69);
      this.country_cb.Name = "country_cb";
      this.country_cb.Size = new System.Drawing.Size(142, 21);
      this.country_cb.TabIndex = 6;
      this.country_cb.Tag = "";
      this.country_cb.SelectedIndexChanged += new System.EventHandler(this.country_cb_SelectedIndexChanged);
      // 
      // bez_lbl
      // 
      this.bez_lbl.AutoSize = true;
      this.bez_lbl.Location = new System.Drawing.Point(6, 71);
      this.bez_lbl.Name = "bez_lbl";
      this.bez_lbl.Size = new System.Drawing.Size(69, 13);
      this.bez_lbl.TabIndex = 5;
      this.bez_lbl.Tag = "";
      this.bez_lbl.Text = "Bezeichnung";
      // 
      // name_tb
      // 
      this.name_tb.Location = new System.Drawing.Point(302, 26);
      this.name_tb.Name = "name_tb";
      this.name_tb.Size = new System.Drawing.Size(95, 20);
      this.name_tb.TabIndex = 4;
      this.name_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name_tb_Validating);
      // 
      // name_lbl
      // 
      this.name_lbl.AutoSize = true;
      this.name_lbl.Location = new System.Drawing.Point(6, 29);
      this.name_lbl.Name = "name_lbl";
      this.name_lbl.Size = new System.Drawing.Size(35, 13);
      this.name_lbl.TabIndex = 0;
      this.name_lbl.Tag = "";
      this.name_lbl.Text = "Name";
      // 
      // save_btn
      // 
      this.save_btn.Location = new System.Drawing.Point(129, 196);
      this.save_btn.Name = "save_btn";
      this.save_btn.Size = new System.Drawing.Size(160, 23);
      this.save_btn.TabIndex = 2;
      this.save_btn.Text = "Einstellungen speichern";
      this.save_btn.UseVisualStyleBackColor = true;
      this.save_btn.Click += new System.EventHandler(this.save_btn_Click);
      // 
      // rem_btn
      // 
      this.rem_btn.Location = new System.Drawing.Point(254, 39);
      this.rem_btn.Name = "rem_btn";
      this.rem_btn.Size = new System.Drawing.Size(40, 23);
      this.rem_btn.TabIndex = 3;
      this.rem_btn.Text = ">";
      this.rem_btn.UseVisualStyleBackColor = true;
      this.rem_btn.Click += new System.EventHandler(this.rem_btn_Click);
      // 
      // add_btn
      // 
      this.add_btn.Location = new System.Drawing.Point(254, 10);
      this.add_btn.Name = "add_btn";
      this.add_btn.Size = new System.Drawing.Size(40, 23);
      this.add_btn.TabIndex = 2;
      this.add_btn.Text = "<";
      this.add_btn.UseVisualStyleBackColor = true;
      this.add_btn.Click += new System.EventHandler(this.add_btn_Click);
      // 
      // nam_lst_cb
      // 
      this.nam_lst_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.nam_lst_cb.FormattingEnabled = true;
      this.nam_lst_cb.Location = new System.Drawing.Point(106, 25);
      this.nam_lst_cb.Name = "nam_lst_cb";
      this.nam_lst_cb.Size = new System.Drawing.Size(142, 21);
      this.nam_lst_cb.TabIndex = 1;
      this.nam_lst_cb.Tag = "";
      this.nam_lst_cb.SelectedIndexChanged += new System.EventHandler(this.nam_lst_cb_SelectedIndexChanged);
      // 
      // short_tb
      // 
      this.short_tb.Location = new System.Drawing.Point(106, 150);
      this.short_tb.Name = "short_tb";
      this.short_tb.Size = new System.Drawing.Size(184, 20);
      this.short_tb.TabIndex = 12;
      this.short_tb.Validating += new System.ComponentModel.CancelEventHandler(this.short_tb_Validating);
      // 
      // short_lbl
      // 
      this.short_lbl.AutoSize = true;
      this.short_lbl.Location = new System.Drawing.Point(6, 153);
      this.short_lbl.Name = "short_lbl";
      this.short_lbl.Size = new System.Drawing.Size(28, 13);
      this.short_lbl.TabIndex = 11;
      this.short_lbl.Tag = "";
      this.short_lbl.Text = "Kurz";
      // 
      // gb1
      // 
      this.gb1.Controls.Add(this.name_lbl);
      this.gb1.Controls.Add(this.short_tb);
      this.gb1.Controls.Add(this.name_tb);
      this.gb1.Controls.Add(this.short_lbl);
      this.gb1.Controls.Add(this.bez_lbl);
      this.gb1.Controls.Add(this.country_cb);
      this.gb1.Controls.Add(this.nam_lst_cb);
      this.gb1.Controls.Add(this.label_edit_btn);
      this.gb1.Controls.Add(this.rem_btn);
      this.gb1.Controls.Add(this.order_lbl);
      this.gb1.Controls.Add(this.add_btn);
      this.gb1.Controls.Add(this.order_tb);
      this.gb1.Controls.Add(this.label_tb);
      this.gb1.Location = new System.Drawing.Point(12, 12);
      this.gb1.Name = "gb1";
      this.gb1.Size = new System.Drawing.Size(404, 178);
      this.gb1.TabIndex = 1;
      this.gb1.TabStop = false;
      this.gb1.Text = "Bearbeiten";
      // 
      // PanelItemEditDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(424, 257);
      this.Controls.Add(this.gb1);
      this.Controls.Add(this.save_btn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "PanelItemEditDlg";
      this.Text = "EDIT";
      this.Controls.SetChildIndex(this.save_btn, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.gb1, 0);
      this.panel4.ResumeLayout(false);
      this.gb1.ResumeLayout(false);
      this.gb1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    
  }//eoc
}//eon
