/*
 * Answers questions about a project tree built from Node containers and TreeItem children: which
 * root Project an item belongs to, which item types occur under a node, and whether export,
 * reference, copy, move, remove, detach and order operations are allowed. Most queries walk
 * node.Items recursively, and many classify items against static Type-to-BoolEx tables through
 * IsItemType. The Can* methods return the first failing PBErrorStatus in a fixed order of checks,
 * so the order of those checks decides which status a caller sees. Set-based entry points first
 * check the target and the shared parent of the selection, then apply a per-item check. GetVolume
 * and GetGenType map an item's runtime type to a generic type string and use it to look up a
 * material density.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.Models.AthProject.Interfaces;
using Ath_Net;

namespace QuavaNorSharp.Models.AthProject.Implementations
{
    public class RequesterImpl : IRequester
    {
        /// <summary>
        /// Returns the item itself when it is a root Project; otherwise walks up the Parent chain
        /// and returns the first root node, cast to Project. If that root node is not a Project, or
        /// no root is found, the result is null.
        /// </summary>
        public Project GetRootProject(TreeItem item)
        {
            if (item == null)
            {
                return null;
            }
            // A Project that is not root falls through, and the search starts from its parent.
            var rootProject = item as Project;
            if (rootProject != null)
            {
                if (rootProject.IsRoot)
                {
                    return rootProject;
                }
            }
            // Remembers visited nodes so that a cyclic Parent chain ends the walk with null
            // instead of looping forever.
            var set = new HashSet<Node>();
            Node node = item.Parent;
            while (node != null)
            {
                if (set.Contains(node))
                {
                    break;
                }
                set.Add(node);

                if (node.IsRoot)
                {
                    // The walk stops at the first IsRoot node even when the cast yields null, so a
                    // non-Project root hides any root above it.
                    return node as Project;
                }
                node = node.Parent;
            }
            return null;
        }

        /// <summary>
        /// Enumerates every T found below the node and returns true as soon as one reports
        /// ContainsAssembly. The search always descends the whole subtree.
        /// </summary>
        public bool CheckItemForAssemblies<T>(Node node, bool withDescendants) where T : Item
        {
            if(node == null)
            {
                throw new ArgumentNullException();
            }

            // The enumeration is lazy, so the early return stops the tree walk at the first match.
            foreach (T item in GetTreeItems<T>(node, true))
            {
                if (item.ContainsAssembly())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Yields the T-typed children of the node in tree order; with withDescendants, each child
        /// node's subtree follows right after that node, depth first. A child that is both a T and
        /// a Node is yielded and then also searched.
        /// </summary>
        public IEnumerable<T> GetTreeItems<T>(Node node, bool withDescendants) where T : TreeItem
        {
            if (node == null)
            {
                throw new ArgumentNullException();
            }

            foreach (TreeItem foundItem in node.Items)
            {
                if (foundItem is T)
                {
                    yield return foundItem as T;
                }
                if(withDescendants && foundItem is Node)
                {
                    // Recursion depth equals tree depth, and each level adds one nested iterator.
                    foreach( T foundItemDescendant in this.GetTreeItems<T>(foundItem as Node, withDescendants) )
                    {
                        yield return foundItemDescendant;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the Item children that match the type table. Non-Item children are searched only
        /// when withDescendants is set and they are Nodes. An Item child is never searched for its
        /// own children.
        /// </summary>
        IEnumerable<Item> GetTreeItems(Node node, IDictionary<Type, BoolEx> types, bool withDescendants)
        {
            foreach (TreeItem foundItem in node.Items)
            {
                var item = foundItem as Item;
                if (item != null)
                {
                    if (IsItemType(item, types))
                    {
                        yield return item;
                    }
                }
                else
                {
                    if (withDescendants)
                    {
                        var n = foundItem as Node;
                        if (n != null)
                        {
                            foreach (var innerItem in GetTreeItems(n, types, withDescendants))
                            {
                                yield return innerItem;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True if the node itself is an N with a direct child of type I, or if any N below it
        /// (direct children only unless withDescendants) has such a direct child.
        /// </summary>
        private bool ContainsNodeWithTreeItem<N, I>(Node node, bool withDescendants)
            where N : Node
            where I : TreeItem
        {
            N n = node as N;
            if (n != null)
            {
                foreach (TreeItem foundItem in n.Items)
                {
                    if (foundItem is I)
                    {
                        return true;
                    }
                }
            }
            // This pass looks at the N children of the node, not the node itself, so the check
            // above is needed to cover the starting node.
            foreach (N innerNode in GetTreeItems<N>(node, withDescendants))
            {
                foreach (TreeItem foundItem in innerNode.Items)
                {
                    if (foundItem is I)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when at least one Item is found; the lazy enumeration stops after the first yielded
        /// element.
        /// </summary>
        private bool ContainsItems(Node node, bool withDescendants)
        {
            foreach (var item in GetTreeItems<Item>(node, withDescendants))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A subtree counts as holding sheets if it has an ESheet or Sheet of any binding, or any
        /// Bar anywhere below reports ContainsSheet.
        /// </summary>
        private bool ContainsSheetItems(Node node)
        {
            if (HasAnyItemType(node, _ItemTypesSheet))
            {
                return true;
            }
            foreach (Bar bar in GetTreeItems<Bar>(node, true))
            {
                if (bar.ContainsSheet())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The assembly check first looks for Bgr-table types, such as DinPiece, Drill or Bgr,
        /// anywhere in the subtree. Otherwise it runs CheckItemForAssemblies for each listed item
        /// type and returns true on the first hit.
        /// </summary>
        private bool ContainsAssemblyItems(Node node)
        {

            if (HasAnyItemType(node, _ItemTypesBgr))
            {
                return true;
            }

            // The order of this list only affects how early a match ends the search, not the
            // result.
            var types = new List<Type>();
            types.Add(typeof(Sheet));
            types.Add(typeof(Bar));
            types.Add(typeof(DinBar));
            types.Add(typeof(Hlbz));
            types.Add(typeof(Region));
            types.Add(typeof(Gasket));
            types.Add(typeof(Spacer));

            foreach (Type type in types)
            {
                // The generic method is closed over each Type at run time by reflection, because T
                // must be known at compile time. A rename of CheckItemForAssemblies would make
                // GetMethod return null here.
                if ((bool)typeof(RequesterImpl).GetMethod("CheckItemForAssemblies").MakeGenericMethod(type).Invoke(this, new object[] { node, true }))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the solid-bound bar table, so a Bar whose SolidBinding is false is not a bar type
        /// here.
        /// </summary>
        public bool IsBarType(Item what)
        {
            return IsItemType(what, _ItemTypesBar);
        }

        /// <summary>
        /// Looks up the exact runtime type, so a subclass of a listed type does not match unless it
        /// has its own entry. The BoolEx value filters on SolidBinding: Both accepts any item, True
        /// only bound items, False only unbound ones. Example: a DinBar with SolidBinding false
        /// checked against _ItemTypesBar (True) reaches the True case, fails the test and returns
        /// false.
        /// </summary>
        private bool IsItemType(Item what, IDictionary<Type, BoolEx> itemTypes)
        {
            BoolEx hasKey;
            if (!itemTypes.TryGetValue(what.GetType(), out hasKey))
            {
                return false;
            }
            switch (hasKey)
            {
                case BoolEx.Both:
                    {
                        return true;
                    }
                case BoolEx.True:
                    {
                        if (what.SolidBinding)
                        {
                            return true;
                        }
                        break;
                    }
                case BoolEx.False:
                    {
                        if (!what.SolidBinding)
                        {
                            return true;
                        }
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Searches the whole subtree depth first; child nodes are only descended into and are
        /// never matched against the table themselves. A null node or table gives false.
        /// </summary>
        public bool HasAnyItemType(Node node, IDictionary<Type, BoolEx> itemTypes)
        {
            if (node == null || itemTypes == null)
            {
                return false;
            }
            foreach (TreeItem foundItem in node.Items)
            {
                var foundNode = foundItem as Node;
                if (foundNode != null)
                {
                    if (HasAnyItemType(foundNode, itemTypes))
                    {
                        return true;
                    }
                    // Skips the Item test for node children, so a type that is a Node never
                    // matches here.
                    continue;
                }
                var foundDbItem = foundItem as Item;
                if (foundDbItem != null && IsItemType(foundDbItem, itemTypes))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same depth-first walk as the table overload, but matches a single ModelObjectType
        /// against four fixed classes with an is test, so subclasses also match. Any other
        /// ModelObjectType value always yields false.
        /// </summary>
        public bool HasAnyItemType(Node node, ModelObjectType itemType)
        {
            if (node == null)
            {
                return false;
            }
            foreach (TreeItem foundItem in node.Items)
            {
                var foundNode = foundItem as Node;
                if (foundNode != null)
                {
                    if (HasAnyItemType(foundNode, itemType))
                    {
                        return true;
                    }
                    continue;
                }
                var foundDbItem = foundItem as Item;
                if (foundDbItem != null)
                {
                    if (foundDbItem is Bar && itemType == ModelObjectType.BAR)
                    {
                        return true;
                    }
                    if (foundDbItem is Panel && itemType == ModelObjectType.PANEL)
                    {
                        return true;
                    }
                    if (foundDbItem is Bgr && itemType == ModelObjectType.BGR)
                    {
                        return true;
                    }
                    if (foundDbItem is ESheet && itemType == ModelObjectType.ESHEET)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True only when both arguments are non-null and the target has a root Project equal to
        /// the item's root Project. If the target has no root, the result is false even when the
        /// item also has none.
        /// </summary>
        private bool IsRootProjectEqual(TreeItem item, Node target)
        {
            if (item == null || target == null)
            {
                return false;
            }
            var targetRootProject = this.GetRootProject(target);
            if (targetRootProject == null)
            {
                return false;
            }
            if (!targetRootProject.Equals(this.GetRootProject(item)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false on null input or when the target has no root project; the loop returns
        /// false as soon as an item's root Project equals the target's.
        /// </summary>
        private bool IsRootProjectEqual(ISet<Item> items, Node target)
        {
            if (items == null || target == null)
            {
                return false;
            }

            var targetRootProject = this.GetRootProject(target);
            if (targetRootProject == null)
            {
                return false;
            }

            foreach (var item in items)
            {
                if (targetRootProject.Equals(GetRootProject(item)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when item is the ancestor itself or has it somewhere up its Parent chain; Equals is
        /// used, not reference identity.
        /// </summary>
        private bool IsAncestorOrEqual(TreeItem item, Node ancestor)
        {
            if (item == null || ancestor == null)
            {
                return false;
            }
            if (item.Equals(ancestor))
            {
                return true;
            }
            Node node = item.Parent;
            while (node != null)
            {
                if (node.Equals(ancestor))
                {
                    return true;
                }
                node = node.Parent;
            }
            return false;
        }

        /// <summary>
        /// Empty or single-element sets count as sharing a parent. Larger sets compare every Parent
        /// by reference with the first element's Parent, so items at the root (null Parent) all
        /// match one another.
        /// </summary>
        private bool IsParentEqual(ISet<TreeItem> items)
        {
            if (items == null)
            {
                return false;
            }
            if (items.Count <= 1)
            {
                return true;
            }

            Node t = items.First().Parent;
            foreach (var item in items)
            {
                if (!object.ReferenceEquals(t, item.Parent))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same rule as the TreeItem overload, for a set of Items.
        /// </summary>
        private bool IsParentEqual(ISet<Item> items)
        {
            if (items == null)
            {
                return false;
            }
            if (items.Count <= 1)
            {
                return true;
            }

            Node t = items.First().Parent;
            foreach (var item in items)
            {
                if (!object.ReferenceEquals(t, item.Parent))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a workshop command to the matching presence test on the subtree. BAR uses the
        /// solid-bound bar table, and both PANEL commands share the panel test. Unlisted command
        /// types give false. The calls go through Model.Requester rather than this instance.
        /// </summary>
        public bool HasWorkshopItems(Node node, WorkshopCmdType type)
        {
            switch (type)
            {
                case WorkshopCmdType.BAR:
                    {
                        return Model.Requester.HasAnyItemType(node, _ItemTypesBar);
                    }
                case WorkshopCmdType.BGR:
                    {
                        return Model.Requester.HasAnyItemType(node, ModelObjectType.BGR);
                    }
                case WorkshopCmdType.ESHEET:
                    {
                        return Model.Requester.HasAnyItemType(node, ModelObjectType.ESHEET);
                    }
                case WorkshopCmdType.PANEL:
                case WorkshopCmdType.PANEL_OVERVIEW:
                    {
                        return Model.Requester.HasAnyItemType(node, ModelObjectType.PANEL);
                    }
            }
            return false;
        }

        /// <summary>
        /// Sets type to PANEL for a Panel, then the else-if chain may overwrite it with ESHEET, BGR
        /// or BAR. A Panel keeps PANEL only when none of the later tests match. The return value is
        /// true whenever a type was assigned.
        /// </summary>
        public bool IsWorkshopItem(Item what, out WorkshopCmdType type)
        {
            type = WorkshopCmdType.UNKNOWN;
            if (what is Panel)
            {
                type = WorkshopCmdType.PANEL;
            }
            if (what is ESheet)
            {
                type = WorkshopCmdType.ESHEET;
            }
            else if (what is Bgr)
            {
                type = WorkshopCmdType.BGR;
            }
            else if (this.IsItemType(what, _ItemTypesBar))
            {
                type = WorkshopCmdType.BAR;
            }
            return type != WorkshopCmdType.UNKNOWN;
        }

        /// <summary>
        /// Checks that the subtree holds something the chosen export can write. Most export types
        /// pick a type table and fall through to HasAnyItemType below. ASSEMBLY, sheet and ALL
        /// exports use their own searches and return directly. Any other value than those listed
        /// throws NotImplementedException.
        /// </summary>
        public PBErrorStatus CanExportNode(Node node, ExportType exportType)
        {
            if (node == null)
            {
                return PBErrorStatus.IsNull;
            }
            // Stays null only for cases that return or throw, so the final HasAnyItemType always
            // receives a table.
            IDictionary<Type, BoolEx> itemTypes = null;

            switch (exportType)
            {
                case ExportType.BAR:
                    {
                        itemTypes = _ItemTypesBarList;
                        break;
                    }
                case ExportType.FSHEET:
                    {
                        itemTypes = _ItemTypesFSheet;
                        break;
                    }
                case ExportType.ISF:
                    {
                        itemTypes = _ItemTypesISF;
                        break;
                    }
                case ExportType.ITEM:
                    {
                        itemTypes = _ItemTypesItem;
                        break;
                    }
                case ExportType.PANEL:
                    {
                        itemTypes = _ItemTypesPanel;
                        break;
                    }
                case ExportType.PIPE:
                    {
                        itemTypes = _ItemTypesPipe;
                        break;
                    }
                case ExportType.ASSEMBLY:
                    {
                        if (!this.ContainsAssemblyItems(node))
                        {
                            return PBErrorStatus.NotInDatabase;
                        }
                        return PBErrorStatus.Ok;
                    }
                case ExportType.ESHEET:
                case ExportType.LSHEET:
                    {
                        if(!ContainsSheetItems(node))
                        {
                            return PBErrorStatus.NotInDatabase;
                        }
                        return PBErrorStatus.Ok;
                    }
                case ExportType.ALL:
                    {
                        if(!ContainsItems(node, true))
                        {
                            return PBErrorStatus.NotInDatabase;
                        }
                        return PBErrorStatus.Ok;
                    }
                case ExportType.BGR:
                case ExportType.CNC:
                case ExportType.IDF:
                case ExportType.AIDF:
                case ExportType.ELEMENT:
                case ExportType.SOLID:
                case ExportType.PANELCAM:
                case ExportType.ROOMBOOK:
                case ExportType.SHEET_STRUCTURE:
                    // noch nicht berücksichtigt....
                    return PBErrorStatus.Ok;
                default:
                    throw new NotImplementedException(string.Format("CanExportNode not implemented for ExportType {0}.", exportType.ToString()));
            }
            // NotInDatabase signals that no matching item was found under the node.
            if (!this.HasAnyItemType(node, itemTypes))
            {
                return PBErrorStatus.NotInDatabase;
            }
            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Checks whether the item may be referenced into target and returns the first failure. In
        /// order: the root project must match, the id must be unique, target must not already hold
        /// the item or one of its references, the item must not itself be a reference, Solid,
        /// Project and Group are refused, and target must not lie inside the item.
        /// </summary>
        private PBErrorStatus CanCreateReference(TreeItem what, Node target)
        {
            if (what == null || target == null)
            {
                return PBErrorStatus.IsNull;
            }

            if (!this.IsRootProjectEqual(what, target))
            {
                return PBErrorStatus.DifferentRootProjects;
            }
            if (!what.IsIdUnique)
            {
                return PBErrorStatus.IdIsNotUnique;
            }

            if (target.Equals(what.Parent))
            {
                return PBErrorStatus.IsReference;
            }
            if (what.IsReference)
            {
                return PBErrorStatus.IsReference;
            }
            foreach (var item in what.References)
            {
                if (target.Equals(item.Parent))
                {
                    return PBErrorStatus.IsReference;
                }
            }
            if (what is Solid)
            {
                return PBErrorStatus.IsSolid;
            }
            if (what is Project)
            {
                return PBErrorStatus.IsProject;
            }
            if (what is Group)
            {
                return PBErrorStatus.IsGroup;
            }

            // When what is not a Node the cast gives null, and IsAncestorOrEqual then returns
            // false, so this check only affects node items.
            if (IsAncestorOrEqual(target, what as Node))
            {
                return PBErrorStatus.GroupSelfReference;
            }

            return PBErrorStatus.Ok;
        }
        /// <summary>
        /// Refuses a reference target, then requires all selected items to share one parent before
        /// checking each item. The first failing item's status is returned, and an empty set gives
        /// Ok.
        /// </summary>
        public PBErrorStatus CanCreateReferences(ISet<TreeItem> what, Node target)
        {
            if (what == null || target == null)
            {
                return PBErrorStatus.IsNull;
            }
            if (target.IsReference)
            {
                return PBErrorStatus.TargetIsReference;
            }
            if (!IsParentEqual(what))
            {
                return PBErrorStatus.DifferentSourceNodes;
            }
            foreach (TreeItem item in what)
            {
                var status = CanCreateReference(item, target);
                if (status != PBErrorStatus.Ok)
                {
                    return status;
                }
            }
            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Copy rules: Projects are refused before the root-project test, and a reference may only
        /// be copied if its referenced item could be referenced into target. Groups and solid-bound
        /// items are refused after that.
        /// </summary>
        private PBErrorStatus CanCreateCopy(TreeItem what, Node target)
        {
            if (what == null || target == null)
            {
                return PBErrorStatus.IsNull;
            }
            if (what is Project)
            {
                return PBErrorStatus.IsProject;
            }
            if (!this.IsRootProjectEqual(what, target))
            {
                return PBErrorStatus.DifferentRootProjects;
            }
            if (what.IsReference)
            {
                // Checks the referenced item rather than the reference itself. Any failure from
                // that check, such as DifferentRootProjects or IsSolid, is passed on unchanged.
                var errorCodeRef = this.CanCreateReference(what.ReferencedItem, target);
                if (errorCodeRef != PBErrorStatus.Ok)
                {
                    return errorCodeRef;
                }
            }
            Group group = what as Group;
            Item item = what as Item;

            if (group != null)
            {
                return PBErrorStatus.IsGroup;
            }
            if (item != null)
            {
                if (item.SolidBinding)
                {
                    return PBErrorStatus.HasSolidBinding;
                }
            }

            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Same target and common-parent checks as CanCreateReferences, followed by CanCreateCopy
        /// for each item; the first non-Ok status wins.
        /// </summary>
        public PBErrorStatus CanCreateCopies(ISet<TreeItem> what, Node target)
        {
            if (what == null || target == null)
            {
                return PBErrorStatus.IsNull;
            }
            if (target.IsReference)
            {
                return PBErrorStatus.TargetIsReference;
            }
            if (!this.IsParentEqual(what))
            {
                return PBErrorStatus.DifferentSourceNodes;
            }
            foreach (TreeItem item in what)
            {
                var status = this.CanCreateCopy(item, target);
                if (status != PBErrorStatus.Ok)
                {
                    return status;
                }
            }
            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Move rules, checked in order: target must differ from the current parent and share the
        /// root project, and LogiElem items are refused. An Elevation is refused under crowded
        /// groups. The move must not place the item beside an existing reference of the same
        /// object. Projects are refused, and groups must not move into their own subtree.
        /// </summary>
        private PBErrorStatus CanMoveTo(TreeItem what, Node target)
        {
            if (what == null || target == null)
            {
                return PBErrorStatus.IsNull;
            }

            if (target.Equals(what.Parent))
            {
                return PBErrorStatus.TargetIsParent;
            }
            if (!this.IsRootProjectEqual(what, target))
            {
                return PBErrorStatus.DifferentRootProjects;
            }
            if (what is LogiElem)
            {
                return PBErrorStatus.IsLogiKalSource;
            }
            // Walks from target up through consecutive Group ancestors; the walk stops at the
            // first non-Group parent. Any such group with Count above 1 refuses the Elevation.
            if (what is Elevation)
            {
                Group t = target as Group;
                while (t != null)
                {
                    if (t.Count > 1)
                    {
                        return PBErrorStatus.IsElevation;
                    }
                    t = t.Parent as Group;
                }
            }
            // For a reference, the check compares against the referenced item's parent and all its
            // other references. For an ordinary item, it compares only against the item's own
            // references.
            if (what.IsReference && what.ReferencedItem != null)
            {
                if (target.Equals(what.ReferencedItem.Parent))
                {
                    return PBErrorStatus.IsReference;
                }
                foreach (var item in what.ReferencedItem.References)
                {
                    if (target.Equals(item.Parent))
                    {
                        return PBErrorStatus.IsReference;
                    }
                }
            }
            else
            {
                foreach (var item in what.References)
                {
                    if (target.Equals(item.Parent))
                    {
                        return PBErrorStatus.IsReference;
                    }
                }
            }
            if (what is Project)
            {
                return PBErrorStatus.IsProject;
            }
            if (what is Group)
            {
                var realGroup = what as Group;
                // A referenced group may not move into the group it points to or that group's
                // subtree, which would make the reference contain itself.
                if (realGroup.IsReference)
                {
                    var referencedGroup = realGroup.ReferencedItem as Group;
                    if (IsAncestorOrEqual(target, referencedGroup))
                    {
                        return PBErrorStatus.GroupSelfReference;
                    }
                }
                else
                {

                    if (IsAncestorOrEqual(target, realGroup))
                    {
                        return PBErrorStatus.TargetInSubTree;
                    }
                    // Every Elevation inside a moved group must itself pass the move check, so a
                    // group holding an Elevation inherits the Elevation restriction.
                    foreach (Elevation item in this.GetTreeItems<Elevation>(realGroup, true))
                    {
                        var status = this.CanMoveTo(item, target);
                        if (status != PBErrorStatus.Ok)
                        {
                            return status;
                        }
                    }
                }
            }
            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Set-level move check: refuses a reference target and selections with mixed parents, then
        /// returns the first per-item failure.
        /// </summary>
        public PBErrorStatus CanMoveTo(ISet<TreeItem> what, Node target)
        {
            if (what == null || target == null)
            {
                return PBErrorStatus.IsNull;
            }
            if (target.IsReference)
            {
                return PBErrorStatus.TargetIsReference;
            }
            if (!IsParentEqual(what))
            {
                return PBErrorStatus.DifferentSourceNodes;
            }
            foreach (TreeItem item in what)
            {
                var status = this.CanMoveTo(item, target);
                if (status != PBErrorStatus.Ok)
                {
                    return status;
                }

            }
            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Refuses removal of an Elevation or of any node that holds an Elevation anywhere below
        /// it.
        /// </summary>
        private PBErrorStatus CanRemove(TreeItem what)
        {
            if (what is Elevation)
            {
                return PBErrorStatus.IsElevation;
            }
            if ((what is Node) && (what as Node).ContainsAny<Elevation>(true))
            {
                return PBErrorStatus.IsElevation;
            }
            return PBErrorStatus.Ok;
        }
        /// <summary>
        /// Returns the first non-Ok status; an empty set gives Ok.
        /// </summary>
        public PBErrorStatus CanRemove(ISet<TreeItem> items)
        {
            foreach (TreeItem item in items)
            {
                var status = this.CanRemove(item);
                if (status != PBErrorStatus.Ok)
                {
                    return status;
                }
            }
            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Every item must have an attachment, have no solid binding and not be a reference. The
        /// loop stops at the first item that fails and reports the failed condition.
        /// </summary>
        public PBErrorStatus CanDetach(ISet<Item> items)
        {
            if (items == null)
            {
                return PBErrorStatus.IsNull;
            }
            if (items.Count == 0)
            {
                return PBErrorStatus.IsEmpty;
            }
            foreach (Item item in items)
            {
                if (!item.HasAttachment)
                {
                    return PBErrorStatus.HasNoAttachments;
                }
                if (item.SolidBinding)
                {
                    return PBErrorStatus.HasSolidBinding;
                }
                if (item.IsReference)
                {
                    return PBErrorStatus.IsReference;
                }
            }
            return PBErrorStatus.Ok;
        }

        /// <summary>
        /// Solids, drills and groups cannot be ordered; every other position can.
        /// </summary>
        public bool CanOrder(IPositionable position)
        {
            if (position is Solid || position is Drill || position is Group)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the selection has an Item directly or any node in it holds an Item somewhere
        /// below. A null set gives false.
        /// </summary>
        public bool ContainsAnyItem(ISet<TreeItem> items)
        {
            if (items == null)
            {
                return false;
            }
            foreach (TreeItem item in items)
            {
                if (item is Item)
                {
                    return true;
                }
                if ((item is Node) && (item as Node).ContainsAny<Item>(true))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Maps an exact runtime item type to its generic type string. DinBar and DinPiece share
        /// "DIN", and unlisted types have no entry.
        /// </summary>
        private IDictionary<Type, string> GenTypes = new Dictionary<Type, string>
        {
            { typeof(Banister), "BANISTER" },
            { typeof(Bar), "BAR" },
            { typeof(Bgr), "BGR" },
            { typeof(Block), "BLK_LDR" },
            { typeof(DinBar), "DIN" },
            { typeof(DinPiece), "DIN" },
            { typeof(ESheet), "ESHEET" },
            { typeof(Extrusion), "EXTR" },
            { typeof(Foil), "FOLIE" },
            { typeof(FreePosition), "ITEM" },
            { typeof(FSheet), "FSHEET" },
            { typeof(Gasket), "DICHT" },
            { typeof(Grid), "GRID" },
            { typeof(Hlbz), "HLBZ" },
            { typeof(Insulation), "DM" },
            { typeof(Panel), "PANEL" },
            { typeof(Pipe), "PIPE" },
            { typeof(Region), "REGION" },
            { typeof(Scord), "SCORD" },
            { typeof(Seal), "SILIKON" },
            { typeof(Sheet), "BLECH" },
            { typeof(Solid), "SOLID" },
            { typeof(Spacer), "KLOTZ" },
        };

        /// <summary>
        /// An unlisted type gives an empty string rather than null.
        /// </summary>
        public string GetGenType(Item item)
        {
            string gettype = string.Empty;
            if(GenTypes.TryGetValue(item.GetType(), out gettype))
            {
                return gettype;
            }
            return string.Empty;
        }

        /// <summary>
        /// Volume is weight divided by material density. "SYSTEM" material looks up a density by
        /// the generic type string; any other material looks it up by its own name. Example: weight
        /// 10 with density 2.5 gives 4.
        /// </summary>
        public double GetVolume(Item item)
        {
            double matD = 0;

            if (item.Material.Equals("SYSTEM"))
            {
                matD = Cpl_Net.Main.matDensitySys(this.GetGenType(item));
            }
            else
            {
                matD = Cpl_Net.Main.matDensity(item.Material);
            }
            // A zero or negative density returns 0 instead of dividing, which also avoids an
            // infinite result.
            if (matD <= 0)
            {
                return 0;
            }
            return item.Weight / matD;
        }

        /// <summary>
        /// Types counted for a BAR export, with any SolidBinding; compared with _ItemTypesBar it
        /// adds Banister and Elevation.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesBarList = new Dictionary<Type, BoolEx>() {
			{typeof(DinBar), BoolEx.Both},
			{typeof(Hlbz), BoolEx.Both},
			{typeof(Region), BoolEx.Both},
			{typeof(Spacer), BoolEx.Both},
			{typeof(Banister), BoolEx.Both},
			{typeof(Bar), BoolEx.Both},
			{typeof(Sheet), BoolEx.Both},
			{typeof(Elevation), BoolEx.Both},
		};
        /// <summary>
        /// Bar-like types that count only when solid-bound, used by IsBarType, IsWorkshopItem and
        /// the BAR workshop check.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesBar = new Dictionary<Type, BoolEx>() {
			{typeof(DinBar), BoolEx.True},
			{typeof(Hlbz), BoolEx.True},
			{typeof(Region), BoolEx.True},
			{typeof(Spacer), BoolEx.True},
			{typeof(Bar), BoolEx.True},
			{typeof(Sheet), BoolEx.True},
		};
        /// <summary>
        /// Types that make a node exportable as PANEL.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesPanel = new Dictionary<Type, BoolEx>() {
			{typeof(Panel), BoolEx.Both},
			{typeof(Grid), BoolEx.Both},
			{typeof(Elevation), BoolEx.Both},
		};
        /// <summary>
        /// Types that alone mark a subtree as holding assembly items in ContainsAssemblyItems.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesBgr = new Dictionary<Type, BoolEx>() {
			{typeof(DinPiece), BoolEx.Both},
			{typeof(Drill), BoolEx.Both},
			{typeof(Extrusion), BoolEx.Both},
			{typeof(Scord), BoolEx.Both},
			{typeof(Bgr), BoolEx.Both},
			{typeof(Elevation), BoolEx.Both},
		};
        /// <summary>
        /// Single-type table for FSHEET exports.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesFSheet = new Dictionary<Type, BoolEx>() {
			{typeof(FSheet), BoolEx.Both},
		};
        /// <summary>
        /// Single-type table for PIPE exports.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesPipe = new Dictionary<Type, BoolEx>() {
			{typeof(Pipe), BoolEx.Both},
		};
        /// <summary>
        /// Types counted for ISF exports.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesISF = new Dictionary<Type, BoolEx>() {
			{typeof(Gasket), BoolEx.Both},
			{typeof(Seal), BoolEx.Both},
			{typeof(Insulation), BoolEx.Both},
			{typeof(Foil), BoolEx.Both},
			{typeof(Sealtape), BoolEx.Both},
			{typeof(Weld), BoolEx.Both},
		};
        /// <summary>
        /// Types counted for ITEM exports.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesItem = new Dictionary<Type, BoolEx>() {
			{typeof(FreePosition), BoolEx.Both},
			{typeof(Block), BoolEx.Both},
			{typeof(Solid), BoolEx.Both},
		};
        /// <summary>
        /// Types that mark a subtree as holding sheets for ESHEET and LSHEET exports.
        /// </summary>
        private static readonly IDictionary<Type, BoolEx> _ItemTypesSheet = new Dictionary<Type, BoolEx>() {
			{typeof(ESheet), BoolEx.Both},
			{typeof(Sheet), BoolEx.Both},
		};
    }
}
