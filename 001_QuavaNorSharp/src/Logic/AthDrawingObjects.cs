/*
 * Lists the drawing's dictionaries and library objects as tree nodes, keeping only objects whose
 * stored TYPE equals LibType and optionally narrowing them by subtype and cross-reference.
 * IterateOverDataTree caches the REF and XREF object lists and then walks dictionaries recursively
 * from a chosen root; addTreeNode builds each node's label and backslash path and passes the
 * object's Ename as custom data. IsInXRefObjectsList reads the cached XREF list, so it only
 * succeeds once a walk has started. The Filter setter also writes the filter choice into the
 * configuration under *OBJ_LIB*.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Logic
{
    internal class AthDrawingObjects : AthObjectBase
    {
        private Ename[] _refObjects;
        private Ename[] _xRefObjects;
        private bool _filter;
        private string _type = string.Empty;

        public AthDrawingObjects(string libType, string libSubType) : base()
        {
            CanRenameObjects = true;
            LibType = libType;
            Type = libSubType;
        }

        public string Type { get => _type; set => _type = value; }
        /// <summary>
        /// The getter returns only the cached field; the setter writes 1 to the configuration when
        /// Type equals LibType, Type itself when they differ, and null when filtering is switched
        /// off.
        /// </summary>
        public bool Filter
        {
            get => _filter;
            set
            {
                object filterType = null;
                if (value)
                {
                    if (LibType == Type)
                        filterType = 1;
                    else
                        filterType = Type;
                }
                Main.cfgSet(new object[] { "*OBJ_LIB*", LibType, "FILTER" }, filterType);

                _filter = value;
            }
        }

        /// <summary>
        /// Opens the data stored under CPL_LOBJ and the given name read-only and returns its key
        /// list as Enames; a key that is not an Ename ends up as a null element.
        /// </summary>
        public static Ename[] GetReferenceObjects(string refTypeName)
        {
            Ename[] allRefObjects = new Ename[0];

            using (DtaFilePointer dtaPtr = DtaFilePointer.open(DtaType.rese, DtaFilePointer.kRead, new object[] { "CPL_LOBJ", refTypeName }))
            {
                object[] feaLRefObjects = new object[0];

                dtaPtr.dir(null, ref feaLRefObjects);
                allRefObjects = new Ename[feaLRefObjects.Length];

                for (int i = 0; i < feaLRefObjects.Length; i++)
                {
                    allRefObjects[i] = feaLRefObjects[i] as Ename;
                }
            }

            return allRefObjects;
        }

        /// <summary>
        /// Returns true only when obj is in the cached XREF list and one of the objects stored for
        /// it under CPL_LOBJ XREF has the library type LibType; a null obj or an uncached list
        /// gives false.
        /// </summary>
        public bool IsInXRefObjectsList(Ename obj)
        {
            if (obj == null || _xRefObjects == null)
                return false;

            if (!CplArray.Contains(_xRefObjects, obj))
                return false;

            using (DtaFilePointer dtaPtr = DtaFilePointer.open(DtaType.rese, DtaFilePointer.kRead, new object[] { "CPL_LOBJ", "XREF" }))
            {
                Ename[] lRefObjs = new Ename[0];

                dtaPtr.@get(obj, ref lRefObjs);

                foreach (Ename lRefObj in lRefObjs)
                {
                    DataItem objItem = new DataItem();

                    objItem.set(null, lRefObj);
                    if (Main.lobjType(objItem) == LibType)
                        return true;
                }
            }
            return false;
        }

        public override void IterateOverDataTree(AthTreeNodeAdder methodForNodeAdding)
        {
            _methodForNodeAdding = methodForNodeAdding;
            if (_methodForNodeAdding == null)
                return;


            _refObjects = GetReferenceObjects("REF");
            _xRefObjects = GetReferenceObjects("XREF");

            IterateOverDrawingDataTree(null);
        }

        private void IterateOverDrawingDataTree(string[] path)
        {
            string[] subDicts = null;

            // The root is the given path, else CPL_OBJ if it has entries, else the dictionary
            // objDict names for LibType; if the chosen listing is empty the loop below does
            // nothing.
            if (!Ename.isNullOrEmpty(path))
            {
                subDicts = Main.dictDir(path);
            }
            else if ((subDicts = Main.dictDir(new string[] { "CPL_OBJ" })).Length > 0)
            {
                path = new string[] { "CPL_OBJ" };
            }
            else if ((subDicts = Main.dictDir(Main.objDict(LibType))).Length > 0)
            {
                string libDict = Main.objDict(LibType);

                path = new string[] { libDict };
            }

            foreach (string subDict in subDicts)
            {
                if (!string.IsNullOrEmpty(subDict))
                {
                    string[] cfgSubPath = CplArray.Append(path, subDict);
                    bool symbolIsInDict = false;
                    string objType = string.Empty;
                    Ename obj = Main.dictObj(cfgSubPath);

                    Main.objectType(obj, ref objType);
                    symbolIsInDict = objType == "DICTIONARY";

                    // Dictionaries skip every filter below, so they are always shown and descended
                    // into.
                    if (!symbolIsInDict)
                    {
                        using (DtaFilePointer lobjPtr = DtaFilePointer.lobjOpen(obj))
                        {
                            lobjPtr.get(new string[] { "", "TYPE" }, ref objType);
                        }

                        if (objType != LibType)
                            continue;

                        bool subtypeChecked = false;
                        // Subtype filtering applies only when a Type other than LibType is
                        // selected, and only for HALF, WORK and LEADER libraries; an object whose
                        // GEN entry differs from the selected subtype is skipped.
                        if (Filter && Type != LibType)
                        {
                            if (LibType == "HALF" || LibType == "WORK" || LibType == "LEADER")
                            {
                                string currentSymType = Type;
                                if (LibType == "HALF" && currentSymType == "HALF")
                                    currentSymType = "DIN";
                                else if (LibType == "WORK" && currentSymType == "WORK")
                                    currentSymType = "DRILL";
                                else if (LibType == "LEADER" && currentSymType == "LEADER")
                                    currentSymType = "LDR";

                                bool isCsSymbol = false;
                                // For leader libraries the selected type is first translated
                                // through the leader subtype table; unless the result is CSSYM,
                                // GEN SUBTYPE is compared instead of GEN TYPE.
                                if(LibType == "LEADER")
                                {
                                    cpl.objLeaderSubtypes().get(currentSymType, ref currentSymType);
                                    if (currentSymType != "CSSYM")
                                        isCsSymbol = true;
                                }

                                string currentSymSubtype = string.Empty;
                                using (DtaFilePointer lobjPtr = DtaFilePointer.lobjOpen(obj))
                                {
                                    lobjPtr.get(new string[] { "GEN", isCsSymbol ? "SUBTYPE" : "TYPE" }, ref currentSymSubtype);
                                }

                                if (currentSymSubtype != currentSymType)
                                    continue;

                                subtypeChecked = true;
                            }
                        }

                        // Other filtered objects that appear in the XREF list with a referencing
                        // object of this LibType are shown only if they are also in the REF list.
                        if (Filter && !subtypeChecked)
                        {
                            if (IsInXRefObjectsList(obj))
                            {
                                if (!CplArray.Contains(_refObjects, obj))
                                    continue;
                            }
                        }
                    }

                    // objType is DICTIONARY for dictionaries and equals LibType for objects that
                    // passed, so this skips only when LibType is empty.
                    if (objType.Length > 0)
                        addTreeNode(cfgSubPath, obj, symbolIsInDict);

                    if (symbolIsInDict)
                        IterateOverDrawingDataTree(cfgSubPath);
                }
            }
        }

        /// <summary>
        /// Builds the label from the dictionary's LABEL entry or from the object's data via
        /// lobjLabel0, prefixed by five spaces when non-empty. The path drops the first element:
        /// {CPL_OBJ, D1, S} becomes the strLibName forms of D1 and S joined by a backslash.
        /// </summary>
        private void addTreeNode(string[] path, Ename e, bool is_dictionary)
        {
            string objName = path[path.Length - 1];
            string stringLibName = Main.strLibName(objName);
            string dictIsInLabel = string.Empty;

            using (DtaFilePointer lobjPtr = DtaFilePointer.lobjOpen(e))
            {
                if (is_dictionary)
                {
                    using (DtaFilePointer dictPtr = DtaFilePointer.open(DtaType.reseRW, DtaFilePointer.kReadWrite, e))
                    {
                        dictPtr.get(new string[] { "", "LABEL" }, ref dictIsInLabel);
                    }

                    dictIsInLabel = Main.bezGet(dictIsInLabel);
                }
                else
                {
                    dictIsInLabel = Main.lobjLabel0(lobjPtr.get(null), "-1");
                }
            }

            if (dictIsInLabel.Length > 0)
                dictIsInLabel = "     " + dictIsInLabel;

            string dictIsInPath = string.Empty;

            for (int i = 1; i < path.Length - 1; i++)
            {
                dictIsInPath += Main.strLibName(path[i]) + "\\";
            }

            dictIsInPath += stringLibName;

            _methodForNodeAdding(stringLibName, stringLibName + dictIsInLabel, Main.strLibType(objName), dictIsInPath, e);
        }
    }
}
