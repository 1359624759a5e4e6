/*
 * Copies the AthPathsVM's ExtentedFoldersVisibility onto the user and profile views when the
 * DataContext changes; the value is read only then, and other DataContext types leave both views
 * as they are.
 */
using QuavaNorSharp.VMs;
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views
{
    /// <summary>
    /// Interaction logic for AthPathsView.xaml
    /// </summary>
    public partial class AthPathsView : UserControl
    {
        public AthPathsView()
        {
            InitializeComponent();
            DataContextChanged += Window_DataContextChanged;
        }

        void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is AthPathsVM athPathsVM)
            {
                _UserView.Visibility = athPathsVM.ExtentedFoldersVisibility;
                _ProfileView.Visibility = athPathsVM.ExtentedFoldersVisibility;
            }
        }
    }
}
