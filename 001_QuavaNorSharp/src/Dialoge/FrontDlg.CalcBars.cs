/*
 * Builds the front-view outlines of transom and mullion bars and stores them in the result tree
 * erg under per-bar key paths such as VLL, AXIS and AXIS0. Settings are read from obj by key path.
 * cpl_front_calc_transom and cpl_front_calc_mullion each turn an axis into thickened pieces, then
 * trim them against slice edges, splice gaps, overlap cuts and the frame outline stored at FRAME
 * VL. cpl_front_calc_transom_union merges several stored transom entries into one and clears the
 * merged ones. cpl_front_mullion_head_korr runs on mullions already stored in erg and extends
 * chosen ones up to the head edge, so it must come after the mullion pass.
 */
using System;
using System.Collections;
using System.Windows;
using Cpl_Net;
using System.Windows.Controls;
using QuavaNorSharp.Basics;
using PRIBEREN.ViewModels;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Handles each segment of vl_ax in turn: it builds an outline of the given width, trims
        /// it, and appends it to a list that is stored at typ, j, VLL. The first segment is cut by
        /// slice_left, the last by slice_right, and every inner joint is cut at an offset of half
        /// the SPLICE overlap. slice_left and slice_right also move the ends of vl_ax in place, so
        /// AXIS is written only when one of them is given.
        /// </summary>
        public static void cpl_front_calc_transom(DtaFilePointer obj, ref DataItem erg, String typ, int j, VertexArray vl_ax, double width, Vertex slice_left, Vertex slice_right, VertexArray vl_frame)
        {
            // A null input or an empty axis returns before anything is written, so erg keeps
            // whatever it held before at typ, j.
            if (obj == null || erg == null || vl_ax == null || vl_ax.len() == 0) return;
            // With an overlap of zero, no inner joint cuts are made, so only the slice and frame
            // trims apply.
            double overlap = 0.0; obj.lobjGet(new object[] { "TRANSOM", typ, "SPLICE" }, ref overlap);
            Vertex2Array vl_line = new Vertex2Array();
            for (int i = 0; i < vl_ax.len(); i++)
            {
                Vertex vx = vl_ax.getVertex(i);
                // For a HEAD transom, the outer ends are pushed well past their original points so
                // that the outline reaches beyond the frame; the frame intersection further down
                // then trims them back to the frame edge.
                if (typ == "HEAD")
                {
                    if (i == 0)
                    {
                        Point3d ps = null;
                        // A straight segment is extended backwards along its tangent by five
                        // widths; with width 50 the start moves 250 back. An arc instead starts at
                        // its centre x minus its radius, which is the leftmost point of its
                        // circle.
                        if (vx.bulg == 0.0) ps = Main.polar(vx.p1, vx.wTan(vx.p1), -5.0 * width);
                        else { ps = vx.center(); double rad = vx.radius(); ps.x -= rad; }
                        vx.setStartPoint(ps, false);
                    }
                    if (i == vl_ax.len() - 1)
                    {
                        Point3d pe = null;
                        // This mirrors the start case: a straight segment gains five widths
                        // forward along its tangent, and an arc ends at its centre x plus its
                        // radius.
                        if (vx.bulg == 0.0) pe = Main.polar(vx.p2, vx.wTan(vx.p2), 5.0 * width);
                        else { pe = vx.center(); double rad = vx.radius(); pe.x += rad; }
                        vx.setEndPoint(pe, false);
                    }
                }
                // Only the first contour of the thickened result is used for this segment.
                VertexArray vl = Main.gVlThick(new VertexArray(vx), width).getVertexArray(0);
                if (i == 0)
                {
                    if (slice_left != null)
                    {
                        // The copied slice edge has its start pulled back by one width along its
                        // tangent so that it spans the outline's thickness; the reversed copy is
                        // then passed to gRegionSlice.
                        Vertex vx_tmp = new Vertex(slice_left);
                        vx_tmp.p1 = new Point3d(Main.polar(slice_left.p1, slice_left.wTan(slice_left.p1), -width));
                        vl = Main.gRegionSlice(new Vertex2Array(vl), vx_tmp.reverse()).getVertexArray(0);
                        // The axis start is moved only when the extended intersection gives
                        // exactly one point; no hit or several hits leave vl_ax unchanged.
                        Point3dArray isc = vx.intersectWith(vx_tmp, VertexIntFlag.eExtA);
                        if (isc.len() == 1) vl_ax.setStartPoint(isc.getPt(0));
                    }
                }
                else if (overlap != 0.0)
                {
                    // Builds a cutting line through the segment start that runs one width to each
                    // side along the gVxWrad direction at that point, so it is 2*width long. The
                    // line is then offset by half the overlap; an overlap of 20 shifts it by 10.
                    Point3d p = new Point3d(vx.p1);
                    Vertex vx_tmp = new Vertex(Main.polar(p, Main.gVxWrad(vx, p), -width), Main.polar(p, Main.gVxWrad(vx, p), width));
                    vx_tmp.offset(0.5 * overlap);
                    vl = Main.gRegionSlice(new Vertex2Array(vl), vx_tmp).getVertexArray(0);
                }
                if (i == vl_ax.len() - 1)
                {
                    if (slice_right != null)
                    {
                        // Same as the left slice, except that the end is pushed forward by one
                        // width along the tangent at p2.
                        Vertex vx_tmp = new Vertex(slice_right);
                        vx_tmp.p2 = new Point3d(Main.polar(slice_right.p2, slice_right.wTan(slice_right.p2), width));
                        vl = Main.gRegionSlice(new Vertex2Array(vl), vx_tmp.reverse()).getVertexArray(0);
                        Point3dArray isc = vx.intersectWith(vx_tmp, VertexIntFlag.eExtA);
                        // As with the start, only a single intersection point moves the axis end.
                        if (isc.len() == 1) vl_ax.setEndPoint(isc.getPt(0));
                    }
                }
                else if (overlap != 0.0)
                {
                    Point3d p = new Point3d(vx.p2);
                    // The cutting line at the segment end is built with its endpoints in the
                    // opposite order from the start cut, and then receives the same half-overlap
                    // offset.
                    Vertex vx_tmp = new Vertex(Main.polar(p, Main.gVxWrad(vx, p), width), Main.polar(p, Main.gVxWrad(vx, p), -width));
                    vx_tmp.offset(0.5 * overlap);
                    vl = Main.gRegionSlice(new Vertex2Array(vl), vx_tmp).getVertexArray(0);
                }
                if (vl_frame != null)
                {
                    Vertex3Array tp_uni = new Vertex3Array();
                    // The outline is replaced only when the frame intersection succeeds and yields
                    // at least one region; otherwise the untrimmed outline is kept.
                    if (Main.gRegionSect(new Vertex2Array(vl_frame), new Vertex2Array(vl), ref tp_uni) && tp_uni.len() > 0)
                        vl = tp_uni.getVertex2Array(0).getVertexArray(0);
                }
                // Empty outlines are dropped, so the VLL list can hold fewer entries than vl_ax
                // has segments.
                if (vl.len() > 0) vl_line.append(vl);
            }
            erg.set(new object[] { typ, j, "VLL" }, vl_line);
            if (slice_left != null || slice_right != null)
                erg.set(new object[] { typ, j, "AXIS" }, vl_ax);
        }

        /// <summary>
        /// Computes mullion j. It resolves width, gap, depth and splice from a per-mullion DIFFER
        /// entry or from OUT/INT settings, and resolves head and sill slice edges. It breaks axis0
        /// at the splice heights that lie on vl_ax, then thickens, frame-clips and slices each
        /// piece. The results are written under MULLION, j, together with the bar and glazing
        /// entries of the source settings.
        /// </summary>
        public static void cpl_front_calc_mullion(DtaFilePointer obj, ref DataItem erg, int j, Vertex axis0, VertexArray vl_ax, double[] splice_lst,
            Vertex head_slice_left, Vertex head_slice_right, Vertex sill_slice_left, Vertex sill_slice_right)
        {
            if (obj == null || erg == null) return;
            VertexArray vl_fr = new VertexArray();
            // In the frame outline, vertex 2 serves as the head edge and vertex 0 as the sill edge
            // for the STORE slices below.
            erg.get(new object[] { "FRAME", "VL" }, ref vl_fr);
            int n_tr = 0, n_mu = 0;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref n_tr);
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref n_mu);
            // The stored counts are incremented so that n_tr and n_mu become the indices of the
            // last transom and the last mullion. For example, a MULLION INT NBR of 3 gives
            // mullions 0 to 4, where 0 and 4 use the OUT settings.
            n_tr += 1;
            n_mu += 1;
            DataKey llk = new DataKey();
            llk.set(new object[] { "MULLION", "DIFFER", j });
            // When a DIFFER entry exists for j, it overrides width, gap and depth, but splice is
            // still read from OUT or INT.
            bool is_dif = obj.get(llk) != null;
            string key_out_in = (j == 0 || j == n_mu) ? "OUT" : "INT";
            double width = 0.0, splice = 0.0, gap = 0.0, glass = 0.0, depth = 0.0;
            obj.lobjGet(is_dif ? new object[] { "MULLION", "DIFFER", j, "WIDTH" } : new object[] { "MULLION", key_out_in, "WIDTH" }, ref width);
            obj.lobjGet(new object[] { "MULLION", key_out_in, "SPLICE" }, ref splice);
            obj.lobjGet(is_dif ? new object[] { "MULLION", "DIFFER", j, "GAP" } : new object[] { "MULLION", key_out_in, "GAP" }, ref gap);
            // The glass value is the width minus a gap on each side; width 60 with gap 5 gives 50.
            glass = width - 2.0 * gap;
            obj.lobjGet(is_dif ? new object[] { "MULLION", "DIFFER", j, "DEPTH" } : new object[] { "MULLION", key_out_in, "DEPTH" }, ref depth);
            ArrayList sill_not = cpl_front_cell_sill_not(obj);
            bool exist_head_line = false, exist_sill_line = false, to_head = false, to_sill = false;
            double head_dep = 0.0, sill_dep = 0.0, sill_inset = 0.0;
            // The head and sill NBR values are read as booleans that say whether a head or sill
            // line exists at all.
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref exist_head_line);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref exist_sill_line);
            if (exist_head_line)
            {
                string type = "";
                obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref type);
                to_head = type == "STORE";
                llk.set(new object[] { "TRANSOM", "DIFFER", n_tr });
                // The head transom's DIFFER index is n_tr, the top index; the sill uses index 0.
                obj.lobjGet(obj.get(llk) != null ? new object[] { "TRANSOM", "DIFFER", n_tr, "WIDTH" } : new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref head_dep);
            }
            if (exist_sill_line)
            {
                string type = "";
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref type);
                to_sill = type == "STORE";
                llk.set(new object[] { "TRANSOM", "DIFFER", 0 });
                obj.lobjGet(obj.get(llk) != null ? new object[] { "TRANSOM", "DIFFER", 0, "WIDTH" } : new object[] { "TRANSOM", "SILL", "WIDTH" }, ref sill_dep);
                obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref sill_inset);
            }

            Point3dArray vl_splice = new Point3dArray();
            // Each splice height becomes a point at the x of axis0's start, and it is kept only if
            // that point lies on vl_ax.
            foreach (double ds in splice_lst)
            {
                Point3d p1 = new Point3d(axis0.p1.x, ds);
                if (vl_ax.isPoint(p1))
                    vl_splice.append(p1);
            }
            VertexArray vl_line = new VertexArray(axis0);
            Vertex2Array vl_pg = new Vertex2Array(vl_line);
            if (vl_splice.len() > 0)
            {
                // The straight axis0 is broken into pieces at the splice points, and vl_ax is
                // split at the same points, which keeps both aligned.
                vl_pg = Main.gVlBreak(vl_line, vl_splice);
                vl_ax = Main.gVlSplit(vl_ax, vl_splice);
            }
            // An explicit head slice on an outer mullion takes priority. Otherwise, only a STORE
            // head builds a slice from the head edge, offset inward by the head width.
            Vertex head_slice = j == 0 && head_slice_left != null ? head_slice_left : j == n_mu && head_slice_right != null ? head_slice_right :
                exist_head_line && to_head ? cpl_front_mullion_slice_vx(axis0, width, vl_fr.getVertex(2).offset(-1.0 * head_dep)) : null;
            // This chain is checked in order. Explicit sill slices on the outer mullions win.
            // Next, an outer mullion gets no slice when its single neighbouring sill_not index is
            // listed. An inner mullion gets no slice only when both j-1 and j are listed; for
            // example, with j=2 and sill_not {1,2} the result is null, while {2} alone still
            // allows a STORE slice.
            Vertex sill_slice = j == 0 && sill_slice_left != null ? sill_slice_left : j == 0 && sill_not.Contains(0) ? null :
                j == n_mu && sill_slice_right != null ? sill_slice_right : j == n_mu && sill_not.Contains(j - 1) ? null : 
                sill_not.Contains(j) && sill_not.Contains(j - 1) ? null : exist_sill_line && to_sill ? 
                cpl_front_mullion_slice_vx(axis0, width, vl_fr.getVertex(0).offset(-1.0 * sill_dep - 1.0 * sill_inset)).reverse() : null;

            Vertex2Array vl_cov = new Vertex2Array();
            for (int i = 0; i < vl_pg.len(); i++)
            {
                VertexArray vl = vl_pg.getVertexArray(i);

                if (exist_head_line && to_head)
                {
                    // When an outer mullion has an explicit head slice, the top piece's end y is
                    // raised to ROUGH HEIGHT, but only if that value is positive.
                    if (i == vl_pg.len() - 1 && (j == 0 && head_slice_left != null || j == n_mu && head_slice_right != null))
                    {
                        double rough_height = 0.0;
                        if (obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref rough_height) && rough_height > 0.0)
                        {
                            Vertex vx = vl.getVertex(vl.len() - 1); vx.p2.y = rough_height; vl.setVertexAt(vl.len() - 1, vx);
                        }
                    }
                }

                // Each piece after the first starts half a splice later, and each piece before the
                // last ends half a splice earlier, which leaves a gap of one full splice at every
                // break; a splice of 10 opens a gap of 10.
                if (splice != 0.0)
                {
                    if (i != 0)
                    {
                        Vertex vx = vl.getVertex(0); vx.setStartPoint(Main.polar(vx.p1, vx.wTan(vx.p1), 0.5 * splice), false); vl.setVertexAt(0, vx);
                    }
                    if (i != vl_pg.len() - 1)
                    {
                        Vertex vx = vl.getVertex(vl.len() - 1); vx.setEndPoint(Main.polar(vx.p2, vl.getVertex(0).wTan(vx.p2), -0.5 * splice), false); vl.setVertexAt(vl.len() - 1, vx);
                    }
                }
                VertexArray vx_mul = Main.gVlThick(vl, width).getVertexArray(0);
                Vertex3Array tp_uni = new Vertex3Array();
                // The thickened piece is replaced by its intersection with the frame only when
                // gRegionSect reports success.
                if (Main.gRegionSect(new Vertex2Array(vl_fr), new Vertex2Array(vx_mul), ref tp_uni))
                {
                    vx_mul = tp_uni.getVertex2Array(0).getVertexArray(0);
                }
                // The head slice is applied only to pieces that reach it, whereas a sill slice,
                // when set, is applied to every piece.
                if (head_slice != null &&vx_mul.intersectWith(new VertexArray(head_slice), VertexIntFlag.eExtA).len() > 0)
                    vx_mul = Main.gRegionSlice(new Vertex2Array(vx_mul), head_slice).getVertexArray(0);
                if (sill_slice != null)
                    vx_mul = Main.gRegionSlice(new Vertex2Array(vx_mul), sill_slice).getVertexArray(0);
                vl_cov.append(new Vertex2Array(vx_mul));
            }
            // On outer mullions, the axis ends are moved onto the explicit slice edges, and only
            // when exactly one intersection is found.
            if (j == 0)
            {
                if (head_slice_left != null)
                {
                    Point3dArray isc = vl_ax.getVertex(vl_ax.len() - 1).intersectWith(head_slice_left, VertexIntFlag.eExtA);
                    if (isc.len() == 1) vl_ax.setEndPoint(isc.getPt(0));
                }
                if (sill_slice_left != null)
                {
                    Point3dArray isc = vl_ax.getVertex(0).intersectWith(sill_slice_left, VertexIntFlag.eExtA);
                    if (isc.len() == 1) vl_ax.setStartPoint(isc.getPt(0));
                }
            }
            else if (j == n_mu)
            {
                if (head_slice_right != null)
                {
                    Point3dArray isc = vl_ax.getVertex(vl_ax.len() - 1).intersectWith(head_slice_right, VertexIntFlag.eExtA);
                    if (isc.len() == 1) vl_ax.setEndPoint(isc.getPt(0));
                }
                if (sill_slice_right != null)
                {
                    Point3dArray isc = vl_ax.getVertex(0).intersectWith(sill_slice_right, VertexIntFlag.eExtA);
                    if (isc.len() == 1) vl_ax.setStartPoint(isc.getPt(0));
                }
            }

            // AXIS holds the split axis and AXIS0 the original straight axis;
            // cpl_front_mullion_head_korr reads both back from here.
            erg.set(new object[] { "MULLION", j, "AXIS" }, vl_ax);
            erg.set(new object[] { "MULLION", j, "AXIS0" }, axis0);
            erg.set(new object[] { "MULLION", j, "VLL" }, vl_cov);
            erg.set(new object[] { "MULLION", j, "WIDTH" }, width);
            erg.set(new object[] { "MULLION", j, "DEPTH" }, depth);
            erg.set(new object[] { "MULLION", j, "SPLICE" }, vl_splice);
            erg.set(new object[] { "MULLION", j, "GLASS" }, glass);
            // The bar and glazing data come from the same DIFFER or OUT/INT entry that supplied
            // the width.
            DataItem obj_glazing_bar = obj.get(is_dif ? new object[] { "MULLION", "DIFFER", j } : new object[] { "MULLION", key_out_in });
            if (obj_glazing_bar != null)
            {
                erg.set(new object[] { "MULLION", j, "BAR", "OBJ" }, obj_glazing_bar.get(new string[] { "BAR", "OBJ" }));
                erg.set(new object[] { "MULLION", j, "BAR", "PARM" }, obj_glazing_bar.get(new string[] { "BAR", "PARM" }));
                erg.set(new object[] { "MULLION", j, "GLAZING", "OBJ" }, obj_glazing_bar.get(new string[] { "GLAZING", "OBJ" }));
                erg.set(new object[] { "MULLION", j, "GLAZING", "PARM" }, obj_glazing_bar.get(new string[] { "GLAZING", "PARM" }));
            }
        }

        /// <summary>
        /// Merges hor neighbouring transom entries, starting at column left, into one. The first
        /// stored entry has its last axis vertex stretched to each neighbour's end. Boundary points
        /// are collected through cpl_front_calc_transom_pl, and a four-sided outline is rebuilt
        /// from the extreme points. The merged neighbours have their VLL and AXIS cleared.
        /// </summary>
        public static void cpl_front_calc_transom_union(ref DataItem erg, string typ, int i, int left, int hor)
        {
            if (erg == null) return;
            // With typ "HEAD" and left 2, the path is {"HEAD", 2}; for a generic transom it is
            // {"TRANSOM", 2, i}. Index 1 of the path is the column that the search below changes.
            object[] path = typ == "SILL" || typ == "HEAD" ? new object[] { typ, left } : new object[] { "TRANSOM", left, i };
            VertexArray vl_first = new VertexArray();
            VertexArray vl_axis = new VertexArray();
            Vertex2Array vl_line = new Vertex2Array();
            if (!erg.get(CplArray.Append<object>(path, "AXIS"), ref vl_first))
            {
                bool replace_left = false;
                // When column left has no axis, the search moves leftwards; if a column is found,
                // path[1] stays on it, so the merged result is written there.
                for (int ii = left - 1; ii >= 0; ii--)
                {
                    path[1] = ii;
                    if (erg.get(CplArray.Append<object>(path, "AXIS"), ref vl_first))
                    { replace_left = true; break; }
                }
                if (!replace_left) { vl_first = null; path[1] = left; }
            }
            // This VLL is read from whichever column path now points to.
            if (erg.get(CplArray.Append<object>(path, "VLL"), ref vl_line) && vl_line.len() > 0)
                vl_axis = vl_line.getVertexArray(0);
            Point3dArray vl_star = new Point3dArray(), vl_end = new Point3dArray();
            for (int ii = 1; ii < hor; ii++)
            {
                object[] path_cur = typ == "SILL" || typ == "HEAD" ? new object[] { typ, left + ii } : new object[] { "TRANSOM", left + ii, i };
                VertexArray vl_cur = new VertexArray();
                VertexArray vl_curLine = new VertexArray();
                Vertex2Array vl_cureLine = new Vertex2Array();
                if (erg.get(CplArray.Append<object>(path_cur, "AXIS"), ref vl_cur))
                {
                    // When no base was found, the first neighbour with an axis becomes the base.
                    if (vl_first == null) vl_first = new VertexArray(vl_cur);
                    if (erg.get(CplArray.Append<object>(path_cur, "VLL"), ref vl_cureLine) && vl_cureLine.len() > 0)
                        vl_curLine = vl_cureLine.getVertexArray(0);
                    if (vl_first != null)
                    {
                        Vertex vx = vl_first.getVertex(vl_first.len() - 1);
                        vx.setEndPoint(vl_cur.getVertex(vl_cur.len() - 1).p2, false);
                        vl_first.setVertexAt(vl_first.len() - 1, vx);
                    }

                    cpl_front_calc_transom_pl(vl_curLine.pts(), vl_cur, ref vl_star, ref vl_end);

                    // Writing null removes the merged neighbour's results, so only the base column
                    // keeps them.
                    erg.set(CplArray.Append<object>(path_cur, "VLL"), null);
                    erg.set(CplArray.Append<object>(path_cur, "AXIS"), null);
                }
            }
            if (vl_first != null)
            {
                cpl_front_calc_transom_pl(vl_axis.pts(), vl_first, ref vl_star, ref vl_end);

                Vertex vx_first = vl_first.getVertex(0);
                // Both point lists are sorted against the base's first vertex, so index 0 and the
                // last index are the two extremes.
                vl_star = Main.gPlSortVx(vl_star, vx_first);
                vl_end = Main.gPlSortVx(vl_end, vx_first);
                double s_bulg = 0.0, e_bulg = 0.0;
                // Only a bulge larger than 0.001 in magnitude counts as an arc; in that case,
                // bulges for the closing start and end edges are computed around the base arc's
                // centre.
                if (Math.Abs(vx_first.bulg) > 0.001)
                {
                    Point3d cen = vx_first.center();
                    s_bulg = Main.gArcmpBulg(cen, vl_star.getPt(vl_star.len() - 1), vl_star.getPt(0));
                    e_bulg = Main.gArcmpBulg(cen, vl_end.getPt(vl_end.len() - 1), vl_end.getPt(0));
                }
                vl_axis = new VertexArray();
                // The closed outline runs start[0] to end[0], then to the last end point with the
                // negated end bulge, then to the last start point, and back to start[0] with the
                // start bulge.
                vl_axis.append(new Vertex(vl_star.getPt(0), vl_end.getPt(0)));
                vl_axis.append(vl_end.getPt(vl_end.len() - 1), -e_bulg);
                vl_axis.append(vl_star.getPt(vl_star.len() - 1));
                vl_axis.append(vl_star.getPt(0), s_bulg);

                erg.set(CplArray.Append<object>(path, "VLL"), new Vertex2Array(vl_axis));
                erg.set(CplArray.Append<object>(path, "AXIS"), vl_first);
            }
        }

        /// <summary>
        /// Extends chosen mullions up to the head edge. It returns early when no head line exists,
        /// when head_not is empty, or when the head is not STORE and has a nonzero inset. It scans
        /// the FIELD cells of obj that reach the head transom row and selects the mullion indices
        /// at their left and right edges. For each selected mullion, it rebuilds the stored axes
        /// and unites the touching pieces with a vertical strip.
        /// </summary>
        public static void cpl_front_mullion_head_korr(DtaFilePointer obj, ref DataItem erg)
        {
            if (obj == null || erg == null) return;
            bool exist_head_line = false;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref exist_head_line);
            if (!exist_head_line) return;
            bool to_head = false;
            double head_insert = 0.0;
            string type = "";
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref type);
            to_head = type == "STORE";
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref head_insert);
            if (!to_head && head_insert != 0.0) return;
            ArrayList head_not = cpl_front_cell_head_not(obj);
            if (head_not.Count == 0) return;
            int n_head = 0, n_mull = 0;
            obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref n_head);
            DataKey llk = new DataKey();
            llk.set("MULLION");
            DataItem dia_mull = erg.get(llk);
            object[] keys_mull = new object[0];
            if (dia_mull != null && dia_mull.isDir()) dia_mull.getKeyList(ref keys_mull);
            // n_mull becomes the highest integer key stored under MULLION in erg, which is the
            // last mullion index.
            foreach (object key in keys_mull) if (key.GetType() == typeof(int) && n_mull < (int)key) n_mull = (int)key;
            ArrayList cell_list = new ArrayList();
            llk.set("FIELD");
            DataItem dia_field = obj.get(llk);
            object[] keys_field = new object[0];
            if (dia_field != null && dia_field.isDir()) dia_field.getKeyList(ref keys_field);
            for (int ii = 0; ii < keys_field.Length; ii++)
            {
                if (keys_field[ii].GetType() != typeof(int)) continue;
                int pos_left = (int)keys_field[ii];
                llk.set(pos_left);
                DataItem dia_left = dia_field.get(llk);
                if (dia_left == null || !dia_left.isDir()) continue;
                object[] keys_pos_left = new object[0];
                dia_left.getKeyList(ref keys_pos_left);
                for (int jj = 0; jj < keys_pos_left.Length; jj++)
                {
                    if (keys_pos_left[jj].GetType() != typeof(int)) continue;
                    int pos_head = (int)keys_pos_left[jj];
                    llk.set(pos_head);
                    DataItem dia_cell = dia_left.get(llk);
                    if (dia_cell == null || !dia_cell.isDir()) continue;
                    bool is_head_cell = false;
                    dia_cell.get("IS_HEAD", ref is_head_cell);
                    if (is_head_cell) continue;
                    // A cell whose bottom row, pos_head plus VER minus one, is less than n_head is
                    // skipped. With n_head 2 and pos_head 1, VER 2 gives bottom row 2, which is
                    // kept, while VER 1 gives row 1, which is skipped.
                    int ver_a = 0; dia_cell.get("VER", ref ver_a); //integer
                    int pos_bottom = pos_head + ver_a - 1;
                    if (n_head > pos_bottom) continue;
                    int hor_a = 0; dia_cell.get("HOR", ref hor_a); //integer
                    // The right edge is capped at n_mull, so a cell whose HOR reaches past the
                    // last mullion maps onto it.
                    int pos_right = Math.Min(pos_left + hor_a, n_mull);
                    // The left mullion is chosen when it is the frame edge or when head_not lists
                    // pos_left-1; the right mullion is chosen when it is n_mull or when head_not
                    // lists pos_right.
                    if (pos_left == 0 || head_not.Contains(pos_left - 1))
                        Cpl_Net.Main.appendUniq(ref cell_list, pos_left);
                    if (pos_right == n_mull || head_not.Contains(pos_right))
                        Cpl_Net.Main.appendUniq(ref cell_list, pos_right);
                }
            }
            if (cell_list.Count == 0) return;
            VertexArray vl_fr = new VertexArray();
            erg.get(new object[] { "FRAME", "VL" }, ref vl_fr);
            Vertex vl_head = vl_fr.getVertex(2);
            double head_dep = 0.0;
            // The head width comes from TRANSOM DIFFER at n_head+1 when that entry exists, and
            // otherwise from HEAD WIDTH.
            llk.set(new object[] { "TRANSOM", "DIFFER", n_head + 1 });
            if (obj.get(llk)!=null)
                obj.lobjGet(new object[] { "TRANSOM", "DIFFER", n_head + 1, "WIDTH" }, ref head_dep);
            else obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref head_dep);

            // Sorting makes the mullions get processed in ascending index order.
            cell_list.Sort();
            foreach (int jj in cell_list)
            {
                VertexArray vl_mu_ver = new VertexArray();
                Vertex vl_mu_ay0 = new Vertex();
                Vertex2Array vl_line = new Vertex2Array();
                double width = 0.0;
                erg.get(new object[] { "MULLION", jj, "AXIS" }, ref vl_mu_ver);
                erg.get(new object[] { "MULLION", jj, "AXIS0" }, ref vl_mu_ay0);
                erg.get(new object[] { "MULLION", jj, "VLL" }, ref vl_line);
                erg.get(new object[] { "MULLION", jj, "WIDTH" }, ref width);

                Point3d tp_isc = new Point3d();
                // The new top is the head edge's intersection with AXIS0 nearest that axis's end;
                // when there is no such intersection, the end itself is kept.
                if (!vl_head.intNear(vl_mu_ay0, vl_mu_ay0.p2, ref tp_isc))
                    tp_isc = vl_mu_ay0.p2;

                // Both the last segment of the split axis and AXIS0 are ended at the same point.
                Vertex vl_mu = vl_mu_ver.getVertex(vl_mu_ver.len() - 1);
                vl_mu.setEndPoint(tp_isc, false);
                vl_mu_ver.setVertexAt(vl_mu_ver.len() - 1, vl_mu);

                vl_mu_ay0.setEndPoint(tp_isc, false);
                // The strip runs from y 0 at the mullion's x up to half the head width above the
                // new top. A top at y 2400 with head_dep 80 gives a strip from y 0 to 2440.
                Point3d tp1 = tp_isc.move(new Vector3d(0.0, -tp_isc.y));
                Point3d tp2 = tp_isc.move(new Vector3d(0.0, 0.5 * head_dep));
                VertexArray vl_head_mull = Main.gVlThick(new VertexArray(new Vertex(tp1, tp2)), width).getVertexArray(0);

                Vertex3Array unit3 = new Vertex3Array();
                if (Main.gRegionSect(new Vertex2Array(vl_fr), new Vertex2Array(vl_head_mull), ref unit3))
                    vl_head_mull = unit3.getVertex2Array(0).getVertexArray(0);

                // Each stored piece that the frame-clipped strip intersects is replaced by its
                // union with the strip; pieces that do not touch it stay as they are.
                for (int ii = 0; ii < vl_line.len(); ii++)
                {
                    VertexArray vl = vl_line.getVertexArray(ii);
                    if (vl_head_mull.intersectWith(vl, VertexIntFlag.eExtA).len() > 0)
                    {
                        VertexArray vl_unit = new VertexArray();
                        if (Main.gRegionUnion(new Vertex2Array(vl_head_mull), new Vertex2Array(vl), ref unit3))
                            vl_unit = unit3.getVertex2Array(0).getVertexArray(0);
                        vl_line.setVertexArrayAt(ii, vl_unit);
                    }
                }
                // The updated pieces and axes replace the earlier entries for this mullion.
                erg.set(new object[] { "MULLION", jj, "VLL" }, vl_line);
                erg.set(new object[] { "MULLION", jj, "AXIS" }, vl_mu_ver);
                erg.set(new object[] { "MULLION", jj, "AXIS0" }, vl_mu_ay0);
            }
        }
    }
}
