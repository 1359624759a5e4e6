/*
 * Serves as the abstract base for tree nodes that own child items and groups. Bulk adds set each
 * child's Parent before handing the set to the base tree. ReadItems keeps the children in step
 * with a list of ids. It drops children whose id is missing and reads new ids through
 * Operations.ReadItem, which attaches each new item back to this node. UpdateFrom takes the node
 * name from the original data after the base update succeeds.
 */
using QuavaNorSharp.VMs;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;


namespace QuavaNorSharp.Models.AthProject
{
    public abstract class Node : TreeItem
    {
        public const string NameOfName = "Name";
        protected static readonly DataKey _KeyEL = new DataKey(
            "EL");

        protected bool _IsRoot;
        private string _Name = "";

        protected Node(Ename build)
            : base(build)
        {
            // Sub-item storage is set up during construction, before any Add or ReadItems call can
            // reach this node.
            InitSubItems();
        }

        public bool IsRoot
        {
            get
            {
                return _IsRoot;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    NotifyPropertyChanged(NameOfName);
                }
            }
        }

        internal override bool HasAttachment
        {
            get
            {
                // A node counts as attached if at least one direct child reports an attachment; a
                // node with no children returns false.
                foreach (var item in this.Items)
                {
                    if (item.HasAttachment)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public virtual void Add(Item item)
        {
            base.Add(item);
        }

        public virtual void Add(Group group)
        {
            base.Add(group);
        }

        /// <summary>
        /// A null set is ignored. Parent is set on every element before the base add, which
        /// receives a fresh HashSet copy.
        /// </summary>
        public virtual void Add(ISet<Item> itemsToAdd)
        {
            if (itemsToAdd == null)
            {
                return;
            }
            foreach (Item item in itemsToAdd)
            {
                item.Parent = this;
            }
            base.Add(new HashSet<TreeItem>(itemsToAdd));
        }

        public virtual void Add(ISet<Group> groupsToAdd)
        {
            if (groupsToAdd == null)
            {
                return;
            }
            foreach (Group group in groupsToAdd)
            {
                group.Parent = this;
            }
            base.Add(new HashSet<TreeItem>(groupsToAdd));
        }

        /// <summary>
        /// Example: with children A and B and enames [B, C], A is removed from the tree only
        /// (withDB false), C is read and attached, and one Items notification fires. A null or
        /// empty array clears every child instead.
        /// </summary>
        protected void ReadItems(Ename[] enames)
        {
            if (enames == null || enames.Length == 0)
            {
                Clear();
                return;
            }
            // FastMode is set to false at the end rather than restored, so a caller that had it on
            // finds it off afterwards.
            FastMode = true;
            var toRemove = new HashSet<TreeItem>();
            foreach (var item in Items)
            {
                if (!enames.Contains(item.Id))
                {
                    toRemove.Add(item);
                }
            }
            var ops = new Operations();
            // Any removal candidate counts as a change even if the Remove call below returns
            // false.
            bool changes = toRemove.Count != 0;
            if (toRemove.Count != 0 && ops.Remove(toRemove, false))
            {
                changes = true;
            }
            foreach (var item in enames)
            {
                // Only ids that have no child yet are read, so an existing child is never read
                // twice.
                if (GetChild(item) == null && ops.ReadItem(item, this) != null)
                {
                    changes = true;
                }
            }
            FastMode = false;
            if (changes)
            {
                NotifyPropertyChanged(NameOfItems);
            }
        }

        public override bool UpdateFrom(
            DataItem xrOrig, DataItem genOrig, DataItem xrRef, DataItem genRef)
        {
            // If the base update fails, the node returns false and its Name is left as it was.
            if (!base.UpdateFrom(xrOrig, genOrig, xrRef, genRef))
            {
                return false;
            }
            if (xrOrig != null)
            {
                string val = "";
                xrOrig.get(_KeyNAME, ref val);
                Name = val;
            }
            return true;
        }
    }
}
