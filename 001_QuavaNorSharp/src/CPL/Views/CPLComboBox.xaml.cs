/*
 * A ComboBox that builds its own ItemsSource from two bound sources: the ViewItems, optionally
 * turned into CPLComboBoxViewObject by ViewItemConverter, followed by the Commands entries, each a
 * Message and ICommand pair. Selection is exchanged by value through SelectedObject. Setting it
 * selects the view object whose Value equals it, and picking such a view object writes its Value
 * back through an override of SelectedItem's metadata. Refresh rebuilds the whole list when either
 * source property is replaced or raises CollectionChanged. A left press on a command entry runs
 * its command later on the dispatcher, one at a time.
 */
using Cpl_Net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using QuavaNorSharp.BRAVATEC.Views;

namespace QuavaNorSharp.CPL.Views
{
    public partial class CPLComboBox : ComboBox
    {
        public static readonly DependencyProperty SelectedObjectProperty =
           DependencyProperty.Register(
                name: nameof(SelectedObject),
                propertyType: typeof(object),
                ownerType: typeof(CPLComboBox),
                typeMetadata: new PropertyMetadata(
                    defaultValue: null,
                    propertyChangedCallback: OnSelectedObjectChanged));
        public object SelectedObject
        {
            get => GetValue(SelectedObjectProperty);
            set => SetValue(SelectedObjectProperty, value);
        }

        private static void OnSelectedObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = d as CPLComboBox;
            if (box != null)
            {
                // OfType skips command tuples and unconverted items; object.Equals compares boxed
                // values by value, so a boxed 3 matches a boxed 3. If nothing matches,
                // FirstOrDefault gives null and the selection is cleared.
                box.SelectedItem = box.ItemsSource.OfType<CPLComboBoxViewObject>().FirstOrDefault(item => Equals(item.Value, e.NewValue));
            }
        }

        public static DependencyProperty CommandsProperty =
            DependencyProperty.Register(
                name: nameof(Commands),
                propertyType: typeof(IEnumerable<Tuple<Message, ICommand>>),
                ownerType: typeof(CPLComboBox),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: null,
                    propertyChangedCallback: OnCommandsChanged));
        public IEnumerable<Tuple<Message, ICommand>> Commands
        {
            get => (IEnumerable<Tuple<Message, ICommand>>)GetValue(CommandsProperty);
            set => SetValue(CommandsProperty, value);
        }
        /// <summary>
        /// The list is rebuilt before the subscriptions are moved. CollectionChangedEventManager
        /// holds the listener weakly, so the old or new collection does not keep the control alive.
        /// </summary>
        private static void OnCommandsChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            var cplComboBox = sender as CPLComboBox;
            if (cplComboBox is not null)
            {
                cplComboBox.Refresh();
                if (e.OldValue is INotifyCollectionChanged inccOld)
                {
                    CollectionChangedEventManager.RemoveHandler(inccOld, cplComboBox.OnCollectionChanged);
                }
                if (e.NewValue is INotifyCollectionChanged inccNew)
                {
                    CollectionChangedEventManager.AddHandler(inccNew, cplComboBox.OnCollectionChanged);
                }
            }
        }

        public static readonly DependencyProperty ViewItemsProperty =
                DependencyProperty.Register(
                    name: nameof(ViewItems),
                    propertyType: typeof(IEnumerable),
                    ownerType: typeof(CPLComboBox),
                    typeMetadata: new PropertyMetadata(
                        defaultValue: null,
                        propertyChangedCallback: OnViewItemsChanged));
        public IEnumerable ViewItems
        {
            get => (IEnumerable)GetValue(ViewItemsProperty);
            set => SetValue(ViewItemsProperty, value);
        }
        /// <summary>
        /// Shares OnCollectionChanged with the Commands callback, so a change in either source
        /// rebuilds the whole list.
        /// </summary>
        private static void OnViewItemsChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            var cplComboBox = sender as CPLComboBox;
            if (cplComboBox is not null)
            {
                cplComboBox.Refresh();
                if (e.OldValue is INotifyCollectionChanged inccOld)
                {
                    CollectionChangedEventManager.RemoveHandler(inccOld, cplComboBox.OnCollectionChanged);
                }
                if (e.NewValue is INotifyCollectionChanged inccNew)
                {
                    CollectionChangedEventManager.AddHandler(inccNew, cplComboBox.OnCollectionChanged);
                }
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// A plain CLR property with no change callback: a new converter takes effect only at the
        /// next Refresh.
        /// </summary>
        public IValueConverter ViewItemConverter { get; set; }

        static CPLComboBox()
        {
            // Adds a change callback to the inherited SelectedItem for this type only.
            // SetCurrentValue changes SelectedObject without replacing a binding on it. The
            // resulting OnSelectedObjectChanged finds the same item again, so the two callbacks do
            // not loop. Selecting a command tuple or null leaves SelectedObject unchanged.
            System.Windows.Controls.Primitives.Selector.SelectedItemProperty.OverrideMetadata(
                   typeof(CPLComboBox),
                   new FrameworkPropertyMetadata(
                       defaultValue: null,
                       propertyChangedCallback: (sender, e) =>
                       {
                           var cplComboBox = sender as CPLComboBox;
                           if (cplComboBox is not null)
                           {
                               if (e.NewValue is CPLComboBoxViewObject cmbItem)
                               {
                                   cplComboBox.SetCurrentValue(SelectedObjectProperty, cmbItem.Value);
                               }
                           }
                       }
       ));
        }
        public CPLComboBox()
        {
            this.InitializeComponent();

            // Keeps ItemsSource non-null, so OnSelectedObjectChanged can query it before the first
            // Refresh.
            ItemsSource = new ObservableCollection<object>();
        }

        private void Refresh()
        {
            var items = new ObservableCollection<object>();
            if (ViewItems is not null)
            {
                if (ViewItemConverter is not null)
                {
                    foreach (var item in ViewItems)
                    {
                        // The converter is called with null target type, parameter and culture; a
                        // result that is not a CPLComboBoxViewObject is added as null.
                        items.Add(ViewItemConverter.Convert(item, null, null, null) as CPLComboBoxViewObject);
                    }
                }
                else
                {
                    foreach (var item in ViewItems)
                    {
                        items.Add(item);
                    }
                }
            }
            if (Commands is not null)
            {
                foreach (var command in Commands)
                {
                    items.Add(command);
                }
            }
            // Swapping ItemsSource drops the current selection, so it is restored from
            // SelectedObject just below. When SelectedObject is null, the list stays unselected.
            ItemsSource = items;
            if (SelectedObject is not null)
            {
                SelectedItem = items.OfType<CPLComboBoxViewObject>().FirstOrDefault(item => Equals(item.Value, SelectedObject));
            }
        }

        /// <summary>
        /// True from the press on a command entry until its queued run has finished; presses in
        /// between are ignored.
        /// </summary>
        private bool _IsExecuting = false;
        private void ComboBoxItem_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is ComboBoxItem item)
            {
                var dataContextItem = item.DataContext;
                if (dataContextItem is Tuple<Message, ICommand> cmdItem)
                {
                    if ((e.ChangedButton == MouseButton.Left) && (e.ButtonState == MouseButtonState.Pressed))
                    {
                        // Clears keyboard focus before the command is queued.
                        Keyboard.Focus(null);
                        e.Handled = true;
                        if (!_IsExecuting)
                        {
                            _IsExecuting = true;

                            // InvokeAsync queues the command behind the input handling that is
                            // still in progress, so the press completes first.
                            _ = this.Dispatcher.InvokeAsync(() =>
                            {
                                // CanExecute is checked when the queued delegate runs, not when
                                // the press happens.
                                if (cmdItem.Item2.CanExecute(null))
                                {
                                    cmdItem.Item2.Execute(null);
                                }
                                _IsExecuting = false;
                            });
                        }
                    }
                }
            }
        }

    }
}
