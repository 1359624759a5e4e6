/*
 * Handles the dimension and leader settings of the front dialog, storing each change in the FRONT
 * object's data and refreshing the controls from it. peldetro_front_setting_dim_action and
 * peldetro_front_setting_ldr_action each open the FRONT data through a DtaFilePointer, write the
 * setting named by the key under SETTING/DIM or SETTING/LDR, then call their defaults routine so
 * the controls are reloaded from what was stored, and close the pointer at the end.
 * ath_front_setting_dim_defaults sets m_defaults_is_running while it fills checkboxes, combo boxes
 * and suffix boxes, and both action handlers return at once while that flag is set. The leader
 * edit keys hand panel or splice data to an external leader dialog through config entries, and
 * copy the result back only when that dialog returns true.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class FrontDlg : Basics.CplForm
    {
        #region event functions

        // Axis
        private void peldetro_front_setting_dim_action(string key)
        {
            // Any call that arrives while ath_front_setting_dim_defaults is filling the controls
            // stops here, so values it is still loading are not written back into the FRONT data.
            if(m_defaults_is_running) 
                return;

            // editObj fills enFront with the FRONT object; only when it returns true is the
            // pointer replaced by one opened read-write on that entity, otherwise the
            // default-constructed pointer is used below.
            Ename enFront = new Ename();
            DtaFilePointer dfpFront = new DtaFilePointer();
            if(Main.editObj(ref enFront, "FRONT"))
                dfpFront = DtaFilePointer.open(DtaType.RELD, DtaFilePointer.kReadWrite, enFront);

            // defaults
            string sAxisStyle = "";
            // The stored DIMSTYLE names read here are what the style_* branches compare against; a
            // missing key leaves the empty string.
            dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXIS","DIMSTYLE" }, ref sAxisStyle);

            string sWidthStyle = "";
            dfpFront.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, ref sWidthStyle);

            string sDloStyle = "";
            dfpFront.lobjGet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, ref sDloStyle);

            string sRoStyle = "";
            dfpFront.lobjGet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, ref sRoStyle);

            string sFrameStyle = "";
            dfpFront.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, ref sFrameStyle);

            string sAxroStyle = "";
            dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, ref sAxroStyle);

            // The combo boxes are filled by ath_front_setting_dim_defaults from the same call in
            // the same order, so a combo index can be mapped back through this array.
            string[] dimstyles = Main.acad_dimstyles(false);
            string currDimStyle = (string)Main.acadGetVar("dimstyle");


            // The key names the control that changed; each dim_* key stores its checkbox as 1 or 0
            // under that kind's MAKE entry.
            if (key == "dim_axis")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" },
                                   chk_dim_axis.Checked ? 1 : 0);

                // Clearing the axis checkbox also writes AXRO MAKE; the value is
                // chk_dim_axis.Checked, which is false inside this test, so 0 is stored.
                if (!chk_dim_axis.Checked)
                    dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" },
                                   chk_dim_axis.Checked ? 1 : 0);

                // Reloading makes the controls show the stored state, which includes disabling the
                // AXRO checkbox when AXIS MAKE is not 1; zoomExtents then fits the preview to the
                // new drawing.
                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }

            else if (key == "dim_width")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" },
                                   chk_dim_width.Checked ? 1 : 0);
                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_dlo")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "DLO", "MAKE" },
                                   chk_dim_dlo.Checked ? 1 : 0);
                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_ro")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "RO", "MAKE" },
                                   chk_dim_ro.Checked ? 1 : 0);
                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_frame")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "MAKE" },
                                   chk_dim_frame.Checked ? 1 : 0);
                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            else if (key == "dim_axro")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" },
                                   chk_dim_axro.Checked ? 1 : 0);
                ath_front_setting_dim_defaults();
                displayImage1.zoomExtents();
            }
            // dimstyles
            else if (key == "is_style_axis")
            {
                // With the checkbox checked, the selected name is stored as DIMSTYLE; with it
                // unchecked, or with an empty name, null is written instead.
                string sStyle = cb_style_axis.SelectedItem.ToString();
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" },
                                   chk_is_style_axis.Checked ? sStyle.Length > 0 ? sStyle : null : null);
                // After the reload the style checkbox is checked whenever a DIMSTYLE value is
                // found, and the combo is enabled only if that name is also in the style list.
                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_width")
            {
                string sStyle = cb_style_width.SelectedItem.ToString();
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" },
                                   chk_is_style_width.Checked ? sStyle.Length > 0 ? sStyle : null : null);
                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_dlo")
            {
                string sStyle = cb_style_dlo.SelectedItem.ToString();
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" },
                                   chk_is_style_dlo.Checked ? sStyle.Length > 0 ? sStyle : null : null);
                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_ro")
            {
                string sStyle = cb_style_ro.SelectedItem.ToString();
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" },
                                   chk_is_style_ro.Checked ? sStyle.Length > 0 ? sStyle : null : null);
                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_frame")
            {
                string sStyle = cb_style_frame.SelectedItem.ToString();
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" },
                                   chk_is_style_frame.Checked ? sStyle.Length > 0 ? sStyle : null : null);
                ath_front_setting_dim_defaults();
            }
            else if (key == "is_style_axro")
            {
                string sStyle = cb_style_axro.SelectedItem.ToString();
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" },
                                   chk_is_style_axro.Checked ? sStyle.Length > 0 ? sStyle : null : null);
                ath_front_setting_dim_defaults();
            }

            else if (key == "style_axis")
            {
                string sStyle = "";
                int iIndex = cb_style_axis.SelectedIndex;
                // The selected index is mapped back into dimstyles, e.g. with styles {"A","B","C"}
                // and index 1 the name "B" is taken; an empty result is stored as null.
                sStyle = cb_style_axis.Items.Count > iIndex ? dimstyles[iIndex] : "";
                // Writing only when the name differs from the stored one read above means
                // re-selecting the current entry changes nothing; no reload follows in these
                // branches, so the controls keep their state.
                if (sStyle != sAxisStyle)
                    dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" },
                                   sStyle.Length > 0 ? sStyle : null);
            }

            else if (key == "style_width")
            {
                string sStyle = "";
                int iIndex = cb_style_width.SelectedIndex;
                // Same mapping as for the axis combo, compared against the stored width style.
                sStyle = cb_style_width.Items.Count > iIndex ? dimstyles[iIndex] : "";
                if (sStyle != sWidthStyle)
                    dfpFront.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" },
                                   sStyle.Length > 0 ? sStyle : null);
            }

            else if (key == "style_dlo")
            {
                string sStyle = "";
                int iIndex = cb_style_dlo.SelectedIndex;
                // Same mapping as for the axis combo, compared against the stored DLO style.
                sStyle = cb_style_dlo.Items.Count > iIndex ? dimstyles[iIndex] : "";
                if (sStyle != sDloStyle)
                    dfpFront.lobjSet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" },
                                   sStyle.Length > 0 ? sStyle : null);
            }

            else if (key == "style_ro")
            {
                string sStyle = "";
                int iIndex = cb_style_ro.SelectedIndex;
                // Same mapping as for the axis combo, compared against the stored RO style.
                sStyle = cb_style_ro.Items.Count > iIndex ? dimstyles[iIndex] : "";
                if (sStyle != sRoStyle)
                    dfpFront.lobjSet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" },
                                   sStyle.Length > 0 ? sStyle : null);
            }

            else if (key == "style_frame")
            {
                string sStyle = "";
                int iIndex = cb_style_frame.SelectedIndex;
                // Same mapping as for the axis combo, compared against the stored FRAME style.
                sStyle = cb_style_frame.Items.Count > iIndex ? dimstyles[iIndex] : "";
                if (sStyle != sFrameStyle)
                    dfpFront.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" },
                                   sStyle.Length > 0 ? sStyle : null);
            }

            else if (key == "style_axro")
            {
                string sStyle = "";
                int iIndex = cb_style_axro.SelectedIndex;
                // Same mapping as for the axis combo, compared against the stored AXRO style.
                sStyle = cb_style_axro.Items.Count > iIndex ? dimstyles[iIndex] : "";
                if (sStyle != sAxroStyle)
                    dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" },
                                   sStyle.Length > 0 ? sStyle : null);
            }

            // Suffixes
            else if (key == "suff_axis")
            {
                string sSuffix = "";
                // The text is trimmed and written back into the box so the box shows exactly what
                // is stored, e.g. "  mm " becomes "mm"; text that is blank after trimming stores
                // null.
                sSuffix = tb_suff_axis.Text.Trim();
                tb_suff_axis.Text = sSuffix;
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "SUFFIX" },
                                   sSuffix.Length > 0 ? sSuffix : null);
            }

            else if (key == "suff_width")
            {
                string sSuffix = "";
                // Same trimming and storing as for the axis suffix.
                sSuffix = tb_suff_width.Text.Trim();
                tb_suff_width.Text = sSuffix;
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "SUFFIX" },
                                   sSuffix.Length > 0 ? sSuffix : null);
            }

            else if (key == "suff_dlo")
            {
                string sSuffix = "";
                // Same trimming and storing as for the axis suffix.
                sSuffix = tb_suff_dlo.Text.Trim();
                tb_suff_dlo.Text = sSuffix;
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "DLO", "SUFFIX" },
                                   sSuffix.Length > 0 ? sSuffix : null);
            }

            else if (key == "suff_ro")
            {
                string sSuffix = "";
                // Same trimming and storing as for the axis suffix.
                sSuffix = tb_suff_ro.Text.Trim();
                tb_suff_ro.Text = sSuffix;
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "RO", "SUFFIX" },
                                   sSuffix.Length > 0 ? sSuffix : null);
            }

            else if (key == "suff_frame")
            {
                string sSuffix = "";
                // Same trimming and storing as for the axis suffix.
                sSuffix = tb_suff_frame.Text.Trim();
                tb_suff_frame.Text = sSuffix;
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "SUFFIX" },
                                   sSuffix.Length > 0 ? sSuffix : null);
            }

            else if (key == "suff_axro")
            {
                string sSuffix = "";
                // Same trimming and storing as for the axis suffix.
                sSuffix = tb_suff_axro.Text.Trim();
                tb_suff_axro.Text = sSuffix;
                dfpFront.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SUFFIX" },
                                   sSuffix.Length > 0 ? sSuffix : null);
            }

            else if (key == "dim_prop")
            {
                // To allow editing in Modeldokument, we save the current state
                DataItem diDimOrg = null;
                if (dfpFront != null)
                {
                    diDimOrg = new DataItem();
                    // The whole SETTING/DIM subtree is taken through the same open pointer that
                    // the restore below writes to.
                    diDimOrg = dfpFront.get(new object[] { "SETTING", "DIM" });
                }



                FrontDimControlDlg dlgDim = new FrontDimControlDlg();
                // Any result other than OK, not only Cancel, takes the restore path and writes the
                // snapshot back over SETTING/DIM.
                if (dlgDim.ShowDialog() == DialogResult.OK)
                {
                    ath_front_setting_dim_defaults();
                    displayImage1.zoomExtents();
                }
                else
                {
                    // If the user cancels the dialog, we restore the original state
                    dfpFront.set(new object[] { "SETTING", "DIM" }, diDimOrg);
                }
            }


            // A single close after the key chain serves every branch, including keys that match
            // none of them.
            DtaFilePointer.close(ref dfpFront);

        }


        /// <summary>
        /// Reads the whole dimension setting of the FRONT data and pushes it into the dimension
        /// controls, then redraws the preview from the same data.
        /// </summary>
        private void ath_front_setting_dim_defaults()
        {
            // Set first and cleared only at the very end, so every control change made below
            // reaches the action handlers while they return early.
            m_defaults_is_running = true;

            // Objektdokument
            Ename enFront = new Ename();
            DtaFilePointer dfpFront = new DtaFilePointer();
            if (Main.editObj(ref enFront, "FRONT"))
                dfpFront = DtaFilePointer.open(DtaType.RELD, DtaFilePointer.kReadWrite, enFront);

            // Draw Profil?
            bool bIsProfil = false;
            int iProfil = 0;
            // bIsProfil is true only when PROFIL exists and equals 0; a missing key leaves it
            // false.
            if (dfpFront.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" }, ref iProfil) &&
                    iProfil == 0)
            {
                bIsProfil = true;
            }

            // Draw Axis?
            int iIsAxis = 1;
            bool bIsAxis = true;
            // Axis drawing defaults to on; only a stored 0 turns it off, a missing key keeps it
            // on.
            if (dfpFront.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" }, ref iIsAxis) &&
                             iIsAxis == 0)
                bIsAxis = false;


            // Draw Dim?
            int iIsDim = 1;
            bool bIsDim = true;
            // Dimensioning follows the same rule: only a stored IS_DIM of 0 switches it off.
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "IS_DIM" }, ref iIsDim) &&
                                  iIsDim == 0)
                bIsDim = false;

            // Is annotativ Dim?
            bool bIsAnno = false;
            // The scale factor is 1 / cannoscalevalue for annotative dimensions, otherwise
            // dimscale.
            if ((int)Main.acadGetVar("dimanno") == 1)
                bIsAnno = true;

            // Faktor aus Maatstab
            double dScale = bIsAnno ? 1 / (double)Main.acadGetVar("cannoscalevalue") :
                                      (double)Main.acadGetVar("dimscale");

            // Texthoehe
            double dTol = 0;
            // Text height times the factor gives the label value, e.g. annotative with
            // cannoscalevalue 0.02 gives factor 50, and DIMTXT 2.5 shows as "125.0".
            dTol = (double)Main.acadGetVar("DIMTXT");

            // Axis
            // Read DIMSTYLE Axis
            string sAxisStyle = "";
            bool bIsStyleAxis = false;
            // bIsStyle* records only whether a DIMSTYLE key was found, not whether the name exists
            // in the drawing's style list.
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, ref sAxisStyle))
                bIsStyleAxis = true;

            // Read DIMSTYLE Width
            string sWidthStyle = "";
            bool bIsStyleWidth = false;
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, ref sWidthStyle))
                bIsStyleWidth = true;

            // Read DIMSTYLE Dlo
            string sDloStyle = "";
            bool bIsStyleDlo = false;
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, ref sDloStyle))
                bIsStyleDlo = true;

            // Read DIMSTYLE Ro
            string sRoStyle = "";
            bool bIsStyleRo = false;
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, ref sRoStyle))
                bIsStyleRo = true;

            // Read DIMSTYLE Frame
            string sFrameStyle = "";
            bool bIsStyleFrame = false;
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, ref sFrameStyle))
                bIsStyleFrame = true;

            // Read DIMSTYLE Axro
            string sAxroStyle = "";
            bool bIsStyleAxro = false;
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, ref sAxroStyle))
                bIsStyleAxro = true;

            // This list fills all six combos and is also where stored names are looked up below.
            string[] dimstyles = Main.acad_dimstyles(false);
            string currDimStyle = (string)Main.acadGetVar("dimstyle");




            // initialize controls
            lbl_heff.Text = (dTol * dScale).ToString("0.0");
            pb_annosymbol.Visible = bIsAnno;


            // Read DIM MAKE flags
            iIsDim = 0;
            // iIsDim is reset and reused for all six flags; a checkbox changes only when its MAKE
            // key is found, and any nonzero value checks it.
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref iIsDim))
                chk_dim_axis.Checked = iIsDim == 0 ? false : true;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "MAKE" }, ref iIsDim))
                chk_dim_width.Checked = iIsDim == 0 ? false : true;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "DLO", "MAKE" }, ref iIsDim))
                chk_dim_dlo.Checked = iIsDim == 0 ? false : true;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "RO", "MAKE" }, ref iIsDim))
                chk_dim_ro.Checked = iIsDim == 0 ? false : true;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "MAKE" }, ref iIsDim))
                chk_dim_frame.Checked = iIsDim == 0 ? false : true;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "MAKE" }, ref iIsDim))
                chk_dim_axro.Checked = iIsDim == 0 ? false : true;

            // Dimstyles
            var combos = new[] { cb_style_axis, cb_style_width, cb_style_dlo, cb_style_ro, cb_style_frame, cb_style_axro };
            // The combos are cleared and refilled on every call so their items match dimstyles
            // exactly; index i in any combo is then dimstyles[i], which the style_* branches of
            // the action handler rely on.
            foreach (var cb in combos)
            {
                cb.Items.Clear();
            }

            foreach (string str in dimstyles)
            {
                foreach (var cb in combos)
                {
                    cb.Items.Add(str);
                }
            }

            // Axis
            // Checkbox DIMSTYLE
            chk_is_style_axis.Checked = bIsStyleAxis;

            // Dimstyles in Combobox CB_STYLE_AXIS
            if (bIsStyleAxis && CplArray.Contains(dimstyles, sAxisStyle))
            {
                // A stored style found in the list is selected and the combo enabled; otherwise
                // the current dimstyle is selected when listed and the combo disabled, so a stored
                // name missing from the list leaves the checkbox checked but the combo disabled.
                cb_style_axis.SelectedIndex = CplArray.IndexOf(dimstyles, sAxisStyle);
                cb_style_axis.Enabled = true;
            }
            else
            {
                // Aktueller Dimstyle
                if (CplArray.Contains(dimstyles, currDimStyle))
                    cb_style_axis.SelectedIndex = CplArray.IndexOf(dimstyles, currDimStyle);
                cb_style_axis.Enabled = false;
            }

            // Width
            // Checkbox DIMSTYLE
            chk_is_style_width.Checked = bIsStyleWidth;

            // Dimstyles in Combobox CB_STYLE_WIDTH
            if (bIsStyleWidth && CplArray.Contains(dimstyles, sWidthStyle))
            {
                // Same selection rule as the axis combo.
                cb_style_width.SelectedIndex = CplArray.IndexOf(dimstyles, sWidthStyle);
                cb_style_width.Enabled = true;
            }
            else
            {
                // Aktueller Dimstyle
                if (CplArray.Contains(dimstyles, currDimStyle))
                    cb_style_width.SelectedIndex = CplArray.IndexOf(dimstyles, currDimStyle);
                cb_style_width.Enabled = false;
            }

            // Dlo
            // Checkbox DIMSTYLE
            chk_is_style_dlo.Checked = bIsStyleDlo;

            // Dimstyles in Combobox CB_STYLE_Dlo
            if (bIsStyleDlo && CplArray.Contains(dimstyles, sDloStyle))
            {
                // Same selection rule as the axis combo.
                cb_style_dlo.SelectedIndex = CplArray.IndexOf(dimstyles, sDloStyle);
                cb_style_dlo.Enabled = true;
            }
            else
            {
                // Aktueller Dimstyle
                if (CplArray.Contains(dimstyles, currDimStyle))
                    cb_style_dlo.SelectedIndex = CplArray.IndexOf(dimstyles, currDimStyle);
                cb_style_dlo.Enabled = false;
            }

            // Ro
            // Checkbox DIMSTYLE
            chk_is_style_ro.Checked = bIsStyleRo;

            // Dimstyles in Combobox CB_STYLE_Ro
            if (bIsStyleRo && CplArray.Contains(dimstyles, sRoStyle))
            {
                // Same selection rule as the axis combo.
                cb_style_ro.SelectedIndex = CplArray.IndexOf(dimstyles, sRoStyle);
                cb_style_ro.Enabled = true;
            }
            else
            {
                // Aktueller Dimstyle
                if (CplArray.Contains(dimstyles, currDimStyle))
                    cb_style_ro.SelectedIndex = CplArray.IndexOf(dimstyles, currDimStyle);
                cb_style_ro.Enabled = false;
            }

            // Frame
            // Checkbox DIMSTYLE
            chk_is_style_frame.Checked = bIsStyleFrame;

            // Dimstyles in Combobox CB_STYLE_frame
            if (bIsStyleFrame && CplArray.Contains(dimstyles, sFrameStyle))
            {
                // Same selection rule as the axis combo.
                cb_style_frame.SelectedIndex = CplArray.IndexOf(dimstyles, sFrameStyle);
                cb_style_frame.Enabled = true;
            }
            else
            {
                // Aktueller Dimstyle
                if (CplArray.Contains(dimstyles, currDimStyle))
                    cb_style_frame.SelectedIndex = CplArray.IndexOf(dimstyles, currDimStyle);
                cb_style_frame.Enabled = false;
            }

            // Axro
            // Checkbox DIMSTYLE
            chk_is_style_axro.Checked = bIsStyleAxro;

            // Dimstyles in Combobox CB_STYLE_Axro
            if (bIsStyleAxro && CplArray.Contains(dimstyles, sAxroStyle))
            {
                // Same selection rule as the axis combo.
                cb_style_axro.SelectedIndex = CplArray.IndexOf(dimstyles, sAxroStyle);
                cb_style_axro.Enabled = true;
            }
            else
            {
                // Aktueller Dimstyle
                if (CplArray.Contains(dimstyles, currDimStyle))
                    cb_style_axro.SelectedIndex = CplArray.IndexOf(dimstyles, currDimStyle);
                cb_style_axro.Enabled = false;
            }


            // suffixes
            string sSuffix = "";
            // sSuffix is reused for all six keys; a missing key leaves that text box with whatever
            // text it already had.
            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "SUFFIX" }, ref sSuffix))
                tb_suff_axis.Text = sSuffix;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", "SUFFIX" }, ref sSuffix))
                tb_suff_width.Text = sSuffix;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "DLO", "SUFFIX" }, ref sSuffix))
                tb_suff_dlo.Text = sSuffix;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "RO", "SUFFIX" }, ref sSuffix))
                tb_suff_ro.Text = sSuffix;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "FRAME", "SUFFIX" }, ref sSuffix))
                tb_suff_frame.Text = sSuffix;

            if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXRO", "SUFFIX" }, ref sSuffix))
                tb_suff_axro.Text = sSuffix;

            // change controls
            if (!bIsDim)
            {
                // With dimensioning off, all six MAKE checkboxes and all six suffix boxes are
                // disabled; the style checkboxes and combos are not touched here.
                chk_dim_axis.Enabled = false;
                chk_dim_axro.Enabled = false;
                chk_dim_width.Enabled = false;
                chk_dim_dlo.Enabled = false;
                chk_dim_ro.Enabled = false;
                chk_dim_frame.Enabled = false;

                tb_suff_axis.Enabled = false;
                tb_suff_axro.Enabled = false;
                tb_suff_width.Enabled = false;
                tb_suff_dlo.Enabled = false;
                tb_suff_ro.Enabled = false;
                tb_suff_frame.Enabled = false;

            }
            else
            {
                // The axis checkbox depends only on the axis drawing flag; the other five
                // checkboxes and all six suffix boxes are disabled when bIsProfil is true.
                chk_dim_axis.Enabled = bIsAxis ? true : false;
                chk_dim_width.Enabled = bIsProfil ? false : true;
                chk_dim_dlo.Enabled = bIsProfil ? false : true;
                chk_dim_ro.Enabled = bIsProfil ? false : true;
                chk_dim_frame.Enabled = bIsProfil ? false : true;
                chk_dim_axro.Enabled = bIsProfil ? false : true;
                if (chk_dim_axro.Enabled)
                {
                    // AXRO stays enabled only when AXIS MAKE is stored as exactly 1, e.g. AXIS
                    // MAKE 0 disables it; the flag is read again because iIsDim still holds the
                    // last MAKE value read above.
                    if (dfpFront.lobjGet(new object[] { "SETTING", "DIM", "AXIS", "MAKE" }, ref iIsDim) &&
                            iIsDim == 1)
                        chk_dim_axro.Enabled = true;
                    else
                        chk_dim_axro.Enabled = false;
                }
                tb_suff_axis.Enabled = bIsProfil ? false : true;
                tb_suff_width.Enabled = bIsProfil ? false : true;
                tb_suff_dlo.Enabled = bIsProfil ? false : true;
                tb_suff_ro.Enabled = bIsProfil ? false : true;
                tb_suff_frame.Enabled = bIsProfil ? false : true;
                tb_suff_axro.Enabled = bIsProfil ? false : true;
            }


            // The preview is drawn from the still-open pointer, before it is closed and before the
            // flag is cleared.
            cpl_dcl_image_front1(dfpFront, null);
            DtaFilePointer.close(ref dfpFront);

            m_defaults_is_running = false;
        }



        /// <summary>
        /// Leader settings handler; it follows the same open, write, reload and close pattern as
        /// the dimension handler, and returns at once while m_defaults_is_running is set.
        /// </summary>
        private void peldetro_front_setting_ldr_action(string key)
        {
            if (m_defaults_is_running)
                return;

            Ename enFront = new Ename();
            DtaFilePointer dfpFront = new DtaFilePointer();
            if (Main.editObj(ref enFront, "FRONT"))
                dfpFront = DtaFilePointer.open(DtaType.RELD, DtaFilePointer.kReadWrite, enFront);


            if (key == "tag")
            {
                // defaults
                string sDefault = "";
                // The stored tag is read first so the box can be reset to it when the entered text
                // is rejected.
                dfpFront.lobjGet(new object[] { "SETTING", "LDR", "PANEL", "TAG" }, ref sDefault);

                string sTag = tb_tag.Text;
                // strIncrement0 takes the tag by ref; when it returns true the value it leaves is
                // stored, otherwise the box goes back to the stored tag.
                if (Main.strIncrement0(ref sTag))
                    dfpFront.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "TAG" }, sTag);
                else
                    tb_tag.Text = sDefault;

                ath_front_setting_ldr_defaults();
            }

            if (key == "infill")
            {
                // The infill and elev keys store one of two RANGE values for the panel leader.
                dfpFront.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "RANGE" }, "INFILL");
                ath_front_setting_ldr_defaults();
            }

            if (key == "elev")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "RANGE" }, "ELEV");
                ath_front_setting_ldr_defaults();
            }

            else if (key == "ldr_panel")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "LDR", "PANEL", "MAKE" },
                                   chk_ldr_panel.Checked ? 1 : 0);
                ath_front_setting_ldr_defaults();
            }

            else if (key == "ldr_splice")
            {
                dfpFront.lobjSet(new object[] { "SETTING", "LDR", "SPLICE", "MAKE" },
                                   chk_ldr_splice.Checked ? 1 : 0);
                ath_front_setting_ldr_defaults();
            }

            else if (key == "ldr_panel_edit")
            {



                // object data
                DataItem dPanel = new DataItem();
                if (dfpFront != null)
                {
                    // The panel's GEN data is the item handed to the leader dialog and stored back
                    // afterwards; it can be null, which the checks below allow for.
                    dPanel = dfpFront.get(new object[] { "SETTING", "LDR", "PANEL", "GEN" });
                }

                // block data with current tag- letter, infill- parameter:
                DataItem diBuild = new DataItem();
                Ename enReg = new Ename();

                if (Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref enReg))
                {
                    DtaFilePointer dfpReg = DtaFilePointer.open(DtaType.OD_DATA, DtaFilePointer.kReadWrite, enReg);
                    diBuild = dfpReg.get(null);
                    DtaFilePointer.close(ref dfpReg);
                }
                else
                    diBuild = dfpFront.get("");


                // create text array from block data
                string[] sTxt = new string[] { };
                // TXT in the panel data is replaced only when objTxtGen succeeds and panel data
                // exists.
                if (Main.objTxtGen(ref sTxt, diBuild) && dPanel != null)
                {
                    // reassign the txt element in the data element
                    dPanel.set("TXT", sTxt);
                }


                if (dPanel != null)
                {
                    // The panel data reaches the leader dialog through the *DIM_FRONT_PANEL*
                    // config key, and the *LDR* keys set its application, subtype and release list
                    // before it starts.
                    Main.cfgSet("*DIM_FRONT_PANEL*", dPanel);
                }




                Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Main.cfgSet(new object[] { "*LDR*", "SUBTYPE" }, "FRONT_PANEL");
                int[] iRelease = new int[] { 2, 3 };
                Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, iRelease);


                // start
                if (Ath_Net.LspDlg.Ldr(true, this.Handle.ToInt64()))
                {
                    // Only when the leader dialog returns true is the data read back from the same
                    // config key and stored under PANEL/GEN; the reload runs in both cases.
                    dPanel = Main.cfgGet("*DIM_FRONT_PANEL*");
                    if (dPanel != null)
                    {
                        dfpFront.set(new object[] { "SETTING", "LDR", "PANEL", "GEN" }, dPanel);
                    }
                }

                ath_front_setting_ldr_defaults();

            }

            else if (key == "ldr_splice_edit")
            {

                // object data
                DataItem dPanel = new DataItem();
                if (dfpFront != null)
                {
                    // Splice editing follows the panel path with SPLICE paths and the
                    // *DIM_BAR_SPLICE* config key.
                    dPanel = dfpFront.get(new object[] { "SETTING", "LDR", "SPLICE", "GEN" });
                }

                // block data with current tag- letter, infill- parameter:
                DataItem diBuild = new DataItem();
                Ename enReg = new Ename();

                if (Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref enReg))
                {
                    DtaFilePointer dfpReg = DtaFilePointer.open(DtaType.OD_DATA, DtaFilePointer.kReadWrite, enReg);
                    // As in the panel branch, the build entity's OD_DATA is read whole, or the
                    // whole FRONT data when none is configured.
                    diBuild = dfpReg.get(null);
                    DtaFilePointer.close(ref dfpReg);
                }

                else
                    diBuild = dfpFront.get("");


                // create text array from block data
                string[] sTxt = new string[] { };
                if (Main.objTxtGen(ref sTxt, diBuild) && dPanel != null)
                {
                    // reassign the txt element in the data element
                    dPanel.set("TXT", sTxt);
                }


                // also change text
                if (dPanel != null)
                {
                    // The splice data is handed over under its own config key, so it is kept apart
                    // from the panel data.
                    Main.cfgSet("*DIM_BAR_SPLICE*", dPanel);
                }


                Point3dArray pa3 = new Point3dArray();
                pa3.append(new Point3d(-5, 0, 0));
                pa3.append(new Point3d(0, 0, 0));
                VertexArray va = new VertexArray();
                va = va.fromPoints(pa3);

                Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Main.cfgSet(new object[] { "*LDR*", "SUBTYPE" }, "BAR_SPLICE");
                // The splice leader gets a release list of three values where the panel leader
                // gets two.
                int[] iRelease = new int[] { 2, 3, 4 };
                Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, iRelease);



                // start
                if (Ath_Net.LspDlg.Ldr(true, this.Handle.ToInt64()))
                {
                    dPanel = new DataItem();
                    // The result is stored under SPLICE/GEN only when the leader dialog returned
                    // true.
                    dPanel = Main.cfgGet("*DIM_BAR_SPLICE*");
                    if (dPanel != null)
                    {
                        dfpFront.set(new object[] { "SETTING", "LDR", "SPLICE", "GEN" }, dPanel);
                    }
                }

                // VL is cleared in both the config entry and the stored SPLICE/GEN data whatever
                // the dialog returned, so each later edit starts without it.
                Main.cfgSet(new object[] { "*DIM_BAR_SPLICE*", "VL" }, null);
                // reset the remark of the data item 
                dfpFront.lobjSet(new object[] { "SETTING", "LDR", "SPLICE", "GEN", "VL" }, null);

                ath_front_setting_ldr_defaults();
            }


            // The pointer is closed once here for every leader key, after the reload has run.
            DtaFilePointer.close(ref dfpFront);

        }


        #endregion



    }
}
