using System.Windows.Controls;

namespace PRIBEREN.Views.ObjectParamsViews
{
	/// <summary>
	/// The object editor's parameters: the insulation's construction, thicknesses, material, item number and turn, bound to the editor's view model.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class InsulationParamsView : UserControl
	{
		public InsulationParamsView()
		{
			InitializeComponent();
		}
	}
}
