/*
 * Code-behind for a WPF user control whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views.Controls
{
    public partial class LibObjSavePropsView : UserControl
    {
        public LibObjSavePropsView()
        {
            InitializeComponent();
        }
    }
}
