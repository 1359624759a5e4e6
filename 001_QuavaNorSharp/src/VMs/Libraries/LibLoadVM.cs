/*
 * Backs a dialog that shows the available libraries as a tree and either picks one definition or
 * imports many into a target library. In single mode the user selects one library object, which
 * must match TypeFilter unless that is None. On OK that definition is imported into the target
 * library unless it already lives there, and the result is kept in SelectedDefinition. In edit
 * mode the tree allows multiple selection and checked definitions are gathered per source library.
 * They are imported in one call only when CheckConflicts finds no conflicts.
 */
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.CPL.VMs;
using QuavaNorSharp.VMs.GdxFolder;
using QuavaNorSharp.VMs.Libraries.LibTreeVMs;
using Cpl_Net;
using NetBase.Model.Libs;
using System.Windows;
using QuavaNorSharp.CPL.Views;
using NetBase.VMs;

namespace QuavaNorSharp.VMs.Libraries {
    public partial class LibLoadVM : CommandVM {
        /// <summary>
        /// The two choices offered for SelectedPropOption, Yes first and then No.
        /// </summary>
        public List<PropsOptions> PropsOptions { get; } = new List<QuavaNorSharp.VMs.Libraries.PropsOptions> { QuavaNorSharp.VMs.Libraries.PropsOptions.Yes, QuavaNorSharp.VMs.Libraries.PropsOptions.No };

        private readonly LibTreeRootVM _LibTreeRootVM;
        private readonly Library _TargetLibrary;

        private bool _IsInEditMode;

        private PropsOptions _SelectedPropOption;

        /// <summary>
        /// Same as the full constructor, with no preselected definition.
        /// </summary>
        public LibLoadVM(QuavaNorSharp.Models.Libs.Libraries libraries, Library targetLib, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibraryObjectType defaultFilter)
            : this(libraries, targetLib, previewFactory, libObjectTest, null, defaultFilter) {
        }

        public LibLoadVM(QuavaNorSharp.Models.Libs.Libraries libraries, Library targetLib, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibObjectDefinition preSelection, LibraryObjectType defaultFilter) : base(null) {
            _TargetLibrary = targetLib;
            // The tree is built from all the given libraries, with preSelection and defaultFilter
            // passed on.
            _LibTreeRootVM = new LibTreeRootVM(libraries, this, previewFactory, libObjectTest, preSelection, defaultFilter);

        }


        /// <summary>
        /// defines if the SelectNext - Button is enabled or not
        /// </summary>
        protected override bool CanApply() {
            // In edit mode the button is always enabled; the checks are made in ConfirmOk.
            if (IsInEditMode) {
                return true;
            }
            var selectedObject = _LibTreeRootVM.CurrentTreeItem as LibraryObjectVM;
            // With TypeFilter None, any selected library object qualifies; a selected tree item
            // that is not a LibraryObjectVM never does.
            bool result = selectedObject is not null && (TypeFilter == LibraryObjectType.None || TypeFilter.Matches(selectedObject.Model.ObjectType));
            return result;
        }

        protected override void OnApply() {

        }


        protected override bool ConfirmOk() {
            if (IsInEditMode) {
                // Loaded on demand so the import goes into an initialized target.
                if (!_TargetLibrary.IsInitialized) {
                    _TargetLibrary.Load();
                }
                var checkedLibraryItems = _LibTreeRootVM.GetCheckedLibraryItems();
                Dictionary<Library, List<LibObjectDefinition>> libImportDict = new();
                foreach (var lib in checkedLibraryItems) {
                    // The children of a library node that was never expanded are loaded first, so
                    // its checked definitions can be read.
                    if (!lib.HasLoaded) {
                        lib.LoadChildren();
                    }
                    var libObjDefs = lib.GetCheckedLibObjDefinitions();
                    // Keyed by source library, so each checked library contributes one list of
                    // definitions.
                    libImportDict.Add(lib.ModelLibrary, libObjDefs.ToList());
                }
                // If there is any conflict, nothing is imported and false is returned.
                bool hasConflicts = CheckConflicts(libImportDict);
                if (!hasConflicts) {
                    _TargetLibrary.Import(libImportDict, WindowHandle);
                }
                return !hasConflicts;
            }
            var selectedTreeItem = _LibTreeRootVM.CurrentTreeItem as LibraryObjectVM;
            if (selectedTreeItem is not null) {
                // An object that was already imported is looked up in the target by its path
                // instead of being imported again.
                if (LibTreeRoot.ImportedDefinitions.Contains(selectedTreeItem.Model)) {
                    SelectedDefinition = _TargetLibrary.FindDefinition(selectedTreeItem.Model.Path);
                }
                // If that lookup found nothing, or the object was never imported, the definition
                // is imported now.
                if (SelectedDefinition is null) {
                    SelectedDefinition = ImportDefinition(_TargetLibrary, selectedTreeItem, WindowHandle);
                }
            }
            return base.ConfirmOk();
        }


        /// <summary>
        /// Returns the given definition itself when it already belongs to targetLibrary, and
        /// otherwise the result of ImportFrom. The IntPtr named enableOverwrite, to which callers
        /// here pass WindowHandle, is forwarded unchanged.
        /// </summary>
        internal static LibObjectDefinition ImportDefinition(Library targetLibrary, LibraryObjectVM objVM, System.IntPtr enableOverwrite) {
            if (!targetLibrary.IsInitialized) {
                targetLibrary.Load();
            }
            var library = objVM.ModelLibrary;
            var definition = objVM.Model;
            if (library == targetLibrary) {
                return definition; // No import required if item resides in target library
            }
            var libObjectDefinition = targetLibrary.ImportFrom(library, definition, enableOverwrite);
            return libObjectDefinition;
        }

        public LibObjectDefinition SelectedDefinition { get; private set; }

        public LibraryObjectType TypeFilter { get; set; }

        public LibTreeRootVM LibTreeRoot => _LibTreeRootVM;

        /// <summary>
        /// Edit mode switches the tree to multiple selection.
        /// </summary>
        public TreeViewSelectionMode TreeViewSelectionMode => IsInEditMode ? TreeViewSelectionMode.Multiple : TreeViewSelectionMode.Single;

        public bool IsInEditMode {
            get {
                return _IsInEditMode;
            }
            set {
                if (_IsInEditMode != value) {
                    _IsInEditMode = value;
                    NotifyPropertyChanged(nameof(IsInEditMode));
                    // Raised as well because TreeViewSelectionMode is derived from IsInEditMode.
                    NotifyPropertyChanged(nameof(TreeViewSelectionMode));
                }
            }
        }

        private string FindUniqueKey(LibObjectDefinition libObjectDefinition) {
            // Joins the library type for the definition's object type and its path with an
            // underscore, giving "<type>_<path>".
            return $"{LibraryHelper.ToLibraryType(libObjectDefinition.ObjectType)}_{libObjectDefinition.Path}";
        }

        public List<object> GetSelectedLibTreeItems() {
            return LibTreeRoot.SelectedLibTreeItems.ToList<object>();
        }

        /// <summary>
        /// The property options are shown only when the target library is of type ESheet.
        /// </summary>
        public Visibility IsPropOtionsVisible => _TargetLibrary.LibraryType.Value == LibraryType.ESheet ? Visibility.Visible : Visibility.Collapsed;

        public PropsOptions SelectedPropOption {
            get => _SelectedPropOption;
            set {
                if (_SelectedPropOption != value) {
                    _SelectedPropOption = value;
                    NotifyPropertyChanged(nameof(SelectedPropOption));
                }
            }
        }

    }

}
