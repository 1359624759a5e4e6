using System.Windows;
using System.Windows.Controls;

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

    }
}
