/*
 * Serves as the AutoCAD extension entry point. Initialize sets the resource language, then
 * constructs AssemblyInfo, which fills the static application name, folder, file base name and
 * command lists. Those fields are passed straight to demand-loading registration, so the
 * AssemblyInfo step must come before it. The method then prints a banner and a command list to the
 * command line, and adds the assembly folder to TRUSTEDPATHS when it is missing. Terminate does
 * nothing.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;

using Teltedex.AssemblyInfo;
using Teltedex.Resources;

namespace Teltedex.ToolMain
{
    /// <summary>
    /// 
    /// 
    /// Bibliothek für Applikationsrahmen
    /// 
    /// zur Erzeugung der Grundeinstellung und Zuweisung der Sprache
    /// 
    /// </summary>
    public class mInitialize : IExtensionApplication
    {
        protected const string _Company = "Contoso Engineering";
        protected const string _ApplicationNameDisplayed = "Teltedex - ... ";
        public const string _ToolName = "Teltedex";
        public const bool IsFreeware = false;

        /// <summary>
        /// These fields stay empty until AssemblyInfo fills them; the three lists then hold
        /// distinct global names, localized names and group names taken from CommandMethod
        /// attributes.
        /// </summary>
        protected static string ApplicationName = "";
        protected static string ApplicationLocation = "";
        protected static string ApplicationFilenBaseName = "";
        protected static List<string> CommandsGlobal = new List<string>();
        protected static List<string> CommandsLocal = new List<string>();
        protected static List<string> CommandGroups = new List<string>();

        /// <summary>
        /// Holds only the lines printed at load; Initialize appends to it on each call and never
        /// clears it.
        /// </summary>
        private static List<string> _CommandsDisplayed = new List<string>();

        protected static volatile int _ToolLizenzId = 1;

        protected static Autodesk.AutoCAD.DatabaseServices.Database _db = null;

        protected static Autodesk.AutoCAD.ApplicationServices.Document _doc = null;
        protected static Autodesk.AutoCAD.EditorInput.Editor _ed = null;


        /// <summary>
        /// 
        /// 
        /// INITIALIZE Routine 
        /// 
        /// </summary>
        public void Initialize()
        {
            // Setzen der Sprache
            LanguageHandling.SetCurrentLanguageRessources();

            // The constructor is used only for its side effects on the static fields read on the
            // next line.
            new AssemblyInfo.AssemblyInfo();

            // The DLL path joins the folder, which already ends in a backslash, with the base
            // name, for example C:\Tools\ + Teltedex + .dll.
            RegistryUpdate.CreateDemandLoadingEntries(ApplicationName,
              ApplicationLocation + ApplicationFilenBaseName + ".dll",
              CommandsGlobal, CommandsLocal, CommandGroups, 2, true);


            // Each line has the form -> description: "command name"; only these three commands are
            // listed here.
            List<string> addvalues = new List<string>()
            {
                $"-> {commands.cmdTeltedex_Description}: \"{commands.cmdTeltedex}\"",
                $"-> {commands.cmdDrawingDerivateDescription}: \"{commands.cmdDrawingDerivate}\"",
                $"-> {commands.cmdTeltedexUnregister_Description}: \"{commands.cmdTeltedexUnregister}\"",
            };

            foreach (string el in addvalues)
            {
                _CommandsDisplayed.Add(el);
            }

            // Names the redistributable that supplies the Microsoft.ACE.OLEDB.12.0 provider that
            // the Excel imports connect through.
            _CommandsDisplayed.Add(@"-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+");
            _CommandsDisplayed.Add(@"Download Treiber");
            _CommandsDisplayed.Add(@"Microsoft Access Database Engine 2010 Redistributable");
            _CommandsDisplayed.Add(@"https://www.microsoft.com/de-de/download/details.aspx?id=13255");
            _CommandsDisplayed.Add(@"-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+");


            // Initialisieren der Datenbank
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase;
            // Editor initialisieren
            Editor _ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            // Needs an active document at load time, because the Editor is taken from
            // MdiActiveDocument.
            _ed.WriteMessage("\n-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+");
            _ed.WriteMessage("\n" + _Company);
            _ed.WriteMessage("\n" + _ApplicationNameDisplayed);

            foreach (string _el in _CommandsDisplayed)
                _ed.WriteMessage("\n" + _el);

            _ed.WriteMessage("\n-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+-+");

          
            // The empty catch means any failure while reading or setting TRUSTEDPATHS leaves it
            // unchanged and shows no message.
            try
            {
                if (Autodesk.AutoCAD.ApplicationServices.Core.
                    Application.GetSystemVariable("TRUSTEDPATHS") != null)
                {
                    string _DwgLocation = ApplicationLocation;
                    _DwgLocation += _DwgLocation.EndsWith(@"\") ? "" : @"\";

                    // Upper-casing makes the comparison below case-insensitive; the upper-cased
                    // list is also what gets written back.
                    string _TrustedPath =
                      Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("TRUSTEDPATHS").
                        ToString().ToUpper();

                    string[] pts = _TrustedPath.Split(new[] { ';' });

                    bool flgexists = false;
                    foreach (string ptp in pts)
                    {
                        // Every entry gets a trailing backslash before comparing, so C:\TOOLS and
                        // C:\TOOLS\ both match the folder.
                        string ptps = ptp.EndsWith(@"\") ? ptp : ptp + @"\";

                        if (ptps == _DwgLocation.ToUpper())
                        {
                            flgexists = true;
                            break;
                        }
                    }

                    if (!flgexists)
                    {
                        // A separator is added only when the list does not already end in one; for
                        // example, C:\A plus the folder becomes C:\A;C:\Tools\, with the folder in
                        // its original case.
                        _TrustedPath += _TrustedPath.EndsWith(";") ? "" : ";";
                        _TrustedPath += _DwgLocation;

                        Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable(
                          "TRUSTEDPATHS", _TrustedPath);
                    }

                }
            }
            catch { }
        }


        /// <summary>
        /// 
        /// 
        /// String TERMINATE procedure ...
        /// 
        /// </summary>
        public void Terminate()
        {

        }
    }
}
