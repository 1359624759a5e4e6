using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthPlanarView.xaml
    /// </summary>
    public partial class AthPlanarView : UserControl
    {
        /// <summary>
        /// Currently Expanded
        /// </summary>
        public static bool Expanded { get; set; } = true;
        /// <summary>
        /// The static Expanded flag is shared, so every instance reopens in the last state that was
        /// set.
        /// </summary>
        public AthPlanarView()
        {
            InitializeComponent();
        }
    }
}
