/*
 * Walks the catalog configuration tree under the *ATE* root and reports each entry to the caller's
 * node-adding delegate, recursing into FOLDER entries so nested catalogs appear depth-first.
 * IterateOverDataTree first stores the delegate and loads the *ATE_XREF* key list into the shared
 * uk array, then the private walker does the recursion. Entries are filtered by the LibType given
 * to the constructor.
 */
using System.Collections.Generic;
using Cpl_Net;

namespace QuavaNorSharp.Logic
{
    //This class reads the PRIBEREN Catalog Functions from the configuration
    internal class AthCatalogObjects : AthObjectBase
    {
        public AthCatalogObjects(string libType) : base()
        {
            CanRenameObjects = false;
            LibType = libType;
        }

        //This is the main method to read all Objects into one DataTree
        public override void IterateOverDataTree(AthTreeNodeAdder methodForNodeAdding)
        {
            _methodForNodeAdding = methodForNodeAdding;
            if (_methodForNodeAdding == null)
                return;

            // If the *ATE_XREF* list cannot be read, no nodes are added at all; on success uk
            // holds the names that IsInRefObjectsList checks.
            if (!Main.cfgDir(new object[] { "*ATE_XREF*" }, ref uk))
                return;

            // read the catalog objects (functions)
            IterateOverCatalogDataTree(new object[] { "*ATE*" });
        }

        private void IterateOverCatalogDataTree(object[] cfgPath)
        {
            object[] ccDict = new object[] { };
            if (cfgPath == null || !Main.cfgDir(cfgPath, ref ccDict) || ccDict == null)
                return;

            foreach (object cString in ccDict)
            {
                if (string.IsNullOrEmpty((string)cString))
                    continue;

                List<object> ccSubPath = new List<object>(cfgPath);
                ccSubPath.AddRange(new[] { cString });

                string ccType = string.Empty;
                List<object> ccTypePath = new List<object>(ccSubPath);
                ccTypePath.AddRange(new[] { "", "TYPE" });

                if (!Main.cfgGet(ccTypePath.ToArray(), ref ccType))
                    continue;

                // Folders always pass so their children can be visited; other entries pass only if
                // their TYPE equals LibType, or with any type when LibType is empty.
                if (ccType != "FOLDER" && ccType != LibType && !string.IsNullOrEmpty(LibType))
                    continue;

                List<object> ccLabelPath = new List<object>(ccSubPath);
                ccLabelPath.AddRange(new[] { "", "LABEL" });

                string ccLabel = string.Empty;
                if (Main.cfgGet(ccLabelPath.ToArray(), ref ccLabel) && !string.IsNullOrEmpty(ccLabel))
                    ccLabel = "     " + Main.bezGet(ccLabel);

                string ccName = (string)ccSubPath[ccSubPath.Count - 1];
                ccName = Main.strLibName(ccName);

                // The display path skips the *ATE* root: for cfgPath {*ATE*, A} and entry B it
                // becomes the strLibName forms of A and B joined by a backslash.
                string path = string.Empty;
                foreach (object subPathPart in cfgPath)
                {
                    if ((string)subPathPart == "*ATE*")
                        continue;

                    path += Main.strLibName((string)subPathPart) + "\\";
                }

                path += ccName;

                _methodForNodeAdding(ccName, ccName + ccLabel, ccType, path, null);

                if (ccType == "FOLDER")
                    IterateOverCatalogDataTree(ccSubPath.ToArray());
            }
        }
    }
}
