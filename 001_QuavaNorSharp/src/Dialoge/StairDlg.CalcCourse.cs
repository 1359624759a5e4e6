/*
 * Computes the plan geometry of stair run c and returns it as a DataItem. Segments are walked in
 * sorted key order, and each iteration hands four corner points and the heading dDir to the next.
 * The inner corners (pStart, pEnd) lie inside the side widths and the outer corners (pLpt1, pLPt2)
 * lie on the full width. Each segment's outlines and both edges are collected, and its two LEN
 * values are written back into obj. If a segment length cannot close a turn, the walk stops and a
 * DataItem with an ERROR path and a proposed length is returned instead of the course.
 */
using QuavaNorSharp.Controls;

using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Media3D;


using Cpl_Net;

using QuavaNorSharp.Basics;
using System.Windows.Interactivity;
using System.Windows.Media.TextFormatting;
using static Cpl_Net.Main;
using System.Windows.Media.Animation;
using System.Runtime.Remoting.Messaging;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        public static DataItem cpl_stair_calc_course(DtaFilePointer obj, int c)
        {
            // The run is entry c under "C"; null is returned when it is missing or not a
            // directory, before anything is written.
            DataItem xc = obj.get(new object[] { "C", c });

            /* Prüfung auf ungültigen Lauf */
            if (xc == null || !xc.isDir()) return null;

            double fuzz = 0.000001;
            // fuzz is the tolerance for every angle comparison below and the smallest length
            // correction proposed in a diagnostic; it stays 1e-6 unless "_RNDA" is configured.
            cfgGet("_RNDA", ref fuzz);

            /* Segmente sortieren, Merken auf Anfang, Ende, Länge und Typ der Segmente */
            bool StStEnd = false;
            bool is_End = false;

            object[] xlsC = new object[0];

            if (obj.dir("C", ref xlsC) && xlsC.Length > 0)
            {
                Array.Sort(xlsC);

                // After sorting, StStEnd marks run c as the lowest run key and is_End as the
                // highest, e.g. keys {1,2,3} with c=1 give StStEnd true and is_End false; a
                // non-int key never matches. Only a run flagged here keeps its incision angle
                // below.
                StStEnd = xlsC[0].GetType() == typeof(int) && (int)xlsC[0] == c;
                is_End = xlsC[xlsC.Length - 1].GetType() == typeof(int) && (int)xlsC[xlsC.Length - 1] == c;
            }

            /* Daten des Segmentdirektory und Keylist einlesen */
            object[] xlsSegm = new object[0];
            DataItem xsSegm = xc.get("SEGM");

            if (xsSegm != null && xsSegm.isDir())
            {
                // Sorted segment keys set the walking order; a segment's successor is simply the
                // next key in this list.
                xsSegm.getKeyList(ref xlsSegm);
                Array.Sort(xlsSegm);
            }

            /* Breiten der Lauflinie ermitteln */
            double dLeftWidth = cpl_stair_string_width(obj, c, "LEFT");
            double dRightWidth = cpl_stair_string_width(obj, c, "RIGHT");

            double dStringWidth = 0.0;

            // The string width is read only when a side width is nonzero and the mount is "LADDER"
            // or "STRING"; otherwise it stays 0 for the VL_STRING outputs at the end.
            if (dLeftWidth != 0.0 || dRightWidth != 0.0)
            {
                string myMount = "";
                xc.get(new string[] { "BEAM", "MOUNT" }, ref myMount);

                if (myMount == "LADDER" || myMount == "STRING")
                {
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", myMount, "WIDTH" }, ref dStringWidth);
                }
            }
            /* Gedrehtes Achsenkreuz und Startpunkte festlegen */
            double dDir = Math.PI / 2.0;

            double dSegmetWidth = 0.0;

            // The first segment's full width sets the initial outer corners: pLpt1 is the origin
            // and pLPt2 is taken at angle dDir - π/2 = 0 from it.
            if (xsSegm != null) xsSegm.get(new object[] { xlsSegm[0], "WIDTH" }, ref dSegmetWidth);

            Point3d pLpt1 = new Point3d();
            Point3d pLPt2 = Main.polar(pLpt1, dDir - Math.PI / 2, dSegmetWidth);

            Point3d pStart = new Point3d(pLpt1);
            Point3d pEnd = new Point3d(pLPt2);

            // Inner corners are pulled in by the side widths along x, e.g. width 1000, left 50,
            // right 60 give pStart.x = 50 and pEnd.x = pLPt2.x - 60.
            pStart.x += dLeftWidth;
            pEnd.x -= dRightWidth;

            /* Breite des Treppenhauses einlesen */
            double dStairWell = 0.0;
            // The stairwell gap only affects turns in middle segments, where a bulge shorter than
            // it is reported; it stays 0 if not set.
            obj.lobjGet(new string[] { "DEFAULT", "PLATFORM", "STAIRWELL" }, ref dStairWell);

            /* Anfangs und Endwinkel einlesen */
            double? dStIncAngle = null;
            double? dEnIncAngle = null;

            obj.lobjGet(new string[] { "DEFAULT", "INCISION", "START" }, ref dStIncAngle);
            obj.lobjGet(new string[] { "DEFAULT", "INCISION", "END" }, ref dEnIncAngle);

            double? dStIncLeg = null;
            double? dEnIncLeg = null;

            // The end incision is kept only for the last run. Its leg is cot(angle) times the
            // clear width of the last segment, e.g. angle π/4 and 1000 - 50 - 60 = 890 give a leg
            // of 890. When sin is 0 the angle is kept but the leg stays null.
            if (dEnIncAngle != null)
            {
                if (is_End)
                {
                    double dLastW = 0.0;
                    if (xsSegm != null) xsSegm.get(new object[] { xlsSegm[xlsSegm.Length - 1], "WIDTH" }, ref dLastW);

                    dLastW -= (dLeftWidth + dRightWidth);

                    if (Math.Sin((double)dEnIncAngle) != 0.0)
                    {
                        dEnIncLeg = Math.Cos((double)dEnIncAngle) / Math.Sin((double)dEnIncAngle) * dLastW;
                    }
                }
                else dEnIncAngle = null;
            }

            // The start incision is computed the same way from the first segment and is kept only
            // for the first run.
            if (dStIncAngle != null)
            {
                if (StStEnd)
                {
                    double dFirstW = 0.0;
                    if (xsSegm != null) xsSegm.get(new object[] { xlsSegm[0], "WIDTH" }, ref dFirstW);

                    dFirstW -= (dLeftWidth + dRightWidth);

                    if (Math.Sin((double)dStIncAngle) != 0.0)
                    {
                        dStIncLeg = Math.Cos((double)dStIncAngle) / Math.Sin((double)dStIncAngle) * dFirstW;

                        string myWalk = "";
                        if (xsSegm != null) xsSegm.get(new object[] { xlsSegm[0], "SIDE" }, ref myWalk);

                        // For side "R" or "L" the right inner corner is moved along dDir by the
                        // leg (forward for R, back for L), and the outer right corner is rebuilt
                        // from it by adding dRightWidth in x. The left corners stay where they
                        // are.
                        if (myWalk == "R" || myWalk == "L")
                        {
                            pEnd = Main.polar(pEnd, dDir, (myWalk == "R") ? (double)dStIncLeg : -(double)dStIncLeg);

                            pLPt2 = new Point3d(pEnd);
                            pLPt2.x += dRightWidth;
                        }
                    }
                }
                else dStIncAngle = null;
            }

            /* Datenobjekt */
            DataItem myCourse = new DataItem();

            /* Fehlerbehandlung initialisieren */
            DataItem myDiag = null;

            /* Segmente vorbelegen */
            VertexArray xvaLeftRes = new VertexArray();
            VertexArray xvaRightRes = new VertexArray();

            // The *0 arrays collect the outer edges on the full width, and the arrays above
            // collect the inner edges inside the side widths. Both get one edge per stored
            // segment.
            VertexArray xvaLeftRes0 = new VertexArray();
            VertexArray xvaRightRes0 = new VertexArray();

            /* Hauptschleife */
            for (int i = 0; i < xlsSegm.Length; i++)
            {
                // A diagnostic ends the walk, so at most one error is reported per call.
                if (myDiag != null) break;

                /*
                 * Das ist ein Segment. Merken
                 */
                DataItem xvSegment = new DataItem();
                DataItem xvHandle = xsSegm.get(xlsSegm[i]);

                /* Prüfung auf gültiges Segment */
                if (xvHandle == null || !xvHandle.isDir())
                {
                    // An invalid segment is skipped without being stored or moving the corners, so
                    // the next segment continues from the same points.
                    continue;
                }

                /* Werte auslesen */
                double dSegWidth = 0.0;
                double dSegLen = 0.0;

                string cSegLen = "";
                string cSegSide = "";

                xvHandle.get("WIDTH", ref dSegWidth);

                // dSegmetWidth is overwritten here with the clear width of this segment.
                dSegmetWidth = dSegWidth - dLeftWidth - dRightWidth;

                // LEN/SIDE names which length key ("A" or "I") holds the given length; the other
                // key is computed below from the turn geometry.
                xvHandle.get(new string[] { "LEN", "SIDE" }, ref cSegLen);
                xvHandle.get(new string[] { "LEN", cSegLen }, ref dSegLen);
                xvHandle.get("SIDE", ref cSegSide);

                /* Parameter aus Segmentliste bestimmen */
                bool first = (i == 0);
                bool last = (i == xlsSegm.Length - 1);
                // A run with a single segment is both first and last, so middle is false and the
                // stairwell check never applies.
                bool middle = !(@first || @last);

                int nextIndex = -1;

                // Only an int key counts as a successor; otherwise nextIndex stays -1 and the
                // segment goes to the last-segment or straight branch.
                if (!@last && xlsSegm[i + 1].GetType() == typeof(int))
                {
                    nextIndex = (int)xlsSegm[i + 1];
                }

                if (nextIndex >= 0)
                {
                    DataItem myNext = xsSegm.get(nextIndex);

                    if (myNext == null || !myNext.isDir())
                    {
                        // As above, a non-directory successor skips this segment without storing
                        // it.
                        continue;
                    }

                    string myNextSide = "";
                    double myNextDir = 0.0;
                    double myNextWidth = 0.0;


                    myNext.get("SIDE", ref myNextSide);
                    myNext.get("DIR", ref myNextDir);
                    myNext.get("WIDTH", ref myNextWidth);

                    // A right turn subtracts the next segment's DIR from the heading and any other
                    // side adds it, e.g. dDir π/2 with next side "R" and DIR π/2 gives gAng(0).
                    double dNewDir = Main.gAng((myNextSide == "R") ? (dDir - myNextDir) : (dDir + myNextDir));

                    Point3d pLptCApne = new Point3d();
                    Point3d pLptCApex = new Point3d();

                    Vertex vBulge = null;

                    bool apple = (cSegLen == "I" && myNextSide == "R") || (cSegLen != "I" && myNextSide != "R");

                    if (first || cSegSide == myNextSide)
                    {
                        apple = !apple;
                    }

                    if (apple)
                    {
                        /* Ecke B ist fest */
                        pLptCApne = Main.polar(pLpt1, dDir, dSegLen);
                        // The next segment's far edge is placed at its width across the new
                        // heading. The right corner is where the right edge along dDir meets that
                        // edge, so the bulge from pLPt2 to pLptCApex measures the other side.
                        Point3d pCApex2 = Main.polar(pLptCApne, dNewDir - (Math.PI / 2.0), myNextWidth);

                        Main.inters(pLPt2, Main.polar(pLPt2, dDir, 1.0), pCApex2, Main.polar(pCApex2, dNewDir, 1.0), false, ref pLptCApex);

                        vBulge = new Vertex(pLPt2, pLptCApex);
                    }
                    else
                    {
                        /* Ecke A ist fest */
                        pLptCApex = Main.polar(pLPt2, dDir, dSegLen);
                        // This mirrors the apple branch: the right corner is fixed at dSegLen and
                        // the left corner is found on the left edge line.
                        Point3d pCApne2 = Main.polar(pLptCApex, dNewDir + (Math.PI / 2.0), myNextWidth);

                        Main.inters(pLpt1, Main.polar(pLpt1, dDir, 1.0), pCApne2, Main.polar(pCApne2, dNewDir, 1.0), false, ref pLptCApne);

                        vBulge = new Vertex(pLpt1, pLptCApne);
                    }

                    // dbulgeLen becomes the length stored under the opposite LEN key and the
                    // measure for every check below.
                    double dbulgeLen = vBulge.bulgLen();

                    // Only an "A" length before a turn is checked for closure. "I" before a right
                    // turn only warns when the segment itself is not on the right, and "I" before
                    // a left turn is not checked.
                    if (cSegLen == "A" && myNextSide == "R")
                    {
                        if (first || cSegSide == "R")
                        {
                            // A zero bulge sets NO_EDGE on that side, but in this branch only for
                            // the first or last segment; a middle segment with zero bulge falls
                            // through to the checks below.
                            if ((first || last) && dbulgeLen == 0.0)
                            {
                                xvSegment.set(new string[] { "RIGHT", "NO_EDGE" }, 1);
                            }
                            else if (Math.Abs(Main.gAng(vBulge.wTan(pLPt2)) - dDir) > fuzz)
                            {
                                // A bulge whose tangent at the fixed corner leaves the heading by
                                // more than fuzz cannot close the turn. The proposed length adds
                                // the bulge and, for middle segments, the stairwell, floored at
                                // fuzz so the proposal always grows.
                                double dAddLen = dbulgeLen + ((middle) ? dStairWell : 0.0);

                                if (dAddLen < fuzz) dAddLen = fuzz;

                                myDiag = new DataItem();
                                // The diagnostic keys the proposed length by run, segment key and
                                // length key, so the caller can tell which value to change.
                                myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dAddLen);
                            }
                            else if (middle)
                            {
                                // For middle segments the bulge must span at least the stairwell,
                                // e.g. dSegLen 1000, stairwell 200 and bulge 150 propose 1000 + 50
                                // = 1050.
                                if (dbulgeLen < dStairWell)
                                {
                                    double dAddLen = dStairWell - dbulgeLen;
                                    if (Math.Abs(dAddLen) < fuzz) dAddLen = fuzz;

                                    myDiag = new DataItem();
                                    myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dAddLen);
                                }
                            }
                        }
                        else
                        {
                            if (dbulgeLen == 0.0)
                            {
                                xvSegment.set(new string[] { "LEFT", "NO_EDGE" }, 1);
                            }
                            else if (Math.Abs(Main.gAng(vBulge.wTan(pLpt1)) - dDir) > fuzz)
                            {
                                myDiag = new DataItem();
                                // Unlike the right-side case, this proposal adds the bare bulge
                                // without the stairwell or the fuzz floor.
                                myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dbulgeLen);
                            }
                            else if (middle)
                            {
                                if (dbulgeLen < dStairWell)
                                {
                                    double dAddLen = dStairWell - dbulgeLen;
                                    if (Math.Abs(dAddLen) < fuzz) dAddLen = fuzz;

                                    myDiag = new DataItem();
                                    myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dAddLen);
                                }
                            }
                        }
                    }
                    else if (cSegLen == "I" && myNextSide == "R")
                    {
                        // This warning only notifies the user; the segment is still built and
                        // stored.
                        if (cSegSide != "R") System.Windows.Forms.MessageBox.Show("Stair_calc_course", Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else if (cSegLen == "A" && myNextSide == "L")
                    {
                        if (first || cSegSide == "L")
                        {
                            // In the left-turn branch NO_EDGE is set for any zero bulge, without
                            // the first/last restriction used for right turns.
                            if (dbulgeLen == 0.0)
                            {
                                xvSegment.set(new string[] { "LEFT", "NO_EDGE" }, 1);
                            }
                            else if (Math.Abs(Main.gAng(vBulge.wTan(pLpt1)) - dDir) > fuzz)
                            {

                                // As at the mirrored check, the stairwell is not added here.
                                double dAddLen = dbulgeLen;

                                myDiag = new DataItem();
                                myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dAddLen);
                            }
                            else if (middle)
                            {
                                if (dbulgeLen < dStairWell)
                                {
                                    double dAddLen = dStairWell - dbulgeLen;
                                    if (Math.Abs(dAddLen) < fuzz) dAddLen = fuzz;

                                    myDiag = new DataItem();
                                    myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dAddLen);
                                }
                            }
                        }
                        else
                        {
                            if (dbulgeLen == 0.0)
                            {
                                // When the segment and its successor turn to different sides, the
                                // right edge is the one checked.
                                xvSegment.set(new string[] { "RIGHT", "NO_EDGE" }, 1);
                            }
                            else if (Math.Abs(Main.gAng(vBulge.wTan(pLPt2)) - dDir) > fuzz)
                            {
                                myDiag = new DataItem();
                                myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dbulgeLen);
                            }
                            else if (middle)
                            {
                                if (dbulgeLen < dStairWell)
                                {
                                    double dAddLen = dStairWell - dbulgeLen;
                                    if (Math.Abs(dAddLen) < fuzz) dAddLen = fuzz;
                                    
                                    myDiag = new DataItem();
                                    myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dAddLen);
                                }
                            }
                        }
                    }

                    // A failed check skips building and storing the segment, and the loop breaks
                    // on the next pass.
                    if (myDiag != null) continue;

                    /*
                     * Treppenformen
                     */
                    Point3d pCApne = new Point3d();
                    Point3d pCApex = new Point3d();

                    // The inner corners at the turn are found by offsetting the left edge by
                    // dLeftWidth under both headings and intersecting the two lines.
                    Point3d pCMpne = Main.polar(pLptCApne, dDir + Math.PI / 2.0, -dLeftWidth);
                    Point3d pCMpex = Main.polar(pLptCApne, dNewDir + (Math.PI / 2.0), -dLeftWidth);

                    Main.inters(pCMpne, Main.polar(pCMpne, dDir, 1.0), pCMpex, Main.polar(pCMpex, dNewDir, 1.0), false, ref pCApne);

                    // The right side does the same with dRightWidth under both headings.
                    Point3d pCMpne2 = Main.polar(pLptCApex, dDir + Math.PI / 2.0, dRightWidth);
                    pCMpex = Main.polar(pLptCApex, dNewDir + (Math.PI / 2.0), dRightWidth);

                    Main.inters(pCMpne2, Main.polar(pCMpne2, dDir, 1.0), pCMpex, Main.polar(pCMpex, dNewDir, 1.0), false, ref pCApex);

                    // The outline runs pStart→pEnd→pCApex→pCApne→pStart. Edge 1 is the right side
                    // in walking direction; edge 3 runs backwards along the left side, hence
                    // revert() before it is appended.
                    VertexArray xvaOutl = new VertexArray(new Vertex(pStart, pEnd));

                    xvaOutl.append(pCApex);
                    xvaOutl.append(pCApne);
                    xvaOutl.append(pStart);

                    xvSegment.set(new string[] { "LOCAL", "OUTL" },  xvaOutl.norm());
                    xvSegment.set(new string[] { "LEN", "SIDE" }, cSegLen);
                    xvSegment.set(new object[] { "LEN", cSegLen }, dSegLen);
                    // The computed bulge goes under the opposite key, e.g. a given "A" length
                    // stores the bulge as "I".
                    xvSegment.set(new object[] { "LEN", (cSegLen == "A") ? "I" : "A" }, dbulgeLen);

                    // 2DFlansch (Innenmaß Treppenhaus) linke Seite 
                    xvaLeftRes.append(xvaOutl.getVertex(3).revert());

                    // 2DFlansch (Innenmaß Treppenhaus) rechte Seite
                    xvaRightRes.append(xvaOutl.getVertex(1));

                    /* nächste Kurve setzen */
                    pStart = new Point3d(pCApne);
                    pEnd = new Point3d(pCApex);

                    // The given and computed lengths are written back into the source data, so obj
                    // is changed even if a later segment fails.
                    obj.set(new object[] { "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen);
                    obj.set(new object[] { "C", c, "SEGM", xlsSegm[i], "LEN", (cSegLen == "A") ? "I" : "A" }, dbulgeLen);


                    //
                    // 3D-Außenmaß (CourseModel)
                    VertexArray xvaOutlA = new VertexArray(new Vertex(pLpt1, pLPt2));

                    xvaOutlA.append(pLptCApex);
                    xvaOutlA.append(pLptCApne);
                    xvaOutlA.append(pLpt1);

                    xvSegment.set(new string[] { "LOCAL", "OUTL0" }, xvaOutlA.norm());

                    // 3DFlansch linke Seite 
                    xvaLeftRes0.append(xvaOutlA.getVertex(3).revert());

                    // 3DFlansch rechte Seite
                    xvaRightRes0.append(xvaOutlA.getVertex(1));


                    /* nächste Kurve anlegen */
                    pLpt1 = new Point3d(pLptCApne);
                    pLPt2 = new Point3d(pLptCApex);
                    // Only this branch changes the heading; the last and straight branches keep
                    // dDir.
                    dDir = dNewDir;
                }
                else if (last && !first)
                {
                    /* letztes Segment */
                    /*
                     * Berechnung der Datenmittellinienübergänge.
                     */
                    Point3d pLptCApne = new Point3d();
                    Point3d pLptCApex = new Point3d();
                    Point3d pCApne = new Point3d();
                    Point3d pCApex = new Point3d();
                    Vertex vBulge = null;
                    double dbulgeLen = 0.0;

                    // For "A" the end line is drawn at the end incision angle from the fixed
                    // corner, or square (π/2) when the angle is null, and crosses the opposite
                    // inner edge. Outer corners are then recovered by offsetting the side widths
                    // back out.
                    if (cSegLen == "A")
                    {
                        if (cSegSide == "R")
                        {
                            /* Ecke A ist fest */
                            pLptCApne = Main.polar(pLpt1, dDir, dSegLen);
                            pCApne = Main.polar(pLptCApne, dDir - Math.PI / 2.0, dLeftWidth);

                            Main.inters(pCApne, Main.polar(pCApne, dDir + (dEnIncAngle != null ? (double)dEnIncAngle : Math.PI / 2.0), 1.0), pEnd, Main.polar(pEnd, dDir, 1.0), false, ref pCApex);

                            pLptCApex = Main.polar(pCApex, dDir - Math.PI / 2.0, dRightWidth);

                            vBulge = new Vertex(pLPt2, pLptCApex);
                            dbulgeLen = vBulge.bulgLen();

                            // Here NO_EDGE is set for any zero bulge; there is no stairwell check
                            // in the last segment.
                            if (dbulgeLen == 0.0)
                            {
                                xvSegment.set(new string[] { "RIGHT", "NO_EDGE" }, 1);
                            }
                            else if (Math.Abs(Main.gAng(vBulge.wTan(pLPt2)) - dDir) > fuzz)
                            {
                                myDiag = new DataItem();
                                myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dbulgeLen);
                            }
                        }
                        else
                        {
                            /* Ecke B ist fest */
                            pLptCApex = Main.polar(pLPt2, dDir, dSegLen);
                            pCApex = Main.polar(pLptCApex, dDir + Math.PI / 2.0, dRightWidth);


                            Main.inters(pCApex, Main.polar(pCApex, dDir - (dEnIncAngle != null ? (double)dEnIncAngle : Math.PI / 2.0), 1.0), pStart, Main.polar(pStart, dDir, 1.0), false, ref pCApne);

                            pLptCApne = Main.polar(pCApne, dDir + Math.PI / 2.0, dLeftWidth);

                            vBulge = new Vertex(pLpt1, pLptCApne);
                            dbulgeLen = vBulge.bulgLen();

                            if (dbulgeLen == 0.0)
                            {
                                xvSegment.set(new string[] { "LEFT", "NO_EDGE" }, 1);
                            }
                            else if (Math.Abs(Main.gAng(vBulge.wTan(pLpt1)) - dDir) > fuzz)
                            {
                                myDiag = new DataItem();
                                myDiag.set(new object[] { "ERROR", "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen + dbulgeLen);
                            }
                        }
                    }
                    else if (cSegLen == "I")
                    {
                        if (cSegSide == "R")
                        {
                            /* Ecke B ist fest */
                            pLptCApex = Main.polar(pLPt2, dDir, dSegLen);

                            Main.inters(pLptCApex, Main.polar(pLptCApex, dDir + (dEnIncAngle != null ? (double)dEnIncAngle : Math.PI / 2.0), 1.0), pLpt1, Main.polar(pLpt1, dDir, 1.0), false, ref pLptCApne);

                            vBulge = new Vertex(pLpt1, pLptCApne);
                            dbulgeLen = vBulge.bulgLen();
                        }
                        else
                        {
                            /* Ecke A ist fest */
                            pLptCApne = Main.polar(pLpt1, dDir, dSegLen);
                            Main.inters(pLptCApne, Main.polar(pLptCApne, dDir - (dEnIncAngle != null ? (double)dEnIncAngle : Math.PI / 2.0), 1.0), pLPt2, Main.polar(pLPt2, dDir, 1.0), false, ref pLptCApex);

                            vBulge = new Vertex(pLPt2, pLptCApex);
                            dbulgeLen = vBulge.bulgLen();
                        }
                    }

                    if (myDiag != null) continue;

                    /*
                     * Segmente erzeugen
                     */
                    if (cSegLen == "I")
                    {
                        // For "I" the inner corners are projected square from the outer corners
                        // onto the inner edge lines; for "A" they were already set above.
                        Main.inters(pStart, Main.polar(pStart, dDir, 1.0), pLptCApne, Main.polar(pLptCApne, dDir + Math.PI / 2, 1.0), false, ref pCApne);
                        Main.inters(pEnd, Main.polar(pEnd, dDir, 1.0), pLptCApex, Main.polar(pLptCApex, dDir + Math.PI / 2, 1.0), false, ref pCApex);
                    }

                    VertexArray xvaOutl = new VertexArray(new Vertex(pStart, pEnd));

                    xvaOutl.append(pCApex);
                    xvaOutl.append(pCApne);
                    xvaOutl.append(pStart);

                    xvSegment.set(new string[] { "LOCAL", "OUTL" }, xvaOutl.norm());
                    xvSegment.set(new string[] { "LEN", "SIDE" }, cSegLen);
                    xvSegment.set(new object[] { "LEN", cSegLen }, dSegLen);
                    xvSegment.set(new object[] { "LEN", (cSegLen == "A") ? "I" : "A" }, dbulgeLen);

                    // 2DFlansch (Innenmaß Treppenhaus) linke Seite 
                    xvaLeftRes.append(xvaOutl.getVertex(3).revert());

                    // 2DFlansch (Innenmaß Treppenhaus) rechte Seite
                    xvaRightRes.append(xvaOutl.getVertex(1));

                    /* nächste Kurve setzen */
                    pStart = new Point3d(pCApne);
                    pEnd = new Point3d(pCApex);

                    obj.set(new object[] { "C", c, "SEGM", xlsSegm[i], "LEN", cSegLen }, dSegLen);
                    obj.set(new object[] { "C", c, "SEGM", xlsSegm[i], "LEN", (cSegLen == "A") ? "I" : "A" }, dbulgeLen);


                    //
                    // 3D-Außenmaß (CourseModel)
                    VertexArray xvaOutlA = new VertexArray(new Vertex(pLpt1, pLPt2));

                    xvaOutlA.append(pLptCApex);
                    xvaOutlA.append(pLptCApne);
                    xvaOutlA.append(pLpt1);

                    xvSegment.set(new string[] { "LOCAL", "OUTL0" }, xvaOutlA.norm());

                    // 3DFlansch linke Seite 
                    xvaLeftRes0.append(xvaOutlA.getVertex(3).revert());

                    // 3DFlansch rechte Seite
                    xvaRightRes0.append(xvaOutlA.getVertex(1));

                    // Only the outer corners are advanced here. The inner corners were already
                    // moved at the assignment above, and nothing follows a last segment.
                    pLpt1 = new Point3d(pLptCApne);
                    pLPt2 = new Point3d(pLptCApex);
                }
                else
                {
                    /*
                    * Übergänge nach aussen gedreht oder gespiegelt.
                    */
                    double dInclen = 0;

                    if (dStIncLeg != null) dInclen += (double)dStIncLeg;
                    if (dEnIncLeg != null) dInclen += (double)dEnIncLeg;

                    // For an "A" length the summed legs are negated before they are added to one
                    // side.
                    if (cSegLen == "A") dInclen = -dInclen;

                    // dopple picks which outer corner gets the incision length: the left one for
                    // I/R or non-I/non-R. Example: "I", side "R", start leg 890 and no end leg
                    // give pCApne at dSegLen + 890 and pCApex at dSegLen.
                    bool dopple = (cSegLen == "I" && cSegSide == "R") || (cSegLen != "I" && cSegSide != "R");

                    Point3d pCApne = Main.polar(pLpt1, dDir, dSegLen + (dopple ? dInclen : 0.0));
                    Point3d pCApex = Main.polar(pLPt2, dDir, dSegLen + (dopple == false ? dInclen : 0.0));

                    Vertex BulgeA = new Vertex(pLpt1, pCApne);
                    Vertex BulgeB = new Vertex(pLPt2, pCApex);

                    // With side "R" the "I" length is measured on the right (B) and "A" on the
                    // left (A); other sides swap them.
                    double dbulgeAlen = (cSegSide == "R") ? BulgeB.bulgLen() : BulgeA.bulgLen();
                    double dbulgeBlen = (cSegSide == "R") ? BulgeA.bulgLen() : BulgeB.bulgLen();

                    if (myDiag != null) continue;

                    Point3d pApne = new Point3d();
                    Point3d pApex = new Point3d();

                    // The inner corners are where the inner edge lines cross the end line from
                    // pCApne to pCApex.
                    Main.inters(pStart, Main.polar(pStart, dDir, 1.0), pCApne, pCApex, false, ref pApne);
                    Main.inters(pEnd, Main.polar(pEnd, dDir, 1.0), pCApne, pCApex, false, ref pApex);

                    VertexArray xvaOutl = new VertexArray(new Vertex(pStart, pEnd));

                    xvaOutl.append(pApex);
                    xvaOutl.append(pApne);
                    xvaOutl.append(pStart);

                    xvSegment.set(new string[] { "LOCAL", "OUTL" }, xvaOutl.norm());
                    xvSegment.set(new string[] { "LEN", "SIDE" }, cSegLen);

                    // 2DFlansch (Innenmaß Treppenhaus) linke Seite 
                    xvaLeftRes.append(xvaOutl.getVertex(3).revert());

                    // 2DFlansch (Innenmaß Treppenhaus) rechte Seite
                    xvaRightRes.append(xvaOutl.getVertex(1));

                    // Both LEN values are written back from the geometry, replacing the given
                    // length too.
                    obj.set(new object[] { "C", c, "SEGM", xlsSegm[i], "LEN", "I" }, dbulgeAlen);
                    obj.set(new object[] { "C", c, "SEGM", xlsSegm[i], "LEN", "A" }, dbulgeBlen);

                    //
                    // 3D-Außenmaß (CourseModel)
                    VertexArray xvaOutlA = new VertexArray(new Vertex(pLpt1, pLPt2));

                    xvaOutlA.append(pCApex);
                    xvaOutlA.append(pCApne);
                    xvaOutlA.append(pLpt1);

                    xvSegment.set(new string[] { "LOCAL", "OUTL0" }, xvaOutlA.norm());

                    // 3DFlansch linke Seite 
                    xvaLeftRes0.append(xvaOutlA.getVertex(3).revert());

                    // 3DFlansch rechte Seite
                    xvaRightRes0.append(xvaOutlA.getVertex(1));


                    pLpt1 = new Point3d(pCApne);
                    pLPt2 = new Point3d(pCApex);
                }

                // Each segment that got through its branch is stored under its own key.
                myCourse.set(new object[] { "SEGM", xlsSegm[i] }, xvSegment);
            }

            /* Fehlerauswertung */
            if (myDiag != null)
            {
                // The diagnostic replaces the whole result; edges, walkline and railing are not
                // computed.
                return myDiag;
            }

            /* Kantenpunkte bestimmen */
            Vertex xvStair0dk = new Vertex(xvaLeftRes.getVertex(0).p1, xvaRightRes.getVertex(0).p1);
            Vertex xvStair1dk = new Vertex(xvaRightRes.getVertex(-1).p2, xvaLeftRes.getVertex(-1).p2);

            /* Breite für Verschleifung bestimmen */
            double xdWLen = 0.0;

            // WALK_R is the radius passed to gVlFillet for the walkline.
            obj.lobjGet(new string[] { "DEFAULT", "COURSE", "WALK_R" }, ref xdWLen);

            /* spezielle Verschliffung, Entfernung von Extrapunkten zwischen Bögen (Verschliff Start/Ende) */
            string myLand = "";
            // Sides are looked up only when the run has no LANDING and its segment type is not
            // "LIN"; otherwise the walkline is requested with an empty side.
            if (obj.get(new object[] { "C", c, "LANDING" }) == null && cpl_stair_segment_ctype(obj, c) != "LIN") myLand = cpl_stair_segment_sides(obj, c);

            VertexArray xvaStairWe1 = null;

            if (myLand == "R" || myLand == "L")
            {
                xvaStairWe1 = cpl_stair_calc_course_walkline(obj, c, (myLand == "R") ? "RIGHT" : "LEFT", xvaLeftRes0, xvaRightRes0);
            }
            else
            {
                xvaStairWe1 = cpl_stair_calc_course_walkline(obj, c, "", xvaLeftRes0, xvaRightRes0);
            }

            Point3d pInters1 = new Point3d();
            Point3d pInters2 = new Point3d();

            // The walkline's first and last edges are intersected with the start and end edges,
            // and its endpoints are moved onto those edges.
            Main.inters(xvStair0dk.p1, xvStair0dk.p2, xvaStairWe1.getVertex(0).p1, xvaStairWe1.getVertex(0).p2, false, ref pInters1);
            Main.inters(xvStair1dk.p1, xvStair1dk.p2, xvaStairWe1.getVertex(-1).p1, xvaStairWe1.getVertex(-1).p2, false, ref pInters2);

            xvaStairWe1.setStartPoint(pInters1);
            xvaStairWe1.setEndPoint(pInters2);

            // The filleted copy goes to WALK; the unfilleted one is kept as WALK0.
            VertexArray xvaStairWe = Main.gVlFillet(xvaStairWe1, xdWLen);

            /* 2DOutl für Export */
            myCourse.set(new object[] { "LEFT", "VL" }, xvaLeftRes);
            myCourse.set(new object[] { "RIGHT", "VL" }, xvaRightRes);

            myCourse.set(new object[] { "LEFT", "VL0" }, xvaLeftRes0);
            myCourse.set(new object[] { "RIGHT", "VL0" }, xvaRightRes0);

            myCourse.set("WALK", new Vertex2Array(xvaStairWe));
            myCourse.set("WALK0", xvaStairWe1);

            // Incision edges are stored only when the angle survived the first/last run test
            // above.
            if (dStIncAngle != null)
            {
                myCourse.set(new object[] { "INCISION", "START", "VX" }, xvStair0dk);
            }

            if (dEnIncAngle != null)
            {
                myCourse.set(new object[] { "INCISION", "END", "VX" }, xvStair1dk);
            }

            /* 2DOutl für Export Haltelinie bei String- und Leiter */
            if (dLeftWidth != 0.0 && dLeftWidth != dStringWidth)
            {
                VertexArray xvaL = new VertexArray(xvaLeftRes0);
                xvaL.offset(dStringWidth);

                myCourse.set(new object[] { "LEFT", "VL_STRING" }, xvaL);
            }

            if (dRightWidth != 0.0 && dRightWidth != dStringWidth)
            {
                VertexArray xvaR = new VertexArray(xvaRightRes0);
                xvaR.offset(-dStringWidth);

                myCourse.set(new object[] { "RIGHT", "VL_STRING" }, xvaR);
            }

            /* Geländer aufrufen */
            myCourse.set("RAILING", cpl_stair_calc_course_handrail(obj, c, xvaLeftRes0, xvaRightRes0));

            /* Ausgabe aller Datenobjekte */
            Point3d pL1v1 = new Point3d();
            Point3d pL1v2 = new Point3d();

            Point3d pL2v1 = new Point3d();
            Point3d pL2v2 = new Point3d();

            xvaLeftRes0.extents(ref pL1v1, ref pL1v2);
            xvaRightRes0.extents(ref pL2v1, ref pL2v2);

            // The extents test whether the left and right outer edges overlap in y, e.g. left
            // 0..3000 and right 500..2800 overlap. Only then is the landing or distort step run,
            // and either one receives myCourse by ref.
            if (pL1v2.y > pL2v1.y && pL2v2.y > pL1v1.y)
            {
                if (obj.get(new object[] { "C", c, "LANDING" }) != null)
                {
                    cpl_stair_calc_course_landing(obj, ref myCourse, c);
                }
                else
                {
                    cpl_stair_calc_course_distort(obj, ref myCourse, c);
                }
            }

            return myCourse;
        }
    }
}
