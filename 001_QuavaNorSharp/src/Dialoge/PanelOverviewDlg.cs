/*
 * Dialog for choosing an overview drawing template from the data-group folder, picking its
 * dimension, visible and hidden layers, and setting an output prefix and folder, all kept under
 * the "*PANEL_OVERVIEW*" config section. The constructor fills the template list from files
 * matching a pattern and restores saved values. Selecting a template reloads the three layer lists
 * from that template, preselects saved or default layers and enables OK, and OK writes every
 * setting back. Template names are shown without folder and "ath_overview_" prefix and are rebuilt
 * by putting both back in front of the shown text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp;

namespace QuavaNorSharp.Dialoge
{
  public class PanelOverviewDlg: Basics.CplForm
  {
    private System.ComponentModel.IContainer components = null;
    //------------------------------------------------------------------------------
    // Controls
    //------------------------------------------------------------------------------
    Controls.CplScrollLabel lbl_dwt_path;  // DWT - nur Anzeige
    /// <summary>
    /// Holds template names with the data-group folder and the "ath_overview_" prefix removed, so
    /// they must be rebuilt before use as paths.
    /// </summary>
    ComboBox cb_dwt_overview;              // Auswahl des Prototypens
    GroupBox gb13;                // Pfad
    Controls.cplTextBox tb_prefix;                // tb_path Prefix to Name
    Button btn_path_get;                  // Button Pfad holen
    Label lbl_prefix;                     // Label Präfix
    Controls.CplScrollLabel lbl_path;      // tb_path

    GroupBox gb10;                    // Prototyp   
    GroupBox gb11;                // Layer
    ComboBox cb_hidden_layer;       // Hidden Layer
    ComboBox cb_visible_layer;                 // Layer für Rahmen
    ComboBox cb_dim_layer;                      // Layer für Bemaßung
    /// <summary>
    /// The three scroll labels only caption the layer combos; their Name values key the resource
    /// map entries.
    /// </summary>
    private Controls.CplScrollLabel cplScrollLabel3;
    private Controls.CplScrollLabel cplScrollLabel2;
    private Controls.CplScrollLabel cplScrollLabel1;

    public PanelOverviewDlg()
    {
      InitializeComponent();
      ath_panel_overview_drawing_defaults();
      // Set only after the defaults are loaded, so it is still false while the template selection
      // made during loading fires its event.
      m_isInitialized = true;
    }
    /// <summary>
    /// Sets the localised title, help topic and name, then registers the control captions for
    /// localisation.
    /// </summary>
    public override void DlgInit()
    {
      setFormText ("ATH_PANEL_OVERVIEW_0011", "Auszug Füllung");
      m_helpTopic = "~_PANEL_OVERVIEW";
      m_bez       = "PANEL_OVERVIEW";
      setRscMAP ();
    }
    //---------------------------------------------------------------------------
    void setRscMAP ()
    {
      RSC_MAP.Add (new CtrlResourceItem (gb10.Name, "ATH_PANEL_OVERVIEW_0004", "Prototyp"));
      RSC_MAP.Add (new CtrlResourceItem (gb13.Name, "ATH_PANEL_OVERVIEW_0005", "Speichern"));
      RSC_MAP.Add (new CtrlResourceItem (lbl_prefix.Name, "ATH_PANEL_OVERVIEW_0006", "Präfix"));
      RSC_MAP.Add (new CtrlResourceItem (gb11.Name, "ATH_PANEL_OVERVIEW_0007", "Layer"));
      RSC_MAP.Add(new CtrlResourceItem(cplScrollLabel1.Name, "ATH_PANEL_OVERVIEW_0008", "Bemaßung"));
      RSC_MAP.Add(new CtrlResourceItem(cplScrollLabel2.Name, "ATH_PANEL_OVERVIEW_0009", "größte Schicht"));
      RSC_MAP.Add(new CtrlResourceItem(cplScrollLabel3.Name, "ATH_PANEL_OVERVIEW_0010", "kleinste Schicht"));
      // Called once every caption has been added to the map, so all of them are handled in one
      // pass.
      upd ("RSC", this.Controls);
    }
    //==============================================================================
    void ath_panel_overview_drawing_defaults()
    {
      // Drlockliste einlesen
      //---------------------
      string dg = Cpl_Net.Main.regRead("ATH", "DataGroup");
      // The folder is shown as is; the same value is stripped from each file name below.
      lbl_dwt_path.Text = dg;
      string[] names = new string[0];
      // Searches the data-group folder for files whose names start with "ATH_Overview" and end in
      // ".dwt".
      string bez = Cpl_Net.Main.regRead("ATH", "DataGroup") +  "ATH_Overview*.dwt";  // Pfad + Name
      // The list is cleared only when the search succeeds; the loop then runs over whatever names
      // it returned, none if the array stays empty.
      if (Cpl_Net.Main.fileDir(ref names, bez, 1))                    // Dateinamen an names[] übergeben
        cb_dwt_overview.Items.Clear();

      foreach (string purname in names)
      {
        // zunächst noch das Pfad entfernen:
        string purname_without_path = purname;
        // Example: with folder "C:\Group\" the entry "C:\Group\ATH_Overview_Door.dwt" becomes
        // "ATH_Overview_Door.dwt" here and "Door.dwt" after the prefix step.
        if (purname.Contains(dg))
          purname_without_path = purname_without_path.Replace(dg, "");

        // "ath_overview_" kürzen:
        if (purname.ToLower().Contains("ath_overview"))
        {
          // Replace is case-sensitive, so only these exact spellings are removed; another mix of
          // case passes the lowercase test but stays in the shown name.
          purname_without_path = purname_without_path.Replace("ath_overview_", "");
          purname_without_path = purname_without_path.Replace("ATH_OVERVIEW_", "");
          purname_without_path = purname_without_path.Replace("ATH_Overview_", "");
          purname_without_path = purname_without_path.Replace("ATH_OVERVIEW_", "");
        }

        cb_dwt_overview.Items.Add(purname_without_path);    // hinzufügen     
      }
      //  Layerliste einlesen
      //---------------------
      cb_dim_layer.Items.Clear();
      cb_visible_layer.Items.Clear();
      cb_hidden_layer.Items.Clear();
      // Parameter ggf holen:
      string path = ""; Cpl_Net.Main.cfgGet(new object[] { "*PANEL_OVERVIEW*", "OUTPUTPATH" }, ref path);   // aktuellen Wert holen
      // Shown only; the folder can be changed just through the browse button.
      lbl_path.Text = path;

      string prefix = "";Cpl_Net.Main.cfgGet(new object[] { "*PANEL_OVERVIEW*", "OUTPUT" }, ref prefix);
      // An empty saved prefix keeps the text box's existing content.
      if (prefix.Length > 0)
        tb_prefix.Text = prefix;

      string prototyp = ""; Cpl_Net.Main.cfgGet(new object[] { "*PANEL_OVERVIEW*", "PROTOTYP" }, ref prototyp);
      if (prototyp.Length > 0)
      {
        // zunächst noch das Pfad entfernen:
        string prototyp_without_path = prototyp;
        // The saved template is a full path, so it is shortened the same way as the list entries
        // to find its match.
        if (prototyp.Contains(dg))
          prototyp_without_path = prototyp_without_path.Replace(dg, "");

        // "ath_overview_" kürzen:
        if (prototyp.ToLower().Contains("ath_overview"))
        {
          prototyp_without_path = prototyp_without_path.Replace("ath_overview_", "");
          prototyp_without_path = prototyp_without_path.Replace("ATH_OVERVIEW_", "");
          prototyp_without_path = prototyp_without_path.Replace("ATH_Overview_", "");
          prototyp_without_path = prototyp_without_path.Replace("ATH_OVERVIEW_", "");
        }

        // If the shortened name is in the list, the selection changes and its handler fills the
        // layer lists and enables OK; if not, nothing is selected.
        cb_dwt_overview.SelectedItem = prototyp_without_path;
      }
      else
        btn_OK.Enabled = false;                     // es gibt keinen Prototyp !!!
    }
    //==============================================================================
    private void Cb_dwt_overview_SelectedIndexChanged(object sender, EventArgs e)
    {
      string prototyp = "";
      int index = cb_dwt_overview.SelectedIndex;
      // Rebuilds the full path from the shown name, e.g. "Door.dwt" gives
      // "C:\Group\ath_overview_Door.dwt", and saves it at once.
      prototyp = Cpl_Net.Main.regRead("ATH", "DataGroup") + "ath_overview_" + cb_dwt_overview.Text;

      Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "PROTOTYP" }, prototyp);

      // Layer
      //----------
      bool ohnenochtwas = false;
      // Its result is used below as the preselected dimension layer.
      string dimlayer = Cpl_Net.Main.dimLayer(false,ohnenochtwas);
      cb_dim_layer.Items.Clear(); cb_visible_layer.Items.Clear(); cb_hidden_layer.Items.Clear();
      LayerProp[] lp = null; // zum Nachführen der Listen  
      // If the template's layers cannot be read, all three lists stay empty.
      if (Cpl_Net.Main.layerGet(prototyp, ref lp))
      {
        // -1  aktuelle Datei   -2 Materiallayer - Vordefinierte Layer vorab:
        cb_visible_layer.Items.Add(Cpl_Net.Main.msgGet("ATH_PANEL_OVERVIEW_0001", "aktueller Layer Prototyp"));
        // These two entries take indices 0 and 1, which the marker handling here and in the OK
        // handler depends on; anything added before them shifts that mapping.
        cb_visible_layer.Items.Add(Cpl_Net.Main.msgGet("ATH_PANEL_OVERVIEW_0002", "Materiallayer"));


        // Import der Layer --------------------------------------------------------- 
        // Dim-Layer:
        for (int ii = 0; ii < lp.Length; ii++)
        {

          // doppelte Einträge klemmen:
          if (cb_dim_layer.FindStringExact(lp[ii].name()) < 0)
          {
            // Checking only the dimension list keeps all three free of duplicates, because each
            // name goes into all three together.
            cb_dim_layer.Items.Add(lp[ii].name());

            cb_visible_layer.Items.Add(lp[ii].name());
           
            cb_hidden_layer.Items.Add(lp[ii].name());

          }

        }

        // Vorbelegen des Dimensionierungslayers mit Inventor:
        // ----------------------------------------------------
        cb_dim_layer.SelectedItem = dimlayer;

        // Hidden layer
        //-------------
        string opt = "";
        Cpl_Net.Main.cfgGet(new object[] { "*PANEL_OVERVIEW*", "HIDDENLAYER" }, ref opt);
        if (opt.Length > 0)                                          // Wert aus der Cfg-Datei
        {
          // A saved name missing from this template leaves no selection, which the fallback below
          // turns into the first entry.
          cb_hidden_layer.SelectedItem = opt;                       // Den Layer hier auswählen
        }
        else
          cb_hidden_layer.SelectedItem = "ATH 3-1";        // hier bin ich vorbelegt


        // Visible Layer
        //--------------
        string visiopt = "";
        Cpl_Net.Main.cfgGet(new object[] { "*PANEL_OVERVIEW*", "VISIBLELAYER" }, ref visiopt);
        if (visiopt.Length > 0)                             // Wert aus der Cfg-Datei
        {
          // The markers map back to the fixed entries that the OK handler saved them for.
          if (visiopt == "@@@@0")                                     // Spezialeinträge
            cb_visible_layer.SelectedIndex = 0;
          else if (visiopt == "@@@@1")
            cb_visible_layer.SelectedIndex = 1;
          else
          {
            // A saved name missing from this template leaves no selection, which the fallback
            // below handles.
            cb_visible_layer.SelectedItem = visiopt;                    // Den Layer hier auswählen
          }

        }
        else
          cb_visible_layer.SelectedItem = "ATH 0-0";             // hier bin ich vorbelegt


        // Sicherstellen, dass noch ein Layer ausgewählt wurde:
        //-------------------------------------------------------
        if (cb_dim_layer.SelectedIndex < 0) cb_dim_layer.SelectedIndex = 0;
        // For the visible list the fallback is the first fixed special entry, not a layer.
        if (cb_visible_layer.SelectedIndex < 0) cb_visible_layer.SelectedIndex = 0;
        if (cb_hidden_layer.SelectedIndex < 0) cb_hidden_layer.SelectedIndex = 0;
      }

      // OK-Button aktivieren ---------------------------
      btn_OK.Enabled = true;
    }
    private void Cb_dim_layer_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    private void Cb_visible_layer_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    private void Cb_hidden_layer_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Writes every setting to the config section; the template path is rebuilt the same way as in
    /// the selection handler.
    /// </summary>
    private void Btn_OK_Click(object sender, EventArgs e)
    {

      //------------
      string prot = "";

      int index = cb_dwt_overview.SelectedIndex;
      // Same rebuild as at selection, so the stored template path matches what the list shows.
      prot = Cpl_Net.Main.regRead("ATH", "DataGroup") + "ath_overview_" + cb_dwt_overview.Text;
      Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "PROTOTYP" }, prot);

      // Präfix
      Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "OUTPUT" }, tb_prefix.Text);

      // Ziel-Layer lesen
      Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "DIMLAYER" }, cb_dim_layer.Text);

      // sichtbare Layer:
      switch (cb_visible_layer.SelectedIndex)
      {
        // Sonderfälle bearbeiten:
        case 0: Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "VISIBLELAYER" }, "@@@@0");  break;     // aktuelle Datei
        // Indices 0 and 1 are the fixed entries and are saved as markers rather than their shown,
        // localised text.
        case 1: Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "VISIBLELAYER" }, "@@@@1");  break;     // Materiallayer
        default:                                                                         // alle anderen
          // Any real layer is saved by its name.
          Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "VISIBLELAYER" }, cb_visible_layer.Text);  break;
      }

      // Hidden Layer
      Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "HIDDENLAYER" }, cb_hidden_layer.Text);
     
      // später auch noch path einsammeln:
      Cpl_Net.Main.cfgSet(new object[] { "*PANEL_OVERVIEW*", "OUTPUTPATH" }, lbl_path.Text);


    }

    /// <summary>
    /// Lets the user browse for the output folder, starting from the saved one rather than the one
    /// currently shown.
    /// </summary>
    private void Btn_path_get_Click(object sender, EventArgs e)
    {
      // aktuellen Pfad holen:
      string cfgpath = "";
      // Reads the stored value, so a folder picked earlier but not yet confirmed with OK is not
      // the starting point.
      Cpl_Net.Main.cfgGet(new object[] { "*PANEL_OVERVIEW*", "OUTPUTPATH" }, ref cfgpath);
      // Pfaddialog
      string path = cfgpath;
      // The label changes only when the folder dialog reports success with a non-empty path; the
      // config is updated later by OK.
      if (Cpl_Net.Main.dlFolder(ref path, Cpl_Net.Main.msgGet("ATH_PANEL_OVERVIEW_0003", "Füllungszeichnung"))  // Rückgabe des Pfades
                    && path.Length > 0)
      {
        lbl_path.Text = path;                    // Verzeichnispfad
      }
    }
    //==============================================================================
    /// <summary> 
    /// Ressourcen nach Beendigung der Verwendung bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      // Disposes the component container only on an explicit dispose, and only if one exists.
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      // Lets the base form release its own controls and resources after the container.
      base.Dispose(disposing);
    }
    // Erforderliche Methode für die Designerunterstützung. 
    //==============================================================================
    /// <summary>
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    //==============================================================================
    private void InitializeComponent()
    {
      this.lbl_dwt_path = new QuavaNorSharp.Controls.CplScrollLabel();
      this.cb_dwt_overview = new System.Windows.Forms.ComboBox();
      this.gb13 = new System.Windows.Forms.GroupBox();
      this.tb_prefix = new QuavaNorSharp.Controls.cplTextBox();
      this.btn_path_get = new System.Windows.Forms.Button();
      this.lbl_prefix = new System.Windows.Forms.Label();
      this.lbl_path = new QuavaNorSharp.Controls.CplScrollLabel();
      this.gb10 = new System.Windows.Forms.GroupBox();
      this.gb11 = new System.Windows.Forms.GroupBox();
      this.cb_hidden_layer = new System.Windows.Forms.ComboBox();
      this.cb_visible_layer = new System.Windows.Forms.ComboBox();
      this.cb_dim_layer = new System.Windows.Forms.ComboBox();
      this.cplScrollLabel3 = new QuavaNorSharp.Controls.CplScrollLabel();
      this.cplScrollLabel2 = new QuavaNorSharp.Controls.CplScrollLabel();
      this.cplScrollLabel1 = new QuavaNorSharp.Controls.CplScrollLabel();
      this.panel4.SuspendLayout();
      this.gb13.SuspendLayout();
      this.gb10.SuspendLayout();
      this.gb11.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(179, 332);
      this.panel4.TabIndex = 46;
      // 
      // btn_OK
      // 
      this.btn_OK.MaximumSize = new System.Drawing.Size(75, 23);
      this.btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
      // 
      // btn_Cancel
      // 
      this.btn_Cancel.MaximumSize = new System.Drawing.Size(75, 23);
      // 
      // btn_Help
      // 
      this.btn_Help.MaximumSize = new System.Drawing.Size(75, 23);
      // 
      // lbl_dwt_path
      // 
      this.lbl_dwt_path.BackColor = System.Drawing.SystemColors.Control;
      this.lbl_dwt_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lbl_dwt_path.Location = new System.Drawing.Point(9, 49);
      this.lbl_dwt_path.Name = "lbl_dwt_path";
      this.lbl_dwt_path.ReadOnly = true;
      this.lbl_dwt_path.Size = new System.Drawing.Size(387, 13);
      this.lbl_dwt_path.TabIndex = 1;
      this.lbl_dwt_path.TabStop = false;
      this.lbl_dwt_path.Text = "label14";
      // 
      // cb_dwt_overview
      // 
      this.cb_dwt_overview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_dwt_overview.FormattingEnabled = true;
      this.cb_dwt_overview.Location = new System.Drawing.Point(9, 20);
      this.cb_dwt_overview.Name = "cb_dwt_overview";
      this.cb_dwt_overview.Size = new System.Drawing.Size(375, 21);
      this.cb_dwt_overview.TabIndex = 0;
      this.cb_dwt_overview.SelectedIndexChanged += new System.EventHandler(this.Cb_dwt_overview_SelectedIndexChanged);
      // 
      // gb13
      // 
      this.gb13.Controls.Add(this.tb_prefix);
      this.gb13.Controls.Add(this.btn_path_get);
      this.gb13.Controls.Add(this.lbl_prefix);
      this.gb13.Controls.Add(this.lbl_path);
      this.gb13.Location = new System.Drawing.Point(12, 237);
      this.gb13.Name = "gb13";
      this.gb13.Size = new System.Drawing.Size(396, 85);
      this.gb13.TabIndex = 1;
      this.gb13.TabStop = false;
      this.gb13.Text = "Speichern";
      // 
      // tb_prefix
      // 
      this.tb_prefix.Location = new System.Drawing.Point(60, 46);
      this.tb_prefix.Name = "tb_prefix";
      this.tb_prefix.Size = new System.Drawing.Size(324, 20);
      this.tb_prefix.TabIndex = 3;
      // 
      // btn_path_get
      // 
      this.btn_path_get.Location = new System.Drawing.Point(348, 10);
      this.btn_path_get.Name = "btn_path_get";
      this.btn_path_get.Size = new System.Drawing.Size(36, 23);
      this.btn_path_get.TabIndex = 1;
      this.btn_path_get.Text = "...";
      this.btn_path_get.UseVisualStyleBackColor = true;
      this.btn_path_get.Click += new System.EventHandler(this.Btn_path_get_Click);
      // 
      // lbl_prefix
      // 
      this.lbl_prefix.AutoSize = true;
      this.lbl_prefix.Location = new System.Drawing.Point(10, 49);
      this.lbl_prefix.Name = "lbl_prefix";
      this.lbl_prefix.Size = new System.Drawing.Size(33, 13);
      this.lbl_prefix.TabIndex = 2;
      this.lbl_prefix.Text = "Präfix";
      // 
      // lbl_path
      // 
      this.lbl_path.BackColor = System.Drawing.SystemColors.Control;
      this.lbl_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lbl_path.Location = new System.Drawing.Point(10, 20);
      this.lbl_path.Name = "lbl_path";
      this.lbl_path.ReadOnly = true;
      this.lbl_path.Size = new System.Drawing.Size(332, 13);
      this.lbl_path.TabIndex = 0;
      this.lbl_path.TabStop = false;
      this.lbl_path.Text = "path";
      // 
      // gb10
      // 
      this.gb10.Controls.Add(this.lbl_dwt_path);
      this.gb10.Controls.Add(this.cb_dwt_overview);
      this.gb10.Location = new System.Drawing.Point(12, 12);
      this.gb10.Name = "gb10";
      this.gb10.Size = new System.Drawing.Size(397, 81);
      this.gb10.TabIndex = 0;
      this.gb10.TabStop = false;
      this.gb10.Text = "Prototyp";
      // 
      // gb11
      // 
      this.gb11.Controls.Add(this.cb_hidden_layer);
      this.gb11.Controls.Add(this.cb_visible_layer);
      this.gb11.Controls.Add(this.cb_dim_layer);
      this.gb11.Controls.Add(this.cplScrollLabel3);
      this.gb11.Controls.Add(this.cplScrollLabel2);
      this.gb11.Controls.Add(this.cplScrollLabel1);
      this.gb11.Location = new System.Drawing.Point(12, 99);
      this.gb11.Name = "gb11";
      this.gb11.Size = new System.Drawing.Size(397, 120);
      this.gb11.TabIndex = 2;
      this.gb11.TabStop = false;
      this.gb11.Text = "Layer";
      // 
      // cb_hidden_layer
      // 
      this.cb_hidden_layer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_hidden_layer.FormattingEnabled = true;
      this.cb_hidden_layer.Location = new System.Drawing.Point(213, 80);
      this.cb_hidden_layer.Name = "cb_hidden_layer";
      this.cb_hidden_layer.Size = new System.Drawing.Size(171, 21);
      this.cb_hidden_layer.TabIndex = 5;
      this.cb_hidden_layer.SelectedIndexChanged += new System.EventHandler(this.Cb_hidden_layer_SelectedIndexChanged);
      // 
      // cb_visible_layer
      // 
      this.cb_visible_layer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_visible_layer.FormattingEnabled = true;
      this.cb_visible_layer.Location = new System.Drawing.Point(213, 49);
      this.cb_visible_layer.Name = "cb_visible_layer";
      this.cb_visible_layer.Size = new System.Drawing.Size(171, 21);
      this.cb_visible_layer.TabIndex = 3;
      this.cb_visible_layer.SelectedIndexChanged += new System.EventHandler(this.Cb_visible_layer_SelectedIndexChanged);
      // 
      // cb_dim_layer
      // 
      this.cb_dim_layer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_dim_layer.FormattingEnabled = true;
      this.cb_dim_layer.Location = new System.Drawing.Point(213, 18);
      this.cb_dim_layer.Name = "cb_dim_layer";
      this.cb_dim_layer.Size = new System.Drawing.Size(171, 21);
      this.cb_dim_layer.TabIndex = 1;
      this.cb_dim_layer.SelectedIndexChanged += new System.EventHandler(this.Cb_dim_layer_SelectedIndexChanged);
      // 
      // cplScrollLabel3
      // 
      this.cplScrollLabel3.BackColor = System.Drawing.SystemColors.Control;
      this.cplScrollLabel3.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.cplScrollLabel3.Location = new System.Drawing.Point(18, 83);
      this.cplScrollLabel3.Name = "cplScrollLabel3";
      this.cplScrollLabel3.ReadOnly = true;
      this.cplScrollLabel3.Size = new System.Drawing.Size(128, 13);
      this.cplScrollLabel3.TabIndex = 4;
      this.cplScrollLabel3.TabStop = false;
      this.cplScrollLabel3.Text = "kleinste Schicht";
      // 
      // cplScrollLabel2
      // 
      this.cplScrollLabel2.BackColor = System.Drawing.SystemColors.Control;
      this.cplScrollLabel2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.cplScrollLabel2.Location = new System.Drawing.Point(18, 52);
      this.cplScrollLabel2.Name = "cplScrollLabel2";
      this.cplScrollLabel2.ReadOnly = true;
      this.cplScrollLabel2.Size = new System.Drawing.Size(128, 13);
      this.cplScrollLabel2.TabIndex = 2;
      this.cplScrollLabel2.TabStop = false;
      this.cplScrollLabel2.Text = "größte Schicht";
      // 
      // cplScrollLabel1
      // 
      this.cplScrollLabel1.BackColor = System.Drawing.SystemColors.Control;
      this.cplScrollLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.cplScrollLabel1.Location = new System.Drawing.Point(18, 21);
      this.cplScrollLabel1.Name = "cplScrollLabel1";
      this.cplScrollLabel1.ReadOnly = true;
      this.cplScrollLabel1.Size = new System.Drawing.Size(128, 13);
      this.cplScrollLabel1.TabIndex = 0;
      this.cplScrollLabel1.TabStop = false;
      this.cplScrollLabel1.Text = "Bemassung";
      // 
      // PanelOverviewDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(421, 366);
      this.Controls.Add(this.gb11);
      this.Controls.Add(this.gb13);
      this.Controls.Add(this.gb10);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MinimumSize = new System.Drawing.Size(437, 405);
      this.Name = "PanelOverviewDlg";
      this.Text = "PanelOverviewDlg";
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.gb10, 0);
      this.Controls.SetChildIndex(this.gb13, 0);
      this.Controls.SetChildIndex(this.gb11, 0);
      this.panel4.ResumeLayout(false);
      this.gb13.ResumeLayout(false);
      this.gb13.PerformLayout();
      this.gb10.ResumeLayout(false);
      this.gb10.PerformLayout();
      this.gb11.ResumeLayout(false);
      this.gb11.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }


  } // cls
} // ns
