namespace PRIBEREN.ViewModels.Core
{
	/// <summary>
	/// The user interface's texts for the view models: Text.DB[key, default] gives the text the
	/// kernel's message table holds for the key, the German default where it holds none.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class Text
	{
		public static TextTable DB { get; } = new TextTable();

		public sealed class TextTable
		{
			internal TextTable() { }

			public string this[string key, string defaultText] => Cpl_Net.Main.msgGet(key, defaultText);
		}
	}
}
