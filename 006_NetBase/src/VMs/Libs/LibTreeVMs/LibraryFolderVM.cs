/*
 * Wraps one library folder as a checkable tree node, and its constructor recursively builds child
 * folder and object view models from the model folder. Children merges a name-sorted view of
 * subfolders with a view of object definitions ordered by the root's sorting settings, and both
 * views re-sort live on DisplayName. Check state flows down through SetIsChecked and back up
 * through VerifyCheckState on each parent, where null means the children disagree. Rename and move
 * first ask the model library and only then adjust the view model tree, so a refused operation
 * leaves the tree as it was.
 */
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.Libs;
using NetBase.Views;
using NetBase.VMs.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    public class LibraryFolderVM : LibTreeItemVM, ICheckBoxStatusUpdater
    {
        /// <summary>
        /// These initializers only last in the internal parameterless constructor; the main
        /// constructor replaces both collections with ones built from the model folder.
        /// </summary>
        public ObservableCollection<LibraryObjectVM> LibObjDefinitions { get; } = new ObservableCollection<LibraryObjectVM>();
        public ObservableCollection<LibraryFolderVM> LibFolders { get; } = new ObservableCollection<LibraryFolderVM>();


        /// <summary>
        /// Default collection views of the two child collections, kept so sorting can be changed
        /// later; these views, not the raw collections, are what Children exposes.
        /// </summary>
        private ListCollectionView DefsViewSource { get; }
        private DefinitionsSorter DefsSorter { get; }
        private ListCollectionView LibFoldersViewSource { get; } 

        public LibraryFolder ModelLibraryFolder { get; }
        public LibraryVM ModelLibraryVM { get; }
        public bool CanLoadToCurrentDoc => ModelLibraryVM.CanLoadToCurrentDoc;
        public Model.Libs.Library ModelLibrary => ModelLibraryVM.ModelLibrary;
        public IList Children { get; }
        /// <summary>
        /// Builds a new list on every read, with subfolders first and object definitions after, so
        /// callers that read it repeatedly pay for the copy each time.
        /// </summary>
        public override ICollection<LibTreeItemVM> AllItems
        {
            get
            {
                if (LibFolders.Count > 0 || LibObjDefinitions.Count > 0) 
                {
                    List<LibTreeItemVM> result = LibFolders.Cast<LibTreeItemVM>().ToList();
                    result.AddRange(LibObjDefinitions);
                    return result;
                }
                else
                {
                    return new List<LibTreeItemVM>();
                }                
            }
        }

        /// <summary>
        /// Tri-state: true or false when set directly, and null when VerifyCheckState finds
        /// children that disagree.
        /// </summary>
        private bool? _IsChecked = false;
        public override bool? IsChecked
        {
            get { return _IsChecked; }
            // The setter does not store the value itself; MultiSelectionSetIsChecked does, and
            // afterwards the root refreshes its folder status.
            set
            {
                MultiSelectionSetIsChecked(value);
                ModelLibraryVM.RootVM.RefreshFolderStatus();
            }
        }

        /// <summary>
        /// In a LibLoadVM, if this folder is part of a selection whose first item shares its
        /// parent, the new state is applied to every selected item. In every other case only this
        /// folder and its subtree change.
        /// </summary>
        private void MultiSelectionSetIsChecked(bool? status)
        {
            if (MainVM is LibLoadVM libLoadVM)
            {
                var parentsItems = libLoadVM.GetSelectedLibTreeItems(); 

                if (parentsItems.Count > 0)
                {
                    // Only the first selected item's parent is compared; if it differs from this
                    // folder's parent, the selection is ignored and just this folder changes.
                    if ((parentsItems.First() as LibTreeItemVM).Parent == this.Parent)
                    {
                        if (parentsItems.Contains(this))
                        {
                            foreach (var parent in parentsItems)
                            {
                                if (parent is LibraryFolderVM libraryFolderVM)
                                    libraryFolderVM.SetIsChecked(status, true, true);
                                else if (parent is LibraryObjectVM libraryObjectVM)
                                {
                                    // Objects are set through UpdateIsCheckedInVM so their own
                                    // setter does not re-enter the selection loop; their parent is
                                    // then verified here instead.
                                    libraryObjectVM.UpdateIsCheckedInVM(status);
                                    UpdateParentsCheckState(libraryObjectVM.Parent);
                                }                                    
                            }                                                    
                        }
                        else
                        {
                            SetIsChecked(status, true, true);
                        }
                    }
                    else
                    {
                        SetIsChecked(status, true, true);
                    }
                }
                else
                {
                            SetIsChecked(status, true, true);
                }
            }
            else
            {
                SetIsChecked(status, true, true);
            }
        }

        private void UpdateParentsCheckState(NetBase.VMs.Libs.Interfaces.ILibTreeItemVM parent)
        {
            if (parent is ICheckBoxStatusUpdater treeItemVM)
                treeItemVM.VerifyCheckState();
        }

        /// <summary>
        /// An unchanged value returns at once, which also ends the upward chain of VerifyCheckState
        /// calls once a folder's state stops changing.
        /// </summary>
        public void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (value == _IsChecked)
                return;

            _IsChecked = value;

            // A null value is never pushed down to the children. Subfolders get updateParent false
            // so that none of them re-verifies this folder while it is still being updated.
            if (updateChildren && _IsChecked.HasValue)
            {
                LibFolders.ForEach(folder => folder.SetIsChecked(_IsChecked, true, false));
                LibObjDefinitions.ForEach(def => def.UpdateIsCheckedInVM(_IsChecked));
            }
            if (updateParent)
            {                
                // The parent recomputes its state from all its children, which may in turn update
                // its own parent.
                UpdateParentsCheckState(this.Parent);                
            }
            NotifyPropertyChanged(nameof(IsChecked));
        }

        /// <summary>
        /// Derives the state from the children: all true gives true, all false gives false, and a
        /// mix such as true, true, false gives null. A folder with no children gets null. The
        /// result is applied without touching the children, but the parent is verified.
        /// </summary>
        public void VerifyCheckState()
        {
            bool? state = null;
            foreach (var child in AllItems)
            {
                var current = child.IsChecked;
                // AllItems returns a fresh list each time but holds the same item references, so
                // this comparison still finds the first child.
                if (child == AllItems.First())
                {
                    state = current;                    
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            SetIsChecked(state, false, true);
        }

        public string Name => ModelLibraryFolder?.Name;

        /// <summary>
        /// Reads and writes the localized text of the model's Description for the current country
        /// code, raising a change only when the text differs.
        /// </summary>
        public string Label
        {
            get => Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            set
            {
                if(Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
                {
                    Description.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
                    NotifyPropertyChanged(nameof(Label));
                }
            }
        }

        public Label Description => ModelLibraryFolder?.Description;
        public string CreatedDate => ModelLibraryFolder.CreationTime.ToString("dd.MM.yyyy");
        public string ChangedDate => ModelLibraryFolder.ChangedTime.ToString("dd.MM.yyyy");
        public LibSourceType LibType => ModelLibrary.SourceType;
        public string Material { get; } = string.Empty;

        /// <summary>
        /// ModelLibraryVM must be assigned before the child collections are built, because every
        /// child view model is created with it; the build recurses through the whole folder
        /// subtree.
        /// </summary>
        public LibraryFolderVM(LibraryVM modelLibraryVM, LibraryFolder libFolder, LibTreeItemVM parent, CommandVM mainVM) : base(libFolder.DisplayName, parent, mainVM)
        {            
            ModelLibraryVM = modelLibraryVM;
            ModelLibraryFolder = libFolder;
            LibFolders = GetLibTreeItems(libFolder);
            LibObjDefinitions = GetLibObjDefinitions(libFolder);
            DefsViewSource = System.Windows.Data.CollectionViewSource.GetDefaultView(LibObjDefinitions) as ListCollectionView;
            // Object definitions use the root's current sorting criteria and direction, while
            // subfolders always sort ascending by display name.
            DefsSorter = new DefinitionsSorter(ModelLibraryVM.RootVM.SortingCriteria, ModelLibraryVM.RootVM.SortingType);
            DefsViewSource.CustomSort = DefsSorter;
            DefsViewSource.IsLiveSorting = true;
            DefsViewSource.LiveSortingProperties.Add(nameof(LibraryObjectVM.DisplayName));
            LibFoldersViewSource = System.Windows.Data.CollectionViewSource.GetDefaultView(LibFolders) as ListCollectionView;
            LibFoldersViewSource.SortDescriptions.Add(new SortDescription(nameof(LibraryObjectVM.DisplayName), ListSortDirection.Ascending));
            LibFoldersViewSource.IsLiveSorting = true;
            LibFoldersViewSource.LiveSortingProperties.Add(nameof(LibraryObjectVM.DisplayName));
            // Subfolders are listed before object definitions in the merged children.
            Children = new CompositeCollection()
            {
                new CollectionContainer{Collection = LibFoldersViewSource },
                new CollectionContainer{Collection = DefsViewSource }
            };
        }

        

        /// <summary>
        /// A null model folder gives an empty collection.
        /// </summary>
        private ObservableCollection<LibraryObjectVM> GetLibObjDefinitions(LibraryFolder libFolder)
        {
            if (libFolder == null)
                return new ObservableCollection<LibraryObjectVM>();

            var result = new ObservableCollection<LibraryObjectVM>();
            foreach (var libraryObject in libFolder.Items)
            {
                result.Add(new LibraryObjectVM(ModelLibraryVM, libraryObject, this, MainVM));
            }
            return result;
        }

        private ObservableCollection<LibraryFolderVM> GetLibTreeItems(LibraryFolder libFolder)
        {
            if (libFolder == null)
                return new ObservableCollection<LibraryFolderVM>();

            var result = new ObservableCollection<LibraryFolderVM>();
            foreach (var folder in libFolder.Folders)
            {
                result.Add(new LibraryFolderVM(ModelLibraryVM, folder, this, MainVM));
            }
            return result;
        }

        /// <summary>
        /// Builds a placeholder node with no model, library or views; its child collections stay
        /// the empty ones from the initializers.
        /// </summary>
        internal LibraryFolderVM() : base("Dummy", null, null)
        {

        }

        /// <summary>
        /// Assigning a new sorter re-sorts only this folder's object definitions using the root's
        /// current settings; subfolders are not visited here.
        /// </summary>
        internal void ApplySortCriteria()
        {            
            DefsViewSource.CustomSort = new DefinitionsSorter(ModelLibraryVM.RootVM.SortingCriteria, ModelLibraryVM.RootVM.SortingType);            
        }

        /// <summary>
        /// The view model takes the display name back from the model only when the model rename
        /// succeeds.
        /// </summary>
        internal void Rename(string newName)
        {
            if (ModelLibrary.Rename(ModelLibraryFolder, newName))
            {
                DisplayName = ModelLibraryFolder.DisplayName;
                NotifyPropertyChanged(nameof(Name));
                NotifyPropertyChanged(nameof(DisplayName));
            }            
        }

        /// <summary>
        /// Only folder or library parents are handled; any other parent type throws.
        /// </summary>
        private void RemoveFromParent()
        {
            if (Parent is LibraryFolderVM folderVM)
            {
                folderVM.LibFolders.Remove(this);
            }
            else if (Parent is LibraryVM libraryVM)
            {
                libraryVM.LibFolders.Remove(this);
            }
            else
            {
                throw new Exception("unknown type of parent");
            }
        }

        /// <summary>
        /// Returns false when the folder already sits at the root or the model refuses the move.
        /// The model moves first; then this node leaves its old parent's collection, takes the root
        /// as its parent and joins the root's folders.
        /// </summary>
        internal bool MoveToRoot()
        {
            LibraryVM root = ModelLibraryVM;
            if (Parent == root)
                return false;

            if (!root.ModelLibrary.MoveToRoot(ModelLibraryFolder))
                return false;

            RemoveFromParent();
            Parent = root;
            root.LibFolders.Add(this);

            DisplayName = ModelLibraryFolder.DisplayName;
            NotifyPropertyChanged(nameof(Name));
            NotifyPropertyChanged(nameof(DisplayName));

            return true;
        }

        /// <summary>
        /// Follows the same sequence as MoveToRoot but into targetFolder; a target equal to the
        /// current parent returns false before the model is asked.
        /// </summary>
        internal bool MoveTo(LibraryFolderVM targetFolder)
        {
            if (Parent == targetFolder)
                return false;

            if (!ModelLibraryVM.ModelLibrary.Move(ModelLibraryFolder, targetFolder.ModelLibraryFolder))
                return false;

            RemoveFromParent();
            Parent = targetFolder;
            targetFolder.LibFolders.Add(this);

            DisplayName = ModelLibraryFolder.DisplayName;
            NotifyPropertyChanged(nameof(Name));
            NotifyPropertyChanged(nameof(DisplayName));

            return true;
        }

        /// <summary>
        /// Walks the model parent chain upward from the item until it reaches this folder or runs
        /// out. Example: for an object in folder C, under B, under this folder A, the walk visits
        /// C, then B, then A, and returns true.
        /// </summary>
        internal bool IsAncestorOfOrEqualTo(LibTreeItemVM item)
        {            
            if (item is LibraryObjectVM libraryObjectVM)
                return IsAncestorOf(libraryObjectVM.Model);
            if (item is LibraryFolderVM libraryFolderVM)
                return IsAncestorOfOrEqualTo(libraryFolderVM.ModelLibraryFolder);
            return false;
        }

        internal bool IsAncestorOf(LibObjectDefinition obj)
        {
            return IsAncestorOfOrEqualTo(obj.Parent);
        }

        internal bool IsAncestorOfOrEqualTo(LibraryFolder folder)
        {
            // A null parent means the walk passed the top of the model tree without meeting this
            // folder.
            if (folder == null)
                return false;
            if (ModelLibraryFolder == folder)
                return true;
            return IsAncestorOfOrEqualTo(folder.Parent);
        }

        public bool IsLabelEditable
        {
            get
            {
                // Labels are editable only when the tree belongs to the edit view model.
                if (MainVM is LibEditVM)
                    return true;
                else
                    return false;
            }
        }

        private ICommand _CmdEditLabel;
        public ICommand CmdEditLabel
        {
            get
            {
                if (_CmdEditLabel == null)
                {
                    // The command is created once, on first read. The label is saved only when the
                    // dialog returns 1; then the model description is updated, the display name
                    // re-read and the root marked as changed.
                    _CmdEditLabel = new RelayCommand((o) =>
                    {
                        string label = string.Empty;
                        if (Dlg.LabelEdit(new DlgEnv(), ref label, 0, Description.ToFormattedLabel(), "-1") == 1)
                        {
                            ModelLibrary.UpdateDescription(ModelLibraryFolder, label);
                            DisplayName = ModelLibraryFolder.DisplayName;
                            NotifyPropertyChanged(nameof(Label));
                            NotifyPropertyChanged(nameof(DisplayName));
                            ModelLibraryVM.RootVM.SetChangedFlag(true);
                        }
                    }, (o) => IsLabelEditable);
                }
                return _CmdEditLabel;
            }
        }
        public bool HasItems => AllItems.Count > 0;

        /// <summary>
        /// Searches depth first: direct object definitions, then each subfolder recursively,
        /// stopping at the first invisible object.
        /// </summary>
        internal bool ContainsHiddenObjects()
        {
            if (LibObjDefinitions.Any(x => !x.IsVisible))
            {
                return true;
            }
            foreach (LibraryFolderVM subFolder in LibFolders)
            {
                if (subFolder.ContainsHiddenObjects())
                {
                    return true;
                }
            }
            return false;
        }

        internal override Icon GetIcon()
        {
            return SystemShellIcons.FolderLarge;
        }
    }

}
