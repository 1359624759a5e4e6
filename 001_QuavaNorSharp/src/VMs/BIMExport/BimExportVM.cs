/*
 * Backs a BIM export dialog in which the user picks items from one of ten categories and chooses
 * an export type with a target path. The ten selection collections share one change handler that
 * keeps at most one category non-empty, and copies that category into SelectedItems and into the
 * IFC context view model when one is active. Choosing an export type creates the matching context
 * view model and switches ExportPath to that type's own stored path. The constructor seeds a
 * default path for every export type, so paths survive switching between types.
 */
using Cpl_Net;
using System.Collections.Generic;
using System.Windows.Input;
using NetBase.VMs;
using QuavaNorSharp.Models.BimExport;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace QuavaNorSharp.VMs.BIMExport
{

	public class BimExportVM : CommandVM
	{
		private static readonly Message _MessageWindowTitle = new Message("ATH_BIM_EXPORT_029", "BIM Export");
		private static readonly Message _MessageIfcFiles = new Message("ATH_BIM_EXPORT_030", "IFC files");
		private static readonly Message _MessageRevitFiles = new Message("ATH_BIM_EXPORT_031", "XML files");
		private static readonly Message _MessageSelect = new Message("ATH_BIM_EXPORT_041", "Auswählen");
		/// <summary>
		/// Export types offered in the dialog; RevitApp has a stored path but is not in this list.
		/// </summary>
		private static readonly List<BimExportType> _BimExportTypes = new() { BimExportType.None, BimExportType.IFC, BimExportType.DWG, BimExportType.RevitFamily };
		/// <summary>
		/// Dialog filter strings follow the "label (pattern)|pattern" form that
		/// SaveFileDialog.Filter expects.
		/// </summary>
		private readonly string _IfcFileFilter = $"{_MessageIfcFiles} (*.ifc)|*.ifc";
		private readonly string _RevitFileFilter = $"{_MessageRevitFiles} (*.xml)|*.xml";
		public ObservableCollection<BimItem> SelectedBars { get; } = new();
		public ObservableCollection<BimItem> SelectedSolids { get; } = new();
		public ObservableCollection<BimItem> SelectedStandardParts { get; } = new();
		public ObservableCollection<BimItem> SelectedEasySheets { get; } = new();
		public ObservableCollection<BimItem> SelectedGroups { get; } = new();
		public ObservableCollection<BimItem> SelectedFronts { get; } = new();
		public ObservableCollection<BimItem> SelectedPanels { get; } = new();
		public ObservableCollection<BimItem> SelectedAssemblies { get; } = new();
		public ObservableCollection<BimItem> SelectedElements { get; } = new();
		public ObservableCollection<BimItem> SelectedLogiElements { get; } = new();
		public List<BimItem> SelectedItems { get; } = new();

		private BimExportType _ExportType = BimExportType.None;
		/// <summary>
		/// Holds filters for IFC and RevitFamily only; other types get an empty filter through
		/// FileFilterType.
		/// </summary>
		private readonly Dictionary<BimExportType, string> _FileFilters;
		private Dictionary<BimExportType, string> _BimExportPaths = new()
		{
			{ BimExportType.None, string.Empty },
			{ BimExportType.IFC, string.Empty },
			{ BimExportType.RevitFamily, string.Empty },
			{ BimExportType.RevitApp, string.Empty },
			{ BimExportType.DWG, string.Empty }
		};
		/// <summary>
		/// One context view model per export type, so switching types and back returns the one last
		/// stored for that type.
		/// </summary>
		private Dictionary<BimExportType, BaseVM> _ContextVMs = new();

		/// <summary>
		/// Re-entrancy guard: the selection handler clears the other collections, which raises
		/// their CollectionChanged events again.
		/// </summary>
		private bool _IsChanging;

		public BimExportVM(
			BimProject bimProjectData,
			RevitExportParameterData revitExportParameterData,
			string filePath) : base(null)
		{
			this.BimProject = bimProjectData;
			this.RevitExportParameterData = revitExportParameterData;
			this.WindowTitle = _MessageWindowTitle;
			this.CurrentFilePath = filePath;
			// A field initializer cannot read the instance filter strings, so this map is filled
			// in the constructor.
			this._FileFilters = new Dictionary<BimExportType, string>
			{
				{ BimExportType.IFC, _IfcFileFilter },
				{ BimExportType.RevitFamily, _RevitFileFilter }
			};
			// Must run after CurrentFilePath and RevitExportParameterData are set, because
			// GetFilePath reads both; the indexer also adds any enum value missing from the
			// initial map, so ExportPath never misses a key.
			foreach(BimExportType val in System.Enum.GetValues(typeof(BimExportType)).Cast<BimExportType>()) _BimExportPaths[val] = GetFilePath(val);
			// Every category shares one handler, which enforces the single-category selection.
			this.SelectedBars.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedEasySheets.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedElements.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedFronts.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedGroups.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedLogiElements.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedPanels.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedSolids.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedStandardParts.CollectionChanged += SelectedBIMItems_CollectionChanged;
			this.SelectedAssemblies.CollectionChanged += SelectedBIMItems_CollectionChanged;
		}

		/// <summary>
		/// Makes the changed collection the only selection. For example, adding a panel while bars
		/// are selected clears SelectedBars, and SelectedItems then holds just that panel.
		/// </summary>
		private void SelectedBIMItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if(_IsChanging) return;
			// Leaves the flag unset for unexpected senders, so the handler stays usable.
			if(sender is not ObservableCollection<BimItem> selection) return;
			_IsChanging = true;
			// Each Clear raises an event on that list, which the guard above turns into a no-op.
			foreach(var list in Selections) if(list != selection) list.Clear();
			// SelectedItems, which OK and the export read, is the category's selection.
			SelectedItems.Clear();
			SelectedItems.AddRange(selection);
			// The IFC view model gets its own copy, so later edits to the selection do not change
			// its list in place.
			if(ContextVM is IFCExportVM iVM) iVM.CurrentBimItems = new List<BimItem>(selection);
			_IsChanging = false;
		}

		/// <summary>
		/// A new list is built on every read; its order decides which category CurrentSelectedItems
		/// checks first.
		/// </summary>
		private ICollection<ObservableCollection<BimItem>> Selections => new List<ObservableCollection<BimItem>>()
		{
			SelectedBars, SelectedEasySheets, SelectedElements, SelectedFronts, SelectedGroups, SelectedLogiElements,
			SelectedPanels, SelectedSolids, SelectedStandardParts, SelectedAssemblies
		};
		private BimProject BimProject { get; }
		private RevitExportParameterData RevitExportParameterData { get; }
		public IReadOnlyCollection<BimItem> Assemblies => this.BimProject.Assemblies;
		public IReadOnlyCollection<BimItem> Bars => this.BimProject.Bars;
		public IReadOnlyCollection<BimItem> Panels => this.BimProject.Panels;
		public IReadOnlyCollection<BimItem> Elements => this.BimProject.Elements;
		public IReadOnlyCollection<BimItem> LogiElements => this.BimProject.LogiElements;
		public IReadOnlyCollection<BimItem> Fronts => this.BimProject.Fronts;
		public IReadOnlyCollection<BimItem> Groups => this.BimProject.Groups;
		public IReadOnlyCollection<BimItem> EasySheets => this.BimProject.EasySheets;
		public IReadOnlyCollection<BimItem> StandardParts => this.BimProject.StandardParts;
		public IReadOnlyCollection<BimItem> Solids => this.BimProject.Solids;

		private BimExportType? _SelectedExportType;
		public BimExportType? SelectedExportType
		{
			get => _SelectedExportType;
			set
			{
				if(_SelectedExportType != value)
				{
					this._SelectedExportType = value;
					// ExportType creates the context view model. ExportPath is notified as well
					// because its getter reads the entry for the new type.
					this.ExportType = this.SelectedExportType!.Value;
					NotifyPropertyChanged(nameof(this.SelectedExportType));
					NotifyPropertyChanged(nameof(ExportPath));
				}
			}
		}

		private ICollection<BimItem> CurrentSelectedItems
		{
			get
			{
				// Returns the first non-empty category, or an empty list when nothing is selected.
				foreach(var list in Selections) if(list.Count > 0) return list;
				return new List<BimItem>();
			}
		}

		public BimExportType ExportType
		{
			get => this._ExportType;
			set
			{
				if(_ExportType != value)
				{
					// Assigned before the switch because the ContextVM setter stores under the
					// current _ExportType.
					this._ExportType = value;
					switch(this._ExportType)
					{
						case BimExportType.IFC:
							// Each switch to IFC builds a fresh view model from the current
							// selection, replacing the one stored earlier for IFC.
							this.ContextVM = new IFCExportVM(CurrentSelectedItems);
							break;
						case BimExportType.RevitFamily:
							this.ContextVM = new RevitFamilyExportVM(RevitExportParameterData);
							break;
						// None, DWG and RevitApp store no context view model, so ContextVM reads
						// null for them.
						default:
							break;
					}
					NotifyPropertyChanged(nameof(this.ExportType));
					NotifyPropertyChanged(nameof(this.ContextVM));
				}
			}
		}
		private string CurrentDirectory
		{
			get
			{
				var dir = System.IO.Path.GetDirectoryName(CurrentFilePath);
				// GetDirectoryName returns null or empty when the path has no directory part (for
				// example "plan.qns"), so the process working directory is used instead.
				return string.IsNullOrEmpty(dir) ? System.Environment.CurrentDirectory : dir;
			}
		}
		private string CurrentFileName => System.IO.Path.GetFileName(CurrentFilePath);
		private string CurrentFilePath { get; }

		public BaseVM? ContextVM
		{
			// Returns null when no view model has been stored for the current type.
			get => this._ContextVMs.ContainsKey(_ExportType) ? this._ContextVMs[_ExportType] : null;
			private set => this._ContextVMs[_ExportType] = value;
		}

		private ICommand? _CmdExportPath;
		public ICommand CmdExportPath
		{
			get
			{
				// Created lazily once; the dialog opens in the source file's directory with the
				// filter for the current type.
				if(_CmdExportPath == null) _CmdExportPath = new RelayCommand(o =>
				{
					var window = new Microsoft.Win32.SaveFileDialog()
					{
						InitialDirectory = this.CurrentDirectory,
						Filter = this.FileFilterType
					};
					if(window.ShowDialog() == true)
					{
						var path = window.FileName;
						// Only a confirmed dialog changes the path, and it is stored under the
						// current export type.
						this.ExportPath = path;
					}
				}, o => ExportType != BimExportType.None);
				return _CmdExportPath;
			}
		}

		private string FileFilterType => _FileFilters.TryGetValue(ExportType, out var filter) ? filter : string.Empty;

		private string GetFilePath(BimExportType type)
		{
			// Default is the source name with the enum name as extension, e.g. "C:\p\plan.qns"
			// with DWG gives "C:\p\plan.DWG".
			var path = this.CurrentDirectory + @"\" + System.IO.Path.ChangeExtension(this.CurrentFileName, type.ToString());
			switch(type)
			{
				case BimExportType.None:
					path = string.Empty;
					break;
				case BimExportType.RevitFamily:
					// Folder is joined to the file name with no separator added, and XmlFilename's
					// extension is replaced by ".xml".
					if(this.RevitExportParameterData != null) path = this.RevitExportParameterData.Folder + System.IO.Path.ChangeExtension(this.RevitExportParameterData.XmlFilename, ".xml");
					else path = this.CurrentDirectory + @"\" + System.IO.Path.ChangeExtension(this.CurrentFileName, ".xml");
					break;
				case BimExportType.RevitApp:
					// RevitApp keeps the default built above.
					break;
			}
			return path;
		}

		public string ExportPath
		{
			// Each export type keeps its own path, so editing one type's path leaves the others
			// unchanged.
			get => this._BimExportPaths[this.ExportType];
			set
			{
				if(_BimExportPaths[this.ExportType] != value)
				{
					this._BimExportPaths[this.ExportType] = value;
					NotifyPropertyChanged(nameof(this.ExportPath));
				}
			}
		}
		/// <summary>
		/// Exposes the fixed list of offered types.
		/// </summary>
		public IReadOnlyList<BimExportType> BimExportTypes => _BimExportTypes;

		/// <summary>
		/// Wraps the localized "select" text in angle brackets, e.g. "&lt;Auswählen&gt;".
		/// </summary>
		public string DefaultSelectionText => $"<{_MessageSelect}>";

		protected override bool CanApply()
		{
			// RevitFamily also needs the Revit view model's importability flag; the
			// non-short-circuit & reads that flag even when nothing is selected.
			if(ContextVM is RevitFamilyExportVM rVM) return this.SelectedItems.Count > 0 & rVM.IsRevitImportable;
			return this.SelectedItems.Count > 0;
		}

		protected override void OnApply() { }

		/// <summary>
		/// Row heights for ten layout rows, each starting at Auto sizing.
		/// </summary>
		private System.Windows.GridLength _R0Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R1Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R2Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R3Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R4Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R5Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R6Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R7Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R8Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		private System.Windows.GridLength _R9Height = new System.Windows.GridLength(1d, System.Windows.GridUnitType.Auto);
		/// <summary>
		/// Each row-height setter raises change notification only when the value differs.
		/// </summary>
		public System.Windows.GridLength R0Height { get => _R0Height; set { if(_R0Height != value) { _R0Height = value; NotifyPropertyChanged(nameof(this.R0Height)); } } }
		public System.Windows.GridLength R1Height { get => _R1Height; set { if(_R1Height != value) { _R1Height = value; NotifyPropertyChanged(nameof(this.R1Height)); } } }
		public System.Windows.GridLength R2Height { get => _R2Height; set { if(_R2Height != value) { _R2Height = value; NotifyPropertyChanged(nameof(this.R2Height)); } } }
		public System.Windows.GridLength R3Height { get => _R3Height; set { if(_R3Height != value) { _R3Height = value; NotifyPropertyChanged(nameof(this.R3Height)); } } }
		public System.Windows.GridLength R4Height { get => _R4Height; set { if(_R4Height != value) { _R4Height = value; NotifyPropertyChanged(nameof(this.R4Height)); } } }
		public System.Windows.GridLength R5Height { get => _R5Height; set { if(_R5Height != value) { _R5Height = value; NotifyPropertyChanged(nameof(this.R5Height)); } } }
		public System.Windows.GridLength R6Height { get => _R6Height; set { if(_R6Height != value) { _R6Height = value; NotifyPropertyChanged(nameof(this.R6Height)); } } }
		public System.Windows.GridLength R7Height { get => _R7Height; set { if(_R7Height != value) { _R7Height = value; NotifyPropertyChanged(nameof(this.R7Height)); } } }
		public System.Windows.GridLength R8Height { get => _R8Height; set { if(_R8Height != value) { _R8Height = value; NotifyPropertyChanged(nameof(this.R8Height)); } } }
		public System.Windows.GridLength R9Height { get => _R9Height; set { if(_R9Height != value) { _R9Height = value; NotifyPropertyChanged(nameof(this.R9Height)); } } }

		/// <summary>
		/// Expansion flags for ten sections, all starting expanded.
		/// </summary>
		private bool _IsExpanded0 = true;
		private bool _IsExpanded1 = true;
		private bool _IsExpanded2 = true;
		private bool _IsExpanded3 = true;
		private bool _IsExpanded4 = true;
		private bool _IsExpanded5 = true;
		private bool _IsExpanded6 = true;
		private bool _IsExpanded7 = true;
		private bool _IsExpanded8 = true;
		private bool _IsExpanded9 = true;
		/// <summary>
		/// Unlike the row heights, these setters raise no change notification.
		/// </summary>
		public bool IsExpanded0 { get => _IsExpanded0; set => _IsExpanded0 = value; }
		public bool IsExpanded1 { get => _IsExpanded1; set => _IsExpanded1 = value; }
		public bool IsExpanded2 { get => _IsExpanded2; set => _IsExpanded2 = value; }
		public bool IsExpanded3 { get => _IsExpanded3; set => _IsExpanded3 = value; }
		public bool IsExpanded4 { get => _IsExpanded4; set => _IsExpanded4 = value; }
		public bool IsExpanded5 { get => _IsExpanded5; set => _IsExpanded5 = value; }
		public bool IsExpanded6 { get => _IsExpanded6; set => _IsExpanded6 = value; }
		public bool IsExpanded7 { get => _IsExpanded7; set => _IsExpanded7 = value; }
		public bool IsExpanded8 { get => _IsExpanded8; set => _IsExpanded8 = value; }
		public bool IsExpanded9 { get => _IsExpanded9; set => _IsExpanded9 = value; }
	}
}
