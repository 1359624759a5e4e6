/*
 * Edits a bar definition. Run first makes sure the surface library holds default entries, then
 * opens a modal editor for the bar object returned by Main.editObj, and starts the BAR_EDIT
 * command when the editor returns ObjectSelection. BarEditObjects handles the selection: it lets
 * the user pick surface entities over several rounds and keeps the fitting ones highlighted. It
 * then asks for a base point and hands the entities to the view model's AddParts together with a
 * reader for a bar object. The editor view is created once and reused, while each run gets a fresh
 * view model built on a new BarDefReader.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Interop;
using QuavaNorSharp.Models.BarDefEditor;
using QuavaNorSharp.Views.BarDefEditor;
using RalvoNor;
using Cpl_Net;
using NetCommands;
using NetBase.VMs.General;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Windows;
using System.Collections.Generic;
using QuavaNorSharp.Interfaces;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace ATH
{
    public class BarDefEditorCmd : BRAVATEC.ICommand
    {
        private BarDefEditorView _MainView;
        public BarDefEditorCmd()
        {
            // The handler reacts only to CountryCode changes and is registered through
            // PropertyChangedEventManager, which holds it weakly; the finalizer removes it again.
            PropertyChangedEventManager.AddHandler(QuavaNorSharp.CPL.VMs.ApplicationSettingsVM.Instance, OnLanguageChanged, "CountryCode");
        }

        ~BarDefEditorCmd()
        {
            PropertyChangedEventManager.RemoveHandler(QuavaNorSharp.CPL.VMs.ApplicationSettingsVM.Instance, OnLanguageChanged, "CountryCode");
        }

        private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an already created view is replaced; when none exists yet, OpenDialog creates
            // one on its next call.
            if (_MainView != null)
            {
                _MainView = new BarDefEditorView();
            }
        }

        private bool _Active = false;
        public bool Active()
        {
            return _Active;
        }
        public int Run(string helpTopic)
        {
            LoadDefaultSurfaceLibrary();
            _Active = true;
            // ObjectSelection starts BAR_EDIT after the dialog has closed. Every return code is
            // passed back as its int value.
            QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode retCode = OpenDialog(helpTopic);
            if (retCode == QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode.ObjectSelection)
            {
                NetCommands.ACADScene.ExecuteCommandStatic("BAR_EDIT");
            }


            _Active = false;
            return (int)retCode;
        }

        private QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode OpenDialog(string helpTopic)
        {
            Ename bar_ename = new Ename();
            // A false result from the bar lookup cancels before any reader or view is created.
            if (!Main.editObj(ref bar_ename, "BAR"))
                return QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode.Canceled;

            BarDefReader reader = new BarDefReader(bar_ename);
            try
            {
                reader.ReadFromSource();
            }
            catch(BarDefinitionNotSupportedException e)
            {
                // Yes switches to object selection and No cancels. FirstExclusiveAction resets the
                // reader and opens the editor, and any other answer also falls through to the
                // editor with the reader as it is.
                var selValue = RalvoNor.VMs.BarDefEditorVM.ExtendedMessageBox();

                switch(selValue)
                {
                    case QuavaNorSharp.CPL.Views.GeneralMessageBox.MessageBoxResult.Yes:
                        return QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode.ObjectSelection;
                    case QuavaNorSharp.CPL.Views.GeneralMessageBox.MessageBoxResult.No:
                        return QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode.Canceled;
                    case QuavaNorSharp.CPL.Views.GeneralMessageBox.MessageBoxResult.FirstExclusiveAction:
                        reader.Reset();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                ExceptionLogger.logException(e);
                return QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode.Canceled;
            }

            // The view survives between runs; only its DataContext is replaced with a view model
            // for the current reader.
            if(_MainView == null)
                _MainView = new BarDefEditorView();

            RalvoNor.VMs.BarDefEditorVM currentVM = new RalvoNor.VMs.BarDefEditorVM(reader) { HelpTopic = helpTopic };
            _MainView.DataContext = currentVM;

            return (QuavaNorSharp.VMs.BarDefEditor.BarDefEditorVM.ReturnCode)_MainView.ShowModalWindow(null);
        }

        public void BarEditObjects(string helpTopic)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var help = new HelpAction(helpTopic);
            ACADScene scene = new ACADScene(doc);

            HashSet<Ename> selectedEntities = new HashSet<Ename>();
            using (var tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                QuavaNorSharp.Interfaces.Scene3DErrorCode errorCode = QuavaNorSharp.Interfaces.Scene3DErrorCode.Success;

                // Selection repeats until SelectEntities reports anything other than Success, so
                // the user can pick surfaces in several rounds within one transaction.
                while( errorCode == QuavaNorSharp.Interfaces.Scene3DErrorCode.Success)
                {
                    int unfittedObj = 0;
                    ICollection<Ename> entities = scene.SelectEntities(null, null, out errorCode, QuavaNorSharp.Interfaces.SelectionFilterType.Surface);

                    if (errorCode == QuavaNorSharp.Interfaces.Scene3DErrorCode.Success && entities.Count > 0)
                    {
                        foreach (var entity in entities)
                        {
                            if (BarDefReader.CanAddToBarDefinition(entity))
                            {
                                Entity ent = tr.GetObject(entity.ToObjectId(), OpenMode.ForRead) as Entity;
                                ent?.Highlight();
                                // The HashSet drops entities picked again in a later round, so
                                // each entity is kept and counted once.
                                selectedEntities.Add(entity);
                            }
                            else
                                unfittedObj++;
                        }
                        // The first number is the running total over all rounds, while the second
                        // counts only the current round. For example, 3 fitting and 1 unfit in
                        // round one shows 3 and 1; if round two then adds 2 fitting entities, one
                        // of them a repeat, it shows 4 and 0.
                        string msg = $"{selectedEntities.Count} {Cpl_Net.Main.msgGet("ATH_BAR_068", "Objekt(e) gefunden")} {unfittedObj} {Cpl_Net.Main.msgGet("ATH_BAR_069", "Objekt(e) nicht geeignet")}";
                        scene.DisplayMessage(msg);
                    }
                }
                // Unhighlight
                foreach (var i in selectedEntities)
                {
                    // Every kept entity is unhighlighted before the commit, whichever error code
                    // ended the loop.
                    Entity ent = tr.GetObject(i.ToObjectId(), OpenMode.ForRead) as Entity;
                    ent?.Unhighlight();
                }
                tr.Commit();
            }

            if(selectedEntities.Count > 0)
            {
                // A base point is asked for only when something was kept; a failed or canceled
                // pick ends the method without adding parts.
                var point = scene.SelectPoint(new Message("ST3D076", "Basispunkt der Baugruppe angeben"), help.Execute, out Scene3DErrorCode pointCode);

                if (pointCode != Scene3DErrorCode.Success)
                    return;

                Ename bar_ename = new Ename();
                Main.editObj(ref bar_ename, "BAR", false);

                BarDefReader reader = new BarDefReader(bar_ename);
                // AddParts receives the selected entities, the base point, the scene, the help
                // action and a reader for the bar object returned by Main.editObj.
                RalvoNor.VMs.BarDefEditorVM.AddParts(selectedEntities, point, scene, reader, help.Execute, out string errorKey);
            }
        }

        /// <summary>
        /// Lädt die Standardbibliothek sofern keine Oberflächen definiert sind.
        /// </summary>
        private void LoadDefaultSurfaceLibrary()
        {
            const string stringSurface = "SURFACE";
            string defaultAteKey = "ATE@SURFACE@{0}";
            string defaultLibKey = "LIB@SURFACE@{0}";
            string defaultSurfaceName = "Sample\\Surface\\RAL9000";

            // Both keys are built by inserting the same sample surface path into the ATE@ and LIB@
            // patterns.
            defaultAteKey = string.Format(defaultAteKey, defaultSurfaceName);
            defaultLibKey = string.Format(defaultLibKey, defaultSurfaceName);

            Ename surface = null;
            bool libExists = true;

            Main.editObj(ref surface, stringSurface);
            // When no SURFACE object is found, one is created and libExists is cleared, which
            // makes the library count as empty without listing it.
            if (Ename.isNullOrEmpty(surface))
            {
                Main.editObj(ref surface, stringSurface, createNew: true);
                libExists = false;
            }

            DtaFilePointer lp = DtaFilePointer.open(DtaType.LIB, DtaFilePointer.kReadWrite, surface);

            using (lp)
            {
                bool isEmpty = true;
                if(libExists)
                {
                    object[] names = new object[0];
                    lp.dir(null, ref names);

                    // An existing library counts as filled only when its directory lists more than
                    // one name; with zero or one name, the defaults are still restored.
                    if (names.Length > 1)
                        isEmpty = false;
                }

                DataItem ate = new DataItem();
                Main.lib_obj_import(stringSurface, defaultAteKey, ate);

                Ename libEntries = null;
                bool isSuccess = ate.get(defaultLibKey, ref libEntries);

                // The sample entries are restored only when the library counts as empty and the
                // lib key could be read from the imported item; otherwise the library stays as it
                // is.
                if(isEmpty && isSuccess)
                {
                    Ath_Net.LspDlg.ObjRestoreDirect(stringSurface, libEntries);
                }
            }

        }
    }
}
