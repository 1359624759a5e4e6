/*
 * Supplies the gasket-specific view model for the generic object edit command, which is typed to
 * the gasket parameter and representation views.
 */
using QuavaNorSharp.Data;
using QuavaNorSharp.Views.RepresentationParams;
using RalvoNor.VMs;
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.Views.ObjectParamsViews;

namespace RalvoNor.Commands
{
	internal class GasketEditCmd : ObjectEditCmd<GasketParamsView, GasketRepresentationParamsView>
	{
		internal GasketEditCmd(PRIBEREN.Model.IApplication app) : base(app, "DICHT") { }
		protected override EditObjectVM CreateVM(PRIBEREN.Model.Data.Objects.DefinitionObject definitionObject) 
		{ 
			// When the definition is not an AthGasketDefinition, the as-cast gives null and that
			// null is passed to the view model.
			EditObjectVM vm = new GasketObjectEditAcadVM(definitionObject as AthGasketDefinition); 
			vm.HelpTopic = "~_GASKET";
			vm.WindowTitle = PRIBEREN.ViewModels.Core.Text.DB["ATH_DCL_HLBZ_140", "Eigenschaften Dichtung"];
			return vm;
		}
	}
}
