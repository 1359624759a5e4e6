using Cpl_Net;
using QuavaNor.Tests.Dialogs;
using QuavaNor.Tests.RalvoNorStart;
using QuavaNorSharp.Dialoge;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_build_audit2 (BuildAuditCmd) and ath_panel_overview through AthCommands.</summary>
    [Collection("HostShell")]
    public class BuildJobsTests
    {
        /// <summary>A bar as the bar insert makes it: typed BAR, carrying its definition.</summary>
        private static Ename Bar(Ename definition, string order)
        {
            var bar = new Ename(StepExportTests.AddToModelSpace(new LispRoutines.Bar(new Point3d(0, 0, 0), new Point3d(1000, 0, 0))));
            using (var fp = DtaFilePointer.open(DtaType.BAR, DtaFilePointer.kReadWrite, bar))
            {
                fp.set(new object[] { "", "TYPE" }, "BAR");
                fp.set(new object[] { "", "DEF" }, definition);
                fp.set("ORDER", order);
            }
            return bar;
        }

        // Without a chosen project nothing is audited. A lot of a project (made in the build
        // dialog) holding bars can be chosen in production mode; the audit reads its project's
        // bars by their definition with the item numbers they carry.
        [Fact]
        public void ath_build_audit2_reads_the_item_numbers_of_the_chosen_projects_bars()
        {
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_Cancel"))
                Assert.Equal(0, AthJob.Call("ath_build_audit2"));

            Main.cfgSet("*BUILD*", null);
            BuildDialogsTests.AddInSelectDialog("P7", null);
            BuildDialogsTests.AddInSelectDialog("L7", null);
            Ename lot = new Ename();
            Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref lot);
            Ename definition = new Ename(0x6437000301);
            using (var fp = DtaFilePointer.open(DtaType.BAR_DEF, DtaFilePointer.kReadWrite, definition))
                fp.set("LABEL", "Rohr 40");
            Ename[] bars = { Bar(definition, "A1"), Bar(definition, "A2") };
            bool ok = false;
            try
            {
                var browser = new QuavaNorSharp.Models.AthProject.ProjectObserver(new NetCommands.ACADScene(AcCore.Application.DocumentManager.MdiActiveDocument));
                var node = (QuavaNorSharp.Models.AthProject.Node)browser.ReadProjects().FindItem(lot);
                Assert.Equal(2, browser.CreateItems(bars, node).Count);

                Main.cfgSet("*BUILD_AUDIT*", null);
                using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_OK", f => ok = BarAndSheetDialogsTests.Find<System.Windows.Forms.Button>(f, "btn_OK").Enabled))
                    AthJob.Call("ath_build_audit2");
            }
            finally
            {
                foreach (var bar in bars) Main.entDel(bar);
            }
            Assert.True(ok);
            object[] key = { "*BUILD_AUDIT*", "MAP", "BAR", definition.e0.ToString("X") };
            var numbers = new string[0];
            var objects = new Ename[0];
            string label = "";
            Assert.True(Main.cfgGet(new object[] { key, "ORDER" }, ref numbers) && Main.cfgGet(new object[] { key, "REF" }, ref objects) && Main.cfgGet(new object[] { key, "LABEL" }, ref label));
            Assert.Equal(new[] { "A1", "A2" }, numbers);
            Assert.Equal(bars, objects);
            Assert.Equal("Rohr 40", label);
            Main.cfgSet("*BUILD*", null);
        }

        [Fact]
        public void ath_panel_overview_without_a_chosen_build_ends_and_clears_the_selections_panel_filter()
        {
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_Cancel"))
                Assert.NotEqual(1, AthJob.Call("ath_panel_overview"));

            string filter = null;
            Main.cfgGet(new object[] { "*BUILD*", "FILTER" }, ref filter);
            Assert.Equal("", filter);
        }
    }
}
