using System.Windows.Controls;

namespace QuavaNorSharp.Views.RepresentationParams
{
	/// <summary>
	/// The object editor's drawing representation: the insulation's form, hatch, width factor, dividing lines, isle, layer and label, bound to the platform's view model.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class InsulationRepresentationParamsView : UserControl
	{
		public InsulationRepresentationParamsView()
		{
			InitializeComponent();
		}
	}
}
