/*
 * Supplies the spacer-specific view model for the generic object edit command, which is typed to
 * the spacer parameter and representation views.
 */
using QuavaNorSharp.Data;
using QuavaNorSharp.Views.RepresentationParams;
using RalvoNor.VMs;
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.Views.ObjectParamsViews;

namespace RalvoNor.Commands
{
	internal class SpacerEditCmd : ObjectEditCmd<SpacerParamsView, SpacerRepresentationParamsView>
	{
		internal SpacerEditCmd(PRIBEREN.Model.IApplication app) : base(app, "KLOTZ") { }
		protected override EditObjectVM CreateVM(PRIBEREN.Model.Data.Objects.DefinitionObject definitionObject)
		{
			// When the definition is not an AthSpacerDefinition, the as-cast gives null and that
			// null is passed to the view model.
			EditObjectVM vm = new SpacerObjectEditAcadVM(definitionObject as AthSpacerDefinition);
			vm.HelpTopic = "~_SPACER";
			vm.WindowTitle = PRIBEREN.ViewModels.Core.Text.DB["ATH_DCL_HLBZ_133", "Eigenschaften Klotz"];
			return vm;
		}
	}
}
