/*
 * Combines several ITransformableVM parts into one ITransformableVM for a multi-selection. Writing
 * one of its five transform properties pushes that value to every part. Reading one shows the
 * parts' common value, or a sentinel when the parts differ. The base class sends part changes back
 * through SetVMProperty, which recomputes the combined value for that property name.
 */
using System       ;
using System.Collections.Generic    ;
using System.Linq                  ;
using QuavaNorSharp.VMs.General.Interfaces;
using Cpl_Net;
using QuavaNorSharp.CPL.VMs;

namespace QuavaNorSharp.VMs.General
{
    public class MultiTransformableVM : MultiSelectionVM, ITransformableVM
    {

        protected MultiTransformableVM(IEnumerable<ITransformableVM> parts) : base(parts)
        {
            // Hides the base list with a typed copy. It must be assigned before any SetVMProperty
            // call below, because every case of SetVMProperty reads this.Parts.
            this.Parts = base.Parts.Cast<ITransformableVM>().ToList();
            // The action assigns the new value to the matching property of each part. The same
            // pattern repeats for Translation, TranslationX, TranslationY and SelectedMirrorAxis.
            var rotationVMProperty = VMProperty<Radians>.Create(action: value =>
            {
                this.Parts.ForEach(p =>
                {
                    p.Rotation.Value = value;
                });
            },
                                              preventSetSameValue: true,
                                              preventCompleteSetSameValue: true);
            this.Rotation = rotationVMProperty;
            // Seeds the combined value from the current parts right after the property is created.
            // Each later property is seeded the same way once it exists.
            this.SetVMProperty(nameof(this.Rotation));
            var translationVMProperty = VMProperty<Vector3d>.Create(action: value =>
            {
                this.Parts.ForEach(p =>
                {
                    p.Translation.Value = value;
                });
            },
                                              preventSetSameValue: true,
                                              preventCompleteSetSameValue: true);
            this.Translation = translationVMProperty;
            this.SetVMProperty(nameof(this.Translation));
            var translationXVMProperty = VMProperty<double>.Create(action: value =>
            {
                this.Parts.ForEach(p =>
                {
                    p.TranslationX.Value = value;
                });
            }, preventSetSameValue: true,
            preventCompleteSetSameValue: true);
            this.TranslationX = translationXVMProperty;
            this.SetVMProperty(nameof(this.TranslationX));
            var translationYVMProperty = VMProperty<double>.Create(action: value =>
            {
                this.Parts.ForEach(p =>
                {
                    p.TranslationY.Value = value;
                });
            }, preventSetSameValue: true,
            preventCompleteSetSameValue: true);
            this.TranslationY = translationYVMProperty;
            this.SetVMProperty(nameof(this.TranslationY));
            var selectedMirrorAxisVMProperty = VMProperty<MirrorAxis>.Create(action: value =>
            {
                this.Parts.ForEach(p =>
                {
                    p.SelectedMirrorAxis.Value = value;
                });
            }, preventSetSameValue: true,
            preventCompleteSetSameValue: true);
            this.SelectedMirrorAxis = selectedMirrorAxisVMProperty;
            this.SetVMProperty(nameof(this.SelectedMirrorAxis));
        }
        #region ITransformableVM Members

        public new List<ITransformableVM> Parts { get; }
        public IVMProperty<Radians> Rotation { get; }
        public IVMProperty<Vector3d> Translation { get; }
        public IVMProperty<double> TranslationX { get; }
        public IVMProperty<double> TranslationY { get; }
        public IVMProperty<MirrorAxis> SelectedMirrorAxis { get; }

        /// <summary>
        /// Unlike the single-object list, this one includes Undefined, the value SetVMProperty
        /// reports when the selected parts have different mirror axes.
        /// </summary>
        private static readonly List<MirrorAxis> _MirrorAxes = new List<MirrorAxis>()
        {
            MirrorAxis.None,
            MirrorAxis.X,
            MirrorAxis.Y,
            MirrorAxis.XY,
            MirrorAxis.Undefined,
        };
        public IReadOnlyList<MirrorAxis> MirrorAxes { get => _MirrorAxes; }

        /// <summary>
        /// For the named property, collects the parts' distinct values. If exactly one value
        /// exists, that value is shown. Otherwise a sentinel is shown: Radians of positive
        /// infinity, a default Vector3d, positive infinity for the X and Y doubles, or
        /// MirrorAxis.Undefined. With no parts the distinct count is zero, so the sentinel is used.
        /// Names not listed are ignored.
        /// </summary>
        protected override void SetVMProperty(string propertyName)
        {
            base.SetVMProperty(propertyName);
            switch (propertyName)
            {
                case nameof(this.Rotation):
                    {
                        var distinctValues = this.Parts.Select(p => p.Rotation.Value).Distinct();
                        var resultedValue = distinctValues.Count() == 1 ? distinctValues.First() : new Radians(double.PositiveInfinity);
                        Rotation.SetValue(resultedValue);
                        break;
                    }
                case nameof(this.Translation):
                    {
                        var distinctValues = this.Parts.Select(p => p.Translation.Value).Distinct();
                        var resultedValue = distinctValues.Count() == 1 ? distinctValues.First() : new Vector3d();
                        Translation.SetValue(resultedValue);
                        break;
                    }
                case nameof(this.TranslationX):
                    {
                        var distinctValues = this.Parts.Select(p => p.TranslationX.Value).Distinct();
                        // For example, parts with TranslationX 10 and 20 give two distinct values,
                        // so the field shows positive infinity instead of a number.
                        var resultedValue = distinctValues.Count() == 1 ? distinctValues.First() : double.PositiveInfinity;
                        TranslationX.SetValue(resultedValue);
                        break;
                    }
                case nameof(this.TranslationY):
                    {
                        var distinctValues = this.Parts.Select(p => p.TranslationY.Value).Distinct();
                        var resultedValue = distinctValues.Count() == 1 ? distinctValues.First() : double.PositiveInfinity;
                        TranslationY.SetValue(resultedValue);
                        break;
                    }
                case nameof(this.SelectedMirrorAxis):
                    {
                        var distinctValues = this.Parts.Select(p => p.SelectedMirrorAxis.Value).Distinct();
                        var resultedValue = distinctValues.Count() == 1 ? distinctValues.First() : MirrorAxis.Undefined;
                        SelectedMirrorAxis.SetValue(resultedValue);
                        break;
                    }
            }
        }
        #endregion ITransformableVM Members
    }
}
