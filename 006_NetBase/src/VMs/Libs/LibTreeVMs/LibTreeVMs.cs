using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using NetBase.Model.Libs;
using NetBase.VMs.Helpers;
using NetBase.VMs.Interfaces;
using NetBase.VMs.Libs.Interfaces;
using Cpl_Net;
using System.Windows.Data;
using System.Collections;
using NetBase.Properties;

namespace NetBase.VMs.Libs.LibTreeVMs
{
   /// <summary>
   /// Base for every node of the library tree. Icon and path lookups switch on the concrete type,
   /// so a new subclass must be added to those switches or it throws NotSupportedException.
   /// </summary>
   public abstract class LibTreeItemVM : BaseVM, IHasDummyChild, ILibTreeItemVM
   {
      private bool _IsExpanded;
      private bool _IsSelected;
      private bool _IsVisible = true;
      public virtual ICollection<LibTreeItemVM> AllItems { get; } = new List<LibTreeItemVM>();
      private bool? _IsChecked = false;

      #region Constructor
      public LibTreeItemVM(string displayName, LibTreeItemVM parent, CommandVM mainVM)
      {
         DisplayName = displayName;
         Parent = parent;
         MainVM = mainVM;
      }
      #endregion // Constructor

      #region Methods
      /// <summary>
      /// Does nothing by default. Only nodes that load their contents lazily override it.
      /// </summary>
      public virtual void LoadChildren()
      {
      }

      #endregion //Methods
      #region Properties


      public virtual bool HasDummyChild { get; }
      public virtual bool IsDummyItem { get; set; }
      public CommandVM MainVM { get; }
      public ILibTreeItemVM Parent { get; protected set; }
      public string DisplayName { get; protected set; }

      /// <summary> Gets/sets whether the Tree View Item associated with this object is expanded. </summary>
      public bool IsExpanded
      {
         get { return _IsExpanded; }
         set
         {
            // Raises PropertyChanged only on a real change, so a binding that writes the same
            // value back does not start another notification.
            if (_IsExpanded != value)
            {
               _IsExpanded = value;

               NotifyPropertyChanged(nameof(IsExpanded));
            }
            
         }
      }

      public bool IsSelected
      {
         get { return _IsSelected; }
         set
         {
            if (_IsSelected != value)
            {
               _IsSelected = value;
               NotifyPropertyChanged(nameof(IsSelected));
            }
         }
      }



      public virtual bool? IsChecked
      {
         get { return _IsChecked; }
         set
         {
            if (_IsChecked != value)
            {
               _IsChecked = value;
               NotifyPropertyChanged(nameof(IsChecked));
            }
         }
      }

      public bool IsVisible
      {
         get { return _IsVisible; }
         set
         {
            if (_IsVisible != value)
            {
               _IsVisible = value;
               NotifyPropertyChanged(nameof(IsVisible));
            }
         }
      }

      /// <summary>Gets the physical path to the item represented by this view model.</summary>
      public string LibraryPhysicalPath => GetPhysicalPath();

      /// <summary>Gets the physical path to the item represented by this view model.</summary>
      public string GetPhysicalPath()
      {
         // Order of the cases does not matter while these four types do not derive from one
         // another. A derived type placed after its base would never be reached.
         switch (this)
         {
            case LibraryVM libraryVM:
               return libraryVM.GetDirectoryName();
            case LibraryFolderVM libraryFolderVM:
               return libraryFolderVM.ModelLibraryVM.GetDirectoryName();
            case LibraryObjectVM libraryObjectVM:
               return libraryObjectVM.ModelLibraryVM.GetDirectoryName();
            case WindowsFolderVM winFolderVM:
               return winFolderVM.GetDirectoryName();
            default:
               throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Gets the system icon for the folder of the item represented by this view model.
      /// For catalog or current drawing libraries the icon of the library is returned.
      /// Otherwise the parent of the library is asked.
      /// For windows folders the corresponding physical folder is asked.
      /// </summary>
      public Icon PhysicalFolderIcon => GetPhysicalFolderIcon();

      /// <summary>
      /// Gets the system icon for the folder of the item represented by this view model.
      /// For catalog or current drawing libraries the icon of the library is returned.
      /// Otherwise the parent of the library is asked.
      /// For windows folders the corresponding physical folder is asked.
      /// </summary>
      public Icon GetPhysicalFolderIcon()
      {
         switch (this)
         {
            case LibraryVM libraryVM:
               // Ordinary libraries take the icon of their parent node. A library that has no
               // parent reaches the default case and throws.
               return libraryVM.IsCatalogOrCurrentDwgLib() ? libraryVM.GetIcon() : GetLibTreeItemIcon(libraryVM.Parent);
            case LibraryFolderVM libraryFolderVM:
               return
                  libraryFolderVM.ModelLibraryVM.IsCatalogOrCurrentDwgLib()
                     ? libraryFolderVM.ModelLibraryVM.GetIcon()
                     : GetLibTreeItemIcon(libraryFolderVM.ModelLibraryVM.Parent);
            case LibraryObjectVM libraryObjectVM:
               return
                  libraryObjectVM.ModelLibraryVM.IsCatalogOrCurrentDwgLib()
                     ? libraryObjectVM.ModelLibraryVM.GetIcon()
                     : GetLibTreeItemIcon(libraryObjectVM.ModelLibraryVM.Parent);
            case WindowsFolderVM winFolderVM:
               return winFolderVM.GetIcon();
            default:
               throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Gets the system icon for the contents of the folder of the item represented by this view model.
      /// For catalog or current drawing libraries this is a 'large folder' icon or the own icon of a library folder.
      /// For other libraries the icon of the library is returned.
      /// For windows folders the corresponding physical icon is asked.
      /// </summary>
      public Icon CurrentFolderIcon => GetCurrentFolderIcon();

      /// <summary>
      /// Gets the system icon for the contents of the folder of the item represented by this view model.
      /// For catalog or current drawing libraries this is a 'large folder' icon or the own icon of a library folder.
      /// For other libraries the icon of the library is returned.
      /// For windows folders the corresponding physical icon is asked.
      /// </summary>
      public Icon GetCurrentFolderIcon()
      {
         switch (this)
         {
            case LibraryVM libraryVM:
               // The contents of a catalog or current drawing library show the large folder icon.
               // Other libraries show their own icon.
               return libraryVM.IsCatalogOrCurrentDwgLib() ? SystemShellIcons.FolderLarge : libraryVM.GetIcon();
            case LibraryFolderVM libraryFolderVM:
               return
                  libraryFolderVM.ModelLibraryVM.IsCatalogOrCurrentDwgLib()
                     ? libraryFolderVM.GetIcon()
                     : libraryFolderVM.ModelLibraryVM.GetIcon();
            case LibraryObjectVM libraryObjectVM:
               return
                  libraryObjectVM.ModelLibraryVM.IsCatalogOrCurrentDwgLib()
                     ? SystemShellIcons.FolderLarge
                     : libraryObjectVM.ModelLibraryVM.GetIcon();
            case WindowsFolderVM winFolderVM:
               return winFolderVM.GetIcon();
            default:
               throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Returns the Icon associated with the input ILibTreeItemVM
      /// </summary>
      /// <param name="libTreeItemVM"></param>
      /// <returns></returns>
      internal Icon GetLibTreeItemIcon(ILibTreeItemVM libTreeItemVM)
      {
         switch (libTreeItemVM)
         {
            case LibraryVM libraryVM:
               return libraryVM.GetIcon();
            case LibraryFolderVM libraryFolderVM:
               return libraryFolderVM.GetIcon();
            case LibraryObjectVM libraryObjectVM:
               return libraryObjectVM.GetIcon();
            case WindowsFolderVM winFolderVM:
               return winFolderVM.GetIcon();
            default:
               throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Null unless a subclass overrides it, so callers of the icon getters can receive null.
      /// </summary>
      internal virtual Icon GetIcon()
      {
         return null;
      }
      #endregion //Properties
   }
   /// <summary>
   /// Tree node for a disk or shell folder. It is loaded on first expansion through LoadChildren.
   /// </summary>
   public class WindowsFolderVM : LibTreeItemVM
   {
      internal ObservableCollection<WindowsFolderVM> SubFolders { get; } =
         new ObservableCollection<WindowsFolderVM>();
      internal ObservableCollection<LibraryVM> Libraries { get; } = new ObservableCollection<LibraryVM>();

      /// <summary>
      /// Stays true until LoadChildren runs, so that the tree shows an expander arrow for folders
      /// that are not loaded yet.
      /// </summary>
      private bool _UseDummy = true; // Init UseDummy is true

      #region Constructor
      public WindowsFolderVM(WinFolder winFolder, LibTreeItemVM parent, CommandVM mainVM, LibTreeRootVM rootVM)
         : base(winFolder.DisplayName, parent, mainVM)
      {
         RootVM = rootVM;
         ModelWinFolder = winFolder;
         WinFolderType = winFolder.Type;
      }

      private WindowsFolderVM() : base("Dummy", null, null) //Define dummy item
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// Builds a new collection on every read. Bindings pick up the loaded contents only through
      /// the Children notification raised in LoadChildren.
      /// </summary>
      public IList Children
      {
         get
         {
            if (_UseDummy)
               return new List<LibTreeItemVM> {new WindowsFolderVM {IsDummyItem = true}};
            
               // Shows subfolders before libraries. Because the containers wrap the live
               // collections, later additions appear without a new notification.
               return new CompositeCollection
               {
                  new CollectionContainer {Collection = SubFolders},
                  new CollectionContainer {Collection = Libraries}
               };
         }
      }

   

      public override ICollection<LibTreeItemVM> AllItems
      {
         get
         {
            if (Libraries.Count > 0 || SubFolders.Count > 0)
            {
               // This list puts libraries first and subfolders after them, the reverse of the
               // order shown in Children.
               var allItems =
                  Libraries.Cast<LibTreeItemVM>().ToList();
               allItems.AddRange(SubFolders);
               return allItems;
            }

            return new List<LibTreeItemVM>();
         }
      }
      public WinFolder ModelWinFolder { get; }
      public LibTreeRootVM RootVM { get; }
      public FolderType WinFolderType { get; }

      public Icon SystemIconSource => GetSystemIconSource();

      private Icon GetSystemIconSource()
      {
         switch (WinFolderType)
         {
            case FolderType.DiskFolder:
               return SystemShellIcons.FolderLarge;
            case FolderType.MyComputer:
               return SystemShellIcons.FolderMyComputer;
            case FolderType.MyDocs:
               return SystemShellIcons.FolderDocuments;
            case FolderType.Desktop:
               return SystemShellIcons.FolderDesktop;
            case FolderType.DiskDrive:
               return SystemShellIcons.FolderDiskDrive;
            case FolderType.Downloads:
               return SystemShellIcons.FolderDownloads;
            default:
               return Resources.cad_plan;
         }
      }

      /// <summary>
      /// Checks if the folder was already loaded
      /// </summary>
      public bool HasLoaded => !HasDummyChild;
   
      public override bool HasDummyChild => _UseDummy;

      /// <summary>
      /// Each call appends again without clearing, so calling it twice adds every child twice.
      /// </summary>
      public override void LoadChildren()
      {
         ModelWinFolder.Load();
         // Cleared before the children are added, so Children switches from the placeholder to the
         // real collections.
         _UseDummy = false;

         foreach (var winFolder in ModelWinFolder.Folders)
            SubFolders.Add(new WindowsFolderVM(winFolder, this, MainVM, RootVM));
         foreach (var library in ModelWinFolder.Items)
            Libraries.Add(new LibraryVM(library, this, MainVM, RootVM));
         NotifyPropertyChanged(nameof(Children));
      }

      internal override Icon GetIcon()
      {
         return SystemIconSource;
      }

      /// <summary>
      /// Gets the string with the directory name.
      /// </summary>
      public string GetDirectoryName()
      {
         // Shell locations return their display name, not a file system path.
         if (WinFolderType == FolderType.MyComputer || WinFolderType == FolderType.DiskDrive ||
             WinFolderType == FolderType.Desktop || WinFolderType == FolderType.MyDocs ||
             WinFolderType == FolderType.Downloads)
            return DisplayName;

         var necessary = CheckSlashNecessity();
         // Only plain disk folders get a trailing backslash. For example, a folder at C:\Data
         // gives "C:\Data\".
         return ModelWinFolder.Directory.FullName + (necessary ? "\\" : "");
      }

      /// <summary>
      /// Checks if a slash is necessary in the path to the physical folder
      /// </summary>
      private bool CheckSlashNecessity()
      {
         switch (WinFolderType)
         {
            case FolderType.DiskFolder:
               return true;

            case FolderType.RootDir:
            case FolderType.LibDir:
            case FolderType.MyComputer:
            case FolderType.DiskDrive:
            case FolderType.Desktop:
            case FolderType.MyDocs:
            case FolderType.Downloads:
            default:
               return false;
         }
      }

      #endregion
   }
}
