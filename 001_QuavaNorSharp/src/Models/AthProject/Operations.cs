/*
 * Carries out tree operations on project data. Each create method calls an attach function that
 * returns a new id, then passes that id to ReadItem. ReadItem loads the stored data, works out the
 * concrete type, builds the object through Factory and attaches it to a node. Bulk moves,
 * references and removals first group the items by parent with SortByParent and then pass one id
 * array per parent. Removal recurses into children before the parents and then removes dependent
 * references from the tree without touching the database. Copying splits its input: plain items
 * are copied, and references are recreated against their originals.
 */
using Ath_Net;
using Cpl_Net;
using System.Linq;
using System;
using System.Collections.Generic;
using QuavaNorSharp.Models.AthProject.Interfaces;
using QuavaNorSharp.VMs;

namespace QuavaNorSharp.Models.AthProject
{
    /// <summary>
    /// Keeps no instance state apart from its methods, so any call can use a fresh instance, as
    /// Node.ReadItems does.
    /// </summary>
    public class Operations : ModelItemOperationsImpl, IOperations, IDBItemOperations
    {
        /// <summary>
        /// reads the item with the given id and attaches it to the given node
        /// </summary>
        /// <param name="build">id of the item to read</param>
        /// <param name="node">node to attach the item to, may be null</param>
        /// <returns>the read item</returns>
        public TreeItem ReadItem(Ename build, Node node)
        {
            if (build == null)
            {
                return null;
            }
            // The pointer is closed straight after the read, and the returned data is used only
            // after that.
            var pointer = DtaFilePointer.open(
                DtaType.Project, DtaFilePointer.kRead, build);
            var data = pointer.get(null);
            DtaFilePointer.close(ref pointer);
            if (data == null)
            {
                return null;
            }
            string type = "";
            data.get(_keyTYPE, ref type);
            // ELEVATION is replaced only when the generic type maps to LOGI_ELEM; otherwise it
            // stays ELEVATION.
            if (type == _ElevationTYPE)
            {
                var genType = ReadGenType(build);
                if (Factory.StringToModelObjectType(genType) == ModelObjectType.LOGI_ELEM)
                {
                    type = genType;
                }
            }
            if (type == "")
            {
                type = ReadGenType(build);
            }
            // This is computed before PIECE is rewritten below, so solid binding is false only for
            // data stored as PIECE.
            bool solidBinding = type != _PieceTYPE;
            if (type == _PieceTYPE)
            {
                string subType = "";
                // For an XREF subtype the generic type comes from the referenced id. If the XREF
                // key cannot be read, the type stays PIECE.
                if (data.get(_keySUBTYPE, ref subType) && subType == _XrefSubTYPE)
                {
                    var xref = new Ename();
                    if (data.get(_keyXREF, ref xref))
                    {
                        type = ReadGenType(xref);
                    }
                }
                else
                {
                    type = ReadGenType(build);
                }
            }
            TreeItem item = Factory.CreateObject(build, type, solidBinding);
            if (item != null)
            {
                // The item is refreshed from its data before it is attached, so the node receives
                // a populated object.
                item.Update(false);
                if (node != null)
                {
                    // A Project target accepts any tree item. Any other node accepts only an Item
                    // or a Group.
                    var project = node as Project;
                    if (project == null)
                    {
                        var position = item as Item;
                        var group = item as Group;
                        if (position != null)
                        {
                            node.Add(position);
                        }
                        else if (group != null)
                        {
                            node.Add(group);
                        }
                        else
                        {
                            throw new Exception("Only item or group can be added to a group");
                        }
                    }
                    else
                    {
                        project.Add(item);
                    }
                }
                // FastMode is switched off on the new item whether or not it was attached.
                item.FastMode = false;
            }
            return item;
        }

        /// <summary>
        /// reads the generic type of the given id
        /// </summary>
        /// <param name="build">id to read the type of</param>
        /// <returns>the generic type</returns>
        protected string ReadGenType(Ename build)
        {
            // The type stays empty when the generic data or its TYPE entry cannot be read.
            string type = "";
            var pointer = DtaFilePointer.open(
                DtaType.Gen, DtaFilePointer.kRead, build);
            var data = pointer.get(null);
            DtaFilePointer.close(ref pointer);
            if (data != null && !data.get("TYPE", ref type))
            {
                type = "";
            }
            // A DIN type is suffixed with the first STACK entry, but only when STACK has at least
            // one entry; with zero entries the result is "DIN_".
            if (type == "DIN")
            {
                // Example: TYPE "DIN" with STACK ["X", "Y"] gives "DIN_X". If STACK cannot be read
                // at all, the result stays "DIN".
                string[] stack = new string[0];
                if (data.get("STACK", ref stack))
                {
                    string norm = "";
                    if (stack.Count() > 0)
                    {
                        norm = stack[0];
                    }
                    type = type + "_" + norm;
                }
            }
            return type;
        }

        /// <summary>
        /// sorts all items by their parents
        /// </summary>
        /// <param name="items">items to sort</param>
        /// <returns>sorted items</returns>
        private IDictionary<Node, HashSet<TreeItem>> SortByParent(ISet<TreeItem> items)
        {
            // Null items and items without a parent are skipped, so a result with zero entries
            // means nothing usable was passed.
            var sorted = new Dictionary<Node, HashSet<TreeItem>>();
            if (items == null)
            {
                return sorted;
            }
            foreach (var item in items)
            {
                if (item == null || item.Parent == null)
                {
                    continue;
                }
                if (!sorted.ContainsKey(item.Parent))
                {
                    sorted.Add(item.Parent, new HashSet<TreeItem>());
                }
                var set = new HashSet<TreeItem>();
                sorted.TryGetValue(item.Parent, out set);
                set.Add(item);
            }
            return sorted;
        }

        /// <summary>
        /// gets the ids of a set of tree items
        /// </summary>
        /// <param name="items">the items to get ids from</param>
        /// <returns>ids of the items</returns>
        private ISet<Ename> GetIds(ISet<TreeItem> items)
        {
            // Null items and null ids are skipped. The HashSet drops duplicate ids.
            var ids = new HashSet<Ename>();
            if (items == null)
            {
                return ids;
            }
            foreach (var item in items)
            {
                if (item == null || item.Id == null)
                {
                    continue;
                }
                ids.Add(item.Id);
            }
            return ids;
        }

        public virtual Project CreateProject(Project target)
        {
            AthProjectBrowserVM.LogCall("create_project", false, false);
            var attached = Ath.buildAttachProject();
            // If the attached id is already somewhere in the target's tree, null is returned and
            // nothing is read or added.
            if (target.FindItem(attached) != null)
            {
                // project exists already
                return null;
            }
            return ReadItem(attached, target) as Project;
        }

        public virtual Project CreateSubProject(Project target)
        {
            if (target == null)
            {
                return null;
            }
            var target_id = target.Id;
            if (target_id == null)
            {
                return null;
            }
            AthProjectBrowserVM.LogCall("create_subproject", false, false);
            // The new lot id is read and attached to the target, so the returned project is
            // already a child of it.
            var attached = Ath.buildAttachLot(target_id);
            return ReadItem(attached, target) as Project;
        }

        public virtual Group CreateGroup(Node target)
        {
            if (target == null)
            {
                return null;
            }
            var target_id = target.Id;
            if (target_id == null)
            {
                return null;
            }
            AthProjectBrowserVM.LogCall("create_group", false, false);
            var attached = Ath.buildAttachGroup(target_id);
            return ReadItem(attached, target) as Group;
        }

        public virtual Item CreateItem(Node target)
        {
            if (target == null)
            {
                return null;
            }
            AthProjectBrowserVM.LogCall("create_pos", false, false);
            // Unlike the overload below, the read result is attached to the target.
            var attached = Ath.buildAttachItem(target.Id);
            return ReadItem(attached, target) as Item;
        }

        public virtual Item CreateItem(Ename dwgInstance, Node target)
        {
            if (dwgInstance == null || target == null)
            {
                return null;
            }
            // ReadItem is given a null node here, so the returned item is not added to the
            // target's children by this method.
            var created = Main.buildAttachNew(dwgInstance, target.Id);
            return ReadItem(created, null) as Item;
        }

        public IList<Item> CreateItems(ICollection<Ename> dwgInstances, Node target)
        {
            if (dwgInstances == null || target == null)
            {
                return null;
            }
            // All instances are attached in a single call. Ids that do not read as an Item are
            // dropped, so the list can be shorter than the input.
            var created = Main.buildAttachNews(target.Id, dwgInstances.ToArray());
            if (created == null)
            {
                return null;
            }
            IList<Item> items = new List<Item>();
            foreach (var ename in created)
            {
                var item = ReadItem(ename, null) as Item;
                if (item != null)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// For each parent bucket, references are created in the target, the target is reloaded,
        /// and each new reference child that is still unbound is matched to an input item. Returns
        /// null for null arguments or when no item has a parent.
        /// </summary>
        public virtual ISet<TreeItem> CreateReferences(ISet<TreeItem> positions, Node target)
        {
            if (positions == null || target == null)
            {
                return null;
            }
            var sorted = SortByParent(positions);
            if (sorted.Count == 0)
            {
                return null;
            }
            var references = new HashSet<TreeItem>();
            foreach (var entry in sorted)
            {
                var ids = GetIds(entry.Value);
                Main.buildAttachXref(entry.Key.Id, target.Id, ids.ToArray());
                // Reloading the target brings the newly created reference children into
                // target.Items so they can be matched.
                target.Update(false);
                foreach (TreeItem child in target.Items)
                {
                    // Only reference children that are not yet bound take part, which stops a
                    // child from being bound twice across buckets.
                    if (!child.IsReference || child.ReferencedItem != null)
                    {
                        continue;
                    }
                    // Every input item is searched, not only the current bucket. A child binds to
                    // the first match, and the loop then breaks.
                    foreach (TreeItem item in positions)
                    {
                        TreeItem referenced = null;
                        // When the input is itself a reference, matching uses the item it points
                        // to, so the new reference targets the original.
                        if (item.ReferencedItem != null)
                        {
                            referenced = item.ReferencedItem;
                        }
                        else
                        {
                            referenced = item;
                        }
                        if (referenced.Id.Equals(child.RefObjectId))
                        {
                            RegisterReference(referenced, child);
                            references.Add(child);
                            break;
                        }
                    }
                }
            }
            return references;
        }

        public void RegisterReference(TreeItem refItem, TreeItem reference)
        {
            // The link is kept in both directions: the original lists the reference, and the
            // reference points back to the original.
            refItem.RegisterReference(reference);
            reference.ReferencedItem = refItem;
        }

        /// <summary>
        /// Groups are copied one at a time, and each copy must yield exactly one new id, otherwise
        /// that group is skipped. The new group then receives copies of the source group's children
        /// through CreateCopies.
        /// </summary>
        private ISet<Group> CopyGroups(ISet<Group> groupsToCopy, Node target)
        {
            if (groupsToCopy == null || target == null || groupsToCopy.Count == 0)
            {
                return null;
            }
            var copies = new HashSet<Group>();
            foreach (var item in groupsToCopy)
            {
                // A null element returns null straight away, and the copies made so far are not
                // added to the target.
                if (item == null)
                {
                    return null;
                }
                var createdGroup = Main.buildAttachCopy(target.Id, new Ename[] { item.Id });
                if (createdGroup == null || createdGroup.Count != 1)
                {
                    continue;
                }
                var group = ReadItem(createdGroup.First(), null) as Group;
                if (group == null)
                {
                    continue;
                }
                copies.Add(group);
                var subItems = new HashSet<TreeItem>(item.Items);
                // The delegate binds to the virtual CreateCopies, so an override in a derived
                // class is the one that runs.
                CreateCopiesAction action = CreateCopies;
                if (action != null)
                {
                    action(subItems, group);
                }
            }
            // The copies are attached in one bulk add, which sets each copy's Parent to the
            // target.
            target.Add(copies);
            return copies;
        }

        private ISet<Item> CopyItems(ISet<TreeItem> itemsToCopy, Node target)
        {
            if (itemsToCopy == null || target == null || itemsToCopy.Count == 0)
            {
                return null;
            }
            var copies = new HashSet<Item>();
            var itemsToCopyIds = GetIds(itemsToCopy);
            // All ids are copied in one call. New ids that do not read as an Item are left out of
            // the result.
            var createdItems = Main.buildAttachCopy(target.Id, itemsToCopyIds.ToArray());
            if (createdItems != null)
            {
                foreach (var item in createdItems)
                {
                    var readed = ReadItem(item, null) as Item;
                    if (readed != null)
                    {
                        copies.Add(readed);
                    }
                }
            }
            // An empty set is still passed to Add when nothing was created.
            target.Add(copies);
            return copies;
        }

        /// <summary>
        /// deep copies all given items(also their sub-items) and attach them to another
        /// node
        /// </summary>
        /// <param name="items">items to copy</param>
        /// <param name="target">target node to attach to</param>
        /// <returns>copied items</returns>
        public virtual ISet<TreeItem> CreateCopies(ISet<TreeItem> items, Node target)
        {
            if (items == null || target == null)
            {
                return null;
            }
            var positions = new HashSet<TreeItem>();
            var references = new HashSet<TreeItem>();
            foreach (var item in items)
            {
                if (item.ReferencedItem != null)
                {
                    references.Add(item.ReferencedItem);
                    continue;
                }
                var position = item as Item;
                if (position != null)
                {
                    positions.Add(position);
                    continue;
                }
            }
            ISet<TreeItem> copies = new HashSet<TreeItem>();
            if (positions.Count > 0)
            {
                var copiedItems = CopyItems(positions, target);
                if (copiedItems != null)
                {
                    copies.UnionWith(copiedItems);
                }
            }
            if (references.Count > 0)
            {
                CreateReferencesAction action = CreateReferences;
                if (action != null)
                {
                    var copiedReferences = action(references, target);
                    if (copiedReferences != null)
                    {
                        copies.UnionWith(copiedReferences);
                    }
                }
            }
            return copies;
        }

        /// <summary>
        /// attaches the given object to the associated db object
        /// </summary>
        /// <param name="item">given object</param>
        /// <returns>object already attached</returns>
        public virtual bool AttachEntity(Item item)
        {
            if (item == null)
            {
                return false;
            }
            // Success depends only on whether the attach call returns a non-null result.
            if (Ath.buildAttachAdd(item.Id) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// detaches the given set of items from their possible parents.
        /// </summary>
        /// <param name="items">the set of items to detach</param>
        /// <returns>true if items are detached</returns>
        public virtual bool Detach(ISet<Item> items)
        {
            if (items == null)
            {
                return false;
            }
            bool result = true;
            // Every item is attempted. Only the items whose database detach succeeds are detached
            // in the model, and one failure makes the result false.
            foreach (var item in items)
            {
                if (Main.buildDetach(item.Id))
                {
                    item.Detach();
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// moves the given set of items to the target node
        /// </summary>
        /// <param name="what">the set to move</param>
        /// <param name="to">the target to move to</param>
        /// <returns>true if successfully moved items</returns>
        public virtual bool MoveTo(ISet<TreeItem> what, Node to)
        {
            if (what == null || to == null)
            {
                return false;
            }
            // Items are moved per source parent, and each parent's ids go in one call.
            var sorted = SortByParent(what);
            if (sorted.Count == 0)
            {
                return false;
            }
            foreach (var entry in sorted)
            {
                var ids = GetIds(entry.Value);
                // When the move call fails for a bucket, that bucket is left untouched in the
                // model. The method still returns true, so the result reflects only that the input
                // was non-empty.
                if (Main.buildAttachMove(entry.Key.Id, to.Id, ids.ToArray()))
                {
                    // The moved set is first taken off its old parent in the model and then
                    // re-added under the target.
                    entry.Key.Remove(entry.Value);
                    var positions = new HashSet<Item>();
                    var groups = new HashSet<Group>();
                    foreach (var item in entry.Value)
                    {
                        var position = item as Item;
                        var group = item as Group;
                        if (position != null)
                        {
                            // If the target already has a child with this elevation's id, that
                            // child is refreshed instead of adding the moved object a second time.
                            if (position is Elevation)
                            {
                                var child = to.GetChild(position.Id);
                                if (child != null)
                                {
                                    child.Update(false);
                                    continue;
                                }
                                else
                                {
                                    positions.Add(position);
                                    continue;
                                }
                            }
                            positions.Add(position);
                            continue;
                        }
                        else if (group != null)
                        {
                            groups.Add(group);
                            continue;
                        }
                    }
                    // Groups are added before plain items, and each bulk add sets Parent to the
                    // target.
                    to.Add(groups);
                    to.Add(positions);
                }
            }
            return true;
        }

        public virtual bool Remove(ISet<TreeItem> items)
        {
            return Remove(items, true);
        }

        /// <summary>
        /// removes the given tree items from their parents
        /// </summary>
        /// <param name="items">the tree items to remove</param>
        /// <param name="withDB"><c>true</c> if they will be removed from db too</param>
        public virtual bool Remove(ISet<TreeItem> items, bool withDB)
        {
            if (items == null)
            {
                return false;
            }
            var sorted = SortByParent(items);
            if (sorted.Count == 0)
            {
                return false;
            }
            var referencedItems = new HashSet<TreeItem>();
            foreach (var entry in sorted)
            {
                foreach (var item in entry.Value)
                {
                    // Children are removed first, depth-first, with the same withDB flag, before
                    // their parent is removed.
                    if (item.Items.Count > 0)
                    {
                        Remove(new HashSet<TreeItem>(item.Items), withDB);
                    }
                    // The database removal uses the bucket's parent id, and it runs only when
                    // withDB is true.
                    if (withDB && item.Parent != null)
                    {
                        Main.buildAttachRem(item.Id, entry.Key.Id);
                    }
                    // A reference is unlinked from its original. For an original, its references
                    // are collected so they can be removed after every bucket is done.
                    if (item.ReferencedItem != null)
                    {
                        item.ReferencedItem.RemoveReference(item);
                        item.ReferencedItem = null;
                    }
                    else if (item.References != null)
                    {
                        referencedItems.UnionWith(item.References);
                    }
                }
                // The whole bucket is taken off its parent in the model at once, after its items
                // are processed.
                entry.Key.Remove(entry.Value);
            }
            if (referencedItems.Count > 0)
            {
                // Collected references are removed from the tree only, with withDB false, even
                // when the original call had withDB true.
                Remove(referencedItems, false);
            }
            return true;
        }

        public virtual bool Edit(TreeItem item)
        {
            // Only items that implement IPositionable can be edited; any other item returns false
            // without calling into the database.
            if (item == null || !(item is IPositionable))
            {
                return false;
            }
            AthProjectBrowserVM.LogCall("edit", false, false);
            return Ath.buildAttachEdit(item.Id);
        }
        /// <summary>
        /// Multiplies the item's Count by the Count of each ancestor for as long as that ancestor
        /// is IPositionable. Example: Count 3 under a positionable parent with Count 2, whose own
        /// parent is not positionable, gives 6. A non-TreeItem input gives 0.
        /// </summary>
        public uint GetTotalCount(IPositionable pos)
        {
            var item = pos as TreeItem;
            if (item == null)
            {
                return 0;
            }
            var total = pos.Count;
            while (item.Parent is IPositionable)
            {
                total *= (item.Parent as IPositionable).Count;
                item = item.Parent;
            }
            return total;
        }

        /// <summary>
        /// The type and subtype keys use a two-part path, while the XREF key uses a single name.
        /// </summary>
        private static readonly DataKey _keyTYPE = new DataKey(
            new string[] { "", "TYPE" });
        private static readonly DataKey _keyXREF = new DataKey(
            "XREF");
        private static readonly DataKey _keySUBTYPE = new DataKey(
            new string[] { "", "SUBTYPE" });
        private static readonly string _PieceTYPE = "PIECE";
        private static readonly string _ElevationTYPE = "ELEVATION";
        private static readonly string _XrefSubTYPE = "XREF";

        /// <summary>
        /// CopyGroups and CreateCopies use these delegate types to call the virtual CreateCopies
        /// and CreateReferences.
        /// </summary>
        private delegate ISet<TreeItem> CreateCopiesAction(
            ISet<TreeItem> what, Node target);
        private delegate ISet<TreeItem> CreateReferencesAction(
            ISet<TreeItem> what, Node target);
    }
}
