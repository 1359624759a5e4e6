/*
 * Shows the parametric profile dialog as a modal window, using its own application object. MyApp
 * wraps an application description whose registry key and folders come from the assembly version.
 * MyApp's constructor also points the persistent property manager at the settings folder. As in
 * the other dialog command, the window properties are cached and rebuilt only when the configured
 * country code changes.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Cpl_Net;
using Microsoft.Win32;
using PRIBEREN.Model;
using PRIBEREN.Model.Application;
using PRIBEREN.Model.Definitions;
using PRIBEREN.Model.Enums;
using NetBase.Views;
using PRIBEREN.Views.CommandViews.ParametricProfiles;
using PRIBEREN.ViewModels.CommandVMs.ParametricProfiles;
using System;
using NetBase.GdxFolder;

namespace RalvoNor.Commands
{
	internal class ParametricProfileCmd : BRAVATEC.ICommand
	{
		private bool _Active = false;
		private WindowProperties _Window = null;
		public bool Active() => _Active;
		public int Run(string helpTopic = null)
		{
			_Active = true;
			// get current country
			string countryCode = "";
			Main.cfgGet("_COUNTRY", ref countryCode);

			// A new application object is created on every run. Its constructor therefore resets
			// the static persistent-property directory each time.
			MyApp cpl = new MyApp();
			if (_Window == null || _Window.CountryCode != countryCode)
			{
				_Window = new WindowProperties(new ParametricProfileView(), null, countryCode);
			}
			// The view model receives the application's current object and its current parametric
			// profile library.
			var vm = new CreateParametricProfileVM(cpl, cpl.CurrentObject, null, cpl.CurrentParametricProfileLib);
			vm.WindowTitle = PRIBEREN.ViewModels.Core.Text.DB["TODO_TRANSLATE", "Halbzeug"];
			var exitCode = vm.ShowModalWindow(_Window);

			_Active = false;
			return exitCode;
		}

		/// <summary>
		/// Describes the host application to the base framework. The registry key, application
		/// folder and data folder are all derived from the major version of this assembly.
		/// </summary>
		private class ATHDescription : ApplicationDescription
		{
			private readonly ApplicationRegistry _Registry = null;

			/// <summary>
			/// _Registry is built once from RegKey. RegKey already depends on Version, so it must
			/// be readable at construction time.
			/// </summary>
			public ATHDescription() : base() { _Registry = new ApplicationRegistry(RegKey); }

			public override string CompanyName => "NORSADEX";
			public override string AppShortname => "ATHENA";
			public override string AppFullname => AppShortname;
			public override string AppAlias => "ATH";
			public override Version Version => typeof(ATHDescription).Assembly.GetName().Version;
			public override Language InitialLanguage => Language.German;
			/// <summary>
			/// Only the major version is used. An assembly version of 5.2 gives a key ending in
			/// \ATH\5, so minor updates share one key.
			/// </summary>
			public override string RegKey => $"SOFTWARE\\{CompanyName}\\{AppAlias}\\{Version.Major}";
			public override RegistryKey UninstallRegkey => throw new NotImplementedException();
			/// <summary>
			/// This reads the "Applic" value from the registry and falls back to a Program Files
			/// path built from the major version and the full name. The result then passes through
			/// PathUtils.AddBackslash.
			/// </summary>
			public override string AppFolder =>
				PathUtils.AddBackslash(_Registry.ReadString("Applic", ProgramFiles($@"{Version.Major}\{AppFullname}")));
			/// <summary>
			/// This reads the "DataGroup" value from the registry and falls back to a
			/// common-documents path built from the major version and the full name.
			/// </summary>
			public override string DataFolder =>
				PathUtils.AddBackslash(_Registry.ReadString("DataGroup", CommonDocuments($@"{Version.Major}\{AppFullname}")));
			public override string UpdateVersionAddress => throw new NotImplementedException();
			public override string UpdateVersionUser => throw new NotImplementedException();
			public override string UpdateVersionPasswd => throw new NotImplementedException();
		}

		/// <summary>
		/// Its constructor sets the static PersistentPropertyManager.DirectoryPath, so the latest
		/// instance created determines that shared path.
		/// </summary>
		internal class MyApp : PriberenApplication
		{
			internal MyApp() : base(new ATHDescription())
			{
				PRIBEREN.ViewModels.Persistence.PersistentPropertyManager.DirectoryPath = Settings.PersistentPropertiesFolder;
			}

			private IElementRef _IElement = null;
			public override IElementRef CurrentObject => _IElement;
			public override IBarPartDefinition CurrentBarPartDefinition { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
			public override BlockEditMode ActiveBlockEditMode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
			public override object PlatformApplication => Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
			public override int MainWindowHandle => (int)Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;

			/// <summary>
			/// This only clears the private element reference, so CurrentObject returns null
			/// afterwards.
			/// </summary>
			public override void ResetCurrentElement()
			{
				_IElement = null;
			}
		}
	}
}
