/*
 * Holds a scale, rotation and translation that bindings can observe. Each setter raises
 * PropertyChanged with the property's name, but only when it stores a different value. Matrix
 * combines the current three values when it is read. A new instance starts at scale (1, 1, 1),
 * rotation 0 and a default vector.
 */
using NetBase.Model.General.Interfaces;
using Cpl_Net;
using System.ComponentModel;

namespace NetBase.Model.General
{
    public sealed class ObservableTransformation : INotifyPropertyChanged, ITransformable
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private Point3d _Scale = new Point3d(1, 1, 1);
        private Radians _Rotation = new Radians(0);
        private Vector3d _Translation = new Vector3d();
        public ObservableTransformation()
        {
        }
        /// <summary>
        /// Scale and Translation are wrapped in newly constructed objects rather than sharing the
        /// source's references, while Rotation is assigned directly.
        /// </summary>
        public ObservableTransformation(ITransformable other)
        {
            this._Scale = new Point3d(other.Scale);
            this._Rotation = other.Rotation;
            this._Translation = new Vector3d(other.Translation);
        }
        public Point3d Scale
        {
            get
            {
                return _Scale;
            }
            set
            {
                // This is a reference check: assigning a different instance with equal coordinates
                // still notifies, while changing fields on the held instance raises nothing.
                if(!ReferenceEquals(_Scale, value))
                {
                    _Scale = value;
                    NotifyPropertyChanged("Scale");
                }
            }
        }
        public Radians Rotation
        {
            get
            {
                return _Rotation;
            }
            set
            {
                // Uses the type's own != operator rather than a reference check, unlike Scale and
                // Translation.
                if(_Rotation != value)
                {
                    _Rotation = value;
                    NotifyPropertyChanged("Rotation");
                }
            }
        }
        public Vector3d Translation
        {
            get
            {
                return _Translation;
            }
            set
            {
                if (!ReferenceEquals(_Translation, value))
                {
                    _Translation = value;
                    NotifyPropertyChanged("Translation");
                }
            }
        }
        /// <summary>
        /// Rebuilt from the current Scale, Rotation.Value and Translation on every read, so it
        /// always reflects the latest values, but each access creates a new matrix.
        /// </summary>
        public Matrix3d Matrix
        {
            get
            {
                Matrix3d result = new Matrix3d();
                result.setToSRM(this.Scale, this.Rotation.Value, this.Translation);
                return result;
            }
        }
    }

}
