using Cpl_Net;
using NetBase.VMs;
using QuavaNorSharp.CPL.Views.ValidationRules;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    /// <summary>
    /// LengthToStringConverter allows the usage of imperial and metric values with different formats (architectural, fractional, decimal, ...) 
    /// to convert them into a string format that can be used in textboxes as input in the Athen GUI.
    /// It also checks if the value is valid and returns a message if it is not.
    /// Message interpretation:
    ///     Number with format; e.g. 12.4 [m]   --> valid  
    ///     "---"                               --> null
    ///     "unterschiedlich"                   --> multiple items have different values
    ///     "ungültig"                          --> invalid value from User input or not set 
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class LengthToStringConverter : IValueConverter
    {
        /// <summary>
        /// This field represents the unit by which the Converter is initialized by default
        /// </summary>
        private readonly lUnit _FromUnitDefault = lUnit.U_MILLIMETER;

        /// <summary>
        /// This field contains the <see cref="System.Globalization.NumberStyles "/> for the converter
        /// </summary>
        private readonly NumberStyles _NumberStyles = NumberStyles.Float;


        /// <summary>
        /// Convert returns these texts and ConvertBack compares input against them, so a typed or
        /// displayed "unterschiedlich" or "ungültig" goes back as infinity or NaN; both directions
        /// must use the same Message instances.
        /// </summary>
        private static readonly Message _MessageInvalid = new Message("CPL_CONVERTER_002", "ungültig");
        private static readonly Message _MessageVarying = new Message("CPL_CONVERTER_001", "unterschiedlich");
        private static readonly Message _MessageNotApplicable = new Message("CPL_TRANSLATE", "---");

        /// <summary>
        /// This property represents the unit, that the given value of the <see cref="Convert"/> method is currently represented in
        /// </summary>
        public lUnit FromUnit { get; set; }

        /// <summary>
        /// This property represents the unit, that the <see cref="Convert"/> method outputs
        /// </summary>
        public lUnit ToUnit { get; set; }

        private StringToFeetInchValidationRule ArchitecturalFormatValidation { get; } = new StringToFeetInchValidationRule {Rule = NumberValidationRules.NotZero};


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null source shows "---"; ConvertBack maps a null text to null, but typed "---"
            // fails the parse and also yields null.
            if (value == null)
                return _MessageNotApplicable.get();

            if (!(value is string) && !(value is double) && !(value is double?))
            {
                throw new ArgumentException("parameter value has to be of type double, double? or string");
            }

            double elementToConvert;
            // A non-numeric string is shown as "---", not "ungültig", because it is treated as
            // having no value.
            if (!double.TryParse(value.ToString(), _NumberStyles, culture, out elementToConvert))
            {
                return _MessageNotApplicable.get();
            }

            // NaN and infinity are sentinels rather than lengths: NaN means invalid or unset,
            // infinity means several selected items differ.
            if (double.IsNaN(elementToConvert))
            {
                return _MessageInvalid.get();
            }

            if (double.IsInfinity(elementToConvert))
            {
                return _MessageVarying.get();
            }

            // Negative lengths are rejected outright; zero passes and is formatted normally.
            if (elementToConvert < 0)
            {
                return _MessageInvalid.get();
            }

            var fromUnit = FromUnit == lUnit.U_NONE ? _FromUnitDefault : FromUnit;

            var toUnit = ToUnit == lUnit.U_NONE ? DocumentSettingsVM.Instance.Unit : ToUnit;

            var format = DocumentSettingsVM.Instance.Format;

            var precision = Main.precision(DocumentSettingsVM.Instance.Precision, lUnit.U_MILLIMETER, format);
            // Capped at 8 so that 1 / 2^precision stays a sensible fraction step; at 8 the
            // smallest step is 1/256 inch.
            precision = precision > 8 ? 8 : precision; // Limit to 8  

            var metricOrModernArchitectualFormat = format == lFormat.LF_ARCHITECTURAL || format == lFormat.LF_ENGINEERING;

            var isModernArchitecturalFormat = format == lFormat.LF_FRACTIONAL;

            // Architectural and engineering output is always built from inches, whatever ToUnit
            // says, so the value is converted to inches here.
            Main.acad_unit_cv(ref elementToConvert, fromUnit, metricOrModernArchitectualFormat ? lUnit.U_INCH : toUnit);
            var temporaryConvertedElement = Math.Abs(elementToConvert);

            // A nonzero value smaller than the finest fraction step would print as zero in a
            // fractional form, so it falls back to a decimal-style format; with precision 4, 0.05
            // < 1/16 switches format. Values at or below 1e-10 count as zero and keep the format.
            if (temporaryConvertedElement > 1e-10 && 
                temporaryConvertedElement < 1 / Math.Pow(2, precision))
            {
                format = metricOrModernArchitectualFormat ? lFormat.LF_ENGINEERING :
                         isModernArchitecturalFormat ? lFormat.LF_DECIMAL :
                                                       format;
            }

            string returnString = String.Empty;
            Main.cplRtoS(ref returnString, elementToConvert, format, precision, true);

            return returnString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            var fromUnit = FromUnit == lUnit.U_NONE ? _FromUnitDefault : FromUnit;

            var toUnit = ToUnit == lUnit.U_NONE ? DocumentSettingsVM.Instance.Unit : ToUnit;

            var lengthStringValue = value.ToString();

            // Text that passes the feet-inch rule is parsed as inches by cplAtoF; anything else is
            // parsed as a plain number in ToUnit.
            var isArchitectual = this.ArchitecturalFormatValidation.Validate(value, culture).IsValid;

            double elementToConvert;

            if (isArchitectual)
            {
                elementToConvert = Main.cplAtoF(lengthStringValue);
            }
            else
            {
                // atof(form) would also be an option for architectural and decimal values
                if (!double.TryParse(lengthStringValue, NumberStyles.Float, culture, out elementToConvert))
                {
                    // Only reached when parsing fails, so the sentinel texts round-trip back to
                    // the same infinity and NaN values Convert produced them from.
                    if (lengthStringValue == _MessageVarying)
                        return double.PositiveInfinity;
                    if (lengthStringValue == _MessageInvalid)
                        return double.NaN;
                    return null;
                }
            }

            // The reverse of Convert: from inches or the display unit back to FromUnit, which
            // defaults to millimetres.
            Main.acad_unit_cv(ref elementToConvert, isArchitectual ? lUnit.U_INCH : toUnit, fromUnit);

            return elementToConvert;
        }
    }
}
