/*
 * Binds the generic object editor to insulation. The base class reads and writes the definition
 * stored under object type "DM", and this class supplies the insulation views and a view model
 * with its help topic and title.
 */
using QuavaNorSharp.VMs.Insulation;
using QuavaNorSharp.Resources.Styles;
using QuavaNorSharp.CPL.Views;
using NetBase.Model.Libs;
using QuavaNorSharp.Views.RepresentationParams;

using Cpl_Net;

using PRIBEREN.Model;
using PRIBEREN.Model.Data.Objects;
using NetBase.VMs;
using NetBase.GdxFolder;
using PRIBEREN.ViewModels.CommandVMs;
using NetBase.Views;
using PRIBEREN.Views.CommandViews;
using PRIBEREN.Views.ObjectParamsViews;

using QuavaNorSharp.Controls;

using System.Windows.Controls;
using QuavaNorSharp.Data;
using RalvoNor.VMs;
using QuavaNorSharp.Models;

namespace RalvoNor.Commands
{
	/// <summary>
	/// Implements the button "Edit Insulation" and command "DM"
	/// </summary>
	class InsulationEditCmd : ObjectEditCmd<InsulationParamsView, InsulationRepresentationParamsView>
	{
		internal InsulationEditCmd(IApplication app) : base(app, "DM")
		{
		}

		protected override EditObjectVM CreateVM(DefinitionObject definitionObject)
		{
			// The cast gives null when the definition read for "DM" is not an
			// AthInsulationDefinition; the title is looked up in Text.DB by key, with the German
			// text given alongside.
			return new InsulationObjectEditAcadVM(definitionObject as AthInsulationDefinition)
			{ HelpTopic = "~_INSUL", WindowTitle = PRIBEREN.ViewModels.Core.Text.DB["ATH_DCL_DAEM_001", "Dämmung"] };
		}
	}
}
