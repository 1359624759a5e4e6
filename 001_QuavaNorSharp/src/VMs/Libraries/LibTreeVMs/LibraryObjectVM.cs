/*
 * Wraps one library object definition as a tree leaf and caches its icon and the lists of
 * definitions that reference it or that it references. Moves, renames and label edits go to the
 * Library model first and update the view model only on success. A check change notifies the
 * parent folder through VerifyCheckState, and in the load view a change on a selected item spreads
 * to the whole selection. UpdateIsCheckedInVM sets the state from a folder without the selection
 * spread or the parent check.
 */
using NetBase.Model.Libs;
using QuavaNorSharp.VMs.Libraries.Interfaces;
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
	public class LibraryObjectVM : LibTreeItemVM
	{
		#region Constructors (1)

		public LibraryObjectVM(LibraryVM libraryVM, LibObjectDefinition definition, LibTreeItemVM parent, CommandVM mainVM)
			: base(definition.DisplayName, parent, mainVM)
		{
			ModelLibraryVM = libraryVM;
			Model = definition;
			ObjectIcon = FilterItem.GetObjectIcon(Model.ObjectType);

			// Returns early when there is no parent, so the entries built by the two reference
			// list properties, which have no parent, skip this lookup.
			UpdateReferences();
		}

		#endregion Constructors (1)

		#region Properties (5)

		public LibraryVM ModelLibraryVM { get; }

		public Library ModelLibrary => ModelLibraryVM.ModelLibrary;

		public LibObjectDefinition Model { get; }

		internal List<LibObjectDefinition> ReferencingDefinitions
		{
			get; private set;
		} = new List<LibObjectDefinition>();

		internal List<LibObjectDefinition> ReferencedDefinitions
		{
			get; private set;
		} = new List<LibObjectDefinition>();

		#endregion Properties (5)

		#region Internal Methods (7)

		internal override Icon GetIcon()
		{
			return ObjectIcon;
		}

		internal void UpdateReferences()
		{
			if (Parent == null)
				return;

			// Both lists are replaced and not modified in place. The reference view model lists
			// are notified as well, because they are computed from these lists.
			this.ReferencingDefinitions = this.ModelLibrary.GetReferencingDefinitions(Model).ToList();
			this.ReferencedDefinitions = this.ModelLibrary.GetReferencedDefinitions(Model).ToList();

			IsReferenced = ReferencingDefinitions.Count > 0;
			HasReferences = ReferencedDefinitions.Count > 0;

			DisplayName = Model.DisplayName;
			NotifyPropertyChanged("DisplayName");
			NotifyPropertyChanged("IsReferenced");
			NotifyPropertyChanged("HasReferences");
			NotifyPropertyChanged("ReferencingDefinitionVMs");
			NotifyPropertyChanged("ReferencedDefinitionVMs");
		}

		internal void Rename(string newName)
		{
			if (ModelLibrary.Rename(Model, newName))
			{
				DisplayName = Model.DisplayName;
				NotifyPropertyChanged("Name");
				NotifyPropertyChanged("DisplayName");
			}
		}

		internal bool MoveTo(LibraryFolderVM pastingFolder)
		{
			if (pastingFolder == null)
				return false;

			// Only a definition whose parent is a folder can move, and moving into its current
			// folder returns false.
			if (!(this.Parent is LibraryFolderVM parentVM))
				return false;

			if (pastingFolder == parentVM)
				return false;

			if (!ModelLibrary.Move(Model, pastingFolder.ModelLibraryFolder))
				return false;

			// Uses the captured old parent, so it is unaffected by the reassignment that follows.
			parentVM.LibObjDefinitions.Remove(this);
			Parent = pastingFolder;
			pastingFolder.LibObjDefinitions.Add(this);

			DisplayName = Model.DisplayName;
			NotifyPropertyChanged("Name");
			NotifyPropertyChanged("DisplayName");

			return true;
		}

		#endregion Internal Methods (7)

		#region Methods (1)

		/// <summary>
		/// The result is cached after the first call, and later calls ignore the libObjectTest they
		/// are given.
		/// </summary>
		public bool CanTest(ILibObjectTest libObjectTest)
		{
			if (_IsEvaluated)
				return _CanTest;

			_CanTest = libObjectTest.CanTestDefinition(ModelLibrary, Model);

			_IsEvaluated = true;

			return _CanTest;
		}

		#endregion Methods (1)

		#region Icommand Properties (1)

		private ICommand _CmdEditLabel;

		#endregion Icommand Properties (1)

		#region Icommand Properties (1)

		public ICommand CmdEditLabel
		{
			get
			{
				if (_CmdEditLabel == null)
				{
					_CmdEditLabel = new RelayCommand(
							(param) =>
							{
								string label = string.Empty;
								if (Cpl_Net.Dlg.LabelEdit(new DlgEnv(), ref label, 0, Description.ToFormattedLabel(), "-1") == 1)
								{
									ModelLibrary.UpdateDescription(Model, label);
									DisplayName = Model.DisplayName;
									NotifyPropertyChanged("Label");
									NotifyPropertyChanged("DisplayName");
									ModelLibraryVM.RootVM.SetChangedFlag(true);
								}
							},
							new Predicate<object>[] {
					(x) => IsLabelEditable
							});
				}
				return _CmdEditLabel;
			}
		}

		#endregion Icommand Properties (1)

		#region Interface Methods (1)

		/// <summary>
		/// The flag is set only for the duration of the setter call, so the setter skips both the
		/// selection spread and the parent check.
		/// </summary>
		public void UpdateIsCheckedInVM(bool? isChecked)
		{
			_IsUpdatedInVM = true;
			IsChecked = isChecked;
			_IsUpdatedInVM = false;
		}

		#endregion Interface Methods (1)

		#region Check Boxes (5)

		private bool? _IsChecked = false;

		#endregion Check Boxes (5)

		#region Check Boxes (3)

		public override bool? IsChecked
		{
			get
			{
				return _IsChecked;
			}

			set
			{
				MultiSelectionSetIsChecked(value);
				ModelLibraryVM.RootVM.RefreshFolderStatus();
			}
		}

		#endregion Check Boxes (3)

		#region Check Boxes (1)

		/// <summary>
		/// Whichever branch runs, control falls through to the assignment below. A selected item is
		/// therefore updated through the selection loop and also set again directly.
		/// </summary>
		private void MultiSelectionSetIsChecked(bool? status)
		{
			if (MainVM is LibLoadVM vm && !_IsUpdatedInVM)
			{
				var selectedLibTreeItems = vm.GetSelectedLibTreeItems();
				if (selectedLibTreeItems.Count > 0)
				{
					if (selectedLibTreeItems.First() as LibTreeItemVM is LibTreeItemVM item && item.Parent == Parent)
					{
						if (selectedLibTreeItems.Contains(this))
						{
							foreach (object selected in selectedLibTreeItems)
							{
								if (selected is LibraryFolderVM f)
								{
									f.SetIsChecked(status, true, true);
								}
								else if (selected is LibraryObjectVM d)
								{
									d.UpdateIsCheckedInVM(status);
									UpdateParentsCheckState(d.Parent);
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
			// Always stores the state, checks the parent and raises the notification, including
			// when the load view branch is skipped.
			_IsChecked = status;
			UpdateParentsCheckState(Parent);
			NotifyPropertyChanged("IsChecked");
			return;
		}

		private void UpdateParentsCheckState(ILibTreeItemVM parent)
		{
			// Suppressed while a folder is setting the state, so the parent is not checked again
			// for each child.
			if (_IsUpdatedInVM) return;

			if (parent is ICheckBoxStatusUpdater updater)
				updater.VerifyCheckState();
		}

		#endregion Check Boxes (1)

		#region Delegate Properties (3)

		public bool IsReferenced { get; private set; } = false;

		/// <summary>
		/// Each access creates new view models with no parent.
		/// </summary>
		public List<LibraryObjectVM> ReferencingDefinitionVMs => this.ReferencingDefinitions.Select(
	x => new LibraryObjectVM(ModelLibraryVM, x, null, MainVM)).ToList();

		public bool HasReferences { get; private set; } = false;

		public List<LibraryObjectVM> ReferencedDefinitionVMs => this.ReferencedDefinitions.Select(
	x => new LibraryObjectVM(ModelLibraryVM, x, null, MainVM)).ToList();

		#endregion Delegate Properties (3)

		#region Readonly Properties (9)

		public string Name
		{
			get
			{
				// A name that parses as a GUID is shown as the placeholder message instead.
				if (System.Guid.TryParse(Model.Name, out _))
					return (string)_MessageNoName;
				else return Model.Name;
			}
		}

		public NetBase.Model.General.Label Description => Model?.Description;

		public LibraryObjectType ObjectType => Model.ObjectType;

		public string Label
		{
			get
			{
				return Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
			}
			set
			{
				if (Description.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
				{
					Description.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
					NotifyPropertyChanged("Label");
				}
			}
		}

		public string CreatedDate => Model.CreationTime.ToString("dd.MM.yyyy");

		public string ChangedDate => Model.ChangedTime.ToString("dd.MM.yyyy");

		public Icon ObjectIcon { get; }

		#endregion Readonly Properties (9)

		#region Boolean Properties (2)

		public bool IsLabelEditable
		{
			get
			{
				// Requires both the edit view and a model that allows editing.
				if (MainVM is LibEditVM && Model.IsEditable) return true;
				return false;
			}
		}

		/// <summary>
		/// Cache pair for CanTest: whether the test was run, and its result.
		/// </summary>
		private bool _IsEvaluated;
		private bool _CanTest;
		private static readonly Message _MessageNoName = new Message("ATH_OBJ_234", "unbenannt");
		private bool _IsUpdatedInVM;
		#endregion Boolean Properties (2)
	}
}
