/*
 * Code-behind for a user control that loads its markup and absorbs multi-click presses.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuavaNorSharp.Views.AsmDefEditor
{
    public partial class AsmDefParamsView : UserControl
    {
        public AsmDefParamsView()
        {
            InitializeComponent();
        }

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handling the tunnelling event blocks double clicks from inner controls; single
            // clicks pass.
            if (e.ClickCount > 1)
                e.Handled = true;
        }
    }
}
