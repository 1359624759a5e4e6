using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using NetBase.VMs;
using NetBase.VMs.General;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using QuavaNorSharp.VMs.BarBgr;
using RalvoNor.VMs;
using QuavaNorSharp.Models.BarBgr;
using QuavaNorSharp;
using QuavaNorSharp.Views.BarBgr;
using NetCommands;

namespace RalvoNor.Commands
{
	/// <summary>
	/// The Command class that has to be registered.
	/// </summary>
	class BarBgrCmd : BRAVATEC.ICommand
	{
		#region Class Member Variables
		/// <summary>
		/// Name of this command used to create a menu item and other things
		/// </summary>
		internal const string Name = "ATH_BAR_BGR_STD";

		/// <summary>
		/// ViewModel of the <c>BarBgrView</c> dialog used in editor mode.
		/// </summary>
		private BarBgrACADVM _EditorVM = null;
		
		/// <summary>
		/// View of the command.
		/// </summary>
		private BarBgrView _MainView = null;

		/// <summary>
		/// Library loading command necessary for <see cref="NetCommander"/> to work correctly.
		/// </summary>
		private readonly LibLoadCmd _LibLoadCmd;

		/// <summary>
		/// Flag whether the command is currently active
		/// </summary>
		private bool _Active = false;

		/// <summary>
		/// Help topic passed from L1
		/// </summary>
		private string _HelpTopic = string.Empty;

		/// <summary>
		/// Enumerable to control the state machine.
		/// </summary>
		private readonly IEnumerable<bool> EditStateMachine;

		/// <summary>
		/// Enumerator to control the state machine.
		/// </summary>
		private readonly IEnumerator<bool> EditStateMachineEnumerator;

		/// <summary>
		/// Name of the cad sub command of the UCS used to check if it gets cancelled due to user interactions
		/// </summary>
		private const string _CmdUcs = "UCS";

		/// <summary>
		/// Name of the cad comman AutoSave used to check if autoSave gets triggered since it could mess up the data of this command
		/// </summary>
		private const string _CmdAutoSave = "AUTO_SAVE";

		/// <summary>
		/// Selection made by the user in <see cref="SelectBar"/>.
		/// </summary>
		private BarSelection _SelectedBar;
		#endregion Class Member Variables

		#region Static Fields
		/// <summary>
		/// Message instance stating the title of the command
		/// </summary>
		private readonly static Cpl_Net.Message _Title = new Cpl_Net.Message(
			"ATH_BAR_BGR_001",
			"Anordnungseditor");

		/// <summary>
		/// Message instance stating the message shown if no reference is selected.
		/// </summary>
		private readonly static Cpl_Net.Message _MessageSelectBar = new Cpl_Net.Message(
			"ATH_BAR_BGR_002",
			$"bitte {Literal.ArrangementN3} ausw{Literal.AslShN3}hlen, falls nicht bereits ausgew{Literal.AslShN3}hlt.");

		/// <summary>
		/// Message shown when an object is selected that is not a valid bar.
		/// </summary>
		private readonly static Cpl_Net.Message _MessageInvalidBar = new Cpl_Net.Message(
			"ATH_BAR_BGR_003",
			$"Der Anordnungseditor kann nur die einzige Referenz (Mittelpunktsanzeige) im aktuellen Modell bearbeiten. " +
			$"Dieses Objekt ist entweder selbst eine {Literal.Arrangement} oder befindet sich eingebettet in einer {Literal.Arrangement}. " +
			$"W{Literal.AumlLow}hlen Sie bitte eine Referenz innerhalb dieses Material-Modells zum Editieren.");

		/// <summary>
		/// Message shown when a selected object is not a valid bar reference or object.
		/// </summary>
		private readonly static Cpl_Net.Message _MessageInvalidObject = new Cpl_Net.Message(
			"ATH_BAR_BGR_004",
			$"Das ausgew{Literal.AslShN3}hlte Objekt ist keine Referenz (Mittelpunktsanzeige).");

		/// <summary>
		/// Order of the transformation steps when translating first.
		/// </summary>
		private readonly static Cpl_Net.TransformationType[] _TranslateFirstDescriptions;

		/// <summary>
		/// Order of the transformation steps when rotating first.
		/// </summary>
		private readonly static Cpl_Net.TransformationType[] _RotateFirstDescriptions;

		/// <summary>
		/// Order of the transformation steps when reflecting first.
		/// </summary>
		private readonly static Cpl_Net.TransformationType[] _ReflectionFirstDescriptions;
		#endregion Static Fields

		/// <summary>
		/// List of commands in CAD that represent an editable object.
		/// </summary>
		private readonly static List<string> _InsertCommands = new List<string>()
		{
			"THAINS",
			"THAINS_EX",
			"THAINS_FM",
			"THAINS_MB",
			"THAINS_MJWW",
			"THAINS_MRHS",
			"THAINS_MSHS",
			"THAINS_PA",
			"THAINS_PRP",
			"THAINS_UM",
			"THAINS_XLIB"
		};

		/// <summary>
		/// The possible state of edit mode.
		/// </summary>
		private enum EditState
		{ enter, dialog, interactive, leave }

		/// <summary>
		/// Initializes a new instance of the <c>BarBgrCmd</c> class.
		/// </summary>
		public BarBgrCmd(LibLoadCmd libLoadCmd)
		{
			_LibLoadCmd = libLoadCmd;
			// The iterator is created once and kept, so each Run resumes the state machine where
			// the previous Run paused instead of starting a new selection.
			EditStateMachine = ProcessCommand();
			EditStateMachineEnumerator = EditStateMachine.GetEnumerator();
			CreateViews();

			// Weak event registration keeps the settings singleton from holding this command
			// alive; the finalizer can then run and remove the handler.
			System.ComponentModel.PropertyChangedEventManager.AddHandler(NetBase.VMs.ApplicationSettingsVM.Instance, OnLanguageChanged, "CountryCode");
		}

		~BarBgrCmd() 
		{
			System.ComponentModel.PropertyChangedEventManager.RemoveHandler(NetBase.VMs.ApplicationSettingsVM.Instance, OnLanguageChanged, "CountryCode");
		}

		private void OnLanguageChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The view is only rebuilt once it exists, so the dialog picks up the new language on
			// its next display.
			if (_MainView is not null) CreateViews();
		}

		/// <summary>
		/// Returns true if the command is currently active
		/// </summary>
		public bool Active()
		{
			return _Active;
		}

		/// <summary>
		/// Runs the command until edit mode is left or the state machine pauses.
		/// </summary>
		public int Run(string helpTopic)
		{
			_Active = true;
			_HelpTopic = helpTopic;
			// Run returns after the state machine yields false or finishes. A yield of true
			// continues the loop immediately, so each state runs in turn until leave or an exit.
			while (EditStateMachineEnumerator.MoveNext())
			{
				if (EditStateMachineEnumerator.Current == false)
				{
					break; //if Edit Mode was exited
				}
			}
			_Active = false;
			return 1;
		}

		/// <summary>
		/// Initializes <code>MainView</code>.
		/// </summary>
		private void CreateViews()
		{
			_MainView = new BarBgrView() { };
			if (_EditorVM is not null)
			{
				_MainView.DataContext = _EditorVM;
			}
		}

		/// <summary>
		/// Create the ViewModel of the editor.
		/// </summary>
		private BarBgrVM.ReturnCode CreateViewModel()
		{
			// Rasters are collected from the three sections in the order BGRS, BGRE, RASTER, and
			// keys within a section are read in the order dir returns them.
			List<RasterDefinition> rasters = new();
			object[] names = { "BGRS", "BGRE", "RASTER" };
			using (Cpl_Net.DtaFilePointer libPtr = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DtaDBObj, Cpl_Net.DtaFilePointer.kRead, _SelectedBar.BarId))
			{
				foreach (var name in names)
				{
					object[] keys = new object[0];
					// An empty section leaves keys as an empty array, so that section adds no
					// rasters.
					libPtr.dir(name, ref keys);
					foreach (var key in keys)
					{
						Cpl_Net.DataItem data = libPtr.get(new object[2] { name, key });
						RasterDefinition currentRaster = RasterDefinition.Read(data);
						rasters.Add(currentRaster);
					}
				}
			}

			_EditorVM = new BarBgrACADVM(rasters, _SelectedBar, _LibLoadCmd)
			{
				HelpTopic = _HelpTopic,
				WindowTitle = new Cpl_Net.Message("ATH_BAR_BGR_001", "Anordnungseditor")
			};

			// The new view model must be attached before the dialog is shown, or the view would
			// display the previous or no data context.
			_MainView.DataContext = _EditorVM;

			return BarBgrVM.ReturnCode.step;
		}

		/// <summary>
		/// Opens a dialog of <code>MainView</code>.
		/// </summary>
		/// <returns>The return code of the user dialog.</returns>
		private BarBgrVM.ReturnCode OpenDialog()
		{
			if (_EditorVM is null)
			{
				var returnCode = CreateViewModel();
				if (!returnCode.Equals(BarBgrVM.ReturnCode.step)) return returnCode;
			}

			// The dialog result is cast straight to ReturnCode, so the values the view returns
			// must match that enum.
			return (BarBgrVM.ReturnCode)_MainView.ShowModalWindow(null, true, true);
		}

		/// <summary>
		/// Returns the order of the transformation steps for the given return code of the dialog.
		/// </summary>
		/// <param name="code">The return code of the dialog.</param>
		/// <returns>The transformation types in the order they are processed.</returns>
		private static Cpl_Net.TransformationType[] GetEditModeOrder(BarBgrVM.ReturnCode code)
		{
			switch (code)
			{
				case BarBgrVM.ReturnCode.translateFirst:
					return _TranslateFirstDescriptions;
				case BarBgrVM.ReturnCode.rotateFirst:
					return _RotateFirstDescriptions;
				default:
					// Only the translate-first and rotate-first orders are mapped; any other code
					// throws here.
					throw new NotImplementedException($"{nameof(GetEditModeOrder)} with parameter {nameof(code)}, value {code}");
			}
		}

		/// <summary>
		/// Places the bar block created by the editor into the given input context.
		/// </summary>
		/// <param name="context">The isolated input context of the document.</param>
		private void PrepareContext(Cpl_Net.IsolatedInputContext context)
		{
			string barBlock = _EditorVM.CreateBarBlock();
			// A null block means there is nothing to place, and the context is left unchanged.
			if (barBlock is null) return;
			context.Emplace(barBlock);
		}

		/// <summary>
		/// Generates a <c>bool</c> sequence that checks the state of the Editor.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the command is still active. <c>false</c> indicates that the user
		/// Exited edit mode or encountered and unexpected error. The Current property
		/// indicates whether an object has been selected.
		/// </returns>
		private IEnumerable<bool> ProcessCommand()
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;

			EditState _editState = EditState.enter;

			void OnCommandWillStart(object sender, CommandEventArgs evt)
			{
				// The handler unsubscribes on its first call, so only the first command started in
				// interactive mode is checked for UCS.
				doc.CommandWillStart -= OnCommandWillStart;
				if (evt.GlobalCommandName == _CmdUcs)
				{
					doc.CommandCancelled += OnUcsFinished;
					doc.CommandEnded += OnUcsFinished;
				}
			}

			void OnUcsFinished(object sender, CommandEventArgs evt)
			{
				if (evt.GlobalCommandName == _CmdUcs)
				{
					// After UCS ends or is cancelled, the command is restarted so the state
					// machine resumes from the interactive state.
					RestartCommand(Name);
					doc.CommandCancelled -= OnUcsFinished;
					doc.CommandEnded -= OnUcsFinished;
				}
			}

			void OnLispWillStart(object sender, LispWillStartEventArgs evt)
			{
				// Only the first LISP start is checked. An insert command from the list restarts
				// this command once that LISP ends or is cancelled.
				doc.LispWillStart -= OnLispWillStart;
				if (_InsertCommands.Contains(evt.FirstLine))
				{
					doc.LispCancelled += OnInsertFinished;
					doc.LispEnded += OnInsertFinished;
				}
			}

			void OnInsertFinished(object sender, System.EventArgs evt)
			{
				RestartCommand(Name);
				doc.LispCancelled -= OnInsertFinished;
				doc.LispEnded -= OnInsertFinished;
			}

			// Maintaining the method after locking/unlocking of execution commands in CAD.
			void BlockSpecificCommands(object sender, DocumentLockModeChangedEventArgs e)
			{
				// The autosave lock is not vetoed here; VetoAutoSave handles that case.
				if (e.GlobalCommandName == _CmdAutoSave) return;//to not veto ghost-calls

				// Names starting with '#' are kept out of the unsubscribe and veto checks below.
				// Any other command detaches this handler on its first lock.
				if (!e.GlobalCommandName.StartsWith("#"))
				{
					//AutoCAD-Command aquired Document-Lock
					Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentLockModeChanged -= BlockSpecificCommands;
				}

				// Any other command except UCS is vetoed and this command is restarted, so foreign
				// commands cannot run during interactive editing.
				if ((e.GlobalCommandName != _CmdUcs) && (!e.GlobalCommandName.StartsWith("#")))
				{
					e.Veto();
					RestartCommand(Name);
				}
			}

			// Cancels the running command and starts the given command again.
			void RestartCommand(string globalCommandName)
			{
				// The leading Ctrl+C character cancels the active command before the command name
				// and a trailing space submit the restart.
				doc.SendStringToExecute("\u0003" + globalCommandName + " ", false, false, false);
			}

			while (true)
			{
				switch (_editState)
				{
					case EditState.enter:
						{
							BarSelection selection = SelectBar(doc);
							// A cancelled or failed prompt pauses the iterator in the enter state,
							// so Run returns with no selection stored.
							if (selection is null)
							{
								yield return false; // exit the command
								continue;
							}
							else
							{
								_SelectedBar = selection;
								_editState = EditState.dialog;
								yield return true;
								continue;
							}
						}
					case EditState.dialog:
						{
							var code = OpenDialog();
							switch (code)
							{
								case BarBgrVM.ReturnCode.save:
									// Ctrl+C is sent ten times, each followed by an empty string,
									// to cancel commands that may still be running before the save
									// command is queued.
									for (int i = 0; i < 10; i++)//Ctrl+c must be multiple times send, to cancel potentially running command
									{
										doc.SendStringToExecute("\x03", false, false, false);
										doc.SendStringToExecute("", false, false, false); 
									}

									doc.SendStringToExecute("BAR_BGR_SAVE ", false, false, false);

									// Save ends editing. BAR_BGR_SAVE is only queued here and runs
									// after this command returns.
									_editState = EditState.leave;
									yield return true;
									break;
								case BarBgrVM.ReturnCode.step:
									try
									{
										_editState = EditState.interactive;
										doc.CommandWillStart += OnCommandWillStart;
										doc.LispWillStart += OnLispWillStart;

										Application.DocumentManager.DocumentLockModeChanged += BlockSpecificCommands;
										// The event handlers are attached before the context is
										// prepared, so a failure here leaves them subscribed while
										// the state falls back to dialog.
										PrepareContext(doc.IsolatedInputContext());
									}
									catch (System.Exception ex)
									{
										Cpl_Net.ExceptionLogger.logException(ex);
										// On failure the dialog is reopened with the existing view
										// model, so the user's edits are kept.
										_editState = EditState.dialog;
									}
									yield return true;
									break;
								default:
									// Any other dialog result, such as a cancel, leaves without
									// yielding and clears the view model in the leave state.
									_editState = EditState.leave;
									break;
							}
							continue;
						}
					case EditState.interactive:
						{
							var request = _EditorVM.Request;

							// A failing request step is logged and reported as next, with the
							// state switched back to dialog, so the loop reopens the dialog
							// instead of throwing.
							Cpl_Net.TransformationStepResult NextStep()
							{
								try
								{
									return request.Next();
								}
								catch (System.Exception ex)
								{
									Cpl_Net.ExceptionLogger.logException(ex);
									_editState = EditState.dialog;
									return Cpl_Net.TransformationStepResult.next;
								}
							}

							Cpl_Net.TransformationStepResult result = NextStep();

							switch (result)
							{
								// Only next yields. Any other result re-enters the interactive
								// state without yielding and calls Next again on the same request.
								case Cpl_Net.TransformationStepResult.next:
									{
										yield return true;
									}
									continue;
								default:
									break;
							}
						}
						continue;
					case EditState.leave:
						{
							// Clearing the view model makes the next edit build a new one from the
							// newly selected bar.
							_EditorVM = null;
							_editState = EditState.enter;
							yield return false; // exit the command
							continue;
						}
				}
			}
		}

		/// <summary>
		/// Selects a bar type [BAR] object.
		/// </summary>
		/// <param name="doc"> Current AutoCAD document.</param>
		/// <returns><see cref="BarSelection"/> A valid <see cref="BarSelection"/> that represents a bar block reference to edit.</returns>
		private static BarSelection SelectBar(Document doc)
		{
			// Clearing the implied selection stops a preselected object from being taken as the
			// pick.
			doc.Editor.SetImpliedSelection(new ObjectId[0]);
			var opt = new PromptSelectionOptions
			{
				SinglePickInSpace = true,
				SingleOnly = true,
				MessageForAdding = $"\n{_MessageSelectBar}"
			};
			while (true)
			{
				var res = doc.Editor.GetSelection(opt);
				if (res.Status != PromptStatus.OK)
				{
					return null;
				}
				// SingleOnly limits the pick to one object. FirstOrDefault gives a null id for an
				// empty set, and that case re-prompts without a message.
				var id = res.Value.GetObjectIds().FirstOrDefault();
				if (!id.IsNull && !id.IsErased)
				{
					var ename = id.ToEname();
					if (Cpl_Net.Main.barType(ename) || Cpl_Net.Main.normBarType(ename))
					{
						// Create returning null means the object passed the type check but is not
						// an editable reference, so a different message is shown.
						var selection = BarSelection.Create(ename);
						if (selection is not null)
						{
							return selection;
						}
						else
							doc.Editor.WriteMessage($"\n{_MessageInvalidBar}");
					}
					else
						doc.Editor.WriteMessage($"\n{_MessageInvalidObject}");
				}
			}
		}

		/// <summary>
		/// Vetoes the document lock requested by the automatic save.
		/// </summary>
		/// <param name="sender"> The sender.</param>
		/// <param name="e"> The event arguments.</param>
		internal static void VetoAutoSave(object sender, DocumentLockModeChangedEventArgs e)
		{
			// Only the autosave lock is vetoed; this handler lets every other lock pass.
			if (e.GlobalCommandName == _CmdAutoSave) e.Veto();
		}
	}
}
