/*
 * Holds one bar angle setting: a definition angle, a minimum/maximum range, a side mode and
 * rotation operations keyed by part. It raises PropertyChanged for every effective change. Setting
 * the definition, minimum, maximum or the base-point flag reruns UpdateBasePointAdjustment. That
 * method creates or nulls the positive and negative adjustment vectors, so each one exists only
 * while the range reaches past the definition on its side. The minimum and maximum setters push
 * the opposite bound so that minimum never exceeds maximum. Part operations change only through
 * the add, remove and clear methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Cpl_Net;

namespace QuavaNorSharp.Models.Bar
{
    public sealed class PlanarAngleDescription
        : INotifyPropertyChanged
    {
        /// <summary>
        /// DefinitionUnit has no setter, so the unit stays fixed for the object's lifetime.
        /// </summary>
        public PlanarAngleDescription(lUnit definitionUnit)
        {
            DefinitionUnit = definitionUnit;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public lUnit DefinitionUnit { get; }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private PlanarAngleSide _Mode = PlanarAngleSide.Both;
        public PlanarAngleSide Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    NotifyPropertyChanged(nameof(Mode));
                }
            }
        }
        /// <summary>
        /// All three angles start at π, so turning UseBasePointAdjustment on with nothing else
        /// changed leaves both adjustment vectors null.
        /// </summary>
        private Radians _AngleDefinition = new Radians(Math.PI);
        public Radians AngleDefinition
        {
            get
            {
                return _AngleDefinition;
            }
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
        private Radians _AngleMinimum = new Radians(Math.PI);
        public Radians AngleMinimum
        {
            get
            {
                return _AngleMinimum;
            }
            set
            {
                if (_AngleMinimum != value)
                {
                    _AngleMinimum = value;
                    UpdateBasePointAdjustment();
                    NotifyPropertyChanged(nameof(AngleMinimum));

                    // Raising the maximum through its setter reruns UpdateBasePointAdjustment and
                    // notifies for AngleMaximum. That setter's own check then finds no inversion,
                    // so the pair does not recurse further. Example: with min π and max π, setting
                    // min to 1.5π lifts max to 1.5π.
                    if (AngleMinimum > AngleMaximum)
                    {
                        AngleMaximum = AngleMinimum;
                    }
                }
            }
        }
        private Radians _AngleMaximum = new Radians(Math.PI);
        public Radians AngleMaximum
        {
            get
            {
                return _AngleMaximum;
            }
            set
            {
                if (_AngleMaximum != value)
                {
                    _AngleMaximum = value;
                    UpdateBasePointAdjustment();
                    NotifyPropertyChanged(nameof(AngleMaximum));

                    // This mirrors the minimum case: lowering the maximum below the minimum drags
                    // the minimum down to it, e.g. setting max to π/2 while min is π gives min
                    // π/2.
                    if (AngleMaximum < AngleMinimum)
                    {
                        AngleMinimum = AngleMaximum;
                    }
                }
            }
        }

        private Vector3d _AdjustmentPositive;
        public Vector3d AdjustmentPositive
        {
            get
            {
                return _AdjustmentPositive;
            }
            set
            {
                // Static object.Equals treats two nulls as equal, so repeated clearing to null
                // from UpdateBasePointAdjustment raises no event.
                if (!Equals(_AdjustmentPositive, value))
                {
                    _AdjustmentPositive = value;
                    NotifyPropertyChanged(nameof(AdjustmentPositive));
                }
            }
        }
        private Vector3d _AdjustmentNegative;
        public Vector3d AdjustmentNegative
        {
            get
            {
                return _AdjustmentNegative;
            }
            set
            {
                if (!Equals(_AdjustmentNegative, value))
                {
                    _AdjustmentNegative = value;
                    NotifyPropertyChanged(nameof(AdjustmentNegative));
                }
            }
        }
        private bool _UseBasePointAdjustment;
        public bool UseBasePointAdjustment
        {
            get
            {
                return _UseBasePointAdjustment;
            }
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
        /// A missing vector is created as a new Vector3d, an existing one is kept unchanged, and it
        /// is set to null once its bound no longer exceeds the definition. Example: with definition
        /// π, setting minimum to π/2 creates AdjustmentNegative, and moving minimum back to π
        /// clears it.
        /// </summary>
        private void UpdateBasePointAdjustment()
        {
            if (UseBasePointAdjustment)
            {
                if ((object)AdjustmentNegative == null && AngleMinimum < AngleDefinition)
                {
                    AdjustmentNegative = new Vector3d();
                }
                else if (AngleMinimum >= AngleDefinition)
                {
                    AdjustmentNegative = null;
                }

                if ((object)AdjustmentPositive == null && AngleMaximum > AngleDefinition)
                {
                    AdjustmentPositive = new Vector3d();
                }
                else if (AngleMaximum <= AngleDefinition)
                {
                    AdjustmentPositive = null;
                }
            }
            else
            {
                // With the flag off both vectors are discarded, so turning it back on starts from
                // newly constructed vectors.
                AdjustmentNegative = null;
                AdjustmentPositive = null;
            }
        }

        private Dictionary<string, PlanarAngleRotation> _PartOperations = new Dictionary<string, PlanarAngleRotation>();
        public ReadOnlyDictionary<string, PlanarAngleRotation> PartOperations
        {
            get
            {
                // Each read wraps the live dictionary in a new read-only view, so callers see
                // later additions but cannot change it directly.
                return new ReadOnlyDictionary<string, PlanarAngleRotation>(_PartOperations);
            }
        }
        public void AddPartOperation(string partKey, PlanarAngleRotation operation)
        {
            // A duplicate key is ignored silently: the existing operation stays and no
            // notification is raised. A null key makes ContainsKey throw.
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
        public void ClearPartOperations()
        {
            // Clearing an already empty collection raises no notification.
            if (_PartOperations.Count > 0)
            {
                _PartOperations.Clear();
                NotifyPropertyChanged(nameof(PartOperations));
            }
        }
    }
}
