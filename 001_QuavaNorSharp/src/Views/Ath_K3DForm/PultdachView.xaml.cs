/*
 * Code-behind for a WPF user control whose constructor only builds the element tree declared in
 * its XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für PultdachView.xaml
    /// </summary>
    public partial class PultdachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public PultdachView()
        {
            // Loads the markup; named elements exist only after this returns.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
