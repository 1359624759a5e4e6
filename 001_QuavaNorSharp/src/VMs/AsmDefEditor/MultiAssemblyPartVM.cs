/*
 * Merges several selected part view models into one editable view. Each shown property reads the
 * common value of all parts through GetCommonValue. That is the single distinct value, or a
 * fallback when parts disagree or the collection is empty: the "different" message, Unknown,
 * Undefined, positive infinity or null. Setters write the new value into every part and then raise
 * one change notice. Capability flags worked out once in the constructor choose the flags passed
 * to the VMProperty wrappers and the evaluation choices offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Assembly.Interfaces;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.VMs;

namespace QuavaNorSharp.VMs.AsmDefEditor
{
  /// <summary>
  /// Class for multiple PartVM's
  /// </summary>
  /// <remarks>
  /// It ist possible to check only IPhysicalPart model for null, because the UserInterface cannot be opened,
  /// if more than one (physical) Part is selected.
  /// </remarks>
  public class MultiAssemblyPartVM : BaseVM, IAssemblyPartVM
  {
    /// <summary>
    /// Choices offered when every part is list evaluable but not every part is evaluable; None and
    /// List are left out.
    /// </summary>
    private static readonly List<PartEvaluation> _ListEvaluationValues = new
      List<PartEvaluation> {  PartEvaluation.Solid,
                              PartEvaluation.SolidAndList, 
                              PartEvaluation.Unknown };

    private static readonly List<PartEvaluation> _EvaluationValues =
      new List<PartEvaluation> {  PartEvaluation.None,
                                  PartEvaluation.List,
                                  PartEvaluation.Solid,
                                  PartEvaluation.SolidAndList,
                                  PartEvaluation.Unknown };

    private static readonly List<ComponentOperation> _Operations =
      new List<ComponentOperation>
      {
        ComponentOperation.None,
        ComponentOperation.Union,
        ComponentOperation.Difference,
        ComponentOperation.Intersection,
        ComponentOperation.Unknown
      };

    /// <summary>
    /// Shown in text fields when the selected parts disagree.
    /// </summary>
    private static readonly Message _MessageDifferent =
      new Message("ATH_BGR_EDIT_STD_044", "Unterschiedlich");

    /// <summary>
    /// Fixed at construction time from the model types of the parts.
    /// </summary>
    private readonly bool _IsEvaluable;
    private readonly bool _IsListEvaluable;
    private readonly bool _IsReadonlyEvaluable;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="parts"></param>
    public MultiAssemblyPartVM(ICollection<AssemblyPartVM> parts)
    {
      Parts = parts;
      // All() is true for an empty collection, so with no parts every flag is set.
      _IsEvaluable = Parts.All(p => p.Model is IEvaluable);
      _IsListEvaluable = Parts.All(p => p.Model is IListEvaluable);
      _IsReadonlyEvaluable = Parts.All(p => p.Model is IReadonlyEvaluable);


      IsReadOnly = Parts.Any(p => p.IsReadOnly);
      // Gives null when the models are of different runtime types.
      var type = this.GetCommonValue(p => p.Model.GetType(), null);
      ComponentType = VMProperty<System.Type>.Create(type, null, false, true);

      // A non-physical part yields null. Mixing it with physical parts gives two distinct values
      // and therefore the "different" message.
      var material = this.GetCommonValue(p =>
        (p.Model as IPhysicalPart)?.Material, _MessageDifferent);
        var isPhysical = Parts.All(p => p.Model is IPhysicalPart);
      Material = VMProperty<string>.Create(material, 
        null, false, isPhysical);

      var itemNumber = this.GetCommonValue(p => p.Model.ItemNumber, _MessageDifferent);
      ItemNumber = VMProperty<string>.Create(itemNumber, null, false, true);

      var localized = this.GetCommonValue(
        p => p.Model.GetLocalization(ApplicationSettingsVM.Instance.CountryCode)
        , _MessageDifferent);
      CurrentLabel = VMProperty<string>.Create(localized, null, false, true);

      // Non-cuttable parts count as CutClass.None. For example, a cuttable part with None plus a
      // non-cuttable part yields None, while two different cut classes yield Undefined.
      var cut = this.GetCommonValue(p => (p.Model as ICuttable)?.CutClass ?? CutClass.None, CutClass.Undefined);
      var isCuttable = Parts.All(p => p.Model is ICuttable);
      Cut = VMProperty<CutClass>.Create(cut, null, false, isCuttable);

      bool isOperation = Parts.All(p => p.Model is IComponentOperation);
      // Reads each part view model's own Operation property, not its model.
      var operation = this.GetCommonValue(p => p.Operation.Value, ComponentOperation.Unknown);
      Operation = VMProperty<ComponentOperation>.Create(operation
        , value =>
        {
          // Unknown marks disagreement, so choosing it writes nothing and every part keeps its own
          // operation.
          if (value != ComponentOperation.Unknown)
          {
            foreach (var part in Parts)
            {
              part.Operation.Value = value;
            }

            NotifyPropertyChanged(nameof(Operation));
          }

        }, true, isOperation);

      var evaluation = this.GetCommonValue(p => AssemblyPartVM.ToPartEvaluation(p.Model), PartEvaluation.Unknown);
      Evaluation = VMProperty<PartEvaluation>.Create(evaluation
        , value =>
        {
          // Same rule as for Operation: Unknown leaves all parts unchanged.
          if (value != PartEvaluation.Unknown)
          {
            foreach (var part in Parts)
            {
              part.Evaluation.Value = value;
            }

            NotifyPropertyChanged(nameof(Evaluation));
          }
        }, _IsListEvaluable, _IsReadonlyEvaluable);
    }

    public ICollection<AssemblyPartVM> Parts { get; }

    /// <summary>
    /// Indicates, that at least one ViewModel in this MultiVM is readonly
    /// </summary>
    public bool IsReadOnly { get; }

    /// <summary>
    /// Applies the selector to each part in collection order and reduces the results to one common
    /// value.
    /// </summary>
    internal T GetCommonValue<T>(Func<AssemblyPartVM, T> selector, T defaultValue)
    {
      return GetCommonValue(Parts.Select(selector), defaultValue);
    }

    private static T GetCommonValue<T>(IEnumerable<T> values, T defaultValue)
    {
      // Distinct uses the default equality of T. For example, 1.0 and 1.0 give 1.0; 1.0 and 2.0
      // give the default; an empty collection also gives the default.
      var value = values.Distinct().ToList();
      if (value.Count == 1)
      {
        return value.First();
      }

      return defaultValue;
    }

    public double TranslationX
    {
      // Positive infinity stands for "translations differ".
      get { return GetCommonValue(p => p.TranslationX, double.PositiveInfinity); }
      set
      {
        // Every part is written even if its value already matches, and the notice is raised once
        // after the loop.
        foreach (var part in Parts)
        {
          part.TranslationX = value;
        }

        NotifyPropertyChanged(nameof(TranslationX));
      }
    }

    public double TranslationY
    {
      get { return GetCommonValue(p => p.TranslationY, double.PositiveInfinity); }
      set
      {
        foreach (var part in Parts)
        {
          part.TranslationY = value;
        }

        NotifyPropertyChanged(nameof(TranslationY));
      }
    }

    public double TranslationZ
    {
      get { return GetCommonValue(p => p.TranslationZ, double.PositiveInfinity); }
      set
      {
        foreach (var part in Parts)
        {
          part.TranslationZ = value;
        }

        NotifyPropertyChanged(nameof(TranslationZ));
      }
    }

    public Radians RotationX
    {
      // Radians of positive infinity mark differing rotations.
      get { return GetCommonValue(p => p.RotationX, new Radians(double.PositiveInfinity)); }
      set
      {
        foreach (var part in Parts)
        {
          part.RotationX = value;
        }

        NotifyPropertyChanged(nameof(RotationX));
      }
    }

    public Radians RotationY
    {
      get { return GetCommonValue(p => p.RotationY, new Radians(double.PositiveInfinity)); }
      set
      {
        foreach (var part in Parts)
        {
          part.RotationY = value;
        }

        NotifyPropertyChanged(nameof(RotationY));
      }
    }

    public Radians RotationZ
    {
      get { return GetCommonValue(p => p.RotationZ, new Radians(double.PositiveInfinity)); }
      set
      {
        foreach (var part in Parts)
        {
          part.RotationZ = value;
        }

        NotifyPropertyChanged(nameof(RotationZ));
      }
    }

    public bool? MirrorX
    {
      get
      {
          // Null means the parts disagree, but it also comes back when every part itself holds
          // null.
          var val = GetCommonValue(p => p.MirrorX, default(bool?));
          
          return val;
      }
      set
      {
        foreach (var part in Parts)
        {
          part.MirrorX = value;
        }

        NotifyPropertyChanged(nameof(MirrorX));
        // The three-state flag is derived from MirrorX, so it is notified again as well.
        NotifyPropertyChanged(nameof(IsMirrorXThreeState));
      }
    }

    public bool? MirrorY
    {
      get
      {
          var val = GetCommonValue(p => p.MirrorY, default(bool?));
          return val;
      }
      set
      {
        foreach (var part in Parts)
        {
          part.MirrorY = value;
        }

        NotifyPropertyChanged(nameof(MirrorY));
        NotifyPropertyChanged(nameof(IsMirrorYThreeState));
      }
    }

    public bool? MirrorZ
    {
      get
      {
          var val= GetCommonValue(p => p.MirrorZ, default(bool?));
          return val;
      }
      set
      {
        foreach (var part in Parts)
        {
          part.MirrorZ = value;
        }

        NotifyPropertyChanged(nameof(MirrorZ));
        NotifyPropertyChanged(nameof(IsMirrorZThreeState));
      }
    }

    /// <summary>
    /// A null common value switches the checkbox to three-state so the mixed state can be shown.
    /// </summary>
    public bool IsMirrorXThreeState => !MirrorX.HasValue;
    public bool IsMirrorYThreeState => !MirrorY.HasValue;
    public bool IsMirrorZThreeState => !MirrorZ.HasValue;

    public IReadOnlyList<ComponentOperation> Operations => _Operations;

    /// <summary>
    /// Gives the full list when every part is evaluable. Gives the reduced list when every part is
    /// only list evaluable. Gives the full list again otherwise.
    /// </summary>
    public IReadOnlyList<PartEvaluation> EvaluationValues
    {
      get
      {
        if (_IsEvaluable)
          return _EvaluationValues;
        if (_IsListEvaluable)
          return _ListEvaluationValues;
        return _EvaluationValues;
      }
    }

    public IVMProperty<Type> ComponentType { get; }
    
    public IVMProperty<string> ItemNumber { get; }
    public IVMProperty<string> Material { get; }
    public IVMProperty<string> CurrentLabel { get; }
    public IVMProperty<CutClass> Cut { get; }
    public IVMProperty<ComponentOperation> Operation { get; }
    public IVMProperty<PartEvaluation> Evaluation { get; }
  }
}
