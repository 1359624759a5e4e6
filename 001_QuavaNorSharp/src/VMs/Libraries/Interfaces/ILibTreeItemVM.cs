/*
 * Library tree node: a parent link, display name, current and physical folder icons, and the
 * physical path as both a property and a method.
 */
using System.Drawing;

namespace QuavaNorSharp.VMs.Libraries.Interfaces {

    public interface ILibTreeItemVM {

        ILibTreeItemVM Parent { get; }

        string DisplayName { get; }

        Icon CurrentFolderIcon { get; }

        Icon PhysicalFolderIcon { get; }

        string LibraryPhysicalPath { get; }

        string GetPhysicalPath();
        Icon GetPhysicalFolderIcon();
    }
}
