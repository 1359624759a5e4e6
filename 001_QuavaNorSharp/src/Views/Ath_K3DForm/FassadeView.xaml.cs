/*
 * Code-behind for a WPF user control whose constructor does nothing except build its element tree
 * from the matching XAML.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für FassadeView.xaml
    /// </summary>
    public partial class FassadeView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public FassadeView()
        {
            // Loads the matching markup; any named element is unset until this returns.
            InitializeComponent();
        }

        

        #region Methods
        #endregion
    }
}
