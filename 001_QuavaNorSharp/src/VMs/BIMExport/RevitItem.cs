/*
 * Wraps one parsed Revit parameter as a bindable row. It keeps the source RevitXmlDataItem next to
 * copies of its name, type, value and unit, and each setter raises a change notice only when the
 * new value differs. RevitFamilyExportVM creates one row per parameter read from the XML file and
 * fills all fields through the constructor.
 */
using QuavaNorSharp.Models.BimExport;
using NetBase.VMs;

namespace QuavaNorSharp.VMs.BIMExport
{
    /// <inheritdoc />
    public class RevitItem : BaseVM
    {
        #region Fields

        private string _Name;
        private string _Parametertype;
        private string _AttributeValue;
        private string _AttributeValueUnit;
        /// <summary>
        /// The parameter object the other values were taken from; the setters below only assign
        /// their own fields and do not write back to it.
        /// </summary>
        private RevitXmlDataItem _CurrentDataItem;

        #endregion

        #region Properties

        /// <inheritdoc />
        public bool IsReadOnly { get; } = true;

        #endregion

        #region Methods

        /// <inheritdoc />
        public RevitItem(RevitXmlDataItem dataItem, string name, string type, string attribute, string unit)
        {
            // Assigning through the setters raises a change notice for each non-null argument
            // during construction; a null argument equals the still-null field and raises none.
            this.CurrentDataItem = dataItem;
            this.Name = name;
            this.ParameterType = type;
            this.AttributeValue = attribute;
            this.AttributeValueUnit = unit;
            // Replaces the initial true: only the exact, case-sensitive type "Text" keeps the row
            // read-only, so "Number" or "text" gives false. IsReadOnly has no setter, so this
            // value cannot change after construction.
            IsReadOnly = type == "Text";
        }


        /// <summary>
        /// Gets or sets the Name of the Parameter.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Setting the same name again raises no notification, so bindings refresh only on
                // a real change; the other setters follow the same rule.
                if (_Name != value)
                {
                    _Name = value;
                    NotifyPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ParameterType.
        /// </summary>
        public string ParameterType
        {
            get
            {
                return _Parametertype;
            }
            set
            {
                if (_Parametertype != value)
                {
                    _Parametertype = value;
                    NotifyPropertyChanged(nameof(ParameterType));
                }
            }
        }

        /// <summary>
        /// Gets the AttributeValue.
        /// </summary>
        public string AttributeValue
        {
            get
            {
                return _AttributeValue;
            }
            set
            {
                if (_AttributeValue != value)
                {
                    _AttributeValue = value;
                    NotifyPropertyChanged(nameof(AttributeValue));
                }
            }
        }

        /// <summary>
        /// Gets the AttributeValueUnit.
        /// </summary>
        public string AttributeValueUnit
        {
            get
            {
                return _AttributeValueUnit;
            }
            set
            {
                if (_AttributeValueUnit != value)
                {
                    _AttributeValueUnit = value;
                    NotifyPropertyChanged(nameof(AttributeValueUnit));
                }
            }
        }

        /// <summary>
        /// Gets the CurrentDataItem.
        /// </summary>
        public RevitXmlDataItem CurrentDataItem
        {
            get
            {
                return _CurrentDataItem;
            }
            set
            {
                if (_CurrentDataItem != value)
                {
                    _CurrentDataItem = value;
                    NotifyPropertyChanged(nameof(CurrentDataItem));
                }
            }
        }

        #endregion
    }
}
