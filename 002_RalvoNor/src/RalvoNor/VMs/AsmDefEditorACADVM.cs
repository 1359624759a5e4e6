using System;
using System.Collections.Generic;
using System.Linq;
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

        private static readonly Message _MessageContainsVariants = new Message("ATH_BGR_EDIT_STD_101", "Die Baugruppe enth\u00e4lt Varianten, die der Editor nicht bearbeiten kann. Mit den Vorgaben der Bibliothek fortfahren?");
        private static readonly Message _MessageContainsDeprecatedParts = new Message("ATH_BGR_EDIT_STD_102", "Die Baugruppe enth\u00e4lt Teile einer nicht mehr unterst\u00fctzten Art. Mit den Vorgaben der Bibliothek fortfahren?");
        private static readonly Message _MessageTransformationChanged = new Message("ATH_BGR_EDIT_STD_103", "Die Lage von Teilen der Baugruppe wurde beim Lesen umgerechnet.");
        private static readonly Message _MessageEvaluateProjectionActivated = new Message("ATH_BGR_EDIT_STD_104", "F\u00fcr mindestens eine Definition der Baugruppe ist die Auswertung in der Projektion aktiviert.");

        /// <summary>The text shown for a status of the assembly read: for the two that stop reading,
        /// the question whether to go on with the library's defaults (AsmDefEditorCmd goes on on Yes).</summary>
        internal static string GetMessage(AssemblyStatus reason)
        {
            switch (reason)
            {
                case AssemblyStatus.ContainsVariants:
                    return _MessageContainsVariants;
                case AssemblyStatus.ContainsDeprecatedParts:
                    return _MessageContainsDeprecatedParts;
                case AssemblyStatus.TransformationChanged:
                    return _MessageTransformationChanged;
                case AssemblyStatus.EvaluateProjectionActivated:
                    return _MessageEvaluateProjectionActivated;
                default:
                    return reason.ToString();
            }
        }

        /// <summary>The conversions the reader made while reading, one line each, or empty. Each is
        /// told once: the reader's set is emptied, so the dialog opens again without it.</summary>
        internal string GetMessageForState()
        {
            var states = _Reader.DataConversion;
            if (states == null || states.Count == 0)
                return string.Empty;
            var text = string.Join("\n", states.Select(GetMessage));
            states.Clear();
            return text;
        }

        /// <summary>The block of the edited assembly to drag, with no part picked (not yet written: it rests on CreateBlock).</summary>
        internal string CreateBlockWithOutSelection()
        {
            throw new NotSupportedException("AsmDefEditorACADVM.CreateBlockWithOutSelection is not yet written");
        }

        /// <summary>The value of a transformation mode of the selected parts, as the request gives it back (not yet written).</summary>
        internal string GetValue(TransformationType type)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.GetValue is not yet written");
        }

        /// <summary>Stores the value the transformation request gave (before, after) (not yet written).</summary>
        internal void SetValue(Tuple<string, string> values)
        {
            throw new NotSupportedException("AsmDefEditorACADVM.SetValue is not yet written");
        }
    }
}
