/*
 * A WPF Page whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;
using QuavaNorSharp.VMs.ProjectTree;

namespace QuavaNorSharp.Views
{
    public partial class FPlateParmView : Page
    {
        public FPlateParmView() { InitializeComponent(); }
    }
}
