/*
 * Loads the active stair segment of the object being edited and fills the dialog's beam page from
 * it, and answers the output-page actions. ath_stair_beam_defaults opens the STAIR data for the
 * edited object and reads the active segment index ACT and the beam mode from the "*STAIR*"
 * config. It can write some corrected beam values back to the data file, then sets the mount check
 * boxes, the STRING, GIRDER or LADDER controls, the depart/arrive style lists, the segment
 * navigation buttons and the heading label. ath_stair_output_action switches the output mode,
 * stores output flags, changes the active segment, or sets m_ret and closes the dialog. While the
 * first method runs, m_defaults_is_running is true, and the second method returns at once during
 * that time; each method closes the file it opened before returning.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using System;
using System.Windows;
using System.Windows.Forms;


namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Reads the segment at index ACT under key "C", plus the "DEFAULT" beam values, and
        /// mirrors them into the beam controls, repairing a few stored values along the way; it
        /// ends by recalculating the stair, redrawing the image and closing the data file.
        /// </summary>
        private void ath_stair_beam_defaults()
        {
            // Set first and cleared last, so that ath_stair_output_action ignores any call made
            // while the controls below are being changed.
            m_defaults_is_running = true;

            Ename ent = new Ename();

            DtaFilePointer dta = new DtaFilePointer();

            // The data file is opened only when an object to edit is found; otherwise dta stays
            // the empty pointer created above, and every read below runs against it.
            if (Main.editObj(ref ent, "STAIR"))
            {
                dta = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite, ent);
            }


            // cfg can be null, so ACT and CS_VIEW keep their defaults (0 and "CS") when no
            // "*STAIR*" entry exists.
            DataItem cfg = Main.cfgGet("*STAIR*");


            // Segment ids are sorted ascending, so cs_ids[0] is the first segment and the last
            // element is the last one; the navigation buttons near the end depend on this order.
            object[] cs_ids = new object[0];

            if (dta.dir("C", ref cs_ids))
            {
                Array.Sort(cs_ids);
            }


            // act indexes the segment under "C"; act - 1 and act + 1 below address its neighbours.
            int act = 0;



            if (cfg != null)
            {
                cfg.get("ACT", ref act);
            }



            // The defaults stay in place when the data has no entry: "COURSE" for the segment type
            // and "N" (no beam) for the mount.
            string type = "COURSE";

            dta.lobjGet(new object[] { "C", act, "TYPE" }, ref type);


            string mount = "N";

            dta.lobjGet(new object[] { "C", act, "BEAM", "MOUNT" }, ref mount);


            string cs_view = "CS";

            if (cfg != null)
            {
                cfg.get("CS_VIEW", ref cs_view);
            }

            // BEAM_MODE picks which beam page is filled (STRING, GIRDER or LADDER); any other
            // value fills none of them.
            string beam_mode = "";

            Main.cfgGet(new object[] { "*STAIR*", "BEAM_MODE" }, ref beam_mode);


            // Becomes false only for a platform that is not a landing, and then the three mount
            // check boxes are disabled.
            bool is_beam = true;

            if ("PLATFORM" == type)
            {
                string cons = "";

                dta.lobjGet(new object[] { "C", act, "CONS" }, ref cons);

                // A landing platform takes over the previous segment's mount, and for a string
                // mount also its top and bottom values, so that it follows the segment before it.
                if ("LANDING" == cons)
                {
                    string tmount = "";

                    // The previous segment's mount is copied only when it is found; otherwise the
                    // landing keeps whatever mount it already had.
                    if (dta.lobjGet(new object[] { "C", act - 1, "BEAM", "MOUNT" }, ref tmount))
                    {
                        dta.lobjSet(new object[] { "C", act, "BEAM", "MOUNT" }, tmount);
                    }


                    // mount is read again because the copy above may have changed it, and every
                    // later branch depends on this value.
                    dta.lobjGet(new object[] { "C", act, "BEAM", "MOUNT" }, ref mount);


                    if ("STRING" == mount)
                    {
                        string[] bot_and_top = new string[]
                        {
                            "TOP",
                            "BOT"
                        };

                        for (int i = 0; i < bot_and_top.Length; i++)
                        {
                            string bt = bot_and_top[i];

                            double d_cs = 0;

                            // A value is copied only when the landing has none of its own and the
                            // previous segment has one, so values already stored on the landing
                            // are never overwritten.
                            if (!dta.lobjGet(new object[] { "C", act, "BEAM", "STRING", bt }, ref d_cs) &&
                                dta.lobjGet(new object[] { "C", act - 1, "BEAM", "STRING", bt }, ref d_cs))
                            {
                                dta.lobjSet(new object[] { "C", act, "BEAM", "STRING", bt }, d_cs);
                            }
                        }
                    }
                }
                else
                {
                    // Forcing mount to "N" clears all three check boxes below and keeps the
                    // STRING, GIRDER and LADDER pages in their "no mount" state.
                    is_beam = false;

                    mount = "N";
                }
            }

            // Exactly one of the three mount boxes is checked to match the stored mount, and all
            // three are cleared for "N" or any other value.
            if ("GIRDER" == mount)
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = true;

                beam_cheek_chk_mp.InternalCheckBox.Checked = false;

                beam_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if ("STRING" == mount)
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = false;

                beam_cheek_chk_mp.InternalCheckBox.Checked = true;

                beam_ladder_chk_mp.InternalCheckBox.Checked = false;
            }
            else if ("LADDER" == mount)
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = false;

                beam_cheek_chk_mp.InternalCheckBox.Checked = false;

                beam_ladder_chk_mp.InternalCheckBox.Checked = true;
            }
            else  // 'N'
            {
                beam_girder_chk_mp.InternalCheckBox.Checked = false;

                beam_cheek_chk_mp.InternalCheckBox.Checked = false;

                beam_ladder_chk_mp.InternalCheckBox.Checked = false;
            }

            beam_girder_chk_mp.InternalCheckBox.Enabled = is_beam;

            beam_cheek_chk_mp.InternalCheckBox.Enabled = is_beam;

            beam_ladder_chk_mp.InternalCheckBox.Enabled = is_beam;


            // The value that was read is written back, so after this call the config always holds
            // CS_VIEW, with "CS" when it was missing.
            Main.cfgSet(new object[] { "*STAIR*", "CS_VIEW" }, cs_view);


            // STRING page: the default width, distance, height and bottom flag come from
            // "DEFAULT", while the top, bottom and side values come from the active segment.
            if ("STRING" == beam_mode)
            {
                double c_width = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "WIDTH" }, ref c_width);


                double c_dist = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "DIST" }, ref c_dist);


                bool is_bot_dim = false;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "IS_BOT" }, ref is_bot_dim);


                double d_height = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "STRING", "HEIGHT" }, ref d_height);



                double d_bot_cs = 0;

                dta.lobjGet(new object[] { "C", act, "BEAM", "STRING", "BOT" }, ref d_bot_cs);


                double d_top_cs = 0;

                dta.lobjGet(new object[] { "C", act, "BEAM", "STRING", "TOP" }, ref d_top_cs);


                string side = "";

                dta.lobjGet(new object[] { "C", act, "BEAM", "SIDE" }, ref side);


                // Everything is enabled first; each branch below then disables what does not apply
                // to its case.
                c_bot_tb.Enabled = c_top_tb.Enabled = left_chk.Enabled =right_chk.Enabled = counter_chk.Enabled = true;


                // On a string-mounted platform the left and right boxes are not read from SIDE;
                // they are worked out from the string widths of the two neighbouring segments.
                if ("STRING" == mount && "PLATFORM" == type)
                {
                    c_top_tb.Enabled = c_bot_tb.Enabled = true;


                    string cons = "";

                    dta.lobjGet(new object[] { "C", act, "CONS" }, ref cons);


                    // pseg_type is the segment type from cpl_stair_segment_ctype; only "P2" allows
                    // the counter box and the side correction below.
                    string pseg_type = cpl_stair_segment_ctype(dta, act);


                    double d_leftS = cpl_stair_string_width(dta, act - 1, "RIGHT");


                    double d_rightS = cpl_stair_string_width(dta, act + 1, "RIGHT");


                    double d_leftD = cpl_stair_string_width(dta, act - 1, "LEFT");


                    double d_rightD = cpl_stair_string_width(dta, act + 1, "LEFT");


                    // The left box is set when either neighbour has a non-zero LEFT width, and the
                    // right box when either has a non-zero RIGHT width. For example, a previous
                    // segment with LEFT width 40 and a next segment with 0 gives is_leftL true.
                    bool is_leftL = 0 != d_leftD || 0 != d_rightD;

                    bool is_rightL = 0 != d_leftS || 0 != d_rightS;



                    int ctr = 1;


                    // The counter counts as on unless a COUNTER entry exists and equals 0, so a
                    // missing entry means on.
                    bool is_counter = !(dta.lobjGet(new object[] { "C", act, "BEAM", "COUNTER" }, ref ctr) && ctr == 0);



                    string pseg_side = "";


                    dta.lobjGet(new object[] { "C", act, "SIDE" }, ref pseg_side);


                    // For a "P2" segment with side "R", a stored beam side that is neither LEFT
                    // nor BOTH is rewritten to LEFT, and the right box stays set only when the
                    // side read was BOTH and the next segment has a LEFT width. Side "L" mirrors
                    // this with RIGHT and the previous segment.
                    if ("P2" == pseg_type)
                    {
                        if ("R" == pseg_side)
                        {
                            string pr_side = "";

                            dta.lobjGet(new object[] { "C", act, "BEAM", "SIDE" }, ref pr_side);

                            if (pr_side != "LEFT" && pr_side != "BOTH")
                            {
                                dta.lobjSet(new object[] { "C", act, "BEAM", "SIDE" }, "LEFT");
                            }


                            // pr_side is the value read before the rewrite above, so an empty side
                            // becomes LEFT in the data but still yields is_rightL false here.
                            is_rightL = (0 != d_rightD && "BOTH" == pr_side);
                        }
                        else if ("L" == pseg_side)
                        {
                            string pl_side = "";

                            dta.lobjGet(new object[] { "C", act, "BEAM", "SIDE" }, ref pl_side);


                            if (pl_side != "RIGHT" && pl_side != "BOTH")
                            {
                                dta.lobjSet(new object[] { "C", act, "BEAM", "SIDE" }, "RIGHT");
                            }


                            is_leftL = (0 != d_leftD && "BOTH" == pl_side);
                        }
                    }


                    // Outside "P2" the counter box is both disabled and cleared, whatever COUNTER
                    // holds.
                    counter_chk.Enabled = ("P2" == pseg_type);

                    counter_chk.Checked = (("P2" == pseg_type) && is_counter);


                    // Both side boxes only show the derived state on platforms; they are disabled
                    // so the user cannot change them there.
                    left_chk.Checked = is_leftL;

                    left_chk.Enabled = false;


                    right_chk.Checked = is_rightL;

                    right_chk.Enabled = false;




                    string label_t = "";


                    // Stored lengths are multiplied by m_scale before formatting. For example, a
                    // width of 2 with m_scale 10 is shown as 20.
                    Methods.LabelFormatVal(ref label_t, c_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                    c_width_lbl.Text = label_t;


                    label_t = "";


                    Methods.LabelFormatVal(ref label_t, c_dist * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                    c_dist_lbl.Text = label_t;


                    c_bot_tb.setVal(d_bot_cs);

                    c_top_tb.setVal(d_top_cs);
                }
                else if ("STRING" == mount)
                {
                    left_chk.Enabled =right_chk.Enabled = true;

                    // On a non-platform string mount the side boxes come straight from SIDE:
                    // "BOTH" checks both boxes, while an empty or unknown value checks neither.
                    if ("BOTH" == side)
                    {
                        left_chk.Checked = true;
                        right_chk.Checked = true;
                    }
                    else if ("RIGHT" == side)
                    {
                        left_chk.Checked = false;
                        right_chk.Checked = true;
                    }
                    else if ("LEFT" == side)
                    {
                        left_chk.Checked = true;
                        right_chk.Checked = false;
                    }
                    else
                    {
                        left_chk.Checked = false;
                        right_chk.Checked = false;
                    }



                    c_bot_tb.Enabled = c_top_tb.Enabled = true;



                    string label_t = "";


                    Methods.LabelFormatVal(ref label_t, c_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                    c_width_lbl.Text = label_t;


                    label_t = "";


                    Methods.LabelFormatVal(ref label_t, c_dist * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                    c_dist_lbl.Text = label_t;



                    c_top_tb.setVal(d_top_cs);


                    // The bottom field does double duty: when IS_BOT is set it shows the segment's
                    // bottom value, and otherwise it shows the default height. The label text and
                    // the Enabled state below follow the same flag.
                    c_bot_tb.setVal(is_bot_dim ? d_bot_cs : d_height);


                    bot_txt_lbl.Text = (is_bot_dim ? Main.msgGet("ATH_STAIR_212", "Unterer Besteck") : Main.msgGet("ATH_STAIR_207", "Höhe"));


                    c_bot_tb.Enabled = is_bot_dim;


                    // A non-platform string mount never uses the counter, so the box is cleared
                    // and locked.
                    counter_chk.Checked = false;

                    counter_chk.Enabled = false;
                }
                else  // 'N'
                {
                    // With no string mount the page is emptied and every input is disabled.
                    c_width_lbl.Text = c_bot_tb.Text = c_top_tb.Text = c_dist_lbl.Text = "";


                    left_chk.Checked = right_chk.Checked = counter_chk.Checked = false;


                    c_bot_tb.Enabled = c_top_tb.Enabled = left_chk.Enabled = right_chk.Enabled = counter_chk.Enabled = false;
                }
            }
            else if ("GIRDER" == beam_mode)
            {
                // GIRDER page: the width, height, lead and girder type come from "DEFAULT", while
                // left, right, offset and bottom come from the active segment.
                double b_width = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "WIDTH" }, ref b_width);



                double b_height = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "HEIGHT" }, ref b_height);



                string lead = "";

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "LEAD" }, ref lead);


                string b_type = "";

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "GIRDER", "TYPE" }, ref b_type);


                double d_left = 0;

                dta.lobjGet(new object[] { "C", act, "BEAM", "GIRDER", "LEFT" }, ref d_left);



                double d_right = 0;

                dta.lobjGet(new object[] { "C", act, "BEAM", "GIRDER", "RIGHT" }, ref d_right);



                double b_off = 0;

                dta.lobjGet(new object[] { "C", act, "BEAM", "GIRDER", "OFF" }, ref b_off);



                double d_bot = 0;

                dta.lobjGet(new object[] { "C", act, "BEAM", "GIRDER", "BOT" }, ref d_bot);



                // These radio buttons only display the stored girder type and lead, so all of them
                // are disabled before one of each group is checked.
                Control[] girder = new Control[]
                {
                    b_side_radio,
                    b_mid_radio,
                    is_step3_radio,
                    is_lin3_radio,
                    is_trav3_radio
                };


                for (int i = 0; i < girder.Length; i++)
                {
                    girder[i].Enabled = false;
                }



                string label_t = "";


                Methods.LabelFormatVal(ref label_t, b_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                b_width_lbl.Text = label_t;



                // Type "S" shows separate left and right distances. Any other type is treated as
                // centred, and the left field then holds the offset OFF while the right field is
                // emptied and disabled.
                if ("S" == b_type)
                {
                    b_side_radio.Checked = true;


                    b_left_tb.setVal(d_left);

                    b_right_tb.setVal(d_right);


                    dist_left_txt_lbl2.Text = Main.msgGet("ATH_STAIR_216", "Abstand links");

                    dist_right_txt_lbl2.Text = Main.msgGet("ATH_STAIR_217", "Abstand links");


                    b_left_tb.Enabled = true;

                    b_right_tb.Enabled = true;
                }
                else  // 'M'
                {
                    b_mid_radio.Checked = true;


                    b_left_tb.setVal(b_off);


                    dist_left_txt_lbl2.Text = Main.msgGet("ATH_STAIR_240", "Verschiebung");

                    dist_right_txt_lbl2.Text = "";


                    b_right_tb.Text = "";


                    b_left_tb.Enabled = true;

                    b_right_tb.Enabled = false;
                }


                // For lead "STEP" the bottom field is emptied and the default height is shown. For
                // "LIN" and any other lead (the TRAV case), the segment's bottom value is
                // editable.
                if ("STEP" == lead)
                {
                    is_step3_radio.Checked = true;


                    b_bot_tb.Text = "";


                    label_t = "";


                    Methods.LabelFormatVal(ref label_t, b_height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                    b_height_lbl.Text = label_t;


                    b_bot_tb.Enabled = false;

                    b_height_lbl.Enabled = true;
                }
                else if ("LIN" == lead)
                {
                    is_lin3_radio.Checked = true;


                    b_height_lbl.Text = "";


                    b_bot_tb.setVal(d_bot);


                    b_bot_tb.Enabled = true;

                    b_height_lbl.Enabled = false;
                }
                else  // 'TRAV'
                {
                    is_trav3_radio.Checked = true;


                    b_height_lbl.Text = "";


                    b_bot_tb.setVal(d_bot);


                    b_bot_tb.Enabled = true;

                    b_height_lbl.Enabled = true;
                }


                // Girder values are editable only for a non-platform segment whose mount is
                // GIRDER; otherwise the fields filled above are emptied and disabled again.
                if ("PLATFORM" == type || "GIRDER" != mount)
                {
                    b_right_tb.Enabled =b_left_tb.Enabled = b_bot_tb.Enabled = false;


                    b_right_tb.Text = b_left_tb.Text = b_bot_tb.Text = b_width_lbl.Text = "";
                }
            }
            else if ("LADDER" == beam_mode)
            {
                // LADDER page: width, distance and height come from "DEFAULT" and are shown as
                // scaled labels, while the offset comes from the active segment and can be edited.
                double l_width = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "WIDTH" }, ref l_width);



                double l_dist = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "DIST" }, ref l_dist);



                double l_height = 0;

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", "LADDER", "HEIGHT" }, ref l_height);



                double l_off = 0;

                dta.lobjGet(new object[] { "C", act, "BEAM", "LADDER", "OFF" }, ref l_off);




                string label_t = "";


                Methods.LabelFormatVal(ref label_t, l_width * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                l_width_lbl.Text = label_t;


                label_t = "";


                Methods.LabelFormatVal(ref label_t, l_dist * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                l_dist_lbl.Text = label_t;


                label_t = "";


                Methods.LabelFormatVal(ref label_t, l_height * m_scale, "kFloat", 1, (lFormat)getFormat(), true);

                l_height_lbl.Text = label_t;


                off_tb.setVal(l_off);




                l_width_lbl.Enabled = true;

                l_height_lbl.Enabled = true;


                off_tb.Enabled = true;




                // As on the girder page, the values are cleared and the offset is disabled unless
                // the segment is a non-platform with a LADDER mount.
                if ("PLATFORM" == type || "LADDER" != mount)
                {
                    l_width_lbl.Text = l_dist_lbl.Text = l_height_lbl.Text = off_tb.Text = "";


                    off_tb.Enabled = false;
                }
            }


            // The depart and arrive combo boxes and edit buttons belong to the page chosen by
            // BEAM_MODE. With any other mode they stay on fresh controls that are not on the form,
            // so the enable and disable calls below have no visible effect.
            ComboBox depart_style = new ComboBox();

            if ("STRING" == beam_mode)
            {
                depart_style = depart_style6_cb;
            }
            else if ("GIRDER" == beam_mode)
            {
                depart_style = depart_style5_cb;
            }
            else if ("LADDER" == beam_mode)
            {
                depart_style = depart_style4_cb;
            }


            Button depart_btn = new Button();

            if ("STRING" == beam_mode)
            {
                depart_btn = depart_edit6_btn;
            }
            else if ("GIRDER" == beam_mode)
            {
                depart_btn = depart_edit5_btn;
            }
            else if ("LADDER" == beam_mode)
            {
                depart_btn = depart_edit4_btn;
            }


            ComboBox arrive_style = new ComboBox();

            if ("STRING" == beam_mode)
            {
                arrive_style = arrive_style6_cb;
            }
            else if ("GIRDER" == beam_mode)
            {
                arrive_style = arrive_style5_cb;
            }
            else if ("LADDER" == beam_mode)
            {
                arrive_style = arrive_style4_cb;
            }


            Button arrive_btn = new Button();

            if ("STRING" == beam_mode)
            {
                arrive_btn = arrive_edit6_btn;
            }
            else if ("GIRDER" == beam_mode)
            {
                arrive_btn = arrive_edit5_btn;
            }
            else if ("LADDER" == beam_mode)
            {
                arrive_btn = arrive_edit4_btn;
            }



            // The join styles are active only when the segment is not a platform and the beam mode
            // matches the stored mount. For example, mode "STRING" with mount "GIRDER" disables
            // them.
            bool is_string = ("PLATFORM" != type && "STRING" == beam_mode && "STRING" == mount);

            bool is_girder = ("PLATFORM" != type && "GIRDER" == beam_mode && "GIRDER" == mount);

            bool is_ladder = ("PLATFORM" != type && "LADDER" == beam_mode && "LADDER" == mount);



            if (is_string || is_girder || is_ladder)
            {
                depart_style.Enabled = true;

                depart_btn.Enabled = true;


                arrive_style.Enabled = true;

                arrive_btn.Enabled = true;


                // d_lead defaults to "0" when the mount has no default lead; together with the
                // mount, the side and the neighbouring construction it selects the offered styles.
                string d_lead = "0";

                dta.lobjGet(new object[] { "DEFAULT", "BEAM", mount, "LEAD" }, ref d_lead);


                // The previous segment counts as present when it has any keys; its CONS is used
                // then, and otherwise the default floor construction is used.
                object[] tkeys = new object[0];


                if (null != dta)
                {
                    dta.dir(new object[]
                    {
                        "C",
                        act - 1
                    }, ref tkeys);
                }


                string fcons = "";


                if (0 != tkeys.Length)
                {
                    dta.lobjGet(new object[] { "C", act - 1, "CONS" }, ref fcons);
                }
                else
                {
                    dta.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref fcons);
                }


                // A "FLOOR" construction is looked up as "WALL" when the depart styles are chosen.
                fcons = ("FLOOR" == fcons ? "WALL" : fcons);


                // ath_stair_beam_join_styles returns a DataItem whose keys are the style ids and
                // whose values are the display names; it may be null.
                DataItem depart_d = ath_stair_beam_join_styles(mount, d_lead, "DEPART", fcons);


                string depart_val = "";

                dta.lobjGet(new object[] { "C", act, "BEAM", mount, "DEPART", "STYLE" }, ref depart_val);



                tkeys = new object[0];


                if (null != dta)
                {
                    dta.dir(new object[]
                    {
                        "C",
                        act + 1
                    }, ref tkeys);
                }


                string tcons = "";


                if (0 != tkeys.Length)
                {
                    dta.lobjGet(new object[] { "C", act + 1, "CONS" }, ref tcons);
                }
                else
                {
                    // With no next segment, the arrive styles are based on the default platform
                    // construction, which is not mapped the way FLOOR is.
                    dta.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref tcons);
                }


                DataItem arrive_d = ath_stair_beam_join_styles(mount, d_lead, "ARRIVE", tcons);


                string arrive_val = "";

                dta.lobjGet(new object[] { "C", act, "BEAM", mount, "ARRIVE", "STYLE" }, ref arrive_val);

                tkeys = new object[0];


                // A stored style that is not among the offered keys is replaced by the first key
                // and written back. For example, offered keys {A, B} and a stored "C" store "A".
                if (null != depart_d)
                {
                    depart_d.getKeyList(ref tkeys);
                }


                if (null != tkeys && 0 != tkeys.Length && !CplArray.Contains(tkeys, depart_val))
                {
                    tkeys = new object[0];


                    if (null != depart_d)
                    {
                        depart_d.getKeyList(ref tkeys);
                    }


                    // When the style list is empty the stored value is left as it was, but the
                    // outer check above has already skipped this case.
                    if (0 != tkeys.Length)
                    {
                        depart_val = (string)tkeys[0];
                    }

                    dta.lobjSet(new object[] { "C", act, "BEAM", mount, "DEPART", "STYLE" }, depart_val);
                }


                tkeys = new object[0];


                if (null != arrive_d)
                {
                    arrive_d.getKeyList(ref tkeys);
                }


                if (null != tkeys && 0 != tkeys.Length && !CplArray.Contains(tkeys, arrive_val))
                {
                    tkeys = new object[0];


                    if (null != arrive_d)
                    {
                        arrive_d.getKeyList(ref tkeys);
                    }


                    if (0 != tkeys.Length)
                    {
                        arrive_val = (string)tkeys[0];
                    }

                    dta.lobjSet(new object[] { "C", act, "BEAM", mount, "ARRIVE", "STYLE" }, arrive_val);
                }


                // idx keeps -1 unless the stored style matches a key; the combo selection is then
                // left unchanged.
                int idx = -1;


                depart_style.Items.Clear();


                tkeys = new object[0];


                if (null != depart_d)
                {
                    depart_d.getKeyList(ref tkeys);
                }


                int i;


                // Only string keys are added. The combo shows each display name while the match
                // against the stored style uses the key, so the index selected is the position of
                // the key.
                for (i = 0; i < tkeys.Length; i++)
                {
                    if (typeof(string) == tkeys[i].GetType())
                    {
                        string value = "";

                        depart_d.get(tkeys[i], ref value);

                        depart_style.Items.Insert(i, value);


                        if (depart_val == tkeys[i].ToString())
                        {
                            idx = i;
                        }
                    }
                }


                if (-1 != idx)
                {
                    depart_style.SelectedIndex = idx;
                }


                idx = -1;



                arrive_style.Items.Clear();


                tkeys = new object[0];


                if (null != arrive_d)
                {
                    arrive_d.getKeyList(ref tkeys);
                }



                for (i = 0; i < tkeys.Length; i++)
                {
                    if (typeof(string) == tkeys[i].GetType())
                    {
                        string pname = "";

                        arrive_d.get(tkeys[i], ref pname);

                        arrive_style.Items.Insert(i, pname);


                        if (arrive_val == tkeys[i].ToString())
                        {
                            idx = i;
                        }
                    }
                }


                if (-1 != idx)
                {
                    arrive_style.SelectedIndex = idx;
                }
            }
            else
            {
                // With no matching beam the combos lose their selection and the selectors and edit
                // buttons are disabled.
                depart_style.SelectedIndex = arrive_style.SelectedIndex = -1;


                depart_style.Enabled = arrive_style.Enabled = depart_btn.Enabled = arrive_btn.Enabled = false;
            }


            // One segment or none disables all four navigation buttons. On the first id only
            // "next" and "last" stay on, and on the last id only "first" and "prev". For example,
            // ids {0,1,2} with act 0 enable next and last.
            if (cs_ids.Length <= 1)
            {
                first_btn2.Enabled = prev_btn2.Enabled = last_btn2.Enabled = next_btn2.Enabled = false;
            }
            else if (0 != cs_ids.Length && act == (int)cs_ids[0])
            {
                first_btn2.Enabled = prev_btn2.Enabled = false;


                last_btn2.Enabled = next_btn2.Enabled = (cs_ids.Length > 1);
            }
            else if (0 != cs_ids.Length && act == (int)cs_ids[cs_ids.Length - 1])
            {
                last_btn2.Enabled = next_btn2.Enabled = false;


                first_btn2.Enabled = prev_btn2.Enabled = (cs_ids.Length > 1);
            }
            else
            {
                first_btn2.Enabled = prev_btn2.Enabled =  last_btn2.Enabled = next_btn2.Enabled = true;
            }


            // The type is replaced by a localized name for the heading; any type other than the
            // three listed, PLATFORM included, is shown with the platform text.
            if ("COURSE" == type)
            {
                type = Main.msgGet("ATH_STAIR_129", "Lauf");
            }
            else if ("SPIRAL" == type)
            {
                type = Main.msgGet("ATH_STAIR_151", "Wendel");
            }
            else if ("SPINDLE" == type)
            {
                type = Main.msgGet("ATH_STAIR_152", "Spindel");
            }
            else  // 'PLATFORM'
            {
                type = Main.msgGet("ATH_STAIR_113", "Podest");
            }

            // The heading counts from 1, so act 0 is shown as "1" followed by the type name.
            label6.Text = (act + 1) + " " + type;



            // The recalculation and redraw run after the controls are set and before the file is
            // closed, since both use the values written above.
            cpl_stair_calc(dta);


            ath_stair_image();


            // Only the popup of the active beam mode is refreshed; any other mode closes every
            // popup in that layout.
            switch (beam_mode)
            {
                case "STRING":

                    cplFlowLayoutForPopup3.UpdateView(beam_cheek_chk_mp);

                    break;

                case "GIRDER":

                    cplFlowLayoutForPopup3.UpdateView(beam_girder_chk_mp);

                    break;

                case "LADDER":

                    cplFlowLayoutForPopup3.UpdateView(beam_ladder_chk_mp);

                    break;

                default:

                    cplFlowLayoutForPopup3.CloseAll();

                    break;
            }


            // The file is closed before the flag is cleared, so no output action can reach it
            // while it is still in use here.
            DtaFilePointer.close(ref dta);


            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles one output-page action named by key. The key can toggle the output mode, pick a
        /// view from the image, store a show/hide flag for the current mode, set m_ret and close
        /// the dialog, or move the active segment.
        /// </summary>
        private void ath_stair_output_action(string key)
        {
            // Returns at once while ath_stair_beam_defaults is filling the controls.
            if (m_defaults_is_running)
            {
                return;
            }


            Ename ent = new Ename();

            DtaFilePointer dta = new DtaFilePointer();


            // As in ath_stair_beam_defaults, the data file is opened only when an object is being
            // edited.
            if (Main.editObj(ref ent, "STAIR"))
            {
                dta = DtaFilePointer.open(DtaType.STAIR, DtaFilePointer.kReadWrite, ent);
            }


            DataItem cfg = Main.cfgGet("*STAIR*");


            int act = 0;

            if (null != cfg)
            {
                cfg.get("ACT", ref act);
            }


            object[] keys = new object[0];


            if (dta.dir("C", ref keys))
            {
                Array.Sort(keys);
            }


            // An ACT that is not a stored segment id falls back to the lowest id. For example, ids
            // {0,1,2} with ACT 5 use 0; with no ids, act is kept.
            if (0 != keys.Length && !CplArray.Contains(keys, act))
            {
                act = (int)keys[0];
            }


            string output_mode = "";

            // output_mode is read once, before any toggle, and every mode check further down uses
            // this earlier value.
            Main.cfgGet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ref output_mode);


            // The corrected act is saved to config before any action, so a bad ACT is repaired
            // even when the key matches nothing.
            Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act);

            // Each output key toggles its mode: it is set when a different mode is active and
            // reset to null when it is already active, and the output page is then refreshed.
            if ("output_display" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ("DISPLAY" != output_mode ? "DISPLAY" : null));


                ath_stair_output_defaults();
            }
            else if ("output_ground" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ("GROUND" != output_mode ? "GROUND" : null));


                ath_stair_output_defaults();
            }
            else if ("output_3d" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ("3D" != output_mode ? "3D" : null));


                ath_stair_output_defaults();
            }
            else if ("output_proj" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ("PROJ" != output_mode ? "PROJ" : null));


                ath_stair_output_defaults();
            }
            else if ("output_stepdia" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ("STEPDIA" != output_mode ? "STEPDIA" : null));


                ath_stair_output_defaults();
            }
            else if ("output_steps" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ("STEPS" != output_mode ? "STEPS" : null));


                ath_stair_output_defaults();
            }
            else if ("output_beams" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "OUTPUT_MODE" }, ("BEAMS" != output_mode ? "BEAMS" : null));


                ath_stair_output_defaults();
            }


            // A click on the image selects the view at m_clickedPoint; the config, the image and
            // the output page change only when the view is different from the stored one.
            if ("img" == key)
            {
                string view = "";

                Main.cfgGet(new object[] { "*STAIR*", "VIEW" }, ref view);



                string img_view = img_dp.ViewGet(m_clickedPoint);


                if (img_view != view)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "VIEW" }, img_view);


                    ath_stair_view_image("OUTPUT");


                    ath_stair_output_defaults();
                }
            }



            // The show/hide flags below store 0 when a box is cleared and null when it is checked;
            // only the DISPLAY flags redraw the stair image.
            if ("DISPLAY" == output_mode)
            {
                if ("is_course" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "DISPLAY", "COURSE" }, (!is_course_chk.Checked ? (object)0 : null));


                    ath_stair_image();
                }
                else if ("is_beam" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "DISPLAY", "BEAM" }, (!is_beam_chk.Checked ? (object)0 : null));


                    ath_stair_image();
                }
                else if ("is_rail" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "DISPLAY", "RAIL" }, (!is_rail_chk.Checked ? (object)0 : null));


                    ath_stair_image();
                }
            }


            if ("GROUND" == output_mode)
            {
                if ("is_course" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "GROUND", "COURSE" }, (!is_course2_chk.Checked ? (object)0 : null));
                }
                else if ("is_beam" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "GROUND", "BEAM" }, (!is_beam2_chk.Checked ? (object)0 : null));
                }
                else if ("is_rail" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "GROUND", "RAIL" }, (!is_rail2_chk.Checked ? (object)0 : null));
                }
                else if ("is_step_label" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "GROUND", "LABEL", "STEP" }, (!is_step_label_chk.Checked ? (object)0 : null));
                }
                else if ("ground" == key)
                {
                    // m_ret tells the caller which output to create: 2 ground, 3 for 3D, 5 proj, 6
                    // stepdia, 7 steps, 8 riser and 9 beams. Each of these keys also closes the
                    // dialog.
                    m_ret = 2;

                    Close();
                }
            }


            // These keys act only when their mode is the active one; in any other mode the key
            // does nothing.
            if ("3D" == output_mode && "3d" == key)
            {
                m_ret = 3;

                Close();
            }


            if ("PROJ" == output_mode && "proj" == key)
            {
                m_ret = 5;

                Close();
            }


            if ("STEPDIA" == output_mode && "stepdia" == key)
            {
                m_ret = 6;

                Close();
            }


            // In STEPS mode the label and dimension flags are stored under their own MAKE entries,
            // and the steps and riser keys close the dialog with different codes.
            if ("STEPS" == output_mode)
            {
                if ("is_steps_label" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "STEPS", "LABEL", "MAKE" }, (!is_steps_label_chk.Checked ? (object)0 : null));
                }
                else if ("is_steps_dim" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "STEPS", "DIM", "MAKE" }, (!is_steps_dim_chk.Checked ? (object)0 : null));
                }
                else if ("steps" == key)
                {
                    m_ret = 7;

                    Close();
                }
                else if ("riser" == key)
                {
                    m_ret = 8;

                    Close();
                }
            }


            // In BEAMS mode the step label flag is stored under the "STRING" output key, unlike
            // the ground mode's flag of the same key.
            if ("BEAMS" == output_mode)
            {
                if ("is_step_label" == key)
                {
                    dta.lobjSet(new object[] { "OUTPUT", "STRING", "LABEL", "STEP" }, (!is_step_label_chk2.Checked ? (object)0 : null));
                }
                else if ("beams" == key)
                {
                    m_ret = 9;

                    Close();
                }
            }


            // "first" and "last" use the sorted ids, while "next" and "prev" only add or subtract
            // 1 from act; for example, act 2 becomes 3 or 1. Each clears COURSE_MODE and refreshes
            // the output page.
            if ("last" == key)
            {
                if (null != keys && 0 != keys.Length)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, keys[keys.Length - 1]);
                }


                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);


                ath_stair_output_defaults();
            }
            else if ("next" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act + 1);


                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);


                ath_stair_output_defaults();
            }
            else if ("first" == key)
            {
                if (null != keys && 0 != keys.Length)
                {
                    Main.cfgSet(new object[] { "*STAIR*", "ACT" }, keys[0]);
                }


                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);


                ath_stair_output_defaults();
            }
            else if ("prev" == key)
            {
                Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act - 1);


                Main.cfgSet(new object[] { "*STAIR*", "COURSE_MODE" }, null);


                ath_stair_output_defaults();
            }


            // The file is closed on every path, including the keys that have already called Close
            // above.
            DtaFilePointer.close(ref dta);
        }
    }
}
