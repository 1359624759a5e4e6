/*
 * Shows the IFC import dialog and, when the user confirms, opens the exported file as a drawing
 * after the current LISP evaluation of the active document ends. The dialog window is cached in
 * the command and rebuilt only on first use or when the configured country code changes. The view
 * model is static, so one instance is shared by all instances of this command and reused across
 * runs. On OK the export path is kept in a field, and a LispEnded handler that removes itself
 * reads it later to open the file.
 */
using System.Windows.Controls;

using RalvoNor.VMs;

using Cpl_Net;
using NetBase.VMs;

using PRIBEREN.GeometryModel.Reader.Impl;
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.Views.CommandViews;

using CPL = BRAVATEC;
using CAD = Autodesk.AutoCAD.ApplicationServices;

namespace RalvoNor.Commands
{
	/// <summary>
	/// Implements the IFC import command
	/// </summary>
	internal class IfcImportCmd : CPL.ICommand
	{
		public bool Active()
		{
			return _Active;
		}

		private bool _Active = false;

		private static IfcImportAcadVM _VM;

		private WindowProperties _Window = null;

		private string _ExportFullFileName = string.Empty;

		public int Run(string helpTopic = null)
		{
			_Active = true;

			var countryCode = "";
			Main.cfgGet("_COUNTRY", ref countryCode);

			// The window is rebuilt on first run, or when the _COUNTRY setting differs from the
			// one the cached window was built with.
			if (_Window == null || _Window.CountryCode != countryCode)
			{
				var styles = new QuavaNorSharp.Resources.Styles.AthenaStyles();

				var footer = new NetBase.Views.SubmitView();
				var page = new IfcImportView();
				page.Resources.MergedDictionaries.Add(styles);
				var dialog = new CommandDialogView(page, footer);
				dialog.Resources.MergedDictionaries.Add(styles);

				_Window = new WindowProperties(dialog,
					() => { footer.FocusOkButton(); },
					countryCode);
			}

			// Create the VM on first use
			var reader = new IfcReader();
			var generator = new RalvoNor.Helpers.EntityGenerator();
			// On later runs the reader and generator just created are not used; the earlier view
			// model keeps its own.
			_VM = _VM ?? new IfcImportAcadVM(reader, generator);

			var result = _VM.ShowModalWindow(_Window);
			// Get export result
			if (result == (int)CommandResult.Ok)
			{
				_ExportFullFileName = _VM.ExportFullFileName;
				// The file is opened from LispEnded rather than here, and the handler reads
				// _ExportFullFileName only at that point.
				CAD.Core.Application.DocumentManager.MdiActiveDocument.LispEnded += LispEnded;
			}

			_Active = false;
			return result;
		}

		private void LispEnded(object sender, System.EventArgs e)
		{
			// The subscription added in Run is removed before opening; the false argument opens
			// the file not read-only.
			CAD.Core.Application.DocumentManager.MdiActiveDocument.LispEnded -= LispEnded;
			CAD.DocumentCollectionExtension.Open(CAD.Core.Application.DocumentManager, _ExportFullFileName, false);
		}

	}
}
