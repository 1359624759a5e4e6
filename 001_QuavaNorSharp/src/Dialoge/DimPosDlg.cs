/*
 * Edits the configuration of position symbols through a form with a symbol and display area on the
 * left and two tabs, one for text and one for administration. The subtype table from ldrSubtypes
 * names the configuration keys that most handlers work on. The POS row supplies SOURCE, SOURCE1
 * and LIB_TYPE. Every event handler returns at once while m_defaults_is_running is set. Most
 * handlers store their change with cfgSet and then call defaults0, and also txtDefaults or
 * adminDefaults, to rebuild the controls and the preview from the stored values. The
 * administration handlers open the edited object through editObj and a DtaFilePointer to read or
 * write its LABEL or ORDER. The preset buttons copy selected keys into the *ATH_OBJ_PROP* entry
 * and into a local data file.
 */
using Cpl_Net;
using static Cpl_Net.Main;
using Ath_Net;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using System.Windows.Forms;
using System;


namespace QuavaNorSharp.Dialoge {
  public partial class DimPosDlg : CplForm {

    /// <summary>
    /// m_isInitialized is set only after InitializeComponent has created and wired every control.
    /// </summary>
    public DimPosDlg() {
      InitializeComponent();
      m_isInitialized = true;
    }

    /// <summary>
    /// Sets the title, help topic and m_bez, and registers the resource texts. It then gives each
    /// text box its edit flags, fills the shared controls with defaults0, and opens the tab named
    /// by the stored *POS* MODE.
    /// </summary>
    public override void DlgInit() {
      setFormText("ATH_DCL_BGLA_001", "Positionssymbole");
      m_helpTopic = "~_POS";
      m_bez = "POS";
      setRscMAP();
      
      // One cplEditProp object is reused for every box, so each field stays as it was last
      // assigned. startTb is passed kString with flag 65. incrTb is passed kInt with flag 71.
      // dimscaleTb is passed kFloat, precision 2, flag 71 and millimetre units.
      cplEditProp editFlags = new cplEditProp();

      editFlags.type = cplTextBox.type.kString;
      bezTb.setEditFlags(editFlags);

      editFlags.flag = 65;
      startTb.setEditFlags(editFlags);

      editFlags.type = cplTextBox.type.kInt;
      editFlags.flag = 71; 

      incrTb.setEditFlags(editFlags);
      editFlags.type = cplTextBox.type.kFloat;
      editFlags.prec = 2;
      editFlags.flag = 71;

      editFlags.dispUnits = lUnit.kMM;
      dimscaleTb.setEditFlags(editFlags);

      defaults0();

      // An empty or TEXT mode opens the text tab and an ADMIN mode opens the admin tab. Any other
      // value leaves the designer's tab selected and fills neither tab.
      string mode = "";
      cfgGet(new object[] { "*POS*", "MODE" }, ref mode);
      if (mode == "TEXT" || mode == "") {
        tabControl1.SelectedTab = txtTab;
        txtDefaults();
      }
      else if (mode == "ADMIN") {
        tabControl1.SelectedTab = adminTab;
        adminDefaults();
      }
    }
    /// <summary>
    /// Pairs each control name with a resource key and a German fallback text. upd("RSC", Controls)
    /// then applies the whole map to the form's controls.
    /// </summary>
    private void setRscMAP() {
      RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_BGLA_002", "Symbol"));

      RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DIM_099", "Ausrichtung"));
      RSC_MAP.Add(new CtrlResourceItem(horRadio.Name, "ATH_DCL_DIM_068", "Horizontal"));
      RSC_MAP.Add(new CtrlResourceItem(verRadio.Name, "ATH_DCL_DIM_069", "Vertikal"));

      RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DIM_100", "Darstellung"));
      RSC_MAP.Add(new CtrlResourceItem(annoscaleChk.Name, "ATH_DCL_DIM_101", "Skalierbar"));
      RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DIM_256", "Texthöhe eff."));
      RSC_MAP.Add(new CtrlResourceItem(isLayerChk.Name, "ATH_DCL_DIM_096", "Layer"));

      RSC_MAP.Add(new CtrlResourceItem(formatBtn.Name, "ATH_DCL_BGLA_048\\...", "Format..."));

      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

      //txtTab
      RSC_MAP.Add(new CtrlResourceItem(txtTab.Name, "ATH_DCL_DIM_030", "Eigenschaften"));
      RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_BGLA_004", "Text"));
      RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_BGLA_005", "Bezeichnung"));
      RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_BGLA_006", "Start"));
      RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_BGLA_007", "Zaehlschritt"));

      //adminTab
      RSC_MAP.Add(new CtrlResourceItem(adminTab.Name, "ATH_DIM_274", "Verwaltung"));
      RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_DIM_030", "Eigenschaften"));
      RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_DIM_275", "Name"));
      RSC_MAP.Add(new CtrlResourceItem(lbl9.Name, "ATH_DCL_ST3D_412", "Ordner"));
      RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_DCL_BGLA_005", "Bezeichnung"));
      RSC_MAP.Add(new CtrlResourceItem(btn_order.Name, "ATH_DCL_BGR_008\\...", "Artikel..."));

      RSC_MAP.Add(new CtrlResourceItem(restoreBtn.Name, "ATH_DCL_BGR_003", "Holen..."));
      RSC_MAP.Add(new CtrlResourceItem(saveBtn.Name, "ATH_DCL_BGR_004", "Speichern"));
      RSC_MAP.Add(new CtrlResourceItem(objectBtn.Name, "ATH_DCL_ST3D_408\\ <", "Objekt <"));
      RSC_MAP.Add(new CtrlResourceItem(presetBtn.Name, "ATH_DIM_254", "Als Vorgabe"));
      RSC_MAP.Add(new CtrlResourceItem(presetRemBtn.Name, "ATH_DIM_442", "Vorgabe entfernen"));
      RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DIM_255", "Reset"));
      upd("RSC", Controls);
    }
    /// <summary>
    /// defaults0 fills the combo with labels in the key order of symLst, so a selected index picks
    /// the key at the same position. For example, index 2 picks the third key. If the picked key
    /// differs from the stored symbol, it is stored, the symbol's GEN entries are copied and the
    /// form is rebuilt.
    /// </summary>
    private void symLstCb_SelectedIndexChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      // In this handler, source holds the SOURCE entry and source1 holds SOURCE1. The stored SYM
      // is compared from source1.
      info.get(new object[] { file, "SOURCE" }, ref source);
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);
      DataItem symLst = ath.dim_pos_sym_lst(3, "P");
      string sym = "";
      cfgGet(new object[] { source1, "SYM" }, ref sym);
      int i = symLstCb.SelectedIndex;
      object[] key = new object[0];
      if (symLst != null)
        symLst.getKeyList(ref key);
      string s = "";
      // With no selection the index is -1, so s stays empty.
      if (i != -1)
        s = (string)key[i];
      if (s != sym) {
        cfgSet(new object[] { "*POS*", "SYM" }, s);
        DataItem syms = symLst.get(new object[] { s, "GEN" }) as DataItem;
        key = new object[0];
        if (syms != null)
          syms.getKeyList(ref key);
        // Each child of the symbol's GEN entry that is itself a DataItem is copied under *DIM_POS*
        // with the same key. Children of any other type are skipped.
        for (int j = 0; j < key.Length; j++) {
          DataItem sym_sym = syms.get(key[j]) as DataItem;
          if (sym_sym != null)
            cfgSet(new object[] { "*DIM_POS*", key[j] }, sym_sym);
        }
        defaults0();
      }
    }
    /// <summary>
    /// Opens the symbol picker, starting at the position of the stored symbol. A negative picker
    /// result keeps the stored symbol, so nothing is written and the form is not redrawn. A valid
    /// index stores the new key, copies its GEN entries into *DIM_POS* and rebuilds the form.
    /// </summary>
    private void symImgDp_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE1" }, ref source);
      DataItem symLst = ath.dim_pos_sym_lst(3, "P");
      string sym = "";
      cfgGet(new object[] { source, "SYM" }, ref sym);
      object[] key = new object[0];
      if (symLst != null)
        symLst.getKeyList(ref key);
      // Array.IndexOf yields -1 when the stored symbol is not one of the keys. That -1 is passed
      // on as the start position.
      int i = Array.IndexOf(key, sym);
      int j = BarWorkshopDlg.ath_dim_pos_sld_sel("", "*DIM_POS*",
                3, "P", i, m_helpTopic);
      string s = "";
      if (j >= 0 && key.Length - 1 >= j)
        s = (string)key[j];
      else if (j < 0)
        s = sym;
      if (s != sym) {
        cfgSet(new object[] { source, "SYM" }, s);
        DataItem syms = symLst.get(new object[] { s, "GEN" }) as DataItem;
        key = new object[0];
        if (syms != null)
          syms.getKeyList(ref key);
        for (int k = 0; k < key.Length; k++) {
          DataItem sym_sym = syms.get(key[k]) as DataItem;
          if (sym_sym != null)
            cfgSet(new object[] { "*DIM_POS*", key[k] }, sym_sym);
        }
        defaults0();
      }
    }
    /// <summary>
    /// Stores H as the direction under *DIM_POS* DIR, then rebuilds the controls and the preview.
    /// </summary>
    private void horRadio_CheckedChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      cfgSet(new object[] { "*DIM_POS*", "DIR" }, "H");
      defaults0();
    }
    /// <summary>
    /// Stores V as the direction under *DIM_POS* DIR, then rebuilds the controls and the preview.
    /// </summary>
    private void verRadio_CheckedChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      cfgSet(new object[] { "*DIM_POS*", "DIR" }, "V");
      defaults0();
    }
    /// <summary>
    /// Writes ANNOSCALE as 1 or 0 and switches the scale data to match. When checked, DIMSCALE is
    /// removed and SCALES becomes a one-element list holding 1/cannoscalevalue, for example 0.02
    /// gives {50}. When unchecked, DIMSCALE takes the drawing's dimscale variable and SCALES is
    /// removed.
    /// </summary>
    private void annoscaleChk_CheckedChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      cfgSet(new object[] { source, "ANNOSCALE" }, annoscaleChk.Checked ? 1 : 0);
      if (annoscaleChk.Checked) {
        cfgSet(new object[] { source, "DIMSCALE" }, null);
        double[] scales = { 1.0 / (double)acadGetVar("cannoscalevalue") };
        cfgSet(new object[] { source, "SCALES" }, scales);
      }
      else {
        cfgSet(new object[] { source, "DIMSCALE" }, (double)acadGetVar("dimscale"));
        cfgSet(new object[] { source, "SCALES" }, null);
      }
      defaults0();
    }
    /// <summary>
    /// Reads the number typed in the box and stores it as DIMSCALE under SOURCE. defaults0 then
    /// shows the stored value again and redraws the preview.
    /// </summary>
    private void dimscaleTb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      DataItem SOURCE = cfgGet(source);
      double d_old = 0;
      SOURCE.get("DIMSCALE", ref d_old);
      double d_new = 0;
      dimscaleTb.getVal(ref d_new);
      cfgSet(new object[] { source, "DIMSCALE" }, d_new);
      defaults0();
    }
    /// <summary>
    /// Passes the current SCALES list to LdrScalesDlg.menu. A null or empty result leaves the
    /// configuration and the form as they were.
    /// </summary>
    private void scalesBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      DataItem src = cfgGet(source);
      double[] scales0 = new double[0];
      src.get("SCALES", ref scales0);
      double[] scale = LdrScalesDlg.menu(scales0, 1, "ath_pos");
      if (scale != null && scale.Length != 0) {
        cfgSet(new object[] { source, "SCALES" }, scale);
        defaults0();
      }
    }
    /// <summary>
    /// Checking the box only enables the layer combo, and nothing is stored until a layer is
    /// picked. Unchecking stores the default layer from ldrLayer as LAYER. defaults0 then finds
    /// LAYER equal to that default and disables the combo again.
    /// </summary>
    private void isLayerChk_CheckedChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      DataItem src = cfgGet(source);
      int isanno = 0;
      src.get("ANNOSCALE", ref isanno);
      string layer0 = ldrLayer(false, 1 == isanno);
      if (isLayerChk.Checked) {
        layerCb.Enabled = true;
      }
      else {
        cfgSet(new object[] { source, "LAYER" }, layer0);
        defaults0();
      }
    }
    /// <summary>
    /// The combo holds the matLayerAll list in the same order that defaults0 filled it, so the
    /// selected index maps straight into a fresh call of that list.
    /// </summary>
    private void layerCb_SelectedIndexChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      string[] layer_lst = matLayerAll();
      int idx = layerCb.SelectedIndex;
      string layer = layer_lst[idx];
      cfgSet(new object[] { source, "LAYER" }, layer);
      defaults0();
    }
    /// <summary>
    /// Keeps the current *LDR* entry before setting SUBTYPE and RELEASE for the format dialog. If
    /// LspDlg.Ldr returns false, that kept entry is written back. If it returns true, the form is
    /// rebuilt.
    /// </summary>
    private void formatBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      DataItem sldr = cfgGet("*LDR*");
      cfgSet(new object[] { "*LDR*", "SUBTYPE" }, "POS");
      cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[2] { 3, 4 });
      bool did = LspDlg.Ldr(true, this.Handle.ToInt64());
      if (did) {
        defaults0();
      }
      else {
        cfgSet("*LDR*", sldr);
      }
    }
    /// <summary>
    /// Stores the tab as the *POS* MODE, which DlgInit reads to reopen the same tab. It then
    /// refreshes the shared controls and the fields of that tab.
    /// </summary>
    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      if (tabControl1.SelectedTab == txtTab) {
        cfgSet(new object[] { "*POS*", "MODE" }, "TEXT");
        defaults0();
        txtDefaults();
      }
      else if (tabControl1.SelectedTab == adminTab) {
        cfgSet(new object[] { "*POS*", "MODE" }, "ADMIN");
        defaults0();
        adminDefaults();
      }
    }
    /// <summary>
    /// Rebuilds the symbol list, the display group, the direction buttons and the preview from the
    /// stored configuration. m_defaults_is_running is set for the whole run so that setting control
    /// values here does not start the handlers, which would write back and call this method again.
    /// </summary>
    private void defaults0() {
      m_defaults_is_running = true;

      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);
      string mode = "";
      cfgGet(new object[] { source1, "MODE" }, ref mode);
      DataItem symLst = ath.dim_pos_sym_lst(3, "P");
      string sym = "";
      cfgGet(new object[] { source1, "SYM" }, ref sym);

      object[] key = new object[0];
      // If symLst exists and has no entry for the stored symbol, its first key is used instead. An
      // empty list leaves the symbol unchanged.
      if (symLst != null
          && symLst.get(sym) == null) {       // in case of wrong sym
        symLst.getKeyList(ref key);
        if (key.Length != 0)
          sym = (string)key[0];
      }
      // The checked symbol is written back, so SOURCE1 SYM names a listed key whenever the list
      // has one.
      cfgSet(new object[] { source1, "SYM" }, sym);
      key = new object[0];

      symLstCb.Items.Clear(); // SYM-LST : sym-list
      if (symLst != null)
        symLst.getKeyList(ref key);
      // Each combo item is inserted at the position of its key and shows that key's LABEL. The
      // selection handlers rely on this position match.
      for (int i = 0; i < key.Length; i++) {
        string sym_label = "";
        symLst.get(new object[] { key[i], "LABEL" }, ref sym_label);
        symLstCb.Items.Insert(i, sym_label);
      }
      int j = Array.IndexOf(key, sym);
      if (j != -1)
        symLstCb.SelectedIndex = j; // selected sym

      DataItem src = cfgGet(source);
      // A missing SOURCE entry is replaced by an empty DataItem, so each later get keeps its
      // preset default.
      if (src == null) src = new DataItem();
      int isanno = 0;
      src.get("ANNOSCALE", ref isanno);
      bool super0 = (isanno == 1);

      string layer0 = ldrLayer(false, super0);
      string layer = layer0;
      src.get("LAYER", ref layer);
      string style0 = "";
      src.get("DIMSTYLE", ref style0);
      double heff = cpl.ldrTxtHeff(src);
      double dimscale = 0;
      // Without a stored DIMSCALE, the drawing's dimscale variable is used.
      if (!src.get("DIMSCALE", ref dimscale))
        dimscale = (double)acadGetVar("dimscale");
      // This is the reciprocal of the current annotation scale. For example, a cannoscalevalue of
      // 0.5 gives 2.
      double scale0 = 1.0 / (double)acadGetVar("cannoscalevalue");
      string[] layer_lst = matLayerAll();
      double[] scales = new double[0];
      src.get("SCALES", ref scales);
      bool paper = cpl.vportPaper();

      string dir = "";
      cfgGet(new object[] { source, "DIR" }, ref dir);

      int fm = 0;
      src.get("FRAME", ref fm);
      int box = 0;
      if (symLst != null)
        symLst.get(new object[] { sym, "ROWS" }, ref box);

      // The mask 15 tests the low four bits of FRAME and the mask 48 tests bits 4 and 5. For
      // example, FRAME 16 has no frame bits and takes the unframed branch. FRAME 17 is framed and
      // circled and joins BEZ and START with a space.
      bool is_frame = (fm & 15) != 0;
      bool is_circle = (fm & 48) != 0;

      string bez = "";
      cfgGet(new object[] { source1, "BEZ" }, ref bez);
      string start = "";
      cfgGet(new object[] { source1, "START" }, ref start);

      string[] txt = new string[0];

      // Unframed symbols whose ROWS is 2 get three text lines. For example, BEZ "P" and START "1"
      // give {"P","1",""}, each passed through bezSet. Other unframed and rectangular-framed
      // symbols get {"P1",""}. Circled framed symbols get {"P 1",""}.
      if (!is_frame) {
        if (2 == box) {
          string b = "";
          bezSet(ref b, bez);
          string s = "";
          bezSet(ref s, start);
          txt = new string[] { b, s, ""};
        }
        else {
          string b = "";
          bezSet(ref b, bez + start);
          txt = new string[] { b, "" };
        }
      }
      else if (is_circle) {
        string b = "";
        bezSet(ref b, bez + " " + start);
        txt = new string[] { b, "" };
      }
      else {
        string b = "";
        bezSet(ref b, bez + start);
        txt = new string[] { b, "" };
      }

      // The computed text and the effective layer are placed on src, and P0 and VL are cleared,
      // before src goes to ldr_image below.
      src.set("TXT", txt);

      src.set("LAYER", layer);
      src.set("P0", null);
      src.set("VL", null);

      cfgSet(new object[] { source, "TXT" }, txt);

      layerCb.Items.Clear();
      foreach (string lay in layer_lst)
        layerCb.Items.Add(lay);

      // The layer is selected only when it appears in the list. Otherwise the combo is left with
      // no selection.
      if (layer_lst.Length != 0 && CplArray.Contains(layer_lst, layer))
        layerCb.SelectedIndex = CplArray.IndexOf(layer_lst, layer);

      // The check box and the combo both reflect whether the stored layer differs from the default
      // layer for the current ANNOSCALE.
      isLayerChk.Checked = layer != layer0;
      layerCb.Enabled = layer != layer0;
      annoImgDp.Visible = super0;
      // The error marker shows only for annotative symbols whose SCALES list lacks the current
      // scale. For example, SCALES {50,100} with a current scale of 20 shows it.
      annoError.Visible = super0 && !CplArray.Contains(scales, scale0);
      heffLbl.Text = heff.ToString("0.0");
      // Annotative symbols show the current annotation scale read-only. Other symbols show
      // DIMSCALE and let it be edited.
      dimscaleTb.setVal(super0 ? scale0 : dimscale);
      dimscaleTb.Enabled = !super0;
      annoscaleChk.Checked = (super0);
      lColorPb.Visible = true;
      Cpl_Net.Color col = new Cpl_Net.Color();
      layerColor(ref col, layer);
      lColorPb.BackColor = col.asColor();
      // The scales button works only for annotative symbols and only while cpl.vportPaper returns
      // false.
      scalesBtn.Enabled = !paper && super0;
      horRadio.Checked = ("H" == dir);
      verRadio.Checked = ("V" == dir);
      
      DataItem spt = cfgGet("*LDR*");// insert defaults for ldr_image
      if (spt == null) spt = new DataItem();
      // The value placed here is scale0, the reciprocal of the drawing's cannoscalevalue.
      spt.set("CANNOSCALEVALUE", scale0);
      // The preview is cleared, drawn from src and spt, then zoomed to fit.
      symImgDp.gdx().clear();
      BarWorkshopDlg.ldr_image(symImgDp, src, spt);
      symImgDp.zoomExtents();

      m_defaults_is_running = false;
    }
    /// <summary>
    /// Trims the text and shows the trimmed text, stores it as *POS* BEZ, then redraws the preview
    /// and reloads the text fields.
    /// </summary>
    private void bezTb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      if (m_defaults_is_running) return;
      string s0 = bezTb.Text.Trim();
      bezTb.Text = s0;
      cfgSet(new object[] { "*POS*", "BEZ" }, s0);
      defaults0();
      txtDefaults();
    }
    /// <summary>
    /// strIncrement with a step of 0 serves as a check of the typed start value. When it returns
    /// false, the box and *POS* START go back to the previously stored START.
    /// </summary>
    private void startTb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      if (m_defaults_is_running) return;
      string old_txt = "";
      cfgGet(new object[] { "*POS*", "START" }, ref old_txt);
      string s0 = startTb.Text.Trim();
      startTb.Text = s0;
      s0 = (strIncrement(ref s0, 0)) ? s0 : old_txt;
      startTb.Text = s0;
      cfgSet(new object[] { "*POS*", "START" }, s0);
      defaults0();
      txtDefaults();
    }
    /// <summary>
    /// The step is stored only when the box yields a valid integer. No redraw follows, because
    /// defaults0 does not read INCR.
    /// </summary>
    private void incrTb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      if (m_defaults_is_running) return;
      int incr = 0;
      if (incrTb.getVal(ref incr))
        cfgSet(new object[] { "*POS*", "INCR" }, incr);
    }
    /// <summary>
    /// Copies BEZ, START and INCR from the SOURCE1 entry into the three text boxes. The guard flag
    /// is held while doing so, so the text boxes' handlers return without acting.
    /// </summary>
    private void txtDefaults() {
      m_defaults_is_running = true;

      string file = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);

      string bez = "";
      cfgGet(new object[] { source1, "BEZ" }, ref bez);
      string start = "";
      cfgGet(new object[] { source1, "START" }, ref start);
      int incr = 0;
      cfgGet(new object[] { source1, "INCR" }, ref incr);

      bezTb.Text = bez;
      startTb.Text = start;
      incrTb.setVal(incr);

      m_defaults_is_running = false;
    }
    /// <summary>
    /// Reads the edited object's LABEL when editObj finds an object, and closes the file pointer
    /// right away. If the chosen country code differs from the stored one, the label box shows the
    /// label for the new code. The new code is stored in either case.
    /// </summary>
    private void countryCb_SelectedIndexChanged(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);
      string lib_type = "";
      info.get(new object[] { file, "LIB_TYPE" }, ref lib_type);
      Ename obj = new Ename();
      DtaFilePointer fp = null;
      bool did = editObj(ref obj, lib_type);
      if (did)
        fp = DtaFilePointer.open(DtaType.acad, DtaFilePointer.kReadWrite, obj, null);
      string cc0 = "";
      cfgGet(new object[] { source1, "COUNTRY" }, ref cc0);
      string lbl0 = "";
      if (fp != null) {
        fp.get(new object[] { "", "LABEL" }, ref lbl0);
        DtaFilePointer.close(ref fp);
      }
      string cc = countryCb.getCountryCode(countryCb.SelectedIndex);
      if (cc != cc0)
        labelTb.Text = bezGet(lbl0, cc);
      cfgSet(new object[] { source1, "COUNTRY" }, cc);
    }
    /// <summary>
    /// Passes the object's current LABEL and the stored country to the edit button. An empty result
    /// stores nothing. Otherwise the box shows the new label and, when an object is open, it is
    /// written to that object. The pointer is closed on both paths.
    /// </summary>
    private void labelEditBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);
      string lib_type = "";
      info.get(new object[] { file, "LIB_TYPE" }, ref lib_type);
      Ename obj = new Ename();
      DtaFilePointer fp = null;
      bool did = editObj(ref obj, lib_type);
      if (did)
        fp = DtaFilePointer.open(DtaType.acad, DtaFilePointer.kReadWrite, obj, null);
      string cc = "";
      cfgGet(new object[] { source1, "COUNTRY" }, ref cc);

      string lbl = "";
      if (fp != null)
        fp.get(new object[] { "", "LABEL" }, ref lbl);
      string lbl0 = labelEditBtn.Clicked(lbl, cc);
      if (lbl0.Length > 0) {
        labelTb.Text = bezGet(lbl0, cc);
        if (fp != null) fp.lobjSet(new object[] { "", "LABEL" }, lbl0);
      }
      if (fp != null) DtaFilePointer.close(ref fp);
    }

    /// <summary>
    /// labelTb.Validate updates the LABEL value read from the object for the stored country. The
    /// result is written back only when an object could be opened.
    /// </summary>
    private void labelTb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);
      string lib_type = "";
      info.get(new object[] { file, "LIB_TYPE" }, ref lib_type);
      Ename obj = new Ename();
      DtaFilePointer fp = null;
      bool did = editObj(ref obj, lib_type);
      if (did)
        fp = DtaFilePointer.open(DtaType.acad, DtaFilePointer.kReadWrite, obj, null);
      string cc = "";
      cfgGet(new object[] { source1, "COUNTRY" }, ref cc);

      string lbl = "";
      if (fp != null)
        fp.get(new object[] { "", "LABEL" }, ref lbl);
      labelTb.Validate(ref lbl, cc);
      if (fp != null) {
        fp.lobjSet(new object[] { "", "LABEL" }, lbl);
        DtaFilePointer.close(ref fp);
      }
    }
    /// <summary>
    /// Returns with no action when there is no object to edit. Otherwise it stores the article
    /// chosen in objOrderMenu as the object's ORDER and shows it in the label.
    /// </summary>
    private void btn_order_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;

      string source = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { source, "SOURCE1" }, ref source1);
      string lib_type = "";
      info.get(new object[] { source, "LIB_TYPE" }, ref lib_type);
      Ename obj = new Ename();
      DtaFilePointer fp = null;
      bool did = editObj(ref obj, lib_type);
      if (did)
        fp = DtaFilePointer.open(DtaType.acad, DtaFilePointer.kReadWrite, obj, null);
      if (fp == null) return;
      string order_id = Ath.objOrderMenu(fp.get(""));
      fp.set(new object[] { "", "ORDER" }, order_id);
      lbl_order.Text = order_id;
      DtaFilePointer.close(ref fp);
    }
    private void restoreBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string source = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { source, "SOURCE1" }, ref source1);
      string lib_type = "";
      info.get(new object[] { source, "LIB_TYPE" }, ref lib_type);
      Ename obj = new Ename();
      DtaFilePointer fp = null;
      bool did = editObj(ref obj, lib_type);
      if (did)
        fp = DtaFilePointer.open(DtaType.acad, DtaFilePointer.kReadWrite, obj, null);
      string cc = "";
      cfgGet(new object[] { source1, "COUNTRY" }, ref cc);
      string lbl = "";
      if (fp != null)
        fp.get(new object[] { "", "LABEL" }, ref lbl);

      // Only a return value of 1 counts as a restore. In that case the edit data is loaded with
      // dimLdrFromEdit and both the shared area and the admin tab are refreshed.
      int didit = LspDlg.ObjRestore(lib_type, 1, this.Handle.ToInt64());

      if (didit == 1) {
        DimCssymDlg.dimLdrFromEdit();
        defaults0();
        symImgDp.zoomExtents();
        adminDefaults();
      }
    }
    private void saveBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string source = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { source, "SOURCE1" }, ref source1);
      string lib_type = "";
      info.get(new object[] { source, "LIB_TYPE" }, ref lib_type);
      // Calls dimLdrToEdit before the object is saved with LspDlg.ObjSave. The admin tab is
      // refreshed only when the save reports success.
      DimCssymDlg.dimLdrToEdit();

      bool didit = LspDlg.ObjSave(lib_type,this.Handle.ToInt64());
      if (didit) adminDefaults();
    }
    private void objectBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      // Stores 501 in m_ret and closes the form.
      m_ret = 501;
      Close();
    }
    private void presetBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      presetSave();
      adminDefaults();
    }
    private void presetRemBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      presetRem();
      adminDefaults();
    }
    /// <summary>
    /// Clears the *POS* and SOURCE entries before the init calls run, so those calls start from
    /// empty entries. MODE is then set back to ADMIN to keep the admin tab. When an object is open,
    /// its data is cleared with set(null, null) and the pointer is closed before the form is
    /// rebuilt.
    /// </summary>
    private void resetBtn_Click(object sender, EventArgs e) {
      if (m_defaults_is_running) return;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);
      string lib_type = "";
      info.get(new object[] { file, "LIB_TYPE" }, ref lib_type);
      Ename obj = new Ename();
      DtaFilePointer fp = null;
      bool did = editObj(ref obj, lib_type);
      if (did)
        fp = DtaFilePointer.open(DtaType.acad, DtaFilePointer.kReadWrite, obj, null);
      cfgSet("*POS*", null);
      cfgSet(source, null);
      DlSlide9Dlg.cpl_dim_pos_init0("ATH");
      new AttributeMgr("LDR", "POS").init();
      cfgSet(new object[] { "*POS*", "MODE" }, "ADMIN");
      if (fp != null) fp.set(null, null);
      if (fp != null) DtaFilePointer.close(ref fp);
      defaults0();
      adminDefaults();
    }
    /// <summary>
    /// Fills the admin tab under the guard flag. The country code comes from SOURCE1 COUNTRY, or
    /// from the global _COUNTRY when that is missing, and is copied to *POS* COUNTRY. The object's
    /// ORDER is shown when objKey returns the same value for 3 and 4, and otherwise the value from
    /// Ath.objOrderGet. The name and folder labels are filled only when the object's OBJ entry is
    /// set.
    /// </summary>
    private void adminDefaults() {
      m_defaults_is_running = true;
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { file, "SOURCE1" }, ref source1);

      Ename obj = new Ename();
      DtaFilePointer fp = null;
      bool did = editObj(ref obj, "POS");
      if (did)
        fp = DtaFilePointer.open(DtaType.acad, DtaFilePointer.kReadWrite, obj, null);
      string cc = "";
      if (!cfgGet(new object[] { source1, "COUNTRY" }, ref cc))
        cfgGet("_COUNTRY", ref cc);
      Ename blk = new Ename();
      if (fp != null)
        fp.get(new object[] { "", "OBJ" }, ref blk);

      cfgSet(new object[] { "*POS*", "COUNTRY" }, cc);
      countryCb.selectCountry(cc);
      string ord_num = "";
      string obj_obj = (fp != null) ? objKey(fp.get(""), 3) : null;
      string obj_def = (fp != null) ? objKey(fp.get(""), 4) : null;
      if (fp != null && obj_obj == obj_def) {
        fp.get(new object[] { "", "ORDER" }, ref ord_num);
      }
      else if (fp != null) {
        Ath.objOrderGet(ref ord_num, fp.get(""));
      }
      lbl_order.Text = ord_num;
      string lbl = "";
      if (fp != null)
        fp.lobjGet(new object[] { "", "LABEL" }, ref lbl);
      labelTb.Text = bezGet(lbl, cc);
      if (!Ename.isNullOrEmpty(blk)) {
        nameLbl.setTxt(fp);
        folderLbl.setTxt(fp);
      }
      else {
        nameLbl.Text = "";
        folderLbl.Text = "";
      }
      // The pointer is closed before the preset check, which reads only the configuration.
      if (fp != null) DtaFilePointer.close(ref fp);
      object[] s1 = new object[0];
      cfgDir(new object[] { "*ATH_OBJ_PROP*", "*DIM_POS*" }, ref s1);
      object[] s2 = new object[0];
      cfgDir(new object[] { "*ATH_OBJ_PROP*", "*POS*" }, ref s2);

      // The remove-preset button is enabled when either preset subtree under *ATH_OBJ_PROP* has
      // entries.
      presetRemBtn.Enabled = (s1.Length != 0 || s2.Length != 0);
      m_defaults_is_running = false;
    }
    /// <summary>
    /// Finds ath_obj_prop.dex, or builds its path from the DataLocal registry value, and reads it,
    /// starting with an empty DataItem if nothing can be read. The keys listed in PRESET1 are
    /// copied from SOURCE1 and the keys in PRESET from SOURCE into *ATH_OBJ_PROP*. Both subtrees
    /// are then written to the file. The return value is true only when the form's DialogResult is
    /// OK.
    /// </summary>
    private bool presetSave() {
      DataItem info = ldrSubtypes();
      string source1 = "";
      info.get(new object[] { "POS", "SOURCE1" }, ref source1);
      string source = "";
      info.get(new object[] { "POS", "SOURCE" }, ref source);
      string label = "";
      info.get(new object[] { "POS", "LABEL" }, ref label);

      string filePath = "";
      cpl_file_find("ath_obj_prop.dex", ref filePath);
      if (filePath.Length == 0)
        filePath = regRead("ATH", "DataLocal") + "ath_obj_prop.dex";

      DataItem dataItem = new DataItem();
      if (filePath.Length > 0)
        dataItem = d_bread(null, filePath);
      if (dataItem == null)
        dataItem = new DataItem();

      string[] list = { };
      info.get(new object[] { "POS", "PRESET1" }, ref list);
      foreach (string key in list) {
        DataItem obj = cfgGet(new object[] { source1, key });
        cfgSet(new object[] { "*ATH_OBJ_PROP*", source1, key }, obj);
      }
      list = new string[0];
      info.get(new object[] { "POS", "PRESET" }, ref list);
      foreach (string key in list) {
        DataItem obj = cfgGet(new object[] { source, key });
        cfgSet(new object[] { "*ATH_OBJ_PROP*", source, key }, obj);
      }
      dataItem.set(source1, cfgGet(new object[] { "*ATH_OBJ_PROP*", source1 }));
      dataItem.set(source, cfgGet(new object[] { "*ATH_OBJ_PROP*", source }));
      d_bwrite(null, filePath, dataItem);
      MessageBox.Show(label + "\n" + msgGet("PLKO29", "Einstellungen gespeichert"),
      MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

      if (DialogResult != DialogResult.OK)
        return false;

      return true;
    }
    /// <summary>
    /// Locates and reads the same preset file as presetSave. It removes both subtype entries from
    /// *ATH_OBJ_PROP* and from the file data, writes the file back and confirms with a message. The
    /// return value is true only when the form's DialogResult is OK.
    /// </summary>
    private bool presetRem() {
      string file = "POS";
      DataItem info = ldrSubtypes();
      string source1 = "";
      // Here source1 holds SOURCE1 and source holds SOURCE.
      info.get(new object[] { file, "SOURCE1" }, ref source1);
      string source = "";
      info.get(new object[] { file, "SOURCE" }, ref source);
      string label = "";
      info.get(new object[] { file, "LABEL" }, ref label);
      string filePath = "";
      cpl_file_find("ath_obj_prop.dex", ref filePath);
      if (filePath.Length == 0)
        filePath = regRead("ATH", "DataLocal") + "ath_obj_prop.dex";

      DataItem dataItem = new DataItem();
      if (filePath.Length > 0)
        dataItem = d_bread(null, filePath);
      if (dataItem == null)
        dataItem = new DataItem();


      cfgSet(new object[] { "*ATH_OBJ_PROP*", source }, null);
      cfgSet(new object[] { "*ATH_OBJ_PROP*", source1 }, null);
      dataItem.set(source, null);
      dataItem.set(source1, null);

      d_bwrite(null, filePath, dataItem);

      MessageBox.Show(label + "\n" + msgGet("ATH_DIM_443", "Vorgabe entfernt"),
        MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

      if (DialogResult != DialogResult.OK)
        return false;

      return true;
    }
  }
}
