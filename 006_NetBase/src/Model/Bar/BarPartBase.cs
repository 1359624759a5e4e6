/*
 * Base class for bar parts. It holds the key, definition unit, transformation, and the cut, list,
 * cross-section and machining flags, and it routes every change notification through one method
 * that also updates derived state. Subclasses supply the label, item number, material, surface,
 * label source and contours. Changes inside the transformation are forwarded as notifications of
 * the part itself, and label editing is gated by CanEditLabel.
 */
using System;
using NetBase.Model.Bar.Interfaces;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using Cpl_Net;

namespace NetBase.Model.Bar
{
    public abstract class BarPartBase : NotifyPropertyChangedObject, IBarPartDef
    {
        #region Constants
        public const string NameOfLabelSource = "LabelSource";
        public const string NameOfLabel = "Label";
        public const string NameOfItemNumber = "ItemNumber";
        public const string NameOfSurface = "Surface";
        public const string NameOfMaterial = "Material";
        public const string NameOfCut = "Cut";
        public const string NameOfTranslation = "Translation";
        public const string NameOfRotation = "Rotation";
        public const string NameOfScale = "Scale";
        public const string NameOfEvaluateInList = "EvaluateInList";
        public const string NameOfDisplayInCrossSection = "DisplayInCrossSection";
        public const string NameOfUseAsMachining = "UseAsMachining";
        public const string NameOfIsExtension = "IsExtension";
        public const string NameOfExtendedPartId = "ExtendedPartId";
        #endregion

        #region Private members
        private string _ExtendedPartId = string.Empty;
        private CutClass _Cut = CutClass.None;
        private bool _EvaluateInList = true;
        private bool _DisplayInCrossSection = true;
        private bool _IsExtension;
        private bool _UseAsMachining;
        #endregion

        public string GenType { get; set; } = string.Empty;
        /// <summary>
        /// The millimetre default is always replaced by the constructor argument.
        /// </summary>
        public lUnit DefinitionUnit { get; } = lUnit.acad_millimeter;

        public BarPartBase(string key, lUnit defUnit)
        {
            Key = key;
            DefinitionUnit = defUnit;
            // The handler forwards each property name raised by the transformation. Scale,
            // Rotation and Translation changes therefore reach listeners of the part and also pass
            // through UpdateDependencies.
            Transformation = new ObservableTransformation();
            (Transformation as ObservableTransformation).PropertyChanged += (sender, e)=>NotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Every setter raises through here, so UpdateDependencies sees each change after listeners
        /// have been told.
        /// </summary>
        protected override void NotifyPropertyChanged(string propertyName)
        {
            base.NotifyPropertyChanged(propertyName);
            UpdateDependencies(propertyName);
        }

        /// <summary>
        /// Overrides should call this base version, or ExtendedPartId changes stop updating
        /// IsExtension. For example, setting ExtendedPartId from empty to a non-empty id raises
        /// ExtendedPartId, then sets IsExtension to true, which raises IsExtension; that second
        /// call matches no rule and stops there. Null and empty ids both give false.
        /// </summary>
        protected virtual void UpdateDependencies(string propertyName)
        {
            if(propertyName == NameOfExtendedPartId)
            {
                IsExtension = !string.IsNullOrEmpty(ExtendedPartId);
            }
        }

        public virtual string ToFormattedLabel()
        {
            return Label.ToFormattedLabel();
        }

        /// <summary>
        /// Parses into the current Label instance in place. No property is replaced, so Label has
        /// to be raised by hand afterwards.
        /// </summary>
        public virtual void ParseFormattedLabel(string formattedLabel)
        {
            if(!CanEditLabel())
            {
                throw new InvalidOperationException(nameof(ParseFormattedLabel));
            }

            Label.ParseFormattedLabel(formattedLabel);
            NotifyPropertyChanged(NameOfLabel);
        }

        public virtual void SetLocalization(string countryCode, string localization)
        {
            if(!CanEditLabel())
            {
                throw new InvalidOperationException(nameof(SetLocalization));
            }

            // GetLocalization is virtual, so the comparison uses the subclass's value, and an
            // unchanged value writes and raises nothing. The CanEditLabel check comes first, so
            // even a no-op call throws on a part whose label cannot be edited.
            if(localization != GetLocalization(countryCode))
            {
                Label.SetLocalization(countryCode, localization);
                NotifyPropertyChanged(NameOfLabel);
            }
        }

        public virtual string GetLocalization(string countryCode)
        {
            return Label.GetLocalization(countryCode);
        }

        #region Properties
        public abstract bool CanEditLabel();
        public abstract ILabel Label { get; }
        public ITransformable Transformation { get; }
        public string Key { get; }
        public abstract LabelSource LabelSource { get; set; }
        public abstract string ItemNumber { get; set; }
        public abstract string Material { get; set; }
        public abstract Surface Surface { get; set; }
        public string ExtendedPartId
        {
            get => _ExtendedPartId;
            set
            {
                if(_ExtendedPartId != value)
                {
                    _ExtendedPartId = value;
                    NotifyPropertyChanged(NameOfExtendedPartId);
                }
            }
        }

        public bool IsExtension
        {
            get => _IsExtension;
            // The setter is private: IsExtension is only derived from ExtendedPartId in
            // UpdateDependencies.
            private set
            {
                if(_IsExtension != value)
                {
                    _IsExtension = value;
                    NotifyPropertyChanged(NameOfIsExtension);
                }
            }
        }

        public abstract bool IsMaterialEditable { get; set; }

        public CutClass Cut
        {
            get => _Cut;
            set
            {
                if(_Cut != value)
                {
                    _Cut = value;
                    NotifyPropertyChanged(NameOfCut);
                }
            }
        }

        public bool EvaluateInList
        {
            get => _EvaluateInList;
            set
            {
                if(_EvaluateInList != value)
                {
                    _EvaluateInList = value;
                    NotifyPropertyChanged(NameOfEvaluateInList);
                }
            }
        }

        public bool DisplayInCrossSection
        {
            get => _DisplayInCrossSection;
            set
            {
                if(_DisplayInCrossSection != value)
                {
                    _DisplayInCrossSection = value;
                    NotifyPropertyChanged(NameOfDisplayInCrossSection);
                }
            }
        }

        public bool UseAsMachining
        {
            get => _UseAsMachining;
            set
            {
                if(_UseAsMachining != value)
                {
                    _UseAsMachining = value;
                    NotifyPropertyChanged(NameOfUseAsMachining);
                }
            }
        }

        public abstract Vertex3Array Contour { get; set; }
        public abstract Vertex3Array SimplifiedContour { get; set; }
        public abstract Vertex2Array CutContour { get; set; }
        #endregion

        /// <summary>
        /// Scale, Rotation and Translation write straight to Transformation and raise nothing
        /// themselves; their notifications come from the forwarded transformation events.
        /// </summary>
        public Point3d Scale
        {
            get => Transformation.Scale;
            set => Transformation.Scale = value;
        }

        public Radians Rotation
        {
            get => Transformation.Rotation;
            set => Transformation.Rotation = value;
        }

        public Vector3d Translation
        {
            get => Transformation.Translation;
            set => Transformation.Translation = value;
        }

        /// <summary>
        /// Matrix is read from Transformation on every access, so it reflects the current scale,
        /// rotation and translation.
        /// </summary>
        public Matrix3d Matrix => Transformation.Matrix;
    }
}
