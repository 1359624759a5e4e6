/*
 * Builds the step data for flight c of a stair from lines already held in erg, and stores the
 * index ranges and chosen settings for its distortion in obj. Settings are read from obj's DEFAULT
 * entries and from the flight's C/c entries. cpl_stair_calc_s1 gives the step count and rise, and
 * the walk line is divided into handrail pieces. The type branch (P4, or P2 with or without p4)
 * then fills two point maps: inter1 on the walk line and inter2 with a matching point for each
 * index. Finally each neighbouring pair of entries goes through cpl_stair_calc_step_data into
 * erg's STEP entries.
 */
using System;

using QuavaNorSharp.Basics;
using Cpl_Net;
using Ath_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Every return path yields false, so callers see the outcome only through erg (PROP and
        /// the STEP entries) and through the flight's DISTORT entries in obj. erg must already hold
        /// the LEFT and RIGHT lines and the WALK and WALK0 lines that are read below.
        /// </summary>
        public static bool cpl_stair_calc_course_evolute(DtaFilePointer obj, ref DataItem erg, int c)
        {
            // With a null obj or erg the method ends before anything is read or written.
            if (obj == null || erg == null)
                return false;

            // EPS starts at 0.00001, and Main.cfgGet may replace it from the _RNDL setting. It is
            // the tolerance for the bulg tests and for the per-coordinate point comparisons below.
            double EPS = 0.00001;
            Main.cfgGet("_RNDL", ref EPS);

            // Only the values "P4" and "P2" lead into a branch that fills inter1. For any other
            // type inter1 gets no entries from this method, and only the incision loops further
            // down write into inter2.
            string type = cpl_stair_segment_ctype(obj, c);
            double a_min = 0.0;
            double a_max = 0.0;
            double min = 0.0;
            double max = 0.0;
            double t_dist = 0.0;
            double s = 0.0;
            bool isAStart = false;
            bool isAEnd = false;
            bool isInter = false;
            double thickness = 0;
            double offset;

            // Each of these values starts at 0 before its read. A_MIN, A_MAX, S_MIN and S_MAX feed
            // cpl_stair_calc_s1, t_dist is the distance given to Main.gVlFillet and used for
            // marker points, and U goes into every step's data.
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MIN" }, ref a_min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_MAX" }, ref a_max);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MIN" }, ref min);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_MAX" }, ref max);
            obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "STAIRWELL" }, ref t_dist);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref s);

            string sss = "";
            // Flight c's own start and end STEP flags decide IS_A_START and IS_A_END.
            if ((obj.lobjGet(new object[] { "C", c, "START", "STEP" }, ref sss) && sss == "A"))
                isAStart = true;

            sss = "";
            if ((obj.lobjGet(new object[] { "C", c, "END", "STEP" }, ref sss) && sss == "A"))
                isAEnd = true;

            // offset adds S_THICK to U only when S_INTER is set. For example, U 0.04 and S_THICK
            // 0.03 give 0.07 with S_INTER and 0.04 without it.
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref isInter);
            obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref thickness);
            offset = isInter ? (s + thickness) : s;

            // The flight entry must be a directory. Otherwise false is returned before erg or obj
            // has been changed.
            DataItem dsegm = obj.get(new object[] { "C", c });
            if (dsegm == null || !dsegm.isDir())
                return false;

            double height = 0.0;
            double radial = 0.0;
            bool isAStartSegm = false;
            bool isAEndSegm = false;

            // A RADIAL under the flight's own DISTORT wins, and the DEFAULT is read only when that
            // one is absent. Each branch that builds distortion writes the chosen value back to
            // the flight's DISTORT RADIAL.
            dsegm.get("HEIGHT", ref height);
            if (!dsegm.get(new string[] { "DISTORT", "RADIAL" }, ref radial))
            {
                obj.lobjGet(new string[] { "DEFAULT", "DISTORT", "RADIAL" }, ref radial);
            }

            string ss = "";
            string eex = "";
            // These segment-level flags only steer cpl_stair_calc_s1. The step loop at the end
            // uses isAStart and isAEnd instead.
            if ((dsegm.get(new string[] { "START", "STEP" }, ref ss) && ss == "A"))
                isAStartSegm = true;

            if ((dsegm.get(new string[] { "END", "STEP" }, ref eex) && eex == "A"))
                isAEndSegm = true;

            VertexArray left = new VertexArray();
            VertexArray right = new VertexArray();
            Vertex startL = new Vertex();
            Vertex endL = new Vertex();

            erg.get(new string[] { "LEFT", "VL" }, ref left);
            erg.get(new string[] { "RIGHT", "VL" }, ref right);
            // A missing incision vertex turns startL or endL into null. Null then means there is
            // no incision, both for the index defaults and for the choice of boundary points
            // below.
            if (!erg.get(new string[] { "INCISION", "START", "VX" }, ref startL)) startL = null;
            if (!erg.get(new string[] { "INCISION", "END", "VX" }, ref endL)) endL = null;

            VertexArray walk0 = new VertexArray();
            VertexArray walk = new VertexArray();
            // WALK0 supplies the vertices from which marker points are built. The first array of
            // the WALK Vertex2Array is the line that gets divided. walk stays an empty array when
            // WALK is missing or has no arrays.
            erg.get("WALK0", ref walk0);
            Vertex2Array vl2Da = new Vertex2Array();
            if (erg.get("WALK", ref vl2Da) && vl2Da.len() > 0) walk = vl2Da.getVertexArray(0);

            string sideOfSegm = "";
            object[] keys = new object[0];
            // The keys are sorted so that the lowest segment key is taken, and its SIDE sets the
            // orientation. When C/c/SEGM has no keys, sideOfSegm stays empty.
            if (obj.dir(new object[] { "C", c, "SEGM" }, ref keys) && keys.Length > 0)
            {
                System.Array.Sort(keys);
                obj.get(new object[] { "C", c, "SEGM", keys[0], "SIDE" }, ref sideOfSegm);
            }

            // With SIDE "R", left1 is built from LEFT and right1 from RIGHT. For any other SIDE,
            // including none, the two swap. right1 is the line that inter2 points are projected
            // onto with lotp. The offset by radial is positive for "R" and negative otherwise.
            VertexArray left1 = new VertexArray(sideOfSegm == "R" ? left : right);
            VertexArray right1 = new VertexArray(sideOfSegm == "R" ? right : left);
            // prop must not be null, because it is read right away. NA, held in algnA, bounds the
            // step indices below, A is copied into every step's data, and S, the rise, is added
            // once per step.
            DataItem prop = cpl_stair_calc_s1(c, height, walk, max, min, a_max, a_min, isAStartSegm, isAEndSegm);

            int parts = 0;
            int algnA = 0;
            double a = 0.0;
            double rise = 0;
            prop.get("N", ref parts);
            prop.get("A", ref a);
            prop.get("NA", ref algnA);
            prop.get("S", ref rise);

            erg.set("PROP", prop);

            // pDataItem is a template reused for every step. LEFT, RIGHT, S_THICK, U, OFFSET, the
            // A flags and A stay fixed. Inside the step loop only PX1, PX2, MP1, MP2 and
            // IS_RISER_END change.
            DataItem pDataItem = new DataItem();
            pDataItem.set("LEFT", left);
            pDataItem.set("RIGHT", right);
            pDataItem.set("S_THICK", thickness);
            pDataItem.set("U", s);
            pDataItem.set("OFFSET", offset);
            pDataItem.set("IS_A_START", isAStart);
            pDataItem.set("IS_A_END", isAEnd);

            // handrail is the result of cpl.g_vl_divide1 on walk with algnA. Piece j's first point
            // becomes inter1[j], and the last piece's end point becomes the final inter1 entry, so
            // inter1 holds one point more than there are pieces. Marker points are mapped to piece
            // indices by each piece's isPoint test.
            Vertex2Array handrail = cpl.g_vl_divide1(walk, algnA);
            int parZap = 0;
            int parAb = 0;
            bool useRight = false, useLeft = false;
            double stepParZap = 0;
            double stepParAb = 0;

            // cpl_stair_calc_course_incision fills the counts, side choices and spacings that the
            // loops after the type branch use. Those loops overwrite the first parZap entries and
            // the last parAb entries of inter2, whatever the branch put there.
            cpl_stair_calc_course_incision(
                obj, walk, startL, endL, a,
                ref parZap, ref parAb, ref useRight, ref useLeft,
                ref stepParZap, ref stepParAb);

            // Both maps share one index: inter1 holds boundary points on the walk line and inter2
            // the matching points. Step k is built from entries k and k+1 of both maps.
            QuavaNorSharp.Basics.CplMap<int, Point3d> inter1 = new QuavaNorSharp.Basics.CplMap<int, Point3d>();
            QuavaNorSharp.Basics.CplMap<int, Point3d> inter2 = new QuavaNorSharp.Basics.CplMap<int, Point3d>();

            // P4 has one distortion range, IDX 0, so the 2P4 flags handled in the P2 branch are
            // cleared here.
            if (type == "P4")
            {
                obj.set(new object[] { "C", c, "DISTORT", "2P4_ENABLE" }, null);
                obj.set(new object[] { "C", c, "DISTORT", "IS_2P4" }, null);

                double w0 = 0.0;
                double w1 = 0.0;
                obj.lobjGet(new object[] { "C", c, "SEGM", 0, "WIDTH" }, ref w0);
                obj.lobjGet(new object[] { "C", c, "SEGM", 1, "WIDTH" }, ref w1);
                // w0 becomes the smaller of the two widths, and a zero second width is ignored.
                // For example, 1.2 and 1.0 give 1.0, while 1.2 and 0 keep 1.2.
                if (w0 > w1 && w1 != 0.0) w0 = w1;

                // anf is the distance from walk0's first point to the lotp of that point on
                // right1's first vertex. It lengthens the ray used to find inte and sets how far
                // maxStart and zap2Max lie from walk0's first end.
                double anf = walk0.getVertex(0).p1.distanceTo(right1.getVertex(0).lotp(walk0.getVertex(0).p1));
                // v is vertex 1 of the filleted line when far has three vertices or when its first
                // vertex's bulg is below EPS in magnitude; otherwise it is vertex 0. A ray from
                // v's center through v's midpoint, t_dist + 2·anf long, meets the extended walk at
                // inte, and the piece holding inte becomes endMax.
                VertexArray far = Main.gVlFillet(right1, t_dist);
                Vertex v = far.getVertex(far.len() == 3 || Math.Abs(far.getVertex(0).bulg) < EPS ? 1 : 0);
                Point3d center = v.center();
                Point3d polar = Main.polar(center, Main.angle(center, v.mid()), t_dist + anf + anf);
                Point3d inte = walk.intersectWith(new VertexArray(new Vertex(center, polar)), VertexIntFlag.EXTEND_THIS).getPt(0);
                // salt lies 2·w0 back, along the wTan of walk0's first vertex, from the gVxIntNear
                // point of that vertex and left1's last vertex. endNrmPt lies 2·w0 forward from
                // the point found with left1's first vertex. maxStart and zap2Max lie anf + t_dist
                // from walk0's first end, one backward and one forward.
                Point3d salt = Main.polar(Main.gVxIntNear(walk0.getVertex(0), left1.getVertex(-1), walk0.getVertex(0).p2), walk0.getVertex(0).wTan(walk0.getVertex(0).p2), -2.0 * w0);
                Point3d endNrmPt = Main.polar(Main.gVxIntNear(walk0.getVertex(-1), left1.getVertex(0), walk0.getVertex(0).p2), walk0.getVertex(-1).wTan(walk0.getVertex(-1).p1), 2.0 * w0);
                Point3d maxStart = Main.polar(walk0.getVertex(0).p2, walk0.getVertex(0).wTan(walk0.getVertex(0).mid()), -(anf + t_dist));
                Point3d zap2Max = Main.polar(walk0.getVertex(0).p2, walk0.getVertex(-1).wTan(walk0.getVertex(-1).mid()), anf + t_dist);

                int? startNrm = null;
                int? startMax = null;
                int? expEnd = null;
                int? zap2End = null;
                int? endMax = null;
                int setStart = 0;
                int setEnd = 0;

                // Each marker keeps the last index whose isPoint test succeeds, so a point on the
                // shared boundary of pieces j and j+1 gets j+1. inter1 is filled in the same pass.
                for (int j = 0; j < handrail.len(); j++)
                {
                    VertexArray vx = handrail.getVertexArray(j);
                    if (vx.isPoint(salt)) startNrm = j;
                    if (vx.isPoint(endNrmPt)) expEnd = j;
                    if (vx.isPoint(inte)) endMax = j;
                    if (vx.isPoint(maxStart)) startMax = j;
                    if (vx.isPoint(zap2Max)) zap2End = j;
                    inter1[j] = vx.getVertex(0).p1;
                }
                inter1[handrail.len()] = handrail.getVertexArray(-1).getVertex(-1).p2;

                // An incision forces the normal start to 0 or the normal end to algnA - 1. Markers
                // that were not found fall back to those values, startMax falls back to startNrm
                // and zap2End to expEnd. endMax has no fallback: if inte lies on no piece,
                // endMax.Value below throws InvalidOperationException.
                if (startL != null) startNrm = 0;
                if (endL != null) expEnd = algnA - 1;
                expEnd = expEnd ?? algnA - 1;
                startNrm = startNrm ?? 0;
                startMax = startMax ?? startNrm;
                zap2End = zap2End ?? expEnd;

                // A stored START SET is kept only inside 0..startMax, and a missing one also
                // becomes startNrm. For example, startNrm 2, startMax 4 and a stored 5 give 2.
                if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, ref setStart))
                    setStart = startNrm.Value;
                else if (!(0 <= setStart && setStart <= startMax))
                    setStart = startNrm.Value;

                // A stored END SET is kept only inside zap2End..algnA - 1; otherwise expEnd is
                // used.
                if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, ref setEnd))
                    setEnd = expEnd.Value;
                else if (!(zap2End <= setEnd && setEnd <= algnA - 1))
                    setEnd = expEnd.Value;

                // These writes publish the clamped SET values and their bounds for IDX 0 and
                // remove IDX 1. A later call therefore reads back SET values that already lie
                // within range.
                obj.set(new object[] { "C", c, "DISTORT", "RADIAL" }, radial);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 1 }, null);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, setStart);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MAX" }, startMax);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "NRM" }, startNrm);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MIN" }, 0);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, setEnd);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MIN" }, zap2End);
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "NRM" }, expEnd);
                // END MAX is stored as algnA, one past the largest SET the clamp above allows: the
                // dialog raises END SET only while SET < MAX - 1.
                obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MAX" }, algnA);

                // The first two vertices of right1 are offset by radial and intersected near the
                // first one's middle. That point is set at both endMax and endMax + 1, so step
                // endMax gets the same MP1 and MP2.
                Vertex oLinie = right1.getVertex(0).offset((sideOfSegm == "R") ? radial : -radial);
                Vertex oVert = right1.getVertex(1).offset((sideOfSegm == "R") ? radial : -radial);
                Point3d zweiAnfang = Main.gVxIntNear(oLinie, oVert, oLinie.mid());
                inter2[endMax.Value] = zweiAnfang;
                inter2[endMax.Value + 1] = new Point3d(zweiAnfang);

                // loc is where the start boundary line (strtOfIn to near) meets the end boundary
                // line (endOfIn to endNear). When an incision exists and its SET sits at the outer
                // limit, the incision vertex's p2 replaces the lotp point.
                Point3d strtOfIn = handrail.getVertexArray(setStart).getVertex(0).p1;
                Point3d near = ((startL != null && setStart == 0) ? startL.p2 : right1.getVertex(0).lotp(strtOfIn));
                Point3d endOfIn = handrail.getVertexArray(setEnd).getVertex(-1).p2;
                Point3d endNear = ((endL != null && setEnd == algnA - 1) ? endL.p2 : right1.getVertex(-1).lotp(endOfIn));
                Point3d loc = new Point3d();
                Main.inters(strtOfIn, near, endOfIn, endNear, false, ref loc);
                // Putting loc at setStart and at setEnd + 1 makes the two outer boundaries of the
                // range meet in one point.
                inter2[setStart] = loc;
                inter2[setEnd + 1] = new Point3d(loc);

                Point3d intS = new Point3d();
                Point3d intE = new Point3d();
                // intS and intE are where the start boundary line crosses the boundary lines at
                // endMax + 1 and endMax. Their distance is the spacing laid off from intE, away
                // from intS, for each index from endMax - 1 down to setStart + 1. For example,
                // endMax 6 and setStart 2 fill 5, 4 and 3 at one, two and three spacings.
                Main.inters(strtOfIn, loc, inter1[endMax.Value + 1], inter2[endMax.Value + 1], false, ref intS);
                Main.inters(strtOfIn, loc, inter1[endMax.Value], inter2[endMax.Value], false, ref intE);
                double dist = intS.distanceTo(intE);
                Point3d ref2 = new Point3d(intE);
                double wnkl = Main.angle(intS, intE);

                for (int i = endMax.Value - 1; i > setStart; i--)
                    inter2[i] = ref2 = Main.polar(ref2, wnkl, dist);

                Point3d flin = new Point3d();
                Point3d zwei = new Point3d();
                // The end side works the same way. The spacing comes from where the end boundary
                // line crosses the boundaries at endMax and endMax + 1, and it is laid off from
                // zwei for indices endMax + 2 up to setEnd.
                Main.inters(endOfIn, loc, inter1[endMax.Value], inter2[endMax.Value], false, ref flin);
                Main.inters(endOfIn, loc, inter1[endMax.Value + 1], inter2[endMax.Value + 1], false, ref zwei);
                double dist2 = flin.distanceTo(zwei);
                Point3d ref3 = new Point3d(zwei);
                wnkl = Main.angle(flin, zwei);

                for (int k = endMax.Value + 2; k <= setEnd; k++)
                    inter2[k] = ref3 = Main.polar(ref3, wnkl, dist2);

                // Outside the range, inter2 is the lotp of inter1 on right1's first vertex for
                // 0..setStart - 1, and on right1's last vertex for setEnd + 2..algnA.
                for (int l = 0; l < setStart; l++)
                    inter2[l] = right1.getVertex(0).lotp(inter1[l]);

                for (int m = setEnd + 2; m <= algnA; m++)
                    inter2[m] = right1.getVertex(-1).lotp(inter1[m]);
            }
            else if (type == "P2")
            {
                // w0 ends as the smallest of the three widths, ignoring zero ones after the first.
                // For example, 1.2, 0.9 and 1.0 give 0.9.
                double w0 = 0.0;
                double wn = 0.0;

                obj.lobjGet(new object[] { "C", c, "SEGM", 0, "WIDTH" }, ref w0);
                obj.lobjGet(new object[] { "C", c, "SEGM", 1, "WIDTH" }, ref wn);
                if (w0 > wn && wn != 0.0) w0 = wn;
                obj.lobjGet(new object[] { "C", c, "SEGM", 2, "WIDTH" }, ref wn);
                if (w0 > wn && wn != 0.0) w0 = wn;

                bool p4 = false;
                Point3d spot1 = new Point3d(), spot2 = new Point3d();
                // spot1 and spot2 are where walk0's middle vertex meets left1's first and third
                // vertices. When they lie more than 3·w0 apart, 2P4 is enabled; with w0 0.9 that
                // needs more than 2.7. Only then is the stored IS_2P4 read. Otherwise IS_2P4 is
                // cleared and p4 stays false.
                walk0.getVertex(1).intNear(left1.getVertex(0), walk0.getVertex(1).p1, ref spot1);
                walk0.getVertex(1).intNear(left1.getVertex(2), walk0.getVertex(1).p2, ref spot2);
                bool is2P4 = spot1.distanceTo(spot2) > 3 * w0;

                if (is2P4) obj.lobjGet(new object[] { "C", c, "DISTORT", "IS_2P4" }, ref p4);

                obj.set(new object[] { "C", c, "DISTORT", "2P4_ENABLE" }, is2P4 ? (object)true : null);
                obj.set(new object[] { "C", c, "DISTORT", "IS_2P4" }, p4 ? (object)true : null);

                // Here the filleted line is normalized before use. Its first vertex, or its second
                // when the first has a bulg below EPS, sets the first pivot; its last vertex, or
                // the one before when the last has such a bulg, sets the second.
                VertexArray far = Main.gVlFillet(right1, t_dist).norm();
                // With p4 the flight splits at walk0's middle vertex into two ranges, IDX 0 before
                // the middle and IDX 1 after it. Each range has its own pivot, clamps and boundary
                // lines.
                if (p4)
                {
                    // midIdx starts at 0 rather than null, so a midpoint that lies on no piece
                    // gives index 0.
                    int? midIdx = 0;
                    Point3d midPt = walk0.getVertex(1).mid();
                    for (int j = 0; j < handrail.len(); j++)
                    {
                        VertexArray vx = handrail.getVertexArray(j);
                        if (vx.isPoint(midPt)) midIdx = j;
                        inter1[j] = vx.getVertex(0).p1;
                    }
                    inter1[handrail.len()] = handrail.getVertexArray(-1).getVertex(-1).p2;

                    Point3d midStart = handrail.getVertexArray(midIdx.Value).getVertex(0).p1;
                    Point3d midEnd = handrail.getVertexArray(midIdx.Value).getVertex(-1).p2;
                    int firstEnd = midIdx.Value;
                    int secondStart = midIdx.Value;
                    // secondStart moves one past the middle piece unless the midpoint equals that
                    // piece's start or the piece has zero length, with each coordinate compared
                    // within EPS. A midpoint inside piece 5 gives firstEnd 5 and secondStart 6; a
                    // midpoint at piece 5's start gives 5 and 5.
                    bool midAtStart = Math.Abs(midPt.x - midStart.x) < EPS && Math.Abs(midPt.y - midStart.y) < EPS && Math.Abs(midPt.z - midStart.z) < EPS;
                    bool midIsPoint = Math.Abs(midEnd.x - midStart.x) < EPS && Math.Abs(midEnd.y - midStart.y) < EPS && Math.Abs(midEnd.z - midStart.z) < EPS;
                    if (!midAtStart && !midIsPoint) secondStart++;

                    // Both split boundaries get the lotp on right1's middle vertex, which links
                    // the end of range 0 to the start of range 1.
                    inter2[firstEnd] = right1.getVertex(1).lotp(inter1[firstEnd]);
                    inter2[secondStart] = right1.getVertex(1).lotp(inter1[secondStart]);

                    Point3d spotS = new Point3d();
                    Point3d spotE = new Point3d();
                    // The normal points lie 2·w0 from walk0's crossings with left1, as in P4, once
                    // for each range. The max and min points come from lotp of far's end points
                    // onto walk0. The pivot points are where lines from the fillet centers to
                    // walk0's vertex ends meet the extended walk.
                    walk0.getVertex(0).intNear(left1.getVertex(1), walk0.getVertex(0).p2, ref spotS);
                    Point3d startNrmPt0 = Main.polar(spotS, walk0.getVertex(0).wTan(walk0.getVertex(0).p2), -2.0 * w0);
                    walk0.getVertex(1).intNear(left1.getVertex(0), walk0.getVertex(1).p1, ref spotE);
                    Point3d endNrmPt0 = Main.polar(spotE, walk0.getVertex(1).wTan(walk0.getVertex(1).p1), 2.0 * w0);
                    Point3d startMaxPt0 = Math.Abs(far.getVertex(0).bulg) < EPS ? walk0.getVertex(0).lotp(far.getVertex(0).p2) : walk0.getVertex(0).p1;
                    Point3d endMinPt0 = walk0.getVertex(1).lotp(far.getVertex(Math.Abs(far.getVertex(0).bulg) < EPS ? 1 : 0).p2);
                    Point3d center = far.getVertex(Math.Abs(far.getVertex(0).bulg) < EPS ? 1 : 0).center();
                    Point3d pivotPt0 = walk.intersectWith(new VertexArray(new Vertex(center, walk0.getVertex(0).p2)), VertexIntFlag.EXTEND_THIS).getPt(0);
                    walk0.getVertex(1).intNear(left1.getVertex(2), walk0.getVertex(1).p2, ref spotS);
                    Point3d startNrmPt1 = Main.polar(spotS, walk0.getVertex(1).wTan(walk0.getVertex(1).p2), -2.0 * w0);
                    walk0.getVertex(2).intNear(left1.getVertex(1), walk0.getVertex(2).p1, ref spotE);
                    Point3d endNrmPt1 = Main.polar(spotE, walk0.getVertex(2).wTan(walk0.getVertex(1).p1), 2.0 * w0);
                    Point3d startMaxPt1 = walk0.getVertex(1).lotp(far.getVertex(Math.Abs(far.getVertex(-1).bulg) < EPS ? far.len() - 2 : -1).p1);
                    Point3d endMinPt1 = walk0.getVertex(2).lotp(Math.Abs(far.getVertex(-1).bulg) < EPS ? far.getVertex(-1).p1 : far.getVertex(-1).p2);
                    center = far.getVertex(Math.Abs(far.getVertex(-1).bulg) < EPS ? far.len() - 2 : -1).center();
                    Point3d pivotPt1 = walk.intersectWith(new VertexArray(new Vertex(center, walk0.getVertex(1).p2)), VertexIntFlag.EXTEND_THIS).getPt(0);

                    int? startNrm0 = null;
                    int? startMax0 = null;
                    int? endNrm0 = null;
                    int? endMin0 = null;
                    int? pivot0 = null;
                    int? startNrm1 = null;
                    int? startMax1 = null;
                    int? endNrm1 = null;
                    int? endMin1 = null;
                    int? pivot1 = null;

                    for (int j = 0; j < handrail.len(); j++)
                    {
                        VertexArray vx = handrail.getVertexArray(j);
                        if (vx.isPoint(startNrmPt0)) startNrm0 = j;
                        if (vx.isPoint(startNrmPt1)) startNrm1 = j;
                        if (vx.isPoint(endNrmPt0)) endNrm0 = j;
                        if (vx.isPoint(endNrmPt1)) endNrm1 = j;
                        if (vx.isPoint(startMaxPt0)) startMax0 = j;
                        if (vx.isPoint(startMaxPt1)) startMax1 = j;
                        if (vx.isPoint(endMinPt0)) endMin0 = j;
                        if (vx.isPoint(endMinPt1)) endMin1 = j;
                        if (vx.isPoint(pivotPt0)) pivot0 = j;
                        if (vx.isPoint(pivotPt1)) pivot1 = j;
                    }

                    // endNrm0 is capped at firstEnd - 1. A missing endNrm0 is also set to firstEnd
                    // - 1, because the lifted comparison with null is false. For example, firstEnd
                    // 5 and endNrm0 7 give 4.
                    int startMin0 = 0;
                    startNrm0 = startNrm0 ?? 0;
                    if (!(endNrm0 <= firstEnd - 1)) endNrm0 = firstEnd - 1;
                    int endMax1 = algnA - 1;
                    if (startL != null) startNrm0 = 0;
                    if (endL != null) endNrm1 = endMax1;

                    int set0Start = 0;
                    int set0End = 0;
                    // Range 0 keeps a stored START SET only inside startMin0..startMax0, and a
                    // stored END SET only inside endMin0..firstEnd. A null bound makes the test
                    // false, so the normal value is used.
                    if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, ref set0Start))
                        set0Start = startNrm0.Value;
                    else if (!(startMin0 <= set0Start && set0Start <= startMax0))
                        set0Start = startNrm0.Value;

                    if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, ref set0End))
                        set0End = endNrm0.Value;
                    else if (!(endMin0 <= set0End) || set0End > firstEnd)
                        set0End = endNrm0.Value;

                    // startNrm1 is raised to secondStart when it is missing or lower, so range 1's
                    // normal start is at least secondStart.
                    if (!startNrm1.HasValue || startNrm1.Value < secondStart) startNrm1 = secondStart;
                    endNrm1 = endNrm1 ?? endMax1;

                    int set1Start = 0;
                    int set1End = 0;
                    // Range 1 keeps a stored START SET only inside secondStart..startMax1, and a
                    // stored END SET only inside endMin1..endMax1.
                    if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "SET" }, ref set1Start))
                        set1Start = startNrm1.Value;
                    else if (!(secondStart <= set1Start && set1Start <= startMax1))
                        set1Start = startNrm1.Value;

                    if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "SET" }, ref set1End))
                        set1End = endNrm1.Value;
                    else if (!(endMin1 <= set1End) || set1End > endMax1)
                        set1End = endNrm1.Value;

                    // All bounds for both ranges are written back. IDX 0 END MAX is firstEnd here,
                    // and IDX 1 END MAX is algnA - 1.
                    obj.set(new object[] { "C", c, "DISTORT", "RADIAL" }, radial);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, set0Start);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MIN" }, startMin0);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MAX" }, startMax0);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "NRM" }, startNrm0);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, set0End);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MIN" }, endMin0);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MAX" }, firstEnd);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "NRM" }, endNrm0);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "SET" }, set1Start);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "MIN" }, secondStart);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "MAX" }, startMax1);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "START", "NRM" }, startNrm1);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "SET" }, set1End);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "MIN" }, endMin1);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "MAX" }, endMax1);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1, "END", "NRM" }, endNrm1);

                    // Range 0's pivot point comes from right1's first two vertices offset by
                    // radial, and it is placed at pivot0 and pivot0 + 1. pivot0 and pivot1 need a
                    // piece hit, or .Value throws InvalidOperationException.
                    Vertex oLinie = right1.getVertex(0).offset((sideOfSegm == "R") ? radial : -radial);
                    Vertex oVert = right1.getVertex(1).offset((sideOfSegm == "R") ? radial : -radial);
                    Point3d zweiAnfang = Main.gVxIntNear(oLinie, oVert, oLinie.mid());
                    inter2[pivot0.Value] = zweiAnfang;
                    inter2[pivot0.Value + 1] = new Point3d(zweiAnfang);

                    Point3d strtOfIn = handrail.getVertexArray(set0Start).getVertex(0).p1;
                    // Range 0 ends at the middle, so its end side always uses the lotp on right1's
                    // middle vertex, and only its start can use startL.
                    Point3d near = ((startL != null && set0Start == 0) ? startL.p2 : right1.getVertex(0).lotp(strtOfIn));
                    Point3d endOfIn = handrail.getVertexArray(set0End).getVertex(-1).p2;
                    Point3d endNear = right1.getVertex(1).lotp(endOfIn);
                    Point3d loc = new Point3d();
                    Main.inters(strtOfIn, near, endOfIn, endNear, false, ref loc);
                    inter2[set0Start] = loc;
                    inter2[set0End + 1] = new Point3d(loc);

                    Point3d intS = new Point3d();
                    Point3d intE = new Point3d();
                    // loc was found on the line from strtOfIn through near, so near gives the same
                    // start boundary line that loc would.
                    Main.inters(strtOfIn, near, inter1[pivot0.Value + 1], inter2[pivot0.Value + 1], false, ref intS);
                    Main.inters(strtOfIn, near, inter1[pivot0.Value], inter2[pivot0.Value], false, ref intE);
                    double dist = intS.distanceTo(intE);
                    Point3d ref2 = new Point3d(intE);
                    double wnkl = Main.angle(intS, intE);

                    for (int i = pivot0.Value - 1; i > set0Start; i--)
                        inter2[i] = ref2 = Main.polar(ref2, wnkl, dist);

                    Point3d flin = new Point3d();
                    Point3d zwei = new Point3d();
                    Main.inters(endOfIn, endNear, inter1[pivot0.Value], inter2[pivot0.Value], false, ref flin);
                    Main.inters(endOfIn, endNear, inter1[pivot0.Value + 1], inter2[pivot0.Value + 1], false, ref zwei);
                    double dist2 = flin.distanceTo(zwei);
                    Point3d ref3 = new Point3d(zwei);
                    wnkl = Main.angle(flin, zwei);

                    for (int k = pivot0.Value + 2; k <= set0End; k++)
                        inter2[k] = ref3 = Main.polar(ref3, wnkl, dist2);

                    // Range 0's outer indices project onto right1's first vertex before set0Start
                    // and onto its middle vertex from set0End + 2 up to firstEnd.
                    for (int l = startMin0; l < set0Start; l++)
                        inter2[l] = right1.getVertex(0).lotp(inter1[l]);

                    for (int m = set0End + 2; m <= firstEnd; m++)
                        inter2[m] = right1.getVertex(1).lotp(inter1[m]);

                    // Range 1 repeats the construction around the corner made by right1's vertices
                    // 1 and 2, placing the pivot at pivot1 and pivot1 + 1.
                    oLinie = right1.getVertex(1).offset((sideOfSegm == "R") ? radial : -radial);
                    oVert = right1.getVertex(2).offset((sideOfSegm == "R") ? radial : -radial);
                    zweiAnfang = Main.gVxIntNear(oLinie, oVert, oLinie.mid());
                    inter2[pivot1.Value] = zweiAnfang;
                    inter2[pivot1.Value + 1] = new Point3d(zweiAnfang);

                    strtOfIn = handrail.getVertexArray(set1Start).getVertex(0).p1;
                    // Range 1 starts at the middle, so its start side uses the lotp on right1's
                    // middle vertex, and only its end can use endL.
                    near = right1.getVertex(1).lotp(strtOfIn);
                    endOfIn = handrail.getVertexArray(set1End).getVertex(-1).p2;
                    endNear = ((endL != null && set1End == endMax1) ? endL.p2 : right1.getVertex(2).lotp(endOfIn));
                    loc = new Point3d();
                    Main.inters(strtOfIn, near, endOfIn, endNear, false, ref loc);
                    inter2[set1Start] = loc;
                    inter2[set1End + 1] = new Point3d(loc);

                    intS = new Point3d();
                    intE = new Point3d();
                    Main.inters(strtOfIn, near, inter1[pivot1.Value + 1], inter2[pivot1.Value + 1], false, ref intS);
                    Main.inters(strtOfIn, near, inter1[pivot1.Value], inter2[pivot1.Value], false, ref intE);
                    dist = intS.distanceTo(intE);
                    ref2 = new Point3d(intE);
                    wnkl = Main.angle(intS, intE);

                    for (int i = pivot1.Value - 1; i > set1Start; i--)
                        inter2[i] = ref2 = Main.polar(ref2, wnkl, dist);

                    flin = new Point3d();
                    zwei = new Point3d();
                    Main.inters(endOfIn, endNear, inter1[pivot1.Value], inter2[pivot1.Value], false, ref flin);
                    Main.inters(endOfIn, endNear, inter1[pivot1.Value + 1], inter2[pivot1.Value + 1], false, ref zwei);
                    dist2 = flin.distanceTo(zwei);
                    ref3 = new Point3d(zwei);
                    wnkl = Main.angle(flin, zwei);

                    for (int k = pivot1.Value + 2; k <= set1End; k++)
                        inter2[k] = ref3 = Main.polar(ref3, wnkl, dist2);

                    for (int l = secondStart; l < set1Start; l++)
                        inter2[l] = right1.getVertex(1).lotp(inter1[l]);

                    // endMax1 + 1 equals algnA, so this loop reaches the last boundary of the
                    // flight.
                    for (int m = set1End + 2; m <= endMax1 + 1; m++)
                        inter2[m] = right1.getVertex(2).lotp(inter1[m]);
                }
                else
                {
                    // Without p4, P2 has one range, IDX 0, bent at walk0's middle vertex. The
                    // piece holding that vertex's midpoint is the corner step.
                    int? startNrm = null;
                    int? startMax = null;
                    int? endNrm = null;
                    int? endMin = null;
                    int? midIdx = null;
                    int setStart = 0;
                    int setEnd = 0;

                    // zus lies 2·w0 back from where walk0's first vertex meets left1's middle
                    // vertex, and zap lies 2·w0 forward from where walk0's last vertex meets it.
                    // Their pieces give the normal start and end.
                    Point3d zus = Main.polar(Main.gVxIntNear(walk0.getVertex(0), left1.getVertex(1), walk0.getVertex(0).p2), walk0.getVertex(0).wTan(walk0.getVertex(0).p2), -2.0 * w0);
                    Point3d zap = Main.polar(Main.gVxIntNear(walk0.getVertex(2), left1.getVertex(1), walk0.getVertex(2).p1), walk0.getVertex(2).wTan(walk0.getVertex(2).p1), 2.0 * w0);
                    // When far's first vertex has a bulg below EPS, the limits are lotp points of
                    // far's end points on walk0's first and last vertices. Otherwise they are
                    // walk0's outer end points.
                    Point3d startMaxPt = Math.Abs(far.getVertex(0).bulg) < EPS ? walk0.getVertex(0).lotp(far.getVertex(0).p2) : walk0.getVertex(0).p1;
                    Point3d endMinPt = Math.Abs(far.getVertex(0).bulg) < EPS ? walk0.getVertex(2).lotp(far.getVertex(-1).p1) : walk0.getVertex(-1).p2;
                    Point3d mid = walk0.getVertex(1).mid();

                    for (int k = 0; k < handrail.len(); k++)
                    {
                        VertexArray vertexArray = handrail.getVertexArray(k);
                        if (vertexArray.isPoint(zus)) startNrm = k;
                        if (vertexArray.isPoint(zap)) endNrm = k;
                        if (vertexArray.isPoint(startMaxPt)) startMax = k;
                        if (vertexArray.isPoint(endMinPt)) endMin = k;
                        if (vertexArray.isPoint(mid)) midIdx = k;
                        inter1[k] = vertexArray.getVertex(0).p1;
                    }
                    inter1[handrail.len()] = handrail.getVertexArray(-1).getVertex(-1).p2;

                    // An incision forces the normal start to 0 or the normal end to algnA - 1, and
                    // missing markers fall back to the same values. midIdx has no fallback, so a
                    // midpoint on no piece makes midIdx.Value throw InvalidOperationException.
                    if (startL != null) startNrm = 0;
                    if (endL != null) endNrm = algnA - 1;
                    startNrm = startNrm ?? 0;
                    endNrm = endNrm ?? algnA - 1;

                    // START SET is kept only inside 0..startMax and END SET only inside
                    // endMin..algnA - 1. A null bound resets the value to the normal one.
                    if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, ref setStart))
                        setStart = startNrm.Value;
                    else if (!(0 <= setStart && setStart <= startMax))
                        setStart = startNrm.Value;

                    if (!obj.lobjGet(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, ref setEnd))
                        setEnd = endNrm.Value;
                    else if (!(endMin <= setEnd) || setEnd > algnA - 1)
                        setEnd = endNrm.Value;

                    obj.set(new object[] { "C", c, "DISTORT", "RADIAL" }, radial);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 1 }, null);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "SET" }, setStart);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MAX" }, startMax);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "NRM" }, startNrm);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "START", "MIN" }, 0);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "SET" }, setEnd);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MIN" }, endMin);
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "NRM" }, endNrm);
                    // In this branch END MAX is stored as algnA - 1, not as algnA as in P4.
                    obj.set(new object[] { "C", c, "DISTORT", "IDX", 0, "END", "MAX" }, algnA - 1);

                    double anf = walk0.getVertex(0).p1.distanceTo(right1.getVertex(0).lotp(walk0.getVertex(0).p1));
                    Point3d midPt = walk0.getVertex(1).mid();
                    Point3d foot = right1.getVertex(1).lotp(midPt);
                    // cornerPt lies anf + radial from walk0's middle point toward its lotp on
                    // right1's middle vertex. For example, anf 0.5 and radial 0.2 put it 0.7 away.
                    // It fills both midIdx and midIdx + 1.
                    Point3d cornerPt = Main.polar(midPt, Main.angle(midPt, foot), anf + radial);
                    inter2[midIdx.Value] = cornerPt;
                    inter2[midIdx.Value + 1] = new Point3d(cornerPt);

                    Point3d strtOfIn = handrail.getVertexArray(setStart).getVertex(0).p1;
                    Point3d near = ((startL != null && setStart == 0) ? startL.p2 : right1.getVertex(0).lotp(strtOfIn));
                    // near is replaced by the crossing of the start boundary line with the line
                    // from midPt through foot, so inter2[setStart] lies on that middle line.
                    Main.inters(midPt, foot, strtOfIn, near, false, ref near);
                    inter2[setStart] = near;

                    Point3d intS = new Point3d();
                    Point3d intE = new Point3d();
                    // The spacing comes from where the start boundary line crosses the corner
                    // boundaries, and it is laid off from intE for indices midIdx - 1 down to
                    // setStart + 1.
                    Main.inters(strtOfIn, near, inter1[midIdx.Value + 1], inter2[midIdx.Value + 1], false, ref intS);
                    Main.inters(strtOfIn, near, inter1[midIdx.Value], inter2[midIdx.Value], false, ref intE);
                    double dist = intS.distanceTo(intE);
                    Point3d ref2 = new Point3d(intE);
                    double wnkl = Main.angle(intS, intE);

                    for (int i = midIdx.Value - 1; i > setStart; i--)
                        inter2[i] = ref2 = Main.polar(ref2, wnkl, dist);

                    Point3d endOfIn = handrail.getVertexArray(setEnd).getVertex(-1).p2;
                    Point3d endNear = ((endL != null && setEnd == algnA - 1) ? endL.p2 : right1.getVertex(-1).lotp(endOfIn));
                    // endNear is treated the same way, so inter2[setEnd + 1] also lies on the line
                    // through midPt and foot.
                    Main.inters(midPt, foot, endOfIn, endNear, false, ref endNear);
                    inter2[setEnd + 1] = endNear;

                    Point3d flin = new Point3d();
                    Point3d zwei = new Point3d();
                    Main.inters(endOfIn, endNear, inter1[midIdx.Value], inter2[midIdx.Value], false, ref flin);
                    Main.inters(endOfIn, endNear, inter1[midIdx.Value + 1], inter2[midIdx.Value + 1], false, ref zwei);
                    double dist2 = flin.distanceTo(zwei);
                    Point3d ref3 = new Point3d(zwei);
                    wnkl = Main.angle(flin, zwei);

                    for (int k = midIdx.Value + 2; k <= setEnd; k++)
                        inter2[k] = ref3 = Main.polar(ref3, wnkl, dist2);

                    // Outside the range, inter2 is the lotp on right1's first vertex before
                    // setStart and on its last vertex from setEnd + 2 up to algnA.
                    for (int l = 0; l < setStart; l++)
                        inter2[l] = right1.getVertex(0).lotp(inter1[l]);

                    for (int m = setEnd + 2; m <= algnA; m++)
                        inter2[m] = right1.getVertex(-1).lotp(inter1[m]);
                }
            }

            // These loops run after the type branch, so they overwrite whatever it set. The line
            // is LEFT when useRight is set and RIGHT otherwise. Index i gets the point
            // i·stepParZap along it, or the line's end point if pointAtDist fails. For example,
            // stepParZap 0.25 and parZap 3 use 0, 0.25 and 0.5.
            for (int i = 0; i < parZap; i++)
            {
                Point3d pt = new Point3d();
                if ((useRight ? left : right).pointAtDist(ref pt, (double)i * stepParZap))
                    inter2[i] = pt;
                else
                    inter2[i] = (useRight ? left : right).getVertex(-1).p2;
            }
            // From the other end, index algnA - j gets the point j·stepParAb along the reversed
            // line. If pointAtDist fails, it gets the start point of the line, LEFT when useLeft
            // is set and RIGHT otherwise.
            for (int j = 0; j < parAb; j++)
            {
                Point3d pt = new Point3d();
                if ((useLeft ? left : right).reverse().pointAtDist(ref pt, (double)j * stepParAb))
                    inter2[algnA - j] = pt;
                else
                    inter2[algnA - j] = (useLeft ? left : right).getVertex(0).p1;
            }

            pDataItem.set("A", a);
            pDataItem.set("IS_RISER_END", true);
            // When the flight starts with a landing step the first tread height is 0; otherwise
            // heights begin one rise up. Each later step adds rise.
            double stepHeight = isAStart ? 0.0 : rise;
            // With rise 0.18 and no landing start, STEP 0 gets height 0, STEP 1 0.18 and STEP 2
            // 0.36. With a landing start there is no STEP 0, and STEP 1 gets 0 and STEP 2 0.18.
            // The loop bound takes pairs of neighbouring inter1 entries.
            DataItem data = null;
            for (int k = 0; k < inter1.Count - 1; k++)
            {
                pDataItem.set("PX1", inter1[k]);
                pDataItem.set("PX2", inter1[k + 1]);
                pDataItem.set("MP1", inter2[k]);
                pDataItem.set("MP2", inter2[k + 1]);

                // Once IS_RISER_END turns false at k == algnA - 1, it stays false for any later k,
                // because pDataItem is not reset in the loop.
                if (k == algnA - 1 && isAEnd)
                {
                    pDataItem.set("IS_RISER_END", false);
                }
                // Without a landing start, an extra STEP 0 is built from the first pair of points,
                // using a DataItem made from pDataItem with IS_RISER_START_ONLY set and height 0.
                if (k == 0 && !isAStart)
                {
                    DataItem ds = new DataItem(pDataItem);
                    ds.set("IS_RISER_START_ONLY", true);
                    if ((data = cpl_stair_calc_step_data(ds)) != null)
                    {
                        erg.set(new object[] { "STEP", k }, data);
                        erg.set(new object[] { "STEP", k, "HEIGHT" }, 0.0);
                    }
                }
                // The assignment in this condition replaces data, so the IS_DISTORT check below
                // sees only this step's result; a null result skips both the STEP entry and the
                // flag.
                if ((data = cpl_stair_calc_step_data(pDataItem)) != null)
                {
                    erg.set(new object[] { "STEP", k + 1 }, data);
                    erg.set(new object[] { "STEP", k + 1, "HEIGHT" }, stepHeight);
                }
                double distortAngle = 0.0;
                // A step counts as distorted when its data holds A1 or A2.
                if (data != null && (data.get("A1", ref distortAngle) || data.get("A2", ref distortAngle)))
                {
                    erg.set(new object[] { "STEP", k + 1, "IS_DISTORT" }, true);
                }
                stepHeight += rise;
            }
            // Results live only in erg and obj, and false is returned here as on every other path.
            return false;
        }
    }
}
