/*
 * Batch-edits AutoCAD drawing databases. It derives a renamed drawing from a file-name assignment,
 * and it moves drawings listed in a spreadsheet into a new timestamped folder, then rewrites their
 * block attributes and, in one variant, their texts, block names and title blocks. It also splits
 * the blocks of a drawing into separate template-based drawings. The batch runs move the files,
 * open each in a side database, call a wrapper that turns an edit's exception into a logged flag,
 * save the drawing over itself and log one line. Each per-drawing edit uses one transaction
 * committed at its end, so an exception discards that drawing's changes.
 */
using AcObjectExtensions;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using csExtensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Teltedex
{
    /// <summary>
    /// Inherits from acMain.acMain, which supplies _myInit and _ToolName used below. Every member
    /// here is static, so the class serves as a holder of entry points and helpers rather than
    /// being instantiated.
    /// </summary>
    internal class Tool : acMain.acMain
    {
        #region internal Object

        /// <summary>
        /// Reassigned from Properties.Settings.Default at the start of each entry point and shared
        /// by all static methods of the class.
        /// </summary>
        internal static Teltedex.Properties.Settings _Settings;

        #endregion internal Object

        // - Methoden öffentlich -
        #region public Methoden

        public static void RunDrawingDerivate(Database _db, string _FileName,DerivateDaten _Xdaten)
        {
            // Only the bare file name, without its folder, is matched against the assignments; the
            // folder stays in _fi for building the output path. If no assignment's Old text occurs
            // in the name, the method does nothing at all: no edit and no save.
            System.IO.FileInfo _fi = new System.IO.FileInfo(_FileName);
            string _fin = _fi.Name;
            string _newFin = _fi.Name;

            Assignment _assignment = null;
            Boolean _hasBeenAssigned = false;
            foreach (Assignment _a in _Xdaten.Assignments)
            {
                // The first assignment whose Old text occurs anywhere in the file name, matched
                // case-sensitively, wins, and the break below ends the search. Every occurrence of
                // Old in the name is replaced by New.
                if (_fin.Contains(_a.Old))
                {
                    _hasBeenAssigned = true;
                    _assignment = _a;
                    _newFin = _fin.Replace(_a.Old, _a.New);
                    // The name must end in "-00.dwg", compared case-insensitively. Otherwise its
                    // last seven characters, the length of that suffix, are cut off and the suffix
                    // is appended, so "K-20-03.dwg" becomes "K-20-00.dwg".
                    if (!(_newFin.ToUpper().EndsWith("-00.DWG")))
                    {
                        _newFin = _newFin.Substring(0, _newFin.Length - "-00.DWG".Length) + "-00.dwg";
                    }
                }
                if (_hasBeenAssigned) break;
            }

            if (_hasBeenAssigned)
            {
                // The output folder is the one returned by dtAddDirectory for the source file's
                // folder and the assignment's New value; a backslash is ensured before the new
                // file name is appended.
                System.IO.DirectoryInfo _di = _fi.Directory.dtAddDirectory(_assignment.New);
                string _s = _di.FullName;
                _s += _s.EndsWith("\\") ? "" : "\\";
                _s += _newFin;
                // All edits of the drawing happen in this one transaction. An exception before the
                // Commit below leaves it disposed uncommitted, so none of the changes reach the
                // save.
                using (Transaction _tr = _db.TransactionManager.StartTransaction())
                {
                    // Only the four text-bearing types are collected. Each entity is opened for
                    // read with erased objects excluded and locked layers forced open, and it is
                    // upgraded to write only when Old actually occurs, so unchanged text is never
                    // opened for write.
                    foreach (ObjectId _id in _db.dtGetAllObjectIds(_tr, new List<Type> { typeof(MText), typeof(DBText), typeof(AttributeDefinition), typeof(AttributeReference) }))
                    {
                        using (Entity _e = (Entity)_tr.GetObject(_id, OpenMode.ForRead, false, true))
                        {
                            #region MText
                            // The exact-type comparison, not an is-check, keeps each type in its
                            // own branch: AttributeDefinition and AttributeReference derive from
                            // DBText in the AutoCAD API and would otherwise fall into the DBText
                            // branch.
                            if (_e.GetType() == typeof(MText))
                            {
                                MText _mt = (MText)_e;
                                // MText Contents is the raw string including inline format codes,
                                // so an Old value interrupted by a formatting code is not found.
                                // Contains and Replace compare ordinally and case-sensitively, and
                                // every occurrence is replaced.
                                if (_mt.Contents.Contains(_assignment.Old))
                                {
                                    _mt.UpgradeOpen();
                                    _hasBeenAssigned = true;
                                    _mt.Contents = _mt.Contents.Replace(_assignment.Old, _assignment.New);
                                }
                            }

                            #endregion MText

                            #region DBText
                            else if (_e.GetType() == typeof(DBText))
                            {
                                DBText _mt = (DBText)_e;
                                if (_mt.TextString.Contains(_assignment.Old))
                                {
                                    _mt.UpgradeOpen();
                                    _hasBeenAssigned = true;
                                    _mt.TextString = _mt.TextString.Replace(_assignment.Old, _assignment.New);
                                }
                            }

                            #endregion DBText

                            #region AttributeReference

                            else if (_e.GetType() == typeof(AttributeReference))
                            {
                                AttributeReference _ar = (AttributeReference)_e;
                                if (_ar.TextString.Contains(_assignment.Old))
                                {
                                    _ar.UpgradeOpen();
                                    _hasBeenAssigned = true;
                                    _ar.TextString = _ar.TextString.Replace(_assignment.Old, _assignment.New);
                                }
                            }

                            #endregion AttributeReference

                            #region AttributeDefinition

                            else if (_e.GetType() == typeof(AttributeDefinition))
                            {
                                AttributeDefinition _ad = (AttributeDefinition)_e;
                                if (_ad.TextString.Contains(_assignment.Old))
                                {
                                    _ad.UpgradeOpen();
                                    _hasBeenAssigned = true;
                                    _ad.TextString = _ad.TextString.Replace(_assignment.Old, _assignment.New);
                                }
                            }
                                #endregion AttributeDefinition
                        }
                    }

                    // Three block records are looked up by case-insensitive name in one pass. As
                    // named here, _blkId receives the record named like IndexBlock, _indexBlkId
                    // the one named like PlankopfBlock and _RevblkId the one named like RevBlock;
                    // with several matches the last one enumerated is kept.
                    ObjectId _indexBlkId = ObjectId.Null;
                    ObjectId _blkId = ObjectId.Null;
                    ObjectId _RevblkId = ObjectId.Null;
                    foreach (ObjectId _id in _db.dtGetAllBlockTableRecordsAndLayouts(_tr))
                    {
                        using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_id, OpenMode.ForRead))
                        {
                            if (_btr.Name.ToUpper() == _Xdaten.IndexBlock.ToUpper())
                            {
                                _blkId = _id;
                            }
                            if (_btr.Name.ToUpper() == _Xdaten.RevBlock.ToUpper())
                            {
                                _RevblkId = _id;
                            }
                            if (_btr.Name.ToUpper() == _Xdaten.PlankopfBlock.ToUpper())
                            {
                                _indexBlkId = _id;
                            }
                            // The name checks above run before this rename, so the special blocks
                            // are found by their names from before the rename. Names containing
                            // Old get every occurrence replaced: Old "P1" and New "P2" turn
                            // "P1_Frame" into "P2_Frame".
                            if (_btr.Name.Contains(_assignment.Old))
                            {
                                _btr.UpgradeOpen();
                                _btr.Name = _btr.Name.Replace(_assignment.Old, _assignment.New);
                            }
                        }
                    }
                    #region Index Block

                    // The block definition is opened only to enumerate its references; the values
                    // themselves are written through each reference's AttributeCollection by
                    // dtSetAttributes.
                    if (_blkId != ObjectId.Null)
                    using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_blkId, OpenMode.ForRead))
                    {
                        // Twenty-eight tag and value pairs for seven index rows come from
                        // DerivateDaten. Dictionary.Add throws on a null or repeated key, so all
                        // 28 tag names must be set and distinct; such an exception ends the whole
                        // method before the commit and without a save.
                        Dictionary<string, string> _newAttValues = new Dictionary<string, string>();
                        _newAttValues.Add(_Xdaten.IndexAttribute_Date1, _Xdaten.IndexAttribute_Date1Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name1, _Xdaten.IndexAttribute_Name1Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name1a, _Xdaten.IndexAttribute_Name1aValue);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Revision1, _Xdaten.IndexAttribute_Revision1Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Date2, _Xdaten.IndexAttribute_Date2Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name2, _Xdaten.IndexAttribute_Name2Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name2a, _Xdaten.IndexAttribute_Name2aValue);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Revision2, _Xdaten.IndexAttribute_Revision2Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Date3, _Xdaten.IndexAttribute_Date3Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name3, _Xdaten.IndexAttribute_Name3Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name3a, _Xdaten.IndexAttribute_Name3aValue);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Revision3, _Xdaten.IndexAttribute_Revision3Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Date4, _Xdaten.IndexAttribute_Date4Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name4, _Xdaten.IndexAttribute_Name4Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name4a, _Xdaten.IndexAttribute_Name4aValue);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Revision4, _Xdaten.IndexAttribute_Revision4Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Date5, _Xdaten.IndexAttribute_Date5Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name5, _Xdaten.IndexAttribute_Name5Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name5a, _Xdaten.IndexAttribute_Name5aValue);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Revision5, _Xdaten.IndexAttribute_Revision5Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Date6, _Xdaten.IndexAttribute_Date6Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name6, _Xdaten.IndexAttribute_Name6Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name6a, _Xdaten.IndexAttribute_Name6aValue);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Revision6, _Xdaten.IndexAttribute_Revision6Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Date7, _Xdaten.IndexAttribute_Date7Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name7, _Xdaten.IndexAttribute_Name7Value);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Name7a, _Xdaten.IndexAttribute_Name7aValue);
                        _newAttValues.Add(_Xdaten.IndexAttribute_Revision7, _Xdaten.IndexAttribute_Revision7Value);

                        // bydata nach data ändern
                        List<string> _toDel = new List<string>();
                        // The keys are copied to a list because values are reassigned inside the
                        // loop. A value "BYDATA|Name" is replaced by the property Name of the
                        // Assignment, read by reflection, so "BYDATA|New" yields _assignment.New.
                        // GetProperty returns null for an unknown name, and the GetValue call on
                        // it then throws.
                        foreach (string _att in _newAttValues.Keys.ToList())
                        {
                            string _val = _newAttValues[_att];
                            if (_val.StartsWith("BYDATA|"))
                            {
                                _val = _val.Substring("BYDATA|".Length);
                                _val = _assignment.GetType().GetProperty(_val).GetValue(_assignment, null).ToString();
                                _newAttValues[_att] = _val;
                            }
                            else if (_val == "*")
                            {
                                // A value of "*" removes the tag from the set, so that attribute
                                // is left out of dtSetAttributes; any other value is written
                                // literally. Removal waits for the second loop because the
                                // dictionary is being enumerated here.
                                _toDel.Add(_att);
                            }
                        }
                        foreach (string _att in _toDel)
                        {
                            _newAttValues.Remove(_att);
                        }

                        // Every reference of the index block receives the same value set, each
                        // opened for read and handed to dtSetAttributes.
                        foreach (ObjectId _refId in _btr.dtGetBlockreferencies(_tr, true))
                        {
                            using (BlockReference _br = (BlockReference)_tr.GetObject(_refId, OpenMode.ForRead))
                            {
                                _br.AttributeCollection.dtSetAttributes(_tr, _newAttValues);
                            }
                        }
                    }

                    #endregion Index Block

                    #region Plankopf

                    // The block found by PlankopfBlock is filled the same way, with only three
                    // tags: the second date, the second name and the revision. BYDATA and "*"
                    // behave exactly as for the index block above.
                    if (_indexBlkId != ObjectId.Null)
                    using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_indexBlkId, OpenMode.ForRead))
                    {
                        Dictionary<string, string> _newAttValues = new Dictionary<string, string>();
                        _newAttValues.Add(_Xdaten.PlankopfAttribute_Date2, _Xdaten.PlankopfAttribute_Date2Value);
                        _newAttValues.Add(_Xdaten.PlankopfAttribute_Name2, _Xdaten.PlankopfAttribute_Name2Value);
                        _newAttValues.Add(_Xdaten.PlankopfAttribute_Revision, _Xdaten.PlankopfAttribute_RevisionValue);

                        // bydata nach data ändern
                        List<string> _toDel = new List<string>();
                        foreach (string _att in _newAttValues.Keys.ToList())
                        {
                            string _val = _newAttValues[_att];
                            if (_val.StartsWith("BYDATA|"))
                            {
                                _val = _val.Substring("BYDATA|".Length);
                                _val = _assignment.GetType().GetProperty(_val).GetValue(_assignment, null).ToString();
                                _newAttValues[_att] = _val;
                            }
                            else if (_val == "*")
                            {
                                _toDel.Add(_att);
                            }
                        }
                        foreach (string _att in _toDel)
                        {
                            _newAttValues.Remove(_att);
                        }

                        foreach (ObjectId _refId in _btr.dtGetBlockreferencies(_tr, true))
                        {
                            using (BlockReference _br = (BlockReference)_tr.GetObject(_refId, OpenMode.ForRead))
                            {
                                _br.AttributeCollection.dtSetAttributes(_tr, _newAttValues);
                            }
                        }
                    }

                    #endregion Plankopf

                    #region rev

                    // Every live reference of the block named like RevBlock is erased. References
                    // already erased, directly or through an erased owner, are skipped before
                    // opening for write, since GetObject with erased objects excluded would throw
                    // on them.
                    if (_RevblkId != ObjectId.Null)
                    {
                        using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_RevblkId, OpenMode.ForRead))
                        {
                            foreach (ObjectId _refId in _btr.dtGetBlockreferencies(_tr, true))
                            {
                                if (!_refId.IsErased && !_refId.IsEffectivelyErased)
                                {
                                    using (BlockReference _br = (BlockReference)_tr.GetObject(_refId, OpenMode.ForWrite, false, true))
                                    {
                                        _br.Erase();
                                    }
                                }
                            }
                        }
                    }

                    #endregion rev

                    #region Polylinien

                    // Polylines are checked only in each layout's own block record, not inside
                    // block definitions, and only objects whose type is exactly the lightweight
                    // Polyline. A segment counts as an arc when its start or end bulge is
                    // non-zero.
                    foreach (ObjectId _lId in _db.dtGetLayouts(_tr, true))
                    {
                        using (Layout _l = (Layout)_tr.GetObject(_lId, OpenMode.ForRead))
                        {
                            using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_l.BlockTableRecordId, OpenMode.ForRead))
                            {
                                foreach (ObjectId _eId in _btr)
                                {
                                    if (!_eId.IsEffectivelyErased && !_eId.IsErased)
                                    {
                                        using (DBObject _dbOb = _tr.GetObject(_eId, OpenMode.ForRead, false, true))
                                        {
                                            if (_dbOb.GetType() == typeof(Polyline))
                                            {
                                                int _count = 0;
                                                Polyline _pl = (Polyline)_dbOb;
                                                foreach (PolyLineSegmentInfo _plsi in _pl.dtGetSegmentInfo())
                                                {
                                                    if (_plsi.StartBulge != 0 || _plsi.EndBulge != 0) _count++;
                                                }
                                                // A polyline with at least PolyArcCount arc segments
                                                // is erased. With PolyArcCount 3, a polyline of one
                                                // line and three arcs counts 3 and is erased, one
                                                // with two arcs stays. A PolyArcCount of 0 or less
                                                // erases every polyline reached, since the count
                                                // starts at 0.
                                                if (_count >= _Xdaten.PolyArcCount)
                                                {
                                                    // del pl
                                                    _pl.UpgradeOpen();
                                                    _pl.Erase(true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion Polylinien

                    // The transaction is committed and closed before SaveAs, so the saved file
                    // holds all edits made above.
                    _tr.Commit();
                }
                try
                {
                    // An existing target file is deleted first; a failed delete is ignored and
                    // SaveAs still runs. An Autodesk runtime exception from the save is caught and
                    // dropped, so the caller gets no signal of it; other exception types still
                    // propagate.
                    if (System.IO.File.Exists(_s))
                    {
                        try
                        {
                            System.IO.File.Delete(_s);
                        }
                        catch
                        { }
                    }
                    _db.SaveAs(_s, DwgVersion.Current);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {

                }
            }
        }

        /// <summary>
        /// Spreadsheet-driven batch run: the user picks the folder holding the drawings and a
        /// workbook of CreateDatensatz rows. Each listed drawing is moved into a new timestamped
        /// subfolder of that folder, its block attributes are filled from its row, and one line per
        /// file goes into log.txt in the subfolder.
        /// </summary>
        public static void RunNewByCopy2(bool _ExportToAutoCAD, bool _Batch)
        {
            #region Settings

            _Settings = Teltedex.Properties.Settings.Default;

            #endregion Settings

            #region myInit

            _myInit();

            #endregion myInit

            #region flFilenames

            string _selectedDirectory = "";
            // When the fixed workbook exists, the folder dialog starts at its folder and the file
            // dialog preselects it; otherwise the file dialog only starts in the chosen folder.
            string _PathExcel = @"D:\#Data\Projects\10 DwgNewByCopy\P2-18\";
            string _xlsFile = _PathExcel + "P2-18.xlsm";

            using (FolderBrowserDialog _fbd = new FolderBrowserDialog())
            {
                _fbd.Description = "Select the (output) directory, that contains all drawings";
                if (System.IO.File.Exists(_xlsFile))
                {
                    _fbd.SelectedPath = _PathExcel;
                }
                _fbd.ShowNewFolderButton = false;
                if (_fbd.ShowDialog() == DialogResult.OK)
                {
                    _selectedDirectory = _fbd.SelectedPath;
                }
            }

            // Cancelling the folder dialog ends the run before anything is created. Cancelling the
            // file dialog does not: the list stays empty, and a timestamped folder with an empty
            // log.txt is still created.
            if (_selectedDirectory == "") return;

            OpenFileDialog _dialog = new OpenFileDialog();
            _dialog.InitialDirectory = _selectedDirectory;
            if (System.IO.File.Exists(_xlsFile))
            {
                _dialog.FileName = _xlsFile;
            }


            List<Teltedex.NewByCopy.Objects.CreateDatensatz> _toWorkItems = new List<Teltedex.NewByCopy.Objects.CreateDatensatz>();
            if (_dialog.ShowDialog() == DialogResult.OK)
            {
                _toWorkItems = Teltedex.NewByCopy.Objects.CreateDatensatz.IMPORT(_dialog.FileName);
            }

            // The subfolder name joins the current culture's short date and long time; colons
            // become dashes because ':' is not allowed in Windows folder names.
            string _newDir = DateTime.Now.ToShortDateString().Replace(".", ".") + " " + DateTime.Now.ToLongTimeString().Replace(".", ".").Replace(":", "-");

            System.IO.DirectoryInfo _di = new System.IO.DirectoryInfo(_selectedDirectory);
            System.IO.DirectoryInfo _diTarget = null;

            // Any failure to create the subfolder ends the run silently, with no drawing moved.
            try
            {
                _diTarget = _di.CreateSubdirectory(_newDir);
            }
            catch { }

            if (_diTarget == null)
            {
                return;
            }

            _selectedDirectory += _selectedDirectory.EndsWith("\\") ? "" : "\\";
            string _targetDirectory = _diTarget.FullName;
            _targetDirectory += _targetDirectory.EndsWith("\\") ? "" : "\\";

            // All with a lambda that always returns true visits every item, acting as a ForEach.
            // Each drawing is looked up as OLD_FILENAME plus ".dwg" in the chosen folder and
            // moved, not copied, to Filename plus ".dwg" in the subfolder, so it leaves the source
            // folder. A missing source or a failed move, for example onto an existing target, sets
            // NewFileCopied to false.
            _toWorkItems.All(a =>
            {
                a.OriginalFile = _selectedDirectory + a.OLD_FILENAME + ".dwg";
                if (System.IO.File.Exists(a.OriginalFile))
                {
                    a.NewFile = _targetDirectory + a.Filename + ".dwg";
                    try
                    {
                        System.IO.File.Move(a.OriginalFile, a.NewFile);
                        a.NewFileCopied = true;
                    }
                    catch
                    {
                        a.NewFileCopied = false;
                    }
                }
                else
                {
                    a.NewFileCopied = false;
                }
                return true;
            });


            #endregion flFilenames

            #region kontrollieren ob vorhanden

            // Items whose file was not moved are dropped. Every remaining item then has a distinct
            // NewFile, because a second item with the same target name fails its move once the
            // first has created that file; this keeps the First lookup in the loop below exact.
            List<Teltedex.NewByCopy.Objects.CreateDatensatz> _toDelete = new List<Teltedex.NewByCopy.Objects.CreateDatensatz>();
            if (_toWorkItems.Any(a => { return !(a.NewFileCopied); }))
            {
                _toDelete = _toWorkItems.Where(a => { return !(a.NewFileCopied); }).ToList();
            }
            _toDelete.All(a =>
            {
                _toWorkItems.Remove(a);
                return true;
            });

            #endregion kontrollieren ob vorhanden

            #region Stream
            string _LogEntry = "";
            bool _LogVersuchen = true;
            // The paths are sorted once and drive both the status dialog list and the processing
            // loop, so each PerformStep matches the item added at the same position.
            List<string> _FileNames = _toWorkItems.Select(n => n.NewFile).ToList();
            _FileNames.Sort();
            // The log is created or overwritten in the new subfolder and stays open for the whole
            // run.
            using (System.IO.StreamWriter _sw = new System.IO.StreamWriter(_targetDirectory + "log.txt"))
            {
                StatusDialogByLisp.SD_Initialize(acMain.acMain._ToolName, "Was wird gemacht", "Zeichnungen");
                foreach (string _item in _FileNames)
                {
                    StatusDialogByLisp.SD_AddItem(_item);
                }
                foreach (string _f in _FileNames)
                {
                    _LogEntry = _f;
                    // A side database without default content and without a document, so the
                    // drawing is never opened in the editor. _LogVersuchen is set to true and not
                    // changed, so files are read with ReadWrite sharing and every readable drawing
                    // is saved in the finally block.
                    using (Database _db = new Database(false, false))
                    {
                        Boolean _CloseDWG = false;
                        Boolean _FehlerMeldung = false;
                        try
                        {
                            // A read failure is logged as [001] and sets _CloseDWG, which keeps
                            // the finally block from saving or closing that database.
                            _db.ReadDwgFile(_f, _LogVersuchen ? System.IO.FileShare.ReadWrite : System.IO.FileShare.Read, true, "");
                            try
                            {
                                // The row is found by its moved path, which is unique after the
                                // filtering above. The helper's return value, true on failure,
                                // becomes this step's error flag.
                                _FehlerMeldung = BatchWork2(_db, _f, _toWorkItems.First(a => a.NewFile == _f), ref _LogEntry);
                            }
                            catch (System.Exception _e)
                            {
                                _LogEntry += "\t*ERROR*[002]: " + _e.Message;
                                _FehlerMeldung = true;
                            }
                        }
                        catch (System.Exception _e)
                        {
                            _LogEntry += "\t*ERROR*[001]: " + _e.Message;
                            _FehlerMeldung = true;
                            _CloseDWG = true;
                        }
                        finally
                        {
                            // The save runs in finally, so a drawing is written back even when the
                            // edit step failed. In that case the log line also carries the error
                            // text. A drawing that could not be read is not saved.
                            if (_LogVersuchen && !_CloseDWG)
                            {
                                try
                                {
                                    _db.SaveAs(_f, DwgVersion.Current);
                                }
                                catch (System.Exception _e)
                                {
                                    _LogEntry += "\t*ERROR*[003]: " + _e.Message;
                                    _FehlerMeldung = true;
                                }
                                try
                                {
                                    _db.CloseInput(true);
                                }
                                catch { }
                            }
                            // Exactly one log line is written per file, starting with the path,
                            // followed by any error tags from [001] to [003] and the edit's [W01].
                            _sw.WriteLine(_LogEntry);
                        }
                        // The step is marked as failed when any of [001], [002], [003] or [W01]
                        // was logged for this file.
                        StatusDialogByLisp.SD_PerformStep(_FehlerMeldung);
                    }
                }
                StatusDialogByLisp.SD_Close(true);
                _sw.Close();
                _sw.Dispose();
            }

            #endregion Stream
        }

        /// <summary>
        /// Wraps one drawing's edit and reports failure through the return value and, as [W01], in
        /// the caller's log entry. Its exception is caught here, so the caller's [002] handler does
        /// not see it.
        /// </summary>
        private static Boolean BatchWork2(Database _selectedDB, string _dwgFullPath, Teltedex.NewByCopy.Objects.CreateDatensatz _daten, ref string _LogEntry)
        {
            Boolean _erg = false;
            try
            {
                // When the edit throws, its transaction is disposed uncommitted, so the drawing
                // comes back unchanged and the caller still saves it under its new name.
                RunNewByCopy2(_selectedDB, _dwgFullPath, _daten);
            }
            catch (System.Exception _e)
            {
                _LogEntry += "\t*ERROR*[W01]: " + _e.Message;
                _erg = true;
            }
            return _erg;
        }

        /// <summary>
        /// Writes one value set, taken from the row's Datarow, into every attributed block
        /// reference placed directly in model space or a layout. Only entries with a non-blank
        /// attribute name contribute; for a repeated name the first value wins, compared
        /// case-sensitively as ContainsKey does with the default comparer.
        /// </summary>
        public static void RunNewByCopy2(Database _db, string _FileName, Teltedex.NewByCopy.Objects.CreateDatensatz _CDdaten)
        {
            Dictionary<string, string> _newAttValues = new Dictionary<string, string>();
            _CDdaten.Datarow.Where(a => a.Attribute.Trim() != "").All(a =>
            {
                if (!(_newAttValues.ContainsKey(a.Attribute)))
                {
                    _newAttValues.Add(a.Attribute, a.Value);
                }
                return true;
            });
            List<string> _AttributeNames = _CDdaten.Datarow.Select(n => n.Attribute.ToUpper()).ToList();

            using (Transaction _tr = _db.TransactionManager.StartTransaction())
            {
                #region Blockattribute

                // in ModelSpace oder in jedem Layout
                _db.dtGetLayoutsBlockTableRecords(_tr).dtToList().All(_btrId =>
                {
                    using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_btrId, OpenMode.ForRead))
                    {
                        foreach (ObjectId _id in _btr)
                        {
                            using (Entity _e = (Entity)_tr.GetObject(_id, OpenMode.ForRead, false, true))
                            {
                                if (_e.GetType() == typeof(BlockReference))
                                {
                                    BlockReference _br = (BlockReference)_e;
                                    if (_br.AttributeCollection != null && _br.AttributeCollection.Count > 0)
                                    {
                                        _br.AttributeCollection.dtSetAttributes(_tr, _newAttValues);
                                    }
                                }
                            }
                        }
                    }
                    return true;
                });

                #endregion Blockattribute

                // One commit at the end; an exception before it discards all attribute changes of
                // this drawing.
                _tr.Commit();
            }
        }

        /// <summary>
        /// Batch run for CopyDatensatz rows. It differs from RunNewByCopy2 in that the folder
        /// dialog has no preset, target names carry sheet and revision, and the per-drawing edit
        /// also renames blocks and texts from OLD to NEW and applies DerivateDaten to the index and
        /// revision blocks.
        /// </summary>
        public static void RunNewByCopy(bool _ExportToAutoCAD, bool _Batch)
        {
            #region Settings

            _Settings = Teltedex.Properties.Settings.Default;

            #endregion Settings

            #region myInit

            _myInit();

            #endregion myInit

            #region flFilenames

            string _selectedDirectory = "";
            using (FolderBrowserDialog _fbd = new FolderBrowserDialog())
            {
                _fbd.Description = "Select the (output) directory, that contains all drawings";
                _fbd.ShowNewFolderButton = false;
                if (_fbd.ShowDialog() == DialogResult.OK)
                {
                    _selectedDirectory = _fbd.SelectedPath;
                }
            }

            // As in the other batch run, only cancelling the folder dialog stops the run before a
            // subfolder and a log are created.
            if (_selectedDirectory == "") return;

            OpenFileDialog _dialog = new OpenFileDialog();
            _dialog.InitialDirectory = _selectedDirectory;

            List<Teltedex.NewByCopy.Objects.CopyDatensatz> _toWorkItems = new List<Teltedex.NewByCopy.Objects.CopyDatensatz>();
            if (_dialog.ShowDialog() == DialogResult.OK)
            {
                _toWorkItems = Teltedex.NewByCopy.Objects.CopyDatensatz.IMPORT(_dialog.FileName);
            }

            string _newDir = DateTime.Now.ToShortDateString().Replace(".", ".") + " " + DateTime.Now.ToLongTimeString().Replace(".", ".").Replace(":", "-");

            System.IO.DirectoryInfo _di = new System.IO.DirectoryInfo(_selectedDirectory);
            System.IO.DirectoryInfo _diTarget = null;

            try
            {
                _diTarget = _di.CreateSubdirectory(_newDir);
            }
            catch { }

            if (_diTarget == null)
            {
                return;
            }

            _selectedDirectory += _selectedDirectory.EndsWith("\\") ? "" : "\\";
            string _targetDirectory = _diTarget.FullName;
            _targetDirectory += _targetDirectory.EndsWith("\\") ? "" : "\\";

            _toWorkItems.All(a =>
            {
                a.OriginalFile = _selectedDirectory + a.OLD_FILENAME + ".dwg";
                if (System.IO.File.Exists(a.OriginalFile))
                {
                    // The new name joins Filename, SHEET and M_REV with dashes, so Filename
                    // "A100", SHEET "02" and M_REV "C" give "A100-02-C.dwg" in the new subfolder.
                    a.NewFile = _targetDirectory + a.Filename + "-" + a.SHEET + "-" + a.M_REV + ".dwg";
                    try
                    {
                        System.IO.File.Move(a.OriginalFile, a.NewFile);
                        a.NewFileCopied = true;
                    }
                    catch
                    {
                        a.NewFileCopied = false;
                    }
                }
                else
                {
                    a.NewFileCopied = false;
                }
                return true;
            });


            #endregion flFilenames

            #region kontrollieren ob vorhanden

            // Items not moved are dropped before processing, which keeps NewFile unique for the
            // row lookup passed to BatchWork below.
            List<Teltedex.NewByCopy.Objects.CopyDatensatz> _toDelete = new List<Teltedex.NewByCopy.Objects.CopyDatensatz>();
            if (_toWorkItems.Any(a => { return !(a.NewFileCopied); }))
            {
                _toDelete = _toWorkItems.Where(a => { return !(a.NewFileCopied); }).ToList();
            }
            _toDelete.All(a =>
            {
                _toWorkItems.Remove(a);
                return true;
            });

            #endregion kontrollieren ob vorhanden

            #region Daten holen

            // One DerivateDaten instance is filled by FillStandardDatas once and shared by every
            // drawing of the run, so all drawings get the same index block values and the same
            // PolyArcCount.
            DerivateDaten _XDaten = new DerivateDaten();
            _XDaten.FillStandardDatas();

            #endregion Daten holen

            #region Stream
            string _LogEntry = "";
            bool _LogVersuchen = true;
            List<string> _FileNames = _toWorkItems.Select(n => n.NewFile).ToList();
            _FileNames.Sort();
            using (System.IO.StreamWriter _sw = new System.IO.StreamWriter(_targetDirectory + "log.txt"))
            {
                StatusDialogByLisp.SD_Initialize(acMain.acMain._ToolName, "Was wird gemacht", "Zeichnungen");
                foreach (string _item in _FileNames)
                {
                    StatusDialogByLisp.SD_AddItem(_item);
                }
                foreach (string _f in _FileNames)
                {
                    _LogEntry = _f;
                    using (Database _db = new Database(false, false))
                    {
                        Boolean _CloseDWG = false;
                        Boolean _FehlerMeldung = false;
                        try
                        {
                            _db.ReadDwgFile(_f, _LogVersuchen ? System.IO.FileShare.ReadWrite : System.IO.FileShare.Read, true, "");
                            try
                            {
                                // The log codes and the save in the finally block work as in
                                // RunNewByCopy2; the row found by the moved path goes to BatchWork
                                // together with the shared DerivateDaten.
                                _FehlerMeldung = BatchWork(_db, _f, _toWorkItems.First(a => a.NewFile == _f), _XDaten, ref _LogEntry);
                            }
                            catch (System.Exception _e)
                            {
                                _LogEntry += "\t*ERROR*[002]: " + _e.Message;
                                _FehlerMeldung = true;
                            }
                        }
                        catch (System.Exception _e)
                        {
                            _LogEntry += "\t*ERROR*[001]: " + _e.Message;
                            _FehlerMeldung = true;
                            _CloseDWG = true;
                        }
                        finally
                        {
                            if (_LogVersuchen && !_CloseDWG)
                            {
                                try
                                {
                                    _db.SaveAs(_f, DwgVersion.Current);
                                }
                                catch (System.Exception _e)
                                {
                                    _LogEntry += "\t*ERROR*[003]: " + _e.Message;
                                    _FehlerMeldung = true;
                                }
                                try
                                {
                                    _db.CloseInput(true);
                                }
                                catch { }
                            }
                            _sw.WriteLine(_LogEntry);
                        }
                        StatusDialogByLisp.SD_PerformStep(_FehlerMeldung);
                    }
                }
                StatusDialogByLisp.SD_Close(true);
                _sw.Close();
                _sw.Dispose();
            }

            #endregion Stream
        }

        /// <summary>
        /// Returns true, after appending [W01] with the message, when RunNewByCopy throws. Because
        /// that edit never reached its commit, the drawing goes back unchanged, and the caller
        /// still saves it under its new name.
        /// </summary>
        private static Boolean BatchWork(Database _selectedDB, string _dwgFullPath, Teltedex.NewByCopy.Objects.CopyDatensatz _daten, DerivateDaten _Ddaten, ref string _LogEntry)
        {
            Boolean _erg = false;
            try
            {
                RunNewByCopy(_selectedDB, _dwgFullPath, _daten, _Ddaten);
            }
            catch (System.Exception _e)
            {
                _LogEntry += "\t*ERROR*[W01]: " + _e.Message;
                _erg = true;
            }
            return _erg;
        }

        /// <summary>
        /// Applies one CopyDatensatz row to a drawing in one transaction. It renames blocks, adds
        /// missing attribute definitions and references, writes the row's values, and replaces OLD
        /// by NEW in texts of block definitions and layouts. It then fills the index block, erases
        /// revision block references and erases polylines with many arcs. Later steps see the block
        /// names already renamed.
        /// </summary>
        public static void RunNewByCopy(Database _db, string _FileName, Teltedex.NewByCopy.Objects.CopyDatensatz _CDdaten, DerivateDaten _Xdaten)
        {
            // The row's attribute names in upper case; each block's attribute definitions are
            // compared against this list to find the tags it lacks.
            List<string> _AttributeNames = _CDdaten.Datarow.Select(n => n.Attribute.ToUpper()).ToList();

            using (Transaction _tr = _db.TransactionManager.StartTransaction())
            {
                #region Dynamic-Blöcke bei Bedarf umbenennen, allgemein vorher alle Blocknamen holen, damit diese Aktion sicher nicht gestört wird.

                // Block names are fetched as a list before any rename, so renaming does not change
                // the set being enumerated. Every occurrence of OLD in a name is replaced, matched
                // case-sensitively.
                _db.dtGetBlockNames(_tr, true).All(a =>
                {
                    if (a.Contains(_CDdaten.OLD))
                    {
                        using (BlockTableRecord _btr = _db.dtGetBlockTableRecord(_tr, a))
                        {
                            _btr.Name = _btr.Name.Replace(_CDdaten.OLD, _CDdaten.NEW);
                        }
                    }
                    return true;
                });

                #endregion Dynamic-Blöcke bei Bedarf umbenennen, allgemein vorher alle Blocknamen holen, damit diese Aktion sicher nicht gestört wird.

                #region fehlende Attribut sicherstellen

                // Names are fetched again and now include the renamed blocks. Attributes are added
                // only to ordinary blocks that already have attribute definitions and are neither
                // external or overlay references nor layouts.
                _db.dtGetBlockNames(_tr, true).All(a =>
                {
                    using (BlockTableRecord _btr = _db.dtGetBlockTableRecord(_tr, a))
                    {
                        if (_btr.HasAttributeDefinitions && !_btr.IsFromExternalReference && !_btr.IsFromOverlayReference && !_btr.IsLayout)
                        {
                            // Reference ids are taken before the new definitions are appended;
                            // GetBlockReferenceIds with directOnly false also returns references
                            // nested inside other blocks.
                            ObjectIdCollection _blockrefs = _btr.GetBlockReferenceIds(false, false);
                            List<string> _AttNames = _btr.dtGetAttributeDefinitions(_tr, false).Select(n => n.Value.ToUpper()).ToList();
                            // Except yields the row names absent from the block's upper-cased
                            // definition list, with duplicates removed. Row names TITLE and SHEET
                            // against a list holding TITLE give only SHEET, which becomes an
                            // invisible definition whose tag and prompt are that name.
                            _AttributeNames.Except(_AttNames).ToList().All(na =>
                            {
                                using (AttributeDefinition _ad = new AttributeDefinition())
                                {
                                    _ad.SetDatabaseDefaults(_db);
                                    _ad.Tag = na;
                                    _ad.Prompt = na;
                                    _ad.Invisible = true;
                                    _btr.AppendEntity(_ad);
                                    _tr.AddNewlyCreatedDBObject(_ad, true);
                                    // Each collected reference without an attribute of that tag,
                                    // compared case-insensitively, gets a new AttributeReference
                                    // built from the definition and placed through the reference's
                                    // block transform. Any failure for one reference, such as
                                    // opening it for write, is swallowed, so that reference simply
                                    // stays without the attribute.
                                    foreach (ObjectId _id in _blockrefs)
                                    {
                                        try
                                        {
                                            using (BlockReference _br = (BlockReference)_tr.GetObject(_id, OpenMode.ForWrite))
                                            {
                                                if (!(_br.dtGetAttributes(_tr).Any(dw => dw.Key.ToUpper() == na.ToUpper())))
                                                {
                                                    using (AttributeReference _attRef = new AttributeReference())
                                                    {
                                                        _attRef.SetAttributeFromBlock(_ad, _br.BlockTransform);
                                                        _attRef.Position = _ad.Position.TransformBy(_br.BlockTransform);
                                                        _br.AttributeCollection.AppendAttribute(_attRef);
                                                        _tr.AddNewlyCreatedDBObject(_attRef, true);
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        { }
                                    }
                                }
                                return true;
                            });

                            // Every reference of such a block then receives all row values. Keys
                            // are upper-cased, so two row names differing only in case make
                            // Dictionary.Add throw, which ends the whole edit with [W01]. The
                            // value set is rebuilt for each reference.
                            _btr.dtGetBlockreferencies(_tr, true).dtToList().All(_brId =>
                            {
                                Dictionary<string, string> _newAttValues = new Dictionary<string, string>();
                                _CDdaten.Datarow.Select(n => new KeyValuePair<string, string>(n.Attribute.ToUpper(), n.Value)).All(kvp =>
                                {
                                    _newAttValues.Add(kvp.Key.ToUpper(), kvp.Value);
                                    return true;
                                });

                                using (BlockReference _br = (BlockReference)_tr.GetObject(_brId, OpenMode.ForRead))
                                {
                                    _br.AttributeCollection.dtSetAttributes(_tr, _newAttValues);
                                }
                                return true;
                            });
                        }

                        // This text pass runs for every block name, not only attributed ones, and
                        // replaces OLD by NEW in the four text types inside each block definition,
                        // with the same exact-type dispatch and ordinal matching as the layout
                        // pass below.
                        foreach (ObjectId _id in _btr)
                        {
                            using (Entity _e = (Entity)_tr.GetObject(_id, OpenMode.ForRead, false, true))
                            {
                                #region MText

                                if (_e.GetType() == typeof(MText))
                                {
                                    MText _mt = (MText)_e;
                                    if (_mt.Contents.Contains(_CDdaten.OLD))
                                    {
                                        _mt.UpgradeOpen();
                                        _mt.Contents = _mt.Contents.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion MText

                                #region DBText

                                else if (_e.GetType() == typeof(DBText))
                                {
                                    DBText _mt = (DBText)_e;
                                    if (_mt.TextString.Contains(_CDdaten.OLD))
                                    {
                                        _mt.UpgradeOpen();
                                        _mt.TextString = _mt.TextString.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion DBText

                                #region AttributeReference

                                else if (_e.GetType() == typeof(AttributeReference))
                                {
                                    AttributeReference _ar = (AttributeReference)_e;
                                    if (_ar.TextString.Contains(_CDdaten.OLD))
                                    {
                                        _ar.UpgradeOpen();
                                        _ar.TextString = _ar.TextString.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion AttributeReference

                                #region AttributeDefinition

                                else if (_e.GetType() == typeof(AttributeDefinition))
                                {
                                    AttributeDefinition _ad = (AttributeDefinition)_e;
                                    if (_ad.TextString.Contains(_CDdaten.OLD))
                                    {
                                        _ad.UpgradeOpen();
                                        _ad.TextString = _ad.TextString.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion AttributeDefinition
                            }
                        }
                    }
                    return true;
                });

                #endregion fehlende Attribut sicherstellen

                #region Texte ersetzen

                // in ModelSpace oder in jedem Layout
                _db.dtGetLayoutsBlockTableRecords(_tr).dtToList().All(_btrId =>
                {
                    using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_btrId, OpenMode.ForRead))
                    {
                        foreach (ObjectId _id in _btr)
                        {
                            using (Entity _e = (Entity)_tr.GetObject(_id, OpenMode.ForRead, false, true))
                            {
                                #region MText

                                if (_e.GetType() == typeof(MText))
                                {
                                    MText _mt = (MText)_e;
                                    if (_mt.Contents.Contains(_CDdaten.OLD))
                                    {
                                        _mt.UpgradeOpen();
                                        _mt.Contents = _mt.Contents.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion MText

                                #region DBText

                                else if (_e.GetType() == typeof(DBText))
                                {
                                    DBText _mt = (DBText)_e;
                                    if (_mt.TextString.Contains(_CDdaten.OLD))
                                    {
                                        _mt.UpgradeOpen();
                                        _mt.TextString = _mt.TextString.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion DBText

                                #region AttributeReference

                                else if (_e.GetType() == typeof(AttributeReference))
                                {
                                    AttributeReference _ar = (AttributeReference)_e;
                                    if (_ar.TextString.Contains(_CDdaten.OLD))
                                    {
                                        _ar.UpgradeOpen();
                                        _ar.TextString = _ar.TextString.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion AttributeReference

                                #region AttributeDefinition

                                else if (_e.GetType() == typeof(AttributeDefinition))
                                {
                                    AttributeDefinition _ad = (AttributeDefinition)_e;
                                    if (_ad.TextString.Contains(_CDdaten.OLD))
                                    {
                                        _ad.UpgradeOpen();
                                        _ad.TextString = _ad.TextString.Replace(_CDdaten.OLD, _CDdaten.NEW);
                                    }
                                }

                                #endregion AttributeDefinition
                            }
                        }
                    }
                    return true;
                });

                #endregion Texte ersetzen

                #region PlankopfWerte ersetzen

                // The three records are found by case-insensitive name, and the search stops as
                // soon as all three have been found.
                ObjectId _PlankopfBlkId = ObjectId.Null;
                ObjectId _IndexBlkId = ObjectId.Null;
                ObjectId _RevisionBlkId = ObjectId.Null;
                foreach (ObjectId _id in _db.dtGetAllBlockTableRecordsAndLayouts(_tr))
                {
                    using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_id, OpenMode.ForRead))
                    {
                        if (_btr.Name.ToUpper() == _Xdaten.IndexBlock.ToUpper())
                        {
                            _IndexBlkId = _id;
                        }
                        if (_btr.Name.ToUpper() == _Xdaten.RevBlock.ToUpper())
                        {
                            _RevisionBlkId = _id;
                        }
                        if (_btr.Name.ToUpper() == _Xdaten.PlankopfBlock.ToUpper())
                        {
                            _PlankopfBlkId = _id;
                        }
                    }
                    if (_PlankopfBlkId != ObjectId.Null && _IndexBlkId != ObjectId.Null && _RevisionBlkId != ObjectId.Null) break;
                }

                #region Index Block

                // Same 28 tags as in RunDrawingDerivate, so the same rule holds: every tag name
                // must be set and distinct, or Dictionary.Add throws and the whole edit is
                // discarded.
                if (_IndexBlkId != ObjectId.Null)
                using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_IndexBlkId, OpenMode.ForRead))
                {
                    Dictionary<string, string> _newAttValues = new Dictionary<string, string>();
                    _newAttValues.Add(_Xdaten.IndexAttribute_Date1, _Xdaten.IndexAttribute_Date1Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name1, _Xdaten.IndexAttribute_Name1Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name1a, _Xdaten.IndexAttribute_Name1aValue);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Revision1, _Xdaten.IndexAttribute_Revision1Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Date2, _Xdaten.IndexAttribute_Date2Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name2, _Xdaten.IndexAttribute_Name2Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name2a, _Xdaten.IndexAttribute_Name2aValue);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Revision2, _Xdaten.IndexAttribute_Revision2Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Date3, _Xdaten.IndexAttribute_Date3Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name3, _Xdaten.IndexAttribute_Name3Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name3a, _Xdaten.IndexAttribute_Name3aValue);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Revision3, _Xdaten.IndexAttribute_Revision3Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Date4, _Xdaten.IndexAttribute_Date4Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name4, _Xdaten.IndexAttribute_Name4Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name4a, _Xdaten.IndexAttribute_Name4aValue);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Revision4, _Xdaten.IndexAttribute_Revision4Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Date5, _Xdaten.IndexAttribute_Date5Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name5, _Xdaten.IndexAttribute_Name5Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name5a, _Xdaten.IndexAttribute_Name5aValue);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Revision5, _Xdaten.IndexAttribute_Revision5Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Date6, _Xdaten.IndexAttribute_Date6Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name6, _Xdaten.IndexAttribute_Name6Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name6a, _Xdaten.IndexAttribute_Name6aValue);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Revision6, _Xdaten.IndexAttribute_Revision6Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Date7, _Xdaten.IndexAttribute_Date7Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name7, _Xdaten.IndexAttribute_Name7Value);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Name7a, _Xdaten.IndexAttribute_Name7aValue);
                    _newAttValues.Add(_Xdaten.IndexAttribute_Revision7, _Xdaten.IndexAttribute_Revision7Value);

                    // bydata nach data ändern
                    List<string> _toDel = new List<string>();
                    // Here BYDATA is resolved from the row instead of an object property:
                    // "BYDATA|SHEET" takes the Value of the first row attribute named SHEET,
                    // ignoring case. Without such a row the bare name after the prefix, here
                    // "SHEET", is written instead. "*" again leaves the tag out of the value set.
                    foreach (string _att in _newAttValues.Keys.ToList())
                    {
                        string _val = _newAttValues[_att];
                        if (_val.StartsWith("BYDATA|"))
                        {
                            _val = _val.Substring("BYDATA|".Length);
                            if (_CDdaten.Datarow.Any(a => a.Attribute.ToUpper() == _val.ToUpper()))
                            {
                                _val = _CDdaten.Datarow.First(a => a.Attribute.ToUpper() == _val.ToUpper()).Value;
                            }
                            _newAttValues[_att] = _val;
                        }
                        else if (_val == "*")
                        {
                            _toDel.Add(_att);
                        }
                    }
                    foreach (string _att in _toDel)
                    {
                        _newAttValues.Remove(_att);
                    }

                    foreach (ObjectId _refId in _btr.dtGetBlockreferencies(_tr, true))
                    {
                        using (BlockReference _br = (BlockReference)_tr.GetObject(_refId, OpenMode.ForRead))
                        {
                            _br.AttributeCollection.dtSetAttributes(_tr, _newAttValues);
                        }
                    }
                }

                #endregion Index Block

                #region rev

                // As in RunDrawingDerivate, every reference of the revision block that is not
                // already erased is erased.
                if (_RevisionBlkId != ObjectId.Null)
                {
                    using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_RevisionBlkId, OpenMode.ForRead))
                    {
                        foreach (ObjectId _refId in _btr.dtGetBlockreferencies(_tr, true))
                        {
                            if (!_refId.IsErased && !_refId.IsEffectivelyErased)
                            {
                                using (BlockReference _br = (BlockReference)_tr.GetObject(_refId, OpenMode.ForWrite, false, true))
                                {
                                    _br.Erase();
                                }
                            }
                        }
                    }
                }

                #endregion rev

                #endregion PlankopfWerte ersetzen

                #region Polylinien

                // Same polyline rule as in RunDrawingDerivate, using the shared PolyArcCount:
                // lightweight polylines in each layout record with at least that many bulged
                // segments are erased.
                foreach (ObjectId _lId in _db.dtGetLayouts(_tr, true))
                {
                    using (Layout _l = (Layout)_tr.GetObject(_lId, OpenMode.ForRead))
                    {
                        using (BlockTableRecord _btr = (BlockTableRecord)_tr.GetObject(_l.BlockTableRecordId, OpenMode.ForRead))
                        {
                            foreach (ObjectId _eId in _btr)
                            {
                                if (!_eId.IsEffectivelyErased && !_eId.IsErased)
                                {
                                    using (DBObject _dbOb = _tr.GetObject(_eId, OpenMode.ForRead, false, true))
                                    {
                                        if (_dbOb.GetType() == typeof(Polyline))
                                        {
                                            int _count = 0;
                                            Polyline _pl = (Polyline)_dbOb;
                                            foreach (PolyLineSegmentInfo _plsi in _pl.dtGetSegmentInfo())
                                            {
                                                if (_plsi.StartBulge != 0 || _plsi.EndBulge != 0) _count++;
                                            }
                                            if (_count >= _Xdaten.PolyArcCount)
                                            {
                                                // del pl
                                                _pl.UpgradeOpen();
                                                _pl.Erase(true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion Polylinien

                // One commit for all steps; an exception anywhere above discards everything done
                // to this drawing.
                _tr.Commit();
            }
        }

        /// <summary>
        /// Interactive entry point on the active drawing's database. The outer transaction stays
        /// open around the whole run, and the inner transactions nest inside it. It is committed
        /// at the end, so their edits stay in the drawing.
        /// </summary>
        public static void RunTool(bool _ExportToAutoCAD, bool _Batch)
        {
            #region Settings

            _Settings = Teltedex.Properties.Settings.Default;

            #endregion Settings

            #region myInit

            _myInit();

            #endregion myInit

            using (var tr = Teltedex.ToolMain.mInitialize._db.TransactionManager.StartTransaction())
            {
                RunTool(Teltedex.ToolMain.mInitialize._db);
                tr.Commit();
            }
        }

        /// <summary>
        /// Asks for a spreadsheet, a template drawing and an export folder. It renames the
        /// database's blocks from the Part_Number and Filename columns, attaches every column as an
        /// invisible attribute, and merges blocks that end up with the same name. Each remaining
        /// block is written into its own drawing built from the template. A cancelled dialog or a
        /// missing file ends the run before the drawing changes.
        /// </summary>
        public static void RunTool(Database _db)
        {

            #region Settings

            _Settings = Teltedex.Properties.Settings.Default;

            #endregion Settings

            #region get DataTable
            // The column holding the part numbers; every row must have it, or the lookups below
            // throw KeyNotFoundException.
            string _NameText = "Part_Number";

            // The dialogs start in the folder of the active document, read from DWGPREFIX, with a
            // trailing backslash ensured.
            string _path = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("DWGPREFIX").ToString();
            _path += _path.EndsWith("\\") ? "" : "\\";

            string _selectedFile = frmsExtensions.StandardDialogs.dtOpenFileDialog(Assembly.GetExecutingAssembly(),
                new List<frmsExtensions.FileExtension> { frmsExtensions.StandardFileExtensions.Excel2010 },
                _path);
            if (_selectedFile == "" || !System.IO.File.Exists(_selectedFile))
            {
                return;
            }

            string _SelectedDrawing = frmsExtensions.StandardDialogs.dtOpenFileDialog(Assembly.GetExecutingAssembly(),
                new List<frmsExtensions.FileExtension> { frmsExtensions.StandardFileExtensions.AutoCADDrawing, frmsExtensions.StandardFileExtensions.AutoCADTemplate }, _path);

            if (_SelectedDrawing == "" || !System.IO.File.Exists(_SelectedDrawing))
            {
                return;
            }

            List<csExtensions.XLSDaten> _DataList = new List<csExtensions.XLSDaten>();

            // Only the first table of the first imported result is used. Every row becomes a
            // dictionary from column name to trimmed cell text, so DBNull cells become empty
            // strings.
            DataTable _myTable = csExtensions.XLSImport.IMPORT(_selectedFile, true).First().Daten.Tables[0];
            List<Dictionary<string, string>> _DTable = new List<Dictionary<string, string>>();
            List<string> _ColumnNames = new List<string>();

            foreach (DataColumn _dc in _myTable.Columns)
            {
                _ColumnNames.Add(_dc.ColumnName);
            }

            for (int i = 0; i < _myTable.Rows.Count; i++)
            {
                DataRow _dr = _myTable.Rows[i];

                Dictionary<string, string> _dict = new Dictionary<string, string>();
                foreach (string _c in _ColumnNames)
                {
                    _dict.Add(_c, _dr[_c].ToString().Trim());
                }
                _DTable.Add(_dict);
            }
            #endregion

            FolderBrowserDialog _FSP = new FolderBrowserDialog();
            _FSP.Description = "Directory for saving exported blocks";
            _FSP.SelectedPath = _path;
            if (_FSP.ShowDialog() == DialogResult.OK)
            {
                // alte blocknamen - neue blocknamen
                Dictionary<string, string> _names = new Dictionary<string, string>();
                // _names maps every original block name to its new name; _attlist holds, per new
                // name, the attribute values used when that block is exported.
                Dictionary<string, Dictionary<string, string>> _attlist = new Dictionary<string, Dictionary<string, string>>();

                // Umbenennungsliste erstellen
                using (Transaction _tr = _db.TransactionManager.StartTransaction())
                {
                    // alle blocknamen holen
                    List<string> _blocks = _db.dtGetBlockNames(_tr, false);
                    // Sorting decides which block becomes the target when several map to one new
                    // name: the first in sorted order.
                    _blocks.Sort();
                    // _blocksNewname maps a new name to the record id of that first block;
                    // _blocksOldname maps each original name to its references.
                    Dictionary<string, ObjectId> _blocksNewname = new Dictionary<string, ObjectId>();
                    Dictionary<string, ObjectIdCollection> _blocksOldname = new Dictionary<string, ObjectIdCollection>();

                    // A transaction nested in _tr; its commit below hands its work to _tr, which
                    // commits only after the purge.
                    using (Transaction _Btr = _db.TransactionManager.StartTransaction())
                    {
                        foreach (string _blockname in _blocks)
                        {
                            // The base name is the text before the first '(' or '$', so "Pump(2)"
                            // and "Pump$1" both give "Pump"; a name with neither character is kept
                            // whole.
                            string _name = _blockname.Split('(','$')[0];
                            string _NewName = _name;
                            bool _words = false;
                            // NewName holen
                            if (_DTable.Any(a => a[_NameText].StartsWith(_name + ".")))
                            {
                                _words = true;
                                KeyValuePair<string, string> _kvp = _DTable.First(a => a[_NameText].StartsWith(_name + ".")).First(a => a.Key == "Filename");
                                _NewName = _kvp.Value;
                                if (_NewName.Trim() == "")
                                {
                                    _NewName = _name;
                                }
                                else
                                {
                                    _NewName = _NewName.Trim();
                                }
                            }

                            _names.Add(_blockname, _NewName);

                            // AttributListe
                            Dictionary<string, string> _attribdict = new Dictionary<string, string>();
                            ObjectIdCollection _keys = new ObjectIdCollection();
                            using (BlockTableRecord _ent = _db.dtGetBlockTableRecord(_Btr, _blockname))
                            {
                                // Only the first block for each new name is recorded: if "Pump(1)"
                                // and "Pump(2)" both become "Pump", the record of "Pump(1)" is the
                                // target, and the references of "Pump(2)" are later moved to it.
                                if (!_blocksNewname.ContainsKey(_NewName))
                                {
                                    _blocksNewname.Add(_NewName, _ent.ObjectId);
                                }

                                // holen der Blockreferenzen des alten Blocks
                                _keys = _ent.dtGetBlockreferencies(_Btr, true);

                                // Attribble holen der entsprechenden DatenTable
                                if (_words)
                                {
                                    // For a matched block, every column of the first row that
                                    // starts with the base name plus a dot, or equals it ignoring
                                    // case, becomes a value keyed by the upper-cased column name.
                                    // An unmatched block gets every column with an empty value.
                                    foreach (KeyValuePair<string, string> _kvp in _DTable.First(a => a[_NameText].StartsWith(_name + ".") || a[_NameText].ToUpper() == _name.ToUpper()).ToList())
                                    {
                                        _attribdict.Add(_kvp.Key.ToUpper(), _kvp.Value);
                                    }
                                }
                                else
                                {
                                    foreach (string _an in _ColumnNames)
                                    {
                                        _attribdict.Add(_an.ToUpper(), "");
                                    }
                                }
                                //attribute anlegen
                                if (!_attlist.ContainsKey(_NewName))
                                {
                                    _attlist.Add(_NewName, _attribdict);
                                }
                                // One invisible attribute definition per column is appended to the
                                // block definition, with tag and prompt set to the upper-cased
                                // column name and the cell text as its default.
                                foreach (KeyValuePair<string, string> _kvp in _attribdict)
                                {
                                    using (AttributeDefinition _ad = new AttributeDefinition())
                                    {
                                        _ad.SetDatabaseDefaults(_db);
                                        _ad.Prompt = _kvp.Key;
                                        _ad.Invisible = true;
                                        _ad.Tag = _kvp.Key;
                                        _ad.TextString = _kvp.Value;

                                        _ent.dtAppendEntity(_Btr, _ad);
                                    }
                                }

                            }
                            // References are remembered under the original name so they can be
                            // retargeted once all blocks have been handled.
                            _blocksOldname.Add(_blockname, _keys);

                            // Attribute einfügen
                            foreach (ObjectId _refers in _keys)
                            {
                                // Each reference, opened for write with locked layers forced open,
                                // first gets attribute references for the block's definitions
                                // through dtAddBlockAttributes, then receives the values from the
                                // same dictionary.
                                using (BlockReference _blkref = (BlockReference)_Btr.GetObject(_refers, OpenMode.ForWrite, false, true))
                                {
                                    // Att anlegen
                                    _blkref.dtAddBlockAttributes(_Btr);

                                    // Att setzen
                                    _blkref.AttributeCollection.dtSetAttributes(_Btr, _attribdict);
                                }
                            }
                        }
                        List<string> _blocknames = new List<string>();
                        _blocknames.AddRange(_names.Keys);
                        // Second pass: every reference of an original block is pointed at the
                        // target record of its new name; references of the target block itself
                        // keep their record.
                        foreach (string _blockkey in _blocknames)
                        {
                            // oldblockname - newblockname
                            string _blck = _names[_blockkey];
                            //blockids
                            ObjectId _bof = _blocksNewname[_blck];

                            _blocksNewname[_blockkey] = _bof;

                            // referenz auf die neuen blockziele setzen
                            foreach (ObjectId _bif in _blocksOldname[_blockkey])
                            {
                                using (BlockReference _blkrf = (BlockReference)_Btr.GetObject(_bif, OpenMode.ForWrite, false, true))
                                {
                                    _blkrf.BlockTableRecord = _bof;
                                }
                            }
                        }
                        _Btr.Commit();
                    }

                    // The purge runs in the outer transaction after the nested one has committed,
                    // so it sees the retargeted references.
                    _db.dtPurge(_tr);

                    _tr.Commit();
                }

                #region rename block

                using (Transaction _tr = _db.TransactionManager.StartTransaction())
                {
                    // Blocks still present are renamed to their new names. Every remaining name
                    // must be a key of _names, built from the names before the merge, or the
                    // lookup throws.
                    foreach (string _name in _db.dtGetBlockNames(_tr, false))
                    {
                        string _nname = _names[_name];
                        if (_nname != _name)
                        {
                            using (BlockTableRecord _btr = _db.dtGetBlockTableRecord(_tr, _name))
                            {
                                _btr.Name = _nname;
                            }
                        }
                    }

                    _tr.Commit();
                }

                #endregion rename block

                #region WBlock

                //drawing export as block begin
                #region Exportblocks

                using (Transaction _tr = _db.TransactionManager.StartTransaction())
                {
                    // Export runs over the block names after renaming, sorted, with one status
                    // dialog step per block.
                    List<string> _Blocks = _db.dtGetBlockNames(_tr, false);
                    _Blocks.Sort();

                    string _drawingFolder = _FSP.SelectedPath;
                    _drawingFolder += _drawingFolder.EndsWith("\\") ? "" : "\\";

                    StatusDialogByLisp.SD_Initialize(_ToolName, "block export", "blocks");
                    foreach (string _item in _Blocks)
                    {
                        StatusDialogByLisp.SD_AddItem(_item);
                    }
                    foreach (string _block in _Blocks)
                    {
                        Boolean _FehlerMeldung = false;

                        try
                        {
                            ObjectId _btrId = _db.dtGetBlockTableRecordId(_tr, _block);

                            ///pfad
                            string _drawingFile = _drawingFolder + _block + ".dwg";

                            // An existing export file is deleted first; if that fails, the block
                            // is skipped and its step is marked as failed.
                            Boolean _delFile = true;
                            if (System.IO.File.Exists(_drawingFile))
                            {
                                try
                                {
                                    System.IO.File.Delete(_drawingFile);
                                }
                                catch
                                {
                                    _delFile = false;
                                }
                            }

                            if (_delFile)
                            {
                                using (Database _dbExport = new Database(false, false))
                                {
                                    // Wblock copies the block definition into a new database. The
                                    // template is read again for each block, opened without
                                    // sharing, so every export starts from the unchanged template
                                    // file.
                                    using (Database _dbNew = _db.Wblock(_btrId))
                                    {
                                        _dbExport.ReadDwgFile(_SelectedDrawing, FileOpenMode.OpenForReadAndWriteNoShare, false, "");

                                        using (Transaction _Btr = _dbExport.TransactionManager.StartTransaction())
                                        {
                                            //edit the atts
                                            Dictionary<string, string> _insatts = _attlist[_block];
                                            // In the template copy, every block carrying any of
                                            // this block's attribute tags gets the values on all
                                            // its references. _attlist has an entry for each new
                                            // name set above; a missing entry throws and marks
                                            // only this block as failed.
                                            foreach (string _blockname in _dbExport.dtGetBlocksWithAttribute(_insatts.Keys.ToList(), false))
                                            {
                                                using (BlockTableRecord _btr = (BlockTableRecord)_Btr.GetObject(_dbExport.dtGetBlockTableRecordId(_Btr, _blockname), OpenMode.ForRead))
                                                {
                                                    foreach (ObjectId _insertid in _btr.dtGetBlockreferencies(_Btr, true))
                                                    {
                                                        using (BlockReference _bref = (BlockReference)_Btr.GetObject(_insertid, OpenMode.ForRead))
                                                        {
                                                            _bref.AttributeCollection.dtSetAttributes(_Btr, _insatts);
                                                        }
                                                    }
                                                }
                                            }

                                            _Btr.Commit();
                                        }

                                        // exported block in den Out-drawing kopieren
                                        _dbExport.Insert(_block, _dbNew, false);

                                        using (Transaction _trn = _dbExport.TransactionManager.StartTransaction())
                                        {
                                            // Insert block in dwg
                                            ObjectId _btrExport = _dbExport.dtGetBlockTableRecordId(_trn, _block);

                                            // If the definition exists, one reference is placed at
                                            // the origin of model space, with model space and
                                            // block units set to millimetres and a uniform scale
                                            // of 1000, and dtAddBlockAttributes then adds its
                                            // attribute references.
                                            if (_btrExport != ObjectId.Null)
                                            {
                                                using (BlockTableRecord _ms = _dbExport.dtGetModelSpace(_trn))
                                                {
                                                    _ms.Units = UnitsValue.Millimeters;
                                                    using (BlockReference _insert = new BlockReference(Point3d.Origin, _btrExport))
                                                    {
                                                        _insert.BlockUnit = UnitsValue.Millimeters;
                                                        _insert.ScaleFactors = new Scale3d(1000.0);
                                                        _ms.dtAppendEntity(_trn, _insert);
                                                        _insert.dtAddBlockAttributes(_trn);
                                                    }
                                                }
                                            }
                                            _trn.Commit();
                                        }

                                        // SaveAs writes the export file, then CloseInput releases
                                        // the template file read for this block.
                                        _dbExport.SaveAs(_drawingFile, DwgVersion.Current);
                                        _dbExport.CloseInput(true);
                                    }
                                }
                            }
                            else
                            {
                                _FehlerMeldung = true;
                            }
                        }
                        catch
                        {
                            // Any failure for one block only marks its step as failed, and the
                            // loop continues with the next block.
                            _FehlerMeldung = true;
                        }
                        StatusDialogByLisp.SD_PerformStep(_FehlerMeldung);
                    }
                    StatusDialogByLisp.SD_Close(true);
                }
                #endregion Exportblocks
                //drawing export as block end

                #endregion
            }
        }

        #endregion public Methoden
    }
}
