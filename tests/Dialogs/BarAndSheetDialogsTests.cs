using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using Xunit;
using AthJob = QuavaNor.Tests.RalvoNorStart.AthJob;

namespace QuavaNor.Tests.Dialogs
{
    // Each job of AthCommands that opens one of these dialogs, called through its method: the
    // dialog runs modal under Xvfb, a timer edits its controls and presses a button, and the test
    // checks what the method returns or leaves in the configuration. Dialogs that other dialogs
    // open are shown directly.
    public class BarAndSheetDialogsTests
    {
        static BarAndSheetDialogsTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.BarAndSheetDialogs." + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Handles the events still waiting on this thread (left by forms closed before): else the next modal
        /// dialog's loop may take them and end at once, before it is shown.
        /// </summary>
        internal static void FlushEvents() => Application.DoEvents();

        internal static T Find<T>(Form f, string name) where T : Control
        {
            Control[] found = f.Controls.Find(name, true);
            if (found.Length > 0)
                return (T)found[0];
            // Mono leaves the pages of a tab control that were not shown yet out of the search.
            return (T)f.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(f);
        }

        /// <summary>
        /// Shows the dialog; once shown, runs the edit and presses the button. An edit that
        /// throws, or a button that is disabled, would leave the modal dialog open and the test
        /// run hanging: the dialog is closed then, and the edit's exception thrown once it is.
        /// </summary>
        internal static void ShowAndPress(Form f, string button, Action<Form> edit = null)
        {
            Exception error = null;
            FlushEvents();
            f.Shown += (s, e) =>
            {
                try { edit?.Invoke(f); }
                catch (Exception ex) { error = ex; }
                Find<Button>(f, button).PerformClick();
                if (f.Visible && f.DialogResult == DialogResult.None) f.Close();
            };
            f.ShowDialog();
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// For dialogs that a static method creates and shows: a timer finds the open dialog of
        /// the type, runs the edit and presses the button. It acts one tick after it first sees
        /// the dialog, so the dialog has filled its controls by then.
        /// </summary>
        internal static IDisposable PressWhenOpen<T>(string button, Action<Form> edit = null) where T : Form
        {
            FlushEvents();
            Timer timer = new Timer { Interval = 50 };
            Form seen = null;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        if (f != seen)
                        {
                            seen = f;
                            return;
                        }
                        timer.Stop();
                        try { edit?.Invoke(f); }
                        finally
                        {
                            Find<Button>(f, button).PerformClick();
                            if (f.Visible && f.DialogResult == DialogResult.None) f.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static string Cfg(params object[] path)
        {
            string s = "";
            Main.cfgGet(path, ref s);
            return s;
        }

        // The menus' values: T (RTT) for OK, nil (RTNIL) else.
        private static readonly Autodesk.AutoCAD.DatabaseServices.TypedValue RTT = new Autodesk.AutoCAD.DatabaseServices.TypedValue(5021), RTNIL = new Autodesk.AutoCAD.DatabaseServices.TypedValue(5019);

        // ath_ehseet_project_menu: the dialog writes each change at once; on Cancel (m_ret 0) the
        // method sets back the PROJECT entry it copied before.
        private static object ESheetProjectMenu(string button, Action<Form> edit)
        {
            using (PressWhenOpen<ESheetProjectDlg>(button, edit))
                return AthJob.Call("ath_ehseet_project_menu");
        }

        [Fact]
        public void ESheetProject_menu_keeps_the_edge_mode_on_OK_and_sets_it_back_on_Cancel()
        {
            Main.cfgSet(new object[] { "*EASY_SHEET*", "PROJECT", "EDGE" }, "BLK");
            Main.cfgSet(new object[] { "*EASY_SHEET*", "PROJECT", "HIDDEN" }, 0);
            bool blkShown = false;
            Assert.Equal(RTNIL, ESheetProjectMenu("btn_Cancel", f =>
            {
                blkShown = Find<RadioButton>(f, "blkRadio").Checked;
                Find<RadioButton>(f, "solidRadio").Checked = true;
                Find<CheckBox>(f, "hiddenChk").Checked = true;
            }));
            Assert.True(blkShown);
            Assert.Equal("BLK", Cfg("*EASY_SHEET*", "PROJECT", "EDGE"));
            Assert.Equal("0", Cfg("*EASY_SHEET*", "PROJECT", "HIDDEN"));

            Assert.Equal(RTT, ESheetProjectMenu("btn_OK", f => Find<RadioButton>(f, "matRadio").Checked = true));
            Assert.Equal("MAT", Cfg("*EASY_SHEET*", "PROJECT", "EDGE"));
        }

        [Fact]
        public void ESheetUnfoldDim_menu_switches_dimensions_on_with_all_three_kinds_and_sets_them_back_on_Cancel()
        {
            Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION" }, null);
            Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "IS_DIM" }, 1);
            Func<string, Action<Form>, object> menu = (button, edit) =>
            {
                using (PressWhenOpen<ESheetUnfoldDimDlg>(button, edit))
                    return AthJob.Call("ath_ehseet_unfold_dim_menu");
            };

            // IS_DIM without any kind of dimension shows as off.
            bool shownOn = true;
            Assert.Equal(RTNIL, menu("btn_Cancel", f =>
            {
                shownOn = Find<CheckBox>(f, "isDimChk").Checked;
                Find<CheckBox>(f, "isDimChk").Checked = true;
            }));
            Assert.False(shownOn);
            Assert.Equal("1", Cfg("*EASY_SHEET*", "DIMENSION", "IS_DIM"));
            Assert.Equal("", Cfg("*EASY_SHEET*", "DIMENSION", "DIM", "HOLE"));

            bool holeEnabled = false;
            Assert.Equal(RTT, menu("btn_OK", f =>
            {
                Find<CheckBox>(f, "isDimChk").Checked = true;
                holeEnabled = Find<CheckBox>(f, "dimHoleChk").Enabled;
            }));
            Assert.True(holeEnabled);
            foreach (string k in new[] { "EXTMAX", "EDGE", "HOLE" })
                Assert.Equal("1", Cfg("*EASY_SHEET*", "DIMENSION", "DIM", k));
            Assert.Equal("1", Cfg("*EASY_SHEET*", "DIMENSION", "IS_DIM"));
        }

        // quavanor3d_project_dial: the dialog stores each choice in the BUILD_PROJECT attributes
        // at once.
        [Fact]
        public void C3dProject_dial_stores_the_choices_in_the_BUILD_PROJECT_attributes()
        {
            AttributeMgr att = new AttributeMgr("BUILD_PROJECT");
            att.att_reset();
            DataItem objects = new DataItem();
            objects.set("BAR", 1);
            objects.set("PANEL", 1);
            att.att_set("OBJECTS", objects);

            bool barShown = false;
            using (PressWhenOpen<C3dProjectDlg>("btn_OK", f =>
            {
                barShown = Find<CheckBox>(f, "isBarChk").Checked;
                Find<RadioButton>(f, "isWcsRadio").Checked = true;
                Find<CheckBox>(f, "isPanelChk").Checked = false;
            }))
                Assert.Equal(1, AthJob.Call("quavanor3d_project_dial"));
            Assert.True(barShown);

            att = new AttributeMgr("BUILD_PROJECT");
            string target = "";
            string[] include = new string[0];
            att.att_get("TARGET", ref target);
            att.att_get("INCLUDE", ref include);
            Assert.Equal("WCS", target);
            Assert.Equal(new[] { "BAR" }, include);
        }

        private static void WorkshopLayout()
        {
            Main.cfgSet("*BAR_EXT*", null);
            Main.cfgSet("*DWT*", null);
            Main.cfgSet(new object[] { "*WORKSHOP*", "CFG" }, "*BAR_EXT*");
            Main.cfgSet(new object[] { "*BAR_EXT*", "DWT" }, "A3.dwt");
            Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "LAYOUT" }, "L1");
            foreach (string att in new[] { "AUFTR", "MASST", "NOTE" })
            {
                Main.cfgSet(new object[] { "*DWT*", "A3.dwt", "LAYOUT", "L1", "CAPTION", "ATT", att, "LABEL" }, att.ToLower());
                Main.cfgSet(new object[] { "*DWT*", "A3.dwt", "LAYOUT", "L1", "CAPTION", "ATT", att, "VALUE" }, "v-" + att);
            }
            Main.cfgSet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "OLD" }, "FILE");
        }

        // (ath_bar_workshop_att_binds "CAPTION" 1): binds the layout's attributes that carry a
        // default name to their automatic value and drops binds of attributes the layout lacks;
        // the values offered afterwards are only those not bound yet.
        [Fact]
        public void Bar_workshop_att_binds_binds_the_default_names_and_offers_the_rest()
        {
            WorkshopLayout();
            Assert.Null(AthJob.Call("ath_bar_workshop_att_binds", "CAPTION", 1));
            DataItem binds = BarWorkshopAttDlg.ath_bar_workshop_att_binds("CAPTION", false);
            Assert.Equal("CCOM", Cfg("*BAR_EXT*", "BIND", "CAPTION", "AUFTR"));
            Assert.Equal("SCALE", Cfg("*BAR_EXT*", "BIND", "CAPTION", "MASST"));
            Assert.Null(Main.cfgGet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "NOTE" }));
            Assert.Null(Main.cfgGet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "OLD" }));
            Assert.Null(binds.get("CCOM"));
            Assert.Null(binds.get("SCALE"));
            string len = "", file = "";
            binds.get("LEN", ref len);
            binds.get("FILE", ref file);
            Assert.Equal("Länge", len);
            Assert.Equal("Datei", file);
        }

        // BgrWorkshopDlg opens the attribute dialog for *BGR_EXT*; here for *BAR_EXT*: the grid
        // shows a bound attribute's automatic value, the others their text; a mode whose layout
        // has no attributes disables the list and says so.
        [Fact]
        public void BarWorkshopAtt_dialog_shows_binds_and_warns_of_a_layout_without_frame()
        {
            WorkshopLayout();
            Main.cfgSet(new object[] { "*BAR_EXT*", "BIND", "CAPTION", "MASST" }, "SCALE");
            Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "MODE" }, "CAPTION");
            BarWorkshopAttDlg dlg = new BarWorkshopAttDlg("*BAR_EXT*");
            int rows = 0;
            string masst = null, note = null, msg = null;
            bool listEnabled = true;
            ShowAndPress(dlg, "btn_OK", f =>
            {
                DataGridView grid = Find<DataGridView>(f, "dgv_att_lst");
                rows = grid.Rows.Count;
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    string label = Convert.ToString(grid.Rows[i].Cells[0].Value);
                    if (label == "masst") masst = Convert.ToString(grid.Rows[i].Cells[1].Value);
                    if (label == "note") note = Convert.ToString(grid.Rows[i].Cells[1].Value);
                }
                Find<RadioButton>(f, "radio_frame").PerformClick();
                listEnabled = grid.Enabled;
                msg = Find<Label>(f, "lbl_msg").Text;
            });
            Assert.Equal(1, dlg.m_ret);
            Assert.Equal(3, rows);
            Assert.Equal("[M 1:*]", masst);
            Assert.Equal("v-NOTE", note);
            Assert.False(listEnabled);
            Assert.Equal("Kein Planrahmen im Layout", msg);
            Assert.Equal("FRAME", Cfg("*BAR_EXT*", "DRAWING", "MODE"));
        }

        // ath.cs and BarUseCmd call BarParmDlg.ath_bar_parm: it notes the object, opens the
        // dialog and gives true for OK; Cancel sets the *BAR_PARM* entry back to what it was when
        // the dialog opened.
        [Fact]
        public void Bar_parm_gives_OK_and_sets_the_parameters_back_on_Cancel()
        {
            Main.cfgSet("*BAR_PARM*", null);
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, 5.0);
            Func<string, Action<Form>, bool> parm = (button, edit) =>
            {
                using (PressWhenOpen<BarParmDlg>(button, edit))
                    return BarParmDlg.ath_bar_parm("BAR1");
            };
            Assert.False(parm("btn_Cancel", f => Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, 7.0)));
            double ang = 0;
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, ref ang);
            Assert.Equal(5.0, ang);
            Assert.Equal("BAR1", Cfg("*BAR_PARM*", "OBJ"));
            Assert.True(parm("btn_OK", null));
        }

        // ath_bar_prop_dial: its tabs draw the bar the
        // kernel computes (barCalc), which the stand-in leaves empty: opened here without a tab
        // mode, on an object that is no parametric bar, the parameter tab stays closed.
        [Theory]
        [InlineData("btn_OK", 1)]
        [InlineData("btn_Cancel", 0)]
        public void BarProp_dial_returns_m_ret_and_closes_parameters_of_a_plain_bar(string button, int expected)
        {
            Main.cfgSet("*BAR_PROP*", null);
            bool parmEnabled = true;
            string title = null;
            using (PressWhenOpen<BarPropDlg>(button, f =>
            {
                title = f.Text;
                parmEnabled = Find<TabPage>(f, "parmTab").Enabled;
            }))
                Assert.Equal(expected, AthJob.Call("ath_bar_prop_dial"));
            Assert.Equal("Eigenschaften", title);
            Assert.False(parmEnabled);
        }

        // RegionDlg and ScordDlg open DrillDlg for a drill and take *HZ_DRILL* on OK. The
        // diameter is shown from *HZ_DRILL* in the drawing's unit; OK and Cancel both set the
        // dialog's mode back to MAIN.
        [Theory]
        [InlineData("btn_OK", 1)]
        [InlineData("btn_Cancel", 0)]
        public void Drill_dialog_shows_the_diameter_and_sets_its_mode_back(string button, int expected)
        {
            Main.cfgSet("*HZ_DRILL*", null);
            Main.cfgSet(new object[] { "*HZ_DRILL*", "D" }, 10.0);
            Main.cfgSet(new object[] { "*DRILL*", "MODE" }, "ADMIN");
            DrillDlg dlg = new DrillDlg();
            string shown = null, unit = null, title = null;
            ShowAndPress(dlg, button, f =>
            {
                title = f.Text;
                shown = Find<TextBox>(f, "tb_hz_d").Text;
                unit = Find<Label>(f, "lbl_d_unit").Text;
            });
            Assert.Equal(expected, dlg.m_ret);
            Assert.Equal("Bohrung", title);
            Assert.Equal(10.0, double.Parse(shown.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("mm", unit);
            Assert.Equal("MAIN", Cfg("*DRILL*", "MODE"));
        }

        // ath_bgr_workshop_dial: the templates offered are
        // the application's peldetro_work*.dwt, shown without that part of the name; a stored
        // template that is no longer there gives way to the first one.
        [Fact]
        public void BgrWorkshop_dial_offers_the_work_templates_and_stores_the_target()
        {
            string dir = Main.regRead("PELDETRO", "DataLocal");
            foreach (string n in new[] { "peldetro_work_A3.dwt", "peldetro_work_A4.dwt", "other.dwt" })
                File.WriteAllText(Path.Combine(dir, n), "");
            Main.cfgSet("*BGR_EXT*", null);
            Main.cfgSet(new object[] { "*BGR_EXT*", "DWT" }, "gone");
            Main.cfgSet(new object[] { "*DWT*", "peldetro_work_A3", "LAYOUT", "L1", "CAPTION", "NAME" }, "SCHRIFTFELD");

            string[] forms = null;
            using (PressWhenOpen<BgrWorkshopDlg>("btn_OK", f =>
            {
                ComboBox cb = Find<ComboBox>(f, "dwt_cb");
                forms = new string[cb.Items.Count];
                cb.Items.CopyTo(forms, 0);
                Find<RadioButton>(f, "ucs_radio").PerformClick();
            }))
                Assert.Equal(1, AthJob.Call("ath_bgr_workshop_dial"));
            Assert.Equal(new[] { "A3", "A4" }, forms);
            Assert.Equal("peldetro_work_A3", Cfg("*BGR_EXT*", "DWT"));
            Assert.Equal("UCS", Cfg("*BGR_EXT*", "TARGET"));
        }

        // ath_bar_cs_edit_dial (`new BarCsEditDlg(cmd)`, returns m_ret): a shear given by angles
        // shows them in degrees and leaves the shear button on.
        [Fact]
        public void BarCsEdit_dial_shows_the_shear_angles_in_degrees()
        {
            Main.cfgSet("*CS_EDIT*", null);
            Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR", "ROT" }, Math.PI / 4);
            Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR", "TILT" }, Math.PI / 6);
            string rot = null, tilt = null;
            bool shear = false;
            using (PressWhenOpen<BarCsEditDlg>("btn_OK", f =>
            {
                rot = Find<Label>(f, "lbl_rot").Text;
                tilt = Find<Label>(f, "lbl_tilt").Text;
                shear = Find<Button>(f, "btn_shear").Enabled;
            }))
                Assert.Equal(1, AthJob.Call("ath_bar_cs_edit_dial"));
            Assert.Equal("45.0", rot.Replace(',', '.').TrimEnd('\u00B0'));
            Assert.Equal("30.0", tilt.Replace(',', '.').TrimEnd('\u00B0'));
            Assert.True(shear);
        }

        // ath_bar_cs_edit_dial's "Scheren" opens ObjShearDlg (ath_bar_cs_shear_menu) with the
        // shear's angles; its reset drops the shear at once, Cancel sets *CS_EDIT* back, OK keeps it.
        [Fact]
        public void BarCsShear_menu_resets_the_shear_on_OK_and_sets_it_back_on_Cancel()
        {
            Main.cfgSet("*CS_EDIT*", null);
            Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR", "ROT" }, Math.PI / 4);
            Func<string, string> shear = button =>
            {
                string rot = null;
                using (PressWhenOpen<ObjShearDlg>(button, f =>
                {
                    rot = Find<TextBox>(f, "tb_rot").Text;
                    Find<Button>(f, "btn_reset").PerformClick();
                }))
                using (PressWhenOpen<BarCsEditDlg>("btn_OK", f => Find<Button>(f, "btn_shear").PerformClick()))
                    Assert.Equal(1, AthJob.Call("ath_bar_cs_edit_dial"));
                return rot;
            };
            Assert.Equal("45.0", shear("btn_Cancel").Replace(',', '.').TrimEnd('\u00B0'));
            Assert.NotNull(Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" }));
            shear("btn_OK");
            Assert.Null(Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" }));
        }

        // BarCsEditDlg's "Schnitt" opens BarCsPropDlg: each click is written to the bar's
        // *ATH_OBJ_PROP* entry; Cancel sets it back, "Vorgabe" removes the value.
        [Fact]
        public void BarCsProp_writes_the_drawing_mode_and_sets_it_back_on_Cancel()
        {
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*BAR*" }, null);
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*BAR*", "DRAW" }, "K");
            bool outlShown = false;
            using (PressWhenOpen<BarCsPropDlg>("btn_Cancel", f =>
            {
                outlShown = Find<RadioButton>(f, "outl_radio").Checked;
                Find<RadioButton>(f, "hatched_radio").PerformClick();
            }))
                Assert.False(BarCsPropDlg.ath_bar_cs_prop());
            Assert.True(outlShown);
            Assert.Equal("K", Cfg("*ATH_OBJ_PROP*", "*BAR*", "DRAW"));

            using (PressWhenOpen<BarCsPropDlg>("btn_OK", f =>
            {
                Find<RadioButton>(f, "default_radio").PerformClick();
                Find<RadioButton>(f, "islay_1_radio").PerformClick();
            }))
                Assert.True(BarCsPropDlg.ath_bar_cs_prop());
            Assert.Null(Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*BAR*", "DRAW" }));
            Assert.Equal("1", Cfg("*ATH_OBJ_PROP*", "*BAR*", "IS_LAY"));
        }

        // DimBglaDlg, ElevationDlg and ElemDlg_Elevation open the outline dimension options
        // through DlDimsetOutlADlg.cpl_dl_dimset_outl_a. Not automatic: the rectangle is on and
        // fixed while the dialog is open, and set back afterwards; Cancel keeps DIM_MODE/OUTL.
        [Fact]
        public void Dimset_outline_options_fix_the_rectangle_while_open_and_set_it_back()
        {
            Main.cfgSet("DIM_MODE", null);
            Main.cfgSet(new object[] { "DIM_MODE", "OUTL", "RE" }, 0);
            Main.cfgSet(new object[] { "DIM_MODE", "OUTL", "GM" }, 1);
            bool reChecked = false, reEnabled = true;
            using (PressWhenOpen<DlDimsetOutlADlg>("btn_Cancel", f =>
            {
                reChecked = Find<CheckBox>(f, "chk_RE").Checked;
                reEnabled = Find<CheckBox>(f, "chk_RE").Enabled;
                Find<CheckBox>(f, "chk_GM").Checked = false;
            }))
                DlDimsetOutlADlg.cpl_dl_dimset_outl_a(false, "ATH", "");
            Assert.True(reChecked);
            Assert.False(reEnabled);
            Assert.Equal("0", Cfg("DIM_MODE", "OUTL", "RE"));
            Assert.Equal("1", Cfg("DIM_MODE", "OUTL", "GM"));
            Assert.Null(Main.cfgGet("*DL_DIM_DATA*"));
        }
    }
}
