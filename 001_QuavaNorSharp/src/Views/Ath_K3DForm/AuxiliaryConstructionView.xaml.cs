/*
 * WPF code-behind for the auxiliary construction user control; all it does is build the control's
 * elements from its paired XAML when constructed.
 */
using System.Windows.Controls;

namespace QuavaNorSharp.Views.Ath_K3DForm
{
    /// <summary>
    /// Interaktionslogik für AthAuxiliaryConstructionView.xaml
    /// </summary>
    public partial class AuxiliaryConstructionView : UserControl
    {
        #region Properties

        #endregion

        /// <summary> 
        /// Konstruktor 
        /// </summary>
        public AuxiliaryConstructionView()
        {
            // Loads the paired markup; elements named there stay null until this call returns.
            InitializeComponent();
        }

        #region Methods
        #endregion
    }
}
