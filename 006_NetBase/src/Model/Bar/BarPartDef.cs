/*
 * A bar part definition that keeps two sets of identity data, one for the part and one for the
 * object, and exposes whichever set LabelSource selects through Label and ItemNumber. Each setter
 * raises a change notification only when the value really changes. It also raises the notification
 * for the combined property when the changed set is the active one. Switching LabelSource from
 * Object to Part copies the object label and item number into the part fields before switching.
 * Material, surface and the contour arrays are stored directly.
 */
using Cpl_Net;
using NetBase.Model.Bar.Interfaces;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using System;

namespace NetBase.Model.Bar
{
    public sealed class BarPartDef : BarPartBase
    {
        public const string NameOfPartLabel = nameof(PartLabel);
        public const string NameOfPartItemNumber = nameof(PartItemNumber);
        public const string NameOfPartMaterial = nameof(PartMaterial);
        public const string NameOfObjectLabel = nameof(ObjectLabel);
        public const string NameOfObjectItemNumber = nameof(ObjectItemNumber);
        public const string NameOfObjectMaterial = "ObjectMaterial";

        // backing fields for the contour points
        private Vertex3Array _Contour;
        private Vertex3Array _SimplifiedContour;
        private Vertex2Array _CutContour;

        public override bool IsMaterialEditable { get; set; } = true;

        /// <summary>
        /// Starts at Part, so a new definition begins with an editable label (see CanEditLabel).
        /// </summary>
        private LabelSource _LabelSource = LabelSource.Part;

        private Label _ObjectLabel = new Label();
        private string _ObjectItemNumber = string.Empty;

        private Label _PartLabel = new Label();
        private string _PartItemNumber = string.Empty;
        /// <summary>
        /// _PartMaterial and _Material are separate fields that both start at "SYSTEM"; the
        /// Material property reads and writes only _Material.
        /// </summary>
        private string _PartMaterial = "SYSTEM";

        private string _Material = "SYSTEM";

        private Surface _Surface = Surface.NoColor;

        public BarPartDef(string key, lUnit defUnit) : base(key, defUnit)
        {
        }

        /// <summary>
        /// Label editing is allowed only while the part label is the active one.
        /// </summary>
        public override bool CanEditLabel()
        {
            return LabelSource == LabelSource.Part;
        }

        /// <summary>
        /// Besides ObjectLabel, the setter also raises Label while the object source is active, so
        /// bindings on the combined Label refresh. The part setters below follow the same pattern
        /// for the part source.
        /// </summary>
        public Label ObjectLabel
        {
            get { return _ObjectLabel; }

            set
            {
                if (_ObjectLabel != value)
                {
                    _ObjectLabel = value;
                    NotifyPropertyChanged(NameOfObjectLabel);

                    if (LabelSource == LabelSource.Object)
                    { NotifyPropertyChanged(NameOfLabel); }
                }
            }
        }

        public string ObjectItemNumber
        {
            get { return _ObjectItemNumber; }
            set
            {
                if (_ObjectItemNumber != value)
                {
                    _ObjectItemNumber = value;
                    NotifyPropertyChanged(NameOfObjectItemNumber);

                    if (LabelSource == LabelSource.Object)
                    { NotifyPropertyChanged(NameOfItemNumber); }
                }
            }
        }

        public Label PartLabel
        {
            get { return _PartLabel; }
            set
            {
                if (_PartLabel != value)
                {
                    _PartLabel = value;

                    NotifyPropertyChanged(NameOfPartLabel);
                    if (LabelSource == LabelSource.Part)
                    { NotifyPropertyChanged(NameOfLabel); }
                }
            }
        }

        public string PartItemNumber
        {
            get { return _PartItemNumber; }
            set
            {
                if (_PartItemNumber != value)
                {
                    _PartItemNumber = value;
                    NotifyPropertyChanged(NameOfPartItemNumber);
                    if (LabelSource == LabelSource.Part)
                    { NotifyPropertyChanged(NameOfItemNumber); }
                }
            }
        }

        /// <summary>
        /// Also raises a Material notification while the part source is active.
        /// </summary>
        public string PartMaterial
        {
            get { return _PartMaterial; }
            set
            {
                if (_PartMaterial != value)
                {
                    _PartMaterial = value;
                    NotifyPropertyChanged(NameOfPartMaterial);

                    if (LabelSource == LabelSource.Part)
                    { NotifyPropertyChanged(NameOfMaterial); }
                }
            }
        }

        public override ILabel Label
        {
            get
            {
                // Any LabelSource value other than Object falls back to the part label.
                switch (LabelSource)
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
                switch (LabelSource)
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
            // or Part throws.
            set
            {
                switch (LabelSource)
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
            get { return _Material; }
            set
            {
                if (_Material != value)
                {
                    _Material = value;
                    NotifyPropertyChanged(NameOfMaterial);
                }
            }
        }

        public override LabelSource LabelSource
        {
            get
            {
                return _LabelSource;
            }
            set
            {
                if (_LabelSource != value)
                {
                    // Only the Object to Part transition copies data. The part label is rebuilt
                    // from the object label, and the item number is carried over, so the part
                    // fields that become active start with what was shown before. This runs while
                    // the source is still Object, so the PartLabel and PartItemNumber setters do
                    // not yet raise Label or ItemNumber; those are raised once after the switch. A
                    // switch from Part to Object copies nothing.
                    if (_LabelSource == LabelSource.Object && value == LabelSource.Part)
                    {
                        PartLabel = new General.Label(ObjectLabel);
                        PartItemNumber = ObjectItemNumber;
                    }

                    _LabelSource = value;

                    NotifyPropertyChanged(NameOfLabelSource);

                    NotifyPropertyChanged(NameOfLabel);
                    NotifyPropertyChanged(NameOfItemNumber);
                }
            }
        }

        public override Surface Surface
        {
            get { return _Surface; }
            set
            {
                // A null assignment is ignored and the previous surface is kept. Equals is used,
                // so assigning an equal surface raises nothing.
                if (value != null && !Equals(_Surface, value))
                {
                    _Surface = value;
                    NotifyPropertyChanged(NameOfSurface);
                }
            }
        }

        public override Vertex3Array Contour
        {
            get { return _Contour; }
            set
            {
                // Notification fires only when a value that differs by != is assigned; edits made
                // inside the current array raise nothing. The two contour setters below behave the
                // same way.
                if (_Contour != value)
                {
                    _Contour = value;
                    NotifyPropertyChanged(nameof(Contour));
                }
            }
        }

        public override Vertex3Array SimplifiedContour
        {
            get { return _SimplifiedContour; }
            set
            {
                if (_SimplifiedContour != value)
                {
                    _SimplifiedContour = value;
                    NotifyPropertyChanged(nameof(SimplifiedContour));
                }
            }
        }

        public override Vertex2Array CutContour
        {
            get { return _CutContour; }
            set
            {
                if (_CutContour != value)
                {
                    _CutContour = value;
                    NotifyPropertyChanged(nameof(CutContour));
                }
            }
        }
    }
}
