/*
 * Opens the library editor: it builds a full library of every library type and shows it in a modal
 * window. The view model also gets the LibLoadCmd passed to the constructor.
 */
using NetBase.VMs.Libs;
using NetBase.Model.Libs;
using System.Windows;
using NetBase.Model.General;
using RalvoNor.Model.Libs;
using NetBase.GdxFolder;
using QuavaNorSharp.Views.Libraries;

namespace RalvoNor.Commands
{
    internal class LibEditCmd : BRAVATEC.ICommand
    {
        private bool _Active = false;
        public bool Active() => _Active;

        /// <summary>
        /// Reference to the Libload command object
        /// </summary>
        private readonly LibLoadCmd _LibLoadCmd = null; 

        /// <summary>
        /// The LibLoadCmd is stored and later passed to every editor view model that Run creates.
        /// </summary>
        public LibEditCmd(
            LibLoadCmd libLoadCmd)
        {
            _LibLoadCmd = libLoadCmd;
        }

        public int Run(string helpTopic = null)
        {
            _Active = true;

            Bitmask<LibraryType> filter = LibraryType.All;
            LibraryFactory factory = LibraryFactory.Create(filter);
            
            Library library = factory.Create(LibSourceType.Full);
            var libEditVM = new LibEditVM(
                library,
                factory,
                _LibLoadCmd,
                new LibObjectPreviewFactory(),
                new LibObjectTest()
            );

            libEditVM.HelpTopic = helpTopic;

            var view = new LibEditView();

            // The dialog result is not acted on, so Run returns 1 whether or not OK was pressed.
            if (view.ShowModalWindow(libEditVM, true) == 1)
            {
                // ok was pressed
            }


            _Active = false;
            return 1;
        }
    }
}
