/*
 * View model for a dialog that renames a folder or a definition in an ILibFolderCollection. Apply
 * is allowed only when the new name is not already in use. Apply and Cancel report 1 or 0 through
 * CompleteAction. It also keeps a localized description label, which can be edited directly or
 * through a native label-edit dialog.
 */
using NetBase.Model.Libs;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.VMs;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
    public class RenamingDlgVM : CommandVM
    {
        private ICommand _CmdEditLabel;
        public Label Description { get; } = new Label();

        public RenamingDlgVM(ILibFolderCollection folderCollection, string initName, bool isEditingDefinition, bool isLabelEditActive = false)
        {
            this.RenamingText = initName;
            this.EditingFolderCollection = folderCollection;
            this.IsEditingDefinition = isEditingDefinition;
            this.IsLabelEditActive = isLabelEditActive;
        }

        protected override void OnApply()
        {
            // Reports 1 for apply and 0 for cancel. Nothing is called if no CompleteAction is set.
            CompleteAction?.Invoke(1);
        }

        protected override void OnCancel()
        {
            CompleteAction?.Invoke(0);
        }

        /// <summary>
        /// Validation errors block the apply. Otherwise the name is checked against definitions or
        /// against folders, depending on IsEditingDefinition, so a name that exists only in the
        /// other kind is still accepted.
        /// </summary>
        protected override bool CanApply()
        {
            if (HasValidationErrors) return false;

            if (IsEditingDefinition)
            {
                return !EditingFolderCollection.ContainsDefinition(RenamingText);
            }
            else
            {
                return !EditingFolderCollection.ContainsFolder(RenamingText);
            }
        }

        public string RenamingText { get; set; }
        public ILibFolderCollection EditingFolderCollection { get; private set; }
        public bool IsEditingDefinition { get; }
        public bool IsLabelEditActive { get; }

        public string Label
        {
            // Reads and writes the description text for the country code of the current
            // application settings. Other localizations stay unchanged.
            get => this.Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            set
            {
                if (this.Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
                {
                    this.Description.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
                    NotifyPropertyChanged();
                }
            }
        }

        public ICommand CmdEditLabel
        {
            get
            {
                 if (_CmdEditLabel is null)
                {
                    // The command is created once on first access. It stays disabled unless the
                    // dialog was opened with label editing active.
                    _CmdEditLabel = new RelayCommand((o) =>
                    {
                        string editString = string.Empty;
                        var res = Cpl_Net.Dlg.LabelEdit(new Cpl_Net.DlgEnv(), ref editString, 0, this.Description.ToFormattedLabel(), "-1");
                        // Only a result of 1 applies the edited text. Any other result leaves the
                        // description unchanged.
                        if (res == 1)
                        {
                            this.Description.ParseFormattedLabel(editString);
                            NotifyPropertyChanged(nameof(Label));
                        }
                    }, (o) => IsLabelEditActive);
                }
                return _CmdEditLabel;
            }
        }
    }
}
