/*
 * Builds a library of folders and object definitions from one tree per selected library type. Each
 * tree node becomes a folder and each leaf becomes a definition, and each node or leaf gets a Guid
 * kept in memory. At construction each tree is initialised and its reference maps are merged into
 * two shared leaf-to-leaf maps. If requested, a drawing dictionary record is also read to mark
 * leaves that still have entity references as used. AddToLibrary then walks the trees recursively.
 * On repeated calls it reuses existing folders and definitions and updates them in place. Rename,
 * add and remove calls keep the Guid caches and reference maps in line with the source ids the
 * trees return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp;
using NetBase.Model.General;
using NetBase.Model.Libs;
using Cpl_Net;
using LibType = NetBase.Model.Libs.LibraryObjectType;

namespace RalvoNor.Model.Libs
{
    internal class LibContainer<Tree, Node, Leaf> where Tree : ITree<Node, Leaf>, new()
    {
        /// <summary>
        /// Guid used as the folder id for each node, created lazily by GetNodeId and shared by all
        /// trees, so nodes that compare equal in different trees get one folder.
        /// </summary>
        private readonly Dictionary<Node, Guid> _NodeIdCache = new Dictionary<Node, Guid>();
        /// <summary>
        /// Guid used as the definition id for each leaf, created lazily by GetLeafId and shared by
        /// all trees.
        /// </summary>
        private readonly Dictionary<Leaf, Guid> _LeafIdCache = new Dictionary<Leaf, Guid>();
        /// <summary>
        /// Definitions keyed by leaf Guid, so a repeated AddToLibrary updates an existing
        /// definition instead of creating a second one.
        /// </summary>
        private readonly Dictionary<Guid, LibObjectDefinition> _ObjectCache = new Dictionary<Guid, LibObjectDefinition>();

        /// <summary>
        /// Leaves listed in the drawing dictionary record with at least one entity reference;
        /// filled only by the constructor.
        /// </summary>
        private readonly ISet<Leaf> _UsedDefinitions = new HashSet<Leaf>();

        /// <summary>
        /// Incoming map: for each leaf, the leaves that refer to it, built from each tree's
        /// GetXRefMap.
        /// </summary>
        private readonly Dictionary<Leaf, HashSet<Leaf>> _ReferencingLeaves = new Dictionary<Leaf, HashSet<Leaf>>();
        /// <summary>
        /// Outgoing map: for each leaf, the leaves it refers to, built from each tree's GetRefMap.
        /// </summary>
        private readonly Dictionary<Leaf, HashSet<Leaf>> _ReferencedLeaves = new Dictionary<Leaf, HashSet<Leaf>>();

        internal Dictionary<LibraryType, Tree> LibTrees { get; } = new Dictionary<LibraryType, Tree>();

        internal LibContainer(Bitmask<LibraryType> typeFilter, Boolean checkDwgObjectRefs)
        {
            // One tree is created per flag set in the filter, so a filter with two types gives two
            // trees whose reference maps are unioned into the shared maps.
            foreach (LibraryType libType in typeFilter.GetFlags())
            {
                Tree tree = new Tree();
                tree.Init(LibraryHelper.ToStringType(libType));
                LibTrees[libType] = tree;

                MergeInto(_ReferencingLeaves, tree.GetXRefMap());
                MergeInto(_ReferencedLeaves, tree.GetRefMap());
            }

            if (checkDwgObjectRefs)
            {
                String[] path = { "CPL_LOBJ", "REF" };
                Ename entity = null;
                // Data is read only when the dictionary lookup succeeds and sets entity.
                if (Main.dictXRec(ref entity, path))
                {
                    DataItem app_xdata = null;
                    // The pointer is open only for the single get call and is disposed before the
                    // data item is used.
                    using (DtaFilePointer p = DtaFilePointer.open(DtaType.DATAITEM, DtaFilePointer.kReadWrite, entity))
                        app_xdata = p.get();

                    Object[] allKeys = null;
                    // The null-conditional call compared with true skips the loop both for a null
                    // data item and for a failed key list.
                    if (app_xdata?.getKeyList(ref allKeys) == true)
                    {
                        // OfType drops any key that is not a Leaf.
                        foreach (Leaf key in allKeys.OfType<Leaf>())
                        {
                            Ename[] refs = null;
                            // A key counts as used only when get succeeds and returns a non-empty
                            // array; the short-circuit keeps Length from being read after a failed
                            // get.
                            if (app_xdata.@get(key, ref refs) && refs.Length > 0) _UsedDefinitions.Add(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unions each source set into the target set for the same key, e.g. target {A:{B}} merged
        /// with {A:{C}, D:{E}} becomes {A:{B,C}, D:{E}}. New keys get a fresh set, so the target
        /// never shares set instances with the source.
        /// </summary>
        private static void MergeInto(Dictionary<Leaf, HashSet<Leaf>> target, IReadOnlyDictionary<Leaf, HashSet<Leaf>> other)
        {
            foreach (var otherReferencing in other)
            {

                if (!target.TryGetValue(otherReferencing.Key, out var selfReferencing))
                {
                    selfReferencing = new HashSet<Leaf>();
                    target.Add(otherReferencing.Key, selfReferencing);
                }
                selfReferencing.UnionWith(otherReferencing.Value);
            }
        }

        internal void AddToLibrary(Library lib)
        {
            foreach (var tree in LibTrees.Values)
            {
                AddNodes(lib, tree, tree.Nodes());
            }
        }

        private void AddNodes(ILibFolderCollection folder, Tree tree, Node[] nodes)
        {
            foreach (var node in nodes) AddNode(folder, tree, node);
        }

        /// <summary>
        /// Depth-first: the node's folder is made first, then its child folders recursively, then
        /// its leaves.
        /// </summary>
        internal void AddNode(ILibFolderCollection folder, Tree tree, Node node)
        {
            LibraryFolder nodeFolder = AddFolder(tree, folder, node);
            AddNodes(nodeFolder, tree, tree.Nodes(node));
            AddLeaves(nodeFolder, tree, tree.Leaves(node));
        }

        /// <summary>
        /// Looks up a subfolder by Guid before creating one, so repeated calls, or several trees
        /// that share a node, give one folder. Metadata is read only from the tree that creates it.
        /// </summary>
        private LibraryFolder AddFolder(Tree tree, ILibFolderCollection folder, Node node)
        {
            Guid guid = GetNodeId(node);

            LibraryFolder subFolder = folder.Folders.FirstOrDefault(f => f.Id == guid);
            if (subFolder == null)
            {
                var metaData = tree.GetNodeMetaData(node);
                subFolder = folder.AddFolder(guid, metaData);
            }

            return subFolder;
        }

        private void AddLeaves(LibraryFolder folder, Tree tree, Leaf[] leaves)
        {
            foreach (var leaf in leaves)
            {
                Guid guid = GetLeafId(leaf);

                if (_ObjectCache.TryGetValue(guid, out LibObjectDefinition definition))
                {
                    // An existing definition is added to this folder only if the folder lacks an
                    // item with its Guid. Metadata, references and used state are refreshed every
                    // time.
                    if (folder.Items.All(item => item.Id != guid)) folder.Add(definition);

                    var metaData = tree.GetLeafMetaData(leaf);
                    var ids = IsReferencedBy(leaf);
                    var isRefId = IsReferencing(leaf);
                    var isDefinitionUsed = IsDefinitionUsed(leaf);
                    definition.Update(metaData, ids, isRefId, isDefinitionUsed);
                }
                else
                {
                    definition = CreateObjectDefinition(folder, guid, tree, leaf);
                    folder.Add(definition);
                }
            }
        }

        private LibObjectDefinition CreateObjectDefinition(LibraryFolder parent, Guid id, Tree tree, Leaf leaf)
        {
            var metaData = tree.GetLeafMetaData(leaf);
            var ids = IsReferencedBy(leaf);
            var refIds = IsReferencing(leaf);
            bool isDefinitionUsed = IsDefinitionUsed(leaf);

            LibObjectDefinition definition = new LibObjectDefinition(parent, id, metaData, ids, refIds, isDefinitionUsed);
            _ObjectCache.Add(id, definition);
            return definition;
        }

        /// <summary>
        /// Returns null rather than an empty list when no leaf refers to this one. Calling
        /// GetLeafId here may create Guids for leaves not visited yet, which they keep when reached
        /// later.
        /// </summary>
        private IReadOnlyCollection<Guid> IsReferencedBy(Leaf leaf)
        {
            _ReferencingLeaves.TryGetValue(leaf, out HashSet<Leaf> referencing);
            return referencing?.Select(l => GetLeafId(l)).ToList();
        }

        /// <summary>
        /// Same as IsReferencedBy but for outgoing references; null when the leaf refers to
        /// nothing.
        /// </summary>
        private IReadOnlyCollection<Guid> IsReferencing(Leaf leaf)
        {
            _ReferencedLeaves.TryGetValue(leaf, out HashSet<Leaf> references);
            return references?.Select(l => GetLeafId(l)).ToList();
        }

        private bool IsDefinitionUsed(Leaf leaf)
        {
            return _UsedDefinitions.Contains(leaf);
        }

        /// <summary>
        /// Lazily assigns a fresh Guid on first request and returns the cached one afterwards.
        /// </summary>
        private Guid GetLeafId(Leaf leaf)
        {
            if (_LeafIdCache.TryGetValue(leaf, out Guid id)) return id;
            id = Guid.NewGuid();
            _LeafIdCache.Add(leaf, id);
            return id;
        }

        private Guid GetNodeId(Node node)
        {
            if (_NodeIdCache.TryGetValue(node, out Guid id)) return id;
            id = Guid.NewGuid();
            _NodeIdCache.Add(node, id);
            return id;
        }

        internal LibObjectDefinition GetObjectDefinition(Guid id)
        {
            _ObjectCache.TryGetValue(id, out LibObjectDefinition definition);
            return definition;
        }

        /// <summary>
        /// Linear reverse lookup. When no Guid matches, the default pair gives default(Leaf).
        /// </summary>
        internal Leaf GetLeafSourceId(Guid definitionId)
        {
            var pair = _LeafIdCache.FirstOrDefault(p => p.Value == definitionId);

            return pair.Key;
        }

        internal Node GetNodeSourceId(Guid id)
        {
            var pair = _NodeIdCache.FirstOrDefault(p => p.Value == id);

            return pair.Key;
        }

        /// <summary>
        /// Rebuilds both reference maps from scratch after each tree refreshes. Guid caches, cached
        /// definitions and used definitions are left as they are, and definitions receive the new
        /// references only on the next AddToLibrary.
        /// </summary>
        internal void RefreshTree()
        {
            _ReferencingLeaves.Clear();
            _ReferencedLeaves.Clear();

            foreach (var tree in LibTrees.Values)
            {
                tree.Refresh();

                MergeInto(_ReferencingLeaves, tree.GetXRefMap());
                MergeInto(_ReferencedLeaves, tree.GetRefMap());
            }
        }

        internal LibObjectDefinition GetObjectDefinition(Leaf sourceId)
        {
            if (_LeafIdCache.TryGetValue(sourceId, out var id))
            {
                if (_ObjectCache.TryGetValue(id, out var definition)) return definition;
            }
            return null;
        }

        internal void Remove(LibObjectDefinition definition)
        {
            Leaf leaf = GetLeafSourceId(definition.Id);

            // A definition typed All is removed from every tree; otherwise only from the tree for
            // its mapped type.
            if (definition.ObjectType != LibType.All)
            {
                LibraryType libType = LibraryHelper.ToLibraryType(definition.ObjectType);
                LibTrees[libType].RemoveLeaf(leaf);
            }
            else
            {
                foreach (var libTree in LibTrees.Values) libTree.RemoveLeaf(leaf);
            }

            // Once the Guid is dropped, a later GetLeafId for the same leaf creates a new Guid.
            _LeafIdCache.Remove(leaf);

            // For each leaf this one referred to, this leaf is taken out of that target's incoming
            // set, and a set left empty is removed.
            if (_ReferencedLeaves.TryGetValue(leaf, out var references))
            {
                foreach (var referencedLeaf in references)
                {
                    //gets reference leaves
                    _ReferencingLeaves.TryGetValue(referencedLeaf, out var referencing);
                    referencing.Remove(leaf);

                    if (referencing.Count == 0) _ReferencingLeaves.Remove(referencedLeaf);
                }
                _ReferencedLeaves.Remove(leaf);
            }

            // Each leaf that referred to this one loses it from its outgoing set, and an outgoing
            // set that becomes empty is removed as well.
            if (_ReferencingLeaves.TryGetValue(leaf, out var referrers))
            {
                foreach (var referrer in referrers)
                {
                    if (_ReferencedLeaves.TryGetValue(referrer, out var outgoing))
                    {
                        outgoing.Remove(leaf);
                        if (outgoing.Count == 0) _ReferencedLeaves.Remove(referrer);
                    }
                }
                _ReferencingLeaves.Remove(leaf);
            }
        }

        /// <summary>
        /// The node is removed from every tree and its Guid is forgotten.
        /// </summary>
        internal void Remove(LibraryFolder folder)
        {
            Node node = GetNodeSourceId(folder.Id);
            _NodeIdCache.Remove(node);

            foreach (var libTree in LibTrees.Values)
            {
                libTree.RemoveNode(node);
            }
        }

        /// <summary>
        /// One list per library type, holding leaves from all folder levels of that tree.
        /// </summary>
        internal Dictionary<LibraryType, List<Leaf>> GetAllLeaves()
        {
            Dictionary<LibraryType, List<Leaf>> typeDictionary = new Dictionary<LibraryType, List<Leaf>>();
            foreach (var pair in LibTrees)
            {
                typeDictionary.Add(pair.Key, GetAllLeaves(pair.Value).ToList());
            }
            return typeDictionary;
        }

        private List<Leaf> GetAllLeaves(Tree tree)
        {
            return GetAllLeaves(tree, tree.Nodes()).ToList();
        }

        /// <summary>
        /// Lazy depth-first walk: for each node, leaves of its child nodes are yielded before its
        /// own, e.g. node N with child C yields C's leaves then N's.
        /// </summary>
        private IEnumerable<Leaf> GetAllLeaves(Tree tree, Node[] nodes)
        {
            foreach (var node in nodes)
            {
                foreach (var leaf in GetAllLeaves(tree, tree.Nodes(node))) yield return leaf;
                foreach (var leaf in tree.Leaves(node)) yield return leaf;
            }
        }

        internal void Rename(LibObjectDefinition definition, String newName)
        {
            var pair = _LeafIdCache.FirstOrDefault(p => p.Value == definition.Id);
            // With no match the default pair has a null key, which is reported as an exception.
            if (pair.Key == null) throw new InvalidOperationException("leaf not found");

            var libType = LibraryHelper.ToLibraryType(definition.ObjectType);

            // The tree may return a different source id for the renamed leaf. UpdateLeafId moves
            // the Guid and reference entries to it, so the definition keeps its id.
            Leaf newSourceId = LibTrees[libType].RenameLeaf(pair.Key, newName);
            UpdateLeafId(pair.Key, newSourceId);
        }

        internal void Rename(LibraryFolder folder, String newName)
        {
            var pair = _NodeIdCache.FirstOrDefault(p => p.Value == folder.Id);
            if (pair.Key == null) throw new InvalidOperationException("node not found");

            Node newSourceId = pair.Key;

            // Every tree renames the node, and the cache is re-keyed to the node returned by the
            // last tree enumerated.
            foreach (var treePair in LibTrees)
            {
                newSourceId = treePair.Value.RenameNode(pair.Key, newName);
            }

            UpdateNodeId(pair.Key, newSourceId);
        }

        internal void UpdateLeafId(Leaf oldId, Leaf newId)
        {
            // Nothing changes when the source id is the same.
            if (oldId.Equals(newId)) return;

            if (_LeafIdCache.TryGetValue(oldId, out var id))
            {
                _LeafIdCache.Remove(oldId);
                // The indexer overwrites any entry already held for newId.
                _LeafIdCache[newId] = id;
            }

            ReplaceLeafId(oldId, newId, _ReferencedLeaves);
            ReplaceLeafId(oldId, newId, _ReferencingLeaves);
        }

        /// <summary>
        /// Re-keys a set and replaces the id inside every value set, e.g. {A:{B}} with B renamed to
        /// B2 becomes {A:{B2}}. Changing the sets while enumerating is allowed because the
        /// dictionary itself is not modified inside the loop.
        /// </summary>
        private static void ReplaceLeafId(Leaf oldId, Leaf newId, Dictionary<Leaf, HashSet<Leaf>> dict)
        {
            if (dict.ContainsKey(oldId))
            {
                dict[newId] = dict[oldId];
                dict.Remove(oldId);
            }

            foreach (var pair in dict)
            {
                if (pair.Value.Contains(oldId))
                {
                    pair.Value.Remove(oldId);
                    pair.Value.Add(newId);
                }
            }
        }

        internal void UpdateNodeId(Node oldId, Node newId)
        {
            if (oldId.Equals(newId)) return;

            if (_NodeIdCache.TryGetValue(oldId, out var id))
            {
                _NodeIdCache.Remove(oldId);
                // Add throws if newId already has a Guid.
                _NodeIdCache.Add(newId, id);
            }
        }

        /// <summary>
        /// The node is added under the target once per tree, but AddFolder's Guid check keeps it to
        /// one folder. Returns that folder, or null if none was found.
        /// </summary>
        internal LibraryFolder AddFolder(LibraryFolder target, Node newNode)
        {
            foreach (var tree in LibTrees.Values)
            {
                AddNode(target, tree, newNode);
            }

            var nodeId = GetNodeId(newNode);
            return target.Folders.FirstOrDefault(f => f.Id == nodeId);
        }

        internal void AddReferences(Leaf leafId, IReadOnlyCollection<Guid> references)
        {
            // Guids are mapped back to leaves, and Guids with no leaf are dropped.
            HashSet<Leaf> referencing =
                new HashSet<Leaf>(references.Select(r => GetLeafSourceId(r)).Where(r => r != null));

            // When no known leaf remains, both maps are left unchanged.
            if (referencing.Count == 0) return;

            // Replaces the leaf's whole outgoing set rather than adding to it, then adds the leaf
            // to each target's incoming set.
            _ReferencedLeaves[leafId] = referencing;

            foreach (var leaf in referencing)
            {
                if (!_ReferencingLeaves.TryGetValue(leaf, out HashSet<Leaf> references2))
                {
                    references2 = new HashSet<Leaf>();
                    _ReferencingLeaves[leaf] = references2;
                }
                references2.Add(leafId);
            }
        }

        internal LibObjectDefinition AddDefinition(Leaf newLeaf, LibraryFolder target, LibraryType libType)
        {
            // Returns null when the type was not in the constructor's filter.
            if (!LibTrees.TryGetValue(libType, out Tree tree)) return null;
            Guid id = GetLeafId(newLeaf);
            // CreateObjectDefinition uses Dictionary.Add, so this throws if the leaf already has a
            // definition under its Guid.
            var definition = CreateObjectDefinition(target, id, tree, newLeaf);
            target.Add(definition);
            return definition;
        }

        internal Boolean LeafExists(Leaf leaf)
        {
            // Requires a definition as well as a Guid, because GetLeafId can create Guids for
            // leaves that are only seen as references.
            return _LeafIdCache.TryGetValue(leaf, out Guid id) && _ObjectCache.ContainsKey(id);
        }

        internal Boolean NodeExists(Node node)
        {
            return _NodeIdCache.ContainsKey(node);
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the cache.
        /// </summary>
        internal Dictionary<Leaf, Guid> GetLeafIds()
        {
            return new Dictionary<Leaf, Guid>(_LeafIdCache);
        }
    }
}
