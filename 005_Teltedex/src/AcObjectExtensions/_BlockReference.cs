/*
 * Extension helpers on AutoCAD block references, run inside the caller's transaction. Reading
 * attributes defers to the attribute collection helper. The block name resolves a dynamic block to
 * its defining record. Adding attributes looks up the block definition by that resolved name and
 * creates an attribute reference for each matching non-constant definition. It positions each new
 * attribute with the reference's block transform and appends it to the reference, rewriting a
 * field placeholder so that the field points at this reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using frmsExtensions;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using System.Collections;
using System.Windows.Forms;
using csExtensions;
using AcObjectExtensions;

namespace AcObjectExtensions
{
    static class _BlockReference
    {
        #region GET

        internal static Dictionary<string, string> dtGetAttributes(this BlockReference _br, Transaction _tr)
        {
            return _br.AttributeCollection.dtGetAttributes(_tr);
        }//dt:GetAttributes

        /// <summary>
        /// For a dynamic block, _br.Name can be an anonymous block name, so the name is taken from
        /// the DynamicBlockTableRecord instead.
        /// </summary>
        internal static string dtGetName(this BlockReference _br, Transaction _tr)
        {
            string _Name = _br.Name;
            if (_br.IsDynamicBlock)
            {
                using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_br.DynamicBlockTableRecord, OpenMode.ForRead))
                {
                    _Name = _btr.Name;
                }//using
            }//if
            return _Name;
        }//dt:GetName
        #endregion

        #region ADD ATTRIBUTES

        /// <summary>
        /// Adds every non-constant attribute, since the pattern "*" matches any tag in WcMatch.
        /// </summary>
        internal static void dtAddBlockAttributes(this BlockReference _br, Transaction _tr)
        {
            _br.dtAddBlockAttributes(_tr, "*");
        }//dt:AddAttributesToBlock

        internal static void dtAddBlockAttributes(this BlockReference _br, Transaction _tr, string _AttNamePattern)
        {
            // The definition is found by the name from dtGetName, so a dynamic reference takes its
            // attribute definitions from the base dynamic block record.
            using (BlockTableRecord _btr = _Database.dtGetBlockTableRecord(_br.Database, _tr, _br.dtGetName(_tr)))
            {
                Matrix3d _matc = _br.BlockTransform;

                IEnumerator _enumbtr = _btr.GetEnumerator();
                _enumbtr.Reset();

                while (_enumbtr.MoveNext())
                {
                    using (DBObject _dbo = _tr.GetObject((ObjectId)_enumbtr.Current, OpenMode.ForRead, false))
                    {
                        // The exact type comparison takes only plain AttributeDefinition objects
                        // and skips every other entity in the definition.
                        if (typeof(AttributeDefinition) == _dbo.GetType())
                        {
                            AttributeDefinition _ad = (AttributeDefinition)_dbo;
                            if (!_ad.Constant && CoreUtils.WcMatch(_ad.Tag, _AttNamePattern))
                            {
                                AttributeReference _ar = new AttributeReference();
                                _ar.SetAttributeFromBlock(_ad, _br.BlockTransform);

                                if (_ar.HasFields == true)
                                {
                                    string _FieldCodes = _ar.getTextWithFieldCodes();

                                    // A "?BlockRefId" placeholder in the field text is replaced by
                                    // an object-id field code built from this reference's id with
                                    // its parentheses stripped. The new field is then set on the
                                    // attribute and evaluated, so it refers to the block reference
                                    // that holds it.
                                    if (_FieldCodes.Contains("?BlockRefId"))
                                    {
                                        string _ObjId = _br.ObjectId.ToString().Replace("(","").Replace(")","");
                                        _FieldCodes = _FieldCodes.Replace("?BlockRefId","%<\\_ObjId " + _ObjId.ToString() + ">%");
                                        Field _fld = new Field(_FieldCodes);
                                        _ar.SetField(_fld);
                                        _fld.Evaluate();
                                    }//if
                                }//if

                                // The position comes from the definition's position transformed
                                // into the reference's space. The alignment point is moved only
                                // when it is not the origin, and any failure while setting it is
                                // ignored.
                                _ar.Position = _ad.Position.TransformBy(_matc);
                                try { if (_ad.AlignmentPoint != new Point3d()) { _ar.AlignmentPoint = _ad.AlignmentPoint.TransformBy(_matc); } }
                                catch { }

                                // If appending fails, the new attribute is dropped without notice
                                // and is never added to the transaction.
                                try
                                {
                                    _br.AttributeCollection.AppendAttribute(_ar);
                                    _tr.AddNewlyCreatedDBObject(_ar, true);
                                }//try
                                catch
                                {
                                }//catch
                            }//if
                        }//if
                    }//using
                }//while
            }
        }//dt:AddAttributesToBlock

        #endregion

        #region XDATA

        #endregion
    }//cls:blockReferenceExtensions
}//ns
