/*
 * Picks the data template for a library tree node by testing the node's view-model type against
 * four known types and returning the template held in the matching property.
 */
using NetBase.VMs.Libs.LibTreeVMs;

using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Libraries.Converters
{
    internal class TreeViewControlTemplateSelector
        : DataTemplateSelector
    {
        public DataTemplate WinFolderTemplate { get; set; }
        public DataTemplate LibrayTemplate { get; set; }
        public DataTemplate LibraryFolderTemplate { get; set; }
        public DataTemplate LibraryObjectTemplate { get; set; }

        public override DataTemplate SelectTemplate(
            object item, DependencyObject container)
        {
            // Items that are not a LibTreeItemVM, null included, get no template.
            if (item is not LibTreeItemVM vm)
                return null;

            // The tests run in this order, so an item matching several of these types gets the
            // first matching template.
            if (vm is WindowsFolderVM)
                return WinFolderTemplate;
            else if (vm is LibraryVM)
                return LibrayTemplate;
            else if (vm is LibraryFolderVM)
                return LibraryFolderTemplate;
            else if (vm is LibraryObjectVM)
                return LibraryObjectTemplate;

            return null;
        }

    }
}
