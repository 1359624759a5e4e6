/*
 * Builds the two-dimensional cross-section of one stair component, or of the DEFAULT style when no
 * component index is given, and returns it as a DataItem holding STEPS, beam, DEPART, ARRIVE, TRAV
 * and PLATFORM entries. A flight section reads step, floor, platform and beam settings from
 * DEFAULT, from the component and from its neighbours. It lets cpl_stair_calc_steps fill the
 * steps, then outlines the beam for mount type STRING, LADDER or GIRDER, joined to the end
 * profiles from the beam-join calculation. A platform section takes the arriving end from the
 * style dialog, mirrors its platform outline, and adds the next component's departing end shifted
 * five step runs along. In both paths each cpl_stair_style_edit_init call comes directly before
 * the no-argument style calculation that belongs to it.
 */
using System;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Returns the cross-section for component c of obj, or for DEFAULT when c is null; a null
        /// obj yields an empty DataItem. Coordinates use x along the run and y upward: each step
        /// adds step_a in x and h in y.
        /// </summary>
        public static DataItem cpl_stair_cs_vll(
            DtaFilePointer obj,
            int? c
        )
        {
            if(obj== null) return new DataItem();
            // A component index that has no C entry is treated like no index, so the DEFAULT
            // settings are used throughout.
            if (c != null && obj.get("C", c) == null) c = null;
            // When TYPE is read successfully, anything other than PLATFORM becomes FLIGHT, and
            // without a component the type stays FLIGHT, so the PLATFORM branch below always has a
            // non-null c.
            string type = "FLIGHT";
            if (c != null)
                if (obj.get("C", c, "TYPE", ref type) && type != "PLATFORM") type = "FLIGHT";

            // gBm collects the main beam lines (TOP, BOT, DEPART, ARRIVE); dBm and aBm hold
            // departing and arriving end data and reach the result only if they end up with at
            // least one key.
            DataItem gBm = new DataItem();
            DataItem dBm = new DataItem();
            DataItem aBm = new DataItem();
            // beams gathers girder polylines for flights, trav the triangles placed behind the
            // steps, and platform the landing outlines.
            Vertex2Array beams = new Vertex2Array();
            Vertex2Array steps = new Vertex2Array();
            Vertex2Array trav = new Vertex2Array();
            Vertex2Array platform = new Vertex2Array();
            // bmType is the beam mount from BEAM/MOUNT; in the platform branch each lookup attempt
            // reassigns it, and at the end it decides the result key.
            string bmType = "";

            if (type == "FLIGHT")
            {
                //init default
                double step_a = 0.0;
                double a_thick = 0.0;
                double a_fix = 0.0;
                double step_u = 0.0;
                double s_thick = 0.0;
                bool is_s_inter = false;
                bool is_axis_fix = false;

                // Step settings always come from DEFAULT/STEP, even for a given component: step_a
                // is the horizontal advance per step, and when IS_A_FIX is set a_fix - step_a
                // takes the place of step_u as the edge offset; s_thick is added to that offset
                // unless both IS_A_FIX and S_INTER are set.
                obj.lobjGet("DEFAULT", "STEP", "A", ref step_a);
                obj.lobjGet("DEFAULT", "STEP", "A_THICK", ref a_thick);
                obj.lobjGet("DEFAULT", "STEP", "A_FIX", ref a_fix);
                obj.lobjGet("DEFAULT", "STEP", "U", ref step_u);
                obj.lobjGet("DEFAULT", "STEP", "S_THICK", ref s_thick);
                obj.lobjGet("DEFAULT", "STEP", "S_INTER", ref is_s_inter);
                obj.lobjGet("DEFAULT", "STEP", "IS_A_FIX", ref is_axis_fix);

                double floor = 0.0;
                string floorCons = "";
                obj.lobjGet("DEFAULT", "FLOOR", "CONS", ref floorCons);
                obj.lobjGet("DEFAULT", "FLOOR", "FLOOR", ref floor);

                double platformThick = 0.0;
                double wall = 0.0;
                string platformCons = "";
                obj.lobjGet("DEFAULT", "PLATFORM", "THICK", ref platformThick);
                obj.lobjGet("DEFAULT", "PLATFORM", "CONS", ref platformCons);
                obj.lobjGet("DEFAULT", "PLATFORM", "WALL", ref wall);

                double h = 0.0;
                double girderBot = 0.0;
                double girderHt = 0.0;
                string girderLead = "";
                double stringBot = 0.0;
                double stringHt = 0.0;
                double ladderHt = 0.0;
                bool is_last_step = false;
                bool is_d_lnd = false;
                bool is_a_lnd = false;

                // onebm is the component node or DEFAULT, and the two keep rise, last-step and
                // start/end settings at different depths (S on the component versus STEP/S on
                // DEFAULT), hence the paired key paths; girder lead and ladder height are still
                // read from DEFAULT.
                DataItem onebm = obj.get(c != null ? new object[] { "C", c } : new object[] { "DEFAULT" });
                if (onebm != null && onebm.isDir())
                {
                    // h stays 0.0 when onebm is missing or is not a directory, which flattens
                    // every vertical step offset below.
                    onebm.get(c != null ? new string[] { "S" } : new string[] { "STEP", "S" }, ref h);
                    onebm.get(c != null ? new string[] { "LAST_STEP" } : new string[] { "STEP", "LAST_STEP" }, ref is_last_step);

                    onebm.get("BEAM", "GIRDER", "BOT", ref girderBot);
                    onebm.get("BEAM", "GIRDER", "HEIGHT", ref girderHt);
                    obj.lobjGet("DEFAULT", "BEAM", "GIRDER", "LEAD", ref girderLead);

                    onebm.get("BEAM", "STRING", "BOT", ref stringBot);
                    onebm.get("BEAM", "STRING", "TOP", ref stringHt);
                    obj.lobjGet("DEFAULT", "BEAM", "LADDER", "HEIGHT", ref ladderHt);

                    string d_step = "";
                    string a_step = "";
                    // A START or END step value of A sets is_d_lnd or is_a_lnd; each flag adds one
                    // step_a to the section length (tempt) and changes where the beams begin or
                    // end.
                    is_d_lnd = onebm.get(c != null ? new string[] { "START", "STEP" } : new string[] { "STEP", "START" }, ref d_step) && d_step == "A";
                    is_a_lnd = onebm.get(c != null ? new string[] { "END", "STEP" } : new string[] { "STEP", "END" }, ref a_step) && a_step == "A";

                    onebm.get("BEAM", "MOUNT", ref bmType);
                }

                // Neighbour components override the defaults: the previous one supplies the floor
                // construction, the next one the platform thickness and construction.
                if (c != null)
                {
                    if (obj.get("C", c - 1) != null)
                    {
                        obj.lobjGet("C", c - 1, "CONS", ref floorCons);
                    }
                    if (obj.get("C", c + 1) != null)
                    {
                        obj.lobjGet("C", c + 1, "THICK", ref platformThick);
                        obj.lobjGet("C", c + 1, "CONS", ref platformCons);
                    }
                }

                // is_bot_lnd requires a departing flag and a FLOOR construction whose floor value
                // is below a_thick, for example floor 150 against a_thick 200.
                bool is_bot_lnd = is_d_lnd && floorCons == "FLOOR" && floor < a_thick;
                // is_end_lnd requires a WALL end without arriving flag where the wall value minus
                // the edge offset is below s_thick; wall 300, step_u 120 and s_thick 200 give 180
                // < 200, so it is true.
                bool is_end_lnd = !is_a_lnd && platformCons == "WALL" && wall - (is_axis_fix ? (a_fix - step_a) : step_u) < s_thick;
                // cpl_stair_calc_steps fills steps through ref, and its return value, as a vector,
                // is the shift applied to the departing landing outline next.
                Vector3d dep_v = cpl_stair_calc_steps(
                    ref steps,
                    obj.get("DEFAULT", "STEP"),
                    floorCons,
                    platformThick,
                    platformCons,
                    h,
                    is_d_lnd,
                    is_a_lnd,
                    5,
                    is_bot_lnd,
                    is_end_lnd
                    ).asVector();

                //LANDING
                platform.append(StairStyleEditDlg.cpl_stair_landing_cs_vll(obj, c + 1, "DEPART").move(dep_v));
                // The next component's landing is drawn as DEPART and moved by dep_v, the previous
                // one's as ARRIVE and left in place; with c null both indices are null too,
                // because nullable int arithmetic yields null.
                platform.append(StairStyleEditDlg.cpl_stair_landing_cs_vll(obj, c - 1, "ARRIVE"));

                // angle_a is the slope of one step, from the origin to (step_a, h); all beam lines
                // below run at this angle, and offsets at angle_a ± π/2 are perpendicular to it.
                double angle_a = Main.angle(Point3d.kOrigin, new Point3d(step_a, h));
                int subStep = 6;
                // tempt counts step runs in the section: five plus one per landing flag.
                // moveVector lifts the arriving end by six rises and across tempt runs; step_a
                // 250, h 180 and only is_d_lnd give (1500, 1080), with a_fix - step_a added in x
                // when IS_A_FIX and the arriving flag are both set.
                int tempt = subStep - 1 + (is_d_lnd ? 1 : 0) + (is_a_lnd ? 1 : 0);
                Vector3d moveVector = new Vector3d(
                    tempt * step_a + ((is_axis_fix && is_a_lnd) ? a_fix - step_a : 0.0),
                    subStep * h
                    );
                // The no-argument cpl_stair_calc_beam_join is called right after the init call for
                // each end, DEPART first, so each result belongs to the end set up just before it.
                cpl_stair_style_edit_init(obj, c, "DEPART");
                DataItem dBeam = StairStyleEditDlg.cpl_stair_calc_beam_join();
                cpl_stair_style_edit_init(obj, c, "ARRIVE");
                DataItem aBeam = StairStyleEditDlg.cpl_stair_calc_beam_join();

                // If either join result is missing, no beam geometry is produced and the result
                // keeps only steps, landings and the empty beam items.
                if (dBeam != null && aBeam != null)
                {
                    VertexArray first_beam = new VertexArray();
                    VertexArray last_beam = new VertexArray();
                    dBeam.get("FLIGHT", bmType, ref first_beam);
                    aBeam.get("FLIGHT", bmType, ref last_beam);
                    // The arriving profile and its landing lines are shifted by moveVector to the
                    // top end of this section, while the departing ones stay where they were
                    // returned.
                    last_beam.move(moveVector);

                    //set beam position
                    Point3d dP1, aP1;
                    VertexArray billet = new VertexArray();
                    // billet is reused for each lookup, and a value is set only when its key
                    // exists, so a missing TOP or BOT leaves dBm or aBm without it.
                    if (dBeam.get("LANDING", "TOP", ref billet)) dBm.set("TOP", billet);
                    if (dBeam.get("LANDING", "BOT", ref billet)) dBm.set("BOT", billet);
                    if (aBeam.get("LANDING", "TOP", ref billet)) aBm.set("TOP", billet.move(moveVector));
                    if (aBeam.get("LANDING", "BOT", ref billet)) aBm.set("BOT", billet.move(moveVector));

                    // dP1 lies on the underside level -a_thick, one edge offset in from x = 0;
                    // with is_d_lnd set its x grows by exactly step_a in both the a_fix and the
                    // step_u form. aP1 sits at height h and is shifted by step_a under the same
                    // flag.
                    dP1 = is_d_lnd ? new Point3d((is_axis_fix ? a_fix :  step_a + step_u) + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), -a_thick) :
                        new Point3d((is_axis_fix ? a_fix - step_a : step_u) + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), -a_thick);
                    aP1 = new Point3d(is_d_lnd ? step_a : 0.0, h);
                    // For STRING the beam ends are the join profiles themselves, and TOP and BOT
                    // are slope lines clipped where they cross the first (TOP) or last (BOT)
                    // segment of each end profile.
                    if (bmType == "STRING")
                    {
                        gBm.set("DEPART", first_beam);
                        gBm.set("ARRIVE", last_beam);

                        double bm_height = 0.0;
                        bool is_bot_bm = false;
                        obj.lobjGet("DEFAULT", "BEAM", "STRING", "HEIGHT", ref bm_height);
                        obj.lobjGet("DEFAULT", "BEAM", "STRING", "IS_BOT", ref is_bot_bm);

                        // P1 lies stringHt above aP1, measured perpendicular to the slope; the
                        // lower line starts either stringBot below dP1 when IS_BOT is set, or the
                        // default string HEIGHT below aP1.
                        Point3d P1 = Main.polar(aP1, angle_a + 0.5 * Math.PI, stringHt);
                        Point3d dP2 = Main.polar(is_bot_bm ? dP1 : aP1, angle_a - 0.5 * Math.PI, is_bot_bm ? stringBot : bm_height);

                        Point3d top_p1 = new Point3d();
                        Point3d top_p2 = new Point3d();
                        // Main.inters gets the slope line as two points (the offset point and one
                        // unit along angle_a) and the end segment's endpoints, and writes the
                        // crossing into top_p1 or top_p2.
                        Main.inters(P1, Main.polar(P1, angle_a, 1.0),
                            first_beam.getVertex(0).p1, first_beam.getVertex(0).p2, false, ref top_p1);
                        Main.inters(P1, Main.polar(P1, angle_a, 1.0),
                            last_beam.getVertex(0).p1, last_beam.getVertex(0).p2, false, ref top_p2);
                        gBm.set("TOP", new VertexArray(new Vertex(top_p1, top_p2)));

                        Point3d bot_p1 = new Point3d();
                        Point3d bot_p2 = new Point3d();
                        Main.inters(dP2, Main.polar(dP2, angle_a, 1.0),
                            first_beam.getVertex(-1).p1, first_beam.getVertex(-1).p2, false, ref bot_p1);
                        Main.inters(dP2, Main.polar(dP2, angle_a, 1.0),
                            last_beam.getVertex(-1).p1, last_beam.getVertex(-1).p2, false, ref bot_p2);
                        gBm.set("BOT", new VertexArray(new Vertex(bot_p1, bot_p2)));

                    }
                    else if (bmType == "LADDER")
                    {
                        // LADDER clips its lines the same way as STRING, but centres them on the
                        // midpoint of dP1-aP1 pushed offDist perpendicular to the slope, placing
                        // them half the ladder height on either side; ladderHt 400 puts them 200
                        // above and below.
                        gBm.set("DEPART", first_beam);
                        gBm.set("ARRIVE", last_beam);

                        double offDist = 0.0;
                        // Here type is always FLIGHT, so the DEFAULT offset is used only when c is
                        // null; otherwise the component's own BEAM/LADDER/OFF is read.
                        obj.lobjGet(c == null || type == "PLATFORM" ? new object[] { "DEFAULT", "BEAM", "LADDER", "OFF" } :
                            new object[] { "C", c, "BEAM", "LADDER", "OFF" }, ref offDist);

                        Point3d P0 = Main.polar(new Vertex(dP1, aP1).mid(), angle_a + 0.5 * Math.PI, offDist);
                        Point3d top_xLoc = Main.polar(P0, angle_a + 0.5 * Math.PI, 0.5 * ladderHt);
                        Point3d bot_xLoc = Main.polar(P0, angle_a + 0.5 * Math.PI, -0.5 * ladderHt);

                        Point3d top_p1 = new Point3d();
                        Point3d top_p2 = new Point3d();
                        Main.inters(top_xLoc, Main.polar(top_xLoc, angle_a, 1.0),
                            first_beam.getVertex(0).p1, first_beam.getVertex(0).p2, false, ref top_p1);
                        Main.inters(top_xLoc, Main.polar(top_xLoc, angle_a, 1.0),
                            last_beam.getVertex(0).p1, last_beam.getVertex(0).p2, false, ref top_p2);
                        gBm.set("TOP", new VertexArray(new Vertex(top_p1, top_p2)));

                        Point3d bot_p1 = new Point3d();
                        Point3d bot_p2 = new Point3d();
                        Main.inters(bot_xLoc, Main.polar(bot_xLoc, angle_a, 1.0),
                            first_beam.getVertex(-1).p1, first_beam.getVertex(-1).p2, false, ref bot_p1);
                        Main.inters(bot_xLoc, Main.polar(bot_xLoc, angle_a, 1.0),
                            last_beam.getVertex(-1).p1, last_beam.getVertex(-1).p2, false, ref bot_p2);
                        gBm.set("BOT", new VertexArray(new Vertex(bot_p1, bot_p2)));
                    }
                    else if (bmType == "GIRDER")
                    {
                        //beam offset
                        double offset = is_axis_fix ? a_fix - step_a : step_u;

                        ////beam left top
                        Point3d beam_P1 = null;
                        Point3d beam_P2 = null;
                        Point3d beam_P3 = null;
                        Point3d beam_P4 = null;
                        // For GIRDER the step-following edges are built as point lists: beam_top
                        // traces the upper edge, and beam_bot follows it offset by girderHt to the
                        // right and girderHt down at every corner.
                        Point3dArray beam_top = new Point3dArray();//each step's point
                        Point3dArray beam_bot = new Point3dArray();//each step's point

                        // With a departing flag both edges start at x = 0 with a horizontal
                        // stretch as long as the landing offset; the bottom stretch is girderHt
                        // lower and girderHt longer, keeping the corner offset diagonal.
                        if (is_d_lnd)
                        {
                            beam_P1 = new Point3d(0.0, -a_thick);
                            beam_P2 = beam_P1.move(new Vector3d(
                                (is_axis_fix ? a_fix : step_a + step_u) + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), 0.0));
                            beam_P3 = beam_P1.move(new Vector3d(0.0, -girderHt));
                            beam_P4 = beam_P3.move(new Vector3d(
                                (is_axis_fix ? a_fix : step_a + step_u) + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick) + girderHt,
                                0.0));

                            beam_top.append(beam_P2);
                            beam_bot.append(beam_P3);
                        }
                        else
                        {
                            // Without a departing flag the top edge starts at the plain edge
                            // offset and the bottom edge at (girderHt, -girderHt) from it.
                            beam_P1 = new Point3d(offset + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), -a_thick);
                            beam_P4 = beam_P1.move(new Vector3d(girderHt, -girderHt));
                        }
                        // beam_top is now [P1, P2] or [P1] and beam_bot [P3, P4] or [P4], so both
                        // lists end where the first riser starts.
                        beam_top.insertAt(0, beam_P1);
                        beam_bot.append(beam_P4);

                        Vector3d vec_i = new Vector3d(step_a, 0.0);
                        Vector3d vec_j = new Vector3d(0.0, h);
                        // Each of the five passes adds a riser of h and then a run of step_a to
                        // both edges, starting from their current last points, which gives ten
                        // more points per edge.
                        for (int i = 0; i < 5; i++)
                        {
                            beam_P1 = beam_top.getPt(-1).move(vec_j);
                            beam_P2 = beam_P1.move(vec_i);
                            beam_P3 = beam_bot.getPt(-1).move(vec_j);
                            beam_P4 = beam_P3.move(vec_i);

                            beam_top.append(beam_P1);
                            beam_top.append(beam_P2);
                            beam_bot.append(beam_P3);
                            beam_bot.append(beam_P4);
                        }

                        // An arriving flag adds one more riser and a run out to x = tempt *
                        // step_a; otherwise both edges end with a vertical rise to 6h, the height
                        // that moveVector gives the arriving end.
                        if (is_a_lnd)
                        {
                            beam_P1 = beam_top.getPt(-1).move(vec_j);
                            beam_P2 = new Point3d(tempt * step_a, beam_P1.y);
                            beam_P3 = beam_bot.getPt(-1).move(vec_j);
                            beam_P4 = new Point3d(tempt * step_a, beam_P3.y);

                            beam_top.append(beam_P1);
                            beam_top.append(beam_P2);
                            beam_bot.append(beam_P3);
                            beam_bot.append(beam_P4);
                        }
                        else
                        {
                            beam_P1 = new Point3d(beam_top.getPt(-1).x, subStep * h);
                            beam_P4 = new Point3d(beam_bot.getPt(-1).x, subStep * h);

                            beam_top.append(beam_P1);
                            beam_bot.append(beam_P4);
                        }


                        //to VertexArray
                        if (girderLead == "STEP")
                        {
                            //DEATAIL STAIR STYLE
                            floor = StairStyleEditDlg.get_val(
                                obj.get("DEFAULT", "BEAM", "GIRDER", "DEPART", "PARM"),
                                obj.get("DEFAULT", "FLOOR"),
                                "FLOOR");
                            // For STEP-led girders floor and wall are read again through get_val
                            // from the girder DEPART/ARRIVE PARM nodes together with the FLOOR and
                            // PLATFORM nodes, then tested like is_bot_lnd and is_end_lnd but with
                            // girderHt added to the threshold.
                            wall = StairStyleEditDlg.get_val(
                                obj.get("DEFAULT", "BEAM", "GIRDER", "ARRIVE", "PARM"),
                                obj.get("DEFAULT", "PLATFORM"),
                                "WALL");
                            
                            bool is_bot_ext =  is_d_lnd && floorCons == "FLOOR" && floor < a_thick + girderHt;
                            bool is_end_ext = !is_a_lnd && platformCons == "WALL" && wall - (is_axis_fix ? (a_fix - step_a) : step_u) < s_thick + girderHt;
                            // A bottom extension drops the first point of each edge and sets the
                            // new first point's y to the start of the first step line, which reads
                            // steps as filled by cpl_stair_calc_steps, so steps must not be empty
                            // here.
                            if (is_bot_ext)
                            {
                                beam_top.removeAt(0);
                                beam_bot.removeAt(0);
                                beam_top.setPtAt(0, new Point3d(beam_top.getPt(0).x, steps.getVertexArray(0).getVertex(0).p1.y));
                                beam_bot.setPtAt(0, new Point3d(beam_bot.getPt(0).x, steps.getVertexArray(0).getVertex(0).p1.y));
                            }
                            // An end extension shortens each edge by one point and moves the new
                            // last point to the x where the last step profile's first segment
                            // ends.
                            if (is_end_ext)
                            {
                                beam_top.setLogicalLength(beam_top.len() - 1);
                                beam_bot.setLogicalLength(beam_bot.len() - 1);
                                beam_top.setPtAt(-1, new Point3d(steps.getVertexArray(-1).getVertex(0).p2.x, beam_top.getPt(-1).y));
                                beam_bot.setPtAt(-1, new Point3d(steps.getVertexArray(-1).getVertex(0).p2.x, beam_bot.getPt(-1).y));
                            }
                        }

                        // The point lists become polylines here; later trimming works on
                        // step_top_g and step_bot_g, not on beam_top and beam_bot.
                        VertexArray step_top_g = new VertexArray();
                        VertexArray step_bot_g = new VertexArray();
                        step_top_g.fromPoints(beam_top);
                        step_bot_g.fromPoints(beam_bot);

                        ///////////////////////////////////////
                        // middle part
                        ///////////////////////////////////////


                        beam_P1 = new Point3d(offset + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick) +
                            (is_d_lnd ? step_a : 0.0), -a_thick);
                        // beam_P1-beam_P2 is the slope line through the lower edge start at
                        // -a_thick. beam_mid is that line clipped to x = 0 and to the far bound x
                        // = tempt * step_a plus the edge offset; beam_mid_mirrored is the same
                        // line moved girderBot down, perpendicular to the slope.
                        beam_P2 = beam_P1.move(new Vector3d(step_a, h));

                        Point3d t_P1 = Main.polar(beam_P1, angle_a - 0.5 * Math.PI, girderBot); //for girderBot
                        Point3d t_P2 = Main.polar(beam_P2, angle_a - 0.5 * Math.PI, girderBot); //for girderBot
                        Point3d int_P1 = new Point3d();
                        Point3d int_P2 = new Point3d();
                        // kOrigin together with kYAxis as a point gives the vertical line x = 0
                        // that serves as the near bound.
                        Main.inters(t_P1, t_P2,
                            Point3d.kOrigin, Vector3d.kYAxis.asPoint(), false, ref int_P1);
                        Main.inters(t_P1, t_P2,
                            new Point3d(tempt * step_a + offset + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), 0.0),
                            new Point3d(tempt * step_a + offset + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), 0.0).move(Vector3d.kYAxis), false,
                                ref int_P2);
                        VertexArray beam_mid_mirrored = new VertexArray(new Vertex(int_P1, int_P2));

                        Main.inters(beam_P1, beam_P2,
                            Point3d.kOrigin, Vector3d.kYAxis.asPoint(), false, ref int_P1);
                        Main.inters(beam_P1, beam_P2,
                            new Point3d(tempt * step_a + offset + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), 0.0),
                            new Point3d(tempt * step_a + offset + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick), 0.0).move(Vector3d.kYAxis), false,
                                ref int_P2);
                        VertexArray beam_mid = new VertexArray(new Vertex(int_P1, int_P2));

                        VertexArray flight_beam = new VertexArray();
                        // The departing girder profile is trimmed against the section lines: its
                        // last segment meets the lower line (step_bot_g for STEP, otherwise
                        // beam_mid_mirrored) at f_p1, and its first segment meets the upper line
                        // chosen by girderLead at f_p2. Both lines are cut to start there, and the
                        // profile is cut to run from f_p2 to f_p1.
                        if (dBeam.get("FLIGHT", "GIRDER", ref flight_beam))
                        {
                            Point3d f_p1 = new Point3d();
                            Point3d f_p2 = new Point3d();
                            if (girderLead == "STEP")
                            {
                                f_p1 = Main.gVxIntNear(step_bot_g.getVertex(0), flight_beam.getVertex(-1), Point3d.kOrigin);
                                step_bot_g.setStartPoint(f_p1);
                            }
                            else
                            {
                                f_p1 = Main.gVxIntNear(beam_mid_mirrored.getVertex(0), flight_beam.getVertex(-1), Point3d.kOrigin);
                                beam_mid_mirrored.setStartPoint(f_p1);
                            }

                            if (girderLead == "TRAV")
                            {
                                f_p2 = Main.gVxIntNear(beam_mid.getVertex(0), flight_beam.getVertex(0), Point3d.kOrigin);
                                beam_mid.setStartPoint(f_p2);
                            }
                            else if (girderLead == "LIN" && is_d_lnd && floorCons == "FLOOR")
                            {
                                // For LIN with a departing flag on a FLOOR, the top polyline first
                                // drops its entry at index 0, so the intersection uses the segment
                                // after it.
                                step_top_g.remove(0);
                                f_p2 = Main.gVxIntNear(step_top_g.getVertex(0), flight_beam.getVertex(0), Point3d.kOrigin);
                                step_top_g.setStartPoint(f_p2);

                            }
                            else
                            {
                                f_p2 = Main.gVxIntNear(step_top_g.getVertex(0), flight_beam.getVertex(0), Point3d.kOrigin);
                                step_top_g.setStartPoint(f_p2);
                            }

                            flight_beam.setStartPoint(f_p2);
                            flight_beam.setEndPoint(f_p1);

                            beams.append(flight_beam);
                        }

                        // The arriving profile is handled the same way after being shifted by
                        // moveVector, but the section lines are cut at their ends, using their
                        // last segments.
                        if (aBeam.get("FLIGHT", "GIRDER", ref flight_beam))
                        {
                            Point3d f_p1 = new Point3d();
                            Point3d f_p2 = new Point3d();

                            flight_beam.move(moveVector);
                            if (girderLead == "STEP")
                            {
                                f_p1 = Main.gVxIntNear(step_bot_g.getVertex(-1), flight_beam.getVertex(-1), Point3d.kOrigin);
                                step_bot_g.setEndPoint(f_p1);
                            }
                            else
                            {
                                f_p1 = Main.gVxIntNear(beam_mid_mirrored.getVertex(-1), flight_beam.getVertex(-1), Point3d.kOrigin);
                                beam_mid_mirrored.setEndPoint(f_p1);
                            }

                            if (girderLead == "TRAV")
                            {
                                f_p2 = Main.gVxIntNear(beam_mid.getVertex(-1), flight_beam.getVertex(0), Point3d.kOrigin);
                                beam_mid.setEndPoint(f_p2);
                            }
                            else if (!is_a_lnd && girderLead == "LIN" && platformCons == "WALL")
                            {
                                // For LIN ending at a WALL without arriving flag, the top line's
                                // end is first pulled horizontally to the x of the profile's first
                                // point, and the intersection then works on that shortened
                                // segment.
                                step_top_g.setEndPoint(new Point3d(flight_beam.getVertex(0).p1.x, step_top_g.getVertex(-1).p1.y));
                                f_p2 = Main.gVxIntNear(step_top_g.getVertex(-1), flight_beam.getVertex(0), Point3d.kOrigin);
                                step_top_g.setEndPoint(f_p2);
                            }
                            else
                            {
                                f_p2 = Main.gVxIntNear(step_top_g.getVertex(-1), flight_beam.getVertex(0), Point3d.kOrigin);
                                step_top_g.setEndPoint(f_p2);
                            }
                            flight_beam.setStartPoint(f_p2);
                            flight_beam.setEndPoint(f_p1);

                            beams.append(flight_beam);
                        }
                        // create breams behind
                        if (girderLead == "TRAV")
                        {
                            // TRAV adds closed triangles behind the section, one per step run
                            // (tempt, plus one for a LANDING end without arriving flag). Each runs
                            // P1, P1 + (step_a, h), P1 + (0, h), back to P1, and each new one
                            // starts at the previous apex; a departing flag lowers the first start
                            // by h.
                            beam_P1 = new Point3d(offset + ((is_axis_fix && is_s_inter) ? 0.0 : s_thick),
                                -a_thick - (is_d_lnd ? h : 0.0));
                            for (int i = 0; i < tempt + ((platformCons == "LANDING" && !is_a_lnd) ? 1 : 0); i++)
                            {
                                beam_P2 = beam_P1.move(new Vector3d(step_a, h));
                                beam_P3 = beam_P1.move(vec_j);
                                // On the first run with a departing flag the triangle is clipped
                                // to x = 0, and when the floor construction is FLOOR it is not
                                // kept at all.
                                if (i == 0 && is_d_lnd)
                                {
                                    beam_P3 = new Point3d(0.0, beam_P2.y);
                                    Main.inters(Point3d.kOrigin, Vector3d.kYAxis.asPoint(), beam_P1, beam_P2,
                                        false, ref beam_P1);
                                }

                                VertexArray behind_beam = new VertexArray(new Vertex(beam_P1, beam_P2));
                                behind_beam.append(beam_P3);
                                behind_beam.append(beam_P1);

                                if (i != 0 || !is_d_lnd || floorCons != "FLOOR") trav.append(behind_beam);

                                beam_P1 = new Point3d(beam_P2);
                            }
                            // A PLATFORM end without arriving flag gets one more triangle from the
                            // last apex up to the end point of beam_mid's first segment.
                            if (platformCons == "PLATFORM" && !is_a_lnd)
                            {
                                beam_P2 = new Point3d(beam_mid.getVertex(0).p2);
                                beam_P3 = new Point3d(beam_P1.x, beam_P2.y);
                                VertexArray behind_beam = new VertexArray(new Vertex(beam_P1, beam_P2));
                                behind_beam.append(beam_P3);
                                behind_beam.append(beam_P1);

                                trav.append(behind_beam);
                            }
                        }

                        // Which section lines join the two trimmed profiles depends on girderLead:
                        // LIN uses the top edge and the offset slope line, STEP both step edges,
                        // TRAV both slope lines; any other lead keeps only the profiles.
                        if (girderLead == "LIN")
                        {
                            beams.append(step_top_g);
                            beams.append(beam_mid_mirrored);

                        }
                        else if (girderLead == "STEP")
                        {
                            beams.append(step_top_g);
                            beams.append(step_bot_g);
                        }
                        else if (girderLead == "TRAV")
                        {
                            beams.append(beam_mid);
                            beams.append(beam_mid_mirrored);
                        }
                    }
                }

            }
            else if (type == "PLATFORM")
            {
                // The platform section builds no geometry of its own: it initialises the dialog
                // for the previous component's arriving end and takes steps, platform outline,
                // beams and landing lines from cpl_stair_style_cs_vll.
                double step_a = 0.0;
                obj.lobjGet("DEFAULT", "STEP", "A", ref step_a);
                cpl_stair_style_edit_init(obj, c - 1, "ARRIVE");
                DataItem item = StairStyleEditDlg.cpl_stair_style_cs_vll();
                Vertex2Array billet_steps = new Vertex2Array();
                if(item.get("STEPS", ref billet_steps)) steps.append(billet_steps);
                if (item.get("PLATFORM", ref billet_steps)) platform.append(billet_steps);
                // Each lookup assigns bmType before reading, so bmType names the first of STRING,
                // LADDER and GIRDER that is present, or is GIRDER with an empty item when none is.
                dBm = item.get(bmType = "STRING");
                if(dBm == null) dBm = item.get(bmType = "LADDER");
                if (dBm == null) dBm = item.get(bmType = "GIRDER") ?? new DataItem();
                DataItem landing = item.get("LANDING");
                if (landing != null && landing.isDir()) gBm = new DataItem(landing);

                // The platform spans five step_a runs: the next component's end is shifted by
                // move_vec, and the arriving platform outline is mirrored about the vertical
                // through 2.5 * step_a (625 for step_a 250), so x = 0 maps to x = 5 * step_a and
                // platform holds both the original and the mirrored copy.
                Point3d move_vec = new Point3d(5.0 * step_a, 0.0);
                Point3d mirror_pt = new Point3d(2.5 * step_a, 0.0);
                billet_steps = new Vertex2Array();
                if (item.get("PLATFORM", ref billet_steps)) {
                    for (int i = 0; i < billet_steps.len(); i++) {
                        platform.append(billet_steps.getVertexArray(i).mirror(0.5 * Math.PI, mirror_pt));
                    }
                }

                //下一个cpl_stair
                if (obj.get("C", c + 1) != null)
                {
                    // Init and calculation are repeated for the next component's DEPART end; item
                    // now refers to that result, and aBm and bmType are taken from it.
                    cpl_stair_style_edit_init(obj, c + 1, "DEPART");
                    item = StairStyleEditDlg.cpl_stair_style_cs_vll();
                    billet_steps = new Vertex2Array();
                    if (item.get("STEPS", ref billet_steps)) steps.append(billet_steps.move(move_vec.asVector()));
                    aBm = item.get(bmType = "STRING");
                    if (aBm == null) aBm = item.get(bmType = "LADDER");
                    if (aBm == null) aBm = item.get(bmType = "GIRDER") ?? new DataItem();

                    string d_step = "";
                    // Only a LANDING departing construction on this component links the landing
                    // lines: TOP and BOT are extended to the next end's landing start points
                    // shifted by move_vec, and ARRIVE joins those two points, top first.
                    if (obj.lobjGet("C", c, "DEPART", "CONS", ref d_step) && d_step == "LANDING")
                    {
                        Point3d top_P = null;
                        Point3d bot_P = null;
                        VertexArray billet_xLoc = new VertexArray();
                        if (item.get("LANDING", "TOP", ref billet_xLoc)) top_P = billet_xLoc.getVertex(0).p1;
                        if (item.get("LANDING", "BOT", ref billet_xLoc)) bot_P = billet_xLoc.getVertex(0).p1;

                        if (top_P != null && bot_P != null)
                        {
                            top_P = top_P.move(move_vec.asVector());
                            bot_P = bot_P.move(move_vec.asVector());

                            if (gBm.get("TOP", ref billet_xLoc)) gBm.set("TOP", billet_xLoc.setEndPoint(top_P));
                            if (gBm.get("BOT", ref billet_xLoc)) gBm.set("BOT", billet_xLoc.setEndPoint(bot_P));
                            gBm.set("ARRIVE", new VertexArray(new Vertex(top_P, bot_P)));
                        }
                    }

                }
                else
                {
                    // Without a next component the arriving item's landing lines are cut at the
                    // vertical x = 5 * step_a; bot_P receives the point on the TOP line and top_P
                    // the one on the BOT line, so ARRIVE again runs from the TOP line to the BOT
                    // line.
                    Point3d top_P = null;
                    Point3d bot_P = null;
                    VertexArray billet_xLoc = new VertexArray();
                    if (item.get("LANDING", "TOP", ref billet_xLoc))
                    {
                        Main.inters(move_vec, move_vec.move(Vector3d.kYAxis),
                            billet_xLoc.getVertex(-1).p1, billet_xLoc.getVertex(-1).p2, false, ref bot_P);
                        VertexArray aLn = new VertexArray(billet_xLoc);
                        aLn.setEndPoint(bot_P);
                        gBm.set("TOP", aLn);
                    }
                    if (item.get("LANDING", "BOT", ref billet_xLoc))
                    {
                        Main.inters(move_vec, move_vec.move(Vector3d.kYAxis),
                            billet_xLoc.getVertex(-1).p1, billet_xLoc.getVertex(-1).p2, false, ref top_P);
                        VertexArray aLn = new VertexArray(billet_xLoc);
                        aLn.setEndPoint(top_P);
                        gBm.set("BOT", aLn);
                    }

                    // ARRIVE is set only when both cuts produced a point.
                    if (bot_P != null && top_P != null) {
                        VertexArray aLn = new VertexArray(new Vertex(bot_P, top_P));
                        gBm.set("ARRIVE", aLn);
                    }
                }
            }

            // Flight girders go under BEAM as the beams list, a platform's GIRDER stores gBm under
            // BEAM, and any other bmType is itself the key for gBm.
            DataItem result = new DataItem();
            result.set("STEPS", steps);
            if (bmType == "GIRDER" && type == "FLIGHT")
                result.set("BEAM", beams);
            else if(bmType == "GIRDER")
                result.set("BEAM", gBm);
            else
                result.set(bmType, gBm);

            object[] iKeys = new object[] { };
            // DEPART and ARRIVE are added only when the end items have at least one key, while
            // STEPS, TRAV and PLATFORM are always present, possibly empty.
            if (dBm.getKeyList(ref iKeys) && iKeys.Length != 0) result.set("DEPART", dBm);
            if (aBm.getKeyList(ref iKeys) && iKeys.Length != 0) result.set("ARRIVE", aBm);

            result.set("TRAV", trav);
            result.set("PLATFORM", platform);
            return result;
        }

    }
}
