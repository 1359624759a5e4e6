/*
 * Loads the XAML layout and holds a static Expanded flag, initially true and shared by every
 * instance.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthItemView.xaml
    /// </summary>
    public partial class AthItemView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthItemView()
        {
            InitializeComponent();
        }
    }
}
