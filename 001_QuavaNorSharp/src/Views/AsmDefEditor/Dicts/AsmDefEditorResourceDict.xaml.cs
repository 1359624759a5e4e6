/*
 * Code-behind for a resource dictionary whose constructor only loads its associated markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.AsmDefEditor.Dicts
{
    public partial class AsmDefEditorResourceDict : ResourceDictionary
    {
        public AsmDefEditorResourceDict()
        {
            InitializeComponent();
        }
    }
}
