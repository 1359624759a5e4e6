using System.Drawing;
using System.Windows.Media;
using NetBase.Views;

namespace NetBase.Extensions
{
	/// <summary>
	/// Written for this part: the first commit calls icon.ToImageSource() but holds it nowhere.
	/// </summary>
	public static class IconExtensions
	{
		public static ImageSource ToImageSource(this Icon icon)
		{
			return WPFHelper.ToImageSource(icon);
		}
	}
}
