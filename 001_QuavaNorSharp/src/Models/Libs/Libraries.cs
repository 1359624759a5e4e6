/*
 * Gathers the library sources a caller may browse, each created from the same factory: the current
 * document's library, the catalogue, and a Windows folder tree for file-based libraries. Which of
 * these exist depends only on the allowed-source set passed in. Members that need the folder tree
 * return an empty list or null when it was not created.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuavaNorSharp.Models.General;

namespace QuavaNorSharp.Models.Libs
{
    public sealed class Libraries : IWinFolderCollection
    {
        public Libraries(ILibraryFactory factory, ISet<LibSourceType> allowedSources)
        {
            this.LibraryType = factory.LibType;

            if (allowedSources.Contains(LibSourceType.CurrentDocument))
            {
                this.CurrentLibrary = factory.Create(LibSourceType.CurrentDocument);
            }
            if (allowedSources.Contains(LibSourceType.Catalogue))
            {
                this.Catalogue = factory.Create(LibSourceType.Catalogue);
            }
            // DWG and OLBX libraries live in files, so either source creates an unnamed root
            // folder with a single My Computer child that the lookups below search.
            if (allowedSources.Contains(LibSourceType.DWG) || allowedSources.Contains(LibSourceType.OLBX))
            {
                this.MainFolder = new WinFolder(FolderType.None, factory);
                this.MainFolder.AddFolder(FolderType.MyComputer, factory);
            }
        }

        public Bitmask<LibraryType> LibraryType { get; }

        private WinFolder MainFolder { get; }

        public Library CurrentLibrary { get; }

        public Library Catalogue { get; }

        /// <summary>
        /// Returns an empty list rather than null when no file-based source is allowed.
        /// </summary>
        public IEnumerable<WinFolder> Folders
        {
            get
            {
                if (this.MainFolder == null)
                {
                    IEnumerable<WinFolder> emptyList = new List<WinFolder>();
                    return emptyList;
                }

                return this.MainFolder.Folders;
            }
        }

        /// <summary>
        /// Returns null when no folder tree exists, the file is missing, or no top-level folder of
        /// the requested type under My Computer yields a library; the first match wins.
        /// </summary>
        public Library FindLibrary(FolderType rootFolderType, FileInfo file)
        {
            if (this.MainFolder == null)
            {
                return null;
            }

            if (!file.Exists)
            {
                return null;
            }

            WinFolder mainFolder = this.MainFolder.Folders.FirstOrDefault((WinFolder f) => f.Type == FolderType.MyComputer);
            if (mainFolder == null)
            {
                return null;
            }

            // Loads the My Computer folder so its child folders are present before the search.
            mainFolder.Load();

            foreach (WinFolder folder in mainFolder.Folders)
            {
                if (folder.Type == rootFolderType)
                {
                    Library result = folder.FindLibrary(file);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        public WinFolder GetRootFolder(Library lib)
        {
            if (this.MainFolder == null)
            {
                return null;
            }

            WinFolder mainFolder = this.MainFolder.Folders.FirstOrDefault((WinFolder f) => f.Type == FolderType.MyComputer);
            if (mainFolder == null)
            {
                return null;
            }

            // Unlike FindLibrary, this does not load the folder, so before it has been loaded the
            // result is null.
            if (!mainFolder.IsInitialized)
            {
                return null;
            }

            foreach (WinFolder folder in mainFolder.Folders)
            {
                // Checks every child regardless of its type; the inclusive flag is passed through
                // to the folder's own search.
                if (folder.ContainsLibrary(lib, inclusive: true))
                {
                    return folder;
                }
            }

            return null;
        }
    }
}
