/*
 * Groups the libraries a factory builds for a set of allowed sources: a current-document library,
 * a catalogue, and a folder tree under a hidden main folder for file sources. FindLibrary and
 * GetRootFolder both walk the MyComputer folder below that main folder, so both return null when
 * no file source was allowed.
 */
using NetBase.Model.General;
using NetBase.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetBase.Model.Libs
{
    public sealed class Libraries : IWinFolderCollection
    {
        public Libraries(ILibraryFactory factory, ISet<LibSourceType> allowedSources)
        {
            LibraryType = factory.LibType;

            if (allowedSources.Contains(LibSourceType.CurrentDocument))
                CurrentLibrary = factory.Create(LibSourceType.CurrentDocument);

            if (allowedSources.Contains(LibSourceType.Catalogue))
                Catalogue = factory.Create(LibSourceType.Catalogue);

            // The folder tree is built only for DWG or OLBX sources; otherwise MainFolder stays
            // null and Folders yields an empty list.
            if (allowedSources.Contains(LibSourceType.DWG) || allowedSources.Contains(LibSourceType.OLBX))
            {
                MainFolder = new WinFolder(FolderType.None, factory);
                MainFolder.AddFolder(FolderType.MyComputer, factory);
            }
        }

        public Bitmask<LibraryType> LibraryType { get; }

        private WinFolder MainFolder { get; }

        public Library CurrentLibrary { get; }

        public Library Catalogue { get; }

        public IEnumerable<WinFolder> Folders =>
            MainFolder == null ? new List<WinFolder>() : MainFolder.Folders;

        public Library FindLibrary(FolderType rootFolderType, System.IO.FileInfo file)
        {
            if (MainFolder == null)
                return null;

            // A missing file returns null before the folder tree is loaded.
            if (!file.Exists)
                return null;

            var myComputer = MainFolder.Folders.FirstOrDefault(f => f.Type == FolderType.MyComputer);

            if (myComputer == null)
                return null;

            // Loads MyComputer before its child root folders are searched, so that later
            // GetRootFolder calls can see them.
            myComputer.Load();

            foreach (var folder in myComputer.Folders)
            {
                if (folder.Type != rootFolderType)
                    continue;

                var lib = folder.FindLibrary(file);
                if (lib != null)
                    return lib;
            }

            return null;
        }

        public WinFolder GetRootFolder(Library lib)
        {
            if (MainFolder == null)
                return null;

            var myComputer = MainFolder.Folders.FirstOrDefault(f => f.Type == FolderType.MyComputer);
            if (myComputer == null)
                return null;

            // Does not load the folder itself, so it returns null until MyComputer has been
            // loaded, for example by FindLibrary.
            if (!myComputer.IsInitialized)
                return null;

            foreach (WinFolder rootFolder in myComputer.Folders)
            {
                if (rootFolder.ContainsLibrary(lib, true))
                    return rootFolder;
            }

            return null;
        }
    }
}
