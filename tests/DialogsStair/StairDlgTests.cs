/*
 * These tests check that StairDlg opens on the page named by the configured MODE and that its
 * PRESET section headers open and close. They test the static step and flight calculations, and
 * that StairStyleEditDlg returns its parameters. The flight-calculation tests use InputLanding,
 * which builds the record in memory rather than on a drawing entity, and they check what
 * cpl_stair_calc keeps and drops in its result.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs;
using Xunit;

namespace QuavaNor.Tests.DialogsStair
{
    // The stair dialog (no job of AthCommands opens it): it opens under Xvfb on the page of the
    // last MODE, and its static step calculation, which the stair style editor calls, works.
    public class StairDlgTests
    {
        static StairDlgTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.DialogsStair." + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void StairDlg_opens_on_the_page_of_MODE_and_Cancel_returns_0()
        {
            // With MODE set to STEP, the dialog is expected to select the tab named step_tab.
            Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "STEP");
            StairDlg dlg = new StairDlg();
            string page = null, section = null;
            BarAndSheetDialogsTests.ShowAndPress(dlg, "btn_Cancel", f =>
            {
                page = BarAndSheetDialogsTests.Find<TabControl>(f, "TabCtrl").SelectedTab.Name;
                section = BarAndSheetDialogsTests.Find<Label>(f, "label5").Text;
            });
            Assert.Equal("step_tab", page);
            // no stair in the drawing: the first section, shown as a platform
            Assert.Equal("1 Podest", section);
            Assert.Equal(0, dlg.m_ret);
        }

        [Fact]
        public void Calc_steps_returns_the_flight_end_and_adds_a_tread_per_step()
        {
            DataItem prop = new DataItem();
            prop.set("A", 270.0);
            prop.set("A_THICK", 40.0);
            prop.set("U", 30.0);
            Vertex2Array steps = new Vertex2Array();
            // Trace: 3 steps with a tread of 270 and a rise of 180, plus the end tread, give x = 4
            // × 270 = 1080.
            Point3d end = StairDlg.cpl_stair_calc_steps(ref steps, prop, "WALL", 0, "LANDING", 180, false, true, 3, false, false);
            // three treads of 270 rising 180 each, then the end tread
            Assert.Equal(3 * 270 + 270, end.x, 6);
            // The end tread rises as well, so y = 4 × 180 = 720, and the step array holds 4
            // entries.
            Assert.Equal(4 * 180, end.y, 6);
            Assert.Equal(4, steps.len());
        }

        // a stair of one landing given by its outline (1000 x 800)
        static DtaFilePointer InputLanding()
        {
            // This pointer is not opened on an entity; it only holds the record passed to
            // cpl_stair_calc.
            var fp = new DtaFilePointer();
            fp.set(new object[] { "C", 0, "TYPE" }, "PLATFORM");
            fp.set(new object[] { "C", 0, "CTYPE" }, "INPUT");
            fp.set(new object[] { "C", 0, "CONS" }, "LANDING");
            // The landing's outline is 1000 by 800, built by Main.gOutline.
            fp.set(new object[] { "C", 0, "INPUT", "OUTL" }, Main.gOutline(1, new double[] { 1000, 800 }));
            return fp;
        }

        [Fact]
        public void Calc_takes_a_last_input_landing_without_an_arrival_line()
        {
            DataItem res = StairDlg.cpl_stair_calc(InputLanding());
            Assert.NotNull(res.get(new object[] { "C", 0, "OUTL" }));
            // No arrival line was given, so the result has an outline but no END POINT.
            Assert.Null(res.get(new object[] { "C", 0, "END", "POINT" }));
        }

        [Fact]
        public void Calc_skips_a_key_under_C_that_is_no_part_number()
        {
            DtaFilePointer fp = InputLanding();
            // An arrival line from (0, 800) to (1000, 800) is added, so this landing has one,
            // unlike the previous test.
            fp.set(new object[] { "C", 0, "INPUT", "ARRIVE", "VL" }, new VertexArray(new Vertex(new Point3d(0, 800), new Point3d(1000, 800))));
            // NAME is a string key beside the numbered parts under C. The calculation must leave
            // it out of the result without failing.
            fp.set(new object[] { "C", "NAME" }, "Podest");
            DataItem res = StairDlg.cpl_stair_calc(fp);
            Assert.NotNull(res.get(new object[] { "C", 0, "OUTL" }));
            Assert.Null(res.get(new object[] { "C", "NAME" }));
        }

        [Fact]
        public void Preset_section_header_opens_its_section_and_closes_it_again()
        {
            Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "PRESET");
            // Clearing PRESET_MODE means no section is open when the dialog starts.
            Main.cfgSet(new object[] { "*STAIR*", "PRESET_MODE" }, null);
            StairDlg dlg = new StairDlg();
            string opened = null, closed = null;
            bool expanded = false;
            BarAndSheetDialogsTests.ShowAndPress(dlg, "btn_OK", f =>
            {
                CplModalPopup course = BarAndSheetDialogsTests.Find<CplModalPopup>(f, "preset_course_mp");
                // The first click is expected to store COURSE as PRESET_MODE and expand the popup;
                // the second click closes it again.
                course.InternalButton.PerformClick();
                Main.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref opened);
                expanded = course.IsExpanded;
                course.InternalButton.PerformClick();
                // closed is preset to "", so it stays "" if the key is removed; the assertion
                // therefore accepts either a removed key or an empty value.
                closed = "";
                Main.cfgGet(new object[] { "*STAIR*", "PRESET_MODE" }, ref closed);
            });
            Assert.Equal("COURSE", opened);
            Assert.True(expanded);
            Assert.Equal("", closed);
            Assert.Equal(1, dlg.m_ret);
        }

        [Fact]
        public void Style_editor_OK_returns_the_parameters_it_leaves()
        {
            // as StairDlg's depart/arrive edit buttons open it, after cpl_stair_style_edit_init
            Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", "D" }, 12.5);
            DataItem parm;
            // closing validates only the focused box, as on Windows (Mono validates them all)
            using (BarAndSheetDialogsTests.PressWhenOpen<StairStyleEditDlg>("btn_OK", f => QuavaNor.Tests.Dialogs.LeaderAndPartDialogsTests.ValidateOnlyFocused(f, f.ActiveControl)))
                parm = StairStyleEditDlg.ath_stair_style_edit();
            double d = 0;
            Assert.True(parm.get("D", ref d));
            Assert.Equal(12.5, d);
        }
    }
}
