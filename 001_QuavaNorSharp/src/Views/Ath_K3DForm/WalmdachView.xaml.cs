/*
 * WPF user control code-behind; its constructor only builds the element tree declared in the
 * matching XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für WalmdachView.xaml
    /// </summary>
    public partial class WalmdachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public WalmdachView()
        {
            // Loads the markup; named elements exist only after this call.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
