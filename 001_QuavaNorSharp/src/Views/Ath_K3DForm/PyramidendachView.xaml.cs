/*
 * WPF user control code-behind; the constructor only loads the elements declared in the paired
 * XAML and adds no behaviour.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für PyramidendachView.xaml
    /// </summary>
    public partial class PyramidendachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public PyramidendachView()
        {
            // Builds the declared elements; named ones are null until this returns.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
