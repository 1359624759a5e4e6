namespace PRIBEREN.Model.Enums
{
	/// <summary>
	/// The unit angles are shown in, as the drawing sets it.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public enum AngleUnit
	{
		DecimalDegrees,
		Radians,
	}
}
