/*
 * A WPF TreeView that supports selecting several items at once. Selection lives in an attached
 * IsItemSelected flag on each TreeViewItem. The flag's change callback mirrors it into a set of
 * containers, and a bindable SelectedItems collection holds the matching data contexts. Left and
 * right mouse handlers, and the arrow-key helpers, all funnel into SelectedItemChangedInternal,
 * which picks a Shift range, a Ctrl toggle or a single selection. Edits made to SelectedItems from
 * outside are copied back onto containers through a CollectionChanged listener. The control's own
 * writes detach that listener first so they are not echoed back. Finding the container for a data
 * object can expand nodes and force container generation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NetBase.VMs;
using NetBase.VMs.Interfaces;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Threading;
using NetBase.ExtendedData;
using System.Runtime.CompilerServices;

namespace NetBase.Views.Controls
{
    public class MultiSelectTreeView : TreeView
    {
        /// <summary>
        /// Containers whose IsItemSelected is true; it is filled and emptied by
        /// OnIsItemSelectedChanged. It holds containers rather than data, so an entry can end up
        /// with a DisconnectedSource DataContext after recycling, which CanSetSelection and
        /// LastSelectedItem allow for.
        /// </summary>
        private readonly ISet<TreeViewItem> _SelectedTreeItems = new HashSet<TreeViewItem>();

        #region overrides
        /// <summary>
        /// Anchor for Shift ranges and keyboard moves; read it through LastSelectedItem so a
        /// disconnected container is looked up again.
        /// </summary>
        private TreeViewItem _LastSelectedItem;
        /// <summary>
        /// DataContext of the anchor at the time it was set, kept so the anchor can be found again
        /// after its container is recycled.
        /// </summary>
        private Object _LastSelectedItemContext;
        /// <summary>
        /// Window-relative press position, compared on release to tell a click from a drag.
        /// </summary>
        private Point _leftMouseButtonDown;
        /// <summary>
        /// True when the press already changed the selection or hit a ToggleButton, so the release
        /// must not select again.
        /// </summary>
        private bool _isSelectionHandled;
        /// <summary>
        /// Whether a Shift range selects (true) or deselects (false); a Ctrl-click that deselects
        /// sets it to false, and ClearSelectedItems resets it to true.
        /// </summary>
        private bool _SelectOnShiftPressed = true;

        /// <summary>
        /// Called by GetTreeViewItem as (searched item, collapsed node's data); returning false
        /// stops that node from being expanded during the search.
        /// </summary>
        public delegate bool IsChildOfPredicate(Object nodeA, Object nodeB);
        public static readonly DependencyProperty HierarchyPredicateProperty = DependencyProperty.Register("HierarchyPredicate", typeof(IsChildOfPredicate), typeof(MultiSelectTreeView), new FrameworkPropertyMetadata( null ));

        /// <summary>
        /// Default true: every selected container must share one owning ItemsControl, and Shift
        /// ranges only cover siblings.
        /// </summary>
        public static readonly DependencyProperty AreTreeItemsOnlyInOneNodeSelectableProperty = DependencyProperty.RegisterAttached("AreTreeItemsOnlyInOneNodeSelectable", typeof(bool), typeof(MultiSelectTreeView), new UIPropertyMetadata(true));
        /// <summary>
        /// Holds data contexts rather than containers; replacing the collection moves the
        /// CollectionChanged subscription in OnSelectedItemsChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(RangeObservableCollection<object>), typeof(MultiSelectTreeView), 
            new FrameworkPropertyMetadata()
            { 
                DefaultValue = null,
                BindsTwoWayByDefault = false,
                DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                PropertyChangedCallback = OnSelectedItemsChanged
            });
        /// <summary>
        /// Recomputed by UpdateAreMultipleItemsSelected from the container set, not from
        /// SelectedItems.
        /// </summary>
        public static readonly DependencyProperty AreMultipleItemsSelectedProperty = DependencyProperty.RegisterAttached("AreMultipleItemsSelected", typeof(bool), typeof(MultiSelectTreeView), new UIPropertyMetadata(false));
        /// <summary>
        /// No default is given, so it starts as false; the callback keeps SelectedTreeItems in step
        /// however the value is set.
        /// </summary>
        public static readonly DependencyProperty IsItemSelectedProperty = DependencyProperty.RegisterAttached("IsItemSelected", typeof(bool), typeof(MultiSelectTreeView), new PropertyMetadata(OnIsItemSelectedChanged));
        /// <summary>
        /// Any mode other than Multiple makes Ctrl- and Shift-clicks behave like plain clicks in
        /// SelectedItemChangedInternal.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(TreeViewSelectionMode), typeof(MultiSelectTreeView), new FrameworkPropertyMetadata(TreeViewSelectionMode.Multiple, FrameworkPropertyMetadataOptions.None));
        /// <summary>
        /// Empties both the container set and SelectedItems. The listener is detached around Clear
        /// so the Reset event does not run ClearSelectedTreeViewItems a second time.
        /// </summary>
        private void ClearSelectedItems()
        {
            ClearSelectedTreeViewItems();
            if (SelectedItems != null)
            {
                SelectedItems.CollectionChanged -= SelectedItemsCollectionHasChanged;
                SelectedItems.Clear();
                SelectedItems.CollectionChanged += SelectedItemsCollectionHasChanged;
            }

            _SelectOnShiftPressed = true;
        }

        private void ClearSelectedTreeViewItems()
        {
            // Iterates a copy because each SetIsItemSelected call removes the item from the live
            // set through OnIsItemSelectedChanged.
            foreach (TreeViewItem item in new HashSet<TreeViewItem>(SelectedTreeItems))
            {
                SetIsItemSelected(item, false);
            }

            // Also drops containers whose callback could not reach this tree view because they are
            // no longer attached to it.
            SelectedTreeItems.Clear();
        }

        /// <summary>
        /// Copies external edits of SelectedItems onto containers; Replace and Move actions are
        /// ignored. Only IsItemSelected is changed, since the data is already in the collection.
        /// </summary>
        private void SelectedItemsCollectionHasChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // All added items go through SelectTreeViewItems together, so several added at
                    // once must be siblings to be shown as selected.
                    SelectTreeViewItems(new List<object>(e.NewItems.Cast<object>()));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    DeselectTreeViewItems(new List<object>(e.OldItems.Cast<object>()));
                    break;
                case NotifyCollectionChangedAction.Reset:
                    ClearSelectedTreeViewItems();
                    break;
                default:
                    break;
            }

            UpdateAreMultipleItemsSelected();
        }

        /// <summary>
        /// Only containers already in the selected set are checked, so data with no realized
        /// container is simply skipped.
        /// </summary>
        private void DeselectTreeViewItems(IList<object> contextList)
        {
            foreach (TreeViewItem item in new HashSet<TreeViewItem>(SelectedTreeItems))
            {
                if (contextList.Contains(item.DataContext))
                {
                    SetIsItemSelected(item, false);
                }
            }
        }

        /// <summary>
        /// Marks the containers for the given data as selected without writing to SelectedItems. It
        /// returns false for null, for a first item with no container, or when more than one item
        /// is given and not all of them are children of the first item's parent. An empty list
        /// changes nothing and returns true. The last container found becomes the anchor.
        /// </summary>
        private bool SelectTreeViewItems(IList<object> contextList)
        {
            if (contextList == null)
            {
                return false;
            }

            if (contextList.Count > 0)
            {
                // This lookup may expand nodes and generate containers on the way down.
                TreeViewItem containerTreeViewItem = GetTreeViewItem(this, contextList.First());
                if (containerTreeViewItem == null)
                {
                    return false;
                }

                // enable a next possible Shift + Click action
                _SelectOnShiftPressed = true;

                if (contextList.Count == 1)
                {
                    containerTreeViewItem.BringIntoView();
                    SetIsItemSelected(containerTreeViewItem, true);
                    LastSelectedItem = containerTreeViewItem;
                }
                else
                {
                    // Only the direct children of the first item's parent are searched.
                    ItemsControl parentItemsControl = FindParent(containerTreeViewItem);
                    var treeViewItems = GetTreeViewItems(parentItemsControl, contextList);
                    if (treeViewItems == null)
                    {
                        return false;
                    }

                    // A partial match counts as failure; OnSelectedItemsChanged reacts to false by
                    // clearing the whole selection.
                    if (treeViewItems.Count != contextList.Count)
                    {
                        return false;
                    }

                    treeViewItems.Last().BringIntoView();
                    foreach (TreeViewItem treeViewItem in treeViewItems)
                    {
                        SetIsItemSelected(treeViewItem, true);
                    }

                    LastSelectedItem = treeViewItems.Last();
                }
            }
            return true;
        }
        /// <summary>
        /// Handles IsItemSelected changes from any source, code or style, and mirrors them into the
        /// owning tree's set. A TreeViewItem that is not inside a MultiSelectTreeView is ignored.
        /// </summary>
        public static void OnIsItemSelectedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var treeViewItem = sender as TreeViewItem;
            if (treeViewItem != null)
            {
                MultiSelectTreeView multiTreeView = FindTreeView(treeViewItem);
                if (multiTreeView != null)
                {
                    // add or delete from list of selected tree view items
                    if ((bool)e.NewValue)
                    {
                        if (!multiTreeView.SelectedTreeItems.Contains(treeViewItem))
                        {
                            multiTreeView.SelectedTreeItems.Add(treeViewItem);
                        }
                    }
                    else
                    {
                        if (multiTreeView.SelectedTreeItems.Contains(treeViewItem))
                        {
                            multiTreeView.SelectedTreeItems.Remove(treeViewItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Climbs container owners until the owner is not a TreeViewItem; this returns null when
        /// the top owner is a plain TreeView or the item is detached.
        /// </summary>
        private static MultiSelectTreeView FindTreeView(TreeViewItem treeViewItem)
        {
            ItemsControl parentTreeViewItem = ItemsControl.ItemsControlFromItemContainer(treeViewItem);
            if (parentTreeViewItem is TreeViewItem)
            {
                return FindTreeView(parentTreeViewItem as TreeViewItem);
            }
            return parentTreeViewItem as MultiSelectTreeView;
        }

        /// <summary>
        /// Anchor access. If the stored container has been disconnected, the getter searches for
        /// the saved context again and stores the result. When nothing is found, the anchor and its
        /// context both become null.
        /// </summary>
        private TreeViewItem LastSelectedItem
        {
            get
            {
                if (_LastSelectedItem != null && Object.Equals(_LastSelectedItem.DataContext, BindingOperations.DisconnectedSource))
                {
                    var item = GetTreeViewItem(this, _LastSelectedItemContext);
                    LastSelectedItem = item;
                }
                return _LastSelectedItem;
            }
            set
            {
                _LastSelectedItem = value;
                if (value != null)
                {
                    _LastSelectedItemContext = value.DataContext;
                }
                else
                {
                    _LastSelectedItemContext = null;
                }
            }
        }

        /// <summary>
        /// Null means every collapsed node may be expanded while searching.
        /// </summary>
        public IsChildOfPredicate HierarchyPredicate
        {
            get { return (IsChildOfPredicate)GetValue(HierarchyPredicateProperty); }
            set { SetValue(HierarchyPredicateProperty, value); }
        }
        public bool AreTreeItemsOnlyInOneNodeSelectable
        {
            get { return (bool)GetValue(AreTreeItemsOnlyInOneNodeSelectableProperty); }
            set { SetValue(AreTreeItemsOnlyInOneNodeSelectableProperty, value); }
        }

        /// <summary>
        /// Runs when the SelectedItems property is replaced. Containers are cleared at once and the
        /// subscription moves to the new collection. Matching containers to its contents is
        /// deferred to Loaded priority, when containers exist. If that matching fails,
        /// ClearSelectedItems empties the newly assigned collection itself; a null collection ends
        /// in the same path, with nothing to empty.
        /// </summary>
        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiSelectTreeView treeView = d as MultiSelectTreeView;
            if (treeView != null)
            {
                treeView.ClearSelectedTreeViewItems();
                INotifyCollectionChanged oldCollection = e.OldValue as INotifyCollectionChanged;
                if (oldCollection != null)
                {
                    oldCollection.CollectionChanged -= treeView.SelectedItemsCollectionHasChanged;
                }
                INotifyCollectionChanged newCollection = e.NewValue as INotifyCollectionChanged;
                if (newCollection != null)
                {
                    newCollection.CollectionChanged += treeView.SelectedItemsCollectionHasChanged;
                }
                // Dispatcher.CurrentDispatcher is the dispatcher of the thread raising the change,
                // normally the UI thread that owns the control.
                Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    if (!treeView.SelectTreeViewItems(treeView.SelectedItems))
                    {
                        treeView.ClearSelectedItems();
                    }
                    treeView.UpdateAreMultipleItemsSelected();
                }, DispatcherPriority.Loaded);
            }
        }
        /// <summary>
        /// Writes from the control go through Add, Remove, AddRange, RemoveRange and Clear on this
        /// collection, so bind an instance rather than expecting a new one to be created.
        /// </summary>
        public RangeObservableCollection<object> SelectedItems
        {
            get { return (RangeObservableCollection<object>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }
        public bool AreMultipleItemsSelected
        {
            get { return (bool)GetValue(AreMultipleItemsSelectedProperty); }
            set { SetValue(AreMultipleItemsSelectedProperty, value); }
        }

        /// <summary>
        /// Setting this on a container inside the tree also updates SelectedTreeItems through the
        /// property callback, but not SelectedItems.
        /// </summary>
        public static void SetIsItemSelected(UIElement element, bool value)
        {
            element.SetValue(IsItemSelectedProperty, value);
        }
        public static bool GetIsItemSelected(UIElement element)
        {
            return (bool)element.GetValue(IsItemSelectedProperty);
        }
        public TreeViewSelectionMode SelectionMode
        {
            get { return (TreeViewSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }
        /// <summary>
        /// The live set is returned; changing it directly skips the IsItemSelected and
        /// SelectedItems updates.
        /// </summary>
        public ISet<TreeViewItem> SelectedTreeItems
        {
            get
            {
                return _SelectedTreeItems;
            }
        }
        /// <summary>
        /// Reads the keyboard state at the moment of the call, not from any event arguments.
        /// </summary>
        private static bool IsCtrlPressed
        {
            get
            {
                return Keyboard.IsKeyDown(Key.LeftCtrl) ||
                       Keyboard.IsKeyDown(Key.RightCtrl);
            }
        }
        private static bool IsShiftPressed
        {
            get
            {
                return Keyboard.IsKeyDown(Key.LeftShift) ||
                       Keyboard.IsKeyDown(Key.RightShift);
            }
        }
        /// <summary>
        /// On press, clicks inside a ToggleButton such as the expander are flagged handled so the
        /// release leaves the selection alone. A plain click on an unselected item selects it right
        /// away. Clicks with Ctrl or Shift, or on an item already selected, wait for the release,
        /// so pressing on a selection to drag it keeps the selection.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            _leftMouseButtonDown = e.GetPosition(null);
            if (WPFHelper.FindParent<ToggleButton>(e.OriginalSource as DependencyObject) != null)
            {
                _isSelectionHandled = true;
                return;
            }

            TreeViewItem containerFeHit = null;

            if (e.OriginalSource is FrameworkElement fe)
            {
                containerFeHit = GetTreeViewItemClicked(fe);
            }

            // Only this case is handled on press; every other case clears the flag so
            // OnPreviewMouseLeftButtonUp decides.
            if (containerFeHit != null && !IsCtrlPressed && !IsShiftPressed && !SelectedTreeItems.Contains(containerFeHit))
            {
                SelectedItemChangedInternal(containerFeHit);
                _isSelectionHandled = true;
            }
            else
            {
                _isSelectionHandled = false;
            }
        }

        /// <summary>
        /// On release, selects only when the press did not, and only when the pointer did not
        /// travel past the system drag thresholds.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            var mouseMoveDistance = _leftMouseButtonDown - e.GetPosition(null);

            if (_isSelectionHandled == false)
            {
                // Both axes must exceed their thresholds to count as a drag, so a move along one
                // axis alone still counts as a click.
                var isMouseMove = Math.Abs(mouseMoveDistance.X) > SystemParameters.MinimumHorizontalDragDistance
                                  && Math.Abs(mouseMoveDistance.Y) > SystemParameters.MinimumVerticalDragDistance;
                if (isMouseMove == false)
                {
                    TreeViewItem containerFeHit = GetTreeViewItemClicked(e.OriginalSource as FrameworkElement);
                    if (containerFeHit != null)
                    {
                        SelectedItemChangedInternal(containerFeHit);
                    }
                }
            }
        }

        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);
        }

        /// <summary>
        /// A right-click on an unselected item selects it first, using the same modifier rules,
        /// while a right-click on a selected item keeps the whole selection.
        /// </summary>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
            // A hit element that is not a FrameworkElement counts as a click outside any item.
            var itemClicked = GetTreeViewItemClicked(e.OriginalSource as FrameworkElement);
            if (itemClicked != null)
            {
                if (GetIsItemSelected(itemClicked) == false)
                {
                    SelectedItemChangedInternal(itemClicked);
                }
            }
        }

        /// <summary>
        /// Arrow keys are marked handled during the preview phase, so the base TreeView's keyboard
        /// navigation does not run; all other keys pass through.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case (Key.Left):
                case (Key.Right):
                case (Key.Up):
                case (Key.Down):
                    e.Handled = true;
                    break;

                default:
                    base.OnPreviewKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// Same arrow-key blocking for key-down events that reach this level directly.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case (Key.Left):
                case (Key.Right):
                case (Key.Up):
                case (Key.Down):
                    e.Handled = true;
                    break;

                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// Arrow key releases skip the base handler but are not marked handled.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case (Key.Left):
                case (Key.Right):
                case (Key.Up):
                case (Key.Down):
                    break;

                default:
                    base.OnKeyUp(e);
                    break;
            }
        }

        /// <summary>
        /// Finds the container for the base SelectedItem by searching only below the first
        /// top-level container, then applies the modifier-aware selection to it.
        /// </summary>
        private void HandleArrowKeys()
        {
            var root = (TreeViewItem)this.ItemContainerGenerator.ContainerFromIndex(0);

            TreeViewItem item = ContainerFromItemRecursive((root).ItemContainerGenerator, SelectedItem);
            SelectedItemChangedInternal(item);
        }

        /// <summary>
        /// Depth-first search through containers that already exist; nothing is generated, so items
        /// that were never realized come back as null.
        /// </summary>
        public static TreeViewItem ContainerFromItemRecursive(ItemContainerGenerator root, Object item)
        {
            var treeViewItem = root.ContainerFromItem(item) as TreeViewItem;
            if (treeViewItem != null)
                return treeViewItem;
            foreach (var subItem in root.Items)
            {
                treeViewItem = root.ContainerFromItem(subItem) as TreeViewItem;
                if (treeViewItem == null)
                    continue;
                var resultTreeViewItem =
                    ContainerFromItemRecursive(treeViewItem.ItemContainerGenerator, item);
                if (resultTreeViewItem != null)
                    return resultTreeViewItem;
            }
            return null;
        }

        /// <summary>
        /// Moves the selection to the next item in display order from the anchor.
        /// </summary>
        private void HandleKeyDown(KeyEventArgs e)
        {
            // our container may virtualize... 
            FindAndSetSelectedItem(FindNextTreeViewItem);
        }

        /// <summary>
        /// Starts from the anchor and lets the finder descend into it. A hit goes through
        /// SelectedItemChangedInternal, so Shift and Ctrl still apply, and no anchor means nothing
        /// happens.
        /// </summary>
        private void FindAndSetSelectedItem(Func<TreeViewItem, bool, TreeViewItem> findFunction)
        {
            var ctx = this.LastSelectedItem;

            if (ctx != null)
            {
                var item = findFunction(ctx, /* walkIntoSubtree = */ true);

                if (item != null)
                {
                    SelectedItemChangedInternal(item);
                }
            }
        }

        /// <summary>
        /// Finds the next item in the tree view by walking into the subtree
        /// of the current item.
        /// </summary>
        private TreeViewItem FindNextTreeViewItem(TreeViewItem currentItem, bool walkIntoSubtree)
        {
            // Display order is: first child when expanded, then the next enabled sibling, then the
            // parent's next sibling. For example, if B is the last child of expanded P, the search
            // continues from P without descending and returns P's next sibling.
            TreeViewItem result;
            if (walkIntoSubtree && currentItem.IsExpanded)
            {
                // Return the first item in the child items that are available
                // Could become a problem where the previous last item was the last visible item
                // Perhaps adding a next that doesn't walk down the tree.
                result = currentItem.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
                if (result != null)
                {
                    if (result.IsEnabled)
                    {
                        return result;
                    }
                    return FindNextTreeViewItem(result, /* walkIntoSubtree = */ false);
                }
            }

            var parent = ItemsControl.ItemsControlFromItemContainer(currentItem);
            if (parent != null)
            {
                // The loop increments before each lookup, so the first container checked is the
                // one after the current item; ungenerated or disabled siblings are skipped.
                var currentIndex = parent.ItemContainerGenerator.IndexFromContainer(currentItem);
                var count = parent.Items.Count;

                while (currentIndex < count)
                {
                    // looking for the next item that is enabled
                    currentIndex++;
                    result = parent.ItemContainerGenerator.ContainerFromIndex(currentIndex) as TreeViewItem;
                    if (result != null)
                    {
                        if (result.IsEnabled)
                        {
                            return result;
                        }
                    }
                }

                // fell out the bottom of the list
                result = parent as TreeViewItem;
                // Recursing with walkIntoSubtree false stops the search from returning to the
                // subtree it just left.
                if (result != null)
                {
                    // Not the same as below because we don't want to walk into the subtree
                    return FindNextTreeViewItem(result, /* walkIntoSubtree = */ false);
                }

                // we are the root, no valid sibling was found
                return null;
            }
            else
            {
                // we are the root, no valid sibling was found
                return null;
            }
        }

        /// <summary>
        /// Moves the selection to the item displayed above the anchor.
        /// </summary>
        private void HandleKeyUp(KeyEventArgs e)
        {
            FindAndSetSelectedItem(FindPreviousTreeViewItem);
        }

        /// <summary>
        /// The previous enabled sibling wins, resolved to its deepest last visible descendant.
        /// Otherwise the parent is used. At the top level the parent is the tree view, which the
        /// cast turns into null.
        /// </summary>
        private TreeViewItem FindPreviousTreeViewItem(TreeViewItem currentItem, bool walkIntoSubtree)
        {
            // if the last one we found was expanded and this one happends to have it silbing above (since we are navigating up)
            // we really have want to find the "bottom" successor.
            var previousSibling = FindPrevious(currentItem);
            if (previousSibling != null)
            {
                // we found the previous sibling belonging to a parent that also
                // happens to be the previous sibling of the current therefore want to 
                // walk the subtree to the end...
                return FindBottomSuccessor(previousSibling);
            }

            // this is the end of the world
            return FindParent(currentItem) as TreeViewItem;
        }

        /// <summary>
        /// For top-level items this is the tree view itself, which CanSetSelection and
        /// GetTreeViewItemRange use as a shared parent.
        /// </summary>
        private ItemsControl FindParent(TreeViewItem item)
        {
            return ItemsControl.ItemsControlFromItemContainer(item);
        }

        /// <summary>
        /// Scans backwards from the item's index for an enabled, generated sibling and returns null
        /// when none is found.
        /// </summary>
        private TreeViewItem FindPrevious(TreeViewItem item)
        {
            var parent = FindParent(item);
            if (parent != null)
            {
                var currentIndex = parent.ItemContainerGenerator.IndexFromContainer(item);
                TreeViewItem result;
                while (currentIndex > 0)
                {
                    currentIndex--;
                    result = parent.ItemContainerGenerator.ContainerFromIndex(currentIndex) as TreeViewItem;
                    if (result != null)
                    {
                        if (result.IsEnabled)
                        {
                            return result;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the last visible descendant by descending through expanded last children. An
        /// expanded node with no generated children gives null.
        /// </summary>
        private TreeViewItem FindBottomSuccessor(TreeViewItem item)
        {
            if (item == null)
            {
                return null;
            }

            if (item.IsExpanded)
            {
                var lastIdx = item.ItemContainerGenerator.Items.Count;
                TreeViewItem result = null;
                // The loop body is empty: the update clause both decrements and fetches. With 3
                // children, indices 2, 1 and 0 are tried in turn until a container is found.
                for (int i = lastIdx; result == null && i > 0; i--, result = item.ItemContainerGenerator.ContainerFromIndex(i) as TreeViewItem)
                {
                }

                if (result != null && result.IsExpanded)
                {
                    return FindBottomSuccessor(result);
                }

                return result;
            }

            return item;
        }

        /// <summary>
        /// Toggles the item, asking SetSelection for the opposite of its current flag.
        /// </summary>
        private void SwitchSelection(TreeViewItem item)
        {
            bool isControlKeyPressed = !GetIsItemSelected(item);
            SetSelection(item, isControlKeyPressed);
        }
        /// <summary>
        /// Deselecting is always allowed, while selecting must pass CanSetSelection; a refused
        /// request changes nothing. The listener is detached so the control's own Add or Remove is
        /// not copied back.
        /// </summary>
        private void SetSelection(TreeViewItem item, bool isSelected)
        {
            // Check for only one node is selectable functionality.
            if (CanSetSelection(item) || !isSelected)
            {
                if (SelectedItems != null)
                {
                    SelectedItems.CollectionChanged -= SelectedItemsCollectionHasChanged;
                }

                SetIsItemSelected(item, isSelected);

                if (SelectedItems != null)
                {
                    if (isSelected && !SelectedItems.Contains(item.DataContext))
                    {
                        SelectedItems.Add(item.DataContext);
                    }
                    else if (!isSelected && SelectedItems.Contains(item.DataContext))
                    {
                        SelectedItems.Remove(item.DataContext);
                    }

                    SelectedItems.CollectionChanged += SelectedItemsCollectionHasChanged;
                }

                UpdateAreMultipleItemsSelected();
            }
        }
        /// <summary>
        /// True when more than one container is selected, for example 2 or more; 0 or 1 gives
        /// false.
        /// </summary>
        private void UpdateAreMultipleItemsSelected()
        {
            if (SelectedTreeItems.Count > 1)
            {
                AreMultipleItemsSelected = true;
            }
            else
            {
                AreMultipleItemsSelected = false;
            }
        }
        /// <summary>
        /// Applies one state to a whole range. A single item failing CanSetSelection cancels
        /// everything, even when deselecting.
        /// </summary>
        private void SetSelection(ICollection<TreeViewItem> items, bool isSelected)
        {
            foreach (TreeViewItem item in items)
            {
                if (!CanSetSelection(item))
                {
                    return;
                }
            }

            if (SelectedItems != null)
            {
                SelectedItems.CollectionChanged -= SelectedItemsCollectionHasChanged;
            }

            // Only data whose membership actually changes is collected, using XOR. Selecting A and
            // B with B already listed gives [A]; deselecting them with only B listed gives [B].
            var newItems = new List<object>();
            foreach (TreeViewItem item in items)
            {
                SetIsItemSelected(item, isSelected);
                if (SelectedItems != null && (isSelected ^ SelectedItems.Contains(item.DataContext)))
                {
                    newItems.Add(item.DataContext);
                }
            }
            if (SelectedItems != null)
            {
                if (isSelected)
                {
                    SelectedItems.AddRange(newItems);
                }
                else
                {
                    SelectedItems.RemoveRange(newItems);
                }

                SelectedItems.CollectionChanged += SelectedItemsCollectionHasChanged;
            }

            UpdateAreMultipleItemsSelected();
        }
        /// <summary>
        /// With the one-node rule on, the candidate must share an owner with a reference container.
        /// The reference is the first selected container that is still connected, falling back to
        /// the set's first entry. An empty set allows anything.
        /// </summary>
        private bool CanSetSelection(TreeViewItem item)
        {
            //Check if only one selectable node must be selected.
            if (AreTreeItemsOnlyInOneNodeSelectable)
            {
                if (SelectedTreeItems.Count == 0)
                {
                    return true;
                }

                var sourceTreeItem = SelectedTreeItems.First();
                foreach (TreeViewItem container in SelectedTreeItems)
                {
                    if (container.DataContext != BindingOperations.DisconnectedSource)
                    {
                        sourceTreeItem = container;
                        break;
                    }
                }

                // if selected item's parent equals to source items parent item then true
                if (FindParent(sourceTreeItem) == FindParent(item))
                {
                    // Top-level items all have the tree view as owner, so they count as one node.
                    return true;
                }

                return false;
            }

            return true;
        }
        /// <summary>
        /// Chooses between three kinds of click: Shift (range from anchor), Ctrl (toggle), or plain
        /// (replace). Shift and Ctrl only take effect with SelectionMode set to Multiple and, for
        /// Shift, an existing anchor.
        /// </summary>
        private void SelectedItemChangedInternal(TreeViewItem tvItem)
        {
            // An empty range, for example endpoints under different parents with the one-node rule
            // on, leaves the selection untouched.
            if (IsShiftPressed && LastSelectedItem != null && SelectionMode == TreeViewSelectionMode.Multiple)
            {
                // selected items list must be cleared at this 
                // case except if ctrl is pressed additionally.
                var treeItems = GetTreeViewItemRange(LastSelectedItem, tvItem);
                if (treeItems.Count > 0)
                {
                    // ClearSelectedItems resets _SelectOnShiftPressed to true before the next line
                    // reads it, so a Shift-click without Ctrl always selects; only Ctrl+Shift can
                    // deselect a range.
                    if (!IsCtrlPressed)
                    {
                        ClearSelectedItems();
                    }

                    SetSelection(treeItems, _SelectOnShiftPressed);
                    LastSelectedItem = tvItem;
                }
            }
            else if (IsCtrlPressed && SelectionMode == TreeViewSelectionMode.Multiple)
            {
                // A refused toggle keeps the old anchor and shift mode.
                if (CanSetSelection(tvItem))
                {
                    SwitchSelection(tvItem);
                    LastSelectedItem = tvItem;

                    // update shift+(ctrl)+click status
                    if (GetIsItemSelected(tvItem))
                    {
                        _SelectOnShiftPressed = true;
                    }
                    else
                    {
                        _SelectOnShiftPressed = false;
                    }
                }
            }
            else
            {
                // selected item must be cleared, except
                // shift or ctrl are pressed and clear item is not enabled
                ClearSelectedItems();
                // A plain click, or any click when SelectionMode is not Multiple, ends with
                // exactly this item selected if CanSetSelection lets the now-empty set accept it.
                SetSelection(tvItem, true);
                LastSelectedItem = tvItem;
            }
        }
        /// <summary>
        /// Walks visual parents to the nearest TreeViewItem, so a click on nested content picks the
        /// innermost item containing it.
        /// </summary>
        private static TreeViewItem GetTreeViewItemClicked(DependencyObject sender)
        {
            while (sender != null)
            {
                if (sender is TreeViewItem)
                {
                    return (TreeViewItem)sender;
                }
                sender = VisualTreeHelper.GetParent(sender);
            }

            return null;
        }

        private static List<TreeViewItem> GetTreeViewItems(ItemsControl parentItem, bool withDescendants)
        {
            return GetViewableTreeViewItems(parentItem, withDescendants);
        }

        /// <summary>
        /// Gets viewable <seealso cref="TreeViewItem"/> items.
        /// </summary>
        /// <param name="parentItem"> Reference parent item.</param>
        /// <param name="withDescendants">True if descendants must be included otherwise not.</param>
        private static List<TreeViewItem> GetViewableTreeViewItems(ItemsControl parentItem, bool withDescendants)
        {
            // Returns containers in display order: each child container is followed by its own
            // descendants when requested. Only containers present in the visual tree are included.
            if(parentItem == null) { return null; }

            List<TreeViewItem> treeItems = new List<TreeViewItem>();
            List<TreeViewItem> tvSubItems = new List<TreeViewItem>();
            GetChildTreeViewItems(parentItem, ref tvSubItems);

            foreach (var treeViewItem in tvSubItems)
            {
                treeItems.Add(treeViewItem);
                if (withDescendants)
                {
                    var descendants = GetViewableTreeViewItems(treeViewItem, withDescendants);
                    foreach (var descendant in descendants)
                    {
                        treeItems.Add(descendant);
                    }
                }
            }

            return treeItems;
        }

        private static List<TreeViewItem> GetChildTreeViewItems(Visual v, ref List<TreeViewItem> result)
        {
            if (v == null || result == null)
            {
                return new List<TreeViewItem>();    
            }

            // Recursion stops at each TreeViewItem found, so only the nearest container level is
            // collected and not the items nested inside them.
            foreach (Visual item in WPFHelper.GetVisualChildren(v))
            {
                if (item is TreeViewItem)
                {
                    result.Add(item as TreeViewItem);
                }
                else
                {
                    GetChildTreeViewItems(item, ref result);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the list a Shift range is taken from and returns the inclusive slice between the
        /// two endpoints, in either direction.
        /// </summary>
        private List<TreeViewItem> GetTreeViewItemRange(TreeViewItem start, TreeViewItem end)
        {
            var tvItems = new List<TreeViewItem>();
            // With the one-node rule, only siblings under the same owner form the list, and
            // endpoints under different owners give an empty range.
            if (AreTreeItemsOnlyInOneNodeSelectable)
            {
                if (FindParent(start) != FindParent(end))
                {
                    return new List<TreeViewItem>();
                }

                tvItems = GetTreeViewItems(FindParent(start), false);
            }
            else
            {
                // Without the rule, the whole tree is flattened in display order, so a range can
                // cross levels.
                tvItems = GetTreeViewItems(this, true);
            }

            int startIndex = tvItems.IndexOf(start);
            int endIndex = tvItems.IndexOf(end);

            // Example: start at index 5 and end at index 2 give rangeStart = 2 and rangeCount = 4,
            // which is items 2 to 5.
            int rangeStart = startIndex > endIndex || startIndex == -1 ? endIndex : startIndex;
            int rangeCount = startIndex > endIndex ? startIndex - endIndex + 1 : endIndex - startIndex + 1;

            // Both endpoints missing gives an empty range. When only the anchor is missing, for
            // example start -1 and end 4, rangeStart is 4 and the count 1, so just the clicked
            // item is returned.
            if (startIndex == -1 && endIndex == -1)
            {
                rangeCount = 0;
            }
            else if (startIndex == -1 || endIndex == -1)
            {
                rangeCount = 1;
            }

            if (rangeCount <= 0)
            {
                return new List<TreeViewItem>();
            }

            return tvItems.GetRange(rangeStart, rangeCount);
        }

        /// <summary>
        /// Finds the container for one data object, which may expand its ancestors. It replaces the
        /// selection, writes through to SelectedItems and scrolls the item into view. When nothing
        /// is found the selection is left as it was.
        /// </summary>
        public bool TryFocus(object item)
        {
            var treeViewItem = GetTreeViewItem(this, item);
            if (treeViewItem != null)
            {
                ClearSelectedItems();
                SetSelection(treeViewItem, true);
                treeViewItem.BringIntoView();

                return true;
            }
            return false;
        }
        /// <summary>
        /// Selects several data objects that are siblings of the first one's container and scrolls
        /// to the first match.
        /// </summary>
        public bool TryFocus(IList<object> items)
        {
            bool focused = false;
            if (items != null)
            {
                if (items.Count > 0)
                {
                    // The selection is cleared before any lookup, so it stays empty when nothing
                    // is found.
                    ClearSelectedItems();
                    var parentTreeViewItem = GetTreeViewItem(this, items.First());
                    if (items.Count == 1 && parentTreeViewItem != null)
                    {
                        SetSelection(parentTreeViewItem, true);
                        parentTreeViewItem.BringIntoView();
                        focused = true;
                    }
                    else
                    {
                        // Used for several items and also when a single item has no container.
                        // Partial matches are still selected here, unlike in SelectTreeViewItems.
                        ItemsControl parentItemsControl = FindParent(parentTreeViewItem);
                        var treeViewItems = GetTreeViewItems(parentItemsControl, items);
                        if (treeViewItems != null && treeViewItems.Count > 0)
                        {
                            treeViewItems.First().BringIntoView();
                            SetSelection(treeViewItems, true);
                            focused = true;
                        }
                    }
                }
            }

            return focused;
        }
        /// <summary>
        /// Depth-first search for the container whose DataContext is the given object. Each
        /// collapsed node is expanded so its containers get generated. A node whose subtree has no
        /// match gets its old expansion state back, while the path to a hit stays expanded. On a
        /// large tree this can generate every container.
        /// </summary>
        private TreeViewItem GetTreeViewItem(ItemsControl container, object item)
        {
            if (container != null && item != null)
            {
                // == on object is reference equality, so only the same instance matches, not an
                // equal copy.
                if (container.DataContext == item)
                {
                    return container as TreeViewItem;
                }

                // Expand the Current container
                bool resetExpand = false;
                if (container is TreeViewItem)
                {
                    resetExpand = ((TreeViewItem)container).IsExpanded;
                    if (!((TreeViewItem)container).IsExpanded)
                    {
                        // The predicate gets the searched item first and this node's data second.
                        if (HierarchyPredicate?.Invoke(item, container.DataContext) ?? true)
                        {
                            ((TreeViewItem)container).IsExpanded = true;
                        }
                    }
                }

                // Check special case container DataContext is dummy item
                if (container.DataContext is IHasDummyChild dummyItem && dummyItem.IsDummyItem)
                {
                    // A placeholder child in a lazily loaded node ends the search under that node.
                    return null;
                }

                // Try to generate for this level.
                container.ApplyTemplate();
                // The items host is found through the template part named ItemsHost, with a
                // visual-tree search as fallback. UpdateLayout runs so the children get generated
                // before they are read.
                ItemsPresenter itemsPresenter = (ItemsPresenter)container.Template.FindName("ItemsHost", container);
                if (itemsPresenter != null)
                {
                    itemsPresenter.ApplyTemplate();
                    container.UpdateLayout();
                }
                else
                {
                    itemsPresenter = WPFHelper.GetVisualChild<ItemsPresenter>(container);
                    if (itemsPresenter == null)
                    {
                        container.UpdateLayout();
                        itemsPresenter = WPFHelper.GetVisualChild<ItemsPresenter>(container);
                    }
                }

                // Loop through child item
                if (itemsPresenter != null)
                {
                    // Because Some StackPanel return children = null
                    Panel itemsPanel = (Panel)VisualTreeHelper.GetChild(itemsPresenter, 0);
                    var itemsPanelChildren = itemsPanel.Children;

                    // For the custom virtualizing panel, each index is brought into view before
                    // its container is fetched, because otherwise the container may not exist yet.
                    MyVirtualizingStackPanel v_itemsPanel = itemsPanel as MyVirtualizingStackPanel;
                    // Mostly TreeViewItem are Virtualize support items however, controller wont group all tree view item. So we need to loop to generate all treeview item
                    for (int i = 0, count = container.Items.Count; i < count; i++)
                    {
                        TreeViewItem subContainer;
                        // A virtualizing panel may leave containers ungenerated, so each index is
                        // brought into view before it is fetched.
                        if (v_itemsPanel != null)
                        {
                            v_itemsPanel.BringIntoView(i);
                            subContainer = (TreeViewItem)container.ItemContainerGenerator.ContainerFromIndex(i);
                        }
                        else
                        {
                            subContainer = (TreeViewItem)container.ItemContainerGenerator.ContainerFromIndex(i);
                        }

                        if (subContainer != null)
                        {
                            // Search recursive
                            TreeViewItem resultContainer = GetTreeViewItem(subContainer, item);
                            if (resultContainer != null)
                            {
                                return resultContainer;
                            }
                        }
                    }
                }

                // Collapse back.
                if (container is TreeViewItem)
                {
                    ((TreeViewItem)container).IsExpanded = resetExpand;
                }

            }
            return null;
        }
        /// <summary>
        /// Returns the direct child containers of one parent whose DataContext is in the list;
        /// nested levels are not searched. The result is null for a null parent and empty when
        /// nothing matches.
        /// </summary>
        private ICollection<TreeViewItem> GetTreeViewItems(ItemsControl container, IList<object> items)
        {
            if (AreTreeItemsOnlyInOneNodeSelectable)
            {
                if (container != null)
                {
                    ICollection<TreeViewItem> containers = new List<TreeViewItem>();

                    // Expand the Current container
                    bool resetExpand = false;
                    // The parent is expanded so its children are generated. It stays expanded when
                    // at least one match is found and otherwise gets its old state back.
                    TreeViewItem containerTVI = container as TreeViewItem;
                    if (containerTVI != null)
                    {
                        resetExpand = containerTVI.IsExpanded;
                        if (!containerTVI.IsExpanded)
                        {
                            containerTVI.IsExpanded = true;
                        }
                    }

                    container.ApplyTemplate();
                    ItemsPresenter itemsPresenter = (ItemsPresenter)container.Template.FindName("ItemsHost", container);
                    if (itemsPresenter != null)
                    {
                        itemsPresenter.ApplyTemplate();
                    }
                    else
                    {
                        itemsPresenter = WPFHelper.GetVisualChild<ItemsPresenter>(container);
                        if (itemsPresenter == null)
                        {
                            container.UpdateLayout();
                            itemsPresenter = WPFHelper.GetVisualChild<ItemsPresenter>(container);
                        }
                    }
                    bool hasFound = false;
                    if (itemsPresenter != null)
                    {
                        // Because Some StackPanel return children = null
                        Panel itemsPanel = (Panel)VisualTreeHelper.GetChild(itemsPresenter, 0);
                        var itemsPanelChildren = itemsPanel.Children;
                        MyVirtualizingStackPanel v_itemsPanel = itemsPanel as MyVirtualizingStackPanel;
                        // Mostly TreeViewItem are Virtualize support items however, controller wont group all tree view item. So we need to loop to generate all treeview item
                        for (int i = 0, count = container.Items.Count; i < count; i++)
                        {
                            TreeViewItem subcontainer;
                            if (v_itemsPanel != null)
                            {
                                v_itemsPanel.BringIntoView(i);
                                subcontainer = (TreeViewItem)container.ItemContainerGenerator.ContainerFromIndex(i);
                            }
                            else
                            {
                                subcontainer = (TreeViewItem)container.ItemContainerGenerator.ContainerFromIndex(i);
                            }

                            // Matching uses the list's Contains, that is Equals, unlike the
                            // reference comparison in GetTreeViewItem.
                            if (subcontainer != null && items.Contains(subcontainer.DataContext))
                            {
                                hasFound = true;
                                containers.Add(subcontainer);
                            }
                        }
                    }

                    // Collapse back.
                    if (container is TreeViewItem && hasFound == false)
                    {
                        ((TreeViewItem)container).IsExpanded = resetExpand;
                    }

                    return containers;
                }
                else
                {
                    return null;
                }
            }

            // not yet supported.
            throw new NotImplementedException("GetTreeViewItems is not fully implemented yet!");
        }
        #endregion overrides
    }
}
