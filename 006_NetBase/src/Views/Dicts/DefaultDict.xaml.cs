/*
 * Code-behind for a resource dictionary whose constructor loads its XAML-defined resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace NetBase.Views.Dicts
{
	public partial class DefaultDict : ResourceDictionary
	{
		public DefaultDict()
		{
			InitializeComponent();
		}
	}
}
