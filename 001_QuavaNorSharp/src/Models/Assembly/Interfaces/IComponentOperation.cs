using NetBase.Model.General;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Enumeration of all possible operations on a component
    /// </summary>
    public enum ComponentOperation
    {
        /// <summary>
        /// Unknown means not yet determined, while None means no Boolean operation is applied.
        /// </summary>
        Unknown,
        None,
        Union,
        Difference,
        Intersection
    };

    /// <summary>
    /// Interface to implement by an element that has <seealso cref="ComponentOperation"/> property
    /// </summary>
    public interface IComponentOperation : ICuttable
    {
        /// <summary>
        /// Code of Boolean operation for this component
        /// </summary>
        ComponentOperation Operation { get; set; }
    }
}
