/*
 * View model for a library save dialog: the user picks a folder or an existing object in a library
 * tree, and edits the name, item number and localized description that the definition being saved
 * will receive. The constructor builds a LibTreeRootVM and selects a starting item in it.
 * SelectedFolder and SelectedDefinition are always read from the tree's current item. CanApply,
 * ConfirmOk and OnApply share GetConflictingDefinition to find an existing definition that the
 * save would replace. OnApply records that definition in DefinitionToOverwrite.
 */
using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.Model.General;
using NetBase.Model.Libs;
using NetBase.VMs.Libs.LibTreeVMs;
using NetBase.Views.Interfaces;
using System.Windows.Input;

namespace NetBase.VMs.Libs
{
   public class LibSaveVM : CommandVM
   {

      /// <summary>
      /// Prompt shown by ConfirmOk when the chosen target already holds a definition; the German
      /// text is the fallback for key ATH_LIB_037.
      /// </summary>
      private static readonly Message _MessageOverwrite = new Message("ATH_LIB_037", "Definition überschreiben?");

      private readonly LibTreeRootVM _LibTreeRootVM;

      private readonly IItemNumberDlg _ItemNumberDlg;

      public LibSaveVM(Library currentDocLib, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibraryObjectType defaultFilter,
                       LibObjectDefinition savingDef, LibObjectDefinition preSelection, LibraryFolder lastSelectedFolder, IItemNumberDlg itemNumberDlg)
             : base(owner:null)
      {
         SavingDefinition = savingDef;
         TypeFilter = defaultFilter;
         _LibTreeRootVM = new LibTreeRootVM(currentDocLib, this, previewFactory, libObjectTest, defaultFilter);
         _ItemNumberDlg = itemNumberDlg;
         // preSelection wins over lastSelectedFolder; when both are null, this constructor selects
         // nothing in the tree.
         if (preSelection != null)
         {
            _LibTreeRootVM.SelectLibTreeItemVM(preSelection);
         }
         else if (lastSelectedFolder != null)
         {
            _LibTreeRootVM.SelectLibTreeItemVM(lastSelectedFolder);
         }
         // An unnamed definition starts with an empty Name, which makes GetConflictingDefinition
         // fall back to the selected tree object instead of a name lookup.
         Name = savingDef.IsNamed ? savingDef.Name : string.Empty;
         ItemNumber = savingDef.ItemNumber;
         // Edits made in the dialog go to this Label and reach SavingDefinition only in OnApply,
         // and only when the definition is editable.
         Description = new Label(savingDef.Description);
      }

      protected override bool CanApply()
      {
         // A blank name is allowed (for example "   " passes this check); only a non-blank name
         // must satisfy Library.IsNameValid.
         if (!string.IsNullOrWhiteSpace(Name) && !Library.IsNameValid(Name)) { return false; }
         if (SelectedFolder == null) { return false; }
         LibObjectDefinition conflictingDef = GetConflictingDefinition();
         // A conflict blocks applying only when its object type does not match TypeFilter; a
         // matching conflict is left to ConfirmOk to confirm.
         if (conflictingDef != null && !LibraryHelper.Matches(conflictingDef.ObjectType, TypeFilter)) { return false; }
         return true;
      }

      protected override bool ConfirmOk()
      {
         if (GetConflictingDefinition() == null)
         { return true; }
         // Only an OK answer returns true; Cancel or closing the box returns false.
         return System.Windows.MessageBox.Show((string)_MessageOverwrite, ApplicationSettingsVM.ProductName,
                System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.OK;
      }

      /// <summary>
      /// With a non-blank Name, looks the name up in the selected folder. With a blank Name, an
      /// unnamed selected object counts as the conflict, while a named selected object or a
      /// selected folder gives null.
      /// </summary>
      private LibObjectDefinition GetConflictingDefinition()
      {
         if (SelectedFolder == null) { return null; }
         if (!string.IsNullOrWhiteSpace(Name))
         {
            return SelectedFolder.FindDefinition(Name);
         }
         if (SelectedDefinition == null) { return null; }
         if (!SelectedDefinition.IsNamed) { return SelectedDefinition; }
         return null;
      }

      protected override void OnApply()
      {
         // Name is written even for non-editable definitions; description and item number are
         // written only when the definition is editable.
         SavingDefinition.UpdateName(Name);
         if (SavingDefinition.IsEditable)
         {
            SavingDefinition.UpdateDescription(Description.ToFormattedLabel());
            SavingDefinition.UpdateItemNumber(ItemNumber);
         }
         // Callers read DefinitionToOverwrite after applying; null means nothing in the target is
         // replaced.
         DefinitionToOverwrite = GetConflictingDefinition();
      }

      public LibTreeRootVM LibTreeRoot { get { return _LibTreeRootVM; } }
      public LibraryObjectType TypeFilter { get; }

      public LibObjectDefinition SavingDefinition { get; }

      public LibraryFolder SelectedFolder
      {
         get
         {
            // A selected folder is used directly; a selected object resolves to its parent folder;
            // any other current item gives null.
            LibraryFolderVM folderVM = _LibTreeRootVM.CurrentTreeItem as LibraryFolderVM;
            if (folderVM == null)
            {
               LibraryObjectVM objVM = _LibTreeRootVM.CurrentTreeItem as LibraryObjectVM;
               if (objVM == null) { return null; }
               return (objVM.Parent as LibraryFolderVM).ModelLibraryFolder;
            }
            else
            { return folderVM.ModelLibraryFolder; }
         }
      }

      /// <summary>
      /// Non-null only while a library object, not a folder, is the tree's current item.
      /// </summary>
      private LibObjectDefinition SelectedDefinition
      {
         get
         {
            LibraryObjectVM objVM = _LibTreeRootVM.CurrentTreeItem as LibraryObjectVM;
            if (objVM == null) { return null; }
            return objVM.Model;
         }
      }

      public LibObjectDefinition DefinitionToOverwrite { get; private set; }

      #region Translation

      public Label Description { get; }

      /// <summary>
      /// Binds the description text for the application's current country code; the setter raises a
      /// notification only when that localization actually changes.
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

      #endregion

      #region Name

      private string _Name = string.Empty;

      public string Name
      {
         get { return _Name; }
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
      /// Copies the selected object's name into Name, or empty for an unnamed one; does nothing
      /// while a folder is selected.
      /// </summary>
      public void UpdateName()
      {
         if (SelectedDefinition != null)
         { Name = SelectedDefinition.IsNamed ? SelectedDefinition.Name : string.Empty; }
      }

      #endregion

      #region ItemNumber

      public string _ItemNumber = string.Empty;

      public string ItemNumber
      {
         get { return _ItemNumber; }
         // Private setter: ItemNumber changes only in the constructor and through
         // CmdSetItemNumber.
         private set
         {
            if (_ItemNumber != value)
            {
               _ItemNumber = value;
               NotifyPropertyChanged(nameof(ItemNumber));
            }
         }
      }

      #endregion ItemNumber

      #region CmdSetItemNumber

      private ICommand _CmdSetItemNumber = null;

      public ICommand CmdSetItemNumber
      {
         get
         {
            if (_CmdSetItemNumber == null)
            {
               // Hands the dialog a temporary definition built from the current, unsaved inputs;
               // ItemNumber changes only when the dialog returns true.
               _CmdSetItemNumber = new RelayCommand(
                  o =>
                  {
                     LibObjectDefinition def = CreateNewLibDefinition();
                     string itemNumberResult = string.Empty;
                     if (_ItemNumberDlg.CallItemNumberDlg(def, out itemNumberResult))
                     {
                        ItemNumber = itemNumberResult;
                     }
                  },
                  o => SavingDefinition.IsEditable && _ItemNumberDlg != null);
            }
            return _CmdSetItemNumber;
         }
      }       

      private LibObjectDefinition CreateNewLibDefinition()
      {
         // Metadata comes from the dialog's current inputs, and the definition reuses
         // SavingDefinition's Id; the other constructor arguments are null or false.
         LibMetaData md = new LibMetaData { Type = SavingDefinition.ObjectType, Name = Name, Label = Description.ToFormattedLabel(), ItemNumber = ItemNumber };
         return new LibObjectDefinition(null, SavingDefinition.Id, md, null, null, false);
      }

      #endregion CmdSetItemNumber

      #region CmdEditLabel - Editiert den Unicode-Text

      public bool IsLabelEditable { get { return SavingDefinition.IsEditable; } }

      private ICommand _CmdEditLabel = null;

      public ICommand CmdEditLabel
      {
         get
         {
            if (_CmdEditLabel == null)
            {
               _CmdEditLabel = new RelayCommand(o =>
               {
                  string label = string.Empty;
                  // Only a result of 1 applies the edit: the returned text is parsed back into
                  // Description, and Label is notified so the bound view refreshes.
                  if (Cpl_Net.Dlg.LabelEdit(new Cpl_Net.DlgEnv(), ref label, 0, Description.ToFormattedLabel(), "-1") == 1)
                  {
                     Description.ParseFormattedLabel(label);
                     NotifyPropertyChanged(nameof(Label));
                  }
               },
               o => IsLabelEditable);
            }
            return _CmdEditLabel;
         }
      }

      #endregion CmdEditLabel - Editiert den Unicode-Text

   }
}
