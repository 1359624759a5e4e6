using System;
using System.IO;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using QuavaNor.Tests.RalvoNorStart;
using Xunit;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_export_ifc (Exporter.ExportIfc) over the *IFC_OBJECTS* tree the kernel leaves in the configuration.</summary>
    [Collection("HostShell")]
    public class IfcExportTests
    {
        private static string Export()
        {
            var box = new Solid3d();
            box.CreateBox(1000, 60, 40);
            var solid = new Ename(StepExportTests.AddToModelSpace(box));
            var red = new Color();
            red.Red = 255;
            red.Green = 0;
            red.Blue = 0;
            string file = Path.Combine(Path.GetTempPath(), "cmds_" + Guid.NewGuid().ToString("N") + ".ifc");

            Main.cfgSet(new object[] { "*IFC_OBJECTS*" }, null);
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "TARGET" }, file);
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "ORDERS" }, new[] { "100" });
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", "", "TYPE" }, "GROUP");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", "", "CPOS" }, "Gruppe 1");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", "", "GEN0", "ORDER" }, "100");
            foreach (var bar in new[] { new[] { "B1", "7", "100" }, new[] { "B2", "8", "200" } })
            {
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "TYPE" }, "BAR");
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "GEN", "CPOS" }, bar[1]);
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "GEN", "ORDER" }, bar[2]);
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "COLOR" }, red);
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "MTX" }, new Matrix3d());
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "SOLID" }, solid);
            }

            AthJob.Call("ath_export_ifc");
            return File.ReadAllText(file);
        }

        [Fact]
        public void ath_export_ifc_writes_the_group_with_its_bar_and_the_bars_solid()
        {
            string ifc = Export();

            Assert.Matches(@"#(\d+)=IFCELEMENTASSEMBLY\('[^']{22}',\$,'Gruppe 1'", ifc);
            string group = Regex.Match(ifc, @"#(\d+)=IFCELEMENTASSEMBLY").Groups[1].Value;
            string bar = Regex.Match(ifc, @"#(\d+)=IFCMEMBER\('[^']{22}',\$,'7'").Groups[1].Value;
            Assert.NotEmpty(bar);
            Assert.Matches(@"IFCRELAGGREGATES\([^;]*,#" + group + @",\(#" + bar + @"\)\)", ifc);
            Assert.Equal(6, Regex.Matches(ifc, "=IFCFACE\\(").Count);
            Assert.Equal(8, Regex.Matches(ifc, "=IFCCARTESIANPOINT\\(\\(-?500").Count);
            Assert.Contains("IFCCOLOURRGB($,1.0,0.0,0.0)", ifc);
        }

        [Fact]
        public void ath_export_ifc_leaves_out_objects_whose_order_is_not_exported()
        {
            Assert.DoesNotMatch(@"IFCMEMBER\('[^']{22}',\$,'8'", Export());
        }
    }
}
