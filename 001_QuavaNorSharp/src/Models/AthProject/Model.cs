using QuavaNorSharp.Models.AthProject.Implementations;
using QuavaNorSharp.Models.AthProject.Interfaces;

namespace QuavaNorSharp.Models.AthProject
{
	/// <summary>The project model's shared services: one requester answers every tree query.</summary>
	public static class Model
	{
		private static readonly IRequester _Requester = new RequesterImpl();

		public static IRequester Requester => _Requester;
	}
}
