/*
 * Runs ath_export_ifc over an *IFC_OBJECTS* tree built by hand and checks the IFC text it writes,
 * and in one test the DWG beside it. Export clears the tree and sets the target file and the
 * exported orders to "100" only. It then describes group G1 holding bars B1 and B2, which share
 * one box solid, one red colour and one default Matrix3d. The two facts check the group assembly,
 * its aggregation of bar "7", the box's faces, points and colour, and the omission of bar "8". The
 * theory places a background solid with its own translation and checks its position in both
 * outputs.
 */
using System;
using System.IO;
using System.Linq;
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
            // The box measures 1000 x 60 x 40 and is centred on the origin, so its corners lie at
            // x = -500 and x = 500.
            box.CreateBox(1000, 60, 40);
            var solid = new Ename(StepExportTests.AddToModelSpace(box));
            var red = new Color();
            red.Red = 255;
            red.Green = 0;
            red.Blue = 0;
            string file = Path.Combine(Path.GetTempPath(), "cmds_" + Guid.NewGuid().ToString("N") + ".ifc");

            Main.cfgSet(new object[] { "*IFC_OBJECTS*" }, null);
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "TARGET" }, file);
            // Only order "100" is exported: B1 carries 100 and is written, while B2 carries 200
            // and is left out.
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "ORDERS" }, new[] { "100" });
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", "", "TYPE" }, "GROUP");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", "", "CPOS" }, "Gruppe 1");
            // The group's order sits under GEN0, whereas the bars below keep theirs under GEN.
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", "", "GEN0", "ORDER" }, "100");
            foreach (var bar in new[] { new[] { "B1", "7", "100" }, new[] { "B2", "8", "200" } })
            {
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "TYPE" }, "BAR");
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "GEN", "CPOS" }, bar[1]);
                Main.cfgSet(new object[] { "*IFC_OBJECTS*", "G1", bar[0], "", "GEN", "ORDER" }, bar[2]);
                // Both bars get the same colour, matrix and solid entity; only their CPOS and
                // ORDER differ.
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
            // The first assembly's entity number is captured so that the aggregation pattern can
            // name it.
            string group = Regex.Match(ifc, @"#(\d+)=IFCELEMENTASSEMBLY").Groups[1].Value;
            string bar = Regex.Match(ifc, @"#(\d+)=IFCMEMBER\('[^']{22}',\$,'7'").Groups[1].Value;
            Assert.NotEmpty(bar);
            // The relation must have the group as its relating object and exactly the one bar as
            // its related list.
            Assert.Matches(@"IFCRELAGGREGATES\([^;]*,#" + group + @",\(#" + bar + @"\)\)", ifc);
            // With only B1 exported, the single box gives 6 faces and 8 corners with x = +/-500.
            Assert.Equal(6, Regex.Matches(ifc, "=IFCFACE\\(").Count);
            Assert.Equal(8, Regex.Matches(ifc, "=IFCCARTESIANPOINT\\(\\(-?500").Count);
            // Red 255 is written as 1.0, green and blue 0 as 0.0.
            Assert.Contains("IFCCOLOURRGB($,1.0,0.0,0.0)", ifc);
        }

        [Fact]
        public void ath_export_ifc_leaves_out_objects_whose_order_is_not_exported()
        {
            Assert.DoesNotMatch(@"IFCMEMBER\('[^']{22}',\$,'8'", Export());
        }

        // A background solid (of a bar: BGRSOLIDS; of a background node: SOLIDS) lies where its own matrix
        // (BGRMATRIX<i>) puts it, in the IFC file and in the drawing of the solids beside it alike.
        [Theory]
        [InlineData("BAR", "BGRSOLIDS")]
        [InlineData("BGR", "SOLIDS")]
        public void ath_export_ifc_places_a_background_solid_by_its_own_matrix_in_the_drawing_too(string type, string list)
        {
            var box = new Solid3d();
            box.CreateBox(1000, 60, 40);
            var bgr = new Solid3d();
            bgr.CreateBox(100, 100, 100);
            string file = Path.Combine(Path.GetTempPath(), "cmds_" + Guid.NewGuid().ToString("N") + ".ifc");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*" }, null);
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "TARGET" }, file);
            Main.cfgSet(new object[] { "*IFC_EXPORT*", "ORDERS" }, new[] { "100" });
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "B1", "", "TYPE" }, type);
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "B1", "", "GEN", "ORDER" }, "100");
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "B1", "", "MTX" }, new Matrix3d());
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "B1", "", "SOLID" }, new Ename(StepExportTests.AddToModelSpace(box)));
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "B1", "", list }, new[] { new Ename(StepExportTests.AddToModelSpace(bgr)) });
            // BGRMATRIX0 belongs to entry 0 of the list above and moves the 100 box, centred at
            // the origin, by 5000 along x, so its near face lies at x = 4950.
            Main.cfgSet(new object[] { "*IFC_OBJECTS*", "B1", "", "BGRMATRIX0" }, new Matrix3d().setToTranslation(new Vector3d(5000, 0, 0)));
            // Set for this call only; the finally block puts it back to 0 even when the command
            // throws.
            Main.cfgSet(new object[] { "*SOLID_EXPORT*" }, 1);
            try { AthJob.Call("ath_export_ifc"); }
            finally { Main.cfgSet(new object[] { "*SOLID_EXPORT*" }, 0); }

            // The 4 corners of the moved box's face at x = 5000 - 50 = 4950.
            Assert.Equal(4, Regex.Matches(File.ReadAllText(file), "=IFCCARTESIANPOINT\\(\\(4950").Count);
            using (var db = new Database(false, true))
            {
                // The drawing is read from the target's name with a .dwg extension.
                db.ReadDwgFile(Path.ChangeExtension(file, ".dwg"), FileOpenMode.OpenForReadAndAllShare, true, null);
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var ms = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                    // Exact equality: at least one model-space entity must start at x = 4950, as
                    // in the IFC file.
                    Assert.Contains(ms.Cast<ObjectId>(), id => ((Entity)tr.GetObject(id, OpenMode.ForRead)).GeometricExtents.MinPoint.X == 4950);
                }
            }
        }
    }
}
