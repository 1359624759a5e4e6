/*
 * Draws a front-view preview of obj into gdx. It first calls cpl_front_calc(obj), then reads the
 * geometry tree stored under the "*FRONT_CALC*" config entry and emits vector lines, filled
 * regions and point symbols from it. The "MODE" value in parm picks which kind of part is
 * highlighted: entries listed under ACT are drawn green and those under AREA red. Drawing runs in
 * a fixed order: settings and layer patterns, lock markers, rough frame, receptors, transoms,
 * heads, sills, mullions, LDR sections, field symbols, JOIN or splice markers, field elements, and
 * the origin marker. The single data_path key is reset before every tree lookup. m_elemValid is
 * recomputed on each call.
 */
using System;
using NetBase.GdxFolder;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.VMs.GdxFolder;

namespace QuavaNorSharp.Dialoge {
  public partial class FrontDlg : CplForm {

    /// <summary>
    /// gdx receives every image call. parm holds the mode, the selection lists and the attach
    /// settings, and may be null, in which case every parm-driven flag keeps its default.
    /// infill_gen is the default infill definition; when it is null, it is built once inside the
    /// field loop and then reused for later cells in this call.
    /// </summary>
    public static void cpl_dcl_image_front(Gdx gdx, DtaFilePointer obj,
      DataItem parm, DataItem infill_gen) {

      //Plausibility

      if (obj == null)
        return;



      //Front calc

      cpl_front_calc(obj);



      //Draw

      DataItem gen = Main.cfgGet("*FRONT_CALC*");

      // Without a directory under "*FRONT_CALC*" nothing at all is drawn, not even the lock
      // markers that come from parm.
      if (gen == null || !gen.isDir())
        return;



      //Mask-Size

      int mullion_quantity = 0;

      int transom_quantity = 0;

      // A missing NBR leaves the value at 0, so the quantity after the increment is 1.
      obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref mullion_quantity);

      // The stored number is incremented, e.g. NBR 3 gives 4. This count is later compared with
      // the index of a mullion key to find the end mullions.
      mullion_quantity++;

      obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref transom_quantity);

      // With NBR 2 this becomes 3. In TRANSOM mode, selection value 0 then marks the sill, 3 marks
      // the head, and interior transom keys 0 and 1 are matched as 1 and 2.
      transom_quantity++;



      string front_obj = "";

      string field_class = "";

      int act_field = 0;

      int[] act_mullion = new int[0];

      int[] act_transom = new int[0];

      int[] area_mullion = new int[0];

      int[] area_transom = new int[0];

      bool fieldMaskM = false;

      bool fieldMaskT = false;

      bool framedMaskT = false;

      bool pageMaskT = false;



      // When parm is null or not a directory, every selection stays empty and front_obj stays "",
      // so no part gets a green or red selection colour.
      if (parm != null && parm.isDir()) {

        parm.get("MODE", ref front_obj);

        parm.get("FIELD_CLASS", ref field_class);

        parm.get("ACT_FIELD", ref act_field);

        parm.get(new object[] { "MULLION", "ACT" }, ref act_mullion);

        parm.get(new object[] { "MULLION", "AREA" }, ref area_mullion);

        parm.get(new object[] { "TRANSOM", "ACT" }, ref act_transom);

        parm.get(new object[] { "TRANSOM", "AREA" }, ref area_transom);



        // The head and sill have no index of their own, so they are selected through the outer
        // values: transom_quantity for the head (fieldMaskM/fieldMaskT) and 0 for the sill
        // (framedMaskT/pageMaskT).
        if (front_obj == "TRANSOM") {

          if (act_transom.Contains(transom_quantity))
            fieldMaskM = true;

          if (area_transom.Contains(transom_quantity))
            fieldMaskT = true;

          if (act_transom.Contains(0))
            framedMaskT = true;

          if (area_transom.Contains(0))
            pageMaskT = true;
        }
      }



      //Linien

      string color_con = "";

      string color_cen = "";

      string color_hid = "";

      string color_rough = "";

      string color_panel = "";

      string range_symbol_layer = "0";

      // Contour, rough and panel layers fall back to layer "0" when the setting is missing or
      // empty. Centre and hidden layers fall back to the SYSTEM defaults from Main.matLayer.
      if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_CON" },
            ref color_con) || color_con.Length == 0)
        color_con = "0";

      if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_CEN" },
            ref color_cen) || color_cen.Length == 0)
        Main.matLayer("SYSTEM", "PART_CEN", ref color_cen);

      if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_HID" },
            ref color_hid) || color_hid.Length == 0)
        Main.matLayer("SYSTEM", "PART_HID", ref color_hid);

      if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_ROUGH" },
            ref color_rough) || color_rough.Length == 0)
        color_rough = "0";

      if (!obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_PANEL" },
            ref color_panel) || color_panel.Length == 0)
        color_panel = "0";

      // The symbol layer has no empty-string fallback; it keeps "0" only when the lookup leaves it
      // unchanged.
      obj.lobjGet(new object[] { "SETTING", "LAYER", "PART_SYMBOL" },
        ref range_symbol_layer);



      Color color_c = new Color();

      Color color_e = new Color();

      Color color_H = new Color();

      Color color_r = new Color();

      Color color_p = new Color();

      Color color_7 = new Color();



      // Each colour is taken from the layer name resolved above, so the colour and the line
      // pattern of a part type come from the same layer.
      Main.layerColor(ref color_c, color_con);

      Main.layerColor(ref color_e, color_cen);

      Main.layerColor(ref color_H, color_hid);

      Main.layerColor(ref color_r, color_rough);

      Main.layerColor(ref color_p, color_panel);

      color_7.setColorIndex(7);



      // Each pattern stays null unless Main.lineTypeGet fills it for the line type of its layer.
      double[] plPatt_c = null;

      double[] plPatt_e = null;

      double[] plPatt_H = null;

      double[] plPatt_r = null;

      double[] plPatt_p = null;



      LayerMgr layMgr = new LayerMgr();

      LayerProp layProp = new LayerProp();

      // The line-type scale read from the CAD variable is the base for h_size, which every
      // patterned image call receives.
      double h_size = (double)Main.acadGetVar("LTSCALE");

      double f = 1.0;

      LayerProp[] layers = null;

      string[] names = new string[0];

      // Collects the names of the known layers. If layerGet fails, names stays empty and layers
      // stays null.
      if (Main.layerGet(ref layers)) {

        for (int i = 0; i < layers.Length; i++) {

          names = names.Append(layers[i].name());

        }

      }

      string[] layer_names = new string[] { color_con, color_cen, color_hid, color_rough, color_panel };

      // The array order (con, cen, hid, rough, panel) must match the idx branches below, or
      // patterns end up on the wrong part type. layers is indexed only when names contains the
      // name, which is only possible after layerGet succeeded.
      for (int idx = 0; idx < layer_names.Length; idx++) {

        // A layer in the layer list is used directly. Any other name is looked up through
        // LayerMgr.physLayerPropGet.
        if (names.Contains(layer_names[idx]))
          layProp = layers[names.IndexOf(layer_names[idx])];

        else
          layMgr.physLayerPropGet(layer_names[idx], ref layProp);



        if (idx == 0)

          Main.lineTypeGet(layProp.lineType(), ref plPatt_c);

        else if (idx == 1)

          Main.lineTypeGet(layProp.lineType(), ref plPatt_e);

        else if (idx == 2)

          Main.lineTypeGet(layProp.lineType(), ref plPatt_H);

        else if (idx == 3)

          Main.lineTypeGet(layProp.lineType(), ref plPatt_r);

        else if (idx == 4)

          Main.lineTypeGet(layProp.lineType(), ref plPatt_p);

      }

      // When the unit conversion succeeds, the scale is multiplied by the factor, e.g. LTSCALE 10
      // with f 2 gives h_size 20. When it fails, h_size keeps the plain LTSCALE value.
      if (Main.acad_unit_cv(ref f, Main.acadUnitGet(), lUnit.NONE) == true)

        h_size *= f;



      //Ansichten

      bool front_main = false;

      bool front_prof = false;

      bool front_hide = false;

      bool is_ldr = false;

      bool ldr_splice = false;

      bool ldr_profile = false;

      bool ldr_panel = false;

      bool rough_front = false;

      bool front_panel = false;

      int draw = 1;

      // Each DRAW flag defaults to on: a missing setting makes the lookup fail and the expression
      // true. Only a stored 0 turns the view off.
      front_main = !obj.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" },
        ref draw) || draw != 0;

      front_prof = !obj.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" },
        ref draw) || draw != 0;

      // Hidden lines are read only when profiles are drawn; otherwise front_hide stays false.
      if (front_prof)

        front_hide = !obj.lobjGet(new object[] { "SETTING", "DRAW", "HIDE" },
          ref draw) || draw != 0;



      obj.lobjGet(new object[] { "SETTING", "LDR", "IS_LDR" }, ref is_ldr);

      obj.lobjGet(new object[] { "SETTING", "LDR", "SPLICE", "MAKE" }, ref ldr_splice);

      obj.lobjGet(new object[] { "SETTING", "LDR", "SECT", "MAKE" }, ref ldr_profile);

      // In PANEL and INFILL modes ldr_panel is forced on. Otherwise it is on only for LDR objects,
      // and then by default unless the PANEL MAKE setting is 0.
      if (front_obj == "PANEL" || front_obj == "INFILL")

        ldr_panel = true;

      else if (is_ldr)

        ldr_panel = !obj.lobjGet(new object[] { "SETTING", "LDR", "PANEL", "MAKE" },
          ref draw) || draw != 0;



      rough_front = !obj.lobjGet(new object[] { "SETTING", "DRAW", "ROUGH" },
        ref draw) || draw != 0;

      // Unlike the other DRAW flags, the panel outline defaults to off and is read as a bool.
      obj.lobjGet(new object[] { "SETTING", "DRAW", "PANEL" }, ref front_panel);

      bool strict_object = false;

      string attached_mode = "";

      bool object_mask = false;

      string type_attach = "";

      string bar_type = "";

      string main_type = "";

      if (parm != null && parm.isDir()) {

        parm.get("NODES", ref strict_object);

        // A non-empty ATTACH mode forces profiles on. Because front_hide was already decided,
        // hidden lines stay off if PROFIL was 0.
        object_mask = parm.get("ATTACH",
          ref attached_mode) && attached_mode.Length > 0;

        if (object_mask)

          front_prof = true;

        parm.get("ATTACH_TYPE", ref type_attach);

        parm.get("BAR_TYPE", ref bar_type);

        parm.get("MAIN_MODE", ref main_type);

      }



      // Panels

      int[] or = new int[0];

      int[] pe = new int[0];

      string[] pl = new string[0];

      // Horizontal and vertical panel indices are collected separately, so a later cell is chosen
      // when its column is in or and its row is in pe.
      if (parm != null && parm.isDir()) {

        if (front_obj == "PANEL" || front_obj == "INFILL") {

          string[] panels_hor = new string[0];

          string[] panels_ver = new string[0];

          if (parm.get("PAN_HOR", ref panels_hor)) {

            or = new int[panels_hor.Length];

            for (int i = 0; i < panels_hor.Length; i++) {

              // The text is parsed by Main.cplAtoF and truncated toward zero by the int cast, e.g.
              // a parsed 2.7 becomes column 2.
              or[i] = (int)Main.cplAtoF(panels_hor[i]);

            }

          }

          if (parm.get("PAN_VER", ref panels_ver)) {

            pe = new int[panels_ver.Length];

            for (int i = 0; i < panels_ver.Length; i++) {

              pe[i] = (int)Main.cplAtoF(panels_ver[i]);

            }

          }

          // PANEL_REFS holds "column row" strings, matched later against ai + " " + am, e.g. "1
          // 0".
          parm.get("PANEL_REFS", ref pl);

        }

      }

      string glazing_str = "";

      obj.lobjGet(new object[] { "GLAZING", "TYPE" }, ref glazing_str);

      // For "SSG" glazing the full VLL outlines of transoms, heads, sills and mullions are drawn
      // only when that part has neither VIS nor HID geometry.
      bool plain_punch = glazing_str == "SSG";

      // A red flag mask shared by the LDR splice markers, LDR section axes, LDR panel symbols and
      // non-matching JOIN markers.
      uint mask_color = AthGdxBasics.flag_make(Gdx.color.RED);



      // Lockings

      DataKey data_path = new DataKey();

      if (parm != null && parm.isDir()) {



        // data_path is one shared key object. Every lookup below sets it immediately before use,
        // because inner loops overwrite it with their own keys.
        data_path.set("LOCKED");

        DataItem gen_pos = parm.get(data_path);

        if (gen_pos != null && gen_pos.isDir()) {

          Point3dArray ang_pos = new Point3dArray();

          if (gen_pos.get("AXIS", ref ang_pos) && ang_pos.len() > 0) {

            // One size from cpl_front_lock_size scales every lock marker of this object.
            double size = cpl_front_lock_size(obj);

            Matrix3d mtx_pos = new Matrix3d();

            DataItem cmp_pos = new DataItem();
            // cmp_pos is reused for all lock points: CMODE is set once and MTX is overwritten on
            // each pass, before cpl_gdx_image_lock reads it.
            cmp_pos.set("CMODE", (int)Gdx.color.GREEN);

            for (int i = 0; i < ang_pos.len(); i++) {

              // The matrix combines a uniform scale of size on all three axes, a zero angle, and
              // the lock point taken as a vector.
              mtx_pos.setToSRM(new Point3d(size, size, size), 0, ang_pos.getPt(i).asVector());

              cmp_pos.set("MTX", mtx_pos);

              cpl_gdx_image_lock(gdx, cmp_pos);

            }

          }

          VertexArray agl_field = new VertexArray();

          if (gen_pos.get("FIELD", ref agl_field) && agl_field.len() > 0) {
            // Each locked field vertex is drawn as its own one-vertex array in green.
            uint mask_field = AthGdxBasics.flag_make(Gdx.color.GREEN);
            for (int i = 0; i < agl_field.len(); i++) {
              gdx.imageVl(null, mask_field, new VertexArray(agl_field.getVertex(i)), null);
            }
          }

        }

      }







      //*** Attach Ansicht ***//



      //½eusserster Rohbaurahmen




      VertexArray vl = new VertexArray();

      // The outermost rough frame is drawn black when the ROUGH setting is on, and white
      // otherwise.
      if (gen.get(new object[] { "ROUGH", "VL" },
            ref vl) && vl.len() > 0)

        gdx.imageVl(null, AthGdxBasics.flag_make(rough_front ? Gdx.color.BLACK : Gdx.color.WHITE), vl, color_r, null, plPatt_r, h_size);



      // Receptors

      string receptor = "";

      // RECEPTOR names the side to highlight; it is compared with the side names LEFT, RIGHT, HEAD
      // and SILL below.
      if (parm != null && parm.isDir())
        parm.get("RECEPTOR", ref receptor);



      foreach (string Seite in new string[] {
        "LEFT", "RIGHT" , "HEAD", "SILL" }) {



        data_path.set(new object[] { "RECEPTOR", Seite });

        DataItem gen_recep = gen.get(data_path);

        if (gen_recep != null && gen_recep.isDir()) {

          // A side is green only in MAIN mode with MAIN_MODE "RECEPTOR" and a matching side name;
          // every other receptor is black.
          uint mask_recep = AthGdxBasics.flag_make(
            front_obj == "MAIN" && main_type == "RECEPTOR" && Seite == receptor ? Gdx.color.GREEN : Gdx.color.BLACK);

          Vertex2Array agl_recep = new Vertex2Array();

          // miter records whether a VLL list was read; agl_recep stays empty when it was not.
          bool miter = gen_recep.get("VLL", ref agl_recep);

          Vertex vx_recep = new Vertex();

          // The single VX vertex is drawn only for the highlighted side when no VLL list exists.
          if (mask_recep == AthGdxBasics.flag_make(Gdx.color.GREEN) && !miter && gen_recep.get("VX", ref vx_recep))
            gdx.imageVl(null, mask_recep, new VertexArray(vx_recep), color_c, null, plPatt_c, h_size);

          // With profiles on, hidden lines are drawn first and then the contour loops. With
          // profiles off, only the receptor axis is drawn.
          if (front_prof) {

            Vertex2Array agl_hidden = new Vertex2Array();

            if (gen_recep.get("HIDDEN", ref agl_hidden)) {



              for (int i = 0; i < agl_hidden.len(); i++) {

                gdx.imageVl(null, mask_recep, agl_hidden.getVertexArray(i), color_H, null, plPatt_H, h_size);

              }
            }



            for (int i = 0; i < agl_recep.len(); i++) {

              gdx.imageVl(null, mask_recep, agl_recep.getVertexArray(i), color_c, null, plPatt_c, h_size);

            }



          } else {



            VertexArray agl_axis = new VertexArray();

            if (gen_recep.get("AXIS",
                  ref agl_axis) && agl_axis.len() > 0)

              gdx.imageVl(null, mask_recep, agl_axis, color_e, null, plPatt_e, h_size);

          }

        }

      }







      // HORIZONTAL-Profile

      data_path.set("TRANSOM");

      // Transoms form a two-level tree TRANSOM/<n>/<j>. A missing TRANSOM directory leaves keys
      // empty, so the loop is skipped.
      DataItem gen_transom = gen.get(data_path);

      object[] keys = new object[0];

      if (gen_transom != null && gen_transom.isDir())

        gen_transom.getKeyList(ref keys);

      for (int n = 0; n < keys.Length; n++) {

        data_path.set(keys[n]);

        DataItem gen_pos = gen_transom.get(data_path);

        object[] keys2 = new object[0];

        if (gen_pos != null && gen_pos.isDir())

          gen_pos.getKeyList(ref keys2);

        for (int j = 0; j < keys2.Length; j++) {

          data_path.set(keys2[j]);

          DataItem gen_pos2 = gen_pos.get(data_path);

          if (gen_pos2 != null && gen_pos2.isDir()) {

            int is_frame = 0;

            // A missing IS_TRANSOM counts as a transom. Only a stored 0 hides the entry.
            bool transomState = !gen_pos2.get("IS_TRANSOM", ref is_frame) || is_frame != 0;

            if (transomState) {

              data_path.set("ERROR");

              // Any ERROR child makes the transom red, whatever the selection is.
              bool error_anz = gen_pos2.get(data_path) != null;

              Gdx.color invalid_color = Gdx.color.BLACK;

              if (error_anz)

                invalid_color = Gdx.color.RED;

              else if (front_obj == "TRANSOM" &&
                       keys2[j].GetType() == typeof(int)) {

                // Inner transom keys start at 0 while selection values start at 1, so key 0
                // matches ACT value 1. Non-int keys are never selected.
                if (act_transom.Contains((int)keys2[j] + 1))

                  invalid_color = Gdx.color.GREEN;

                else if (area_transom.Contains((int)keys2[j] + 1))

                  invalid_color = Gdx.color.RED;

              }
              uint mask_transom = AthGdxBasics.flag_make(invalid_color);

              if (front_main) {

                VertexArray agl_axis = new VertexArray();

                if (gen_pos2.get("AXIS", ref agl_axis) && agl_axis.len() > 0)

                  gdx.imageVl(null, mask_transom, agl_axis, color_e, null, plPatt_e, h_size);

              }

              if (front_prof) {

                Vertex2Array agl_vl = new Vertex2Array();

                if (gen_pos2.get("VLL", ref agl_vl) && agl_vl.len() > 0) {

                  bool tb_mask = false;

                  // In TRANSOM mode with an ATTACH mode, an element that has a child named after
                  // that mode is drawn as filled regions instead of lines.
                  if (object_mask && front_obj == "TRANSOM") {

                    data_path.set(attached_mode);

                    if (gen_pos2.get(data_path) != null)

                      tb_mask = true;

                  }

                  if (tb_mask) {



                    Gdx.color title_color = (type_attach == "INT"
                      ? Gdx.color.GREEN : Gdx.color.RED);

                    // flag_make(1u, ...) is used only for the filled region calls (imageReg).
                    // Green means ATTACH_TYPE is "INT".
                    uint title_mask = AthGdxBasics.flag_make(1u, title_color);

                    for (int i = 0; i < agl_vl.len(); i++) {

                      gdx.imageReg(null, title_mask, new Vertex2Array(agl_vl.getVertexArray(i)), null, null, plPatt_c, h_size);

                    }

                  } else {

                    VertexArray agl_vis = new VertexArray();

                    VertexArray agl_hid = new VertexArray();

                    // Hidden lines are passed mask 0u, so they never take the selection colour.
                    if (front_hide && gen_pos2.get("HID",
                          ref agl_hid) && agl_hid.len() > 0)

                      gdx.imageVl(null, 0u, agl_hid, color_H, null, plPatt_H, h_size);

                    if (gen_pos2.get("VIS", ref agl_vis) && agl_vis.len() > 0)

                      gdx.imageVl(null, mask_transom, agl_vis, color_c, null, plPatt_c, h_size);

                    // VIS and HID both start empty, so when neither is read the full VLL outline
                    // is drawn even for "SSG" glazing.
                    if (!plain_punch || (agl_vis.len() == 0 && agl_hid.len() == 0)) {

                      for (int i = 0; i < agl_vl.len(); i++) {

                        gdx.imageVl(null, mask_transom, agl_vl.getVertexArray(i), color_c, null, plPatt_c, h_size);

                      }

                    }

                  }

                }

              }

            }

          }

        }

      }





      // HEADWALL

      data_path.set("HEAD");

      // Heads form a one-level tree HEAD/<n>; every head shares one colour, set from the head
      // selection flags.
      DataItem gen_head = gen.get(data_path);

      keys = new object[0];

      if (gen_head != null && gen_head.isDir())

        gen_head.getKeyList(ref keys);

      for (int n = 0; n < keys.Length; n++) {

        data_path.set(keys[n]);

        DataItem gen_pos = gen_head.get(data_path);

        if (gen_pos != null && gen_pos.isDir()) {

          int is_frame = 0;

          bool transomState = !gen_pos.get("IS_TRANSOM", ref is_frame) || is_frame != 0;

          if (transomState) {

            // An ACT match (green) wins over an AREA match (red); with neither match the head is
            // black.
            uint mask_transom = AthGdxBasics.flag_make(
          fieldMaskM ? Gdx.color.GREEN : fieldMaskT ? Gdx.color.RED : Gdx.color.BLACK);

            if (front_main) {

              VertexArray agl_axis = new VertexArray();

              if (gen_pos.get("AXIS", ref agl_axis) && agl_axis.len() > 0)

                gdx.imageVl(null, mask_transom, agl_axis, color_e, null, plPatt_e, h_size);

            }

            if (front_prof) {

              Vertex2Array agl_vl = new Vertex2Array();

              if (gen_pos.get("VLL", ref agl_vl) && agl_vl.len() > 0) {

                bool tb_mask = false;

                if (object_mask && front_obj == "TRANSOM") {

                  data_path.set(attached_mode);

                  if (gen_pos.get(data_path) != null)

                    tb_mask = true;

                }

                if (tb_mask) {



                  // In the attached view a head region is green only for ATTACH_TYPE "HEAD".
                  Gdx.color title_color = (type_attach == "HEAD"
                    ? Gdx.color.GREEN : Gdx.color.RED);

                  uint title_mask = AthGdxBasics.flag_make(1u, title_color);

                  for (int i = 0; i < agl_vl.len(); i++) {

                    gdx.imageReg(null, title_mask, new Vertex2Array(agl_vl.getVertexArray(i)), null, null, plPatt_c, h_size);

                  }

                } else {

                  VertexArray agl_vis = new VertexArray();

                  VertexArray agl_hid = new VertexArray();

                  if (front_hide && gen_pos.get("HID", ref agl_hid) && agl_hid.len() > 0)

                    gdx.imageVl(null, 0u, agl_hid, color_H, null, plPatt_H, h_size);

                  if (gen_pos.get("VIS", ref agl_vis) && agl_vis.len() > 0)

                    gdx.imageVl(null, mask_transom, agl_vis, color_c, null, plPatt_c, h_size);

                  if (!plain_punch || (agl_vis.len() == 0 && agl_hid.len() == 0)) {

                    for (int i = 0; i < agl_vl.len(); i++) {

                      gdx.imageVl(null, mask_transom, agl_vl.getVertexArray(i), color_c, null, plPatt_c, h_size);

                    }

                  }

                }

              }

            }

          }

        }

      }





      // BOTTOM

      data_path.set("SILL");

      // Sills follow the head pattern but take their colour from the selection value 0.
      DataItem gen_sill = gen.get(data_path);

      keys = new object[0];

      if (gen_sill != null && gen_sill.isDir())

        gen_sill.getKeyList(ref keys);

      for (int n = 0; n < keys.Length; n++) {

        data_path.set(keys[n]);

        DataItem gen_pos = gen_sill.get(data_path);

        if (gen_pos != null && gen_pos.isDir()) {

          int is_frame = 0;

          bool transomState = !gen_pos.get("IS_TRANSOM", ref is_frame) || is_frame != 0;

          if (transomState) {

            // As with heads, ACT wins over AREA and the default is black.
            uint mask_transom = AthGdxBasics.flag_make(
              framedMaskT ? Gdx.color.GREEN : pageMaskT ? Gdx.color.RED : Gdx.color.BLACK);



            if (front_main) {

              VertexArray agl_axis = new VertexArray();

              if (gen_pos.get("AXIS", ref agl_axis) && agl_axis.len() > 0)

                gdx.imageVl(null, mask_transom, agl_axis, color_e, null, plPatt_e, h_size);

            }

            if (front_prof) {

              Vertex2Array agl_vl = new Vertex2Array();

              // Unlike the other parts, the sill does not test for an empty VLL list; an empty
              // list only means the outline loop draws nothing.
              if (gen_pos.get("VLL", ref agl_vl)) {

                bool tb_mask = false;

                if (object_mask && front_obj == "TRANSOM") {

                  data_path.set(attached_mode);

                  if (gen_pos.get(data_path) != null)

                    tb_mask = true;

                }

                if (tb_mask) {



                  // A sill region is green only for ATTACH_TYPE "SILL".
                  Gdx.color title_color = (type_attach == "SILL"
                    ? Gdx.color.GREEN : Gdx.color.RED);

                  uint title_mask = AthGdxBasics.flag_make(1u, title_color);

                  for (int i = 0; i < agl_vl.len(); i++) {

                    gdx.imageReg(null, title_mask, new Vertex2Array(agl_vl.getVertexArray(i)), null, null, plPatt_c, h_size);

                  }

                } else {

                  VertexArray agl_vis = new VertexArray();

                  VertexArray agl_hid = new VertexArray();

                  if (front_hide && gen_pos.get("HID", ref agl_hid)
                    && agl_hid.len() > 0)

                    gdx.imageVl(null, 0u, agl_hid, color_H, null, plPatt_H, h_size);

                  if (gen_pos.get("VIS", ref agl_vis) && agl_vis.len() > 0)

                    gdx.imageVl(null, mask_transom, agl_vis, color_c, null, plPatt_c, h_size);

                  if (!plain_punch || (agl_vis.len() == 0 && agl_hid.len() == 0)) {

                    for (int i = 0; i < agl_vl.len(); i++) {

                      gdx.imageVl(null, mask_transom, agl_vl.getVertexArray(i), color_c, null, plPatt_c, h_size);

                    }

                  }

                }

              }

            }

          }

        }

      }





      // VERTICAL-Profile

      data_path.set("MULLION");

      // keys_mullion and gen_mullion are kept after this loop, because the JOIN "I" branch walks
      // the same mullions again.
      DataItem gen_mullion = gen.get(data_path);

      object[] keys_mullion = new object[0];

      if (gen_mullion != null && gen_mullion.isDir())

        gen_mullion.getKeyList(ref keys_mullion);

      for (int n = 0; n < keys_mullion.Length; n++) {

        data_path.set(keys_mullion[n]);

        DataItem gen_col = gen_mullion.get(data_path);

        if (gen_col != null && gen_col.isDir()) {

          Gdx.color mullion_color = Gdx.color.BLACK;

          // Mullion keys are compared with the selection lists directly, without the +1 offset
          // used for transoms.
          if (front_obj == "MULLION" && keys_mullion[n].GetType() == typeof(int)) {

            if (act_mullion.Contains((int)keys_mullion[n]))

              mullion_color = Gdx.color.GREEN;

            else if (area_mullion.Contains((int)keys_mullion[n]))

              mullion_color = Gdx.color.RED;

          }



          uint mask_mullion = AthGdxBasics.flag_make(mullion_color);



          // n is the position in the key list, not the key value. With NBR 3 the quantity is 4, so
          // positions 0 and 4 count as end mullions.
          bool end_mullion = n == 0 || n == mullion_quantity;

          // ATTACH_TYPE "OUT" is matched with end mullions and "INT" with inner ones; the result
          // picks the region colour below.
          bool nodes_error = (end_mullion && type_attach == "OUT") || (!end_mullion && type_attach == "INT");

          if (front_main) {

            VertexArray agl_axis = new VertexArray();

            if (gen_col.get("AXIS", ref agl_axis) && agl_axis.len() > 0)

              gdx.imageVl(null, mask_mullion, agl_axis, color_e, null, plPatt_e, h_size);

          }

          if (front_prof) {

            Vertex2Array agl_vl = new Vertex2Array();

            if (gen_col.get("VLL", ref agl_vl) && agl_vl.len() > 0) {

              // Maske im Strikten

              bool tb_mask = false;

              if (object_mask && front_obj == "MULLION") {

                data_path.set(attached_mode);

                if (gen_col.get(data_path) != null)

                  tb_mask = true;

              }

              if (tb_mask) {



                // When the pairing above holds the attached region is green, otherwise red.
                Gdx.color title_color = (nodes_error ? Gdx.color.GREEN : Gdx.color.RED);

                uint title_mask = AthGdxBasics.flag_make(1u, title_color);

                for (int i = 0; i < agl_vl.len(); i++) {

                  gdx.imageReg(null, title_mask, new Vertex2Array(agl_vl.getVertexArray(i)), null, null, plPatt_c, h_size);

                }

              } else {

                VertexArray agl_vis = new VertexArray();

                VertexArray agl_hid = new VertexArray();

                if (front_hide && gen_col.get("HID", ref agl_hid) && agl_hid.len() > 0)

                  gdx.imageVl(null, 0u, agl_hid, color_H, null, plPatt_H, h_size);

                if (gen_col.get("VIS", ref agl_vis) && agl_vis.len() > 0)

                  gdx.imageVl(null, mask_mullion, agl_vis, color_c, null, plPatt_c, h_size);

                if (!plain_punch || (agl_vis.len() == 0 && agl_hid.len() == 0)) {

                  for (int i = 0; i < agl_vl.len(); i++) {

                    gdx.imageVl(null, mask_mullion, agl_vl.getVertexArray(i), color_c, null, plPatt_c, h_size);

                  }

                }

              }

            }

          }



          // Splice points are drawn only for LDR objects whose SPLICE MAKE setting is on, with the
          // red shared mask.
          if (is_ldr && ldr_splice) {

            Point3dArray agl_splice = new Point3dArray();

            if (gen_col.get("SPLICE", ref agl_splice) && agl_splice.len() > 0) {

              for (int i = 0; i < agl_splice.len(); i++) {

                gdx.imagePt(null, mask_color, agl_splice.getPt(i), null, null, -10, 34);

              }

            }

          }



        }

      }







      // LDR Schnitt

      if (front_prof)

        foreach (string typ in new string[] { "SECT_HOR", "SECT_VERT" }) {

          // Both section directions are handled the same way, and only when profiles are drawn.
          data_path.set(typ);

          DataItem gen_sect = gen.get(data_path);

          if (gen_sect != null && gen_sect.isDir()) {

            Vertex obj_axis = new Vertex();

            // The section axis vertex is drawn only for LDR objects whose SECT MAKE setting is on.
            if (is_ldr && ldr_profile &&
                gen_sect.get("AXIS", ref obj_axis))

              gdx.imageVl(null, mask_color, new VertexArray(obj_axis), null);

            // Each part subdirectory of the section goes to add_geos_of_subdir with the contour
            // and centre styles. Only MULLION is passed true.
            add_geos_of_subdir("MULLION", gen_sect,
              true, gdx, color_c, plPatt_c, color_e,
              plPatt_e, h_size, front_main);

            add_geos_of_subdir("TRANSOM", gen_sect,
              false, gdx, color_c, plPatt_c, color_e,
              plPatt_e, h_size, front_main);

            add_geos_of_subdir("SILL", gen_sect,
              false, gdx, color_c, plPatt_c, color_e,
              plPatt_e, h_size, front_main);

            add_geos_of_subdir("HEAD", gen_sect,
              false, gdx, color_c, plPatt_c, color_e,
              plPatt_e, h_size, front_main);

            add_geos_of_subdir("RECEPTOR", gen_sect,
              false, gdx, color_c, plPatt_c, color_e,
              plPatt_e, h_size, front_main);

          }

        }





      // Field-Information

      data_path.set("FIELD");

      DataItem gen_field = gen.get(data_path);

      bool infill_mask = false;

      string infill_name = "";

      int inf_left = -1;

      int inf_sill = -1;

      // For INFILL mode, the selected field's origin cell is found from the field list of
      // cpl_front_field_lst.
      if (front_obj == "INFILL") {

        DataItem gen_key = cpl_front_field_lst(obj, "FIELD");

        object[] keylist = new object[0];

        if (gen_key != null && gen_key.isDir())

          gen_key.getKeyList(ref keylist);

        // If act_field is not among the keys, inf_left and inf_sill stay -1, and those values are
        // used as the path below.
        if (keylist.Length != 0 && keylist.Contains(act_field)) {

          gen_key.get(new object[] { act_field, "LEFT" }, ref inf_left);

          gen_key.get(new object[] { act_field, "SILL" }, ref inf_sill);

        }

        // infill_mask records whether the selected cell has an INFILL node. infill_name is its
        // name, compared with other cells below.
        infill_mask = obj.get(new object[] { "FIELD", inf_left, inf_sill, "INFILL" }) != null;

        obj.get(new object[] { "FIELD", inf_left, inf_sill, "INFILL", "NAME" }, ref infill_name);

      }



      keys = new object[0];



      if (gen_field != null && gen_field.isDir())

        gen_field.getKeyList(ref keys);

      // Fields form the tree FIELD/<column>/<row>. Only int keys are used, which makes the later
      // int casts valid.
      for (int field_a = 0; field_a < keys.Length; field_a++) {



        data_path.set(keys[field_a]);

        DataItem gen_py = gen_field.get(data_path);

        if (gen_py != null && gen_py.isDir()
          && keys[field_a].GetType() == typeof(int)) {



          // Column

          object[] key = new object[0];

          gen_py.getKeyList(ref key);

          for (int field_h = 0; field_h < key.Length; field_h++) {

            data_path.set(key[field_h]);

            DataItem gen_cell = gen_py.get(data_path);

            if (gen_cell != null && gen_cell.isDir()
                && key[field_h].GetType() == typeof(int)) {



              if (front_obj == "INFILL") {

                bool loc_mask = true;

                bool inf_mask = false;

                // A cell with INFILL or FRAME counts as occupied (loc_mask). It is marked when it
                // carries the selected infill's name, or when it is the selected field's own frame
                // cell.
                if (obj.get(new object[] { "FIELD", keys[field_a],
                    key[field_h], "INFILL" }) != null) {

                  string str = "";

                  if (infill_mask && obj.get(new object[] { "FIELD",
                        keys[field_a], key[field_h], "INFILL",
                        "NAME" }, ref str) && infill_name == str)

                    inf_mask = true;

                } else if (obj.get(new object[] { "FIELD", keys[field_a],
                             key[field_h], "FRAME" }) != null) {

                  if ((int)keys[field_a] == inf_left &&
                    (int)key[field_h] == inf_sill)

                    inf_mask = true;

                } else


                  loc_mask = false;



                // gen_mask crosses the two index lists, e.g. or {1,2} with pe {0} selects cells
                // (1,0) and (2,0).
                bool gen_mask = or.Contains((int)keys[field_a]) &&
                      pe.Contains((int)key[field_h]);



                if (loc_mask || gen_mask) {

                  Point3d ang = new Point3d();

                  if (gen_cell.get("PX", ref ang)) {

                    // The symbol is red for a marked occupied cell or for a cell chosen only by
                    // the panel lists; otherwise it is white.
                    Gdx.color mask_symbol = (inf_mask || (gen_mask && !loc_mask) ? Gdx.color.RED : Gdx.color.WHITE);

                    gdx.imagePt(null, AthGdxBasics.flag_make(mask_symbol), ang, null, null, -20, 2);

                  }

                }





              } else if (front_obj != "PANEL") {

                // Modes other than INFILL and PANEL draw LDR panel symbols when ldr_panel is on,
                // and panel outlines when front_panel is on.
                if (ldr_panel) {

                  Point3d ang = new Point3d();

                  if (gen_cell.get("PX", ref ang)) {

                    gdx.imagePt(null, mask_color, ang, null, null, -20, 33);

                  }

                }
                if (front_panel) {

                  VertexArray agl_panel = new VertexArray();

                  if (gen_cell.get("PANEL", ref agl_panel)) {

                    gdx.imageVl(null, 0u, agl_panel, color_p, null, plPatt_p, h_size);

                  }

                }

              }



            }

          }

        }

      }







      // JOIN mode marks connection points. ADJ and CONT from parm are the entity names that a
      // point must match to be drawn green.
      if (front_obj == "JOIN") {

        // JOIN-Zeichnung

        string type_str = "";

        Ename adjacent = new Ename();

        Ename contour = new Ename();

        if (parm != null && parm.isDir()) {

          parm.get(new object[] { "JOIN", "TYPE" }, ref type_str);

          parm.get(new object[] { "JOIN", "ADJ" }, ref adjacent);

          parm.get(new object[] { "JOIN", "CONT" }, ref contour);

        }

        // For a T joint, the NODES tree is walked four levels deep, then into its LEFT and RIGHT
        // children; each child with a PX point gets a marker.
        if (type_str == "T") {



          // T-Stoss

          data_path.set("NODES");

          DataItem gen_nodes = gen.get(data_path);

          keys = new object[0];

          gen_nodes.getKeyList(ref keys);

          for (int Wert_1 = 0; Wert_1 < keys.Length; Wert_1++) {



            data_path.set(keys[Wert_1]);

            DataItem gen_knoten = gen_nodes.get(data_path);

            if (gen_knoten != null && gen_knoten.isDir()) {

              object[] Liste1 = new object[0];

              gen_knoten.getKeyList(ref Liste1);

              for (int Wert_2 = 0; Wert_2 < Liste1.Length; Wert_2++) {



                data_path.set(Liste1[Wert_2]);

                DataItem gen_index = gen_knoten.get(data_path);

                if (gen_index != null && gen_index.isDir()) {

                  object[] Liste2 = new object[0];

                  gen_index.getKeyList(ref Liste2);

                  for (int Wert_3 = 0; Wert_3 < Liste2.Length; Wert_3++) {



                    data_path.set(Liste2[Wert_3]);

                    DataItem gen_key3 = gen_index.get(data_path);

                    if (gen_key3 != null && gen_key3.isDir()) {

                      object[] Liste3 = new object[0];

                      gen_key3.getKeyList(ref Liste3);

                      for (int Wert_4 = 0; Wert_4 < Liste3.Length; Wert_4++) {



                        data_path.set(Liste3[Wert_4]);

                        DataItem gen_key4 = gen_key3.get(data_path);

                        if (gen_key4 != null && gen_key4.isDir()) {

                          foreach (string side in new string[] { "LEFT", "RIGHT" }) {



                            data_path.set(side);

                            DataItem gen_der = gen_key4.get(data_path);

                            if (gen_der != null && gen_der.isDir()) {

                              Point3d ang = new Point3d();

                              if (gen_der.get("PX", ref ang)) {

                                Ename ename_JMITTE = new Ename();

                                Ename ename_JCONT = new Ename();

                                gen_der.get(new object[] { bar_type, "ADJ" }, ref ename_JMITTE);

                                // Green requires that the bar type's CONT is read and that both
                                // ADJ and CONT equal the requested entities. Otherwise the red
                                // marker is used.
                                if (gen_der.get(new object[] { bar_type, "CONT" }, ref ename_JCONT)
                                  && ename_JMITTE == adjacent && ename_JCONT == contour)

                                  gdx.imagePt(null, AthGdxBasics.flag_make(Gdx.color.GREEN), ang, null, null, -11, 98);

                                else
                                  gdx.imagePt(null, mask_color, ang, null, null, 0, 34);

                              }

                            }

                          }

                        }

                      }

                    }

                  }

                }

              }

            }

          }

        } else if (type_str == "I") {

          for (int mul = 0; mul < keys_mullion.Length; mul++) {

            data_path.set(keys_mullion[mul]);

            DataItem gen_mul = gen_mullion.get(data_path);

            if (gen_mul != null && gen_mul.isDir()) {

              Ename adj_mul = new Ename();

              gen_mul.get(new object[] { "BAR", "OBJ" }, ref adj_mul);

              // A mullion whose BAR OBJ is the requested contour gets green splice markers; the
              // others get red ones.
              bool begin_mask = adj_mul == contour;

              Point3dArray agl_splice = new Point3dArray();

              gen_mul.get("SPLICE", ref agl_splice);

              for (int i = 0; i < agl_splice.len(); i++) {

                if (begin_mask)

                  gdx.imagePt(null, AthGdxBasics.flag_make(Gdx.color.GREEN), agl_splice.getPt(i), null, null, -11, 98);

                else
                  gdx.imagePt(null, mask_color, agl_splice.getPt(i), null, null, 0, 34);

              }

            }

          }

        }



      } else if (front_obj == "MAIN" && main_type == "SPLICE") {

        // In MAIN mode with MAIN_MODE "SPLICE", rough-frame splice vertices are checked for HOR,
        // HEAD and SILL.
        foreach (string seq in new string[] {
          "HOR", "HEAD", "SILL" }) {

          data_path.set(new object[] { "ROUGH", "SPLICE", seq });

          DataItem gen_roh = gen.get(data_path);

          if (gen_roh != null && gen_roh.isDir()) {

            bool imode = false;

            double value = 0;

            // imode is true only when parm gives a SPLICE value for this direction. Without one,
            // every vertex is red.
            if (parm != null && parm.isDir())

              imode = parm.get(new object[] { "SPLICE", seq }, ref value);

            object[] keys_seq = new object[0];

            gen_roh.getKeyList(ref keys_seq);



            for (int n = 0; n < keys_seq.Length; n++) {

              data_path.set(keys_seq[n]);

              DataItem gen_pos = gen_roh.get(data_path);

              if (gen_pos != null && gen_pos.isDir()) {

                Vertex vx = new Vertex();

                if (gen_pos.get("VX", ref vx)) {

                  double xy = 0;

                  // HOR splices compare HEIGHT, the others compare X, with exact double equality:
                  // a value of 1200 matches 1200.0 but not 1200.0001.
                  if (gen_pos.get(seq == "HOR" ? "HEIGHT" : "X", ref xy)) {

                    Gdx.color mask =
                      (imode && xy == value ? Gdx.color.GREEN : Gdx.color.RED);

                    gdx.imageVl(null, AthGdxBasics.flag_make(mask), new VertexArray(vx), null);

                  }

                }

              }

            }

          }

        }

      }







      // Observer: Valid check



      m_elemValid = true;

      // m_elemValid starts true and is set false only when an active field's element produces no
      // display list.
      foreach (string sect in new string[] {
    "FIELD" , "KNEWALL", "HEADWALL" }) {

        DataItem field_info = cpl_front_field_lst(obj, sect);

        if (field_info != null && field_info.isDir()) {



          // Plausibility Kolonnenanzahl

          int mullion_cnt = 0;

          obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref mullion_cnt);





          object[] keylist = new object[0];

          field_info.getKeyList(ref keylist);

          foreach (object key in keylist) {

            DataItem field_node = field_info.get(key);

            // Only int-keyed directory entries describe fields. Each covers cntH columns from LEFT
            // and cntV rows from its start row.
            if (field_node.isDir() && key.GetType() == typeof(int)) {

              int cntH = 0;

              int cntV = 0;

              int left = 0;

              int sill = 0;

              field_node.get("HOR", ref cntH);

              field_node.get("VER", ref cntV);

              field_node.get("LEFT", ref left);



              // HEADWALL fields get a computed start row: a count of 3 with cntV 2 gives 3 - 1 =
              // 2, and with cntV 5 the result -1 is clamped to 0.
              if (sect == "HEADWALL")

                sill = Math.Max(mullion_cnt - (cntV - 1), 0);



              else

                field_node.get("SILL", ref sill);



              // LEFT 1, cntH 2, row 0, cntV 1 visits cells (1,0) and (2,0). A cell is drawn only
              // when it has a non-empty DLO outline.
              for (int ai = left; ai < left + cntH; ai++) {

                for (int am = sill; am < sill + cntV; am++) {

                  VertexArray field_space = new VertexArray();

                  if (gen.get(new object[] { "FIELD", ai, am, "DLO" },
                        ref field_space) && field_space.len() > 0) {

                    bool mask_act = false;

                    // A cell is active when FIELD mode selects this section and field key, or when
                    // PANEL mode lists its "column row" pair.
                    if (front_obj == "FIELD" && sect == field_class &&
                        (int)key == act_field)

                      mask_act = true;

                    else if (front_obj == "PANEL" &&
                             pl.Contains(ai + " " + am))

                      mask_act = true;

                    Gdx.color mask = (mask_act ? Gdx.color.GREEN : Gdx.color.WHITE);





                    DataItem gen_node = null;

                    // A framed cell whose NAME resolves through ateRefSearch to an "ELEM"
                    // reference uses the GEN node of that opened element. Any other framed cell
                    // uses its own FRAME node.
                    if (obj.get(new object[] { "FIELD", ai, am, "FRAME" }) != null) {

                      DataItem inf_name =
                        obj.get(new object[] { "FIELD", ai, am, "FRAME", "NAME" });

                      if (inf_name != null && Main.ateRefSearch(
                            ref inf_name, "ELEM")) {

                        // The opened element is disposed at the end of the using block, after its
                        // FIELD, TREE and PROFILE nodes were set onto gen_node.
                        using (DtaFilePointer insert_place =
                            DtaFilePointer.lobjOpen(inf_name)) {

                          if (insert_place != null) {

                            gen_node = insert_place.get("GEN");

                            if (gen_node != null) {

                              gen_node.set("FIELD",
                                insert_place.get("FIELD"));

                              gen_node.set("TREE",
                                insert_place.get("TREE"));

                              gen_node.set("PROFILE",
                                insert_place.get("PROFILE"));

                            }

                          }

                        }

                      } else

                        gen_node = obj.get(new object[] { "FIELD", ai, am, "FRAME" });

                    } else if (obj.get(new object[] { "FIELD", ai, am, "INFILL" }) != null) {

                      // For infill cells the outline is read from the cell's PANEL entry into the
                      // same field_space.
                      gen.get(new object[] { "FIELD", ai, am, "PANEL" }, ref field_space);



                      // Füllungsvoreinstellung

                      if (infill_gen == null) {

                        // The current "*ELEM*" config is saved, cleared for the default infill
                        // build, and restored afterwards, so the build does not disturb it.
                        DataItem elem_def = Main.cfgGet("*ELEM*");

                        Main.cfgSet("*ELEM*", null);

                        Main.elemInit();

                        ElemDlg.cpl_elem_field_set(new string[] { "0" }, new string[] { "IS_FRAME" }, 0);

                        infill_gen = ElemDlg.cpl_elem_init_field(
                          new string[] { "0", "0" }, "FV", "", "");



                        Main.cfgSet("*ELEM*", elem_def);

                      }

                      // Each cell gets a new DataItem built from infill_gen, so the PART_SYMBOL
                      // set here is applied to that per-cell item.
                      gen_node = new DataItem(infill_gen);

                      gen_node.set("PART_SYMBOL", range_symbol_layer);



                    }



                    if (gen_node != null && gen_node.isDir()) {

                      string node_type = "";

                      gen_node.get("TYPE", ref node_type);

                      // Only nodes of TYPE "ELEM" are rendered through Main.gdx_image_obj with the
                      // field outline as VL. Any other node falls back to a plain region.
                      if (node_type == "ELEM") {

                        gen_node.set("VL", field_space);

                        DataItem misc_setter = new DataItem();

                        // CMODE is set for active cells and for every cell in INFILL mode; other
                        // cells keep the element's own colouring.
                        if (mask_act || front_obj == "INFILL") {

                          misc_setter.set("CMODE", mask);

                        }

                        GdxInterface refer_gdx = Main.gdx_image_obj(gen_node, misc_setter);

                        // A non-empty display list is added to gdx, except for infill cells when
                        // the SYMBOL draw setting is false. draw_symbol defaults to true.
                        if (refer_gdx.getDisplayList().Count > 0) {

                          bool draw_symbol = true;

                          obj.get(new object[] { "SETTING", "DRAW", "SYMBOL" }, ref draw_symbol);

                          if (obj.get(new object[] { "FIELD", ai, am, "INFILL" }) == null || draw_symbol)

                            gdx.AddDisplayList(refer_gdx);

                        } else {

                          // An empty display list on an active cell clears m_elemValid. The
                          // outline region is drawn instead.
                          if (mask_act)

                            m_elemValid = false;

                          gdx.imageReg(null, AthGdxBasics.flag_make(1u, mask), new Vertex2Array(field_space), null);

                        }

                      } else

                        gdx.imageReg(null, AthGdxBasics.flag_make(1u, mask), new Vertex2Array(field_space), null);

                    } else

                      gdx.imageReg(null, AthGdxBasics.flag_make(1u, mask), new Vertex2Array(field_space), null);



                  }

                }

              }

            }

          }

        }

      }





      // Ursprungs-Zirkel

      gdx.imagePt(null, AthGdxBasics.flag_make(Gdx.color.YELLOW), Point3d.kOrigin, null);

    }

  }

}
