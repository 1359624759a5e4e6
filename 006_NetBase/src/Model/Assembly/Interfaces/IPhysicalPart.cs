/*
 * A component operation that also carries a settable material string.
 */
namespace NetBase.Model.Assembly.Interfaces
{
    public interface IPhysicalPart : IComponentOperation, ICuttable
    {
        string Material { get; set; }
    }
}
