/*
 * Interface merging the localized and label contracts and adding a user-localization flag.
 */
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.Models.Assembly.Interfaces
{
    public interface ILocalizable : ILocalized, IReadonlyLabel, ILabel
    {
        bool LocalizedByUser { get; }

    }
}
