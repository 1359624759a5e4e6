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
            // Correction read from the edited stair object. It stays 0 when no STAIR is being
            // edited or the data file cannot be opened.
            int num1 = 0;
            Ename e = new Ename();
            if (Main.editObj(ref e, "STAIR"))
            {
                DtaFilePointer dtaFilePointer = DtaFilePointer.open(DtaType.STEP, DtaFilePointer.kReadWrite, (object)e);
                if (dtaFilePointer != null)
                {
                    dtaFilePointer.lobjGet((object)new object[4]
                    {
            (object) "C",
            (object) c,
            (object) "STEP",
            (object) "NBR"
                    }, ref num1);
                    DtaFilePointer.close(ref dtaFilePointer);
                }
            }
            // A zero limit would divide by zero below. 1.0 is used instead.
            if (s_max == 0.0)
                s_max = 1.0;
            if (s_min == 0.0)
                s_min = 1.0;
            // Smallest step count whose rise stays at or below s_max. Example: height 2800, s_max
            // 190 gives (int)14.7 + 1 = 15 steps.
            int num2 = (int)(height / s_max) + 1;
            // Largest step count whose rise stays at or above s_min. Example: height 2800, s_min
            // 150 gives (int)18.67 = 18 steps, so the candidate range is 15 to 18.
            int num3 = (int)(height / s_min);
            // A swapped s_max and s_min would give an inverted range. Swapping the bounds keeps
            // the loop below iterating at least once.
            if (num3 < num2)
            {
                int num4 = num3;
                num3 = num2;
                num2 = num4;
            }
            int num5 = 0;
            if (num3 == num2)
            {
                num5 = num2;
            }
            else
            {
                // The target going is the midpoint of a_min and a_max. The candidate whose going
                // lies closest to it wins.
                double num6 = (a_max + a_min) * 0.5;
                double num7 = 0.0;
                int num8 = 0;
                for (int index = num2; index <= num3; ++index)
                {
                    // Goings count is steps minus one, plus one for each end flagged as an extra
                    // going. With zero steps and neither flag it is zero, so that candidate is
                    // skipped to avoid dividing by zero.
                    if (index - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0) != 0)
                    {
                        double num4 = len / (double)(index - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0));
                        double num9 = Math.Abs(num6 - num4);
                        // The first candidate always seeds the best-so-far value. The strict <
                        // keeps the lowest step count on ties.
                        if (index == num2 || num9 < num7)
                        {
                            num7 = num9;
                            num8 = index;
                        }
                    }
                }
                // If every candidate was skipped, num8 stays 0. The zero guard below then turns
                // that into one step.
                num5 = num8;
            }
            // A step count stored on the edited STAIR object is added as a signed correction to
            // the computed count. A negative value can bring the total to zero, which the next
            // check covers.
            if (num1 != 0)
                num5 += num1;
            if (num5 == 0)
                num5 = 1;
            // Rise per step. Example: 2800 over 16 steps gives 175.
            double num10 = height / (double)num5;
            // The same goings count as in the loop, recomputed for the final step count, including
            // any correction. It is forced to at least 1 so the division below is defined.
            int num11 = num5 - 1 + (is_start_a ? 1 : 0) + (is_end_a ? 1 : 0);
            if (num11 == 0)
                num11 = 1;
            // Going per tread. Example: len 4500 over 15 goings gives 300.
            double num12 = len / (double)num11;
            DataItem dataItem = new DataItem();
            dataItem.set((object)"N", (object)num5);
            dataItem.set((object)"S", (object)num10);
            dataItem.set((object)"A", (object)num12);
            dataItem.set((object)"NA", (object)num11);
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
            // Rounding tolerance for the point comparisons below. The configured _RNDL value
            // overrides this default when present.
            double num1 = 1E-05;
            Main.cfgGet((object) "_RNDL", ref num1);
            if (step_data == null || !step_data.isDir())
                return (DataItem)null;
            VertexArray vl1 = new VertexArray();
            VertexArray vl2 = new VertexArray();
            Point3d p1_1 = new Point3d();
            Point3d p1_2 = new Point3d();
            Point3d p2_1 = new Point3d();
            Point3d p2_2 = new Point3d();
            double d1 = 0.0;
            double d2 = 0.0;
            double d3 = 0.0;
            double d4 = 0.0;
            bool flag1 = false;
            bool flag2 = false;
            step_data.get((object) "RIGHT", ref vl1);
            step_data.get((object) "LEFT", ref vl2);
            step_data.get((object) "PX1", ref p1_1);
            step_data.get((object) "PX2", ref p1_2);
            step_data.get((object) "MP1", ref p2_1);
            step_data.get((object) "MP2", ref p2_2);
            step_data.get((object) "U", ref d1);
            // A is the only key treated as required. Every other key falls back to its default
            // when missing.
            if (!step_data.get((object) "A", ref d2))
                return (DataItem)null;
            step_data.get((object) "OFFSET", ref d3);
            step_data.get((object) "S_THICK", ref d4);
            step_data.get((object) "IS_RISER_END", ref flag1);
            step_data.get((object) "IS_RISER_START_ONLY", ref flag2);
            // Half-length of the cutting lines. Using the longer side string makes each line reach
            // both strings before the extended intersection.
            double num2 = Math.Max(vl2.geomLength(), vl1.geomLength());
            double num3 = Main.angle(p1_1, p2_1);
            Vertex vx1 = new Vertex(Main.polar(p1_1, num3, num2), Main.polar(p1_1, num3, -num2));
            // Each step edge is a line through PX and MP, intersected with the extended side
            // strings. Of several hits, the one nearest the PX point is kept.
            Point3dArray int1 = vl2.intersectWith(new VertexArray(vx1), VertexIntFlag.EXTENDED);
            if (int1.len() == 0)
                return (DataItem)null;
            Point3d p1_3 = Main.gNearP1(p1_1, int1);
            Point3dArray int2 = vl1.intersectWith(new VertexArray(vx1), VertexIntFlag.EXTENDED);
            if (int2.len() == 0)
                return (DataItem)null;
            Point3d p1_4 = Main.gNearP1(p1_1, int2);
            double num4 = Main.angle(p1_2, p2_2);
            Vertex vx2 = new Vertex(Main.polar(p1_2, num4, num2), Main.polar(p1_2, num4, -num2));
            Point3dArray int3 = vl2.intersectWith(new VertexArray(vx2), VertexIntFlag.EXTENDED);
            if (int3.len() == 0)
                return (DataItem)null;
            Point3d point3d1 = Main.gNearP1(p1_2, int3);
            Point3dArray int4 = vl1.intersectWith(new VertexArray(vx2), VertexIntFlag.EXTENDED);
            if (int4.len() == 0)
                return (DataItem)null;
            Point3d point3d2 = Main.gNearP1(p1_2, int4);
            Vertex p1_5 = new Vertex(p1_3, p1_4);
            Vertex p2 = new Vertex(point3d2, point3d1);
            VertexArray vlb1 = new VertexArray();
            VertexArray vlb2 = new VertexArray();
            // The strings between the two step edges are only cut when the edge ends differ beyond
            // the tolerance. Otherwise that side stays an empty array.
            if (Math.Abs(p1_4.x - point3d2.x) > num1 || Math.Abs(p1_4.y - point3d2.y) > num1 || Math.Abs(p1_4.z - point3d2.z) > num1)
                vlb1 = Main.gVlCut(vl1, p1_4, point3d2);
            if (Math.Abs(p1_3.x - point3d1.x) > num1 || Math.Abs(p1_3.y - point3d1.y) > num1 || Math.Abs(p1_3.z - point3d1.z) > num1)
                vlb2 = Main.gVlCut(vl2, p1_3, point3d1);
            // Outline order: front edge, right string, back edge, then the left string reversed,
            // so the loop closes.
            VertexArray vertexArray1 = new VertexArray(p1_5);
            vertexArray1.append(vlb1);
            vertexArray1.append(p2);
            vertexArray1.append(vlb2.reverse());
            VertexArray vertexArray2 = (VertexArray)null;
            VertexArray vertexArray3 = (VertexArray)null;
            VertexArray vl3 = (VertexArray)null;
            VertexArray vertexArray4 = (VertexArray)null;
            VertexArray vertexArray5 = (VertexArray)null;
            VertexArray vertexArray6 = (VertexArray)null;
            VertexArray vertexArray7 = (VertexArray)null;
            VertexArray vertexArray8 = (VertexArray)null;
            VertexArray vl4 = (VertexArray)null;
            // IS_RISER_START_ONLY produces just a riser behind the front edge, shifted by U and
            // then by S_THICK. No tread or string output is built in this mode.
            if (flag2)
            {
                if (d4 != 0.0)
                {
                    Vertex vx3 = new Vertex(p1_5).offset(-d1);
                    Vertex vx4 = new Vertex(vx3).offset(-d4);
                    Vertex vx5 = new Vertex();
                    Main.gVxSearch(vl2, point3d1, ref vx5);
                    Point3d point3d3 = Main.gVxIntNear(vx3, vx5, point3d1);
                    Main.gVxSearch(vl1, point3d2, ref vx5);
                    Point3d point3d4 = Main.gVxIntNear(vx3, vx5, point3d2);
                    Main.gVxSearch(vl1, point3d2, ref vx5);
                    Point3d point3d5 = Main.gVxIntNear(vx4, vx5, point3d2);
                    Main.gVxSearch(vl2, point3d1, ref vx5);
                    Point3d point3d6 = Main.gVxIntNear(vx4, vx5, point3d1);
                    vx3 = new Vertex(point3d3, point3d4);
                    vx4 = new Vertex(point3d5, point3d6);
                    vlb1 = Main.gVlCut(vl1, point3d4, point3d5);
                    vlb2 = Main.gVlCut(vl2, point3d3, point3d6);
                    vertexArray2 = new VertexArray(vx3);
                    vertexArray2.append(vlb1);
                    vertexArray2.append(vx4);
                    vertexArray2.append(vlb2.revert());
                }
            }
            else
            {
                // Top strings are the uncut segments between the two step edges. The BOT and STEP
                // entries fall back to these when no offset version is built.
                vertexArray5 = new VertexArray(vlb2);
                vertexArray6 = new VertexArray(vlb1);
                if (flag1 && d1 != 0.0)
                {
                    // At a riser end the back edge moves outward by U. Both side strings are
                    // extended by U along their last segment so the moved edge still meets them.
                    Vertex vx = new Vertex(p2).offset(d1);
                    // vl5 and vl6 refer to the same arrays as vl1 and vl2. Extending their last
                    // vertex therefore also changes vl1 and vl2 for every later step.
                    VertexArray vl5 = vl1;
                    VertexArray vl6 = vl2;
                    Vertex p1_7 = vl1.getVertex(vl1.len() - 1);
                    double num5 = p1_7.wTan(p1_7.mid());
                    p1_7.setEndPoint(Main.polar(p1_7.p2, num5, d1));
                    vl5.setVertexAt(vl1.len() - 1, p1_7);
                    Vertex p1_8 = vl2.getVertex(vl2.len() - 1);
                    double num6 = p1_8.wTan(p1_8.mid());
                    p1_8.setEndPoint(Main.polar(p1_8.p2, num6, d1));
                    vl6.setVertexAt(vl2.len() - 1, p1_8);
                    Point3d point3d3 = cpl.g_vx_int_vl_near(vx, vl5, point3d2);
                    Point3d point3d4 = cpl.g_vx_int_vl_near(vx, vl6, point3d1);
                    if (point3d3 == null || point3d4 == null)
                        return (DataItem)null;
                    vx = new Vertex(point3d3, point3d4);
                    vlb1 = Main.gVlCut(vl1, p1_4, point3d3);
                    // If the extended string still misses the hit point, a copy is forced to end
                    // there before cutting.
                    if (!vlb1.isPoint(point3d3))
                    {
                        VertexArray vl7 = new VertexArray(vl1);
                        vl7.setEndPoint(point3d3);
                        vlb1 = Main.gVlCut(vl7, p1_4, point3d3);
                    }
                    vlb2 = Main.gVlCut(vl2, p1_3, point3d4);
                    if (!vlb2.isPoint(point3d4))
                    {
                        VertexArray vl7 = new VertexArray(vl2);
                        vl7.setEndPoint(point3d4);
                        vlb2 = Main.gVlCut(vl7, p1_3, point3d4);
                    }
                    vertexArray3 = new VertexArray(p1_5);
                    vertexArray3.append(vlb1);
                    vertexArray3.append(vx);
                    vertexArray3.append(vlb2.reverse());
                    vl3 = new VertexArray(vlb1);
                    vertexArray7 = new VertexArray(vlb2);
                }
                // OFFSET gives the back edge of the visible outline VL. It is computed separately
                // only when it differs from U.
                if (flag1 && d1 != d3)
                {
                    Vertex vx = new Vertex(p2).offset(d3);
                    Point3d point3d3 = cpl.g_vx_int_vl_near(vx, vl1, point3d2);
                    Point3d point3d4 = cpl.g_vx_int_vl_near(vx, vl2, point3d1);
                    if (point3d3 == null || point3d4 == null)
                        return (DataItem)null;
                    vx = new Vertex(point3d3, point3d4);
                    if (vl1.isPoint(point3d3))
                    {
                        vlb1 = Main.gVlCut(vl1, p1_4, point3d3);
                    }
                    else
                    {
                        VertexArray vlb3 = new VertexArray(vl1);
                        // The string's trailing vertices are trimmed until the last one touches
                        // the unshifted back-edge point, and that end is then moved to the offset
                        // hit.
                        for (; vlb3.len() > 0 && !vlb3.getVertex(vlb3.len() - 1).isPoint(point3d2); vlb3.remove(vlb3.len() - 1)) ;
                        vlb3.setEndPoint(point3d3);
                        vlb1 = Main.gVlCut(vlb3, p1_4, point3d3);
                    }
                    if (vl2.isPoint(point3d4))
                    {
                        vlb2 = Main.gVlCut(vl2, p1_3, point3d4);
                    }
                    else
                    {
                        VertexArray vlb3 = new VertexArray(vl2);
                        for (; vlb3.len() > 0 && !vlb3.getVertex(vlb3.len() - 1).isPoint(point3d1); vlb3.remove(vlb3.len() - 1)) ;
                        vlb3.setEndPoint(point3d4);
                        vlb2 = Main.gVlCut(vlb3, p1_3, point3d4);
                    }
                    vertexArray4 = new VertexArray(p1_5);
                    vertexArray4.append(vlb1);
                    vertexArray4.append(vx);
                    vertexArray4.append(vlb2.reverse());
                    vl3 = new VertexArray(vlb1);
                    vertexArray7 = new VertexArray(vlb2);
                }
                else
                    vertexArray4 = vertexArray3 != null ? vertexArray3 : vertexArray1;
                // At a riser end the riser sits behind the back edge shifted by U, and is S_THICK
                // deep.
                if (flag1 && d4 != 0.0)
                {
                    Vertex vx3 = new Vertex(p2).offset(d1);
                    Vertex vx4 = new Vertex(vx3).offset(d4);
                    Point3d point3d3 = cpl.g_vx_int_vl_near(vx3, vl2, point3d1);
                    Point3d point3d4 = cpl.g_vx_int_vl_near(vx3, vl1, point3d2);
                    Point3d point3d5 = cpl.g_vx_int_vl_near(vx4, vl1, point3d2);
                    Point3d point3d6 = cpl.g_vx_int_vl_near(vx4, vl2, point3d1);
                    if (point3d3 == null || point3d4 == null || point3d5 == null || point3d6 == null)
                        return (DataItem)null;
                    vx3 = new Vertex(point3d3, point3d4);
                    vx4 = new Vertex(point3d5, point3d6);
                    if (vl1.isPoint(point3d4) && vl1.isPoint(point3d5))
                        vlb1 = Main.gVlCut(vl1, point3d4, point3d5);
                    else
                        vlb1 = new VertexArray(new Vertex(point3d4, point3d5));
                    if (vl2.isPoint(point3d3) && vl2.isPoint(point3d6))
                        vlb2 = Main.gVlCut(vl2, point3d3, point3d6);
                    else
                        vlb2 = new VertexArray(new Vertex(point3d3, point3d6));
                    vertexArray2 = new VertexArray(vx3);
                    vertexArray2.append(vlb1);
                    vertexArray2.append(vx4);
                    vertexArray2.append(vlb2.revert());
                }
                // The bottom strings are bounded by the front edge moved back and the back edge
                // moved forward, each by U + S_THICK.
                if (d1 != 0.0 || d4 != 0.0)
                {
                    Vertex vx3 = new Vertex(p1_5).offset(-(d1 + d4));
                    Vertex vx4 = new Vertex(p2).offset(d1 + d4);
                    Point3d point3d3 = cpl.g_vx_int_vl_near(vx3, vl2, p1_3);
                    Point3d point3d4 = cpl.g_vx_int_vl_near(vx3, vl1, p1_4);
                    Point3d point3d5 = cpl.g_vx_int_vl_near(vx4, vl1, point3d2);
                    Point3d point3d6 = cpl.g_vx_int_vl_near(vx4, vl2, point3d1);
                    if (point3d3 == null || point3d4 == null || point3d5 == null || point3d6 == null)
                        return (DataItem)null;
                    if (!vl1.isPoint(point3d4))
                    {
                        VertexArray vlb3 = new VertexArray(vl1);
                        // Leading vertices are dropped until one touches the front-edge point. If
                        // that vertex ends there, its start point is used so the cut keeps it.
                        for (; vlb3.len() > 0 && !vlb3.getVertex(0).isPoint(p1_4); vlb3.remove(0)) ;
                        vertexArray8 = Main.gVlCut(vlb3, vlb3.getVertex(0).p2.Equals(p1_4) ? vlb3.getVertex(0).p1 : p1_4, point3d5);
                        vertexArray8.setStartPoint(point3d4);
                    }
                    else if (!vl1.isPoint(point3d5))
                    {
                        vertexArray8 = Main.gVlCut(vl1, point3d4, point3d2);
                        vertexArray8.setEndPoint(point3d5);
                    }
                    else
                        vertexArray8 = Main.gVlCut(vl1, point3d4, point3d5);
                    if (!vl2.isPoint(point3d3))
                    {
                        VertexArray vlb3 = new VertexArray(vl2);
                        for (; vlb3.len() > 0 && !vlb3.getVertex(0).isPoint(p1_3); vlb3.remove(0)) ;
                        vl4 = Main.gVlCut(vlb3, vlb3.getVertex(0).p2.Equals(p1_3) ? vlb3.getVertex(0).p1 : p1_3, point3d6);
                        vl4.setStartPoint(point3d3);
                    }
                    else if (!vl2.isPoint(point3d6))
                    {
                        vl4 = Main.gVlCut(vl2, point3d3, point3d1);
                        vl4.setEndPoint(point3d6);
                    }
                    else
                        vl4 = Main.gVlCut(vl2, point3d3, point3d6);
                }
            }
            DataItem dataItem = new DataItem();
            if (!flag2)
            {
                dataItem.set((object)"VIS", (object)vertexArray1.norm());
                if (vertexArray3 != null)
                    dataItem.set((object)"INVIS", (object)vertexArray3.norm());
                dataItem.set((object)"VL", (object)vertexArray4.norm());
            }
            if (vertexArray2 != null)
                dataItem.set((object)"RISER", (object)vertexArray2.norm());
            if (!flag2)
            {
                dataItem.set((object)new string[3]
                {
          "STRING",
          "TOP",
          "LEFT"
                }, (object)vertexArray5.norm());
                dataItem.set((object)new string[3]
                {
          "STRING",
          "TOP",
          "RIGHT"
                }, (object)vertexArray6.norm());
                dataItem.set((object)new string[3]
                {
          "STRING",
          "BOT",
          "LEFT"
                }, (object)(vl4 != null ? vl4.norm() : vertexArray5));
                dataItem.set((object)new string[3]
                {
          "STRING",
          "BOT",
          "RIGHT"
                }, (object)(vertexArray8 != null ? vertexArray8.norm() : vertexArray6));
                dataItem.set((object)new string[3]
                {
          "STRING",
          "STEP",
          "LEFT"
                }, (object)(vertexArray7 != null ? vertexArray7.norm() : vertexArray5));
                dataItem.set((object)new string[3]
                {
          "STRING",
          "STEP",
          "RIGHT"
                }, (object)(vl3 != null ? vl3.norm() : vertexArray6));
                // A1 and A2 are only reported when a side's actual going differs from A by more
                // than the tolerance.
                if (Math.Abs(d2 - p1_4.distanceTo(point3d2)) > num1)
                    dataItem.set((object) "A1", (object) p1_4.distanceTo(point3d2));
                if (Math.Abs(d2 - p1_3.distanceTo(point3d1)) > num1)
                    dataItem.set((object) "A2", (object) p1_3.distanceTo(point3d1));
            }
            return dataItem;
        }

    }
}
