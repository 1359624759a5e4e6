/*
 * View model for one library node in the tree. It starts with a single shared placeholder folder
 * so the tree shows an expander, and the first LoadChildren replaces that placeholder with real
 * folder view models. Folders reach the view through a live-sorted view wrapped in a
 * CompositeCollection. Check state flows down to folders and up to a parent implementing
 * ICheckBoxStatusUpdater. Setting IsChecked from the view may apply to a whole selection and then
 * asks the root to refresh folder status. The node also searches its subtree for object
 * definitions and supplies icons, dates and directory paths according to the library's source
 * type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NetBase.VMs;
using PRIBEREN.Views.Extensions;
using System.Windows.Data;
using Def = QuavaNorSharp.Models.Libs.LibObjectDefinition;
using QuavaNorSharp.Models.Libs;
using QuavaNorSharp.VMs.Libraries.Interfaces;
using System.Collections;
using QuavaNorSharp.Views.Helpers;
using QuavaNorSharp.Properties;

#nullable enable

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
    public class LibraryVM : LibTreeItemVM, ICheckBoxStatusUpdater
    {
        public LibraryVM(Models.Libs.Library library, LibTreeItemVM parent,
                            CommandVM mainVM, LibTreeRootVM rootVM)
                                : base(library.DisplayName, parent, mainVM)
        {
            ModelLibrary = library;
            RootVM = rootVM;
            LibFolderType = library.SourceType;

            // The placeholder is added before the view is created, so the node appears expandable
            // and HasDummyChild stays true until LoadChildren runs.
            ClearFolders();
            LibFoldersViewSource = CollectionViewSource.GetDefaultView(LibFolders) as ListCollectionView;
            LibFoldersViewSource.SortDescriptions.Add(new System.ComponentModel.SortDescription("DisplayName", ListSortDirection.Ascending));
            // Live sorting re-sorts whenever a folder's DisplayName changes, not only when folders
            // are added.
            LibFoldersViewSource.IsLiveSorting = true;
            LibFoldersViewSource.LiveSortingProperties.Add("DisplayName");

            // Children is the collection the tree displays. It holds one container around the
            // sorted view, so folders appear in name order.
            var composite = new CompositeCollection() { new CollectionContainer() { Collection = LibFoldersViewSource } };
            Children = composite;
        }

        public ObservableCollection<LibraryFolderVM> LibFolders { get; } = new ObservableCollection<LibraryFolderVM>();
        private ListCollectionView LibFoldersViewSource { get; }
        /// <summary>
        /// Combines objects from <see cref="LibFolders"/>
        /// </summary>
        public IList Children { get; }

        /// <summary>
        /// Returns a new list on each read, so callers can't change LibFolders through it. Before
        /// loading, the list holds the placeholder folder.
        /// </summary>
        public override ICollection<LibTreeItemVM> AllItems 
        {
            get 
            {
                if (LibFolders.Count > 0)
                {
                    var items = new List<LibTreeItemVM>();
                    items.AddRange(LibFolders.Cast<LibTreeItemVM>());

                    return items;
                }
                else
                {
                    return new List<LibTreeItemVM>();
                }
            }
        }

        public Models.Libs.Library ModelLibrary { get; }
        public LibTreeRootVM RootVM { get; }
        public LibSourceType LibFolderType { get; }

        /// <summary>
        /// True for every source type except CurrentDocument.
        /// </summary>
        public bool CanLoadToCurrentDoc => !(LibFolderType == LibSourceType.CurrentDocument);

        public bool HasLoaded => !HasDummyChild;
        public override bool HasDummyChild
        {
            get 
            {
                // The placeholder is recognised by reference. A library that loads with zero
                // folders ends with an empty list, so it counts as loaded and is never reloaded.
                if (LibFolders.Count == 1 && LibFolders.First() == _DummyLibFolder)
                    return true;
                return false;
            }
        }
        
        /// <summary>
        /// Static, so a single placeholder instance is shared by every LibraryVM.
        /// </summary>
        private static readonly LibraryFolderVM _DummyLibFolder = new LibraryFolderVM { IsDummyItem = true };
        private void ClearFolders(bool addDummyFolder = true)
        {
            LibFolders.Clear();
            if (addDummyFolder)
                LibFolders.Add(_DummyLibFolder);
        }
        public override void LoadChildren()
        {
            // Makes loading happen once per node; later calls return at once.
            if (HasLoaded)
                return;

            // The model is loaded first so that ModelLibrary.Folders is filled before it is read.
            ModelLibrary.Load();
            ClearFolders(addDummyFolder: false);
            foreach (var folder in ModelLibrary.Folders)
            {
                LibFolders.Add(new LibraryFolderVM(this, folder, this, MainVM));
            }

            if (LibFolders.Count > 0)
            {
                // New folders take the library's current state. The third argument is false, so
                // they don't call back up to this node while being filled.
                LibFolders.ForEach(folder => folder.SetIsChecked(this.IsChecked, true, false));
                if (IsChecked == true)
                {
                    SetIsChecked(true, true, false);
                }
            }   
        }

        /// <summary>
        /// Separate from the base class's private field; the getter below reads only this one.
        /// </summary>
        private bool? _IsChecked = false;  
        public override bool? IsChecked
        {
            get => _IsChecked;
            set
            {
                // The setter never stores the value directly. If MainVM is not a LibLoadVM,
                // nothing changes, but RefreshFolderStatus still runs.
                this.MultiSelectionSetIsChecked(value);

                RootVM.RefreshFolderStatus();
            }
        }

        private void MultiSelectionSetIsChecked(bool? status)
        {
            if (this.MainVM is LibLoadVM mainVM)
            {
                var selectedItems = mainVM.GetSelectedLibTreeItems();
                if (selectedItems.Count > 0)
                {
                    // A whole selection is updated only when its first item has the same parent as
                    // this node and the selection contains this node. In that case each selected
                    // LibraryVM gets the status, Windows folders are skipped and other node types
                    // are ignored. In every other case only this node changes.
                    if (selectedItems.First() is LibTreeItemVM firstItem && firstItem.Parent == this.Parent)
                    {
                        if (selectedItems.Contains(this))
                        {
                            foreach (var item in selectedItems)
                            {
                                if (item is WindowsFolderVM)
                                    continue;

                                (item as LibraryVM)?.SetIsChecked(status, true, true);
                            }
                        }
                        else
                        {
                            this.SetIsChecked(status, true, true);
                        }
                    }
                    else
                    {
                        this.SetIsChecked(status, true, true);
                    }
                }
                else
                {
                    this.SetIsChecked(status, true, true);
                }
            }
        }

        public void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // The early return on an equal value also ends the recursion when a parent and its
            // children update each other.
            if (value == _IsChecked)
                return;

            _IsChecked = value;
            // Null is never pushed down; a mixed state comes only from VerifyCheckState reading
            // the children.
            if (updateChildren && _IsChecked.HasValue)
                LibFolders.ForEach(c => c.SetIsChecked(_IsChecked, true, false));

            // Upward propagation works through the interface, so the parent recomputes its state
            // from all of its children.
            if (updateParent && Parent is ICheckBoxStatusUpdater cbStatusUpdater)
                cbStatusUpdater.VerifyCheckState();

            NotifyPropertyChanged("IsChecked");
        }

        public void VerifyCheckState()
        {
            // For folders true, true, false, the state becomes true and then null at the third
            // folder, where the loop stops. All true gives true. With no folders the state stays
            // null. Children are not touched, and the result still propagates to the parent.
            bool? state = default(bool?);
            foreach (var folder in this.LibFolders)
            {
                var folderStatus = folder.IsChecked;
                if (folder == this.LibFolders.First())
                    state = folderStatus;
                else if (state != folderStatus)
                { state = null; break; }
            }
            this.SetIsChecked(state, false, true);
        }


        // OBJECT HANDLING

        internal static LibraryObjectVM? Find(Models.Libs.LibObjectDefinition what, LibTreeItemVM where)
        {
            // A null definition throws; a null node ends that branch with null.
            if (what == null)
                throw new ArgumentNullException("Given argument to search for is null.");
            if (where == null) return null;

            LibraryObjectVM item = where as LibraryObjectVM;
            // Matches with == on the definition, and an object node is still searched below as a
            // container.
            if (item != null && what == item.Model) return item;

            LibTreeItemVM container = where;
            if (container != null)
            {
                // Depth-first through AllItems; the first match found is returned.
                foreach (LibTreeItemVM child in container.AllItems)
                {
                    LibraryObjectVM found = Find(what, child);
                    if (found != null) return found;
                }
            }

            return null;
        }
        /// <summary>
        /// Gathers the definitions of every checked object under this library, in depth-first
        /// order.
        /// </summary>
        public IEnumerable<Def> GetCheckedLibObjDefinitions()
        {
            var defs = new List<Def>();
            FindCheckedDefinitions(this, defs);
            return defs;
        }
        private void FindCheckedDefinitions(LibTreeItemVM where, ICollection<Def> checkedItems)
        {
            LibraryObjectVM libObj = where as LibraryObjectVM;
            // Only a state of exactly true counts; null (mixed) and false are skipped.
            if (libObj != null && libObj.IsChecked == true) checkedItems.Add(libObj.Model);

            LibTreeItemVM container = where;
            if (container != null)
            {
                foreach (LibTreeItemVM child in container.AllItems)
                {
                    FindCheckedDefinitions(child, checkedItems);
                }
            }
        }
        /// <summary>
        /// Both dates are null when the library has no file source; otherwise they use the
        /// day.month.year format.
        /// </summary>
        public string CreatedDate => ModelLibrary.HasFileSource ? ModelLibrary.CreationTime.ToString("dd.MM.yyyy") : null;
        public string ChangedDate => ModelLibrary.HasFileSource ? ModelLibrary.ChangedTime.ToString("dd.MM.yyyy") : null;

        /// <summary>
        /// Re-reads the name from the model and raises notifications for the name and both dates so
        /// bindings refresh.
        /// </summary>
        public void UpdateFileProperties()
        {
            this.DisplayName = ModelLibrary.DisplayName;
            NotifyPropertyChanged("DisplayName");
            NotifyPropertyChanged("CreatedDate");
            NotifyPropertyChanged("ChangedDate");
        }

        /// <summary>
        /// Builds a new Icon from a bitmap resource on each call. DWG and current-document
        /// libraries share the DWG bitmap, and unknown source types return null.
        /// </summary>
        internal override System.Drawing.Icon GetIcon()
        {
            switch (LibFolderType)
            {
                case LibSourceType.DWG:
                    return BitMapToIcon.CreateIcon(Properties.Resources.DwgIcon);
                case LibSourceType.OLBX:
                    return BitMapToIcon.CreateIcon(Properties.Resources.OLBXIcon);
                case LibSourceType.CurrentDocument:
                    return BitMapToIcon.CreateIcon(Properties.Resources.DwgIcon);
                case LibSourceType.Catalogue:
                    return Resources.Catalogue;
                default:
                    return null;
            }
        }
        internal bool IsCatalogOrCurrentDwgLib()
        {
            if(LibFolderType == LibSourceType.Catalogue || LibFolderType == LibSourceType.CurrentDocument)
                return true;
            return false;
        }

        public string GetDirectoryName()
        {
            // Catalogue and current-document libraries return their display name rather than a
            // path. Other libraries return the directory of their file with a trailing backslash,
            // e.g. C:\Libs\a.dwg gives "C:\Libs\".
            if(LibFolderType == LibSourceType.Catalogue || LibFolderType == LibSourceType.CurrentDocument)
            {
                return this.DisplayName;
            }
            else
            {
                return ModelLibrary.File.DirectoryName + "\\";
            }
        }
    }
}
