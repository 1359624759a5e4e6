// Stand-in for the kernel's ExceptionLogger: appends the exception to a log file in the data
// folder (see Main.DataFolder) and to the trace output.
using System;
using System.IO;

namespace Cpl_Net
{
    public static class ExceptionLogger
    {
        public static void logException(Exception ex)
        {
            if (ex == null) return;
            var text = DateTime.Now.ToString("s") + " " + ex + Environment.NewLine;
            System.Diagnostics.Trace.WriteLine(text);
            try { File.AppendAllText(Path.Combine(Main.DataFolder, "exceptions.log"), text); }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }
}
