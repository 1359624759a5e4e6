using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace NetBase.VMs
{
	/// <summary>
	/// Application-wide settings the views read: the country code that picks a label's
	/// localization (ISO 3166-1 alpha-2), the product name for message captions and the window
	/// icon. Views listen to CountryCode changes to relabel themselves.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public sealed partial class ApplicationSettingsVM : INotifyPropertyChanged
	{
		private string _CountryCode;

		private ApplicationSettingsVM()
		{
			_CountryCode = CurrentCountryCode();
		}

		public static ApplicationSettingsVM Instance { get; } = new ApplicationSettingsVM();

		public static string ProductName { get; set; } = "ATHENA";

		public static Icon Icon { get; set; } = Properties.Resources.ATHENA;

		public event PropertyChangedEventHandler PropertyChanged;

		public string CountryCode
		{
			get { return _CountryCode; }
			set
			{
				if (_CountryCode != value)
				{
					_CountryCode = value;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CountryCode)));
				}
			}
		}

		/// <summary>
		/// The region of the user interface culture, "DE" where the culture names none.
		/// </summary>
		private static string CurrentCountryCode()
		{
			var name = CultureInfo.CurrentUICulture.Name;
			var dash = name.LastIndexOf('-');
			return dash >= 0 && dash + 1 < name.Length ? name.Substring(dash + 1).ToUpperInvariant() : "DE";
		}
	}
}
