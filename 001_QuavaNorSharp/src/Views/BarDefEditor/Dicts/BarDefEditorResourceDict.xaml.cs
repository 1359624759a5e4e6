/*
 * Code-behind that loads this resource dictionary's XAML content on construction.
 */
using System.Windows;

namespace QuavaNorSharp.Views.BarDefEditor.Dicts
{
    public partial class BarDefEditorResourceDict : ResourceDictionary
    {
        public BarDefEditorResourceDict()
        {
            InitializeComponent();
        }
    }
}
