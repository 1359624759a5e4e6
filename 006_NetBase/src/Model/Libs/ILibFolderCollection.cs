/*
 * Contract for a container of library folders: listing and adding folders, checking the names of
 * folders and definitions, finding a free folder name and collecting all definitions.
 */
namespace NetBase.Model.Libs
{
    public interface ILibFolderCollection
    {
        System.Collections.Generic.IEnumerable<LibraryFolder> Folders { get; }
        LibraryFolder AddFolder(string displayName);
        LibraryFolder AddFolder(System.Guid id, LibMetaData data);
        bool ContainsDefinition(string newName);
        bool ContainsFolder(string newName);
        string FindFreeFolderName(string name);
        System.Collections.Generic.IEnumerable<LibObjectDefinition> CollectDefinitions();
    }
}
