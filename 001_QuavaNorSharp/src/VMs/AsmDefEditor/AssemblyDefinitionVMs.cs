/*
 * View models let an editor show and change the components of an assembly definition. Each
 * accepted edit is written straight into the model, and the model is then passed to a save
 * callback supplied by the caller. AssemblyVM wraps the assembly itself and builds one part view
 * model per occurrence and part through AssemblyVMFactory, which picks a subclass by the
 * component's runtime type. AssemblyPartVM exposes a component's item number, label, material, cut
 * class, operation, evaluation and 3D transformation, and converts lengths between the definition
 * unit and millimetres for display. Setters compare before writing, so an unchanged value causes
 * no save and no notification; with a null callback, edits still reach the model but the save step
 * is skipped.
 */
using QuavaNorSharp.CPL;
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Assembly;
using NetBase.Model.Assembly.Interfaces;
using QuavaNorSharp.Models.General;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using NetBase.VMs;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QuavaNorSharp.VMs.AsmDefEditor
{
    /// <summary>
    /// Wraps one component definition. The interface checks in the constructor decide which
    /// editable properties are enabled and visible, so this one class serves drills, extrusions,
    /// standard parts and the other component kinds.
    /// </summary>
    public class AssemblyPartVM : BaseVM, IAssemblyPartVM
    {
        #region Constructors

        /// <summary>
        /// parent is null for top-level components, and a null saveAction makes IsReadOnly true.
        /// The IVMProperty wrappers are built once here from a snapshot of the model. Afterwards
        /// they match the model again only through their own callbacks, SetMaterial, SetLabel or
        /// Refresh.
        /// </summary>
        public AssemblyPartVM(IComponentDefinition model, AssemblyOccurrenceVM parent, lUnit definitionUnit, Action<IComponentDefinition> saveAction)
        {
            Model = model;
            Parent = parent;
            DefinitionUnit = definitionUnit;
            // Display is fixed to millimetres, and the translation getters and setters convert
            // between this unit and DefinitionUnit.
            DisplayUnit = lUnit.mm;
            SaveAction = saveAction;
            // Top-level parts get depth 0 and each nesting level adds one, so a part under a
            // parent of depth 2 gets depth 3.
            Depth = (uint)(parent != null? (int)parent.Depth + 1 : 0);
            // These type flags are computed once, which holds because Model cannot be reassigned
            // after construction.
            IsDrill = Model is DrillDefinition;
            IsReferencePart = Model is AssemblyOccurence;
            IsScrewedJoint = Model is ScrewedJointDefinition;
            IsSlicePlane = Model is SlicePlaneDefinition;
            IsExtrusion = Model is ExtrusionDefinition;
            IsStandardPart = Model is StandardPartDefinition;
            // No setter callback is given, so the component type can be shown but not changed
            // through this wrapper.
            ComponentType = VMProperty<Type>.Create(Model.GetType(), null,
                isEnabled: true, isVisible: true);
            // The wrapper holds the Main.matBez result, not the stored material value. There is no
            // callback, so material changes go through SetMaterial instead. The property is
            // enabled only for PartDefinition but visible for any IPhysicalPart.
            Material = VMProperty<string>.Create(Model is IPhysicalPart physicalPart ? Main.matBez(physicalPart.Material) : string.Empty, null,
                isEnabled: Model is PartDefinition,
                isVisible: Model is IPhysicalPart);
            ItemNumber = VMProperty<string>.Create(Model.ItemNumber,
                (value) =>
                {
                    // Writes only when the component is an IPartDefinition and the number really
                    // differs, so repeating the same value triggers no save.
                    if (Model is IPartDefinition part && Model.ItemNumber != value)
                    {
                        part.ItemNumber = value;
                        SaveModel();
                        NotifyPropertyChanged(nameof(ItemNumber));
                    }
                }, isEnabled: Model is IPartDefinition, isVisible: true);
            // The label is read and written for the country code current at the moment of each
            // call. If that setting changes later, the wrapper keeps the old text until Refresh
            // reads it again.
            CurrentLabel = VMProperty<string>.Create(Model.GetLocalization(ApplicationSettingsVM.Instance.CountryCode),
                (value) =>
                {
                    if (Model is ILocalizable localizable && localizable.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
                    {
                        localizable.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
                        SaveModel();
                        NotifyPropertyChanged(nameof(CurrentLabel));
                    }
                }, isEnabled: Model is ILocalizable, isVisible: true);
            // Non-cuttable components start with null here, and the property is hidden for them.
            Cut = VMProperty<CutClass>.Create(Model is ICuttable cuttable ? cuttable.CutClass : null,
                (value) =>
                {
                    // The change test uses the base class's CanSetValue instead of a plain
                    // inequality.
                    if (Model is ICuttable cuttablePart && CanSetValue(cuttablePart.CutClass, value))
                    {
                        cuttablePart.CutClass = value;
                        SaveModel();
                        NotifyPropertyChanged(nameof(Cut));
                    }
                }, isEnabled: true, isVisible: Model is ICuttable);
            // The cast is done once and captured by the setter below. A null result means the
            // component has no operation, which is shown as None and hidden.
            var component = Model as IComponentOperation;
            Operation = VMProperty<ComponentOperation>.Create(component != null ? component.Operation : ComponentOperation.None,
                (value) =>
                {
                    if (component != null && component.Operation != value)
                    {
                        component.Operation = value;
                        SaveModel();
                        NotifyPropertyChanged(nameof(Operation));
                    }
                }, isEnabled: true, isVisible: Model is IComponentOperation);
            // The value is derived from the two display flags (see ToPartEvaluation). It is
            // enabled only for IListEvaluable components and visible for any IReadonlyEvaluable.
            Evaluation = VMProperty<PartEvaluation>.Create(ToPartEvaluation(Model),
                (value) =>
                {
                    // Compares against the value derived fresh from the model, not against the
                    // wrapper's cached value.
                    if (ToPartEvaluation(Model) != value)
                    {
                        SetPartEvaluation(Model, value);
                        SaveModel();
                        NotifyPropertyChanged(nameof(Evaluation));
                    }
                }, isEnabled: Model is IListEvaluable, isVisible: Model is IReadonlyEvaluable);
        }

        #endregion Constructors

        #region Properties

        public IComponentDefinition Model { get; }

        public AssemblyOccurrenceVM Parent { get; }

        public lUnit DefinitionUnit { get; }

        public lUnit DisplayUnit { get; }

        public uint Depth { get; }

        /// <summary>
        /// True when no save callback was given. Setters still change the model; only the save step
        /// is skipped.
        /// </summary>
        public bool IsReadOnly
        {
            get => SaveAction == null;
        }

        public bool IsDrill { get; }

        public bool IsReferencePart { get; }

        public bool IsExtrusion { get; }

        public bool IsScrewedJoint { get; }

        public bool IsSlicePlane { get; }

        public bool IsStandardPart { get; }

        /// <summary>
        /// Receives the model after each accepted edit, through SaveModel.
        /// </summary>
        private Action<IComponentDefinition> SaveAction { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Every setter and mutating method calls this after writing to the model and before
        /// raising the change notification.
        /// </summary>
        protected void SaveModel()
        {
            SaveAction?.Invoke(Model);
        }

        /// <summary>
        /// Does nothing for components that are not IPhysicalPart. After the save, the wrapper gets
        /// the matBez form, so the display matches what the constructor and Refresh produce.
        /// </summary>
        public void SetMaterial(string material)
        {
            if (Model is IPhysicalPart physicalPart)
            {
                physicalPart.Material = material;
                SaveModel();
                NotifyPropertyChanged(nameof(Material));
                Material.SetValue(Main.matBez(physicalPart.Material));
            }
        }

        /// <summary>
        /// Returns the formatted label, the same form of text that SetLabel parses.
        /// </summary>
        public string GetLabel()
        {
            return Model.ToFormattedLabel();
        }

        /// <summary>
        /// Parses a formatted label into the component's localizations. The wrapper is then
        /// reloaded with the text for the current country code, so it shows the parsed result.
        /// </summary>
        public void SetLabel(string label)
        {
            if (Model is ILocalizable localizable)
            {
                localizable.ParseFormattedLabel(label);
                SaveModel();
                NotifyPropertyChanged(nameof(CurrentLabel));
                CurrentLabel.SetValue(Model.GetLocalization(ApplicationSettingsVM.Instance.CountryCode));
            }
        }

        #endregion Methods

        #region Transformation

        /// <summary>
        /// Non-transformable components read as 0 and ignore writes. The getter converts the stored
        /// coordinate from DefinitionUnit to millimetres; the setter converts back first, so both
        /// the comparison and the stored value use the definition unit.
        /// </summary>
        public double TranslationX
        {
            get
            {
                double value = Model is ITransformable3d transformable ? transformable.Translation.x : 0;
                Main.acad_unit_cv(ref value, DefinitionUnit, DisplayUnit);
                return value;
            }
            set
            {
                double x = value;
                // Converting before the comparison means a millimetre value that equals the stored
                // coordinate causes no save.
                Main.acad_unit_cv(ref x, DisplayUnit, DefinitionUnit);
                if (Model is ITransformable3d transformable && transformable.Translation.x != x)
                {
                    transformable.Translation.x = x;
                    SaveModel();
                    NotifyPropertyChanged(nameof(TranslationX));
                }
            }
        }

        /// <summary>
        /// Same conversion and compare-then-save pattern as TranslationX, applied to the y
        /// coordinate.
        /// </summary>
        public double TranslationY
        {
            get
            {
                double value = Model is ITransformable3d transformable ? transformable.Translation.y : 0;
                Main.acad_unit_cv(ref value, DefinitionUnit, DisplayUnit);
                return value;
            }
            set
            {
                double y = value;
                Main.acad_unit_cv(ref y, DisplayUnit, DefinitionUnit);
                if (Model is ITransformable3d transformable && transformable.Translation.y != y)
                {
                    transformable.Translation.y = y;
                    SaveModel();
                    NotifyPropertyChanged(nameof(TranslationY));
                }
            }
        }

        /// <summary>
        /// Same conversion and compare-then-save pattern as TranslationX, applied to the z
        /// coordinate.
        /// </summary>
        public double TranslationZ
        {
            get
            {
                double value = Model is ITransformable3d transformable ? transformable.Translation.z : 0;
                Main.acad_unit_cv(ref value, DefinitionUnit, DisplayUnit);
                return value;
            }
            set
            {
                double z = value;
                Main.acad_unit_cv(ref z, DisplayUnit, DefinitionUnit);
                if (Model is ITransformable3d transformable && transformable.Translation.z != z)
                {
                    transformable.Translation.z = z;
                    SaveModel();
                    NotifyPropertyChanged(nameof(TranslationZ));
                }
            }
        }

        /// <summary>
        /// Rotations pass through without unit conversion. Non-transformable components read a
        /// default Radians and ignore writes.
        /// </summary>
        public Radians RotationX
        {
            get => Model is ITransformable3d transformable ? transformable.RotationX : new Radians();
            set
            {
                if (Model is ITransformable3d transformable && transformable.RotationX != value)
                {
                    transformable.RotationX = value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(RotationX));
                }
            }
        }

        public Radians RotationY
        {
            get => Model is ITransformable3d transformable ? transformable.RotationY : new Radians();
            set
            {
                if (Model is ITransformable3d transformable && transformable.RotationY != value)
                {
                    transformable.RotationY = value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(RotationY));
                }
            }
        }

        public Radians RotationZ
        {
            get => Model is ITransformable3d transformable ? transformable.RotationZ : new Radians();
            set
            {
                if (Model is ITransformable3d transformable && transformable.RotationZ != value)
                {
                    transformable.RotationZ = value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(RotationZ));
                }
            }
        }

        /// <summary>
        /// The type is nullable, but the getter always yields true or false and the setter ignores
        /// null, so the model never receives a third state.
        /// </summary>
        public bool? MirrorX
        {
            get => Model is ITransformable3d transformable ? transformable.MirrorX : false;
            set
            {
                // Comparing bool with bool? is a lifted comparison; because value has a value
                // here, it acts as a plain inequality.
                if (value.HasValue && Model is ITransformable3d transformable && transformable.MirrorX != value)
                {
                    transformable.MirrorX = value.Value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(MirrorX));
                }
            }
        }

        public bool? MirrorY
        {
            get => Model is ITransformable3d transformable ? transformable.MirrorY : false;
            set
            {
                if (value.HasValue && Model is ITransformable3d transformable && transformable.MirrorY != value)
                {
                    transformable.MirrorY = value.Value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(MirrorY));
                }
            }
        }

        public bool? MirrorZ
        {
            get => Model is ITransformable3d transformable ? transformable.MirrorZ : (bool?)false;
            set
            {
                if (value.HasValue && Model is ITransformable3d transformable && transformable.MirrorZ != value)
                {
                    transformable.MirrorZ = value.Value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(MirrorZ));
                }
            }
        }

        /// <summary>
        /// All three return false, so the mirror properties offer only two states.
        /// </summary>
        public bool IsMirrorXThreeState { get => false; }

        public bool IsMirrorYThreeState { get => false; }

        public bool IsMirrorZThreeState { get => false; }

        /// <summary>
        /// Non-transformable components give a default Matrix3d.
        /// </summary>
        public Matrix3d Transformation
        {
            get => Model is ITransformable3d transformable ? transformable.Transformation : new Matrix3d();
        }

        /// <summary>
        /// One matrix replaces translation, rotation and mirroring together, so all nine per-axis
        /// properties are announced again after the single save. Non-transformable components are
        /// left unchanged.
        /// </summary>
        public void SetTransformation(Matrix3d transformation)
        {
            if (Model is ITransformable3d transformable)
            {
                transformable.SetTransformation(transformation);
                SaveModel();
                NotifyPropertyChanged(nameof(TranslationX));
                NotifyPropertyChanged(nameof(TranslationY));
                NotifyPropertyChanged(nameof(TranslationZ));
                NotifyPropertyChanged(nameof(RotationX));
                NotifyPropertyChanged(nameof(RotationY));
                NotifyPropertyChanged(nameof(RotationZ));
                NotifyPropertyChanged(nameof(MirrorX));
                NotifyPropertyChanged(nameof(MirrorY));
                NotifyPropertyChanged(nameof(MirrorZ));
            }
        }

        #endregion Transformation

        #region Component Definition

        public IVMProperty<Type> ComponentType { get; }

        #endregion Component Definition

        #region IPart

        public IVMProperty<string> ItemNumber { get; }

        #endregion IPart

        #region IPhysicalPart

        public IVMProperty<string> Material { get; }

        #endregion IPhysicalPart

        #region ILocalizable

        public IVMProperty<string> CurrentLabel { get; }

        #endregion ILocalizable

        #region ICuttable

        public IVMProperty<CutClass> Cut { get; }

        #endregion ICuttable

        #region IComponentOperation

        public IVMProperty<ComponentOperation> Operation { get; }

        #endregion IComponentOperation

        #region IEvaluation

        /// <summary>
        /// A static list of the four operations on offer, shared by all instances; its order is the
        /// order presented.
        /// </summary>
        public IReadOnlyList<ComponentOperation> Operations => _Operations;
        private static readonly List<ComponentOperation> _Operations = new List<ComponentOperation>
        {
            ComponentOperation.None,
            ComponentOperation.Union,
            ComponentOperation.Difference,
            ComponentOperation.Intersection
        };

        public IVMProperty<PartEvaluation> Evaluation { get; }

        /// <summary>
        /// IEvaluable is tested first, so a component that implements both interfaces gets the full
        /// four-value list. Components with neither interface also get the full list.
        /// </summary>
        public IReadOnlyList<PartEvaluation> EvaluationValues
        {
            get
            {
                if (Model is IEvaluable)
                {
                    return _EvaluationValues;
                }
                else if (Model is IListEvaluable)
                {
                    return _ListEvaluationValues;
                }
                else
                {
                    return _EvaluationValues;
                }
            }
        }

        /// <summary>
        /// Holds only the two values that the IListEvaluable overload of SetPartEvaluation acts on.
        /// </summary>
        private static readonly List<PartEvaluation> _ListEvaluationValues = new List<PartEvaluation>
        {
            PartEvaluation.Solid,
            PartEvaluation.SolidAndList
        };

        private static readonly List<PartEvaluation> _EvaluationValues = new List<PartEvaluation>
        {
            PartEvaluation.None,
            PartEvaluation.List,
            PartEvaluation.Solid,
            PartEvaluation.SolidAndList
        };

        /// <summary>
        /// Maps the two flags to one value: both true gives SolidAndList, only solid gives Solid,
        /// only list gives List, and neither gives None. Components that are not evaluable always
        /// map to None.
        /// </summary>
        internal static PartEvaluation ToPartEvaluation(IComponentDefinition component)
        {
            if (!(component is IReadonlyEvaluable evaluable))
                return PartEvaluation.None;
            else if (evaluable.DisplayInSolid && evaluable.DisplayInList)
                return PartEvaluation.SolidAndList;
            else if (evaluable.DisplayInSolid)
                return PartEvaluation.Solid;
            else if (evaluable.DisplayInList)
                return PartEvaluation.List;
            else
                return PartEvaluation.None;
        }

        /// <summary>
        /// Dispatches by interface with IEvaluable first. Components with neither interface are
        /// left unchanged.
        /// </summary>
        private void SetPartEvaluation(IComponentDefinition component, PartEvaluation value)
        {
            if (component is IEvaluable evaluable)
            {
                SetPartEvaluation(evaluable, value);
            }
            else if (component is IListEvaluable listEvaluable)
            {
                SetPartEvaluation(listEvaluable, value);
            }
        }

        /// <summary>
        /// Every case sets both flags, so the chosen value reads back unchanged through
        /// ToPartEvaluation. Values not listed here change nothing.
        /// </summary>
        private void SetPartEvaluation(IEvaluable evaluable, PartEvaluation value)
        {
            switch (value)
            {
                case PartEvaluation.None:
                    evaluable.DisplayInList = false;
                    evaluable.DisplayInSolid = false;
                    break;
                case PartEvaluation.List:
                    evaluable.DisplayInList = true;
                    evaluable.DisplayInSolid = false;
                    break;
                case PartEvaluation.Solid:
                    evaluable.DisplayInList = false;
                    evaluable.DisplayInSolid = true;
                    break;
                case PartEvaluation.SolidAndList:
                    evaluable.DisplayInList = true;
                    evaluable.DisplayInSolid = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only DisplayInList is written, and DisplayInSolid keeps its value. SolidAndList sets the
        /// list flag and Solid clears it; every other value changes nothing. Example: with the
        /// solid flag set, choosing Solid clears the list flag, and ToPartEvaluation then reports
        /// Solid.
        /// </summary>
        private void SetPartEvaluation(IListEvaluable evaluable, PartEvaluation value)
        {
            switch (value)
            {
                case PartEvaluation.SolidAndList:
                    evaluable.DisplayInList = true;
                    break;
                case PartEvaluation.Solid:
                    evaluable.DisplayInList = false;
                    break;
                default:
                    break;
            }
        }

        #endregion IEvaluation

        /// <summary>
        /// Reads every wrapper again from the model and announces the transformation properties
        /// again. Nothing is saved.
        /// </summary>
        public virtual void Refresh()
        {
            ItemNumber.SetValue(Model.ItemNumber);
            Material.SetValue(Model is IPhysicalPart physicalPart ? Main.matBez(physicalPart.Material) : string.Empty);
            CurrentLabel.SetValue(Model.GetLocalization(ApplicationSettingsVM.Instance.CountryCode));
            Cut.SetValue(Model is ICuttable cuttable ? cuttable.CutClass : CutClass.None);
            Operation.SetValue(Model is IComponentOperation operation ? operation.Operation : ComponentOperation.None);
            Evaluation.SetValue(ToPartEvaluation(Model));
            NotifyPropertyChanged(nameof(TranslationX));
            NotifyPropertyChanged(nameof(TranslationY));
            NotifyPropertyChanged(nameof(TranslationZ));
            NotifyPropertyChanged(nameof(MirrorX));
            NotifyPropertyChanged(nameof(MirrorY));
            NotifyPropertyChanged(nameof(MirrorZ));
            NotifyPropertyChanged(nameof(RotationX));
            NotifyPropertyChanged(nameof(RotationY));
            NotifyPropertyChanged(nameof(RotationZ));
        }
    }

    /// <summary>
    /// Picks the view model subclass from the component's runtime type. Anything that does not
    /// match gets the base AssemblyPartVM.
    /// </summary>
    internal static class AssemblyVMFactory
    {
        public static AssemblyPartVM CreatePartVM(IComponentDefinition component,
            AssemblyOccurrenceVM parent,
            lUnit definitionUnit,
            Action<IComponentDefinition> saveAction)
        {
            // The first matching case wins, so the order of the cases matters if one model type
            // derives from another.
            switch (component)
            {
                case ExtrusionDefinition extrusion:
                    return new ExtrusionVM(extrusion, parent, definitionUnit, saveAction);
                case GroupOccurence group:
                    return new GroupDefinitionVM(group, parent, definitionUnit, saveAction);
                case CompoundOccurence compound:
                    return new CompoundDefinitionVM(compound, parent, definitionUnit, saveAction);
                default:
                    return new AssemblyPartVM(component, parent, definitionUnit, saveAction);
            }
        }

        public static AssemblyVM CreateAssemblyVM(IAssemblyDefinition definition,
            Action<IComponentDefinition> saveAction)
        {
            return new AssemblyVM(definition, saveAction);
        }
    }

    /// <summary>
    /// Wraps the assembly definition and keeps Parts as a flat list of its top-level component view
    /// models, all created with a null parent.
    /// </summary>
    public class AssemblyVM : BaseVM
    {
        /// <summary>
        /// Filled in the constructor and by the add, replace and remove methods. Those methods
        /// change the model and save before they touch this collection.
        /// </summary>
        public ObservableCollection<AssemblyPartVM> Parts { get; } = new ObservableCollection<AssemblyPartVM>();

        public AssemblyVM(IAssemblyDefinition definition, Action<IComponentDefinition> saveAction)
        {
            Model = definition;
            SaveAction = saveAction;
            // Occurrences are added before parts, which sets the initial order of Parts; later
            // additions go to the end.
            foreach (var component in Model.Occurences)
            {
                Parts.Add(AssemblyVMFactory.CreatePartVM(component, null, Model.DefinitionUnit, saveAction));
            }
            foreach (var component in Model.Parts)
            {
                Parts.Add(AssemblyVMFactory.CreatePartVM(component, null, Model.DefinitionUnit, saveAction));
            }
        }

        private Action<IComponentDefinition> SaveAction { get; }

        #region ILocalizable

        /// <summary>
        /// Uses the country code current at each read or write. Setting the same text again causes
        /// no save.
        /// </summary>
        public string CurrentLabel
        {
            get => Model.GetLocalization(ApplicationSettingsVM.Instance.CountryCode);
            set
            {
                if (Model.GetLocalization(ApplicationSettingsVM.Instance.CountryCode) != value)
                {
                    Model.SetLocalization(ApplicationSettingsVM.Instance.CountryCode, value);
                    SaveModel();
                    NotifyPropertyChanged(nameof(CurrentLabel));
                }
            }
        }

        /// <summary>
        /// Any non-blank name counts, including a GUID-shaped one that DisplayName hides.
        /// </summary>
        public bool IsLibraryObject => !string.IsNullOrWhiteSpace(Model.Name);

        public string DisplayName
        {
            get
            {
                // Blank names, and any name Guid.TryParse accepts such as one in the 8-4-4-4-12
                // hex form, show as an empty string.
                if (string.IsNullOrWhiteSpace(Model.Name) || Guid.TryParse(Model.Name, out _))
                    return string.Empty;
                else
                    return Model.Name;
            }
        }

        public string ItemNumber
        {
            get => Model.ItemNumber;
            set
            {
                if (Model.ItemNumber != value)
                {
                    Model.ItemNumber = value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(ItemNumber));
                }
            }
        }

        public bool IsCompound
        {
            get => Model.IsCompound;
            set
            {
                if (Model.IsCompound != value)
                {
                    Model.IsCompound = value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(IsCompound));
                }
            }
        }

        public bool IsEvaluated
        {
            get => Model.IsEvaluated;
            set
            {
                if (Model.IsEvaluated != value)
                {
                    Model.IsEvaluated = value;
                    SaveModel();
                    NotifyPropertyChanged(nameof(IsEvaluated));
                }
            }
        }

        #endregion ILocalizable

        #region IComponentDefinition

        public IAssemblyDefinition Model { get; }

        private void SaveModel()
        {
            SaveAction?.Invoke(Model);
        }

        /// <summary>
        /// Parses the formatted label into the assembly's localizations. There is no equality
        /// check, so every call saves.
        /// </summary>
        public void SetLabel(string label)
        {
            Model.ParseFormattedLabel(label);
            SaveModel();
            NotifyPropertyChanged(nameof(CurrentLabel));
        }

        public string GetLabel()
        {
            // Formats Model.Label, whereas AssemblyPartVM formats the component itself.
            return Model.Label.ToFormattedLabel();
        }

        /// <summary>
        /// Raises change notifications again for the assembly's own properties without saving, so
        /// bindings re-read them after the model changed without going through these setters.
        /// </summary>
        public void Notify()
        {
            NotifyPropertyChanged(nameof(CurrentLabel));
            NotifyPropertyChanged(nameof(DisplayName));
            NotifyPropertyChanged(nameof(ItemNumber));
            NotifyPropertyChanged(nameof(IsCompound));
            NotifyPropertyChanged(nameof(IsEvaluated));
        }

        /// <summary>
        /// View models not in Parts are ignored. Otherwise the component is removed from the model,
        /// the model is saved, and then the view model is dropped.
        /// </summary>
        public void RemovePart(AssemblyPartVM partVM)
        {
            if (Parts.Contains(partVM))
            {
                Model.RemoveComponent(partVM.Model);
                SaveModel();
                Parts.Remove(partVM);
            }
        }

        #endregion IComponentDefinition

        /// <summary>
        /// Both add methods delegate to AddComponent; the typed parameters only restrict what
        /// callers can pass.
        /// </summary>
        public AssemblyPartVM AddOccurence(IAssemblyOccurence occurence)
        {
            return AddComponent(occurence);
        }

        public AssemblyPartVM AddPart(IPartDefinition part)
        {
            return AddComponent(part);
        }

        /// <summary>
        /// A null component returns null and leaves the model untouched. The new view model gets a
        /// null parent and is added at the end of Parts.
        /// </summary>
        private AssemblyPartVM AddComponent(IComponentDefinition component)
        {
            if (component == null)
                return null;
            Model.AddComponent(component);
            SaveModel();
            var part = AssemblyVMFactory.CreatePartVM(component, null, Model.DefinitionUnit, SaveAction);
            Parts.Add(part);
            return part;
        }

        /// <summary>
        /// Both replace methods delegate to ReplaceComponent, in the same way as the add methods.
        /// </summary>
        public AssemblyPartVM ReplaceOccurence(AssemblyPartVM oldPartVM, IAssemblyOccurence occurence)
        {
            return ReplaceComponent(oldPartVM, occurence);
        }

        public AssemblyPartVM ReplacePart(AssemblyPartVM oldPartVM, IPartDefinition part)
        {
            return ReplaceComponent(oldPartVM, part);
        }

        /// <summary>
        /// Returns null and changes nothing if either argument is null. Removal and addition are
        /// followed by one save, and the new view model keeps the old one's parent. It is added at
        /// the end, so a replaced component moves to the end of Parts.
        /// </summary>
        private AssemblyPartVM ReplaceComponent(AssemblyPartVM oldPartVM, IComponentDefinition newComponent)
        {
            if (newComponent == null || oldPartVM == null)
                return null;
            Model.RemoveComponent(oldPartVM.Model);
            Model.AddComponent(newComponent);
            SaveModel();
            var newPartVM = AssemblyVMFactory.CreatePartVM(newComponent, oldPartVM.Parent, Model.DefinitionUnit, SaveAction);
            Parts.Remove(oldPartVM);
            Parts.Add(newPartVM);
            return newPartVM;
        }
    }

    /// <summary>
    /// View model for compound occurrences; the only addition is the typed Model below.
    /// </summary>
    public class CompoundDefinitionVM : AssemblyOccurrenceVM
    {
        public CompoundDefinitionVM(CompoundOccurence compound, AssemblyOccurrenceVM parent, lUnit definitionUnit, Action<IComponentDefinition> saveAction)
            : base(compound, parent, definitionUnit, saveAction)
        {
        }

        /// <summary>
        /// Hides the inherited Model with the same object cast to CompoundOccurence. The as-cast
        /// yields null if the base model is of another type.
        /// </summary>
        public new CompoundOccurence Model => base.Model as CompoundOccurence;
    }
}
