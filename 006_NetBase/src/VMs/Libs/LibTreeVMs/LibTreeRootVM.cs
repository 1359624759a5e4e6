/*
 * Runs the library tree in the load, edit, save and use dialogs. It builds the top-level nodes
 * (the current library, the catalogue in load and use dialogs, and the Windows folders) and keeps
 * the type filter, sort order, selection, view buttons and preview in step with them. It also
 * offers commands to delete, rename, cut, copy, paste, create folders, test, purge and import
 * definitions. Refresh is the central rebuild: it creates the node view models, resets the filter,
 * filters and sorts, reselects the previous item and redraws the buttons and preview. Selection
 * flows from SelectedLibTreeItems through its change handler into CurrentTreeItem, whose setter
 * updates the preview, the buttons and the status texts. The allowed actions depend on the
 * concrete type of MainVM.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NetBase.ExtendedData;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    using GdxFolder;
    using Interfaces;
    using Model.Libs;
    using VMs.Helpers;
    using Views;
    using Views.Controls;
    using Views.CommandViews.Controls;


    public partial class LibTreeRootVM : BaseVM, IGdxViewControl
    {
        /// <summary>
        /// Message constants shared by all instances; each pairs a text key with a fallback text
        /// for confirmations about continuing and about removing folders or referenced definitions.
        /// </summary>
        private static readonly Message _MessageContinue = new Message("PB_097", "Vorgang fortsetzen?");
        private static readonly Message _MessageWarning = new Message("PB_098", "Achtung!");
        private static readonly Message _MessageWarningDeleteMultiple = new Message("PB_096", "Alle untergeordneten Elemente werden entfernt.");
        private static readonly Message _MessageWarningDeleteSingle = new Message("ATH_LIB_105", "Diese Definition wird referenziert. Andere Definitionen können durch das Entfernen ungültig werden.");
        private static readonly Message _MessageWarningDeleteMultipleRefs = new Message("ATH_LIB_106", "Dieser Ordner enthält referenzierte Definitionen. Andere Definitionen können durch das Entfernen ungültig werden.");

        /// <summary>
        /// The select-all entry and the separator at the top of the type-filter list. The
        /// select-all entry's IsChecked is recomputed from the per-type items whenever one of those
        /// changes.
        /// </summary>
        private readonly FilterItem _FilterItemAll = FilterItem.CreateFilterAllItem();
        private readonly FilterItem _SeparatorItem = FilterItem.CreateSeparatorItem();

        /// <summary>
        /// Backing field of CurrentTreeItem. It is null with no selection, the item itself with one
        /// selection, or a MultiLibTreeItemVM wrapping several selected items.
        /// </summary>
        private ILibTreeItemVM _CurrentTreeItem;
        /// <summary>
        /// Each command is created on the first read of its property and cached here, so every
        /// binding receives the same instance.
        /// </summary>
        private System.Windows.Input.ICommand _CmdExpand;
        private System.Windows.Input.ICommand _CmdViewDirection;
        private System.Windows.Input.ICommand _CmdViewType;
        private System.Windows.Input.ICommand _CmdJumpToRef;
        private System.Windows.Input.ICommand _CmdDelete;
        private System.Windows.Input.ICommand _CmdRename;
        private System.Windows.Input.ICommand _CmdTest;
        private System.Windows.Input.ICommand _CmdLibCleanUp;

        private System.Windows.Input.ICommand _CmdPaste;
        private System.Windows.Input.ICommand _CmdUpdateFilter;
        private System.Windows.Input.ICommand _CmdSortCriteria;
        private System.Windows.Input.ICommand _CmdSortType;
        private System.Windows.Input.ICommand _CmdNewFolder;
        private System.Windows.Input.ICommand _CmdCut;
        private System.Windows.Input.ICommand _CmdCopy;

        /// <summary>
        /// Supplies preview drawings and, per object type, the allowed and default view directions
        /// and view modes.
        /// </summary>
        private readonly ILibObjectPreviewFactory _PreviewFactory;

        /// <summary>
        /// Start values only; selecting a definition resets them to the defaults the preview
        /// factory gives for its type.
        /// </summary>
        private ViewDirection _CurrentViewDirection = ViewDirection.TopView;
        private ViewType _CurrentViewType = ViewType.Standard;
        /// <summary>
        /// The type the tree was opened for; None means no restriction. It seeds _CurrentFilter on
        /// every Refresh and narrows the cleanup check and the imports.
        /// </summary>
        private LibraryObjectType _DefaultFilter;
        /// <summary>
        /// When set, ApplyFilter also hides definitions that are referenced but not used.
        /// </summary>
        private bool _FilterReferences;

        private System.Windows.Input.ICommand _CmdLoadToCurrentDwg;
        /// <summary>
        /// Records whether ItemToPaste was cut or copied; None means no paste is pending.
        /// </summary>
        private DefinitionCommands _ActiveCommand;
        /// <summary>
        /// View modes offered per library type, chosen in UpdateViewModesVisibility. Only the join
        /// list leaves out Standard.
        /// </summary>
        private readonly List<ViewType> _StandarOnlyButton = new List<ViewType>() {ViewType.Standard};

        private readonly List<ViewType> _ESheetButtons = new List<ViewType>()
            {ViewType.Standard, ViewType.Unwind};

        private readonly List<ViewType> _BgrButtons = new List<ViewType>()
            {ViewType.Standard, ViewType.HiddenView};

        private readonly List<ViewType> _RasterButtons = new List<ViewType>()
            {ViewType.Standard, ViewType.Raster};
        private readonly List<ViewType> _JoinButtons = new List<ViewType>()
            {ViewType.JoinLeft, ViewType.JoinRight};

        /// <summary>
        /// Top-level nodes bound to the tree, in this order: the current library if there is one,
        /// the catalogue in load and use dialogs, then one node per Windows folder.
        /// </summary>
        public ObservableCollection<LibTreeItemVM> LibTreeItems { get; } = new ObservableCollection<LibTreeItemVM>();

        /// <summary>
        /// Mirror of the view's selection. The change handler ignores Reset notifications, so
        /// ClearSelection also sets CurrentTreeItem to null itself.
        /// </summary>
        public RangeObservableCollection<object> SelectedLibTreeItems { get; } =
            new RangeObservableCollection<object>();

        /// <summary>
        /// Preview drawing. It is cleared and then replaced only when the factory returns a new
        /// one, so a failed or missing preview leaves an empty drawing.
        /// </summary>
        public Gdx CurrentPreview { get; private set; } = new Gdx();

        /// <summary>
        /// Entries of the type-filter list: the select-all item, the separator, then one item per
        /// known object type. The property is assigned a new set rather than changed in place, and
        /// a property-change notification follows.
        /// </summary>
        public ICollection<FilterItem> UsedObjectTypes { get; private set; } = new HashSet<FilterItem>();

        /// <summary>
        /// Object types currently shown. Definitions of type None bypass this set and stay visible.
        /// </summary>
        private ISet<LibraryObjectType> _CurrentFilter = new HashSet<LibraryObjectType>();

        /// <summary>
        /// One filter item per object type found in a loaded library, plus the default filter. Its
        /// keys are the types the select-all item switches on.
        /// </summary>
        private Dictionary<LibraryObjectType, FilterItem> _DictFilterItems =
            new Dictionary<LibraryObjectType, FilterItem>();

        /// <summary>
        /// Collapsed unless the factory offers at least one view direction for the selected type.
        /// </summary>
        public System.Windows.Visibility ViewButtonVisibility { get; private set; } = Visibility.Collapsed;

        /// <summary>
        /// Built with Visible and Collapsed as its two values. The Update methods below clear it
        /// and add the entries allowed for the selected type.
        /// </summary>
        public KeyValueMap<ViewType, Visibility> ViewModeVisibility { get; } =
            new KeyValueMap<ViewType, Visibility>(Visibility.Visible, Visibility.Collapsed);

        public KeyValueMap<ViewDirection, Visibility> ViewDirectionVisibility { get; } =
            new KeyValueMap<ViewDirection, Visibility>(Visibility.Visible, Visibility.Collapsed);

        /// <summary>
        /// Read and changed by the sort commands. Changing these values does not re-sort by itself;
        /// ApplySortingCriteria must follow.
        /// </summary>
        private SortingCriterias _SortingCriteria = SortingCriterias.DisplayName;
        private SortingTypes _SortingType = SortingTypes.Ascending;

        /// <summary>
        /// Definitions passed to imports into the current library. Being a set, it holds each
        /// definition once however often it is imported.
        /// </summary>
        public ISet<LibObjectDefinition> ImportedDefinitions { get; } = new HashSet<LibObjectDefinition>();






        /// <summary>
        /// Opens the tree over a library collection. Libraries, CurrentLibrary, LibObjectTest and
        /// Preselection must be set before Refresh, which uses them. PreselectTheItem runs last
        /// because it searches the nodes Refresh has built.
        /// </summary>
        public LibTreeRootVM(Libraries libraries, CommandVM mainVM, ILibObjectPreviewFactory previewFactory,
            ILibObjectTest libObjectTest, LibObjectDefinition preselection, LibraryObjectType defaultFilter)
        {
            // Refresh clears the filter and adds the default again, so this early add only matters
            // until then.
            _DefaultFilter = defaultFilter;
            if (LibraryObjectType.None != defaultFilter)
            {
                _CurrentFilter.Add(defaultFilter);
            }
            _PreviewFactory = previewFactory;

            Libraries = libraries;
            CurrentLibrary = libraries.CurrentLibrary;

            LibObjectTest = libObjectTest;

            Preselection = preselection;

            Refresh(mainVM);
            PreselectTheItem();
        }

        /// <summary>
        /// Opens the tree over one library without a library collection. Libraries stays null, so
        /// no catalogue or Windows-folder nodes are added and nothing is preselected. The optional
        /// delegate receives change notifications in edit mode.
        /// </summary>
        public LibTreeRootVM(Library currentLibrary, CommandVM mainVM, ILibObjectPreviewFactory previewFactory,
            ILibObjectTest libObjectTest, LibraryObjectType defaultFilter,
            SetModelChangedFlag setModelChanged = null)
        {
            _DefaultFilter = defaultFilter;
            if (LibraryObjectType.None != defaultFilter)
            {
                _CurrentFilter.Add(defaultFilter);
            }
            _PreviewFactory = previewFactory;

            CurrentLibrary = currentLibrary;

            LibObjectTest = libObjectTest;

            SetModelChanged = setModelChanged;

            Refresh(mainVM);
        }

        /// <summary>
        /// Rebuilds every top-level node from the models and resets the filter to the default. It
        /// then filters, sorts, reselects the previous item by model id, and redraws the view
        /// buttons and the preview. It is used at construction and after a purge.
        /// </summary>
        public void Refresh(CommandVM mainVM)
        {
            MainVM = mainVM;

            SelectedLibTreeItems.CollectionChanged += SelectedLibTreeItemsCollectionHasChanged;

            // The old node view models are dropped here; any selection still pointing at them is
            // carried over by ClearAndReSelectItem below.
            LibTreeItems.Clear();

            if (CurrentLibrary != null)
            {
                // The current library is loaded at once so that its object types can fill the
                // filter list.
                CurrentLibraryVM = new LibraryVM(CurrentLibrary, null, MainVM, this);
                CurrentLibraryVM.LoadChildren();

                LibTreeItems.Add(CurrentLibraryVM);

                // Example with a default filter of None: _CurrentFilter ends up empty and the
                // select-all item checked. UpdateUsedObjectTypes then checks every found type and
                // fills _CurrentFilter with all of them. With a default type X, only X starts
                // checked.
                _DictFilterItems.Clear();
                _CurrentFilter.Clear();
                if (LibraryObjectType.None != _DefaultFilter)
                {
                    _CurrentFilter.Add(_DefaultFilter);
                }
                _FilterItemAll.IsChecked = _CurrentFilter.Count == 0;

                // The dictionary was just cleared, so UpdateUsedObjectTypes registers every type
                // again and replaces this empty set with the full list.
                UsedObjectTypes = new HashSet<FilterItem>();
                UpdateUsedObjectTypes(CurrentLibrary);
            }

            if (Libraries != null)
            {
                // The catalogue node is added only for the load and use dialogs.
                if (mainVM is LibLoadVM || mainVM is ObjUseVM)
                {
                    if (Libraries.Catalogue != null)
                    {
                        LibTreeItems.Add(new LibraryVM(Libraries.Catalogue, null, MainVM, this));
                    }
                }

                foreach (var winFolder in Libraries.Folders)
                {
                    LibTreeItems.Add(new WindowsFolderVM(winFolder, (LibTreeItemVM)null, MainVM, this));
                }
            }

            // Filtering and sorting run before the reselection, so the search for the previous
            // item walks the finished tree.
            ApplyFilter();
            ApplySortingCriteria();

            ClearAndReSelectItem();
            
            // These calls come after the reselection because they depend on the type of
            // CurrentTreeItem.
            UpdateViewModesVisibility();
            UpdateViewDirectionVisibility();

            UpdatePreview();
        }

        /// <summary>
        /// Turns the selection into CurrentTreeItem: no items gives null, one item gives that item,
        /// more give a MultiLibTreeItemVM. The handler does nothing while DisableUpdate is set or
        /// when the collection reports a Reset.
        /// </summary>
        private void SelectedLibTreeItemsCollectionHasChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (DisableUpdate) return;
            if (e.Action == NotifyCollectionChangedAction.Reset) return;

            if (SelectedLibTreeItems.Count == 0)
            {
                CurrentTreeItem = null;
                return;
            }

            if (SelectedLibTreeItems.Count == 1)
            {
                // A selected object that is not a LibTreeItemVM becomes null here, which the rest
                // of the class treats as no selection.
                CurrentTreeItem = SelectedLibTreeItems.First() as LibTreeItemVM;
                return;
            }

            // Cast throws if any selected object is not a LibTreeItemVM. The wrapper receives the
            // parent of the first selected item.
            CurrentTreeItem = new MultiLibTreeItemVM(SelectedLibTreeItems.Cast<LibTreeItemVM>().ToList(),
                (SelectedLibTreeItems.First() as LibTreeItemVM).Parent, this);
        }

        public Libraries Libraries { get; }

        /// <summary>
        /// Reloads the file properties of the current library node and tells the view to reread the
        /// library name and the folder path.
        /// </summary>
        public void RefreshLibraryProperties()
        {
            if (CurrentLibraryVM != null)
            {
                CurrentLibraryVM.UpdateFileProperties();
            }

            NotifyPropertyChanged("CurrentLibraryName");
            NotifyPropertyChanged("LibraryFolderPath");
        }

        public Library CurrentLibrary { get; }
        private LibraryVM CurrentLibraryVM { get; set; }
        public UseType CurrentUseType { get; set; }

        public string CurrentLibraryName
        {
            get
            {
                // With no current library, for example when the library collection has none, the
                // name is empty.
                if (CurrentLibrary == null) return string.Empty;

                return CurrentLibrary.DisplayName;
            }
        }

        public CommandVM MainVM { get; private set; }

        /// <summary>
        /// Set only around the Clear in SelectLibTreeItemVM, so that clearing does not change
        /// CurrentTreeItem.
        /// </summary>
        protected bool DisableUpdate { get; set; }

        /// <summary>
        /// Changing the value re-filters the whole tree immediately; setting the same value does
        /// nothing.
        /// </summary>
        public bool FilterReferences
        {
            get { return _FilterReferences; }
            set
            {
                if (_FilterReferences != value)
                {
                    _FilterReferences = value;
                    ApplyFilter();
                    NotifyPropertyChanged("FilterReferences");
                }
            }
        }

        /// <summary>
        /// True only when the library collection is of the Bar or Bgr type.
        /// </summary>
        public bool ShowReferenceFilter
        {
            get { return Libraries.LibraryType.Value == LibraryType.Bar || Libraries.LibraryType.Value == LibraryType.Bgr; }
        }

        /// <summary>
        /// The list holds the select-all item and the separator, so more than three entries means
        /// at least two real types. Example: select-all, separator and one type make 3, and the
        /// filter stays disabled. Panel use disables it regardless of the count.
        /// </summary>
        public bool IsTypeFilterEnabled
        {
            get
            {
                return CurrentUseType != UseType.PanelUse && UsedObjectTypes.Count > 3;
            }
        }

        /// <summary>
        /// Adds filter items for object types of lib, and for the default filter, that are not yet
        /// in the dictionary. Existing items keep their check state, so expanding further libraries
        /// does not undo the user's choices.
        /// </summary>
        private void UpdateUsedObjectTypes(Library lib)
        {
            // True when the user has narrowed the filter. New types are then checked only if they
            // are already in _CurrentFilter; otherwise every new type starts checked.
            bool chkCompleteFilter = !_FilterItemAll.IsChecked;

            var refresh = false;
            foreach (LibraryObjectType type in lib.GetContainedObjectTypes())
            {
                if (!_DictFilterItems.ContainsKey(type))
                {
                    var isChecded = !chkCompleteFilter || _CurrentFilter.Contains(type);
                    _DictFilterItems[type] = new FilterItem(type, isChecded);
                    refresh = true;
                }
            }

            if (LibraryObjectType.None != _DefaultFilter && !_DictFilterItems.ContainsKey(_DefaultFilter))
            {
                var isChecded = !chkCompleteFilter || _CurrentFilter.Contains(_DefaultFilter);
                _DictFilterItems[_DefaultFilter] = new FilterItem(_DefaultFilter, isChecded);
                refresh = true;
            }

            // Recomputed even when no type was added. Example: a default filter X that is the only
            // type present leaves the select-all item checked.
            _FilterItemAll.IsChecked = _DictFilterItems.Values.All(x => x.IsChecked);

            // The list is rebuilt only when a type was added, in the order select-all, separator,
            // then the dictionary's items.
            if (refresh)
            {
                var sortList = new HashSet<FilterItem>();
                sortList.Add(_FilterItemAll);
                sortList.Add(_SeparatorItem);

                foreach(var sorted in _DictFilterItems.Values)
                {
                    sortList.Add(sorted);
                }

                // With no narrowing, the shown set widens to every known type, so types found in a
                // newly expanded library are visible at once.
                if (!chkCompleteFilter)
                {
                    _CurrentFilter = new HashSet<LibraryObjectType>(_DictFilterItems.Keys);
                }

                UsedObjectTypes = sortList;
                NotifyPropertyChanged("UsedObjectTypes");
            }

            // The list length may have changed, and with it whether the type filter is enabled.
            NotifyPropertyChanged("IsTypeFilterEnabled");
        }

        /// <summary>
        /// Sets IsVisible on every definition and folder below the top-level nodes from
        /// _CurrentFilter and FilterReferences. Libraries that are not loaded are skipped;
        /// LoadTreeItemVM filters them when they are expanded.
        /// </summary>
        private void ApplyFilter()
        {
            if (LibTreeItems.Count > 0)
            {
                foreach (var item in LibTreeItems)
                {
                    var lib = item as LibraryVM;
                    if (lib != null)
                    {
                        ApplyFilter(lib);
                    }
                    else
                    {
                        var winFolder = item as WindowsFolderVM;
                        if (winFolder != null)
                        {
                            ApplyFilter(winFolder);
                        }
                        else
                        {
                            var libFolder = item as LibraryFolderVM;
                            if (libFolder != null)
                            {
                                ApplyFilter(libFolder);
                            }
                        }
                    }
                }
            }
        }

        private void ApplyFilter(LibraryVM lib)
        {
            // A library whose children are not loaded has no folder view models to filter yet.
            if (!lib.HasLoaded) return;

            foreach (var libFolder in lib.LibFolders)
            {
                ApplyFilter(libFolder);
            }
        }

        /// <summary>
        /// Sub-folders are handled first because this folder's visibility depends on the visibility
        /// they have just received.
        /// </summary>
        private void ApplyFilter(LibraryFolderVM folder)
        {
            foreach (var subFolder in folder.LibFolders)
            {
                ApplyFilter(subFolder);
            }

            foreach (var item in folder.LibObjDefinitions)
            {
                // Dummy items are left untouched by the filter.
                if (!item.IsDummyItem)
                {
                    // immer anzeigen, da eh nicht auswahlbar
                    if (LibraryObjectType.None == item.ObjectType)
                    {
                        item.IsVisible = true;
                    }
                    else
                    {
                        // Filtereinstellung anwenden
                        item.IsVisible = _CurrentFilter.Contains(item.ObjectType);

                        // Referenzfilter anwenden, falls Objekt anzeigbar
                        if (FilterReferences && item.IsVisible)
                        {
                            // With the reference filter on, a definition stays visible if it is
                            // used or not referenced. Example: IsUsed false and IsReferenced true
                            // gives false, so only referenced but unused definitions disappear.
                            item.IsVisible = item.Model.IsUsed || !item.Model.IsReferenced;
                        }

                        // Im Fall von nicht sichtbarem und Auswahl "löschen"
                        if (item.IsSelected && !item.IsVisible)
                        {
                            // Hiding a selected definition drops the entire selection, so no
                            // hidden item remains current.
                            ClearSelection();
                        }
                    }
                }
            }

            // In the edit and save dialogs every folder stays visible, even an empty one.
            // Elsewhere a folder is shown only if at least one of its definitions or sub-folders
            // is visible.
            var isSavingOrEditing = MainVMType == MainVMTypes.Edit || MainVMType == MainVMTypes.Save;
            var anyChildrenIsVisible = folder.LibObjDefinitions.Any(item => item.IsVisible) || folder.LibFolders.Any(item => item.IsVisible);

            folder.IsVisible = isSavingOrEditing || anyChildrenIsVisible;
        }

        /// <summary>
        /// Recurses through loaded Windows folders into their sub-folders and libraries; folders
        /// that are not loaded are skipped.
        /// </summary>
        private void ApplyFilter(WindowsFolderVM windowsFolderVM)
        {
            if (!windowsFolderVM.HasLoaded) return;

            foreach (var subWinFolder in windowsFolderVM.SubFolders)
            {
                ApplyFilter(subWinFolder);
            }

            foreach (var library in windowsFolderVM.Libraries)
            {
                ApplyFilter(library);
            }
        }

        /// <summary>
        /// Receives the filter item the user toggled and reads its current IsChecked. For the
        /// select-all item it switches every type on or off; for a single type it adds or removes
        /// that type and recomputes the select-all item. The tree is then re-filtered.
        /// </summary>
        public System.Windows.Input.ICommand CmdUpdateFilter
        {
            get
            {
                if (_CmdUpdateFilter == null)
                {
                    _CmdUpdateFilter = new RelayCommand(o =>
                    {
                        var filterItem = o as FilterItem;
                        if ( filterItem != null )
                        {
                            var type = filterItem.ObjType;
                            // Items for types missing from the dictionary are ignored unless they
                            // are the select-all item.
                            if (_DictFilterItems.ContainsKey(type) || filterItem.IsSelectAllItem)
                            {
                                if ( filterItem.IsSelectAllItem )
                                {
                                    if (filterItem.IsChecked)
                                    {
                                        _CurrentFilter.Clear();
                                        // A new set is assigned, so _CurrentFilter holds exactly
                                        // the known types.
                                        _CurrentFilter = new HashSet<LibraryObjectType>(_DictFilterItems.Keys);

                                        ChangeStateOfFilterItem(true);
                                    }
                                    else
                                    {
                                        _CurrentFilter.Clear();

                                        ChangeStateOfFilterItem(false);
                                    }
                                }
                                else
                                {
                                    if (_DictFilterItems[type].IsChecked)
                                    {
                                        _CurrentFilter.Add(type);
                                    }
                                    else
                                    {
                                        _CurrentFilter.Remove(type);
                                    }

                                    // Example: unchecking one of three types leaves the select-all
                                    // item unchecked; checking it again makes the select-all item
                                    // checked.
                                    _FilterItemAll.IsChecked = _DictFilterItems.Values.All(x => x.IsChecked);
                                }

                                ApplyFilter();
                            }
                        }
                    });
                }
                return _CmdUpdateFilter;
            }
        }

        /// <summary>
        /// Sets only the per-type items; the select-all item keeps the state the user just gave it.
        /// </summary>
        private void ChangeStateOfFilterItem(bool ischecked)
        {
            foreach (var filterItem in _DictFilterItems.Values)
            {
                filterItem.IsChecked = ischecked;
            }
        }

        /// <summary>
        /// Placeholder 0 takes the number of definitions in the folder and placeholder 1 the number
        /// of them that are checked.
        /// </summary>
        private static readonly Message _MsgCurrentFolderStatus = new Message("ATH_LIB_099", "{0} Elemente im Ordner, {1} Elemente fokussiert");

        /// <summary>
        /// Builds the path text for the current item. A library gives its name, a folder its chain
        /// of names including itself, and a definition the chain of its parent folders. Windows
        /// folders and null give null. For the catalogue or current-drawing library the chain stops
        /// below the library, and a single backslash is put in front instead of the name.
        /// </summary>
        private string FindLibraryFolderPath(ILibTreeItemVM libTreeitem)
        {
            string libraryFolderPath = string.Empty;
            switch (libTreeitem)
            {
                case LibraryVM libraryVM:
                    if (libraryVM.IsCatalogOrCurrentDwgLib())
                    {
                        // Example: the catalogue node itself shows just a backslash, since the
                        // empty text gets only the prefix.
                        libraryFolderPath = PrependString(string.Empty, "\\", false);
                        break;
                    }
                    libraryFolderPath = libraryVM.DisplayName;
                    break;
                case LibraryFolderVM libraryFolderVM:
                    if (libraryFolderVM.ModelLibraryVM.IsCatalogOrCurrentDwgLib())
                    {
                        // Example: folder G inside folder F of the catalogue gives a backslash
                        // followed by F\G\.
                        libraryFolderPath = PrependString(FindLibFolderPath(libTreeitem, true), "\\", false);
                        break;
                    }
                    libraryFolderPath = FindLibFolderPath(libTreeitem, true);
                    break;
                case LibraryObjectVM libraryObjectVM:
                    if (libraryObjectVM.ModelLibraryVM.IsCatalogOrCurrentDwgLib())
                    {
                        libraryFolderPath = PrependString(FindLibFolderPath(libTreeitem, false), "\\", false);
                        break;
                    }
                    libraryFolderPath = FindLibFolderPath(libTreeitem, false);
                    break;
                case WindowsFolderVM winFolderVM:
                    libraryFolderPath = null;
                    break;
                // A multi-selection shows the path of its first item's parent.
                case MultiLibTreeItemVM multiLibTreeItemVM:
                    libraryFolderPath = FindLibraryFolderPath(multiLibTreeItemVM);
                    break;
            }

            return libraryFolderPath;
        }

        /// <summary>
        /// Uses the parent of the first selected item and returns null when that item has no
        /// parent.
        /// </summary>
        private string FindLibraryFolderPath(MultiLibTreeItemVM multiLibTreeItem)
        {
            ILibTreeItemVM lastTreeParent = multiLibTreeItem.SelectedLibTreeItems.First()
                .Parent;
            if (lastTreeParent != null)
            {
                return FindLibraryFolderPath(lastTreeParent);
            }
            return null;
        }

        /// <summary>
        /// Walks up from the item, or from its parent when isSelfInclusive is false, and prefixes
        /// each display name with a backslash after it. Example: definition in G, in F, in library
        /// A in a load dialog gives A\F\G\. The walk stops at a Windows folder, at null, or at a
        /// library that CanLoop rejects.
        /// </summary>
        private string FindLibFolderPath(ILibTreeItemVM libTreeItemVM, bool isSelfInclusive)
        {
            ILibTreeItemVM currentValue = isSelfInclusive ? libTreeItemVM : libTreeItemVM.Parent;

            var libFolderPath = String.Empty;
            while (CanLoop(currentValue))
            {
                libFolderPath = PrependString(libFolderPath, currentValue.DisplayName);
                currentValue = currentValue.Parent;
            }

            return libFolderPath;
        }

        /// <summary>
        /// Check if condition is being fulfilled that will iterate and conctenate to the folder path
        /// </summary>
        /// <param name="libTreeItemVM"></param>
        /// <returns>True: if it complies with the condition</returns>
        private bool CanLoop(ILibTreeItemVM libTreeItemVM)
        {
            if (libTreeItemVM == null)
            {
                return false;
            }

            if (libTreeItemVM is WindowsFolderVM)
            {
                return false;
            }

            if (libTreeItemVM is LibraryVM libraryVM)
            {
                // In the edit dialog no library name enters the path; elsewhere only catalogue and
                // current-document libraries are left out.
                if (MainVM is LibEditVM) // lib vm is in editmode
                {
                    return false;
                }
                else if (libraryVM.LibFolderType == LibSourceType.Catalogue || libraryVM.LibFolderType == LibSourceType.CurrentDocument)
                {
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Prepends a text with other string with sepator 
        /// </summary>
        /// <param name="currentText"></param>
        /// <param name="prependingText"></param>
        /// <param name="isSlashNeeded"></param>
        /// <returns>new text</returns>
        private string PrependString(string currentText, string prependingText, bool isSlashNeeded = true)
        {
            // Every line break in the existing text is also followed by the prefix, so multi-line
            // text gets the prefix at the start of each line. The separator is added only after
            // the first prefix. Example: "x" with prefix "P" gives "P\x".
            string slash = isSlashNeeded ? "\\" : string.Empty;
            currentText = currentText.Replace("\n", "\n" + prependingText);
            currentText = prependingText + slash + currentText;

            return currentText;
        }

        /// <summary>
        /// Computed on every read; RefreshView and RefreshLibraryProperties raise its change
        /// notification.
        /// </summary>
        public string LibraryFolderPath
        {
            get
            {
                return FindLibraryFolderPath(CurrentTreeItem);
            }
        }

        /// <summary>
        /// The setter stores the object type of the old item before replacing it, so RefreshView
        /// can rebuild the view buttons only when the type changes. Assigning the same instance
        /// does nothing.
        /// </summary>
        public ILibTreeItemVM CurrentTreeItem
        {
            get { return _CurrentTreeItem; }
            set
            {
                if (_CurrentTreeItem != value)
                {
                    var currentObjType = (_CurrentTreeItem as LibraryObjectVM)?.ObjectType ?? LibraryObjectType.None;
                    _CurrentTreeItem = value;
                    NotifyPropertyChanged("CurrentTreeItem");
                    RefreshView(currentObjType);
                }
            }
        }

        /// <summary>
        /// Clears the selection and resets CurrentTreeItem directly, because the handler ignores
        /// the Reset notification that Clear may raise.
        /// </summary>
        private void ClearSelection()
        {
            SelectedLibTreeItems.Clear();
            CurrentTreeItem = null;
        }

        /// <summary>
        /// Updates everything that depends on the current item. In the save dialog the preview and
        /// buttons follow the definition being saved, so only the status texts, the path and the
        /// save name are refreshed.
        /// </summary>
        private void RefreshView(LibraryObjectType previousType)
        {
            // Im Fall der Verwendung wird CmdLoad im Save Dialog aufgerufen. 
            // Dann hat der Tree keine andere Funktion
            if (!IsSaveVMType)
            {
                // Example: moving from one definition of type X to another of type X keeps the
                // buttons; moving to a folder compares against None and rebuilds them.
                if (((_CurrentTreeItem as LibraryObjectVM)?.ObjectType ?? LibraryObjectType.None) != previousType)
                {
                    UpdateViewModesVisibility();
                    UpdateViewDirectionVisibility();
                }

                UpdatePreview();
            }
            RefreshFolderStatus();
            NotifyPropertyChanged("CurrentTreeItem");
            NotifyPropertyChanged("LibraryFolderPath");
            NotifyPropertyChanged("MainVMType");

            // Lets the save dialog update its proposed name from the new selection.
            if (MainVM is LibSaveVM saveVM)
            {
                saveVM.UpdateName();
            }
        }

        private bool IsSaveVMType => MainVMType == MainVMTypes.Save;

        /// <summary>
        /// In the save dialog this draws the default preview. Otherwise it clears the preview and
        /// asks the factory for the selected definition with the current direction and mode;
        /// libraries, folders and multi-selections leave the preview empty.
        /// </summary>
        public void UpdatePreview()
        {
            // Im Fall der Verwendung wird CmdLoad im Save Dialog aufgerufen. 
            // Dann hat der Tree keine andere Funktion
            if (IsSaveVMType)
            {
                UpdateSavingDefPreview();
                return;
            }

            CurrentPreview.clear();
            if (_CurrentTreeItem is LibraryObjectVM objDefVM)
            {
                var bmp = _PreviewFactory.CreatePreview( objDefVM.ModelLibrary, objDefVM.Model,
                    CurrentViewDirection, CurrentViewType );

                // A null result leaves the cleared drawing in place.
                if ( bmp != null ) CurrentPreview = bmp;
            }

            NotifyPropertyChanged( "CurrentPreview" );
        }

        /// <summary>
        /// Draws the factory's default preview for the current direction and mode; does nothing
        /// unless MainVM is a save dialog.
        /// </summary>
        public void UpdateSavingDefPreview()
        {
            if ( !( MainVM is LibSaveVM ) ) return;

            CurrentPreview.clear();
            {
                var bmp = _PreviewFactory.CreateDefaultPreview( CurrentViewDirection, CurrentViewType ); 

                if ( bmp != null ) CurrentPreview = bmp;
            }

            NotifyPropertyChanged("CurrentPreview");
        }

        /// <summary>
        /// Bound to node expansion. It loads the node's children; for a library it also registers
        /// the new object types and filters and sorts the new nodes. Parameters that are not tree
        /// items are ignored.
        /// </summary>
        public System.Windows.Input.ICommand CmdExpand
        {
            get
            {
                if (_CmdExpand == null)
                {
                    _CmdExpand = new RelayCommand(param =>
                    {
                        var vm = param as LibTreeItemVM;

                        if (vm == null) return;

                        LoadTreeItemVM(vm);
                    }, param =>
                    {
                        return true;
                    });
                }
                return _CmdExpand;
            }
        }

        /// <summary>
        /// Loading alone leaves new library nodes unfiltered and unsorted, which is why libraries
        /// get the extra calls here. Other node types are only loaded.
        /// </summary>
        private void LoadTreeItemVM(LibTreeItemVM vm)
        {
            vm.LoadChildren();

            if (vm is LibraryVM library)
            {
                UpdateUsedObjectTypes(library.ModelLibrary);
                ApplyFilter(library);
                ApplySortingCriteria(library);
            }
        }

        /// <summary>
        /// Handed to the view as a delegate over untyped objects; arguments that are not tree items
        /// become null.
        /// </summary>
        public Func<object, object, bool> IsDescendantOfPredicate => IsDescendantOf;

        private bool IsDescendantOf(object descendant, object ancestor)
        {
            return IsDescendantOf(descendant as LibTreeItemVM, ancestor as LibTreeItemVM);
        }
        private bool IsDescendantOf(LibTreeItemVM descendant, LibTreeItemVM ancestor)
        {
            //Vorgehen: Abarbeiten der Hierarchie bis Vorfahr gefunden wird
            if (FindParent(descendant, ancestor) != null)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Searches depth first below ancestor and returns the direct parent of descendant, or null
        /// if it is not found. A node with HasDummyChild set is not searched, nor is anything below
        /// it. Ancestor must not be null.
        /// </summary>
        public LibTreeItemVM FindParent(LibTreeItemVM descendant, LibTreeItemVM ancestor)
        {
            if (ancestor.HasDummyChild)
            {
                return null;
            }
            foreach (var loopItem in ancestor.AllItems)
            {
                if (loopItem == descendant)
                {
                    return ancestor;
                }
                LibTreeItemVM parent = FindParent(descendant, loopItem);
                if(parent != null)
                {
                    return parent;
                }
            }
            return null;
        }


        /// <summary>
        /// Rebuilds the direction map from the factory for objType and shows the direction buttons
        /// only if at least one direction is offered. It then resets the direction to the type's
        /// default, which redraws the preview through the setter when the value changes.
        /// </summary>
        private void UpdateViewDirectionVisibility(LibraryObjectType objType)
        {
            ViewDirectionVisibility.Clear();
            var visibleView = _PreviewFactory.GetViewDirections(objType);
            ViewDirectionVisibility.Add(visibleView);
            ViewButtonVisibility = ViewDirectionVisibility.Count>0 ? Visibility.Visible : Visibility.Collapsed;
                NotifyPropertyChanged("ViewDirectionVisibility");
            NotifyPropertyChanged("ViewButtonVisibility");
            CurrentViewDirection = _PreviewFactory.GetDefaultViewDirection(objType);
        }

        /// <summary>
        /// The save dialog uses the type of the definition being saved, and any other dialog the
        /// type of the selected definition. With no definition selected the direction buttons are
        /// hidden.
        /// </summary>
        private void UpdateViewDirectionVisibility()
        {
            // Im Fall der Verwendung wird CmdLoad im Save Dialog aufgerufen. 
            // Dann hat der Tree keine andere Funktion
            if (MainVM is LibSaveVM saveVM)
            {
                UpdateViewDirectionVisibility(saveVM.SavingDefinition.ObjectType);
            }
            else if (_CurrentTreeItem is LibraryObjectVM objDefinition)
            {
                UpdateViewDirectionVisibility(objDefinition.ObjectType);
            }
            else
            {
                ViewButtonVisibility = Visibility.Collapsed;
                NotifyPropertyChanged("ViewButtonVisibility");
            }
        }

        /// <summary>
        /// Chooses the offered view modes by the library type of objType; a type not listed leaves
        /// the map empty. The current mode is kept if it is still offered, otherwise it is replaced
        /// by the factory default. Example: Unwind chosen on an ESheet item, then a Bgr item is
        /// selected, and Unwind falls back to the default.
        /// </summary>
        private void UpdateViewModesVisibility(LibraryObjectType objType)
        {
            ViewModeVisibility.Clear();

            switch (objType.ToLibraryType())
            {
                case LibraryType.Scord:
                    ViewModeVisibility.Add(_StandarOnlyButton);
                    break;

                case LibraryType.ESheet:
                    ViewModeVisibility.Add(_ESheetButtons);
                    break;

                case LibraryType.Work:
                    ViewModeVisibility.Add(_StandarOnlyButton);
                    break;

                case LibraryType.Bgr:
                    ViewModeVisibility.Add(_BgrButtons);
                    break;

                case LibraryType.Pipe:
                    ViewModeVisibility.Add(_StandarOnlyButton);
                    break;
              
                case LibraryType.Raster:
                    ViewModeVisibility.Add(_RasterButtons);
                    break;
                case LibraryType.Join:
                    ViewModeVisibility.Add(_JoinButtons);
                    break;
            }

            NotifyPropertyChanged("ViewModeVisibility");

            if (!ViewModeVisibility.Contains(CurrentViewType))
            {
                CurrentViewType = _PreviewFactory.GetDefaultViewMode(objType);
            }
        }

        /// <summary>
        /// Follows the same source as UpdateViewDirectionVisibility; with no definition selected,
        /// every mode button disappears.
        /// </summary>
        private void UpdateViewModesVisibility()
        {
            // Im Fall der Verwendung wird CmdLoad im Save Dialog aufgerufen. 
            // Dann hat der Tree keine andere Funktion
            if (MainVM is LibSaveVM saveVM)
            {
                UpdateViewModesVisibility(saveVM.SavingDefinition.ObjectType);
            }
            else if (_CurrentTreeItem is LibraryObjectVM objDefinition)
            {
                UpdateViewModesVisibility(objDefinition.ObjectType);
            }
            else
            {
                ViewModeVisibility.Clear();
                NotifyPropertyChanged("ViewModeVisibility");
            }
        }

        /// <summary>
        /// Accepts only ViewDirection parameters; the setter redraws the preview only when the
        /// value changes.
        /// </summary>
        public System.Windows.Input.ICommand CmdViewDirection
        {
            get
            {
                if (_CmdViewDirection == null)
                {
                    _CmdViewDirection = new RelayCommand(o =>
                    {
                        if (o is ViewDirection type)
                        {
                            CurrentViewDirection = type;
                        }
                    });
                }
                return _CmdViewDirection;
            }
        }
        /// <summary>
        /// Accepts only ViewType parameters; the setter redraws the preview only when the value
        /// changes.
        /// </summary>
        public System.Windows.Input.ICommand CmdViewType
        {
            get
            {
                if (_CmdViewType == null)
                {
                    _CmdViewType = new RelayCommand(o =>
                    {
                        if (o is ViewType type)
                        {
                            CurrentViewType = type;
                        }
                    });
                }
                return _CmdViewType;
            }
        }
        /// <summary>
        /// The inverse of the colour returned by AppPtr.BgColor, computed again on each read.
        /// </summary>
        public System.Drawing.Color PreViewForegroundColor
        {
            get
            {
                var color = new Cpl_Net.Color();
                color.setOleColor(Cpl_Net.AppPtr.BgColor());
                color.invert();
                return color.asColor();
            }
        }

        /// <summary>
        /// The preview is redrawn before the notification, so bindings that react to it already see
        /// the new drawing.
        /// </summary>
        public ViewDirection CurrentViewDirection
        {
            get { return _CurrentViewDirection; }
            set
            {
                if (_CurrentViewDirection != value)
                {
                    _CurrentViewDirection = value;
                    UpdatePreview();
                    NotifyPropertyChanged("CurrentViewDirection");
                }
            }
        }
        public ViewType CurrentViewType
        {
            get { return _CurrentViewType; }
            set
            {
                if (_CurrentViewType != value)
                {
                    _CurrentViewType = value;
                    UpdatePreview();
                    NotifyPropertyChanged("CurrentViewType");
                }
            }
        }

        /// <summary>
        /// Collects, across all top-level nodes and their descendants, every library node whose
        /// IsChecked is true or null (partly checked).
        /// </summary>
        public IEnumerable<LibraryVM> GetCheckedLibraryItems()
        {
            var checkedItems = new List<LibraryVM>();
            if (LibTreeItems.Count > 0)
            {
                foreach (var item in LibTreeItems)
                {
                    FindCheckedDefinitions(item, checkedItems); 
                }
            }
            return checkedItems;
        }

        /// <summary>
        /// Returns a sorted list, filtered by the library items that are checked
        /// </summary>
        /// <returns></returns>
        public List<LibObjectDefinition> GetCheckedObjDefinitions()
        {
            // Libraries not yet loaded are loaded here so that their checked definitions can be
            // gathered.
            var checkedLibries = GetCheckedLibraryItems();

            var defCollection = new List<LibObjectDefinition>();
            foreach (var lib in checkedLibries)
            {
                if (!lib.HasLoaded)
                {
                    lib.LoadChildren();
                }

                defCollection.AddRange(lib.GetCheckedLibObjDefinitions());
            }
            return defCollection;
        }

        /// <summary>
        /// Recurses through AllItems of every node, so libraries inside Windows folders are found
        /// as well; only LibraryVM nodes are collected.
        /// </summary>
        private void FindCheckedDefinitions(LibTreeItemVM where, ICollection<LibraryVM> checkedItems)
        {
            var lib = where as LibraryVM;
            if (lib != null)
            {
                if (true == lib.IsChecked || !lib.IsChecked.HasValue)
                {
                    checkedItems.Add(lib);
                }
            }

            if (where != null)
            {
                foreach (var item in where.AllItems)
                {
                    FindCheckedDefinitions(item, checkedItems);
                }
            }
        }

        /// <summary>
        /// Looks up the tree item for the clicked item's model within the same library node and
        /// makes it the only selection. Clear is ignored by the handler, and Add then sets
        /// CurrentTreeItem.
        /// </summary>
        public System.Windows.Input.ICommand CmdJumpToRef
        {
            get
            {
                if (_CmdJumpToRef == null)
                {
                    _CmdJumpToRef = new RelayCommand(param =>
                    {
                        var defVm = param as LibraryObjectVM;

                        if (defVm == null) return;

                        var modelVM = defVm.ModelLibraryVM;
                        var vmToSelect = LibraryVM.Find(defVm.Model, modelVM);

                        SelectedLibTreeItems.Clear();
                        SelectedLibTreeItems.Add(vmToSelect);

                    }, param =>
                    {
                        return true;
                    });
                }
                return _CmdJumpToRef;
            }
        }

        /// <summary>
        /// Computed on every read; RefreshFolderStatus raises its notification.
        /// </summary>
        public string CurrentFolderStatus
        {
            get
            {
                return UpdateCurrentFolderStatus();
            }
        }

        /// <summary>
        /// Gives a status only for a single definition or for a multi-selection made only of
        /// definitions, in which case the first one's folder is used; anything else gives an empty
        /// text.
        /// </summary>
        private string UpdateCurrentFolderStatus()
        {
            var status = string.Empty;
            switch (CurrentTreeItem)
            {
                case LibraryObjectVM libraryObjectVM:
                    status = GetCurrentFolderStatus(CurrentTreeItem as LibraryObjectVM);

                    break;
                case MultiLibTreeItemVM multiLibTreeItemVM:
                    if (multiLibTreeItemVM.SelectedLibTreeItems.All(item => item is LibraryObjectVM))
                    {
                        status = GetCurrentFolderStatus(multiLibTreeItemVM.SelectedLibTreeItems.First() as LibraryObjectVM);
                    }
                    break;
            }

            return status;
        }

        /// <summary>
        /// Counts the definitions in the parent folder and how many of them are checked. Example: 5
        /// definitions, 2 checked, fills the message with 5 and 2. The parent must be a
        /// LibraryFolderVM.
        /// </summary>
        private string GetCurrentFolderStatus(LibraryObjectVM libraryObjectVM)
        {
            var libFolderVM = libraryObjectVM.Parent as LibraryFolderVM;

            var itemsChecked = libFolderVM.LibObjDefinitions.Count(def => def.IsChecked == true);

            return string.Format(_MsgCurrentFolderStatus, libFolderVM.LibObjDefinitions.Count, itemsChecked);
        }

        private static readonly Message _MsgLibRootFolderStatus = new Message("ATH_LIB_100", "{0} Elemente insgesamt fokussiert");

        /// <summary>
        /// Both texts are computed on read, so a notification is all that is needed for the view to
        /// fetch them again.
        /// </summary>
        public void RefreshFolderStatus()
        {
            NotifyPropertyChanged("CurrentFolderStatus");
            NotifyPropertyChanged("LibTreeItemsStatus");
        }

        public string LibTreeItemsStatus
        {
            get
            {
                return RefreshLibTreeItemsStatus();
            }
        }

        /// <summary>
        /// Collects all checked definitions on every read; this can load libraries that are not yet
        /// loaded.
        /// </summary>
        private string RefreshLibTreeItemsStatus()
        {
            var defCollection = GetCheckedObjDefinitions();

            return string.Format(_MsgLibRootFolderStatus, defCollection.Count);
        }

        /// <summary>
        /// With a preselection, selects that definition by id and expands the path to it. Otherwise
        /// it loads the first top-level node and expands it and everything loaded below it.
        /// </summary>
        private void PreselectTheItem()
        {
            if (Preselection != null)
            {
                SelectLibTreeItemVM(Preselection);
                return;
            }

            var firstLibTreeVM = LibTreeItems.FirstOrDefault();
            if (firstLibTreeVM == null) return;

            firstLibTreeVM.LoadChildren();
            ExpandNodeAndSubNodes(firstLibTreeVM, true);
        }

        public LibObjectDefinition Preselection { get; }

        /// <summary>
        /// Both overloads search by the model's id, so they find the item even after its view model
        /// has been rebuilt.
        /// </summary>
        internal void SelectLibTreeItemVM(LibObjectDefinition itemToSelect)
        {
            SelectLibTreeItemVM(itemToSelect.Id);
        }

        internal void SelectLibTreeItemVM(LibraryFolder folderToSelect)
        {
            SelectLibTreeItemVM(folderToSelect.Id);
        }

        /// <summary>
        /// Searches the top-level nodes in order. The first match has its ancestors expanded and
        /// becomes the only selection. The search loads Windows folders and libraries along the
        /// way.
        /// </summary>
        private void SelectLibTreeItemVM(Guid id)
        {
            foreach (var lib in LibTreeItems)
            {
                var treeItemVM = FindLibTreeItemVM(lib, id);

                if (treeItemVM != null)
                {
                    ExpandTillRoot(treeItemVM);

                    SelectLibTreeItemVM(treeItemVM);
                    break;
                }
            }
        }

        /// <summary>
        /// After the Clear, the handler sees one item and makes it CurrentTreeItem; if it is the
        /// same instance as before, the setter does nothing.
        /// </summary>
        private void SelectLibTreeItemVM(LibTreeItemVM itemToSelect)
        {
            // Force fire of SelectionChanged Event when same Lib pre/reselected in the OpenLibDlg
            DisableUpdate = true;
            SelectedLibTreeItems.Clear();
            DisableUpdate = false;
            SelectedLibTreeItems.Add(itemToSelect);
        }

        /// <summary>
        /// Expands every ancestor up to the top-level node; the item itself keeps its expansion
        /// state.
        /// </summary>
        private void ExpandTillRoot(LibTreeItemVM libTreeItemVM)
        {
            for (var parent = libTreeItemVM.Parent as LibTreeItemVM; parent != null;
                parent = parent.Parent as LibTreeItemVM)
            {
                parent.IsExpanded = true;
            }
        }

        /// <summary>
        /// Searches depth first by model id. Windows folders and libraries are loaded, filtered and
        /// sorted on the way when their model is initialized and skipped otherwise. Folders and
        /// definitions match on their model's Id. An empty Guid throws.
        /// </summary>
        private LibTreeItemVM FindLibTreeItemVM(LibTreeItemVM where, Guid id)
        {
            if (id == Guid.Empty) throw new ArgumentNullException("Given argument to search for is null.");

            if (where == null) return null;

            switch (where)
            {
                case WindowsFolderVM winFolder:
                    if (!winFolder.ModelWinFolder.IsInitialized) return null;
                    LoadTreeItemVM(winFolder);
                    break;

                case LibraryVM library:
                    if (!library.ModelLibrary.IsInitialized) return null;
                    LoadTreeItemVM(library);
                    break;

                case LibraryFolderVM libraryFolder:
                    if (libraryFolder.ModelLibraryFolder.Id == id)
                    {
                        return libraryFolder;
                    }
                    break;

                case LibraryObjectVM libraryObject:
                    if (libraryObject.Model.Id == id)
                    {
                        return libraryObject;
                    }
                    break;
            }

            foreach (var item in where.AllItems)
            {
                if (IsSearchNecessary(item))
                {
                    var result = FindLibTreeItemVM(item, id);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Decides whether a child is searched: library-related nodes only when their library model
        /// is initialized, Windows folders always, and any other node type never.
        /// </summary>
        private bool IsSearchNecessary(LibTreeItemVM libTreeItemVM)
        {
            switch (libTreeItemVM)
            {
                case LibraryVM libraryVM:
                    return libraryVM.ModelLibrary.IsInitialized;
                case LibraryFolderVM libraryFolderVM:
                    return libraryFolderVM.ModelLibrary.IsInitialized;
                case LibraryObjectVM libraryObjectVM:
                    return libraryObjectVM.ModelLibrary.IsInitialized;
                case WindowsFolderVM winFolderVM:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sets IsExpanded to value on the node and, recursively, on every existing child.
        /// Definitions are leaf nodes and are skipped; null does nothing.
        /// </summary>
        internal void ExpandNodeAndSubNodes(LibTreeItemVM libTreeItemVM, bool value)
        {
            if (libTreeItemVM == null)
            {
                return;
            }

            if (libTreeItemVM is LibraryObjectVM)
            {
                return;
            }

            if (libTreeItemVM != null)
            {
                libTreeItemVM.IsExpanded = value;
            }

            if (libTreeItemVM != null)
            {
                foreach (var item in libTreeItemVM.AllItems)
                {
                    ExpandNodeAndSubNodes(item, value);
                }
            }
        }




        /// <summary>
        /// Deletes the single selected definition or folder after confirmation. The model is
        /// deleted first, and only on success is the node removed, the definitions that pointed at
        /// it refreshed, the selection cleared and the change reported. A multi-selection matches
        /// neither case and does nothing.
        /// </summary>
        public System.Windows.Input.ICommand CmdDelete
        {
            get
            {
                if (_CmdDelete == null)
                {
                    _CmdDelete = new RelayCommand(param =>
                        {
                            switch (CurrentTreeItem)
                            {
                                case LibraryObjectVM libraryObjectVM:
                                    if (!PromptForDelete(libraryObjectVM)) return;

                                    // A pending cut or copy of the deleted definition is dropped
                                    // so that paste cannot refer to it.
                                    if (ItemToPaste == libraryObjectVM)
                                    {
                                        EmptyPastingItems();
                                    }

                                    var lib = libraryObjectVM.ModelLibrary;
                                    var removed = lib.Delete(libraryObjectVM.Model);

                                    if (removed)
                                    {
                                        if (libraryObjectVM.Parent is LibraryFolderVM parentLibFolder)
                                        {
                                            parentLibFolder.LibObjDefinitions.Remove(libraryObjectVM);
                                        }

                                        // The definitions that referenced the removed one update
                                        // their reference display.
                                        foreach (var def in lib.GetReferencedDefinitions(libraryObjectVM.Model))
                                        {
                                            LibraryVM.Find(def, libraryObjectVM.ModelLibraryVM)
                                                .UpdateReferences();
                                        }

                                        ClearSelection();

                                        SetChangedFlag();
                                    }
                                    break;

                                case LibraryFolderVM libraryFolder:
                                    if (!PromptForDelete(libraryFolder)) return;

                                    // when one try to use paste, it doesn't work after deleting a folder, because the group is removed, so we cannot paste an empty group
                                    if(libraryFolder.IsAncestorOfOrEqualTo(ItemToPaste))
                                    {
                                        EmptyPastingItems();
                                    }

                                    var libFolder = libraryFolder.ModelLibrary;
                                    // On success the node is removed from whichever parent holds
                                    // it, a folder or the library.
                                    var removedFolder = libFolder.Delete(libraryFolder.ModelLibraryFolder);

                                    if (removedFolder)
                                    {
                                        if (libraryFolder.Parent is LibraryFolderVM parentLibFolder)
                                        {
                                            parentLibFolder.LibFolders.Remove(libraryFolder);
                                        }
                                        else if (libraryFolder.Parent is LibraryVM parentLibVM)
                                        {
                                            parentLibVM.LibFolders.Remove(libraryFolder);
                                        }

                                        foreach (var def in libFolder.CollectReferencedDefinitions(libraryFolder
                                            .ModelLibraryFolder))
                                        {
                                            LibraryVM.Find(def, libraryFolder.ModelLibraryVM)
                                                .UpdateReferences();
                                        }

                                        ClearSelection();

                                        // removes the export flag if the last libfolder element has been deleted!
                                        if (CurrentLibraryVM.LibFolders.Count == 0f)
                                        {
                                            // SetChangedFlag(false) reports that the model is
                                            // unchanged, and does so only in the edit dialog.
                                            SetChangedFlag(false);
                                        }
                                        else
                                        {
                                            SetChangedFlag();
                                        }
                                    }
                                    break;
                            }
                        },
                        param =>
                        {
                            // Deletion depends on the library's source type and the dialog. In the
                            // save dialog a folder containing hidden objects cannot be deleted.
                            // The library model has the final say.
                            var vmType = FindMainVMType();
                            switch (CurrentTreeItem)
                            {
                                case LibraryObjectVM libraryObjectVM:
                                {
                                    var lib = libraryObjectVM.ModelLibrary;
                                    if (!CanDeleteFromSource(vmType, lib.SourceType)) return false;
                                    return lib.CanDelete(libraryObjectVM.Model);
                                }
                                case LibraryFolderVM libraryFolderVM:
                                {
                                    var lib = libraryFolderVM.ModelLibrary;
                                    if (!CanDeleteFromSource(vmType, lib.SourceType)) return false;
                                    if (vmType == MainVMTypes.Save && libraryFolderVM.ContainsHiddenObjects()) return false;
                                    return lib.CanDelete(libraryFolderVM.ModelLibraryFolder);
                                }
                            }
                            return false;
                        });
                }

                return _CmdDelete;
            }
        }

        /// <summary>
        /// Asks for confirmation only when the definition is referenced; any answer other than Yes
        /// cancels.
        /// </summary>
        private bool PromptForDelete(LibraryObjectVM objVM)
        {
            if (objVM.IsReferenced)
            {
                if (GeneralMessageBox.MessageBoxResult.Yes != WarnDeletingReferencedItem())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// noRefs is true when any definition in the folder is referenced. allRefDefsAreMember
        /// checks whether every definition referencing them lies inside the folder. References from
        /// outside bring the referenced-items warning; otherwise a non-empty folder brings the
        /// multiple-items warning, and an empty one is deleted without asking.
        /// </summary>
        private bool PromptForDelete(LibraryFolderVM folderVM)
        {
            var defs = folderVM.ModelLibraryFolder.CollectDefinitions();

            var noRefs = defs.Any(def => def.IsReferenced);
            var allRefDefsAreMember = false;
            if (noRefs)
            {
                var lib = folderVM.ModelLibrary;
                allRefDefsAreMember = defs.SelectMany(def => lib.GetReferencingDefinitions(def))
                    .Distinct().All(def => folderVM.IsAncestorOf(def));
            }

            if (noRefs && !allRefDefsAreMember)
            {
                if (GeneralMessageBox.MessageBoxResult.Yes != WarnDeletingReferencedItems())
                {
                    return false;
                }
            }
            else if (folderVM.HasItems)
            {
                if (GeneralMessageBox.MessageBoxResult.Yes != WarnDeletingMultipleItems())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Derived anew on each read from the concrete type of MainVM.
        /// </summary>
        public MainVMTypes MainVMType
        {
            get { return FindMainVMType(); }
        }

        private MainVMTypes FindMainVMType()
        {
            switch (MainVM)
            {
                case LibLoadVM _:
                    return MainVMTypes.Load;
                case LibEditVM _:
                    return MainVMTypes.Edit;
                case LibSaveVM _:
                    return MainVMTypes.Save;
                case ObjUseVM _:
                    return MainVMTypes.Use;
                default:
                    return MainVMTypes.None;
            }
        }

        /// <summary>
        /// Catalogue and DWG libraries never allow deletion, current-document libraries always do,
        /// and OLBX libraries only in the edit dialog. Any other source type refuses. Example: an
        /// OLBX library in the load dialog gives false.
        /// </summary>
        internal static bool CanDeleteFromSource(MainVMTypes vmt, LibSourceType ls)
        {
            switch (ls)
            {
                case LibSourceType.Catalogue:
                    return false;
                case LibSourceType.CurrentDocument:
                    return true;
                case LibSourceType.DWG:
                    return false;
                case LibSourceType.OLBX:
                    {
                        switch (vmt)
                        {
                            case MainVMTypes.Edit:
                                return true;
                            default: return false;
                        }
                    }
                default: return false;
            }
        }

        /// <summary>
        /// Opens the renaming dialog with the collection that holds the item: the parent folder for
        /// a definition, and the parent folder or the library for a folder. A dialog result other
        /// than 1 cancels. On success it renames, reports the change and refreshes the library
        /// properties and the save name.
        /// </summary>
        public System.Windows.Input.ICommand CmdRename
        {
            get
            {
                if (_CmdRename == null)
                {
                    _CmdRename = new RelayCommand(param =>
                        {
                            var dlgRename = new RenamingDialogue();

                            var msg = new Message("ATH_LIB_101", "Umbenennen");
                            switch (CurrentTreeItem)
                            {
                                case LibraryObjectVM libraryObjectVM:
                                {
                                    // A definition's parent must be a LibraryFolderVM here.
                                    var vm = new RenamingDlgVM((libraryObjectVM.Parent as LibraryFolderVM).ModelLibraryFolder, libraryObjectVM.Name, true, false)
                                    {
                                        WindowTitle = msg
                                    };

                                    if (dlgRename.ShowWindow(vm, MainVM.WindowHandle, false, false, SizeToContent.Manual) != 1) break;

                                    libraryObjectVM.Rename(vm.RenamingText);

                                    SetChangedFlag();
                                    RefreshLibraryProperties();
                                    RefreshSaveView();
                                }
                                    break;

                                case LibraryFolderVM libraryFolderVM:
                                    var parentFolder = libraryFolderVM.Parent as LibraryFolderVM;
                                    ILibFolderCollection targetFolder;

                                    if (parentFolder == null)
                                    {
                                        var libVM = libraryFolderVM.Parent as LibraryVM;

                                        if (libVM == null)
                                        {
                                            // A folder whose parent is neither a folder nor a
                                            // library node makes the rename fail with this
                                            // exception.
                                            throw new Exception("unknown type of parent");
                                        }

                                        targetFolder = libVM.ModelLibrary;
                                    }
                                    else
                                    {
                                        targetFolder = parentFolder.ModelLibraryFolder;
                                    }

                                    var vmFolder = new RenamingDlgVM(targetFolder, libraryFolderVM.Name, false, false)
                                    {
                                        WindowTitle = msg
                                    };

                                    if (dlgRename.ShowWindow(vmFolder, MainVM.WindowHandle, false, false, SizeToContent.Manual) != 1) break;

                                        libraryFolderVM.Rename(vmFolder.RenamingText);
                                        
                                        SetChangedFlag();
                                        RefreshLibraryProperties();
                                        RefreshSaveView();
                                    break;
                            }
                        },
                        param =>
                        {
                            return CanRename(CurrentTreeItem);
                        });
                }
                return _CmdRename;
            }
        }

        /// <summary>
        /// Only a save dialog has a name to refresh; in any other dialog this does nothing.
        /// </summary>
        private void RefreshSaveView()
        {
            var parentSaveDefDlg = MainVM as LibSaveVM;
            parentSaveDefDlg?.UpdateName();
        }

        /// <summary>
        /// Only single definitions and folders can be renamed, and only if their library allows it.
        /// </summary>
        private static bool CanRename(ILibTreeItemVM currentTreeItem)
        {
            switch (currentTreeItem)
            {
                case LibraryObjectVM objectVM:
                    return objectVM.ModelLibrary.CanRename(objectVM.Model);
                case LibraryFolderVM folderVM:
                    return folderVM.ModelLibrary.CanRename(folderVM.ModelLibraryFolder);
            }
            return false;
        }

        public ILibObjectTest LibObjectTest { get; }

        /// <summary>
        /// Runs the definition test on the selected definition with its dialog's window as owner;
        /// any other selection does nothing.
        /// </summary>
        public System.Windows.Input.ICommand CmdTest
        {
            get
            {
                if (_CmdTest == null)
                {
                    _CmdTest = new RelayCommand(param =>
                    {
                        if (CurrentTreeItem == null) return;

                        if (!(CurrentTreeItem is LibraryObjectVM item)) return;

                        LibObjectTest.TestDefinition(item.ModelLibrary, item.Model, item.MainVM.WindowHandle);
                    },
                        param =>
                        {
                            return IsCmdTestEnabled();
                        });
                }
                return _CmdTest;
            }
        }

        /// <summary>
        /// Enabled only for a single selected definition that the definition itself reports as
        /// testable with LibObjectTest.
        /// </summary>
        private bool IsCmdTestEnabled()
        {
            if (!(CurrentTreeItem is LibraryObjectVM item)) return false;

            return item.CanTest(LibObjectTest);
        }

        /// <summary>
        /// After a confirmed warning, purges the library that owns the current item and rebuilds
        /// the whole tree with Refresh, which also reselects the item if it still exists.
        /// </summary>
        public System.Windows.Input.ICommand CmdLibCleanUp
        {
            get
            {
                if (_CmdLibCleanUp == null)
                {
                    _CmdLibCleanUp = new RelayCommand(param =>
                    {
                        var currentLibVM = GetModelLibraryVM();
                        if (currentLibVM == null) return;

                        if (LibCleanUpWarningMessageBox() == GeneralMessageBox.MessageBoxResult.Yes)
                        {
                            currentLibVM.ModelLibrary.Purge   ( );
                            this .Refresh(MainVM);
                        }
                    },
                        param =>
                        {
                            return CanCleanLib();
                        });
                }

                return _CmdLibCleanUp;
            }
        }

        /// <summary>
        /// Finds the library node for a selected library, folder or definition; a Windows folder, a
        /// multi-selection or no selection gives null.
        /// </summary>
        private LibraryVM GetModelLibraryVM()
        {
            if (CurrentTreeItem is LibraryVM libVM)
            {
                return libVM;
            }

            if (CurrentTreeItem is LibraryFolderVM folderVM)
            {
                return folderVM.ModelLibraryVM;
            }

            if (CurrentTreeItem is LibraryObjectVM defVM)
            {
                return defVM.ModelLibraryVM;
            }

            return null;
        }

        /// <summary>
        /// Cleanup is offered only for a current-document library that holds at least one
        /// definition that is neither used nor referenced.
        /// </summary>
        private bool CanCleanLib()
        {
            var modelLibVM = GetModelLibraryVM();
            if (modelLibVM == null) return false;

            return modelLibVM.LibFolderType == LibSourceType.CurrentDocument && IsAnyDefUnUsed(modelLibVM.ModelLibrary);
        }

        /// <summary>
        /// The default filter narrows by library type, not by exact object type. Example: with a
        /// default of type X, every definition whose type maps to X's library type is considered.
        /// </summary>
        private bool IsAnyDefUnUsed(Library modelLib)
        {
            var defs = modelLib.CollectDefinitions();

            var libType = _DefaultFilter.ToLibraryType();
            if (libType != LibraryType.None)
            {
                defs = defs.Where(x => libType == x.ObjectType.ToLibraryType());
            }

            return defs.Any(x => !x.IsReferenced && !x.IsUsed);
        }

        /// <summary>
        /// The sort commands change these values and then call ApplySortingCriteria themselves.
        /// </summary>
        public SortingCriterias SortingCriteria
        {
            get { return _SortingCriteria; }
            set
            {
                if (_SortingCriteria != value)
                {
                    _SortingCriteria = value;
                    NotifyPropertyChanged("SortingCriteria");
                }
            }
        }

        public SortingTypes SortingType
        {
            get { return _SortingType; }
            set
            {
                if (_SortingType != value)
                {
                    _SortingType = value;
                    NotifyPropertyChanged("SortingType");
                }
            }
        }

        /// <summary>
        /// Choosing the active criterion again flips the direction; choosing a new criterion keeps
        /// the current direction. Example: sorted by name ascending, choosing name again gives name
        /// descending. After sorting, the current item is reselected by id.
        /// </summary>
        public System.Windows.Input.ICommand CmdSortCriteria
        {
            get
            {
                if (_CmdSortCriteria == null)
                {
                    _CmdSortCriteria = new RelayCommand(param =>
                    {
                        SortingCriterias type;
                        if (param is SortingCriterias) { type = (SortingCriterias)param; }
                        else { return; }

                        if (SortingCriteria == type)
                        {
                            SortingType = SortingType == SortingTypes.Ascending ? SortingTypes.Descending : SortingTypes.Ascending;
                        }
                        SortingCriteria = type;

                        ApplySortingCriteria();
                        ClearAndReSelectItem();

                    }, param =>
                    {
                        return true;
                    });
                }
                return _CmdSortCriteria;
            }
        }

        /// <summary>
        /// Sets the direction directly, sorts, and reselects the current item.
        /// </summary>
        public System.Windows.Input.ICommand CmdSortType
        {
            get
            {
                if (_CmdSortType == null)
                {
                    _CmdSortType = new RelayCommand(param =>
                    {
                        SortingTypes type;
                        if (param is SortingTypes) { type = (SortingTypes)param; }
                        else { return; }

                        SortingType = type;
                        ApplySortingCriteria();

                        ClearAndReSelectItem();

                    }, param =>
                    {
                        return true;
                    });
                }
                return _CmdSortType;
            }
        }

        /// <summary>
        /// Remembers the current item, clears the selection and selects the same model again by id,
        /// so a rebuilt or moved view model is found again. Libraries, Windows folders and
        /// multi-selections are not reselected.
        /// </summary>
        private void ClearAndReSelectItem()
        {
            var treeItem = CurrentTreeItem;

            ClearSelection();

            if (treeItem is LibraryObjectVM objDefinitionVM)
            {
                SelectLibTreeItemVM(objDefinitionVM.Model);
            }

            if (treeItem is LibraryFolderVM folderVM)
            {
                SelectLibTreeItemVM(folderVM.ModelLibraryFolder);
            }
        }
        /// <summary>
        /// Sorts below every top-level node; libraries and Windows folders that are not loaded are
        /// skipped, just as in ApplyFilter.
        /// </summary>
        private void ApplySortingCriteria()
        {
            if (LibTreeItems.Count > 0)
            {
                foreach (var item in LibTreeItems)
                {
                    var lib = item as LibraryVM;
                    if (lib != null)
                    {
                        ApplySortingCriteria(lib);
                    }
                    else
                    {
                        var winFolder = item as WindowsFolderVM;
                        if (winFolder != null)
                        {
                            ApplySortingCriteria(winFolder);
                        }
                        else
                        {
                            var libFolder = item as LibraryFolderVM;
                            if (libFolder != null)
                            {
                                ApplySortingCriteria(libFolder);
                            }
                        }
                    }
                }
            }
        }
        private void ApplySortingCriteria(LibraryVM lib)
        {
            if (!lib.HasLoaded) return;

            foreach (var libFolder in lib.LibFolders)
            {
                ApplySortingCriteria(libFolder);
            }
        }
        /// <summary>
        /// The folder sorts its own children first and then each sub-folder is sorted in turn.
        /// </summary>
        private void ApplySortingCriteria(LibraryFolderVM folder)
        {
            folder.ApplySortCriteria();

            foreach (var subFolder in folder.LibFolders)
            {
                ApplySortingCriteria(subFolder);
            }
        }
        private void ApplySortingCriteria(WindowsFolderVM windowsFolderVM)
        {
            if (!windowsFolderVM.HasLoaded) return;

            foreach (var subWinFolder in windowsFolderVM.SubFolders)
            {
                ApplySortingCriteria(subWinFolder);
            }

            foreach (var library in windowsFolderVM.Libraries)
            {
                ApplySortingCriteria(library);
            }
        }

        /// <summary>
        /// A definition as current item places the new folder in that definition's parent. With a
        /// Windows folder or a multi-selection there is no target and nothing happens.
        /// </summary>
        public System.Windows.Input.ICommand CmdNewFolder
        {
            get
            {
                if (_CmdNewFolder == null)
                {
                    _CmdNewFolder = new RelayCommand(param =>
                    {
                        LibTreeItemVM targetFolderVM;

                        // according to command button, the folder is placed into the root, the current folder or the parent of current definition
                        if (CurrentTreeItem == null || param is LibTreeRootVM)
                        {
                            targetFolderVM = CurrentLibraryVM;
                        }
                        else
                        {
                            switch (CurrentTreeItem)
                            {
                                case LibraryVM libraryVM:
                                    targetFolderVM = libraryVM;
                                    break;
                                case LibraryFolderVM libraryFolderVM:
                                    targetFolderVM = libraryFolderVM;
                                    break;

                                case LibraryObjectVM libraryObjectVM:
                                    targetFolderVM = libraryObjectVM.Parent as LibTreeItemVM;
                                    break;

                                default:
                                    targetFolderVM = null;
                                    break;
                            }
                        }

                        if (targetFolderVM == null) return;

                        // Null means the dialog was cancelled or the library refused to create the
                        // folder.
                        var newFolderVM = CreateFolderVM(targetFolderVM);
                        if (newFolderVM == null) return;

                        // The model already holds the new folder; this adds its node under the
                        // target so the tree shows it.
                        switch (targetFolderVM)
                        {
                            case LibraryFolderVM libraryFolderVM:
                                libraryFolderVM.LibFolders.Add(newFolderVM);
                                break;

                            case LibraryVM libraryVM:
                                libraryVM.LibFolders.Add(newFolderVM);
                                break;
                        }

                        SelectLibTreeItemVM(newFolderVM);
                        SetChangedFlag();
                        RefreshLibraryProperties();
                    }, param =>
                    {
                        return true;
                    });
                }
                return _CmdNewFolder;
            }
        }

        /// <summary>
        /// Proposes a free folder name in the target, lets the user edit it in the renaming dialog,
        /// creates the model folder with the chosen name and description, and wraps it in a new
        /// node. Targets other than a library or a folder throw.
        /// </summary>
        private LibraryFolderVM CreateFolderVM(LibTreeItemVM targetFolderVM)
        {
            ILibFolderCollection targetFolder;
            LibraryVM parentLibVM;

            if (targetFolderVM is LibraryFolderVM libFolderVM)
            {
                targetFolder = libFolderVM.ModelLibraryFolder;
                parentLibVM = libFolderVM.ModelLibraryVM;
            }
            else if (targetFolderVM is LibraryVM libVM)
            {
                targetFolder = libVM.ModelLibrary;
                parentLibVM = libVM;
            }
            else
            {
                throw new InvalidOperationException();
            }

            // The message gives the base text from which the target builds a name not yet taken.
            var folderName = targetFolder.FindFreeFolderName(new Message("ATH_LIB_104", "Neuer Ordner"));

            var dlgRename = new RenamingDialogue();
            var vm = new RenamingDlgVM(targetFolder, folderName, false, true)
            {
                WindowTitle = new Message("ATH_LIB_046", "Ordner erstellen")
            };

            if (dlgRename.ShowWindow(vm, MainVM.WindowHandle, false, false, SizeToContent.Manual) != 1) return null;

            var name = vm.RenamingText;
            var libFolder = parentLibVM.ModelLibrary.CreateFolder(targetFolder, name);
            if (libFolder == null) return null;

            parentLibVM.ModelLibrary.UpdateDescription(libFolder, vm.Description.ToFormattedLabel());

            return new LibraryFolderVM(parentLibVM, libFolder, targetFolderVM, MainVM);
        }

        /// <summary>
        /// Only records the item and the cut mode; nothing moves until paste. Any earlier cut or
        /// copy is discarded first.
        /// </summary>
        public System.Windows.Input.ICommand CmdCut
        {
            get
            {
                if (_CmdCut == null)
                {
                    _CmdCut = new RelayCommand(param =>
                    {
                        if (param is LibTreeItemVM libTreeItemVM)
                        {
                            EmptyPastingItems();

                            ActiveCommand = DefinitionCommands.Cut;
                            ItemToPaste = libTreeItemVM;
                        }

                    }, param =>
                    {
                        return CanCut(param as LibTreeItemVM);
                    });
                }
                return _CmdCut;
            }
        }

        /// <summary>
        /// Definitions and folders can be cut only when their library allows moving them; other
        /// nodes cannot.
        /// </summary>
        private static bool CanCut(LibTreeItemVM libTreeItemVM)
        {
            switch (libTreeItemVM)
            {
                case LibraryObjectVM libObjectVM:
                    return libObjectVM.ModelLibrary.CanMove(libObjectVM.Model);
                case LibraryFolderVM libFolderVM:
                    return libFolderVM.ModelLibrary.CanMove(libFolderVM.ModelLibraryFolder);
            }
            return false;
        }

        /// <summary>
        /// Rules for pasting a cut item. A definition needs a selected folder in the same library
        /// and never goes to the root. A folder may go to the root unless it already sits directly
        /// under the library. Otherwise the target must be in the same library and outside the
        /// folder being moved.
        /// </summary>
        private bool CanMove(LibTreeItemVM itemToPaste, bool moveToRoot)
        {
            var targetFolderVM = CurrentTreeItem as LibraryFolderVM;

            if (targetFolderVM == null && !moveToRoot) return false;

            switch (itemToPaste)
            {
                case LibraryObjectVM libObjVM:
                    if (moveToRoot) return false;
                    if (libObjVM.ModelLibrary != targetFolderVM.ModelLibrary) return false;
                    return CanCut(libObjVM);

                case LibraryFolderVM libFolderVM:
                    if (!CanCut(libFolderVM)) return false;
                    if (moveToRoot) return !(libFolderVM.Parent is LibraryVM);
                    if (libFolderVM.ModelLibrary != targetFolderVM.ModelLibrary) return false;
                    if (libFolderVM.IsAncestorOfOrEqualTo(targetFolderVM.ModelLibraryFolder)) return false;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Records a definition or folder as the item to copy; for any other parameter the pending
        /// item stays empty.
        /// </summary>
        public System.Windows.Input.ICommand CmdCopy
        {
            get
            {
                if (_CmdCopy == null)
                {
                    _CmdCopy = new RelayCommand(param =>
                    {
                        EmptyPastingItems();

                        ActiveCommand = DefinitionCommands.Copy;

                        if (param is LibraryObjectVM libraryObjectVM)
                        {
                            ItemToPaste = libraryObjectVM;
                        }
                        else if (param is LibraryFolderVM libraryFolderVM)
                        {
                            ItemToPaste = libraryFolderVM;
                        }
                    }, param =>
                    {
                        return CanCopy(param as LibTreeItemVM);
                    });
                }
                return _CmdCopy;
            }
        }

        /// <summary>
        /// Definitions can always be copied; folders only when nothing below them has references.
        /// </summary>
        private static bool CanCopy(LibTreeItemVM libTreeItemVM)
        {
            switch (libTreeItemVM)
            {
                case LibraryObjectVM libObjectVM:
                    return CanCopy(libObjectVM);
                case LibraryFolderVM libFolderVM:
                    return CanCopy(libFolderVM, libFolderVM);
            }
            return false;
        }

        private static bool CanCopy(LibraryObjectVM libObjectVM)
        {
            return true;
        }

        /// <summary>
        /// Walks the whole sub-tree and refuses as soon as a definition has references.
        /// </summary>
        private static bool CanCopy(LibraryFolderVM folderVM, LibraryFolderVM rootFolderVM)
        {
            foreach (var def in folderVM.LibObjDefinitions)
            {
                if (!CanCopy(def)) return false;
                if (def.HasReferences) return false;
            }

            foreach (var subF in folderVM.LibFolders)
            {
                if (!CanCopy(subF, rootFolderVM)) return false;
            }

            return true;
        }

        /// <summary>
        /// A copy stays ready for further pastes; a cut is cleared after it is pasted once.
        /// </summary>
        private void EndDefinitionPasting()
        {
            if (ActiveCommand != DefinitionCommands.Copy)
            {
                EmptyPastingItems();
            }
        }

        private void EmptyPastingItems()
        {
            ItemToPaste = null;
            ActiveCommand = DefinitionCommands.None;
        }

        public DefinitionCommands ActiveCommand
        {
            get { return _ActiveCommand; }
            set
            {
                if (_ActiveCommand!= value)
                {
                    _ActiveCommand = value;
                    NotifyPropertyChanged("ActiveCommand");
                }
            }
        }

        /// <summary>
        /// A LibTreeRootVM parameter means paste at the root of the library. Definitions cannot be
        /// pasted there, and other pastes follow the cut or copy rules.
        /// </summary>
        public System.Windows.Input.ICommand CmdPaste
        {
            get
            {
                if (_CmdPaste == null)
                {
                    _CmdPaste = new RelayCommand(param =>
                    {
                        var isPastingInRoot = param is LibTreeRootVM;
                        PasteLibTreeItem(isPastingInRoot);

                    }, param =>
                    {
                        if (ItemToPaste == null) return false;

                        var isPastingInRoot = param is LibTreeRootVM;
                        if ((isPastingInRoot) && ItemToPaste is LibraryObjectVM) return false;

                        switch (ActiveCommand)
                        {
                            case DefinitionCommands.Cut:
                                return CanMove(ItemToPaste, isPastingInRoot);
                            case DefinitionCommands.Copy:
                                return CanCopy(ItemToPaste);
                            default:
                                return false;
                        }
                    });
                }

                return _CmdPaste;
            }
        }

        /// <summary>
        /// For the root, the target is null. A moved item is selected in its new place; a copy
        /// selects the new item.
        /// </summary>
        private void PasteLibTreeItem(bool isPastingInRoot)
        {
            var targetFolderVM = isPastingInRoot ? null : CurrentTreeItem as LibraryFolderVM;

            switch (ActiveCommand)
            {
                case DefinitionCommands.Cut:
                    switch (ItemToPaste)
                    {
                        case LibraryObjectVM libObjectVM:
                            var moved = libObjectVM.MoveTo(targetFolderVM);
                            if (moved)
                            {
                                SelectLibTreeItemVM(libObjectVM);
                            }
                            break;
                        case LibraryFolderVM libFolderVM:

                            var movedFolder = isPastingInRoot ? libFolderVM.MoveToRoot() : libFolderVM.MoveTo(targetFolderVM);
                            if (movedFolder)
                            {
                                SelectLibTreeItemVM(libFolderVM);
                            }
                            break;
                    }
                    break;

                case DefinitionCommands.Copy:
                    switch (ItemToPaste)
                    {
                        case LibraryObjectVM libObjectVM:
                            CopyTo(targetFolderVM, libObjectVM);
                            break;
                        case LibraryFolderVM libFolderVM:
                            CopyTo(targetFolderVM, libFolderVM);
                            break;
                    }
                    break;
            }

            SetChangedFlag();
            EndDefinitionPasting();
        }

        /// <summary>
        /// A null target does nothing. On success the new node is added to the target, the
        /// definitions it references update their reference display, and the copy is selected.
        /// </summary>
        private void CopyTo(LibraryFolderVM target, LibraryObjectVM what)
        {
            if(target == null) return;

            var libVM = what.ModelLibraryVM;
            var lib = libVM.ModelLibrary;

            var copyDef = lib.Copy(what.Model, target.ModelLibraryFolder);
            if (copyDef != null)
            {
                var copyItem = new LibraryObjectVM(libVM, copyDef, target, MainVM);
                target.LibObjDefinitions.Add(copyItem);

                foreach (var def in lib.GetReferencedDefinitions(copyItem.Model))
                {
                    LibraryVM.Find(def, libVM)?.UpdateReferences();
                }

                SelectLibTreeItemVM(copyItem);
            }
        }

        /// <summary>
        /// With a null target the folder is copied to the library root. In the save dialog the copy
        /// is limited to the object types currently shown; elsewhere every type is copied.
        /// </summary>
        private void CopyTo(LibraryFolderVM target, LibraryFolderVM what)
        {
            var libVM = what.ModelLibraryVM;
            var lib = libVM.ModelLibrary;

            ISet<LibraryObjectType> chkList = null;
            if (MainVMType == MainVMTypes.Save) // save def dialog
            {
                chkList = new HashSet<LibraryObjectType>(_CurrentFilter);
            }
            var copyFolder = target == null
                ? lib.CopyToRoot(what.ModelLibraryFolder, chkList)
                : lib.Copy(what.ModelLibraryFolder, target.ModelLibraryFolder, chkList);

            if (copyFolder != null)
            {
                // The new node's parent is the target folder, or the library node for the root.
                var parent = target ?? (LibTreeItemVM)libVM;
                var copyItem = new LibraryFolderVM(libVM, copyFolder, parent, MainVM);
                if (target == null)
                {
                    libVM.LibFolders.Add(copyItem);
                }
                else
                {
                    target.LibFolders.Add(copyItem);
                }

                foreach (var def in lib.CollectReferencedDefinitions(copyItem.ModelLibraryFolder))
                {
                    LibraryVM.Find(def, libVM)?.UpdateReferences();
                }

                SelectLibTreeItemVM(copyItem);
            }
        }

        /// <summary>
        /// The item waiting for paste; null when no cut or copy is pending.
        /// </summary>
        public LibTreeItemVM ItemToPaste { get; private set; }


        /// <summary>
        /// Filled only by the single-library constructor.
        /// </summary>
        event SetModelChangedFlag SetModelChanged;
        /// <summary>
        /// Reports changes only in the edit dialog and only when a delegate is set.
        /// </summary>
        internal void SetChangedFlag(bool hasChanged = true)
        {
            if (MainVMType != MainVMTypes.Edit) return;

            SetModelChanged?.Invoke(hasChanged);
        }

        /// <summary>
        /// Imports the definitions of a library or folder into the current library. The parameter,
        /// or the current item when it is null, selects the source.
        /// </summary>
        public System.Windows.Input.ICommand CmdLoadToCurrentDwg
        {
            get
            {
                if (_CmdLoadToCurrentDwg == null)
                {
                    _CmdLoadToCurrentDwg = new RelayCommand(param =>
                    {
                        var ltiVM = param == null ? CurrentTreeItem : param as ILibTreeItemVM;

                        switch (ltiVM)
                        {
                            case LibraryVM libVM:
                                ImportDefinitions(libVM);
                                break;
                            case LibraryFolderVM folderVM:
                                ImportDefinitions(folderVM);
                                break;
                        }

                    }, param =>
                    {
                        // Available only in the load and use dialogs, and only for a source that
                        // CanImport accepts.
                        if (!(MainVMType == MainVMTypes.Load || MainVMType == MainVMTypes.Use)) return false;

                        var ltiVM = param == null ? CurrentTreeItem : param as ILibTreeItemVM;
                        return CanImport(ltiVM);
                    });
                }

                return _CmdLoadToCurrentDwg;
            }
        }

        private void ImportDefinitions(LibraryVM libVM)
        {
            // Importing the current-document library into itself is rejected.
            if (libVM.ModelLibrary.SourceType == LibSourceType.CurrentDocument) throw new InvalidOperationException("source and target library are equal");

            ImportDefinitions(libVM.ModelLibrary, libVM.ModelLibrary, CurrentLibrary);
        }

        private void ImportDefinitions(LibraryFolderVM folderVM)
        {
            if (folderVM.ModelLibrary.SourceType == LibSourceType.CurrentDocument) throw new InvalidOperationException("source and target library are equal");

            ImportDefinitions(folderVM.ModelLibraryFolder, folderVM.ModelLibrary, CurrentLibrary);
        }
        
        /// <summary>
        /// Collects the definitions below what, limited to the default filter type if one is set,
        /// and imports them into targetLib with the dialog's window as owner. The current-library
        /// node is then rebuilt, and the collected definitions are recorded in ImportedDefinitions.
        /// </summary>
        private void ImportDefinitions(ILibFolderCollection what, Library sourceLib, Library targetLib)
        {
            if(sourceLib == targetLib) throw new InvalidOperationException("source and target library are equal");

            var defCollection = (_DefaultFilter != LibraryObjectType.None) ? what.CollectDefinitions().Where(x => x.ObjectType == _DefaultFilter).ToList() : what.CollectDefinitions().ToList();
            var libDefCollection = new Dictionary<Library, List<LibObjectDefinition>> {{sourceLib, defCollection}};

            targetLib.Import(libDefCollection, MainVM.WindowHandle);

            RefreshCurrentLibrary();

            foreach (var item in defCollection)
            {
                ImportedDefinitions.Add(item);
            }
        }

        /// <summary>
        /// Only library and folder nodes can be import sources.
        /// </summary>
        private bool CanImport(ILibTreeItemVM treeItemVM)
        {
            switch (treeItemVM)
            {
                case LibraryVM libVM:
                    return CanImport(libVM.ModelLibrary, libVM.ModelLibrary, CurrentLibrary);
                case LibraryFolderVM folderVM:
                    return CanImport(folderVM.ModelLibraryFolder, folderVM.ModelLibrary, CurrentLibrary);
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Refuses when source and target are the same library or both are current-document
        /// libraries. Loads the source if it is not initialized. With a default filter, at least
        /// one definition of that type must be present.
        /// </summary>
        private bool CanImport(ILibFolderCollection what, Library sourceLib, Library targetLib)
        {
            if(sourceLib == targetLib) return false;
            if (sourceLib.SourceType == LibSourceType.CurrentDocument && targetLib.SourceType == LibSourceType.CurrentDocument) return false;
            if (!sourceLib.IsInitialized) sourceLib.Load();

            return _DefaultFilter == LibraryObjectType.None || what.CollectDefinitions().Any(x => x.ObjectType == _DefaultFilter);
        }

        /// <summary>
        /// Replaces the current-library node with a freshly loaded, filtered and sorted one and
        /// puts it back first in the list, so imported definitions appear.
        /// </summary>
        private void RefreshCurrentLibrary()
        {
            LibTreeItems.Remove(CurrentLibraryVM);

            CurrentLibraryVM = new LibraryVM(CurrentLibrary, null, MainVM, this);
            CurrentLibraryVM.LoadChildren();

            UpdateUsedObjectTypes(CurrentLibrary);
            ApplyFilter(CurrentLibraryVM);
            ApplySortingCriteria(CurrentLibraryVM);

            LibTreeItems.Insert(0, CurrentLibraryVM);
        }
    }
}
