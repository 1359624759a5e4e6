using System.Linq;
using Cpl_Net;
using QuavaNor.Tests.RalvoNorStart;
using QuavaNorSharp.VMs.BIMExport;
using RalvoNor.Model.Ifc;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>
    /// ath_bim_export (BimExportCmd): the project handed over in *BUILD* EXPORT is mapped to *IFC_OBJECTS* (the kernel's
    /// ifc_export_map) and read back by Exporter.ExportBim for the export window.
    /// </summary>
    [Collection("HostShell")]
    public class BimExportTests
    {
        private static readonly DataKey ProjectType = new DataKey(new[] { "", "TYPE" });
        private static long _next = 0x6D33000000;

        private static Ename Record(params object[] keysAndValues)
        {
            var e = new Ename(++_next);
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, e);
            for (int i = 0; i < keysAndValues.Length; i += 2)
                fp.set(keysAndValues[i], keysAndValues[i + 1]);
            DtaFilePointer.close(ref fp);
            return e;
        }

        [Fact]
        public void ath_bim_export_lists_the_projects_bars_and_groups_by_item_number()
        {
            var bar = Record(ProjectType, "", "TYPE", "BAR", "LABEL", "Riegel", "ORDER", "100.2");
            var group = Record(ProjectType, "GROUP", "NAME", "G1", "ORDER", "7", "EL", new[] { bar });
            var project = Record(ProjectType, "PROJECT", "NAME", "P", "EL", new[] { group });
            Main.cfgSet("*IFC_OBJECTS*", null);

            Main.ifc_export_map(project);
            var bim = new Exporter().ExportBim();

            var item = Assert.Single(bim.Bars);
            Assert.Equal("100", item.ItemNumber);
            Assert.Equal("7", Assert.Single(bim.Groups).ItemNumber);
            Assert.Empty(bim.Panels);
        }

        // The items picked in the window's lists reach the selection that OK and the export read; a pick in
        // another category replaces it, and with nothing picked OK stays disabled.
        [Fact]
        public void ath_bim_export_window_hands_the_picked_items_to_its_ok()
        {
            var bar = Record(ProjectType, "", "TYPE", "BAR", "LABEL", "Riegel", "ORDER", "200.1");
            var group = Record(ProjectType, "GROUP", "NAME", "G2", "ORDER", "8", "EL", new[] { bar });
            Main.cfgSet("*IFC_OBJECTS*", null);
            Main.ifc_export_map(Record(ProjectType, "PROJECT", "NAME", "P3", "EL", new[] { group }));
            var vm = new BimExportVM(new Exporter().ExportBim(), null, "plan.dwg");
            int code = -1;
            vm.CompleteAction = c => code = c;
            Assert.False(vm.CmdOk.CanExecute(null));

            vm.SelectedBars.Add(vm.Bars.Single());
            Assert.Equal("200", Assert.Single(vm.SelectedItems).ItemNumber);
            vm.SelectedGroups.Add(vm.Groups.Single());
            vm.CmdOk.Execute(null);

            Assert.Equal(1, code);
            Assert.Equal("8", Assert.Single(vm.SelectedItems).ItemNumber);
            Assert.Empty(vm.SelectedBars);
        }

        [Fact]
        public void ath_bim_export_maps_the_handed_over_project_and_ends_the_export_mode_when_the_window_is_cancelled()
        {
            var bar = Record(ProjectType, "", "TYPE", "BAR", "LABEL", "Pfosten", "ORDER", "300.1");
            var project = Record(ProjectType, "PROJECT", "NAME", "P2", "EL", new[] { bar });
            Main.cfgSet(new object[] { "*IFC_OBJECTS*" }, null);
            Main.cfgSet(new object[] { "*BUILD*", "EXPORT" }, project);

            AthJob.Call("ath_bim_export");

            Assert.Null(Main.cfgGet(new object[] { "*BUILD*", "EXPORT" }));
            int mode = 0;
            Main.cfgGet(new object[] { "*IFC_EXPORT_MODE*", "MODE" }, ref mode);
            Assert.Equal(-1, mode);
            Assert.Equal("300", Assert.Single(new Exporter().ExportBim().Bars).ItemNumber);
        }
    }
}
