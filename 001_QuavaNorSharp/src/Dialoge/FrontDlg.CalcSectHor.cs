/*
 * Builds horizontal section geometry for a framed front from values in a DtaFilePointer and a
 * DataItem tree of already computed axes, and writes the resulting 2D outlines back into that tree
 * under "SECT_HOR". cpl_front_calc_sect_hor is the entry point. It derives two reference lines
 * from the first rough edge, then places rectangular outlines for every mullion and receptor.
 * Finally it uses the depth and splice groups from cpl_front_depth_splice to lay out transom, sill
 * and head pieces through calc_sect_hor_other or calc_sect_hor_cont. cpl_front_depth_max supplies
 * the depth used to push the projection line below the dimensions. The remaining public helpers
 * compute a corner cut line, a clipped slice vertex and runs of consecutive cell indices.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Computes a cut line at the corner between edge 0 of vl_frame and either edge 3 (LEFT) or
        /// edge 1 (RIGHT), using the sill width and the outer mullion width. Both edges are offset
        /// by their widths and intersected to get the inner point. A long line through that point,
        /// in the direction of the corner, is intersected with the unoffset edges to get the outer
        /// point. Returns true and overwrites slice only when both intersections exist; every other
        /// path returns false and leaves slice untouched.
        /// </summary>
        public static bool cpl_front_sill_mitre
        (Cpl_Net.DtaFilePointer obj, Cpl_Net.VertexArray vl_frame, string side, ref Cpl_Net.Vertex slice)
        {
            // Edges 0, 1 and 3 are read below, so fewer than four vertices cannot form the corner.
            if (obj == null || vl_frame.len() < 4 || (side != "LEFT" && side != "RIGHT"))
                return false;

            // Hole Daten
            bool nbr = false;
            string style = "";
            double inset = 0.0;
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref nbr);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref style);
            obj.lobjGet(new object[]{"TRANSOM", "SILL", "INSET" }, ref inset);
            bool is_store = style == "STORE";

            // A mitre needs a sill, and a non-STORE sill only qualifies with zero inset. For
            // example, style "" with inset 0 continues, style "" with inset 10 returns false, and
            // style "STORE" with inset 10 continues.
            if (!nbr || (!is_store && inset != 0.0))
                return false;

            double wd_sil = 0.0;
            Cpl_Net.DataKey key = new Cpl_Net.DataKey();
            // A per-index entry under TRANSOM/DIFFER/0 takes precedence over the general sill
            // width.
            key.set(new object[] { "TRANSOM", "DIFFER", 0 });
            if (obj.get(key) != null)
                obj.lobjGet(new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" }, ref wd_sil);
            else
                obj.lobjGet(new object[] { "TRANSOM","SILL","WIDTH"}, ref wd_sil);

            int nb = 0;
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR"}, ref nb);
            // Mullion indices run from 0 for the left outer mullion to NBR+1 for the right outer
            // one. With INT/NBR = 2, the right mullion is index 3.
            nb += 1;

            double wd_mul = 0.0;
            int index_j = side == "LEFT" ? 0 : nb;
            key.set(new object[] { "MULLION", "DIFFER", index_j });
            if (obj.get(key) != null)
                obj.lobjGet(new object[] { "MULLION", "DIFFER", index_j, "WIDTH"}, ref wd_mul);
            else
                obj.lobjGet(new object[] { "MULLION", "OUT", "WIDTH"}, ref wd_mul);
 
            // Finde Schnittvertex
            Cpl_Net.Vertex vx_frame = vl_frame.getVertex(0);
            if (side == "LEFT")
            {
                // On the left, the corner ref_p is the end point of edge 3; the right branch uses
                // the start point of edge 1 instead.
                Cpl_Net.Vertex vx_mul = vl_frame.getVertex(3);
                Cpl_Net.Point3d ref_p = new Cpl_Net.Point3d(vx_mul.p2);

                // Offsets are applied to copies because the original edges are needed again for
                // the second intersection.
                Cpl_Net.Vertex vx_frame1 = new Cpl_Net.Vertex(vx_frame);
                vx_frame1.offset(-wd_sil);

                Cpl_Net.Vertex vx_mul1 = new Cpl_Net.Vertex(vx_mul);
                vx_mul1.offset(-wd_mul);

                Cpl_Net.Point3dArray pl_int0 = vx_frame1.intersectWith(vx_mul1, Cpl_Net.VertexIntFlag.VERTEX_SECOND);
                if (pl_int0.len() > 0)
                {
                    Cpl_Net.Point3d p_int0 = pl_int0.getPt(0);
                    // p_ref is the midpoint of two points stepped wd_mul from the corner along
                    // each edge's tangent. The angle from the corner to it gives the slice
                    // direction. The right branch flips both signs to match its edge order.
                    Cpl_Net.Point3d p_ref = Cpl_Net.Main.gMidp3d(
                        Cpl_Net.Main.polar(ref_p, vx_frame.wTan(ref_p),-wd_mul),
                        Cpl_Net.Main.polar(ref_p, vx_mul.wTan(ref_p), wd_mul));
                    double ang = Cpl_Net.Main.angle(ref_p, p_ref);

                    Cpl_Net.VertexArray vl_ref = new Cpl_Net.VertexArray();
                    vl_ref.append(vx_frame);
                    vl_ref.append(vx_mul);

                    Cpl_Net.VertexArray vl_slice = new Cpl_Net.VertexArray();
                    // The line through the inner point reaches 5·(wd_mul+wd_sil) each way, long
                    // enough to cross the unoffset edges. With widths 50 and 60 it extends 550 in
                    // each direction.
                    vl_slice.append(new Cpl_Net.Vertex(
                        Cpl_Net.Main.polar(p_int0, ang,5.0 * (wd_mul + wd_sil)),
                        Cpl_Net.Main.polar(p_int0, ang, -5.0 * (wd_mul + wd_sil))));

                    Cpl_Net.Point3dArray pl_int1 =  vl_ref.intersectWith(vl_slice, Cpl_Net.VertexIntFlag.VERTEX_SECOND);
                    if (pl_int1.len() > 0)
                    {
                        p_ref = pl_int1.getPt(0);
                        // The slice runs from the inner to the outer point on the left side; the
                        // right side stores the reverse order.
                        slice = new Cpl_Net.Vertex(p_int0,p_ref);
                        return true;
                    }
                }
            }
            else if (side == "RIGHT")
            {
                Cpl_Net.Vertex vx_mul = vl_frame.getVertex(1);
                Cpl_Net.Point3d ref_p = new Cpl_Net.Point3d(vx_mul.p1);

                Cpl_Net.Vertex vx_frame1 = new Cpl_Net.Vertex(vx_frame);
                vx_frame1.offset(-wd_sil);

                Cpl_Net.Vertex vx_mul1 = new Cpl_Net.Vertex(vx_mul);
                vx_mul1.offset(-wd_mul);

                Cpl_Net.Point3dArray pl_int0 = vx_frame1.intersectWith(vx_mul1, Cpl_Net.VertexIntFlag.VERTEX_SECOND);
                if (pl_int0.len() > 0)
                {
                    Cpl_Net.Point3d p_int0 = pl_int0.getPt(0);
                    Cpl_Net.Point3d p_ref = Cpl_Net.Main.gMidp3d(
                        Cpl_Net.Main.polar(ref_p, vx_frame.wTan(ref_p),wd_mul),
                        Cpl_Net.Main.polar(ref_p, vx_mul.wTan(ref_p), -wd_mul));
                    double ang = Cpl_Net.Main.angle(ref_p, p_ref);

                    Cpl_Net.VertexArray vl_ref = new Cpl_Net.VertexArray();
                    vl_ref.append(vx_mul);
                    vl_ref.append(vx_frame);

                    Cpl_Net.VertexArray vl_slice = new Cpl_Net.VertexArray();
                    vl_slice.append(new Cpl_Net.Vertex(
                        Cpl_Net.Main.polar(p_int0, ang, 5.0 * (wd_mul + wd_sil)),
                        Cpl_Net.Main.polar(p_int0, ang, -5.0 * (wd_mul + wd_sil))));

                    Cpl_Net.Point3dArray pl_int1 = vl_ref.intersectWith(vl_slice, Cpl_Net.VertexIntFlag.VERTEX_SECOND);
                    if (pl_int1.len() > 0)
                    {
                        p_ref = pl_int1.getPt(0);
                        slice = new Cpl_Net.Vertex(p_ref,p_int0);
                        return true;
                    }
                }
            }
            // This is reached when the offset edges do not meet or the long line misses the
            // original edges.
            return false;
        }


        /// <summary>
        /// Groups the depth and splice values of all mullions or transoms by role. The result has
        /// INT/OUT keys for MULLION and SILL/HEAD/INT keys for TRANSOM, each holding DEPTH
        /// (distinct depths in first-seen order) and SPLICE. Indices come from the integer keys
        /// returned by cpl_front_dist_to_mode(obj, typ, "AXIS"). An empty DataItem is returned for
        /// a null obj, a missing or non-directory item, or any other typ.
        /// </summary>
        public static Cpl_Net.DataItem cpl_front_depth_splice(Cpl_Net.DtaFilePointer obj,string typ)
        {
            Cpl_Net.DataItem erg = new Cpl_Net.DataItem();
            if (obj == null)
                return erg;

            int[] nl_ind = new int[0];
            int last = 0;

            Cpl_Net.DataItem item = cpl_front_dist_to_mode(obj, typ, "AXIS");
            if (item == null || !item.isDir())
                return erg;

            object[] obj_ls = new object[0];
            item.getKeyList(ref obj_ls);
            foreach (object obj_l in obj_ls)
            {
                // Non-integer keys are ignored, so only numbered members take part.
                if (obj_l.GetType() == typeof(int))
                {
                    int j = (int)obj_l;
                    nl_ind = QuavaNorSharp.Basics.CplArray.Append<int>(nl_ind, j);
                    // The largest index is treated as the outer (mullion) or head (transom)
                    // member.
                    if (j > last)
                        last = j;
                }
            }
 

            if (typ == "MULLION")
            {
                double spl_int = 0.0;
                double spl_out = 0.0;
                obj.lobjGet(new object[] { typ, "INT", "SPLICE" }, ref spl_int);
                obj.lobjGet(new object[] { typ, "OUT", "SPLICE" }, ref spl_out);

                foreach (int j in nl_ind)
                {
                    // When INT and OUT splices are equal, every mullion falls into the INT group.
                    // Otherwise indices 0 and last go to OUT. With indices 0..3 and splices 10/20,
                    // indices 0 and 3 are OUT and indices 1 and 2 are INT.
                    string type = spl_int == spl_out ? "INT" : j == 0 || j == last ? "OUT" : "INT";

                    double depth = 0.0;
                    Cpl_Net.DataKey key = new Cpl_Net.DataKey();
                    key.set(new object[] {typ, "DIFFER",j });
                    if (obj.get(key) != null)
                        obj.lobjGet(new object[] { typ, "DIFFER", j, "DEPTH" }, ref depth);
                    else
                    {
                        // The depth fallback depends on position only, not on the group chosen
                        // above, so with equal splices an outer mullion's OUT depth is collected
                        // under INT.
                        if (j == 0 || j == last)
                            obj.lobjGet(new object[] { typ, "OUT", "DEPTH" }, ref depth);
                        else
                            obj.lobjGet(new object[] { typ, "INT", "DEPTH" }, ref depth);
                    }


                    double spl = 0.0;
                    obj.lobjGet(new object[] { typ, type, "SPLICE" }, ref spl);
                    double[] nl_depth = new double[0];

                    erg.get(new object[] { type, "DEPTH" }, ref nl_depth);
                    // A depth is appended only if it is not already present. Depths 100, 120 and
                    // 100 give [100, 120].
                    if (!QuavaNorSharp.Basics.CplArray.Contains<double>(nl_depth, depth) || nl_depth.Length == 0)
                    {
                        nl_depth = QuavaNorSharp.Basics.CplArray.Append<double>(nl_depth, depth);
                        erg.set(new object[] { type, "DEPTH" }, nl_depth);
                    }
                    // The splice key depends only on the group, so every index in a group writes
                    // the same value.
                    erg.set(new object[] { type, "SPLICE" }, spl);
                }
            }
            else if(typ == "TRANSOM")
            {
                foreach (int j in nl_ind)
                {
                    // Index 0 is checked first, so a single index 0 is a SILL even though it is
                    // also the last.
                    string type = j == 0 ? "SILL" : j == last ? "HEAD" : "INT";

                    double depth = 0.0;
                    Cpl_Net.DataKey key = new Cpl_Net.DataKey();
                    key.set(new object[] { typ, "DIFFER", j });
                    if (obj.get(key) != null)
                        obj.lobjGet(new object[] { typ, "DIFFER", j, "DEPTH" }, ref depth);
                    else
                    {
                        if (j == 0)
                            obj.lobjGet(new object[] { typ, "SILL", "DEPTH" }, ref depth);
                        else if (j == last)
                            obj.lobjGet(new object[] { typ, "HEAD", "DEPTH" }, ref depth);
                        else
                            obj.lobjGet(new object[] { typ, "INT", "DEPTH" }, ref depth);
                    }


                    double spl = 0.0;
                    obj.lobjGet(new object[] { typ, type, "SPLICE" }, ref spl);
                    double[] nl_depth = new double[0];

                    erg.get(new object[] { type, "DEPTH" }, ref nl_depth);
                    if (!QuavaNorSharp.Basics.CplArray.Contains<double>(nl_depth, depth) || nl_depth.Length == 0)
                    {
                        nl_depth = QuavaNorSharp.Basics.CplArray.Append<double>(nl_depth, depth);
                        erg.set(new object[] { type, "DEPTH" }, nl_depth);
                    }
                    erg.set(new object[] { type, "SPLICE" }, spl);
                }
            }
            return erg;
        }

        /// <summary>
        /// Returns the part of vx that lies within a band of the given width around axis. The band
        /// is the first loop of gVlThick. A straight vx is first extended by 5·width at both ends
        /// so it crosses the whole band. An arc is replaced by the arc from center+r to center−r
        /// along x with bulge 1.0, which under the usual bulge convention is a half circle. The
        /// result joins the first and last crossings after sorting.
        /// </summary>
        public static Cpl_Net.Vertex cpl_front_mullion_slice_vx(Cpl_Net.Vertex axis, double width,Cpl_Net.Vertex vx)
        {
            Cpl_Net.VertexArray vl_rough = Cpl_Net.Main.gVlThick(new Cpl_Net.VertexArray(axis), width).getVertexArray(0);
            Cpl_Net.Vertex vx_slice = new Cpl_Net.Vertex(vx);

            if (vx.bulg == 0.0)
            {
                Cpl_Net.Point3d p1 = Cpl_Net.Main.polar(vx.p1, vx.wTan(vx.p1), -5.0 * width);
                vx_slice.setStartPoint(p1, false);

                p1 = Cpl_Net.Main.polar(vx.p2, vx.wTan(vx.p2), 5.0 * width);
                vx_slice.setEndPoint(p1, false);
            }
            else
            {
                Cpl_Net.Point3d p0_ = vx.center();
                Cpl_Net.Point3d p1 = new Cpl_Net.Point3d(p0_);
                Cpl_Net.Point3d p2 = new Cpl_Net.Point3d(p0_);
                double r = vx.radius();
                p1.x += r;
                p2.x -= r;
                vx_slice = new Cpl_Net.Vertex(p1,p2,1.0);
            }


            Cpl_Net.Point3dArray pl_int = vl_rough.intersectWith(new Cpl_Net.VertexArray(vx_slice),Cpl_Net.VertexIntFlag.VERTEX_SECOND);
            pl_int.sort(0.0);
            // If only one crossing is found, both ends are the same point.
            return new Cpl_Net.Vertex(pl_int.getPt(0), pl_int.getPt(pl_int.len() > 0 ? pl_int.len() - 1 : 0));
        }

        /// <summary>
        /// Removes the locked indices from fields, sorts the rest and splits them into runs of
        /// consecutive integers. For example, fields {5,1,2,4,7} with locked {4} become [1,2], [5],
        /// [7]. Elements must be boxed ints, because of the sort and the int loop variable. A null
        /// locked list is treated as empty.
        /// </summary>
        public static ArrayList cpl_front_cell_segm(object[] fields, ArrayList locked)
        {
            if (locked == null)
                locked = new ArrayList();
            fields = QuavaNorSharp.Basics.CplArray.SetNot<object>(fields, locked.ToArray());
            Array.Sort(fields);

            ArrayList erg = new ArrayList();
            foreach (int j0 in fields)
            {
                if (erg.Count == 0)
                {
                    erg.Add(new int[] { j0 });
                    continue;
                }

                int[] last = ((int[])erg[erg.Count - 1]);
                if (j0 == last[last.Length - 1] + 1)
                    erg[erg.Count - 1] = QuavaNorSharp.Basics.CplArray.Append<int>(last, j0);
                else
                    erg.Add(new int[] { j0 });
            }
            return erg;
        }

        /// <summary>
        /// Returns the largest depth among mullion indices 0..NBR+1 and transom indices 0..NBR+1.
        /// Any DIFFER entry overrides the default depth. Because erg starts at 0, the result is
        /// never negative and is 0 for a null obj.
        /// </summary>
        public static double cpl_front_depth_max(Cpl_Net.DtaFilePointer obj)
        {
            if (obj == null)
                return 0.0;

            double erg = 0.0;
            int nb = 0;
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR"},ref nb);
            double depth_i = 0.0;
            double depth_o = 0.0;
            obj.lobjGet(new object[] { "MULLION", "INT", "DEPTH" }, ref depth_i);
            obj.lobjGet(new object[] { "MULLION", "OUT", "DEPTH" }, ref depth_o);
            for(int j = 0; j < nb + 2;j++)
            {
                double depth = 0.0;
                // The lobjGet result decides whether a per-index override exists; otherwise outer
                // mullions (0 and NBR+1) use OUT depth and inner ones use INT depth.
                if (!obj.lobjGet(new object[] { "MULLION",  "DIFFER", j, "DEPTH" }, ref depth))
                {
                    if (j == 0 || j == nb + 1)
                        depth = depth_o;
                    else
                        depth = depth_i;
                }

                if (erg < depth)
                    erg = depth;
            }

            // nb is reused and now holds the transom count, so the second loop has its own range.
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR"}, ref nb);
            double depth_l = 0.0;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "DEPTH" }, ref depth_l);
            for(int j = 0; j < nb + 2; j++)
            {
                double depth = 0.0;
                if (!obj.lobjGet(new object[] { "TRANSOM",  "DIFFER", j, "DEPTH" }, ref depth))
                {
                    // Sill and head contribute only when their NBR flag is set; otherwise their
                    // depth stays 0 and cannot raise the maximum.
                    if (j == 0)
                    {
                        bool nbr = false;
                        obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref nbr);
                        if (nbr)
                            obj.lobjGet(new object[] { "TRANSOM", "SILL", "DEPTH" }, ref depth);
                    }
                    else if (j == nb + 1)
                    {
                        bool nbr = false;
                        obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref nbr);
                        if (nbr)
                            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "DEPTH" }, ref depth);
                    }
                    else
                        depth = depth_l;
                }
                if (erg < depth)
                    erg = depth;
            }
            return erg;
        }
        /// <summary>
        /// Expects erg to already hold ROUGH/VL and the MULLION, RECEPTOR and TRANSOM entries. It
        /// writes SECT_HOR/AXIS and SECT_HOR/PROJECT, then SECT_HOR outlines for mullions,
        /// receptors and transom rows. The mullion outlines must be stored before the receptor loop
        /// reads them back for clipping.
        /// </summary>
        public static void cpl_front_calc_sect_hor(
            Cpl_Net.DtaFilePointer obj, ref Cpl_Net.DataItem erg)
        {
            if (obj == null ||erg == null)
                return;

            Cpl_Net.VertexArray axis = new Cpl_Net.VertexArray();
            erg.get(new object[] { "ROUGH", "VL" }, ref axis);

            // Project auf halber Höhe und ein Drittel unter Profilaußenkante
            Cpl_Net.Vertex vx_project = axis.getVertex(0);
            Cpl_Net.Vertex vx_project0 = new Cpl_Net.Vertex(vx_project);

            int nb = 0;
            Cpl_Net.DataItem bem_dim = cpl_front_dim_sort(obj);
            if (bem_dim != null && bem_dim.isDir())
            {
                Cpl_Net.DataItem bot = bem_dim.get("BOT");
                if (bot != null && bot.isDir())
                {
                    object[] obj_ls = new object[0];
                    bot.getKeyList(ref obj_ls);
                    nb = obj_ls.Length;
                }
            }
         
            double dist = FrontDimControlDlg.cpl_front_dim_dist(obj);
            double val = 1.0;
            obj.lobjGet(new object[] { "SETTING", "DIM", "FIRSTFAC","BOT" }, ref val);

            double unit = 1.0;
            Cpl_Net.Main.acad_unit_cv(ref unit, Cpl_Net.Main.acad_insunit(), Cpl_Net.lUnit.DRWUNIT);
            double depth = cpl_front_depth_max(obj);
            // The projection line drops below the base edge by the dimension rows plus the deepest
            // member. With unit 1, dist 10, FIRSTFAC 1, two BOT keys and depth 150, d =
            // 10·(1+2)+150 = 180.
            double d = unit * dist * (val + nb) + depth;

            vx_project0.move(new Cpl_Net.Vector3d(0.0,-d));

            double dist0 = 0.0;
            Cpl_Net.VertexArray vl_ = new Cpl_Net.VertexArray();
            // The height is taken from the first transom axis start if it exists, else from the
            // INT/DIST0 setting. A value of 900 moves the section line up by 600.
            if(erg.get(new object[] { "TRANSOM",0,0,"AXIS"}, ref vl_))
            {
                dist0 = vl_.getVertex(0).p1.y;
            }
            else
                obj.lobjGet(new object[] { "TRANSOM", "INT", "DIST0" }, ref dist0);
            dist0 *= 2.0 / 3.0;
            vx_project.move(new Cpl_Net.Vector3d(0.0, dist0));


            erg.set(new object[] { "SECT_HOR", "AXIS" }, vx_project);
            erg.set(new object[] { "SECT_HOR", "PROJECT" }, vx_project0);

            // Berechne die seitliche Kontur der Mullion
            int max = 0;
            Cpl_Net.DataKey key = new Cpl_Net.DataKey();
            key.set(new object[]{"MULLION"});
            Cpl_Net.DataItem mullions = erg.get(key);
            object[] obj_ls1 = new object[0];
            if(mullions != null && mullions.isDir())
                mullions.getKeyList(ref obj_ls1);

            for(int j = 0; j < obj_ls1.Length;j++)
            {
                key.set(obj_ls1[j]);
                Cpl_Net.DataItem item = mullions.get(key);
                if (item == null || !item.isDir())
                    continue;
                // Keys are cast to int here without filtering, so every directory entry under
                // MULLION must have an integer key.
                int index = (int)obj_ls1[j];
                // max keeps the highest mullion index so the right receptor can find its
                // neighbouring mullion.
                if (index > max)
                    max = index;
                Cpl_Net.Vertex vx = new Cpl_Net.Vertex();
                double wd = 0.0;
                double dp = 0.0;
                item.get("AXIS0", ref vx);
                item.get("WIDTH", ref wd);
                item.get("DEPTH", ref dp);
                // The rectangle is shifted by −wd/2 so it is centred on the mullion axis point.
                Cpl_Net.VertexArray vl = Cpl_Net.Main.gOutline(1, new Cpl_Net.Vector3d(-0.5 * wd, 0.0), new double[] { wd, dp });
                Cpl_Net.Point3d p = vx_project.lotp(vx.p1);
                vl.move(p.asVector());

                Cpl_Net.Vertex vx1 = new Cpl_Net.Vertex(p, p.move(new Cpl_Net.Vector3d(0.0, dp)));
                erg.set(new object[] { "SECT_HOR", "MULLION", index, "VL" }, vl);
                erg.set(new object[] { "SECT_HOR", "MULLION", index, "AXIS" }, vx1);
            }

            // Berechne die seitliche Kontur der Receptor
            string[] ls = new string[] { "LEFT", "RIGHT" };
            foreach(string ls_val in ls)
            {
                key.set(new object[] { "RECEPTOR", ls_val });
                Cpl_Net.DataItem item = erg.get(key);
                if (item == null || !item.isDir())
                    continue;

                Cpl_Net.Vertex vx = new Cpl_Net.Vertex();
                if (!item.get( "AXIS0",ref vx))
                    continue;
                double wd = 0.0;
                double dp = 0.0;
                double oh = 0.0;
                Cpl_Net.VertexArray mul = new Cpl_Net.VertexArray();
                item.get("WIDTH", ref wd);
                item.get("DEPTH", ref dp);
                item.get("OVER", ref oh);
                // The left receptor is clipped against mullion 0 and the right against mullion
                // max; if no outline is stored, mul stays empty and no clipping is done.
                erg.get(new object[] {"SECT_HOR", "MULLION",ls_val == "LEFT" ? 0 : max,"VL"}, ref mul);

                Cpl_Net.VertexArray vl = Cpl_Net.Main.gOutline(1, new Cpl_Net.Vector3d(), new double[] { wd, dp });
                // The right receptor outline is mirrored with angle π/2 so it extends the opposite
                // way from the left one.
                if(ls_val != "LEFT")
                    vl.mirror(Math.PI * 0.5);
                Cpl_Net.Point3d p = vx_project.lotp(vx.p1);
                vl.move(p.asVector());
                // Both outline and axis are pulled down by the OVER value.
                vl.move(new Cpl_Net.Vector3d(0.0,-oh));


                Cpl_Net.Vertex vx1 = new Cpl_Net.Vertex(p, p.move(new Cpl_Net.Vector3d(0.0, dp)));
                vx1.move(new Cpl_Net.Vector3d(0.0, -oh));


                if(mul.len() > 0)
                {
                    Cpl_Net.Point3dArray pl = vl.intersectWith(mul, Cpl_Net.VertexIntFlag.VERTEX_SECOND);

                    if (pl.len() > 0)
                    {
                        Cpl_Net.Vertex3Array vlv = new Cpl_Net.Vertex3Array();
                        // Only when the outlines actually intersect is the mullion region
                        // subtracted; the first loop of the first resulting region replaces the
                        // receptor outline.
                        if(Cpl_Net.Main.gRegionDiff(new Cpl_Net.Vertex2Array(vl), new Cpl_Net.Vertex2Array(mul), ref vlv))
                            vl = vlv.getVertex2Array(0).getVertexArray(0);
                    }
                }
                erg.set(new object[] { "SECT_HOR", "RECEPTOR", ls_val, "VL" }, vl);
                erg.set(new object[] { "SECT_HOR", "RECEPTOR", ls_val, "AXIS" }, vx1);
            }

            Cpl_Net.DataItem item_spl = cpl_front_depth_splice(obj, "TRANSOM");
            // Mullion and receptor sections are already stored, so returning here only skips the
            // transom rows.
            if (item_spl == null || !item_spl.isDir())
                return;

            bool head = false;
            bool sill = false;
            bool head_cont = false;
            bool sill_cont = false;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref head);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref sill);
            if (head)
            {
                string style = "";
                obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref style);
                head_cont = style == "STORE";
            }
            if (sill)
            {
                string style = "";
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref style);
                sill_cont = style == "STORE";
            }

            double spl_int = 0.0;
            double spl = 0.0;
            double[] int_depth = new double[0];
            double[] depths = new double[0];
           
            item_spl.get(new object[] { "INT", "DEPTH" }, ref int_depth);
            item_spl.get(new object[] { "INT", "SPLICE" }, ref spl_int);
            // Each distinct interior depth lays out the TRANSOM rows again with that depth.
            foreach(double j in int_depth)
                calc_sect_hor_other(ref erg, vx_project, "TRANSOM", j, spl_int);

            // BOTTOM
            if (sill)
            {
                item_spl.get(new object[] { "SILL", "DEPTH" }, ref depths);
                item_spl.get(new object[] { "SILL", "SPLICE" }, ref spl);
                // A STORE sill is laid out per axis segment. Otherwise it is drawn only if its
                // depth or splice differs from the interior rows. For example, interior depths
                // [120] and a sill depth of 120 with the same splice add nothing. Only the first
                // sill depth is used.
                if (sill_cont) 
                    calc_sect_hor_cont(ref erg, vx_project, "SILL", depths[0], spl);
                else if (!QuavaNorSharp.Basics.CplArray.Contains<double>(int_depth, depths[0]) || spl != spl_int)
                    calc_sect_hor_other(ref erg, vx_project, "SILL", depths[0], spl);
            }

            // HEAD
            if (head)
            {
                item_spl.get(new object[] { "HEAD", "DEPTH" }, ref depths);
                item_spl.get(new object[] { "HEAD", "SPLICE" }, ref spl);
                // The head follows the same rule as the sill.
                if (head_cont)
                    calc_sect_hor_cont(ref erg, vx_project, "HEAD", depths[0], spl);
                else if (!QuavaNorSharp.Basics.CplArray.Contains<double>(int_depth, depths[0]) || spl != spl_int)
                    calc_sect_hor_other(ref erg, vx_project, "HEAD", depths[0], spl);
            }
        }

        /// <summary>
        /// Lays out one rectangle per segment of each entry's AXIS array, with height depth, at the
        /// projection line. HEAD segments use gVlExtmaxX and others use bulgLen() for the width.
        /// Results go to SECT_HOR/type/k, keyed by segment number.
        /// </summary>
        private static void calc_sect_hor_cont(ref Cpl_Net.DataItem erg, Cpl_Net.Vertex vx_project, string type, double depth, double splice)
        {
            if (erg == null)
                return;

            Cpl_Net.DataKey key = new Cpl_Net.DataKey();
            key.set(new object[] { type });
            Cpl_Net.DataItem item = erg.get(key);
            object[] ls = new object[0];
            if (item != null && item.isDir())
                item.getKeyList(ref ls);

            for (int j = 0; j < ls.Length; j++)
            {
                key.set(ls[j]);
                Cpl_Net.DataItem erg1 = item.get(key);
                if (erg1 == null || !erg1.isDir())
                    continue;

                int index = (int)ls[j];

                Cpl_Net.VertexArray vl = new Cpl_Net.VertexArray();
                erg1.get(new object[] { "AXIS" }, ref vl);
                for (int k = 0; k < vl.len(); k++)
                {
                    Cpl_Net.Vertex vx = vl.getVertex(k);

                    double wd = type == "HEAD" ? Cpl_Net.Main.gVlExtmaxX(new Cpl_Net.VertexArray(vx)) : vx.bulgLen();

                    // With several segments, end pieces lose half a splice and inner pieces a full
                    // splice. Three segments of 1000 with splice 10 give widths 995, 990, 995; all
                    // but the first start 5 further right.
                    if (vl.len() != 1)
                    {
                        if (k == 0 || k == vl.len() - 1)
                            wd -= 0.5 * splice;
                        else
                            wd -= splice;
                    }

                    Cpl_Net.VertexArray vl1 = Cpl_Net.Main.gOutline(1, new Cpl_Net.Vector3d(), new double[] { wd, depth });

                    Cpl_Net.Point3d p = vx_project.lotp(vx.p1);
                    if (vl.len() != 1 && k != 0)
                        p.x += 0.5 * splice;
                    vl1.move(p.asVector());

                    erg.set(new object[] { "SECT_HOR", type, k, "VL" }, vl1);
                }
            }
        }
        /// <summary>
        /// Lays out one rectangle per integer entry under erg[type], between the mullions index and
        /// index+1. TRANSOM reads the AXIS0 of sub-entry 0; other types read the first vertex of
        /// their AXIS array. Results go to SECT_HOR/type/j.
        /// </summary>
        private static void calc_sect_hor_other(ref Cpl_Net.DataItem erg, Cpl_Net.Vertex vx_project, string type, double depth, double splice)
        {
            if (erg == null)
                return;

            Cpl_Net.DataKey key = new Cpl_Net.DataKey();
            key.set(new object[] { type });
            Cpl_Net.DataItem item = erg.get(key);
            object[] ls = new object[0];
            if (item != null && item.isDir())
                item.getKeyList(ref ls);

            for(int j = 0;j < ls.Length;j++)
            {
                key.set(ls[j]);
                Cpl_Net.DataItem erg1 = item.get(key);
                if (erg1 == null || !erg1.isDir())
                    continue;

                int index = (int)ls[j];

                Cpl_Net.Vertex vx = new Cpl_Net.Vertex();
                Cpl_Net.VertexArray vl = new Cpl_Net.VertexArray();
                if (type == "TRANSOM")
                {
                    erg.get(new object[] { type, index, 0, "AXIS0" }, ref vx);
                }
                else
                {
                    if (erg.get(new object[] { type, index, "AXIS" }, ref vl))
                        vx = vl.getVertex(0);
                }
                double wd0 = 0.0;
                erg.get(new object[] {"MULLION",index, "WIDTH" }, ref wd0);
                double wd1 = 0.0;
                erg.get(new object[] {"MULLION",index+1, "WIDTH" }, ref wd1);
                wd0 *= 0.5;
                wd1 *= 0.5;

                // Half of each neighbouring mullion width and one splice per side are removed.
                // With bulgLen 1000, mullion widths 50 and 60 and splice 5, wd = 1000−25−30−10 =
                // 935, and the start shifts right by 25+5 = 30.
                double wd = vx.bulgLen() - wd0 - wd1 - 2.0 * splice;
                Cpl_Net.VertexArray vl1 = Cpl_Net.Main.gOutline(1, new Cpl_Net.Vector3d(), new double[] { wd, depth });
                Cpl_Net.Point3d p = vx_project.lotp(vx.p1);
                p.x += wd0 + splice;

                vl1.move(p.asVector());

                erg.set(new object[] { "SECT_HOR", type, j, "VL" }, vl1);
            }
        }
    }
}
