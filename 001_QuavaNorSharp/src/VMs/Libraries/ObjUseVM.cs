using QuavaNorSharp.Models.Libs;
using QuavaNorSharp.VMs.GdxFolder;
using QuavaNorSharp.VMs.Libraries.LibTreeVMs;
using NetBase.VMs;
using PRIBEREN.ViewModels.GdxFolder;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.Libraries
{
    /// <summary>
    /// Base view model for picking a definition from the libraries for use in the active document.
    /// Derived types supply GetDefinitionFromObject for picking from the drawing.
    /// </summary>
    public abstract class ObjUseVM : CommandVM
    {
        public ObjUseVM(Models.Libs.Libraries libraries, LibObjectDefinition? preSelection, ILibObjectPreviewFactory previewFactory, ILibObjectTest libObjectTest, LibraryObjectType defaultFilter)
        {
            CurrentLibrary = libraries.CurrentLibrary;
            _LibTreeRootVM = new LibTreeRootVM(libraries, this, previewFactory, libObjectTest, preSelection, defaultFilter);
        }
        /// <summary>
        /// Gibt die Definition zurück, die anhand des aktiven Objektes gewählt werden soll
        /// </summary>
        protected abstract LibObjectDefinition GetDefinitionFromObject();

        /// <summary>
        /// Gelingt das Übernehmen der Änderungen?
        /// </summary>
        protected override bool CanApply()
        {
            // Only a definition node can be applied, so a folder selection keeps OK disabled.
            return _LibTreeRootVM.CurrentTreeItem is LibraryObjectVM;
        }

        /// <summary>
        /// Wird ausgeführt, wenn der Dialog mit Ok geschlossen wird.
        /// </summary>
        protected override void OnApply()
        {
            // The result properties are set only when a definition node is selected. Otherwise
            // they stay null or default, just as after Cancel.
            if (_LibTreeRootVM.CurrentTreeItem is LibraryObjectVM currentObjVM)
            {
                // Wurde die Definition bereits als importierte Definition im TreeRoot angelegt
                if (LibTreeRoot.ImportedDefinitions.Contains(currentObjVM.Model) == true)
                {
                    ImportedDefinition = CurrentLibrary.FindDefinition(currentObjVM.Model.Path);
                }

                // Wurde die Definition noch nicht importiert.
                if (ImportedDefinition == null)
                {
                    ImportedDefinition = LibLoadVM.ImportDefinition(CurrentLibrary, currentObjVM, WindowHandle);
                }

                SelectedDefinition = currentObjVM.Model;
                SelectedLibrary = currentObjVM.ModelLibrary;
                SelectedViewDirection = LibTreeRoot.CurrentViewDirection;
                SelectedViewMode = LibTreeRoot.CurrentViewType;
            }
        }

        readonly LibTreeRootVM _LibTreeRootVM;
        public LibTreeRootVM LibTreeRoot => _LibTreeRootVM;

        /// <summary>
        /// Gibt die importierte Definition vom Tyo <see cref="LibraryType.Temporary"/> zurück, die im Aktiven Dokument verwendet werden kann.
        /// <para/>
        /// Null, wenn bei der Auswahl Abbrechen betätigt wurde.
        /// </summary>
        public LibObjectDefinition? ImportedDefinition { get; private set; }
        /// <summary>
        /// Gibt die in der Library ausgewählte Definition zurück.
        /// <para/>
        /// Null, wenn bei der Auswahl Abbrechen betätigt wurde.
        /// </summary>
        public LibObjectDefinition? SelectedDefinition { get; private set; }
        /// <summary>
        /// Gibt die ausgewählte Library zurück.
        /// </summary>
        public Library? SelectedLibrary { get; private set; }
        /// <summary>
        /// Gibt die BLickrichtung zurück, die später hergestellt werden soll. Das war Die Blickrichtung, die bei Öffnen des Dialoges voreingestellt war.
        /// </summary>
        public ViewDirection SelectedViewDirection { get; private set; }
        /// <summary>
        /// Gibt die Darstellung zurück.
        /// </summary>
        public ViewType SelectedViewMode { get; private set; }
        /// <summary>
        /// Gibt den Typ zurück, mit der die verwendete Definition beim Speichern verknüpft werden soll.
        /// </summary>
        public UseType CurrentUseType { get; protected set; }

        /// <summary>
        /// Gibt die aktuelle Doc-Lib zurück.
        /// </summary>
        protected Library CurrentLibrary { get; }

        ICommand? _CmdSelectObjectInDwg;
        public ICommand CmdSelectObjectInDwg
        {
            get
            {
                return _CmdSelectObjectInDwg ??= new RelayCommand(
                    (param) =>
                    {
                        // The derived implementation may return null despite the non-nullable
                        // signature. In that case the tree selection stays unchanged.
                        LibObjectDefinition? libDef = GetDefinitionFromObject();

                        if (libDef == null)
                        {
                            return;
                        }

                        LibTreeRoot.SelectLibTreeItemVM(libDef);
                    },
                    (param) => true);
            }
        }
    }
}
