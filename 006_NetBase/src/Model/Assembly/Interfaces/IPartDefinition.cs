/*
 * A transformable component definition whose item number can also be set.
 */
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly.Interfaces
{
    public interface IPartDefinition : IComponentDefinition, ILocalized, ITransformable3d
    {
        string ItemNumber { get; set; }
    }
}
