/*
 * Moves a set of entities onto a newly created locked layer for the lifetime of an instance, then
 * moves them back when it is disposed. The constructor creates the layer, records each moved
 * entity's original layer name and color, and sets a flag. Dispose reads that flag to decide
 * whether to restore the entities, purge the layer and redraw. Every read and write goes through
 * the transaction the caller passed in, so Dispose only has an effect while that transaction is
 * still open.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Color = Autodesk.AutoCAD.Colors.Color;
using Cpl_Net;

namespace NetCommands
{
    internal class EntityLock : IDisposable
    {


        private Document CurrentDocument { get; set; }
        private Transaction CurrentTransaction { get; set; }
        private String LockedLayerName { get; set; }
        /// <summary>
        /// Key is the moved entity and value is its layer and color from before the move;
        /// UnlockEntities restores from this map.
        /// </summary>
        private Dictionary<ObjectId, EntityProps> MapIdToProps { get; set; }
        /// <summary>
        /// Set only after the layer was created by this instance, so a layer that already existed
        /// is never removed by Dispose.
        /// </summary>
        private Boolean DoRevertChanges { get; set; }

        /// <summary>
        /// Holds an entity's original layer name and color so both can be written back.
        /// </summary>
        private struct EntityProps
        {
            public String LayerName { get; set; }
            public Color Color { get; set; }
        }

        /// <summary>
        /// Does nothing when the list is null or empty, when the layer name is blank, or when a
        /// layer of that name already exists.
        /// </summary>
        internal EntityLock(Document currentDocument, Transaction currentTransaction, ICollection<Ename> entitiesToLock, String lockedLayerName)
        {
            CurrentDocument = currentDocument;
            CurrentTransaction = currentTransaction;
            LockedLayerName = lockedLayerName;
            DoRevertChanges = false;

            if (entitiesToLock != null && entitiesToLock.Count > 0)
            {
                Boolean layerCreated = CreateLockedLayer();
                if (layerCreated)
                {

                    MapIdToProps = LockEntities(entitiesToLock);
                    DoRevertChanges = true;

                    // The limit is checked against the input count, not against how many entities
                    // were actually moved, so 5000 or more inputs skip the redraw here.
                    if (entitiesToLock.Count < 5000)
                    {
                        UpdateScreen();
                    }
                }
            }
        }

        public void Dispose()
        {
            if (DoRevertChanges)
            {
                // Entities must leave the layer before RemoveLockedLayer runs, because Purge keeps
                // any layer that entities still reference.
                UnlockEntities();

                RemoveLockedLayer();

                UpdateScreen();
            }
        }

        /// <summary>
        /// Flushes the graphics of the open transaction and refreshes the editor, so the changes
        /// show before anything is committed.
        /// </summary>
        private void UpdateScreen()
        {
            CurrentDocument.TransactionManager.EnableGraphicsFlush(true);
            CurrentDocument.TransactionManager.QueueForGraphicsFlush();
            CurrentDocument.TransactionManager.FlushGraphics();
            CurrentDocument.Editor.UpdateScreen();
        }

        /// <summary>
        /// Any exception while reading the layer table counts as "does not exist".
        /// </summary>
        private Boolean LayerExists(string layerName)
        {
            try
            {
                Database acCurDb = CurrentDocument.Database;
                LayerTable acLyrTbl = CurrentTransaction.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (acLyrTbl != null && acLyrTbl.Has(layerName))
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        private Boolean CreateLockedLayer()
        {
            if (String.IsNullOrWhiteSpace(LockedLayerName))
            {
                return false;
            }

            if (LayerExists(LockedLayerName))
            {
                return false;
            }

            Database acCurDb = CurrentDocument.Database;
            LayerTable acLyrTbl = CurrentTransaction.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (acLyrTbl == null)
            {
                return false;
            }

            using (var acLyrTblRec = new LayerTableRecord())
            {
                acLyrTblRec.Name = LockedLayerName;
                // New entities cannot be edited on this layer, because the layer is created
                // locked.
                acLyrTblRec.IsLocked = true;

                acLyrTbl.UpgradeOpen();
                acLyrTbl.Add(acLyrTblRec);
                // Registers the record with the caller's transaction, so it is committed or rolled
                // back with that transaction.
                CurrentTransaction.AddNewlyCreatedDBObject(acLyrTblRec, true);
            }
            return true;
        }

        private Boolean RemoveLockedLayer()
        {
            if (!LayerExists(LockedLayerName))
            {
                return false;
            }

            Database acCurDb = CurrentDocument.Database;
            LayerTable acLyrTbl = CurrentTransaction.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (acLyrTbl == null)
            {
                return false;
            }

            ObjectIdCollection layerIds = new ObjectIdCollection();
            layerIds.Add(acLyrTbl[LockedLayerName]);
            // Purge removes from the collection every id that is still referenced, so a non-empty
            // collection afterwards means the layer is free to erase.
            acCurDb.Purge(layerIds);
            if (layerIds.Count > 0)
            {
                LayerTableRecord acLyrTblRec2 = CurrentTransaction.GetObject(layerIds[0], OpenMode.ForWrite) as LayerTableRecord;
                try
                {
                    acLyrTblRec2.Erase(true);
                }
                catch { }
                // Returns true even if Erase threw, because that exception is swallowed.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty map when the layer is missing. An entity that cannot be opened or
        /// converted is skipped silently.
        /// </summary>
        private Dictionary<ObjectId, EntityProps> LockEntities(ICollection<Ename> entitiesToLock)
        {
            Dictionary<ObjectId, EntityProps> mapIdToProps = new Dictionary<ObjectId, EntityProps>();
            if (entitiesToLock == null || !LayerExists(LockedLayerName))
            {
                return mapIdToProps;
            }
            
            foreach (var e in entitiesToLock)
            {
                try
                {
                    var objId = ACADScene.ToObjectId (e);
                    if (!objId.IsNull && !objId.IsErased)
                    {
                        var dbObj = CurrentTransaction.GetObject(objId, OpenMode.ForRead, false, false) as Entity;
                        if (dbObj != null && !dbObj.LayerId.IsNull && !dbObj.LayerId.IsErased)
                        {
                            LayerTableRecord attachedLayer = (LayerTableRecord)CurrentTransaction.GetObject(dbObj.LayerId, OpenMode.ForRead);
                            // Entities on locked layers are left alone. If the same entity is
                            // listed twice, the second pass finds it already on the locked layer
                            // and skips it, so the Add below never sees a duplicate key.
                            if (attachedLayer != null && attachedLayer.IsLocked == false)
                            {
                                dbObj.UpgradeOpen();
                                mapIdToProps.Add(objId, new EntityProps { LayerName = dbObj.Layer, Color = dbObj.Color });
                                dbObj.Layer = LockedLayerName;
                                // A ByLayer color is replaced by the old layer's color, so the
                                // entity looks the same on the new layer. For example, an entity
                                // on a red layer becomes explicitly red.
                                dbObj.Color = (dbObj.Color.IsByLayer ? attachedLayer.Color : dbObj.Color);
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            return mapIdToProps;
        }

        private void UnlockEntities()
        {
            foreach (var mapItem in MapIdToProps)
            {
                try
                {
                    // The last argument forces the open even though the entity now sits on the
                    // locked layer; without it, opening for write would fail.
                    var dbObj = CurrentTransaction.GetObject(mapItem.Key, OpenMode.ForWrite, false, true) as Entity;
                    if (dbObj != null)
                    {
                        dbObj.Layer = mapItem.Value.LayerName;
                        dbObj.Color = mapItem.Value.Color;
                    }
                }
                catch
                {

                }
            }
        }
    }
}
