using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews.NormProfileView
{
	/// <summary>
	/// The page of the standard-profile dialog (CreateNormBarVM as its data context).
	/// Written for this part: NormProfileCmd names it but the first commit holds it nowhere.
	/// </summary>
	public class CreateNormBarView : UserControl
	{
	}
}
