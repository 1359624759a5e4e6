using Cpl_Net;
using QuavaNorSharp.Models.General.Interfaces;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Definition of a part component
    /// </summary>
    public interface IPartDefinition : IComponentDefinition, ITransformable3d
    {
        /// <summary>
        /// Makes the item number writable for parts, where the base definition only exposes it for
        /// reading.
        /// </summary>
        new string ItemNumber { get; set; }

    }
}
