using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs8;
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
            Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "STEP");
            StairDlg dlg = new StairDlg();
            string page = null, section = null;
            Dialogs8Tests.ShowAndPress(dlg, "btn_Cancel", f =>
            {
                page = Dialogs8Tests.Find<TabControl>(f, "TabCtrl").SelectedTab.Name;
                section = Dialogs8Tests.Find<Label>(f, "label5").Text;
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
            Point3d end = StairDlg.cpl_stair_calc_steps(ref steps, prop, "WALL", 0, "LANDING", 180, false, true, 3, false, false);
            // three treads of 270 rising 180 each, then the end tread
            Assert.Equal(3 * 270 + 270, end.x, 6);
            Assert.Equal(4 * 180, end.y, 6);
            Assert.Equal(4, steps.len());
        }
    }
}
