/*
 * Binds a PlanarAngleDescription to editing controls: the angles, the side, the base-point
 * adjustment switch and four adjustment offsets shown in millimetres but stored in the model's
 * definition unit. Each setter writes the model only when the value changes, then calls the save
 * action and raises a change notification. Change events from the model arrive through weak event
 * subscriptions, refresh the offset fields and are forwarded under the same names. Bar parts
 * placed in SelectedPlanarAngleParts are turned, after a deferred dispatcher pass, into one part
 * view model or a multi-part wrapper whose property changes are also forwarded.
 */
namespace QuavaNorSharp.VMs.BarDefEditor {
  using QuavaNorSharp.CPL.VMs;
  using NetBase.Model.Bar;
  using QuavaNorSharp.VMs.BarDefEditor.Interfaces;
  using Cpl_Net;
  using NetBase.VMs;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Threading;

  public sealed class PlanarAngleVM : BaseVM {
    private IPlanarAnglePartVM _CurrentPlanarAnglePartVM;

    public ObservableCollection<BarPartDefVM> SelectedPlanarAngleParts { get; } = new ObservableCollection<BarPartDefVM>();

    public PlanarAngleVM(PlanarAngleDescription model, Action saveAction) {
      Model = model;
      SaveAction = saveAction;
      DefinitionUnit = model.DefinitionUnit;
      DisplayUnit = lUnit.mm;

      // Converting 1.0 in both directions between the definition unit and the drawing's insertion
      // unit yields the two factors that the Get and Set adjustment methods multiply by. Both are
      // computed once here.
      lUnit dwgUnit = Main.acad_insunit();

      double modelToDwgScale = 1.0;
      Main.acad_unit_cv(ref modelToDwgScale, DefinitionUnit, dwgUnit);
      ModelToDwgScale = modelToDwgScale;

      double dwgToModelScale = 1.0;
      Main.acad_unit_cv(ref dwgToModelScale, dwgUnit, DefinitionUnit);
      DwgToModelScale = dwgToModelScale;

      // Each offset field takes a value in DisplayUnit, converts it to DefinitionUnit and rebuilds
      // the model vector, keeping the other component. A null entry, or a value that
      // BaseVM.CanSetValue rejects, leaves the model unchanged and skips the save action.
      DeltaXNegative = VMProperty<double?>.Create(
        value => {
          if (value != null) {
            var newValue = ToDefinitionUnit(value.Value);

            if (BaseVM.CanSetValue(Model.AdjustmentNegative.x, newValue)) {
              Model.AdjustmentNegative = new Vector3d(newValue, model.AdjustmentNegative.y);
              SaveAction?.Invoke();

              NotifyPropertyChanged(nameof(DeltaXNegative));
            }
          }
        },
        true,
        true);

      // Seeds the field's value and visibility from the model, since the setter runs only on later
      // edits.
      UpdateVMProperty(nameof(DeltaXNegative));

      DeltaYNegative = VMProperty<double?>.Create(
        value => {
          if (value != null) {
            var newValue = ToDefinitionUnit(value.Value);

            if (BaseVM.CanSetValue(Model.AdjustmentNegative.y, newValue)) {
              Model.AdjustmentNegative = new Vector3d(model.AdjustmentNegative.x, newValue);
              SaveAction?.Invoke();

              NotifyPropertyChanged(nameof(DeltaYNegative));
            }
          }
        },
        true,
        true);

      UpdateVMProperty(nameof(DeltaYNegative));

      DeltaXPositive = VMProperty<double?>.Create(
        value => {
          if (value != null) {
            var newValue = ToDefinitionUnit(value.Value);

            if (BaseVM.CanSetValue(Model.AdjustmentPositive.x, newValue)) {
              Model.AdjustmentPositive = new Vector3d(newValue, model.AdjustmentPositive.y);
              SaveAction?.Invoke();

              NotifyPropertyChanged(nameof(DeltaXPositive));
            }
          }
        },
        true,
        true);

      UpdateVMProperty(nameof(DeltaXPositive));

      DeltaYPositive = VMProperty<double?>.Create(
        value => {
          if (value != null) {
            var newValue = ToDefinitionUnit(value.Value);

            if (BaseVM.CanSetValue(Model.AdjustmentPositive.y, newValue)) {
              Model.AdjustmentPositive = new Vector3d(model.AdjustmentPositive.x, newValue);
              SaveAction?.Invoke();

              NotifyPropertyChanged(nameof(DeltaYPositive));
            }
          }
        },
        true,
        true);

      UpdateVMProperty(nameof(DeltaYPositive));

      // Every add or remove, of which one multi-select may raise many, only marks the selection
      // stale, so the part view model is rebuilt once afterwards.
      SelectedPlanarAngleParts.CollectionChanged +=
        (sender, e) => {
          InvalidateSelection();
        };

      // PropertyChangedEventManager subscribes weakly, so the model does not keep this view model
      // alive; the finalizer removes the subscription.
      PropertyChangedEventManager.AddHandler(Model, OnModelPropertyChanged, string.Empty);
    }

    ~PlanarAngleVM() {
      PropertyChangedEventManager.RemoveHandler(Model, OnModelPropertyChanged, string.Empty);
    }

    public PlanarAngleDescription Model { get; }
    private Action SaveAction { get; }

    public lUnit DefinitionUnit { get; }
    public lUnit DisplayUnit { get; }
    private double ModelToDwgScale { get; }
    private double DwgToModelScale { get; }

    public IPlanarAnglePartVM CurrentPlanarAnglePartVM {
      get {
        return _CurrentPlanarAnglePartVM;
      }

      // Handlers move from the old part view model to the new one, so only the current parts'
      // changes are forwarded; null is allowed on either side.
      set {
        if (_CurrentPlanarAnglePartVM != value) {
          RemovePropertyChangedHandler(_CurrentPlanarAnglePartVM);
          _CurrentPlanarAnglePartVM = value;
          AddPropertyChangedHandler(_CurrentPlanarAnglePartVM);

          NotifyPropertyChanged(nameof(CurrentPlanarAnglePartVM));
        }
      }
    }
    public Radians AngleDefinition {
      get {
        return Model.AngleDefinition;
      }

      set {
        if (BaseVM.CanSetValue(Model.AngleDefinition, value)) {
          Model.AngleDefinition = value;
          SaveAction?.Invoke();

          NotifyPropertyChanged(nameof(AngleDefinition));
        }
      }
    }

    public Radians AngleMinimum {
      get {
        return Model.AngleMinimum;
      }

      set {
        if (BaseVM.CanSetValue(Model.AngleMinimum, value)) {
          Model.AngleMinimum = value;
          SaveAction?.Invoke();
          NotifyPropertyChanged(nameof(AngleMinimum));
        }
      }
    }

    public Radians AngleMaximum {
      get {
        return Model.AngleMaximum;
      }

      set {
        if (BaseVM.CanSetValue(Model.AngleMaximum, value)) {
          Model.AngleMaximum = value;
          SaveAction?.Invoke();

          NotifyPropertyChanged(nameof(AngleMaximum));
        }
      }
    }

    public PlanarAngleSide SelectedPlanarAngleSide {
      get {
        return Model.Mode;
      }

      set {
        if (Model.Mode != value) {
          Model.Mode = value;
          SaveAction?.Invoke();
          NotifyPropertyChanged(nameof(SelectedPlanarAngleSide));
        }
      }
    }

    public SelectionState SelectedBasePointCorrection {
      get {
        if (Model.UseBasePointAdjustment == false) {
          return SelectionState.NotSelected;
        } else {
          return SelectionState.Selected;
        }
      }

      // Any state other than Selected turns the adjustment off.
      set {
        var newValue = value == SelectionState.Selected;

        if (Model.UseBasePointAdjustment != newValue) {
          Model.UseBasePointAdjustment = newValue;
          SaveAction?.Invoke();
          NotifyPropertyChanged(nameof(SelectedBasePointCorrection));
        }
      }
    }

    public IVMProperty<double?> DeltaXNegative { get; }
    public IVMProperty<double?> DeltaYNegative { get; }
    public IVMProperty<double?> DeltaXPositive { get; }
    public IVMProperty<double?> DeltaYPositive { get; }

    public List<PlanarAngleSide> PlanarAngleSides {
      get {
        return _PlanarAngleSides;
      }
    }

    public List<SelectionState> SelectionStates {
      get {
        return _SelectionStates;
      }
    }

    /// <summary>
    /// acad_unit_cv converts its ref argument in place. The two helpers are inverses, so a value
    /// that is shown and then typed back unchanged maps to the same model value, apart from
    /// rounding.
    /// </summary>
    private double ToDisplayUnit(double value) {
      Main.acad_unit_cv(ref value, DefinitionUnit, DisplayUnit);

      return value;
    }

    private double ToDefinitionUnit(double value) {
      Main.acad_unit_cv(ref value, DisplayUnit, DefinitionUnit);

      return value;
    }

    /// <summary>
    /// Scales the model offset into drawing units with ModelToDwgScale. The Set methods apply
    /// DwgToModelScale, so an offset that is read, moved in the drawing and written back stays in
    /// the model's unit.
    /// </summary>
    public Vector3d GetPositiveAdjustment() {
      return new Vector3d(Model.AdjustmentPositive).scale(ModelToDwgScale);
    }

    public Vector3d GetNegativeAdjustment() {
      return new Vector3d(Model.AdjustmentNegative).scale(ModelToDwgScale);
    }

    /// <summary>
    /// Writes without the CanSetValue check and raises nothing itself; the offset fields refresh
    /// only through the model's own change event for AdjustmentPositive or AdjustmentNegative.
    /// </summary>
    public void SetPositiveAdjustment(Vector3d newAdjustment) {
      Model.AdjustmentPositive = new Vector3d(newAdjustment).scale(DwgToModelScale);
      SaveAction?.Invoke();
    }

    public void SetNegativeAdjustment(Vector3d newAdjustment) {
      Model.AdjustmentNegative = new Vector3d(newAdjustment).scale(DwgToModelScale);
      SaveAction?.Invoke();
    }

    private void AddPropertyChangedHandler(IPlanarAnglePartVM what) {
      if (what is PlanarAnglePartVM single) {
        PropertyChangedEventManager.AddHandler(single, OnPartPropertyChanged, string.Empty);
      } else if (what is MultiPlanarAnglePartVM multi) {
        multi.Parts.ForEach(p => PropertyChangedEventManager.AddHandler(p, OnPartPropertyChanged, string.Empty));
      }
    }

    private void RemovePropertyChangedHandler(IPlanarAnglePartVM what) {
      if (what is PlanarAnglePartVM single) {
        PropertyChangedEventManager.RemoveHandler(single, OnPartPropertyChanged, string.Empty);
      } else if (what is MultiPlanarAnglePartVM multi) {
        multi.Parts.ForEach(p => PropertyChangedEventManager.RemoveHandler(p, OnPartPropertyChanged, string.Empty));
      }
    }

    /// <summary>
    /// Uses the part's existing operation when the model has one. Otherwise it creates a
    /// PlanarAngleRotation that is added to the model only on the part's first save, so merely
    /// selecting a part leaves PartOperations unchanged.
    /// </summary>
    private PlanarAnglePartVM CreatePartVM(BarPartDefVM targetPart) {
      var partModel = Model.PartOperations.ContainsKey(targetPart.Key) ?
                          Model.PartOperations[targetPart.Key]
                        : new PlanarAngleRotation(targetPart.Key, Model.DefinitionUnit);

      var partVM = new PlanarAnglePartVM(
        partModel,
        () => {
          if (!Model.PartOperations.ContainsKey(targetPart.Key)) {
            Model.AddPartOperation(targetPart.Key, partModel);
          }

          SaveAction.Invoke();
        });

      return partVM;
    }

    private bool _SelectionIsValid = true;

    /// <summary>
    /// The flag lets only the first change in a burst queue a rebuild on the current dispatcher.
    /// Later changes made before the rebuild runs are absorbed, and the flag is reset after the
    /// rebuild.
    /// </summary>
    private void InvalidateSelection() {
      if (_SelectionIsValid) {
        _SelectionIsValid = false;

        Dispatcher.CurrentDispatcher.InvokeAsync(
          () => { UpdateCurrentPlanarAnglePartVM(); _SelectionIsValid = true; });
      }
    }

    private void UpdateCurrentPlanarAnglePartVM() {
      // One selected part gets a single part view model, several get a MultiPlanarAnglePartVM
      // wrapping one view model per part, and none clears the current one.
      if (SelectedPlanarAngleParts.Count == 1) {
        CurrentPlanarAnglePartVM = CreatePartVM(SelectedPlanarAngleParts.First());
      } else if (SelectedPlanarAngleParts.Count > 1) {
        var parts = SelectedPlanarAngleParts.Select(p => CreatePartVM(p));

        CurrentPlanarAnglePartVM = new MultiPlanarAnglePartVM(parts);
      } else {
        CurrentPlanarAnglePartVM = null;
      }
    }

    /// <summary>
    /// A missing vector gives a null field value, and a field is visible only when base-point
    /// adjustment is on and its vector exists. Names other than the four offsets are ignored.
    /// </summary>
    private void UpdateVMProperty(string propertyName) {
      switch (propertyName) {
        case nameof(DeltaXNegative): {
          var value = Model.AdjustmentNegative == null ? null : (double?)ToDisplayUnit(Model.AdjustmentNegative.x);

          DeltaXNegative.SetValue(value);
          DeltaXNegative.IsVisible = Model.UseBasePointAdjustment && Model.AdjustmentNegative != null;
        }

        break;

        case nameof(DeltaYNegative): {
          var value = Model.AdjustmentNegative == null ? null : (double?)ToDisplayUnit(Model.AdjustmentNegative.y);

          DeltaYNegative.SetValue(value);
          DeltaYNegative.IsVisible = Model.UseBasePointAdjustment && Model.AdjustmentNegative != null;
        }

        break;

        case nameof(DeltaXPositive): {
          var value = Model.AdjustmentPositive == null ? null : (double?)ToDisplayUnit(Model.AdjustmentPositive.x);

          DeltaXPositive.SetValue(value);
          DeltaXPositive.IsVisible = Model.UseBasePointAdjustment && Model.AdjustmentPositive != null;
        }

        break;

        case nameof(DeltaYPositive): {
          var value = Model.AdjustmentPositive == null ? null : (double?)ToDisplayUnit(Model.AdjustmentPositive.y);

          DeltaYPositive.SetValue(value);
          DeltaYPositive.IsVisible = Model.UseBasePointAdjustment && Model.AdjustmentPositive != null;
        }

        break;
      }
    }

    private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
      // Angle changes refresh the offsets on their own side: AngleMaximum refreshes the positive
      // pair, AngleMinimum the negative pair and AngleDefinition all four. Toggling base-point
      // adjustment refreshes all four for their visibility.
      switch (e.PropertyName) {
        case nameof(Model.AngleDefinition): {
          UpdateVMProperty(nameof(DeltaXNegative));
          UpdateVMProperty(nameof(DeltaYNegative));
          UpdateVMProperty(nameof(DeltaXPositive));
          UpdateVMProperty(nameof(DeltaYPositive));
        }

        break;

        case nameof(Model.AngleMaximum): {
          UpdateVMProperty(nameof(DeltaXPositive));
          UpdateVMProperty(nameof(DeltaYPositive));
        }

        break;

        case nameof(Model.AngleMinimum): {
          UpdateVMProperty(nameof(DeltaXNegative));
          UpdateVMProperty(nameof(DeltaYNegative));
        }

        break;

        case nameof(Model.Mode): {
          NotifyPropertyChanged(nameof(PlanarAngleVM.SelectedPlanarAngleSide));

        }

        break;

        case nameof(Model.UseBasePointAdjustment): {
          UpdateVMProperty(nameof(DeltaXNegative));
          UpdateVMProperty(nameof(DeltaYNegative));
          UpdateVMProperty(nameof(DeltaXPositive));
          UpdateVMProperty(nameof(DeltaYPositive));

          NotifyPropertyChanged(nameof(PlanarAngleVM.SelectedBasePointCorrection));
        }

        break;

        case nameof(Model.AdjustmentNegative): {
          UpdateVMProperty(nameof(DeltaXNegative));
          UpdateVMProperty(nameof(DeltaYNegative));
        }

        break;

        case nameof(Model.AdjustmentPositive): {
          UpdateVMProperty(nameof(DeltaXPositive));
          UpdateVMProperty(nameof(DeltaYPositive));
        }

        break;
      }

      // The model's property name is then raised on this view model too, which reaches
      // AngleDefinition, AngleMinimum and AngleMaximum here because they share the model's names.
      // Mode is also raised as SelectedPlanarAngleSide.
      NotifyPropertyChanged(e.PropertyName);
    }

    /// <summary>
    /// Re-raises a part property's name on this view model unchanged.
    /// </summary>
    private void OnPartPropertyChanged(object sender, PropertyChangedEventArgs e) {
      NotifyPropertyChanged(e.PropertyName);
    }

    /// <summary>
    /// Static option lists shared by every instance; their order is the listing order.
    /// </summary>
    private static List<PlanarAngleSide> _PlanarAngleSides =
      new List<PlanarAngleSide>() {
        PlanarAngleSide.Left,
        PlanarAngleSide.Right,
        PlanarAngleSide.Both
      };

    private static List<SelectionState> _SelectionStates =
      new List<SelectionState>() {
        SelectionState.Selected,
        SelectionState.NotSelected
      };
  }
}
