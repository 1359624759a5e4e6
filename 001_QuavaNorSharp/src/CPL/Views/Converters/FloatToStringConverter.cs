using Cpl_Net;
using NetBase.VMs;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    /// <summary>
    /// FloatToStringConverter is intended to be used to display plain doubles as strings.
    /// For Example "1.2222229999" will be displayed as "1.22" depending on the document settings.
    /// It also checks if the value is valid and returns a message if it is not.
    /// Message interpretation:
    ///     Number with format; e.g. 12.4       --> valid  
    ///     "---"                               --> null
    ///     "unterschiedlich"                   --> multiple items have different values
    ///     "ungültig"                          --> invalid value from User input or not set 
    /// </summary>
    internal class FloatToStringConverter : IValueConverter
    {
        private static readonly Message _messageInvalid = new Message("CPL_CONVERTER_002", "ungültig");
        private static readonly Message _messageVarying = new Message("CPL_CONVERTER_001", "unterschiedlich");
        private static readonly Message _messageNotApplicable = new Message("CPL_TRANSLATE", "---");

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return _messageNotApplicable.get();

            // A boxed double? arrives as a plain double, so only doubles get past this check and
            // strings throw.
            if (!(value is double) && !(value is double?))
            {
                throw new ArgumentException("FloatToStringConverter has to be used with Type double or double?");
            }

            double temp = (double)value;
            if (double.IsNaN(temp))
            {
                return _messageInvalid.get();
            }

            if (double.IsInfinity(temp))
            {
                return _messageVarying.get();
            }

            return temp.ToString(DocumentSettingsVM.Instance.DecimalStringFormat, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            var stringValue = value.ToString();
            // NumberStyles.Number accepts thousand separators but not exponents, unlike the length
            // converter.
            if (!double.TryParse(stringValue, NumberStyles.Number, culture, out double valueToset))
            {
                if (stringValue == _messageVarying)
                {
                    return double.PositiveInfinity;
                }

                if (stringValue == _messageInvalid)
                {
                    return double.NaN;
                }

                if (stringValue == _messageNotApplicable)
                {
                    return null;
                }
                
                // Unrecognised text is returned as the string itself, so a double target property
                // fails to convert it.
                return value;
            }
            return valueToset;
        }
    }
}
