/*
 * Runs the drawing-derivate routine over a user-chosen set of DWG files, each loaded into a side
 * database rather than opened in the editor. RunToolBatch gets a configuration through the active
 * editor, lets the user pick files in a DirectorySelector, and lists every file in the status
 * dialog. It then reads each file, passes it with the configuration to BatchWork, which calls
 * Tool.RunDrawingDerivate, and saves it back when asked. Failures at each stage are appended to
 * the shared static _LogEntry with a stage code. Each file's entry is written as one line to a
 * timestamped log beside the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using AcObjectExtensions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices.Core;
using frmsExtensions;
using Teltedex.Properties;

namespace Teltedex
{
    /// <summary>
    /// 
    /// Klasse zur Ausführung von Routinen im Batch-Modus
    /// 
    /// </summary>
    internal class BatchTool : StatusDialogByLisp
    {
        #region < Attributes >

        /// <summary>
        /// Per-file log text: reset to the drawing path at the start of each loop pass, extended by
        /// the catch blocks and BatchWork, and written out once per file in the finally block.
        /// </summary>
        internal static string _LogEntry = "";

        internal static Teltedex.Properties.Settings _Settings;

        #endregion


        /// <summary>
        /// Ausführen der Prozedur im Batch-Modus
        /// </summary>
        /// <param name="_SAVEDRAWING">Sollen die Zeichnungen gespeichert werden</param>
        public static void RunToolBatch(bool _SAVEDRAWING = false)
        {
            _Settings = Teltedex.Properties.Settings.Default;

            // A null configuration ends the command before any dialog is shown or log file is
            // created.
            DerivateDaten cfg = DerivateDaten.SelectConfig(Autodesk.AutoCAD.ApplicationServices.
              Core.Application.DocumentManager.MdiActiveDocument.Editor);
            if (cfg == null) return;

            // Filled once here, then passed unchanged to BatchWork for every drawing.
            cfg.FillStandardDatas();

            DirectorySelector ds = new DirectorySelector();
            if (ds.ShowDialog() == DialogResult.OK)
            {
                string logPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Colons are removed because they are not allowed in Windows file names, and dots
                // are removed from the date part.
                StreamWriter sw = new StreamWriter(logPath + @"\Teltedex_LOG_" +
                    DateTime.Now.ToLongDateString().Replace(".", "") + "_" +
                    DateTime.Now.ToLongTimeString().Replace(":", "") + ".txt");

                List<string> _allFiles = ds.DwgFiles;
                // Sorting before filling the status dialog keeps its listed items in the same
                // order as the processing loop, so each SD_PerformStep matches the next listed
                // file.
                _allFiles.Sort();

                StatusDialogByLisp.SD_Initialize(_ToolName, "Was wird gemacht", "Zeichnungen");
                foreach (string _fname in _allFiles)
                    StatusDialogByLisp.SD_AddItem(_fname);

                foreach (string _dwgFullPath in _allFiles)
                {
                    _LogEntry = _dwgFullPath;

                    // Database(false, false) starts empty and is not tied to a document; the using
                    // block disposes it after each file.
                    using (Database _selectedDB = new Database(false, false))
                    {
                        bool flginit = false;
                        bool flgerr = false;
                        try
                        {
                            // The file is shared for ReadWrite when it will be saved back, and
                            // Read otherwise; code-page conversion is allowed and the password is
                            // empty.
                            _selectedDB.ReadDwgFile(_dwgFullPath,
                                _SAVEDRAWING ? System.IO.FileShare.ReadWrite : System.IO.FileShare.Read, true, "");
                            try
                            {

                                flgerr = BatchWork(_selectedDB, _dwgFullPath, cfg);

                            }
                            catch (System.Exception ex)
                            {
                                // [002] marks an exception that escapes BatchWork, which itself
                                // records Tool.RunDrawingDerivate failures as [W01].
                                _LogEntry = _LogEntry + "\t*ERROR*[002]: " + ex.Message;
                                flgerr = true;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // [001] marks a file that could not be read; flginit keeps the finally
                            // block from saving a database that was never loaded.
                            _LogEntry = _LogEntry + "\t*ERROR*[001]: " + ex.Message;
                            flgerr = true;
                            flginit = true;
                        }
                        finally
                        {
                            // Falls die Zeichung verändert wurde, wird diese wieder abgespeichert
                            if (_SAVEDRAWING && !flginit)
                            {
                                // Saves in the current DWG format over the original path; a
                                // failure is logged as [003], and CloseInput is still attempted
                                // afterwards.
                                try
                                {
                                    _selectedDB.SaveAs(_dwgFullPath, DwgVersion.Current);
                                }
                                catch (System.Exception ex)
                                {
                                    _LogEntry = _LogEntry + "\t*ERROR*[003]: " + ex.Message;
                                    flgerr = true;
                                }

                                try
                                {
                                    _selectedDB.CloseInput(true);
                                }
                                catch { }
                            }
                            // Written for every file, whether it succeeded or not, so the log has
                            // one line per drawing in sorted order.
                            sw.WriteLine(_LogEntry);

                        }

                        // Marks this file's step in the status dialog as failed or succeeded.
                        StatusDialogByLisp.SD_PerformStep(flgerr);
                    }

                }

                StatusDialogByLisp.SD_Close(true);


                sw.Close();
                sw.Dispose();
            }
        }


        /// <summary>
        /// Ausführen der Prozedur im Batch-Modus
        /// </summary>
        /// <param name="_selectedDB">Die zu bearbeitende Zeichnung (Datenbank)</param>
        /// <param name="_dwgFullPath">Der Pfad zur Zeichnung</param>
        /// <param name="_daten">Die zu verbundenen Zeichnungen und Einstellungen</param>
        /// <returns></returns>
        static private bool BatchWork(Database _selectedDB, string _dwgFullPath, DerivateDaten _daten)
        {
            // Returns true on error and false on success; the exception message goes into
            // _LogEntry instead of being rethrown.
            bool _flgError = false;

            try
            {
                Tool.RunDrawingDerivate(_selectedDB, _dwgFullPath, _daten);
            }
            catch (System.Exception ex)
            {
                _LogEntry = _LogEntry + "\t*ERROR*[W01]: " + ex.Message;
                _flgError = true;
            }

            return _flgError;
        }
    }
}
