/*
 * Calls an item number dialog for a definition; a bool result comes back with the number as an out
 * value.
 */
using NetBase.Model.Libs;

namespace NetBase.Views.Interfaces
{
    public interface IItemNumberDlg
    {
        bool CallItemNumberDlg(LibObjectDefinition definition, out string itemNumber);
    }
}
