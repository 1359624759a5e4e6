/*
 * Loads this view's XAML layout and keeps a static Expanded flag, which starts true and is common
 * to every instance.
 */
using QuavaNorSharp.VMs;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthPositionableView.xaml
    /// </summary>
    public partial class AthPositionableView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthPositionableView()
        {
            InitializeComponent();
        }
    }
}
