using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Cpl_Net;
using QuavaNorSharp.Models.AsmDefEditor;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;

namespace QuavaNor.Tests.AsmCmds
{
    // The block of an assembly definition in a unit (AsmDefEditorACADVM.CreateBlock), through the
    // test-commands plug-in's own check of it.
    public class AsmBlockTests
    {
        // (CreateBlockUnitsTest) on the assembly picked in the drawing: an extrusion added, its
        // blocks in inches and in millimetres are not empty and differ by 25.4 at every corner.
        [Fact]
        public void CreateBlockUnitsTest_passes_on_the_picked_assembly()
        {
            var doc = AcCore.Application.DocumentManager.MdiActiveDocument;
            ObjectId id;
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var point = new DBPoint(Autodesk.AutoCAD.Geometry.Point3d.Origin);
                id = ms.AppendEntity(point);
                tr.AddNewlyCreatedDBObject(point, true);
                tr.Commit();
            }
            new AsmDefReader(new Ename(id)).LoadDefaultData();
            doc.Editor.SetImpliedSelection(new[] { id });
            try
            {
                var args = new ResultBuffer(new TypedValue((int)LispDataType.Text, "x"));
                Assert.Equal("TEST_PASSED", new RalvoNor.Tests.Internal.TestCommands().CreateBlockUnitsTest(args));
            }
            finally
            {
                doc.Editor.SetImpliedSelection(new ObjectId[0]);
            }
        }
    }
}
