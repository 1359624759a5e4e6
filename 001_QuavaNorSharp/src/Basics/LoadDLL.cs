using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;

namespace QuavaNorSharp.Basics
{
    /// <summary>
    /// Loader for 3rd party libraries so the dependencies can be resolved and loaded on startup
    /// </summary>
    public static class LoadDLL
    {
        /// <summary>
        /// Initialize the Event Handler for Assembly Resolve which is used to resolve the Assemblies 
        /// </summary>
        public static void initEventHandler()
        {
            // Registering the handler makes the runtime call it for every assembly it fails to
            // locate by itself; register once, since each extra registration runs the lookup
            // again.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(MyResolveEventHandler);
        }

        /// <summary>
        /// The EventHandler ()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // Both variables form the registry key path, so if either is unset the lookup misses
            // and the handler returns null.
            String ApplicDir = Environment.GetEnvironmentVariable("CPL_BASE_PATH");
            String ApplicVer = Environment.GetEnvironmentVariable("CPL_CURVER");

            // The per-user value wins over the machine-wide one; the machine key is read only when
            // the user key yields no value.
            String applicPath = (String)Registry.GetValue(@"HKEY_CURRENT_USER\" + ApplicDir + @"\CPL\" + ApplicVer, @"Applic", String.Empty);
            if (String.IsNullOrEmpty(applicPath))
                applicPath = (String)Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + ApplicDir + @"\CPL\" + ApplicVer, @"Applic", String.Empty);
            if (String.IsNullOrEmpty(applicPath))
                return null;


            // The resulting folder path is joined directly with the file name, so the registry
            // value must end with a path separator.
            String SearchPath = new DirectoryInfo(Environment.ExpandEnvironmentVariables(applicPath)).FullName;

            AssemblyName[] referencedAssmeblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();
            int i = args.Name.IndexOf(",");
            if (i <= 0)
                return null;
            String dllName = args.Name.Substring(0, i);
            // Only libraries this assembly references are loaded from the installation folder; any
            // other request returns null so the runtime can report it as not found.
            foreach (AssemblyName a in referencedAssmeblies)
            {
                i = a.FullName.IndexOf(",");
                if (i > 0)
                    if (a.FullName.Substring(0, i) == dllName)
                    {
                        return Assembly.LoadFrom(SearchPath + dllName + ".dll");
                    }
            }
            return null;

        }


    }
}
