/*
 * WPF user control code-behind whose constructor does nothing except build the element tree
 * declared in its paired XAML file.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für ShedOderSaegedachView.xaml
    /// </summary>
    public partial class ShedOderSaegedachView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public ShedOderSaegedachView()
        {
            // Loads the paired markup; named elements stay null until this call returns.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
