using System.Windows;
using System.Windows.Controls;

namespace PRIBEREN.Views.CommandViews
{
	/// <summary>
	/// The page of an object editor: toolbar on top, the preview beside the object's parameters
	/// and the platform's parameters, OK/Cancel below. The widths of the preview and parameter
	/// columns are kept with the window settings.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public partial class EditObjectView : UserControl
	{
		public EditObjectView(UserControl toolBar, UserControl paramView, UserControl platformParamView, UserControl footer)
		{
			InitializeComponent();
			_ToolBar.Content = toolBar;
			_Params.Content = paramView;
			_PlatformParams.Content = platformParamView;
			_Footer.Content = footer;
		}

		public GridLength GDXColumnWidth
		{
			get => _GdxColumn.Width;
			set => _GdxColumn.Width = value;
		}

		public GridLength PropsColumnWidth
		{
			get => _PropsColumn.Width;
			set => _PropsColumn.Width = value;
		}
	}
}
