using System;
using System.Windows;
using System.Windows.Controls;

namespace QuavaNorSharp.CPL.Views.Behaviors
{
	/// <summary>
	/// Focus asked for by a view model: a text box whose IsFocused becomes true takes the focus
	/// with the caret at _Position (the position the view model set before asking).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class FocusExtension
	{
		/// <summary>The caret position for the next text box that takes the focus.</summary>
		public static int _Position;

		public static readonly DependencyProperty IsFocusedProperty = DependencyProperty.RegisterAttached(
			"IsFocused", typeof(bool), typeof(FocusExtension), new UIPropertyMetadata(false, OnIsFocusedChanged));

		public static bool GetIsFocused(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsFocusedProperty);
		}

		public static void SetIsFocused(DependencyObject obj, bool value)
		{
			obj.SetValue(IsFocusedProperty, value);
		}

		private static void OnIsFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(bool)e.NewValue || !(d is UIElement element))
				return;
			element.Focus();
			if (element is TextBox textBox)
				textBox.CaretIndex = Math.Max(0, Math.Min(_Position, textBox.Text.Length));
		}
	}
}
