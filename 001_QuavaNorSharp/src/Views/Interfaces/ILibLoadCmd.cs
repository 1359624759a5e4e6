/*
 * Imports definitions into a target library, or selects one definition by library type, object
 * type and a preselection.
 */
using NetBase.Model.Libs;
using Cpl_Net;

namespace QuavaNorSharp.Views.Interfaces {

    public interface ILibLoadCmd {

        bool ImportDefinitions(Library targetLibrary);
        Ename SelectDefinition(LibraryType libType, LibraryObjectType typeFilter, Ename preSelection);
    }
}
