/*
 * Backs a library editing window that holds one Library model at a time, wraps it in a
 * LibTreeRootVM for display, and offers relay commands to create, open, save, save as and import
 * definitions. Replacing ModelLibrary rebuilds the tree and the window title, and the tree reports
 * its edits back through SetChangedFlag, which sets ModelHasChanged. New, open and cancel first
 * pass through PreventLosingUnsavedChanges, which may ask the user to save. OK does the same
 * unless the library comes from the current document. Saving and opening use Win32 file dialogs
 * filtered to .olbx files, and the folder of the last opened file is shared by all instances.
 */
using QuavaNorSharp.VMs.GdxFolder;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using QuavaNorSharp.CPL.VMs;
using QuavaNorSharp.CPL.Views;
using NetBase.Model.Libs;
using QuavaNorSharp.Views.Interfaces;
using QuavaNorSharp.VMs.Libraries.LibTreeVMs;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs.Libraries {
    public class LibEditVM : CommandVM {
        /// <summary>
        /// Built once when the type is first used, in the dialog filter form "label
        /// (*.olbx)|*.olbx", so the open and save dialogs list only .olbx files.
        /// </summary>
        private static readonly string _FilterOLBXFiles = $"{(string)new Message("ATH_LIB_095", "Library files")} (*.olbx)|*.olbx";
        private static readonly Message _WindowTitleDefault = new Message("ATH_LIB_096", "Bibliothek editieren");
        private static readonly Message _TextBoxMessageSaveChanges = new Message("ATH_LIB_097", "Sollen die Änderungen an der Bibliothek gespeichert werden?");
        private static readonly Message _WindowTitleMessageSave = new Message("ATH_LIB_098", "Speichern");

        /// <summary>
        /// Static, so every editor instance shares it. It starts at the user's Personal folder, and
        /// LoadLibrary moves it to the folder of each file opened, so the next open dialog starts
        /// there.
        /// </summary>
        public static string InitialDirectory { get; private set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Replaced by a new tree in the ModelLibrary setter each time the library changes;
        /// LibTreeRoot exposes it to the view.
        /// </summary>
        private LibTreeRootVM _LibTreeRootVM;
        private ILibLoadCmd _LibLoadCmd;

        // Services:
        private readonly ILibraryFactory _Factory;
        private readonly ILibObjectTest _LibObjectTest;
        private readonly ILibObjectPreviewFactory _PreviewFactory;

        private Library _ModelLibrary;
        private ICommand _CmdNew;
        private ICommand _CmdLoad;
        private ICommand _CmdSave;
        private ICommand _CmdSaveAs;
        private ICommand _CmdSelectObject;

        public LibEditVM(Library library,
            ILibraryFactory factory,
            ILibLoadCmd libLoadCmd,
            ILibObjectPreviewFactory previewFactory,
            ILibObjectTest libObjectTest) : base(null) {
            TitleGeneral = _WindowTitleDefault;
            _PreviewFactory = previewFactory;
            _LibLoadCmd = libLoadCmd;
            _Factory = factory;
            _LibObjectTest = libObjectTest;
            // Assigned after the services, because the setter builds the tree from _PreviewFactory
            // and _LibObjectTest, which must already be set.
            ModelLibrary = library;
            RefreshWindowTitle();
        }

        #region Overrides of CommandVM

        /// <summary>
        /// Cancelling goes ahead only when there were no changes, or the user chose to save or
        /// discard them.
        /// </summary>
        protected sealed override bool ConfirmCancel() {
            return PreventLosingUnsavedChanges();
        }

        protected sealed override bool ConfirmOk() {
            // For a library taken from the current document, OK answers false at once, without the
            // save prompt.
            if (ModelLibrary.SourceType == LibSourceType.CurrentDocument) {
                return false;
            }

            return PreventLosingUnsavedChanges();
        }

        /// <summary>
        /// Returns true when closing or replacing the library may go on: with no changes, after a
        /// No answer, or after a Yes whose save did not return false. Cancel returns false and
        /// leaves everything as it is.
        /// </summary>
        protected bool PreventLosingUnsavedChanges() {
            if (ModelHasChanged) {
                var result = MessageBox.Show((string)_TextBoxMessageSaveChanges, (string)_WindowTitleMessageSave, MessageBoxButton.YesNoCancel);

                switch (result) {
                    case MessageBoxResult.Yes:
                        bool? saveResult = SaveLibrary();
                        // A null or true result from the save counts as go ahead. A failed Save()
                        // returns false, so closing does not go ahead.
                        return saveResult != false;
                    case MessageBoxResult.No:
                        return true;
                    case MessageBoxResult.Cancel:
                        return false;
                }
            }

            return true;
        }

        protected override bool CanApply() {
            return true;
        }

        protected override void OnApply() {
        }

        #endregion

        public Message TitleGeneral { get; }

        /// <summary>
        /// The display name, with the file's extension added when the name has none. For example,
        /// "Parts" for a library stored as Parts.olbx gives "Parts.olbx". It is also the file name
        /// proposed in Save As.
        /// </summary>
        private string TitleSpecial {
            get {
                string title = ModelLibrary?.DisplayName;
                if (Path.GetExtension(title) == "") {
                    title += ModelLibrary.File.Extension;
                }

                return title;
            }
        }

        private void RefreshWindowTitle() {
            string general = TitleGeneral?.get() ?? "";
            // For example, a general title and "Parts.olbx" give "<general> - Parts.olbx"; the
            // dash is left out when there is no special part.
            WindowTitle = $"{general}{(String.IsNullOrEmpty(TitleSpecial) ? "" : " - ")}{TitleSpecial}";
        }

        /// <summary>
        /// The tree is refreshed and the library marked as changed only when ImportDefinitions
        /// reports an import; otherwise nothing changes.
        /// </summary>
        protected void ExecuteLibLoadCommand() {
            if (_LibLoadCmd.ImportDefinitions(ModelLibrary)) {
                _LibTreeRootVM.Refresh(this);
                ModelHasChanged = true;
            }
        }

        public Library ModelLibrary {
            get { return _ModelLibrary; }
            // The setter does not touch ModelHasChanged; LoadLibrary and CreateNewLibrary clear it
            // themselves after assigning.
            private set {
                _ModelLibrary = value;
                // SetChangedFlag is handed to the tree so that edits made there set
                // ModelHasChanged; LibraryObjectType.None is passed as the type filter.
                _LibTreeRootVM = new LibTreeRootVM(_ModelLibrary, this,
                    _PreviewFactory, _LibObjectTest, LibraryObjectType.None, SetChangedFlag);
                NotifyPropertyChanged(nameof(LibTreeRoot));
                RefreshWindowTitle();
            }
        }

        public LibTreeRootVM LibTreeRoot => _LibTreeRootVM;

        public bool ModelHasChanged { get; private set; }

        /// <summary>
        /// The parameter defaults to true, so a call without an argument marks the library as
        /// changed; saving and loading pass false.
        /// </summary>
        protected void SetChangedFlag(bool hasChanged = true) {
            ModelHasChanged = hasChanged;
        }

        #region Commands

        public ICommand CmdNew {
            get {
                if (_CmdNew == null) {
                    _CmdNew = new RelayCommand(param => { CreateNewLibrary(); });
                }

                return _CmdNew;
            }
        }

        public ICommand CmdLoad {
            get {
                if (_CmdLoad == null) {
                    _CmdLoad = new RelayCommand(
                        param => { LoadLibrary(); });
                }

                return _CmdLoad;
            }
        }

        public ICommand CmdSave {
            get {
                if (_CmdSave == null) {
                    // The second delegate is the can-execute check, so Save is enabled only while
                    // ModelHasChanged is true.
                    _CmdSave = new RelayCommand(param => { SaveLibrary(); }, param => ModelHasChanged);
                }

                return _CmdSave;
            }
        }

        public ICommand CmdSaveAs {
            get {
                if (_CmdSaveAs == null) {
                    _CmdSaveAs = new RelayCommand(param => { SaveLibraryAs(); }
                    );
                }

                return _CmdSaveAs;
            }
        }

        public ICommand CmdSelectObject =>
            _CmdSelectObject ?? (_CmdSelectObject = new RelayCommand(o => {
                ExecuteLibLoadCommand();
            }));

        #endregion

        /// <summary>
        /// A read-only library goes through Save As and returns that method's result. Otherwise
        /// Save() is used, and a false from it makes the result false. The changed flag is cleared
        /// only after a successful save.
        /// </summary>
        private bool? SaveLibrary() {
            bool? result = true;

            if (ModelLibrary.IsReadOnly) {
                result = SaveLibraryAs();
            }
            else {
                if (ModelLibrary.Save()) {
                    LibTreeRoot.RefreshLibraryProperties();
                    SetChangedFlag(false);
                }
                else {
                    result = false;
                }
            }

            return result;
        }

        private bool? SaveLibraryAs() {
            var dialog = new SaveFileDialog();
            dialog.Filter = _FilterOLBXFiles;
            // Proposes the current title, with its extension, as the file name.
            dialog.FileName = TitleSpecial;
            bool? result = dialog.ShowDialog();

            // Only a confirmed dialog followed by a successful SaveAs clears the changed flag and
            // refreshes the title, which then shows the new name.
            if (result == true) {
                var file = new FileInfo(dialog.FileName);

                if (ModelLibrary.SaveAs(file)) {
                    LibTreeRoot.RefreshLibraryProperties();
                    SetChangedFlag(false);
                    RefreshWindowTitle();
                }
            }

            return result;
        }

        private void LoadLibrary() {
            // The save prompt comes first; Cancel, or a save returning false, leaves the current
            // library open and shows no dialog.
            if (!PreventLosingUnsavedChanges()) {
                return;
            }

            var dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = _FilterOLBXFiles;
            dialog.InitialDirectory = InitialDirectory;

            if (dialog.ShowDialog() == true) {
                var file = new FileInfo(dialog.FileName);
                // Because InitialDirectory is static, this folder is remembered for every editor
                // instance.
                InitialDirectory = file.Directory.FullName;
                var library = _Factory.Create(file);
                ModelLibrary = library;
                // Cleared after the setter, since a freshly opened library has no unsaved edits.
                SetChangedFlag(false);
            }
        }

        private void CreateNewLibrary() {
            if (!PreventLosingUnsavedChanges()) {
                return;
            }

            // The factory creates an empty library with the OLBX source type, and the changed flag
            // is then cleared.
            var library = _Factory.Create(LibSourceType.OLBX);
            ModelLibrary = library;
            SetChangedFlag(false);
        }
    }
}
