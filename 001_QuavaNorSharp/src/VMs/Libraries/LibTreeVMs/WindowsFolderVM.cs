/*
 * Tree node for a Windows folder that holds subfolders and libraries, loaded lazily. Until
 * LoadChildren runs, Children returns a single dummy node, so the tree can show the node as
 * expandable without reading the disk. LoadChildren loads the model folder, builds child view
 * models for its subfolders and library items, then raises a notification for Children. The node
 * also maps its folder type to a shell icon and a directory name.
 */
using QuavaNorSharp.Views.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Data;
using NetBase.Model.Libs;
using Library = QuavaNorSharp.Models.Libs.Library;

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
    public class WindowsFolderVM : LibTreeItemVM
    {
        #region Fields
        private bool _UseDummy = true;
        #endregion Fields

        public WindowsFolderVM(WinFolder winFolder, LibTreeItemVM parent, NetBase.VMs.CommandVM mainVM, LibTreeRootVM rootVM)
            : base(winFolder.DisplayName, parent, mainVM)
        {
            this.RootVM = rootVM;
            this.ModelWinFolder = winFolder;
            this.WinFolderType = winFolder.Type;
        }

        /// <summary>
        /// Builds the placeholder child only. It has no model, parent or main view model, so its
        /// folder members must not be read.
        /// </summary>
        private WindowsFolderVM() : base("Dummy", null, null) {  }

        #region Properties
        internal ObservableCollection<WindowsFolderVM> SubFolders { get; } = new ObservableCollection<WindowsFolderVM>();
        internal ObservableCollection<LibraryVM> Libraries { get; } = new ObservableCollection<LibraryVM>();

        public IList Children
        {
            get
            {
                // A new one-item list is returned on each read before loading. After loading, a
                // CompositeCollection wraps the two live observable collections, so later
                // additions appear without a new notification.
                if (_UseDummy)
                    return new List<LibTreeItemVM>() { new WindowsFolderVM { IsDummyItem = true } };
                else
                    return new CompositeCollection()
                    {
                        new CollectionContainer() { Collection = this.SubFolders },
                        new CollectionContainer() { Collection = this.Libraries }
                    };
            }
        }

        public override ICollection<LibTreeItemVM> AllItems
        {
            get
            {
                // Libraries come first, then subfolders, in a new list on every read. Before
                // loading both collections are empty and the result is empty.
                if (this.Libraries.Count > 0 || this.SubFolders.Count > 0)
                {
                    var toReturn = this.Libraries.Cast<LibTreeItemVM>().ToList();
                    toReturn.AddRange(this.SubFolders.Cast<LibTreeItemVM>());
                    return toReturn;
                }
                else
                {
                    return new List<LibTreeItemVM>();
                }
            }
        }
        public WinFolder ModelWinFolder { get; }
        public LibTreeRootVM RootVM { get; }
        public FolderType WinFolderType { get; }
        public Icon SystemIconSource => this.GetSystemIconSource();
        #endregion Properties

        private Icon GetSystemIconSource()
        {
            // Folder types without a listed icon return null.
            switch (this.WinFolderType)
            {
                case FolderType.DiskFolder: return SystemShellIcons.FolderLarge;
                case FolderType.MyComputer: return SystemShellIcons.FolderMyComputer;
                case FolderType.MyDocs: return SystemShellIcons.FolderDocuments;
                case FolderType.Desktop: return SystemShellIcons.FolderDesktop;
                case FolderType.DiskDrive: return SystemShellIcons.FolderDiskDrive;
                case FolderType.Downloads: return SystemShellIcons.FolderDownloads;
                default: return null;
            }
        }

        public bool HasLoaded => !this.HasDummyChild;
        public override bool HasDummyChild => _UseDummy;

        #region ILibTreeItemVM Members
        public override void LoadChildren()
        {
            // The dummy flag is cleared before the collections are filled, so the Children
            // notification at the end hands the view the composite collection.
            this.ModelWinFolder.Load();
            _UseDummy = false;
            foreach (WinFolder sf in this.ModelWinFolder.Folders)
            {
                this.SubFolders.Add(new WindowsFolderVM(sf, this, this.MainVM, RootVM));
            }

            foreach (Library l in this.ModelWinFolder.Items)
            {
                this.Libraries.Add(new LibraryVM(l, this, this.MainVM,RootVM));
            }
            this.NotifyPropertyChanged(nameof(Children));
        }
        internal override Icon GetIcon() { return SystemIconSource; }
        #endregion ILibTreeItemVM Members

        public string GetDirectoryName()
        {
            // For My Computer, the enum's zero value, Desktop, My Documents and Downloads, the
            // display name is returned instead of a file system path.
            switch (this.WinFolderType)
            {
                case FolderType.MyComputer:
                case 0:
                case FolderType.Desktop:
                case FolderType.MyDocs:
                case FolderType.Downloads:
                    return this.DisplayName;
            }

            bool needsBackSlash = CheckSlashNecessity();
            // Only DiskFolder gets a trailing backslash after the directory's full name. Other
            // types, such as DiskDrive, return the full name as it is.
            return this.ModelWinFolder.Directory.FullName + (needsBackSlash ? "\\" : "");
        }

        private bool CheckSlashNecessity()
        {
            switch(this.WinFolderType)
            {
                case FolderType.DiskFolder:
                    return true;
            }
            return false;
        }
    }
}
