using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthERPlusPropsView.xaml
    /// </summary>
    public partial class AthERPlusPropsView : UserControl
    {
        /// <summary>
        /// Currently Expanded
        /// </summary>
        public static bool Expanded { get; set; } = true;
        /// <summary>
        /// The static Expanded flag is shared by all instances, so the panel's open state carries
        /// over to the next one created.
        /// </summary>
        public AthERPlusPropsView()
        {
            InitializeComponent();
        }
    }
}
