/*
 * Declares a model type that has no state and an empty constructor.
 */
namespace QuavaNorSharp.Models.AsmDefEditor
{
	public class AsmDef
	{
		public AsmDef()
		{

		}
	}
}
