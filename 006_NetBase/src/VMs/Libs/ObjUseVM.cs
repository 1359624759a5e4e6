using Cpl_Net;
using NetBase.Model.Libs;
using NetBase.VMs.Libs.LibTreeVMs;
using System.IO;
using System.Windows.Input;

namespace NetBase.VMs.Libs
{
    /// <summary>
    /// Represents the UI-data for using a library-object. This object can be used with or without the <see cref="Libraries"/>, e.g. with an OLB-file.
    /// </summary>
    /// <seealso cref="CommandVM"/>
    public abstract class ObjUseVM : CommandVM
    {
        #region constant(s)

        /// <summary>
        /// The tree is built once in the constructor and never replaced, so the library set shown
        /// stays fixed for the life of this VM.
        /// </summary>
        private readonly LibTreeRootVM _LibTreeRootVM;

        private ICommand _CmdSelectObjectInDwg;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjUseVM"/> class for the <see cref="NetBase.Libraries"/>.
        /// </summary>
        /// <param name="libraries">The libraries.</param>
        /// <param name="preSelection">The pre selection.</param>
        /// <param name="previewFactory">The filter.</param>
        /// <param name="libObjectTest">The lib object test.</param>
        /// <param name="defaultFilter">The default filter.</param>
        public ObjUseVM(Libraries libraries, LibObjectDefinition preSelection, GdxFolder.ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibraryObjectType defaultFilter) : base(null)
        {
            // The current library is captured when the VM is built; a later change of the current
            // library on the Libraries object does not reach this VM.
            this.CurrentLibrary = libraries.CurrentLibrary;
            this._LibTreeRootVM = new LibTreeRootVM(libraries, this, previewFactory, libObjectTest, preSelection, defaultFilter);
        }

        /// <summary>
        /// Gets the lib tree root.
        /// </summary>
        /// <value>
        /// The lib tree root.
        /// </value>
        public LibTreeRootVM LibTreeRoot => this._LibTreeRootVM;

        /// <summary>
        /// Checks if the current by select library-item can be applied.
        /// </summary>
        /// <returns>If the item can be applied, <see cref="bool.True" />; else, <see cref="bool.False"/>.</returns>
        protected override bool CanApply()
        {
            // Only an object node can be applied; library and folder nodes leave Apply disabled.
            return this._LibTreeRootVM.CurrentTreeItem is LibraryObjectVM;
        }

        /// <summary>
        /// Uses the by selected definition.
        /// </summary>
        protected override void OnApply()
        {
            // The item is read again here rather than relying on CanApply, so a selection that
            // changed in between still gets a null check.
            LibraryObjectVM activeLibraryObjectVM = this._LibTreeRootVM.CurrentTreeItem as LibraryObjectVM;
            if (activeLibraryObjectVM != null)
            {
                this.ImportedDefinition = null;

                // the newly imported definition might have replaced another one
                if (LibTreeRoot.ImportedDefinitions.Contains(activeLibraryObjectVM.Model))
                {
                    // The path lookup returns whatever definition now sits at that path in the
                    // current library, and may return null, in which case the import below runs.
                    this.ImportedDefinition = this.CurrentLibrary.FindDefinition(activeLibraryObjectVM.Model.Path);
                }

                // ImportedDefinition is cleared at the start of each apply, so the import runs
                // unless the path lookup above found a definition.
                if (this.ImportedDefinition == null)
                {
                    // The window handle is passed so that the import can parent its dialogs to
                    // this window.
                    this.ImportedDefinition = LibLoadVM.ImportDefinition(this.CurrentLibrary, activeLibraryObjectVM, this.WindowHandle);
                }

                // The selection data is recorded only when an object node is current; otherwise
                // the earlier values stay.
                this.SelectedDefinition = activeLibraryObjectVM.Model;
                this.SelectedLibrary = activeLibraryObjectVM.ModelLibrary;
                this.SelectedViewDirection = this.LibTreeRoot.CurrentViewDirection;
                this.SelectedViewMode = this.LibTreeRoot.CurrentViewType;
            }
        }

        /// <summary>
        /// Gets the imported definition.
        /// </summary>
        /// <value>
        /// The imported definition.
        /// </value>
        /// <remarks>
        /// For small libraries (BASE, ETMAN), their content will much more likely be provided by at a large project's library, e.g. ENG. But ENG itself contains 
        /// also various objects, most from BASE and ETMAN. To ensure the consistency between the three libraries, all items, e.g. used by ENG also in ETMAN will 
        /// be imported (if ETMAN is included in the solution file). In finally, ETMAN will be provided be ENG with its changed and imported objects.
        /// </remarks>
        public LibObjectDefinition ImportedDefinition { get; private set; }

        /// <summary>
        /// Gets the selected definition.
        /// </summary>
        /// <value>
        /// The selected definition.
        /// </value>
        public LibObjectDefinition SelectedDefinition { get; private set; }

        /// <summary>
        /// Gets the selected library.
        /// </summary>
        /// <value>
        /// The selected library.
        /// </value>
        public Library SelectedLibrary { get; private set; }

        /// <summary>
        /// Gets the selected view direction.
        /// </summary>
        /// <value>
        /// The selected view direction.
        /// </value>
        public GdxFolder.ViewDirection SelectedViewDirection { get; private set; }

        /// <summary>
        /// Gets or sets the view mode.
        /// </summary>
        /// <value>
        /// The view mode.
        /// </value>
        public GdxFolder.ViewType SelectedViewMode { get; private set; }

        /// <summary>
        /// Gets the current library.
        /// </summary>
        /// <value>
        /// The current library.
        /// </value>
        protected Library CurrentLibrary { get; }

        /// <summary>
        /// Gets or sets the type of the current use.
        /// </summary>
        /// <value>
        /// The type of the current use.
        /// </value>
        public UseType CurrentUseType { get; protected set; }

        /// <summary>
        /// Gets the command select object in DWG.
        /// </summary>
        /// <value>
        /// The command select object in DWG.
        /// </value>
        public ICommand CmdSelectObjectInDwg
        {
            get
            {
                if (this._CmdSelectObjectInDwg == null)
                {
                    this._CmdSelectObjectInDwg = new RelayCommand(
                        param =>
                        {
                            // The derived class decides how the definition is found; a null result
                            // means nothing was found, and the tree selection is left as it is.
                            LibObjectDefinition currentObjDef = this.GetDefinitionFromObject();
                            if (currentObjDef == null)
                            {
                                return;
                            }

                            // Moves the tree selection to the matching definition so that Apply
                            // then works on the object taken from the drawing.
                            this.LibTreeRoot.SelectLibTreeItemVM(currentObjDef);
                        },
                        param => true);
                }

                return this._CmdSelectObjectInDwg;
            }
        }

        /// <summary>
        /// Gets the definition from object.
        /// </summary>
        /// <returns></returns>
        protected abstract LibObjectDefinition GetDefinitionFromObject();
    }
}
