/*
 * Builds the per-step geometry of one stair course (index c) when a distort is applied, and writes
 * each result into erg under STEP. It reads settings from obj and the course outlines, WALK path
 * and incision vertices from erg. The EVOLUTE method is handed off to
 * cpl_stair_calc_course_evolute for P4 and P2 courses. Otherwise it gets the step count and rise
 * from cpl_stair_calc_s1, splits the WALK path into that many sections, and spreads any incision
 * with cpl_stair_calc_course_incision. For each LIN, P4 or P2 section it then picks the MP1/MP2
 * points and passes one shared, mutated DataItem to cpl_stair_calc_step_data.
 */
using System;

using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
  public partial class StairDlg :
    Basics.CplForm
  {
    /// <summary>
    ///   <para>Calc geometry for course with distorts!</para>
    /// </summary>
    public static bool cpl_stair_calc_course_distort(DtaFilePointer obj, ref DataItem erg, int c)
    {
      // Both inputs are required; on a null the method returns false and writes nothing into erg.
      if (obj == null || erg == null)
      {
        return false;
      }

      // The course type is read before the distort method because the evolute hand-off applies
      // only to P4 and P2. A LIN course with EVOLUTE set falls through to the distort path below.
      string o_ctype = cpl_stair_segment_ctype(obj, c);

      string distort_method = "";
      obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "METHOD" }, ref distort_method);
      if (distort_method == "EVOLUTE")
      {
        if (o_ctype == "P4" || o_ctype == "P2")
        {
          return cpl_stair_calc_course_evolute(obj, ref erg, c);
        }
      }

      // The course node must exist as a directory. Without it none of the course values below
      // (HEIGHT, START, END, SEGM) can be read, so the method fails before touching erg.
      DataItem o = obj.get(new object[] { "C", c });
      if (o == null || !o.isDir())
      {
        return false;
      }

      double o_height = 0d;
      bool o_a_start = false,
           o_a_end = false;

      o.get("HEIGHT", ref o_height);

      string str_1 = "", str_2 = "";
      // A start counts as "A" only when START/STEP exists and equals "A". This flag decides
      // whether a riser-only STEP 0 is written and where the height count begins.
      o_a_start = o.get(new string[] { "START", "STEP" }, ref str_1) && str_1 == "A";
      o_a_end = o.get(new string[] { "END", "STEP" }, ref str_2) && str_2 == "A";

      double a_min = 0, a_max = 0, s_min = 0, s_max = 0, d_rad = 0, u = 0;
      bool s_u = false;
      double s_thick = 0d;

      obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);

      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);

      // A RADIAL value stored on the course itself takes precedence over the
      // DEFAULT/DISTORT/RADIAL setting.
      if (!o.get(new string[] { "DISTORT", "RADIAL" }, ref d_rad))
      {
        obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "RADIAL" }, ref d_rad);
      }

      obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref u);

      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref s_u);
      obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref s_thick);

      // With S_INTER on, the offset adds the tread thickness to U. For example, U=20 and
      // S_THICK=40 give 60, while with S_INTER off the offset is 20.
      double offset = s_u ? u + s_thick : u;

      VertexArray o_l_vl = new VertexArray();
      VertexArray o_r_vl = new VertexArray();
      VertexArray o_w_way = new VertexArray();

      Vertex o_vx_incision_start = new Vertex();
      Vertex o_vx_incision_end = new Vertex();

      // The left and right outlines are indexed with getVertex in every branch below, so they must
      // hold vertices for the geometry to be built.
      erg.get(new string[] { "LEFT", "VL" }, ref o_l_vl);
      erg.get(new string[] { "RIGHT", "VL" }, ref o_r_vl);

      Vertex2Array v2_way = new Vertex2Array();
      // Only the first vertex array stored under WALK is used as the path that gets divided into
      // sections.
      if (erg.get("WALK", ref v2_way))
      {
        if (v2_way.len() > 0)
        {
          o_w_way = v2_way.getVertexArray(0);
        }
      }

      // A missing incision is stored as null, which is how cpl_stair_calc_course_incision decides
      // whether to compute that end at all.
      if (!erg.get(new string[] { "INCISION", "START", "VX" }, ref o_vx_incision_start))
      {
        o_vx_incision_start = null;
      }
      
      if (!erg.get(new string[] { "INCISION", "END", "VX" }, ref o_vx_incision_end))
      {
        o_vx_incision_end = null;
      }

      double o_a = 0;

      // o_dta is one template shared by every section and every call to cpl_stair_calc_step_data.
      // PX1/PX2, MP1/MP2 and IS_RISER_END are overwritten as the loops go, so values from one
      // section stay in place until replaced.
      DataItem o_dta = new DataItem();
      o_dta.set("LEFT", o_l_vl);
      o_dta.set("RIGHT", o_r_vl);
      o_dta.set("S_THICK", s_thick);
      o_dta.set("U", u);

      o_dta.set("OFFSET", offset);
      o_dta.set("IS_A_START", o_a_start);
      o_dta.set("IS_A_END", o_a_end);

      // Calc S1:
      DataItem o_prop = cpl_stair_calc_s1(c, o_height, o_w_way, s_max, s_min, a_max, a_min, o_a_start, o_a_end);
      // From the cpl_stair_calc_s1 result, NA is the number of sections the path is divided into
      // and the bound used in the end-incision index maths. S is the rise added per step, and A is
      // the tread depth passed to the incision calculation.
      int o_n = 0, o_na = 0;
      double o_s = 0d;

      o_prop.get("N", ref o_n);
      o_prop.get("A", ref o_a);
      o_prop.get("NA", ref o_na);
      o_prop.get("S", ref o_s);

      // The full cpl_stair_calc_s1 result is kept on erg under PROP, including N, which is not
      // used further here.
      erg.set("PROP", o_prop);
      o_dta.set("A", o_a);

      // Every step gets an end riser by default. The loops clear this flag only for the last
      // section when the course ends on "A", and it is never set back.
      o_dta.set("IS_RISER_END", true);

      // Divide the way into A sections:
      Vertex2Array o_way_segms = cpl.g_vl_divide1(new VertexArray(o_w_way), o_na);

      // The loops run over o_way_segms.len(), while the end-incision tests use o_na. Both are
      // meant to describe the same NA sections of the path.
      int o_incision_start_n = 0, o_incision_end_n = 0;
      bool o_incision_start_s = false, o_incision_end_s = false;
      double o_incision_start_d = 0, o_incision_end_d = 0;

      // When there is no incision at an end, its count stays 0 and the incision branches in the
      // loops are never entered.
      cpl_stair_calc_course_incision(obj, o_w_way, o_vx_incision_start, o_vx_incision_end, o_a, ref o_incision_start_n, ref o_incision_end_n,
        ref o_incision_start_s, ref o_incision_end_s, ref o_incision_start_d, ref o_incision_end_d);

      // Course types other than LIN, P4 and P2 write no steps here, yet the method still returns
      // true.
      if (o_ctype == "LIN")
      {
        // LINEAR STAIR DISTORT ----------------------------

        double o_height_act = o_a_start ? 0 : o_s;
        // Without an "A" start, STEP 0 is a riser-only entry at height 0 and STEP 1 starts one
        // rise up. With S=175, the heights are 175, 350, 525 and so on; with an "A" start they are
        // 0, 175, 350.
        DataItem o_step_data = null;

        for (int i = 0; i < o_way_segms.len(); i++)
        {
          VertexArray o_vl_section_way = o_way_segms.getVertexArray(i);

          // getVertex(-1) addresses the last vertex, so p1 and p2 are the start and end of this
          // section of the path.
          Point3d p1 = o_vl_section_way.getVertex(0).p1;
          Point3d p2 = o_vl_section_way.getVertex(-1).p2;

          o_dta.set("PX1", p1);
          o_dta.set("PX2", p2);

          // By default both MP points come from lotp of the left outline's first vertex, applied
          // to the section ends.
          Point3d p3 = o_l_vl.getVertex(0).lotp(p1);
          Point3d p4 = o_l_vl.getVertex(0).lotp(p2);

          // In the first incision_start_n sections, the MP points are spaced along the chosen
          // outline at multiples of incision_start_d. For n=3 and d=50: i=0 gives p3 at 0 and p4
          // at 50, i=1 gives 100 for p4, and at i=2 p3 is at 100 while p4 keeps its default.
          if (i < o_incision_start_n)
          {
            // If the distance runs past the outline, the point falls back to the outline's final
            // end point.
            if (!(o_incision_start_s ? o_l_vl : o_r_vl).pointAtDist(ref p3, i * o_incision_start_d))
            {
              p3 = (o_incision_start_s ? o_l_vl : o_r_vl).getVertex(-1).p2;
            }

            if (i + 1 < o_incision_start_n)
            {
              if (!(o_incision_start_s ? o_l_vl : o_r_vl).pointAtDist(ref p4, (i + 1) * o_incision_start_d))
              {
                p4 = (o_incision_start_s ? o_l_vl : o_r_vl).getVertex(-1).p2;
              }
            }
          }
          else if (o_na - 1 - i - 1 < o_incision_end_n && o_incision_end_n > 0)
          {
            if (o_na - 1 - i < o_incision_end_n)
            {
              // Reversing the outline makes distances count back from its end. The fallback is
              // therefore the first vertex's start point, which is the far end of the reversed
              // outline.
              if (!(o_incision_end_s ? o_l_vl : o_r_vl).reverse().pointAtDist(ref p3, (o_na - i) * o_incision_end_d))
              {
                p3 = (o_incision_end_s ? o_l_vl : o_r_vl).getVertex(0).p1;
              }
            }

            if (!(o_incision_end_s ? o_l_vl : o_r_vl).reverse().pointAtDist(ref p4, (o_na - 1 - i) * o_incision_end_d))
            {
              p4 = (o_incision_end_s ? o_l_vl : o_r_vl).getVertex(0).p1;
            }
          }

          o_dta.set("MP1", p3);
          o_dta.set("MP2", p4);

          // When the course ends on "A", the last step is built without an end riser.
          if (i == o_na - 1 && o_a_end)
          {
            o_dta.set("IS_RISER_END", false);
          }

          // A copy of the template carries IS_RISER_START_ONLY. This keeps the flag out of o_dta,
          // which would otherwise pass it on to every later step.
          if (i == 0 && !o_a_start)
          {
            DataItem o_dta_sub = new DataItem(o_dta);
            o_dta_sub.set("IS_RISER_START_ONLY", true);

            if ((o_step_data = cpl_stair_calc_step_data(o_dta_sub)) != null)
            {
              erg.set(new object[] { "STEP", 0 }, o_step_data);
              erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0d);
            }
          }

          // Tread i is stored at STEP i+1, because index 0 is reserved for the start riser.
          if ((o_step_data = cpl_stair_calc_step_data(o_dta)) != null)
          {
            erg.set(new object[] { "STEP", i + 1 }, o_step_data);
            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, o_height_act);
          }

          // The height advances even when no step data came back, so later steps keep their place
          // in the sequence.
          o_height_act += o_s;

          double o_is_distort = 0;
          // Only whether an A1 or A2 key exists in the step data matters here; the value read into
          // o_is_distort is not checked.
          if (o_step_data != null && (o_step_data.get("A1", ref o_is_distort) || o_step_data.get("A2", ref o_is_distort)))
          {
            erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
          }
        }
      }
      else if (o_ctype == "P4")
      {
        // P4 STAIR DISTORT ----------------------------

        string o_spiral_side = "";
        // The spiral side comes from the SEGM entry with the lowest key after sorting. Array.Sort
        // needs these keys to be mutually comparable.
        object[] keys = null;
        if (obj.dir(new object[] { "C", c, "SEGM" }, ref keys))
        {
          if (keys != null && keys.Length > 0)
          {
            Array.Sort(keys);

            obj.get(new object[] { "C", c, "SEGM", keys[0], "SIDE" }, ref o_spiral_side);
          }
        }

        // Tracks!
        VertexArray o_track_vl = new VertexArray(o_spiral_side == "R" ? o_l_vl : o_r_vl);

        // Side "R" takes the left outline as the track and the right outline as the riser outline.
        // Any other value, including an empty one, swaps the two.
        Vertex o_over_arc_start = null,
               o_over_arc_end = null;

        Point3d o_mp_middle = null;

        VertexArray o_vl_riser_o = new VertexArray(o_spiral_side == "R" ? o_r_vl : o_l_vl);

        // The fillet radius is capped by the radial distort and by bulgLen of the riser outline's
        // first two vertices. For example, 300, 200 and 250 give 200.
        double o_fillet_radius = Math.Min(Math.Min(d_rad, o_vl_riser_o.getVertex(0).bulgLen()),
          o_vl_riser_o.getVertex(1).bulgLen());

        // The centre of the filleted arc (vertex 1) becomes the shared MP point for sections that
        // lie in the turn.
        VertexArray o_vl_fillet = Main.gVlFillet(o_vl_riser_o, o_fillet_radius);

        o_mp_middle = o_vl_fillet.getVertex(1).center();

        // These two vertices span the straight stretch of the WALK path before and after the
        // fillet. The isPoint tests below use them to decide whether a section end lies on a
        // straight.
        o_over_arc_start = new Vertex(o_w_way.getVertex(0).p1, o_w_way.getVertex(0)
          .lotp(o_vl_fillet.getVertex(0).p2));

        o_over_arc_end = new Vertex(o_w_way.getVertex(-1).lotp(o_vl_fillet.getVertex(-1).p1),
          o_w_way.getVertex(-1).p2);

        // STEP Insert for P4!
        double o_height_act = (o_a_start ? 0 : o_s);
        // Heights follow the same rule as in the LIN branch.
        DataItem o_step_data = null;

        for (int i = 0; i < o_way_segms.len(); i++)
        {
          VertexArray o_vl_section_way = o_way_segms.getVertexArray(i);

          Point3d p1 = o_vl_section_way.getVertex(0).p1;
          Point3d p2 = o_vl_section_way.getVertex(-1).p2;

          o_dta.set("PX1", p1);
          o_dta.set("PX2", p2);

          // The defaults now come from the track's first vertex rather than from the left outline.
          Point3d p3 = o_track_vl.getVertex(0).lotp(p1);
          Point3d p4 = o_track_vl.getVertex(0).lotp(p2);

          // The start incision is handled exactly as in the LIN branch, but here MP1/MP2 are set
          // inside each case.
          if (i < o_incision_start_n)
          {
            if (!(o_incision_start_s ? o_l_vl : o_r_vl).pointAtDist(ref p3, i * o_incision_start_d))
            {
              p3 = (o_incision_start_s ? o_l_vl : o_r_vl).getVertex(-1).p2;
            }

            if (i + 1 < o_incision_start_n)
            {
              if (!(o_incision_start_s ? o_l_vl : o_r_vl).pointAtDist(ref p4, (i + 1) * o_incision_start_d))
              {
                p4 = (o_incision_start_s ? o_l_vl : o_r_vl).getVertex(-1).p2;
              }
            }

            o_dta.set("MP1", p3);
            o_dta.set("MP2", p4);
          }
          else if (o_na - 1 - i - 1 < o_incision_end_n && o_incision_end_n > 0)
          {
            // Only the last incision_end_n sections place p3 on the outline. The section just
            // before them takes p3 from lotp of the track's last vertex.
            if (o_na - 1 - i < o_incision_end_n)
            {
              if (!(o_incision_end_s ? o_l_vl : o_r_vl).reverse().pointAtDist(ref p3, (o_na - i) * o_incision_end_d))
              {
                p3 = (o_incision_end_s ? o_l_vl : o_r_vl).getVertex(0).p1;
              }
            }
            else
            {
              // Point after 'lotp()', related to original tread!
              p3 = o_track_vl.getVertex(-1).lotp(p1);
            }

            if (!(o_incision_end_s ? o_l_vl : o_r_vl).reverse().pointAtDist(ref p4, (o_na - 1 - i) * o_incision_end_d))
            {
              p4 = (o_incision_end_s ? o_l_vl : o_r_vl).getVertex(0).p1;
            }

            o_dta.set("MP1", p3);
            o_dta.set("MP2", p4);
          }
          else
          {
            // We need to check, if the arc exits at this position and
            // whether the track is within the arc area or over both sides!

            if (o_over_arc_start.isPoint(p1) && o_over_arc_start.isPoint(p2))
            {
              // The cases are tested in order and the first match wins. A section lying wholly on
              // the start straight keeps its default points.
              o_dta.set("MP1", p3);
              o_dta.set("MP2", p4);
            }
            else if (o_over_arc_end.isPoint(p1) && o_over_arc_end.isPoint(p2))
            {
              // Point after 'lotp()', related to original tread!

              p3 = o_track_vl.getVertex(-1).lotp(p1);
              // A section wholly on the end straight is projected with lotp of the track's last
              // vertex.
              p4 = o_track_vl.getVertex(-1).lotp(p2);

              o_dta.set("MP1", p3);
              o_dta.set("MP2", p4);
            }
            else if (o_over_arc_start.isPoint(p1) && o_over_arc_end.isPoint(p2))
            {
              // Point after 'lotp()', related to original tread!
              p4 = o_track_vl.getVertex(-1).lotp(p2);

              // A section that spans the whole turn takes p3 from the start straight and p4 from
              // the end straight.
              o_dta.set("MP1", p3);
              o_dta.set("MP2", p4);
            }
            else if (o_over_arc_start.isPoint(p1))
            {
              // A section that starts on the straight and ends in the turn has its MP2 pulled to
              // the arc centre.
              p4 = o_mp_middle;

              o_dta.set("MP1", p3);
              o_dta.set("MP2", p4);
            }
            else if (o_over_arc_end.isPoint(p2))
            {
              // A section that starts in the turn and ends on the end straight has its MP1 at the
              // arc centre.
              p3 = o_mp_middle;

              // Point after 'lotp()', related to original tread!
              p4 = o_track_vl.getVertex(-1).lotp(p2);

              o_dta.set("MP1", p3);
              o_dta.set("MP2", p4);
            }
            else
            {
              // A section wholly inside the turn gets both MP points at the arc centre.
              p3 = p4 = o_mp_middle;

              o_dta.set("MP1", p3);
              o_dta.set("MP2", p4);
            }
          }

          // The riser flags, STEP storage, height and IS_DISTORT follow the same rules as in the
          // LIN branch.
          if (i == o_na - 1 && o_a_end)
          {
            o_dta.set("IS_RISER_END", false);
          }

          if (i == 0 && !o_a_start)
          {
            DataItem o_dta_sub = new DataItem(o_dta);
            o_dta_sub.set("IS_RISER_START_ONLY", true);

            if ((o_step_data = cpl_stair_calc_step_data(o_dta_sub)) != null)
            {
              erg.set(new object[] { "STEP", 0 }, o_step_data);
              erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0d);
            }
          }

          if ((o_step_data = cpl_stair_calc_step_data(o_dta)) != null)
          {           
            erg.set(new object[] { "STEP", i + 1 }, o_step_data);
            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, o_height_act);
          }

          o_height_act += o_s;

          double o_is_distort = 0;
          if (o_step_data != null)
          {
            if (o_step_data.get("A1", ref o_is_distort) || o_step_data.get("A2", ref o_is_distort))
            {
              erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
            }
          }
        }
      }
      else if (o_ctype == "P2")
      {
        // P2 STAIR DISTORT ----------------------------

        string o_spiral_side = "";

        // The spiral side is read as in P4, from the lowest sorted SEGM key.
        object[] keys = null;
        if (obj.dir(new object[] { "C", c, "SEGM" }, ref keys))
        {
          if (keys != null && keys.Length > 0)
          {
            Array.Sort(keys);

            obj.get(new object[] { "C", c, "SEGM", keys[0], "SIDE" }, ref o_spiral_side);
          }
        }

        // Tracks!
        VertexArray o_track_vl = new VertexArray(o_spiral_side == "R" ? o_l_vl : o_r_vl);

        Vertex o_over_arc_start = null,
               o_over_arc_center = null,
               o_over_arc_end = null;

        VertexArray o_vl_body_start = null,
                    o_vl_body_end = null;

        Point3d o_mp_start = null,
                o_mp_end = null;

        VertexArray o_riser_o = new VertexArray(o_spiral_side == "R" ? o_r_vl : o_l_vl);

        // The radius is capped by the lengths of SEGM 0 and SEGM 2 and by half of SEGM 1, since
        // that middle segment lies between the two arcs. For example, 400 with lengths 300, 500
        // and 600 gives 300, then 250.
        double o_fillet_radius = d_rad;

        double o_segm_l = 0d;

        if (o.get(new object[] { "SEGM", 0, "LEN", "I" }, ref o_segm_l))
        {
          if (o_segm_l < o_fillet_radius)
          {
            o_fillet_radius = o_segm_l;
          }
        }

        if (o.get(new object[] { "SEGM", 1, "LEN", "I" }, ref o_segm_l))
        {
          if (0.5 * o_segm_l < o_fillet_radius)
          {
            o_fillet_radius = 0.5 * o_segm_l;
          }
        }

        if (o.get(new object[] { "SEGM", 2, "LEN", "I" }, ref o_segm_l))
        {
          if (o_segm_l < o_fillet_radius)
          {
            o_fillet_radius = o_segm_l;
          }
        }

        // Vertices 1 and 3 of the filleted outline are taken as the two arcs, and their centres
        // are the MP points for the first and second turn.
        VertexArray o_vl_corner = Main.gVlFillet(o_riser_o, o_fillet_radius);

        o_mp_start = o_vl_corner.getVertex(1).center();
        o_mp_end = o_vl_corner.getVertex(3).center();

        // Three straight stretches of the WALK path: the start straight, the middle straight
        // projected through path vertex 1, and the end straight.
        o_over_arc_start = new Vertex(o_w_way.getVertex(0).p1, o_w_way.getVertex(0).lotp(o_vl_corner.getVertex(0).p2));
        o_over_arc_center = new Vertex(o_w_way.getVertex(1).lotp(o_vl_corner.getVertex(2).p1), o_w_way.getVertex(1).lotp(o_vl_corner.getVertex(2).p2));
        o_over_arc_end = new Vertex(o_w_way.getVertex(-1).lotp(o_vl_corner.getVertex(-1).p1), o_w_way.getVertex(-1).p2);

        // The parts of the WALK path cut between the straights are the first and second turn
        // areas, used in the isPoint tests below.
        o_vl_body_start = Main.gVlCut(o_w_way, o_over_arc_start.p2, o_over_arc_center.p1);
        o_vl_body_end = Main.gVlCut(o_w_way, o_over_arc_center.p2, o_over_arc_end.p1);

        // STEP Insert for P2!
        double o_height_act = (o_a_start ? 0 : o_s);
        // Heights follow the same rule as in the LIN branch.
        DataItem o_step_data = null;

        for (int i = 0; i < o_way_segms.len(); i++)
        {
          VertexArray o_vl_section_way = o_way_segms.getVertexArray(i);

          Point3d p1 = o_vl_section_way.getVertex(0).p1;
          Point3d p2 = o_vl_section_way.getVertex(-1).p2;

          o_dta.set("PX1", p1);
          o_dta.set("PX2", p2);

          // The defaults come from the track's first vertex. A section that matches none of the
          // cases below keeps them.
          Point3d p3 = o_track_vl.getVertex(0).lotp(p1);
          Point3d p4 = o_track_vl.getVertex(0).lotp(p2);

          if (i < o_incision_start_n)
          {
            if (!(o_incision_start_s ? o_l_vl : o_r_vl).pointAtDist(ref p3, i * o_incision_start_d))
            {
              p3 = (o_incision_start_s ? o_l_vl : o_r_vl).getVertex(-1).p2;
            }

            if (i + 1 < o_incision_start_n)
            {
              if (!(o_incision_start_s ? o_l_vl : o_r_vl).pointAtDist(ref p4, (i + 1) * o_incision_start_d))
              {
                p4 = (o_incision_start_s ? o_l_vl : o_r_vl).getVertex(-1).p2;
              }
            }

            o_dta.set("MP1", p3);
            o_dta.set("MP2", p4);
          }
          else if (o_na - 1 - i - 1 < o_incision_end_n && o_incision_end_n > 0)
          {
            if (o_na - 1 - i < o_incision_end_n)
            {
              if (!(o_incision_end_s ? o_l_vl : o_r_vl).reverse().pointAtDist(ref p3, (o_na - i) * o_incision_end_d))
              {
                p3 = (o_incision_end_s ? o_l_vl : o_r_vl).getVertex(0).p1;
              }
            }
            else
            {
              // Point after 'lotp()', related to original tread!
              p3 = o_track_vl.getVertex(-1).lotp(p1);
            }

            if (!(o_incision_end_s ? o_l_vl : o_r_vl).reverse().pointAtDist(ref p4, (o_na - 1 - i) * o_incision_end_d))
            {
              p4 = (o_incision_end_s ? o_l_vl : o_r_vl).getVertex(0).p1;
            }

            o_dta.set("MP1", p3);
            o_dta.set("MP2", p4);
          }
          else
          {
            // We need to check, if the arc exits at this position and
            // whether the track is within the arc area or over both sides!

            if (!o_over_arc_start.isPoint(p1) || !o_over_arc_start.isPoint(p2))
            {
              if (o_over_arc_center.isPoint(p1) && o_over_arc_center.isPoint(p2))
              {
                // Whole tread is within the center line segments of the structure
                p3 = o_track_vl.getVertex(1).lotp(p1);
                p4 = o_track_vl.getVertex(1).lotp(p2);
              }
              else if (o_over_arc_end.isPoint(p1) && o_over_arc_end.isPoint(p2))
              {
                // Whole tread is within the end line segments of the structure
                p3 = o_track_vl.getVertex(-1).lotp(p1);
                p4 = o_track_vl.getVertex(-1).lotp(p2);
              }
              else if (o_over_arc_start.isPoint(p1))
              {
                // Point starts at p1 with the structure
                p4 = o_mp_start;
              }
              else if (o_vl_body_start.isPoint(p1) && o_vl_body_start.isPoint(p2))
              {
                // A section wholly inside the first turn gets both MP points at that arc's centre.
                p3 = p4 = o_mp_start;
              }
              else if (o_vl_body_start.isPoint(p1) && o_over_arc_center.isPoint(p2))
              {
                p3 = o_mp_start;

                p4 = o_track_vl.getVertex(1).lotp(p2);
              }
              else if (o_vl_body_start.isPoint(p1) && o_vl_body_end.isPoint(p2))
              {
                // A section that runs from the first turn into the second uses one arc centre at
                // each end.
                p3 = o_mp_start;

                p4 = o_mp_end;
              }
              else if (o_over_arc_center.isPoint(p1) && o_vl_body_end.isPoint(p2))
              {
                p3 = o_track_vl.getVertex(1).lotp(p1);

                p4 = o_mp_end;
              }
              else if (o_vl_body_end.isPoint(p1) && o_vl_body_end.isPoint(p2))
              {
                // A section wholly inside the second turn gets both MP points at the second arc's
                // centre.
                p3 = p4 = o_mp_end;
              }
              else if (o_over_arc_end.isPoint(p2))
              {
                // A section that starts before the end straight and ends on it pairs the second
                // arc centre with the projection from the track's last vertex.
                p3 = o_mp_end;

                p4 = o_track_vl.getVertex(-1).lotp(p2);
              }
            }

            o_dta.set("MP1", p3);
            o_dta.set("MP2", p4);
          }

          // The riser flags, STEP storage, height and IS_DISTORT follow the same rules as in the
          // LIN branch.
          if (i == o_na - 1 && o_a_end)
          {
            o_dta.set("IS_RISER_END", false);
          }

          if (i == 0 && !o_a_start)
          {
            DataItem o_dta_sub = new DataItem(o_dta);
            o_dta_sub.set("IS_RISER_START_ONLY", true);

            if ((o_step_data = cpl_stair_calc_step_data(o_dta_sub)) != null)
            {
              erg.set(new object[] { "STEP", 0 }, o_step_data);
              erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0d);
            }
          }

          if ((o_step_data = cpl_stair_calc_step_data(o_dta)) != null)
          {
            erg.set(new object[] { "STEP", i + 1 }, o_step_data);
            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, o_height_act);
          }

          o_height_act += o_s;

          double o_is_distort = 0;
          if (o_step_data != null)
          {
            if (o_step_data.get("A1", ref o_is_distort) || o_step_data.get("A2", ref o_is_distort))
            {
              erg.set(new object[] { "STEP", i + 1, "IS_DISTORT" }, true);
            }
          }
        }
      }

      // ---------------------------------------------

      return true;
    }

    /// <summary>
    ///   <para>Calc incisions for distort calculation!</para>
    /// </summary>
    private static void cpl_stair_calc_course_incision(DtaFilePointer obj, VertexArray way, Vertex vx_incision_start, Vertex vx_incision_end, double a,
      ref int incision_start_n, ref int incision_end_n, ref bool incision_start_s, ref bool incision_end_s, ref double incision_start_d, ref double incision_end_d)
    {
      // On a null obj the ref outputs keep the values the caller passed in. The caller passes
      // zeros, which means no incision.
      if (obj == null)
      {
        return;
      }

      if (vx_incision_start != null || vx_incision_end != null)
      {
        // 100 is the minimum tread used when lobjGet does not overwrite it from
        // DEFAULT/DISTORT/A_MIN.
        double a_min = 100;

        obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "A_MIN" }, ref a_min);
        
        // Apply incision to START!
        if (vx_incision_start != null)
        {
          // The assignment inside the condition records the side. A negative y difference at the
          // incision's p2 selects the left outline and switches the measurement to its p1.
          double diff = vx_incision_start.p2.y - way.getVertex(0).p1.y;

          if (incision_start_s = diff < 0)
          {
            diff = vx_incision_start.p1.y - way.getVertex(0).p1.y;
          }

          // n spreads the difference over the reduction a-a_min, rounded up, and d equals
          // a-diff/n. For a=250, a_min=100 and diff=400, n=ceil(2.67)=3 and d=(750-400)/3≈116.67.
          incision_start_n = (int) Math.Ceiling(diff / (a - a_min));
          incision_start_d = (incision_start_n * a - diff) / incision_start_n;
        }

        // Apply incision to END!
        if (vx_incision_end != null)
        {
          // If lotp of the incision's p1 does not lie on the path's last vertex, the side flag is
          // set and p2 is projected instead.
          Point3d p1 = way.getVertex(-1).lotp(vx_incision_end.p1);
          if (incision_end_s = !way.getVertex(-1).isPoint(p1))
          {
            p1 = way.getVertex(-1).lotp(vx_incision_end.p2);
          }

          // The end difference is the distance from the path's final point back to the projected
          // incision point.
          double diff = way.getVertex(-1).p2.distanceTo(p1);
          
          // The same rounding rule as at the start: with a=250, a_min=100 and diff=120, n=1 and
          // d=130.
          incision_end_n = (int) Math.Ceiling(diff / (a - a_min));
          incision_end_d = (incision_end_n * a - diff) / incision_end_n;
        }
      }
    }
  }
}
