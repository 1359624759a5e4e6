using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Ath_Net;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using NetCommands;
using NetBase.Model.Assembly;
using NetBase.Model.Assembly.Interfaces;
using QuavaNorSharp.Models.AsmDefEditor;
using QuavaNorSharp.VMs.AsmDefEditor;

namespace RalvoNor.VMs
{
    /// <summary>
    /// The assembly definition editor on the drawing: the editor's parts are read from and written
    /// to the assembly object picked (through its AsmDefReader).
    /// Blocks of the assembly are made by the kernel's object generator (obj_make) into an anonymous
    /// block; parts picked in the drawing come from the document's editor prompts.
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

        private static readonly Message _MessageSelectOutlines = new Message("ATH_BGR_EDIT_STD_105", "Umrisse der neuen Teile w\u00e4hlen");
        private static readonly Message _MessageSelectOutline = new Message("ATH_BGR_EDIT_STD_106", "Umriss des Teils w\u00e4hlen");
        private static readonly Message _MessageBasePoint = new Message("ST3D076", "Basispunkt der Baugruppe angeben");

        /// <summary>An anonymous block of the assembly's data taken in the given unit: its lengths are
        /// read as lengths in that unit and drawn in the assembly's own unit (centimetres when it names
        /// none, as the reader reads it), which the block is marked with. So the same data makes a
        /// block 25.4 times larger in inches than in millimetres (003's CreateBlockUnitsTest), and in
        /// its own unit the block of its parts as they are (BarBgrACADVM then scales that into the
        /// drawing's unit).</summary>
        public static ObjectId CreateBlock(DataItem data, lUnit unit)
        {
            var dataUnit = lUnit.CM;
            Main.lobjUnit(data, ref dataUnit);
            var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId id;
            using (var transaction = db.TransactionManager.StartTransaction())
            {
                var block = Helpers.BlockHelper.CreateUnnamedBlock(transaction, db);
                block.UpgradeOpen();
                block.Units = (UnitsValue)(int)dataUnit;
                id = block.ObjectId;
                transaction.Commit();
            }
            double factor = 1.0;
            Main.acad_unit_cv(ref factor, unit, dataUnit);
            Main.obj_make(data, new Matrix3d().setToScaling(factor), id.ToEname());
            return id;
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

        /// <summary>Writes the assembly to the object picked, then saves it to the library through the
        /// library dialog (as the object editors' Save and Save as do).</summary>
        protected override bool SaveToLibrary(bool saveAs)
        {
            _Reader.WriteToSource(CurrentAssemblyVM.Model);
            return saveAs ? LspDlg.ObjSaveAs("BGR", WindowHandle.ToInt64()) : LspDlg.ObjSave("BGR", WindowHandle.ToInt64());
        }

        /// <summary>The assembly's item number, as given in the item number dialog for its data (as the
        /// object editors ask one); a cancelled dialog changes nothing.</summary>
        protected override void EditItemNumber(AssemblyVM assemblyVM)
        {
            if (QuavaNorSharp.Dialoge.ObjOrderNewDlg.ShowDialog(_Reader.GetData(), out string itemNumber))
                assemblyVM.ItemNumber = itemNumber;
        }

        /// <summary>The part's item number, as given in the item number dialog for its object data.</summary>
        protected override void EditItemNumber(AssemblyPartVM partVM)
        {
            if (partVM.Model is IPartDefinition part && QuavaNorSharp.Dialoge.ObjOrderNewDlg.ShowDialog(_Reader.GetPartGenData(part), out string itemNumber))
                partVM.ItemNumber.Value = itemNumber;
        }

        /// <summary>Objects picked in the drawing become extrusions: each closed outline, taken relative
        /// to the base point asked for next, in the drawing's unit. Objects without a closed outline
        /// are left out; nothing picked, or no base point, adds nothing.</summary>
        protected override ICollection<AssemblyPartVM> AddParts()
        {
            var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            var selection = editor.GetSelection(new PromptSelectionOptions { MessageForAdding = "\n" + (string)_MessageSelectOutlines });
            if (selection.Status != PromptStatus.OK)
                return null;
            var outlines = selection.Value.GetObjectIds().Select(id => Main.gEVl(id.ToEname(), false)).Where(vl => vl != null && vl.isClosed()).ToList();
            if (outlines.Count == 0)
                return null;
            var toBase = PickBasePoint(editor);
            if (toBase == null)
                return null;
            var added = new List<AssemblyPartVM>();
            foreach (var outline in outlines)
            {
                var genData = new DataItem();
                genData.set(DataKeys.Type, "EXTR");
                genData.set(DataKeys.Insunit, Main.acadUnitGet());
                genData.set(DataKeys.Region, new Vertex2Array(outline.getTransformedCopy(toBase)));
                var part = _Reader.AddPart(typeof(ExtrusionDefinition), genData);
                var partVM = part != null ? CurrentAssemblyVM.AddPart(part) : null;
                if (partVM != null)
                    added.Add(partVM);
            }
            return added;
        }

        /// <summary>The move from the base point picked to the origin, or null when none is picked.</summary>
        private static Matrix3d PickBasePoint(Editor editor)
        {
            var basePoint = editor.GetPoint(new PromptPointOptions("\n" + (string)_MessageBasePoint + ": "));
            if (basePoint.Status != PromptStatus.OK)
                return null;
            return new Matrix3d().setToTranslation(new Vector3d(-basePoint.Value.X, -basePoint.Value.Y, -basePoint.Value.Z));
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

        /// <summary>The extrusion's outline of another kind: a user-defined one is picked in the drawing
        /// (relative to a base point, scaled into the assembly's unit); the others are object data of
        /// their kind's type, given in the object editor. A cancelled pick or edit changes nothing.</summary>
        protected override void SetRegionType(ExtrusionVM extrusionVM, ExtrusionDefinition.RegionType regionType)
        {
            var unit = CurrentAssemblyVM.Model.DefinitionUnit;
            if (regionType == ExtrusionDefinition.RegionType.UserDefined)
            {
                var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                var picked = editor.GetEntity(new PromptEntityOptions("\n" + (string)_MessageSelectOutline + ": "));
                if (picked.Status != PromptStatus.OK)
                    return;
                var outline = Main.gEVl(picked.ObjectId.ToEname(), false);
                if (outline == null || !outline.isClosed())
                    return;
                var toBase = PickBasePoint(editor);
                if (toBase == null)
                    return;
                double factor = 1.0;
                Main.acad_unit_cv(ref factor, Main.acadUnitGet(), unit);
                _Reader.SetPartRegion(extrusionVM.Model, new Vertex2Array(outline.getTransformedCopy(new Matrix3d().setToScaling(factor).multiply(toBase))));
            }
            else
            {
                var genData = new DataItem();
                genData.set(DataKeys.Type, ToRegionCode(regionType));
                genData.set(DataKeys.Insunit, unit);
                var edited = LspFcn.athObjEdit(genData, 1);
                if (edited == null)
                    return;
                _Reader.SetPartGenData(extrusionVM.Model, edited);
            }
            extrusionVM.Refresh();
            SaveModel(true);
        }

        /// <summary>The object type of a kind of outline, as the reader maps it back.</summary>
        private static string ToRegionCode(ExtrusionDefinition.RegionType regionType)
        {
            switch (regionType)
            {
                case ExtrusionDefinition.RegionType.Spacer:
                    return "KLOTZ";
                case ExtrusionDefinition.RegionType.StandardPart:
                    return "DIN";
                case ExtrusionDefinition.RegionType.SemiFinishedProduct:
                    return "HLBZ";
                case ExtrusionDefinition.RegionType.Gasket:
                    return "DICHT";
                default:
                    return "OUTLINE";
            }
        }

        protected override IPartDefinition CreatePart<T>(IComponentDefinition copyFrom = null)
        {
            return _Reader.AddPart(typeof(T), null, copyFrom);
        }

        protected override T CreateOccurence<T>(IComponentDefinition copyFrom = null)
        {
            return (T)_Reader.AddOccurence(typeof(T), new Ename(), copyFrom);
        }

        /// <summary>The part's object data edited in the object editor; with several parts selected,
        /// the first one's data, edited, goes to all of them. Occurrences hold no object data of their
        /// own (their definition is edited through CmdEditDefinition). A cancelled edit changes nothing.</summary>
        protected override void EditComponent(IAssemblyPartVM partVM)
        {
            var partVMs = partVM is MultiAssemblyPartVM multi ? multi.Parts.ToList() : new List<AssemblyPartVM> { partVM as AssemblyPartVM };
            var parts = partVMs.Where(p => p?.Model is IPartDefinition).ToList();
            if (parts.Count == 0)
                return;
            var edited = LspFcn.athObjEdit(_Reader.GetPartGenData((IPartDefinition)parts[0].Model), 1);
            if (edited == null)
                return;
            foreach (var p in parts)
            {
                _Reader.SetPartGenData((IPartDefinition)p.Model, new DataItem(edited));
                p.Refresh();
            }
            SaveModel(true);
        }

        /// <summary>Closes the editor with the insert code, as its move, turn and mirror buttons close
        /// it with theirs; the command takes it as leaving.</summary>
        protected override void InsertAssembly()
        {
            CompleteAction?.Invoke((int)ReturnCode.InsertAssembly);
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

        /// <summary>The name of a block of the edited assembly without the selected parts, in the
        /// drawing's unit: what stays in place while a selected part is moved, turned or mirrored.</summary>
        internal string CreateBlockWithOutSelection()
        {
            // a copy: the parts left out stay in the object's data
            var data = new DataItem(_Reader.GetData());
            foreach (var partVM in SelectedItems.OfType<AssemblyPartVM>())
                data.set(new object[] { partVM.Model.Name }, null);
            var unit = lUnit.CM;
            Main.lobjUnit(data, ref unit);
            return Helpers.BlockHelper.CreateScaledBlock(CreateBlock(data, unit), unit, Main.acadUnitGet());
        }

        /// <summary>The kind of value last asked for: SetValue reads the request's value as this kind.</summary>
        private TransformationType _ValueType;

        /// <summary>The selected part's value of a kind of step, as the transformation request gives it:
        /// a move its translation in the drawing's unit ("x,y,z"), a rotation its angle about Z in
        /// degrees, a reflection the normal of the plane it is mirrored at ("0,0,0" when it is not).
        /// Null with no single part selected.</summary>
        internal string GetValue(TransformationType type)
        {
            _ValueType = type;
            var partVM = CurrentPartVM as AssemblyPartVM;
            if (!(partVM?.Model is ITransformable3d transformable))
                return null;
            switch (type)
            {
                case TransformationType.Rotate:
                    return transformable.RotationZ.ToDegrees().Value.ToString(CultureInfo.InvariantCulture);
                case TransformationType.ReflectionNormal:
                    return ToText(new Vector3d(transformable.MirrorX ? 1 : 0, transformable.MirrorY ? 1 : 0, transformable.MirrorZ ? 1 : 0));
                default:
                    var factor = 1.0;
                    Main.acad_unit_cv(ref factor, partVM.DefinitionUnit, Main.acadUnitGet());
                    return ToText(new Vector3d(transformable.Translation).scale(factor));
            }
        }

        /// <summary>Stores the value the transformation request gave (before, after) into the selected
        /// part, read as the kind GetValue was last asked for: a reflection mirrors the part at the
        /// plane of the normal's main axis. A value that is no number leaves the part as it is.</summary>
        internal void SetValue(Tuple<string, string> values)
        {
            var partVM = CurrentPartVM as AssemblyPartVM;
            if (values?.Item2 == null || !(partVM?.Model is ITransformable3d transformable))
                return;
            var numbers = values.Item2.Split(',').Select(t => double.TryParse(t.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (double?)d : null).ToList();
            if (numbers.Any(n => n == null))
                return;
            switch (_ValueType)
            {
                case TransformationType.Rotate:
                    transformable.RotationZ = new Radians(new Degrees(numbers[0].Value));
                    break;
                case TransformationType.ReflectionNormal:
                    if (numbers.Count < 3)
                        return;
                    var n = numbers.Select(v => Math.Abs(v.Value)).ToList();
                    if (n[0] >= n[1] && n[0] >= n[2])
                        transformable.MirrorX = !transformable.MirrorX;
                    else if (n[1] >= n[2])
                        transformable.MirrorY = !transformable.MirrorY;
                    else
                        transformable.MirrorZ = !transformable.MirrorZ;
                    break;
                default:
                    if (numbers.Count < 3)
                        return;
                    var factor = 1.0;
                    Main.acad_unit_cv(ref factor, Main.acadUnitGet(), partVM.DefinitionUnit);
                    transformable.Translation = new Vector3d(numbers[0].Value, numbers[1].Value, numbers[2].Value).scale(factor);
                    break;
            }
            SaveModel(partVM.Model);
            partVM.Refresh();
        }

        private static string ToText(Vector3d v) => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);
    }
}
