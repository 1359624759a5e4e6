/*
 * Hooks an assembly-resolve handler when the plugin is constructed, so that referenced .NET
 * assemblies the runtime cannot find are loaded from an install directory read from the registry.
 * It also disposes the shared application object when AutoCAD terminates the extension. The
 * handler only answers for names that match one of this assembly's own references. Names starting
 * with "Xbim" load from an XBim2 directory beside this assembly; all other names load from the
 * registry directory.
 */
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using RalvoNor;
using NetCommands;
using Cpl_Net;
using BRAVATEC;
using System.Windows.Forms;

namespace NetCommands
{
    public partial class AthCommandsPlugin : IExtensionApplication
    {

        internal static ATHENAApp App => _App;
        private static System.Windows.Forms.Control _SyncCtrl;
        private static ATHENAApp _App;

        public AthCommandsPlugin()
        {
            //Hook up event to assist in loading referenced .net dlls
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += OnAssemblyResolve;
        }


        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string bravatecCurver = Environment.GetEnvironmentVariable("BRAVATEC_CURVER");
            string regPath = System.Environment.GetEnvironmentVariable("BRAVATEC_BASE_PATH") + @"\CPL\" + bravatecCurver;
            // The per-user registry value is tried first. The machine-wide value is the fallback
            // when the per-user one is missing or empty.
            string bravatecBasePath = (string)Registry.GetValue(@"HKEY_CURRENT_USER\" + regPath, "Applic", string.Empty);
            if (string.IsNullOrEmpty(bravatecBasePath))
                bravatecBasePath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + regPath, "Applic", string.Empty);

            // Environment variables in the registry value are expanded before it becomes a full
            // path. A null result means no install directory is configured.
            string outsidePath = string.IsNullOrEmpty(bravatecBasePath) ? null : new DirectoryInfo(System.Environment.ExpandEnvironmentVariables(bravatecBasePath)).FullName;
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            AssemblyName[] references = thisAssembly.GetReferencedAssemblies();


            int n = args.Name.IndexOf(",");
            if (n <= 0) return null;
            string name = args.Name.Substring(0, n);

            //search in referenced assemblies
            foreach (AssemblyName assemName in references)
            {
                n = assemName.FullName.IndexOf(",");
                if (n <= 0) continue;

                string compareName = assemName.FullName.Substring(0, n);
                if (compareName == name)
                {
                    string filename;
                    if (name.StartsWith("Xbim"))
                    {
                        //load XBim dlls from dedicated directory
                        //in order to avoid conflicts with different AutoCAD versions
                        string mydir = Path.GetDirectoryName(thisAssembly.Location);
                        filename = Path.Combine(mydir, @"..\XBim2", $"{name}.dll");
                    }
                    else if (outsidePath == null)
                        return null;
                    else
                        filename = outsidePath + name + ".dll";

                    return Assembly.LoadFrom(filename);
                }
            }
            // Returning null leaves assemblies that are not direct references of this one to the
            // runtime's normal lookup.
            return null;
        }

        void IExtensionApplication.Terminate()
        {
            _App.Dispose();
            _App = null;
        }
    }
}
