/*
 * Computes the interior mullion and transom spacing of a front and derives its outline and cell
 * geometry, all by reading and writing one keyed data tree on a DtaFilePointer (ROUGH, GAP,
 * RECEPTOR, MULLION, TRANSOM, FIELD, HEADWALL, KNEWALL). The recalc methods turn rough size, gaps,
 * receptor deductions, insets and profile widths into per-field DIST entries. cpl_front_calc_outl
 * builds a four-segment outline whose third segment, the top, may carry a bulge.
 * cpl_front_calc_arch and cpl_front_head_mitre both rely on that segment order. The cell queries
 * list the columns of cells that are not flagged at sill or head, and the cells touching a
 * non-rectangular top, using per-cell outlines from a separate result tree.
 */
using PRIBEREN.Model;
using Cpl_Net;
using PRIBEREN.ViewModels;
using NetBase.GdxFolder;
using NetBase.Views;
using System;
using System.Collections;
using PRIBEREN.ERPSystems;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
  public partial class FrontDlg : CplForm
  {
    #region Zeichnung
    /// <summary>
    /// Draws into a fresh Gdx through the four-argument overload and wraps its display list;
    /// returns null when nothing was drawn (lenGet is 0), so callers must handle a null result.
    /// </summary>
    public static GdxInterface cpl_dcl_image_front(DtaFilePointer obj, DataItem parm)
    {
      GdxInterface result = null;
      Gdx gdx = new Gdx();
      cpl_dcl_image_front(gdx, obj, parm, null);
      if (gdx.lenGet() > 0)
      {
        result = new GdxInterface();
        result.setDisplayList(gdx.getDisplayList());
      }
      return result;
    }

    /// <summary>
    /// Draws every directory child under key k: its "VL" outline, each polyline of "VLL" when
    /// with_vll is set, and its "AXIS" vertex as a one-segment line in the centre colour and
    /// linetype when is_axis is set. Non-directory children are skipped, and a missing or
    /// non-directory k leaves keys empty so nothing is drawn.
    /// </summary>
    public static void add_geos_of_subdir(String k, DataItem data, Boolean with_vll, Gdx gdx, Color clr_con, double[] lt_con, Color clr_cen, double[] lt_cen, double? ltscale, Boolean is_axis)
    {
      DataKey kTmp = new DataKey();
      kTmp.set(k);
      DataItem data_tmp = data.get(kTmp);
      // The empty default makes the loop skip entirely when k is absent, so data_tmp is only
      // dereferenced inside the loop where it is known to be a directory.
      Object[] keys = new Object[] { };
      if ((data_tmp != null) && (data_tmp.isDir()))
      {
        data_tmp.getKeyList(ref keys);
      }
      for (int i = 0; i < keys.Length; ++i)
      {
        // kTmp is reused: after locating k it is reset to each child key in turn.
        kTmp.set(keys[i]);
        DataItem data_sub = data_tmp.get(kTmp);
        if ((data_sub != null) && (data_sub.isDir()))
        {
          VertexArray vl = new VertexArray();
          if (data_sub.get("VL", ref vl))
          {
            gdx.imageVl(null, 0, vl, clr_con, null, lt_con, ltscale);
          }
          if (with_vll)
          {
            Vertex2Array vll = new Vertex2Array();
            data_sub.get("VLL", ref vll);
            for (int vlli = 0; vlli < vll.len(); ++vlli)
            {
              gdx.imageVl(null, 0, vll.getVertexArray(vlli), clr_con, null, lt_con, ltscale);
            }
          }
          if (is_axis)
          {
            Vertex v = new Vertex();
            if (data_sub.get("AXIS", ref v))
            {
              gdx.imageVl(null, 0, new VertexArray(v), clr_cen, null, lt_cen, ltscale);
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads the current mullion count from MULLION/INT/NBR and forwards it; returns false without
    /// touching the data when obj is null or no count is stored.
    /// </summary>
    public static Boolean cpl_front_recalc_mullion(DtaFilePointer obj)
    {
      if (obj == null)
      {
        return false;
      }
      int nbr = 0;
      if (!obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nbr))
      {
        return false;
      }

      return cpl_front_recalc_mullion(obj, nbr);
    }

    /// <summary>
    /// Splits the rough width into nbr+1 fields and stores one centre distance per field under
    /// MULLION/INT/DIST. Always returns true for a non-null obj, even when calc matches neither
    /// mode and no distance is written.
    /// </summary>
    public static Boolean cpl_front_recalc_mullion(DtaFilePointer obj, int nbr)
    {
      if (obj == null)
      {
        return false;
      }

      // calc starts as "DLO" before the setting is read.
      String calc = "DLO";
      double rough_width = 0.0;
      // nbr intermediate mullions give nbr+1 fields; widths must therefore hold at least nbr+2
      // entries, because index feld_width (the right end profile) is read below.
      int feld_width = nbr + 1;

      obj.lobjGet(new object[] { "SETTING", "CALC", "MULLION" }, ref calc);
      obj.lobjGet(new object[] { "ROUGH", "WIDTH" }, ref rough_width);
      double gap_l = 0.0;
      double gap_r = 0.0;
      obj.lobjGet(new object[] { "GAP", "LEFT" }, ref gap_l);
      obj.lobjGet(new object[] { "GAP", "RIGHT" }, ref gap_r);
      Boolean is_rec_l = false;
      Boolean is_rec_r = false;
      double rec_l = 0.0;
      double rec_r = 0.0;
      // The receptor NBR entries are read as on/off flags; a deduction is only read for a side
      // whose flag is set, otherwise it stays 0.
      obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref is_rec_l);
      obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref is_rec_r);
      if (is_rec_l) { obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref rec_l); }
      if (is_rec_r) { obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref rec_r); }
      // The new count is stored and all old distances are cleared before new ones are written, so
      // entries from an earlier, larger count cannot remain.
      obj.lobjSet(new object[] { "MULLION", "INT", "NBR" }, nbr);
      obj.lobjSet(new object[] { "MULLION", "INT", "DIST" }, null);
      double[] widths = new double[] { };
      double width_min = 0.0;
      double width_var = 0.0;
      cpl_front_get_width(obj, "MULLION", ref widths, ref width_min, ref width_var);
      // Half of each end profile is removed from width_var because lp and rp below already account
      // for those halves.
      width_var -= 0.5 * widths[0];
      width_var -= 0.5 * widths[feld_width];
      // lp and rp run from the rough edge to the centre line of the end profile, so width_net is
      // the centre-to-centre span that the field distances must fill.
      double lp = gap_l + rec_l + 0.5 * widths[0];
      double rp = gap_r + rec_r + 0.5 * widths[feld_width];
      double width_net = rough_width - lp - rp;
      // DLO gives every field the same share rest, plus half of each neighbouring profile, so the
      // openings between profiles come out equal. Example: rough 3000, gaps 10, no receptors, nbr
      // 1, widths {50,60,50}, width_var 110 after the end subtractions: lp = rp = 35, width_net
      // 2930, rest = (2930-110)/2 = 1410, and both distances are 55+1410 = 1465, summing to 2930.
      if (calc == "DLO")
      {
        double rest = (width_net - width_var) / feld_width;
        for (int i = 0; i < feld_width; ++i)
        {
          double hh = 0.5 * widths[i] + 0.5 * widths[i + 1];
          obj.lobjSet(new object[] { "MULLION", "INT", "DIST", i }, hh + rest);
        }
      }
      else if (calc == "DIST")
      {
        double call = width_net / feld_width;
        for (int i = 0; i < feld_width; ++i)
        {
          obj.lobjSet(new object[] { "MULLION", "INT", "DIST", i }, call);
        }
      }
      return true;
    }

    /// <summary>
    /// Reads the current transom count from TRANSOM/INT/NBR and forwards it; returns false without
    /// changes when obj is null or no count is stored.
    /// </summary>
    public static Boolean cpl_front_recalc_transom(DtaFilePointer obj)
    {
      if (obj == null)
      {
        return false;
      }
      int nbr = 0;
      if (!obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref nbr))
      {
        return false;
      }

      return cpl_front_recalc_transom(obj, nbr);
    }

    /// <summary>
    /// Vertical counterpart of the mullion recalculation, using head and sill instead of left and
    /// right, plus head and sill transom insets. Unlike the mullion version, both loops run only to
    /// nbr, so nbr distances are written for nbr+1 fields.
    /// </summary>
    public static Boolean cpl_front_recalc_transom(DtaFilePointer obj, int nbr)
    {
      if (obj == null)
      {
        return false;
      }

      String calc = "DLO";
      double rough_height = 0.0;
      int feld_height = nbr + 1;

      obj.lobjGet(new object[] { "SETTING", "CALC", "TRANSOM" }, ref calc);
      obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref rough_height);
      double gap_h = 0.0;
      double gap_s = 0.0;
      obj.lobjGet(new object[] { "GAP", "HEAD" }, ref gap_h);
      obj.lobjGet(new object[] { "GAP", "SILL" }, ref gap_s);
      Boolean is_rec_h = false;
      Boolean is_rec_s = false;
      double rec_h = 0.0;
      double rec_s = 0.0;
      obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref is_rec_h);
      obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref is_rec_s);
      if (is_rec_h) { obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref rec_h); }
      if (is_rec_s) { obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref rec_s); }

      Boolean is_imp_h = false;
      Boolean is_imp_s = false;
      obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref is_imp_h);
      obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref is_imp_s);
      String style_h = "";
      String style_s = "";
      obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref style_h);
      obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref style_s);
      // Style "STORE" marks a head or sill transom that is treated differently: a STORE head
      // contributes no inset, and a STORE sill gets no first-field correction below.
      Boolean is_hs = style_h == "STORE";
      Boolean is_sh = style_s == "STORE";
      double rec_imp_h = 0.0;
      double rec_imp_s = 0.0;
      // The head inset is only read for a non-STORE head; the sill inset is read regardless of
      // style.
      if (!is_hs) { obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref rec_imp_h); }
      obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref rec_imp_s);
      obj.lobjSet(new object[] { "TRANSOM", "INT", "NBR" }, nbr);
      obj.lobjSet(new object[] { "TRANSOM", "INT", "DIST" }, null);
      // Angle entries are cleared along with distances, so any per-field angles must be set again
      // after this call.
      obj.lobjSet(new object[] { "TRANSOM", "INT", "ANGLE" }, null);
      double[] heights = new double[] { };
      double height_min = 0.0;
      double height_var = 0.0;
      cpl_front_get_width(obj, "TRANSOM", ref heights, ref height_min, ref height_var);
      height_var -= 0.5 * heights[0];
      height_var -= 0.5 * heights[feld_height];
      double hp = gap_h + rec_h + 0.5 * heights[0];
      // The head inset only shifts the head reference when a head transom is present and not
      // STORE; the sill inset is added whenever a sill transom is present.
      if (is_imp_h && !is_hs) { hp += rec_imp_h; }
      double sp = gap_s + rec_s + 0.5 * heights[feld_height];
      if (is_imp_s) { sp += rec_imp_s; }
      double height_net = rough_height - hp - sp;
      if (calc == "DLO")
      {
        double rest = (height_net - height_var) / feld_height;
        for (int i = 0; i < nbr; ++i)
        {
          double hh = 0.5 * heights[i] + 0.5 * heights[i + 1];
          // For the first field only, when a sill transom is present and not STORE, half of
          // heights[0] plus the sill inset is added to the distance. The single & evaluates all
          // operands but gives the same result as && here.
          if (i == 0 & is_imp_s & !is_sh) { hh += 0.5 * heights[0] + rec_imp_s; }
          obj.lobjSet(new object[] { "TRANSOM", "INT", "DIST", i }, hh + rest);
        }
      }
      else if (calc == "DIST")
      {
        double call = height_net / feld_height;
        for (int i = 0; i < nbr; ++i)
        {
          double hh = 0.0;
          // Same first-field correction as in DLO mode; the other fields get exactly call, so only
          // field 0 differs.
          if (i == 0 & is_imp_s & !is_sh) { hh += 0.5 * heights[0] + rec_imp_s; }
          obj.lobjSet(new object[] { "TRANSOM", "INT", "DIST", i }, hh + call);
        }
      }
      return true;
    }

    /// <summary>
    /// Both recalculations always run, because they are separate statements, and the result is true
    /// only when both succeed.
    /// </summary>
    public static Boolean cpl_front_recalc(DtaFilePointer obj)
    {
      Boolean t = cpl_front_recalc_mullion(obj);
      Boolean l = cpl_front_recalc_transom(obj);
      return t & l;
    }
    #endregion

    #region Geometrie
    /// <summary>
    /// Builds the outline from pt1 (origin), pt2 (width,0), pt3 (width,right) and pt4 (0,left) as
    /// four segments in that order, closing at pt1; only the top segment pt3 to pt4 can carry a
    /// bulge. Missing side heights, or ones above the rough height, are clamped to the height.
    /// ortho is read from ROUGH/ORTHO unless set_ortho forces it, and ARCH is read only when ortho
    /// is off.
    /// </summary>
    public static VertexArray cpl_front_calc_outl(DtaFilePointer obj, Boolean set_ortho)
    {
      double width = 0.0;
      double height = 0.0;
      double left = 0.0;
      double right = 0.0;
      Boolean ortho = set_ortho;
      Boolean is_arch = false;
      double arch = 0.0;

      if (obj != null)
      {
        obj.lobjGet(new object[] { "ROUGH", "WIDTH" }, ref width);
        obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref height);
        if ((!obj.lobjGet(new object[] { "ROUGH", "LEFT" }, ref left)) || (left > height)) { left = height; }
        if ((!obj.lobjGet(new object[] { "ROUGH", "RIGHT" }, ref right)) || (right > height)) { right = height; }
        if (!set_ortho) { obj.lobjGet(new object[] { "ROUGH", "ORTHO" }, ref ortho); }
        if (!ortho) { is_arch = obj.lobjGet(new object[] { "ROUGH", "ARCH" }, ref arch); }
      }
      // Both sides at full height means a rectangle, so ortho and arch are switched off and the
      // top stays straight.
      if ((height == left) && (height == right)) { ortho = is_arch = false; }

      Point3d pt1 = Point3d.kOrigin;
      Point3d pt2 = new Point3d(width, 0.0);
      Point3d pt3 = new Point3d(width, right);
      Point3d pt4 = new Point3d(0.0, left);
      // bulg is the height difference between the sides, compared with the width to choose the
      // ortho case below.
      double bulg = Math.Abs(left - right);
      Vertex lside = new Vertex(pt3, pt4);
      Point3d mid = lside.mid();

      double bulge = 0.0;

      // Equal sides below the height: the arc passes through both top corners and the apex
      // (width/2, height). Example: width 2000, sides 1800, height 2000 gives an arc through
      // (2000,1800), (1000,2000) and (0,1800).
      if ((left == right) && (left < height)) // normal arch
      {
        Point3d a = new Point3d(width * 0.5, height);
        Main.gArc3pBulg(pt3, a, pt4, ref bulge);
      }
      else if ((left < height) && (right < height)) // arch with arcadic
      {
        Point3d incp = new Point3d();
        if (Main.inters(pt3, pt4, new Point3d(0.0, height), new Point3d(1.0, height), false, ref incp))
        {
          double left_arc = incp.distanceTo(pt3);
          double right_arc = incp.distanceTo(pt4);
          double arc = Math.Sqrt(left_arc * right_arc);
          Point3d vertex = incp.move(new Vector3d((left < right) ? -arc : arc, 0.0));
          Main.gArc3pBulg(pt3, vertex, pt4, ref bulge);
        }
      }
      else if (ortho && (bulg == width))
      {
        bulge = Main.gAngBulg(Math.PI / 2.0);
      }
      else if (ortho && (bulg < width))
      {
        Point3d incp = new Point3d();
        if (Main.inters((left > right) ? pt1 : pt2, (left > right) ? pt4 : pt3, mid, Main.polar(mid, Main.gVxWrad(lside, mid), 1.0), false, ref incp))
        {
          double dist = incp.distanceTo((left > right) ? pt4 : pt3);
          Point3d vertex = Main.polar(incp, Main.angle(incp, mid), dist);
          Main.gArc3pBulg(pt3, vertex, pt4, ref bulge);
        }
      }
      else if (ortho)
      {
        Point3d incp = new Point3d();
        if (Main.inters((left > right) ? pt3 : pt4, ((left > right) ? pt3 : pt4).move(new Vector3d(1.0, 0.0)), mid, Main.polar(mid, Main.gVxWrad(lside, mid), 1.0), false, ref incp))
        {
          double dist = incp.distanceTo(pt4);
          Point3d vertex = Main.polar(incp, Main.angle(incp, mid), dist);
          Main.gArc3pBulg(pt3, vertex, pt4, ref bulge);
        }
      }
      else if (is_arch)
      {
        Point3d vertex = Main.polar(mid, Main.gVxWrad(lside, mid), -arch);
        Main.gArc3pBulg(pt3, vertex, pt4, ref bulge);
      }

      VertexArray vl = new VertexArray();
      vl.append(new Vertex(pt1, pt2));
      vl.append(pt3);
      // When no case above applies, bulge stays 0 and the top is a straight chord.
      vl.append(pt4, bulge);
      vl.append(pt1);

      return vl;
    }

    /// <summary>
    /// Returns the distance between the midpoint of the top segment (index 2 of the outline) and
    /// the midpoint of its chord, i.e. how far the top rises. For the symmetric example at the
    /// outline method this is 200; for a null obj it is 0.
    /// </summary>
    public static double cpl_front_calc_arch(DtaFilePointer obj, Boolean set_ortho)
    {
      if (obj == null)
      {
        return 0.0;
      }
      VertexArray vl = cpl_front_calc_outl(obj, set_ortho);
      Vertex v = vl.getVertex(2);
      return v.mid().distanceTo(Main.gMidp3d(v.p1, v.p2));
    }

    /// <summary>
    /// Lists the column indices covered by FIELD cells in row 0 whose IS_SILL flag is false or
    /// absent, plus those of every KNEWALL sub-entry, whatever its flags. Each cell adds key
    /// through key+HOR-1; for example, column key 2 with HOR 3 adds 2, 3 and 4. The list is sorted
    /// but not de-duplicated.
    /// </summary>
    public static ArrayList cpl_front_cell_sill_not(DtaFilePointer obj)
    {
      ArrayList an = new ArrayList();
      if (obj == null)
      {
        return an;
      }
      DataKey kTmp = new DataKey();
      kTmp.set("FIELD");
      DataItem data_tmp = obj.get(kTmp);
      Object[] keys = new Object[] { };

      if ((data_tmp != null) && (data_tmp.isDir()))
      {
        data_tmp.getKeyList(ref keys);
      }
      for (int i = 0; i < keys.Length; ++i)
      {
        // Only boxed int keys are treated as column indices; keys of any other type, including
        // other integer types, are skipped.
        if (keys[i].GetType() != typeof(int)) { continue; }
        int key = (int)keys[i];
        kTmp.set(keys[i]);
        DataItem data_sub = data_tmp.get(kTmp);
        if ((data_sub != null) && (data_sub.isDir()))
        {
          // Only row key 0 of each column is examined; cells in other rows never contribute.
          kTmp.set(0);
          DataItem data_sub_sub = data_sub.get(kTmp);
          if ((data_sub_sub != null) && (data_sub_sub.isDir()))
          {
            Boolean isTm = false;
            data_sub_sub.get("IS_SILL", ref isTm);
            if (!isTm)
            {
              int len = 0;
              data_sub_sub.get("HOR", ref len);
              for (int j = 0; j < len; ++j)
              {
                an.Add(key + j);
              }
            }
          }
        }
      }

      // kTmp is reused for the KNEWALL lookup; every directory below a KNEWALL column adds its HOR
      // span without checking any flag.
      kTmp.set("KNEWALL");
      DataItem data_K = obj.get(kTmp);
      Object[] keysK = new Object[] { };

      if ((data_K != null) && (data_K.isDir()))
      {
        data_K.getKeyList(ref keysK);
      }
      for (int i = 0; i < keysK.Length; ++i)
      {
        if (keysK[i].GetType() != typeof(int)) { continue; }
        int key = (int)keysK[i];
        kTmp.set(keysK[i]);
        DataItem data_sub = data_K.get(kTmp);
        if ((data_sub != null) && (data_sub.isDir()))
        {
          Object[] keysS = new Object[] { };
          data_sub.getKeyList(ref keysS);
          for (int ii = 0; ii < keysS.Length; ++ii)
          {
            kTmp.set(keysS[ii]);
            DataItem data_sub_sub = data_sub.get(kTmp);
            if ((data_sub_sub != null) && (data_sub_sub.isDir()))
            {
              int len = 0;
              data_sub_sub.get("HOR", ref len);
              for (int j = 0; j < len; ++j)
              {
                an.Add(key + j);
              }
            }
          }
        }
      }
      an.Sort();
      return an;
    }

    /// <summary>
    /// Lists the column indices of FIELD cells whose IS_HEAD flag is false or absent and whose
    /// vertical span reaches the top row, plus every HEADWALL sub-entry's HOR span. The result is
    /// sorted and may contain duplicates.
    /// </summary>
    public static ArrayList cpl_front_cell_head_not(DtaFilePointer obj)
    {
      ArrayList result = new ArrayList();
      if (obj == null)
      {
        return result;
      }
      int height = 0;
      // Rows run from 0 to the transom count, so that count is also the index of the top row.
      obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref height);
      DataKey kTmp = new DataKey();
      kTmp.set("FIELD");
      DataItem data_tmp = obj.get(kTmp);
      if ((data_tmp != null) && (data_tmp.isDir()))
      {
        Object[] keys = new Object[] { };
        data_tmp.getKeyList(ref keys);
        for (int keyi = 0; keyi < keys.Length; ++keyi)
        {
          if (keys[keyi].GetType() != typeof(int)) { continue; }
          int key = (int)keys[keyi];
          kTmp.set(keys[keyi]);
          DataItem data_sub = data_tmp.get(kTmp);
          if ((data_sub != null) && (data_sub.isDir()))
          {
            Object[] keys1 = new Object[] { };
            data_sub.getKeyList(ref keys1);
            for (int keyi1 = 0; keyi1 < keys1.Length; ++keyi1)
            {
              if (keys1[keyi1].GetType() != typeof(int)) { continue; }
              int key1 = (int)keys1[keyi1];
              kTmp.set(keys1[keyi1]);
              DataItem data_sub_sub = data_sub.get(kTmp);
              if ((data_sub_sub != null) && (data_sub_sub.isDir()))
              {
                Boolean isTm = false;
                data_sub_sub.get("IS_HEAD", ref isTm);
                if (!isTm)
                {
                  int len = 0;
                  data_sub_sub.get("VER", ref len);
                  // keyVe is the last row the cell covers. Example: transom count 2 and a cell at
                  // row 1 with VER 2 gives keyVe 2, so the cell reaches the top and its columns
                  // are added.
                  int keyVe = key1 + len - 1;
                  if (height <= keyVe)
                  {
                    int len1 = 0;
                    data_sub_sub.get("HOR", ref len1);
                    for (int j = 0; j < len1; ++j)
                    {
                      result.Add(key + j);
                    }
                  }
                }
              }
            }
          }
        }
      }

      kTmp.set("HEADWALL");
      DataItem data_K = obj.get(kTmp);
      if ((data_K != null) && (data_K.isDir()))
      {
        Object[] keysK = new Object[] { };
        data_K.getKeyList(ref keysK);
        for (int keyi = 0; keyi < keysK.Length; ++keyi)
        {
          if (keysK[keyi].GetType() != typeof(int)) { continue; }
          int key = (int)keysK[keyi];
          kTmp.set(keysK[keyi]);
          DataItem data_sub = data_K.get(kTmp);
          if ((data_sub != null) && (data_sub.isDir()))
          {
            Object[] keysS = new Object[] { };
            data_sub.getKeyList(ref keysS);
            for (int ii = 0; ii < keysS.Length; ++ii)
            {
              kTmp.set(keysS[ii]);
              DataItem data_sub_sub = data_sub.get(kTmp);
              if ((data_sub_sub != null) && (data_sub_sub.isDir()))
              {
                int len1 = 0;
                data_sub_sub.get("HOR", ref len1);
                for (int j = 0; j < len1; ++j)
                {
                  result.Add(key + j);
                }
              }
            }
          }
        }
      }
      result.Sort();
      return result;
    }

    /// <summary>
    /// Starts from the cells touching the top and removes those whose FIELD entry exists with
    /// IS_HEAD true (missing flag counts as true), and those with no FIELD entry and no HEADWALL
    /// column. After RemoveAt the index is decremented so the element shifted into position i is
    /// checked next.
    /// </summary>
    public static int[][] cpl_front_cell_head_not_plus(DtaFilePointer obj, DataItem erg)
    {
      if (obj == null)
      {
        return new int[0][];
      }
      int[][] touches = cpl_front_cell_touches_head(obj, erg);
      for (int i = 0; i < touches.Length; ++i)
      {
        if (obj.get(new DataKey(new object[] { "FIELD", touches[i][0], touches[i][1] })) != null)
        {
          Boolean t = true;
          obj.lobjGet(new object[] { "FIELD", touches[i][0], touches[i][1], "IS_HEAD" }, ref t);
          if (t)
          {
            touches = CplArray.RemoveAt<int[]>(touches, i--);
          }
        }
        else if (obj.get(new DataKey(new object[] { "HEADWALL", touches[i][0] })) == null)
        {
          touches = CplArray.RemoveAt<int[]>(touches, i--);
        }
      }
      return touches;
    }

    /// <summary>
    /// Collects [column,row] pairs of cells touching a sloped or arched top, reading cell outlines
    /// from erg. A rectangular front returns an empty array. Rows are scanned from the top down,
    /// and the scan stops at the first row where no cell is added, so only rows connected to the
    /// top are searched.
    /// </summary>
    public static int[][] cpl_front_cell_touches_head(DtaFilePointer obj, DataItem erg)
    {
      int[][] result = new int[0][];
      if (obj == null)
      {
        return result;
      }
      double rough = 0.0;
      double left = 0.0;
      double right = 0.0;
      obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref rough);
      if (!obj.lobjGet(new object[] { "ROUGH", "LEFT" }, ref left)) { left = rough; }
      if (!obj.lobjGet(new object[] { "ROUGH", "RIGHT" }, ref right)) { right = rough; }
      if ((rough == left) && (rough == right))
      {
        return result;
      }
      int mullion = 0;
      int transom = 0;
      obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion);
      obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom);

      for (int i = transom; i >= 0; --i)
      {
        Boolean found = false;
        for (int ii = 0; ii <= mullion; ++ii)
        {
          VertexArray vl = new VertexArray();
          int[] feld = new int[] { ii, i };
          if (CplArray.Contains<int>(result, feld))
          {
            continue;
          }
          // A position with no outline of its own belongs to a merged cell; its base cell is
          // looked up in FIELD, then HEADWALL, then KNEWALL, and that base's outline is used once.
          if (!erg.get(new object[] { "FIELD", ii, i, "VL" }, ref vl))
          {
            feld = cpl_front_cell_base(obj, "FIELD", ii, i);
            if (feld.Length != 2)
            {
              feld = cpl_front_cell_base(obj, "HEADWALL", ii, i);
            }
            if (feld.Length != 2)
            {
              feld = cpl_front_cell_base(obj, "KNEWALL", ii, i);
            }
            if (feld.Length != 2)
            {
              continue;
            }
            // A fresh two-element copy, so the result does not share the array returned by
            // cpl_front_cell_base.
            feld = new int[] { feld[0], feld[1] };
            if (CplArray.Contains<int>(result, feld))
            {
              continue;
            }
            erg.get(new object[] { "FIELD", feld[0], feld[1], "VL" }, ref vl);
          }
          // A four-segment cell whose third segment is straight and classified as octant 4 by
          // Main.gVxOktant is skipped, so it does not count toward continuing to the next row.
          if (((vl.len() == 4) && (Main.gVxOktant(vl.getVertex(2)) == 4) && (vl.getVertex(2).bulg == 0.0)))
          {
            continue;
          }
          result = CplArray.Append<int>(result, feld);
          found = true;
        }
        if (!found)
        {
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// Finds the cut line where the head meets the LEFT or RIGHT side of vl_frame, which must
    /// follow the outline order (index 1 right side, 2 head, 3 left side). Returns false for bad
    /// input, when there is no head transom, or when the head has a non-STORE style with a nonzero
    /// inset. On false, imp and slice are left unchanged.
    /// </summary>
    public static Boolean cpl_front_head_mitre(DtaFilePointer obj, VertexArray vl_frame, String side, ref Boolean imp, ref Vertex slice)
    {
      if ((obj == null) || (vl_frame.len() < 4) || (!((side == "LEFT") || (side == "RIGHT"))))
      {
        return false;
      }
      Boolean head = false;
      String style = "";
      double inset = 0.0;
      obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head);
      obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref style);
      obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref inset);
      Boolean is_hs = style == "STORE";
      if (head && (is_hs || (inset == 0.0))) // Sturz
      {
        int transom_field = 0;
        double transom_Hwidth = 0.0;
        obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_field);
        ++transom_field;
        DataKey kTmp = new DataKey();
        // The head profile width is taken from the DIFFER entry for field nbr+1 when present,
        // otherwise from the general head width.
        kTmp.set(new object[] { "TRANSOM", "DIFFER", transom_field });
        if (obj.get(kTmp) != null)
        {
          obj.lobjGet(new object[] { "TRANSOM", "DIFFER", transom_field, "WIDTH" }, ref transom_Hwidth);
        }
        else
        {
          obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref transom_Hwidth);
        }
        int mullion_field = 0;
        obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_field);
        ++mullion_field;
        double mullion_Owidth = 0.0;
        // The side profile is field 0 for LEFT and field nbr+1 for RIGHT, using its DIFFER width
        // when present and the OUT width otherwise.
        int zero = (side == "LEFT") ? 0 : mullion_field;
        kTmp.set(new object[] { "MULLION", "DIFFER", zero });
        if (obj.get(kTmp) != null)
        {
          obj.lobjGet(new object[] { "MULLION", "DIFFER", zero, "WIDTH" }, ref mullion_Owidth);
        }
        else
        {
          obj.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref mullion_Owidth);
        }

        Vertex v_h = vl_frame.getVertex(2);

        if (side == "LEFT")
        {
          Vertex v_l = vl_frame.getVertex(3);
          Point3d pt = new Point3d(v_l.p1);
          // When head and side are tangent at the corner, no mitre is needed: slice is a
          // horizontal segment one side-profile width long from the corner and imp is set true.
          if (Main.gVxIsTang(v_h, v_l, pt))
          {
            Point3d pt1 = new Point3d(pt);
            pt1.x += mullion_Owidth;
            imp = true;
            slice = new Vertex(pt, pt1);
            return true;
          }
          // Otherwise both segments are offset by minus their profile widths; their intersection s
          // is the inner corner of the joint.
          Vertex v_h1 = new Vertex(v_h);
          v_h1.offset(-transom_Hwidth);
          Vertex v_l1 = new Vertex(v_l);
          v_l1.offset(-mullion_Owidth);
          Point3dArray inter = v_h1.intersectWith(v_l1);
          if (inter.len() > 0)
          {
            Point3d s = inter.getPt(0);
            // The cut direction runs from the corner to the midpoint of two points one
            // side-profile width along the head and side tangents. A line through s that long,
            // five times the summed widths each way, is intersected with the frame to find the
            // outer end.
            Point3d mid = Main.gMidp3d(Main.polar(pt, v_h.wTan(pt), -mullion_Owidth), Main.polar(pt, v_l.wTan(pt), mullion_Owidth));
            double ang = Main.angle(pt, mid);
            VertexArray va = new VertexArray();
            va.append(v_h);
            va.append(v_l);
            VertexArray va1 = new VertexArray();
            va1.append(new Vertex(Main.polar(s, ang, 5.0 * (mullion_Owidth + transom_Hwidth)), Main.polar(s, ang, -5.0 * (mullion_Owidth + transom_Hwidth))));
            Point3dArray inter1 = va.intersectWith(va1);
            if (inter1.len() > 0)
            {
              mid = inter1.getPt(0);
              imp = false;
              // The slice runs from the outer frame point to the inner corner here, and from inner
              // to outer on the right, with imp false.
              slice = new Vertex(mid, s);
              return true;
            }
          }
        }
        else if (side == "RIGHT")
        {
          Vertex v_r = vl_frame.getVertex(1);
          Point3d pt = new Point3d(v_r.p2);
          // Same steps as the left side, using segment 1 and its end point p2 as the top-right
          // corner; the tangent case measures the width leftward.
          if (Main.gVxIsTang(v_h, v_r, pt))
          {
            Point3d pt1 = new Point3d(pt);
            pt1.x -= mullion_Owidth;
            imp = true;
            slice = new Vertex(pt1, pt);
            return true;
          }
          Vertex v_h1 = new Vertex(v_h);
          v_h1.offset(-transom_Hwidth);
          Vertex v_r1 = new Vertex(v_r);
          v_r1.offset(-mullion_Owidth);
          Point3dArray inter = v_h1.intersectWith(v_r1);
          if (inter.len() > 0)
          {
            Point3d s = inter.getPt(0);
            Point3d mid = Main.gMidp3d(Main.polar(pt, v_h.wTan(pt), -mullion_Owidth), Main.polar(pt, v_r.wTan(pt), mullion_Owidth));
            double ang = Main.angle(pt, mid);
            VertexArray va = new VertexArray();
            va.append(v_r);
            va.append(v_h);
            VertexArray va1 = new VertexArray();
            va1.append(new Vertex(Main.polar(s, ang, 5.0 * (mullion_Owidth + transom_Hwidth)), Main.polar(s, ang, -5.0 * (mullion_Owidth + transom_Hwidth))));
            Point3dArray inter1 = va.intersectWith(va1);
            if (inter1.len() > 0)
            {
              mid = inter1.getPt(0);
              imp = false;
              slice = new Vertex(s, mid);
              return true;
            }
          }
        }
      }
      return false;
    }
    #endregion
  }
}
