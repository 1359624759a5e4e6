/*
 * Stands in for several selected library tree items as one ILibTreeItemVM. It answers the path and
 * icon queries from the first selected item, or from that item's parent. DisplayName is never
 * assigned in this class.
 */
using NetBase.Model.Libs;
using QuavaNorSharp.VMs.Libraries.Interfaces;
using NetBase.VMs;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
    public class MultiLibTreeItemVM : BaseVM, ILibTreeItemVM
    {
        #region Fields
        public List<LibTreeItemVM> SelectedLibTreeItems { get; } = new List<LibTreeItemVM>();
        #endregion Fields

        public MultiLibTreeItemVM(IEnumerable<LibTreeItemVM> libTreeItems, ILibTreeItemVM parent,
                                  LibTreeRootVM rootVM)
        {
            this.SelectedLibTreeItems = libTreeItems.ToList();
            this.Parent = parent;
            this.RootVM = rootVM;
        }

        #region ILibTreeItemVM Members
        public ILibTreeItemVM Parent { get; }
        public LibTreeRootVM RootVM { get; }
        public string DisplayName { get; }
        public string LibraryPhysicalPath => GetPhysicalPath();
        /// <summary>
        /// LINQ First throws on an empty selection, so at least one item is required. The result is
        /// null when the first item has no parent.
        /// </summary>
        public string GetPhysicalPath() { return SelectedLibTreeItems.First().Parent?.GetPhysicalPath(); }
        public Icon PhysicalFolderIcon => GetPhysicalFolderIcon();
        public Icon GetPhysicalFolderIcon() { return SelectedLibTreeItems.First().Parent?.GetPhysicalFolderIcon(); }
        public Icon CurrentFolderIcon => GetCurrentFolderIcon();
        private Icon GetCurrentFolderIcon() { return SelectedLibTreeItems.First()?.GetCurrentFolderIcon(); }
        #endregion ILibTreeItemVM Members
    }
}
