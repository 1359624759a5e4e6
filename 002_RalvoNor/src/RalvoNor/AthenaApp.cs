/*
 * Hosts the plug-in inside AutoCAD. The application object listens to document-manager and
 * system-variable events, saves palette visibility before a document or workspace changes and
 * restores it afterwards. Each time the active document's editor goes idle, it re-reads drawing
 * units, palette theme and language. A CommandEnded hook on the active document rewrites a copy
 * made in the plug-in's own clipboard format so that AutoCAD can paste it. The extension methods
 * show WPF dialogs modally, each owned by the top handle of a shared dialog stack, and copy the
 * final size and position back into a WindowProperties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using RalvoNor.Commands;
using NetBase.FromCSharp.GUI;
using NetBase.VMs;
using NetBase.Views;
using NetBase.Views.Dicts;
using PRIBEREN.Model;
using PRIBEREN.Model.Application;
using PRIBEREN.Model.Definitions;
using PRIBEREN.Model.Enums;
using PRIBEREN.Resources;
using Cpl_Net;
using System.Timers;
using System.Windows.Media.Media3D;
using Autodesk.Windows.Palettes;

namespace RalvoNor
{
    /// <summary>
    /// Dispose removes the subscriptions the constructor makes. Until it runs, AutoCAD's static
    /// events keep a reference to this instance and keep calling its handlers.
    /// </summary>
    internal class ATHENAApp : PriberenApplication, IDisposable
    {
        internal const String CmdPrefix = "ATH";
        readonly Autodesk.AutoCAD.ApplicationServices.Core.Application _PlatFormApp;

        /// <summary>
        /// Created once in the constructor and passed to ProjectBrowserCmd, so the browser and this
        /// class work on the same palette set. The visibility saved by SaveVisibilityStatus is what
        /// RestoreVisible later brings back.
        /// </summary>
        public ATH.GUI.PaletteSet PaletteSet { get; }
        //Project browser
        public BRAVATEC.IPaletteCommand ProjectBrowserCmd { get; }

        /// <summary>
        /// WSCURRENT holds the current workspace. It is watched both while it changes and after it
        /// has changed, so palette visibility is saved before a workspace switch and restored after
        /// it.
        /// </summary>
        private const String _SysVarWSCURRENT = "WSCURRENT";

        /// <summary>
        /// Holds at most one reactor, tied to the active document. It is replaced each time
        /// RegisterQuiescentStateEventHandler runs.
        /// </summary>
        private EnteringQuiescentStateReactor _EnteringQuiescentStateReactor;

        /// <summary>
        /// Queues a LISP definition of a c:ath_execute command on the active document with echo
        /// off. The command prompts for a string and passes it to ath_execute. Returns false, and
        /// sends nothing, when no drawing is open.
        /// </summary>
        bool RegisterExecuteCommand()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                doc.SendStringToExecute("(defun c:ath_execute(/) (ath_execute(getstring)))\n", true, false, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static, so the one-time palette setup in UpdateSettings happens at most once per
        /// process, even across application instances.
        /// </summary>
        static bool _AppLoadComplete;
        /// <summary>
        /// Configuration key built from AppAlias plus "_PB_INIT". UpdateSettings clears it after
        /// opening the project browser automatically, so later loads restore the saved visibility
        /// instead.
        /// </summary>
        readonly DataKey _KeyPbInit = null;

        public override IBarPartDefinition CurrentBarPartDefinition { get; set; } = null;
        public override BlockEditMode ActiveBlockEditMode { get; set; } = BlockEditMode.NoneActive;
        /// <summary>
        /// Registers the message box, text database and palettes, then subscribes to document and
        /// system-variable events. A drawing that is already active at load time has had no
        /// activation event yet, so its CommandEnded and quiescent-state hooks are attached here
        /// directly.
        /// </summary>
        internal ATHENAApp(Autodesk.AutoCAD.ApplicationServices.Core.Application platFormApp) : base(new ATHDescription())
        {
            _PlatFormApp = platFormApp;
            _KeyPbInit = new DataKey(Settings.AppAlias + "_PB_INIT");

            // MessageBox
            GeneralMessageBoxHelper.Init(NetBase.Properties.Resources.ATHENA, Settings.AppShortname);
            NetBase.VMs.CommandVM.InitMessageBox(GeneralMessageBoxHelper.ShowMessageBox);

            //Command View
            CommandView.SetRegistryKey(Settings.RegKey + "\\CommandView");

            TextDB.RegisterExternalDB(new AthTextDB());
            PaletteSet = new ATH.GUI.PaletteSet();
            ProjectBrowserCmd = new ProjectBrowserCmd(PaletteSet);

            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentActivated += DocumentActivated;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDeactivated += DocumentToBeDeactivated;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed += DocumentToBeDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanged += SystemVariableChanged;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanging += SystemVariableChanging;

            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
                doc.CommandEnded += OnCommandEnded;

            // With a null document this only clears any previous reactor.
            RegisterQuiescentStateEventHandler(doc);
        }

        /// <summary>
        /// A command just ended
        /// </summary>
        private void OnCommandEnded(object sender, CommandEventArgs e)
        {
            // Both the plain and the underscore-prefixed global names are accepted. The comparison
            // is done in upper case.
            if (e == null)
                return;

            // Any exception is swallowed, so a clipboard failure ends here and does not leave the
            // CommandEnded handler.
            try
            {
                if (e.GlobalCommandName.ToUpper() == "COPYCLIP" || e.GlobalCommandName.ToUpper() == "_COPYCLIP")
                {
                    UpdateOEMClipBoard();
                }
            }
            catch { }
        }
        /// <summary>
        /// There is never a current element here, and ResetCurrentElement accordingly does nothing.
        /// </summary>
        public override IElementRef CurrentObject => null;
        public override object PlatformApplication => _PlatFormApp;
        /// <summary>
        /// MainWindow Handle
        /// </summary>
        public override int MainWindowHandle => (int)Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;
        public override void ResetCurrentElement()
        {
        }
        /// <summary>
        /// The base language is set first, then the text database culture, so that later text
        /// lookups use the new language.
        /// </summary>
        protected override void SetLanguage(Language lang)
        {
            base.SetLanguage(lang);

            TextDB.SetLanguageCulture(GetCulture(lang));
        }

        /// <summary>
        /// Document Activated
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            if (e == null)
                return;

            if (PaletteSet != null)
            {
                if (e.Document == null)
                    PaletteSet.HideAll();
                else
                    PaletteSet.RestoreVisible();
            }
            if (ProjectBrowserCmd != null && ProjectBrowserCmd.Active())
                ProjectBrowserCmd.Update(e.Document);

            RegisterQuiescentStateEventHandler(e.Document);

            if (e.Document != null)
            {
                UpdateSettings();
                e.Document.CommandEnded += OnCommandEnded;
            }
        }

        /// <summary>
        /// Saves visibility before the switch so that the next activation can restore it.
        /// </summary>
        private void DocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
            PaletteSet.SaveVisibilityStatus();
            if (e.Document != null)
                e.Document.CommandEnded -= OnCommandEnded;
        }

        /// <summary>
        /// Saves visibility so that a later activation can restore it after this document closes.
        /// </summary>
        private void DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            PaletteSet.SaveVisibilityStatus();
        }

        /// <summary>
        /// Counterpart of SystemVariableChanging. It restores the visibility saved just before the
        /// workspace change, but only while a drawing is active.
        /// </summary>
        private void SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            if (e == null)
                return;

            if (e.Name == _SysVarWSCURRENT)
            {
                if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null)
                    PaletteSet.RestoreVisible();
            }
        }

        private void SystemVariableChanging(object sender, SystemVariableChangingEventArgs e)
        {
            if (e == null)
                return;

            if (e.Name == _SysVarWSCURRENT)
            {
                if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null)
                    PaletteSet.SaveVisibilityStatus();
            }
        }

        /// <summary>
        /// The previous reactor is disposed first so its handler does not keep firing for the old
        /// document. A null document leaves no reactor registered.
        /// </summary>
        private void RegisterQuiescentStateEventHandler(Autodesk.AutoCAD.ApplicationServices.Document doc)
        {
            _EnteringQuiescentStateReactor?.Dispose();
            _EnteringQuiescentStateReactor = null;

            if (doc != null)
                _EnteringQuiescentStateReactor = new EnteringQuiescentStateReactor(doc, DocumentEnteringQuiescentState);
        }

        /// <summary>
        /// Keeps the document and the handler together so that Dispose detaches exactly the handler
        /// attached, from the same editor.
        /// </summary>
        private class EnteringQuiescentStateReactor
        {
            private readonly Autodesk.AutoCAD.ApplicationServices.Document _Doc;
            private readonly EventHandler _Handler;

            public EnteringQuiescentStateReactor(Autodesk.AutoCAD.ApplicationServices.Document doc, EventHandler handler)
            {
                _Doc = doc;
                _Handler = handler;

                if (_Doc != null)
                    _Doc.Editor.EnteringQuiescentState += handler;
            }

            public void Dispose()
            {
                if (_Doc != null)
                    _Doc.Editor.EnteringQuiescentState -= _Handler;
            }
        }

        /// <summary>
        /// Runs on each activation and every time the editor goes idle, so each step must be cheap
        /// and repeatable. Document units are read first, then the palette theme is applied if it
        /// changed, then the one-time palette setup runs, then the browser is refreshed and the
        /// language is checked.
        /// </summary>
        private void UpdateSettings()
        {
            UpdateDocumentSettings();

            var appSettingsVm = ApplicationSettingsVM.Instance;
            appSettingsVm.Update();
            // Applies only when the theme-changed flag is set. The dark or light defaults provide
            // three palette colors, and the flag is cleared so the colors are copied once per
            // change. The expander border uses the container background color as well.
            if (appSettingsVm.PaletteColorSettings.IsThemeChanged)
            {
                PaletteTheme theme = null;
                if(appSettingsVm.Theme == Themes.Dark)
                    theme = new PaletteTheme(PaletteThemeDefaults.DarkOverallColor);
                else
                    theme = new PaletteTheme(PaletteThemeDefaults.LightOverallColor);

                appSettingsVm.PaletteColorSettings.BackgroundColor = theme.PaletteTabBackgroundColor;
                appSettingsVm.PaletteColorSettings.ExpanderBackgroundColor = theme.PaletteContainerBackgroundColor;
                appSettingsVm.PaletteColorSettings.ExpanderBorderColor = theme.PaletteContainerBackgroundColor;
                appSettingsVm.PaletteColorSettings.IsThemeChanged = false;
            }

            // First call only. The browser opens automatically when AppAlias is not "SCC" and the
            // stored flag, which starts as true, is still set. In every other case the saved
            // palette visibility is restored. Completion is recorded only when PaletteSet exists.
            if (!_AppLoadComplete)
            {
                if (PaletteSet != null)
                {
                    bool bLoadPalette = true;
                    Main.cfgGet(_KeyPbInit, ref bLoadPalette);

                    bool isUD = Settings.AppAlias != "SCC";
                    if (isUD && bLoadPalette)
                    {
                        ProjectBrowserCmd.Run(null);
                        Main.cfgSet(_KeyPbInit, false);
                    }
                    else
                        PaletteSet.RestoreVisible();
                    _AppLoadComplete = true;
                }

            }

            // Refreshes the browser's data for the current active document, but only while the
            // browser is active.
            if (ProjectBrowserCmd != null && ProjectBrowserCmd.Active())
                ProjectBrowserCmd.RefreshData(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);

            // Reads "_COUNTRY", starting from "-1", and maps it to a language. ApplySettings runs
            // only when the language differs from the current one, so the repeated idle calls do
            // not reapply settings each time.
            var country = "-1";
            Main.cfgGet(new DataKey("_COUNTRY"), ref country);
            var lang = country.CountryCodeToLanguage();
            if (lang != Settings.CurrentLanguage)
            {
                Settings.CurrentLanguage = lang;
                ApplySettings(null);
            }
        }

        /// <summary>
        /// The editor enters the quiescent state when it becomes idle, for example after a command
        /// finishes, so settings follow changes made in the drawing.
        /// </summary>
        private void DocumentEnteringQuiescentState(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        /// <summary>
        /// Copies unit, background color and precision variables into the shared document settings.
        /// int.TryParse leaves 0 when a value cannot be parsed, so the format falls back to
        /// Decimal, the angle unit to DecimalDegrees and both precisions to 0. The OLE color value
        /// is converted to a System.Drawing color.
        /// </summary>
        private static void UpdateDocumentSettings()
        {
            var settings = DocumentSettingsVM.Instance;

            settings.Unit = Main.acadUnitGet();
            settings.IsUnitImperial = Main.acad_unit_imperial(Main.acadUnitGet());
            settings.BackgroundColor = System.Drawing.ColorTranslator.FromOle(AppPtr.BgColor());
            int lunits;
            int.TryParse(Main.acadGetVar("LUNITS").ToString(), out lunits);
            settings.Format = ToLengthFormat(lunits);
            int lprec;
            int.TryParse(Main.acadGetVar("LUPREC").ToString(), out lprec);
            settings.Precision = lprec;
            int aunits;
            int.TryParse(Main.acadGetVar("AUNITS").ToString(), out aunits);
            settings.AngleUnit = ToAngleUnit(aunits);
            int auprec;
            int.TryParse(Main.acadGetVar("AUPREC").ToString(), out auprec);
            settings.AnglePrecision = auprec;
        }

        /// <summary>
        /// Maps LUNITS values 1 to 5. Any other value, including 0 from a failed parse, becomes
        /// Decimal. For example, 4 gives Arquitectural.
        /// </summary>
        private static lFormat ToLengthFormat(int lunits)
        {
            switch (lunits)
            {
                case 1:
                    return lFormat.Scientific;
                case 2:
                    return lFormat.Decimal;
                case 3:
                    return lFormat.eFeetAndFractionalInch;
                case 4:
                    return lFormat.Arquitectural;
                case 5:
                    return lFormat.Fractional;
                default:
                    return lFormat.Decimal;
            }
        }

        /// <summary>
        /// Only AUNITS 3 (radians) is distinguished. Values 1, 2 and 4, which are
        /// degrees/minutes/seconds, grads and surveyor units, fall back to decimal degrees, as does
        /// 0.
        /// </summary>
        private static AngleUnit ToAngleUnit(int aunits)
        {
            switch (aunits)
            {
                case 0:
                    return AngleUnit.DecimalDegrees;
                case 3:
                    return AngleUnit.Radians;
                default:
                    return AngleUnit.DecimalDegrees;
            }
        }

        /// <summary>
        /// Detaches the current quiescent reactor and the five static handlers attached in the
        /// constructor.
        /// </summary>
        public void Dispose()
        {
            _EnteringQuiescentStateReactor?.Dispose();
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentActivated -= DocumentActivated;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDeactivated -= DocumentToBeDeactivated;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentToBeDestroyed -= DocumentToBeDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanged -= SystemVariableChanged;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanging -= SystemVariableChanging;
        }

        private const String _OEMClipboardFormat = "ATHENA-Complete";
        private const String _AcadClipboardFormat = "AutoCAD.R";

        /// <summary>
        /// Leaves the clipboard alone when an AutoCAD-format entry comes before the plug-in format
        /// in the format list. The scan stops at the first entry with either prefix. Otherwise
        /// every format is copied into a new data object. Each plug-in format whose data is a
        /// MemoryStream is also added under a name with the prefix swapped, so "ATHENA-CompleteX"
        /// becomes "AutoCAD.RX" and the suffix is kept. Failures on single formats are skipped.
        /// </summary>
        public static void UpdateOEMClipBoard()
        {
            var dataObject = Clipboard.GetDataObject();
            if (dataObject == null)
                return;

            var formats = dataObject.GetFormats();
            if (formats == null)
                return;

            bool isOEMObj = false;
            foreach (var f in formats)
            {
                if (f.StartsWith(_AcadClipboardFormat))
                    return;
                else if (f.StartsWith(_OEMClipboardFormat))
                {
                    isOEMObj = true;
                    break;
                }
            }
            if (!isOEMObj)
                return;

            var newDataObj = new DataObject();
            if (newDataObj == null)
                return;

            foreach (var f in formats)
            {
                try
                {
                    var dataObj = dataObject.GetData(f);
                    if (dataObj != null)
                        newDataObj.SetData(f, dataObj);
                    if (f.StartsWith(_OEMClipboardFormat))
                    {
                        var memSt = dataObj as System.IO.MemoryStream;
                        if (memSt != null)
                        {
                            var newFormat = f.Replace(_OEMClipboardFormat, _AcadClipboardFormat);
                            newDataObj.SetData(newFormat, memSt);
                        }
                    }
                }
                catch { }
            }
            // If placing the new object fails, the original data object is put back instead.
            try
            {
                Clipboard.SetDataObject(newDataObj);
            }
            catch
            {
                try
                {
                    Clipboard.SetDataObject(dataObject);
                }
                catch { }
            }
        }

        /// <summary>
        /// Looks texts up with an upper-case key. A missing text returns the key in parentheses,
        /// for example "(ok)" for "ok", so that untranslated keys show in the UI.
        /// </summary>
        class AthTextDB : ITextDB
        {
            public string GetText(string key)
            {
                var text = Main.msgGet(key.ToUpper(), string.Empty);
                if (text == string.Empty)
                    return "(" + key + ")";
                return text;
            }
        }
    }

    /// <summary>
    /// NaN in any of the four placement values means there is no saved placement, and the dialog is
    /// centered on its owner. After the dialog closes, GetSizes fills the values, so showing the
    /// same instance again places the dialog where it was left.
    /// </summary>
    public class WindowProperties
    {
        private readonly UserControl _View;
        private readonly Action _FocusAction;
        private readonly String _CountryCode;

        public double Left { get; set; } = double.NaN;
        public double Top { get; set; } = double.NaN;
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public bool IsHeightResizeable { get; } = true;
        public bool IsWidthResizeable { get; } = true;
        public SizeToContent SizeToContent { get; } = SizeToContent.Manual;

        /// <summary>
        /// The focus action runs in SetSizes, before the dialog is shown.
        /// </summary>
        internal WindowProperties(UserControl view, Action focusAction, String countryCode)
        {
            _View = view;
            _FocusAction = focusAction;
            _CountryCode = countryCode;
        }
        internal UserControl View => _View;
        public String CountryCode => _CountryCode;
        internal void ActivateFocus()
        {
            _FocusAction?.Invoke();
        }
    }

    public static class ExtensionMethods
    {
        /// <summary>
        /// An explicit dataContext takes precedence over the view's own DataContext, which is used
        /// only if it is a CommandVM. The view model gets the window handle and a CompleteAction
        /// that closes the dialog with the given integer as its return code. The Closing handler is
        /// removed after the modal call returns. The result is the dialog's ReturnCode.
        /// </summary>
        public static int ShowModalWindow(this UserControl view, NetBase.VMs.CommandVM dataContext = null, bool isHeightResizeable = true, bool isWidthResizeable = true)
        {
            var ownerHandle = GetOwnerHandle();
            var localDataContext = dataContext ?? view.DataContext as NetBase.VMs.CommandVM;

            BaseWindow dlg = new BaseWindow(view, ownerHandle, new BaseWindowDict());
            view.DataContext = localDataContext;

            if (localDataContext != null)
            {
                localDataContext.WindowHandle = dlg.WindowHandle;
                localDataContext.CompleteAction = o => dlg.SetReturnCodeAndClose((int)o);
                dlg.Closing += localDataContext.ClosingHandler;
            }
            dlg.IsHeightResizeable = isHeightResizeable;
            dlg.IsWidthResizeable = isWidthResizeable;
            dlg.BaseWindowSizeToContent = SizeToContent.Manual;
            // Pushing the handle makes GetOwnerHandle return this dialog for any dialog opened
            // while it is shown. It is popped once the modal call returns.
            Dlg.stackPush(dlg.WindowHandle);
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(ownerHandle, dlg);
            Dlg.stackPop();
            if (localDataContext != null)
                dlg.Closing -= localDataContext.ClosingHandler;
            return dlg.ReturnCode;
        }

        /// <summary>
        /// Manual placement is used only when all four values are numbers and
        /// BaseWindow.IsVisibleArea accepts them. Otherwise, for example when the saved position
        /// lies on a monitor that is no longer present, the dialog is centered on its owner.
        /// </summary>
        private static void SetSizes(BaseWindow dlg, WindowProperties props)
        {
            dlg.IsHeightResizeable = props.IsHeightResizeable;
            dlg.IsWidthResizeable = props.IsWidthResizeable;
            dlg.BaseWindowSizeToContent = props.SizeToContent;
            if (!(double.IsNaN(props.Left) || double.IsNaN(props.Top) || double.IsNaN(props.Width) || double.IsNaN(props.Height)))
            {
                if (BaseWindow.IsVisibleArea(props.Left, props.Top, props.Width, props.Height))
                {
                    dlg.WindowStartupLocation = WindowStartupLocation.Manual;
                    dlg.Left = props.Left;
                    dlg.Top = props.Top;
                    dlg.Width = props.Width;
                    dlg.Height = props.Height;
                    dlg.CachePositionData();
                }
                else
                {
                    dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
            }
            else
            {
                dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            props.ActivateFocus();
        }

        private static void GetSizes(WindowProperties props, BaseWindow dlg)
        {
            props.Left = dlg.Left;
            props.Top = dlg.Top;
            props.Width = dlg.Width;
            props.Height = dlg.Height;
        }

        /// <summary>
        /// Same wiring as the UserControl overload, but the placement comes from winProps and is
        /// written back into it after the dialog closes.
        /// </summary>
        public static int ShowModalWindow(this NetBase.VMs.CommandVM dataContext, WindowProperties winProps)
        {
            var ownerHandle = GetOwnerHandle();
            var localDataContext = dataContext ?? winProps.View.DataContext as NetBase.VMs.CommandVM;

            BaseWindow dlg = new BaseWindow(winProps.View, ownerHandle, new BaseWindowDict());
            winProps.View.DataContext = localDataContext;

            if (localDataContext != null)
            {
                localDataContext.WindowHandle = dlg.WindowHandle;
                localDataContext.CompleteAction = o => dlg.SetReturnCodeAndClose((int)o);
                dlg.Closing += localDataContext.ClosingHandler;
            }
            SetSizes(dlg, winProps);
            Dlg.stackPush(dlg.WindowHandle);
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(ownerHandle, dlg);
            if (localDataContext != null)
                dlg.Closing -= localDataContext.ClosingHandler;
            Dlg.stackPop();
            GetSizes(winProps, dlg);
            return dlg.ReturnCode;
        }

        /// <summary>
        /// EnsureHandle creates the native window so that the owner is already set when AutoCAD
        /// shows it. This window is not pushed on the dialog stack, so dialogs opened from it are
        /// owned by the previous owner.
        /// </summary>
        public static void ShowModalWindow(this Window window)
        {
            var ownerHandle = GetOwnerHandle();

            var helper = new WindowInteropHelper(window);
            helper.Owner = ownerHandle;
            helper.EnsureHandle();
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.ShowInTaskbar = false;
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(ownerHandle, window);
        }

        /// <summary>
        /// Uses the top of the dialog stack. An empty stack gives IntPtr.Zero, and then the AutoCAD
        /// main window is used as owner.
        /// </summary>
        private static System.IntPtr GetOwnerHandle()
        {
            var ownerHandle = Dlg.stackPeek();
            return ownerHandle != System.IntPtr.Zero ? ownerHandle : Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;
        }

        /// <summary>
        /// Call action with startUserInteraction/endUserInteraction 
        /// </summary>
        /// <param name="vm">VM have to be initialized with WindowHandle</param>
        /// <param name="action">Actual action</param>
        internal static void ExecuteWithUserInteraction(this NetBase.VMs.CommandVM vm, Action action)
        {
            if (vm.WindowHandle == System.IntPtr.Zero)
                throw new InvalidOperationException($"{nameof(vm.WindowHandle)} must be assigned to call {nameof(ExecuteWithUserInteraction)}");

            var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (editor.StartUserInteraction(vm.WindowHandle))
                action?.Invoke();
        }
        /// <summary>
        /// Call action with startUserInteraction/endUserInteraction 
        /// </summary>
        /// <param name="vm">VM have to be initialized with WindowHandle</param>
        /// <param name="action">Actual action</param>
        internal static T ExecuteWithUserInteraction<T>(this NetBase.VMs.CommandVM vm, Func<T> action)
        {
            if (vm.WindowHandle == System.IntPtr.Zero)
                throw new InvalidOperationException($"{nameof(vm.WindowHandle)} must be assigned to call {nameof(ExecuteWithUserInteraction)}");

            var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (editor.StartUserInteraction(vm.WindowHandle))
                return action();
        }
    }
}
