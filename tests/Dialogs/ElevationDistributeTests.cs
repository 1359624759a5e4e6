using System;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using Xunit;

namespace QuavaNor.Tests.Dialogs
{
    // ath_elevation_distribute_dial, through AthCommands' method (the dialog's m_ret). The caller leaves in
    // *ELEVATION*/DISTRIBUTE the elevation's record (EXR: its TAG and label), the list of
    // quantities per cabinet (OBJ_LST) and the chosen source and target rows. The build tree
    // arranged for it (project P1 and its lots) also serves the group editor's name check.
    public class ElevationDistributeTests
    {
        // The configuration in a folder of the test run's own (BarAndSheetDialogsTests sets it).
        static ElevationDistributeTests() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BarAndSheetDialogsTests).TypeHandle); }

        private static readonly Ename Project = new Ename(0x6439000001);
        private static readonly Ename Lot1 = new Ename(0x6439000002);
        private static readonly Ename Lot2 = new Ename(0x6439000003);
        private static readonly Ename Lot3 = new Ename(0x6439000004);
        private static readonly Ename Project2 = new Ename(0x6439000005);
        private static readonly Ename Lot4 = new Ename(0x6439000006);

        private static void Write(Ename e, params object[] pathsAndValues)
        {
            using (DtaFilePointer fp = DtaFilePointer.open(DtaType.EXR, DtaFilePointer.kReadWrite, e))
                for (int i = 0; i + 1 < pathsAndValues.Length; i += 2)
                    fp.set(pathsAndValues[i], pathsAndValues[i + 1]);
        }

        private static object[] Distribute(params object[] path) => new object[] { "*ELEVATION*", "DISTRIBUTE" }.Concat(path).ToArray();

        private static int Get(params object[] path)
        {
            int n = -1;
            Main.cfgGet(Distribute(path), ref n);
            return n;
        }

        private static void Row(DataItem lst, string key, Ename build, int nbr)
        {
            lst.set(new object[] { key, "KEY" }, key);
            lst.set(new object[] { key, "BUILD" }, build);
            lst.set(new object[] { key, "NBR" }, nbr);
            lst.set(new object[] { key, "TOTAL" }, nbr);
        }

        /// <summary>
        /// Elevation E7 ("Front") to distribute over the lots of project P1: three pieces in L1
        /// (the source), one in L2 (the target).
        /// </summary>
        private static void Arrange()
        {
            Ename el = Main.dictObj(new[] { "CPL_BIM", "E7" }, true);
            Write(el, "TAG", "E7", "LABEL", "Front");
            Write(Project, "NAME", "P1", new object[] { "", "TYPE" }, "PROJECT", "SUB", new[] { Lot1, Lot2 });
            Write(Lot1, "NAME", "L1", "TOP", Project, new object[] { "", "TYPE" }, "LOT");
            Write(Lot2, "NAME", "L2", "TOP", Project, new object[] { "", "TYPE" }, "LOT");
            DataItem lst = new DataItem();
            Row(lst, "P1/L1", Lot1, 3);
            Row(lst, "P1/L2", Lot2, 1);
            Main.cfgSet(Distribute(), null);
            Main.cfgSet(Distribute("EXR"), el);
            Main.cfgSet(Distribute("OBJ_LST"), lst);
            Main.cfgSet(Distribute("SOURCE"), "P1/L1");
            Main.cfgSet(Distribute("TARGET"), "P1/L2");
        }

        private static int Dial(string button, Action<Form> edit)
        {
            using (BarAndSheetDialogsTests.PressWhenOpen<ElevationDistributeDlg>(button, edit))
                return (int)QuavaNor.Tests.RalvoNorStart.AthJob.Call("ath_elevation_distribute_dial");
        }

        private static string Items(Form f, string name)
        {
            ListBox lb = BarAndSheetDialogsTests.Find<ListBox>(f, name);
            return string.Join("|", lb.Items.Cast<object>()) + "@" + lb.SelectedIndex;
        }

        // Cancel gives 0 and leaves the list; ">" moves one piece from the source lot to the
        // target lot at once, and OK gives 1.
        [Fact]
        public void Distribute_dial_shows_the_quantities_and_moves_one_piece()
        {
            Arrange();
            string label = null, source = null, target = null;
            bool moveAll = false;
            Assert.Equal(0, Dial("btn_Cancel", f =>
            {
                label = BarAndSheetDialogsTests.Find<Label>(f, "labelLbl").Text;
                source = Items(f, "sourceLb");
                target = Items(f, "targetLb");
                moveAll = BarAndSheetDialogsTests.Find<Button>(f, "moveAllBtn").Enabled;
            }));
            Assert.Equal("Front", label);
            Assert.Equal("3 x P1/L1|1 x P1/L2@0", source);
            Assert.Equal("3 x P1/L1|1 x P1/L2@1", target);
            Assert.True(moveAll);
            Assert.Equal(3, Get("OBJ_LST", "P1/L1", "NBR"));

            Assert.Equal(1, Dial("btn_OK", f => BarAndSheetDialogsTests.Find<Button>(f, "move1Btn").PerformClick()));
            Assert.Equal(2, Get("OBJ_LST", "P1/L1", "NBR"));
            Assert.Equal(2, Get("OBJ_LST", "P1/L1", "TOTAL"));
            Assert.Equal(2, Get("OBJ_LST", "P1/L2", "NBR"));
            Assert.Equal(2, Get("OBJ_LST", "P1/L2", "TOTAL"));
        }

        // A positioned piece (a row with CPOS under its lot's KEY) moves only alone: ">>" is off
        // for it. ">" gives it a row under the target lot's key, counts it in the target's TOTAL
        // and out of its own lot's, and the source goes back to its lot's row.
        [Fact]
        public void Distribute_dial_moves_a_positioned_piece_alone_under_the_target_lot()
        {
            Arrange();
            DataItem lst = Main.cfgGet(Distribute("OBJ_LST"));
            lst.set(new object[] { "P1/L1", "TOTAL" }, 4);
            lst.set(new object[] { "P1/L1/1", "KEY" }, "P1/L1");
            lst.set(new object[] { "P1/L1/1", "BUILD" }, Lot1);
            lst.set(new object[] { "P1/L1/1", "CPOS" }, "1");
            Main.cfgSet(Distribute("OBJ_LST"), lst);
            Main.cfgSet(Distribute("SOURCE"), "P1/L1/1");
            string source = null, target = null;
            bool moveAll = true;
            Assert.Equal(1, Dial("btn_OK", f =>
            {
                source = Items(f, "sourceLb");
                target = Items(f, "targetLb");
                moveAll = BarAndSheetDialogsTests.Find<Button>(f, "moveAllBtn").Enabled;
                BarAndSheetDialogsTests.Find<Button>(f, "move1Btn").PerformClick();
            }));
            Assert.Equal("3 x P1/L1|1 x P1/L2|\tP1/L1\t1@2", source);
            Assert.Equal("4 x P1/L1|1 x P1/L2@1", target);
            Assert.False(moveAll);
            Assert.Null(Main.cfgGet(Distribute("OBJ_LST", "P1/L1/1")));
            string cpos = "", key = "", back = "";
            Main.cfgGet(Distribute("OBJ_LST", "P1/L2/ 1", "CPOS"), ref cpos);
            Main.cfgGet(Distribute("OBJ_LST", "P1/L2/ 1", "KEY"), ref key);
            Main.cfgGet(Distribute("SOURCE"), ref back);
            Assert.Equal("1", cpos);
            Assert.Equal("P1/L2", key);
            Assert.Equal("P1/L1", back);
            Assert.Equal(3, Get("OBJ_LST", "P1/L1", "TOTAL"));
            Assert.Equal(2, Get("OBJ_LST", "P1/L2", "TOTAL"));
            Assert.Equal(1, Get("OBJ_LST", "P1/L2", "NBR"));
        }

        // The target list leaves out positioned rows; the row picked there is the target, also
        // with a positioned row stored before it.
        [Fact]
        public void Distribute_dial_takes_the_picked_target_past_a_positioned_row()
        {
            Arrange();
            DataItem lst = new DataItem();
            Row(lst, "P1/L1", Lot1, 3);
            lst.set(new object[] { "P1/L1/1", "KEY" }, "P1/L1");
            lst.set(new object[] { "P1/L1/1", "BUILD" }, Lot1);
            lst.set(new object[] { "P1/L1/1", "CPOS" }, "1");
            Row(lst, "P1/L2", Lot2, 1);
            Main.cfgSet(Distribute("OBJ_LST"), lst);
            Main.cfgSet(Distribute("TARGET"), "P1/L1");
            Assert.Equal(1, Dial("btn_OK", f => BarAndSheetDialogsTests.Find<ListBox>(f, "targetLb").SelectedIndex = 1));
            string target = "";
            Main.cfgGet(Distribute("TARGET"), ref target);
            Assert.Equal("P1/L2", target);
        }

        /// <summary>Closes the message boxes shown meanwhile (on a timer, as they are modal) and counts them.</summary>
        private static int ClosingMessageBoxes(Action run)
        {
            int shown = 0;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.GetType().DeclaringType == typeof(MessageBox) && f.Visible) { shown++; f.Close(); }
                };
                timer.Start();
                run();
            }
            return shown;
        }

        // "Hinzu" asks for a build object (BuildSelectDlg): one of the same project gets its own
        // row, keyed by the names from the project down (its record's TOP entries), with the
        // piece taken from the source; one of another project is refused with a message.
        [Fact]
        public void Distribute_add_keys_a_lot_of_the_same_project_by_its_path_and_refuses_another_project()
        {
            Arrange();
            Write(Project, "SUB", new[] { Lot1, Lot2, Lot3 });
            Write(Lot3, "NAME", "L3", "TOP", Project, new object[] { "", "TYPE" }, "LOT");
            Write(Project2, "NAME", "P2", new object[] { "", "TYPE" }, "PROJECT", "SUB", new[] { Lot4 });
            Write(Lot4, "NAME", "L4", "TOP", Project2, new object[] { "", "TYPE" }, "LOT");
            try
            {
                Main.cfgSet("*BUILD*", null);
                Main.cfgSet(new object[] { "*BUILD*", "FILTER" }, Project2);
                Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, Lot4);
                Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 2);
                int refused = 0;
                using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_OK"))
                    refused = ClosingMessageBoxes(() => Dial("btn_OK", f => BarAndSheetDialogsTests.Find<Button>(f, "addBtn").PerformClick()));
                Assert.Equal(1, refused);
                Assert.Null(Main.cfgGet(Distribute("OBJ_LST", "P2/L4")));
                Assert.Equal(3, Get("OBJ_LST", "P1/L1", "NBR"));

                Main.cfgSet(new object[] { "*BUILD*", "FILTER" }, Project);
                Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, Lot3);
                Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 4);
                using (BarAndSheetDialogsTests.PressWhenOpen<BuildSelectDlg>("btn_OK"))
                    Assert.Equal(1, Dial("btn_OK", f => BarAndSheetDialogsTests.Find<Button>(f, "addBtn").PerformClick()));
                Assert.Equal(1, Get("OBJ_LST", "P1/L3", "NBR"));
                Assert.Equal(1, Get("OBJ_LST", "P1/L3", "TOTAL"));
                Assert.Equal(2, Get("OBJ_LST", "P1/L1", "NBR"));
                string target = "";
                Main.cfgGet(Distribute("TARGET"), ref target);
                Assert.Equal("P1/L3", target);
            }
            finally { Main.cfgSet("*BUILD*", null); }
        }

        // ath_build_group_edit_dial: the name offered for a new group skips the names the
        // groups of its build's project already have; those are listed as existing.
        [Fact]
        public void BuildGroupEdit_dial_offers_a_name_no_group_of_the_project_has()
        {
            Arrange();
            foreach (string name in new[] { "G1", "G2" })
                Write(Main.dictObj(new[] { "BUILD_GROUP", name }, true), "NAME", name, "PROJECT", Project);
            Main.cfgSet("*GROUP*", null);
            Main.cfgSet(new object[] { "*GROUP*", "BUILD" }, Lot1);
            Main.cfgSet(new object[] { "*GROUP*", "NBR" }, 1);
            Main.cfgSet(new object[] { "C3D", "OFFER", "GROUP" }, "G0");
            BuildGroupEditDlg dlg = new BuildGroupEditDlg();
            string offered = null, existing = null;
            BarAndSheetDialogsTests.ShowAndPress(dlg, "btn_Cancel", f =>
            {
                offered = BarAndSheetDialogsTests.Find<TextBox>(f, "nameTb").Text;
                existing = string.Join("|", BarAndSheetDialogsTests.Find<ComboBox>(f, "existCb").Items.Cast<object>());
            });
            Assert.Equal("G3", offered);
            Assert.Equal("G1|G2", existing);
        }

        // ath_build_group_edit_dial: the count box takes whole pieces only; a count of 0 is
        // refused with a message and not stored, a count of 3 is stored in the group's settings.
        [Fact]
        public void BuildGroupEdit_dial_refuses_a_count_of_zero_and_stores_another()
        {
            Main.cfgSet("*GROUP*", null);
            Main.cfgSet(new object[] { "*GROUP*", "NBR" }, 2);
            BuildGroupEditDlg dlg = new BuildGroupEditDlg();
            int refused = 0, kept = -1;
            Action<string> enter = text =>
            {
                QuavaNorSharp.Controls.cplTextBox tb = BarAndSheetDialogsTests.Find<QuavaNorSharp.Controls.cplTextBox>(dlg, "nbrTb");
                tb.Text = text;
                tb.Modified = true;
                typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tb, new object[] { new System.ComponentModel.CancelEventArgs() });
            };
            BarAndSheetDialogsTests.ShowAndPress(dlg, "btn_OK", f =>
            {
                refused = ClosingMessageBoxes(() => enter("0"));
                Main.cfgGet(new object[] { "*GROUP*", "NBR" }, ref kept);
                enter("3");
            });
            Assert.Equal(1, refused);
            Assert.Equal(2, kept);
            int nbr = 0;
            Main.cfgGet(new object[] { "*GROUP*", "NBR" }, ref nbr);
            Assert.Equal(3, nbr);
        }
    }
}
