/*
 * Turns a UseModeType value into display text for bindings: each known mode passes its message key
 * and a German text to Cpl_Net.Main.msgGet and returns the result, while other values pass
 * through.
 */
using NetBase.VMs.Libs;

using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.Views.Libraries.Converters
{
    internal class UseModeToStringConverter : IValueConverter
    {
        //UseModeType
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            UseModeType mode;

            // Any value that is not a UseModeType, null included, is returned as it came, so the
            // binding shows it unchanged.
            if (value is UseModeType) {
                mode = (UseModeType)value;
            }
            else
                return value;

            switch (mode)
            {
                case UseModeType.None:
                    return Cpl_Net.Main.msgGet("ATH_LIB_018", "Nein");
                case UseModeType.New:
                    return Cpl_Net.Main.msgGet("ATH_LIB_019", "Neu");
                case UseModeType.Assign:
                    return Cpl_Net.Main.msgGet("ATH_LIB_020", "Zuweisen");
                case UseModeType.Detach:
                    return Cpl_Net.Main.msgGet("ATH_LIB_021", "Lösen");
                case UseModeType.Refresh:
                    return Cpl_Net.Main.msgGet("ATH_LIB_022", "Aktualisieren");
                case UseModeType.InsertPart:
                    return Cpl_Net.Main.msgGet("ATH_LIB_023", "Schnitt einfügen");
                case UseModeType.Solid:
                    return Cpl_Net.Main.msgGet("ATH_LIB_024", "Solid");
                case UseModeType.Projection:
                    return Cpl_Net.Main.msgGet("ATH_LIB_025", "Projektion");
                // A UseModeType value not listed above yields an empty string, not its enum name.
                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way only: a binding that writes text back to its source gets a
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
