using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using NetBase.Views.Dicts;

namespace NetBase.Views
{
	/// <summary>
	/// The window every CommandView is shown in: takes the view as content, the owner's native
	/// handle and the style "BaseWindow" of the dictionary; closes with a return code.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class BaseWindow : Window
	{
		private Rect _CachedPosition = Rect.Empty;

		public BaseWindow(UserControl view, IntPtr parent, BaseWindowDict dict)
		{
			Resources.MergedDictionaries.Add(dict);
			if (dict["BaseWindow"] is Style style)
				Style = style;
			Content = view;
			// The title follows the view-model's, which ShowModalWindow may set on the view only after this.
			SetBinding(TitleProperty, new System.Windows.Data.Binding("DataContext.WindowTitle") { Source = view, TargetNullValue = string.Empty });
			ShowInTaskbar = false;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
			var helper = new WindowInteropHelper(this) { Owner = parent };
			WindowHandle = helper.EnsureHandle();
		}

		public IntPtr WindowHandle { get; }

		/// <summary>
		/// The code the window closed with; 0 when it was closed without one.
		/// </summary>
		public int ReturnCode { get; private set; }

		public bool IsHeightResizeable { get; set; } = true;

		public bool IsWidthResizeable { get; set; } = true;

		public SizeToContent BaseWindowSizeToContent
		{
			get { return SizeToContent; }
			set { SizeToContent = value; }
		}

		public void SetReturnCodeAndClose(int returnCode)
		{
			ReturnCode = returnCode;
			Close();
		}

		/// <summary>
		/// Keeps the current position and size, so the window can be put back there once loaded.
		/// </summary>
		public void CachePositionData()
		{
			_CachedPosition = new Rect(Left, Top, Width, Height);
		}

		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			if (!_CachedPosition.IsEmpty)
			{
				Left = _CachedPosition.Left;
				Top = _CachedPosition.Top;
				Width = _CachedPosition.Width;
				Height = _CachedPosition.Height;
			}
			// A direction that may not be resized keeps the size the window opened with.
			if (!IsHeightResizeable)
				MinHeight = MaxHeight = ActualHeight > 0 ? ActualHeight : Height;
			if (!IsWidthResizeable)
				MinWidth = MaxWidth = ActualWidth > 0 ? ActualWidth : Width;
		}

		/// <summary>
		/// True when the rectangle (in screen coordinates) lies at least partly on a screen.
		/// </summary>
		public static bool IsVisibleArea(double left, double top, double width, double height)
		{
			var area = new System.Drawing.Rectangle((int)left, (int)top, (int)width, (int)height);
			foreach (var screen in System.Windows.Forms.Screen.AllScreens)
			{
				if (screen.WorkingArea.IntersectsWith(area))
					return true;
			}
			return false;
		}
	}
}
