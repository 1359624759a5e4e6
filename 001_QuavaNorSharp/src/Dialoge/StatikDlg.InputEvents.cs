/*
 * Takes user input in the statics dialog, writes it into the current model m_current_statik and
 * then calls DoAll to recompute and redraw. Text boxes for deflection limits, safety factors and
 * lambda0 accept a value only above zero, and buckling safety only from 1 up. The load and support
 * grids work through click, begin-edit, value-changed and end-edit events in that order. Edit-mode
 * flags choose which grid may write, and cancel flags plus saved old values let end-edit restore a
 * rejected cell. The two radio buttons switch between the bending and buckling setups, and m_first
 * is raised while controls are filled so handlers that test it stay quiet. A cross section can
 * also be picked from the 3D scene, and its values go into both m_statik and m_current_statik.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Interfaces;
using QuavaNorSharp.Models.Static;
using QuavaNorSharp.Properties;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    using Resources = QuavaNorSharp.Properties.Resources;
    public partial class StatikDlg : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// Sets up the dialog for the bending case. Captions come from the message catalog by key,
        /// with the given German text as fallback, and units come from getUnit. Bending controls
        /// are shown and buckling controls hidden. Cross section and stress setup are refreshed
        /// last, after any new beam type has been created.
        /// </summary>
        private void InitBiegung()
        {
            // init_str is the requested unit; getUnit fills unit_str through ref, and unit_str is
            // reused for each caption.
            string init_str = "";
            string unit_str = "";
            string ixLabel = Cpl_Net.Main.msgGet("ATH_FS_STATIK_038", "Ix");
            this.Label_B_Ix.Text = ixLabel;
            string wxLabel = Cpl_Net.Main.msgGet("ATH_FS_STATIK_039", "Wx");
            init_str = "cm³";
            this.getUnit(init_str, ref unit_str);
            this.Label_B_Wx.Text = wxLabel;
            // For the input field the unit sits in its own label in brackets, while the Wx caption
            // stays plain.
            this.label_wx_einheit.Text = "[" + unit_str + "]";
            string resultWxLabel = Cpl_Net.Main.msgGet("ATH_FS_STATIK_048", "Wx");
            init_str = "cm³";
            this.getUnit(init_str, ref unit_str);
            // For the result column the unit is added straight onto the caption, giving e.g.
            // "Wx[cm³]" when getUnit returns cm³ unchanged.
            resultWxLabel = resultWxLabel + "[" + unit_str + "]";
            this.label_Result_wx.Text = resultWxLabel;
            Cpl_Net.Main.msgGet("ATH_FS_STATIK_045", "Durchbiegung");
            string deflectionLabel = Cpl_Net.Main.msgGet("ATH_FS_STATIK_051", "Durchbiegung");
            init_str = "mm";
            // When m_dlg_darstellung is 1, no unit is added to the deflection caption.
            if (this.m_dlg_darstellung != 1)
            {
                this.getUnit(init_str, ref unit_str);
                deflectionLabel = deflectionLabel + "[" + unit_str + "]";
            }
            // Adding supports, adding point loads and deleting points are enabled in the bending
            // setup.
            this.button_stuetze_dazu.Enabled = true;
            this.button_L_Punnktlastdazu.Enabled = true;
            this.button_Point_loeschen.Enabled = true;
            // A new basis-type helper is given the display mode's default unit before it creates a
            // type.
            QuavaNorSharp.Models.Static.ATH_Statik_Basistypen basistypen = new QuavaNorSharp.Models.Static.ATH_Statik_Basistypen();
            basistypen.setDefaultUnit(this.m_dlg_darstellung);
            // With m_fav set, m_current_statik is kept as it is; otherwise createTyp writes a new
            // beam type named Durchbiegung into it through the ref parameter.
            if (!this.m_fav)
            {
                basistypen.createTyp(QuavaNorSharp.Models.Static.Basis_code.beam, "Durchbiegung", ref this.m_current_statik);
            }
            this.setResultHeaderBiegung();
            this.groupBox_Durchbiegung_Parameter.Show();
            this.label_durchbiegung_l.Show();
            this.label_Durchbiegung_Konsole.Show();
            this.label_Balken_durchbiegung.Show();
            this.cplTextBox_max_Durchbiegung_cantilever.Show();
            this.cplTextBox_max_Durchbiegung_beam.Show();
            // Buckling safety and lambda0 are hidden here; InitKnickung, called by the second
            // radio button, sets up the buckling controls instead.
            this.label_Knick_safety.Hide();
            this.cplTextBox_sicherheit_Knickung.Hide();
            this.label_lambda0.Hide();
            this.cplTextBox_lambda0.Hide();
            // Material, live-load and dead-load factors and both preset buttons are shown for
            // bending.
            this.label_material_sicherheit.Show();
            this.label_Live_load_safety.Show();
            this.label_Deadload_safety.Show();
            this.cplTextBox_sicherheit_Nutzbelastung.Show();
            this.cplTextBox_sicherheit_Dauerbelastung.Show();
            this.cplTextBox_sicherheit_material.Show();
            this.button_set_Gebrauchstauglichkeit.Show();
            this.button_set_tragfaehigkeit.Show();
            this.groupBox_Sicherheitsfaktoren.Show();
            this.Label_B_Sigma.Show();
            this.TextBoxMatSigma.Show();
            this.label_sigma_einheit.Show();
            // These run after the model type above exists, so they read the model as it now
            // stands.
            this.setCrossSection();
            this.dlg_init_stress();
        }

        /// <summary>
        /// Accepts a beam deflection limit only if it reads as greater than zero, stores it and
        /// recomputes with DoAll(4). Zero or a negative entry leaves the model value unchanged, and
        /// e.Cancel is not set, so focus still leaves the box.
        /// </summary>
        private void cplTextBox_max_Durchbiegung_beam_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double limit = 0.0;
            this.cplTextBox_max_Durchbiegung_beam.getVal(ref limit);
            if (limit > 0.0)
            {
                this.m_current_statik.m_max_durchbiegung_balken = limit;
                this.DoAll(4);
            }
        }

        /// <summary>
        /// Same rule for the cantilever limit m_max_durchbiegung_konsole: only values above zero
        /// are stored before DoAll(4).
        /// </summary>
        private void cplTextBox_max_Durchbiegung_cantilever_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double limit = 0.0;
            this.cplTextBox_max_Durchbiegung_cantilever.getVal(ref limit);
            if (limit > 0.0)
            {
                this.m_current_statik.m_max_durchbiegung_konsole = limit;
                this.DoAll(4);
            }
        }

        /// <summary>
        /// Material safety factor: stored and recomputed only when greater than zero, otherwise
        /// ignored.
        /// </summary>
        private void cplTextBox_sicherheit_material_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double factor = 0.0;
            this.cplTextBox_sicherheit_material.getVal(ref factor);
            if (factor > 0.0)
            {
                this.m_current_statik.m_material_sicherheit = factor;
                this.DoAll(4);
            }
        }

        /// <summary>
        /// The dead-load factor is taken on every text change as well as on validating. A positive
        /// partial entry is stored and recomputed while the user types, such as 1 on the way to
        /// 1.35.
        /// </summary>
        private void cplTextBox_sicherheit_Dauerbelastung_TextChanged(object sender, System.EventArgs e)
        {
            double factor = 0.0;
            this.cplTextBox_sicherheit_Dauerbelastung.getVal(ref factor);
            if (factor > 0.0)
            {
                this.m_current_statik.m_dz_sicherheit = factor;
                this.DoAll(4);
            }
        }

        /// <summary>
        /// Live-load factor, handled like the dead-load factor: each positive text state goes to
        /// m_nz_sicherheit and is recomputed, and its Validating handler repeats the same step.
        /// </summary>
        private void cplTextBox_sicherheit_Nutzbelastung_TextChanged(object sender, System.EventArgs e)
        {
            double factor = 0.0;
            this.cplTextBox_sicherheit_Nutzbelastung.getVal(ref factor);
            if (factor > 0.0)
            {
                this.m_current_statik.m_nz_sicherheit = factor;
                this.DoAll(4);
            }
        }

        /// <summary>
        /// Buckling safety has a lower bound of 1 instead of 0. While typing, values below 1 such
        /// as 0.5 are just not stored; the message and reset come only from the Validating handler.
        /// </summary>
        private void cplTextBox_sicherheit_Knickung_TextChanged(object sender, System.EventArgs e)
        {
            double factor = 0.0;
            this.cplTextBox_sicherheit_Knickung.getVal(ref factor);
            if (factor >= 1.0)
            {
                this.m_current_statik.m_euler_sicherheit = factor;
                this.DoAll(4);
            }
        }

        private void cplTextBox_sicherheit_Dauerbelastung_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double factor = 0.0;
            this.cplTextBox_sicherheit_Dauerbelastung.getVal(ref factor);
            if (factor > 0.0)
            {
                this.m_current_statik.m_dz_sicherheit = factor;
                this.DoAll(4);
            }
        }

        /// <summary>
        /// On leaving the box, a factor of at least 1 is stored. Anything lower shows a message,
        /// sets the box and the model to 1.0 and still recomputes, so this box leaves no factor
        /// below 1 in the model.
        /// </summary>
        private void cplTextBox_sicherheit_Knickung_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double factor = 0.0;
            this.cplTextBox_sicherheit_Knickung.getVal(ref factor);
            if (factor >= 1.0)
            {
                this.m_current_statik.m_euler_sicherheit = factor;
                this.DoAll(4);
                return;
            }
            string message = Cpl_Net.Main.msgGet("ATH_FS_STATIK_209", "Sicherheit muß größer gleich 1 sein.");
            MessageBox.Show(message, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.cplTextBox_sicherheit_Knickung.setVal(1.0);
            this.m_current_statik.m_euler_sicherheit = 1.0;
            this.DoAll(4);
        }

        private void cplTextBox_sicherheit_Nutzbelastung_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double factor = 0.0;
            this.cplTextBox_sicherheit_Nutzbelastung.getVal(ref factor);
            if (factor > 0.0)
            {
                this.m_current_statik.m_nz_sicherheit = factor;
                this.DoAll(4);
            }
        }

        /// <summary>
        /// Preset that sets the material, live-load and dead-load factors to 1.0 in both the text
        /// boxes and the model. m_first is held true while the boxes are written and cleared before
        /// one final DoAll(4).
        /// </summary>
        private void button_set_tragfaehigkeit_Click(object sender, System.EventArgs e)
        {
            this.m_first = true;
            this.cplTextBox_sicherheit_material.setVal(1.0);
            this.cplTextBox_sicherheit_Nutzbelastung.setVal(1.0);
            this.cplTextBox_sicherheit_Dauerbelastung.setVal(1.0);
            this.m_current_statik.m_nz_sicherheit = 1.0;
            this.m_current_statik.m_dz_sicherheit = 1.0;
            this.m_current_statik.m_material_sicherheit = 1.0;
            this.m_first = false;
            this.DoAll(4);
        }

        /// <summary>
        /// Second preset: material 1.1, live load 1.5, dead load 1.35. They are written to boxes
        /// and model with the same m_first bracketing and one recompute at the end.
        /// </summary>
        private void button_set_Gebrauchstauglichkeit_Click(object sender, System.EventArgs e)
        {
            this.m_first = true;
            this.cplTextBox_sicherheit_material.setVal(1.1);
            this.cplTextBox_sicherheit_Nutzbelastung.setVal(1.5);
            this.cplTextBox_sicherheit_Dauerbelastung.setVal(1.35);
            this.m_current_statik.m_nz_sicherheit = 1.5;
            this.m_current_statik.m_dz_sicherheit = 1.35;
            this.m_current_statik.m_material_sicherheit = 1.1;
            this.m_first = false;
            this.DoAll(4);
        }

        /// <summary>
        /// Blocks user resizing of the output columns: the change is cancelled, column 0 is held at
        /// 40 pixels and every other column keeps its current width.
        /// </summary>
        private void listView_Output_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true;
            if (e.ColumnIndex == 0)
            {
                e.NewWidth = 40;
                return;
            }
            e.NewWidth = this.listView_Output.Columns[e.ColumnIndex].Width;
        }

        /// <summary>
        /// Backs up the handler above for width changes that still get through by putting column 0
        /// back to 40. Setting it raises this event once more, where the check finds 40 and stops.
        /// </summary>
        private void listView_Output_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (this.listView_Output.Columns[0].Width != 40)
            {
                this.listView_Output.Columns[0].Width = 40;
            }
        }

        /// <summary>
        /// Takes cross-section values from a table picked in the 3D scene. The dialog hides for the
        /// pick and is shown again at the end of every path, including no scene, no picked entity
        /// or no GRAV data.
        /// </summary>
        private void button_B_Querschnitt_Click(object sender, System.EventArgs e)
        {
            Scene3DErrorCode scene3DErrorCode = Scene3DErrorCode.Unknown;
            base.Hide();
            if (this.m_Scene3D != null)
            {
                // The prompt starts with a newline before the catalog text.
                string prompt = "\n";
                string promptText = Cpl_Net.Main.msgGet("ATH_FS_STATIK_182", "Querschnittwerte übernehmen.  Tabelle wählen:");
                prompt += promptText;
                // When SelectEntity yields null, the whole import is skipped.
                Ename ename = this.m_Scene3D.SelectEntity(prompt, null, out scene3DErrorCode);
                if ((object)ename != null)
                {
                    // The picked entity's grav data is opened with kRead; its GRAV item holds the
                    // values read below.
                    DtaFilePointer dtaFilePointer = DtaFilePointer.open(
                        Cpl_Net.DtaType.grav, Cpl_Net.DtaFilePointer.kRead, (object)ename, (object)null);
                    DataItem gravData = null;
                    if ((object)dtaFilePointer != null)
                    {
                        gravData = dtaFilePointer.@get((object)"GRAV");
                    }
                    if ((object)gravData != null)
                    {
                        double ix = 0.0;
                        double imin = 0.0;
                        double wx = 0.0;
                        double area = 0.0;
                        // Each value is looked up by key (IX, IMIN, WX, A) and stays 0.0 when the
                        // get call does not write the ref variable.
                        gravData.@get((object)new object[]
                        {
                            "IX"
                        }, ref ix);
                        gravData.@get((object)new object[]
                        {
                            "IMIN"
                        }, ref imin);
                        gravData.@get((object)new object[]
                        {
                            "WX"
                        }, ref wx);
                        gravData.@get((object)new object[]
                        {
                            "A"
                        }, ref area);
                        // The file pointer is closed once the four values are read, before the
                        // model is touched.
                        DtaFilePointer.close(ref dtaFilePointer);
                        // m_first stays raised while the model is updated and is cleared before
                        // DoAll.
                        this.m_first = true;
                        QuavaNorSharp.Models.Static.ATH_STD_CrossSection crossSection = 
                            new QuavaNorSharp.Models.Static.ATH_STD_CrossSection();
                        // The current section supplies fallbacks for any value the table leaves at
                        // zero.
                        this.m_current_statik.getCrossSection(ref crossSection);
                        string name = "";
                        double big_x = 0.0;
                        double h = 0.0;
                        double small_x = 0.0;
                        double br = 0.0;
                        double h2 = 0.0;
                        int width = 0;
                        QuavaNorSharp.Models.Static.section_rotation mode = section_rotation.rotation_0;
                        // get returns the fields in the order name, big_x, h, small_x, br, h2,
                        // mode, width; below, only name, big_x, small_x, br, mode and width are
                        // used.
                        crossSection.@get(ref name, ref big_x, ref h, ref small_x, ref br, ref h2, 
                            ref mode, ref width);
                        // A zero from the table counts as missing: IX falls back to small_x, IMIN
                        // to the resulting ix, WX to br and A to big_x. Example: table IX 0 and
                        // IMIN 0 with current small_x 250 give ix = imin = 250.
                        if (ix == 0.0)
                        {
                            ix = small_x;
                        }
                        if (imin == 0.0)
                        {
                            imin = ix;
                        }
                        if (wx == 0.0)
                        {
                            wx = br;
                        }
                        if (area == 0.0)
                        {
                            area = big_x;
                        }
                        // In buckling mode (m_euler 1), both slots after the area get imin; in
                        // bending mode they get ix. The two following slots get wx in either mode.
                        if (this.m_current_statik.m_euler == 1)
                        {
                            double num4 = imin;
                            double num5 = imin;
                            crossSection.setSelected(name, area, num4, num5, wx, wx, mode, width);
                        }
                        else
                        {
                            crossSection.setSelected(name, area, ix, ix, wx, wx, mode, width);
                        }
                        // The same section goes into m_statik and m_current_statik, then the
                        // display is refreshed from it.
                        this.m_statik.setCrossSection(crossSection);
                        this.m_current_statik.setCrossSection(crossSection);
                        this.setCrossSection();
                        this.m_first = false;
                        this.DoAll(4);
                    }
                }
            }
            base.Show();
        }

        /// <summary>
        /// Adds a trapez load to the model, resets m_last_distributed to 0 and marks element 0 of
        /// kind 4 active. Kind 4 is the kind the Trapezlasten grid handlers pass. It then runs
        /// DoAll(13).
        /// </summary>
        private void button2_Click_2(object sender, System.EventArgs e)
        {
            this.m_current_statik.addTrapezLoad();
            this.m_last_distributed = 0;
            this.mygdx.setAktiv(4, 0);
            this.DoAll(13);
        }

        /// <summary>
        /// Deletes the selected trapez load, and does nothing without rows or a selected row.
        /// findTrapezindex maps the grid row to the model's load index, so the model entry is
        /// removed first and then the grid row.
        /// </summary>
        private void button1_Click_1(object sender, System.EventArgs e)
        {
            if (this.cplDataGridView1_Trapezlasten.Rows.Count > 0 && 
                this.cplDataGridView1_Trapezlasten.SelectedRows.Count > 0)
            {
                this.m_current_statik.removeLoadByIndex(this.m_current_statik.findTrapezindex(
                    this.cplDataGridView1_Trapezlasten.CurrentCell.RowIndex));
                this.cplDataGridView1_Trapezlasten.Rows.Remove(
                    this.cplDataGridView1_Trapezlasten.Rows[this.cplDataGridView1_Trapezlasten.CurrentCell.RowIndex]);
                // With rows left, the current row becomes m_last_trapez; an empty grid ends in the
                // last branch with index 0.
                if (this.cplDataGridView1_Trapezlasten.Rows.Count > this.m_last_distributed)
                {
                    this.m_last_trapez = this.cplDataGridView1_Trapezlasten.CurrentCell.RowIndex;
                }
                else if (this.cplDataGridView1_Trapezlasten.Rows.Count > 0)
                {
                    this.m_last_trapez = this.cplDataGridView1_Trapezlasten.CurrentCell.RowIndex;
                }
                else
                {
                    this.m_last_trapez = 0;
                }
                // The active mark in mygdx follows m_last_trapez, then DoAll(12) runs, as in the
                // grid edit handlers.
                this.mygdx.setAktiv(4, this.m_last_trapez);
                this.DoAll(12);
            }
        }

        /// <summary>
        /// Reselects the row in m_last_trapez_load only when it still exists, so index 3 in a
        /// three-row grid is skipped. Then all popups close, the layout updates for popup 6 and the
        /// scene is redrawn without a full DoAll.
        /// </summary>
        private void cplModalPopup6_InternalButton_Click(object sender, System.EventArgs e)
        {
            if (!(this.cplDataGridView1_Trapezlasten.Rows.Count <= this.m_last_trapez_load))
            {
                this.cplDataGridView1_Trapezlasten.Rows[this.m_last_trapez_load].Selected = true;
                this.mygdx.setAktiv(4, this.m_last_trapez_load);
            }
            this.cplFlowLayoutForPopup1.CloseAll();
            this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup6);
            this.DrawCurrentStatik();
        }

        /// <summary>
        /// Applies one edited Trapezlasten cell to the model. It acts only when a click in this
        /// grid set m_edit_mode_trapez, and clears the flag at once so the setVal write-backs below
        /// do not re-enter.
        /// </summary>
        private void cplDataGridView1_Trapezlasten_CellValueChanged(object sender, 
            System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.m_edit_mode_trapez && e.RowIndex >= 0)
            {
                this.m_edit_mode_trapez = false;
                this.mygdx.setAktiv(4, e.RowIndex);
                double val = 0.0;
                string text = "";
                switch (e.ColumnIndex)
                {
                    case 0:
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref text);
                        this.m_current_statik.modifyLoadName(text, e.RowIndex, 
                            QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                        break;
                    case 1:
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        // m_last_trapez_data keeps the entered value so CellEndEdit can write it
                        // back when the edit ends.
                        this.m_last_trapez_data = val;
                        // The start may not lie past the beam length. A larger value sets
                        // m_trapez_load_cancel, and CellEndEdit then shows a message and restores
                        // the saved old value.
                        if (val <= this.m_current_statik.m_laenge)
                        {
                            // When the model accepts the start, model fields 1 and 3 are read back
                            // into grid columns 2 and 4, so the grid shows the model's length and
                            // ramp values.
                            if (this.m_current_statik.modifyLoad2(val, 0, e.RowIndex, 
                                QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst))
                            {
                                double modelVal = 0.0;
                                this.m_current_statik.getLoad2(ref modelVal, 1, e.RowIndex, 
                                    QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                                this.cplDataGridView1_Trapezlasten.setVal(e.RowIndex, 2, modelVal);
                                this.m_current_statik.getLoad2(ref modelVal, 3, e.RowIndex, 
                                    QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                                this.cplDataGridView1_Trapezlasten.setVal(e.RowIndex, 4, modelVal);
                            }
                        }
                        else
                        {
                            this.m_trapez_load_cancel = true;
                        }
                        break;
                    case 2:
                        double start = 0.0;
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        this.m_last_trapez_data = val;
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, 1, ref start);
                        // Start plus length must fit on the beam. Example: beam 5.0 and start 3.0
                        // with length 2.5 gives 5.5 and is rejected; length 2.0 gives 5.0 and is
                        // accepted.
                        if (start + val <= this.m_current_statik.m_laenge)
                        {
                            if (this.m_current_statik.modifyLoad2(val, 1, e.RowIndex, 
                                QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst))
                            {
                                double modelVal = 0.0;
                                this.m_current_statik.getLoad2(ref modelVal, 1, e.RowIndex, 
                                    QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                                this.cplDataGridView1_Trapezlasten.setVal(e.RowIndex, 2, modelVal);
                                this.m_current_statik.getLoad2(ref modelVal, 3, e.RowIndex, 
                                    QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                                this.cplDataGridView1_Trapezlasten.setVal(e.RowIndex, 4, modelVal);
                            }
                        }
                        else
                        {
                            this.m_trapez_load_cancel = true;
                        }
                        break;
                    case 3:
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        this.m_last_trapez_data = val;
                        // The intensity passes through getDistributed by ref before it is stored
                        // in field 2; no range check applies to this column.
                        this.getDistributed(ref val);
                        this.m_current_statik.modifyLoad2(val, 2, e.RowIndex, 
                            QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                        break;
                    case 4:
                        double loadLength = 0.0;
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        this.m_last_trapez_data = val;
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, 2, ref loadLength);
                        // The ramp in column 4 may be at most half the length in column 2. With
                        // length 2.0, a ramp of 1.0 passes, and 1.2 (2.4 > 2.0) sets the cancel
                        // flag.
                        if (val * 2.0 <= loadLength)
                        {
                            this.m_current_statik.modifyLoad2(val, 3, e.RowIndex, 
                                QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                        }
                        else
                        {
                            this.m_trapez_load_cancel = true;
                        }
                        break;
                    case 5:
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        // The duration combo stores 1.0 when the shown text equals m_loaddauer and
                        // 0.0 for any other choice; the number read by getVal is replaced either
                        // way.
                        if ((string)this.cplDataGridView1_Trapezlasten.Rows[e.RowIndex].Cells[e.ColumnIndex].Value
                            == this.m_loaddauer)
                        {
                            val = 1.0;
                        }
                        else
                        {
                            val = 0.0;
                        }
                        this.m_current_statik.modifyLoad2(val, 4, e.RowIndex, 
                            QuavaNorSharp.Models.Static.bend_colum_number.kTrapezFirst);
                        break;
                }
            }
            // DoAll(12) runs for every value change of this grid, also for those the guard above
            // ignored.
            this.m_edit_mode_load = false;
            this.DoAll(12);
        }

        /// <summary>
        /// Switches the dialog to bending (m_euler 0). CheckedChanged fires for the button being
        /// unchecked too, so only the newly checked one acts, and only while m_first is clear.
        /// m_first is then held true so events raised during the rebuild are ignored.
        /// </summary>
        private void radioButton1_statik_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.m_first)
            {
                if (this.radioButton1_statik.Checked == true)
                {
                    this.m_first = true;
                    this.m_current_statik.m_euler = 0;
                    this.SetDefaultOutput();
                    this.setOutputList();
                    // m_compute_statik is false while InitBiegung rebuilds the controls and set
                    // back to true afterwards.
                    this.m_compute_statik = false;
                    this.InitBiegung();
                    this.m_compute_statik = true;
                    // Popups 3 and 6 are usable in bending and disabled by the buckling handler
                    // below.
                    this.cplModalPopup3.Enabled = true;
                    this.cplModalPopup6.Enabled = true;
                    this.m_first = false;
                    if (!this.m_first)
                    {
                        // DoAll(-1) then runs once for the new mode.
                        this.DoAll(-1);
                    }
                }
            }
        }

        /// <summary>
        /// Buckling counterpart: sets m_euler to 1 and rebuilds through InitKnickung under the same
        /// m_first and m_compute_statik bracketing. It then disables popups 3 and 6 and runs
        /// DoAll(-1).
        /// </summary>
        private void radioButton2_statik_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.m_first)
            {
                if (this.radioButton2_statik.Checked == true)
                {
                    this.m_first = true;
                    this.m_current_statik.m_euler = 1;
                    this.SetDefaultOutput();
                    this.setOutputList();
                    this.m_compute_statik = false;
                    this.InitKnickung();
                    this.m_compute_statik = true;
                    this.cplModalPopup3.Enabled = false;
                    this.cplModalPopup6.Enabled = false;
                    this.m_first = false;
                    if (!this.m_first)
                    {
                        this.DoAll(-1);
                    }
                }
            }
        }

        /// <summary>
        /// The result grid is display only: any selection is cleared as soon as it appears, so no
        /// row stays highlighted.
        /// </summary>
        private void cplDataGridView_Results_SelectionChanged(object sender, System.EventArgs e)
        {
            this.cplDataGridView_Results.ClearSelection();
        }

        /// <summary>
        /// Same for the Ix/Wx table.
        /// </summary>
        private void cplDataGridView_Ix_Wx_SelectionChanged(object sender, System.EventArgs e)
        {
            this.cplDataGridView_Ix_Wx.ClearSelection();
        }

        /// <summary>
        /// Same for the stress table.
        /// </summary>
        private void cplDataGridView_Stress_SelectionChanged(object sender, System.EventArgs e)
        {
            this.cplDataGridView_Stress.ClearSelection();
        }

        /// <summary>
        /// Applies an edited support cell while m_edit_mode_support is set. Column 0 renames the
        /// support, column 1 moves it and column 2 sets its type. Each marks the support active in
        /// mygdx as element kind 1.
        /// </summary>
        private void cplDataGridView1_Support_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            double enteredPos = 0.0;
            if (this.m_edit_mode_support)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        {
                            string text = "";
                            this.cplDataGridView1_Support.getVal(e.RowIndex, e.ColumnIndex, ref text);
                            this.m_current_statik.modifySupportName(text, 0, e.RowIndex);
                            this.mygdx.setAktiv(1, e.RowIndex);
                            return;
                        }
                    case 1:
                        this.cplDataGridView1_Support.getVal(e.RowIndex, e.ColumnIndex, ref enteredPos);
                        // A position past m_laenge falls through to break without touching the
                        // model or calling DoAll.
                        if (enteredPos <= this.m_current_statik.m_laenge)
                        {
                            this.m_current_statik.modifySupport(enteredPos, 1, e.RowIndex);
                            this.mygdx.setAktiv(1, e.RowIndex);
                            this.DoAll(12);
                            return;
                        }
                        break;
                    case 2:
                        {
                            string text = "";
                            text = (string)this.cplDataGridView1_Support.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                            int stype = 0;
                            // The type comes from comparing the cell text with the catalog text
                            // for eingespannt. A match gives type 1 and the STIK_Support_fix
                            // image, any other text type 0 and STIK_Support_pinned, both passed to
                            // ResizeMe with 17.0.
                            if (text == Cpl_Net.Main.msgGet("ATH_FS_STATIK_030", "eingespannt"))
                            {
                                stype = 1;
                                this.ResizeMe(QuavaNorSharp.Properties.Resources.STIK_Support_fix, 17.0);
                            }
                            else
                            {
                                this.ResizeMe(Resources.STIK_Support_pinned, 17.0);
                            }
                            // The type number is written to model field 4 of the support in this
                            // row.
                            this.m_current_statik.modifySupport(stype, 4, e.RowIndex);
                            QuavaNorSharp.Models.Static.ATH_STD_Support support = new 
                                QuavaNorSharp.Models.Static.ATH_STD_Support();
                            // The support is read back, so the row shows the model's title and its
                            // position passed through umrechnen, next to the chosen type text.
                            this.m_current_statik.getSupport(e.RowIndex, ref support);
                            string title = "";
                            double modelPos = 0.0;
                            QuavaNorSharp.Models.Static.support_type support_type = 
                                QuavaNorSharp.Models.Static.support_type.fest;
                            support.@get(ref title, ref modelPos, ref support_type);
                            this.cplDataGridView1_Support.UpdateLine(e.RowIndex, new object[]
                            {
                                title, this.m_current_statik.umrechnen(modelPos), text
                            });
                            this.mygdx.setAktiv(1, e.RowIndex);
                            this.DoAll(12);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Saves the old position of a support for CellEndEdit to restore, but only for column 1
        /// and rows after the first. Editing row 0 leaves m_last_old_data as an earlier edit set
        /// it.
        /// </summary>
        private void cplDataGridView1_Support_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex > 0 && e.ColumnIndex == 1)
            {
                this.cplDataGridView1_Support.getVal(e.RowIndex, e.ColumnIndex, ref this.m_last_old_data);
            }
        }

        /// <summary>
        /// Without a cancel, column 1 is rewritten with m_last_support_data. With m_support_cancel
        /// set, a message asks for the beam length to be changed first, the saved old value returns
        /// and the flag is cleared for the next edit.
        /// </summary>
        private void cplDataGridView1_Support_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_support_cancel)
            {
                if (e.ColumnIndex == 1)
                {
                    this.cplDataGridView1_Support.setVal(e.RowIndex, e.ColumnIndex, this.m_last_support_data);
                }
            }
            else
            {
                string message = Cpl_Net.Main.msgGet("ATH_FS_STATIK_181", "Zuerst Balkenlänge ändern");
                MessageBox.Show(message, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.cplDataGridView1_Support.setVal(e.RowIndex, e.ColumnIndex, this.m_last_old_data);
                this.m_support_cancel = false;
            }
        }

        /// <summary>
        /// Point-load grid: saves the old value of column 2 before editing, for restoring on
        /// cancel.
        /// </summary>
        private void cplDataGridView1_Load_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                this.cplDataGridView1_Load.getVal(e.RowIndex, e.ColumnIndex, ref this.m_last_old_data);
            }
        }

        /// <summary>
        /// Same pattern as the support grid: without a cancel, columns 2 and 3 get
        /// m_last_force_data. With m_point_load_cancel set, the message shows, the cell goes back
        /// to m_last_old_data and the flag resets.
        /// </summary>
        private void cplDataGridView1_Load_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_point_load_cancel)
            {
                int columnIndex = e.ColumnIndex;
                if (columnIndex == 2 || columnIndex == 3)
                {
                    this.cplDataGridView1_Load.setVal(e.RowIndex, e.ColumnIndex, this.m_last_force_data);
                }
            }
            else
            {
                string message = Cpl_Net.Main.msgGet("ATH_FS_STATIK_181", "Zuerst Balkenlänge ändern");
                MessageBox.Show(message, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.cplDataGridView1_Load.setVal(e.RowIndex, e.ColumnIndex, this.m_last_old_data);
                this.m_point_load_cancel = false;
            }
        }

        /// <summary>
        /// A click here makes the Trapezlasten grid the only grid whose value changes are applied:
        /// its edit flag is set and the other three are cleared. Header clicks (row -1) stop here.
        /// </summary>
        private void cplDataGridView1_Trapezlasten_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.m_edit_mode_distributed = false;
            this.m_edit_mode_load = false;
            this.m_edit_mode_support = false;
            this.m_edit_mode_trapez = true;
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column 5 is the duration combo. BeginEdit(false) starts editing without selecting
            // the text and the drop-down opens at once, so one click shows the choices.
            if (e.ColumnIndex == 5)
            {
                this.cplDataGridView1_Trapezlasten.BeginEdit(false);
                DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = 
                    this.cplDataGridView1_Trapezlasten.EditingControl as DataGridViewComboBoxEditingControl;
                if (dataGridViewComboBoxEditingControl != null)
                {
                    dataGridViewComboBoxEditingControl.DroppedDown = true;
                }
            }
            else
            {
                this.m_edit_mode_load = false;
                // Other columns make the clicked row the active trapez load and redraw the scene.
                this.m_last_trapez = e.RowIndex;
                this.mygdx.setAktiv(4, e.RowIndex);
                this.DrawCurrentStatik();
            }
            // The clicked column goes into m_last_verteilte_column, which both load grids share.
            this.m_last_verteilte_column = e.ColumnIndex;
        }

        /// <summary>
        /// Resets the trapez cancel flag for the new edit and saves the old value of columns 1, 2
        /// and 4, the columns CellValueChanged can reject. Column 3 returns early because its value
        /// is never rejected.
        /// </summary>
        private void cplDataGridView1_Trapezlasten_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                this.m_trapez_load_cancel = false;
                int columnIndex = e.ColumnIndex;
                if (columnIndex == 3)
                {
                    return;
                }
                switch (columnIndex)
                {
                    case 1:
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref this.m_last_old_data);
                        break;
                    case 2:
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref this.m_last_old_data);
                        break;
                    case 3:
                        break;
                    case 4:
                        this.cplDataGridView1_Trapezlasten.getVal(e.RowIndex, e.ColumnIndex, ref this.m_last_old_data);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after CellValueChanged for the same edit. With the cancel flag set, it shows the
        /// message for the column (beam length for 1 and 2, ramp limit for 4), restores the saved
        /// value and clears the flag. Otherwise columns 1 to 4 get the value kept in
        /// m_last_trapez_data.
        /// </summary>
        private void cplDataGridView1_Trapezlasten_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string text = "";
            if (this.m_trapez_load_cancel)
            {
                switch (e.ColumnIndex)
                {
                    case 1:
                        text = Cpl_Net.Main.msgGet("ATH_FS_STATIK_181", "Zuerst Balkenlänge ändern");
                        break;
                    case 2:
                        text = Cpl_Net.Main.msgGet("ATH_FS_STATIK_181", "Zuerst Balkenlänge ändern");
                        break;
                    case 4:
                        text = Cpl_Net.Main.msgGet("ATH_FS_STATIK_208", 
                            "Trapezlänge zu groß, maximal Länge/2.0");
                        break;
                }
                MessageBox.Show(text, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.cplDataGridView1_Trapezlasten.setVal(e.RowIndex, e.ColumnIndex, this.m_last_old_data);
                this.m_trapez_load_cancel = false;
                return;
            }
            int columnIndex = e.ColumnIndex;
            if (columnIndex >= 1 && columnIndex <= 4)
            {
                this.cplDataGridView1_Trapezlasten.setVal(e.RowIndex, e.ColumnIndex, this.m_last_trapez_data);
            }
        }

        /// <summary>
        /// Same pattern for the Verteilte grid: only m_edit_mode_distributed is set. Column 5 opens
        /// its duration combo, and other columns make the row active as element kind 3 and redraw.
        /// </summary>
        private void cplDataGridView1_Verteilte_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.m_edit_mode_distributed = true;
            this.m_edit_mode_load = false;
            this.m_edit_mode_support = false;
            this.m_edit_mode_trapez = false;
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == 5)
            {
                this.cplDataGridView1_Verteilte.BeginEdit(false);
                DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = 
                    this.cplDataGridView1_Verteilte.EditingControl as DataGridViewComboBoxEditingControl;
                if (dataGridViewComboBoxEditingControl != null)
                {
                    dataGridViewComboBoxEditingControl.DroppedDown = true;
                }
            }
            else
            {
                this.m_edit_mode_load = false;
                this.m_last_distributed = e.RowIndex;
                this.mygdx.setAktiv(3, e.RowIndex);
                this.DrawCurrentStatik();
            }
            this.m_last_verteilte_column = e.ColumnIndex;
        }

        /// <summary>
        /// Applies one edited Verteilte cell: columns 1 to 5 go to model fields 0, 1, 2, 6 and 4,
        /// and column 0 is the name.
        /// </summary>
        private void cplDataGridView1_Verteilte_CellValueChanged(object sender, 
            System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.m_edit_mode_distributed && e.RowIndex >= 0)
            {
                this.m_edit_mode_distributed = false;
                this.mygdx.setAktiv(3, e.RowIndex);
                double val = 0.0;
                string text = "";
                switch (e.ColumnIndex)
                {
                    case 0:
                        this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex, ref text);
                        this.m_current_statik.modifyLoadName(text, e.RowIndex, 
                            QuavaNorSharp.Models.Static.bend_colum_number.knormal);
                        break;
                    case 1:
                        this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        this.m_last_verteilte_data = val;
                        // A start beyond m_laenge sets m_distributed_load_cancel; an accepted
                        // start reads model field 1 back into column 2.
                        if (val <= this.m_current_statik.m_laenge)
                        {
                            if (this.m_current_statik.modifyLoad2(val, 0, e.RowIndex, 
                                QuavaNorSharp.Models.Static.bend_colum_number.knormal))
                            {
                                double modelVal = 0.0;
                                this.m_current_statik.getLoad2(ref modelVal, 1, e.RowIndex, 
                                    QuavaNorSharp.Models.Static.bend_colum_number.knormal);
                                this.cplDataGridView1_Verteilte.setVal(e.RowIndex, 2, modelVal);
                            }
                        }
                        else
                        {
                            this.m_distributed_load_cancel = true;
                        }
                        break;
                    case 2:
                        this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        this.m_last_verteilte_data = val;
                        // Column 2 is checked alone against the beam length, not as start plus
                        // value as in the Trapezlasten grid. On a 5.0 beam the value 4.5 passes
                        // whatever the start.
                        if (val <= this.m_current_statik.m_laenge)
                        {
                            this.m_current_statik.modifyLoad2(val, 1, e.RowIndex, 
                                QuavaNorSharp.Models.Static.bend_colum_number.knormal);
                        }
                        else
                        {
                            this.m_distributed_load_cancel = true;
                        }
                        break;
                    case 3:
                        {
                            this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex, ref val);
                            this.m_last_verteilte_data = val;
                            // Columns 3 and 4 both pass through getDistributed by ref, then go to
                            // fields 2 and 6.
                            this.getDistributed(ref val);
                            this.m_current_statik.modifyLoad2(val, 2, e.RowIndex, 
                                QuavaNorSharp.Models.Static.bend_colum_number.knormal);
                            break;
                        }
                    case 4:
                        {
                            this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex, ref val);
                            this.m_last_verteilte_data = val;
                            this.getDistributed(ref val);
                            this.m_current_statik.modifyLoad2(val, 6, e.RowIndex, 
                                QuavaNorSharp.Models.Static.bend_colum_number.knormal);
                            break;
                        }
                    case 5:
                    {
                        this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex, ref val);
                        // Duration combo as in the Trapezlasten grid: 1.0 for the m_loaddauer text
                        // and 0.0 otherwise, into field 4.
                        if ((string)this.cplDataGridView1_Verteilte.Rows[e.RowIndex].Cells[e.ColumnIndex].Value
                            == this.m_loaddauer)
                        {
                            val = 1.0;
                        }
                        else
                        {
                            val = 0.0;
                        }
                        this.m_current_statik.modifyLoad2(val, 4, e.RowIndex, 
                            QuavaNorSharp.Models.Static.bend_colum_number.knormal);
                        break;
                    }
                }
                // Edit mode is cleared at the start of one change, so the write-backs above do not
                // re-enter here and the next change needs a new click in this grid.
            }
            // DoAll(12) runs for every change event of this grid, whether it was applied or not.
            this.DoAll(12);
        }

        /// <summary>
        /// Saves the old values of columns 1 and 2, the only columns this grid's CellValueChanged
        /// can reject.
        /// </summary>
        private void cplDataGridView1_Verteilte_CellBeginEdit(object sender, 
            DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                this.m_trapez_load_cancel = false;
                switch (e.ColumnIndex)
                {
                    case 1:
                        {
                            this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex, 
                                ref this.m_last_old_data);
                            break;
                        }
                    case 2:
                        {
                            this.cplDataGridView1_Verteilte.getVal(e.RowIndex, e.ColumnIndex,
                                ref this.m_last_old_data);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// With m_distributed_load_cancel set, shows the beam-length message, restores the saved
        /// value and clears the flag. Otherwise columns 1 to 4 are rewritten with
        /// m_last_verteilte_data.
        /// </summary>
        private void cplDataGridView1_Verteilte_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string text = "";
            if (this.m_distributed_load_cancel)
            {
                int columnIndex = e.ColumnIndex;
                if (columnIndex != 1)
                {
                    if (columnIndex == 2)
                    {
                        text = Cpl_Net.Main.msgGet("ATH_FS_STATIK_181", "Zuerst Balkenlänge ändern");
                    }
                }
                else
                {
                    text = Cpl_Net.Main.msgGet("ATH_FS_STATIK_181", "Zuerst Balkenlänge ändern");
                }
                MessageBox.Show(text, "NORSADEX", MessageBoxButtons.OK, 
                    MessageBoxIcon.Asterisk);
                this.cplDataGridView1_Verteilte.setVal(e.RowIndex, e.ColumnIndex, this.m_last_old_data);
                this.m_distributed_load_cancel = false;
                return;
            }
            int columnIndex2 = e.ColumnIndex;
            if (columnIndex2 >= 1 && columnIndex2 <= 4)
            {
                this.cplDataGridView1_Verteilte.setVal(e.RowIndex, e.ColumnIndex, this.m_last_verteilte_data);
            }
        }

        /// <summary>
        /// lambda0 is stored as material value lambda_knicklaenge with index 0 for each positive
        /// text state, and again on validating; zero or less is ignored.
        /// </summary>
        private void cplTextBox_lambda0_TextChanged(object sender, System.EventArgs e)
        {
            double lambda0 = 0.0;
            this.cplTextBox_lambda0.getVal(ref lambda0);
            if (lambda0 > 0.0)
            {
                this.m_current_statik.modifyMaterial(lambda0, 
                    MaterialEditType.lambda_knicklaenge, 0);
                this.DoAll(4);
            }
        }

        private void cplTextBox_lambda0_Validating(object sender, 
            System.ComponentModel.CancelEventArgs e)
        {
            double lambda0 = 0.0;
            this.cplTextBox_lambda0.getVal(ref lambda0);
            if (lambda0 > 0.0)
            {
                this.m_current_statik.modifyMaterial(lambda0, 
                    MaterialEditType.lambda_knicklaenge, 0);
                this.DoAll(4);
            }
        }

        /// <summary>
        /// Edits m_lastfall_label: Clicked receives the current label and country and returns the
        /// new one. An empty result leaves label, caption and saved object as they were.
        /// </summary>
        private void btn_label_edit_Click(object sender, System.EventArgs e)
        {
            string label = "";
            label = this.m_current_statik.m_lastfall_label;
            string newLabel = this.btn_label_edit.Clicked(label, this.m_current_country);
            if (newLabel.Length > 0)
            {
                this.m_current_statik.m_lastfall_label = newLabel;
                // While m_first is up, the caption shows the label resolved through bezGet for the
                // current country. The favourite save button is enabled and saveEditObj stores the
                // edited object.
                this.m_first = true;
                this.label_lastfall.Text = Cpl_Net.Main.bezGet(
                    this.m_current_statik.m_lastfall_label, this.m_current_country);
                this.peldetroFavoritCtrl1.SaveBtn.Enabled = true;
                this.saveEditObj();
                this.m_first = false;
            }
        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
