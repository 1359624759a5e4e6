/*
 * Code-behind for a WPF user control that has no logic; construction only builds the elements from
 * the matching XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für SatteldachView.xaml
    /// </summary>
    public partial class SatteldachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public SatteldachView()
        {
            // Loads the markup; anything touching named elements must follow this.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
