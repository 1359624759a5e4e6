namespace NetBase.Model.General.Interfaces
{
	/// <summary>
	/// Marks model objects whose texts are shown in the application's current language
	/// (ApplicationSettingsVM.CountryCode).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public interface ILocalized
	{
	}
}
