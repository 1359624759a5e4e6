/*
 * Turns a BimExportType value into display text for WPF bindings. Each of the five named members
 * is looked up through Main.msgGet with its own message key and a literal text, and anything else
 * yields an empty string. The conversion only goes one way, since ConvertBack throws
 * NotSupportedException.
 */
namespace QuavaNorSharp.Views.BIMExport.Converters
{
    using System;
    using System.Windows.Data;
    using Cpl_Net;

    using VMs.BIMExport;

    /// <summary>
    /// Converts the <see cref="BimExportType"/> to a string representation.
    /// </summary>
    internal class ExportTypeToStringConverter : IValueConverter
    {
        /// <inheritdoc cref="IValueConverter.Convert(Object, Type, Object, Globalization.CultureInfo)"/>
        public Object Convert(Object value, Type targetType, Object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Values that are not a BimExportType, null included, give an empty string instead of
            // an exception.
            if (!(value is BimExportType))
            {
                return String.Empty;
            }

            switch ((BimExportType)value)
            {
                case BimExportType.None:
                    return Main.msgGet("ATH_BIM_EXPORT_015", "Keine");

                case BimExportType.DWG:
                    return Main.msgGet("ATH_BIM_EXPORT_016", "DWG");

                case BimExportType.RevitApp:
                    return Main.msgGet("ATH_BIM_EXPORT_017", "RevitApp");

                case BimExportType.RevitFamily:
                    return Main.msgGet("ATH_BIM_EXPORT_018", "RevitFamilie");

                case BimExportType.IFC:
                    return Main.msgGet("ATH_BIM_EXPORT_019", "IFC");
            }
            // Reached only by a numeric value cast to BimExportType that matches none of the five
            // named cases.
            return String.Empty;
        }
        /// <inheritdoc cref="IValueConverter.ConvertBack(Object, Type, Object, Globalization.CultureInfo)"/>
        public Object ConvertBack(Object value, Type targetType, Object parameter,
            System.Globalization.CultureInfo culture)
            => throw new NotSupportedException();
    }
}
