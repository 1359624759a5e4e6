using System.Linq;
using System.Text.RegularExpressions;
using Cpl_Net;
using NetBase.Model.BimExport;
using QuavaNor.Tests.RalvoNorStart;
using QuavaNorSharp.Models.BimExport;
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

        // The IFC attributes of ath_bim_export's window (IFCExportVM) over two picked items: renaming
        // the key both hold, with different values, keeps each item's own value under the new key.
        [Fact]
        public void ath_bim_export_renaming_a_shared_attribute_keeps_each_items_value()
        {
            var red = new BimItem(ItemKind.Bar, "Riegel", "100");
            var blue = new BimItem(ItemKind.Bar, "Pfosten", "200");
            red.Attributes["Farbe"] = "rot";
            blue.Attributes["Farbe"] = "blau";
            var vm = new IFCExportVM(new[] { red, blue });

            vm.ArticleAttributes.Single(a => a.Attribute == "Farbe").Attribute = "Colour";

            Assert.Equal("rot", red.Attributes["Colour"]);
            Assert.Equal("blau", blue.Attributes["Colour"]);
            Assert.False(red.Attributes.ContainsKey("Farbe"));
        }

        // The Revit family context of ath_bim_export's window with a family folder but no XML name
        // reads no file: the folder's nameless ".xml" is not the family's.
        [Fact]
        public void ath_bim_export_revit_context_without_an_xml_name_reads_nothing()
        {
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "revit_" + System.Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar;
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(folder + ".xml", "<RvtFamily Name=\".xml\"><Parameters><RvtFamilyPrameter Name=\"B\">1</RvtFamilyPrameter></Parameters></RvtFamily>");

            var vm = new RevitFamilyExportVM(new RevitExportParameterData { Folder = folder, XmlFilename = "" });

            Assert.Empty(vm.RevitDataItems);
        }

        /// <summary>A bar of the drawing as the bar insert makes it: its axis carrying its type and definition.</summary>
        private static Ename Bar(Ename definition, double length, string order)
        {
            var bar = new Ename(StepExportTests.AddToModelSpace(new Autodesk.AutoCAD.DatabaseServices.Line(
                new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0), new Autodesk.AutoCAD.Geometry.Point3d(length, 0, 0))));
            var fp = DtaFilePointer.open(DtaType.BAR, DtaFilePointer.kReadWrite, bar);
            fp.set(new object[] { "", "TYPE" }, "BAR");
            fp.set(new object[] { "", "DEF" }, definition);
            fp.set("ORDER", order);
            DtaFilePointer.close(ref fp);
            return bar;
        }

        // The IFC export of ath_bim_export's window (BimExportCmd after OK: the items chosen by their
        // item numbers) on a project with a lot and a bar, the lot holding another: one file, the
        // project its root, each bar with its body (the definition's section along its axis).
        [Fact]
        public void ath_bim_export_writes_a_projects_lot_and_bars_with_their_bodies_to_the_IFC_file()
        {
            var section = new Ename(StepExportTests.AddToModelSpace(new Autodesk.AutoCAD.DatabaseServices.DBPoint()));
            var rectangle = new VertexArray().append(new Point3d(-30, -20, 0)).append(new Point3d(30, -20, 0)).append(new Point3d(30, 20, 0)).append(new Point3d(-30, 20, 0)).append(new Point3d(-30, -20, 0));
            var fp = DtaFilePointer.open(DtaType.BAR_DEF, DtaFilePointer.kReadWrite, section);
            fp.set("CS", rectangle);
            DtaFilePointer.close(ref fp);
            var lot = Record(ProjectType, "LOT", "NAME", "L1", "EL", new[] { Bar(section, 1000, "100.1") });
            var project = Record(ProjectType, "PROJECT", "NAME", "P3", "SUB", new[] { lot }, "EL", new[] { Bar(section, 500, "100.2") });
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bim_" + System.Guid.NewGuid().ToString("N") + ".ifc");
            Main.cfgSet("*IFC_OBJECTS*", null);

            Main.ifc_export_map(project);
            var chosen = new Exporter().ExportBim().Bars.Select(b => b.ItemNumber).ToList();
            new Exporter().ExportBimRevit(file, chosen, true, false);

            string ifc = System.IO.File.ReadAllText(file);
            Assert.Matches(@"IFCPROJECT\('[^']{22}',\$,'P3'", ifc);
            Assert.Matches(@"IFCELEMENTASSEMBLY\('[^']{22}',\$,'L1'", ifc);
            Assert.Equal(2, Regex.Matches(ifc, "=IFCMEMBER\\(").Count);
            Assert.Equal(12, Regex.Matches(ifc, "=IFCFACE\\(").Count);
            Assert.Matches(@"IFCCARTESIANPOINT\(\(1000\.?0*,-?30\.?0*,", ifc);
        }

        // The IFC export of ath_bim_export's window after a TAG attribute was given in it to a logical
        // element, which carries its order as TAG already: the element is written, with the TAG given.
        [Fact]
        public void ath_bim_export_writes_a_logical_element_given_a_TAG_attribute_in_the_window()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bim_" + System.Guid.NewGuid().ToString("N") + ".ifc");
            Main.cfgSet("*IFC_OBJECTS*", null);
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G5", "", "TYPE" }, "GROUP");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G5", "", "CPOS" }, "Gruppe 5");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G5", "E1", "", "TYPE" }, "LOGI_ELEM");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G5", "E1", "", "GEN0", "CPOS" }, "E1");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G5", "E1", "", "GEN0", "ORDER" }, "500.1");
            var item = new BimItem(ItemKind.LogiElement, "E1", "500");
            item.Attributes["TAG"] = "Pos 5";

            var exporter = new Exporter();
            exporter.setAttributes(new System.Collections.Generic.List<BimItem> { item });
            exporter.ExportBimRevit(file, new System.Collections.Generic.List<string> { "500" }, true, false);

            string ifc = System.IO.File.ReadAllText(file);
            Assert.Matches(@"IFCELEMENTASSEMBLY\('[^']{22}',\$,'E1'", ifc);
            Assert.Contains("IFCPROPERTYSINGLEVALUE('TAG',$,IFCLABEL('Pos 5'),$)", ifc);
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
