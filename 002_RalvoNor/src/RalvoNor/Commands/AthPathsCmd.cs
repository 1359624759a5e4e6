/*
 * Runs the paths dialog as a modal AutoCAD command, using a view model whose menu reload queues a
 * command in the active drawing. Active reports true only while the window is open, and Run
 * returns the window's result code.
 */
using QuavaNorSharp.Views;
using Autodesk.AutoCAD.ApplicationServices;
using NetBase.VMs;

namespace RalvoNor.Commands
{
    public class AthPathsACADVM : QuavaNorSharp.VMs.AthPathsVM
    {
         
        
        protected override void ReloadMenus()
        {
            Document adoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            // SendStringToExecute only queues the reload command, so it runs after the current
            // command has returned.
            adoc.SendStringToExecute("ath_cui_reload\n", true, false, false);

        }
    }


    class AthPathsCmd : BRAVATEC.ICommand
    {
        bool _Active = false;       

        #region ICommand Members

        /// <summary>
        /// Indicates whether a command is active or not.
        /// </summary>
        /// <returns>true if the command is active</returns>
        public bool Active()
        {
            return _Active;
        }

        #endregion

        #region ICommand Members

        public int Run(string helpTopic = null)
        {
            _Active = true;

            AthPathsView w = new AthPathsView();
            
            AthPathsACADVM vm = new AthPathsACADVM();
            w.DataContext = vm;
            // This call blocks until the window closes, and its return code passes through Run
            // unchanged.
            int rc = w.ShowModalWindow(null, false, true);
            _Active = false;
            return rc;
        }

        #endregion
    }
}
