using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews
{
	/// <summary>
	/// The norm-block library's page: the blocks, and a new block from drawing geometry.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class NormBlkLibView : UserControl
	{
		public NormBlkLibView()
		{
			InitializeComponent();
		}
	}
}
