using System.ComponentModel;
using Cpl_Net;

namespace NetBase.VMs
{
	/// <summary>
	/// The host's colour theme (COLORTHEME: 0 dark, 1 light) and the palette colours the views
	/// draw with; Update reads the theme again and marks the colours to be set anew when it
	/// changed.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public sealed partial class ApplicationSettingsVM
	{
		private Themes _Theme = Themes.Dark;

		public Themes Theme
		{
			get { return _Theme; }
			private set
			{
				if (_Theme != value)
				{
					_Theme = value;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Theme)));
				}
			}
		}

		private PaletteColorSettingsVM _PaletteColorSettings;

		/// <summary>
		/// Made when first asked for, so the settings themselves never load the WPF colour type.
		/// </summary>
		public PaletteColorSettingsVM PaletteColorSettings => _PaletteColorSettings ??= new PaletteColorSettingsVM();

		/// <summary>
		/// Reads the host's theme; a theme other than the one the colours were set for (the
		/// first reading included) marks them changed.
		/// </summary>
		public void Update()
		{
			var value = Main.acadGetVar("COLORTHEME");
			int code;
			var theme = value != null && int.TryParse(value.ToString(), out code) && code == 1 ? Themes.Light : Themes.Dark;
			if (theme != Theme || !_ThemeRead)
				PaletteColorSettings.IsThemeChanged = true;
			_ThemeRead = true;
			Theme = theme;
		}

		private bool _ThemeRead;

		/// <summary>
		/// The colours of the palettes' backgrounds and expanders.
		/// </summary>
		public sealed class PaletteColorSettingsVM : BaseVM
		{
			private System.Windows.Media.Color _BackgroundColor;
			private System.Windows.Media.Color _ExpanderBackgroundColor;
			private System.Windows.Media.Color _ExpanderBorderColor;

			public bool IsThemeChanged { get; set; }

			public System.Windows.Media.Color BackgroundColor
			{
				get { return _BackgroundColor; }
				set { _BackgroundColor = value; NotifyPropertyChanged(); }
			}

			public System.Windows.Media.Color ExpanderBackgroundColor
			{
				get { return _ExpanderBackgroundColor; }
				set { _ExpanderBackgroundColor = value; NotifyPropertyChanged(); }
			}

			public System.Windows.Media.Color ExpanderBorderColor
			{
				get { return _ExpanderBorderColor; }
				set { _ExpanderBorderColor = value; NotifyPropertyChanged(); }
			}
		}
	}
}
