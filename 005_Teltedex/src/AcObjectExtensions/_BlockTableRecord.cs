/*
 * Extension helpers on block table records, run inside the caller's transaction. They append a new
 * entity, list attribute definitions as a map from id to tag, and gather the ids of references to
 * a block. The reference lookup can also take in references to the anonymous blocks derived from
 * the record, which is where dynamic block references sit.
 */
using System.Collections.Generic;
using frmsExtensions;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;

namespace AcObjectExtensions
{
    static class _BlockTableRecord
    {
        #region APPEND
        /// <summary>
        /// Only an entity that has no ObjectId yet is appended, and one already in the database is
        /// returned as it is. If appending fails, the error is swallowed and the returned id stays
        /// ObjectId.Null.
        /// </summary>
        internal static ObjectId dtAppendEntity(this BlockTableRecord _Owner, Transaction _tr, Entity _ent)
        {
            if (_ent.ObjectId == ObjectId.Null)
            {
                try
                {
                    _Owner.AppendEntity(_ent);
                    _tr.AddNewlyCreatedDBObject(_ent, true);
                }//try
                catch
                {
                }//catch 
            }//if

            return _ent.ObjectId;
        }//dt:AppendEntity
        #endregion

        #region GET

        /// <summary>
        /// Every object in the record is opened as an Entity, and only exact AttributeDefinition
        /// types are kept. Constant definitions are included only when _IncludeConstantAttributes
        /// is true.
        /// </summary>
        internal static Dictionary<ObjectId, string> dtGetAttributeDefinitions(this BlockTableRecord _btr, Transaction _tr, bool _IncludeConstantAttributes)
        {
            Dictionary<ObjectId, string> _AttDefDict = new Dictionary<ObjectId, string>();
            foreach (ObjectId _oid in _btr)
            {
                using (Entity _ent = (Entity)_tr.GetObject(_oid, OpenMode.ForRead))
                {
                    if (_ent.GetType() == typeof(AttributeDefinition))
                    {
                        if (((AttributeDefinition)_ent).Constant)
                        {
                            if (_IncludeConstantAttributes)
                            {
                                _AttDefDict.Add(_oid, ((AttributeDefinition)_ent).Tag);
                            }//if                            
                        }//if
                        else
                        {
                            _AttDefDict.Add(_oid, ((AttributeDefinition)_ent).Tag);
                        }//else
                    }//if
                }//using
            }//foreach
            return _AttDefDict;
        }//dt:GetAttributeDefinitions

        /// <summary>
        /// Starts from the direct references, with forced validity (both flags true). When
        /// _IncludeDynamicReferencies is set, the references to each anonymous block of this record
        /// are appended to the same collection.
        /// </summary>
        internal static ObjectIdCollection dtGetBlockreferencies(this BlockTableRecord _btr, Transaction _tr, bool _IncludeDynamicReferencies)
        {
            ObjectIdCollection _brs = _btr.GetBlockReferenceIds(true, true);

            if (_IncludeDynamicReferencies)
            {
                foreach (ObjectId _oid in _btr.GetAnonymousBlockIds())
                {
                    using (BlockTableRecord _abtr = (BlockTableRecord)_tr.GetObject(_oid, OpenMode.ForRead))
                    {
                        foreach (ObjectId _OidBr in _abtr.GetBlockReferenceIds(true, true))
                        {
                            _brs.Add(_OidBr);
                        }//foreach
                    }//using
                }// foreach 
            }//if

            return _brs;
        }//dt:GetBlockReferencies
        #endregion
    }//cls
}//ns
