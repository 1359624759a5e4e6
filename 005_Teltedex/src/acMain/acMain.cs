/*
 * Caches the working database, the active document and its editor in inherited static fields.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace acMain
{
    internal class acMain : Teltedex.ToolMain.mInitialize
    {
        protected static AcObjectExtensions.StatusDialog.StatusWindow _StatusDialog;

        /// <summary>
        /// Must run before any code that uses _db, _doc or _ed.
        /// </summary>
        internal static void _myInit()
        {
            _db = HostApplicationServices.WorkingDatabase;
            _doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            _ed = _doc.Editor;
        }
    }
}
