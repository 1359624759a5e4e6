/*
 * Code-behind that loads the XAML layout, then creates a new DimEdgeVM and makes it the
 * DataContext for the view's bindings.
 */
using System.Windows.Controls;
using Cpl_Net;
using QuavaNorSharp.VMs;

namespace QuavaNorSharp.Views
{
/// <summary>
/// Interaktionslogik für DimEdgeView.xaml
/// </summary>
public partial class DimEdgeView : UserControl
{

    private DimEdgeVM _vm;

    public DimEdgeView()
    {
        InitializeComponent();
        _vm = new DimEdgeVM();
        this.DataContext = _vm;
    }


}
}
