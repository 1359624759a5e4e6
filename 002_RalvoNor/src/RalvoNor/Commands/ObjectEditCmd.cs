/*
 * Shares the edit-dialog flow among object editors whose parameter views are given as generic type
 * arguments. Run reads the stored definition for the object type, lets the subclass build the view
 * model via CreateVM, initializes an AttributeMgr for the type, and shows the dialog. It writes
 * the definition back only on OK, then saves window position and size and, for EditObjectView
 * pages, the two column widths. Page, toolbar and views are built once per country code and cached
 * in _WinProps, so later runs reuse the same controls with a new view model.
 */
using QuavaNorSharp.Resources.Styles;
using QuavaNorSharp.VMs.Membranes;
using QuavaNorSharp.VMs.Seals;
using QuavaNorSharp.VMs.Insulation;
using QuavaNorSharp.CPL.Views;
using NetBase.Model.Libs;

using Cpl_Net;
using NetBase.VMs;

using PRIBEREN.Model;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Application;
using NetBase.GdxFolder;
using PRIBEREN.ViewModels.CommandVMs;
using NetBase.Views;
using PRIBEREN.Views.CommandViews;
using PRIBEREN.Views.ObjectParamsViews;

using QuavaNorSharp.Controls;

using System.Windows.Controls;
using QuavaNorSharp.Data;
using RalvoNor.VMs;

using CPL = BRAVATEC;

namespace RalvoNor.Commands
{
	/// <summary>
	/// Both view types need parameterless constructors because Run creates them when it builds the
	/// page.
	/// </summary>
	abstract class ObjectEditCmd<ParamView, PlatformParamView> : CPL.ICommand
		where ParamView : UserControl, new()
		where PlatformParamView : UserControl, new()
	{
		private readonly string _ObjType;
		private readonly ApplicationSettings _AppSettings;

		protected ObjectEditCmd(IApplication app, string objType)
        {
			_ObjType = objType;
			if (app != null) _AppSettings = app.Settings;
		}

		public bool Active()
		{
			return _Active;
		}

		private bool _Active = false;		
		private WindowProperties _WinProps = null;

		protected abstract PRIBEREN.ViewModels.CommandVMs.EditObjectVM CreateVM(DefinitionObject definitionObject);

		internal bool AllowInteraction { get; set; }
		internal bool EditMode { get; set; }

		public int Run(string helpTopic = null)
		{
			_Active = true;

			var countryCode = "";
			Main.cfgGet("_COUNTRY", ref countryCode);

			// This is set before the page is built and shown, so CommandView sees this editor's
			// object type.
			CommandView._ObjType = _ObjType;

			if (_WinProps == null || _WinProps.CountryCode != countryCode)
			{
				var styles = new AthenaStyles();
				var toolBar = new EditObjectToolBar();
				var paramView = new ParamView();
				paramView.Resources.MergedDictionaries.Add(styles);
				var platformParamView = new PlatformParamView();
				var footer = new SubmitView();
				var page = new EditObjectView(toolBar, paramView, platformParamView, footer);
				page.Resources.MergedDictionaries.Add(styles);

				_WinProps = new WindowProperties(page,
					() => { footer.FocusOkButton(); },
					countryCode);						
				// Edit-view settings may carry the two column widths besides the window geometry;
				// a null result keeps every default.
				var winProps = _AppSettings?.ReadEditViewSettings(_ObjType);
				_WinProps.Left = winProps?.Left ?? _WinProps.Left;
				_WinProps.Top = winProps?.Top ?? _WinProps.Top;
				_WinProps.Width = winProps?.Width ?? _WinProps.Width;
				_WinProps.Height = winProps?.Height ?? _WinProps.Height;
				// Stored widths become star sizes, e.g. stored values 1 and 2 are applied as 1*
				// and 2*.
				if(winProps?.GDXColumnWidth !=null) page.GDXColumnWidth = new System.Windows.GridLength(winProps.GDXColumnWidth.Value, System.Windows.GridUnitType.Star);
				if(winProps?.PropsColumnWidth !=null) page.PropsColumnWidth = new System.Windows.GridLength(winProps.PropsColumnWidth.Value, System.Windows.GridUnitType.Star);
			}

			var definitionObject = Factory.ReadDefinition(_ObjType);
			var vm = CreateVM(definitionObject);

			// The flags are copied from the command's properties, so callers must set them before
			// Run.
			vm.AllowInteraction = AllowInteraction;
			vm.EditMode = EditMode;

			// The AttributeMgr is initialized for the object type and disposed before the dialog
			// opens.
			using (AttributeMgr m = new AttributeMgr(_ObjType))
			{
				m.init();
			}
			var result = vm.ShowModalWindow(_WinProps);
			_Active = false;

			// On cancel the stored definition is left unchanged.
			if (result == (int)CommandResult.Ok) Factory.WriteDefinition(vm.DataObject);

			if (_AppSettings != null)
			{
				// Settings are saved after OK and cancel alike.
				ApplicationSettings.WindowSettings winSets = new ApplicationSettings.WindowSettings((int)_WinProps.Left, (int)_WinProps.Top, (int)_WinProps.Width, (int)_WinProps.Height);
				// For an EditObjectView page the column widths are saved too, truncated to int, so
				// a width of 1.5* is stored as 1.
				if (_WinProps.View is EditObjectView view) winSets = new ApplicationSettings.EditViewSettings((int)_WinProps.Left, (int)_WinProps.Top, (int)_WinProps.Width, (int)_WinProps.Height, (int)view.GDXColumnWidth.Value, (int)view.PropsColumnWidth.Value);
				_AppSettings.WriteWindowSettings(_ObjType, winSets);
			}
			return result;
		}
	}
}
