/*
 * Tracing-consent view. The constructor creates an OptTracingVM as the data context, then sets the
 * consent check box text and the close button caption from the message table.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

using QuavaNorSharp.VMs;
using View = System.Windows.Controls.UserControl;
using Cpl_Net;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// Interaction logic for OptTracingView.xaml
    /// </summary>
    public partial class OptTracingView : View
    {
        // View / VM
        OptTracingVM _vm = null;

        //─────────────────────────────────────────────────────────────────────
        #region ctor
        public OptTracingView()
        {
            InitializeComponent();

            // VM
            _vm = new OptTracingVM();
            // Bindings declared in the XAML resolve against this view-model, which is also held in
            // _vm.
            this.DataContext = _vm;

            // CheckBox
            chkIsTracing.Content = Main.msgGet("ATH_INIT_176", "Ich stimme zu");

            // Button
            btnCancel.Content = Main.msgGet("ATH_DCL_INIT_115", "Schließen");
        }
        #endregion
    }
}
