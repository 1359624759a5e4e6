using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Cpl_Net;
using NetBase.Model.Libs;
using NetBase.Views;
using NetBase.VMs.Libs;
using QuavaNorSharp.Views.Libraries;
using RalvoNor.Model.Libs;
using RalvoNor.VMs;
using PRIBEREN.ViewModels.CommandVMs;

namespace RalvoNor.Commands
{
    /// <summary>
    /// Saves the library object of an object picked in the drawing under a name, label and item number
    /// into a folder of the drawing's library (ath_obj_save_dial) (written: held nowhere in the tree; AthCommands names it).
    /// </summary>
    internal class LibSaveCmd : BRAVATEC.ICommand
    {
        private bool _Active = false;
        public bool Active() => _Active;

        private LibraryFolder _LastFolder;

        /// <summary>Opens the dialog on the view model; the dialog's result (CommandResult).</summary>
        internal System.Func<LibSaveVM, int> ShowDialog { get; set; } = vm => new LibSaveView().ShowModalWindow(vm, true, true);

        public int Run(string helpTopic = null)
        {
            _Active = true;
            try
            {
                var libraries = LibraryFactory.CreateLibraries(LibraryType.All);
                var current = libraries.CurrentLibrary;
                current.Load();
                var reader = (CurrentDwgLibReader)current.Reader;

                var doc = Application.DocumentManager.MdiActiveDocument;
                var res = doc.Editor.GetEntity(new Message("CPL_LIB_010", "Objekt wählen").ToString());
                if (res.Status != PromptStatus.OK) return (int)CommandResult.Cancel;
                var definition = ObjUseACADVM.FindUsedDefinition(reader, new Ename(res.ObjectId));
                if (definition == null) return (int)CommandResult.Cancel;

                var vm = new LibSaveVM(current, new LibObjectPreviewFactory(), new LibObjectTest(), definition.ObjectType,
                    definition, null, _LastFolder, new ItemNumberDlg()) { HelpTopic = helpTopic };
                if (ShowDialog(vm) != (int)CommandResult.Ok) return (int)CommandResult.Cancel;

                _LastFolder = vm.SelectedFolder;
                if (vm.DefinitionToOverwrite != null && vm.DefinitionToOverwrite != definition)
                    current.Reader.Delete(vm.DefinitionToOverwrite);
                current.Reader.Move(definition, vm.SelectedFolder, string.IsNullOrWhiteSpace(vm.Name) ? null : vm.Name);
                // The label and item number OK set on an editable definition, where the library reads them.
                if (definition.IsEditable)
                {
                    current.Reader.UpdateDescription(definition, definition.Description.ToFormattedLabel());
                    using (var fp = DtaFilePointer.open(DtaType.LibObject, DtaFilePointer.kReadWrite, reader.GetSourceId(definition)))
                        fp.set(new[] { "", "ORDER" }, definition.ItemNumber);
                }
                return (int)CommandResult.Ok;
            }
            finally
            {
                _Active = false;
            }
        }
    }
}
