using System.Collections.Generic;
using System.Linq;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using NetBase.VMs;
using QuavaNorSharp.CPL.VMs;
using QuavaNorSharp.VMs;
using Xunit;

namespace QuavaNor.Tests.WPF
{
    // The view-models behind the WPF jobs, run without a window: OK goes through CommandVM.CmdOk
    // as the view's button does, and the test reads what it left in the configuration.
    [Collection("HostShell")]
    public class ViewModelTests
    {
        // ath_bar_pbreak_dial: BarPbreakView makes a BarPbreakVM; OK writes the break to *BAR_PBREAK*.
        [Fact]
        public void BarPbreak_Ok_WritesTheBreakToTheConfiguration()
        {
            var vm = new BarPbreakVM { Distances = "100 250,5", Gap = 4, CutClass = "BASE", Length = 60 };
            int code = -1;
            vm.CompleteAction = c => code = c;

            vm.CmdOk.Execute(null);

            string dist = null, cut = null;
            double gap = 0;
            Main.cfgGet(new object[] { BarPbreakVM.CfgKey, "DIST" }, ref dist);
            Main.cfgGet(new object[] { BarPbreakVM.CfgKey, "CUT" }, ref cut);
            Main.cfgGet(new object[] { BarPbreakVM.CfgKey, "GAP" }, ref gap);
            Assert.Equal(1, code);
            Assert.Equal("100 250,5", dist);
            Assert.Equal("BASE", cut);
            Assert.Equal(4.0, gap);
            Assert.Equal(new[] { 100.0, 250.5 }, vm.ParseDistances());
        }

        // ath_tagging_dial: TaggingView makes a TaggingVM; its rows show each order of the project
        // (a start tag marked *) with its label in the current country.
        [Fact]
        public void Tagging_Rows_ShowTheProjectsOrdersWithTheirLabels()
        {
            Ename project = new Ename(0x6437000501);
            Main.cfgSet("*TAGGING*", null);
            Main.cfgSet(new object[] { "*TAGGING*", "PROJECT" }, project);
            Main.cfgSet(new object[] { "*TAGGING*", "TYPE" }, "BAR");
            Main.cfgSet(new object[] { "*BAR_TAG*", project, "A1", "LABEL" }, "\\DE\\Rohr\\US\\Pipe");
            Main.cfgSet(new object[] { "*BAR_TAG*", project, "A2", "LABEL" }, "Profil");
            using (var fp = DtaFilePointer.open(DtaType._DWG, DtaFilePointer.kReadWrite, project))
                fp.set(new object[] { "TAG0", "BAR", "A2" }, "S1");

            var vm = new TaggingVM();

            Assert.Equal(new[] { " \tA1\tRohr", "*\tA2\tProfil" }, vm.orderLstTxt);
            Assert.Equal("Rohr", vm.label);
            Main.cfgSet("*BAR_TAG*", null);
            Main.cfgSet("*TAGGING*", null);
        }

        // CanApply: a distance that is no number, or a negative gap, keeps OK disabled.
        [Fact]
        public void BarPbreak_BadDistanceOrNegativeGap_CannotApply()
        {
            var vm = new BarPbreakVM { Distances = "100 x", Gap = 0 };
            Assert.False(vm.CmdOk.CanExecute(null));
            vm.Distances = "100";
            vm.Gap = -1;
            Assert.False(vm.CmdOk.CanExecute(null));
            vm.Gap = 0;
            Assert.True(vm.CmdOk.CanExecute(null));
        }

        private static CutClassLibrary Library()
        {
            var label = new Label();
            label.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, "Grund");
            return CutClassLibrary.InitFrom(new Dictionary<CutClass, ILabel> { { new CutClass("GRUND"), label } },
                                            new Dictionary<CutClass, ILabel> { { new CutClass("CTX"), new Label() } });
        }

        // ath_cut_admin: OK builds the edited library (renamed class, new label, context class kept)
        // and hands back the selected class.
        [Fact]
        public void CutClassEditor_Ok_BuildsTheEditedLibrary()
        {
            var vm = new CutClassEditorVM(Library(), null, new CutClass("GRUND"));
            Assert.Equal("CTX", Assert.Single(vm.ContextItems).Name);
            Assert.Same(vm.SelectedItem, Assert.Single(vm.LibraryItems));
            Assert.Equal("GRUND", vm.SelectedItem.Name);
            Assert.Equal("Grund", vm.SelectedItem.Label);
            vm.SelectedItem.Name = "BASIS";
            vm.SelectedItem.Label = "Basis";
            vm.CompleteAction = c => { };

            vm.CmdOk.Execute(null);

            Assert.True(vm.CutClassLib.Contains("BASIS"));
            Assert.False(vm.CutClassLib.Contains("GRUND"));
            Assert.Contains(new CutClass("CTX"), vm.CutClassLib.ContextClasses);
            Assert.Equal("Basis", vm.CutClassLib.GetLabel(new CutClass("BASIS")).GetLocalization(ApplicationSettingsVM.Instance.CountryCode));
            Assert.Equal(new CutClass("BASIS"), vm.SelectedCutClass);
        }

        // CanApply: two rows with one name, or an empty name, keep OK disabled.
        [Fact]
        public void CutClassEditor_DuplicateOrEmptyName_CannotApply()
        {
            var vm = new CutClassEditorVM(Library(), null);
            vm.Items.First(i => i.Name == "CTX").Name = "GRUND";
            Assert.False(vm.CmdOk.CanExecute(null));
            vm.Items.First(i => i.IsContextClass).Name = " ";
            Assert.False(vm.CmdOk.CanExecute(null));
        }

        // ath_blk_rename_dial: typing in BlkRenameView's text box (cmdTextChanged) proposes the new
        // name, reserved characters blanked, and leaves the block to rename; a name the drawing has
        // keeps OK disabled. OK (cmdOkBtnClick) trims the name into *BLK_RENAME* NEW and closes with 1.
        [Fact]
        public void BlkRename_TypedName_IsTrimmedIntoNewOnOk()
        {
            Main.cfgSet("*BLK_RENAME*", null);
            Main.cfgSet(new object[] { "*BLK_RENAME*", "NAMES" }, new[] { "A", "B1", "C" });
            Main.cfgSet(new object[] { "*BLK_RENAME*", "ORIG" }, "B1");
            Main.cfgSet(new object[] { "*BLK_RENAME*", "MODE" }, "NAMED");
            var vm = new BlkRenameVM();
            int code = -1;
            vm.CompleteAction = c => code = c;

            vm.cmdTextChanged(new System.Windows.Controls.TextBox { Text = " B/2" }, null);
            Assert.True(vm.isOkEnable);
            vm.cmdOkBtnClick(null, System.EventArgs.Empty);

            string newName = null, act = null;
            Main.cfgGet(new object[] { "*BLK_RENAME*", "NEW" }, ref newName);
            Main.cfgGet(new object[] { "*BLK_RENAME*", "ACT" }, ref act);
            Assert.Equal(1, code);
            Assert.Equal("B 2", newName);
            Assert.Equal("B1", act);
            vm.cmdTextChanged(new System.Windows.Controls.TextBox { Text = "C" }, null);
            Assert.False(vm.isOkEnable);
        }

        // ath_tagging_dial: TaggingView's panel radio button sets the tagging type, which goes to
        // *TAGGING* TYPE and names the window; OK closes with 1.
        [Fact]
        public void Tagging_PanelType_IsWrittenAndNamesTheWindow()
        {
            Main.cfgSet(new object[] { "*TAGGING*", "TYPE" }, "BAR");
            var vm = new TaggingVM();
            int code = -1;
            vm.CompleteAction = c => code = c;

            vm.taggingType = TaggingVM.TaggingTypeEnum.Panel;
            vm.CmdOk.Execute(null);

            string type = null;
            Main.cfgGet(new object[] { "*TAGGING*", "TYPE" }, ref type);
            Assert.Equal("PANEL", type);
            Assert.Equal("Tagging panels", vm.WindowTitle);
            Assert.Equal(1, code);
        }

        // ath_dim_kote_basics_dial: OK in DimKoteBasicView's footer writes the table back to
        // *DIM_EDIT* sorted by height; a height standing twice keeps OK disabled.
        [Fact]
        public void DimKoteBasic_Ok_WritesTheHeightsSorted()
        {
            Main.cfgSet(new object[] { DimKoteBasicVM.CfgKey, "VAL" }, new[] { 3.0, 1.0 });
            Main.cfgSet(new object[] { DimKoteBasicVM.CfgKey, "SUFFIX" }, new[] { "c", "a" });
            var vm = new DimKoteBasicVM();
            vm.CompleteAction = c => { };
            vm.Rows.Add(new DimKoteRow { Height = 3.0 });
            Assert.False(vm.CmdOk.CanExecute(null));

            vm.Rows[2].Height = 2.0;
            vm.Rows[2].Suffix = "b";
            vm.CmdOk.Execute(null);

            double[] vals = null;
            string[] suffixes = null;
            Main.cfgGet(new object[] { DimKoteBasicVM.CfgKey, "VAL" }, ref vals);
            Main.cfgGet(new object[] { DimKoteBasicVM.CfgKey, "SUFFIX" }, ref suffixes);
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, vals);
            Assert.Equal(new[] { "a", "b", "c" }, suffixes);
        }

        // ath_csheet_dial: a step button keeps the values in *CSHEET* and closes with its code.
        [Fact]
        public void CSheet_Restore_KeepsValuesAndClosesWithItsCode()
        {
            var vm = new CSheetVM { Name = "S1", Folder = "F", Label = "L", Order = "4711" };
            int code = -1;
            vm.CompleteAction = c => code = c;

            vm.CmdRestore.Execute(null);

            string name = null, order = null;
            Main.cfgGet(new object[] { CSheetVM.CfgKey, "NAME" }, ref name);
            Main.cfgGet(new object[] { CSheetVM.CfgKey, "ORDER" }, ref order);
            Assert.Equal(CSheetVM.RetRestore, code);
            Assert.Equal("S1", name);
            Assert.Equal("4711", order);
            vm.CmdReset.Execute(null);
            Assert.False(vm.CmdSave.CanExecute(null));
        }

        // ath_opt_path_menu: AthPathsVM's OK tells that a folder could not be created.
        [Fact]
        public void AthPaths_Ok_ReportsAFolderThatCannotBeCreated()
        {
            string appl = null, shown = null;
            bool hadAppl = Main.cfgGet("*APPL*", ref appl);
            Main.cfgSet("*APPL*", "ATH");
            var vm = new AthPathsVM();
            vm.CplDataLocal.Path = System.IO.Path.Combine(System.IO.Path.GetTempFileName(), "sub");
            var box = CommandVM.ShowMessageBox;
            CommandVM.InitMessageBox(m => shown = m);
            try { vm.CmdOk.Execute(null); }
            finally { CommandVM.InitMessageBox(box); Main.cfgSet("*APPL*", hadAppl ? appl : null); }
            Assert.Equal("Ein oder mehrere Verzeichnisse können nicht erstellt werden.", shown);
        }
    }
}
