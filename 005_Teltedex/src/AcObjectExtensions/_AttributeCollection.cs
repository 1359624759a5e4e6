/*
 * Reads and writes the text of block attribute references in an AutoCAD drawing through a
 * transaction the caller already has open, keyed by attribute tag. dtSetAttributes writes values
 * from a tag dictionary, trying the exact tag first and then the uppercased tag. dtGetAttributes
 * builds a tag-to-text dictionary and gives repeated tags a numbered suffix, so no attribute value
 * is dropped. The set path opens each attribute for read and upgrades it to write only when a
 * value is found for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using frmsExtensions;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;

namespace AcObjectExtensions
{
    static class _AttributeCollection
    {
        #region Attribute
        /// <summary>
        /// Attributes whose tag is not in _NewValues are left unchanged. A failure to upgrade or to
        /// set the text is swallowed, so the caller gets no sign of which attributes were actually
        /// written.
        /// </summary>
        internal static void dtSetAttributes(this AttributeCollection _atts, Transaction _tr, Dictionary<string, string> _NewValues)
        {
            foreach (ObjectId _attOid in _atts)
            {
                using (AttributeReference _ar = (AttributeReference)_tr.GetObject(_attOid, OpenMode.ForRead))
                {
                    // The exact tag wins. The uppercased tag is tried only when the exact one is
                    // missing, so a dictionary with uppercase keys still matches a tag written in
                    // lower or mixed case.
                    if (_NewValues.ContainsKey(_ar.Tag))
                    {
                        try
                        {
                            _ar.UpgradeOpen();
                            _ar.TextString = _NewValues[_ar.Tag];
                        }//try
                        catch
                        {
                        }//catch
                    }//if
                    else if (_NewValues.ContainsKey(_ar.Tag.ToUpper()))
                    {
                        try
                        {
                            _ar.UpgradeOpen();
                            _ar.TextString = _NewValues[_ar.Tag.ToUpper()];
                        }//try
                        catch
                        {
                        }//catch
                    }//if
                }//using
            }//foreach
        }//dt:set

        /// <summary>
        /// Erased and effectively erased attributes are skipped. The first attribute with a given
        /// tag keeps the plain tag, and later ones with the same tag are collected in _Doubles and
        /// renamed after the first pass.
        /// </summary>
        internal static Dictionary<string, string> dtGetAttributes(this AttributeCollection _atts, Transaction _tr)
        {
            Dictionary<string, string> _Attributes = new Dictionary<string, string>();
            List<string> _Tags = new List<string>();
            Dictionary<ObjectId, string> _Doubles = new Dictionary<ObjectId, string>();

            foreach (ObjectId _attOid in _atts)
            {
                if (!_attOid.IsErased && !_attOid.IsEffectivelyErased)
                {
                    using (AttributeReference _ar = (AttributeReference)_tr.GetObject(_attOid, OpenMode.ForRead))
                    {
                        if (!(_Attributes.ContainsKey(_ar.Tag)))
                        {
                            _Tags.Add(_ar.Tag);
                            _Attributes.Add(_ar.Tag, _ar.TextString);
                        }//if
                        else
                        {
                            _Doubles.Add(_attOid, _ar.Tag);
                        }//else
                    }//using
                }//if
            }//foreach

            if (_Doubles.Count > 0)
            {
                foreach (KeyValuePair<ObjectId, string> _kvp in _Doubles)
                {
                    int _No = 1;

                    // Picks the lowest free numeric suffix. Each renamed tag is added to _Tags
                    // before the next duplicate is numbered, so three attributes tagged A come out
                    // as A, A-1 and A-2.
                    while (_Tags.Contains(_kvp.Value + "-" + _No.ToString()))
                    {
                        _No++;
                    }//while

                    using (AttributeReference _doubleAR = (AttributeReference)_tr.GetObject(_kvp.Key, OpenMode.ForRead))
                    {
                        _Tags.Add(_doubleAR.Tag + "-" + _No.ToString());
                        _Attributes.Add(_doubleAR.Tag + "-" + _No.ToString(), _doubleAR.TextString);
                    }//using
                }//foreach
            }//if

            return _Attributes;
        }//dt:get
        #endregion
    }//cls
}//ns
