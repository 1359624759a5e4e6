/*
 * A transformable occurrence of a component that points back to its assembly definition.
 */
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly.Interfaces
{
    public interface IAssemblyOccurence : IComponentDefinition, ILocalized, ITransformable3d
    {
        IAssemblyDefinition AssemblyDefinition { get; }
    }
}
