using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NetBase.Views.Controls.SplitButton
{
	/// <summary>
	/// A button with a drop-down menu (DropDownContextMenu). Mode says which part opens the menu:
	/// Split opens it from the button's right part, Dropdown from the whole button, Button never.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class SplitButton : Button
	{
		/// <summary>
		/// The width, in device-independent pixels, of the right part that opens the menu in Split mode.
		/// </summary>
		private const double DropDownPartWidth = 16;

		public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
			nameof(Mode), typeof(SplitButtonMode), typeof(SplitButton), new PropertyMetadata(SplitButtonMode.Split));

		public static readonly DependencyProperty DropDownContextMenuProperty = DependencyProperty.Register(
			nameof(DropDownContextMenu), typeof(ContextMenu), typeof(SplitButton), new PropertyMetadata(null));

		public SplitButtonMode Mode
		{
			get { return (SplitButtonMode)GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}

		public ContextMenu DropDownContextMenu
		{
			get { return (ContextMenu)GetValue(DropDownContextMenuProperty); }
			set { SetValue(DropDownContextMenuProperty, value); }
		}

		protected override void OnClick()
		{
			bool onDropDownPart = System.Windows.Input.Mouse.GetPosition(this).X >= ActualWidth - DropDownPartWidth;
			if (DropDownContextMenu != null && (Mode == SplitButtonMode.Dropdown || (Mode == SplitButtonMode.Split && onDropDownPart)))
			{
				DropDownContextMenu.DataContext = DataContext;
				DropDownContextMenu.PlacementTarget = this;
				DropDownContextMenu.Placement = PlacementMode.Bottom;
				DropDownContextMenu.IsOpen = true;
				return;
			}
			base.OnClick();
		}
	}
}
