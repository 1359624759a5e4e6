using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using Ath_Net;
using Cpl_Net;
using NetBase.ExtendedData;
using NetBase.VMs;
using QuavaNorSharp.Interfaces;
using QuavaNorSharp.Models.AthProject;
using QuavaNorSharp.Models.AthProject.Interfaces;
using QuavaNorSharp.VMs.ProjectTree;
using static QuavaNorSharp.Models.AthProject.Model;

namespace QuavaNorSharp.VMs
{
	/// <summary>
	/// View model of the project browser palette and the item properties palette beside it: the
	/// project tree of the drawing (its root node holds the drawing's projects), the selection and
	/// the item whose properties are shown, and the tree's commands, each carried out by the
	/// project observer (the scene) on the drawing.
	/// Written for this part: the first commit names it (its call log in AthProjectBrowserVM.Log.cs)
	/// but holds it nowhere; its members are those the tree views, the tree items and the palette
	/// command use.
	/// </summary>
	public partial class AthProjectBrowserVM : BaseVM
	{
		private const string _HelpTopic = "~_PBROWSER";

		private readonly ProjectObserver _Scene;
		private readonly ProjectVM _Root;
		private TreeItemVM _ActiveItem;
		private TreeItemVM _DropTarget;

		/// <summary>The items copied or cut for the next paste or reference.</summary>
		private ISet<TreeItem> _Clipboard = new HashSet<TreeItem>();
		private bool _ClipboardIsCut;

		private ICommand _CmdNewProject, _CmdNewGroup, _CmdNewItem, _CmdAddItems, _CmdAddBars, _CmdAddPanels;
		private ICommand _CmdRemove, _CmdCopy, _CmdCut, _CmdPaste, _CmdReference, _CmdDetach, _CmdAttach, _CmdInsert;
		private ICommand _CmdNavigate, _CmdNavigateToItem, _CmdEditObject, _CmdPalette;
		private ICommand _CmdImportLogiProject, _CmdExportERPlus, _CmdDisableForeignProjects, _CmdEnableAllProjects;

		/// <summary>
		/// Raised when a tree item asks for its properties (double click, edit): the palette
		/// command shows the item properties palette. The number is the command's parameter.
		/// </summary>
		public event EventHandler<int> OnCommandCalled;

		public AthProjectBrowserVM(ProjectObserver projectObserver)
		{
			_Scene = projectObserver;
			_Root = new ProjectVM(_Scene.GetProject(), null, this) { IsExpanded = true };
			Projects = new ObservableCollection<TreeItemVM> { _Root };
			SelectedItems = new RangeObservableCollection<object>();
			SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
		}

		/// <summary>The project observer that does the tree's work on the drawing.</summary>
		public ProjectObserver Scene => _Scene;

		/// <summary>The tree's top level: the root node holding the drawing's projects.</summary>
		public ObservableCollection<TreeItemVM> Projects { get; }

		/// <summary>The items selected in the tree (the tree view fills it).</summary>
		public RangeObservableCollection<object> SelectedItems { get; }

		/// <summary>The item whose properties the item palette shows: the one selected last.</summary>
		public TreeItemVM ActiveItem
		{
			get { return _ActiveItem; }
			set
			{
				if (_ActiveItem != value)
				{
					_ActiveItem = value;
					NotifyPropertyChanged(nameof(ActiveItem));
				}
			}
		}

		/// <summary>The node an item was last dragged over.</summary>
		public TreeItemVM DropTarget
		{
			get { return _DropTarget; }
			set
			{
				if (_DropTarget != value)
				{
					_DropTarget = value;
					NotifyPropertyChanged(nameof(DropTarget));
				}
			}
		}

		private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ActiveItem = SelectedItems.OfType<TreeItemVM>().LastOrDefault();
		}

		/// <summary>
		/// Tells the item palette to show the active item again (its data or its place in the tree
		/// changed).
		/// </summary>
		public void Refresh()
		{
			if (_ActiveItem != null && !IsInTree(_ActiveItem))
			{
				SelectedItems.Clear();
				ActiveItem = null;
			}
			NotifyPropertyChanged(nameof(ActiveItem));
		}

		/// <summary>Brings the tree in line with the drawing's changes since the last call.</summary>
		public void SynchronizeProjectData()
		{
			_Scene.SynchronizeProjectData();
		}

		public Bitmap GetPreview(TreeItem model, Size size)
		{
			return _Scene.GetPreview(model as Item, size);
		}

		public ISet<TreeItemVM> GetSelectedItemsAsTreeItemVMs()
		{
			return new HashSet<TreeItemVM>(SelectedItems.OfType<TreeItemVM>());
		}

		/// <summary>True when the scene allows moving the dragged items into target.</summary>
		public bool CanMoveTo(ISet<TreeItemVM> items, TreeItemVM target)
		{
			if (items == null || items.Count == 0 || !(target is NodeVM node))
				return false;
			return Requester.CanMoveTo(Models(items), node.Model) == PBErrorStatus.Ok;
		}

		/// <summary>
		/// True when target is a node that may hold the dropped items: not a reference, not one of
		/// them and not below one of them.
		/// </summary>
		public bool CanContain(TreeItemVM target, ISet<TreeItemVM> items)
		{
			if (items == null || items.Count == 0 || !(target is NodeVM) || target.IsReference)
				return false;
			for (TreeItemVM node = target; node != null; node = node.Parent)
			{
				if (items.Contains(node))
					return false;
			}
			return true;
		}

		public void MoveTo(ISet<TreeItemVM> items, TreeItemVM target)
		{
			if (target is NodeVM node)
				_Scene.MoveTo(Models(items), node.Model);
		}

		#region tree helpers

		/// <summary>The view model for a tree model, by the model's kind.</summary>
		public static TreeItemVM GenerateItemVM(TreeItem model, NodeVM parent)
		{
			switch (model)
			{
				case Project project: return new ProjectVM(project, parent, null);
				case Group group: return new GroupVM(group, parent);
				case Bar bar when bar.SolidBinding: return new Bar3DVM(bar, parent);
				case ESheet eSheet: return new ESheetVM(eSheet, parent);
				case Sheet sheet: return new SheetVM(sheet, parent);
				case Models.AthProject.Insulation insulation: return new InsulationVM(insulation, parent);
				case Planar planar: return new PlanarVM(planar, parent);
				case Linear linear: return new BarVM(linear, parent);
				case Item item: return new ItemVM(item, parent);
				default: return new TreeItemVM(model, parent);
			}
		}

		/// <summary>
		/// The view model of the root project the item belongs to: the item itself when it is a
		/// root project, else the first node above it that is one.
		/// </summary>
		public static ProjectVM GetRootProjectVM(TreeItemVM item)
		{
			if (item is ProjectVM project && project.IsRoot)
				return project;
			for (NodeVM node = item?.Parent; node != null; node = node.Parent)
			{
				if (node.Model.IsRoot)
					return node as ProjectVM;
			}
			return null;
		}

		/// <summary>The view model showing model below root (root itself included), or null.</summary>
		public static TreeItemVM Find(TreeItem model, TreeItemVM root)
		{
			if (model == null || root == null)
				return null;
			if (model.Equals(root.Model))
				return root;
			if (root is NodeVM node)
			{
				foreach (var child in node.Children)
				{
					var found = Find(model, child);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		private bool IsInTree(TreeItemVM item)
		{
			while (item.Parent != null)
				item = item.Parent;
			return item == _Root;
		}

		private static ISet<TreeItem> Models(IEnumerable<TreeItemVM> items)
		{
			return new HashSet<TreeItem>(items.Select(i => i.Model));
		}

		private ISet<TreeItem> SelectedModels => Models(GetSelectedItemsAsTreeItemVMs());

		/// <summary>The node new objects go into: the active item when it is a node, else its parent.</summary>
		private NodeVM TargetNode => ActiveItem as NodeVM ?? ActiveItem?.Parent;

		private static void Help()
		{
			Dlg.help(_HelpTopic);
		}

		private void SetActive(TreeItemVM item)
		{
			SelectedItems.Clear();
			if (item != null)
				SelectedItems.Add(item);
		}

		#endregion

		#region commands

		public ICommand CmdNewProject => _CmdNewProject ??= new RelayCommandWithBusyCheck(
			o => SetActive(Find(_Scene.CreateProject(_Scene.GetProject()), _Root)),
			o => true, _Scene.IsBusy);

		public ICommand CmdNewGroup => _CmdNewGroup ??= new RelayCommandWithBusyCheck(
			o => SetActive(Find(_Scene.CreateGroup(TargetNode.Model), _Root)),
			o => TargetNode != null && TargetNode.HasParent && !TargetNode.IsReference, _Scene.IsBusy);

		public ICommand CmdNewItem => _CmdNewItem ??= new RelayCommandWithBusyCheck(
			o => SetActive(Find(_Scene.CreateItem(TargetNode.Model), _Root)),
			o => TargetNode != null && TargetNode.HasParent && !TargetNode.IsReference, _Scene.IsBusy);

		public ICommand CmdAddItems => _CmdAddItems ??= AddCommand(SelectionFilterType.PBDefault);

		public ICommand CmdAddBars => _CmdAddBars ??= AddCommand(SelectionFilterType.PBBar);

		public ICommand CmdAddPanels => _CmdAddPanels ??= AddCommand(SelectionFilterType.PBPanel);

		private ICommand AddCommand(SelectionFilterType filter)
		{
			return new RelayCommandWithBusyCheck(
				o => _Scene.Select_and_AddItems(TargetNode.Model, Help, filter),
				o => TargetNode != null && TargetNode.HasParent && !TargetNode.IsReference, _Scene.IsBusy);
		}

		public ICommand CmdRemove => _CmdRemove ??= new RelayCommandWithBusyCheck(
			o => _Scene.Remove(SelectedModels),
			o => SelectedItems.Count > 0 && Requester.CanRemove(SelectedModels) == PBErrorStatus.Ok, _Scene.IsBusy);

		public ICommand CmdCopy => _CmdCopy ??= new RelayCommand(
			o => { _Clipboard = SelectedModels; _ClipboardIsCut = false; },
			o => SelectedItems.Count > 0);

		public ICommand CmdCut => _CmdCut ??= new RelayCommand(
			o => { _Clipboard = SelectedModels; _ClipboardIsCut = true; },
			o => SelectedItems.Count > 0);

		/// <summary>Cut items move into the target node; copied ones are copied there.</summary>
		public ICommand CmdPaste => _CmdPaste ??= new RelayCommandWithBusyCheck(
			o =>
			{
				if (_ClipboardIsCut)
				{
					if (_Scene.MoveTo(_Clipboard, TargetNode.Model))
						_Clipboard = new HashSet<TreeItem>();
				}
				else
					_Scene.CreateCopies(_Clipboard, TargetNode.Model);
			},
			o => TargetNode != null && _Clipboard.Count > 0 && (_ClipboardIsCut
				? Requester.CanMoveTo(_Clipboard, TargetNode.Model)
				: Requester.CanCreateCopies(_Clipboard, TargetNode.Model)) == PBErrorStatus.Ok,
			_Scene.IsBusy);

		public ICommand CmdReference => _CmdReference ??= new RelayCommandWithBusyCheck(
			o => _Scene.CreateReferences(_Clipboard, TargetNode.Model),
			o => TargetNode != null && _Clipboard.Count > 0
				&& Requester.CanCreateReferences(_Clipboard, TargetNode.Model) == PBErrorStatus.Ok,
			_Scene.IsBusy);

		public ICommand CmdDetach => _CmdDetach ??= new RelayCommandWithBusyCheck(
			o => _Scene.Detach(SelectedPositions()),
			o => SelectedPositions().Count > 0 && Requester.CanDetach(SelectedPositions()) == PBErrorStatus.Ok,
			_Scene.IsBusy);

		private ISet<Item> SelectedPositions()
		{
			return new HashSet<Item>(SelectedModels.OfType<Item>());
		}

		public ICommand CmdAttach => _CmdAttach ??= new RelayCommandWithBusyCheck(
			o => _Scene.AttachEntity((Item)ActiveItem.Model),
			o => ActiveItem?.Model is Item item && !item.IsReference && !item.HasAttachment, _Scene.IsBusy);

		/// <summary>Inserts one more instance of the item's drawing object.</summary>
		public ICommand CmdInsert => _CmdInsert ??= new RelayCommandWithBusyCheck(
			o => _Scene.InsertPrevEntity(ActiveItem.Model.Id),
			o => ActiveItem?.Model is Item item && item.HasAttachment, _Scene.IsBusy);

		/// <summary>Shows the active item's drawing objects in the drawing.</summary>
		public ICommand CmdNavigate => _CmdNavigate ??= new RelayCommandWithBusyCheck(
			o => _Scene.NavigateTo(((o as TreeItemVM) ?? ActiveItem).Model),
			o => (o as TreeItemVM ?? ActiveItem) != null, _Scene.IsBusy);

		/// <summary>Picks an object in the drawing and selects its item in the tree.</summary>
		public ICommand CmdNavigateToItem => _CmdNavigateToItem ??= new RelayCommandWithBusyCheck(
			o =>
			{
				var model = _Scene.SelectEntity(Help, out PBErrorStatus errCode);
				if (errCode != PBErrorStatus.Ok)
					_Scene.DisplayMessage(Main.msgGet("PB_057", "Objekt nicht im Projekt") + "\n");
				var found = Find(model, _Root);
				if (found != null)
				{
					for (NodeVM node = found.Parent; node != null; node = node.Parent)
						node.IsExpanded = true;
					SetActive(found);
				}
			},
			o => true, _Scene.IsBusy);

		public ICommand CmdEditObject => _CmdEditObject ??= new RelayCommandWithBusyCheck(
			o => _Scene.Edit(ActiveItem.Model),
			o => ActiveItem != null && ActiveItem.CanEdit, _Scene.IsBusy);

		/// <summary>Asks for the item properties palette (see OnCommandCalled).</summary>
		public ICommand CmdPalette => _CmdPalette ??= new RelayCommand(
			o => OnCommandCalled?.Invoke(this, o is int param ? param : 0),
			o => ActiveItem != null);

		public ICommand CmdImportLogiProject => _CmdImportLogiProject ??= new RelayCommandWithBusyCheck(
			o => _Scene.ImportLogikalProject(),
			o => _Scene.HasLogiKalPath(), _Scene.IsBusy);

		/// <summary>Writes the active project's ERP export file.</summary>
		public ICommand CmdExportERPlus => _CmdExportERPlus ??= new RelayCommandWithBusyCheck(
			async o => await _Scene.ExportNodeAsync(ActiveProject.Model, ExportType.ERP),
			o => ActiveProject != null && Requester.CanExportNode(ActiveProject.Model, ExportType.ERP) == PBErrorStatus.Ok,
			_Scene.IsBusy);

		private ProjectVM ActiveProject => ActiveItem is ProjectVM project && project.HasParent ? project : null;

		/// <summary>
		/// While items are dragged, the projects of other root projects take no drop: they are
		/// disabled.
		/// </summary>
		public ICommand CmdDisableForeignProjects => _CmdDisableForeignProjects ??= new RelayCommand(o =>
		{
			var roots = new HashSet<ProjectVM>(GetSelectedItemsAsTreeItemVMs().Select(GetRootProjectVM).Where(r => r != null));
			foreach (var project in _Root.Children.OfType<ProjectVM>())
				project.IsEnabled = roots.Contains(project);
		});

		public ICommand CmdEnableAllProjects => _CmdEnableAllProjects ??= new RelayCommand(o =>
		{
			foreach (var project in _Root.Children)
				project.IsEnabled = true;
		});

		#endregion
	}
}
