using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using Xunit;
using AthJob = QuavaNor.Tests.RalvoNorStart.AthJob;

namespace QuavaNor.Tests.Dialogs
{
    // ath_build_select_dial, ath_build_select_prod_dial, ath_build_group_edit_dial and
    // ath_build_solid_edit_dial, called through AthCommands' methods
    // (`new Dlg(); dlg.ShowDialog(); return dlg.m_ret;`).
    public class BuildDialogsTests
    {
        static BuildDialogsTests() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BarAndSheetDialogsTests).TypeHandle); }

        // Nothing chosen in the tree: OK is off, the dialog closes with Cancel's 0. A lot chosen
        // (the one the tree shows, its FILTER) stays chosen on OK, which gives 1.
        [Fact]
        public void BuildSelect_dial_offers_OK_only_for_a_choice()
        {
            Main.cfgSet("*BUILD*", null);
            bool ok = true;
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_Cancel", f => ok = BarAndSheetDialogsTests.Find<Button>(f, "btn_OK").Enabled))
                Assert.Equal(0, AthJob.Call("ath_build_select_dial"));
            Assert.False(ok);

            Ename lot = new Ename(0x6438000021);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.DEFAULT, DtaFilePointer.kReadWrite, lot);
            fp.set(new object[] { "", "TYPE" }, "LOT");
            fp.set("NAME", "L1");
            DtaFilePointer.close(ref fp);
            Main.cfgSet(new object[] { "*BUILD*", "FILTER" }, lot);
            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 1);
            Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, lot);
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_OK"))
                Assert.Equal(1, AthJob.Call("ath_build_select_dial"));
            Ename chosen = new Ename();
            Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref chosen);
            Main.cfgSet("*BUILD*", null);
            Assert.Equal(lot, chosen);
        }

        /// <summary>Hinzufügen in ath_build_select_dial with the name (and offer) typed into the new order's dialog,
        /// confirmed; the texts the tree shows then, one line a node, indented by its depth.</summary>
        internal static string AddInSelectDialog(string name, string offer)
        {
            string tree = "";
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_Cancel", f =>
            {
                using (BarAndSheetDialogsTests.PressWhenOpen<BuildObjNewDlg>("btn_OK", g =>
                {
                    DialogsElem.DialogsElemTests.Enter(BarAndSheetDialogsTests.Find<QuavaNorSharp.Controls.cplTextBox>(g, "name_tb"), name);
                    if (offer != null) DialogsElem.DialogsElemTests.Enter(BarAndSheetDialogsTests.Find<QuavaNorSharp.Controls.cplTextBox>(g, "offer_tb"), offer);
                }))
                    BarAndSheetDialogsTests.Find<Button>(f, "add_btn").PerformClick();
                foreach (TreeNode n in BarAndSheetDialogsTests.Find<TreeView>(f, "project_tv").Nodes) tree += Lines(n, "");
            }))
                AthJob.Call("ath_build_select_dial");
            return tree;
        }

        private static string Lines(TreeNode node, string indent)
        {
            string s = indent + node.Text + "\n";
            foreach (TreeNode child in node.Nodes) s += Lines(child, indent + " ");
            return s;
        }

        // Hinzufügen with no order chosen (ACT 0) makes a project of the drawing, shown under its
        // name and offer; with the project chosen, each new order is a lot of it.
        [Fact]
        public void BuildSelect_dial_adds_a_project_and_lots_of_it_to_the_tree()
        {
            Main.cfgSet("*BUILD*", null);
            Assert.Contains("\n P1 A1\n", AddInSelectDialog("P1", "A1"));
            Ename project = new Ename();
            Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref project);

            AddInSelectDialog("L1", null);
            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 1);
            Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, project);
            Assert.Contains("\n P1 A1\n  L1\n  L2\n", AddInSelectDialog("L2", null));
            Main.cfgSet("*BUILD*", null);
        }

        // In production mode Cancel gives 2 (DialogResult.Cancel), which SelectNode reads as
        // not confirmed.
        [Fact]
        public void BuildSelect_prod_dial_returns_m_ret()
        {
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_Cancel"))
                Assert.Equal(2, AthJob.Call("ath_build_select_prod_dial"));
        }

        // The group's count must be set: the count box refuses an empty or zero value with a
        // message box when the dialog closes. A configured name base ending in 0 is proposed
        // incremented once; a name typed in is stored trimmed as the box is left.
        [Fact]
        public void BuildGroupEdit_dial_proposes_the_next_name_of_a_base_ending_in_0()
        {
            Main.cfgSet("*GROUP*", null);
            Main.cfgSet(new object[] { "*GROUP*", "NBR" }, 2);
            Main.cfgSet(new object[] { "C3D", "OFFER", "GROUP" }, "G0");
            string name = null, nbr = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildGroupEditDlg>("btn_OK", f =>
            {
                TextBox nameTb = BarAndSheetDialogsTests.Find<TextBox>(f, "nameTb");
                name = nameTb.Text;
                nbr = BarAndSheetDialogsTests.Find<TextBox>(f, "nbrTb").Text;
                nameTb.Focus();
                nameTb.Text = " G5 ";
                BarAndSheetDialogsTests.Find<TextBox>(f, "nbrTb").Focus();
            }))
                Assert.Equal(1, AthJob.Call("ath_build_group_edit_dial"));
            Assert.Equal("G1", name);
            Assert.Equal("2", nbr);
            string stored = "";
            Main.cfgGet(new object[] { "*GROUP*", "NAME" }, ref stored);
            Assert.Equal("G5", stored);
        }

        // The solid's article and its area, given in mm², shown in m².
        [Fact]
        public void BuildSolidEdit_dial_shows_the_article_and_the_area_in_square_metres()
        {
            Main.cfgSet("*SOLID*", null);
            Main.cfgSet(new object[] { "*SOLID*", "ORDER" }, "A-17");
            Main.cfgSet(new object[] { "*SOLID*", "AREA" }, 2500000.0);
            string title = null, order = null, area = null;
            using (BarAndSheetDialogsTests.PressWhenOpen<BuildSolidEditDlg>("btn_Cancel", f =>
            {
                title = f.Text;
                order = BarAndSheetDialogsTests.Find<Label>(f, "orderLbl").Text;
                area = BarAndSheetDialogsTests.Find<Label>(f, "areaLbl").Text;
            }))
                Assert.Equal(0, AthJob.Call("ath_build_solid_edit_dial"));
            Assert.Equal("Volumenkoerper", title);
            Assert.Equal("A-17", order);
            Assert.Equal("2.500 m²", area.Replace(',', '.'));
        }
    }
}
