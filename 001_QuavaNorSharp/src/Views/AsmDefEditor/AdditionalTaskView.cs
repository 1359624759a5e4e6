using System.Windows.Controls;

namespace QuavaNorSharp.Views.AsmDefEditor
{
    /// <summary>
    /// The optional row the assembly editor's EditView shows above its parameters. It shares the
    /// editor's view model as DataContext and holds no controls of its own.
    /// </summary>
    public class AdditionalTaskView : UserControl
    {
    }
}
