using Cpl_Net;
using NetBase.Model.Libs;
using NetBase.Views;
using NetBase.Views.Interfaces;
using NetBase.VMs.Libs;
using QuavaNorSharp.Views.Libraries;
using RalvoNor.Model.Libs;
using PRIBEREN.ViewModels.CommandVMs;

namespace RalvoNor.Commands
{
    /// <summary>
    /// Loads library objects into the drawing's library (ath_lib_load) and lets the user choose one
    /// (ath_obj_select and the editors that take a library object) (written: held nowhere in the
    /// tree; AthCommands, LibEditCmd and the editor commands name it).
    /// </summary>
    internal class LibLoadCmd : BRAVATEC.ICommand, ILibLoadCmd
    {
        private bool _Active = false;
        public bool Active() => _Active;

        /// <summary>Opens the dialog on the view model; the dialog's result (CommandResult).</summary>
        internal System.Func<LibLoadVM, int> ShowDialog { get; set; } = vm => new LibLoadView().ShowModalWindow(vm, true, true);

        /// <summary>The dialog loading the checked objects of any library into the drawing's.</summary>
        public int Run(string helpTopic = null)
        {
            _Active = true;
            try
            {
                var libraries = LibraryFactory.CreateLibraries(LibraryType.All);
                return Load(libraries, libraries.CurrentLibrary, helpTopic) ? (int)CommandResult.Ok : (int)CommandResult.Cancel;
            }
            finally
            {
                _Active = false;
            }
        }

        public bool ImportDefinitions(Library targetLibrary)
        {
            var libraries = LibraryFactory.CreateLibraries(targetLibrary.LibraryType.Value);
            return Load(libraries, targetLibrary, null);
        }

        private bool Load(Libraries libraries, Library target, string helpTopic)
        {
            var vm = new LibLoadVM(libraries, target, new LibObjectPreviewFactory(), new LibObjectTest(), LibraryObjectType.None)
            {
                IsInEditMode = true,
                HelpTopic = helpTopic
            };
            return ShowDialog(vm) == (int)CommandResult.Ok;
        }

        /// <summary>
        /// The drawing's library object of the chosen definition (one from another library is
        /// imported first); null where the dialog is cancelled.
        /// </summary>
        public Ename SelectDefinition(LibraryType libType, LibraryObjectType typeFilter, Ename preSelection)
        {
            var libraries = LibraryFactory.CreateLibraries(libType);
            var current = libraries.CurrentLibrary;
            var reader = (CurrentDwgLibReader)current.Reader;
            LibObjectDefinition pre = null;
            if (!Ename.isNullOrEmpty(preSelection))
            {
                current.Load();
                pre = reader.GetObjectDefinition(preSelection);
            }

            var vm = new LibLoadVM(libraries, current, new LibObjectPreviewFactory(), new LibObjectTest(), pre, typeFilter);
            if (ShowDialog(vm) != (int)CommandResult.Ok || vm.SelectedDefinition == null) return null;
            return reader.GetSourceId(vm.SelectedDefinition);
        }
    }
}
