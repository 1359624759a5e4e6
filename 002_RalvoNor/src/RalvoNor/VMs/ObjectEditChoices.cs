using System;
using System.Collections.Generic;
using System.Windows.Input;
using NetBase.VMs;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.ViewModels.Core.Interfaces;

namespace RalvoNor.VMs
{
	/// <summary>
	/// The choices the ACAD object editors offer (hatch/layer source, form, construction) and the
	/// hatch, layer and label commands they share: each opens the platform's settings dialog and
	/// takes its answer (LayerHatchType.None or a label result other than 1 leaves the value).
	/// Written for this part: the editors' view models name these lists and commands but the first
	/// commit fills them nowhere.
	/// </summary>
	internal sealed class ObjectEditChoices
	{
		internal static List<Tuple<LayerHatchType, string>> LayerHatchTypes() => new List<Tuple<LayerHatchType, string>>
		{
			Tuple.Create(LayerHatchType.System, "System"),
			Tuple.Create(LayerHatchType.MaterialSpecific, "Materialspezifisch"),
			Tuple.Create(LayerHatchType.Custom, "Benutzerdefiniert"),
		};

		internal static List<Tuple<FormType, string>> FormTypes() => new List<Tuple<FormType, string>>
		{
			Tuple.Create(FormType.Rectangle, "Rechteck"),
			Tuple.Create(FormType.CircularSegment, "Kreissegment"),
			Tuple.Create(FormType.Spiral, "Spirale"),
			Tuple.Create(FormType.Contour, "Kontur"),
			Tuple.Create(FormType.Insulation, "Dämmung"),
			Tuple.Create(FormType.Other, "Sonstige"),
		};

		internal static List<Tuple<ConstructionType, string>> ConstructionTypes() => new List<Tuple<ConstructionType, string>>
		{
			Tuple.Create(ConstructionType.General, "Allgemein"),
			Tuple.Create(ConstructionType.Standard, "Standard"),
			Tuple.Create(ConstructionType.Corner, "Ecke"),
			Tuple.Create(ConstructionType.Inserted, "Eingelegt"),
			Tuple.Create(ConstructionType.Rbd, "Rbd"),
			Tuple.Create(ConstructionType.Ribbbed, "Gerippt"),
			Tuple.Create(ConstructionType.BevelCut, "Gehrung"),
			Tuple.Create(ConstructionType.EndCut_EndCut, "Stumpf - Stumpf"),
			Tuple.Create(ConstructionType.EndCut_BevelCut, "Stumpf - Gehrung"),
			Tuple.Create(ConstructionType.BevelCut_EndCut, "Gehrung - Stumpf"),
		};

		private readonly IPlattformFunctionality _Platform;
		private readonly Func<LayerHatchType> _GetHatch, _GetLayer;
		private readonly Action<LayerHatchType> _SetHatch, _SetLayer;
		private readonly Action _UpdatePreview;
		private readonly Action<string> _Notify;

		internal ICommand CmdSetHatch { get; }
		internal ICommand CmdSetLayer { get; }
		internal ICommand CmdSetLabel { get; }

		/// <summary>The choices of a definition whose hatch and layer source are read and written through the given accessors.</summary>
		internal ObjectEditChoices(IPlattformFunctionality platform, Func<LayerHatchType> getHatch, Action<LayerHatchType> setHatch,
			Func<LayerHatchType> getLayer, Action<LayerHatchType> setLayer, Action updatePreview, Action<string> notify)
		{
			_Platform = platform;
			_GetHatch = getHatch; _SetHatch = setHatch; _GetLayer = getLayer; _SetLayer = setLayer;
			_UpdatePreview = updatePreview; _Notify = notify;
			CmdSetHatch = new RelayCommand(obj =>
			{
				LayerHatchType selected = platform.EditHatchSettings(false);
				if (selected != LayerHatchType.None) Hatch = selected;
			});
			CmdSetLayer = new RelayCommand(obj =>
			{
				LayerHatchType selected = platform.EditLayerSettings();
				if (selected != LayerHatchType.None) Layer = selected;
			});
			CmdSetLabel = new RelayCommand(obj =>
			{
				if (platform.EditLabelSettings() == 1) notify("ObjLabel");
			});
		}

		/// <summary>The hatch source; a change goes to the platform's hatch settings at once.</summary>
		internal LayerHatchType Hatch
		{
			get => _GetHatch();
			set
			{
				if (Hatch == value)
					return;
				_SetHatch(value);
				_Platform.EditHatchSettingsWithoutDlg(value, false);
				_UpdatePreview();
				_Notify("HatchType");
			}
		}

		/// <summary>The layer source; a change goes to the platform's layer settings at once.</summary>
		internal LayerHatchType Layer
		{
			get => _GetLayer();
			set
			{
				if (Layer == value)
					return;
				_SetLayer(value);
				_Platform.EditLayerSettingsWithoutDlg(value);
				_UpdatePreview();
				_Notify("LayerType");
			}
		}
	}
}
