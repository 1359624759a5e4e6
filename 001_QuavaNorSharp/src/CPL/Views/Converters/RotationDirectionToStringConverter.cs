/*
 * Turns a RotationDirection into display text by passing a message key and German text to
 * Main.msgGet. Any other input, including null, yields an empty string. The conversion is one-way.
 */
namespace QuavaNorSharp.CPL.Views.Converters
{
    using NetBase.Model.Bar;
    using Cpl_Net;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    internal class RotationDirectionToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is RotationDirection direction))
            {
                return string.Empty;
            }

            // Only the four named directions produce text. Any other numeric value of the enum
            // falls to the default case and yields an empty string.
            switch (direction)
            {
                case RotationDirection.Clockwise:
                    return Main.msgGet("CPL_CONVERTER_007", "Im Uhrzeigersinn");
                case RotationDirection.CounterClockwise:
                    return Main.msgGet("CPL_CONVERTER_008", "Gegen Uhrzeigersinn");
                case RotationDirection.None:
                    return Main.msgGet("CPL_CONVERTER_009", "Keine");
                case RotationDirection.Undefined:
                    return Main.msgGet("CPL_CONVERTER_001", "Unterschiedlich");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Throws, so this converter works only in bindings that never write back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
