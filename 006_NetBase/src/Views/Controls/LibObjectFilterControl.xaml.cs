/*
 * Code-behind for a WPF user control; its constructor only loads the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views.Controls
{
    public partial class LibObjectFilterControl : UserControl
    {
        public LibObjectFilterControl()
        {
            InitializeComponent();
        }
    }
}
