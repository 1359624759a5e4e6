/*
 * Wraps one bar part definition model for editing, and most editable model fields appear as
 * VMProperty values. Each of their setters writes the model only when the value differs, then runs
 * SaveAction and raises a change notification. Model change events come back through
 * OnModelPropertyChanged, which reloads the matching VM properties and their enabled state, and
 * Update handles the two selection-state flags. The part kind, fixed at construction, and the
 * model's extension flag decide which fields are enabled, visible or masked. The contour methods
 * convert incoming contours through the inverse model matrix before storing them, and they
 * classify the stored cut contour as Part, Rectangle or UserDefined.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

using Cpl_Net;

using NetBase.VMs;
using NetBase.Model.General;

using QuavaNorSharp.VMs.General;
using QuavaNorSharp.CPL.VMs;
using QuavaNorSharp.VMs.BarDefEditor.Interfaces;
using NetBase.Model.Bar;
using NetBase.Model.Bar.Interfaces;
using QuavaNorSharp.Models.General;

using static Cpl_Net.Main;

namespace QuavaNorSharp.VMs.BarDefEditor
{
	public class BarPartDefVM : TransformableVM, IBarPartDefVM
	{
		/// <summary>
		/// Shown as the material of a reference part whose model material is empty, instead of an
		/// empty text.
		/// </summary>
		private static readonly Message _MessageDifferent = new Message("ATH_BAR_EDIT_STD_016", "unterschiedlich");

		private static readonly List<ContourType> _CutContours = new List<ContourType>() { ContourType.None,
																						  ContourType.Part,
																						  ContourType.Rectangle,
																						  ContourType.Select,
																						  ContourType.Edit,
																						  ContourType.UserDefined };

		/// <summary>
		/// The NoInteraction lists are the same as their interactive counterparts without
		/// ContourType.Select, and CutContours and SimpleContours choose between them by
		/// AllowInteraction.
		/// </summary>
		private static readonly List<ContourType> _CutContoursNoInteraction = new List<ContourType>() { ContourType.None,
																										 ContourType.Part,
																										 ContourType.Rectangle,
																										 ContourType.Edit,
																										 ContourType.UserDefined };

		private static readonly List<ContourType> _SimpleContours = new List<ContourType>() { ContourType.None,
																							  ContourType.Select,
																							  ContourType.UserDefined };

		private static readonly List<ContourType> _SimpleContoursNoInteraction = new List<ContourType>() { ContourType.None,
																										   ContourType.UserDefined };

		private static readonly List<SelectionState> _SelectionStates = new List<SelectionState>() { SelectionState.Selected,
																									  SelectionState.NotSelected };

		/// <summary>
		/// These two flags live only in the view model and are never read from or written to the
		/// model; the constructor sets both to false.
		/// </summary>
		private bool _IsMachining = false;
		private bool _IsNotch = false;

		private bool AllowInteraction { get; } = true;
		/// <summary>
		/// The constructor always replaces this list: reference parts get only Object, contour
		/// parts only Part, and every other part both.
		/// </summary>
		private readonly List<LabelSource> _LabelSources = new List<LabelSource> { LabelSource.Part, LabelSource.Object };

		public BarPartDefVM(IBarPartDef model, bool allowInteraction)
			: this(model, allowInteraction, () => { }, () => { })
		{ }

		public BarPartDefVM(IBarPartDef model, bool allowInteraction, Action saveAction, Action refreshAction)
			: base(model, model.DefinitionUnit, saveAction)
		{
			this.AllowInteraction = allowInteraction;
			this.RefreshAction = refreshAction;

			// The kind flags are computed once from the model's runtime type and never recomputed,
			// so OnModelPropertyChanged relies on them staying fixed.
			this.IsReferencePart = Model is BarReferencePartDef;
			this.IsContourPart = Model is BarContourPart;
			this.IsObjectPart = Model is BarPartDef;
			this.IsAxisPart = Model is BarAxisPart;

			this.IsMachining = false;
			this.IsNotch = false;

			if (IsReferencePart)
				_LabelSources = new List<LabelSource> { LabelSource.Object };
			else if (IsContourPart)
				_LabelSources = new List<LabelSource> { LabelSource.Part };
			else
				_LabelSources = new List<LabelSource> { LabelSource.Part, LabelSource.Object };


			// SelectedLanguage must be created before Label, because Label's initial value and
			// setter read SelectedLanguage.Value. Switching the language reloads Label from the
			// model's localization for the new code. The two trailing booleans here match what
			// Update later assigns to IsEnabled and IsVisible.
			this.SelectedLanguage = VMProperty<string>.Create(ApplicationSettingsVM.Instance.CountryCode,
				value =>
				{
					Label.SetValue(Model.GetLocalization(SelectedLanguage.Value));
					NotifyPropertyChanged(nameof(SelectedLanguage));
				},
				true, true
			);
			// Disabled for reference and contour parts, whose LabelSources list holds a single
			// entry.
			this.SelectedLabelSource = VMProperty<LabelSource>.Create(Model.LabelSource,
				value =>
				{
					if (Model.LabelSource != value)
					{
						Model.LabelSource = value;
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(SelectedLabelSource));
					}
				},
				!IsReferencePart && !IsContourPart, true);

			// Edits are stored under the selected language. CurrentLabel is notified only when
			// that language equals the application country code, because CurrentLabel reads only
			// that code.
			this.Label = VMProperty<string>.Create(Model.GetLocalization(SelectedLanguage.Value),
				value =>
				{
					if (Model.GetLocalization(SelectedLanguage.Value) != value)
					{
						Model.SetLocalization(SelectedLanguage.Value, value);
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(Label));

						if (SelectedLanguage.Value == ApplicationSettingsVM.Instance.CountryCode)
							NotifyPropertyChanged(nameof(CurrentLabel));
					}
				},
				Model.LabelSource == LabelSource.Part, true);

			// Extension parts show an empty item number here and CutClass.None below, while the
			// model keeps its own values.
			this.ItemNumber = VMProperty<string>.Create(IsExtension ? string.Empty : Model.ItemNumber,
				value =>
				{
					if (Model.ItemNumber != value)
					{
						Model.ItemNumber = value;
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(ItemNumber));
					}
				},
				!IsReferencePart && !IsExtension, !IsAxisPart);

			// Example: a reference part with an empty material shows _MessageDifferent; a
			// non-reference part with an empty material shows an empty string; otherwise both pass
			// the material through matBez.
			string material = IsReferencePart
				? (string.IsNullOrEmpty(Model.Material)
					? _MessageDifferent
					: matBez(Model.Material))
				: string.IsNullOrEmpty(Model.Material)
					? string.Empty
					: matBez(Model.Material);

			// There is no setter callback, so material changes reach the model only through
			// SetMaterial.
			this.Material = VMProperty<string>.Create(material, null,
				!IsReferencePart && Model.IsMaterialEditable, !IsAxisPart);

			this.Cut = VMProperty<CutClass>.Create(IsExtension ? CutClass.None : Model.Cut,
				value =>
				{
					if (CanSetValue(Model.Cut, value))
					{
						Model.Cut = value;
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(Cut));
					}
				},
				!IsExtension, !IsAxisPart);

			// ChoosableColor, UndefinedColor and MultipleColors are never written to the model,
			// and neither is a surface equal to the current one.
			this.Surface = VMProperty<Surface>.Create(Model.Surface,
				value =>
				{
					if (value != NetBase.Model.General.Surface.ChoosableColor
						&& value != NetBase.Model.General.Surface.UndefinedColor
						&& value != NetBase.Model.General.Surface.MultipleColors
						&& !Model.Surface.Equals(value))
					{
						Model.Surface = value;
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(Surface));
					}
				}, !IsReferencePart, !IsAxisPart);


			this.EvaluateInList = VMProperty<SelectionState>.Create(BoolToSelectionState(Model.EvaluateInList),
				value =>
				{
					var listEvaluation = value == SelectionState.Selected;
					if (Model.EvaluateInList != listEvaluation)
					{
						Model.EvaluateInList = listEvaluation;
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(EvaluateInList));
					}
				}, !Model.IsExtension, !IsAxisPart);
			// Called right after creation so that an extension part starts disabled and shows
			// NotSelected.
			Update(nameof(EvaluateInList));

			this.DisplayInCrossSection = VMProperty<SelectionState>.Create(BoolToSelectionState(Model.DisplayInCrossSection),
				value =>
				{
					var displayInCrossSection = value == SelectionState.Selected;
					if (Model.DisplayInCrossSection != displayInCrossSection)
					{
						Model.DisplayInCrossSection = displayInCrossSection;
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(DisplayInCrossSection));
					}
				}, !Model.UseAsMachining, !IsAxisPart && !Model.IsExtension);
			Update(nameof(DisplayInCrossSection));

			this.UseAsMachining = VMProperty<bool>.Create(Model.UseAsMachining,
				value =>
				{
					if (Model.UseAsMachining != value)
					{
						Model.UseAsMachining = value;
						SaveAction?.Invoke();
						NotifyPropertyChanged(nameof(UseAsMachining));
					}
				}, !Model.IsExtension, !IsAxisPart);

			// There is no setter callback; the model's cut contour changes through SetContour or
			// SetCutContour, and OnModelPropertyChanged then re-derives this value.
			ContourType contourType = DetermineCutContourType();
			this.SelectedCutContour = VMProperty<ContourType>.Create(contourType, null,
				!Model.IsExtension, !IsAxisPart && !IsReferencePart);
			// Only two states are derived from the model: None when no simplified contour is
			// stored, otherwise UserDefined.
			this.SelectedSimpleContour = VMProperty<ContourType>.Create(Model.SimplifiedContour == null ? ContourType.None : ContourType.UserDefined, null,
				true, !IsAxisPart && !IsReferencePart);
		}

		/// <summary>
		/// The base handler runs first; then each known model property is copied into its VM
		/// property with the same masking the constructor uses. Finally the same property name is
		/// raised on this VM for every change, known or not.
		/// </summary>
		protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnModelPropertyChanged(sender, e);

			switch (e.PropertyName)
			{
				case nameof(IBarPartDef.LabelSource):
					NotifyPropertyChanged(nameof(CurrentLabel));
					this.Label.SetValue(Model.GetLocalization(SelectedLanguage.Value));
					this.ItemNumber.SetValue(Model.ItemNumber);

					// Example: switching LabelSource to Object disables Label, matching
					// CmdEditLabel, which can execute only for LabelSource.Part.
					this.Label.IsEnabled = Model.LabelSource == LabelSource.Part;
					break;

				case nameof(IBarPartDef.Label):
					NotifyPropertyChanged(nameof(CurrentLabel));
					this.Label.SetValue(Model.GetLocalization(SelectedLanguage.Value));
					break;

				case nameof(IBarPartDef.ItemNumber):
					this.ItemNumber.SetValue(IsExtension ? string.Empty : Model.ItemNumber);
					this.ItemNumber.IsEnabled = !IsReferencePart && !IsExtension;
					break;

				case nameof(IBarPartDef.Material):
					string material = IsReferencePart
						? (string.IsNullOrEmpty(Model.Material)
							? _MessageDifferent
							: matBez(Model.Material))
						: string.IsNullOrEmpty(Model.Material)
							? string.Empty
							: matBez(Model.Material);
					this.Material.SetValue(material);
					break;

				case nameof(IBarPartDef.Cut):
					this.Cut.SetValue(IsExtension ? CutClass.None : Model.Cut);
					this.Cut.IsEnabled = !IsExtension;
					break;

				case nameof(IBarPartDef.Surface):
					this.Surface.SetValue(Model.Surface);
					break;

				case nameof(IBarPartDef.EvaluateInList):
					Update(nameof(EvaluateInList));
					break;

				case nameof(IBarPartDef.DisplayInCrossSection):
					Update(nameof(DisplayInCrossSection));
					break;

				// DisplayInCrossSection must be refreshed as well, because its enabled state
				// depends on UseAsMachining.
				case nameof(IBarPartDef.UseAsMachining):
					this.UseAsMachining.SetValue(Model.UseAsMachining);
					Update(nameof(DisplayInCrossSection));
					break;

				// The extension flag masks Cut and ItemNumber, disables the cut contour choice and
				// changes both selection-state flags, so all of them are refreshed together.
				case nameof(IBarPartDef.IsExtension):
					this.Cut.SetValue(IsExtension ? CutClass.None : Model.Cut);
					this.Cut.IsEnabled = !IsExtension;
					this.ItemNumber.SetValue(IsExtension ? string.Empty : Model.ItemNumber);
					this.ItemNumber.IsEnabled = !IsReferencePart && !IsExtension;
					this.SelectedCutContour.IsEnabled = !Model.IsExtension;

					Update(nameof(DisplayInCrossSection));
					Update(nameof(EvaluateInList));
					break;

				case nameof(IBarPartDef.CutContour):
					var cutContourType = DetermineCutContourType();
					this.SelectedCutContour.SetValue(cutContourType);
					break;

				case nameof(IBarPartDef.SimplifiedContour):
					this.SelectedSimpleContour.SetValue(Model.SimplifiedContour == null ? ContourType.None : ContourType.UserDefined);
					break;
			}

			NotifyPropertyChanged(e.PropertyName);
		}

		/// <summary>
		/// When a flag is disabled it shows NotSelected whatever the model holds; the model value
		/// itself is left unchanged.
		/// </summary>
		private void Update(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(DisplayInCrossSection):
					DisplayInCrossSection.IsVisible = !IsAxisPart && !Model.IsExtension;
					DisplayInCrossSection.IsEnabled = !Model.UseAsMachining;

					// Example: with UseAsMachining true, DisplayInCrossSection becomes disabled
					// and shows NotSelected even if Model.DisplayInCrossSection is true.
					if (DisplayInCrossSection.IsEnabled)
						DisplayInCrossSection.SetValue(BoolToSelectionState(Model.DisplayInCrossSection));
					else
						DisplayInCrossSection.SetValue(SelectionState.NotSelected);
					break;

				case nameof(EvaluateInList):
					EvaluateInList.IsEnabled = !Model.IsExtension;

					if (EvaluateInList.IsEnabled)
						EvaluateInList.SetValue(BoolToSelectionState(Model.EvaluateInList));
					else
						EvaluateInList.SetValue(SelectionState.NotSelected);
					break;
			}
		}

		private SelectionState BoolToSelectionState(bool value)
			=> value ? SelectionState.Selected : SelectionState.NotSelected;

		public void Refresh()
		{
			RefreshAction?.Invoke();
		}

		/// <summary>
		/// Unlike SetItemNumber, a successful change also runs RefreshAction after saving. Nothing
		/// happens when the material is not editable or is unchanged.
		/// </summary>
		public void SetMaterial(string value)
		{
			if (Model.IsMaterialEditable && Model.Material != value)
			{
				Model.Material = value;
				SaveAction?.Invoke();
				RefreshAction?.Invoke();
				NotifyPropertyChanged(nameof(Material));
			}
		}

		public void SetItemNumber(string value)
		{
			if (Model.ItemNumber != value)
			{
				Model.ItemNumber = value;
				SaveAction?.Invoke();
				NotifyPropertyChanged(nameof(ItemNumber));
			}
		}

		/// <summary>
		/// A contour can be set only on contour parts, while cut and simplified contours are also
		/// accepted for object parts; every other part refuses all three setters.
		/// </summary>
		public static bool CanSetContour(BarPartDefVM partVM)
		{
			return partVM.IsContourPart;
		}

		public static bool CanSetCutContour(BarPartDefVM partVM)
		{
			return partVM.IsContourPart || partVM.IsObjectPart;
		}

		public static bool CanSetSimplifiedContour(BarPartDefVM partVM)
		{
			return partVM.IsContourPart || partVM.IsObjectPart;
		}

		/// <summary>
		/// The model transform is reset to the offset, or zero, with unit scale and no rotation
		/// before the new contour is stored.
		/// </summary>
		public void SetContour(Vertex3Array regions, Vector3d offset)
		{
			if (CanSetContour(this))
			{
				Model.Translation = offset ?? new Vector3d(0, 0, 0);
				Model.Scale = new Point3d(1, 1, 1);
				Model.Rotation = new Radians(0);

				Model.Contour = regions;
				// This step must follow the Contour assignment, because GetDefaultCutContour reads
				// Model.Contour. The IsContourPart argument is always true here, so large outlines
				// go through vlPrimitive.
				Model.CutContour = GetDefaultCutContour(IsContourPart);
				Model.SimplifiedContour = null;
				SaveAction?.Invoke();
			}
		}

		public void SetCutContour(Vertex2Array cutContour)
		{
			if (CanSetCutContour(this))
			{
				// The incoming cut contour is converted through the inverse of Model.Matrix before
				// it is stored.
				cutContour.transformBy(Model.Matrix.inverse());

				Model.CutContour = cutContour;
				SaveAction?.Invoke();
			}
		}

		public void SetSimplifiedContour(Vertex3Array simplifiedContour)
		{
			if (CanSetSimplifiedContour(this))
			{
				// A null argument is accepted here and clears the simplified contour.
				simplifiedContour?.transformBy(Model.Matrix.inverse());

				Model.SimplifiedContour = simplifiedContour;
				SaveAction?.Invoke();
			}
		}

		/// <summary>
		/// Returns None if either contour is missing. Otherwise it returns Part when the cut
		/// contour matches the default outline, which is built without vlPrimitive, within
		/// Point3d.Tol. It returns Rectangle for a single loop of four straight, consecutively
		/// perpendicular edges, and UserDefined in every other case.
		/// </summary>
		public ContourType DetermineCutContourType()
		{
			if (Model.Contour == null || Model.CutContour == null)
				return ContourType.None;

			var eps = Point3d.Tol;
			// When no default outline can be built, an empty array is used, so the comparison
			// falls through to the rectangle check.
			var defaultCutContour = GetDefaultCutContour(false) ?? new Vertex2Array();
			if (IsEqual(Model.CutContour, defaultCutContour, eps))
				return ContourType.Part;
			else if (IsRectangle(Model.CutContour, eps))
				return ContourType.Rectangle;
			else
				return ContourType.UserDefined;
		}

		public static bool IsEqual(Vertex2Array first, Vertex2Array second, double eps)
		{
			bool contains = false;
			if (first.len() == second.len())
			{
				for (int i = 0; i < first.len(); i++)
				{
					var secondRegion = second.getVertexArray(0);
					contains |= first.getVertexArray(i).Equal(secondRegion, eps)
								|| first.getVertexArray(i).Equal(secondRegion.reverse(), eps);

					if (!contains)
						break;
				}
			}

			return contains;
		}

		public static bool IsRectangle(Vertex2Array contour, double eps)
		{
			if (contour.len() != 1)
				return false;

			return IsRectangle(contour.getVertexArray(0), eps);
		}

		/// <summary>
		/// Example: edges with directions (10,0), (0,5), (-10,0) and (0,-5) have no bulge, and each
		/// neighbouring dot product is 0, so the loop counts as a rectangle. One arc edge, or a
		/// vertex count other than four, rejects it.
		/// </summary>
		public static bool IsRectangle(VertexArray contour, double eps)
		{
			if (contour.len() != 4)
				return false;

			var directions = new Vector3d[4];
			for (int i = 0; i < contour.len(); i++)
			{
				var currentVertex = contour.getVertex(i);

				// Kein Kreisbogen
				if (currentVertex.bulg != 0)
					return false;

				// Richtungsvektor ermitteln
				directions[i] = currentVertex.p2.subtract(currentVertex.p1);
			}

			// Only the pairs 0-1, 1-2 and 2-3 are checked. Because eps bounds the raw dot product,
			// the tolerance does not scale with edge length.
			for (int i = 0; i < 3; i++)
			{
				// Prüfen ob Skalarprodukt 0, dann sind Strecken orthogonal
				if (Math.Abs(directions[i].dotProduct(directions[i + 1])) >= eps)
					return false;
			}

			// Rechteck besteht immer aus 4 Strecken und ist immer um 90 Grad versetzt
			return true;
		}

		/// <summary>
		/// Collects every region of Model.Contour into one array and passes it to gVllRegions. When
		/// that yields one non-empty region, its first loop becomes the result, passed through
		/// vlPrimitive only if requested and the loop has more than 16 vertices. Otherwise vllOutl
		/// is applied twice to all the regions. The result is null when the model has no contour or
		/// the outlines come back empty.
		/// </summary>
		public Vertex2Array GetDefaultCutContour(bool usePrimitive = false)
		{
			if (Model.Contour == null)
				return null;

			var allRegions = new Vertex2Array();
			for (int i = 0; i < Model.Contour.len(); i++)
				allRegions.append(Model.Contour.getVertex2Array(i));

			var regions = gVllRegions(allRegions, true);
			Vertex2Array defaultCutContour = null;

			if (regions.len() == 1 && regions.getVertex2Array(0).len() > 0)
			{
				var outline = regions.getVertex2Array(0).getVertexArray(0);
				if (usePrimitive && outline.len() > 16)
					defaultCutContour = new Vertex2Array(vlPrimitive(outline));
				else
					defaultCutContour = new Vertex2Array(outline);
			}
			else
			{
				var regionList = new Vertex2Array();
				for (int i = 0; i < regions.len(); i++)
					regionList.append(regions.getVertex2Array(i));

				var outlines = vllOutl(vllOutl(regionList));
				if (outlines?.len() > 0)
					defaultCutContour = outlines;
			}

			return defaultCutContour;
		}

		public IBarPartDef Model
		{
			get { return base.Model as IBarPartDef; }
		}

		public string Key
		{
			get => Model.Key;
		}

		protected Action RefreshAction { get; }
		public bool IsReferencePart { get; }
		public bool IsContourPart { get; }
		public bool IsObjectPart { get; }
		public bool IsAxisPart { get; }
		public bool IsExtension
		{
			get { return Model.IsExtension; }
		}


		public bool IsMachining
		{
			get => this._IsMachining;
			set
			{
				if (this._IsMachining != value)
				{
					this._IsMachining = value;
					NotifyPropertyChanged(nameof(IsMachining));
				}
			}
		}

		public bool IsNotch
		{
			get => this._IsNotch;
			set
			{
				if (this._IsNotch != value)
				{
					this._IsNotch = value;
					NotifyPropertyChanged(nameof(IsNotch));
				}
			}
		}

		/// <summary>
		/// Example: a reference part whose referenced definition has supplier S and a localized
		/// label L yields "S - L"; every other part yields L alone.
		/// </summary>
		public string CurrentLabel
		{
			get
			{
				var currLabel = Model.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);

				if (Model is BarReferencePartDef barRefLink && !string.IsNullOrEmpty(barRefLink.ReferencedDefinition.Supplier))
					currLabel = $"{barRefLink.ReferencedDefinition.Supplier} - {currLabel}";

				return currLabel;
			}
		}

		public IVMProperty<string> Label { get; }
		public IVMProperty<string> ItemNumber { get; }
		public IVMProperty<string> Material { get; }
		public IVMProperty<CutClass> Cut { get; }
		public IVMProperty<Surface> Surface { get; }
		public IVMProperty<SelectionState> EvaluateInList { get; }
		public IVMProperty<SelectionState> DisplayInCrossSection { get; }
		public IVMProperty<bool> UseAsMachining { get; }
		public IReadOnlyList<ContourType> CutContours
			=> AllowInteraction ? _CutContours : _CutContoursNoInteraction;
		public IReadOnlyList<ContourType> SimpleContours
			=> AllowInteraction ? _SimpleContours : _SimpleContoursNoInteraction;
		public IReadOnlyList<SelectionState> SelectionStates
			=> _SelectionStates;
		public IReadOnlyList<LabelSource> LabelSources
			=> _LabelSources;

		public IVMProperty<ContourType> SelectedCutContour { get; }
		public IVMProperty<ContourType> SelectedSimpleContour { get; }
		public IVMProperty<LabelSource> SelectedLabelSource { get; }
		public IVMProperty<string> SelectedLanguage { get; }


		private ICommand _CmdEditLabel;
		/// <summary>
		/// The command is created once, on first access. Only a dialog result of 1 parses the
		/// edited text into the model and saves it, and the command can execute only while the
		/// label source is Part.
		/// </summary>
		public ICommand CmdEditLabel =>
			_CmdEditLabel ?? (_CmdEditLabel = new RelayCommand(o =>
			{
				string tempLabel = string.Empty;
				var result = Cpl_Net.Dlg.LabelEdit(new DlgEnv(), ref tempLabel, 0, Model.Label.ToFormattedLabel(), "-1");
				if (result == 1)
				{
					Model.ParseFormattedLabel(tempLabel);
					SaveAction?.Invoke();
				}
			}, o => Model.LabelSource == LabelSource.Part));
	}
}
