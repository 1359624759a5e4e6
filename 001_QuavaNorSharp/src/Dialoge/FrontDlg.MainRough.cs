/*
 * Partial FrontDlg code that loads the selected front object and fills the rough-opening controls
 * (width, height, left and right values, orthogonal flag, arch) and the summary popups, then
 * writes edits made in those controls back to that object. ath_front_main_rough_action dispatches
 * on a string key. It reads the current ROUGH values, checks the new input with
 * cpl_front_chk_input, stores it with lobjSet, recalculates mullions or transoms as reported, and
 * then calls ath_front_main_defaults0 and ath_front_main_rough_defaults to refill every control
 * from the stored data. Both defaults methods set m_defaults_is_running for their whole run, and
 * the action method returns at once while it is set, so any action call made while they fill the
 * controls does nothing. Each method opens its own ATHFRNT pointer and closes it before returning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;

using QuavaNorSharp.Basics;

using QuavaNorSharp.Controls;

using PRIBEREN.Model;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : CplForm
    {
        // ath_front_main_defaults0
        void ath_front_main_defaults0()
        {
            // Raised first so that ath_front_main_rough_action ignores any call made while the
            // popups and check boxes below are being set. It is a plain flag, not a counter, so
            // whichever defaults method finishes clears it.
            m_defaults_is_running = true;

            Ename ename_front = new Ename();

            DtaFilePointer trg2d = new DtaFilePointer();
            // Cleared up front so the text stays empty, and panel1 hidden, when the build config
            // entry is missing, objBuildGen fails or CPOS is absent.
            build_txt.Text = "";
            // The build data lives in a separate TRG2D file whose name comes from the *FRONT*
            // BUILD config entry; that file is opened, read and closed only inside this branch.
            if (Main.cfgGet(
                    new object[]{
                        (object)"*FRONT*",
                        (object)"BUILD"
                    }
                    , ref ename_front)
                )
            {
                trg2d = DtaFilePointer.open(DtaType.TRG2D, DtaFilePointer.kReadWrite, ename_front);
                DataItem build_data = trg2d.get();
                // objBuildGen takes the item by ref, so the fields read below come from whatever
                // it leaves in build_data.
                if (Main.objBuildGen(ref build_data))
                {
                    int si_int = 0;
                    // Each optional field gets a trailing space when present and becomes empty
                    // when missing, so the concatenation needs no separators. Example: NBR 3, CPOS
                    // "A" and the rest missing give "3 x A ".
                    String nbr_txt =
                        (build_data.get("NBR", ref si_int) ? (si_int.ToString() + " ") : "");
                    string cpos_txt = "";
                    // CPOS is the one required field: without it the summary stays empty even if
                    // NBR or the other fields were found.
                    bool is_tru = (build_data.get("CPOS", ref cpos_txt) ? true : false);
                    cpos_txt = (is_tru ? (cpos_txt + " ") : "");
                    string ccom_txt = "";
                    ccom_txt = (build_data.get("CCOM", ref ccom_txt) ? (ccom_txt + " ") : "");
                    string coffer_txt = "";
                    coffer_txt = (build_data.get("COFFER", ref coffer_txt) ? (coffer_txt + " ") : "");
                    string cpart_txt = "";
                    cpart_txt = (build_data.get("CPART", ref cpart_txt) ? (cpart_txt + " ") : "");
                    if (is_tru)
                    {
                        build_txt.Text = nbr_txt + "x " + cpos_txt + ccom_txt + coffer_txt + cpart_txt;
                    }
                }
                DtaFilePointer.close(ref trg2d);
            }
            // The panel is shown only when the summary holds something other than blanks.
            if (build_txt.Text.Trim().Length > 0)
                panel1.Visible = true;
            else
                panel1.Visible = false;

            // get the selected AthFrontObject
            Ename ename_athfrnt = new Ename();
            DtaFilePointer athfrnt = new DtaFilePointer();
            // If no FRONT object is being edited, athfrnt keeps its default-constructed value and
            // the reads below go to that pointer.
            if (Cpl_Net.Main.editObj(ref ename_athfrnt, "FRONT"))
            {
                athfrnt = DtaFilePointer.open(DtaType.ATHFRNT, DtaFilePointer.kReadWrite, ename_athfrnt);
            } // if exists ename_athfrnt

            // check whether there are any gap fills
            double d_gap_head = 0.0;
            // Every gap reading starts at 0.0, so a missing entry counts the same as a zero gap.
            athfrnt.lobjGet(new object[] { 
                            (object)"GAP",
                            (object)"HEAD"
                        }, ref d_gap_head);
            double d_gap_sill = 0.0;
            athfrnt.lobjGet(new object[] { 
                            (object)"GAP",
                            (object)"SILL"
                        }, ref d_gap_sill);
            double d_gap_left = 0.0;
            athfrnt.lobjGet(new object[] { 
                            (object)"GAP",
                            (object)"LEFT"
                        }, ref d_gap_left);
            double d_gap_right = 0.0;
            athfrnt.lobjGet(new object[] { 
                            (object)"GAP",
                            (object)"RIGHT"
                        }, ref d_gap_right);

            bool gaps_exist = false;
            // A single nonzero side among head, sill, left and right is enough to count as having
            // gap fills.
            if ((d_gap_head != 0.0) ||
                (d_gap_sill != 0.0) ||
                (d_gap_left != 0.0) ||
                (d_gap_right != 0.0))
            {
                gaps_exist = true;
            }

            //! check whether any splices are defined
            DataKey key_splice = new DataKey();
            key_splice.set(new object[] { 
                            (object)"ROUGH", 
                            (object)"SPLICE"
                        }
            );
            // Splices count as present when the ROUGH SPLICE directory lists at least one entry; a
            // null result is treated like an empty one.
            object[] obj_oa = Main.lobjDir(athfrnt, key_splice);
            bool splices_exist = (obj_oa == null || obj_oa.Length == 0) ? false : true;

            // check if intervals are locked for TRANSOMs
            int[] i_transoms_axis_locked_ia = new int[0];
            // The three lock queries return index arrays; a direction counts as locked when any
            // one of them (axis, distance or dlo) is non-empty.
            i_transoms_axis_locked_ia =
                cpl_front_axis_locked(athfrnt, "TRANSOM");
            int[] i_transoms_dist_locked_ia = new int[0];
            i_transoms_dist_locked_ia =
                cpl_front_dist_locked(athfrnt, "TRANSOM");
            int[] i_transoms_dlo_locked_ia = new int[0];
            i_transoms_dlo_locked_ia =
                cpl_front_dlo_locked(athfrnt, "TRANSOM");
            bool transoms_are_locked =
                ((i_transoms_axis_locked_ia.Length == 0) &&
                    (i_transoms_dist_locked_ia.Length == 0) &&
                    (i_transoms_dlo_locked_ia.Length == 0)
                ) ? false : true;

            // check if intervals are locked for MULLIONs
            int[] i_mullions_axis_locked_ia = new int[0];
            i_mullions_axis_locked_ia =
                cpl_front_axis_locked(athfrnt, "MULLION");
            int[] i_mullions_dist_locked_ia = new int[0];
            i_mullions_dist_locked_ia =
                cpl_front_dist_locked(athfrnt, "MULLION");
            int[] i_mullions_dlo_locked_ia = new int[0];
            i_mullions_dlo_locked_ia =
                cpl_front_dlo_locked(athfrnt, "MULLION");
            bool mullions_are_locked =
                ((i_mullions_axis_locked_ia.Length == 0) &&
                    (i_mullions_dist_locked_ia.Length == 0) &&
                    (i_mullions_dlo_locked_ia.Length == 0)
                ) ? false : true;

            // Receptor counts default to 0 when absent, so receptor_exist means at least one side
            // has a positive count in the sum.
            int i_head_nbr = 0;
            athfrnt.lobjGet(new object[] { 
            (object)"RECEPTOR",
            (object)"HEAD",
            (object)"NBR"
            }, ref i_head_nbr);
            int i_sill_nbr = 0;
            athfrnt.lobjGet(new object[] { 
            (object)"RECEPTOR",
            (object)"SILL",
            (object)"NBR"
            }, ref i_sill_nbr);
            int i_left_nbr = 0;
            athfrnt.lobjGet(new object[] { 
            (object)"RECEPTOR",
            (object)"LEFT",
            (object)"NBR"
            }, ref i_left_nbr);
            int i_right_nbr = 0;
            athfrnt.lobjGet(new object[] { 
            (object)"RECEPTOR",
            (object)"RIGHT",
            (object)"NBR"
            }, ref i_right_nbr);

            bool receptor_exist = false;
            if (0 < (i_head_nbr + i_sill_nbr + i_left_nbr + i_right_nbr))
            {
                receptor_exist = true;
            }

            // The gap check box shows whether gaps exist, but it is greyed out as soon as either
            // transoms or mullions have a locked interval.
            athModalPopup_Check1.InternalCheckBox.Checked = (gaps_exist ? true : false);
            if (transoms_are_locked || mullions_are_locked)
            {
                athModalPopup_Check1.InternalCheckBox.Enabled = false;
            }
            else
            {
                athModalPopup_Check1.InternalCheckBox.Enabled = true;
            }

            peldetroModalPopup_Check2.InternalCheckBox.Checked = (splices_exist ? true : false);

            peldetroModalPopup_Check8.InternalCheckBox.Checked = (receptor_exist ? true : false);

            // run for the right modal or clear FlowLayout
            string main_mode = "";
            // If MAIN_MODE cannot be read, main_mode stays empty and the switch falls into the
            // default branch.
            Main.cfgGet(
                    new object[]{
                        (object)"*FRONT*",
                        (object)"MAIN_MODE"
                    }
                , ref main_mode);
            // MAIN_MODE picks the one popup shown in the flow layout: ROUGH and DIV show the two
            // modal popups, while GAP, RECEPTOR and SPLICE show the matching check popups.
            switch (main_mode)
            {
                case "ROUGH":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup2);
                    break;
                case "DIV":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup1);
                    break;
                case "GAP":
                    athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);
                    break;
                case "RECEPTOR":
                    athFlowLayoutForPopup1.UpdateView(peldetroModalPopup_Check8);
                    break;
                case "SPLICE":
                    athFlowLayoutForPopup1.UpdateView(peldetroModalPopup_Check2);
                    break;
                default: // if nothing is found then clear the View
                    athFlowLayoutForPopup1.CloseAll();
                    break;
            }

            // close athfrnt object
            DtaFilePointer.close(ref athfrnt);

            // Cleared last, after the pointer is closed, so every control change above stays
            // covered by the guard.
            m_defaults_is_running = false;
        } // ath_front_main_defaults0

        // ath_front_main_rough_action
        void ath_front_main_rough_action(String key)
        {
            // Re-entry guard: while either defaults method is filling controls, no action is
            // carried out.
            if (m_defaults_is_running) { return; }

            // get the selected AthFrontObject
            Ename ename = new Ename();
            DtaFilePointer athfrnt = new DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref ename, "FRONT"))
            {
                athfrnt = DtaFilePointer.open(DtaType.ATHFRNT, DtaFilePointer.kReadWrite, ename);
            } // if exists ename

            // get the width (required)
            double d_width = double.MaxValue;
            athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"WIDTH"
                        }, ref d_width);

            // get the height (required)
            double d_height = double.MaxValue;
            athfrnt.lobjGet(new object[] {
                            (object)"ROUGH",
                            (object)"HEIGHT"
                        }, ref d_height);

            // get the left (optional)
            double d_aleft = double.MaxValue;
            // A missing LEFT is replaced by the height, and any value above the height is clamped
            // down to it. The negated test also replaces NaN. So left equal to height is how the
            // code later recognises "no left value".
            if (!athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"LEFT"
                        }, ref d_aleft))
                d_aleft = d_height;
            if (!(d_aleft <= d_height))
                d_aleft = d_height;

            // get the right (optional)
            double d_aright = double.MaxValue;
            // RIGHT follows the same rule as LEFT: a missing or larger value becomes the height.
            if (!athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"RIGHT"
                        }, ref d_aright))
                d_aright = d_height;
            if (!(d_aright <= d_height))
                d_aright = d_height;

            // get the arch (optional)
            double d_arch = double.MaxValue;
            athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"ARCH"
                        }, ref d_arch);

            //! check for orthogonal choice
            bool choice_is_ortho = false;
            int i_chk_ortho = 0;
            // Only a stored ORTHO of exactly 1 selects the orthogonal choice; a missing entry or
            // any other number leaves it off.
            if (athfrnt.lobjGet(new object[] { 
                                (object)"ROUGH",
                                (object)"ORTHO"
                                }
                                , ref i_chk_ortho)
                && (i_chk_ortho == 1)
                )
            {
                choice_is_ortho = true;
            }

            // helper for asymmetric arrangements
            bool asymmetrical_right = false;
            bool asymmetrical_left = false;
            bool is_asymmetrical = false;
            // Asymmetry means exactly one side differs from the height. Example: height 2000, left
            // missing (so 2000), right 1500 gives asymmetrical_right. With both sides changed,
            // neither flag is set.
            if ((d_aleft == d_height) && (d_aright != d_height))
            {
                asymmetrical_right = true;
            }
            if ((d_aright == d_height) && (d_aleft != d_height))
            {
                asymmetrical_left = true;
            }
            if (asymmetrical_right || asymmetrical_left)
            {
                is_asymmetrical = true;
            }

            // helper 
            bool left_right_is_empty = false;
            // True whenever both sides are equal: both missing (both equal to the height) or both
            // set to the same value. Two different values that both differ from the height leave
            // this flag and is_asymmetrical false, and the arch branches below then do nothing.
            if (d_aright == d_aleft)
            {
                left_right_is_empty = true;
            }

            // list every action
            if (key == "width_pick")
            {
                // write to m_ret and close this dialog
                m_ret = 101;
                Close();
            } // "width_pick"
            else if (key == "rough_width")
            {
                // get the value to work with
                double d_input_width = d_width;
                // The text box value replaces the stored width; d_input_width is preset to the
                // stored width before getVal is called.
                tb_rough_width.getVal(ref d_input_width);

                // check acces
                bool with_transoms = false;
                bool with_mullions = false;
                String skey_width = "WIDTH";
                object key_width = (object)(new string[] {
                                    "ROUGH", skey_width
                                     }
                                    );
                // cpl_front_chk_input decides whether the new width is accepted and reports
                // through its ref flags whether transoms or mullions must be recalculated. On
                // rejection the stored width is restored, and setVal then puts it back into the
                // text box.
                if (!cpl_front_chk_input(athfrnt, (object[])key_width, d_input_width
                                        , ref with_transoms, ref with_mullions)
                    )
                {
                    d_input_width = d_width;
                }
                tb_rough_width.setVal(d_input_width);

                // Nothing is written, recalculated or redrawn when the accepted width equals the
                // stored one.
                if (d_input_width != d_width)
                {
                    // save this
                    athfrnt.lobjSet(key_width, d_input_width);

                    // recalc mullions and transoms
                    int i_nbr_vertical = 0;
                    // The current mullion count is read and passed back in, so the recalculation
                    // keeps the number of mullions across the new width; transoms are recalculated
                    // only when the check asked for it.
                    athfrnt.lobjGet(new object[] { 
                                    (object)"MULLION",
                                    (object)"INT",
                                    (object)"NBR"
                                    }
                                    , ref i_nbr_vertical);
                    cpl_front_recalc_mullion(athfrnt, i_nbr_vertical);
                    if (with_transoms)
                    {
                        cpl_front_recalc_transom(athfrnt);
                    }
                    // The rough controls and the image are refreshed from the stored data;
                    // ath_front_main_defaults0 is not called in this branch.
                    ath_front_main_rough_defaults();

                    displayImage1.zoomExtents();
                } // if changed
            } // rough_width
            else if (key == "heigth_pick")
            {
                // write to m_ret and close this dialog
                m_ret = 102;
                Close();
            } // "heigth_pick"
            else if (key == "rough_height")
            {
                // get the value to work with
                double d_input_height = d_height;
                // Same flow as rough_width, with the roles swapped: the height change recalculates
                // transoms with their stored count, and mullions only on request.
                tb_rough_height.getVal(ref d_input_height);

                // check acces
                bool with_transoms = false;
                bool with_mullions = false;
                String skey_height = "HEIGHT";
                object key_height = (object)(new string[] {
                                     "ROUGH", skey_height
                                     }
                                    );
                if (!cpl_front_chk_input(athfrnt, (object[])key_height, d_input_height
                                        , ref with_transoms, ref with_mullions)
                    )
                {
                    d_input_height = d_height;
                }
                tb_rough_height.setVal(d_input_height);

                if (d_input_height != d_height)
                {
                    // save this
                    athfrnt.lobjSet(key_height, d_input_height);

                    // recalc mullions and transoms
                    int i_nbr_transom = 0;
                    athfrnt.lobjGet(new object[] { 
                                     (object)"TRANSOM",
                                     (object)"INT",
                                     (object)"NBR"
                                     }
                                     , ref i_nbr_transom);
                    cpl_front_recalc_transom(athfrnt, i_nbr_transom);
                    if (with_mullions)
                    {
                        cpl_front_recalc_mullion(athfrnt);
                    }
                    ath_front_main_rough_defaults();

                    displayImage1.zoomExtents();
                } // if changed
            } // rough_height
            else if (key == "is_left")
            {
                // Ticking only pre-fills the text box with the height and enables it; nothing is
                // stored until a rough_left edit arrives.
                if (chk_is_left.Checked)
                {
                    tb_rough_left.setVal(d_height);
                    tb_rough_left.Enabled = true;
                    btn_left_pick.Enabled = true;
                    tb_rough_left.Focus();
                }
                else
                {
                    // Unticking writes null to LEFT, so the next read fails and left falls back to
                    // the height; both defaults methods then rebuild the controls.
                    athfrnt.lobjSet(new object[] { 
                                    (object)"ROUGH"
                                    , (object)"LEFT"
                                    }, (object)null);

                    ath_front_main_defaults0();
                    ath_front_main_rough_defaults();
                }
            } // is_left
            else if (key == "left_pick")
            {
                // write to m_ret and close this dialog
                m_ret = 107;
                Close();
            } // "left_pick"
            else if (key == "rough_left")
            {
                // get the value to work with
                double d_input_left = d_aleft;
                tb_rough_left.getVal(ref d_input_left);

                // The clamp is applied before the check so cpl_front_chk_input never sees a left
                // value above the height. Example: height 2000, input 2300 is checked as 2000.
                if (d_input_left > d_height)
                {
                    d_input_left = d_height;
                }

                // check acces
                bool with_transoms = false;
                bool with_mullions = false;
                String skey_left = "LEFT";
                object key_left = (object)(new string[] {
                                     "ROUGH", skey_left
                                     }
                                    );
                // On rejection the previously effective left value (the stored one, or the height
                // when absent) goes back into the text box and nothing changes.
                if (!cpl_front_chk_input(athfrnt, (object[])key_left, d_input_left
                                        , ref with_transoms, ref with_mullions)
                    )
                {
                    d_input_left = d_aleft;
                }
                tb_rough_left.setVal(d_input_left);

                if (d_input_left != d_aleft)
                {
                    // save this
                    athfrnt.lobjSet(key_left, d_input_left);

                    // recalc mullions and transoms
                    if (with_transoms)
                    {
                        // A left change has no count to preserve, so each direction is
                        // recalculated only when the check flagged it.
                        cpl_front_recalc_transom(athfrnt);
                    }
                    if (with_mullions)
                    {
                        cpl_front_recalc_mullion(athfrnt);
                    }

                    // Both defaults methods are called because a new left value can change the
                    // asymmetry, the ortho and arch states and the locked-interval state shown by
                    // the popups.
                    ath_front_main_defaults0();
                    ath_front_main_rough_defaults();
                } // if changed
            } // rough_left
            else if (key == "is_right")
            {
                // Right-side handling mirrors the left side: ticking only prepares the text box,
                // and unticking writes null to RIGHT.
                if (chk_is_right.Checked)
                {
                    tb_rough_right.setVal(d_height);
                    tb_rough_right.Enabled = true;
                    btn_right_pick.Enabled = true;
                    tb_rough_right.Focus();
                }
                else
                {
                    athfrnt.lobjSet(new object[] { 
                                (object)"ROUGH"
                                , (object)"RIGHT"
                                }, (object)null);

                    ath_front_main_defaults0();
                    ath_front_main_rough_defaults();
                }
            } // is_right
            else if (key == "right_pick")
            {
                // write to m_ret and close this dialog
                m_ret = 108;
                Close();
            } // "right_pick"
            else if (key == "rough_right")
            {
                // get the value to work with
                double d_input_right = d_aright;
                tb_rough_right.getVal(ref d_input_right);

                // Clamped to the height before validation, exactly as for the left value.
                if (d_input_right > d_height)
                {
                    d_input_right = d_height;
                }

                // check acces
                bool with_transoms = false;
                bool with_mullions = false;
                String skey_right = "RIGHT";
                object key_right = (object)(new string[] {
                                     "ROUGH", skey_right
                                     }
                                    );
                if (!cpl_front_chk_input(athfrnt, (object[])key_right, d_input_right
                                        , ref with_transoms, ref with_mullions)
                    )
                {
                    d_input_right = d_aright;
                }
                tb_rough_right.setVal(d_input_right);

                if (d_input_right != d_aright)
                {
                    // save this
                    athfrnt.lobjSet(key_right, d_input_right);

                    // recalc mullions and transoms
                    if (with_transoms)
                    {
                        cpl_front_recalc_transom(athfrnt);
                    }
                    if (with_mullions)
                    {
                        cpl_front_recalc_mullion(athfrnt);
                    }

                    ath_front_main_defaults0();
                    ath_front_main_rough_defaults();
                } // if changed
            } // rough_right
            else if (key == "is_ortho")
            {
                // Turning ortho on is validated first with the value 1. A rejection only unticks
                // the box again, and nothing is stored.
                if (chk_is_ortho.Checked)
                {
                    // check access 
                    bool vt_with_transoms = false;
                    bool vt_with_mullions = false;

                    String skey_ortho = "ORTHO";
                    object key_ortho = (object)(new string[] {
                                     "ROUGH", skey_ortho
                                     }
                                    );

                    if (!cpl_front_chk_input(athfrnt, (object[])key_ortho, 1
                                            , ref vt_with_transoms, ref vt_with_mullions)
                    )
                    {
                        chk_is_ortho.Checked = false;
                    }
                    else
                    {
                        // save this
                        athfrnt.lobjSet(key_ortho, 1);

                        // make getby reset no data available
                        athfrnt.lobjSet(new object[] { 
                                            (object)"ROUGH"
                                            , (object)"ARCH"
                                            }, (object)null);

                        // recalc mullions and transoms
                        if (vt_with_transoms)
                        {
                            cpl_front_recalc_transom(athfrnt);
                        }
                        if (vt_with_mullions)
                        {
                            cpl_front_recalc_mullion(athfrnt);
                        }

                        ath_front_main_defaults0();
                        ath_front_main_rough_defaults();
                    }
                }
                else
                {
                    // Turning ortho off clears both ORTHO and ARCH without validation or mullion
                    // and transom recalculation.
                    athfrnt.lobjSet(new object[] { 
                            (object)"ROUGH"
                            , (object)"ORTHO"
                            }, (object)null);

                    // make getby reset no data available
                    athfrnt.lobjSet(new object[] { 
                                        (object)"ROUGH"
                                        , (object)"ARCH"
                                        }, (object)null);

                    ath_front_main_defaults0();
                    ath_front_main_rough_defaults();
                }
            } // is_ortho
            else if (key == "is_arch")
            {
                // Ticking arch only fills and enables the arch text box; the value is stored by a
                // later rough_arch action. With no ortho choice, no asymmetry and unequal sides,
                // ticking does nothing.
                if (chk_is_arch.Checked)
                {
                    if (choice_is_ortho)
                    {
                        double d_with_arch = cpl_front_calc_arch(athfrnt, true);
                        tb_rough_arch.setVal(d_with_arch);
                        tb_rough_arch.Enabled = true;
                        tb_rough_arch.Focus();
                        // The text box is marked as modified even though the user has not typed
                        // yet.
                        tb_rough_arch.Modified = true;
                        btn_arch_pick.Enabled = true;
                    }
                    else if (is_asymmetrical)
                    {
                        double d_asym_arch = cpl_front_calc_arch(athfrnt, true);
                        tb_rough_arch.setVal(d_asym_arch);
                        tb_rough_arch.Enabled = true;
                        tb_rough_arch.Focus();
                        tb_rough_arch.Modified = true;
                        btn_arch_pick.Enabled = true;
                    }
                    else if (left_right_is_empty)
                    {
                        // When both sides are equal, the arch starts at 0.0, which in rough_arch
                        // means "no arch".
                        tb_rough_arch.setVal(0.0);
                        tb_rough_arch.Enabled = true;
                        tb_rough_arch.Focus();
                        tb_rough_arch.Modified = true;
                        btn_arch_pick.Enabled = true;
                    }
                }
                else // arch should be null
                {
                    // For an asymmetric layout, unticking arch removes the stored arch and
                    // switches back to the orthogonal choice.
                    if (is_asymmetrical)
                    {
                        athfrnt.lobjSet(new object[] { 
                            (object)"ROUGH"
                            , (object)"ARCH"
                            }, (object)null);

                        // return to ortho
                        String skey_ortho = "ORTHO";
                        object key_ortho = (object)(new string[] {
                                         "ROUGH", skey_ortho
                                         }
                                        );

                        // recalc mullions and transoms
                        bool vt_with_transoms = false;
                        bool vt_with_mullions = false;
                        // The check result is ignored here. It is still called with ORTHO set to
                        // 1, before ORTHO is stored, only to learn which of mullions and transoms
                        // need recalculation.
                        cpl_front_chk_input(athfrnt, (object[])key_ortho, 1
                                                , ref vt_with_transoms, ref vt_with_mullions);
                        if (vt_with_mullions)
                        {
                            cpl_front_recalc_mullion(athfrnt);
                        }
                        if (vt_with_transoms)
                        {
                            cpl_front_recalc_transom(athfrnt);
                        }

                        athfrnt.lobjSet(key_ortho, 1);

                        ath_front_main_defaults0();
                        ath_front_main_rough_defaults();
                    }
                    else if (left_right_is_empty)
                    {
                        // For equal sides, unticking resets the outline entirely: ORTHO, ARCH,
                        // LEFT and RIGHT all get null, so both sides fall back to the height.
                        athfrnt.lobjSet(new object[] { 
                                (object)"ROUGH"
                                , (object)"ORTHO"
                                }, (object)null);

                        // make getby reset no data available
                        athfrnt.lobjSet(new object[] { 
                                            (object)"ROUGH"
                                            , (object)"ARCH"
                                            }, (object)null);

                        athfrnt.lobjSet(new object[] { 
                                (object)"ROUGH"
                                , (object)"LEFT"
                                }, (object)null);
                        athfrnt.lobjSet(new object[] { 
                                (object)"ROUGH"
                                , (object)"RIGHT"
                                }, (object)null);

                        ath_front_main_defaults0();
                        ath_front_main_rough_defaults();
                    }
                }
            } // is_arch
            else if (key == "arch_pick")
            {
                // write to m_ret and close this dialog
                m_ret = 109;
                Close();
            } // "arch_pick"
            else if (key == "rough_arch")
            {
                // With no stored arch, the starting value is computed: asymmetric layouts ask
                // cpl_front_calc_arch, and the others use height minus left. Example: height 2000,
                // left 1500 gives 500.
                if (d_arch == double.MaxValue)
                {
                    if (is_asymmetrical)
                    {
                        d_arch = cpl_front_calc_arch(athfrnt, true);
                    }
                    else
                    {
                        d_arch = d_height - d_aleft;
                    }
                }

                // The upper limit depends on the layout. Asymmetric layouts use the computed arch,
                // and equal sides use the smaller of half the width and the height. Example: width
                // 1200, height 2000 gives 600. Any other layout keeps 0.0, so every positive input
                // is clamped to 0.
                double d_max_arch = 0.0;
                if (is_asymmetrical)
                {
                    d_max_arch = cpl_front_calc_arch(athfrnt, true);
                }
                else if (left_right_is_empty)
                {
                    d_max_arch = Math.Min(0.5 * d_width, d_height);
                }

                // get the value to work with
                double d_input_arch = d_arch;
                tb_rough_arch.getVal(ref d_input_arch);

                if (d_input_arch > d_max_arch)
                {
                    d_input_arch = d_max_arch;
                }
                tb_rough_arch.setVal(d_input_arch);

                // The whole ROUGH item is saved before anything is written, so a failed check can
                // put back every value changed in this branch with one set call.
                DataItem rough_snapshot = athfrnt.get(new DataKey("ROUGH"));

                if (is_asymmetrical)
                {
                    // save the arch value
                    double d_save_value = double.MaxValue;
                    athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH"
                            , (object)"ARCH"
                            }, ref d_save_value);
                    // In the asymmetric branch, ARCH and the removal of ORTHO are written before
                    // validation, which is why the snapshot restore is needed on rejection.
                    if (d_input_arch != d_save_value)
                    {
                        athfrnt.lobjSet(new object[] { 
                            (object)"ROUGH"
                            , (object)"ARCH"
                            }, d_input_arch);
                    }

                    // change to assymetrical layout
                    athfrnt.lobjSet(new object[] { 
                            (object)"ROUGH"
                            , (object)"ORTHO"
                            }, (object)null);

                    // recalc mullions and transoms
                    String skey_arch = "ARCH";
                    object key_arch = (object)(new string[] {
                                         "ROUGH", skey_arch
                                         }
                                        );

                    // recalc mullions and transoms
                    bool vt_with_transoms = false;
                    bool vt_with_mullions = false;
                    if (!cpl_front_chk_input(athfrnt, (object[])key_arch, d_input_arch
                                            , ref vt_with_transoms, ref vt_with_mullions)
                    )
                    {
                        // Restoring the snapshot also undoes the cleared ORTHO. The defaults
                        // methods still run afterwards so the controls show the restored data.
                        athfrnt.@set(new DataKey("ROUGH"), rough_snapshot);
                    }
                    else
                    {
                        if (vt_with_mullions)
                        {
                            cpl_front_recalc_mullion(athfrnt);
                        }
                        if (vt_with_transoms)
                        {
                            cpl_front_recalc_transom(athfrnt);
                        }
                    }

                    ath_front_main_defaults0();
                    ath_front_main_rough_defaults();

                } // if arch for assymetrical
                else if (left_right_is_empty)
                {
                    // For equal sides, the arch is never stored as ARCH. It is expressed by
                    // lowering both LEFT and RIGHT to height minus arch. Example: height 2000 with
                    // arch 300 gives 1700 on each side, while an arch of 0 writes null to both
                    // sides, giving a plain rectangle again.
                    if (d_input_arch != d_height - d_aleft)
                    {
                        athfrnt.lobjSet(new object[] { 
                            (object)"ROUGH"
                            , (object)"LEFT"
                            }, d_input_arch != 0.0 ? d_height - d_input_arch : (object)null);
                        athfrnt.lobjSet(new object[] { 
                            (object)"ROUGH"
                            , (object)"RIGHT"
                            }, d_input_arch != 0.0 ? d_height - d_input_arch : (object)null);

                        String skey_arch = "ARCH";
                        object key_arch = (object)(new string[] {
                                         "ROUGH", skey_arch
                                         }
                                        );

                        // recalc mullions and transoms
                        bool vt_with_transoms = false;
                        bool vt_with_mullions = false;
                        // Validation runs after LEFT and RIGHT were already changed, so a
                        // rejection restores the ROUGH snapshot taken before the writes.
                        if (!cpl_front_chk_input(athfrnt, (object[])key_arch, d_input_arch
                                                , ref vt_with_transoms, ref vt_with_mullions)
                        )
                        {
                            athfrnt.@set(new DataKey("ROUGH"), rough_snapshot);
                        }
                        else
                        {
                            if (vt_with_mullions)
                            {
                                cpl_front_recalc_mullion(athfrnt);
                            }
                            if (vt_with_transoms)
                            {
                                cpl_front_recalc_transom(athfrnt);
                            }
                        }

                        // Controls are refreshed only when the arch differed from the current one
                        // (height minus left).
                        ath_front_main_defaults0();
                        ath_front_main_rough_defaults();
                    }
                } // if arch for empty left right
            } // "rough_arch"

            // close athfrnt object
            DtaFilePointer.close(ref athfrnt);
        }

        // ath_front_main_rough_defaults
        void ath_front_main_rough_defaults()
        {
            // Guards the control updates below against ath_front_main_rough_action; the flag is
            // cleared again only at the very end.
            m_defaults_is_running = true;

            // get the selected AthFrontObject
            Ename ename = new Ename();
            DtaFilePointer athfrnt = new DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref ename, "FRONT"))
            {
                athfrnt = DtaFilePointer.open(DtaType.ATHFRNT, DtaFilePointer.kReadWrite, ename);
            }

            // get the width (required)
            double d_width = double.MaxValue;
            athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"WIDTH"
                        }, ref d_width);

            // get the height (required)
            double d_height = double.MaxValue;
            athfrnt.lobjGet(new object[] {
                            (object)"ROUGH",
                            (object)"HEIGHT"
                        }, ref d_height);

            // get the left (optional)
            double d_left = double.MaxValue;
            // Left and right are read with the same fallback and clamping rules used by
            // ath_front_main_rough_action, so both methods classify the layout alike.
            if (!athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"LEFT"
                        }, ref d_left))
                d_left = d_height;
            if (!(d_left <= d_height))
                d_left = d_height;

            // get the right (optional)
            double d_right = double.MaxValue;
            if (!athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"RIGHT"
                        }, ref d_right))
                d_right = d_height;
            if (!(d_right <= d_height))
                d_right = d_height;

            // check for orthogonal choice
            bool choice_is_ortho = false;
            int i_chk_ortho = 0;
            if (athfrnt.lobjGet(new object[] { 
                                (object)"ROUGH",
                                (object)"ORTHO"
                                }
                                , ref i_chk_ortho)
                && (i_chk_ortho == 1)
                )
            {
                choice_is_ortho = true;
            }

            // get maybe available arch value
            double d_arch = double.MaxValue;
            athfrnt.lobjGet(new object[] { 
                            (object)"ROUGH",
                            (object)"ARCH"
                        }, ref d_arch);

            // helper for asymmetric arrangements
            bool asymmetrical_right = false;
            bool asymmetrical_left = false;
            bool is_asymmetrical = false;
            // Same asymmetry rule as in the action method: exactly one side differs from the
            // height.
            if ((d_left == d_height) && (d_right != d_height))
            {
                asymmetrical_right = true;
            }
            if ((d_right == d_height) && (d_left != d_height))
            {
                asymmetrical_left = true;
            }
            if (asymmetrical_right || asymmetrical_left)
            {
                is_asymmetrical = true;
            }

            // helper 
            bool cond_arch_in_until_have = false;
            // The arch controls are usable only when the sides are equal or the layout is
            // asymmetric; two different side values both below the height disable them.
            if ((d_right == d_left) ||
                is_asymmetrical)
            {
                cond_arch_in_until_have = true;
            }

            //! check if intervals are locked for TRANSOMs
            int[] i_transoms_axis_locked_ia = new int[0];
            i_transoms_axis_locked_ia =
                cpl_front_axis_locked(athfrnt, "TRANSOM");
            int[] i_transoms_dist_locked_ia = new int[0];
            i_transoms_dist_locked_ia =
                cpl_front_dist_locked(athfrnt, "TRANSOM");
            int[] i_transoms_dlo_locked_ia = new int[0];
            i_transoms_dlo_locked_ia =
                cpl_front_dlo_locked(athfrnt, "TRANSOM");
            bool transoms_are_locked =
                ((i_transoms_axis_locked_ia.Length == 0) &&
                    (i_transoms_dist_locked_ia.Length == 0) &&
                    (i_transoms_dlo_locked_ia.Length == 0)
                ) ? false : true;

            //! check if intervals are locked for MULLIONs
            int[] i_mullions_axis_locked_ia = new int[0];
            i_mullions_axis_locked_ia =
                cpl_front_axis_locked(athfrnt, "MULLION");
            int[] i_mullions_dist_locked_ia = new int[0];
            i_mullions_dist_locked_ia =
                cpl_front_dist_locked(athfrnt, "MULLION");
            int[] i_mullions_dlo_locked_ia = new int[0];
            i_mullions_dlo_locked_ia =
                cpl_front_dlo_locked(athfrnt, "MULLION");
            bool mullions_are_locked =
                ((i_mullions_axis_locked_ia.Length == 0) &&
                    (i_mullions_dist_locked_ia.Length == 0) &&
                    (i_mullions_dlo_locked_ia.Length == 0)
                ) ? false : true;

            // Width editing and its pick button are blocked while any mullion interval is locked,
            // and pb3 becomes visible in that case; height, transoms and pb4 work the same way.
            tb_rough_width.setVal(d_width);
            tb_rough_width.Enabled = (mullions_are_locked ? false : true);
            btn_width_pick.Enabled = tb_rough_width.Enabled;
            pb3.Visible = (mullions_are_locked ? true : false);

            tb_rough_height.setVal(d_height);
            tb_rough_height.Enabled = (transoms_are_locked ? false : true);
            btn_height_pick.Enabled = tb_rough_height.Enabled;
            pb4.Visible = (transoms_are_locked ? true : false);

            // A left value equal to the height, whether missing or clamped, is shown as an
            // unticked, empty and disabled field.
            if (d_left == d_height)
            {
                chk_is_left.Checked = false;
                tb_rough_left.Text = "";
                tb_rough_left.Enabled = false;
                btn_left_pick.Enabled = false;
            }
            else
            {

                chk_is_left.Checked = true;
                tb_rough_left.setVal(d_left);
                tb_rough_left.Enabled = true;
                btn_left_pick.Enabled = true;
            } // if not empty

            if (d_right == d_height)
            {
                chk_is_right.Checked = false;
                tb_rough_right.Text = "";
                tb_rough_right.Enabled = false;
                btn_right_pick.Enabled = false;
            }
            else
            {
                chk_is_right.Checked = true;
                tb_rough_right.setVal(d_right);
                tb_rough_right.Enabled = true;
                btn_right_pick.Enabled = true;
            } // if not empty

            // ortho
            if (is_asymmetrical)
            {
                chk_is_ortho.Checked = (choice_is_ortho ? true : false);
                chk_is_ortho.Enabled = true;
            }
            else
            {
                chk_is_ortho.Checked = false;
                chk_is_ortho.Enabled = false;
            }

            // arch
            if (cond_arch_in_until_have)
            {
                // helper for arch calc
                if (d_left == d_right)
                {
                    d_arch = d_height - d_left;
                }
                else if (d_arch == double.MaxValue)
                {
                    // Here the layout is asymmetric. With no stored arch, an ortho choice shows
                    // the computed arch and otherwise the arch counts as 0.
                    if (is_asymmetrical && choice_is_ortho)
                    {
                        d_arch = cpl_front_calc_arch(athfrnt, true);
                    }
                    else
                    {
                        d_arch = 0.0;
                    }
                }

                // An arch of 0 leaves the box unticked but enabled, so the user can still tick it.
                if (d_arch == 0.0)
                {
                    chk_is_arch.Checked = false;
                    chk_is_arch.Enabled = true;
                    tb_rough_arch.Text = "";
                    tb_rough_arch.Enabled = false;
                    btn_arch_pick.Enabled = false;
                }
                else if (choice_is_ortho)
                {
                    chk_is_arch.Checked = false;
                    chk_is_arch.Enabled = true;
                    tb_rough_arch.setVal(d_arch);
                    tb_rough_arch.Enabled = false;
                    btn_arch_pick.Enabled = false;
                }
                else
                {
                    chk_is_arch.Checked = true;
                    chk_is_arch.Enabled = true;
                    tb_rough_arch.setVal(d_arch);
                    tb_rough_arch.Enabled = true;
                    btn_arch_pick.Enabled = true;
                }
            }
            else
            {
                chk_is_arch.Checked = false;
                chk_is_arch.Enabled = false;
                tb_rough_arch.Text = "";
                tb_rough_arch.Enabled = false;
                btn_arch_pick.Enabled = false;
            }

            // Image
            cpl_dcl_image_front1(athfrnt,
                Main.cfgGet((object)"*FRONT*")
            );

            // close athfrnt object
            DtaFilePointer.close(ref athfrnt);

            // Cleared last so that every control change made above was covered by the guard.
            m_defaults_is_running = false;
        } // ath_front_main_rough_defaults
    }

}
