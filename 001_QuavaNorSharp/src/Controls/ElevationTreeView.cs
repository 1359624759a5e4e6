/*
 * A tree view listing projects as top-level nodes and, under each, its objects that carry a TAG,
 * with maps from node to element and back. createTree builds the tree from the CPL_BIM object
 * dictionaries, sorts it and refills the maps in display order, which the index-based methods
 * depend on. The selection is kept in the configuration under *ELEVATION* as OBJ, the element, and
 * ACT, its index. action writes both from the tree, defaults and selectItem read OBJ back, and
 * chkCurrentItem resets OBJ from ACT when they disagree.
 */
using QuavaNorSharp.Basics;

using Ath_Net;

using Cpl_Net;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    public partial class ElevationTreeView : TreeView
    {
        #region Class variables
        /// <summary>
        /// Node to element and element to node; each node createTree adds is entered in both, and
        /// after createTree their enumeration follows the tree's display order.
        /// </summary>
        public Dictionary<TreeNode, Ename> _treeMap = new Dictionary<TreeNode, Ename>();
        public Dictionary<Ename, TreeNode> _treeMapInvers = new Dictionary<Ename, TreeNode>();
        /// <summary>
        /// Scratch list that getSortedTreeNodeList fills with all nodes in display order.
        /// </summary>
        private List<TreeNode> _treeNodeList = new List<TreeNode>();

        /// <summary>
        /// While set, action returns at once, so a selection made by defaults is not written back
        /// to the configuration.
        /// </summary>
        public bool m_defaults_is_running = false;
        #endregion // Class variables
        public ElevationTreeView()
        {
            InitializeComponent();
        }

        #region getter setter
        public int getSelectedIndex()
        {
            if (this.SelectedNode == null)
            {
                return -1;
            }

            // The selected node's position among the mapped nodes in display order; a selected
            // node missing from the map also gives 0.
            TreeNode[] tnEnames = new TreeNode[_treeMapInvers.Values.Count];
            _treeMapInvers.Values.CopyTo(tnEnames, 0);
            int index = CplArray.IndexOf(tnEnames, this.SelectedNode);
            // 0 is only root
            if (index != -1)
            {
                return index;
            }

            return 0;
        }
        public Ename getSelectedItem()
        {
            if (this.SelectedNode == null)
            {
                return null;
            }

            // A node that is not in the map stands for no element, so it gives null.
            if (!_treeMap.ContainsKey(this.SelectedNode))
            {
                return null;
            }

            return _treeMap[this.SelectedNode];
        }
        public bool selectItem(int index)
        {
            Ename[] eEnames = new Ename[_treeMapInvers.Keys.Count];
            _treeMapInvers.Keys.CopyTo(eEnames, 0);
            // Picks the element at that position in display order; an index outside the map's size
            // throws.
            Ename e = eEnames[index];

            return selectItem(e);
        }
        public bool selectItem(Ename e)
        {
            // is no real element is selected
            if (e == null)
            {
                // reads the data and selects the active in the dialog or the naked root node, if there is no active
                Ename eOBJ = new Ename();
                // The stored OBJ is used only if the tree still has a node for it; the recursive
                // call then takes the mapped branch below.
                if (Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref eOBJ) && _treeMapInvers != null && _treeMapInvers.ContainsKey(eOBJ))
                {
                    this.selectItem(eOBJ);
                }
                else
                {
                    this.SelectedNode = this.Nodes[0];
                }
                // Focus moves to the tree in this branch only, and false is returned even when the
                // stored element was selected.
                Select();
                return false;
            }

            // element has no representation in the tree, select root.
            if (!this._treeMapInvers.ContainsKey(e))
            {
                this.SelectedNode = this.Nodes[0];
                return false;
            }

            // get the tree node
            TreeNode tn = this._treeMapInvers[e];
            if (tn == null)
            {
                return false;
            }

            this.SelectedNode = tn;
            return true;
        }
        #endregion // getter setter

        public void createTree()
        {
            this._treeMap = new Dictionary<TreeNode, Ename>();
            this._treeMapInvers = new Dictionary<Ename, TreeNode>();

            DataItem projects = new DataItem();
            // First pass: group the dictionary handles by the Ename stored under PROJECT; handles
            // without a PROJECT entry are left out.
            foreach (Ename eObjhandle in Main.objDictDir("CPL_BIM"))
            {
                DtaFilePointer fp_objhandle = DtaFilePointer.open(DtaType.DICTIONARY, DtaFilePointer.kReadWrite, eObjhandle, null);

                Ename eProject = new Ename();
                if (fp_objhandle.get("PROJECT", ref eProject))
                {
                    Ename[] fromProject = new Ename[0];
                    projects.get(eProject, ref fromProject);
                    // Appends to what the project already holds, so after the loop each project
                    // key has all its handles in dictionary order.
                    projects.set(eProject, CplArray.Append(fromProject, eObjhandle));
                }

                DtaFilePointer.close(ref fp_objhandle);
            }

            this.Nodes.Clear();
            object[] oKeys = new object[0];
            projects.getKeyList(ref oKeys);
            foreach (Ename ProjectEname in oKeys)
            {
                DtaFilePointer fp_project = DtaFilePointer.open(DtaType.DICTIONARY, DtaFilePointer.kReadWrite, ProjectEname, null);

                string name = "";

                fp_project.get("NAME", ref name);
                // NAME is the node text, OFFER when NAME is empty, and a project with neither gets
                // no node and no children.
                if (name == "")
                {
                    fp_project.get("OFFER", ref name);
                }

                if (name != "")
                {
                    TreeNode tnParent = this.Nodes.Add(name);
                    this._treeMap.Add(tnParent, ProjectEname);
                    this._treeMapInvers.Add(ProjectEname, tnParent);

                    Ename[] Children = new Ename[0];
                    projects.get(ProjectEname, ref Children);
                    foreach (Ename handle_Ename in Children)
                    {
                        DtaFilePointer fp_handle = DtaFilePointer.open(DtaType.DICTIONARY, DtaFilePointer.kReadWrite, handle_Ename, null);

                        string handle = "";

                        // Only handles with a TAG entry get a node, labelled with the tag, four
                        // spaces and the label Ath.ObjLabel builds from the element's data.
                        if (fp_handle.get("TAG", ref handle))
                        {
                            DtaFilePointer fp_label = DtaFilePointer.open(DtaType.ELEMENT, DtaFilePointer.kReadWrite, handle_Ename, null);
                            DataItem prmResult = fp_label.get(null);

                            prmResult.set("TXTGEN", 33676);
                            string label = Ath.ObjLabel(prmResult, "-1");
                            DtaFilePointer.close(ref fp_label);

                            TreeNode tnChild = tnParent.Nodes.Add(handle + "    " + label);
                            this._treeMap.Add(tnChild, handle_Ename);
                            this._treeMapInvers.Add(handle_Ename, tnChild);
                        }
                        DtaFilePointer.close(ref fp_handle);
                    }
                }

                DtaFilePointer.close(ref fp_project);
            }

            // Sorting reorders the nodes, so the maps' insertion order no longer matches the
            // display; the steps below rebuild them.
            this.Sort();

            // create a new tree node list sorted like in tree node
            _treeNodeList.Clear();
            if (this.Nodes.Count > 0)
            {
                getSortedTreeNodeList(this.Nodes[0]);
            }

            // save old eName - new treeNode datas
            Dictionary<TreeNode, Ename> mapOld = new Dictionary<TreeNode, Ename>(this._treeMap);
            // crate new emty dictionaries for new assignment
            this._treeMap = new Dictionary<TreeNode, Ename>();
            this._treeMapInvers = new Dictionary<Ename, TreeNode>();
            // save old eName - new treeNote datas
            foreach (TreeNode tn in _treeNodeList)
            {
                // Each listed node was mapped when created, so this lookup finds each one; fresh
                // dictionaries filled in list order make Keys and Values follow display order.
                Ename key = mapOld[tn];
                this._treeMap.Add(tn, key);
                this._treeMapInvers.Add(key, tn);
            }
        }

        /// <summary>
        /// Depth-first walk: a node, then its children, then its next sibling, so starting at the
        /// first root covers the whole tree in display order. Roots A with child a1 and B give A,
        /// a1, B.
        /// </summary>
        private void getSortedTreeNodeList(TreeNode node)
        {
            if (!_treeNodeList.Contains(node))
            {
                _treeNodeList.Add(node);
            }
            if (node.Nodes.Count != 0)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    getSortedTreeNodeList(childNode);
                }
            }
            if (node.NextNode != null)
            {
                getSortedTreeNodeList(node.NextNode);
            }
        }

        public void chkCurrentItem()
        {
            // *ELEV_TREE* holds projects as keys, each with a sub-item whose keys are its handles;
            // flattening it as each project followed by its handles gives the list that ACT
            // indexes.
            DataItem prmTree = Main.cfgGet("*ELEV_TREE*");
            // read keys from tree
            object[] _prmTree = new object[0];
            if (prmTree != null)
            {
                prmTree.getKeyList(ref _prmTree);
            }
            // build valid eName list
            Ename[] available = new Ename[0];
            foreach (Ename project in _prmTree)
            {
                available = CplArray.Append(available, project);
                DataItem prmTreeItem1 = prmTree.get(project);
                // read keys from projects
                object[] _prmTreeItem1 = new object[0];
                if (prmTreeItem1 != null)
                {
                    prmTreeItem1.getKeyList(ref _prmTreeItem1);
                }
                foreach (Ename handle in _prmTreeItem1)
                {
                    available = CplArray.Append(available, handle);
                }
            }
            // read current selection
            Ename e_old = new Ename();
            Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref e_old);
            // read current index
            int index = 0;
            Main.cfgGet(new object[] { "*ELEVATION*", "ACT" }, ref index);
            // get item on current index
            Ename e_new = new Ename();
            // ACT outside the list leaves e_new as a new Ename. Keys P1 with h1 and h2 and ACT 2
            // give e_new = h2.
            if (index >= 0 && available.Length > index)
            {
                e_new = available[index];
            }

            // if current index does not match
            if (!object.Equals(e_old, e_new))
            {
                // set, in this case as unvalid marked, entry at current index to OBJ
                Main.cfgSet(new object[] { "*ELEVATION*", "OBJ" }, e_new);

                // search OBJ in available list
                Ename[] pKeys = new Ename[_treeMap.Keys.Count];
                // ACT is then recomputed as e_new's position in the tree's display order, which
                // can differ from its position in the *ELEV_TREE* list.
                _treeMapInvers.Keys.CopyTo(pKeys, 0);
                int i_new = CplArray.IndexOf(pKeys, e_new);
                // set index new OBJ
                Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, i_new);
            }
        }
        public void action()
        {
            // change disturbs initialization
            if (m_defaults_is_running) { return; }

            Ename OBJ = null;
            if (this.getSelectedItem() != null)
            {
                OBJ = new Ename();
                OBJ = this.getSelectedItem();
            }
            // OBJ stays null when nothing is selected, and null is stored.
            Main.cfgSet(new object[] { "*ELEVATION*", "OBJ" }, OBJ);

            // search OBJ in available list
            Ename[] pKeys = new Ename[this._treeMap.Keys.Count];
            // ACT becomes the element's position in display order, or whatever CplArray.IndexOf
            // gives for an element not in the map, such as null.
            this._treeMapInvers.Keys.CopyTo(pKeys, 0);
            int i_new = CplArray.IndexOf(pKeys, OBJ);

            Main.cfgSet(new object[] { "*ELEVATION*", "ACT" }, i_new);
        }
        public void defaults()
        {
            // The flag covers the selection made below, so action does not store it back while
            // defaults runs.
            m_defaults_is_running = true;

            // perform Defaults
            Ename OBJ = new Ename();
            // read and select object reference
            if (Main.cfgGet(new object[] { "*ELEVATION*", "OBJ" }, ref OBJ) && this._treeMapInvers != null && this._treeMapInvers.ContainsKey(OBJ))
            {
                // Nothing is selected when OBJ is not stored or has no node in the tree.
                this.selectItem(OBJ);
            }

            m_defaults_is_running = false;
        }
    }
}
