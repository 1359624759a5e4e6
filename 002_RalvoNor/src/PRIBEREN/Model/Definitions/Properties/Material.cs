namespace PRIBEREN.Model.Definitions.Properties
{
	/// <summary>
	/// A material of a definition (as the standard-profile dialog's platform hook takes it).
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public class Material
	{
	}
}
