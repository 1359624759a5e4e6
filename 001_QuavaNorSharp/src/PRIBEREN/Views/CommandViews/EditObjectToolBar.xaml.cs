using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews
{
	/// <summary>
	/// The object editors' toolbar: library and preset buttons bound to the view model's
	/// CmdToolBarCmd.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class EditObjectToolBar : UserControl
	{
		public EditObjectToolBar()
		{
			InitializeComponent();
		}
	}
}
