/*
 * Wraps one library object definition as a checkable tree leaf, with its icon chosen from the
 * object type and its reference lists loaded at construction when it has a parent. Checking a leaf
 * in a load tree may apply the new state to the whole multi-selection; the leaf then stores its
 * own state and asks its parent folder to re-derive its state. UpdateIsCheckedInVM is the path
 * used when a folder or the selection pushes a state down, and it raises a flag that turns off
 * both the selection handling and the parent verification.
 */
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.Libs;
using NetBase.VMs.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Input;

namespace NetBase.VMs.Libs.LibTreeVMs
{
    public class LibraryObjectVM : LibTreeItemVM
    {
        /// <summary>
        /// Shown as Name in place of a model name that parses as a GUID.
        /// </summary>
        private static readonly Message _MessageNoName = new Message("ATH_OBJ_234", "unbenannt");

        public LibraryVM ModelLibraryVM { get; }
        public Model.Libs.Library ModelLibrary => ModelLibraryVM.ModelLibrary;
        public LibObjectDefinition Model { get; }

        private bool? _IsChecked = false;
        public override bool? IsChecked
        {
            get { return _IsChecked; }
            set
            {
                // The root refreshes its folder status after every set, including those made
                // through UpdateIsCheckedInVM.
                MultiSelectionSetIsChecked(value);
                ModelLibraryVM.RootVM.RefreshFolderStatus();
            }
        }

        private void MultiSelectionSetIsChecked(bool? status)
        {
            // Selection handling runs only for a direct change. While UpdateIsCheckedInVM has set
            // the flag it is skipped, so pushing a state to each selected object does not loop
            // back into this branch.
            if (MainVM is LibLoadVM libLoadVM && _IsUpdatedInVM == false)
            {
                var parentsItems = libLoadVM.GetSelectedLibTreeItems();

                if (parentsItems.Count > 0)
                {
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
                                    libraryObjectVM.UpdateIsCheckedInVM(status);
                                    UpdateParentsCheckState(libraryObjectVM.Parent);
                                }
                            }
                        }
                        else
                        {
                            _IsChecked = status;
                        }
                    }
                    else
                    {
                        _IsChecked = status;
                    }
                }
                else
                {
                    _IsChecked = status;
                }
            }
            
            // Whichever branch ran above, the new state is stored here and then reported.
            _IsChecked = status;
            UpdateParentsCheckState(this.Parent);
            
            NotifyPropertyChanged(nameof(IsChecked));
        }

        private void UpdateParentsCheckState(NetBase.VMs.Libs.Interfaces.ILibTreeItemVM parent)
        {
            // Skipped while flagged, because whoever pushed the state verifies the parent itself.
            if (_IsUpdatedInVM == true)
                return;
            if (parent is ICheckBoxStatusUpdater treeItemVM)
                treeItemVM.VerifyCheckState();
        }

        /// <summary>
        /// Sets the flag around the IsChecked setter so the state is stored without multi-selection
        /// handling or parent verification.
        /// </summary>
        public void UpdateIsCheckedInVM(bool? isChecked)
        {
            _IsUpdatedInVM = true;
            IsChecked = isChecked;
            _IsUpdatedInVM = false;
        }

        public bool IsReferenced { get; private set; }
        internal List<LibObjectDefinition> ReferencingDefinitions { get; private set; } = new List<LibObjectDefinition>();
        /// <summary>
        /// Each read builds new view models with no parent, so their constructors skip the
        /// reference lookup and they stay out of the tree.
        /// </summary>
        public List<LibraryObjectVM> ReferencingDefinitionVMs => ReferencingDefinitions.Select(x => new LibraryObjectVM(ModelLibraryVM, x, null, MainVM))?.ToList();
        public bool HasReferences { get; private set; }
        internal List<LibObjectDefinition> ReferencedDefinitions { get; private set; } = new List<LibObjectDefinition>();
        public List<LibraryObjectVM> ReferencedDefinitionVMs => ReferencedDefinitions.Select(x => new LibraryObjectVM(ModelLibraryVM, x, null, MainVM))?.ToList();


        public string Name
        {
            get
            {
                // A name that parses as a GUID is treated as having no readable name.
                if (!Guid.TryParse(Model.Name, out Guid ___))
                    return Model.Name;

                return (string)_MessageNoName;
            }
        }

        public Label Description => Model?.Description;
        public LibraryObjectType ObjectType => Model.ObjectType;
        /// <summary>
        /// Reads and writes the localized description text for the current country code, notifying
        /// only when the text differs.
        /// </summary>
        public string Label
        {
            get => Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            set
            {
                if (Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
                {
                    Description.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
                    NotifyPropertyChanged(nameof(Label));
                }
            }
        }
        public string CreatedDate => Model.CreationTime.ToString("dd.MM.yyyy");
        public string ChangedDate => Model.ChangedTime.ToString("dd.MM.yyyy");
        public Icon ObjectIcon { get; }
        /// <summary>
        /// _IsEvaluated and _CanTest cache the result of CanTest.
        /// </summary>
        private bool _IsEvaluated;
        private bool _CanTest;
        /// <summary>
        /// True only during UpdateIsCheckedInVM.
        /// </summary>
        private bool _IsUpdatedInVM;

        

        /// <summary>
        /// UpdateReferences runs last, after Model is set, and does nothing when parent is null.
        /// </summary>
        public LibraryObjectVM(LibraryVM libraryVM, LibObjectDefinition definition, LibTreeItemVM parent, CommandVM mainVM) : base(definition.DisplayName, parent, mainVM)
        {
            ModelLibraryVM = libraryVM;
            Model = definition;            
            ObjectIcon = FilterItem.GetObjectIcon(Model.ObjectType);
            UpdateReferences();
        }


        internal override Icon GetIcon()
        {
            return ObjectIcon;
        }

        public bool IsLabelEditable
        {
            get
            {
                // Editable only in the edit view model, and only when the model marks the
                // definition as editable.
                if (MainVM is LibEditVM && Model.IsEditable)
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
                    // The command is created once, on first read. On a dialog result of 1 the
                    // model description is updated, the display name re-read and the root marked
                    // as changed.
                    _CmdEditLabel = new RelayCommand((o) =>
                    {
                        string label = string.Empty;
                        if (Dlg.LabelEdit(new DlgEnv(), ref label, 0, Description.ToFormattedLabel(), "-1") == 1)
                        {
                            ModelLibrary.UpdateDescription(this.Model, label);
                            DisplayName = this.Model.DisplayName;
                            NotifyPropertyChanged(nameof(Label));
                            NotifyPropertyChanged(nameof(DisplayName));
                            ModelLibraryVM.RootVM.SetChangedFlag(true);
                        }
                    }, (o) => IsLabelEditable);
                }
                return _CmdEditLabel;
            }
        }

        /// <summary>
        /// The first call's answer is cached and returned on every later call, whatever test object
        /// is passed then.
        /// </summary>
        public bool CanTest(ILibObjectTest libObjectTest)
        {
            if (_IsEvaluated == true)
                return _CanTest;
            _CanTest = libObjectTest.CanTestDefinition(ModelLibrary, Model);
            _IsEvaluated = true;
            return _CanTest;
        }

        /// <summary>
        /// Recomputes both reference lists from the library. IsReferenced is set when others
        /// reference this object and HasReferences when it references others; the bound properties
        /// are then notified.
        /// </summary>
        internal void UpdateReferences()
        {
            if (this.Parent == null)
                return;
            this.ReferencingDefinitions = this.ModelLibrary.GetReferencingDefinitions(Model).ToList();
            this.ReferencedDefinitions = this.ModelLibrary.GetReferencedDefinitions(Model).ToList();
            this.IsReferenced = this.ReferencingDefinitions.Count > 0;
            this.HasReferences = this.ReferencedDefinitions.Count > 0;
            DisplayName = Model.DisplayName;
            NotifyPropertyChanged(nameof(DisplayName));
            NotifyPropertyChanged(nameof(IsReferenced));
            NotifyPropertyChanged(nameof(HasReferences));
            NotifyPropertyChanged(nameof(ReferencingDefinitionVMs));
            NotifyPropertyChanged(nameof(ReferencedDefinitionVMs));
        }

        internal void Rename(string newName)
        {
            // The view model changes only when the model rename succeeds.
            if (ModelLibrary.Rename(Model, newName))
            {
                DisplayName = Model.DisplayName;
                NotifyPropertyChanged(nameof(Name));
                NotifyPropertyChanged(nameof(DisplayName));
            }
        }

        /// <summary>
        /// Only an object whose parent is a folder view model can move. A null target, the current
        /// folder or a refused model move returns false. The model moves first; then the object
        /// leaves the old folder's definitions and joins the target's, whose sorted view places it.
        /// </summary>
        internal bool MoveTo(LibraryFolderVM pastingFolder)
        {
            if (pastingFolder == null)
                return false;
            LibraryFolderVM currentFolderVM = Parent as LibraryFolderVM;
            if (currentFolderVM == null)
                return false;
            if (pastingFolder == currentFolderVM)
                return false;

            if (!ModelLibrary.Move(Model, pastingFolder.ModelLibraryFolder))
                return false;

            currentFolderVM.LibObjDefinitions.Remove(this);
            Parent = pastingFolder;
            pastingFolder.LibObjDefinitions.Add(this);

            DisplayName = Model.DisplayName;
            NotifyPropertyChanged(nameof(Name));
            NotifyPropertyChanged(nameof(DisplayName));

            return true;
        }
    }
}
