/*
 * Loads this view's XAML layout and keeps a static Expanded flag that starts true and is shared by
 * every instance.
 */
using QuavaNorSharp.VMs;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthBarView.xaml
    /// </summary>
    public partial class AthBarView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthBarView()
        { 
            InitializeComponent();
        }
    }
}
