/*
 * Read-only flags for display in solid, in projection and in list.
 */
namespace NetBase.Model.Assembly.Interfaces
{
    public interface IReadonlyEvaluable
    {
        bool DisplayInSolid { get; }
        bool DisplayInProjection { get; }
        bool DisplayInList { get; }
    }
}
