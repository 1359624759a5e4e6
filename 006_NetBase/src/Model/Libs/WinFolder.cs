/*
 * Builds a lazily loaded tree of Windows locations in which library files are found. A node is a
 * special place (MyComputer, Desktop, Downloads, documents), a drive or a disk directory. Load
 * fills a node's children once: MyComputer gets the special folders and usable drives, and every
 * other node gets its visible subdirectories plus a Library from the factory for each .dwg or
 * .olbx file. FindLibrary walks from a file's directory up to this node, then down through the
 * children, loading each one on the way; ContainsLibrary looks only through nodes already loaded.
 * WNet turns a mapped network drive into its UNC name for the drive label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using NetBase.Model.General;
using Cpl_Net;

namespace NetBase.Model.Libs
{
    public class WinFolder : Tree<Library>, IWinFolderCollection
    {
        /// <summary>
        /// Display texts for the special folders and the default drive labels, each built from a
        /// message key and a German text.
        /// </summary>
        private static readonly Message _MessageDesktop = new Message("ATH_LIB_011", "Desktop");
        private static readonly Message _MessageDownloads = new Message("ATH_LIB_012", "Downloads");
        private static readonly Message _MessageMyDocuments = new Message("ATH_LIB_013", "Dokumente");
        private static readonly Message _MessageMyComputer = new Message("ATH_LIB_014", "Dieser PC");
        private static readonly Message _MessageNetworkDrive = new Message("ATH_LIB_047", "Netzlaufwerk");
        private static readonly Message _MessageLocalDrive = new Message("ATH_LIB_048", "Lokaler Datenträger");
        private static readonly Message _MessageCDRomDrive = new Message("ATH_LIB_049", "Optisches Laufwerk");
        private static readonly Message _MessageRemovableDrive = new Message("ATH_LIB_050", "Wechseldatenträger");
        /// <summary>
        /// Only these drive types are shown: Load skips the others, while the drive constructor and
        /// GetDriveLabel throw for them.
        /// </summary>
        private static readonly List<DriveType> _AllowedDriveTypes =
            new List<DriveType> { DriveType.Fixed, DriveType.CDRom, DriveType.Network, DriveType.Removable };

        /// <summary>
        /// _DirectoryInfo stays null for MyComputer and None nodes, and _DriveInfo is set only by
        /// the drive constructor.
        /// </summary>
        private readonly DirectoryInfo _DirectoryInfo;
        private readonly DriveInfo _DriveInfo;
        private readonly ILibraryFactory _Factory;

        /// <summary>
        /// DoNotVerify returns the path even when the folder is missing, which leaves that decision
        /// to Exists. Downloads is built from the user profile path plus "\Downloads". MyComputer
        /// and None have no path and throw here, so callers must not pass them.
        /// </summary>
        private static string GetSpecialFolderPath(FolderType folderType)
        {
            switch (folderType)
            {
                case FolderType.Desktop:
                    return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolderOption.DoNotVerify);
                case FolderType.MyDocs:
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);
                case FolderType.Downloads:
                    return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify) + @"\Downloads";
                default:
                    throw new NotImplementedException("unknown folder type");
            }
        }
        /// <summary>
        /// DiskDrive, DiskFolder and None throw here; the constructor rejects the first two and
        /// handles None itself.
        /// </summary>
        private static Message GetDisplayName(FolderType folderType)
        {
            switch (folderType)
            {
                case FolderType.Desktop:
                    return _MessageDesktop;
                case FolderType.Downloads:
                    return _MessageDownloads;
                case FolderType.MyDocs:
                    return _MessageMyDocuments;
                case FolderType.MyComputer:
                    return _MessageMyComputer;
                default:
                    throw new NotImplementedException("unknown folder type");
            }
        }

        /// <summary>
        /// Returns null for any type outside the allowed list.
        /// </summary>
        private static Message GetDefaultDriveLabel(DriveType driveType)
        {
            switch (driveType)
            {
                case DriveType.Fixed:
                    return _MessageLocalDrive;
                case DriveType.CDRom:
                    return _MessageCDRomDrive;
                case DriveType.Network:
                    return _MessageNetworkDrive;
                case DriveType.Removable:
                    return _MessageRemovableDrive;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Network drives are labelled from their UNC name: "\\server\share\" is trimmed to
        /// "\\server\share", the last backslash sits at index 8, and the result is "share
        /// (\\server)". If the lookup returns null, finds no backslash past index 0, or throws, the
        /// exception is logged where there is one and the default network label is used. Other
        /// drives use their volume label, falling back to the default label for their type when it
        /// is blank.
        /// </summary>
        private static string GetDriveLabel(DriveInfo drive)
        {
            if (!_AllowedDriveTypes.Contains(drive.DriveType))
            {
                throw new ArgumentException($"drive type {drive.DriveType} not supported");
            }

            if (drive.DriveType == DriveType.Network)
            {
                try
                {
                    string networkName = WNet.GetUniversalName(drive.RootDirectory.FullName);
                    if (networkName != null)
                    {  
                        networkName = networkName.TrimEnd('\\');
                        int endServerName = networkName.LastIndexOf('\\');
                        if (endServerName > 0)
                        {
                            string shareName   = networkName.Substring(0, endServerName);
                            string displayName =networkName.Substring(endServerName+1) + " (" + shareName + ")";
                            return displayName;
                        }
                    }
                }
                catch (Exception e)
                {
                    ExceptionLogger.logException(e);
                }
                return GetDefaultDriveLabel(DriveType.Network);
            }
            string driveLabel = drive.VolumeLabel;
            if (string.IsNullOrWhiteSpace(driveLabel))
            {
                driveLabel = GetDefaultDriveLabel(drive.DriveType);
            }
            return driveLabel;
        }

        /// <summary>
        /// For special places only. None gets an empty name and no directory, and MyComputer gets a
        /// name but no directory; the others point at their special folder path, which may not
        /// exist.
        /// </summary>
        public WinFolder(FolderType type, ILibraryFactory factory)
        {
            if (type == FolderType.DiskDrive || type == FolderType.DiskFolder)
            {
                throw new ArgumentException("This kind of Folder needs a DirectoryInfo");
            }
            _Factory = factory;
            Type = type;
            DisplayName = type == FolderType.None ? string.Empty : GetDisplayName(type);
            if (type != FolderType.None && type != FolderType.MyComputer)
            {
                string specialFolderPath = GetSpecialFolderPath(type);
                _DirectoryInfo = new DirectoryInfo(specialFolderPath);
            }
        }

        /// <summary>
        /// The name joins the drive label and the trimmed drive name, for example "Data (D:)" for a
        /// volume labelled Data at "D:\".
        /// </summary>
        public WinFolder(DriveInfo drive, ILibraryFactory factory)
        {
            if (!_AllowedDriveTypes.Contains(drive.DriveType))
            {
                throw new ArgumentException($"drive type {drive.DriveType} not supported");
            }
            Type = FolderType.DiskDrive;
            _Factory = factory;
            _DirectoryInfo = drive.RootDirectory;
            _DriveInfo = drive;

            string driveLabel = GetDriveLabel(drive);
            DisplayName = driveLabel + " (" + drive.Name.TrimEnd('\\') + ")";
        }

        /// <summary>
        /// A directory equal to its own root becomes a DiskDrive node, but _DriveInfo stays null,
        /// so Load does not check IsReady for it. Its name is the plain directory name.
        /// </summary>
        public WinFolder(DirectoryInfo directory, ILibraryFactory factory)
        {
            if (!directory.Exists)
            {
                throw new ArgumentException("directory does not exist");
            }
            _Factory = factory;
            _DirectoryInfo = directory;

            bool isRoot = string.Equals(directory.Root.FullName, directory.FullName);
            Type = isRoot ? FolderType.DiskDrive : FolderType.DiskFolder;
            DisplayName = directory.Name;
        }

        public FolderType Type { get; }

        public bool IsInitialized { get; private set; }

        public DirectoryInfo Directory => _DirectoryInfo;

        /// <summary>
        /// MyComputer has no directory and counts as existing; every other node asks the file
        /// system on each read.
        /// </summary>
        public bool Exists => Type == FolderType.MyComputer || _DirectoryInfo.Exists;

        public IEnumerable<WinFolder> Folders => Nodes.Cast<WinFolder>();

        /// <summary>
        /// A special folder whose directory is missing is not added, and null is returned.
        /// </summary>
        internal WinFolder AddFolder(FolderType folderType, ILibraryFactory factory)
        {
            WinFolder folder = new WinFolder(folderType, factory);
            if (!folder.Exists)
            {
                return null;
            }
            Nodes.Add(folder);
            return folder;
        }
        /// <summary>
        /// No existence check is made here; the constructor rejects unsupported drive types.
        /// </summary>
        internal WinFolder AddFolder(DriveInfo drive, ILibraryFactory factory)
        {
            WinFolder folder = new WinFolder(drive, factory);
            Nodes.Add(folder);
            return folder;
        }

        internal WinFolder AddFolder(DirectoryInfo directory, ILibraryFactory factory)
        {
            if (!directory.Exists)
            {
                throw new ArgumentException("directory does not exist");
            }
            WinFolder folder = new WinFolder(directory, factory);
            Nodes.Add(folder);
            return folder;
        }

        /// <summary>
        /// Does not load this node itself; it only descends through the children already present,
        /// loading each one before recursing, so call Load first. On MyComputer this walks every
        /// non-hidden, non-system directory of every listed drive.
        /// </summary>
        public void LoadAll()
        {
            foreach (WinFolder folder in Folders)
            {
                if (!folder.IsInitialized)
                {
                    folder.Load();
                }
                folder.LoadAll();
            }
        }

        public void Load()
        {
            if (IsInitialized)
            {
                return;
            }
            // Set before anything is read, so a load that fails or returns early is never retried,
            // and a repeated call returns at once.
            IsInitialized = true;

            switch (Type)
            {
                case FolderType.MyComputer:
                    AddFolder(FolderType.Desktop, _Factory);
                    AddFolder(FolderType.Downloads, _Factory);
                    AddFolder(FolderType.MyDocs, _Factory);

                    try
                    {
                        DriveInfo[] allDrives = DriveInfo.GetDrives();
                        foreach (DriveInfo drive in allDrives)
                        {
                            // Each drive has its own try, so one failing drive does not stop the
                            // rest.
                            try
                            {
                                if (!_AllowedDriveTypes.Contains(drive.DriveType))
                                {
                                    continue;
                                }
                                // Network drives are added without checking IsReady.
                                if (drive.DriveType == DriveType.Network || drive.IsReady)
                                {
                                    AddFolder(drive, _Factory); // excluding empty CD-roms
                                }
                            }
                            catch (Exception e)
                            {
                                ExceptionLogger.logException(e);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        ExceptionLogger.logException(e);
                    }
                    catch (IOException e)
                    {
                        ExceptionLogger.logException(e);
                    }

                    break;
                case FolderType.MyDocs:
                case FolderType.Downloads:
                case FolderType.DiskFolder:
                case FolderType.DiskDrive:
                case FolderType.Desktop:
                    try
                    {
                        // A drive that is not ready leaves this node empty yet marked as
                        // initialized, so the node stays empty until a new one is built.
                        if (_DriveInfo != null && !_DriveInfo.IsReady)
                        {
                            return;
                        }
                        // Files are read first but are turned into libraries only after the
                        // subdirectories have been added.
                        FileInfo[] files = _DirectoryInfo.GetFiles();

                        DirectoryInfo[] subDirectories = _DirectoryInfo.GetDirectories();
                        foreach (DirectoryInfo subDirectory in subDirectories)
                        {
                            try
                            {
                                // Hidden and system entries, and anything not flagged as a
                                // directory, are skipped; each subdirectory has its own try, so
                                // one bad entry does not stop the rest.
                                FileAttributes atts = subDirectory.Attributes;
                                if (atts.HasFlag(FileAttributes.Hidden) || atts.HasFlag(FileAttributes.System) ||
                                    !atts.HasFlag(FileAttributes.Directory))
                                {
                                    continue;
                                }
                                AddFolder(subDirectory, _Factory);
                            }
                            catch (Exception e)
                            {
                                ExceptionLogger.logException(e);
                            }
                        }

                        foreach (FileInfo file in files)
                        {
                            try
                            {
                                string fileExt = file.Extension;
                                // The extension match is exact and case-sensitive, so ".DWG" is
                                // not picked up.
                                if (fileExt == ".dwg" || fileExt == ".olbx")
                                {
                                    Library newLibrary = _Factory.Create(file);
                                    Add(newLibrary);
                                }
                            }
                            catch (Exception e)
                            {
                                ExceptionLogger.logException(e);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    catch (Exception e)
                    {
                        ExceptionLogger.logException(e);
                    }
                    break;
                default:
                    // Reached for None or any type not listed above; IsInitialized is already
                    // true, so a second call returns without throwing.
                    throw new NotImplementedException($"{nameof(FolderType)} {Type} not supported");
            }
        }

        /// <summary>
        /// Reports true as soon as one Allow rule grants all Read bits to a security identifier the
        /// current user is in role of. Deny rules are skipped rather than weighed against Allow
        /// rules. Access denied while reading the ACL yields false, and other exceptions propagate.
        /// </summary>
        private static bool HasReadAccess(DirectoryInfo directoryInfo)
        {
            try
            {
                WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(currentUser);

                bool isReadable = false;
                AuthorizationRuleCollection securityRules = directoryInfo.GetAccessControl().GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));
                foreach (object rule in securityRules)
                {
                    if (!(rule is FileSystemAccessRule rsa))
                    {
                        continue;
                    }
                    if (rsa.AccessControlType == AccessControlType.Deny)
                    {
                        continue;
                    }
                    if ((rsa.FileSystemRights & FileSystemRights.Read) != FileSystemRights.Read)
                    {
                        continue;
                    }
                    if (rsa.IdentityReference is System.Security.Principal.SecurityIdentifier identifier && principal.IsInRole(identifier))
                    {
                        isReadable = true;
                        break;
                    }
                }

                return isReadable;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }


        /// <summary>
        /// Example: with this node at C:\Libs and the file C:\Libs\A\B\x.dwg, the walk up pushes B
        /// and then A, so A is popped first on the way down. Paths are compared as exact,
        /// case-sensitive strings; if the walk runs past the root without meeting this node's path,
        /// the file lies outside it and null is returned.
        /// </summary>
        internal Library FindLibrary(FileInfo file)
        {
            string baseDirectory = Directory.FullName;
            Stack<DirectoryInfo> directoryStack = new Stack<DirectoryInfo>();
            DirectoryInfo directory = file.Directory;
            for (; directory != null && !string.Equals(directory.FullName, baseDirectory); directory = directory.Parent)
            {
                directoryStack.Push(directory);
            }
            if (directory == null)
            {
                return null;
            }
            return FindLibrary(directoryStack, file);
        }

        /// <summary>
        /// Loads each node along the path, and only those. Returns null when a directory on the
        /// path is not a child, for example because it is hidden or was skipped, or when no library
        /// in the final folder has the file's full path.
        /// </summary>
        private Library FindLibrary(Stack<DirectoryInfo> directoryStack, FileInfo file)
        {
            Load();

            if (directoryStack.Count > 0)
            {
                DirectoryInfo directoryInfo = directoryStack.Pop();
                foreach (WinFolder folder in Folders)
                {
                    if (string.Equals(folder.Directory.FullName, directoryInfo.FullName))
                    {
                        return folder.FindLibrary(directoryStack, file);
                    }
                }
            }
            else
            {
                foreach (Library item in this.Items)
                {
                    if (string.Equals(file.FullName, item.File.FullName))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches only nodes that are already loaded and never triggers Load, so an unloaded node
        /// reports false for itself and everything below it. Matching is by reference, not by file.
        /// </summary>
        internal bool ContainsLibrary(Library lib, bool deepSearch)
        {
            if (!IsInitialized)
            {
                return false;
            }
            foreach (Library library in Items)
            {
                if (ReferenceEquals(lib, library))
                {
                    return true;
                }
            }

            if (deepSearch)
            {
                foreach (WinFolder folder in Folders)
                {
                    if (folder.ContainsLibrary(lib, true))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Wraps WNetGetUniversalNameW from mpr.dll to turn a local path on a mapped drive into its UNC
    /// name.
    /// </summary>
    internal static class WNet
    {
        private const int UNIVERSAL_NAME_INFO_LEVEL = 1;
        private const int REMOTE_NAME_INFO_LEVEL = 2;
        private const int ERROR_MORE_DATA = 234;
        private const int NOERROR = 0;

        [DllImport("mpr.dll", EntryPoint = "WNetGetUniversalNameW", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern int WNetGetUniversalNameW(string lpLocalPath, [MarshalAs(UnmanagedType.U4)] int dwInfoLevel, IntPtr lpBuffer, [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize);

        /// <summary>
        /// Calls the function twice. The first call passes a zero size and must fail with
        /// ERROR_MORE_DATA, which fills bufferSize with the size needed. Any other result throws
        /// Win32Exception, which GetDriveLabel catches and logs.
        /// </summary>
        internal static string GetUniversalName(string localPath)
        {
            string universalName = null;
            IntPtr buffer = IntPtr.Zero;
            try
            {
                int bufferSize = 0;
                int result = WNetGetUniversalNameW(localPath, UNIVERSAL_NAME_INFO_LEVEL, (IntPtr)IntPtr.Size, ref bufferSize);
                if (result != ERROR_MORE_DATA)
                {
                    throw new Win32Exception(result);
                }
                buffer = Marshal.AllocCoTaskMem(bufferSize);
                result = WNetGetUniversalNameW(localPath, UNIVERSAL_NAME_INFO_LEVEL, buffer, ref bufferSize);
                if (result != NOERROR)
                {
                    throw new Win32Exception(result);
                }
                // The buffer starts with a pointer-sized field that points at the name, and the
                // string itself follows it in the same buffer, so the code skips IntPtr.Size bytes
                // and cuts the text at the first NUL.
                universalName = Marshal.PtrToStringUni(new IntPtr(buffer.ToInt64() + IntPtr.Size), (bufferSize - IntPtr.Size) / sizeof(char));
                universalName = universalName.Substring(0, universalName.IndexOf('\0'));
            }
            finally
            {
                // This also runs when the first call throws, while buffer is still IntPtr.Zero.
                Marshal.FreeCoTaskMem(buffer);
            }
            return universalName;
        }
    }
}
