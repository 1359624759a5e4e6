using PRIBEREN.ViewModels.Core.Interfaces;
using QuavaNorSharp.Data;
using RalvoNor.GUI;

namespace RalvoNor.VMs
{
	/// <summary>The insulation editor's construction: its platform ("DM") and the lists its page offers.</summary>
	internal partial class InsulationObjectEditAcadVM
	{
		private readonly IPlattformFunctionality PlatformFunctionality;

		internal InsulationObjectEditAcadVM(AthInsulationDefinition definition) : base(definition)
		{
			PlatformFunctionality = new AcadVMFunctionality("DM") { OwnerVM = this };
			_FormTypes = ObjectEditChoices.FormTypes();
			_LayerHatchTypes = ObjectEditChoices.LayerHatchTypes();
			_ConstructionTypes = ObjectEditChoices.ConstructionTypes();
		}
	}
}
