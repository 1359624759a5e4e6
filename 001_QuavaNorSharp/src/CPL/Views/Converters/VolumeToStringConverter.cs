/*
 * Shows a volume scaled from FromUnit (meters by default) to ToUnit or the document unit, and
 * parses it back. GetConversionFactor divides the target unit's table entry by the source unit's
 * entry. Convert multiplies by that factor and ConvertBack divides by it. Text is written and read
 * in en-US form, using the document's decimal format.
 */
using Cpl_Net;
using NetBase.VMs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    public class VolumeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Unparsable text becomes -1, which Convert reports as invalid. ConvertBack divides -1
        /// like any other value, so it returns a negative number.
        /// </summary>
        private const double defaultValue = -1;
        private lUnit _FromUnitDefault = lUnit.U_METER;

        public lUnit FromUnit { get; set; }
        public lUnit ToUnit { get; set; }

        /// <summary>
        /// Only ratios of these entries are used: from U_METER (1.0) to U_MILLIMETER (1e9) the
        /// factor is 1e9, so 2 becomes 2e9, and ConvertBack turns 2e9 back into 2.
        /// </summary>
        static Dictionary<lUnit, double> volumeConversionFactors = new Dictionary<lUnit, double>
        {
            { lUnit.U_NONE, 1.0 },
            { lUnit.U_INCH, 61023.74409473 },
            { lUnit.U_FOOT, 35.31466672 },
            { lUnit.U_MILE, 2.3991275858e-10 },
            { lUnit.U_MILLIMETER, 1e9 },
            { lUnit.U_CENTIMETER, 1e6 },
            { lUnit.U_METER, 1.0 },
            { lUnit.U_KILOMETER, 1e-9 },
            { lUnit.U_MICROINCH, 6.1023744094732e22 },
            { lUnit.U_MIL, 6.102e13 },
            { lUnit.U_YARD, 1.30795062 },
            { lUnit.U_ANGSTROM, 1e30 },
            { lUnit.U_NANOMETER, 1e27 },
            { lUnit.U_MICRON, 1e18 },
            { lUnit.U_DECIMETER, 1000 },
            { lUnit.U_DECAMETER, 1e-3 },
            { lUnit.U_HECTOMETER, 1e-6 },
            { lUnit.U_GIGAMETER, 1e-27 },
            { lUnit.U_ASTRONOMICAL, 2.98692e-34 },
            { lUnit.U_LIGHTYEAR, 1.18093e-48 },
            { lUnit.U_PARSEC, 3.40368e-50 }
        };

        private double GetConversionFactor()
        {
            var fromUnit = FromUnit == lUnit.U_NONE ? _FromUnitDefault : FromUnit;
            // If the document unit is also U_NONE, its table entry of 1.0 is used.
            var toUnit = ToUnit == lUnit.U_NONE ? DocumentSettingsVM.Instance.Unit : ToUnit;

            // A unit missing from the table throws; there is no fallback factor.
            if (!volumeConversionFactors.TryGetValue(fromUnit, out var fromFactor))
                throw new ArgumentOutOfRangeException($"Given Unit {fromUnit} was not found.");
            if (!volumeConversionFactors.TryGetValue(toUnit, out var toFactor))
                throw new ArgumentOutOfRangeException($"Given Unit {toUnit} was not found.");

            return toFactor / fromFactor;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Parsing here uses the current culture, while output uses en-US. The value must not
            // be null.
            if (!double.TryParse(value.ToString(), out var volume))
                volume = defaultValue;

            if (volume < 0)
                return Main.msgGet("PB_059", "ungültig");

            var conversionFactor = GetConversionFactor();
            volume = volume * conversionFactor;

            return volume.ToString(DocumentSettingsVM.Instance.DecimalStringFormat, CultureInfo.GetCultureInfo("en-US"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.GetCultureInfo("en-US"), out var volume))
                volume = defaultValue;

            var conversionFactor = GetConversionFactor();
            volume = volume / conversionFactor;

            return volume;
        }
    }
}
