/*
 * Turns an angle held as a Radians or Degrees value into text in the unit chosen by TargetUnit,
 * and parses such text back. Every input is first brought to Degrees. Convert then reads it in
 * degrees, in radians or as a gradient (tangent times 100) and prints it with two decimals.
 * ConvertBack makes the same choice in reverse and casts the result to the binding's target type.
 * NaN and infinity travel as the localized "invalid" and "varying" messages in both directions.
 */
using Cpl_Net;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    public class AngleToStringConverter : IValueConverter
    {
        public AngleUnit TargetUnit { get; set; }

        /// <summary>
        /// Gradient is the tangent times 100: an angle whose Radians value is π/4 has a tangent of
        /// 1, so it gives 100.
        /// </summary>
        private double DegreesToGradient(Degrees value)
        {
            return System.Math.Tan(((Radians)value).Value) * 100;
        }

        /// <summary>
        /// Inverse of DegreesToGradient: 100 gives atan(1) = π/4 radians, which is then cast to
        /// Degrees.
        /// </summary>
        private Degrees GradientToDegrees(double value)
        {
            return (Degrees)new Radians(System.Math.Atan(value / 100));
        }

        public object Convert(object value, Type sourceType, object parameter, CultureInfo culture)
        {
            Degrees angle;
            // Any other type, null included, throws, so the bound property must be Radians or
            // Degrees.
            if (value is Radians)
                angle = (Degrees)(Radians)value;
            else if (value is Degrees)
                angle = (Degrees)value;
            else
                throw new Exception("Invalid Type");

            if (double.IsNaN(angle.Value))
            {
                return Cpl_Net.Main.msgGet("CPL_CONVERTER_002", "ungültig");
            }

            // Positive and negative infinity both map to the varying message, but ConvertBack
            // turns that message back into positive infinity only.
            if (double.IsInfinity(angle.Value))
            {
                return Cpl_Net.Main.msgGet("CPL_CONVERTER_001", "unterschiedlich");
            }

            double returnValue = 0;

            switch (TargetUnit)
            {
                case AngleUnit.Degrees:
                    returnValue = angle.Value;
                    break;
                case AngleUnit.Radians:
                    Radians val = (Radians)angle;
                    returnValue = val.Value;
                    break;
                case AngleUnit.Gradient:
                    returnValue = this.DegreesToGradient(angle);
                    break;
                default:
                    throw new NotImplementedException(string.Format("Convert not defined for unit {0}", this.TargetUnit.ToString()));
            }

            // Always two decimals in the binding culture, so 1.5 shows as "1.50", or as "1,50"
            // where the decimal separator is a comma.
            return returnValue.ToString("0.00", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = value.ToString();

            // Messages are matched only when parsing fails, and any other unparsable text is
            // returned unchanged instead of an angle.
            if (!double.TryParse(stringValue, NumberStyles.Float, culture, out var elementToConvert))
            {
                if (stringValue == Cpl_Net.Main.msgGet("CPL_CONVERTER_001", "unterschiedlich"))
                {
                    elementToConvert = double.PositiveInfinity;
                }
                else if (stringValue == Cpl_Net.Main.msgGet("CPL_CONVERTER_002", "ungültig"))
                {
                    elementToConvert = double.NaN;
                }
                else
                {
                    return value;
                }
            }

            Degrees angle;

            switch (TargetUnit)
            {
                case AngleUnit.Degrees:
                    angle = new Degrees(elementToConvert);
                    break;
                case AngleUnit.Radians:
                    angle = (Degrees)new Radians(elementToConvert);
                    break;
                case AngleUnit.Gradient:
                    angle = this.GradientToDegrees(elementToConvert);
                    break;
                default:
                    throw new NotImplementedException(string.Format("Convert not defined for unit {0}", this.TargetUnit.ToString()));
            }

            // Only the Degrees and Radians target types are served; any other target type throws.
            if (targetType == typeof(Degrees))
                return angle;
            else if (targetType == typeof(Radians))
                return (Radians)angle;

            throw new Exception("keine gültige Einheit");
        }
    }
}
