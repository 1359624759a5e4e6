using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    /// <summary>
    /// Part that has a label. 
    /// </summary>
    public interface IObjectPart
    {
        /// <summary>
        /// The object label
        /// </summary>
        ILabel ObjectLabel { get; }
    }
}
