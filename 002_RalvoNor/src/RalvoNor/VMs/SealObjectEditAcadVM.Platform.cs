using PRIBEREN.ViewModels.Core.Interfaces;
using QuavaNorSharp.Data;
using RalvoNor.GUI;

namespace RalvoNor.VMs
{
	/// <summary>The seal editor's construction: its platform ("SILIKON") and the hatch/layer list its page offers.</summary>
	internal partial class SealObjectEditAcadVM
	{
		private readonly IPlattformFunctionality PlatformFunctionality;

		internal SealObjectEditAcadVM(AthSealDefinition definition) : base(definition)
		{
			PlatformFunctionality = new AcadVMFunctionality("SILIKON") { OwnerVM = this };
			_LayerHatchTypes = ObjectEditChoices.LayerHatchTypes();
		}
	}
}
