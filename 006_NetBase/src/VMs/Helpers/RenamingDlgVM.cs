using NetBase.Model.General;
using System.Windows;
using System.Windows.Input;
using Cpl_Net;

namespace NetBase.VMs.Helpers
{
	/// <summary>
	/// VM class representing the rename dialog
	/// </summary>
	public class RenamingDlgVM : CommandVM
	{
		#region fields
		//model
		public Label Description { get; } = new Label(); //reference to model Label

		ICommand _CmdEditLabel;
		#endregion

		#region Constructor
		/// <summary>
		/// Passes null to the base constructor.
		/// </summary>
		public RenamingDlgVM(Model.Libs.ILibFolderCollection folderCollection, string initName, bool isEditingDefinition, bool isLabelEditActive = false) : base(null)
		{
			RenamingText = initName;
			EditingFolderCollection = folderCollection;
			IsEditingDefinition = isEditingDefinition;
			IsLabelEditActive = isLabelEditActive;
		}
		#endregion // Constructor

		#region Methods
		protected override void OnApply()
		{
			// The owner receives the result as an int.
			CompleteAction?.Invoke((int)DialogResult.Ok);
		}

		protected override void OnCancel()
		{
			CompleteAction?.Invoke((int)DialogResult.Cancel);
		}

		/// <summary>
		/// Checks the validity of the input name.
		/// If IsEditingDefinition is true, checks ContainsDefinition of the EditingFolderCollection.
		/// If false, checks ContainsFolder
		/// </summary>
		/// <returns></returns>
		protected override bool CanApply()
		{
			if (HasValidationErrors)
				return false;

			// Apply is allowed only when the name is not already used in the collection.
			// Definition names and folder names are checked separately, depending on
			// IsEditingDefinition.
			return IsEditingDefinition ? !EditingFolderCollection.ContainsDefinition(RenamingText) : !EditingFolderCollection.ContainsFolder(RenamingText);
		}
		#endregion //Methods

		#region Properties

      /// <summary>
		/// Gets/Sets the NewName to which the Library/Folder should be renamed
		/// </summary>
		public string RenamingText { get; set; }

		/// <summary>
		/// Gets/Sets the folder collection which is edited
		/// </summary>
		public Model.Libs.ILibFolderCollection EditingFolderCollection { get; private set; }

		public bool IsEditingDefinition { get; }
		public bool IsLabelEditActive { get; }
		public string Label
      {
			// Reads and writes the label text for the current application country code only.
			get { return Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode); }
			set
         {
				if (Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
				{
					Description.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
					NotifyPropertyChanged(nameof(Label));
				}
			}
      }

		//commands
		public ICommand CmdEditLabel
		{
			get { return _CmdEditLabel ?? (_CmdEditLabel = new RelayCommand(Command1_Execute, Command_CanExecute1)); }
		}

		private void Command1_Execute(object o)
		{
			string result = string.Empty;
			// The label is parsed back only when the dialog returns 1. Any other result leaves
			// Description as it was.
			if (Dlg.LabelEdit(new DlgEnv(), ref result, (int)LabelEditFlags.None, Description.ToFormattedLabel(), "-1") == 1)
			{
				Description.ParseFormattedLabel(result);
				NotifyPropertyChanged(nameof(Label));
			}
		}

		private bool Command_CanExecute1(object obj)
		{
			return IsLabelEditActive;
		}
		#endregion
	}
}
