using PRIBEREN.Model.Application;

namespace PRIBEREN.Model
{
	/// <summary>
	/// The application a command runs in, as the commands see it: its settings and the element
	/// it currently works on.
	/// Written for this part: the first commit names it but holds it nowhere.
	/// </summary>
	public interface IApplication
	{
		ApplicationSettings Settings { get; }

		IElementRef CurrentObject { get; }
	}
}
