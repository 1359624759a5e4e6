/*
 * Wraps a library folder as a tree node whose children are its subfolders and object definitions,
 * built recursively at construction and shown through two live-sorted views merged into one child
 * collection. Subfolders always sort by name ascending, while definitions follow the root view
 * model's sort settings, which ApplySortCriteria reads again. Moves, renames and label edits go to
 * the Library model first and change the tree only when the model reports success. Check state
 * flows down to descendants and up through the parent's VerifyCheckState. In the load view, a
 * change on a selected node spreads to the whole selection when the first selected item shares
 * this node's parent.
 */
using QuavaNorSharp.Models.Libs;
using QuavaNorSharp.VMs.Libraries.Interfaces;
using NetBase.VMs;
using PRIBEREN.Views.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Libraries.LibTreeVMs
{
	public class LibraryFolderVM : LibTreeItemVM, ICheckBoxStatusUpdater
	{
		#region Constructors (2)

		public LibraryFolderVM(LibraryVM modelLibraryVM, LibraryFolder libFolder, LibTreeItemVM parent, CommandVM mainVM)
			: base(libFolder.DisplayName, parent, mainVM)
		{
			ModelLibraryVM = modelLibraryVM;
			ModelLibraryFolder = libFolder;

			// Each subfolder view model builds its own subfolders, so constructing one folder
			// builds its whole subtree.
			LibFolders = GetLibTreeItems(libFolder);
			LibObjDefinitions = GetLibObjDefinitions(libFolder);

			// The views must be created after both collections are assigned, because they wrap
			// these exact instances. The default view is shared, so every binding to
			// LibObjDefinitions sees this sort.
			DefsViewSource = CollectionViewSource.GetDefaultView(LibObjDefinitions) as ListCollectionView;

			DefsSorter = new DefinitionsSorter(ModelLibraryVM.RootVM.SortingCriteria, ModelLibraryVM.RootVM.SortingType);
			DefsViewSource.CustomSort = DefsSorter;

			// Live sorting moves a definition to its new place when its DisplayName changes, for
			// example after a rename, without a full refresh.
			DefsViewSource.IsLiveSorting = true;
			DefsViewSource.LiveSortingProperties.Add("DisplayName");

			LibFoldersViewSource = CollectionViewSource.GetDefaultView(LibFolders) as ListCollectionView;
			LibFoldersViewSource.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

			LibFoldersViewSource.IsLiveSorting = true;
			LibFoldersViewSource.LiveSortingProperties.Add("DisplayName");

			// The composite collection lists all subfolders before all definitions.
			Children = new CompositeCollection
			{
				new CollectionContainer { Collection = LibFoldersViewSource },
				new CollectionContainer { Collection = DefsViewSource }
			};
		}

		/// <summary>
		/// Leaves the model, library, views and Children unset; only the two item collections hold
		/// their empty initial instances.
		/// </summary>
		internal LibraryFolderVM()
			: base("Dummy", null, null)
		{
		}

		#endregion Constructors (2)

		#region Fields (1)

		public string Material { get; } = string.Empty;

		#endregion Fields (1)

		#region Properties (13)

		private ListCollectionView DefsViewSource { get; }

		private DefinitionsSorter DefsSorter { get; }

		private ListCollectionView LibFoldersViewSource { get; }
		public LibraryFolder ModelLibraryFolder { get; }
		public LibraryVM ModelLibraryVM { get; }
		public ObservableCollection<LibraryObjectVM> LibObjDefinitions { get; } = new ObservableCollection<LibraryObjectVM>();
		public ObservableCollection<LibraryFolderVM> LibFolders { get; } = new ObservableCollection<LibraryFolderVM>();
		public bool CanLoadToCurrentDoc => ModelLibraryVM.CanLoadToCurrentDoc;

		public Library ModelLibrary => ModelLibraryVM.ModelLibrary;

		#endregion Properties (14)

		#region Delegate Properties (2)

		public IList Children { get; }

		/// <summary>
		/// Builds a new list on each access, with subfolders first and then definitions.
		/// </summary>
		public override ICollection<LibTreeItemVM> AllItems
		{
			get
			{
				if (LibFolders.Count > 0 || LibObjDefinitions.Count > 0)
				{
					List<LibTreeItemVM> items = LibFolders.Cast<LibTreeItemVM>().ToList();
					items.AddRange(LibObjDefinitions.Cast<LibTreeItemVM>());
					return items;
				}

				return new List<LibTreeItemVM>();
			}
		}

		#endregion Delegate Properties (2)

		#region Private Methods (4)

		private ObservableCollection<LibraryObjectVM> GetLibObjDefinitions(LibraryFolder libFolder)
		{
			// A null folder yields an empty collection instead of throwing.
			if (libFolder == null)
				return new ObservableCollection<LibraryObjectVM>();

			var objDefs = new ObservableCollection<LibraryObjectVM>();
			foreach (LibObjectDefinition definition in libFolder.Items)
				objDefs.Add(new LibraryObjectVM(ModelLibraryVM, definition, this, MainVM));

			return objDefs;
		}

		private ObservableCollection<LibraryFolderVM> GetLibTreeItems(LibraryFolder libFolder)
		{
			if (libFolder == null)
				return new ObservableCollection<LibraryFolderVM>();

			var libTreeItems = new ObservableCollection<LibraryFolderVM>();
			foreach (LibraryFolder folder in libFolder.Folders)
				libTreeItems.Add(new LibraryFolderVM(ModelLibraryVM, folder, this, MainVM));

			return libTreeItems;
		}

		#endregion Private Methods (4)

		#region Internal Methods (15)

		internal void ApplySortCriteria()
		{
			// Assigning a new sorter makes the view sort again with the current root settings.
			// DefsSorter still holds the sorter created by the constructor.
			DefsViewSource.CustomSort = new DefinitionsSorter(ModelLibraryVM.RootVM.SortingCriteria, ModelLibraryVM.RootVM.SortingType);
		}

		/// <summary>
		/// Depth-first search that stops at the first hidden definition, checking this folder's own
		/// definitions before descending.
		/// </summary>
		internal bool ContainsHiddenObjects()
		{
			if (LibObjDefinitions.Any(x => !x.IsVisible))
				return true;

			foreach (LibraryFolderVM subFolder in LibFolders)
			{
				if (subFolder.ContainsHiddenObjects())
					return true;
			}

			return false;
		}

		internal override Icon GetIcon()
		{
			return Views.Helpers.SystemShellIcons.FolderLarge;
		}

		/// <summary>
		/// Starts from the definition's parent, so the check is true when the definition sits in
		/// this folder or in any folder below it.
		/// </summary>
		internal bool IsAncestorOf(LibObjectDefinition obj)
		{
			return IsAncestorOfOrEqualTo(obj.Parent);
		}

		internal bool IsAncestorOfOrEqualTo(LibTreeItemVM item)
		{
			if (item is LibraryObjectVM objectVM)
				return IsAncestorOf(objectVM.Model);

			if (item is LibraryFolderVM folderVM)
				return IsAncestorOfOrEqualTo(folderVM.ModelLibraryFolder);

			return false;
		}

		/// <summary>
		/// Walks up the model's parent chain until it reaches this folder or null. Example: with A
		/// containing B, A checks B, then B's parent A, and returns true.
		/// </summary>
		internal bool IsAncestorOfOrEqualTo(LibraryFolder folder)
		{
			if (folder == null)
				return false;

			if (ModelLibraryFolder == folder)
				return true;

			return IsAncestorOfOrEqualTo(folder.Parent);
		}

		/// <summary>
		/// Moving onto the current parent returns false without calling the model. If the model
		/// refuses the move, the tree is left unchanged.
		/// </summary>
		internal bool MoveTo(LibraryFolderVM targetFolder)
		{
			if (Parent == targetFolder)
				return false;

			if (!ModelLibraryVM.ModelLibrary.Move(ModelLibraryFolder, targetFolder.ModelLibraryFolder))
				return false;

			// Must run before Parent is reassigned, because it removes this node from the old
			// parent's list.
			RemoveFromParent();
			Parent = targetFolder;
			targetFolder.LibFolders.Add(this);

			// The display name is read from the model again after the move.
			DisplayName = ModelLibraryFolder.DisplayName;
			NotifyPropertyChanged("Name");
			NotifyPropertyChanged("DisplayName");

			return true;
		}

		/// <summary>
		/// Same steps as MoveTo, except that the library view model becomes the parent.
		/// </summary>
		internal bool MoveToRoot()
		{
			LibraryVM libraryVM = ModelLibraryVM;
			if (Parent == libraryVM)
				return false;

			if (!libraryVM.ModelLibrary.MoveToRoot(ModelLibraryFolder))
				return false;

			RemoveFromParent();
			Parent = libraryVM;
			libraryVM.LibFolders.Add(this);

			DisplayName = ModelLibraryFolder.DisplayName;
			NotifyPropertyChanged("Name");
			NotifyPropertyChanged("DisplayName");

			return true;
		}

		internal void Rename(string newName)
		{
			if (ModelLibrary.Rename(ModelLibraryFolder, newName))
			{
				DisplayName = ModelLibraryFolder.DisplayName;
				NotifyPropertyChanged("Name");
				NotifyPropertyChanged("DisplayName");
			}
		}

		/// <summary>
		/// Only folder and library parents are supported; any other parent type throws.
		/// </summary>
		private void RemoveFromParent()
		{
			if (Parent is LibraryFolderVM parentFolderVM)
			{
				parentFolderVM.LibFolders.Remove(this);
				return;
			}

			if (Parent is LibraryVM parentLibraryVM)
			{
				parentLibraryVM.LibFolders.Remove(this);
				return;
			}

			throw new Exception("unknown type of parent");
		}

		#endregion Internal Methods (15)

		#region Icommand Properties (1)

		private ICommand _CmdEditLabel;

		#endregion Icommand Properties (1)

		#region Icommand Properties (1)

		/// <summary>
		/// Created once on first access. It can run only while IsLabelEditable is true, and the
		/// edit is kept only when the dialog returns 1. A kept edit also marks the root as changed.
		/// </summary>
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
								if (Cpl_Net.Dlg.LabelEdit(new Cpl_Net.DlgEnv(), ref label, 0, Description.ToFormattedLabel(), "-1") == 1)
								{
									ModelLibrary.UpdateDescription(ModelLibraryFolder, label);
									DisplayName = ModelLibraryFolder.DisplayName;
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
		/// Derives this folder's state from its direct children. Example: true and true give true;
		/// true and false give null; no children leave the default null.
		/// </summary>
		public void VerifyCheckState()
		{
			bool? standard = default;
			foreach (LibTreeItemVM item in AllItems)
			{
				bool? isChecked = item.IsChecked;
				if (item == AllItems.First())
				{
					standard = isChecked;
				}
				else if (standard != isChecked)
				{
					standard = default;
					break;
				}
			}
			// Children are not pushed down again, but the parent is updated, so the check
			// continues up the tree.
			SetIsChecked(standard, false, true);
		}

		#endregion Interface Methods (1)

		#region Check Boxes (3)

		private bool? _IsChecked = false;

		#endregion Check Boxes (3)

		#region Check Boxes (3)

		public override bool? IsChecked
		{
			get
			{
				return _IsChecked;
			}

			set
			{
				// Every set also makes the root refresh its folder status.
				MultiSelectionSetIsChecked(value);
				ModelLibraryVM.RootVM.RefreshFolderStatus();
			}
		}

		#endregion Check Boxes (3)

		#region Check Boxes (4)

		/// <summary>
		/// The change applies to the whole selection only in the load view, when the selection is
		/// not empty, the first selected item has this node's parent and this node is selected.
		/// Otherwise only this folder, its descendants and its parents are updated.
		/// </summary>
		private void MultiSelectionSetIsChecked(bool? status)
		{
			if (MainVM is LibLoadVM vm)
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
									// UpdateIsCheckedInVM suppresses the definition's own parent
									// update, so that parent is checked here instead.
									d.UpdateIsCheckedInVM(status);
									UpdateParentsCheckState(d.Parent);
								}
							}
							return;
						}
						else
						{
							SetIsChecked(status, true, true);
							return;
						}
					}
					else
					{
						SetIsChecked(status, true, true);
						return;
					}
				}
				else
				{
					SetIsChecked(status, true, true);
				}
			}
			else
			{
				SetIsChecked(status, true, true);
			}
		}

		private void UpdateParentsCheckState(ILibTreeItemVM parent)
		{
			if (parent is ICheckBoxStatusUpdater updater)
				updater.VerifyCheckState();
		}

		#endregion Check Boxes (4)

		#region Delegate Properties (1)

		public void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
		{
			// Returning early on an equal value ends the recursion and avoids a repeated change
			// notification.
			if (value == _IsChecked)
				return;

			_IsChecked = value;

			// An indeterminate (null) state is never pushed down. Children receive updateParent
			// false so that none of them checks this folder again in the middle of the update.
			if (updateChildren && _IsChecked.HasValue)
			{
				LibFolders.ForEach(folder => folder.SetIsChecked(_IsChecked, true, false));
				LibObjDefinitions.ForEach(def => def.UpdateIsCheckedInVM(_IsChecked));
			}

			if (updateParent)
				UpdateParentsCheckState(Parent);

			NotifyPropertyChanged("IsChecked");
		}

		#endregion Delegate Properties (1)

		#region Readonly Properties (7)

		public string Name => ModelLibraryFolder?.Name;

		public string Label
		{
			get
			{
				// Reads the description text for the country code currently set in the
				// application.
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

		public NetBase.Model.General.Label Description => ModelLibraryFolder?.Description;

		/// <summary>
		/// The dates are formatted as day.month.year.
		/// </summary>
		public string CreatedDate => ModelLibraryFolder.CreationTime.ToString("dd.MM.yyyy");

		public string ChangedDate => ModelLibraryFolder.ChangedTime.ToString("dd.MM.yyyy");

		public LibSourceType LibType => this.ModelLibrary.SourceType;
		#endregion Readonly Properties (7)

		#region Boolean Properties (2)

		public bool IsLabelEditable
		{
			get
			{
				// Labels are editable only in the edit view.
				if (MainVM is LibEditVM) return true;
				return false;
			}
		}

		/// <summary>
		/// Builds the full item list just to count it.
		/// </summary>
		public bool HasItems => AllItems.Count > 0;
		#endregion Boolean Properties (2)
	}
}
