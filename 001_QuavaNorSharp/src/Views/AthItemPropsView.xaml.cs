/*
 * Fills a panel with property views for the browser's active item and rebuilds them whenever that
 * item changes. A DataContext change moves the PropertyChanged subscription to the new view-model
 * and immediately runs the same handler a change would, so the panel is populated at once; the
 * views come from ItemPropsViewFactory.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// Interaction logic for AthItemPropsView.xaml
    /// </summary>
    public partial class AthItemPropsView : UserControl
    {
        private INotifyPropertyChanged _vm;
        public AthItemPropsView()
        {
            InitializeComponent();
            // The new DataContext must be null or implement INotifyPropertyChanged, or this cast
            // throws.
            DataContextChanged += (sender, args) => SubscribeToVMChanges((INotifyPropertyChanged)args.NewValue);
        }

        private INotifyPropertyChanged ActiveItem { get; set; }

        private void SubscribeToVMChanges(INotifyPropertyChanged vm)
        {
            if (_vm != null)
            {
                _vm.PropertyChanged -= ItemChanged;
                ClearChildren();
                ActiveItem = null;
            }

            _vm = vm;

            if (vm != null)
            {
                vm.PropertyChanged += ItemChanged;
                ItemChanged(vm, new PropertyChangedEventArgs(nameof(ActiveItem)));
            }
        }

        private void ItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ActiveItem))
            {
                var vm = sender as VMs.AthProjectBrowserVM;

                // Only AthProjectBrowserVM senders are handled, and the reference check skips
                // rebuilding when the same item is announced again.
                if (vm == null || ReferenceEquals(ActiveItem, vm.ActiveItem))
                {
                    return;
                }

                ActiveItem = vm.ActiveItem;
                ClearChildren();

                var views = ItemPropsViewFactory.GenerateViewList(vm.ActiveItem);
                // A null view list leaves the panel empty after the clear above.
                if(views != null)
                {
                    foreach (var view in views)
                    {
                        _Panel.Children.Add(view);
                    }
                }
            }
        }

        private void ClearChildren()
        {
            var focusedElement = FocusManager.GetFocusedElement(this) as Control;

            if (focusedElement != null)
            {
                NetBase.Views.WPFHelper.UnfocusElement(focusedElement);
            }

            // Detaching each UserControl child from its data context before the clear keeps
            // removed views from staying bound to the old item.
            foreach (var childView in _Panel.Children)
            {
                var ucChildView = childView as UserControl;
                if (ucChildView != null)
                {
                    ucChildView.DataContext = null;
                }
            }
            _Panel.Children.Clear();
        }
    }
}
