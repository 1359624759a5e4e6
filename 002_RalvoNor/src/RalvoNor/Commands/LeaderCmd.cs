/*
 * Runs the leader dialog for object type "LDR". It reads the stored leader definition, shows it in
 * a modal window, writes the edited definition back only on OK, and then saves the window position
 * and size in the application settings. The window properties are cached and rebuilt when the
 * country code changes, and saved position and size are reapplied at that point.
 */
using QuavaNorSharp.VMs;
using Cpl_Net;
using PRIBEREN.Model;
using PRIBEREN.Model.Application;
using PRIBEREN.ViewModels.CommandVMs;
using PRIBEREN.Views.CommandViews;
using NetBase.Views;

using CPL = BRAVATEC;

namespace RalvoNor.Commands
{
	/// <summary>
	/// Implements the leader command
	/// </summary>
	internal class LeaderCmd : CPL.ICommand
	{
		public bool Active()
		{
			return _Active;
		}

		private bool _Active = false;
		private WindowProperties _WinProps = null;
		private readonly string _ObjType = "LDR";
		private readonly ApplicationSettings _AppSettings;

		internal LeaderCmd(IApplication app)
		{
			// With a null app there are no settings, so window settings are neither read nor
			// written.
			if (app != null) _AppSettings = app.Settings;
		}

		public int Run(string helpTopic = null)
		{
			_Active = true;

			var countryCode = "";
			Main.cfgGet("_COUNTRY", ref countryCode);
			
			CommandView._ObjType = _ObjType;

			if (_WinProps == null || _WinProps.CountryCode != countryCode)
			{				
				_WinProps = new WindowProperties(new QuavaNorSharp.Views.LeaderView2(), null, countryCode);				
				var winProps = _AppSettings?.ReadWindowSettings(_ObjType);
				// Each stored value replaces the default only where present; if no settings exist
				// at all, all four defaults are kept.
				_WinProps.Left = winProps?.Left ?? _WinProps.Left;
				_WinProps.Top = winProps?.Top ?? _WinProps.Top;
				_WinProps.Width = winProps?.Width ?? _WinProps.Width;
				_WinProps.Height = winProps?.Height ?? _WinProps.Height;
			}
			var definitionObject = QuavaNorSharp.Data.Factory.ReadDefinition(_ObjType) as QuavaNorSharp.Data.AthLeaderDefinition;
			var trVm = new QuavaNorSharp.VMs.Leader2VM(definitionObject);
			var result = trVm.ShowModalWindow(_WinProps);
			_Active = false;

			// The definition is written only on OK, as the object editors' (ObjectEditCmd).
			if (result == (int)CommandResult.Ok) QuavaNorSharp.Data.Factory.WriteDefinition(trVm.ObjectVM.DataObject);

			if (_AppSettings != null)
			{
				// Saved after OK and cancel alike; the double geometry values are truncated to
				// int.
				ApplicationSettings.WindowSettings winSets = new ApplicationSettings.WindowSettings((int)_WinProps.Left, (int)_WinProps.Top, (int)_WinProps.Width, (int)_WinProps.Height);
				_AppSettings.WriteWindowSettings(_ObjType, winSets);
			}

			return result;
		}
	}
}
