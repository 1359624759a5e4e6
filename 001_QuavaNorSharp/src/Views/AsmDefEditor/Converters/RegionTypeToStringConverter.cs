/*
 * Maps a RegionType to a Message naming the region kind, yielding an empty string rather than
 * throwing for unlisted or wrong-typed input.
 */
using static NetBase.Model.Assembly.ExtrusionDefinition;
using Cpl_Net;
using System;
using System.Windows.Data;

namespace QuavaNorSharp.Views.AsmDefEditor.Converters
{
    class RegionTypeToStringConverter : IValueConverter
    {
        /// <summary>
        /// A new Message is created on every call rather than shared, and the result is either a
        /// Message or a string, so the bound target receives both types.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is RegionType)
            {
                RegionType type = (RegionType)value;

                switch (type)
                {
                    case RegionType.Gasket:
                        return new Message("ATH_BGR_007", "Dichtung");

                    case RegionType.Outline:
                        return new Message("ATH_BGR_009", "Kontur");

                    case RegionType.SemiFinishedProduct:
                        return new Message("ATH_BGR_006", "Halbzeug");

                    case RegionType.Spacer:
                        return new Message("ATH_BGR_008", "Klotz");

                    case RegionType.StandardPart:
                        return new Message("ATH_BGR_005", "Normteil");

                    case RegionType.UserDefined:
                        return new Message("ATH_BAR_EDIT_STD_121", "Benutzerdefiniert");

                    default:
                        // Unlisted enum values and, below, null or non-RegionType input all yield
                        // string.Empty.
                        return string.Empty;
                }
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Only one-way use works; ConvertBack throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
