using Autodesk.AutoCAD.DatabaseServices;
using QuavaNor.Tests.Dialogs8;
using QuavaNorSharp.Dialoge;
using RalvoNor.Commands;
using Xunit;
using AcCore = Autodesk.AutoCAD.ApplicationServices.Core;

namespace QuavaNor.Tests.RalvoNorCommands
{
    /// <summary>ath_stik1 (AthCommands.adsStatikCals → LoadcaseStaticCmd.Run): the command's own ends around the dialog.</summary>
    public class LoadcaseStaticTests
    {
        [Fact]
        public void ath_stik1_cancelled_returns_minus_1_and_places_nothing()
        {
            var db = AcCore.Application.DocumentManager.MdiActiveDocument.Database;
            int Count()
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    int n = 0;
                    foreach (ObjectId id in (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead)) n++;
                    return n;
                }
            }
            int before = Count();
            var cmd = new LoadcaseStaticCmd();

            using (Dialogs8Tests.PressWhenOpen<StatikDlg>("btn_Cancel"))
                Assert.Equal(-1, cmd.Run(null));

            Assert.False(cmd.Active());
            Assert.Equal(before, Count());
        }
    }
}
