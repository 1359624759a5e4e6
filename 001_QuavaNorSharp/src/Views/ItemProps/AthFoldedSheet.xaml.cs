using System.Windows.Controls;

namespace QuavaNorSharp.Views.ItemProps
{
    /// <summary>
    /// Interaktionslogik für AthFoldedSheet.xaml
    /// </summary>
    public partial class AthFoldedSheet : UserControl
    {
        /// <summary>
        /// Currently Expanded
        /// </summary>
        public static bool Expanded { get; set; } = true;
        /// <summary>
        /// Open state lives in the static Expanded flag, so it stays the same across every instance
        /// of this sheet.
        /// </summary>
        public AthFoldedSheet()
        {
            InitializeComponent();
        }
    }
}
