using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuavaNorSharp.Models.BimExport;

namespace QuavaNorSharp.Views.BIMExport
{
    public class BimExportTypeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Returns null for a null item or an unmatched type, which leaves WPF to show the item
        /// without a template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
                return null;

            if (item is VMs.BIMExport.IFCExportVM)
            {
                return IFCDataTemplate;
            }
            else if(item is VMs.BIMExport.RevitFamilyExportVM)
            {
                return RevitFamilyDataTemplate;
            }

            return null;
        }

        public DataTemplate IFCDataTemplate { get; set; }
        /// <summary>
        /// DWG and Revit app templates can be set from XAML but are never returned by
        /// SelectTemplate.
        /// </summary>
        public DataTemplate DWGDataTemplate { get; set; }
        public DataTemplate RevitFamilyDataTemplate { get; set; }
        public DataTemplate RevitAppDataTemplate { get; set; }
    }

    /// <summary>
    /// Interaction logic for BimExportView.xaml
    /// </summary>
    public partial class BimExportView : UserControl
    {
        public BimExportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The items picked in a list reach the view-model's selection of that category (the list's Tag); picking in
        /// one list unpicks the others, whose selections the view-model empties.
        /// </summary>
        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var list = (ListBox)sender;
            if (!(list.Tag is IList<BimItem> picked))
                return;
            foreach (BimItem item in e.RemovedItems) picked.Remove(item);
            foreach (BimItem item in e.AddedItems) picked.Add(item);
            if (e.AddedItems.Count > 0)
                foreach (var other in ((Panel)list.Parent).Children.OfType<ListBox>().Where(l => l != list)) other.UnselectAll();
        }

    }
}
