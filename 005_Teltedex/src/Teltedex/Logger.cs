/*
 * Appends timestamped lines to logfile.txt in the assembly's folder; Clear deletes that file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;


namespace Teltedex
{
    public static class Logger
    {
        #region Clear
        /// <summary>
        /// File.Delete does not throw when the file is absent.
        /// </summary>
        public static void Clear()
        {
            FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            File.Delete(fi.DirectoryName + @"\logfile.txt");
        }
        #endregion


        #region Write(Dim _message As String)
        public static void Write(String _message)
        {
            FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            File.AppendAllLines(fi.DirectoryName + @"\logfile.txt", new string[] { DateTime.Now.ToString() + "  " + _message});
        }

        /// <summary>
        /// Logs Source and Message, plus the message of the first InnerException only.
        /// </summary>
        public static void Write(Exception _ex)
        {
            String _msg = _ex.Source + ": " + _ex.Message;
            if (_ex.InnerException != null)
            {
                _msg = _msg + " ## InnerException: " + _ex.InnerException.Message;
            }

            Write(_msg);
        }
        #endregion
    
    }
}
