using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthInvalidItemsView.xaml
    /// </summary>
    public partial class AthInvalidItemsView : UserControl
    {
        /// <summary>
        /// Currently Expanded
        /// </summary>
        public static bool Expanded { get; set; } = true;
        /// <summary>
        /// The static Expanded flag keeps this panel's open state across instances; it starts
        /// expanded.
        /// </summary>
        public AthInvalidItemsView()
        {
            InitializeComponent();
        }
    }
}
