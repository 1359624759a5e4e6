/*
 * Builds a preview set of profile cross-sections for one window and one door.
 * cpl_elem_profile_data collects frame, sash and bar dimensions from configuration, falling back
 * to *ATH_ELEM* elevation defaults. cpl_elem_cs_panel_data builds one panel primitive.
 * cpl_elem_profiles_calc combines them: for each part it fills a parameter DataItem, gets a
 * section from cpl_elem_cs_bar_data, places it with a matrix, and stores it under the next integer
 * index. One Matrix3d instance is reset with setToSRM or setCoordSystem before each store.
 */
using System;
using CplMain = Cpl_Net.Main;
using DataItem = Cpl_Net.DataItem;
using Matrix3d = Cpl_Net.Matrix3d;
using Point3d = Cpl_Net.Point3d;
using Vector3d = Cpl_Net.Vector3d;

namespace QuavaNorSharp.Dialoge
{
  /**  \addtogroup GUI */
  /*@{*/

  /// <summary>
  /// Satheleite des Bauelement-Dialoges
  /// </summary>
  public partial class ElemDlg : QuavaNorSharp.Basics.CplForm
  {
    #region elem refresh
    /// <summary>
    /// Liefert ein Primitiv-DataItem (Cpl_Net-Format) aus *ELEM*-Gruppe für cpl_elem_refresh()
    /// </summary>
    /// <returns>Primitiv-DataItem (Cpl_Net-Format) aus *ELEM*-Gruppe für cpl_elem_refresh()</returns>
    public static DataItem cpl_elem_profiles_calc()
    {
      // Result keyed by a running index i. Each entry has OBJ and MTX. Frame, bar and sash entries
      // also carry MODE ("FRAME" or "SASH"), panel entries carry PARM with the panel length, and
      // gasket entries carry neither.
      DataItem objdic = new DataItem();
      DataItem profiles = cpl_elem_profile_data();
      double  thick = 0, inset = 0, vt = 0;

      // Konfig
      CplMain.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref thick);
      CplMain.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, ref inset);
      CplMain.cfgGet(new string[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref vt);

      // Built once and stored as OBJ in all six panel entries (three per pass). Only each entry's
      // PARM "L" tells the panels apart.
      DataItem panel_dic = cpl_elem_cs_panel_data(thick);
      DataItem panel_parm_dic = new DataItem();
      panel_parm_dic.set("CNS", "V");

      // Nominal element height along Y that every position is derived from. With 1000, the frames
      // sit at y=0 and y=1000, the frame transom at 600 and the sash transom at 300.
      double elem_width = 1000;
      int i = 0;
      // Angle argument for every setToSRM call: 1.5π, that is 270°.
      double bow = 1.5 * Math.PI;
      // The two points differ only in the sign of X. Every OKTANT 4 part is placed with elem_pnt_0
      // and every OKTANT 0 part with elem_pnt_1.
      Point3d elem_pnt_0 = new Point3d(1, 1, 1), elem_pnt_1 = new Point3d(-1, 1, 1);
      Matrix3d mtx = new Matrix3d();
      // Two passes, window then door, each storing 15 entries. Window parts get indices 0–14 and
      // door parts 15–29.
      foreach (bool door in new bool[] { false, true })
      {
        // The door set is shifted 0.5*elem_width (500) along X so it sits beside the window. Every
        // matrix and panel point of a pass adds this offset.
        Vector3d disp = new Vector3d(door ? 0.5*elem_width : 0, 0);
        double? fb0, fb1;
        double? b0, b1, depth, bar_b0, bar_depth, sash_b0, sash_b1, sash_depth, vt0, sash_bar_b0, sash_bar_depth;
        // All start as null, so a missing profile group leaves them null. The offsets below use ??
        // 0 for null, while the parameter items receive the null itself.
        fb0 = fb1 = b0 = b1 = depth = bar_b0 = bar_depth = sash_b0 = sash_b1 = sash_depth = vt0 = sash_bar_b0 = sash_bar_depth = null;
        DataItem profile;
        if (profiles != null && profiles.isDir())
        {
          // Keys must match the "WINDOW"/"DOOR" names that cpl_elem_profile_data writes.
          profile = profiles.get(door ? "DOOR" : "WINDOW");
          if (profile != null && profile.isDir())
          {
            profile.get(new string[] { "FRAME", "B0" }, ref b0);
            profile.get(new string[] { "FRAME", "B1" }, ref b1);
            profile.get(new string[] { "FRAME", "DEPTH" }, ref depth);
            profile.get(new string[] { "FRAME", "BAR", "B0" }, ref bar_b0);
            profile.get(new string[] { "FRAME", "BAR", "DEPTH" }, ref bar_depth);

            profile.get(new string[] { "SASH", "B0" }, ref sash_b0);
            profile.get(new string[] { "SASH", "B1" }, ref sash_b1);
            profile.get(new string[] { "SASH", "DEPTH" }, ref sash_depth);
            profile.get(new string[] { "SASH", "FB0" }, ref fb0);
            profile.get(new string[] { "SASH", "FB1" }, ref fb1);
            profile.get(new string[] { "SASH", "VT" }, ref vt0);
            profile.get(new string[] { "SASH", "BAR", "B0" }, ref sash_bar_b0);
            profile.get(new string[] { "SASH", "BAR", "DEPTH" }, ref sash_bar_depth);
          }
        }
        // Rahmen
        DataItem relem_parm_dic = new DataItem();
        // Frame side at OKTANT 0 uses the frame width B1 and has a sash neighbour (NB2). OVER and
        // VT0 pass the sash overlap fb1 and offset vt0 so the section can fit against the sash.
        relem_parm_dic.set("PTYPE", "FRAME");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 0);
        relem_parm_dic.set("WIDTH", b1);
        relem_parm_dic.set("DEPTH", depth);
        relem_parm_dic.set(new string[] { "NB2", "TYPE" }, "SASH");
        relem_parm_dic.set(new string[] { "NB2", "DOOR" }, door);
        relem_parm_dic.set("OVER", fb1);
        relem_parm_dic.set("VT0", vt0);
        DataItem bar_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // This frame side sits at y=0 plus disp.
        mtx.setToSRM(elem_pnt_1, bow, disp);
        objdic.set(new object[] { i, "OBJ" }, bar_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "MODE" }, "FRAME");
        i++;

        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "FRAME");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 4);
        relem_parm_dic.set("WIDTH", b0);
        relem_parm_dic.set("DEPTH", depth);
        // The opposite frame side borders a fixed field. Its NB2 DOOR flag and its OVER and VT0
        // are set to zero instead of the pass's values.
        relem_parm_dic.set(new string[] { "NB2", "TYPE" }, "FIX");
        relem_parm_dic.set(new string[] { "NB2", "DOOR" }, 0);
        relem_parm_dic.set("OVER", 0.0);
        relem_parm_dic.set("VT0", 0.0);
        bar_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Placed at y=elem_width (1000).
        mtx.setToSRM(elem_pnt_0, bow, disp.sum(new Vector3d(0, elem_width)));
        objdic.set(new object[] { i, "OBJ" }, bar_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "MODE" }, "FRAME");
        i++;

        // Dichtung Rahmen Unten
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "GASKET");
        relem_parm_dic.set("MAIN", "FRAME");
        relem_parm_dic.set("BAS_TYPE", "BAR");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 4);
        relem_parm_dic.set("WIDTH", b0);
        relem_parm_dic.set("DEPTH", depth);
        relem_parm_dic.set("VT0", 0.0);
        DataItem rgasket_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Gasket on the inner face of the OKTANT 4 frame. Example: b0=60 gives y = 1000 − 60 =
        // 940.
        mtx.setToSRM(elem_pnt_0, bow, disp.sum(new Vector3d(0, elem_width - (b0 ?? 0))));
        objdic.set(new object[] { i, "OBJ" }, rgasket_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        i++;
        // Rahmen-Querstab
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "BAR");
        relem_parm_dic.set("MAIN", "FRAME");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 0);
        relem_parm_dic.set("WIDTH", bar_b0);
        relem_parm_dic.set("DEPTH", bar_depth);
        relem_parm_dic.set(new string[] { "NB2", "TYPE" }, "SASH");
        relem_parm_dic.set(new string[] { "NB2", "DOOR" }, door);
        relem_parm_dic.set(new string[] { "NB2", "VT" }, vt0);
        relem_parm_dic.set(new string[] { "NB1", "TYPE" }, "FIX");
        relem_parm_dic.set(new string[] { "NB1", "DOOR" }, door);
        relem_parm_dic.set(new string[] { "NB1", "VT" }, 0.0);
        DataItem rbar_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Frame transom at 0.6*elem_width = 600. It has a sash neighbour on NB2 and a fixed field
        // on NB1.
        mtx.setToSRM(elem_pnt_1, bow, disp.sum(new Vector3d(0, 0.6 * elem_width)));
        objdic.set(new object[] { i, "OBJ" }, rbar_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "MODE" }, "FRAME");
        i++;

        // Dichtung Querstab
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "GASKET");
        relem_parm_dic.set("MAIN", "FRAME");
        relem_parm_dic.set("BAS_TYPE", "AXIS");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 0);
        relem_parm_dic.set("WIDTH", bar_b0);
        relem_parm_dic.set("DEPTH", bar_depth);
        relem_parm_dic.set("VT", 0.0);
        DataItem gasket_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Gasket moved by half the transom width from its axis. Example: bar_b0=80 gives y = 600 +
        // 40 = 640.
        mtx.setToSRM(elem_pnt_1, bow, disp.sum(new Vector3d(0, 0.6 * elem_width + 0.5 * (bar_b0 ?? 0))));
        objdic.set(new object[] { i, "OBJ" }, gasket_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        i++;

        // Paneel
        Point3d p0 = new Point3d(-vt, elem_width - ((b0 ?? 0) - inset)).move(disp),
                p1 = new Point3d(-vt, 0.6 * elem_width + ((bar_b0 ?? 0) / 2 - inset)).move(disp);
        // Each panel gets its own panel_parm_dic instance, so every panel entry keeps its own L.
        panel_parm_dic = new DataItem();
        panel_parm_dic.set("CNS", "V");
        // Panel length is the point distance. In the example above, L = 950 − 630 = 320.
        panel_parm_dic.set("L", p0.distanceTo(p1));
        mtx.setCoordSystem(p0, new Vector3d(Vector3d.kYAxis).scale(-1), Vector3d.kXAxis, Vector3d.kZAxis); // -YXZ System
        objdic.set(new object[] { i, "OBJ" }, panel_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "PARM" }, panel_parm_dic);
        i++;

        // Flügelrahmen
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "SASH");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 0);
        relem_parm_dic.set("WIDTH", sash_b1);
        relem_parm_dic.set("DEPTH", sash_depth);
        relem_parm_dic.set("OVER", fb1);
        relem_parm_dic.set("VT", vt0);
        relem_parm_dic.set("VT0", vt0);
        relem_parm_dic.set("DEPTH0", depth);
        DataItem sbar_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Sash side shifted −vt0 in X. In Y it starts fb1 inside the frame width. Example: b1=70,
        // fb1=20 gives y = 50.
        mtx.setToSRM(elem_pnt_1, bow, disp.sum(new Vector3d(-(vt0 ?? 0), ( b1??0) - ( fb1??0))));
        objdic.set(new object[] { i, "OBJ" }, sbar_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "MODE" }, "SASH");
        i++;

        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "SASH");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 4);
        relem_parm_dic.set("WIDTH", sash_b0);
        relem_parm_dic.set("DEPTH", sash_depth);
        relem_parm_dic.set("OVER", fb0);
        relem_parm_dic.set("VT", vt0);
        relem_parm_dic.set("VT0", vt0);
        relem_parm_dic.set("DEPTH0", bar_depth);
        sbar_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Lower sash side overlaps the transom by fb0. Example: bar_b0=80, fb0=20 gives y = 600 −
        // (40 − 20) = 580.
        mtx.setToSRM(elem_pnt_0, bow, disp.sum(new Vector3d(-(vt0 ?? 0), 0.6 * elem_width - ((bar_b0 ?? 0) / 2 - (fb0 ?? 0)))));
        objdic.set(new object[] { i, "OBJ" }, sbar_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "MODE" }, "SASH");
        i++;

        // Flügel-Querstab
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "BAR");
        relem_parm_dic.set("MAIN", "SASH");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 0);
        relem_parm_dic.set("WIDTH", sash_bar_b0);
        relem_parm_dic.set("DEPTH", sash_bar_depth);
        DataItem sash_bar_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Sash transom at 0.3*elem_width = 300, shifted −vt0 like the other sash parts.
        mtx.setToSRM(elem_pnt_1, bow, disp.sum(new Vector3d(-(vt0 ?? 0), 0.3 * elem_width)));
        objdic.set(new object[] { i, "OBJ" }, sash_bar_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "MODE" }, "SASH");
        i++;

        // Gasket oben
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "GASKET");
        relem_parm_dic.set("MAIN", "SASH");
        relem_parm_dic.set("BAS_TYPE", "BAR");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 0);
        relem_parm_dic.set("WIDTH", sash_b1);
        relem_parm_dic.set("DEPTH", sash_depth);
        relem_parm_dic.set("VT0", 0.0);
        DataItem sgasket_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Gasket at the inner face of the OKTANT 0 sash: sash start plus sash width. Example:
        // b1=70, sash_b1=75, fb1=20 gives y = 70 + 55 = 125.
        mtx.setToSRM(elem_pnt_1, bow, disp.sum(new Vector3d(-(vt0 ?? 0), (b1??0) + ((sash_b1??0)-(fb1??0)))));
        objdic.set(new object[] { i, "OBJ" }, sgasket_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        i++;
        // Gasket unten
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "GASKET");
        relem_parm_dic.set("MAIN", "SASH");
        relem_parm_dic.set("BAS_TYPE", "BAR");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 4);
        relem_parm_dic.set("WIDTH", sash_b0);
        relem_parm_dic.set("DEPTH", sash_depth);
        relem_parm_dic.set("VT0", 0.0);
        sgasket_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Gasket at the inner face of the OKTANT 4 sash. Example: bar_b0=80, sash_b0=75, fb0=20
        // gives y = 600 − 40 − 55 = 505.
        mtx.setToSRM(elem_pnt_0, bow, disp.sum(new Vector3d(-(vt0 ?? 0), 0.6 * elem_width - (bar_b0 ?? 0) / 2 - ((sash_b0 ?? 0) - (fb0 ?? 0)))));
        objdic.set(new object[] { i, "OBJ" }, sgasket_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        i++;

        // Line Gasket Obere
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "GASKET");
        relem_parm_dic.set("MAIN", "SASH");
        relem_parm_dic.set("BAS_TYPE", "AXIS");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 4);
        relem_parm_dic.set("WIDTH", sash_bar_b0);
        relem_parm_dic.set("DEPTH", sash_bar_depth);
        relem_parm_dic.set("VT0", 0.0);
        DataItem line_gasket_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Gasket on one side of the sash transom. Example: sash_bar_b0=60 gives y = 300 − 30 =
        // 270.
        mtx.setToSRM(elem_pnt_0, bow, disp.sum(new Vector3d(-(vt0 ?? 0), 0.3 * elem_width - (sash_bar_b0 ?? 0) / 2.0)));
        objdic.set(new object[] { i, "OBJ" }, line_gasket_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        i++;
        // Line Gasket Untere
        relem_parm_dic = new DataItem();
        relem_parm_dic.set("PTYPE", "GASKET");
        relem_parm_dic.set("MAIN", "SASH");
        relem_parm_dic.set("BAS_TYPE", "AXIS");
        relem_parm_dic.set("DOOR", door);
        relem_parm_dic.set("OKTANT", 0);
        relem_parm_dic.set("WIDTH", sash_bar_b0);
        relem_parm_dic.set("DEPTH", sash_bar_depth);
        relem_parm_dic.set("VT0", 0.0);
        line_gasket_obj_dic = cpl_elem_cs_bar_data(relem_parm_dic);
        // Mirror of the line above on the other side of the sash transom. With sash_bar_b0=60, y =
        // 330.
        mtx.setToSRM(elem_pnt_1, bow, disp.sum(new Vector3d(-(vt0 ?? 0), 0.3 * elem_width + (sash_bar_b0 ?? 0) / 2.0)));
        objdic.set(new object[] { i, "OBJ" }, line_gasket_obj_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        i++;

        // Panel Oben
        p0 = new Point3d(-(vt + (vt0 ?? 0)), 0.3 * elem_width - ((sash_bar_b0 ?? 0) / 2 - inset)).move(disp);
        p1 = new Point3d(-(vt + (vt0 ?? 0)), (b1 ?? 0) - (fb1 ?? 0) + (sash_b1 ?? 0) - inset).move(disp);
        panel_parm_dic = new DataItem();
        panel_parm_dic.set("CNS", "V");
        panel_parm_dic.set("L", p0.distanceTo(p1));
        mtx.setCoordSystem(p0, new Vector3d(Vector3d.kYAxis).scale(-1), Vector3d.kXAxis, Vector3d.kZAxis); // -YXZ System
        objdic.set(new object[] { i, "OBJ" }, panel_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "PARM" }, panel_parm_dic);
        i++;

        // Panel Unten
        p0 = new Point3d(-(vt + (vt0 ?? 0)), 0.6 * elem_width - ((bar_b0 ?? 0) / 2 - (fb0 ?? 0)) - ((sash_b0 ?? 0) - inset)).move(disp);
        p1 = new Point3d(-(vt + (vt0 ?? 0)), 0.3 * elem_width + ((sash_bar_b0 ?? 0) / 2 - inset)).move(disp);
        panel_parm_dic = new DataItem();
        panel_parm_dic.set("CNS", "V");
        panel_parm_dic.set("L", p0.distanceTo(p1));
        mtx.setCoordSystem(p0, new Vector3d(Vector3d.kYAxis).scale(-1), Vector3d.kXAxis, Vector3d.kZAxis); // -YXZ System
        objdic.set(new object[] { i, "OBJ" }, panel_dic);
        objdic.set(new object[] { i, "MTX" }, mtx);
        objdic.set(new object[] { i, "PARM" }, panel_parm_dic);
        i++;

      }
      // Holds 30 entries once both passes have run.
      return objdic;
    }

    /// <summary>
    /// Liefert ein Primitiv-DataItem (Cpl_Net-Format) aus *ELEM*-Gruppe für cpl_elem_refresh()
    /// </summary>
    /// <returns>Primitiv-DataItem (Cpl_Net-Format) aus *ELEM*-Gruppe für cpl_elem_refresh()</returns>
    public static DataItem cpl_elem_profile_data()
    {
      // Result layout per type: WINDOW or DOOR → FRAME {B0, B1, DEPTH, BAR {B0, DEPTH}} and SASH
      // {B0, B1, FB0, FB1, DEPTH, VT, BAR {B0, DEPTH}}.
      DataItem d = new DataItem();
      foreach (string t in new string[] { "WINDOW", "DOOR" })
      {
        double b0 = 0, b1 = 0, depth = 0;

        // The window reads the FRAME1 frame and the door reads FRAME2.
        string n = t == "WINDOW" ? "FRAME1" : "FRAME2";
        // The *ELEM* value is used as read. Only when it is absent is the *ATH_ELEM* elevation
        // default read and passed through cpl_elem_init_value. The same pattern applies to B1 and
        // DEPTH.
        if (!CplMain.cfgGet(new string[] { "*ELEM*", "FIELD0", n, "B0" }, ref b0))
        {
          CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", n, "FIELD", "0", "B0" }, ref b0);
          b0 = cpl_elem_init_value(b0);
        }
        if (!CplMain.cfgGet(new string[] { "*ELEM*", "FIELD0", n, "B1" }, ref b1))
        {
          CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", n, "FIELD", "0", "B1" }, ref b1);
          b1 = cpl_elem_init_value(b1);
        }
        if (!CplMain.cfgGet(new string[] { "*ELEM*", "FIELD0", n, "DEPTH" }, ref depth))
        {
          CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", n, "FIELD", "0", "DEPTH" }, ref depth);
          depth = cpl_elem_init_value(depth);
        }

        d.set(new string[] { t, "FRAME", "B0" }, b0);
        d.set(new string[] { t, "FRAME", "B1" }, b1);
        d.set(new string[] { t, "FRAME", "DEPTH" }, depth);
        double? bar_b0, bar_depth;
        bar_b0 = bar_depth = null;
        // Defaults to true, so the field-0 axis scan runs only when the configuration explicitly
        // sets DOOR to false. The key does not depend on t, so the window and the door get the
        // same frame bar.
        bool part_of_door = true;
        CplMain.cfgGet(new string[] { "*ELEM*", "FIELD", "0", "DOOR" }, ref part_of_door);
        if (!part_of_door)
        {
          DataItem rgrp = CplMain.cfgGet(new string[] { "*ELEM*", "FIELD", "0", "AXIS" });
          object[] rcl = new object[0];
          if ((rgrp != null && rgrp.isDir()) && rgrp.getKeyList(ref rcl) && rcl.Length > 0)
          {
            foreach (object rsecnr in rcl)
            {
              int iis_div = 1;
              // An axis counts when IS_DIV is absent or nonzero. The loop does not break, so the
              // last qualifying axis wins.
              if (!rgrp.get(new object[] { rsecnr, "IS_DIV" }, ref iis_div) || iis_div != 0)
              {
                double rsbar_b0 = 0, rsbar_depth = 0;
                rgrp.get(new object[] { rsecnr, "B0" }, ref rsbar_b0);
                rgrp.get(new object[] { rsecnr, "DEPTH" }, ref rsbar_depth);
                // Both width and depth must be nonzero. Otherwise the bar stays null and the
                // fallback below applies.
                if (rsbar_b0 != 0 && rsbar_depth != 0)
                {
                  bar_b0 = rsbar_b0;
                  bar_depth = rsbar_depth;
                }
              }
            }
          }
        }
        if (bar_b0 == null)
        {
          // The fallback always reads FRAME1 variant 1 axis 1, even in the door pass. A value is
          // passed through cpl_elem_init_value only when the read succeeds.
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "FRAME1", "VARIANT", "1", "AXIS", "1", "B0" }, ref bar_b0))
            bar_b0 = cpl_elem_init_value(bar_b0.Value);
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "FRAME1", "VARIANT", "1", "AXIS", "1", "DEPTH" }, ref bar_depth))
            bar_depth = cpl_elem_init_value(bar_depth.Value);
        }
        d.set(new string[] { t, "FRAME", "BAR", "B0" }, bar_b0);
        d.set(new string[] { t, "FRAME", "BAR", "DEPTH" }, bar_depth);

        // Searches every *ELEM* FIELD entry for a SASH whose DOOR flag matches the current type.
        DataItem rgrp2 = CplMain.cfgGet(new string[] { "*ELEM*", "FIELD" });
        object[] rcl2 = new object[0];
        object sash_obj = null;
        double? b0_, b1_, fb0, fb1, depth_, vt, bar_b0_, bar_depth_;
        b0_ = b1_ = fb0 = fb1 = depth_ = vt = bar_b0_ = bar_depth_ = null;
        if ((rgrp2 != null && rgrp2.isDir()) && rgrp2.getKeyList(ref rcl2) && rcl2.Length > 0)
        {
          foreach (object rsecnr in rcl2)
          {
            string stype = "";
            if (rgrp2.get(new object[] { rsecnr, "TYPE" }, ref stype) && stype == "SASH")
            {
              bool door_ = false;
              rgrp2.get(new object[] { rsecnr, "DOOR" }, ref door_);
              // No break here, so with several matching sashes the last key in the list is used.
              if ((t == "WINDOW" && !door_) || (t == "DOOR" && door_))
                sash_obj = rsecnr;
            }
          }
        }
        if (sash_obj != null)
        {
          if (rgrp2 != null && rgrp2.isDir())
          {
            rgrp2.get(new object[] { sash_obj, "B0" }, ref b0_);
            rgrp2.get(new object[] { sash_obj, "B1" }, ref b1_);
            rgrp2.get(new object[] { sash_obj, "FB0" }, ref fb0);
            rgrp2.get(new object[] { sash_obj, "FB1" }, ref fb1);
            rgrp2.get(new object[] { sash_obj, "DEPTH" }, ref depth_);
            rgrp2.get(new object[] { sash_obj, "VT" }, ref vt);
          }
          // Sash transom candidates come from the chosen sash's own AXIS list. They are filtered
          // by IS_DIV the same way as the frame axes.
          DataItem rgrp3 = CplMain.cfgGet(new object[] { "*ELEM*", "FIELD", sash_obj, "AXIS" });
          object[] rcl3 = new object[0];
          if ((rgrp3 != null && rgrp3.isDir()) && rgrp3.getKeyList(ref rcl3) && rcl3.Length > 0)
          {
            foreach (object rsecnr in rcl3)
            {
              int iis_div = 1;
              if (!rgrp3.get(new object[] { rsecnr, "IS_DIV" }, ref iis_div) || iis_div != 0)
              {
                double rsbar_b0 = 0, rsbar_depth = 0;
                rgrp3.get(new object[] { rsecnr, "B0" }, ref rsbar_b0);
                rgrp3.get(new object[] { rsecnr, "DEPTH" }, ref rsbar_depth);
                // Unlike the frame bar, only B0 must be nonzero here. A zero depth is accepted.
                if (rsbar_b0 != 0)
                {
                  bar_b0_ = rsbar_b0;
                  bar_depth_ = rsbar_depth;
                }
              }
            }
          }
        }
        else
        {
          // With no matching sash in *ELEM*, the window takes the DFL elevation defaults and the
          // door takes DFL-TA. Each successful read goes through cpl_elem_init_value.
          string s = t == "WINDOW" ? "DFL" : "DFL-TA";
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", s, "FIELD", "0", "B0" }, ref b0_))
            b0_ = cpl_elem_init_value(b0_.Value);
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", s, "FIELD", "0", "B1" }, ref b1_))
            b1_ = cpl_elem_init_value(b1_.Value);
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", s, "FIELD", "0", "FB0" }, ref fb0))
            fb0 = cpl_elem_init_value(fb0.Value);
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", s, "FIELD", "0", "FB1" }, ref fb1))
            fb1 = cpl_elem_init_value(fb1.Value);
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", s, "FIELD", "0", "DEPTH" }, ref depth_))
            depth_ = cpl_elem_init_value(depth_.Value);
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", s, "FIELD", "0", "VT" }, ref vt))
            vt = cpl_elem_init_value(vt.Value);
        }
        if (bar_b0_ == null)
        {
          // Sash bar fallback from DFL variant 5 axis 1, used for both window and door.
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "DFL", "VARIANT", "5", "AXIS", "1", "B0" }, ref bar_b0_))
            bar_b0_ = cpl_elem_init_value(bar_b0_.Value);
          if (CplMain.cfgGet(new string[] { "*ATH_ELEM*", "ELEVATION", "DFL", "VARIANT", "5", "AXIS", "1", "DEPTH" }, ref bar_depth_))
            bar_depth_ = cpl_elem_init_value(bar_depth_.Value);
        }

        // Values that were never found are stored as null. cpl_elem_profiles_calc then turns them
        // into 0 offsets.
        d.set(new string[] { t, "SASH", "B0" }, b0_);
        d.set(new string[] { t, "SASH", "B1" }, b1_);
        d.set(new string[] { t, "SASH", "FB0" }, fb0);
        d.set(new string[] { t, "SASH", "FB1" }, fb1);
        d.set(new string[] { t, "SASH", "DEPTH" }, depth_);
        d.set(new string[] { t, "SASH", "VT" }, vt);
        d.set(new string[] { t, "SASH", "BAR", "B0" }, bar_b0_);
        d.set(new string[] { t, "SASH", "BAR", "DEPTH" }, bar_depth_);
      }
      return d;
    }


    /// <summary>
    /// Liefert ein Primitiv-DataItem (Cpl_Net-Format) aus *ELEM*-Gruppe für cpl_elem_refresh()
    /// </summary>
    /// <returns>Primitiv-DataItem (Cpl_Net-Format) aus *ELEM*-Gruppe für cpl_elem_refresh()</returns>
    public static DataItem cpl_elem_cs_panel_data(double thick)
    {
      // Header entries sit under the "" key. The thickness is stored both as top-level D and in
      // the first SN slot.
      DataItem dic = new DataItem();
      dic.set(new object[] { "", "TYPE" }, "PANEL");
      dic.set(new object[] { "", "NAME" }, "");
      dic.set(new object[] { "", "ORDER" }, "");
      dic.set(new object[] { "", "LABEL" }, "");
      dic.set(new object[] { "", "INSUNIT" }, 4);

      // Uses glass when the *CPL_MAT* material table has a GLASS group, otherwise the material id
      // AL.
      DataItem glas_dic = CplMain.cfgGet(new object[] { "*CPL_MAT*", "MAT", "GLASS" });
      bool is_glass = glas_dic != null && glas_dic.isDir();
      string id = is_glass ? "GLASS" : "AL";

      double d = thick;
      dic.set("D", d);
      // Glass goes through panelFoGen and AL through panelBlechGen, both with the same thickness.
      DataItem pan_dic = is_glass ? CplMain.panelFoGen(id, d, "") : CplMain.panelBlechGen(id, d, "");
      // VERS is copied into the header, and INSUNIT set to the header's value, only when the
      // generator returned a directory item.
      if (pan_dic != null && pan_dic.isDir())
      {
        pan_dic.set("INSUNIT", 4);
        dic.set(new object[] { "", "VERS" }, pan_dic.get("VERS"));
      }
      dic.set(new object[] { "SN", 0, "D" }, thick);
      dic.set(new object[] { "SN", 0, "MAT" }, id);
      // GEN is stored in every case, even when the generator returned null or a non-directory
      // item.
      dic.set(new object[] { "SN", 0, "GEN" }, pan_dic);
      return dic;
    }
    #endregion

  }
  /*@}*/
}
