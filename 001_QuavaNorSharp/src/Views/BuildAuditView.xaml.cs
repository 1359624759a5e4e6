/*
 * Code-behind for a list view whose only logic lets a click on an already selected ListBox item
 * clear that selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QuavaNorSharp.Views
{
    /// Interaction logic for BuildAuditView.xaml
    public partial class BuildAuditView : UserControl
    {
        public BuildAuditView()
        {
            InitializeComponent();
        }

        private void ListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as DependencyObject;
            // Walks up the visual tree from the clicked element to its ListBoxItem; a click
            // outside any item ends at null.
            while (parent!=null && !(parent is ListBoxItem))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            ListBoxItem item = parent as ListBoxItem;
            if (item == null)
            {
                return; //not clicking an item
            }
            if (item.IsSelected)
            {
                item.IsSelected = false;
                // Marking the event handled stops the ListBox from selecting the item again.
                e.Handled = true;
            }
        }
    }
}
