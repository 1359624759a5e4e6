/*
 * Holds one configuration of block and attribute names for AutoCAD drawings, plus a list of
 * Assignment records, and moves it to and from an XML file beside the plug-in assembly.
 * SelectConfig is the entry point: it picks a file from the last-used setting, a yes/no prompt or
 * an open-file dialog, then hands it to Load. Load deserializes an existing file, or writes a
 * default file through a constructor and returns null so the caller stops. FillStandardDatas only
 * changes the object in memory; Save or SaveAs must follow to keep the result.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using AcObjectExtensions;
using frmsExtensions;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Reflection;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Teltedex
{
    /// <summary>
    /// Implementation of class to store date and his generation-class
    /// </summary>
    /// <remarks></remarks>
    public class Assignment
    {
        /// <summary>
        /// Each Assignment pairs an Old and a New text with a Date_1 and a Name_1a text.
        /// InitializeNew seeds P1-15 to P1-17 and P1-18 to P1-20.
        /// </summary>
        public string Old { get; set; }
        public string New { get; set; }
        public string Date_1 { get; set; }
        public string Name_1a { get; set; }
    }

    /// <summary>
    /// Implementation of class to store configuration-masters
    /// </summary>
    /// <remarks></remarks>
    public class DerivateDaten
    {
        #region statics

        #region Filename
        /// <summary>
        /// Only a bare name; StandardConfigFullName puts the assembly folder in front of it, so the
        /// default configuration sits next to the DLL.
        /// </summary>
        private const String _FileName = "DerivateDaten.xml";
        #endregion

        #endregion

        #region internal variables

        /// <summary>
        /// Path that Save writes to. InitializeNew sets it, and so does Load after deserializing.
        /// It stays null for an instance made with the parameterless constructor.
        /// </summary>
        private String _CurrentFileName;

        /// <summary>
        /// Null until InitializeNew runs or a loaded file supplies the records.
        /// </summary>
        private List<Assignment> _Assignments;

        /// <summary>
        /// Static, so every instance shares it; SelectConfig assigns it from Settings.Default
        /// before reading LastConfigFile.
        /// </summary>
        private static Teltedex.Properties.Settings _Settings;
        #endregion

        #region internal properties

        #region CurrentFileName
        internal String CurrentFileName
        {
            get { return _CurrentFileName; }
            set { _CurrentFileName = value; }
        }
        #endregion

        #region StandardConfigFullName
        /// <summary>
        /// GetAssemblyPath returns the folder with a trailing backslash, so plain concatenation
        /// works: a folder Tools becomes Tools\DerivateDaten.xml. The path is recomputed on every
        /// read.
        /// </summary>
        public static String StandardConfigFullName
        {
            get { return GetAssemblyPath() + _FileName; }
        }
        #endregion

        #region Assignments
        public List<Assignment> Assignments
        {
            get { return _Assignments; }
            set { _Assignments = value; }
        }
        #endregion

        #endregion

        #region internal properties

        #region Data to the index of derivates

        #region IndexBlock
        /// <summary>
        /// Name of the index block; the IndexAttribute_* properties below name attributes of that
        /// block.
        /// </summary>
        internal String IndexBlock
        {
            get; set;
        }
        #endregion

        #region IndexVisibilityState
        internal String IndexVisibilityState { get; set; }
        #endregion

        #region derivat 1

        #region IndexAttribute_Date1
        /// <summary>
        /// Each derivat slot 1 to 7 has four attribute names (Date, Name, Name-a, Revision). A
        /// matching *Value property further down holds the text paired with each name.
        /// </summary>
        internal String IndexAttribute_Date1 { get; set; }
        #endregion

        #region IndexAttribute_Name1
        internal String IndexAttribute_Name1 { get; set; }
        #endregion

        #region IndexAttribute_Name1a
        internal String IndexAttribute_Name1a { get; set; }
        #endregion

        #region IndexAttribute_Revision1
        internal String IndexAttribute_Revision1 { get; set; }
        #endregion

        #endregion

        #region derivat 2

        #region IndexAttribute_Date2
        internal String IndexAttribute_Date2 { get; set; }
        #endregion

        #region IndexAttribute_Name2
        internal String IndexAttribute_Name2 { get; set; }
        #endregion

        #region IndexAttribute_Name2a
        internal String IndexAttribute_Name2a { get; set; }
        #endregion

        #region IndexAttribute_Revision2
        internal String IndexAttribute_Revision2 { get; set; }
        #endregion

        #endregion

        #region derivat 3

        #region IndexAttribute_Date3
        internal String IndexAttribute_Date3 { get; set; }
        #endregion

        #region IndexAttribute_Name3
        internal String IndexAttribute_Name3 { get; set; }
        #endregion

        #region IndexAttribute_Name3a
        internal String IndexAttribute_Name3a { get; set; }
        #endregion

        #region IndexAttribute_Revision3
        internal String IndexAttribute_Revision3 { get; set; }
        #endregion

        #endregion

        #region derivat 4

        #region IndexAttribute_Date4
        internal String IndexAttribute_Date4 { get; set; }
        #endregion

        #region IndexAttribute_Name4
        internal String IndexAttribute_Name4 { get; set; }
        #endregion

        #region IndexAttribute_Name4a
        internal String IndexAttribute_Name4a { get; set; }
        #endregion

        #region IndexAttribute_Revision4
        internal String IndexAttribute_Revision4 { get; set; }
        #endregion

        #endregion

        #region derivat 5

        #region IndexAttribute_Date5
        internal String IndexAttribute_Date5 { get; set; }
        #endregion

        #region IndexAttribute_Name5
        internal String IndexAttribute_Name5 { get; set; }
        #endregion

        #region IndexAttribute_Name5a
        internal String IndexAttribute_Name5a { get; set; }
        #endregion

        #region IndexAttribute_Revision5
        internal String IndexAttribute_Revision5 { get; set; }
        #endregion

        #endregion

        #region derivat 6

        #region IndexAttribute_Date6
        internal String IndexAttribute_Date6 { get; set; }
        #endregion

        #region IndexAttribute_Name6
        internal String IndexAttribute_Name6 { get; set; }
        #endregion

        #region IndexAttribute_Name6a
        internal String IndexAttribute_Name6a { get; set; }
        #endregion

        #region IndexAttribute_Revision6
        internal String IndexAttribute_Revision6 { get; set; }
        #endregion

        #endregion

        #region derivat 7

        #region IndexAttribute_Date7
        internal String IndexAttribute_Date7 { get; set; }
        #endregion

        #region IndexAttribute_Name7
        internal String IndexAttribute_Name7 { get; set; }
        #endregion

        #region IndexAttribute_Name7a
        internal String IndexAttribute_Name7a { get; set; }
        #endregion

        #region IndexAttribute_Revision7
        internal String IndexAttribute_Revision7 { get; set; }
        #endregion

        #endregion

        #region STD-entities

        #region derivat 1

        #region IndexAttribute_Date1Value
        /// <summary>
        /// These use the same slot order as the attribute names above. FillStandardDatas gives
        /// non-empty values only to slot 1; slots 2 to 7 get empty strings.
        /// </summary>
        internal String IndexAttribute_Date1Value { get; set; }
        #endregion

        #region IndexAttribute_Name1Value
        internal String IndexAttribute_Name1Value { get; set; }
        #endregion

        #region IndexAttribute_Name1aValue
        internal String IndexAttribute_Name1aValue { get; set; }
        #endregion

        #region IndexAttribute_Revision1Value
        internal String IndexAttribute_Revision1Value { get; set; }
        #endregion

        #endregion

        #region derivat 2

        #region IndexAttribute_Date2Value
        internal String IndexAttribute_Date2Value { get; set; }
        #endregion

        #region IndexAttribute_Name2Value
        internal String IndexAttribute_Name2Value { get; set; }
        #endregion

        #region IndexAttribute_Name2aValue
        internal String IndexAttribute_Name2aValue { get; set; }
        #endregion

        #region IndexAttribute_Revision2Value
        internal String IndexAttribute_Revision2Value { get; set; }
        #endregion

        #endregion

        #region derivat 3

        #region IndexAttribute_Date3Value
        internal String IndexAttribute_Date3Value { get; set; }
        #endregion

        #region IndexAttribute_Name3Value
        internal String IndexAttribute_Name3Value { get; set; }
        #endregion

        #region IndexAttribute_Name3aValue
        internal String IndexAttribute_Name3aValue { get; set; }
        #endregion

        #region IndexAttribute_Revision3Value
        internal String IndexAttribute_Revision3Value { get; set; }
        #endregion

        #endregion

        #region derivat 4

        #region IndexAttribute_Date4Value
        internal String IndexAttribute_Date4Value { get; set; }
        #endregion

        #region IndexAttribute_Name4Value
        internal String IndexAttribute_Name4Value { get; set; }
        #endregion

        #region IndexAttribute_Name4aValue
        internal String IndexAttribute_Name4aValue { get; set; }
        #endregion

        #region IndexAttribute_Revision4Value
        internal String IndexAttribute_Revision4Value { get; set; }
        #endregion

        #endregion

        #region derivat 5

        #region IndexAttribute_Date5Value
        internal String IndexAttribute_Date5Value { get; set; }
        #endregion

        #region IndexAttribute_Name5Value
        internal String IndexAttribute_Name5Value { get; set; }
        #endregion

        #region IndexAttribute_Name5aValue
        internal String IndexAttribute_Name5aValue { get; set; }
        #endregion

        #region IndexAttribute_Revision5Value
        internal String IndexAttribute_Revision5Value { get; set; }
        #endregion

        #endregion

        #region derivat 6

        #region IndexAttribute_Date6Value
        internal String IndexAttribute_Date6Value { get; set; }
        #endregion

        #region IndexAttribute_Name6Value
        internal String IndexAttribute_Name6Value { get; set; }
        #endregion

        #region IndexAttribute_Name6aValue
        internal String IndexAttribute_Name6aValue { get; set; }
        #endregion

        #region IndexAttribute_Revision6Value
        internal String IndexAttribute_Revision6Value { get; set; }
        #endregion

        #endregion

        #region derivat 7

        #region IndexAttribute_Date7Value
        internal String IndexAttribute_Date7Value { get; set; }
        #endregion

        #region IndexAttribute_Name7Value
        internal String IndexAttribute_Name7Value { get; set; }
        #endregion

        #region IndexAttribute_Name7aValue
        internal String IndexAttribute_Name7aValue { get; set; }
        #endregion

        #region IndexAttribute_Revision7Value
        internal String IndexAttribute_Revision7Value { get; set; }
        #endregion

        #endregion

        #endregion

        #endregion

        #region Data to the plankopf

        #region PlankopfBlock
        /// <summary>
        /// Block name for the Plankopf; the three attribute names below belong to it and pair with
        /// the *Value properties that follow.
        /// </summary>
        internal String PlankopfBlock
        {
            get; set;
        }
        #endregion

        #region PlankopfAttribute_Revision
        internal String PlankopfAttribute_Revision { get; set; }
        #endregion

        #region PlankopfAttribute_Date2
        internal String PlankopfAttribute_Date2 { get; set; }
        #endregion

        #region PlankopfAttribute_Name2
        internal String PlankopfAttribute_Name2 { get; set; }
        #endregion

        #endregion

        #region Date for the plankopf

        #region PlankopfAttribute_Name2Value
        /// <summary>
        /// FillStandardDatas sets Name2 and Date2 to BYDATA| references and the revision to a fixed
        /// text.
        /// </summary>
        internal String PlankopfAttribute_Name2Value { get; set; }
        #endregion

        #region PlankopfAttribute_Date2Value
        internal String PlankopfAttribute_Date2Value { get; set; }
        #endregion

        #region PlankopfAttribute_RevisionValue
        internal String PlankopfAttribute_RevisionValue { get; set; }
        #endregion

        #endregion

        #region RevBlock
        internal String RevBlock
        {
            get; set;
        }
        #endregion

        #region PolyArcCount
        /// <summary>
        /// FillStandardDatas sets this to 20; nothing else in this class reads it.
        /// </summary>
        internal int PolyArcCount{ get; set; }
        #endregion

        #endregion

        #region constructors

        #region Constructor

        /// <summary>
        /// Creates an empty instance. No file is written, Assignments and CurrentFileName stay
        /// null, and all string settings are unset.
        /// </summary>
        public DerivateDaten()
        {
        }
        #endregion

        #region Constructor(_CreateStandard As Boolean)
        /// <summary>
        /// Side effect: through InitializeNew this writes a default XML file at
        /// StandardConfigFullName.
        /// </summary>
        public DerivateDaten(bool _CreateStandard)
        {
            InitializeNew(true, DerivateDaten.StandardConfigFullName);
        }

        /// <summary>
        /// Writes the default file to the given path instead; Load uses this when its file does not
        /// exist.
        /// </summary>
        public DerivateDaten(bool _CreateStandard, String _CurrentFileName)
        {
            InitializeNew(true, _CurrentFileName);
        }
        #endregion

        #region internal methods

        #region InitializeNew
        /// <summary>
        /// Sets the target path, seeds two Assignment records and serializes the whole object at
        /// once. FillStandardDatas is not called here, so the block and attribute names are still
        /// unset when the object is written.
        /// </summary>
        private void InitializeNew(bool _CreateStandard, String _cFileName)
        {
            _CurrentFileName = _cFileName;
            _Assignments = new List<Assignment>();
            _Assignments.Add(new Assignment { Old = "P1-15", New = "P1-17", Date_1 = "XXX", Name_1a = "YYY" });
            _Assignments.Add(new Assignment { Old = "P1-18", New = "P1-20", Date_1 = "XXX", Name_1a = "YYY" });

            // Writing happens during construction, so creating the object is enough to produce the
            // file on disk.
            Interop.Serialize.ToXMLfile(this, _CurrentFileName);
        }
        #endregion

        #endregion

        #endregion

        #region public methods

        #region Me.Save()
        /// <summary>
        /// Writes to CurrentFileName, so it only makes sense after Load or a constructor that takes
        /// a path has set that field.
        /// </summary>
        public void Save()
        {
            SaveAs(this.CurrentFileName);
        }
        #endregion

        #region SaveAs(_SaveAsFileName As String)
        /// <summary>
        /// CurrentFileName is not changed here, so a later Save still targets the earlier path.
        /// </summary>
        public void SaveAs(String _SaveAsFileName)
        {
            Interop.Serialize.ToXMLfile(this, _SaveAsFileName);
        }
        #endregion

        #region FillStandardDatas
        /// <summary>
        /// Overwrites every block, attribute and value setting with built-in defaults, in memory
        /// only. Call Save or SaveAs afterwards to keep them. Assignments and CurrentFileName are
        /// left untouched.
        /// </summary>
        public void FillStandardDatas()
        {
            #region data to the plankopf

            this.PlankopfBlock = "PBEC_titleblock_fabr";
            this.PlankopfAttribute_Revision = "m_REV";
            this.PlankopfAttribute_Date2 = "m_DATE2";
            this.PlankopfAttribute_Name2 = "m_NAME2";

            // After the bar, each BYDATA| value names an Assignment property: Name_1a or Date_1.
            this.PlankopfAttribute_Name2Value = "BYDATA|Name_1a";
            this.PlankopfAttribute_Date2Value = "BYDATA|Date_1";
            this.PlankopfAttribute_RevisionValue = "00";

            #endregion

            #region data to the index of derivations

            this.IndexBlock = "REVISION ENGLISH_01";
            this.IndexVisibilityState = "Index_1";

            #region derivat 1

            this.IndexAttribute_Date1 = "DATE_1";
            this.IndexAttribute_Name1 = "NAME_1";
            this.IndexAttribute_Name1a = "NAME_1a";
            this.IndexAttribute_Revision1 = "REVISION_DESCRIPTION_1";
            this.IndexAttribute_Date1Value = "BYDATA|Date_1";
            this.IndexAttribute_Name1Value = "*";
            this.IndexAttribute_Name1aValue = "BYDATA|Name_1a";
            this.IndexAttribute_Revision1Value = "*";

            #endregion

            #region derivat 2

            this.IndexAttribute_Date2 = "DATE_2";
            this.IndexAttribute_Name2 = "NAME_2";
            this.IndexAttribute_Name2a = "NAME_2a";
            this.IndexAttribute_Revision2 = "REVISION_DESCRIPTION_2";
            // Slots 2 to 7 use the same naming pattern with the slot number but get empty values.
            this.IndexAttribute_Date2Value = "";
            this.IndexAttribute_Name2Value = "";
            this.IndexAttribute_Name2aValue = "";
            this.IndexAttribute_Revision2Value = "";

            #endregion

            #region derivat 3

            this.IndexAttribute_Date3 = "DATE_3";
            this.IndexAttribute_Name3 = "NAME_3";
            this.IndexAttribute_Name3a = "NAME_3a";
            this.IndexAttribute_Revision3 = "REVISION_DESCRIPTION_3";
            this.IndexAttribute_Date3Value = "";
            this.IndexAttribute_Name3Value = "";
            this.IndexAttribute_Name3aValue = "";
            this.IndexAttribute_Revision3Value = "";

            #endregion

            #region derivat 4

            this.IndexAttribute_Date4 = "DATE_4";
            this.IndexAttribute_Name4 = "NAME_4";
            this.IndexAttribute_Name4a = "NAME_4a";
            this.IndexAttribute_Revision4 = "REVISION_DESCRIPTION_4";
            this.IndexAttribute_Date4Value = "";
            this.IndexAttribute_Name4Value = "";
            this.IndexAttribute_Name4aValue = "";
            this.IndexAttribute_Revision4Value = "";

            #endregion

            #region derivat 5

            this.IndexAttribute_Date5 = "DATE_5";
            this.IndexAttribute_Name5 = "NAME_5";
            this.IndexAttribute_Name5a = "NAME_5a";
            this.IndexAttribute_Revision5 = "REVISION_DESCRIPTION_5";
            this.IndexAttribute_Date5Value = "";
            this.IndexAttribute_Name5Value = "";
            this.IndexAttribute_Name5aValue = "";
            this.IndexAttribute_Revision5Value = "";

            #endregion

            #region derivat 6

            this.IndexAttribute_Date6 = "DATE_6";
            this.IndexAttribute_Name6 = "NAME_6";
            this.IndexAttribute_Name6a = "NAME_6a";
            this.IndexAttribute_Revision6 = "REVISION_DESCRIPTION_6";
            this.IndexAttribute_Date6Value = "";
            this.IndexAttribute_Name6Value = "";
            this.IndexAttribute_Name6aValue = "";
            this.IndexAttribute_Revision6Value = "";

            #endregion

            #region derivat 7

            this.IndexAttribute_Date7 = "DATE_7";
            this.IndexAttribute_Name7 = "NAME_7";
            this.IndexAttribute_Name7a = "NAME_7a";
            this.IndexAttribute_Revision7 = "REVISION_DESCRIPTION_7";
            this.IndexAttribute_Date7Value = "";
            this.IndexAttribute_Name7Value = "";
            this.IndexAttribute_Name7aValue = "";
            this.IndexAttribute_Revision7Value = "";

            #endregion

            #endregion

            #region data to the rev-symbol

            this.RevBlock = "SW_NOTE_31";

            #endregion

            #region data for polyarc

            this.PolyArcCount = 20;

            #endregion

        }
        #endregion

        #endregion

        #region static methods

        #region Load
        /// <summary>
        /// Laed die Konfiguration von dem Standard-Dateinamen in "DerivateDaten.xml"
        /// </summary>
        /// <returns>DerivateDaten</returns>
        /// <remarks>Vorbedingung: Die Datei kann gelesen werden! Wenn die Datei nicht vorhanden ist, wird eine neue erstellt.
        ///          Eine Plausibilitaetsabfrage der Eintraege WIRD NICHT vorgenommen.
        /// </remarks>
        public static DerivateDaten Load()
        {
            // Uses the default path beside the assembly. It returns null when that file had to be
            // created.
            return Load(StandardConfigFullName);
        }

        /// <summary>
        /// If the file exists, returns the deserialized configuration. Otherwise it writes a
        /// default file at that path, shows an alert and returns null, so callers must check for
        /// null. Read or format errors from the deserializer are not caught here; SelectConfig
        /// catches them.
        /// </summary>
        public static DerivateDaten Load(String _cFileName)
        {
            // ---[ new-file if not exist ]------------------------------

            if (File.Exists(_cFileName))
            {
                DerivateDaten _Config;
                // The cast assumes the deserializer returns a DerivateDaten for the requested
                // type.
                _Config = (DerivateDaten)Interop.Deserialize.FromXMLfile(typeof(DerivateDaten), _cFileName);
                // Assigned after deserializing so that Save later writes back to the file that was
                // read.
                _Config.CurrentFileName = _cFileName;
                return _Config;
            }
            else
            {
                // The constructor writes a new file at the requested file name and the object
                // itself is discarded. Callers must treat the null returned below as "stop".
                new DerivateDaten(true, _cFileName);
                Application.ShowAlertDialog("Can't find the configuration-file!\n" +
                                               "\n" +
                                               "The configuration was generated using default values:\n" +
                                               _cFileName + "\n" +
                                               "\n" +
                                               "Adjust the configuration and restart the command!");
                return null;
            }
        }
        #endregion

        #region SelectConfig(_ed As Editor) As DerivateDaten
        /// <summary>
        /// Chooses and loads a configuration. It returns null when the user cancels, nothing valid
        /// is picked, loading throws, or a default file had to be created. Example: LastConfigFile
        /// exists and the answer is Ja, so that file loads with no dialog; any other answer opens
        /// the file dialog, starting at the last file.
        /// </summary>
        public static DerivateDaten SelectConfig(Editor _ed)
        {
            DerivateDaten _Config = null;

            // Settings.Default holds the user settings; _Settings.Save() keeps LastConfigFile
            // between sessions.
            _Settings = Teltedex.Properties.Settings.Default;
            // ---[ configfile is available ]---------------------

            if ((_Settings.LastConfigFile != "") && (System.IO.File.Exists(_Settings.LastConfigFile)))
            {
                // Reached only when a last file is recorded and still exists; its path is echoed
                // before the prompt.
                _ed.WriteMessage("\n" + _Settings.LastConfigFile);
                PromptResult _Resp = _Editor.dtGetYesNo(_ed, "Möchten Sie die zuletzt gewählte Konfiguration erneut verwenden?",true);
                // Escape or any other non-OK status ends the command without loading anything.
                if (_Resp.Status != PromptStatus.OK)
                {
                    return null;
                }
                else
                {
                    // ---[ select configuration-file to use ]------------

                    if (_Resp.StringResult != "Ja")
                    {
                        // Only the exact keyword Ja keeps the last file; any other keyword leads
                        // here.
                        var _selectedFileName = StandardDialogs.dtOpenFileDialog(Assembly.GetExecutingAssembly(),StandardFileExtensions.XMLDatei, _Settings.LastConfigFile);
                        // If the dialog returns an empty name, or a name that no longer exists,
                        // this returns null and leaves the stored setting unchanged.
                        if ((_selectedFileName == "") || !System.IO.File.Exists(_selectedFileName))
                        {
                            return null;
                        }
                        else
                        {
                            // The new choice is stored and saved before loading, so it is
                            // remembered even if loading then fails.
                            _Settings.LastConfigFile = _selectedFileName;
                            _Settings.Save();
                        }
                    }

                }

                // ---[ use configuration ]------------------
                try
                {
                    // Load can also return null here, if the file disappeared after the existence
                    // check; it then writes a default file at that path.
                    _Config = Load(_Settings.LastConfigFile);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception _ex)
                {
                    // Both catch blocks show the same message. _Config stays null, so the check
                    // below returns null.
                    Application.ShowAlertDialog("Fehler (" + _ex.Message + ") beim Laden der Konfiguration!\n\n" + _Settings.LastConfigFile + "\n\n" + "Bitte prüfen Sie die Datei und starten den Befehl erneut!");
                }
                catch (System.Exception _ex)
                {
                    Application.ShowAlertDialog("Fehler (" + _ex.Message + ") beim Laden der Konfiguration!\n\n" + _Settings.LastConfigFile + "\n\n" + "Bitte prüfen Sie die Datei und starten den Befehl erneut!");
                }

                if (_Config == null)
                {
                    return null;
                }
            }
            else
            {
                // With no usable last file, the standard path is recorded first and then loaded.
                // If that file is missing, Load writes it and returns null, and the next run finds
                // it and shows the prompt.
                _Settings.LastConfigFile = DerivateDaten.StandardConfigFullName;
                _Settings.Save();

                _Config = Load();

                if (_Config == null)
                {
                    return null;
                }
            }

            return _Config;

        }
        #endregion


        #region GetAssemblyPath() As String
        /// <summary>
        /// FileInfo.DirectoryName normally has no trailing backslash, so one is added. A drive root
        /// already ends with one and is returned unchanged.
        /// </summary>
        private static String GetAssemblyPath()
        {
            FileInfo _FI = new FileInfo(Assembly.GetExecutingAssembly().Location);
            if (!_FI.DirectoryName.EndsWith(@"\"))
            {
                return _FI.DirectoryName + @"\";
            }
            else
            {
                return _FI.DirectoryName;
            }
        }
        #endregion

        #endregion
    }
}
