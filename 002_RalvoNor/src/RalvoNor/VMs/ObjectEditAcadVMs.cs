/*
 * Three editor view models share one pattern: each builds an ObjectEditChoices over its definition
 * and forwards the hatch, layer and label members to it. Reads and writes of HatchType and
 * LayerType go straight through the lambdas to the definition, so the definition is the only
 * store. A change that differs from the current value also reaches the platform, refreshes the
 * preview and raises the property name the views bind.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using PRIBEREN.Model.Data.Objects;
using QuavaNorSharp.Data;
using QuavaNorSharp.VMs.Gaskets;
using QuavaNorSharp.VMs.Membranes;
using QuavaNorSharp.VMs.Spacers;
using RalvoNor.GUI;

// AutoCAD side of the spacer ("KLOTZ"), gasket ("DICHT") and membrane ("FOLIE") editors: the hatch
// and layer source (pushed into the platform's settings as chosen) and the hatch, layer and label
// dialogs, as the representation views bind them. Written for this part: SpacerEditCmd,
// GasketEditCmd and MembraneEditCmd name them but the first commit holds them nowhere.
namespace RalvoNor.VMs
{
	internal class SpacerObjectEditAcadVM : SpacerObjectEditVM
	{
		private readonly ObjectEditChoices _Choices;

		internal SpacerObjectEditAcadVM(AthSpacerDefinition d) : base(d)
		{
			// OwnerVM is set to this object, and UpdatePreview and NotifyPropertyChanged are
			// passed as callbacks, so a dialog answer taken in a command refreshes this view model
			// too.
			_Choices = new ObjectEditChoices(new AcadVMFunctionality("KLOTZ") { OwnerVM = this }, () => d.HatchType, v => d.HatchType = v,
				() => d.LayerType, v => d.LayerType = v, UpdatePreview, NotifyPropertyChanged);
		}

		/// <summary>
		/// Each instance gets a fresh list in the order System, material-specific, custom;
		/// LayerHatchType.None is not offered.
		/// </summary>
		public List<Tuple<LayerHatchType, string>> LayerHatchTypes { get; } = ObjectEditChoices.LayerHatchTypes();
		/// <summary>
		/// Setting the current value again does nothing; any other value is written to the
		/// definition and sent to the platform without a dialog.
		/// </summary>
		public LayerHatchType HatchType { get => _Choices.Hatch; set => _Choices.Hatch = value; }
		public LayerHatchType LayerType { get => _Choices.Layer; set => _Choices.Layer = value; }
		public ICommand CmdSetHatch => _Choices.CmdSetHatch;
		public ICommand CmdSetLayer => _Choices.CmdSetLayer;
		public ICommand CmdSetLabel => _Choices.CmdSetLabel;
	}

	internal class GasketObjectEditAcadVM : GasketObjectEditVM
	{
		private readonly ObjectEditChoices _Choices;

		internal GasketObjectEditAcadVM(AthGasketDefinition d) : base(d)
		{
			_Choices = new ObjectEditChoices(new AcadVMFunctionality("DICHT") { OwnerVM = this }, () => d.HatchType, v => d.HatchType = v,
				() => d.LayerType, v => d.LayerType = v, UpdatePreview, NotifyPropertyChanged);
		}

		public List<Tuple<LayerHatchType, string>> LayerHatchTypes { get; } = ObjectEditChoices.LayerHatchTypes();
		public LayerHatchType HatchType { get => _Choices.Hatch; set => _Choices.Hatch = value; }
		public LayerHatchType LayerType { get => _Choices.Layer; set => _Choices.Layer = value; }
		public ICommand CmdSetHatch => _Choices.CmdSetHatch;
		public ICommand CmdSetLayer => _Choices.CmdSetLayer;
		public ICommand CmdSetLabel => _Choices.CmdSetLabel;
	}

	internal class MembraneObjectEditAcadVM : MembraneObjectEditVM
	{
		private readonly ObjectEditChoices _Choices;

		internal MembraneObjectEditAcadVM(AthMembraneDefinition d) : base(d)
		{
			_Choices = new ObjectEditChoices(new AcadVMFunctionality("FOLIE") { OwnerVM = this }, () => d.HatchType, v => d.HatchType = v,
				() => d.LayerType, v => d.LayerType = v, UpdatePreview, NotifyPropertyChanged);
		}

		public List<Tuple<LayerHatchType, string>> LayerHatchTypes { get; } = ObjectEditChoices.LayerHatchTypes();
		public LayerHatchType HatchType { get => _Choices.Hatch; set => _Choices.Hatch = value; }
		public LayerHatchType LayerType { get => _Choices.Layer; set => _Choices.Layer = value; }
		public ICommand CmdSetHatch => _Choices.CmdSetHatch;
		public ICommand CmdSetLayer => _Choices.CmdSetLayer;
		/// <summary>
		/// ObjLabel is raised only when the label dialog returns 1; any other answer changes
		/// nothing here.
		/// </summary>
		public ICommand CmdSetLabel => _Choices.CmdSetLabel;
	}
}
