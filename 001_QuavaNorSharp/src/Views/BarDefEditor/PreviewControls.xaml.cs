/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.BarDefEditor
{
    /// <summary>
    /// Interaktionslogik für PreviewControls.xaml
    /// </summary>
    public partial class PreviewControls : UserControl
    {
        public PreviewControls()
        {
            InitializeComponent();
        }
    }
}
