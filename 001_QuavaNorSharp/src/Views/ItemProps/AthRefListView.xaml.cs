/*
 * Loads the XAML layout and holds a static Expanded flag, initially true and shared by every
 * instance.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthRefListView.xaml
    /// </summary>
    public partial class AthRefListView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthRefListView()
        {
            InitializeComponent();
        }
    }
}
