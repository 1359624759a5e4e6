/*
 * Code-behind for a user control whose constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.Views.AsmDefEditor
{
    public partial class AsmPartParamsView : UserControl
    {

        public AsmPartParamsView()
        {
            InitializeComponent();
        }
    }
}
