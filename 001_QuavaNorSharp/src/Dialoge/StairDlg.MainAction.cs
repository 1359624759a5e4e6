/*
 * Handles the stair dialog's main-page and course-page actions, each picked by a string key. Every
 * action opens the edited STAIR object's data group for read/write, finds the active course from
 * the "*STAIR*" config entry "ACT", changes records under "C", act, and then calls the defaults
 * routines to refresh the controls. The config entries ACT, COURSE_MODE, SEGM and COURSE_POPUP are
 * the state these methods share. m_defaults_is_running is set while ath_stair_main_defaults0
 * refreshes the controls, and both action methods return early while it is set, so control events
 * raised by the refresh do not change the data. Pick keys store a code in m_ret and close the
 * dialog.
 */
using Cpl_Net;
using System;
using System.Windows.Forms;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Dispatches main-page keys: a click in the course list, switching the active course to a
        /// linear, P4, P2, spindle or spiral shape, and adding or removing courses. The stair group
        /// is opened once at the top and closed once at the end, whatever the key.
        /// </summary>
        private void ath_stair_main_action0(string key)
        {
            // A refresh in progress writes values into controls, and that can raise events that
            // route here; returning early keeps those writes from being treated as user edits.
            if (m_defaults_is_running)
                return;
            Ename stair_ent;
            DtaFilePointer stair_grp;
            object[] pnts;
            int act;
            string course_type;
            object[] segments;
            string course_mode;
            object[] _pnts1;
            string nctype;
            string nside;
            object p;
            string niside;
            int nact;
            DataItem segm_pnts;
            int k;
            DataItem d;
            DataItem errs;
            _pnts1 = new object[] { };
            // If editObj finds no STAIR object, stair_grp stays the freshly constructed pointer
            // and is never opened.
            stair_ent = new Ename();
            stair_grp = new DtaFilePointer();
            if (Main.editObj(ref stair_ent, "STAIR"))
            {
                stair_grp = DtaFilePointer.open(DtaType.Group, DtaFilePointer.kReadWrite, stair_ent);
            }
            pnts = new object[] { };
            // Course indices under "C" are sorted, so the last element is the highest index; the
            // add and rem branches depend on this.
            if (stair_grp.dir("C", ref pnts))
            {
                Array.Sort(pnts);
            }

            act = 0;
            // A stored ACT that names no existing course falls back to course 0. For example, ACT
            // 5 with courses {0, 1} becomes 0.
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);
            act = CplArray.Contains(pnts, act) ? act : 0;
            course_type = "";
            stair_grp.lobjGet(new object[] { "C", act, "TYPE" }, ref course_type);
            // The active course's segment indices are sorted so that the shape branches can keep
            // the first one, two or three positions and delete the rest.
            segments = new object[] { };
            if (stair_grp != null)
            {
                stair_grp.dir(new object[] { "C", act, "SEGM" }, ref segments);
                if (segments.Length != 0)
                {
                    Array.Sort(segments);
                }
            }

            course_mode = "";
            // COURSE_MODE still holds the mode from before this action. Each shape branch compares
            // it with its own mode to tell a switch into that mode from a repeat click on it.
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref course_mode);
            // m_curRow is the clicked row and is used as a position in the sorted course indices.
            // If there are no courses, or the row is past the end, idx stays null.
            if (key == "c_lst")
            {
                object idx;
                string new_course_type;
                idx = null;
                if (pnts.Length != 0 && m_curRow < pnts.Length)
                {
                    idx = pnts[m_curRow];
                }

                new_course_type = "";
                stair_grp.lobjGet(new object[] { "C", idx, "TYPE" }, ref new_course_type);
                // If the clicked course has the same type as the current one, only ACT changes,
                // and the type-specific defaults run only when a different course was picked. The
                // panels already shown stay valid in that case. Any other type goes to the course
                // defaults.
                if (course_type == new_course_type)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, idx);
                    c_lst_dgv.Rows[m_curRow].Selected = true;
                    if (act != (int)idx)
                    {
                        if ("PLATFORM" == course_type)
                        {
                            ath_stair_main_platform_defaults();
                        }
                        else if ("SPIRAL" == course_type)
                        {
                            ath_stair_main_spiral_defaults();
                        }
                        else
                        {
                            ath_stair_main_course_defaults();
                        }
                    }
                }
                else
                {
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, idx);
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, new_course_type);
                    ath_stair_defaults0();
                    ath_stair_main_defaults0();
                }
            }
            else if (key == "sym_lin")
            {
                // The segment shape is read before any segments are deleted, so it describes the
                // course as it was before this click.
                nctype = cpl_stair_segment_ctype(stair_grp, act);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "COURSE");
                stair_grp.lobjSet(new object[] { "C", act, "TYPE" }, "COURSE");
                nside = "";
                // Segment 0's side is read first. The mirror step below flips it.
                stair_grp.lobjGet(new object[] { "C", act, "SEGM", 0, "SIDE" }, ref nside);
                // Keeps only the first sorted segment by setting every later segment key to null.
                // For example, segments {0, 1, 2} lose 1 and 2.
                for (p = 1; Convert.ToInt32(p) < segments.Length; p = Convert.ToInt32(p) + 1)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "SEGM", segments[Convert.ToInt32(p)] }, null);
                }

                // Coming from a non-course mode drops the landing and refreshes. Already in course
                // mode, a repeat click on the linear shape mirrors the sides, and a click from
                // another shape drops the landing.
                if (course_mode != "COURSE")
                {
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
                else
                {
                    if (nctype == "LIN")
                    {
                        _pnts1 = new object[] { };
                        if (stair_grp != null)
                        {
                            stair_grp.dir(new object[] { "C", act, "SEGM" }, ref _pnts1);
                        }

                        foreach (var n in _pnts1)
                        {
                            // Every segment gets the side opposite segment 0's old side. An old
                            // "R" gives "L" for all segments; "L" or an empty side gives "R" for
                            // all.
                            niside = nside == "R" ? "L" : "R";
                            stair_grp.lobjSet(new object[] { "C", act, "SEGM", (int)n, "SIDE" }, niside);
                        }
                    }
                    else
                    {
                        stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    }

                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "sym_p4")
            {
                // sym_p4 follows the same pattern as sym_lin but keeps two segments and compares
                // against "P4".
                nctype = cpl_stair_segment_ctype(stair_grp, act);
                nside = "";
                stair_grp.lobjGet(new object[] { "C", act, "SEGM", 0, "SIDE" }, ref nside);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "COURSE");
                stair_grp.lobjSet(new object[] { "C", act, "TYPE" }, "COURSE");
                // Deletes segments from sorted position 2 onward, so only the first two remain.
                for (p = 2; Convert.ToInt32(p) < segments.Length; p = Convert.ToInt32(p) + 1)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "SEGM", segments[Convert.ToInt32(p)] }, null);
                }

                _pnts1 = new object[] { };
                if (stair_grp != null)
                {
                    // If segment 1 has no child entries, segment 0's whole record is copied into
                    // it so that the two-segment shape has a second segment.
                    stair_grp.dir(new object[] { "C", act, "SEGM", 1 }, ref _pnts1);
                }

                if (_pnts1.Length == 0)
                {
                    segm_pnts = stair_grp.get(new object[] { "C", act, "SEGM", 0 });
                    stair_grp.set(new object[] { "C", act, "SEGM", 1 }, segm_pnts);
                }

                // Only the main defaults run here. They call the course defaults themselves,
                // because COURSE_MODE was just set to "COURSE".
                if (course_mode != "COURSE")
                {
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    if (nctype == "P4")
                    {
                        _pnts1 = new object[] { };
                        if (stair_grp != null)
                        {
                            stair_grp.dir(new object[] { "C", act, "SEGM" }, ref _pnts1);
                        }

                        foreach (var n in _pnts1)
                        {
                            niside = nside == "R" ? "L" : "R";
                            stair_grp.lobjSet(new object[] { "C", act, "SEGM", (int)n, "SIDE" }, niside);
                        }
                    }
                    else
                    {
                        stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    }

                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "sym_p2")
            {
                // sym_p2 keeps three segments. It also recalculates the course before refreshing.
                nctype = cpl_stair_segment_ctype(stair_grp, act);
                nside = "";
                stair_grp.lobjGet(new object[] { "C", act, "SEGM", 0, "SIDE" }, ref nside);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "COURSE");
                stair_grp.lobjSet(new object[] { "C", act, "TYPE" }, "COURSE");
                // Deletes segments from sorted position 2 onward, so positions 0, 1 and 2 remain.
                for (p = 3; Convert.ToInt32(p) < segments.Length; p = Convert.ToInt32(p) + 1)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "SEGM", segments[Convert.ToInt32(p)] }, null);
                }

                segm_pnts = null;
                _pnts1 = new object[] { };
                if (stair_grp != null)
                {
                    stair_grp.dir(new object[] { "C", act, "SEGM", 1 }, ref _pnts1);
                }

                // Segment 1 is seeded from segment 0 only when it is empty, while segment 2 is
                // always overwritten with a copy of segment 0.
                if (_pnts1.Length == 0)
                {
                    segm_pnts = stair_grp.get(new object[] { "C", act, "SEGM", 0 });
                    stair_grp.set(new object[] { "C", act, "SEGM", 1 }, segm_pnts);
                }

                segm_pnts = stair_grp.get(new object[] { "C", act, "SEGM", 0 });
                stair_grp.set(new object[] { "C", act, "SEGM", 2 }, segm_pnts);
                k = 0;
                d = null;
                errs = null;
                // The course is recalculated, the handler adjusts the group for each reported
                // ERROR, and the calculation runs again. It stops when the calculation returns
                // null or reports no error. The k++ < 100 test stops it after 100 handler calls,
                // which means at most 101 calculations.
                while ((d = cpl_stair_calc_course(stair_grp, act)) != null && (errs = d.get("ERROR")) != null && k++ < 100)
                {
                    cpl_stair_course_error_handle(stair_grp, errs);
                }

                if (course_mode != "COURSE")
                {
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    // Repeat click on the P2 shape in course mode: mirror the sides. From another
                    // shape: drop the landing.
                    if (nctype == "P2")
                    {
                        _pnts1 = new object[] { };
                        if (stair_grp != null)
                        {
                            stair_grp.dir(new object[] { "C", act, "SEGM" }, ref _pnts1);
                        }

                        foreach (var n in _pnts1)
                        {
                            niside = nside == "R" ? "L" : "R";
                            stair_grp.lobjSet(new object[] { "C", act, "SEGM", (int)n, "SIDE" }, niside);
                        }
                    }
                    else
                    {
                        stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    }

                    ath_stair_main_defaults0();
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "sym_spindle")
            {
                // Spindle has no segment trimming and no shape check. The landing is dropped when
                // switching in; a repeat click mirrors every segment's side.
                nside = "";
                stair_grp.lobjGet(new object[] { "C", act, "SEGM", 0, "SIDE" }, ref nside);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "SPINDLE");
                stair_grp.lobjSet(new object[] { "C", act, "TYPE" }, "SPINDLE");
                if (course_mode != "SPINDLE")
                {
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    _pnts1 = new object[] { };
                    if (stair_grp != null)
                    {
                        stair_grp.dir(new object[] { "C", act, "SEGM" }, ref _pnts1);
                    }

                    foreach (object p2 in _pnts1)
                    {
                        niside = nside == "R" ? "L" : "R";
                        stair_grp.lobjSet(new object[] { "C", act, "SEGM", (int)p2, "SIDE" }, niside);
                    }

                    ath_stair_main_defaults0();
                    ath_stair_main_spindle_defaults();
                }
            }
            else if (key == "sym_spiral")
            {
                // Spiral works like spindle but sets "SPIRAL" and refreshes with the spiral
                // defaults.
                nside = "";
                stair_grp.lobjGet(new object[] { "C", act, "SEGM", 0, "SIDE" }, ref nside);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "SPIRAL");
                stair_grp.lobjSet(new object[] { "C", act, "TYPE" }, "SPIRAL");
                if (course_mode != "SPIRAL")
                {
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    ath_stair_main_defaults0();
                }
                else
                {
                    _pnts1 = new object[] { };
                    if (stair_grp != null)
                    {
                        stair_grp.dir(new object[] { "C", act, "SEGM" }, ref _pnts1);
                    }

                    foreach (object p3 in _pnts1)
                    {
                        niside = nside == "R" ? "L" : "R";
                        stair_grp.lobjSet(new object[] { "C", act, "SEGM", (int)p3, "SIDE" }, niside);
                    }

                    ath_stair_main_defaults0();
                    ath_stair_main_spiral_defaults();
                }
            }
            else if (key == "add")
            {
                // The type of the highest-index course decides what is added. After a platform
                // comes a course; otherwise, including when there are no courses (empty type), a
                // platform is added.
                course_type = "";
                if (pnts.Length != 0)
                {
                    stair_grp.lobjGet(new object[] { "C", pnts[pnts.Length - 1], "TYPE" }, ref course_type);
                }

                if ("PLATFORM" == course_type)
                {
                    // The new course's stored TYPE becomes the new COURSE_MODE. The course update
                    // is passed act - 2; for example, 2 when the new course is 4.
                    act = ath_stair_course_course_add(stair_grp);
                    course_mode = "";
                    stair_grp.lobjGet(new object[] { "C", act, "TYPE" }, ref course_mode);
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act);
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, course_mode);
                    ath_stair_course_update(stair_grp, act - 2);
                }
                else
                {
                    // A new platform becomes active with mode "PLATFORM", and the general stair
                    // defaults run before the main defaults below.
                    nact = ath_stair_course_platform_add(stair_grp);
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, nact);
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, "PLATFORM");
                    ath_stair_defaults0();
                }

                ath_stair_main_defaults0();
            }
            else if (key == "rem")
            {
                object neact;
                string ctype;
                // k runs from the position of act in the sorted indices up to the last position,
                // and each k is used as a course key. With courses 0..3 and act 1, courses 1, 2
                // and 3 are removed.
                if (CplArray.Contains(pnts, act))
                {
                    for (k = CplArray.IndexOf(pnts, act); k < pnts.Length; k++)
                    {
                        stair_grp.lobjSet(new object[] { "C", k }, null);
                    }
                }

                // The indices are read again after the deletions.
                pnts = new object[] { };
                if (stair_grp.dir("C", ref pnts))
                {
                    Array.Sort(pnts);
                }

                // The highest remaining course becomes active. With none left, ACT becomes -1 and
                // the TYPE lookup leaves ctype empty, so COURSE_MODE is stored empty.
                neact = -1;
                if (pnts.Length != 0)
                {
                    neact = pnts[pnts.Length - 1];
                }

                ctype = "";
                stair_grp.lobjGet(new object[] { "C", neact, "TYPE" }, ref ctype);
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, neact);
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, ctype);
                ath_stair_defaults0();
                ath_stair_main_defaults0();
            }

            // Reached for every key, including keys that match no branch, so the group opened
            // above is always closed here.
            DtaFilePointer.close(ref stair_grp);
        }

        /// <summary>
        /// Shows the panel set for the current COURSE_MODE and fills it through the matching
        /// defaults method. m_defaults_is_running stays set for the whole refresh so that the
        /// action methods ignore the control events it causes.
        /// </summary>
        private void ath_stair_main_defaults0()
        {
            m_defaults_is_running = true;
            string course_mode;
            Ename stair_ent;
            DtaFilePointer stair_grp;
            int act;
            string ctype;
            object[] to_hide;
            int[] to_show;
            int i;
            course_mode = "";
            // If COURSE_MODE is not in the config, it is taken from the TYPE of the course named
            // by ACT (not checked against the existing courses) and stored. If that TYPE is
            // missing too, course_mode stays empty.
            if (!Main.cfgGet(new object[] { "*STAIR*", "COURSE_MODE" }, ref course_mode))
            {
                stair_ent = new Ename();
                stair_grp = new DtaFilePointer();
                if (Main.editObj(ref stair_ent, "STAIR"))
                {
                    stair_grp = DtaFilePointer.open(DtaType.Group, DtaFilePointer.kReadWrite, stair_ent);
                }

                act = 0;
                Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);
                ctype = "";
                if (stair_grp.lobjGet(new object[] { "C", act, "TYPE" }, ref ctype))
                {
                    Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, ctype);
                    course_mode = ctype;
                }

                DtaFilePointer.close(ref stair_grp);
            }

            // Every listed control is hidden first. The array then doubles as an index table for
            // to_show, so inserting a control shifts every later index. The indices run from 0 for
            // gb18 to 11 for main_platform_panel.
            to_hide = new object[] { gb18, gb19, main_course_prop_mp, main_course_prop_panel, main_spindle_prop_panel, main_spiral_prop_panel, main_course_segm_mp, main_course_landing_chk_mp, main_course_landing_panel, main_spindle_landing_panel, main_spiral_landing_panel, main_platform_panel };
            foreach (Control c in to_hide) { c.Visible = false; }

            // Any mode not matched below, including empty, shows only gb18 (index 0).
            to_show = new int[] { 0 };
            if (course_mode == "COURSE")
            {
                // COURSE shows gb18, gb19, the prop toggle, the course prop panel, the segment
                // toggle, the landing checkbox and the course landing panel.
                to_show = new int[] { 0, 1, 2, 3, 6, 7, 8 };
            }
            else if (course_mode == "SPINDLE")
            {
                // SPINDLE swaps in its own prop panel (4) and landing panel (9) and has no segment
                // toggle (6).
                to_show = new int[] { 0, 1, 2, 4, 7, 9 };
            }
            else if (course_mode == "SPIRAL")
            {
                to_show = new int[] { 0, 1, 2, 5, 7, 10 };
            }
            else if (course_mode == "PLATFORM")
            {
                // PLATFORM shows only gb18 and the platform panel.
                to_show = new int[] { 0, 11 };
            }
            for (i = 0; i < to_show.Length; i++) { ((Control)to_hide[to_show[i]]).Visible = true; }

            // Visibility is set before the values are filled, and the per-mode defaults run while
            // the flag is still set.
            if (course_mode == "COURSE")
            {
                ath_stair_main_course_defaults();
            }
            else if (course_mode == "SPINDLE")
            {
                ath_stair_main_spindle_defaults();
            }
            else if (course_mode == "SPIRAL")
            {
                ath_stair_main_spiral_defaults();
            }
            else if (course_mode == "PLATFORM")
            {
                ath_stair_main_platform_defaults();
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles course-page keys for the active course and selected segment. Shared values are
        /// read up front, then three separate if-chains test the key, each chain covering different
        /// keys. A matching branch writes one field, recalculates when geometry changes, and
        /// refreshes the course defaults.
        /// </summary>
        private void ath_stair_main_course_action(string key)
        {
            if (m_defaults_is_running)
                return;
            Ename stair_ent;
            DtaFilePointer stair_grp;
            stair_ent = new Ename();
            stair_grp = new DtaFilePointer();
            if (Main.editObj(ref stair_ent, "STAIR"))
            {
                stair_grp = DtaFilePointer.open(DtaType.Group, DtaFilePointer.kReadWrite, stair_ent);
            }

            object[] _pnts1;
            object[] pnts;
            int act;
            int segm;
            string course_type;
            double height;
            double width;
            double current_level;
            string segm_side;
            string sf_lng_sid;
            double sf_lng_len;
            string nctype;
            string course_popup;
            double npt;
            int k;
            DataItem d;
            DataItem errs;
            double pf_lng_len;
            double pnf_lng_len;
            double ddd;
            double d_depth;
            double d_dist;
            pnts = new object[] { };
            if (stair_grp.dir("C", ref pnts))
            {
                Array.Sort(pnts);
            }

            act = 0;
            Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act);
            // ACT falls back to course 0 as in the main action. pnts is then reused to hold the
            // active course's sorted segment indices.
            act = CplArray.Contains(pnts, act) ? act : 0;
            pnts = new object[] { };
            if (stair_grp != null)
            {
                stair_grp.dir(new object[] { "C", act, "SEGM" }, ref pnts);
                if (pnts.Length != 0)
                {
                    Array.Sort(pnts);
                }
            }

            segm = 0;
            Main.cfgGet(new object[] { "*STAIR*", "SEGM" }, ref segm);
            // A stored SEGM that is not among the segments falls back to the first sorted segment.
            // With no segments, the stored value is kept.
            if (!CplArray.Contains(pnts, segm) && pnts.Length != 0)
            {
                segm = Convert.ToInt32(pnts[0]);
            }

            course_type = "";
            stair_grp.lobjGet(new object[] { "C", act, "TYPE" }, ref course_type);
            height = 0;
            stair_grp.lobjGet(new object[] { "C", act, "HEIGHT" }, ref height);
            width = 0;
            stair_grp.lobjGet(new object[] { "C", act, "SEGM", segm, "WIDTH" }, ref width);
            current_level = 0;
            stair_grp.lobjGet(new object[] { "C", act, "SEGM", segm, "DIR" }, ref current_level);
            segm_side = "";
            stair_grp.lobjGet(new object[] { "C", act, "SEGM", segm, "SIDE" }, ref segm_side);
            sf_lng_sid = "";
            // The segment's "LEN", "SIDE" entry (set to "A" or "I" by len_a and len_i) names the
            // "LEN" sub-entry that holds the length edited by the len key.
            stair_grp.lobjGet(new object[] { "C", act, "SEGM", segm, "LEN", "SIDE" }, ref sf_lng_sid);
            _pnts1 = new object[] { "C", act, "SEGM", segm, "LEN", sf_lng_sid };
            sf_lng_len = 0;
            stair_grp.lobjGet(_pnts1, ref sf_lng_len);
            // The value the dir key compares against is the course direction from
            // cpl_stair_segment_dir, not the segment's own DIR entry read above.
            current_level = cpl_stair_segment_dir(stair_grp, act);
            nctype = cpl_stair_segment_ctype(stair_grp, act);
            course_popup = "";
            Main.cfgGet(new object[] { "*STAIR*", "COURSE_POPUP" }, ref course_popup);
            if (key == "main_course_prop")
            {
                // The three popup keys toggle one shared COURSE_POPUP entry. Clicking the open
                // popup stores null; clicking another replaces it, so at most one is open.
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, course_popup != "PROP" ? "PROP" : null);
                ath_stair_main_course_defaults();
            }
            else if (key == "dir")
            {
                // The textbox value is read over the current angle and written back into the box.
                npt = current_level;
                dir_tb.getVal(ref npt);
                dir_tb.setVal(npt);
                if (npt != current_level)
                {
                    // P4 accepts up to π/2; a larger entry reverts to the current angle. Each
                    // segment then gets the full angle.
                    if ("P4" == nctype)
                    {
                        if (npt > Math.PI / 2)
                        {
                            npt = current_level;
                            dir_tb.setVal(npt);
                        }

                        foreach (var n in pnts)
                        {
                            stair_grp.lobjSet(new object[] { "C", act, "SEGM", n, "DIR" }, 1 * npt);
                        }
                    }
                    else if ("P2" == nctype)
                    {
                        // P2 accepts angles above π/2 and up to π, and each segment gets half. For
                        // example, entering π gives π/2 per segment, and entering 1.0 reverts.
                        // Other shapes write no DIR but still recalculate below.
                        if (npt <= Math.PI / 2 || npt > Math.PI)
                        {
                            npt = current_level;
                            dir_tb.setVal(npt);
                        }

                        foreach (var n in pnts)
                        {
                            stair_grp.lobjSet(new object[] { "C", act, "SEGM", n, "DIR" }, 0.5 * npt);
                        }
                    }

                    k = 0;
                    d = null;
                    errs = null;
                    while ((d = cpl_stair_calc_course(stair_grp, act)) != null && (errs = d.get("ERROR")) != null && k++ < 100)
                    {
                        cpl_stair_course_error_handle(stair_grp, errs);
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "height_pick")
            {
                // Pick keys store a code in m_ret and close the dialog: 10 height, 11 length, 12
                // width, 13 landing depth, 14 landing distance.
                m_ret = 10;
                Close();
            }
            else if (key == "height")
            {
                npt = height;
                height2_tb.getVal(ref npt);
                height2_tb.setVal(npt);
                // An entry of -1 is ignored, as is an unchanged height. Height is stored per
                // course and is not recalculated here.
                if (npt != -1 && npt != height)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "HEIGHT" }, npt);
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "start_is_s")
            {
                stair_grp.lobjSet(new object[] { "C", act, "START", "STEP" }, "S");
                ath_stair_main_course_defaults();
            }
            else if (key == "start_is_a")
            {
                stair_grp.lobjSet(new object[] { "C", act, "START", "STEP" }, "A");
                ath_stair_main_course_defaults();
            }
            else if (key == "end_is_s")
            {
                stair_grp.lobjSet(new object[] { "C", act, "END", "STEP" }, "S");
                ath_stair_main_course_defaults();
            }
            else if (key == "end_is_a")
            {
                stair_grp.lobjSet(new object[] { "C", act, "END", "STEP" }, "A");
                ath_stair_main_course_defaults();
            }

            // A second chain starts here, so a key already handled above is tested again but
            // matches nothing.
            if (key == "main_course_segm")
            {
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, course_popup != "SEGM" ? "SEGM" : null);
                ath_stair_main_course_defaults();
            }
            else if (key == "segm_lst")
            {
                object jj;
                jj = null;
                // The clicked row indexes the sorted segment list. SEGM is stored and the defaults
                // refresh only when a different segment was picked.
                if (pnts.Length != 0 && m_curRow < pnts.Length)
                {
                    jj = pnts[m_curRow];
                }

                if ((int)jj != segm)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "SEGM" }, jj);
                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "len_pick")
            {
                m_ret = 11;
                Close();
            }
            else if (key == "len")
            {
                pf_lng_len = sf_lng_len;
                len2_tb.getVal(ref pf_lng_len);
                // The new length is stored under the chosen length side. The course is then
                // recalculated with the same bounded error loop as for dir.
                if (pf_lng_len != sf_lng_len)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "LEN", sf_lng_sid }, pf_lng_len);
                    k = 0;
                    d = null;
                    errs = null;
                    while ((d = cpl_stair_calc_course(stair_grp, act)) != null && (errs = d.get("ERROR")) != null && k++ < 100)
                    {
                        cpl_stair_course_error_handle(stair_grp, errs);
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "width_pick")
            {
                m_ret = 12;
                Close();
            }
            else if (key == "width")
            {
                pnf_lng_len = width;
                width2_tb.getVal(ref pnf_lng_len);
                width2_tb.setVal(pnf_lng_len);
                // Width is stored on the selected segment only, then the course is recalculated.
                if (pnf_lng_len != width)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "WIDTH" }, pnf_lng_len);
                    k = 0;
                    d = null;
                    errs = null;
                    while ((d = cpl_stair_calc_course(stair_grp, act)) != null && (errs = d.get("ERROR")) != null && k++ < 100)
                    {
                        cpl_stair_course_error_handle(stair_grp, errs);
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "len_a")
            {
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "LEN", "SIDE" }, "A");
                ath_stair_main_course_defaults();
            }
            else if (key == "len_i")
            {
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "LEN", "SIDE" }, "I");
                ath_stair_main_course_defaults();
            }
            else if (key == "is_hr_left")
            {
                // The handrail flag is stored as 1 or 0 from the checkbox. Rail type is stored as
                // "FREE" or "WALL" per side.
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "RAIL", "LEFT", "IS_HR" }, is_hr_left_chk.Checked ? 1 : 0);
                ath_stair_main_course_defaults();
            }
            else if (key == "is_free_left")
            {
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "RAIL", "LEFT", "TYPE" }, "FREE");
                ath_stair_main_course_defaults();
            }
            else if (key == "is_wall_left")
            {
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "RAIL", "LEFT", "TYPE" }, "WALL");
                ath_stair_main_course_defaults();
            }
            else if (key == "is_hr_right")
            {
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "RAIL", "RIGHT", "IS_HR" }, is_hr_right_chk.Checked ? 1 : 0);
                ath_stair_main_course_defaults();
            }
            else if (key == "is_free_right")
            {
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "RAIL", "RIGHT", "TYPE" }, "FREE");
                ath_stair_main_course_defaults();
            }
            else if (key == "is_wall_right")
            {
                stair_grp.lobjSet(new object[] { "C", act, "SEGM", segm, "RAIL", "RIGHT", "TYPE" }, "WALL");
                ath_stair_main_course_defaults();
            }

            // The third chain covers landing keys.
            if (key == "main_course_landing")
            {
                Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, course_popup != "LANDING" ? "LANDING" : null);
                ath_stair_main_course_defaults();
            }
            else if (key == "is_landing")
            {
                // An unchecked box removes the whole landing and closes the landing popup if it is
                // open. A checked box seeds landing 0 for the current shape and opens the popup.
                // For any other shape, nothing is written and no refresh runs.
                if (!main_course_landing_chk_mp.InternalCheckBox.Checked)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING" }, null);
                    if ("LANDING" == course_popup)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, null);
                    }

                    ath_stair_main_course_defaults();
                }
                else if ("P4" == nctype)
                {
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "SIDE" }, "S");
                    if ("LANDING" != course_popup)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, "LANDING");
                    }

                    ath_stair_main_course_defaults();
                }
                else if ("P2" == nctype)
                {
                    // A P2 landing starts full-width ("FULL" 1) on side "M".
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "FULL" }, 1);
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "SIDE" }, "M");
                    if ("LANDING" != course_popup)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, "LANDING");
                    }

                    ath_stair_main_course_defaults();
                }
                else if ("LIN" == nctype)
                {
                    // A linear landing is three default step A values deep and centred on segment
                    // 0's length A. For example, a length of 3000 and a step of 250 give depth 750
                    // and distance 1500 − 375 = 1125.
                    stair_grp.lobjGet(new object[] { "C", act, "SEGM", 0, "LEN", "A" }, ref sf_lng_len);
                    pf_lng_len = 0;
                    pnf_lng_len = 0;
                    stair_grp.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref pf_lng_len);
                    pnf_lng_len = 3 * pf_lng_len;
                    d_dist = 0.5 * sf_lng_len - 0.5 * pnf_lng_len;
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "SIDE" }, "S");
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "DEPTH" }, pnf_lng_len);
                    stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "DIST" }, d_dist);
                    if ("LANDING" != course_popup)
                    {
                        Main.cfgSet(new object[] { "*STAIR*", "COURSE_POPUP" }, "LANDING");
                    }

                    ath_stair_main_course_defaults();
                }
            }
            else if (key == "landing_lst")
            {
                ath_stair_main_course_defaults();
            }
            else if (key == "is_divide")
            {
                // A checked divide box stores "FULL" 0; an unchecked box stores 1.
                stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "FULL" }, is_divide_chk.Checked ? 0 : 1);
                ath_stair_main_course_defaults();
            }
            else if (key == "depth_inp")
            {
                m_ret = 13;
                Close();
            }
            else if (key == "depth")
            {
                ddd = 0;
                // Depth and distance are read from landing 0 and written back only when the
                // textbox changes them. No course recalculation follows.
                stair_grp.lobjGet(new object[] { "C", act, "LANDING", 0, "DEPTH" }, ref ddd);
                d_depth = ddd;
                depth_tb.getVal(ref d_depth);
                if (d_depth != ddd) { stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "DEPTH" }, d_depth); ath_stair_main_course_defaults(); }
            }
            else if (key == "dist_inp")
            {
                m_ret = 14;
                Close();
            }
            else if (key == "dist")
            {
                ddd = 0;
                stair_grp.lobjGet(new object[] { "C", act, "LANDING", 0, "DIST" }, ref ddd);
                d_dist = ddd;
                dist_tb.getVal(ref d_dist);
                if (d_dist != ddd) { stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "DIST" }, d_dist); ath_stair_main_course_defaults(); }
            }
            else if (key == "landing_side_s")
            {
                // The landing side is stored as "S", "M" or "E" for landing 0.
                stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "SIDE" }, "S");
                ath_stair_main_course_defaults();
            }
            else if (key == "landing_side_m")
            {
                stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "SIDE" }, "M");
                ath_stair_main_course_defaults();
            }
            else if (key == "landing_side_e")
            {
                stair_grp.lobjSet(new object[] { "C", act, "LANDING", 0, "SIDE" }, "E");
                ath_stair_main_course_defaults();
            }

            // Closes the group opened at the top, whatever the key.
            DtaFilePointer.close(ref stair_grp);
        }

    }
}
