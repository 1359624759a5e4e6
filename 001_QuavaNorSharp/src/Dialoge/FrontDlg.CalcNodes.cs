/*
 * Computes, for a front held in a DataItem tree, the dimension layout per side, the frame outline
 * derived from the outer outline, and the joint nodes where receptors, sills, heads, transoms and
 * mullions meet. cpl_front_dim_sort groups enabled dimension types by side and priority and calls
 * cpl_front_calc_outl and then cpl_front_calc_frame to decide whether one priority slot is
 * dropped. front_calc_nodes reads axis polylines from the shared *FRONT_CALC* configuration item,
 * clears *FRONT_NODES*, finds intersections and continuous vertices, and passes each node's point,
 * tag path and profile paths to cpl_front_calc_nodes_write. For mitre cuts it may trim the merged
 * head and the end mullion axes and write them back into that item before testing mullion–head
 * intersections. It then rebuilds the ATTACH lists in the front and copies them to the caller's
 * item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;
using System.Windows;
using System.Windows.Controls;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Builds a DataItem keyed first by side ("RIGHT", "LEFT", "TOP", "BOT") and then by an
        /// integer priority. Each entry is a string array of the dimension types that are enabled
        /// on that side and share that priority. Sides with no enabled type get no key, so an empty
        /// result means nothing is to be dimensioned.
        /// </summary>
        public static DataItem cpl_front_dim_sort(DtaFilePointer obj)
        {
            // Result tree, filled as side → priority → string[] of type names.
            DataItem lobjTmp = new DataItem();
            // Remember list order.
            CplMap<string, int> mapOrder = new CplMap<string, int>();
            // The DLO level setting decides whether WIDTH and DLO get separate priority slots. The
            // value stays 0 when the key is absent, which selects the shared layout.
            int lintVal = 0;
            obj.lobjGet(new object[] { "SETTING", "DIM", "DLO", "LEVEL" }, ref lintVal);
            if (lintVal == 1)
            {
                // Level 1 layout: WIDTH and DLO are separate slots 0 and 1, AXIS and AXRO share
                // slot 2, FRAME is 3 and RO is 4.
                mapOrder.Add("WIDTH", 0);
                mapOrder.Add("DLO", 1);
                mapOrder.Add("AXIS", 2);
                mapOrder.Add("AXRO", 2);
                mapOrder.Add("FRAME", 3);
                mapOrder.Add("RO", 4);
            }
            else
            {
                // Any other level: WIDTH and DLO share slot 0, so every later slot shifts down by
                // one and RO ends at 3.
                mapOrder.Add("WIDTH", 0);
                mapOrder.Add("DLO", 0);
                mapOrder.Add("AXIS", 1);
                mapOrder.Add("AXRO", 1);
                mapOrder.Add("FRAME", 2);
                mapOrder.Add("RO", 3);
            }
            // Types that share a slot are prepended in this order, so the later one ends up first.
            // With AXIS and AXRO both on for side TOP, slot 2 (level 1) becomes ["AXRO", "AXIS"].
            // Under the shared layout, WIDTH then DLO in slot 0 becomes ["DLO", "WIDTH"].
            foreach (string type in new string[] { "AXIS", "WIDTH", "DLO", "RO", "FRAME", "AXRO" })
            {
                bool lblnMake = false;
                // A type is only considered when its MAKE flag is true. A missing flag leaves
                // false, and the type is skipped on every side.
                obj.lobjGet(new object[] { "SETTING", "DIM", type, "MAKE" }, ref lblnMake);
                if (lblnMake)
                {
                    int prio = mapOrder[type];
                    foreach (string side in new string[] { "RIGHT", "LEFT", "TOP", "BOT" })
                    {
                        bool lblnOn = false;
                        // Each side has its own switch under the type, so a type can be
                        // dimensioned on some sides only.
                        obj.lobjGet(new object[] { "SETTING", "DIM", type, "SIDE", side }, ref lblnOn);
                        if (lblnOn)
                        {
                            // Starts from an empty array so that the first type in a slot is still
                            // stored. If the slot already exists, get overwrites the array with
                            // the stored list and the new type is inserted at index 0.
                            string[] lstrDims = new string[0];
                            lobjTmp.get(new object[] { side, prio }, ref lstrDims);
                            lstrDims = CplArray.InsertAt(lstrDims, 0, type);
                            lobjTmp.set(new object[] { side, prio }, lstrDims);
                        }
                    }
                }
            }
            // The top-level keys are exactly the sides that received at least one type.
            object[] lastrSide = new object[0];
            lobjTmp.getKeyList(ref lastrSide);
            // Returning here avoids computing the outline and frame when no side is dimensioned.
            if (lastrSide.Length == 0) return lobjTmp;

            VertexArray loutl, lframe;
            // The outline and the frame derived from it are computed once and shared by all sides
            // in the loop below.
            loutl = cpl_front_calc_outl(obj, false);
            lframe = cpl_front_calc_frame(obj, loutl);
            foreach (object side in lastrSide)
            {
                // Each side's slots are sorted and then may lose slot 3. The changed item is
                // stored back under the same side.
                DataItem ldWith = lobjTmp.get(side);
                ldWith.sort();
                // Alias handling of width and DLO.
                if (ldWith.get(2) != null && ldWith.get(3) != null)
                {
                    // Only when both slot 2 and slot 3 exist on this side, the side name is mapped
                    // to an edge index in the order BOT=0, RIGHT=1, TOP=2, LEFT=3, matching the
                    // offsets in cpl_front_calc_frame. That edge is read from both the outline and
                    // the frame.
                    int lintFrame = CplArray.IndexOf(new string[] { "BOT", "RIGHT", "TOP", "LEFT" }, (string)side);
                    Vertex lvtxOutl = loutl.getVertex(lintFrame);
                    Vertex lvtxFrame = lframe.getVertex(lintFrame);
                    // Compares both end points coordinate by coordinate and the bulge exactly,
                    // with no tolerance. A difference as small as rounding keeps slot 3.
                    if (lvtxFrame.p1.x == lvtxOutl.p1.x && lvtxFrame.p1.y == lvtxOutl.p1.y && lvtxFrame.p1.z == lvtxOutl.p1.z && lvtxFrame.p2.x == lvtxOutl.p2.x && lvtxFrame.p2.y == lvtxOutl.p2.y && lvtxFrame.p2.z == lvtxOutl.p2.z && lvtxFrame.bulg == lvtxOutl.bulg)
                    {
                        // Setting slot 3 to null removes it from the side's list when the frame
                        // edge coincides with the outline edge.
                        ldWith.set(3, null);
                    }
                }
                // Writes the sorted and possibly reduced slots back to the side key.
                lobjTmp.set(side, ldWith);
            }
            return lobjTmp;
        }

        // Rahmenaußenkanten.
        public static VertexArray cpl_front_calc_frame(DtaFilePointer obj, VertexArray outl)
        {
            // A null pointer yields an empty array and leaves outl unused.
            if (obj == null) return new VertexArray();
            double ldblVal1 = 0, ldblVal2 = 0, ldblVal3 = 0, ldblVal4 = 0;
            // Per-side gap values default to 0 when absent.
            obj.lobjGet(new object[] { "GAP", "HEAD" }, ref ldblVal1);
            obj.lobjGet(new object[] { "GAP", "SILL" }, ref ldblVal2);
            obj.lobjGet(new object[] { "GAP", "LEFT" }, ref ldblVal3);
            obj.lobjGet(new object[] { "GAP", "RIGHT" }, ref ldblVal4);
            bool lblnHeadNbr = false, lblnSillNbr = false, lblnLeftNbr = false, lblnRightNbr = false;
            double ldblHeadDed = 0, ldblSillDed = 0, ldblLeftDed = 0, ldblRightDed = 0;
            // A side's receptor deduction is only read when that side's receptor NBR flag is set.
            // Otherwise it stays 0 and only the gap counts.
            obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref lblnHeadNbr);
            obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref lblnSillNbr);
            obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref lblnLeftNbr);
            obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref lblnRightNbr);
            if (lblnHeadNbr) obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref ldblHeadDed);
            if (lblnSillNbr) obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref ldblSillDed);
            if (lblnLeftNbr) obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref ldblLeftDed);
            if (lblnRightNbr) obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref ldblRightDed);
            // The input outline is passed to the VertexArray constructor, and offset is applied to
            // the new array, not to outl.
            VertexArray lobjTmp = new VertexArray(outl);
            // Edge offsets are given in the order sill, right, head, left, each as the negated sum
            // of gap and deduction. Example: sill gap 10 with a sill receptor deduction 5 gives
            // -15 for edge 0. A right gap of 8 with no right receptor gives -8 for edge 1.
            lobjTmp.offset(new double[] { -(ldblVal2 + ldblSillDed), -(ldblVal4 + ldblRightDed), -(ldblVal1 + ldblHeadDed), -(ldblVal3 + ldblLeftDed) });
            return lobjTmp;
        }

        public static void front_calc_nodes(ref DataItem _obj)
        {
            // If the pointer cannot be opened, the method returns without touching *FRONT_NODES*
            // or the ATTACH entries.
            DtaFilePointer obj = DtaFilePointer.lobjOpen(_obj);
            if (obj == null) return;
            // Engineering calculation data.
            DataItem calc = Cpl_Net.Main.cfgGet("*FRONT_CALC*");
            // Without a directory-shaped calculation item there are no axes to intersect, so
            // nothing is written.
            if (calc == null || calc.isDir() == false) return;
            // Point-equality tolerance for every vertex and intersection comparison below. It
            // defaults to 1e-05 unless the configuration holds _RNDL.
            double ldblRndl = 1e-05;
            Cpl_Net.Main.cfgGet("_RNDL", ref ldblRndl);
            int lintMULN1 = 0;
            // lintMULN1 is the internal mullion count plus one. Mullion keys 0 and lintMULN1
            // select the OUT profile paths, and the keys in between select INT. Example: 3
            // internal mullions give 4, so mullions 1–3 are INT and 0 and 4 are OUT.
            obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref lintMULN1);
            lintMULN1 += 1;

            bool lblnHeadNbr = false, lblnSillNbr = false;
            // These TRANSOM NBR flags only gate the I_JOIN passes for sill and head near the end.
            // They are separate from the RECEPTOR NBR flags read below.
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref lblnHeadNbr);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref lblnSillNbr);
            string lstrHeadStyle = "", lstrSillStyle = "";
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref lstrHeadStyle);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref lstrSillStyle);
            // STORE style switches the sill and head passes from per-item processing to one merged
            // axis with the fixed tag index 0.
            bool lblnStoreHead = lstrHeadStyle == "STORE", lblnStoreSill = lstrSillStyle == "STORE";
            // Previous node results are cleared before any write, so nodes that no longer exist do
            // not remain.
            Cpl_Net.Main.cfgSet("*FRONT_NODES*", null);
            object[] larrMull = new object[0], larrSill = new object[0], larrHead = new object[0];
            object[] larrDiffMull = new object[0], larrDiffSill = new object[0];
            // Keys of the mullion, sill and head axes present in the calculation item. The sill
            // and head passes and the mullion loops iterate these lists.
            calc.getKeyList(ref larrMull, "MULLION");
            calc.getKeyList(ref larrSill, "SILL");
            calc.getKeyList(ref larrHead, "HEAD");
            // Keys of mullions and transoms that carry their own DIFFER profile entries. Both the
            // profile-path choice and the attachment collection test membership in these lists.
            obj.dir(new object[] { "MULLION", "DIFFER" }, ref larrDiffMull);
            obj.dir(new object[] { "TRANSOM", "DIFFER" }, ref larrDiffSill);

            bool lblnRecHead = false, lblnRecSill = false, lblnRecLeft = false, lblnRecRight = false;
            obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref lblnRecHead);
            obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref lblnRecSill);
            obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref lblnRecLeft);
            obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref lblnRecRight);
            VertexArray larrHeadRoot = new VertexArray(), larrSillRoot = new VertexArray(), larrLeftRoot = new VertexArray(), larrRightRoot = new VertexArray();
            // A receptor side counts only if its NBR flag is set and the calculation item actually
            // returns an AXIS for it. calc.get's return value overwrites the flag.
            if (lblnRecHead) lblnRecHead = calc.get(new object[] { "RECEPTOR", "HEAD", "AXIS" }, ref larrHeadRoot);
            if (lblnRecSill) lblnRecSill = calc.get(new object[] { "RECEPTOR", "SILL", "AXIS" }, ref larrSillRoot);
            if (lblnRecLeft) lblnRecLeft = calc.get(new object[] { "RECEPTOR", "LEFT", "AXIS" }, ref larrLeftRoot);
            if (lblnRecRight) lblnRecRight = calc.get(new object[] { "RECEPTOR", "RIGHT", "AXIS" }, ref larrRightRoot);

            // L_JOINS.
            Point3dArray larrInt = null;
            if (lblnRecLeft && lblnRecHead)
            {
                // Corner nodes between adjacent receptors. Only the first intersection point is
                // used, and the node records the bar and glazing paths of both receptors with the
                // "Z" label.
                larrInt = larrLeftRoot.intersectWith(larrHeadRoot, VertexIntFlag.e_ONSEG1_ONSEG2);
                if (larrInt.len() > 0) cpl_front_calc_nodes_write(larrInt.getPt(0), new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR LEFT 0", "RECEPTOR HEAD 0" }, "Z", obj, new string[] { "RECEPTOR", "LEFT", "BAR" }, new string[] { "RECEPTOR", "LEFT", "GLAZING" }, new string[] { "RECEPTOR", "HEAD", "BAR" }, new string[] { "RECEPTOR", "HEAD", "GLAZING" }
                );
            }
            if (lblnRecLeft && lblnRecSill)
            {
                larrInt = larrLeftRoot.intersectWith(larrSillRoot, VertexIntFlag.e_ONSEG1_ONSEG2);
                if (larrInt.len() > 0) cpl_front_calc_nodes_write(larrInt.getPt(0), new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR LEFT 0", "RECEPTOR SILL 0" }, "Z", obj, new string[] { "RECEPTOR", "LEFT", "BAR" }, new string[] { "RECEPTOR", "LEFT", "GLAZING" }, new string[] { "RECEPTOR", "SILL", "BAR" }, new string[] { "RECEPTOR", "SILL", "GLAZING" }
                );
            }
            if (lblnRecRight && lblnRecHead)
            {
                larrInt = larrRightRoot.intersectWith(larrHeadRoot, VertexIntFlag.e_ONSEG1_ONSEG2);
                if (larrInt.len() > 0) cpl_front_calc_nodes_write(larrInt.getPt(0), new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR RIGHT 0", "RECEPTOR HEAD 0" }, "Z", obj, new string[] { "RECEPTOR", "RIGHT", "BAR" }, new string[] { "RECEPTOR", "RIGHT", "GLAZING" }, new string[] { "RECEPTOR", "HEAD", "BAR" }, new string[] { "RECEPTOR", "HEAD", "GLAZING" }
                );
            }
            if (lblnRecRight && lblnRecSill)
            {
                larrInt = larrRightRoot.intersectWith(larrSillRoot, VertexIntFlag.e_ONSEG1_ONSEG2);
                if (larrInt.len() > 0) cpl_front_calc_nodes_write(larrInt.getPt(0), new string[] { "*FRONT_NODES*", "L_JOIN", "RECEPTOR RIGHT 0", "RECEPTOR SILL 0" }, "Z", obj, new string[] { "RECEPTOR", "RIGHT", "BAR" }, new string[] { "RECEPTOR", "RIGHT", "GLAZING" }, new string[] { "RECEPTOR", "SILL", "BAR" }, new string[] { "RECEPTOR", "SILL", "GLAZING" }
                );
            }

            // T_JOINS : Sill.
            if (lblnStoreSill)
            {
                // SILL is a STORE. Merge all SILLs into a single array.
                VertexArray lobjSillRoot = new VertexArray(), larrOneSill = new VertexArray();
                // All sill axes are appended into one polyline. IS_TRANSOM defaults to 1, so a
                // sill is skipped only when the key exists and equals 0.
                foreach (object ln in larrSill)
                {
                    int lintTransBool = 1;
                    if (calc.get(new object[] { "SILL", ln, "IS_TRANSOM" }, ref lintTransBool) && lintTransBool == 0)
                    {
                        // Not a transoms.
                        continue;
                    }
                    // Empty axes are not appended, so a sill without geometry leaves no gap
                    // segment.
                    if (calc.get(new object[] { "SILL", ln, "AXIS" }, ref larrOneSill) && larrOneSill.len() > 0)
                    {
                        lobjSillRoot.append(larrOneSill);
                    }
                }
                // With a merged sill every node uses index 0 in its tag, whichever sill the
                // mullion actually meets.
                string lstrSillTag = "SILL 0";
                foreach (object ln2 in larrMull)
                {
                    // Each MULLION.
                    VertexArray larrOneMull = new VertexArray();
                    calc.get(new object[] { "MULLION", ln2, "AXIS" }, ref larrOneMull);
                    // Only the first intersection between the merged sill and each mullion axis is
                    // used.
                    Point3dArray larrInt2 = lobjSillRoot.intersectWith(larrOneMull, VertexIntFlag.e_ONSEG1_ONSEG2);
                    if (larrInt2.len() != 0)
                    {
                        // There are intersect points. MULLION intersects with this sill.
                        Point3d lobjInt = larrInt2.getPt(0);
                        string lstrMullTag = "MULLION " + ln2.ToString();
                        // The node kind depends on whether the hit lies on one of the points
                        // returned by pts(true, 0.5), compared within the tolerance.
                        if (lobjSillRoot.pts(true, 0.5).indexOf(lobjInt, ldblRndl) != -1)
                        {
                            // If that point is also the mullion's first start point, an L_JOIN
                            // with label "G" is written, sill tag first. Otherwise it becomes a
                            // T_JOIN with the mullion tag first and the flag true.
                            if (lobjInt.Equals(larrOneMull.getVertex(0).p1, ldblRndl))
                            {
                                // This is G type.
                                cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "L_JOIN", lstrSillTag, lstrMullTag }, "G", obj, "SILL", ln2, larrDiffMull, false);
                            }
                            else
                            {
                                cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "T_JOIN", lstrMullTag, lstrSillTag }, "Z", obj, "SILL", ln2, larrDiffMull, true);
                            }
                        }
                        else
                        {
                            // A hit that is not one of those points gives a T_JOIN with the sill
                            // tag first and the flag false.
                            cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "T_JOIN", lstrSillTag, lstrMullTag }, "Z", obj, "SILL", ln2, larrDiffMull, false);
                        }
                    }
                }
            }
            // _OR_ T_JOINS : Sill.
            else
            {
                // Without STORE each sill is intersected on its own, and its own key appears in
                // the tag.
                foreach (object ln3 in larrSill)
                {
                    // Each SILL.
                    int lintTransBool = 1;
                    if (calc.get(new object[] { "SILL", ln3, "IS_TRANSOM" }, ref lintTransBool) && lintTransBool == 0)
                    {
                        // Not a transoms.
                        continue;
                    }
                    VertexArray lobjSillRoot = new VertexArray();
                    // calc.get leaves lobjSillRoot empty when the axis is missing. An empty axis
                    // then produces no intersection, so no node is written for this sill.
                    calc.get(new object[] { "SILL", ln3, "AXIS" }, ref lobjSillRoot);
                    string lstrSillTag = "SILL " + ln3.ToString();
                    foreach (object ln2 in larrMull)
                    {
                        // Each MULLION.
                        VertexArray larrOneMull = new VertexArray();
                        calc.get(new object[] { "MULLION", ln2, "AXIS" }, ref larrOneMull);
                        Point3dArray larrInt2 = larrOneMull.intersectWith(lobjSillRoot, VertexIntFlag.e_ONSEG1_ONSEG2);
                        if (larrInt2.len() != 0)
                        {
                            // There are intersect points. MULLION intersects with this sill.
                            Point3d lobjInt = larrInt2.getPt(0);
                            string lstrMullTag = "MULLION " + ln2.ToString();
                            // Both conditions must hold for the "G" L_JOIN. Every other hit,
                            // whether or not it is one of the returned points, becomes a
                            // mullion-first T_JOIN with the flag true, unlike the STORE branch.
                            if (lobjInt.Equals(larrOneMull.getVertex(0).p1, ldblRndl) && lobjSillRoot.pts(true, 0.5).indexOf(lobjInt, ldblRndl) != -1)
                            {
                                // This is G type.
                                cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "L_JOIN", lstrSillTag, lstrMullTag }, "G", obj, "SILL", ln2, larrDiffMull, false);
                            }
                            else
                            {
                                cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "T_JOIN", lstrMullTag, lstrSillTag }, "Z", obj, "SILL", ln2, larrDiffMull, true);
                            }
                        }
                    }
                }
            }

            // T_JOINS : Head.
            if (lblnStoreHead)
            {
                // HEAD is a STORE. Merge all HEADs into a single array.
                VertexArray lobjHeadRoot = new VertexArray(), larrOneHead = new VertexArray();
                // lPrimHeadSide ends as the key of the last head whose axis was appended. The
                // trimmed merged axis is later stored under that key.
                object lPrimHeadSide = null;
                foreach (object ln in larrHead)
                {
                    int lintTransBool = 1;
                    if (calc.get(new object[] { "HEAD", ln, "IS_TRANSOM" }, ref lintTransBool) && lintTransBool == 0)
                    {
                        // Not a transoms.
                        continue;
                    }
                    if (calc.get(new object[] { "HEAD", ln, "AXIS" }, ref larrOneHead) && larrOneHead.len() > 0)
                    {
                        lobjHeadRoot.append(larrOneHead);
                        lPrimHeadSide = ln;
                    }
                }
                // Mitre trimming needs at least one head with geometry.
                if (lPrimHeadSide != null && lobjHeadRoot.len() > 0)
                {
                    // LEFT MITRECUT handling.
                    bool lblnHeadMitreLeft = false;
                    // Left mitre: the merged head start and mullion 0 are both moved to a common
                    // cut point.
                    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, ref lblnHeadMitreLeft);
                    if (lblnHeadMitreLeft)
                    {
                        VertexArray larrMull0 = new VertexArray();
                        // The cut is only made when mullion 0 has an axis.
                        if (calc.get(new object[] { "MULLION", 0, "AXIS" }, ref larrMull0) && larrMull0.len() > 0)
                        {
                            Point3d lobjHeadCut = new Point3d();
                            // The cut point is chosen in three steps. The first intersection is
                            // used if there is one. If not, intNear between the head's first
                            // vertex and the mullion's last vertex, near the head start, is tried.
                            // If that also fails, the head's current start point is used.
                            larrInt = lobjHeadRoot.intersectWith(larrMull0, VertexIntFlag.e_ONSEG1_ONSEG2);
                            if (larrInt.len() > 0)
                            {
                                lobjHeadCut = larrInt.getPt(0);
                            }
                            else if (lobjHeadRoot.getVertex(0).intNear(larrMull0.getVertex(-1), lobjHeadRoot.getVertex(0).p1, ref lobjHeadCut) == false)
                            {
                                lobjHeadCut = new Point3d(lobjHeadRoot.getVertex(0).p1);
                            }
                            // Both axes are written back into calc. The mullion T_JOIN loop below
                            // and the head I_JOIN pass read the trimmed geometry. That pass reads
                            // the whole merged head under lPrimHeadSide's key.
                            lobjHeadRoot.setStartPoint(lobjHeadCut);
                            larrMull0.setEndPoint(lobjHeadCut);
                            calc.set(new object[] { "MULLION", 0, "AXIS" }, larrMull0);
                            calc.set(new object[] { "HEAD", lPrimHeadSide, "AXIS" }, lobjHeadRoot);
                        }
                    }
                    // RIGHT MITRECUT handling.
                    bool lblnHeadMitreRight = false;
                    // Right mitre mirrors the left case on mullion lintMULN1 and the head's last
                    // vertex end point.
                    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, ref lblnHeadMitreRight);
                    if (lblnHeadMitreRight)
                    {
                        VertexArray larrMull1 = new VertexArray();
                        if (calc.get(new object[] { "MULLION", lintMULN1, "AXIS" }, ref larrMull1) && larrMull1.len() > 0)
                        {
                            Point3d lobjHeadCut = new Point3d();
                            // The fallback uses the head's last vertex and its p2 instead of the
                            // first vertex and p1.
                            larrInt = lobjHeadRoot.intersectWith(larrMull1, VertexIntFlag.e_ONSEG1_ONSEG2);
                            if (larrInt.len() > 0)
                            {
                                lobjHeadCut = larrInt.getPt(0);
                            }
                            else if (lobjHeadRoot.getVertex(-1).intNear(larrMull1.getVertex(-1), lobjHeadRoot.getVertex(-1).p2, ref lobjHeadCut) == false)
                            {
                                lobjHeadCut = new Point3d(lobjHeadRoot.getVertex(-1).p2);
                            }
                            // The head end, not the start, is moved to the cut. The mullion's end
                            // point is also set to it.
                            lobjHeadRoot.setEndPoint(lobjHeadCut);
                            larrMull1.setEndPoint(lobjHeadCut);
                            calc.set(new object[] { "MULLION", lintMULN1, "AXIS" }, larrMull1);
                            calc.set(new object[] { "HEAD", lPrimHeadSide, "AXIS" }, lobjHeadRoot);
                        }
                    }
                }
                {
                    // This block always runs in the STORE branch, even when no head had geometry.
                    // In that case lobjHeadRoot is empty and no mullion yields a node.
                    string lstrHeadTag = "HEAD 0";
                    foreach (object ln2 in larrMull)
                    {
                        // Each MULLION.
                        VertexArray larrOneMull = new VertexArray();
                        calc.get(new object[] { "MULLION", ln2, "AXIS" }, ref larrOneMull);
                        // The mullion axes are re-read here, so any mitre trim above is already
                        // applied.
                        Point3dArray larrInt2 = lobjHeadRoot.intersectWith(larrOneMull, VertexIntFlag.e_ONSEG1_ONSEG2);
                        if (larrInt2.len() != 0)
                        {
                            // There are intersect points. MULLION intersects with this HEAD.
                            Point3d lobjInt = larrInt2.getPt(0);
                            string lstrMullTag = "MULLION " + ln2.ToString();
                            // Unlike the sill case, the head uses pts(false, 0.5). A "G" needs the
                            // hit to equal the mullion's last end point, since mullions are
                            // matched at their top end here.
                            if (lobjHeadRoot.pts(false, 0.5).indexOf(lobjInt, ldblRndl) != -1)
                            {
                                if (lobjInt.Equals(larrOneMull.getVertex(-1).p2, ldblRndl))
                                {
                                    // This is G type.
                                    cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "L_JOIN", lstrHeadTag, lstrMullTag }, "G", obj, "HEAD", ln2, larrDiffMull, false);
                                }
                                else
                                {
                                    cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "T_JOIN", lstrMullTag, lstrHeadTag }, "Z", obj, "HEAD", ln2, larrDiffMull, true);
                                }
                            }
                            else
                            {
                                // A hit that is not one of the returned points gives a T_JOIN with
                                // the head tag first.
                                cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "T_JOIN", lstrHeadTag, lstrMullTag }, "Z", obj, "HEAD", ln2, larrDiffMull, false);
                            }
                        }
                    }
                }
            }
            // _OR_ T_JOINS : Head.
            else
            {
                // Per-head pass without STORE. It mirrors the sill pass, but the "G" test uses the
                // mullion's last end point.
                foreach (object ln3 in larrHead)
                {
                    // Each HEAD.
                    int lintTransBool = 1;
                    if (calc.get(new object[] { "HEAD", ln3, "IS_TRANSOM" }, ref lintTransBool) && lintTransBool == 0)
                    {
                        // Not a transoms.
                        continue;
                    }
                    VertexArray lobjHeadRoot = new VertexArray();
                    calc.get(new object[] { "HEAD", ln3, "AXIS" }, ref lobjHeadRoot);
                    string lstrHeadTag = "HEAD " + ln3.ToString();
                    foreach (object ln2 in larrMull)
                    {
                        // Each MULLION.
                        VertexArray larrOneMull = new VertexArray();
                        calc.get(new object[] { "MULLION", ln2, "AXIS" }, ref larrOneMull);
                        Point3dArray larrInt2 = larrOneMull.intersectWith(lobjHeadRoot, VertexIntFlag.e_ONSEG1_ONSEG2);
                        if (larrInt2.len() != 0)
                        {
                            // There are intersect points. MULLION intersects with this HEAD.
                            Point3d lobjInt = larrInt2.getPt(0);
                            string lstrMullTag = "MULLION " + ln2.ToString();
                            // The same two-part test as for sills decides between the "G" L_JOIN
                            // and the mullion-first T_JOIN.
                            if (lobjInt.Equals(larrOneMull.getVertex(-1).p2, ldblRndl) && lobjHeadRoot.pts(true, 0.5).indexOf(lobjInt, ldblRndl) != -1)
                            {
                                // This is G type.
                                cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "L_JOIN", lstrHeadTag, lstrMullTag }, "G", obj, "HEAD", ln2, larrDiffMull, false);
                            }
                            else
                            {
                                cpl_front_calc_nodes_write(lobjInt, new string[] { "*FRONT_NODES*", "T_JOIN", lstrMullTag, lstrHeadTag }, "Z", obj, "HEAD", ln2, larrDiffMull, true);
                            }
                        }
                    }
                }
            }

            // T_JOINS : Transoms.
            object[] larrTrans = new object[0];
            // Transom axes are nested two levels deep, TRANSOM → ln → ln3. Both keys go into the
            // tag as "TRANSOM ln ln3".
            calc.getKeyList(ref larrTrans, "TRANSOM");
            foreach (object ln in larrTrans)
            {
                object[] larrTransDiv = new object[0];
                calc.getKeyList(ref larrTransDiv, new object[] { "TRANSOM", ln });

                foreach (object ln3 in larrTransDiv)
                {
                    // Each TRANSOM.
                    int lintTransBool = 1;
                    // The same IS_TRANSOM filter applies per inner key. A missing key keeps the
                    // transom.
                    if (calc.get(new object[] { "TRANSOM", ln, ln3, "IS_TRANSOM" }, ref lintTransBool) && lintTransBool == 0)
                    {
                        // Not a transoms.
                        continue;
                    }
                    VertexArray lobjTransRoot = new VertexArray();
                    calc.get(new object[] { "TRANSOM", ln, ln3, "AXIS" }, ref lobjTransRoot);
                    string lstrTransTag = "TRANSOM " + ln.ToString() + " " + ln3.ToString();
                    foreach (object ln2 in larrMull)
                    {
                        // Each MULLION.
                        VertexArray larrOneMull = new VertexArray();
                        calc.get(new object[] { "MULLION", ln2, "AXIS" }, ref larrOneMull);
                        Point3dArray larrInt2 = larrOneMull.intersectWith(lobjTransRoot, VertexIntFlag.e_ONSEG1_ONSEG2);
                        if (larrInt2.len() != 0)
                        {
                            // There are intersect points. MULLION intersects with this TRANSOM.
                            Point3d lobjInt = larrInt2.getPt(0);
                            string lstrMullTag = "MULLION " + ln2.ToString();
                            // The tag order only flips when the hit is not one of the transom's
                            // returned points. Then the transom tag comes first.
                            string[] larrTags = new string[] { "*FRONT_NODES*", "T_JOIN", lstrMullTag, lstrTransTag };
                            if (lobjTransRoot.pts(true, 0.5).indexOf(lobjInt, ldblRndl) != -1)
                            {
                                larrTags = new string[] { "*FRONT_NODES*", "T_JOIN", lstrMullTag, lstrTransTag };
                            }
                            else
                            {
                                larrTags = new string[] { "*FRONT_NODES*", "T_JOIN", lstrTransTag, lstrMullTag };
                            }
                            // Nodes are only written when both keys are boxed ints. Other key
                            // types find intersections but write nothing.
                            if (ln2.GetType() == typeof(int) && ln3.GetType() == typeof(int))
                            {
                                int lintMullion = (int)ln2;
                                // The transom's DIFFER key is offset by one from its inner calc
                                // key. Example: ln3 = 0 checks TRANSOM DIFFER 1.
                                int lintTran = (int)ln3 + 1;
                                bool lblnMullOnSill = larrDiffMull.Contains(ln2);
                                bool lblnTranOnSill = larrDiffSill.Contains(lintTran);
                                // A mullion listed under DIFFER uses its own bar and glazing
                                // paths. Otherwise it uses OUT for the end mullions 0 and
                                // lintMULN1, and INT for the others. A transom uses its DIFFER
                                // entry or the shared INT paths.
                                cpl_front_calc_nodes_write(lobjInt, larrTags, "Z", obj,
                                    (lblnMullOnSill ? new object[] { "MULLION", "DIFFER", lintMullion, "BAR" } : new object[] { "MULLION", lintMullion == 0 || lintMullion == lintMULN1 ? "OUT" : "INT", "BAR" }),
                                    (lblnMullOnSill ? new object[] { "MULLION", "DIFFER", lintMullion, "GLAZING" } : new object[] { "MULLION", lintMullion == 0 || lintMullion == lintMULN1 ? "OUT" : "INT", "GLAZING" }),
                                    (lblnTranOnSill ? new object[] { "TRANSOM", "DIFFER", lintTran, "BAR" } : new object[] { "TRANSOM", "INT", "BAR" }),
                                    (lblnTranOnSill ? new object[] { "TRANSOM", "DIFFER", lintTran, "GLAZING" } : new object[] { "TRANSOM", "INT", "GLAZING" })
                                );
                            }
                        }
                    }
                }
            }

            // I_JOINS : Mullions.
            foreach (object ln2 in larrMull)
            {
                // Each MULLION.
                VertexArray larrOneMull = new VertexArray();
                // I_JOIN nodes mark places inside one mullion axis where a segment ends exactly
                // where the next begins, within the tolerance.
                calc.get(new object[] { "MULLION", ln2, "AXIS" }, ref larrOneMull);
                string lstrMullTag = "MULLION " + ln2.ToString();
                int lintJoin = 0;
                // The loop stops one short, so an axis with fewer than two vertices yields no
                // joins.
                for (int ln = 0; ln + 1 < larrOneMull.len(); ln++)
                {
                    // Verties.
                    Point3d lobjPt = larrOneMull.getVertex(ln).p2;
                    // lintJoin counts only continuous transitions. Example: four segments with a
                    // gap between the second and third give joins 0 and 1 only.
                    if (lobjPt.Equals(larrOneMull.getVertex(ln + 1).p1, ldblRndl))
                    {
                        bool lblnMullOnSill = larrDiffMull.Contains(ln2);
                        // These nodes pass null for the second profile pair, since only the
                        // mullion's own profile is involved.
                        cpl_front_calc_nodes_write(lobjPt, new string[] { "*FRONT_NODES*", "I_JOIN", lstrMullTag, lintJoin.ToString() }, "G", obj,
                            (lblnMullOnSill ? new object[] { "MULLION", "DIFFER", ln2, "BAR" } : new string[] { "MULLION", ln2.Equals(0) || ln2.Equals(lintMULN1) ? "OUT" : "INT", "BAR" }),
                            (lblnMullOnSill ? new object[] { "MULLION", "DIFFER", ln2, "GLAZING" } : new string[] { "MULLION", ln2.Equals(0) || ln2.Equals(lintMULN1) ? "OUT" : "INT", "GLAZING" }),
                            null, null
                        );
                        lintJoin += 1;
                    }
                }
            }
            // I_JOINS : Sill.
            if (lblnSillNbr && lblnStoreSill)
            {
                // Sill I_JOINs are only computed when the sill transom is enabled and styled
                // STORE. IS_TRANSOM filtering matches the earlier passes.
                foreach (object ln3 in larrSill)
                {
                    // Each SILL.
                    int lintTransBool = 1;
                    if (calc.get(new object[] { "SILL", ln3, "IS_TRANSOM" }, ref lintTransBool) && lintTransBool == 0)
                    {
                        // Not a transoms.
                        continue;
                    }
                    VertexArray lobjSillRoot = new VertexArray();
                    calc.get(new object[] { "SILL", ln3, "AXIS" }, ref lobjSillRoot);
                    // Every sill uses the tag "SILL 0", and lintJoin restarts at 0 for each sill.
                    string lstrSillTag = "SILL 0";
                    int lintJoin = 0;
                    for (int ln = 0; ln + 1 < lobjSillRoot.len(); ln++)
                    {
                        // Verties.
                        Point3d lobjPt = lobjSillRoot.getVertex(ln).p2;
                        if (lobjPt.Equals(lobjSillRoot.getVertex(ln + 1).p1, ldblRndl))
                        {
                            cpl_front_calc_nodes_write(lobjPt, new string[] { "*FRONT_NODES*", "I_JOIN", lstrSillTag, lintJoin.ToString() }, "G", obj, new string[] { "TRANSOM", "SILL", "BAR" }, new string[] { "TRANSOM", "SILL", "GLAZING" }, null, null
                            );
                            lintJoin += 1;
                        }
                    }
                }
            }
            // I_JOINS : Head.
            if (lblnHeadNbr && lblnStoreHead)
            {
                // Head I_JOINs follow the same rules as the sill pass, with the TRANSOM HEAD
                // paths.
                foreach (object ln3 in larrHead)
                {
                    // Each HEAD.
                    int lintTransBool = 1;
                    if (calc.get(new object[] { "HEAD", ln3, "IS_TRANSOM" }, ref lintTransBool) && lintTransBool == 0)
                    {
                        // Not a transoms.
                        continue;
                    }
                    VertexArray lobjHeadRoot = new VertexArray();
                    calc.get(new object[] { "HEAD", ln3, "AXIS" }, ref lobjHeadRoot);
                    // After a mitre trim, the key lPrimHeadSide holds the whole merged head, so
                    // its continuous joins come from that array.
                    string lstrHeadTag = "HEAD 0";
                    int lintJoin = 0;
                    for (int ln = 0; ln + 1 < lobjHeadRoot.len(); ln++)
                    {
                        // Verties.
                        Point3d lobjPt = lobjHeadRoot.getVertex(ln).p2;
                        if (lobjPt.Equals(lobjHeadRoot.getVertex(ln + 1).p1, ldblRndl))
                        {
                            cpl_front_calc_nodes_write(lobjPt, new string[] { "*FRONT_NODES*", "I_JOIN", lstrHeadTag, lintJoin.ToString() }, "G", obj, new string[] { "TRANSOM", "HEAD", "BAR" }, new string[] { "TRANSOM", "HEAD", "GLAZING" }, null, null
                            );
                            lintJoin += 1;
                        }
                    }
                }
            }

            // Attachement items.
            obj.set(new string[] { "ATTACH", "TJOIN" }, null);
            obj.set(new string[] { "ATTACH", "IJOIN" }, null);
            // Both ATTACH join lists are cleared before the update calls run, one per join kind.
            cpl_front_calc_nodes_upd_attach(obj, "T_JOIN");
            cpl_front_calc_nodes_upd_attach(obj, "I_JOIN");
            cpl_front_calc_nodes_upd_attach(obj, "L_JOIN");

            // Bar, infill and element handles are collected separately. List.Contains keeps each
            // handle at most once per list. lpt is reused for every lookup and is only added when
            // get succeeds.
            List<Ename> lobjBar = new List<Ename>();
            List<Ename> lobjInfl = new List<Ename>();
            List<Ename> lobjGeom = new List<Ename>();
            Ename lpt = new Ename();
            // Add all Mullion Objects to attachement.
            foreach (string type in new string[] { "INT", "OUT" })
            {
                foreach (string sub in new string[] { "BAR", "GLAZING" })
                {
                    // Shared INT and OUT mullion profiles contribute both their bar and glazing
                    // objects.
                    if (obj.get(new string[] { "MULLION", type, sub, "OBJ" }, ref lpt) && lobjBar.Contains(lpt) == false)
                    {
                        lobjBar.Add(lpt);
                    }
                }
            }
            // Every mullion with a DIFFER entry adds its own bar and glazing objects.
            foreach (object type in larrDiffMull)
            {
                foreach (string sub in new string[] { "BAR", "GLAZING" })
                {
                    if (obj.get(new object[] { "MULLION", "DIFFER", type, sub, "OBJ" }, ref lpt) && lobjBar.Contains(lpt) == false)
                    {
                        lobjBar.Add(lpt);
                    }
                }
            }

            // Add all Transoms items to attachement.
            foreach (string type in new string[] { "INT", "OUT" })
            {
                foreach (string sub in new string[] { "BAR", "GLAZING" })
                {
                    // Transoms are collected the same way as mullions, first the shared INT and
                    // OUT profiles and then each DIFFER entry.
                    if (obj.get(new string[] { "TRANSOM", type, sub, "OBJ" }, ref lpt) && lobjBar.Contains(lpt) == false)
                    {
                        lobjBar.Add(lpt);
                    }
                }
            }
            foreach (object type in larrDiffSill)
            {
                foreach (string sub in new string[] { "BAR", "GLAZING" })
                {
                    if (obj.get(new object[] { "TRANSOM", "DIFFER", type, sub, "OBJ" }, ref lpt) && lobjBar.Contains(lpt) == false)
                    {
                        lobjBar.Add(lpt);
                    }
                }
            }

            // Add all receptor items to attachement.
            foreach (string side in new string[] { "HEAD", "SILL", "LEFT", "RIGHT" })
            {
                // For receptors only the BAR object is collected. Receptor glazing is not added to
                // the attachment.
                if (obj.get(new string[] { "RECEPTOR", side, "BAR", "OBJ" }, ref lpt) && lobjBar.Contains(lpt) == false)
                {
                    lobjBar.Add(lpt);
                }
            }

            // Add all global infill items to the attachement.
            object[] larrFieldCols = new object[0];
            object[] larrFieldRows = new object[0];
            // FIELD is read as columns and then rows. The row list is reset for each column before
            // dir fills it.
            obj.dir("FIELD", ref larrFieldCols);
            foreach (object col in larrFieldCols)
            {
                larrFieldRows = new object[0];
                obj.dir(new object[] { "FIELD", col }, ref larrFieldRows);
                foreach (object row in larrFieldRows)
                {
                    // Each field contributes its infill object to the panel list and its frame
                    // NAME to the element list.
                    if (obj.get(new object[] { "FIELD", col, row, "INFILL", "OBJ" }, ref lpt) && lobjInfl.Contains(lpt) == false)
                    {
                        lobjInfl.Add(lpt);
                    }
                    if (obj.get(new object[] { "FIELD", col, row, "FRAME", "NAME" }, ref lpt) && lobjGeom.Contains(lpt) == false)
                    {
                        lobjGeom.Add(lpt);
                    }
                }
            }
            // An empty list is stored as null rather than as an empty array.
            obj.set(new string[] { "ATTACH", "BAR" }, lobjBar.Count > 0 ? lobjBar.ToArray() : null);
            obj.set(new string[] { "ATTACH", "PANEL" }, lobjInfl.Count > 0 ? lobjInfl.ToArray() : null);
            obj.set(new string[] { "ATTACH", "ELEM" }, lobjGeom.Count > 0 ? lobjGeom.ToArray() : null);
            // ATTACH is copied into the caller's item only when that item is a directory. The
            // pointer is then closed through its ref parameter.
            if (_obj.isDir()) _obj.set("ATTACH", obj.get("ATTACH"));
            DtaFilePointer.close(ref obj);
        }
    }
}
