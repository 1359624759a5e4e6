/*
 * Provides the shared flow for commands that place a library object. Run builds the libraries for
 * the subclass's ObjectType, creates a view model preselected with the last choice, and shows the
 * selection dialog. On OK it remembers the selection and hands the chosen use mode and imported
 * definition to the subclass's ExecuteUseMode. _Active is reset in a finally block, so it is
 * cleared even when the dialog or ExecuteUseMode throws.
 */
using System.Windows.Controls;

using NetBase.Model.Libs;
using NetBase.VMs.Libs;
using QuavaNorSharp.Views.Libraries;
using RalvoNor.Model.Libs;
using RalvoNor.VMs;

using Cpl_Net;
using PRIBEREN.ViewModels.CommandVMs;
using NetBase.VMs;

using NetBase.GdxFolder;

using CPL = BRAVATEC;
using CAD = Autodesk.AutoCAD.ApplicationServices;

namespace RalvoNor.Commands
{
	/// <summary>
	/// Base class for commands that use objects from a library
	/// </summary>
	internal abstract class ObjUseCmd : CPL.ICommand
	{
		/// <summary>
		/// Holds the last library and definition chosen with this command instance, offered as the
		/// preselection on the next run.
		/// </summary>
		private readonly LibraryObjectSelection _SelectionInfo = new LibraryObjectSelection();

		private bool _Active = false;

		protected ObjUseCmd()
		{
		}

		protected abstract LibraryObjectType ObjectType { get; }

		public bool Active()
		{
			return _Active;
		}

		public Message WindowTitle { get; protected set; }

		protected abstract void ExecuteUseMode(UseModeType useModeType, Ename selectedDefinitionId,
			ViewDirection selectedViewDirection, ViewType selectedViewMode);

		internal Libraries CreateLibraries()
		{
			var libType = LibraryHelper.ToLibraryType(ObjectType.ToStringType());
			return LibraryFactory.CreateLibraries(libType);
		}

		internal ObjUseACADVM CreateVM(Libraries libraries, LibObjectDefinition preSelection)
		{
			// An explicit preselection wins; Run passes null, so it always falls back to the
			// stored last selection.
			preSelection = preSelection ?? _SelectionInfo.GetLastSelection(libraries, ObjectType);

			return new ObjUseACADVM(libraries, preSelection,
				new LibObjectPreviewFactory(), new LibObjectTest(), ObjectType);
		}

		public int Run(string helpTopic = null)
		{
			_Active = true;

			var libraries = CreateLibraries();
			var vm = CreateVM(libraries, null);

			vm.HelpTopic = helpTopic;
			vm.WindowTitle = (string)WindowTitle;

			try
			{
				var view = new ObjUseView();
				var result = view.ShowModalWindow(vm, true, true);
				if (result == (int)CommandResult.Ok)
				{
					_SelectionInfo.StoreSelection(libraries, vm.SelectedLibrary, vm.SelectedDefinition);
					// The selection is stored before ExecuteUseMode runs, so it is kept even if
					// the subclass throws.
					ExecuteUseMode(vm.SelectedUseModeType, vm.ImportedDefinitionId, vm.SelectedViewDirection, vm.SelectedViewMode);
					return (int)CommandResult.Ok;
				}
				// Any dialog result other than OK is reported as Cancel.
				return (int)CommandResult.Cancel;
			}
			finally
			{
				_Active = false;
			}
		}
	}
}
