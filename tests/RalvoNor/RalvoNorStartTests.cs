using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace QuavaNor.Tests.RalvoNor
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

        /// <summary>WPF's assemblies are there (on Windows) or not (under Mono, where the start stops where ATHENAApp needs them).</summary>
        internal static bool WpfRuns => Type.GetType("System.Windows.Controls.UserControl, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null;

        [Fact]
        public void The_shell_starts_RalvoNor_and_terminates_it_at_end_of_input()
        {
            string output = Run(typeof(NetCommands.AthCommandsPlugin).Assembly.Location);

            if (WpfRuns)
            {
                Assert.DoesNotContain("Fehler in Initialize", output);
                Assert.DoesNotContain("Fehler in Terminate", output);
            }
            else
            {
                // Initialize ran and ATHENAApp's constructor stopped at the first WPF class it names; Terminate ran at the
                // end of input and found no application to dispose.
                Assert.Contains("; Fehler in Initialize NetCommands.AthCommandsPlugin: FileNotFoundException: Could not load file or assembly 'Presentation", output);
                Assert.Contains("; Fehler in Terminate: NullReferenceException", output);
            }
        }
    }
}
