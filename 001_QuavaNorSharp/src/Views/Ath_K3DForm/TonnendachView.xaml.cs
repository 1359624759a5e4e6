/*
 * Code-behind for a WPF user control with no logic; construction only loads the elements declared
 * in its XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für TonnendachView.xaml
    /// </summary>
    public partial class TonnendachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public TonnendachView()
        {
            // Loads the markup; named elements are unset before this returns.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
