/*
 * Loads the control's XAML layout, and the second constructor also sets a BarPartInfoVM as its
 * data context.
 */
using System.Windows.Controls;
using QuavaNorSharp.VMs.BarDefEditor;

namespace QuavaNorSharp.Views.BarDefEditor
{
    /// <summary>
    /// Interaktionslogik für BarPartInfo.xaml
    /// </summary>
    public partial class BarPartInfo : UserControl
    {
        public BarPartInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() builds the layout before the context is assigned.
        /// </summary>
        public BarPartInfo(BarPartInfoVM context) : this()
        {
            DataContext = context;
        }
    }
}
