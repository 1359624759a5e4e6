/*
 * Base for the tree sources, holding the node-adding delegate, the LibType being listed,
 * permission flags, and the uk list that subclasses fill and IsInRefObjectsList searches by exact
 * string match.
 */
namespace QuavaNorSharp.Logic
{
    //Base Class for all Objects in the dictionary or library
    public abstract class AthObjectBase
    {
        public AthTreeNodeAdder _methodForNodeAdding;
        private string _libType = string.Empty;
        private bool _canRenameObjects;
        private bool _canRemoveObjects;
        private bool _canImportObjects;
        /// <summary>
        /// Empty until a subclass fills it during IterateOverDataTree, so IsInRefObjectsList
        /// returns false before then.
        /// </summary>
        protected object[] uk = new object[] { };

        protected AthObjectBase() { }
        public abstract void IterateOverDataTree(AthTreeNodeAdder methodForNodeAdding);
        public string LibType { get => _libType; set => _libType = value; }
        public bool IsInRefObjectsList(string objPath)
        {
            foreach (string refObj in uk)
            {
                if (refObj == objPath)
                    return true;
            }
            return false;
        }
        public bool CanRenameObjects
        {
            get => _canRenameObjects;
            protected set => _canRenameObjects = value;
        }
        public bool CanRemoveObjects
        {
            get => _canRemoveObjects;
            protected set => _canRemoveObjects = value;
        }
        public bool CanImportObjects
        {
            get => _canImportObjects;
            protected set => _canImportObjects = value;
        }

        /// <summary>
        /// Receives the node's name, display label, type, backslash path and optional custom data
        /// such as an Ename.
        /// </summary>
        public delegate void AthTreeNodeAdder(string name, string label, string type, string path, object customData);
    }
}
