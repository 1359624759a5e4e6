/*
 * Code-behind for a control derived from SplitButton.SplitButton; its constructor only loads the
 * content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views.Controls
{
    public partial class LibDefinitionsSorterControl : SplitButton.SplitButton
    {
        public LibDefinitionsSorterControl()
        {
            InitializeComponent();
        }
    }
}
