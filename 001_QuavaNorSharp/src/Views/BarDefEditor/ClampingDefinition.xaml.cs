/*
 * Loads the control's XAML layout, and the second constructor also assigns a ClampingDefinitionVM
 * as its data context.
 */
using QuavaNorSharp.VMs.BarDefEditor;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.BarDefEditor
{
    /// <summary>
    /// Interaktionslogik für ClampingDefinition.xaml
    /// </summary>
    public partial class ClampingDefinition : UserControl
    {
        public ClampingDefinition()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Chaining to this() ensures the layout exists before the context is set.
        /// </summary>
        public ClampingDefinition(ClampingDefinitionVM context) : this()
        {
            this.DataContext = context;
        }
    }
}
