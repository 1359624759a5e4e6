using System.Windows.Controls;

namespace QuavaNorSharp.Views.RepresentationParams
{
	/// <summary>
	/// The object editor's drawing representation: the seal's variant, construction, screen pick, both hatches, layer and label, bound to the platform's view model.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class SealRepresentationParamsView : UserControl
	{
		public SealRepresentationParamsView()
		{
			InitializeComponent();
		}
	}
}
