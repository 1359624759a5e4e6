using System;
using System.Linq;



using System.Management;

namespace mfaon {
    public class Program {

        /// <summary>
        /// Exit codes for scripts: 0 success, 1 WMI error, 2 restart needed, -1 missing path.
        /// RestartNeeded is internal while the others are public, so code outside the assembly
        /// cannot read it.
        /// </summary>
        public static class StatusCode {
            public static readonly int Success = 0;

            public static readonly int MissingFeature = 1;

            public static readonly int MissingParameter = -1;

            internal static int RestartNeeded = 2;

        }

        /// <summary>
        /// Color to reset to on program exit
        /// </summary>
        private static ConsoleColor BaseColor = Console.ForegroundColor;

        /// <summary>
        /// Default Parameter: path
        /// </summary>
        private static string DefaultParameter = "path";

        public static void WriteLineRed(string msg)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(msg);
            // Each helper resets to White, not to the starting console color; Main restores
            // BaseColor only on its final path.
            Console.ForegroundColor = ConsoleColor.White;
        }
        public static void WriteLineYellow(string msg)
        {
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine(msg);
            Console.ForegroundColor = ConsoleColor.White;
        }
        public static void WriteLineGray(string msg)
        {
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.WriteLine(msg);
            Console.ForegroundColor = ConsoleColor.White;
        }
        public static void WriteLineCyan(string msg)
        {
            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.WriteLine(msg);
            Console.ForegroundColor = ConsoleColor.White;
        }
        public static void WriteLineGreen(string msg)
        {
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine(msg);
            Console.ForegroundColor = ConsoleColor.White;
        }


        /// <summary>
        /// Main Function
        /// </summary>
        /// <param name="args">Command Line arguments, keyed with signs - and starting with key "path"</param>
        /// <returns>0 on success, 1 on missing CacheFeature-Module, 2 if a restart is needed and -1 on missing path parameter</returns>

        public static int Main(string[] args)
        {

            Console.ForegroundColor = ConsoleColor.White;

            //Parameter
            string path;
            if (!HasParameter("path", args, out path))
            {
                // Returning here skips restoring BaseColor, so the console is left White after a
                // missing path.
                return StatusCode.MissingParameter;
            }

            int statusCode = UseWMI(path);

            if (statusCode == StatusCode.Success)
            {
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine("Success.");
            }
            else
            {
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Fail.");
            }

            // The numeric status is printed after the verdict so script logs show the same value
            // that Main returns.
            mfaon.Program.WriteLineYellow(statusCode.ToString());

            Console.ForegroundColor = Program.BaseColor;

            return statusCode;
        }

        /// <summary>
        /// Uses WMI to enable the cache-feature if it is not activated yet.
        /// </summary>
        /// <param name="path">Path to folder you want to cache</param>
        /// <returns>0 on success, 1 on missing CacheFeature-Module, 2 if a restart is needed</returns>
        private static int UseWMI(string path)
        {
            try
            {

                Console.WriteLine("Searching for synchronization-contexts:");
                ManagementClass cacheClass = new ManagementClass("Win32_OfflineFilesCache");
                ManagementObjectCollection cacheInstances = cacheClass.GetInstances();
                ManagementObject cacheInstance;
                if (cacheInstances.Count > 0)
                {
                    Console.WriteLine();
                    Console.WriteLine(String.Format("### Found {0} instance/s ###",cacheInstances.Count));
                    Console.WriteLine();
                    foreach (ManagementObject instance in cacheInstances)
                    {
                        Console.WriteLine(instance.ClassPath + "");
                        Console.WriteLine("___________");
                        PropertyDataCollection properties =  instance.Properties;
                        foreach (PropertyData property in properties)
                        {
                            Console.WriteLine(property.Name + "=" + property.Value);
                        }
                    }

                    //Notice: Always using first sync instance - who knows...
                    ManagementObjectCollection.ManagementObjectEnumerator instanceEnumerator = cacheInstances.GetEnumerator();
                    // When several cache instances exist, only the first one returned by the
                    // enumeration is used; the rest are printed above but never changed.
                    instanceEnumerator.MoveNext();
                    cacheInstance = (ManagementObject)(instanceEnumerator.Current);


                }
                else
                {
                    Console.WriteLine(">> No instances found. Creating new one!");
                    // A created instance has not been read from the system, so its Enabled and
                    // Active values may be unset; EnableInstance reads an unset Enabled as false.
                    cacheInstance = cacheClass.CreateInstance();
                }


                //activate the caching-feature

                bool restartNeeded = false;

                // A true result without a restart, or a false result meaning enabled and active,
                // both fall through to pinning the folder.
                if (Program.EnableInstance(out restartNeeded, cacheInstance))
                {
                    if (restartNeeded)
                    {
                        Program.WriteLineYellow("Restart is needed.");
                        return Program.StatusCode.RestartNeeded;
                    }
                    //else: continue with Pin-action
                }
                
                Program.WriteLineCyan("Invoking 'Pin' function...");
                //Call method pin with specific path

                // The Pin call is made synchronously, so this method returns only after the pin
                // has finished; a non-zero result is reported as a WMI error.
                ManagementBaseObject pinParams = cacheInstance.GetMethodParameters("Pin");
                pinParams["Paths"] = new string[] { path };
                pinParams["Flags"] = 4641;
                pinParams["Deep"] = true;
                ManagementBaseObject pinResult = cacheInstance.InvokeMethod("Pin", pinParams, null);
                Console.WriteLine(pinResult);
                if (Convert.ToInt64(pinResult["ReturnValue"]) != 0)
                {
                    return StatusCode.MissingFeature;
                }

                return StatusCode.Success;
            }
            catch (ManagementException woException)
            {
                Program.WriteLineRed(woException.Message);
                Program.WriteLineYellow("Maybe the synchronization-feature has not been installed.");
                Program.WriteLineYellow(">> Folder has not been added to files cache!");


                //make clear that error appeared
                return StatusCode.MissingFeature;
            }
        }

        /// <summary>
        /// enables instance if it is not activated yet
        /// </summary>
        /// <param name="requireRestart"> parameter flag, which gets set on return. Stating that a computer restart is required if the feature is enabled for the first time</param>
        /// <param name="instance">instance of the cache-service (Win32_OfflineFilesCache)</param>
        /// <returns>true if the instance has been enabled or is not active, false otherwise</returns>
        public static bool EnableInstance(out bool requireRestart, ManagementObject instance)
        {
            requireRestart = false;
            ManagementBaseObject enableParams = instance.GetMethodParameters("Enable");
            enableParams["Enable"] = true;
            // The "Enable" argument is prepared before this check but only sent when the cache is
            // disabled; an enabled but inactive cache is reported and then pinned without invoking
            // Enable.
            if (!Convert.ToBoolean(instance.Properties["Enabled"].Value))
            {
                Program.WriteLineCyan("Invoking 'Enable'-Function...");
                ManagementBaseObject output = instance.InvokeMethod("Enable", enableParams, null);
                // A restart is only reported when Enable was actually invoked here; an already
                // enabled cache never yields RestartNeeded.
                requireRestart = (bool)output["RebootRequired"];
                return true;
            }

            else if(!(bool)instance.Properties["Active"].Value)
            {
                Program.WriteLineCyan("Feature not active...");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Method to check if there is an entry for our "path"-key. Supports DefaultParameter.
        /// </summary>
        /// <param name="key">"path"</param>
        /// <param name="args">args array</param>
        /// <returns>True if a single value without key has been given for the default key or a value has been given for the key. False if the key does exist with no value or is missing.</returns>
        public static bool HasParameter(string key, string[] args, out string value)
        {
            // support default parameters
            //path key
            value = "";
            // A single argument is taken as the value of the default "path" key; a lone argument
            // starting with "-" is rejected, so "-path" alone returns false.
            if (key == Program.DefaultParameter &&
                args.Length == 1)
            {
                //if not starting with '-'
                if (! args[0].StartsWith("-"))
                {
                    value = args[0];
                    return true;
                }
                else
                {
                    return false;
                }
            }


            string searchString = "-" + key;
            if (args.Contains(searchString))
            {
                // Array.IndexOf finds the first occurrence, so if the key is given twice, only the
                // value after the first one counts.
                int indexOfValue = Array.IndexOf(args, searchString) + 1;
                if (indexOfValue < args.Length)
                {
                    // get value if there is one
                    value = args[indexOfValue];
                    //if the value starts with "-", it is another parameter
                    if (value.StartsWith("-"))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // The value is reset to empty on every failure path, so callers can rely on an
                    // empty string whenever false is returned.
                    value = "";
                    // missing value
                    return false;
                }
            }
            else
            {
                value = "";
                return false;
            }
        }

    }
}
