/*
 * Binds the generic object editor to membranes stored under object type "FOLIE". It supplies the
 * membrane views and a view model with its help topic and a title chosen from configuration.
 */
using QuavaNorSharp.VMs.Membranes;
using QuavaNorSharp.Resources.Styles;
using QuavaNorSharp.CPL.Views;
using QuavaNorSharp.Views.RepresentationParams;
using NetBase.Model.Libs;

using Cpl_Net;

using PRIBEREN.Model;
using PRIBEREN.Model.Data.Objects;
using NetBase.GdxFolder;
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.ViewModels.Core;
using PRIBEREN.Views.CommandViews;
using PRIBEREN.Views.ObjectParamsViews;

using QuavaNorSharp.Controls;

using System.Windows.Controls;
using QuavaNorSharp.Data;
using NetBase.VMs;
using System.Windows.Ink;
using System.Windows;
using RalvoNor.VMs;

namespace RalvoNor.Commands
{
	/// <summary>
	/// Implements the button "Edit Membrane" and command "Membrane"
	/// </summary>
	class MembraneEditCmd : ObjectEditCmd<MembraneParamsView, MembraneRepresentationParamsView>
	{
		internal MembraneEditCmd(IApplication app) : base(app, "FOLIE")
		{
		}

		protected override EditObjectVM CreateVM(DefinitionObject definitionObject)
		{
			// A non-null "*HZ_FOLIE*"/"SN" configuration entry switches the window title from key
			// ATH_DCL_HLBZ_035 to key HZ169.
			object layCfg = Main.cfgGet(new object[] { "*HZ_FOLIE*", "SN" });
			return new MembraneObjectEditAcadVM(definitionObject as AthMembraneDefinition)
			{
				HelpTopic = "~_MEMBRANE",
				WindowTitle = layCfg != null ? Text.DB["HZ169", "Schicht"] : Text.DB["ATH_DCL_HLBZ_035", "Folie"]
			}; 
		}
	}
}
