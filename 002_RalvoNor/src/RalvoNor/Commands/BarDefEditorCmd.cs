using System.ComponentModel;

namespace RalvoNor.Commands
{
	using QuavaNorSharp.Interfaces;
	using QuavaNorSharp.Models.BarDefEditor;
	using QuavaNorSharp.Views.Interfaces;
	using Autodesk.AutoCAD.ApplicationServices;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.EditorInput;
	using Autodesk.AutoCAD.Geometry;
	using BRAVATEC;
	using NetBase.VMs.General;
	using System;
	using System.Collections.Generic;
	using System.Windows.Controls;
	using QuavaNorSharp;

	using QuavaNorSharp.Views.BarDefEditor;
	using QuavaNorSharp.VMs.BarDefEditor;
	using NetBase;
	using NetBase.Model.Libs;
	using NetCommands;
	using NetBase.Views.Controls;

	/// <summary>
	/// The Command class that has to be registered.
	/// </summary>
	class BarDefEditorCmd : BRAVATEC.ICommand, QuavaNorSharp.VMs.Interfaces.IBarEditCmd
	{
		#region Class Member Variables
		#region Static Fields
		/// <summary>
		/// Default surface library key.
		/// </summary>
		private static readonly string _DefaultAteKey;

		/// <summary>
		/// Default surface library object key.
		/// </summary>
		private static readonly string _DefaultLibKey;

		/// <summary>
		/// The default surface library that bar-geometry is composed from
		/// </summary>
		private static readonly string _DefaultSurfaceName;
		#endregion Static Fields
		/// <summary>
		/// The main view of the command
		/// </summary>
		private BarDefEditorView _MainView = null;

		/// <summary>
		/// Library loading command necessary for <see cref="NetCommander"/> to work correctly.
		/// </summary>
		private readonly LibLoadCmd _LibLoadCmd;

		/// <summary>
		/// Help topic passed from L1
		/// </summary>
		private string _HelpTopic = "~_BAR_EDIT_STD";

		/// <summary>
		/// Flag whether the command is currently active
		/// </summary>
		private bool _Active = false;
		#endregion

		static BarDefEditorCmd()
		{
			// Both keys are formatted with the surface name below, for example "ATE@SURFACE@"
			// followed by Sample\Surface\RAL9000.
			_DefaultAteKey = "ATE@SURFACE@{0}";
			_DefaultLibKey = "LIB@SURFACE@{0}";
			_DefaultSurfaceName = @"Sample\Surface\RAL9000";

			_DefaultAteKey = string.Format(_DefaultAteKey, _DefaultSurfaceName);
			_DefaultLibKey = string.Format(_DefaultLibKey, _DefaultSurfaceName);
		}

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="libLoadCmd">Library loading command necessary for <see cref="NetCommander"/> to work correctly.</param>
		public BarDefEditorCmd(LibLoadCmd libLoadCmd)
		{
			_LibLoadCmd = libLoadCmd;
			PropertyChangedEventManager.AddHandler(NetBase.VMs.ApplicationSettingsVM.Instance, OnLanguageChanged, "CountryCode");
		}

		~BarDefEditorCmd()
		{
			PropertyChangedEventManager.RemoveHandler(NetBase.VMs.ApplicationSettingsVM.Instance, OnLanguageChanged, "CountryCode");
		}

		private void OnLanguageChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (_MainView is not null)
				_MainView = new BarDefEditorView();
		}

		/// <summary>
		/// Indicates whether this command is active.
		/// Active means that the run function is executed and no user interaction has ended.
		/// </summary>
		/// <returns><c>true</c> if the command is active; otherwise, <c>false</c>.</returns>
		public bool Active()
		{
			return _Active;
		}

		/// <summary>
		/// Runs this command.
		/// </summary>
		/// <param name="helpTopic">The help topic for the help button.</param>
		/// <returns>The return code of the editor as <c>int</c>.</returns>
		public int Run(string helpTopic)
		{
			try
			{
				_Active = true;
				_HelpTopic = helpTopic;
				var retCode = BarDefEditorVM.ReturnCode.saveChanges;
				// An incompatible definition asks the user first. Only newBar goes on to the new
				// editor, and it starts from a reset reader.
				if (!IsCompatible())
				{
					// Show message box
					retCode = ShowMessageBox();
					if (retCode != BarDefEditorVM.ReturnCode.newBar)
					{
						// User closed message box or chose the classic editing.
						if (retCode == BarDefEditorVM.ReturnCode.classicEditor)
							ACADScene.ExecuteCommandStatic("BAR_EDIT", null);
						// The classic editor is queued and cancel is returned, so the caller never
						// gets the classic editor code back from this path.
						return (int)BarDefEditorVM.ReturnCode.cancel;
					}
				}
				var vm = CreateVM(retCode == BarDefEditorVM.ReturnCode.newBar, allowInteraction: true);
				retCode = Run(vm);
				if (retCode == BarDefEditorVM.ReturnCode.classicEditor)
					ACADScene.ExecuteCommandStatic("BAR_EDIT", null);
				return (int)retCode;
			}
			finally
			{
				// The active flag is reset even when the dialog or the reader throws.
				_Active = false;
			}
		}

		/// <summary>
		/// Method that is called when the editor is opened from the CAD bar editor PropertyInspector
		/// </summary>
		/// <param name="parentWindow">The Window that is the parent of a modal dialog (avoid by passing zero)</param>
		/// <returns><c>true</c> if any changes were saved, otherwise <c>false</c>.</returns>
		public bool Edit(IntPtr parentWindow)
		{
			// Interaction is only allowed without a parent window, because a modal dialog owned by
			// another window cannot hand input to the drawing.
			var allowInteraction = parentWindow == IntPtr.Zero;
			if (!IsCompatible())
			{
				// Incompatible definitions always go to the classic editor, and its result is
				// returned.
				return Ath_Net.LspDlg.BarEdit(useStub: true, parentWindow.ToInt64());
			}
			else
			{
				//display new CAD dialog
				var vm = CreateVM(reset: false, allowInteraction);
				var retCode = Run(vm);
				if (retCode == BarDefEditorVM.ReturnCode.saveChanges)
					return true;
				else if (retCode == BarDefEditorVM.ReturnCode.classicEditor)
				{
					return Ath_Net.LspDlg.BarEdit(useStub: true, parentWindow.ToInt64());
				}
				else
					return false;
			}
		}

		/// <summary>
		/// Runs the editor operation.
		/// </summary>
		/// <param name="vm">The viewmodel to be used.</param>
		/// <returns>The return code of the editor operation.</returns>
		private BarDefEditorVM.ReturnCode Run(BarDefEditorVM vm)
		{
			LoadDefaultSurfaceLibrary();
			// The view is created lazily and reused, and the language handler replaces it with a
			// new one.
			_MainView ??= new BarDefEditorView();
			_MainView.DataContext = vm;
			return (BarDefEditorVM.ReturnCode)_MainView.ShowModalWindow(null, true, true);
		}

		private BarDefReader GetReader()
		{
			Cpl_Net.Ename selection_ename = new Cpl_Net.Ename();
			// The first call looks up the existing BAR object; if that fails, the call with true
			// is used to obtain one.
			if (!Cpl_Net.Main.editObj(ref selection_ename, "BAR"))
				Cpl_Net.Main.editObj(ref selection_ename, "BAR", true);

			return new BarDefReader(selection_ename);
		}

		/// <summary>
		/// Creates the view model of the command.
		/// </summary>
		/// <param name="reset">Indicates whether the bardef editor shall be reseted.</param>
		/// <returns>The created view model,</returns>
		private BarDefEditorVM CreateVM(bool reset, bool allowInteraction)
		{
			var reader = GetReader();
			if (reset)
				reader.Reset();
			return new RalvoNor.VMs.BarDefEditorVM(reader, allowInteraction, _LibLoadCmd)
			{
				HelpTopic = _HelpTopic
			};
		}

		/// <summary>
		/// Shows a message box informing user about non-compatibility of the bardef.
		/// </summary>
		/// <returns>The result of the message box.</returns>
		private BarDefEditorVM.ReturnCode ShowMessageBox()
		{
			var result = RalvoNor.VMs.BarDefEditorVM.ExtendedMessageBox();

			switch (result)
			{
				case GeneralMessageBox.MessageBoxResult.Yes:
					// Open classic CAD editing
					// Close the current command and open the BAR_EDIT command
					return BarDefEditorVM.ReturnCode.classicEditor;
				case GeneralMessageBox.MessageBoxResult.No:
					// Delete previous bardefinition
					return BarDefEditorVM.ReturnCode.newBar;
				case GeneralMessageBox.MessageBoxResult.Cancel:
					return BarDefEditorVM.ReturnCode.cancel;
				default:
					return BarDefEditorVM.ReturnCode.cancel;
			}
		}

		/// <summary>
		/// Checks whether the bardefintion is compatible with the ath editor.
		/// </summary>
		/// <returns><c>true</c> when it is compatible, otherwise <c>false</c>.</returns>
		private bool IsCompatible()
		{
			var reader = GetReader();
			try
			{
				reader.ReadFromSource();
				return true;
			}
			catch (BarDefinitionNotSupportedException)
			{
				return false;
			}
			catch (System.Exception ex)
			{
				Cpl_Net.ExceptionLogger.logException(ex);
				return false;
			}

		}

		/// <summary>
		/// Method that is called when the editor is opened from the Athena bar editor command BAR_EDIT
		/// </summary>
		/// <param name="helpTopic">The help topic</param>
		public void BarEditObjects(string helpTopic)
		{
			var activeDoc = Application.DocumentManager.MdiActiveDocument;

			HelpAction helpAction = new HelpAction(helpTopic);
			var scene = new ACADScene(activeDoc);

			HashSet<Cpl_Net.Ename> new_entities = new HashSet<Cpl_Net.Ename>();

			using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				//select entities to move
				Scene3DErrorCode retcode = Scene3DErrorCode.Unknown;
				// Selection repeats only while the result is an input error. Entities found in
				// earlier rounds stay in the set, and the HashSet drops duplicate picks.
				while (retcode == Scene3DErrorCode.Unknown)
				{
					int invalid_count = 0;
					// No filter of the scene takes only what a bar definition can hold: each picked
					// object is checked below (CanAddToBarDefinition).
					var selection = scene.SelectEntities(
						PromptText: null, HelpAction: null,
						out retcode,
						selectionFilterType: SelectionFilterType.None,
						excludedEntities: null);
					// The message reports the running total of accepted objects and the invalid
					// count from this round only.
					if (retcode == Scene3DErrorCode.NoError && selection.Count > 0)
					{
						//selection result valida, add them to the selections list

						foreach (var ename in selection)
						{
							if (BarDefReader.CanAddToBarDefinition(ename))
							{
								Entity ent = trans.GetObject(ename.ToObjectId(), OpenMode.ForRead) as Entity;
								//highlight
								ent?.Highlight();
								new_entities.Add(ename);
							}
							else
							{
								invalid_count++;
							}
						}

						string txt = new_entities.Count + " " + Cpl_Net.Main.msgGet("ATH_BAR_068", "Objekt(e) gefunden") + " "
							+ invalid_count + " " + Cpl_Net.Main.msgGet("ATH_BAR_069", "Objekt(e) nicht geeignet");
						scene.DisplayMessage(txt);
					}
				}

				// Highlighting is removed before commit, so the objects do not stay highlighted
				// during the base point prompt.
				foreach (var ename in new_entities)
				{
					Entity ent = trans.GetObject(ename.ToObjectId(), OpenMode.ForRead) as Entity;
					ent?.Unhighlight();
				}

				trans.Commit();
			}

			// With no accepted objects, no base point is asked for and nothing is added.
			if (new_entities.Count <= 0)
				return; //no elements selected -> exit

			//tell user to select the base point
			Cpl_Net.Point3d base_pt = scene.SelectPoint(
				promptText: new Cpl_Net.Message("ST3D076", "Basispunkt der Baugruppe angeben"),
				helpAction: helpAction.Execute,
				out var retcode_pt);

			if (retcode_pt != Scene3DErrorCode.NoError)
				return; //no base point selected

			Cpl_Net.Ename bef_dev_edit = new Cpl_Net.Ename();
			Cpl_Net.Main.editObj(ref bef_dev_edit, "BAR", false);
			BarDefReader definition = new BarDefReader(bef_dev_edit);

			RalvoNor.VMs.BarDefEditorVM.AddParts(new_entities, base_pt, scene, definition, 
				callback: helpAction.Execute,
				infoMsg: out _);
		}

		/// <summary>
		/// Loads the default surface library of the editor.
		/// </summary>
		private void LoadDefaultSurfaceLibrary()
		{
			//check if the lib is already loaded
			if (IsSurfaceLibraryInitialized())
				return;

			//ATH_MFC_StackAPI and ATH_MFC_DBPDPL uses a second stack, the dialogue stack,
			//for lisp-code dialogues in cad
			//here the dialouge stack is temporarily not used to avoid disturbions with
			//other cad dialogues while loading the default restore library
			var restore_stack = new Stack<IntPtr>();
			// All dialog handles are popped until a zero handle ends the loop, so the library
			// import runs with an empty dialog stack.
			IntPtr hwnd = Cpl_Net.Dlg.stackPop();
			while (hwnd != IntPtr.Zero)
			{
				restore_stack.Push(hwnd);
				hwnd = Cpl_Net.Dlg.stackPop();
			}

			try
			{
				//allow overwriting within the lib of the current bar restore
				LibraryHelper.SetOwrite(OWrite.forceOverwrite);
				Cpl_Net.DataItem data = new Cpl_Net.DataItem();
				Cpl_Net.Main.lib_obj_import(_StringSurface, _DefaultAteKey, data, IntPtr.Zero);

				Cpl_Net.Ename obj = null;
				bool success = data.get(_DefaultLibKey, ref obj);
				// The library object is restored only when the import produced the expected key.
				if (success)
					Ath_Net.LspDlg.ObjRestoreDirect(_StringSurface, obj);
			}
			finally
			{
				//reset overwrite
				LibraryHelper.SetOwrite(OWrite.useExisting);

				//restore dialog stack
				hwnd = restore_stack.Count > 0 ? restore_stack.Pop() : IntPtr.Zero;
				while (hwnd != IntPtr.Zero)
				{
					Cpl_Net.Dlg.stackPush(hwnd);
					hwnd = restore_stack.Count > 0 ? restore_stack.Pop() : IntPtr.Zero;
				}
			}
		}

		/// <summary>
		/// Checks whether the lib SAMPLE.SURFACE.* is loaded.
		/// This makes sure the the default surface data of the Ath Editor is
		/// available and can be used for the bar editing.
		/// </summary>
		/// <returns><c>true</c> if it is loaded, otherwise <c>false</c>.</returns>
		private bool IsSurfaceLibraryInitialized()
		{
			Cpl_Net.Ename surface_entry = null;
			Cpl_Net.Main.editObj(ref surface_entry, _StringSurface);
			if (!Cpl_Net.Ename.isNullOrEmpty(surface_entry))
			{
				Cpl_Net.DtaFilePointer file = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaDBObj, Cpl_Net.DtaFilePointer.kReadWrite, surface_entry);
				using (file)
				{
					object[] splitedObj = new object[] { };
					file.dir(null, ref splitedObj);
					// The library counts as loaded only when it holds more than one entry; an
					// empty or single-entry library triggers a reload.
					return splitedObj.Length > 1;
				}
			}
			else
			{
				// The call with true is used when no existing SURFACE entry is found, and false is
				// still returned so the caller imports the library.
				Cpl_Net.Main.editObj(ref surface_entry, _StringSurface, true);
			}
			return false;
		}
		#region string definitions
		/// <summary>
		/// The library of all bardef surfaces 
		/// </summary>
		private const string _StringSurface = "SURFACE";
		#endregion
	}
}
