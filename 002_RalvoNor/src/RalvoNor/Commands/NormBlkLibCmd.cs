/*
 * Shows the block library dialog. Each run builds a new BlockLibrary, fills it via ReadBlocksCfg
 * and wraps it in a view model, which is then shown modally in a cached window that is rebuilt
 * only when the country code changes. The dialog's result code is returned.
 */
using System.Windows.Controls;

using QuavaNorSharp.Resources.Styles;
using QuavaNorSharp.CPL.Views;
using RalvoNor.VMs;
using NetBase.Model.Libs;

using Cpl_Net;
using NetBase.VMs;
using NetBase.Views;

using PRIBEREN.Model.Libraries.BlockLibrary;
using PRIBEREN.Views.CommandViews;

using CPL = BRAVATEC;
using CAD = Autodesk.AutoCAD.ApplicationServices;

namespace RalvoNor.Commands
{
	internal class NormBlkLibCmd : CPL.ICommand
	{
		internal const string Name = "ATH_NORM_BLK_LIB2";

		public bool Active()
		{
			return _Active;
		}

		private bool _Active = false;
		
		private WindowProperties _WindowProps = null;
		
		public void InitializeLayers()
		{
		}

		public int Run(string helpTopic = null)
		{
			_Active = true;

			InitializeLayers();

			var countryCode = "";
			Main.cfgGet("_COUNTRY", ref countryCode);

			if (_WindowProps == null || _WindowProps.CountryCode != countryCode)
			{
				var footer = new SubmitView();
				var page = new NormBlkLibView();
				var dialog = new CommandDialogView(page, footer);

				_WindowProps = new WindowProperties(dialog,
					() => { footer.FocusOkButton(); },
					countryCode);
			}
			
			var library = new BlockLibrary();
			// Only the window is cached; the library and its block configuration are read again on
			// every run.
			library.ReadBlocksCfg();

			var vm = new NormBlkLibAcadVM(library);

			int retVal = vm.ShowModalWindow(_WindowProps);
			_Active = false;
			return retVal;
		}
	}	
}
