using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews
{
	/// <summary>
	/// A dialog page with its footer (OK, Cancel) below it.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class CommandDialogView : UserControl
	{
		public CommandDialogView(UserControl page, UserControl footer)
		{
			InitializeComponent();
			_Page.Content = page;
			_Footer.Content = footer;
		}
	}
}
