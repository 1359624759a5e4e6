namespace PRIBEREN.Model.Definitions
{
	/// <summary>
	/// A bar part definition, as the application holds its current one.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public interface IBarPartDefinition
	{
	}
}
