/*
 * Computes and previews stair step geometry for the stair dialog, and prepares the data the stair
 * style editor reads. cpl_stair_calc_steps lays out one flight in profile. It appends a tread
 * outline per rise and, when a step thickness is set, an under-step outline beside it, then
 * returns the point where the next part of the stair begins. cpl_stair_calc_step_vll turns the
 * per-step entries of one flight in the calculation config into three stepped polylines.
 * cpl_dcl_image_stair_step draws these into a Gdx, either the dialog preview or a fresh one
 * wrapped in a GdxInterface. cpl_stair_style_edit_init gathers the beam style, flight and
 * neighbouring landing data of a stair object and writes them into the *STAIR_STYLE_EDIT*
 * system-variable record.
 */
using Cpl_Net;
using NetBase.GdxFolder;
using QuavaNorSharp.Controls;
using System;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Starting from a default-constructed Point3d, each loop pass places a tread with its top
        /// one rise s above pt, then moves pt on by one going a and one rise s. Tread length is
        /// a_fix when IS_A_FIX is set, otherwise a + u, plus s_thick when under-steps are
        /// staggered. Example: with a=250, s=180, nr=2 and no start or end tread, treads sit at x=0
        /// and x=250, pt ends at (500,360) and the returned point is (500,540); with is_a_end it
        /// becomes (750,540).
        /// </summary>
        public static Point3d cpl_stair_calc_steps(ref Vertex2Array steps, DataItem data, string f_cons, double p_thick, string p_cons,
            double s, bool is_a_start, bool is_a_end, int nr, bool remove_first, bool remove_last)
        {
            // Without parameters no outline is appended and a default point is returned.
            if (data == null) { return new Point3d(); }

            double a = 0, a_thick = 0, a_fix = 0, u = 0, s_thick = 0;
            bool s_inter = false, is_a_fix = false;
            data.get("A", ref a);
            data.get("A_THICK", ref a_thick);
            data.get("A_FIX", ref a_fix);
            data.get("U", ref u);
            data.get("S_THICK", ref s_thick);
            data.get("S_INTER", ref s_inter);
            data.get("IS_A_FIX", ref is_a_fix);

            Point3d pt = new Point3d();
            int i = 0;
            // A start tread has its top at y=0 and moves the loop start to 1, so n==0 never occurs
            // and the first-step rules below don't apply; with remove_first it is not drawn, but
            // pt still advances by a.
            if (is_a_start)
            {
                Vector3d v = new Vector3d(0, -a_thick);
                if (!remove_first) { steps.append(Main.gOutline(1, v, new double[] { is_a_fix ? a_fix : (a + u + (s_inter ? s_thick : 0)), a_thick })); }
                pt.x += a;
                i++;
            }
            for (int n = i; n < i + nr; n++)
            {
                // left under-step
                if (s_thick != 0)
                {
                    // Under-step x offset is a_fix - a for fixed-length treads in flush mode,
                    // otherwise u.
                    double l = is_a_fix && !s_inter ? a_fix - a : u;
                    if (s_inter) // staggered
                    {
                        Point3d w = pt.move(new Vector3d(l, 0));
                        steps.append(Main.gOutline(1, w.asVector(), new double[] { s_thick, s - a_thick }));
                    }
                    else
                    {
                        // On the first step with no start tread and a front construction other
                        // than LANDING, the under-step starts at y=0 and is a_thick shorter;
                        // elsewhere it starts a_thick below pt so it runs under the previous
                        // tread. A removed first step also starts at 0 and loses another a_thick.
                        double h = (n == 0 && f_cons != "LANDING") ? s - a_thick : s;
                        Point3d o = pt.move(new Vector3d(l, (n == 0 && f_cons != "LANDING") || (n == i && remove_first) ? 0 : -a_thick));
                        steps.append(Main.gOutline(1, o.asVector(), new double[] { s_thick, (n == i && remove_first) ? h - a_thick : h }));
                    }
                }

                // A
                Point3d p = pt.move(new Vector3d(0, s - a_thick));
                // The staggered s_thick extension is dropped on the last pass when remove_last is
                // set.
                steps.append(Main.gOutline(1, p.asVector(), new double[] { is_a_fix ? a_fix : (a + u + (s_inter && !((n == i + nr - 1) && remove_last) ? s_thick : 0)), a_thick }));
                pt = pt.move(new Vector3d(a, s));
            }

            // last under-step
            if (s_thick != 0 && !remove_last)
            {
                double l = is_a_fix && !s_inter ? a_fix - a : u;
                if (s_inter) // staggered
                {
                    // The staggered last under-step stops below the landing tread, the platform
                    // thickness or a tread thickness; a negative height, e.g. p_thick greater than
                    // s, suppresses it.
                    double h = is_a_end ? s - a_thick : s - (p_cons == "PLATFORM" ? p_thick : a_thick);
                    if (h >= 0)
                    {
                        Point3d w = pt.move(new Vector3d(l, 0));
                        steps.append(Main.gOutline(1, w.asVector(), new double[] { s_thick, h }));
                    }
                }
                else
                {
                    // The flush last under-step starts a_thick below pt. Its height is s when a
                    // landing tread or a LANDING follows, otherwise s + a_thick, less p_thick
                    // under a PLATFORM.
                    double h = is_a_end || p_cons == "LANDING" ? s : s + a_thick - (p_cons == "PLATFORM" ? p_thick : 0);
                    Point3d o = pt.move(new Vector3d(l, -a_thick));
                    steps.append(Main.gOutline(1, o.asVector(), new double[] { s_thick, h }));
                }
            }

            // The return point is taken one rise above the last step before any landing tread is
            // added, so the landing only extends it horizontally.
            Point3d ptN = pt.move(new Vector3d(0, s));

            // landing
            if (is_a_end)
            {
                Point3d p = pt.move(new Vector3d(0, s - a_thick));
                steps.append(Main.gOutline(1, p.asVector(), new double[] { is_a_fix ? a_fix : a, a_thick }));
                ptN.x += is_a_fix ? a_fix : a; // landing after flight
            }

            return ptN;
        }

        /// <summary>
        /// Collects what the style editor needs for one side of flight c, or for the default
        /// settings when c is null. Side DEPART selects the START step and the previous flight or
        /// the default FLOOR; any other side selects the END step and the next flight or the
        /// default PLATFORM.
        /// </summary>
        public static void cpl_stair_style_edit_init(DtaFilePointer obj, int? c, string side)
        {
            if (obj == null) { return; }

            string mount = "", style = "";
            string lead = "0";
            DataItem parm_mount = null;

            object[] beam_path = c.HasValue ? new object[3] { "C", c, "BEAM" } : new object[2] { "DEFAULT", "BEAM" };
            DataItem props = obj.get(beam_path);
            // STYLE, LEAD and PARM are read, keyed under the mount name, only when the beam has a
            // MOUNT; otherwise style and mount stay empty, lead stays "0" and PARM stays null.
            if (props != null && props.get("MOUNT", ref mount))
            {
                props.get(new string[3] { mount, side, "STYLE" }, ref style);
                props.get(new string[2] { mount, "LEAD" }, ref lead);
                parm_mount = props.get(new string[3] { mount, side, "PARM" });
            }

            DataItem flight = c.HasValue ? obj.get(new object[2] { "C", c.Value }) : null;
            // A missing or non-directory flight entry is replaced by an empty DataItem so the sets
            // below always have a target.
            if (flight == null || !flight.isDir()) { flight = new DataItem(); }
            if (!c.HasValue) { flight.set("BEAM", obj.get(new string[2] { "DEFAULT", "BEAM" })); }
            flight.set("PROP", obj.get(new string[2] { "DEFAULT", "STEP" }));
            string step_side = side == "DEPART" ? "START" : "END";
            object[] step_path = c.HasValue ? new object[4] { "C", c, step_side, "STEP" } : new object[3] { "DEFAULT", "STEP", step_side };
            flight.set("STEP", obj.get(step_path));
            double _s = 0, _a = 0;
            obj.lobjGet(new string[3] { "DEFAULT", "STEP", "S" }, ref _s);
            obj.lobjGet(new string[3] { "DEFAULT", "STEP", "A" }, ref _a);
            // Slope angle in radians from the default rise and going. A zero going is treated as
            // 1, giving atan(S). Example: S=180, A=270 gives atan(0.667), about 0.588.
            double angle = Math.Atan(_s / (_a == 0 ? 1 : _a));
            flight.set("ANG", angle);

            DataItem floor = null;
            object[] def_path = new object[2] { "DEFAULT", side == "DEPART" ? "FLOOR" : "PLATFORM" };
            if (c.HasValue)
            {
                // The neighbouring flight (c-1 before, c+1 after) serves as the landing when it
                // exists; otherwise the default floor or platform is used with the default beam
                // attached.
                int c_other = c.Value + (side == "DEPART" ? -1 : 1);
                if (obj.get(new object[2] { "C", c_other }) != null) { floor = obj.get(new object[2] { "C", c_other }); } // front landing
                else
                {
                    floor = obj.get(def_path);
                    if (floor == null || !floor.isDir()) { floor = new DataItem(); }
                    floor.set("BEAM", obj.get(new string[2] { "DEFAULT", "BEAM" }));
                }
            }
            else
            {
                // In the default case the entry is taken as-is and may be null.
                floor = obj.get(def_path); // default landing
            }

            // If the record cannot be opened, nothing is written.
            DtaFilePointer open = DtaFilePointer.open(DtaType.QuavanorSysVars, DtaFilePointer.kReadWrite, "*STAIR_STYLE_EDIT*");
            if (open != null)
            {
                open.set("STYLE", style);
                open.set("MOUNT", mount);
                open.set("LEAD", lead);
                open.set("SIDE", side);
                open.set("FLIGHT", flight);
                open.set("LANDING", floor);
                open.set("PARM", parm_mount);
                open.set("C", c);
                DtaFilePointer.close(ref open);
            }
        }

        /// <summary>
        /// Redraws the dialog preview: clears img_dp's display, draws the steps of the selected
        /// flight and zooms to fit.
        /// </summary>
        public void cpl_dcl_image_stair_step(DtaFilePointer obj, DataItem parm)
        {
            img_dp.gdx().clear();
            cpl_dcl_image_stair_step(img_dp.gdx(), obj, parm);
            img_dp.zoomExtents();
        }

        public static void cpl_dcl_image_stair_step(Gdx gdx, DtaFilePointer obj, DataItem parm)
        {
            int a = 0;
            // ACT in parm selects the flight index; without it nothing is drawn.
            if (parm == null || !parm.isDir() || !parm.get("ACT", ref a)) { return; }

            Vertex2Array o = cpl_stair_calc_step_vll(Main.cfgGet("*STAIR_CALC*"), a);
            if (o == null) { return; }

            // Polyline 0 (the A lengths) is drawn red, polylines 1 and 2 (A1 and A2) green.
            uint c3 = QuavaNorSharp.VMs.GdxFolder.AthGdxBasics.flag_make(0u, Gdx.color.red);
            uint c5 = QuavaNorSharp.VMs.GdxFolder.AthGdxBasics.flag_make(0u, Gdx.color.green);
            gdx.imageVl(null, c3, o.getVertexArray(0));
            gdx.imageVl(null, c5, o.getVertexArray(1));
            gdx.imageVl(null, c5, o.getVertexArray(2));
        }

        public static GdxInterface cpl_dcl_image_stair_step_interface(DtaFilePointer obj, DataItem parm)
        {
            GdxInterface res = null;
            Gdx gx = new Gdx();
            cpl_dcl_image_stair_step(gx, obj, parm);
            // Returns null when nothing was drawn, e.g. when ACT is missing or the flight has no
            // data.
            if (gx.lenGet() > 0) { res = new GdxInterface(); res.setDisplayList(gx.getDisplayList()); }
            return res;
        }

        /// <summary>
        /// Builds three stepped profiles of flight c from the calculation data erg. Index 0 uses
        /// each step's A, index 1 its A1 and index 2 its A2, each falling back to A and then to the
        /// flight's PROP A. Example: with s=180, a=250, step keys 1 and 2 and no overrides, the
        /// profile is (0,0),(0,180),(250,180),(250,360),(500,360), plus (500,540) when the END step
        /// is not A.
        /// </summary>
        public static Vertex2Array cpl_stair_calc_step_vll(DataItem erg, int c)
        {
            DataItem parm_c = erg.get(new object[2] { "C", c });
            if (parm_c == null || !parm_c.isDir()) return null;

            bool left = false, right = false;
            Ename ename = new Ename();
            // left and right are true when the START or END step of flight c in the stair
            // currently being edited is A; when no stair is being edited, both stay false.
            if (Main.editObj(ref ename, "STAIR"))
            {
                DtaFilePointer obj = DtaFilePointer.open(DtaType.ObjPara, DtaFilePointer.kRead, ename);
                string startItem = "", endItem = "";
                left = obj.get(new object[4] { "C", c, "START", "STEP" }, ref startItem) && (startItem == "A");
                right = obj.get(new object[4] { "C", c, "END", "STEP" }, ref endItem) && (endItem == "A");
                DtaFilePointer.close(ref obj);
            }

            double s = 0.0, a = 0.0;
            parm_c.get(new string[2] { "PROP", "S" }, ref s);
            parm_c.get(new string[2] { "PROP", "A" }, ref a);
            Point3dArray l = new Point3dArray();
            Point3dArray o = new Point3dArray();
            Point3dArray r = new Point3dArray();
            l.append(Point3d.kOrigin);
            o.append(Point3d.kOrigin);
            r.append(Point3d.kOrigin);
            object[] steps = new object[0];
            DataItem stepObj = parm_c.get("STEP");
            if (stepObj != null && stepObj.isDir()) { stepObj.getKeyList(ref steps); }
            // Sorting puts the step keys in order; a key 0 sorted first is skipped, and first then
            // points at the next entry.
            Array.Sort(steps);
            Point3d v4 = null;
            int first = steps.Length > 0 && steps[0].GetType() == typeof(int) && (int)steps[0] == 0 ? 1 : 0;

            for (int i = 0; i < steps.Length; i++)
            {
                if (i == 0 && steps[i].GetType() == typeof(int) && (int)steps[i] == 0) { continue; }
                DataItem elem = stepObj.get(steps[i]);
                if (elem == null || !elem.isDir()) { continue; }
                double? ca = null, ca1 = null, ca2 = null;
                elem.get("A", ref ca);
                elem.get("A1", ref ca1);
                elem.get("A2", ref ca2);

                // When the flight starts with a tread (left), the first step only advances
                // horizontally, without a rise.
                if (i == first && left)
                {
                    v4 = l.getPt(-1); v4.x += ca.HasValue ? ca.Value : a; l.append(v4);
                    v4 = o.getPt(-1); v4.x += ca1.HasValue ? ca1.Value : (ca.HasValue ? ca.Value : a); o.append(v4);
                    v4 = r.getPt(-1); v4.x += ca2.HasValue ? ca2.Value : (ca.HasValue ? ca.Value : a); r.append(v4);
                    continue;
                }

                v4 = l.getPt(-1); v4.y += s; l.append(v4);
                v4.x += ca.HasValue ? ca.Value : a; l.append(v4);

                v4 = o.getPt(-1); v4.y += s; o.append(v4);
                v4.x += ca1.HasValue ? ca1.Value : (ca.HasValue ? ca.Value : a); o.append(v4);

                v4 = r.getPt(-1); v4.y += s; r.append(v4);
                v4.x += ca2.HasValue ? ca2.Value : (ca.HasValue ? ca.Value : a); r.append(v4);
            }

            // Without an end tread, each profile closes with one more rise.
            if (!right)
            {
                v4 = l.getPt(-1); v4.y += s; l.append(v4);
                v4 = o.getPt(-1); v4.y += s; o.append(v4);
                v4 = r.getPt(-1); v4.y += s; r.append(v4);
            }

            // The order l, o, r matters, because cpl_dcl_image_stair_step colours index 0
            // differently from indices 1 and 2.
            Vertex2Array b = new Vertex2Array();
            VertexArray v5 = new VertexArray();
            v5.fromPoints(l); b.append(v5);
            v5.fromPoints(o); b.append(v5);
            v5.fromPoints(r); b.append(v5);
            return b;
        }
    }
}
