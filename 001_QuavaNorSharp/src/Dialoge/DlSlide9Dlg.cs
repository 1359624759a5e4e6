/*
 * Shows a paged grid of up to nine symbol previews beside a list of their labels and lets the user
 * pick one entry. ath_dim_pos_sld_defaults0 builds the symbol array, stores it with the current
 * index N, the page PAGE, the tile count M and the source under the "*DL_SLD*" configuration key,
 * and fills the list box. ath_dim_pos_sld_defaults then redraws the page that holds N. The list,
 * tile and button handlers all go through ath_dim_pos_sld_action, which reads that shared state,
 * writes a new N and redraws either two tiles or the whole page. ath_dim_pos_sld_image renders one
 * tile, and the flag m_defaults_is_running keeps the action handler from reacting while the
 * defaults routines set the list selection themselves.
 */
using System;
using System.Windows.Forms;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;


namespace QuavaNorSharp.Dialoge
{
  public partial class DlSlide9Dlg: CplForm
  {
    /// <summary>
    /// Passed as the first argument to ath.dim_pos_sym_lst when the symbol list is built, unless
    /// m_use is "PANEL".
    /// </summary>
    public int m_bit;
    /// <summary>
    /// Requested start index; it is clamped when the list is built and is overwritten on each list
    /// selection.
    /// </summary>
    public int m_pos;
    public string m_titel = "";
    /// <summary>
    /// Stored as SOURCE and later compared with the POS, PANEL and BAR sources to pick the subtype
    /// used for tile rendering.
    /// </summary>
    public string m_source = "";
    /// <summary>
    /// "PANEL" takes the panel workshop symbol list; "P" and "G" also run the matching static
    /// initialisation below.
    /// </summary>
    public string m_use = "";
    public string m_hlp = "";

    /// <summary>
    /// Tile index 0..8 of the last click; -1 until a tile has been clicked.
    /// </summary>
    private int m_picID = -1;
    private int m_lastPicID = -1;
    /// <summary>
    /// True when the clicked tile maps to an existing entry; the double-click handlers close with
    /// OK only then.
    /// </summary>
    private bool m_guiltyID = false;

    /// <summary>
    /// Only stores the arguments; they are consumed later by DlgInit, which reads them after the
    /// controls exist.
    /// </summary>
    public DlSlide9Dlg(string titel, string source, int bit, string use, int pos, string _hlp)
    {
      m_titel = titel;
      m_source = source;
      m_bit = bit;
      m_use = use;
      m_pos = pos;
      m_hlp = _hlp;

      InitializeComponent();

      this.m_isInitialized = true;
    }

    /// <summary>
    /// Leaves the strings empty and the ints zero, so DlgInit falls back to the default form text
    /// and calls ath.dim_pos_sym_lst with 0 and "".
    /// </summary>
    public DlSlide9Dlg()
    {
      InitializeComponent();
      this.m_isInitialized = true;
    }

    /// <summary>
    /// The order of the two calls at the end matters: ath_dim_pos_sld_defaults reads the SYM_LST, N
    /// and M values that ath_dim_pos_sld_defaults0 writes.
    /// </summary>
    public override void DlgInit()
    {
      setFormText("CPL030", "Auswahl");
      this.m_helpTopic = m_hlp;
      this.m_bez = "DL_SLIDE9";

      setRscMAP();

      ath_dim_pos_sld_defaults0(m_titel, m_source, m_bit, m_use, m_pos);
      ath_dim_pos_sld_defaults();
    }

    /// <summary>
    /// Registers resource keys with fallback texts for the two inherited dialog buttons and the
    /// paging buttons, then lets upd apply them to the controls.
    /// </summary>
    private void setRscMAP()
    {
      RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
      RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_prev.Name, "CPL_DCL_001", "Vorher"));
      RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_next.Name, "CPL_DCL_002", "Nächster"));
      upd("RSC", this.Controls);
    }

    /// <summary>
    /// Also fires when the defaults routines set SelectedIndex; the running flag makes the action
    /// return at once in that case.
    /// </summary>
    private void lb_txt_lst_SelectedIndexChanged(object sender, EventArgs e)
    { ath_dim_pos_sld_action("txt_lst"); }

    /// <summary>
    /// The double-click first updates N and the preview, so the caller finds the chosen index in
    /// m_pos and in the stored N.
    /// </summary>
    private void lb_txt_lst_DoubleClick(object sender, EventArgs e)
    {
      ath_dim_pos_sld_action("txt_lst");
      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
    }

    /// <summary>
    /// A single click only moves the highlight and sets m_guiltyID; the dialog stays open.
    /// </summary>
    private void img0_Click(object sender, EventArgs e)
    {
      m_picID = 0;
      ath_dim_pos_sld_action("0");
    }

    private void img1_Click(object sender, EventArgs e)
    {
      m_picID = 1;
      ath_dim_pos_sld_action("1");
    }

    private void img2_Click(object sender, EventArgs e)
    {
      m_picID = 2;
      ath_dim_pos_sld_action("2");
    }

    private void img3_Click(object sender, EventArgs e)
    {
      m_picID = 3;
      ath_dim_pos_sld_action("3");
    }

    private void img4_Click(object sender, EventArgs e)
    {
      m_picID = 4;
      ath_dim_pos_sld_action("4");
    }

    private void img5_Click(object sender, EventArgs e)
    {
      m_picID = 5;
      ath_dim_pos_sld_action("5");
    }

    private void img6_Click(object sender, EventArgs e)
    {
      m_picID = 6;
      ath_dim_pos_sld_action("6");
    }

    private void img7_Click(object sender, EventArgs e)
    {
      m_picID = 7;
      ath_dim_pos_sld_action("7");
    }

    private void img8_Click(object sender, EventArgs e)
    {
      m_picID = 8;
      ath_dim_pos_sld_action("8");
    }

    /// <summary>
    /// Same step as the click, then closes with OK only if the tile held an entry, as decided
    /// inside the action.
    /// </summary>
    private void img0_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 0;
      ath_dim_pos_sld_action("0");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    private void img1_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 1;
      ath_dim_pos_sld_action("1");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    private void img2_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 2;
      ath_dim_pos_sld_action("2");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    private void img3_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 3;
      ath_dim_pos_sld_action("3");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        return;
      }
    }

    private void img4_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 4;
      ath_dim_pos_sld_action("4");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    private void img5_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 5;
      ath_dim_pos_sld_action("5");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    private void img6_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 6;
      ath_dim_pos_sld_action("6");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    private void img7_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 7;
      ath_dim_pos_sld_action("7");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    private void img8_DoubleClick(object sender, EventArgs e)
    {
      m_picID = 8;
      ath_dim_pos_sld_action("8");
      if (m_guiltyID)
      {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
      }
    }

    /// <summary>
    /// Paging is done by rewriting N; see the "prev" branch of the action.
    /// </summary>
    private void btn_prev_Click(object sender, EventArgs e)
    { ath_dim_pos_sld_action("prev"); }

    private void btn_next_Click(object sender, EventArgs e)
    { ath_dim_pos_sld_action("next"); }


    /// <summary>
    /// Dispatches on key: "txt_lst" for a list selection, "0" to "8" for a tile, "prev" or "next"
    /// for paging. All state comes from the "*DL_SLD*" configuration item, so it stays consistent
    /// across calls.
    /// </summary>
    private void ath_dim_pos_sld_action(string key)
    {
      // Prevents feedback while the defaults routines change the list selection themselves.
      if (m_defaults_is_running)
        return;

      Cpl_Net.DataItem[] sym_lst = new Cpl_Net.DataItem[0];
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "SYM_LST" }, ref sym_lst);

      int m = 0;
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "M" }, ref m);

      int n = 0;
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "N" }, ref n);

      int pg = 0;
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "PAGE" }, ref pg);

      // Index of the first entry on the current page, e.g. page 2 with m = 6 gives 12.
      int base0 = pg * m;

      if (key == "txt_lst")
      {
        int new1 = 0;
        if (lb_txt_lst.Items.Count > 0)
        {
          new1 = lb_txt_lst.SelectedIndex;

          // Old and new positions relative to the page: with base0 = 9, old N = 10 and new index
          // 13, n1 = 4 and m1 = 1.
          int n1 = new1 - base0;
          int m1 = n - base0;

          // N must be written before any redraw, because ath_dim_pos_sld_defaults derives the page
          // from it.
          Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "N" }, new1);

          m_pos = new1;

          #region //** Bild-Update
          // When the new entry lies on the shown page only two tiles are redrawn, the old one
          // plain and the new one highlighted; otherwise the whole page that holds N is rebuilt.
          if (0 <= n1 && n1 <= m - 1)
          {
            if (sym_lst.Length > 0)
            {
              Cpl_Net.DataItem data = new Cpl_Net.DataItem();

              if ((base0 + m1) <= sym_lst.Length)
              {
                data = sym_lst[base0 + m1];
                ath_dim_pos_sld_image(m1, data, false);
              }

              data = new Cpl_Net.DataItem();

              if ((base0 + n1) <= sym_lst.Length)
              {
                data = sym_lst[base0 + n1];
                ath_dim_pos_sld_image(n1, data, true);
              }

              #region //** Label setzen
              // The label uses the absolute index, not the tile position.
              Cpl_Net.DataItem dataA = sym_lst[new1];
              string label1 = "";
              dataA.get("LABEL", ref label1);

              lbl_text.Text = label1;
              #endregion Label setzen
            }
          }
          else
          {
            ath_dim_pos_sld_defaults();
          }
          #endregion Bild-Update
        }
      }
      else if (key == "0" | key == "1" | key == "2" | key == "3" | key == "4" |
                 key == "5" | key == "6" | key == "7" | key == "8")
      {
        // The key is a digit, so the tile number maps to entry base0 + a, e.g. tile 4 on page 1
        // with m = 9 is entry 13.
        var a = Convert.ToInt32(key);
        int new1 = base0 + a;

        int m1 = n - base0;

        Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "N" }, new1);

        #region //** Bild-Update
        Cpl_Net.DataItem data = new Cpl_Net.DataItem();

        if ((base0 + m1) <= sym_lst.Length)
        {
          data = sym_lst[base0 + m1];
          ath_dim_pos_sld_image(m1, data, false);
        }

        data = new Cpl_Net.DataItem();

        if ((base0 + a) <= sym_lst.Length)
        {
          data = sym_lst[base0 + a];
          ath_dim_pos_sld_image(a, data, true);
        }
        #endregion Bild-Update

        // Setting a different SelectedIndex raises SelectedIndexChanged, so the action runs again
        // with "txt_lst"; since N already holds new1 there, the old and new positions are equal
        // and the same tile is redrawn highlighted.
        lb_txt_lst.SelectedIndex = new1;

        #region //** Label setzen
        Cpl_Net.DataItem dataA = sym_lst[new1];
        string label1 = "";
        dataA.get("LABEL", ref label1);

        lbl_text.Text = label1;
        #endregion Label setzen

        // m_picID equals a here, so this tests whether the tile has an entry: with 12 entries, m =
        // 9 and page 1, tile 3 gives 12, which is not below 12, so the flag turns false.
        if (base0 + m_picID < sym_lst.Length)
          m_guiltyID = true;
        else
          m_guiltyID = false;
      }
      else if (key == "prev")
      {
        // N goes to the last entry of the previous page, e.g. base0 = 9 gives N = 8 and page 0
        // after the redraw; the button is only enabled off the first page.
        int pg1 = base0 - 1;

        Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "N" }, pg1);
        ath_dim_pos_sld_defaults();
      }
      else if (key == "next")
      {
        // N goes to the first entry of the next page, e.g. page 0 with m = 9 gives N = 9 and page
        // 1.
        int pg1 = base0 + m;

        Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "N" }, pg1);
        ath_dim_pos_sld_defaults();
      }
    }

    /// <summary>
    /// Builds the symbol array and all "*DL_SLD*" state and refills the list; the running flag
    /// stays set the whole time so list events raised while refilling are ignored.
    /// </summary>
    private void ath_dim_pos_sld_defaults0(string titel, string source, int bit, string use, int pos)
    {
      m_defaults_is_running = true;

      if (titel.Length > 0)
      { setFormText("", titel); }
      else
      { setFormText("CPL030", "Auswahl"); }

      // An empty application name falls back to "ATH" before it is passed to the initialisers.
      string _appl = "";
      Cpl_Net.Main.cfgGet(new object[] { "*LDR*", "APPL" }, ref _appl);
      if (_appl.Length == 0)
        _appl = "ATH";

      Cpl_Net.DataItem data = new Cpl_Net.DataItem();

      if (use == "PANEL")
        data = PanelWorkshopDlg.ath_panel_workshop_sym_lst();
      else
        data = ath.dim_pos_sym_lst(bit, use);


      object[] keys = new object[0];
      data.getKeyList(ref keys);

      // The array has one slot per key; a key whose item comes back null leaves its slot null.
      Cpl_Net.DataItem[] sym_lst = new Cpl_Net.DataItem[keys.Length];

      if (keys != null && keys.Length > 0)
      {
        for (int i = 0; i < keys.Length; i++)
        {
          Cpl_Net.DataKey _key = new Cpl_Net.DataKey();
          _key.set(keys[i]);

          Cpl_Net.DataItem dataS = data.get(_key);
          if (dataS != null)
            sym_lst[i] = dataS;
        }
      }

      int ns = sym_lst.Length;

      // Tile count per page: 4 for up to four entries, 6 for five or six, 9 for anything more, in
      // which case the list is paged.
      int m = 0;

      if (ns <= 4)
        m = 4;
      else if (ns <= 6)
        m = 6;
      else if (ns <= 9)
        m = 9;
      else
        m = 9;

      // The position is clamped to 0..count-1, so pos1 never goes past the last index.
      // Example: pos 3 gives page (3-1)/m = 0 with m = 4.
      int pos1 = (int)Math.Min(Math.Max(pos, 0), Math.Max(ns - 1, 0));

      // C# integer division truncates toward zero, so pos1 = 0 also gives page 0. The stored page
      // is not final: ath_dim_pos_sld_defaults recomputes it as N / m, so pos1 = 4 with m = 4 ends
      // up on page 1.
      int pg = (pos1 - 1) / m;

      Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "SYM_LST" }, sym_lst);
      Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "N" }, pos1);
      Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "PAGE" }, pg);
      Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "M" }, m);
      Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "SOURCE" },
                              source);

      // Only "P" and "G" run an initialiser; "PANEL" and other values store nothing beyond the
      // "*DL_SLD*" state.
      if (use == "P")
      {
        cpl_dim_pos_init0(_appl);
      }
      else if (use == "G")
      {
        cpl_dim_bgla_init0(_appl);
      }

      // Entries that are null or lack LABEL add no row, so list rows match sym_lst indices only
      // while every entry has a label.
      lb_txt_lst.Items.Clear();

      for (int i = 0; i < sym_lst.Length; i++)
      {
        string label1 = "";

        if (sym_lst[i] != null && sym_lst[i].get("LABEL", ref label1))
        { lb_txt_lst.Items.Add(label1); }
      }

      m_defaults_is_running = false;
    }

    /// <summary>
    /// Redraws the page containing N, selects N in the list, shows its label and enables the paging
    /// buttons; it relies on the state stored by ath_dim_pos_sld_defaults0.
    /// </summary>
    private void ath_dim_pos_sld_defaults()
    {
      m_defaults_is_running = true;

      Cpl_Net.DataItem[] sym_lst = new Cpl_Net.DataItem[0];
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "SYM_LST" }, ref sym_lst);

      int m = 0;
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "M" }, ref m);

      int n = 0;
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "N" }, ref n);

      int pg = 0;
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "PAGE" }, ref pg);

      // The stored page is replaced by N / m, e.g. N = 13 and m = 6 give page 2 and base0 = 12.
      pg = n / m;
      int base0 = pg * m;
      Cpl_Net.Main.cfgSet(new object[] { "*DL_SLD*", "PAGE" }, pg);


      #region //** Listbox-Update
      if (lb_txt_lst.Items.Count > 0)
      { lb_txt_lst.SelectedIndex = n; }
      #endregion Listbox-Update

      #region //** Bilder updaten
      int i = 0;
      // Array order matches the designer layout: img0 to img8 form a 3 by 3 grid read row by row,
      // so tile i is the i-th cell; only the first m tiles are touched.
      CplDisplayImage[] ImageS = new CplDisplayImage[] { img0, img1, img2, img3, img4,
                                                                       img5, img6, img7, img8 };

      if (sym_lst.Length > 0)
      {
        for (; i < m; i++)
        {
          Cpl_Net.DataItem data = new Cpl_Net.DataItem();

          // Tiles backed by an entry are drawn and enabled, and the one at N is highlighted.
          if ((base0 + i) < sym_lst.Length)
          {
            ImageS[i].Visible = true;

            data = sym_lst[base0 + i];

            bool act = false;
            if (n == (base0 + i))
              act = true;

            ath_dim_pos_sld_image(i, data, act);
            ImageS[i].zoomExtents();
            ImageS[i].m_transparent = false;
            ImageS[i].Enabled = true;
          }
          else
          {
            //** Daten, falls keine vorhanden sind
            ImageS[i].gdx().clear();
            // Tiles past the end of the list are emptied and disabled, so they cannot be clicked.
            ImageS[i].zoomExtents();
            ImageS[i].m_transparent = true;
            ImageS[i].Enabled = false;
          }

          #region //** Bezeichnungs-Label (nicht bei ZEB) updaten
          // Only the tile at N sets the label, so the text always belongs to the current entry.
          if (n == base0 + i)
          {
            data = sym_lst[base0 + i];

            string label1 = "";
            data.get("LABEL", ref label1);

            if (n == (base0 + i))
              lbl_text.Text = label1;
          }
          #endregion
        }
      }
      #endregion Bilder updaten

      #region //** Buttons prüfen
      // Prev is enabled once N is at least m, i.e. off the first page. Next needs another page:
      // with 12 entries and m = 9, page 0 gives 9 < 12 and page 1 gives 18, which is not below 12.
      btn_prev.Enabled = ((n + 1) > m) ? true : false;
      btn_next.Enabled = (((pg + 1) * m) < sym_lst.Length) ? true : false;
      #endregion Buttons prüfen
      m_defaults_is_running = false;
    }

    /// <summary>
    /// Renders one symbol into a tile: builds a filter from the configured source plus the symbol's
    /// GEN data, builds a loader item with the display mode, then draws and zooms. The result is
    /// always true.
    /// </summary>
    private bool ath_dim_pos_sld_image(int tile, Cpl_Net.DataItem data, bool act)
    {
      //** determine default source
      string _source = "";
      Cpl_Net.Main.cfgGet(new object[] { "*DL_SLD*", "SOURCE" }, ref _source);

      Cpl_Net.DataItem dataS = Cpl_Net.Main.ldrSubtypes();

      string _source1 = "";
      dataS.get(new object[] { "POS", "SOURCE" }, ref _source1);

      string _source2 = "";
      dataS.get(new object[] { "PANEL", "SOURCE" }, ref _source2);

      string _source3 = "";
      dataS.get(new object[] { "BAR", "SOURCE" }, ref _source3);

      string subtype = "";
      // The subtype is the one whose SOURCE equals the stored dialog source; if none match it
      // stays empty and the SOURCE1 lookup uses an empty key.
      if (_source == _source1)
      {
        subtype = "POS";
      }
      else if (_source == _source2)
      {
        subtype = "PANEL";
      }
      else if (_source == _source3)
      {
        subtype = "BAR";
      }

      string source1 = "";
      dataS.get(new object[] { subtype, "SOURCE1" }, ref source1);

      //** initialize attribute values
      Cpl_Net.DataItem filter = Cpl_Net.Main.cfgGet(_source);
      if (filter == null)
        filter = new Cpl_Net.DataItem();

      Cpl_Net.DataItem ldr = Cpl_Net.Main.cfgGet("*LDR*");
      if (ldr == null)
        ldr = new Cpl_Net.DataItem();

      // The highlighted tile gets mode 0, every other tile gets 5.
      ldr.set("CMODE", act ? 0 : 5);

      // The loader receives the reciprocal of the cannoscalevalue variable.
      double statte_anno_scale = 1.0 / (double)Cpl_Net.Main.acadGetVar("cannoscalevalue");
      ldr.set("CANNOSCALEVALUE", statte_anno_scale);

      Cpl_Net.VertexArray VL = new Cpl_Net.VertexArray();

      // Only the "*DIM_POS*" source gets a vertex list, one vertex at (-5, -5, 0).
      if (_source == "*DIM_POS*")
      {
        VL.append(new Cpl_Net.Vertex(new Cpl_Net.Point3d(-1.0 * 5.0, -1.0 * 5.0, 0.0),
                                          new Cpl_Net.Point3d(0.0, 0.0, 0.0)));
      }

      if (VL.len() > 0)
        filter.set("VL", VL);

      Cpl_Net.Main.cfgGet(_source);

      int is_dim = 0;
      bool is_diminitial = false;
      // IS_DIM counts as set only when it equals 1; it is then stored back as a bool.
      if (filter.get("IS_DIM", ref is_dim) && is_dim == 1)
        is_diminitial = true;

      if (is_diminitial)
        filter.set("IS_DIM", is_diminitial);

      int rows = 0;
      if (data.get("ROWS", ref rows))
        ldr.set("ROWS", rows);

      Cpl_Net.DataKey _key = new Cpl_Net.DataKey();
      _key.set("GEN");
      Cpl_Net.DataItem gen = data.get(_key);

      // Values from the symbol's GEN item overwrite the matching filter values.
      filter.mergeFrom(gen, Cpl_Net.MergeMode.Overwrite);

      int frame = 0;
      filter.get("FRAME", ref frame);
      // The "*DIM_BGLA*" source always has bit 128 set in FRAME.
      if (_source == "*DIM_BGLA*")
        frame = frame | 128;

      filter.set("FRAME", frame);


      #region//** New rule: source1 und is_incr immer auslesen
      // is_dim is reused here to hold IS_INCR of the subtype's SOURCE1 item.
      is_dim = 0;
      Cpl_Net.Main.cfgGet(new object[] { source1, "IS_INCR" }, ref is_dim);
      #endregion

      // The START text is shown for panels or whenever increment is on.
      bool pos = "PANEL" == subtype || is_dim == 1;

      #region//** Texte
      #region//** bez + start
      string bez = "";
      Cpl_Net.Main.cfgGet(new object[] { source1, "BEZ" }, ref bez);

      string az = "";
      if (pos)
        Cpl_Net.Main.cfgGet(new object[] { source1, "START" }, ref az);
      #endregion

      #region//** is_dim
      // Without IS_DIM in the filter, the subtype's SOURCE1 setting decides.
      if (!is_diminitial)
        Cpl_Net.Main.cfgGet(new object[] { source1, "IS_DIM" }, ref is_diminitial);
      #endregion

      #region//** unitcontrol
      #region//** dim_len
      string dim_len = "";
      Cpl_Net.Main.cfgGet(new object[] { "FORMAT", "LABEL", "EXTENSION" }, ref dim_len);

      // The dimension text wraps the configured extension between X and Y, e.g. an extension " x "
      // gives "X x Y".
      string XBY = "X" + dim_len + "Y";
      #endregion

      #region//** splitt_len +2rows
      // Any of the low four FRAME bits selects the split layout; bits 16 and 32 select the
      // frame-only variant.
      bool splitt_len = (frame & 15) > 0;
      #endregion

      #region//** only_frame
      bool only_frame = (frame & 48) > 0;
      #endregion
      #endregion

      #region//** modification

      #region//** rows
      data.get("ROWS", ref rows);
      string[] sa = new string[0];

      // Without split the row count picks the lines: 1 gives "POS-001 XY"-style single text, 2
      // gives name and number or name+number and dimension, 3 gives all three apart. Any other
      // count leaves no text.
      if (!splitt_len)
      {
        if (rows == 1)
          sa = new string[] { bez + az + (is_diminitial ? " " + XBY : "") };
        else if (rows == 2 & is_diminitial)
          sa = new string[] { bez + az, XBY };
        else if (rows == 2)
          sa = new string[] { bez, az };
        else if (rows == 3)
          sa = new string[] { bez, az, XBY };
      }
      //** splitt_len
      else
      {
        // Frame-only puts a space between name and number; either form adds the dimension text as
        // a second line when dimensioning is on.
        if (only_frame)
        {
          sa = new string[] { bez + " " + az };

          if (is_diminitial)
            sa = CplArray.Append(sa, XBY);
        }
        else
        {
          sa = new string[] { bez + az };

          if (is_diminitial)
            sa = CplArray.Append(sa, XBY);
        }
      }

      filter.set("TXT", sa);
      #endregion

      #endregion
      #endregion
      QuavaNorSharp.Controls.CplDisplayImage[] ImageS =
                new QuavaNorSharp.Controls.CplDisplayImage[] { img0, img1, img2, img3, img4,
                                                                          img5, img6, img7, img8 };

      // The tile is cleared before drawing so the previous symbol does not remain, and zoomed
      // afterwards to fit the new one.
      ImageS[tile].gdx().clear();
      BarWorkshopDlg.ldr_image(ImageS[tile], filter, ldr);
      ImageS[tile].zoomExtents();

      return true;
    }

    /// <summary>
    /// Prepares the position-label setup: writes the loader settings under "*LDR*", takes defaults
    /// from "*POS*", else "*ATH_OBJ_PROP*"/"*POS*", else an empty item, fills missing values,
    /// merges the chosen symbol's GEN data into "*DIM_POS*" and stores the defaults back under
    /// "*POS*".
    /// </summary>
    public static Cpl_Net.DataItem cpl_dim_pos_init0(string _appl)
    {

      Cpl_Net.AttributeMgr attributeMgrDimPos = new Cpl_Net.AttributeMgr("LDR", "POS");
      attributeMgrDimPos.init();

      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "APPL" }, _appl);

      //** SOURCE der verwendeten Stelle = "*DIM_POS*"/"*DIM_BGLA*"
      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "SOURCE" }, "*DIM_POS*");

      //** Type der verwendeten Stelle = "POS"/"G"
      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "POS");

      //** Textgenerierung = 1 / nicht = 0 (Bau Abschlussgeschoss +- etc.)
      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "TXTGEN" }, 0);


      // Symbol list for flag value 3 and use "P"; its keys are the valid SYM values.
      Cpl_Net.DataItem data = ath.dim_pos_sym_lst(3 + 0, "P");

      Cpl_Net.DataItem defaults = Cpl_Net.Main.cfgGet("*POS*");
      if (defaults == null)
        defaults = Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*POS*" });
      if (defaults == null)
        defaults = new Cpl_Net.DataItem();

      #region //** LAYER
      // LAYER is removed from the defaults by setting it to null.
      defaults.set("LAYER", null);
      #endregion LAYER

      #region //** SYM
      string sym = "";
      defaults.get("SYM", ref sym);

      object[] keys = new object[0];
      if (data != null)
        data.getKeyList(ref keys);

      // A stored symbol not among the list keys is replaced by the first key; with no keys the
      // stored value stays.
      if (keys.Length > 0 && (Array.IndexOf(keys, sym) == -1))
        sym = (string)keys[0];
      #endregion

      #region //** BEZ
      string bez = "";
      defaults.get("BEZ", ref bez);
      if (bez.Length == 0)
        bez = Cpl_Net.Main.msgGet("BGLA41", "POS-");
      #endregion BEZ

      #region //** START
      string start = "";
      defaults.get("START", ref start);
      if (start.Length == 0)
        start = "001";
      #endregion START

      #region //** INCR
      int incr = 0;
      // INCR falls back to 1 only when it is absent, so a stored 0 is kept.
      if (!defaults.get("INCR", ref incr))
        incr = 1;
      #endregion INCR

      defaults.set("SYM", sym);
      defaults.set("BEZ", bez);
      defaults.set("START", start);
      defaults.set("INCR", incr);
      defaults.set("IS_INCR", 1);

      Cpl_Net.DataKey _key = new Cpl_Net.DataKey();
      _key.set(new object[] { sym, "GEN" });
      // The GEN sub-item of the chosen symbol is what gets merged into the source item.
      Cpl_Net.DataItem gen = data.get(_key);

      Cpl_Net.DataItem dimPos = Cpl_Net.Main.cfgGet("*DIM_POS*");
      if (dimPos != null)
      {
        dimPos.mergeFrom(gen, Cpl_Net.MergeMode.Overwrite);

        Cpl_Net.Main.cfgSet("*DIM_POS*", dimPos);
      }
      else
        Cpl_Net.Main.cfgSet("*DIM_POS*", gen);

      Cpl_Net.Main.cfgSet("*POS*", defaults);

      return defaults;
    }

    /// <summary>
    /// Same pattern for the PANEL subtype: the source keys come from ldrSubtypes, each setting is
    /// normalised to its allowed values, the symbol list depends on IS_INCR and IS_DIM, and FRAME
    /// of the source gets bit 128 when it exists.
    /// </summary>
    public static Cpl_Net.DataItem cpl_dim_bgla_init0(string _appl)
    {
      #region //** Grundarbeiten
      string subtype = "PANEL";

      //** CURRENT LDR-Text
      Cpl_Net.DataItem dataS = Cpl_Net.Main.ldrSubtypes();

      string source = "";
      dataS.get(new object[] { subtype, "SOURCE" }, ref source);

      string source1 = "";
      dataS.get(new object[] { subtype, "SOURCE1" }, ref source1);

      Cpl_Net.AttributeMgr attributeMgrDimPos = new Cpl_Net.AttributeMgr("LDR", "PANEL");
      attributeMgrDimPos.init();

      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "APPL" }, _appl);
      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "SOURCE" }, source);
      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "TYPE" }, subtype);
      Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "TXTGEN" }, 0);

      // Defaults come from the subtype's SOURCE1 item, else "*ATH_OBJ_PROP*"/"*BGLA*", else a new
      // empty item.
      var defaults = Cpl_Net.Main.cfgGet(source1);
      if (defaults == null)
        defaults = Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*BGLA*" });
      if (defaults == null)
        defaults = new Cpl_Net.DataItem();
      #endregion


      #region//** is_var
      int is_var = -1;
      defaults.get("IS_VAR", ref is_var);

      // Any value other than 0 or 1, including a missing one left at -1, becomes 0.
      if (is_var != 0 && is_var != 1)
        is_var = 0;
      #endregion


      #region//** Vorbelegung vorn Layer
      string[] VL_lay = ath.dim_pos_layer();
      #endregion

      #region //** TYPE
      string argt = "";
      defaults.get("TYPE", ref argt);

      if (argt != "G" && argt != "P")
        argt = "G";
      #endregion


      #region//** VL_layer
      string vl_lay = "";
      defaults.get("VL_LAY", ref vl_lay);

      // A layer not in the offered list is first replaced by "1-0", and if that is not listed
      // either, by the first list entry; an empty list leaves the value unchanged.
      if (VL_lay.Length > 0 && Array.IndexOf(VL_lay, vl_lay) == -1)
        vl_lay = "1-0";

      if (VL_lay.Length > 0 && Array.IndexOf(VL_lay, vl_lay) == -1)
        vl_lay = VL_lay[0];
      #endregion

      #region //** BEZ + START
      string bez = "";
      defaults.get("BEZ", ref bez);
      if (bez.Length == 0)
        bez = Cpl_Net.Main.msgGet("BGLA21", "IG-");

      string az = "";
      defaults.get("START", ref az);
      if (az.Length == 0)
        az = "001";
      #endregion

      // A missing or invalid IS_INCR becomes 1.
      int is_incr = -1;
      defaults.get("IS_INCR", ref is_incr);
      if (is_incr != 0 && is_incr != 1)
        is_incr = 1;

      #region //** abstand
      double abstand = 0.0;
      // Without a stored DE the spacing comes from acad_unit4_scale with 15.0 and 0.25.
      if (!defaults.get("DE", ref abstand))
        Cpl_Net.Main.acad_unit4_scale(15.0, 0.25, ref abstand);
      #endregion


      #region //** IS_DIM
      int is_dim = -1;  //** immer mit Bemassung
      defaults.get("IS_DIM", ref is_dim);
      if (is_dim != 0 && is_dim != 1)
        is_dim = 1;
      #endregion

      #region //** DIM
      int dim = -1;
      defaults.get("DIM", ref dim);
      if (dim != 0 && dim != 1)
        dim = 1;
      #endregion DIM

      #region //** TXT
      int txt = -1;
      defaults.get("TXT", ref txt);
      if (txt != 0 && txt != 1)
        txt = 1;
      #endregion TXT


      // The flag combines the settings: 1 + 2 * IS_INCR + 4 * IS_DIM, e.g. 7 when both are 1 and 1
      // when both are 0.
      Cpl_Net.DataItem data = ath.dim_pos_sym_lst(1 + (2 * is_incr) + (4 * is_dim), "G");

      #region //** SYM
      string sym = "";
      defaults.get("SYM", ref sym);

      object[] keys = new object[0];
      if (data != null)
        data.getKeyList(ref keys);

      if (keys.Length > 0 && (Array.IndexOf(keys, sym) == -1))
        sym = (string)keys[0];
      #endregion

      #region //** SIDE
      string side = "";
      defaults.get("SIDE", ref side);
      // SIDE is limited to "WEATHER" or "ROOM"; anything else becomes "WEATHER".
      side = (side == "WEATHER" || side == "ROOM") ? side : "WEATHER";
      #endregion


      // LAYER, TYPE and INCR are removed from the stored defaults by setting them to null.
      defaults.set("LAYER", null);
      defaults.set("TYPE", null);
      defaults.set("INCR", null);
      defaults.set("DE", abstand);
      defaults.set("IS_VAR", is_var);
      defaults.set("VL_LAY", vl_lay);
      defaults.set("SYM", sym);
      defaults.set("TXT", txt);
      defaults.set("BEZ", bez);
      defaults.set("START", az);
      defaults.set("IS_INCR", is_incr);
      defaults.set("IS_DIM", is_dim);
      defaults.set("DIM", dim);
      defaults.set("SIDE", side);


      Cpl_Net.DataKey _key = new Cpl_Net.DataKey();
      _key.set(new object[] { sym, "GEN" });
      Cpl_Net.DataItem gen = data.get(_key);

      Cpl_Net.DataItem dimBgla = Cpl_Net.Main.cfgGet(source);
      if (dimBgla != null)
      {
        dimBgla.mergeFrom(gen, Cpl_Net.MergeMode.Overwrite);

        Cpl_Net.Main.cfgSet(source, dimBgla);
      }
      else
        Cpl_Net.Main.cfgSet(source, gen);

      int frame = 0;
      // Bit 128 is added only when the source already has a FRAME value.
      if (Cpl_Net.Main.cfgGet(new object[] { source, "FRAME" }, ref frame))
        Cpl_Net.Main.cfgSet(new object[] { source, "FRAME" }, 128 | frame);


      // The layer is created only for a non-empty name.
      if (vl_lay.Length > 0)
        Cpl_Net.Main.matLayerMake(vl_lay);

      // The normalised defaults go back under SOURCE1, the key they were read from first.
      Cpl_Net.Main.cfgSet(source1, defaults);

      return defaults;
    }
  }
}
