/*
 * Presents a multi-selection of tree items as a single tree item. It takes its physical path and
 * physical folder icon from the first selected item's parent, and its current folder icon from the
 * first item itself.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    public class MultiLibTreeItemVM : BaseVM, NetBase.VMs.Libs.Interfaces.ILibTreeItemVM
    {
        /// <summary>
        /// The constructor replaces this list with a copy of the given items.
        /// </summary>
        public List<LibTreeItemVM> SelectedLibTreeItems { get; } = new List<LibTreeItemVM>();  

        public MultiLibTreeItemVM(IEnumerable<LibTreeItemVM> libTreeItems, NetBase.VMs.Libs.Interfaces.ILibTreeItemVM parent, LibTreeRootVM rootVM)
        {
            SelectedLibTreeItems = libTreeItems.ToList();
            Parent = parent;
            RootVM = rootVM;
        }

        public NetBase.VMs.Libs.Interfaces.ILibTreeItemVM Parent { get; }

        public LibTreeRootVM RootVM { get; }

        /// <summary>
        /// Never assigned, so it stays null.
        /// </summary>
        public string DisplayName { get; }

        public string LibraryPhysicalPath => GetPhysicalPath();

        /// <summary>
        /// Needs at least one selected item, since First throws on an empty list; a first item
        /// without a parent gives null.
        /// </summary>
        public string GetPhysicalPath()
        {
            var parent = SelectedLibTreeItems.First().Parent;
            if (parent != null)
            {
                return parent.GetPhysicalPath();
            }
            return null;
        }

        public Icon PhysicalFolderIcon => GetPhysicalFolderIcon();

        public Icon GetPhysicalFolderIcon()
        {
            var parent = SelectedLibTreeItems.First().Parent;
            if (parent != null)
            {
                return parent.GetPhysicalFolderIcon();
            }
            return null;
        }

        public Icon CurrentFolderIcon => GetCurrentFolderIcon();

        private Icon GetCurrentFolderIcon()
        {
            // Unlike the methods above, this asks the first selected item itself rather than its
            // parent.
            LibTreeItemVM parent = SelectedLibTreeItems.First();
            if (parent != null)
            {
                return parent.GetCurrentFolderIcon();
            }
            return null;
        }
    }
}
