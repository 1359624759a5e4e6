using QuavaNorSharp.Models.General.Interfaces;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Instance of an assembly occurence
    /// </summary>
    public interface IAssemblyOccurence : IComponentDefinition, ITransformable3d
    {
        /// <summary>
        /// Type definition of this occurence
        /// </summary>
        IAssemblyDefinition AssemblyDefinition { get; }

    }
}
