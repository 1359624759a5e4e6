/*
 * Binds the generic object editor to seals stored under object type "SILIKON". It supplies the
 * seal views and a view model with help topic "~_SEAL" and a title from Text.DB.
 */
using NetBase.Model.Libs;
using QuavaNorSharp.VMs.Seals;
using QuavaNorSharp.Resources.Styles;
using QuavaNorSharp.CPL.Views;
using QuavaNorSharp.Views.RepresentationParams;

using Cpl_Net;

using PRIBEREN.Model;
using PRIBEREN.Model.Data.Objects;
using NetBase.VMs;
using NetBase.GdxFolder;
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.ViewModels.Core;
using NetBase.Views;
using PRIBEREN.Views.CommandViews;
using PRIBEREN.Views.ObjectParamsViews;

using QuavaNorSharp.Controls;

using System.Windows.Controls;
using QuavaNorSharp.Data;
using RalvoNor.VMs;


namespace RalvoNor.Commands
{
	/// <summary>
	/// Implements the button "Edit seal" and command "Seal" 
	/// </summary>
	class SealEditCmd : ObjectEditCmd<SealParamsView, SealRepresentationParamsView>
	{
		internal SealEditCmd(IApplication app) : base(app, "SILIKON")
		{
		}

		protected override EditObjectVM CreateVM(DefinitionObject definitionObject)
		{
			// If the definition read for "SILIKON" is not an AthSealDefinition, the cast passes
			// null to the view model.
			return new SealObjectEditAcadVM(definitionObject as AthSealDefinition)
			{ HelpTopic = "~_SEAL", WindowTitle = Text.DB["HZ086", "Eigenschaften Versiegelung"] };
		}
	}
}
