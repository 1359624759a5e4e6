/*
 * Validates one proposed edit to a front data object addressed by a key path, such as
 * RECEPTOR/HEAD/DEDUCTION. cpl_front_chk_input applies the edit and, where an EQUAL flag links
 * entries, copies it to the linked entries. It then recomputes the outline and, when the head edge
 * is an arc, calls cpl_front_chk_tangent, which may rewrite GAP, RECEPTOR, TRANSOM and MULLION
 * entries so they match across tangent joints. Next it runs cpl_front_chk_input_sub for the size
 * checks. On failure the group snapshots saved by the tangent pass are written back. The two ref
 * recalc flags pass through both methods and are only ever switched on, never cleared.
 * cpl_front_chk_rec is a separate check of four receptor values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        /// <summary>
        /// Returns true only when the edit was stored, the outline still has four vertices, the
        /// tangent pass succeeded and cpl_front_chk_input_sub accepted the data. Because
        /// needs_recalc_tran and needs_recalc_mull are only set to true here, the caller must
        /// initialise them. The key is read as key[0], key[1] and key[2] in the branches below, and
        /// key[0] is read in every branch, so an empty key array cannot pass the first test.
        /// </summary>
        public static bool cpl_front_chk_input(DtaFilePointer obj, object[] key, object val, ref bool needs_recalc_tran, ref bool needs_recalc_mull)
        {
            // A null object is rejected before anything is read or shown.
            if (obj == null)
            {
                return false;
            }
            // tempKey and origVal start as the full key and its current entry. The branches that
            // spread a value across a group rebind both to the top-level key[0], so the final
            // restore covers the whole group they may have written.
            DataKey tempKey = new DataKey();
            tempKey.set(key);
            DataItem origVal = obj.get(tempKey);
            bool tempBol = false;
            // A null value for any GAP key is never stored as given. Instead the gaps are switched
            // to equal mode with a head gap of 0.0.
            if (val == null && key.Length > 0 && key[0].ToString() == "GAP")
            {
                obj.lobjSet(new object[] { "GAP", "EQUAL" }, 1);
                obj.lobjSet(new object[] { "GAP", "HEAD" }, 0.0);
            }
            else if (val == null && key.Length > 0 && key[0].ToString() == "RECEPTOR")
            {
                // A null value for a RECEPTOR key switches every receptor side off by writing 0 to
                // each NBR, again without storing val.
                obj.lobjSet(new object[] { "RECEPTOR", "HEAD", "NBR" }, 0);
                obj.lobjSet(new object[] { "RECEPTOR", "SILL", "NBR" }, 0);
                obj.lobjSet(new object[] { "RECEPTOR", "LEFT", "NBR" }, 0);
                obj.lobjSet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, 0);
            }
            else if (key.Length == 3 && key[0].ToString() == "RECEPTOR" && key[2].ToString() != "NBR" && obj.lobjGet(new object[] { key[0].ToString(), "EQUAL" }, ref tempBol) && tempBol)
            {
                // Reached for a three-part RECEPTOR key other than NBR while RECEPTOR/EQUAL is
                // true. The new value goes to the same item on every receptor type, including the
                // edited one.
                tempKey.set(key[0].ToString());
                origVal = obj.get(tempKey);
                object[] recTypes = new object[0];
                cpl_front_receptor_types().getKeyList(ref recTypes);
                foreach (object recType in recTypes)
                {
                    double tempDbl = 0.0;
                    // Only types whose item is missing or different are written. The unboxing cast
                    // needs val to be a boxed double, and any other boxed type throws
                    // InvalidCastException.
                    if (!obj.lobjGet(new object[] { key[0].ToString(), recType, key[2].ToString() }, ref tempDbl) || (double)val != tempDbl)
                    {
                        obj.lobjSet(new object[] { key[0].ToString(), recType, key[2].ToString() }, val);
                        bool tempBolTwo = false;
                        // A changed DEDUCTION matters only for a side whose NBR is true. LEFT and
                        // RIGHT then raise needs_recalc_mull and any other type raises
                        // needs_recalc_tran. For example, a new deduction with LEFT in use and
                        // differing, and HEAD not in use, raises only needs_recalc_mull.
                        if (key[2].ToString() == "DEDUCTION" && obj.lobjGet(new object[] { key[0].ToString(), recType, "NBR" }, ref tempBolTwo) && tempBolTwo)
                        {
                            if ((string)recType == "LEFT" || (string)recType == "RIGHT")
                            {
                                needs_recalc_mull = true;
                            }
                            else
                            {
                                needs_recalc_tran = true;
                            }
                        }
                    }
                }
            }
            else if (key.Length == 2 && key[0].ToString() == "RECEPTOR" && key[1].ToString() == "EQUAL")
            {
                tempKey.set(key[0].ToString());
                origVal = obj.get(tempKey);
                string firstRecType = "";
                Main.cfgGet(new object[] { "*FRONT*", "RECEPTOR" }, ref firstRecType);
                object[] recTypes = new object[0];
                cpl_front_receptor_types().getKeyList(ref recTypes);
                // The source type is removed from the targets so it is not compared with itself.
                recTypes = CplArray.Remove(recTypes, firstRecType);
                string[] recItems = new string[]{ "WIDTH", "DEDUCTION", "DEPTH", "OVER" };
                foreach (string recItem in recItems)
                {
                    double tempDbl = 0.0;
                    // An item the source lacks is skipped, so the targets keep their own value for
                    // it.
                    if (obj.lobjGet(new object[] { key[0].ToString(), firstRecType, recItem }, ref tempDbl))
                    {
                        foreach (object recType in recTypes)
                        {
                            double tempDblTwo = 0.0;
                            if (!obj.lobjGet(new object[] { key[0].ToString(), recType, recItem }, ref tempDblTwo) || tempDbl != tempDblTwo)
                            {
                                obj.lobjSet(new object[] { key[0].ToString(), recType, recItem }, tempDbl);
                                bool tempBolTwo = false;
                                if (recItem == "DEDUCTION" && obj.lobjGet(new object[] { key[0].ToString(), recType, "NBR" }, ref tempBolTwo) && tempBolTwo)
                                {
                                    // The same rule as above: only sides in use raise a flag, with
                                    // LEFT and RIGHT mapped to the mullion flag.
                                    if ((string)recType == "LEFT" || (string)recType == "RIGHT")
                                    {
                                        needs_recalc_mull = true;
                                    }
                                    else
                                    {
                                        needs_recalc_tran = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (key.Length == 3 && (key[0].ToString() == "MULLION" || key[0].ToString() == "TRANSOM") && (key[2].ToString() == "WIDTH" || key[2].ToString() == "DEPTH" || key[2].ToString() == "GAP") && obj.lobjGet(new object[] { key[0].ToString(), "EQUAL" }, ref tempBol) && tempBol)
            {
                // For MULLION or TRANSOM WIDTH, DEPTH or GAP while that bar kind's EQUAL flag is
                // true, val is written to the same item on every type from cpl_front_mullion_types
                // or cpl_front_transom_types. Unlike the receptor branch, it writes without
                // comparing first and raises no recalc flag.
                tempKey.set(key[0].ToString());
                origVal = obj.get(tempKey);
                object[] barTypes = new object[0];
                if (key[0].ToString() == "MULLION")
                {
                    cpl_front_mullion_types(obj).getKeyList(ref barTypes);
                }
                else
                {
                    cpl_front_transom_types(obj).getKeyList(ref barTypes);
                }
                foreach (object barType in barTypes)
                {
                    obj.lobjSet(new object[] { key[0].ToString(), barType, key[2].ToString() }, val);
                }
            }
            else if (key.Length == 2 && (key[0].ToString() == "MULLION" || key[0].ToString() == "TRANSOM") && key[1].ToString() == "EQUAL")
            {
                tempKey.set(key[0].ToString());
                origVal = obj.get(tempKey);
                string firstBarType = "";
                Main.cfgGet(new object[] { "*FRONT*", key[0].ToString(), "TYPE" }, ref firstBarType);
                object[] barTypes = new object[0];
                if (key[0].ToString() == "MULLION")
                {
                    cpl_front_mullion_types(obj).getKeyList(ref barTypes);
                }
                else
                {
                    cpl_front_transom_types(obj).getKeyList(ref barTypes);
                }
                barTypes = CplArray.Remove(barTypes, firstBarType);
                string[] barItems = new string[] { "WIDTH", "DEPTH", "GAP", "STOCK" };
                foreach (string barItem in barItems)
                {
                    double tempDbl = 0.0;
                    if (obj.lobjGet(new object[] { key[0].ToString(), firstBarType, barItem }, ref tempDbl))
                    {
                        foreach (object barType in barTypes)
                        {
                            obj.lobjSet(new object[] { key[0].ToString(), barType, barItem }, tempDbl);
                        }
                    }
                }
            }
            else if (!obj.lobjSet(key, val))
            {
                // Any other key is stored directly. If lobjSet reports failure, the edit is
                // rejected at once, with no message box and no restore.
                return false;
            }
            // The outline is recomputed from the edited data. Any result other than exactly four
            // vertices writes origVal back under tempKey and rejects the edit, without a message.
            VertexArray outl = cpl_front_calc_outl(obj, false);
            if (outl == null || outl.len() != 4)
            {
                obj.set(tempKey, origVal);
                return false;
            }
            bool retVal = true;
            // These stay null unless cpl_front_chk_tangent changes the matching group. They then
            // hold that group's entry from before its first change.
            DataItem origGap = null;
            DataItem origRec = null;
            DataItem origTran = null;
            DataItem origMull = null;
            // The tangent pass runs only when vertex 2, the edge the offset arrays in this file
            // treat as the head, has a non-zero bulg. A freshly computed outline is passed because
            // cpl_front_chk_tangent offsets the one it receives, while outl must reach
            // cpl_front_chk_input_sub as computed here.
            if (outl.getVertex(2).bulg != 0.0)
            {
                retVal = cpl_front_chk_tangent(obj, key, val, cpl_front_calc_outl(obj, false), ref origGap, ref origRec, ref origTran, ref origMull, ref needs_recalc_tran, ref needs_recalc_mull);
            }
            // The && short-circuits, so the size checks are skipped once the tangent pass has
            // failed.
            retVal = retVal && cpl_front_chk_input_sub(obj, key, outl);
            if (!retVal)
            {
                // Each group the tangent pass touched is written back from its snapshot. Untouched
                // groups are left alone.
                DataKey tempKeyTwo = new DataKey();
                if (origGap != null)
                {
                    tempKeyTwo.set("GAP");
                    obj.set(tempKeyTwo, origGap);
                }
                if (origRec != null)
                {
                    tempKeyTwo.set("RECEPTOR");
                    obj.set(tempKeyTwo, origRec);
                }
                if (origTran != null)
                {
                    tempKeyTwo.set("TRANSOM");
                    obj.set(tempKeyTwo, origTran);
                }
                if (origMull != null)
                {
                    tempKeyTwo.set("MULLION");
                    obj.set(tempKeyTwo, origMull);
                }
            }
            else if (origGap != null || origRec != null || origTran != null || origMull != null)
            {
                // On success, an exclamation notice (message key ATH_FRONT_184) appears whenever
                // the tangent pass adjusted at least one group.
                System.Windows.Forms.MessageBox.Show(Main.msgGet("ATH_FRONT_184", "Aufgrund tangentialer Übergange werden Werte angepaßt."), Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            // This runs on success and on failure alike, and after the group restores. When
            // tempKey is a whole group such as RECEPTOR, this snapshot is the one left under that
            // key.
            obj.set(tempKey, origVal);
            if (!retVal)
            {
                // Every rejection that reaches this point shows the ATH_OBJ026 error box. The
                // earlier returns, for a null object, a failed lobjSet or a bad outline, show
                // none.
                System.Windows.Forms.MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"), Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return retVal;
        }

        /// <summary>
        /// Checks whether the rough opening can hold the configured gaps, receptors and bars, with
        /// extra shape rules when the edited key is under ROUGH. Returns false at the first broken
        /// rule. outl must be the four-vertex outline from cpl_front_calc_outl; it is offset in
        /// place near the end when a side is lower than the full height.
        /// </summary>
        public static bool cpl_front_chk_input_sub(DtaFilePointer obj, object[] key, VertexArray outl)
        {
            if (obj == null)
            {
                return false;
            }
            double width = 0.0;
            double height = 0.0;
            double leftHeight = 0.0;
            double rightHeight = 0.0;
            obj.lobjGet(new object[] { "ROUGH", "WIDTH" }, ref width);
            obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref height);
            // A missing side height counts as the full height, so a plain rectangle has all three
            // values equal.
            if (!obj.lobjGet(new object[] { "ROUGH", "LEFT" }, ref leftHeight))
            {
                leftHeight = height;
            }
            if (!obj.lobjGet(new object[] { "ROUGH", "RIGHT" }, ref rightHeight))
            {
                rightHeight = height;
            }
            if (key[0].ToString() == "ROUGH")
            {
                bool tempBol = false;
                bool tempBolTwo = false;
                double radius = 0.0;
                // tempBolTwo records whether ROUGH/ARCH exists and radius holds its value. With
                // all three heights equal both flags are cleared, so no arch rule applies.
                obj.lobjGet(new object[] { "ROUGH", "ORTHO" }, ref tempBol);
                tempBolTwo = obj.lobjGet(new object[] { "ROUGH", "ARCH" }, ref radius);
                if (height == leftHeight && height == rightHeight)
                {
                    tempBol = tempBolTwo = false;
                }
                // Neither side may be taller than the full height.
                if (leftHeight > height || rightHeight > height)
                {
                    return false;
                }
                if (leftHeight == rightHeight && leftHeight < height)
                {
                    // When both sides are lowered by the same amount, the width must be at least
                    // twice that drop. Example: height 2000 and sides 1500 need a width of at
                    // least 2 * 500 = 1000.
                    if (width < 2.0 * (height - leftHeight))
                    {
                        return false;
                    }
                }
                else if (leftHeight < height && rightHeight < height)
                {
                    // When both sides are lowered by different amounts, the centre y of vertex 2's
                    // arc must not lie above the lower side.
                    if (outl.getVertex(2).center().y > Math.Min(leftHeight, rightHeight))
                    {
                        return false;
                    }
                }
                else if (tempBolTwo)
                {
                    // With one side at full height and the other lower, the stored arch radius may
                    // not exceed the value from cpl_front_calc_arch(obj, true).
                    bool isLineAndArc = leftHeight == height && rightHeight != height || rightHeight == height && leftHeight != height;
                    bool isTwoArcs = rightHeight == leftHeight;
                    double maxRadius = 0.0;
                    if (isLineAndArc)
                    {
                        maxRadius = cpl_front_calc_arch(obj, true);
                    }
                    else if (isTwoArcs)
                    {
                        maxRadius = Math.Min(0.5 * width, height);
                    }
                    if (radius > maxRadius)
                    {
                        return false;
                    }
                }
            }
            bool isEqual = false;
            double gapHead = 0.0;
            double gapSill = 0.0;
            double gapLeft = 0.0;
            double gapRight = 0.0;
            // In equal-gap mode all four gaps take the head gap's value, and the stored SILL, LEFT
            // and RIGHT gaps are ignored.
            obj.lobjGet(new object[] { "GAP", "EQUAL" }, ref isEqual);
            obj.lobjGet(new object[] { "GAP", "HEAD" }, ref gapHead);
            if (isEqual)
            {
                gapRight = gapLeft = gapSill = gapHead;
            }
            else
            {
                obj.lobjGet(new object[] { "GAP", "SILL" }, ref gapSill);
                obj.lobjGet(new object[] { "GAP", "LEFT" }, ref gapLeft);
                obj.lobjGet(new object[] { "GAP", "RIGHT" }, ref gapRight);
            }
            bool headRecNbr = false;
            bool sillRecNbr = false;
            bool leftRecNbr = false;
            bool rightRecNbr = false;
            double headRecDeduc = 0.0;
            double sillRecDeduc = 0.0;
            double leftRecDeduc = 0.0;
            double rightRecDeduc = 0.0;
            // A side's receptor DEDUCTION enters the sums below only when that side's NBR is true.
            obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref headRecNbr);
            obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref sillRecNbr);
            obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref leftRecNbr);
            obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref rightRecNbr);
            obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref headRecDeduc);
            obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref sillRecDeduc);
            obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref leftRecDeduc);
            obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref rightRecDeduc);
            double[] mullWidths = new double[0];
            double mullMW = 0.0;
            double mullW = 0.0;
            // cpl_front_get_width fills an array and two scalars per bar kind. The sums below
            // count mullW once, plus mullMW for every array entry after the first.
            cpl_front_get_width(obj, "MULLION", ref mullWidths, ref mullMW, ref mullW);
            double[] tranWidths = new double[0];
            double tranMW = 0.0;
            double tranW = 0.0;
            cpl_front_get_width(obj, "TRANSOM", ref tranWidths, ref tranMW, ref tranW);
            string headTranStyle = "";
            string sillTranStyle = "";
            double headTranInset = 0.0;
            double sillTranInset = 0.0;
            bool headTranNbr = false;
            bool sillTranNbr = false;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref headTranStyle);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref sillTranStyle);
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref headTranInset);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref sillTranInset);
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref headTranNbr);
            obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref sillTranNbr);
            bool headTranIsStore = false;
            bool sillTranIsStore = false;
            // A STORE style changes how the transom insets count: the head inset is ignored for
            // the height sum and the sill inset is checked differently.
            headTranIsStore = headTranStyle == "STORE";
            sillTranIsStore = sillTranStyle == "STORE";
            if (key.Length == 2 && key[1].ToString() == "EQUAL")
            {
                if (key[0].ToString() == "MULLION" || key[0].ToString() == "TRANSOM")
                {
                    // An EQUAL key on MULLION or TRANSOM is passed to cpl_front_chk_bar_sub, and
                    // its verdict stops the check early on failure.
                    if (!cpl_front_chk_bar_sub(obj, key))
                    {
                        return false;
                    }
                }
            }
            if (key[0].ToString() == "TRANSOM" && key.Length == 3 && key[2].ToString() == "INSET")
            {
                // For a transom INSET edit, the distances from cpl_front_dist_to_mode(obj,
                // "TRANSOM", "DLO") are read in key-list order. The checks below index the first
                // and last entries, so the list must not be empty.
                DataItem testObj = cpl_front_dist_to_mode(obj, "TRANSOM", "DLO");
                object[] testKeys = new object[0];
                testObj.getKeyList(ref testKeys);
                double[] testVals = new double[testKeys.Length];
                for (int i = 0; i < testKeys.Length; i++)
                {
                    testObj.get(testKeys[i], ref testVals[i]);
                }
                if (key[1].ToString() == "SILL")
                {
                    // For the sill, a normal style needs the first distance to be at least tranW.
                    // A STORE style needs the last distance minus the sill inset to be at least
                    // tranW.
                    if (!sillTranIsStore && testVals[0] < tranW)
                    {
                        return false;
                    }
                    if (sillTranIsStore && testVals[testVals.Length - 1] - sillTranInset < tranW)
                    {
                        return false;
                    }
                }
                // For the head, the last distance must be at least tranW.
                if (key[1].ToString() == "HEAD" && testVals[testVals.Length - 1] < tranW)
                {
                    return false;
                }
            }
            // Horizontal fit: the gaps, the side receptor deductions in use and the mullion widths
            // must not exceed the width. Example: gaps of 10, a left deduction of 20 in use, mullW
            // 150, mullMW 50 and three entries give 10+20+150+100+0+10 = 290, which fails for a
            // width of 280.
            double depth = gapLeft + (leftRecNbr ? leftRecDeduc : 0.0) + mullW + mullMW * (mullWidths.Length - 1) + (rightRecNbr ? rightRecDeduc : 0.0) + gapRight;
            if (width < depth)
            {
                return false;
            }
            // Vertical fit uses the same pattern with the sill and head gaps, the receptor
            // deductions in use, the sill inset when its NBR is true, and the head inset only when
            // its NBR is true and its style is not STORE.
            double height_ = gapSill + (sillRecNbr ? sillRecDeduc : 0.0) + (sillTranNbr ? sillTranInset : 0.0) + tranW + tranMW * (tranWidths.Length - 1) + (headTranNbr && !headTranIsStore ? headTranInset : 0.0) + (headRecNbr ? headRecDeduc : 0.0) + gapHead;
            if (height < height_)
            {
                return false;
            }
            if (leftHeight < height || rightHeight < height)
            {
                // When a side is lowered, the outline is shrunk step by step. Each array lists the
                // offsets for edges 0 to 3 in the order sill, right, head, left.
                double[] outlOffsets = new double[] { -gapSill, -gapRight, -gapHead, -gapLeft };
                outl.offset(outlOffsets, true);
                double[] recOffsets = new double[] { -(sillRecNbr ? sillRecDeduc : 0.0), -(rightRecNbr ? rightRecDeduc : 0.0), -(headRecNbr ? headRecDeduc : 0.0), -(leftRecNbr ? leftRecDeduc : 0.0) };
                outl.offset(recOffsets, true);
                double[] tranOffsets = new double[] { -(sillTranNbr ? sillTranInset : 0.0), 0.0, -(headTranNbr && !headTranIsStore ? headTranInset : 0.0), 0.0 };
                outl.offset(tranOffsets, true);
                // The outline is then shrunk by half of the outer bars: first transom at the sill,
                // last mullion on the right, last transom at the head, first mullion on the left.
                // GetValue needs each array to have at least one entry holding a double.
                double[] barOffsets = new double[] { -(double)tranWidths.GetValue(0) * 0.5, -(double)mullWidths.GetValue(mullWidths.Length - 1) * 0.5, -(double)tranWidths.GetValue(tranWidths.Length - 1) * 0.5, -(double)mullWidths.GetValue(0) * 0.5 };
                outl.offset(barOffsets, true);
                int cnt = outl.len();
                bool isClosed = outl.isClosed();
                // The shrunk outline must keep at least four vertices and, when a head transom is
                // present, must stay closed.
                if (cnt < 4 || (headTranNbr && !isClosed))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Makes entries agree across tangent joints of the outline. It works in stages: gaps, then
        /// receptors, then, when a head transom exists, the head transom and outer mullions. Before
        /// a group's first change, its entry is saved into the matching orig_* ref so the caller
        /// can restore it, and width-related changes raise the recalc flags. Returns false only for
        /// a null object or a direct edit of a head transom inset that must be zero.
        /// </summary>
        private static bool cpl_front_chk_tangent(DtaFilePointer obj, object[] key, object val, VertexArray outl, ref DataItem orig_gap, ref DataItem orig_rec, ref DataItem orig_tran, ref DataItem orig_mull, ref bool needs_recalc_tran, ref bool needs_recalc_mull)
        {
            if (obj == null)
            {
                return false;
            }
            DataKey tempKey = new DataKey();
            // headTang tests the joint where edge 2 (head) meets edge 3 (left), at vertex 2's p2.
            // leftTang tests the joint where edge 1 (right) meets edge 2, at vertex 1's p2.
            bool headTang = Main.gVxIsTang(outl.getVertex(2), outl.getVertex(3), outl.getVertex(2).p2);
            bool leftTang = Main.gVxIsTang(outl.getVertex(1), outl.getVertex(2), outl.getVertex(1).p2);
            bool isEqual = false;
            obj.lobjGet(new object[] { "GAP", "EQUAL" }, ref isEqual);
            if (!isEqual && (headTang || leftTang))
            {
                // HEAD always takes part. A tangent joint brings in LEFT for headTang and RIGHT
                // for leftTang.
                string[] gapTypes = new string[] { "HEAD" };
                if (headTang)
                {
                    gapTypes = CplArray.Append(gapTypes, "LEFT");
                }
                if (leftTang)
                {
                    gapTypes = CplArray.Append(gapTypes, "RIGHT");
                }
                string gapType = "";
                // If the edit is one of these gaps, its new value is the target and that gap is
                // not rewritten. The cast needs val to be a boxed double.
                if (key.Length > 1 && key[0].ToString() == "GAP" && CplArray.Contains(gapTypes, key[1].ToString()))
                {
                    gapType = key[1].ToString();
                    gapTypes = CplArray.Remove(gapTypes, gapType);
                }
                double maxVal = 0.0;
                if (gapType.Length > 0)
                {
                    maxVal = (double)val;
                }
                else
                {
                    // Otherwise the target is the largest stored value among the sides, starting
                    // from 0.0, so negative values give 0.0.
                    foreach (string gTp in gapTypes)
                    {
                        double tempDbl = 0.0;
                        if (obj.lobjGet(new object[] { "GAP", gTp }, ref tempDbl) && tempDbl > maxVal)
                        {
                            maxVal = tempDbl;
                        }
                    }
                }
                foreach (string gTp in gapTypes)
                {
                    double tempDbl = 0.0;
                    // Example: HEAD 10 and LEFT 15 with only headTang give a target of 15. HEAD is
                    // set to 15 and needs_recalc_tran is raised.
                    if (!obj.lobjGet(new object[] { "GAP", gTp }, ref tempDbl) || tempDbl != maxVal)
                    {
                        if (gTp == "HEAD")
                        {
                            needs_recalc_tran = true;
                        }
                        else
                        {
                            needs_recalc_mull = true;
                        }
                        // The GAP group is saved only before its first change, so the snapshot is
                        // the state before this pass.
                        if (orig_gap == null)
                        {
                            tempKey.set("GAP");
                            orig_gap = obj.get(tempKey);
                        }
                        obj.lobjSet(new object[] { "GAP", gTp }, maxVal);
                    }
                }
            }
            // Outside equal-gap mode, the outline is shifted inward by the gaps and tangency is
            // tested again. |= only adds joints, so a joint found earlier stays selected.
            if (!isEqual)
            {
                double gapHead = 0.0;
                double gapSill = 0.0;
                double gapLeft = 0.0;
                double gapRight = 0.0;
                obj.lobjGet(new object[] { "GAP", "HEAD" }, ref gapHead);
                obj.lobjGet(new object[] { "GAP", "SILL" }, ref gapSill);
                obj.lobjGet(new object[] { "GAP", "LEFT" }, ref gapLeft);
                obj.lobjGet(new object[] { "GAP", "RIGHT" }, ref gapRight);
                double[] gapOffsets = new double[] { -gapSill, -gapRight, -gapHead, -gapLeft };
                outl.offset(gapOffsets, true);
                headTang |= Main.gVxIsTang(outl.getVertex(2), outl.getVertex(3), outl.getVertex(2).p2);
                leftTang |= Main.gVxIsTang(outl.getVertex(1), outl.getVertex(2), outl.getVertex(1).p2);
            }
            if (headTang || leftTang)
            {
                // Receptors follow the same side selection as the gaps.
                string[] recTypes = new string[] { "HEAD" };
                if (headTang)
                {
                    recTypes = CplArray.Append(recTypes, "LEFT");
                }
                if (leftTang)
                {
                    recTypes = CplArray.Append(recTypes, "RIGHT");
                }
                string recType = "";
                // An edited receptor side is left out of the rewrite, because its value drives the
                // others.
                if (key.Length > 1 && key[0].ToString() == "RECEPTOR" && CplArray.Contains(recTypes, key[1].ToString()))
                {
                    recType = key[1].ToString();
                    recTypes = CplArray.Remove(recTypes, recType);
                }
                bool hasRec = true;
                // An edit of that side's NBR decides whether receptors are in use; the cast needs
                // val to be a boxed int. Any other receptor edit reaches key[2], so it must have
                // three parts.
                if (recType.Length > 0 && key[2].ToString() == "NBR")
                {
                    hasRec = (int)val == 1;
                }
                else
                {
                    // Otherwise receptors stay in use unless some selected side has NBR stored as
                    // false. A missing NBR counts as in use.
                    foreach (string rTp in recTypes)
                    {
                        bool recTypeInUse = true;
                        if (obj.lobjGet(new object[] { "RECEPTOR", rTp, "NBR"  }, ref recTypeInUse) && !recTypeInUse)
                        {
                            hasRec = false;
                            break;
                        }
                    }
                }
                foreach (string rTp in recTypes)
                {
                    bool recTypeInUse = true;
                    // Every selected side's NBR is aligned to hasRec. HEAD changes raise the
                    // transom flag and the sides raise the mullion flag.
                    if (!obj.lobjGet(new object[] { "RECEPTOR", rTp, "NBR" }, ref recTypeInUse) || recTypeInUse != hasRec)
                    {
                        if (rTp == "HEAD")
                        {
                            needs_recalc_tran = true;
                        }
                        else
                        {
                            needs_recalc_mull = true;
                        }
                        if (orig_rec == null)
                        {
                            tempKey.set("RECEPTOR");
                            orig_rec = obj.get(tempKey);
                        }
                        obj.lobjSet(new object[] { "RECEPTOR", rTp, "NBR" }, hasRec);
                    }
                }
                // With receptors in use, their dimensions are aligned from one source side. The
                // source is the edited side when there is one, otherwise the side with the largest
                // DEDUCTION.
                if (hasRec)
                {
                    string[] rTps = new string[recTypes.Length];
                    recTypes.CopyTo(rTps, 0);
                    string rTp = "";
                    if (recType.Length > 0)
                    {
                        rTp = recType;
                    }
                    else
                    {
                        // Starting at -1.0 with a strict > lets any non-negative deduction win,
                        // and the first side wins a tie. Example: HEAD 12, LEFT 20, RIGHT 20 picks
                        // LEFT.
                        double maxVal = -1.0;
                        foreach (string rTp2 in recTypes)
                        {
                            double tempDbl = 0.0;
                            if (obj.lobjGet(new object[] { "RECEPTOR", rTp2, "DEDUCTION" }, ref tempDbl) && tempDbl > maxVal)
                            {
                                maxVal = tempDbl;
                                rTp = rTp2;
                            }
                        }
                        rTps = CplArray.Remove(recTypes, rTp);
                    }
                    string[] items = new string[] { "WIDTH", "DEDUCTION", "DEPTH", "OVER" };
                    // WIDTH, DEDUCTION, DEPTH and OVER are copied from the source to each other
                    // side where missing or different.
                    foreach (string item in items)
                    {
                        double srcVal = 0.0;
                        obj.lobjGet(new object[] { "RECEPTOR", rTp, item }, ref srcVal);
                        foreach (string rTp2 in rTps)
                        {
                            double tempDbl = 0.0;
                            if (!obj.lobjGet(new object[] { "RECEPTOR", rTp2, item }, ref tempDbl) || tempDbl != srcVal)
                            {
                                if (rTp2 == "HEAD")
                                {
                                    needs_recalc_tran = true;
                                }
                                else
                                {
                                    needs_recalc_mull = true;
                                }
                                if (orig_rec == null)
                                {
                                    tempKey.set("RECEPTOR");
                                    orig_rec = obj.get(tempKey);
                                }
                                obj.lobjSet(new object[] { "RECEPTOR", rTp2, item }, srcVal);
                            }
                        }
                    }
                }
            }
            bool headTranNbr = false;
            obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref headTranNbr);
            // The transom stage runs only when TRANSOM/HEAD/NBR is true.
            if (headTranNbr)
            {
                bool headRecNbr = false;
                bool sillRecNbr = false;
                bool leftRecNbr = false;
                bool rightRecNbr = false;
                double headRecDeduc = 0.0;
                double sillRecDeduc = 0.0;
                double leftRecDeduc = 0.0;
                double rightRecDeduc = 0.0;
                obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref headRecNbr);
                obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref sillRecNbr);
                obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref leftRecNbr);
                obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref rightRecNbr);
                obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref headRecDeduc);
                obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref sillRecDeduc);
                obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref leftRecDeduc);
                obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref rightRecDeduc);
                // The outline is shifted again by the receptor deductions in use, and tangency is
                // tested again on the result.
                double[] recOffsets = new double[] { -(sillRecNbr ? sillRecDeduc : 0.0), -(rightRecNbr ? rightRecDeduc : 0.0), -(headRecNbr ? headRecDeduc : 0.0), -(leftRecNbr ? leftRecDeduc : 0.0) };
                outl.offset(recOffsets, true);
                headTang |= Main.gVxIsTang(outl.getVertex(2), outl.getVertex(3), outl.getVertex(2).p2);
                leftTang |= Main.gVxIsTang(outl.getVertex(1), outl.getVertex(2), outl.getVertex(1).p2);
                if (headTang || leftTang)
                {
                    string[] tranOffsetTypes = new string[] { "HEAD" };
                    if (headTang)
                    {
                        tranOffsetTypes = CplArray.Append(tranOffsetTypes, "LEFT");
                    }
                    if (leftTang)
                    {
                        tranOffsetTypes = CplArray.Append(tranOffsetTypes, "RIGHT");
                    }
                    double headTranInset = 0.0;
                    obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref headTranInset);
                    // A tangent head joint forces the head transom inset to 0.0. A direct edit of
                    // that inset is refused instead of overridden.
                    if (headTranInset != 0.0)
                    {
                        if (key.Length == 3 && key[0].ToString() == "TRANSOM" && key[1].ToString() == "HEAD" && key[2].ToString() == "INSET")
                        {
                            return false;
                        }
                        tempKey.set("TRANSOM");
                        orig_tran = obj.get(tempKey);
                        obj.lobjSet(new object[] { "TRANSOM", "HEAD", "INSET" }, 0.0);
                    }
                    // The DIFFER indices used below are one past the stored INT NBR counts. For
                    // example, TRANSOM/INT/NBR 2 gives index 3.
                    int sillTransomNbr = 0;
                    int numMullions = 0;
                    obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref sillTransomNbr);
                    sillTransomNbr++;
                    obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref numMullions);
                    numMullions++;
                    string differType = "";
                    bool tranIsEqual = false;
                    bool mullIsEqual = false;
                    obj.lobjGet(new object[] { "TRANSOM", "EQUAL" }, ref tranIsEqual);
                    obj.lobjGet(new object[] { "MULLION", "EQUAL" }, ref mullIsEqual);
                    // differType names the bar the edit touched, if any, so that bar becomes the
                    // source. Mullion OUT edits and edits while mullions are equal give BOTH,
                    // which is then treated as LEFT.
                    if (key.Length > 2)
                    {
                        if (key[0].ToString() == "TRANSOM")
                        {
                            if (key[1].ToString() == "HEAD")
                            {
                                differType = "HEAD";
                            }
                            else if (key[1].ToString() == "DIFFER")
                            {
                                // These casts need key[2] to be a boxed int for DIFFER keys.
                                if ((int)key[2] == sillTransomNbr)
                                {
                                    differType = "HEAD";
                                }
                            }
                            else if (tranIsEqual)
                            {
                                differType = "HEAD";
                            }
                        }
                        else if (key[0].ToString() == "MULLION")
                        {
                            if (key[1].ToString() == "OUT")
                            {
                                differType = "BOTH";
                            }
                            else if (key[1].ToString() == "DIFFER")
                            {
                                if ((int)key[2] == 0)
                                {
                                    differType = "LEFT";
                                }
                                else if ((int)key[2] == numMullions)
                                {
                                    differType = "RIGHT";
                                }
                            }
                            else if (mullIsEqual)
                            {
                                differType = "BOTH";
                            }
                        }
                    }
                    if (differType == "BOTH")
                    {
                        differType = "LEFT";
                    }
                    double headTranWidth = 0.0;
                    double leftMullWidth = 0.0;
                    double rightMullWidth = 0.0;
                    bool headTranIsDiffer = false;
                    bool leftMullIsDiffer = false;
                    bool rightMullIsDiffer = false;
                    // A DIFFER entry counts as present when obj.get returns non-null for its key.
                    // Its own values then replace the HEAD or OUT values.
                    tempKey.set(new object[] { "TRANSOM", "DIFFER", sillTransomNbr });
                    headTranIsDiffer = obj.get(tempKey) != null;
                    if (headTranIsDiffer)
                    {
                        obj.lobjGet(new object[] { "TRANSOM", "DIFFER", sillTransomNbr, "WIDTH" }, ref headTranWidth);
                    }
                    else
                    {
                        obj.lobjGet(new object[] { "TRANSOM", "HEAD", "WIDTH" }, ref headTranWidth);
                    }
                    tempKey.set(new object[] { "MULLION", "DIFFER", 0 });
                    leftMullIsDiffer = obj.get(tempKey) != null;
                    // Side mullion widths are read only for sides in the list. Other sides stay
                    // 0.0, so they cannot win the width comparison.
                    if (CplArray.Contains(tranOffsetTypes, "LEFT"))
                    {
                        if (leftMullIsDiffer)
                        {
                            obj.lobjGet(new object[] { "MULLION", "DIFFER", 0, "WIDTH" }, ref leftMullWidth);
                        }
                        else
                        {
                            obj.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref leftMullWidth);
                        }
                    }
                    tempKey.set(new object[] { "MULLION", "DIFFER", numMullions });
                    rightMullIsDiffer = obj.get(tempKey) != null;
                    if (CplArray.Contains(tranOffsetTypes, "RIGHT"))
                    {
                        if (rightMullIsDiffer)
                        {
                            obj.lobjGet(new object[] { "MULLION", "DIFFER", numMullions, "WIDTH" }, ref rightMullWidth);
                        }
                        else
                        {
                            obj.lobjGet(new object[] { "MULLION", "OUT", "WIDTH" }, ref rightMullWidth);
                        }
                    }
                    // The source is differType when it is selected, otherwise the widest bar, with
                    // ties going to HEAD and then LEFT. Example: head 60 and both sides 80 pick
                    // LEFT.
                    string useType = "";
                    if (differType.Length > 0 && CplArray.Contains(tranOffsetTypes, differType))
                    {
                        useType = differType;
                    }
                    else if (headTranWidth >= leftMullWidth && headTranWidth >= rightMullWidth)
                    {
                        useType = "HEAD";
                    }
                    else if (leftMullWidth >= rightMullWidth)
                    {
                        useType = "LEFT";
                    }
                    else
                    {
                        useType = "RIGHT";
                    }
                    tranOffsetTypes = CplArray.Remove(tranOffsetTypes, useType);
                    // The source's key path: the head transom's DIFFER or HEAD entry, or a
                    // mullion's DIFFER or shared OUT entry.
                    object[] useKey = new object[0];
                    if (useType == "HEAD")
                    {
                        if (headTranIsDiffer)
                        {
                            useKey = new object[] { "TRANSOM", "DIFFER", sillTransomNbr };
                        }
                        else
                        {
                            useKey = new object[] { "TRANSOM", "HEAD" };
                        }
                    }
                    else if (useType == "LEFT" && leftMullIsDiffer || useType == "RIGHT" && rightMullIsDiffer)
                    {
                        useKey = new object[] { "MULLION", "DIFFER", useType == "LEFT" ? 0 : numMullions };
                    }
                    else
                    {
                        useKey = new object[] { "MULLION", "OUT" };
                    }
                    foreach (string tType in tranOffsetTypes)
                    {
                        object[] testKey = new object[0];
                        if (tType == "HEAD")
                        {
                            if (headTranIsDiffer)
                            {
                                testKey = new object[] { "TRANSOM", "DIFFER", sillTransomNbr };
                            }
                            else
                            {
                                testKey = new object[] { "TRANSOM", "HEAD" };
                            }
                        }
                        else if (tType == "LEFT" && leftMullIsDiffer || tType == "RIGHT" && rightMullIsDiffer)
                        {
                            testKey = new object[] { "MULLION", "DIFFER", tType == "LEFT" ? 0 : numMullions };
                        }
                        else
                        {
                            testKey = new object[] { "MULLION", "OUT" };
                        }
                        bool diffs = false;
                        // A side needs alignment when its WIDTH, DEPTH or GAP is missing or
                        // differs from the source.
                        string[] items = new string[] { "WIDTH", "DEPTH", "GAP" };
                        foreach (string item in items)
                        {
                            double useVal = 0.0;
                            obj.lobjGet(CplArray.Append(useKey, item), ref useVal);
                            double testVal = 0.0;
                            if (!obj.lobjGet(CplArray.Append(testKey, item), ref testVal) || testVal != useVal)
                            {
                                diffs = true;
                                break;
                            }
                        }
                        if (diffs)
                        {
                            // The TRANSOM or MULLION group is saved before its first change in
                            // this pass.
                            if (tType == "HEAD")
                            {
                                if (orig_tran == null)
                                {
                                    tempKey.set("TRANSOM");
                                    orig_tran = obj.get(tempKey);
                                }
                            }
                            else
                            {
                                if (orig_mull == null)
                                {
                                    tempKey.set("MULLION");
                                    orig_mull = obj.get(tempKey);
                                }
                            }
                            // With equal transoms and no head DIFFER entry, one is created from
                            // HEAD's WIDTH, DEPTH, GAP and STOCK. The head is then changed on its
                            // own, and HEAD itself is left as it is.
                            if (tType == "HEAD" && !headTranIsDiffer && tranIsEqual)
                            {
                                headTranIsDiffer = true;
                                testKey = new object[] { "TRANSOM", "DIFFER", sillTransomNbr };
                                string[] items2 = new string[] { "WIDTH", "DEPTH", "GAP", "STOCK"  };
                                foreach (string item2 in items2)
                                {
                                    double itemVal = 0.0;
                                    if (obj.lobjGet(new object[] { "TRANSOM", "HEAD", item2 }, ref itemVal))
                                    {
                                        obj.lobjSet(new object[] { "TRANSOM", "DIFFER", sillTransomNbr, item2 }, itemVal);
                                    }
                                }
                            }
                            else if (tType == "LEFT" && !leftMullIsDiffer || tType == "RIGHT" && !rightMullIsDiffer)
                            {
                                // A side mullion gets its own DIFFER entry copied from OUT only
                                // when mullions are equal or a single side remains. Otherwise the
                                // shared OUT entry is edited directly.
                                if (mullIsEqual || tranOffsetTypes.Length == 1)
                                {
                                    if (tType == "LEFT")
                                    {
                                        leftMullIsDiffer = true;
                                    }
                                    else
                                    {
                                        rightMullIsDiffer = true;
                                    }
                                    testKey = new object[] { "MULLION", "DIFFER", tType == "LEFT" ? 0 : numMullions };
                                    string[] items2 = new string[] { "WIDTH", "DEPTH", "GAP", "STOCK" };
                                    foreach (string item2 in items2)
                                    {
                                        double itemVal = 0.0;
                                        if (obj.lobjGet(new object[] { "MULLION", "OUT", item2 }, ref itemVal))
                                        {
                                            obj.lobjSet(new object[] { "MULLION", "DIFFER", tType == "LEFT" ? 0 : numMullions, item2 }, itemVal);
                                        }
                                    }
                                }
                            }
                            // Differing items are copied from the source. Only a WIDTH change
                            // raises a recalc flag.
                            foreach (string item in items)
                            {
                                double useVal = 0.0;
                                obj.lobjGet(CplArray.Append(useKey, item), ref useVal);
                                double testVal = 0.0;
                                if (!obj.lobjGet(CplArray.Append(testKey, item), ref testVal) || testVal != useVal)
                                {
                                    if (item == "WIDTH")
                                    {
                                        if (tType == "HEAD")
                                        {
                                            needs_recalc_tran = true;
                                        }
                                        else
                                        {
                                            needs_recalc_mull = true;
                                        }
                                    }
                                    obj.lobjSet(CplArray.Append(testKey, item), (object)useVal);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts receptor values only when width is above deduction and depth is above over.
        /// Otherwise it shows the ATH_OBJ026 error box. Because each test is a negated &lt;=, a NaN
        /// operand passes.
        /// </summary>
        public static bool cpl_front_chk_rec(double width, double deduction, double depth, double over)
        {
            bool retVal = !(width <= deduction) && !(depth <= over);
            if (!retVal)
            {
                System.Windows.Forms.MessageBox.Show(Main.msgGet("ATH_OBJ026", "Eintragung ungültig"), Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return retVal;
        }
    }
}
