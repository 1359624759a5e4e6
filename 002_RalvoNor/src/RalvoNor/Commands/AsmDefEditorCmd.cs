/*
 * Runs an interactive editing command for an assembly definition picked in the drawing, switching
 * between a modal WPF editor dialog and interactive transformation input in the drawing. The
 * constructor builds the views once and turns ProcessCommand into a single long-lived iterator,
 * and each Run call advances that same iterator until it yields false, so the state and the locals
 * carried between the enter, interactive, dialog and leave states persist across runs. The
 * dialog's return code picks an ordered set of transformation types, and PrepareContext builds the
 * input context from the view model. The interactive step then writes the picked value back into
 * the view model before control returns to the dialog. Document and lock-mode event handlers let
 * UCS and certain LISP insert commands run in between and restart this command afterwards by
 * sending its name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Cpl_Net;
using BRAVATEC;
using QuavaNorSharp.Models.AsmDefEditor;
using NetBase.Model.Assembly;
using QuavaNorSharp.VMs.AsmDefEditor;
using System.ComponentModel;
using QuavaNorSharp.CPL.Views;
using QuavaNorSharp.Views.AsmDefEditor;
using QuavaNorSharp.Models;
using NetBase.GdxFolder;
using System.Windows.Controls;
using NetBase.VMs;
using RequestResultStatus = Cpl_Net.TransformationStepResult;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace RalvoNor.Commands
{

    /// <summary>
    /// Command wird nach der Erstellung nicht mehr zerstoert. Grund: Umbau der Navigation, die subsequenten Dialoge sind ab nun Kinder des
    /// User Control
    /// </summary>
    class AsmDefEditorCmd : ICommand
    {
        /// <summary>
        /// Global command name that the event handlers in ProcessCommand send back to the command
        /// line to restart this command after an allowed interruption.
        /// </summary>
        internal const string Name = "ATH_BGR_EDIT_STD";
        /// <summary>
        /// The only command name, besides names starting with '#', that the interactive lock-mode
        /// handler lets through; when it ends or is cancelled, the edit command is sent again.
        /// </summary>
        private const string _CmdUcs = "UCS";
        /// <summary>
        /// Lock-mode requests with this command name are vetoed while interactive input runs and
        /// are otherwise ignored by the load-prevention handler.
        /// </summary>
        private const string _CmdAutoSave = "AUTO_SAVE";
        /// <summary>
        /// Child views of _MainView; CreateViews replaces all three together so they stay bound to
        /// the same view model.
        /// </summary>
        private AsmDefParamsView _ParamsView;
        private AdditionalTaskView _AdditionalTaskView;

        /// <summary>
        /// Prompt and keywords used only by GetInsertCommand, which casts them to string when it
        /// builds the prompt.
        /// </summary>
        private static readonly Message _MessageSelectInsertOption = new Message("ATH_BGR_INS_110", "Zu verwendendes Einfüge-Objekt auswählen");
        private static readonly Message _KeywordProjection = new Message("ATH_BGR_INS_111", "Projektion");
        private static readonly Message _KeywordSolid = new Message("ATH_BGR_INS_112", "Volumenkörper");
        /// <summary>
        /// Title passed to each TransformationRequest.
        /// </summary>
        private static readonly Message _Title = new Message("ATH_DCL_BLCH_184", "Baugruppe anwenden");
        /// <summary>
        /// LISP insert command names; they make up _InsertCommands and are also the possible
        /// results of GetInsertCommand.
        /// </summary>
        const string _CmdInsertProject = "CPL_BGR_INSERT_PROJECT";
        const string _CmdInsertProjectFull = "CPL_BGR_INSERT_PROJECT_FULL";
        const string _CmdInsertSolid = "CPL_BGR_INSERT_SOLID";

        /// <summary>
        /// Modal editor window; the result of ShowModalWindow is read back as an
        /// AsmDefEditorVM.ReturnCode.
        /// </summary>
        private QuavaNorSharp.CPL.Views.EditView _MainView = null;
        /// <summary>
        /// Current view model; null means the next OpenDialog first asks for an object and reads
        /// it, and it is reset to null whenever the state machine yields false.
        /// </summary>
        private RalvoNor.VMs.AsmDefEditorACADVM _EditorVM = null;

        /// <summary>
        /// Compared with the first line of a starting LISP expression to decide whether the edit
        /// command is restarted when that expression ends or is cancelled.
        /// </summary>
        private static readonly List<string> _InsertCommands = new List<string>(new string[] { _CmdInsertProject, _CmdInsertProjectFull, _CmdInsertSolid });

        /* State:
         * 0 -> no dialog opened (enter)
         * 1 -> dialog opened (dialog)
         * 2 -> interactive editing (interactive)
         * 3 -> terminate / return from Run()
         */
        private bool _Active = false;
        /// <summary>
        /// Help topic from the latest Run, copied onto a newly created view model.
        /// </summary>
        private string _HelpTopic = string.Empty;

        /// <summary>
        /// Creates the iterator and its enumerator only once, so every Run resumes the same state
        /// machine instead of starting over. It subscribes to CountryCode changes through the weak
        /// PropertyChangedEventManager, so the subscription does not keep this command alive and
        /// the finalizer can remove it.
        /// </summary>
        public AsmDefEditorCmd()
        {
            EditStateMachine = ProcessCommand();
            EditStateMachineEnumerator = EditStateMachine.GetEnumerator();
            CreateViews();
            PropertyChangedEventManager.AddHandler(ApplicationSettingsVM.Instance, OnLanguageChanged, nameof(ApplicationSettingsVM.CountryCode));
        }

        /// <summary>
        /// Removes the language subscription added in the constructor when the object is finalized.
        /// </summary>
        ~AsmDefEditorCmd()
        {
            PropertyChangedEventManager.RemoveHandler(ApplicationSettingsVM.Instance, OnLanguageChanged, nameof(ApplicationSettingsVM.CountryCode));
        }

        /// <summary>
        /// Rebuilds all views after a country code change, and CreateViews rebinds them to the view
        /// model if one exists.
        /// </summary>
        private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_MainView != null)
            {
                CreateViews();
            }
        }

        /// <summary>
        /// Order of transformation types for each editing mode; element 0 is the primary type,
        /// whose value is read before interactive input and written back afterwards. For example, a
        /// Rotate code yields Rotate, Translate, TranslateZ and edits the rotation value.
        /// </summary>
        static readonly TransformationType[] _TranslateFirstDescriptions = new[] { TransformationType.Translate, TransformationType.Rotate, TransformationType.TranslateZ };
        static readonly TransformationType[] _RotateFirstDescriptions = new[] { TransformationType.Rotate, TransformationType.Translate, TransformationType.TranslateZ };
        static readonly TransformationType[] _ReflectionFirstDescriptions = new[] { TransformationType.ReflectionNormal, TransformationType.Rotate, TransformationType.Translate, TransformationType.TranslateZ };

        public bool Active()
        {
            return _Active;
        }

        /// <summary>
        /// Marks the command active and advances the iterator while it yields true, returning once
        /// a step yields false, which happens when the editor is left without a transformation
        /// request. It returns GotResult whatever the dialog returned.
        /// </summary>
        public int Run(string helpTopic)
        {
            _Active = true;
            _HelpTopic = helpTopic;
            while (EditStateMachineEnumerator.MoveNext() && EditStateMachineEnumerator.Current) ;
            _Active = false;
            return (int)RunReturnCode.GotResult;
        }

        /// <summary>
        /// Creates fresh instances of the three views, with the parameter and task views embedded
        /// in the main view, and binds them only if a view model already exists; otherwise
        /// CreateViewModel binds them later.
        /// </summary>
        private void CreateViews()
        {
            _ParamsView = new AsmDefParamsView();
            _AdditionalTaskView = new AdditionalTaskView();

            _MainView = new EditView(_ParamsView, _AdditionalTaskView);

            if (_EditorVM != null)
            {
                _ParamsView.DataContext = _EditorVM;
                _MainView.DataContext = _EditorVM;
                _AdditionalTaskView.DataContext = _EditorVM;
            }
        }

        /// <summary>
        /// Lets the user pick an object through editObj with "BGR", reads its assembly definition
        /// and binds a new view model to all views; returns NoResult when nothing is picked and
        /// Confirm on success.
        /// </summary>
        private AsmDefEditorVM.ReturnCode CreateViewModel()
        {
            var current = new Cpl_Net.Ename();
            var ok = Cpl_Net.Main.editObj(ref current, "BGR");

            if (!ok)
                return AsmDefEditorVM.ReturnCode.NoResult;

            var source_read = new AsmDefReader(current);
            AssemblyDefinition source;

            try
            {
                source = source_read.ReadFromSource();
            }
            catch (AssemblyNotSupportedException ex)
            {
                // An unsupported assembly shows a message for its reason, and any answer but Yes
                // ends here with that answer as the return code.
                var result = AsmDefEditorVM.ShowMessageBox(RalvoNor.VMs.AsmDefEditorACADVM.GetMessage(ex.Reason));
                if (result != AsmDefEditorVM.ReturnCode.Yes)   // ggf. mit Defaults aus Bibliothek uebernehmen
                    return result;
                else
                {
                    // On Yes the reader loads default data and the read is repeated; an exception
                    // from this second read is not caught here.
                    source_read.LoadDefaultData();
                    source = source_read.ReadFromSource();
                }
            }

            _EditorVM = new RalvoNor.VMs.AsmDefEditorACADVM(source_read, source);

            // The help topic is copied only when the view model is created.
            _EditorVM.HelpTopic = _HelpTopic;

            _MainView.DataContext = _EditorVM;
            _ParamsView.DataContext = _EditorVM;
            _AdditionalTaskView.DataContext = _EditorVM;

            return AsmDefEditorVM.ReturnCode.Confirm;
        }

        /// <summary>
        /// Shows the modal editor, creating the view model first if none exists; when creation
        /// fails, its code is returned and no window is shown.
        /// </summary>
        private AsmDefEditorVM.ReturnCode OpenDialog()
        {
            if (_EditorVM == null)
            {
                var result = CreateViewModel();
                if (result != AsmDefEditorVM.ReturnCode.Confirm)
                    return result;
            }

            return (AsmDefEditorVM.ReturnCode)_MainView.ShowModalWindow(null, true, true);
        }

        /// <summary>
        /// Only Translate, Rotate and Reflection map to an order, and any other code throws; every
        /// caller checks for exactly these three codes first.
        /// </summary>
        private static TransformationType[] GetEditModeOrder(AsmDefEditorVM.ReturnCode code)
        {
            switch (code)
            {
                case AsmDefEditorVM.ReturnCode.Translate:
                    return _TranslateFirstDescriptions;
                case AsmDefEditorVM.ReturnCode.Rotate:
                    return _RotateFirstDescriptions;
                case AsmDefEditorVM.ReturnCode.Reflection:
                    return _ReflectionFirstDescriptions;

                default:
                    throw new NotImplementedException($"{nameof(GetEditModeOrder)} with parameter {nameof(code)}, value {code}");
            }
        }

        /// <summary>
        /// True for the six principal views; only these get an explicit coordinate system in
        /// PrepareContext.
        /// </summary>
        private static bool IsAlignedView(ViewDirection viewDirection)
        {
            return viewDirection == ViewDirection.FrontView
                || viewDirection == ViewDirection.RearView
                || viewDirection == ViewDirection.SideViewLeft
                || viewDirection == ViewDirection.SideViewRight
                || viewDirection == ViewDirection.TopView
                || viewDirection == ViewDirection.BottomView;
        }

        /// <summary>
        /// Fills a fresh input context in three steps. The view model builds a block without a
        /// selection and its name is emplaced, and the current view direction becomes the context's
        /// view vector. For aligned views only, the plane-to-world matrix of that vector is set as
        /// the coordinate system; other views leave the context's coordinate system unchanged.
        /// </summary>
        private void PrepareContext(IsolatedInputContext context)
        {
            var buildName = _EditorVM.CreateBlockWithOutSelection();

            context.Emplace(buildName);
            var viewDirection = QuavaNorSharp.CPL.VMs.EditCommandVM.ViewDirection2Vector(_EditorVM.CurrentViewDirection);
            context.ViewDirection = viewDirection;

            if (IsAlignedView(_EditorVM.CurrentViewDirection))
            {
                var coordinateSystem = new Matrix3d().setToPlaneToWorld(viewDirection);
                context.CoordinateSystem = coordinateSystem;
            }
        }

        /// <summary>
        /// States of ProcessCommand; each step sets the next state before it yields.
        /// </summary>
        private enum EditState
        {
            enter = 0,
            dialog,
            interactive,
            leave
        }

        /// <summary>
        /// Created once in the constructor; the enumerator keeps the iterator's position and locals
        /// between Run calls.
        /// </summary>
        private readonly IEnumerable<bool> EditStateMachine;
        private readonly IEnumerator<bool> EditStateMachineEnumerator;

        /// <summary>
        /// Editing state machine written as an iterator: yielding true lets Run continue with the
        /// next state, and yielding false makes Run return. The enter state opens the dialog with a
        /// new view model and installs the document event hooks, and interactive collects a
        /// transformation in the drawing. The dialog state reopens the existing editor, and leave
        /// discards the view model.
        /// </summary>
        private IEnumerable<bool> ProcessCommand()
        {
            var _editState = EditState.enter;
            Document document = null;
            AsmDefEditorVM.ReturnCode editReturnCode = AsmDefEditorVM.ReturnCode.NoResult;
            // The transformation order and the value of its first type are kept in locals, so they
            // survive the yield into the interactive state.
            TransformationType[] _EditMode = default;
            var done = false;
            string primaryEditModeValue = default;
            EmbeddedInputContext initialContext = default;
            // done is only ever false here, so the iterator does not finish; each yield of false
            // returns control to Run, and the next Run resumes at the enter state.
            while (!done)
            {
                switch (_editState)
                {
                    case EditState.enter:
                        editReturnCode = OpenDialog();

                        // If the view model reports a message for its state, the message is shown
                        // and the loop restarts at enter with the same view model, so the dialog
                        // opens again; with no view model there is no message.
                        var message_state = _EditorVM?.GetMessageForState();
                        if (!string.IsNullOrEmpty(message_state))
                        {
                            AsmDefEditorVM.ShowMessageBox(message_state);
                            continue;
                        }

                        // Any other result, such as NoResult after a cancelled pick, drops the
                        // view model and ends this Run.
                        if (editReturnCode != AsmDefEditorVM.ReturnCode.Translate && editReturnCode != AsmDefEditorVM.ReturnCode.Rotate && editReturnCode != AsmDefEditorVM.ReturnCode.Reflection)
                        {
                            _EditorVM = null;
                            _editState = EditState.enter;
                            yield return false;
                            break;
                        }

                        // Reads the current value of the primary type before interactive input,
                        // for example the rotation value for Rotate.
                        _EditMode = GetEditModeOrder(editReturnCode);
                        primaryEditModeValue = _EditorVM.GetValue(_EditMode[0]);
                        initialContext = new EmbeddedInputContext();
                        PrepareContext(initialContext);
                        // These hooks are installed only here, on the active document, and not in
                        // the dialog state.
                        document = Application.DocumentManager.MdiActiveDocument;
                        document.CommandWillStart += document_CommandWillStart;

                        // One-shot: removes itself at the next command start, and if that command
                        // is UCS it subscribes to the end and cancel events.
                        void document_CommandWillStart(object sender, CommandEventArgs evt)
                        {
                            document.CommandWillStart -= document_CommandWillStart;
                            if (evt.GlobalCommandName == _CmdUcs)
                            {
                                document.CommandCancelled += document_CommandCancelled;
                                document.CommandEnded += document_CommandCancelled;
                            }
                        }

                        // Sends this command again once UCS ends or is cancelled, then removes
                        // both subscriptions; events of other commands are ignored and leave it
                        // subscribed.
                        void document_CommandCancelled(object sender, CommandEventArgs evt)
                        {
                            if (evt.GlobalCommandName == _CmdUcs)
                            {
                                SendCommand(Name);

                                document.CommandCancelled -= document_CommandCancelled;
                                document.CommandEnded -= document_CommandCancelled;
                            }
                        }

                        document.LispWillStart += Document_LispWillStart;
                        // One-shot like the command hook: only a LISP expression whose first line
                        // equals one of the insert commands arms the end and cancel handlers.
                        void Document_LispWillStart(object sender, LispWillStartEventArgs evt)
                        {
                            document.LispWillStart -= Document_LispWillStart;

                            var lispFirstLine = evt.FirstLine;
                            if (_InsertCommands.Contains(lispFirstLine))
                            {
                                document.LispCancelled += document_LispCancel;
                                document.LispEnded += document_LispCancel;

                            }
                        }

                        // Restarts this command when that LISP expression ends or is cancelled,
                        // whatever the outcome, then unsubscribes.
                        void document_LispCancel(object sender, EventArgs evt)
                        {
                            SendCommand(Name);

                            document.LispCancelled -= document_LispCancel;
                            document.LispEnded -= document_LispCancel;
                        }

                        // Queues the command name with a leading control character and a trailing
                        // space, which submits it at the command line.
                        void SendCommand(string globalCommandName)
                        {
                            document.SendStringToExecute("\u0003" + globalCommandName + " ", false, false, false);
                        }

                        _editState = EditState.interactive;
                        yield return true;
                        break;
                    case EditState.interactive:
                        {
                            // Filters lock-mode changes during interactive input. AUTO_SAVE is
                            // left to PreventAutoSave, names starting with '#' always pass, and
                            // the first other command removes this handler; that command is vetoed
                            // and the edit command is sent again unless it is UCS.
                            void documentManagerLoadPrevention(object sender, DocumentLockModeChangedEventArgs e)
                            {
                                if (e.GlobalCommandName == _CmdAutoSave)
                                    return;
                                if (!e.GlobalCommandName.StartsWith("#"))
                                    Application.DocumentManager.DocumentLockModeChanged -= documentManagerLoadPrevention;
                                if (e.GlobalCommandName != _CmdUcs &&
                                    !e.GlobalCommandName.StartsWith("#"))    // letzteres ermoeglicht Transformationsanforderungen, die selbst internen Code ausfuehren, der Dialog oeffnen kann oder Kommandos ausfuehrt
                                {
                                    e.Veto();
                                    SendCommand(Name);  // unerkanntes Kommando unterdruecken, Edit-Kommando neu einstarten
                                }
                            }

                            // Vetoes every AUTO_SAVE lock request while interactive input runs.
                            static void PreventAutoSave(object sender, DocumentLockModeChangedEventArgs e)
                            {
                                if (e.GlobalCommandName == _CmdAutoSave)
                                    e.Veto();
                            }

                            // Both handlers are removed in the finally block, also when the
                            // request throws.
                            Application.DocumentManager.DocumentLockModeChanged += documentManagerLoadPrevention;
                            Application.DocumentManager.DocumentLockModeChanged += PreventAutoSave;

                            try
                            {
                                // Set before the request so every way out of this block, including
                                // an exception, leads back to the dialog.
                                _editState = EditState.dialog;

                                // Optional static hooks around the edit: SetValueBefore receives
                                // the old primary value, and SetValueAfter receives the view
                                // model, the type and the two parts of the result.
                                AsmDefEditorVM.SetValueBefore?.Invoke(primaryEditModeValue);

                                // The request runs on the context built in the enter or dialog
                                // state.
                                var request = Cpl_Net.TransformationRequest.create(_Title, initialContext);

                                // Wraps request.Next so that an exception is logged and reported
                                // as Error, which ends the loop below.
                                RequestResultStatus NextStep()
                                {
                                    try
                                    {
                                        return request.Next();
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionLogger.logException(ex);
                                        _editState = EditState.dialog;
                                        return RequestResultStatus.Error;
                                    }
                                }

                                // Steps repeat while results come back Ok without a value for the
                                // primary type; a found value ends the loop, and so does any other
                                // status.
                                while (true)
                                {
                                    var result = NextStep();

                                    if (result == RequestResultStatus.Ok)
                                    {
                                        var transformations = request.getResult();
                                        // Searches the result for the primary transformation type,
                                        // passing the value read before the request; null means
                                        // another step is needed.
                                        var values = transformations.find<string>(_EditMode[0], primaryEditModeValue);

                                        if (values != null)
                                        {
                                            // Writes the found value into the view model before
                                            // the after-hook sees it.
                                            _EditorVM.SetValue(values);
                                            AsmDefEditorVM.SetValueAfter?.Invoke(_EditorVM, _EditMode[0], values.Item1, values.Item2);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        _editState = EditState.dialog;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors outside NextStep are logged too and lead back to the
                                // dialog.
                                ExceptionLogger.logException(ex);
                                _editState = EditState.dialog;
                            }
                            finally
                            {
                                Application.DocumentManager.DocumentLockModeChanged -= documentManagerLoadPrevention;
                                Application.DocumentManager.DocumentLockModeChanged -= PreventAutoSave;
                            }
                            yield return true;
                        }
                        break;
                    case EditState.dialog:
                        // Reopens the dialog of the existing view model; unlike enter, no state
                        // message is checked and no document hooks are added.
                        editReturnCode = OpenDialog();

                        if (editReturnCode != AsmDefEditorVM.ReturnCode.Translate && editReturnCode != AsmDefEditorVM.ReturnCode.Rotate && editReturnCode != AsmDefEditorVM.ReturnCode.Reflection)
                        {
                            // Any result other than a transformation leads to leave, which ends
                            // the Run on the next step.
                            _editState = EditState.leave;
                        }
                        else
                        {
                            _EditMode = GetEditModeOrder(editReturnCode);
                            primaryEditModeValue = _EditorVM.GetValue(_EditMode[0]);
                            initialContext = new EmbeddedInputContext();
                            PrepareContext(initialContext);
                            _editState = EditState.interactive;
                        }

                        yield return true;
                        break;
                    case EditState.leave:
                        // Dropping the view model makes the next Run pick a new object.
                        _EditorVM = null;
                        _editState = EditState.enter;
                        yield return false;
                        break;
                }
            }
        }

        /// <summary>
        /// Prompts for the insert object with two keywords, Solid being the default, and maps the
        /// answer to an insert command name; it returns null when the prompt is cancelled or gives
        /// another keyword. For the projection keyword, the full projection command is chosen only
        /// when the view model's current view type is the additional view.
        /// </summary>
        private string GetInsertCommand()
        {
            var viewModel = _EditorVM;

            var keywordViewTypeAll = (string)_KeywordProjection;
            var keywordViewTypeAlsoProject = (string)_KeywordSolid;

            var document = Application.DocumentManager.MdiActiveDocument;
            var editor = document.Editor;
            var pKeyOpts = new PromptKeywordOptions((string)_MessageSelectInsertOption) { AllowNone = false };
            pKeyOpts.Keywords.Add(keywordViewTypeAll);
            pKeyOpts.Keywords.Add(keywordViewTypeAlsoProject);
            pKeyOpts.Keywords.Default = keywordViewTypeAlsoProject;
            pKeyOpts.AppendKeywordsToMessage = true;

            var pKeywordOutput = editor.GetKeywords(pKeyOpts);

            if (pKeywordOutput.Status != PromptStatus.OK)
                return null;
            else
                if (string.Equals(pKeywordOutput.StringResult, keywordViewTypeAll))
            {
                if (viewModel.CurrentViewType == ViewType.AdditionalView)
                    return _CmdInsertProjectFull;
                else
                    return _CmdInsertProject;
            }
            else if (string.Equals(pKeywordOutput.StringResult, keywordViewTypeAlsoProject))
            {
                return _CmdInsertSolid;
            }
            else
                return null;
        }
    }
}
