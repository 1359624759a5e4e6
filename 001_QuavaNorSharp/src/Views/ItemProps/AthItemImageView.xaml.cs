/*
 * Loads this view's XAML layout and keeps a static Expanded flag that starts true and is shared by
 * all instances.
 */
using QuavaNorSharp.VMs;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthItemImageView.xaml
    /// </summary>
    public partial class AthItemImageView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthItemImageView()
        {
            InitializeComponent();
        }
    }
}
