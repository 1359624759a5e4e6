/*
 * Presents one library as a checkable, lazily loaded node in a library tree whose folders are
 * listed sorted by name. Until LoadChildren runs, the folder list holds one shared placeholder so
 * the tree can show an expander. Loading then replaces the placeholder with a view model for each
 * model folder. Check state moves down to folders through SetIsChecked and up to the parent
 * through VerifyCheckState, and setting IsChecked may also apply the same state to the other
 * selected sibling libraries. Recursive helpers walk AllItems to find a definition's view model or
 * to collect every checked definition.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using NetBase.VMs.Helpers;
using NetBase.Model.Libs;
using System.Drawing;
using NetBase.Views;
using NetBase.VMs.InteractionRequests;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    public class LibraryVM : LibTreeItemVM, ICheckBoxStatusUpdater
    {
        public ObservableCollection<LibraryFolderVM> LibFolders { get; } = new ObservableCollection<LibraryFolderVM>();

        public LibraryVM(Library library, LibTreeItemVM parent, CommandVM mainVM, LibTreeRootVM rootVM) : base(library.DisplayName, parent, mainVM)
        {
            ModelLibrary = library;
            RootVM = rootVM;

            LibFolderType = library.SourceType;

            // Seeds the placeholder before the view is built, so the node is shown as expandable
            // before its folders are loaded.
            ClearFolders(true);
            LibFoldersViewSource = CollectionViewSource.GetDefaultView(LibFolders) as ListCollectionView;
            LibFoldersViewSource.SortDescriptions.Add(new System.ComponentModel.SortDescription
                ("DisplayName", System.ComponentModel.ListSortDirection.Ascending));
            // Live sorting on DisplayName re-sorts a folder when its name changes after it was
            // added, not only when it is inserted.
            LibFoldersViewSource.IsLiveSorting = true;
            LibFoldersViewSource.LiveSortingProperties.Add("DisplayName");

            // The tree binds to Children, which wraps the sorted view rather than the raw
            // collection, so folders appear in name order.
            Children = new CompositeCollection
            {
                new CollectionContainer {Collection = LibFoldersViewSource}
            };
        }

        ListCollectionView LibFoldersViewSource { get; }
        public System.Collections.IList Children { get; }

        public override ICollection<LibTreeItemVM> AllItems
        {
            get
            {
                if (LibFolders.Count > 0)
                {
                    // Returns a new list, so callers may iterate while LibFolders changes; before
                    // loading it contains the placeholder folder.
                    return LibFolders.Cast<LibTreeItemVM>().ToList();
                }
                else return new List<LibTreeItemVM>();
            }
        }
        public Library ModelLibrary { get; }
        public LibTreeRootVM RootVM { get; }
        public LibSourceType LibFolderType { get; }
        /// <summary>
        /// Libraries built from the current document are the only source type that reports false.
        /// </summary>
        public bool CanLoadToCurrentDoc => LibFolderType != LibSourceType.CurrentDocument;

        public bool HasLoaded => !HasDummyChild;
        public override bool HasDummyChild
        {
            get
            {
                // The placeholder is one static instance shared by every library, so comparing by
                // reference is enough to recognise it.
                if (LibFolders.Count == 1 && LibFolders.First() == _DummyLibFolder)
                {
                    return true;
                }
                return false;
            }
        }

        readonly static LibraryFolderVM _DummyLibFolder = new LibraryFolderVM() { IsDummyItem = true };
        void ClearFolders(bool addDummyFolder = true)
        {
            LibFolders.Clear();
            if (addDummyFolder)
            {
                LibFolders.Add(_DummyLibFolder);
            }
        }
        public override void LoadChildren()
        {
            // Runs at most once: after loading, the placeholder is gone, so HasLoaded stays true
            // even when the model has no folders.
            if (HasLoaded) return;
            ModelLibrary.Load();
            // Removes the placeholder without adding a new one before the real folders are added.
            ClearFolders(false);

            foreach (var item in ModelLibrary.Folders)
            {
                LibFolders.Add(new LibraryFolderVM(this, item, this, MainVM));
            }

            if (LibFolders.Count > 0)
            {
                // Pushes this library's current state down to each new folder, with updateParent
                // false so the folders do not call back into this node while they are being
                // filled.
                LibFolders.ForEach(folder => folder.SetIsChecked(IsChecked, true, false));

                var ischecked = IsChecked;
                if(ischecked == true)
                {
                    SetIsChecked(true, true, false);
                }
            }
        }

        bool? _IsChecked = false;
        public override bool? IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                // The setter does not store the value itself; SetIsChecked does that, and the root
                // then refreshes its folder status.
                MultiSelectionSetIsChecked(value);
                RootVM.RefreshFolderStatus();
            }
        }

        private void MultiSelectionSetIsChecked(bool? status)
        {
            if (MainVM is LibLoadVM libLoadVM)
            {
                var selectedItems = libLoadVM.GetSelectedLibTreeItems();
                if (selectedItems.Count > 0)
                {
                    // Only a selection whose first item shares this node's parent is treated as a
                    // group; otherwise just this library is changed.
                    if ((selectedItems.First() as LibTreeItemVM).Parent == this.Parent)
                    {
                        // When this library is part of such a selection, every selected LibraryVM,
                        // this one included, gets the same state.
                        if (selectedItems.Contains(this))
                        {
                            foreach (var item in selectedItems)
                            {
                                // Windows folders in the same selection are skipped here, and
                                // so is every other item that is not a LibraryVM.
                                if (item is WindowsFolderVM) continue;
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
            // The early return on an unchanged value stops the loop that would otherwise form when
            // a child calls VerifyCheckState on this node.
            if (value == _IsChecked) return;
            _IsChecked = value;
            // A null (indeterminate) value is not pushed to the folders, because it is derived
            // from them rather than set on them.
            if (updateChildren && _IsChecked.HasValue)
            {
                // Children get updateParent false, so each folder does not ask this node to
                // re-check its state once per folder.
                LibFolders.ForEach(c => c.SetIsChecked(_IsChecked, true, false));
            }
            if (updateParent)
            {
                if (Parent is ICheckBoxStatusUpdater parentNode)
                    parentNode.VerifyCheckState();
            }
            NotifyPropertyChanged($"{nameof(IsChecked)}");
        }

        public void VerifyCheckState()
        {
            // Starts from the first folder's state and drops to null at the first difference:
            // folders true, true gives true; true, false gives null; no folders leaves null.
            bool? state = null;
            for (int i = 0; i < LibFolders.Count; ++i)
            {
                var current = LibFolders[i].IsChecked;
                if (LibFolders[i] == LibFolders.First())
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            // Stores the result without touching the folders and then passes the check up to this
            // node's own parent.
            SetIsChecked(state, false, true);
        }

        #region Find

        /// <summary>
        /// Depth-first search through AllItems that returns the first LibraryObjectVM whose Model
        /// equals the definition, or null if none matches.
        /// </summary>
        internal static LibraryObjectVM Find(LibObjectDefinition what, LibTreeItemVM where)
        {
            // A null definition throws, while a null subtree simply yields no match.
            if (what == null) throw new ArgumentNullException("Given argument to search for is null.");
            if (where == null)
                return null;

            if (where is LibraryObjectVM vm && what == vm.Model)
            {
                return vm;
            }
            else
            {
                var curVM = where;
                if (curVM != null)
                {
                    foreach (var item in curVM.AllItems)
                    {
                        var found = Find(what, item);
                        if (found != null) return found;
                    }
                }
                return null;
            }
        }

        #endregion

        #region CheckItems

        public IEnumerable<LibObjectDefinition> GetCheckedLibObjDefinitions()
        {
            var checkedLibObjects = new List<LibObjectDefinition>();
            FindCheckedDefinitions(this, checkedLibObjects);
            return checkedLibObjects;
        }

        /// <summary>
        /// Adds only definitions whose state is exactly true, but still descends into unchecked and
        /// indeterminate nodes, since a checked object can sit below them.
        /// </summary>
        private void FindCheckedDefinitions(LibTreeItemVM where, ICollection<LibObjectDefinition> checkedItems)
        {
            if(where is LibraryObjectVM vm)
            {
                if(vm.IsChecked == true)
                {
                    checkedItems.Add(vm.Model);
                }
            }
            var curVM = where;
            if (curVM != null)
            {
                foreach (var item in curVM.AllItems)
                {
                    FindCheckedDefinitions(item, checkedItems);
                }
            }
        }
        #endregion

        #region Dates

        /// <summary>
        /// Both dates are null when the library has no file source; otherwise they use a
        /// day.month.year format.
        /// </summary>
        public string CreatedDate => ModelLibrary.HasFileSource ? ModelLibrary.CreationTime.ToString("dd.MM.yyyy") : null;
        public string ChangedDate => ModelLibrary.HasFileSource ? ModelLibrary.ChangedTime.ToString("dd.MM.yyyy") : null;

        #endregion

        /// <summary>
        /// Copies the name from the model and raises change notices for the name and both date
        /// properties, so bindings read the new file values.
        /// </summary>
        public void UpdateFileProperties()
        {
            DisplayName = ModelLibrary.DisplayName;
            NotifyPropertyChanged("DisplayName");
            NotifyPropertyChanged("CreatedDate");
            NotifyPropertyChanged("ChangedDate");
        }

        #region Icons

        internal override Icon GetIcon()
        {
            switch (LibFolderType)
            {
                // DWG and current-document libraries use the same DWG bitmap, converted to an
                // icon.
                case LibSourceType.DWG:
                    return BitMapToIcon.CreateIcon( Properties.Resources.DwgIcon);
                case LibSourceType.OLBX:
                    return BitMapToIcon.CreateIcon(Properties.Resources.OLBXIcon);
                case LibSourceType.CurrentDocument:
                    return BitMapToIcon.CreateIcon(Properties.Resources.DwgIcon);
                case LibSourceType.Catalogue:
                    // The catalogue resource is returned as it stands, without going through
                    // BitMapToIcon.
                    return Properties.Resources.Catalogue;
                case LibSourceType.FileSys:
                // File-system and default libraries, and any type not listed, return no icon.
                case LibSourceType.Default:
                default:
                    return null;
            }
        }

        #endregion

        internal bool IsCatalogOrCurrentDwgLib()
        {
            if(LibFolderType == LibSourceType.Catalogue ||
                LibFolderType == LibSourceType.CurrentDocument)
            {
                return true;
            }
            return false;
        }

        public string GetDirectoryName() 
        {
            // Catalogue and current-document libraries give their display name instead of a path.
            if(LibFolderType == LibSourceType.Catalogue ||
                LibFolderType == LibSourceType.CurrentDocument)
            {
                return DisplayName;
            }
            // Other libraries give the folder of their file, ending in a backslash, so a file name
            // can be appended directly.
            return ModelLibrary.File.DirectoryName + "\\";
        }
    }
}
