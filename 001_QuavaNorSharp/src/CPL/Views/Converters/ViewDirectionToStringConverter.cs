/*
 * Maps a ViewDirection to a Message built from a lookup key and a German fallback text, for
 * display through WPF bindings. Convert returns a Message object for the ten listed directions and
 * an empty string for anything else. ConvertBack always throws, so a binding that uses this
 * converter must not write values back.
 */
using NetBase.GdxFolder;
using QuavaNorSharp.CPL.VMs;
using Cpl_Net;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.CPL.Views.Converters
{
    internal class ViewDirectionToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and any value that is not a ViewDirection, such as a boxed int, give an empty
            // string instead of throwing.
            if (!(value is ViewDirection)) return string.Empty;

            switch ((ViewDirection)value)
            {
                case ViewDirection.TopView:
                    return new Message("CPL_VIEWS_001", "Oben");
                case ViewDirection.SideViewLeft:
                    return new Message("CPL_VIEWS_003", "Links");
                case ViewDirection.SideViewRight:
                    return new Message("CPL_VIEWS_004", "Rechts");
                case ViewDirection.FrontView:
                    return new Message("CPL_VIEWS_005", "Vorne");
                case ViewDirection.BottomView:
                    return new Message("CPL_VIEWS_002", "Unten");
                case ViewDirection.RearView:
                    return new Message("CPL_VIEWS_010", "Hinten");
                case ViewDirection.SouthWest:
                    return new Message("CPL_VIEWS_006", "Süd-West");
                case ViewDirection.SouthEast:
                    return new Message("CPL_VIEWS_007", "Süd-Ost");
                case ViewDirection.NorthEast:
                    return new Message("CPL_VIEWS_008", "Nord-Ost");
                case ViewDirection.NorthWest:
                    return new Message("CPL_VIEWS_009", "Nord-West");
            }

            // Reached by a ViewDirection value with no case above, for example a number cast to
            // the enum.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
