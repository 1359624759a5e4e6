/*
 * Describes one rotation applied to a part: a fixed source key and unit, a direction, a rotation
 * point, and an offset from that point to a reference point. Each effective change raises
 * PropertyChanged.
 */
using System.ComponentModel;

using Cpl_Net;

namespace QuavaNorSharp.Models.Bar
{
    public sealed class PlanarAngleRotation
        : INotifyPropertyChanged
    {
        public PlanarAngleRotation(string sourceKey, lUnit definitionUnit)
        {
            SourceKey = sourceKey;
            DefinitionUnit = definitionUnit;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string SourceKey { get; }
        public lUnit DefinitionUnit { get; }

        private RotationDirection _Direction;
        public RotationDirection Direction
        {
            get
            {
                return _Direction;
            }
            set
            {
                if (_Direction != value)
                {
                    _Direction = value;
                    NotifyPropertyChanged(nameof(Direction));
                }
            }
        }
        private Point3d _RotationPoint = new Point3d(0, 0);
        public Point3d RotationPoint
        {
            get
            {
                return _RotationPoint;
            }
            set
            {
                // The check compares references, not values, so assigning a different Point3d
                // instance with the same coordinates still raises a notification.
                if ((object)_RotationPoint != (object)value)
                {
                    _RotationPoint = value;
                    NotifyPropertyChanged(nameof(RotationPoint));
                }
            }
        }
        /// <summary>
        /// With the default rotation point (0, 0), this default offset places the reference point
        /// at (0, 20).
        /// </summary>
        private Vector3d _ReferencePointOffset = new Vector3d(0, 20);
        public Vector3d ReferencePointOffset
        {
            get
            {
                return _ReferencePointOffset;
            }
            set
            {
                if ((object)_ReferencePointOffset != (object)value)
                {
                    _ReferencePointOffset = value;
                    NotifyPropertyChanged(nameof(ReferencePointOffset));
                }
            }
        }

        /// <summary>
        /// The value is computed on every read from a new Point3d built from RotationPoint and
        /// moved by ReferencePointOffset. It has no field and raises no notification of its own, so
        /// listeners must watch RotationPoint and ReferencePointOffset instead.
        /// </summary>
        public Point3d ReferencePoint
        {
            get
            {
                return new Point3d(RotationPoint).move(ReferencePointOffset);
            }
        }
    }
}
