using QuavaNorSharp.Models.General;
using System.IO;

namespace QuavaNorSharp.Models.Libs {

    /// <summary>
    /// Builds Library objects for the library types flagged in LibType.
    /// </summary>
    public interface ILibraryFactory {

        /// <summary>
        /// LibType is a bitmask, so one factory can cover several LibraryType flags.
        /// </summary>
        Bitmask<LibraryType> LibType { get; }

        Library Create(LibSourceType libSource);


        /// <summary>
        /// creates the library object, but does not read in the libraries data.
        /// call ILibraryReader.ReadLibrary() in a seperate step for this.
        /// </summary>
        Library Create(FileInfo file);
    }
}
