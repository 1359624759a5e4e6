using System.Collections.Generic;
using System.Globalization;

namespace PRIBEREN.Resources
{
	/// <summary>
	/// A source of the user interface's texts by key.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public interface ITextDB
	{
		string GetText(string key);
	}

	/// <summary>
	/// The texts of the user interface: the text databases an application registers and the
	/// culture of the language in use.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class TextDB
	{
		private static readonly List<ITextDB> _ExternalDBs = new List<ITextDB>();

		public static CultureInfo LanguageCulture { get; private set; } = CultureInfo.CurrentUICulture;

		public static void RegisterExternalDB(ITextDB db)
		{
			if (db != null && !_ExternalDBs.Contains(db))
				_ExternalDBs.Add(db);
		}

		public static void SetLanguageCulture(CultureInfo culture)
		{
			LanguageCulture = culture;
		}
	}
}
