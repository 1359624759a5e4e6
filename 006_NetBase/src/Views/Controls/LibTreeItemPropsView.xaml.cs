/*
 * Code-behind for a WPF user control that only loads its XAML-defined content when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views.Controls
{
    public partial class LibTreeItemPropsView : UserControl
    {
        public LibTreeItemPropsView()
        {
            InitializeComponent();
        }
    }
}
