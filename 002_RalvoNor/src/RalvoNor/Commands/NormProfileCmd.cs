/*
 * Shows the standard-profile creation dialog as a modal window and returns its exit code. Window
 * properties are cached in _Window across runs, and _Active is true while Run is executing.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using PRIBEREN.ViewModels;
using PRIBEREN.ViewModels.CommandVMs.NormProfileVMs;
using NetBase.VMs;
using NetBase.Views;
using PRIBEREN.Views.CommandViews.NormProfileView;

namespace RalvoNor.Commands
{
	internal class NormProfileCmd : BRAVATEC.ICommand
	{
		private WindowProperties _Window = null;
		private bool _Active = false;
		public bool Active() => _Active;
		public int Run(string helpTopic = null)
		{
			_Active = true;
			// get current country
			string countryCode = "";
			Cpl_Net.Main.cfgGet("_COUNTRY", ref countryCode);
			// The window properties are rebuilt only on the first run or when the configured
			// country changes. For example, a switch from one country code to another between runs
			// creates a fresh view.
			if (_Window == null || _Window.CountryCode != countryCode)
			{
				_Window = new WindowProperties(new CreateNormBarView(), null, countryCode);
			}
			// This reuses the application object defined in ParametricProfileCmd, so the same
			// registry-backed settings apply here.
			var vm = new CreateNormBarAcadVM(new ParametricProfileCmd.MyApp());
			vm.WindowTitle = PRIBEREN.ViewModels.Core.Text.DB["TODO_TRANSLATE", "Normprofile"];
			var exitCode = vm.ShowModalWindow(_Window);

			_Active = false;
			return exitCode;
		}

		/// <summary>
		/// This adapts the shared view model by taking its source from the application's current
		/// object and by returning null profile properties for every material.
		/// </summary>
		private class CreateNormBarAcadVM : CreateNormBarVM
		{
			internal CreateNormBarAcadVM(PRIBEREN.Model.IApplication app) : 
				base(app, null, app.CurrentObject.Source) { }

			protected override PRIBEREN.Model.Geometry.ProfileProperties GetProfileProperties(
				PRIBEREN.Model.Geometry.MaterialProfiles profiles, 
				PRIBEREN.Model.Definitions.Properties.Material material) => null;
		}
	}
}
