/*
 * Implements the drawing-side steps of the block library: defining a new block from entities the
 * user picks, and placing a library block into model space. Both methods hand input to the AutoCAD
 * editor for the length of a using block tied to this window's handle, and both do their database
 * work inside one transaction. Creating a block moves the picked entities into a new unnamed
 * block, shifted so the picked base point becomes the block origin, and then passes the generated
 * block name to DrawingLibrary. Inserting a block first brings its definition in from its file
 * when the drawing lacks it. The user then drags position and rotation, and the transaction is
 * committed only if that request isn't cancelled.
 */
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.Model.Libraries.BlockLibrary;
using Autodesk.AutoCAD.ApplicationServices.Core;
using NetCommands;
using Cpl_Net;
using QuavaNorSharp.Interfaces;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Linq;

using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Vector3d = Autodesk.AutoCAD.Geometry.Vector3d;
using Matrix3d = Autodesk.AutoCAD.Geometry.Matrix3d;

namespace RalvoNor.VMs
{
    internal class NormBlkLibAcadVM : NormBlkLibVM
    {
        public NormBlkLibAcadVM(BlockLibrary blockLibrary) : base(blockLibrary) { }

        protected sealed override Block CreateNewBlock()
        {
            string blockName;
            var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            var acadScene = new ACADScene(Application.DocumentManager.MdiActiveDocument);

            // The selection prompts run while the editor holds the user's input, and leaving the
            // using block gives input back to the window.
            using (editor.StartUserInteraction(this.WindowHandle))
            {
                var db = Application.DocumentManager.CurrentDocument.Database;
                var entities = acadScene.SelectEntities("\nKonturen wählen", null, out var errorCode, SelectionFilterType.None, null, false);

                // A null or empty selection ends the command without creating anything, and so
                // does a missing base point below.
                if (entities == null || entities.Count <= 0)
                {
                    return null;
                }

                var insertionPoint = acadScene.SelectPoint("\nBasispunkt des Blocks angeben", HelpAction, out errorCode, null);

                if (insertionPoint == null)
                {
                    return null;
                }

                using (var t = db.TransactionManager.StartTransaction())
                {
                    // The helper creates an unnamed block record in the transaction; it is opened
                    // for write because it is about to take ownership of entities.
                    var currentBlockTable = RalvoNor.Helpers.BlockHelper.CreateUnnamedBlock(t, db);
                    currentBlockTable.UpgradeOpen();

                    var currentEntities = ACADScene.ToObjectIds(entities.ToArray());

                    var objectIds = new ObjectIdCollection(currentEntities);
                    // AssumeOwnershipOf moves the selected entities into the new block rather than
                    // copying them, so they leave their previous owner.
                    currentBlockTable.AssumeOwnershipOf(objectIds);

                    // Shifting by the negated base point puts that point at the block origin: with
                    // a base point of (10, 5, 0), an entity corner at (12, 5, 0) ends up at (2, 0,
                    // 0).
                    var blockBasePoint = new Vector3d(-insertionPoint.x, -insertionPoint.y, -insertionPoint.z);
                    var translationMatrix = Matrix3d.Displacement(blockBasePoint);

                    foreach (ObjectId id in currentEntities)
                    {
                        var currentEntity = t.GetObject(id, OpenMode.ForWrite) as Entity;

                        using (currentEntity)
                        {
                            currentEntity.TransformBy(translationMatrix);
                        }
                    }

                    // The name is read inside the transaction, before the commit, and handed to
                    // DrawingLibrary afterwards.
                    blockName = currentBlockTable.Name;
                    t.Commit();
                }
            }

            return DrawingLibrary.CreateNewBlock(blockName);
        }

        protected sealed override void InsertBlock(Block selectedBlock)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            using (editor.StartUserInteraction(this.WindowHandle))
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    string blockName = selectedBlock.InternalName;

                    BlockTable bt = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
                    // The indexer needs the block's internal name to be defined in this drawing's
                    // block table: a configured block the drawing lacks is brought in from its file.
                    if (!bt.Has(blockName) && selectedBlock.File != null)
                    {
                        using (var source = new Database(false, true))
                        {
                            source.ReadDwgFile(selectedBlock.File, FileOpenMode.OpenForReadAndAllShare, true, string.Empty);
                            // Reads the block's file into a side database and inserts it as a
                            // block definition under the internal name, so the indexer below finds
                            // it.
                            db.Insert(blockName, source, true);
                        }
                    }
                    BlockTableRecord block = (BlockTableRecord)bt[blockName].GetObject(OpenMode.ForRead);

                    BlockTableRecord btr = (BlockTableRecord)bt[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite);
                    // The reference starts at the origin with no rotation, matching the initial
                    // values given to the transform request, so the user's drag can be applied
                    // afterwards as one matrix.
                    BlockReference blkRef = new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(), block.Id);

                    btr.AppendEntity(blkRef);
                    trans.AddNewlyCreatedDBObject(blkRef, true);

                    TransformationResult result = null;

                    using (var ic = new EmbeddedInputContext())
                    {
                        // Requests position and rotation interactively; placement may not be
                        // answered with a null response.
                        result = ic.RequestTransform(
                           blockName,
                           Cpl_Net.Point3d.kOrigin,
                           new Cpl_Net.Radians(0),
                           new TransformationType[] { TransformationType.kPosition, TransformationType.kRotation },
                           new TransformationOptions()
                                .InitialFocus(true)
                                .Allow3dCoordinates(true)
                                .HighlightDraggedEntity(false)
                                .AllowNullResponse(Category.Place, false)
                           );
                    }

                    if (!result.Canceled)
                    {
                        var point = result.Position.asVector();
                        var translationMatrix = Matrix3d.Displacement(new Vector3d(point.x, point.y, point.z));
                        var rotationMatrix = Matrix3d.Rotation(result.Rotation.Value, Vector3d.ZAxis, Point3d.Origin);
                        // The matrix product applies the rotation first, about the origin where
                        // the reference sits, and then the displacement. With a quarter turn and
                        // position (100, 0, 0), the base point stays at the origin while turning
                        // and then moves to (100, 0, 0).
                        var transformationMatrix = translationMatrix * rotationMatrix;

                        using (var dbObject = trans.GetObject(blkRef.Id, OpenMode.ForWrite))
                        {
                            var blockReferenceForTranformation = dbObject as Entity;
                            if (blockReferenceForTranformation != null)
                            {
                                blockReferenceForTranformation.TransformBy(transformationMatrix);
                            }
                        }

                        trans.Commit();
                    }
                    else
                    {
                        // Cancelling aborts the transaction, which also discards the block
                        // reference appended above.
                        trans.Abort();
                    }
                }
            }
        }
    }
}
