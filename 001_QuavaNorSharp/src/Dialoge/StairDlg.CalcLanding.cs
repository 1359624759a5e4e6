/*
 * Lays out the treads and landings of stair segment c for three segment kinds: a P2 run with one
 * or two landings, a P4 run with one landing between its first and last edge segments, and a
 * straight LIN run with one landing. Step limits come from the DEFAULT/STEP settings of obj,
 * segment data from obj's C/c entry, and the edge polylines, walk line and incision vertices from
 * erg. Each kind sizes its run lengths into whole treads with cpl_stair_calc_s, splits the walk
 * runs into pieces, and passes each piece through one shared DataItem template to
 * cpl_stair_calc_step_data. Results go back into erg as PROP, WALK and numbered STEP entries, and
 * landing sizes are written to obj under C/c/LANDING.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Method for stair, calculate course stairs with landing
        /// </summary>
        public static bool cpl_stair_calc_course_landing(DtaFilePointer obj, ref DataItem erg, int c)
        {
            // Returns false before any read or write when either container is null. A segment type
            // other than P2, P4 or LIN falls through every branch and returns true with erg
            // unchanged.
            if (obj == null || erg == null)
                return false;

            // Stair Segment Type
            string ctype = StairDlg.cpl_stair_segment_ctype(obj, c);

            #region Parameter
            // Tread (A_) and riser (S_) limits are passed unchanged to every cpl_stair_calc_s call
            // below.
            double a_min = 0, a_max = 0;
            double s_min = 0, s_max = 0;
            // u is stored as U in the step template and is the base of the OFFSET value.
            double u = 0;

            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref u);
            #endregion

            #region Attribute Segment
            bool startA = false;
            bool endA = false;
            bool sinter = false;
            double sthick = 0;
            double athick = 0;

            string S_A_S = "", S_A_E = "";

            // An end counts as the A kind only when its STEP entry can be read and equals "A",
            // otherwise false. startA puts the first tread at height 0 and skips the separate
            // riser-only start step; endA removes the end riser from the very last tread.
            startA = obj.lobjGet(new object[] { "C", c, "START", "STEP" }, ref S_A_S) ? S_A_S == "A" : false;
            endA = obj.lobjGet(new object[] { "C", c, "END", "STEP" }, ref S_A_E) ? S_A_E == "A" : false;
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref sinter);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref sthick);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_THICK" }, ref athick);

            // OFFSET adds the step thickness to u only when S_INTER is set, e.g. u 0.02 and
            // S_THICK 0.04 give 0.06, otherwise 0.02.
            double offsetx = sinter ? u + sthick : u;
            #endregion

            // The segment entry must be a directory, since HEIGHT, START, END, LANDING and SEGM
            // are read from it below.
            DataItem dia = obj.get(new object[] { "C", c });
            if (dia == null || !dia.isDir())
                return false;

            #region Step Parameter
            double h = 0;
            bool endS = false, startS = false;
            // h is the total height the segment climbs; each kind divides it by its own riser
            // count.
            dia.get("HEIGHT", ref h);
            string S_E_S = "", S_E_E = "";
            // startS and endS come from the segment entry itself and only reduce the riser counts,
            // while startA and endA, read through lobjGet, change the step data.
            startS = dia.get(new string[] { "START", "STEP" }, ref S_E_S) ? S_E_S == "A" : false;
            endS = dia.get(new string[] { "END", "STEP" }, ref S_E_E) ? S_E_E == "A" : false;
            #endregion

            #region Prepare
            VertexArray tris = new VertexArray();
            VertexArray lins = new VertexArray();
            VertexArray wvls = new VertexArray();
            Vertex firstV = new Vertex();
            Vertex endV = new Vertex();

            // tris holds the LEFT edge polyline and lins the RIGHT one; the branches choose one of
            // them as the edge on which the step corners are placed.
            erg.get(new string[] { "LEFT", "VL" }, ref tris);
            erg.get(new string[] { "RIGHT", "VL" }, ref lins);

            Vertex2Array wws = new Vertex2Array();
            // Only the first array of WALK serves as the walk line; every branch below reads
            // vertices from it.
            if (erg.get("WALK", ref wws) && wws.len() > 0)
            {
                wvls = wws.getVertexArray(0);
            }
            #endregion

            // A missing incision vertex becomes null, and the branches then place the first or
            // last step corner on the edge instead of at the incision point.
            if (erg.get(new string[] { "INCISION", "START", "VX" }, ref firstV) == false)
                firstV = null;
            if (erg.get(new string[] { "INCISION", "END", "VX" }, ref endV) == false)
                endV = null;

            #region Setting-Data
            // d is one step template reused for every cpl_stair_calc_step_data call: the fixed
            // entries are set here, and each step overwrites PX1, PX2, MP1, MP2 and sometimes A
            // before the call, so anything not replaced carries over from the previous step.
            DataItem d = new DataItem();
            d.set("LEFT", tris);
            d.set("RIGHT", lins);
            d.set("S_THICK", sthick);
            d.set("U", u);
            d.set("OFFSET", offsetx);
            d.set("IS_A_START", startA);
            d.set("IS_A_END", endA);
            #endregion

            #region Stair Run
            // P2: the walk line is cut at the edge corners sp1 and sp2 into three runs v1, v2, v3;
            // the middle run either becomes one full landing or is stepped itself between two
            // landings.
            if (ctype == "P2")
            {
                #region Variable
                bool Lfull = false;
                string Lside = "S";
                string SEGMside = "";

                // Lside starts as "S" and keeps that unless the segment stores a side; in the
                // two-landing case it decides where the stepped middle run sits.
                dia.get(new object[] { "LANDING", 0, "FULL" }, ref Lfull);
                dia.get(new object[] { "LANDING", 0, "SIDE" }, ref Lside);
                dia.get(new object[] { "SEGM", 0, "SIDE" }, ref SEGMside);
                #endregion

                #region Calc Data
                Vertex v1 = null, v2 = null, v3 = null;
                double b1 = 0, b2 = 0, b3 = 0;

                // sp1 and sp2 are the inner corners of the edge chosen by SEGMside (RIGHT for "R",
                // LEFT otherwise): the end of its first segment and the start of its last. The
                // step corners later go on the other edge.
                Point3d sp1 = SEGMside != "R" ? tris.getVertex(0).p2 : lins.getVertex(0).p2;
                Point3d sp2 = SEGMside != "R" ? tris.getVertex(-1).p1 : lins.getVertex(-1).p1;

                // Walk vertices 0, 2, 4 and the last are read, so this case expects at least five
                // walk vertices. v1 runs from the walk start to sp1's lotp point on vertex 0, v2
                // between the lotp points of sp1 and sp2 on vertex 2, v3 from sp2's lotp point on
                // vertex 4 to the walk end.
                Point3d walk1 = wvls.getVertex(0).p1;
                Point3d walk2 = wvls.getVertex(0).lotp(sp1);
                Point3d walk3 = wvls.getVertex(2).lotp(sp1);
                Point3d walk4 = wvls.getVertex(2).lotp(sp2);
                Point3d walk5 = wvls.getVertex(4).lotp(sp2);
                Point3d walk6 = wvls.getVertex(-1).p2;

                v1 = new Vertex(walk1, walk2);
                v2 = new Vertex(walk3, walk4);
                v3 = new Vertex(walk5, walk6);

                b1 = v1.bulgLen();
                b2 = v2.bulgLen();
                b3 = v3.bulgLen();

                // minA is the nominal tread from DEFAULT/STEP/A; it stands in for each landing
                // when the total length is sized and is the unit of the shortening passes below.
                double minA = 0;
                obj.lobjGet(new string[] { "DEFAULT", "STEP", "A" }, ref minA);

                // DIV_ENABLE records whether the middle run is longer than three nominal treads,
                // e.g. minA 0.25 needs b2 above 0.75. It is written before any return below, so it
                // stays set even when the method later returns false.
                obj.@set(new object[] { "C", c, "LANDING", 0, "DIV_ENABLE" }, b2 > 3 * minA);
                #endregion

                // With a full landing the whole middle run is one landing, so any stored second
                // landing entry is cleared first; this also stays cleared on a later false return.
                if (Lfull)
                {
                    obj.@set(new object[] { "C", c, "LANDING", 1 }, null);
                    Vertex w1 = null, w2 = null;
                    int div1 = 0, div2 = 0;
                    double calcH = 0;

                    #region Only Run
                    // The length handed to cpl_stair_calc_s is b1 + b3 plus one nominal tread for
                    // the landing; A is the resulting tread, and NA is compared below with the
                    // treads that fit.
                    DataItem calc1 = cpl_stair_calc_s(
                        c, h, b1 + minA + b3, s_max, s_min, a_max, a_min, startS, endS);
                    double mod = 0, calcA = 0, calcS = 0;
                    calc1.get("A", ref calcA);
                    calc1.get("NA", ref mod);

                    double divb1 = b1, divb3 = b3;
                    // A tread of 0 ends the method with false; otherwise the loop test and the
                    // tread counts would divide by zero.
                    if (calcA == 0)
                        return false;
                    // While NA exceeds 2 plus the whole treads in the uncut b1 and b3, both
                    // lengths are shortened by one hundredth of minA and the sizing is redone;
                    // e.g. b1 1.0, b3 0.8, A 0.27 give the limit 2 + 3 + 2 = 7, and minA 0.25
                    // takes 0.0025 off each per pass. The test keeps using the original b1 and b3
                    // with the new A.
                    while (mod > 2 + (int)(b1 / calcA) + (int)(b3 / calcA))
                    {
                        divb1 -= minA * 0.01;
                        divb3 -= minA * 0.01;
                        calc1 = cpl_stair_calc_s(
                            c, h, divb1 + minA + divb3, s_max, s_min, a_max, a_min, startS, endS);
                        calc1.get("A", ref calcA);
                        calc1.get("NA", ref mod);
                        if (calcA == 0)
                            return false;
                    }
                    // S, the riser height, is read only from the final sizing result.
                    calc1.get("S", ref calcS);
                    if (calcA == 0)
                        return false;
                    // Each outer run is cut back to whole treads: b1 1.0 with A 0.27 gives div1 3
                    // and b1 0.81, so w1 reaches 0.81 from the walk start along the wTan direction
                    // at v1's middle.
                    div1 = (int)(b1 / calcA);
                    b1 = div1 * calcA;
                    Point3d vp2 = Cpl_Net.Main.polar(v1.p1, v1.wTan(v1.mid()), b1);
                    w1 = new Vertex(v1.p1, vp2);

                    div2 = (int)(b3 / calcA);
                    b3 = div2 * calcA;
                    // w2 is fitted the same way but measured back from the walk end v3.p2, so the
                    // cut-off parts of both runs fall into the landing gap between w1 and w2.
                    w2 = new Vertex(Cpl_Net.Main.polar(v3.p2, v3.wTan(v3.mid()), -b3), v3.p2);

                    // WALK is replaced by the two stepped runs only; the landing gap between them
                    // is not part of it.
                    erg.set("PROP", calc1);
                    Vertex2Array walks = new Vertex2Array(new VertexArray(w1));
                    walks.append(new VertexArray(w2));
                    erg.set("WALK", walks);
                    #endregion

                    #region Setting Step Data
                    // IS_RISER_END starts true for every step and is turned off only for the last
                    // tread of the final run when endA is set.
                    d.set("A", calcA);
                    d.set("IS_RISER_END", true);

                    // Heights are step levels: with startA the first tread sits at 0, otherwise
                    // one riser up, because the separate riser-only step 0 is stored at height 0.
                    calcH = startA ? 0 : calcS;

                    DataItem dd = null;
                    // div1 is the piece count passed to g_vl_divide1; the ends of each returned
                    // piece become PX1 and PX2.
                    var cpls1 = cpl.g_vl_divide1(new VertexArray(w1), div1);
                    for (int i = 0; i < cpls1.len(); i++)
                    {
                        VertexArray vls = cpls1.getVertexArray(i);
                        walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                        d.set("PX1", walk1);
                        d.set("PX2", walk2);

                        #region Calc Positon 1
                        // MP1 and MP2 are the lotp points of the piece ends on the first segment
                        // of the edge opposite to the one sp1 came from; the very first corner
                        // takes the start incision point when one exists.
                        walk3 = i == 0 && firstV != null ? firstV.p1 : (SEGMside == "R" ? tris : lins).getVertex(0).lotp(walk1);
                        walk4 = (SEGMside == "R" ? tris : lins).getVertex(0).lotp(walk2);

                        d.set("MP1", walk3);
                        d.set("MP2", walk4);
                        #endregion

                        // erster Schritt
                        if (i == 0 && !startA)
                        {
                            // A copy keeps IS_RISER_START_ONLY out of the shared template, so the
                            // following treads are not marked as start risers. Step 0 is always
                            // stored at height 0.
                            DataItem dds = new DataItem(d);
                            dds.set("IS_RISER_START_ONLY", true);

                            if ((dd = StairDlg.cpl_stair_calc_step_data(dds)) != null)
                            {
                                erg.set(new object[] { "STEP", 0 }, dd);
                                erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                            }
                        }

                        // Tread i is stored at STEP i+1 because index 0 is kept for the start
                        // riser; a null result leaves that index unset, but the height still rises
                        // by one riser.
                        if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                        {
                            erg.set(new object[] { "STEP", i + 1 }, dd);
                            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, calcH);
                        }
                        calcH += calcS;
                    }

                    // The landing spans from the end of w1 to the start of w2, with its corners on
                    // the first and last edge segments; d still holds A = calcA here.
                    walk1 = w1.p2; walk2 = w2.p1;
                    d.set("PX1", walk1);
                    d.set("PX2", walk2);

                    walk3 = (SEGMside == "R" ? tris : lins).getVertex(0).lotp(walk1);
                    walk4 = (SEGMside == "R" ? tris : lins).getVertex(-1).lotp(walk2);
                    d.set("MP1", walk3);
                    d.set("MP2", walk4);

                    if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                    {
                        // The landing follows the last tread of the first run at index cpls1.len()
                        // + 1 and is flagged IS_LANDING.
                        erg.set(new object[] { "STEP", (cpls1.len() + 1) }, dd);
                        erg.set(new object[] { "STEP", (cpls1.len() + 1), "HEIGHT" }, calcH);
                        erg.set(new object[] { "STEP", (cpls1.len() + 1), "IS_LANDING" }, true);
                    }

                    // DEPTH and WIDTH are the Y and X extents that gVlExtmaxY and gVlExtmaxX give
                    // for the landing's VIS lines; if the step data call returned null, an empty
                    // array is measured. HEIGHT is the level reached after the first run.
                    VertexArray erglines = new VertexArray();
                    if (dd != null)
                        dd.get("VIS", ref erglines);
                    obj.@set(new object[] { "C", c, "LANDING", 0, "HEIGHT" }, calcH);
                    obj.@set(new object[] { "C", c, "LANDING", 0, "DEPTH" }, Cpl_Net.Main.gVlExtmaxY(erglines));
                    obj.@set(new object[] { "C", c, "LANDING", 0, "WIDTH" }, Cpl_Net.Main.gVlExtmaxX(erglines));
                    obj.@set(new object[] { "C", c, "LANDING", 0, "SIDE" }, Lside);
                    // The landing takes one riser as well, so the next run starts one riser
                    // higher.
                    calcH += calcS;

                    // Second-run indices start at div1 + 2; with cpls1 holding div1 pieces they
                    // follow the landing at div1 + 1 without a gap.
                    var cpls3 = cpl.g_vl_divide1(new VertexArray(w2), div2);
                    for (int i = 0; i < cpls3.len(); i++)
                    {
                        VertexArray vls = cpls3.getVertexArray(i);
                        walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                        d.set("PX1", walk1);
                        d.set("PX2", walk2);

                        #region Calc Positon 3
                        // Second-run corners use the edge's last segment, and the final corner
                        // takes the end incision point p1 when there is one.
                        walk3 = (SEGMside == "R" ? tris : lins).getVertex(-1).lotp(walk1);
                        walk4 = i == (cpls3.len() - 1) && endV != null ? endV.p1 : (SEGMside == "R" ? tris : lins).getVertex(-1).lotp(walk2);

                        d.set("MP1", walk3);
                        d.set("MP2", walk4);
                        #endregion
                        // With endA the last tread drops its end riser; d is changed in place, and
                        // this is its last use in this branch.
                        if ((i == (cpls3.len() - 1)) & endA)
                            d.set("IS_RISER_END", false);

                        if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                        {
                            erg.set(new object[] { "STEP", (div1 + i + 2) }, dd);
                            erg.set(new object[] { "STEP", (div1 + i + 2), "HEIGHT" }, calcH);
                        }
                        calcH += calcS;
                    }
                    #endregion
                }
                else
                {
                    #region Second Link
                    // Two landings: the middle run keeps whole treads too, so the sizing length
                    // adds one nominal tread per landing, b1 + minA + b2 + minA + b3.
                    Vertex w11 = null, w12 = null;
                    Vertex w21 = null;
                    int div1 = 0, div11 = 0, div2 = 0;
                    double calcH = 0;

                    DataItem calc1 = cpl_stair_calc_s(
                        c, h, b1 + minA + b2 + minA + b3, s_max, s_min, a_max, a_min, startS, endS);
                    double mod = 0, calcA = 0, calcS = 0;
                    calc1.get("A", ref calcA);
                    calc1.get("NA", ref mod);

                    double divb1 = b1, divb2 = b2, divb3 = b3;
                    if (calcA == 0)
                        return false;
                    // Same shortening loop as the full-landing case, now over three runs; b1 1.0,
                    // b2 0.6, b3 0.8 with A 0.27 give the limit 2 + 3 + 2 + 2 = 9 for NA.
                    while (mod > 2 + (int)(b1 / calcA) + (int)(b2 / calcA) + (int)(b3 / calcA))
                    {
                        divb1 -= minA * 0.01;
                        divb2 -= minA * 0.01;
                        divb3 -= minA * 0.01;
                        calc1 = cpl_stair_calc_s(
                            c, h, divb1 + minA + divb2 + minA + divb3, s_max, s_min, a_max, a_min, startS, endS);

                        calc1.get("A", ref calcA);
                        calc1.get("NA", ref mod);
                        if (calcA == 0)
                            return false;
                    }
                    calc1.get("S", ref calcS);
                    if (calcA == 0)
                        return false;

                    // As before, the first run is trimmed to whole treads measured from the walk
                    // start.
                    div1 = (int)(b1 / calcA);
                    b1 = div1 * calcA;
                    Point3d vp2 = Cpl_Net.Main.polar(v1.p1, v1.wTan(v1.mid()), b1);
                    w11 = new Vertex(v1.p1, vp2);

                    // The trimmed middle run is placed on v2 by Lside: "S" keeps its start at
                    // v2.p1, "E" keeps its end at v2.p2, "M" centres it on v2's middle, e.g. b2
                    // 0.54 reaches 0.27 each way. The rest of v2 thus falls to the landing after
                    // it, before it, or half to each.
                    div11 = (int)(b2 / calcA);
                    b2 = div11 * calcA;
                    Point3d wp1 = null, wp2 = null;
                    if (Lside == "S")
                    {
                        wp1 = v2.p1;
                        wp2 = Cpl_Net.Main.polar(wp1, v2.wTan(v2.mid()), b2);
                    }
                    else if (Lside == "E")
                    {
                        wp2 = v2.p2;
                        wp1 = Cpl_Net.Main.polar(wp2, v2.wTan(v2.mid()), -b2);
                    }
                    else if (Lside == "M")
                    {
                        wp1 = Cpl_Net.Main.polar(v2.mid(), v2.wTan(v2.mid()), -0.5 * b2);
                        wp2 = Cpl_Net.Main.polar(v2.mid(), v2.wTan(v2.mid()), 0.5 * b2);
                    }
                    w12 = new Vertex(wp1, wp2);

                    // The last run is anchored at the walk end, as in the full-landing case.
                    div2 = (int)(b3 / calcA);
                    b3 = div2 * calcA;
                    w21 = new Vertex(Cpl_Net.Main.polar(v3.p2, v3.wTan(v3.mid()), -b3), v3.p2);

                    // WALK now holds the three stepped runs, and PROP the final sizing result.
                    erg.set("PROP", calc1);
                    Vertex2Array walks = new Vertex2Array(new VertexArray(w11));
                    walks.append(new VertexArray(w12));
                    walks.append(new VertexArray(w21));
                    erg.set("WALK", walks);

                    d.set("A", calcA);
                    d.set("IS_RISER_END", true);

                    calcH = startA ? 0 : calcS;

                    DataItem dd = null;
                    var cpls1 = cpl.g_vl_divide1(new VertexArray(w11), div1);
                    for (int i = 0; i < cpls1.len(); i++)
                    {
                        VertexArray vls = cpls1.getVertexArray(i);
                        walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                        d.set("PX1", walk1);
                        d.set("PX2", walk2);

                        #region Calc Positon 2
                        walk3 = i == 0 && firstV != null ? firstV.p1 : (SEGMside == "R" ? tris : lins).getVertex(0).lotp(walk1);
                        walk4 = (SEGMside == "R" ? tris : lins).getVertex(0).lotp(walk2);

                        d.set("MP1", walk3);
                        d.set("MP2", walk4);
                        #endregion

                        // erster Schritt
                        if (i == 0 && !startA)
                        {
                            DataItem dds = new DataItem(d);
                            dds.set("IS_RISER_START_ONLY", true);

                            if ((dd = StairDlg.cpl_stair_calc_step_data(dds)) != null)
                            {
                                erg.set(new object[] { "STEP", 0 }, dd);
                                erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                            }
                        }

                        if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                        {
                            erg.set(new object[] { "STEP", i + 1 }, dd);
                            erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, calcH);
                        }
                        calcH += calcS;
                    }

                    // First landing: from the end of w11 to the start of w12, with corners on edge
                    // segments 0 and 1, so this case reads a second edge segment.
                    walk1 = w11.p2; walk2 = w12.p1;
                    d.set("PX1", walk1);
                    d.set("PX2", walk2);

                    walk3 = (SEGMside == "R" ? tris : lins).getVertex(0).lotp(walk1);
                    walk4 = (SEGMside == "R" ? tris : lins).getVertex(1).lotp(walk2);
                    d.set("MP1", walk3);
                    d.set("MP2", walk4);

                    if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                    {
                        erg.set(new object[] { "STEP", (cpls1.len() + 1) }, dd);
                        erg.set(new object[] { "STEP", (cpls1.len() + 1), "HEIGHT" }, calcH);
                        erg.set(new object[] { "STEP", (cpls1.len() + 1), "IS_LANDING" }, true);
                    }

                    VertexArray erglines = new VertexArray();
                    if (dd != null)
                        dd.get("VIS", ref erglines);
                    // LANDING 0 gets the level after the first run and the Y and X extents of this
                    // landing's VIS lines.
                    obj.@set(new object[] { "C", c, "LANDING", 0, "HEIGHT" }, calcH);
                    obj.@set(new object[] { "C", c, "LANDING", 0, "DEPTH" }, Cpl_Net.Main.gVlExtmaxY(erglines));
                    obj.@set(new object[] { "C", c, "LANDING", 0, "WIDTH" }, Cpl_Net.Main.gVlExtmaxX(erglines));
                    obj.@set(new object[] { "C", c, "LANDING", 0, "SIDE" }, Lside);
                    calcH += calcS;

                    // Middle-run treads put their corners on edge segment 1 and are numbered from
                    // div1 + 2, directly after the first landing.
                    var cpls2 = cpl.g_vl_divide1(new VertexArray(w12), div11);
                    for (int i = 0; i < cpls2.len(); i++)
                    {
                        VertexArray vls = cpls2.getVertexArray(i);
                        walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                        d.set("PX1", walk1);
                        d.set("PX2", walk2);

                        #region Calc Positon 2
                        walk3 = (SEGMside == "R" ? tris : lins).getVertex(1).lotp(walk1);
                        walk4 = (SEGMside == "R" ? tris : lins).getVertex(1).lotp(walk2);

                        d.set("MP1", walk3);
                        d.set("MP2", walk4);
                        #endregion
                        if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                        {
                            erg.set(new object[] { "STEP", (div1 + i + 2) }, dd);
                            erg.set(new object[] { "STEP", (div1 + i + 2), "HEIGHT" }, calcH);
                        }
                        calcH += calcS;
                    }

                    // Second landing: from the end of w12 to the start of w21, with corners on
                    // edge segment 1 and the last segment; it follows the middle treads at div1 +
                    // cpls2.len() + 2.
                    walk1 = w12.p2; walk2 = w21.p1;
                    d.set("PX1", walk1);
                    d.set("PX2", walk2);

                    walk3 = (SEGMside == "R" ? tris : lins).getVertex(1).lotp(walk1);
                    walk4 = (SEGMside == "R" ? tris : lins).getVertex(-1).lotp(walk2);
                    d.set("MP1", walk3);
                    d.set("MP2", walk4);

                    if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                    {
                        erg.set(new object[] { "STEP", (div1 + cpls2.len() + 2) }, dd);
                        erg.set(new object[] { "STEP", (div1 + cpls2.len() + 2), "HEIGHT" }, calcH);
                        erg.set(new object[] { "STEP", (div1 + cpls2.len() + 2), "IS_LANDING" }, true);
                    }

                    erglines = new VertexArray();
                    if (dd != null)
                        dd.get("VIS", ref erglines);
                    obj.@set(new object[] { "C", c, "LANDING", 1, "HEIGHT" }, calcH);
                    // The second landing's extents are measured relative to the wTan direction at
                    // w12's middle, and here the X extent is stored as DEPTH and the Y extent as
                    // WIDTH.
                    obj.@set(new object[] { "C", c, "LANDING", 1, "DEPTH" }, Cpl_Net.Main.gVlExtmaxX(erglines, w12.wTan(w12.mid())));
                    obj.@set(new object[] { "C", c, "LANDING", 1, "WIDTH" }, Cpl_Net.Main.gVlExtmaxY(erglines, w12.wTan(w12.mid())));
                    obj.@set(new object[] { "C", c, "LANDING", 1, "SIDE" }, Lside);
                    calcH += calcS;

                    // Final-run indices start at div1 + div11 + 3, after the start riser, the
                    // first- and middle-run treads and two landings.
                    var cpls3 = cpl.g_vl_divide1(new VertexArray(w21), div2);
                    for (int i = 0; i < cpls3.len(); i++)
                    {
                        VertexArray vls = cpls3.getVertexArray(i);
                        walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                        d.set("PX1", walk1);
                        d.set("PX2", walk2);

                        #region Calc Positon 3
                        walk3 = (SEGMside == "R" ? tris : lins).getVertex(-1).lotp(walk1);
                        walk4 = i == (cpls3.len() - 1) && endV != null ? endV.p1 : (SEGMside == "R" ? tris : lins).getVertex(-1).lotp(walk2);

                        d.set("MP1", walk3);
                        d.set("MP2", walk4);
                        #endregion
                        if ((i == (cpls3.len() - 1)) & endA)
                            d.set("IS_RISER_END", false);

                        if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                        {
                            erg.set(new object[] { "STEP", (div1 + div11 + i + 3) }, dd);
                            erg.set(new object[] { "STEP", (div1 + div11 + i + 3), "HEIGHT" }, calcH);
                        }
                        calcH += calcS;
                    }
                    #endregion
                }
            }
            #endregion

            #region StairCase
            else if (ctype == "P4")
            {
                // P4: the first and last edge segments carry the treads and the space between them
                // is one landing, LANDING 0; Lside decides which run keeps its full length.
                int k = 0;
                string SEGMside = "", Lside = "";

                dia.get(new object[] { "SEGM", 0, "SIDE" }, ref SEGMside);
                dia.get(new object[] { "LANDING", k, "SIDE" }, ref Lside);

                Vertex verts1 = null, verte1 = null;
                int div2 = 0, div3 = 0;
                double step_h = 0;
                Point3d walk1, walk2, walk3, walk4;

                // L1 and L2 are the shorter of the two edges' first and last segment lengths,
                // rounded by g_rndl, and their sum is sized in one call; N is read but recomputed
                // below.
                double L1 = cpl.g_rndl(Math.Min(tris.getVertex(0).bulgLen(), lins.getVertex(0).bulgLen()));
                double L2 = cpl.g_rndl(Math.Min(tris.getVertex(-1).bulgLen(), lins.getVertex(-1).bulgLen()));
                DataItem all = cpl_stair_calc_s(c, h, L1 + L2, s_max, s_min, a_max, a_min, startS, endS);
                int mstep1 = 0;
                double new_a = 0, new_s = 0;
                all.get("N", ref mstep1);
                all.get("A", ref new_a);
                all.get("S", ref new_s);

                #region Segment-Setting
                // l1 is the run fitted exactly (the last run for Lside "E", otherwise the first),
                // and l2 is the other run, which is cut to whole treads.
                double l1 = Lside == "E" ? L2 : L1;
                double l2 = Lside == "E" ? L1 : L2;
                double div_l2 = 0;

                // A zero tread, or an l1 shorter than one tread, ends the method with false.
                if (new_a == 0)
                    return false;

                div2 = (int)(l1 / new_a);
                if (div2 == 0)
                    return false;

                // If l1 is an exact multiple of the tread, l2 keeps its full length. Otherwise the
                // tread becomes l1 / div2: for "E" one more tread makes it smaller, else it grows;
                // e.g. l1 1.0 and A 0.28 give div2 3, then 0.25 for "E" (div2 4) or 0.333. l2 then
                // holds div3 whole treads, div_l2 = div3 * new_a.
                if ((l1 / div2) == new_a)
                {
                    div3 = (int)(l2 / new_a);
                    div_l2 = l2;
                }
                else
                {
                    if (Lside == "E") // MODE
                        div2++;
                    new_a = l1 / div2;
                    div3 = (int)(l2 / new_a);
                    div_l2 = div3 * new_a;
                }

                // After this swap, for both "S" and "E", div3 counts the first run's treads and
                // div2 the last run's, matching the piece counts used below.
                if (Lside == "S") // MODE
                {
                    int exchange = div3; div3 = div2; div2 = exchange;
                }

                // NA is both runs' treads plus the landing; the riser count adds one and drops the
                // start or end riser when startS or endS is set. E.g. div2 4 and div3 3 give 8 and
                // 9, and h 2.7 gives a riser of 0.3.
                mstep1 = div3 + div2 + 1;
                int mstep3 = mstep1 + 1 - (startS ? 1 : 0) - (endS ? 1 : 0);
                if (mstep3 == 0)
                    return false;
                #endregion

                new_s = h / mstep3;

                // The first walk vertex is shortened in place to end after its run length, L1 for
                // "S" and div_l2 otherwise; the last walk vertex is moved to start div_l2 ("S") or
                // L2 before its end.
                verts1 = wvls.getVertex(0); // Anpassung Verts1
                Point3d vs1p2 = Cpl_Net.Main.polar(verts1.p1, verts1.wTan(verts1.mid()), Lside == "S" ? L1 : div_l2);
                verts1.setEndPoint(vs1p2, false);

                verte1 = wvls.getVertex(-1); // Anpassung Verte1
                Point3d ve1p1 = Cpl_Net.Main.polar(verte1.p2, verte1.wTan(verte1.mid()), Lside == "S" ? -div_l2 : -L2);
                verte1.setStartPoint(ve1p1, false);

                // PROP is assembled here from the adjusted values: N the riser count, A the
                // possibly changed tread, S the riser height, NA the tread-plus-landing count.
                erg.set(new string[] { "PROP", "N" }, mstep3);
                erg.set(new string[] { "PROP", "A" }, new_a);
                erg.set(new string[] { "PROP", "S" }, new_s);
                erg.set(new string[] { "PROP", "NA" }, mstep1);
                Vertex2Array walks = new Vertex2Array(new VertexArray(verts1));
                walks.append(new VertexArray(verte1));
                erg.set("WALK", walks);

                #region Calc Walk1
                d.set("A", new_a);
                d.set("IS_RISER_END", true);

                step_h = startA ? 0 : new_s;

                DataItem da = null;
                var cpls1 = cpl.g_vl_divide1(new VertexArray(verts1), div3);
                for (int i = 0; i < cpls1.len(); i++)
                {
                    VertexArray vls = cpls1.getVertexArray(i);
                    walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                    d.set("PX1", walk1);
                    d.set("PX2", walk2);

                    #region Calc Positon-1
                    // In P4 the corners always lie on the LEFT edge (tris), whatever SEGMside
                    // says. For the first tread, the start incision point is brought onto the line
                    // through the step's two corners, and that point replaces the first corner.
                    walk3 = tris.getVertex(0).lotp(walk1);
                    walk4 = tris.getVertex(0).lotp(walk2);

                    if (i == 0)
                    {
                        if (firstV != null)
                            walk3 = new Vertex(walk4, walk3).lotp(firstV.p1);
                    }

                    d.set("MP1", walk3);
                    d.set("MP2", walk4);
                    #endregion

                    // erster Schritt
                    if (i == 0 && !startA)
                    {
                        DataItem das = new DataItem(d);
                        das.set("IS_RISER_START_ONLY", true);

                        if ((da = StairDlg.cpl_stair_calc_step_data(das)) != null)
                        {
                            erg.set(new object[] { "STEP", 0 }, da);
                            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                        }
                    }

                    if ((da = StairDlg.cpl_stair_calc_step_data(d)) != null)
                    {
                        erg.set(new object[] { "STEP", i + 1 }, da);
                        erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, step_h);
                    }
                    step_h += new_s;
                }
                #endregion

                #region Calc Landing
                Vertex landingStart = null;
                // The landing runs from the end of the first walk run to the start of the last;
                // its corners are the LEFT edge points at both ends, and A is set to the straight
                // distance between the run ends, so both the step data and the stored STEP get the
                // landing depth.
                Point3d vs2 = lins.getVertex(0).lotp(verts1.p2);
                Point3d vs1 = tris.getVertex(0).lotp(verts1.p2);
                Point3d ves1 = lins.getVertex(-1).lotp(verte1.p1);
                Point3d ves2 = tris.getVertex(-1).lotp(verte1.p1);
                landingStart = new Vertex(vs1, vs2);
                Vertex landingEnd = new Vertex(ves1, ves2);

                vs1p2 = verts1.p2; ve1p1 = verte1.p1;
                d.set("PX1", vs1p2);
                d.set("PX2", ve1p1);
                d.set("A", vs1p2.distanceTo(ve1p1));
                d.set("MP1", landingStart.p1);
                d.set("MP2", landingEnd.p2);

                if ((da = StairDlg.cpl_stair_calc_step_data(d)) != null)
                {
                    // The landing sits right after the first run's treads, at cpls1.len() + 1.
                    erg.set(new object[] { "STEP", (cpls1.len() + 1) }, da);
                    erg.set(new object[] { "STEP", (cpls1.len() + 1), "HEIGHT" }, step_h);
                    erg.set(new object[] { "STEP", (cpls1.len() + 1), "A" }, vs1p2.distanceTo(ve1p1));
                    erg.set(new object[] { "STEP", (cpls1.len() + 1), "IS_LANDING" }, true);
                }

                VertexArray erglines1 = new VertexArray();
                if (da != null)
                    da.get("VIS", ref erglines1);
                // LANDING 0 receives its level and extents here, but no SIDE entry.
                obj.@set(new object[] { "C", c, "LANDING", 0, "HEIGHT" }, step_h);
                obj.@set(new object[] { "C", c, "LANDING", 0, "DEPTH" }, Cpl_Net.Main.gVlExtmaxY(erglines1));
                obj.@set(new object[] { "C", c, "LANDING", 0, "WIDTH" }, Cpl_Net.Main.gVlExtmaxX(erglines1));
                step_h += new_s;
                #endregion

                #region Calc Walk2
                // A must be reset to the tread because the landing overwrote it.
                d.set("A", new_a);
                var cpls2 = cpl.g_vl_divide1(new VertexArray(verte1), div2);
                for (int i = 0; i < cpls2.len(); i++)
                {
                    VertexArray vls = cpls2.getVertexArray(i);
                    walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                    d.set("PX1", walk1);
                    d.set("PX2", walk2);

                    #region Calc Positon-2
                    walk3 = tris.getVertex(-1).lotp(walk1);

                    // When an end incision exists, the last corner is the gVxIntNear point of the
                    // last LEFT segment and endV, with endV.p2 as reference point.
                    if (i == (cpls2.len() - 1) && endV != null)
                        walk4 = Cpl_Net.Main.gVxIntNear(tris.getVertex(-1), endV, endV.p2);
                    else
                        walk4 = tris.getVertex(-1).lotp(walk2);
                    d.set("MP1", walk3);
                    d.set("MP2", walk4);
                    #endregion
                    if ((i == (cpls2.len() - 1)) & endA)
                        d.set("IS_RISER_END", false);

                    if ((da = StairDlg.cpl_stair_calc_step_data(d)) != null)
                    {
                        // Last-run indices start at div3 + 2, after the start riser, div3 treads
                        // and the landing.
                        erg.set(new object[] { "STEP", (div3 + i + 2) }, da);
                        erg.set(new object[] { "STEP", (div3 + i + 2), "HEIGHT" }, step_h);
                    }
                    step_h += new_s;
                }
                #endregion
            }
            #endregion

            #region Straight
            else if (ctype == "LIN")
            {
                // LIN: a straight run with one landing of fixed DEPTH; DIST gives the length of
                // one run and is rounded up to whole treads.
                int j = 0;
                string side_own = "";
                double sett_depth_own = 0, sett_dist_own = 0;

                dia.get(new object[] { "LANDING", j, "SIDE" }, ref side_own);
                dia.get(new object[] { "LANDING", j, "DEPTH" }, ref sett_depth_own);
                dia.get(new object[] { "LANDING", j, "DIST" }, ref sett_dist_own);

                // The full length is taken from the LEFT edge, and the landing depth is removed
                // before sizing.
                double stairLen = tris.geomLength();
                Vertex part1 = null, part2 = null;
                int div1 = 0, div2 = 0;
                double step_h = 0, new_a = 0;

                DataItem calcu = cpl_stair_calc_s(c, h, stairLen - sett_depth_own, s_max, s_min, a_max, a_min, startS, endS);
                double calcH;
                DataItem dd;
                Vertex vp3;
                VertexArray st_lines;
                double a = 0;
                Point3d walk1, walk2, walk3, walk4;

                calcu.get("A", ref a);

                if (a == 0)
                    return false;
                // DIST is rounded up to whole treads, e.g. DIST 1.0 with A 0.28 gives 3, then 4
                // treads and DIST 1.12; a DIST shorter than one tread ends with false.
                div2 = (int)(sett_dist_own / a);
                if (div2 == 0)
                    return false;
                if ((sett_dist_own / div2) != a)
                    sett_dist_own = (div2 = div2 + 1) * a;

                // The other run takes the rest, with its tread count rounded by g_rndl rather than
                // truncated; by default the DIST run comes after the landing, and for "S" it comes
                // first.
                double length2 = sett_dist_own;
                double length1 = stairLen - sett_depth_own - length2;
                div1 = (int)cpl.g_rndl(length1 / a);

                if (side_own == "S") // MODE
                {
                    double exchange = length1;
                    length1 = length2;
                    length2 = exchange;

                    int exchange2 = div1;
                    div1 = div2;
                    div2 = exchange2;
                }

                // Risers are both runs' treads plus two, less one each for startS and endS; e.g.
                // div1 5 and div2 4 give 11, and h 2.75 a riser of 0.25.
                int mstep = div1 + div2 + 2 - (startS ? 1 : 0) - (endS ? 1 : 0);
                if (mstep == 0)
                    return false;

                step_h = h / mstep;

                // Both parts are laid out from the walk start along the wTan direction of the
                // first walk vertex: part1 covers length1, the landing the next DEPTH, and part2
                // runs from there to the end of the last walk vertex.
                Point3d vp1 = wvls.getVertex(0).p1; // Part1
                Point3d vp1q = Cpl_Net.Main.polar(vp1, wvls.getVertex(0).wTan(vp1), length1);
                Point3d vp1p2 = Cpl_Net.Main.polar(vp1, wvls.getVertex(0).wTan(vp1), length1 + sett_depth_own);
                part1 = new Vertex(vp1, vp1q);

                Point3d vp2q = wvls.getVertex(-1).p2; // Part2
                part2 = new Vertex(vp1p2, vp2q);

                // PROP gets S, A and N only; NA is not written in this case.
                erg.set(new string[] { "PROP", "S" }, step_h);
                erg.set(new string[] { "PROP", "A" }, new_a = a);
                erg.set(new string[] { "PROP", "N" }, mstep);
                Vertex2Array walks = new Vertex2Array(new VertexArray(part1));
                walks.append(new VertexArray(part2));
                erg.set("WALK", walks);

                #region Calc Step
                d.set("A", new_a);
                d.set("IS_RISER_END", true);

                calcH = startA ? 0 : step_h;

                dd = null;
                var cpls1 = cpl.g_vl_divide1(new VertexArray(part1), div1);

                for (int i = 0; i < cpls1.len(); i++)
                {
                    VertexArray vls = cpls1.getVertexArray(i);
                    walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                    d.set("PX1", walk1);
                    d.set("PX2", walk2);

                    #region Calc Positon-1
                    // First-part treads have their corners on the first segment of the LEFT edge.
                    walk4 = tris.getVertex(0).lotp(walk2);
                    if (i == 0)
                    {
                        // The first step of the straight flight starts at the incision point, or
                        // else on the same edge as its other corner.
                        walk3 = firstV != null ? firstV.p1 : tris.getVertex(0).lotp(walk1);
                    }
                    else
                    {
                        walk3 = tris.getVertex(0).lotp(walk1);
                    }
                    #endregion

                    d.set("MP1", walk3);
                    d.set("MP2", walk4);

                    // erster Schritt
                    if (i == 0 && !startA)
                    {
                        DataItem dds = new DataItem(d);
                        dds.set("IS_RISER_START_ONLY", true);

                        if ((dd = StairDlg.cpl_stair_calc_step_data(dds)) != null)
                        {
                            erg.set(new object[] { "STEP", 0 }, dd);
                            erg.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
                        }
                    }

                    if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                    {
                        erg.set(new object[] { "STEP", i + 1 }, dd);
                        erg.set(new object[] { "STEP", i + 1, "HEIGHT" }, calcH);
                    }
                    calcH += step_h;
                }
                #endregion

                #region Landing
                vp3 = null;
                // The landing corners used are the LEFT edge points at part1's end and part2's
                // start; the RIGHT edge points go into vp3 and vp3x, but only their LEFT ends
                // become MP1 and MP2.
                Point3d vp3m1 = tris.getVertex(0).lotp(part1.p2);
                Point3d vp3p1 = lins.getVertex(0).lotp(part1.p2);
                Point3d vp3p2 = lins.getVertex(0).lotp(part2.p1);
                Point3d vp3m2 = tris.getVertex(0).lotp(part2.p1);
                vp3 = new Vertex(vp3m1, vp3p1);
                Vertex vp3x = new Vertex(vp3p2, vp3m2);
                Vertex vlp = vp3;
                Vertex vpx = vp3x;

                walk1 = part1.p2; walk2 = part2.p1;
                d.set("PX1", walk1);
                d.set("PX2", walk2);
                // A is the landing length between the two parts and is also stored on the
                // landing's STEP.
                d.set("A", walk1.distanceTo(walk2));

                walk3 = vlp.p1;
                walk4 = vpx.p2;
                d.set("MP1", walk3);
                d.set("MP2", walk4);

                if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                {
                    erg.set(new object[] { "STEP", (cpls1.len() + 1) }, dd);
                    erg.set(new object[] { "STEP", (cpls1.len() + 1), "HEIGHT" }, calcH);
                    erg.set(new object[] { "STEP", (cpls1.len() + 1), "A" }, walk1.distanceTo(walk2));
                    erg.set(new object[] { "STEP", (cpls1.len() + 1), "IS_LANDING" }, true);
                }

                st_lines = new VertexArray();
                if (dd != null)
                    dd.get("VIS", ref st_lines);
                // The rounded DIST is written back, so the stored distance is a whole number of
                // treads; WIDTH is the X extent of the landing's VIS lines and HEIGHT its level.
                obj.@set(new object[] { "C", c, "LANDING", j, "DIST" }, sett_dist_own);
                obj.@set(new object[] { "C", c, "LANDING", j, "WIDTH" }, Cpl_Net.Main.gVlExtmaxX(st_lines));
                obj.@set(new object[] { "C", c, "LANDING", j, "HEIGHT" }, calcH);
                calcH += step_h;
                #endregion

                #region Calc Step-2
                // A is reset to the tread because the landing overwrote it.
                d.set("A", new_a);
                var cpls2 = cpl.g_vl_divide1(new VertexArray(part2), div2);
                for (int i = 0; i < cpls2.len(); i++)
                {
                    VertexArray vls = cpls2.getVertexArray(i);
                    walk1 = vls.getVertex(0).p1; walk2 = vls.getVertex(-1).p2;
                    d.set("PX1", walk1);
                    d.set("PX2", walk2);

                    #region Calc Positon-1
                    // Second-part corners use the last LEFT segment; the final corner takes
                    // endV.p2 when an end incision exists, while the P2 branch uses endV.p1.
                    walk3 = tris.getVertex(-1).lotp(walk1);

                    if (i == (cpls2.len() - 1))
                    {
                        walk4 = endV != null ? endV.p2 : tris.getVertex(-1).lotp(walk2);
                    }
                    else
                        walk4 = tris.getVertex(-1).lotp(walk2);
                    d.set("MP1", walk3);
                    d.set("MP2", walk4);
                    #endregion
                    if ((i == (cpls2.len() - 1)) & endA)
                        d.set("IS_RISER_END", false);

                    if ((dd = StairDlg.cpl_stair_calc_step_data(d)) != null)
                    {
                        // Indices start at div1 + 2, after the start riser, div1 treads and the
                        // landing at cpls1.len() + 1.
                        erg.set(new object[] { "STEP", (div1 + i + 2) }, dd);
                        erg.set(new object[] { "STEP", (div1 + i + 2), "HEIGHT" }, calcH);
                    }
                    calcH += step_h;
                }
                #endregion
            }
            #endregion

            // Reached by every branch that completes and by any segment type other than P2, P4 and
            // LIN.
            return true;
        }
    }
}
