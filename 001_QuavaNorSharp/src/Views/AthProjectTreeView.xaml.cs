/*
 * Handles mouse interaction for the project tree: opening context menus on right click, running
 * the palette command on double click, and dragging selected tree items onto other items with
 * auto-scroll near the edges. A drag is armed on every left press, which records the start point,
 * the pressed element and a snapshot of the selected items; mouse moves beyond the system drag
 * distance start it, and StopDragging resets that state and re-enables all projects. Drop validity
 * and the move itself are delegated to AthProjectBrowserVM, while DragOver records the pointer
 * position that the auto-scroll in PreviewQueryContinueDrag reads.
 */
using QuavaNorSharp.VMs;
using QuavaNorSharp.VMs.ProjectTree;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// Interaction logic for AthProjectTreeView.xaml
    /// </summary>
    public partial class AthProjectTreeView : UserControl
    {
        /// <summary>
        /// Pointer position at the left press, relative to projectTreeView; drag distance is
        /// measured from here.
        /// </summary>
        private Point _dragStart;
        /// <summary>
        /// Last pointer position seen in DragOver, relative to projectTreeView, used only for
        /// auto-scrolling.
        /// </summary>
        private Point _currentMousePosition;
        private bool _isDragging = false;
        /// <summary>
        /// Selected items captured at the left press; this set becomes the drag payload and is null
        /// after StopDragging.
        /// </summary>
        private ISet<TreeItemVM> _draggedTreeItemVMs;
        /// <summary>
        /// Element under the pointer at the left press; StartDragging needs it to lie inside a
        /// TreeViewItem.
        /// </summary>
        private DependencyObject _clickedObjectAtDragStart;
        public AthProjectTreeView()
        {
            InitializeComponent();
        }

        private void MouseContextMenu_Click(object sender, RoutedEventArgs e)
        {
            // The menu is only opened if it is not already showing, and is placed directly below
            // the button.
            if (sender is Button button && button.ContextMenu != null && !button.ContextMenu.IsVisible)
            {
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                button.ContextMenu.IsOpen = true;
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // A press while keyboard focus is elsewhere moves focus to the tree and marks the
            // event handled, though base handling still runs.
            if (!IsKeyboardFocusWithin)
            {
                projectTreeView.Focus();
                e.Handled = true;
            }
            base.OnMouseDown(e);
        }
        private void projectTreeView_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Right clicks on a scrollbar are left to it.
            if (FindAncestor<System.Windows.Controls.Primitives.ScrollBar>(e.OriginalSource as DependencyObject) != null)
            {
                return;
            }

            TreeViewItem treeViewItem = FindAncestor<TreeViewItem>(e.OriginalSource as DependencyObject);
            // No item lies directly under the pointer, e.g. in the empty space beside a header.
            // The hit test steps left 5 at a time until it reaches an element inside a
            // TreeViewItem or hits nothing; a click at X = 100 tries 95, 90 and so on.
            if (treeViewItem == null)
            {
                TreeView treeView = sender as TreeView;
                Point pt = e.GetPosition(treeView);
                IInputElement hit = treeView.InputHitTest(pt);
                while (treeViewItem == null && hit != null)
                {
                    pt.X -= 5;
                    hit = treeView.InputHitTest(pt);
                    treeViewItem = FindAncestor<TreeViewItem>(hit as DependencyObject);
                }

                if (treeViewItem != null)
                {
                    // FindAncestor accepts its start element, so the search starts at the visual
                    // parent to reach the enclosing item rather than the found one; the enclosing
                    // item's menu is the one opened.
                    var parent = FindAncestor<TreeViewItem>(VisualTreeHelper.GetParent(treeViewItem));
                    if (parent != null)
                    {
                        if (treeView is NetBase.Views.Controls.MultiSelectTreeView multiSelect)
                        {
                            multiSelect.TryFocus(parent.DataContext);
                            if (parent.ContextMenu == null)
                            {
                                // Without a menu of its own, one is looked up by the item type: a
                                // ProjectVM with a parent uses ProjectMenu, a root ProjectVM
                                // TreeRootMenu, a GroupVM GroupMenu, and any other type keeps the
                                // empty key.
                                string key = "";
                                if (parent.DataContext is ProjectVM)
                                {
                                    key = ((ProjectVM)parent.DataContext).HasParent ? "ProjectMenu" : "TreeRootMenu";
                                }
                                else if (parent.DataContext is GroupVM)
                                {
                                    key = "GroupMenu";
                                }

                                var menu = treeView.TryFindResource(key) as ContextMenu;
                                if (menu != null)
                                {
                                    menu.PlacementTarget = parent;
                                    menu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                                    menu.IsOpen = true;
                                }
                            }
                            else
                            {
                                parent.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                                parent.ContextMenu.IsOpen = true;
                            }
                            e.Handled = true;
                            return; // Don't collapse the TreeViewItem
                        }
                    }
                }
            }
            else
            {
                // A right click on an item not among the selected items moves focus to it; either
                // way the event is marked handled.
                if (projectTreeView.SelectedItems != null && !(projectTreeView.SelectedItems.Contains(treeViewItem)))
                {
                    treeViewItem.Focus(); // Don't collapse the TreeViewItem
                }
                e.Handled = true;
            }
        }

        private void projectTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double clicks outside any item do nothing; the palette command runs only if it can
            // execute.
            if (FindAncestor<TreeViewItem>(e.OriginalSource as DependencyObject) != null)
            {
                var vm = DataContext as AthProjectBrowserVM;
                if (vm != null && vm.CmdPalette.CanExecute(null))
                {
                    vm.CmdPalette.Execute(null);
                }
            }
        }

        private void projectTreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Every left press arms a possible drag; nothing is dragged until the pointer moves
            // far enough.
            _isDragging = true;
            _dragStart = e.GetPosition(projectTreeView);
            _clickedObjectAtDragStart = (DependencyObject)e.OriginalSource;

            var browserVM = DataContext as AthProjectBrowserVM;
            if (browserVM != null)
            {
                // When the DataContext is not an AthProjectBrowserVM the snapshot is left
                // unchanged.
                _draggedTreeItemVMs = browserVM.GetSelectedItemsAsTreeItemVMs();
            }
        }

        private void projectTreeView_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A move with the button released ends any armed drag, so StopDragging and
            // EnableAllProjects run on each such move.
            if (e.LeftButton == MouseButtonState.Pressed && _isDragging)
            {
                if (HasTraveledMinimumDragDistance(_dragStart, e.GetPosition(projectTreeView)))
                {
                    StartDragging(sender, e);
                }
            }
            else if (e.LeftButton != MouseButtonState.Pressed)
            {
                StopDragging();
            }
        }

        private bool HasTraveledMinimumDragDistance(Point start, Point current)
        {
            Vector diff = start - current;
            // Either axis passing its threshold starts a drag, so a purely horizontal or purely
            // vertical move also counts.
            return Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance
                || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance;
        }

        private void StartDragging(object sender, MouseEventArgs e)
        {
            var treeView = sender as TreeView;
            TreeViewItem currentlyDraggedItem = FindAncestor<TreeViewItem>(_clickedObjectAtDragStart);

            // A drag needs a tree sender, a press that landed inside a TreeViewItem and a
            // non-empty snapshot; otherwise the armed state is reset.
            if (treeView != null && currentlyDraggedItem != null && _isDragging)
            {
                if(_draggedTreeItemVMs != null && _draggedTreeItemVMs.Count > 0)
                {
                    DataObject data = new DataObject(_draggedTreeItemVMs);
                    // Foreign projects are disabled before DoDragDrop, which does not return until
                    // the drop or cancel; StopDragging later re-enables them.
                    DisableForeignProjects(_draggedTreeItemVMs.First());
                    DragDrop.DoDragDrop(currentlyDraggedItem, data, DragDropEffects.All);
                }
                else
                {
                    StopDragging();
                }
            }
            else
            {
                StopDragging();
            }
        }

        private void DisableForeignProjects(TreeItemVM treeItemVM)
        {
            var projecBrowser = DataContext as AthProjectBrowserVM;
            if (projecBrowser != null)
            {
                projecBrowser.CmdDisableForeignProjects.Execute(null);
            }
        }

        private void EnableAllProjects()
        {
            var projecBrowser = DataContext as AthProjectBrowserVM;
            if (projecBrowser != null)
            {
                projecBrowser.CmdEnableAllProjects.Execute(null);
            }
        }

        private void StopDragging()
        {
            _draggedTreeItemVMs = null;
            _isDragging = false;
            _clickedObjectAtDragStart = null;
            EnableAllProjects();
        }

        private void projectTreeView_DragEnter(object sender, DragEventArgs e)
        {
            AdjustDropEffect(e);
            e.Handled = true;
        }

        private void AdjustDropEffect(DragEventArgs e)
        {
            // sourceItems is null for data that is not an ISet<TreeItemVM>, and target is null
            // outside any item; both are passed to CanMoveTo as they are.
            var sourceItems = GetISetFrom(e);
            var target = GetDropTarget(e);
            var refreshable = DataContext as AthProjectBrowserVM;

            // With no browser view-model the effects are left unchanged.
            if (refreshable != null)
            {
                if (refreshable.CanMoveTo(sourceItems, target))
                {
                    e.Effects = DragDropEffects.Move;
                }
                else
                {
                    e.Effects = DragDropEffects.None;
                }
            }
        }

        private void projectTreeView_DragOver(object sender, DragEventArgs e)
        {
            _currentMousePosition = e.GetPosition(projectTreeView);
            AdjustDropEffect(e);
            e.Handled = true;
        }

        private void projectTreeView_DragLeave(object sender, DragEventArgs e)
        {
            e.Handled = true;
        }

        private TreeItemVM GetItemVmFrom(DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            if (formats.Length > 0)
                return e.Data.GetData(formats[0]) as TreeItemVM;

            return null;
        }
        private ISet<TreeItemVM> GetISetFrom(DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            // Only the first listed format is read; the as-cast yields null for any other payload
            // type.
            if (formats.Length > 0)
                return e.Data.GetData(formats[0]) as ISet<TreeItemVM>;

            return null;
        }

        private TreeItemVM GetDropTarget(DragEventArgs e)
        {
            TreeViewItem hoveredTreeViewItem = FindAncestor<TreeViewItem>((DependencyObject)e.OriginalSource);
            // The hovered item's Header is cast to TreeItemVM; the result is null when the pointer
            // is outside any item.
            return hoveredTreeViewItem?.Header as TreeItemVM;
        }

        private void projectTreeView_Drop(object sender, DragEventArgs e)
        {
            // Only drops of a drag started in this view are handled; validity here is checked with
            // CanContain(target, sourceItems), and the drag state is reset whether or not the move
            // happens.
            if (_isDragging)
            {
                var sourceItems = GetISetFrom(e);
                var target = GetDropTarget(e);

                var browser = DataContext as AthProjectBrowserVM;
                if (browser != null && browser.CanContain(target, sourceItems))
                {
                    browser.MoveTo(sourceItems, target);
                }

                StopDragging();
            }
        }

        /// <summary>
        /// Distance from the top or bottom edge that triggers scrolling, and the amount scrolled
        /// each time the event is raised. With ActualHeight 300, Y below 40 scrolls up by 20 and Y
        /// above 260 scrolls down by 20.
        /// </summary>
        private const double AutoScrollTolerance = 40;
        private const double ScrollOffset = 20;

        private void projectTreeView_PreviewQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            var uiElement = sender as FrameworkElement;
            if (uiElement == null)
            {
                return;
            }

            var scrollViewer = projectTreeViewScrollViewer;
            if (scrollViewer == null)
            {
                return;
            }

            // The Y comes from the last DragOver, while the bottom edge uses the sender's own
            // height.
            var currentY = _currentMousePosition.Y;
            if (currentY < AutoScrollTolerance)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - ScrollOffset);
            }
            else if (currentY > uiElement.ActualHeight - AutoScrollTolerance)
            {
                scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + ScrollOffset);
            }
        }

        /// <summary>
        /// Walks up the visual tree starting with current itself, returning the first element of
        /// type T, or null once the root has been passed.
        /// </summary>
        private static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }

            return null;
        }

        public class BoolToFontWeightConverter : DependencyObject, IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
            {
                // Maps true to Normal and false to Bold; the value must be a bool or the cast
                // throws. Conversion is one way only.
                return ((bool)value) ? FontWeights.Normal : FontWeights.Bold;
            }

            public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }

        private ScrollViewer projectTreeViewScrollViewer
        {
            get
            {
                // Found lazily as the first child of the tree's first visual child and then
                // cached; a null result is not cached, so the lookup is retried on the next
                // access.
                if (m_scrollViewer == null)
                {
                    var border = VisualTreeHelper.GetChild(projectTreeView, 0);
                    if (border != null)
                    {
                        m_scrollViewer = VisualTreeHelper.GetChild(border, 0) as ScrollViewer;
                    }
                }
                return m_scrollViewer;
            }
        }
        private ScrollViewer m_scrollViewer;

    }
}
