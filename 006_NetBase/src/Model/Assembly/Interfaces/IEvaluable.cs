/*
 * Adds setters to the read-only display flags: list display in IListEvaluable, and solid and
 * projection display here.
 */
namespace NetBase.Model.Assembly.Interfaces
{
    public interface IEvaluable : IListEvaluable, IReadonlyEvaluable
    {
        bool DisplayInSolid { get; set; }
        bool DisplayInProjection { get; set; }
    }

    public interface IListEvaluable : IReadonlyEvaluable
    {
        bool DisplayInList { get; set; }
    }
}
