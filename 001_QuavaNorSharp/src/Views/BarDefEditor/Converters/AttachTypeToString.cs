/*
 * Turns an AttachmentState into display text for one-way bindings. For each of the four listed
 * states it passes a message key and a German default text to Main.msgGet.
 */
using NetBase.Model.Bar;
using Cpl_Net;
using System;
using System.Globalization;
using System.Windows.Data;

namespace QuavaNorSharp.Views.BarDefEditor.Converters
{
    internal class AttachTypeToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an AttachmentState, null included, displays as an empty string.
            if(!(value is AttachmentState attachmentState))
            {
                return string.Empty;
            }

            switch (attachmentState)
            {
                case AttachmentState.No:
                    return Main.msgGet("ATH_BAR_EDIT_STD_115", "Nein");

                case AttachmentState.Always:
                    return Main.msgGet("ATH_BAR_EDIT_STD_113", "Immer");

                case AttachmentState.IfClamping:
                    return Main.msgGet("ATH_BAR_EDIT_STD_114", "Wenn Einspannung");

                case AttachmentState.Undefined:
                    return Main.msgGet("ATH_BAR_EDIT_STD_016", "Unterschiedlich");

                // Enum values other than the four listed fall through to the empty string below.
                default:
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// This method throws, so bindings using this converter must not write values back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
