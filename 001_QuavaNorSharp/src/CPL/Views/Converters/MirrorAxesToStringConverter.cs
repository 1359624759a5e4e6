/*
 * Shows a MirrorAxis value as localized text through Main.msgGet, with a German fallback for each
 * case. Any other value or type gives an empty string, and converting back isn't supported.
 */
using Cpl_Net;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    internal class MirrorAxesToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null also fails this type test, so it yields an empty string.
            if (!(value is VMs.General.Interfaces.MirrorAxis))
            {
                return string.Empty;
            }

            switch ((VMs.General.Interfaces.MirrorAxis)value)
            {
                // Undefined reuses the CPL_CONVERTER_001 key that the other converters use for
                // differing values.
                case VMs.General.Interfaces.MirrorAxis.Undefined:
                    return Main.msgGet("CPL_CONVERTER_001", "Unterschiedlich");
                case VMs.General.Interfaces.MirrorAxis.None:
                    return Main.msgGet("CPL_CONVERTER_003", "Nicht spiegeln");
                case VMs.General.Interfaces.MirrorAxis.X:
                    return Main.msgGet("CPL_CONVERTER_004", "X-Spiegeln");
                case VMs.General.Interfaces.MirrorAxis.Y:
                    return Main.msgGet("CPL_CONVERTER_005", "Y-Spiegeln");
                case VMs.General.Interfaces.MirrorAxis.XY:
                    return Main.msgGet("CPL_CONVERTER_006", "X- und Y-Spiegeln");
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
