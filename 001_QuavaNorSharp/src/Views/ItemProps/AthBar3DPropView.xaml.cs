using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Panel of a 3D bar in the item properties: its parts.
    /// </summary>
    public partial class AthBar3DPropView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthBar3DPropView()
        {
            InitializeComponent();
        }
    }
}
