namespace PRIBEREN.Model.Geometry
{
	/// <summary>
	/// A profile's cross-section properties, and the profiles a material offers (the types the
	/// standard-profile dialog's platform hook takes and gives).
	/// Written for this part: the first commit names them but holds them nowhere.
	/// </summary>
	public class ProfileProperties
	{
	}

	public class MaterialProfiles
	{
	}
}
