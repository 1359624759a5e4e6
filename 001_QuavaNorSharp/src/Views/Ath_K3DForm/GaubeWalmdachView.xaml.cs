/*
 * Code-behind for a WPF user control; the constructor does nothing besides loading the element
 * tree declared in XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für GaubeWalmdachView.xaml
    /// </summary>
    public partial class GaubeWalmdachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public GaubeWalmdachView()
        {
            // Loads the markup; named elements are unset until this returns.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
