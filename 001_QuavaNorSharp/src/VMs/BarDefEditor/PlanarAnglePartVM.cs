/*
 * Wraps one PlanarAngleRotation model for editing. The rotation point's X and Y are shown in
 * meters, while the model stores them in its DefinitionUnit. Separate drawing-unit scales serve
 * GetRotationPoint and SetRotationPoint. Each setter writes to the model only on a real change,
 * then calls the save action and raises a notification. Changes made to the model elsewhere come
 * back through a weak PropertyChanged subscription and are copied into the properties. While the
 * direction is None, the coordinates are disabled and shown as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NetBase.VMs;
using NetBase.Model.Bar;
using Cpl_Net;
using QuavaNorSharp.CPL.VMs;

namespace QuavaNorSharp.VMs.BarDefEditor {
    public class PlanarAnglePartVM : BaseVM, Interfaces.IPlanarAnglePartVM, INotifyPropertyChanged {
        public PlanarAnglePartVM(PlanarAngleRotation model, Action saveAction) {
            Model = model;
            SaveAction = saveAction;

            DefinitionUnit = model.DefinitionUnit;
            DisplayUnit = lUnit.Meter;

            // Each scale comes from converting 1 between DefinitionUnit and the drawing's
            // insertion unit. For example, if one definition unit equals 1000 drawing units,
            // ModelToDwgScale is 1000 and DwgToModelScale is 0.001.
            var dwgUnit = Main.acad_insunit();
            double modelToDwgScale = 1;
            Main.acad_unit_cv(ref modelToDwgScale, DefinitionUnit, dwgUnit);
            ModelToDwgScale = modelToDwgScale;
            double dwgToModelScale = 1;
            Main.acad_unit_cv(ref dwgToModelScale, dwgUnit, DefinitionUnit);
            DwgToModelScale = dwgToModelScale;

            var isEditable = Model.Direction != RotationDirection.None;
            RotationPointX = VMProperty<double?>.Create(isEditable ? ToDisplayUnit(Model.RotationPoint.x) : (double?)null, value => {
                // A null entry, such as a cleared field, leaves the model untouched.
                if(!value.HasValue) return;
                var newValue = ToDefinitionUnit(value.Value);
                // The model, the save and the notification are all skipped unless CanSetValue
                // accepts the old and new coordinate.
                if(CanSetValue(Model.RotationPoint.x, newValue)) {
                    Model.RotationPoint = new Point3d(newValue, Model.RotationPoint.y);
                    SaveAction?.Invoke();
                    NotifyPropertyChanged(nameof(RotationPointX));
                }
            }, isEditable);
            RotationPointY = VMProperty<double?>.Create(isEditable ? ToDisplayUnit(Model.RotationPoint.y) : (double?)null, value => {
                if(!value.HasValue) return;
                var newValue = ToDefinitionUnit(value.Value);
                if(CanSetValue(Model.RotationPoint.y, newValue)) {
                    Model.RotationPoint = new Point3d(Model.RotationPoint.x, newValue);
                    SaveAction?.Invoke();
                    NotifyPropertyChanged(nameof(RotationPointY));
                }
            }, isEditable);
            SelectedRotationDirection = VMProperty<RotationDirection>.Create(Model.Direction, value => {
                // Undefined is ignored, so the multi-selection's mixed marker never reaches the
                // model. Re-selecting the current direction does not save.
                if(value != RotationDirection.Undefined && Model.Direction != value) {
                    Model.Direction = value;
                    SaveAction?.Invoke();
                    NotifyPropertyChanged(nameof(SelectedRotationDirection));
                }
            }, true);
            // PropertyChangedEventManager keeps only a weak reference to this handler, so the
            // model does not keep the view model alive. An empty property name subscribes to every
            // property.
            System.ComponentModel.PropertyChangedEventManager.AddHandler(Model, OnModelPropertyChanged, string.Empty);
        }
        /// <summary>
        /// Runs only when the view model is collected, which the weak subscription allows.
        /// </summary>
        ~PlanarAnglePartVM() {
            System.ComponentModel.PropertyChangedEventManager.RemoveHandler(Model, OnModelPropertyChanged, string.Empty);
        }

        public PlanarAngleRotation Model { get; }
        private Action SaveAction { get; }
        public lUnit DefinitionUnit { get; }
        public lUnit DisplayUnit { get; }
        private double ModelToDwgScale { get; }
        private double DwgToModelScale { get; }

        public IVMProperty<double?> RotationPointX { get; }
        public IVMProperty<double?> RotationPointY { get; }
        public IVMProperty<RotationDirection> SelectedRotationDirection { get; }

        /// <summary>
        /// acad_unit_cv converts the value in place through its ref argument.
        /// </summary>
        private double ToDisplayUnit(double value) { var val = value; Main.acad_unit_cv(ref val, DefinitionUnit, DisplayUnit); return val; }
        private double ToDefinitionUnit(double value) { var val = value; Main.acad_unit_cv(ref val, DisplayUnit, DefinitionUnit); return val; }

        public Point3d GetRotationPoint() => Model.RotationPoint.asVector().scale(ModelToDwgScale).asPoint();
        /// <summary>
        /// The input is in drawing units and is scaled into definition units before saving.
        /// </summary>
        public void SetRotationPoint(Point3d newRotationPoint) { Model.RotationPoint = newRotationPoint.asVector().scale(DwgToModelScale).asPoint(); SaveAction?.Invoke(); }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Read after the change, so the model's new direction decides whether the coordinates
            // are enabled.
            var isEditable = Model.Direction != RotationDirection.None;
            switch(e.PropertyName) {
                case nameof(Model.Direction): {
                    SelectedRotationDirection.SetValue(Model.Direction);
                    RotationPointX.IsEnabled = isEditable;
                    RotationPointY.IsEnabled = isEditable;
                    // Switching to None clears the display to null. Switching away from None fills
                    // it from the stored point.
                    RotationPointX.SetValue(isEditable ? ToDisplayUnit(Model.RotationPoint.x) : (double?)null);
                    RotationPointY.SetValue(isEditable ? ToDisplayUnit(Model.RotationPoint.y) : (double?)null);
                    break;
                }
                case nameof(Model.RotationPoint): {
                    var x = ToDisplayUnit(Model.RotationPoint.x);
                    var y = ToDisplayUnit(Model.RotationPoint.y);
                    // Updates only on an actual difference. With direction None it updates
                    // nothing, so the null display stays.
                    if(isEditable && RotationPointX.Value != x) { RotationPointX.SetValue(x); NotifyPropertyChanged(nameof(RotationPointX)); }
                    if(isEditable && RotationPointY.Value != y) { RotationPointY.SetValue(y); NotifyPropertyChanged(nameof(RotationPointY)); }
                    break;
                }
            }
        }

        /// <summary>
        /// Undefined is left out because a single part always has one concrete direction.
        /// </summary>
        private static readonly List<RotationDirection> _RotationDirections = new List<RotationDirection>() { RotationDirection.None, RotationDirection.CounterClockwise, RotationDirection.Clockwise };
        public IReadOnlyList<RotationDirection> RotationDirections => _RotationDirections;
    }
}
