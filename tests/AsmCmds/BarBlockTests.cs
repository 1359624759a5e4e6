using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetBase.Model.General;
using QuavaNorSharp.Models.BarBgr;
using QuavaNorSharp.VMs.BarBgr;
using RalvoNor.VMs;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;

namespace QuavaNor.Tests.AsmCmds
{
    // ATH_BAR_BGR_STD (BarBgrCmd) places the bar's block into the input context it drags the
    // assembly along: BarBgrACADVM.CreateBarBlock, the bar's cross-section from its own data.
    public class BarBlockTests
    {
        private static double Drawing(double mm)
        {
            Main.acad_unit_cv(ref mm, lUnit.Mm, Main.acadUnitGet());
            return mm;
        }

        // At the line end the bar block is the cross-section mirrored in X and Z (the bar turned
        // end for end); the bar's attributes are set to a volume block with its axis.
        [Fact]
        public void Bar_block_at_the_line_end_is_the_cross_section_turned_end_for_end()
        {
            var bar = new Ename(0x6173330011);
            var points = new Point3dArray();
            foreach (var p in new[] { new Point3d(10, 0, 0), new Point3d(50, 0, 0), new Point3d(50, 20, 0), new Point3d(10, 20, 0) })
                points.append(p);
            using (var fp = DtaFilePointer.open(DtaType.ENTDATA, DtaFilePointer.kReadWrite, bar))
            {
                fp.set(DataKeys.Gen, new DataItem());
                fp.set(new DataKey("XR", "INSUNIT"), (int)lUnit.Mm);
                fp.set(new DataKey("XR", "P1", "TYPE"), "CONTOUR");
                fp.set(new DataKey("XR", "P1", "CONTOUR"), new Vertex3Array(new Vertex2Array(new VertexArray(points, true))));
            }
            var definition = RasterDefinition.CreateDefault();
            definition.Allocation = PositioningType.LineEnd;
            var selection = BarSelection.Create(bar);
            var vm = new BarBgrACADVM(new List<RasterDefinition> { definition }, selection, null);

            var name = vm.CreateBarBlock();

            bool vlc = false, noAxis = true;
            Assert.True(selection.GenData.get("IS_VLC", ref vlc) && vlc);
            Assert.True(selection.GenData.get("NO_AXIS", ref noAxis) && !noAxis);
            var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var block = (BlockTableRecord)tr.GetObject(bt[name], OpenMode.ForRead);
                var extents = new List<Extents3d>();
                foreach (ObjectId id in block)
                    extents.Add(((Entity)tr.GetObject(id, OpenMode.ForRead)).GeometricExtents);
                var e = Assert.Single(extents);
                Assert.Equal(Drawing(-50), e.MinPoint.X, 6);
                Assert.Equal(Drawing(-10), e.MaxPoint.X, 6);
                Assert.Equal(0, e.MinPoint.Y, 6);
                Assert.Equal(Drawing(20), e.MaxPoint.Y, 6);
            }
        }
    }
}
