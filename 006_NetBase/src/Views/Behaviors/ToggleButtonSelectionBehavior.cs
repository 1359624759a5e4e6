/*
 * Keeps a ToggleButton's IsChecked in step with whether its DataContext is in a SelectedItems
 * list, in both directions. OnAttached binds IsChecked two-way to the behavior's IsSelected, so a
 * user toggle adds or removes the DataContext through OnIsSelectedChanged. List changes, observed
 * through INotifyCollectionChanged, set IsChecked while IsSourceUpdating is true, so the binding's
 * echo into IsSelected does not write back into the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interactivity;

namespace NetBase.Views.Behaviors{
    public class ToggleButtonSelectionBehavior:Behavior<ToggleButton>{
        /// <summary>
        /// These are ordinary properties of the behavior, so they are set on the behavior instance
        /// rather than on the button.
        /// </summary>
        public static DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems",
            typeof(IList), typeof(ToggleButtonSelectionBehavior),
            new PropertyMetadata(null, OnSelectedItemsChanged));
        public static DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected",
            typeof(bool), typeof(ToggleButtonSelectionBehavior),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                OnIsSelectedChanged));
        public static IList GetSelectedItems(DependencyObject dependencyObject){
            return (IList)dependencyObject.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(DependencyObject dependencyObject, IList value){
            dependencyObject.SetValue(SelectedItemsProperty, value);
        }

        /// <summary>
        /// Before attachment there is no button, so this returns and OnAttached replays the change
        /// later. The flag stops the IsChecked update from flowing back into the list.
        /// </summary>
        static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
            var behavior = d as ToggleButtonSelectionBehavior;
            if (behavior.AssociatedObject == null) return;
            behavior.IsSourceUpdating = true;
            if (e.OldValue is INotifyCollectionChanged){
                (e.OldValue as INotifyCollectionChanged).CollectionChanged -=
                    new NotifyCollectionChangedEventHandler(behavior.OnSelectionChanged);
            }
            if (e.NewValue is IList newValue){
                if (newValue as INotifyCollectionChanged is not null){
                    (newValue as INotifyCollectionChanged).CollectionChanged +=
                        new NotifyCollectionChangedEventHandler(behavior.OnSelectionChanged);
                }
                // Membership is tested with each item's Equals against the DataContext. A list
                // without change notification is only read here.
                behavior.AssociatedObject.IsChecked = newValue.Cast<object>().Contains(behavior.AssociatedObject.DataContext);
            } else{
                behavior.AssociatedObject.IsChecked = false;
            }
            behavior.IsSourceUpdating = false;
        }

        /// <summary>
        /// Replace checks new items first, so a DataContext in both NewItems and OldItems stays
        /// checked. Reset always unchecks.
        /// </summary>
        void OnSelectionChanged(object sender, NotifyCollectionChangedEventArgs e){
            IsSourceUpdating = true;
            switch (e.Action){
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems.Contains(AssociatedObject.DataContext)){
                        AssociatedObject.IsChecked = true;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems.Contains(AssociatedObject.DataContext)){
                        AssociatedObject.IsChecked = false;
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    AssociatedObject.IsChecked = false;
                    break;
                case NotifyCollectionChangedAction.Replace:
                    if (e.NewItems.Contains(AssociatedObject.DataContext)){
                        AssociatedObject.IsChecked = true;
                    } else if (e.OldItems.Contains(AssociatedObject.DataContext)){
                        AssociatedObject.IsChecked = false;
                    }
                    break;
            }
            IsSourceUpdating = false;
        }

        public static bool GetIsSelected(DependencyObject d){
            return (bool)d.GetValue(IsSelectedProperty);
        }

        public static void SetIsSelected(DependencyObject d, bool value){
            d.SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// Checking adds the DataContext only if it is absent, so the list gets no duplicates.
        /// Unchecking removes it.
        /// </summary>
        static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
            var behavior = d as ToggleButtonSelectionBehavior;
            if (behavior.IsSourceUpdating){
                return;
            }

            bool newValue = (bool)e.NewValue;
            IList selectedItems = GetSelectedItems(behavior);
            object dataContext = behavior.AssociatedObject.DataContext;
            if (newValue && !selectedItems.Contains(dataContext)){
                selectedItems.Add(dataContext);
            } else if (!newValue){
                selectedItems.Remove(dataContext);
            }
        }

        bool IsSourceUpdating { get; set; }

        /// <summary>
        /// The two-way binding is what routes a click to OnIsSelectedChanged. A list set before
        /// attachment is replayed as a change from null.
        /// </summary>
        protected override void OnAttached(){
            base.OnAttached();
            Binding bind = new Binding("IsSelected")
            {
                Source = this,
                Mode = BindingMode.TwoWay
            };
            BindingOperations.SetBinding(AssociatedObject, ToggleButton.IsCheckedProperty, bind);
            IList selectedItems = GetSelectedItems(this);
            if (selectedItems != null){
                OnSelectedItemsChanged(this, new DependencyPropertyChangedEventArgs(SelectedItemsProperty, null, selectedItems));
            }
        }

        /// <summary>
        /// A new delegate with the same target and method equals the subscribed one, so this
        /// removes the list subscription.
        /// </summary>
        protected override void OnDetaching(){
            if (GetSelectedItems(this) is INotifyCollectionChanged collection){
                collection.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnSelectionChanged);
            }
            base.OnDetaching();
            BindingOperations.ClearBinding(AssociatedObject, ToggleButton.IsCheckedProperty);
        }
    }
}
