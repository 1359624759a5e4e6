/*
 * Reads the parameterized library entries for LibType from the *OBJ_LIB* configuration and reports
 * them depth-first to the node-adding delegate, recursing into FOLDER entries. Before walking,
 * IterateOverDataTree loads the XREF key list into the shared uk array and fills a map from each
 * referenced name to the names that reference it, which GetReferencedBy then serves. FileName
 * reads the library's LBR entry.
 */
using System.Collections.Generic;
using Cpl_Net;

namespace QuavaNorSharp.Logic
{
    //This class reads the PRIBEREN Parameterized Objects from the configuration
    internal class AthLibraryObjects : AthObjectBase
    {
        /// <summary>
        /// Filled by GetReferencedLibraryObjects; only names with a non-empty referencing list are
        /// stored.
        /// </summary>
        Dictionary<string, string[]> _referencedByLibObjects = new Dictionary<string, string[]>();

        public AthLibraryObjects(string libType) : base()
        {
            CanRenameObjects = true;
            LibType = libType;
        }

        public override void IterateOverDataTree(AthTreeNodeAdder methodForNodeAdding)
        {
            _methodForNodeAdding = methodForNodeAdding;
            if (_methodForNodeAdding == null)
                return;

            GetReferencedLibraryObjects(LibType, ref uk, ref _referencedByLibObjects);

            DataItem libObjects = GetLibraryObjects(new object[] { "*OBJ_LIB*" });
            IterateOverLibraryDataTree(libObjects, string.Empty);
        }
        public string[] GetReferencedBy(string refName)
        {
            // A name that was not stored throws KeyNotFoundException from the dictionary indexer.
            return _referencedByLibObjects[refName];
        }

        /// <summary>
        /// Needs at least three keys under cfgPath including both TYPE and SUBTYPE; removes those
        /// two and returns the last remaining key, else an empty string and false.
        /// </summary>
        private bool GetObjTypeForObjLib(object[] cfgPath, out string objType)
        {
            objType = "";
            object[] symbArgs = new object[] { };
            if (cfgPath != null && Main.cfgDir(cfgPath, ref symbArgs) && symbArgs != null && symbArgs.Length >= 3)
            {
                List<object> symbArgList = new List<object>(symbArgs);
                if (symbArgList.Remove("TYPE") && symbArgList.Remove("SUBTYPE") && symbArgList.Count >= 1)
                {
                    objType = (string)symbArgList[symbArgList.Count - 1];
                    return true;
                }
            }

            objType = string.Empty;
            return false;
        }

        /// <summary>
        /// Fills refObjects with the XREF key names and rebuilds the map from them; the map is
        /// cleared only after that listing succeeds. A failed read of any entry returns false at
        /// once, keeping the entries added so far, and a repeated name would make Add throw.
        /// </summary>
        public static bool GetReferencedLibraryObjects(string objTypeToShow, ref object[] refObjects, ref Dictionary<string, string[]> referencedByLibObjects)
        {
            if (!Main.cfgDir(new object[] { "*OBJ_LIB*", objTypeToShow, "XREF" }, ref refObjects))
                return false;

            referencedByLibObjects.Clear();

            foreach (string refObj in refObjects)
            {
                string[] referencedBy = new string[0];
                if (Main.cfgGet(new object[] { "*OBJ_LIB*", objTypeToShow, "XREF", refObj }, ref referencedBy))
                {
                    if (referencedBy != null && referencedBy.Length > 0)
                    {
                        referencedByLibObjects.Add(refObj, referencedBy);
                    }
                }
                else
                    return false;
            }


            return true;
        }

        private DataItem GetLibraryObjects(object[] cfgPath)
        {
            List<object> lCfgArgs = new List<object>(cfgPath);
            lCfgArgs.AddRange(new string[] { LibType, "LIB" });

            DataItem parLib = Main.cfgGet(lCfgArgs.ToArray());

            return parLib;
        }

        private void IterateOverLibraryDataTree(DataItem libObjects, string cfgPath)
        {
            if (libObjects == null)
                return;

            object[] objKeys = new object[0];

            libObjects.getKeyList(ref objKeys);

            foreach (string oObject in objKeys)
            {
                if (string.IsNullOrEmpty(oObject))
                    continue;

                DataItem objData = libObjects.get(oObject);
                if (objData == null)
                    continue;

                string objLabel = string.Empty;
                if (objData.get(new[] { "", "LABEL" }, ref objLabel))
                {
                    if (!string.IsNullOrEmpty(objLabel))
                        objLabel = "     " + Main.bezGet(objLabel);
                }



                string oName = Main.strLibName(oObject);

                string objType = string.Empty;
                if (!objData.get(new[] { "", "TYPE" }, ref objType))
                    continue;

                // Adds a trailing backslash once, so a parent F gives children paths like F\name,
                // while top-level entries get just their name.
                if (!string.IsNullOrEmpty(cfgPath) && cfgPath.Length > 0 && cfgPath[cfgPath.Length - 1] != '\\')
                    cfgPath += "\\";

                _methodForNodeAdding(oName, oName + objLabel, objType, cfgPath + oName, null);

                if (objType == "FOLDER")
                    IterateOverLibraryDataTree(objData, cfgPath + oName);
            }
        }

        public string FileName
        {
            get
            {
                string filename = string.Empty;
                // An empty string means no LBR entry could be read for this LibType.
                if (!Main.cfgGet(new[] { "*OBJ_LIB*", LibType, "LBR" }, ref filename))
                    filename = string.Empty;

                return filename;
            }
        }
    }
}
