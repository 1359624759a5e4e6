/*
 * Combines several PlanarAnglePartVM instances into one editor view model for a multi-selection.
 * Each property's setter pushes the value to every part. SetVMProperty recomputes what is shown
 * from the parts: their common value when they all agree, or a marker when they differ (positive
 * infinity for the coordinates, Undefined for the direction). The rotation point fields are
 * enabled only while every part has a direction other than None, and UpdateVMProperty rechecks
 * this when the direction changes.
 */
using QuavaNorSharp.CPL.VMs;
using NetBase.Model.Bar;
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QuavaNorSharp.VMs.BarDefEditor {
    public class MultiPlanarAnglePartVM : General.MultiSelectionVM, Interfaces.IPlanarAnglePartVM, INotifyPropertyChanged {
        public MultiPlanarAnglePartVM(IEnumerable<PlanarAnglePartVM> parts) : base(parts) {
            Parts = base.Parts.Cast<PlanarAnglePartVM>().ToList();
            // Computed once here, before the properties exist. Aggregate has no seed, so an empty
            // selection throws.
            var e = IsRotationPointEditable;
            RotationPointX = VMProperty<double?>.Create(value => Parts.ForEach(p => p.RotationPointX.Value = value), e);
            RotationPointY = VMProperty<double?>.Create(value => Parts.ForEach(p => p.RotationPointY.Value = value), e);
            SelectedRotationDirection = VMProperty<RotationDirection>.Create(value => Parts.ForEach(p => p.SelectedRotationDirection.Value = value), true);
            // Syncs the shown direction from the parts. That case also refreshes X and Y, so all
            // three properties start in sync.
            SetVMProperty(nameof(SelectedRotationDirection));
        }

        public List<PlanarAnglePartVM> Parts { get; }
        /// <summary>
        /// True only if every part's direction is not None. Aggregate without a seed throws
        /// InvalidOperationException on an empty Parts, so the selection needs at least one part.
        /// </summary>
        private bool IsRotationPointEditable => Parts.Select(p => p.SelectedRotationDirection.Value != RotationDirection.None).Aggregate((b1, b2) => b1 && b2);
        public IVMProperty<double?> RotationPointX { get; }
        public IVMProperty<double?> RotationPointY { get; }
        public IVMProperty<RotationDirection> SelectedRotationDirection { get; }
        /// <summary>
        /// Gives the shared point in drawing units, or null as soon as Distinct leaves more than
        /// one point. An empty selection also yields null.
        /// </summary>
        public Point3d GetRotationPoint() { var l = Parts.Select(p => p.GetRotationPoint()).Distinct().ToList(); return l.Count > 1 ? null : l.SingleOrDefault(); }
        public void SetRotationPoint(Point3d newRotationPoint) => Parts.ForEach(p => p.SetRotationPoint(newRotationPoint));
        /// <summary>
        /// Unlike the single-part list, this includes Undefined, so the mixed state of a selection
        /// can be displayed.
        /// </summary>
        private static readonly List<RotationDirection> _RotationDirections = new List<RotationDirection>() { RotationDirection.None, RotationDirection.CounterClockwise, RotationDirection.Clockwise, RotationDirection.Undefined };
        public IReadOnlyList<RotationDirection> RotationDirections => _RotationDirections;

        protected override void UpdateVMProperty(string propertyName) {
            base.UpdateVMProperty(propertyName);
            if(propertyName == nameof(SelectedRotationDirection)) {
                var e = IsRotationPointEditable;
                RotationPointX.IsEnabled = e;
                RotationPointY.IsEnabled = e;
            }
        }
        protected override void SetVMProperty(string propertyName) {
            base.SetVMProperty(propertyName);
            switch(propertyName) {
                case nameof(RotationPointX): {
                    var values = Parts.Select(p => p.RotationPointX.Value).Distinct();
                    // For example, X values 1.0 and 1.0 give 1.0, while 1.0 and 2.0 give positive
                    // infinity. Parts with direction None report null, so null mixed with 2.0 also
                    // gives positive infinity.
                    double? val = values.Count() == 1 ? values.First() : double.PositiveInfinity;
                    RotationPointX.SetValue(val);
                    break;
                }
                case nameof(RotationPointY): {
                    var values = Parts.Select(p => p.RotationPointY.Value).Distinct();
                    double? val = values.Count() == 1 ? values.First() : double.PositiveInfinity;
                    RotationPointY.SetValue(val);
                    break;
                }
                case nameof(SelectedRotationDirection): {
                    var values = Parts.Select(p => p.SelectedRotationDirection.Value).Distinct();
                    var val = values.Count() == 1 ? values.First() : RotationDirection.Undefined;
                    SelectedRotationDirection.SetValue(val);
                    // X and Y are recomputed after the direction because whether each part reports
                    // null depends on its direction.
                    SetVMProperty(nameof(RotationPointX));
                    SetVMProperty(nameof(RotationPointY));
                    break;
                }
            }
        }
    }
}
