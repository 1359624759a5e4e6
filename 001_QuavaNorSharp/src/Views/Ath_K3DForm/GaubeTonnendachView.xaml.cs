/*
 * WPF user control code-behind whose constructor only builds the elements declared in its XAML; it
 * adds no computation of its own.
 */
using System.Windows.Controls;
using System.Windows;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für GaubeTonnendachView.xaml
    /// </summary>
    public partial class GaubeTonnendachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public GaubeTonnendachView()
        {
            // Loads the paired markup; named elements and any handlers wired in XAML are set up
            // only once this has run.
            InitializeComponent();
        }

        private void LabeledItemView_Loaded(object sender, RoutedEventArgs e)
        {
       
        }


        #region Methods
        #endregion
    }
}
