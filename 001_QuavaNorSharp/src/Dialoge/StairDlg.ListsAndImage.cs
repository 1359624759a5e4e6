/*
 * Fills the stair dialog's segment and landing grids from a stair record, copies beam settings
 * between courses joined by landings, and draws stair previews into a Gdx display list. Records
 * are addressed by key paths that start with "C" and a course number, such as C/c/SEGM or
 * C/c/LANDING. The preview entry points read the "*STAIR*" config item, choose an active course
 * and a mode, then call the plan, cross-section or single-step renderer. The plan renderer does
 * not compute geometry itself: it reads per-course matrices and polylines that an earlier stair
 * calculation left under "*STAIR_CALC*". The interface wrappers render into a fresh Gdx and return
 * null when nothing was drawn.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Controls;
using NetBase.GdxFolder;
using QuavaNorSharp.Basics;
using QuavaNorSharp.VMs.GdxFolder;
using QuavaNorSharp.Controls;
using AthGdColor = Cpl_Net.Gdx.color;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        // 显示构件段线表：

        void ath_stair_segm_txt_lst(DtaFilePointer obj, int c) // 更新段线表
        {
            // Without a record the method returns at once, so the grid keeps whatever rows it
            // already had.
            if (obj == null) return;

            object[] segm_idx_arr = new object[0];

            // dir lists the segment keys under C/c/SEGM, and sorting makes the rows follow key
            // order rather than storage order. Array.Sort on an object array needs keys of one
            // comparable type.
            if (obj != null) { obj.dir(new object[] { "C", c, "SEGM" }, ref segm_idx_arr); if (segm_idx_arr.Length != 0) Array.Sort(segm_idx_arr); }

            // TYPE decides how the five grid columns are filled. idx is the 1-based number shown
            // in the first column, and idx-1 is the grid row it writes.
            string type = ""; obj.lobjGet(new object[] { "C", c, "TYPE" }, ref type); int idx = 1;

            if ("COURSE" == type)
            {
                foreach (object segm_idx in segm_idx_arr)
                {
                    // This compares references, so it is true only for the element at position 0
                    // of the sorted array. For that row the side column is left empty.
                    bool is_first_line = (segm_idx == segm_idx_arr[0]);

                    double width = 0d; obj.lobjGet(new object[] { "C", c, "SEGM", segm_idx, "WIDTH" }, ref width);
                    double dir = 0d; obj.lobjGet(new object[] { "C", c, "SEGM", segm_idx, "DIR" }, ref dir);
                    string label = ""; obj.lobjGet(new object[] { "C", c, "SEGM", segm_idx, "SIDE" }, ref label);
                    // LEN/SIDE names which length key to read next: if it holds "I", the following
                    // line reads LEN/I.
                    string dist_type = ""; obj.lobjGet(new object[] { "C", c, "SEGM", segm_idx, "LEN", "SIDE" }, ref dist_type);
                    double dist = 0d; obj.lobjGet(new object[] { "C", c, "SEGM", segm_idx, "LEN", dist_type }, ref dist);

                    // Only the exact value "I" picks message 050; any other value, including an
                    // empty string, picks message 051.
                    string ist_txt1 = ("I" == dist_type ? Cpl_Net.Main.msgGet("ATH_CS_STAIR_050", "I") : Cpl_Net.Main.msgGet("ATH_CS_STAIR_051", "A"));
                    string ist_txt2 = ("R" == label ? Cpl_Net.Main.msgGet("ATH_CS_STAIR_053", "R") : Cpl_Net.Main.msgGet("ATH_CS_STAIR_052", "L"));
                    object[] att_arr = new object[] { idx, width, dist, ist_txt1, is_first_line ? "" : ist_txt2 };

                    // Existing rows are overwritten in place rather than cleared and rebuilt.
                    segm_lst_dgv.UpdateLine(idx - 1, att_arr); idx++;
                }

                // Removes rows left over from an earlier, longer list. With 5 old rows and 3
                // segments, rows 0 to 2 are rewritten and removal starts at index 3.
                segm_lst_dgv.RemoveLinesFrom(segm_idx_arr.Length);
            }
            else if ("SPIRAL" == type)
            {
                // A spiral fills a single row: the width of the first sorted segment, plus the RC
                // value of the course in the third column. The last two columns are null.
                double width = 0d; obj.lobjGet(new object[] { "C", c, "SEGM", segm_idx_arr[0], "WIDTH" }, ref width);
                double angle = 0d; obj.lobjGet(new object[] { "C", c, "RC" }, ref angle);
                object[] att_arr = new object[] { idx, width, angle, null, null };

                segm_lst_dgv.UpdateLine(idx - 1, att_arr); idx++;
                // Keeps only that single row.
                segm_lst_dgv.RemoveLinesFrom(1);
            }
            else if ("SPINDLE" == type)
            {
                // A spindle row takes its radius and step from the SPINDLE subtree, not from any
                // SEGM entry.
                double radius = 0d; obj.lobjGet(new object[] { "C", c, "SPINDLE", "RADIUS" }, ref radius);
                double step = 0d; obj.lobjGet(new object[] { "C", c, "SPINDLE", "STEP" }, ref step);
                object[] att_arr = new object[] { idx, radius, step, null, null };

                segm_lst_dgv.UpdateLine(idx - 1, att_arr); idx++;
                segm_lst_dgv.RemoveLinesFrom(1);
            }
        }

        /// <summary>
        /// Refreshes the landing grid the same way, but the record type selects one of three grids,
        /// each with its own column layout.
        /// </summary>
        void ath_stair_landing_txt_lst(DtaFilePointer obj, int c) // 更新平台表
        {
            if (obj == null) return;

            object[] landing_idx_arr = new object[0];

            // Landing keys are sorted so that the row order follows key order.
            if (obj != null) { obj.dir(new object[] { "C", c, "LANDING" }, ref landing_idx_arr); if (landing_idx_arr.Length != 0) Array.Sort(landing_idx_arr); }

            string type = ""; obj.lobjGet(new object[] { "C", c, "TYPE" }, ref type); int idx = 1;
            CplDataGridView dgv = new CplDataGridView();
            // COURSE, SPINDLE and SPIRAL each write to their own grid. The row selection and
            // header steps at the end act on whichever grid was chosen here.
            if (type == "COURSE") dgv = landing_lst_dgv;
            else if (type == "SPINDLE") dgv = landing_lst2_dgv;
            else if (type == "SPIRAL") dgv = landing_lst3_dgv;

            if ("COURSE" == type)
            {
                foreach (object landing_idx in landing_idx_arr)
                {
                    double depth = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "DEPTH" }, ref depth);
                    double width = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "WIDTH" }, ref width);
                    string ist_txt_x = ""; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "SIDE" }, ref ist_txt_x);
                    double height = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "HEIGHT" }, ref height);
                    // Column order is width, depth, height.
                    object[] att_arr = new object[] { idx, width, depth, height };

                    dgv.UpdateLine(idx - 1, att_arr); idx++;
                }

                dgv.RemoveLinesFrom(landing_idx_arr.Length);
            }
            else if ("SPIRAL" == type)
            {
                // Spiral and spindle landings fill the same three fields: angle, direction and
                // height.
                foreach (object landing_idx in landing_idx_arr)
                {
                    double angle = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "ANGLE" }, ref angle);
                    double dir = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "DIR" }, ref dir);
                    double height = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "HEIGHT" }, ref height);
                    object[] att_arr = new object[] { idx, angle, dir, height };

                    dgv.UpdateLine(idx - 1, att_arr); idx++;
                }

                dgv.RemoveLinesFrom(landing_idx_arr.Length);
            }
            else if ("SPINDLE" == type)
            {
                foreach (object landing_idx in landing_idx_arr)
                {
                    double angle = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "ANGLE" }, ref angle);
                    double dir = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "DIR" }, ref dir);
                    double height = 0d; obj.lobjGet(new object[] { "C", c, "LANDING", landing_idx, "HEIGHT" }, ref height);
                    object[] att_arr = new object[] { idx, angle, dir, height };

                    dgv.UpdateLine(idx - 1, att_arr); idx++;
                }

                dgv.RemoveLinesFrom(landing_idx_arr.Length);
            }

            // Reselects row m_curRow only if it still exists. For example, m_curRow 2 with two
            // landings selects nothing.
            if (landing_idx_arr.Length > m_curRow)
                dgv.Rows[m_curRow].Selected = true;

            // Column headers are hidden while the grid has no rows.
            dgv.ColumnHeadersVisible = landing_idx_arr.Length > 0;
        }

        /// <summary>
        /// Copies the beam attributes of course c onto the neighbouring courses it reaches through
        /// landings. The walk goes backward and forward in steps of two: first the adjacent entry,
        /// then the course beyond it.
        /// </summary>
        void ath_stair_course_update(DtaFilePointer obj, int c)
        {
            if (obj == null) return;

            // These are the attribute paths under BEAM that get copied. Any other keys under a
            // neighbour's BEAM keep their current or default values.
            ArrayList att_arr = new ArrayList();
            att_arr.Add(new object[] { "MOUNT" });
            att_arr.Add(new object[] { "SIDE" });
            att_arr.Add(new object[] { "STRING", "WIDTH" });
            att_arr.Add(new object[] { "STRING", "DIST" });
            att_arr.Add(new object[] { "STRING", "HEIGHT" });
            att_arr.Add(new object[] { "STRING", "IS_BOT" });

            int seg_stmt_x = c;

            string stmt1_txt = "";
            // The backward walk continues while entry x-1 exists and its ARRIVE/CONS reads
            // "LANDING". If lobjGet fails, the && stops the loop. For example, with c=5 and C/4
            // arriving at a landing, entries 4 and 3 are updated; the walk then tests C/2.
            while (obj.get(new object[] { "C", seg_stmt_x - 1 }) != null && obj.lobjGet(new object[] { "C", seg_stmt_x - 1, "ARRIVE", "CONS" }, ref stmt1_txt) && stmt1_txt == "LANDING")
            {
                // A missing BEAM subtree is first seeded from DEFAULT/BEAM, so keys outside the
                // copy list start from the defaults.
                if (obj.get(new object[] { "C", seg_stmt_x - 1, "BEAM" }) == null) obj.set(new object[] { "C", seg_stmt_x - 1, "BEAM" }, obj.get(new object[] { "DEFAULT", "BEAM" }));
                if (obj.get(new object[] { "C", seg_stmt_x - 2, "BEAM" }) == null) obj.set(new object[] { "C", seg_stmt_x - 2, "BEAM" }, obj.get(new object[] { "DEFAULT", "BEAM" }));

                foreach (Object[] objects in att_arr)
                {
                    // The source is always course c, never the neighbour just written, so every
                    // course in the chain ends up with c's values.
                    DataItem item = obj.get(CplArray.Append(new object[] { "C", c, "BEAM" }, objects));

                    obj.set(CplArray.Append(new object[] { "C", seg_stmt_x - 1, "BEAM" }, objects), item);
                    obj.set(CplArray.Append(new object[] { "C", seg_stmt_x - 2, "BEAM" }, objects), item);
                }

                // Moves past the landing and the course behind it, so the next test looks at the
                // entry before that course.
                seg_stmt_x -= 2;
            }

            seg_stmt_x = c;

            string stmt2_txt = "";
            // The forward walk mirrors the backward one, using DEPART/CONS of entry x+1 instead.
            while (obj.get(new object[] { "C", seg_stmt_x + 1 }) != null && obj.lobjGet(new object[] { "C", seg_stmt_x + 1, "DEPART", "CONS" }, ref stmt2_txt) && stmt2_txt == "LANDING")
            {
                if (obj.get(new object[] { "C", seg_stmt_x + 1, "BEAM" }) == null) obj.set(new Object[] { "C", seg_stmt_x + 1, "BEAM" }, obj.get(new object[] { "DEFAULT", "BEAM" }));
                // Entry x+2 is seeded and written only if it exists, so a chain that ends on a
                // landing stops there without creating a new course.
                if (obj.get(new object[] { "C", seg_stmt_x + 2 }) != null && obj.get(new object[] { "C", seg_stmt_x + 2, "BEAM" }) == null) obj.set(new Object[] { "C", seg_stmt_x + 2, "BEAM" }, obj.get(new object[] { "DEFAULT", "BEAM" }));

                foreach (Object[] objects in att_arr)
                {
                    DataItem item = obj.get(CplArray.Append(new object[] { "C", c, "BEAM" }, objects));

                    obj.set(CplArray.Append(new object[] { "C", seg_stmt_x + 1, "BEAM" }, objects), item);
                    if (obj.get(new object[] { "C", seg_stmt_x + 2 }) != null) obj.set(CplArray.Append(new object[] { "C", seg_stmt_x + 2, "BEAM" }, objects), item);
                }

                seg_stmt_x += 2;
            }
        }

        /// <summary>
        /// Designer-style disposal: releases the components container when called from Dispose,
        /// then lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void ath_stair_image()
        {
            // Clears the preview, redraws it from the current "*STAIR*" settings, and zooms so the
            // whole drawing fits.
            img_dp.gdx().clear(); ath_stair_image(img_dp.gdx()); img_dp.zoomExtents();
        }

        /// <summary>
        /// Draws obj in COURSE mode for the given view after running the stair calculation. The
        /// calculation's input state under "*STAIR_CALC*" is saved first.
        /// </summary>
        public static void image(Gdx gdx, DtaFilePointer obj, string view)
        {
            DataItem stair_calc_parm = Cpl_Net.Main.cfgGet("*STAIR_CALC*"); // 保存计算结果
            try
            {
                DataItem parm = new DataItem();
                parm.set("VIEW", view);
                parm.set("MODE", "COURSE");
                cpl_stair_calc(obj);
                cpl_dcl_image_stair(gdx, obj, parm);
            }
            finally
            {
                // Puts the saved "*STAIR_CALC*" item back even if the calculation or drawing
                // throws, so the result the calculation stored there does not replace the previous
                // one.
                Cpl_Net.Main.cfgSet("*STAIR_CALC*", stair_calc_parm);
            }
        }

        public static void ath_stair_image(Gdx gdx)
        {
            // Draws nothing if "*STAIR*" is missing, is not a directory, or has no MODE, or if no
            // stair entity is being edited. The entity is opened with kRead.
            DataItem stair_parm = Cpl_Net.Main.cfgGet("*STAIR*");
            if (stair_parm == null || !stair_parm.isDir()) return;

            string display_mode = ""; if (!stair_parm.get("MODE", ref display_mode)) return;

            Ename ent = new Ename(); if (!Cpl_Net.Main.editObj(ref ent, "STAIR")) return;
            DtaFilePointer obj = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kRead, ent);
            if (obj == null) return;

            if (display_mode == "COURSE" || display_mode == "PLATFORM")
            {
                // Active course: the ACT value is kept if it names an existing course key.
                // Otherwise the smallest key is used; for example, keys {3,1,2} with ACT 7 give 1.
                // With no courses, ACT stays null. The cast expects integer keys.
                int? shuchu_ry_actual = null;
                object[] parameter = new object[0]; obj.dir("C", ref parameter);
                if (parameter.Length != 0)
                {
                    if (!stair_parm.get("ACT", ref shuchu_ry_actual) || !CplArray.Contains(parameter, shuchu_ry_actual))
                    {
                        Array.Sort(parameter); shuchu_ry_actual = (int)parameter[0];
                    }
                }

                // The chosen course is written back into stair_parm, which is then passed to the
                // renderer as its parameter set.
                stair_parm.set("ACT", shuchu_ry_actual);
                cpl_dcl_image_stair(gdx, obj, stair_parm);
            }
            else if (display_mode == "PRESET")
            {
                string preset_mode = "";
                string condition = "";
                string view = "CS";
                stair_parm.get("PRESET_MODE", ref preset_mode);
                // In preset mode, the drawing mode comes from the default beam MOUNT setting, and
                // the view comes from CS_VIEW with "CS" as the fallback.
                obj.get(new string[] { "DEFAULT", "BEAM", "MOUNT" }, ref condition);
                stair_parm.get("CS_VIEW", ref view);

                DataItem item = new DataItem();

                // Any preset outside the six listed ones is forced to mode "N" and view "CS".
                if (preset_mode != "COURSE" && preset_mode != "STEP" && preset_mode != "STRING" && preset_mode != "GIRDER" && preset_mode != "LADDER" && preset_mode != "RAIL")
                {
                    condition = "N";
                    view = "CS";
                }

                item.set("MODE", condition);
                item.set("VIEW", view);
                // The RAIL flag is set only for the RAIL preset.
                if (preset_mode == "RAIL") item.set("RAIL", 1);
                cpl_dcl_image_stair_cs(gdx, obj, item);
            }
            else if (display_mode == "BEAM" || display_mode == "RAILING")
            {
                int? shuchu_ry_actual = null;
                object[] parameter = new object[0]; obj.dir("C", ref parameter);
                if (parameter.Length != 0)
                {
                    if (!stair_parm.get("ACT", ref shuchu_ry_actual) || !CplArray.Contains(parameter, shuchu_ry_actual))
                    {
                        Array.Sort(parameter); shuchu_ry_actual = (int)parameter[0];
                    }
                }

                // BEAM reads the mount of the active course, while RAILING reads the default
                // mount.
                string mount = ""; obj.get(display_mode == "BEAM" ? new object[] { "C", shuchu_ry_actual, "BEAM", "MOUNT" } : new object[] { "DEFAULT", "BEAM", "MOUNT" }, ref mount);
                string view = "CS"; stair_parm.get("CS_VIEW", ref view);

                DataItem item = new DataItem();
                // View "0" uses the plan renderer with the display mode itself as MODE. Any other
                // view uses the cross-section renderer with the mount as MODE and RAIL set.
                item.set("MODE", view == "0" ? display_mode : mount);
                item.set("VIEW", view);
                item.set("ACT", shuchu_ry_actual);
                
               if (view == "0")
               {
                   cpl_dcl_image_stair(gdx, obj, item);
               }
               else
               {
                   item.set("RAIL", 1);
                   cpl_dcl_image_stair_cs(gdx, obj, item);
               }
            }
            else if (display_mode == "DISTORT" || display_mode == "STEP")
            {
                string view = "CS";
                stair_parm.get("CS_VIEW", ref view);
                DataItem item = new DataItem();
                // Only STEP in the "CS" view takes the single-step renderer, which is given just
                // the active course. DISTORT, and STEP in any other view, set VIEW to "0" and draw
                // the plan.
                if (display_mode == "STEP" && view == "CS")
                {
                    int? shuchu_ry_actual = null;
                    object[] parameter = new object[0]; obj.dir("C", ref parameter);
                    if (parameter.Length != 0)
                    {
                        if (!stair_parm.get("ACT", ref shuchu_ry_actual) || !CplArray.Contains(parameter, shuchu_ry_actual))
                        {
                            Array.Sort(parameter); shuchu_ry_actual = (int)parameter[0];
                        }
                    }
                    item.set("ACT", shuchu_ry_actual);
                    cpl_dcl_image_stair_step(gdx, obj, item);
                    return;
                }

                stair_parm.set("VIEW", "0");
                cpl_dcl_image_stair(gdx, obj, stair_parm);
            }
            else if (display_mode == "OUTPUT")
            {
                // The active course is chosen by the same rule as in COURSE mode.
                int? shuchu_ry_actual = null;
                object[] parameter = new object[0]; obj.dir("C", ref parameter);
                if (parameter.Length != 0)
                {
                    if (!stair_parm.get("ACT", ref shuchu_ry_actual) || !CplArray.Contains(parameter, shuchu_ry_actual))
                    {
                        Array.Sort(parameter); shuchu_ry_actual = (int)parameter[0];
                    }
                }

                stair_parm.set("ACT", shuchu_ry_actual);

                cpl_dcl_image_stair(gdx, obj, stair_parm);
            }
            else if (display_mode == "ADMIN")
            {
                // ADMIN draws in COURSE mode with no ACT, so the plan renderer highlights no
                // course. VIEW defaults to "0".
                string display_view = "0";
                stair_parm.get("VIEW", ref display_view);
                DataItem item = new DataItem();
                item.set("MODE", "COURSE");
                item.set("VIEW", display_view);

                cpl_dcl_image_stair(gdx, obj, item);
            }
        }

        /// <summary>
        /// Returns null when the stair image produced no display-list entries; otherwise returns a
        /// GdxInterface that carries that list.
        /// </summary>
        public static GdxInterface ath_stair_image_interface()
        {
            GdxInterface gi = null;

            Gdx gdx = new Gdx();
            ath_stair_image(gdx);

            if (gdx.lenGet() > 0)
            {
                gi = new GdxInterface();
                gi.setDisplayList(gdx.getDisplayList());
            }

            return gi;
        }

        public void cpl_dcl_image_stair(DtaFilePointer obj, DataItem parm)
        {
            // Draws into the dialog's own preview panel instead of a caller's Gdx, clearing it
            // first and then zooming to fit.
            img_dp.gdx().clear(); cpl_dcl_image_stair(img_dp.gdx(), obj, parm); img_dp.zoomExtents();
        }

        /// <summary>
        /// Draws the stair from the geometry stored under "*STAIR_CALC*", read before either
        /// drawing path. Any view other than "0" gives a projected outline of the stair solid; "0"
        /// gives a plan built from per-course polylines, with the ACT course highlighted according
        /// to MODE.
        /// </summary>
        public static void cpl_dcl_image_stair(Gdx gdx, DtaFilePointer obj, DataItem parm)
        {
            if (gdx == null || obj == null || parm == null || !parm.isDir()) return;

            string view = ""; parm.get("VIEW", ref view);
            DataItem parameter = Cpl_Net.Main.cfgGet("*STAIR_CALC*");

            if (view != "0")
            {
              // For any view other than "0": a solid is built, the inverted view-direction matrix
              // maps it into view coordinates, and only the visible edges collected in vex are
              // drawn in green. If the projection fails, nothing is drawn.
              Cpl_Net.Vertex2ArrayEx vex = new Cpl_Net.Vertex2ArrayEx();

              Cpl_Net.Solid slx = new Cpl_Net.Solid(); cpl_stair_slx(ref slx, obj, parameter);
              Cpl_Net.Matrix3d mtx = AthGdxBasics.cpl_g_mtx_view_dir(view); mtx.invert();

              Vertex2ArrayEx vex_hidden = new Vertex2ArrayEx();
              if (slx.project(mtx, false, ref vex, ref vex_hidden) != true) return;

              uint flag = AthGdxBasics.flag_make(0, AthGdColor.GREEN);
              for (int idx = 0; idx < vex.len(); idx++) { gdx.imageVl(null, flag, vex.getVertexArrayEx(idx).getVl()); }

              return;
            }

            // ACT and SEGM pick what is highlighted. COURSE_MODE, OUTPUT_MODE and COURSE_POPUP
            // refine the choice within a mode.
            int? step_idx = null; int? segm_idx = null;
            parm.get("ACT", ref step_idx); parm.get("SEGM", ref segm_idx);
            string display_mode = ""; parm.get("MODE", ref display_mode);
            string course_mode = ""; parm.get("COURSE_MODE", ref course_mode);
            string output_mode = ""; parm.get("OUTPUT_MODE", ref output_mode);
            string course_popup = ""; parm.get("COURSE_POPUP", ref course_popup);

            // Each display flag stays on unless OUTPUT/DISPLAY explicitly stores 0. A missing key
            // leaves it on.
            int displayCourse = 1; bool isDisplayCourse = true; if (obj.lobjGet(new string[] { "OUTPUT", "DISPLAY", "COURSE" }, ref displayCourse)) isDisplayCourse = (displayCourse != 0);
            int displayBeam = 1; bool isDisplayBeam = true; if (obj.lobjGet(new string[] { "OUTPUT", "DISPLAY", "BEAM" }, ref displayBeam)) isDisplayBeam = (displayBeam != 0);
            int displayRail = 1; bool isDisplayRail = true; if (obj.lobjGet(new string[] { "OUTPUT", "DISPLAY", "RAIL" }, ref displayRail)) isDisplayRail = (displayRail != 0);

            VertexArray arrow = null, point = null;
            if (isDisplayCourse)
            {
                // The arrow and point templates are built once and reused for every walk line.
                // Both are sized from DEFAULT/STEP/A.
                arrow = cpl_stair_course_arrow(obj);
                point = cpl_stair_course_point(obj);
            }
            VertexArray vl0 = new VertexArray();

            Vertex2Array vl2 = new Vertex2Array();

            // Colour roles: red for walk lines, highlights and railing axes; blue for step lines,
            // distorted steps and railing lines; green for outlines; cyan for risers.
            uint flag_crs = AthGdxBasics.flag_make(0, AthGdColor.RED);
            uint flag_cnt = AthGdxBasics.flag_make(0, AthGdColor.BLUE);
            uint flag_out = AthGdxBasics.flag_make(0, AthGdColor.GREEN);
            uint flag_grd = AthGdxBasics.flag_make(0, AthGdColor.CYAN);

            // Every course is drawn, in the key order that dir returns. The list is not sorted
            // here.
            object[] selected_idx_arr = new object[0]; obj.dir("C", ref selected_idx_arr);

            for (int idx = 0; idx < selected_idx_arr.Length; idx++)
            {
                DataItem item = parameter.get(new object[] { "C", selected_idx_arr[idx] });
                if (item != null && item.isDir())
                {
                    // MTX places the course's local geometry into stair coordinates. vl0 and vl2
                    // act as scratch buffers refilled by each get call.
                    Cpl_Net.Matrix3d mtx = new Cpl_Net.Matrix3d(); item.get("MTX", ref mtx);

                    if (item.get("OUTL", ref vl0)) gdx.imageVl(null, flag_out, vl0.transformBy(mtx));

                    if (item.get(new string[] { "LEFT", "VL0" }, ref vl0)) gdx.imageVl(null, flag_out, vl0.transformBy(mtx));

                    if (item.get(new string[] { "RIGHT", "VL0" }, ref vl0)) gdx.imageVl(null, flag_out, vl0.transformBy(mtx));

                    if (isDisplayBeam)
                    {
                        if (item.get(new string[] { "LEFT", "VL_STRING" }, ref vl0)) gdx.imageVl(null, flag_out, vl0.transformBy(mtx));
                        if (item.get(new string[] { "RIGHT", "VL_STRING" }, ref vl0)) gdx.imageVl(null, flag_out, vl0.transformBy(mtx));
                    }

                    object[] step_idx_arr = new object[0];

                    // Under STEP, each step draws its INVIS and VL lines in blue, its RISER in
                    // cyan and its VIS line in green.
                    DataItem step_item = item.get("STEP"); 
                    if (step_item != null && step_item.isDir()) step_item.getKeyList(ref step_idx_arr);
                    for (int idx1 = 0; idx1 < step_idx_arr.Length; idx1++)
                    {
                        DataItem segm_item = step_item.get(step_idx_arr[idx1]);
                        if (segm_item != null && segm_item.isDir())
                        {
                            if (segm_item.get("INVIS", ref vl0)) gdx.imageVl(null, flag_cnt, vl0.transformBy(mtx));
                            if (segm_item.get("VL", ref vl0)) gdx.imageVl(null, flag_cnt, vl0.transformBy(mtx));
                            if (segm_item.get("RISER", ref vl0)) gdx.imageVl(null, flag_grd, vl0.transformBy(mtx));
                            if (segm_item.get("VIS", ref vl0)) gdx.imageVl(null, flag_out, vl0.transformBy(mtx));
                        }
                    }

                    if (isDisplayCourse)
                    {
                        // Each WALK polyline is drawn in red. An arrow is placed at its end, and a
                        // point marker is placed at its first vertex, using END/MTX with its
                        // translation replaced by that vertex.
                        if (item.get("WALK", ref vl2))
                        {
                            for (int idx1 = 0; idx1 < vl2.len(); idx1++)
                            {
                                VertexArray way = vl2.getVertexArray(idx1).transformBy(mtx);
                                gdx.imageVl(null, flag_crs, way);

                                Matrix3d arrow_mtx = cpl_stair_arrow_mtx(way);
                                gdx.imageReg(null, flag_crs | 1, new Vertex2Array(arrow).transformBy(arrow_mtx));

                                Matrix3d end_mtx = new Matrix3d(); item.get(new string[] { "END", "MTX" }, ref end_mtx);
                                end_mtx.setTranslation(way.getVertex(0).p1.asVector());
                                gdx.imageReg(null, flag_crs | 1, new Vertex2Array(point).transformBy(end_mtx));
                            }
                        }
                        else
                        {
                            // With no WALK data, the point marker is placed at END/POINT, mapped
                            // through the course matrix.
                            Point3d pt1 = new Point3d();
                            if (item.get(new string[] { "END", "POINT" }, ref pt1))
                            {
                                Matrix3d end_mtx = new Matrix3d(); item.get(new string[] { "END", "MTX" }, ref end_mtx);
                                end_mtx.setTranslation(pt1.transformBy(mtx).asVector());
                                gdx.imageReg(null, flag_crs | 1, new Vertex2Array(point).transformBy(end_mtx));
                            }
                        }
                    }
                    // Highlighting applies only to the course whose key is a boxed int equal to
                    // ACT. Keys of any other type never match.
                    if (step_idx != null && selected_idx_arr[idx] != null && selected_idx_arr[idx].GetType() == typeof(int) && (int)selected_idx_arr[idx] == step_idx)
                    {
                        if (display_mode == "COURSE")
                        {
                            // In COURSE mode, a PLATFORM course mode outlines the whole course.
                            // COURSE with a SEGM popup outlines only segment SEGM. COURSE, SPIRAL
                            // or SPINDLE without that popup outlines every segment.
                            if (course_mode == "PLATFORM")
                            {
                                if (item.get("OUTL", ref vl0)) gdx.imageVl(null, flag_crs, vl0.transformBy(mtx));
                            }
                            else if (course_mode == "COURSE" && segm_idx != null && course_popup == "SEGM")
                            {
                                if (item.get(new object[] { "SEGM", segm_idx, "LOCAL", "OUTL" }, ref vl0)) gdx.imageVl(null, flag_crs, vl0.transformBy(mtx));
                            }
                            else if (course_mode == "COURSE" || course_mode == "SPIRAL" || course_mode == "SPINDLE")
                            {
                                DataItem segm_item = item.get("SEGM"); // 绘制段线

                                if (segm_item != null && segm_item.isDir())
                                {
                                    object[] selected_segm_idx_arr = new object[0]; segm_item.getKeyList(ref selected_segm_idx_arr);
                                    foreach (object segm_idx1 in selected_segm_idx_arr)
                                    {
                                        if (segm_item.get(new object[] { segm_idx1, "LOCAL", "OUTL" }, ref vl0)) gdx.imageVl(null, flag_crs, vl0.transformBy(mtx));
                                    }
                                }
                            }
                        }
                        else if (display_mode == "STEP" || display_mode == "DISTORT" || (display_mode == "OUTPUT" && (output_mode == "STEPDIA" || output_mode == "BEAMS")))
                        {
                            // Step, distort and step-diagram or beam output modes outline every
                            // segment and then the whole course.
                            DataItem segm_item = item.get("SEGM"); 
                            if (segm_item != null && segm_item.isDir())
                            {
                                object[] selected_segm_idx_arr = new object[0]; segm_item.getKeyList(ref selected_segm_idx_arr);
                                foreach (object segm_idx1 in selected_segm_idx_arr)
                                {
                                    if (segm_item.get(new object[] { segm_idx1, "LOCAL", "OUTL" }, ref vl0)) gdx.imageVl(null, flag_crs, vl0.transformBy(mtx));
                                }
                            }

                            if (item.get("OUTL", ref vl0)) gdx.imageVl(null, flag_crs, vl0.transformBy(mtx));

                            // DISTORT additionally fills in blue each step whose IS_DISTORT value
                            // is true.
                            if (display_mode == "DISTORT")
                            {
                                bool is_distort = false;
                                for (int idx1 = 0; idx1 < step_idx_arr.Length; idx1++)
                                {
                                    if (step_item.get(new object[] { step_idx_arr[idx1], "IS_DISTORT" }, ref is_distort))
                                    {
                                        if (is_distort && step_item.get(new object[] { step_idx_arr[idx1], "VL" }, ref vl0)) gdx.imageReg(null, flag_cnt | 1, new Cpl_Net.Vertex2Array(vl0.transformBy(mtx)));
                                    }
                                }
                            }
                        }
                        else if (display_mode == "BEAM" || display_mode == "RAILING")
                        {
                            string course_type = ""; 
                            // BEAM and RAILING modes outline the whole course when the record's
                            // TYPE is PLATFORM, and each of its segments otherwise.
                            if (obj.lobjGet(new object[] { "C", selected_idx_arr[idx], "TYPE" }, ref course_type) && course_type == "PLATFORM")
                            {
                                if (item.get("OUTL", ref vl0)) gdx.imageVl(null, flag_crs, vl0.transformBy(mtx));
                            }
                            else
                            {
                                DataItem segm_item = item.get("SEGM");
                                if (segm_item != null && segm_item.isDir())
                                {
                                    object[] selected_segm_idx_arr = new object[0]; segm_item.getKeyList(ref selected_segm_idx_arr);
                                    foreach (object segm_idx1 in selected_segm_idx_arr)
                                    {
                                        if (segm_item.get(new object[] { segm_idx1, "LOCAL", "OUTL" }, ref vl0)) gdx.imageVl(null, flag_crs, vl0.transformBy(mtx));
                                    }
                                }
                            }
                        }
                    }

                    if (isDisplayRail && item.get("RAILING") != null)
                    {
                        // On each side, railing AXIS lines are drawn in red with the dash array
                        // {10,-4}, and VLL lines are drawn solid in blue.
                        double[] dash = new double[] { 10, -4 };
                        foreach (string side in new string[] { "LEFT", "RIGHT" })
                        {
                            if (item.get(new string[] { "RAILING", side, "AXIS" }, ref vl2))
                            {
                                vl2.transformBy(mtx);
                                for (int idx1 = 0; idx1 < vl2.len(); idx1++)
                                {
                                    gdx.imageVl(null, flag_crs, vl2.getVertexArray(idx1), null, null, dash);
                                }
                            }

                            if (item.get(new string[] { "RAILING", side, "VLL" }, ref vl2))
                            {
                                vl2.transformBy(mtx);
                                for (int idx1 = 0; idx1 < vl2.len(); idx1++)
                                {
                                    gdx.imageVl(null, flag_cnt, vl2.getVertexArray(idx1));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same wrapper as the image interface above, but for explicit parameters: it returns null
        /// when nothing was drawn.
        /// </summary>
        public static GdxInterface cpl_dcl_image_stair_interface(DtaFilePointer obj, DataItem parm)
        {
            GdxInterface gi = null;

            Gdx gdx = new Gdx();
            cpl_dcl_image_stair(gdx, obj, parm);

            if (gdx.lenGet() > 0)
            {
                gi = new GdxInterface();
                gi.setDisplayList(gdx.getDisplayList());
            }

            return gi;
        }

        /// <summary>
        /// Builds a triangle with its tip at the origin and its base at y = -0.25*A. For A=200, the
        /// points are (0,0), (-100,-50), (100,-50) and back to (0,0). This makes it point along +Y.
        /// </summary>
        public static VertexArray cpl_stair_course_arrow(DtaFilePointer obj)
        {
            if (obj == null) return null;

            double length = 0d; obj.lobjGet(new string[] { "DEFAULT", "STEP", "A" }, ref length);

            VertexArray arrow = new VertexArray(new Vertex(Point3d.kOrigin, new Point3d(-0.5 * length, -0.25 * length)));
            arrow.append(new Point3d(+0.5 * length, -0.25 * length));
            arrow.append(Point3d.kOrigin);
            return arrow;
        }

        public static VertexArray cpl_stair_course_point(DtaFilePointer obj)
        {
            if (obj == null) return null;

            double length = 0d; obj.lobjGet(new string[] { "DEFAULT", "STEP", "A" }, ref length);

            // Builds the point marker through gOutline with radius r = 0.15*A. For A=200, r is 30.
            double r = 0.15 * length; return Cpl_Net.Main.gOutline(22, new double[] { -r });
        }

        public static Matrix3d cpl_stair_arrow_mtx(VertexArray way)
        {
            return cpl_stair_arrow_mtx(way, null);
        }

        /// <summary>
        /// Builds a frame at the end point of the last vertex of way. Y runs along the unit vector
        /// that polar builds from the tangent value there, Z is the world Z axis, and X is their
        /// product. Placing the arrow template, which points along +Y, in this frame puts its tip
        /// on the end of the walk line.
        /// </summary>
        public static Matrix3d cpl_stair_arrow_mtx(VertexArray way, Matrix3d mtx)
        {
            if (mtx != null) way.transformBy(mtx);
            Point3d pt0 = new Point3d(way.getVertex(-1).p2);
            Vector3d vec1 = Cpl_Net.Main.polar(way.getVertex(-1).wTan(pt0), 1.0).normalize(); // 法线
            Vector3d vec0 = new Vector3d(Vector3d.kZAxis);
            Vector3d vec2 = vec1.multiply(vec0).normalize();
            Matrix3d pm_matrix = new Matrix3d(); pm_matrix.setCoordSystem(pt0, vec2, vec1, vec0);
            return pm_matrix;
        }
    }
}
