/*
 * Code-behind for a WPF user control; construction only loads the elements declared in the
 * matching XAML and adds no behaviour.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für GaubeSatteldachView.xaml
    /// </summary>
    public partial class GaubeSatteldachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public GaubeSatteldachView()
        {
            // Loads the markup; anything using named elements must come after this.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
