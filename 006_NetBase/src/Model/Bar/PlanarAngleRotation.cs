/*
 * Describes one rotation applied to a part identified by SourceKey: a direction, a rotation point,
 * and an offset from that point to a reference point. The key and unit are fixed at construction,
 * and the other values raise PropertyChanged when they change. ReferencePoint is not stored; it is
 * computed from the rotation point and the offset on each read.
 */
using Cpl_Net;
using System.ComponentModel;

namespace NetBase.Model.Bar
{
    public sealed class PlanarAngleRotation : INotifyPropertyChanged
    {
        private RotationDirection _Direction;

        #region -= Events =-
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        #endregion

        #region -= Construction/Destruction =-
        public PlanarAngleRotation(string sourceKey, lUnit definitionUnit)
        {
            SourceKey = sourceKey;
            DefinitionUnit = definitionUnit;
        }

        #endregion

        #region -= Properties =-
        public string SourceKey { get; }

        public lUnit DefinitionUnit { get; }

        public RotationDirection Direction
        {
            get { return _Direction; }
            set
            {
                if (_Direction != value)
                {
                    _Direction = value;
                    NotifyPropertyChanged(nameof(Direction));
                }
            }
        }

        private Point3d _RotationPoint = new Point3d(0 ,0);
        public Point3d RotationPoint
        {
            get { return _RotationPoint; }
            set
            {
                if (_RotationPoint != value)
                {
                    _RotationPoint = value;
                    NotifyPropertyChanged(nameof(RotationPoint));
                }
            }
        }

        /// <summary>
        /// By default the reference point sits 20 units along the second coordinate from the
        /// rotation point.
        /// </summary>
        private Vector3d _ReferencePointOffset = new Vector3d(0, 20);
        public Vector3d ReferencePointOffset
        {
            get { return _ReferencePointOffset; }
            set
            {
                if (_ReferencePointOffset != value)
                {
                    _ReferencePointOffset = value;
                    NotifyPropertyChanged(nameof(ReferencePointOffset));
                }
            }
        }

        /// <summary>
        /// move is called on a new Point3d built from RotationPoint rather than on RotationPoint
        /// itself. The result follows both inputs, but ReferencePoint raises no notification of its
        /// own.
        /// </summary>
        public Point3d ReferencePoint { get { return new Point3d(RotationPoint).move(ReferencePointOffset); } }
        #endregion
    }
}
