/*
 * Helpers for the stair editing dialog that read and write the stair's keyed data tree through a
 * CplDTA handle and the CplMaster configuration store. Paths are object arrays such as {"C", c,
 * "SEGM", s, "SIDE"}. Under C, courses and platforms are keyed by integers, and DEFAULT holds
 * template values. The dialog methods turn a mode or course type into enabled, checked and
 * image-bearing radio buttons, and write the chosen view back to the *STAIR* config. The static
 * analysers for beam width, segment sides and derived course type feed the add methods: a new
 * platform takes its side and CTYPE from the entry before it. New course, platform and landing
 * keys are all chosen by the same rule from the existing keys.
 */
using QuavaNorSharp.Basics;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using CplMaster = Cpl_Net.Main;
using CplDataItem = Cpl_Net.DataItem;
using CplDTA = Cpl_Net.DtaFilePointer;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    ///编辑对话框复数选择单选按钮初始化
    ///</summary>
    public partial class StairDlg:CplForm
    {
        /// <summary>
        /// Enables the eight direction radios, the plain view radio and the CS radio according to
        /// mode. It then checks one of them from the stored *STAIR* view setting, rewriting that
        /// setting when it is missing or not allowed. An unknown mode disables every radio.
        /// </summary>
        private void ath_stair_view_image(string mode)
        {
            // All three flags start off, so any mode not matched below leaves every view disabled.
            bool radio0_enabled = false;
            bool radio_wens_enabled = false;
            bool radio_cs_enabled = false;

            // COURSE, PLATFORM, OUTPUT and ADMIN allow the plain view and all eight directions,
            // but not CS.
            if (CplArray.Contains(new string[] { "COURSE", "PLATFORM", "OUTPUT", "ADMIN" }, mode))
            {
                radio0_enabled = radio_wens_enabled = true;
                radio_cs_enabled = false;
            }
            else if ("STEP" == mode)
            {
                // STEP mode looks at the entry named by ACT in the edited STAIR object. A platform
                // allows only view 0; any other type allows view 0 and CS.
                Cpl_Net.Ename objName = new Cpl_Net.Ename();
                CplDTA obj = new CplDTA();
                if (CplMaster.editObj(ref objName, "STAIR")) { obj = CplDTA.open(Cpl_Net.DtaType.kOABJ, CplDTA.kReadWrite, objName, null); }

                int actC = 0;
                // ACT is read as the integer key under C, so it selects which entry's TYPE decides
                // the radios.
                CplMaster.cfgGet(new object[] { "*STAIR*", "ACT" }, ref actC);

                string ctype = "";
                obj.lobjGet(new object[] { "C", actC, "TYPE" }, ref ctype);

                if (ctype == "PLATFORM") { radio0_enabled = true; radio_wens_enabled = (true == false); }
                else { radio0_enabled = radio_cs_enabled = true; radio_wens_enabled = (true == false); }

                // The handle opened in this branch is closed before the radios are touched.
                CplDTA.close(ref obj);
            }
            else if (CplArray.Contains(new string[] { "BEAM", "RAILING" }, mode))
            {
                radio0_enabled = radio_cs_enabled = true;
                radio_wens_enabled = (true == false);
            }
            else if ("PRESET" == mode)
            {
                string presetMode = "";
                CplMaster.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref presetMode);

                // An unset preset mode counts like DISTORT, SPIRAL and PLATFORM and allows only
                // CS. Any other preset mode allows both view 0 and CS. Directional views stay off
                // in every preset case.
                if (CplArray.Contains(new string[] { "", "DISTORT", "SPIRAL", "PLATFORM" }, presetMode))
                {
                    radio0_enabled = (true == false);
                    radio_cs_enabled = true;
                }
                else
                {
                    radio0_enabled = radio_cs_enabled = true;
                }
                radio_wens_enabled = (true == false);
            }
            else if ("DISTORT" == mode)
            {
                // DISTORT allows only the plain view.
                radio0_enabled = true;
                radio_wens_enabled = radio_cs_enabled = (true == false);
            }
            else
            {
                radio_cs_enabled = radio_wens_enabled = radio0_enabled = (true == false);
            }

            // The eight direction radios share one flag, so they are always enabled or disabled
            // together.
            this.view0_radio.Enabled = radio0_enabled;
            this.view_W_radio.Enabled = radio_wens_enabled;
            this.view_E_radio.Enabled = radio_wens_enabled;
            this.view_S_radio.Enabled = radio_wens_enabled;
            this.view_N_radio.Enabled = radio_wens_enabled;
            this.view_SW_radio.Enabled = radio_wens_enabled;
            this.view_SE_radio.Enabled = radio_wens_enabled;
            this.view_NE_radio.Enabled = radio_wens_enabled;
            this.view_NW_radio.Enabled = radio_wens_enabled;
            this.view_CS_radio.Enabled = radio_cs_enabled;

            // rI indexes rNameS below: 0 to 8 follow the viewS order, and 9 is the CS radio.
            int rI = 0;
            if (!radio_cs_enabled)
            {
                string[] viewS = { "0", "W", "E", "S", "N", "SW", "SE", "NE", "NW" };
                string view = "0";
                // When VIEW can't be read, the || short-circuits and rI stays 0. When it is read
                // but is not in viewS, IndexOf gives -1. Either way VIEW is rewritten to "0" and
                // rI is reset to 0. For example, a stored "SW" gives rI 5, while "X" gives 0.
                if (!CplMaster.cfgGet(new object[] { "*STAIR*", "VIEW" }, ref view) || (rI = Array.IndexOf(viewS, view)) == -1)
                {
                    CplMaster.cfgSet(new object[] { "*STAIR*", "VIEW" }, viewS[rI = 0]);
                }
            }
            else
            {
                string csView = "";
                CplMaster.cfgGet(new object[] { "*STAIR*", "CS_VIEW" }, ref csView);
                // With both view 0 and CS allowed, CS_VIEW must be "0" or "CS", and any other
                // value is written back as "0". rI becomes 9 only for "CS"; otherwise it keeps 0.
                if (radio0_enabled && radio_cs_enabled)
                {
                    if (csView != "0" && csView != "CS")
                    {
                        CplMaster.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, "0");
                    }

                    if (csView == "0") { rI = 0; }
                    else if (csView == "CS") { rI = 9; }
                }
                else if (radio_cs_enabled)
                {
                    // With only CS allowed, the setting is forced to "CS" and the CS radio, index
                    // 9, is chosen.
                    if (csView != "CS")
                    {
                        CplMaster.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, "CS");
                    }
                    rI = 9;
                }
            }

            string[] rNameS = { "view0_radio", "view_W_radio", "view_E_radio", "view_S_radio", "view_N_radio", "view_SW_radio", "view_SE_radio", "view_NE_radio", "view_NW_radio", "view_CS_radio" };

            // IndexOfKey looks the radio up by Name among this form's Controls. The exact
            // type-name test skips a missing control or one of another type, which leaves every
            // radio as it was.
            int rKeyI = this.Controls.IndexOfKey(rNameS[rI]);
            if (rKeyI != -1 && this.Controls[rKeyI].GetType().Name == "RadioButton")
            {
                RadioButton radioB = (RadioButton)this.Controls[rKeyI];                    
                if (radioB != null)
                {
                    // The chosen radio is checked, then unchecked again if it is disabled, so a
                    // disabled view never stays checked.
                    radioB.Checked = true;
                    if (!radioB.Enabled)
                    {
                        radioB.Checked = (true == false);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the right-hand or left-hand platform symbol images on the five platform-type radios
        /// and checks the radio that matches ctype. An empty side uses the right-hand images. INPUT
        /// has its own radio with no image set here, and any other ctype checks nothing.
        /// </summary>
        private void ath_stair_platform_type_image(string ctype, string side)
        {
            RadioButton[] symBS = { this.sym_lin_2_radio, this.sym_p4_2_radio, this.sym_p2_2_radio, this.sym_spindle_2_radio, this.sym_spiral_2_radio };
            Image[] symFS = new Image[] { };

            if (side == "" || side == "R")
            {
                symFS = new Image[] { Properties.Resources.Stair_sym_lin2, Properties.Resources.Stair_sym_p4_r2, Properties.Resources.Stair_sym_p2_r2, Properties.Resources.Stair_sym_spindle_r2, Properties.Resources.Stair_sym_spiral_r2 };
            }
            else if (side == "L")
            {
                symFS = new Image[] { Properties.Resources.Stair_sym_lin2, Properties.Resources.Stair_sym_p4_l2, Properties.Resources.Stair_sym_p2_l2, Properties.Resources.Stair_sym_spindle_l2, Properties.Resources.Stair_sym_spiral_l2 };
            }

            for (int i = 0; i < symBS.Length; i++)
            {
                // symBS and symFS are paired by index, so both arrays must list the types in the
                // order LIN, P4, P2, SPINDLE, SPIRAL.
                symBS[i].BackgroundImage = symFS[i];
            }

            if (ctype == "LIN") { this.sym_lin_2_radio.Checked = (true == true); return; }
            else if (ctype == "P4") { this.sym_p4_2_radio.Checked = (true == true); return; }
            else if (ctype == "P2") { this.sym_p2_2_radio.Checked = (true == true); return; }
            else if (ctype == "SPINDLE") { this.sym_spindle_2_radio.Checked = (true == true); return; }
            else if (ctype == "SPIRAL") { this.sym_spiral_2_radio.Checked = (true == true); return; }
            else if (ctype == "INPUT") { this.sym_input_radio.Checked = (true == true); return; }
        }
        /// <summary>
        /// Course counterpart of the platform method. Side R or L picks the image set, and any
        /// other side, including empty, clears all five background images. Courses have no INPUT
        /// choice.
        /// </summary>
        private void ath_stair_course_type_image(string ctype, string side)
        {
            RadioButton[] symBS = { this.sym_lin_radio, this.sym_p4_radio, this.sym_p2_radio, this.sym_spindle_radio, this.sym_spiral_radio };
            Image[] symFS = new Image[] { };

            if (side == "R")
            {
                symFS = new Image[] { Properties.Resources.Stair_sym_lin, Properties.Resources.Stair_sym_p4_r, Properties.Resources.Stair_sym_p2_r, Properties.Resources.Stair_sym_spindle_r1, Properties.Resources.Stair_sym_spiral_r };
            }
            else if (side == "L")
            {
                symFS = new Image[] { Properties.Resources.Stair_sym_lin, Properties.Resources.Stair_sym_p4_l, Properties.Resources.Stair_sym_p2_l, Properties.Resources.Stair_sym_spindle_l, Properties.Resources.Stair_sym_spiral_l };
            }
            else
            {
                // Five null entries keep the loop below in range while removing the images.
                symFS = new Image[(5)];
            }

            for (int i = 0; i < symBS.Length; i++)
            {
                symBS[i].BackgroundImage = symFS[i];
            }

            // Only one radio is checked, and an unknown ctype leaves the current check unchanged.
            if (ctype == "LIN") { this.sym_lin_radio.Checked = (true == true); return; }
            else if (ctype == "P4") { this.sym_p4_radio.Checked = (true == true); return; }
            else if (ctype == "P2") { this.sym_p2_radio.Checked = (true == true); return; }
            else if (ctype == "SPINDLE") { this.sym_spindle_radio.Checked = (true == true); return; }
            else if (ctype == "SPIRAL") { this.sym_spiral_radio.Checked = (true == true); return; }
        }
        /// <summary>
        /// 计算梁体左右侧或两侧的最大延展宽度（含XAMT）
        /// </summary>
        public static double cpl_stair_string_width(Cpl_Net.DtaFilePointer obj, int c, string side)
        {
            // A null handle gives 0. beamOk records only whether MOUNT was readable, and a failed
            // read gives -1. That differs from the 0 returned for a side without a beam or for an
            // unknown mount.
            if (obj == null) { return 0; }
            string beamMount = "";
            bool beamOk = obj.lobjGet(new object[] { "C", c, "BEAM", "MOUNT" }, ref beamMount);

            string beamSide = "";
            obj.lobjGet(new object[] { "C", c, "BEAM", "SIDE" }, ref beamSide);
            // A beam on BOTH sides matches whatever side is asked for, so the side test below
            // passes.
            beamSide = ("BOTH" == beamSide) ? (side) : (beamSide);

            double width = -1;
            if (!beamOk) { width = -1; }
            else if ("STRING" == beamMount)
            {
                // An empty side asks for the width whichever side the beam is on. The width comes
                // from the DEFAULT beam table for this mount, not from the course itself: WIDTH 50
                // and DIST 10 give 60.
                if (side.Length == 0)
                {
                    double off = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "WIDTH" }, ref off);

                    double xamt = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DIST" }, ref xamt);

                    width = off + xamt;
                }
                else if (side == beamSide)
                {
                    // A named side counts only when it equals the beam side. For example, side L
                    // with beam side R gives 0.
                    double off = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "WIDTH" }, ref off);

                    double xamt = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DIST" }, ref xamt);

                    width = off + xamt;
                }
                else
                {
                    width = 0;
                }
            }
            else if ("LADDER" == beamMount)
            {
                // LADDER follows the same rules as STRING but reads the LADDER defaults instead.
                if (side.Length == 0)
                {
                    double off = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH" }, ref off);

                    double xamt = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DIST" }, ref xamt);

                    width = off + xamt;
                }
                else if (side == beamSide)
                {
                    double off = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH" }, ref off);

                    double xamt = 0;
                    obj.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DIST" }, ref xamt);

                    width = off + xamt;
                }
                else
                {
                    width = 0;
                }
            }
            else
            {
                // Any other mount value, including an empty one, adds no width.
                width = 0;
            }
            return width;
        }
        /// <summary>
        /// 分析分步踏板CTYPE类型（LIN、P4、P2，SPINDLE，SPIRAL，FREE）
        /// </summary>
        public static string cpl_stair_segment_ctype(Cpl_Net.DtaFilePointer obj, int c)
        {
            // Derives the form of entry c. A platform reports its stored CTYPE, a course is
            // classified by its segment count, and any other TYPE, such as SPIRAL, is returned
            // unchanged. A null handle gives "".
            if (obj == null) { return ""; }
            string ctype = "";
            obj.lobjGet(new object[] { "C", c, "TYPE" }, ref ctype);

            object[] segmS = { };
            // Sorting does not change the count, and the count is all this method uses from the
            // list.
            if (obj != null) { obj.dir(new object[] { "C", c, "SEGM" }, ref segmS); if (segmS.Length != 0) { Array.Sort(segmS); } }

            // A non-empty result means every segment lies on one side.
            string sideS = cpl_stair_segment_sides(obj, c);

            string cctype = "";

            if (ctype == "PLATFORM")
            {
                obj.lobjGet(new object[] { "C", c, "CTYPE" }, ref cctype);
            }
            else if (ctype == "COURSE")
            {
                // One segment gives LIN and two give P4. Three give P2 only when all three share a
                // side, as with R,R,R. R,L,R, four segments and zero segments all give FREE.
                if (segmS.Length == 1)
                {
                    cctype = "LIN";
                }
                else if (segmS.Length == 2)
                {
                    cctype = "P4";
                }
                else if (sideS.Length > 0 && segmS.Length == 3)
                {
                    cctype = "P2";
                }
                else
                {
                    cctype = "FREE";
                }
            }
            else { cctype = ctype; }
            return cctype;
        }
        /// <summary>
        /// 分析分步踏板SIDE信息。(R/L or "")
        /// </summary>
        public static string cpl_stair_segment_sides(Cpl_Net.DtaFilePointer obj, int c)
        {
            // Returns the side value shared by all segments of entry c, or "" when they differ or
            // none is stored. A platform returns its own SIDE entry instead.
            if (obj == null) { return ""; }
            string ctype = "";
            obj.lobjGet(new object[] { "C", c, "TYPE" }, ref ctype);

            // cS holds every C key, sorted so that cS[0] is the first entry and the last element
            // is the final one. The keys are cast to int below, so they must be boxed integers.
            object[] cS = { }; CplDataItem ca = obj.get("C"); if (ca != null) { ca.getKeyList(ref cS); }
            Array.Sort(cS);

            object[] segmS = { };
            if (obj != null) { obj.dir(new object[] { "C", c, "SEGM" }, ref segmS); if (segmS.Length != 0) { Array.Sort(segmS); } }

            string sides = "";

            if ("PLATFORM" == ctype)
            {
                obj.lobjGet(new object[] { "C", c, "SIDE" }, ref sides);
            }
            else
            {
                double incStart = 0;
                // Only the success of these two reads is tested below.
                bool incStartOk = obj.lobjGet(new object[] { "DEFAULT", "INCISION", "START" }, ref incStart);
                double incEnd = 0;
                bool incEndOK = obj.lobjGet(new object[] { "DEFAULT", "INCISION", "END" }, ref incEnd);

                #region 休息平台位于左右侧
                // A single-segment course that is the first entry with INCISION START set, or the
                // last entry with INCISION END set, first takes the side of segment 0.
                if ((segmS != null && segmS.Length == 1) && (cS != null && cS.Length != 0) && (c == (int)cS[0]) && (incStartOk))
                {
                    obj.lobjGet(new object[] { "C", c, "SEGM", 0, "SIDE" }, ref sides); //获取左右侧信息
                }
                else if ((segmS != null && segmS.Length == 1) && (cS != null && cS.Length != 0) && (c == (int)cS[cS.Length - 1]) && (incEndOK))
                {
                    obj.lobjGet(new object[] { "C", c, "SEGM", 0, "SIDE" }, ref sides); //获取左右侧信息
                }
                #endregion

                #region 分析SEGM子表sides
                // The first non-empty side sets the result, and a later differing side ends the
                // search with "". An empty side is taken as-is while the result is still empty. So
                // R,R gives R, R,L gives "", and R followed by an empty side also gives "".
                for (int s = 0; s < segmS.Length; s++)
                {
                    string side = "";
                    obj.lobjGet(new object[] { "C", c, "SEGM", segmS[s], "SIDE" }, ref side); //获取左右侧信息
                    if (sides == "")
                    {
                        sides = side;
                    }
                    else if (sides != side)
                    {
                        return ""; //如果存在左右侧分布,退出并返回空值
                    }
                }
                #endregion
            }
            return sides;
        }
        /// <summary>
        /// 计算/设置主表header高度信息
        /// </summary>
        public CplDataItem ath_stair_main_clst_height(Cpl_Net.DtaFilePointer obj)
        {
            // Maps each C key, in sorted order, to the cumulative height reached at that entry.
            // Only COURSE, SPIRAL and SPINDLE add their HEIGHT, but every key is written, so a
            // platform repeats the running total. For example, C1 course 1000, C2 platform and C3
            // course 800 give 1000, 1000 and 1800.
            double cum = 0;
            CplDataItem hItem = new CplDataItem();
            // A null handle or a missing C table gives an empty map.
            if (obj == null) { return hItem; }
            CplDataItem cA = obj.get("C");
            if (cA != null)
            {
                object[] cS = { }; cA.getKeyList(ref cS); Array.Sort(cS);
                foreach (var c in cS)
                {
                    string ctype = "";
                    obj.lobjGet(new object[] { "C", c, "TYPE" }, ref ctype);
                    if (ctype == "COURSE" || ctype == "SPIRAL" || ctype == "SPINDLE")
                    {
                        double h = 0;
                        if (obj.lobjGet(new object[] { "C", c, "HEIGHT" }, ref h)) { cum += h; }
                    }
                    hItem.set(c, cum);
                }
            }
            return hItem;
        }
        /// <summary>
        /// 计算分散段踏板输入的角备注
        /// </summary>
        public double cpl_stair_segment_dir(Cpl_Net.DtaFilePointer obj, int c)
        {
            // Sums the DIR of every segment except the first in key-list order. The list is not
            // sorted here, so which segment is skipped follows the order getKeyList returns.
            // Segments with an unreadable DIR add nothing; DIRs 0.5, 1.0 and 0.25 give 1.25.
            if (obj == null) { return 0; }
            double dirAdd = 0;
            object[] segmS = { }; CplDataItem segmI = obj.get(new object[] { "C", c, "SEGM" });
            if (segmI != null) { segmI.getKeyList(ref segmS); }
            for (int s = 1; s < segmS.Length; s++) { double d = 0; if (obj.lobjGet(new object[] { "C", c, "SEGM", segmS[s], "DIR" }, ref d)) { dirAdd += (d); } }
            return dirAdd;
        }
        /// <summary>
        /// 踏板错误更改至跑道错误
        /// </summary>
        public void cpl_stair_course_error_handle(Cpl_Net.DtaFilePointer obj, CplDataItem err)
        {
            // Copies every length that err holds under C, c, SEGM, s, LEN into obj at the same
            // path, and leaves all other entries of obj as they are. Empty keys are dropped at
            // each level, and a null err leaves obj unchanged.
            if (obj == null) { return; }
            CplDataItem cI = null;
            if (err != null) { cI = err.get("C"); }
            object[] cS = { }; if (cI != null) { cI.getKeyList(ref cS); } cS = CplArray.Remove(cS, "");
            foreach (var c in cS)
            {
                cI = null;
                if (err != null) { cI = err.get(new object[] { "C", c, "SEGM" }); }
                object[] sS = { }; if (cI != null) { cI.getKeyList(ref sS); } sS = CplArray.Remove(sS, "");
                foreach (var s in sS)
                {
                    cI = null;
                    if (err != null) { cI = err.get(new object[] { "C", c, "SEGM", s, "LEN" }); }
                    object[] lenS = { }; if (cI != null) { cI.getKeyList(ref lenS); } lenS = CplArray.Remove(lenS, "");

                    foreach (var l in lenS)
                    {
                        double len = 0;
                        // Only values readable as double are written; any others are skipped.
                        if (err.get(new object[] { "C", c, "SEGM", s, "LEN", l }, ref len))
                        {
                            obj.lobjSet(new object[] { "C", c, "SEGM", s, "LEN", l }, (len));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 根据DEFAULT信息添加新的跑道CCTYPE为LIN.
        /// </summary>
        public int ath_stair_course_course_add(Cpl_Net.DtaFilePointer obj)
        {
            // Adds a straight LIN course filled from the DEFAULT tables and returns its new key,
            // or 0 for a null handle.
            if (obj == null) { return 0; }
            int c = 0;
            object[] cS = { };
            // The new key is 1 when C is empty, or one more than the only key. With two or more
            // keys, it is one more than the larger of the last two keys in listing order, so keys
            // 1, 2, 3 give 4.
            obj.dir("C", ref cS);
            if (cS.Length == 0) { c = 1; }
            else if (cS.Length == 1) { c = (int)cS[0] + 1; }
            else if (cS.Length > 1) { for (var i = 0; i < cS.Length - 1; i++) { c = (Math.Max((int)cS[i], (int)cS[i + 1])); } c++; }

            obj.lobjSet(new object[] { "C", c, "TYPE" }, "COURSE");

            double len = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "COURSE", "LEN" }, ref len))
            {
                obj.lobjSet(new object[] { "C", c, "SEGM", 0, "LEN", "I" }, (len));
            }
            if (obj.lobjGet(new object[] { "DEFAULT", "COURSE", "LEN" }, ref len))
            {
                obj.lobjSet(new object[] { "C", c, "SEGM", 0, "LEN", "A" }, (len));
            }
            obj.lobjSet(new object[] { "C", c, "SEGM", 0, "LEN", "SIDE" }, "A");

            string side = "";
            // The segment side is taken from the SPIRAL defaults.
            if (obj.lobjGet(new object[] { "DEFAULT", "SPIRAL", "SIDE" }, ref side))
            {
                obj.lobjSet(new object[] { "C", c, "SEGM", 0, "SIDE" }, side);
            }

            double width = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "COURSE", "WIDTH" }, ref width))
            {
                obj.lobjSet(new object[] { "C", c, "SEGM", 0, "WIDTH" }, (width));
            }

            // Segment 0 starts with DIR π/2.
            obj.lobjSet(new object[] { "C", c, "SEGM", 0, "DIR" }, Math.PI / 2);

            CplDataItem rail = null;
            // The railing is taken from segment 0 of the entry two keys below the new one, so new
            // course 5 copies the rail of entry 3.
            rail = obj.get(new object[] { "C", c - 2, "SEGM", 0, "RAIL" });
            obj.set(new object[] { "C", c, "SEGM", 0, "RAIL" }, rail);

            double listW = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "COURSE", "HEIGHT" }, ref listW))
            {
                obj.lobjSet(new object[] { "C", c, "HEIGHT" }, (listW));
            }

            double rc = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "SPIRAL", "RC" }, ref rc))
            {
                obj.lobjSet(new object[] { "C", c, "RC" }, (rc));
            }

            double segS = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "STEP", "S" }, ref segS))
            {
                obj.lobjSet(new object[] { "C", c, "S" }, (segS));
            }

            obj.lobjSet(new object[] { "C", c, "CTYPE" }, "LIN");

            double spiAng = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "SPIRAL", "ANG" }, ref spiAng))
            {
                obj.lobjSet(new object[] { "C", c, "ANG" }, (spiAng));
            }

            // Both ends start with step type S and an angle of 0.
            obj.lobjSet(new object[] { "C", c, "START", "STEP" }, "S");
            obj.lobjSet(new object[] { "C", c, "END", "STEP" }, "S");
            obj.lobjSet(new object[] { "C", c, "START", "ANGLE" }, (0.0));
            obj.lobjSet(new object[] { "C", c, "END", "ANGLE" }, (0.0));

            CplDataItem beam = null;
            // The DEFAULT beam item gets SIDE BOTH before it is stored on the new course. As a
            // result, cpl_stair_string_width reports a beam width for either side of this course.
            beam = obj.get(new object[] { "DEFAULT", "BEAM" }); beam.set("SIDE", "BOTH");
            obj.set(new object[] { "C", c, "BEAM" }, beam);
            return c;
        }
        /// <summary>
        /// 根据DEFAULT信息为项目添加新的平台PCTYPE为LIN.
        /// </summary>
        public int ath_stair_course_platform_add(Cpl_Net.DtaFilePointer obj)
        {
            // Adds a platform after the last entry and shapes it from the entry just before it.
            // Its side and CTYPE come from cpl_stair_segment_sides and cpl_stair_segment_ctype for
            // key c-1, and its width comes from that entry's segments. Returns the new key, or 0
            // for a null handle.
            if (obj == null) { return 0; }
            int c = 0;
            object[] cS = { };
            obj.dir("C", ref cS);
            if (cS.Length == 0) { c = 1; }
            else if (cS.Length == 1) { c = (int)cS[0] + 1; }
            else if (cS.Length > 1) { for (var i = 0; i < cS.Length - 1; i++) { c = (Math.Max((int)cS[i], (int)cS[i + 1])); } c++; }

            // s is the segment key of the previous entry whose WIDTH is read. It is null with no
            // segments, the only key with one, and otherwise the larger of the last two keys in
            // listing order.
            int? s = null;
            object[] sS = { };
            obj.dir(new object[] { "C", c - 1, "SEGM" }, ref sS);
            if (sS.Length == 0) { s = null; }
            else if (sS.Length == 1) { s = (int)sS[0]; }
            else if (sS.Length > 1) { for (var i = 0; i < sS.Length - 1; i++) { s = (Math.Max((int)sS[i], (int)sS[i + 1])); } }

            string side = "R";
            side = cpl_stair_segment_sides(obj, c - 1);

            string pcType = cpl_stair_segment_ctype(obj, c - 1);

            #region 以前为COURSE
            //以前为COURSE
            double width = 0;
            // Spiral and spindle entries keep their width on segment 0.
            if (pcType == "SPIRAL" || pcType == "SPINDLE")
            {
                obj.lobjGet(new object[] { "C", c - 1, "SEGM", 0, "WIDTH" }, ref width);
            }
            else
            {
                obj.lobjGet(new object[] { "C", c - 1, "SEGM", s, "WIDTH" }, ref width);
            }
            #endregion

            string consS = "";
            obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref consS);

            // The new entry is set to null first, then filled field by field.
            obj.lobjSet(new object[] { "C", c }, null);
            obj.lobjSet(new object[] { "C", c, "TYPE" }, "PLATFORM");
            obj.lobjSet(new object[] { "C", c, "CTYPE" }, pcType);
            obj.lobjSet(new object[] { "C", c, "WIDTH" }, (width));
            // Width and depth both start as the previous width, so a course 1200 wide gives a
            // platform 1200 by 1200.
            obj.lobjSet(new object[] { "C", c, "DEPTH" }, (width));
            // DIR follows the form: LIN gets 0, P2 gets 180, and P4, SPINDLE, SPIRAL and any other
            // form, such as FREE, get 90. Every value except 0 passes through gRad.
            if (pcType == "LIN")
            {
                obj.lobjSet(new object[] { "C", c, "DIR" }, (0.0));
            }
            else if (pcType == "P4" || pcType == "SPINDLE" || pcType == "SPIRAL")
            {
                obj.lobjSet(new object[] { "C", c, "DIR" }, CplMaster.gRad(90));
            }
            else if (pcType == "P2")
            {
                obj.lobjSet(new object[] { "C", c, "DIR" }, CplMaster.gRad(180));
            }
            else
            {
                obj.lobjSet(new object[] { "C", c, "DIR" }, CplMaster.gRad(90));
            }
            obj.lobjSet(new object[] { "C", c, "SIDE" }, side);
            obj.lobjSet(new object[] { "C", c, "DEPART", "DX" }, (0.0));
            obj.lobjSet(new object[] { "C", c, "DEPART", "CONS" }, consS);
            obj.lobjSet(new object[] { "C", c, "ARRIVE", "DX" }, (0.0));
            obj.lobjSet(new object[] { "C", c, "ARRIVE", "CONS" }, consS);
            obj.lobjSet(new object[] { "C", c, "IS_STAIRWELL" }, (0));
            // Each of these numeric platform defaults is copied only when it is present.
            string[] propS = { "THICK", "FLOOR", "CEIL", "WALL", "STAIRWELL" };
            foreach (var p in propS)
            {
                double prop = 0;
                if (obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", p }, ref prop))
                {
                    obj.lobjSet(new object[] { "C", c, p }, (prop));
                }
            }

            // CONS is stored on the platform only when the default exists, whereas DEPART and
            // ARRIVE above fall back to an empty string.
            string cons = "";
            if (obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref cons))
            {
                obj.lobjSet(new object[] { "C", c, "CONS" }, (cons));
            }

            int lastS = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "IS_ARCH" }, ref lastS))
            {
                obj.lobjSet(new object[] { "C", c, "IS_ARCH" }, (lastS));
            }


            double spindleStep = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "SPINDLE", "STEP" }, ref spindleStep))
            {
                obj.lobjSet(new object[] { "C", c, "SPINDLE", "STEP" }, (spindleStep));
            }

            double spindleKern = 0;
            if (obj.lobjGet(new object[] { "DEFAULT", "SPINDLE", "KERN" }, ref spindleKern))
            {
                obj.lobjSet(new object[] { "C", c, "SPINDLE", "KERN" }, (spindleKern));
            }
            return c;
        }
        /// <summary>
        /// 得到梁体洗出方式的sLabel
        /// </summary>
        private CplDataItem ath_stair_beam_join_styles(string mount, string lead, string side, string pcons)
        {
            // For each style in *ATH_STAIR_STYLES* that defines an entry for this mount, lead,
            // side and pcons, returns that style's label keyed by its style key. A null or empty
            // lead is looked up as "0".
            lead = (lead != null && lead.Length > 0) ? (lead) : ("0");

            object[] styleS = { };
            CplDataItem style = CplMaster.cfgGet("*ATH_STAIR_STYLES*");
            if (style != null) { style.getKeyList(ref styleS); }
            if (styleS.Length != 0) { Array.Sort(styleS); } //*ATH_STAIR_STYLES*

            // With no styles configured the result is null. When styles exist but none match, the
            // result is an empty item.
            CplDataItem sRet = (styleS.Length != 0) ? (new CplDataItem()) : (null);
            foreach (var s in styleS)
            {
                object[] cS = { };
                style = CplMaster.cfgGet(new object[] { "*ATH_STAIR_STYLES*", s, mount, lead, side, pcons });
                if (style != null) { style.getKeyList(ref cS); } //*ATH_STAIR_STYLES*
                // A style counts only when its subtree for this combination has keys. Its LABEL is
                // then stored even if reading it fails, as an empty string.
                if (cS.Length != 0)
                {
                    string label = "";
                    CplMaster.cfgGet(new object[] { "*ATH_STAIR_STYLES*", s, mount, lead, side, pcons, "LABEL" }, ref label);
                    sRet.set(s, label);
                }
            }
            return sRet;
        }
        /// <summary>
        /// 每个踏板增加座舱需要的属性L.
        /// </summary>
        private CplDataItem cpl_stair_spindle_landing_init(Cpl_Net.DtaFilePointer obj, int c)
        {
            // Adds the next landing of spindle entry c. The landing is two times the STEP A
            // default wide, measured at SPINDLE RADIUS minus the COURSE WALK_D default, and
            // centred within the entry's ANG.
            if (obj == null) { return new CplDataItem(); }
            CplDataItem sItem = obj.get(new object[] { "C", c, "LANDING" });

            // Landing keys follow the same rule as new course keys: 1 when there are none,
            // otherwise one more than the larger of the last two keys.
            int s = 0;
            object[] sS = { };
            obj.dir(new object[] { "C", c, "LANDING" }, ref sS);
            if (sS.Length == 0) { s = 1; }
            else if (sS.Length == 1) { s = (int)sS[0] + 1; }
            else if (sS.Length > 1) { for (var i = 0; i < sS.Length - 1; i++) { s = (Math.Max((int)sS[i], (int)sS[i + 1])); } s++; }


            double ang = 0;
            obj.lobjGet(new object[] { "C", c, "ANG" }, ref ang);
            double rad = 0;
            obj.lobjGet(new object[] { "C", c, "SPINDLE", "RADIUS" }, ref rad);
            double d = 0;
            obj.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_D" }, ref d);
            double a = 0;
            obj.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref a);


            double h = rad - d;
            double w = 2.0 * a;
            // This expression equals 2·asin(a/h), the angle a chord of length w subtends at radius
            // h; h 1.0 and a 0.5 give 60 degrees. If h is smaller than a in size, the root is
            // taken of a negative number and gives NaN.
            double ang2 = 2.0 * Math.Atan(w / 2 / Math.Sqrt(h * h - w * w * 0.25));
            // The int cast truncates the gDeg value toward zero before gRad converts it back, so
            // 61.9 becomes 61.
            ang2 = CplMaster.gRad((int)CplMaster.gDeg(ang2));

            // Half of the remaining angle lies before the landing, which centres it. For example,
            // ANG 90 with a 60-degree landing puts ANGLE at 15.
            double dir = 0.5 * ang - 0.5 * ang2;

            // When no LANDING table exists yet, a new item is created. The caller receives the
            // item with ANGLE and DIR written under the new key.
            if (sItem == null) { sItem = new CplDataItem(); } //创建取消的平台子表。
            sItem.set(new object[] { s, "ANGLE" }, dir);
            sItem.set(new object[] { s, "DIR" }, ang2);

            return sItem;
        }
        /// <summary>
        /// 为每个旋转踏板增加座舱需要的属性L.
        /// </summary>
        private CplDataItem cpl_stair_spiral_landing_init(Cpl_Net.DtaFilePointer obj, int c)
        {
            // Same as the spindle version, except the chord is measured at the course radius RC
            // plus WALK_D.
            if (obj == null) { return new CplDataItem(); }
            CplDataItem sItem = obj.get(new object[] { "C", c, "LANDING" });

            int s = 0;
            object[] sS = { };
            obj.dir(new object[] { "C", c, "LANDING" }, ref sS);
            if (sS.Length == 0) { s = 1; }
            else if (sS.Length == 1) { s = (int)sS[0] + 1; }
            else if (sS.Length > 1) { for (var i = 0; i < sS.Length - 1; i++) { s = (Math.Max((int)sS[i], (int)sS[i + 1])); } s++; }


            double ang = 0;
            obj.lobjGet(new object[] { "C", c, "ANG" }, ref ang);
            double rad = 0;
            obj.lobjGet(new object[] { "C", c, "RC" }, ref rad);
            double d = 0;
            obj.lobjGet(new object[] { "DEFAULT", "COURSE", "WALK_D" }, ref d);
            double a = 0;
            obj.lobjGet(new object[] { "DEFAULT", "STEP", "A" }, ref a);


            // A larger h gives a smaller angle for the same chord. For example, h 2.0 and a 0.5
            // give about 28.96, which is truncated to 28 degrees.
            double h = rad + d;
            double w = 2.0 * a;
            double ang2 = 2.0 * Math.Atan(w / 2 / Math.Sqrt(h * h - w * w * 0.25));
            ang2 = CplMaster.gRad((int)CplMaster.gDeg(ang2));

            double dir = 0.5 * ang - 0.5 * ang2;

            if (sItem == null) { sItem = new CplDataItem(); } //创建取消的平台子表。
            sItem.set(new object[] { s, "ANGLE" }, dir);
            sItem.set(new object[] { s, "DIR" }, ang2);

            return sItem;
        }
    }
}
