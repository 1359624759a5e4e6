/*
 * A localized, labelled object that also exposes a LocalizedByUser flag.
 */
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.Assembly.Interfaces
{
    public interface ILocalizable : ILocalized, ILabel
    {
        bool LocalizedByUser { get; }
    }
}
