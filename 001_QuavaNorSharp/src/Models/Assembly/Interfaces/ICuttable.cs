using NetBase.Model.General;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Interface to implement by an element that has <seealso cref="CutClass"/> property
    /// </summary>
    public interface ICuttable
    {
        /// <summary>
        /// Class of the cutter this is assigned
        /// </summary>
        CutClass CutClass { get; set; }
    }
}
