/*
 * Asks for a definition's item number and returns it through an out string along with a bool.
 */
using NetBase.Model.Libs;

namespace QuavaNorSharp.Views.Interfaces {

    public interface IItemNumberDlg {

        bool CallItemNumberDlg(LibObjectDefinition definition, out string itemNumber);
    }
}
