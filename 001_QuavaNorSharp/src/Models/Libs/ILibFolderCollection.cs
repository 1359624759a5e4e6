/*
 * Contract for a container of library folders. It adds folders by display name or by id plus
 * metadata, checks names against folders and definitions, finds a free folder name, and gathers
 * definitions.
 */
using QuavaNorSharp.Models.General;
using System;
using System.Collections.Generic;
namespace QuavaNorSharp.Models.Libs {
    public interface ILibFolderCollection {

        IEnumerable<LibraryFolder> Folders { get; }

        LibraryFolder AddFolder(string displayName);

        LibraryFolder AddFolder(Guid id, LibMetaData data);

        bool ContainsDefinition(string newName);

        bool ContainsFolder(string newName);

        string FindFreeFolderName(string name);

        IEnumerable<LibObjectDefinition> CollectDefinitions();
    }
}
