namespace PRIBEREN.Model.Enums
{
	/// <summary>
	/// Which block editing is active in the application.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public enum BlockEditMode
	{
		NoneActive,
	}
}
