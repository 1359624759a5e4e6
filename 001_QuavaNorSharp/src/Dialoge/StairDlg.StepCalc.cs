/*
 * Holds two static stair calculations that share no state and each return a new DataItem.
 * cpl_stair_calc_s picks a step count for a given total height and run length, adds a correction
 * read from the STEP data of the object Main.editObj yields for "STAIR", and returns count, rise,
 * going and going count. cpl_stair_calc_step_data takes one step's right and left boundary
 * polylines plus front and back reference points. It cuts them into closed outlines (visible,
 * hidden, outline, riser) and side strings (top, bottom, step), which it returns under fixed keys.
 */
using System;
using System.Linq;
using Cpl_Net;
using QuavaNorSharp.Basics;
using System.Windows.Controls;
using QuavaNorSharp.Dialoge;
using PRIBEREN.Model;
using ComboBox = System.Windows.Controls.ComboBox;
using TreeView = System.Windows.Controls.TreeView;
using Window = System.Windows.Window;
using CheckBox = System.Windows.Controls.CheckBox;
using Label = System.Windows.Controls.Label;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {

        /*
* CSharp_Function;cpl_stair_calc_s;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg_count=7;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg_type=Int;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg1=C;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg2=H;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg3=L;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg4=s_max;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg5=s_min;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg6=a_max;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;arg7=a_min;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;ret_type=DATA;Stair Calc S
* CSharp_Function;cpl_stair_calc_s;redraw=TRUE;Stair Calc S
*/
        public static DataItem cpl_stair_calc_s(
          int c,
          double height,
          double len,
          double s_max,
          double s_min,
          double a_max,
          double a_min,
          bool is_start_a,
          bool is_end_a)
        {
            // Stays 0 when no STAIR object, no readable STEP file or no stored value is found, so
            // the computed step count is then used unchanged.
            int nbr_correction = 0;
            Ename e = new Ename();
            if (Main.editObj(ref e, "STAIR"))
            {
                DtaFilePointer dtaFilePointer = DtaFilePointer.open(DtaType.STEP, DtaFilePointer.kReadWrite, (object)e);
                if (dtaFilePointer != null)
                {
                    // Reads the correction under the key path C, c, STEP, NBR, so the c argument
                    // selects which entry is read.
                    dtaFilePointer.lobjGet((object)new object[4]
                    {
            (object) "C",
            (object) c,
            (object) "STEP",
            (object) "NBR"
                    }, ref nbr_correction);
                    DtaFilePointer.close(ref dtaFilePointer);
                }
            }
            // Both limits are divisors below, so a zero limit is replaced by 1.0 to avoid dividing
            // by zero.
            if (s_max == 0.0)
                s_max = 1.0;
            if (s_min == 0.0)
                s_min = 1.0;
            // Truncation plus one gives the candidate range: height 2800 with s_max 180 gives
            // 15.55 → 15 + 1 = 16, and with s_min 160 gives 17.5 → 17, so candidates are 16..17.
            // An exact multiple also gets the extra step: 2880 / 180 = 16 gives 17.
            int n_min = (int)(height / s_max) + 1;
            int n_max = (int)(height / s_min);
            // A narrow limit band can invert the range: height 2800, s_max 170 gives 17 and s_min
            // 168 gives 16, which is swapped to 16..17.
            if (n_max < n_min)
            {
                int swap = n_max;
                n_max = n_min;
                n_min = swap;
            }
            int n_steps = 0;
            if (n_max == n_min)
            {
                n_steps = n_min;
            }
            else
            {
                // Each candidate count is scored by how close its going comes to the midpoint of
                // the going limits.
                double target_going = (a_max + a_min) * 0.5;
                double best_diff = 0.0;
                int best_n = 0;
                for (int index = n_min; index <= n_max; ++index)
                {
                    // The going count is steps minus one, plus one for each of is_start_a and
                    // is_end_a. A count of zero is skipped so the division below cannot be by
                    // zero.
                    if (index - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0) != 0)
                    {
                        // Example: len 4000, no flags, target (280 + 260) / 2 = 270. Index 16
                        // gives 4000 / 15 = 266.67 (diff 3.33), and index 17 gives 4000 / 16 = 250
                        // (diff 20), so 16 wins.
                        double candidate_going = len / (double)(index - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0));
                        double diff = Math.Abs(target_going - candidate_going);
                        // n_min always seeds the best value, and the strict < keeps the lower
                        // count on ties. Because best_diff starts at 0.0, no later candidate can
                        // replace it unless n_min itself was scored.
                        if (index == n_min || diff < best_diff)
                        {
                            best_diff = diff;
                            best_n = index;
                        }
                    }
                }
                // If every candidate was skipped, best_n stays 0. The zero guard below then turns
                // that into one step.
                n_steps = best_n;
            }
            // The stored correction is added after the choice, so it shifts the chosen count up or
            // down by its value.
            if (nbr_correction != 0)
                n_steps += nbr_correction;
            if (n_steps == 0)
                n_steps = 1;
            // Rise is spread evenly: 2800 / 16 = 175.
            double rise = height / (double)n_steps;
            // Same going formula as the search loop. With 16 steps and is_start_a set it gives 16;
            // zero is raised to 1 to keep the division valid.
            int n_goings = n_steps - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0);
            if (n_goings == 0)
                n_goings = 1;
            double going = len / (double)n_goings;
            // Returns N (steps), S (rise), A (going) and NA (going count).
            DataItem dataItem = new DataItem();
            dataItem.set((object)"N", (object)n_steps);
            dataItem.set((object)"S", (object)rise);
            dataItem.set((object)"A", (object)going);
            dataItem.set((object)"NA", (object)n_goings);
            return dataItem;
        }

        /*
* CSharp_Function;cpl_stair_calc_step_data;STAIR
* CSharp_Function;cpl_stair_calc_step_data;arg_count=1;STAIR
* CSharp_Function;cpl_stair_calc_step_data;arg_type=DATA;STAIR
* CSharp_Function;cpl_stair_calc_step_data;arg1=step_data;STAIR
* CSharp_Function;cpl_stair_calc_step_data;ret_type=DATA;STAIR
* CSharp_Function;cpl_stair_calc_step_data;redraw=TRUE;STAIR
*/
        public static DataItem cpl_stair_calc_step_data(DataItem step_data)
        {
            // Coordinate tolerance starts at 1E-05 and is replaced by the configured _RNDL value
            // when Main.cfgGet supplies one.
            double tol = 1E-05;
            Main.cfgGet((object) "_RNDL", ref tol);
            // Only a directory-type DataItem is accepted; anything else, including null, yields
            // null.
            if (step_data == null || !step_data.isDir())
                return null;
            VertexArray vl1 = new VertexArray();
            VertexArray vl2 = new VertexArray();
            Point3d p1_1 = new Point3d();
            Point3d p1_2 = new Point3d();
            Point3d p2_1 = new Point3d();
            Point3d p2_2 = new Point3d();
            double u = 0.0;
            double a = 0.0;
            double offset = 0.0;
            double s_thick = 0.0;
            bool is_riser_end = false;
            bool is_riser_start_only = false;
            step_data.get((object) "RIGHT", ref vl1);
            step_data.get((object) "LEFT", ref vl2);
            step_data.get((object) "PX1", ref p1_1);
            step_data.get((object) "PX2", ref p1_2);
            step_data.get((object) "MP1", ref p2_1);
            step_data.get((object) "MP2", ref p2_2);
            step_data.get((object) "U", ref u);
            // A is the only key whose absence aborts the calculation; it is needed later for the
            // A1/A2 comparison.
            if (!step_data.get((object) "A", ref a))
                return null;
            step_data.get((object) "OFFSET", ref offset);
            step_data.get((object) "S_THICK", ref s_thick);
            step_data.get((object) "IS_RISER_END", ref is_riser_end);
            step_data.get((object) "IS_RISER_START_ONLY", ref is_riser_start_only);
            // The longer side length is used as the half-length of the cut lines, so each line
            // reaches both side polylines.
            double half_len = Math.Max(vl2.geomLength(), vl1.geomLength());
            // The front cut line passes through PX1 in the direction toward MP1 and extends
            // half_len either way.
            double front_ang = Main.angle(p1_1, p2_1);
            Vertex vx1 = new Vertex(Main.polar(p1_1, front_ang, half_len), Main.polar(p1_1, front_ang, -half_len));
            // EXTENDED intersection lets the sides be hit beyond their ends. Of several hits, the
            // one nearest PX1 is kept; no hit returns null.
            Point3dArray int1 = vl2.intersectWith(new VertexArray(vx1), VertexIntFlag.EXTENDED);
            if (int1.len() == 0)
                return null;
            Point3d p1_3 = Main.gNearP1(p1_1, int1);
            Point3dArray int2 = vl1.intersectWith(new VertexArray(vx1), VertexIntFlag.EXTENDED);
            if (int2.len() == 0)
                return null;
            Point3d p1_4 = Main.gNearP1(p1_1, int2);
            // The back corners are found the same way, along the line through PX2 toward MP2,
            // keeping hits nearest PX2.
            double back_ang = Main.angle(p1_2, p2_2);
            Vertex vx2 = new Vertex(Main.polar(p1_2, back_ang, half_len), Main.polar(p1_2, back_ang, -half_len));
            Point3dArray int3 = vl2.intersectWith(new VertexArray(vx2), VertexIntFlag.EXTENDED);
            if (int3.len() == 0)
                return null;
            Point3d back_left = Main.gNearP1(p1_2, int3);
            Point3dArray int4 = vl1.intersectWith(new VertexArray(vx2), VertexIntFlag.EXTENDED);
            if (int4.len() == 0)
                return null;
            Point3d back_right = Main.gNearP1(p1_2, int4);
            // The front edge runs left to right and the back edge right to left, so front, right
            // side, back and reversed left side form one closed loop.
            Vertex p1_5 = new Vertex(p1_3, p1_4);
            Vertex p2 = new Vertex(back_right, back_left);
            VertexArray vlb1 = new VertexArray();
            VertexArray vlb2 = new VertexArray();
            // A side piece is cut only when its front and back corners differ by more than tol in
            // some coordinate. Otherwise it stays empty and the loop joins the edges directly.
            if (Math.Abs(p1_4.x - back_right.x) > tol || Math.Abs(p1_4.y - back_right.y) > tol || Math.Abs(p1_4.z - back_right.z) > tol)
                vlb1 = Main.gVlCut(vl1, p1_4, back_right);
            if (Math.Abs(p1_3.x - back_left.x) > tol || Math.Abs(p1_3.y - back_left.y) > tol || Math.Abs(p1_3.z - back_left.z) > tol)
                vlb2 = Main.gVlCut(vl2, p1_3, back_left);
            VertexArray vis = new VertexArray(p1_5);
            vis.append(vlb1);
            vis.append(p2);
            vis.append(vlb2.reverse());
            VertexArray riser = null;
            VertexArray invis = null;
            VertexArray step_right = null;
            VertexArray outline = null;
            VertexArray top_left = null;
            VertexArray top_right = null;
            VertexArray step_left = null;
            VertexArray bot_right = null;
            VertexArray bot_left = null;
            // In this mode only the riser in front of the step is built, and the other outputs are
            // left out below.
            if (is_riser_start_only)
            {
                if (s_thick != 0.0)
                {
                    // The front edge is shifted by -u and then by a further -s_thick, giving the
                    // two faces of a riser of thickness s_thick.
                    Vertex vx3 = new Vertex(p1_5).offset(-u);
                    Vertex vx4 = new Vertex(vx3).offset(-s_thick);
                    Vertex vx5 = new Vertex();
                    // vx5 is filled from the side polyline near the back corner, and the shifted
                    // edge is intersected with it, keeping the point nearest that corner.
                    Main.gVxSearch(vl2, back_left, ref vx5);
                    Point3d vx3_left = Main.gVxIntNear(vx3, vx5, back_left);
                    Main.gVxSearch(vl1, back_right, ref vx5);
                    Point3d vx3_right = Main.gVxIntNear(vx3, vx5, back_right);
                    Main.gVxSearch(vl1, back_right, ref vx5);
                    Point3d vx4_right = Main.gVxIntNear(vx4, vx5, back_right);
                    Main.gVxSearch(vl2, back_left, ref vx5);
                    Point3d vx4_left = Main.gVxIntNear(vx4, vx5, back_left);
                    // The faces are rebuilt between their side intersections, and the side pieces
                    // are cut between the faces, so riser forms a closed loop.
                    vx3 = new Vertex(vx3_left, vx3_right);
                    vx4 = new Vertex(vx4_right, vx4_left);
                    vlb1 = Main.gVlCut(vl1, vx3_right, vx4_right);
                    vlb2 = Main.gVlCut(vl2, vx3_left, vx4_left);
                    riser = new VertexArray(vx3);
                    riser.append(vlb1);
                    riser.append(vx4);
                    riser.append(vlb2.revert());
                }
            }
            else
            {
                // Copies keep the untrimmed side pieces, because vlb1 and vlb2 are reassigned by
                // the blocks below.
                top_left = new VertexArray(vlb2);
                top_right = new VertexArray(vlb1);
                // The back edge is shifted by u, which can lie beyond the sides' ends, so both
                // sides are first lengthened by u along their last segment.
                if (is_riser_end && u != 0.0)
                {
                    Vertex vx = new Vertex(p2).offset(u);
                    // vl5 and vl6 refer to the same objects as vl1 and vl2, so the lengthened end
                    // segments remain in vl1 and vl2 for all later steps of this call.
                    VertexArray vl5 = vl1;
                    VertexArray vl6 = vl2;
                    Vertex p1_7 = vl1.getVertex(vl1.len() - 1);
                    // The tangent at the middle of the last segment gives the direction in which
                    // its end point is moved by u.
                    double right_end_ang = p1_7.wTan(p1_7.mid());
                    p1_7.setEndPoint(Main.polar(p1_7.p2, right_end_ang, u));
                    vl5.setVertexAt(vl1.len() - 1, p1_7);
                    Vertex p1_8 = vl2.getVertex(vl2.len() - 1);
                    double left_end_ang = p1_8.wTan(p1_8.mid());
                    p1_8.setEndPoint(Main.polar(p1_8.p2, left_end_ang, u));
                    vl6.setVertexAt(vl2.len() - 1, p1_8);
                    Point3d vx_right = cpl.g_vx_int_vl_near(vx, vl5, back_right);
                    Point3d vx_left = cpl.g_vx_int_vl_near(vx, vl6, back_left);
                    if (vx_right == null || vx_left == null)
                        return null;
                    vx = new Vertex(vx_right, vx_left);
                    vlb1 = Main.gVlCut(vl1, p1_4, vx_right);
                    // If the cut piece does not reach the shifted corner, a copy whose end is set
                    // to that corner is cut again.
                    if (!vlb1.isPoint(vx_right))
                    {
                        VertexArray vl7 = new VertexArray(vl1);
                        vl7.setEndPoint(vx_right);
                        vlb1 = Main.gVlCut(vl7, p1_4, vx_right);
                    }
                    vlb2 = Main.gVlCut(vl2, p1_3, vx_left);
                    if (!vlb2.isPoint(vx_left))
                    {
                        VertexArray vl7 = new VertexArray(vl2);
                        vl7.setEndPoint(vx_left);
                        vlb2 = Main.gVlCut(vl7, p1_3, vx_left);
                    }
                    // invis is the footprint from the front edge to the back edge shifted by u.
                    invis = new VertexArray(p1_5);
                    invis.append(vlb1);
                    invis.append(vx);
                    invis.append(vlb2.reverse());
                    step_right = new VertexArray(vlb1);
                    step_left = new VertexArray(vlb2);
                }
                // A separate outline is built when the back edge is shifted by offset and offset
                // differs from u.
                if (is_riser_end && u != offset)
                {
                    Vertex vx = new Vertex(p2).offset(offset);
                    Point3d vx_right = cpl.g_vx_int_vl_near(vx, vl1, back_right);
                    Point3d vx_left = cpl.g_vx_int_vl_near(vx, vl2, back_left);
                    if (vx_right == null || vx_left == null)
                        return null;
                    vx = new Vertex(vx_right, vx_left);
                    // When the shifted corner is off the side, a copy is trimmed from its end
                    // until its last segment contains back_right. Its end is then moved to the
                    // corner before cutting.
                    if (vl1.isPoint(vx_right))
                    {
                        vlb1 = Main.gVlCut(vl1, p1_4, vx_right);
                    }
                    else
                    {
                        VertexArray vlb3 = new VertexArray(vl1);
                        for (; vlb3.len() > 0 && !vlb3.getVertex(vlb3.len() - 1).isPoint(back_right); vlb3.remove(vlb3.len() - 1)) ;
                        vlb3.setEndPoint(vx_right);
                        vlb1 = Main.gVlCut(vlb3, p1_4, vx_right);
                    }
                    if (vl2.isPoint(vx_left))
                    {
                        vlb2 = Main.gVlCut(vl2, p1_3, vx_left);
                    }
                    else
                    {
                        VertexArray vlb3 = new VertexArray(vl2);
                        for (; vlb3.len() > 0 && !vlb3.getVertex(vlb3.len() - 1).isPoint(back_left); vlb3.remove(vlb3.len() - 1)) ;
                        vlb3.setEndPoint(vx_left);
                        vlb2 = Main.gVlCut(vlb3, p1_3, vx_left);
                    }
                    outline = new VertexArray(p1_5);
                    outline.append(vlb1);
                    outline.append(vx);
                    outline.append(vlb2.reverse());
                    step_right = new VertexArray(vlb1);
                    step_left = new VertexArray(vlb2);
                }
                else
                    outline = invis != null ? invis : vis;
                // A riser behind the step lies between the back edge shifted by u and by u +
                // s_thick.
                if (is_riser_end && s_thick != 0.0)
                {
                    Vertex vx3 = new Vertex(p2).offset(u);
                    Vertex vx4 = new Vertex(vx3).offset(s_thick);
                    Point3d vx3_left = cpl.g_vx_int_vl_near(vx3, vl2, back_left);
                    Point3d vx3_right = cpl.g_vx_int_vl_near(vx3, vl1, back_right);
                    Point3d vx4_right = cpl.g_vx_int_vl_near(vx4, vl1, back_right);
                    Point3d vx4_left = cpl.g_vx_int_vl_near(vx4, vl2, back_left);
                    if (vx3_left == null || vx3_right == null || vx4_right == null || vx4_left == null)
                        return null;
                    vx3 = new Vertex(vx3_left, vx3_right);
                    vx4 = new Vertex(vx4_right, vx4_left);
                    // A side piece follows the polyline only when both riser corners lie on it;
                    // otherwise a straight segment joins them.
                    if (vl1.isPoint(vx3_right) && vl1.isPoint(vx4_right))
                        vlb1 = Main.gVlCut(vl1, vx3_right, vx4_right);
                    else
                        vlb1 = new VertexArray(new Vertex(vx3_right, vx4_right));
                    if (vl2.isPoint(vx3_left) && vl2.isPoint(vx4_left))
                        vlb2 = Main.gVlCut(vl2, vx3_left, vx4_left);
                    else
                        vlb2 = new VertexArray(new Vertex(vx3_left, vx4_left));
                    riser = new VertexArray(vx3);
                    riser.append(vlb1);
                    riser.append(vx4);
                    riser.append(vlb2.revert());
                }
                // Bottom strings span from the front edge shifted back by u + s_thick to the back
                // edge shifted forward by the same amount. Each corner is taken near its matching
                // front or back corner.
                if (u != 0.0 || s_thick != 0.0)
                {
                    Vertex vx3 = new Vertex(p1_5).offset(-(u + s_thick));
                    Vertex vx4 = new Vertex(p2).offset(u + s_thick);
                    Point3d vx3_left = cpl.g_vx_int_vl_near(vx3, vl2, p1_3);
                    Point3d vx3_right = cpl.g_vx_int_vl_near(vx3, vl1, p1_4);
                    Point3d vx4_right = cpl.g_vx_int_vl_near(vx4, vl1, back_right);
                    Point3d vx4_left = cpl.g_vx_int_vl_near(vx4, vl2, back_left);
                    if (vx3_left == null || vx3_right == null || vx4_right == null || vx4_left == null)
                        return null;
                    // If the front bottom point is off the side, leading segments are dropped
                    // until one contains p1_4. The cut then starts at that segment's start when
                    // p1_4 is its end point, and its start is moved onto vx3_right.
                    if (!vl1.isPoint(vx3_right))
                    {
                        VertexArray vlb3 = new VertexArray(vl1);
                        for (; vlb3.len() > 0 && !vlb3.getVertex(0).isPoint(p1_4); vlb3.remove(0)) ;
                        bot_right = Main.gVlCut(vlb3, vlb3.getVertex(0).p2.Equals(p1_4) ? vlb3.getVertex(0).p1 : p1_4, vx4_right);
                        bot_right.setStartPoint(vx3_right);
                    }
                    else if (!vl1.isPoint(vx4_right))
                    {
                        bot_right = Main.gVlCut(vl1, vx3_right, back_right);
                        bot_right.setEndPoint(vx4_right);
                    }
                    else
                        bot_right = Main.gVlCut(vl1, vx3_right, vx4_right);
                    if (!vl2.isPoint(vx3_left))
                    {
                        VertexArray vlb3 = new VertexArray(vl2);
                        for (; vlb3.len() > 0 && !vlb3.getVertex(0).isPoint(p1_3); vlb3.remove(0)) ;
                        bot_left = Main.gVlCut(vlb3, vlb3.getVertex(0).p2.Equals(p1_3) ? vlb3.getVertex(0).p1 : p1_3, vx4_left);
                        bot_left.setStartPoint(vx3_left);
                    }
                    else if (!vl2.isPoint(vx4_left))
                    {
                        bot_left = Main.gVlCut(vl2, vx3_left, back_left);
                        bot_left.setEndPoint(vx4_left);
                    }
                    else
                        bot_left = Main.gVlCut(vl2, vx3_left, vx4_left);
                }
            }
            // In riser-start-only mode the result holds at most RISER, which is absent when
            // s_thick is zero.
            DataItem dataItem = new DataItem();
            if (!is_riser_start_only)
            {
                dataItem.set((object)"VIS", (object)vis.norm());
                if (invis != null)
                    dataItem.set((object)"INVIS", (object)invis.norm());
                dataItem.set((object)"VL", (object)outline.norm());
            }
            if (riser != null)
                dataItem.set((object)"RISER", (object)riser.norm());
            if (!is_riser_start_only)
            {
                // Side strings are stored under three-part STRING keys, by TOP, BOT or STEP and by
                // LEFT or RIGHT.
                dataItem.set((object)new string[3]
                {
          "STRING",
          "TOP",
          "LEFT"
                }, (object)top_left.norm());
                dataItem.set((object)new string[3]
                {
          "STRING",
          "TOP",
          "RIGHT"
                }, (object)top_right.norm());
                // Bottom strings are null only when u and s_thick are both zero, and then the top
                // strings stand in for them.
                dataItem.set((object)new string[3]
                {
          "STRING",
          "BOT",
          "LEFT"
                }, (object)(bot_left != null ? bot_left.norm() : top_left));
                dataItem.set((object)new string[3]
                {
          "STRING",
          "BOT",
          "RIGHT"
                }, (object)(bot_right != null ? bot_right.norm() : top_right));
                // Step strings are set only by the is_riser_end blocks; otherwise the top strings
                // stand in.
                dataItem.set((object)new string[3]
                {
          "STRING",
          "STEP",
          "LEFT"
                }, (object)(step_left != null ? step_left.norm() : top_left));
                dataItem.set((object)new string[3]
                {
          "STRING",
          "STEP",
          "RIGHT"
                }, (object)(step_right != null ? step_right.norm() : top_right));
                // A1 and A2 are added only when a side's straight-line corner distance differs
                // from A by more than tol.
                if (Math.Abs(a - p1_4.distanceTo(back_right)) > tol)
                    dataItem.set((object) "A1", (object) p1_4.distanceTo(back_right));
                if (Math.Abs(a - p1_3.distanceTo(back_left)) > tol)
                    dataItem.set((object) "A2", (object) p1_3.distanceTo(back_left));
            }
            return dataItem;
        }

    }
}
