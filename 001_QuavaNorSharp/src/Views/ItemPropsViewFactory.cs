/*
 * Builds the list of property panels shown for a selected project-tree item. GenerateViewList
 * checks the item's view-model type and its model, and creates one UserControl for each matching
 * kind through AddNewView. Each panel is bound to the tree item, except the reference panel, which
 * binds to the referenced item's view-model looked up from the root project. The order of the
 * calls fixes the order of the returned panels. The nested Helper walks a logical tree recursively
 * to collect children of a given type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

using QuavaNorSharp.Models.AthProject.Interfaces;
using QuavaNorSharp.VMs;
using QuavaNorSharp.VMs.ProjectTree;
using QuavaNorSharp.Views.ItemProps;

namespace QuavaNorSharp.Views
{
    public class ItemPropsViewFactory
    {
        /// <summary>
        /// Creates the control through its parameterless constructor, appends it, then sets
        /// DataContext on the last element, which is the control just added.
        /// </summary>
        private static void AddNewView<T>(IList<UserControl> list, TreeItemVM treeItemVM)
            where T : UserControl, new()
        {
            var v = new T();
            list.Add(v);
            list.Last().DataContext = treeItemVM;        // add a DataContext
        }
        public static IList<UserControl> GenerateViewList(TreeItemVM treeItemVM)
        {
            var result = new List<UserControl>();
            // A null item yields null rather than an empty list.
            if (treeItemVM == null) return null;

            // selected: 'ItemVM'
            if (treeItemVM is ItemVM) AddNewView<AthItemImageView>(result, treeItemVM);
            if (treeItemVM is ItemVM) AddNewView<AthInvalidItemsView>(result, treeItemVM);
            // The generic item panel is added for every non-null item, after the two ItemVM-only
            // panels.
            AddNewView<AthItemView>(result, treeItemVM);

            // Planar, bar and ESheet panels exclude each other; only the first matching type adds
            // one.
            if (treeItemVM is PlanarVM) AddNewView<AthPlanarView>(result, treeItemVM);
            else if (treeItemVM is BarVM) AddNewView<AthBarView>(result, treeItemVM);
            else if (treeItemVM is ESheetVM) AddNewView<AthESheetView>(result, treeItemVM);
            if (treeItemVM.Model is IPositionable) AddNewView<AthPositionableView>(result, treeItemVM);
            if (treeItemVM is SheetVM) AddNewView<AthFoldedSheet>(result, treeItemVM);

            if (treeItemVM is ProjectVM && treeItemVM.HasParent) AddNewView<AthERPlusPropsView>(result, treeItemVM);

            if (treeItemVM is ItemVM) AddNewView<AthDataPropsView>(result, treeItemVM);
            // --
            // note: referencing 'treeItemVM.Model.ReferencedItem' required 'the root project'
            if (treeItemVM.IsReference)
            {
                if (treeItemVM.Model.ReferencedItem != null)
                {
                    var root = AthProjectBrowserVM.GetRootProjectVM(treeItemVM);
                    if (root != null)
                    {
                        // The reference panel's DataContext is the view-model Find returns for the
                        // referenced item, not treeItemVM.
                        var inst = AthProjectBrowserVM.Find(treeItemVM.Model.ReferencedItem, root);
                        AddNewView<AthReferenceView>(result, inst);
                    }
                }
            }
            else if (treeItemVM.Model.References.Count > 0)        // references = performed references
                AddNewView<AthRefListView>(result, treeItemVM);

            if (treeItemVM is Bar3DVM) AddNewView<AthBar3DPropView>(result, treeItemVM);

            return result;
        }

        // helpers ------------------------------------------------------------
        private const int MaxTabControlCount = 100;

        // --
        private class Helper
        {
            // Finds child objects in the XAML logical tree that match a specified type.
            public static IEnumerable<T> FindLogicalChildren<T>(DependencyObject depObj)
                where T : DependencyObject
            {
                // Depth-first pre-order: a matching child is yielded before its descendants, and a
                // null root yields nothing.
                if (depObj != null) foreach (object rawChild in LogicalTreeHelper.GetChildren(depObj))
                        if (rawChild is DependencyObject)
                        {
                            DependencyObject child = (DependencyObject)rawChild;
                            if (child is T) yield return (T)child;
                            foreach (T childOfChild in FindLogicalChildren<T>(child)) yield return childOfChild;
                        }
            }
        }
    }
}
