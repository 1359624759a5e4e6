/*
 * Shows build entries as a tree under one root node and keeps the selection in step with the
 * application's config. reload fetches the entries and adds a node for each, with its lots and
 * optional groups nested below. The entries are all BUILD_PROJECT records, those of the file named
 * by the static m_fileName and m_fileID, or only the configured FILTER entry. It then sorts the
 * tree and fills Map and MapInv in display order. action writes the selected entry and its
 * position into config, and defaults reads them back and selects the matching node. reload must
 * run first, since the other methods use Map, MapInv and Nodes[0].
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Properties;
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    using Resources = QuavaNorSharp.Properties.Resources;

    public class CplBuildTreeView : TreeView
    {
        /// <summary>
        /// Static, so every instance shares it; when set, reload resolves it through cpl_file_find,
        /// overwrites it with the result and lists that file's entries instead of all records.
        /// </summary>
        public static string? m_fileName;
        /// <summary>
        /// When null, reload finds no entries for the named file and shows the no-objects warning.
        /// </summary>
        public static int? m_fileID;
        /// <summary>
        /// When true, buildSubTree nests group entries under each node as well as lots.
        /// </summary>
        public bool _groupsVisible;
        /// <summary>
        /// Re-read from config in buildSubTree only while groups are shown; when true, group nodes
        /// with a total above 1 are grayed and action refuses them.
        /// </summary>
        public bool _groupsNbrCheck;
        private List<TreeNode> _treeNodeList = new List<TreeNode>();
        /// <summary>
        /// The value "Renumber" makes action and defaults use the RENUMBER/BUILD config key instead
        /// of OBJ.
        /// </summary>
        public string callingDlg = "";

        /// <summary>
        /// The root node is never a key, so selecting it stands for no entry.
        /// </summary>
        public Dictionary<TreeNode, Ename> Map;
        /// <summary>
        /// Inverse of Map; reload rebuilds both together and they must hold the same pairs.
        /// </summary>
        public Dictionary<Ename, TreeNode> MapInv;
        /// <summary>
        /// Set by defaults while it changes the selection; action does nothing during that time.
        /// </summary>
        public bool m_defaults_is_running;

        public CplBuildTreeView()
        {
            InitializeComponent();
            // The order of these adds fixes the indices itemImageIndex returns: 0 empty, 1 and 2
            // for entries with a GUID, 3 project (also the root), 4 lot, 5 group.
            imageList1.Images.Add(Resources.Empty);
            imageList1.Images.Add(Resources.Logikal);
            imageList1.Images.Add(Resources.Logikal2);
            imageList1.Images.Add(Resources.Project_main);
            imageList1.Images.Add(Resources.Project_part);
            imageList1.Images.Add(Resources.Pos_group);
            ImageList = imageList1;
            ItemHeight = ItemHeight + 5;
        }


        public int getSelectedIndex()
        {
            // Returns -1 with no selection, 0 for the root or a node missing from MapInv,
            // otherwise the 1-based display position: with entries A, B, C shown in that order,
            // selecting C gives IndexOf 2 and a result of 3.
            if (SelectedNode == null)
            {
                return -1;
            }
            TreeNode[] sn = new TreeNode[MapInv.Values.Count];
            MapInv.Values.CopyTo(sn, 0);
            int idx = CplArray.IndexOf(sn, SelectedNode);
            return idx != -1 ? idx + 1 : 0;
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        /// <returns></returns>
        public Ename? getSelectedItem()
        {
            // A cleared tree has no selection, though the runtime may still hold the removed node.
            if (SelectedNode == null || Nodes.Count == 0)
            {
                return null;
            }
            // The root node carries no entry, so selecting it means no item.
            if (SelectedNode == Nodes[0])
            {
                return null;
            }
            // Throws KeyNotFoundException if the selected node is not a key in Map.
            return Map[SelectedNode];
        }
        /// <summary>
        /// Selects the item.
        /// </summary>
        /// <param name="e">The item.</param>
        /// <returns></returns>
        public bool selectItem(Ename e)
        {
            if (Ename.isNullOrEmpty(e))
            {
                Ename e0 = new Ename();
                if (Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref e0) && MapInv != null && MapInv.ContainsKey(e0))
                {
                    selectItem(e0);
                }
                else
                {
                    SelectedNode = Nodes[0];
                }
                Select();
                return false;
            }
            // Entries without a node select the root, which needs reload to have created Nodes[0]
            // and MapInv.
            if (!MapInv.ContainsKey(e))
            {
                SelectedNode = Nodes[0];
                return false;
            }
            else
            {
                TreeNode? _node = MapInv[e];
                if (_node == null)
                {
                    return false;
                }
                SelectedNode = _node;
                return true;
            }
        }

        public void reload()
        {
            // Clears and recreates every node and both maps, so node references taken before this
            // call are no longer in Map or MapInv.
            Nodes.Clear();
            Ename? selection = getSelectedItem();
            Map = new Dictionary<TreeNode, Ename>();
            MapInv = new Dictionary<Ename, TreeNode>();
            TreeNode root = Nodes.Add(Main.msgGet("ATH_BUILD_036", "Aufträge"));
            root.ImageIndex = root.SelectedImageIndex = 3;
            Ename[] e_list = new Ename[0];

            if (m_fileName == null)
            {
                e_list = new Ename[0];
                string[] buildDictDirs = Main.dictDir("BUILD_PROJECT");
                
                // A record whose dictXRec read fails is reported and skipped.
                for (int i = 0; i < buildDictDirs.GetLength(0); ++i)
                {
                    var dictDirPath = new string[] { "BUILD_PROJECT", buildDictDirs[i] };
                    Ename? e = new Ename();
                    if (!Main.dictXRec(ref e, dictDirPath, false))
                    {
                        MessageBox.Show("dictXRec " + dictDirPath[0] + " fehlgeschlagen");
                        continue;
                    }
                    e_list = CplArray.Append(e_list, e);
                }
            }
            else
            {
                // Resolves the name in place; a null or empty result leaves e_list empty without a
                // warning.
                Main.cpl_file_find(m_fileName, ref m_fileName);
                if (m_fileName != null && m_fileName.Length > 0)
                {
                    e_list = new Ename[0];
                    if (m_fileID != null)
                    {
                        e_list = Main.dwgDictDir(m_fileID.Value, "BUILD_PROJECT");
                    }
                    // Also reached when m_fileID is null, since e_list then stays empty.
                    if (e_list.Length == 0)
                    {
                        _ = MessageBox.Show(Main.msgGet("ATH_OBJ028", "Keine Objekte gefunden"), Main.MsgBoxTitle(),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }


            Ename e0 = new Ename();
            // A configured FILTER entry replaces the list built above, so only that entry and its
            // subtree appear.
            if (Main.cfgGet(new object[] { "*BUILD*", "FILTER" }, ref e0))
            {
                e_list = new Ename[1] { e0 };
            }

            for (int i = 0; i < e_list.Length; ++i)
            {
                string itemtext = itemText(e_list[i]);
                // Entries whose text comes out empty get no node and no map entry.
                if (string.IsNullOrEmpty(itemtext))
                {
                    continue;
                }
                TreeNode n = root.Nodes.Add(itemtext);
                n.ImageIndex = n.SelectedImageIndex = itemImageIndex(e_list[i]);
                Map.Add(n, e_list[i]);
                // Add throws ArgumentException if the same entry occurs twice, here or in any
                // subtree.
                MapInv.Add(e_list[i], n);
                buildSubTree(n, e_list[i]);
            }
            // Sort reorders the nodes by text at every level, so Map's insertion order no longer
            // matches the display.
            Sort();

            // Create List from Nodes/Text - Need for Sorting the 
            _treeNodeList.Clear();
            if (Nodes.Count > 0)
            {
                // Flattens the sorted tree into _treeNodeList, root first, each node before its
                // children.
                getSortedTreeNodeList(Nodes[0]);
            }

            // Copy Dict to Map_Backup
            Dictionary<TreeNode, Ename> map_backup = new Dictionary<TreeNode, Ename>(Map);

            // Clear Map and MapInv
            Map = new Dictionary<TreeNode, Ename>();
            MapInv = new Dictionary<Ename, TreeNode>();
            // Fill Map and MapInv with new Values
            _treeNodeList.RemoveAt(0);
            // The root was dropped first because map_backup has no entry for it; re-adding the
            // rest in display order gives getSelectedIndex and defaults their position numbering.
            foreach (var node in _treeNodeList)
            {
                Ename enameOut = map_backup[node];
                Map.Add(node, enameOut);
                MapInv.Add(enameOut, node);
            }

            return;
        }

        /// <summary>
        /// Depth-first walk that adds each node once, visiting children before
        /// siblings so the list follows display order.
        /// </summary>
        private void getSortedTreeNodeList(TreeNode node)
        {
            // A child is reached both by its parent's foreach and through its previous sibling's
            // NextNode call, so this check keeps each node once; children c1, c2, c3 still come
            // out as c1 and its subtree, then c2, then c3.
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

        /// <summary>
        /// Gets the item text.
        /// </summary>
        /// <param name="e">The item.</param>
        /// <returns></returns>
        private string itemText(Ename e)
        {
            string country = "-1";
            // The build-specific country wins; _COUNTRY is read only when that lookup fails.
            if (!Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country))
            {
                _ = Main.cfgGet("_COUNTRY", ref country);
            }
            DtaFilePointer cfg = DtaFilePointer.open(DtaType.DEFAULT, DtaFilePointer.kReadWrite, e);
            DtaFilePointer label = DtaFilePointer.open(DtaType.LABEL, DtaFilePointer.kReadWrite, e, null);
            string name = "";
            _ = cfg.get("NAME", ref name);
            string cpos = "";
            // Front-type entries take CPOS from their first BUILD subentry, with the entry itself
            // put first when not listed; other entries use OFFER.
            if (Main.buildFrontType(e))
            {
                object[] builds = new object[0];
                if (!Ename.isNullOrEmpty(e))
                {
                    cfg.dir("BUILD", ref builds);
                }
                if (!CplArray.Contains<object>(builds, e))
                {
                    builds = CplArray.InsertAt<object>(builds, 0, e);
                }
                Ename build = builds.Length != 0 ? (Ename)builds[0] : new Ename();
                _ = cfg.get(new object[] { "BUILD", build, "CPOS" }, ref cpos);
            }
            else
            {
                _ = cfg.get("OFFER", ref cpos);
            }
            // An empty position becomes a space, and Trim strips it at the ends: name "P1" with no
            // position and no label gives "P1".
            cpos = cpos == "" ? " " : cpos;
            string lbl_txt = "";
            // Front-type and group-type entries keep their label in the LABEL data, others in the
            // default data; bezGet then picks the text for the country.
            _ = Main.buildFrontType(e) ? label.get("LABEL", ref lbl_txt) : cpl.buildGroupType(e) ? label.get("LABEL", ref lbl_txt) : cfg.get("LABEL", ref lbl_txt);
            lbl_txt = Main.bezGet(lbl_txt, country);
            // Name "P1", position "12" and label "Door" give "P1 12 Door".
            string txt = name;
            if (cpos.Length > 0)
            {
                txt = txt + " " + cpos;
            }
            if (lbl_txt.Length > 0)
            {
                txt = txt + " " + lbl_txt;
            }
            _ = DtaFilePointer.close(ref cfg);
            _ = DtaFilePointer.close(ref label);
            return txt.Trim();

        }
        /// <summary>
        /// Gets the image index.
        /// </summary>
        /// <param name="e">The item.</param>
        /// <returns></returns>
        private int itemImageIndex(Ename e)
        {
            DtaFilePointer cfg = DtaFilePointer.open(DtaType.DEFAULT, DtaFilePointer.kReadWrite, e);
            string guid = "";
            bool hasGuid = cfg.get("GUID", ref guid);
            string typ = "";
            _ = cfg.get(new object[] { "", "TYPE" }, ref typ);
            _ = DtaFilePointer.close(ref cfg);
            int img_i = 0;
            // A GUID outranks TYPE: such entries get 1 or 2 by logi2ProjectAvailable, and any type
            // other than PROJECT, LOT or GROUP keeps the empty image 0.
            if (hasGuid)
            {
                img_i = cpl.logi2ProjectAvailable(e) ? 1 : 2;
            }
            else if (typ == "PROJECT")
            {
                img_i = 3;
            }
            else if (typ == "LOT")
            {
                img_i = 4;
            }
            else if (typ == "GROUP")
            {
                img_i = 5;
            }
            return img_i;
        }
        /// <summary>
        /// Builds the sub tree.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="e0">The e0.</param>
        private void buildSubTree(TreeNode root, Ename e0)
        {
            Ename[] names = BuildAdminDlg.cpl_build_obj_lots(e0);
            if (_groupsVisible)
            {
                Ename[] e_list = BuildAdminDlg.cpl_build_obj_groups(e0);
                names = CplArray.Append(names, e_list);
                _ = Main.cfgGet(new object[] { "*BUILD*", "GROUP_NBR_CHECK" }, ref _groupsNbrCheck);
            }
            for (int i = 0; i < names.GetLength(0); ++i)
            {
                DtaFilePointer p = DtaFilePointer.open(DtaType.DEFAULT, DtaFilePointer.kReadWrite, names[i]);
                Ename top = new Ename();
                _ = p.get("TOP", ref top);
                string typ = "";
                _ = p.get(new object[] { "", "TYPE" }, ref typ);
                _ = DtaFilePointer.close(ref p);
                // Only candidates whose TOP matches e0 in both e0 and e1 are attached here, and
                // each then gets its own subtree by recursion.
                if (top.e0 == e0.e0 && top.e1 == e0.e1)
                {
                    // Unlike the top level in reload, an empty text still gets a node here.
                    TreeNode treeNode = root.Nodes.Add(itemText(names[i]));
                    treeNode.ImageIndex = treeNode.SelectedImageIndex = itemImageIndex(names[i]);
                    if (_groupsNbrCheck)
                    {
                        int total = Main.buildObjTotal(names[i], top);
                        // Grays group nodes whose buildObjTotal exceeds 1; action then refuses to
                        // select them.
                        if (typ == "GROUP" && total > 1)
                        {
                            treeNode.ForeColor = SystemColors.GrayText;
                        }
                    }
                    Map.Add(treeNode, names[i]);
                    MapInv.Add(names[i], treeNode);
                    buildSubTree(treeNode, names[i]);
                }
            }
            // Runs at every recursion level, so the tree ends fully expanded.
            ExpandAll();
        }

        public void action()
        {
            // Stores the selection in config: the entry under RENUMBER/BUILD or OBJ (null for the
            // root or no selection) and its getSelectedIndex under ACT.
            if (m_defaults_is_running)
            {
                return;
            }
            Ename e = null;
            if (getSelectedItem() != null)
            {
                e = new Ename();
                e = getSelectedItem();
            }
            // A grayed node is not accepted: the stored OBJ entry is reselected and nothing is
            // written.
            if (_groupsNbrCheck && e != null && MapInv[e].ForeColor == SystemColors.GrayText)
            {
                Ename e0 = new Ename();
                _ = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref e0);
                _ = selectItem(e0);
                return;
            }
            if (callingDlg == "Renumber")
            {
                Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, e);
            }
            else
            {
                Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, e);
            }
            // ACT gets -1 with no selection and 0 for the root.
            int idx = getSelectedIndex();
            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, idx);
        }
        public void defaults()
        {
            // Reverse of action: reads the stored entry, writes its position to ACT and selects
            // its node; an entry without a node clears the stored key and selects the root.
            m_defaults_is_running = true;
            Ename e = new Ename();
            bool ok = false;
            if (callingDlg == "Renumber")
            {
                ok = Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref e);
            }
            else
            {
                ok = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref e);
            }
            Ename[] k = new Ename[MapInv.Keys.Count];
            MapInv.Keys.CopyTo(k, 0);
            int idx = CplArray.IndexOf(k, e);
            // Same numbering as getSelectedIndex, since MapInv's keys and values come from the
            // same pairs: the second key gives ACT 2, an absent one 0.
            idx = idx == -1 ? 0 : idx + 1;
            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, idx);
            if (idx == 0)
            {
                Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 0);
                if (callingDlg == "Renumber")
                {
                    Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, null);
                }
                else
                {
                    Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, null);
                }
                SelectedNode = Nodes[0];
            }
            // ok keeps a failed config read from selecting the default-constructed entry.
            if (ok && MapInv != null && MapInv.ContainsKey(e))
            {
                _ = selectItem(e);
            }
            Select();
            m_defaults_is_running = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            imageList1 = new System.Windows.Forms.ImageList(components);
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageList1.ImageSize = new System.Drawing.Size(16, 16);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // CplBuildTreeView
            // 
            HideSelection = false;
            LineColor = System.Drawing.Color.Black;
            ResumeLayout(false);

        }
    }
}
