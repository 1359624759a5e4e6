/*
 * Builds anonymous "*U" block definitions that hold one scaled reference to an existing block, and
 * returns the new block's name. Overloads that take no transaction open one on the current
 * document's database, work out the scale, delegate and commit. Overloads that take a Transaction
 * and Database do the work inside the caller's transaction and leave committing to the caller.
 * Unit-based overloads turn a pair of units into one uniform factor. GetBlockByName resolves a
 * block name to its record.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using MyAutoCADApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalvoNor.Helpers
{
    internal static class BlockHelper
    {
        internal static string CreateScaledBlock(string sourceBlockName, Cpl_Net.lUnit fromUnit, Cpl_Net.lUnit toUnit)
        {
            var doc = MyAutoCADApplication.DocumentManager.CurrentDocument;
            var db = doc.Database;
            using (var transaction = db.TransactionManager.StartTransaction())
            {
                // factor is passed by ref starting at 1, and whatever value acad_unit_cv leaves is
                // used as the same X, Y and Z scale.
                double factor = 1;
                Cpl_Net.Main.acad_unit_cv(ref factor, fromUnit, toUnit);

                // The name lookup and the new block share this transaction, so both are committed
                // or discarded together.
                var srcBlock = GetBlockByName(sourceBlockName, transaction, db);
                var blockName = CreateScaledBlock(srcBlock.ObjectId, factor, transaction, db);

                transaction.Commit();
                return blockName;
            }            
        }

        internal static string CreateScaledBlock(ObjectId sourceBlockId, Cpl_Net.lUnit fromUnit, Cpl_Net.lUnit toUnit)
        {
            var doc = MyAutoCADApplication.DocumentManager.CurrentDocument;
            var db = doc.Database;
            using (var transaction = db.TransactionManager.StartTransaction())
            {
                double factor = 1;
                Cpl_Net.Main.acad_unit_cv(ref factor, fromUnit, toUnit);

                var blockName = CreateScaledBlock(sourceBlockId, factor, transaction, db);

                transaction.Commit();
                return blockName;
            }
        }

        internal static string CreateScaledBlock(string blockName, double scaleX, double scaleY, double scaleZ)
        {
            var doc = MyAutoCADApplication.DocumentManager.CurrentDocument;
            var db = doc.Database;
            using (var transaction = db.TransactionManager.StartTransaction())
            {
                var srcBlock = GetBlockByName(blockName, transaction, db);
                var blockNameNew = CreateScaledBlock(srcBlock.ObjectId, scaleX, scaleY, scaleZ, transaction, db);

                transaction.Commit();
                return blockNameNew;
            }
        }

        internal static string CreateScaledBlock(ObjectId sourceBlockId, double scaleX, double scaleY, double scaleZ, Transaction transaction, Database db)
        {
            var blockRef = CreateUnnamedBlock(transaction, db);
            // The name is read after CreateUnnamedBlock has added the record to the block table,
            // so it is the name the table holds rather than the "*U" set before Add.
            string blockName = blockRef.Name;

            // Inserting the source at the origin means the scaling happens about the origin of the
            // source block's own coordinates.
            var block = new BlockReference(Point3d.Origin, sourceBlockId);
            block.ScaleFactors = new Scale3d(scaleX, scaleY, scaleZ);
            
            // CreateUnnamedBlock hands the record back opened for read, so it must be upgraded
            // before AppendEntity.
            blockRef.UpgradeOpen();
            blockRef.AppendEntity(block);

            // Registering the reference with the transaction ties its fate to the commit or abort
            // of the caller's transaction.
            transaction.AddNewlyCreatedDBObject(block, true);
            block.DowngradeOpen();
            blockRef.DowngradeOpen();

            return blockName;
        }

        internal static string CreateScaledBlock(ObjectId sourceBlockId, double scale, Transaction transaction, Database db)
        {
            // Uniform scale: one factor is used for all three axes.
            return CreateScaledBlock(sourceBlockId, scale, scale, scale, transaction, db);
        }

        internal static (Cpl_Net.Ename, string) CreateUnnamedBlock()
        {
            var doc = MyAutoCADApplication.DocumentManager.CurrentDocument;
            var db = doc.Database;
            using (var transaction = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord btr = CreateUnnamedBlock(transaction, db);
                transaction.Commit();

                // The transaction is committed before the ObjectId is converted, and the caller
                // gets both the Ename and the block name.
                return (NetCommands.ACADScene.ToEname(btr.ObjectId), btr.Name);
            }
        }


        internal static BlockTableRecord CreateUnnamedBlock(Transaction transaction, Database db)
        {
            var blockRefObj = new BlockTableRecord();
            // "*U" asks AutoCAD for an anonymous block; the table gives it a unique name when the
            // record is added.
            blockRefObj.Name = "*U";
            var bt = transaction.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;
            bt.Add(blockRefObj);
            // The table and the new record are downgraded to read, so callers that append to the
            // record have to upgrade it first.
            bt.DowngradeOpen();
            transaction.AddNewlyCreatedDBObject(blockRefObj, true);
            blockRefObj.DowngradeOpen();

            return blockRefObj;
        }

        internal static BlockTableRecord GetBlockByName(string name, Transaction transaction, Database db)
        {
            var bt = transaction.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
            var btrObjId = bt[name];
            // Both objects are opened read-only in the caller's transaction and stay valid only
            // while that transaction is open.
            return transaction.GetObject(btrObjId, OpenMode.ForRead) as BlockTableRecord;
        }
    }
}
