/*
 * Contract for the storage behind one library. It reads the library, looks up definitions and
 * their data, imports from other libraries, saves and purges, and edits the folder tree by
 * deleting, renaming, moving, copying and creating items. Definitions and folders each have their
 * own overloads for these edits. SourceType, TypeFilter, File and IsReadOnly describe the source
 * being read.
 */
using Cpl_Net;
using NetBase.Model.General;
using System;
using System.Collections.Generic;
using System.IO;

namespace NetBase.Model.Libs
{
    public interface ILibraryReader
    {
        LibSourceType SourceType { get; }
        Bitmask<LibraryType> TypeFilter { get; }
        FileInfo File { get; }
        bool IsReadOnly { get; }

        void ReadLibrary(Library lib);
        LibObjectDefinition GetObjectDefinition(Guid id);
        /// <summary>
        /// Imports one definition from sourceLibrary into targetLibrary and returns the resulting
        /// definition; the bulk overload takes definitions grouped by their source library.
        /// </summary>
        LibObjectDefinition Import(Library targetLibrary, Library sourceLibrary, LibObjectDefinition definition, IntPtr enableOverwrite);
        void Import(Library targetLibrary, Dictionary<Library, List<LibObjectDefinition>> sortedItems, IntPtr enableOverwrite);
        DataItem GetDefinitionData(LibObjectDefinition definition);
        bool Save();
        bool SaveAs(FileInfo file);
        void PurgeAll(Library library);
        void Purge(Library library);
        /// <summary>
        /// Delete, Save and SaveAs report success as a bool, while Rename, Move and Purge return
        /// nothing.
        /// </summary>
        bool Delete(LibObjectDefinition definition);
        bool Delete(LibraryFolder folder);
        void Rename(LibObjectDefinition definition, string newName);
        void Rename(LibraryFolder folder, string freeName);
        void Move(LibObjectDefinition what, LibraryFolder target, string newName);
        void Move(LibraryFolder folder, LibraryFolder target, string newName);
        LibraryFolder CreateFolder(LibraryFolder target, string name);
        LibObjectDefinition Copy(LibObjectDefinition definition, LibraryFolder target, string newName);

        /// <summary>
        /// Copy the folder and all its contents to the given target.
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="target"></param>
        /// <param name="newName"></param>
        /// <param name="objectFilter">This defines the objects which should be copied. If it's null, every instance will be copied.</param>
        /// <returns></returns>
        LibraryFolder Copy(LibraryFolder folder, LibraryFolder target, string newName, ISet<LibraryObjectType> objectFilter);
        void UpdateDescription(LibObjectDefinition definition, string newDescription);
        void UpdateDescription(LibraryFolder folder, string newDescription);
        bool ContainsHiddenItems(LibraryFolder folder);
    }
}
