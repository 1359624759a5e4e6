/*
 * Extension methods over an AutoCAD Database and its BlockTable that look up symbol table records,
 * list block definitions, layouts and block names, gather object ids across all block definitions
 * and layouts, find blocks by their attribute tags, and purge unreferenced symbol table records.
 * Every method except the two attribute searches works inside a Transaction supplied by the
 * caller. These methods open objects through that transaction, so returned records are only usable
 * while it is open, and the caller decides whether to commit. The attribute searches start their
 * own transaction. The listing methods build on each other: block and layout ids feed the
 * object-id scan, and the block filter feeds the attribute searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices; 
using csExtensions;

namespace AcObjectExtensions
{
    internal static class _Database
    {
        #region BlockTableRecord
        /// <summary>
        /// Model space is looked up by its fixed block name, so the record comes back opened for
        /// write through dtGetTableRecord.
        /// </summary>
        internal static BlockTableRecord dtGetModelSpace(this Database _db, Transaction _tr)
        {
            return _db.dtGetBlockTableRecord(_tr, "*Model_Space");
        }
        internal static BlockTableRecord dtGetBlockTableRecord(this Database _db, Transaction _tr, string _Name)
        {
            return (BlockTableRecord)_db.dtGetTableRecord(_tr, "BLOCK", _Name);
        }
        /// <summary>
        /// Resolves a record by table keyword and record name. The keywords are compared after
        /// ToUpper and are LAYER, BLOCK, STYLE, LTYP, APPID, DIMSTYLE, VIEWPORT, VIEW and UCS; any
        /// other keyword leaves symTblId as ObjectId.Null. With _AsObject true the record is opened
        /// for write and returned as a SymbolTableRecord; with false only its ObjectId is returned,
        /// which callers cast back from object.
        /// </summary>
        internal static object dtGetTableRecord(this Database _db, Transaction _tr, string _SymbolTableName, string _Name, bool _AsObject = true)
        {
            ObjectId symTblId = ObjectId.Null;

            switch (_SymbolTableName.ToUpper())
            {
                case "LAYER":
                    symTblId = _db.LayerTableId;
                    break;
                case "BLOCK":
                    symTblId = _db.BlockTableId;
                    break;
                case "STYLE":
                    symTblId = _db.TextStyleTableId;
                    break;
                case "LTYP":
                    symTblId = _db.LinetypeTableId;
                    break;
                case "APPID":
                    symTblId = _db.RegAppTableId;
                    break;
                case "DIMSTYLE":
                    symTblId = _db.DimStyleTableId;
                    break;
                case "VIEWPORT":
                    symTblId = _db.ViewportTableId;
                    break;
                case "VIEW":
                    symTblId = _db.ViewTableId;
                    break;
                case "UCS":
                    symTblId = _db.UcsTableId;
                    break;
            }

            ObjectId objId = ObjectId.Null;

            // The table itself is only read; it is disposed before the record is opened.
            using (SymbolTable symbolData = (SymbolTable)_tr.GetObject(symTblId, OpenMode.ForRead))
            {
                // The SymbolTable indexer throws when the name is absent. The empty catch swallows
                // that, so for a missing name objId stays ObjectId.Null.
                try
                {
                    objId = symbolData[_Name];
                }
                catch { }
            }

            // ForWrite lets the caller change the record within the same transaction.
            if (_AsObject)
            {
                return (SymbolTableRecord)_tr.GetObject(objId, OpenMode.ForWrite);
            }
            else
            {
                return objId;
            }
        }
        /// <summary>
        /// Collects ids of block definitions (anonymous ones included), model space and every
        /// layout record in one collection, in that order.
        /// </summary>
        internal static ObjectIdCollection dtGetAllBlockTableRecordsAndLayouts(this Database _db, Transaction _tr)
        {
            ObjectIdCollection allBlocksLayouts = _db.dtGetBlockTableRecords(_tr, true);
            // Model space and layout records are added only when not already present, so each id
            // appears once even though model space is also a layout record.
            using (BlockTableRecord layoutModel = _db.dtGetModelSpace(_tr))
                if (!allBlocksLayouts.Contains(layoutModel.ObjectId))
                    allBlocksLayouts.Add(layoutModel.ObjectId);

            foreach (ObjectId btr in _db.dtGetLayoutsBlockTableRecords(_tr))
                if (!allBlocksLayouts.Contains(btr))
                    allBlocksLayouts.Add(btr);            

            return allBlocksLayouts;
        }
        internal static ObjectIdCollection dtGetLayoutsBlockTableRecords(this Database _db, Transaction _tr)
        {
            ObjectIdCollection collLayouts = new ObjectIdCollection();
            // The block table is opened only to enumerate it; the empty collection created above
            // is replaced by the result.
            using (BlockTable blkTbl = (BlockTable)_tr.GetObject(_db.BlockTableId, OpenMode.ForRead))
            {
                collLayouts = blkTbl.dtGetLayouts(_tr);
            }
            return collLayouts;
        }
        internal static ObjectIdCollection dtGetBlockTableRecords(this Database _db, Transaction _tr, bool _IncludeAnonym = false)
        {
            ObjectIdCollection blockTableRecords = new ObjectIdCollection();
            using (BlockTable blkTbl = (BlockTable)_tr.GetObject(_db.BlockTableId, OpenMode.ForRead))
            {
                blockTableRecords = blkTbl.dtGetBlocks(_tr, _IncludeAnonym);
            }

            return blockTableRecords;
        }
        /// <summary>
        /// Keeps ordinary block definitions only. Layout records (model and paper space), xref and
        /// overlay records are skipped, and anonymous blocks pass only when _IncludeAnonym is true.
        /// Erased ids are filtered out before GetObject, which is called without the openErased
        /// flag.
        /// </summary>
        internal static ObjectIdCollection dtGetBlocks(this BlockTable _bt, Transaction _tr, bool _IncludeAnonym = false)
        {
            ObjectIdCollection btr_return = new ObjectIdCollection();

            foreach (ObjectId btr in _bt)
                if (!btr.IsErased)
                    using (BlockTableRecord bltTblRcd = (BlockTableRecord)_tr.GetObject(btr, OpenMode.ForRead))
                        if (btr.IsValid && !btr.IsErased && !bltTblRcd.IsLayout && !bltTblRcd.IsFromExternalReference && !bltTblRcd.IsFromOverlayReference)
                            if (_IncludeAnonym || (!_IncludeAnonym && !bltTblRcd.IsAnonymous))
                                btr_return.Add(btr);

            return btr_return;
        }
        /// <summary>
        /// Returns every block table record flagged IsLayout, which covers the model space record
        /// as well as paper space layouts.
        /// </summary>
        internal static ObjectIdCollection dtGetLayouts(this BlockTable _bt, Transaction _tr)
        {
            ObjectIdCollection layouts_return = new ObjectIdCollection();

            foreach (ObjectId btr in _bt)
            {
                using (BlockTableRecord bltTblRcd = (BlockTableRecord)_tr.GetObject(btr, OpenMode.ForRead))
                {
                    if (btr.IsValid && !btr.IsErased && bltTblRcd.IsLayout)
                        layouts_return.Add(btr);
                }
            }

            return layouts_return;
        }
        #endregion

        #region Blocknames
        /// <summary>
        /// Opens the block table for read and hands it to the BlockTable overload.
        /// </summary>
        internal static List<string> dtGetBlockNames(this Database _db, Transaction _tr, bool _IncludeAnonym)
        {
            List<string> returnBlockNames = new List<string>();
            using (BlockTable blkTbl = (BlockTable)_tr.GetObject(_db.BlockTableId, OpenMode.ForRead))
            {
                returnBlockNames = blkTbl.dtGetBlockNames(_tr, _IncludeAnonym);
            }

            return returnBlockNames;
        }
        internal static List<string> dtGetBlockNames(this BlockTable _bt, Transaction _tr, bool _IncludeAnonym)
        {
            return _bt.dtGetBlockNames(_tr, _IncludeAnonym, false);
        }
        /// <summary>
        /// Applies the same filter as dtGetBlocks and also drops dependent records, returning names
        /// instead of ids. Unlike dtGetBlocks, each record is opened before the erased test is
        /// made.
        /// </summary>
        internal static List<string> dtGetBlockNames(this BlockTable _bt, Transaction _tr, bool _IncludeAnonym, bool _IncludeXRef)
        {
            List<string> returnBlockNames = new List<string>();

            foreach (ObjectId btr in _bt)
            {
                using (BlockTableRecord bltTblRcd = (BlockTableRecord)_tr.GetObject(btr, OpenMode.ForRead))
                {
                    if (btr.IsValid && !btr.IsErased && !bltTblRcd.IsLayout && !bltTblRcd.IsFromExternalReference && !bltTblRcd.IsFromOverlayReference)
                        if (_IncludeAnonym || (!_IncludeAnonym && !bltTblRcd.IsAnonymous))
                            if (!bltTblRcd.IsDependent) //dependent bedeutet Xref
                                returnBlockNames.Add(bltTblRcd.Name);

                }
            }
            return returnBlockNames;
        }
        #endregion

        #region ObjektID
        /// <summary>
        /// Uses the default of leaving out the blocks that dimensions reference for their graphics.
        /// </summary>
        internal static ObjectIdCollection dtGetAllObjectIds(this Database _db, Transaction _tr, List<Type> _ofTypeList)
        {
            return _db.dtGetAllObjectIds(_tr, _ofTypeList, false);
        }
        /// <summary>
        /// When _IncludeDimensionBlocks is false, a first scan with an empty exclusion list finds
        /// every Dimension, any subclass included, by the IsAssignableFrom rule in the scan. The
        /// upper-cased name of each dimension's DimBlockId block is then recorded once. The second
        /// scan skips those definitions, so lines and text inside dimension blocks are not
        /// returned. With true the exclusion list stays empty.
        /// </summary>
        internal static ObjectIdCollection dtGetAllObjectIds(this Database _db, Transaction _tr, List<Type> _ofTypeList, bool _IncludeDimensionBlocks)
        {
            List<string> blocksDontUse = new List<string>();

            if (!_IncludeDimensionBlocks)
            {
                List<Type> typeList = new List<Type>();
                typeList.Add(typeof(Dimension));

                foreach (ObjectId id in _db.dtGetAllObjectIds(_tr, typeList, new List<string>()))
                {
                    using (Dimension dim = (Dimension)_tr.GetObject(id, OpenMode.ForRead))
                    using (BlockTableRecord bt = (BlockTableRecord)_tr.GetObject(dim.DimBlockId, OpenMode.ForRead))    
                        if (!blocksDontUse.Contains(bt.Name.ToUpper()))
                            blocksDontUse.Add(bt.Name.ToUpper());
                }            
            }

            return _db.dtGetAllObjectIds(_tr, _ofTypeList, blocksDontUse);
        }
        /// <summary>
        /// Scans the entities of each record from dtGetAllBlockTableRecordsAndLayouts, skipping
        /// records whose upper-cased name is in the list returned by dtToUpper. Records and
        /// entities are opened with forceOpenOnLockedLayer true, so objects on locked layers are
        /// still read.
        /// </summary>
        internal static ObjectIdCollection dtGetAllObjectIds(this Database _db, Transaction _tr, List<Type> _ofTypeList, List<string> _BlocksDontUse)
        {
            _BlocksDontUse = _BlocksDontUse.dtToUpper();

            ObjectIdCollection idColl = new ObjectIdCollection();

            foreach (ObjectId btrId in _db.dtGetAllBlockTableRecordsAndLayouts(_tr))
            {
                using (BlockTableRecord btr = (BlockTableRecord)_tr.GetObject(btrId, OpenMode.ForRead, false, true))
                {
                    if (!_BlocksDontUse.Contains(btr.Name.ToUpper()))
                    {
                        foreach (ObjectId id in btr)
                        {
                            if (!id.IsErased && !id.IsEffectivelyErased)
                            {

                                using (DBObject dbObj = _tr.GetObject(id, OpenMode.ForRead, false, true))
                                {
                                    // An empty _ofTypeList accepts every type. Otherwise the
                                    // runtime type must match exactly, so listing a base class
                                    // such as Curve matches nothing derived from it. Dimension is
                                    // the one exception: listing it accepts any subclass, for
                                    // example RotatedDimension or AlignedDimension.
                                    if (_ofTypeList.Count == 0 || _ofTypeList.Contains(dbObj.GetType()) ||
                                        (_ofTypeList.Contains(typeof(Dimension)) && typeof(Dimension).IsAssignableFrom(dbObj.GetType())))
                                        idColl.Add(id);

                                    // Attributes are collected only for objects whose type is
                                    // exactly BlockReference. Their ids are added when there is no
                                    // type filter or AttributeReference is listed, whether or not
                                    // the block reference itself matched. With an empty list, for
                                    // example, a block reference with two attributes contributes
                                    // three ids.
                                    if (dbObj.GetType() == typeof(BlockReference)) //Auch nach Attributen schauen
                                    {
                                        if (_ofTypeList.Count == 0 || _ofTypeList.Contains(typeof(AttributeReference)))
                                        {
                                            AttributeCollection attColl = ((BlockReference)dbObj).AttributeCollection;

                                            if (attColl != null)
                                            {
                                                if (attColl.Count > 0)
                                                {
                                                    foreach (ObjectId attId in attColl)
                                                    {
                                                        using (Entity attribute = (Entity)_tr.GetObject(attId, OpenMode.ForRead, false, true))
                                                        {
                                                            idColl.Add(attId);
                                                        }
                                                    }
                                                }                                            
                                            }
                                        }                                        
                                    }
                            }
                            }
                        }
                    }
                }
            }
            return idColl;
        }
        #endregion

        #region Blöcke mit Attributen
        /// <summary>
        /// Returns the names of block definitions, anonymous ones included, whose attribute
        /// definitions cover every entry of _Attributes. Entries are compared case-insensitively,
        /// and an entry ending in * is a prefix pattern. lsAttributes holds one found flag per
        /// upper-cased entry. Duplicate entries, even ones differing only in case, make
        /// Dictionary.Add throw.
        /// </summary>
        internal static List<string> dtGetBlocksWithAttribute(this Database _db, List<string> _Attributes)
        {
            Dictionary<string, bool> lsAttributes = new Dictionary<string, bool>();

            foreach (string val in _Attributes)
            {
                lsAttributes.Add(val.ToUpper(), false);
            }

            List<string> returnVal = new List<string>();

            // Starts its own transaction for this read-only scan, so the caller needs none open.
            using (Transaction tr = _db.TransactionManager.StartTransaction())
            {
                ObjectIdCollection blockReferenceIdCollection = new ObjectIdCollection();

                foreach (ObjectId btrID in _db.dtGetBlockTableRecords(tr, true))
                {
                    using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(btrID, OpenMode.ForRead))
                    {
                        string blockName = btr.Name;

                        foreach (ObjectId id in btr)
                        {
                            // Every object in the definition is cast to Entity, and only objects
                            // whose type is exactly AttributeDefinition are examined.
                            using (Entity entity = (Entity)tr.GetObject(id, OpenMode.ForRead))
                            {
                                if (entity.GetType() == typeof(AttributeDefinition))
                                {
                                    // An exact tag match sets the flag of the entry with that
                                    // name.
                                    if (lsAttributes.ContainsKey(((AttributeDefinition)entity).Tag.ToUpper()))
                                    {
                                        lsAttributes[((AttributeDefinition)entity).Tag.ToUpper()] = true;
                                    }
                                    // Every wildcard entry the tag matches counts as found.
                                    foreach (string val in _Attributes)
                                    {
                                        // strHelp drops the last character of every entry but only
                                        // matters for entries ending in *. For a plain entry such
                                        // as Tag, strHelp is Ta, but the EndsWith test fails, so
                                        // only the exact match above can set its flag.
                                        string strHelp = val.Substring(0, val.Length - 1);
                                        if ((val.EndsWith("*")) && (((AttributeDefinition)entity).Tag.ToUpper().StartsWith(strHelp.ToUpper())))
                                        {
                                            // der Attributname endet mit einem * und der gelesene Attributname beginnt ab 
                                            // den Zeichen des *
                                            // ergo z.B. :  val = Height* 
                                            //                        012345
                                            // somit wird Height und HeightMax als gefundenes Attribut definiert.
                                            lsAttributes[val.ToUpper()] = true;
                                        }
                                    }
                                }
                            }
                        }

                        // A block is kept only if every listed tag, and for each wildcard some tag
                        // it matches, was seen in it.
                        Boolean blAddBlock = true; // Wenn True wird Block hinzugefügt.
                        //Attribute überprüfen
                        foreach (string val in _Attributes)
                        {
                            // Each flag is cleared as it is checked, so the next block starts from
                            // false. The loop visits all entries even after a miss so that every
                            // flag is reset.
                            if (!lsAttributes[val.ToUpper()])
                                blAddBlock = false;

                            lsAttributes[val.ToUpper()] = false; //wieder reseten
                        }

                        if (blAddBlock)
                            returnVal.Add(blockName);

                    }
                }
            }
            return returnVal;
        }
        #endregion

        #region Blocknames mit Attributen
        /// <summary>
        /// With _MustHaveAll true this delegates to the all-tags search, including its * prefix
        /// patterns. With false, a block qualifies as soon as one entry equals one of its attribute
        /// tags, ignoring case, and * has no special meaning. Example: with entries A and B, a
        /// block having only tag b sets flag B and is returned.
        /// </summary>
        internal static List<string> dtGetBlocksWithAttribute(this Database _db, List<string> _Attributes, Boolean _MustHaveAll)
        {
            if (_MustHaveAll)
                return _db.dtGetBlocksWithAttribute(_Attributes);
            else
            {
                Dictionary<string, bool> lsAttributes = new Dictionary<string, bool>();
                foreach (string val in _Attributes)
                {
                    lsAttributes.Add(val.ToUpper(), false);
                }

                List<string> returnVal = new List<string>();

                using (Transaction tr = _db.TransactionManager.StartTransaction())
                {
                    ObjectIdCollection blockReferenceIdCollection = new ObjectIdCollection();

                    foreach (ObjectId btrID in _db.dtGetBlockTableRecords(tr, true))
                    {
                        using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(btrID, OpenMode.ForRead))
                        {
                            string blockName = btr.Name;

                            foreach (ObjectId id in btr)
                            {
                                using (Entity entity = (Entity)tr.GetObject(id, OpenMode.ForRead))
                                {
                                    if (entity.GetType() == typeof(AttributeDefinition))
                                    {
                                        if (lsAttributes.ContainsKey(((AttributeDefinition)entity).Tag.ToUpper()))
                                        {
                                            lsAttributes[((AttributeDefinition)entity).Tag.ToUpper()] = true;
                                        }
                                    }
                                }
                            }


                            // Starts false and turns true on any found flag, while the reset still
                            // visits every entry.
                            Boolean blAddBlock = false; // Wenn True wird Block hinzugefügt.
                            //Attribute überprüfen
                            foreach (string val in _Attributes)
                            {
                                if (lsAttributes[val.ToUpper()])
                                    blAddBlock = true;

                                lsAttributes[val.ToUpper()] = false; //wieder reseten
                            }

                            if (blAddBlock)
                                returnVal.Add(blockName);

                        }
                    }
                    tr.Commit();
                }
                return returnVal;
            }
        }
        #endregion

        #region ObjektID
        /// <summary>
        /// Performs the same lookup as dtGetBlockTableRecord, but the record itself is not opened
        /// and only its id is returned. A missing name yields ObjectId.Null.
        /// </summary>
        internal static ObjectId dtGetBlockTableRecordId(this Database _db, Transaction _tr, string _Name)
        {
            return (ObjectId)_db.dtGetTableRecord(_tr, "BLOCK", _Name, false);
        }

        #endregion

        #region PURGE
        /// <summary>
        /// Purges blocks, layers, text styles, linetypes, registered applications and dimension
        /// styles in that order, three passes in all, and returns per-table totals keyed Block,
        /// Layer, Style, LTyp, Appid and DimStyle. Repeating the passes catches records that become
        /// unreferenced only after a later table in the same pass was purged. For example, a text
        /// style used only by a dimension style is freed once that style is erased. Erasures happen
        /// in the caller's transaction and take effect only if it is committed.
        /// </summary>
        internal static Dictionary<string, int> dtPurge(this Database _db, Transaction _tr)
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();

            for (int i = 0; i <=2; i++)//Drei mal laufen lassen
            {
                //Blöcke löschen -> dies kann ungenutze Layer zugänglich machen.
                int purgedBlock = _db.dtPurgeTable(_tr, "BLOCK");
                // Each key is created on the first pass and summed on later ones; for example, 4,
                // 1 and 0 blocks purged over the three passes give Block = 5.
                if (ret.ContainsKey("Block"))
                    ret["Block"] = ret["Block"] + purgedBlock;
                else
                    ret.Add("Block", purgedBlock);

                int purgedLayer = _db.dtPurgeTable(_tr, "LAYER");
                if (ret.ContainsKey("Layer"))
                    ret["Layer"] = ret["Layer"] + purgedLayer;
                else
                    ret.Add("Layer", purgedLayer);

                int purgedStyle = _db.dtPurgeTable(_tr, "STYLE");
                if (ret.ContainsKey("Style"))
                    ret["Style"] = ret["Style"] + purgedStyle;
                else
                    ret.Add("Style", purgedStyle);

                int purgedLtyp = _db.dtPurgeTable(_tr, "LTYP");
                if (ret.ContainsKey("LTyp"))
                    ret["LTyp"] = ret["LTyp"] + purgedLtyp;
                else
                    ret.Add("LTyp", purgedLtyp);

                int purgedAppId = _db.dtPurgeTable(_tr, "APPID");
                if (ret.ContainsKey("Appid"))
                    ret["Appid"] = ret["Appid"] + purgedAppId;
                else
                    ret.Add("Appid", purgedAppId);

                int purgedDimStyle = _db.dtPurgeTable(_tr, "DIMSTYLE");
                if (ret.ContainsKey("DimStyle"))
                    ret["DimStyle"] = ret["DimStyle"] + purgedDimStyle;
                else
                    ret.Add("DimStyle", purgedDimStyle);
            }

            return ret;
        }
        /// <summary>
        /// Erases unreferenced records of one symbol table, using the same keywords as
        /// dtGetTableRecord, and returns how many Erase calls succeeded. Each record is tested
        /// alone. Database.Purge removes from the collection any id that is still referenced, so a
        /// count above zero after the call means the record can be erased.
        /// </summary>
        internal static int dtPurgeTable(this Database _db, Transaction _tr, string _SymbolTableName)
        {
            int purgeCount = 0;

            ObjectId symTblId = ObjectId.Null;

            switch (_SymbolTableName.ToUpper())
            {
                case "LAYER":
                    symTblId = _db.LayerTableId;
                    break;
                case "BLOCK":
                    symTblId = _db.BlockTableId;
                    break;
                case "STYLE":
                    symTblId = _db.TextStyleTableId;
                    break;
                case "LTYP":
                    symTblId = _db.LinetypeTableId;
                    break;
                case "APPID":
                    symTblId = _db.RegAppTableId;
                    break;
                case "DIMSTYLE":
                    symTblId = _db.DimStyleTableId;
                    break;
                case "VIEWPORT":
                    symTblId = _db.ViewportTableId;
                    break;
                case "VIEW":
                    symTblId = _db.ViewTableId;
                    break;
                case "UCS":
                    symTblId = _db.UcsTableId;
                    break;
            }

            using (SymbolTable symTable = (SymbolTable)_tr.GetObject(symTblId, OpenMode.ForRead))
            {
                ObjectIdCollection vocObjectIds = new ObjectIdCollection();
                foreach (ObjectId stRecordId in symTable)
                {
                    ObjectIdCollection vocStringObjectId = new ObjectIdCollection();
                    // Erased or invalid ids are not added, so the collection stays empty and the
                    // record is not selected.
                    if(!stRecordId.IsErased && !stRecordId.IsEffectivelyErased && stRecordId.IsValid)
                        vocStringObjectId.Add(stRecordId);

                    // A failing Purge is ignored and simply leaves that record out.
                    try
                    {
                        _db.Purge(vocStringObjectId);
                        if (vocStringObjectId.Count > 0)
                            vocObjectIds.Add(stRecordId);
                    }
                    catch
                    {                  
                    }
                }

                // Loops until a scan finds no purgeable record. Erasing one record can release
                // others it referenced, so the table is rescanned after each round.
                while (vocObjectIds.Count > 0)
                {
                    ObjectIdCollection maybeErase = new ObjectIdCollection();
                    foreach (ObjectId campSymblRecId in vocObjectIds)
                    {
                        using (SymbolTableRecord stRecord = (SymbolTableRecord)_tr.GetObject(campSymblRecId, OpenMode.ForWrite))
                        {
                            // Records whose Erase throws go into maybeErase, so the rescan right
                            // after this round does not select them again.
                            try
                            {
                                stRecord.Erase();
                                purgeCount += 1;
                            }
                            catch
                            {
                                maybeErase.Add(campSymblRecId);
                            }
                        }
                    }
                    //Hier alle durchprüfen welche in dem Problemset drin sind und diese rausnehmen.
                    vocObjectIds = new ObjectIdCollection();

                    // maybeErase holds only this round's failures, so a record excluded here can
                    // be tested again after a later round.
                    foreach (ObjectId stRecordId in symTable)
                    {
                        ObjectIdCollection vocStringObjectId = new ObjectIdCollection();

                        if (!maybeErase.Contains(stRecordId))
                        {
                            vocStringObjectId.Add(stRecordId);
                            try
                            {
                                _db.Purge(vocStringObjectId);
                                if (vocStringObjectId.Count > 0)
                                    vocObjectIds.Add(stRecordId);
                            }
                            catch
                            {

                            }
                        }
                    }
                }                
            }
            return purgeCount;
        }
        #endregion
    }
}
