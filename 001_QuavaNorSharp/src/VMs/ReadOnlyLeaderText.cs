using System.Windows.Media;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
	/// <summary>
	/// A leader text line shown but not typed into: a field, whose text the drawing evaluates.
	/// Written for this part: the first commit names it (the leader view's read-only template)
	/// but holds it nowhere.
	/// </summary>
	public class ReadOnlyLeaderText : BaseVM, ILeaderText
	{
		public ReadOnlyLeaderText(string name, Brush fontColor, Brush backgroundColor, FontFamily style, LeaderObjectVM mainVM)
		{
			Name = name;
			FontColor = fontColor;
			BackgroundColor = backgroundColor;
			FontStyle = style;
			MainVM = mainVM;
		}

		public string Name { get; set; }

		public Brush FontColor { get; set; }

		public Brush BackgroundColor { get; set; }

		public FontFamily FontStyle { get; set; }

		public LeaderObjectVM MainVM { get; }
	}
}
