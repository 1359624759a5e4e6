/*
 * Loads the XAML layout and keeps a static Expanded flag, initially true and shared by all
 * instances.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthReferenceView.xaml
    /// </summary>
    public partial class AthReferenceView : UserControl
    {
        public static bool Expanded { get; set; } = true;

        public AthReferenceView()
        {
            InitializeComponent();
        }
    }
}
