using System;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using NetBase;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// Tree View representing a cfg namespace setup at root
    /// </summary>
    public partial class CFGTreeControl : TreeView
    {
        //-----data members-----

        /// <summary>
        /// configuration hierarchy behind
        /// </summary>
        CplMap_Unsorted<TreeNode, string[]> _mapTreeNodeCfgPath = new CplMap_Unsorted<TreeNode, string[]>();

        /// <summary>
        /// inverted configuration hierarchy behind
        /// </summary>
        CplMap_Unsorted<string[], TreeNode> _mapInvCfgPathTreeNode = new CplMap_Unsorted<string[], TreeNode>();

        //-----constructor-----

        /// <summary>
        /// constructor
        /// </summary>
        public CFGTreeControl()
        {
            InitializeComponent();
        }

        //-----public functions-----

        /// <summary>
        /// hierarchializes specified configuration recursively
        /// </summary>
        /// <param name="parentNode">current parent node</param>
        /// <param name="cfgPath">configuration's path</param>
        /// <returns>true as soon as an object is found</returns>
        public bool createTree(TreeNode parentNode, string[] cfgPath)
        {
            Object[] podsub = new Object[0];
            if (cfgPath != null && Cpl_Net.Main.cfgDir(cfgPath, ref podsub) && podsub != null)
                foreach (Object podname in podsub)
                    if (!String.IsNullOrEmpty((string)podname))
                    {
                        // The child path is the parent path plus this entry's name; entries with
                        // an empty name are skipped.
                        string[] podpath = CFG.PathAsStrArr(cfgPath, podname);
                        // get node type
                        string objType = "";
                        // Entries without a TYPE are ignored, and entries with a TYPE but no LABEL
                        // are skipped without stopping the loop.
                        if (Cpl_Net.Main.cfgGet(CFG.Path(podpath, "", "TYPE"), ref objType))
                        {
                            string podlabel = "";
                            // Any type other than CATEGORY or GROUP counts as an object and ends
                            // this level at once, so later siblings get no nodes; the return value
                            // of the recursive call is not used.
                            if (Cpl_Net.Main.cfgGet(CFG.Path(podpath, "", "LABEL"), ref podlabel))
                                if (objType == "CATEGORY" || objType == "GROUP")
                                {
                                    // create node
                                    string labelstr = Cpl_Net.Main.msgGet(podlabel, podlabel);

                                    // A null parent adds the node at the tree root.
                                    TreeNode treeNode = parentNode == null ? Nodes.Add(labelstr) : parentNode.Nodes.Add(labelstr);
                                    // insert to map
                                    _mapTreeNodeCfgPath.Add(treeNode, CplArray.RemoveAt(podpath, 0));
                                    // Both maps store the path without its first element, so later
                                    // lookups by path must also leave out the root namespace.
                                    _mapInvCfgPathTreeNode.Add(CplArray.RemoveAt(podpath, 0), treeNode);

                                    // cascade
                                    createTree(treeNode, podpath);
                                }
                                else
                                {
                                    // object found
                                    return true;
                                }
                        }
                    }

            return false;
        }

        /// <summary>
        /// returns flag that inquires whether a tree node specified by path is an object
        /// </summary>
        /// <param name="path">path to object (exclusive *ATH_OBJ* and *ATH_OBJ_SETTINGS*)</param>
        public bool treeNodeIsObj(string[] path)
        {
            TreeNode node = getTreeNode(path);
            // A node counts as an object only when it has no child nodes, so an empty category
            // also qualifies.
            return (node != null && node.Nodes.Count == 0);
        }

        /// <summary>
        /// returns flag that inquires whether node could be selected
        /// </summary>
        public bool setTreeNode(string[] path)
        {
            // fallback return value
            bool returnValue = false;

            // The lookup key is a string array; whether two equal but separate arrays match
            // depends on how the map compares keys.
            int index = _mapInvCfgPathTreeNode.IndexOfKey(path);
            if (index != -1)
            {
                // SelectedNode is only set when the path is found; otherwise the current selection
                // is kept.
                SelectedNode = _mapInvCfgPathTreeNode.Values[index];
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// returns related tree node
        /// </summary>
        /// <param name="path">path to object in configuration (exclusive *ATH_OBJ* and *ATH_OBJ_SETTINGS* namespace)</param>
        public TreeNode getTreeNode(string[] path)
        {
            int index = _mapInvCfgPathTreeNode.IndexOfKey(path);
            if (index != -1)
                return _mapInvCfgPathTreeNode.Values[index];

            return null;
        }

        /// <summary>
        /// returns path of choosen tree node exclusive *ATH_OBJ* and *ATH_OBJ_SETTINGS* namespace
        /// </summary>
        /// <param name="selectedNode">selected tree node</param>
        public string[] getPath(TreeNode selectedNode)
        {
            if (_mapTreeNodeCfgPath.ContainsKey(selectedNode))
                return _mapTreeNodeCfgPath[selectedNode];

            // An unknown node, including null, returns an empty array rather than null.
            return new string[0];
        }
    }
}
