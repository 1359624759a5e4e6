using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Cpl_Net;
using NetBase.GdxFolder;
using NetBase.Model.Libs;
using NetBase.VMs.Libs;
using RalvoNor.Model.Libs;

namespace RalvoNor.VMs
{
    /// <summary>
    /// The object-use dialog on the host (written: held nowhere in the tree; ObjUseCmd names it): the
    /// library object chosen (imported into the drawing's library on OK), the use mode and the
    /// object picked in the drawing.
    /// </summary>
    internal class ObjUseACADVM : ObjUseVM
    {
        private readonly LibraryObjectType _ObjectType;

        internal ObjUseACADVM(Libraries libraries, LibObjectDefinition preSelection, ILibObjectPreviewFactory previewFactory,
            ILibObjectTest libObjectTest, LibraryObjectType objectType)
            : base(libraries, preSelection, previewFactory, libObjectTest, objectType)
        {
            _ObjectType = objectType;
            CurrentUseType = ToUseType(objectType);
            UseModes = GetUseModes(objectType);
            SelectedUseModeType = UseModes.FirstOrDefault();
        }

        /// <summary>The use modes the command of the object type carries out.</summary>
        public IReadOnlyList<UseModeType> UseModes { get; }

        public UseModeType SelectedUseModeType { get; set; }

        /// <summary>OK: the selected object is used.</summary>
        public ICommand CmdApply => CmdOk;

        /// <summary>The drawing's library object of the definition imported on OK.</summary>
        public Ename ImportedDefinitionId =>
            ImportedDefinition == null ? null : (CurrentLibrary?.Reader as CurrentDwgLibReader)?.GetSourceId(ImportedDefinition);

        private static UseType ToUseType(LibraryObjectType objectType)
        {
            switch (objectType)
            {
                case LibraryObjectType.Bar: return UseType.BarUse;
                case LibraryObjectType.ExtPanel: return UseType.PanelUse;
                case LibraryObjectType.Element: return UseType.ElemUse;
                case LibraryObjectType.Wall: return UseType.WallUse;
                case LibraryObjectType.Region: return UseType.RegionUse;
                case LibraryObjectType.AssemblyDefinition: return UseType.BgrUse;
                default: return UseType.None;
            }
        }

        private static UseModeType[] GetUseModes(LibraryObjectType objectType)
        {
            switch (objectType)
            {
                case LibraryObjectType.Bar:
                    return new[] { UseModeType.Insert, UseModeType.Detach, UseModeType.Attach, UseModeType.Update, UseModeType.CrossSection };
                case LibraryObjectType.ExtPanel:
                    return new[] { UseModeType.CreateModeFreehand, UseModeType.CreateModeReplace, UseModeType.CreateModeAttachInUpdateMode, UseModeType.EditMode, UseModeType.InsertMode };
                case LibraryObjectType.AssemblyDefinition:
                    return new[] { UseModeType.Part, UseModeType.Projection, UseModeType.Update };
                case LibraryObjectType.Region:
                    return new[] { UseModeType.CreateModeFreehand, UseModeType.EditMode };
                case LibraryObjectType.Wall:
                    return new[] { UseModeType.Place, UseModeType.Refresh };
                case LibraryObjectType.Element:
                    return new[] { UseModeType.New, UseModeType.Detach, UseModeType.Attach, UseModeType.Update };
                default:
                    return new UseModeType[0];
            }
        }

        /// <summary>
        /// The drawing's library object the picked entity uses (the drawing keeps, per library
        /// object, the entities that use it in CPL_LOBJ/REF).
        /// </summary>
        protected override LibObjectDefinition GetDefinitionFromObject()
        {
            var reader = CurrentLibrary?.Reader as CurrentDwgLibReader;
            var doc = Application.DocumentManager.MdiActiveDocument;
            if (reader == null || doc == null) return null;
            var res = doc.Editor.GetEntity(new Message("CPL_LIB_010", "Objekt wählen").ToString());
            if (res.Status != PromptStatus.OK) return null;
            return FindUsedDefinition(reader, new Ename(res.ObjectId));
        }

        /// <summary>The drawing's library object that the entity uses; null where it uses none.</summary>
        internal static LibObjectDefinition FindUsedDefinition(CurrentDwgLibReader reader, Ename picked)
        {
            Ename rec = null;
            if (!Main.dictXRec(ref rec, new[] { "CPL_LOBJ", "REF" })) return null;
            DataItem refs;
            using (var fp = DtaFilePointer.open(DtaType.DATAITEM, DtaFilePointer.kReadWrite, rec))
                refs = fp.get();
            object[] keys = null;
            if (refs == null || !refs.getKeyList(ref keys)) return null;
            foreach (var key in keys.OfType<Ename>())
            {
                Ename[] users = null;
                if (refs.get(key, ref users) && users.Contains(picked)) return reader.GetObjectDefinition(key);
            }
            return null;
        }
    }
}
