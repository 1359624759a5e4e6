namespace PRIBEREN.ViewModels.CommandVMs
{
	/// <summary>
	/// The buttons of an object editor's toolbar: the definition read from and written to the
	/// object library, and the presets of the object type.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public enum ToolBarButtonType
	{
		Open,
		Save,
		SaveAs,
		Delete,
		EditPresetFile,
		StoreAsPreset,
		RestoreAsPreset,
	}
}
