namespace PRIBEREN.Model
{
	/// <summary>
	/// A reference to the element an application works on, and the object it stands for.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public interface IElementRef
	{
		object Source { get; }
	}
}
