/*
 * Edits the transform of a single ITransformable model: rotation, translation, separate X and Y
 * translation in display units, and a mirror axis derived from the signs of the model's scale.
 * Each VMProperty starts from the model's value. Its setter writes to the model, runs the optional
 * save action, then raises a notification. If the model raises PropertyChanged,
 * OnModelPropertyChanged copies external changes back into these properties. Lengths are stored in
 * DefinitionUnit and shown in DisplayUnit, and the ToDisplayUnit and ToDefinitionUnit helpers
 * convert between them.
 */
using NetBase.Model.General.Interfaces;
using QuavaNorSharp.VMs.General.Interfaces;
using Cpl_Net                       ;
using NetBase.VMs;
using QuavaNorSharp.CPL.VMs;
using System.Collections.Generic;

namespace QuavaNorSharp.VMs.General
{
    public abstract class TransformableVM : BaseVM, ITransformableVM
    {
        protected TransformableVM(ITransformable model, lUnit definitionUnit, System.Action saveAction)
        {
            this.Model = model;
            this.SaveAction = saveAction;
            this.DefinitionUnit = definitionUnit;
            // The display unit is fixed to millimetres. Only the definition unit comes from the
            // caller.
            this.DisplayUnit = lUnit.mm;
            // The setter changes the model, saves and notifies only when CanSetValue accepts the
            // new value against the model's current rotation.
            var rotationProperty = VMProperty<Radians>.Create(getModelValue: this.Model.Rotation,
                                                             setViewModelValue: value =>
            {
                if (CanSetValue(this.Model.Rotation, value))
                {
                    this.Model.Rotation = value;
                    this.SaveAction?.Invoke();
                    this.NotifyPropertyChanged(nameof(this.Rotation));
                }
            });
            this.Rotation = rotationProperty;
            var translationProperty = VMProperty<Vector3d>.Create(getModelValue: this.Model.Translation,
                                                                  setViewModelValue: value =>
            {
                if (this.Model.Translation != value)
                {
                    this.Model.Translation = value;
                    this.SaveAction?.Invoke();
                    this.NotifyPropertyChanged(nameof(this.Translation));
                }
            });
            this.Translation = translationProperty;
            // X and Y are shown in display units. Their setters convert the entered value back to
            // definition units before comparing it with the stored translation.
            var translationXProperty = VMProperty<double>.Create(getModelValue: ToDisplayUnit(this.Model.Translation.x),
                                                                 setViewModelValue: value =>
            {
                double defValue = ToDefinitionUnit(value);
                if (CanSetValue(this.Translation.Value.x, defValue))
                {
                    // Writes a whole new vector through Translation.Value. This is the route Move
                    // also uses. NotifyPropertyChanged for Translation then refreshes both the X
                    // and Y display values.
                    this.Translation.Value = new Vector3d(Model.Translation) { x = ToDefinitionUnit(value) };
                    this.NotifyPropertyChanged(nameof(this.TranslationX));
                }
            });
            this.TranslationX = translationXProperty;
            var translationYProperty = VMProperty<double>.Create(getModelValue: ToDisplayUnit(this.Model.Translation.y),
                                                                 setViewModelValue: value =>
            {
                double defValue = ToDefinitionUnit(value);
                if (CanSetValue(this.Translation.Value.y, defValue))
                {
                    this.Translation.Value = new Vector3d(this.Translation.Value) { y = ToDefinitionUnit(value) };
                    this.NotifyPropertyChanged(nameof(this.TranslationY));
                }
            });
            this.TranslationY = translationYProperty;
            // Derives the axis from the sign of the scale: both X and Y negative gives XY, only X
            // negative gives X, only Y negative gives Y, otherwise None. For example, scale (-1,
            // 2) gives X.
            MirrorAxis transformableAxis = Model.Scale.x < 0 && Model.Scale.y < 0
                                           ? MirrorAxis.XY
                                           : Model.Scale.x < 0
                                             ? MirrorAxis.X
                                             : Model.Scale.y < 0
                                               ? MirrorAxis.Y
                                               : MirrorAxis.None;
            var mirrorAxisProperty = VMProperty<MirrorAxis>.Create(getModelValue: transformableAxis,
                                                                          setViewModelValue: value =>
            {
                // Keeps each scale magnitude and sets only its sign. The chosen axes become
                // negative and the others positive. For example, scale (2, -3) with X selected
                // becomes (-2, 3). Undefined matches no case, so the copy stays equal to the
                // current scale.
                var newScaleValue = new Point3d(Model.Scale);
                switch (value)
                {
                    case MirrorAxis.X:
                        {
                            newScaleValue.x = newScaleValue.x > 0 ? -newScaleValue.x : newScaleValue.x;
                            newScaleValue.y = newScaleValue.y < 0 ? -newScaleValue.y : newScaleValue.y;
                            break;
                        }
                    case MirrorAxis.Y:
                        {
                            newScaleValue.x = newScaleValue.x < 0 ? -newScaleValue.x : newScaleValue.x;
                            newScaleValue.y = newScaleValue.y > 0 ? -newScaleValue.y : newScaleValue.y;
                            break;
                        }
                    case MirrorAxis.XY:
                        {
                            newScaleValue.x = newScaleValue.x > 0 ? -newScaleValue.x : newScaleValue.x;
                            newScaleValue.y = newScaleValue.y > 0 ? -newScaleValue.y : newScaleValue.y;
                            break;
                        }
                    case MirrorAxis.None:
                        {
                            newScaleValue.x = newScaleValue.x < 0 ? -newScaleValue.x : newScaleValue.x;
                            newScaleValue.y = newScaleValue.y < 0 ? -newScaleValue.y : newScaleValue.y;
                            break;
                        }
                }
                // The write, save and notification happen only when the recomputed scale differs,
                // so selecting the axis already in effect does nothing.
                if (!this.Model.Scale.Equals(newScaleValue))
                {
                    this.Model.Scale = newScaleValue;
                    this.SaveAction?.Invoke();
                    this.NotifyPropertyChanged(nameof(this.SelectedMirrorAxis));
                }
            });
            this.SelectedMirrorAxis = mirrorAxisProperty;
            // Models that do not raise PropertyChanged are supported but are never re-read after
            // construction. The finalizer removes the weak handler that this adds.
            if (Model is System.ComponentModel.INotifyPropertyChanged modelNotified)
            {
                System.ComponentModel.PropertyChangedEventManager.AddHandler(modelNotified, OnModelPropertyChanged, string.Empty);
            }
        }

        ~TransformableVM()
        {
            if (this.Model is System.ComponentModel.INotifyPropertyChanged modelNotified)
            {
                System.ComponentModel.PropertyChangedEventManager.RemoveHandler(modelNotified, OnModelPropertyChanged, string.Empty);
            }
        }

        /// <summary>
        /// Any notification for Translation also pushes the model's current X and Y, converted to
        /// display units, into the separate X and Y properties. This keeps them in sync whichever
        /// path changed the translation.
        /// </summary>
        protected override void NotifyPropertyChanged(string propertyName)
        {
            base.NotifyPropertyChanged(propertyName);
            if (propertyName == nameof(this.Translation))
            {
                TranslationX.SetValue(ToDisplayUnit(this.Model.Translation.x));
                TranslationY.SetValue(ToDisplayUnit(this.Model.Translation.y));
            }
        }
        /// <summary>
        /// Copies an external model change into the matching VMProperty. For a Scale change it
        /// recomputes the mirror axis with the same sign rule as the constructor. Property names
        /// not listed here only get the forwarded notification at the end.
        /// </summary>
        protected virtual void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(this.Rotation):
                    {
                        this.Rotation.SetValue(this.Model.Rotation);
                        break;
                    }
                case nameof(this.Translation):
                    {
                        this.Translation.SetValue(this.Model.Translation);
                        TranslationX.SetValue(ToDisplayUnit(this.Model.Translation.x));
                        TranslationY.SetValue(ToDisplayUnit(this.Model.Translation.y));
                        break;
                    }
                case nameof(this.Model.Scale):
                    {
                        MirrorAxis transformableAxis = Model.Scale.x < 0 && Model.Scale.y < 0
                                                       ? MirrorAxis.XY
                                                       : Model.Scale.x < 0
                                                         ? MirrorAxis.X
                                                         : Model.Scale.y < 0
                                                           ? MirrorAxis.Y
                                                           : MirrorAxis.None;
                        this.SelectedMirrorAxis.SetValue(transformableAxis);
                        this.NotifyPropertyChanged(nameof(this.SelectedMirrorAxis));
                        break;
                    }
            }

            // Every model change is then raised again under the model's own property name. For
            // Translation, this passes through the override above once more.
            this.NotifyPropertyChanged(e.PropertyName);
        }

        #region Fields
        /// <summary>
        /// Lists only the four concrete axes. Undefined appears in the multi-selection list, where
        /// it marks mixed values.
        /// </summary>
        private static readonly List<MirrorAxis> _MirrorAxes = new List<MirrorAxis>()
        {
            MirrorAxis.None,
            MirrorAxis.X,
            MirrorAxis.Y,
            MirrorAxis.XY,
        };
        #endregion Fields

        #region Methods
        // Returns a value converted from definition to display units.
        private double ToDisplayUnit(double value)
        {
            // The parameter is a local copy converted in place by reference, so the caller's
            // variable keeps its original value.
            Main.acad_unit_cv(ref value, this.DefinitionUnit, this.DisplayUnit);
            return value;
        }

        // Returns a value converted from display to definition units.
        private double ToDefinitionUnit(double value)
        {
            Main.acad_unit_cv(ref value, this.DisplayUnit, this.DefinitionUnit);
            return value;
        }

        public void Move(Vector3d vec)
        {
            // Goes through Translation.Value, the same path the X and Y setters use, instead of
            // writing to the model directly.
            this.Translation.Value = this.Translation.Value.sum(vec);
        }
        #endregion Methods

        #region ITransformable Members
        protected virtual System.Action SaveAction { get; }
        public ITransformable Model { get; }
        public lUnit DefinitionUnit { get; private set; }
        public lUnit DisplayUnit { get; private set; }
        public IVMProperty<Radians> Rotation { get; }
        public IVMProperty<Vector3d> Translation { get; }
        public IVMProperty<double> TranslationX { get; }
        public IVMProperty<double> TranslationY { get; }
        public IVMProperty<MirrorAxis> SelectedMirrorAxis { get; }
        public IReadOnlyList<MirrorAxis> MirrorAxes { get => _MirrorAxes; }
        #endregion ITransformableVM Members
    }
}
