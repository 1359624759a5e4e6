namespace QuavaNorSharp.CPL.Views.Behaviors
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Interactivity;

    /// <summary>
    ///     Wraps a behavior to manage individual <see cref="ToggleButton" /> states and
    ///     their ability of multiple selection.
    /// </summary>
    public class ToggleButtonSelectionBehavior : Behavior<ToggleButton>
    {
        /// <summary>
        ///     Identifies the SelectedItems de.endency property.
        /// </summary>
        public static DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(IList), typeof(ToggleButtonSelectionBehavior),
            new PropertyMetadata(null, OnSelectedItemsChanged));

        /// <summary>
        ///     Identifies the IsSelected dependency property.
        /// </summary>
        public static DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(ToggleButtonSelectionBehavior),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            OnIsSelectedChanged));

        /// <summary>
        ///     Gets the collection of selected items.
        /// </summary>
        /// <param name="dependencyObject">The specified ToggleButton.</param>
        /// <returns>
        ///     An <see cref="IList" /> containing the selected elements or
        ///     <see langword="null" /> if the fetching failed.
        /// </returns>
        public static IList GetSelectedItems(DependencyObject dependencyObject) =>
            (IList)dependencyObject.GetValue(SelectedItemsProperty);

        /// <summary>
        ///     Sets the collection of selected items.
        /// </summary>
        /// <param name="dependencyObject">The specified ToggleButton.</param>
        /// <param name="value">The list to set.</param>
        public static void SetSelectedItems(DependencyObject dependencyObject, IList value) =>
            dependencyObject.SetValue(SelectedItemsProperty, value);

        /// <summary>
        ///     Triggers when the collection of selected items is updated.
        /// </summary>
        /// <param name="d">The object to which the callback has been set.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Every IsChecked write here goes through the two-way binding into IsSelected.
            // IsSourceUpdating makes OnIsSelectedChanged ignore those echoes, so the list that
            // caused the change is not added to or removed from again.
            if (d is ToggleButtonSelectionBehavior behavior
                && behavior.AssociatedObject != null)
            {
                behavior.IsSourceUpdating = true;

                if (e.OldValue is INotifyCollectionChanged
                    oldCollection)
                {
                    oldCollection.CollectionChanged -= behavior.OnSelectionChanged;
                }

                // A null value, or one that is not an IList, unchecks the button.
                if (!(e.NewValue is IList newList))
                {
                    behavior.AssociatedObject.IsChecked = false;
                }
                else
                {
                    if (newList is INotifyCollectionChanged
                        newCollection)
                    {
                        // Only a list that raises CollectionChanged keeps the button in step
                        // later. A plain IList is read once, here.
                        newCollection.CollectionChanged += behavior.OnSelectionChanged;
                    }

                    // The button counts as selected when its DataContext is in the list, compared
                    // with the items' Equals.
                    behavior.AssociatedObject.IsChecked = newList.Cast<object>().Contains(behavior.AssociatedObject.DataContext);
                }

                behavior.IsSourceUpdating = false;
            }
        }

        /// <summary>
        ///     Updates the behavior's linked button IsChecked property when the
        ///     collection is updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Collection evnet arguments.</param>
        private void OnSelectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Guards the IsChecked writes below against feeding back into the list, as in
            // OnSelectedItemsChanged.
            this.IsSourceUpdating = true;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems.Contains(this.AssociatedObject.DataContext))
                    {
                        this.AssociatedObject.IsChecked = true;
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems.Contains(this.AssociatedObject.DataContext))
                    {
                        this.AssociatedObject.IsChecked = false;
                    }

                    break;
                // Reset, which a Clear raises, unchecks the button without looking at what is left
                // in the list.
                case NotifyCollectionChangedAction.Reset:
                    this.AssociatedObject.IsChecked = false;

                    break;
                // If the item is in both NewItems and OldItems, the new side wins and the button
                // stays checked.
                case NotifyCollectionChangedAction.Replace:
                    if (e.NewItems.Contains(this.AssociatedObject.DataContext))
                    {
                        this.AssociatedObject.IsChecked = true;
                    }
                    else if (e.OldItems.Contains(this.AssociatedObject.DataContext))
                    {
                        this.AssociatedObject.IsChecked = false;
                    }

                    break;
                // Move does not change which items are in the list, so the state stays as it is.
                default:
                    break;
            }

            this.IsSourceUpdating = false;
        }

        /// <summary>
        ///     Gets the associated ToggleButton's state.
        /// </summary>
        /// <param name="d">The specified ToggleButton.</param>
        /// <returns>
        ///     A Boolean value linked to the specified ToggleButton's
        ///     IsChecked property.
        /// </returns>
        public static bool GetIsSelected(DependencyObject d) => (bool)d.GetValue(IsSelectedProperty);

        /// <summary>
        ///     Sets the associated ToggleButton's state.
        /// </summary>
        /// <param name="d">The specified ToggleButton.</param>
        /// <param name="value">The boolean value to set to IsChecked.</param>
        public static void SetIsSelected(DependencyObject d, bool value) => d.SetValue(IsSelectedProperty, value);

        /// <summary>
        ///     Triggers when the associated ToggleButton's state changes.
        /// </summary>
        /// <param name="d">The specified ToggleButton.</param>
        /// <param name="e">The event arguments.</param>
        private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Skipped while the list itself is driving IsChecked. Otherwise each list change would
            // loop back into Add or Remove.
            if (d is ToggleButtonSelectionBehavior behavior
                && !behavior.IsSourceUpdating)
            {
                var val = (bool)e.NewValue;
                var watchedList = GetSelectedItems(behavior);
                var relatedElement = behavior.AssociatedObject.DataContext;

                if (watchedList == null)
                {
                    return;
                }

                // Update the list if it doesn't contain the element and
                // the element is checked.
                if (val && !watchedList.Contains(relatedElement))
                {
                    // The Contains check keeps the item from being added twice when the list
                    // already holds it from elsewhere.
                    watchedList.Add(relatedElement);
                }

                // Remove the element from the list if it's unchecked.
                else if (!val)
                {
                    // Unchecking removes the button's item from the list.
                    watchedList.Remove(relatedElement);
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the source collection
        ///     is updating.
        /// </summary>
        private bool IsSourceUpdating { get; set; }

        /// <summary>
        ///     Triggers when the behavior is attached.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Bind the button's IsCehcked property to the behavior's Isselected
            // property.
            Binding binding = new Binding("IsSelected")
            {
                Source = this,
                Mode = BindingMode.TwoWay
            };

            // TwoWay carries button clicks into IsSelected and on to the list. List-driven
            // IsChecked writes also travel back through this binding, which is why
            // IsSourceUpdating exists.
            BindingOperations.SetBinding(this.AssociatedObject,
                ToggleButton.IsCheckedProperty, binding);

            var selectedItems = GetSelectedItems(this);
            if (selectedItems != null)
            {
                OnSelectedItemsChanged(this, new DependencyPropertyChangedEventArgs(SelectedItemsProperty, null, selectedItems));
            }
        }

        /// <summary>
        ///     Triggers when the behavior is detached.
        /// </summary>
        protected override void OnDetaching()
        {
            if (GetSelectedItems(this) is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged -= this.OnSelectionChanged;
            }

            base.OnDetaching();

            // Without this binding, clicks on the button no longer reach IsSelected.
            BindingOperations.ClearBinding(this.AssociatedObject,
                ToggleButton.IsCheckedProperty);
        }
    }
}
