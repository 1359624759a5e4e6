namespace PRIBEREN.Model.Enums
{
	/// <summary>
	/// The languages of the user interface.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public enum Language
	{
		German,
		English,
		French,
		Italian,
		Dutch,
	}

	public static class LanguageExtensions
	{
		/// <summary>
		/// The kernel's country code (the telephone code, "49" for Germany) to the language of
		/// the user interface; a code not known, or none ("-1"), gives German, the texts' own
		/// language.
		/// </summary>
		public static Language CountryCodeToLanguage(this string countryCode)
		{
			switch ((countryCode ?? string.Empty).Trim())
			{
				case "1":
				case "44":
				case "61":
					return Language.English;
				case "33":
					return Language.French;
				case "39":
					return Language.Italian;
				case "31":
					return Language.Dutch;
				default:
					return Language.German;
			}
		}
	}
}
