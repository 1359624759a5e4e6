using NetBase.Model.General;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Interface to implement by an element that has attributes linked to the <see cref="CutClass"/> property
    /// </summary>
    public interface IReadonlyEvaluable
    {
        /// <summary>
        /// Get / set the visibility in geometry
        /// </summary>
        bool DisplayInSolid { get; }

        /// <summary>
        /// Get the visibility in projection 
        /// </summary>
        bool DisplayInProjection { get; }
        /// <summary>
        /// Get the visibility in list
        /// </summary>
        bool DisplayInList { get; }
    }
    /// <summary>
    /// Makes only the list visibility writable; solid and projection visibility stay read-only at
    /// this level.
    /// </summary>
    public interface IListEvaluable : IReadonlyEvaluable
    {
        /// <summary>
        /// Get / set the visibility in list
        /// </summary>
        new bool DisplayInList { get; set; }
    }
    /// <summary>
    /// Interface to implement by an element that has attributes linked to the <see cref="CutClass"/> property
    /// </summary>
    public interface IEvaluable : IListEvaluable, IReadonlyEvaluable
    {
        /// <summary>
        /// Get / set the visibility in geometry
        /// </summary>
        new bool DisplayInSolid { get; set; }

        /// <summary>
        /// Get / set the visibility in projection 
        /// </summary>
        new bool DisplayInProjection { get; set; }
    }
}
