/*
 * Contract that creates libraries from a source type or from a file, and states which library
 * types it covers.
 */
using NetBase.Model.General;
using System.IO;

namespace NetBase.Model.Libs
{
    public interface ILibraryFactory
    {
        Bitmask<LibraryType> LibType { get; }
        Library Create(LibSourceType libSource);
        Library Create(FileInfo file);
    }
}
