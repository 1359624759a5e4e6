using System.Collections.Generic;
using System.IO;
using NetBase.Model.General;
using NetBase.Model.Libs;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// Creates the libraries of a type filter: the current drawing's, the catalogue, object library
    /// files and a new, empty one (written: held nowhere in the tree; ObjUseCmd and LibEditCmd name it).
    /// </summary>
    internal class LibraryFactory : ILibraryFactory
    {
        private LibraryFactory(Bitmask<LibraryType> libType)
        {
            LibType = libType;
        }

        public Bitmask<LibraryType> LibType { get; }

        internal static LibraryFactory Create(Bitmask<LibraryType> filter) => new LibraryFactory(filter);

        /// <summary>
        /// The libraries an object of the type is chosen from: the drawing's, the catalogue and
        /// the library files.
        /// </summary>
        internal static Libraries CreateLibraries(LibraryType libType)
        {
            var sources = new HashSet<LibSourceType>
            {
                LibSourceType.CurrentDocument, LibSourceType.Catalogue, LibSourceType.DWG, LibSourceType.OLBX
            };
            return new Libraries(Create(libType), sources);
        }

        public Library Create(LibSourceType libSource)
        {
            switch (libSource)
            {
                case LibSourceType.CurrentDocument:
                    return new Library(new Cpl_Net.Message("CPL_LIB_001", "Aktuelle Zeichnung").ToString(), new CurrentDwgLibReader(LibType));
                case LibSourceType.Catalogue:
                    return new Library(new Cpl_Net.Message("CPL_LIB_002", "Katalog").ToString(), new CatalogueReader(LibType));
                case LibSourceType.OLBX:
                    return Create(NewFile());
                default:
                    return null;
            }
        }

        public Library Create(FileInfo file) => new Library(file.Name, new LibraryReader(LibType, file));

        /// <summary>
        /// A new library's file (the library editor's New): one not yet on disk, so the library is empty until
        /// saved, in the folder the editor opens library files from.
        /// </summary>
        private static FileInfo NewFile()
        {
            string name = new Cpl_Net.Message("ATH_LIB_019", "Neu").ToString();
            var file = new FileInfo(Path.Combine(NetBase.VMs.Libs.LibEditVM.InitialDirectory, name + ".olbx"));
            for (int i = 2; file.Exists; i++)
                file = new FileInfo(Path.Combine(NetBase.VMs.Libs.LibEditVM.InitialDirectory, name + " " + i + ".olbx"));
            return file;
        }
    }
}
