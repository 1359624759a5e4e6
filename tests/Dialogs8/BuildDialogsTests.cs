using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using Xunit;

namespace QuavaNor.Tests.Dialogs8
{
    // ath_build_select_dial, ath_build_select_prod_dial, ath_build_group_edit_dial and
    // ath_build_solid_edit_dial, done as AthCommands' methods do them:
    // `new Dlg(); dlg.ShowDialog(); return dlg.m_ret;`.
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

        // The group's count must be set: the count box refuses an empty or zero value with a
        // message box when the dialog closes. A configured name base ending in 0 is proposed
        // incremented once.
        [Fact]
        public void BuildGroupEdit_dial_proposes_the_next_name_of_a_base_ending_in_0()
        {
            Main.cfgSet("*GROUP*", null);
            Main.cfgSet(new object[] { "*GROUP*", "NBR" }, 2);
            Main.cfgSet(new object[] { "C3D", "OFFER", "GROUP" }, "G0");
            BuildGroupEditDlg dlg = new BuildGroupEditDlg();
            string name = null, nbr = null;
            Dialogs8Tests.ShowAndPress(dlg, "btn_Cancel", f =>
            {
                name = Dialogs8Tests.Find<TextBox>(f, "nameTb").Text;
                nbr = Dialogs8Tests.Find<TextBox>(f, "nbrTb").Text;
            });
            Assert.Equal(0, dlg.m_ret);
            Assert.Equal("G1", name);
            Assert.Equal("2", nbr);
        }

        [Fact]
        public void BuildSolidEdit_dial_returns_m_ret()
        {
            Main.cfgSet("*SOLID*", null);
            BuildSolidEditDlg dlg = new BuildSolidEditDlg();
            string title = null;
            Dialogs8Tests.ShowAndPress(dlg, "btn_Cancel", f => title = f.Text);
            Assert.Equal(0, dlg.m_ret);
            Assert.Equal("Volumenkoerper", title);
        }
    }
}
