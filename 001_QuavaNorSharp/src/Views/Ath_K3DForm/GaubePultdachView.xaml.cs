/*
 * WPF user control code-behind with no logic of its own; the constructor only builds the elements
 * declared in its XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für GaubePultdachView.xaml
    /// </summary>
    public partial class GaubePultdachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public GaubePultdachView()
        {
            // Builds the declared elements; named elements are null before this runs.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
