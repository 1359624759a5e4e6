using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthDataPropsView.xaml
    /// </summary>
    public partial class AthDataPropsView : UserControl
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="AthDataPropsView"/> is expanded.
        /// </summary>
        /// <value>
        ///   <c>true</c> if expanded; otherwise, <c>false</c>.
        /// </value>
        public static bool Expanded { get; set; } = true;



        /// <summary>
        /// Parameterless so the view can be created from XAML; the expanded flag above is static
        /// and shared by all instances.
        /// </summary>
        public AthDataPropsView()
        {
            InitializeComponent();
        }
    }
}
