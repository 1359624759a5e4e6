using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Panel of an e-sheet item in the item properties: its flat and folded sizes.
    /// </summary>
    public partial class AthESheetView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthESheetView()
        {
            InitializeComponent();
        }
    }
}
