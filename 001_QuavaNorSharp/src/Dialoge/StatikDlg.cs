/*
 * Lets the user edit a beam statics model held in m_current_statik inside a WinForms dialog, as
 * one part of a partial class. CheckUnit picks a display mode, m_dlg_darstellung, from the drawing
 * unit. setRscMAP and createUser read that mode for captions and default units, so CheckUnit has
 * to run before them. The fill methods copy supports and loads from the model into grids, and
 * DrawCurrentStatik redraws the model in an image control. Edits go into the model first
 * (modifyBeam, createTyp) and are then shown again. The flags m_first and m_update_mat keep event
 * handlers quiet while controls are filled by code.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Models.Static;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Interfaces;

namespace QuavaNorSharp.Dialoge
{
  /// <summary>
  /// das Modeless-Dialog besteht aus einem WFC-Dlog jn einem AcUi-Dlg.
  /// Beide werden gekoppelt.
  /// </summary>
  public partial class StatikDlg : CplForm
  {

    /// <summary>
    /// skaliert auf die gewünschte Breite
    /// </summary>
    /// <param name="srcImg"></param>
    /// <param name="dblWidth"></param>
    /// <returns></returns>
    private Bitmap ResizeMe(Image srcImg, double dblWidth)
    {
      // dblRatio is the target height: the width scaled by the source's height/width ratio. The
      // division is done in double because dblWidth is double. Example: a 34x20 source resized to
      // 17 gives 17 / 34 * 20 = 10, so the bitmap is 17x10.
      double dblRatio = dblWidth / srcImg.Width * srcImg.Height;
      // The casts truncate, so a height of 10.9 becomes 10 pixels. new Bitmap throws
      // ArgumentException if a size is 0, so the source must not be so flat that its scaled height
      // truncates to zero.
      Bitmap resizedimage = new Bitmap((int)dblWidth, (int)dblRatio);

      // The using block disposes the Graphics before the bitmap is returned; the caller owns the
      // returned Bitmap.
      using (var graphicsHandle = Graphics.FromImage(resizedimage))
      {
        graphicsHandle.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
        // Drawing into a rectangle the size of the whole bitmap stretches the source to exactly
        // the truncated target size, so there is no border and no cropping.
        graphicsHandle.DrawImage(srcImg, new Rectangle(0, 0, (int)dblWidth, (int)dblRatio));
      }

      return resizedimage;
    }

    /// <summary>
    /// setzt je nach Einheit die darstellungsvariable m_dlg_darstellung
    /// </summary>
    /// <param name="currentacadunit"></param>
    private void CheckUnit(lUnit currentacadunit)
    {
      // Einheiten = cm, cm^4, N/mm^2, kN
      // oder m, m^4, N, N/mm^2

      switch (currentacadunit)
      {
        // mm ------------> 
        case lUnit.UN_MILLIMETER: // 1
          // Millimeter, centimeter, meter, decimeter, kilometer and yard select display 1. Inch,
          // foot, micron, feet-and-inch and every unlisted unit select display 0.
          m_dlg_darstellung = 1;
          break;

        // cm ------------> 
        case lUnit.UN_CENTIMETER: // 2
          m_dlg_darstellung = 1;
          break;
 
        // m ------------> 
        case lUnit.UN_METER: // 3
          m_dlg_darstellung = 1;
          break;

        // "in" ------------> 
        case lUnit.UN_INCH: // 4
          m_dlg_darstellung = 0;
          break;

        // Fuß------------> 
        case lUnit.UN_FOOT: // 5
          m_dlg_darstellung = 0;
          break;

        // Mikron ------------> 
        case lUnit.UN_MICRON: // 6
          m_dlg_darstellung = 0;
          break;

        // Feet/Inch ------------> 
        case lUnit.UN_FEET_AND_INCH: // 7
          m_dlg_darstellung = 0;
          break;

        // Dezimeter
        case lUnit.UN_DECIMETER: // 8
          m_dlg_darstellung = 1;
          break;

        // Kilometer
        case lUnit.UN_KILOMETER: // 9
          m_dlg_darstellung = 1;
          break;

        // Yards
        case lUnit.UN_YARD: // 10
          m_dlg_darstellung = 1;
          break;

        // default ... so wie bisher
        default:
          m_dlg_darstellung = 0;
          break;
      }


      // setzt je nach m_dlg_darstellung die Anzeigeeinheiten
      if (m_dlg_darstellung == 0)
      {
        // Display 0 pairs inch lengths (feet in a foot drawing, as getUnit captions them) with
        // inch deflections. Display 1 pairs centimeter lengths with millimeter deflections.
        m_dlgeinheiten_laenge = currentacadunit == lUnit.UNIT_FUSS ? lUnit.UN_FOOT : lUnit.UN_INCH;
        m_dlgeinheiten_durchbiegung = lUnit.UN_INCH;
      }
      else
      {
        // Display 1 uses the same units whatever the drawing unit is, so a meter drawing still
        // shows lengths in cm and deflections in mm.
        m_dlgeinheiten_laenge = lUnit.UN_CENTIMETER;
        m_dlgeinheiten_durchbiegung = lUnit.UN_MILLIMETER;
      }
    }

    /// <summary>
    /// übernimmt die STD-Stützen in den Datagridview
    /// </summary>
    private void StatikDlg_AddSupportToDatagridview()
    {
      // getSupport() with no argument returns the number of supports. The indexed overload fills
      // drag_support with the entry at nr, through ref.
      int support_cnt = m_current_statik.getSupport();
      for (int nr = 0; nr < support_cnt; nr++)
      {
        // A new support object and fresh defaults on each pass keep one row's values from carrying
        // into the next.
        ATH_STD_Support drag_support = new ATH_STD_Support();
        m_current_statik.getSupport(nr, ref drag_support);

        string label = "";
        double pos_l = 0.0;
        support_type typ = support_type.fest;
        drag_support.get(ref label, ref pos_l, ref typ);


        string supname = "";
        // Only fest is shown as clamped. Every other support type gets the pinned caption.
        // Captions come from the message file, with the German text as fallback.
        if (typ == support_type.fest)
        {
          var image = ResizeMe(QuavaNorSharp.Properties.Resources.STIK_Support_fix, 17);
          supname = Main.msgGet("ATH_FS_STATIK_030", "eingespannt");
        }
        else
        {
          var image = ResizeMe(QuavaNorSharp.Properties.Resources.STIK_Support_pinned, 17);
          supname = Main.msgGet("ATH_FS_STATIK_031", "gelenkig");
        }

        // UpdateLine writes columns label, position and type caption into row nr. Column 1
        // (position) is made editable on every pass, so a row locked during an earlier buckling
        // fill is unlocked again.
        cplDataGridView1_Support.UpdateLine(nr, new object[] { label, pos_l, supname });
        cplDataGridView1_Support.setReadOnly(nr, 1, false);

        // für Knickung Stützpunkt nicht editierbar
        if (m_current_statik.m_euler == 1)
        {
          cplDataGridView1_Support.setReadOnly(nr, 1, true);
        }
      }
      // Rows from support_cnt onward are dropped, so the grid shrinks when supports are removed
      // from the model. Example: a grid with 3 rows and a model with 2 supports keeps rows 0 and
      // 1.
      cplDataGridView1_Support.RemoveLinesFrom(support_cnt);
    }

    /// <summary>
    /// übernimmt die STD-Lasten in den Datagridview
    /// </summary>
    private void StatikDlg_AddLoadToDatagridview()
    {
      // The old value is kept and restored at the end, so a call made while m_first is already
      // true leaves it true.
      bool oldFirst = m_first;
      m_first = true;   // nur um den SelectionChange zu unterdrücken

      // für verschiedene Lasten gibt es je eine eigene Datagrid mit den Einaben
      int cnt_pk = 0;
      // Each grid keeps its own row counter, because the model index nr is not the row index.
      // Example: loads [point, uniform, point] fill Load rows 0 and 1 and Trapez row 0.
      int cnt_vt = 0;
      int cnt_trapez = 0;

      // All three grids are cleared up front, unlike the support grid, which is trimmed.
      // UpdateLine then rebuilds every row from index 0.
      cplDataGridView1_Load.Rows.Clear();
      cplDataGridView1_Verteilte.Rows.Clear();
      cplDataGridView1_Trapezlasten.Rows.Clear();

      int load_cnt = m_current_statik.getLoad();


      for (int nr = 0; nr < load_cnt; nr++)
      {
        ATH_STD_Load drag_load = new ATH_STD_Load();
        m_current_statik.getLoad(nr, ref drag_load);

        string label = "";
        double a = 0.0;
        Lastfall typ = Lastfall.Punktlast;
        Lastart lastart = Lastart.Nutzlast;
        double b = 0.0;
        double f = 0.0;
        double d = 0.0;
        double e = 0.0;
        double gamfsig = 0.0;
        // getLoad fills the label, load case, positions a and b, value f, load kind, d and e
        // through ref. The locals above are the defaults if nothing is written.
        drag_load.getLoad(ref label, ref typ, ref a, ref b, ref f, ref lastart, ref d, ref e);

        // For asymmetric loads the value read into e is moved to gamfsig and converted with
        // setDistributed, then e is zeroed. The asymmetric row shows gamfsig in the column where
        // other distributed rows show e.
        if (typ == Lastfall.Asymmetrisch)
        {
          gamfsig = e;
          e = 0;
          setDistributed(ref gamfsig);
        }

        // als Bild einlesen .... + auf 17 Pixel skalieren
        Image typedImage = null;
        // Each known case gets its icon scaled to 17 pixels wide. An unknown case leaves
        // typedImage null.
        switch (typ)
        {
          case Lastfall.Punktlast:
            typedImage = QuavaNorSharp.Properties.Resources.STIK_Fall_Punkt;
            typedImage = ResizeMe(typedImage, 17);
            break;

          case Lastfall.VerteilteLast:
            typedImage = QuavaNorSharp.Properties.Resources.STIK_Fall_Verteilt;
            typedImage = ResizeMe(typedImage, 17);
            string loadvert = Main.msgGet("ATH_FS_STATIK_057", "Verteilte");
            break;

          case Lastfall.Dreieckslast:
            typedImage = QuavaNorSharp.Properties.Resources.STIK_Fall_Dreieck;
            typedImage = ResizeMe(typedImage, 17);
            string loaddreieck = Main.msgGet("ATH_FS_STATIK_058", "Dreieck");
            break;

          case Lastfall.Trapezlast:
            typedImage = QuavaNorSharp.Properties.Resources.STIK_Fall_Trapez;
            typedImage = ResizeMe(typedImage, 17);

            string loadtrapez = Main.msgGet("ATH_FS_STATIK_059", "Trapez");
            break;

          case Lastfall.Asymmetrisch:
            typedImage = QuavaNorSharp.Properties.Resources.STIK_Fall_Asymmetrisch;
            typedImage = ResizeMe(typedImage, 17);

            string loadasym = Main.msgGet("ATH_FS_STATIK_111", "Asymmetrisch");
            break;

          default:
            break;
        }

        string lasttypname = "";
        // Only Dauerlast gets the m_loaddauer caption. Any other kind, Nutzlast included, gets
        // m_loadnutz.
        if (lastart == Lastart.Dauerlast)
        {
          lasttypname = m_loaddauer;
        }
        else
        {
          // Nutzlast
          lasttypname = m_loadnutz;
        }


        // Point loads are the only case that goes to cplDataGridView1_Load. Their force is
        // converted with setForce before display. Column 1 (the icon) is always read-only. Column
        // 2 (the position) is locked only in buckling mode.
        if (typ == Lastfall.Punktlast)
        {
          setForce(ref f); // neue Einheit abrufen
          cplDataGridView1_Load.UpdateLine(cnt_pk, new object[] { label, typedImage, a, f, lasttypname });

          cplDataGridView1_Load.setReadOnly(cnt_pk, 1, true);
          cplDataGridView1_Load.setReadOnly(cnt_pk, 2, false);

          if (m_current_statik.m_euler == 1)
            cplDataGridView1_Load.setReadOnly(cnt_pk, 2, true);

          cnt_pk++;
        }
        else
        {
          // Every non-point case is converted with setDistributed. Asymmetric loads go to the
          // Verteilte grid, and uniform, triangle and trapezoid loads share the Trapez grid.
          setDistributed(ref f); // Streckenlast

          if (typ == Lastfall.Asymmetrisch)
          {
            cplDataGridView1_Verteilte.UpdateLine(cnt_vt, new object[] { label, a, d, f, gamfsig, lasttypname });
            cnt_vt++;
          }
          else
          {
            cplDataGridView1_Trapezlasten.UpdateLine(cnt_trapez, new object[] { label, a, d, f, e, lasttypname });
            cnt_trapez++;
          }
        }
      }


      m_first = oldFirst;
    }



    /// <summary>
    /// Each CtrlResourceItem pairs a control name with a message key and a fallback text. Entries
    /// given as string literals name controls or pages without a field reference here.
    /// </summary>
    private void setRscMAP()
    {
      // Name Ok Button, eigener in der Messaqedatei nachgeschlagener Name
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

      // erster Tabstop .... Balken
      RSC_MAP.Add(new CtrlResourceItem(label_balken_laenge.Name, "ATH_FS_STATIK_032", "Länge"));
      RSC_MAP.Add(new CtrlResourceItem("ST_PD_Balken", "ATH_FS_STATIK_033", "Balken"));
      RSC_MAP.Add(new CtrlResourceItem("ST_PD_Trapezlasten", "ATH_FS_STATIK_188", "Strecklasten (gleich / Trapez )"));
      RSC_MAP.Add(new CtrlResourceItem("btn_bst", "ATH_FS_STATIK_034", "Material..."));
      RSC_MAP.Add(new CtrlResourceItem(Label_E_modul.Name, "ATH_FS_STATIK_035", "E-Modul"));
      RSC_MAP.Add(new CtrlResourceItem(Label_B_Sigma.Name, "ATH_FS_STATIK_036", "Festigkeit(Sigma zul.)"));
      RSC_MAP.Add(new CtrlResourceItem(button_B_Querschnitt.Name, "ATH_FS_STATIK_037", "Querschnitt ..."));
      RSC_MAP.Add(new CtrlResourceItem(Label_B_Ix.Name, "ATH_FS_STATIK_038", "Ix"));
      RSC_MAP.Add(new CtrlResourceItem(Label_B_Wx.Name, "ATH_FS_STATIK_039", "Wx"));

      // zweiter Tabstop .... Lasten
      RSC_MAP.Add(new CtrlResourceItem("ST_PD_Lasten", "ATH_FS_STATIK_040", "Punktlasten"));
      RSC_MAP.Add(new CtrlResourceItem("ST_PD_VerteilteLasten", "ATH_FS_STATIK_139", "geneigte Strecklasten"));
      RSC_MAP.Add(new CtrlResourceItem("ST_PD_Parameter", "ATH_FS_STATIK_175", "Berechnungsparameter"));

      RSC_MAP.Add(new CtrlResourceItem(button_L_Punnktlastdazu.Name, "ATH_FS_STATIK_041", "Punktlast dazufügen"));
      // The entry above has already read the button's Name, so the map still holds the original
      // name after Name is cleared.
      button_L_Punnktlastdazu.Name = "";
      RSC_MAP.Add(new CtrlResourceItem(button_L_Verteilte_dazu.Name, "ATH_FS_STATIK_042", "Verteiltelast dazufügen"));
      button_L_Verteilte_dazu.Name = "";

      // dritter Tabstop .... Stützen
      RSC_MAP.Add(new CtrlResourceItem("ST_PD_Stuetzen", "ATH_FS_STATIK_043", "Auflager"));
      RSC_MAP.Add(new CtrlResourceItem(button_stuetze_dazu.Name, "ATH_FS_STATIK_044", "Auflager dazufügen"));
      button_stuetze_dazu.Name = "";


      // vierter Teil (Ergebnis
      RSC_MAP.Add(new CtrlResourceItem(groupBox_Ergebnis_ix.Name, "ATH_FS_STATIK_046", "Querschnitt"));
      RSC_MAP.Add(new CtrlResourceItem(label_result_Ix.Name, "ATH_FS_STATIK_047", "Ix xx"));
      RSC_MAP.Add(new CtrlResourceItem(label_Result_wx.Name, "ATH_FS_STATIK_048", "Wx"));
      RSC_MAP.Add(new CtrlResourceItem(label_Result_Ix_mind.Name, "ATH_FS_STATIK_049", "zulässig"));
      RSC_MAP.Add(new CtrlResourceItem(label_Result_Ix_Eingabe.Name, "ATH_FS_STATIK_050", "gewählt"));
      RSC_MAP.Add(new CtrlResourceItem(tabPage_Ergebnis.Name, "ATH_FS_STATIK_056", "Ergebnisse"));
      RSC_MAP.Add(new CtrlResourceItem(tabPage_Ausgabe.Name, "ATH_FS_STATIK_060", "Ausgabe"));
      RSC_MAP.Add(new CtrlResourceItem(label1_ix_auslastung.Name, "ATH_FS_STATIK_055", "Auslastung"));

      RSC_MAP.Add(new CtrlResourceItem(label_Lastfallbezeichnung.Name, "ATH_FS_STATIK_152", "Bezeichnung ändern"));

      RSC_MAP.Add(new CtrlResourceItem(button_spaltenwechsel_ein_aus.Name, "ATH_FS_STATIK_153", "Spaltenwechsle ein/aus"));
      RSC_MAP.Add(new CtrlResourceItem(button_Vorgabe_speichern.Name, "ATH_FS_STATIK_154", "Als Vorgabe speichern"));
      RSC_MAP.Add(new CtrlResourceItem(button_Vorgabe_entfernen.Name, "ATH_FS_STATIK_155", "Vorgabe entfernen"));
      RSC_MAP.Add(new CtrlResourceItem(button_set_tragfaehigkeit.Name, "ATH_FS_STATIK_176", "Tragfähigkeit"));
      RSC_MAP.Add(new CtrlResourceItem(button_set_Gebrauchstauglichkeit.Name, "ATH_FS_STATIK_177", "Gebrauchstauglichkeit"));

      RSC_MAP.Add(new CtrlResourceItem(button_definiere_laenge.Name, "ATH_FS_STATIK_032", "Gesamtlänge <"));


      // Durchbiegungsparameter (vormals: Schwaches Ix)
      RSC_MAP.Add(new CtrlResourceItem(groupBox_Durchbiegung_Parameter.Name, "ATH_FS_STATIK_183", "Erlaubte Durchbiegung"));
      RSC_MAP.Add(new CtrlResourceItem(label_Balken_durchbiegung.Name, "ATH_FS_STATIK_184", "Balken"));
      RSC_MAP.Add(new CtrlResourceItem(label_Durchbiegung_Konsole.Name, "ATH_FS_STATIK_185", "Konsole"));

      // Sicherheitsfaktoren
      RSC_MAP.Add(new CtrlResourceItem(groupBox_Sicherheitsfaktoren.Name, "ATH_FS_STATIK_186", "Sicherheitsfaktoren"));
      RSC_MAP.Add(new CtrlResourceItem(label_material_sicherheit.Name, "ATH_FS_STATIK_187", "Material"));
      RSC_MAP.Add(new CtrlResourceItem(label_Deadload_safety.Name, "ATH_FS_STATIK_085", "Dauerlast"));
      RSC_MAP.Add(new CtrlResourceItem(label_Live_load_safety.Name, "ATH_FS_STATIK_086", "Nutzlast"));
      RSC_MAP.Add(new CtrlResourceItem(label_Knick_safety.Name, "ATH_FS_STATIK_192", "Sicherheit Knickung"));

      // Berechnungsart
      RSC_MAP.Add(new CtrlResourceItem(groupBox1_Berechne.Name, "ATH_FS_STATIK_189", "Berechne"));
      RSC_MAP.Add(new CtrlResourceItem(radioButton1_statik.Name, "ATH_FS_STATIK_190", "Durchbiegung"));
      RSC_MAP.Add(new CtrlResourceItem(radioButton2_statik.Name, "ATH_FS_STATIK_191", "Knickung (nach Euler)"));


      RSC_MAP.Add(new CtrlResourceItem(label_Querschnitt.Name, "ATH_FS_STATIK_202", "Werte aus Tabelle Schwerpunkt und Momente übernehmen"));
      RSC_MAP.Add(new CtrlResourceItem(label_lambda0.Name, "ATH_FS_STATIK_212", "Grenzschlankheit (Lambda0)"));

     

      RSC_MAP.Add(new CtrlResourceItem(button3.Name, "ATH_FS_STATIK_214", "Reset"));

      RSC_MAP.Add(new CtrlResourceItem(btn_label_edit.Name, "ATH_FS_STATIK_217", "..."));



      // The collected entries are applied to the dialog's controls. The relocations below come
      // after this so they use label_Lastfallbezeichnung's Width after the localized text is set.
      upd("RSC", Controls);

      label_Lastfallbezeichnung.Location = new System.Drawing.Point(label_lastfall.Location.X, label_Lastfallbezeichnung.Location.Y);
      // The edit button sits 5 pixels right of the label. Example: label_lastfall at X 10 and a
      // label width of 80 put the button at X 95.
      btn_label_edit.Location = new System.Drawing.Point(label_lastfall.Location.X + label_Lastfallbezeichnung.Width + 5, btn_label_edit.Location.Y);


      // Label von 1 / 200 setzen (Berechungsparameter)
      label1.Text = Main.msgGet("ATH_FS_STATIK_193", "L / ");
      label_durchbiegung_l.Text = Main.msgGet("ATH_FS_STATIK_193", "L / ");

    

      // Balkenlänge
      string lblBalkenlaenge = Main.msgGet("ATH_FS_STATIK_032", "Länge");
      // label holds the internal unit string that is passed to getUnit, which writes the caption
      // to display into newUnit. Both are reused for each caption below.
      string label = "m";
      string newUnit = "";

      // m
      if (m_dlg_darstellung == 1)
      {
        label_balken_laenge.Text = lblBalkenlaenge;
      }
      // ft
      else
      {
        getUnit(label, ref newUnit);
        lblBalkenlaenge = lblBalkenlaenge + " [" + newUnit + "]";
        label_balken_laenge.Text = lblBalkenlaenge;
      }


      // E-Modul
      string lblE_modul = Main.msgGet("ATH_FS_STATIK_035", "E-Modul");
      label = "N/mm²";
      getUnit(label, ref newUnit);
      Label_E_modul.Text = lblE_modul;
      label_emodul_einheit.Text = "[" + newUnit + "]";


      // Sigma
      var lblSigmaZul = Main.msgGet("ATH_FS_STATIK_036", "Sigma zul.");
      label = "N/mm²";
      getUnit(label, ref newUnit);
      Label_B_Sigma.Text = lblSigmaZul;
      label_sigma_einheit.Text = "[" + newUnit + "]";


      // Ix
      var lblIx = Main.msgGet("ATH_FS_STATIK_038", "Ix");
      label = "cm4";
      // nur für cmdlg (m_dlg_darstellung == 1)
      label = "cm⁴";
      // getUnit turns the cm⁴ string into the caption for the current display, which goes into the
      // separate unit label beside the text box.
      getUnit(label, ref newUnit);
      Label_B_Ix.Text = lblIx;
      label_ix_einheit.Text = "[" + newUnit + "]";


      // Wx
      if (m_current_statik.m_euler == 0)
      {
        var lblWx = Main.msgGet("ATH_FS_STATIK_039", "Wx");
        // nur für cmdlg (m_dlg_darstellung == 1)
        label = "cm³";
        getUnit(label, ref newUnit);
        Label_B_Wx.Text = lblWx;
        label_wx_einheit.Text = "[" + newUnit + "]";
      }
      else
      {
        var lblWx = Main.msgGet("ATH_FS_STATIK_148", "Fläche");
        // nur für cmdlg (m_dlg_darstellung == 1)
        label = "cm²";
        getUnit(label, ref newUnit);
        Label_B_Wx.Text = lblWx;
        label_wx_einheit.Text = "[" + newUnit + "]";
      }


      // Ergebnis
      // Ix
      var rIx = Main.msgGet("ATH_FS_STATIK_047", "Ix");
      label = "cm4";
      // nur für cmdlg (m_dlg_darstellung == 1)
      label = "cm⁴";

      getUnit(label, ref newUnit);
      rIx = rIx + " [" + newUnit + "]";
      label_result_Ix.Text = rIx;

      // Wx
      var rWx = Main.msgGet("ATH_FS_STATIK_048", "Wx");
      // nur für cmdlg (m_dlg_darstellung == 1)
      label = "cm³";
      getUnit(label, ref newUnit);
      rWx = rWx + " [" + newUnit + "]";
      label_Result_wx.Text = rWx;

      // Durchbiegung
      var durchbg = Main.msgGet("ATH_FS_STATIK_051", "Durchbiegung");
      label = "mm";

      // In display 1 the deflection caption stays without a unit. Only display 0 asks getUnit for
      // the caption of "mm".
      if (m_dlg_darstellung != 1)
      {
        getUnit(label, ref newUnit);
        durchbg = durchbg + " [" + newUnit + "]";
      }

      // Sigma
      var sigma = Main.msgGet("ATH_FS_STATIK_052", "Sigma");
      label = "N/mm²";
      getUnit(label, ref newUnit);
      sigma = sigma + " [" + newUnit + "]";
      // The Sigma caption with its unit is stored in a field rather than in a control, so other
      // code can read it.
      m_label_Sigma = sigma;
    }

    private void setTooltipMAP()
    {
      // Tooltips are registered in TT_MAP by control name and applied through upd("TT"),
      // separately from the RSC_MAP captions.
      TT_MAP.Add(new CtrlResourceItem("btn_layer", "ATH_MFC_MAT_009", "Layer"));
      TT_MAP.Add(new CtrlResourceItem("btn_hatch", "ATH_MFC_MAT_010", "Schraffur"));
      TT_MAP.Add(new CtrlResourceItem("btn_txtgen", "ATH_MFC_MAT_011", "Beschriftung"));
      upd("TT", Controls); // Controls is the Collection of controls belonging to the Task Dialog
    }




    private void StatikDlg_Load(object sender, EventArgs e)
    {
    }



    private void createUser()
    {

      // gen builds a new base model. setDefaultUnit is given the display mode first, so the
      // defaults it creates match the units the dialog shows.
      ATH_Statik_Basistypen gen = new ATH_Statik_Basistypen();

      string newLabel = "User";


      gen.setDefaultUnit(m_dlg_darstellung);


      // The current model is cleared before createTyp writes a new type-2 model labelled "User"
      // into m_current_statik through ref.
      m_current_statik.remove();
      // neus erstellen 
      gen.createTyp(2, newLabel, ref m_current_statik);
      // m_update_mat stays false while the text boxes are filled by code, so their change handlers
      // do not push material values back. It is set to true only at the end.
      m_update_mat = false;

      // Länge holen
      double length = m_current_statik.m_laenge;


      TextBox_Bar_Laenge.setVal(length);

      // erst jetzt materialupdate im Dlg ermöglichen (vorher gabe es eine Initialisierung der Textboexen, die den EventHandler ausgelöst haben)
      setMaterial();
      setCrossSection();


      m_update_mat = true;
    }


    /// <summary>
    /// draw the current Statik to the image control
    /// </summary>
    private void DrawCurrentStatik()
    {
      var height = cplDisplayImage1.Height;
      var width = cplDisplayImage1.Width;

      float Aspect = height / width;

      // clear, bevor neu gezeichnet wird
      cplDisplayImage1.gdx().clear();
      mygdx.DrawGdxStatik(cplDisplayImage1.gdx(), m_current_statik);
      cplDisplayImage1.zoomExtents();
    }


    private void activateModalPopup(string key)
    {


    }



    private void cplModalPopup1_InternalButton_Click(object sender, EventArgs e)
    {
      // The Count check keeps the stored index inside the grid. Example: with 2 rows and
      // m_last_support equal to 2, nothing is selected or highlighted.
      if (cplDataGridView1_Support.Rows.Count > m_last_support)
      {
        // markiere die zuletzt markierte Zeile
        cplDataGridView1_Support.Rows[m_last_support].Selected = true;
        // setAktiv(1, index) highlights a support in the drawing. The load popup uses 2, and
        // setAktiv(0, 0) clears the highlight.
        mygdx.setAktiv(1, m_last_support);
      }

      // All popups are closed before this one is shown again, so only one is open at a time. The
      // redraw afterwards shows the highlight.
      cplFlowLayoutForPopup1.CloseAll();
      cplFlowLayoutForPopup1.UpdateView(cplModalPopup1);


      DrawCurrentStatik();
    }


    private void cplModalPopup5_InternalButton_Click(object sender, EventArgs e)
    {
      cplFlowLayoutForPopup1.CloseAll();
      cplFlowLayoutForPopup1.UpdateView(cplModalPopup5);
    }

    private void cplModalPopup2_InternalButton_Click(object sender, EventArgs e)
    {
      // Same pattern as the support popup, guarded by the load grid's row count and highlighting
      // with category 2.
      if (cplDataGridView1_Load.Rows.Count > m_last_load)
      {

        // markiere die zuletzt markierte Zeile
        cplDataGridView1_Load.Rows[m_last_load].Selected = true;
        mygdx.setAktiv(2, m_last_load);
      }

      cplFlowLayoutForPopup1.CloseAll();
      cplFlowLayoutForPopup1.UpdateView(cplModalPopup2);

      DrawCurrentStatik();
    }

    private void cplModalPopup4_InternalButton_Click(object sender, EventArgs e)
    {
      // aktives löschen
      mygdx.setAktiv(0, 0);

      cplFlowLayoutForPopup1.CloseAll();
      cplFlowLayoutForPopup1.UpdateView(cplModalPopup4);
      DrawCurrentStatik();
    }




    /// <summary>
    /// macht aus dem Statik-Objekt ein speicherbares Objekt
    /// nur in diesem Modul aufzurufen
    /// Zeichnung muß aktiviert sein
    /// </summary>
    public void saveEditObj()
    {
      createOutputList();

      ATH_INT_Structool sce = new ATH_INT_Structool();

      DataItem di = new DataItem();


      // makeGenData packs the model into di. Output data is then added from the bending list or
      // the buckling list, depending on m_euler.
      sce.makeGenData(m_current_statik, ref di, 1);


      // bei Kippung keine Ausgabe vorhanden(obwohl da eine Durchbiegung anliegt, und somit im entsprechenden Rahmen keine optimierte Auslegung des Querschnitts vorhanden ist...)
      // siehe mehrer Anmerkungen bei StatikDlg_GetData

      if (m_current_statik.m_euler == 0)
      {
        sce.makeGenOutputData(m_ausgabeListe, m_anzahl, ref di);
      }
      else
      {
        sce.makeGenOutputData(m_ausgabeListe_knickung, m_anzahl_knickung, ref di);
      }


      Ename ms = new Ename();
      DtaFilePointer dfpm = new DtaFilePointer();

      // Data is written only when editObj returns true and fills ms. Otherwise di is built but not
      // stored.
      if (Main.editObj(ref ms, "STIK"))
      {

        // Only the "GEN" sub-item of di is stored, under the path GEN. TYPE "STIK" and the
        // load-case label are written at the root of the object.
        DataKey dk = new DataKey();
        dk.set("GEN");

        DataItem b = new DataItem();
        b = di.get(dk);

        dfpm = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, ms, null);

        dfpm.set(new object[] { "", "TYPE" }, "STIK");
        dfpm.set(new object[] { "", "LABEL" }, m_current_statik.m_lastfall_label);
        dfpm.set(new object[] { "GEN" }, b);
        // close takes the pointer by ref, after all three sets have been made on the open
        // read-write handle.
        DtaFilePointer.close(ref dfpm);
      }

    }




    private void button_definiere_laenge_Click(object sender, EventArgs e)
    {
      Scene3DErrorCode errorCode = Scene3DErrorCode.Unknown;
      double length = 0;

      // The dialog is hidden so the user can pick two points in the 3D scene. If m_Scene3D is
      // null, length stays 0.
      Hide();
      if (m_Scene3D != null)
      {
        var newline = "\n";
        string gained = Main.msgGet("ATH_FS_STATIK_178", "Definiere Länge: Erster Punkt:");
        var prefix = newline + gained;
        length = m_Scene3D.SelectDistance(prefix, out errorCode);
      }

      Show();

      // A length of 0 or less, from a cancelled pick or a missing scene, leaves the beam and the
      // grids unchanged.
      if (length > 0.0)
      {
        // erneuert die Balkenlänge nur, wenn einegegeben worden ist
        double bar_length = length;
        // The picked distance is converted in place from drawing units to database units before it
        // reaches the model and the text box.
        Main.acad_unit_cv(ref bar_length, m_zeichnungseinheiten, m_db_einheiten);


        m_current_statik.modifyBeam(bar_length, 0, 0);

        TextBox_Bar_Laenge.setVal(bar_length);

        // DoAll(-1) recalculates and refreshes the dialog after the model change. The stored row
        // indices are reset to 0, so the popups reselect the first row.
        DoAll(-1);
        m_last_load = 0;
        m_last_support = 0;
        m_last_trapez_load = 0;
      }

      Show();

    }


    private bool isStatikvalid()
    {
      // Three rules are checked in order: at least one support; exactly one support must not be
      // gelenkig; the beam length must be at least 1e-06.
      bool valid = true;
      string message = "";

      // mind. ein Auflager; ist es nur eins, muß es fest sein
      if (m_current_statik.getSupport() < 1)
      {
        valid = false;
        message = Main.msgGet("ATH_FS_STATIK_141", "Anzahl der Auflager muß mindestens 1 sein.");
      }
      else if (m_current_statik.getSupport() == 1)
      {
        ATH_STD_Support sup = new ATH_STD_Support();
        m_current_statik.getSupport(0, ref sup);
        string label = "";
        double len = 0.0;
        support_type supp = support_type.fest;
        sup.get(ref label, ref len, ref supp);

        if (supp == support_type.gelenkig)
        {
          valid = false;
          message = Main.msgGet("ATH_FS_STATIK_142", "Auflagertyp muß fest sein.");
        }
      }


      // Länge muß länger als 0
      if (valid)
      {
        ATH_STD_Beam beam = new ATH_STD_Beam();
        m_current_statik.getBeam(ref beam);

        double balkenLaenge = beam.get();

        // The length is compared with a small tolerance rather than zero. Example: a length of
        // 0.0000005 is rejected and 0.000002 is accepted.
        if (balkenLaenge < 1e-06)
        {
          valid = false;
          message = Main.msgGet("ATH_FS_STATIK_143", "Keine Länge vorhanden.");
          MessageBox.Show(message, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      else
      {
        // A support failure is reported here and a length failure in its own branch, so a failed
        // check shows one message box and a passing check shows none.
        MessageBox.Show(message, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }


      return valid;
    }

  }

}
