using System.Windows.Controls;

namespace QuavaNorSharp.Views.BarBgr
{
    /// <summary>
    /// The bar assembly editor (BarBgrCmd): the assemblies placed on a bar, the chosen one's raster
    /// and the commands that add, load, move and rotate them. Its DataContext is a BarBgrVM.
    /// </summary>
    public partial class BarBgrView : UserControl
    {
        public BarBgrView()
        {
            InitializeComponent();
        }
    }
}
