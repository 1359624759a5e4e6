/*
 * Holds a bar part's own label, item number, material, surface and contour data, and raises change
 * notifications so bound views stay in step. It keeps two sets of label data, one for the part and
 * one for the object. LabelSource picks which set the shared Label and ItemNumber properties read
 * and write. Each setter first checks for a real change, then raises its own property name, and
 * also raises the shared name when its set is the active one. Switching the source from Object to
 * Part fills the part data from the object data before the switch is announced.
 */
using QuavaNorSharp.Models.Bar.Interfaces;
using QuavaNorSharp.Models.General;
using Cpl_Net;
using NetBase.Model.General;
using System;

namespace QuavaNorSharp.Models.Bar
{
    public sealed class BarPartDef : BarPartBase
    {
        #region Constants
        /// <summary>
        /// Property names used in change notifications for the part-specific and object-specific
        /// members; the shared names come from the base class.
        /// </summary>
        public const string NameOfPartLabel = "PartLabel";
        public const string NameOfPartItemNumber = "PartItemNumber";
        public const string NameOfPartMaterial = "PartMaterial";
        public const string NameOfObjectLabel = "ObjectLabel";
        public const string NameOfObjectItemNumber = "ObjectItemNumber";
        public const string NameOfObjectMaterial = "ObjectMaterial";
        #endregion

        #region Private members
        private Vertex3Array _Contour;
        private Vertex3Array _SimplifiedContour;
        private Vertex2Array _CutContour;
        private Label _ObjectLabel = new Label();
        private string _ObjectItemNumber = string.Empty;
        private Label _PartLabel = new Label();
        private string _PartItemNumber = string.Empty;
        /// <summary>
        /// _PartMaterial and _Material are separate fields: Material reads only _Material, so
        /// changing PartMaterial does not change what Material returns.
        /// </summary>
        private string _PartMaterial = "SYSTEM";
        private string _Material = "SYSTEM";
        #endregion

        /// <summary>
        /// Defaults to true here, while a reference part's flag starts false.
        /// </summary>
        public override bool IsMaterialEditable { get; set; } = true;
        private LabelSource _LabelSource = LabelSource.Part;
        private Surface _Surface = Surface.NoColor;

        public BarPartDef(string key, lUnit defUnit) : base(key, defUnit)
        {
            
        }

        /// <summary>
        /// Only the part's own label may be edited. The base class's ParseFormattedLabel and
        /// SetLocalization throw InvalidOperationException when this returns false, so object
        /// labels cannot be changed through those calls.
        /// </summary>
        public override bool CanEditLabel()
        {
            return LabelSource == LabelSource.Part;
        }

        #region Properties
        public Label ObjectLabel
        {
            get => _ObjectLabel;
            set
            {
                // Compares by reference. Assigning a different Label instance with equal content
                // still raises notifications, while mutating the current instance and assigning it
                // again raises none.
                if(!ReferenceEquals(_ObjectLabel, value))
                {
                    _ObjectLabel = value;
                    NotifyPropertyChanged(NameOfObjectLabel);
                    if(LabelSource == LabelSource.Object)
                    {
                        NotifyPropertyChanged(NameOfLabel);
                    }
                }
            }
        }

        public string ObjectItemNumber
        {
            get => _ObjectItemNumber;
            set
            {
                if(_ObjectItemNumber != value)
                {
                    _ObjectItemNumber = value;
                    NotifyPropertyChanged(NameOfObjectItemNumber);
                    if(LabelSource == LabelSource.Object)
                    {
                        NotifyPropertyChanged(NameOfItemNumber);
                    }
                }
            }
        }
      

        public Label PartLabel
        {
            get => _PartLabel;
            set
            {
                if(!ReferenceEquals(_PartLabel, value))
                {
                    _PartLabel = value;
                    NotifyPropertyChanged(NameOfPartLabel);
                    if(LabelSource == LabelSource.Part)
                    {
                        NotifyPropertyChanged(NameOfLabel);
                    }
                }
            }
        }

        public string PartItemNumber
        {
            get => _PartItemNumber;
            set
            {
                if(_PartItemNumber != value)
                {
                    _PartItemNumber = value;
                    NotifyPropertyChanged(NameOfPartItemNumber);
                    if(LabelSource == LabelSource.Part)
                    {
                        NotifyPropertyChanged(NameOfItemNumber);
                    }
                }
            }
        }

        public string PartMaterial
        {
            get => _PartMaterial;
            set
            {
                if(_PartMaterial != value)
                {
                    _PartMaterial = value;
                    NotifyPropertyChanged(NameOfPartMaterial);
                    // Material is raised here even though the Material getter reads _Material, not
                    // _PartMaterial.
                    if(LabelSource == LabelSource.Part)
                    {
                        NotifyPropertyChanged(NameOfMaterial);
                    }
                }
            }
        }

        public override ILabel Label
        {
            get
            {
                // Any LabelSource value other than Object falls back to the part label, so this
                // getter never throws.
                switch(LabelSource)
                {
                    case LabelSource.Object:
                        return ObjectLabel;

                    case LabelSource.Part:
                        return PartLabel;

                    default:
                        return PartLabel;
                }
            }
        }

        public override string ItemNumber
        {
            get
            {
                switch(LabelSource)
                {
                    case LabelSource.Object:
                        return ObjectItemNumber;

                    case LabelSource.Part:
                        return PartItemNumber;

                    default:
                        return PartItemNumber;
                }
            }
            // Unlike the getter, the setter has no fallback: a LabelSource value other than Object
            // or Part throws a plain Exception. Writes go through the specific setters so their
            // own notifications fire.
            set
            {
                switch(LabelSource)
                {
                    case LabelSource.Object:
                        ObjectItemNumber = value;
                        break;

                    case LabelSource.Part:
                        PartItemNumber = value;
                        break;

                    default:
                        throw new Exception("Invalid Operation");
                }

            }
        }

        public override string Material
        {
            get
            {
                return _Material;
            }
            set
            {
                if(_Material != value)
                {
                    _Material = value;
                    NotifyPropertyChanged(NameOfMaterial);
                }
            }
        }

        public override LabelSource LabelSource
        {
            get => _LabelSource;
            set
            {
                if(_LabelSource != value )
                {
                    // Data is carried over only from Object to Part: the part label is rebuilt
                    // from the object label and the item number is taken over, so the shown label
                    // stays the same after the switch. _LabelSource is still Object during these
                    // assignments, so PartLabel and PartItemNumber raise only their own names
                    // here; Label and ItemNumber are raised once below. Switching from Part to
                    // Object leaves the object data as it is.
                    if(_LabelSource == LabelSource.Object && value == LabelSource.Part)
                    {
                        PartLabel = new Label(ObjectLabel);
                        PartItemNumber = ObjectItemNumber;
                    }

                    _LabelSource = value;

                    // Label and ItemNumber are raised on every change of source because both
                    // getters switch on it.
                    NotifyPropertyChanged(NameOfLabelSource);
                    NotifyPropertyChanged(NameOfLabel);
                    NotifyPropertyChanged(NameOfItemNumber);
                }
            }
        }

        public override Surface Surface
        {
            get => _Surface;
            set
            {
                // A null value is ignored rather than stored, so the field keeps a non-null
                // surface from its NoColor default onward; an equal value raises nothing.
                if(value != null && !Equals(_Surface, value))
                {
                    _Surface = value;
                    NotifyPropertyChanged(NameOfSurface);
                }
            }
        }
        #endregion
        #region Properties

        public override Vertex3Array Contour
        {
            get
            {
                return _Contour;
            }
            set
            {
                // Contour, SimplifiedContour and CutContour all compare by reference. Editing the
                // stored array in place raises no notification, so assign a new array to announce
                // a change.
                if(!ReferenceEquals(_Contour, value))
                {
                    _Contour = value;
                    NotifyPropertyChanged(nameof(Contour));
                }
            }
        }

        public override Vertex3Array SimplifiedContour
        {
            get
            {
                return _SimplifiedContour;
            }
            set
            {
                if(!ReferenceEquals(_SimplifiedContour, value))
                {
                    _SimplifiedContour = value;
                    NotifyPropertyChanged(nameof(SimplifiedContour));
                }
            }
        }

        public override Vertex2Array CutContour
        {
            get
            {
                return _CutContour;
            }
            set
            {
                if(!ReferenceEquals(_CutContour, value))
                {
                    _CutContour = value;
                    NotifyPropertyChanged(nameof(CutContour));
                }
            }
        }
        #endregion 
    }
}
