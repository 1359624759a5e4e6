using Cpl_Net;
using System.Drawing;
using Color = System.Drawing.Color;

namespace NetBase.VMs
{
    /// <summary>
    /// Represents the document settings.
    /// </summary>
    /// <seealso cref="NetBase.VMs.BaseVM" />
    public partial class DocumentSettingsVM : BaseVM
    {
        #region constant(s)

        /// <summary>
        /// Only the setter of Precision keeps DecimalStringFormat in step; writing the field
        /// directly leaves the format string stale.
        /// </summary>
        private int _Precision;

        private lUnit _Unit;

        private bool _IsUnitImperial;

        private lFormat _Format;

        private string _DecimalStringFormat = "0.00";

        private Color _BackgroundColor;

        #endregion

        /// <summary>
        /// Prevents a default instance of the <see cref="DocumentSettingsVM"/> class from being created.
        /// </summary>
        private DocumentSettingsVM()
        {
            // Precision 2 yields the format "0.00", which matches the field initialiser above.
            this._Precision = 2;
            // Builds "0." followed by Precision zeros, e.g. 3 gives "0.000"; a precision of 0
            // gives "0." and a negative value throws in the string constructor.
            this._DecimalStringFormat = "0." + new string('0', this._Precision);
            this._Unit = lUnit.l_ATTACADUNITS_SYSVAR;
            this._Format = lFormat.l_ATTACADFORMAT_ECMASCRIPT;
            this._BackgroundColor = Color.White;
        }
        /// <summary>
        /// The static constructor creates the single shared instance once per AppDomain; the
        /// private instance constructor stops any other copy being made.
        /// </summary>
        static DocumentSettingsVM()
        {
            DocumentSettingsVM.Instance = new DocumentSettingsVM();
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static DocumentSettingsVM Instance { get; }

        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        /// <value>
        /// The precision.
        /// </value>
        public int Precision
        {
            get
            {
                return this._Precision;
            }
            set
            {
                if (this._Precision != value)
                {
                    this._Precision = value;
                    // Only "Precision" is raised here, so bindings on DecimalStringFormat are not
                    // told that the derived format changed.
                    this._DecimalStringFormat = "0." + new string('0', this._Precision);
                    this.NotifyPropertyChanged("Precision");
                }
            }
        }

        /// <summary>
        /// Gets or sets the decimal string format.
        /// </summary>
        /// <value>
        /// The decimal string format.
        /// </value>
        public string DecimalStringFormat
        {
            get
            {
                return this._DecimalStringFormat;
            }
            set
            {
                // A format set directly is replaced the next time Precision changes, because the
                // Precision setter rebuilds it.
                if (this._DecimalStringFormat != value)
                {
                    this._DecimalStringFormat = value;
                    this.NotifyPropertyChanged("DecimalStringFormat");
                }
            }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public lUnit Unit
        {
            get
            {
                return this._Unit;
            }
            set
            {
                if (this._Unit != value)
                {
                    this._Unit = value;
                    this.NotifyPropertyChanged("Unit");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is unit imperial.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is unit imperial; otherwise, <c>false</c>.
        /// </value>
        public bool IsUnitImperial
        {
            get
            {
                return this._IsUnitImperial;
            }
            set
            {
                if (this._IsUnitImperial != value)
                {
                    this._IsUnitImperial = value;
                    this.NotifyPropertyChanged("IsUnitImperial");
                }
            }
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        /// <value>
        /// The format.
        /// </value>
        public lFormat Format
        {
            get
            {
                return this._Format;
            }
            set
            {
                if (this._Format != value)
                {
                    this._Format = value;
                    this.NotifyPropertyChanged("Format");
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the background.
        /// </summary>
        /// <value>
        /// The color of the background.
        /// </value>
        public Color BackgroundColor
        {
            get
            {
                return this._BackgroundColor;
            }
            set
            {
                // Color equality compares the ARGB value as well as name and known-colour state,
                // so two colours that look the same can still count as a change.
                if (this._BackgroundColor != value)
                {
                    this._BackgroundColor = value;
                    this.NotifyPropertyChanged("BackgroundColor");
                }
            }
        }        
    }
}
