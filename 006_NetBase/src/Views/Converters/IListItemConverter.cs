/*
 * Converts items from a master list to a target list and back.
 */
namespace NetBase.Views.Converters
{
    public interface IListItemConverter
    {
        object Convert(object masterListItem);
        object ConvertBack(object targetListItem);
    }
}
