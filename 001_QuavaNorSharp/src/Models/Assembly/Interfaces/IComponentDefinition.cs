using Cpl_Net;
using QuavaNorSharp.Models.General.Interfaces;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Component defition interface.<para/>
    /// It's a generic definition for any component of the scene like assembly, parts
    /// etc.
    /// </summary>
    public interface IComponentDefinition : ILocalized, IReadonlyLabel
    {
        /// <summary>
        /// Label of this component
        /// </summary>
        IReadonlyLabel Label { get;}

        /// <summary>
        /// Name of this component description
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Code of this component
        /// </summary>
        string ItemNumber { get; }
    }
}
