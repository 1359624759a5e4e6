using System.Collections.Generic;
using System.IO;
using NetBase.Model.General;
using NetBase.Model.Libs;

namespace RalvoNor.Model.Libs
{
    /// <summary>
    /// Creates the libraries of a type filter: the current drawing's, the catalogue and object
    /// library files (written: held nowhere in the tree; ObjUseCmd and LibEditCmd name it).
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
                default:
                    return null;
            }
        }

        public Library Create(FileInfo file) => new Library(file.Name, new LibraryReader(LibType, file));
    }
}
