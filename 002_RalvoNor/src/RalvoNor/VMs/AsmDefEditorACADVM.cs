using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using NetBase.Model.Assembly;
using NetBase.Model.Assembly.Interfaces;
using QuavaNorSharp.Models.AsmDefEditor;
using QuavaNorSharp.VMs.AsmDefEditor;

namespace RalvoNor.VMs
{
    /// <summary>
    /// The assembly definition editor on the drawing: the editor's parts are read from and written
    /// to the assembly object picked (through its AsmDefReader). What needs a pick in the drawing,
    /// the library or the block builder says so (NotSupportedException) until it is written.
    /// </summary>
    internal class AsmDefEditorACADVM : AsmDefEditorVM
    {
        private readonly AsmDefReader _Reader;

        public AsmDefEditorACADVM(AsmDefReader reader, AssemblyDefinition ad) : base(ad)
        {
            _Reader = reader;
        }

        /// <summary>Adds an extrusion part to the assembly, as the editor's extrusion button does.</summary>
        public void AddExtrusion()
        {
            AddPart<ExtrusionDefinition>();
        }

        /// <summary>A block of the assembly's data in the given unit (not yet written).</summary>
        public static ObjectId CreateBlock(DataItem data, lUnit unit)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.CreateBlock: the block of an assembly definition is not yet written");
        }

        protected override bool CanApply()
        {
            return CurrentAssemblyVM != null;
        }

        /// <summary>OK writes the edited assembly back to the object picked.</summary>
        protected override void OnApply()
        {
            SaveModel(false);
        }

        protected override void LoadFromDefinition(IAssemblyDefinition definition)
        {
            _Reader.UpdateFromSource(definition);
        }

        protected override void UpdateModel()
        {
            _Reader.UpdateFromSource(CurrentAssemblyVM.Model);
        }

        protected override void SaveModel(bool setChangedFlag)
        {
            _Reader.WriteToSource(CurrentAssemblyVM.Model);
            if (setChangedFlag)
            {
                ModelWasChanged = true;
            }
            InvalidatePreview();
        }

        protected override void SaveModel(IComponentDefinition model)
        {
            SaveModel(true);
        }

        protected override bool SaveToLibrary(bool saveAs)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.SaveToLibrary is not yet written");
        }

        protected override void EditItemNumber(AssemblyVM assemblyVM)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.EditItemNumber is not yet written");
        }

        protected override void EditItemNumber(AssemblyPartVM partVM)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.EditItemNumber is not yet written");
        }

        protected override ICollection<AssemblyPartVM> AddParts()
        {
            throw new NotSupportedException("AsmDefEditorACADVM.AddParts is not yet written");
        }

        protected override AssemblyPartVM CreateCopy(AssemblyPartVM partVM)
        {
            var copy = _Reader.CreateCopy(CurrentAssemblyVM.Model, partVM.Model);
            if (copy is IPartDefinition part)
            {
                return CurrentAssemblyVM.AddPart(part);
            }
            return copy is IAssemblyOccurence occurence ? CurrentAssemblyVM.AddOccurence(occurence) : null;
        }

        protected override void SetRegionType(ExtrusionVM extrusionVM, ExtrusionDefinition.RegionType regionType)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.SetRegionType is not yet written");
        }

        protected override IPartDefinition CreatePart<T>(IComponentDefinition copyFrom = null)
        {
            return _Reader.AddPart(typeof(T), null, copyFrom);
        }

        protected override T CreateOccurence<T>(IComponentDefinition copyFrom = null)
        {
            return (T)_Reader.AddOccurence(typeof(T), new Ename(), copyFrom);
        }

        protected override void EditComponent(IAssemblyPartVM partVM)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.EditComponent is not yet written");
        }

        protected override void InsertAssembly()
        {
            throw new NotSupportedException("AsmDefEditorACADVM.InsertAssembly is not yet written");
        }
    }
}
