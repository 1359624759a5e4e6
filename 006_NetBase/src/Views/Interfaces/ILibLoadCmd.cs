/*
 * Imports definitions into a library, and selects a definition by library type and object filter,
 * starting from a preselected entity.
 */
using Cpl_Net;
using NetBase.Model.Libs;

namespace NetBase.Views.Interfaces
{
    public interface ILibLoadCmd
    {
        bool ImportDefinitions(Library targetLibrary);

        Ename SelectDefinition(LibraryType libType, LibraryObjectType typeFilter, Ename preSelection);
    }
}
