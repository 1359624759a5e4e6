/*
 * Lists the paper space layouts of a database, read from its layout dictionary, either as a
 * dictionary from layout name to id or as a plain list of ids; the list overload copies the
 * dictionary values.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices; 

namespace AcObjectExtensions
{
    internal static class _Layout
    {
        /// <summary>
        /// The two-argument call inside binds to the dictionary overload, because C# prefers a
        /// candidate that needs no default argument, so there is no recursion. Callers likewise
        /// reach this overload only by passing the Boolean.
        /// </summary>
        internal static List<ObjectId> dtGetLayouts(this Database _db, Transaction _tr, Boolean _ObjectIdsOnly = true)
        {
            List<ObjectId> returnVal = new List<ObjectId>();
            foreach (KeyValuePair<string, ObjectId> ent in _db.dtGetLayouts(_tr))
            {
                returnVal.Add(ent.Value);
            }
            return returnVal;
        }
        internal static Dictionary<string, ObjectId> dtGetLayouts(this Database _db, Transaction _tr)
        {
            Dictionary<string, ObjectId> returnVal = new Dictionary<string, ObjectId>();
            // Get the layout dictionary of the current database
            ObjectId laysDictoId = _db.LayoutDictionaryId;
            using (DBDictionary laysDicto = (DBDictionary)_tr.GetObject(laysDictoId, OpenMode.ForRead, false, false))
            {
                // Step through our list of layouts
                foreach (DBDictionaryEntry item in laysDicto)
                {                    // Except for "Model"
                    // The entry keyed Model is skipped regardless of case. Keys of the result are
                    // Layout.LayoutName, and erased entries are never opened.
                    if (item.Key.ToString().ToUpper() != "MODEL")
                    {
                        ObjectId layObjId = item.Value;
                        if (!layObjId.IsErased)
                        {
                            // Get our page info
                            using (Layout lay = (Layout)_tr.GetObject(layObjId, OpenMode.ForRead))
                            {
                                returnVal.Add(lay.LayoutName, layObjId);// add to value
                            }
                        }
                    }
                }
            }
            return returnVal;
        }
    }
}
