/*
 * Contract for a backend bound to one library source, with its file and source type. ReadLibrary
 * fills a Library object, and that object's definitions and folders can then be looked up,
 * imported, copied, moved, renamed, deleted and re-described. Changes are written back with Save
 * or SaveAs, and IsReadOnly reports whether the source may be changed.
 */
using QuavaNorSharp.Models.General;
using System.Collections.Generic;
using System.IO;

namespace QuavaNorSharp.Models.Libs {

    public interface ILibraryReader {

        LibSourceType SourceType { get; }

        /// <summary>
        /// return LibraryType flags, describing the types of library that this ILibraryReader can read!
        ///</summary>
        Bitmask<LibraryType> TypeFilter { get; }

        FileInfo File { get; }

        bool IsReadOnly { get; }

        void ReadLibrary(Library lib);

        LibObjectDefinition GetObjectDefinition(System.Guid id);

        Cpl_Net.DataItem GetDefinitionData(LibObjectDefinition definition);

        /// <summary>
        /// Imports one definition from sourceLibrary into targetLibrary and returns the resulting
        /// definition; the overwrite setting arrives as an IntPtr.
        /// </summary>
        LibObjectDefinition Import(Library targetLibrary, Library sourceLibrary, LibObjectDefinition definition, System.IntPtr enableOverwrite);

        /// <summary>
        /// Batch form: the definitions to import come grouped by the library they belong to.
        /// </summary>
        void Import(Library targetLibrary, Dictionary<Library, List<LibObjectDefinition>> sortedItems, System.IntPtr enableOverwrite);

        bool Save();

        bool SaveAs(FileInfo file);

        void PurgeAll(Library library);

        void Purge(Library library);

        bool Delete(LibObjectDefinition definition);

        bool Delete(LibraryFolder folder);

        void Rename(LibObjectDefinition definition, string newName);

        void Rename(LibraryFolder folder, string freeName);

        void Move(LibObjectDefinition what, LibraryFolder target, string newName);

        /// <summary>
        /// newName lets the moved item take a new name at the target in the same call.
        /// </summary>
        void Move(LibraryFolder folder, LibraryFolder target, string newName);

        LibraryFolder CreateFolder(LibraryFolder target, string name);

        LibObjectDefinition Copy(LibObjectDefinition definition, LibraryFolder target, string newName);

        /// <summary>
        /// Unlike the definition overload, a folder copy takes a set of object types as
        /// objectFilter.
        /// </summary>
        LibraryFolder Copy(LibraryFolder folder, LibraryFolder target, string newName, System.Collections.Generic.ISet<LibraryObjectType> objectFilter);

        void UpdateDescription(LibObjectDefinition definition, string newDescription);

        void UpdateDescription(LibraryFolder folder, string newDescription);

        bool ContainsHiddenItems(LibraryFolder folder);
    }
}
