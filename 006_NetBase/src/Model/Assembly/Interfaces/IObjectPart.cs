/*
 * Anything that exposes an ObjectLabel, read only.
 */
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly.Interfaces
{
    public interface IObjectPart
    {
        ILabel ObjectLabel { get; }
    }
}
