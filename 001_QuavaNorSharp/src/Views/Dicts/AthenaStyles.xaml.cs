using System.Windows;

namespace QuavaNorSharp.Resources.Styles
{
    /// <summary>
    /// The styles that the object edit commands (ObjectEditCmd, IfcImportCmd) merge into their views.
    /// </summary>
    public partial class AthenaStyles : ResourceDictionary
    {
        public AthenaStyles()
        {
            InitializeComponent();
        }
    }
}
