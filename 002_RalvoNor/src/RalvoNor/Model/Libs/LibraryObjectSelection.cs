using System.Collections.Generic;
using System.Linq;
using NetBase.Model.Libs;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// Remembers the library object last chosen per object type, to preselect it when the
    /// dialog opens again (written: held nowhere in the tree; ObjUseCmd names it). The library is
    /// kept by its source and file, the object by its path, as each dialog makes new libraries.
    /// </summary>
    internal class LibraryObjectSelection
    {
        private readonly Dictionary<LibraryObjectType, (LibSourceType source, string file, string path)> _Last =
            new Dictionary<LibraryObjectType, (LibSourceType, string, string)>();

        internal void StoreSelection(Libraries libraries, Library library, LibObjectDefinition definition)
        {
            if (library == null || definition == null) return;
            _Last[definition.ObjectType] = (library.SourceType, library.HasFileSource ? library.File.FullName : null, definition.Path);
        }

        internal LibObjectDefinition GetLastSelection(Libraries libraries, LibraryObjectType objectType)
        {
            if (!_Last.TryGetValue(objectType, out var last)) return null;
            Library library;
            switch (last.source)
            {
                case LibSourceType.CurrentDocument: library = libraries.CurrentLibrary; break;
                case LibSourceType.Catalogue: library = libraries.Catalogue; break;
                default:
                    library = libraries.FindLibrary(FolderType.DiskDrive, new System.IO.FileInfo(last.file));
                    break;
            }
            return library == null ? null : FindDefinition(library, last.path);
        }

        /// <summary>The definition at the path in the library (loaded first); null where there is none.</summary>
        internal static LibObjectDefinition FindDefinition(Library library, string path)
        {
            library.Load();
            return library.FindDefinition(path);
        }
    }
}
