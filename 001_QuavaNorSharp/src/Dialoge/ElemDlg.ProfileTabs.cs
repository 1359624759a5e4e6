/*
 * Handles edits on the frame, sash and infill profile tabs of the element dialog and refreshes
 * those tabs from the element configuration. Each *_action method takes a key naming the edited
 * control and reads the stored values under "*ELEM*"/"PROFILE". It then reads that control, and if
 * the value differs it writes it back with Cpl.cfgSet and calls the matching *_defaults method.
 * The defaults methods reload the section's values into its controls, set the frame tab's fixing
 * checkboxes and enabled states, and redraw displayImage1 for that section. All of them share
 * m_defaults_is_running, which is true during a refresh so that the action methods return at once.
 * ath_elem_axis_defaults0 computes the element with Cpl.elemCalc, picks the vertex list of the
 * field chosen by the STACK entries, stores it as AXIS/VL0 and sets the form title.
 */
using Cpl_Net;
using PRIBEREN.ERPSystems;
using PRIBEREN.Model;
using System.Windows.Forms;
using NetBase.Views;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl = Cpl_Net.Main;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg : CplForm
    {
        //Profile Komponenten Rahmen
        private void ath_elem_profile_frame_action(string key)
        {
            // Applies one edit from the frame tab. The key "is_fixing" or "sill_fixing" handles
            // the checkboxes, "sash", "bottom", "door", "fix" and "bar" handle the boxes stored
            // under REBATE, and "thick", "width" and "vt" handle those under FIXING. Any other key
            // only reads configuration. While a refresh is running the method returns immediately,
            // so control updates made by the refresh are not saved as user edits.
            if (m_defaults_is_running)
            {
                return;
            }

            // All stored values are read before the key is checked, so each branch can compare its
            // box against the value currently in configuration.
            double Rahmen_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, ref Rahmen_Profil0);

            double Boden_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BOTTOM" }, ref Boden_Profil0);

            double Tuer_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "DOOR" }, ref Tuer_Profil0);

            double Festfeld_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, ref Festfeld_Profil0);

            double Pfosten_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref Pfosten_Profil0);

            // If cfgGet reports no IS_FIXING entry, fixing counts as on. sill_fixing starts from
            // is_fixing but falls back to 1 when its own entry is missing.
            int is_fixing = 1;
            if (!Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, ref is_fixing))
            {
                is_fixing = 1;
            }

            int sill_fixing = is_fixing;
            if (!Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, ref sill_fixing))
            {
                sill_fixing = 1;
            }

            double frame_thick = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, ref frame_thick);

            double frame_width = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, ref frame_width);

            double frame_vt = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, ref frame_vt);

            // The checkbox branches store the new state without comparing it first and always
            // refresh, because the refresh decides which fixing controls are enabled.
            if (key == "is_fixing")
            {
                // Unchecking stores 0 rather than null. The defaults method treats a missing entry
                // as on and only a stored 0 as off.
                Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, chk_is_fixing.Checked ? (object)1 : (object)0);
                ath_elem_profile_frame_defaults();
            }
            else if (key == "sill_fixing")
            {
                Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, chk_sill_fixing.Checked ? (object)1 : (object)0);
                ath_elem_profile_frame_defaults();
            }
            else if (key == "sash")
            {
                // Every value branch follows the same pattern. It starts from the stored value,
                // lets getVal fill it from the box, writes the result back into the box with
                // setVal, and only if it differs from the stored value saves it and refreshes.
                // Example: stored SASH is 20 and the box reads 22, so 22 is saved and the tab is
                // redrawn; if the box still reads 20, nothing is written and nothing is redrawn.
                double val = Rahmen_Profil0;

                tb_frame_sash.getVal(ref val);
                tb_frame_sash.setVal(val);
                if (val != Rahmen_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "bottom")
            {
                // Same pattern for the bottom rebate, stored under REBATE/BOTTOM.
                double val = Boden_Profil0;

                tb_frame_bottom.getVal(ref val);
                tb_frame_bottom.setVal(val);
                if (val != Boden_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BOTTOM" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "door")
            {
                double val = Tuer_Profil0;

                tb_frame_door.getVal(ref val);
                tb_frame_door.setVal(val);
                if (val != Tuer_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "DOOR" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "fix")
            {
                // Same pattern for the fixed-field rebate, stored under REBATE/FIX.
                double val = Festfeld_Profil0;

                tb_frame_fix.getVal(ref val);
                tb_frame_fix.setVal(val);
                if (val != Festfeld_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "bar")
            {
                double val = Pfosten_Profil0;

                tb_frame_bar.getVal(ref val);
                tb_frame_bar.setVal(val);
                if (val != Pfosten_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "thick")
            {
                // The thick, width and vt values are stored under FIXING instead of REBATE. The
                // refresh disables their boxes when fixing is off.
                double val = frame_thick;

                tb_frame_thick.getVal(ref val);
                tb_frame_thick.setVal(val);
                if (val != frame_thick)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "width")
            {
                double val = frame_width;

                tb_frame_width.getVal(ref val);
                tb_frame_width.setVal(val);
                if (val != frame_width)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
            else if (key == "vt")
            {
                double val = frame_vt;

                tb_frame_vt.getVal(ref val);
                tb_frame_vt.setVal(val);
                if (val != frame_vt)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, val);
                    ath_elem_profile_frame_defaults();
                }
            }
        }

        /// <summary>
        /// Reloads the frame tab from configuration: all eight values go into their boxes, the two
        /// checkboxes and the enabled states follow the fixing flags, and the "FRAME" drawing is
        /// redone. The flag is set first so that no control change made here is treated as an edit
        /// by the action method.
        /// </summary>
        private void ath_elem_profile_frame_defaults()
        {
            // Indicate defaults in progress
            m_defaults_is_running = true;

            double Rahmen_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, ref Rahmen_Profil);

            double Boden_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BOTTOM" }, ref Boden_Profil);

            double Tuer_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "DOOR" }, ref Tuer_Profil);

            double Festfeld_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, ref Festfeld_Profil);

            double Pfosten_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref Pfosten_Profil);

            int rslt = 1;
            // A missing entry counts as on, and a stored entry counts as on unless it is 0.
            // Example: IS_FIXING stored as 0 gives false, IS_FIXING stored as 1 gives true, and no
            // IS_FIXING entry gives true.
            bool is_fixing = !Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, ref rslt) || rslt != 0;
            // rslt is reused. A missing SILL_FIXING short-circuits to true before rslt is looked
            // at; otherwise the entry is read into rslt and tested against 0.
            bool sill_fixing = !Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, ref rslt) || rslt != 0;

            double frame_thick = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, ref frame_thick);

            double frame_width = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, ref frame_width);

            double frame_vt = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, ref frame_vt);
            // If writing these boxes raises change events that lead back to
            // ath_elem_profile_frame_action, the flag set above makes it return without saving.
            tb_frame_sash.setVal(Rahmen_Profil);
            tb_frame_bottom.setVal(Boden_Profil);
            tb_frame_door.setVal(Tuer_Profil);
            tb_frame_fix.setVal(Festfeld_Profil);
            tb_frame_bar.setVal(Pfosten_Profil);

            tb_frame_thick.setVal(frame_thick);
            tb_frame_width.setVal(frame_width);
            tb_frame_vt.setVal(frame_vt);

            // With fixing on, the sill checkbox shows the stored SILL_FIXING and all fixing inputs
            // are usable. With fixing off, the sill checkbox is shown unchecked and disabled and
            // the thick, width and vt boxes are disabled. The stored SILL_FIXING is not changed
            // here, so switching fixing back on shows the stored sill state again.
            if (is_fixing)
            {
                chk_is_fixing.Checked = true;
                chk_sill_fixing.Checked = sill_fixing ? true : false;
                chk_sill_fixing.Enabled = true;
                tb_frame_thick.Enabled = true;
                tb_frame_width.Enabled = true;
                tb_frame_vt.Enabled = true;
            }
            else
            {
                chk_is_fixing.Checked = false;
                chk_sill_fixing.Checked = false;
                chk_sill_fixing.Enabled = false;
                tb_frame_thick.Enabled = false;
                tb_frame_width.Enabled = false;
                tb_frame_vt.Enabled = false;
            }

            // Clears the drawing surface, has cpl_gdx_image_elem_profiles draw the "FRAME" section
            // onto it, and invalidates the control so it repaints with the new drawing.
            displayImage1.gdx().clear();
            cpl_gdx_image_elem_profiles(displayImage1.gdx(), "FRAME");
            displayImage1.Invalidate();

            // Indicate defaults complete
            m_defaults_is_running = false;
        }

        //Profil Segmente Flügelrahmen

        private void ath_elem_profile_sash_action(string key)
        {
            // Applies one edit from the sash tab. The keys "frame", "bottom", "door", "fix" and
            // "bar" all map to entries under SASH/REBATE; this tab has no fixing options. Like the
            // frame handler, it does nothing while a refresh runs.
            if (m_defaults_is_running)
            {
                return;
            }

            double Rahmen_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FRAME" }, ref Rahmen_Profil0);

            double Boden_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BOTTOM" }, ref Boden_Profil0);

            double Tuer_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "DOOR" }, ref Tuer_Profil0);

            double Festfeld_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, ref Festfeld_Profil0);

            double Pfosten_Profil0 = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BAR" }, ref Pfosten_Profil0);

            // Same compare-then-save pattern as the frame tab. The sash section stores its frame
            // rebate under REBATE/FRAME, where the frame section uses REBATE/SASH.
            if (key == "frame")
            {
                double val = Rahmen_Profil0;

                tb_sash_frame.getVal(ref val);
                tb_sash_frame.setVal(val);
                if (val != Rahmen_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FRAME" }, val);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "bottom")
            {
                double val = Boden_Profil0;

                tb_sash_bottom.getVal(ref val);
                tb_sash_bottom.setVal(val);
                if (val != Boden_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BOTTOM" }, val);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "door")
            {
                double val = Tuer_Profil0;

                tb_sash_door.getVal(ref val);
                tb_sash_door.setVal(val);
                if (val != Tuer_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "DOOR" }, val);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "fix")
            {
                double val = Festfeld_Profil0;

                tb_sash_fix.getVal(ref val);
                tb_sash_fix.setVal(val);
                if (val != Festfeld_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, val);
                    ath_elem_profile_sash_defaults();
                }
            }
            else if (key == "bar")
            {
                double val = Pfosten_Profil0;

                tb_sash_bar.getVal(ref val);
                tb_sash_bar.setVal(val);
                if (val != Pfosten_Profil0)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BAR" }, val);
                    ath_elem_profile_sash_defaults();
                }
            }
        }

        /// <summary>
        /// Reloads the five sash rebate values into their boxes and redraws the "SASH" section.
        /// Unlike the frame refresh, it sets no checkbox or enabled state.
        /// </summary>
        private void ath_elem_profile_sash_defaults()
        {
            // Indicate defaults in progress
            m_defaults_is_running = true;

            double Rahmen_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FRAME" }, ref Rahmen_Profil);

            double Boden_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BOTTOM" }, ref Boden_Profil);

            double Tuer_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "DOOR" }, ref Tuer_Profil);

            double Festfeld_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, ref Festfeld_Profil);

            double Pfosten_Profil = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BAR" }, ref Pfosten_Profil);

            tb_sash_frame.setVal(Rahmen_Profil);
            tb_sash_bottom.setVal(Boden_Profil);
            tb_sash_door.setVal(Tuer_Profil);
            tb_sash_fix.setVal(Festfeld_Profil);
            tb_sash_bar.setVal(Pfosten_Profil);

            displayImage1.gdx().clear();
            cpl_gdx_image_elem_profiles(displayImage1.gdx(), "SASH");
            displayImage1.Invalidate();

            // Indicate defaults complete
            m_defaults_is_running = false;
        }

        //Profil Segement Füllung
        private void ath_elem_profile_infill_action(string key)
        {
            // Applies one edit from the infill tab. The keys "thick", "inset" and "vt" map to
            // entries under INFILL/PANEL, and each uses the same compare-then-save pattern as the
            // other tabs.
            if (m_defaults_is_running)
            {
                return;
            }

            double infill_panel_thick = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref infill_panel_thick);

            double infill_panel_inset = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, ref infill_panel_inset);

            double infill_panel_vt = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref infill_panel_vt);

            if (key == "thick")
            {
                double val = infill_panel_thick;

                tb_infill_thick.getVal(ref val);
                tb_infill_thick.setVal(val);
                if (val != infill_panel_thick)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, val);
                    ath_elem_profile_infill_defaults();
                }
            }
            else if (key == "inset")
            {
                double val = infill_panel_inset;

                tb_infill_inset.getVal(ref val);
                tb_infill_inset.setVal(val);
                if (val != infill_panel_inset)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, val);
                    ath_elem_profile_infill_defaults();
                }
            }
            else if (key == "vt")
            {
                double val = infill_panel_vt;

                tb_infill_vt.getVal(ref val);
                tb_infill_vt.setVal(val);
                if (val != infill_panel_vt)
                {
                    Cpl.cfgSet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, val);
                    ath_elem_profile_infill_defaults();
                }
            }
        }

        /// <summary>
        /// Reloads the three panel values into their boxes and redraws the "INFILL" section, with
        /// the flag guarding against edits being saved meanwhile.
        /// </summary>
        private void ath_elem_profile_infill_defaults()
        {
            // Indicate defaults in progress
            m_defaults_is_running = true;

            double infill_panel_thick = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref infill_panel_thick);

            double infill_panel_inset = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "INSET" }, ref infill_panel_inset);

            double infill_panel_vt = 0d;
            Cpl.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref infill_panel_vt);

            tb_infill_thick.setVal(infill_panel_thick);
            tb_infill_inset.setVal(infill_panel_inset);
            tb_infill_vt.setVal(infill_panel_vt);

            displayImage1.gdx().clear();
            cpl_gdx_image_elem_profiles(displayImage1.gdx(), "INFILL");
            displayImage1.Invalidate();

            // Indicate defaults complete
            m_defaults_is_running = false;
        }

        void ath_elem_axis_defaults0()
        {
            // Indicate defaults in progress
            m_defaults_is_running = true;

            // If there is no *ELEM* entry, an empty DataItem is used instead, so the STACK lookup
            // and elemCalc still receive an object.
            DataItem elem = Cpl.cfgGet("*ELEM*");
            if (elem == null)
            {
                elem = new DataItem();
            }
            string[] stack = new string[0];
            elem.get("STACK", ref stack);

            DataItem field = new DataItem();
            Vertex3ArrayEx dimm = new Vertex3ArrayEx();
            // elemCalc fills field and dimm from elem; only dimm is read afterwards, to find the
            // vertex list.
            Cpl.elemCalc(elem, ref field, ref dimm);

            // key_row is the name compared against the entries in dimm. It is built by cpl.lst_key
            // from the stack with "FIELD" inserted in front and "\\" passed as the second
            // argument.
            string key_row = cpl.lst_key(CplArray.InsertAt<string>(stack, 0, "FIELD"), "\\");
            string key = "";
            object[] path = new object[] { "*ELEM*", "TREE" };
            foreach (object o in stack)
            {
                path = CplArray.Append<object>(path, o);
            }
            path = CplArray.Append<object>(path, "");
            Cpl.cfgGet(path, ref key);
            string fieldId = "";
            Cpl.cfgGet(new object[] { "*ELEM*", "FIELD", key, "OBJ" }, ref fieldId);
            string sLabel = "";
            Cpl.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", fieldId, "", "LABEL" }, ref sLabel);

            // If no entry in dimm matches key_row, d2 stays this empty VertexArray, and that empty
            // list is what gets stored as VL0.
            VertexArray d2 = new VertexArray();
            // Scans every entry of every Vertex2ArrayEx in dimm. The loops do not stop at a match,
            // so if several entries carry key_row, the last one found wins.
            for (int i = 0; i < dimm.len(); i++)
            {
                Vertex2ArrayEx d2Temp = dimm.getVertex2ArrayEx(i);
                for (int j = 0; j < d2Temp.len(); j++)
                {
                    // The type check confirms that getStr returned a string before it is cast and
                    // compared with key_row.
                    if (d2Temp.getVertexArrayEx(j).getStr().GetType() == typeof(string) && (string)d2Temp.getVertexArrayEx(j).getStr() == key_row)
                    {
                        d2 = d2Temp.getVertexArrayEx(j).getVl();
                    }
                }
            }
            // The title is the message for "PELDETRO_ELEM_024", with "Achsen" as its second
            // argument, then a space, then the message looked up for sLabel with sLabel passed as
            // both arguments.
            setFormText("", Cpl.msgGet("PELDETRO_ELEM_024", "Achsen") + " " + Cpl.msgGet(sLabel, sLabel));
            // Stores the selected list under AXIS/VL0 before the flag is cleared below, so the
            // write happens while the action methods are still blocked.
            Cpl.cfgSet(new object[] { "*ELEM*", "AXIS", "VL0" }, d2);

            // Indicate defaults complete
            m_defaults_is_running = false;
        }
    }
}
