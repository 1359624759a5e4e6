/*
 * Describes an in-plane angle setting for a bar: a defining angle with a minimum and a maximum, a
 * side mode, optional base point adjustment vectors, and a per-part map of rotation operations.
 * Each property setter raises PropertyChanged only on an actual change. Changing any of the three
 * angles or UseBasePointAdjustment reruns UpdateBasePointAdjustment. That method creates or clears
 * the two adjustment vectors depending on whether the range extends below or above the defining
 * angle. Minimum and maximum are kept in order by pushing the other bound along.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NetBase.Model.Bar
{
    public sealed class PlanarAngleDescription : INotifyPropertyChanged
    {
        private PlanarAngleSide _Mode = PlanarAngleSide.Both;

        /// <summary>
        /// All three angles start at pi, so the range is empty at first and neither adjustment
        /// vector would be created.
        /// </summary>
        private Radians _AngleDefinition = new Radians(Math.PI);
        private Radians _AngleMinimum = new Radians(Math.PI);
        private Radians _AngleMaximum = new Radians(Math.PI);

        #region -= Events =-
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region -= Construction/Destruction =-
        public PlanarAngleDescription(lUnit definitionUnit)
        {
            DefinitionUnit = definitionUnit;
        }

        private Vector3d _AdjustmentPositive;
        private Vector3d _AdjustmentNegative;

        private bool _UseBasePointAdjustment;

        private Dictionary<string, PlanarAngleRotation> _PartOperations = new Dictionary<string, PlanarAngleRotation>();

        #endregion

        #region -= Properties =-
        public lUnit DefinitionUnit { get; }

        private void NotifyPropertyChanged(string propertyName)
        { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        #endregion

        #region -= Properties =-
        public PlanarAngleSide Mode
        {
            get { return _Mode; }
            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    NotifyPropertyChanged(nameof(Mode));
                }
            }
        }


        public Radians AngleDefinition
        {
            get { return _AngleDefinition; }
            set
            {
                if (_AngleDefinition != value)
                {
                    _AngleDefinition = value;
                    UpdateBasePointAdjustment();

                    NotifyPropertyChanged(nameof(AngleDefinition));
                }
            }
        }

        public Radians AngleMinimum
        {
            get { return _AngleMinimum; }
            set
            {
                if (_AngleMinimum != value)
                {
                    _AngleMinimum = value;
                    UpdateBasePointAdjustment();

                    NotifyPropertyChanged(nameof(AngleMinimum));

                    // Raising the minimum above the maximum drags the maximum up to match. This
                    // reenters the AngleMaximum setter, which updates the adjustments again.
                    // Example: with min 1.0 and max 2.0, setting min to 2.5 makes max 2.5; the
                    // reverse check in AngleMaximum then sees equal values and stops.
                    if (AngleMinimum > this.AngleMaximum)
                    { this.AngleMaximum = AngleMinimum; }
                }
            }
        }

        public Radians AngleMaximum
        {
            get { return _AngleMaximum; }
            set
            {
                if (_AngleMaximum != value)
                {
                    _AngleMaximum = value;
                    UpdateBasePointAdjustment();

                    NotifyPropertyChanged(nameof(AngleMaximum));

                    // Mirror of the minimum rule: lowering the maximum below the minimum pulls the
                    // minimum down to match.
                    if (AngleMaximum < this.AngleMinimum)
                    { this.AngleMinimum = AngleMaximum; }
                }
            }
        }

        public Vector3d AdjustmentPositive
        {
            get { return _AdjustmentPositive; }
            set
            {
                if (!Equals(_AdjustmentPositive, value))
                {
                    _AdjustmentPositive = value;

                    NotifyPropertyChanged(nameof(AdjustmentPositive));
                }
            }
        }

        public Vector3d AdjustmentNegative
        {
            get { return _AdjustmentNegative; }
            set
            {
                if (!Equals(_AdjustmentNegative, value))
                {
                    _AdjustmentNegative = value;

                    NotifyPropertyChanged(nameof(AdjustmentNegative));
                }
            }
        }

        public bool UseBasePointAdjustment
        {
            get { return _UseBasePointAdjustment; }
            set
            {
                if (_UseBasePointAdjustment != value)
                {
                    _UseBasePointAdjustment = value;

                    UpdateBasePointAdjustment();

                    NotifyPropertyChanged(nameof(UseBasePointAdjustment));
                }
            }
        }

        /// <summary>
        /// Adjustment vectors exist only while UseBasePointAdjustment is on. The negative vector
        /// exists when the minimum lies below the defining angle, and the positive one when the
        /// maximum lies above it. A vector that already exists is kept rather than reset, so
        /// entered offsets survive angle edits that leave that side open. Example: definition pi,
        /// minimum 0.8pi and maximum pi give a new default negative vector and a null positive
        /// vector.
        /// </summary>
        private void UpdateBasePointAdjustment()
        {
            if (UseBasePointAdjustment)
            {
                if (this.AdjustmentNegative == null && this.AngleMinimum < this.AngleDefinition)
                {
                    this.AdjustmentNegative = new Vector3d();
                }
                else if (this.AngleMinimum >= this.AngleDefinition)
                {
                    this.AdjustmentNegative = null;
                }

                if (this.AdjustmentPositive == null && this.AngleMaximum > this.AngleDefinition)
                {
                    this.AdjustmentPositive = new Vector3d();
                }
                else if (this.AngleMaximum <= this.AngleDefinition)
                {
                    this.AdjustmentPositive = null;
                }
            }
            else
            {
                this.AdjustmentNegative = null;
                this.AdjustmentPositive = null;
            }
        }

        /// <summary>
        /// Returns a fresh read-only wrapper on each call. The wrapper views the live dictionary,
        /// so later adds and removes show through it.
        /// </summary>
        public ReadOnlyDictionary<string, PlanarAngleRotation> PartOperations
        { get { return new ReadOnlyDictionary<string, PlanarAngleRotation>(_PartOperations); } }
        #endregion

        #region -= Methods =-
        /// <summary>
        /// A key that is already present is ignored, and the existing operation is kept, without an
        /// exception or a notification.
        /// </summary>
        public void AddPartOperation(string partKey, PlanarAngleRotation operation)
        {
            if (!_PartOperations.ContainsKey(partKey))
            {
                _PartOperations.Add(partKey, operation);
                NotifyPropertyChanged(nameof(PartOperations));
            }
        }

        public void RemovePartOperation(string partKey)
        {
            if (_PartOperations.ContainsKey(partKey))
            {
                _PartOperations.Remove(partKey);
                NotifyPropertyChanged(nameof(PartOperations));
            }
        }

        /// <summary>
        /// Clearing an already empty map raises no notification.
        /// </summary>
        public void ClearPartOperations()
        {
            if (_PartOperations.Count > 0)
            {
                _PartOperations.Clear();
                NotifyPropertyChanged(nameof(PartOperations));
            }
        }

        #endregion
    }
}
