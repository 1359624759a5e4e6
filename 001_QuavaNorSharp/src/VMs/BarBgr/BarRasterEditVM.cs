/*
 * View model for a dialog that edits one raster definition applied to a selected bar.
 * BarRasterEditVM wraps a RasterDefinition (Model): its property setters write straight into that
 * model, raise change notifications, set ModelHasChanged and, for geometry values, redraw the
 * previews. Depending on SelectedPositioning it builds a child position view model
 * (RasterPositionVM or FreeOffsetPositionVM) that shares the same model and calls back into
 * UpdatePreview. Previews are produced by ImageData, which stores the serialised definition and
 * the bar parameters under "*RASTER_PARM*" configuration keys before the Cpl_Net display-list
 * functions are called. Save, copy and remove are delegated to the owning BarBgrVM.
 */
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using NetBase.VMs;
using Cpl_Net;
using PRIBEREN.Model.Data.Units;
using NetBase.GdxFolder;
using System;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.Models.BarBgr;
using System.Diagnostics.Contracts;

namespace QuavaNorSharp.VMs.BarBgr
{
    /// <summary>
    /// Klasse, die zur Verwaltung der Raster werden Dialog benötigt wird.
    /// </summary>
    public class BarRasterEditVM: NetBase.VMs.BaseVM
    {
		/// <summary>
		/// erstellt eine neue Instanz
		/// </summary>
		/// <param name="definition">anzuzeigende Rasterdefinition</param>
		/// <param name="selectedBar">Das Stabelement, auf den die Rasterdefinition angewendet wird</param>
        public BarRasterEditVM(RasterDefinition definition, BarSelection selectedBar, BarBgrVM mainVM)
        {
			// Model is assigned first because Label and CreatePositionVM read from it, and
			// SelectedBar is set before CreatePositionVM because RasterPositionVM's constructor
			// counts elements for SelectedBar.BarId. The Label and PositionVM setters call
			// SetChangedFlag, so construction leaves ModelHasChanged true whenever Model.Label is
			// not null or a position view model is created; SetChangedFlag(false) resets it.
			Model = definition;
			_MainVM = mainVM;
            Label = Model.Label;
            SelectedBar = selectedBar;
            CreatePositionVM();
        }
        /// <summary>
        /// Owning view model, used to save, add a copy, remove this definition and to inspect the
        /// other definitions in its DefinitionList.
        /// </summary>
        private BarBgrVM _MainVM;
        /// <summary>
        /// das angezeigte Rasterdefinition
        /// </summary>
        public RasterDefinition Model { get; }
        /// <summary>
        /// der Name der Rasterdefinition
        /// </summary>
        public string Name { get => string.IsNullOrWhiteSpace(Model.Name) || Guid.TryParse(Model.Name, out _) ? string.Empty : Model.Name; set { if (Model.Name != value) { Model.Name = value; NotifyPropertyChanged(); SetChangedFlag(); } } }
        /// <summary>
        /// die angezeigte Bezeichnung, welche nicht geändert werden darf
        /// </summary>
        public ILabel Label { get => _Label; set { if (_Label != value) { _Label = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(CurrentLabel)); SetChangedFlag(); } } }
        private ILabel _Label;
        /// <summary>
        /// Bar the previews and the element count are computed for; ImageData reads its ids and
        /// norm-bar data.
        /// </summary>
        private BarSelection SelectedBar { get; }

        /// <summary>
        /// die anzuzeigende Bezeichnung im jeweils aktiven Sprachraum
        /// </summary>
        public string CurrentLabel
        {
            // Reads the localisation of Label for the country code in ApplicationSettingsVM, so
            // the shown text follows the active language.
            get => Label.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            set
            {
                // The setter edits the existing ILabel in place, so the Label reference does not
                // change and the Label setter never runs; Label and CurrentLabel are therefore
                // notified by hand on the next lines.
                if (Label.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
                {
                    Label.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
                    NotifyPropertyChanged(nameof(Label)); NotifyPropertyChanged();
                    SetChangedFlag();
                }
            }
        }
        /// <summary>
        /// die aktuell angezeigte Bezeichnung des Assembly, welche sich aus dem <see cref="Model"/> ergibt, jedoch nicht verändert werden darf
        /// </summary>
        public string AssemblyLabel => Model.AssemblyDefinition?.Label.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
        #region Positioning
        /// <summary>
        /// Pairs of positioning type and localised display text, where msgGet takes a message key
        /// and a German default text. PositioningType.UserDefined has no entry here, so it is not
        /// offered for selection.
        /// </summary>
        public List<Tuple<PositioningType, string>> PositioningList { get; } = new List<Tuple<PositioningType, string>>()
        {
            new Tuple<PositioningType, string>(PositioningType.Start,Cpl_Net.Main.msgGet("ATH_BAR_BGR_017","Am Stabanfang")),
            new Tuple<PositioningType, string>(PositioningType.End,Cpl_Net.Main.msgGet("ATH_BAR_BGR_018","Am Stabende")),
            new Tuple<PositioningType, string>(PositioningType.Node,Cpl_Net.Main.msgGet("ATH_BAR_BGR_019","Im Knotenpunkt")),
            new Tuple<PositioningType, string>(PositioningType.Raster,Cpl_Net.Main.msgGet("ATH_BAR_BGR_020","Im Raster")),
            new Tuple<PositioningType, string>(PositioningType.FreeDistance,Cpl_Net.Main.msgGet("ATH_BAR_BGR_021","Freie Abstände")),
        };
		/// <summary>
		/// Aktuell angezeigter Eintrag von <see cref="PositioningList"/>
		/// </summary>
        public PositioningType SelectedPositioning
        {
            get => Model.Allocation;
            // Besides the model value, the icon and both CanAdd flags depend on the positioning,
            // so they are notified; the previews are redrawn and PositionVM is replaced by a view
            // model matching the new type.
            set { if (Model.Allocation != value) { Model.Allocation = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(CurrentFolderIcon)); NotifyPropertyChanged(nameof(CanAddEndRaster)); NotifyPropertyChanged(nameof(CanAddStartRaster)); UpdatePreview(); CreatePositionVM(); SetChangedFlag(); } }
        }
        /// <summary>
        /// nicht null, wenn die Position des Elements eingetragen wird
        /// </summary>
        public IElementPositionVM PositionVM { get => _PositionVM; set { if (_PositionVM != value) { _PositionVM = value; NotifyPropertyChanged(); SetChangedFlag(); } } }

        private IElementPositionVM _PositionVM;

        /// <summary>
        /// erstellt das Subobjekt <see cref="PositionVM"/> anhand des <see cref="SelectedPositioning"/>
        /// </summary>
        private void CreatePositionVM()
        {
            // Start, End, Node and UserDefined need no further position input, so PositionVM
            // becomes null; Raster and FreeDistance get a new child that shares Model and receives
            // UpdatePreview as its PreviewCallBack. Any other value leaves the current PositionVM
            // unchanged. Each call creates a fresh instance.
            switch (SelectedPositioning)
            {
                case PositioningType.Start:
                case PositioningType.End:
                case PositioningType.Node:
                case PositioningType.UserDefined:
                    PositionVM = null;
                    break;
                case PositioningType.Raster:
                    // The RasterPositionVM constructor already runs UpdateElementCount, which may
                    // write Model.Nbr and mark this view model as changed.
                    PositionVM = new RasterPositionVM(Model, UpdatePreview, SelectedBar, this);
                    break;
                case PositioningType.FreeDistance:
                    PositionVM = new FreeOffsetPositionVM(Model, UpdatePreview, this);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Choices for what the definition is applied to, each with a localised display text.
        /// </summary>
        public List<Tuple<ApplyType, string>> ApplyList { get; } = new List<Tuple<ApplyType, string>>()
        {
            new Tuple<ApplyType, string>(ApplyType.Profile,Cpl_Net.Main.msgGet("ATH_DCL_BGR_204", "Profil")),
            new Tuple<ApplyType, string>(ApplyType.Panel, Cpl_Net.Main.msgGet("ATH_DCL_BGR_205", "Füllung")),
            new Tuple<ApplyType, string>(ApplyType.ProfileAndPanel,Cpl_Net.Main.msgGet("ATH_BAR_BGR_022","Profil und Füllung")),
        };
        public ApplyType SelectedApply
        {
            get => Model.Apply;
            // Unlike the translation and rotation setters, this setter does not redraw the
            // previews; it only updates the model and the changed flag.
            set { if (Model.Apply != value) { Model.Apply = value; NotifyPropertyChanged(); SetChangedFlag(); } }
        }
        /// <summary>
        /// Translation in X für die Rasterdefinition
        /// </summary>
        public Millimeter TranslationX { get => Model.TranslationX;
            // The translation setters all follow one pattern: compare with the model value, write
            // it, notify, redraw both previews and set the changed flag, so writing an equal value
            // has no side effects.
            set { if (Model.TranslationX != value) { Model.TranslationX = value; NotifyPropertyChanged(); UpdatePreview(); SetChangedFlag(); } }
        }
        /// <summary>
        /// Translation in Y für die Rasterdefinition
        /// </summary>
        public Millimeter TranslationY
        {
            get => Model.TranslationY;
            set { if (Model.TranslationY != value) { Model.TranslationY = value; NotifyPropertyChanged(); UpdatePreview(); SetChangedFlag(); } }
        }
        /// <summary>
        /// Translation in Z für die Rasterdefinition
        /// </summary>
        public Millimeter TranslationZ
        {
            get => Model.TranslationZ;
            set { if (Model.TranslationZ != value) { Model.TranslationZ = value; NotifyPropertyChanged(); UpdatePreview(); SetChangedFlag(); } }
        }
        /// <summary>
        /// Rotation um X für die Rasterdefinition
        /// </summary>
        public Radian RotationX
        {
            get => Model.RotationX;
            // Rotations are held as Radian values and follow the same pattern as the translations.
            set { if (Model.RotationX != value) { Model.RotationX = value; NotifyPropertyChanged(); UpdatePreview(); SetChangedFlag(); } }
        }
        /// <summary>
        /// Rotation um Y für die Rasterdefinition
        /// </summary>
        public Radian RotationY
        {
            get => Model.RotationY;
            set { if (Model.RotationY != value) { Model.RotationY = value; NotifyPropertyChanged(); UpdatePreview(); SetChangedFlag(); } }
        }
        /// <summary>
        /// Rotation um Z für die Rasterdefinition
        /// </summary>
        public Radian RotationZ
        {
            get => Model.RotationZ;
            set { if (Model.RotationZ != value) { Model.RotationZ = value; NotifyPropertyChanged(); UpdatePreview(); SetChangedFlag(); } }
        }

		#endregion Positioning
		#region Preview
        /// <summary>
        /// Die Vorschau der Rasterpunkte
        /// </summary>
        public Gdx PreviewRaster { get; } = new Gdx();
        /// <summary>
        /// Die Vorschau des Rasterelements
        /// </summary>
        public Gdx PreviewRasterBar { get; } = new Gdx();
        /// <summary>
        /// startet das Update der Vorschau, wenn keine aktualisierung zurweit stattfindet
        /// </summary>
        internal void UpdatePreview(bool updateRaster = true, bool updateBar = true)
		{
			// RasterPositionVM passes (true, false) so only the raster point preview is rebuilt.
			// When both flags are true the two updates run one after the other, and each calls
			// ImageData again.
			if (updateRaster)
				UpdateRasterPreview();

			if (updateBar)
				UpdateRasterBarPreview();
		}

		#endregion Preview
		#region Icons
		/// <summary>
		/// Das Icon, welches sich <see cref="SelectedPositioning"/> anpasst. 
		/// </summary>
		public System.Drawing.Icon CurrentFolderIcon => GetCurrentFolderIcon();
        /// <summary>
        /// ermittelt anhand von <see cref="SelectedPositioning"/> das gewünschte <see cref="System.Drawing.Icon"/>
        /// </summary>
        /// <returns>das gewünschte <see cref="System.Drawing.Icon"/> oder das Standard-Icon(bei Fehler)</returns>
        public System.Drawing.Icon GetCurrentFolderIcon()
        {
            // CurrentFolderIcon calls this on every read, so each read creates a new Icon from the
            // resource bitmap. UserDefined and any unlisted value fall back to the same default
            // resource.
            switch (SelectedPositioning)
            {
                case PositioningType.Start:
                    return Views.Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Raster_start);
                case PositioningType.End:
                    return Views.Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Raster_end);
                case PositioningType.Node:
                    return Views.Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Raster_nodes);
                case PositioningType.Raster:
                    return Views.Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Raster_regular);
                case PositioningType.FreeDistance:
                    return Views.Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Raster_distances);
                case PositioningType.UserDefined:
                    return Views.Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Athena);
                default:
                    return Views.Helpers.BitMapToIcon.CreateIcon(Properties.Resources.Athena);
            }
        }

        #endregion Icons
        /// <summary>
        /// Used as CanExecute of CmdAddCopy. Start and End are excluded because a copy would be a
        /// second definition with that positioning, which CanAddStartRaster and CanAddEndRaster
        /// rule out.
        /// </summary>
        public bool CanRasterCopy
		{
			get
			{
				switch (SelectedPositioning)
				{
					case PositioningType.Start:
					case PositioningType.End:
						return false;

					default:
						return true;
				}
			}
		}
		/// <summary>
		/// gibt an, ob sich das angezigte <see cref="Model"/> verändert hat
		/// </summary>
		public bool ModelHasChanged { get =>  _ModelHasChanged;
            // Notifies only on a real change, so repeated SetChangedFlag calls with the same value
            // raise no events.
            private set
            {
                if(_ModelHasChanged != value)
                {
                    _ModelHasChanged = value;
                    NotifyPropertyChanged();
                }
            }
		}
        #region private Fields
        private bool _ModelHasChanged;
        /// <summary>
        /// Command zur Bearbeitung der Bezeichnung
        /// </summary>
        public System.Windows.Input.ICommand CmdEditLabel
        {
            get
            {
                if (_CmdEditLabel == null)
                {
                    // The command is created lazily on first access and then reused. The dialog
                    // starts from the current label's formatted text; only when LabelEdit returns
                    // 1 is the result parsed and assigned through Label, whose setter notifies
                    // CurrentLabel and sets the changed flag.
                    _CmdEditLabel = new NetBase.VMs.RelayCommand((o) =>
                    {
                        string resultLabel = string.Empty;
                        string resultValue = Label?.ToFormattedLabel() ?? string.Empty;
                        if (Cpl_Net.Dlg.LabelEdit(new Cpl_Net.DlgEnv(), ref resultLabel, 0, resultValue, "-1") == 1)
                        {
                            Label = NetBase.Model.General.Label.Parse(resultLabel);
                        }
                    });
                }
                return _CmdEditLabel;
            }
        }

        private System.Windows.Input.ICommand _CmdEditLabel;
        /// <summary>
        /// Command zum Speichern
        /// </summary>
        public System.Windows.Input.ICommand CmdSave
		{
			get
			{
				if (_CmdSave == null)
				{
					_CmdSave = new NetBase.VMs.RelayCommand(
						(o) =>
						{
							// The command parameter must be a SaveOptions value; any other
							// parameter, null included, makes the command do nothing. The initial
							// Save value is always overwritten before it is used.
							SaveOptions toSave = SaveOptions.Save;
							if (o is SaveOptions opt)
								toSave = opt;
							else
								return;

							// Only SaveOptions.SaveAs passes true to the main view model; every
							// other option passes false.
							_MainVM.SaveToDataBase(toSave == SaveOptions.SaveAs);
						},
						(o) => true);
				}
				return _CmdSave;
			}
		}

        private System.Windows.Input.ICommand _CmdSave;
        /// <summary>
        /// Command zum Kopieren der Definition
        /// </summary>
        public System.Windows.Input.ICommand CmdAddCopy
		{
			get
			{
				if (_CmdAddCopy == null)
				{
					_CmdAddCopy = new NetBase.VMs.RelayCommand(
					 (o) =>
					 {
						 // The copy is handed to the main view model, which adds it as a new
						 // definition. Whether the command can run follows CanRasterCopy.
						 RasterDefinition newDef = Model?.Copy();
						 _MainVM.AddDefinition(newDef);
					 },
						 (o) => CanRasterCopy);
				}
				return _CmdAddCopy;
			}
		}

        private System.Windows.Input.ICommand _CmdAddCopy;
        /// <summary>
        /// Command zum Löschen der Definition
        /// </summary>
        public System.Windows.Input.ICommand CmdRemove
		{
			get
			{
				if (_CmdRemove == null)
				{
					// Passes this view model itself, so the main view model removes the definition
					// by its editing view model.
					_CmdRemove = new NetBase.VMs.RelayCommand(
						(o) => _MainVM.RemoveDefinition(this),
						(o) => true);
				}
				return _CmdRemove;
			}
		}

        private System.Windows.Input.ICommand _CmdRemove;

		#endregion
		#region Getter-Properties
		/// <summary>
		/// gibt an, ob eine Definition mit <see cref="PositioningType.Start"/> angelegt werden kann
		/// </summary>
		public bool CanAddStartRaster => !_MainVM.DefinitionList.Any(o => o.SelectedPositioning == PositioningType.Start);
		/// <summary>
		/// gibt an, ob eine Definition mit <see cref="PositioningType.End"/> angelegt werden kann
		/// </summary>
		public bool CanAddEndRaster => !_MainVM.DefinitionList.Any(o => o.SelectedPositioning == PositioningType.End);

		#endregion
        public void SetAssembly(Cpl_Net.Ename asmDef)
        {
            // Only AssemblyLabel is notified here; the changed flag and the previews are left
            // untouched.
            Model.AssemblyDefinition = AsmDefReference.Create(asmDef);
            NotifyPropertyChanged(nameof(AssemblyLabel));
        }

        public void SetTransformation(Cpl_Net.Matrix3d transformation)
        {
            // The six translation and rotation properties read directly from Model, and their
            // setters are bypassed here, so every one of them is notified after the model takes
            // the matrix. The previews and the changed flag are then updated once for the whole
            // change.
            Model.SetTransformation(transformation);
            NotifyPropertyChanged(nameof(TranslationX));
            NotifyPropertyChanged(nameof(TranslationY));
            NotifyPropertyChanged(nameof(TranslationZ));
            NotifyPropertyChanged(nameof(RotationX));
            NotifyPropertyChanged(nameof(RotationY));
            NotifyPropertyChanged(nameof(RotationZ));
            UpdatePreview();
            SetChangedFlag();
        }

		#region Preview

		internal void UpdateRasterPreview()
		{
			// _IsPreviewUpdating is shared with UpdateRasterBarPreview: a nested call made while a
			// preview is being built returns without drawing. The finally block clears the flag
			// even when building fails, so later updates still run.
			if (_IsPreviewUpdating) return;
			try
			{
				_IsPreviewUpdating = true;
				// The old display lists are cleared first; ImageData then stores the current
				// parameters, and only after that is the raster display list requested and added.
				PreviewRaster.clear();
				ImageData();
				PreviewRaster.AddDisplayList(Cpl_Net.Main.gdx_image_raster());
				NotifyPropertyChanged(nameof(PreviewRaster));
			}
			finally
			{
				_IsPreviewUpdating = false;
			}
		}

		public void UpdateRasterBarPreview()
		{
			// Same guard and sequence as UpdateRasterPreview, but it fills PreviewRasterBar from
			// the raster-bar display list.
			if (_IsPreviewUpdating) return;
			try
			{
				_IsPreviewUpdating = true;
				PreviewRasterBar.clear();
				ImageData();
				PreviewRasterBar.AddDisplayList(Cpl_Net.Main.gdx_image_raster_bar());
				NotifyPropertyChanged(nameof(PreviewRasterBar));
			}
			finally
			{
				_IsPreviewUpdating = false;
			}
		}

		/// <summary>
		/// Re-entrancy guard shared by both preview builders.
		/// </summary>
		private bool _IsPreviewUpdating;
        #endregion Preview

        private void ImageData()
        {
			// editObj fills rasterGrip with an object handle for "RASTER". When none is returned,
			// nothing is written and the display-list call that follows works with whatever
			// parameters were stored before.
			Cpl_Net.Ename rasterGrip = null;
			Cpl_Net.Main.editObj(ref rasterGrip, "RASTER");
			if (Cpl_Net.Ename.isNullOrEmpty(rasterGrip)) { return; }

            // The definition is serialised into the object's data, read back in full with
            // get(null) and stored under the OBJ key; the using block disposes the file pointer
            // afterwards.
            using(Cpl_Net.DtaFilePointer outDta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Obj, Cpl_Net.DtaFilePointer.kReadWrite, rasterGrip))
            {
                RasterDefinition.WriteTo(outDta, null, Model);
                Cpl_Net.Main.cfgSet(new object[] { "*RASTER_PARM*", "OBJ" }, outDta.@get(null));
            }

            Cpl_Net.DataItem rastParm = new Cpl_Net.DataItem();
			rastParm.@set("AX", SelectedBar.BarId);
            rastParm.@set("IX", 1000);
            rastParm.@set("IY", 300);
            // The BAR value is taken from the first source that applies: norm-bar data generated
            // by normBarObj, otherwise the bar definition id, otherwise the Xr entry read from the
            // bar's own data, which is opened read-only.
            if (SelectedBar.IsNormBar)
			{
				Cpl_Net.DataItem normBarDff = new Cpl_Net.DataItem();
				Cpl_Net.Main.normBarObj(SelectedBar.GenData, ref normBarDff, false);
				rastParm.@set("BAR", normBarDff);
			}
			else if(SelectedBar.BarDefinitionId != null)
			{
				rastParm.@set("BAR", SelectedBar.BarDefinitionId);
			}
			else
			{
                using (Cpl_Net.DtaFilePointer tempDta = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Obj, Cpl_Net.DtaFilePointer.kRead, SelectedBar.BarId))
                {
                    rastParm.@set("BAR", tempDta.@get(DataKeys.Xr));
                }
            }
			rastParm.@set("UCS", 1);
            // A DIST value is added only for free-distance positioning with a selected offset; the
            // offset is converted into the definition unit of that child's model first.
            if (PositionVM is FreeOffsetPositionVM freeOffset && freeOffset.SelectedOffset != null) { rastParm.SetValue(new Cpl_Net.DataKey("DIST"), RasterDefinition.ToDefinitionUnit(freeOffset.SelectedOffset, freeOffset.Model.DefinitionUnit)); }

            // Both the OBJ and the PARM entries are set before this method returns, so the
            // display-list functions called after it see a consistent pair.
            Cpl_Net.Main.cfgSet(new object[] { "*RASTER_PARM*", "PARM" }, rastParm);
        }

        /// <summary>
        /// With no argument the view model is marked as changed; passing false resets the flag.
        /// Child view models call this through their parent reference.
        /// </summary>
        public void SetChangedFlag(bool hasChanged = true)
        {
            ModelHasChanged = hasChanged;
        }
    }
    /// <summary>
    /// Position settings for PositioningType.Raster. The class shares the parent's
    /// RasterDefinition, and its setters write into it, redraw only the raster point preview
    /// through UpdatePreview(true, false), and mark the parent as changed.
    /// </summary>
    public class RasterPositionVM : NetBase.VMs.BaseVM, IElementPositionVM
	{
        /// <summary>
        /// Parent editing view model whose changed flag the setters set.
        /// </summary>
        private BarRasterEditVM _ParentVM;

        /// <summary>
        /// Alignment choices with localised display texts.
        /// </summary>
        public List<Tuple<AlignmentType, string>> AlignmentList { get; } = new List<Tuple<AlignmentType, string>>()
        {
            new Tuple<AlignmentType, string>(AlignmentType.Start,Cpl_Net.Main.msgGet("ATH_BAR_BGR_023","Stabanfang")),
            new Tuple<AlignmentType, string>(AlignmentType.End,Cpl_Net.Main.msgGet("ATH_BAR_BGR_024","Stabende")),
            new Tuple<AlignmentType, string>(AlignmentType.Middle,Cpl_Net.Main.msgGet("ATH_BAR_BGR_025","Stabmitte")),
            new Tuple<AlignmentType, string>(AlignmentType.Centered,Cpl_Net.Main.msgGet("ATH_BAR_BGR_026","Stabmitte (Abstand)")),
            new Tuple<AlignmentType, string>(AlignmentType.EqualSegments,Cpl_Net.Main.msgGet("ATH_DIM_268","Gleiche Abschnitte")),
            new Tuple<AlignmentType, string>(AlignmentType.DistanceLessThanNominalDistance,Cpl_Net.Main.msgGet("ATH_DIM_270","Abstand ≤ Sollabstand")),
            new Tuple<AlignmentType, string>(AlignmentType.StartEndDistanceVariable,Cpl_Net.Main.msgGet("ATH_DIM_271","Start-/Endabstand variable"))
        };

        /// <summary>
        /// Choices for how elements behave at nodes.
        /// </summary>
        public List<Tuple<NodeStatusType, string>> NodeStatusList { get; } = new List<Tuple<NodeStatusType, string>>()
        {
           new Tuple<NodeStatusType, string>(NodeStatusType.Ignore, Cpl_Net.Main.msgGet("ATH_DCL_BGR_198", "Ignorieren")),
           new Tuple<NodeStatusType, string>(NodeStatusType.Move,Cpl_Net.Main.msgGet("ATH_BAR_BGR_027","Element schieben")),
           new Tuple<NodeStatusType, string>(NodeStatusType.Remove,Cpl_Net.Main.msgGet("ATH_BAR_BGR_028","Element löschen")),
           new Tuple<NodeStatusType, string>(NodeStatusType.Segments,Cpl_Net.Main.msgGet("ATH_BAR_BGR_029","Abschnitte zwischen Knoten"))
        };

        /// <summary>
        /// Choices between an automatic and a manual element count.
        /// </summary>
        public List<Tuple<GeneratingType, string>> AutomaticManuellList { get; } = new List<Tuple<GeneratingType, string>>()
        {
           new Tuple<GeneratingType, string>(GeneratingType.Automatic,Cpl_Net.Main.msgGet("ATH_BAR_BGR_030","Automatisch")),
           new Tuple<GeneratingType, string>(GeneratingType.Manual,Cpl_Net.Main.msgGet("ATH_BAR_BGR_031","Manuell"))
        };

        /// <summary>
        /// _ParentVM and SelectedBar must be set before UpdateElementCount, because it reads
        /// SelectedBar.BarId and the ElementCount setter calls _ParentVM.SetChangedFlag.
        /// </summary>
        public RasterPositionVM(RasterDefinition model, PreviewCallBack previewUpdate, BarSelection selectedBar, BarRasterEditVM parentVM)
        {
            Model = model;
            UpdatePreview = previewUpdate;
            SelectedBar = selectedBar;
            _ParentVM = parentVM;
            UpdateElementCount();
        }
        private BarSelection SelectedBar { get; }
        /// <summary>
        /// die angezeigte Rasterdefinition
        /// </summary>
        public RasterDefinition Model { get; }
        /// <summary>
        /// um die Vorschau zu aktuallisieren
        /// </summary>
        public PreviewCallBack UpdatePreview { get; }

        /// <summary>
        /// angezeigte Abstandsart
        /// </summary>
        public AlignmentType SelectedAlignment { get => Model.Alignment; 
            // The Need and CanSelect flags all depend on the alignment, so they are re-notified.
            // The element count is recomputed last, after the new alignment is in the model.
            set { if (Model.Alignment != value) { Model.Alignment = value; NotifyPropertyChanged(); NotifyPropertyChanged(nameof(NeedMinimumDistance)); NotifyPropertyChanged(nameof(NeedStartAndEndDistance)); NotifyPropertyChanged(nameof(NeedNominalDistance)); NotifyPropertyChanged(nameof(CanSelectElemCountType)); UpdatePreview?.Invoke(true, false); _ParentVM.SetChangedFlag(); UpdateElementCount(); } } }
        /// <summary>
        /// angezeigtes Knotenverhalten
        /// </summary>
        public NodeStatusType SelectedNodeStatus { get => Model.NodeStatus; set { if (Model.NodeStatus != value) { Model.NodeStatus = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); _ParentVM.SetChangedFlag(); } } }

        /// <summary>
        /// gibt an, ob das Feld für Nominaldistanz ausgegraut ist
        /// </summary>
        public bool NeedNominalDistance => SelectedAlignment != AlignmentType.EqualSegments;

		/// <summary>
		/// ein beliebiger Maschreisenabstand
		/// </summary>
		public Millimeter NominalDistance { get => Model.DistanceNominal; 
            // A new nominal distance changes how many elements fit, so the count is recomputed;
            // the minimum distance and node distance setters do not recompute it.
            set { if (Model.DistanceNominal != value) { Model.DistanceNominal = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); UpdateElementCount(); _ParentVM.SetChangedFlag(); } } }

        /// <summary>
        /// gibt an, ob das Feld für den minimalen Abstand ausgegraut ist
        /// </summary>
        public bool NeedMinimumDistance => SelectedAlignment == AlignmentType.StartEndDistanceVariable;

        /// <summary>
        /// ein beliebiger minimaler Maschreisenabstand
        /// </summary>
        public Millimeter MinimumDistance
        {
            get => Model.DistanceMinimum;
            set { if (Model.DistanceMinimum != value) { Model.DistanceMinimum = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); _ParentVM.SetChangedFlag(); } }
        }
        /// <summary>
        /// gibt an, ob das Feld für Start-/Endabstand ausgegraut ist
        /// </summary>
        public bool NeedStartAndEndDistance => Model.AreStartAndEndAutomatic;
		/// <summary>
		/// der Abstand zum Stabanfang
		/// </summary>
		public Millimeter StartDistance { get => Model.DistanceToStart; set { if (Model.DistanceToStart != value) { Model.DistanceToStart = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); UpdateElementCount(); _ParentVM.SetChangedFlag(); } } }
        /// <summary>
        /// der Abstand zum Stabende
        /// </summary>
        public Millimeter EndDistance { get => Model.DistanceToEnd; set { if (Model.DistanceToEnd != value) { Model.DistanceToEnd = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); UpdateElementCount(); _ParentVM.SetChangedFlag(); } } }
        /// <summary>
        /// der Abstand zum Knoten
        /// </summary>
        public Millimeter DistanceToNode{ get => Model.DistanceToNode; set { if (Model.DistanceToNode != value) { Model.DistanceToNode = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); _ParentVM.SetChangedFlag(); } } }

        /// <summary>
        /// gibt an, ob der ElemCoutType angezeigt wird
        /// </summary>
        public bool CanSelectElemCountType => SelectedAlignment != AlignmentType.Middle;

        /// <summary>
        /// der aktuell ausgewählte <see cref="GeneratingType"/>
        /// </summary>
        public GeneratingType SelectedElemCountType { get => Model.ElemCountType; set { if (Model.ElemCountType != value) { Model.ElemCountType = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); UpdateElementCount(); _ParentVM.SetChangedFlag(); } } }

		/// <summary>
		/// berechnet die Elementanzhal
		/// </summary>
		public void UpdateElementCount()
        {
            // Counting runs only in automatic mode, so a manually entered ElementCount is kept.
            // Switching SelectedElemCountType back to Automatic calls this method and replaces the
            // manual value.
            if(SelectedElemCountType == GeneratingType.Automatic)
            {
				Cpl_Net.Ename rasterGrip = null;
				Cpl_Net.Main.editObj(ref rasterGrip, "RASTER");
                if (Cpl_Net.Ename.isNullOrEmpty(rasterGrip)) { return; }
                // The model is serialised into the RASTER object and read back in the format
                // GetElementCount expects. An empty handle or a null result leaves the count
                // unchanged.
                using (var outData = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.Obj, Cpl_Net.DtaFilePointer.kReadWrite, rasterGrip))
                {
                    RasterDefinition.WriteTo(outData, null, Model);
                    var rastDefinition = outData.@get(null);
                    if (rastDefinition == null) { return; }
                    int elemCount = RasterDefinition.GetElementCount(SelectedBar.BarId, rastDefinition);
                    // Assigned through the setter, so a changed count redraws the preview and
                    // marks the parent as changed, while an equal count has no effect.
                    ElementCount = elemCount;
                }
            }
        }
        /// <summary>
        /// die Anzahl der Elemente
        /// </summary>
        public int ElementCount { get => Model.Nbr;
            // Writes the count into Model.Nbr, which the serialised definition and the previews
            // use.
            set { if (Model.Nbr != value) { Model.Nbr = value; NotifyPropertyChanged(); UpdatePreview?.Invoke(true, false); _ParentVM.SetChangedFlag(); } }
        }
    }
}
