using System.Linq;
using System.Windows.Controls;

namespace NetBase.Views
{
	public partial class SubmitView
	{
		/// <summary>
		/// Gives the keyboard focus to the footer's confirming button: its default button, else
		/// its first button. Called by the command windows once they show.
		/// Written for this part: the commands call it but the first commit holds it nowhere.
		/// </summary>
		public void FocusOkButton()
		{
			var buttons = ((Panel)Content).Children.OfType<Button>().ToList();
			(buttons.FirstOrDefault(b => b.IsDefault) ?? buttons.FirstOrDefault())?.Focus();
		}
	}
}
