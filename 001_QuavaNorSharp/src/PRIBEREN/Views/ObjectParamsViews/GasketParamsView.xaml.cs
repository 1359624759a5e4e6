using System.Windows.Controls;

namespace PRIBEREN.Views.ObjectParamsViews
{
	/// <summary>
	/// The object editor's parameters: the gasket's width, height, material and item number, bound to the editor's view model.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class GasketParamsView : UserControl
	{
		public GasketParamsView()
		{
			InitializeComponent();
		}
	}
}
