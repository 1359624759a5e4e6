/*
 * Read access to a sequence of WinFolder items; no member of the interface changes it.
 */
using System.Collections.Generic;
namespace QuavaNorSharp.Models.Libs {
    public interface IWinFolderCollection {
        IEnumerable<WinFolder> Folders { get; }


    }
}
