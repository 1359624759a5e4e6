/*
 * Shows a weight as text, multiplied by 2.2046 when the document uses imperial units, and divides
 * by the same factor in ConvertBack. Text is written and read in en-US form.
 */
using NetBase.VMs;
using QuavaNorSharp.CPL.Views.ValidationRules;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    public class WeightToStringConverter : IValueConverter
    {
        /// <summary>
        /// Holds the instance that was read when the type was initialized.
        /// </summary>
        private static readonly DocumentSettingsVM _DocumentSettings = DocumentSettingsVM.Instance;

        private const double defaultValue = -1;
        private const double kilogramToPound_ConversionFactor = 2.2046;
        /// <summary>
        /// Round trip: 10 becomes 22.046 and returns to about 10 after floating-point division.
        /// </summary>
        private const double poundToKilogram_ConversionFactor = 1 / kilogramToPound_ConversionFactor;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!double.TryParse(value.ToString(), out var weight))
            {
                weight = defaultValue;
            }

            // Unparsable text also lands here, through defaultValue -1.
            if (weight < 0)
            {
                return Cpl_Net.Main.msgGet("PB_059", "ungültig");
            }

            if (_DocumentSettings.IsUnitImperial)
            {
                weight *= kilogramToPound_ConversionFactor;
            }

            // The format is chosen from the converted value, so it follows the number that is
            // shown.
            string format = DocumentSettingsVM.GetNumberFormat(weight);

            return weight.ToString(format, CultureInfo.GetCultureInfo("en-US"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unparsable text becomes -1 and is returned as is, scaled when the document is
            // imperial.
            if (!double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out var weight))
            {
                weight = defaultValue;
            }

            if (_DocumentSettings.IsUnitImperial)
            {
                weight *= poundToKilogram_ConversionFactor;
            }

            return weight;
        }
    }
}
