/*
 * Provides a generic tree in which each node keeps its child nodes, a parent back-reference, and a
 * display name used as the child's key. Tree<T> adds a per-node item list, exposed read-only, plus
 * recursive helpers that gather items or find the node holding an item. Children are attached
 * through Get with creation enabled, which sets Parent. MoveTo re-links a node from its current
 * parent to a target.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NetBase.Model.Libs
{
    public class Tree
    {
        /// <summary>
        /// Children in insertion order; the protected Nodes property exposes this same list.
        /// </summary>
        private List<Tree> _Nodes = new List<Tree>();

        public Tree()
        {
            
        }

        
        public string DisplayName { get; set; }

        public Tree Parent { get; private set; }

        /// <summary>
        /// Adds the node only if no child has the same display name, and sets its Parent. On a
        /// duplicate it returns null and nothing is attached.
        /// </summary>
        private NODE Add<NODE>(NODE node) where NODE : Tree, new()
        {
            if (Get<NODE>(node?.DisplayName, false) == null)
            {
                _Nodes.Add(node);
                node.Parent = this;
                return node;
            }
            return null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive on DisplayName. An existing child of another node
        /// type comes back as null from the as cast.
        /// </summary>
        protected NODE Get<NODE>(string name, bool createIfNotExists) where NODE : Tree, new()
        {
            Tree node = _Nodes.Find(n => n.DisplayName == name);
            if (node == null & createIfNotExists)
            {
                NODE newNode = new NODE() { DisplayName = name };
                node = Add(newNode);
            }
            return node as NODE;
        }

        /// <summary>
        /// Checks direct children first; with deepSearch it then recurses into each child in turn.
        /// </summary>
        protected bool Contains(Tree tree, bool deepSearch)
        {
            if (Nodes.Contains(tree)) return true;
            if (deepSearch)
            {
                foreach (var node in Nodes)
                {
                    if (node.Contains(tree, true)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears descendants recursively before emptying this node's list. Because the call is
        /// virtual, derived overrides also run for each child.
        /// </summary>
        public virtual void Clear()
        {
            foreach (var node in _Nodes)
            {
                node.Clear();
            }
            _Nodes.Clear();
        }

        /// <summary>
        /// Removes this node from its current parent, appends it to the target and re-points
        /// Parent. The node must already have a parent. The target list is appended directly, so no
        /// display-name check applies.
        /// </summary>
        protected void MoveTo(Tree target)
        {
            Parent.Nodes.Remove(this);
            target.Nodes.Add(this);
            Parent = target;
        }

        protected ICollection<Tree> Nodes => _Nodes;
        
    }

    public class Tree<T> : Tree
    {

        /// <summary>
        /// Wraps _Items once at construction, so Items reflects later additions and removals
        /// without copying.
        /// </summary>
        private ReadOnlyCollection<T> _ItemsRO;
        private List<T> _Items = new List<T>();
        public Tree()
        {
            _ItemsRO = new ReadOnlyCollection<T>(_Items);
        }

        /// <summary>
        /// Items carry no key, so repeated adds of the same item are all kept.
        /// </summary>
        public void Add(T item)
        {
            _Items.Add(item);
        }

        /// <summary>
        /// Appends this node's items, then each child's items, into one shared collection; passing
        /// data accumulates into it. Each child is cast to Tree&lt;T&gt; before recursing.
        /// </summary>
        protected ICollection<T> CollectItems(ICollection<T> data = null)
        {
            ICollection<T> result = data ?? new List<T>();
            foreach (var item in _Items)
                result.Add(item);

            foreach (var child in Nodes)
            { (child as Tree<T>).CollectItems(result); }

            return result;
        }

        public void Remove(T item)
        {
            _Items.Remove(item);
        }

        public override void Clear()
        {
            base.Clear();
            _Items.Clear();
        }

        /// <summary>
        /// Returns the node whose own list holds the item. It searches this node first and then the
        /// children depth-first, and the null-conditional skips children that are not
        /// Tree&lt;T&gt;.
        /// </summary>
        protected virtual Tree<T> getParent(T item)
        {
            if (_Items.Contains(item)) return this;
            foreach (var child in Nodes)
            {
                Tree<T> childResult = (child as Tree<T>)?.getParent(item);
                if (childResult != null) return childResult;
            }

            return null;
        }


        public ReadOnlyCollection<T> Items => _ItemsRO;
        
    }
}
