namespace PRIBEREN.ViewModels.Persistence
{
	/// <summary>
	/// Where the view models keep the properties they persist between sessions: the application
	/// sets the folder at start (its settings' PersistentPropertiesFolder).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public static class PersistentPropertyManager
	{
		public static string DirectoryPath { get; set; }
	}
}
