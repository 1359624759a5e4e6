/*
 * The read-only label, name and item number shared by every component definition.
 */
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly.Interfaces
{
    public interface IComponentDefinition : ILocalized, IReadonlyLabel
    {
        IReadonlyLabel Label { get; }
        string Name { get; }
        string ItemNumber { get; }
    }
}
