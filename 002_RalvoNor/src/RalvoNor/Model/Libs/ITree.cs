using NetBase.Model.Libs;
using System.Collections.Generic;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// Node groups leaves, and Leaf is the item that can reference or include other leaves.
    /// </summary>
    internal interface ITree<Node, Leaf>
    {
        /// <summary>
        /// Initialize the tree object
        /// </summary>
        /// <param name="libType">type of "library" (e.g. LIB, RMT,...)</param>
        void Init(string libType);

        /// <summary>
        /// Get all leaves
        /// </summary>
        /// <returns>All leaves</returns>
        Leaf[] Leaves(Node node);

        /// <summary>
        /// Get all nodes 
        /// </summary>
        /// <returns></returns>
        Node[] Nodes();

        /// <summary>
        /// Get direct child nodes
        /// </summary>
        /// <returns>All child nodes</returns>
        Node[] Nodes(Node node);

        /// <summary>
        /// Inverse XRef-Map
        /// which leaf is included by which (other) leaf?
        /// </summary>
        /// <returns></returns>
        IReadOnlyDictionary<Leaf, HashSet<Leaf>> GetXRefMap();

        /// <summary>
        /// Map: Which leaf references another leaf
        /// </summary>
        /// <returns></returns>
        IReadOnlyDictionary<Leaf, HashSet<Leaf>> GetRefMap();

        /// <summary>
        /// Get TreeNode text for certain Tree node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        string NodeText(Node node);
        
        /// <summary>
        /// Meta data for leaves
        /// </summary>
        /// <param name="leaf"></param>
        /// <returns></returns>
        LibMetaData GetLeafMetaData(Leaf leaf);

        /// <summary>
        /// Meta data for nodes
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        LibMetaData GetNodeMetaData(Node node);

        /// <summary>
        /// Refresh tree items which may have changed (mostly because of "save" or other move operations 
        /// </summary>
        void Refresh();

        void RemoveLeaf(Leaf sourceId);

        void RemoveNode(Node sourceId);

        /// <summary>
        /// Returns the leaf under its new name, and the old one should no longer be used
        /// afterwards.
        /// </summary>
        Leaf RenameLeaf(Leaf oldLeafId, string newName);

        /// <summary>
        /// Returns the node under its new name, and the old one should no longer be used
        /// afterwards.
        /// </summary>
        Node RenameNode(Node oldNodeId, string newName);
    }
}
