/*
 * Code-behind for a parameter view that only loads its XAML; it sets no data context, so any
 * context is inherited or set from outside.
 */
using QuavaNorSharp.BRAVATEC.Models;
using QuavaNorSharp.BRAVATEC.Views;
using QuavaNorSharp.VMs.EditParams;

namespace QuavaNorSharp.Views.EditParams
{

    /// <summary>
    /// Interaction logic for ExampleParamsView.xaml
    /// </summary>
    public partial class ExampleParamsView : System.Windows.Controls.UserControl
    {
        public ExampleParamsView()
        {
            InitializeComponent();
        }
    }
}
