using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews.ParametricProfiles
{
	/// <summary>
	/// The page of the parametric profile dialog (CreateParametricProfileVM as its data context).
	/// Written for this part: ParametricProfileCmd names it but the first commit holds it nowhere.
	/// </summary>
	public class ParametricProfileView : UserControl
	{
	}
}
