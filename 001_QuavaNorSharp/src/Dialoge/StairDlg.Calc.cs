/*
 * Computes, for each numbered entry under "C" of a stair data object, a result DataItem holding
 * outlines, side lines, widths, heights and start and end placement matrices, and collects them
 * under "C" in one result that is also stored through Main.cfgSet. Entries are walked in ascending
 * integer key order and chained through two running values: mtxPrev, the end frame of the last
 * processed piece, which becomes the next piece's "MTX", and heightPrev, the accumulated height.
 * COURSE, SPINDLE and SPIRAL flights are built by separate cpl_stair_calc_* helpers and then given
 * an end frame, heights and, for COURSE, an outline and walk line. PLATFORM pieces are built here
 * from their own settings and from the entries at key - 1 and key + 1, so they depend on the data
 * stored for those neighbours.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using System;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        #region STATIC

        /// <summary>
        /// Returns the result DataItem, with each processed entry stored at {"C", key}. An entry
        /// whose TYPE is none of COURSE, SPINDLE, SPIRAL or PLATFORM reaches the final res.set with
        /// lobj still null. A flight whose helper returns null is skipped by continue and gets no
        /// entry at all.
        /// </summary>
        public static DataItem cpl_stair_calc(DtaFilePointer obj) {

            // mtxPrev starts as a default Matrix3d. After each flight or platform it holds that
            // piece's end frame, which the next piece copies as its start frame, so pieces are
            // placed one after another.
            Matrix3d mtxPrev = new Matrix3d();
            // Running height at the start of the current piece. Only flights add to it; platforms
            // leave it unchanged.
            double heightPrev = 0;
            DataItem res = new DataItem();

            double EPS = 1e-5;
            Point3dTol pnt3dTol = new Point3dTol(EPS);

            object[] keys = { };
            // The comparator puts integer keys first in ascending order and leaves non-integers
            // after them, equal among themselves. For example, {3, "X", 1} becomes {1, 3, "X"}.
            // The order matters because mtxPrev and heightPrev carry over from entry to entry. If
            // dir fails, keys stays empty and nothing is computed.
            if (obj.dir("C", ref keys)) Array.Sort(keys, (a, b) => (a is int && b is int) ? ((int)a).CompareTo((int)b) : (a is int ? -1 : (b is int ? 1 : 0)));
            for (int i = 0; i < keys.Length; i++) {
                DataItem lobj = null;
                // Non-integer keys, sorted to the end, are skipped here. Entries that are missing
                // or are not directories are skipped at the next check, and mtxPrev and heightPrev
                // stay as they were.
                if (keys[i].GetType() != typeof(int)) continue;
                int key = (int)keys[i];
                DataItem li = obj.get(new object[] { "C", key });
                if (li == null || !li.isDir()) continue;

                string type = "";
                li.get("TYPE", ref type);

                // A separate copy, so that the later setCoordSystem call or reassignment of
                // mtxPrev leaves this piece's start frame as it was.
                Matrix3d mtx = new Matrix3d(mtxPrev);

                if (type == "COURSE" || type == "SPINDLE" || type == "SPIRAL") {

                    double height = 0;
                    li.get("HEIGHT", ref height);

                    // For example, with heightPrev 0 and HEIGHT 2800, heightNext is 2800 and the
                    // following flight starts at 2800.
                    double heightNext = heightPrev + height;

                    if (type == "COURSE") {
                        lobj = cpl_stair_calc_course(obj, key);

                    } else if (type == "SPINDLE") {
                        lobj = cpl_stair_calc_spindle(obj, key);

                    } else {
                        lobj = cpl_stair_calc_spiral(obj, key);
                    }

                    // A null helper result skips everything below, including the height step, so
                    // the next entry starts from the same frame and height.
                    if (lobj == null) continue;

                    VertexArray vlLeftVl = new VertexArray();
                    VertexArray vlRightVl = new VertexArray();
                    // The VL0 side lines from the helper; their end points fix where the next
                    // piece begins.
                    lobj.get(new string[] { "LEFT", "VL0" }, ref vlLeftVl);
                    lobj.get(new string[] { "RIGHT", "VL0" }, ref vlRightVl);

                    // reverse can only be true for a SPINDLE, and only when its first segment's
                    // SIDE reads "R".
                    bool is_sp = type == "SPINDLE";
                    bool reverse = false;
                    if (is_sp) {
                        string side = "";
                        if (li.get(new object[] { "SEGM", 0, "SIDE" }, ref side)) {
                            reverse = side == "R";
                        }
                    }

                    // Selects the origin and x-direction point of the end frame. COURSE and SPIRAL
                    // use getVertex(-1).p2 on both sides. A SPINDLE that is not reversed uses the
                    // midpoint of the first left vertex and getVertex(-1).p2 on the right. A
                    // reversed SPINDLE uses getVertex(-1).p2 on the left and the midpoint of the
                    // first right vertex. Both points are mapped by mtx before subtracting, so
                    // vecX is in world coordinates.
                    Point3d pt = !is_sp || reverse ? vlLeftVl.getVertex(-1).p2 : vlLeftVl.getVertex(0).mid();
                    Vector3d vecX = (
                        !is_sp || !reverse ? vlRightVl.getVertex(-1).p2 : vlRightVl.getVertex(0).mid()
                        ).asVector().transformBy(mtx).sum(pt.asVector().transformBy(mtx).scale(-1)).normalize();
                    Vector3d vecZ = new Vector3d(Vector3d.kZAxis);
                    // vecY is derived from the fixed world Z axis and vecX, so the end frame keeps
                    // a vertical z axis whatever direction the flight ends in.
                    Vector3d vecY = vecZ.multiply(vecX).normalize();

                    // pt is mapped by mtx so that the origin is in world coordinates. From here on
                    // mtxPrev is the frame handed to the next entry.
                    mtxPrev.setCoordSystem(pt.getTransformedCopy(mtx), vecX, vecY, vecZ);

                    // MTX is this piece's start frame, END/MTX the frame just built, and START and
                    // END HEIGHT bracket the flight's rise.
                    lobj.set("MTX", mtx);

                    lobj.set(new string[] { "END", "MTX" }, mtxPrev);
                    lobj.set(new string[] { "END", "HEIGHT" }, heightNext);
                    lobj.set(new string[] { "START", "HEIGHT" }, heightPrev);

                    if (type == "COURSE") {
                        VertexArray vlL = new VertexArray();
                        VertexArray vlR = new VertexArray();
                        lobj.get(new string[] { "LEFT", "VL" }, ref vlL);
                        lobj.get(new string[] { "RIGHT", "VL" }, ref vlR);

                        // Builds a closed outline. For left rail L0→L1 and right rail R0→R1, it
                        // runs L0→R0, then the right rail, then on to L1, then the left rail
                        // reversed back to L0. Both VL lines need at least one vertex. The
                        // reversed copy is built from a new VertexArray made from vlL, and vlL is
                        // used again for the walk line below.
                        VertexArray vl = new VertexArray(new Vertex(vlL.getVertex(0).p1, vlR.getVertex(0).p1));
                        vl.append(vlR);
                        vl.append(vlL.getVertex(-1).p2);
                        vl.append(new VertexArray(vlL).revert());
                        lobj.set("OUTL", vl);

                        VertexArray walk = null;

                        // A WALK already present in the helper result is kept. In that case walk
                        // stays null and nothing is written back.
                        if (lobj.get("WALK") == null) {

                            double hrdFree = 0;
                            obj.lobjGet(new string[] { "DEFAULT", "RAIL", "HRD_FREE" }, ref hrdFree);
                            double walkR = 0;
                            obj.lobjGet(new string[] { "DEFAULT", "COURSE", "WALK_R" }, ref walkR);
                            double walkD = 0;
                            obj.lobjGet(new string[] { "DEFAULT", "COURSE", "WALK_D" }, ref walkD);
                            
                            // The result of cpl_stair_segment_sides picks the rail the walk line
                            // follows. "R" and "L" offset that rail; any other value uses the
                            // centre line.
                            string sl = cpl_stair_segment_sides(obj, key);

                            if (sl == "R") {
                                walk = new VertexArray(vlR);
                                // The two sides use opposite signs of the same distance hrdFree +
                                // walkD. For example, HRD_FREE 30 and WALK_D 300 give -330 on the
                                // right rail and +330 on the left.
                                walk.offset(-(hrdFree + walkD));

                            } else if (sl == "L") {
                                walk = new VertexArray(vlL);
                                walk.offset(hrdFree + walkD);

                            } else {
                                // Centre line: the midpoint of the two start points, then the
                                // midpoint of each pair of vertex end points. vlR must have at
                                // least vlL.len() vertices. Rails with two vertices each give
                                // three points.
                                Point3dArray pts = new Point3dArray();
                                pts.append(new Vertex(vlL.getVertex(0).p1, vlR.getVertex(0).p1).mid());
                                for (int j = 0; j < vlL.len(); j++) {
                                    pts.append(new Vertex(vlL.getVertex(j).p2, vlR.getVertex(j).p2).mid());
                                }
                                walk = new VertexArray();
                                walk.fromPoints(pts);
                            }

                            // The corners of the walk line are filleted with radius WALK_R.
                            walk = Main.gVlFillet(walk, walkR);
                        }
                        if (walk != null) {
                            lobj.set("WALK", walk);
                        }
                    
                    }
                    // The height advances only here, after a flight; platforms store heightPrev
                    // for both their start and end.
                    heightPrev = heightNext;

                } else if (type == "PLATFORM") {

                    string cls = "", cons = "", sd = "";
                    double depth = 0, dir = 0;

                    li.get("CTYPE", ref cls);
                    li.get("CONS", ref cons);
                    // is_ld is true only when CONS is "LANDING". It switches on the string-width
                    // corrections used throughout the platform cases.
                    bool is_ld = cons == "LANDING";
                    li.get("DEPTH", ref depth);
                    li.get("SIDE", ref sd);
                    li.get("DIR", ref dir);

                    // has_next checks only the entry at key + 1. Without it, several cases set
                    // END/POINT instead of preparing a join to a following piece.
                    bool has_next = obj.get(new object[] { "C", key + 1 }) != null;

                    // w_left and w_right are the string widths of the previous entry (key - 1);
                    // next_w_left and next_w_right are those of the next entry (key + 1).
                    double w_left = cpl_stair_string_width(obj, key - 1, "LEFT");
                    double w_right = cpl_stair_string_width(obj, key - 1, "RIGHT");

                    double next_w_left = cpl_stair_string_width(obj, key + 1, "LEFT");
                    double next_w_right = cpl_stair_string_width(obj, key + 1, "RIGHT");

                    // A next width of -1 falls back to the previous entry's width on that side.
                    // For example, next_w_left -1 with w_left 50 gives 50.
                    if (next_w_left == -1) next_w_left = w_left;
                    if (next_w_right == -1) next_w_right = w_right;

                    string mt = "";
                    // la is the default beam width for the previous entry's mount kind and is read
                    // only for STRING or LADDER; otherwise it stays 0. VL_STRING lines are offset
                    // from VL0 by la, and a side whose width equals la gets no VL_STRING line.
                    obj.lobjGet(new object[] { "C", key - 1, "BEAM", "MOUNT" }, ref mt);
                    double la = 0;
                    if (mt == "STRING" || mt == "LADDER") {
                        obj.lobjGet(new string[] { "DEFAULT", "BEAM", mt, "WIDTH" }, ref la);
                    }
                    // key1 becomes the highest SEGM key of the previous entry and key2 the lowest
                    // SEGM key of the next. This makes the platform meet the last segment before
                    // it and the first segment after it. Each stays null when its directory is
                    // missing or empty.
                    object key1 = null;
                    object key2 = null;

                    object[] keys1 = { };
                    if (obj.dir(new object[] { "C", key - 1, "SEGM" }, ref keys1) && keys1.Length > 0) {
                        Array.Sort(keys1);
                        key1 = keys1[keys1.Length - 1];
                    }
                    object[] keys2 = { };
                    if (obj.dir(new object[] { "C", key + 1, "SEGM" }, ref keys2) && keys2.Length > 0) {
                        Array.Sort(keys2);
                        key2 = keys2[0];
                    }
                    string tpSp = "";

                    bool sp_left = obj.lobjGet(new object[] { "C", key - 1, "TYPE" }, ref tpSp) && tpSp == "SPINDLE";

                    bool sp_right = obj.lobjGet(new object[] { "C", key + 1, "TYPE" }, ref tpSp) && tpSp == "SPINDLE";

                    // Incoming width. After a SPINDLE it is its RADIUS minus its STEP, for example
                    // 1000 - 150 = 850. Otherwise it is the WIDTH of the previous entry's last
                    // segment.
                    double prevW = 0;
                    if (sp_left) {
                        obj.lobjGet(new object[] { "C", key - 1, "SPINDLE", "RADIUS" }, ref prevW);

                        double step = 0;
                        obj.lobjGet(new object[] { "C", key - 1, "SPINDLE", "STEP" }, ref step);
                        prevW -= step;

                    } else {
                        obj.lobjGet(new object[] { "C", key - 1, "SEGM", key1, "WIDTH" }, ref prevW);
                    }
                    
                    // nextW is seeded with prevW before the next entry's first segment WIDTH is
                    // read.
                    double nextW = prevW;
                    obj.lobjGet(new object[] { "C", key + 1, "SEGM", key2, "WIDTH" }, ref nextW);

                    double w = prevW;
                    double w1 = nextW;
                    
                    // On a landing the string widths are taken off both widths. For example, prevW
                    // 1000 with w_left 50 and w_right 40 gives w 910.
                    if (is_ld) {
                        w -= w_right + w_left;
                        w1 -= next_w_right + next_w_left;
                    }

                    // Local start point. On a landing it lies w_left along x, so the outline sits
                    // between the strings; otherwise it is at 0,0.
                    Point3d pt = new Point3d(is_ld ? w_left : 0, 0);

                    // Branch outputs. At the end each one is stored only if it is not null, so a
                    // branch can leave any of them out.
                    lobj = new DataItem();
                    VertexArray vl = null;
                    VertexArray vlL = null;
                    VertexArray vlR = null;
                    VertexArray vlL0 = null;
                    VertexArray vlR0 = null;
                    VertexArray vlLO = null;
                    VertexArray vlRO = null;
                    VertexArray vlEnd = null;
                    double width = 0;
                    double depthRes = 0;

                    Point3d end_pt = null;

                    // w_next is the depth of the band added to the platform edge that faces the
                    // next entry when that entry's START/STEP is "S". For example, U 250 with
                    // S_INTER set and S_THICK 40 gives 290. When w_next is 0, no band is built.
                    double stepW = 0;
                    obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref stepW);
                    bool step_inter = false;
                    obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref step_inter);

                    double w_next = stepW;
                    if (step_inter) {
                        double s_thick = 0;
                        obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref s_thick);
                        w_next += s_thick;
                    }


                    // INPUT takes its outline, arrival matrix, side lines, width and depth from
                    // data already stored under C/key/INPUT instead of building them.
                    if (cls == "INPUT") {

                        VertexArray inpL = new VertexArray();
                        obj.get(new object[] { "C", key, "INPUT", "OUTL" }, ref inpL);

                        Matrix3d mtc = new Matrix3d();
                        obj.get(new object[] { "C", key, "INPUT", "ARRIVE", "MTX" }, ref mtc);

                        vlL = new VertexArray();
                        vlR = new VertexArray();
                        obj.get(new object[] { "C", key, "INPUT", "LEFT", "VL" }, ref vlL);
                        obj.get(new object[] { "C", key, "INPUT", "RIGHT", "VL" }, ref vlR);

                        obj.lobjGet(new object[] { "C", key, "INPUT", "WIDTH" }, ref width);
                        obj.lobjGet(new object[] { "C", key, "INPUT", "DEPTH" }, ref depthRes);

                        // On a landing, everything read from INPUT is shifted by w_left along x,
                        // matching the pt used by the other cases.
                        if (is_ld) {
                            Vector3d vecW = new Vector3d(w_left, 0);
                            
                            vl = new VertexArray(inpL);
                            vl.move(vecW);

                            // With a left line, the arrival translation moves to the end of the
                            // last vertex of the left line offset by -w_left. Without a left line,
                            // the translation moves by -next_w_left along the matrix's first axis.
                            if (vlL.len() > 0) {
                                vlL.move(vecW);
                                vlL0 = new VertexArray(vlL);
                                vlL0.offset(-w_left);
                                mtc.setTranslation(vlL0.getVertex(vlL0.len() - 1).p2.asVector());

                            } else {
                                
                                Vector3d vec = mtc.translation().sum(mtc.axis(0).scale(-next_w_left));
                                mtc.setTranslation(vec);
                            }

                            if (vlR.len() > 0) {
                                vlR.move(vecW);
                                vlR0 = new VertexArray(vlR);
                                vlR0.offset(w_left);
                            }

                            if (has_next) {
                                string next_start = "";
                                // When the next entry starts with step "S", a band w_next deep is
                                // joined to the outline. v is the first arrival vertex, v1 a copy
                                // offset by -w_next and reversed, and v, v1.p1, v1, v.p1 form a
                                // closed four-sided region. Main.gRegionUnion merges it with the
                                // outline, and the first loop of the first result, shifted by
                                // w_left, becomes vlEnd. The later cases repeat this pattern on
                                // their own edge.
                                if (w_next != 0 && obj.get(new object[] { "C", key + 1, "START", "STEP" }, ref next_start) && next_start == "S") {
                                    VertexArray vl2 = new VertexArray();
                                    obj.get(new object[] { "C", key, "INPUT", "ARRIVE", "VL" }, ref vl2);
                                    Vertex v = vl2.getVertex(0);
                                    Vertex v1 = new Vertex(v).offset(-w_next).revert();
                                    VertexArray vl1 = new VertexArray(v);
                                    vl1.append(v1.p1); vl1.append(v1); vl1.append(v.p1);

                                    Vertex3Array vl3 = new Vertex3Array();
                                    Main.gRegionUnion(new Vertex2Array(inpL), new Vertex2Array(vl1), ref vl3);

                                    vlEnd = vl3.getVertex2Array(0).getVertexArray(0).move(vecW);

                                } else {
                                    // Without that band, vlEnd is just the shifted outline.
                                    vlEnd = new VertexArray(inpL);
                                    vlEnd.move(vecW);
                                }
                            }

                        } else {

                            vl = new VertexArray(inpL);
                            vlR0 = new VertexArray(vlR);
                            vlL0 = new VertexArray(vlL);
                        }
                        // The end frame is this piece's start frame combined with the arrival
                        // matrix read from INPUT.
                        mtxPrev = mtx.multiply(mtc);

                        // For the last piece only, END/POINT is the midpoint of the first arrival
                        // vertex.
                        if (!has_next) {
                            VertexArray vlA = new VertexArray();
                            if (obj.get(new object[] { "C", key, "INPUT", "ARRIVE", "VL" }, ref vlA)) {
                                end_pt = vlA.getVertex(0).mid();
                            }
                            // This runs only when an arrival line was read and end_pt is set.
                            if (cons == "LANDING" && end_pt != null) {
                                end_pt.x += w_left;
                            }
                        }
                    
                    } else if (cls == "LIN") {

                        // Straight platform: an outline of w by depth at pt, taken from
                        // Main.gOutline. Vertex 1 becomes the right line, vertex 3 reversed the
                        // left line, and the midpoint of vertex 2 becomes END/POINT.
                        vl = Main.gOutline(1, pt.asVector(), new double[] { w, depth });

                        mtxPrev = new Matrix3d(mtx);
                        // End-frame origin: pt moved by depth along y and, on a landing, back by
                        // w_left. For example, pt (50, 0), w_left 50 and depth 1200 give local (0,
                        // 1200), which is then mapped by mtx. The rotation is copied from mtx, so
                        // this platform does not turn.
                        mtxPrev.setTranslation(pt.move(new Vector3d(is_ld ? -w_left : 0, depth)).transformBy(mtx).asVector());

                        vlL0 = new VertexArray(vl.getVertex(3).revert());
                        vlR0 = new VertexArray(vl.getVertex(1));

                        vlL = new VertexArray(vlL0);
                        vlR = new VertexArray(vlR0);

                        width = w;
                        depthRes = depth;

                        if (is_ld) {
                            vlEnd = new VertexArray(vl);
                            if (has_next) {
                                string next_start = "";
                                if (w_next != 0 && obj.get(new object[] { "C", key + 1, "START", "STEP" }, ref next_start) && next_start == "S") {
                                    // Per-edge offsets: only the edge at index 2 is moved, by
                                    // w_next.
                                    vlEnd.offset(new double[] { 0, 0, w_next, 0 });
                                }
                            }
                        }


                        if (!has_next) {
                            end_pt = vl.getVertex(2).mid();
                        }

                        // On a landing, VL0 moves by -w_left on the left and by w_right on the
                        // right. A side whose string width is neither 0 nor la also gets a
                        // VL_STRING copy moved back by la.
                        if (is_ld) {
                            vlL0.offset(-w_left);
                            vlR0.offset(w_right);
                            if (w_left != 0 && w_left != la) {
                                vlLO = new VertexArray(vlL0);
                                vlLO.offset(la);
                            }
                            if (w_right != 0 && w_right != la) {
                                vlRO = new VertexArray(vlR0);
                                vlRO.offset(-la);
                            }
                        }

                    } else if (cls == "SPINDLE" || cls == "SPIRAL") {

                        // rc is the RC of an adjacent SPIRAL, checking the previous entry first
                        // and then the next, and otherwise DEFAULT/SPIRAL/RC. A SPINDLE-class
                        // platform then overwrites rc with its own SPINDLE/STEP.
                        double rc = 0;
                        if (obj.lobjGet(new object[] { "C", key - 1, "TYPE" }, ref tpSp) && tpSp == "SPIRAL") {
                            obj.lobjGet(new object[] { "C", key - 1, "RC" }, ref rc);
                        }
                        else if (obj.lobjGet(new object[] { "C", key + 1, "TYPE" }, ref tpSp) && tpSp == "SPIRAL") {
                            obj.lobjGet(new object[] { "C", key + 1, "RC" }, ref rc);

                        }else {
                            obj.lobjGet(new object[] { "DEFAULT", "SPIRAL", "RC" }, ref rc);
                        }

                        if (cls == "SPINDLE") {
                            li.get(new string[] { "SPINDLE", "STEP" }, ref rc);
                        }

                        Point3d ptL = new Point3d(pt);
                        Point3d ptR = new Point3d(pt);
                        ptR.x += w;

                        Point3d ptLIn = null;
                        Point3d ptRIn = null;

                        double r = 0;
                        bool right = sd == "R";
                        // Side "R" places the centre pt1 rc beyond ptR along x, plus w_right on a
                        // landing. The inner points come from Main.polar at angle PI - dir, with
                        // that distance and that distance plus w. Side "L" mirrors this from ptL
                        // with angle dir. For example, w 900 and rc 100, not a landing, side R:
                        // ptR (900,0), pt1 (1000,0), distances 100 and 1000.
                        if (right) {
                            Point3d pt1 = new Point3d(ptR);
                            pt1.x += rc + (is_ld ? w_right : 0);
                            ptLIn = Main.polar(pt1, Math.PI - dir, rc + (is_ld ? w_right : 0));
                            ptRIn = Main.polar(pt1, Math.PI - dir, rc + (is_ld ? w_right : 0) + w);
                            // The bulge comes from Main.gAngBulg(dir) and is negated for side "R",
                            // so both sides bend the same way as their centre.
                            r = -Main.gAngBulg(dir);
                        } else {
                            Point3d pt1 = new Point3d(ptL);
                            pt1.x -= rc + (is_ld ? w_left : 0);
                            ptRIn = Main.polar(pt1, dir, rc + (is_ld ? w_left : 0));
                            ptLIn = Main.polar(pt1, dir, rc + (is_ld ? w_left : 0) + w);
                            r = Main.gAngBulg(dir);
                        }

                        // Both side lines are single arcs with bulge r. The left one runs from ptL
                        // to ptRIn and the right one from ptR to ptLIn.
                        vlL = new VertexArray(new Vertex(ptL, ptRIn, r));
                        vlR = new VertexArray(new Vertex(ptR, ptLIn, r));

                        vlL0 = new VertexArray(vlL);
                        vlR0 = new VertexArray(vlR);

                        // Outline: ptL to ptR, the right arc, across to ptRIn, then the left arc
                        // reversed back to ptL.
                        vl = new VertexArray(new Vertex(ptL, ptR));
                        vl.append(vlR);
                        vl.append(ptRIn);
                        vl.append(vlL.reverse());

                        if (is_ld) {
                            vlEnd = new VertexArray(vl);

                            if (has_next) {
                                string next_start = "";
                                if (w_next != 0 && obj.get(new object[] { "C", key + 1, "START", "STEP" }, ref next_start) && next_start == "S") {
                                    
                                    // The band is built on edge 2, the edge across the far end,
                                    // reversed so the offset lands beyond the outline.
                                    Vertex v = vl.getVertex(2).revert();
                                    Vertex v1 = new Vertex(v).offset(-w_next).revert();
                                    VertexArray vl1 = new VertexArray(v);
                                    vl1.append(v1.p1); vl1.append(v1); vl1.append(v.p1);

                                    Vertex3Array vl3 = new Vertex3Array();
                                    if (Main.gRegionUnion(new Vertex2Array(vl), new Vertex2Array(vl1), ref vl3)) { 
                                        vlEnd = vl3.getVertex2Array(0).getVertexArray(0);
                                    }
                                }
                            }
                        }

                        // The x axis runs from ptRIn toward ptLIn after both are mapped by mtx.
                        Vector3d vecX = ptLIn.asVector().transformBy(mtx).sum(ptRIn.asVector().transformBy(mtx).scale(-1)).normalize();
                        Vector3d vecZ = new Vector3d(Vector3d.kZAxis);
                        Vector3d vecY = vecZ.multiply(vecX).normalize();

                        // The end-frame origin is ptRIn. On a landing it is first moved by
                        // Main.polar by next_w_left, with angle and sign chosen by side.
                        mtxPrev.setCoordSystem((is_ld ? Main.polar(ptRIn, right ? (Math.PI - dir) : dir, right ? next_w_left : -next_w_left) : new Point3d(ptRIn)).transformBy(mtx), vecX, vecY, vecZ);

                        Point3d ptmin = null, ptmax = null;
                        // width and depth are the outline's extents along local x and y.
                        vl.extents(ref ptmin, ref ptmax);

                        width = ptmax.x - ptmin.x;
                        depthRes = ptmax.y - ptmin.y;

                        if (is_ld) {
                            vlL0.offset(-w_left);
                            vlR0.offset(w_right);
                            if (w_left != 0 && w_left != la) {
                                vlLO = new VertexArray(vlL0);
                                vlLO.offset(la);
                            }
                            if (w_right != 0 && w_right != la) {
                                vlRO = new VertexArray(vlR0);
                                vlRO.offset(-la);
                            }
                        }

                    } else if (cls == "P4") {

                        // e1 is this entry's DEPART/DX. p0 below is pt moved back by e1 along x.
                        double e1 = 0, e2 = 0;

                        obj.lobjGet(new object[] { "C", key, "DEPART", "DX" }, ref e1);
                        obj.lobjGet(new object[] { "C", key, "ARRIVE", "DX" }, ref e2);

                        bool sw = false;
                        bool is_arch = false;
                        double swW = 0;

                        obj.lobjGet(new object[] { "C", key, "IS_STAIRWELL" }, ref sw);
                        obj.lobjGet(new object[] { "C", key, "STAIRWELL" }, ref swW);
                        obj.lobjGet(new object[] { "C", key, "IS_ARCH" }, ref is_arch);

                        // Side "R": ang = PI/2 - dir and ang1 = PI/2 + ang, both passed through
                        // Main.gAng. The outline runs p0 to li1 (w along x), with a stairwell on
                        // to m, then to m1, then to p4, then back to p0. p4 is where the vertical
                        // through p0 meets the line through m1 at angle ang. With a stairwell it
                        // has five vertices, without one four, so later vertex indices shift by
                        // one with sw.
                        if (sd == "R") {

                            double ang = Main.gAng(Math.PI / 2 - dir);
                            double ang1 = Main.gAng(Math.PI / 2 + ang);

                            Point3d p0 = new Point3d(pt);
                            p0.x -= e1;

                            Point3d m, m1;

                            // m2 is li1 moved by swW along x. m and m1 lie along ang1 from m2 at
                            // swW and at w1 + swW, plus w_left on a landing with no next entry.
                            // The edge li1→m is bulged only when IS_ARCH is set.
                            if (sw) {
                                double r = is_arch ? -Main.gAngBulg(dir) : 0;

                                Point3d li1 = new Point3d(p0);
                                li1.x += w;

                                Point3d m2 = new Point3d(li1);
                                m2.x += swW;

                                m = Main.polar(m2, ang1, swW);
                                m1 = Main.polar(m2, ang1, w1 + swW + (is_ld && !has_next ? w_left : 0));

                                vl = new VertexArray(new Vertex(p0, li1));
                                vl.append(m, r);

                            } else {

                                Point3d li1 = new Point3d(p0);
                                li1.x += w;

                                // Without a stairwell, m1 is taken from li1, and m is the same
                                // point as li1.
                                m1 = Main.polar(li1, ang1, w1 + (is_ld && !has_next ? w_left : 0));

                                m = new Point3d(p0);
                                m.x += w;
                                vl = new VertexArray(new Vertex(p0, li1));
                            }

                            Point3d p4 = new Point3d();
                            Main.inters(p0, p0.move(Vector3d.kYAxis), m1, Main.polar(m1, ang, 1), false, ref p4);

                            vl.append(m1);
                            vl.append(p4);
                            vl.append(p0);

                            if (is_ld) {
                                vlEnd = new VertexArray(vl);
                                if (has_next) {
                                    string next_start = "";
                                    if (w_next != 0 && obj.get(new object[] { "C", key + 1, "START", "STEP" }, ref next_start) && next_start == "S") {
                                        // Edge sw ? 2 : 1 is the edge ending at m1, on the side
                                        // toward the next entry, and it carries the band.
                                        Vertex v = vl.getVertex(sw ? 2 : 1).revert();
                                        Vertex v1 = new Vertex(v).offset(-w_next).revert();
                                        VertexArray vl1 = new VertexArray(v);
                                        vl1.append(v1.p1); vl1.append(v1); vl1.append(v.p1);

                                        Vertex3Array vl3 = new Vertex3Array();
                                        if (Main.gRegionUnion(new Vertex2Array(vl), new Vertex2Array(vl1), ref vl3)) {
                                            vlEnd = vl3.getVertex2Array(0).getVertexArray(0);
                                        }
                                    }
                                }
                            }

                            // The x axis runs from m1 toward m in world coordinates, and the
                            // origin is m1, moved along ang1 by next_w_left on a landing.
                            Vector3d vecX = m.asVector().transformBy(mtx).sum(m1.asVector().transformBy(mtx).scale(-1)).normalize();
                            Vector3d vecZ = new Vector3d(Vector3d.kZAxis);
                            Vector3d vecY = vecZ.multiply(vecX).normalize();

                            mtxPrev.setCoordSystem((is_ld ? Main.polar(m1, ang1, next_w_left) : new Point3d(m1)).transformBy(mtx), vecX, vecY, vecZ);

                            // width and depth come from Main.gVlExtmaxX and gVlExtmaxY for angle
                            // ang, not from plain extents.
                            width = Main.gVlExtmaxX(vl, ang);
                            depthRes = Main.gVlExtmaxY(vl, ang);

                            // The left line is the edges m1→p4 and p4→p0, reversed. A right line
                            // exists only with a stairwell and a next entry, as edge li1→m.
                            vlL0 = new VertexArray(vl.getVertex(sw ? 3 : 2));
                            vlL0.append(vl.getVertex(sw ? 4 : 3));
                            vlL0.revert();

                            vlL = new VertexArray(vlL0);

                            if (sw && has_next) {
                                vlR0 = new VertexArray(vl.getVertex(1));
                                vlR = new VertexArray(vlR0);
                            }

                            if (!has_next) {
                                end_pt = new Vertex(m, m1).mid();
                            }

                            if (is_ld) {
                                if (sw && has_next) {
                                    vlR0.offset(w_right);
                                }
                                // One offset per edge: the first edge by -w_left, and the second
                                // by -w_left only when there is a next entry.
                                vlL0.offset(new double[] { -w_left, has_next ? -w_left : 0 });
                                if (w_left != 0 && w_left != la) {
                                    vlLO = new VertexArray(vlL0);
                                    // The VL_STRING second edge moves by la only when the next
                                    // left width is neither 0 nor la.
                                    vlLO.offset(new double[] { la, next_w_left != 0 && next_w_left != la ? la : 0 });
                                }
                                if (sw && has_next && w_right != 0 && w_right != la) {
                                    vlRO = new VertexArray(vlR0);
                                    vlRO.offset(-la);
                                }

                            }

                        
                        } else if (sd == "L") {

                            // Side "L" mirrors side R: ang = PI/2 + dir and ang1 = ang - PI/2. m
                            // is p0 plus w along x. p1 lies along ang1 from p0, or from li1 = p0 -
                            // swW with a stairwell. p3 is where the vertical through m meets the
                            // line through p1 at ang. The outline runs p0→m→p3→p1, then with a
                            // stairwell →p→p0 bulged by r, otherwise →p0.
                            double ang = Main.gAng(Math.PI / 2 + dir);
                            double ang1 = Main.gAng(ang - Math.PI / 2);

                            Point3d p0 = new Point3d(pt);
                            p0.x -= e1;

                            Point3d p = null, p1 = null, p3;

                            Point3d m = new Point3d(p0);
                            m.x += w;

                            double r = 0;

                            if (sw) {
                                r = is_arch ? -Main.gAngBulg(dir) : 0;

                                Point3d li1 = new Point3d(p0);
                                li1.x -= swW;

                                p = Main.polar(li1, ang1, swW);
                                p1 = Main.polar(li1, ang1, w1 + swW + (is_ld && !has_next ? w_right : 0));

                            } else {

                                p1 = Main.polar(p0, ang1, w1 + (is_ld && !has_next ? w_right : 0));

                            }

                            p3 = new Point3d();

                            Main.inters(m, m.move(Vector3d.kYAxis), p1, Main.polar(p1, ang, 1), false, ref p3);

                            vl = new VertexArray(new Vertex(p0, m));
                            vl.append(p3);
                            vl.append(p1);

                            if (sw) {
                                vl.append(p);
                                vl.append(p0, r);

                                // From here p0 names p, so the end-frame origin and END/POINT use
                                // the point on the stairwell side.
                                p0 = new Point3d(p);

                            } else {
                                vl.append(p0);
                            }

                            if (is_ld) {
                                vlEnd = new VertexArray(vl);
                                if (has_next) {
                                    string next_start = "";
                                    if (w_next != 0 && obj.get(new object[] { "C", key + 1, "START", "STEP" }, ref next_start) && next_start == "S") {
                                        // Edge 3 is p1→p with a stairwell and p1→p0 without, the
                                        // side toward the next entry.
                                        Vertex v = vl.getVertex(3).revert();
                                        Vertex v1 = new Vertex(v).offset(-w_next).revert();
                                        VertexArray vl1 = new VertexArray(v);
                                        vl1.append(v1.p1); vl1.append(v1); vl1.append(v.p1);

                                        Vertex3Array vl3 = new Vertex3Array();
                                        if (Main.gRegionUnion(new Vertex2Array(vl), new Vertex2Array(vl1), ref vl3)) {
                                            vlEnd = vl3.getVertex2Array(0).getVertexArray(0);
                                        }
                                    }
                                }
                            }

                            Vector3d vecX = p1.asVector().transformBy(mtx).sum(p0.asVector().transformBy(mtx).scale(-1)).normalize();
                            Vector3d vecZ = new Vector3d(Vector3d.kZAxis);
                            Vector3d vecY = vecZ.multiply(vecX).normalize();

                            // The origin is p0, moved on a landing by Main.polar by next_w_left at
                            // angle -gAng(PI - ang1).
                            mtxPrev.setCoordSystem((is_ld ? Main.polar(p0, -Main.gAng(Math.PI - ang1), next_w_left) : new Point3d(p0)).transformBy(mtx), vecX, vecY, vecZ);

                            width = Main.gVlExtmaxX(vl, ang);
                            depthRes = Main.gVlExtmaxY(vl, ang);

                            // A left line exists only with a stairwell and a next entry, as edge 4
                            // (p→p0) reversed. The right line is edges 1 and 2, m→p3→p1.
                            if (sw && has_next) {
                                vlL0 = new VertexArray(vl.getVertex(4).revert());
                                vlL = new VertexArray(vlL0);
                            }

                            vlR0 = new VertexArray(vl.getVertex(1));
                            vlR0.append(vl.getVertex(2));

                            vlR = new VertexArray(vlR0);

                            if (!has_next) {
                                end_pt = new Vertex(p1, p0).mid();
                            }

                            if (is_ld) {
                                if (sw && has_next) {
                                    vlL0.offset(-w_left);
                                }
                                // The second right edge moves by w_right only when a next entry
                                // exists.
                                vlR0.offset(new double[] { w_right, has_next ? w_right : 0 });
                                if (sw && has_next && w_left != 0 && w_left != la) {
                                    vlLO = new VertexArray(vlL0);
                                    vlLO.offset(la);
                                }
                                if (w_right != 0 && w_right != la) {
                                    vlRO = new VertexArray(vlR0);
                                    vlRO.offset(new double[] { -la, next_w_right != 0 && next_w_right != la ? -la : 0 });
                                }
                            }
                        }
                    }
                    else {

                        // Any other CTYPE builds a corner platform. depth is raised to at least
                        // the smaller of the two widths. For example, DEPTH 800, w 900 and w1 1000
                        // give 900.
                        depth = Math.Max(depth, Math.Min(w, w1));

                        bool asw = false;
                        double swW = 0;

                        obj.lobjGet(new object[] { "C", key, "STAIRWELL" }, ref swW);
                        obj.lobjGet(new object[] { "C", key, "IS_ARCH" }, ref asw);

                        // dsp is the full STAIRWELL width with IS_ARCH and half of it without. On
                        // a landing it gains the mean of that side's two string widths. For
                        // example, swW 200, not arched, plus (50 + 50) / 2 gives 150.
                        double dsp = swW;
                        if (!asw) {
                            dsp /= 2;
                        }
                        if (is_ld) {
                            dsp += ((sd == "R" ? w_right + next_w_right : w_left + next_w_left)) / 2;
                        }

                        int bCounter = 1;
                        // nbcnt is true when BEAM/COUNTER cannot be read or is not 0. On a landing
                        // it decides whether la is taken off the depth and applied to the corner
                        // edge.
                        bool nbcnt = !obj.lobjGet(new object[] { "C", key, "BEAM", "COUNTER" }, ref bCounter) || bCounter != 0;

                        if (sd == "R") {

                            double r = asw ? -Main.gAngBulg(dir) : 0;

                            // ang1 uses half of dir; ang and ang2 use the full dir.
                            double ang1 = Main.gAng(Math.PI / 2 - dir / 2);

                            double ang = Main.gAng(Math.PI - dir);
                            double ang2 = Main.gAng(Math.PI / 2 - dir);


                            Point3d p0 = new Point3d(pt);

                            Point3d li1 = new Point3d(p0);
                            li1.x += w;

                            Point3d li2 = new Point3d(li1);
                            li2.x += dsp;

                            Point3d m = Main.polar(li2, ang, dsp);
                            Point3d m1 = Main.polar(li2, ang, w1 + dsp + (is_ld && !has_next ? w_left : 0));

                            // li4 lies from li1 at angle ang1 + PI/2, at a distance of depth less
                            // w_right on a landing and less la on a landing with nbcnt.
                            Point3d li4 = Main.polar(li1, ang1 + Math.PI / 2, depth - (is_ld ? w_right : 0) -
                                (is_ld && nbcnt ? la : 0));

                            Point3d p4 = new Point3d();
                            Point3d p5 = new Point3d();
                            // p4 is where the line through li4 at ang1 meets the line through m1
                            // at ang2. p5 is where that same line meets the vertical through p0.
                            Main.inters(li4, Main.polar(li4, ang1, 1), m1, Main.polar(m1, ang2, 1), false, ref p4);
                            Main.inters(li4, Main.polar(li4, ang1, 1), p0, p0.move(Vector3d.kYAxis), false, ref p5);

                            vl = new VertexArray(new Vertex(p0, li1));
                            vl.append(m, r);
                            vl.append(m1);
                            // If segments m1→p4 and p0→p5 cross in exactly one point, that point
                            // replaces both and the outline has five vertices. Otherwise p4 and p5
                            // are kept and it has six. The vl.len() == 6 tests below depend on
                            // this.
                            Point3dArray pts = new Vertex(m1, p4).intersectWith(new Vertex(p0, p5), Eps_GeoConstruct.PT);

                            if (pts.len() == 1) {
                                vl.append(pts.getPt(0));
                            } else {
                                vl.append(p4);
                                vl.append(p5);
                            }
                            vl.append(p0);

                            if (is_ld) {
                                vlEnd = new VertexArray(vl);
                                if (has_next) {
                                    string next_start = "";
                                    if (w_next != 0 && obj.get(new object[] { "C", key + 1, "START", "STEP" }, ref next_start) && next_start == "S") {
                                        // Edge 2, m→m1, faces the next entry and carries the band.
                                        Vertex v = vl.getVertex(2).revert();
                                        Vertex v1 = new Vertex(v).offset(-w_next).revert();
                                        VertexArray vl1 = new VertexArray(v);
                                        vl1.append(v1.p1); vl1.append(v1); vl1.append(v.p1);

                                        Vertex3Array vl3 = new Vertex3Array();
                                        if (Main.gRegionUnion(new Vertex2Array(vl), new Vertex2Array(vl1), ref vl3)) {
                                            vlEnd = vl3.getVertex2Array(0).getVertexArray(0);
                                        }
                                    }
                                }
                            }

                            Vector3d vecX = m.asVector().transformBy(mtx).sum(m1.asVector().transformBy(mtx).scale(-1)).normalize();
                            Vector3d vecZ = new Vector3d(Vector3d.kZAxis);
                            Vector3d vecY = vecZ.multiply(vecX).normalize();

                            // The end-frame origin is m1, moved along ang by next_w_left on a
                            // landing.
                            mtxPrev.setCoordSystem((is_ld ? Main.polar(m1, ang, next_w_left) : new Point3d(m1)).transformBy(mtx), vecX, vecY, vecZ);


                            width = Main.gVlExtmaxX(vl, ang1);
                            depthRes = Main.gVlExtmaxY(vl, ang1);

                            // The right line is edge 1, li1→m. The left line is edges 3, 4 and, in
                            // the six-vertex case, 5, reversed to run from p0 toward m1.
                            vlR0 = new VertexArray(vl.getVertex(1));

                            vlL0 = new VertexArray(vl.getVertex(3));
                            vlL0.append(vl.getVertex(4));
                            if (vl.len() == 6) {
                                vlL0.append(vl.getVertex(5));
                            }
                            vlL0.revert();

                            vlL = new VertexArray(vlL0);
                            vlR = new VertexArray(vlR0);

                            if (!has_next) {
                                end_pt = new Vertex(m, m1).mid();
                            }

                            if (is_ld) {

                                // is_next_left is true when the next entry's BEAM/SIDE is BOTH or
                                // RIGHT. Only then does the right line move and get a VL_STRING
                                // copy.
                                bool is_next_left = false;
                                string sl = "";
                                if (obj.lobjGet(new object[] { "C", key + 1, "BEAM", "SIDE" }, ref sl)) {
                                    if (sl == "BOTH" || sl == "RIGHT" ) {
                                        is_next_left = true;
                                    }
                                }

                                if (is_next_left) {
                                    vlR0.offset(w_right);
                                }
                                if (vl.len() == 6) {
                                    // One offset per left edge: -w_left, then -la for the extra
                                    // corner edge when nbcnt holds, then -next_w_left only with a
                                    // next entry.
                                    vlL0.offset(new double[] { -w_left, nbcnt ? -la : 0, has_next ? -next_w_left : 0 });
                                } else {
                                    vlL0.offset(new double[] { -w_left, has_next ? -next_w_left : 0 });
                                }

                                if (w_left != 0 && w_left != la) {
                                    vlLO = new VertexArray(vlL0);
                                    // Each VL_STRING edge moves by la unless its matching width
                                    // does not call for it: the corner edge needs nbcnt, and the
                                    // last edge needs next_w_left to be neither 0 nor la.
                                    vlLO.offset(new double[] { la, nbcnt ? la : 0, next_w_left != 0 && next_w_left != la ? la : 0 });
                                }
                                if (is_next_left && w_right != 0 && w_right != la) {
                                    vlRO = new VertexArray(vlR0);
                                    vlRO.offset(-la);
                                }
                            }

                        } else {
                            
                            double r = asw ? -Main.gAngBulg(dir) : 0;

                            // Mirror of side R, with ang equal to dir and the points taken to the
                            // left of p0 by dsp.
                            double ang1 = Main.gAng(Math.PI / 2 + dir / 2);

                            double ang = dir;
                            double ang2 = Main.gAng(Math.PI / 2 + dir);

                            Point3d p0 = new Point3d(pt);

                            Point3d li1 = new Point3d(p0);
                            li1.x += w;

                            Point3d li2 = new Point3d(p0);
                            li2.x -= dsp;

                            Point3d m = Main.polar(li2, ang, dsp);
                            Point3d m1 = Main.polar(li2, ang, w1 + dsp + (is_ld && !has_next ? w_right : 0));

                            Point3d li4 = Main.polar(p0, ang1 - Math.PI / 2, depth - (is_ld ? w_left : 0) - 
                                (is_ld && nbcnt ? la : 0));

                            Point3d p4 = new Point3d();
                            Point3d p5 = new Point3d();
                            // p5 is where the li4 line meets the line through m1 at ang2. p4 is
                            // where it meets the vertical through li1.
                            Main.inters(li4, Main.polar(li4, ang1, 1), m1, Main.polar(m1, ang2, 1), false, ref p5);
                            Main.inters(li4, Main.polar(li4, ang1, 1), li1, li1.move(Vector3d.kYAxis), false, ref p4);
                            
                            vl = new VertexArray(new Vertex(p0, li1));
                            // As on side R, a single crossing of li1→p4 and m1→p5 gives a
                            // five-vertex outline; otherwise p4 and p5 give six.
                            Point3dArray pts = new Vertex(li1, p4).intersectWith(new Vertex(m1, p5), Eps_GeoConstruct.PT); 

                            if (pts.len() == 1) {
                                vl.append(pts.getPt(0));
                            } else {
                                vl.append(p4);
                                vl.append(p5);
                            }

                            vl.append(m1);
                            vl.append(m);
                            vl.append(p0, r);


                            if (is_ld) {
                                vlEnd = new VertexArray(vl);
                                if (has_next) {
                                    string next_start = "";
                                    if (w_next != 0 && obj.get(new object[] { "C", key + 1, "START", "STEP" }, ref next_start) && next_start == "S") {
                                        // Edge 4 in the six-vertex case and edge 3 otherwise is
                                        // m1→m, the edge toward the next entry.
                                        Vertex v = vl.getVertex(vl.len() == 6 ? 4 : 3).revert();
                                        Vertex v1 = new Vertex(v).offset(-w_next).revert();
                                        VertexArray vl1 = new VertexArray(v);
                                        vl1.append(v1.p1); vl1.append(v1); vl1.append(v.p1);

                                        Vertex3Array vl3 = new Vertex3Array();
                                        if (Main.gRegionUnion(new Vertex2Array(vl), new Vertex2Array(vl1), ref vl3)) {
                                            vlEnd = vl3.getVertex2Array(0).getVertexArray(0);
                                        }
                                    }
                                }
                            }

                            Vector3d vecX = m1.asVector().transformBy(mtx).sum(m.asVector().transformBy(mtx).scale(-1)).normalize();
                            Vector3d vecZ = new Vector3d(Vector3d.kZAxis);
                            Vector3d vecY = vecZ.multiply(vecX).normalize();

                            // The end-frame origin is m, moved by -next_w_left along dir on a
                            // landing.
                            mtxPrev.setCoordSystem((is_ld ? Main.polar(m, dir, -next_w_left) : new Point3d(m)).transformBy(mtx), vecX, vecY, vecZ);

                            width = Main.gVlExtmaxX(vl, ang1);
                            depthRes = Main.gVlExtmaxY(vl, ang1);

                            // The left line is getVertex(-1) reversed. The right line is edges 1,
                            // 2 and, in the six-vertex case, 3.
                            vlL0 = new VertexArray(vl.getVertex(-1).revert());

                            vlR0 = new VertexArray(vl.getVertex(1));
                            vlR0.append(vl.getVertex(2));
                            if (vl.len() == 6) {
                                vlR0.append(vl.getVertex(3));
                            }

                            vlL = new VertexArray(vlL0);
                            vlR = new VertexArray(vlR0);

                            if (!has_next) {
                                end_pt = new Vertex(m1, m).mid();
                            }

                            if (is_ld) {

                                // is_prev_right is true when the next entry's BEAM/SIDE is BOTH or
                                // LEFT. Only then are the left line and its VL_STRING moved.
                                bool is_prev_right = false;
                                string sl = "";
                                if (obj.lobjGet( new object[] { "C", key + 1, "BEAM", "SIDE" }, ref sl)) {
                                    if (sl == "BOTH" || sl == "LEFT") {
                                        is_prev_right = true;
                                    }
                                }

                                if (is_prev_right) {
                                    vlL0.offset(-w_left);
                                }
                                if (vl.len() == 6) {
                                    // One offset per right edge: w_right, then la for the corner
                                    // edge when nbcnt holds, then next_w_right only with a next
                                    // entry.
                                    vlR0.offset(new double[] { w_right, nbcnt ? la : 0, has_next ? next_w_right : 0 });
                                } else {
                                    vlR0.offset(new double[] { w_right, has_next ? next_w_right : 0 });
                                }

                                if (is_prev_right && w_left != 0 && w_left != la) {
                                    vlLO = new VertexArray(vlL0);
                                    vlLO.offset(la);
                                }
                                if (w_right != 0 && w_right != la) {
                                    vlRO = new VertexArray(vlR0);
                                    vlRO.offset(new double[] { -la, nbcnt ? -la : 0, next_w_right != 0 && next_w_right != la ? -la : 0 });
                                }
                            }
                        }
                    }

                    // Only outputs the taken branch produced are written. An INPUT platform
                    // without a landing, for example, never writes VL_STRING.
                    if (vlLO != null) {
                        lobj.set(new string[] { "LEFT", "VL_STRING" }, vlLO);
                    }
                    if (vlRO != null) {
                        lobj.set(new string[] { "RIGHT", "VL_STRING" }, vlRO);
                    }
                    if (vl != null) {
                        lobj.set("OUTL", vl);
                    }
                    if (vlL0 != null) {
                        lobj.set(new string[] { "LEFT", "VL0" }, vlL0);
                    }
                    if (vlL != null) {
                        lobj.set(new string[] { "LEFT", "VL" }, vlL);
                    }
                    if (vlR0 != null) {
                        lobj.set(new string[] { "RIGHT", "VL0" }, vlR0);
                    }
                    if (vlR != null) {
                        lobj.set(new string[] { "RIGHT", "VL" }, vlR);
                    }

                    lobj.set("WIDTH", width);
                    lobj.set("DEPTH", depthRes);

                    // A platform has no rise, so its start and end heights are both the running
                    // height.
                    lobj.set(new string[] { "END", "HEIGHT" }, heightPrev);
                    lobj.set(new string[] { "START", "HEIGHT" }, heightPrev);

                    lobj.set("MTX", mtx);
                    lobj.set(new string[] { "END", "MTX" }, mtxPrev);

                    if (end_pt != null) {
                        lobj.set(new string[] { "END", "POINT" }, end_pt);
                    }
                    if (vlEnd != null) {
                        // The outline with the joined step band, or the plain landing outline, is
                        // stored at STEP/1/VL.
                        lobj.set(new object[] { "STEP", 1, "VL" }, vlEnd);
                    }
                }
                // Stored even when lobj is null, which happens for entry types not handled above.
                res.set(new object[] { "C", key }, lobj);
            }
            pnt3dTol.reset();
            // The complete result is also stored under "*STAIR_CALC*" through Main.cfgSet before
            // being returned.
            Main.cfgSet("*STAIR_CALC*", res);
            return res;
        }

        #endregion
        
    }
}
