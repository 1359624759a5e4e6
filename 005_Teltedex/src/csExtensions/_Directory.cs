/*
 * Returns a subfolder of a directory and creates it only when it does not exist yet.
 */
using System;
using System.IO;
using frmsExtensions;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;

namespace csExtensions
{
    static class _Directory
    {
        #region ADD

        /// <summary>
        /// Erstellt einen neuen Unterordner oder liefert den bereits vorhandenen zurück
        /// </summary>
        /// <param name="_directory"></param>
        /// <param name="_NewFolderName"></param>
        /// <returns></returns>
        internal static DirectoryInfo dtAddDirectory(this DirectoryInfo _directory, string _NewFolderName)
        {
            // One leading backslash is dropped, and a separator is added only when the base path
            // lacks one. For C:\Data and "\Out", the path becomes C:\Data\Out.
            if (_NewFolderName.StartsWith("\\"))
            {
                _NewFolderName = _NewFolderName.Substring(1);
            }//if

            string _NewFolderPath = _directory.FullName;
            _NewFolderPath += _NewFolderPath.EndsWith("\\") ? "" : "\\";
            _NewFolderPath += _NewFolderName;

            // CreateDirectory also creates any missing intermediate folders when the name spans
            // several levels.
            if (!Directory.Exists(_NewFolderPath))
            {
                return System.IO.Directory.CreateDirectory(_NewFolderPath);
            }//if
            else
            {
                return new DirectoryInfo(_NewFolderPath);
            }//else
        }//dt:addDirectory
        #endregion

        #region CREATE

        #endregion
    }//cls
}//ns
