/*
 * Keeps the controls of a coating dialog in step with the "*COAT*" config node. Each control event
 * passes a string key to ath_coat_action, which reads the current node values, writes the one the
 * user changed and usually calls ath_coat_defaults. ath_coat_defaults then reloads every control,
 * its enabled state, the preset button, the preview image and the expanded popup from config.
 * While it runs, m_defaults_is_running makes ath_coat_action return at once, so control changes
 * made in code do not write back. DlgInit must run after construction, and the static
 * ath_coat_init fills any missing keys with built-in defaults.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
  public partial class CoatDlg : CplForm
  {
    /*
     *  Dialog to show the coating information of a module
     */

    public CoatDlg() : base()
    {

      InitializeComponent();

      // Raised only after InitializeComponent has created every designer control.
      m_isInitialized = true;

    }

    /// <summary>
    /// Order matters: resource texts and edit filters are set first, the stored tab and popup are
    /// restored next, and only then does ath_coat_defaults load values into the controls and the
    /// preview is zoomed to fit.
    /// </summary>
    public override void DlgInit()
    {

      /* set resource strings */
      setFormText("ATH_COAT_001", "Beschichtungsumfang");

      m_helpTopic = "~_COAT";

      m_bez = "COAT";  // module bezeichnung

      setRscMAP();


      /* set validation filters */

      cplEditProp ep = new cplEditProp();

      // The number format comes from the form, so both edit boxes show values in the same style as
      // the labels filled in ath_coat_defaults.
      ep.format = (lFormat)getFormat();
      ep.type = cplTextBox.type.kFloat;
      ep.flag = 71;
      ep.prec = 1;

      tb_scale.setEditFlags(ep);  // scale factor
      

      // Format and type assigned above are kept for tb_off; only flag and precision are set again
      // before the second setEditFlags call.
      ep.flag = 69;
      ep.prec = 1;

      tb_off.setEditFlags(ep);  // offset


      /* set defaults from cfg */

      string mode = "";

      // MODE selects the start tab: "MAIN" opens the main tab, "ADMIN" the admin tab. Any other
      // value, including the "" written by Cancel, takes the else branch and stores "MAIN".
      Main.cfgGet(new object[] { "*COAT*", "MODE" }, ref mode);

      if(mode == "MAIN")
      {

        TabCtrl.SelectedTab = tab_main;

        string val = "";
        // MODE1 chooses which popup is opened: "TXT" expands the text popup, "LINE" the line
        // popup, and any other value leaves both closed.
        Main.cfgGet(new object[] { "*COAT*", "MODE1" }, ref val);

        if(val == "TXT")
        {
          athModalPopup_Check1.Expand();
        }

        else if(val == "LINE")
        {
          athModalPopup_Check2.Expand();
        }

      }

      else if(mode == "ADMIN")
      {
  
        TabCtrl.SelectedTab = tab_admin;

      }

      else
      {
  
        Main.cfgSet(new object[] { "*COAT*", "MODE" }, "MAIN");

      }


      // Loads all control values from config only after the tab and popup state above are in
      // place.
      ath_coat_defaults();

      dp_img.zoomExtents();

    }

    /// <summary>
    /// Each entry pairs a control with a resource key and fallback text, and upd is called once the
    /// map is complete.
    /// </summary>
    private void setRscMAP()
    {
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

      RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_CS_COAT_001", "Beschichtung"));
      RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_COAT_002", "Abwicklung"));
      RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_COAT_003", "Abwicklung selektiert"));
      RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_COAT_004", "Abwicklung umlaufend"));

      // These four entries use Tag strings, not Names, because the internal button and group box
      // of both popups share the names "InternalButton" and "InternalGroupBox" in the designer.
      RSC_MAP.Add(new CtrlResourceItem("btn_txt", "ATH_COAT_013", "Beschichtungslinie"));
      RSC_MAP.Add(new CtrlResourceItem("gb_txt", "ATH_COAT_005", "Text"));
      RSC_MAP.Add(new CtrlResourceItem(chk_is_scale.Name, "ATH_COAT_006", "Skalierung"));
      RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_COAT_007", "Texthöhe eff."));

      RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_COAT_008", "Titelzeile"));
      RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_COAT_005", "Text"));
      RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_COAT_003", "Abwicklung selektiert"));
      RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_COAT_009", "Bezeichnung"));

      RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_COAT_004", "Abwicklung umlaufend"));
      RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_COAT_009", "Bezeichnung"));

      RSC_MAP.Add(new CtrlResourceItem("btn_line", "ATH_COAT_014", "Beschichtungslinie"));
      RSC_MAP.Add(new CtrlResourceItem("gb_create", "ATH_COAT_010", "Erzeugen"));
      RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_COAT_011", "Abstand"));

      RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_DCL_BGR_073", "Verwaltung"));

      RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name, "ATH_COAT_023", "Als Vorgabe"));
      RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "ATH_CS_COAT_002", "Vorgabe entfernen"));
      RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_COAT_018", "Reset"));


      upd("RSC", this.Controls);
    }

    /// <summary>
    /// Stores the chosen tab in MODE so the next DlgInit reopens the same tab, then refits the
    /// preview.
    /// </summary>
    private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
    {
      if(TabCtrl.SelectedTab == tab_main)
      {
        ath_coat_action("main");
      }

      else if(TabCtrl.SelectedTab == tab_admin)
      {
        ath_coat_action("admin");
      }

      dp_img.zoomExtents();

    }
    /// <summary>
    /// Also fires when ath_coat_defaults sets Checked, but the running flag stops ath_coat_action
    /// from writing in that case.
    /// </summary>
    private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      ath_coat_action("is_txt");
    }

    private void athModalPopup_Check1_InternalButton_Click(object sender, EventArgs e)
    {
      ath_coat_action("txt");
    }

    private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
    {
      ath_coat_action("country");
    }

    private void chk_is_scale_CheckedChanged(object sender, EventArgs e)
    {
      ath_coat_action("is_scale");
    }
    
    /// <summary>
    /// Modified keeps a plain focus change, with no edit, from rewriting HTXT.
    /// </summary>
    private void tb_scale_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if(((cplTextBox)sender).Modified) ath_coat_action("scale");
    }

    private void chk_is_label_CheckedChanged(object sender, EventArgs e)
    {
      ath_coat_action("is_label");
    }

    private void btn_label_edit_Click(object sender, EventArgs e)
    {
      ath_coat_action("label_edit");
    }

    private void tb_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if(((cplTextBox)sender).Modified) ath_coat_action("label");
    }

    private void btn_len_label_edit_Click(object sender, EventArgs e)
    {
      ath_coat_action("len_label_edit");
    }

    private void tb_len_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if(((cplTextBox)sender).Modified) ath_coat_action("len_label");
    }

    private void chk_is_tot_CheckedChanged(object sender, EventArgs e)
    {
      ath_coat_action("is_tot");
    }

    private void btn_tot_label_edit_Click(object sender, EventArgs e)
    {
      ath_coat_action("tot_label_edit");
    }

    private void tb_tot_label_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if(((cplTextBox)sender).Modified) ath_coat_action("tot_label");
    }

    private void athModalPopup_Check2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      ath_coat_action("is_coat");
    }

    private void athModalPopup_Check2_InternalButton_Click(object sender, EventArgs e)
    {
      ath_coat_action("line");
    }
    /// <summary>
    /// Unlike the other text boxes this handler has no Modified check; the "off" branch compares
    /// the parsed value with the stored OFF instead.
    /// </summary>
    private void tb_off_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      ath_coat_action("off");
    }

    private void btn_layer_Click(object sender, EventArgs e)
    {
      ath_coat_action("layer");
    }

    private void btn_preset_Click(object sender, EventArgs e)
    {
      ath_coat_action("preset");
    }

    private void btn_preset_rem_Click(object sender, EventArgs e)
    {
      ath_coat_action("preset_rem");
    }

    private void btn_reset_Click(object sender, EventArgs e)
    {
      ath_coat_action("reset");
    }

    /// <summary>
    /// Every config value is read before the branch on key, so each branch sees the state stored
    /// before this event; several of these values are used only by some branches.
    /// </summary>
    private void ath_coat_action(string key)
    {

      // Stops writes and recursion while ath_coat_defaults assigns control values that raise
      // CheckedChanged or SelectedIndexChanged.
      if(m_defaults_is_running) return;


      string country = "";
      Main.cfgGet(new object[] { "*COAT*", "COUNTRY" }, ref country);


      double len = 0;
      Main.cfgGet(new object[] { "*COAT*", "LEN" }, ref len);

      double tot = 0;
      Main.cfgGet(new object[] { "*COAT*", "TOT" }, ref tot);


      double htxt = 0;
      Main.cfgGet(new object[] { "*COAT*", "HTXT" }, ref htxt);    // text height

      int is_txt = 0;
      bool tflag = false;
      if(Main.cfgGet(new object[] { "*COAT*", "IS_TXT" }, ref is_txt))
      {
        if(is_txt == 1) tflag = true;
      }


      string len_label = "";
      Main.cfgGet(new object[] { "*COAT*", "LEN_LABEL" }, ref len_label);

      is_txt = 0;
      bool sflag = false;
      if(Main.cfgGet(new object[] { "*COAT*", "IS_TOT" }, ref is_txt))
      {
        if(is_txt == 1) sflag = true;
      }


      string tot_label = "";
      Main.cfgGet(new object[] { "*COAT*", "TOT_LABEL" }, ref tot_label);

      is_txt = 0;
      bool lflag = false;
      if(Main.cfgGet(new object[] { "*COAT*", "IS_COAT" }, ref is_txt))
      {
        if(is_txt == 1) lflag = true;
      }



      double off = 0;
      Main.cfgGet(new object[] { "*COAT*", "OFF" }, ref off);


      string ccon = "";
      Main.cfgGet(new object[] { "*COAT*", "PART_CON" }, ref ccon);    // coat curve color


      Color col = new Color();
      Main.layerColor(ref col, ccon);


      Main.matLayerAll();


      string mode = "";
      Main.cfgGet(new object[] { "*COAT*", "MODE" }, ref mode);

      string mode1 = "";
      Main.cfgGet(new object[] { "*COAT*", "MODE1" }, ref mode1);



      string label = "";
      Main.cfgGet(new object[] { "*COAT*", "LABEL" }, ref label);




      /* main flow from here */
      

      if(key == "main")
      {

        Main.cfgSet(new object[] { "*COAT*", "MODE" }, "MAIN");

      }

      else if(key == "is_txt")
      {

        // IS_TXT is stored as 1 or 0 rather than bool, matching how it is read back.
        Main.cfgSet(new object[] { "*COAT*", "IS_TXT" }, athModalPopup_Check1.InternalCheckBox.Checked ? 1 : 0);

        // Checking opens the text popup through MODE1. Unchecking clears MODE1 only when it was
        // "TXT", so an open line popup stays open.
        if(athModalPopup_Check1.InternalCheckBox.Checked == true && mode1 != "TXT")
        {

          Main.cfgSet(new object[] { "*COAT*", "MODE1" }, "TXT");

        }

        else if(athModalPopup_Check1.InternalCheckBox.Checked == false && mode1 == "TXT")
        {

          Main.cfgSet(new object[] { "*COAT*", "MODE1" }, null);

        }

        ath_coat_defaults();

      }

      else if(key == "txt")
      {

        // Toggles the popup: for example, MODE1 "LINE" becomes "TXT", and "TXT" becomes null,
        // which closes both.
        Main.cfgSet(new object[] { "*COAT*", "MODE1" }, (mode1 == "TXT" ? null : "TXT"));
        
        ath_coat_defaults();

      }

      else if(key == "country")
      {

        // Only a real change of country is stored; the three label boxes are then filled with
        // their stored labels in the new country, with no full refresh.
        string ctmp = cb_country.getCountryCode(cb_country.SelectedIndex);

        if(ctmp != country)
        {

          Main.cfgSet(new object[] { "*COAT*", "COUNTRY" }, ctmp);


          tb_len_label.Text = Main.bezGet(len_label, ctmp);
          tb_tot_label.Text = Main.bezGet(tot_label, ctmp);
          tb_label.Text = Main.bezGet(label, ctmp);

        }

      }

      else if(key == "is_scale")
      {

        // Checking only enables the box and moves focus to it; nothing is stored until tb_scale
        // validates. Unchecking stores the height from Main.dim_htxt() and refreshes.
        if(chk_is_scale.Checked == true)
        {

          tb_scale.Enabled = true;
          tb_scale.Focus();

        }

        else
        {

          Main.cfgSet(new object[] { "*COAT*", "HTXT" }, Main.dim_htxt());

          ath_coat_defaults();

        }

      }

      else if(key == "scale")
      {

        // The box holds a factor, not a height: with factor 2 and dimtxt 2.5, HTXT becomes 5, and
        // ath_coat_defaults later divides 5 by 2.5 to show 2 again.
        double val = htxt;

        tb_scale.getVal(ref val);

        Main.cfgSet(new object[] { "*COAT*", "HTXT" }, val * (double)Main.acadGetVar("dimtxt"));

        ath_coat_defaults();

      }

      else if(key == "is_label")
      {

        Main.cfgSet(new object[] { "*COAT*", "IS_LABEL" }, chk_is_label.Checked ? 1 : 0);

        ath_coat_defaults();

      }
 
      else if(key == "label_edit")
      {

        // Clicked gets the stored label and country; an empty result leaves LABEL unchanged,
        // otherwise the new value is stored and shown in the current country.
        string d = btn_label_edit.Clicked(label, country);

        if(d.Length > 0)
        {

          Main.cfgSet(new object[] { "*COAT*", "LABEL" }, d);

          tb_label.Text = Main.bezGet(d, country);

        }

      }

      else if(key == "label")
      {

        // label is passed by reference so Validate can replace it based on the typed text;
        // whatever it then holds is stored as LABEL, without a refresh.
        tb_label.Validate(ref label, country);

        Main.cfgSet(new object[] { "*COAT*", "LABEL" }, label);

      }

      else if(key == "len_label_edit")
      {

        // Same pattern as label_edit, but reads and writes LEN_LABEL and fills tb_len_label.
        string d = btn_label_edit.Clicked(len_label, country);

        if(d.Length > 0)
        {

          Main.cfgSet(new object[] { "*COAT*", "LEN_LABEL" }, d);

          tb_len_label.Text = Main.bezGet(d, country);

        }

      }

      else if(key == "len_label")
      {

        tb_len_label.Validate(ref len_label, country);

        Main.cfgSet(new object[] { "*COAT*", "LEN_LABEL" }, len_label);

      }

      else if(key == "is_tot")
      {

        // Only the flag is stored; ath_coat_defaults then enables or disables the total-label
        // controls to match.
        Main.cfgSet(new object[] { "*COAT*", "IS_TOT" }, chk_is_tot.Checked ? 1 : 0);

        ath_coat_defaults();

      }

      else if(key == "tot_label_edit")
      {

        // Same pattern as label_edit, but for TOT_LABEL and tb_tot_label.
        string d = btn_label_edit.Clicked(tot_label, country);

        if(d.Length > 0)
        {

          Main.cfgSet(new object[] { "*COAT*", "TOT_LABEL" }, d);

          tb_tot_label.Text = Main.bezGet(d, country);

        }

      }

      else if(key == "tot_label")
      {

        tb_tot_label.Validate(ref tot_label, country);

        Main.cfgSet(new object[] { "*COAT*", "TOT_LABEL" }, tot_label);

      }

      else if(key == "is_coat")
      {

        // Mirrors the is_txt branch for the line popup, using IS_COAT and MODE1 "LINE".
        Main.cfgSet(new object[] { "*COAT*", "IS_COAT" }, athModalPopup_Check2.InternalCheckBox.Checked ? 1 : 0);

        if(athModalPopup_Check2.InternalCheckBox.Checked == true && mode1 != "LINE")
        {

          Main.cfgSet(new object[] { "*COAT*", "MODE1" }, "LINE");

        }

        else if(athModalPopup_Check2.InternalCheckBox.Checked == false && mode1 == "LINE")
        {

          Main.cfgSet(new object[] { "*COAT*", "MODE1" }, null);

        }


        ath_coat_defaults();

      }

      else if(key == "line")
      {

        Main.cfgSet(new object[] { "*COAT*", "MODE1" }, (mode1 == "LINE" ? null : "LINE"));

        ath_coat_defaults();

      }

      else if(key == "off")
      {

        // val starts at the stored offset, and setVal writes the parsed value back in the box's
        // format. Only a changed value is stored and redrawn: stored 0.2 and typed 0.2 means no
        // write.
        double val = off;
        tb_off.getVal(ref val);

        tb_off.setVal(val);

        if(val != off)
        {

          Main.cfgSet(new object[] { "*COAT*", "OFF" }, val);

          ath_coat_defaults();

        }

      }

      else if(key == "layer")
      {

        // The config file entry for "*COAT*" is open for read and write only while the layer
        // dialog runs and is disposed by using; the refresh happens only when openDlg returns
        // true.
        using(DtaFilePointer fd = DtaFilePointer.open(DtaType.kCfgFile, DtaFilePointer.kReadWrite, "*COAT*"))
        {

          if(btn_layer.openDlg("COAT", fd))
          {

          
            ath_coat_defaults();
          
          }
        }
      }

      else if(key == "admin")
      {

        Main.cfgSet(new object[] { "*COAT*", "MODE" }, "ADMIN");

      }

      else if(key == "preset")
      {

        // Before saving as a preset, the lengths, the two vertex lists and the view keys MODE and
        // MODE1 are set to null, so the preset holds only the remaining settings.
        DataItem cfg = Main.cfgGet("*COAT*");

        cfg.set("LEN", null);
        cfg.set("TOT", null);
        cfg.set("MODE", null);
        cfg.set("MODE1", null);
        cfg.set("VL", null);
        cfg.set("VLW", null);

        Ath_Net.Ath.ObjPresetSave("COAT", cfg);

        ath_coat_defaults();

      }

      else if(key == "preset_rem")
      {

        // The message appears only when ObjPresetRem returns 1. The refresh runs either way, so
        // btn_preset_rem is enabled or disabled from the presets that remain.
        if(Ath_Net.Ath.ObjPresetRem("COAT") == 1)
        {

          MessageBox.Show(Main.objTypeLabel("COAT") + "\n"
                        + Main.msgGet("ATH_COAT_021", "Vorgabe entfernt"),
                          Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        ath_coat_defaults();

      }

      else if(key == "reset")
      {

        // The old node is kept so that, after the node is cleared and rebuilt by ath_coat_init,
        // LEN, TOT, MODE, VL and VLW can be copied back. All other keys return to their defaults,
        // and MODE1 is not restored, so the popups close.
        DataItem cfg = Main.cfgGet("*COAT*");

        // A missing node becomes an empty DataItem, so every get below returns false and nothing
        // is copied back.
        if(cfg == null) cfg = new DataItem();


        Main.cfgSet("*COAT*", null);

        ath_coat_init();



        double d = 0;

        if(cfg.get("LEN", ref d))
          Main.cfgSet(new object[] { "*COAT*", "LEN" }, d);

        if(cfg.get("TOT", ref d))
          Main.cfgSet(new object[] { "*COAT*", "TOT" }, d);

        string s = "";

        if(cfg.get("MODE", ref s))
          Main.cfgSet(new object[] { "*COAT*", "MODE" }, s);

        VertexArray v = new VertexArray();

        if(cfg.get("VL", ref v))
          Main.cfgSet(new object[] { "*COAT*", "VL" }, v);

        v = new VertexArray();

        if(cfg.get("VLW", ref v))
          Main.cfgSet(new object[] { "*COAT*", "VLW" }, v);



        ath_coat_defaults();


      }

      return;

    }

    /// <summary>
    /// Config is the source of truth here: controls are only written, never read. The flag set
    /// first lets the Checked and SelectedIndex changes below pass through ath_coat_action without
    /// effect.
    /// </summary>
    private void ath_coat_defaults()
    {

      m_defaults_is_running = true;


      string country = "";
      Main.cfgGet(new object[] { "*COAT*", "COUNTRY" }, ref country);


      double len = 0;
      Main.cfgGet(new object[] { "*COAT*", "LEN" }, ref len);

      double tot = 0;
      Main.cfgGet(new object[] { "*COAT*", "TOT" }, ref tot);


      double htxt = 0;
      Main.cfgGet(new object[] { "*COAT*", "HTXT" }, ref htxt);    // text height

      // The scale factor is the reverse of the "scale" branch: HTXT 5 with DIMTXT 2.5 gives 2. A
      // DIMTXT of 0 gives infinity or NaN by double division, not an exception.
      double scale = htxt / (double)Main.acadGetVar("DIMTXT");


      int is_txt = 0;
      bool tflag = false;
      if(Main.cfgGet(new object[] { "*COAT*", "IS_TXT" }, ref is_txt) && is_txt == 1) tflag = true;


      string len_label = "";
      Main.cfgGet(new object[] { "*COAT*", "LEN_LABEL" }, ref len_label);

      is_txt = 0;
      bool sflag = false;
      if(Main.cfgGet(new object[] { "*COAT*", "IS_TOT" }, ref is_txt) && is_txt == 1) sflag = true;


      string tot_label = "";
      Main.cfgGet(new object[] { "*COAT*", "TOT_LABEL" }, ref tot_label);

      is_txt = 0;
      bool cflag = false;
      if(Main.cfgGet(new object[] { "*COAT*", "IS_COAT" }, ref is_txt) && is_txt == 1) cflag = true;



      double off = 0;
      Main.cfgGet(new object[] { "*COAT*", "OFF" }, ref off);


      string ccon = "";
      Main.cfgGet(new object[] { "*COAT*", "PART_CON" }, ref ccon);    // coat curve color

      string advl = "";
      Main.matLayer("SYSTEM", "PART_HID", ref advl);

      is_txt = 0;
      bool lflag = false;
      if(Main.cfgGet(new object[] { "*COAT*", "IS_LABEL" }, ref is_txt) && is_txt == 1) lflag = true;

      string label = "";
      Main.cfgGet(new object[] { "*COAT*", "LABEL" }, ref label);


      string mode = "";
      Main.cfgGet(new object[] { "*COAT*", "MODE" }, ref mode);



      // A layer is made only when PART_CON names one.
      if(ccon.Length > 0) Main.matLayerMake(ccon);


      Color col = new Color();
      Main.layerColor(ref col, ccon);


      Main.matLayerAll();


      cb_country.selectCountry(country);


      string mess = "";
      // Length, total and effective text height are shown as formatted read-only label texts.
      Methods.LabelFormatVal(ref mess, len, "kFloat", 1, (lFormat)getFormat(), true);

      lbl_len.Text = mess;


      mess = "";
      Methods.LabelFormatVal(ref mess, tot, "kFloat", 1, (lFormat)getFormat(), true);

      lbl_tot.Text = mess;


      mess = "";
      Methods.LabelFormatVal(ref mess, htxt, "kFloat", 1, (lFormat)getFormat(), true);

      lbl_htxt.Text = mess;


      tb_scale.setVal(scale);


      tb_len_label.Text = Main.bezGet(len_label, country);

      tb_tot_label.Text = Main.bezGet(tot_label, country);
      chk_is_tot.Checked = sflag;


      tb_label.Text = Main.bezGet(label, country);
      chk_is_label.Checked = lflag;


      tb_off.setVal(off);



      // With text enabled, the country, scale, label and total check boxes and the length-label
      // controls are enabled; the label and total text boxes and buttons also depend on their own
      // flags.
      if(tflag == true)
      {

        athModalPopup_Check1.InternalCheckBox.Checked = true;

        cb_country.Enabled = true;

        chk_is_scale.Enabled = true;

        chk_is_label.Enabled = true;

        chk_is_tot.Enabled = true;


        // Exact double equality decides the checkbox: with htxt 2.5, DIMTXT 2.5 and dimscale 1 the
        // scale is 1, so scaling shows as off and the box is disabled.
        if(scale == (double)Main.acadGetVar("dimscale"))
        {

          chk_is_scale.Checked = false;

          tb_scale.Enabled = false;

        }

        else
        {

          chk_is_scale.Checked = true;

          tb_scale.Enabled = true;

        }

        tb_len_label.Enabled = true;

        btn_len_label_edit.Enabled = true;

        chk_is_tot.Enabled = true;


        if(lflag == true)
        {

          tb_label.Enabled = true;

          btn_label_edit.Enabled = true;

        }

        else
        {

          tb_label.Enabled = false;

          btn_label_edit.Enabled = false;

        }


        if(sflag  == true)
        {

          tb_tot_label.Enabled = true;

          btn_tot_label_edit.Enabled = true;

        }

        else
        {

          tb_tot_label.Enabled = false;

          btn_tot_label_edit.Enabled = false;

        }


      }

      else
      {

        // With text disabled, every control inside the text popup is disabled, whatever its own
        // flag says.
        athModalPopup_Check1.InternalCheckBox.Checked = false;

        cb_country.Enabled = false;

        chk_is_scale.Enabled = false;
        tb_scale.Enabled = false;

        tb_len_label.Enabled = false;
        btn_len_label_edit.Enabled = false;

        chk_is_label.Enabled = false;
        tb_label.Enabled = false;
        btn_label_edit.Enabled = false;

        chk_is_tot.Enabled = false;
        tb_tot_label.Enabled = false;
        btn_tot_label_edit.Enabled = false;

      }


      if(cflag == true)
      {

        athModalPopup_Check2.InternalCheckBox.Checked = true;

        tb_off.Enabled = true;

        btn_layer.Enabled = true;

      }

      else
      {

        athModalPopup_Check2.InternalCheckBox.Checked = false;

        tb_off.Enabled = false;

        btn_layer.Enabled = false;

      }


      /* preset */

      object[] akeys = new object[0];

      // btn_preset_rem is enabled only when the preset entry exists and has at least one key; a
      // missing entry leaves akeys empty.
      DataItem adef = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*COAT*" });

      if(adef != null) adef.getKeyList(ref akeys);

      btn_preset_rem.Enabled = akeys.Length == 0 ? false : true;


      // The preview is drawn from the whole "*COAT*" node.
      cpl_dcl_image_coat(Main.cfgGet("*COAT*"), null);

      /* close all popups because of autosize changes */
      string mode1 = "";
      // "TXT" shows the text popup, "LINE" the line popup, and any other value, including null,
      // closes all popups.
      Main.cfgGet(new object[] { "*COAT*", "MODE1" }, ref mode1);
      switch(mode1)
      {

        case "TXT":
          athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
          break;

        case "LINE":
          athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);
          break;

        default:
          athFlowLayoutForPopup1.CloseAll();
          break;

      }



      m_defaults_is_running = false;

    }
    
    /// <summary>
    /// OK stores "MAIN", so the next DlgInit opens the main tab and expands the popup named by
    /// MODE1.
    /// </summary>
    private void btn_OK_Click(object sender, EventArgs e)
    {

      Main.cfgSet(new object[] { "*COAT*", "MODE" }, "MAIN");

    }


    private void btn_Cancel_Click(object sender, EventArgs e)
    {

      // The empty MODE makes the next DlgInit take its else branch, which stores "MAIN" without
      // expanding a popup there.
      Main.cfgSet(new object[] { "*COAT*", "MODE" }, "");

    }

    /// <summary>
    /// Returns at once for a null node. Otherwise it clears the image, draws VL as it is and draws
    /// VLW shifted by OFF in the coat layer color.
    /// </summary>
    private void cpl_dcl_image_coat(DataItem obj, DataItem parm)
    {

      if(obj == null) return;


      dp_img.gdx().clear();


      VertexArray vl = new VertexArray();

      obj.get("VL", ref vl);  // midline


      VertexArray vlw = new VertexArray();

      obj.get("VLW", ref vlw);  // coating line


      double off = 0;

      obj.get("OFF", ref off);  // coating line offset

      // One offset per vertex is built by repeating OFF: OFF 0.2 with four VLW vertices gives
      // {0.2, 0.2, 0.2, 0.2}. With an empty VLW the loop does not run and the array keeps its
      // single entry.
      double[] akoff = new double[] { off };


      while(akoff.Length < vlw.len())
      {

        akoff = CplArray.Append(akoff, akoff[akoff.Length - 1]);

      }


      VertexArray vlw_off = new VertexArray();

      // The offset is applied to a new array built from vlw rather than to vlw itself; with no
      // vertices, vlw_off stays empty.
      if(vlw.len() > 0)
      {

        vlw_off = new VertexArray(vlw);
        vlw_off.offset(akoff);

      }


      string ccon = "";
      obj.get("PART_CON", ref ccon);    // coat curve color


      Color col = new Color();
      Main.layerColor(ref col, ccon);

      // The background takes the coat layer color, the same color used for the offset line below.
      dp_img.BackColor = col.asColor();



      uint gmode = 1280;

      dp_img.gdx().imageVl(null, gmode, vl, new Color());

      dp_img.gdx().imageVl(null, 0, vlw_off, col);



      dp_img.Invalidate();
    }

    /// <summary>
    /// Makes sure the system coat layer entry exists, then fills the "*COAT*" node so that values
    /// already there or from a preset take priority over built-in ones, and returns the node.
    /// </summary>
    public static DataItem ath_coat_init()
    {

      DataItem layer = Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "COAT" });

      object[] keys = new object[0];

      if(layer != null) layer.getKeyList(ref keys);


      // When the COAT layer entry is missing or has no keys, the EDGE_COAT entry is stored in its
      // place.
      if(keys.Length == 0)
      {

        layer = Main.cfgGet(new object[] { "*CPL_LAYER*", "SYSTEM", "EDGE_COAT" });

        Main.cfgSet(new object[] { "*CPL_LAYER*", "SYSTEM", "COAT" }, layer);

      }


      string advl = "";

      Main.matLayer("SYSTEM", "COAT", ref advl);  // coat layer in system


      lUnit unit_drw = lUnit.kMilliMeter;

      unit_drw = Main.acadUnitGet();


      // The default offset is given in millimeters and converted to the drawing unit before it is
      // stored.
      double off = 0.2;
      Main.acad_unit_cv(ref off, lUnit.kMilliMeter, unit_drw);


      double htxt = Main.dim_htxt();


      string len_labas = Main.bezGet("Ea/V", "49");

      string tot_lab = Main.bezGet("Ea", "49");


      string label = Main.bezGet("Eloxal", "49");


      DataItem coat = Main.cfgGet("*COAT*");

      keys = new object[0];

      if(coat != null) coat.getKeyList(ref keys);

      // An empty node is first filled from the "*COAT*" preset entry and then, if still empty,
      // from the "COAT" entry. Only after that are single missing keys given built-in values.
      if(keys.Length == 0)
      {

        Main.cfgSet("*COAT*", Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*COAT*" }));

      }


      coat = Main.cfgGet("*COAT*");

      keys = new object[0];

      if(coat != null) coat.getKeyList(ref keys);

      if(keys.Length == 0)
      {

        Main.cfgSet("*COAT*", Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "COAT" }));

      }


      double dd = 0;

      // Each default below is written only when cfgGet finds no value, so stored and preset values
      // are never overwritten.
      if(!Main.cfgGet(new object[] { "*COAT*", "OFF" }, ref dd))
        Main.cfgSet(new object[] { "*COAT*", "OFF" }, off);


      double dh = 0;

      if(!Main.cfgGet(new object[] { "*COAT*", "HTXT" }, ref dh))
        Main.cfgSet(new object[] { "*COAT*", "HTXT" }, htxt);


      int tsflag = 1;

      if(!Main.cfgGet(new object[] { "*COAT*", "IS_COAT" }, ref tsflag))
        Main.cfgSet(new object[] { "*COAT*", "IS_COAT" }, 1);


      int tflag = 1;

      if(!Main.cfgGet(new object[] { "*COAT*", "IS_TXT" }, ref tflag))
        Main.cfgSet(new object[] { "*COAT*", "IS_TXT" }, 1);


      int stflag = 1;

      if(!Main.cfgGet(new object[] { "*COAT*", "IS_TOT" }, ref stflag))
        Main.cfgSet(new object[] { "*COAT*", "IS_TOT" }, 1);


      string ccon = "";

      if(!Main.cfgGet(new object[] { "*COAT*", "PART_CON" }, ref ccon))
        Main.cfgSet(new object[] { "*COAT*", "PART_CON" }, advl);


      string len_label = "";

      if(!Main.cfgGet(new object[] { "*COAT*", "LEN_LABEL" }, ref len_label))
        Main.cfgSet(new object[] { "*COAT*", "LEN_LABEL" }, len_labas);


      string tot_label = "";

      if(!Main.cfgGet(new object[] { "*COAT*", "TOT_LABEL" }, ref tot_label))
        Main.cfgSet(new object[] { "*COAT*", "TOT_LABEL" }, tot_lab);


      string country = "";

      // With no COUNTRY key, the global "_COUNTRY1" value is stored in its place.
      if(!Main.cfgGet(new object[] { "*COAT*", "COUNTRY" }, ref country))
      {

        string tmp = "";

        Main.cfgGet("_COUNTRY1", ref tmp);


        Main.cfgSet(new object[] { "*COAT*", "COUNTRY" }, tmp);

      }


      string label1 = "";

      if(!Main.cfgGet(new object[] { "*COAT*", "LABEL" }, ref label1))
        Main.cfgSet(new object[] { "*COAT*", "LABEL" }, label);
      
      
      int tlflag = 1;

      if(!Main.cfgGet(new object[] { "*COAT*", "IS_LABEL" }, ref tlflag))
        Main.cfgSet(new object[] { "*COAT*", "IS_LABEL" }, 1);




      // PART_CON is read again here so it includes a default stored just above.
      string cccon = "";
      Main.cfgGet(new object[] { "*COAT*", "PART_CON" }, ref cccon);    // coat curve color

      int is_lay = 0;

      // A missing IS_LAY becomes 0 when the coat curve uses the system coat layer and 2 otherwise;
      // IS_LAY is then stored in every case.
      if(!Main.cfgGet(new object[] { "*COAT*", "IS_LAY" }, ref is_lay))
        is_lay = (cccon == advl ? 0 : 2);


      Main.cfgSet(new object[] { "*COAT*", "IS_LAY" }, is_lay);



      // TYPE is always set, even on an existing node.
      Main.cfgSet(new object[] { "*COAT*", "TYPE" }, "COAT");


      return Main.cfgGet("*COAT*");

    }
  }
}
