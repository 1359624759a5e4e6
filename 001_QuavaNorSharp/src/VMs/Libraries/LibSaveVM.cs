/*
 * View model behind a dialog that saves one library definition into a folder of the current
 * document's library. The constructor builds a LibTreeRootVM over that library, selects a
 * preselected definition or else the last used folder, and fills Name, ItemNumber and Description
 * from the definition being saved. The tree's current item decides SelectedFolder and
 * SelectedDefinition, and GetConflictingDefinition combines them with Name to find the definition
 * a save would replace. CanApply checks that target's type, ConfirmOk asks before replacing it,
 * and OnApply writes the inputs into SavingDefinition and exposes the target as
 * DefinitionToOverwrite. Two commands edit the item number and the description through external
 * dialogs.
 */
using NetBase.Model.Libs;
using QuavaNorSharp.Views.Interfaces;
using QuavaNorSharp.VMs.GdxFolder;
using QuavaNorSharp.VMs.Libraries.LibTreeVMs;
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Windows;
using System.Windows.Input;
using LabelModel = NetBase.Model.General.Label;

namespace QuavaNorSharp.VMs.Libraries
{
    public class LibSaveVM : CommandVM           
    {
        /// <summary>
        /// The tree is built with this view model as its owner; its CurrentTreeItem is the single
        /// source for SelectedFolder and SelectedDefinition.
        /// </summary>
        readonly LibTreeRootVM _LibTreeRootVM;
        readonly IItemNumberDlg _ItemNumberDlg;
        ICommand? _CmdSetItemNumber;
        public LibSaveVM(Library currentDocLib, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibraryObjectType defaultFilter, 
                         LibObjectDefinition savingDef, LibObjectDefinition? preSelection, LibraryFolder? lastSelectedFolder, IItemNumberDlg? itemNumberDlg)            
        {
            SavingDefinition = savingDef;
            TypeFilter = defaultFilter;
            _LibTreeRootVM = new LibTreeRootVM(currentDocLib, this, previewFactory, libObjectTest, defaultFilter);
            // The null-forgiving operator only silences the compiler. A null dialog is stored as
            // null, and CmdSetItemNumber is then disabled.
            _ItemNumberDlg = itemNumberDlg!;

            // A preselected definition wins over the remembered folder; if both are null, no
            // selection is made here.
            if (preSelection != null) 
            {                
                _LibTreeRootVM.SelectLibTreeItemVM(preSelection);
            }
            else if (lastSelectedFolder != null)
            {
                _LibTreeRootVM.SelectLibTreeItemVM(lastSelectedFolder);
            }
           
            // An unnamed definition starts with an empty Name, so GetConflictingDefinition skips
            // the name lookup and falls back to the selected tree item.
            Name = (savingDef.IsNamed == true) ? savingDef.Name : string.Empty;
            ItemNumber = savingDef.ItemNumber;
            // Edits to the description go into this LabelModel and reach SavingDefinition only
            // through UpdateDescription in OnApply.
            Description = new LabelModel(savingDef.Description);
        }
        /// <summary>
        /// Static and shared by all instances; it is the text of the overwrite prompt in ConfirmOk.
        /// </summary>
        static readonly Message _MessageOverwrite = new Message("ATH_LIB_037", "Definition überschreiben?");


        /// <summary>
        /// Blank names pass the name check, since only a non-empty name is tested with
        /// Library.IsNameValid. A folder must be selected, and an existing definition that would be
        /// replaced must match TypeFilter; with no conflict the save is allowed.
        /// </summary>
        protected override bool CanApply()
        {
            // Name gültig
            if (string.IsNullOrWhiteSpace(Name) == false && Library.IsNameValid(Name) == false)
            {
                return false;
            }

            // Prüfe, ob ein Ziel-Ordner ausgewählt wurde
            if (SelectedFolder == null)
            {
                return false;
            }

            // Ermittle die Definition, die überschrieben werden soll
            LibObjectDefinition? overwriteDef = GetConflictingDefinition();

            // Prüfung wurden bestanden, wenn die zu überschreibende Definition vom Typ ist.
            if (overwriteDef != null && overwriteDef.ObjectType.Matches(TypeFilter) == false)
            {
                return false;
            }

            return true;
        }
        protected override bool ConfirmOk()
        {
            // Without a conflicting definition no prompt appears; otherwise the result is true
            // only when the user presses OK.
            return (GetConflictingDefinition() == null)
                ? true 
                : (MessageBox.Show(_MessageOverwrite, ApplicationSettingsVM.ProductName, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.OK) ? true : false;
        }
        /// <summary>
        /// Rules in order: no folder gives null; a non-empty Name is searched by name in the
        /// folder; with an empty Name an unnamed selected definition is the target. For example,
        /// Name "" with an unnamed definition clicked returns that definition, while the same with
        /// a named definition returns null.
        /// </summary>
        LibObjectDefinition? GetConflictingDefinition()
        {
            if (SelectedFolder == null)
            {
                return null;
            }

            if(string.IsNullOrWhiteSpace(Name) == false)
            {
                return SelectedFolder.FindDefinition(Name);
            }

            if(SelectedDefinition == null)
            {
                return null;
            }

            if(SelectedDefinition.IsNamed == false)
            {
                return SelectedDefinition;
            }

            return null;            
        }
        /// <summary>
        /// UpdateName runs even for non-editable definitions; description and item number are
        /// written only when SavingDefinition.IsEditable.
        /// </summary>
        protected override void OnApply()
        {
            SavingDefinition.UpdateName(Name);

            if (SavingDefinition.IsEditable)
            {
                SavingDefinition.UpdateDescription(Description.ToFormattedLabel());
                SavingDefinition.UpdateItemNumber(ItemNumber);
            }

            // Computed after the updates from the current Name and selection, so callers read the
            // target that matches what was just applied.
            DefinitionToOverwrite = GetConflictingDefinition();
        }

        /// <summary>
        /// Gibt den RootNode der Bibliothek zurück.
        /// </summary>
        public LibTreeRootVM LibTreeRoot => _LibTreeRootVM;
        public LibraryObjectType TypeFilter { get; }

        /// <summary>
        /// Das zu speichernde Objekt.
        /// </summary>
        public LibObjectDefinition SavingDefinition { get; }
        /// <summary>
        /// Der Ordner, in dem gespeichert werden soll.
        /// </summary>
        public LibraryFolder? SelectedFolder
        {
            get
            {
                // A folder node yields its own folder; a definition node yields the folder of its
                // parent node; any other item yields null.
                if (_LibTreeRootVM.CurrentTreeItem is LibraryFolderVM currentFolderNode)
                {
                    return currentFolderNode.ModelLibraryFolder;
                }

                // Benutzer hat nicht einen Folder ausgewählt, sondern wurde nur die Definition angewählt.
                // Wähle in dem Fell den Ordner der Definiton aus.
                if (_LibTreeRootVM.CurrentTreeItem is LibraryObjectVM currentDefNode)
                {
                    return (currentDefNode.Parent as LibraryFolderVM)!.ModelLibraryFolder;
                }

                return null;
            }
        }
        /// <summary>
        /// Die Definition, die dabei ausgewählt wurde.
        /// </summary>
        LibObjectDefinition? SelectedDefinition => (_LibTreeRootVM.CurrentTreeItem as LibraryObjectVM)?.Model;
        /// <summary>
        /// Die Definition am Ziel, die überschrieben wird.
        /// </summary>
        public LibObjectDefinition? DefinitionToOverwrite { get; private set; }

        /// <summary>
        /// Die eingegebene Beschreibun zur Definition
        /// </summary>
        public LabelModel Description { get; }
        /// <summary>
        /// Reads and writes only the localization for the application's current CountryCode; other
        /// languages in Description stay untouched.
        /// </summary>
        public string Label
        {
            get => Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            set
            {
                // Notification fires only on a real change, which avoids redundant updates from
                // bindings that write back the same text.
                if (Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
                {
                    Description.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);                    
                    NotifyPropertyChanged(nameof(Label));
                }
            }
        }
        string _Name = string.Empty;
        /// <summary>
        /// Der eingegebene Name der Definition
        /// </summary>
        public string Name
        {
            get => _Name;
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    NotifyPropertyChanged(nameof(Name));
                }
            }
        }
        /// <summary>
        /// Copies the selected definition's name into Name, or an empty string for an unnamed one;
        /// with no definition selected, Name stays as typed.
        /// </summary>
        public void UpdateName()
        {
            if (SelectedDefinition != null)
            {
                Name = SelectedDefinition.IsNamed ? SelectedDefinition.Name : string.Empty;
            }
        }

        public string _ItemNumber = string.Empty;

        public string ItemNumber
        {
            get => _ItemNumber;
            private set
            {
                if (_ItemNumber != value)
                {
                    _ItemNumber = value;
                    NotifyPropertyChanged(nameof(ItemNumber));
                }
            }
        }
        public ICommand CmdSetItemNumber
        {
            get
            {
                // Created lazily and cached, so bindings always get the same command instance. It
                // is enabled only while SavingDefinition is editable and a dialog is available.
                return _CmdSetItemNumber ??= new RelayCommand(
                    o =>
                    {
                        // The dialog receives a temporary definition built from the current, still
                        // unsaved inputs rather than SavingDefinition itself.
                        LibObjectDefinition libDefinition = CreateNewLibDefinition();

                        string newItemNumber = string.Empty;
                        // Only a true result replaces ItemNumber; on cancel the previous number is
                        // kept.
                        if (_ItemNumberDlg.CallItemNumberDlg(libDefinition, out newItemNumber) == true)
                        {
                            ItemNumber = newItemNumber;
                        }
                    },
                    o => SavingDefinition.IsEditable && _ItemNumberDlg != null);
            }
        }
        /// <summary>
        /// Keeps the type and Id of SavingDefinition and takes name, formatted label and item
        /// number from the dialog fields.
        /// </summary>
        private LibObjectDefinition CreateNewLibDefinition()
        {
            LibMetaData libMetaData = new()
            {
                Type = SavingDefinition.ObjectType,
                Name = Name,
                Label = Description.ToFormattedLabel(),
                ItemNumber = ItemNumber
            };
            return new LibObjectDefinition(null, SavingDefinition.Id, libMetaData, null, null, false);
        }



        /// <summary>
        /// Kann der Hinweis bearbeitet werden?
        /// </summary>
        public bool IsLabelEditable
        {
            get
            {
                return SavingDefinition.IsEditable;
            }
        }
        ICommand? _CmdEditLabel;
        /// <summary>
        /// Enabled while IsLabelEditable holds; the command instance is created once and cached.
        /// </summary>
        public ICommand CmdEditLabel
        {
            get
            {
                return _CmdEditLabel ??= new RelayCommand(
                    (o) =>
                    {
                        string textOutput = string.Empty;
                        DlgEnv dlgEnvironment = new();

                        // The editor starts from the current formatted description; only a return
                        // value of 1 parses the edited text back and refreshes Label.
                        if (Dlg.LabelEdit(dlgEnvironment, ref textOutput, 0, Description.ToFormattedLabel(), "-1") == 1)
                        {
                            Description.ParseFormattedLabel(textOutput);
                            NotifyPropertyChanged(nameof(Label));
                        }
                    },
                    (o) => IsLabelEditable);
            }
        }
    }
}
