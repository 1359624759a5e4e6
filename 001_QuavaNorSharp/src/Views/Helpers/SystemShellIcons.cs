using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cpl_Net;

namespace QuavaNorSharp.Views.Helpers
{
    /// <summary>
    ///     Provides Access to System Icons inside the shell32.dll, having a multitude of symbols for all sorts of circumstances
    /// </summary>
    /// <seealso cref="&gt;https://social.msdn.microsoft.com/Forums/de-DE/4e7cbda8-9769-41e5-bb50-f781d3579ca2/where-to-find-rebuilt-man-icons?forum=wpf" />
    public static class SystemShellIcons
    {
        #region Constants

        /// <summary>
        ///     Symbol of normal Folder, displaced in the explorer or
        ///     elsewhere
        /// </summary>
        private const int FolderIndex = 3;

        /// <summary>
        ///     Symbol of a Folder showing my pc, usually used on the left hand
        ///     side of the explorer
        /// </summary>
        private const int MyPCIndex = 15;

        /// <summary>
        ///     Symbol of a folder having an image inside, usually used as shortcut to the
        ///     desktop
        /// </summary>
        private const int DesktopIndex = 34;

        /// <summary>
        ///     Symbol of a folder having documents inside
        /// </summary>
        private const int DocumentsIndex = 1;

        /// <summary>
        ///     Symbol of a disk drive
        /// </summary>
        private const int DiskDriveIndex = 7;

        /// <summary>
        ///     Symbol of a folder with a downarrow, usually used as shortcut to the
        ///     downloads folder
        /// </summary>
        private const int DownloadsIndex = 122;

        /// <summary>
        ///     Name the System dll is using... this a static atm
        /// </summary>
        private const string ShellDll = "shell32.dll";

        #endregion

        #region Static Fields

        /// <summary>
        /// Each icon is loaded once on first access and then kept for the whole process; the
        /// caching is not synchronized between threads.
        /// </summary>
        private static Icon _FolderDesktop;
        private static Icon _FolderDiskDrive;
        private static Icon _FolderDocuments;
        private static Icon _FolderDownloads;

        /// <summary>
        ///     Backing store for the static Icon to get a normal folder From the Icon Running
        ///     OS. for Performanc issues a static Field is used to store the value.
        /// </summary>
        private static Icon _FolderIcon;

        private static Icon _FolderMyComputer;

        #endregion

        #region Public Methods

        /// <summary>
        ///     Destroys an graphical resource
        /// </summary>
        /// <param name="handle">Pointer to a graphical Resource Handle</param>
        /// <returns>true on success</returns>
        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        ///     Extracting icons from a given file for the specific index using WinAPI
        /// </summary>
        /// <param name="sFile">Name of the target file</param>
        /// <param name="iIndex">index of the icon, can be greater than one</param>
        /// <param name="piLargeVersion">pointer to large icon</param>
        /// <param name="piSmallVersion">pointer to small icon</param>
        /// <param name="amountIcons">amount of Icons on both pointers</param>
        /// <returns></returns>
        [DllImport("Shell32.dll", EntryPoint = "ExtractIconExW", CharSet = CharSet.Unicode, ExactSpelling = true,
            CallingConvention = CallingConvention.StdCall)]
        private static extern int ExtractIconEx(
            string sFile,
            int iIndex,
            out IntPtr piLargeVersion,
            out IntPtr piSmallVersion,
            int amountIcons);

        #endregion

        #region Properties

        /// <summary>
        ///     Gets an Larger Icon for a normal Folder ;-)
        /// </summary>
        public static Icon FolderLarge => _FolderIcon ?? (_FolderIcon = Extract(ShellDll, FolderIndex, true));

        /// <summary>
        /// A failed extraction caches null, so the next access tries again.
        /// </summary>
        public static Icon FolderMyComputer => _FolderMyComputer ?? (_FolderMyComputer = Extract(ShellDll, MyPCIndex, true));

        public static Icon FolderDesktop => _FolderDesktop ?? (_FolderDesktop = Extract(ShellDll, DesktopIndex, true));

        public static Icon FolderDocuments => _FolderDocuments ?? (_FolderDocuments = Extract(ShellDll, DocumentsIndex, true));

        public static Icon FolderDiskDrive => _FolderDiskDrive ?? (_FolderDiskDrive = Extract(ShellDll, DiskDriveIndex, true));

        public static Icon FolderDownloads =>
            _FolderDownloads ?? (_FolderDownloads = Extract(ShellDll, DownloadsIndex, true));

        #endregion

        #region Custom Methods

        /// <summary>
        ///     Simple Method to extract a specific icon from any given system dll
        /// </summary>
        /// <param name="file">file to look for the icons</param>
        /// <param name="number">zero based index of the icon</param>
        /// <param name="largeIcon">flag to load the smaller or larger version</param>
        /// <returns></returns>
        public static Icon Extract(string file, int number, bool largeIcon)
        {
            // Asks for a single icon; the return count is not checked, so a missing index leaves a
            // zero handle that the catch below handles.
            ExtractIconEx(file, number, out var large, out var small, 1);
            try
            {
                // Clones so the native handle can be destroyed while the returned icon stays
                // usable.
                var tmp = (Icon) Icon.FromHandle(largeIcon ? large : small).Clone();
                // Only the chosen size is destroyed; the other handle from the call is never
                // released.
                DestroyIcon(largeIcon ? large : small);
                return tmp;
            }
            catch (Exception exception)
            {
                // On failure the error is logged and null is returned instead of throwing.
                ExceptionLogger.logException(exception);
            }

            return null;
        }

        #endregion
    }
}
