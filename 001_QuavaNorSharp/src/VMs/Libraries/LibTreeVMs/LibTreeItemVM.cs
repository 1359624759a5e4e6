/*
 * Base view model for every node of the library tree. It holds the display name, parent and
 * command view model, plus bindable flags for expansion, selection, check state and visibility,
 * each raising a change notification only when its value really changes. Subclasses supply
 * children through AllItems and LoadChildren and an icon through GetIcon. The path and icon
 * helpers switch on the concrete node type: library and Windows folder nodes answer for
 * themselves, folder and object nodes defer to their ModelLibraryVM, and any other subclass makes
 * them throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using NetBase.VMs;
using System.Drawing;
using QuavaNorSharp.VMs.Libraries.Interfaces;
using PRIBEREN.ViewModels.CommandVMs.Interfaces;
using QuavaNorSharp.VMs.Libraries.LibTreeVMs;
using NetBase.Model.Libs;
using QuavaNorSharp.Views.Helpers;
using QuavaNorSharp.Properties;

#nullable enable
namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
    public abstract class LibTreeItemVM : BaseVM, IHasDummyChild, ILibTreeItemVM
    {
        public LibTreeItemVM(string? displayName, LibTreeItemVM? parent, CommandVM mainVM)
        {
            DisplayName = displayName;
            Parent = parent;
            MainVM = mainVM;
        }

        /// <summary>
        /// The default is an empty list created for each instance. LibraryVM replaces it with a
        /// fresh list of its folders on every read, and the recursive searches in LibraryVM walk
        /// the tree through this property.
        /// </summary>
        public virtual ICollection<LibTreeItemVM> AllItems { get; } = new List<LibTreeItemVM>();
        /// <summary>
        /// Does nothing by default; subclasses that fill their children on demand override it.
        /// </summary>
        public virtual void LoadChildren() { }
        public virtual bool HasDummyChild { get; }
        public virtual bool IsDummyItem { get; set; }

        public CommandVM MainVM { get; }
        /// <summary>
        /// Typed as the interface, although the constructor takes a LibTreeItemVM; the constructor
        /// parameter is nullable, so top-level nodes may have none.
        /// </summary>
        public ILibTreeItemVM Parent { get; protected set; }
        public string DisplayName { get; protected set; }
        private bool _IsExpanded = false;
        public bool IsExpanded
        {
            get => _IsExpanded;
            set
            {
                if (_IsExpanded != value)
                {
                    _IsExpanded = value;
                    NotifyPropertyChanged("IsExpanded");
                }
            }
        }
        private bool _IsSelected = false;
        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Three-state value. LibraryVM overrides IsChecked with its own backing field, so this
        /// field only backs subclasses that keep the base property.
        /// </summary>
        private bool? _IsChecked = false;
        public virtual bool? IsChecked
        {
            get => _IsChecked;
            set
            {
                if(_IsChecked != value)
                {
                    _IsChecked = value;
                    NotifyPropertyChanged("IsChecked");
                }
            }
        }
        private bool _IsVisible = true;
        public bool IsVisible
        {
            get { return _IsVisible; }
            set 
            {
                if (_IsVisible != value)
                {
                    _IsVisible = value;
                    NotifyPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Recomputed on every read; nothing is cached.
        /// </summary>
        public string LibraryPhysicalPath => GetPhysicalPath();
        public string GetPhysicalPath()
        {
            // Libraries and Windows folders resolve their own directory, while folders and objects
            // use the library that owns them. For example, an object inside an OLBX library at
            // C:\Libs\a.olbx yields "C:\Libs\".
            return this switch
            {
                LibraryVM vm => vm.GetDirectoryName(),
                LibraryFolderVM vm => vm.ModelLibraryVM.GetDirectoryName(),
                LibraryObjectVM vm => vm.ModelLibraryVM.GetDirectoryName(),
                WindowsFolderVM vm => vm.GetDirectoryName(),
                _ => throw new NotImplementedException()
            };
        }

        public System.Drawing.Icon PhysicalFolderIcon => GetPhysicalFolderIcon();
        public System.Drawing.Icon GetPhysicalFolderIcon()
        {
            // Catalogue and current-document libraries show their own icon. Any other library
            // shows the icon of the node above it, found through GetLibTreeItemIcon. Folder and
            // object nodes apply the same rule to their owning library.
            switch (this)
            {
                case LibraryVM library:
                    if (library.IsCatalogOrCurrentDwgLib())
                        return library.GetIcon();

                    return this.GetLibTreeItemIcon(library.Parent);
                case LibraryFolderVM folder:
                    if (folder.ModelLibraryVM.IsCatalogOrCurrentDwgLib())
                        return folder.ModelLibraryVM.GetIcon();

                    return this.GetLibTreeItemIcon(folder.ModelLibraryVM.Parent);
                case LibraryObjectVM obj:
                    if (obj.ModelLibraryVM.IsCatalogOrCurrentDwgLib())
                        return obj.ModelLibraryVM.GetIcon();

                    return this.GetLibTreeItemIcon(obj.ModelLibraryVM.Parent);
                case WindowsFolderVM windowsFolder:
                    return windowsFolder.GetIcon();
                default:
                    throw new NotImplementedException();
            }
        }

        public System.Drawing.Icon CurrentFolderIcon => GetCurrentFolderIcon();
        public System.Drawing.Icon GetCurrentFolderIcon()
        {
            // The choice is the reverse of GetPhysicalFolderIcon. Catalogue and current-document
            // libraries, and objects inside them, get the generic large shell folder icon, and a
            // folder inside them shows its own icon. Everything else shows the owning library's
            // icon.
            switch (this)
            {
                case LibraryVM library:
                    if (library.IsCatalogOrCurrentDwgLib())
                        return SystemShellIcons.FolderLarge;

                    return library.GetIcon();
                case LibraryFolderVM folder:
                    if (folder.ModelLibraryVM.IsCatalogOrCurrentDwgLib())
                        return folder.GetIcon();

                    return folder.ModelLibraryVM.GetIcon();
                case LibraryObjectVM obj:
                    if (obj.ModelLibraryVM.IsCatalogOrCurrentDwgLib())
                        return SystemShellIcons.FolderLarge;

                    return obj.ModelLibraryVM.GetIcon();
                case WindowsFolderVM windowsFolder:
                    return windowsFolder.GetIcon();
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Maps a node to its own GetIcon. Only these four node types are handled; any other value,
        /// null included, reaches the throwing default.
        /// </summary>
        internal Icon GetLibTreeItemIcon(ILibTreeItemVM libTreeItemVM)
        {
            switch (libTreeItemVM)
            {
                case LibraryVM library:
                    return library.GetIcon();
                case LibraryFolderVM folder:
                    return folder.GetIcon();
                case LibraryObjectVM obj:
                    return obj.GetIcon();
                case WindowsFolderVM windowsFolder:
                    return windowsFolder.GetIcon();
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Returns null here; LibraryVM overrides it to pick an icon by source type.
        /// </summary>
        internal virtual Icon? GetIcon()
            => null;
    }
}
