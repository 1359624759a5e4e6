using System.Collections.Generic;

namespace NetBase.Model.Libs
{
    /// <summary>
    /// collects the folder of a specific disk
    /// </summary>
    public interface IWinFolderCollection
    {
        /// <summary>
        /// Folders of the disk.
        /// </summary>
        IEnumerable<WinFolder> Folders { get; }
    }
}
