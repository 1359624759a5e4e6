/*
 * Puts a given parameter control and an optional extra view into two content hosts, and opens the
 * XAML context menus as popups anchored to the button that was clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.CPL.Views {
    /// <summary>
    /// Interaction logic for EditView.xaml
    /// </summary>
    public partial class EditView : UserControl {
        public EditView(UserControl paramterControl, UserControl additionalView = null) {
            InitializeComponent();
            ParameterControl.Content = paramterControl;
            AdditionalControls.Content = additionalView;
        }

        private void Button_Click(object sender, RoutedEventArgs e) {
            // The target is set before IsOpen so the menu opens at the clicked button; the next
            // handler does the same for the view-type menu.
            var ctxMenu = EditViewControl.FindResource("ContextMenu");
            if (ctxMenu == null)
                return;
            (ctxMenu as ContextMenu).PlacementTarget = sender as Button;
            (ctxMenu as ContextMenu).IsOpen = true;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e) {
            var ctxMenu = EditViewControl.FindResource("ViewTypeContextMenu");
            if (ctxMenu == null)
                return;
            (ctxMenu as ContextMenu).PlacementTarget = sender as Button;
            (ctxMenu as ContextMenu).IsOpen = true;
        }
    }
}
