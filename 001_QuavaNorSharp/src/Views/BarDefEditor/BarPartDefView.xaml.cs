/*
 * Code-behind for a user control that does nothing beyond loading its XAML layout.
 */
using QuavaNorSharp.VMs.BarDefEditor;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.BarDefEditor
{
    /// <summary>
    /// Interaktionslogik für BarPartDefView.xaml
    /// </summary>
    public partial class BarPartDefView : UserControl
    {
        public BarPartDefView()
        {
            InitializeComponent();
        }
    }
}
