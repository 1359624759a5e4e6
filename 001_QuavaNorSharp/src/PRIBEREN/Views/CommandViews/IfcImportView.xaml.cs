using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews
{
	/// <summary>
	/// The IFC import's page: IFC file, drawing, template, solid option and preset buttons.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class IfcImportView : UserControl
	{
		public IfcImportView()
		{
			InitializeComponent();
		}
	}
}
