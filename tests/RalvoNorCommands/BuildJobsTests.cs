using Cpl_Net;
using QuavaNor.Tests.Dialogs8;
using QuavaNor.Tests.RalvoNorStart;
using QuavaNorSharp.Dialoge;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_build_audit2 (BuildAuditCmd) and ath_panel_overview through AthCommands.</summary>
    [Collection("HostShell")]
    public class BuildJobsTests
    {
        [Fact]
        public void ath_build_audit2_without_a_chosen_project_ends_with_no_result()
        {
            using (Dialogs8Tests.PressWhenOpen<BuildSelectDlg>("btn_Cancel"))
                Assert.Equal(0, AthJob.Call("ath_build_audit2"));
        }

        [Fact]
        public void ath_panel_overview_without_a_chosen_build_ends_and_clears_the_selections_panel_filter()
        {
            using (Dialogs8Tests.PressWhenOpen<BuildSelectDlg>("btn_Cancel"))
                Assert.NotEqual(1, AthJob.Call("ath_panel_overview"));

            string filter = null;
            Main.cfgGet(new object[] { "*BUILD*", "FILTER" }, ref filter);
            Assert.Equal("", filter);
        }
    }
}
