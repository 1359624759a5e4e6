using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews.ProfileDefinitionCenter
{
	/// <summary>
	/// The profile definition center's page: the cut classes, OK and Cancel.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class ProfileDefinitionCenterView : UserControl
	{
		public ProfileDefinitionCenterView()
		{
			InitializeComponent();
		}
	}
}
