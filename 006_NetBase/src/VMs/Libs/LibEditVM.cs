using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.Model.Libs;
using NetBase.VMs.Libs.LibTreeVMs;
using NetBase.Views.Interfaces;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace NetBase.VMs.Libs
{
    /// <summary>
    /// Represents a lib-edit VM.
    /// </summary>
    /// <seealso cref="CommandVM" />
    public class LibEditVM : CommandVM
    {
        #region constant(s)

        /// <summary>
        /// Filter string in the file dialog "description|pattern" form; both the save and the open
        /// dialog allow only .olbx files.
        /// </summary>
        private static readonly string _FilterOLBXFiles = new Message("ATH_LIB_095","Library files") + " (*.olbx)|*.olbx";
        private static readonly Message _WindowTitleDefault = new Message("ATH_LIB_096", "Bibliothek editieren");
        private static readonly Message _TextBoxMessageSaveChanges = new Message("ATH_LIB_097", "Sollen die Änderungen an der Bibliothek gespeichert werden?");
        private static readonly Message _WindowTitleMessageSave = new Message("ATH_LIB_098", "Speichern");

        private LibTreeRootVM _LibTreeRootVM;
        private ILibLoadCmd _LibLoadCmd;
        private readonly ILibraryFactory _Factory;
        private readonly ILibObjectTest _LibObjectTest;
        private readonly ILibObjectPreviewFactory _PreviewFactory;
        private Library _ModelLibrary;

        private ICommand _CmdNew;
        private ICommand _CmdLoad;
        private ICommand _CmdSave;
        private ICommand _CmdSaveAs;
        private ICommand _CmdSelectObject;

        #endregion

        /// <summary>
        /// Gets the initial directory.
        /// </summary>
        /// <value>
        /// The initial directory.
        /// </value>
        public static string InitialDirectory { get; private set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Initializes a new instance of the <see cref="LibEditVM" /> class.
        /// </summary>
        /// <param name="library">The library.</param>
        /// <param name="factory">The factory.</param>
        /// <param name="libLoadCmd">The library load CMD.</param>
        /// <param name="previewFactory">The filter.</param>
        /// <param name="libObjectTest">The lib object test.</param>
        public LibEditVM(Library library, ILibraryFactory factory, ILibLoadCmd libLoadCmd, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest) : base(null)
        {
            // TitleGeneral must be set before RefreshWindowTitle runs, because the title string is
            // built from it.
            this.TitleGeneral = LibEditVM._WindowTitleDefault;
            this._PreviewFactory = previewFactory;
            this._LibLoadCmd = libLoadCmd;
            this._Factory = factory;
            this._LibObjectTest = libObjectTest;
            // Goes through the property setter so that the tree is built; the preview factory and
            // object test must already be assigned, since the setter passes them on.
            this.ModelLibrary = library;

            // Run again after the setter has already set the title, so the title stays correct
            // even if the setter changes.
            this.RefreshWindowTitle();
        }

        #region methods

        #region override(s)

        /// <summary>
        /// Confirms the cancel.
        /// </summary>
        /// <returns></returns>
        protected sealed override bool ConfirmCancel()
        {
            // Cancelling is stopped only when the user picks Cancel at the save prompt or a Yes
            // save does not succeed.
            return this.PreventLosingUnsavedChanges();
        }

        /// <summary>
        /// Confirms the ok.
        /// </summary>
        /// <returns></returns>
        protected sealed override bool ConfirmOk()
        {
            // disable default, apply only by saving the file
            if (this.ModelLibrary.SourceType == LibSourceType.CurrentDocument)
            {
                // For a library from the current document, OK is always refused, so changes are
                // applied only by saving.
                return false;
            }

            return this.PreventLosingUnsavedChanges();
        }
        #endregion

        #region helper(s)

        /// <summary>
        /// Prevents the losing unsaved changes.
        /// </summary>
        /// <returns></returns>
        protected bool PreventLosingUnsavedChanges()                                                                          
        {
            if (this.ModelHasChanged)
            {
                // The prompt appears only while ModelHasChanged is set; a library with no changes
                // is never prompted.
                MessageBoxResult res = MessageBox.Show(
                    LibEditVM._TextBoxMessageSaveChanges,
                    LibEditVM._WindowTitleMessageSave,
                    MessageBoxButton.YesNoCancel);

                switch (res)
                {
                    case MessageBoxResult.Yes:
                        // SaveLibrary returns null when the Save As dialog is dismissed, and that
                        // null counts as failure here.
                        return this.SaveLibrary() != false ? true : false;
                    case MessageBoxResult.No:
                        return true;
                    case MessageBoxResult.Cancel:
                        return false;
                }
            }

            // A close of the dialog with no changes, or any other result, counts as permission to
            // go on.
            return true;
        }

        /// <summary>
        /// Checks if the current by select library-item can be applied.
        /// </summary>
        /// <returns>If the library ca be applied, <see cref="bool.True" />; else, <see cref="bool.False"/>.</returns>
        protected override bool CanApply()
        {
            return true;
        }

        /// <summary>
        /// Uses the current by selected library-item.
        /// </summary>
        protected override void OnApply()
        {
        }
        #endregion

        /// <summary>
        /// Refreshes the window title.
        /// </summary>
        private void RefreshWindowTitle()
        {
            // A null title resource yields an empty string, so only the special part would show.
            string titleGeneral = this.TitleGeneral?.@get() ?? string.Empty;
            this.WindowTitle = titleGeneral + (string.IsNullOrEmpty(this.TitleSpecial) ? string.Empty : " - " + this.TitleSpecial);
        }

        /// <summary>
        /// Executes the library load command.
        /// </summary>
        protected void ExecuteLibLoadCommand()
        {
            // The tree is rebuilt and the changed flag set only when the load command reports that
            // something was imported.
            if (this._LibLoadCmd.ImportDefinitions(this.ModelLibrary))
            {
                this._LibTreeRootVM.Refresh(this);

                this.ModelHasChanged = true;
            }
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public Message TitleGeneral { get; }

        private string TitleSpecial
        {
            get
            {
                string titleSpecial = this.ModelLibrary?.DisplayName;
                // Path.GetExtension returns an empty string for a name without an extension, and
                // then the file's own extension is appended; this reads ModelLibrary.File, which
                // throws if ModelLibrary is null.
                titleSpecial = Path.GetExtension(titleSpecial) == string.Empty ? 
                                    titleSpecial + this.ModelLibrary.File.Extension : 
                                    titleSpecial; // if the file was saved with an different file extension, the extension will not be displayed

                return titleSpecial;
            }
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public Library ModelLibrary
        {
            get
            {
                return this._ModelLibrary;
            }
            private set
            {
                this._ModelLibrary = value;
                // Every assignment replaces the whole tree VM, so expanded and selected state from
                // the previous library is lost.
                this._LibTreeRootVM = new LibTreeRootVM(this._ModelLibrary, this, this._PreviewFactory, this._LibObjectTest, LibraryObjectType.None, this.SetChangedFlag);

                // The event is raised by name because LibTreeRoot has no setter of its own;
                // bindings would otherwise keep the old tree.
                this.NotifyPropertyChanged("LibTreeRoot");
                this.RefreshWindowTitle();
            }
        }

        /// <summary>
        /// Gets the lib tree root.
        /// </summary>
        /// <value>
        /// The lib tree root.
        /// </value>
        public LibTreeRootVM LibTreeRoot => this._LibTreeRootVM;

        /// <summary>
        /// Gets a value indicating whether the model has changed.
        /// </summary>
        /// <value>
        /// <c>true</c> if the model has changed; otherwise, <c>false</c>.
        /// </value>
        public bool ModelHasChanged { get; private set; }

        /// <summary>
        /// Sets the changed flag.
        /// </summary>
        /// <param name="hasChanged">if set to <c>true</c> [has changed].</param>
        protected void SetChangedFlag(bool hasChanged = true)
        {
            this.ModelHasChanged = hasChanged;
        }

        #region commands

        /// <summary>
        /// Gets the CMD new.
        /// </summary>
        /// <value>
        /// The CMD new.
        /// </value>
        public ICommand CmdNew
        {
            get
            {
                if (this._CmdNew == null)
                {
                    this._CmdNew = new RelayCommand(param => this.CreateNewLibrary());
                }

                return this._CmdNew;
            }
        }

        /// <summary>
        /// Gets the CMD load.
        /// </summary>
        /// <value>
        /// The CMD load.
        /// </value>
        public ICommand CmdLoad
        {
            get
            {
                if (this._CmdLoad == null)
                {
                    this._CmdLoad = new RelayCommand(param => this.LoadLibrary());
                }

                return this._CmdLoad;
            }
        }

        /// <summary>
        /// Gets the CMD save.
        /// </summary>
        /// <value>
        /// The CMD save.
        /// </value>
        public ICommand CmdSave
        {
            get
            {
                if (this._CmdSave == null)
                {
                    // Save is enabled only while ModelHasChanged is set.
                    this._CmdSave = new RelayCommand(param =>
                    {
                        this.SaveLibrary();
                    },
                    param => this.ModelHasChanged);
                }

                return this._CmdSave;
            }
        }

        /// <summary>
        /// Gets the CMD save as.
        /// </summary>
        /// <value>
        /// The CMD save by saving the library with another filename.
        /// </value>
        public ICommand CmdSaveAs
        {
            get
            {
                if (this._CmdSaveAs == null)
                {
                    this._CmdSaveAs = new RelayCommand(param => this.SaveLibraryAs());
                }

                return this._CmdSaveAs;
            }
        }

        /// <summary>
        /// Gets the CMD select object.
        /// </summary>
        /// <value>
        /// The CMD select object.
        /// </value>
        public ICommand CmdSelectObject
        {
            get
            {
                if (this._CmdSelectObject == null)
                {
                    this._CmdSelectObject = new RelayCommand(o =>  this.ExecuteLibLoadCommand());
                }

                return this._CmdSelectObject;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Saves the library.
        /// </summary>
        /// <returns></returns>
        private bool? SaveLibrary()
        {
            bool? result = true;

            // A read-only library is redirected to Save As, and that dialog's result becomes the
            // return value.
            if (this.ModelLibrary.IsReadOnly)
            {
                result = this.SaveLibraryAs();
            }
            else if (this.ModelLibrary.Save())
            {
                this.LibTreeRoot.RefreshLibraryProperties();
                this.SetChangedFlag(false);
            }
            else
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Saves the library as.
        /// </summary>
        /// <returns></returns>
        private bool? SaveLibraryAs()
        {
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = LibEditVM._FilterOLBXFiles;
            // Suggests the current name, extension included, as the default file name.
            sd.FileName = this.TitleSpecial;

            var result = sd.ShowDialog();
            if (result == true)
            {
                FileInfo fi = new FileInfo(sd.FileName);
                // The title is refreshed only after a successful SaveAs, so the new file name
                // shows only once it is stored.
                if (this.ModelLibrary.SaveAs(fi))
                {
                    this.LibTreeRoot.RefreshLibraryProperties();
                    this.SetChangedFlag(false);
                    // A confirmed dialog counts as success only when SaveAs stores the file.
                    this.RefreshWindowTitle();
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the library.
        /// </summary>
        private void LoadLibrary()
        {
            // Unsaved changes are settled before the file dialog opens, so Cancel leaves the
            // current library untouched.
            if (!this.PreventLosingUnsavedChanges())
            {
                return;
            }

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Filter = LibEditVM._FilterOLBXFiles;
            ofd.InitialDirectory = LibEditVM.InitialDirectory;

            if (ofd.ShowDialog() == true)
            {
                FileInfo fi = new FileInfo(ofd.FileName);
                // Remembered statically, so later editor instances open the dialog in the last
                // folder used.
                LibEditVM.InitialDirectory = fi.Directory.FullName;
                Library library = this._Factory.Create(fi);
                this.ModelLibrary = library;
                // Cleared after the assignment, because building the new tree may report changes
                // through the callback.
                this.SetChangedFlag(false);
            }
        }

        /// <summary>
        /// Creates the new library.
        /// </summary>
        private void CreateNewLibrary()
        {
            if (!this.PreventLosingUnsavedChanges())
            {
                return;
            }

            // Always creates an OLBX-backed library, whatever the source type of the one being
            // replaced.
            Library library = this._Factory.Create(LibSourceType.OLBX);
            this.ModelLibrary = library;
            this.SetChangedFlag(false);
        }
    }
}
