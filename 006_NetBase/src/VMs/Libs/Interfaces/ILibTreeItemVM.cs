/*
 * A library tree item with its parent, display name, physical path and folder icons, which are
 * also available through getter methods.
 */
using NetBase.Model.Assembly.Interfaces;
using System.Drawing;

namespace NetBase.VMs.Libs.Interfaces
{
    public interface ILibTreeItemVM
    {
        ILibTreeItemVM Parent { get; }
        string DisplayName { get; }
        string LibraryPhysicalPath { get; }
        Icon CurrentFolderIcon { get; }
        Icon PhysicalFolderIcon { get; }
        Icon GetPhysicalFolderIcon();
        string GetPhysicalPath();
    }
}
