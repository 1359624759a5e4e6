using System.Collections.Generic;
using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.Model.Libs;
using NetBase.VMs.Libs.LibTreeVMs;
using NetBase.Views.Controls;
using System;
using System.Linq;
using System.Windows;

namespace NetBase.VMs.Libs
{
    /// <summary>
    /// Represents the UI-data for using a library-object. This object can be used with or without the <see cref="Libraries"/>, e.g. with an OLB-file.
    /// </summary>
    /// <seealso cref="CommandVM"/>
    public partial class LibLoadVM : CommandVM
    {
        #region constant(s)

        /// <summary>
        /// Both are fixed at construction; the import always goes into this target library.
        /// </summary>
        private readonly LibTreeRootVM _LibTreeRootVM;
        private readonly Library _TargetLibrary;

        private bool _IsInEditMode;

        #endregion

        #region public
        /// <summary>
        /// Gets or sets a value indicating whether the properties are to be taken over.
        /// </summary>
        public List<PropsOptions> PropsOptions { get; } =
            new List<PropsOptions>() { Libs.PropsOptions.Yes, Libs.PropsOptions.No };

        /// <summary>
        /// Starts at the enum default value until the user picks one.
        /// </summary>
        private PropsOptions _SelectedPropOption;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LibLoadVM" /> class.
        /// </summary>
        /// <param name="libraries">The libraries.</param>
        /// <param name="targetLib"></param>
        /// <param name="previewFactory">The filter.</param>
        /// <param name="libObjectTest">The lib object test.</param>
        /// <param name="defaultFilter">The default filter.</param>
        public LibLoadVM(Libraries libraries, Library targetLib, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibraryObjectType defaultFilter) : this(libraries, targetLib, previewFactory, libObjectTest, null, defaultFilter)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LibLoadVM" /> class.
        /// </summary>
        /// <param name="libraries">The libraries.</param>
        /// <param name="targetLib"></param>
        /// <param name="previewFactory">The filter.</param>
        /// <param name="libObjectTest">The lib object test.</param>
        /// <param name="preSelection">The pre selection.</param>
        /// <param name="defaultFilter">The default filter.</param>
        public LibLoadVM(Libraries libraries, Library targetLib, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibObjectDefinition preSelection, LibraryObjectType defaultFilter) : base(null)
        {
            // targetLib is used without a null check in IsPropOtionsVisible, ConfirmOk and
            // ImportDefinition.
            this._TargetLibrary = targetLib;
            this._LibTreeRootVM = new LibTreeRootVM(libraries, this, previewFactory, libObjectTest, preSelection, defaultFilter);

        }

        /// <summary>
        /// Gets or sets the selected definition that has been imported into the target library.
        /// </summary>
        /// <value>
        /// The selected definition.
        /// </value>
        public LibObjectDefinition SelectedDefinition { get; private set; }


        /// <summary>
        /// Gets or sets the type filter.
        /// </summary>
        /// <value>
        /// The type filter.
        /// </value>
        public LibraryObjectType TypeFilter { get; set; }

        /// <summary>
        /// Gets the lib tree root.
        /// </summary>
        /// <value>
        /// The lib tree root.
        /// </value>
        public LibTreeRootVM LibTreeRoot => this._LibTreeRootVM;


        /// <summary>
        /// Gets the tree view selection mode.
        /// </summary>
        /// <value>
        /// The tree view selection mode.
        /// </value>
        public TreeViewSelectionMode TreeViewSelectionMode => this.IsInEditMode ? TreeViewSelectionMode.Multiple : TreeViewSelectionMode.Single;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in edit mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is in edit mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsInEditMode
        {
            get
            {
                return this._IsInEditMode;
            }
            set
            {
                if (this._IsInEditMode != value)
                {
                    this._IsInEditMode = value;
                    this.NotifyPropertyChanged("IsInEditMode");
                    // TreeViewSelectionMode is derived from IsInEditMode and has no setter, so its
                    // change must be raised here.
                    this.NotifyPropertyChanged("TreeViewSelectionMode");
                }
            }
        }

        /// <summary>
        /// Gets the checked lib tree items.
        /// </summary>
        public List<object> GetSelectedLibTreeItems()
        {
            return this.LibTreeRoot.SelectedLibTreeItems.Cast<object>().ToList();
        }


        /// <summary>
        /// Gets the visibility of the checkbox to propagate changes to the properties items
        /// </summary>
        /// <value>
        /// The visibility of the checkbox to propagate changes to the properties items
        /// </value>
        public Visibility IsPropOtionsVisible
        {
            get
            {
                // The option list is shown only for ESheet target libraries; reading
                // LibraryType.Value assumes the type is set.
                if (this._TargetLibrary.LibraryType.Value != LibraryType.ESheet)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the current by the user selected option to take over or don't take over the  properties from another library.
        /// If set to <c>true</c> [take over properties]; otherwise, <c>false</c>.
        /// </summary>
        /// <value>
        /// <c>true</c> if the properties should be taken over from another library; otherwise, <c>false</c>.
        /// </value>
        public PropsOptions SelectedPropOption
        {
            get
            {
                return this._SelectedPropOption;
            }
            set
            {
                if (this._SelectedPropOption != value)
                {
                    this._SelectedPropOption = value;
                    this.NotifyPropertyChanged("SelectedPropOption");
                }
            }
        }
        #endregion

        #region methods        

        /// <summary>
        /// Checks if the current by select library-item can be applied.
        /// </summary>
        /// <returns>If the item can be applied, <see cref="bool.True" />; else, <see cref="bool.False"/>.</returns>
        protected override bool CanApply()
        {
            // In edit mode Apply is always possible; the checked items are checked in ConfirmOk.
            if (this.IsInEditMode)
            {
                return true;
            }

            LibraryObjectVM activeLibraryObjectVM = this._LibTreeRootVM.CurrentTreeItem as LibraryObjectVM;
            // The default filter value means no filtering; otherwise the object type must match
            // the filter.
            return activeLibraryObjectVM != null && (default(LibraryObjectType) == this.TypeFilter || LibraryHelper.Matches(this.TypeFilter, activeLibraryObjectVM.Model.ObjectType));
        }

        /// <summary>
        /// Uses the by selected definition.
        /// </summary>
        protected override void OnApply()
        {
        }

        /// <summary>
        /// Confirms the ok. The focus made from this VM to another library tree item, means, the current by the user selected / checked library item 
        /// provides a valid definition for running the current command.
        /// </summary>
        /// <returns></returns>
        protected override bool ConfirmOk()
        {
            if (this.IsInEditMode)
            {
                // The target is loaded before the import so that it runs against its current
                // content.
                if (!this._TargetLibrary.IsInitialized)
                {
                    this._TargetLibrary.Load();
                }

                IEnumerable<LibraryVM> libVMs = this._LibTreeRootVM.GetCheckedLibraryItems();
                Dictionary<Library, List<LibObjectDefinition>> targetDict = new Dictionary<Library, List<LibObjectDefinition>>();
                foreach (LibraryVM libVM in libVMs)
                {
                    // Children are loaded first, as unloaded libraries would otherwise report no
                    // checked definitions.
                    if (!libVM.HasLoaded)
                    {
                        libVM.LoadChildren();
                    }
                    IEnumerable<LibObjectDefinition> checkedObjDefinitions = libVM.GetCheckedLibObjDefinitions();
                    // Dictionary.Add throws when two checked library VMs share the same Library
                    // instance.
                    targetDict.Add(libVM.ModelLibrary, checkedObjDefinitions.ToList());
                }

                // conflict check
                bool abortCommand = CheckConflicts(targetDict);

                // The import runs only when the conflict check does not abort; the dialog's OK
                // result follows the same outcome.
                if (!abortCommand)
                {
                    this._TargetLibrary.Import(targetDict, this.WindowHandle);
                }

                return !abortCommand;                
            }

            LibraryObjectVM activeLibraryObjectVM = this._LibTreeRootVM.CurrentTreeItem as LibraryObjectVM;
            if (activeLibraryObjectVM != null)
            {
                // the newly imported definition might have replaced another one
                if (LibTreeRoot.ImportedDefinitions.Contains(activeLibraryObjectVM.Model))
                {
                    // Looks up by path in the target, since an earlier import may have replaced
                    // the object there; a null result falls through to a fresh import.
                    this.SelectedDefinition = this._TargetLibrary.FindDefinition(activeLibraryObjectVM.Model.Path);
                }

                if (this.SelectedDefinition == null)
                {
                    this.SelectedDefinition = ImportDefinition(this._TargetLibrary, activeLibraryObjectVM, this.WindowHandle);
                }
            }

            // The single-selection path always goes on to the base confirm, even when no object
            // node is current.
            return base.ConfirmOk();
        }

        /// <summary>
        /// Provides the definition for the selected library-object item. The returned definition is a valid object defintion for using in a solution-loaded 
        /// DWG-file, e.g. with correct definition and instance id's.
        /// </summary>
        /// <param name="targetLibrary">The target library.</param>
        /// <param name="objVM">The object vm.</param>
        /// <param name="enableOverwrite"></param>
        /// <returns></returns>
        internal static LibObjectDefinition ImportDefinition(Library targetLibrary, LibraryObjectVM objVM, IntPtr enableOverwrite)
        {
            // The target is loaded first so that ImportFrom can see its existing definitions.
            if (!targetLibrary.IsInitialized)
            {
                targetLibrary.Load();
            }

            Library sourceLibrary = objVM.ModelLibrary;
            LibObjectDefinition sourceDefinition = objVM.Model;
            // Reference comparison; an object already in the target is returned as it is, with no
            // import.
            if (sourceLibrary == targetLibrary)
            {
                return sourceDefinition; // already the target library, nothing to import
            }

            // The IntPtr parameter holds the window handle that callers pass in.
            return targetLibrary.ImportFrom(sourceLibrary, sourceDefinition, enableOverwrite);           
        }

        /// <summary>
        /// Example: FSK_ATHBASE/Gerät_Forms/Form/Mittel_1_mal_4_F1 or FSK_ENG/UML/CMP/Komponente_1_Anschluß_fx
        /// </summary>
        /// <param name="libObjectDefinition"></param>
        /// <returns></returns>
        private string FindUniqueKey(LibObjectDefinition libObjectDefinition)
        {
            // Key shape is "<library type>_<path>", with the library type mapped from the object
            // type.
            return $@"{LibraryHelper.ToLibraryType(libObjectDefinition.ObjectType)}_{libObjectDefinition.Path}";
        }
        #endregion // methods
    }
}
