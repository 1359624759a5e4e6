/*
 * Maps an ERP result status to display text. It parses the string form of the bound value as a
 * ResultStatus, then picks a message key with a German default for three of its values.
 */
using QuavaNorSharp.ERP;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.Views.ItemProps
{
    internal class ERPResultStatusToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = string.Empty;

            // Parsing the string form means both the enum value itself and a matching name or
            // numeric string are accepted. Text that does not parse leaves the result empty.
            if(Enum.TryParse(value.ToString(), out ResultStatus status))
            {
                switch (status)
                {
                    case ResultStatus.InvalidItem:
                        text = Cpl_Net.Main.msgGet("PB_089", "Ungültige Eigenschaft");
                        break;

                    case ResultStatus.MissingItemNumber:
                        text = Cpl_Net.Main.msgGet("PB_090", "Fehlende Artikelnummer");
                        break;

                    case ResultStatus.WrongItemNumber:
                        text = Cpl_Net.Main.msgGet("PB_091", "Falsche Artikelnummer");
                        break;

                    // Every other status also yields an empty string.
                    default:
                        break;
                }
            }
            return text;
        }

        /// <summary>
        /// This method throws, so this converter supports one-way bindings only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
