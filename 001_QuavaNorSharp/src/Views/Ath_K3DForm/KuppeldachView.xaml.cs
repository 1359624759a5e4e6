/*
 * WPF user control code-behind with no logic; constructing it only builds the elements declared in
 * the matching XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für KuppeldachView.xaml
    /// </summary>
    public partial class KuppeldachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public KuppeldachView()
        {
            // Loads the matching markup; named elements are null before this call.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
