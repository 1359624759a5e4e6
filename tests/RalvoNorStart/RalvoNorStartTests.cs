using System;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Cpl_Net;
using Microsoft.Win32;
using NetBase.VMs;
using PRIBEREN.Model.Enums;
using QuavaNorSharp.Models.AthProject;
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using Xunit;

namespace QuavaNor.Tests.RalvoNorStart
{
    /// <summary>The plug-in's start, as the host shell does it: load RalvoNor.dll, Initialize, calls by name, Terminate at end of input.</summary>
    [Collection("HostShell")]
    public class RalvoNorStartTests
    {
        /// <summary>
        /// The plug-in's resolver of referenced libraries reads its install folder from the environment and the registry
        /// (as the README's start command sets them): here the folder the plug-in was loaded from.
        /// </summary>
        internal static void SetInstallFolder()
        {
            const string basePath = @"SOFTWARE\QuavaNorTests", curver = "1";
            Environment.SetEnvironmentVariable("BRAVATEC_BASE_PATH", basePath);
            Environment.SetEnvironmentVariable("BRAVATEC_CURVER", curver);
            string dir = Path.GetDirectoryName(typeof(NetCommands.AthCommandsPlugin).Assembly.Location) + Path.DirectorySeparatorChar;
            Registry.SetValue(@"HKEY_CURRENT_USER\" + basePath + @"\CPL\" + curver, "Applic", dir);
        }

        internal static string Run(string assembly, params string[] input)
        {
            SetInstallFolder();
            var output = new StringWriter();
            var shell = new HostShell.Shell(new StringReader(string.Join("\n", input) + "\n"), output);
            shell.Load(assembly);
            shell.Run();
            return output.ToString();
        }

        [Fact]
        public void The_shell_starts_RalvoNor_and_terminates_it_at_end_of_input()
        {
            string output = Run(typeof(NetCommands.AthCommandsPlugin).Assembly.Location);

            Assert.DoesNotContain("Fehler in Initialize", output);
            Assert.DoesNotContain("Fehler in Terminate", output);
        }

        [Fact]
        public void ATHDescription_keys_the_registry_by_alias_and_major_version_and_takes_its_folder_from_there_with_a_backslash()
        {
            string alias = "";
            bool hadAlias = Main.cfgGet("*APPL*", ref alias);
            try
            {
                Main.cfgSet("*APPL*", "QNT");
                var description = new global::RalvoNor.ATHDescription();
                int major = typeof(global::RalvoNor.ATHDescription).Assembly.GetName().Version.Major;
                Assert.Equal(@"SOFTWARE\Contoso\QNT\" + major, description.RegKey);

                Registry.SetValue(@"HKEY_CURRENT_USER\" + description.RegKey, "Applic", @"C:\Programs\Athena");
                Assert.Equal(@"C:\Programs\Athena\", description.AppFolder);
                Assert.EndsWith(@"\", description.DataFolder);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Contoso\QNT", false);
                Main.cfgSet("*APPL*", hadAlias ? alias : null);
            }
        }

        [Fact]
        public void The_start_takes_the_drawing_units_and_angles_into_the_document_settings()
        {
            // ATHENAApp does this whenever a document is activated or the host goes idle.
            MethodInfo update = typeof(global::RalvoNor.ATHENAApp).GetMethod("UpdateDocumentSettings", BindingFlags.NonPublic | BindingFlags.Static);
            object lunits = Application.GetSystemVariable("LUNITS"), aunits = Application.GetSystemVariable("AUNITS"), auprec = Application.GetSystemVariable("AUPREC");
            try
            {
                Application.SetSystemVariable("LUNITS", (short)4);
                Application.SetSystemVariable("AUNITS", (short)3);
                Application.SetSystemVariable("AUPREC", (short)3);
                update.Invoke(null, null);
                var settings = DocumentSettingsVM.Instance;
                Assert.Equal(lFormat.Arquitectural, settings.Format);
                Assert.Equal(AngleUnit.Radians, settings.AngleUnit);
                Assert.Equal(3, settings.AnglePrecision);

                // grads (2) are shown as decimal degrees, as is every value but radians
                Application.SetSystemVariable("AUNITS", (short)2);
                update.Invoke(null, null);
                Assert.Equal(AngleUnit.DecimalDegrees, settings.AngleUnit);
            }
            finally
            {
                Application.SetSystemVariable("LUNITS", lunits);
                Application.SetSystemVariable("AUNITS", aunits);
                Application.SetSystemVariable("AUPREC", auprec);
            }
        }

        static Ename NewProject(string name)
        {
            Ename id = null;
            Assert.True(Main.dictXRec(ref id, new[] { "BUILD_PROJECT", name }, true));
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, id);
            fp.set(new DataKey(new[] { "", "TYPE" }), "PROJECT");
            fp.set("NAME", name);
            DtaFilePointer.close(ref fp);
            return id;
        }

        static void Erase(Ename id)
        {
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                tr.GetObject(id.ToObjectId(), OpenMode.ForWrite).Erase();
                tr.Commit();
            }
        }

        [Fact]
        public void The_project_browser_reads_the_drawings_projects_and_follows_the_ones_added_and_erased_since()
        {
            // the browser's model over the active drawing, as the start's ProjectBrowserCmd builds it
            var observer = new ProjectObserver(new NetCommands.ACADScene(Application.DocumentManager.MdiActiveDocument));
            Ename first = NewProject("START_P1"), second = null;
            try
            {
                observer.ReadProjects();
                Assert.Contains(observer.GetProject().Items, p => p.Id.Equals(first));

                second = NewProject("START_P2");
                Erase(first);
                observer.SynchronizeProjectData();
                var ids = observer.GetProject().Items.Select(p => p.Id).ToList();
                Assert.Contains(second, ids);
                Assert.DoesNotContain(first, ids);
            }
            finally
            {
                if (!first.ToObjectId().IsErased) Erase(first);
                if (second != null) Erase(second);
            }
        }

        [Fact]
        public void Every_lisp_function_and_command_of_AthCommands_is_called_by_name_and_a_failing_one_is_reported_by_the_shell()
        {
            SetInstallFolder();
            var output = new StringWriter();
            var shell = new HostShell.Shell(new StringReader("(LispToCSharpToLisp2)\n(ath_no_such_function)\n"), output);
            shell.Load(typeof(NetCommands.AthCommandsPlugin).Assembly.Location);
            // AthCommands' 105 LISP functions and 5 commands, the plug-in's only ones
            Assert.Equal(105, shell.LispNames.Count());
            Assert.Equal(5, shell.CommandNames.Count());
            Assert.Contains("ath_ejot_test", shell.LispNames);
            Assert.Contains("ATH_NORM_BLK_LIB2_INIT", shell.CommandNames);
            shell.Run();

            string text = output.ToString();
            Assert.Contains("(\"Main List Item 1\" (\"Nested List Item 1\" \"Nested List Item 2\") \"Main List Item 2\")", text);
            // the shell goes on with the next line
            Assert.Contains("; Fehler: Keine Funktion definiert: ATH_NO_SUCH_FUNCTION", text);
        }
    }
}
