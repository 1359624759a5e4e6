using System.Windows.Forms;
using QuavaNorSharp.Dialoge;
using Xunit;

namespace QuavaNor.Tests.Dialogs8
{
    // ath_build_select_dial and ath_build_select_prod_dial, done as AthCommands' methods do
    // them: `new BuildSelectDlg(); dlg.ShowDialog(); return dlg.m_ret;`.
    public class BuildDialogsTests
    {
        static BuildDialogsTests() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs8Tests).TypeHandle); }

        // Nothing chosen in the tree: OK is off, the dialog closes with Cancel's 0.
        [Fact]
        public void BuildSelect_dial_offers_OK_only_for_a_choice()
        {
            BuildSelectDlg dlg = new BuildSelectDlg();
            bool ok = true;
            Dialogs8Tests.ShowAndPress(dlg, "btn_Cancel", f => ok = Dialogs8Tests.Find<Button>(f, "btn_OK").Enabled);
            Assert.False(ok);
            Assert.Equal(0, dlg.m_ret);
        }

        // In production mode Cancel gives 2 (DialogResult.Cancel), which SelectNode reads as
        // not confirmed.
        [Fact]
        public void BuildSelect_prod_dial_returns_m_ret()
        {
            BuildSelectDlg dlg = new BuildSelectDlg();
            dlg._mode = "production";
            Dialogs8Tests.ShowAndPress(dlg, "btn_Cancel");
            Assert.Equal(2, dlg.m_ret);
        }
    }
}
